namespace Ralrabex.UIs
{
    partial class HyFrmSupportEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyFrmSupportEditor));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbCreateMode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.rbSupportEditorSettingGhostGuide = new System.Windows.Forms.RadioButton();
            this.rbSupportEditorSettingAuto = new System.Windows.Forms.RadioButton();
            this.rbSupportEditorSettingSemiAuto = new System.Windows.Forms.RadioButton();
            this.rbSupportEditorSettingEveryware = new System.Windows.Forms.RadioButton();
            this.trSphereRadius = new System.Windows.Forms.TrackBar();
            this.lblSupportEditorSphereRadius = new System.Windows.Forms.Label();
            this.gbRegion = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.gbAutoSupportControl = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableTypeAuto = new System.Windows.Forms.TableLayoutPanel();
            this.lbStep1 = new System.Windows.Forms.Label();
            this.lbStep2 = new System.Windows.Forms.Label();
            this.picArrow = new System.Windows.Forms.PictureBox();
            this.tableTypeAuto2 = new System.Windows.Forms.TableLayoutPanel();
            this.lbSupportEditor_Range = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSupportRange = new System.Windows.Forms.ComboBox();
            this.MarginPanel = new System.Windows.Forms.Panel();
            this.MarginPanel2 = new System.Windows.Forms.Panel();
            this.MarginPanel3 = new System.Windows.Forms.Panel();
            this.btnClear = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.btnAutoMake = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.btnAutoGenerate = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.numFlatSpaing = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.m_SupportVisual = new Ralrabex.UIs.UIComponents.HySupportVisual();
            this.btnCreateMode = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.btnEditMode = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbCreateMode.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trSphereRadius)).BeginInit();
            this.gbRegion.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gbAutoSupportControl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableTypeAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picArrow)).BeginInit();
            this.tableTypeAuto2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFlatSpaing)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnCreateMode, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnEditMode, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(7, 7);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(308, 41);
            this.tableLayoutPanel1.TabIndex = 71;
            // 
            // gbCreateMode
            // 
            this.gbCreateMode.BackColor = System.Drawing.Color.Transparent;
            this.gbCreateMode.Controls.Add(this.tableLayoutPanel2);
            this.gbCreateMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbCreateMode.ForeColor = System.Drawing.Color.White;
            this.gbCreateMode.Location = new System.Drawing.Point(7, 64);
            this.gbCreateMode.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbCreateMode.Name = "gbCreateMode";
            this.gbCreateMode.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbCreateMode.Size = new System.Drawing.Size(308, 127);
            this.gbCreateMode.TabIndex = 72;
            this.gbCreateMode.TabStop = false;
            this.gbCreateMode.Text = "Type";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.Controls.Add(this.rbSupportEditorSettingGhostGuide, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbSupportEditorSettingAuto, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.rbSupportEditorSettingSemiAuto, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.rbSupportEditorSettingEveryware, 1, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 16);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(304, 109);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // rbSupportEditorSettingGhostGuide
            // 
            this.rbSupportEditorSettingGhostGuide.AutoSize = true;
            this.rbSupportEditorSettingGhostGuide.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbSupportEditorSettingGhostGuide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbSupportEditorSettingGhostGuide.Location = new System.Drawing.Point(29, 1);
            this.rbSupportEditorSettingGhostGuide.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.rbSupportEditorSettingGhostGuide.Name = "rbSupportEditorSettingGhostGuide";
            this.rbSupportEditorSettingGhostGuide.Size = new System.Drawing.Size(246, 24);
            this.rbSupportEditorSettingGhostGuide.TabIndex = 0;
            this.rbSupportEditorSettingGhostGuide.Tag = "0";
            this.rbSupportEditorSettingGhostGuide.Text = "Ghost Guide";
            this.rbSupportEditorSettingGhostGuide.UseVisualStyleBackColor = true;
            // 
            // rbSupportEditorSettingAuto
            // 
            this.rbSupportEditorSettingAuto.AutoSize = true;
            this.rbSupportEditorSettingAuto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbSupportEditorSettingAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbSupportEditorSettingAuto.Location = new System.Drawing.Point(29, 79);
            this.rbSupportEditorSettingAuto.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.rbSupportEditorSettingAuto.Name = "rbSupportEditorSettingAuto";
            this.rbSupportEditorSettingAuto.Size = new System.Drawing.Size(246, 24);
            this.rbSupportEditorSettingAuto.TabIndex = 5;
            this.rbSupportEditorSettingAuto.Tag = "3";
            this.rbSupportEditorSettingAuto.Text = "Auto";
            this.rbSupportEditorSettingAuto.UseVisualStyleBackColor = true;
            // 
            // rbSupportEditorSettingSemiAuto
            // 
            this.rbSupportEditorSettingSemiAuto.AutoSize = true;
            this.rbSupportEditorSettingSemiAuto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbSupportEditorSettingSemiAuto.Checked = true;
            this.rbSupportEditorSettingSemiAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbSupportEditorSettingSemiAuto.Location = new System.Drawing.Point(29, 27);
            this.rbSupportEditorSettingSemiAuto.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.rbSupportEditorSettingSemiAuto.Name = "rbSupportEditorSettingSemiAuto";
            this.rbSupportEditorSettingSemiAuto.Size = new System.Drawing.Size(246, 24);
            this.rbSupportEditorSettingSemiAuto.TabIndex = 1;
            this.rbSupportEditorSettingSemiAuto.TabStop = true;
            this.rbSupportEditorSettingSemiAuto.Tag = "1";
            this.rbSupportEditorSettingSemiAuto.Text = "Semi Auto";
            this.rbSupportEditorSettingSemiAuto.UseVisualStyleBackColor = true;
            // 
            // rbSupportEditorSettingEveryware
            // 
            this.rbSupportEditorSettingEveryware.AutoSize = true;
            this.rbSupportEditorSettingEveryware.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbSupportEditorSettingEveryware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbSupportEditorSettingEveryware.Location = new System.Drawing.Point(29, 53);
            this.rbSupportEditorSettingEveryware.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.rbSupportEditorSettingEveryware.Name = "rbSupportEditorSettingEveryware";
            this.rbSupportEditorSettingEveryware.Size = new System.Drawing.Size(246, 24);
            this.rbSupportEditorSettingEveryware.TabIndex = 2;
            this.rbSupportEditorSettingEveryware.Tag = "2";
            this.rbSupportEditorSettingEveryware.Text = "Everywhere";
            this.rbSupportEditorSettingEveryware.UseVisualStyleBackColor = true;
            // 
            // trSphereRadius
            // 
            this.trSphereRadius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trSphereRadius.BackColor = System.Drawing.Color.Black;
            this.trSphereRadius.Location = new System.Drawing.Point(125, 12);
            this.trSphereRadius.Margin = new System.Windows.Forms.Padding(1, 12, 1, 1);
            this.trSphereRadius.Maximum = 20;
            this.trSphereRadius.Minimum = 1;
            this.trSphereRadius.Name = "trSphereRadius";
            this.trSphereRadius.Size = new System.Drawing.Size(178, 29);
            this.trSphereRadius.TabIndex = 1;
            this.trSphereRadius.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trSphereRadius.Value = 10;
            // 
            // lblSupportEditorSphereRadius
            // 
            this.lblSupportEditorSphereRadius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSupportEditorSphereRadius.AutoSize = true;
            this.lblSupportEditorSphereRadius.Location = new System.Drawing.Point(1, 15);
            this.lblSupportEditorSphereRadius.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.lblSupportEditorSphereRadius.Name = "lblSupportEditorSphereRadius";
            this.lblSupportEditorSphereRadius.Size = new System.Drawing.Size(122, 12);
            this.lblSupportEditorSphereRadius.TabIndex = 2;
            this.lblSupportEditorSphereRadius.Text = "Sphere Radius";
            this.lblSupportEditorSphereRadius.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbRegion
            // 
            this.gbRegion.Controls.Add(this.tableLayoutPanel4);
            this.gbRegion.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbRegion.ForeColor = System.Drawing.SystemColors.Control;
            this.gbRegion.Location = new System.Drawing.Point(7, 550);
            this.gbRegion.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbRegion.Name = "gbRegion";
            this.gbRegion.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbRegion.Size = new System.Drawing.Size(308, 60);
            this.gbRegion.TabIndex = 79;
            this.gbRegion.TabStop = false;
            this.gbRegion.Text = "Research Region";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.lblSupportEditorSphereRadius, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.trSphereRadius, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(2, 16);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(304, 42);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // gbAutoSupportControl
            // 
            this.gbAutoSupportControl.BackColor = System.Drawing.Color.Transparent;
            this.gbAutoSupportControl.Controls.Add(this.panel1);
            this.gbAutoSupportControl.Controls.Add(this.tableTypeAuto2);
            this.gbAutoSupportControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAutoSupportControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbAutoSupportControl.ForeColor = System.Drawing.Color.White;
            this.gbAutoSupportControl.Location = new System.Drawing.Point(7, 610);
            this.gbAutoSupportControl.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.gbAutoSupportControl.Name = "gbAutoSupportControl";
            this.gbAutoSupportControl.Padding = new System.Windows.Forms.Padding(13, 9, 13, 17);
            this.gbAutoSupportControl.Size = new System.Drawing.Size(308, 225);
            this.gbAutoSupportControl.TabIndex = 80;
            this.gbAutoSupportControl.TabStop = false;
            this.gbAutoSupportControl.Text = "Auto Support Control";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tableTypeAuto);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(13, 90);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(282, 118);
            this.panel1.TabIndex = 73;
            // 
            // tableTypeAuto
            // 
            this.tableTypeAuto.ColumnCount = 5;
            this.tableTypeAuto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableTypeAuto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.7597F));
            this.tableTypeAuto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.24031F));
            this.tableTypeAuto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.75968F));
            this.tableTypeAuto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.24031F));
            this.tableTypeAuto.Controls.Add(this.btnClear, 3, 3);
            this.tableTypeAuto.Controls.Add(this.lbStep1, 1, 1);
            this.tableTypeAuto.Controls.Add(this.lbStep2, 3, 1);
            this.tableTypeAuto.Controls.Add(this.btnAutoMake, 3, 2);
            this.tableTypeAuto.Controls.Add(this.btnAutoGenerate, 1, 2);
            this.tableTypeAuto.Controls.Add(this.picArrow, 2, 2);
            this.tableTypeAuto.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableTypeAuto.Location = new System.Drawing.Point(0, 0);
            this.tableTypeAuto.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.tableTypeAuto.Name = "tableTypeAuto";
            this.tableTypeAuto.RowCount = 5;
            this.tableTypeAuto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableTypeAuto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableTypeAuto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTypeAuto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTypeAuto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableTypeAuto.Size = new System.Drawing.Size(280, 118);
            this.tableTypeAuto.TabIndex = 72;
            // 
            // lbStep1
            // 
            this.lbStep1.AutoSize = true;
            this.lbStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbStep1.ForeColor = System.Drawing.Color.White;
            this.lbStep1.Location = new System.Drawing.Point(19, 8);
            this.lbStep1.Name = "lbStep1";
            this.lbStep1.Size = new System.Drawing.Size(96, 27);
            this.lbStep1.TabIndex = 84;
            this.lbStep1.Tag = "";
            this.lbStep1.Text = "Step.1";
            this.lbStep1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbStep2
            // 
            this.lbStep2.AutoSize = true;
            this.lbStep2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbStep2.ForeColor = System.Drawing.Color.White;
            this.lbStep2.Location = new System.Drawing.Point(150, 8);
            this.lbStep2.Name = "lbStep2";
            this.lbStep2.Size = new System.Drawing.Size(96, 27);
            this.lbStep2.TabIndex = 85;
            this.lbStep2.Tag = "";
            this.lbStep2.Text = "Step.2";
            this.lbStep2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picArrow
            // 
            this.picArrow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picArrow.Location = new System.Drawing.Point(119, 36);
            this.picArrow.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.picArrow.Name = "picArrow";
            this.picArrow.Size = new System.Drawing.Size(27, 34);
            this.picArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picArrow.TabIndex = 86;
            this.picArrow.TabStop = false;
            // 
            // tableTypeAuto2
            // 
            this.tableTypeAuto2.ColumnCount = 4;
            this.tableTypeAuto2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableTypeAuto2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableTypeAuto2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.tableTypeAuto2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableTypeAuto2.Controls.Add(this.lbSupportEditor_Range, 1, 1);
            this.tableTypeAuto2.Controls.Add(this.label2, 1, 0);
            this.tableTypeAuto2.Controls.Add(this.cmbSupportRange, 2, 1);
            this.tableTypeAuto2.Controls.Add(this.numFlatSpaing, 2, 0);
            this.tableTypeAuto2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableTypeAuto2.Location = new System.Drawing.Point(13, 23);
            this.tableTypeAuto2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tableTypeAuto2.Name = "tableTypeAuto2";
            this.tableTypeAuto2.RowCount = 3;
            this.tableTypeAuto2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTypeAuto2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTypeAuto2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableTypeAuto2.Size = new System.Drawing.Size(282, 67);
            this.tableTypeAuto2.TabIndex = 71;
            // 
            // lbSupportEditor_Range
            // 
            this.lbSupportEditor_Range.AutoSize = true;
            this.lbSupportEditor_Range.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSupportEditor_Range.ForeColor = System.Drawing.Color.White;
            this.lbSupportEditor_Range.Location = new System.Drawing.Point(18, 32);
            this.lbSupportEditor_Range.Name = "lbSupportEditor_Range";
            this.lbSupportEditor_Range.Size = new System.Drawing.Size(120, 32);
            this.lbSupportEditor_Range.TabIndex = 81;
            this.lbSupportEditor_Range.Tag = "";
            this.lbSupportEditor_Range.Text = "Range";
            this.lbSupportEditor_Range.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(18, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 32);
            this.label2.TabIndex = 79;
            this.label2.Tag = "";
            this.label2.Text = "Minimum Flat Spacing";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbSupportRange
            // 
            this.cmbSupportRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSupportRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSupportRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.cmbSupportRange.FormattingEnabled = true;
            this.cmbSupportRange.Items.AddRange(new object[] {
            "Touch Plate",
            "Everywhere"});
            this.cmbSupportRange.Location = new System.Drawing.Point(143, 35);
            this.cmbSupportRange.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmbSupportRange.Name = "cmbSupportRange";
            this.cmbSupportRange.Size = new System.Drawing.Size(122, 20);
            this.cmbSupportRange.TabIndex = 82;
            // 
            // MarginPanel
            // 
            this.MarginPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MarginPanel.Location = new System.Drawing.Point(7, 48);
            this.MarginPanel.Name = "MarginPanel";
            this.MarginPanel.Size = new System.Drawing.Size(308, 16);
            this.MarginPanel.TabIndex = 81;
            // 
            // MarginPanel2
            // 
            this.MarginPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.MarginPanel2.Location = new System.Drawing.Point(7, 191);
            this.MarginPanel2.Name = "MarginPanel2";
            this.MarginPanel2.Size = new System.Drawing.Size(308, 13);
            this.MarginPanel2.TabIndex = 82;
            // 
            // MarginPanel3
            // 
            this.MarginPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.MarginPanel3.Location = new System.Drawing.Point(7, 537);
            this.MarginPanel3.Name = "MarginPanel3";
            this.MarginPanel3.Size = new System.Drawing.Size(308, 13);
            this.MarginPanel3.TabIndex = 83;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClear.ForeColor = System.Drawing.Color.Black;
            this.btnClear.Image = null;
            this.btnClear.Location = new System.Drawing.Point(150, 74);
            this.btnClear.Name = "btnClear";
            this.btnClear.Selected = false;
            this.btnClear.Size = new System.Drawing.Size(96, 30);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "Clear";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClear.ToggleButton = false;
            // 
            // btnAutoMake
            // 
            this.btnAutoMake.BackColor = System.Drawing.Color.Transparent;
            this.btnAutoMake.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAutoMake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAutoMake.ForeColor = System.Drawing.Color.Black;
            this.btnAutoMake.Image = null;
            this.btnAutoMake.Location = new System.Drawing.Point(150, 38);
            this.btnAutoMake.Name = "btnAutoMake";
            this.btnAutoMake.Selected = false;
            this.btnAutoMake.Size = new System.Drawing.Size(96, 30);
            this.btnAutoMake.TabIndex = 4;
            this.btnAutoMake.Text = "Make";
            this.btnAutoMake.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAutoMake.ToggleButton = false;
            // 
            // btnAutoGenerate
            // 
            this.btnAutoGenerate.BackColor = System.Drawing.Color.Transparent;
            this.btnAutoGenerate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAutoGenerate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAutoGenerate.ForeColor = System.Drawing.Color.Black;
            this.btnAutoGenerate.Image = null;
            this.btnAutoGenerate.Location = new System.Drawing.Point(19, 38);
            this.btnAutoGenerate.Name = "btnAutoGenerate";
            this.btnAutoGenerate.Selected = false;
            this.btnAutoGenerate.Size = new System.Drawing.Size(96, 30);
            this.btnAutoGenerate.TabIndex = 3;
            this.btnAutoGenerate.Text = "Generate";
            this.btnAutoGenerate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAutoGenerate.ToggleButton = false;
            // 
            // numFlatSpaing
            // 
            this.numFlatSpaing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.numFlatSpaing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numFlatSpaing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.numFlatSpaing.Location = new System.Drawing.Point(143, 2);
            this.numFlatSpaing.Margin = new System.Windows.Forms.Padding(2);
            this.numFlatSpaing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFlatSpaing.Name = "numFlatSpaing";
            this.numFlatSpaing.Size = new System.Drawing.Size(122, 21);
            this.numFlatSpaing.TabIndex = 83;
            this.numFlatSpaing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numFlatSpaing.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // m_SupportVisual
            // 
            this.m_SupportVisual.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.m_SupportVisual.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_SupportVisual.Font = new System.Drawing.Font("굴림", 9F);
            this.m_SupportVisual.Location = new System.Drawing.Point(7, 204);
            this.m_SupportVisual.Margin = new System.Windows.Forms.Padding(1);
            this.m_SupportVisual.Name = "m_SupportVisual";
            this.m_SupportVisual.Size = new System.Drawing.Size(308, 333);
            this.m_SupportVisual.TabIndex = 78;
            // 
            // btnCreateMode
            // 
            this.btnCreateMode.BackColor = System.Drawing.Color.Transparent;
            this.btnCreateMode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCreateMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCreateMode.Image = null;
            this.btnCreateMode.Location = new System.Drawing.Point(2, 2);
            this.btnCreateMode.Margin = new System.Windows.Forms.Padding(2);
            this.btnCreateMode.Name = "btnCreateMode";
            this.btnCreateMode.Selected = true;
            this.btnCreateMode.Size = new System.Drawing.Size(150, 37);
            this.btnCreateMode.TabIndex = 0;
            this.btnCreateMode.Text = "Create Mode";
            this.btnCreateMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCreateMode.ToggleButton = false;
            this.btnCreateMode.Click += new System.EventHandler(this.OnCreateModeClick);
            // 
            // btnEditMode
            // 
            this.btnEditMode.BackColor = System.Drawing.Color.Transparent;
            this.btnEditMode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEditMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnEditMode.Image = null;
            this.btnEditMode.Location = new System.Drawing.Point(156, 2);
            this.btnEditMode.Margin = new System.Windows.Forms.Padding(2);
            this.btnEditMode.Name = "btnEditMode";
            this.btnEditMode.Selected = false;
            this.btnEditMode.Size = new System.Drawing.Size(150, 37);
            this.btnEditMode.TabIndex = 1;
            this.btnEditMode.Text = "Edit Mode";
            this.btnEditMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEditMode.ToggleButton = false;
            this.btnEditMode.Click += new System.EventHandler(this.OnEditModeClick);
            // 
            // HyFrmSupportEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(339, 707);
            this.Controls.Add(this.gbAutoSupportControl);
            this.Controls.Add(this.gbRegion);
            this.Controls.Add(this.MarginPanel3);
            this.Controls.Add(this.m_SupportVisual);
            this.Controls.Add(this.MarginPanel2);
            this.Controls.Add(this.gbCreateMode);
            this.Controls.Add(this.MarginPanel);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DockAreas = ((Velvovik.WinFormsUI.Docking.DockAreas)(((Velvovik.WinFormsUI.Docking.DockAreas.Float | Velvovik.WinFormsUI.Docking.DockAreas.DockLeft) 
            | Velvovik.WinFormsUI.Docking.DockAreas.DockRight)));
            this.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(312, 280);
            this.Name = "HyFrmSupportEditor";
            this.Padding = new System.Windows.Forms.Padding(7, 7, 7, 7);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Support Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HyFrmSupportEditor_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            this.Shown += new System.EventHandler(this.OnShown);
            this.VisibleChanged += new System.EventHandler(this.HyFrmSupportEditor_VisibleChanged);
            this.Resize += new System.EventHandler(this.OnResize);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbCreateMode.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trSphereRadius)).EndInit();
            this.gbRegion.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gbAutoSupportControl.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableTypeAuto.ResumeLayout(false);
            this.tableTypeAuto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picArrow)).EndInit();
            this.tableTypeAuto2.ResumeLayout(false);
            this.tableTypeAuto2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFlatSpaing)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Ralrabex.UIs.UIComponents.HyImageButton btnCreateMode;
        private Ralrabex.UIs.UIComponents.HyImageButton btnEditMode;
        private System.Windows.Forms.GroupBox gbCreateMode;
        private System.Windows.Forms.RadioButton rbSupportEditorSettingAuto;
        private System.Windows.Forms.RadioButton rbSupportEditorSettingEveryware;
        private System.Windows.Forms.RadioButton rbSupportEditorSettingSemiAuto;
        private System.Windows.Forms.RadioButton rbSupportEditorSettingGhostGuide;
        private System.Windows.Forms.TrackBar trSphereRadius;
        private System.Windows.Forms.Label lblSupportEditorSphereRadius;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Ralrabex.UIs.UIComponents.HySupportVisual m_SupportVisual;
        private System.Windows.Forms.GroupBox gbRegion;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.GroupBox gbAutoSupportControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableTypeAuto;
        private Ralrabex.UIs.UIComponents.HyImageButton btnClear;
        private System.Windows.Forms.Label lbStep1;
        private System.Windows.Forms.Label lbStep2;
        private Ralrabex.UIs.UIComponents.HyImageButton btnAutoMake;
        private Ralrabex.UIs.UIComponents.HyImageButton btnAutoGenerate;
        private System.Windows.Forms.PictureBox picArrow;
        private System.Windows.Forms.TableLayoutPanel tableTypeAuto2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbSupportRange;
        private Ralrabex.UIs.UIComponents.HyNumericUpDown numFlatSpaing;
        private System.Windows.Forms.Panel MarginPanel;
        private System.Windows.Forms.Panel MarginPanel2;
        private System.Windows.Forms.Panel MarginPanel3;
        private System.Windows.Forms.Label lbSupportEditor_Range;
    }
}
