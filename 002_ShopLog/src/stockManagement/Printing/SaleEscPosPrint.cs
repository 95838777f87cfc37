/*
 * Builds one sale receipt as an ESC/POS byte stream for a 48-column thermal printer, from three
 * tables: the first row of a shop table, the first row of a sale master table, and every row of a
 * detail table. BuildReceiptBytes appends printer commands and ASCII text lines to a single
 * growing list in print order. The order is shop heading, invoice facts, item table, totals,
 * payment details and footer, then paper feed and cut. Text helpers wrap or pad strings to the
 * fixed width. Lookup helpers turn missing tables, columns or nulls into empty strings or zero, so
 * those parts of the receipt print blank.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace stockManagement
{
    public class SaleEscPosPrint
    {
        /// <summary>
        /// Characters per printed line, and the width every padding and wrapping call is fitted to.
        /// </summary>
        const int LineWidth = 48;

        /// <summary>
        /// Only row 0 of the shop and master tables is read, and every row of the details table;
        /// any of the three may be null.
        /// </summary>
        DataTable dtShop;
        DataTable dtMaster;
        DataTable dtDetails;

        public SaleEscPosPrint(DataTable shop, DataTable master, DataTable details)
        {
            dtShop = shop;
            dtMaster = master;
            dtDetails = details;
        }

        /// <summary>
        /// Each call builds a fresh list, so repeated calls give independent arrays.
        /// </summary>
        public byte[] BuildReceiptBytes()
        {
            List<byte> bytes = new List<byte>();

            // ESC @  = reset printer
            Add(bytes, 27, 64);

            // ESC M 0 selects character font A, whose line width the 48-column layout assumes.
            Add(bytes, 27, 77, 0);

            Left(bytes);

            string header = GetShopValue("InvoiceHeader");
            string shopName = GetShopValue("ShopName");
            string address = GetShopValue("ShopAddress");
            string gst = BuildGSTText();
            string mobile = BuildMobileText();

            // Each centered block switches back to left alignment afterwards, because ESC a stays
            // in force for every later line until changed.
            if (!string.IsNullOrWhiteSpace(header))
            {
                Center(bytes);
                Bold(bytes, true);
                TextWrapped(bytes, header, LineWidth);
                Bold(bytes, false);
                Left(bytes);
            }

            if (!string.IsNullOrWhiteSpace(shopName))
            {
                Center(bytes);
                Bold(bytes, true);
                TextWrapped(bytes, shopName, LineWidth);
                Bold(bytes, false);
                Left(bytes);
            }

            if (!string.IsNullOrWhiteSpace(address))
            {
                Center(bytes);
                TextWrapped(bytes, address, LineWidth);
                Left(bytes);
            }

            if (!string.IsNullOrWhiteSpace(mobile))
            {
                Center(bytes);
                TextLine(bytes, mobile);
                Left(bytes);
            }

            if (!string.IsNullOrWhiteSpace(gst))
            {
                Center(bytes);
                TextLine(bytes, gst);
                Left(bytes);
            }

            Feed(bytes, 1);

            TextLine(bytes, "Invoice No: " + GetMasterValue("InvoiceNo"));
            TextLine(bytes, "Date: " + FormatDate("SaleDate"));
            TextLine(bytes, "Customer: " + GetMasterValue("CustomerName"));

            Feed(bytes, 1);
            // The product header totals 22 + 4 + 7 + 7 + 8 = 48 characters, matching the rule
            // lines and the default item layout.
            TextLine(bytes, Repeat("-", LineWidth));
            Bold(bytes, true);
            TextLine(bytes, MakeProductHeader());
            Bold(bytes, false);
            TextLine(bytes, Repeat("-", LineWidth));

            if (dtDetails != null)
            {
                foreach (DataRow r in dtDetails.Rows)
                {
                    AddProduct(bytes, r);
                }
            }

            TextLine(bytes, Repeat("-", LineWidth));

            // Missing master data aborts here, after the header and item lines are built, so the
            // caller gets an exception and no bytes at all.
            if (dtMaster == null || dtMaster.Rows.Count == 0)
                throw new Exception("Sale master data not found.");

            DataRow m = dtMaster.Rows[0];

            decimal basicAmount = GetDecimal(m, "BasicAmount");
            decimal gstAmount = GetDecimal(m, "GSTAmount");
            decimal extraCharges = GetDecimal(m, "ExtraCharges");
            decimal discount = GetDecimal(m, "Discount");
            decimal netAmount = GetDecimal(m, "NetAmount");

            // AwayFromZero sends exact halves up: a net of 1234.50 gives payable 1235 and round
            // off 0.50, where banker's rounding would give 1234. A net of 99.49 gives 99 and round
            // off -0.49.
            decimal payableAmount = Math.Round(netAmount, 0, MidpointRounding.AwayFromZero);
            decimal roundOff = payableAmount - netAmount;

            AddAmount(bytes, "Basic Amount:", basicAmount);
            AddAmount(bytes, "GST:", gstAmount);
            AddAmount(bytes, "Extra Charges:", extraCharges);
            AddAmount(bytes, "Discount:", discount);
            AddAmount(bytes, "Net Amount:", netAmount);
            AddAmount(bytes, "Round Off:", roundOff);

            Bold(bytes, true);
            AddAmount(bytes, "Payable Amt:", payableAmount);
            Bold(bytes, false);

            AddAmount(bytes, "Paid:", GetDecimal(m, "PaidAmount"));
            AddAmount(bytes, "Balance:", GetDecimal(m, "BalanceAmount"));
            AddAmountText(bytes, "Payment Mode:", GetMasterValue("PaymentMode"));

            Feed(bytes, 1);

            // Payment details
            string paymentDetails = GetShopValue("PaymentDetails");
            if (!string.IsNullOrWhiteSpace(paymentDetails))
            {
                Bold(bytes, true);
                TextLine(bytes, "Payment Details:");
                Bold(bytes, false);
                TextPreserveLines(bytes, paymentDetails);
            }

            Feed(bytes, 1);
            TextLine(bytes, Repeat("-", LineWidth));

            string footer = GetShopValue("InvoiceFooter");
            if (!string.IsNullOrWhiteSpace(footer))
            {
                Center(bytes);
                TextWrapped(bytes, footer, LineWidth);
                Left(bytes);
            }

            Center(bytes);
            TextLine(bytes, "Software by Example Softworks - 555-0100");
            Left(bytes);

            // Blank lines advance the paper past the last printed text before GS V 0, the full-cut
            // command.
            Feed(bytes, 4);
            Cut(bytes);

            return bytes.ToArray();
        }

        /// <summary>
        /// Prints one item: the first output line holds the first slice of the wrapped name plus
        /// the right-aligned numbers, and later slices print alone.
        /// </summary>
        private void AddProduct(List<byte> bytes, DataRow row)
        {
            string name = GetValue(row, "ProductName");
            string qty = FormatDecimal(GetDecimal(row, "Quantity"));
            string mrp = FormatDecimal(GetDecimal(row, "MRP"));
            string srate = FormatDecimal(GetDecimal(row, "SalePrice"));
            string total = FormatDecimal(GetDecimal(row, "TotalAmount"));
            // An amount wider than its column takes the room from the name column: no digit is cut off.
            string amounts = PadLeft(qty, 4) + PadLeft(mrp, 7) + PadLeft(srate, 7) + PadLeft(total, 8);

            // The name column is 22 wide in the normal case (48 - 26). A total of "12345.67" fills
            // its 8-wide column, so it gets a leading space, amounts becomes 27 long and the name
            // column shrinks to 21.
            List<string> lines = WrapText(name, LineWidth - amounts.Length);

            // A blank product name still yields one line, so the amounts are printed.
            if (lines.Count == 0)
                lines.Add("");

            for (int i = 0; i < lines.Count; i++)
            {
                string nameLine = lines[i];

                if (i == 0)
                {
                    TextLine(bytes, PadRight(nameLine, LineWidth - amounts.Length) + amounts);
                }
                else
                {
                    TextLine(bytes, nameLine);
                }
            }
        }

        private string MakeProductHeader()
        {
            return
                PadRight("Product", 22) +
                PadLeft("Qty", 4) +
                PadLeft("MRP", 7) +
                PadLeft("Rate", 7) +
                PadLeft("Total", 8);
        }

        /// <summary>
        /// N2 formats under the current culture, with group separators and two decimals. "Basic
        /// Amount:" (13) and "Rs.1,250.00" (11) get 24 spaces between them, filling 48.
        /// </summary>
        private void AddAmount(List<byte> bytes, string label, decimal amount)
        {
            AddTwoColumnLine(bytes, label, "Rs." + amount.ToString("N2"));
        }

        private void AddAmountText(List<byte> bytes, string label, string value)
        {
            if (string.IsNullOrWhiteSpace(value)) value = "";
            AddTwoColumnLine(bytes, label, value);
        }

        private void AddTwoColumnLine(List<byte> bytes, string left, string right)
        {
            // If the label and value together reach the width, one space still separates them and
            // the line runs longer than 48.
            int spaces = LineWidth - left.Length - right.Length;
            if (spaces < 1) spaces = 1;
            TextLine(bytes, left + new string(' ', spaces) + right);
        }

        private void TextLine(List<byte> bytes, string text)
        {
            if (text == null) text = "";

            // Encoding.ASCII turns any non-ASCII character into '?', so accented text or currency
            // symbols print as question marks.
            bytes.AddRange(Encoding.ASCII.GetBytes(text));
            // Byte 10 (LF) prints the buffered line and advances one line.
            bytes.Add(10);
        }

        private void TextWrapped(List<byte> bytes, string text, int width)
        {
            foreach (string l in WrapText(text, width))
            {
                TextLine(bytes, l);
            }
        }

        /// <summary>
        /// Keeps the author's own line breaks: CRLF and lone CR are normalised to LF, blank rows
        /// become empty printed lines, and long rows are wrapped.
        /// </summary>
        private void TextPreserveLines(List<byte> bytes, string text)
        {
            if (text == null) return;

            string[] rows = text.Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');

            foreach (string r in rows)
            {
                if (string.IsNullOrWhiteSpace(r))
                    TextLine(bytes, "");
                else
                    TextWrapped(bytes, r, LineWidth);
            }
        }

        /// <summary>
        /// Greedy word wrap on single spaces; runs of spaces collapse and a blank or null input
        /// yields an empty list. With width 10, "Red Chilli Powder 500g" gives "Red Chilli",
        /// "Powder", "500g".
        /// </summary>
        private List<string> WrapText(string text, int width)
        {
            List<string> lines = new List<string>();

            if (string.IsNullOrWhiteSpace(text))
                return lines;

            string[] words = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string current = "";

            foreach (string w in words)
            {
                // A word longer than the width first flushes the pending line, then is cut into
                // width-sized pieces: "ABCDEFGHIJKL" at width 5 gives "ABCDE", "FGHIJ", "KL".
                if (w.Length > width)
                {
                    if (!string.IsNullOrEmpty(current))
                    {
                        lines.Add(current);
                        current = "";
                    }

                    for (int i = 0; i < w.Length; i += width)
                    {
                        int len = Math.Min(width, w.Length - i);
                        lines.Add(w.Substring(i, len));
                    }

                    continue;
                }

                string test = string.IsNullOrEmpty(current) ? w : current + " " + w;

                if (test.Length <= width)
                {
                    current = test;
                }
                else
                {
                    lines.Add(current);
                    current = w;
                }
            }

            if (!string.IsNullOrEmpty(current))
                lines.Add(current);

            return lines;
        }

        /// <summary>
        /// ESC a n sets justification: 1 centers, 0 aligns left.
        /// </summary>
        private void Center(List<byte> bytes)
        {
            Add(bytes, 27, 97, 1);
        }

        private void Left(List<byte> bytes)
        {
            Add(bytes, 27, 97, 0);
        }

        /// <summary>
        /// ESC E n turns emphasized (bold) printing on with 1 and off with 0.
        /// </summary>
        private void Bold(List<byte> bytes, bool enabled)
        {
            Add(bytes, 27, 69, (byte)(enabled ? 1 : 0));
        }

        private void Feed(List<byte> bytes, int lines)
        {
            for (int i = 0; i < lines; i++)
            {
                bytes.Add(10);
            }
        }

        private void Cut(List<byte> bytes)
        {
            Add(bytes, 29, 86, 0);
        }

        private void Add(List<byte> bytes, params byte[] data)
        {
            bytes.AddRange(data);
        }

        /// <summary>
        /// Writes the raw command stream to a file, for example to send to a printer port or to
        /// inspect the output.
        /// </summary>
        public void SaveBin(string filePath)
        {
            File.WriteAllBytes(filePath, BuildReceiptBytes());
        }

        private string GetShopValue(string column)
        {
            if (dtShop == null || dtShop.Rows.Count == 0)
                return "";

            return GetValue(dtShop.Rows[0], column);
        }

        private string GetMasterValue(string column)
        {
            if (dtMaster == null || dtMaster.Rows.Count == 0)
                return "";

            return GetValue(dtMaster.Rows[0], column);
        }

        /// <summary>
        /// Any null row, absent column or DBNull yields "", so callers can concatenate the result
        /// without checks.
        /// </summary>
        private string GetValue(DataRow row, string column)
        {
            if (row == null || row.Table == null)
                return "";

            if (!row.Table.Columns.Contains(column))
                return "";

            if (row[column] == DBNull.Value)
                return "";

            return Convert.ToString(row[column]);
        }

        /// <summary>
        /// The value is read through its string form; text that does not parse leaves TryParse's
        /// out value at 0, so bad data prints as zero.
        /// </summary>
        private decimal GetDecimal(DataRow row, string column)
        {
            if (row == null || row.Table == null)
                return 0;

            if (!row.Table.Columns.Contains(column))
                return 0;

            if (row[column] == DBNull.Value)
                return 0;

            decimal value;
            decimal.TryParse(Convert.ToString(row[column]), out value);

            return value;
        }

        /// <summary>
        /// Drops trailing zeros: 2.50 prints "2.5" and 3.00 prints "3".
        /// </summary>
        private string FormatDecimal(decimal value)
        {
            return value.ToString("0.##");
        }

        /// <summary>
        /// The result is empty when the master data, the column or the value is missing, or the
        /// text does not parse; otherwise it is formatted day-month-year, such as "05-03-2024".
        /// </summary>
        private string FormatDate(string column)
        {
            if (dtMaster == null || dtMaster.Rows.Count == 0)
                return "";

            DataRow row = dtMaster.Rows[0];

            if (!row.Table.Columns.Contains(column))
                return "";

            if (row[column] == DBNull.Value)
                return "";

            DateTime dt;

            if (DateTime.TryParse(Convert.ToString(row[column]), out dt))
                return dt.ToString("dd-MM-yyyy");

            return "";
        }

        /// <summary>
        /// Joins whichever of the two shop numbers are present; with neither, the empty result
        /// makes the caller skip the contact line.
        /// </summary>
        private string BuildMobileText()
        {
            string m1 = GetShopValue("Mobile1");
            string m2 = GetShopValue("Mobile2");

            if (!string.IsNullOrWhiteSpace(m1) && !string.IsNullOrWhiteSpace(m2))
                return "Contact: " + m1 + " / " + m2;

            if (!string.IsNullOrWhiteSpace(m1))
                return "Contact: " + m1;

            if (!string.IsNullOrWhiteSpace(m2))
                return "Contact: " + m2;

            return "";
        }

        private string BuildGSTText()
        {
            string gst = GetShopValue("GSTIN");

            if (!string.IsNullOrWhiteSpace(gst))
                return "GSTIN: " + gst;

            return "";
        }

        /// <summary>
        /// Truncates text wider than the column, unlike PadLeft, which keeps it whole.
        /// </summary>
        private string PadRight(string text, int width)
        {
            if (text == null) text = "";

            if (text.Length > width)
                return text.Substring(0, width);

            return text.PadRight(width);
        }

        private string PadLeft(string text, int width)
        {
            if (text == null) text = "";

            // Too wide for the column: kept whole, a space apart from the column before it.
            if (text.Length >= width)
                return " " + text;

            return text.PadLeft(width);
        }

        /// <summary>
        /// A count of zero or less gives an empty string.
        /// </summary>
        private string Repeat(string text, int count)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < count; i++)
            {
                sb.Append(text);
            }

            return sb.ToString();
        }
    }
}
