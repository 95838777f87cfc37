/*
 * Prints an A4 quotation straight to a printer, without preview. It uses a shop details table, the
 * header values and the rows of the quotation grid. Print chooses the shop's BillPrinterName (or
 * the default printer), picks A4 if the printer offers it, and starts printing, so PrintPage runs
 * once per page. The field nextRow carries the next line between pages. The shop and customer
 * header is drawn only while it is 0, the column headings on every page, and the totals only after
 * the last line. Value reads shop fields from the first row of the shop table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace stockManagement
{
    /// <summary>Prints an A4 quotation (shop details, customer, the quotation grid's lines, totals) with a PrintDocument on the shop's BillPrinterName.</summary>
    public class QuotationA4Print
    {
        DataTable dtShop;
        string quotationNo;
        DateTime quotationDate;
        DateTime validUntil;
        string customerName;
        /// <summary>
        /// Filled in the constructor with the grid's rows minus the new-row placeholder; cell
        /// values are read from these rows when pages are drawn.
        /// </summary>
        List<DataGridViewRow> lines = new List<DataGridViewRow>();
        decimal basicTotal, gstTotal, discount, grandTotal;
        int nextRow;

        public QuotationA4Print(DataTable shop, string quotationNo, DateTime quotationDate, DateTime validUntil, string customerName,
            DataGridView dgQuotation, decimal basicTotal, decimal gstTotal, decimal discount, decimal grandTotal)
        {
            dtShop = shop;
            this.quotationNo = quotationNo;
            this.quotationDate = quotationDate;
            this.validUntil = validUntil;
            this.customerName = customerName;
            foreach (DataGridViewRow row in dgQuotation.Rows)
                if (!row.IsNewRow) lines.Add(row);
            this.basicTotal = basicTotal;
            this.gstTotal = gstTotal;
            this.discount = discount;
            this.grandTotal = grandTotal;
        }

        public void Print()
        {
            using (PrintDocument doc = new PrintDocument())
            {
                // An empty BillPrinterName leaves the system default printer in place.
                string printer = Value("BillPrinterName");
                if (printer != "")
                    doc.PrinterSettings.PrinterName = printer;
                // An unknown printer name throws to the caller before anything is printed.
                if (!doc.PrinterSettings.IsValid)
                    throw new Exception(string.Format(AppLanguage.T("Printer not found: {0}"), printer));

                // If the printer lists no A4 size, its default paper is kept.
                foreach (PaperSize size in doc.PrinterSettings.PaperSizes)
                    if (size.Kind == PaperKind.A4) doc.DefaultPageSettings.PaperSize = size;

                doc.DocumentName = "Quotation " + quotationNo;
                // Resets the line counter so the first page starts at the first line and draws the
                // header.
                doc.BeginPrint += (s, e) => nextRow = 0;
                doc.PrintPage += PrintPage;
                doc.Print();
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle area = e.MarginBounds;
            float y = area.Top;
            // Item table: product | unit | qty | price | GST% | amount
            float[] widths = { 0.40f, 0.10f, 0.10f, 0.14f, 0.10f, 0.16f };
            string[] heads = { "Product", "Unit", "Qty", "Price", "GST %", "Amount" };
            string[] cols = { "ProductName", "Unit", "Quantity", "SalePrice", "GST", "Amount" };

            using (Font big = new Font("Arial", 16, FontStyle.Bold))
            using (Font bold = new Font("Arial", 9, FontStyle.Bold))
            using (Font font = new Font("Arial", 9))
            {
                float line = font.GetHeight(g) + 3;
                StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
                StringFormat right = new StringFormat { Alignment = StringAlignment.Far };
                // The local function captures y, so each call builds its rectangle at the current
                // line position.
                RectangleF Row(float x, float w) => new RectangleF(x, y, w, line);

                if (nextRow == 0)
                {
                    g.DrawString(Value("ShopName"), big, Brushes.Black, new RectangleF(area.Left, y, area.Width, big.GetHeight(g)), center);
                    y += big.GetHeight(g) + 2;
                    // Empty fields are skipped, so missing address, mobile, email or GSTIN leaves
                    // no blank line; with only Mobile1 set, just that number shows.
                    string mobile = (Value("Mobile1") + " " + Value("Mobile2")).Trim();
                    foreach (string text in new[] { Value("ShopAddress"),
                        mobile == "" ? "" : AppLanguage.T("Mobile") + ": " + mobile,
                        Value("Email"),
                        Value("GSTIN") == "" ? "" : "GSTIN: " + Value("GSTIN") })
                        if (text != "") { g.DrawString(text, font, Brushes.Black, Row(area.Left, area.Width), center); y += line; }

                    y += 6;
                    g.DrawString(AppLanguage.T("QUOTATION"), bold, Brushes.Black, Row(area.Left, area.Width), center);
                    y += line + 4;
                    g.DrawString(AppLanguage.T("Quotation No") + ": " + quotationNo, font, Brushes.Black, area.Left, y);
                    g.DrawString(AppLanguage.T("Date") + ": " + quotationDate.ToString("dd-MM-yyyy"), font, Brushes.Black, Row(area.Left, area.Width), right);
                    y += line;
                    g.DrawString(AppLanguage.T("Customer") + ": " + customerName, font, Brushes.Black, area.Left, y);
                    g.DrawString(AppLanguage.T("Valid Until") + ": " + validUntil.ToString("dd-MM-yyyy"), font, Brushes.Black, Row(area.Left, area.Width), right);
                    y += line + 6;
                }

                float x = area.Left;
                for (int c = 0; c < cols.Length; c++)
                {
                    // Product and unit are left-aligned; the numeric columns are right-aligned.
                    g.DrawString(AppLanguage.T(heads[c]), bold, Brushes.Black, Row(x, widths[c] * area.Width), c < 2 ? StringFormat.GenericDefault : right);
                    x += widths[c] * area.Width;
                }
                y += line;
                g.DrawLine(Pens.Black, area.Left, y, area.Right, y);
                y += 2;

                // Lines stop six line-heights above the bottom margin, which keeps room for the
                // four totals lines and the rule below the table.
                while (nextRow < lines.Count && y + line <= area.Bottom - 6 * line)
                {
                    DataGridViewRow r = lines[nextRow];
                    x = area.Left;
                    for (int c = 0; c < cols.Length; c++)
                    {
                        // Cells are looked up by column name, so the grid must have every name in
                        // cols.
                        string text = Convert.ToString(r.Cells[cols[c]].Value);
                        decimal number;
                        // Quantity and GST % print with at most two decimals (2.50 becomes "2.5").
                        // Price and amount use N2 (1234.5 becomes "1,234.50" in a culture using
                        // commas). Text that does not parse is printed unchanged.
                        if (c >= 2 && decimal.TryParse(text, out number))
                            text = number.ToString(c == 2 || c == 4 ? "0.##" : "N2");
                        g.DrawString(text, font, Brushes.Black, Row(x, widths[c] * area.Width), c < 2 ? StringFormat.GenericDefault : right);
                        x += widths[c] * area.Width;
                    }
                    y += line;
                    nextRow++;
                }
                g.DrawLine(Pens.Black, area.Left, y, area.Right, y);
                y += 4;

                // While lines remain, the page ends here and the totals wait for a later page.
                if (nextRow < lines.Count)
                {
                    e.HasMorePages = true;
                    return;
                }

                foreach (Tuple<string, decimal> amount in new[] {
                    Tuple.Create("Basic Total", basicTotal),
                    Tuple.Create("GST Total", gstTotal),
                    Tuple.Create("Discount", discount),
                    Tuple.Create("Net Amount", grandTotal) })
                {
                    // Labels end at 84% of the width, where the Amount column begins
                    // (0.40+0.10+0.10+0.14+0.10), and values are right-aligned at the right edge
                    // under Amount.
                    g.DrawString(AppLanguage.T(amount.Item1) + ":", font, Brushes.Black, Row(area.Left, area.Width * 0.84f), right);
                    g.DrawString(amount.Item2.ToString("N2"), font, Brushes.Black, Row(area.Left, area.Width), right);
                    y += line;
                }
                e.HasMorePages = false;
            }
        }

        private string Value(string column)
        {
            // A missing table, empty table, absent column or DBNull value all yield "", which
            // callers treat as "not set".
            if (dtShop == null || dtShop.Rows.Count == 0 || !dtShop.Columns.Contains(column) || dtShop.Rows[0][column] == DBNull.Value)
                return "";
            return Convert.ToString(dtShop.Rows[0][column]).Trim();
        }
    }
}
