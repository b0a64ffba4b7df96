/*
 * Holds one mesh as flat float arrays for vertices, normals and colors, each constructed with 128,
 * plus its bounding box and a file size.
 */
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.Engine3D.Model3D
{
    public class SimpleMesh
    {
        public RHBoundingBox mBoundary;
        public HySimpleArray<float> vertices = new HySimpleArray<float>(128);
        public HySimpleArray<float> normals = new HySimpleArray<float>(128);
        public HySimpleArray<float> colors = new HySimpleArray<float>(128);
        public long FileSize;
    }
}
