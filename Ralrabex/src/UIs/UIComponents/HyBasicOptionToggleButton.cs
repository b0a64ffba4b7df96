using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Image-and-label radio button of the basic print options. ImageList holds the pictures:
    /// index 0 normal, 1 under the mouse, 2 selected. A click selects it, deselects the other toggle buttons
    /// of the same parent and raises SelectedChanged; setting Selected from code raises nothing.
    /// </summary>
    public class HyBasicOptionToggleButton : UserControl
    {
        private bool m_bSelected;
        private bool m_bHover;
        private string m_strLabel = "";
        private ImageList m_ImageList;

        public event EventHandler SelectedChanged;

        public HyBasicOptionToggleButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
        }

        public string Label { get { return m_strLabel; } set { m_strLabel = value ?? ""; Invalidate(); } }
        public ImageList ImageList { get { return m_ImageList; } set { m_ImageList = value; Invalidate(); } }
        public int ImageIndex { get; set; }

        public bool Selected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (m_bSelected)
            {
                return;
            }
            if (Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    HyBasicOptionToggleButton other = sibling as HyBasicOptionToggleButton;
                    if (other != null && other != this)
                    {
                        other.Selected = false;
                    }
                }
            }
            Selected = true;
            HyBasicOptionGroupBox group = FindGroup();
            if (group != null)
            {
                group.Selected = true;
            }
            SelectedChanged?.Invoke(this, EventArgs.Empty);
        }

        private HyBasicOptionGroupBox FindGroup()
        {
            for (Control c = Parent; c != null; c = c.Parent)
            {
                if (c is HyBasicOptionGroupBox) return (HyBasicOptionGroupBox)c;
            }
            return null;
        }

        protected override void OnMouseEnter(EventArgs e) { m_bHover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { m_bHover = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int textHeight = Font.Height + 4;
            Rectangle imageArea = new Rectangle(0, 0, Width, Math.Max(0, Height - textHeight));
            if (m_ImageList != null && m_ImageList.Images.Count > 0)
            {
                int index = m_bSelected ? 2 : m_bHover ? 1 : ImageIndex;
                index = Math.Min(Math.Max(0, index), m_ImageList.Images.Count - 1);
                Image image = m_ImageList.Images[index];
                e.Graphics.DrawImage(image, imageArea.X + (imageArea.Width - image.Width) / 2, imageArea.Y + (imageArea.Height - image.Height) / 2, image.Width, image.Height);
            }
            if (m_bSelected || m_bHover)
            {
                using (Pen pen = new Pen(m_bSelected ? Color.FromArgb(0x00, 0xad, 0xee) : Color.Gray))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
            Color fore = m_bSelected ? Color.FromArgb(0x00, 0xad, 0xee) : ForeColor;
            TextRenderer.DrawText(e.Graphics, m_strLabel, Font, new Rectangle(0, Height - textHeight, Width, textHeight), fore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public delegate void HySelectedGroupBoxHandler(string title);

    /// <summary>
    /// Group of basic print options: a title bar with the group's picture (ImageList index 0,
    /// index 2 while selected) and a "more" button; BodyPanel, as large as the group and transparent (the title bar shows
    /// through it), holds the toggle buttons. When one of its
    /// buttons is picked the group becomes Selected and raises SelectedGroupBox with its Title.
    /// </summary>
    public class HyBasicOptionGroupBox : UserControl
    {
        private const int TITLE_HEIGHT = 28;
        private readonly Panel m_BodyPanel;
        private readonly Label m_MoreButton;
        private string m_strTitle = "";
        private bool m_bSelected;
        private ImageList m_ImageList;

        public event EventHandler ClickMoreBtn;
        public event HySelectedGroupBoxHandler SelectedGroupBox;

        public HyBasicOptionGroupBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            m_BodyPanel = new Panel();
            m_BodyPanel.Name = "BodyPanel";
            m_BodyPanel.BackColor = Color.Transparent;
            m_MoreButton = new Label();
            m_MoreButton.Text = "...";
            m_MoreButton.TextAlign = ContentAlignment.MiddleCenter;
            m_MoreButton.Cursor = Cursors.Hand;
            m_MoreButton.BackColor = Color.Transparent;
            m_MoreButton.Click += (s, e) => ClickMoreBtn?.Invoke(this, EventArgs.Empty);
            // the "more" button stays above the body, which covers the title bar
            Controls.Add(m_MoreButton);
            Controls.Add(m_BodyPanel);
            LayoutChildren();
        }

        public Panel BodyPanel { get { return m_BodyPanel; } }
        public ImageList ImageList { get { return m_ImageList; } set { m_ImageList = value; Invalidate(); } }
        public string Title { get { return m_strTitle; } set { m_strTitle = value ?? ""; Invalidate(); } }

        public bool Selected
        {
            get { return m_bSelected; }
            set
            {
                bool changed = m_bSelected != value;
                m_bSelected = value;
                Invalidate();
                if (changed && value)
                {
                    SelectedGroupBox?.Invoke(m_strTitle);
                }
            }
        }

        public void setEnable(bool bEnable)
        {
            Enabled = bEnable;
            m_BodyPanel.Enabled = bEnable;
            Invalidate();
        }

        private void LayoutChildren()
        {
            m_MoreButton.SetBounds(Math.Max(0, Width - TITLE_HEIGHT), 0, TITLE_HEIGHT, TITLE_HEIGHT);
            // The designers place the body's controls from the top of the group, below the title bar that
            // shows through the transparent body.
            m_BodyPanel.SetBounds(0, 0, Width, Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_BodyPanel != null) LayoutChildren();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var theme = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme;
            Color titleBack = theme == null ? SystemColors.ControlDark : (m_bSelected ? theme.HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR : theme.HYOPTIONGROUPBOX_TITLEBAR_BACKGROUND_COLOR);
            Color titleFore = theme == null ? SystemColors.ControlText : (m_bSelected ? theme.HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_TEXT_COLOR : theme.HYOPTIONGROUPBOX_TITLEBAR_TEXT_COLOR);
            using (SolidBrush back = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }
            using (SolidBrush brush = new SolidBrush(titleBack))
            {
                e.Graphics.FillRectangle(brush, 0, 0, Width, TITLE_HEIGHT);
            }
            int x = 4;
            if (m_ImageList != null && m_ImageList.Images.Count > 0)
            {
                Image image = m_ImageList.Images[m_bSelected ? Math.Min(2, m_ImageList.Images.Count - 1) : 0];
                e.Graphics.DrawImage(image, x, (TITLE_HEIGHT - image.Height) / 2, image.Width, image.Height);
                x += image.Width + 4;
            }
            TextRenderer.DrawText(e.Graphics, m_strTitle, Font, new Rectangle(x, 0, Math.Max(0, Width - x - TITLE_HEIGHT), TITLE_HEIGHT), titleFore,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
