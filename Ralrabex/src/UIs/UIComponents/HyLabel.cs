/*
 * Paints a label whose single-line border can be limited to chosen edges. OnPaint lets the base
 * label paint first. Only when BorderStyle is FixedSingle and BorderType has a flag set does it
 * cover the outer frame in BackColor and then draw just the flagged edges in BorderColor. With
 * None, the base painting is left untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    public class HyLabel : Label
    {
        /// <summary>
        /// Stays Color.Empty until set, and the edges are drawn with whatever color this holds.
        /// </summary>
        private Color m_BorderColor = Color.Empty;
        /// <summary>
        /// Bit values let edges combine, so Top | Bottom is 3 and draws both horizontal lines.
        /// </summary>
        [Flags]
        public enum HyBorderType
        {
            None = 0,
            Top = 1,
            Bottom = 2,
            Left = 4,
            Right = 8
        }

        public Color BorderColor
        {
            get
            {
                return this.m_BorderColor;
            }
            set
            {
                this.m_BorderColor = value;
            }
        }

        [System.ComponentModel.DefaultValue(HyLabel.HyBorderType.None)]
        public HyBorderType BorderType { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.BorderStyle == BorderStyle.FixedSingle && this.BorderType != HyBorderType.None)
            {
                // Covers the outermost pixel ring of the client area in BackColor, so edges
                // without a flag show no line.
                e.Graphics.DrawRectangle(new Pen(this.BackColor), 0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                if (this.BorderType.HasFlag(HyBorderType.Top))
                {
                    e.Graphics.DrawLine(new Pen(this.BorderColor), 0, 0, this.ClientRectangle.Width - 1, 0);
                }
                if (this.BorderType.HasFlag(HyBorderType.Left))
                {
                    e.Graphics.DrawLine(new Pen(this.BorderColor), 0, 0, 0, this.ClientRectangle.Height - 1);
                }
                if (this.BorderType.HasFlag(HyBorderType.Bottom))
                {
                    // Edges sit on the last pixel row and column, so on a 100 by 20 label this
                    // line runs from (0, 19) to (99, 19).
                    e.Graphics.DrawLine(new Pen(this.BorderColor), 0, this.ClientRectangle.Height - 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                }
                if (this.BorderType.HasFlag(HyBorderType.Right))
                {
                    e.Graphics.DrawLine(new Pen(this.BorderColor), this.ClientRectangle.Width - 1, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                }
            }
        }
    }
}
