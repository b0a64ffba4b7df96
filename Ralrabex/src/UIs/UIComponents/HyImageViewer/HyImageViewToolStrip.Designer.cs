namespace Ralrabex.UIs.UIComponents.HyImageViewer
{
	partial class HyImageViewToolStrip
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.IconList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// IconList
			// 
			this.IconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.IconList.ImageSize = new System.Drawing.Size(16, 16);
			this.IconList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// HyImageViewToolStrip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.DoubleBuffered = true;
			this.Name = "HyImageViewToolStrip";
			this.Size = new System.Drawing.Size(397, 69);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.HyImageViewToolStrip_Paint);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.HyImageViewToolStrip_MouseClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HyImageViewToolStrip_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HyImageViewToolStrip_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HyImageViewToolStrip_MouseUp);
			this.Resize += new System.EventHandler(this.HyImageViewToolStrip_Resize);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ImageList IconList;
	}
}
