/*
 * Shows a sale invoice on screen and prints it, choosing between a report-viewer A4 layout and a
 * hand-drawn thermal receipt from the shop row's BillPrintFormat value. The form keeps three
 * tables: a shop settings table and a sale master table, of which only the first row is read, and
 * an item table with one row per sold product. For thermal formats, CalculateThermalHeight first
 * steps through the receipt sections to size a bitmap, then DrawThermalReceipt paints the same
 * sections into it, and a PictureBox shows the result. Printing validates the tables and printer
 * settings again, then hands the data to SaleEscPosPrint with SaleRawPrinter, or to SaleA4Print.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace stockManagement
{
    /// <summary>
    /// Borderless form with a top bar (title, Print, Close) over two fill-docked views, of which
    /// only one is visible at a time: the report viewer for A4 or the thermal preview panel.
    /// </summary>
    public class SalePreviewForm : Form
    {
        /// <summary>
        /// Shop settings; row 0 supplies header texts, contact numbers, GSTIN, payment details,
        /// footer, BillPrinterName and BillPrintFormat.
        /// </summary>
        private DataTable dtShop;
        /// <summary>
        /// Sale header; row 0 supplies invoice number, date, customer, the amount columns and
        /// payment mode.
        /// </summary>
        private DataTable dtMaster;
        /// <summary>
        /// One row per sold item; rows are read for ProductName, Quantity, MRP, SalePrice and
        /// TotalAmount.
        /// </summary>
        private DataTable dtDetails;
        /// <summary>
        /// Owned by this form: the PictureBox displays it, and it is disposed when the preview is
        /// rebuilt and in Dispose.
        /// </summary>
        private Bitmap thermalPreviewBitmap;

        public SalePreviewForm(DataTable dtShop, DataTable dtMaster, DataTable dtDetails)
        {
            // Controls must exist before ApplyLanguage sets their captions and before LoadPreview
            // toggles and fills them.
            InitializeComponent();
            ApplyLanguage();

            // The tables are stored before LoadPreview, since every preview path reads these
            // fields rather than parameters.
            this.dtShop = dtShop;
            this.dtMaster = dtMaster;
            this.dtDetails = dtDetails;

            // Runs in the constructor, so the chosen view is already built when the form is first
            // shown.
            LoadPreview();
        }

        /// <summary>
        /// Replaces the designer captions of the title and Print button with AppLanguage.T lookups
        /// of the same texts.
        /// </summary>
        private void ApplyLanguage()
        {
            // When AppLanguage.IsEnglish is true the designer captions stay as they are.
            if (AppLanguage.IsEnglish) return;

            header.Text = AppLanguage.T("Print Bill");
            btnPrint.Text = AppLanguage.T("Print");
        }

        /// <summary>
        /// Picks the preview view: only the exact strings Thermal58 and Thermal80 choose the
        /// thermal preview; a null, empty or any other value falls through to the A4 report.
        /// </summary>
        private void LoadPreview()
        {
            if (dtShop == null || dtShop.Rows.Count == 0)
            {
                MessageBox.Show(
                    AppLanguage.T("Shop details not found."),
                    AppLanguage.T("Preview Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            // A DBNull format becomes an empty string, which then selects the A4 branch.
            string format = dtShop.Rows[0]["BillPrintFormat"] == DBNull.Value
                ? ""
                : dtShop.Rows[0]["BillPrintFormat"].ToString();

            // Comparison is ordinal and case-sensitive, so "thermal80" would go to the A4 preview.
            if (format == "Thermal58" ||
                format == "Thermal80"
            )
            {
                LoadThermalPreview();
            }
            else
            {
                LoadA4Preview();
            }
        }

        /// <summary>
        /// Hides the thermal panel, shows the report viewer and binds the three DataTables to the
        /// embedded A4 RDLC template.
        /// </summary>
        private void LoadA4Preview()
        {
            pnlThermalPreview.Visible = false;
            reportViewer1.Visible = true;
            reportViewer1.LocalReport.ReportEmbeddedResource =
                "stockManagement.PrintTemplates.SaleInvoiceA4.rdlc";

            // Clears the designer-added data sources of the same names, which point at empty
            // binding sources, so the report reads these DataTables instead.
            reportViewer1.LocalReport.DataSources.Clear();

            reportViewer1.LocalReport.DataSources.Add(
                new ReportDataSource("ShopDetailsData", dtShop)
            );

            reportViewer1.LocalReport.DataSources.Add(
                new ReportDataSource("SaleMasterData", dtMaster)
            );

            reportViewer1.LocalReport.DataSources.Add(
                new ReportDataSource("SaleDetailsData", dtDetails)
            );

            // Print layout at 100 percent shows the page as it will print; RefreshReport then
            // renders with the new sources.
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.Percent;
            reportViewer1.ZoomPercent = 100;
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Swaps views before CreateThermalPreview, which measures the panel's client width to
        /// centre the image.
        /// </summary>
        private void LoadThermalPreview()
        {
            reportViewer1.Visible = false;
            pnlThermalPreview.Visible = true;

            CreateThermalPreview();
        }

        /// <summary>
        /// Builds the receipt bitmap, draws into it, and puts it into a new PictureBox centred in
        /// the thermal panel.
        /// </summary>
        private void CreateThermalPreview()
        {
            // Releases any earlier bitmap so repeated calls do not hold several images.
            if (thermalPreviewBitmap != null)
            {
                thermalPreviewBitmap.Dispose();
                thermalPreviewBitmap = null;
            }

            // Here a DBNull format defaults to Thermal80; both format branches below give 290
            // pixels.
            string format = dtShop.Rows[0]["BillPrintFormat"] == DBNull.Value
                ? "Thermal80"
                : dtShop.Rows[0]["BillPrintFormat"].ToString();

            int previewWidth;

            if (format == "Thermal58")
            {
                previewWidth = 290;
            }
            else
            {
                previewWidth = 290;
            }

            // The height comes from a separate measuring pass so the bitmap is tall enough for the
            // drawn sections plus bottom padding.
            int height = CalculateThermalHeight();

            // The bitmap is exactly previewWidth by height; anything drawn below height would be
            // cut off.
            thermalPreviewBitmap = new Bitmap(previewWidth, height);

            // The Graphics is disposed right after drawing, while the bitmap lives on as the
            // PictureBox image.
            using (Graphics g = Graphics.FromImage(thermalPreviewBitmap))
            {
                g.Clear(Color.White);

                g.PageUnit = GraphicsUnit.Pixel;
                // One-bit grid-fitted text gives hard black glyph edges without anti-aliasing.
                g.TextRenderingHint =
                    TextRenderingHint.SingleBitPerPixelGridFit;

                DrawThermalReceipt(g, previewWidth);
            }

            // Removes any earlier PictureBox so only the current receipt is shown.
            pnlThermalPreview.Controls.Clear();

            pnlThermalPreview.AutoScroll = true;

            int pictureWidth = previewWidth;
            int pictureHeight = height;

            // The PictureBox gets the bitmap's exact size and Normal mode, so the image is shown
            // 1:1 and the panel's AutoScroll handles long receipts.
            PictureBox pic = new PictureBox();

            pic.Name = "picThermalPreview";
            pic.Image = thermalPreviewBitmap;
            pic.SizeMode = PictureBoxSizeMode.Normal;

            pic.Width = pictureWidth;
            pic.Height = pictureHeight;

            pic.BackColor = Color.White;

            // The panel's current client width decides the horizontal centring.
            int availableWidth = pnlThermalPreview.ClientSize.Width;

            // Centres the image but keeps at least 20 pixels of left margin; with a 785 pixel
            // panel, (785 - 290) / 2 = 247, while any panel narrower than 330 pixels gives 20.
            int left = Math.Max(
                20,
                (availableWidth - pictureWidth) / 2
            );

            pic.Location = new Point(left, 20);

            pnlThermalPreview.Controls.Add(pic);
        }

        /// <summary>
        /// Steps through the same section order as DrawThermalReceipt, adding each section's
        /// measured height to y, and returns the total as whole pixels for the bitmap height.
        /// </summary>
        private int CalculateThermalHeight()
        {
            int width = GetPreviewWidth();

            // The 100 pixel bitmap only provides a Graphics for measuring; nothing is kept from
            // it.
            using (Bitmap temp = new Bitmap(width, 100))
            using (Graphics g = Graphics.FromImage(temp))
            using (Font font = new Font("Arial", 9f))
            using (Font boldFont = new Font("Arial", 9f, FontStyle.Bold))
            {
                // Starts at 15 to match the top margin DrawThermalReceipt begins at.
                float y = 15f;
                // Width minus 30 matches the 15 pixel margin on each side used when drawing.
                float contentWidth = width - 30f;

                y = MeasureWrappedText(
                    g,
                    GetShopValue("InvoiceHeader"),
                    boldFont,
                    contentWidth,
                    y
                );

                y = MeasureWrappedText(
                    g,
                    GetShopValue("ShopName"),
                    boldFont,
                    contentWidth,
                    y
                );

                y = MeasureWrappedText(
                    g,
                    GetShopValue("ShopAddress"),
                    font,
                    contentWidth,
                    y
                );

                y = MeasureWrappedText(
                    g,
                    BuildMobileText(),
                    font,
                    contentWidth,
                    y
                );

                y = MeasureWrappedText(
                    g,
                    BuildGSTText(),
                    font,
                    contentWidth,
                    y
                );

                // The fixed 10 pixel gaps here and below mirror the gaps added in
                // DrawThermalReceipt.
                y += 10f;

                y = MeasureLine(
                    g,
                    "Invoice No: " + GetMasterValue("InvoiceNo"),
                    font,
                    y
                );

                y = MeasureLine(
                    g,
                    "Date: " + FormatDate("SaleDate"),
                    font,
                    y
                );

                y = MeasureLine(
                    g,
                    "Customer: " + GetMasterValue("CustomerName"),
                    font,
                    y
                );

                y += 10f;

                y = MeasureLine(
                    g,
                    new string('-', 64),
                    font,
                    y
                );

                y = MeasureLine(
                    g,
                    MakeProductHeader(),
                    boldFont,
                    y
                );

                y = MeasureLine(
                    g,
                    new string('-', 64),
                    font,
                    y
                );

                // With no item table the item section adds no height.
                if (dtDetails != null)
                {
                    float productAreaWidth =
                        width - 30f;

                    float qtyWidth = 25f;
                    float mrpWidth = 42f;
                    float rateWidth = 42f;
                    float totalWidth = 48f;

                    // Same column split as DrawProduct: with width 290, 260 - 25 - 42 - 42 - 48 =
                    // 103 pixels for the product name.
                    float productNameWidth =
                        productAreaWidth
                        - qtyWidth
                        - mrpWidth
                        - rateWidth
                        - totalWidth;

                    foreach (DataRow row in dtDetails.Rows)
                    {
                        string productName =
                            GetValue(row, "ProductName");

                        List<string> lines =
                            WrapTextByPixel(
                                g,
                                productName,
                                font,
                                productNameWidth
                            );

                        // An item with a blank name still takes one line, as in DrawProduct.
                        if (lines.Count == 0)
                            lines.Add("");

                        foreach (string productLine in lines)
                        {
                            y = MeasureLine(
                                g,
                                productLine,
                                font,
                                y
                            );
                        }
                    }
                }

                y = MeasureLine(
                    g,
                    new string('-', 64),
                    font,
                    y
                );

                // Reads row 0 of dtMaster, so this pass expects the master table to hold at least
                // one row.
                DataRow r = dtMaster.Rows[0];

                y = MeasureAmount(
                    g,
                    "Basic Amount:",
                    GetDecimal(r, "BasicAmount"),
                    font,
                    contentWidth,
                    y
                );

                y = MeasureAmount(
                    g,
                    "GST:",
                    GetDecimal(r, "GSTAmount"),
                    font,
                    contentWidth,
                    y
                );

                y = MeasureAmount(
                    g,
                    "Extra Charges:",
                    GetDecimal(r, "ExtraCharges"),
                    font,
                    contentWidth,
                    y
                );

                y = MeasureAmount(
                    g,
                    "Discount:",
                    GetDecimal(r, "Discount"),
                    font,
                    contentWidth,
                    y
                );
                y = MeasureAmount(
                    g,
                    "Net Amount:",
                    GetDecimal(r, "NetAmount"),
                    font,
                    contentWidth,
                    y
                );
                decimal netAmount =
                    GetDecimal(r, "NetAmount");

                // Rounds to whole rupees with midpoint away from zero: 1234.50 becomes 1235 and
                // 1234.49 becomes 1234.
                decimal payableAmount =
                    Math.Round(netAmount, 0, MidpointRounding.AwayFromZero);

                // Difference shown as Round Off: +0.50 for 1234.50, -0.49 for 1234.49.
                decimal roundOffAmount =
                    payableAmount - netAmount;

                y = MeasureAmount(
                    g,
                    "Round Off:",
                    roundOffAmount,
                    font,
                    contentWidth,
                    y
                );

                y = MeasureAmount(
                    g,
                    "Payable Amt:",
                    payableAmount,
                    boldFont,
                    contentWidth,
                    y
                );

                y = MeasureAmount(
                    g,
                    "Paid:",
                    GetDecimal(r, "PaidAmount"),
                    font,
                    contentWidth,
                    y
                );

                y = MeasureAmount(
                    g,
                    "Balance:",
                    GetDecimal(r, "BalanceAmount"),
                    font,
                    contentWidth,
                    y
                );

                y = MeasureAmountText(
                    g,
                    "Payment Mode:",
                    GetMasterValue("PaymentMode"),
                    font,
                    contentWidth,
                    y
                );

                y += 10f;

                string paymentDetails =
                    GetShopValue("PaymentDetails");

                if (!string.IsNullOrWhiteSpace(paymentDetails))
                {


                    y = MeasureLine(
                        g,
                        "Payment Details:",
                        boldFont,
                        y
                    );

                    y = MeasureWrappedText(
                        g,
                        paymentDetails,
                        font,
                        contentWidth,
                        y
                    );
                }
                y += 10f;

                y = MeasureLine(
                    g,
                    new string('-', 64),
                    font,
                    y
                );

                y = MeasureWrappedText(
                    g,
                    GetShopValue("InvoiceFooter"),
                    font,
                    contentWidth,
                    y
                );

                y = MeasureWrappedText(
                    g,
                    "Software by MELVALIX - 0000000000",
                    font,
                    contentWidth,
                    y
                );

                // Three extra line heights of blank space are left under the last line.
                y += font.GetHeight() * 3;

                // Ceiling so the bitmap is never shorter than the fractional height measured.
                return (int)Math.Ceiling(y);
            }
        }

        /// <summary>
        /// Advances y by one line for text drawn without wrapping; null counts as empty.
        /// </summary>
        private float MeasureLine(
            Graphics g,
            string text,
            Font font,
            float y
        )
        {
            if (text == null)
                text = "";

            SizeF size = g.MeasureString(text, font);

            // Uses at least the font's line height, so an empty string still takes a full line.
            return y + Math.Max(font.GetHeight(), size.Height);
        }

        /// <summary>
        /// Advances y by the height the text needs when wrapped to width; blank text adds nothing,
        /// matching the draw side, which skips blank sections.
        /// </summary>
        private float MeasureWrappedText(
            Graphics g,
            string text,
            Font font,
            float width,
            float y
        )
        {
            if (string.IsNullOrWhiteSpace(text))
                return y;

            // The 5000 pixel layout height is large enough that measured wrapped text is not cut
            // off.
            SizeF size = g.MeasureString(
                text,
                font,
                new SizeF(width, 5000)
            );

            return y + size.Height;
        }

        /// <summary>
        /// Formats the amount as Rs. plus N2 text, like DrawAmount, then measures it as a label and
        /// value row.
        /// </summary>
        private float MeasureAmount(
            Graphics g,
            string label,
            decimal amount,
            Font font,
            float width,
            float y
        )
        {
            // N2 uses the current culture, e.g. 1234.5 gives Rs.1,234.50 under comma grouping.
            string value =
                "Rs." + amount.ToString("N2");

            return MeasureAmountText(
                g,
                label,
                value,
                font,
                width,
                y
            );
        }

        /// <summary>
        /// Every label and value row takes one font line height, the same step DrawAmountText
        /// returns; the label and value do not affect the result.
        /// </summary>
        private float MeasureAmountText(
            Graphics g,
            string label,
            string value,
            Font font,
            float width,
            float y
        )
        {
            return y + font.GetHeight();
        }
        /// <summary>
        /// Paints the whole receipt from top to bottom, each helper returning the next y, so the
        /// section order here must stay in step with CalculateThermalHeight.
        /// </summary>
        private void DrawThermalReceipt(
            Graphics g,
            int width
        )
        {
            // A 15 pixel margin on the left and top; content width leaves 15 pixels on the right
            // as well.
            float x = 15f;
            float y = 15f;
            float contentWidth = width - 30f;

            using Font font = new Font("Arial", 9f);
            using Font boldFont = new Font("Arial", 9f, FontStyle.Bold);
            // Brushes.Black is a shared stock brush, so it is not placed in a using block.
            Brush brush = Brushes.Black;
            using StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;

            using StringFormat left = new StringFormat();
            left.Alignment = StringAlignment.Near;

            // Each heading section is drawn only when it has text, so blank shop fields leave no
            // empty line.
            string header =
                GetShopValue("InvoiceHeader");

            if (!string.IsNullOrWhiteSpace(header))
            {
                y = DrawWrappedText(
                    g,
                    header,
                    boldFont,
                    brush,
                    new RectangleF(
                        x,
                        y,
                        contentWidth,
                        5000
                    ),
                    center
                );
            }

            string shopName =
                GetShopValue("ShopName");

            if (!string.IsNullOrWhiteSpace(shopName))
            {
                y = DrawWrappedText(
                    g,
                    shopName,
                    boldFont,
                    brush,
                    new RectangleF(
                        x,
                        y,
                        contentWidth,
                        5000
                    ),
                    center
                );
            }

            string address =
                GetShopValue("ShopAddress");

            if (!string.IsNullOrWhiteSpace(address))
            {
                y = DrawWrappedText(
                    g,
                    address,
                    font,
                    brush,
                    new RectangleF(
                        x,
                        y,
                        contentWidth,
                        5000
                    ),
                    center
                );
            }

            string contact =
                BuildMobileText();

            if (!string.IsNullOrWhiteSpace(contact))
            {
                y = DrawWrappedText(
                    g,
                    contact,
                    font,
                    brush,
                    new RectangleF(
                        x,
                        y,
                        contentWidth,
                        5000
                    ),
                    center
                );
            }

            string gst =
                BuildGSTText();

            if (!string.IsNullOrWhiteSpace(gst))
            {
                y = DrawWrappedText(
                    g,
                    gst,
                    font,
                    brush,
                    new RectangleF(
                        x,
                        y,
                        contentWidth,
                        5000
                    ),
                    center
                );
            }

            // Same 10 pixel gaps as the measuring pass; changing one without the other changes the
            // bitmap fit.
            y += 10;

            y = DrawLine(
                g,
                "Invoice No: " + GetMasterValue("InvoiceNo"),
                font,
                x,
                y
            );

            y = DrawLine(
                g,
                "Date: " + FormatDate("SaleDate"),
                font,
                x,
                y
            );

            y = DrawLine(
                g,
                "Customer: " + GetMasterValue("CustomerName"),
                font,
                x,
                y
            );

            y += 10;

            y = DrawLine(
                g,
                new string('-', 64),
                font,
                x,
                y
            );

            y = DrawLine(
                g,
                MakeProductHeader(),
                boldFont,
                x,
                y
            );

            y = DrawLine(
                g,
                new string('-', 64),
                font,
                x,
                y
            );

            // Each item row moves y down by as many lines as its wrapped name needs.
            if (dtDetails != null)
            {
                foreach (DataRow row in dtDetails.Rows)
                {
                    y = DrawProduct(
                        g,
                        row,
                        font,
                        x,
                        y,
                        contentWidth
                    );
                }
            }

            y = DrawLine(
                g,
                new string('-', 64),
                font,
                x,
                y
            );

            // Amount rows read row 0 of the master table; a missing column or DBNull is shown as
            // Rs.0.00 through GetDecimal.
            DataRow r = dtMaster.Rows[0];

            y = DrawAmount(
                g,
                "Basic Amount:",
                GetDecimal(r, "BasicAmount"),
                font,
                x,
                y,
                contentWidth
            );

            y = DrawAmount(
                g,
                "GST:",
                GetDecimal(r, "GSTAmount"),
                font,
                x,
                y,
                contentWidth
            );

            y = DrawAmount(
                g,
                "Extra Charges:",
                GetDecimal(r, "ExtraCharges"),
                font,
                x,
                y,
                contentWidth
            );

            y = DrawAmount(
                g,
                "Discount:",
                GetDecimal(r, "Discount"),
                font,
                x,
                y,
                contentWidth
            );

            y = DrawAmount(
                g,
                "Net Amount:",
                GetDecimal(r, "NetAmount"),
                font,
                x,
                y,
                contentWidth
            );

            decimal netAmount =
                GetDecimal(r, "NetAmount");

            // Same away-from-zero rounding as in the measuring pass, so Round Off plus Net Amount
            // equals Payable Amt.
            decimal payableAmount =
                Math.Round(netAmount, 0, MidpointRounding.AwayFromZero);

            decimal roundOffAmount =
                payableAmount - netAmount;

            y = DrawAmount(
                g,
                "Round Off:",
                roundOffAmount,
                font,
                x,
                y,
                contentWidth
            );

            y = DrawAmount(
                g,
                "Payable Amt:",
                payableAmount,
                boldFont,
                x,
                y,
                contentWidth
            );

            y = DrawAmount(
                g,
                "Paid:",
                GetDecimal(r, "PaidAmount"),
                font,
                x,
                y,
                contentWidth
            );

            y = DrawAmount(
                g,
                "Balance:",
                GetDecimal(r, "BalanceAmount"),
                font,
                x,
                y,
                contentWidth
            );

            y = DrawAmountText(
                g,
                "Payment Mode:",
                GetMasterValue("PaymentMode"),
                font,
                x,
                y,
                contentWidth
            );

            y += 10;

            string paymentDetails =
                GetShopValue("PaymentDetails");

            // The payment details block appears only when the shop has non-blank PaymentDetails
            // text.
            if (!string.IsNullOrWhiteSpace(paymentDetails))
            {

                y = DrawLine(
                    g,
                    "Payment Details:",
                    boldFont,
                    x,
                    y
                );

                // Unlike the centred header sections, payment details are left-aligned.
                y = DrawWrappedText(
                    g,
                    paymentDetails,
                    font,
                    brush,
                    new RectangleF(
                        x,
                        y,
                        contentWidth,
                        5000
                    ),
                    left
                );
            }
            y += 10;

            y = DrawLine(
                g,
                new string('-', 64),
                font,
                x,
                y
            );

            string footer =
                GetShopValue("InvoiceFooter");

            if (!string.IsNullOrWhiteSpace(footer))
            {
                y = DrawWrappedText(
                    g,
                    footer,
                    font,
                    brush,
                    new RectangleF(
                        x,
                        y,
                        contentWidth,
                        5000
                    ),
                    center
                );
            }

            y = DrawWrappedText(
                g,
                "Software by MELVALIX - 0000000000",
                font,
                brush,
                new RectangleF(
                    x,
                    y,
                    contentWidth,
                    5000
                ),
                center
            );
        }
        /// <summary>
        /// Draws one item: the name wraps within the product column, and only the first line
        /// carries qty, MRP, rate and total, each right-aligned in its own column.
        /// </summary>
        private float DrawProduct(
            Graphics g,
            DataRow row,
            Font font,
            float x,
            float y,
            float width
        )
        {
            string name =
                GetValue(row, "ProductName");

            string qty =
                FormatDecimal(GetDecimal(row, "Quantity"));

            string mrp =
                FormatDecimal(GetDecimal(row, "MRP"));

            string rate =
                FormatDecimal(GetDecimal(row, "SalePrice"));

            string total =
                FormatDecimal(GetDecimal(row, "TotalAmount"));

            float qtyWidth = 25f;
            float mrpWidth = 42f;
            float rateWidth = 42f;
            float totalWidth = 48f;

            // With width 260 the name column is 103 pixels, so columns start at x + 103 (qty), +
            // 128 (MRP), + 170 (rate) and + 212 (total), ending at x + 260.
            float productWidth =
                width
                - qtyWidth
                - mrpWidth
                - rateWidth
                - totalWidth;

            List<string> lines =
                WrapTextByPixel(
                    g,
                    name,
                    font,
                    productWidth
                );

            // A blank name still gets one line so the numbers have a row to sit on.
            if (lines.Count == 0)
                lines.Add("");

            // Each wrapped line advances by exactly one font line height.
            float lineHeight = font.GetHeight();

            for (int i = 0; i < lines.Count; i++)
            {
                string productLine = lines[i];

                g.DrawString(
                    productLine,
                    font,
                    Brushes.Black,
                    new RectangleF(
                        x,
                        y,
                        productWidth,
                        lineHeight
                    )
                );

                // Numbers only on the first line; later lines hold just the remaining parts of the
                // name.
                if (i == 0)
                {
                    DrawRightText(
                        g,
                        qty,
                        font,
                        x + productWidth,
                        y,
                        qtyWidth
                    );

                    DrawRightText(
                        g,
                        mrp,
                        font,
                        x + productWidth + qtyWidth,
                        y,
                        mrpWidth
                    );

                    DrawRightText(
                        g,
                        rate,
                        font,
                        x + productWidth + qtyWidth + mrpWidth,
                        y,
                        rateWidth
                    );

                    DrawRightText(
                        g,
                        total,
                        font,
                        x + productWidth + qtyWidth + mrpWidth + rateWidth,
                        y,
                        totalWidth
                    );
                }

                y += lineHeight;
            }

            return y;
        }

        /// <summary>
        /// Right-aligns text in a column by starting it at the column's right edge minus the
        /// measured width; e.g. total column at 227 with width 48 and text 30 wide starts at 245.
        /// </summary>
        private void DrawRightText(
            Graphics g,
            string text,
            Font font,
            float x,
            float y,
            float width
        )
        {
            SizeF size = g.MeasureString(text, font);

            // Text wider than the column starts left of x and spills into the column before it.
            g.DrawString(
                text,
                font,
                Brushes.Black,
                x + width - size.Width,
                y
            );
        }

        /// <summary>
        /// Greedy word wrap by measured pixel width: words are added to the current line while the
        /// joined text still fits, otherwise the line is emitted and a new one starts.
        /// </summary>
        private List<string> WrapTextByPixel(
            Graphics g,
            string text,
            Font font,
            float width
        )
        {
            List<string> lines =
                new List<string>();

            if (string.IsNullOrWhiteSpace(text))
                return lines;

            // Splits on spaces only, dropping empty entries, so repeated spaces collapse into one.
            string[] words =
                text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            string current = "";

            foreach (string word in words)
            {
                string test =
                    string.IsNullOrEmpty(current)
                        ? word
                        : current + " " + word;

                SizeF size =
                    g.MeasureString(test, font);

                // If "Red Chilli" fits but "Red Chilli Powder" does not, "Red Chilli" is emitted
                // and "Powder" starts the next line.
                if (size.Width <= width)
                {
                    current = test;
                    continue;
                }

                // An empty current line is not emitted, which happens when the very first word
                // alone is too wide.
                if (!string.IsNullOrEmpty(current))
                {
                    lines.Add(current);
                }

                // A word wider than the width is kept whole on its own line, not split.
                current = word;
            }

            // The last partial line is added after the loop; blank input returns an empty list.
            if (!string.IsNullOrEmpty(current))
            {
                lines.Add(current);
            }

            return lines;
        }

        /// <summary>
        /// Formats an amount as Rs. plus N2 text and draws it as a label and value row.
        /// </summary>
        private float DrawAmount(
                Graphics g,
                string label,
                decimal amount,
                Font font,
                float x,
                float y,
                float width
            )
        {
            string value =
                "Rs." + amount.ToString("N2");

            return DrawAmountText(
                g,
                label,
                value,
                font,
                x,
                y,
                width
            );
        }
        /// <summary>
        /// Draws the label at the left edge and the value right-aligned to x + width, then returns
        /// y one line lower.
        /// </summary>
        private float DrawAmountText(
            Graphics g,
            string label,
            string value,
            Font font,
            float x,
            float y,
            float width
        )
        {
            // A null value draws as empty text at the right edge.
            if (value == null)
                value = "";

            SizeF size =
                g.MeasureString(value, font);

            g.DrawString(
                label,
                font,
                Brushes.Black,
                x,
                y
            );

            // Value is right-aligned the same way as DrawRightText; a long label and value can
            // overlap.
            g.DrawString(
                value,
                font,
                Brushes.Black,
                x + width - size.Width,
                y
            );

            return y + font.GetHeight();
        }
        /// <summary>
        /// Draws a single unwrapped line at (x, y) and advances by one font line height; null draws
        /// nothing but still advances.
        /// </summary>
        private float DrawLine(
            Graphics g,
            string text,
            Font font,
            float x,
            float y
        )
        {
            if (text == null)
                text = "";

            g.DrawString(
                text,
                font,
                Brushes.Black,
                x,
                y
            );

            return y + font.GetHeight();
        }

        /// <summary>
        /// Draws text wrapped inside rect with the given alignment and returns the y just below it;
        /// blank text draws nothing and returns rect.Y.
        /// </summary>
        private float DrawWrappedText(
            Graphics g,
            string text,
            Font font,
            Brush brush,
            RectangleF rect,
            StringFormat format
        )
        {
            if (string.IsNullOrWhiteSpace(text))
                return rect.Y;

            // Measured with the same width and format used to draw, so the returned height matches
            // what is painted.
            SizeF size = g.MeasureString(
                text,
                font,
                new SizeF(rect.Width, 5000f),
                format
            );

            g.DrawString(
                text,
                font,
                brush,
                rect,
                format
            );

            // The result is the next section's top edge.
            return rect.Y + size.Height;
        }

        /// <summary>
        /// Must stay equal to the previewWidth used in CreateThermalPreview, so measured heights
        /// match the drawn bitmap width.
        /// </summary>
        private int GetPreviewWidth()
        {
            return 290;
        }

        /// <summary>
        /// Same value as the Product column width in MakeProductHeader.
        /// </summary>
        private int GetProductNameWidth()
        {
            return 22;
        }

        /// <summary>
        /// Measures wrapped text height with its own throwaway Graphics; blank text gives 0.
        /// </summary>
        private float GetWrappedHeight(string text, Font font, int width)
        {
            if (string.IsNullOrWhiteSpace(text))
                return 0f;

            using (Bitmap temp = new Bitmap(width, 100))
            using (Graphics g = Graphics.FromImage(temp))
            {
                SizeF size = g.MeasureString(
                    text,
                    font,
                    new SizeF(width, 5000f)
                );

                return size.Height;
            }
        }

        /// <summary>
        /// Converts wrapped height to a line count by dividing by the font line height and rounding
        /// up, with at least 1; e.g. height 30 with line height 14 gives 2.14, so 3.
        /// </summary>
        private int GetWrappedLineCount(string text, Font font, int width)
        {
            if (string.IsNullOrWhiteSpace(text))
                return 0;

            using (Bitmap temp = new Bitmap(width, 100))
            using (Graphics g = Graphics.FromImage(temp))
            {
                SizeF size = g.MeasureString(
                    text,
                    font,
                    new SizeF(width, 5000f)
                );

                float lineHeight = font.GetHeight();

                // The Max keeps any non-blank text at one line or more.
                return Math.Max(
                    1,
                    (int)Math.Ceiling(size.Height / lineHeight)
                );
            }
        }

        /// <summary>
        /// Same greedy wrap as WrapTextByPixel but by character count; with width 10, "Basmati Rice
        /// Premium" gives Basmati, Rice, Premium since each joined pair is 12 characters.
        /// </summary>
        private List<string> WrapText(string text, int width)
        {
            List<string> lines = new List<string>();

            if (string.IsNullOrWhiteSpace(text))
                return lines;

            string[] words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            string current = "";

            foreach (string word in words)
            {
                string test = string.IsNullOrEmpty(current)
                    ? word
                    : current + " " + word;

                // Length comparison, so a single word longer than width still stays whole on its
                // own line.
                if (test.Length <= width)
                {
                    current = test;
                }
                else
                {
                    if (!string.IsNullOrEmpty(current))
                    {
                        lines.Add(current);
                    }

                    current = word;
                }
            }

            if (!string.IsNullOrEmpty(current))
            {
                lines.Add(current);
            }

            return lines;
        }

        /// <summary>
        /// Reads a column from shop row 0; a missing table, row or column, or DBNull, gives an
        /// empty string.
        /// </summary>
        private string GetShopValue(string column)
        {
            if (dtShop == null || dtShop.Rows.Count == 0)
                return "";

            return GetValue(dtShop.Rows[0], column);
        }

        /// <summary>
        /// Same as GetShopValue but for master row 0.
        /// </summary>
        private string GetMasterValue(string column)
        {
            if (dtMaster == null || dtMaster.Rows.Count == 0)
                return "";

            return GetValue(dtMaster.Rows[0], column);
        }

        /// <summary>
        /// Returns "" for a null row, a missing column or DBNull, otherwise the value's string
        /// form.
        /// </summary>
        private string GetValue(DataRow row, string column)
        {
            if (row == null || row.Table == null || !row.Table.Columns.Contains(column))
                return "";

            if (row[column] == DBNull.Value)
                return "";

            return Convert.ToString(row[column]);
        }

        /// <summary>
        /// Returns 0 for a missing column, DBNull or text that does not parse as a decimal.
        /// </summary>
        private decimal GetDecimal(DataRow row, string column)
        {
            if (row == null || row.Table == null || !row.Table.Columns.Contains(column))
                return 0;

            if (row[column] == DBNull.Value)
                return 0;

            decimal value = 0;
            // Parses the value's string form, so numeric columns and numeric text both work; on
            // failure value stays 0.
            decimal.TryParse(Convert.ToString(row[column]), out value);

            return value;
        }

        /// <summary>
        /// Drops trailing zeros: 2.50 gives "2.5" and 10 gives "10".
        /// </summary>
        private string FormatDecimal(decimal value)
        {
            return value.ToString("0.##");
        }

        /// <summary>
        /// Reads a master row column as a date and formats it day-month-year with dashes; missing,
        /// DBNull or unparsable values give "".
        /// </summary>
        private string FormatDate(string column)
        {
            if (dtMaster == null || dtMaster.Rows.Count == 0)
                return "";

            DataRow row = dtMaster.Rows[0];

            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
                return "";

            DateTime date;

            // Parses the string form with the current culture, so text dates and DateTime values
            // both work.
            if (DateTime.TryParse(Convert.ToString(row[column]), out date))
            {
                return date.ToString("dd-MM-yyyy");
            }

            return "";
        }

        /// <summary>
        /// Joins Mobile1 and Mobile2 with " / " when both are set, uses whichever one is set
        /// otherwise, and returns "" when neither is, which makes the receipt skip the contact
        /// line.
        /// </summary>
        private string BuildMobileText()
        {
            string mobile1 = GetShopValue("Mobile1");
            string mobile2 = GetShopValue("Mobile2");

            if (!string.IsNullOrWhiteSpace(mobile1) && !string.IsNullOrWhiteSpace(mobile2))
            {
                return "Contact: " + mobile1 + " / " + mobile2;
            }
            else if (!string.IsNullOrWhiteSpace(mobile1))
                return "Contact: " + mobile1;

            else if (!string.IsNullOrWhiteSpace(mobile2))
                return "Contact: " + mobile2;

            return "";
        }

        /// <summary>
        /// Prefixes a non-blank GSTIN; blank gives "" so the line is skipped.
        /// </summary>
        private string BuildGSTText()
        {
            string gstin = GetShopValue("GSTIN");

            if (!string.IsNullOrWhiteSpace(gstin))
                return "GSTIN: " + gstin;

            return "";
        }

        /// <summary>
        /// Builds a fixed-width column header of 22 + 4 + 7 + 7 + 8 = 48 characters.
        /// </summary>
        private string MakeProductHeader()
        {
            return PadRight("Product", 22) +
                   PadLeft("Qty", 4) +
                   PadLeft("MRP", 7) +
                   PadLeft("Rate", 7) +
                   PadLeft("Total", 8);
        }

        /// <summary>
        /// Left-aligns text in a fixed width, cutting from the end when too long: "Product Name" at
        /// 7 gives "Product".
        /// </summary>
        private string PadRight(string text, int width)
        {
            if (text == null)
                text = "";

            if (text.Length > width)
                return text.Substring(0, width);

            return text.PadRight(width);
        }

        /// <summary>
        /// Right-aligns text in a fixed width; when too long it keeps the last characters, so
        /// "Amount" at 4 gives "ount".
        /// </summary>
        private string PadLeft(string text, int width)
        {
            if (text == null)
                text = "";

            if (text.Length > width)
                return text.Substring(text.Length - width);

            return text.PadLeft(width);
        }

        /// <summary>
        /// Any exception escaping PrintBill is shown as an error message instead of ending the app.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                PrintBill(dtShop, dtMaster, dtDetails);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    AppLanguage.T("Print Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Prints the bill after checking, in order, shop row, master row, item rows, printer name
        /// and format; the first failed check shows a warning and stops.
        /// </summary>
        private void PrintBill(DataTable dtShop, DataTable dtMaster, DataTable dtDetails)
        {
            try
            {
                // Unlike the preview, printing refuses to continue without master and item rows.
                if (dtShop == null || dtShop.Rows.Count == 0)
                {
                    MessageBox.Show(
                        AppLanguage.T("Shop details not found."),
                        AppLanguage.T("Print Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                if (dtMaster == null || dtMaster.Rows.Count == 0)
                {
                    MessageBox.Show(
                        AppLanguage.T("Sale details not found."),
                        AppLanguage.T("Print Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                if (dtDetails == null || dtDetails.Rows.Count == 0)
                {
                    MessageBox.Show(
                        AppLanguage.T("Sale items not found."),
                        AppLanguage.T("Print Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                // DBNull printer name and format become "", which the checks below reject.
                string printerName = dtShop.Rows[0]["BillPrinterName"] == DBNull.Value
                    ? ""
                    : dtShop.Rows[0]["BillPrinterName"].ToString();

                string format = dtShop.Rows[0]["BillPrintFormat"] == DBNull.Value
                    ? ""
                    : dtShop.Rows[0]["BillPrintFormat"].ToString();

                if (string.IsNullOrWhiteSpace(printerName))
                {
                    MessageBox.Show(
                        AppLanguage.T("Please select a bill printer in Shop Details."),
                        AppLanguage.T("Printer Settings"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                // An empty format here is reported, whereas the preview would show the A4 layout.
                if (string.IsNullOrWhiteSpace(format))
                {
                    MessageBox.Show(
                        AppLanguage.T("Please select a print format in Shop Details."),
                        AppLanguage.T("Printer Settings"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                // Thermal formats print through raw bytes sent to the named printer.
                if (format == "Thermal58" || format == "Thermal80")
                {
                    bool printerFound = false;

                    // Printer names are matched case-insensitively against those installed on this
                    // machine.
                    foreach (string p in PrinterSettings.InstalledPrinters)
                    {
                        if (string.Equals(p, printerName, StringComparison.OrdinalIgnoreCase))
                        {
                            printerFound = true;
                            break;
                        }
                    }

                    if (!printerFound)
                    {
                        MessageBox.Show(
                            AppLanguage.T("Selected printer is not available.") + "\r\n\r\n" +
                            AppLanguage.T("Printer:") + " " + printerName + "\r\n\r\n" +
                            AppLanguage.T("Please connect the printer and try again."),
                            AppLanguage.T("Printer Offline"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                        );

                        return;
                    }

                    // SaleEscPosPrint builds the byte stream from the three tables, and
                    // SaleRawPrinter.Print sends it to printerName.
                    SaleEscPosPrint escPrint = new SaleEscPosPrint(
                           dtShop,
                           dtMaster,
                           dtDetails
                    );
                    byte[] data = escPrint.BuildReceiptBytes();
                    SaleRawPrinter.Print(printerName, data);
                    return;
                }

                // The A4 path is handed to SaleA4Print without the installed-printer check.
                if (format == "A4")
                {
                    SaleA4Print a4 = new SaleA4Print(
                        dtShop,
                        dtMaster,
                        dtDetails
                    );

                    a4.Print();
                    return;
                }

                // Any other non-empty format is reported as unknown and nothing prints.
                MessageBox.Show(
                    AppLanguage.T("Unknown print format:") + " " + format,
                    AppLanguage.T("Print Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    AppLanguage.T("Print Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Refreshes the report viewer on load in either mode; in thermal mode the viewer is
        /// hidden.
        /// </summary>
        private void SalePreviewForm_Load(object sender, EventArgs e)
        {
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Closes this form, then hides every open form named GrayEffectForm.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Walks Application.OpenForms from the last index down to 0, comparing each form's
            // Name.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        /// <summary>
        /// Disposes the designer components and, on the managed path, the preview bitmap the
        /// PictureBox shows.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Null-conditional, since the bitmap exists only after a thermal preview was built.
            if (disposing)
                thermalPreviewBitmap?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Top bar docked at the top, holding the title label and the Print and Close buttons.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label header;
        private System.Windows.Forms.Button btnClose;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel pnlThermalPreview;
        /// <summary>
        /// Binding sources over the typed dataset feed the designer's report data sources until
        /// LoadA4Preview replaces them.
        /// </summary>
        private System.Windows.Forms.BindingSource SaleMasterDataBindingSource;
        private SaleInvoiceDataSet SaleInvoiceDataSet;
        private System.Windows.Forms.BindingSource SaleDetailsDataBindingSource;
        private System.Windows.Forms.BindingSource ShopDetailsDataBindingSource;
        /// <summary>
        /// Container for the binding sources, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer layout: the thermal panel and report viewer both fill the area below the 47
        /// pixel top bar, with the thermal panel hidden by default, and the designer binds the
        /// report to empty binding sources that LoadA4Preview later swaps out.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 =
                new Microsoft.Reporting.WinForms.ReportDataSource();

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 =
                new Microsoft.Reporting.WinForms.ReportDataSource();

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 =
                new Microsoft.Reporting.WinForms.ReportDataSource();

            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.header = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.pnlThermalPreview = new System.Windows.Forms.Panel();
            this.SaleInvoiceDataSet = new SaleInvoiceDataSet();
            this.SaleMasterDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SaleDetailsDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ShopDetailsDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SaleInvoiceDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaleMasterDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaleDetailsDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShopDetailsDataBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(785, 47);
            this.panel1.TabIndex = 10;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(115)))), ((int)(((byte)(204)))));
            this.btnPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(130)))), ((int)(((byte)(230)))));
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Image = global::stockManagement.Properties.Resources.print_white_24;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(599, 6);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(98, 36);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // header
            // 
            this.header.AutoSize = true;
            this.header.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.header.ForeColor = System.Drawing.SystemColors.Control;
            this.header.Location = new System.Drawing.Point(4, 5);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(117, 37);
            this.header.TabIndex = 90;
            this.header.Text = "Print Bill";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(57)))), ((int)(((byte)(43)))));
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(46)))), ((int)(((byte)(34)))));
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Image = global::stockManagement.Properties.Resources.delete1;
            this.btnClose.Location = new System.Drawing.Point(716, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(61, 36);
            this.btnClose.TabIndex = 1;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;

            reportDataSource1.Name = "SaleMasterData";
            reportDataSource1.Value = this.SaleMasterDataBindingSource;

            reportDataSource2.Name = "SaleDetailsData";
            reportDataSource2.Value = this.SaleDetailsDataBindingSource;

            reportDataSource3.Name = "ShopDetailsData";
            reportDataSource3.Value = this.ShopDetailsDataBindingSource;

            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);

            this.reportViewer1.LocalReport.ReportEmbeddedResource =
                "stockManagement.PrintTemplates.SaleInvoiceA4.rdlc";

            this.reportViewer1.Location = new System.Drawing.Point(0, 47);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(785, 518);
            this.reportViewer1.TabIndex = 11;

            // 
            // pnlThermalPreview
            // 
            this.pnlThermalPreview.AutoScroll = true;
            this.pnlThermalPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlThermalPreview.Location = new System.Drawing.Point(0, 47);
            this.pnlThermalPreview.Name = "pnlThermalPreview";
            this.pnlThermalPreview.Size = new System.Drawing.Size(785, 518);
            this.pnlThermalPreview.TabIndex = 12;
            this.pnlThermalPreview.Visible = false;
            // 
            // SaleInvoiceDataSet
            // 
            this.SaleInvoiceDataSet.DataSetName = "SaleInvoiceDataSet";
            this.SaleInvoiceDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SaleMasterDataBindingSource
            // 
            this.SaleMasterDataBindingSource.DataMember = "SaleMasterData";
            this.SaleMasterDataBindingSource.DataSource = this.SaleInvoiceDataSet;
            // 
            // SaleDetailsDataBindingSource
            // 
            this.SaleDetailsDataBindingSource.DataMember = "SaleDetailsData";
            this.SaleDetailsDataBindingSource.DataSource = this.SaleInvoiceDataSet;
            // 
            // ShopDetailsDataBindingSource
            // 
            this.ShopDetailsDataBindingSource.DataMember = "ShopDetailsData";
            this.ShopDetailsDataBindingSource.DataSource = this.SaleInvoiceDataSet;
            // 
            // SalePreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 565);

            this.Controls.Add(this.pnlThermalPreview);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.panel1);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SalePreviewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SalePrintForm";
            this.Load += new System.EventHandler(this.SalePreviewForm_Load);

            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();

            ((System.ComponentModel.ISupportInitialize)(this.SaleInvoiceDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaleMasterDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaleDetailsDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShopDetailsDataBindingSource)).EndInit();

            this.ResumeLayout(false);
        }
    }
}
