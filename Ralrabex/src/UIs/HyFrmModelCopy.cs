/*
 * Collects a copy count and mirror-axis choices, then sends them as one CMD_MODEL_COPY_REQ through
 * HyCommandManager and closes. The OK button and the Enter key in the number box share
 * buttonCopy_Click; Cancel closes without sending anything. On Load the form applies the managed
 * font, white text, localized texts and then theme colours, in that order. OnCheckedChanged keeps
 * the axis boxes usable only while mirror copy is checked.
 */
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using Velvovik.WinFormsUI.Profile;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs
{
    /// <summary>
    /// Dialog that requests 1 to 99 copies of a model, with optional mirroring per axis.
    /// </summary>
    public class HyFrmModelCopy : Form
    {
        private IContainer components = null;
        private Label labelNumberOfCopies;
        /// <summary>
        /// The designer bounds this to Minimum 1 and Maximum 99 and starts it at 1, so the value
        /// sent is always within that range.
        /// </summary>
        private NumericUpDown m_NumberOfCopy;
        private CheckBox m_CheckMirrorCopy;
        private CheckBox m_CheckMirrorCopy_X;
        private CheckBox m_CheckMirrorCopy_Y;
        private CheckBox m_CheckMirrorCopy_Z;
        /// <summary>
        /// Neither button gets text from the designer; UpdateLanguage supplies both labels.
        /// </summary>
        private HyImageButton m_BtnOk;
        private HyImageButton m_BtnCancel;

        public HyFrmModelCopy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For example, with 3 copies, mirror copy checked and only X checked, the request carries
        /// (3, true, false, false); with mirror copy unchecked it carries (3, false, false, false)
        /// whatever the axis boxes hold.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // The axis flags are sent only while mirror copy is checked. m_CheckMirrorCopy itself is not sent, and
            // disabling an axis box does not clear it.
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_COPY_REQ, (decimal)m_NumberOfCopy.Value, m_CheckMirrorCopy.Checked && m_CheckMirrorCopy_X.Checked, m_CheckMirrorCopy.Checked && m_CheckMirrorCopy_Y.Checked, m_CheckMirrorCopy.Checked && m_CheckMirrorCopy_Z.Checked);
            // The request is sent before closing; the form sends no result of its own.
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Nothing is notified here, so cancelling leaves the model untouched.
            this.Close();
        }

        /// <summary>
        /// All direct children get the managed font at a fixed 8 pt, replacing the 9 pt designer
        /// fonts.
        /// </summary>
        private void frm3DCopy_Load(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                control.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 8F, FontStyle.Regular);
            }
            labelNumberOfCopies.ForeColor = Color.White;
            m_CheckMirrorCopy.ForeColor = Color.White;
            m_CheckMirrorCopy_X.ForeColor = Color.White;
            m_CheckMirrorCopy_Y.ForeColor = Color.White;
            m_CheckMirrorCopy_Z.ForeColor = Color.White;
            // This also replaces the designer title "3D Model Copy" with the localized one.
            UpdateLanguage();
            // UpdateTheme sets only the form colours; children with an explicit white ForeColor
            // keep it.
            UpdateTheme();
        }

        private void DisplayLanguage()
        {

        }

        private void numericCopies_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter confirms straight from the number box. The sender passed on is then null.
            if (e.KeyCode == Keys.Return)
            {
                buttonCopy_Click(null, null);
            }
        }

        /// <summary>
        /// Axis boxes can be used only while mirror copy is checked; they start disabled.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs e)
        {
            m_CheckMirrorCopy_X.Enabled = m_CheckMirrorCopy.Checked;
            m_CheckMirrorCopy_Y.Enabled = m_CheckMirrorCopy.Checked;
            m_CheckMirrorCopy_Z.Enabled = m_CheckMirrorCopy.Checked;
        }
        /// <summary>
        /// Every text is looked up by key in HyLanguageManager, and the keys differ from the
        /// control names only for the title and the two buttons.
        /// </summary>
        public void UpdateLanguage()
        {
            this.Text = HyLanguageManager.GetInstance().GetText("HyFrmModelCopyTitle");
            this.labelNumberOfCopies.Text = HyLanguageManager.GetInstance().GetText("labelNumberOfCopies");
            this.m_CheckMirrorCopy.Text = HyLanguageManager.GetInstance().GetText("m_CheckMirrorCopy");
            this.m_CheckMirrorCopy_X.Text = HyLanguageManager.GetInstance().GetText("m_CheckMirrorCopy_X");
            this.m_CheckMirrorCopy_Y.Text = HyLanguageManager.GetInstance().GetText("m_CheckMirrorCopy_Y");
            this.m_CheckMirrorCopy_Z.Text = HyLanguageManager.GetInstance().GetText("m_CheckMirrorCopy_Z");

            this.m_BtnOk.Text = HyLanguageManager.GetInstance().GetText("HyFrmbtnOk");
            this.m_BtnCancel.Text = HyLanguageManager.GetInstance().GetText("HyFrmbtnCancel");
        }

        public void UpdateTheme()
        {
            // The theme constants are read on each call, so a later call applies whatever values
            // they hold at that time.
            this.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            this.ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_INPUTCTRL_COLOR;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three axis boxes start disabled, and only the mirror box has a CheckedChanged
        /// handler to enable them. The icon is loaded from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HyFrmModelCopy));
            this.labelNumberOfCopies = new Label();
            this.m_NumberOfCopy = new NumericUpDown();
            this.m_CheckMirrorCopy = new CheckBox();
            this.m_CheckMirrorCopy_X = new CheckBox();
            this.m_CheckMirrorCopy_Y = new CheckBox();
            this.m_CheckMirrorCopy_Z = new CheckBox();
            this.m_BtnOk = new HyImageButton();
            this.m_BtnCancel = new HyImageButton();
            ((ISupportInitialize)(this.m_NumberOfCopy)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNumberOfCopies
            // 
            this.labelNumberOfCopies.AutoSize = true;
            this.labelNumberOfCopies.ForeColor = Color.White;
            this.labelNumberOfCopies.Location = new Point(43, 36);
            this.labelNumberOfCopies.Margin = new Padding(4, 0, 4, 0);
            this.labelNumberOfCopies.Name = "labelNumberOfCopies";
            this.labelNumberOfCopies.Size = new Size(158, 18);
            this.labelNumberOfCopies.TabIndex = 0;
            this.labelNumberOfCopies.Text = "Number of copy : ";
            // 
            // m_NumberOfCopy
            // 
            this.m_NumberOfCopy.Font = new Font("Malgun Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_NumberOfCopy.Location = new Point(211, 28);
            this.m_NumberOfCopy.Margin = new Padding(4, 4, 4, 4);
            this.m_NumberOfCopy.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.m_NumberOfCopy.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_NumberOfCopy.Name = "m_NumberOfCopy";
            this.m_NumberOfCopy.Size = new Size(84, 31);
            this.m_NumberOfCopy.TabIndex = 1;
            this.m_NumberOfCopy.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_NumberOfCopy.KeyDown += new KeyEventHandler(this.numericCopies_KeyDown);
            // 
            // m_CheckMirrorCopy
            // 
            this.m_CheckMirrorCopy.AutoSize = true;
            this.m_CheckMirrorCopy.Font = new Font("Malgun Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_CheckMirrorCopy.ForeColor = Color.White;
            this.m_CheckMirrorCopy.Location = new Point(46, 87);
            this.m_CheckMirrorCopy.Margin = new Padding(4, 4, 4, 4);
            this.m_CheckMirrorCopy.Name = "m_CheckMirrorCopy";
            this.m_CheckMirrorCopy.Size = new Size(136, 29);
            this.m_CheckMirrorCopy.TabIndex = 2;
            this.m_CheckMirrorCopy.Text = "Mirror Copy";
            this.m_CheckMirrorCopy.UseVisualStyleBackColor = true;
            this.m_CheckMirrorCopy.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // m_CheckMirrorCopy_X
            // 
            this.m_CheckMirrorCopy_X.AutoSize = true;
            this.m_CheckMirrorCopy_X.Enabled = false;
            this.m_CheckMirrorCopy_X.Font = new Font("Malgun Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_CheckMirrorCopy_X.ForeColor = Color.White;
            this.m_CheckMirrorCopy_X.Location = new Point(46, 135);
            this.m_CheckMirrorCopy_X.Margin = new Padding(4, 4, 4, 4);
            this.m_CheckMirrorCopy_X.Name = "m_CheckMirrorCopy_X";
            this.m_CheckMirrorCopy_X.Size = new Size(87, 29);
            this.m_CheckMirrorCopy_X.TabIndex = 2;
            this.m_CheckMirrorCopy_X.Text = "X Axis";
            this.m_CheckMirrorCopy_X.UseVisualStyleBackColor = true;
            // 
            // m_CheckMirrorCopy_Y
            // 
            this.m_CheckMirrorCopy_Y.AutoSize = true;
            this.m_CheckMirrorCopy_Y.Enabled = false;
            this.m_CheckMirrorCopy_Y.Font = new Font("Malgun Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_CheckMirrorCopy_Y.ForeColor = Color.White;
            this.m_CheckMirrorCopy_Y.Location = new Point(46, 168);
            this.m_CheckMirrorCopy_Y.Margin = new Padding(4, 4, 4, 4);
            this.m_CheckMirrorCopy_Y.Name = "m_CheckMirrorCopy_Y";
            this.m_CheckMirrorCopy_Y.Size = new Size(86, 29);
            this.m_CheckMirrorCopy_Y.TabIndex = 2;
            this.m_CheckMirrorCopy_Y.Text = "Y Axis";
            this.m_CheckMirrorCopy_Y.UseVisualStyleBackColor = true;
            // 
            // m_CheckMirrorCopy_Z
            // 
            this.m_CheckMirrorCopy_Z.AutoSize = true;
            this.m_CheckMirrorCopy_Z.Enabled = false;
            this.m_CheckMirrorCopy_Z.Font = new Font("Malgun Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_CheckMirrorCopy_Z.ForeColor = Color.White;
            this.m_CheckMirrorCopy_Z.Location = new Point(46, 201);
            this.m_CheckMirrorCopy_Z.Margin = new Padding(4, 4, 4, 4);
            this.m_CheckMirrorCopy_Z.Name = "m_CheckMirrorCopy_Z";
            this.m_CheckMirrorCopy_Z.Size = new Size(86, 29);
            this.m_CheckMirrorCopy_Z.TabIndex = 2;
            this.m_CheckMirrorCopy_Z.Text = "Z Axis";
            this.m_CheckMirrorCopy_Z.UseVisualStyleBackColor = true;
            // 
            // m_BtnOk
            // 
            this.m_BtnOk.BackColor = Color.Transparent;
            this.m_BtnOk.DialogResult = DialogResult.None;
            this.m_BtnOk.Image = null;
            this.m_BtnOk.Location = new Point(53, 267);
            this.m_BtnOk.Margin = new Padding(4, 4, 4, 4);
            this.m_BtnOk.Name = "m_BtnOk";
            this.m_BtnOk.Size = new Size(109, 42);
            this.m_BtnOk.TabIndex = 5;
            this.m_BtnOk.TextAlign = ContentAlignment.MiddleCenter;
            this.m_BtnOk.Click += new EventHandler(this.buttonCopy_Click);
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.BackColor = Color.Transparent;
            this.m_BtnCancel.DialogResult = DialogResult.None;
            this.m_BtnCancel.Image = null;
            this.m_BtnCancel.Location = new Point(201, 267);
            this.m_BtnCancel.Margin = new Padding(4, 4, 4, 4);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new Size(109, 42);
            this.m_BtnCancel.TabIndex = 5;
            this.m_BtnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.m_BtnCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // HyFrmModelCopy
            // 
            this.AutoScaleDimensions = new SizeF(10F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(64, 64, 65);
            this.ClientSize = new Size(356, 332);
            this.Controls.Add(this.m_BtnCancel);
            this.Controls.Add(this.m_BtnOk);
            this.Controls.Add(this.m_CheckMirrorCopy_Z);
            this.Controls.Add(this.m_CheckMirrorCopy_Y);
            this.Controls.Add(this.m_CheckMirrorCopy_X);
            this.Controls.Add(this.m_CheckMirrorCopy);
            this.Controls.Add(this.m_NumberOfCopy);
            this.Controls.Add(this.labelNumberOfCopies);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmModelCopy";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "3D Model Copy";
            this.Load += new EventHandler(this.frm3DCopy_Load);
            ((ISupportInitialize)(this.m_NumberOfCopy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
