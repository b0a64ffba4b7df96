/*
 * Shows notification text in white inside a double-buffered child panel that scrolls vertically,
 * leaving a strip of ButtonSize height at the bottom. OnSizeChanged places the child panel from
 * Padding, TextPadding and ButtonSize, then sets its scroll extent from the measured text height;
 * setting Text repeats the extent step. The child panel's paint handler shifts drawing by the
 * scroll position, so text and scroll extent stay in step. IsExpanded decides whether the extent
 * follows the text height or just the panel height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Ralrabex.UIs.UIComponents
{
    public class HyNotificationViewer : Panel
    {
        public enum HyButtonStyle
        {
            PlusIcon,
            ExpandIcon
        }
        public enum HyBorderShape
        {
            Rectangle,
            RoundedRectangle
        }

        private Color m_BorderColor = Color.Empty;
        private Color m_SplitterColor = Color.Gray;
        private HyButtonStyle m_ButtonStyle = HyButtonStyle.PlusIcon;
        private Padding m_BorderPadding = new Padding(0);
        private Size m_ButtonSize = new Size(20, 20);
        private ContentAlignment m_TextAlignment = ContentAlignment.TopLeft;
        private Padding m_TextPadding = new Padding(0);
        private bool m_bIsExpanded;
        private Color m_FocusedButtonColor = Color.Empty;
        private Panel m_TextPanel;
        private int m_nTextAreaSize;
        private string m_strText = string.Empty;

        public HyNotificationViewer()
        {
            
            // DoubleBuffered is protected on Control, so it is set by reflection to stop the text
            // flickering while it is repainted on each scroll.
            m_TextPanel = new Panel();
            m_TextPanel.GetType().InvokeMember("DoubleBuffered",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty,
                null, m_TextPanel, new object[] { true });
            m_TextPanel.HorizontalScroll.Enabled = false;
            m_TextPanel.Paint += new PaintEventHandler(m_TextPanel_Paint);
            m_TextPanel.Scroll += new ScrollEventHandler(m_TextPanel_Scroll);

            this.Controls.Add(m_TextPanel);
        }

        /// <summary>
        /// The whole panel is repainted because the paint handler redraws all text at the new
        /// scroll offset; repainting only the exposed strip would leave shifted copies of old text.
        /// </summary>
        void m_TextPanel_Scroll(object sender, ScrollEventArgs e)
        {
            m_TextPanel.Invalidate();
        }

        void m_TextPanel_Paint(object sender, PaintEventArgs e)
        {
            if (!string.IsNullOrEmpty(Text))
            {
                // AutoScrollPosition is negative once scrolled, so scrolling down 40 pixels gives
                // Y = -40 and the text is drawn 40 pixels higher.
                e.Graphics.TranslateTransform(m_TextPanel.AutoScrollPosition.X,
                                              m_TextPanel.AutoScrollPosition.Y);

                StringFormat sF = new StringFormat(StringFormat.GenericTypographic);
                // The row of the ContentAlignment value sets the vertical LineAlignment and the
                // column sets the horizontal Alignment.
                switch (TextAlignment)
                {
                    case ContentAlignment.TopLeft:
                        sF.LineAlignment = StringAlignment.Near;
                        sF.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopCenter:
                        sF.LineAlignment = StringAlignment.Near;
                        sF.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopRight:
                        sF.LineAlignment = StringAlignment.Near;
                        sF.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleLeft:
                        sF.LineAlignment = StringAlignment.Center;
                        sF.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.MiddleCenter:
                        sF.LineAlignment = StringAlignment.Center;
                        sF.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        sF.LineAlignment = StringAlignment.Center;
                        sF.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomLeft:
                        sF.LineAlignment = StringAlignment.Far;
                        sF.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.BottomCenter:
                        sF.LineAlignment = StringAlignment.Far;
                        sF.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.BottomRight:
                        sF.LineAlignment = StringAlignment.Far;
                        sF.Alignment = StringAlignment.Far;
                        break;
                }

                // With a 300 x 120 client area, zero paddings and a 20 x 20 ButtonSize, this gives
                // x = 0, y = 1, width 300 and height 120 - 20 - 2 = 98.
                RectangleF textArea = new RectangleF(
                    Padding.Left + TextPadding.Left,
                    Padding.Top + 1 + TextPadding.Top,
                    ClientRectangle.Width - Padding.Left - Padding.Right - TextPadding.Left - TextPadding.Right,
                    ClientRectangle.Height - Padding.Top - Padding.Bottom - ButtonSize.Height - TextPadding.Top - TextPadding.Bottom - 2);
                

                // The rectangle is grown to the full wrapped text height so DrawString does not
                // cut off lines below the visible part; scrolling brings them into view.
                if (textArea.Height < MeasureTextRenderingHeight())
                    textArea.Height = MeasureTextRenderingHeight();

                textArea.Width -= 30;

                e.Graphics.DrawString(Text, this.Font, new SolidBrush(Color.White), textArea, sF);

            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // This is the same rectangle the paint handler computes, so with the 300 x 120 example
            // the child panel becomes 300 x 98 at (0, 1).
            Rectangle textArea = new Rectangle(
                    this.Padding.Left + TextPadding.Left,
                    this.Padding.Top + 1 + TextPadding.Top,
                    this.ClientRectangle.Width - this.Padding.Left - this.Padding.Right - TextPadding.Left - TextPadding.Right,
                    this.ClientRectangle.Height - this.Padding.Top - this.Padding.Bottom - ButtonSize.Height - TextPadding.Top - TextPadding.Bottom - 2);
            m_TextPanel.Size = textArea.Size;
            m_TextPanel.Location = new Point(textArea.X, textArea.Y);
            // This must follow the size change because the text is measured at the child panel's
            // new width.
            SetAutoScrollSize();
            base.OnSizeChanged(e);
        }

        public bool IsExpanded
        {
            get { return m_bIsExpanded; }
            set { m_bIsExpanded = value; }
        }

        /// <summary>
        /// Each read re-measures the text and overwrites the stored field, so a value given to the
        /// setter is replaced on the next read.
        /// </summary>
        public int TextAreaSize
        {
            get
            {
                m_nTextAreaSize = MeasureTextRenderingHeight();
                return m_nTextAreaSize;
            }
            set
            {
                m_nTextAreaSize = value;
                
            }
        }
        public Color FocusedButtonColor
        {
            get { return m_FocusedButtonColor; }
            set { m_FocusedButtonColor = value; }
        }
        public Padding TextPadding
        {
            get { return m_TextPadding; }
            set { m_TextPadding = value; }
        }
        public ContentAlignment TextAlignment
        {
            get { return m_TextAlignment; }
            set { m_TextAlignment = value; }
        }
       
        public Size ButtonSize
        {
            get { return m_ButtonSize; }
            set { m_ButtonSize = value; }
        }
        public HyButtonStyle ButtonStyle
        {
            get { return m_ButtonStyle; }
            set { m_ButtonStyle = value; }
        }
        /// <summary>
        /// The text is kept in its own field, and a change repaints this control and recomputes the
        /// child panel's scroll extent.
        /// </summary>
        public override string Text
        {
            get
            {
                return m_strText;
            }
            set
            {
                m_strText = value;
                // The repaint and scroll update are skipped until the child panel has been
                // created.
                if (m_TextPanel != null)
                {
                    Invalidate();
                    SetAutoScrollSize();
                }
            }
        }

        private void SetAutoScrollSize()
        {
            // Expanded sets the extent to the panel's own height so nothing scrolls; otherwise it
            // is the text height less the panel's top offset, so text measuring 150 in a panel at
            // y = 1 that is 98 high gives 149 and needs a scrollbar.
            if (IsExpanded)
                m_TextPanel.AutoScrollMinSize = new Size(0, m_TextPanel.Height);
            else
                m_TextPanel.AutoScrollMinSize = new Size(0, MeasureTextRenderingHeight() - m_TextPanel.Location.Y);
            m_TextPanel.Invalidate();
        }
        private int MeasureTextRenderingHeight()
        {
            SizeF result = new SizeF();
            // Reading Handle creates this control's window if it does not exist yet, and the
            // Graphics is disposed right after measuring.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                // The text wraps at the child panel's width, and the height is truncated to whole
                // pixels on return.
                result = g.MeasureString(Text, this.Font, m_TextPanel.Width);
            }
            return (int)result.Height;
        }
    }
}
