/*
 * Shows an image spinning in the middle of the screen. The constructor loads
 * icons/etc/continuous.png from the startup folder, sets the location to CENTER and calls Update.
 * Update goes through the base CreateView, which calls the MakePlaneBitmap override. Each call
 * turns the image 8 degrees further around its center, so every Update redraws the image one step
 * along.
 */
using Ralrabex.Engine3D.Model3D._3DUI;
using System;
using System.Linq;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    class Hy3DContinuousBar : Hy3DViewPlane
    {
        System.Drawing.Bitmap m_bitmap;
        System.Drawing.Image img;
        int m_width;
        int m_height;
        float degree = 0;

        public Hy3DContinuousBar(Object context, String name, int width, int height) : base(context, name, width, height)
        {
            img = System.Drawing.Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"icons/etc/continuous.png"));
            m_width = width;
            m_height = height;
            this.Location = UiLocation.CENTER;
            this.Update();
        }

        public override System.Drawing.Bitmap MakePlaneBitmap(int width, int height)
        {
            // The angle grows by 8 degrees on each redraw and is reset to 0 when it reaches 360,
            // so one full turn takes 45 calls.
            degree+=8;

            if (degree >= 360)
            {

                degree = 0;
            }

            // A new 32-bit ARGB bitmap is made on every call, and its corners outside the rotated
            // image stay transparent.
            m_bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);



            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(m_bitmap);

            // Translating to the center, rotating and translating back makes the rotation pivot on
            // the bitmap center. For a 100x100 plane the pivot is (50, 50); odd sizes are halved
            // with integer division.
            g.TranslateTransform(width / 2, height / 2);
            g.RotateTransform(degree, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            g.TranslateTransform(-width / 2, -height / 2);

            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, width, height);

            g.DrawImage(img, rect);
            

            return m_bitmap;
        }
        public void Update()
        {
            this.CreateView();
        }


    }
}
