// Stand-in for the fyiReporting report viewer: shows a report's pages, finds text in them, prints and saves them.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using fyiReporting.RDL;

namespace fyiReporting.RdlViewer
{
    /// <summary>How the pages are scaled: as set in Zoom, to fit a whole page, to fit the page width, or at their own size.</summary>
    public enum ZoomEnum
    {
        UseZoom,
        FitPage,
        FitWidth,
        ActualSize
    }

    /// <summary>One page at a time, or all pages one under the other.</summary>
    public enum ScrollModeEnum
    {
        SinglePage,
        ContinuousPage
    }

    /// <summary>Gives the RDL text of a subreport by its name.</summary>
    public delegate string SubReportGetContent(string subReportName);

    /// <summary>The viewer's find bar.</summary>
    public class RdlViewerFinds : UserControl
    {
    }

    /// <summary>
    /// Shows the report in SourceFile (or SourceRdl), built with Parameters ("name=value" pairs joined
    /// with &amp;), on white pages over BackColor. Rebuild reads and lays it out again.
    /// </summary>
    public class RdlViewer : UserControl
    {
        private const float PAGE_GAP = 10f;

        private readonly Panel m_Scroller;
        private readonly PagesView m_View;
        private Report m_Report;
        private string m_Error;
        private float m_Zoom = 1f;
        private ZoomEnum m_ZoomMode = ZoomEnum.ActualSize;
        private ScrollModeEnum m_ScrollMode = ScrollModeEnum.ContinuousPage;
        private int m_PageCurrent = 1;
        private float? m_LeftMargin;

        public RdlViewer()
        {
            m_Scroller = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            m_View = new PagesView(this);
            m_Scroller.Controls.Add(m_View);
            m_Scroller.Resize += (s, e) => UpdateView();
            m_Scroller.Scroll += (s, e) => m_View.Invalidate();
            Controls.Add(m_Scroller);
            HighlightAllColor = Color.Fuchsia;
            HighlightItemColor = Color.Aqua;
        }

        #region Properties
        public Uri SourceFile { get; set; }
        public string SourceRdl { get; set; }
        public string Parameters { get; set; }
        public string Folder { get; set; }
        public string ReportName { get; set; }
        public SubReportGetContent dSubReportGetContent { get; set; }
        public bool UseTrueMargins { get; set; }
        public bool SelectTool { get; set; }
        public bool ShowFindPanel { get; set; }
        public bool ShowParameterPanel { get; set; }
        public bool ShowWaitDialog { get; set; }
        public bool HighlightAll { get; set; }
        public bool HighlightCaseSensitive { get; set; }
        public Color HighlightAllColor { get; set; }
        public Color HighlightItemColor { get; set; }
        public string HighlightText { get; set; }
        public PageItem HighlightPageItem { get; set; }

        public ScrollModeEnum ScrollMode
        {
            get { return m_ScrollMode; }
            set { m_ScrollMode = value; UpdateView(); }
        }

        public ZoomEnum ZoomMode
        {
            get { return m_ZoomMode; }
            set { m_ZoomMode = value; UpdateView(); }
        }

        /// <summary>The scale of the pages; setting it shows them at that scale.</summary>
        public float Zoom
        {
            get { return EffectiveZoom; }
            set { m_Zoom = value > 0 ? value : 1f; m_ZoomMode = ZoomEnum.UseZoom; UpdateView(); }
        }

        public int PageCount
        {
            get { return m_Report == null ? 0 : m_Report.Pages.Count; }
        }

        /// <summary>The page shown (from 1); setting it scrolls to it.</summary>
        public int PageCurrent
        {
            get { return m_PageCurrent; }
            set
            {
                m_PageCurrent = Math.Max(1, Math.Min(value, Math.Max(1, PageCount)));
                UpdateView();
                if (m_ScrollMode == ScrollModeEnum.ContinuousPage && m_Report != null)
                    m_Scroller.AutoScrollPosition = new Point(0, (int)ToPixels(PageTop(m_PageCurrent - 1)));
            }
        }

        /// <summary>The page size in points.</summary>
        public float PageWidth
        {
            get { return m_Report == null ? 0 : m_Report.PageWidth; }
        }

        public float PageHeight
        {
            get { return m_Report == null ? 0 : m_Report.PageHeight; }
        }
        #endregion

        #region Report
        /// <summary>Reads the report again and lays it out with the current Parameters; a failure is shown in place of the pages.</summary>
        public void Rebuild()
        {
            m_Report = null;
            m_Error = null;
            HighlightPageItem = null;
            try
            {
                string rdl = SourceRdl;
                if (rdl == null && SourceFile != null)
                    rdl = File.ReadAllText(SourceFile.LocalPath);
                if (rdl != null)
                    m_Report = new Report(rdl, Parameters, m_LeftMargin);
            }
            catch (Exception ex)
            {
                m_Error = ex.Message;
            }
            m_PageCurrent = 1;
            UpdateView();
        }

        /// <summary>Lays the pages out with left margin `margin` (points) from the next Rebuild on, until RecoverLeftMargin.</summary>
        public void RemoveLeftMargin(int margin)
        {
            m_LeftMargin = margin;
        }

        public void RecoverLeftMargin()
        {
            m_LeftMargin = null;
        }

        /// <summary>Saves the report as fileName in the given type.</summary>
        public void SaveAs(string fileName, OutputPresentationType type)
        {
            if (m_Report == null)
                throw new InvalidOperationException(m_Error ?? "No report is loaded.");
            ReportRenderer.Save(m_Report, fileName, type);
        }

        /// <summary>Prints the pages that the document's printer settings ask for.</summary>
        public void Print(PrintDocument document)
        {
            if (m_Report == null)
                throw new InvalidOperationException(m_Error ?? "No report is loaded.");
            PrinterSettings ps = document.PrinterSettings;
            bool all = ps.PrintRange == PrintRange.AllPages;
            int page = all ? 0 : Math.Max(0, ps.FromPage - 1);
            int last = all ? PageCount - 1 : Math.Min(PageCount - 1, ps.PrintRange == PrintRange.Selection ? page : ps.ToPage - 1);
            PrintPageEventHandler handler = (s, e) =>
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                e.Graphics.ScaleTransform(e.Graphics.DpiX / 72f, e.Graphics.DpiY / 72f);
                ReportRenderer.DrawPage(e.Graphics, m_Report, page, null);
                page++;
                e.HasMorePages = page <= last;
            };
            document.PrintPage += handler;
            try { document.Print(); }
            finally { document.PrintPage -= handler; }
        }
        #endregion

        #region Find
        /// <summary>Finds text in the report's text boxes from the start, highlights and shows the first match; null when none.</summary>
        public PageItem Find(string text)
        {
            HighlightText = text;
            HighlightPageItem = null;
            return FindNext();
        }

        /// <summary>Finds the next match of HighlightText after the one found last, from the start once past the end.</summary>
        public PageItem FindNext()
        {
            if (m_Report == null || string.IsNullOrEmpty(HighlightText))
                return null;
            var items = m_Report.Pages.SelectMany(p => p.Where(Matches).OrderBy(i => i.Y).ThenBy(i => i.X)).ToList();
            if (items.Count == 0)
                return null;
            int at = HighlightPageItem == null ? -1 : items.IndexOf(HighlightPageItem);
            HighlightPageItem = items[(at + 1) % items.Count];
            PageCurrent = HighlightPageItem.Page + 1;
            if (m_ScrollMode == ScrollModeEnum.ContinuousPage)
                m_Scroller.AutoScrollPosition = new Point(0, (int)ToPixels(PageTop(HighlightPageItem.Page) + HighlightPageItem.Y) - m_Scroller.ClientSize.Height / 3);
            m_View.Invalidate();
            return HighlightPageItem;
        }

        private bool Matches(PageItem item)
        {
            return item.Text != null && !string.IsNullOrEmpty(HighlightText)
                && item.Text.IndexOf(HighlightText, HighlightCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private Color HighlightOf(PageItem item)
        {
            if (item == HighlightPageItem)
                return HighlightItemColor;
            return HighlightAll && Matches(item) ? HighlightAllColor : Color.Empty;
        }
        #endregion

        #region View
        public override void Refresh()
        {
            UpdateView();
            base.Refresh();
        }

        private float EffectiveZoom
        {
            get
            {
                if (m_Report == null)
                    return m_Zoom;
                float width = m_Scroller.ClientSize.Width - 2 * PAGE_GAP - SystemInformation.VerticalScrollBarWidth;
                float height = m_Scroller.ClientSize.Height - 2 * PAGE_GAP;
                float fitWidth = Math.Max(0.05f, width / ToPixelsAt1(m_Report.PageWidth));
                switch (m_ZoomMode)
                {
                    case ZoomEnum.ActualSize: return 1f;
                    case ZoomEnum.FitWidth: return fitWidth;
                    case ZoomEnum.FitPage: return Math.Max(0.05f, Math.Min(fitWidth, height / ToPixelsAt1(m_Report.PageHeight)));
                    default: return m_Zoom;
                }
            }
        }

        private float ToPixelsAt1(float points)
        {
            return points * DeviceDpi() / 72f;
        }

        private float ToPixels(float points)
        {
            return ToPixelsAt1(points) * EffectiveZoom;
        }

        private float DeviceDpi()
        {
            using (Graphics g = CreateGraphics())
                return g.DpiY;
        }

        /// <summary>The top of page (from 0) in the view, in points.</summary>
        private float PageTop(int page)
        {
            int index = m_ScrollMode == ScrollModeEnum.ContinuousPage ? page : 0;
            return PAGE_GAP + index * (m_Report.PageHeight + PAGE_GAP);
        }

        private void UpdateView()
        {
            if (m_View == null)
                return;
            if (m_Report == null)
            {
                m_View.Size = m_Scroller.ClientSize;
            }
            else
            {
                int shown = m_ScrollMode == ScrollModeEnum.ContinuousPage ? m_Report.Pages.Count : 1;
                m_View.Size = new Size((int)ToPixels(m_Report.PageWidth + 2 * PAGE_GAP),
                    (int)ToPixels(PAGE_GAP + shown * (m_Report.PageHeight + PAGE_GAP)));
            }
            m_View.Invalidate();
        }

        /// <summary>The surface the pages are drawn on; the scroller around it scrolls it.</summary>
        private class PagesView : Control
        {
            private readonly RdlViewer m_Owner;

            public PagesView(RdlViewer owner)
            {
                m_Owner = owner;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.Clear(m_Owner.BackColor);
                Report report = m_Owner.m_Report;
                if (report == null)
                {
                    if (m_Owner.m_Error != null)
                        g.DrawString(m_Owner.m_Error, m_Owner.Font, Brushes.DarkRed, new RectangleF(10, 10, Width - 20, Height - 20));
                    return;
                }
                float scale = m_Owner.ToPixels(1f);
                g.ScaleTransform(scale, scale);
                bool continuous = m_Owner.m_ScrollMode == ScrollModeEnum.ContinuousPage;
                for (int p = continuous ? 0 : m_Owner.m_PageCurrent - 1; p < (continuous ? report.Pages.Count : m_Owner.m_PageCurrent); p++)
                {
                    var state = g.Save();
                    g.TranslateTransform(PAGE_GAP, m_Owner.PageTop(p));
                    g.SetClip(new RectangleF(0, 0, report.PageWidth, report.PageHeight));
                    ReportRenderer.DrawPage(g, report, p, m_Owner.HighlightOf);
                    g.Restore(state);
                }
            }
        }
        #endregion
    }
}
