namespace Ralrabex.UIs.UIComponents
{
    partial class HyTransformProperty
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
            this.m_Content = new System.Windows.Forms.Panel();
            this.TransformTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.chkTransformPrimeTower = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.chkTransformSnap = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.chkTransformLandable = new System.Windows.Forms.CheckBox();
            this.btnTransformLand = new HyImageButton();
            this.lblTransformScale = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblTrasformPosition = new System.Windows.Forms.Label();
            this.lblTransformRotation = new System.Windows.Forms.Label();
            this.lblTransformSize = new System.Windows.Forms.Label();
            this.udPosition_X = new HyNumericUpDown();
            this.udPosition_Y = new HyNumericUpDown();
            this.udRotate_X = new HyNumericUpDown();
            this.udRotate_Y = new HyNumericUpDown();
            this.udRotate_Z = new HyNumericUpDown();
            this.udScale_X = new HyNumericUpDown();
            this.udScale_Y = new HyNumericUpDown();
            this.udScale_Z = new HyNumericUpDown();
            this.udWidth = new HyNumericUpDown();
            this.udDepth = new HyNumericUpDown();
            this.udHeight = new HyNumericUpDown();
            this.udPosition_Z = new HyNumericUpDown();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkTransformUniformScale = new System.Windows.Forms.CheckBox();
            this.btnTransformReset = new HyImageButton();
            this.btnTransformMaximize = new HyImageButton();
            this.m_Content.SuspendLayout();
            this.TransformTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_Z)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_Z)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_Z)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_Content
            // 
            this.m_Content.BackColor = System.Drawing.Color.Transparent;
            this.m_Content.Controls.Add(this.TransformTableLayoutPanel);
            this.m_Content.Location = new System.Drawing.Point(0, 17);
            this.m_Content.Margin = new System.Windows.Forms.Padding(2);
            this.m_Content.Name = "m_Content";
            this.m_Content.Size = new System.Drawing.Size(345, 230);
            this.m_Content.TabIndex = 67;
            // 
            // TransformTableLayoutPanel
            // 
            this.TransformTableLayoutPanel.ColumnCount = 10;
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TransformTableLayoutPanel.Controls.Add(this.tableLayoutPanel4, 0, 8);
            this.TransformTableLayoutPanel.Controls.Add(this.tableLayoutPanel3, 0, 7);
            this.TransformTableLayoutPanel.Controls.Add(this.tableLayoutPanel2, 0, 6);
            this.TransformTableLayoutPanel.Controls.Add(this.lblTransformScale, 1, 3);
            this.TransformTableLayoutPanel.Controls.Add(this.label9, 4, 0);
            this.TransformTableLayoutPanel.Controls.Add(this.label12, 8, 0);
            this.TransformTableLayoutPanel.Controls.Add(this.label11, 6, 0);
            this.TransformTableLayoutPanel.Controls.Add(this.lblTrasformPosition, 1, 1);
            this.TransformTableLayoutPanel.Controls.Add(this.lblTransformRotation, 1, 2);
            this.TransformTableLayoutPanel.Controls.Add(this.lblTransformSize, 1, 4);
            this.TransformTableLayoutPanel.Controls.Add(this.udPosition_X, 4, 1);
            this.TransformTableLayoutPanel.Controls.Add(this.udPosition_Y, 6, 1);
            this.TransformTableLayoutPanel.Controls.Add(this.udRotate_X, 4, 2);
            this.TransformTableLayoutPanel.Controls.Add(this.udRotate_Y, 6, 2);
            this.TransformTableLayoutPanel.Controls.Add(this.udRotate_Z, 8, 2);
            this.TransformTableLayoutPanel.Controls.Add(this.udScale_X, 4, 3);
            this.TransformTableLayoutPanel.Controls.Add(this.udScale_Y, 6, 3);
            this.TransformTableLayoutPanel.Controls.Add(this.udScale_Z, 8, 3);
            this.TransformTableLayoutPanel.Controls.Add(this.udWidth, 4, 4);
            this.TransformTableLayoutPanel.Controls.Add(this.udDepth, 6, 4);
            this.TransformTableLayoutPanel.Controls.Add(this.udHeight, 8, 4);
            this.TransformTableLayoutPanel.Controls.Add(this.udPosition_Z, 8, 1);
            this.TransformTableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 5);
            this.TransformTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.TransformTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.TransformTableLayoutPanel.Name = "TransformTableLayoutPanel";
            this.TransformTableLayoutPanel.RowCount = 9;
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TransformTableLayoutPanel.Size = new System.Drawing.Size(343, 230);
            this.TransformTableLayoutPanel.TabIndex = 118;
            this.TransformTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.TransformTableLayoutPanel_Paint);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.TransformTableLayoutPanel.SetColumnSpan(this.tableLayoutPanel4, 10);
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.chkTransformPrimeTower, 1, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 205);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(218, 22);
            this.tableLayoutPanel4.TabIndex = 133;
            // 
            // chkTransformPrimeTower
            // 
            this.chkTransformPrimeTower.AutoSize = true;
            this.chkTransformPrimeTower.Checked = true;
            this.chkTransformPrimeTower.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTransformPrimeTower.ForeColor = System.Drawing.Color.White;
            this.chkTransformPrimeTower.Location = new System.Drawing.Point(10, 3);
            this.chkTransformPrimeTower.Name = "chkTransformPrimeTower";
            this.chkTransformPrimeTower.Size = new System.Drawing.Size(205, 16);
            this.chkTransformPrimeTower.TabIndex = 0;
            this.chkTransformPrimeTower.Text = "Auto Prime tower locate aaaaaa";
            this.chkTransformPrimeTower.UseVisualStyleBackColor = true;
            this.chkTransformPrimeTower.Click += new System.EventHandler(this.chkTransformPrimeTower_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 10;
            this.TransformTableLayoutPanel.SetColumnSpan(this.tableLayoutPanel3, 10);
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.tableLayoutPanel3.Controls.Add(this.chkTransformSnap, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 176);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(343, 26);
            this.tableLayoutPanel3.TabIndex = 132;
            // 
            // chkTransformSnap
            // 
            this.chkTransformSnap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTransformSnap.AutoSize = true;
            this.chkTransformSnap.Checked = true;
            this.chkTransformSnap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel3.SetColumnSpan(this.chkTransformSnap, 4);
            this.chkTransformSnap.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.chkTransformSnap.ForeColor = System.Drawing.Color.White;
            this.chkTransformSnap.Location = new System.Drawing.Point(14, 3);
            this.chkTransformSnap.Margin = new System.Windows.Forms.Padding(4, 3, 3, 3);
            this.chkTransformSnap.Name = "chkTransformSnap";
            this.chkTransformSnap.Size = new System.Drawing.Size(53, 19);
            this.chkTransformSnap.TabIndex = 115;
            this.chkTransformSnap.Text = "Snap";
            this.chkTransformSnap.UseVisualStyleBackColor = true;
            this.chkTransformSnap.Click += new System.EventHandler(this.chkTransformSnap_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 10;
            this.TransformTableLayoutPanel.SetColumnSpan(this.tableLayoutPanel2, 10);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.Controls.Add(this.chkTransformLandable, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnTransformLand, 6, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 150);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(343, 26);
            this.tableLayoutPanel2.TabIndex = 131;
            // 
            // chkTransformLandable
            // 
            this.chkTransformLandable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTransformLandable.AutoSize = true;
            this.chkTransformLandable.Checked = true;
            this.chkTransformLandable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel2.SetColumnSpan(this.chkTransformLandable, 4);
            this.chkTransformLandable.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.chkTransformLandable.ForeColor = System.Drawing.Color.White;
            this.chkTransformLandable.Location = new System.Drawing.Point(14, 3);
            this.chkTransformLandable.Margin = new System.Windows.Forms.Padding(4, 3, 3, 3);
            this.chkTransformLandable.Name = "chkTransformLandable";
            this.chkTransformLandable.Size = new System.Drawing.Size(74, 19);
            this.chkTransformLandable.TabIndex = 115;
            this.chkTransformLandable.Text = "Landable";
            this.chkTransformLandable.UseVisualStyleBackColor = true;
            this.chkTransformLandable.Click += new System.EventHandler(this.chkTransformLandable_Click);
            // 
            // btnTransformLand
            // 
            this.btnTransformLand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTransformLand.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.SetColumnSpan(this.btnTransformLand, 3);
            this.btnTransformLand.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTransformLand.Image = null;
            this.btnTransformLand.Location = new System.Drawing.Point(184, 5);
            this.btnTransformLand.Margin = new System.Windows.Forms.Padding(0);
            this.btnTransformLand.Name = "btnTransformLand";
            this.btnTransformLand.Selected = false;
            this.btnTransformLand.Size = new System.Drawing.Size(130, 16);
            this.btnTransformLand.TabIndex = 118;
            this.btnTransformLand.Text = "Land";
            this.btnTransformLand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTransformLand.ToggleButton = false;
            this.btnTransformLand.Click += new System.EventHandler(this.OnLandClick);
            // 
            // lblTransformScale
            // 
            this.lblTransformScale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTransformScale.AutoSize = true;
            this.lblTransformScale.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTransformScale.ForeColor = System.Drawing.Color.White;
            this.lblTransformScale.Location = new System.Drawing.Point(11, 77);
            this.lblTransformScale.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblTransformScale.Name = "lblTransformScale";
            this.lblTransformScale.Size = new System.Drawing.Size(42, 15);
            this.lblTransformScale.TabIndex = 114;
            this.lblTransformScale.Tag = "";
            this.lblTransformScale.Text = "Scale :";
            this.lblTransformScale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTransformScale.UseMnemonic = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(117, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 20);
            this.label9.TabIndex = 112;
            this.label9.Tag = "";
            this.label9.Text = "X";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(255, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 20);
            this.label12.TabIndex = 111;
            this.label12.Tag = "";
            this.label12.Text = "Z";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(186, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 20);
            this.label11.TabIndex = 109;
            this.label11.Tag = "";
            this.label11.Text = "Y";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTrasformPosition
            // 
            this.lblTrasformPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTrasformPosition.AutoSize = true;
            this.lblTrasformPosition.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTrasformPosition.ForeColor = System.Drawing.Color.White;
            this.lblTrasformPosition.Location = new System.Drawing.Point(11, 25);
            this.lblTrasformPosition.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblTrasformPosition.Name = "lblTrasformPosition";
            this.lblTrasformPosition.Size = new System.Drawing.Size(57, 15);
            this.lblTrasformPosition.TabIndex = 110;
            this.lblTrasformPosition.Tag = "";
            this.lblTrasformPosition.Text = "Position :";
            this.lblTrasformPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTrasformPosition.UseMnemonic = false;
            // 
            // lblTransformRotation
            // 
            this.lblTransformRotation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTransformRotation.AutoSize = true;
            this.lblTransformRotation.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTransformRotation.ForeColor = System.Drawing.Color.White;
            this.lblTransformRotation.Location = new System.Drawing.Point(11, 51);
            this.lblTransformRotation.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblTransformRotation.Name = "lblTransformRotation";
            this.lblTransformRotation.Size = new System.Drawing.Size(59, 15);
            this.lblTransformRotation.TabIndex = 113;
            this.lblTransformRotation.Tag = "";
            this.lblTransformRotation.Text = "Rotation :";
            this.lblTransformRotation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTransformRotation.UseMnemonic = false;
            // 
            // lblTransformSize
            // 
            this.lblTransformSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTransformSize.AutoSize = true;
            this.lblTransformSize.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTransformSize.ForeColor = System.Drawing.Color.White;
            this.lblTransformSize.Location = new System.Drawing.Point(11, 103);
            this.lblTransformSize.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblTransformSize.Name = "lblTransformSize";
            this.lblTransformSize.Size = new System.Drawing.Size(36, 15);
            this.lblTransformSize.TabIndex = 108;
            this.lblTransformSize.Tag = "";
            this.lblTransformSize.Text = "Size :";
            this.lblTransformSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTransformSize.UseMnemonic = false;
            // 
            // udPosition_X
            // 
            this.udPosition_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udPosition_X.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udPosition_X.DecimalPlaces = 2;
            this.udPosition_X.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udPosition_X.ForeColor = System.Drawing.Color.White;
            this.udPosition_X.Location = new System.Drawing.Point(114, 23);
            this.udPosition_X.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udPosition_X.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udPosition_X.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udPosition_X.Name = "udPosition_X";
            this.udPosition_X.Size = new System.Drawing.Size(59, 23);
            this.udPosition_X.TabIndex = 118;
            this.udPosition_X.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPosition_X.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udPosition_X.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udPosition_Y
            // 
            this.udPosition_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udPosition_Y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udPosition_Y.DecimalPlaces = 2;
            this.udPosition_Y.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udPosition_Y.ForeColor = System.Drawing.Color.White;
            this.udPosition_Y.Location = new System.Drawing.Point(183, 23);
            this.udPosition_Y.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udPosition_Y.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udPosition_Y.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udPosition_Y.Name = "udPosition_Y";
            this.udPosition_Y.Size = new System.Drawing.Size(59, 23);
            this.udPosition_Y.TabIndex = 119;
            this.udPosition_Y.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPosition_Y.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udPosition_Y.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udRotate_X
            // 
            this.udRotate_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udRotate_X.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udRotate_X.DecimalPlaces = 2;
            this.udRotate_X.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udRotate_X.ForeColor = System.Drawing.Color.White;
            this.udRotate_X.Location = new System.Drawing.Point(114, 49);
            this.udRotate_X.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udRotate_X.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udRotate_X.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udRotate_X.Name = "udRotate_X";
            this.udRotate_X.Size = new System.Drawing.Size(59, 23);
            this.udRotate_X.TabIndex = 120;
            this.udRotate_X.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udRotate_X.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udRotate_X.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udRotate_Y
            // 
            this.udRotate_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udRotate_Y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udRotate_Y.DecimalPlaces = 2;
            this.udRotate_Y.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udRotate_Y.ForeColor = System.Drawing.Color.White;
            this.udRotate_Y.Location = new System.Drawing.Point(183, 49);
            this.udRotate_Y.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udRotate_Y.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udRotate_Y.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udRotate_Y.Name = "udRotate_Y";
            this.udRotate_Y.Size = new System.Drawing.Size(59, 23);
            this.udRotate_Y.TabIndex = 121;
            this.udRotate_Y.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udRotate_Y.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udRotate_Y.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udRotate_Z
            // 
            this.udRotate_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udRotate_Z.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udRotate_Z.DecimalPlaces = 2;
            this.udRotate_Z.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udRotate_Z.ForeColor = System.Drawing.Color.White;
            this.udRotate_Z.Location = new System.Drawing.Point(252, 49);
            this.udRotate_Z.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udRotate_Z.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udRotate_Z.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udRotate_Z.Name = "udRotate_Z";
            this.udRotate_Z.Size = new System.Drawing.Size(59, 23);
            this.udRotate_Z.TabIndex = 122;
            this.udRotate_Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udRotate_Z.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udRotate_Z.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udScale_X
            // 
            this.udScale_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udScale_X.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udScale_X.DecimalPlaces = 4;
            this.udScale_X.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udScale_X.ForeColor = System.Drawing.Color.White;
            this.udScale_X.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.udScale_X.Location = new System.Drawing.Point(114, 75);
            this.udScale_X.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udScale_X.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udScale_X.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udScale_X.Name = "udScale_X";
            this.udScale_X.Size = new System.Drawing.Size(59, 23);
            this.udScale_X.TabIndex = 123;
            this.udScale_X.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udScale_X.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udScale_X.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udScale_Y
            // 
            this.udScale_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udScale_Y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udScale_Y.DecimalPlaces = 4;
            this.udScale_Y.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udScale_Y.ForeColor = System.Drawing.Color.White;
            this.udScale_Y.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.udScale_Y.Location = new System.Drawing.Point(183, 75);
            this.udScale_Y.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udScale_Y.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udScale_Y.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udScale_Y.Name = "udScale_Y";
            this.udScale_Y.Size = new System.Drawing.Size(59, 23);
            this.udScale_Y.TabIndex = 124;
            this.udScale_Y.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udScale_Y.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udScale_Y.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udScale_Z
            // 
            this.udScale_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udScale_Z.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udScale_Z.DecimalPlaces = 4;
            this.udScale_Z.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udScale_Z.ForeColor = System.Drawing.Color.White;
            this.udScale_Z.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.udScale_Z.Location = new System.Drawing.Point(252, 75);
            this.udScale_Z.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udScale_Z.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udScale_Z.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udScale_Z.Name = "udScale_Z";
            this.udScale_Z.Size = new System.Drawing.Size(59, 23);
            this.udScale_Z.TabIndex = 125;
            this.udScale_Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udScale_Z.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udScale_Z.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udWidth
            // 
            this.udWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udWidth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udWidth.DecimalPlaces = 2;
            this.udWidth.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udWidth.ForeColor = System.Drawing.Color.White;
            this.udWidth.Location = new System.Drawing.Point(114, 101);
            this.udWidth.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udWidth.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udWidth.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udWidth.Name = "udWidth";
            this.udWidth.Size = new System.Drawing.Size(59, 23);
            this.udWidth.TabIndex = 126;
            this.udWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udWidth.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udWidth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udDepth
            // 
            this.udDepth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udDepth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udDepth.DecimalPlaces = 2;
            this.udDepth.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udDepth.ForeColor = System.Drawing.Color.White;
            this.udDepth.Location = new System.Drawing.Point(183, 101);
            this.udDepth.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udDepth.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udDepth.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udDepth.Name = "udDepth";
            this.udDepth.Size = new System.Drawing.Size(59, 23);
            this.udDepth.TabIndex = 127;
            this.udDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udDepth.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udDepth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udHeight
            // 
            this.udHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udHeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udHeight.DecimalPlaces = 2;
            this.udHeight.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udHeight.ForeColor = System.Drawing.Color.White;
            this.udHeight.Location = new System.Drawing.Point(252, 101);
            this.udHeight.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udHeight.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udHeight.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udHeight.Name = "udHeight";
            this.udHeight.Size = new System.Drawing.Size(59, 23);
            this.udHeight.TabIndex = 128;
            this.udHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udHeight.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udHeight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udPosition_Z
            // 
            this.udPosition_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udPosition_Z.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udPosition_Z.DecimalPlaces = 2;
            this.udPosition_Z.Enabled = false;
            this.udPosition_Z.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udPosition_Z.ForeColor = System.Drawing.Color.White;
            this.udPosition_Z.Location = new System.Drawing.Point(252, 23);
            this.udPosition_Z.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udPosition_Z.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udPosition_Z.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udPosition_Z.Name = "udPosition_Z";
            this.udPosition_Z.Size = new System.Drawing.Size(59, 23);
            this.udPosition_Z.TabIndex = 129;
            this.udPosition_Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPosition_Z.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udPosition_Z.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 10;
            this.TransformTableLayoutPanel.SetColumnSpan(this.tableLayoutPanel1, 10);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Controls.Add(this.chkTransformUniformScale, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnTransformReset, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnTransformMaximize, 8, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 124);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(343, 26);
            this.tableLayoutPanel1.TabIndex = 130;
            // 
            // chkTransformUniformScale
            // 
            this.chkTransformUniformScale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTransformUniformScale.AutoSize = true;
            this.chkTransformUniformScale.Checked = true;
            this.chkTransformUniformScale.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.chkTransformUniformScale, 4);
            this.chkTransformUniformScale.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.chkTransformUniformScale.ForeColor = System.Drawing.Color.White;
            this.chkTransformUniformScale.Location = new System.Drawing.Point(14, 3);
            this.chkTransformUniformScale.Margin = new System.Windows.Forms.Padding(4, 3, 3, 3);
            this.chkTransformUniformScale.Name = "chkTransformUniformScale";
            this.chkTransformUniformScale.Size = new System.Drawing.Size(102, 19);
            this.chkTransformUniformScale.TabIndex = 115;
            this.chkTransformUniformScale.Text = "Uniform Scale";
            this.chkTransformUniformScale.UseVisualStyleBackColor = true;
            // 
            // btnTransformReset
            // 
            this.btnTransformReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTransformReset.BackColor = System.Drawing.Color.Transparent;
            this.btnTransformReset.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTransformReset.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnTransformReset.Image = null;
            this.btnTransformReset.Location = new System.Drawing.Point(184, 5);
            this.btnTransformReset.Margin = new System.Windows.Forms.Padding(0);
            this.btnTransformReset.Name = "btnTransformReset";
            this.btnTransformReset.Selected = false;
            this.btnTransformReset.Size = new System.Drawing.Size(60, 16);
            this.btnTransformReset.TabIndex = 116;
            this.btnTransformReset.Text = "Reset";
            this.btnTransformReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTransformReset.ToggleButton = false;
            this.btnTransformReset.Click += new System.EventHandler(this.OnModelScaleReset);
            // 
            // btnTransformMaximize
            // 
            this.btnTransformMaximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTransformMaximize.BackColor = System.Drawing.Color.Transparent;
            this.btnTransformMaximize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTransformMaximize.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnTransformMaximize.Image = null;
            this.btnTransformMaximize.Location = new System.Drawing.Point(254, 5);
            this.btnTransformMaximize.Margin = new System.Windows.Forms.Padding(0);
            this.btnTransformMaximize.Name = "btnTransformMaximize";
            this.btnTransformMaximize.Selected = false;
            this.btnTransformMaximize.Size = new System.Drawing.Size(60, 16);
            this.btnTransformMaximize.TabIndex = 117;
            this.btnTransformMaximize.Text = "Maximize";
            this.btnTransformMaximize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTransformMaximize.ToggleButton = false;
            this.btnTransformMaximize.Click += new System.EventHandler(this.OnModelScaleMaximize);
            // 
            // HyTransformProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_Content);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "HyTransformProperty";
            this.Size = new System.Drawing.Size(348, 245);
            this.Controls.SetChildIndex(this.m_Content, 0);
            this.m_Content.ResumeLayout(false);
            this.TransformTableLayoutPanel.ResumeLayout(false);
            this.TransformTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_X)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_X)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_Z)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_X)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_Z)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_Z)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel m_Content;
        private System.Windows.Forms.TableLayoutPanel TransformTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.CheckBox chkTransformLandable;
        private HyImageButton btnTransformLand;
        private System.Windows.Forms.Label lblTransformScale;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblTrasformPosition;
        private System.Windows.Forms.Label lblTransformRotation;
        private System.Windows.Forms.Label lblTransformSize;
        private HyNumericUpDown udPosition_X;
        private HyNumericUpDown udPosition_Y;
        private HyNumericUpDown udRotate_X;
        private HyNumericUpDown udRotate_Y;
        private HyNumericUpDown udRotate_Z;
        private HyNumericUpDown udScale_X;
        private HyNumericUpDown udScale_Y;
        private HyNumericUpDown udScale_Z;
        private HyNumericUpDown udWidth;
        private HyNumericUpDown udDepth;
        private HyNumericUpDown udHeight;
        private HyNumericUpDown udPosition_Z;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox chkTransformUniformScale;
        private HyImageButton btnTransformReset;
        private HyImageButton btnTransformMaximize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.CheckBox chkTransformSnap;
        private System.Windows.Forms.CheckBox chkTransformPrimeTower;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    }
}
