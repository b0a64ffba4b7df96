namespace Ralrabex.UIs
{
    partial class HyFrmPrinterSetting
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
            this.ContentsPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // ContentsPanel
            // 
            this.ContentsPanel.AutoSize = true;
            this.ContentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ContentsPanel.Name = "ContentsPanel";
            this.ContentsPanel.Size = new System.Drawing.Size(369, 347);
            this.ContentsPanel.TabIndex = 0;
            // 
            // HyFrmPrinterSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(369, 347);
            this.Controls.Add(this.ContentsPanel);
            this.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmPrinterSetting";
            this.ShowIcon = false;
            this.Text = "Print Setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HyFrmPrinterSetting_FormClosing);
            this.Load += new System.EventHandler(this.HyFrmPrinterSetting_Load);
            this.VisibleChanged += new System.EventHandler(this.HyFrmPrinterSetting_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel ContentsPanel;
    }
}
