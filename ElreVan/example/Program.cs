using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ElreVanExample
{
    /// <summary>
    /// Does the file manager's part: opens an .stl file, hands its stream and a width to the
    /// thumbnail handler and saves the returned bitmap as PNG.
    /// Usage: ElreVanExample.exe model.stl thumbnail.png [width, default 256]
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ElreVanExample.exe model.stl thumbnail.png [width]");
                return 2;
            }
            uint width = args.Length > 2 ? uint.Parse(args[2]) : 256;
            using (Stream stream = File.OpenRead(args[0]))
            using (Bitmap bitmap = new ElreVan.ElreVan().GetThumbnailImage_Test(width, stream))
            {
                bitmap.Save(args[1], ImageFormat.Png);
                Console.WriteLine("{0}: {1}x{2}", args[1], bitmap.Width, bitmap.Height);
            }
            return 0;
        }
    }
}
