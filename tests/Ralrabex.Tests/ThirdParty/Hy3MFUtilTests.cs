/*
 * Builds a minimal 3MF package on disk: a relationships part pointing at one model part. It then
 * checks that Hy3MFUtil flattens the build into a float list of triangle vertices and a list of
 * colors. The model nests a two-triangle mesh inside a component object, and that object is placed
 * by a build item. The expected coordinates therefore carry both the component's transform and the
 * item's transform.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using Ralrabex.ThirdParty.Platform;
using Xunit;

namespace Ralrabex.Tests.ThirdParty
{
    public class Hy3MFUtilTests
    {
        /// <summary>
        /// Each transform is twelve numbers, a 3x3 matrix by rows followed by a translation. The
        /// component moves z by 5, and the build item scales x by 2 and moves x by 10. The mesh
        /// takes material index 0 of basematerials 1, a red base.
        /// </summary>
        private const string Model =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<model unit=\"millimeter\" xmlns=\"http://schemas.microsoft.com/3dmanufacturing/core/2015/02\"><resources>" +
            "<basematerials id=\"1\"><base name=\"red\" displaycolor=\"#FF0000\"/></basematerials>" +
            "<object id=\"2\" type=\"model\" pid=\"1\" pindex=\"0\"><mesh><vertices>" +
            "<vertex x=\"0\" y=\"0\" z=\"0\"/><vertex x=\"1\" y=\"0\" z=\"0\"/><vertex x=\"0\" y=\"2\" z=\"0\"/><vertex x=\"0\" y=\"0\" z=\"3\"/>" +
            "</vertices><triangles><triangle v1=\"0\" v2=\"1\" v3=\"2\"/><triangle v1=\"0\" v2=\"1\" v3=\"3\"/></triangles></mesh></object>" +
            "<object id=\"3\" type=\"model\"><components><component objectid=\"2\" transform=\"1 0 0 0 1 0 0 0 1 0 0 5\"/></components></object>" +
            "</resources><build><item objectid=\"3\" transform=\"2 0 0 0 1 0 0 0 1 10 0 0\"/></build></model>";

        [Fact]
        public void TrianglesOfBuildItemsComeOutAsVerticesMovedByTheirTransforms()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".3mf");
            try
            {
                // A package reader finds the model part through the relationships entry, so that
                // entry is written alongside it.
                using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
                {
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry("_rels/.rels").Open(), Encoding.UTF8))
                        w.Write("<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                                "<Relationship Target=\"/3D/part.model\" Id=\"rel0\" Type=\"http://schemas.microsoft.com/3dmanufacturing/2013/01/3dmodel\"/></Relationships>");
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry("3D/part.model").Open(), Encoding.UTF8))
                        w.Write(Model);
                }

                Hy3MFUtil util = new Hy3MFUtil();
                util.Init(path);
                float[] v = util.GetVertices().ToArray();
                float[] c = util.GetColors().ToArray();

                // Two triangles of three vertices, each with x, y and z: 2 * 3 * 3 = 18 floats.
                Assert.Equal(2 * 3 * 3, v.Length);
                // vertex 1 (1,0,0): component moves z by 5, item doubles x and moves x by 10
                Assert.Equal(new float[] { 10, 0, 5, 12, 0, 5, 10, 2, 5 }, new[] { v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], v[8] });
                // v[15..17] is the third vertex of the second triangle, mesh vertex 3 at (0,0,3).
                // Its x is 0 * 2 + 10 = 10 and its z is 3 + 5 = 8.
                Assert.Equal(10f, v[15]);
                Assert.Equal(8f, v[17]);
                // The first color is the red base as RGBA from 0 to 1: 1, 0, 0 and alpha 1.
                Assert.Equal(new float[] { 1, 0, 0, 1 }, new[] { c[0], c[1], c[2], c[3] });
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
