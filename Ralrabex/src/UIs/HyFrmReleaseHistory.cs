/*
 * A fixed-size, always-on-top dialog that shows release notes read from an XML file in the
 * application's startup folder. The theme's expand style picks one of two layouts: a group box
 * holding a self-painted scrolling text panel with an image expand button, or an expandable viewer
 * control under a title label. On Load the form registers itself with the form-editor manager,
 * applies the theme (layout plus PNG button images), loads the history and sets localized texts.
 * The expand button and the viewer's expand event both flip one shared open flag, which switches
 * the text between the latest version and all versions. Closing unregisters the form.
 */
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using Velvovik.WinFormsUI.Profile;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Ralrabex.UIs
{
    /// <summary>
    /// Public members below are named as form-editor hooks; several of them have empty bodies.
    /// </summary>
    public class HyFrmReleaseHistory : Form, IHyFormEditor
    {
        /// <summary>
        /// Visual states that UpdateButtonImage turns into an image-name suffix; None and Normal
        /// resolve to the same image.
        /// </summary>
        public enum HyButtonState
        {
            None,
            Normal,
            Focused,
            Selected,
            Disabled
        }

        /// <summary>
        /// Key passed both to RegisterEditor and UnregisterEditor, so the two calls refer to the
        /// same entry.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrmReleaseHistory";

        private Panel m_pnlContent = null;
        /// <summary>
        /// Built in the constructor as the startup folder followed by the file name.
        /// </summary>
        private string m_strReleaseHistoryFilePath = string.Empty;

        /// <summary>
        /// Replaced with a fresh instance on every LoadReleaseHistory call, so items from an
        /// earlier load are not kept.
        /// </summary>
        private HyReleaseHistoryInfo m_Info;
        
        /// <summary>
        /// Text painted by m_pnlTextArea_Paint; LoadReleaseHistory writes this field directly, so
        /// that path repaints the panel without remeasuring the scroll range.
        /// </summary>
        private string m_strTextAreaText = string.Empty;
        public string TextAreaText
        {
            get { return m_strTextAreaText; }
            set
            {
                m_strTextAreaText = value;

                // Measuring needs the panel's width, so nothing is redrawn or measured until the
                // panel exists.
                if (m_pnlTextArea != null)
                {
                    // Invalidates only the form; the panel itself is repainted by
                    // SetAutoScrollSize.
                    this.Invalidate();
                    SetAutoScrollSize();
                }
            }
        }

        /// <summary>
        /// Starting value only; UpdateTheme overwrites it from the theme before any layout is
        /// built.
        /// </summary>
        private HyGroupBox.HyGroupBoxExpandStyle m_expStyle
            = HyGroupBox.HyGroupBoxExpandStyle.TextTitlebarWithExpandButton;

        private HyImageButton btnOk;
        
        /// <summary>
        /// PNG images from the theme folder, keyed by file name without extension, filled by
        /// UpdateImage and read by UpdateButtonImage.
        /// </summary>
        private Dictionary<string, Image> m_DicImage;
        private HyExpandableViewer m_VersionInfoViewer;
        private Label m_lblReleaseHistoryTitle;
        private HyGroupBox m_gbVersionInfo;

        private HyImageButton m_btnExpand;
        private Panel m_pnlTextArea;

        /// <summary>
        /// False shows only the latest version and selects "_close" button images; true shows all
        /// versions and selects "_open" images.
        /// </summary>
        private bool bIsButtonStateOpen = false;
        
        /// <summary>
        /// InitializeComponent must run first because every handler below is attached to a control
        /// it creates.
        /// </summary>
        public HyFrmReleaseHistory()
        {
            InitializeComponent();
            
            m_Info = new HyReleaseHistoryInfo();
            m_DicImage = new Dictionary<string, Image>();
            

            // Leading backslash is needed because Application.StartupPath has no trailing
            // separator.
            const string RELEASE_HISTORY_FILE_NAME = "\\releasehistory.xml";
            m_strReleaseHistoryFilePath = string.Format("{0}{1}", Application.StartupPath, RELEASE_HISTORY_FILE_NAME);

            // Loading, theming and text setup are deferred to Load so they run once the form is
            // about to be shown.
            Load += new EventHandler(HyFrmReleaseHistory_Load);
            m_pnlTextArea.Paint += new PaintEventHandler(m_pnlTextArea_Paint);

            m_pnlTextArea.Scroll += new ScrollEventHandler(m_pnlTextArea_Scroll);
            m_pnlTextArea.Resize += new EventHandler(m_pnlTextArea_Resize);

            // Routes the viewer's own expand button to the same toggle as m_btnExpand, so both
            // layouts share one open flag.
            m_VersionInfoViewer.ExpandButtonClicked += m_VersionInfoViewer_ExpandButtonClicked;
            btnOk.Click += new EventHandler(btnOk_Click);
            this.FormClosing += new FormClosingEventHandler(HyFrmReleaseHistory_FormClosing);
        }

        /// <summary>
        /// Pairs with RegisterEditor in Load; both the OK button and the window's close box pass
        /// through here.
        /// </summary>
        private void HyFrmReleaseHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            UnRegisterEditor();
        }

        void m_VersionInfoViewer_ExpandButtonClicked(object sender, ExpandButtonClickedArgs e)
        {
            // The mouse arguments are null; the toggle handler does not read them.
            m_btnExpand_MouseClick(this, null);
        }

        /// <summary>
        /// A width change alters line wrapping and therefore the text height, so the scroll range
        /// is recomputed.
        /// </summary>
        private void m_pnlTextArea_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
            SetAutoScrollSize();
        }

        /// <summary>
        /// Paint offsets the whole drawing by the scroll position, so the full panel is redrawn
        /// rather than just the newly exposed strip.
        /// </summary>
        private void m_pnlTextArea_Scroll(object sender, ScrollEventArgs e)
        {
            m_pnlTextArea.Invalidate();
        }

        /// <summary>
        /// Width 0 disables horizontal scrolling; once the measured height exceeds the client
        /// height the panel shows a vertical scrollbar.
        /// </summary>
        private void SetAutoScrollSize()
        {
            m_pnlTextArea.AutoScrollMinSize = new Size(0, MeasureTextRenderingHeight());
            m_pnlTextArea.Invalidate();
        }

        /// <summary>
        /// Draws the text manually with the same paddings MeasureTextRenderingHeight uses, so
        /// drawing and scroll range agree.
        /// </summary>
        private void m_pnlTextArea_Paint(object sender, PaintEventArgs e)
        {
            if (!string.IsNullOrEmpty(m_strTextAreaText))
            {
                // Fixed to TopLeft, so only the first switch case runs; the other cases map the
                // remaining alignments.
                ContentAlignment tAlign = ContentAlignment.TopLeft;

                // AutoScrollPosition is zero or negative, e.g. scrolled down 40 px gives Y = -40,
                // which shifts the text 40 px up.
                e.Graphics.TranslateTransform(m_pnlTextArea.AutoScrollPosition.X,
                        (float)(m_pnlTextArea.AutoScrollPosition.Y));

                StringFormat format = new StringFormat(StringFormat.GenericTypographic);

                // Inner 5 px margin on every side; the same value appears in
                // MeasureTextRenderingHeight and must stay in step with it.
                Padding padding = new Padding(5);

                switch (tAlign)
                {
                    case ContentAlignment.TopLeft:
                        format.LineAlignment = StringAlignment.Near;
                        format.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopCenter:
                        format.LineAlignment = StringAlignment.Near;
                        format.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopRight:
                        format.LineAlignment = StringAlignment.Near;
                        format.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleLeft:
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.MiddleCenter:
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomLeft:
                        format.LineAlignment = StringAlignment.Far;
                        format.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.BottomCenter:
                        format.LineAlignment = StringAlignment.Far;
                        format.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.BottomRight:
                        format.LineAlignment = StringAlignment.Far;
                        format.Alignment = StringAlignment.Far;
                        break;
                    default:
                        break;
                }

                // Visible height less both paddings, e.g. a 100 px panel with no panel padding
                // gives 100 - 5 - 5 = 90.
                float rectHeight = m_pnlTextArea.ClientRectangle.Height
                    - m_pnlTextArea.Padding.Top - m_pnlTextArea.Padding.Bottom - padding.Top - padding.Bottom;

                float rectWidth = m_pnlTextArea.ClientRectangle.Width
                    - m_pnlTextArea.Padding.Left - m_pnlTextArea.Padding.Right - padding.Left - padding.Right;
                
                // The extra 1 px is also added in MeasureTextRenderingHeight.
                float rectY = m_pnlTextArea.Padding.Top + 1 + padding.Top;
                float rectX = m_pnlTextArea.Padding.Left + padding.Left;

                RectangleF rect = new RectangleF(rectX, rectY, rectWidth, rectHeight);

                // Stretches the layout box to the full text height so lines below the visible area
                // are drawn and can be scrolled into view instead of being cut off.
                if (rect.Height < MeasureTextRenderingHeight())
                {
                    rect.Height = MeasureTextRenderingHeight();
                }

                e.Graphics.DrawString(m_strTextAreaText, this.Font,
                    new SolidBrush(this.ForeColor), rect, format);
            }
        }

        /// <summary>
        /// Returns the total height the text needs, paddings included, rounded up, e.g. 123.4 px of
        /// text with no panel padding gives 123.4 + 1 + 5 + 5 = 134.4, returned as 135.
        /// </summary>
        private int MeasureTextRenderingHeight()
        {
            SizeF textSizef = new SizeF();

            // Reading Handle creates the form's window if it does not exist yet.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                // Passing the drawing width and format makes the measurement wrap the way drawing
                // does, so the height matches the rendered text.
                Padding padding = new Padding(5);
                int textWidth = m_pnlTextArea.ClientRectangle.Width
                    - m_pnlTextArea.Padding.Left - m_pnlTextArea.Padding.Right - padding.Left - padding.Right;
                textSizef = g.MeasureString(TextAreaText, this.Font, textWidth, StringFormat.GenericTypographic);
                textSizef.Height += m_pnlTextArea.Padding.Top + 1 + padding.Top
                    + m_pnlTextArea.Padding.Bottom + padding.Bottom;
            }

            return (int)Math.Ceiling(textSizef.Height);
        }

        /// <summary>
        /// Applies theme colours, then sizes and places controls for the chosen style; both
        /// branches end by restyling and refreshing btnOk.
        /// </summary>
        private void InitGroupboxLayout(HyGroupBox.HyGroupBoxExpandStyle expStyle)
        {
            this.BackColor = HyMiretoConstant.Theme.VERSION_HISTORY_WINDOW_BACK_COLOR;
            this.ForeColor = HyMiretoConstant.Theme.VERSION_HISTORY_WINDOW_FORE_COLOR;

            if (expStyle == HyGroupBox.HyGroupBoxExpandStyle.TextTitlebarWithExpandButton)
            {
                HyGroupBox.HyTitlebarStyle titleStyle = new HyGroupBox.HyTitlebarStyle();
                titleStyle.BackgroundColor = HyMiretoConstant.Theme.HYGROUPBOX_TITLEBAR_BACKGROUND_COLOR;
                titleStyle.BorderSide = HyGroupBox.HyBorderLocation.None;
                titleStyle.BorderColor = HyMiretoConstant.Theme.HYGROUPBOX_TITLEBAR_BORDER_COLOR;
                titleStyle.HeightOfTitlebar = HyMiretoConstant.Theme.VERSION_HISTORY_GROUPBOX_TITLE_HEIGHT;
                titleStyle.IsFocusable = false;
                titleStyle.NormalTextColor = HyMiretoConstant.Theme.VERSION_HISTORY_TITLE_FORE_COLOR;
                titleStyle.TextAlignment = ContentAlignment.MiddleLeft;
                titleStyle.TitleBarBgType = HyGroupBox.HyFillType.Fill_Solid;

                m_gbVersionInfo.ExpandStyle = expStyle;
                // Fixed size that the text panel and expand button positions below are derived
                // from.
                m_gbVersionInfo.Size = new System.Drawing.Size(395, 180);
                m_gbVersionInfo.TitlebarStyle = titleStyle;
                m_gbVersionInfo.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);

                m_gbVersionInfo.DrawContentsBorder = true;
                m_gbVersionInfo.ContentBorderStyle = HyGroupBox.HyBorderLocation.Border_Top
                                                     | HyGroupBox.HyBorderLocation.Border_Bottom;
                m_gbVersionInfo.ContentBorderColor = HyMiretoConstant.Theme.HYGROUPBOX_TITLEBAR_BORDER_COLOR;

                m_pnlContent.Controls.Add(m_gbVersionInfo);
                
                m_pnlTextArea.AutoScroll = true;
                // With a 395x180 group box, the 12 px button from the designer and a 22 px title
                // bar, the panel becomes 375x146.
                m_pnlTextArea.Size = new System.Drawing.Size(m_gbVersionInfo.Width - 20, m_gbVersionInfo.Height
                    - m_btnExpand.Height - m_gbVersionInfo.TitlebarStyle.HeightOfTitlebar);
                // Sits 1 px below the title bar.
                m_pnlTextArea.Location = new System.Drawing.Point(1, m_gbVersionInfo.TitlebarStyle.HeightOfTitlebar + 1);

                // Centred at the bottom edge, e.g. 395 / 2 - 62 / 2 = 166 across and 180 - 12 =
                // 168 down.
                m_btnExpand.Location = new System.Drawing.Point(m_gbVersionInfo.Width / 2 - m_btnExpand.Size.Width / 2,
                    m_gbVersionInfo.Height - m_btnExpand.Size.Height);

                m_btnExpand.m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.None;

                // Images must be loaded before UpdateButtonImage looks one up by name.
                UpdateImage();
                UpdateButtonImage(m_btnExpand, bIsButtonStateOpen, HyButtonState.Normal);

                btnOk.m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.GradientColor;
                btnOk.m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.Rectangle;
                
            }
            else
            {
                // Width follows the content panel; the height is fixed at 180.
                m_VersionInfoViewer.Size = new System.Drawing.Size(m_pnlContent.Width, 180);
                m_VersionInfoViewer.Padding = new Padding(10);
                m_VersionInfoViewer.TextPadding = new Padding(2);
                m_VersionInfoViewer.FocusedButtonColor = HyMiretoConstant.Theme.VERSION_HISTORY_EXPAND_BUTTON_FOCUSED_COLOR;

                btnOk.m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.SolidColor;
                btnOk.m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.RoundedRectangle;
            }

            btnOk.UpdateTheme();
            btnOk.RefreshContent();
        }

        /// <summary>
        /// Rebuilds the image dictionary from the current theme's image folder; returns false and
        /// leaves the dictionary empty when the folder does not exist.
        /// </summary>
        private bool UpdateImage()
        {
            m_DicImage.Clear();

            // Startup folder followed by the theme-relative image folder for the current theme
            // type.
            string strImagePath = string.Format("{0}{1}", Application.StartupPath,
                HyMiretoConstant.GetThemeFolder(HyMiretoConstant.Property.ThemeType, HyThemeSubFolder.ImageFolder));
            
            if (!Directory.Exists(strImagePath))
            {
                return false;
            }

            string[] fileNames = Directory.GetFiles(strImagePath);
            FileInfo imageFileInfo = null;
            foreach (string imagePath in fileNames)
            {
                imageFileInfo = new FileInfo(imagePath);

                // ToLower makes the check case-insensitive, so ".PNG" files also load; other file
                // types are skipped.
                if (imageFileInfo.Extension.ToLower().Equals(".png"))
                {
                    // Key is the file name with its extension removed, e.g.
                    // "btn_more_open_normal.png" gives "btn_more_open_normal".
                    m_DicImage.Add(imageFileInfo.Name.Replace(imageFileInfo.Extension, string.Empty), Image.FromFile(imagePath));
                }
            }
            return true;
        }

        /// <summary>
        /// Shows only the controls of the selected style inside m_pnlContent, inside a suspended
        /// layout so they dock in one pass.
        /// </summary>
        private void SetLayout(HyGroupBox.HyGroupBoxExpandStyle expStyle)
        {
            this.SuspendLayout();

            // Removes the other style's controls, including the group box that InitGroupboxLayout
            // added, so only one layout remains.
            m_pnlContent.Controls.Clear();

            switch (expStyle)
            {
                // None and ClassicStyleWithExpandButton share the viewer-plus-label layout.
                case HyGroupBox.HyGroupBoxExpandStyle.None:
                case HyGroupBox.HyGroupBoxExpandStyle.ClassicStyleWithExpandButton:
                    m_VersionInfoViewer.Dock = DockStyle.Top;
                    m_lblReleaseHistoryTitle.Dock = DockStyle.Top;

                    if (!m_pnlContent.Controls.Contains(m_VersionInfoViewer))
                    {
                        m_pnlContent.Controls.Add(m_VersionInfoViewer);
                    }

                    // Top-docked controls added later are docked first, so the label added after
                    // the viewer ends up above it.
                    if (!m_pnlContent.Controls.Contains(m_lblReleaseHistoryTitle))
                    {
                        m_pnlContent.Controls.Add(m_lblReleaseHistoryTitle);
                    }

                    break;

                case HyGroupBox.HyGroupBoxExpandStyle.TextTitlebarWithExpandButton:
                    m_gbVersionInfo.Dock = DockStyle.Top;

                    if (!m_pnlContent.Controls.Contains(m_gbVersionInfo))
                    {
                        m_pnlContent.Controls.Add(m_gbVersionInfo);
                    }

                    break;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Reads the file at m_strReleaseHistoryFilePath; on failure it shows a localized message
        /// and closes the form.
        /// </summary>
        private void LoadReleaseHistory(string strPath)
        {
            m_Info = new HyReleaseHistoryInfo();

            if (!m_Info.LoadReleaseItems(m_strReleaseHistoryFilePath))
            {
                MessageBox.Show(Ralrabex.UICore.HyLanguageManager.GetInstance().GetText("VERSION_INFO_LOAD_FAILED"));
                this.Close();
                return;
            }
            
            // Starts collapsed with the latest version, matching the initial false open flag; the
            // viewer gets the same text.
            m_strTextAreaText = m_Info.GetLatestVersionInfo(HyLanguageManager.GetInstance().CurrentLanguage);
            m_VersionInfoViewer.Text = m_strTextAreaText;
            m_pnlTextArea.Invalidate();
        }

        /// <summary>
        /// Builds an image key from button name, open flag and state, e.g. m_btnExpand open and
        /// Focused gives "btn_more_open_focused". Returns without change when sender is null, the
        /// button is not m_btnExpand, or no image has that key.
        /// </summary>
        private void UpdateButtonImage(object sender, bool bIsButtonStateOpen, HyButtonState btnState)
        {
            if (sender == null)
            {
                return;
            }

            string strButtonImageName = string.Empty;

            HyImageButton btn = sender as HyImageButton;

            // Only the expand button has images; any other button returns here untouched.
            switch (btn.Name)
            {
                case "m_btnExpand":
                    strButtonImageName = strButtonImageName + "btn_more";
                    break;
                default:
                    return;
            }

            if (bIsButtonStateOpen)
            {
                strButtonImageName = strButtonImageName + "_open";
            }
            else
            {
                strButtonImageName = strButtonImageName + "_close";
            }

            switch (btnState)
            {
                case HyButtonState.None:
                case HyButtonState.Normal:
                    strButtonImageName = strButtonImageName + "_normal";
                    break;
                case HyButtonState.Selected:
                    strButtonImageName = strButtonImageName + "_selected";
                    break;
                case HyButtonState.Focused:
                    strButtonImageName = strButtonImageName + "_focused";
                    break;
                case HyButtonState.Disabled:
                    strButtonImageName = strButtonImageName + "_disabled";
                    break;
                default:
                    break;
            }

            Image buttonImage;
            // A missing or null image leaves the button's current image as it is.
            if (m_DicImage.TryGetValue(strButtonImageName, out buttonImage) && buttonImage != null)
            {
                btn.Image = (Bitmap)buttonImage;
                btn.RefreshContent();
                btn.Invalidate();
            }
        }

        /// <summary>
        /// Closing raises FormClosing, which unregisters the form.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region IHyFormEditor 멤버

        /// <summary>
        /// Theme runs first so layout and images exist before the text is loaded; language is set
        /// last so titles and the OK caption get localized texts.
        /// </summary>
        private void HyFrmReleaseHistory_Load(object sender, EventArgs e)
        {
            RegisterEditor();
            UpdateTheme(HyMiretoConstant.Property.ThemeType);
            LoadReleaseHistory(m_strReleaseHistoryFilePath);
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
        }

        /// <summary>
        /// Designer layout; InitGroupboxLayout and SetLayout later replace many of these sizes and
        /// positions.
        /// </summary>
        private void InitializeComponent()
        {
            Ralrabex.UIs.UIComponents.HyGroupBox.HyTitlebarStyle hyTitlebarStyle1 = new Ralrabex.UIs.UIComponents.HyGroupBox.HyTitlebarStyle();
            this.m_pnlContent = new System.Windows.Forms.Panel();
            this.m_lblReleaseHistoryTitle = new System.Windows.Forms.Label();
            this.m_VersionInfoViewer = new Ralrabex.UIs.UIComponents.HyExpandableViewer();
            this.m_gbVersionInfo = new Ralrabex.UIs.UIComponents.HyGroupBox();
            this.m_btnExpand = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.m_pnlTextArea = new System.Windows.Forms.Panel();
            this.btnOk = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.m_pnlContent.SuspendLayout();
            this.m_gbVersionInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlContent
            // 
            this.m_pnlContent.Controls.Add(this.m_lblReleaseHistoryTitle);
            this.m_pnlContent.Controls.Add(this.m_VersionInfoViewer);
            this.m_pnlContent.Controls.Add(this.m_gbVersionInfo);
            this.m_pnlContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_pnlContent.Location = new System.Drawing.Point(15, 15);
            this.m_pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.m_pnlContent.Name = "m_pnlContent";
            this.m_pnlContent.Size = new System.Drawing.Size(379, 193);
            this.m_pnlContent.TabIndex = 1;
            // 
            // m_lblReleaseHistoryTitle
            // 
            this.m_lblReleaseHistoryTitle.AutoSize = true;
            this.m_lblReleaseHistoryTitle.Location = new System.Drawing.Point(3, 12);
            this.m_lblReleaseHistoryTitle.Name = "m_lblReleaseHistoryTitle";
            this.m_lblReleaseHistoryTitle.Size = new System.Drawing.Size(38, 12);
            this.m_lblReleaseHistoryTitle.TabIndex = 3;
            this.m_lblReleaseHistoryTitle.Text = "label1";
            // 
            // m_VersionInfoViewer
            // 
            this.m_VersionInfoViewer.BorderColor = System.Drawing.Color.Empty;
            this.m_VersionInfoViewer.BorderPadding = new System.Windows.Forms.Padding(0);
            this.m_VersionInfoViewer.BorderRoundRadius = 3F;
            this.m_VersionInfoViewer.BorderShape = Ralrabex.UIs.UIComponents.HyExpandableViewer.HyBorderShape.RoundedRectangle;
            this.m_VersionInfoViewer.ButtonRoundRadius = 3F;
            this.m_VersionInfoViewer.ButtonSize = new System.Drawing.Size(20, 20);
            this.m_VersionInfoViewer.ButtonStyle = Ralrabex.UIs.UIComponents.HyExpandableViewer.HyButtonStyle.PlusIcon;
            this.m_VersionInfoViewer.FocusedButtonColor = System.Drawing.Color.Empty;
            this.m_VersionInfoViewer.IsExpanded = false;
            this.m_VersionInfoViewer.Location = new System.Drawing.Point(27, 83);
            this.m_VersionInfoViewer.Name = "m_VersionInfoViewer";
            this.m_VersionInfoViewer.Size = new System.Drawing.Size(55, 43);
            this.m_VersionInfoViewer.SplitterColor = System.Drawing.Color.Gray;
            this.m_VersionInfoViewer.SplitterLineThickness = 1F;
            this.m_VersionInfoViewer.TabIndex = 0;
            this.m_VersionInfoViewer.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.m_VersionInfoViewer.TextPadding = new System.Windows.Forms.Padding(0);
            // 
            // m_gbVersionInfo
            // 
            this.m_gbVersionInfo.ContentBorderColor = System.Drawing.Color.Empty;
            this.m_gbVersionInfo.ContentBorderStyle = Ralrabex.UIs.UIComponents.HyGroupBox.HyBorderLocation.None;
            this.m_gbVersionInfo.Controls.Add(this.m_btnExpand);
            this.m_gbVersionInfo.Controls.Add(this.m_pnlTextArea);
            this.m_gbVersionInfo.ExpandStyle = Ralrabex.UIs.UIComponents.HyGroupBox.HyGroupBoxExpandStyle.None;
            this.m_gbVersionInfo.Location = new System.Drawing.Point(88, 29);
            this.m_gbVersionInfo.Name = "m_gbVersionInfo";
            this.m_gbVersionInfo.Size = new System.Drawing.Size(266, 161);
            this.m_gbVersionInfo.TabIndex = 2;
            hyTitlebarStyle1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            hyTitlebarStyle1.BackgroundGradientEnd = System.Drawing.Color.Empty;
            hyTitlebarStyle1.BackgroundGradientStart = System.Drawing.Color.Empty;
            hyTitlebarStyle1.BgFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle1.BorderSide = Ralrabex.UIs.UIComponents.HyGroupBox.HyBorderLocation.Border_Bottom;
            hyTitlebarStyle1.FocusedTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle1.HeightOfTitlebar = 22;
            hyTitlebarStyle1.IsFocusable = false;
            hyTitlebarStyle1.NormalTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle1.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            hyTitlebarStyle1.TextMarginLeft = 2;
            hyTitlebarStyle1.TitleBarBgType = Ralrabex.UIs.UIComponents.HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle1.TitleBarBordertype = Ralrabex.UIs.UIComponents.HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle1.TitlebarPadding = new System.Windows.Forms.Padding(3);
            hyTitlebarStyle1.TitleBgFocusedImage = null;
            hyTitlebarStyle1.TitleBgImage = null;
            this.m_gbVersionInfo.TitlebarStyle = hyTitlebarStyle1;
            // 
            // m_btnExpand
            // 
            this.m_btnExpand.BackColor = System.Drawing.Color.Transparent;
            this.m_btnExpand.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnExpand.Image = null;
            this.m_btnExpand.Location = new System.Drawing.Point(103, 146);
            this.m_btnExpand.Name = "m_btnExpand";
            this.m_btnExpand.Selected = false;
            this.m_btnExpand.Size = new System.Drawing.Size(62, 12);
            this.m_btnExpand.TabIndex = 1;
            this.m_btnExpand.Text = null;
            this.m_btnExpand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_btnExpand.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_btnExpand_MouseClick);
            this.m_btnExpand.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnExpand_MouseDown);
            this.m_btnExpand.MouseEnter += new System.EventHandler(this.m_btnExpand_MouseEnter);
            this.m_btnExpand.MouseLeave += new System.EventHandler(this.m_btnExpand_MouseLeave);
            this.m_btnExpand.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_btnExpand_MouseUp);
            // 
            // m_pnlTextArea
            // 
            this.m_pnlTextArea.AutoScroll = true;
            this.m_pnlTextArea.Location = new System.Drawing.Point(33, 35);
            this.m_pnlTextArea.Name = "m_pnlTextArea";
            this.m_pnlTextArea.Size = new System.Drawing.Size(200, 100);
            this.m_pnlTextArea.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Image = null;
            this.btnOk.Location = new System.Drawing.Point(287, 234);
            this.btnOk.Name = "btnOk";
            this.btnOk.Selected = false;
            this.btnOk.Size = new System.Drawing.Size(110, 20);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HyFrmReleaseHistory
            // 
            this.ClientSize = new System.Drawing.Size(409, 268);
            this.Controls.Add(this.m_pnlContent);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmReleaseHistory";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.m_pnlContent.ResumeLayout(false);
            this.m_pnlContent.PerformLayout();
            this.m_gbVersionInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Hover shows the focused image for the current open state.
        /// </summary>
        private void m_btnExpand_MouseEnter(object sender, EventArgs e)
        {
            UpdateButtonImage(m_btnExpand, bIsButtonStateOpen, HyButtonState.Focused);
        }

        /// <summary>
        /// Leaving returns to the normal image.
        /// </summary>
        private void m_btnExpand_MouseLeave(object sender, EventArgs e)
        {
            UpdateButtonImage(m_btnExpand, bIsButtonStateOpen, HyButtonState.Normal);
        }

        /// <summary>
        /// Pressing shows the selected image.
        /// </summary>
        private void m_btnExpand_MouseDown(object sender, MouseEventArgs e)
        {
            UpdateButtonImage(m_btnExpand, bIsButtonStateOpen, HyButtonState.Selected);
        }

        /// <summary>
        /// Release returns to the normal image, using whatever value the open flag holds at that
        /// moment.
        /// </summary>
        private void m_btnExpand_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateButtonImage(m_btnExpand, bIsButtonStateOpen, HyButtonState.Normal);
        }

        /// <summary>
        /// Flips the open flag and swaps the text; no image is set here, so the next
        /// UpdateButtonImage call from a mouse handler picks up the new flag.
        /// </summary>
        private void m_btnExpand_MouseClick(object sender, MouseEventArgs e)
        {
            bIsButtonStateOpen = !bIsButtonStateOpen;
            
            if (bIsButtonStateOpen)
            {
                // Goes through the property so the panel is repainted and its scroll range
                // remeasured.
                this.TextAreaText = m_Info.GetAllVersionInfo(HyLanguageManager.GetInstance().CurrentLanguage);
            }
            else
            {
                this.TextAreaText = m_Info.GetLatestVersionInfo(HyLanguageManager.GetInstance().CurrentLanguage);
            }

            // Keeps the viewer's text in step, so both layouts show the same content.
            m_VersionInfoViewer.Text = TextAreaText;
        }

        /// <summary>
        /// Has no body, so commands sent here have no effect.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
        }

        /// <summary>
        /// Texts come from the language manager's current language; the eLanguage argument is not
        /// read.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            m_lblReleaseHistoryTitle.Text = Ralrabex.UICore.HyLanguageManager.GetInstance().GetText("HYFRM_RELEASE_HISTORY_TITLE");
            m_gbVersionInfo.Text = Ralrabex.UICore.HyLanguageManager.GetInstance().GetText("HYFRM_RELEASE_HISTORY_TITLE");
            btnOk.Text = Ralrabex.UICore.HyLanguageManager.GetInstance().GetText("HYFRM_RELEASE_HISTORY_BtnOk");
            m_gbVersionInfo.Invalidate();
        }

        /// <summary>
        /// Has no body; nothing is rescaled for DPI changes.
        /// </summary>
        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
        }

        /// <summary>
        /// Has no body.
        /// </summary>
        public void RefreshStatus()
        {
            
        }

        /// <summary>
        /// The manager stores this form under HY_FORM_EDITOR_NAME.
        /// </summary>
        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        /// <summary>
        /// Removes the entry under the same key used in RegisterEditor.
        /// </summary>
        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        #endregion

        /// <summary>
        /// Reads the expand style from the theme constant, not from rTheme, and rebuilds the
        /// layout; InitGroupboxLayout must run before SetLayout so the group box is styled before
        /// it is placed.
        /// </summary>
        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            // Converts via the member name; if the name does not parse, TryParse sets m_expStyle
            // to the enum's zero value.
            Enum.TryParse(Enum.GetName(typeof(HyGroupBox.HyGroupBoxExpandStyle), HyMiretoConstant.Theme.VERSION_HISTORY_GROUPBOX_EXPAND_STYLE), out m_expStyle);

            InitGroupboxLayout(m_expStyle);
            SetLayout(m_expStyle);
        }
    }
}
