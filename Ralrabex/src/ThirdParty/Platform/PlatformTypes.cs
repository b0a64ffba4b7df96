/*
 * Float structs for a mesh vertex position and RGBA colour, paired in MeshData and passed to
 * SetValueCallback with an integer type code.
 */
namespace Ralrabex.ThirdParty.Platform
{
    internal struct MeshColor
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    internal struct MeshData
    {
        public MeshPosition pos;
        public MeshColor color;
    }

    internal struct MeshPosition
    {
        public float x;
        public float y;
        public float z;
    }

    internal delegate void SetValueCallback(int type, MeshData data);

    internal enum TYPE
    {
        Vertex = 0,
        Others = 1,
    }
}
