// Stand-in for the fyiReporting engine: draws report pages and saves them as PDF, Excel (.xlsx) or Word (RTF).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;

namespace fyiReporting.RDL
{
    public static class ReportRenderer
    {
        /// <summary>The item's font, sized in world units: drawn where one unit is one point, it has its size in points.</summary>
        internal static Font FontOf(PageItem item)
        {
            try { return new Font(item.FontFamily, Math.Max(1, item.FontSize), item.FontStyle, GraphicsUnit.Pixel); }
            catch (ArgumentException) { return new Font(FontFamily.GenericSansSerif, Math.Max(1, item.FontSize), item.FontStyle, GraphicsUnit.Pixel); }
        }

        /// <summary>Draws page on g, whose world unit must be one point, with the page's corner at the origin; highlight gives some items a background.</summary>
        public static void DrawPage(Graphics g, Report report, int page, Func<PageItem, Color> highlight)
        {
            g.FillRectangle(Brushes.White, 0, 0, report.PageWidth, report.PageHeight);
            foreach (PageItem item in report.Pages[page])
            {
                RectangleF rect = new RectangleF(item.X, item.Y, item.W, item.H);
                if (item.IsLine)
                {
                    using (Pen pen = new Pen(item.BorderColor, item.BorderWidth))
                        g.DrawLine(pen, item.X, item.Y, item.X + item.W, item.Y + item.H);
                    continue;
                }
                Color back = highlight != null ? highlight(item) : Color.Empty;
                if (back.IsEmpty)
                    back = item.BackColor;
                if (!back.IsEmpty)
                    using (Brush b = new SolidBrush(back))
                        g.FillRectangle(b, rect);
                if (!item.BorderColor.IsEmpty)
                    using (Pen pen = new Pen(item.BorderColor, item.BorderWidth))
                        g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                if (!string.IsNullOrEmpty(item.Text))
                {
                    using (Font font = FontOf(item))
                    using (Brush brush = new SolidBrush(item.Color))
                    using (StringFormat format = new StringFormat { Alignment = item.Align })
                    {
                        RectangleF inner = RectangleF.Inflate(rect, -2, -2);
                        g.DrawString(item.Text, font, brush, inner, format);
                    }
                }
            }
        }

        /// <summary>Saves the report as PDF, Excel or Word; the program offers no other type.</summary>
        public static void Save(Report report, string fileName, OutputPresentationType type)
        {
            switch (type)
            {
                case OutputPresentationType.PDF: SavePdf(report, fileName); break;
                case OutputPresentationType.Excel: SaveXlsx(report, fileName); break;
                case OutputPresentationType.Word: SaveRtf(report, fileName); break;
                // Only these three types are written in this stub and any other throws;
                // fyiReporting also renders other formats, such as HTML, XML and CSV.
                default: throw new NotSupportedException(type.ToString());
            }
        }

        /// <summary>The text items in reading order, grouped into rows of items that share a top.</summary>
        private static List<List<PageItem>> Rows(Report report)
        {
            List<List<PageItem>> rows = new List<List<PageItem>>();
            foreach (List<PageItem> page in report.Pages)
            {
                foreach (PageItem item in page.Where(i => i.Text != null).OrderBy(i => i.Y).ThenBy(i => i.X))
                {
                    List<PageItem> last = rows.Count > 0 ? rows[rows.Count - 1] : null;
                    if (last != null && last[0].Page == item.Page && Math.Abs(last[0].Y - item.Y) < 2)
                        last.Add(item);
                    else
                        rows.Add(new List<PageItem> { item });
                }
            }
            return rows;
        }

        #region PDF
        private static void SavePdf(Report report, string fileName)
        {
            Encoding ansi = Encoding.GetEncoding(1252);
            List<string> objects = new List<string>();
            int pagesId = 1, fontId = 2, boldId = 3;
            objects.Add(null);
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
            List<int> pageIds = new List<int>();
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                for (int p = 0; p < report.Pages.Count; p++)
                {
                    StringBuilder c = new StringBuilder();
                    foreach (PageItem item in report.Pages[p])
                        PdfItem(c, g, item, report.PageHeight);
                    objects.Add(string.Format("<< /Length {0} >>\nstream\n{1}endstream", ansi.GetByteCount(c.ToString()), c));
                    int contentId = objects.Count;
                    objects.Add(string.Format(CultureInfo.InvariantCulture,
                        "<< /Type /Page /Parent {0} 0 R /MediaBox [0 0 {1:0.##} {2:0.##}] /Contents {3} 0 R /Resources << /Font << /F1 {4} 0 R /F2 {5} 0 R >> >> >>",
                        pagesId, report.PageWidth, report.PageHeight, contentId, fontId, boldId));
                    pageIds.Add(objects.Count);
                }
            }
            objects[0] = string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", string.Join(" ", pageIds.Select(i => i + " 0 R")), pageIds.Count);
            objects.Add(string.Format("<< /Type /Catalog /Pages {0} 0 R >>", pagesId));
            int catalogId = objects.Count;

            using (FileStream fs = File.Create(fileName))
            {
                List<long> offsets = new List<long>();
                Action<string> write = s => { byte[] b = ansi.GetBytes(s); fs.Write(b, 0, b.Length); };
                write("%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(fs.Position);
                    write(string.Format("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]));
                }
                long xref = fs.Position;
                StringBuilder x = new StringBuilder();
                x.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objects.Count + 1);
                foreach (long o in offsets)
                    x.AppendFormat("{0:D10} 00000 n \n", o);
                x.AppendFormat("trailer\n<< /Size {0} /Root {1} 0 R >>\nstartxref\n{2}\n%%EOF\n", objects.Count + 1, catalogId, xref);
                write(x.ToString());
            }
        }

        private static void PdfItem(StringBuilder c, Graphics g, PageItem item, float pageHeight)
        {
            Func<float, string> n = v => v.ToString("0.##", CultureInfo.InvariantCulture);
            Func<Color, string> rgb = col => n(col.R / 255f) + " " + n(col.G / 255f) + " " + n(col.B / 255f);
            float bottom = pageHeight - item.Y - item.H;
            if (item.IsLine)
            {
                c.AppendFormat("{0} RG {1} w {2} {3} m {4} {5} l S\n", rgb(item.BorderColor), n(item.BorderWidth),
                    n(item.X), n(pageHeight - item.Y), n(item.X + item.W), n(pageHeight - item.Y - item.H));
                return;
            }
            if (!item.BackColor.IsEmpty)
                c.AppendFormat("{0} rg {1} {2} {3} {4} re f\n", rgb(item.BackColor), n(item.X), n(bottom), n(item.W), n(item.H));
            if (!item.BorderColor.IsEmpty)
                c.AppendFormat("{0} RG {1} w {2} {3} {4} {5} re S\n", rgb(item.BorderColor), n(item.BorderWidth), n(item.X), n(bottom), n(item.W), n(item.H));
            if (string.IsNullOrEmpty(item.Text))
                return;
            using (Font font = FontOf(item))
            {
                // One PDF line a wrapped line, placed as the screen lays it out.
                float y = item.Y + 2;
                foreach (string line in Wrap(g, item.Text, font, item.W - 4))
                {
                    float w = g.MeasureString(line, font).Width;
                    float x = item.Align == StringAlignment.Center ? item.X + (item.W - w) / 2
                        : item.Align == StringAlignment.Far ? item.X + item.W - 2 - w : item.X + 2;
                    c.AppendFormat("BT /{0} {1} Tf {2} rg {3} {4} Td ({5}) Tj ET\n", item.Bold ? "F2" : "F1", n(item.FontSize), rgb(item.Color),
                        n(x), n(pageHeight - y - item.FontSize), PdfString(line));
                    y += item.FontSize * 1.2f;
                    if (y > item.Y + item.H)
                        break;
                }
            }
        }

        private static IEnumerable<string> Wrap(Graphics g, string text, Font font, float width)
        {
            foreach (string para in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = "";
                foreach (string word in para.Split(' '))
                {
                    string next = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && g.MeasureString(next, font).Width > width)
                    {
                        yield return line;
                        line = word;
                    }
                    else
                        line = next;
                }
                yield return line;
            }
        }

        private static string PdfString(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                // Helvetica with WinAnsi covers Latin text only; other characters show as '?'.
                char c = ch > 255 ? '?' : ch;
                if (c == '\\' || c == '(' || c == ')') sb.Append('\\');
                sb.Append(c);
            }
            return sb.ToString();
        }
        #endregion

        #region Excel
        private static void SaveXlsx(Report report, string fileName)
        {
            StringBuilder sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
                + "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            int r = 1;
            foreach (List<PageItem> row in Rows(report))
            {
                sheet.AppendFormat("<row r=\"{0}\">", r);
                for (int col = 0; col < row.Count; col++)
                    sheet.AppendFormat("<c r=\"{0}{1}\" t=\"inlineStr\"><is><t xml:space=\"preserve\">{2}</t></is></c>", ColumnName(col), r, SecurityElement.Escape(row[col].Text));
                sheet.Append("</row>");
                r++;
            }
            sheet.Append("</sheetData></worksheet>");

            if (File.Exists(fileName))
                File.Delete(fileName);
            using (ZipArchive zip = ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                Action<string, string> add = (name, text) =>
                {
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                        w.Write(text);
                };
                add("[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                add("_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                add("xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" "
                    + "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Report\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                add("xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                add("xl/worksheets/sheet1.xml", sheet.ToString());
            }
        }

        private static string ColumnName(int col)
        {
            string name = "";
            for (col++; col > 0; col = (col - 1) / 26)
                name = (char)('A' + (col - 1) % 26) + name;
            return name;
        }
        #endregion

        #region Word
        /// <summary>Writes the report as RTF, which Word opens: a paragraph a row, its items separated by tabs.</summary>
        private static void SaveRtf(Report report, string fileName)
        {
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\n");
            int page = 0;
            foreach (List<PageItem> row in Rows(report))
            {
                if (row[0].Page != page)
                {
                    rtf.Append("\\page\n");
                    page = row[0].Page;
                }
                rtf.AppendFormat("\\pard\\fs{0} ", (int)Math.Round(row[0].FontSize * 2));
                for (int i = 0; i < row.Count; i++)
                {
                    if (i > 0) rtf.Append("\\tab ");
                    rtf.Append(row[i].Bold ? "{\\b " : "{").Append(RtfText(row[i].Text)).Append("}");
                }
                rtf.Append("\\par\n");
            }
            rtf.Append("}");
            File.WriteAllText(fileName, rtf.ToString(), Encoding.ASCII);
        }

        private static string RtfText(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append("\\line ");
                else if (c == '\r') continue;
                else if (c > 127) sb.AppendFormat("\\u{0}?", (int)(short)c);
                else sb.Append(c);
            }
            return sb.ToString();
        }
        #endregion

    }
}
