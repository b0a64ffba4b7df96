using System.Drawing;
using System.IO;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// A UI plane showing an image file as its texture, sized to the image in pixels. A missing
    /// file gives a blank (transparent) image of the same default size.
    /// </summary>
    public class Hy3DImage : Hy3DUI
    {
        const int BLANK_SIZE = 16;

        public Hy3DImage(object context, string name = "image")
            : base(context, name)
        {
        }

        public void LoadImage(string file)
        {
            Bitmap bmp = File.Exists(file) ? new Bitmap(Image.FromFile(file)) : new Bitmap(BLANK_SIZE, BLANK_SIZE);
            SetTextureBitmap(bmp);
            UpdatePlane(bmp.Width, bmp.Height);
        }
    }
}
