namespace Ralrabex.UIs
{
	partial class HyFrmPrintMonitor
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
			this.TemperaturePanel = new System.Windows.Forms.Panel ();
			this.m_SampleTimer = new System.Windows.Forms.Timer (this.components);
			this.m_TempGraph = new Ralrabex.UIs.UIComponents.HyTempGraphic ();
			this.m_TempControl = new Ralrabex.UIs.UIComponents.HyTempControl ();
			this.TemperaturePanel.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// TemperaturePanel
			// 
			this.TemperaturePanel.Controls.Add (this.m_TempGraph);
			this.TemperaturePanel.Controls.Add (this.m_TempControl);
			this.TemperaturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TemperaturePanel.Location = new System.Drawing.Point (0, 0);
			this.TemperaturePanel.Margin = new System.Windows.Forms.Padding (2, 2, 2, 2);
			this.TemperaturePanel.Name = "TemperaturePanel";
			this.TemperaturePanel.Size = new System.Drawing.Size (953, 246);
			this.TemperaturePanel.TabIndex = 0;
			// 
			// m_SampleTimer
			// 
			this.m_SampleTimer.Interval = 1000;
			this.m_SampleTimer.Tick += new System.EventHandler (this.OnSampleTick);
			// 
			// m_TempGraph
			// 
			this.m_TempGraph.BackColor = System.Drawing.SystemColors.ButtonShadow;
			this.m_TempGraph.BaseTime = 0;
			this.m_TempGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_TempGraph.Location = new System.Drawing.Point (210, 0);
			this.m_TempGraph.Margin = new System.Windows.Forms.Padding (1);
			this.m_TempGraph.MaxTime = 0;
			this.m_TempGraph.Name = "m_TempGraph";
			this.m_TempGraph.Padding = new System.Windows.Forms.Padding (7, 7, 7, 7);
			this.m_TempGraph.Size = new System.Drawing.Size (743, 246);
			this.m_TempGraph.TabIndex = 1;
			this.m_TempGraph.TimeStep = 60;
			// 
			// m_TempControl
			// 
			this.m_TempControl.AutoScroll = true;
			this.m_TempControl.BackColor = System.Drawing.Color.DimGray;
			this.m_TempControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_TempControl.Font = new System.Drawing.Font ("굴림", 9F);
			this.m_TempControl.Location = new System.Drawing.Point (0, 0);
			this.m_TempControl.Margin = new System.Windows.Forms.Padding (7);
			this.m_TempControl.Name = "m_TempControl";
			this.m_TempControl.Padding = new System.Windows.Forms.Padding (7, 7, 7, 7);
			this.m_TempControl.Process = false;
			this.m_TempControl.Size = new System.Drawing.Size (210, 246);
			this.m_TempControl.TabIndex = 0;
			// 
			// HyFrmPrintMonitor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size (953, 246);
			this.Controls.Add (this.TemperaturePanel);
			this.DockAreas = ((Velvovik.WinFormsUI.Docking.DockAreas)(((Velvovik.WinFormsUI.Docking.DockAreas.Float | Velvovik.WinFormsUI.Docking.DockAreas.DockTop)
				| Velvovik.WinFormsUI.Docking.DockAreas.DockBottom)));
			this.Font = new System.Drawing.Font ("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.Margin = new System.Windows.Forms.Padding (2, 2, 2, 2);
			this.MinimumSize = new System.Drawing.Size (16, 274);
			this.Name = HY_FORM_EDITOR_NAME;
			this.Text = "Print Monitoring";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler (this.HyFrmPrintMonitor_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler (this.OnFormClosed);
			this.Load += new System.EventHandler (this.OnLoad);
			this.Shown += new System.EventHandler (this.OnShown);
			this.TemperaturePanel.ResumeLayout (false);
			this.ResumeLayout (false);
		}

		#endregion

		private System.Windows.Forms.Panel TemperaturePanel;
		private System.Windows.Forms.Timer m_SampleTimer;
		private Ralrabex.UIs.UIComponents.HyTempControl m_TempControl;
		private Ralrabex.UIs.UIComponents.HyTempGraphic m_TempGraph;
	}
}
