using System;
using System.Collections.Generic;
using System.IO.Compression;

namespace Melvalix.Core
{
    /// <summary>
    /// One worksheet of an .xlsx file: cell values, cell styles, header cells and column widths,
    /// written without Excel interop (COM).
    /// </summary>
    public sealed class XlsxSheet
    {
        internal readonly string Name;
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> Cells =
            new SortedDictionary<int, SortedDictionary<int, object>>();
        internal readonly Dictionary<long, XlsxStyle> Styles = new Dictionary<long, XlsxStyle>();
        internal readonly HashSet<long> HeaderCells = new HashSet<long>();
        internal readonly Dictionary<int, double> Widths = new Dictionary<int, double>();
        internal int MaxCol;

        internal XlsxSheet(string name) { Name = name; }

        /// <summary>Sets values (row, col start at 1; column A=1,B=2…). Value are string / IFormattable (number)/ DateTime.</summary>
        public void Set(int row, int col, object value)
        {
            if (row < 1 || col < 1) throw new ArgumentOutOfRangeException("row/col start at 1");
            if (ReferenceEquals(value, DBNull.Value)) value = null;
            SortedDictionary<int, object> r;
            if (!Cells.TryGetValue(row, out r))
            {
                r = new SortedDictionary<int, object>();
                Cells[row] = r;
            }
            r[col] = value;
            if (col > MaxCol) MaxCol = col;
        }

        /// <summary>Header cell — marked so it gets the header style.</summary>
        public void SetHeader(int row, int col, string text)
        {
            Set(row, col, text);
            HeaderCells.Add(((long)row << 20) | (uint)col);
        }

        public void Set(int row, int col, object value, XlsxStyle style)
        {
            Set(row, col, value);
            Styles[((long)row << 20) | (uint)col] = style;
        }

        /// <summary>Column width (characters) — column number starts at 1.</summary>
        public void SetColumnWidth(int col, double width)
        {
            Widths[col] = width;
        }
    }
}
