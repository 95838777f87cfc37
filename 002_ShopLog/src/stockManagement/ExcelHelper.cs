/*
 * Reads single cells of an import sheet by column name, using a caller-built map from header name
 * to column number. The cell text is returned as a string or converted to a decimal, int or bool.
 * Blank or unmapped cells become "", 0 or a supplied default, while text that cannot be parsed as
 * a number throws an exception naming the column and the row. DbNullIfEmpty turns blank values
 * into DBNull.Value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>
    /// Shared Excel utility methods for Products, Customers, and Suppliers import.
    /// Provides cell value reading with text, number and bool parsing.
    /// </summary>
    public static class ExcelHelper
    {
        public static string GetExcelValue(XlsxReader worksheet, int row,
            Dictionary<string, int> columns, string columnName)
        {
            // A column name that is not in the map yields "" rather than an error, so an absent
            // column reads as blank.
            if (!columns.ContainsKey(columnName)) return "";

            object value = worksheet.Value(row, columns[columnName]);

            // Both null and DBNull count as empty. Any other value is converted with ToString and
            // trimmed, so " 5 " becomes "5".
            if (value == null || value == DBNull.Value) return "";

            return value.ToString().Trim();
        }

        public static decimal GetDecimalValue(XlsxReader worksheet, int row,
            Dictionary<string, int> columns, string columnName)
        {
            string text = GetExcelValue(worksheet, row, columns, columnName);
            if (text == "") return 0;

            decimal value;
            // decimal.TryParse here uses the current culture's separators. Text that fails to
            // parse, such as "12a", throws rather than defaulting to 0.
            if (decimal.TryParse(text, out value))
            {
                return value;
            }

            throw new Exception("Invalid number in column '" + columnName + "' at Excel row " + row);
        }

        public static bool GetBoolValue(XlsxReader worksheet, int row,
            Dictionary<string, int> columns, string columnName, bool defaultValue)
        {
            string text = GetExcelValue(worksheet, row, columns, columnName);
            if (text == "") return defaultValue;

            // The recognised values are true, yes and 1, and false, no and 0, in any case.
            // Anything else, such as "Y", returns defaultValue, just as a blank cell does.
            if (text.Equals("true", StringComparison.OrdinalIgnoreCase) ||
                text == "1" ||
                text.Equals("yes", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (text.Equals("false", StringComparison.OrdinalIgnoreCase) ||
                text == "0" ||
                text.Equals("no", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return defaultValue;
        }

        public static object DbNullIfEmpty(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return DBNull.Value;
            }

            string text = value.ToString().Trim();
            if (text == "")
            {
                return DBNull.Value;
            }

            // A non-blank value is returned exactly as passed in, untrimmed; the trimmed text is
            // used only for the emptiness test.
            return value;
        }

        public static int GetIntValue(XlsxReader worksheet, int row,
            Dictionary<string, int> columns, string columnName)
        {
            string text = GetExcelValue(worksheet, row, columns, columnName);
            if (text == "") return 0;

            int value;
            // int.TryParse rejects fractional text, so "12.5" in this column throws while "12"
            // returns 12.
            if (int.TryParse(text, out value))
                return value;

            throw new Exception("Invalid number in column '" + columnName + "' at Excel row " + row);
        }
    }
}
