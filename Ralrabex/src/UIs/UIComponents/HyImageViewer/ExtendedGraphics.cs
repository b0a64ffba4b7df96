using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralrabex.UIs.UIComponents.HyImageViewer
{
    /// <summary>Drawing of rounded rectangles on a Graphics.</summary>
    public class ExtendedGraphics
    {
        private readonly Graphics m_Graphics;

        public ExtendedGraphics(Graphics graphics)
        {
            m_Graphics = graphics;
        }

        public Graphics Graphics { get { return m_Graphics; } }

        /// <summary>Fills the rectangle with its corners rounded by radius (limited to half the shorter side).</summary>
        public void FillRoundRectangle(Brush brush, float x, float y, float width, float height, float radius)
        {
            if (width <= 0 || height <= 0) return;
            using (GraphicsPath path = GetRoundedRect(x, y, width, height, radius))
            {
                SmoothingMode old = m_Graphics.SmoothingMode;
                m_Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                m_Graphics.FillPath(brush, path);
                m_Graphics.SmoothingMode = old;
            }
        }

        public static GraphicsPath GetRoundedRect(float x, float y, float width, float height, float radius)
        {
            float r = Math.Max(0f, Math.Min(radius, Math.Min(width, height) / 2f));
            GraphicsPath path = new GraphicsPath();
            if (r <= 0f)
            {
                path.AddRectangle(new RectangleF(x, y, width, height));
                return path;
            }
            float d = r * 2f;
            path.AddArc(x, y, d, d, 180, 90);
            path.AddArc(x + width - d, y, d, d, 270, 90);
            path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
            path.AddArc(x, y + height - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
