/*
 * Shows DLP slice images one layer at a time in a dockable form that is registered with
 * HyFormEditorManager as frmSliceViewDlp. Images arrive through UpdateStatus, which moves onto the
 * UI thread and calls SetPictureBoxImage. That method copies the bitmap, lays a tinted outline
 * over it through MergeBitmap, mirrors it, and updates the toolstrip's layer text and buttons.
 * Layer navigation is not done here: toolstrip buttons, viewer navigation and every command key
 * are passed to the frmLayerControl editor as Down or Up keys. The toolstrip is built after
 * InitializeComponent and is placed by hand on each resize.
 */
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents.HyImageViewer;
using Velvovik.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralrabex.UIs {
    public class HyFrmSliceViewDlp : DockContent, IHyFormEditor {
        private const String HY_FORM_EDITOR_NAME = "frmSliceViewDlp";
        private HyImageInformation m_CurImgInfo;
        /// <summary>
        /// Layer index of the last accepted update. A later update with the same index is ignored,
        /// and the values 1 and m_nMaxLayer decide which navigation button is disabled.
        /// </summary>
        private int m_nCurrentLayerIndex;
        /// <summary>
        /// Layer count from the same update, shown after the slash in the layer text.
        /// </summary>
        private int m_nMaxLayer;
        private HyImageViewToolStrip m_HyImageViewToolStrip;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel BottomPanel;
        private Ralrabex.UIs.UIComponents.HyImageViewer.HyImageViewer hyImageViewer1;

        /// <summary>
        /// InitializeComponent must run first because AddToolStrip styles BottomPanel,
        /// hyImageViewer1 and tableLayoutPanel1. Registration waits for Shown, so the editor is
        /// registered only after the form has been shown.
        /// </summary>
        public HyFrmSliceViewDlp() {
            InitializeComponent();
            AddToolStrip();
            
            this.hyImageViewer1.ZoomChanged += hyImageViewer1_ZoomChanged;
            Shown += OnShown;
        }

        private void OnShown(object sender, EventArgs e) {
            RegisterEditor();
        }

        /// <summary>
        /// ZoomRatio is a fraction, turned into a truncated percentage for the ImageScale button:
        /// 1.25 gives "125%" and 0.333 gives "33%".
        /// </summary>
        private void hyImageViewer1_ZoomChanged(object sender, UIs.UIComponents.HyImageViewer.ImageViewerZoomRatioEventArgs e) {
            if (m_HyImageViewToolStrip != null) {
                m_HyImageViewToolStrip.GetButtonByName("ImageScale").Text = String.Format("{0}%", (int)(e.ZoomRatio * 100));
                m_HyImageViewToolStrip.Invalidate();
            }
        }

        /// <summary>
        /// Removes margins, padding and borders so the viewer and the bottom panel sit flush, then
        /// creates the toolstrip inside BottomPanel. Its Dock is None, so its size and position
        /// come only from ResizeToolStrip, and the 100x50 size set here holds until the first
        /// resize.
        /// </summary>
        private void AddToolStrip() {

            BottomPanel.Location = new Point(0, 0);
            BottomPanel.Margin = new Padding(0);
            BottomPanel.BackColor = Color.FromArgb(40, 40, 41);
            BottomPanel.BorderStyle = BorderStyle.None;
            BottomPanel.Padding = new Padding(0);

            this.hyImageViewer1.Margin = new System.Windows.Forms.Padding(0);
            this.hyImageViewer1.Padding = new System.Windows.Forms.Padding(0);
            this.hyImageViewer1.BorderStyle = BorderStyle.None;

            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;

            m_HyImageViewToolStrip = new HyImageViewToolStrip();
            // 
            // hyImageViewToolStrip1
            // 
            this.m_HyImageViewToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.m_HyImageViewToolStrip.Font = new System.Drawing.Font("Gulim", 3.500001F);
            this.m_HyImageViewToolStrip.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.m_HyImageViewToolStrip.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(61)))));
            this.m_HyImageViewToolStrip.Location = new System.Drawing.Point(1, 1);
            this.m_HyImageViewToolStrip.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.m_HyImageViewToolStrip.Name = "m_HyImageViewToolStrip";
            this.m_HyImageViewToolStrip.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.m_HyImageViewToolStrip.Radius = 15F;
            this.m_HyImageViewToolStrip.Size = new System.Drawing.Size(100, 50);
            this.m_HyImageViewToolStrip.TabIndex = 3;
            this.m_HyImageViewToolStrip.Dock = DockStyle.None;
            this.m_HyImageViewToolStrip.Theme = HyMiretoConstant.HyThemeType.Light;
            this.m_HyImageViewToolStrip.Visible = true;

            this.m_HyImageViewToolStrip.ButtonClicked += m_HyImageViewToolStrip_ButtonClicked;

            BottomPanel.Controls.Add(m_HyImageViewToolStrip);

            this.Padding = new System.Windows.Forms.Padding(0);
            FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// Sends the named buttons either to the viewer's zoom actions or to layer navigation. A
        /// button with any other name is ignored.
        /// </summary>
        private void m_HyImageViewToolStrip_ButtonClicked(object sender, UIs.UIComponents.HyImageViewer.ImageViewToolButtonClickedEventArgs e) {
            string name = e.SelectedButton.Name;

            if(name == "zoom_in") {
                hyImageViewer1.btnZoomIn_Click();
            } else if (name == "zoom_out") {
                hyImageViewer1.btnZoomOut_Click();
            } else if (name == "fit") {
                hyImageViewer1.btnFitToScreen_Click();
            } else if (name == "previous" || name == "next") {
                ToolStrip_NavigateButtonClicked(sender, e.SelectedButton.Name);
            }
        }

        /// <summary>
        /// If the form has moved off every screen, its parent is centred using the width and height
        /// of the main window's screen. For example, on a 1920x1080 screen an 800x600 parent moves
        /// to (560, 240).
        /// </summary>
        private void HyFrmSliceViewDlp_LocationChanged(object sender, EventArgs e) {
            if (!WinUtil.IsOnScreen(this)) {
                RalraBexMainWindow frmMain = HyFormEditorManager.GetInstance().GetEditor("frmRalraBexMainWindow") as RalraBexMainWindow;
                Screen oMainScreen = Screen.FromHandle(frmMain.Handle);
                this.Parent.Location = new Point(oMainScreen.Bounds.Width / 2 - (Parent.Width / 2), oMainScreen.Bounds.Height / 2 - (Parent.Height / 2));
                HyTrace.WriteLine(string.Format("Location : {0}, {1}", Location.X, Location.Y));
            }
        }

        /// <summary>
        /// Acts only on CMD_UPDATE_DLP_SLICE_IMAGE with exactly three arguments, cast in this
        /// order: layer index, layer count and HyImageInformation. Repeating the current index
        /// changes nothing. A null image still stores the index and count but does not redraw.
        /// Invoke is synchronous, so a caller on another thread waits until drawing has finished.
        /// </summary>
        public void UpdateStatus(Object sender, HyCommandType eCommand, Object[] arrArgs) {
            if (eCommand == HyCommandType.CMD_UPDATE_DLP_SLICE_IMAGE && arrArgs.Length == 3) {
                int nIndex = (Int32)arrArgs[0];

                if (nIndex != m_nCurrentLayerIndex) {
                    m_nCurrentLayerIndex = nIndex;
                    m_nMaxLayer = (Int32)arrArgs[1];
                    m_CurImgInfo = (HyImageInformation)arrArgs[2];

                    if (m_CurImgInfo != null) {
                        if (InvokeRequired) {
                            Invoke(new Action<HyImageInformation>(SetPictureBoxImage), new object[] { m_CurImgInfo });
                        } else {
                            SetPictureBoxImage(m_CurImgInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Area left for the image once the bottom row is taken off. For example, a 729x1026 table
        /// with a 60-pixel BottomPanel gives 729x966.
        /// </summary>
        public Size GetPictureViewSize() {
            return new Size(tableLayoutPanel1.Width, tableLayoutPanel1.Height - BottomPanel.Height );
        }

        /// <summary>
        /// Runs on the UI thread. The source bitmap is cloned so the merge and flip never touch the
        /// buffer held by oImgInfo. Any exception, including a failed cast or buffer copy, is
        /// logged and ends the update.
        /// </summary>
        private void SetPictureBoxImage(HyImageInformation oImgInfo) {
            try {
                Bitmap oBitmap = (Bitmap)oImgInfo.BitmapBuff.Clone();
                Bitmap oOutline = null;
                // Raw outline bytes are used only when there is no outline bitmap. They are copied
                // as they are into the locked bitmap, so their row layout must already match its
                // stride and pixel format, and their length must not exceed stride times height.
                if (oImgInfo.OutlineBitmapBuff == null && oImgInfo.OutlineBuff != null) {
                    oOutline = new Bitmap(oImgInfo.Width, oImgInfo.Height, GetWindowsBitmapType(oImgInfo.Format));
                    Rectangle rect = new Rectangle(0, 0, oImgInfo.Width, oImgInfo.Height);
                    System.Drawing.Imaging.BitmapData bmpData = oOutline.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, oOutline.PixelFormat);

                    IntPtr ptr = bmpData.Scan0;

                    System.Runtime.InteropServices.Marshal.Copy(oImgInfo.OutlineBuff, 0, ptr, oImgInfo.OutlineBuff.Length);

                    oOutline.UnlockBits(bmpData);
                } else if(oImgInfo.OutlineBitmapBuff != null) {
                    oOutline = (Bitmap)oImgInfo.OutlineBitmapBuff.Clone();
                }

                if(oOutline != null) {
                    oBitmap = MergeBitmap(oBitmap, oOutline);
                }
                // The merged image is mirrored left to right before it is displayed.
                oBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                hyImageViewer1.Image = oBitmap;

                // Layer 12 of 300, for example, shows as "12/300".
                m_HyImageViewToolStrip.SetLayerText(string.Format("{0}/{1}", m_nCurrentLayerIndex, m_nMaxLayer));
                // Layer 1 disables "previous" and the last layer disables "next". Any layer in
                // between re-enables both, and the last layer re-enables "previous".
                if(m_nCurrentLayerIndex == 1) {
                    m_HyImageViewToolStrip.setButtonEnabled("previous", false);
                } else if(m_nCurrentLayerIndex == m_nMaxLayer) {
                    m_HyImageViewToolStrip.setButtonEnabled("next", false);
                    m_HyImageViewToolStrip.setButtonEnabled("previous", true);
                } else {
                    m_HyImageViewToolStrip.setButtonEnabled("next", true);
                    m_HyImageViewToolStrip.setButtonEnabled("previous", true);
                }
            } catch (Exception x) {
                HyTrace.WriteLineError(x);
            }
        }
        /// <summary>
        /// Picks the pixel format for a bitmap built from raw outline bytes. Normal and compressed
        /// variants share a bit depth, and any unlisted format falls back to 32-bit ARGB.
        /// </summary>
        private System.Drawing.Imaging.PixelFormat GetWindowsBitmapType(HyImageFormat format) {
            switch (format) {
                case HyImageFormat.HY_IMAGE_FORMAT_1BIT_NORMAL:
                case HyImageFormat.HY_IMAGE_FORMAT_1BIT_COMPRESS:
                    return System.Drawing.Imaging.PixelFormat.Format1bppIndexed;
                case HyImageFormat.HY_IMAGE_FORMAT_8BIT_NORMAL:
                case HyImageFormat.HY_IMAGE_FORMAT_8BIT_COMPRESS:
                    return System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
                case HyImageFormat.HY_IMAGE_FORMAT_32BIT_NORMAL:
                case HyImageFormat.HY_IMAGE_FORMAT_32BIT_COMPRESS:
                default:
                    return System.Drawing.Imaging.PixelFormat.Format32bppArgb;
            }
        }

        /// <summary>
        /// Draws image2 over image1 as a single-colour outline. Both images are copied to 32-bit
        /// ARGB so the byte loop can step four bytes per pixel. The result has image1's size, and
        /// image2 is drawn from the top-left corner.
        /// </summary>
        private Bitmap MergeBitmap(Bitmap image1, Bitmap image2) {
            
            int nWidth = image1.Width;
            int nHeight = image1.Height;

            Bitmap baseBitmap = image1.Clone(new Rectangle(0, 0, image1.Width, image1.Height), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Bitmap otherBitmap = image2.Clone(new Rectangle(0, 0, image2.Width, image2.Height), System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Black outline pixels get alpha 0, so after recolouring only the non-black pixels
            // show.
            otherBitmap.MakeTransparent(Color.Black);

            System.Drawing.Imaging.BitmapData bmpData = otherBitmap.LockBits(new Rectangle(0, 0, otherBitmap.Width, otherBitmap.Height ), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            byte[] rgbValues = new byte[bmpData.Stride * bmpData.Height];
            Marshal.Copy(bmpData.Scan0, rgbValues, 0, rgbValues.Length);

            // Overwrites the blue, green and red bytes of every pixel but keeps the alpha byte.
            // Each visible outline pixel therefore ends up with the same colour whatever it was
            // before, while transparent pixels stay invisible.
            for (int i = 0; i + 3 < rgbValues.Length; i += 4) {
                // 파랑색
                rgbValues[i] = 255;    //B
                rgbValues[i + 1] = 128;    //G
                rgbValues[i + 2] = 30;   //R
            }

            System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, bmpData.Scan0, rgbValues.Length);
            otherBitmap.UnlockBits(bmpData);

            // Drawing blends by alpha, so the base image stays visible under the transparent
            // outline pixels.
            using (Graphics oGraphics = Graphics.FromImage(baseBitmap)) {
                oGraphics.DrawImage(otherBitmap, 0, 0);
            }

            return baseBitmap;
        }


        /// <summary>
        /// Layout, language, refresh and theme updates need no work in this form.
        /// </summary>
        public void UpdateLayout(float fScaleFactor, int CurrentDPI) {
        }

        public void UpdateLanguage(HyLanguageType eLanguage) {
        }

        public void RefreshStatus() {
        }

        /// <summary>
        /// Makes this form reachable by name through HyFormEditorManager. OnShown calls it.
        /// </summary>
        public void RegisterEditor() {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor() {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }


        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme) {
        }

        /// <summary>
        /// A close request is always cancelled, so the form and its registration stay alive.
        /// CMD_VIEW_SLICE_DLP is sent with false instead.
        /// </summary>
        private void HyFrmSliceViewDlp_FormClosing(object sender, FormClosingEventArgs e) {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_SLICE_DLP, false);
            e.Cancel = true;
        }

        /// <summary>
        /// The viewer is resized first, then the toolstrip is centred again in BottomPanel.
        /// </summary>
        private void HyFrmSliceViewDlp_SizeChanged(object sender, EventArgs e) {
            hyImageViewer1.ResizComponent();
            ResizeToolStrip();
        }

        /// <summary>
        /// Below 700 pixels of panel width the toolstrip takes four fifths of the width, otherwise
        /// a third. It always takes three quarters of the height and is then centred. A 600x54
        /// panel gives 480x40 at (60, 7), and a 900x54 panel gives 300x40 at (300, 7). Layout is
        /// suspended so the table does not re-layout after each change.
        /// </summary>
        private void ResizeToolStrip() {
            if (m_HyImageViewToolStrip == null) return; // a resize while the form is still being built comes before AddToolStrip
            this.tableLayoutPanel1.SuspendLayout();
            if (BottomPanel.Width < 700) {
                m_HyImageViewToolStrip.Size = new Size(BottomPanel.Width * 4 / 5, BottomPanel.Height * 3 / 4);
            } else {
                m_HyImageViewToolStrip.Size = new Size(BottomPanel.Width / 3, BottomPanel.Height * 3 / 4);
            }
            m_HyImageViewToolStrip.Location = new Point(BottomPanel.Width / 2 - (m_HyImageViewToolStrip.Width / 2), BottomPanel.Height / 2 - (m_HyImageViewToolStrip.Height / 2));

            m_HyImageViewToolStrip.ReSizeToolStrip();
            hyImageViewer1.Invalidate();
            this.tableLayoutPanel1.ResumeLayout();
        }

        /// <summary>
        /// Every command key is passed first, with the current modifiers, to the frmLayerControl
        /// editor. The base result is returned, so this override never marks a key as handled by
        /// itself.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            HyFrmLayerControl frmLayerControl = HyFormEditorManager.GetInstance().GetEditor("frmLayerControl") as HyFrmLayerControl;
            frmLayerControl.ExecuteKeyCode(ModifierKeys, keyData);
            
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Previous is sent to the layer control as Down and next as Up, the same keys
        /// ProcessCmdKey forwards from the keyboard.
        /// </summary>
        private void ToolStrip_NavigateButtonClicked(object sender, string strButtonName) {
            Keys key;
            var hyFrmLayerControl = HyFormEditorManager.GetInstance().GetEditor("frmLayerControl") as HyFrmLayerControl;
            if (strButtonName == "previous") {
                key = Keys.Down;
                hyFrmLayerControl.ExecuteKeyCode(ModifierKeys, key);
            } else {
                key = Keys.Up;
                hyFrmLayerControl.ExecuteKeyCode(ModifierKeys, key);
            }
        }

        /// <summary>
        /// Backward navigation from the viewer maps to Down, and any other direction maps to Up,
        /// matching the toolstrip's previous and next buttons.
        /// </summary>
        private void hyImageViewer1_NavigateButtonClicked(object sender, UIs.UIComponents.HyImageViewer.ImageViewerNavigateEventArgs e) {
            Keys key;
            HyFrmLayerControl hyFrmLayerControl = HyFormEditorManager.GetInstance().GetEditor("frmLayerControl") as HyFrmLayerControl;
            if (e.NavType == ImageViewerNavigateEventArgs.NavigateType.Backward) {
                key = Keys.Down;
                hyFrmLayerControl.ExecuteKeyCode(ModifierKeys, key);
            } else {
                key = Keys.Up;
                hyFrmLayerControl.ExecuteKeyCode(ModifierKeys, key);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// One full-width column with the viewer in a percent row above a fixed 60-pixel row for
        /// BottomPanel. The percent row is the only one, so it takes all height the fixed row
        /// leaves. The form can float or dock on any side, has no border or control box, and wires
        /// the navigation, closing and resize handlers.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.hyImageViewer1 = new Ralrabex.UIs.UIComponents.HyImageViewer.HyImageViewer();
            this.tableLayoutPanel1.SuspendLayout();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.BottomPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.hyImageViewer1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 82F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(729, 1026);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // BottomPanel
            // 
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BottomPanel.Location = new System.Drawing.Point(3, 999);
            this.BottomPanel.Name = "panel1";
            this.BottomPanel.Size = new System.Drawing.Size(723, 24);
            this.BottomPanel.TabIndex = 1;
            // 
            // hyImageViewer1
            // 
            this.hyImageViewer1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.hyImageViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hyImageViewer1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.hyImageViewer1.GifAnimation = false;
            this.hyImageViewer1.GifFPS = 15D;
            this.hyImageViewer1.Image = null;
            this.hyImageViewer1.Location = new System.Drawing.Point(3, 3);
            this.hyImageViewer1.MinimumSize = new System.Drawing.Size(530, 145);
            this.hyImageViewer1.Name = "hyImageViewer1";
            this.hyImageViewer1.PreviewPanelVisible = false;
            this.hyImageViewer1.Rotation = 0;
            this.hyImageViewer1.Scrollbars = false;
            this.hyImageViewer1.ShowPreview = true;
            this.hyImageViewer1.Size = new System.Drawing.Size(723, 990);
            this.hyImageViewer1.TabIndex = 2;
            this.hyImageViewer1.ToolBarVisible = false;
            this.hyImageViewer1.Zoom = 100D;
            this.hyImageViewer1.NavigateButtonClicked += new System.EventHandler<Ralrabex.UIs.UIComponents.HyImageViewer.ImageViewerNavigateEventArgs>(this.hyImageViewer1_NavigateButtonClicked);
            // 
            // HyFrmSliceViewDlp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 1026);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DockAreas = ((Velvovik.WinFormsUI.Docking.DockAreas)(((((Velvovik.WinFormsUI.Docking.DockAreas.Float | Velvovik.WinFormsUI.Docking.DockAreas.DockLeft) 
            | Velvovik.WinFormsUI.Docking.DockAreas.DockRight) 
            | Velvovik.WinFormsUI.Docking.DockAreas.DockTop) 
            | Velvovik.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmSliceViewDlp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Dlp Slice View";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HyFrmSliceViewDlp_FormClosing);
            this.SizeChanged += new System.EventHandler(this.HyFrmSliceViewDlp_SizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.BottomPanel.ResumeLayout(false);
            this.BottomPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
