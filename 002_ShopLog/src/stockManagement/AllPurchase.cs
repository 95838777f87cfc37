/*
 * A borderless WinForms window lists purchases joined to their supplier names, filtered by a
 * search text and an inclusive date range, and shows the row count and the sum of net amounts. The
 * load event, the search box and both date pickers all call fillgrid, which queries the database
 * again and reformats the grid columns each time. A timer polls a shared settings flag so other
 * code can ask for a refresh, and closing the form stops the timer and clears the flag.
 * Double-clicking a row opens the edit dialog, and the action it returns can lead on to a supplier
 * payment or a new purchase before the list reloads. Export writes the grid to a timestamped xlsx
 * file in a subfolder of the configured storage location, after checking that the location exists
 * and is writable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.IO;
using System.Globalization;
using Melvalix.Core;



namespace stockManagement
{
    public class AllPurchase : Form
    {
        private ToolTip toolTip1;
        private Label lblClose;
        private PictureBox pictureBoxCancel;
        private TextBox txtSearch;
        private Panel panel3;
        private Button btnExport;
        private Button btnPrint;
        private Button btnAdd;
        private Label label2;
        /// <summary>
        /// Bound to a fresh DataTable on every fillgrid call, so its columns are regenerated each
        /// time and must be styled again.
        /// </summary>
        public DataGridView dgPurchase;

        /// <summary>
        /// Polls Settings.Default.datagridreadytorefresh; no Interval is set, so the WinForms
        /// default of 100 ms applies.
        /// </summary>
        private Timer getDataFromSettingTimer;
        private Label label1;

        /// <summary>
        /// Stays true until AllPurchase_Load has set both pickers, so those assignments don't each
        /// start a query of their own.
        /// </summary>
        private bool IsLoading = true;
        private Label label3;
        private DateTimePicker dtTo;
        private Label label4;
        private DateTimePicker dtFrom;
        private Label lblTotalPurchase;
        private Label label6;
        private Label lblTotalRecords;
        private Label label5;
        private Label header;

        /// <summary>
        /// Owns the tooltip and the timer, which Dispose releases through it.
        /// </summary>
        private IContainer components = null;

        public AllPurchase()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // English keeps the texts set in InitializeComponent; any other language replaces each
            // one through AppLanguage.T.
            if (AppLanguage.IsEnglish) return;

            header.Text = AppLanguage.T("Purchases");
            btnAdd.Text = AppLanguage.T("ADD PURCHASE");
            btnExport.Text = AppLanguage.T("EXPORT EXCEL");
            label1.Text = AppLanguage.T("Search Purchase No or Supplier");
            label2.Text = AppLanguage.T("* Click on purchase in following table to edit its details");
            label4.Text = AppLanguage.T("From Date");
            label3.Text = AppLanguage.T("To Date");
            label5.Text = AppLanguage.T("Total Records :");
            label6.Text = AppLanguage.T("Total Purchase :");
        }

        private void AllPurchase_Load(object sender, EventArgs e)
        {
            // Both pickers start at today, so the first list holds only today's purchases.
            dtFrom.Value = DateTime.Today;
            dtTo.Value = DateTime.Today;

            IsLoading = false;
            // IsLoading is cleared first, so later picker changes refresh the grid; this call does
            // the one initial load.
            fillgrid();
            getDataFromSettingTimer.Start();
        }

        public void fillgrid()
        {
            try
            {
                SqlConnection sqlCon = new SqlConnection(ConnectionHelper.GetConnectionString());

                // The search is wrapped in % on both sides, so it matches anywhere in the purchase
                // number or the supplier name, and empty text matches every non-null value. CAST
                // to DATE drops the time, so with From and To on the same day a purchase at 18:30
                // that day is still included. If From is later than To, BETWEEN returns no rows.
                string query = @"
SELECT 
    PM.PurchaseId,
    PM.PurchaseNo,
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
(
    PM.PurchaseNo LIKE @Search
    OR S.SupplierName LIKE @Search
)
AND
CAST(PM.PurchaseDate AS DATE)
BETWEEN @FromDate AND @ToDate
ORDER BY PM.PurchaseId DESC";

                // Fill opens the closed connection for the query and closes it again afterwards.
                SqlDataAdapter da = new SqlDataAdapter(query, sqlCon);

                da.SelectCommand.Parameters.AddWithValue(
                    "@Search",
                    "%" + txtSearch.Text.Trim() + "%"
                );

                da.SelectCommand.Parameters.AddWithValue(
                    "@FromDate",
                    dtFrom.Value.Date
                );

                da.SelectCommand.Parameters.AddWithValue(
                    "@ToDate",
                    dtTo.Value.Date
                );

                DataTable dt = new DataTable();

                da.Fill(dt);

                dgPurchase.DataSource = dt;

                lblTotalRecords.Text = dt.Rows.Count.ToString();

                // Sums NetAmount over the returned rows, e.g. 1200.50 + 799.50 gives 2000 and
                // shows as "2,000.00" under a culture that groups with commas; a DBNull amount
                // makes Convert.ToDecimal throw, which the catch below reports.
                decimal total = 0;

                foreach(DataRow row in dt.Rows)
                {
                    total += Convert.ToDecimal(
                        row["NetAmount"]
                    );
                }

                lblTotalPurchase.Text =
                    total.ToString("N2");

                dgPurchase.RowHeadersVisible = false;
                dgPurchase.SelectionMode =
                    DataGridViewSelectionMode.FullRowSelect;

                dgPurchase.MultiSelect = false;

                dgPurchase.AutoSizeColumnsMode =
                    DataGridViewAutoSizeColumnsMode.Fill;

                // These names must match the aliases in the SELECT; a missing name gives a null
                // column and a NullReferenceException.
                dgPurchase.Columns["PurchaseId"].Visible = false;

                dgPurchase.Columns["PurchaseNo"].HeaderText =
                    AppLanguage.T("Purchase No.");
                dgPurchase.Columns["PurchaseDate"].HeaderText =
                    AppLanguage.T("Date");
                dgPurchase.Columns["PurchaseDate"].DefaultCellStyle.Format =
                    "dd-MM-yyyy";
                dgPurchase.Columns["SupplierName"].HeaderText =
                    AppLanguage.T("Supplier");
                dgPurchase.Columns["PaymentMode"].HeaderText =
                    AppLanguage.T("Payment");
                dgPurchase.Columns["NetAmount"].HeaderText =
                    AppLanguage.T("Amount");
                dgPurchase.Columns["PaidAmount"].HeaderText =
                    AppLanguage.T("Paid");
                dgPurchase.Columns["BalanceAmount"].HeaderText =
                    AppLanguage.T("Balance");

                dgPurchase.Columns["NetAmount"]
                    .DefaultCellStyle.Format = "N2";

                dgPurchase.Columns["PaidAmount"]
                    .DefaultCellStyle.Format = "N2";

                dgPurchase.Columns["BalanceAmount"]
                    .DefaultCellStyle.Format = "N2";

                dgPurchase.Columns["NetAmount"]
                    .DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleRight;

                dgPurchase.Columns["PaidAmount"]
                    .DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleRight;

                dgPurchase.Columns["BalanceAmount"]
                    .DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleRight;

                dgPurchase.Columns["PurchaseDate"]
                    .DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleCenter;
            }
            catch(Exception ex)
            {
                // Any failure from the connection, the query or the column setup only shows its
                // message, and the form stays open.
                MessageBox.Show(ex.Message);
            }
        }

        private void pictureBoxCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Runs a full database query on every keystroke.
            fillgrid();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // A null setting becomes empty, and whitespace-only text is empty after Trim, so both
            // reach the prompt below.
            String parentDirectory = stockManagement.Properties.Settings.Default.StorageLocation ?? "";
            parentDirectory = parentDirectory.Trim();

            if (parentDirectory == "")
            {
                MessageBox.Show(AppLanguage.T("Please Choose Storage Location From Setting"));
                return;
            }

            // Strip any trailing separators so Path.Combine doesn't produce
            // a double-slash path like "C:\Foo\\Bar".
            if (Path.GetPathRoot(parentDirectory) != parentDirectory) parentDirectory = parentDirectory.TrimEnd('\\', '/'); // a drive's root keeps its separator

            // The storage location must already exist - we never create it
            // automatically. The only thing ShopLog creates itself is the
            // fixed "Exports" subfolder below, because that name is known
            // to the app while a folder the user picked is not.
            try
            {
                if (!Directory.Exists(parentDirectory))
                {
                    MessageBox.Show(
                        AppLanguage.T("The selected storage folder no longer exists.\n\nPlease choose the storage location again from Settings."),
                        AppLanguage.T("Export Failed"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // Confirm the folder is actually writable (a stale/read-only
                // network share can still "exist" but reject writes).
                string probe = Path.Combine(parentDirectory, "~shoplog_write_test.tmp");
                // Writing and then deleting a small file proves write access; if either step
                // throws, the catch reports the folder and the error text.
                File.WriteAllText(probe, "test");
                File.Delete(probe);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(
                        AppLanguage.T("ShopLog cannot write to the selected storage folder:\n\n{0}\n\n{1}\n\nPlease choose a different storage location from Settings, or fix the folder's permissions."),
                        parentDirectory, ex.Message),
                    AppLanguage.T("Export Failed"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            string directory = Path.Combine(parentDirectory, "ShopLog-Exports");

            try
            {
                // Only the fixed ShopLog-Exports subfolder is ever created.
                if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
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

            // Blocks a second click while the export runs; finally turns the button back on
            // whether or not the export succeeds.
            btnExport.Enabled = false;

            // Hyphens replace colons in the time, since colons are not allowed in Windows file
            // names; two exports within the same second get the same name.
            string newFileName = Path.Combine(directory,
                "PurchaseList_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx");

            try
            {
                // Exports the grid as it stands, so only rows that pass the current search and
                // date filters are written.
                XlsxWriter.ExportGrid(dgPurchase, "Exported_from_ShopLog", newFileName);
                MessageBox.Show(string.Format(AppLanguage.T("Done.\n\nView ExcelSheet in '{0}' Directory."), directory));
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(AppLanguage.T("Could not export to Excel.\n\nFile: {0}\n\n{1}"), newFileName, ex.Message),
                    AppLanguage.T("Export Failed"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                btnExport.Enabled = true;
            }
        }

        private void getDataFromSettingTimer_Tick(object sender, EventArgs e)
        {
            // A flag of 1 means a refresh was asked for; resetting it to 0 after one refill stops
            // each later tick from querying again.
            if (stockManagement.Properties.Settings.Default.datagridreadytorefresh == 1)
            {
                fillgrid();
                stockManagement.Properties.Settings.Default.datagridreadytorefresh = 0;
            }
        }

        private void dgPurchase_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dgPurchase.HitTest(e.X, e.Y);

            // HitTest gives a negative row index for the header or empty space below the rows, and
            // those are ignored.
            if (hit.RowIndex < 0)
                return;

            // Reads the hidden PurchaseId column, which fillgrid keeps in the grid but does not
            // show.
            object purchaseIdValue =
                dgPurchase.Rows[hit.RowIndex].Cells["PurchaseId"].Value;

            if (purchaseIdValue == null || purchaseIdValue == DBNull.Value)
                return;

            int purchaseId = Convert.ToInt32(purchaseIdValue);

            PurchaseEditAction action = PurchaseEditAction.None;

            using (addEditPurchase frm = new addEditPurchase())
            {
                frm.IsEdit = true;
                frm.PurchaseId = purchaseId;

                frm.ShowDialog();

                // RequestedAction is read inside the using block, before the dialog is disposed.
                action = frm.RequestedAction;
            }

            if (action == PurchaseEditAction.MakePayment)
            {
                // Get supplier of the same purchase.
                int supplierId = 0;

                // The supplier comes from the database by purchase id instead of from the grid;
                // supplierId stays 0 when no row is found.
                using (SqlConnection sqlCon = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string q =
@"
SELECT SupplierId
FROM PurchaseMaster
WHERE PurchaseId = @PurchaseId";

                    using (SqlCommand cmd = new SqlCommand(q, sqlCon))
                    {
                        cmd.Parameters.AddWithValue("@PurchaseId", purchaseId);

                        sqlCon.Open();

                        object result = cmd.ExecuteScalar();

                        if (result != null && result != DBNull.Value)
                        {
                            supplierId = Convert.ToInt32(result);
                        }
                    }
                }

                // With no supplier found, the payment dialog is skipped and the grid is not
                // refreshed.
                if (supplierId > 0)
                {
                    using (SupplierPayment frm = new SupplierPayment())
                    {
                        frm.PreselectedSupplierId = supplierId;

                        // A grey overlay is shown behind the modal payment dialog.
                        GrayEffectForm gray = new GrayEffectForm();
                        gray.Opacity = 0;
                        gray.Show();

                        for (int i = 0; i < 10; i++)
                        {
                            // Builds "0.0" through "0.9", e.g. i = 3 gives 0.3; InvariantCulture
                            // keeps the dot as the decimal separator in cultures that use a comma.
                            gray.Opacity =
                                Convert.ToDouble("0." + i.ToString(), CultureInfo.InvariantCulture);
                        }

                        frm.ShowDialog();
                    }

                    fillgrid();
                }
            }
            else if (action == PurchaseEditAction.CreateNewPurchase)
            {
                using (addEditPurchase frm = new addEditPurchase())
                {
                    frm.IsEdit = false;
                    frm.ShowDialog();
                }

                fillgrid();
            }
            else
            {
                // Any other action, None included, just reloads the list to show the edits.
                fillgrid();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Opens without a modal wait and returns at once, so this handler does not reload the
            // grid.
            addEditPurchase frm = new addEditPurchase();
            frm.Show();
        }

        private void AllPurchase_FormClosing(object sender, FormClosingEventArgs e)
        {
            getDataFromSettingTimer.Stop();

            // Clearing the flag keeps a request left pending at close from making the next
            // AllPurchase instance refill again after its first load.
            stockManagement.Properties.Settings.Default.datagridreadytorefresh = 0;
        }

        private void dtFrom_ValueChanged(object sender, EventArgs e)
        {
            // Skipped while IsLoading is true, i.e. before AllPurchase_Load has finished setting
            // the dates.
            if (IsLoading) return;
            fillgrid();
        }

        private void dtTo_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            fillgrid();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints the grid as currently filtered and formatted by fillgrid.
            GridPrint.Show("Purchase List", dgPurchase);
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
        /// Builds the layout and wires the handlers; both lblClose and pictureBoxCancel close the
        /// form, and ApplyLanguage later overrides the English texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.toolTip1 = new ToolTip(this.components);
            this.lblClose = new Label();
            this.pictureBoxCancel = new PictureBox();
            this.txtSearch = new TextBox();
            this.panel3 = new Panel();
            this.btnExport = new Button();
            this.btnPrint = new Button();
            this.btnAdd = new Button();
            this.label2 = new Label();
            this.dgPurchase = new DataGridView();
            this.getDataFromSettingTimer = new Timer(this.components);
            this.label1 = new Label();
            this.label3 = new Label();
            this.dtTo = new DateTimePicker();
            this.label4 = new Label();
            this.dtFrom = new DateTimePicker();
            this.lblTotalPurchase = new Label();
            this.label6 = new Label();
            this.lblTotalRecords = new Label();
            this.label5 = new Label();
            this.header = new Label();
            ((ISupportInitialize)(this.pictureBoxCancel)).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.dgPurchase)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClose
            // 
            this.lblClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblClose.AutoSize = true;
            this.lblClose.BackColor = Color.FromArgb(204, 0, 1);
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.ForeColor = Color.White;
            this.lblClose.Location = new Point(1120, 14);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new Size(33, 31);
            this.lblClose.TabIndex = 51;
            this.lblClose.Text = "X";
            this.toolTip1.SetToolTip(this.lblClose, "Close");
            this.lblClose.Click += new EventHandler(this.pictureBoxCancel_Click);
            // 
            // pictureBoxCancel
            // 
            this.pictureBoxCancel.BackColor = Color.Transparent;
            this.pictureBoxCancel.Cursor = Cursors.Hand;
            this.pictureBoxCancel.Dock = DockStyle.Right;
            this.pictureBoxCancel.Image = stockManagement.Properties.Resources.redTriangle_red;
            this.pictureBoxCancel.Location = new Point(1060, 0);
            this.pictureBoxCancel.Name = "pictureBoxCancel";
            this.pictureBoxCancel.Size = new Size(104, 122);
            this.pictureBoxCancel.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxCancel.TabIndex = 50;
            this.pictureBoxCancel.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxCancel, "Close");
            this.pictureBoxCancel.Click += new EventHandler(this.pictureBoxCancel_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = AnchorStyles.Top;
            this.txtSearch.Font = new Font("Calibri Light", 15F);
            this.txtSearch.Location = new Point(35, 158);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(382, 32);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(52, 58, 64);
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.header);
            this.panel3.Controls.Add(this.btnExport);
            this.panel3.Controls.Add(this.btnPrint);
            this.panel3.Controls.Add(this.lblClose);
            this.panel3.Controls.Add(this.pictureBoxCancel);
            this.panel3.Controls.Add(this.btnAdd);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1166, 124);
            this.panel3.TabIndex = 0;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = Color.White;
            this.btnExport.Cursor = Cursors.Hand;
            this.btnExport.FlatStyle = FlatStyle.Flat;
            this.btnExport.Font = new Font("Calibri Light", 15F);
            this.btnExport.ForeColor = Color.FromArgb(52, 58, 64);
            this.btnExport.Image = stockManagement.Properties.Resources.excel;
            this.btnExport.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnExport.Location = new Point(192, 37);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(172, 78);
            this.btnExport.TabIndex = 52;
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
            this.btnPrint.Image = stockManagement.Properties.Resources.printer;
            this.btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new Point(372, 37);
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
            this.btnAdd.Image = stockManagement.Properties.Resources.add_items;
            this.btnAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new Point(8, 37);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(178, 78);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "ADD PURCHASE";
            this.btnAdd.TextAlign = ContentAlignment.MiddleRight;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri Light", 14.25F);
            this.label2.ForeColor = Color.FromArgb(255, 128, 0);
            this.label2.Location = new Point(717, 167);
            this.label2.Name = "label2";
            this.label2.Size = new Size(418, 23);
            this.label2.TabIndex = 61;
            this.label2.Text = "* Click on customer in following table to edit its details";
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
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.FromArgb(52, 58, 64);
            headerCellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = Color.White;
            headerCellStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            headerCellStyle.SelectionForeColor = Color.White;
            headerCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgPurchase.ColumnHeadersDefaultCellStyle = headerCellStyle;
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
            this.dgPurchase.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.dgPurchase.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(250, 251, 252);
            this.dgPurchase.EnableHeadersVisualStyles = false;
            this.dgPurchase.GridColor = Color.FromArgb(231, 233, 236);
            this.dgPurchase.Location = new Point(35, 208);
            this.dgPurchase.Name = "dgPurchase";
            this.dgPurchase.ReadOnly = true;
            this.dgPurchase.RowHeadersVisible = false;
            this.dgPurchase.RowHeadersWidth = 20;
            this.dgPurchase.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgPurchase.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 11F);
            this.dgPurchase.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgPurchase.RowTemplate.DividerHeight = 1;
            this.dgPurchase.RowTemplate.Height = 42;
            this.dgPurchase.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgPurchase.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgPurchase.Size = new Size(1100, 403);
            this.dgPurchase.TabIndex = 4;
            this.dgPurchase.MouseDoubleClick += new MouseEventHandler(this.dgPurchase_MouseDoubleClick);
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
            this.label1.Location = new Point(32, 138);
            this.label1.Name = "label1";
            this.label1.Size = new Size(182, 17);
            this.label1.TabIndex = 68;
            this.label1.Text = "Search Purchase No or Supplier";
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri Light", 10F);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(570, 138);
            this.label3.Name = "label3";
            this.label3.Size = new Size(52, 17);
            this.label3.TabIndex = 126;
            this.label3.Text = "To Date";
            // 
            // dtTo
            // 
            this.dtTo.Anchor = AnchorStyles.Top;
            this.dtTo.CustomFormat = "dd/MM/yyyy";
            this.dtTo.Font = new Font("Calibri Light", 15F);
            this.dtTo.Format = DateTimePickerFormat.Custom;
            this.dtTo.Location = new Point(573, 158);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new Size(132, 32);
            this.dtTo.TabIndex = 3;
            this.dtTo.ValueChanged += new EventHandler(this.dtTo_ValueChanged);
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri Light", 10F);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(429, 138);
            this.label4.Name = "label4";
            this.label4.Size = new Size(68, 17);
            this.label4.TabIndex = 124;
            this.label4.Text = "From Date";
            // 
            // dtFrom
            // 
            this.dtFrom.Anchor = AnchorStyles.Top;
            this.dtFrom.CustomFormat = "dd/MM/yyyy";
            this.dtFrom.Font = new Font("Calibri Light", 15F);
            this.dtFrom.Format = DateTimePickerFormat.Custom;
            this.dtFrom.Location = new Point(432, 158);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new Size(132, 32);
            this.dtFrom.TabIndex = 2;
            this.dtFrom.ValueChanged += new EventHandler(this.dtFrom_ValueChanged);
            // 
            // lblTotalPurchase
            // 
            this.lblTotalPurchase.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTotalPurchase.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalPurchase.ForeColor = Color.Black;
            this.lblTotalPurchase.Location = new Point(429, 617);
            this.lblTotalPurchase.Name = "lblTotalPurchase";
            this.lblTotalPurchase.Size = new Size(120, 24);
            this.lblTotalPurchase.TabIndex = 134;
            this.lblTotalPurchase.Text = "0";
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Calibri Light", 15F);
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(288, 616);
            this.label6.Name = "label6";
            this.label6.Size = new Size(136, 24);
            this.label6.TabIndex = 133;
            this.label6.Text = "Total Purchase :";
            // 
            // lblTotalRecords
            // 
            this.lblTotalRecords.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTotalRecords.AutoSize = true;
            this.lblTotalRecords.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalRecords.ForeColor = Color.Black;
            this.lblTotalRecords.Location = new Point(164, 617);
            this.lblTotalRecords.Name = "lblTotalRecords";
            this.lblTotalRecords.Size = new Size(21, 24);
            this.lblTotalRecords.TabIndex = 132;
            this.lblTotalRecords.Text = "0";
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri Light", 15F);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(31, 616);
            this.label5.Name = "label5";
            this.label5.Size = new Size(128, 24);
            this.label5.TabIndex = 131;
            this.label5.Text = "Total Records :";
            // 
            // header
            // 
            this.header.Anchor = AnchorStyles.None;
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(536, 0);
            this.header.Name = "header";
            this.header.Size = new Size(116, 34);
            this.header.TabIndex = 92;
            this.header.Text = "Purchases";
            // 
            // AllPurchase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1166, 649);
            this.Controls.Add(this.lblTotalPurchase);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblTotalRecords);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgPurchase);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AllPurchase";
            this.Text = "AllCustomers";
            this.FormClosing += new FormClosingEventHandler(this.AllPurchase_FormClosing);
            this.Load += new EventHandler(this.AllPurchase_Load);
            ((ISupportInitialize)(this.pictureBoxCancel)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)(this.dgPurchase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
