namespace Ralrabex.UIs
{
    partial class HyFrmReportSetting_DLP
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlReportSettingBody = new System.Windows.Forms.Panel();
            this.pnlComment = new System.Windows.Forms.Panel();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.pnlDetailedInformation = new System.Windows.Forms.Panel();
            this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkDevice = new System.Windows.Forms.CheckBox();
            this.chkSoftware = new System.Windows.Forms.CheckBox();
            this.chkSpeed = new System.Windows.Forms.CheckBox();
            this.chkPrintOption = new System.Windows.Forms.CheckBox();
            this.chkMaterial = new System.Windows.Forms.CheckBox();
            this.chkTemperature = new System.Windows.Forms.CheckBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.lblPrintOption = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.lblMaterial = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.lblSoftware = new System.Windows.Forms.Label();
            this.btnCancel = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.btnOk = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.chkDetailedInformation = new System.Windows.Forms.CheckBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.pnlReportSettingBody.SuspendLayout();
            this.pnlComment.SuspendLayout();
            this.pnlDetailedInformation.SuspendLayout();
            this.tablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlReportSettingBody
            // 
            this.pnlReportSettingBody.Controls.Add(this.pnlComment);
            this.pnlReportSettingBody.Controls.Add(this.pnlDetailedInformation);
            this.pnlReportSettingBody.Controls.Add(this.btnCancel);
            this.pnlReportSettingBody.Controls.Add(this.btnOk);
            this.pnlReportSettingBody.Controls.Add(this.chkDetailedInformation);
            this.pnlReportSettingBody.Controls.Add(this.lblComment);
            this.pnlReportSettingBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReportSettingBody.Location = new System.Drawing.Point(0, 0);
            this.pnlReportSettingBody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlReportSettingBody.Name = "pnlReportSettingBody";
            this.pnlReportSettingBody.Size = new System.Drawing.Size(349, 381);
            this.pnlReportSettingBody.TabIndex = 1;
            // 
            // pnlComment
            // 
            this.pnlComment.Controls.Add(this.tbComment);
            this.pnlComment.Location = new System.Drawing.Point(12, 34);
            this.pnlComment.Name = "pnlComment";
            this.pnlComment.Padding = new System.Windows.Forms.Padding(10);
            this.pnlComment.Size = new System.Drawing.Size(320, 97);
            this.pnlComment.TabIndex = 7;
            // 
            // tbComment
            // 
            this.tbComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbComment.Location = new System.Drawing.Point(10, 10);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(300, 77);
            this.tbComment.TabIndex = 1;
            this.tbComment.TextChanged += new System.EventHandler(this.tbComment_TextChanged);
            // 
            // pnlDetailedInformation
            // 
            this.pnlDetailedInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDetailedInformation.Controls.Add(this.tablePanel);
            this.pnlDetailedInformation.Location = new System.Drawing.Point(12, 172);
            this.pnlDetailedInformation.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDetailedInformation.Name = "pnlDetailedInformation";
            this.pnlDetailedInformation.Size = new System.Drawing.Size(320, 159);
            this.pnlDetailedInformation.TabIndex = 6;
            // 
            // tablePanel
            // 
            this.tablePanel.ColumnCount = 7;
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tablePanel.Controls.Add(this.chkDevice, 2, 1);
            this.tablePanel.Controls.Add(this.chkSoftware, 5, 3);
            this.tablePanel.Controls.Add(this.chkSpeed, 5, 2);
            this.tablePanel.Controls.Add(this.chkPrintOption, 2, 2);
            this.tablePanel.Controls.Add(this.chkMaterial, 5, 1);
            this.tablePanel.Controls.Add(this.chkTemperature, 2, 3);
            this.tablePanel.Controls.Add(this.lblDevice, 1, 1);
            this.tablePanel.Controls.Add(this.lblPrintOption, 1, 2);
            this.tablePanel.Controls.Add(this.lblTemperature, 1, 3);
            this.tablePanel.Controls.Add(this.lblMaterial, 4, 1);
            this.tablePanel.Controls.Add(this.lblSpeed, 4, 2);
            this.tablePanel.Controls.Add(this.lblSoftware, 4, 3);
            this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel.Location = new System.Drawing.Point(0, 0);
            this.tablePanel.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.RowCount = 8;
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tablePanel.Size = new System.Drawing.Size(318, 157);
            this.tablePanel.TabIndex = 5;
            // 
            // chkDevice
            // 
            this.chkDevice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkDevice.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDevice.Location = new System.Drawing.Point(117, 13);
            this.chkDevice.Name = "chkDevice";
            this.chkDevice.Size = new System.Drawing.Size(14, 16);
            this.chkDevice.TabIndex = 0;
            this.chkDevice.UseVisualStyleBackColor = true;
            this.chkDevice.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkSoftware
            // 
            this.chkSoftware.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkSoftware.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSoftware.Location = new System.Drawing.Point(291, 58);
            this.chkSoftware.Name = "chkSoftware";
            this.chkSoftware.Size = new System.Drawing.Size(14, 14);
            this.chkSoftware.TabIndex = 0;
            this.chkSoftware.UseVisualStyleBackColor = true;
            this.chkSoftware.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkSpeed
            // 
            this.chkSpeed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkSpeed.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSpeed.Location = new System.Drawing.Point(291, 36);
            this.chkSpeed.Name = "chkSpeed";
            this.chkSpeed.Size = new System.Drawing.Size(14, 14);
            this.chkSpeed.TabIndex = 0;
            this.chkSpeed.UseVisualStyleBackColor = true;
            this.chkSpeed.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkPrintOption
            // 
            this.chkPrintOption.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkPrintOption.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrintOption.Location = new System.Drawing.Point(117, 35);
            this.chkPrintOption.Name = "chkPrintOption";
            this.chkPrintOption.Size = new System.Drawing.Size(14, 16);
            this.chkPrintOption.TabIndex = 0;
            this.chkPrintOption.UseVisualStyleBackColor = true;
            this.chkPrintOption.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkMaterial
            // 
            this.chkMaterial.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkMaterial.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMaterial.Location = new System.Drawing.Point(291, 14);
            this.chkMaterial.Name = "chkMaterial";
            this.chkMaterial.Size = new System.Drawing.Size(14, 14);
            this.chkMaterial.TabIndex = 0;
            this.chkMaterial.UseVisualStyleBackColor = true;
            this.chkMaterial.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkTemperature
            // 
            this.chkTemperature.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkTemperature.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTemperature.Location = new System.Drawing.Point(117, 57);
            this.chkTemperature.Name = "chkTemperature";
            this.chkTemperature.Size = new System.Drawing.Size(14, 16);
            this.chkTemperature.TabIndex = 0;
            this.chkTemperature.UseVisualStyleBackColor = true;
            this.chkTemperature.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // lblDevice
            // 
            this.lblDevice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblDevice.Location = new System.Drawing.Point(10, 12);
            this.lblDevice.Margin = new System.Windows.Forms.Padding(0);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(104, 17);
            this.lblDevice.TabIndex = 1;
            this.lblDevice.Text = "Device";
            this.lblDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrintOption
            // 
            this.lblPrintOption.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblPrintOption.Location = new System.Drawing.Point(10, 32);
            this.lblPrintOption.Margin = new System.Windows.Forms.Padding(0);
            this.lblPrintOption.Name = "lblPrintOption";
            this.lblPrintOption.Size = new System.Drawing.Size(104, 22);
            this.lblPrintOption.TabIndex = 2;
            this.lblPrintOption.Text = "PrintOption";
            this.lblPrintOption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTemperature
            // 
            this.lblTemperature.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTemperature.Location = new System.Drawing.Point(10, 54);
            this.lblTemperature.Margin = new System.Windows.Forms.Padding(0);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(104, 22);
            this.lblTemperature.TabIndex = 3;
            this.lblTemperature.Text = "Temperature";
            this.lblTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaterial
            // 
            this.lblMaterial.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblMaterial.Location = new System.Drawing.Point(184, 12);
            this.lblMaterial.Margin = new System.Windows.Forms.Padding(0);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(104, 17);
            this.lblMaterial.TabIndex = 1;
            this.lblMaterial.Text = "Material";
            this.lblMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSpeed.Location = new System.Drawing.Point(184, 34);
            this.lblSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(104, 17);
            this.lblSpeed.TabIndex = 1;
            this.lblSpeed.Text = "Speed";
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSoftware
            // 
            this.lblSoftware.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSoftware.Location = new System.Drawing.Point(184, 56);
            this.lblSoftware.Margin = new System.Windows.Forms.Padding(0);
            this.lblSoftware.Name = "lblSoftware";
            this.lblSoftware.Size = new System.Drawing.Size(104, 17);
            this.lblSoftware.TabIndex = 1;
            this.lblSoftware.Text = "Software";
            this.lblSoftware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Image = null;
            this.btnCancel.Location = new System.Drawing.Point(222, 349);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(110, 20);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = null;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Image = null;
            this.btnOk.Location = new System.Drawing.Point(95, 349);
            this.btnOk.Name = "btnOk";
            this.btnOk.Selected = false;
            this.btnOk.Size = new System.Drawing.Size(110, 20);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = null;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // chkDetailedInformation
            // 
            this.chkDetailedInformation.AutoSize = true;
            this.chkDetailedInformation.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDetailedInformation.Location = new System.Drawing.Point(12, 146);
            this.chkDetailedInformation.Margin = new System.Windows.Forms.Padding(0);
            this.chkDetailedInformation.Name = "chkDetailedInformation";
            this.chkDetailedInformation.Size = new System.Drawing.Size(135, 16);
            this.chkDetailedInformation.TabIndex = 2;
            this.chkDetailedInformation.Text = "Detailed information";
            this.chkDetailedInformation.UseVisualStyleBackColor = true;
            this.chkDetailedInformation.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(10, 19);
            this.lblComment.Margin = new System.Windows.Forms.Padding(0);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(60, 12);
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = "Comment";
            // 
            // HyFrmReportSetting_DLP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 381);
            this.Controls.Add(this.pnlReportSettingBody);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmReportSetting_DLP";
            this.ShowIcon = false;
            this.Text = "Report setting";
            this.pnlReportSettingBody.ResumeLayout(false);
            this.pnlReportSettingBody.PerformLayout();
            this.pnlComment.ResumeLayout(false);
            this.pnlComment.PerformLayout();
            this.pnlDetailedInformation.ResumeLayout(false);
            this.tablePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlReportSettingBody;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.CheckBox chkTemperature;
        private System.Windows.Forms.CheckBox chkPrintOption;
        private System.Windows.Forms.CheckBox chkSoftware;
        private System.Windows.Forms.CheckBox chkSpeed;
        private System.Windows.Forms.CheckBox chkMaterial;
        private System.Windows.Forms.CheckBox chkDevice;
        private System.Windows.Forms.CheckBox chkDetailedInformation;
        private Ralrabex.UIs.UIComponents.HyImageButton btnCancel;
        private Ralrabex.UIs.UIComponents.HyImageButton btnOk;
        private System.Windows.Forms.TableLayoutPanel tablePanel;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.Label lblPrintOption;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.Panel pnlDetailedInformation;
        private System.Windows.Forms.Label lblMaterial;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Label lblSoftware;
        private System.Windows.Forms.Panel pnlComment;
    }
}
