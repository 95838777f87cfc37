/*
 * Shows a filterable payment report that merges customer payments, supplier payments and the paid
 * amounts of walk-in sales into one grid, with a row count, an amount total, Excel export and
 * print. Load sets a one-day range of today and the three type choices while IsLoading holds back
 * change events, then clears the flag and fills the grid once. After that, any change to the
 * search box, the type list or either date reruns FillGrid. FillGrid queries the database again,
 * rebinds the grid, relabels and formats its columns and recomputes both totals. Export and print
 * work from the rows already in the grid rather than querying again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using stockManagement.Properties;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>
    /// Borderless form whose whole state lives in its controls; the filters are read straight from
    /// them each time FillGrid runs.
    /// </summary>
    public class Report_Payments : Form
    {
        public DataGridView dgPayments;
        private ToolTip toolTip1;
        private Panel panel1;
        private TextBox txtSearch;
        private Label label7;
        private Label label2;
        private DateTimePicker dtTo;
        private Label label5;
        private DateTimePicker dtFrom;
        private Button btnExport;
        private Button btnPrint;
        private Label lblTotalAmount;
        private Label label6;
        private Label lblTotalPayments;
        private Label label4;
        public ComboBox cmbPaymentType;
        private Label label1;

        /// <summary>
        /// Starts true so that ValueChanged and SelectedIndexChanged, raised while Load sets
        /// control values, do not run queries against half-set filters; Load sets it false just
        /// before its single FillGrid.
        /// </summary>
        private bool IsLoading = true;

        private System.ComponentModel.IContainer components = null;

        public Report_Payments()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // The designer texts are already English, so only other languages need relabelling,
            // each through AppLanguage.T.
            if (AppLanguage.IsEnglish) return;

            label6.Text = AppLanguage.T("Total Amount :");
            label4.Text = AppLanguage.T("Total Payments :");
            label7.Text = AppLanguage.T("Search Name or Reference No. or Notes");
            label2.Text = AppLanguage.T("To Date");
            label5.Text = AppLanguage.T("From Date");
            btnExport.Text = AppLanguage.T("Export Excel");
            label1.Text = AppLanguage.T("Payment Type");
        }

        private void PaymentReport_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today;
            dtTo.Value = DateTime.Today;

            // Load replaces the items the designer placed in the list with exactly three entries.
            // Their text is sent as @PaymentType and compared literally in the query and in
            // CellFormatting, so these strings must stay identical in all three places.
            cmbPaymentType.Items.Clear();

            cmbPaymentType.Items.Add("All Payments");
            cmbPaymentType.Items.Add("Customer Payments");
            cmbPaymentType.Items.Add("Supplier Payments");

            // This raises SelectedIndexChanged, but IsLoading is still true, so no query runs yet.
            cmbPaymentType.SelectedIndex = 0;

            IsLoading = false;

            FillGrid();
        }

        private void FillGrid()
        {
            if (IsLoading)
                return;

            // Only the dates are compared, so the same day with different clock times passes. A
            // reversed range shows a warning and returns before the query, so the grid and totals
            // keep their previous values.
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
                using (SqlConnection con = new SqlConnection(
                    ConnectionHelper.GetConnectionString()))
                {
                    // The derived table P lines up three sources under the same seven column names
                    // so one outer WHERE filters them all. CAST to DATE drops the time of day and
                    // BETWEEN includes both ends, so From and To on the same day return every
                    // payment made at any hour of it. Search text is wrapped in % on both sides,
                    // so typing INV matches a reference such as INV-102.
                    string query =
                    @"
SELECT
    PaymentDate,
    PaymentType,
    PartyName,
    Amount,
    PaymentMode,
    ReferenceNo,
    Notes
FROM
(
    SELECT
        CP.PaymentDate,
        'Customer' AS PaymentType,
        C.CustomerName AS PartyName,
        CP.Amount,
        CP.PaymentMode,
        CP.ReferenceNo,
        CP.Notes
    FROM CustomerPayments CP
    INNER JOIN Customers C
        ON CP.CustomerId = C.CustomerId

    UNION ALL

    SELECT
        SP.PaymentDate,
        'Supplier' AS PaymentType,
        S.SupplierName AS PartyName,
        SP.Amount,
        SP.PaymentMode,
        SP.ReferenceNo,
        SP.Notes
    FROM SupplierPayments SP
    INNER JOIN Suppliers S
        ON SP.SupplierId = S.SupplierId

    UNION ALL

    -- Walk-in / Walking-customer sales never get a CustomerPayments row
    -- (SaveSaleTimePayment skips them on purpose, so a walk-in customer
    -- does not end up with a running payment-history ledger like a real
    -- registered customer would). That cash was still collected though,
    -- so for this daily cash-reconciliation report it has to be pulled
    -- straight from the sale itself instead.
    SELECT
        SM.SaleDate AS PaymentDate,
        'Customer' AS PaymentType,
        C.CustomerName AS PartyName,
        SM.PaidAmount AS Amount,
        SM.PaymentMode,
        SM.InvoiceNo AS ReferenceNo,
        'Sale-time payment (Walk-in)' AS Notes
    FROM SaleMaster SM
    INNER JOIN Customers C
        ON SM.CustomerId = C.CustomerId
    WHERE
        C.CustomerType = 'Walking'
        AND SM.PaidAmount > 0
) P

WHERE
    CAST(P.PaymentDate AS DATE)
        BETWEEN @FromDate AND @ToDate

AND
(
    @PaymentType = 'All Payments'
    OR (@PaymentType = 'Customer Payments'
        AND P.PaymentType = 'Customer')
    OR (@PaymentType = 'Supplier Payments'
        AND P.PaymentType = 'Supplier')
)

AND
(
    P.PartyName LIKE @Search
    OR P.ReferenceNo LIKE @Search
    OR P.Notes LIKE @Search
)

ORDER BY
    P.PaymentDate DESC";

                    // Fill opens the connection itself and closes it again afterwards, so no
                    // explicit Open is needed.
                    SqlDataAdapter da = new SqlDataAdapter(query, con);

                    da.SelectCommand.Parameters.AddWithValue(
                        "@FromDate",
                        dtFrom.Value.Date);

                    da.SelectCommand.Parameters.AddWithValue(
                        "@ToDate",
                        dtTo.Value.Date);

                    // The selected text, not the index, is passed; it is always one of the three
                    // strings added in Load.
                    da.SelectCommand.Parameters.AddWithValue(
                        "@PaymentType",
                        cmbPaymentType.Text);

                    // With an empty box the pattern is "%%", which matches any row where the name,
                    // reference or notes is non-null.
                    da.SelectCommand.Parameters.AddWithValue(
                        "@Search",
                        "%" + txtSearch.Text.Trim() + "%");

                    DataTable dt = new DataTable();

                    da.Fill(dt);

                    // Rebinding replaces all rows and regenerates the columns, so the header texts
                    // and formats below are applied again on every refresh. The column names used
                    // below must match the SQL aliases, or the lookup returns null and the
                    // resulting exception reaches the catch below.
                    dgPayments.DataSource = dt;

                    dgPayments.RowHeadersVisible = false;

                    dgPayments.SelectionMode =
                        DataGridViewSelectionMode.FullRowSelect;

                    dgPayments.MultiSelect = false;

                    dgPayments.AutoSizeColumnsMode =
                        DataGridViewAutoSizeColumnsMode.Fill;

                    dgPayments.Columns["PaymentDate"].HeaderText =
                        AppLanguage.T("Date");

                    dgPayments.Columns["PaymentType"].HeaderText =
                        AppLanguage.T("Type");

                    dgPayments.Columns["PartyName"].HeaderText =
                        AppLanguage.T("Party");

                    dgPayments.Columns["Amount"].HeaderText =
                        AppLanguage.T("Amount");

                    dgPayments.Columns["PaymentMode"].HeaderText =
                        AppLanguage.T("Payment Mode");

                    dgPayments.Columns["ReferenceNo"].HeaderText =
                        AppLanguage.T("Reference No.");

                    dgPayments.Columns["Notes"].HeaderText =
                        AppLanguage.T("Notes");

                    dgPayments.Columns["PaymentDate"].DefaultCellStyle.Format =
                        "dd-MM-yyyy";

                    dgPayments.Columns["PaymentDate"].DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleCenter;

                    dgPayments.Columns["Amount"].DefaultCellStyle.Format =
                        "N2";

                    dgPayments.Columns["Amount"].DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleRight;

                    // Totals come from the rows actually returned, so they reflect every filter.
                    // For example, amounts of 100, 250.50 and 49.50 give a count of 3 and a total
                    // of 400.00.
                    decimal totalAmount = 0;

                    foreach (DataRow row in dt.Rows)
                    {
                        totalAmount +=
                            Convert.ToDecimal(row["Amount"]);
                    }

                    lblTotalPayments.Text =
                        dt.Rows.Count.ToString();

                    lblTotalAmount.Text =
                        totalAmount.ToString("N2");
                }
            }
            catch (Exception ex)
            {
                // Any exception from connecting, querying or setting up columns is shown as a
                // message and not rethrown, so the form stays open.
                MessageBox.Show(
                    ex.Message,
                    AppLanguage.T("Payment Report"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void dgPayments_CellFormatting(
            object sender,
            DataGridViewCellFormattingEventArgs e)
        {
            // A negative row index is the header row, which has no PaymentType cell.
            if (e.RowIndex < 0)
                return;

            // In a single-type view every row has the same type, so colour is applied only in All
            // Payments: Customer rows green, Supplier rows red, any other value left in the
            // default colour.
            if (cmbPaymentType.Text != "All Payments")
                return;

            DataGridViewRow row = dgPayments.Rows[e.RowIndex];

            string type =
                Convert.ToString(row.Cells["PaymentType"].Value);

            if (type == "Customer")
            {
                e.CellStyle.ForeColor = Color.Green;
            }
            else if (type == "Supplier")
            {
                e.CellStyle.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Each keystroke reruns the full query with the trimmed text.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;

            FillGrid();
        }

        private void cmbPaymentType_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (IsLoading) return;

            FillGrid();
        }

        /// <summary>
        /// A From date moved past To makes FillGrid warn on every such change until the range is
        /// valid.
        /// </summary>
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
            // A null setting becomes an empty string, so one check covers both unset and blank.
            string location = (Properties.Settings.Default.StorageLocation ?? "").Trim();

            if (location == "")
            {
                MessageBox.Show(
                    AppLanguage.T("Please Choose Storage Location From Setting"));

                return;
            }

            // AllowUserToAddRows is false, so Rows.Count counts only data rows, and zero means the
            // current filters returned nothing.
            if (dgPayments.Rows.Count == 0)
            {
                MessageBox.Show(
                    AppLanguage.T("No records available to export."));

                return;
            }

            // Verify the storage location still exists and is actually writable right now,
            // then try the real Exports subfolder. Anything that fails here is a recoverable
            // condition (folder deleted, external drive unplugged, ACLs changed, no write
            // permission), so it gets a clear "choose a different location" message.
            if (Path.GetPathRoot(location) != location) location = location.TrimEnd('\\', '/'); // a drive's root keeps its separator

            // After the trim above, a path like D:\Data\ has become D:\Data, while a bare drive
            // root like D:\ is left as it is.
            try
            {
                if (!Directory.Exists(location))
                {
                    MessageBox.Show(
                        AppLanguage.T("The selected storage folder no longer exists.\n\nPlease choose the storage location again from Settings."),
                        AppLanguage.T("Export Failed"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    return;
                }

                // Writing and then deleting a small file shows that the folder is writable now,
                // which Directory.Exists alone cannot show. A failure at either step lands in the
                // catch below.
                string testFile = Path.Combine(location, "~shoplog_write_test.tmp");
                File.WriteAllText(testFile, "test");
                File.Delete(testFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(
                        AppLanguage.T("ShopLog cannot write to the selected storage folder:\n\n{0}\n\n{1}\n\nPlease choose a different storage location from Settings, or fix the folder's permissions."),
                        location,
                        ex.Message),
                    AppLanguage.T("Export Failed"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            // Exports always go into this fixed subfolder, which is created on first use.
            string parentDir = Path.Combine(location, "ShopLog-Exports");

            try
            {
                if (!Directory.Exists(parentDir))
                    Directory.CreateDirectory(parentDir);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(
                        AppLanguage.T("ShopLog could not create the Exports folder inside the selected storage location:\n\n{0}"),
                        ex.Message),
                    AppLanguage.T("Export Failed"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            // The button is off while the file is written so a second click cannot start another
            // export. The finally block turns it back on whether the export succeeds or fails.
            btnExport.Enabled = false;

            // The name carries the day-month-year and hour-minute-second of the export, so exports
            // made at different seconds get separate files.
            string filePath = Path.Combine(
                parentDir,
                "PaymentReport_" +
                DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx");

            try
            {
                // Writes the grid as currently bound and filtered, including the translated header
                // texts.
                XlsxWriter.ExportGrid(dgPayments, "Payment_Report", filePath);

                MessageBox.Show(
                    string.Format(
                        AppLanguage.T("Done.\n\nView ExcelSheet in '{0}' Directory."),
                        parentDir),
                    AppLanguage.T("Payment Report"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(
                        AppLanguage.T("Could not export to Excel.\n\nFile: {0}\n\n{1}"),
                        filePath,
                        ex.Message),
                    AppLanguage.T("Export Failed"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                btnExport.Enabled = true;
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints the grid as it stands, under the fixed title.
            GridPrint.Show("Payment Report", dgPayments);
        }

        /// <summary>
        /// components holds the tooltip; it is disposed only on an explicit Dispose, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler, including Load, which triggers the
        /// first fill. The four items put in the type list here are cleared and replaced by Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.dgPayments = new DataGridView();
            this.toolTip1 = new ToolTip(this.components);
            this.panel1 = new Panel();
            this.lblTotalAmount = new Label();
            this.label6 = new Label();
            this.lblTotalPayments = new Label();
            this.label4 = new Label();
            this.txtSearch = new TextBox();
            this.label7 = new Label();
            this.label2 = new Label();
            this.dtTo = new DateTimePicker();
            this.label5 = new Label();
            this.dtFrom = new DateTimePicker();
            this.btnExport = new Button();
            this.btnPrint = new Button();
            this.cmbPaymentType = new ComboBox();
            this.label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgPayments)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // dgPayments
            //
            this.dgPayments.AllowUserToAddRows = false;
            this.dgPayments.AllowUserToDeleteRows = false;
            this.dgPayments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgPayments.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgPayments.BackgroundColor = Color.White;
            this.dgPayments.BorderStyle = BorderStyle.None;
            this.dgPayments.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgPayments.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.FromArgb(52, 58, 64);
            headerStyle.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            headerStyle.SelectionForeColor = Color.White;
            headerStyle.WrapMode = DataGridViewTriState.False;
            this.dgPayments.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgPayments.ColumnHeadersHeight = 46;
            this.dgPayments.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPayments.Cursor = Cursors.Hand;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.White;
            cellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            cellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgPayments.DefaultCellStyle = cellStyle;
            this.dgPayments.EnableHeadersVisualStyles = false;
            this.dgPayments.GridColor = Color.FromArgb(231, 233, 236);
            this.dgPayments.Location = new Point(17, 108);
            this.dgPayments.Name = "dgPayments";
            this.dgPayments.ReadOnly = true;
            this.dgPayments.RowHeadersVisible = false;
            this.dgPayments.RowHeadersWidth = 20;
            this.dgPayments.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgPayments.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 11F);
            this.dgPayments.RowTemplate.DividerHeight = 1;
            this.dgPayments.RowTemplate.Height = 42;
            this.dgPayments.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgPayments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgPayments.Size = new Size(979, 415);
            this.dgPayments.TabIndex = 5;
            this.dgPayments.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgPayments_CellFormatting);
            //
            // panel1
            //
            this.panel1.BackColor = Color.Gainsboro;
            this.panel1.Controls.Add(this.lblTotalAmount);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.lblTotalPayments);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 543);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1014, 45);
            this.panel1.TabIndex = 6;
            //
            // lblTotalAmount
            //
            this.lblTotalAmount.Anchor = AnchorStyles.Bottom;
            this.lblTotalAmount.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalAmount.ForeColor = Color.Black;
            this.lblTotalAmount.Location = new Point(385, 12);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new Size(120, 24);
            this.lblTotalAmount.TabIndex = 134;
            this.lblTotalAmount.Text = "0";
            //
            // label6
            //
            this.label6.Anchor = AnchorStyles.Bottom;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Calibri Light", 15F);
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(254, 12);
            this.label6.Name = "label6";
            this.label6.Size = new Size(127, 24);
            this.label6.TabIndex = 133;
            this.label6.Text = "Total Amount :";
            //
            // lblTotalPayments
            //
            this.lblTotalPayments.Anchor = AnchorStyles.Bottom;
            this.lblTotalPayments.AutoSize = true;
            this.lblTotalPayments.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalPayments.ForeColor = Color.Black;
            this.lblTotalPayments.Location = new Point(165, 13);
            this.lblTotalPayments.Name = "lblTotalPayments";
            this.lblTotalPayments.Size = new Size(21, 24);
            this.lblTotalPayments.TabIndex = 132;
            this.lblTotalPayments.Text = "0";
            //
            // label4
            //
            this.label4.Anchor = AnchorStyles.Bottom;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri Light", 15F);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(25, 12);
            this.label4.Name = "label4";
            this.label4.Size = new Size(142, 24);
            this.label4.TabIndex = 131;
            this.label4.Text = "Total Payments :";
            //
            // txtSearch
            //
            this.txtSearch.Anchor = AnchorStyles.Top;
            this.txtSearch.Font = new Font("Calibri Light", 15F);
            this.txtSearch.Location = new Point(17, 50);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(238, 32);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            //
            // label7
            //
            this.label7.Anchor = AnchorStyles.Top;
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Calibri Light", 10F);
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(14, 30);
            this.label7.Name = "label7";
            this.label7.Size = new Size(231, 17);
            this.label7.TabIndex = 134;
            this.label7.Text = "Search Name or Reference No. or Notes";
            //
            // label2
            //
            this.label2.Anchor = AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri Light", 10F);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(687, 31);
            this.label2.Name = "label2";
            this.label2.Size = new Size(52, 17);
            this.label2.TabIndex = 133;
            this.label2.Text = "To Date";
            //
            // dtTo
            //
            this.dtTo.Anchor = AnchorStyles.Top;
            this.dtTo.CustomFormat = "dd/MM/yyyy";
            this.dtTo.Font = new Font("Calibri Light", 15F);
            this.dtTo.Format = DateTimePickerFormat.Custom;
            this.dtTo.Location = new Point(582, 51);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new Size(132, 32);
            this.dtTo.TabIndex = 3;
            this.dtTo.ValueChanged += new EventHandler(this.dtTo_ValueChanged);
            //
            // label5
            //
            this.label5.Anchor = AnchorStyles.Top;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri Light", 10F);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(546, 31);
            this.label5.Name = "label5";
            this.label5.Size = new Size(68, 17);
            this.label5.TabIndex = 131;
            this.label5.Text = "From Date";
            //
            // dtFrom
            //
            this.dtFrom.Anchor = AnchorStyles.Top;
            this.dtFrom.CustomFormat = "dd/MM/yyyy";
            this.dtFrom.Font = new Font("Calibri Light", 15F);
            this.dtFrom.Format = DateTimePickerFormat.Custom;
            this.dtFrom.Location = new Point(441, 51);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new Size(132, 32);
            this.dtFrom.TabIndex = 2;
            this.dtFrom.ValueChanged += new EventHandler(this.dtFrom_ValueChanged);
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
            this.btnExport.Location = new Point(739, 51);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(149, 31);
            this.btnExport.TabIndex = 4;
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
            this.btnPrint.Location = new Point(896, 51);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(100, 31);
            this.btnPrint.TabIndex = 90;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextAlign = ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            //
            // cmbPaymentType
            //
            this.cmbPaymentType.Anchor = AnchorStyles.Top;
            this.cmbPaymentType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaymentType.Font = new Font("Calibri Light", 15F);
            this.cmbPaymentType.FormattingEnabled = true;
            this.cmbPaymentType.Items.AddRange(new object[] {
            "Cash",
            "UPI",
            "Bank",
            "Cheque"});
            this.cmbPaymentType.Location = new Point(281, 51);
            this.cmbPaymentType.Name = "cmbPaymentType";
            this.cmbPaymentType.Size = new Size(142, 32);
            this.cmbPaymentType.TabIndex = 1;
            this.cmbPaymentType.SelectedIndexChanged += new EventHandler(this.cmbPaymentType_SelectedIndexChanged);
            //
            // label1
            //
            this.label1.Anchor = AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri Light", 10F);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(386, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(87, 17);
            this.label1.TabIndex = 153;
            this.label1.Text = "Payment Type";
            //
            // Report_Payments
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1014, 588);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbPaymentType);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgPayments);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Report_Payments";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Report_Payments";
            this.Load += new EventHandler(this.PaymentReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPayments)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
