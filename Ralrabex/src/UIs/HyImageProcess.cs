using System;
using System.Drawing;
using Ralrabex.UIs.UIComponents;

namespace Ralrabex.UIs
{
    /// <summary>Image filters of the image-to-model conversion.</summary>
    public static class HyImageProcess
    {
        private static readonly int[,] SOBEL_X = { { -1, 0, 1 }, { -2, 0, 2 }, { -1, 0, 1 } };
        private static readonly int[,] SOBEL_Y = { { 1, 2, 1 }, { 0, 0, 0 }, { -1, -2, -1 } };

        /// <summary>
        /// Edge image of the source by the 3x3 Sobel operator: each pixel becomes the gradient
        /// magnitude, limited to 255. With grayscale the colour channels are first averaged, so
        /// the result is grey; without it each channel is filtered on its own. Border pixels,
        /// which lack neighbours, stay black.
        /// </summary>
        public static Bitmap Sobel3x3Filter(Bitmap source, bool grayscale)
        {
            HyBitmapData input = new HyBitmapData(source);
            int width = input.Width, height = input.Height;
            Bitmap result = new Bitmap(width, height);
            HyBitmapData output = new HyBitmapData(result);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (x == 0 || y == 0 || x == width - 1 || y == height - 1)
                    {
                        output.SetPixel(x, y, Color.Black);
                        continue;
                    }
                    double[] gx = new double[3], gy = new double[3];
                    for (int ky = -1; ky <= 1; ky++)
                    {
                        for (int kx = -1; kx <= 1; kx++)
                        {
                            Color c = input.GetPixel(x + kx, y + ky);
                            int wx = SOBEL_X[ky + 1, kx + 1], wy = SOBEL_Y[ky + 1, kx + 1];
                            if (grayscale)
                            {
                                double gray = (c.R + c.G + c.B) / 3.0;
                                gx[0] += wx * gray; gy[0] += wy * gray;
                            }
                            else
                            {
                                gx[0] += wx * c.R; gy[0] += wy * c.R;
                                gx[1] += wx * c.G; gy[1] += wy * c.G;
                                gx[2] += wx * c.B; gy[2] += wy * c.B;
                            }
                        }
                    }
                    int r = Magnitude(gx[0], gy[0]);
                    output.SetPixel(x, y, grayscale ? Color.FromArgb(r, r, r) : Color.FromArgb(r, Magnitude(gx[1], gy[1]), Magnitude(gx[2], gy[2])));
                }
            }
            output.SaveBitmapData(result);
            return result;
        }

        private static int Magnitude(double gx, double gy)
        {
            return (int)Math.Min(255.0, Math.Sqrt(gx * gx + gy * gy));
        }
    }
}
