/*
 * Builds .xlsx workbooks in memory and writes them out as an Open XML zip package. Callers fill
 * XlsxSheet grids through Set, SetHeader and SetColumnWidth, either directly, through XlsxWriter's
 * first-sheet shortcuts or through ExportGrid, and nothing is written until Save. Save gives each
 * distinct XlsxStyle a cell-format index, then writes one worksheet part per sheet plus the
 * content-types, relationship, workbook and styles parts. SheetXml and StylesXml share fixed
 * format indices: 0 is the default, 1 the header, 2 the date, and 3 onward are caller styles, so
 * both must keep the same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>
    /// One worksheet of an .xlsx file: cell values, cell styles, header cells and column widths,
    /// written without Excel interop (COM).
    /// </summary>
    public sealed class XlsxSheet
    {
        internal readonly string Name;
        /// <summary>
        /// Maps each row to its columns and each column to its value. The sorted dictionaries keep
        /// rows and cells in ascending order, and SheetXml relies on that order when it writes
        /// them.
        /// </summary>
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> Cells =
            new SortedDictionary<int, SortedDictionary<int, object>>();
        /// <summary>
        /// Styles and HeaderCells are keyed by the row shifted left 20 bits, OR'd with the column.
        /// For example, row 2, column 3 gives 2,097,155. Keys stay distinct while columns are below
        /// 1,048,576.
        /// </summary>
        internal readonly Dictionary<long, XlsxStyle> Styles = new Dictionary<long, XlsxStyle>();
        internal readonly HashSet<long> HeaderCells = new HashSet<long>();
        internal readonly Dictionary<int, double> Widths = new Dictionary<int, double>();
        internal int MaxCol;

        internal XlsxSheet(string name) { Name = name; }

        /// <summary>Sets values (row, col start at 1; column A=1,B=2…). Value are string / IFormattable (number)/ DateTime.</summary>
        public void Set(int row, int col, object value)
        {
            // Rows and columns are 1-based to match A1 references; zero or a negative value throws
            // before anything is stored.
            if (row < 1 || col < 1) throw new ArgumentOutOfRangeException("row/col start at 1");
            // DBNull from data-bound sources becomes null, so SheetXml treats it as an empty cell.
            if (ReferenceEquals(value, DBNull.Value)) value = null;
            SortedDictionary<int, object> r;
            if (!Cells.TryGetValue(row, out r))
            {
                r = new SortedDictionary<int, object>();
                Cells[row] = r;
            }
            // Setting the same cell again overwrites the earlier value; any style or header mark
            // already on that cell is kept.
            r[col] = value;
            if (col > MaxCol) MaxCol = col;
        }

        /// <summary>Header cell — marked so it gets the header style.</summary>
        public void SetHeader(int row, int col, string text)
        {
            Set(row, col, text);
            // The header mark is stored apart from the value, so a later plain Set on the same
            // cell still renders with the header format.
            HeaderCells.Add(((long)row << 20) | (uint)col);
        }

        public void Set(int row, int col, object value, XlsxStyle style)
        {
            Set(row, col, value);
            // A null style is stored but ignored by Save and SheetXml, so the cell falls back to
            // its header, date or default format.
            Styles[((long)row << 20) | (uint)col] = style;
        }

        /// <summary>Column width (characters) — column number starts at 1.</summary>
        public void SetColumnWidth(int col, double width)
        {
            Widths[col] = width;
        }
    }

    /// <summary>A cell style for XlsxSheet.Set: bold text and/or an Excel number format (e.g. "0.00", "dd-mm-yyyy").</summary>
    public sealed class XlsxStyle
    {
        public bool Bold { get; set; }
        public string NumberFormat { get; set; }
    }

    /// <summary>
    /// An .xlsx workbook (Open XML zip) of one or more XlsxSheet, saved without Excel.
    /// Strings go in as inline strings, numbers as numbers, DateTime as a date serial with a date format.
    /// </summary>
    public sealed class XlsxWriter
    {
        /// <summary>
        /// These are the positions of the three fixed xf entries that StylesXml writes first;
        /// caller styles are numbered from FirstStyleXf.
        /// </summary>
        private const int HeaderXf = 1, DateXf = 2, FirstStyleXf = 3;
        private readonly List<XlsxSheet> sheets = new List<XlsxSheet>();

        public XlsxWriter(string firstSheetName)
        {
            // The constructor always adds one sheet, so FirstSheet and the first-sheet shortcuts
            // never index an empty list.
            AddSheet(firstSheetName);
        }

        public XlsxSheet FirstSheet => sheets[0];

        public XlsxSheet AddSheet(string name)
        {
            var sheet = new XlsxSheet(name);
            sheets.Add(sheet);
            return sheet;
        }

        /// <summary>Header cell on the first sheet.</summary>
        public void SetHeader(int row, int col, string text) => FirstSheet.SetHeader(row, col, text);

        /// <summary>Value on the first sheet.</summary>
        public void Set(int row, int col, object value) => FirstSheet.Set(row, col, value);

        public void Save(string path)
        {
            // One cell format (xf) per distinct XlsxStyle, after default, header and date.
            var styleXf = new Dictionary<XlsxStyle, int>();
            // XlsxStyle does not override equality, so styles are matched by reference. Two
            // separate instances with the same settings get two entries, while one instance reused
            // across cells or sheets gets one. Numbering follows first use: styles A then B get 3
            // and 4.
            foreach (var sheet in sheets)
                foreach (var style in sheet.Styles.Values)
                    if (style != null && !styleXf.ContainsKey(style)) styleXf[style] = FirstStyleXf + styleXf.Count;

            // File.Create replaces any existing file at the path.
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                var types = new StringBuilder("<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/>");
                var book = new StringBuilder("<workbook xmlns=\"" + MainNs + "\" xmlns:r=\"" + RelNs + "\"><sheets>");
                var bookRels = new StringBuilder("<Relationships xmlns=\"" + PkgRelNs + "\">");
                var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                // Sheet parts, workbook entries and relationships share the 1-based index i, so
                // sheet i becomes sheeti.xml with id rIdi.
                for (int i = 1; i <= sheets.Count; i++)
                {
                    types.Append("<Override PartName=\"/xl/worksheets/sheet" + i + ".xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>");
                    book.Append("<sheet name=\"" + Escape(SheetName(sheets[i - 1].Name, i, names)) + "\" sheetId=\"" + i + "\" r:id=\"rId" + i + "\"/>");
                    bookRels.Append("<Relationship Id=\"rId" + i + "\" Type=\"" + RelNs + "/worksheet\" Target=\"worksheets/sheet" + i + ".xml\"/>");
                    Write(zip, "xl/worksheets/sheet" + i + ".xml", SheetXml(sheets[i - 1], styleXf));
                }
                // The styles relationship takes the next id after the sheets, for example rId3
                // with two sheets, so it cannot clash with a sheet's id.
                bookRels.Append("<Relationship Id=\"rId" + (sheets.Count + 1) + "\" Type=\"" + RelNs + "/styles\" Target=\"styles.xml\"/></Relationships>");
                // The content-types, workbook and relationship builders are complete only after
                // the loop, so their parts are written after every sheet part.
                Write(zip, "[Content_Types].xml", types.Append("</Types>").ToString());
                Write(zip, "_rels/.rels", "<Relationships xmlns=\"" + PkgRelNs + "\"><Relationship Id=\"rId1\" Type=\""
                    + RelNs + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Write(zip, "xl/workbook.xml", book.Append("</sheets></workbook>").ToString());
                Write(zip, "xl/_rels/workbook.xml.rels", bookRels.ToString());
                Write(zip, "xl/styles.xml", StylesXml(styleXf));
            }
        }

        /// <summary>
        /// Saves the grid's visible columns (in display order, header text in row 1) and its rows as a one-sheet workbook.
        /// </summary>
        public static void ExportGrid(DataGridView grid, string sheetName, string filePath)
        {
            var writer = new XlsxWriter(sheetName);
            var sheet = writer.FirstSheet;
            var columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Visible) columns.Add(column);
            // Sorting by DisplayIndex writes columns in the order the user sees them, which can
            // differ from the Columns collection order after reordering.
            columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));

            for (int c = 0; c < columns.Count; c++)
            {
                sheet.SetHeader(1, c + 1, columns[c].HeaderText);
                // Pixel width divided by 7 approximates a width in characters, with a floor of 10.
                // A 100-pixel column gives about 14.29; a 50-pixel one gives 10.
                sheet.SetColumnWidth(c + 1, Math.Max(10, columns[c].Width / 7.0));
            }
            // Row 1 holds the headers, and the counter is incremented before each data row, so the
            // first data row lands on row 2.
            int excelRow = 1;
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The placeholder row that an editable grid shows for new entries is skipped, so
                // it leaves no gap in the sheet.
                if (row.IsNewRow) continue;
                excelRow++;
                // Cells are read by the column's Index, not its display position, because row
                // cells follow the Columns collection order.
                for (int c = 0; c < columns.Count; c++)
                    sheet.Set(excelRow, c + 1, row.Cells[columns[c].Index].Value);
            }
            writer.Save(filePath);
        }

        private const string MainNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string RelNs = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private const string PkgRelNs = "http://schemas.openxmlformats.org/package/2006/relationships";

        private static string SheetXml(XlsxSheet sheet, Dictionary<XlsxStyle, int> styleXf)
        {
            var sb = new StringBuilder("<worksheet xmlns=\"" + MainNs + "\">");
            // Column widths must precede sheetData in the worksheet; copying them into a
            // SortedDictionary writes them in ascending column order.
            if (sheet.Widths.Count > 0)
            {
                sb.Append("<cols>");
                foreach (var w in new SortedDictionary<int, double>(sheet.Widths))
                    sb.Append("<col min=\"" + w.Key + "\" max=\"" + w.Key + "\" width=\"" + w.Value.ToString(CultureInfo.InvariantCulture) + "\" customWidth=\"1\"/>");
                sb.Append("</cols>");
            }
            sb.Append("<sheetData>");
            foreach (var row in sheet.Cells)
            {
                sb.Append("<row r=\"" + row.Key + "\">");
                foreach (var cell in row.Value)
                {
                    long key = ((long)row.Key << 20) | (uint)cell.Key;
                    object v = cell.Value;
                    int xf = sheet.HeaderCells.Contains(key) ? HeaderXf : 0;
                    // An explicit non-null style wins over the header mark. A DateTime gets the
                    // date format only when neither applies, so a DateTime in a header cell shows
                    // as a bare serial number.
                    XlsxStyle style;
                    if (sheet.Styles.TryGetValue(key, out style) && style != null) xf = styleXf[style];
                    else if (v is DateTime && xf == 0) xf = DateXf;

                    string cellRef = ColumnName(cell.Key) + row.Key;
                    // Dates are written as OLE Automation serials in round-trip "R" form, and
                    // numbers in the invariant culture, so the decimal separator is a point.
                    // Everything else goes out as an inline string with its spaces preserved.
                    string s = xf == 0 ? "" : " s=\"" + xf + "\"";
                    // An empty cell is written only when it carries a format, so blank styled or
                    // header cells keep their formatting; otherwise the cell is left out.
                    if (v == null) { if (xf != 0) sb.Append("<c r=\"" + cellRef + "\"" + s + "/>"); }
                    else if (v is DateTime)
                        sb.Append("<c r=\"" + cellRef + "\"" + s + "><v>" + ((DateTime)v).ToOADate().ToString("R", CultureInfo.InvariantCulture) + "</v></c>");
                    else if (IsNumber(v))
                        sb.Append("<c r=\"" + cellRef + "\"" + s + "><v>" + ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture) + "</v></c>");
                    else
                        sb.Append("<c r=\"" + cellRef + "\"" + s + " t=\"inlineStr\"><is><t xml:space=\"preserve\">" + Escape(v.ToString()) + "</t></is></c>");
                }
                sb.Append("</row>");
            }
            return sb.Append("</sheetData></worksheet>").ToString();
        }

        private static string StylesXml(Dictionary<XlsxStyle, int> styleXf)
        {
            // Fonts: 0 normal, 1 bold. Number formats: 14 = built-in date, 164+ = the styles' own.
            var numFmts = new StringBuilder();
            // These three entries must stay in this order to match HeaderXf and DateXf: the header
            // entry uses bold font 1 and the date entry uses built-in format 14.
            var xfs = new StringBuilder("<xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/>"
                + "<xf numFmtId=\"0\" fontId=\"1\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyFont=\"1\"/>"
                + "<xf numFmtId=\"14\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyNumberFormat=\"1\"/>");
            int fmtCount = 0;
            // Entries are appended in the dictionary's key order, which must line up with the
            // numbers Save assigned. Each caller style always applies both its font and its number
            // format.
            foreach (var style in styleXf.Keys)
            {
                int fmtId = 0;
                if (!string.IsNullOrEmpty(style.NumberFormat))
                {
                    // Custom formats are numbered from 164 in the order they appear; a style
                    // without a format uses 0, General. For example, a "0.00" style followed by a
                    // bold-only style gets 164 and 0.
                    fmtId = 164 + fmtCount++;
                    numFmts.Append("<numFmt numFmtId=\"" + fmtId + "\" formatCode=\"" + Escape(style.NumberFormat) + "\"/>");
                }
                xfs.Append("<xf numFmtId=\"" + fmtId + "\" fontId=\"" + (style.Bold ? 1 : 0) + "\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyFont=\"1\" applyNumberFormat=\"1\"/>");
            }
            // The two fills, none and gray125, are the pair the format reserves at indices 0 and
            // 1.
            return "<styleSheet xmlns=\"" + MainNs + "\">"
                + (fmtCount > 0 ? "<numFmts count=\"" + fmtCount + "\">" + numFmts + "</numFmts>" : "")
                + "<fonts count=\"2\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font><font><b/><sz val=\"11\"/><name val=\"Calibri\"/></font></fonts>"
                + "<fills count=\"2\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill></fills>"
                + "<borders count=\"1\"><border><left/><right/><top/><bottom/><diagonal/></border></borders>"
                + "<cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellStyleXfs>"
                + "<cellXfs count=\"" + (FirstStyleXf + styleXf.Count) + "\">" + xfs + "</cellXfs>"
                + "<cellStyles count=\"1\"><cellStyle name=\"Normal\" xfId=\"0\" builtinId=\"0\"/></cellStyles></styleSheet>";
        }

        private static bool IsNumber(object v)
        {
            TypeCode code = Type.GetTypeCode(v.GetType());
            // NaN and infinity have no numeric cell form: they are written as text.
            if (v is double || v is float) return !double.IsNaN(Convert.ToDouble(v)) && !double.IsInfinity(Convert.ToDouble(v));
            // The SByte-to-Decimal type-code range covers the integral types, float, double and
            // decimal. Boolean and Char fall outside it and are written as text. Enums share their
            // underlying integer's type code, so they are excluded explicitly and written by name.
            return !(v is Enum) && code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }

        /// <summary>A sheet name Excel accepts: no []:*?/\, at most 31 characters, unique in the workbook.</summary>
        private static string SheetName(string name, int index, HashSet<string> used)
        {
            // A blank name becomes "Sheet" plus the 1-based index.
            string n = string.IsNullOrWhiteSpace(name) ? "Sheet" + index : name;
            foreach (char c in "[]:*?/\\") n = n.Replace(c, '_');
            if (n.Length > 31) n = n.Substring(0, 31);
            // Names are compared case-insensitively. A repeated name is cut to 28 characters and
            // given "_" plus the index, so a second "Data" at index 2 becomes "Data_2".
            if (!used.Add(n)) { n = n.Substring(0, Math.Min(n.Length, 28)) + "_" + index; used.Add(n); }
            return n;
        }

        private static string ColumnName(int col)
        {
            string name = "";
            // Works as bijective base 26 with no zero digit. For 28: 27 % 26 = 1 gives "B", then
            // col 1 gives "A", so the result is "AB"; 26 gives "Z".
            for (; col > 0; col = (col - 1) / 26) name = (char)('A' + (col - 1) % 26) + name;
            return name;
        }

        /// <summary>XML-escapes text and drops the control characters XML cannot hold.</summary>
        private static string Escape(string text)
        {
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c == '<') sb.Append("&lt;");
                else if (c == '>') sb.Append("&gt;");
                else if (c == '&') sb.Append("&amp;");
                else if (c == '"') sb.Append("&quot;");
                else if (c >= ' ' || c == '\t' || c == '\n' || c == '\r') sb.Append(c);
            }
            return sb.ToString();
        }

        private static void Write(ZipArchive zip, string entryName, string xml)
        {
            // Disposing the writer closes the entry stream, which ZipArchive in create mode
            // requires before the next entry is created. The encoding writes no byte-order mark.
            using (var w = new StreamWriter(zip.CreateEntry(entryName).Open(), new UTF8Encoding(false)))
                w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
        }
    }
}
