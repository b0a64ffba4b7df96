namespace Ralrabex.UIs
{
    partial class HyFrmGCodeViewer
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyFrmGCodeViewer));
            this.pnInfo = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRefresh = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.lbStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbLayer = new Ralrabex.UIs.UIComponents.HyTextBox();
            this.richGCode = new FastColoredTextBoxNS.FastColoredTextBox();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.pnInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.richGCode)).BeginInit();
            this.SuspendLayout();
            // 
            // pnInfo
            // 
            this.pnInfo.Controls.Add(this.tableLayoutPanel1);
            this.pnInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnInfo.Location = new System.Drawing.Point(0, 0);
            this.pnInfo.Name = "pnInfo";
            this.pnInfo.Size = new System.Drawing.Size(578, 52);
            this.pnInfo.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.Controls.Add(this.btnRefresh, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbStatus, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbLayer, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(578, 52);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRefresh.Image = null;
            this.btnRefresh.Location = new System.Drawing.Point(25, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Selected = false;
            this.btnRefresh.Size = new System.Drawing.Size(104, 46);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Reload";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.ToggleButton = false;
            // 
            // lbStatus
            // 
            this.lbStatus.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lbStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbStatus.ForeColor = System.Drawing.SystemColors.Control;
            this.lbStatus.Location = new System.Drawing.Point(135, 0);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(150, 52);
            this.lbStatus.TabIndex = 2;
            this.lbStatus.Text = "Loading...";
            this.lbStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbStatus.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ForeColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(291, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 52);
            this.label1.TabIndex = 3;
            this.label1.Text = "Layer";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbLayer
            // 
            this.tbLayer.AssignInputType = Ralrabex.UIs.UIComponents.DataTypeEnum.Integer;
            this.tbLayer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.tbLayer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLayer.DecimalPlace = 0;
            this.tbLayer.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.tbLayer.DefaultValue = "0";
            this.tbLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLayer.ForeColor = System.Drawing.Color.White;
            this.tbLayer.InvalidColor = System.Drawing.Color.Red;
            this.tbLayer.Location = new System.Drawing.Point(447, 8);
            this.tbLayer.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.tbLayer.Maximum = 1E+07F;
            this.tbLayer.Minimum = 0F;
            this.tbLayer.Name = "tbLayer";
            this.tbLayer.Size = new System.Drawing.Size(104, 32);
            this.tbLayer.Step = 1F;
            this.tbLayer.TabIndex = 0;
            this.tbLayer.Text = "0";
            this.tbLayer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbLayer.ValidColor = System.Drawing.Color.Yellow;
            this.tbLayer.ValidationComplete += new System.EventHandler<Ralrabex.UIs.UIComponents.ValidatingResultArgs>(this.OnValidationComplete);
            // 
            // richGCode
            // 
            this.richGCode.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
            this.richGCode.AutoScrollMinSize = new System.Drawing.Size(39, 25);
            this.richGCode.BackBrush = null;
            this.richGCode.CharHeight = 25;
            this.richGCode.CharWidth = 14;
            this.richGCode.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.richGCode.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.richGCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richGCode.IsReplaceMode = false;
            this.richGCode.Location = new System.Drawing.Point(0, 52);
            this.richGCode.Name = "richGCode";
            this.richGCode.Paddings = new System.Windows.Forms.Padding(0);
            this.richGCode.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.richGCode.ServiceColors = ((FastColoredTextBoxNS.ServiceColors)(resources.GetObject("richGCode.ServiceColors")));
            this.richGCode.Size = new System.Drawing.Size(578, 635);
            this.richGCode.TabIndex = 4;
            this.richGCode.Zoom = 100;
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 500;
            this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // HyFrmGCodeViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 687);
            this.Controls.Add(this.richGCode);
            this.Controls.Add(this.pnInfo);
            this.Name = "HyFrmGCodeViewer";
            this.Text = "GCode Viewer";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFrmClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFrmClosed);
            this.Load += new System.EventHandler(this.OnFrmLoad);
            this.Shown += new System.EventHandler(this.OnFrmShown);
            this.pnInfo.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.richGCode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnInfo;
        private Ralrabex.UIs.UIComponents.HyImageButton btnRefresh;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label label1;
        private Ralrabex.UIs.UIComponents.HyTextBox tbLayer;
        private FastColoredTextBoxNS.FastColoredTextBox richGCode;
        private System.Windows.Forms.Timer m_Timer;
    }
}
