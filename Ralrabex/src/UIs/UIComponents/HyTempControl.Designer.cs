namespace Ralrabex.UIs.UIComponents
{
	partial class HyTempControl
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
			this.m_lbGraph = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.m_lbTimeScale = new System.Windows.Forms.Label();
			this.m_lbEdit = new System.Windows.Forms.Label();
			this.m_tbTimeScale = new HyTrackBar();
			this.m_btnClear = new HyImageButton();
			this.m_btnLoad = new HyImageButton();
			this.m_btnSave = new HyImageButton();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lbGraph
			// 
			this.m_lbGraph.AutoSize = true;
			this.m_lbGraph.BackColor = System.Drawing.Color.Transparent;
			this.m_lbGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lbGraph.Font = new System.Drawing.Font("Gulim", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.m_lbGraph.Location = new System.Drawing.Point(3, 238);
			this.m_lbGraph.Margin = new System.Windows.Forms.Padding(3);
			this.m_lbGraph.Name = "m_lbGraph";
			this.m_lbGraph.Size = new System.Drawing.Size(523, 24);
			this.m_lbGraph.TabIndex = 7;
			this.m_lbGraph.Text = "Graph";
			this.m_lbGraph.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.m_lbTimeScale, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.m_lbGraph, 0, 7);
			this.tableLayoutPanel2.Controls.Add(this.m_lbEdit, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.m_tbTimeScale, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.m_btnClear, 0, 5);
			this.tableLayoutPanel2.Controls.Add(this.m_btnLoad, 0, 8);
			this.tableLayoutPanel2.Controls.Add(this.m_btnSave, 0, 9);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 10);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 11;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(529, 403);
			this.tableLayoutPanel2.TabIndex = 10;
			// 
			// m_lbTimeScale
			// 
			this.m_lbTimeScale.AutoSize = true;
			this.m_lbTimeScale.BackColor = System.Drawing.Color.Transparent;
			this.m_lbTimeScale.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lbTimeScale.Font = new System.Drawing.Font("Gulim", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.m_lbTimeScale.Location = new System.Drawing.Point(3, 18);
			this.m_lbTimeScale.Margin = new System.Windows.Forms.Padding(3);
			this.m_lbTimeScale.Name = "m_lbTimeScale";
			this.m_lbTimeScale.Size = new System.Drawing.Size(523, 24);
			this.m_lbTimeScale.TabIndex = 4;
			this.m_lbTimeScale.Text = "Time Scale";
			this.m_lbTimeScale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lbEdit
			// 
			this.m_lbEdit.AutoSize = true;
			this.m_lbEdit.BackColor = System.Drawing.Color.Transparent;
			this.m_lbEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lbEdit.Font = new System.Drawing.Font("Gulim", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.m_lbEdit.Location = new System.Drawing.Point(3, 133);
			this.m_lbEdit.Margin = new System.Windows.Forms.Padding(3);
			this.m_lbEdit.Name = "m_lbEdit";
			this.m_lbEdit.Size = new System.Drawing.Size(523, 24);
			this.m_lbEdit.TabIndex = 6;
			this.m_lbEdit.Text = "Edit";
			this.m_lbEdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_tbTimeScale
			// 
			this.m_tbTimeScale.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tbTimeScale.Location = new System.Drawing.Point(30, 52);
			this.m_tbTimeScale.Margin = new System.Windows.Forms.Padding(30, 7, 7, 7);
			this.m_tbTimeScale.MaxValue = 0;
			this.m_tbTimeScale.Name = "m_tbTimeScale";
			this.m_tbTimeScale.Size = new System.Drawing.Size(492, 56);
			this.m_tbTimeScale.TabIndex = 10;
			// 
			// m_btnClear
			// 
			this.m_btnClear.BackColor = System.Drawing.Color.Transparent;
			this.m_btnClear.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_btnClear.Location = new System.Drawing.Point(30, 167);
			this.m_btnClear.Margin = new System.Windows.Forms.Padding(30, 7, 7, 7);
			this.m_btnClear.Name = "m_btnClear";
			this.m_btnClear.Size = new System.Drawing.Size(90, 46);
			this.m_btnClear.TabIndex = 11;
			this.m_btnClear.Text = "Clear";
			this.m_btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_btnClear.Click += new System.EventHandler(this.OnClearClick);
			// 
			// m_btnLoad
			// 
			this.m_btnLoad.BackColor = System.Drawing.Color.Transparent;
			this.m_btnLoad.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_btnLoad.Location = new System.Drawing.Point(30, 272);
			this.m_btnLoad.Margin = new System.Windows.Forms.Padding(30, 7, 7, 7);
			this.m_btnLoad.Name = "m_btnLoad";
			this.m_btnLoad.Size = new System.Drawing.Size(90, 46);
			this.m_btnLoad.TabIndex = 12;
			this.m_btnLoad.Text = "Load";
			this.m_btnLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_btnLoad.Click += new System.EventHandler(this.OnLoadClick);
			// 
			// m_btnSave
			// 
			this.m_btnSave.BackColor = System.Drawing.Color.Transparent;
			this.m_btnSave.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_btnSave.Location = new System.Drawing.Point(30, 332);
			this.m_btnSave.Margin = new System.Windows.Forms.Padding(30, 7, 7, 7);
			this.m_btnSave.Name = "m_btnSave";
			this.m_btnSave.Size = new System.Drawing.Size(90, 46);
			this.m_btnSave.TabIndex = 13;
			this.m_btnSave.Text = "Save";
			this.m_btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_btnSave.Click += new System.EventHandler(this.OnSaveClick);
			// 
			// HyTempControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.tableLayoutPanel2);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "HyTempControl";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Size = new System.Drawing.Size(549, 423);
			this.SizeChanged += new System.EventHandler(this.OnResize);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label m_lbGraph;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Label m_lbTimeScale;
		private System.Windows.Forms.Label m_lbEdit;
		private HyTrackBar m_tbTimeScale;
		private HyImageButton m_btnClear;
		private HyImageButton m_btnLoad;
		private HyImageButton m_btnSave;
	}
}
