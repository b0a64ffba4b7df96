// Stand-in for the FastColoredTextBox control: a text view that shows lines, scrolls to them,
// selects them and colours stretches of them, drawn on a Windows Forms UserControl.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    /// <summary>
    /// Holds its text as lines and draws only the lines in view, each character in the style that
    /// was last set on it. VisibleRangeChanged tells when other lines come into view.
    /// </summary>
    public class FastColoredTextBox : UserControl, ISupportInitialize
    {
        private static readonly string[] LINE_BREAKS = { "\r\n", "\n", "\r" };

        private readonly List<string> m_Lines = new List<string> { "" };
        private readonly List<Style[]> m_LineStyles = new List<Style[]> { null };
        private readonly List<Style> m_Styles = new List<Style>();
        private readonly VScrollBar m_VScroll;
        private readonly StringFormat m_Format;
        private Range m_Selection;
        private int m_FirstLine;
        private int m_CharHeight;
        private int m_Zoom = 100;

        public event EventHandler VisibleRangeChanged;

        public FastColoredTextBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            m_Format = new StringFormat(StringFormat.GenericTypographic);
            m_Format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            m_VScroll = new VScrollBar { Dock = DockStyle.Right, Minimum = 0, Maximum = 0 };
            m_VScroll.ValueChanged += (s, e) => ScrollTo(m_VScroll.Value);
            Controls.Add(m_VScroll);
            m_Selection = new Range(this);
            SyntaxHighlighter = new SyntaxHighlighter();
            ShowLineNumbers = true;
            SelectionColor = Color.FromArgb(60, Color.Blue);
            DisabledColor = Color.FromArgb(100, 180, 180, 180);
            UpdateCharSize();
        }

        #region Properties
        public SyntaxHighlighter SyntaxHighlighter { get; private set; }
        /// <summary>
        /// Nothing in this stub reads ReadOnly, IsReplaceMode or AutoCompleteBracketsList, because
        /// it offers no editing. In the library, they block typing, switch overwrite typing, and
        /// close brackets as they are typed.
        /// </summary>
        public bool ReadOnly { get; set; }
        public bool ShowLineNumbers { get; set; }
        public bool IsReplaceMode { get; set; }
        public char[] AutoCompleteBracketsList { get; set; }
        public Brush BackBrush { get; set; }
        public Color DisabledColor { get; set; }
        public Color SelectionColor { get; set; }
        public ServiceColors ServiceColors { get; set; }
        public Padding Paddings { get; set; }
        public int CharWidth { get; set; }

        /// <summary>The height of a line in pixels; it follows the font.</summary>
        public int CharHeight
        {
            get { return m_CharHeight; }
            set { m_CharHeight = Math.Max(1, value); UpdateScrollBar(); Invalidate(); }
        }

        /// <summary>The size of the text in percent of the font's.</summary>
        public int Zoom
        {
            get { return m_Zoom; }
            set { m_Zoom = Math.Max(10, value); UpdateCharSize(); }
        }

        public int LinesCount
        {
            get { return m_Lines.Count; }
        }

        /// <summary>The selected text; setting it selects and shows it once DoSelectionVisible is called.</summary>
        public Range Selection
        {
            get { return m_Selection; }
            set { m_Selection = value ?? new Range(this); Invalidate(); }
        }

        /// <summary>The lines in view, from the start of the first to the end of the last.</summary>
        public Range VisibleRange
        {
            get
            {
                int last = Math.Min(m_Lines.Count - 1, m_FirstLine + VisibleLineCount);
                return new Range(this, 0, m_FirstLine, m_Lines[last].Length, last);
            }
        }

        [Browsable(true)]
        public override string Text
        {
            get { return string.Join(Environment.NewLine, m_Lines); }
            set
            {
                Clear();
                AppendText(value ?? "");
            }
        }

        private int VisibleLineCount
        {
            get { return Math.Max(1, (ClientSize.Height - Paddings.Vertical) / m_CharHeight); }
        }
        #endregion

        #region Text
        /// <summary>Empties the text, its styles and the selection.</summary>
        public void Clear()
        {
            m_Lines.Clear();
            m_Lines.Add("");
            m_LineStyles.Clear();
            m_LineStyles.Add(null);
            m_Selection = new Range(this);
            m_FirstLine = 0;
            TextChangedInternal();
        }

        /// <summary>Adds text at the end; its line breaks start new lines.</summary>
        public void AppendText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return;
            string[] parts = text.Split(LINE_BREAKS, StringSplitOptions.None);
            int last = m_Lines.Count - 1;
            m_Lines[last] += parts[0];
            m_LineStyles[last] = null;
            for (int i = 1; i < parts.Length; i++)
            {
                m_Lines.Add(parts[i]);
                m_LineStyles.Add(null);
            }
            TextChangedInternal();
        }

        public int GetLineLength(int iLine)
        {
            return m_Lines[iLine].Length;
        }

        internal string GetLine(int iLine)
        {
            return m_Lines[iLine];
        }

        private void TextChangedInternal()
        {
            UpdateScrollBar();
            Invalidate();
            OnTextChanged(EventArgs.Empty);
            OnVisibleRangeChanged();
        }
        #endregion

        #region Styles
        /// <summary>
        /// Any number of styles is accepted here. The library throws once a text uses more than 16
        /// styles, and this stub's ClearStyle clears any style past the sixteenth whatever the
        /// index bits are.
        /// </summary>
        internal void SetStyle(Style style, Place from, Place to)
        {
            if (!m_Styles.Contains(style))
                m_Styles.Add(style);
            for (int iLine = from.iLine; iLine <= to.iLine && iLine < m_Lines.Count; iLine++)
            {
                int length = m_Lines[iLine].Length;
                int first = iLine == from.iLine ? from.iChar : 0;
                int last = iLine == to.iLine ? Math.Min(to.iChar, length) : length;
                if (first >= last)
                    continue;
                Style[] styles = m_LineStyles[iLine];
                if (styles == null || styles.Length != length)
                    m_LineStyles[iLine] = styles = new Style[length];
                for (int i = first; i < last; i++)
                    styles[i] = style;
            }
        }

        internal void ClearStyle(StyleIndex styleIndex, Place from, Place to)
        {
            for (int iLine = from.iLine; iLine <= to.iLine && iLine < m_Lines.Count; iLine++)
            {
                Style[] styles = m_LineStyles[iLine];
                if (styles == null)
                    continue;
                int first = iLine == from.iLine ? Math.Min(from.iChar, styles.Length) : 0;
                int last = iLine == to.iLine ? Math.Min(to.iChar, styles.Length) : styles.Length;
                for (int i = first; i < last; i++)
                {
                    // A style's bit is its place in the order of first use.
                    int index = styles[i] == null ? -1 : m_Styles.IndexOf(styles[i]);
                    if (index >= 0 && (index >= 16 || ((int)styleIndex & (1 << index)) != 0))
                        styles[i] = null;
                }
            }
        }
        #endregion

        #region Scrolling
        /// <summary>Scrolls the start of the selection into view, near the top.</summary>
        public void DoSelectionVisible()
        {
            int line = Math.Min(Math.Max(0, m_Selection.Start.iLine), m_Lines.Count - 1);
            if (line < m_FirstLine || line >= m_FirstLine + VisibleLineCount)
                ScrollTo(line - VisibleLineCount / 4);
            Invalidate();
        }

        private void ScrollTo(int firstLine)
        {
            firstLine = Math.Max(0, Math.Min(firstLine, m_Lines.Count - VisibleLineCount));
            if (m_VScroll.Value != firstLine && firstLine <= m_VScroll.Maximum)
                m_VScroll.Value = firstLine;
            if (firstLine == m_FirstLine)
                return;
            m_FirstLine = firstLine;
            Invalidate();
            OnVisibleRangeChanged();
        }

        private void UpdateScrollBar()
        {
            if (m_VScroll == null)
                return;
            int visible = VisibleLineCount;
            m_VScroll.LargeChange = visible;
            m_VScroll.SmallChange = 1;
            m_VScroll.Maximum = Math.Max(0, m_Lines.Count - 1);
            m_VScroll.Enabled = m_Lines.Count > visible;
            if (m_FirstLine > Math.Max(0, m_Lines.Count - visible))
                ScrollTo(m_Lines.Count - visible);
        }

        protected virtual void OnVisibleRangeChanged()
        {
            if (VisibleRangeChanged != null)
                VisibleRangeChanged(this, EventArgs.Empty);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ScrollTo(m_FirstLine - Math.Sign(e.Delta) * 3);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only takes focus. In the library, a click also moves the caret and starts a
            // selection.
            Focus();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Keys only scroll the view here, and Home and End act only with Ctrl. In the library,
            // the arrow keys move the caret, and typed keys edit the text unless ReadOnly is set.
            switch (e.KeyCode)
            {
                case Keys.Up: ScrollTo(m_FirstLine - 1); break;
                case Keys.Down: ScrollTo(m_FirstLine + 1); break;
                case Keys.PageUp: ScrollTo(m_FirstLine - VisibleLineCount); break;
                case Keys.PageDown: ScrollTo(m_FirstLine + VisibleLineCount); break;
                case Keys.Home: if (e.Control) ScrollTo(0); break;
                case Keys.End: if (e.Control) ScrollTo(m_Lines.Count); break;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
            OnVisibleRangeChanged();
        }
        #endregion

        #region Drawing
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateCharSize();
        }

        private Font DrawFont
        {
            get { return m_Zoom == 100 ? Font : new Font(Font.FontFamily, Font.Size * m_Zoom / 100f, Font.Style); }
        }

        private void UpdateCharSize()
        {
            Font font = DrawFont;
            m_CharHeight = font.Height + 1;
            CharWidth = TextRenderer.MeasureText("M", font).Width;
            UpdateScrollBar();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Font font = DrawFont;
            if (BackBrush != null)
                g.FillRectangle(BackBrush, ClientRectangle);

            int last = Math.Min(m_Lines.Count - 1, m_FirstLine + VisibleLineCount);
            float gutter = 0;
            if (ShowLineNumbers)
            {
                gutter = g.MeasureString((m_Lines.Count).ToString(), font, PointF.Empty, m_Format).Width + 12;
                using (Brush numbers = new SolidBrush(Color.Teal))
                {
                    for (int iLine = m_FirstLine; iLine <= last; iLine++)
                    {
                        string number = (iLine + 1).ToString();
                        float w = g.MeasureString(number, font, PointF.Empty, m_Format).Width;
                        g.DrawString(number, font, numbers, Paddings.Left + gutter - 6 - w, LineTop(iLine), m_Format);
                    }
                }
            }

            Place selFrom = m_Selection.Start < m_Selection.End ? m_Selection.Start : m_Selection.End;
            Place selTo = m_Selection.Start < m_Selection.End ? m_Selection.End : m_Selection.Start;
            using (Brush plain = new SolidBrush(ForeColor))
            using (Brush selection = new SolidBrush(SelectionColor))
            {
                for (int iLine = m_FirstLine; iLine <= last; iLine++)
                {
                    string line = m_Lines[iLine];
                    Style[] styles = m_LineStyles[iLine];
                    float x0 = Paddings.Left + gutter;
                    float top = LineTop(iLine);
                    // Runs of characters with the same style are drawn together.
                    int runStart = 0;
                    for (int i = 1; i <= line.Length; i++)
                    {
                        Style style = StyleAt(styles, runStart);
                        if (i < line.Length && StyleAt(styles, i) == style)
                            continue;
                        float x = x0 + TextWidth(g, font, line, runStart);
                        RectangleF rect = new RectangleF(x, top, TextWidth(g, font, line, i) - (x - x0), m_CharHeight);
                        string run = line.Substring(runStart, i - runStart);
                        if (style != null)
                            style.Draw(g, font, run, rect, m_Format);
                        else
                            g.DrawString(run, font, plain, rect.Location, m_Format);
                        runStart = i;
                    }
                    if (iLine >= selFrom.iLine && iLine <= selTo.iLine && selFrom != selTo)
                    {
                        int first = iLine == selFrom.iLine ? Math.Min(selFrom.iChar, line.Length) : 0;
                        int end = iLine == selTo.iLine ? Math.Min(selTo.iChar, line.Length) : line.Length;
                        float xs = x0 + TextWidth(g, font, line, first);
                        float xe = x0 + TextWidth(g, font, line, end);
                        if (iLine != selTo.iLine || end == line.Length)
                            xe = Math.Max(xe, ClientSize.Width - m_VScroll.Width);
                        g.FillRectangle(selection, xs, top, Math.Max(1, xe - xs), m_CharHeight);
                    }
                }
            }
            if (!Enabled)
            {
                using (Brush disabled = new SolidBrush(DisabledColor))
                    g.FillRectangle(disabled, ClientRectangle);
            }
            base.OnPaint(e);
        }

        private float LineTop(int iLine)
        {
            return Paddings.Top + (iLine - m_FirstLine) * m_CharHeight;
        }

        private static Style StyleAt(Style[] styles, int i)
        {
            return styles != null && i < styles.Length ? styles[i] : null;
        }

        private float TextWidth(Graphics g, Font font, string line, int length)
        {
            return length <= 0 ? 0 : g.MeasureString(line.Substring(0, length), font, PointF.Empty, m_Format).Width;
        }
        #endregion

        #region ISupportInitialize
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            UpdateScrollBar();
        }
        #endregion
    }
}
