/*
 * Names the six faces of a box, with None as the zero default value.
 */
using System;
using OpenTK.Graphics.OpenGL;
using OpenTK;
using BYTE = System.Byte;
using DWORD = System.UInt32;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    public enum BoxFace
    {
        None,
        Front,
        Back,
        Left,
        Right,
        Top,
        Bottom
    }
}
