using System;
using System.Windows.Forms;
namespace Ralrabex.UIs.UIComponents
{
    partial class HyRaftProperty
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tblRaft_Property;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TableLayoutPanel tblRaft_Size;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblStagePropertySize;
        private System.Windows.Forms.Label lblRaftProperty_Type;
        private System.Windows.Forms.Label lblRaftProperty_Thickness;
        private System.Windows.Forms.TableLayoutPanel tblRaft_Offset;
        private System.Windows.Forms.Label lblRaftProperty_Offset;
        private System.Windows.Forms.TableLayoutPanel tblRaft_Position;
        private System.Windows.Forms.Label lblStagePropertyPosition;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRaft_OffSetUnit;
        public HyNumericUpDown nudRaftPosX;
        public HyNumericUpDown nudRaftPosY;
        public HyNumericUpDown nudRaftSizeWidth;
        public HyNumericUpDown nudRaftSizeHeight;
        public System.Windows.Forms.ComboBox cbRaftType;
        public HyNumericUpDown nudRaftSizeThickness;
        public HyNumericUpDown nudRaftOutlineOffset;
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
            this.tblRaft_Property = new System.Windows.Forms.TableLayoutPanel();
            this.tblRaft_Position = new System.Windows.Forms.TableLayoutPanel();
            this.nudRaftPosY = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.nudRaftPosX = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.lblStagePropertyPosition = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tblRaft_Size = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.nudRaftSizeWidth = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.nudRaftSizeHeight = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.lblStagePropertySize = new System.Windows.Forms.Label();
            this.cbRaftType = new System.Windows.Forms.ComboBox();
            this.lblRaftProperty_Type = new System.Windows.Forms.Label();
            this.nudRaftSizeThickness = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.lblRaftProperty_Thickness = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRaft_OffSetUnit = new System.Windows.Forms.Label();
            this.tblRaft_Offset = new System.Windows.Forms.TableLayoutPanel();
            this.lblRaftProperty_Offset = new System.Windows.Forms.Label();
            this.nudRaftOutlineOffset = new Ralrabex.UIs.UIComponents.HyNumericUpDown();
            this.tblRaft_Property.SuspendLayout();
            this.tblRaft_Position.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftPosY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftPosX)).BeginInit();
            this.tblRaft_Size.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftSizeWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftSizeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftSizeThickness)).BeginInit();
            this.tblRaft_Offset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftOutlineOffset)).BeginInit();
            this.SuspendLayout();
            // 
            // tblRaft_Property
            // 
            this.tblRaft_Property.ColumnCount = 5;
            this.tblRaft_Property.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblRaft_Property.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblRaft_Property.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblRaft_Property.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblRaft_Property.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tblRaft_Property.Controls.Add(this.tblRaft_Position, 1, 4);
            this.tblRaft_Property.Controls.Add(this.tblRaft_Size, 1, 3);
            this.tblRaft_Property.Controls.Add(this.cbRaftType, 3, 1);
            this.tblRaft_Property.Controls.Add(this.lblRaftProperty_Type, 1, 1);
            this.tblRaft_Property.Controls.Add(this.nudRaftSizeThickness, 3, 2);
            this.tblRaft_Property.Controls.Add(this.lblRaftProperty_Thickness, 1, 2);
            this.tblRaft_Property.Controls.Add(this.label1, 4, 2);
            this.tblRaft_Property.Controls.Add(this.lblRaft_OffSetUnit, 4, 3);
            this.tblRaft_Property.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblRaft_Property.Location = new System.Drawing.Point(0, 0);
            this.tblRaft_Property.Margin = new System.Windows.Forms.Padding(0);
            this.tblRaft_Property.Name = "tblRaft_Property";
            this.tblRaft_Property.RowCount = 6;
            this.tblRaft_Property.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblRaft_Property.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblRaft_Property.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblRaft_Property.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblRaft_Property.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblRaft_Property.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblRaft_Property.Size = new System.Drawing.Size(325, 170);
            this.tblRaft_Property.TabIndex = 5;
            // 
            // tblRaft_Position
            // 
            this.tblRaft_Position.ColumnCount = 6;
            this.tblRaft_Property.SetColumnSpan(this.tblRaft_Position, 3);
            this.tblRaft_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblRaft_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRaft_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblRaft_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tblRaft_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblRaft_Position.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tblRaft_Position.Controls.Add(this.nudRaftPosY, 5, 0);
            this.tblRaft_Position.Controls.Add(this.nudRaftPosX, 3, 0);
            this.tblRaft_Position.Controls.Add(this.lblStagePropertyPosition, 0, 0);
            this.tblRaft_Position.Controls.Add(this.label9, 2, 0);
            this.tblRaft_Position.Controls.Add(this.label11, 4, 0);
            this.tblRaft_Position.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblRaft_Position.Location = new System.Drawing.Point(5, 119);
            this.tblRaft_Position.Margin = new System.Windows.Forms.Padding(0);
            this.tblRaft_Position.Name = "tblRaft_Position";
            this.tblRaft_Position.RowCount = 1;
            this.tblRaft_Position.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRaft_Position.Size = new System.Drawing.Size(272, 38);
            this.tblRaft_Position.TabIndex = 9;
            // 
            // nudRaftPosY
            // 
            this.nudRaftPosY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRaftPosY.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.nudRaftPosY.DecimalPlaces = 2;
            this.nudRaftPosY.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.nudRaftPosY.ForeColor = System.Drawing.Color.White;
            this.nudRaftPosY.Location = new System.Drawing.Point(216, 7);
            this.nudRaftPosY.Margin = new System.Windows.Forms.Padding(0);
            this.nudRaftPosY.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudRaftPosY.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.nudRaftPosY.Name = "nudRaftPosY";
            this.nudRaftPosY.Size = new System.Drawing.Size(56, 23);
            this.nudRaftPosY.TabIndex = 0;
            this.nudRaftPosY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRaftPosY.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // nudRaftPosX
            // 
            this.nudRaftPosX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRaftPosX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.nudRaftPosX.DecimalPlaces = 2;
            this.nudRaftPosX.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.nudRaftPosX.ForeColor = System.Drawing.Color.White;
            this.nudRaftPosX.Location = new System.Drawing.Point(132, 7);
            this.nudRaftPosX.Margin = new System.Windows.Forms.Padding(0);
            this.nudRaftPosX.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudRaftPosX.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.nudRaftPosX.Name = "nudRaftPosX";
            this.nudRaftPosX.Size = new System.Drawing.Size(56, 23);
            this.nudRaftPosX.TabIndex = 0;
            this.nudRaftPosX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRaftPosX.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // lblStagePropertyPosition
            // 
            this.lblStagePropertyPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStagePropertyPosition.AutoSize = true;
            this.lblStagePropertyPosition.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblStagePropertyPosition.ForeColor = System.Drawing.Color.White;
            this.lblStagePropertyPosition.Location = new System.Drawing.Point(0, 11);
            this.lblStagePropertyPosition.Margin = new System.Windows.Forms.Padding(0);
            this.lblStagePropertyPosition.Name = "lblStagePropertyPosition";
            this.lblStagePropertyPosition.Size = new System.Drawing.Size(70, 15);
            this.lblStagePropertyPosition.TabIndex = 136;
            this.lblStagePropertyPosition.Tag = "";
            this.lblStagePropertyPosition.Text = "Position :";
            this.lblStagePropertyPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(104, 11);
            this.label9.Margin = new System.Windows.Forms.Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 15);
            this.label9.TabIndex = 137;
            this.label9.Tag = "";
            this.label9.Text = "X :";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(188, 11);
            this.label11.Margin = new System.Windows.Forms.Padding(0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(28, 15);
            this.label11.TabIndex = 134;
            this.label11.Tag = "";
            this.label11.Text = "Y :";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tblRaft_Size
            // 
            this.tblRaft_Size.ColumnCount = 6;
            this.tblRaft_Property.SetColumnSpan(this.tblRaft_Size, 3);
            this.tblRaft_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblRaft_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRaft_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblRaft_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tblRaft_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblRaft_Size.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tblRaft_Size.Controls.Add(this.label10, 2, 0);
            this.tblRaft_Size.Controls.Add(this.label14, 4, 0);
            this.tblRaft_Size.Controls.Add(this.nudRaftSizeWidth, 3, 0);
            this.tblRaft_Size.Controls.Add(this.nudRaftSizeHeight, 5, 0);
            this.tblRaft_Size.Controls.Add(this.lblStagePropertySize, 0, 0);
            this.tblRaft_Size.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblRaft_Size.Location = new System.Drawing.Point(5, 81);
            this.tblRaft_Size.Margin = new System.Windows.Forms.Padding(0);
            this.tblRaft_Size.Name = "tblRaft_Size";
            this.tblRaft_Size.RowCount = 1;
            this.tblRaft_Size.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRaft_Size.Size = new System.Drawing.Size(272, 38);
            this.tblRaft_Size.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(104, 13);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(28, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "w :";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(188, 13);
            this.label14.Margin = new System.Windows.Forms.Padding(0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(28, 12);
            this.label14.TabIndex = 2;
            this.label14.Text = "h :";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudRaftSizeWidth
            // 
            this.nudRaftSizeWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRaftSizeWidth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.nudRaftSizeWidth.DecimalPlaces = 2;
            this.nudRaftSizeWidth.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.nudRaftSizeWidth.ForeColor = System.Drawing.Color.White;
            this.nudRaftSizeWidth.Location = new System.Drawing.Point(132, 7);
            this.nudRaftSizeWidth.Margin = new System.Windows.Forms.Padding(0);
            this.nudRaftSizeWidth.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudRaftSizeWidth.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.nudRaftSizeWidth.Name = "nudRaftSizeWidth";
            this.nudRaftSizeWidth.Size = new System.Drawing.Size(56, 23);
            this.nudRaftSizeWidth.TabIndex = 0;
            this.nudRaftSizeWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRaftSizeWidth.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // nudRaftSizeHeight
            // 
            this.nudRaftSizeHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRaftSizeHeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.nudRaftSizeHeight.DecimalPlaces = 2;
            this.nudRaftSizeHeight.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.nudRaftSizeHeight.ForeColor = System.Drawing.Color.White;
            this.nudRaftSizeHeight.Location = new System.Drawing.Point(216, 7);
            this.nudRaftSizeHeight.Margin = new System.Windows.Forms.Padding(0);
            this.nudRaftSizeHeight.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudRaftSizeHeight.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.nudRaftSizeHeight.Name = "nudRaftSizeHeight";
            this.nudRaftSizeHeight.Size = new System.Drawing.Size(56, 23);
            this.nudRaftSizeHeight.TabIndex = 0;
            this.nudRaftSizeHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRaftSizeHeight.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // lblStagePropertySize
            // 
            this.lblStagePropertySize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStagePropertySize.AutoSize = true;
            this.lblStagePropertySize.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblStagePropertySize.ForeColor = System.Drawing.Color.White;
            this.lblStagePropertySize.Location = new System.Drawing.Point(0, 11);
            this.lblStagePropertySize.Margin = new System.Windows.Forms.Padding(0);
            this.lblStagePropertySize.Name = "lblStagePropertySize";
            this.lblStagePropertySize.Size = new System.Drawing.Size(70, 15);
            this.lblStagePropertySize.TabIndex = 133;
            this.lblStagePropertySize.Tag = "";
            this.lblStagePropertySize.Text = "Size :";
            this.lblStagePropertySize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbRaftType
            // 
            this.cbRaftType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRaftType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRaftType.FormattingEnabled = true;
            this.cbRaftType.Location = new System.Drawing.Point(176, 14);
            this.cbRaftType.Margin = new System.Windows.Forms.Padding(0);
            this.cbRaftType.Name = "cbRaftType";
            this.cbRaftType.Size = new System.Drawing.Size(101, 20);
            this.cbRaftType.TabIndex = 139;
            this.cbRaftType.SelectedIndexChanged += new System.EventHandler(this.cbRaftType_SelectedIndexChanged);
            // 
            // lblRaftProperty_Type
            // 
            this.lblRaftProperty_Type.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRaftProperty_Type.AutoSize = true;
            this.lblRaftProperty_Type.ForeColor = System.Drawing.Color.White;
            this.lblRaftProperty_Type.Location = new System.Drawing.Point(5, 18);
            this.lblRaftProperty_Type.Margin = new System.Windows.Forms.Padding(0);
            this.lblRaftProperty_Type.Name = "lblRaftProperty_Type";
            this.lblRaftProperty_Type.Size = new System.Drawing.Size(70, 12);
            this.lblRaftProperty_Type.TabIndex = 140;
            this.lblRaftProperty_Type.Text = "Type";
            this.lblRaftProperty_Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudRaftSizeThickness
            // 
            this.nudRaftSizeThickness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRaftSizeThickness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.nudRaftSizeThickness.DecimalPlaces = 2;
            this.nudRaftSizeThickness.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.nudRaftSizeThickness.Location = new System.Drawing.Point(176, 51);
            this.nudRaftSizeThickness.Margin = new System.Windows.Forms.Padding(0);
            this.nudRaftSizeThickness.Name = "nudRaftSizeThickness";
            this.nudRaftSizeThickness.Size = new System.Drawing.Size(101, 21);
            this.nudRaftSizeThickness.TabIndex = 139;
            this.nudRaftSizeThickness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRaftSizeThickness.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // lblRaftProperty_Thickness
            // 
            this.lblRaftProperty_Thickness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRaftProperty_Thickness.AutoSize = true;
            this.lblRaftProperty_Thickness.ForeColor = System.Drawing.Color.White;
            this.lblRaftProperty_Thickness.Location = new System.Drawing.Point(5, 56);
            this.lblRaftProperty_Thickness.Margin = new System.Windows.Forms.Padding(0);
            this.lblRaftProperty_Thickness.Name = "lblRaftProperty_Thickness";
            this.lblRaftProperty_Thickness.Size = new System.Drawing.Size(70, 12);
            this.lblRaftProperty_Thickness.TabIndex = 138;
            this.lblRaftProperty_Thickness.Text = "Thickness";
            this.lblRaftProperty_Thickness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Malgun Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(290, 56);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 12);
            this.label1.TabIndex = 141;
            this.label1.Text = "mm";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRaft_OffSetUnit
            // 
            this.lblRaft_OffSetUnit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRaft_OffSetUnit.AutoSize = true;
            this.lblRaft_OffSetUnit.Font = new System.Drawing.Font("Malgun Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblRaft_OffSetUnit.ForeColor = System.Drawing.Color.White;
            this.lblRaft_OffSetUnit.Location = new System.Drawing.Point(290, 94);
            this.lblRaft_OffSetUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lblRaft_OffSetUnit.Name = "lblRaft_OffSetUnit";
            this.lblRaft_OffSetUnit.Size = new System.Drawing.Size(21, 12);
            this.lblRaft_OffSetUnit.TabIndex = 142;
            this.lblRaft_OffSetUnit.Text = "mm";
            this.lblRaft_OffSetUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tblRaft_Offset
            // 
            this.tblRaft_Offset.ColumnCount = 3;
            this.tblRaft_Offset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblRaft_Offset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblRaft_Offset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblRaft_Offset.Controls.Add(this.lblRaftProperty_Offset, 0, 0);
            this.tblRaft_Offset.Controls.Add(this.nudRaftOutlineOffset, 2, 0);
            this.tblRaft_Offset.Location = new System.Drawing.Point(11, 135);
            this.tblRaft_Offset.Margin = new System.Windows.Forms.Padding(0);
            this.tblRaft_Offset.Name = "tblRaft_Offset";
            this.tblRaft_Offset.RowCount = 1;
            this.tblRaft_Offset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRaft_Offset.Size = new System.Drawing.Size(276, 35);
            this.tblRaft_Offset.TabIndex = 8;
            // 
            // lblRaftProperty_Offset
            // 
            this.lblRaftProperty_Offset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRaftProperty_Offset.AutoSize = true;
            this.lblRaftProperty_Offset.ForeColor = System.Drawing.Color.White;
            this.lblRaftProperty_Offset.Location = new System.Drawing.Point(0, 11);
            this.lblRaftProperty_Offset.Margin = new System.Windows.Forms.Padding(0);
            this.lblRaftProperty_Offset.Name = "lblRaftProperty_Offset";
            this.lblRaftProperty_Offset.Size = new System.Drawing.Size(70, 12);
            this.lblRaftProperty_Offset.TabIndex = 0;
            this.lblRaftProperty_Offset.Text = "Offset";
            this.lblRaftProperty_Offset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudRaftOutlineOffset
            // 
            this.nudRaftOutlineOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRaftOutlineOffset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.nudRaftOutlineOffset.DecimalPlaces = 2;
            this.nudRaftOutlineOffset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.nudRaftOutlineOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudRaftOutlineOffset.Location = new System.Drawing.Point(173, 7);
            this.nudRaftOutlineOffset.Margin = new System.Windows.Forms.Padding(0);
            this.nudRaftOutlineOffset.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudRaftOutlineOffset.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.nudRaftOutlineOffset.Name = "nudRaftOutlineOffset";
            this.nudRaftOutlineOffset.Size = new System.Drawing.Size(103, 21);
            this.nudRaftOutlineOffset.TabIndex = 1;
            this.nudRaftOutlineOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRaftOutlineOffset.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // HyRaftProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.Controls.Add(this.tblRaft_Property);
            this.Controls.Add(this.tblRaft_Offset);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HyRaftProperty";
            this.Size = new System.Drawing.Size(325, 170);
            this.tblRaft_Property.ResumeLayout(false);
            this.tblRaft_Property.PerformLayout();
            this.tblRaft_Position.ResumeLayout(false);
            this.tblRaft_Position.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftPosY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftPosX)).EndInit();
            this.tblRaft_Size.ResumeLayout(false);
            this.tblRaft_Size.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftSizeWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftSizeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftSizeThickness)).EndInit();
            this.tblRaft_Offset.ResumeLayout(false);
            this.tblRaft_Offset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRaftOutlineOffset)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
