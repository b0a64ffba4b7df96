namespace Ralrabex.UIs.UIComponents
{
    partial class HyPedestalProperty
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblPedestal = new System.Windows.Forms.TableLayoutPanel();
            this.lblPedestalProperty_Title = new System.Windows.Forms.Label();
            this.chkStagePropertyInsertState = new System.Windows.Forms.CheckBox();
            this.tblPedestalExtended = new System.Windows.Forms.TableLayoutPanel();
            this.tblPedestalExtended_Position = new System.Windows.Forms.TableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.udPedestal_Position_Z = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.udPedestal_Position_X = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.udPedestal_Position_Y = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.lblStagePropertyPosition = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tblPedestalExtended_Size = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.nudStageWidth = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.nudStageHeight = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.lblStagePropertySize = new System.Windows.Forms.Label();
            this.cbStageType = new System.Windows.Forms.ComboBox();
            this.lblPedestalProperty_Type = new System.Windows.Forms.Label();
            this.nudStageThickness = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.lblPedestalProperty_Thickness = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblOffset_Unit = new System.Windows.Forms.Label();
            this.tblPedestalExtended_Offset = new System.Windows.Forms.TableLayoutPanel();
            this.lblPedestalProperty_Offset = new System.Windows.Forms.Label();
            this.udPedestal_Offset = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.pnlExtendedContainer = new System.Windows.Forms.Panel();
            this.tblPedestal.SuspendLayout();
            this.tblPedestalExtended.SuspendLayout();
            this.tblPedestalExtended_Position.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPedestal_Position_Z)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPedestal_Position_X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPedestal_Position_Y)).BeginInit();
            this.tblPedestalExtended_Size.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageThickness)).BeginInit();
            this.tblPedestalExtended_Offset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPedestal_Offset)).BeginInit();
            this.pnlExtendedContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblPedestal
            // 
            this.tblPedestal.ColumnCount = 4;
            this.tblPedestal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tblPedestal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPedestal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tblPedestal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblPedestal.Controls.Add(this.lblPedestalProperty_Title, 0, 0);
            this.tblPedestal.Controls.Add(this.chkStagePropertyInsertState, 2, 0);
            this.tblPedestal.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblPedestal.Location = new System.Drawing.Point(0, 0);
            this.tblPedestal.Margin = new System.Windows.Forms.Padding(0);
            this.tblPedestal.Name = "tblPedestal";
            this.tblPedestal.RowCount = 1;
            this.tblPedestal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPedestal.Size = new System.Drawing.Size(488, 39);
            this.tblPedestal.TabIndex = 4;
            // 
            // lblPedestalProperty_Title
            // 
            this.lblPedestalProperty_Title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPedestalProperty_Title.AutoSize = true;
            this.lblPedestalProperty_Title.ForeColor = System.Drawing.Color.White;
            this.lblPedestalProperty_Title.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPedestalProperty_Title.Location = new System.Drawing.Point(0, 10);
            this.lblPedestalProperty_Title.Margin = new System.Windows.Forms.Padding(0);
            this.lblPedestalProperty_Title.Name = "lblPedestalProperty_Title";
            this.lblPedestalProperty_Title.Size = new System.Drawing.Size(120, 18);
            this.lblPedestalProperty_Title.TabIndex = 0;
            this.lblPedestalProperty_Title.Text = "Pedestal";
            this.lblPedestalProperty_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkStagePropertyInsertState
            // 
            this.chkStagePropertyInsertState.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tblPedestal.SetColumnSpan(this.chkStagePropertyInsertState, 2);
            this.chkStagePropertyInsertState.ForeColor = System.Drawing.Color.White;
            this.chkStagePropertyInsertState.Location = new System.Drawing.Point(467, 9);
            this.chkStagePropertyInsertState.Margin = new System.Windows.Forms.Padding(0);
            this.chkStagePropertyInsertState.Name = "chkStagePropertyInsertState";
            this.chkStagePropertyInsertState.Size = new System.Drawing.Size(21, 20);
            this.chkStagePropertyInsertState.TabIndex = 138;
            this.chkStagePropertyInsertState.UseVisualStyleBackColor = true;
            this.chkStagePropertyInsertState.Click += new System.EventHandler(this.chkStagePropertyInsertState_Click);
            // 
            // tblPedestalExtended
            // 
            this.tblPedestalExtended.ColumnCount = 5;
            this.tblPedestalExtended.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblPedestalExtended.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tblPedestalExtended.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPedestalExtended.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPedestalExtended.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tblPedestalExtended.Controls.Add(this.tblPedestalExtended_Position, 1, 4);
            this.tblPedestalExtended.Controls.Add(this.tblPedestalExtended_Size, 1, 3);
            this.tblPedestalExtended.Controls.Add(this.cbStageType, 3, 1);
            this.tblPedestalExtended.Controls.Add(this.lblPedestalProperty_Type, 1, 1);
            this.tblPedestalExtended.Controls.Add(this.nudStageThickness, 3, 2);
            this.tblPedestalExtended.Controls.Add(this.lblPedestalProperty_Thickness, 1, 2);
            this.tblPedestalExtended.Controls.Add(this.label1, 4, 2);
            this.tblPedestalExtended.Controls.Add(this.lblOffset_Unit, 4, 3);
            this.tblPedestalExtended.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPedestalExtended.Location = new System.Drawing.Point(0, 0);
            this.tblPedestalExtended.Margin = new System.Windows.Forms.Padding(0);
            this.tblPedestalExtended.Name = "tblPedestalExtended";
            this.tblPedestalExtended.RowCount = 6;
            this.tblPedestalExtended.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblPedestalExtended.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tblPedestalExtended.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tblPedestalExtended.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tblPedestalExtended.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tblPedestalExtended.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblPedestalExtended.Size = new System.Drawing.Size(486, 241);
            this.tblPedestalExtended.TabIndex = 5;
            // 
            // tblPedestalExtended_Position
            // 
            this.tblPedestalExtended_Position.ColumnCount = 7;
            this.tblPedestalExtended.SetColumnSpan(this.tblPedestalExtended_Position, 3);
            this.tblPedestalExtended_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tblPedestalExtended_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tblPedestalExtended_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblPedestalExtended_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tblPedestalExtended_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblPedestalExtended_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tblPedestalExtended_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblPedestalExtended_Position.Controls.Add(this.label12, 5, 0);
            this.tblPedestalExtended_Position.Controls.Add(this.udPedestal_Position_Z, 6, 0);
            this.tblPedestalExtended_Position.Controls.Add(this.udPedestal_Position_X, 2, 0);
            this.tblPedestalExtended_Position.Controls.Add(this.udPedestal_Position_Y, 4, 0);
            this.tblPedestalExtended_Position.Controls.Add(this.lblStagePropertyPosition, 0, 0);
            this.tblPedestalExtended_Position.Controls.Add(this.label9, 1, 0);
            this.tblPedestalExtended_Position.Controls.Add(this.label11, 3, 0);
            this.tblPedestalExtended_Position.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPedestalExtended_Position.Location = new System.Drawing.Point(8, 179);
            this.tblPedestalExtended_Position.Margin = new System.Windows.Forms.Padding(0);
            this.tblPedestalExtended_Position.Name = "tblPedestalExtended_Position";
            this.tblPedestalExtended_Position.RowCount = 1;
            this.tblPedestalExtended_Position.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPedestalExtended_Position.Size = new System.Drawing.Size(428, 57);
            this.tblPedestalExtended_Position.TabIndex = 5;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label12.Location = new System.Drawing.Point(322, 0);
            this.label12.Margin = new System.Windows.Forms.Padding(0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(39, 57);
            this.label12.TabIndex = 136;
            this.label12.Tag = "";
            this.label12.Text = "Z :";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // udPedestal_Position_Z
            // 
            this.udPedestal_Position_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udPedestal_Position_Z.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udPedestal_Position_Z.DecimalPlaces = 2;
            this.udPedestal_Position_Z.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udPedestal_Position_Z.ForeColor = System.Drawing.Color.White;
            this.udPedestal_Position_Z.Location = new System.Drawing.Point(361, 13);
            this.udPedestal_Position_Z.Margin = new System.Windows.Forms.Padding(0);
            this.udPedestal_Position_Z.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.udPedestal_Position_Z.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.udPedestal_Position_Z.Name = "udPedestal_Position_Z";
            this.udPedestal_Position_Z.Size = new System.Drawing.Size(67, 31);
            this.udPedestal_Position_Z.TabIndex = 0;
            this.udPedestal_Position_Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPedestal_Position_Z.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // udPedestal_Position_X
            // 
            this.udPedestal_Position_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udPedestal_Position_X.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udPedestal_Position_X.DecimalPlaces = 2;
            this.udPedestal_Position_X.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udPedestal_Position_X.ForeColor = System.Drawing.Color.White;
            this.udPedestal_Position_X.Location = new System.Drawing.Point(151, 13);
            this.udPedestal_Position_X.Margin = new System.Windows.Forms.Padding(0);
            this.udPedestal_Position_X.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.udPedestal_Position_X.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.udPedestal_Position_X.Name = "udPedestal_Position_X";
            this.udPedestal_Position_X.Size = new System.Drawing.Size(66, 31);
            this.udPedestal_Position_X.TabIndex = 0;
            this.udPedestal_Position_X.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPedestal_Position_X.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // udPedestal_Position_Y
            // 
            this.udPedestal_Position_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udPedestal_Position_Y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udPedestal_Position_Y.DecimalPlaces = 2;
            this.udPedestal_Position_Y.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udPedestal_Position_Y.ForeColor = System.Drawing.Color.White;
            this.udPedestal_Position_Y.Location = new System.Drawing.Point(256, 13);
            this.udPedestal_Position_Y.Margin = new System.Windows.Forms.Padding(0);
            this.udPedestal_Position_Y.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.udPedestal_Position_Y.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.udPedestal_Position_Y.Name = "udPedestal_Position_Y";
            this.udPedestal_Position_Y.Size = new System.Drawing.Size(66, 31);
            this.udPedestal_Position_Y.TabIndex = 0;
            this.udPedestal_Position_Y.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPedestal_Position_Y.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // lblStagePropertyPosition
            // 
            this.lblStagePropertyPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStagePropertyPosition.AutoSize = true;
            this.lblStagePropertyPosition.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblStagePropertyPosition.ForeColor = System.Drawing.Color.White;
            this.lblStagePropertyPosition.Location = new System.Drawing.Point(0, 16);
            this.lblStagePropertyPosition.Margin = new System.Windows.Forms.Padding(0);
            this.lblStagePropertyPosition.Name = "lblStagePropertyPosition";
            this.lblStagePropertyPosition.Size = new System.Drawing.Size(112, 25);
            this.lblStagePropertyPosition.TabIndex = 135;
            this.lblStagePropertyPosition.Tag = "";
            this.lblStagePropertyPosition.Text = "Position :";
            this.lblStagePropertyPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(112, 0);
            this.label9.Margin = new System.Windows.Forms.Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(39, 57);
            this.label9.TabIndex = 137;
            this.label9.Tag = "";
            this.label9.Text = "X :";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Location = new System.Drawing.Point(217, 0);
            this.label11.Margin = new System.Windows.Forms.Padding(0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(39, 57);
            this.label11.TabIndex = 134;
            this.label11.Tag = "";
            this.label11.Text = "Y :";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tblPedestalExtended_Size
            // 
            this.tblPedestalExtended_Size.ColumnCount = 6;
            this.tblPedestalExtended.SetColumnSpan(this.tblPedestalExtended_Size, 3);
            this.tblPedestalExtended_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tblPedestalExtended_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPedestalExtended_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblPedestalExtended_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tblPedestalExtended_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblPedestalExtended_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tblPedestalExtended_Size.Controls.Add(this.label10, 2, 0);
            this.tblPedestalExtended_Size.Controls.Add(this.label14, 4, 0);
            this.tblPedestalExtended_Size.Controls.Add(this.nudStageWidth, 3, 0);
            this.tblPedestalExtended_Size.Controls.Add(this.nudStageHeight, 5, 0);
            this.tblPedestalExtended_Size.Controls.Add(this.lblStagePropertySize, 0, 0);
            this.tblPedestalExtended_Size.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPedestalExtended_Size.Location = new System.Drawing.Point(8, 122);
            this.tblPedestalExtended_Size.Margin = new System.Windows.Forms.Padding(0);
            this.tblPedestalExtended_Size.Name = "tblPedestalExtended_Size";
            this.tblPedestalExtended_Size.RowCount = 1;
            this.tblPedestalExtended_Size.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPedestalExtended_Size.Size = new System.Drawing.Size(428, 57);
            this.tblPedestalExtended_Size.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(176, 0);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 57);
            this.label10.TabIndex = 1;
            this.label10.Text = "w :";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(302, 0);
            this.label14.Margin = new System.Windows.Forms.Padding(0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 57);
            this.label14.TabIndex = 2;
            this.label14.Text = "h :";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudStageWidth
            // 
            this.nudStageWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudStageWidth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.nudStageWidth.DecimalPlaces = 2;
            this.nudStageWidth.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.nudStageWidth.ForeColor = System.Drawing.Color.White;
            this.nudStageWidth.Location = new System.Drawing.Point(218, 13);
            this.nudStageWidth.Margin = new System.Windows.Forms.Padding(0);
            this.nudStageWidth.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudStageWidth.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.nudStageWidth.Name = "nudStageWidth";
            this.nudStageWidth.Size = new System.Drawing.Size(84, 31);
            this.nudStageWidth.TabIndex = 0;
            this.nudStageWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudStageWidth.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // nudStageHeight
            // 
            this.nudStageHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudStageHeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.nudStageHeight.DecimalPlaces = 2;
            this.nudStageHeight.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.nudStageHeight.ForeColor = System.Drawing.Color.White;
            this.nudStageHeight.Location = new System.Drawing.Point(344, 13);
            this.nudStageHeight.Margin = new System.Windows.Forms.Padding(0);
            this.nudStageHeight.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudStageHeight.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.nudStageHeight.Name = "nudStageHeight";
            this.nudStageHeight.Size = new System.Drawing.Size(84, 31);
            this.nudStageHeight.TabIndex = 0;
            this.nudStageHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudStageHeight.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // lblStagePropertySize
            // 
            this.lblStagePropertySize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStagePropertySize.AutoSize = true;
            this.lblStagePropertySize.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblStagePropertySize.ForeColor = System.Drawing.Color.White;
            this.lblStagePropertySize.Location = new System.Drawing.Point(0, 16);
            this.lblStagePropertySize.Margin = new System.Windows.Forms.Padding(0);
            this.lblStagePropertySize.Name = "lblStagePropertySize";
            this.lblStagePropertySize.Size = new System.Drawing.Size(112, 25);
            this.lblStagePropertySize.TabIndex = 133;
            this.lblStagePropertySize.Tag = "";
            this.lblStagePropertySize.Text = "Size :";
            this.lblStagePropertySize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbStageType
            // 
            this.cbStageType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStageType.FormattingEnabled = true;
            this.cbStageType.Location = new System.Drawing.Point(278, 23);
            this.cbStageType.Margin = new System.Windows.Forms.Padding(0);
            this.cbStageType.Name = "cbStageType";
            this.cbStageType.Size = new System.Drawing.Size(158, 26);
            this.cbStageType.TabIndex = 139;
            this.cbStageType.SelectedIndexChanged += new System.EventHandler(this.cbStageType_SelectedIndexChanged);
            // 
            // lblPedestalProperty_Type
            // 
            this.lblPedestalProperty_Type.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPedestalProperty_Type.AutoSize = true;
            this.lblPedestalProperty_Type.ForeColor = System.Drawing.Color.White;
            this.lblPedestalProperty_Type.Location = new System.Drawing.Point(8, 27);
            this.lblPedestalProperty_Type.Margin = new System.Windows.Forms.Padding(0);
            this.lblPedestalProperty_Type.Name = "lblPedestalProperty_Type";
            this.lblPedestalProperty_Type.Size = new System.Drawing.Size(112, 18);
            this.lblPedestalProperty_Type.TabIndex = 140;
            this.lblPedestalProperty_Type.Text = "Type";
            this.lblPedestalProperty_Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudStageThickness
            // 
            this.nudStageThickness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudStageThickness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.nudStageThickness.DecimalPlaces = 2;
            this.nudStageThickness.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.nudStageThickness.Location = new System.Drawing.Point(278, 79);
            this.nudStageThickness.Margin = new System.Windows.Forms.Padding(0);
            this.nudStageThickness.Name = "nudStageThickness";
            this.nudStageThickness.Size = new System.Drawing.Size(158, 28);
            this.nudStageThickness.TabIndex = 139;
            this.nudStageThickness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudStageThickness.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // lblPedestalProperty_Thickness
            // 
            this.lblPedestalProperty_Thickness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPedestalProperty_Thickness.AutoSize = true;
            this.lblPedestalProperty_Thickness.ForeColor = System.Drawing.Color.White;
            this.lblPedestalProperty_Thickness.Location = new System.Drawing.Point(8, 84);
            this.lblPedestalProperty_Thickness.Margin = new System.Windows.Forms.Padding(0);
            this.lblPedestalProperty_Thickness.Name = "lblPedestalProperty_Thickness";
            this.lblPedestalProperty_Thickness.Size = new System.Drawing.Size(112, 18);
            this.lblPedestalProperty_Thickness.TabIndex = 138;
            this.lblPedestalProperty_Thickness.Text = "Thickness";
            this.lblPedestalProperty_Thickness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(439, 81);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 25);
            this.label1.TabIndex = 141;
            this.label1.Text = "mm";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOffset_Unit
            // 
            this.lblOffset_Unit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblOffset_Unit.AutoSize = true;
            this.lblOffset_Unit.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblOffset_Unit.ForeColor = System.Drawing.Color.White;
            this.lblOffset_Unit.Location = new System.Drawing.Point(439, 138);
            this.lblOffset_Unit.Margin = new System.Windows.Forms.Padding(0);
            this.lblOffset_Unit.Name = "lblOffset_Unit";
            this.lblOffset_Unit.Size = new System.Drawing.Size(44, 25);
            this.lblOffset_Unit.TabIndex = 142;
            this.lblOffset_Unit.Text = "mm";
            this.lblOffset_Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tblPedestalExtended_Offset
            // 
            this.tblPedestalExtended_Offset.ColumnCount = 3;
            this.tblPedestalExtended_Offset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tblPedestalExtended_Offset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPedestalExtended_Offset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPedestalExtended_Offset.Controls.Add(this.lblPedestalProperty_Offset, 0, 0);
            this.tblPedestalExtended_Offset.Controls.Add(this.udPedestal_Offset, 2, 0);
            this.tblPedestalExtended_Offset.Location = new System.Drawing.Point(12, 249);
            this.tblPedestalExtended_Offset.Margin = new System.Windows.Forms.Padding(0);
            this.tblPedestalExtended_Offset.Name = "tblPedestalExtended_Offset";
            this.tblPedestalExtended_Offset.RowCount = 1;
            this.tblPedestalExtended_Offset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPedestalExtended_Offset.Size = new System.Drawing.Size(414, 38);
            this.tblPedestalExtended_Offset.TabIndex = 6;
            // 
            // lblPedestalProperty_Offset
            // 
            this.lblPedestalProperty_Offset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPedestalProperty_Offset.AutoSize = true;
            this.lblPedestalProperty_Offset.ForeColor = System.Drawing.Color.White;
            this.lblPedestalProperty_Offset.Location = new System.Drawing.Point(0, 10);
            this.lblPedestalProperty_Offset.Margin = new System.Windows.Forms.Padding(0);
            this.lblPedestalProperty_Offset.Name = "lblPedestalProperty_Offset";
            this.lblPedestalProperty_Offset.Size = new System.Drawing.Size(112, 18);
            this.lblPedestalProperty_Offset.TabIndex = 0;
            this.lblPedestalProperty_Offset.Text = "Offset";
            this.lblPedestalProperty_Offset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // udPedestal_Offset
            // 
            this.udPedestal_Offset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udPedestal_Offset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udPedestal_Offset.DecimalPlaces = 2;
            this.udPedestal_Offset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.udPedestal_Offset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.udPedestal_Offset.Location = new System.Drawing.Point(263, 5);
            this.udPedestal_Offset.Margin = new System.Windows.Forms.Padding(0);
            this.udPedestal_Offset.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.udPedestal_Offset.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.udPedestal_Offset.Name = "udPedestal_Offset";
            this.udPedestal_Offset.Size = new System.Drawing.Size(151, 28);
            this.udPedestal_Offset.TabIndex = 1;
            this.udPedestal_Offset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPedestal_Offset.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // pnlExtendedContainer
            // 
            this.pnlExtendedContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlExtendedContainer.Controls.Add(this.tblPedestalExtended);
            this.pnlExtendedContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExtendedContainer.Location = new System.Drawing.Point(0, 39);
            this.pnlExtendedContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlExtendedContainer.Name = "pnlExtendedContainer";
            this.pnlExtendedContainer.Size = new System.Drawing.Size(488, 243);
            this.pnlExtendedContainer.TabIndex = 7;
            // 
            // HyPedestalProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.Controls.Add(this.pnlExtendedContainer);
            this.Controls.Add(this.tblPedestalExtended_Offset);
            this.Controls.Add(this.tblPedestal);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HyPedestalProperty";
            this.Size = new System.Drawing.Size(488, 282);
            this.tblPedestal.ResumeLayout(false);
            this.tblPedestal.PerformLayout();
            this.tblPedestalExtended.ResumeLayout(false);
            this.tblPedestalExtended.PerformLayout();
            this.tblPedestalExtended_Position.ResumeLayout(false);
            this.tblPedestalExtended_Position.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPedestal_Position_Z)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPedestal_Position_X)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPedestal_Position_Y)).EndInit();
            this.tblPedestalExtended_Size.ResumeLayout(false);
            this.tblPedestalExtended_Size.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageThickness)).EndInit();
            this.tblPedestalExtended_Offset.ResumeLayout(false);
            this.tblPedestalExtended_Offset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPedestal_Offset)).EndInit();
            this.pnlExtendedContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblPedestal;
        private System.Windows.Forms.Label lblPedestalProperty_Title;
        private System.Windows.Forms.TableLayoutPanel tblPedestalExtended;
        private System.Windows.Forms.TableLayoutPanel tblPedestalExtended_Position;
        private System.Windows.Forms.Label label12;
        public HyNumericUpDown udPedestal_Position_Z;
        public HyNumericUpDown udPedestal_Position_Y;
        public HyNumericUpDown udPedestal_Position_X;
        private System.Windows.Forms.Label lblStagePropertyPosition;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TableLayoutPanel tblPedestalExtended_Size;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label14;
        public HyNumericUpDown nudStageWidth;
        public HyNumericUpDown nudStageHeight;
        private System.Windows.Forms.Label lblStagePropertySize;
        private System.Windows.Forms.Label lblPedestalProperty_Type;
        public System.Windows.Forms.ComboBox cbStageType;
        private System.Windows.Forms.Label lblPedestalProperty_Thickness;
        private System.Windows.Forms.TableLayoutPanel tblPedestalExtended_Offset;
        private System.Windows.Forms.Label lblPedestalProperty_Offset;
        public HyNumericUpDown udPedestal_Offset;
        public System.Windows.Forms.CheckBox chkStagePropertyInsertState;
        public HyNumericUpDown nudStageThickness;
        private System.Windows.Forms.Panel pnlExtendedContainer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblOffset_Unit;
    }
}
