/*
 * Shows a dialog announcing a new program version, downloads the update file over HTTP into a
 * local path, and reports the outcome through DialogResult. The caller passes version details to
 * UpdateNewVersionInfo, which stores the file name and URL. The Upgrade button then runs
 * DownloadStart, which starts an asynchronous WebClient download. The progress and completion
 * handlers feed the progress bar and ask whether to install; Yes sets OK, and strDestinationPath
 * tells the caller where the file was saved. A separate status button toggles the description
 * viewer between collapsed and expanded layouts, built from sizes captured at Load.
 */
using Amazon.S3;
using Amazon.S3.Model;
using Ralrabex.Properties;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace Ralrabex.UIs
{
    public class HyFrmUpdateNotification : Form
    {
        #region 멤버 필드
        private IContainer components;
        private Label lblNewVersionNotification;
        private UIComponents.HyImageButton m_btnCancel;
        private Panel InfoPanel;
        private UIComponents.HyImageButton btnUpgrade;
        private Label lblUpdateDescription;
        private HyColorProgressBar m_progressbar;
        private HyNotificationViewer m_ExpandableNotificationViewer;
        private HyImageButton m_btnStatus;
        /// <summary>
        /// False while collapsed; it is passed to ControlLocation before being flipped, so the
        /// first click calls ControlLocation(false) and expands.
        /// </summary>
        private bool bIsButtonStateOpen = false;
        /// <summary>
        /// Only Y is used: the viewer's height at Load, added on expand and subtracted on collapse.
        /// </summary>
        private Point m_ExpandSizeValue;
        /// <summary>
        /// Form size at Load; both layouts in ControlLocation derive the form height from it
        /// instead of from the current size.
        /// </summary>
        private Size m_BasicFrmSize;

        /// <summary>
        /// DownloadStart overwrites this in place with its last '/' segment.
        /// </summary>
        private string m_strFileName = string.Empty;
        private string m_strServerDownloadURL = string.Empty;
        /// <summary>
        /// Set by DownloadStart; the caller reads it after an OK result to locate the downloaded
        /// file.
        /// </summary>
        public string strDestinationPath = string.Empty;

        private string m_strTextAreaText = string.Empty;

        #endregion
        public HyFrmUpdateNotification()
        {
            InitializeComponent();

            foreach (Control ctrl in InfoPanel.Controls)
                ctrl.Font = new Font(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.FONT_NAME, Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TEXT_MENU_FONTSIZE);

            BackColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;

            lblNewVersionNotification.ForeColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TEXT_MENU_FONT_COLOR;

            // Added after the font loop above, so the progress bar keeps its own font; bottom
            // docking overrides the Location set here.
            m_progressbar = new UIComponents.HyColorProgressBar();
            m_progressbar.Location = new Point(0, m_btnCancel.Bottom + 1);
            m_progressbar.Dock = DockStyle.Bottom;
            m_progressbar.Size = new Size(InfoPanel.ClientSize.Width, 6);
            m_progressbar.Visible = false;
            m_progressbar.Minimum = 0;
            // The 0–100 range matches the percentage values the download progress handler assigns.
            m_progressbar.Maximum = 100;
            m_progressbar.BarColor = Color.FromArgb(39, 169, 225);
            m_progressbar.BorderColor = Color.Transparent;
            InfoPanel.Controls.Add(m_progressbar);
        }

        /// <summary>
        /// Reads the keys Description, FileName and FileURL; a missing key makes the Dictionary
        /// indexer throw KeyNotFoundException. This must run before Upgrade is clicked, since an
        /// empty URL makes new Uri throw in DownloadStart.
        /// </summary>
        public void UpdateNewVersionInfo(Dictionary<string, string> versionInfo)
        {
            string getTextOnLabel = string.Format(HyLanguageManager.GetInstance().GetText(lblNewVersionNotification.Name));

            lblUpdateDescription.Text = string.Format("Description\r\n{0}", versionInfo["Description"]);

            lblNewVersionNotification.Text = getTextOnLabel;
            m_strFileName = versionInfo["FileName"];
            m_strServerDownloadURL = versionInfo["FileURL"];

            btnUpgrade.Text = Ralrabex.UICore.HyLanguageManager.GetInstance().GetText("btnMiretoUpgrade");
            m_btnCancel.Text = Ralrabex.UICore.HyLanguageManager.GetInstance().GetText("btnMiretoCancel");
            m_ExpandableNotificationViewer.Text = versionInfo["Description"];
            // TextAreaSize is read after Text is set. With the designer height of 85, a text area
            // of 80 gives 95 > 85, so the expand button is shown; text that fits leaves it hidden.
            if (m_ExpandableNotificationViewer.TextAreaSize + 15 > m_ExpandableNotificationViewer.Height)
            {
                m_btnStatus.Visible = true;
            }
        }

        private void HyFrmUpdateNotification_Load(object sender, EventArgs e)
        {
            // Captured at Load, after layout and auto-scaling, so ControlLocation works from the
            // scaled sizes; it must run before the first toggle.
            m_ExpandSizeValue = new Point(m_ExpandableNotificationViewer.Width, m_ExpandableNotificationViewer.Height);
            m_BasicFrmSize = new Size(this.Width, this.Height);
        }

        private void linklblDownloadURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DownloadStart();
        }

        #region 다운로드
        private void DownloadStart()
        {
            m_progressbar.Visible = true;
            string fileNameOnly = m_strFileName;
            // Example: "builds/win/setup.exe" is split on '/' and becomes "setup.exe", which names
            // the local file.
            if (m_strFileName.Contains("/"))
            {
                List<string> tempNeed = fileNameOnly.Split('/').ToList();
                m_strFileName = tempNeed.ToList().Last();
            }
            strDestinationPath = HyGeneralOption.GetUpdateFileDownloadedPath(m_strFileName);

            // Each call creates a new client; closing the form cancels its pending download
            // through the FormClosed hook.
            WebClient client = new WebClient();
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
            FormClosed += (s, ev) => client.CancelAsync();

            // Returns at once; WebClient raises progress and completion events through the
            // synchronization context captured here, so the handlers run on the UI thread.
            client.DownloadFileAsync(new Uri(m_strServerDownloadURL), strDestinationPath);
        }

        private void AWSTransfer_DownloadFileProgressEvent(object sender, WriteObjectProgressArgs e)
        {
            if (e.PercentDone < 100)
            {
                m_progressbar.Value = e.PercentDone;
            }
            else
            {
                if (MessageBox.Show(this, HyLanguageManager.GetInstance().GetText("msgBoxTextNewVersionInstall"), "Download Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Events arriving after the form is closed or hidden are dropped, so no disposed
            // control is touched.
            if (IsDisposed || !Visible)
                return;
            m_progressbar.Value = e.ProgressPercentage;
        }

        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            if (IsDisposed || !Visible)
                return;
            // A cancellation, such as the one raised on FormClosed, ends with Cancel silently;
            // only a real error shows its message.
            if (e.Cancelled || e.Error != null)
            {
                if (e.Error != null)
                {
                    MessageBox.Show(this, e.Error.Message, "Download Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                DialogResult = DialogResult.Cancel;
                return;
            }

            // Setting DialogResult on a modal form closes it, so this answer ends the dialog.
            if (MessageBox.Show(this, HyLanguageManager.GetInstance().GetText("msgBoxTextNewVersionInstall"), "Download Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }
        #endregion

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which calls CancelAsync on any download still running.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            DownloadStart();
        }


        private void btnUpgrade_Load(object sender, EventArgs e)
        {

        }
        private void m_btnExpand_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A state of false expands and true collapses. With designer sizes, expanding grows the
        /// viewer from 85 to 170. The buttons then sit 20 px below it at 103+170+20 = 293, and the
        /// form height becomes base + 170/2 + 30 = base + 115. Collapsing restores 85, places the
        /// buttons flush at 188, and sets the height to base + 30/2 - 14 = base + 1.
        /// </summary>
        public void ControlLocation(bool state)
        {
            if (!state)
            {
                m_ExpandableNotificationViewer.Size += new Size(0, m_ExpandSizeValue.Y);
                btnUpgrade.Location = new Point(btnUpgrade.Location.X, m_ExpandableNotificationViewer.Location.Y + m_ExpandableNotificationViewer.Height + 20);
                m_btnCancel.Location = new Point(m_btnCancel.Location.X, m_ExpandableNotificationViewer.Location.Y + m_ExpandableNotificationViewer.Height + 20);
                m_btnStatus.Location = new Point(m_btnStatus.Location.X, m_ExpandableNotificationViewer.Location.Y + m_ExpandableNotificationViewer.Height + 20);
                Size = new Size(m_BasicFrmSize.Width, m_BasicFrmSize.Height + m_ExpandableNotificationViewer.Height / 2 + btnUpgrade.Height);
                m_ExpandableNotificationViewer.IsExpanded = true;
                m_btnStatus.Image = Resources.modellist_minus;
            }
            else
            {
                m_ExpandableNotificationViewer.Size -= new Size(0, m_ExpandSizeValue.Y);
                btnUpgrade.Location = new Point(btnUpgrade.Location.X, m_ExpandableNotificationViewer.Location.Y + m_ExpandableNotificationViewer.Height);
                m_btnCancel.Location = new Point(m_btnCancel.Location.X, m_ExpandableNotificationViewer.Location.Y + m_ExpandableNotificationViewer.Height);
                m_btnStatus.Location = new Point(m_btnStatus.Location.X, m_ExpandableNotificationViewer.Location.Y + m_ExpandableNotificationViewer.Height);
                Size = new Size(m_BasicFrmSize.Width, m_BasicFrmSize.Height + btnUpgrade.Height / 2 - 14);
                m_ExpandableNotificationViewer.IsExpanded = false;
                m_btnStatus.Image = Resources.modellist_plus;
            }
        }

        /// <summary>
        /// The current flag is used first and flipped afterwards, so consecutive clicks alternate
        /// between expand and collapse.
        /// </summary>
        private void m_btnStatus_MouseClick(object sender, MouseEventArgs e)
        {
            ControlLocation(bIsButtonStateOpen);
            bIsButtonStateOpen = !bIsButtonStateOpen;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 컴포넌트 디자이너에서 생성한 코드
        /// <summary>
        /// Lays out the collapsed state. The viewer sits at y 103 and is 85 high, with the buttons
        /// at y 180. The status button stays hidden until UpdateNewVersionInfo finds text too tall
        /// for the viewer.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNewVersionNotification = new System.Windows.Forms.Label();
            this.InfoPanel = new System.Windows.Forms.Panel();
            this.lblUpdateDescription = new System.Windows.Forms.Label();
            this.m_btnStatus = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.btnUpgrade = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.m_btnCancel = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.m_ExpandableNotificationViewer = new Ralrabex.UIs.UIComponents.HyNotificationViewer();
            this.InfoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNewVersionNotification
            // 
            this.lblNewVersionNotification.BackColor = System.Drawing.Color.Transparent;
            this.lblNewVersionNotification.Location = new System.Drawing.Point(19, 10);
            this.lblNewVersionNotification.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.lblNewVersionNotification.Name = "lblNewVersionNotification";
            this.lblNewVersionNotification.Padding = new System.Windows.Forms.Padding(4);
            this.lblNewVersionNotification.Size = new System.Drawing.Size(350, 90);
            this.lblNewVersionNotification.TabIndex = 0;
            this.lblNewVersionNotification.Text = "Version Info";
            this.lblNewVersionNotification.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InfoPanel
            // 
            this.InfoPanel.Controls.Add(this.lblUpdateDescription);
            this.InfoPanel.Controls.Add(this.m_btnStatus);
            this.InfoPanel.Controls.Add(this.lblNewVersionNotification);
            this.InfoPanel.Controls.Add(this.btnUpgrade);
            this.InfoPanel.Controls.Add(this.m_btnCancel);
            this.InfoPanel.Controls.Add(this.m_ExpandableNotificationViewer);
            this.InfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoPanel.Location = new System.Drawing.Point(0, 0);
            this.InfoPanel.Name = "InfoPanel";
            this.InfoPanel.Size = new System.Drawing.Size(388, 233);
            this.InfoPanel.TabIndex = 4;
            // 
            // lblUpdateDescription
            // 
            this.lblUpdateDescription.AutoSize = true;
            this.lblUpdateDescription.ForeColor = System.Drawing.Color.White;
            this.lblUpdateDescription.Location = new System.Drawing.Point(253, 75);
            this.lblUpdateDescription.Name = "lblUpdateDescription";
            this.lblUpdateDescription.Size = new System.Drawing.Size(104, 25);
            this.lblUpdateDescription.TabIndex = 4;
            this.lblUpdateDescription.Text = "Description";
            this.lblUpdateDescription.Visible = false;
            // 
            // m_btnStatus
            // 
            this.m_btnStatus.BackColor = System.Drawing.Color.Transparent;
            this.m_btnStatus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnStatus.Image = global::Ralrabex.Properties.Resources.modellist_plus;
            this.m_btnStatus.Location = new System.Drawing.Point(315, 180);
            this.m_btnStatus.Name = "m_btnStatus";
            this.m_btnStatus.Selected = false;
            this.m_btnStatus.Size = new System.Drawing.Size(20, 20);
            this.m_btnStatus.TabIndex = 10;
            this.m_btnStatus.Text = null;
            this.m_btnStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_btnStatus.ToggleButton = false;
            this.m_btnStatus.Visible = false;
            this.m_btnStatus.MouseClick += m_btnStatus_MouseClick;
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(232)))));
            this.btnUpgrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnUpgrade.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnUpgrade.Image = null;
            this.btnUpgrade.Location = new System.Drawing.Point(115, 180);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Selected = false;
            this.btnUpgrade.Size = new System.Drawing.Size(78, 30);
            this.btnUpgrade.TabIndex = 3;
            this.btnUpgrade.Text = "Update";
            this.btnUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpgrade.ToggleButton = false;
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(232)))));
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnCancel.Image = null;
            this.m_btnCancel.Location = new System.Drawing.Point(200, 180);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Selected = false;
            this.m_btnCancel.Size = new System.Drawing.Size(78, 30);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_btnCancel.ToggleButton = false;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_ExpandableNotificationViewer
            // 
            this.m_ExpandableNotificationViewer.ButtonSize = new System.Drawing.Size(20, 20);
            this.m_ExpandableNotificationViewer.ButtonStyle = Ralrabex.UIs.UIComponents.HyNotificationViewer.HyButtonStyle.PlusIcon;
            this.m_ExpandableNotificationViewer.FocusedButtonColor = System.Drawing.Color.Empty;
            this.m_ExpandableNotificationViewer.IsExpanded = false;
            this.m_ExpandableNotificationViewer.Location = new System.Drawing.Point(24, 103);
            this.m_ExpandableNotificationViewer.Name = "m_ExpandableNotificationViewer";
            this.m_ExpandableNotificationViewer.Size = new System.Drawing.Size(345, 85);
            this.m_ExpandableNotificationViewer.TabIndex = 8;
            this.m_ExpandableNotificationViewer.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.m_ExpandableNotificationViewer.TextAreaSize = 0;
            this.m_ExpandableNotificationViewer.TextPadding = new System.Windows.Forms.Padding(0);
            // 
            // HyFrmUpdateNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(388, 233);
            this.Controls.Add(this.InfoPanel);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmUpdateNotification";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ralrabex - Information";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.HyFrmUpdateNotification_Load);
            this.InfoPanel.ResumeLayout(false);
            this.InfoPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
