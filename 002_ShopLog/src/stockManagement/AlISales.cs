/*
 * Shows a filterable list of sales with a record count and net total, and launches adding,
 * editing, payment, Excel export and printing from it. FillGrid is the single refresh routine: it
 * queries sales joined to customers, filtered by the search text and an inclusive date range,
 * rebinds the grid, restyles its columns and recomputes both totals. The search box and date
 * pickers call it on every change once the IsLoading flag is cleared in Load. A timer also calls
 * it whenever the shared setting datagridreadytorefresh is 1, then resets that setting to 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Globalization;
using Melvalix.Core;
using stockManagement.Properties;

namespace stockManagement
{
    public class AlISales : Form
    {
        public AlISales()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes to controls that only exist once
            // the designer code has created them.
            ApplyLanguage();
        }

        // Translates the sales-list screen chrome when a non-English UI language is
        // active. The data grid's own column headers are translated in FillGrid
        // (which rebuilds them on every load/filter refresh).
        private void ApplyLanguage()
        {
            if (AppLanguage.IsEnglish) return;
            header.Text = AppLanguage.T("Sales");
            btnAdd.Text = AppLanguage.T("ADD SALE");
            btnExport.Text = AppLanguage.T("EXPORT EXCEL");
            label2.Text = AppLanguage.T("* Click on item in following table to edit its details");
            label7.Text = AppLanguage.T("Search Invoice No or Customer");
            label1.Text = AppLanguage.T("From Date");
            label3.Text = AppLanguage.T("To Date");
            label4.Text = AppLanguage.T("Total Records :");
            label6.Text = AppLanguage.T("Total Sale :");
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Opens the editor modelessly, so this handler returns at once and does not refresh
            // the grid itself.
            addEditSale f = new addEditSale();
            f.Show();
        }

        private void FillGrid()
        {
            try
            {
                // The connection is never opened explicitly; SqlDataAdapter.Fill opens a closed
                // connection and closes it again when done.
                SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());

                // An empty search gives LIKE '%%', which matches every row with a non-null invoice
                // number or customer name. CAST to DATE drops the time, so BETWEEN covers whole
                // days: with both pickers on today, a sale at 18:30 today is included. The inner
                // join leaves out any sale whose CustomerId has no matching customer row.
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
(
    SM.InvoiceNo LIKE '%' + @Search + '%'
    OR C.CustomerName LIKE '%' + @Search + '%'
)
AND
CAST(SM.SaleDate AS DATE)
BETWEEN @FromDate AND @ToDate
ORDER BY SM.SaleId DESC";

                SqlDataAdapter da = new SqlDataAdapter(sql, con);

                // Trimmed so that stray leading or trailing spaces do not stop otherwise matching
                // rows from appearing.
                da.SelectCommand.Parameters.AddWithValue("@Search", txtSearch.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@FromDate", dtFrom.Value.Date);
                da.SelectCommand.Parameters.AddWithValue("@ToDate", dtTo.Value.Date);

                DataTable dt = new DataTable();
                da.Fill(dt);

                dgSales.DataSource = dt;

                // These names must match the query's column names; a missing name throws here and
                // ends up in the catch below.
                dgSales.Columns["SaleId"].Visible = false;
                dgSales.Columns["InvoiceNo"].HeaderText = AppLanguage.T("Invoice No.");
                dgSales.Columns["SaleDate"].HeaderText = AppLanguage.T("Date");
                dgSales.Columns["SaleDate"].DefaultCellStyle.Format = "dd-MM-yyyy";
                dgSales.Columns["CustomerName"].HeaderText = AppLanguage.T("Customer");
                dgSales.Columns["PaymentMode"].HeaderText = AppLanguage.T("Payment");
                dgSales.Columns["NetAmount"].HeaderText = AppLanguage.T("Amount");
                dgSales.Columns["PaidAmount"].HeaderText = AppLanguage.T("Paid");
                dgSales.Columns["BalanceAmount"].HeaderText = AppLanguage.T("Balance");

                dgSales.Columns["NetAmount"].DefaultCellStyle.Format = "N2";
                dgSales.Columns["PaidAmount"].DefaultCellStyle.Format = "N2";
                dgSales.Columns["BalanceAmount"].DefaultCellStyle.Format = "N2";
                dgSales.Columns["NetAmount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgSales.Columns["PaidAmount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgSales.Columns["BalanceAmount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgSales.Columns["SaleDate"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                lblTotalRecords.Text = dt.Rows.Count.ToString();

                decimal total = 0;
                // The total is summed from the filtered rows only, so it follows the current
                // search and dates; rows of 100 and 250.5 show "350.50".
                foreach (DataRow r in dt.Rows)
                {
                    total += Convert.ToDecimal(r["NetAmount"]);
                }

                lblTotalSale.Text = total.ToString("N2");
            }
            catch (Exception ex)
            {
                // Any failure, whether in the query or the column setup, is only reported; the
                // labels keep their previous values.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Stays true until Load has set both dates, so the ValueChanged events raised by those
        /// assignments do not each trigger a query.
        /// </summary>
        bool IsLoading = true;
        private void AlISales_Load(object sender, EventArgs e)
        {
            dtFrom.Value = DateTime.Today;
            dtTo.Value = DateTime.Today;
            // Cleared only after both dates are set, so FillGrid runs once, below, rather than up
            // to three times.
            IsLoading = false;

            FillGrid();

            // Polling starts only after the first fill. The designer sets no Interval, so the
            // Windows Forms default of 100 ms applies.
            getDataFromSettingTimer.Start();


        }

        private void dgSales_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo info = dgSales.HitTest(e.X, e.Y);
            // HitTest returns row index -1 for the header row or the empty area below the rows.
            if (info.RowIndex < 0) return;

            object value = dgSales.Rows[info.RowIndex].Cells["SaleId"].Value;
            if (value == null || value == DBNull.Value) return;

            int saleId = Convert.ToInt32(value);

            SaleEditAction action = SaleEditAction.None;
            // The editor is modal, so RequestedAction is read after it closes and before the using
            // block disposes it.
            using (addEditSale f = new addEditSale())
            {
                f.IsEdit = true;
                f.SaleId = saleId;
                f.ShowDialog();
                action = f.RequestedAction;
            }

            if (action == SaleEditAction.ReceivePayment)
            {
                int customerId = 0;
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // The customer is looked up in the database by SaleId because the grid's query
                    // does not return CustomerId.
                    string sql = @"
                SELECT CustomerId
                FROM SaleMaster
                WHERE SaleId = @SaleId";

                    using (SqlCommand cmd = new SqlCommand(sql, con))
                    {
                        cmd.Parameters.AddWithValue("@SaleId", saleId);
                        con.Open();
                        object o = cmd.ExecuteScalar();
                        if (o != null && o != DBNull.Value)
                        {
                            customerId = Convert.ToInt32(o);
                        }
                    }
                }

                // If the lookup finds no row or a null value, customerId stays 0, and neither the
                // payment screen nor the refresh runs.
                if (customerId > 0)
                {
                    using (CustomerPayment f2 = new CustomerPayment())
                    {
                        f2.PreselectedCustomerId = customerId;
                        GrayEffectForm gef = new GrayEffectForm();
                        gef.Opacity = 0;
                        gef.Show();

                        // Steps the overlay's opacity from 0.0 to 0.9. Building "0." plus i and
                        // parsing it with the invariant culture keeps the decimal point valid in
                        // locales that use a comma.
                        for (int i = 0; i < 10; i++)
                        {
                            gef.Opacity = Convert.ToDouble("0." + i.ToString(), CultureInfo.InvariantCulture);
                        }

                        f2.ShowDialog();
                    }
                    FillGrid();
                }
            }
            else if (action == SaleEditAction.CreateNewBill)
            {
                using (addEditSale f = new addEditSale())
                {
                    f.IsEdit = false;
                    f.ShowDialog();
                }
                FillGrid();
            }
            else
            {
                // Every other action, including None, still refreshes, since the sale may have
                // been changed in the editor.
                FillGrid();
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // A null setting becomes empty, so the trim and the empty check below cannot throw.
            string storage = Properties.Settings.Default.StorageLocation ?? "";
            storage = storage.Trim();

            if (storage == "")
            {
                MessageBox.Show(AppLanguage.T("Please Choose Storage Location From Setting"));
                return;
            }

            // "D:\Data\" becomes "D:\Data", but "C:\" is kept as it is, because GetPathRoot
            // returns the same string for it.
            if (Path.GetPathRoot(storage) != storage) storage = storage.TrimEnd('\\', '/'); // a drive's root keeps its separator

            // --- Validate the storage location before anything else ---
            string writeProbePath;
            try
            {
                if (!Directory.Exists(storage))
                {
                    MessageBox.Show(AppLanguage.T("The selected storage folder no longer exists.\n\nPlease choose the storage location again from Settings."),
                                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A throwaway file is written and deleted to prove the folder is writable before
                // any export folder or file is created.
                writeProbePath = Path.Combine(storage, "~shoplog_write_test.tmp");
                File.WriteAllText(writeProbePath, "test");
                File.Delete(writeProbePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(AppLanguage.T("ShopLog cannot write to the selected storage folder:\n\n{0}\n\n{1}\n\nPlease choose a different storage location from Settings, or fix the folder's permissions."), storage, ex.Message),
                                AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // --- Ensure Exports subfolder ---
            string exportDir = Path.Combine(storage, "ShopLog-Exports");
            try
            {
                if (!Directory.Exists(exportDir)) Directory.CreateDirectory(exportDir);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(AppLanguage.T("ShopLog could not create the Exports folder inside the selected storage location:\n\n{0}"), ex.Message),
                                AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Disabled so that repeated clicks cannot start overlapping exports; the finally block
            // re-enables it on success or failure.
            btnExport.Enabled = false;
            // The timestamp has one-second resolution, so a new export only overwrites an earlier
            // one made within the same second.
            string fileName = Path.Combine(exportDir, "SaleList_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx");

            try
            {
                // Exports what the grid currently shows, meaning only the rows that pass the
                // active search and date filter.
                XlsxWriter.ExportGrid(dgSales, "Exported_from_ShopLog", fileName);
                MessageBox.Show(string.Format(AppLanguage.T("Done.\n\nView ExcelSheet in '{0}' Directory."), exportDir));
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(AppLanguage.T("Could not export to Excel.\n\nFile: {0}\n\n{1}"), fileName, ex.Message),
                                AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnExport.Enabled = true;
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Skips the query for changes made before Load finishes.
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




        private void pictureBoxCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void getDataFromSettingTimer_Tick(object sender, EventArgs e)
        {
            // Another screen signals that the list is stale by setting this in-memory setting to
            // 1. Resetting it to 0 after the refresh means each signal causes exactly one reload.
            if (Properties.Settings.Default.datagridreadytorefresh == 1)
            {
                FillGrid();
                Properties.Settings.Default.datagridreadytorefresh = 0;

            }
        }

        private void AlISales_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped and the flag cleared, so a signal left pending here does not
            // trigger a refresh the next time the list opens.
            getDataFromSettingTimer.Stop();
            Properties.Settings.Default.datagridreadytorefresh = 0;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints the grid as currently filtered, not the full sales table.
            GridPrint.Show("Sales List", dgSales);
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns the tooltip and the refresh timer.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The refresh timer is created without being enabled and is only
        /// started in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dgSales = new DataGridView();
            this.toolTip1 = new ToolTip(this.components);
            this.lblClose = new Label();
            this.pictureBoxCancel = new PictureBox();
            this.label2 = new Label();
            this.panel3 = new Panel();
            this.btnExport = new Button();
            this.btnPrint = new Button();
            this.btnAdd = new Button();
            this.getDataFromSettingTimer = new Timer(this.components);
            this.label1 = new Label();
            this.dtFrom = new DateTimePicker();
            this.label3 = new Label();
            this.dtTo = new DateTimePicker();
            this.label4 = new Label();
            this.lblTotalRecords = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.txtSearch = new TextBox();
            this.lblTotalSale = new Label();
            this.header = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCancel)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            //
            // dgSales
            //
            this.dgSales.AllowUserToAddRows = false;
            this.dgSales.AllowUserToDeleteRows = false;
            this.dgSales.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgSales.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgSales.BackgroundColor = Color.White;
            this.dgSales.BorderStyle = BorderStyle.None;
            this.dgSales.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgSales.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgSales.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgSales.ColumnHeadersHeight = 46;
            this.dgSales.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgSales.Cursor = Cursors.Hand;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(255, 243, 230);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgSales.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgSales.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.dgSales.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(250, 251, 252);
            this.dgSales.EnableHeadersVisualStyles = false;
            this.dgSales.GridColor = Color.FromArgb(231, 233, 236);
            this.dgSales.Location = new Point(16, 207);
            this.dgSales.Name = "dgSales";
            this.dgSales.ReadOnly = true;
            this.dgSales.RowHeadersVisible = false;
            this.dgSales.RowHeadersWidth = 20;
            this.dgSales.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgSales.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 11F);
            this.dgSales.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgSales.RowTemplate.DividerHeight = 1;
            this.dgSales.RowTemplate.Height = 42;
            this.dgSales.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgSales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgSales.Size = new Size(1214, 362);
            this.dgSales.TabIndex = 4;
            this.dgSales.MouseDoubleClick += new MouseEventHandler(this.dgSales_MouseDoubleClick);
            //
            // lblClose
            //
            this.lblClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblClose.AutoSize = true;
            this.lblClose.BackColor = Color.FromArgb(204, 0, 1);
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.ForeColor = Color.White;
            this.lblClose.Location = new Point(1196, 16);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new Size(33, 31);
            this.lblClose.TabIndex = 10;
            this.lblClose.Text = "X";
            this.toolTip1.SetToolTip(this.lblClose, "Close");
            this.lblClose.Click += new EventHandler(this.pictureBoxCancel_Click);
            //
            // pictureBoxCancel
            //
            this.pictureBoxCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBoxCancel.BackColor = Color.Transparent;
            this.pictureBoxCancel.Cursor = Cursors.Hand;
            this.pictureBoxCancel.Image = Resources.redTriangle_red;
            this.pictureBoxCancel.Location = new Point(1137, -1);
            this.pictureBoxCancel.Name = "pictureBoxCancel";
            this.pictureBoxCancel.Size = new Size(104, 124);
            this.pictureBoxCancel.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxCancel.TabIndex = 9;
            this.pictureBoxCancel.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxCancel, "Close");
            this.pictureBoxCancel.Click += new EventHandler(this.pictureBoxCancel_Click);
            //
            // label2
            //
            this.label2.Anchor = AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri Light", 14.25F);
            this.label2.ForeColor = Color.FromArgb(255, 128, 0);
            this.label2.Location = new Point(832, 168);
            this.label2.Name = "label2";
            this.label2.Size = new Size(380, 23);
            this.label2.TabIndex = 29;
            this.label2.Text = "* Click on item in following table to edit its details";
            //
            // panel3
            //
            this.panel3.BackColor = Color.FromArgb(52, 58, 64);
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.header);
            this.panel3.Controls.Add(this.lblClose);
            this.panel3.Controls.Add(this.pictureBoxCancel);
            this.panel3.Controls.Add(this.btnExport);
            this.panel3.Controls.Add(this.btnPrint);
            this.panel3.Controls.Add(this.btnAdd);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1242, 124);
            this.panel3.TabIndex = 0;
            //
            // btnExport
            //
            this.btnExport.BackColor = Color.White;
            this.btnExport.Cursor = Cursors.Hand;
            this.btnExport.FlatStyle = FlatStyle.Flat;
            this.btnExport.Font = new Font("Calibri Light", 15F);
            this.btnExport.ForeColor = Color.FromArgb(52, 58, 64);
            this.btnExport.Image = Resources.excel;
            this.btnExport.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnExport.Location = new Point(144, 39);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(172, 78);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "EXPORT EXCEL";
            this.btnExport.TextAlign = ContentAlignment.MiddleRight;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            //
            // btnPrint
            //
            this.btnPrint.BackColor = Color.White;
            this.btnPrint.Cursor = Cursors.Hand;
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("Calibri Light", 15F);
            this.btnPrint.ForeColor = Color.FromArgb(52, 58, 64);
            this.btnPrint.Image = Resources.printer;
            this.btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new Point(324, 39);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(172, 78);
            this.btnPrint.TabIndex = 90;
            this.btnPrint.Text = "PRINT";
            this.btnPrint.TextAlign = ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            //
            // btnAdd
            //
            this.btnAdd.BackColor = Color.White;
            this.btnAdd.Cursor = Cursors.Hand;
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Font = new Font("Calibri Light", 15F);
            this.btnAdd.ForeColor = Color.FromArgb(52, 58, 64);
            this.btnAdd.Image = Resources.add_items;
            this.btnAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new Point(5, 38);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(133, 78);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "ADD SALE";
            this.btnAdd.TextAlign = ContentAlignment.MiddleRight;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            //
            // getDataFromSettingTimer
            //
            this.getDataFromSettingTimer.Tick += new EventHandler(this.getDataFromSettingTimer_Tick);
            //
            // label1
            //
            this.label1.Anchor = AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri Light", 10F);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(530, 142);
            this.label1.Name = "label1";
            this.label1.Size = new Size(68, 17);
            this.label1.TabIndex = 120;
            this.label1.Text = "From Date";
            //
            // dtFrom
            //
            this.dtFrom.Anchor = AnchorStyles.Top;
            this.dtFrom.CustomFormat = "dd/MM/yyyy";
            this.dtFrom.Font = new Font("Calibri Light", 15F);
            this.dtFrom.Format = DateTimePickerFormat.Custom;
            this.dtFrom.Location = new Point(533, 162);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new Size(132, 32);
            this.dtFrom.TabIndex = 2;
            this.dtFrom.ValueChanged += new EventHandler(this.dtFrom_ValueChanged);
            //
            // label3
            //
            this.label3.Anchor = AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri Light", 10F);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(671, 142);
            this.label3.Name = "label3";
            this.label3.Size = new Size(52, 17);
            this.label3.TabIndex = 122;
            this.label3.Text = "To Date";
            //
            // dtTo
            //
            this.dtTo.Anchor = AnchorStyles.Top;
            this.dtTo.CustomFormat = "dd/MM/yyyy";
            this.dtTo.Font = new Font("Calibri Light", 15F);
            this.dtTo.Format = DateTimePickerFormat.Custom;
            this.dtTo.Location = new Point(674, 162);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new Size(132, 32);
            this.dtTo.TabIndex = 3;
            this.dtTo.ValueChanged += new EventHandler(this.dtTo_ValueChanged);
            //
            // label4
            //
            this.label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri Light", 15F);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(34, 573);
            this.label4.Name = "label4";
            this.label4.Size = new Size(128, 24);
            this.label4.TabIndex = 123;
            this.label4.Text = "Total Records :";
            //
            // lblTotalRecords
            //
            this.lblTotalRecords.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTotalRecords.AutoSize = true;
            this.lblTotalRecords.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalRecords.ForeColor = Color.Black;
            this.lblTotalRecords.Location = new Point(167, 574);
            this.lblTotalRecords.Name = "lblTotalRecords";
            this.lblTotalRecords.Size = new Size(21, 24);
            this.lblTotalRecords.TabIndex = 124;
            this.lblTotalRecords.Text = "0";
            //
            // label6
            //
            this.label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Calibri Light", 15F);
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(291, 573);
            this.label6.Name = "label6";
            this.label6.Size = new Size(95, 24);
            this.label6.TabIndex = 125;
            this.label6.Text = "Total Sale :";
            //
            // label7
            //
            this.label7.Anchor = AnchorStyles.Top;
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Calibri Light", 10F);
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(12, 141);
            this.label7.Name = "label7";
            this.label7.Size = new Size(180, 17);
            this.label7.TabIndex = 128;
            this.label7.Text = "Search Invoice No or Customer";
            //
            // txtSearch
            //
            this.txtSearch.Anchor = AnchorStyles.Top;
            this.txtSearch.Font = new Font("Calibri Light", 15F);
            this.txtSearch.Location = new Point(15, 161);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(492, 32);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            //
            // lblTotalSale
            //
            this.lblTotalSale.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTotalSale.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalSale.ForeColor = Color.Black;
            this.lblTotalSale.Location = new Point(398, 573);
            this.lblTotalSale.Name = "lblTotalSale";
            this.lblTotalSale.Size = new Size(120, 24);
            this.lblTotalSale.TabIndex = 130;
            this.lblTotalSale.Text = "0";
            //
            // header
            //
            this.header.Anchor = AnchorStyles.None;
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(570, 0);
            this.header.Name = "header";
            this.header.Size = new Size(70, 34);
            this.header.TabIndex = 92;
            this.header.Text = "Sales";
            //
            // AlISales
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1242, 606);
            this.Controls.Add(this.lblTotalSale);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblTotalRecords);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgSales);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AlISales";
            this.Text = "AlIProducts";
            this.FormClosing += new FormClosingEventHandler(this.AlISales_FormClosing);
            this.Load += new EventHandler(this.AlISales_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCancel)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnAdd;
        /// <summary>
        /// Public, unlike the other controls, so code outside this form can reach the sales grid.
        /// </summary>
        public DataGridView dgSales;
        private ToolTip toolTip1;
        private Button btnExport;
        private Button btnPrint;
        private Label label2;
        private Panel panel3;
        private Label lblClose;
        private PictureBox pictureBoxCancel;
        private Timer getDataFromSettingTimer;
        private Label label1;
        private DateTimePicker dtFrom;
        private Label label3;
        private DateTimePicker dtTo;
        private Label label4;
        private Label lblTotalRecords;
        private Label label6;
        private Label label7;
        private TextBox txtSearch;
        private Label lblTotalSale;
        private Label header;
    }
}
