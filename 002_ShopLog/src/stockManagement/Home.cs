/*
 * Fills a borderless dashboard form with today's sale and purchase totals, outstanding customer
 * and supplier balances, seven-day sparklines, and top-selling and low-stock grids read from SQL
 * Server. Each activation runs SetGreeting and then LoadDashboard. LoadDashboard opens one
 * connection, runs each query in turn, hands that connection to GetDailyTotals for the trend data
 * and sizes the grid queries with VisibleRowCount. The grids bind by DataPropertyName, and their
 * CellFormatting handlers pass quantities through FormatQty. The dashboardFailed field carries
 * error state between activations, so repeated failures raise only one message box.
 */
using Melvalix.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace stockManagement
{
    public partial class Home : Form
    {
        /// <summary>
        /// True from a failed load until the next successful one; since every activation reloads,
        /// this keeps a persisting failure from showing a new error box each time.
        /// </summary>
        private bool dashboardFailed;

        public Home()
        {
            InitializeComponent();

            // With auto-generation off, binding a DataTable fills only the designer columns,
            // matched by DataPropertyName, such as Rank, ProductName, QtySold and CurrentStock.
            dgTopSelling.AutoGenerateColumns = false;
            dgLowStock.AutoGenerateColumns = false;

            // Header cells get their own alignment so they line up with their columns, because the
            // shared header style aligns everything MiddleLeft.
            colRank.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colQtySold.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            colCurrentStock.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // In English the designer text is already correct, so nothing is replaced.
            if (AppLanguage.IsEnglish) return;

            lblShortcutTitle.Text = AppLanguage.T("New Sale");
            lblShortcutSubtitle.Text = AppLanguage.T("Jump straight to billing");
            lblShortcutPurchaseTitle.Text = AppLanguage.T("New Purchase");
            lblShortcutPurchaseSubtitle.Text = AppLanguage.T("Jump straight to entry");
            lblWelcomeSub.Text = AppLanguage.T("Here's how your shop is doing today");

            // Today's Business cards
            label11.Text = AppLanguage.T("Supplier Due");
            label10.Text = AppLanguage.T("Customer Due");
            label9.Text = AppLanguage.T("Today's Purchase");
            label8.Text = AppLanguage.T("Today's Sales");

            // Business insight headers + column labels
            label13.Text = AppLanguage.T("LOW STOCK");
            label17.Text = AppLanguage.T("TOP SELLING – 30 DAYS");
            colTopProduct.HeaderText = AppLanguage.T("Product");
            colQtySold.HeaderText = AppLanguage.T("Qty");
            colLowProduct.HeaderText = AppLanguage.T("Product");
            colCurrentStock.HeaderText = AppLanguage.T("Stock");

            // Sparkline captions (statics, not live-bound)
            lblTodaySalesTrendCaption.Text = AppLanguage.T("Last 7 days trend");
            lblTodayPurchaseTrendCaption.Text = AppLanguage.T("Last 7 days trend");
            lblCustomerDueCaption.Text = AppLanguage.T("Outstanding from customers");
            lblSupplierDueCaption.Text = AppLanguage.T("Owed to suppliers");
        }

        private void Home_Load(object sender, EventArgs e)
        {

            // When no storage location has been saved, the user is told and a modal Storage dialog
            // opens before the shortcut cards are set up.
            if (stockManagement.Properties.Settings.Default.StorageLocation == "")
            {
                MessageBox.Show(AppLanguage.T("Please Choose Storage Location From Setting"));
                Storage frm = new Storage();
                using (frm)
                    frm.ShowDialog();
            }

            // A disabled panel also disables its child labels and icon, so the whole card stops
            // responding when the user lacks sale or purchase access.
            pnlShortcutCard.Enabled = UserAccess.CanAccessSale;
            pnlShortcutPurchaseCard.Enabled = UserAccess.CanAccessPurchase;
        }
        private void SetGreeting()
        {
            int hour = DateTime.Now.Hour;

            string greeting;

            // Hour bands are 0–11 morning, 12–16 afternoon and 17–23 evening; at 16:59 the hour is
            // 16, so the greeting is afternoon.
            if (hour < 12)
                greeting = "Good morning";
            else if (hour < 17)
                greeting = "Good afternoon";
            else
                greeting = "Good evening";

            lblWelcome.Text = AppLanguage.T(greeting);
        }

        private void UpdateSparkline(Chart chart, List<decimal> dailyTotals)
        {
            if (chart == null) return;
            // The designer adds exactly one series per sparkline chart, so index 0 is the spline.
            // Points are cleared first because every activation redraws the chart.
            Series trendSeries = chart.Series[0]; // "Trend" spline
            trendSeries.Points.Clear();
            for (int i = 0; i < dailyTotals.Count; i++)
            {
                // X = day index (oldest -> newest); Y = that day's total
                trendSeries.Points.AddXY(i, (double)dailyTotals[i]);
            }
        }

        private List<decimal> GetDailyTotals(SqlConnection con, string tableName, string dateColumn, string amountColumn, int days)
        {
            List<decimal> result = new List<decimal>();
            // For days = 7 and today the 10th, the window runs from the 4th to the 10th. The
            // query's upper bound "< day after ToDate" includes every time of day on today.
            DateTime fromDate = DateTime.Today.AddDays(-(days - 1));
            DateTime toDate = DateTime.Today;

            // One round-trip, grouped by date, for the whole window
            string query = "SELECT CAST(" + dateColumn + " AS DATE) AS TrendDate, ISNULL(SUM(" + amountColumn + "), 0) AS TrendAmount " +
                           "FROM " + tableName + " " +
                           "WHERE " + dateColumn + " >= @FromDate AND " + dateColumn + " < DATEADD(day, 1, @ToDate) " +
                           "GROUP BY CAST(" + dateColumn + " AS DATE)";

            DataTable queryResult = new DataTable();
            using (SqlCommand trendCmd = new SqlCommand(query, con))
            {
                trendCmd.Parameters.AddWithValue("@FromDate", fromDate);
                trendCmd.Parameters.AddWithValue("@ToDate", toDate);

                using (SqlDataAdapter trendAdapter = new SqlDataAdapter(trendCmd))
                {
                    trendAdapter.Fill(queryResult);
                }
            }

            // Fill every one of the last N days, zero-filling dates with no rows
            for (int i = 0; i < days; i++)
            {
                DateTime current = fromDate.AddDays(i);
                decimal dayTotal = 0;

                // DataTable.Select expects a #MM/dd/yyyy# date literal, hence the invariant
                // culture. GROUP BY yields at most one row per date, so only match[0] is read, and
                // a date with no sales keeps its zero total.
                DataRow[] match = queryResult.Select("TrendDate = #" + current.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#");
                if (match.Length > 0)
                {
                    dayTotal = Convert.ToDecimal(match[0]["TrendAmount"]);
                }

                result.Add(dayTotal);
            }

            return result;
        }

        /// <summary>
        /// Show is non-modal, so the dashboard stays usable while the sale window is open, and its
        /// figures refresh on the next activation.
        /// </summary>
        private void NewSaleShortcut_Click(object sender, EventArgs e)
        {
            addEditSale objSale = new addEditSale();
            objSale.Show();
        }

        private void NewSaleShortcut_MouseEnter(object sender, EventArgs e)
        {
            // Hover darkens the card. MouseLeave restores the designer's orange, so both values
            // must change together.
            pnlShortcutCard.BackColor = Color.FromArgb(236, 112, 0);
        }

        private void NewSaleShortcut_MouseLeave(object sender, EventArgs e)
        {
            pnlShortcutCard.BackColor = Color.FromArgb(255, 128, 0);
        }

        private void NewPurchaseShortcut_Click(object sender, EventArgs e)
        {
            addEditPurchase objPurchase = new addEditPurchase();
            objPurchase.Show();
        }

        private void NewPurchaseShortcut_MouseEnter(object sender, EventArgs e)
        {
            // The purchase card tints its inner white panel rather than the outer card, whose dark
            // colour shows only as a 2-pixel border through its padding.
            pnlShortcutPurchaseInner.BackColor = Color.FromArgb(248, 249, 250);
        }

        private void NewPurchaseShortcut_MouseLeave(object sender, EventArgs e)
        {
            pnlShortcutPurchaseInner.BackColor = Color.White;
        }

        private void LoadDashboard()
        {
            try
            {
                // A single connection serves every query below. The using block closes it even
                // when a query throws into the catch.
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    con.Open();

                    // =========================
                    // TODAY SALES
                    // =========================

                    string salesQuery = @"
                SELECT ISNULL(SUM(NetAmount), 0)
                FROM SaleMaster
                WHERE CAST(SaleDate AS DATE) = CAST(GETDATE() AS DATE)";

                    using (SqlCommand cmd = new SqlCommand(salesQuery, con))
                    {
                        // ISNULL turns a day without rows into 0, so Convert never receives
                        // DBNull. "N2" gives two decimals with the current culture's group
                        // separators.
                        decimal totalSales = Convert.ToDecimal(cmd.ExecuteScalar());
                        lblTodaySalesValue.Text = "₹ " + totalSales.ToString("N2");
                    }

                    UpdateSparkline(chartTodaySalesTrend, GetDailyTotals(con, "SaleMaster", "SaleDate", "NetAmount", 7));

                    // =========================
                    // TODAY PURCHASE
                    // =========================

                    string purchaseQuery = @"
                SELECT ISNULL(SUM(NetAmount), 0)
                FROM PurchaseMaster
                WHERE CAST(PurchaseDate AS DATE) = CAST(GETDATE() AS DATE)";

                    using (SqlCommand cmd = new SqlCommand(purchaseQuery, con))
                    {
                        decimal totalPurchase = Convert.ToDecimal(cmd.ExecuteScalar());
                        lblTodayPurchaseValue.Text = "₹ " + totalPurchase.ToString("N2");
                    }

                    UpdateSparkline(chartTodayPurchaseTrend, GetDailyTotals(con, "PurchaseMaster", "PurchaseDate", "NetAmount", 7));

                    // =========================
                    // TOTAL CUSTOMER DUE
                    // =========================

                    string customerDueQuery = @"
                SELECT ISNULL(SUM(BalanceAmount), 0)
                FROM SaleMaster
                WHERE BalanceAmount > 0";

                    // Unlike the two cards above, the due totals are not limited to today; they
                    // sum every positive balance in the table.
                    using (SqlCommand cmd = new SqlCommand(customerDueQuery, con))
                    {
                        decimal totalDue = Convert.ToDecimal(cmd.ExecuteScalar());
                        lblCustomerDueValue.Text = "₹ " + totalDue.ToString("N2");
                    }

                    // =========================
                    // TOTAL SUPPLIER DUE
                    // =========================

                    string supplierDueQuery = @"
                SELECT ISNULL(SUM(BalanceAmount), 0)
                FROM PurchaseMaster
                WHERE BalanceAmount > 0";

                    using (SqlCommand cmd = new SqlCommand(supplierDueQuery, con))
                    {
                        decimal totalDue = Convert.ToDecimal(cmd.ExecuteScalar());
                        lblSupplierDueValue.Text = "₹ " + totalDue.ToString("N2");
                    }

                    // =========================
                    // TOP-SELLING PRODUCTS (last 30 days)
                    // =========================

                    string topSellingQuery = @"
                SELECT TOP (@RowCount)
                    P.ProductName,
                    SUM(SD.Quantity) AS QtySold
                FROM SaleDetails SD
                INNER JOIN SaleMaster SM
                    ON SD.SaleId = SM.SaleId
                INNER JOIN Products P
                    ON SD.ProductId = P.ProductId
                WHERE SM.SaleDate >= DATEADD(DAY, -30, GETDATE())
                GROUP BY
                    P.ProductName
                ORDER BY
                    QtySold DESC";

                    SqlDataAdapter topSellingAdapter = new SqlDataAdapter(topSellingQuery, con);
                    // TOP is fed the number of rows that fit in the grid's current height, so the
                    // list fills the panel without a scrollbar at that size.
                    topSellingAdapter.SelectCommand.Parameters.AddWithValue("@RowCount", VisibleRowCount(dgTopSelling));

                    DataTable topSellingResult = new DataTable();
                    topSellingAdapter.Fill(topSellingResult);

                    // Rank is added after the fill and numbered 1, 2, 3… in the QtySold DESC order
                    // the query returns, which colRank then binds to.
                    topSellingResult.Columns.Add("Rank", typeof(int));

                    for (int i = 0; i < topSellingResult.Rows.Count; i++)
                    {
                        topSellingResult.Rows[i]["Rank"] = i + 1;
                    }

                    dgTopSelling.DataSource = topSellingResult;

                    // =========================
                    // LOW STOCK PRODUCTS
                    // =========================

                    string lowStockQuery = @"
    SELECT TOP (@RowCount)
        ProductName,
        CurrentStock
    FROM Products
    WHERE CurrentStock <= MinimumStock
    ORDER BY CurrentStock ASC";

                    // Lists products at or below their minimum stock, lowest first, capped at what
                    // fits in the low-stock grid.
                    SqlDataAdapter lowStockAdapter = new SqlDataAdapter(lowStockQuery, con);
                    lowStockAdapter.SelectCommand.Parameters.AddWithValue("@RowCount", VisibleRowCount(dgLowStock));

                    DataTable lowStockResult = new DataTable();
                    lowStockAdapter.Fill(lowStockResult);

                    dgLowStock.DataSource = lowStockResult;
                }
                // Clearing the flag after a full success lets a later failure show its message
                // again.
                dashboardFailed = false;
            }
            catch (Exception ex)
            {
                // Shown once: closing the box activates this form again, which loads again.
                if (!dashboardFailed)
                    MessageBox.Show(AppLanguage.T("Dashboard loading failed.") + "\n\n" + ex.Message,
                        AppLanguage.T("Dashboard"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                dashboardFailed = true;
            }
        }

        private static int VisibleRowCount(DataGridView grid)
        {
            // Rows that fit are computed as (client height − header height) / row height, with a
            // floor of 5. For example, 390 − 32 = 358 and 358 / 36 = 9. A very short or negative
            // height gives 5, and Max(…, 1) prevents division by zero.
            int rowHeight = Math.Max(grid.RowTemplate.Height, 1);
            int gridHeight = grid.ClientSize.Height - grid.ColumnHeadersHeight;
            return Math.Max(gridHeight / rowHeight, 5);
        }

        private void DgLowStock_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Negative indices belong to header cells, and null values have nothing to format.
            if (e.Value == null || e.ColumnIndex < 0 || e.RowIndex < 0) return;

            if (e.ColumnIndex == colCurrentStock.Index)
            {
                // e.g. "0 left", "2 left"
                e.Value = FormatQty(e.Value) + " " + AppLanguage.T("left");
                e.FormattingApplied = true;
            }
        }

        private void DgTopSelling_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null || e.ColumnIndex < 0 || e.RowIndex < 0) return;

            // Qty reads as a plain whole number (avoids "12.0000")
            // unless it carries a fractional part.
            if (e.ColumnIndex == colQtySold.Index)
            {
                e.Value = FormatQty(e.Value);
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Returns an empty string for null or DBNull. A whole value such as 12.0000 prints as
        /// "12"; otherwise up to two decimals are kept, so 1.257 becomes "1.26".
        /// </summary>
        private static string FormatQty(object value)
        {
            if (value == null || value == DBNull.Value) return "";

            decimal qty = Convert.ToDecimal(value);
            if (qty == Math.Truncate(qty))
                return qty.ToString("0");

            return qty.ToString("0.##");
        }

        /// <summary>
        /// Runs on every activation rather than once at load, so the greeting and all figures
        /// refresh whenever the form regains focus.
        /// </summary>
        private void Home_Activated(object sender, EventArgs e)
        {
            SetGreeting();
            LoadDashboard();
        }
    }
}
