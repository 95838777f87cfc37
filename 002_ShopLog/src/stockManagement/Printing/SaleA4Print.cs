/*
 * Prints one sale as an A4 invoice from three tables: shop, master and details. Print requires a
 * master row and an installed printer matching the shop's BillPrinterName, then picks A4 paper.
 * PrintPage is called once per page and shares the nextRow cursor across calls. The shop header is
 * drawn only on the first page. Item rows fill each page above a reserved bottom band, and the
 * totals go on the last page, or on an extra page when they won't fit. Value reads every single
 * field from the first row of a table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace stockManagement
{
    /// <summary>Prints an A4 tax invoice of one sale with a PrintDocument on the shop's BillPrinterName.</summary>
    public class SaleA4Print
    {
        DataTable dtShop;
        DataTable dtMaster;
        DataTable dtDetails;
        /// <summary>
        /// Index of the next detail row to draw. BeginPrint resets it to 0, so each Print starts
        /// over and draws the shop header again.
        /// </summary>
        int nextRow;

        public SaleA4Print(DataTable shop, DataTable master, DataTable details)
        {
            dtShop = shop;
            dtMaster = master;
            dtDetails = details;
        }

        public void Print()
        {
            // The shop and details tables may be null or empty: Value returns "" for them and the
            // item count becomes 0. Only the master row is required.
            if (dtMaster == null || dtMaster.Rows.Count == 0)
                throw new Exception(AppLanguage.T("Sale master data not found."));

            using (PrintDocument doc = new PrintDocument())
            {
                string printer = Value(dtShop, "BillPrinterName");
                // The name match ignores case. An unavailable printer throws before anything is
                // sent to the spooler.
                if (!PrinterSettings.InstalledPrinters.Cast<string>().Contains(printer, StringComparer.OrdinalIgnoreCase))
                    throw new Exception(string.Format(AppLanguage.T("Selected printer is not available.\r\n\r\nPrinter: {0}\r\n\r\nPlease connect the printer and try again."), printer));
                doc.PrinterSettings.PrinterName = printer;

                // If the printer lists several A4 sizes, the last one wins; if it lists none, the
                // default paper stays.
                foreach (PaperSize size in doc.PrinterSettings.PaperSizes)
                    if (size.Kind == PaperKind.A4) doc.DefaultPageSettings.PaperSize = size;

                doc.DocumentName = "Invoice " + Value(dtMaster, "InvoiceNo");
                doc.BeginPrint += (s, e) => nextRow = 0;
                // Every page after the first needs nextRow to keep its value between PrintPage
                // calls.
                doc.PrintPage += PrintPage;
                doc.Print();
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle area = e.MarginBounds;
            float y = area.Top;
            // Item table: name | qty | MRP | rate | GST% | GST | total
            float[] widths = { 0.34f, 0.09f, 0.11f, 0.11f, 0.08f, 0.11f, 0.16f };
            string[] heads = { "Product", "Qty", "MRP", "Rate", "GST %", "GST", "Total" };
            // The same index c ties a width, a heading and a details column together. The widths
            // are fractions of the margin width and add up to 1.0. For example, a 627-unit area
            // gives the product column about 213 units.
            string[] cols = { "ProductName", "Quantity", "MRP", "SalePrice", "GSTPercent", "GSTAmount", "TotalAmount" };

            using (Font big = new Font("Arial", 16, FontStyle.Bold))
            using (Font bold = new Font("Arial", 9, FontStyle.Bold))
            using (Font font = new Font("Arial", 9))
            {
                // Three units of spacing are added to the font height, and every table row and
                // text line advances y by this amount.
                float line = font.GetHeight(g) + 3;
                StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
                StringFormat right = new StringFormat { Alignment = StringAlignment.Far };
                // Row reads y at each call, so every rectangle it builds sits at the current line.
                RectangleF Row(float x, float w) => new RectangleF(x, y, w, line);

                // nextRow is 0 only on the first page, so only that page gets the shop and invoice
                // header.
                if (nextRow == 0)
                {
                    if (Value(dtShop, "InvoiceHeader") != "")
                    {
                        g.DrawString(Value(dtShop, "InvoiceHeader"), bold, Brushes.Black, Row(area.Left, area.Width), center);
                        y += line;
                    }
                    g.DrawString(Value(dtShop, "ShopName"), big, Brushes.Black, new RectangleF(area.Left, y, area.Width, big.GetHeight(g)), center);
                    y += big.GetHeight(g) + 2;
                    // With only Mobile2 set, Trim drops the leading space. Each empty entry in the
                    // list below is skipped, so no blank lines appear.
                    string mobile = (Value(dtShop, "Mobile1") + " " + Value(dtShop, "Mobile2")).Trim();
                    foreach (string text in new[] { Value(dtShop, "ShopAddress"),
                        mobile == "" ? "" : AppLanguage.T("Mobile") + ": " + mobile,
                        Value(dtShop, "Email"),
                        Value(dtShop, "GSTIN") == "" ? "" : "GSTIN: " + Value(dtShop, "GSTIN") })
                        if (text != "") { g.DrawString(text, font, Brushes.Black, Row(area.Left, area.Width), center); y += line; }

                    y += 6;
                    g.DrawString(AppLanguage.T("TAX INVOICE"), bold, Brushes.Black, Row(area.Left, area.Width), center);
                    y += line + 4;
                    DataRow m = dtMaster.Rows[0];
                    g.DrawString(AppLanguage.T("Invoice No") + ": " + Value(dtMaster, "InvoiceNo"), font, Brushes.Black, area.Left, y);
                    g.DrawString(AppLanguage.T("Date") + ": " + Convert.ToDateTime(m["SaleDate"]).ToString("dd-MM-yyyy"), font, Brushes.Black, Row(area.Left, area.Width), right);
                    y += line;
                    g.DrawString(AppLanguage.T("Customer") + ": " + Value(dtMaster, "CustomerName"), font, Brushes.Black, area.Left, y);
                    y += line + 6;
                }

                // table head
                float x = area.Left;
                for (int c = 0; c < cols.Length; c++)
                {
                    g.DrawString(AppLanguage.T(heads[c]), bold, Brushes.Black, Row(x, widths[c] * area.Width), c == 0 ? StringFormat.GenericDefault : right);
                    x += widths[c] * area.Width;
                }
                y += line;
                g.DrawLine(Pens.Black, area.Left, y, area.Right, y);
                y += 2;

                int rowCount = dtDetails == null ? 0 : dtDetails.Rows.Count;
                int firstRow = nextRow;
                // Keeps 8 lines free at the bottom. With a bottom of 1069 and a line of 17, rows
                // stop once y + 17 would pass 933.
                while (nextRow < rowCount && y + line <= area.Bottom - 8 * line)
                {
                    DataRow r = dtDetails.Rows[nextRow];
                    x = area.Left;
                    for (int c = 0; c < cols.Length; c++)
                    {
                        // Qty and GST % use "0.##", so 2 prints as "2" and 2.5 as "2.5". The other
                        // amounts use N2, as in "1,234.50".
                        string text = c == 0 ? Convert.ToString(r[cols[c]]) : Convert.ToDecimal(r[cols[c]]).ToString(c == 1 || c == 4 ? "0.##" : "N2");
                        g.DrawString(text, font, Brushes.Black, Row(x, widths[c] * area.Width), c == 0 ? StringFormat.GenericDefault : right);
                        x += widths[c] * area.Width;
                    }
                    y += line;
                    nextRow++;
                }
                g.DrawLine(Pens.Black, area.Left, y, area.Right, y);
                y += 4;

                // Rows remain, so this page ends here and the next call continues from nextRow.
                if (nextRow < rowCount)
                {
                    e.HasMorePages = true;
                    return;
                }

                // Totals, payment mode and footers that don't fit below this page's rows go on the next page.
                float below = 10 * line;
                // The reserve is 10 lines, covering 8 amount lines and the payment mode line with
                // its gap, plus the wrapped height of each non-empty footer.
                foreach (string text in new[] { Value(dtShop, "PaymentDetails"), Value(dtShop, "InvoiceFooter") })
                    if (text != "") below += g.MeasureString(text, font, area.Width).Height + 4;
                // A page is pushed only if it drew at least one row. A page whose rows are already
                // done (firstRow equals rowCount) prints the totals, so it can't repeat forever.
                if (nextRow > firstRow && y + below > area.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }

                DataRow master = dtMaster.Rows[0];
                decimal net = Convert.ToDecimal(master["NetAmount"]);
                // Rounds the net to whole units, halves away from zero. A net of 1234.50 becomes
                // 1235 with a round off of 0.50; a net of 1234.49 becomes 1234 with -0.49.
                decimal payable = Math.Round(net, 0, MidpointRounding.AwayFromZero);
                foreach (Tuple<string, decimal> amount in new[] {
                    Tuple.Create("Basic Amount", Convert.ToDecimal(master["BasicAmount"])),
                    Tuple.Create("GST", Convert.ToDecimal(master["GSTAmount"])),
                    Tuple.Create("Extra Charges", Convert.ToDecimal(master["ExtraCharges"])),
                    Tuple.Create("Discount", Convert.ToDecimal(master["Discount"])),
                    Tuple.Create("Round Off", payable - net),
                    Tuple.Create("Payable Amount", payable),
                    Tuple.Create("Paid", Convert.ToDecimal(master["PaidAmount"])),
                    Tuple.Create("Balance", Convert.ToDecimal(master["BalanceAmount"])) })
                {
                    // The label is right-aligned within 84% of the width, and the amount
                    // right-aligned at full width, forming two columns.
                    g.DrawString(AppLanguage.T(amount.Item1) + ":", font, Brushes.Black, Row(area.Left, area.Width * 0.84f), right);
                    g.DrawString(amount.Item2.ToString("N2"), font, Brushes.Black, Row(area.Left, area.Width), right);
                    y += line;
                }
                g.DrawString(AppLanguage.T("Payment Mode") + ": " + Value(dtMaster, "PaymentMode"), font, Brushes.Black, area.Left, y);
                y += line * 2;

                // The footers wrap at the area width, measured the same way as in the reserve
                // above, so the space check matches what is drawn.
                foreach (string text in new[] { Value(dtShop, "PaymentDetails"), Value(dtShop, "InvoiceFooter") })
                {
                    if (text == "") continue;
                    SizeF size = g.MeasureString(text, font, area.Width);
                    g.DrawString(text, font, Brushes.Black, new RectangleF(area.Left, y, area.Width, size.Height));
                    y += size.Height + 4;
                }
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Looks only at row 0. It returns "" for a null table, no rows, a missing column or
        /// DBNull; otherwise it returns the trimmed text.
        /// </summary>
        private static string Value(DataTable table, string column)
        {
            if (table == null || table.Rows.Count == 0 || !table.Columns.Contains(column) || table.Rows[0][column] == DBNull.Value)
                return "";
            return Convert.ToString(table.Rows[0][column]).Trim();
        }
    }
}
