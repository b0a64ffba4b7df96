namespace Ralrabex.UIs
{
    partial class HyFrmReportSetting_FDM
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.pnlReportSettingBody = new System.Windows.Forms.Panel();
            this.pnlComment = new System.Windows.Forms.Panel();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.pnlDetailedInformation = new System.Windows.Forms.Panel();
            this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkSoftware = new System.Windows.Forms.CheckBox();
            this.chkInfill = new System.Windows.Forms.CheckBox();
            this.chkCool = new System.Windows.Forms.CheckBox();
            this.chkFilament = new System.Windows.Forms.CheckBox();
            this.chkFixModel = new System.Windows.Forms.CheckBox();
            this.chkSupport = new System.Windows.Forms.CheckBox();
            this.chkSpeed = new System.Windows.Forms.CheckBox();
            this.chkTemperature = new System.Windows.Forms.CheckBox();
            this.chkRetraction = new System.Windows.Forms.CheckBox();
            this.chkBaseStructure = new System.Windows.Forms.CheckBox();
            this.chkQuality = new System.Windows.Forms.CheckBox();
            this.lblFilament = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.lblQuality = new System.Windows.Forms.Label();
            this.lblBaseStructure = new System.Windows.Forms.Label();
            this.lblSupport = new System.Windows.Forms.Label();
            this.lblInfill = new System.Windows.Forms.Label();
            this.lblRetraction = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.lblFixModel = new System.Windows.Forms.Label();
            this.lblCool = new System.Windows.Forms.Label();
            this.lblSoftware = new System.Windows.Forms.Label();
            this.chkDetailedInformation = new System.Windows.Forms.CheckBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.btnCancel = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.btnOk = new Ralrabex.UIs.UIComponents.HyImageButton();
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
            this.pnlReportSettingBody.Size = new System.Drawing.Size(499, 572);
            this.pnlReportSettingBody.TabIndex = 1;
            // 
            // pnlComment
            // 
            this.pnlComment.Controls.Add(this.tbComment);
            this.pnlComment.Location = new System.Drawing.Point(17, 51);
            this.pnlComment.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlComment.Name = "pnlComment";
            this.pnlComment.Padding = new System.Windows.Forms.Padding(14, 15, 14, 15);
            this.pnlComment.Size = new System.Drawing.Size(457, 146);
            this.pnlComment.TabIndex = 7;
            // 
            // tbComment
            // 
            this.tbComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbComment.Location = new System.Drawing.Point(14, 15);
            this.tbComment.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(429, 116);
            this.tbComment.TabIndex = 1;
            this.tbComment.TextChanged += new System.EventHandler(this.tbComment_TextChanged);
            // 
            // pnlDetailedInformation
            // 
            this.pnlDetailedInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDetailedInformation.Controls.Add(this.tablePanel);
            this.pnlDetailedInformation.Location = new System.Drawing.Point(17, 258);
            this.pnlDetailedInformation.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDetailedInformation.Name = "pnlDetailedInformation";
            this.pnlDetailedInformation.Size = new System.Drawing.Size(456, 238);
            this.pnlDetailedInformation.TabIndex = 6;
            // 
            // tablePanel
            // 
            this.tablePanel.ColumnCount = 7;
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tablePanel.Controls.Add(this.chkSoftware, 5, 5);
            this.tablePanel.Controls.Add(this.chkInfill, 2, 6);
            this.tablePanel.Controls.Add(this.chkCool, 5, 4);
            this.tablePanel.Controls.Add(this.chkFilament, 2, 1);
            this.tablePanel.Controls.Add(this.chkFixModel, 5, 3);
            this.tablePanel.Controls.Add(this.chkSupport, 2, 5);
            this.tablePanel.Controls.Add(this.chkSpeed, 5, 2);
            this.tablePanel.Controls.Add(this.chkTemperature, 2, 2);
            this.tablePanel.Controls.Add(this.chkRetraction, 5, 1);
            this.tablePanel.Controls.Add(this.chkBaseStructure, 2, 4);
            this.tablePanel.Controls.Add(this.chkQuality, 2, 3);
            this.tablePanel.Controls.Add(this.lblFilament, 1, 1);
            this.tablePanel.Controls.Add(this.lblTemperature, 1, 2);
            this.tablePanel.Controls.Add(this.lblQuality, 1, 3);
            this.tablePanel.Controls.Add(this.lblBaseStructure, 1, 4);
            this.tablePanel.Controls.Add(this.lblSupport, 1, 5);
            this.tablePanel.Controls.Add(this.lblInfill, 1, 6);
            this.tablePanel.Controls.Add(this.lblRetraction, 4, 1);
            this.tablePanel.Controls.Add(this.lblSpeed, 4, 2);
            this.tablePanel.Controls.Add(this.lblFixModel, 4, 3);
            this.tablePanel.Controls.Add(this.lblCool, 4, 4);
            this.tablePanel.Controls.Add(this.lblSoftware, 4, 5);
            this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel.Location = new System.Drawing.Point(0, 0);
            this.tablePanel.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.RowCount = 8;
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tablePanel.Size = new System.Drawing.Size(454, 236);
            this.tablePanel.TabIndex = 5;
            // 
            // chkSoftware
            // 
            this.chkSoftware.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSoftware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSoftware.Location = new System.Drawing.Point(408, 155);
            this.chkSoftware.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkSoftware.Name = "chkSoftware";
            this.chkSoftware.Size = new System.Drawing.Size(27, 26);
            this.chkSoftware.TabIndex = 0;
            this.chkSoftware.UseVisualStyleBackColor = true;
            this.chkSoftware.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkInfill
            // 
            this.chkInfill.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInfill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkInfill.Location = new System.Drawing.Point(160, 189);
            this.chkInfill.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkInfill.Name = "chkInfill";
            this.chkInfill.Size = new System.Drawing.Size(27, 26);
            this.chkInfill.TabIndex = 0;
            this.chkInfill.UseVisualStyleBackColor = true;
            this.chkInfill.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkCool
            // 
            this.chkCool.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkCool.Location = new System.Drawing.Point(408, 121);
            this.chkCool.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkCool.Name = "chkCool";
            this.chkCool.Size = new System.Drawing.Size(27, 26);
            this.chkCool.TabIndex = 0;
            this.chkCool.UseVisualStyleBackColor = true;
            this.chkCool.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkFilament
            // 
            this.chkFilament.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFilament.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkFilament.Location = new System.Drawing.Point(160, 19);
            this.chkFilament.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkFilament.Name = "chkFilament";
            this.chkFilament.Size = new System.Drawing.Size(27, 26);
            this.chkFilament.TabIndex = 0;
            this.chkFilament.UseVisualStyleBackColor = true;
            this.chkFilament.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkFixModel
            // 
            this.chkFixModel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFixModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkFixModel.Location = new System.Drawing.Point(408, 87);
            this.chkFixModel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkFixModel.Name = "chkFixModel";
            this.chkFixModel.Size = new System.Drawing.Size(27, 26);
            this.chkFixModel.TabIndex = 0;
            this.chkFixModel.UseVisualStyleBackColor = true;
            this.chkFixModel.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkSupport
            // 
            this.chkSupport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSupport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSupport.Location = new System.Drawing.Point(160, 155);
            this.chkSupport.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkSupport.Name = "chkSupport";
            this.chkSupport.Size = new System.Drawing.Size(27, 26);
            this.chkSupport.TabIndex = 0;
            this.chkSupport.UseVisualStyleBackColor = true;
            this.chkSupport.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkSpeed
            // 
            this.chkSpeed.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSpeed.Location = new System.Drawing.Point(408, 53);
            this.chkSpeed.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkSpeed.Name = "chkSpeed";
            this.chkSpeed.Size = new System.Drawing.Size(27, 26);
            this.chkSpeed.TabIndex = 0;
            this.chkSpeed.UseVisualStyleBackColor = true;
            this.chkSpeed.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkTemperature
            // 
            this.chkTemperature.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkTemperature.Location = new System.Drawing.Point(160, 53);
            this.chkTemperature.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkTemperature.Name = "chkTemperature";
            this.chkTemperature.Size = new System.Drawing.Size(27, 26);
            this.chkTemperature.TabIndex = 0;
            this.chkTemperature.UseVisualStyleBackColor = true;
            this.chkTemperature.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkRetraction
            // 
            this.chkRetraction.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRetraction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkRetraction.Location = new System.Drawing.Point(408, 19);
            this.chkRetraction.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkRetraction.Name = "chkRetraction";
            this.chkRetraction.Size = new System.Drawing.Size(27, 26);
            this.chkRetraction.TabIndex = 0;
            this.chkRetraction.UseVisualStyleBackColor = true;
            this.chkRetraction.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkBaseStructure
            // 
            this.chkBaseStructure.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBaseStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkBaseStructure.Location = new System.Drawing.Point(160, 121);
            this.chkBaseStructure.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkBaseStructure.Name = "chkBaseStructure";
            this.chkBaseStructure.Size = new System.Drawing.Size(27, 26);
            this.chkBaseStructure.TabIndex = 0;
            this.chkBaseStructure.UseVisualStyleBackColor = true;
            this.chkBaseStructure.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkQuality
            // 
            this.chkQuality.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkQuality.Location = new System.Drawing.Point(160, 87);
            this.chkQuality.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkQuality.Name = "chkQuality";
            this.chkQuality.Size = new System.Drawing.Size(27, 26);
            this.chkQuality.TabIndex = 0;
            this.chkQuality.UseVisualStyleBackColor = true;
            this.chkQuality.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // lblFilament
            // 
            this.lblFilament.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFilament.Location = new System.Drawing.Point(14, 19);
            this.lblFilament.Margin = new System.Windows.Forms.Padding(0);
            this.lblFilament.Name = "lblFilament";
            this.lblFilament.Size = new System.Drawing.Size(142, 26);
            this.lblFilament.TabIndex = 1;
            this.lblFilament.Text = "Filament";
            this.lblFilament.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTemperature
            // 
            this.lblTemperature.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTemperature.Location = new System.Drawing.Point(14, 49);
            this.lblTemperature.Margin = new System.Windows.Forms.Padding(0);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(142, 33);
            this.lblTemperature.TabIndex = 2;
            this.lblTemperature.Text = "Temperature";
            this.lblTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQuality
            // 
            this.lblQuality.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblQuality.Location = new System.Drawing.Point(14, 83);
            this.lblQuality.Margin = new System.Windows.Forms.Padding(0);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Size = new System.Drawing.Size(142, 33);
            this.lblQuality.TabIndex = 3;
            this.lblQuality.Text = "Quality";
            this.lblQuality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBaseStructure
            // 
            this.lblBaseStructure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblBaseStructure.Location = new System.Drawing.Point(14, 117);
            this.lblBaseStructure.Margin = new System.Windows.Forms.Padding(0);
            this.lblBaseStructure.Name = "lblBaseStructure";
            this.lblBaseStructure.Size = new System.Drawing.Size(142, 33);
            this.lblBaseStructure.TabIndex = 4;
            this.lblBaseStructure.Text = "Base structure";
            this.lblBaseStructure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSupport
            // 
            this.lblSupport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSupport.Location = new System.Drawing.Point(14, 151);
            this.lblSupport.Margin = new System.Windows.Forms.Padding(0);
            this.lblSupport.Name = "lblSupport";
            this.lblSupport.Size = new System.Drawing.Size(142, 33);
            this.lblSupport.TabIndex = 5;
            this.lblSupport.Text = "Support";
            this.lblSupport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInfill
            // 
            this.lblInfill.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblInfill.Location = new System.Drawing.Point(14, 185);
            this.lblInfill.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfill.Name = "lblInfill";
            this.lblInfill.Size = new System.Drawing.Size(142, 33);
            this.lblInfill.TabIndex = 6;
            this.lblInfill.Text = "Infill";
            this.lblInfill.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRetraction
            // 
            this.lblRetraction.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRetraction.Location = new System.Drawing.Point(262, 19);
            this.lblRetraction.Margin = new System.Windows.Forms.Padding(0);
            this.lblRetraction.Name = "lblRetraction";
            this.lblRetraction.Size = new System.Drawing.Size(142, 26);
            this.lblRetraction.TabIndex = 1;
            this.lblRetraction.Text = "Retraction";
            this.lblRetraction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSpeed.Location = new System.Drawing.Point(262, 53);
            this.lblSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(142, 26);
            this.lblSpeed.TabIndex = 1;
            this.lblSpeed.Text = "Speed";
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFixModel
            // 
            this.lblFixModel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFixModel.Location = new System.Drawing.Point(262, 87);
            this.lblFixModel.Margin = new System.Windows.Forms.Padding(0);
            this.lblFixModel.Name = "lblFixModel";
            this.lblFixModel.Size = new System.Drawing.Size(142, 26);
            this.lblFixModel.TabIndex = 1;
            this.lblFixModel.Text = "Fix model";
            this.lblFixModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCool
            // 
            this.lblCool.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCool.Location = new System.Drawing.Point(262, 121);
            this.lblCool.Margin = new System.Windows.Forms.Padding(0);
            this.lblCool.Name = "lblCool";
            this.lblCool.Size = new System.Drawing.Size(142, 26);
            this.lblCool.TabIndex = 1;
            this.lblCool.Text = "Cool";
            this.lblCool.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSoftware
            // 
            this.lblSoftware.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSoftware.Location = new System.Drawing.Point(262, 155);
            this.lblSoftware.Margin = new System.Windows.Forms.Padding(0);
            this.lblSoftware.Name = "lblSoftware";
            this.lblSoftware.Size = new System.Drawing.Size(142, 26);
            this.lblSoftware.TabIndex = 1;
            this.lblSoftware.Text = "Software";
            this.lblSoftware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDetailedInformation
            // 
            this.chkDetailedInformation.AutoSize = true;
            this.chkDetailedInformation.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDetailedInformation.Location = new System.Drawing.Point(17, 219);
            this.chkDetailedInformation.Margin = new System.Windows.Forms.Padding(0);
            this.chkDetailedInformation.Name = "chkDetailedInformation";
            this.chkDetailedInformation.Size = new System.Drawing.Size(191, 22);
            this.chkDetailedInformation.TabIndex = 2;
            this.chkDetailedInformation.Text = "Detailed information";
            this.chkDetailedInformation.UseVisualStyleBackColor = true;
            this.chkDetailedInformation.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(14, 28);
            this.lblComment.Margin = new System.Windows.Forms.Padding(0);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(86, 18);
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = "Comment";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Image = null;
            this.btnCancel.Location = new System.Drawing.Point(317, 524);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(157, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = null;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ToggleButton = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Image = null;
            this.btnOk.Location = new System.Drawing.Point(136, 524);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Selected = false;
            this.btnOk.Size = new System.Drawing.Size(157, 30);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = null;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.ToggleButton = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // HyFrmReportSetting_FDM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 572);
            this.Controls.Add(this.pnlReportSettingBody);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmReportSetting_FDM";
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
        #endregion

        private System.Windows.Forms.Panel pnlReportSettingBody;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.CheckBox chkInfill;
        private System.Windows.Forms.CheckBox chkSupport;
        private System.Windows.Forms.CheckBox chkBaseStructure;
        private System.Windows.Forms.CheckBox chkQuality;
        private System.Windows.Forms.CheckBox chkTemperature;
        private System.Windows.Forms.CheckBox chkSoftware;
        private System.Windows.Forms.CheckBox chkCool;
        private System.Windows.Forms.CheckBox chkFixModel;
        private System.Windows.Forms.CheckBox chkSpeed;
        private System.Windows.Forms.CheckBox chkRetraction;
        private System.Windows.Forms.CheckBox chkFilament;
        private System.Windows.Forms.CheckBox chkDetailedInformation;
        private Ralrabex.UIs.UIComponents.HyImageButton btnCancel;
        private Ralrabex.UIs.UIComponents.HyImageButton btnOk;
        private System.Windows.Forms.TableLayoutPanel tablePanel;
        private System.Windows.Forms.Label lblFilament;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.Label lblQuality;
        private System.Windows.Forms.Label lblBaseStructure;
        private System.Windows.Forms.Label lblSupport;
        private System.Windows.Forms.Label lblInfill;
        private System.Windows.Forms.Panel pnlDetailedInformation;
        private System.Windows.Forms.Label lblRetraction;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Label lblFixModel;
        private System.Windows.Forms.Label lblCool;
        private System.Windows.Forms.Label lblSoftware;
        private System.Windows.Forms.Panel pnlComment;
    }
}
