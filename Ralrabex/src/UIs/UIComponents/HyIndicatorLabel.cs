/*
 * Draws an eight-dot spinner at the left edge of the label while a 100 ms timer runs, and moves
 * the text to the right of it. When the timer is stopped, the text uses the whole client area.
 * StartIndicator and StopIndicator switch the timer on and off, and each tick advances the step
 * and repaints. OnPaint checks whether the timer is enabled to choose between the two layouts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Label that shows a turning busy indicator beside its text while StartIndicator runs.
    /// LabelSizeRatio is the share of the height taken by the indicator.
    /// </summary>
    public class HyIndicatorLabel : Label
    {
        private readonly Timer m_Timer = new Timer();
        private int m_nStep;

        public HyIndicatorLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            LabelSizeRatio = 0.6f;
            m_Timer.Interval = 100;
            // The step cycles through 0..7, one dot per tick, so a full turn takes 8 ticks, or 800
            // ms at this interval.
            m_Timer.Tick += (s, e) => { m_nStep = (m_nStep + 1) % 8; Invalidate(); };
        }

        public float LabelSizeRatio { get; set; }

        public bool IsRunning { get { return m_Timer.Enabled; } }

        public void StartIndicator()
        {
            m_nStep = 0;
            m_Timer.Start();
            Invalidate();
        }

        public void StopIndicator()
        {
            m_Timer.Stop();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The ratio is clamped to 0.1..1 before use. With Height 30 and the default 0.6, the
            // spinner is 18 px across.
            int size = (int)(Height * Math.Max(0.1f, Math.Min(1f, LabelSizeRatio)));
            Rectangle textArea = ClientRectangle;
            if (m_Timer.Enabled)
            {
                int cx = size / 2 + 2, cy = Height / 2;
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                for (int i = 0; i < 8; i++)
                {
                    double angle = Math.PI * 2 * i / 8;
                    // (i - step + 8) % 8 runs from 0 to 7 and is scaled by 215/7. The dot at the
                    // current step gets alpha 40 and the dot just before it gets 40 + 215 = 255,
                    // so the brightest dot trails the step.
                    int alpha = 40 + 215 * ((i - m_nStep + 8) % 8) / 7;
                    int dot = Math.Max(2, size / 5);
                    float x = cx + (float)Math.Cos(angle) * (size / 2 - dot / 2) - dot / 2f;
                    float y = cy + (float)Math.Sin(angle) * (size / 2 - dot / 2) - dot / 2f;
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, ForeColor)))
                    {
                        e.Graphics.FillEllipse(brush, x, y, dot, dot);
                    }
                }
                // The text starts 6 px past the spinner, and its width is kept at zero or more.
                textArea = new Rectangle(size + 6, 0, Math.Max(0, Width - size - 6), Height);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, textArea, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is a private field, not a child control, so base.Dispose does not release
            // it.
            if (disposing) m_Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
