/*
 * Paints a Panel with a custom titlebar strip across the top of its client area and optional
 * border lines around the area below it. A nested style object holds every titlebar setting.
 * OnPaint builds a rectangle the full client width and HeightOfTitlebar tall, then draws the
 * titlebar border, the titlebar fill with icon and text, and the content border, in that order, so
 * later steps draw over earlier ones. MouseEnter and MouseLeave set TitlebarHovered when the style
 * is focusable and call Invalidate. The repaint then switches the fill, images and text colour to
 * their focused variants.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// A Panel whose whole titlebar look comes from m_TitlebarStyle. Child controls placed in it
    /// are not offset by the titlebar, so HeightOfTitlebar only affects what this class paints.
    /// </summary>
    public class HyGroupBox : Panel
    {
        /// <summary>
        /// A plain holder of titlebar settings that OnPaint and its helpers read on every paint.
        /// Setters only store the value and never repaint the owning control, so callers must
        /// Invalidate the group box after changing a style.
        /// </summary>
        public class HyTitlebarStyle
        {
            /// <summary>
            /// Gap in pixels between the icon rectangle's right edge and the text, used only when
            /// no TitleIcon is set; with an icon the gap is a fixed 3.
            /// </summary>
            private int m_TextMarginLeft;
            private bool m_bFocusable;
            private int m_nHeight;
            private ContentAlignment m_TextAlignment;
            private HyGroupBox.HyBorderLocation m_TitleBorderLocation;
            private Image m_bTitleIcon;
            private Image m_bTitleBgImage;
            private Image m_bTitleBgFocusedImage;
            private Color m_clBorderColor;
            private Color m_BgColor;
            private Color m_BgFocusedColor;
            private Padding m_TitlebarPadding;
            private Color m_clBackgroundGradientStart;
            private Color m_clBackgroundGradientEnd;
            private HyGroupBox.HyFillType m_titleBackgroundType;
            private HyGroupBox.HyFillType m_titleBorderLineType;
            private Color m_clNormalTextColor;
            private Color m_clFocusedTextColor;

            /// <summary>
            /// Text brush colour when the titlebar is not in its hovered state.
            /// </summary>
            public Color NormalTextColor
            {
                get
                {
                    return this.m_clNormalTextColor;
                }
                set
                {
                    this.m_clNormalTextColor = value;
                }
            }
            /// <summary>
            /// Text brush colour used only while IsFocusable and TitlebarHovered are both true.
            /// </summary>
            public Color FocusedTextColor
            {
                get
                {
                    return this.m_clFocusedTextColor;
                }
                set
                {
                    this.m_clFocusedTextColor = value;
                }
            }

            /// <summary>
            /// In Fill_Image mode with no TitleIcon, DrawTitlebarContent writes 26 into this
            /// property, so that value outlasts the paint that set it.
            /// </summary>
            public int TextMarginLeft
            {
                get
                {
                    return this.m_TextMarginLeft;
                }
                set
                {
                    this.m_TextMarginLeft = value;
                }
            }
            
            /// <summary>
            /// Solid fill colour used only while IsFocusable and TitlebarHovered are both true.
            /// </summary>
            public Color BgFocusedColor
            {
                get
                {
                    return this.m_BgFocusedColor;
                }
                set
                {
                    this.m_BgFocusedColor = value;
                }
            }

            /// <summary>
            /// Colour at x = 0 of the Fill_Gradient brush; the end colour is reached at the
            /// titlebar's right edge.
            /// </summary>
            public Color BackgroundGradientStart
            {
                get
                {
                    return this.m_clBackgroundGradientStart;
                }
                set
                {
                    this.m_clBackgroundGradientStart = value;
                }
            }

            public Color BackgroundGradientEnd
            {
                get
                {
                    return this.m_clBackgroundGradientEnd;
                }
                set
                {
                    this.m_clBackgroundGradientEnd = value;
                }
            }

            /// <summary>
            /// Required whenever TitleBarBgType is Fill_Image, because its Width and Height are
            /// read without a null check. Its left part is drawn scaled to the bar height, and one
            /// pixel column is stretched across the rest of the bar.
            /// </summary>
            public Image TitleBgImage
            {
                get
                {
                    return this.m_bTitleBgImage;
                }
                set
                {
                    this.m_bTitleBgImage = value;
                }
            }

            /// <summary>
            /// Used in place of TitleBgImage in Fill_Image mode while hovered and focusable, and
            /// must then be non-null. Its source column is taken from its own width.
            /// </summary>
            public Image TitleBgFocusedImage
            {
                get
                {
                    return this.m_bTitleBgFocusedImage;
                }
                set
                {
                    this.m_bTitleBgFocusedImage = value;
                }
            }

            /// <summary>
            /// Insets the icon and text area: Left and Top give its origin, and Top plus Bottom are
            /// subtracted from the bar height.
            /// </summary>
            public Padding TitlebarPadding
            {
                get
                {
                    return this.m_TitlebarPadding;
                }
                set
                {
                    this.m_TitlebarPadding = value;
                }
            }
            
            public Color BackgroundColor
            {
                get
                {
                    return this.m_BgColor;
                }
                set
                {
                    this.m_BgColor = value;
                }
            }
            
            /// <summary>
            /// Flags naming which titlebar edges get a line, combined with bitwise OR; for example
            /// Border_Top | Border_Bottom is 3 and draws both lines.
            /// </summary>
            public HyGroupBox.HyBorderLocation BorderSide
            {
                get
                {
                    return this.m_TitleBorderLocation;
                }
                set
                {
                    this.m_TitleBorderLocation = value;
                }
            }
            
            /// <summary>
            /// Also sets the y coordinate of the content top border and where the content left and
            /// right lines start, so content borders move with it.
            /// </summary>
            public int HeightOfTitlebar
            {
                get
                {
                    return this.m_nHeight;
                }
                set
                {
                    this.m_nHeight = value;
                }
            }
        
            /// <summary>
            /// Chooses solid colour, horizontal gradient or image fill for the titlebar background;
            /// the default is Fill_Solid.
            /// </summary>
            public HyGroupBox.HyFillType TitleBarBgType
            {
                get
                {
                    return this.m_titleBackgroundType;
                }
                set
                {
                    this.m_titleBackgroundType = value;
                }
            }
            
            /// <summary>
            /// Only Fill_Solid draws a titlebar border; the other values leave the border undrawn.
            /// </summary>
            public HyGroupBox.HyFillType TitleBarBordertype
            {
                get
                {
                    return this.m_titleBorderLineType;
                }
                set
                {
                    this.m_titleBorderLineType = value;
                }
            }
            
            /// <summary>
            /// Gates both hover tracking in the mouse handlers and every focused colour or image,
            /// so with false the titlebar never changes on hover.
            /// </summary>
            public bool IsFocusable
            {
                get
                {
                    return this.m_bFocusable;
                }
                set
                {
                    this.m_bFocusable = value;
                }
            }
            
            /// <summary>
            /// Translated into StringFormat horizontal and vertical alignment; each of the nine
            /// ContentAlignment values has a case.
            /// </summary>
            public ContentAlignment TextAlignment
            {
                get
                {
                    return this.m_TextAlignment;
                }
                set
                {
                    this.m_TextAlignment = value;
                }
            }
            
            /// <summary>
            /// Hidden from the property grid and not serialized by the designer, so an icon can
            /// only be assigned from code.
            /// </summary>
            [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public Image TitleIcon
            {
                get
                {
                    return this.m_bTitleIcon;
                }
                set
                {
                    this.m_bTitleIcon = value;
                }
            }
        
            public Color BorderColor
            {
                get
                {
                    return this.m_clBorderColor;
                }
                set
                {
                    this.m_clBorderColor = value;
                }
            }

            /// <summary>
            /// Defaults: a 22 pixel bar with 3 pixel padding gives an icon and text area at (3, 3)
            /// that is 22 - 6 = 16 pixels high, with text bottom-left and a bottom border line.
            /// </summary>
            public HyTitlebarStyle()
            {
                this.m_TextMarginLeft = 2;
                this.m_nHeight = 22;
                this.m_TextAlignment = ContentAlignment.BottomLeft;
                this.m_TitleBorderLocation = HyGroupBox.HyBorderLocation.Border_Bottom;
                this.m_clBorderColor = Color.FromArgb(0xff, 0x5c, 0x5c, 0x5c);
                this.m_BgColor = Color.FromArgb(0xff, 0xd6, 0xd6, 0xd6);
                this.m_BgFocusedColor = Color.FromArgb(0xff, 0x5c, 0x5c, 0x5c);
                this.m_TitlebarPadding = new Padding(3);
                this.m_clBackgroundGradientStart = Color.Empty;
                this.m_clBackgroundGradientEnd = Color.Empty;
                this.m_clNormalTextColor = Color.Empty;
                this.m_clFocusedTextColor = Color.Empty;
            }
        }

        /// <summary>
        /// Values are distinct powers of two so sides combine without overlap; every test uses
        /// (value &amp; flag) == flag to check a single side.
        /// </summary>
        [Flags]
        public enum HyBorderLocation
        {
            None = 0,
            Border_Top = 1,
            Border_Bottom = 2,
            Border_Left = 4,
            Border_Right = 8
        }

        /// <summary>
        /// Shared by the background, which handles all three values, and by the border, which only
        /// handles Fill_Solid.
        /// </summary>
        public enum HyFillType
        {
            Fill_Solid,
            Fill_Gradient,
            Fill_Image
        }

        public enum HyGroupBoxExpandStyle
        {
            None,
            TextTitlebarWithExpandButton,
            ClassicStyleWithExpandButton
        }
        
        /// <summary>
        /// Created in the constructor; if it is later set to null, OnPaint draws only the base
        /// panel.
        /// </summary>
        private HyTitlebarStyle m_TitlebarStyle;
        
        /// <summary>
        /// Sides of the content area that get a line, read only when DrawContentsBorder is true.
        /// </summary>
        private HyBorderLocation m_ContentBorderStyle;
        private Color m_ContentBorderColor = Color.Empty;

        private HyGroupBoxExpandStyle m_ExpandStyle;

        private System.ComponentModel.IContainer components;

        #region Properties
        /// <summary>
        /// The setter neither copies nor repaints; the control keeps a reference to the given style
        /// object.
        /// </summary>
        public HyTitlebarStyle TitlebarStyle
        {
            get
            {
                return this.m_TitlebarStyle;
            }
            set
            {
                this.m_TitlebarStyle = value;
            }
        }
        
        /// <summary>
        /// Maintained by the mouse handlers. Setting it directly does not repaint, and it only
        /// changes what is drawn when the style is focusable.
        /// </summary>
        [DefaultValue(false)]
        public bool TitlebarHovered
        {
            get;
            set;
        }

        /// <summary>
        /// Master switch for the content border; ContentBorderStyle flags have no effect while this
        /// is false.
        /// </summary>
        [DefaultValue(false)]
        public bool DrawContentsBorder { get; set; }

        public HyBorderLocation ContentBorderStyle
        {
            get
            {
                return this.m_ContentBorderStyle;
            }
            set
            {
                this.m_ContentBorderStyle = value;
            }
        }

        public Color ContentBorderColor
        {
            get
            {
                return this.m_ContentBorderColor;
            }
            set
            {
                this.m_ContentBorderColor = value;
            }
        }

        /// <summary>
        /// Caption painted in the titlebar; nothing is drawn when it is null or empty.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The setter stores the value and requests a repaint.
        /// </summary>
        public HyGroupBoxExpandStyle ExpandStyle
        {
            get
            {
                return this.m_ExpandStyle;
            }
            set
            {
                this.m_ExpandStyle = value;
                this.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// InitializeComponent runs first so the components container exists for Dispose. The style
        /// object is created before the mouse handlers are attached, because the handlers read
        /// TitlebarStyle.IsFocusable.
        /// </summary>
        public HyGroupBox()
        {
            this.InitializeComponent();
            m_TitlebarStyle = new HyTitlebarStyle();
            this.MouseEnter += new EventHandler(HyGroupBox_MouseEnter);
            this.MouseLeave += new EventHandler(HyGroupBox_MouseLeave);
        }

        /// <summary>
        /// Clears the hover state and repaints, but only when hovering is active and the style is
        /// focusable.
        /// </summary>
        private void HyGroupBox_LostFocus(object sender, EventArgs e)
        {
            if (this.TitlebarStyle.IsFocusable && this.TitlebarHovered)
            {
                this.TitlebarHovered = false;
                this.Invalidate();
            }
        }
        
        /// <summary>
        /// MouseLeave also fires when the pointer moves onto a child control inside the panel.
        /// Checking the real cursor position keeps the hover state until the pointer is truly
        /// outside the client area.
        /// </summary>
        private void HyGroupBox_MouseLeave(object sender, EventArgs e)
        {
            if (this.TitlebarStyle.IsFocusable)
            {
                // Control.MousePosition is in screen coordinates, so it is converted before
                // comparing with ClientRectangle.
                Point point = this.PointToClient(Control.MousePosition);
                if (!this.ClientRectangle.Contains(point))
                {
                    if (this.TitlebarHovered)
                    {
                        this.TitlebarHovered = false;
                        this.Invalidate();
                    }
                }
            }
        }

        private void HyGroupBox_MouseEnter(object sender, EventArgs e)
        {
            if (this.TitlebarStyle.IsFocusable)
            {
                // Repaints only on an actual change, which avoids a redundant repaint if
                // MouseEnter fires while already hovered.
                if (!this.TitlebarHovered)
                {
                    this.TitlebarHovered = true;
                    this.Invalidate();
                }
            }
        }
        
        /// <summary>
        /// The base call paints the panel background first, so areas the titlebar does not cover
        /// keep the normal BackColor.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_TitlebarStyle == null)
                return;
            // The titlebar rectangle sits at the client origin; for a client width of 200 and the
            // default height it is 200 by 22.
            Rectangle pRtTitleBar = new Rectangle(0, 0, this.ClientRectangle.Width, this.m_TitlebarStyle.HeightOfTitlebar);
            Graphics g = e.Graphics;
            this.DrawTitlebarBorder(this.m_TitlebarStyle, g, pRtTitleBar);
            this.DrawTitlebarContent(this.m_TitlebarStyle, g, pRtTitleBar);
            this.DrawContentBorder(this.m_TitlebarStyle, g, pRtTitleBar);
        }
        /// <summary>
        /// Draws one line per selected flag in ContentBorderColor. With a 22 pixel bar and a 200 by
        /// 100 client area, the top line runs from (0, 22) to (199, 22) and the bottom line lies at
        /// y = 99. The left line covers x = 0 and the right line x = 199, both from y = 22 down.
        /// </summary>
        private void DrawContentBorder(HyGroupBox.HyTitlebarStyle titlebarStyle, Graphics graphic, Rectangle rtTitleBar)
        {
            if (this.DrawContentsBorder)
            {
                if ((this.ContentBorderStyle & HyBorderLocation.Border_Top) == HyBorderLocation.Border_Top)
                {
                    // This row is the same y as the titlebar's bottom border line. Because content
                    // borders are drawn last, their colour shows where both are enabled.
                    graphic.DrawLine(new Pen(this.ContentBorderColor), new Point(0, this.m_TitlebarStyle.HeightOfTitlebar), new Point(this.ClientRectangle.Width - 1, this.m_TitlebarStyle.HeightOfTitlebar));
                }
                if ((this.ContentBorderStyle & HyBorderLocation.Border_Bottom) == HyBorderLocation.Border_Bottom)
                {
                    graphic.DrawLine(new Pen(this.ContentBorderColor), new Point(0, this.ClientRectangle.Bottom - 1), new Point(this.ClientRectangle.Width - 1, this.ClientRectangle.Bottom - 1));
                }
                if ((this.ContentBorderStyle & HyBorderLocation.Border_Left) == HyBorderLocation.Border_Left)
                {
                    graphic.DrawLine(new Pen(this.ContentBorderColor), new Point(this.ClientRectangle.Left, this.m_TitlebarStyle.HeightOfTitlebar), new Point(this.ClientRectangle.Left, this.ClientRectangle.Bottom));
                }
                if ((this.ContentBorderStyle & HyBorderLocation.Border_Right) == HyBorderLocation.Border_Right)
                {
                    graphic.DrawLine(new Pen(this.ContentBorderColor), new Point(this.ClientRectangle.Right - 1, this.m_TitlebarStyle.HeightOfTitlebar), new Point(this.ClientRectangle.Right - 1, this.ClientRectangle.Bottom));
                }
            }
        }

        /// <summary>
        /// Fills the background according to TitleBarBgType, then draws the optional icon inside
        /// the padded area, then the caption to its right. Each part picks focused or normal
        /// variants from IsFocusable and TitlebarHovered.
        /// </summary>
        private void DrawTitlebarContent(HyGroupBox.HyTitlebarStyle titlebarStyle, Graphics g, Rectangle rtTitleBar)
        {
            HyGroupBox.HyFillType titleBarBgType = titlebarStyle.TitleBarBgType;
            switch (titleBarBgType)
            {
                case HyGroupBox.HyFillType.Fill_Gradient:
                    {
                        // The gradient runs horizontally from x = 0 to x = rtTitleBar.Right,
                        // which is the titlebar width, so it spans the whole bar once. Both
                        // colours default to Color.Empty.
                        LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(rtTitleBar.Right, 0), titlebarStyle.BackgroundGradientStart, titlebarStyle.BackgroundGradientEnd);
                        g.FillRectangle(brush, rtTitleBar);
                        break;
                    }
                case HyGroupBox.HyFillType.Fill_Image:
                    {
                        // Scales the image to the bar height while keeping its aspect ratio; a 40
                        // by 20 image gives proportion 2, so on a 22 pixel bar it is drawn 44
                        // pixels wide.
                        float proportion = (float)titlebarStyle.TitleBgImage.Width / (float)titlebarStyle.TitleBgImage.Height;
                        float widthofleftimage = (float)rtTitleBar.Height * proportion;
                        Rectangle destRectangle = new Rectangle(0, 0, (int)widthofleftimage, rtTitleBar.Height);
                        Rectangle sourRtOfRightImage;
                        // The source is a one pixel wide column taken at Width - 2 of the chosen
                        // image; for a 40 pixel wide image that is column 38.
                        if (titlebarStyle.IsFocusable && this.TitlebarHovered)
                        {
                            sourRtOfRightImage = new Rectangle(titlebarStyle.TitleBgFocusedImage.Width - 2, 0, 1, titlebarStyle.TitleBgFocusedImage.Height);
                        }
                        else
                        {
                            sourRtOfRightImage = new Rectangle(titlebarStyle.TitleBgImage.Width - 2, 0, 1, titlebarStyle.TitleBgImage.Height);
                        }
                        // Begins where the scaled image ends and is as wide as the whole bar, so
                        // it runs past the right edge, where drawing is clipped to the control.
                        Rectangle rectangle2 = new Rectangle((int)widthofleftimage, 0, rtTitleBar.Width, rtTitleBar.Height);
                        if (titlebarStyle.IsFocusable && this.TitlebarHovered)
                        {
                            g.DrawImage(titlebarStyle.TitleBgFocusedImage, destRectangle);
                        }
                        else
                        {
                            g.DrawImage(titlebarStyle.TitleBgImage, destRectangle);
                        }
                        if (titlebarStyle.IsFocusable && this.TitlebarHovered)
                        {
                            g.DrawImage(titlebarStyle.TitleBgFocusedImage, rectangle2, sourRtOfRightImage, GraphicsUnit.Pixel);
                        }
                        else
                        {
                            g.DrawImage(titlebarStyle.TitleBgImage, rectangle2, sourRtOfRightImage, GraphicsUnit.Pixel);
                        }
                        // With an image background and no icon, the text is pushed 26 pixels from
                        // the padded left edge.
                        if (titlebarStyle.TitleIcon == null)
                        {
                            titlebarStyle.TextMarginLeft = 26;
                        }
                        break;
                    }
                case HyGroupBox.HyFillType.Fill_Solid:
                    {
                        if (titlebarStyle.IsFocusable && this.TitlebarHovered)
                        {
                            g.FillRectangle(new SolidBrush(titlebarStyle.BgFocusedColor), rtTitleBar);
                        }
                        else
                        {
                            g.FillRectangle(new SolidBrush(titlebarStyle.BackgroundColor), rtTitleBar);
                        }
                        break;
                    }
                // Any other value leaves the titlebar unfilled, showing the background painted by
                // base.OnPaint.
                default:
                    break;
            }
            // Starts with zero width, so with no icon the text begins at Padding.Left plus the
            // margin. The height is the bar height minus top and bottom padding.
            Rectangle pRectangle = new Rectangle(titlebarStyle.TitlebarPadding.Left, titlebarStyle.TitlebarPadding.Top, 0, rtTitleBar.Height - (titlebarStyle.TitlebarPadding.Top + titlebarStyle.TitlebarPadding.Bottom));
            if (titlebarStyle.TitleIcon != null)
            {
                // Keeps the icon's aspect ratio at the padded height; a 48 by 24 icon in a 16
                // pixel high area becomes 32 pixels wide.
                pRectangle.Width = titlebarStyle.TitleIcon.Width * pRectangle.Height / titlebarStyle.TitleIcon.Height;
                g.DrawImage(titlebarStyle.TitleIcon, pRectangle);
            }
            if (!string.IsNullOrEmpty(this.Text))
            {
                // Worked example with a 200 pixel bar and 3 pixel padding: without an icon and
                // margin 2 the text box starts at x = 5 and is 194 wide. With a 16 pixel icon it
                // starts at 19 + 3 = 22 and is 177 wide.
                int num = (titlebarStyle.TitleIcon == null) ? titlebarStyle.TextMarginLeft : 3;
                RectangleF layoutRectangle = new RectangleF((float)(pRectangle.Right + num), (float)pRectangle.Top, (float)(rtTitleBar.Width - pRectangle.Right - num - 1), (float)pRectangle.Height);
                // GenericTypographic drops the extra spacing GDI+ normally adds around text, so
                // the alignment below sits flush with the layout box.
                StringFormat format = new StringFormat(StringFormat.GenericTypographic);
                // Alignment is horizontal and LineAlignment vertical; for left-to-right text, Near
                // means left or top and Far means right or bottom.
                switch (titlebarStyle.TextAlignment)
                {
                    case ContentAlignment.BottomCenter:
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomLeft:
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomRight:
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleCenter:
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleLeft:
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopCenter:
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopLeft:
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopRight:
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Near;
                        break;
                }
                // The text colour follows the same hover rule as the fill, so both switch together
                // on the same repaint.
                if (titlebarStyle.IsFocusable && this.TitlebarHovered)
                {
                    g.DrawString(this.Text, this.Font, new SolidBrush(titlebarStyle.FocusedTextColor), layoutRectangle,format);
                }
                else
                {
                    g.DrawString(this.Text, this.Font, new SolidBrush(titlebarStyle.NormalTextColor), layoutRectangle,format);
                }
            }
        }

        /// <summary>
        /// Only Fill_Solid produces lines; any other border type draws nothing.
        /// </summary>
        private void DrawTitlebarBorder(HyGroupBox.HyTitlebarStyle titlebarStyle, Graphics g, Rectangle rtTitleBar)
        {
            Pen pen = new Pen(this.m_TitlebarStyle.BorderColor);
            switch (this.m_TitlebarStyle.TitleBarBordertype)
            {
                case HyGroupBox.HyFillType.Fill_Solid:
                    {
                        this.DrawSolidBorder(pen, rtTitleBar, g, this.m_TitlebarStyle.BorderSide);
                        break;
                    }
            }
        }

        /// <summary>
        /// Lines use absolute coordinates from the client origin. The bottom line lies at
        /// rect.Bottom, which equals HeightOfTitlebar, one row below the last row the fill covers.
        /// With height 22 and width 200 it runs from (0, 22) to (199, 22), and the left and right
        /// lines run from y = 0 to y = 22.
        /// </summary>
        private void DrawSolidBorder(Pen pen, Rectangle rect, Graphics g, HyGroupBox.HyBorderLocation borderside)
        {
            if ((borderside & HyBorderLocation.Border_Top) == HyBorderLocation.Border_Top)
            {
                g.DrawLine(pen, rect.X, 0, rect.Right - 1, 0);
            }
            if ((borderside & HyBorderLocation.Border_Bottom) == HyBorderLocation.Border_Bottom)
            {
                g.DrawLine(pen, 0, rect.Bottom, rect.Right - 1, rect.Bottom);
            }
            if ((borderside & HyBorderLocation.Border_Left) == HyBorderLocation.Border_Left)
            {
                g.DrawLine(pen, 0, 0, 0, rect.Bottom);
            }
            if ((borderside & HyBorderLocation.Border_Right) == HyBorderLocation.Border_Right)
            {
                g.DrawLine(pen, rect.Right - 1, 0, rect.Right - 1, rect.Bottom);
            }
        }
        
        /// <summary>
        /// Releases the components container when disposing explicitly, then lets Panel release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        
        /// <summary>
        /// Only creates the empty container that Dispose releases; it must run before anything is
        /// added to components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
    
}
