using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ExcelDataReader;

namespace Melvalix.Core
{
    /// <summary>
    /// Reads the first worksheet of an .xlsx (Open XML) or .xls (binary BIFF) file.
    /// Keeps the data in memory as a row-by-row grid, addressed like the excel grid.
    /// </summary>
    public sealed class XlsxReader
    {
        private readonly List<object[]> _rows = new List<object[]>();
        private int _columns;

        /// <summary>
        /// Instances come only from Open, which always fills the grid.
        /// </summary>
        private XlsxReader() { }

        /// <summary>Number of rows with data (row 1 is the header).</summary>
        public int RowCount => _rows.Count;

        /// <summary>Number of columns — the widest row in the file.</summary>
        public int ColumnCount => _columns;

        public static XlsxReader Open(string path)
        {
            var r = new XlsxReader();
            // ReadWrite sharing lets the file be read while another process still has it open for
            // writing.
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = string.Equals(Path.GetExtension(path), ".xls", StringComparison.OrdinalIgnoreCase)
                ? ExcelReaderFactory.CreateBinaryReader(fs)
                : ExcelReaderFactory.CreateOpenXmlReader(fs))
            {
                while (reader.Read())
                {
                    // Rows may differ in width. Each keeps its own length, and _columns records
                    // the widest.
                    int n = reader.FieldCount;
                    var row = new object[n];
                    for (int c = 0; c < n; c++) row[c] = reader.GetValue(c);
                    if (n > r._columns) r._columns = n;
                    r._rows.Add(row);
                }
            }
            // Omit trailing blank rows (Excel often has empty grid padding).
            while (r._rows.Count > 0 && IsEmptyRow(r._rows[r._rows.Count - 1])) r._rows.RemoveAt(r._rows.Count - 1);
            return r;
        }

        /// <summary>
        /// Raw value of the cell, 1-indexed (matching the excel grid).
        /// </summary>
        public object Value(int row, int col)
        {
            // Out-of-range or non-positive addresses give null instead of throwing. Columns past a
            // short row's end do the same.
            if (row < 1 || col < 1 || row > _rows.Count) return null;
            var arr = _rows[row - 1];
            if (col > arr.Length) return null;
            object v = arr[col - 1];
            if (v == null || ReferenceEquals(v, DBNull.Value)) return null;
            // Callers reading a date cell get a double, and Text gives that number as a string,
            // not a date.
            if (v is DateTime dt) return dt.ToOADate(); // dates come back as the excel serial number
            return v;
        }

        /// <summary>Cell value as a trimmed string (empty string if nothing).</summary>
        public string Text(int row, int col)
        {
            object v = Value(row, col);
            return v == null ? "" : v.ToString().Trim();
        }

        private static bool IsEmptyRow(object[] row)
        {
            for (int i = 0; i < row.Length; i++)
            {
                object v = row[i];
                // A cell holding only whitespace counts as empty.
                if (v != null && !ReferenceEquals(v, DBNull.Value) && v.ToString().Trim().Length > 0)
                    return false;
            }
            return true;
        }
    }
}
