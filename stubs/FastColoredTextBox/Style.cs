// Stand-in for the FastColoredTextBox control: the styles that colour stretches of its text.
using System;
using System.Drawing;

namespace FastColoredTextBoxNS
{
    /// <summary>Selects styles by the order in which the text box first used them; All selects every style.</summary>
    [Flags]
    public enum StyleIndex : ushort
    {
        None = 0,
        All = 0xFFFF
    }

    /// <summary>How a stretch of text is drawn.</summary>
    public abstract class Style
    {
        /// <summary>Draws text in rect with the text box's font.</summary>
        public abstract void Draw(Graphics g, Font font, string text, RectangleF rect, StringFormat format);
    }

    /// <summary>Text drawn with a brush, an optional background and a font style.</summary>
    public class TextStyle : Style
    {
        public Brush ForeBrush { get; set; }
        public Brush BackgroundBrush { get; set; }
        public FontStyle FontStyle { get; set; }

        public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
        {
            ForeBrush = foreBrush;
            BackgroundBrush = backgroundBrush;
            FontStyle = fontStyle;
        }

        public override void Draw(Graphics g, Font font, string text, RectangleF rect, StringFormat format)
        {
            if (BackgroundBrush != null)
                g.FillRectangle(BackgroundBrush, rect);
            if (ForeBrush == null)
                return;
            if (FontStyle == font.Style)
            {
                g.DrawString(text, font, ForeBrush, rect.Location, format);
                return;
            }
            using (Font styled = new Font(font, FontStyle))
                g.DrawString(text, styled, ForeBrush, rect.Location, format);
        }
    }

    /// <summary>The ready-made styles that the program colours G-code and options with.</summary>
    public class SyntaxHighlighter
    {
        public readonly Style GreenStyle = new TextStyle(Brushes.Green, null, FontStyle.Regular);
        public readonly Style LightGreenStyle = new TextStyle(Brushes.LightGreen, null, FontStyle.Regular);
        public readonly Style YellowStyle = new TextStyle(Brushes.Yellow, null, FontStyle.Regular);
        public readonly Style LightBlueStyle = new TextStyle(Brushes.LightBlue, null, FontStyle.Regular);
        public readonly Style LightGrayStyle = new TextStyle(Brushes.LightGray, null, FontStyle.Regular);
        public readonly Style WhiteBoldStyle = new TextStyle(Brushes.White, null, FontStyle.Bold);
        public readonly Style LightPinkStyle = new TextStyle(Brushes.LightPink, null, FontStyle.Regular);
    }

    /// <summary>The colours of the text box's own marks, as the designer stores them.</summary>
    [Serializable]
    public class ServiceColors
    {
    }
}
