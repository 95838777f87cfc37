/*
 * Lists purchases joined to supplier names for a date range and search text, totals their amounts
 * in a footer, and exports or prints the grid. The Load handler sets both pickers to today, clears
 * IsLoading, then calls FillGrid. After that, every change to the search box or either picker
 * reruns FillGrid, which queries, rebinds the grid, relabels its columns and recomputes the
 * totals. IsLoading is the shared gate: while it is true, FillGrid and the change handlers return
 * at once, so control setup starts no queries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Melvalix.Core;
using System.Drawing;
using stockManagement.Properties;

namespace stockManagement
{
    public class Report_Purchase : Form
    {
        public DataGridView dgPurchase;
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
        private Label lblTotalPurchase;
        private Label label6;
        private Label lblTotalRecords;
        private Label label4;

        /// <summary>
        /// Starts true so the ValueChanged events raised when Load assigns dates do not query. Load
        /// clears it only after both pickers hold today.
        /// </summary>
        bool IsLoading = true;

        private System.ComponentModel.IContainer components = null;

        public Report_Purchase()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        /// <summary>
        /// Leaves the designer's English text when English is active. Otherwise it replaces each
        /// caption with its translation. Headers are translated separately in FillGrid because they
        /// are rebuilt on every bind.
        /// </summary>
        private void ApplyLanguage()
        {
            if (AppLanguage.IsEnglish) return;
            label9.Text   = AppLanguage.T("Total Balance :");
            label3.Text   = AppLanguage.T("Total Paid :");
            label6.Text   = AppLanguage.T("Total Purchase :");
            label4.Text   = AppLanguage.T("Total Records :");
            btnExport.Text = AppLanguage.T("Export Excel");
            label7.Text   = AppLanguage.T("Search Purchase No. or Supplier Invoice No. or Customer");
            label2.Text   = AppLanguage.T("To Date");
            label5.Text   = AppLanguage.T("From Date");
        }

        private void PurchaseReport_Load(object sender, EventArgs e)
        {
            // These assignments can raise ValueChanged, but the handlers return early because
            // IsLoading is still true.
            dtFrom.Value = DateTime.Today;
            dtTo.Value = DateTime.Today;

            IsLoading = false;

            FillGrid();
        }

        private void FillGrid()
        {
            // Checked here as well as in the handlers because Load calls FillGrid directly.
            if (IsLoading) return;

            // Compares calendar dates only. On a reversed range it warns and returns, leaving the
            // previous grid and totals in place.
            if (dtFrom.Value.Date > dtTo.Value.Date)
            {
                MessageBox.Show(
                    AppLanguage.T("From Date cannot be greater than To Date."),
                    AppLanguage.T("Invalid Date Range"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // CAST to DATE drops the time of day, and BETWEEN includes both ends, so with
                    // From = To = today a purchase stamped at 18:30 today is listed. The INNER
                    // JOIN omits purchases with no matching supplier, and the newest PurchaseId
                    // comes first.
                    string sql = @"
SELECT
    PM.PurchaseId,
    PM.PurchaseNo,
    PM.InvoiceNo,
    PM.PurchaseDate,
    S.SupplierName,
    PM.PaymentMode,
    PM.NetAmount,
    PM.PaidAmount,
    PM.BalanceAmount
FROM PurchaseMaster PM
INNER JOIN Suppliers S
    ON PM.SupplierId = S.SupplierId
WHERE
    CAST(PM.PurchaseDate AS DATE)
        BETWEEN @FromDate AND @ToDate
AND
(
    PM.PurchaseNo LIKE @Search
    OR PM.InvoiceNo LIKE @Search
    OR S.SupplierName LIKE @Search
)
ORDER BY PM.PurchaseId DESC";

                    SqlDataAdapter da = new SqlDataAdapter(sql, con);

                    da.SelectCommand.Parameters.AddWithValue(
                        "@FromDate",
                        dtFrom.Value.Date);

                    da.SelectCommand.Parameters.AddWithValue(
                        "@ToDate",
                        dtTo.Value.Date);

                    // The trimmed text is wrapped in % on both sides, so "INV" matches "PINV-01".
                    // An empty box gives "%%", which matches any non-null value, leaving only the
                    // date range to filter. Any % or _ the user types acts as a LIKE wildcard.
                    da.SelectCommand.Parameters.AddWithValue(
                        "@Search",
                        "%" + txtSearch.Text.Trim() + "%");

                    DataTable dt = new DataTable();

                    // Fill opens and closes the connection itself when it is not already open.
                    da.Fill(dt);

                    // Binding a new table regenerates the columns, which is why hiding, header
                    // text and formats are reapplied below on every call.
                    dgPurchase.DataSource = dt;

                    this.dgPurchase.RowHeadersVisible = false;
                    this.dgPurchase.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    this.dgPurchase.MultiSelect = false;
                    this.dgPurchase.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    // Only PurchaseId is guarded. The other columns are indexed directly, so
                    // renaming one in the SQL throws here, and the catch below reports it.
                    if (dgPurchase.Columns.Contains("PurchaseId"))
                        dgPurchase.Columns["PurchaseId"].Visible = false;
                    dgPurchase.Columns["PurchaseNo"].HeaderText    = AppLanguage.T("Purchase No.");
                    dgPurchase.Columns["InvoiceNo"].HeaderText     = AppLanguage.T("Supplier Invoice No.");
                    dgPurchase.Columns["PurchaseDate"].HeaderText  = AppLanguage.T("Date");
                    dgPurchase.Columns["SupplierName"].HeaderText  = AppLanguage.T("Supplier");
                    dgPurchase.Columns["PaymentMode"].HeaderText   = AppLanguage.T("Payment");
                    dgPurchase.Columns["NetAmount"].HeaderText     = AppLanguage.T("Amount");
                    dgPurchase.Columns["PaidAmount"].HeaderText    = AppLanguage.T("Paid");
                    dgPurchase.Columns["BalanceAmount"].HeaderText = AppLanguage.T("Balance");

                    // Dates show as day-month-year. N2 gives two decimals with the current
                    // culture's group separator.
                    dgPurchase.Columns["PurchaseDate"].DefaultCellStyle.Format = "dd-MM-yyyy";
                    dgPurchase.Columns["PurchaseDate"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgPurchase.Columns["NetAmount"].DefaultCellStyle.Format = "N2";
                    dgPurchase.Columns["NetAmount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgPurchase.Columns["PaidAmount"].DefaultCellStyle.Format = "N2";
                    dgPurchase.Columns["PaidAmount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgPurchase.Columns["BalanceAmount"].DefaultCellStyle.Format = "N2";
                    dgPurchase.Columns["BalanceAmount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                    decimal totalPurchase = 0;
                    decimal totalPaid = 0;
                    decimal totalBalance = 0;

                    // Sums the whole DataTable, not just the visible rows. For example, NetAmount
                    // values 1000.50 and 250 give 1,250.50. A DBNull amount makes
                    // Convert.ToDecimal throw, so the labels keep their old values and the catch
                    // shows the error.
                    foreach (DataRow row in dt.Rows)
                    {
                        totalPurchase += Convert.ToDecimal(row["NetAmount"]);
                        totalPaid += Convert.ToDecimal(row["PaidAmount"]);
                        totalBalance += Convert.ToDecimal(row["BalanceAmount"]);
                    }

                    // With no rows the labels read 0 and 0.00.
                    lblTotalRecords.Text = dt.Rows.Count.ToString();
                    lblTotalPurchase.Text = totalPurchase.ToString("N2");
                    lblTotalPaid.Text = totalPaid.ToString("N2");
                    lblTotalBalance.Text = totalBalance.ToString("N2");
                }
            }
            catch (Exception ex)
            {
                // Any failure in the query, binding or totals ends here. The grid may already show
                // the new rows if the failure came after binding.
                MessageBox.Show(
                    ex.Message,
                    AppLanguage.T("Purchase Report"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;

            FillGrid();
        }

        private void dtFrom_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;

            FillGrid();
        }

        private void dtTo_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;

            FillGrid();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // A missing setting is treated as empty, so a null value and blank text both lead to
            // the same prompt.
            string root = Properties.Settings.Default.StorageLocation ?? "";
            root = root.Trim();
            if (root == "") { MessageBox.Show(AppLanguage.T("Please Choose Storage Location From Setting")); return; }

            // The grid disallows user-added rows, so no blank new-row line inflates this count.
            if (dgPurchase.Rows.Count == 0) { MessageBox.Show(AppLanguage.T("No records available to export.")); return; }

            // For example, "D:\Data\" becomes "D:\Data", while "D:\" stays as it is because it
            // equals its own path root.
            if (Path.GetPathRoot(root) != root) root = root.TrimEnd('\\', '/'); // a drive's root keeps its separator
            try
            {
                if (!Directory.Exists(root))
                {
                    MessageBox.Show(AppLanguage.T("The selected storage folder no longer exists.\n\nPlease choose the storage location again from Settings."),
                        AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Writing and deleting a probe file exposes permission or read-only problems
                // before any folder is created. The exception text is then shown together with the
                // folder.
                string test = Path.Combine(root, "~shoplog_write_test.tmp");
                File.WriteAllText(test, "test");
                File.Delete(test);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(AppLanguage.T("ShopLog cannot write to the selected storage folder:\n\n{0}\n\n{1}\n\nPlease choose a different storage location from Settings, or fix the folder's permissions."), root, ex.Message),
                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Exports go into a subfolder that is created only when it is missing.
            string exportFolder = System.IO.Path.Combine(root, "ShopLog-Exports");

            try
            {
                if (!System.IO.Directory.Exists(exportFolder))
                    System.IO.Directory.CreateDirectory(exportFolder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(AppLanguage.T("ShopLog could not create the Exports folder inside the selected storage location:\n\n{0}"), ex.Message),
                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Disabled while writing so a second click cannot start another export. The finally
            // block re-enables it even after a failure.
            btnExport.Enabled = false;
            // The name is stamped to the second, so two exports within the same second target the
            // same path.
            string file = System.IO.Path.Combine(exportFolder, "PurchaseReport_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx");
            try
            {
                // Passes the grid itself, so the columns and rows as currently bound and formatted
                // are what get exported.
                XlsxWriter.ExportGrid(dgPurchase, "Purchase_Report", file);
                MessageBox.Show(string.Format(AppLanguage.T("Done.\n\nView ExcelSheet in '{0}' Directory."), exportFolder), AppLanguage.T("Purchase Report"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(AppLanguage.T("Could not export to Excel.\n\nFile: {0}\n\n{1}"), file, ex.Message),
                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { btnExport.Enabled = true; }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Uses the same title text the export messages use and hands over the grid as
            // currently filtered.
            GridPrint.Show("Purchase Report", dgPurchase);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose. Child controls are
            // released by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and wires the change and click handlers. The Load handler is
        /// attached last, after all controls are added. The grid is read-only, with user-added rows
        /// off, so only query results appear in it.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.dgPurchase = new DataGridView();
            this.panel1 = new Panel();
            this.lblTotalBalance = new Label();
            this.label9 = new Label();
            this.lblTotalPaid = new Label();
            this.label3 = new Label();
            this.lblTotalPurchase = new Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.dgPurchase)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgPurchase
            // 
            this.dgPurchase.AllowUserToAddRows = false;
            this.dgPurchase.AllowUserToDeleteRows = false;
            this.dgPurchase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgPurchase.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgPurchase.BackgroundColor = Color.White;
            this.dgPurchase.BorderStyle = BorderStyle.None;
            this.dgPurchase.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgPurchase.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.FromArgb(52, 58, 64);
            headerStyle.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            headerStyle.SelectionForeColor = Color.White;
            headerStyle.WrapMode = DataGridViewTriState.False;
            this.dgPurchase.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgPurchase.ColumnHeadersHeight = 46;
            this.dgPurchase.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPurchase.Cursor = Cursors.Hand;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.White;
            cellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            cellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgPurchase.DefaultCellStyle = cellStyle;
            this.dgPurchase.EnableHeadersVisualStyles = false;
            this.dgPurchase.GridColor = Color.FromArgb(231, 233, 236);
            this.dgPurchase.Location = new Point(18, 107);
            this.dgPurchase.Name = "dgPurchase";
            this.dgPurchase.ReadOnly = true;
            this.dgPurchase.RowHeadersVisible = false;
            this.dgPurchase.RowHeadersWidth = 20;
            this.dgPurchase.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgPurchase.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 11F);
            this.dgPurchase.RowTemplate.DividerHeight = 1;
            this.dgPurchase.RowTemplate.Height = 42;
            this.dgPurchase.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgPurchase.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgPurchase.Size = new Size(975, 413);
            this.dgPurchase.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.LightGray;
            this.panel1.Controls.Add(this.lblTotalBalance);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.lblTotalPaid);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblTotalPurchase);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.lblTotalRecords);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 539);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1012, 45);
            this.panel1.TabIndex = 5;
            // 
            // lblTotalBalance
            // 
            this.lblTotalBalance.Anchor = AnchorStyles.Bottom;
            this.lblTotalBalance.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalBalance.ForeColor = Color.Black;
            this.lblTotalBalance.Location = new Point(862, 11);
            this.lblTotalBalance.Name = "lblTotalBalance";
            this.lblTotalBalance.Size = new Size(120, 24);
            this.lblTotalBalance.TabIndex = 146;
            this.lblTotalBalance.Text = "0";
            // 
            // label9
            // 
            this.label9.Anchor = AnchorStyles.Bottom;
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Calibri Light", 15F);
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(736, 10);
            this.label9.Name = "label9";
            this.label9.Size = new Size(125, 24);
            this.label9.TabIndex = 145;
            this.label9.Text = "Total Balance :";
            // 
            // lblTotalPaid
            // 
            this.lblTotalPaid.Anchor = AnchorStyles.Bottom;
            this.lblTotalPaid.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalPaid.ForeColor = Color.Black;
            this.lblTotalPaid.Location = new Point(609, 10);
            this.lblTotalPaid.Name = "lblTotalPaid";
            this.lblTotalPaid.Size = new Size(120, 24);
            this.lblTotalPaid.TabIndex = 144;
            this.lblTotalPaid.Text = "0";
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Bottom;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri Light", 15F);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(502, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(96, 24);
            this.label3.TabIndex = 143;
            this.label3.Text = "Total Paid :";
            // 
            // lblTotalPurchase
            // 
            this.lblTotalPurchase.Anchor = AnchorStyles.Bottom;
            this.lblTotalPurchase.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalPurchase.ForeColor = Color.Black;
            this.lblTotalPurchase.Location = new Point(363, 10);
            this.lblTotalPurchase.Name = "lblTotalPurchase";
            this.lblTotalPurchase.Size = new Size(120, 24);
            this.lblTotalPurchase.TabIndex = 142;
            this.lblTotalPurchase.Text = "0";
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Bottom;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Calibri Light", 15F);
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(229, 10);
            this.label6.Name = "label6";
            this.label6.Size = new Size(136, 24);
            this.label6.TabIndex = 141;
            this.label6.Text = "Total Purchase :";
            // 
            // lblTotalRecords
            // 
            this.lblTotalRecords.Anchor = AnchorStyles.Bottom;
            this.lblTotalRecords.AutoSize = true;
            this.lblTotalRecords.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalRecords.ForeColor = Color.Black;
            this.lblTotalRecords.Location = new Point(164, 11);
            this.lblTotalRecords.Name = "lblTotalRecords";
            this.lblTotalRecords.Size = new Size(21, 24);
            this.lblTotalRecords.TabIndex = 140;
            this.lblTotalRecords.Text = "0";
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Bottom;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri Light", 15F);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(31, 10);
            this.label4.Name = "label4";
            this.label4.Size = new Size(128, 24);
            this.label4.TabIndex = 139;
            this.label4.Text = "Total Records :";
            // 
            // btnExport
            // 
            this.btnExport.Anchor = AnchorStyles.Top;
            this.btnExport.BackColor = Color.FromArgb(90, 98, 108);
            this.btnExport.Cursor = Cursors.Hand;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = Color.FromArgb(24, 115, 204);
            this.btnExport.FlatAppearance.MouseOverBackColor = Color.FromArgb(27, 130, 230);
            this.btnExport.FlatStyle = FlatStyle.Flat;
            this.btnExport.Font = new Font("Calibri Light", 15F);
            this.btnExport.ForeColor = Color.White;
            this.btnExport.Image = Resources.excel_white;
            this.btnExport.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnExport.Location = new Point(738, 45);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(147, 31);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "Export Excel";
            this.btnExport.TextAlign = ContentAlignment.MiddleRight;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = AnchorStyles.Top;
            this.btnPrint.BackColor = Color.FromArgb(90, 98, 108);
            this.btnPrint.Cursor = Cursors.Hand;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatAppearance.MouseDownBackColor = Color.FromArgb(24, 115, 204);
            this.btnPrint.FlatAppearance.MouseOverBackColor = Color.FromArgb(27, 130, 230);
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("Calibri Light", 15F);
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Image = Resources.print_white_24;
            this.btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new Point(893, 45);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(100, 31);
            this.btnPrint.TabIndex = 90;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextAlign = ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = AnchorStyles.Top;
            this.txtSearch.Font = new Font("Calibri Light", 15F);
            this.txtSearch.Location = new Point(18, 44);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(384, 32);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Top;
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Calibri Light", 10F);
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(15, 24);
            this.label7.Name = "label7";
            this.label7.Size = new Size(322, 17);
            this.label7.TabIndex = 141;
            this.label7.Text = "Search Purchase No. or Supplier Invoice No. or Customer";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri Light", 10F);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(681, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(52, 17);
            this.label2.TabIndex = 140;
            this.label2.Text = "To Date";
            // 
            // dtTo
            // 
            this.dtTo.Anchor = AnchorStyles.Top;
            this.dtTo.CustomFormat = "dd/MM/yyyy";
            this.dtTo.Font = new Font("Calibri Light", 15F);
            this.dtTo.Format = DateTimePickerFormat.Custom;
            this.dtTo.Location = new Point(576, 45);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new Size(132, 32);
            this.dtTo.TabIndex = 2;
            this.dtTo.ValueChanged += new EventHandler(this.dtTo_ValueChanged);
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Top;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri Light", 10F);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(540, 25);
            this.label5.Name = "label5";
            this.label5.Size = new Size(68, 17);
            this.label5.TabIndex = 138;
            this.label5.Text = "From Date";
            // 
            // dtFrom
            // 
            this.dtFrom.Anchor = AnchorStyles.Top;
            this.dtFrom.CustomFormat = "dd/MM/yyyy";
            this.dtFrom.Font = new Font("Calibri Light", 15F);
            this.dtFrom.Format = DateTimePickerFormat.Custom;
            this.dtFrom.Location = new Point(435, 45);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new Size(132, 32);
            this.dtFrom.TabIndex = 1;
            this.dtFrom.ValueChanged += new EventHandler(this.dtFrom_ValueChanged);
            // 
            // Report_Purchase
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
            this.Controls.Add(this.dgPurchase);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Report_Purchase";
            this.Text = "Report_Purchase";
            this.Load += new EventHandler(this.PurchaseReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPurchase)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
