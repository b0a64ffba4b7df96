namespace Ralrabex.UIs
{
    partial class HyFrmReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyFrmReport));
            this.reportViewer = new fyiReporting.RdlViewer.RdlViewer();
            this.m_ReportToolStrip = new System.Windows.Forms.ToolStrip();
            this.btnTopPage = new System.Windows.Forms.ToolStripButton();
            this.btnPreviousePage = new System.Windows.Forms.ToolStripButton();
            this.tbPageNum = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.lblTotalPageNumber = new System.Windows.Forms.ToolStripLabel();
            this.btnNextPage = new System.Windows.Forms.ToolStripButton();
            this.btnLastPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.btnLoadStop = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrintReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.btnPageSetup = new System.Windows.Forms.ToolStripButton();
            this.btnExport = new System.Windows.Forms.ToolStripSplitButton();
            this.btnExportPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cbFitMode = new System.Windows.Forms.ToolStripComboBox();
            this.tbSearchText = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.btnFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.m_ReportToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // reportViewer
            // 
            this.reportViewer.BackColor = System.Drawing.SystemColors.ControlDark;
            this.reportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.reportViewer.dSubReportGetContent = null;
            this.reportViewer.Folder = null;
            this.reportViewer.HighlightAll = false;
            this.reportViewer.HighlightAllColor = System.Drawing.Color.Fuchsia;
            this.reportViewer.HighlightCaseSensitive = false;
            this.reportViewer.HighlightItemColor = System.Drawing.Color.Aqua;
            this.reportViewer.HighlightPageItem = null;
            this.reportViewer.HighlightText = null;
            this.reportViewer.Location = new System.Drawing.Point(0, 42);
            this.reportViewer.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.PageCurrent = 1;
            this.reportViewer.Parameters = "";
            this.reportViewer.ReportName = null;
            this.reportViewer.ScrollMode = fyiReporting.RdlViewer.ScrollModeEnum.ContinuousPage;
            this.reportViewer.SelectTool = false;
            this.reportViewer.ShowFindPanel = false;
            this.reportViewer.ShowParameterPanel = false;
            this.reportViewer.ShowWaitDialog = false;
            this.reportViewer.Size = new System.Drawing.Size(1167, 1310);
            this.reportViewer.SourceFile = null;
            this.reportViewer.SourceRdl = null;
            this.reportViewer.TabIndex = 0;
            this.reportViewer.UseTrueMargins = true;
            this.reportViewer.Zoom = 0.9099177F;
            this.reportViewer.ZoomMode = fyiReporting.RdlViewer.ZoomEnum.ActualSize;
            // 
            // m_ReportToolStrip
            // 
            this.m_ReportToolStrip.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.m_ReportToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ReportToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.m_ReportToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTopPage,
            this.btnPreviousePage,
            this.tbPageNum,
            this.toolStripLabel1,
            this.lblTotalPageNumber,
            this.btnNextPage,
            this.btnLastPage,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.btnLoadStop,
            this.btnRefresh,
            this.toolStripSeparator2,
            this.btnPrintReport,
            this.toolStripButton7,
            this.btnPageSetup,
            this.btnExport,
            this.toolStripSeparator3,
            this.cbFitMode,
            this.tbSearchText,
            this.toolStripLabel2,
            this.btnFind,
            this.toolStripSeparator4,
            this.btnNext});
            this.m_ReportToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ReportToolStrip.Name = "m_ReportToolStrip";
            this.m_ReportToolStrip.Size = new System.Drawing.Size(1167, 33);
            this.m_ReportToolStrip.TabIndex = 1;
            this.m_ReportToolStrip.Text = "Report Toolbar";
            // 
            // btnTopPage
            // 
            this.btnTopPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTopPage.Enabled = false;
            this.btnTopPage.Image = global::Ralrabex.Properties.Resources.start;
            this.btnTopPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTopPage.Name = "btnTopPage";
            this.btnTopPage.Size = new System.Drawing.Size(28, 30);
            this.btnTopPage.Text = "Top Page";
            // 
            // btnPreviousePage
            // 
            this.btnPreviousePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPreviousePage.Enabled = false;
            this.btnPreviousePage.Image = global::Ralrabex.Properties.Resources.go_previous;
            this.btnPreviousePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreviousePage.Name = "btnPreviousePage";
            this.btnPreviousePage.Size = new System.Drawing.Size(28, 30);
            this.btnPreviousePage.Text = "Previouse Page";
            // 
            // tbPageNum
            // 
            this.tbPageNum.Enabled = false;
            this.tbPageNum.Name = "tbPageNum";
            this.tbPageNum.Size = new System.Drawing.Size(141, 33);
            this.tbPageNum.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(29, 30);
            this.toolStripLabel1.Text = "of";
            // 
            // lblTotalPageNumber
            // 
            this.lblTotalPageNumber.Name = "lblTotalPageNumber";
            this.lblTotalPageNumber.Size = new System.Drawing.Size(22, 30);
            this.lblTotalPageNumber.Text = "1";
            // 
            // btnNextPage
            // 
            this.btnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNextPage.Enabled = false;
            this.btnNextPage.Image = global::Ralrabex.Properties.Resources.stock_right;
            this.btnNextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(28, 30);
            this.btnNextPage.Text = "Next Page";
            // 
            // btnLastPage
            // 
            this.btnLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLastPage.Enabled = false;
            this.btnLastPage.Image = global::Ralrabex.Properties.Resources.go_last;
            this.btnLastPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(28, 30);
            this.btnLastPage.Text = "Last Page";
            this.btnLastPage.ToolTipText = "Last Page";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Enabled = false;
            this.toolStripButton2.Image = global::Ralrabex.Properties.Resources.back;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(28, 30);
            this.toolStripButton2.Text = "Back";
            // 
            // btnLoadStop
            // 
            this.btnLoadStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLoadStop.Enabled = false;
            this.btnLoadStop.Image = global::Ralrabex.Properties.Resources.stock_stop;
            this.btnLoadStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadStop.Name = "btnLoadStop";
            this.btnLoadStop.Size = new System.Drawing.Size(28, 30);
            this.btnLoadStop.Text = "Stop";
            this.btnLoadStop.Click += new System.EventHandler(this.btnLoadStop_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Enabled = false;
            this.btnRefresh.Image = global::Ralrabex.Properties.Resources.stock_refresh;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(28, 30);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrintReport.Image = global::Ralrabex.Properties.Resources.printer_remote;
            this.btnPrintReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new System.Drawing.Size(28, 30);
            this.btnPrintReport.Text = "Print";
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Enabled = false;
            this.toolStripButton7.Image = global::Ralrabex.Properties.Resources.summary;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(28, 30);
            this.toolStripButton7.Text = "Summary";
            // 
            // btnPageSetup
            // 
            this.btnPageSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPageSetup.Image = global::Ralrabex.Properties.Resources.page_setup;
            this.btnPageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPageSetup.Name = "btnPageSetup";
            this.btnPageSetup.Size = new System.Drawing.Size(28, 30);
            this.btnPageSetup.Text = "Page Setup";
            this.btnPageSetup.Click += new System.EventHandler(this.btnPageSetup_Click);
            // 
            // btnExport
            // 
            this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExportPdf});
            this.btnExport.Image = global::Ralrabex.Properties.Resources.export;
            this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(45, 30);
            this.btnExport.Text = "Export report";
            this.btnExport.ButtonClick += new System.EventHandler(this.btnExport_ButtonClick);
            // 
            // btnExportPdf
            // 
            this.btnExportPdf.Image = global::Ralrabex.Properties.Resources.page_pdf;
            this.btnExportPdf.Name = "btnExportPdf";
            this.btnExportPdf.Size = new System.Drawing.Size(210, 30);
            this.btnExportPdf.Text = "Export Pdf";
            this.btnExportPdf.Click += new System.EventHandler(this.btnExportPdf_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 33);
            // 
            // cbFitMode
            // 
            this.cbFitMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFitMode.Name = "cbFitMode";
            this.cbFitMode.Size = new System.Drawing.Size(171, 33);
            this.cbFitMode.SelectedIndexChanged += new System.EventHandler(this.cbFitMode_SelectedIndexChanged);
            // 
            // tbSearchText
            // 
            this.tbSearchText.Name = "tbSearchText";
            this.tbSearchText.Size = new System.Drawing.Size(141, 33);
            this.tbSearchText.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbSearchText.TextChanged += new System.EventHandler(this.tbSearchText_TextChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(18, 30);
            this.toolStripLabel2.Text = " ";
            // 
            // btnFind
            // 
            this.btnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnFind.Enabled = false;
            this.btnFind.Image = ((System.Drawing.Image)(resources.GetObject("btnFind.Image")));
            this.btnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(50, 30);
            this.btnFind.Text = "Find";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 33);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnNext.Enabled = false;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(54, 30);
            this.btnNext.Text = "Next";
            this.btnNext.ToolTipText = "next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // HyFrmReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1167, 1311);
            this.Controls.Add(this.m_ReportToolStrip);
            this.Controls.Add(this.reportViewer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmReport";
            this.ShowIcon = false;
            this.Text = "Report View";
            this.Load += new System.EventHandler(this.HyFrmReport_Load);
            this.m_ReportToolStrip.ResumeLayout(false);
            this.m_ReportToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private fyiReporting.RdlViewer.RdlViewer reportViewer;
        private System.Windows.Forms.ToolStrip m_ReportToolStrip;
        private System.Windows.Forms.ToolStripButton btnTopPage;
        private System.Windows.Forms.ToolStripButton btnPreviousePage;
        private System.Windows.Forms.ToolStripButton btnNextPage;
        private System.Windows.Forms.ToolStripTextBox tbPageNum;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton btnLastPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton btnLoadStop;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnPrintReport;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton btnPageSetup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripComboBox cbFitMode;
        private System.Windows.Forms.ToolStripTextBox tbSearchText;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSplitButton btnExport;
        private System.Windows.Forms.ToolStripMenuItem btnExportPdf;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel lblTotalPageNumber;
        private System.Windows.Forms.ToolStripButton btnFind;
        private System.Windows.Forms.ToolStripButton btnNext;
    }
}
