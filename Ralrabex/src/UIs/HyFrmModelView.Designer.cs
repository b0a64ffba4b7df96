namespace Ralrabex.UIs
{
    partial class HyFrmModelView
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
            this.SuspendLayout();
            // 
            // HyFrmModelView
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(371, 1026);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.DockAreas = Velvovik.WinFormsUI.Docking.DockAreas.Document;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Name = "HyFrmModelView";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.On_FormClosed);
            this.Load += new System.EventHandler(this.On_FormLoad);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.On_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.On_DragOver);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
