// Stand-in for the fyiReporting engine: one laid-out piece of a report page.
using System.Drawing;

namespace fyiReporting.RDL
{
    /// <summary>A text box, rectangle or line placed on a page; positions and sizes are in points from the page's corner.</summary>
    public class PageItem
    {
        public int Page { get; internal set; }
        public float X { get; internal set; }
        public float Y { get; internal set; }
        public float W { get; internal set; }
        public float H { get; internal set; }
        /// <summary>The text of a text box; null for rectangles and lines.</summary>
        public string Text { get; internal set; }
        public bool IsLine { get; internal set; }
        public string FontFamily { get; internal set; }
        public float FontSize { get; internal set; }
        public bool Bold { get; internal set; }
        public bool Italic { get; internal set; }
        public Color Color { get; internal set; }
        public Color BackColor { get; internal set; }
        public Color BorderColor { get; internal set; }
        public float BorderWidth { get; internal set; }
        public StringAlignment Align { get; internal set; }

        internal float Bottom { get { return Y + H; } }

        public FontStyle FontStyle
        {
            get { return (Bold ? FontStyle.Bold : FontStyle.Regular) | (Italic ? FontStyle.Italic : FontStyle.Regular); }
        }

        internal PageItem Clone()
        {
            return (PageItem)MemberwiseClone();
        }
    }
}
