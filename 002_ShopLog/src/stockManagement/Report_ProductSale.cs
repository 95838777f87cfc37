/*
 * Shows a per-product sales report for a chosen date range, search text and view mode, and can
 * export it to Excel or print it. Changing the dates, search text or view mode calls
 * LoadProductSales, which builds one SQL query, binds the result to the grid and then calls
 * FormatGrid to set headers and number formats. The export button checks the storage folder
 * setting, probes it with a test write, and writes a time-stamped .xlsx file into a
 * ShopLog-Exports subfolder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using Melvalix.Core;

namespace stockManagement
{
    public class Report_ProductSale : Form
    {
        public DataGridView dgProductSales;
        private Button btnExport;
        private Button btnPrint;
        private Label label2;
        private DateTimePicker dtpTo;
        private Label label5;
        private DateTimePicker dtpFrom;
        private TextBox txtSearch;
        private Label label7;
        /// <summary>
        /// The selected item text picks the query variant in LoadProductSales, so it must match the
        /// literals compared there.
        /// </summary>
        public ComboBox cmbView;
        private Label label1;
        /// <summary>
        /// Dispose only disposes this when it is not null.
        /// </summary>
        private IContainer components = null;

        public Report_ProductSale()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets the text of controls created there.
            ApplyLanguage();
        }

        // Localizes the static labels/buttons. The DataGridView grid
        // headers (set in FormatGrid from C#) are localized there too.
        private void ApplyLanguage()
        {
            // The designer text is already English, so only other languages need replacing.
            if (AppLanguage.IsEnglish) return;

            btnExport.Text = AppLanguage.T("Export Excel");
            label2.Text = AppLanguage.T("To Date");
            label5.Text = AppLanguage.T("From Date");
            label7.Text = AppLanguage.T("Search Product");
            label1.Text = AppLanguage.T("View");
        }

        private void ProductSalesReport_Load(object sender, EventArgs e)
        {
            // Each of these assignments can raise its ValueChanged or SelectedIndexChanged
            // handler, so the report may be queried more than once while loading. The final call
            // below still loads the grid if none of them fired.
            dtpFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtpTo.Value = DateTime.Today;

            if (cmbView.SelectedIndex == -1)
                cmbView.SelectedIndex = 0;

            LoadProductSales();
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            // While From is after To, the query is skipped and the grid keeps its last results.
            if (dtpFrom.Value.Date <= dtpTo.Value.Date)
                LoadProductSales();
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            if (dtpFrom.Value.Date <= dtpTo.Value.Date)
                LoadProductSales();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadProductSales();
        }

        private void cmbView_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadProductSales();
        }

        private void LoadProductSales()
        {
            try
            {
                DateTime fromDate = dtpFrom.Value.Date;
                DateTime toDate = dtpTo.Value.Date;

                // The ValueChanged handlers check this too, but text or view changes reach here
                // without that check.
                if (fromDate > toDate)
                    return;

                string viewMode =
                    cmbView.SelectedItem == null
                        ? "All Products"
                        : cmbView.SelectedItem.ToString();

                string searchText = txtSearch.Text.Trim();

                // A new connection is opened for each query and closed when the using block ends.
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    con.Open();

                    // The date filter sits inside each SUM's CASE and not in WHERE, so the LEFT
                    // JOINs keep every product. Products with no sales in the range get 0 instead
                    // of being dropped. The range is half-open, up to but not including the day
                    // after @ToDate, so a sale late on the To day still counts. AvgSalePrice is
                    // SalesAmount divided by QtySold, forced to 0 when QtySold is 0 to avoid
                    // dividing by zero; for example, 3 units totalling 150 give 50. An empty
                    // @Search matches all products. Otherwise it is a substring match on name or
                    // barcode, where % and _ act as LIKE wildcards.
                    string sql = @"
SELECT
    P.ProductId,
    P.ProductName,

    ISNULL(SUM(
        CASE
            WHEN SM.SaleDate >= @FromDate
             AND SM.SaleDate < DATEADD(day, 1, @ToDate)
            THEN SD.Quantity
            ELSE 0
        END
    ), 0) AS QtySold,

    ISNULL(SUM(
        CASE
            WHEN SM.SaleDate >= @FromDate
             AND SM.SaleDate < DATEADD(day, 1, @ToDate)
            THEN SD.TotalAmount
            ELSE 0
        END
    ), 0) AS SalesAmount,

    CASE
        WHEN ISNULL(SUM(
            CASE
                WHEN SM.SaleDate >= @FromDate
                 AND SM.SaleDate < DATEADD(day, 1, @ToDate)
                THEN SD.Quantity
                ELSE 0
            END
        ), 0) = 0
        THEN 0

        ELSE
            ISNULL(SUM(
                CASE
                    WHEN SM.SaleDate >= @FromDate
                     AND SM.SaleDate < DATEADD(day, 1, @ToDate)
                    THEN SD.TotalAmount
                    ELSE 0
                END
            ), 0)
            /
            ISNULL(SUM(
                CASE
                    WHEN SM.SaleDate >= @FromDate
                     AND SM.SaleDate < DATEADD(day, 1, @ToDate)
                    THEN SD.Quantity
                    ELSE 0
                END
            ), 0)
    END AS AvgSalePrice

FROM Products P

LEFT JOIN SaleDetails SD
    ON P.ProductId = SD.ProductId

LEFT JOIN SaleMaster SM
    ON SD.SaleId = SM.SaleId

WHERE
    (
        @Search = ''
        OR P.ProductName LIKE '%' + @Search + '%'
        OR P.Barcode LIKE '%' + @Search + '%'
    )

GROUP BY
    P.ProductId,
    P.ProductName
";

                    // HAVING must follow GROUP BY and come before ORDER BY, so it is appended
                    // before the ordering below. It keeps products with zero quantity in the
                    // range, including ones that sold outside it.
                    if (viewMode == "Never Sold")
                    {
                        sql += @"
HAVING
    ISNULL(SUM(
        CASE
            WHEN SM.SaleDate >= @FromDate
             AND SM.SaleDate < DATEADD(day, 1, @ToDate)
            THEN SD.Quantity
            ELSE 0
        END
    ), 0) = 0
";
                    }

                    // Ties in quantity fall back to product name, so the order is stable between
                    // reloads.
                    if (viewMode == "Most Sold")
                    {
                        sql += @"
ORDER BY
    QtySold DESC,
    P.ProductName ASC";
                    }
                    else if (viewMode == "Slow Moving")
                    {
                        sql += @"
ORDER BY
    QtySold ASC,
    P.ProductName ASC";
                    }
                    else if (viewMode == "Never Sold")
                    {
                        sql += @"
ORDER BY
    P.ProductName ASC";
                    }
                    else
                    {
                        sql += @"
ORDER BY
    P.ProductName ASC";
                    }

                    using (SqlCommand cmd = new SqlCommand(sql, con))
                    {
                        cmd.Parameters.AddWithValue("@FromDate", fromDate);
                        cmd.Parameters.AddWithValue("@ToDate", toDate);
                        cmd.Parameters.AddWithValue("@Search", searchText);

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            // The grid's columns are generated from the table, so their names are
                            // the SQL column aliases.
                            dgProductSales.DataSource = dt;
                        }
                    }
                }

                // Runs after binding, because the columns it formats only exist once the grid has
                // a data source.
                FormatGrid();
            }
            catch (Exception ex)
            {
                // On failure the grid keeps whatever it showed before.
                MessageBox.Show(
                    ex.Message,
                    AppLanguage.T("Report Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void FormatGrid()
        {
            // Returns early when nothing has been bound yet; otherwise the column lookups below
            // would find nothing.
            if (dgProductSales.Columns.Count == 0)
                return;

            dgProductSales.Columns["ProductId"].Visible = false;

            dgProductSales.Columns["ProductName"].HeaderText = AppLanguage.T("Product");
            dgProductSales.Columns["QtySold"].HeaderText = AppLanguage.T("Qty Sold");
            dgProductSales.Columns["SalesAmount"].HeaderText = AppLanguage.T("Sales Amount");
            dgProductSales.Columns["AvgSalePrice"].HeaderText = AppLanguage.T("Avg. Sale Price");

            // "0.##" drops trailing zeros, so 3 shows as 3 and 2.5 as 2.5.
            dgProductSales.Columns["QtySold"].DefaultCellStyle.Format = "0.##";
            dgProductSales.Columns["QtySold"].DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;

            // Shows the rupee sign with thousands separators, so 1234.5 shows as ₹1,234.50.
            dgProductSales.Columns["SalesAmount"].DefaultCellStyle.Format = "₹#,##0.00";
            dgProductSales.Columns["SalesAmount"].DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;

            dgProductSales.Columns["AvgSalePrice"].DefaultCellStyle.Format = "₹#,##0.00";
            dgProductSales.Columns["AvgSalePrice"].DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;

            dgProductSales.Columns["ProductName"].AutoSizeMode =
                DataGridViewAutoSizeColumnMode.Fill;

            dgProductSales.Columns["QtySold"].Width = 100;
            dgProductSales.Columns["SalesAmount"].Width = 130;
            dgProductSales.Columns["AvgSalePrice"].Width = 130;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // A missing setting is treated the same as an empty one.
            string storagePath = (stockManagement.Properties.Settings.Default.StorageLocation ?? "").Trim();
            if (storagePath == "")
            {
                MessageBox.Show(AppLanguage.T("Please Choose Storage Location From Setting"));
                return;
            }

            // AllowUserToAddRows is false, so this counts only data rows.
            if (dgProductSales.Rows.Count == 0)
            {
                MessageBox.Show(AppLanguage.T("No records available to export."));
                return;
            }

            // Trailing separators are removed so the folder path in the messages and in
            // Path.Combine is consistent.
            storagePath = storagePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            try
            {
                if (!Directory.Exists(storagePath))
                {
                    MessageBox.Show(AppLanguage.T("The selected storage folder no longer exists.\n\nPlease choose the storage location again from Settings."),
                        AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Writing and deleting a small file shows whether the folder accepts writes before
                // any export work starts. A permission problem lands in the catch below with the
                // folder path shown.
                string testFile = Path.Combine(storagePath, "~shoplog_write_test.tmp");
                File.WriteAllText(testFile, "test");
                File.Delete(testFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(AppLanguage.T("ShopLog cannot write to the selected storage folder:\n\n{0}\n\n{1}\n\nPlease choose a different storage location from Settings, or fix the folder's permissions."), storagePath, ex.Message),
                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string exportsFolder = Path.Combine(storagePath, "ShopLog-Exports");

            try
            {
                if (!Directory.Exists(exportsFolder))
                    Directory.CreateDirectory(exportsFolder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(AppLanguage.T("ShopLog could not create the Exports folder inside the selected storage location:\n\n{0}"), ex.Message),
                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The timestamp goes down to the second, so exports made in different seconds do not
            // overwrite each other.
            string fileName = Path.Combine(
                exportsFolder,
                "ProductSaleReport_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx");

            // Disabled during the export so a second click cannot start another write, and
            // re-enabled in finally even if the export throws.
            btnExport.Enabled = false;
            try
            {
                XlsxWriter.ExportGrid(dgProductSales, "Product_Sale_Report", fileName);
                MessageBox.Show(string.Format(AppLanguage.T("Done.\n\nView ExcelSheet in '{0}' Directory."), exportsFolder),
                    AppLanguage.T("Product Sale Report"));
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

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Passes the report title and the grid as currently filtered and sorted.
            GridPrint.Show("Product Sale Report", dgProductSales);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires every event handler used above. The view
        /// combo is a DropDownList, so its text can only be one of the four listed items, which are
        /// the values LoadProductSales compares against.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dgProductSales = new DataGridView();
            btnExport = new Button();
            btnPrint = new Button();
            label2 = new Label();
            dtpTo = new DateTimePicker();
            label5 = new Label();
            dtpFrom = new DateTimePicker();
            txtSearch = new TextBox();
            label7 = new Label();
            cmbView = new ComboBox();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgProductSales).BeginInit();
            SuspendLayout();
            
            dgProductSales.AllowUserToAddRows = false;
            dgProductSales.AllowUserToDeleteRows = false;
            dgProductSales.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgProductSales.BackgroundColor = Color.White;
            dgProductSales.BorderStyle = BorderStyle.None;
            dgProductSales.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgProductSales.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgProductSales.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgProductSales.ColumnHeadersHeight = 46;
            dgProductSales.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgProductSales.Cursor = Cursors.Hand;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(255, 243, 230);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgProductSales.DefaultCellStyle = dataGridViewCellStyle2;
            dgProductSales.EnableHeadersVisualStyles = false;
            dgProductSales.GridColor = Color.FromArgb(231, 233, 236);
            dgProductSales.Location = new Point(21, 89);
            dgProductSales.Name = "dgProductSales";
            dgProductSales.ReadOnly = true;
            dgProductSales.RowHeadersVisible = false;
            dgProductSales.RowHeadersWidth = 20;
            dgProductSales.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgProductSales.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 11F);
            dgProductSales.RowTemplate.DividerHeight = 1;
            dgProductSales.RowTemplate.Height = 42;
            dgProductSales.RowTemplate.Resizable = DataGridViewTriState.False;
            dgProductSales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgProductSales.Size = new Size(997, 479);
            dgProductSales.TabIndex = 5;
          
            
            btnExport.Anchor = AnchorStyles.Top;
            btnExport.BackColor = Color.FromArgb(90, 98, 108);
            btnExport.Cursor = Cursors.Hand;
            btnExport.FlatAppearance.BorderSize = 0;
            btnExport.FlatAppearance.MouseDownBackColor = Color.FromArgb(24, 115, 204);
            btnExport.FlatAppearance.MouseOverBackColor = Color.FromArgb(27, 130, 230);
            btnExport.FlatStyle = FlatStyle.Flat;
            btnExport.Font = new Font("Calibri Light", 15F);
            btnExport.ForeColor = Color.White;
            btnExport.Image = Properties.Resources.excel_white;
            btnExport.ImageAlign = ContentAlignment.MiddleLeft;
            btnExport.Location = new Point(759, 34);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(150, 31);
            btnExport.TabIndex = 4;
            btnExport.Text = "Export Excel";
            btnExport.TextAlign = ContentAlignment.MiddleRight;
            btnExport.UseVisualStyleBackColor = false;
            btnExport.Click += btnExport_Click;
           
            btnPrint.Anchor = AnchorStyles.Top;
            btnPrint.BackColor = Color.FromArgb(90, 98, 108);
            btnPrint.Cursor = Cursors.Hand;
            btnPrint.FlatAppearance.BorderSize = 0;
            btnPrint.FlatAppearance.MouseDownBackColor = Color.FromArgb(24, 115, 204);
            btnPrint.FlatAppearance.MouseOverBackColor = Color.FromArgb(27, 130, 230);
            btnPrint.FlatStyle = FlatStyle.Flat;
            btnPrint.Font = new Font("Calibri Light", 15F);
            btnPrint.ForeColor = Color.White;
            btnPrint.Image = Properties.Resources.print_white_24;
            btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            btnPrint.Location = new Point(917, 34);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(100, 31);
            btnPrint.TabIndex = 90;
            btnPrint.Text = "Print";
            btnPrint.TextAlign = ContentAlignment.MiddleRight;
            btnPrint.UseVisualStyleBackColor = false;
            btnPrint.Click += btnPrint_Click;
            
            
            label2.Anchor = AnchorStyles.Top;
            label2.AutoSize = true;
            label2.Font = new Font("Calibri Light", 10F);
            label2.ForeColor = Color.Black;
            label2.Location = new Point(569, 14);
            label2.Name = "label2";
            label2.Size = new Size(52, 17);
            label2.TabIndex = 140;
            label2.Text = "To Date";
            
            dtpTo.Anchor = AnchorStyles.Top;
            dtpTo.CustomFormat = "dd/MM/yyyy";
            dtpTo.Font = new Font("Calibri Light", 15F);
            dtpTo.Format = DateTimePickerFormat.Custom;
            dtpTo.Location = new Point(464, 34);
            dtpTo.Name = "dtpTo";
            dtpTo.Size = new Size(132, 32);
            dtpTo.TabIndex = 2;
            dtpTo.ValueChanged += dtpTo_ValueChanged;
            
            label5.Anchor = AnchorStyles.Top;
            label5.AutoSize = true;
            label5.Font = new Font("Calibri Light", 10F);
            label5.ForeColor = Color.Black;
            label5.Location = new Point(428, 14);
            label5.Name = "label5";
            label5.Size = new Size(68, 17);
            label5.TabIndex = 138;
            label5.Text = "From Date";
            
            dtpFrom.Anchor = AnchorStyles.Top;
            dtpFrom.CustomFormat = "dd/MM/yyyy";
            dtpFrom.Font = new Font("Calibri Light", 15F);
            dtpFrom.Format = DateTimePickerFormat.Custom;
            dtpFrom.Location = new Point(323, 34);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.Size = new Size(132, 32);
            dtpFrom.TabIndex = 1;
            dtpFrom.ValueChanged += dtpFrom_ValueChanged;
            
            txtSearch.Anchor = AnchorStyles.Top;
            txtSearch.Font = new Font("Calibri Light", 15F);
            txtSearch.Location = new Point(21, 34);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(292, 32);
            txtSearch.TabIndex = 0;
            txtSearch.TextChanged += txtSearch_TextChanged;
            
            label7.Anchor = AnchorStyles.Top;
            label7.AutoSize = true;
            label7.Font = new Font("Calibri Light", 10F);
            label7.ForeColor = Color.Black;
            label7.Location = new Point(18, 14);
            label7.Name = "label7";
            label7.Size = new Size(93, 17);
            label7.TabIndex = 142;
            label7.Text = "Search Product";
            
            cmbView.Anchor = AnchorStyles.Top;
            cmbView.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbView.Font = new Font("Calibri Light", 15F);
            cmbView.FormattingEnabled = true;
            cmbView.Items.AddRange(new object[] { "All Products", "Most Sold", "Slow Moving", "Never Sold" });
            cmbView.Location = new Point(612, 34);
            cmbView.Name = "cmbView";
            cmbView.Size = new Size(133, 32);
            cmbView.TabIndex = 3;
            cmbView.SelectedIndexChanged += cmbView_SelectedIndexChanged;
            
            label1.Anchor = AnchorStyles.Top;
            label1.AutoSize = true;
            label1.Font = new Font("Calibri Light", 10F);
            label1.ForeColor = Color.Black;
            label1.Location = new Point(717, 13);
            label1.Name = "label1";
            label1.Size = new Size(36, 17);
            label1.TabIndex = 145;
            label1.Text = "View";
            
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(245, 246, 248);
            ClientSize = new Size(1043, 579);
            Controls.Add(label1);
            Controls.Add(cmbView);
            Controls.Add(txtSearch);
            Controls.Add(label7);
            Controls.Add(btnExport);
            Controls.Add(btnPrint);
            Controls.Add(label2);
            Controls.Add(dtpTo);
            Controls.Add(label5);
            Controls.Add(dtpFrom);
            Controls.Add(dgProductSales);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Report_ProductSale";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Report_ProductSale";
            Load += ProductSalesReport_Load;
            ((System.ComponentModel.ISupportInitialize)dgProductSales).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
