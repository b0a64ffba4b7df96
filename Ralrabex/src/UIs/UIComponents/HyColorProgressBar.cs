using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Progress bar drawn in BarColor over BackColor with a BorderColor frame. Value is kept within
    /// Minimum..Maximum; with UsePadding the bar is drawn inside Padding.
    /// </summary>
    public class HyColorProgressBar : Control
    {
        public enum FillStyles { Solid, Dashed }

        private int m_nMinimum = 0;
        private int m_nMaximum = 100;
        private int m_nValue = 0;
        private Color m_BarColor = Color.FromArgb(0x00, 0xad, 0xee);
        private Color m_BorderColor = Color.Black;
        private FillStyles m_FillStyle = FillStyles.Solid;
        private bool m_bUsePadding;

        public HyColorProgressBar()
        {
            // UserPaint with double buffering draws the whole control in OnPaint without flicker;
            // ResizeRedraw repaints on every size change because the bar width follows the control
            // width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            Step = 10;
        }

        public int Minimum
        {
            get { return m_nMinimum; }
            set
            {
                m_nMinimum = value;
                // Raising Minimum past Maximum drags Maximum along, so Minimum <= Maximum always
                // holds. Value is then set again to clamp the current value into the new range.
                if (m_nMaximum < value) m_nMaximum = value;
                Value = m_nValue;
            }
        }

        public int Maximum
        {
            get { return m_nMaximum; }
            set
            {
                m_nMaximum = value;
                // Lowering Maximum below Minimum drags Minimum along, and the current value is
                // clamped again.
                if (m_nMinimum > value) m_nMinimum = value;
                Value = m_nValue;
            }
        }

        public int Value
        {
            get { return m_nValue; }
            set
            {
                // Example: with the range 0..100, 130 becomes 100 and -5 becomes 0. Only a real
                // change repaints.
                int clamped = Math.Max(m_nMinimum, Math.Min(m_nMaximum, value));
                if (clamped != m_nValue)
                {
                    m_nValue = clamped;
                    // Progress arrives from worker threads; the repaint is queued on the control's own.
                    if (InvokeRequired)
                        BeginInvoke(new Action(Invalidate));
                    else
                        Invalidate();
                }
            }
        }

        public int Step { get; set; }

        public void PerformStep()
        {
            // A step past Maximum stops at Maximum through the clamp in Value.
            Value = m_nValue + Step;
        }

        public Color BarColor { get { return m_BarColor; } set { m_BarColor = value; Invalidate(); } }
        public Color BorderColor { get { return m_BorderColor; } set { m_BorderColor = value; Invalidate(); } }
        public FillStyles FillStyle { get { return m_FillStyle; } set { m_FillStyle = value; Invalidate(); } }
        public bool UsePadding { get { return m_bUsePadding; } set { m_bUsePadding = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle area = ClientRectangle;
            using (SolidBrush back = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(back, area);
            }
            if (m_bUsePadding)
            {
                area = new Rectangle(area.X + Padding.Left, area.Y + Padding.Top,
                    Math.Max(0, area.Width - Padding.Horizontal), Math.Max(0, area.Height - Padding.Vertical));
            }
            int range = m_nMaximum - m_nMinimum;
            // The long cast keeps Width * (Value - Minimum) from overflowing on large ranges.
            // Example: width 200, range 0..100, value 25 gives 50 pixels. When Minimum equals
            // Maximum, no bar is drawn instead of dividing by zero.
            int width = range > 0 ? (int)((long)area.Width * (m_nValue - m_nMinimum) / range) : 0;
            if (width > 0 && area.Height > 0)
            {
                Rectangle bar = new Rectangle(area.X, area.Y, width, area.Height);
                if (m_FillStyle == FillStyles.Dashed)
                {
                    // Dashed draws diagonal lines in BarColor over BackColor.
                    using (HatchBrush brush = new HatchBrush(HatchStyle.WideUpwardDiagonal, m_BarColor, BackColor))
                    {
                        e.Graphics.FillRectangle(brush, bar);
                    }
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(m_BarColor))
                    {
                        e.Graphics.FillRectangle(brush, bar);
                    }
                }
            }
            // A fully transparent BorderColor skips the frame. The frame follows the whole
            // control, not the padded area.
            if (m_BorderColor.A > 0)
            {
                using (Pen pen = new Pen(m_BorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
