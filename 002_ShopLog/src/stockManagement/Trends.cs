/*
 * Shows sales and purchase totals per day as two column series over a chosen date range, with the
 * period totals in a bottom panel. On load the range is set to the last 30 days, counting today.
 * FillChart then reads grouped daily rows from SaleMaster and PurchaseMaster through
 * GetDailyTotals on one connection. It spreads those rows over every calendar day with SumBetween.
 * IsLoading starts true so the picker changes made during load run no queries before both dates
 * are set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>Dashboard &amp; Trends: sales and purchase totals per day over a period, as a column chart.</summary>
    public class Trends : Form
    {
        public Chart chartTrends;
        private Panel panel1;
        private Label lblTotalPurchases;
        private Label label3;
        private Label lblTotalSales;
        private Label label6;
        private Label label2;
        private DateTimePicker dtTo;
        private Label label5;
        private DateTimePicker dtFrom;

        /// <summary>
        /// Cleared only at the end of Trends_Load. Until then FillChart and Filter_Changed return
        /// at once.
        /// </summary>
        bool IsLoading = true;

        private System.ComponentModel.IContainer components = null;

        public Trends()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        /// <summary>
        /// The series are looked up by the names given in InitializeComponent, so renaming a series
        /// there makes these lookups throw.
        /// </summary>
        private void ApplyLanguage()
        {
            if (AppLanguage.IsEnglish) return;
            label6.Text = AppLanguage.T("Total Sales :");
            label3.Text = AppLanguage.T("Total Purchases :");
            label2.Text = AppLanguage.T("To Date");
            label5.Text = AppLanguage.T("From Date");
            chartTrends.Series["Sales"].LegendText = AppLanguage.T("Sales");
            chartTrends.Series["Purchases"].LegendText = AppLanguage.T("Purchases");
        }

        private void Trends_Load(object sender, EventArgs e)
        {
            // Going back 29 days with today included gives 30 bars.
            dtFrom.Value = DateTime.Today.AddDays(-29);
            dtTo.Value = DateTime.Today;
            IsLoading = false;
            FillChart();
        }

        private void FillChart()
        {
            if (IsLoading) return;

            // Only the dates are compared, so times of day never cause this warning. Returning
            // here leaves the previous chart and totals in place.
            if (dtFrom.Value.Date > dtTo.Value.Date)
            {
                MessageBox.Show(AppLanguage.T("From Date cannot be greater than To Date."), AppLanguage.T("Invalid Date Range"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                DateTime fromDate = dtFrom.Value.Date;
                DateTime toDate = dtTo.Value.Date;

                DataTable sales, purchases;
                // Both queries run on one open connection, which is closed before the chart is
                // touched. A failure here happens before the series are cleared, so the old chart
                // stays.
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    con.Open();
                    sales = GetDailyTotals(con, "SaleMaster", "SaleDate", fromDate, toDate);
                    purchases = GetDailyTotals(con, "PurchaseMaster", "PurchaseDate", fromDate, toDate);
                }

                Series salesSeries = chartTrends.Series["Sales"];
                Series purchaseSeries = chartTrends.Series["Purchases"];
                // Points are cleared so a new range replaces the old bars instead of adding to
                // them.
                salesSeries.Points.Clear();
                purchaseSeries.Points.Clear();
                decimal totalSales = 0, totalPurchases = 0;
                // One bar per day of the period, zero where nothing was billed.
                for (DateTime day = fromDate; day <= toDate; day = day.AddDays(1))
                {
                    // Each day's bucket runs from midnight up to, but not including, the next
                    // midnight. Example: 01-03 to 03-03 gives three bars labelled 01-03, 02-03 and
                    // 03-03, and a day with no rows gets 0.
                    decimal sale = SumBetween(sales, day, day.AddDays(1));
                    decimal purchase = SumBetween(purchases, day, day.AddDays(1));
                    string label = day.ToString("dd-MM");
                    salesSeries.Points.AddXY(label, (double)sale);
                    purchaseSeries.Points.AddXY(label, (double)purchase);
                    totalSales += sale;
                    totalPurchases += purchase;
                }

                lblTotalSales.Text = totalSales.ToString("N2");
                lblTotalPurchases.Text = totalPurchases.ToString("N2");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppLanguage.T("Dashboard & Trends"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Net amount per bill date between fromDate and toDate (as Home's sparklines read it).
        private static DataTable GetDailyTotals(SqlConnection con, string tableName, string dateColumn, DateTime fromDate, DateTime toDate)
        {
            // Table and column names are joined into the text because SQL parameters carry only
            // values; FillChart passes fixed names. The upper bound adds one day to @ToDate, so
            // bills at any time on the last day count. Grouping on the date part gives one row per
            // day that has bills.
            string query = "SELECT CAST(" + dateColumn + " AS DATE) AS TrendDate, ISNULL(SUM(NetAmount), 0) AS TrendAmount " +
                           "FROM " + tableName + " " +
                           "WHERE " + dateColumn + " >= @FromDate AND " + dateColumn + " < DATEADD(day, 1, @ToDate) " +
                           "GROUP BY CAST(" + dateColumn + " AS DATE)";
            using (SqlCommand cmd = new SqlCommand(query, con))
            {
                cmd.Parameters.AddWithValue("@FromDate", fromDate);
                cmd.Parameters.AddWithValue("@ToDate", toDate);
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Scans every row on each call and adds the amounts whose date falls in the half-open
        /// range from "from" up to "to". An empty table gives 0.
        /// </summary>
        private static decimal SumBetween(DataTable totals, DateTime from, DateTime to)
        {
            decimal sum = 0;
            foreach (DataRow row in totals.Rows)
            {
                DateTime date = Convert.ToDateTime(row["TrendDate"]);
                if (date >= from && date < to) sum += Convert.ToDecimal(row["TrendAmount"]);
            }
            return sum;
        }

        /// <summary>
        /// Wired to ValueChanged of both pickers.
        /// </summary>
        private void Filter_Changed(object sender, EventArgs e)
        {
            if (IsLoading) return;
            FillChart();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            this.chartTrends = new Chart();
            this.panel1 = new Panel();
            this.lblTotalPurchases = new Label();
            this.label3 = new Label();
            this.lblTotalSales = new Label();
            this.label6 = new Label();
            this.label2 = new Label();
            this.dtTo = new DateTimePicker();
            this.label5 = new Label();
            this.dtFrom = new DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.chartTrends)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartTrends
            // 
            chartArea1.AxisX.Interval = 1;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorGrid.LineColor = Color.FromArgb(231, 233, 236);
            chartArea1.BackColor = Color.White;
            chartArea1.Name = "Trend";
            this.chartTrends.ChartAreas.Add(chartArea1);
            legend1.Docking = Docking.Top;
            legend1.Name = "Legend";
            this.chartTrends.Legends.Add(legend1);
            this.chartTrends.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.chartTrends.BackColor = Color.White;
            this.chartTrends.Location = new Point(18, 107);
            this.chartTrends.Name = "chartTrends";
            series1.ChartArea = "Trend";
            series1.ChartType = SeriesChartType.Column;
            series1.Color = Color.FromArgb(255, 128, 0);
            series1.Legend = "Legend";
            series1.LegendText = "Sales";
            series1.Name = "Sales";
            this.chartTrends.Series.Add(series1);
            series2.ChartArea = "Trend";
            series2.ChartType = SeriesChartType.Column;
            series2.Color = Color.FromArgb(52, 58, 64);
            series2.Legend = "Legend";
            series2.LegendText = "Purchases";
            series2.Name = "Purchases";
            this.chartTrends.Series.Add(series2);
            this.chartTrends.Size = new Size(975, 413);
            this.chartTrends.TabIndex = 3;
            // 
            // panel1 (totals)
            // 
            this.panel1.BackColor = Color.LightGray;
            this.panel1.Controls.Add(this.lblTotalPurchases);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblTotalSales);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1012, 45);
            ReportParts.TotalLabel(this.label6, "label6", "Total Sales :", 131, false);
            ReportParts.TotalLabel(this.lblTotalSales, "lblTotalSales", "0", 250, true);
            ReportParts.TotalLabel(this.label3, "label3", "Total Purchases :", 502, false);
            ReportParts.TotalLabel(this.lblTotalPurchases, "lblTotalPurchases", "0", 650, true);
            // 
            // filters
            // 
            ReportParts.FilterLabel(this.label5, "label5", "From Date", 15);
            ReportParts.DatePicker(this.dtFrom, "dtFrom", 18);
            this.dtFrom.TabIndex = 0;
            this.dtFrom.ValueChanged += new EventHandler(this.Filter_Changed);
            ReportParts.FilterLabel(this.label2, "label2", "To Date", 156);
            ReportParts.DatePicker(this.dtTo, "dtTo", 159);
            this.dtTo.TabIndex = 1;
            this.dtTo.ValueChanged += new EventHandler(this.Filter_Changed);
            // 
            // Trends
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1012, 584);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chartTrends);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Trends";
            this.Text = "Trends";
            this.Load += new EventHandler(this.Trends_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chartTrends)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
