// Stand-in for the FastColoredTextBox control: a stretch of its text, from Start to End.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace FastColoredTextBoxNS
{
    /// <summary>The text between two places of a text box; it finds, styles and unstyles text within it.</summary>
    public class Range
    {
        private readonly FastColoredTextBox tb;
        private Place start;
        private Place end;

        public Range(FastColoredTextBox tb)
            : this(tb, new Place(0, 0), new Place(0, 0))
        {
        }

        /// <summary>The whole line iLine.</summary>
        public Range(FastColoredTextBox tb, int iLine)
            : this(tb, new Place(0, iLine), new Place(tb.GetLineLength(iLine), iLine))
        {
        }

        public Range(FastColoredTextBox tb, int iStartChar, int iStartLine, int iEndChar, int iEndLine)
            : this(tb, new Place(iStartChar, iStartLine), new Place(iEndChar, iEndLine))
        {
        }

        public Range(FastColoredTextBox tb, Place start, Place end)
        {
            this.tb = tb;
            this.start = start;
            this.end = end;
        }

        /// <summary>Setting Start collapses the range to that place (End goes there too), as in the control.</summary>
        public Place Start
        {
            get { return start; }
            set { end = start = value; tb.Invalidate(); }
        }

        public Place End
        {
            get { return end; }
            set { end = value; tb.Invalidate(); }
        }

        public int FromLine { get { return Math.Min(start.iLine, end.iLine); } }
        public int ToLine { get { return Math.Max(start.iLine, end.iLine); } }

        /// <summary>The text of the range, its lines joined with line breaks.</summary>
        public string Text
        {
            get { return GetText(Environment.NewLine); }
        }

        public Range Clone()
        {
            return new Range(tb, start, end);
        }

        /// <summary>Puts Start before End.</summary>
        public void Normalize()
        {
            if (end < start)
            {
                Place p = start;
                start = end;
                end = p;
            }
        }

        /// <summary>The matches of regexPattern within each line of the range.</summary>
        public IEnumerable<Range> GetRangesByLines(string regexPattern, RegexOptions options)
        {
            Regex regex = new Regex(regexPattern, options);
            Place from = start < end ? start : end;
            Place to = start < end ? end : start;
            for (int iLine = from.iLine; iLine <= to.iLine && iLine < tb.LinesCount; iLine++)
            {
                string line = tb.GetLine(iLine);
                int first = iLine == from.iLine ? Math.Min(from.iChar, line.Length) : 0;
                int last = iLine == to.iLine ? Math.Min(to.iChar, line.Length) : line.Length;
                if (last < first)
                    continue;
                foreach (Match m in regex.Matches(line.Substring(first, last - first)))
                    yield return new Range(tb, first + m.Index, iLine, first + m.Index + m.Length, iLine);
            }
        }

        /// <summary>Gives style to every match of regexPattern in the range; with Multiline, $ ends a line.</summary>
        public void SetStyle(Style style, string regexPattern, RegexOptions options)
        {
            Place from = start < end ? start : end;
            List<int> lineStarts = new List<int>();
            string text = GetText("\n", lineStarts);
            foreach (Match m in Regex.Matches(text, regexPattern, options))
            {
                if (m.Length == 0)
                    continue;
                tb.SetStyle(style, ToPlace(m.Index, from, lineStarts), ToPlace(m.Index + m.Length, from, lineStarts));
            }
            tb.Invalidate();
        }

        /// <summary>Removes the styles that styleIndex selects from the range.</summary>
        public void ClearStyle(StyleIndex styleIndex)
        {
            Place from = start < end ? start : end;
            Place to = start < end ? end : start;
            tb.ClearStyle(styleIndex, from, to);
            tb.Invalidate();
        }

        private string GetText(string lineBreak, List<int> lineStarts = null)
        {
            Place from = start < end ? start : end;
            Place to = start < end ? end : start;
            StringBuilder sb = new StringBuilder();
            for (int iLine = from.iLine; iLine <= to.iLine && iLine < tb.LinesCount; iLine++)
            {
                if (iLine > from.iLine)
                    sb.Append(lineBreak);
                if (lineStarts != null)
                    lineStarts.Add(sb.Length);
                string line = tb.GetLine(iLine);
                int first = iLine == from.iLine ? Math.Min(from.iChar, line.Length) : 0;
                int last = iLine == to.iLine ? Math.Min(to.iChar, line.Length) : line.Length;
                if (last > first)
                    sb.Append(line, first, last - first);
            }
            return sb.ToString();
        }

        /// <summary>The place of index in the text that GetText gave, whose lines start at lineStarts.</summary>
        private static Place ToPlace(int index, Place from, List<int> lineStarts)
        {
            int i = lineStarts.BinarySearch(index);
            if (i < 0)
                i = ~i - 1;
            int iChar = index - lineStarts[i] + (i == 0 ? from.iChar : 0);
            return new Place(iChar, from.iLine + i);
        }
    }
}
