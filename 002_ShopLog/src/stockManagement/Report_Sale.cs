/*
 * A report form that lists the sales in a date range, newest entries first, filtered by invoice
 * number or customer name. Below the grid it shows the record count and the sums of net, paid and
 * balance amounts. Both dates start at today when the form loads. After that, every change of the
 * search text or either date re-runs the query through Filter_Changed, and IsLoading keeps those
 * events quiet until Load has set both dates.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;
using stockManagement.Properties;

namespace stockManagement
{
    /// <summary>The sales of a period (invoice, date, customer, payment mode, net, paid, balance) with totals.</summary>
    public class Report_Sale : Form
    {
        public DataGridView dgSale;
        private Panel panel1;
        private Button btnExport;
        private Button btnPrint;
        private TextBox txtSearch;
        private Label label7;
        private Label label2;
        private DateTimePicker dtTo;
        private Label label5;
        private DateTimePicker dtFrom;
        private Label lblTotalBalance;
        private Label label9;
        private Label lblTotalPaid;
        private Label label3;
        private Label lblTotalSale;
        private Label label6;
        private Label lblTotalRecords;
        private Label label4;

        /// <summary>
        /// Stays true until Load has set the pickers, so their ValueChanged events do not query
        /// early.
        /// </summary>
        bool IsLoading = true;

        private System.ComponentModel.IContainer components = null;

        public Report_Sale()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            if (AppLanguage.IsEnglish) return;
            label9.Text = AppLanguage.T("Total Balance :");
            label3.Text = AppLanguage.T("Total Paid :");
            label6.Text = AppLanguage.T("Total Sale :");
            label4.Text = AppLanguage.T("Total Records :");
            btnExport.Text = AppLanguage.T("Export Excel");
            btnPrint.Text = AppLanguage.T("Print");
            label7.Text = AppLanguage.T("Search Invoice No. or Customer");
            label2.Text = AppLanguage.T("To Date");
            label5.Text = AppLanguage.T("From Date");
        }

        private void Report_Sale_Load(object sender, EventArgs e)
        {
            // The starting view is a one-day range covering today.
            dtFrom.Value = DateTime.Today;
            dtTo.Value = DateTime.Today;
            IsLoading = false;
            FillGrid();
        }

        private void FillGrid()
        {
            if (IsLoading) return;

            // The dates are compared without time, so equal dates give a valid one-day range.
            if (dtFrom.Value.Date > dtTo.Value.Date)
            {
                MessageBox.Show(AppLanguage.T("From Date cannot be greater than To Date."), AppLanguage.T("Invalid Date Range"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // CAST to DATE drops the time, so sales on the To date are included. ISNULL
                    // lets a sale with no invoice number still be matched on customer name. The
                    // inner join leaves out sales whose customer row is missing. Ordering by
                    // SaleId descending puts the latest entered sale first.
                    string sql = @"
SELECT
    SM.SaleId,
    SM.InvoiceNo,
    SM.SaleDate,
    C.CustomerName,
    SM.PaymentMode,
    SM.NetAmount,
    SM.PaidAmount,
    SM.BalanceAmount
FROM SaleMaster SM
INNER JOIN Customers C
    ON SM.CustomerId = C.CustomerId
WHERE
    CAST(SM.SaleDate AS DATE)
        BETWEEN @FromDate AND @ToDate
AND
(
    ISNULL(SM.InvoiceNo, '') LIKE @Search
    OR C.CustomerName LIKE @Search
)
ORDER BY SM.SaleId DESC";

                    SqlDataAdapter da = new SqlDataAdapter(sql, con);
                    da.SelectCommand.Parameters.AddWithValue("@FromDate", dtFrom.Value.Date);
                    da.SelectCommand.Parameters.AddWithValue("@ToDate", dtTo.Value.Date);
                    // Empty search text becomes "%%", which matches every row.
                    da.SelectCommand.Parameters.AddWithValue("@Search", "%" + txtSearch.Text.Trim() + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    // The columns come from the SQL aliases, and the lookups below depend on those
                    // names.
                    dgSale.DataSource = dt;

                    dgSale.Columns["SaleId"].Visible = false;
                    dgSale.Columns["InvoiceNo"].HeaderText = AppLanguage.T("Invoice No.");
                    dgSale.Columns["SaleDate"].HeaderText = AppLanguage.T("Date");
                    dgSale.Columns["CustomerName"].HeaderText = AppLanguage.T("Customer");
                    dgSale.Columns["PaymentMode"].HeaderText = AppLanguage.T("Payment");
                    dgSale.Columns["NetAmount"].HeaderText = AppLanguage.T("Amount");
                    dgSale.Columns["PaidAmount"].HeaderText = AppLanguage.T("Paid");
                    dgSale.Columns["BalanceAmount"].HeaderText = AppLanguage.T("Balance");

                    // Dates display as day-month-year, and the amounts below use two decimals,
                    // right aligned.
                    dgSale.Columns["SaleDate"].DefaultCellStyle.Format = "dd-MM-yyyy";
                    dgSale.Columns["SaleDate"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    foreach (string column in new[] { "NetAmount", "PaidAmount", "BalanceAmount" })
                    {
                        dgSale.Columns[column].DefaultCellStyle.Format = "N2";
                        dgSale.Columns[column].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }

                    // Sums the filtered rows only. For example, two sales of 500 and 250 with 600
                    // paid give 750 sale, 600 paid and 150 balance.
                    decimal totalSale = 0, totalPaid = 0, totalBalance = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        totalSale += Convert.ToDecimal(row["NetAmount"]);
                        totalPaid += Convert.ToDecimal(row["PaidAmount"]);
                        totalBalance += Convert.ToDecimal(row["BalanceAmount"]);
                    }

                    lblTotalRecords.Text = dt.Rows.Count.ToString();
                    lblTotalSale.Text = totalSale.ToString("N2");
                    lblTotalPaid.Text = totalPaid.ToString("N2");
                    lblTotalBalance.Text = totalBalance.ToString("N2");
                }
            }
            catch (Exception ex)
            {
                // Errors are shown rather than thrown, and the grid keeps its previous contents.
                MessageBox.Show(ex.Message, AppLanguage.T("Sale Report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Filter_Changed(object sender, EventArgs e)
        {
            if (IsLoading) return;
            FillGrid();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Disabled during the export so a second click cannot start another. The finally block
            // re-enables it.
            btnExport.Enabled = false;
            try { ReportParts.Export(dgSale, "Sale_Report", "SaleReport", "Sale Report"); }
            finally { btnExport.Enabled = true; }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints the grid as it is currently filtered.
            GridPrint.Show("Sale Report", dgSale);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Load is hooked up here, so the first query runs only when the form loads, with both
        /// dates set to today.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgSale = new DataGridView();
            this.panel1 = new Panel();
            this.lblTotalBalance = new Label();
            this.label9 = new Label();
            this.lblTotalPaid = new Label();
            this.label3 = new Label();
            this.lblTotalSale = new Label();
            this.label6 = new Label();
            this.lblTotalRecords = new Label();
            this.label4 = new Label();
            this.btnExport = new Button();
            this.btnPrint = new Button();
            this.txtSearch = new TextBox();
            this.label7 = new Label();
            this.label2 = new Label();
            this.dtTo = new DateTimePicker();
            this.label5 = new Label();
            this.dtFrom = new DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.dgSale)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgSale
            // 
            ReportParts.StyleGrid(this.dgSale, "dgSale");
            this.dgSale.Location = new Point(18, 107);
            this.dgSale.Size = new Size(975, 413);
            this.dgSale.TabIndex = 4;
            // 
            // panel1 (totals)
            // 
            this.panel1.BackColor = Color.LightGray;
            this.panel1.Controls.Add(this.lblTotalBalance);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.lblTotalPaid);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblTotalSale);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.lblTotalRecords);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1012, 45);
            ReportParts.TotalLabel(this.label4, "label4", "Total Records :", 31, false);
            ReportParts.TotalLabel(this.lblTotalRecords, "lblTotalRecords", "0", 164, true);
            ReportParts.TotalLabel(this.label6, "label6", "Total Sale :", 229, false);
            ReportParts.TotalLabel(this.lblTotalSale, "lblTotalSale", "0", 335, true);
            ReportParts.TotalLabel(this.label3, "label3", "Total Paid :", 502, false);
            ReportParts.TotalLabel(this.lblTotalPaid, "lblTotalPaid", "0", 609, true);
            ReportParts.TotalLabel(this.label9, "label9", "Total Balance :", 736, false);
            ReportParts.TotalLabel(this.lblTotalBalance, "lblTotalBalance", "0", 862, true);
            // 
            // filters and buttons
            // 
            this.txtSearch.Anchor = AnchorStyles.Top;
            this.txtSearch.Font = new Font("Calibri Light", 15F);
            this.txtSearch.Location = new Point(18, 44);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(384, 32);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new EventHandler(this.Filter_Changed);
            ReportParts.FilterLabel(this.label7, "label7", "Search Invoice No. or Customer", 15);
            ReportParts.FilterLabel(this.label5, "label5", "From Date", 432);
            ReportParts.FilterLabel(this.label2, "label2", "To Date", 573);
            ReportParts.DatePicker(this.dtFrom, "dtFrom", 435);
            this.dtFrom.TabIndex = 1;
            this.dtFrom.ValueChanged += new EventHandler(this.Filter_Changed);
            ReportParts.DatePicker(this.dtTo, "dtTo", 576);
            this.dtTo.TabIndex = 2;
            this.dtTo.ValueChanged += new EventHandler(this.Filter_Changed);
            ReportParts.ToolButton(this.btnExport, "btnExport", "Export Excel", Resources.excel_white, 738, 147);
            this.btnExport.TabIndex = 3;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            ReportParts.ToolButton(this.btnPrint, "btnPrint", "Print", Resources.print_white_24, 893, 100);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // Report_Sale
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1012, 584);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgSale);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Report_Sale";
            this.Text = "Report_Sale";
            this.Load += new EventHandler(this.Report_Sale_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgSale)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
