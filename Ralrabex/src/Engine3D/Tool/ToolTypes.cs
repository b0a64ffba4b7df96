/*
 * Alignment modes and support-control handle choices for model tools.
 */
using System;

namespace Ralrabex.Engine3D.Tool
{
    public enum HyModelAlignType
    {
        AlignByBoundary = 0,
        AlignByModel = 1,
    }

    /// <summary>
    /// Only this enum is a flag set: a vertical bit (1, 2, 4) and a horizontal bit (8, 16, 32)
    /// combine, e.g. Top|Center is 17.
    /// </summary>
    [Flags]
    public enum HyModelPlaneAlign : byte
    {
        None = 0,
        Top = 1,
        Middle = 2,
        Bottom = 4,
        Left = 8,
        Center = 16,
        Right = 32,
    }

    public enum HyModelZAlign
    {
        None = 0,
        Top = 1,
        Middle = 2,
        Bottom = 3,
    }

    public enum SupportCtrlType
    {
        NONE = 0,
        TOP = 1,
        BOTTOM = 2,
    }
}
