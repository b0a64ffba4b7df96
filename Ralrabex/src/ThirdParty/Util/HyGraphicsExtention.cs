using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// Shapes that Graphics lacks, drawn on the Graphics it wraps: rounded rectangles and circles
    /// given by their centre and radius.
    /// </summary>
    public class HyGraphicsExtention
    {
        private readonly Graphics m_Graphics;

        public HyGraphicsExtention(Graphics g)
        {
            m_Graphics = g;
        }

        /// <summary>
        /// The outline of the rectangle at (x, y) of the given size whose corners are arcs of the
        /// given radius (a plain rectangle when the radius is 0 or less).
        /// </summary>
        public void DrawRoundRectangle(Pen pen, float x, float y, float width, float height, float radius)
        {
            if (radius <= 0)
            {
                m_Graphics.DrawRectangle(pen, x, y, width, height);
                return;
            }

            float d = System.Math.Min(radius * 2, System.Math.Min(width, height));
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(x, y, d, d, 180, 90);
                path.AddArc(x + width - d, y, d, d, 270, 90);
                path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
                path.AddArc(x, y + height - d, d, d, 90, 90);
                path.CloseFigure();
                m_Graphics.DrawPath(pen, path);
            }
        }

        public void DrawCircle(Pen pen, float centerX, float centerY, float radius)
        {
            m_Graphics.DrawEllipse(pen, centerX - radius, centerY - radius, radius * 2, radius * 2);
        }

        public void FillCircle(Brush brush, float centerX, float centerY, float radius)
        {
            m_Graphics.FillEllipse(brush, centerX - radius, centerY - radius, radius * 2, radius * 2);
        }
    }
}
