using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// A borderless TextBox inside a panel that draws its own border: BorderColor normally,
    /// FocusedBorderColor while the text box has the focus (or always with FocusedAlaways).
    /// The inner TextBox is reachable as TextBox; its text as TextValue.
    /// </summary>
    public class HyBorderedTextBox : UserControl
    {
        private readonly TextBox m_TextBox;
        private Color m_BorderColor = Color.Gray;
        private Color m_FocusedBorderColor = Color.DodgerBlue;
        private bool m_bFocusedAlways;
        private BorderStyle m_BorderStyle = BorderStyle.FixedSingle;

        public HyBorderedTextBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            m_TextBox = new TextBox();
            m_TextBox.BorderStyle = BorderStyle.None;
            m_TextBox.Dock = DockStyle.Fill;
            m_TextBox.GotFocus += (s, e) => Invalidate();
            m_TextBox.LostFocus += (s, e) => Invalidate();
            Controls.Add(m_TextBox);
        }

        public TextBox TextBox
        {
            get { return m_TextBox; }
        }

        public string TextValue
        {
            get { return m_TextBox.Text; }
            set { m_TextBox.Text = value; }
        }

        public Color BorderColor { get { return m_BorderColor; } set { m_BorderColor = value; Invalidate(); } }
        public Color FocusedBorderColor { get { return m_FocusedBorderColor; } set { m_FocusedBorderColor = value; Invalidate(); } }
        public bool FocusedAlaways { get { return m_bFocusedAlways; } set { m_bFocusedAlways = value; Invalidate(); } }

        /// <summary>FixedSingle draws the border; None leaves only the text box.</summary>
        public new BorderStyle BorderStyle
        {
            get { return m_BorderStyle; }
            set { m_BorderStyle = value; Invalidate(); }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            m_TextBox.Font = Font;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            m_TextBox.BackColor = BackColor;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            m_TextBox.ForeColor = ForeColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_BorderStyle == BorderStyle.None)
            {
                return;
            }
            Color color = (m_bFocusedAlways || m_TextBox.Focused) ? m_FocusedBorderColor : m_BorderColor;
            using (Pen pen = new Pen(color))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
