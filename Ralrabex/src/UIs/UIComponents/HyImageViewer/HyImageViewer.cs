using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents.HyImageViewer
{
    /// <summary>
    /// Shows one image zoomed (Zoom, in percent) and turned (Rotation: 0, 90, 180 or 270) on a
    /// double-buffered panel. The wheel or the zoom buttons zoom, dragging moves the image,
    /// "fit" makes it fit the panel. Page Up / Page Down ask the owner for the previous or next
    /// image through NavigateButtonClicked. Every zoom change raises ZoomChanged with the ratio.
    /// The image given stays the caller's: the viewer draws from its own copy.
    /// </summary>
    public class HyImageViewer : UserControl
    {
        private const double ZOOM_STEP = 1.25;
        private const double ZOOM_MIN = 5;
        private const double ZOOM_MAX = 3200;

        private readonly HyPanelDoubleBuffered m_Panel;
        private HyMultiPageImage m_Image;
        private Bitmap m_Source;
        private double m_dZoom = 100;
        private int m_nRotation;
        private Point m_Offset;
        private Point m_DragStart;
        private bool m_bDragging;
        private Color m_BackgroundColor = Color.FromArgb(40, 40, 41);

        public event EventHandler<ImageViewerZoomRatioEventArgs> ZoomChanged;
        public event EventHandler<ImageViewerNavigateEventArgs> NavigateButtonClicked;

        public HyImageViewer()
        {
            m_Panel = new HyPanelDoubleBuffered();
            m_Panel.Dock = DockStyle.Fill;
            m_Panel.BackColor = m_BackgroundColor;
            m_Panel.Paint += On_PanelPaint;
            m_Panel.MouseDown += On_PanelMouseDown;
            m_Panel.MouseMove += On_PanelMouseMove;
            m_Panel.MouseUp += (s, e) => m_bDragging = false;
            m_Panel.MouseWheel += On_PanelMouseWheel;
            m_Panel.MouseEnter += (s, e) => m_Panel.Focus();
            Controls.Add(m_Panel);
            ShowPreview = true;
            GifFPS = 15;
        }

        [DefaultValue(null)]
        public Bitmap Image
        {
            get { return m_Source; }
            set
            {
                m_Source = value;
                if (value == null)
                {
                    if (m_Image != null) m_Image.Dispose();
                    m_Image = null;
                }
                else if (m_Image == null)
                {
                    m_Image = new HyMultiPageImage(new Bitmap(value));
                }
                else
                {
                    m_Image.Image = new Bitmap(value);
                }
                if (m_Image != null && m_nRotation != 0) m_Image.Rotate(m_nRotation);
                m_Panel.Invalidate();
            }
        }

        /// <summary>Zoom in percent, kept between 5 and 3200.</summary>
        public double Zoom
        {
            get { return m_dZoom; }
            set
            {
                double zoom = Math.Max(ZOOM_MIN, Math.Min(ZOOM_MAX, value));
                if (zoom == m_dZoom) return;
                m_dZoom = zoom;
                m_Panel.Invalidate();
                ZoomChanged?.Invoke(this, new ImageViewerZoomRatioEventArgs(this, m_dZoom / 100.0));
            }
        }

        /// <summary>0, 90, 180 or 270 degrees; other values are ignored.</summary>
        public int Rotation
        {
            get { return m_nRotation; }
            set
            {
                if (value != 0 && value != 90 && value != 180 && value != 270) return;
                m_nRotation = value;
                if (m_Source != null)
                {
                    m_Image.Image = new Bitmap(m_Source);
                    m_Image.Rotate(value);
                }
                m_Panel.Invalidate();
            }
        }

        public Color BackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; m_Panel.BackColor = value; }
        }

        public new BorderStyle BorderStyle
        {
            get { return m_Panel.BorderStyle; }
            set { m_Panel.BorderStyle = value; }
        }

        public bool GifAnimation { get; set; }
        public double GifFPS { get; set; }
        public bool PreviewPanelVisible { get; set; }
        public bool ShowPreview { get; set; }
        public bool ToolBarVisible { get; set; }

        public bool Scrollbars
        {
            get { return m_Panel.AutoScroll; }
            set { m_Panel.AutoScroll = value; }
        }

        public void btnZoomIn_Click()
        {
            Zoom = m_dZoom * ZOOM_STEP;
        }

        public void btnZoomOut_Click()
        {
            Zoom = m_dZoom / ZOOM_STEP;
        }

        /// <summary>Centres the image and zooms it to fit the panel.</summary>
        public void btnFitToScreen_Click()
        {
            m_Offset = Point.Empty;
            Bitmap page = m_Image == null ? null : m_Image.Page;
            if (page == null || page.Width == 0 || page.Height == 0 || m_Panel.ClientSize.Width == 0 || m_Panel.ClientSize.Height == 0)
            {
                Zoom = 100;
                return;
            }
            Zoom = 100.0 * Math.Min((double)m_Panel.ClientSize.Width / page.Width, (double)m_Panel.ClientSize.Height / page.Height);
            m_Panel.Invalidate();
        }

        /// <summary>Called when the owner's size changes: the image is laid out again.</summary>
        public void ResizComponent()
        {
            m_Panel.Invalidate();
        }

        private void On_PanelPaint(object sender, PaintEventArgs e)
        {
            Bitmap page = m_Image == null ? null : m_Image.Page;
            if (page == null) return;
            int w = (int)(page.Width * m_dZoom / 100.0);
            int h = (int)(page.Height * m_dZoom / 100.0);
            int x = (m_Panel.ClientSize.Width - w) / 2 + m_Offset.X;
            int y = (m_Panel.ClientSize.Height - h) / 2 + m_Offset.Y;
            e.Graphics.InterpolationMode = m_dZoom >= 100 ? InterpolationMode.NearestNeighbor : InterpolationMode.HighQualityBilinear;
            e.Graphics.DrawImage(page, x, y, w, h);
        }

        private void On_PanelMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_bDragging = true;
                m_DragStart = new Point(e.X - m_Offset.X, e.Y - m_Offset.Y);
            }
        }

        private void On_PanelMouseMove(object sender, MouseEventArgs e)
        {
            if (m_bDragging)
            {
                m_Offset = new Point(e.X - m_DragStart.X, e.Y - m_DragStart.Y);
                m_Panel.Invalidate();
            }
        }

        private void On_PanelMouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0) btnZoomIn_Click();
            else if (e.Delta < 0) btnZoomOut_Click();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.PageUp || keyData == Keys.PageDown)
            {
                NavigateButtonClicked?.Invoke(this, new ImageViewerNavigateEventArgs(this,
                    keyData == Keys.PageUp ? ImageViewerNavigateEventArgs.NavigateType.Backward : ImageViewerNavigateEventArgs.NavigateType.Foward));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Image != null)
            {
                m_Image.Dispose();
                m_Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
