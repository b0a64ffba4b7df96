/*
 * Renders thumbnails of STL text by running the example program under mono and checking the PNG it
 * writes. Thumbnail is the shared path: it saves the text to a temporary .stl file and starts the
 * program from the test assembly's folder with the input path, output path and width. It then
 * waits for the program to end and loads the result. The tests check the picture's size, and then
 * either that some pixel differs from the corner colour or that non-STL text yields a transparent
 * centre.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Xunit;

namespace Ralrabex.Tests.ElreVan
{
    /// <summary>
    /// The handler runs in its host's process, which the example program plays (the handler finds
    /// its images beside the host), as the file manager would.
    /// </summary>
    public class ElreVanTests
    {
        /// <summary>
        /// An ASCII STL of a square pyramid: two triangles form the 10 by 10 base at z = 0, and
        /// four faces meet at the apex (5, 5, 10).
        /// </summary>
        const string Pyramid = "solid c\n" +
            "facet normal 0 0 -1\nouter loop\nvertex 0 0 0\nvertex 10 10 0\nvertex 10 0 0\nendloop\nendfacet\n" +
            "facet normal 0 0 -1\nouter loop\nvertex 0 0 0\nvertex 0 10 0\nvertex 10 10 0\nendloop\nendfacet\n" +
            "facet normal 0 -1 0\nouter loop\nvertex 0 0 0\nvertex 10 0 0\nvertex 5 5 10\nendloop\nendfacet\n" +
            "facet normal 1 0 0\nouter loop\nvertex 10 0 0\nvertex 10 10 0\nvertex 5 5 10\nendloop\nendfacet\n" +
            "facet normal 0 1 0\nouter loop\nvertex 10 10 0\nvertex 0 10 0\nvertex 5 5 10\nendloop\nendfacet\n" +
            "facet normal -1 0 0\nouter loop\nvertex 0 10 0\nvertex 0 0 0\nvertex 5 5 10\nendloop\nendfacet\n" +
            "endsolid c\n";

        static Bitmap Thumbnail(string content, int width)
        {
            // CodeBase is a URI, so LocalPath turns it into a file path; the program is looked for
            // in that folder and runs there as its working directory.
            string dir = Path.GetDirectoryName(new Uri(typeof(ElreVanTests).Assembly.CodeBase).LocalPath);
            string input = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".stl");
            string output = input + ".png";
            File.WriteAllText(input, content);
            ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" \"{2}\" {3}", Path.Combine(dir, "ElreVanExample.exe"), input, output, width));
            psi.UseShellExecute = false;
            psi.WorkingDirectory = dir;
            // Fails the test if the program has not exited within 60 seconds.
            using (Process p = Process.Start(psi))
                Assert.True(p.WaitForExit(60000));
            // Copying into a new Bitmap lets the one read from the file be disposed, which
            // releases the file that Bitmap(string) holds open.
            using (Bitmap saved = new Bitmap(output))
                return new Bitmap(saved);
        }

        [Fact]
        public void AnStlGivesAWidthByWidthPictureOfTheModel()
        {
            using (Bitmap bmp = Thumbnail(Pyramid, 96))
            {
                Assert.Equal(new Size(96, 96), bmp.Size);
                // The model stands out from the letterbox's background colour somewhere.
                Color back = bmp.GetPixel(0, 0);
                // The scan stops at the first differing pixel, so a picture that is all the corner
                // colour fails.
                bool modelSeen = false;
                for (int x = 0; x < bmp.Width && !modelSeen; x++)
                    for (int y = 0; y < bmp.Height && !modelSeen; y++)
                        modelSeen = bmp.GetPixel(x, y).ToArgb() != back.ToArgb();
                Assert.True(modelSeen);
            }
        }

        [Fact]
        public void AFileThatIsNoStlGivesABlankBitmap()
        {
            using (Bitmap bmp = Thumbnail("this is not a model", 48))
            {
                Assert.Equal(new Size(48, 48), bmp.Size);
                // ARGB 0 is transparent black, so the centre pixel (24, 24) of the 48 by 48
                // picture has nothing drawn on it.
                Assert.Equal(0, bmp.GetPixel(24, 24).ToArgb());
            }
        }
    }
}
