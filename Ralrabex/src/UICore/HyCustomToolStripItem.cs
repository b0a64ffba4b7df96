/*
 * A menu item that can paint its own hover frame and centred text instead of the default look.
 * Mouse moves set Focused and mouse leave clears it, each repainting the item so the frame appears
 * or disappears. The frame is drawn only while DrawCustomBorder is true and the item's dropdown is
 * closed; the dropdown open and close handlers keep a flag that switches painting back to the base
 * renderer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UICore
{
    /// <summary>
    /// 自定义的ToolStripItem，用于实现对菜单项边框绘制的自定义.
    /// </summary>
    public class HyCustomToolStripItem : ToolStripMenuItem
    {
        /// <summary>
        /// All three colours start as Color.Empty, whose alpha is zero, so a frame drawn before
        /// they are set is invisible.
        /// </summary>
        private Color m_OutterBorderColor = Color.Empty;
        private Color m_InnerBorderColor = Color.Empty;
        private Color m_EdgeBorderColor = Color.Empty;

        public HyCustomToolStripItem(string strName)
            : base(strName)
        {

        }

        /// <summary>
        /// 是否自定义边框.
        /// </summary>
        bool m_DrawCustomBorder = false;
        public bool DrawCustomBorder
        {
            get { return m_DrawCustomBorder; }
            set { m_DrawCustomBorder = value; }
        }

        /// <summary>
        /// Has the mouse cursor over this item
        /// </summary>
        bool m_bFocused = false;
        /// <summary>
        /// The mouse handlers set this and then invalidate; setting it from outside does not
        /// trigger a repaint by itself.
        /// </summary>
        public bool Focused
        {
            get { return m_bFocused; }
            set { m_bFocused = value; }
        }

        /// <summary>
        /// 菜单项的外边框.
        /// </summary>
        public Color OutterBorderColor
        {
            get { return m_OutterBorderColor; }
            set { m_OutterBorderColor = value; }
        }

        /// <summary>
        /// 菜单项的内部边框.
        /// </summary>
        public Color InnerBorderColor
        {
            get { return m_InnerBorderColor; }
            set { m_InnerBorderColor = value; }
        }

        /// <summary>
        /// 菜单项的顶角边框.
        /// </summary>
        public Color EdgeBorderColor
        {
            get { return m_EdgeBorderColor; }
            set { m_EdgeBorderColor = value; }
        }

        /// <summary>
        /// 当菜单项下面还有菜单子项就会被打开
        /// </summary>
        bool m_IsDropDownOpened = false;

        /// <summary>
        /// 重写菜单子项打开的触发函数.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);
            // The base call runs before the flag changes, and OnPaint reads this flag to hand
            // painting to the base renderer while the dropdown is shown.
            m_IsDropDownOpened = true;
        }

        /// <summary>
        /// 重写菜单子项关闭的触发函数.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            m_IsDropDownOpened = false;
        }
        
        /// <summary>
        /// 重写菜单项绘制函数, 绘制自定义边框.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Both conditions must hold for custom painting; otherwise the else branch paints the
            // standard item.
            if (!m_IsDropDownOpened && DrawCustomBorder)
            {
                Graphics g = e.Graphics;
                // Draw it only when it's focused
                if (Focused)
                {
                    // Coordinates are relative to the item, so only Bounds width and height
                    // matter; for a 100x22 item the outer frame runs from (0,0) to (99,21).
                    g.DrawRectangle(new Pen(m_OutterBorderColor), 0, 0, this.Bounds.Width - 1, this.Bounds.Height - 1);
                    g.DrawRectangle(new Pen(m_InnerBorderColor), 1, 1, this.Bounds.Width - 2, this.Bounds.Height - 2);

                    // These four 1x1 fills mark points two pixels in from each corner; for 100x22
                    // they land at (2,2), (98,2), (2,20) and (98,20).
                    g.FillRectangle(new SolidBrush(m_EdgeBorderColor), 2, 2, 1, 1);
                    g.FillRectangle(new SolidBrush(m_EdgeBorderColor), this.Bounds.Width - 2, 2, 1, 1);
                    g.FillRectangle(new SolidBrush(m_EdgeBorderColor), 2, this.Bounds.Height - 2, 1, 1);
                    g.FillRectangle(new SolidBrush(m_EdgeBorderColor), this.Bounds.Width - 2, this.Bounds.Height - 2, 1, 1);
                }

                // Draw item text center vertically and horiztionally
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // Only the text is drawn in this branch, centred both ways in a rectangle the size
                // of the item.
                g.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor),
                    new RectangleF(0.0F, 0.0F, this.Bounds.Width, (float)this.Bounds.Height), sf);
            }
            else
            {
                // 如果有子菜单或者不自定义Border,则不绘制自定义边框
                base.OnPaint(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs mea)
        {
            base.OnMouseMove(mea);
            // The check limits invalidation to the first move after entering, not every mouse
            // move.
            if (!Focused)
            {
                Focused = true;

                // Redraw
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // The base OnMouseLeave is called whether or not the item was focused.
            if (Focused)
            {
                // Focus is cleared and a repaint requested only when the item was focused, so the
                // frame disappears once the pointer leaves.
                base.OnMouseLeave(e);
                Focused = false;

                // Redraw
                this.Invalidate();
            }
            else
            {
                base.OnMouseLeave(e);
            }
        }

         
    }
}
