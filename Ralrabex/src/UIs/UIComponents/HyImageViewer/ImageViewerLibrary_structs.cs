/*
 * Event argument types and a self-drawing tool button for the image viewer. The zoom, navigate and
 * zoom-ratio arguments are read-only carriers filled only through their constructors; their
 * parameterless constructors leave the field defaults in place. ImageViewToolButton holds layout,
 * style and state, paints itself into its Bounds with Draw and answers hit tests with IsInBouds,
 * and the click arguments carry the button that was hit.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Ralrabex.UIs.UIComponents.HyImageViewer
{
    public class ImageViewerZoomEventArgs : EventArgs
    {
        public int Zoom
        {
            get { return zoom; }
        }
        int zoom;
        public HyImageView_ZoomMode InOut
        {
            get { return inOut; }
        }
        HyImageView_ZoomMode inOut;
        public ImageViewerZoomEventArgs(double zoom, HyImageView_ZoomMode inOut)
        {
            // Stores the factor as a whole percentage: 1.25 becomes 125. Math.Round rounds halves
            // to even, so 0.125 gives 12.5 and then 12, not 13.
            this.zoom = Convert.ToInt32(Math.Round(zoom * 100));
            this.inOut = inOut;
        }
    }

    public class ImageViewerNavigateEventArgs : EventArgs
    {
        public object Sender
        {
            get { return m_sender; }
        }
        object m_sender = null;

        public NavigateType NavType
        {
            get { return m_NavType; }
        }
        /// <summary>
        /// Foward is the value reported when the parameterless constructor is used.
        /// </summary>
        NavigateType m_NavType = NavigateType.Foward;

        public ImageViewerNavigateEventArgs()
        {
        }
        public ImageViewerNavigateEventArgs(object sender, NavigateType navType)
        {
            m_sender = sender;
            m_NavType = navType;
        }

        /// <summary>
        /// Nested in the event arguments, so outside code names it as
        /// ImageViewerNavigateEventArgs.NavigateType.
        /// </summary>
        public enum NavigateType : int
        {
            Foward = 0,
            Backward = 1
        }

    }

    public class ImageViewerZoomRatioEventArgs : EventArgs
    {
        public object Sender
        {
            get { return m_sender; }
        }
        object m_sender = null;
        public double ZoomRatio
        {
            get { return m_ZoomRatio; }
        }

        /// <summary>
        /// Unlike ImageViewerZoomEventArgs, the ratio is kept exactly as given, with no conversion
        /// to a percentage.
        /// </summary>
        double m_ZoomRatio = 0.0;

        public ImageViewerZoomRatioEventArgs()
        {
        }
        public ImageViewerZoomRatioEventArgs(object sender, double dZoomRatio)
        {
            m_sender = sender;
            m_ZoomRatio = dZoomRatio;
        }

    }

    /// <summary>
    /// Describes one button that the viewer paints itself rather than a control. Draw and IsInBouds
    /// read only Bounds; Location and Size are stored separately and do not move or resize what is
    /// drawn or hit-tested.
    /// </summary>
    [Serializable]
    public class ImageViewToolButton
    {
        public string Text { get; set; }

        public Font Font { get; set; }

        public StringAlignment TextAlignment
        {
            get { return m_TextAlignment; }
            set { m_TextAlignment = value; }
        }
        /// <summary>
        /// Controls horizontal placement of TextOnly text; Draw always centres it vertically.
        /// </summary>
        StringAlignment m_TextAlignment = StringAlignment.Center;

        public Rectangle Bounds
        {
            get { return m_Bounds; }
            set { m_Bounds = value; }
        }

        public HyImageViewButtonSizeMode SizeMode
        {
            get { return m_SizeMode; }
            set { m_SizeMode = value; }
        }

        // size
        public Size Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        // name
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        // Style
        public HyImageViewButtonStyle ButtonStyle
        {
            get { return m_btnStyle; }
            set { m_btnStyle = value; }
        }

        public bool IsClickable
        {
            get { return m_bIsClickable; }
            set { m_bIsClickable = value; }
        }

        // Selected
        public bool IsSelected
        {
            get { return m_bIsSelected; }
            set { m_bIsSelected = value; }
        }

        public bool IsFocused
        {
            get { return m_bIsFocused; }
            set { m_bIsFocused = value; }
        }
        // IsDisabled
        public bool IsDisabled
        {
            get { return m_bIsDisabled; }
            set { m_bIsDisabled = value; }
        }

        // image
        public Image ButtonImage
        {
            get { return m_ButtonImage; }
            set { m_ButtonImage = value; }
        }



        // location
        public Point Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }

        // private member
        Point m_Location;
        Size m_Size;
        Image m_ButtonImage;
        bool m_bIsClickable = true;
        bool m_bIsSelected;
        bool m_bIsFocused;
        bool m_bIsDisabled;
        HyImageViewButtonStyle m_btnStyle;
        HyImageViewButtonSizeMode m_SizeMode;
        Rectangle m_Bounds;
        string m_strName = string.Empty;
        /// <summary>
        /// Sets the fields to the same defaults as their initializers, with a default Size 20 wide
        /// and 80 tall; Text and Font stay null, Bounds stays an empty rectangle and IsDisabled
        /// stays false.
        /// </summary>
        public ImageViewToolButton()
        {
            m_Location = new Point(0, 0);
            m_Size = new Size(20, 80);
            m_ButtonImage = null;
            m_bIsClickable = true;
            m_bIsSelected = false;
            m_bIsFocused = false;
            m_btnStyle = HyImageViewButtonStyle.ImageOnly;
            m_SizeMode = HyImageViewButtonSizeMode.Percentage;
            m_strName = string.Empty;
        }

        /// <summary>
        /// Paints according to ButtonStyle; an ImageOnly button with no image set paints nothing.
        /// </summary>
        public void Draw(Graphics g)
        {
            switch (m_btnStyle)
            {
                case HyImageViewButtonStyle.ImageOnly:
                    if (ButtonImage != null)
                    {
                        // img Attribute
                        ImageAttributes imageAttributes = null;
                        // For a disabled button, a colour key from black to black makes every pure
                        // black pixel transparent when drawn.
                        if (IsDisabled)
                        {
                            imageAttributes = new ImageAttributes();
                            imageAttributes.SetColorKey(Color.Black, Color.Black);
                        }

                        // Scales down only when the image is larger than Bounds in either
                        // direction; smaller images are drawn at their own size and never
                        // enlarged.
                        if (Bounds.Width < ButtonImage.Width ||
                              Bounds.Height < ButtonImage.Height)
                        {
                            // calc zoomed size
                            float wRate = (float)Bounds.Width / ButtonImage.Width;
                            float hRate = (float)Bounds.Height / ButtonImage.Height;
                            // Uses the smaller of the two ratios so the whole image fits, centred.
                            // For Bounds 40x20 and an 80x80 image, wRate is 0.5 and hRate 0.25, so
                            // the image is drawn 20x20 at Left+10, Top+0.
                            if (wRate <= hRate)
                            {
                                if (imageAttributes == null)
                                {
                                    g.DrawImage(ButtonImage, Bounds.Left + Bounds.Width / 2 - ButtonImage.Width * wRate / 2, Bounds.Top + Bounds.Height / 2 - ButtonImage.Height * wRate / 2, ButtonImage.Width * wRate, ButtonImage.Height * wRate);
                                }
                                else
                                {
                                    // The overload taking ImageAttributes needs an integer
                                    // Rectangle, so position and size are truncated here, while
                                    // the plain path keeps float coordinates; the whole source
                                    // image is mapped into that rectangle.
                                    g.DrawImage(ButtonImage, new Rectangle((int)(Bounds.Left + Bounds.Width / 2 - ButtonImage.Width * wRate / 2),
                                                                                          (int)(Bounds.Top + Bounds.Height / 2 - ButtonImage.Height * wRate / 2),
                                                                                          (int)(ButtonImage.Width * wRate),
                                                                                          (int)(ButtonImage.Height * wRate)), 0, 0, ButtonImage.Width, ButtonImage.Height, GraphicsUnit.Pixel, imageAttributes);
                                }
                            }
                            else
                            {
                                if (imageAttributes == null)
                                {
                                    g.DrawImage(ButtonImage, Bounds.Left + Bounds.Width / 2 - ButtonImage.Width * hRate / 2, Bounds.Top + Bounds.Height / 2 - ButtonImage.Height * hRate / 2, ButtonImage.Width * hRate, ButtonImage.Height * hRate);
                                }
                                else
                                {
                                    g.DrawImage(ButtonImage, new Rectangle((int)(Bounds.Left + Bounds.Width / 2 - ButtonImage.Width * hRate / 2),
                                                                                          (int)(Bounds.Top + Bounds.Height / 2 - ButtonImage.Height * hRate / 2),
                                                                                          (int)(ButtonImage.Width * hRate),
                                                                                          (int)(ButtonImage.Height * hRate)), 0, 0, ButtonImage.Width, ButtonImage.Height, GraphicsUnit.Pixel, imageAttributes);
                                }
                            }
                        }
                        else
                        {
                            // direct draw
                            if (imageAttributes == null)
                            {
                                // Centring uses integer division: a 15-pixel-wide image in
                                // 40-pixel Bounds starts at Left + 20 - 7 = Left + 13.
                                g.DrawImage(ButtonImage, Bounds.Left + Bounds.Width / 2 - ButtonImage.Width / 2, Bounds.Top + Bounds.Height / 2 - ButtonImage.Height / 2);
                            }
                            else
                            {
                                g.DrawImage(ButtonImage, new Rectangle(Bounds.Left + Bounds.Width / 2 - ButtonImage.Width / 2, Bounds.Top + Bounds.Height / 2 - ButtonImage.Height / 2,
                                                                     ButtonImage.Width, ButtonImage.Height), 0, 0, ButtonImage.Width, ButtonImage.Height, GraphicsUnit.Pixel, imageAttributes);
                            }
                        }
                    }

                    break;
                case HyImageViewButtonStyle.TextOnly:
                    // Text is wrapped and placed within Bounds, drawn in white with the button's
                    // Font.
                    StringFormat strFormat = new StringFormat();
                    strFormat.LineAlignment = StringAlignment.Center;
                    strFormat.Alignment = TextAlignment;
                    g.DrawString(Text, Font, Brushes.White, Bounds, strFormat);
                    break;
                case HyImageViewButtonStyle.ImageWithText:
                    break;
            }
        }

        public bool IsInBouds(int x, int y)
        {

            // Rectangle.Contains counts the left and top edges as inside and the right and bottom
            // edges as outside.
            return Bounds.Contains(x, y);
        }
        public enum HyImageViewButtonSizeMode : int
        {
            Percentage = 0,
            Pixel = 1
        }

        public enum HyImageViewButtonStyle : int
        {
            ImageOnly = 0,
            TextOnly = 1,
            ImageWithText = 2
        }
    }

    public partial class ImageViewToolButtonClickedEventArgs : EventArgs
    {
        public object Sender
        {
            get { return m_sender; }
        }
        private object m_sender = null;

        public ImageViewToolButton SelectedButton
        {
            // Returns the button given to the constructor, falling back to ClickedButton when none
            // was given.
            get { return m_Button ?? ClickedButton; }
        }
        private ImageViewToolButton m_Button = null;

        public ImageViewToolButtonClickedEventArgs()
        {
        }
        public ImageViewToolButtonClickedEventArgs(object sender, object button)
        {
            m_sender = sender;
            // The explicit cast throws InvalidCastException if button is some other type; a null
            // button stays null, so SelectedButton falls back.
            m_Button = (ImageViewToolButton)button;
        }

    }
}
