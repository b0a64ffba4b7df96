namespace Ralrabex.UIs
{
    partial class HyFrmPrintHistory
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.hyListView = new Ralrabex.UIs.UIComponents.HyListView();
            this.button1 = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.cbViewCount = new System.Windows.Forms.ComboBox();
            this.lblNumberOfView = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(579, 668);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.panel2.Controls.Add(this.hyListView);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.cbViewCount);
            this.panel2.Controls.Add(this.lblNumberOfView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(579, 668);
            this.panel2.TabIndex = 102;
            // 
            // hyListView
            // 
            this.hyListView.Location = new System.Drawing.Point(7, 40);
            this.hyListView.Name = "hyListView";
            this.hyListView.Size = new System.Drawing.Size(567, 624);
            this.hyListView.TabIndex = 100;
            this.hyListView.ColumnHeaderClicked += new System.EventHandler<Ralrabex.UIs.UIComponents.HyCustomListHeaderClickedEArgs>(this.hyListView_ColumnHeaderClicked);
            this.hyListView.ListItemMouseDoubleClicked += new System.EventHandler<Ralrabex.UIs.UIComponents.HyCustomListItemEArgs>(this.hyListView_ListItemMouseDoubleClicked);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button1.Image = null;
            this.button1.Location = new System.Drawing.Point(289, 7);
            this.button1.Name = "button1";
            this.button1.Selected = false;
            this.button1.Size = new System.Drawing.Size(115, 23);
            this.button1.TabIndex = 100;
            this.button1.Text = null;
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cbViewCount
            // 
            this.cbViewCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbViewCount.FormattingEnabled = true;
            this.cbViewCount.Items.AddRange(new object[] {
            "5",
            "10",
            "20"});
            this.cbViewCount.Location = new System.Drawing.Point(514, 14);
            this.cbViewCount.Name = "cbViewCount";
            this.cbViewCount.Size = new System.Drawing.Size(56, 20);
            this.cbViewCount.TabIndex = 99;
            this.cbViewCount.TabStop = false;
            this.cbViewCount.SelectedIndexChanged += new System.EventHandler(this.cbViewCount_SelectedIndexChanged);
            // 
            // lblNumberOfView
            // 
            this.lblNumberOfView.AutoSize = true;
            this.lblNumberOfView.ForeColor = System.Drawing.Color.White;
            this.lblNumberOfView.Location = new System.Drawing.Point(431, 18);
            this.lblNumberOfView.Name = "lblNumberOfView";
            this.lblNumberOfView.Size = new System.Drawing.Size(80, 12);
            this.lblNumberOfView.TabIndex = 4;
            this.lblNumberOfView.Text = "viewed items";
            // 
            // HyFrmPrintHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(579, 668);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmPrintHistory";
            this.Text = "Print History";
            this.Activated += new System.EventHandler(this.HyFrmPrintHistory_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HyFrmPrintHistory_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HyFrmPrintHistory_FormClosed);
            this.Load += new System.EventHandler(this.HyFrmPrintHistory_Load);
            this.Shown += new System.EventHandler(this.HyFrmPrintHistory_Shown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbViewCount;
        private System.Windows.Forms.Label lblNumberOfView;
        private Ralrabex.UIs.UIComponents.HyImageButton button1;
        private System.Windows.Forms.Panel panel2;
        private Ralrabex.UIs.UIComponents.HyListView hyListView;
    }
}
