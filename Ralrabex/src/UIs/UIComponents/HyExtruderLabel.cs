using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Clickable tab label of the user profile panel: a swatch of the material colour and the
    /// label text over the background image. A click raises OnLabelClick.
    /// </summary>
    public class HyExtruderLabel : UserControl
    {
        private string m_strLabel = "";
        private Color m_LabelColor = Color.Empty;
        private Color m_MaterialColor = Color.Empty;
        private HorizontalAlignment m_TextAlign = HorizontalAlignment.Center;

        public event EventHandler OnLabelClick;

        public HyExtruderLabel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Null is stored as "".
        /// </summary>
        public string Label { get { return m_strLabel; } set { m_strLabel = value ?? ""; Invalidate(); } }
        public Color LabelColor { get { return m_LabelColor; } set { m_LabelColor = value; Invalidate(); } }
        public Color MaterialColor { get { return m_MaterialColor; } set { m_MaterialColor = value; Invalidate(); } }
        public HorizontalAlignment TextAlign { get { return m_TextAlign; } set { m_TextAlign = value; Invalidate(); } }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            OnLabelClick?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = new Rectangle(Padding.Left, Padding.Top, Math.Max(0, Width - Padding.Horizontal), Math.Max(0, Height - Padding.Vertical));
            // The swatch is the area height minus 8, kept within 4..12: height 30 gives 12, 14
            // gives 6, 8 gives 4.
            int swatch = Math.Max(4, Math.Min(12, area.Height - 8));
            // Color.Empty means no swatch, and the text takes the full width.
            if (m_MaterialColor != Color.Empty)
            {
                using (SolidBrush brush = new SolidBrush(m_MaterialColor))
                {
                    e.Graphics.FillEllipse(brush, area.X + 4, area.Y + (area.Height - swatch) / 2, swatch, swatch);
                }
                // The text starts after the swatch with 4 pixels on each side of it.
                area = new Rectangle(area.X + swatch + 8, area.Y, Math.Max(0, area.Width - swatch - 8), area.Height);
            }
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            // Any alignment other than Left or Right is centred.
            flags |= m_TextAlign == HorizontalAlignment.Left ? TextFormatFlags.Left : m_TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter;
            // An empty LabelColor falls back to ForeColor.
            TextRenderer.DrawText(e.Graphics, m_strLabel, Font, area, m_LabelColor == Color.Empty ? ForeColor : m_LabelColor, flags);
        }
    }
}
