/*
 * Hosts a row of report buttons above a panel that shows one report form at a time, embedded as a
 * child control. The constructor translates the texts and shows the warranty button only when the
 * shop vertical is "Electronics". Load lays out the buttons and embeds the sale report. Each
 * button click closes the known report forms and embeds a new one in panelReports. Every resize
 * repeats the button layout: it keeps the design widths and font when they fit left of the close
 * graphic, and otherwise steps the font down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
namespace stockManagement
{
    public partial class Reports : Form
    {
        /// <summary>
        /// Pixels between neighbouring buttons, matching the 6-pixel right margin the buttons have
        /// at design time.
        /// </summary>
        private const int ButtonGap = 6;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set once in the constructor; both the layout and PlaceButtons leave the warranty button
        /// out when it is false.
        /// </summary>
        private bool showWarrantyLookup;
        // Each report button's design width and the design font, kept so the layout can return to them when there is room.
        private Dictionary<Button, int> designWidths;
        /// <summary>
        /// Captured from btnSale on the first layout, so the first layout must run before any
        /// shrunk font is applied; every button shares this design font.
        /// </summary>
        private Font designFont;
        /// <summary>
        /// The shrunk font currently on the buttons. It is disposed only when a newer one replaces
        /// it, so it can outlive a switch back to designFont.
        /// </summary>
        private Font compactFont;

        public Reports()
        {
            InitializeComponent();
            ApplyLanguage();
            // Must run after ApplyLanguage has set the texts but before any layout, because the
            // layout skips the hidden button.
            showWarrantyLookup = ShopVertical.Current == "Electronics";
            btnWarrantyLookup.Visible = showWarrantyLookup;
            // Attached after InitializeComponent so the designer's sizing does not trigger a
            // layout on half-built controls.
            Resize += Reports_Resize;
        }

        private Button[] ReportButtonsInOrder()
        {
            // Left-to-right order in which PlaceButtons lines the buttons up, the same order as
            // the design-time columns.
            return new Button[]
            {
                btnSale, btnPurchase, btnCustomerwiseSale, btnSupplierOutstandingReport,
                btnPaymentsReport, btnProductwiseSale, btnExpenseReport, btnTrends, btnWarrantyLookup
            };
        }

        // Fits the visible report buttons to the left of the close graphic. If everything fits
        // at the design font, keep that exact layout; otherwise shrink the font first, then lay out.
        private void LayoutReportButtons()
        {
            var all = ReportButtonsInOrder();
            // A null designWidths means this is the first layout. Widths are read before anything
            // here changes them, so they are the design widths.
            if (designWidths == null)
            {
                designWidths = new Dictionary<Button, int>();
                foreach (var b in all) designWidths[b] = b.Width;
                designFont = btnSale.Font;
            }

            var visible = new List<Button>();
            foreach (var b in all)
                if (b == btnWarrantyLookup && !showWarrantyLookup) continue;
                else visible.Add(b);

            // The close graphic is anchored right, so its Left moves with the form width. At the
            // design width, 1150 - 6 - 6 gives 1138 pixels.
            int availableWidth = pictureBoxCancel.Left - 6 - ButtonGap;
            int designTotalWidth = 0;
            foreach (var b in visible) designTotalWidth += designWidths[b];
            // With all nine buttons, the design widths add up to 1224 plus 8 gaps of 6, which is
            // 1272 and does not fit in 1138. Without the warranty button, 1084 plus 42 is 1126,
            // which fits.
            designTotalWidth += ButtonGap * (visible.Count - 1);

            if (designTotalWidth <= availableWidth)
            {
                foreach (var b in visible)
                {
                    b.Font = designFont;
                    b.Width = designWidths[b];
                }
                PlaceButtons(visible);
                return;
            }

            // Step the font down to the first size that brings every button in; the smallest size is used regardless.
            float[] sizes = new float[] { 14f, 13f, 12f, 11f };
            // Sizes run from largest to smallest, so the first size that fits is the largest one
            // that fits.
            foreach (float size in sizes)
            {
                // A new Font per candidate; any size that is not chosen is disposed at the end of
                // its pass.
                var font = new Font(designFont.FontFamily, size, designFont.Style);
                var neededWidth = new Dictionary<Button, int>();
                int total = 0;
                foreach (var b in visible)
                {
                    int imageWidth = b.Image == null ? 0 : b.Image.Width;
                    // For two-line texts such as "PRODUCT\r\nSALE", MeasureText returns the width
                    // of the widest line.
                    int textWidth = TextRenderer.MeasureText(b.Text, font).Width;
                    // The 20 pixels leave padding around the icon and the text. The result
                    // replaces the design width, so at these sizes a button can become narrower or
                    // wider than it was designed.
                    int needed = imageWidth + textWidth + 20;
                    neededWidth[b] = needed;
                    total += needed;
                }
                total += ButtonGap * (visible.Count - 1);

                // The second test forces 11pt when nothing fits, so the buttons always get a font
                // and positions, even if they overflow past the close graphic.
                if (total <= availableWidth || size == sizes[sizes.Length - 1])
                {
                    // Release the earlier shrunk font before replacing it; buttons still holding
                    // it are reassigned just below.
                    if (compactFont != null) compactFont.Dispose();
                    compactFont = font;
                    foreach (var b in visible)
                    {
                        b.Font = compactFont;
                        b.Width = neededWidth[b];
                    }
                    PlaceButtons(visible);
                    break;
                }

                font.Dispose();
            }
        }

        /// <summary>
        /// Packs the buttons from x = 6 using their current widths. For example, SALE at 94 wide
        /// puts PURCHASE at 106.
        /// </summary>
        private void PlaceButtons(List<Button> visible)
        {
            int x = 6;
            foreach (var b in visible)
            {
                b.Left = x;
                x += b.Width + ButtonGap;
            }
        }

        private void Reports_Resize(object sender, EventArgs e)
        {
            LayoutReportButtons();
        }

        // Localize the page header and report buttons; only when the UI language is not English.
        private void ApplyLanguage()
        {
            // English needs no change because the designer texts are already English.
            if (AppLanguage.IsEnglish) return;

            // The lookup keys are the exact design texts, including the \r\n line breaks and the
            // space in "CUSTOMER \r\nOUTSTANDING".
            header.Text = AppLanguage.T("Reports");
            btnPaymentsReport.Text = AppLanguage.T("PAYMENTS");
            btnProductwiseSale.Text = AppLanguage.T("PRODUCT\r\nSALE");
            btnSupplierOutstandingReport.Text = AppLanguage.T("SUPPLIER\r\nOUTSTANDING");
            btnPurchase.Text = AppLanguage.T("PURCHASE");
            btnTrends.Text = AppLanguage.T("TRENDS");
            btnCustomerwiseSale.Text = AppLanguage.T("CUSTOMER \r\nOUTSTANDING");
            btnSale.Text = AppLanguage.T("SALE");
            btnWarrantyLookup.Text = AppLanguage.T("IMEI / SERIAL\r\nWARRANTY");
            btnExpenseReport.Text = AppLanguage.T("EXPENSE");
        }

        /// <summary>
        /// Closes any open form whose Name matches one of the embedded report forms, so only one
        /// report stays open in the panel.
        /// </summary>
        public void closeAllOpenedForm()
        {
            // Walks backwards because Close removes the form from OpenForms. The forms at indexes
            // 0 to 2 are never checked.
            for (int i = Application.OpenForms.Count - 1; i >= 3; i--)
            {
                if (Application.OpenForms[i].Name == "Report_Sale")
                {
                    Application.OpenForms[i].Close();
                }
                else if (Application.OpenForms[i].Name == "Report_ProductSale")
                {
                    Application.OpenForms[i].Close();
                }
                else if (Application.OpenForms[i].Name == "Report_Purchase")
                {
                    Application.OpenForms[i].Close();
                }
                else if (Application.OpenForms[i].Name == "Report_CustomerOutstanding")
                {
                    Application.OpenForms[i].Close();
                }
                else if (Application.OpenForms[i].Name == "Report_SupplierOutstanding")
                {
                    Application.OpenForms[i].Close();
                }
                else if (Application.OpenForms[i].Name == "Report_Payments")
                {
                    Application.OpenForms[i].Close();
                }
                else if (Application.OpenForms[i].Name == "Trends")
                {
                    Application.OpenForms[i].Close();
                }
                else if (Application.OpenForms[i].Name == "WarrantyLookup")
                {
                    Application.OpenForms[i].Close();
                }
                else if (Application.OpenForms[i].Name == "Report_Expense")
                {
                    Application.OpenForms[i].Close();
                }
            }
        }


        private void Reports_Load(object sender, EventArgs e)
        {
            // Sizes the buttons with the final texts and visibility before the first report is
            // shown.
            LayoutReportButtons();
            Report_Sale form = new Report_Sale();

            // TopLevel must be false before a Form can be added to another control's Controls.
            form.TopLevel = false;
            form.BringToFront();
            // Fill sizes the report to panelReports, and the panel is anchored on all sides, so
            // the report follows form resizes.
            form.Dock = DockStyle.Fill;
            panelReports.Controls.Add(form);
            form.Show();

        }

        /// <summary>
        /// Shared Enter handler for all report buttons: resets every button to the design text
        /// colour, then marks the entered one orange.
        /// </summary>
        private void btn_Enter(object sender, EventArgs e)
        {
            clearbuttoncolor();
            Button btn = (Button)sender;
            btn.ForeColor = Color.FromArgb(255, 128, 0);
        }

        private void clearbuttoncolor()
        {
            // Same colour as the designer's ForeColor, so a reset button looks as it did at design
            // time.
            btnPaymentsReport.ForeColor = Color.FromArgb(52, 58, 64);
            btnSupplierOutstandingReport.ForeColor = Color.FromArgb(52, 58, 64);
            btnCustomerwiseSale.ForeColor = Color.FromArgb(52, 58, 64);
            btnSale.ForeColor = Color.FromArgb(52, 58, 64);
            btnProductwiseSale.ForeColor = Color.FromArgb(52, 58, 64);
            btnPurchase.ForeColor = Color.FromArgb(52, 58, 64);
            btnTrends.ForeColor = Color.FromArgb(52, 58, 64);
            btnWarrantyLookup.ForeColor = Color.FromArgb(52, 58, 64);
            btnExpenseReport.ForeColor = Color.FromArgb(52, 58, 64);
        }



        /// <summary>
        /// Also wired to the red X label, so both close controls close the whole Reports form.
        /// </summary>
        private void pictureBoxCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnTrends_Click(object sender, EventArgs e)
        {
            // Runs before creating the new form so the report it replaces is closed first.
            closeAllOpenedForm();
            Trends form = new Trends();
            form.TopLevel = false;
            form.BringToFront();
            form.Dock = DockStyle.Fill;
            panelReports.Controls.Add(form);
            form.Show();
        }

        private void btnSupplierOutstandingReport_Click(object sender, EventArgs e)
        {
            // Same embed steps as the other buttons: close the old reports, then embed a filled,
            // non-top-level form in panelReports.
            closeAllOpenedForm();
            Report_SupplierOutstanding form = new Report_SupplierOutstanding();

            form.TopLevel = false;
            form.BringToFront();
            form.Dock = DockStyle.Fill;
            panelReports.Controls.Add(form);
            form.Show();
        }

        private void btnPayments_Click(object sender, EventArgs e)
        {
            closeAllOpenedForm();
            Report_Payments form = new Report_Payments();

            form.TopLevel = false;
            form.BringToFront();
            form.Dock = DockStyle.Fill;
            panelReports.Controls.Add(form);
            form.Show();
        }

        private void btnProductwiseSale_Click(object sender, EventArgs e)
        {
            closeAllOpenedForm();
            Report_ProductSale form = new Report_ProductSale();

            form.TopLevel = false;
            form.BringToFront();
            form.Dock = DockStyle.Fill;
            panelReports.Controls.Add(form);
            form.Show();
        }

        private void btnCustomerwiseSale_Click(object sender, EventArgs e)
        {
            closeAllOpenedForm();
            Report_CustomerOutstanding form = new Report_CustomerOutstanding();

            form.TopLevel = false;
            form.BringToFront();
            form.Dock = DockStyle.Fill;
            panelReports.Controls.Add(form);
            form.Show();
        }

        private void btnSale_Click(object sender, EventArgs e)
        {
            closeAllOpenedForm();
            Report_Sale form = new Report_Sale();

            form.TopLevel = false;
            form.BringToFront();
            form.Dock = DockStyle.Fill;
            panelReports.Controls.Add(form);
            form.Show();
        }

        private void btnPurchase_Click(object sender, EventArgs e)
        {
            closeAllOpenedForm();
            Report_Purchase form = new Report_Purchase();

            form.TopLevel = false;
            form.BringToFront();
            form.Dock = DockStyle.Fill;
            panelReports.Controls.Add(form);
            form.Show();
        }

        private void btnWarrantyLookup_Click(object sender, EventArgs e)
        {
            // Only reachable when the button is visible, which the constructor allows only for the
            // Electronics vertical.
            closeAllOpenedForm();
            WarrantyLookup form = new WarrantyLookup();
            form.TopLevel = false;
            form.BringToFront();
            form.Dock = DockStyle.Fill;
            panelReports.Controls.Add(form);
            form.Show();
        }

        private void btnExpenseReport_Click(object sender, EventArgs e)
        {
            closeAllOpenedForm();
            Report_Expense form = new Report_Expense();

            form.TopLevel = false;
            form.BringToFront();
            form.Dock = DockStyle.Fill;
            panelReports.Controls.Add(form);
            form.Show();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }

}
