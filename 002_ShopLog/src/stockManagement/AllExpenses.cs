/*
 * Lists rows from Expenses, with the employee name joined from Employees, filtered by date range,
 * category and search text, and shows a row count and an amount total under the grid. Every filter
 * change reruns the query. A timer polls a shared settings flag so that other code can ask for a
 * reload. A double-click edits a row in a modal addEditExpense and then reloads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>The Expense screen: expenses by period and category; add and edit (double-click); the way to Employees.</summary>
    public class AllExpenses : Form
    {
        private ToolTip toolTip1;
        private Label lblClose;
        private PictureBox pictureBoxCancel;
        private Panel panel3;
        private Label header;
        private Button btnAdd;
        private Button btnEmployees;
        private Label label1;
        private TextBox txtSearch;
        private Label label7;
        private ComboBox cmbCategory;
        private Label label4;
        private DateTimePicker dtFrom;
        private Label label3;
        private DateTimePicker dtTo;
        private Label label2;
        public DataGridView dgExpense;
        private Label label5;
        private Label lblTotalRecords;
        private Label label6;
        private Label lblTotalExpense;
        private Timer getDataFromSettingTimer;

        /// <summary>
        /// Stays true until Load has set the filters. While it is true, fillgrid returns at once,
        /// so the change events raised during setup don't each run the query.
        /// </summary>
        private bool IsLoading = true;
        private IContainer components = null;

        public AllExpenses()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        /// <summary>
        /// Fills the category list in every language: item 0 is All Categories and item n is
        /// Categories[n-1]. The other captions are replaced only when the language is not English,
        /// because the designer text is already English.
        /// </summary>
        private void ApplyLanguage()
        {
            cmbCategory.Items.Add(AppLanguage.T("All Categories"));
            foreach (string category in addEditExpense.Categories) cmbCategory.Items.Add(AppLanguage.T(category));
            if (AppLanguage.IsEnglish) return;
            header.Text = AppLanguage.T("Expenses");
            btnAdd.Text = AppLanguage.T("ADD EXPENSE");
            btnEmployees.Text = AppLanguage.T("EMPLOYEES");
            label1.Text = AppLanguage.T("Search Description / Employee");
            label7.Text = AppLanguage.T("Category");
            label4.Text = AppLanguage.T("From Date");
            label3.Text = AppLanguage.T("To Date");
            label2.Text = AppLanguage.T("* Double-click an expense in the following table to edit it");
            label5.Text = AppLanguage.T("Total Records :");
            label6.Text = AppLanguage.T("Total Expense :");
        }

        /// <summary>
        /// Sets the period from day 1 of the current month to today. These assignments raise
        /// Filter_Changed, which does nothing yet because IsLoading is still true.
        /// </summary>
        private void AllExpenses_Load(object sender, EventArgs e)
        {
            dtFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtTo.Value = DateTime.Today;
            cmbCategory.SelectedIndex = 0;
            btnEmployees.Enabled = UserAccess.CanAccessEmployee;
            // IsLoading is cleared only after every filter is set, and then one explicit fillgrid
            // loads the grid.
            IsLoading = false;
            fillgrid();
            getDataFromSettingTimer.Start();
        }

        public void fillgrid()
        {
            if (IsLoading) return;
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // Casting ExpenseDate to DATE makes both ends of the range whole days,
                    // inclusive. An empty @Category means all categories. The LEFT JOIN keeps
                    // expenses that have no employee. ISNULL turns a null description or name into
                    // an empty string, so those rows can still match the search.
                    string sql = @"
SELECT
    X.ExpenseId,
    X.ExpenseDate,
    X.Category,
    E.EmployeeName,
    X.Description,
    X.Amount,
    X.AdvanceDeducted,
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
    OR ISNULL(E.EmployeeName, '') LIKE @Search
)
ORDER BY X.ExpenseDate DESC, X.ExpenseId DESC";

                    SqlDataAdapter da = new SqlDataAdapter(sql, con);
                    da.SelectCommand.Parameters.AddWithValue("@FromDate", dtFrom.Value.Date);
                    da.SelectCommand.Parameters.AddWithValue("@ToDate", dtTo.Value.Date);
                    // Item 0 maps to the empty string. A later item maps to the untranslated name
                    // one place earlier in Categories, e.g. index 3 gives Categories[2], because
                    // the list itself shows translated text.
                    da.SelectCommand.Parameters.AddWithValue("@Category",
                        cmbCategory.SelectedIndex <= 0 ? "" : addEditExpense.Categories[cmbCategory.SelectedIndex - 1]);
                    // An empty search gives %%, which matches every row.
                    da.SelectCommand.Parameters.AddWithValue("@Search", "%" + txtSearch.Text.Trim() + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    // The headers and formats below are applied again after each binding, because
                    // binding a new table regenerates the columns.
                    dgExpense.DataSource = dt;

                    dgExpense.Columns["ExpenseId"].Visible = false;
                    dgExpense.Columns["ExpenseDate"].HeaderText = AppLanguage.T("Date");
                    dgExpense.Columns["ExpenseDate"].DefaultCellStyle.Format = "dd-MM-yyyy";
                    dgExpense.Columns["ExpenseDate"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgExpense.Columns["Category"].HeaderText = AppLanguage.T("Category");
                    dgExpense.Columns["EmployeeName"].HeaderText = AppLanguage.T("Employee");
                    dgExpense.Columns["Description"].HeaderText = AppLanguage.T("Description");
                    dgExpense.Columns["Amount"].HeaderText = AppLanguage.T("Amount");
                    dgExpense.Columns["AdvanceDeducted"].HeaderText = AppLanguage.T("Advance Deducted");
                    dgExpense.Columns["CreatedBy"].HeaderText = AppLanguage.T("Added By");
                    foreach (string column in new[] { "Amount", "AdvanceDeducted" })
                    {
                        dgExpense.Columns[column].DefaultCellStyle.Format = "N2";
                        dgExpense.Columns[column].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }

                    // The total is summed over the fetched rows, so it follows the filters.
                    // AdvanceDeducted is not included.
                    decimal total = 0;
                    foreach (DataRow row in dt.Rows) total += Convert.ToDecimal(row["Amount"]);
                    lblTotalRecords.Text = dt.Rows.Count.ToString();
                    lblTotalExpense.Text = total.ToString("N2");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppLanguage.T("Expenses"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Used by the search box, the category list and both date pickers. It runs the full query
        /// on each change, including every keystroke in the search box.
        /// </summary>
        private void Filter_Changed(object sender, EventArgs e)
        {
            fillgrid();
        }

        private void getDataFromSettingTimer_Tick(object sender, EventArgs e)
        {
            // A value of 1 set elsewhere asks for a reload. The flag is cleared after the reload,
            // so each request refreshes the grid once.
            if (Properties.Settings.Default.datagridreadytorefresh == 1)
            {
                fillgrid();
                Properties.Settings.Default.datagridreadytorefresh = 0;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Opens the form without waiting. This screen reloads only through the timer's flag or
            // a later filter change.
            addEditExpense frm = new addEditExpense();
            frm.Show();
        }

        private void dgExpense_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dgExpense.HitTest(e.X, e.Y);
            // RowIndex is -1 on the column header or on the empty area below the rows.
            if (hit.RowIndex < 0) return;

            object expenseId = dgExpense.Rows[hit.RowIndex].Cells["ExpenseId"].Value;
            if (expenseId == null || expenseId == DBNull.Value) return;

            // The edit form is modal, so fillgrid runs only after it closes. The using block
            // disposes the form.
            using (addEditExpense frm = new addEditExpense())
            {
                frm.IsEdit = true;
                frm.ExpenseId = Convert.ToInt32(expenseId);
                frm.ShowDialog();
            }
            fillgrid();
        }

        // Employees live under the Expense menu: opened beside this screen in the main window.
        private void btnEmployees_Click(object sender, EventArgs e)
        {
            AllEmployees frm = new AllEmployees();
            frm.MdiParent = MdiParent;
            frm.Dock = DockStyle.Fill;
            frm.Show();
        }

        private void pictureBoxCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AllExpenses_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops polling and clears any pending request, so a flag left at 1 is not acted on
            // after this screen has closed.
            getDataFromSettingTimer.Stop();
            Properties.Settings.Default.datagridreadytorefresh = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip and the timer, so disposing it also disposes the timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void MenuButton(Button button, string name, string text, Image image, int x)
        {
            button.BackColor = Color.White;
            button.Cursor = Cursors.Hand;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("Calibri Light", 15F);
            button.ForeColor = Color.FromArgb(52, 58, 64);
            button.Image = image;
            button.ImageAlign = ContentAlignment.MiddleLeft;
            button.Location = new Point(x, 37);
            button.Name = name;
            button.Size = new Size(178, 78);
            button.Text = text;
            button.TextAlign = ContentAlignment.MiddleRight;
            button.UseVisualStyleBackColor = false;
        }

        private static void FilterLabel(Label label, string name, string text, int x)
        {
            label.Anchor = AnchorStyles.Top;
            label.AutoSize = true;
            label.Font = new Font("Calibri Light", 10F);
            label.ForeColor = Color.Black;
            label.Location = new Point(x, 138);
            label.Name = name;
            label.Text = text;
        }

        /// <summary>
        /// value=true marks a number label: it is bold and fixed at 140 by 24 instead of autosized.
        /// </summary>
        private static void TotalLabel(Label label, string name, string text, int x, bool value)
        {
            label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label.AutoSize = !value;
            label.Font = new Font("Calibri Light", 15F, value ? FontStyle.Bold : FontStyle.Regular);
            label.ForeColor = Color.Black;
            label.Location = new Point(x, 617);
            label.Name = name;
            label.Size = new Size(140, 24);
            label.Text = text;
        }

        /// <summary>
        /// Builds the controls in code. The close image and the red X label share one click
        /// handler, and every filter control is wired to Filter_Changed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTip1 = new ToolTip(this.components);
            this.lblClose = new Label();
            this.pictureBoxCancel = new PictureBox();
            this.panel3 = new Panel();
            this.header = new Label();
            this.btnAdd = new Button();
            this.btnEmployees = new Button();
            this.label1 = new Label();
            this.txtSearch = new TextBox();
            this.label7 = new Label();
            this.cmbCategory = new ComboBox();
            this.label4 = new Label();
            this.dtFrom = new DateTimePicker();
            this.label3 = new Label();
            this.dtTo = new DateTimePicker();
            this.label2 = new Label();
            this.dgExpense = new DataGridView();
            this.label5 = new Label();
            this.lblTotalRecords = new Label();
            this.label6 = new Label();
            this.lblTotalExpense = new Label();
            this.getDataFromSettingTimer = new Timer(this.components);
            ((ISupportInitialize)(this.pictureBoxCancel)).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.dgExpense)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClose / pictureBoxCancel
            // 
            this.lblClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblClose.AutoSize = true;
            this.lblClose.BackColor = Color.FromArgb(204, 0, 1);
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold);
            this.lblClose.ForeColor = Color.White;
            this.lblClose.Location = new Point(1120, 14);
            this.lblClose.Name = "lblClose";
            this.lblClose.Text = "X";
            this.toolTip1.SetToolTip(this.lblClose, "Close");
            this.lblClose.Click += new EventHandler(this.pictureBoxCancel_Click);
            this.pictureBoxCancel.BackColor = Color.Transparent;
            this.pictureBoxCancel.Cursor = Cursors.Hand;
            this.pictureBoxCancel.Dock = DockStyle.Right;
            this.pictureBoxCancel.Image = stockManagement.Properties.Resources.redTriangle_red;
            this.pictureBoxCancel.Name = "pictureBoxCancel";
            this.pictureBoxCancel.Size = new Size(104, 122);
            this.pictureBoxCancel.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxCancel.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxCancel, "Close");
            this.pictureBoxCancel.Click += new EventHandler(this.pictureBoxCancel_Click);
            // 
            // panel3 (header and menu buttons)
            // 
            this.panel3.BackColor = Color.FromArgb(52, 58, 64);
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.header);
            this.panel3.Controls.Add(this.btnEmployees);
            this.panel3.Controls.Add(this.lblClose);
            this.panel3.Controls.Add(this.pictureBoxCancel);
            this.panel3.Controls.Add(this.btnAdd);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1166, 124);
            this.header.Anchor = AnchorStyles.None;
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F);
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(536, 0);
            this.header.Name = "header";
            this.header.Text = "Expenses";
            MenuButton(this.btnAdd, "btnAdd", "ADD EXPENSE", stockManagement.Properties.Resources.add_items, 8);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            MenuButton(this.btnEmployees, "btnEmployees", "EMPLOYEES", stockManagement.Properties.Resources.users, 192);
            this.btnEmployees.TabIndex = 1;
            this.btnEmployees.Click += new EventHandler(this.btnEmployees_Click);
            // 
            // filters
            // 
            FilterLabel(this.label1, "label1", "Search Description / Employee", 32);
            this.txtSearch.Anchor = AnchorStyles.Top;
            this.txtSearch.Font = new Font("Calibri Light", 15F);
            this.txtSearch.Location = new Point(35, 158);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(330, 32);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.TextChanged += new EventHandler(this.Filter_Changed);
            FilterLabel(this.label7, "label7", "Category", 372);
            this.cmbCategory.Anchor = AnchorStyles.Top;
            this.cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCategory.Font = new Font("Calibri Light", 15F);
            this.cmbCategory.Location = new Point(375, 158);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new Size(220, 32);
            this.cmbCategory.TabIndex = 3;
            this.cmbCategory.SelectedIndexChanged += new EventHandler(this.Filter_Changed);
            FilterLabel(this.label4, "label4", "From Date", 602);
            this.dtFrom.Anchor = AnchorStyles.Top;
            this.dtFrom.CustomFormat = "dd/MM/yyyy";
            this.dtFrom.Font = new Font("Calibri Light", 15F);
            this.dtFrom.Format = DateTimePickerFormat.Custom;
            this.dtFrom.Location = new Point(605, 158);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new Size(132, 32);
            this.dtFrom.TabIndex = 4;
            this.dtFrom.ValueChanged += new EventHandler(this.Filter_Changed);
            FilterLabel(this.label3, "label3", "To Date", 743);
            this.dtTo.Anchor = AnchorStyles.Top;
            this.dtTo.CustomFormat = "dd/MM/yyyy";
            this.dtTo.Font = new Font("Calibri Light", 15F);
            this.dtTo.Format = DateTimePickerFormat.Custom;
            this.dtTo.Location = new Point(746, 158);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new Size(132, 32);
            this.dtTo.TabIndex = 5;
            this.dtTo.ValueChanged += new EventHandler(this.Filter_Changed);
            this.label2.Anchor = AnchorStyles.Top;
            this.label2.Font = new Font("Calibri Light", 12F);
            this.label2.ForeColor = Color.FromArgb(255, 128, 0);
            this.label2.Location = new Point(885, 150);
            this.label2.Name = "label2";
            this.label2.Size = new Size(250, 45);
            this.label2.Text = "* Double-click an expense in the following table to edit it";
            // 
            // dgExpense
            // 
            ReportParts.StyleGrid(this.dgExpense, "dgExpense");
            this.dgExpense.Cursor = Cursors.Hand;
            this.dgExpense.Location = new Point(35, 208);
            this.dgExpense.Size = new Size(1100, 403);
            this.dgExpense.TabIndex = 6;
            this.dgExpense.MouseDoubleClick += new MouseEventHandler(this.dgExpense_MouseDoubleClick);
            // 
            // totals
            // 
            TotalLabel(this.label5, "label5", "Total Records :", 31, false);
            TotalLabel(this.lblTotalRecords, "lblTotalRecords", "0", 164, true);
            TotalLabel(this.label6, "label6", "Total Expense :", 288, false);
            TotalLabel(this.lblTotalExpense, "lblTotalExpense", "0", 429, true);
            // 
            // getDataFromSettingTimer
            // 
            this.getDataFromSettingTimer.Tick += new EventHandler(this.getDataFromSettingTimer_Tick);
            // 
            // AllExpenses
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1166, 649);
            this.Controls.Add(this.lblTotalExpense);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblTotalRecords);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbCategory);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgExpense);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AllExpenses";
            this.Text = "AllExpenses";
            this.FormClosing += new FormClosingEventHandler(this.AllExpenses_FormClosing);
            this.Load += new EventHandler(this.AllExpenses_Load);
            ((ISupportInitialize)(this.pictureBoxCancel)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)(this.dgExpense)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
