/*
 * A report form that lists, per customer or supplier, the number of bills and the sums billed,
 * paid and outstanding within a date range, with grand totals underneath. The two subclasses only
 * supply the words that are spliced into the table and column names of one shared SQL text. So the
 * Customers/SaleMaster tables and the Suppliers/PurchaseMaster tables must follow the same naming
 * pattern. On load, the range runs from the earliest bill up to today. After that, any change to
 * the search text or either date re-runs the query.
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
    /// <summary>Each customer's billed, paid and outstanding amounts (SaleMaster) over the bills of a period.</summary>
    public class Report_CustomerOutstanding : Report_Outstanding
    {
        /// <summary>
        /// Produces the names CustomerId, CustomerName, Customers, SaleId, SaleDate and SaleMaster
        /// in the shared query.
        /// </summary>
        public Report_CustomerOutstanding() : base("Customer", "Sale") { }
    }

    /// <summary>Each supplier's billed, paid and outstanding amounts (PurchaseMaster) over the bills of a period.</summary>
    public class Report_SupplierOutstanding : Report_Outstanding
    {
        public Report_SupplierOutstanding() : base("Supplier", "Purchase") { }
    }

    /// <summary>
    /// Billed, paid and outstanding per party (Customers or Suppliers) over the bills (SaleMaster or PurchaseMaster)
    /// of a period, the ones with a balance first. Named after the report class, as Reports closes it by name.
    /// </summary>
    public class Report_Outstanding : Form
    {
        public DataGridView dgOutstanding;
        private Panel panel1;
        private Button btnExport;
        private Button btnPrint;
        private TextBox txtSearch;
        private Label label7;
        private Label label2;
        private DateTimePicker dtTo;
        private Label label5;
        private DateTimePicker dtFrom;
        private Label lblTotalOutstanding;
        private Label label9;
        private Label lblTotalPaid;
        private Label label3;
        private Label lblTotalBilled;
        private Label label6;
        private Label lblTotalRecords;
        private Label label4;

        /// <summary>
        /// Stays true until Load has set both dates. While it is true, FillGrid and Filter_Changed
        /// return at once, so setting the pickers triggers neither a query nor the date-range
        /// warning.
        /// </summary>
        bool IsLoading = true;
        private readonly string party;   // "Customer" or "Supplier": the Customers/Suppliers table and its columns
        private readonly string bill;    // "Sale" or "Purchase": the SaleMaster/PurchaseMaster table and its columns

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Protected, so a form exists only through a subclass that supplies the two words.
        /// </summary>
        protected Report_Outstanding(string party, string bill)
        {
            this.party = party;
            this.bill = bill;
            InitializeComponent();
            Name = GetType().Name;
            Text = Name;
            // Set before ApplyLanguage so that, in another language, the same composed string
            // serves as the translation key.
            label7.Text = "Search " + party + " or Mobile";
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // In English, the designer texts and the search label built above are kept as they
            // are.
            if (AppLanguage.IsEnglish) return;
            label9.Text = AppLanguage.T("Total Outstanding :");
            label3.Text = AppLanguage.T("Total Paid :");
            label6.Text = AppLanguage.T("Total Billed :");
            label4.Text = AppLanguage.T("Total Records :");
            btnExport.Text = AppLanguage.T("Export Excel");
            btnPrint.Text = AppLanguage.T("Print");
            label7.Text = AppLanguage.T("Search " + party + " or Mobile");
            label2.Text = AppLanguage.T("To Date");
            label5.Text = AppLanguage.T("From Date");
        }

        private void Report_Outstanding_Load(object sender, EventArgs e)
        {
            // From the first bill on, so every due still open shows until the period is narrowed.
            dtFrom.Value = FirstBillDate();
            // dtFrom is set first. Because IsLoading is still true, a brief moment where From is
            // later than To shows no warning.
            dtTo.Value = DateTime.Today;
            IsLoading = false;
            FillGrid();
        }

        /// <summary>
        /// Returns the date part of the earliest bill. It falls back to today when the table is
        /// empty (MIN returns NULL) or when the query fails for any reason.
        /// </summary>
        private DateTime FirstBillDate()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                using (SqlCommand cmd = new SqlCommand("SELECT MIN(" + bill + "Date) FROM " + bill + "Master", con))
                {
                    con.Open();
                    object first = cmd.ExecuteScalar();
                    return first == null || first == DBNull.Value ? DateTime.Today : Convert.ToDateTime(first).Date;
                }
            }
            catch (Exception)
            {
                return DateTime.Today;
            }
        }

        private void FillGrid()
        {
            if (IsLoading) return;

            // The dates are compared without time, so the same day in both pickers is a valid
            // one-day range.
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
                    // For Customer and Sale, this joins SaleMaster to Customers on CustomerId and
                    // groups per customer. CAST to DATE drops the time, so bills on the To date
                    // are included. A party with no bills in the range gets no row.
                    string sql = @"
SELECT
    P." + party + @"Id,
    P." + party + @"Name,
    P.Mobile1,
    COUNT(B." + bill + @"Id) AS Bills,
    SUM(B.NetAmount) AS Billed,
    SUM(B.PaidAmount) AS Paid,
    SUM(B.BalanceAmount) AS Outstanding
FROM " + bill + @"Master B
INNER JOIN " + party + @"s P
    ON B." + party + "Id = P." + party + @"Id
WHERE
    CAST(B." + bill + @"Date AS DATE)
        BETWEEN @FromDate AND @ToDate
AND
(
    P." + party + @"Name LIKE @Search
    OR ISNULL(P.Mobile1, '') LIKE @Search
)
GROUP BY P." + party + "Id, P." + party + @"Name, P.Mobile1
ORDER BY Outstanding DESC, P." + party + "Name";

                    SqlDataAdapter da = new SqlDataAdapter(sql, con);
                    da.SelectCommand.Parameters.AddWithValue("@FromDate", dtFrom.Value.Date);
                    da.SelectCommand.Parameters.AddWithValue("@ToDate", dtTo.Value.Date);
                    // The trimmed text wrapped in % matches anywhere in the name or mobile number,
                    // and empty text matches every party. A % or _ typed into the box acts as a
                    // wildcard.
                    da.SelectCommand.Parameters.AddWithValue("@Search", "%" + txtSearch.Text.Trim() + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    // The grid builds its columns from the SQL aliases, so the name lookups below
                    // must match them. Renaming an alias in the query breaks these lines.
                    dgOutstanding.DataSource = dt;

                    dgOutstanding.Columns[party + "Id"].Visible = false;
                    dgOutstanding.Columns[party + "Name"].HeaderText = AppLanguage.T(party);
                    dgOutstanding.Columns["Mobile1"].HeaderText = AppLanguage.T("Mobile");
                    dgOutstanding.Columns["Bills"].HeaderText = AppLanguage.T("Bills");
                    dgOutstanding.Columns["Billed"].HeaderText = AppLanguage.T("Billed");
                    dgOutstanding.Columns["Paid"].HeaderText = AppLanguage.T("Paid");
                    dgOutstanding.Columns["Outstanding"].HeaderText = AppLanguage.T("Outstanding");
                    dgOutstanding.Columns["Bills"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    foreach (string column in new[] { "Billed", "Paid", "Outstanding" })
                    {
                        dgOutstanding.Columns[column].DefaultCellStyle.Format = "N2";
                        dgOutstanding.Columns[column].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }

                    // The totals are summed from the rows returned, so they follow the search and
                    // date filters.
                    decimal totalBilled = 0, totalPaid = 0, totalOutstanding = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        totalBilled += Convert.ToDecimal(row["Billed"]);
                        totalPaid += Convert.ToDecimal(row["Paid"]);
                        totalOutstanding += Convert.ToDecimal(row["Outstanding"]);
                    }

                    lblTotalRecords.Text = dt.Rows.Count.ToString();
                    lblTotalBilled.Text = totalBilled.ToString("N2");
                    lblTotalPaid.Text = totalPaid.ToString("N2");
                    lblTotalOutstanding.Text = totalOutstanding.ToString("N2");
                }
            }
            catch (Exception ex)
            {
                // Any database or grid error is shown in a message box, and the grid keeps its
                // previous contents.
                MessageBox.Show(ex.Message, AppLanguage.T(party + " Outstanding Report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Filter_Changed(object sender, EventArgs e)
        {
            if (IsLoading) return;
            FillGrid();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Disabled while the export runs so it cannot start twice. The finally block
            // re-enables it even if the export throws.
            btnExport.Enabled = false;
            try { ReportParts.Export(dgOutstanding, party + "_Outstanding", party + "Outstanding", party + " Outstanding Report"); }
            finally { btnExport.Enabled = true; }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints whatever rows the grid currently shows.
            GridPrint.Show(party + " Outstanding Report", dgOutstanding);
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
        /// label7 is given empty text here because the constructor fills it from the party word.
        /// Load is hooked up here, so the first query runs only when the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgOutstanding = new DataGridView();
            this.panel1 = new Panel();
            this.lblTotalOutstanding = new Label();
            this.label9 = new Label();
            this.lblTotalPaid = new Label();
            this.label3 = new Label();
            this.lblTotalBilled = new Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.dgOutstanding)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgOutstanding
            // 
            ReportParts.StyleGrid(this.dgOutstanding, "dgOutstanding");
            this.dgOutstanding.Location = new Point(18, 107);
            this.dgOutstanding.Size = new Size(975, 413);
            this.dgOutstanding.TabIndex = 4;
            // 
            // panel1 (totals)
            // 
            this.panel1.BackColor = Color.LightGray;
            this.panel1.Controls.Add(this.lblTotalOutstanding);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.lblTotalPaid);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblTotalBilled);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.lblTotalRecords);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1012, 45);
            ReportParts.TotalLabel(this.label4, "label4", "Total Records :", 31, false);
            ReportParts.TotalLabel(this.lblTotalRecords, "lblTotalRecords", "0", 164, true);
            ReportParts.TotalLabel(this.label6, "label6", "Total Billed :", 229, false);
            ReportParts.TotalLabel(this.lblTotalBilled, "lblTotalBilled", "0", 335, true);
            ReportParts.TotalLabel(this.label3, "label3", "Total Paid :", 502, false);
            ReportParts.TotalLabel(this.lblTotalPaid, "lblTotalPaid", "0", 609, true);
            ReportParts.TotalLabel(this.label9, "label9", "Total Outstanding :", 716, false);
            ReportParts.TotalLabel(this.lblTotalOutstanding, "lblTotalOutstanding", "0", 862, true);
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
            ReportParts.FilterLabel(this.label7, "label7", "", 15);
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
            // Report_Outstanding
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
            this.Controls.Add(this.dgOutstanding);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Load += new EventHandler(this.Report_Outstanding_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgOutstanding)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
