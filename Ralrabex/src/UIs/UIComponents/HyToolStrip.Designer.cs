namespace Ralrabex.UIs.UIComponents
{
  partial class HyToolStrip
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // HyToolStrip
      // 
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "HyToolStrip";
      this.Size = new System.Drawing.Size(150, 75);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
      this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
      this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
      this.Resize += new System.EventHandler(this.OnResize);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
