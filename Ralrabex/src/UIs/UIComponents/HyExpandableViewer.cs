/*
 * A panel that shows wrapped, scrollable text between two splitter lines, with a rounded toggle
 * button on the bottom line and an optional border. The text sits in an inner double-buffered
 * panel. That panel is positioned in OnSizeChanged, gets its scroll height from a string
 * measurement, and draws the text itself, offset by its scroll position. The outer panel draws the
 * lines, button and border in OnPaint. Mouse moves over the button switch it to a hover colour,
 * and a click toggles IsExpanded and raises ExpandButtonClicked.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    public class HyExpandableViewer : Panel
    {
        /// <summary>
        /// Raised only when a click lands on the button's hit area, after the state has been
        /// flipped, so the args carry the new state.
        /// </summary>
        public event EventHandler<ExpandButtonClickedArgs> ExpandButtonClicked;
        
        /// <summary>
        /// RoundedRectangle passes BorderRoundRadius to the rounded-rectangle helper; Rectangle
        /// draws a plain rectangle.
        /// </summary>
        public enum HyBorderShape { Rectangle, RoundedRectangle };
        /// <summary>
        /// Only PlusIcon draws anything in OnPaint; with ExpandIcon the button area stays blank,
        /// though it still responds to clicks.
        /// </summary>
        public enum HyButtonStyle { PlusIcon, ExpandIcon };

        #region Fields and Props
        /// <summary>
        /// Setting this only stores the flag; it neither repaints nor raises ExpandButtonClicked,
        /// so the sign changes at the next paint.
        /// </summary>
        public bool IsExpanded { get { return m_bIsExpanded; } set { m_bIsExpanded = value; } }


        /// <summary>
        /// Pen colour for the button outline and sign while the pointer is over the button; it is
        /// used only with PlusIcon.
        /// </summary>
        private Color m_FocusedButtonColor = Color.Empty;
        public Color FocusedButtonColor { get {return m_FocusedButtonColor;} set {m_FocusedButtonColor = value;} }


        /// <summary>
        /// Applied inside the outer Padding when OnSizeChanged lays out the text panel; the setter
        /// does no layout, so a change shows after the next resize.
        /// </summary>
        private Padding m_TextPadding = new Padding(0);
        public Padding TextPadding { get { return m_TextPadding; } set { m_TextPadding = value; } }

        /// <summary>
        /// Read on every paint of the text panel and mapped to a StringFormat; the setter does not
        /// repaint.
        /// </summary>
        private ContentAlignment m_TextAlignment = ContentAlignment.TopLeft;
        public ContentAlignment TextAlignment { get { return m_TextAlignment; } set { m_TextAlignment = value; } }

        private float m_fButtonRoundRadius = 3f;
        public float ButtonRoundRadius { get { return m_fButtonRoundRadius; } set { m_fButtonRoundRadius = value; } }
        
        /// <summary>
        /// Sets both the hit area and the drawn button, and its height is subtracted from the text
        /// panel's height in OnSizeChanged.
        /// </summary>
        private Size m_ButtonSize = new Size(20, 20);
        public Size ButtonSize { get { return m_ButtonSize; } set { m_ButtonSize = value; } }

        public HyButtonStyle ButtonStyle { get { return m_ButtonStyle; } set { m_ButtonStyle = value; } }


        private float m_BorderRoundRadius = 3f;
        public float BorderRoundRadius { get { return m_BorderRoundRadius; } set { m_BorderRoundRadius = value; } }

        private HyBorderShape m_BorderShape = HyBorderShape.RoundedRectangle;
        public HyBorderShape BorderShape { get { return m_BorderShape; } set { m_BorderShape = value; } }

        private Padding m_BorderPadding = new Padding(0);
        public Padding BorderPadding { get { return m_BorderPadding; } set { m_BorderPadding = value; } }

        private Color m_BorderColor = Color.Empty;
        /// <summary>
        /// Pen width for both splitter lines, and for the button outline and sign unless the
        /// pointer is over the button.
        /// </summary>
        private float m_nSplitterLineThickness = 1f;
        public float SplitterLineThickness { get { return m_nSplitterLineThickness; } set { m_nSplitterLineThickness = value; } }
        public Color BorderColor { get { return m_BorderColor; } set { m_BorderColor = value; } }
        private Color m_SplitterColor = Color.Gray;
        public Color SplitterColor { get { return m_SplitterColor; } set { m_SplitterColor = value; } }



        /// <summary>
        /// Text is stored here instead of in the base control, so the setter can remeasure the
        /// scroll height whenever it changes.
        /// </summary>
        private string m_strText = string.Empty;
        public override string Text
        {
            get { return m_strText; }
            set
            {
                m_strText = value;
                // SetAutoScrollSize and the measurement both dereference the text panel, so
                // nothing is measured or repainted before the constructor has created it.
                if (m_TextPanel != null)
                {
                    this.Invalidate();
                    SetAutoScrollSize();
                }
            }
        }

        HyButtonStyle m_ButtonStyle = HyButtonStyle.PlusIcon;
        /// <summary>
        /// Overwritten on every hit test; OnPaint recomputes the same geometry itself rather than
        /// reading this field.
        /// </summary>
        RectangleF m_rtExpandButton = new RectangleF();
        bool m_bButtonFocused = false;

        bool m_bIsExpanded = false;
        #endregion


        Panel m_TextPanel;

        public HyExpandableViewer()
        {
            m_TextPanel = new Panel();
            m_TextPanel.AutoScroll = true;
            // DoubleBuffered is protected on Control, so it is set through reflection; the panel
            // then paints to an off-screen buffer first, which keeps text from flickering while it
            // scrolls.
            typeof(Panel).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, m_TextPanel, new object[] { true });

            m_TextPanel.Paint += new PaintEventHandler(m_TextPanel_Paint);
            m_TextPanel.Scroll += new ScrollEventHandler(m_TextPanel_Scroll);

            this.Controls.Add(m_TextPanel);

            // With non-negative paddings the text panel ends at or above the button's top edge, so
            // pointer events over the button reach this control and not the child.
            this.MouseClick += new MouseEventHandler(HyExpandableViewer_MouseClick);
        }

        void m_TextPanel_Scroll(object sender, ScrollEventArgs e)
        {
            // The whole panel is repainted on scroll because the paint handler redraws all of the
            // text at the new offset.
            m_TextPanel.Invalidate();
        }

        void m_TextPanel_Paint(object sender, PaintEventArgs e)
        {
            if (!String.IsNullOrEmpty(Text))
            {
                // AutoScrollPosition is zero or negative once scrolled, so this shifts the drawing
                // up by the scrolled distance.
                e.Graphics.TranslateTransform(m_TextPanel.AutoScrollPosition.X, m_TextPanel.AutoScrollPosition.Y);

                StringFormat sf = new StringFormat(StringFormat.GenericTypographic);

                // All nine ContentAlignment values are handled; vertical alignment acts within the
                // rectangle built below.
                switch (TextAlignment)
                {
                    case ContentAlignment.TopLeft:
                        {
                            sf.LineAlignment = StringAlignment.Near;
                            sf.Alignment = StringAlignment.Near;
                            break;
                        }
                    case ContentAlignment.TopCenter:
                        {
                            sf.LineAlignment = StringAlignment.Near;
                            sf.Alignment = StringAlignment.Center;
                            break;
                        }
                    case ContentAlignment.TopRight:
                        {
                            sf.LineAlignment = StringAlignment.Near;
                            sf.Alignment = StringAlignment.Far;
                            break;
                        }
                    case ContentAlignment.MiddleLeft:
                        {
                            sf.LineAlignment = StringAlignment.Center;
                            sf.Alignment = StringAlignment.Near;
                            break;
                        }
                    case ContentAlignment.MiddleCenter:
                        {
                            sf.LineAlignment = StringAlignment.Center;
                            sf.Alignment = StringAlignment.Center;
                            break;
                        }
                    case ContentAlignment.MiddleRight:
                        {
                            sf.LineAlignment = StringAlignment.Center;
                            sf.Alignment = StringAlignment.Far;
                            break;
                        }
                    case ContentAlignment.BottomLeft:
                        {
                            sf.LineAlignment = StringAlignment.Far;
                            sf.Alignment = StringAlignment.Near;
                            break;
                        }
                    case ContentAlignment.BottomCenter:
                        {
                            sf.LineAlignment = StringAlignment.Far;
                            sf.Alignment = StringAlignment.Center;
                            break;
                        }
                    case ContentAlignment.BottomRight:
                        {
                            sf.LineAlignment = StringAlignment.Far;
                            sf.Alignment = StringAlignment.Far;
                            break;
                        }
                }

                RectangleF rect = new RectangleF(
                    0f,
                    0f,
                    m_TextPanel.Width,
                    m_TextPanel.Height);

                // The rectangle is stretched to the full text height so that long text starts at
                // the top and can be scrolled through. For example, a panel 78 high with text
                // measuring 200 draws into a rectangle 200 high, matching the scroll height set in
                // SetAutoScrollSize.
                if (rect.Height < MeasureTextRenderingHeight())
                    rect.Height = MeasureTextRenderingHeight();

                e.Graphics.DrawString(
                    Text,
                    this.Font,
                    new SolidBrush(this.ForeColor),
                    rect,
                    sf);

            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The inner panel the paint handler fills: outer padding, then text padding, with
            // one pixel below the top splitter line and room at the bottom for the button. For
            // example, height 100, all padding 0 and button height 20 gives a text area of 100 -
            // 20 - 2 = 78, starting at y = 1.
            Rectangle rect = new Rectangle(
                Padding.Left + TextPadding.Left,
                Padding.Top + 1 + TextPadding.Top,
                ClientRectangle.Width - Padding.Left - Padding.Right - TextPadding.Left - TextPadding.Right,
                ClientRectangle.Height - Padding.Top - Padding.Bottom - ButtonSize.Height - TextPadding.Top - TextPadding.Bottom - 2);

            m_TextPanel.Size = rect.Size;
            m_TextPanel.Location = new Point(rect.X, rect.Y);


            // The width may have changed, which changes how the text wraps, so the scroll height
            // is measured again.
            SetAutoScrollSize();
            base.OnSizeChanged(e);
        }

        void SetAutoScrollSize()
        {
            // A width of zero gives no horizontal scrolling; wrapped text only needs vertical
            // scroll range.
            m_TextPanel.AutoScrollMinSize = new Size(0, MeasureTextRenderingHeight());
            m_TextPanel.Invalidate();
        }

        int MeasureTextRenderingHeight()
        {
            SizeF textSize = new SizeF();
            // Reading Handle creates the control's window if it does not exist yet.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                // Measured with the text panel's width as the wrapping limit, so the height
                // matches how DrawString wraps inside that panel.
                textSize = g.MeasureString(Text, Font, m_TextPanel.Width);
            }

            // The fractional part of the height is dropped.
            return (int)textSize.Height;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (IsMouseOnExpandButton(e.Location))
            {
                // Repaints only when the pointer crosses the button's edge, not on every move.
                if (!m_bButtonFocused)
                {
                    m_bButtonFocused = true;
                    m_TextPanel.Invalidate();
                    this.Invalidate();
                }
            }
            else
            {
                if (m_bButtonFocused)
                {
                    m_bButtonFocused = false;
                    m_TextPanel.Invalidate();
                    this.Invalidate();
                }
            }
        }

        void HyExpandableViewer_MouseClick(object sender, MouseEventArgs e)
        {
            if (IsMouseOnExpandButton(e.Location))
            {
                m_bIsExpanded = !m_bIsExpanded;

                // Repaints so the plus or minus sign shows the new state at once.
                this.Invalidate();
                if (ExpandButtonClicked != null)
                {
                    ExpandButtonClickedArgs args = new ExpandButtonClickedArgs(this, m_bIsExpanded);
                    ExpandButtonClicked(this, args);
                }
            }
        }

        bool IsMouseOnExpandButton(Point ptClicked)
        {
            // The button is centred on the bottom splitter line. With height 100, padding 0 and a
            // 20x20 button, its top is 100 - 0 - 1 - 10 = 89, so it spans y 89 to 109, and the
            // part below 100 lies outside the control.
            m_rtExpandButton = new RectangleF(
                    Padding.Left,
                    ClientRectangle.Height - Padding.Bottom - 1 - ButtonSize.Height / 2,
                    ButtonSize.Width,
                    ButtonSize.Height);

            return m_rtExpandButton.Contains(ptClicked);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            Ralrabex.ThirdParty.Util.HyGraphicsExtention ghyGraphic = new ThirdParty.Util.HyGraphicsExtention(g);

            // Draw Splitter Line
            //
            Pen splitterLinePen = new Pen(m_SplitterColor, m_nSplitterLineThickness);

            g.DrawLine(splitterLinePen,
                new Point(this.Padding.Left, this.Padding.Top),
                new Point(this.ClientRectangle.Width - Padding.Right - 1, this.Padding.Top));

            // The bottom line starts to the right of the button so that it does not cross the
            // button outline.
            g.DrawLine(splitterLinePen,
                new Point(this.Padding.Left + ButtonSize.Width, this.ClientRectangle.Height - Padding.Bottom - 1),
                new Point(this.ClientRectangle.Width - Padding.Right - 1, this.ClientRectangle.Height - Padding.Bottom - 1));


            // Draw Button
            if (m_ButtonStyle == HyButtonStyle.PlusIcon)
            {
                if (m_bButtonFocused)
                    splitterLinePen = new Pen(FocusedButtonColor);

                ghyGraphic.DrawRoundRectangle(splitterLinePen,
                    this.Padding.Left,
                    this.ClientRectangle.Height - Padding.Bottom - 1 - ButtonSize.Height / 2,
                    ButtonSize.Width,
                    ButtonSize.Height,
                    m_fButtonRoundRadius);

                // The horizontal stroke lies on the bottom line's height and is inset 2 pixels
                // from each side; on its own it reads as a minus sign, shown when expanded.
                g.DrawLine(splitterLinePen,
                    new Point(this.Padding.Left + 2, this.ClientRectangle.Height - Padding.Bottom - 1),
                    new Point(this.Padding.Left + ButtonSize.Width - 2, this.ClientRectangle.Height - Padding.Bottom - 1));

                // The vertical stroke is added only while collapsed, turning the minus into a
                // plus. With height 100, padding 0 and button height 20, it runs from y 91 to 107
                // at x 10.
                if (!m_bIsExpanded)
                    g.DrawLine(splitterLinePen,
                        new Point(this.Padding.Left + ButtonSize.Width / 2, this.ClientRectangle.Height - Padding.Bottom - ButtonSize.Height / 2 + 1),
                        new Point(this.Padding.Left + ButtonSize.Width / 2, this.ClientRectangle.Height - Padding.Bottom + ButtonSize.Height / 2 - 3));
            }

            splitterLinePen.Dispose();

            // Draw border
            //
            if (this.BorderStyle == BorderStyle.FixedSingle)
            {
                if (m_BorderShape == HyBorderShape.Rectangle)
                {
                    g.DrawRectangle(new Pen(m_BorderColor),
                        BorderPadding.Left,
                        BorderPadding.Top,
                        ClientRectangle.Width - 1 - BorderPadding.Right,
                        ClientRectangle.Height - 1 - BorderPadding.Bottom);
                }
                else if (m_BorderShape == HyBorderShape.RoundedRectangle)
                {
                    ghyGraphic.DrawRoundRectangle(new Pen(m_BorderColor),
                        BorderPadding.Left,
                        BorderPadding.Top,
                        ClientRectangle.Width - 1 - BorderPadding.Right,
                        ClientRectangle.Height - 1 - BorderPadding.Bottom,
                        m_BorderRoundRadius);
                }
            }
        }

    }

    public class ExpandButtonClickedArgs : EventArgs
    {
        /// <summary>
        /// Defaults to true when the parameterless constructor is used.
        /// </summary>
        private bool m_bExpanded = true;
        public bool Expanded { get { return m_bExpanded; } }

        public ExpandButtonClickedArgs()
            : base()
        {
        }

        /// <summary>
        /// Only the expansion state is kept from the arguments.
        /// </summary>
        public ExpandButtonClickedArgs(object sender, bool bIsExpanded)
        {
            m_bExpanded = bIsExpanded;
        }
    }

}
