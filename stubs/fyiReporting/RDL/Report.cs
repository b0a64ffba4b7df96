// Stand-in for the fyiReporting engine: reads an RDL report, fetches its data and lays it out in pages.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Mono.Data.Sqlite;

namespace fyiReporting.RDL
{
    /// <summary>
    /// A report made ready to show: its page size and margins (points) and the items of each page.
    /// Read from RDL: DataSources (DataProvider SQLite), DataSets with a query, query parameters and
    /// fields, ReportParameters, PageHeader, Body and PageFooter holding Textbox, Rectangle and Line
    /// items, with Style and Visibility/Hidden. Values are plain text or expressions: "=" followed by
    /// "text", Fields!F.Value, Parameters!P.Value, Globals!PageNumber, Globals!TotalPages,
    /// Globals!ExecutionTime, First(Fields!F.Value, "DataSet"), IIf(c, a, b), joined with &amp; and
    /// compared with = or &lt;&gt;. A hidden item gives up its height to the items below it; a text
    /// box with CanGrow grows to fit its text and pushes the items below it down.
    /// </summary>
    public class Report
    {
        private readonly Dictionary<string, string> m_Parameters;
        private readonly Dictionary<string, DataTable> m_Data = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Dictionary<string, string>> m_Fields = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private string m_FirstDataSet;
        private int m_PageNumber;
        private int m_TotalPages;
        private readonly DateTime m_ExecutionTime = DateTime.Now;

        public float PageWidth { get; private set; }
        public float PageHeight { get; private set; }
        public float LeftMargin { get; private set; }
        public float TopMargin { get; private set; }
        public float RightMargin { get; private set; }
        public float BottomMargin { get; private set; }
        public List<List<PageItem>> Pages { get; private set; }

        /// <summary>Builds the report from RDL text; parameters are "name=value" pairs joined with &amp;; leftMargin, when set, replaces the report's.</summary>
        public Report(string rdl, string parameters, float? leftMargin)
        {
            m_Parameters = ParseParameters(parameters);
            XElement report = XDocument.Parse(rdl).Root;
            foreach (XElement p in Children(Child(report, "ReportParameters"), "ReportParameter"))
            {
                string name = (string)p.Attribute("Name");
                if (!m_Parameters.ContainsKey(name))
                {
                    XElement value = Child(Child(Child(p, "DefaultValue"), "Values"), "Value");
                    m_Parameters[name] = value != null ? value.Value : "";
                }
            }

            PageWidth = Size(Value(report, "PageWidth"), 612);
            PageHeight = Size(Value(report, "PageHeight"), 792);
            LeftMargin = leftMargin ?? Size(Value(report, "LeftMargin"), 0);
            TopMargin = Size(Value(report, "TopMargin"), 0);
            RightMargin = Size(Value(report, "RightMargin"), 0);
            BottomMargin = Size(Value(report, "BottomMargin"), 0);

            LoadData(report);
            Layout(report);
        }

        #region Data
        private void LoadData(XElement report)
        {
            Dictionary<string, XElement> sources = Children(Child(report, "DataSources"), "DataSource")
                .ToDictionary(s => (string)s.Attribute("Name"), StringComparer.OrdinalIgnoreCase);
            foreach (XElement set in Children(Child(report, "DataSets"), "DataSet"))
            {
                string name = (string)set.Attribute("Name");
                XElement query = Child(set, "Query");
                XElement source;
                if (!sources.TryGetValue(Value(query, "DataSourceName") ?? "", out source))
                    throw new InvalidOperationException("DataSet " + name + " names no known DataSource.");
                XElement props = Child(source, "ConnectionProperties");
                string provider = Value(props, "DataProvider") ?? "";
                // Only the SQLite data provider is accepted here, and any other provider throws
                // NotSupportedException; fyiReporting itself also reads data through other
                // providers, such as SQL Server, ODBC and OLE DB.
                if (!provider.Equals("SQLite", StringComparison.OrdinalIgnoreCase))
                    throw new NotSupportedException("Data provider " + provider + " is not supported; SQLite is.");

                DataTable table = new DataTable(name);
                using (SqliteConnection conn = new SqliteConnection(Text(Evaluate(Value(props, "ConnectString")))))
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = Value(query, "CommandText");
                    foreach (XElement qp in Children(Child(query, "QueryParameters"), "QueryParameter"))
                        cmd.Parameters.Add(new SqliteParameter((string)qp.Attribute("Name"), Evaluate(Value(qp, "Value"))));
                    conn.Open();
                    using (IDataReader reader = cmd.ExecuteReader())
                        table.Load(reader);
                }
                m_Data[name] = table;
                m_Fields[name] = Children(Child(set, "Fields"), "Field")
                    .ToDictionary(f => (string)f.Attribute("Name"), f => Value(f, "DataField") ?? (string)f.Attribute("Name"), StringComparer.OrdinalIgnoreCase);
                if (m_FirstDataSet == null)
                    m_FirstDataSet = name;
            }
        }

        private static Dictionary<string, string> ParseParameters(string parameters)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in (parameters ?? "").Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    result[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1);
            }
            return result;
        }
        #endregion

        #region Expressions
        /// <summary>The value of an RDL value: plain text, or an expression after "=".</summary>
        internal object Evaluate(string expr)
        {
            if (expr == null)
                return "";
            if (!expr.StartsWith("="))
                return expr;
            return Eval(expr.Substring(1).Trim());
        }

        private object Eval(string expr)
        {
            List<string> parts = SplitTop(expr, "<>");
            if (parts.Count == 2)
                return !SameValue(Eval(parts[0]), Eval(parts[1]));
            parts = SplitTop(expr, "=");
            if (parts.Count == 2)
                return SameValue(Eval(parts[0]), Eval(parts[1]));
            parts = SplitTop(expr, "&");
            if (parts.Count > 1)
                return string.Concat(parts.Select(p => Text(Eval(p))));
            return Term(expr.Trim());
        }

        private object Term(string term)
        {
            if (term.StartsWith("(") && term.EndsWith(")"))
                return Eval(term.Substring(1, term.Length - 2));
            if (term.StartsWith("\"") && term.EndsWith("\"") && term.Length >= 2)
                return term.Substring(1, term.Length - 2).Replace("\"\"", "\"");
            if (term.Equals("True", StringComparison.OrdinalIgnoreCase))
                return true;
            if (term.Equals("False", StringComparison.OrdinalIgnoreCase))
                return false;
            double number;
            if (double.TryParse(term, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number;
            if (term.StartsWith("Parameters!", StringComparison.OrdinalIgnoreCase))
            {
                string value;
                return m_Parameters.TryGetValue(Member(term), out value) ? value : "";
            }
            if (term.StartsWith("Fields!", StringComparison.OrdinalIgnoreCase))
                return Field(Member(term), m_FirstDataSet);
            if (term.Equals("Globals!PageNumber", StringComparison.OrdinalIgnoreCase))
                return m_PageNumber;
            if (term.Equals("Globals!TotalPages", StringComparison.OrdinalIgnoreCase))
                return m_TotalPages;
            if (term.Equals("Globals!ExecutionTime", StringComparison.OrdinalIgnoreCase))
                return m_ExecutionTime;
            int open = term.IndexOf('(');
            if (open > 0 && term.EndsWith(")"))
            {
                string func = term.Substring(0, open).Trim();
                List<string> args = SplitTop(term.Substring(open + 1, term.Length - open - 2), ",");
                if (func.Equals("First", StringComparison.OrdinalIgnoreCase) && args[0].Trim().StartsWith("Fields!", StringComparison.OrdinalIgnoreCase))
                    return Field(Member(args[0].Trim()), args.Count > 1 ? Text(Eval(args[1])) : m_FirstDataSet);
                if (func.Equals("IIf", StringComparison.OrdinalIgnoreCase) && args.Count == 3)
                    return IsTrue(Eval(args[0])) ? Eval(args[1]) : Eval(args[2]);
            }
            // Any expression outside the small set handled above throws FormatException here, such
            // as an aggregate like Sum or Count or a function like Format; fyiReporting's own
            // expression engine evaluates a much wider range of functions and operators.
            throw new FormatException("Expression not understood: " + term);
        }

        /// <summary>The name in Fields!Name.Value or Parameters!Name.Value.</summary>
        private static string Member(string term)
        {
            string name = term.Substring(term.IndexOf('!') + 1);
            int dot = name.IndexOf('.');
            return dot >= 0 ? name.Substring(0, dot) : name;
        }

        /// <summary>The field of the first row of a data set (a report without lists shows one record).</summary>
        private object Field(string name, string dataSet)
        {
            DataTable table;
            if (dataSet == null || !m_Data.TryGetValue(dataSet, out table) || table.Rows.Count == 0)
                return "";
            string column;
            if (!m_Fields[dataSet].TryGetValue(name, out column))
                column = name;
            return table.Columns.Contains(column) ? table.Rows[0][column] : "";
        }

        /// <summary>Splits at op where it stands outside quotes and brackets.</summary>
        private static List<string> SplitTop(string expr, string op)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < expr.Length; i++)
            {
                char c = expr[i];
                if (c == '"') quoted = !quoted;
                else if (quoted) continue;
                else if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (depth == 0 && string.CompareOrdinal(expr, i, op, 0, op.Length) == 0)
                {
                    // "=" that belongs to "<>" is not a comparison of its own.
                    if (op == "=" && i > 0 && (expr[i - 1] == '<' || expr[i - 1] == '>'))
                        continue;
                    parts.Add(expr.Substring(start, i - start));
                    start = i + op.Length;
                    i += op.Length - 1;
                }
            }
            parts.Add(expr.Substring(start));
            return parts;
        }

        private static bool SameValue(object a, object b)
        {
            return string.Equals(Text(a), Text(b), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsTrue(object v)
        {
            if (v is bool) return (bool)v;
            string s = Text(v);
            return s.Equals("True", StringComparison.OrdinalIgnoreCase) || s == "1";
        }

        internal static string Text(object v)
        {
            if (v == null || v is DBNull) return "";
            if (v is double) return ((double)v).ToString(CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "True" : "False";
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }
        #endregion

        #region Layout
        private class Laid
        {
            public XElement Element;
            public PageItem Item;
            public bool Hidden;
        }

        private void Layout(XElement report)
        {
            XElement body = Child(report, "Body");
            XElement header = Child(report, "PageHeader");
            XElement footer = Child(report, "PageFooter");
            float headerHeight = header != null ? Size(Value(header, "Height"), 0) : 0;
            float footerHeight = footer != null ? Size(Value(footer, "Height"), 0) : 0;

            List<Laid> items = Place(Child(body, "ReportItems"), 0, 0, false);
            float contentHeight = Math.Max(1, PageHeight - TopMargin - BottomMargin - headerHeight - footerHeight);

            // Items go on pages in order of their tops; one that would cross the page's end starts the next page.
            Pages = new List<List<PageItem>>();
            List<PageItem> page = new List<PageItem>();
            float pageStart = 0;
            foreach (Laid laid in items.Where(l => !l.Hidden).OrderBy(l => l.Item.Y))
            {
                PageItem item = laid.Item;
                if (item.Bottom - pageStart > contentHeight && item.Y > pageStart && page.Count > 0)
                {
                    Pages.Add(page);
                    page = new List<PageItem>();
                    pageStart = item.Y;
                }
                item.Y += TopMargin + headerHeight - pageStart;
                item.X += LeftMargin;
                page.Add(item);
            }
            Pages.Add(page);

            m_TotalPages = Pages.Count;
            for (int i = 0; i < Pages.Count; i++)
            {
                m_PageNumber = i + 1;
                // The header and footer are laid out on every page here, and their
                // PrintOnFirstPage and PrintOnLastPage settings are not read; fyiReporting honours
                // those settings and can leave the header or footer off the first or last page.
                if (header != null)
                    Pages[i].AddRange(Place(Child(header, "ReportItems"), LeftMargin, TopMargin, true).Where(l => !l.Hidden).Select(l => l.Item));
                if (footer != null)
                    Pages[i].AddRange(Place(Child(footer, "ReportItems"), LeftMargin, PageHeight - BottomMargin - footerHeight, true).Where(l => !l.Hidden).Select(l => l.Item));
                foreach (PageItem item in Pages[i])
                    item.Page = i;
            }
        }

        /// <summary>Places the items of a ReportItems element at (x, y): hidden ones give up their height, growing ones push down.</summary>
        private List<Laid> Place(XElement reportItems, float x, float y, bool fixedLayout)
        {
            List<Laid> items = new List<Laid>();
            foreach (XElement e in reportItems == null ? Enumerable.Empty<XElement>() : reportItems.Elements())
            {
                string kind = e.Name.LocalName;
                // Only text boxes, rectangles and lines are laid out here, and any other report
                // item is skipped without an error, including tables, lists, matrices, images,
                // charts and subreports; fyiReporting renders those items as well.
                if (kind != "Textbox" && kind != "Rectangle" && kind != "Line")
                    continue;
                PageItem item = new PageItem
                {
                    X = Size(Value(e, "Left"), 0),
                    Y = Size(Value(e, "Top"), 0),
                    W = Size(Value(e, "Width"), 0),
                    H = Size(Value(e, "Height"), 0),
                    IsLine = kind == "Line"
                };
                ApplyStyle(item, Child(e, "Style"));
                if (kind == "Textbox")
                {
                    item.Text = Format(Evaluate(Value(e, "Value")), Value(Child(e, "Style"), "Format"));
                    if (!fixedLayout && string.Equals(Value(e, "CanGrow"), "true", StringComparison.OrdinalIgnoreCase))
                        item.H = Math.Max(item.H, MeasureHeight(item));
                }
                items.Add(new Laid { Element = e, Item = item, Hidden = IsTrue(Evaluate(Value(Child(e, "Visibility"), "Hidden") ?? "false")) });
            }

            if (!fixedLayout)
                Reflow(items);

            List<Laid> result = new List<Laid>();
            foreach (Laid laid in items)
            {
                laid.Item.X += x;
                laid.Item.Y += y;
                result.Add(laid);
                if (laid.Element.Name.LocalName == "Rectangle" && !laid.Hidden)
                    result.AddRange(Place(Child(laid.Element, "ReportItems"), laid.Item.X, laid.Item.Y, fixedLayout));
            }
            return result;
        }

        /// <summary>
        /// Moves items up by the stretches of height that only hidden items took, and down by what
        /// the visible items above them grew (which adds up down a column).
        /// </summary>
        private void Reflow(List<Laid> items)
        {
            List<Laid> ordered = items.OrderBy(l => l.Item.Y).ToList();
            int n = ordered.Count;
            float[] top = ordered.Select(l => l.Item.Y).ToArray();
            float[] bottom = ordered.Select(l => l.Item.Y + OriginalHeight(l)).ToArray();

            // The stretches that hidden items cover and no visible item shares.
            List<float> cuts = top.Concat(bottom).Distinct().OrderBy(v => v).ToList();
            List<KeyValuePair<float, float>> free = new List<KeyValuePair<float, float>>();
            for (int c = 0; c + 1 < cuts.Count; c++)
            {
                float mid = (cuts[c] + cuts[c + 1]) / 2;
                bool hidden = false, visible = false;
                for (int k = 0; k < n; k++)
                {
                    if (top[k] <= mid && bottom[k] > mid)
                    {
                        if (ordered[k].Hidden) hidden = true; else visible = true;
                    }
                }
                if (hidden && !visible)
                    free.Add(new KeyValuePair<float, float>(cuts[c], cuts[c + 1]));
            }

            float[] push = new float[n];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < i; j++)
                {
                    if (!ordered[j].Hidden && bottom[j] <= top[i])
                        push[i] = Math.Max(push[i], push[j] + ordered[j].Item.H - OriginalHeight(ordered[j]));
                }
                float up = free.Where(f => f.Value <= top[i]).Sum(f => f.Value - f.Key);
                ordered[i].Item.Y = top[i] - up + push[i];
            }
        }

        private static float OriginalHeight(Laid l)
        {
            return Size(Value(l.Element, "Height"), 0);
        }

        private static void ApplyStyle(PageItem item, XElement style)
        {
            item.FontFamily = Value(style, "FontFamily") ?? "Arial";
            item.FontSize = Size(Value(style, "FontSize"), 10);
            string weight = Value(style, "FontWeight") ?? "";
            item.Bold = weight.Equals("Bold", StringComparison.OrdinalIgnoreCase) || weight.Equals("Bolder", StringComparison.OrdinalIgnoreCase)
                || weight.Equals("ExtraBold", StringComparison.OrdinalIgnoreCase) || weight.Equals("Heavy", StringComparison.OrdinalIgnoreCase);
            item.Italic = string.Equals(Value(style, "FontStyle"), "Italic", StringComparison.OrdinalIgnoreCase);
            item.Color = ColorOf(Value(style, "Color"), Color.Black);
            item.BackColor = ColorOf(Value(style, "BackgroundColor"), Color.Empty);
            XElement border = Child(style, "BorderStyle");
            string borderStyle = border != null ? (Value(border, "Default") ?? border.Value) : null;
            bool hasBorder = borderStyle != null && !borderStyle.Equals("None", StringComparison.OrdinalIgnoreCase);
            item.BorderColor = hasBorder || item.IsLine ? ColorOf(Value(Child(style, "BorderColor"), "Default"), Color.Black) : Color.Empty;
            item.BorderWidth = Size(Value(Child(style, "BorderWidth"), "Default"), 1);
            switch ((Value(style, "TextAlign") ?? "").ToLowerInvariant())
            {
                case "center": item.Align = StringAlignment.Center; break;
                case "right": item.Align = StringAlignment.Far; break;
                default: item.Align = StringAlignment.Near; break;
            }
        }

        private static float MeasureHeight(PageItem item)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = ReportRenderer.FontOf(item))
            {
                return g.MeasureString(item.Text, font, new SizeF(Math.Max(1, item.W - 4), float.MaxValue)).Height + 4;
            }
        }

        private static string Format(object value, string format)
        {
            if (string.IsNullOrEmpty(format) || value == null)
                return Text(value);
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(format, CultureInfo.CurrentCulture) : Text(value);
        }

        private static Color ColorOf(string value, Color fallback)
        {
            if (string.IsNullOrEmpty(value) || value.StartsWith("="))
                return fallback;
            try { return ColorTranslator.FromHtml(value); }
            catch (Exception) { return fallback; }
        }

        /// <summary>An RDL size ("2.5in", "1cm", "10mm", "12pt", "1pc") in points.</summary>
        internal static float Size(string value, float fallback)
        {
            if (string.IsNullOrEmpty(value))
                return fallback;
            value = value.Trim();
            int unit = value.Length;
            while (unit > 0 && char.IsLetter(value[unit - 1]))
                unit--;
            float n;
            if (!float.TryParse(value.Substring(0, unit), NumberStyles.Float, CultureInfo.InvariantCulture, out n))
                return fallback;
            switch (value.Substring(unit).ToLowerInvariant())
            {
                case "in": return n * 72f;
                case "cm": return n * 72f / 2.54f;
                case "mm": return n * 72f / 25.4f;
                case "pc": return n * 12f;
                default: return n;
            }
        }
        #endregion

        #region XML
        private static XElement Child(XElement e, string name)
        {
            return e == null ? null : e.Elements().FirstOrDefault(c => c.Name.LocalName == name);
        }

        private static IEnumerable<XElement> Children(XElement e, string name)
        {
            return e == null ? Enumerable.Empty<XElement>() : e.Elements().Where(c => c.Name.LocalName == name);
        }

        private static string Value(XElement e, string name)
        {
            XElement c = Child(e, name);
            return c == null ? null : c.Value;
        }
        #endregion
    }
}
