/*
 * Paints a side view of a support from three heights. The tip and foot heights are clamped into
 * the total, and the body takes what is left. All three are scaled so that the total fills the
 * height below a margin of one text line. UpdateShape stores the support and repaints. Nothing is
 * drawn for a null support or one whose height is zero or less, and UpdateLanguage only repaints.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Side view of the support being edited: tip, body and foot drawn to scale from the
    /// support's heights, with the total height written beside it. With no support (create mode)
    /// nothing is drawn.
    /// </summary>
    public class HySupportVisual : UserControl
    {
        private Hy3DSupport m_Support;

        public HySupportVisual()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Hy3DSupport Support { get { return m_Support; } }

        public void UpdateShape(Hy3DSupport oSupport)
        {
            m_Support = oSupport;
            Invalidate();
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // This check also keeps the scale below from dividing by zero.
            if (m_Support == null || m_Support.Height <= 0f)
            {
                return;
            }
            float total = m_Support.Height;
            float top = Math.Max(0f, Math.Min(total, m_Support.TopHeight));
            // The foot is limited to what the tip leaves. For example, total 10, TopHeight 3 and
            // BottomHeight 9 give top 3, bottom 7 and a body of 0.
            float bottom = Math.Max(0f, Math.Min(total - top, m_Support.BottomHeight));
            int margin = Font.Height + 8;
            // The area is at least 1 px. For example, Height 200 with a 13 px font gives margin 21
            // and area 171, so a total of 10 scales at 17.1 px per mm.
            float area = Math.Max(1, Height - margin - 8);
            float scale = area / total;
            int cx = Width / 2;
            float y = margin;
            // Gray is used when no theme is loaded.
            Color color = HyMiretoConstant.Theme == null ? Color.Gray : HyMiretoConstant.Theme.MANUAL_SUPPORT_NORMAL_COLOR;
            using (SolidBrush brush = new SolidBrush(color))
            {
                float hTop = top * scale, hBody = (total - top - bottom) * scale, hFoot = bottom * scale;
                // Tip: a cone narrowing upward.
                g.FillPolygon(brush, new[] { new PointF(cx - 1, y), new PointF(cx + 1, y), new PointF(cx + 5, y + hTop), new PointF(cx - 5, y + hTop) });
                y += hTop;
                g.FillRectangle(brush, cx - 5, y, 10, hBody);
                y += hBody;
                // Foot: widening to the bed.
                g.FillPolygon(brush, new[] { new PointF(cx - 5, y), new PointF(cx + 5, y), new PointF(cx + 15, y + hFoot), new PointF(cx - 15, y + hFoot) });
            }
            // The label is centred on the drawing area, 20 px right of the centre line, past the
            // foot's 15 px half width.
            TextRenderer.DrawText(g, string.Format("{0:0.00} mm", total), Font, new Point(cx + 20, margin + (int)(area / 2) - Font.Height / 2), ForeColor);
        }
    }
}
