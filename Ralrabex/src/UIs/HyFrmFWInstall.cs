/*
 * A WinForms dialog takes a firmware file path, checks it against the connected device's name, and
 * sends an update request through the command manager. When shown, the form registers itself with
 * the form-editor manager under a fixed name, and it unregisters when closed. UpdateStatus then
 * handles start, completion and progress commands. These switch the single button between a
 * disabled "Updating..." state and a "Close" state, and they drive the status label and the 0–1000
 * progress bar. UpdateTheme applies colours and button style, and chooses either a borderless
 * layout with its own close image or a standard fixed border.
 */
using Ralrabex.ThirdParty.Communication;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using Velvovik.WinFormsUI.Profile;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ralrabex.UIs
{
    public class HyFrmFWInstall : Form, IHyFormEditor
    {
        /// <summary>
        /// Serves both as the registration key with the form-editor manager and as the form's Name
        /// in InitializeComponent.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrmFWInstall";

        private IContainer components = null;
        private Label m_lblStatus;
        private HyColorProgressBar m_prgStatus;
        private HyImageButton m_btnStart;
        private Label m_lblTargetFile;
        private PictureBox m_picClose;
        private Label label6;
        private Panel panel1;

        /// <summary>
        /// Path passed unchanged as the argument of the update request.
        /// </summary>
        private string m_FWUpdateFile = "";

        public HyFrmFWInstall()
        {
            InitializeComponent();
        }

        public HyFrmFWInstall(string strFileName)
        {
            InitializeComponent();

            m_FWUpdateFile = strFileName;

            // Appends to the designer text "File : ", so the label reads "File : <path>", the same
            // result SetFirmwareFile gives by replacing the whole text.
            m_lblTargetFile.Text += strFileName;
        }

        public void SetFirmwareFile(string strFileName)
        {
            m_FWUpdateFile     = strFileName;

            m_lblTargetFile.Text    = "File : " + strFileName;
        }

        #region Envent Handler

        private void OnShown(object sender, EventArgs e)
        {
            RegisterEditor();

            // Only the form's direct children are touched: panel1, m_picClose and label6. Size and
            // bold are kept, and any other style is dropped. Controls inside panel1 keep their own
            // fonts, because InitializeComponent assigns each of them a Font explicitly.
            foreach (Control control in this.Controls)
            {
                Font font = new Font(HyFontManager.GetInstance().GetFontFamily(), control.Font.Size, control.Font.Bold ? FontStyle.Bold : FontStyle.Regular);
                control.Font = font;
            }

            // Runs after the font swap and on every show, so layout and colours follow the current
            // theme type.
            UpdateTheme(HyMiretoConstant.Property.ThemeType);
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterEditor();
        }

        #endregion


        private void btnStart_Click(object sender, EventArgs e)
        {
            // The button's text doubles as its state: after a completion notification it reads
            // "Close" and a click closes the form instead of starting another update.
            if (m_btnStart.Text == "Close")
            {
                Close();
                return;
            }

            // A name mismatch does not block the update; it asks Yes/No, and only Yes sends the
            // same request.
            if (CheckFirmwareFileName())
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FW_UPDATE_REQUEST, m_FWUpdateFile);
            }
            else
            {
                DialogResult dResult = WinUtil.ShowMessageBoxOwnerReturnResult(this, HyLanguageManager.GetInstance().GetText("FIRMWARE_WARNING"), "Firmware warning", MessageBoxButtons.YesNo);
                if(dResult == DialogResult.Yes)
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FW_UPDATE_REQUEST, m_FWUpdateFile);
            }
        }

        /// <summary>
        /// Hides rather than closes, so FormClosed does not run and the form stays registered with
        /// the editor manager.
        /// </summary>
        private void m_picClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void CloseOnMouseEnter(object sender, EventArgs e)
        {
            m_picClose.Image = Properties.Resources.s_close_window;
        }

        private void CloseOnMouseLeave(object sender, EventArgs e)
        {
            m_picClose.Image = Properties.Resources.close_window;
        }


        /// <summary>
        /// The device name must split on '-' into exactly two parts, otherwise the result is false.
        /// For "X-12" the upper-cased path must contain "CUBI12"; the suffix is used as is. Two
        /// base-device overrides then force true: "CUBIFW" anywhere in the path for the single-plus
        /// ID, or any "CUBI" for the dule-pro ID.
        /// </summary>
        private bool CheckFirmwareFileName()
        {
            bool result = false;
            string[] deviceName = null;

            string strDeviceName = HyOptionManager.GetInstance().Current.Device.DeviceName;
            HyBaseDeviceID currentBaseDeviceID = HyOptionManager.GetInstance().Current.Device.BaseDeviceID;
            deviceName = strDeviceName.Split('-');
            if (deviceName != null && deviceName.Length == 2)
            {
                if (m_FWUpdateFile.ToUpper().Contains("CUBI" + deviceName[1]))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

                if (m_FWUpdateFile.ToUpper().Contains("CUBIFW") && (currentBaseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS))
                {
                    result = true;
                }
                if (m_FWUpdateFile.ToUpper().Contains("CUBI") && (currentBaseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Notifications can arrive off the UI thread; BeginInvoke queues the change without
        /// waiting for it.
        /// </summary>
        private void UpdateFormState(bool isProcessing)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(_UpdateFormState), new object[] { isProcessing });
                return;
            }

            _UpdateFormState(isProcessing);
        }

        private void _UpdateFormState(bool isProcessing)
        {
            if (isProcessing)
            {
                m_btnStart.Text = "Updating...";
                m_btnStart.Enabled = false;
            }
            else
            {
                m_btnStart.Text = "Close";
                m_btnStart.Enabled = true;
            }

            m_btnStart.RefreshContent();
        }

        /// <summary>
        /// Commands other than the three below are ignored.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_COMM_FW_STARTED:
                    UpdateFormState(true);
                    break;
                case HyCommandType.CMD_COMM_FW_COMPLETED:
                    UpdateFormState(false);
                    break;
                case HyCommandType.CMD_FW_UPDATE_STATUS:
                    HyFWUpdateMetaData firmwareMetaData = (HyFWUpdateMetaData)arrArgs[0];
                    m_lblStatus.Text = firmwareMetaData.Message;
                    // Scales to thousandths for a finer bar, e.g. step 37 of 120 gives 0.3083 ×
                    // 1000 = 308. The Maximum is reset to 1000 here, replacing the designer's 100.
                    int value = (int)(((double)firmwareMetaData.CurrentStep / (double)firmwareMetaData.TotalStep) * 1000);
                    m_prgStatus.Maximum = 1000;
                    m_prgStatus.Value = value;

                    // Errors are shown modally, with the same message the label already displays.
                    if (firmwareMetaData.Error == true)
                    {
                        WinUtil.ShowMessageBoxOwner(this, firmwareMetaData.Message);
                    }

                    // Completion is recognised only as step 100 of 100. The form is reset and
                    // closed (which unregisters it) before the final message is shown.
                    if (firmwareMetaData.TotalStep == 100 && firmwareMetaData.CurrentStep == 100)
                    {
                        m_lblStatus.Text = "Ready...";
                        m_prgStatus.Value = 0;
                        this.Close();
                        WinUtil.ShowMessageBoxOwner(this, firmwareMetaData.Message);
                    }
                    break;
            }
        }

        /// <summary>
        /// Empty implementations of the editor interface.
        /// </summary>
        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {

        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {

        }

        public void RefreshStatus()
        {

        }

        /// <summary>
        /// Called from OnShown, so the form is not registered before it is first displayed.
        /// </summary>
        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        /// <summary>
        /// SuspendLayout/ResumeLayout batch the size, border and location changes below into one
        /// layout pass.
        /// </summary>
        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            bool useCustomWindowTitleBar = HyMiretoConstant.Theme.FW_UPDATE_USE_CUSTOM_WINDOW_TITLEBAR;
            Padding barPadding = HyMiretoConstant.Theme.FW_UPDATE_PROGRESS_BAR_PADDING;

            this.SuspendLayout();

            panel1.BackColor                    = HyMiretoConstant.Theme.FW_UPDATE_BACK_COLOR;
            panel1.ForeColor                    = HyMiretoConstant.Theme.FW_UPDATE_FORE_COLOR;

            m_prgStatus.BorderColor             = HyMiretoConstant.Theme.FW_UPDATE_PROGRESSBAR_BORDER_COLOR;
            m_prgStatus.BackColor               = HyMiretoConstant.Theme.FW_UPDATE_PROGRESSBAR_BACK_COLOR;
            m_prgStatus.BarColor                = HyMiretoConstant.Theme.FW_UPDATE_PROGRESSBAR_BAR_COLOR;   
            
            // A zero padding from the theme turns padding off, and any other value is applied as
            // given.
            if(barPadding.Equals(new Padding(0)) == false)
            {
                m_prgStatus.UsePadding = true;
                m_prgStatus.Padding = barPadding;
            }
            else
            {
                m_prgStatus.UsePadding = false;
            }

            bool useButtonGradientFill = HyMiretoConstant.Theme.ENVIRONMENT_BUTTON_STYLE_USE_GRADIENT_BACKGROUND;
            bool useButtonRoundRectStyle = HyMiretoConstant.Theme.ENVIRONMENT_BUTTON_STYLE_IS_ROUNDED_RECTANGLE;

            if (useButtonGradientFill)
            {
                m_btnStart.m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.GradientColor;
            }
            else
            {
                m_btnStart.m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.SolidColor;
            }

            if (useButtonRoundRectStyle)
            {
                m_btnStart.m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.RoundedRectangle;
            }
            else
            {
                m_btnStart.m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.Rectangle;
            }

            // The style fields are set first; UpdateTheme and RefreshContent then make the button
            // redraw with them.
            m_btnStart.UpdateTheme();
            m_btnStart.RefreshContent();

            // Borderless mode restores the designer size of 465×179 and shows the close image at
            // the top right. panel1 sits at (7, 29), below label6 and the close image.
            if (useCustomWindowTitleBar)
            {
                this.FormBorderStyle        = FormBorderStyle.None;
                this.Size                   = new Size(465, 179);

                m_picClose.Visible          = true;        

                panel1.Location             = new Point(7, 29);
            }
            else
            {
                // The bordered mode hides the close image and moves panel1 to the origin. label6
                // stays at (159, 0), under panel1, which was added to Controls first and so is
                // drawn above it.
                this.FormBorderStyle        = FormBorderStyle.FixedSingle;
                this.Size                   = new Size(460, 200);
                
                m_picClose.Visible          = false;
                panel1.Location             = new Point(0, 0);
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Disposes the designer container, if one exists, before the base form.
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
        /// The Shown and FormClosed handlers wired here drive editor registration. m_btnStart's
        /// Click is the only path to the update request.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblStatus = new Label();
            this.m_prgStatus = new HyColorProgressBar();
            this.m_btnStart = new HyImageButton();
            this.m_lblTargetFile = new Label();
            this.m_picClose = new PictureBox();
            this.label6 = new Label();
            this.panel1 = new Panel();
            ((ISupportInitialize)(this.m_picClose)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Font = new Font("Malgun Gothic", 10.5F);
            this.m_lblStatus.ForeColor = Color.Black;
            this.m_lblStatus.Location = new Point(16, 95);
            this.m_lblStatus.Margin = new Padding(14, 0, 3, 0);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new Size(56, 19);
            this.m_lblStatus.TabIndex = 0;
            this.m_lblStatus.Text = "Ready...";
            // 
            // m_prgStatus
            // 
            this.m_prgStatus.BackColor = this.BackColor;
            this.m_prgStatus.BarColor = Color.FromArgb(255, 128, 128);
            this.m_prgStatus.BorderColor = Color.Black;
            this.m_prgStatus.FillStyle = HyColorProgressBar.FillStyles.Solid;
            this.m_prgStatus.Font = this.Font;
            this.m_prgStatus.ForeColor = this.ForeColor;
            this.m_prgStatus.Location = new Point(20, 117);
            this.m_prgStatus.Margin = new Padding(3, 3, 3, 12);
            this.m_prgStatus.Maximum = 100;
            this.m_prgStatus.Minimum = 0;
            this.m_prgStatus.Name = "m_prgStatus";
            this.m_prgStatus.Size = new Size(411, 16);
            this.m_prgStatus.Step = 1;
            this.m_prgStatus.TabIndex = 1;
            this.m_prgStatus.UsePadding = false;
            this.m_prgStatus.Value = 0;
            // 
            // m_btnStart
            // 
            this.m_btnStart.BackColor = Color.FromArgb(88, 89, 91);
            this.m_btnStart.DialogResult = DialogResult.None;
            this.m_btnStart.Font = new Font("Malgun Gothic", 10.5F);
            this.m_btnStart.Image = null;
            this.m_btnStart.Location = new Point(336, 83);
            this.m_btnStart.Name = "m_btnStart";
            this.m_btnStart.Selected = false;
            this.m_btnStart.Size = new Size(95, 28);
            this.m_btnStart.TabIndex = 2;
            this.m_btnStart.Text = "Start";
            this.m_btnStart.TextAlign = ContentAlignment.MiddleCenter;
            this.m_btnStart.Click += new EventHandler(this.btnStart_Click);
            // 
            // m_lblTargetFile
            // 
            this.m_lblTargetFile.Font = new Font("Malgun Gothic", 12F);
            this.m_lblTargetFile.ForeColor = Color.Black;
            this.m_lblTargetFile.Location = new Point(16, 8);
            this.m_lblTargetFile.Margin = new Padding(3, 30, 3, 0);
            this.m_lblTargetFile.Name = "m_lblTargetFile";
            this.m_lblTargetFile.Size = new Size(415, 72);
            this.m_lblTargetFile.TabIndex = 3;
            this.m_lblTargetFile.Text = "File : ";
            // 
            // m_picClose
            // 
            this.m_picClose.Image = Properties.Resources.close_window;
            this.m_picClose.Location = new Point(433, 2);
            this.m_picClose.Name = "m_picClose";
            this.m_picClose.Size = new Size(24, 24);
            this.m_picClose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.m_picClose.TabIndex = 198;
            this.m_picClose.TabStop = false;
            this.m_picClose.Click += new EventHandler(this.m_picClose_Click);
            this.m_picClose.MouseEnter += new EventHandler(this.CloseOnMouseEnter);
            this.m_picClose.MouseLeave += new EventHandler(this.CloseOnMouseLeave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Malgun Gothic", 13.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label6.ForeColor = Color.Black;
            this.label6.ImageAlign = ContentAlignment.MiddleLeft;
            this.label6.Location = new Point(159, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(157, 25);
            this.label6.TabIndex = 197;
            this.label6.Text = "Frimware update";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(208, 210, 211);
            this.panel1.Controls.Add(this.m_prgStatus);
            this.panel1.Controls.Add(this.m_lblStatus);
            this.panel1.Controls.Add(this.m_btnStart);
            this.panel1.Controls.Add(this.m_lblTargetFile);
            this.panel1.Location = new Point(7, 29);
            this.panel1.Margin = new Padding(3, 46, 3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(450, 145);
            this.panel1.TabIndex = 199;
            // 
            // HyFrmFWInstall
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(465, 179);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_picClose);
            this.Controls.Add(this.label6);
            this.Font = new Font("Gulim", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = HY_FORM_EDITOR_NAME;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Firmware Update";
            this.FormClosed += new FormClosedEventHandler(this.OnClosed);
            this.Shown += new EventHandler(this.OnShown);
            ((ISupportInitialize)(this.m_picClose)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
