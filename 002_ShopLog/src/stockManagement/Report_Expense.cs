/*
 * Shows a filtered expense report: a detail grid, a category summary grid, a record count and a
 * total. Load sets the default filters and clears the IsLoading guard. After that, each filter
 * control's change event calls FillGrid, which queries the database, formats the detail grid, sums
 * the amounts and passes the table and total to FillSummary. Export checks that the configured
 * storage folder can be written to, then writes both grids into a two-sheet workbook. Print hands
 * the detail grid to a print helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Melvalix.Core;

namespace stockManagement
{
    public class Report_Expense : Form
    {
        public DataGridView dgExpense;
        private DataGridView dgSummary;
        private Label lblSummaryHeader;
        private Panel panel1;
        private Label lblTotalExpense;
        private Label label6;
        private Label lblTotalRecords;
        private Label label4;
        private Button btnExport;
        private Button btnPrint;
        private ComboBox cmbCategory;
        private Label label8;
        private TextBox txtSearch;
        private Label label7;
        private Label label2;
        private DateTimePicker dtTo;
        private Label label5;
        private DateTimePicker dtFrom;
        /// <summary>
        /// Starts true so the change events raised while Load assigns default dates and the
        /// category do not each run a query. Load clears it once, then queries once.
        /// </summary>
        private bool IsLoading = true;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Filter values that line up by index with cmbCategory's items. Index 0 is the blank "all"
        /// value. The query reads from this array by SelectedIndex, not from the combo's displayed
        /// text, so a new category must go at the same position in both lists.
        /// </summary>
        private static readonly string[] CategoryValues = new string[]
        {
            "", "Electricity Bill", "Phone/Internet Bill", "Petrol/Fuel", "Salary", "Salary Advance",
            "Stationery", "Rent", "Maintenance & Repairs", "Other"
        };

        public Report_Expense()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        /// <summary>
        /// Replaces the designer's English captions with translations and does nothing for English.
        /// Only combo item 0 is translated; the filter goes by index, so that change does not
        /// affect the query.
        /// </summary>
        private void ApplyLanguage()
        {
            if (AppLanguage.IsEnglish) return;
            label8.Text = AppLanguage.T("Category");
            label7.Text = AppLanguage.T("Search Description / Employee");
            label5.Text = AppLanguage.T("From Date");
            label2.Text = AppLanguage.T("To Date");
            btnExport.Text = AppLanguage.T("Export Excel");
            lblSummaryHeader.Text = AppLanguage.T("Category-wise Total");
            label4.Text = AppLanguage.T("Total Records :");
            label6.Text = AppLanguage.T("Total Expense :");
            cmbCategory.Items[0] = AppLanguage.T("All Categories");
        }

        private void Report_Expense_Load(object sender, EventArgs e)
        {
            // The range defaults to the first day of the current month through today. On the 17th
            // of a month, for example, it covers the 1st to the 17th.
            dtFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtTo.Value = DateTime.Today;
            cmbCategory.SelectedIndex = 0;
            // Must be cleared before the call, because FillGrid returns at once while IsLoading is
            // true.
            IsLoading = false;
            FillGrid();
        }

        private void FillGrid()
        {
            if (IsLoading) return;
            // Only the date parts are compared, so the pickers' time of day is ignored. On a
            // reversed range the user is warned, and both grids keep their previous contents.
            if (dtFrom.Value.Date > dtTo.Value.Date)
            {
                MessageBox.Show(AppLanguage.T("From Date cannot be greater than To Date."), AppLanguage.T("Invalid Date Range"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // The CAST to DATE makes both bounds inclusive whole days. The LEFT JOIN keeps
                    // expenses with no employee, whose EmployeeName comes back null. An empty
                    // @Category turns the category test off. ISNULL lets null fields take part in
                    // LIKE, so an empty search ('%%') passes every row. Rows come newest first,
                    // with ties broken by the higher id.
                    string sql = @"
SELECT
    X.ExpenseId,
    X.ExpenseDate,
    X.Category,
    E.EmployeeName,
    X.Description,
    X.Amount,
    X.CreatedBy
FROM Expenses X
LEFT JOIN Employees E
    ON X.EmployeeId = E.EmployeeId
WHERE
    CAST(X.ExpenseDate AS DATE)
        BETWEEN @FromDate AND @ToDate
AND
    (@Category = '' OR X.Category = @Category)
AND
(
    ISNULL(X.Description, '') LIKE @Search
    OR X.Category LIKE @Search
    OR ISNULL(E.EmployeeName, '') LIKE @Search
)
ORDER BY X.ExpenseDate DESC, X.ExpenseId DESC";
                    SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
                    adapter.SelectCommand.Parameters.AddWithValue("@FromDate", dtFrom.Value.Date);
                    adapter.SelectCommand.Parameters.AddWithValue("@ToDate", dtTo.Value.Date);
                    // SelectedIndex 0 ("All") or -1 (nothing selected) both give the empty string,
                    // which disables the category filter.
                    adapter.SelectCommand.Parameters.AddWithValue("@Category",
                        cmbCategory.SelectedIndex <= 0 ? "" : CategoryValues[cmbCategory.SelectedIndex]);
                    // Wrapping the trimmed text in % gives a contains match. Characters such as %
                    // or _ typed in the box keep their LIKE meaning.
                    adapter.SelectCommand.Parameters.AddWithValue("@Search", "%" + txtSearch.Text.Trim() + "%");

                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    // Binding generates columns named after the SQL result columns, which is what
                    // the name lookups below rely on. Renaming a selected column means updating
                    // those lookups too.
                    dgExpense.DataSource = dt;

                    dgExpense.Columns["ExpenseId"].Visible = false;

                    dgExpense.Columns["ExpenseDate"].HeaderText = AppLanguage.T("Date");
                    dgExpense.Columns["ExpenseDate"].DefaultCellStyle.Format = "dd-MM-yyyy";
                    dgExpense.Columns["ExpenseDate"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // The grid uses Fill sizing, so these weights are relative shares of the
                    // width, not pixels.
                    dgExpense.Columns["ExpenseDate"].FillWeight = 70;

                    dgExpense.Columns["Category"].HeaderText = AppLanguage.T("Category");
                    dgExpense.Columns["Category"].FillWeight = 100;

                    dgExpense.Columns["EmployeeName"].HeaderText = AppLanguage.T("Employee");
                    dgExpense.Columns["EmployeeName"].FillWeight = 90;

                    dgExpense.Columns["Description"].HeaderText = AppLanguage.T("Description");
                    dgExpense.Columns["Description"].FillWeight = 120;

                    dgExpense.Columns["Amount"].HeaderText = AppLanguage.T("Amount");
                    dgExpense.Columns["Amount"].DefaultCellStyle.Format = "N2";
                    dgExpense.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgExpense.Columns["Amount"].FillWeight = 80;

                    dgExpense.Columns["CreatedBy"].HeaderText = AppLanguage.T("Added By");
                    dgExpense.Columns["CreatedBy"].FillWeight = 70;

                    decimal total = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        total += Convert.ToDecimal(row["Amount"]);
                    }
                    lblTotalRecords.Text = dt.Rows.Count.ToString();
                    // This formatted text is also what the export writes as the summary sheet's
                    // total.
                    lblTotalExpense.Text = total.ToString("N2");

                    // The same total is passed on so the summary's percentage shares are computed
                    // against the figure the label shows.
                    FillSummary(dt, total);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppLanguage.T("Expense Report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Groups detail rows by category, keeping the amount and entry count in two dictionaries
        /// and first-seen order in a list, then sorts by amount, largest first. For example, Rent
        /// 6000 (1 entry) and Salary 3000 + 1000 (2 entries) give a total of 10000. The summary
        /// rows are Rent 6000 at 60.0% and Salary 4000 at 40.0%.
        /// </summary>
        private void FillSummary(DataTable details, decimal totalExpense)
        {
            Dictionary<string, decimal> amounts = new Dictionary<string, decimal>();
            Dictionary<string, int> entries = new Dictionary<string, int>();
            List<string> order = new List<string>();
            foreach (DataRow row in details.Rows)
            {
                string category = Convert.ToString(row["Category"]);
                decimal amount = Convert.ToDecimal(row["Amount"]);
                if (!amounts.ContainsKey(category))
                {
                    amounts[category] = 0;
                    entries[category] = 0;
                    order.Add(category);
                }
                amounts[category] += amount;
                entries[category] += 1;
            }
            // List.Sort is not stable, so categories with equal amounts can appear in either
            // order.
            order.Sort(delegate(string a, string b) { return amounts[b].CompareTo(amounts[a]); });

            DataTable summary = new DataTable();
            summary.Columns.Add("Category", typeof(string));
            summary.Columns.Add("Entries", typeof(int));
            summary.Columns.Add("Amount", typeof(decimal));
            summary.Columns.Add("Share", typeof(decimal));
            foreach (string category in order)
            {
                // A zero total gives every share 0 instead of dividing by zero. Rounding to one
                // decimal means shares need not add up to 100: three equal categories show 33.3
                // each, or 99.9 in all.
                decimal share = totalExpense == 0 ? 0 : Math.Round(amounts[category] * 100 / totalExpense, 1);
                summary.Rows.Add(category, entries[category], amounts[category], share);
            }

            dgSummary.DataSource = summary;
            dgSummary.Columns["Category"].HeaderText = AppLanguage.T("Category");
            dgSummary.Columns["Category"].FillWeight = 130;
            dgSummary.Columns["Entries"].HeaderText = AppLanguage.T("Entries");
            dgSummary.Columns["Entries"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgSummary.Columns["Entries"].FillWeight = 60;
            dgSummary.Columns["Amount"].HeaderText = AppLanguage.T("Amount");
            dgSummary.Columns["Amount"].DefaultCellStyle.Format = "N2";
            dgSummary.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgSummary.Columns["Amount"].FillWeight = 90;
            // The percent sign is used as is and not passed through translation.
            dgSummary.Columns["Share"].HeaderText = "%";
            dgSummary.Columns["Share"].DefaultCellStyle.Format = "N1";
            dgSummary.Columns["Share"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgSummary.Columns["Share"].FillWeight = 50;
        }

        /// <summary>
        /// TextChanged fires on every keystroke, so each character typed runs a new query. The four
        /// change handlers share the same guard.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            FillGrid();
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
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
            // A null setting is treated like an empty one, so one trimmed emptiness check covers
            // both.
            string storagePath = stockManagement.Properties.Settings.Default.StorageLocation ?? "";
            storagePath = storagePath.Trim();

            if (storagePath == "")
            {
                MessageBox.Show(AppLanguage.T("Please Choose Storage Location From Setting"));
                return;
            }

            // The grid does not allow user-added rows, so Rows.Count counts only data rows.
            if (dgExpense.Rows.Count == 0)
            {
                MessageBox.Show(AppLanguage.T("No records available to export."));
                return;
            }

            // Trailing separators are trimmed except on a bare drive root. GetPathRoot("D:\")
            // returns the whole path, so it is kept, whereas "D:\Data\" becomes "D:\Data".
            // Trimming the root would leave "D:", which is relative to the drive's current
            // directory.
            if (Path.GetPathRoot(storagePath) != storagePath) storagePath = storagePath.TrimEnd('\\', '/'); // a drive's root keeps its separator

            try
            {
                if (!Directory.Exists(storagePath))
                {
                    MessageBox.Show(AppLanguage.T("The selected storage folder no longer exists.\n\nPlease choose the storage location again from Settings."),
                        AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Writing and deleting a small file before any export work shows up permission
                // problems early. Any exception here reports the folder and the error, then stops.
                string probePath = Path.Combine(storagePath, "~shoplog_write_test.tmp");
                File.WriteAllText(probePath, "test");
                File.Delete(probePath);
            }
            catch (Exception accessEx)
            {
                MessageBox.Show(
                    string.Format(AppLanguage.T("ShopLog cannot write to the selected storage folder:\n\n{0}\n\n{1}\n\nPlease choose a different storage location from Settings, or fix the folder's permissions."), storagePath, accessEx.Message),
                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Exports go into a subfolder of the storage location, which is created when it is
            // missing.
            string exportFolder = Path.Combine(storagePath, "ShopLog-Exports");
            try
            {
                if (!Directory.Exists(exportFolder))
                    Directory.CreateDirectory(exportFolder);
            }
            catch (Exception folderEx)
            {
                MessageBox.Show(
                    string.Format(AppLanguage.T("ShopLog could not create the Exports folder inside the selected storage location:\n\n{0}"), folderEx.Message),
                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string file = Path.Combine(
                exportFolder,
                "ExpenseReport_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx");

            // Disabled while the workbook is built so repeated clicks cannot start a second
            // export. The finally block re-enables it on success or failure.
            btnExport.Enabled = false;

            try
            {
                XlsxWriter workbook = new XlsxWriter("Expense_Report");
                WriteGridToSheet(workbook.FirstSheet, dgExpense);
                XlsxSheet summarySheet = workbook.AddSheet("Category_Summary");
                // The returned row is the last row written, so the total goes one row below the
                // summary data. Column 3 lines up with Amount among the summary's visible columns
                // (Category, Entries, Amount, Share).
                int lastRow = WriteGridToSheet(summarySheet, dgSummary);
                summarySheet.Set(lastRow + 1, 1, AppLanguage.T("Total Expense :"));
                summarySheet.Set(lastRow + 1, 3, lblTotalExpense.Text);
                workbook.Save(file);

                MessageBox.Show(
                    string.Format(AppLanguage.T("Done.\n\nView ExcelSheet in '{0}' Directory."), exportFolder),
                    AppLanguage.T("Expense Report"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(AppLanguage.T("Could not export to Excel.\n\nFile: {0}\n\n{1}"), file, ex.Message),
                    AppLanguage.T("Export Failed"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                btnExport.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the grid's visible columns as a header in row 1, then one row per data row
        /// starting at row 2, so the hidden ExpenseId column is left out. It returns the last row
        /// written, which is 1 when the grid has no rows. Dates become dd-MM-yyyy text; other
        /// values are passed through ToString, so amounts arrive unformatted.
        /// </summary>
        private static int WriteGridToSheet(XlsxSheet sheet, DataGridView grid)
        {
            int excelColumn = 1;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (!column.Visible) continue;
                sheet.SetHeader(1, excelColumn, column.HeaderText);
                excelColumn++;
            }

            int excelRow = 1;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow) continue;
                excelRow++;
                excelColumn = 1;
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    if (!column.Visible) continue;
                    // The cell is read by column.Index because excelColumn counts only visible
                    // columns and differs from the grid position once a hidden column is skipped.
                    object value = row.Cells[column.Index].Value;

                    string text;
                    if (value == null || value == DBNull.Value) text = "";
                    else if (value is DateTime) text = ((DateTime)value).ToString("dd-MM-yyyy");
                    else text = value.ToString();

                    sheet.Set(excelRow, excelColumn, text);
                    excelColumn++;
                }
            }
            return excelRow;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The title is passed as a fixed English string, not through AppLanguage.
            GridPrint.Show("Expense Report", dgExpense);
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
        /// Builds the layout. Both grids are read-only, allow no added rows and use Fill column
        /// sizing. This method also subscribes the Load, change and click handlers. The combo items
        /// added here must stay in the same order as CategoryValues.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle expenseHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle expenseCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle summaryHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle summaryCellStyle = new DataGridViewCellStyle();
            dgExpense = new DataGridView();
            dgSummary = new DataGridView();
            lblSummaryHeader = new Label();
            panel1 = new Panel();
            lblTotalExpense = new Label();
            label6 = new Label();
            lblTotalRecords = new Label();
            label4 = new Label();
            btnExport = new Button();
            btnPrint = new Button();
            cmbCategory = new ComboBox();
            label8 = new Label();
            txtSearch = new TextBox();
            label7 = new Label();
            label2 = new Label();
            dtTo = new DateTimePicker();
            label5 = new Label();
            dtFrom = new DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)dgExpense).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgSummary).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // dgExpense
            // 
            dgExpense.AllowUserToAddRows = false;
            dgExpense.AllowUserToDeleteRows = false;
            dgExpense.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgExpense.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgExpense.BackgroundColor = Color.White;
            dgExpense.BorderStyle = BorderStyle.None;
            dgExpense.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgExpense.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            expenseHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            expenseHeaderStyle.BackColor = Color.FromArgb(52, 58, 64);
            expenseHeaderStyle.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            expenseHeaderStyle.ForeColor = Color.White;
            expenseHeaderStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            expenseHeaderStyle.SelectionForeColor = Color.White;
            expenseHeaderStyle.WrapMode = DataGridViewTriState.False;
            dgExpense.ColumnHeadersDefaultCellStyle = expenseHeaderStyle;
            dgExpense.ColumnHeadersHeight = 46;
            dgExpense.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgExpense.Cursor = Cursors.Hand;
            expenseCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            expenseCellStyle.BackColor = Color.White;
            expenseCellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            expenseCellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            expenseCellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            expenseCellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            expenseCellStyle.WrapMode = DataGridViewTriState.False;
            dgExpense.DefaultCellStyle = expenseCellStyle;
            dgExpense.EnableHeadersVisualStyles = false;
            dgExpense.GridColor = Color.FromArgb(231, 233, 236);
            dgExpense.Location = new Point(18, 107);
            dgExpense.MultiSelect = false;
            dgExpense.Name = "dgExpense";
            dgExpense.ReadOnly = true;
            dgExpense.RowHeadersVisible = false;
            dgExpense.RowHeadersWidth = 20;
            dgExpense.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgExpense.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 11F);
            dgExpense.RowTemplate.DividerHeight = 1;
            dgExpense.RowTemplate.Height = 42;
            dgExpense.RowTemplate.Resizable = DataGridViewTriState.False;
            dgExpense.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgExpense.Size = new Size(640, 413);
            dgExpense.TabIndex = 5;
            // 
            // dgSummary
            // 
            dgSummary.AllowUserToAddRows = false;
            dgSummary.AllowUserToDeleteRows = false;
            dgSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            dgSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgSummary.BackgroundColor = Color.White;
            dgSummary.BorderStyle = BorderStyle.None;
            dgSummary.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgSummary.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            summaryHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            summaryHeaderStyle.BackColor = Color.FromArgb(180, 83, 9);
            summaryHeaderStyle.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            summaryHeaderStyle.ForeColor = Color.White;
            summaryHeaderStyle.SelectionBackColor = Color.FromArgb(180, 83, 9);
            summaryHeaderStyle.SelectionForeColor = Color.White;
            summaryHeaderStyle.WrapMode = DataGridViewTriState.False;
            dgSummary.ColumnHeadersDefaultCellStyle = summaryHeaderStyle;
            dgSummary.ColumnHeadersHeight = 46;
            dgSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            summaryCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            summaryCellStyle.BackColor = Color.White;
            summaryCellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            summaryCellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            summaryCellStyle.SelectionBackColor = Color.FromArgb(253, 243, 231);
            summaryCellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            summaryCellStyle.WrapMode = DataGridViewTriState.False;
            dgSummary.DefaultCellStyle = summaryCellStyle;
            dgSummary.EnableHeadersVisualStyles = false;
            dgSummary.GridColor = Color.FromArgb(231, 233, 236);
            dgSummary.Location = new Point(672, 107);
            dgSummary.MultiSelect = false;
            dgSummary.Name = "dgSummary";
            dgSummary.ReadOnly = true;
            dgSummary.RowHeadersVisible = false;
            dgSummary.RowHeadersWidth = 20;
            dgSummary.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgSummary.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 11F);
            dgSummary.RowTemplate.DividerHeight = 1;
            dgSummary.RowTemplate.Height = 42;
            dgSummary.RowTemplate.Resizable = DataGridViewTriState.False;
            dgSummary.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgSummary.Size = new Size(321, 413);
            dgSummary.TabIndex = 6;
            // 
            // lblSummaryHeader
            // 
            lblSummaryHeader.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblSummaryHeader.AutoSize = true;
            lblSummaryHeader.Font = new Font("Calibri Light", 11F, FontStyle.Bold);
            lblSummaryHeader.ForeColor = Color.FromArgb(180, 83, 9);
            lblSummaryHeader.Location = new Point(669, 85);
            lblSummaryHeader.Name = "lblSummaryHeader";
            lblSummaryHeader.Size = new Size(136, 18);
            lblSummaryHeader.TabIndex = 147;
            lblSummaryHeader.Text = "Category-wise Total";
            // 
            // panel1
            // 
            panel1.BackColor = Color.LightGray;
            panel1.Controls.Add(lblTotalExpense);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(lblTotalRecords);
            panel1.Controls.Add(label4);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 539);
            panel1.Name = "panel1";
            panel1.Size = new Size(1012, 45);
            panel1.TabIndex = 7;
            // 
            // lblTotalExpense
            // 
            lblTotalExpense.Anchor = AnchorStyles.Bottom;
            lblTotalExpense.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            lblTotalExpense.ForeColor = Color.Black;
            lblTotalExpense.Location = new Point(363, 10);
            lblTotalExpense.Name = "lblTotalExpense";
            lblTotalExpense.Size = new Size(160, 24);
            lblTotalExpense.TabIndex = 142;
            lblTotalExpense.Text = "0";
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Bottom;
            label6.AutoSize = true;
            label6.Font = new Font("Calibri Light", 15F);
            label6.ForeColor = Color.Black;
            label6.Location = new Point(229, 10);
            label6.Name = "label6";
            label6.Size = new Size(128, 24);
            label6.TabIndex = 141;
            label6.Text = "Total Expense :";
            // 
            // lblTotalRecords
            // 
            lblTotalRecords.Anchor = AnchorStyles.Bottom;
            lblTotalRecords.AutoSize = true;
            lblTotalRecords.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            lblTotalRecords.ForeColor = Color.Black;
            lblTotalRecords.Location = new Point(164, 11);
            lblTotalRecords.Name = "lblTotalRecords";
            lblTotalRecords.Size = new Size(21, 24);
            lblTotalRecords.TabIndex = 140;
            lblTotalRecords.Text = "0";
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Bottom;
            label4.AutoSize = true;
            label4.Font = new Font("Calibri Light", 15F);
            label4.ForeColor = Color.Black;
            label4.Location = new Point(31, 10);
            label4.Name = "label4";
            label4.Size = new Size(128, 24);
            label4.TabIndex = 139;
            label4.Text = "Total Records :";
            // 
            // btnExport
            // 
            btnExport.Anchor = AnchorStyles.Top;
            btnExport.BackColor = Color.FromArgb(90, 98, 108);
            btnExport.Cursor = Cursors.Hand;
            btnExport.FlatAppearance.BorderSize = 0;
            btnExport.FlatAppearance.MouseDownBackColor = Color.FromArgb(24, 115, 204);
            btnExport.FlatAppearance.MouseOverBackColor = Color.FromArgb(27, 130, 230);
            btnExport.FlatStyle = FlatStyle.Flat;
            btnExport.Font = new Font("Calibri Light", 15F);
            btnExport.ForeColor = Color.White;
            btnExport.Image = stockManagement.Properties.Resources.excel_white;
            btnExport.ImageAlign = ContentAlignment.MiddleLeft;
            btnExport.Location = new Point(738, 45);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(147, 31);
            btnExport.TabIndex = 4;
            btnExport.Text = "Export Excel";
            btnExport.TextAlign = ContentAlignment.MiddleRight;
            btnExport.UseVisualStyleBackColor = false;
            btnExport.Click += new EventHandler(btnExport_Click);
            // 
            // btnPrint
            // 
            btnPrint.Anchor = AnchorStyles.Top;
            btnPrint.BackColor = Color.FromArgb(90, 98, 108);
            btnPrint.Cursor = Cursors.Hand;
            btnPrint.FlatAppearance.BorderSize = 0;
            btnPrint.FlatAppearance.MouseDownBackColor = Color.FromArgb(24, 115, 204);
            btnPrint.FlatAppearance.MouseOverBackColor = Color.FromArgb(27, 130, 230);
            btnPrint.FlatStyle = FlatStyle.Flat;
            btnPrint.Font = new Font("Calibri Light", 15F);
            btnPrint.ForeColor = Color.White;
            btnPrint.Image = stockManagement.Properties.Resources.print_white_24;
            btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            btnPrint.Location = new Point(893, 45);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(100, 31);
            btnPrint.TabIndex = 90;
            btnPrint.Text = "Print";
            btnPrint.TextAlign = ContentAlignment.MiddleRight;
            btnPrint.UseVisualStyleBackColor = false;
            btnPrint.Click += new EventHandler(btnPrint_Click);
            // 
            // cmbCategory
            // 
            cmbCategory.Anchor = AnchorStyles.Top;
            cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCategory.Font = new Font("Calibri Light", 15F);
            cmbCategory.FormattingEnabled = true;
            cmbCategory.Items.AddRange(new object[]
            {
                "All Categories", "Electricity Bill", "Phone/Internet Bill", "Petrol/Fuel", "Salary", "Salary Advance",
                "Stationery", "Rent", "Maintenance & Repairs", "Other"
            });
            cmbCategory.Location = new Point(18, 44);
            cmbCategory.Name = "cmbCategory";
            cmbCategory.Size = new Size(210, 32);
            cmbCategory.TabIndex = 0;
            cmbCategory.SelectedIndexChanged += new EventHandler(cmbCategory_SelectedIndexChanged);
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Top;
            label8.AutoSize = true;
            label8.Font = new Font("Calibri Light", 10F);
            label8.ForeColor = Color.Black;
            label8.Location = new Point(15, 24);
            label8.Name = "label8";
            label8.Size = new Size(61, 17);
            label8.TabIndex = 142;
            label8.Text = "Category";
            // 
            // txtSearch
            // 
            txtSearch.Anchor = AnchorStyles.Top;
            txtSearch.Font = new Font("Calibri Light", 15F);
            txtSearch.Location = new Point(243, 44);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(172, 32);
            txtSearch.TabIndex = 1;
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Top;
            label7.AutoSize = true;
            label7.Font = new Font("Calibri Light", 10F);
            label7.ForeColor = Color.Black;
            label7.Location = new Point(240, 24);
            label7.Name = "label7";
            label7.Size = new Size(190, 17);
            label7.TabIndex = 141;
            label7.Text = "Search Description / Employee";
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Top;
            label2.AutoSize = true;
            label2.Font = new Font("Calibri Light", 10F);
            label2.ForeColor = Color.Black;
            label2.Location = new Point(681, 25);
            label2.Name = "label2";
            label2.Size = new Size(52, 17);
            label2.TabIndex = 140;
            label2.Text = "To Date";
            // 
            // dtTo
            // 
            dtTo.Anchor = AnchorStyles.Top;
            dtTo.CustomFormat = "dd/MM/yyyy";
            dtTo.Font = new Font("Calibri Light", 15F);
            dtTo.Format = DateTimePickerFormat.Custom;
            dtTo.Location = new Point(576, 45);
            dtTo.Name = "dtTo";
            dtTo.Size = new Size(132, 32);
            dtTo.TabIndex = 3;
            dtTo.ValueChanged += new EventHandler(dtTo_ValueChanged);
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Top;
            label5.AutoSize = true;
            label5.Font = new Font("Calibri Light", 10F);
            label5.ForeColor = Color.Black;
            label5.Location = new Point(540, 25);
            label5.Name = "label5";
            label5.Size = new Size(68, 17);
            label5.TabIndex = 138;
            label5.Text = "From Date";
            // 
            // dtFrom
            // 
            dtFrom.Anchor = AnchorStyles.Top;
            dtFrom.CustomFormat = "dd/MM/yyyy";
            dtFrom.Font = new Font("Calibri Light", 15F);
            dtFrom.Format = DateTimePickerFormat.Custom;
            dtFrom.Location = new Point(435, 45);
            dtFrom.Name = "dtFrom";
            dtFrom.Size = new Size(132, 32);
            dtFrom.TabIndex = 2;
            dtFrom.ValueChanged += new EventHandler(dtFrom_ValueChanged);
            // 
            // Report_Expense
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(245, 246, 248);
            ClientSize = new Size(1012, 584);
            Controls.Add(btnExport);
            Controls.Add(btnPrint);
            Controls.Add(cmbCategory);
            Controls.Add(label8);
            Controls.Add(txtSearch);
            Controls.Add(label7);
            Controls.Add(label2);
            Controls.Add(dtTo);
            Controls.Add(label5);
            Controls.Add(dtFrom);
            Controls.Add(lblSummaryHeader);
            Controls.Add(panel1);
            Controls.Add(dgSummary);
            Controls.Add(dgExpense);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Report_Expense";
            Text = "Report_Expense";
            Load += new EventHandler(Report_Expense_Load);
            ((System.ComponentModel.ISupportInitialize)dgExpense).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgSummary).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
