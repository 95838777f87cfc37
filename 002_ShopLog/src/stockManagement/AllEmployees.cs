/*
 * A Windows Forms screen that lists employees with each one's pending salary advance, adds or
 * edits one employee at a time, and shows the selected employee's salary and advance history from
 * the Expenses table. Load clears the edit form, then fills the list; clicking a row calls
 * LoadEmployee, which fills the form and then LoadHistory. LoadHistory reads that employee's
 * Expenses rows once into historyRows, and ShowHistory redraws the history grid from them whenever
 * the year filter changes. The IsLoading flag is shared by these steps: while it is true, FillGrid
 * and the year handler do nothing. selectedEmployeeId of 0 puts the form in add mode, and any
 * other value puts it in edit mode.
 */
using Melvalix.Core;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace stockManagement
{
    // All your employees, with monthly salary and any pending advance.
    //
    // Category is owned by Expenses (what this expense is, not who
    // it is for). Salary Advance is what it says it is; a plain
    // Salary expense records the advance recovered, in AdvanceDeducted,
    // when it happens.
    public class AllEmployees : Form
    {
        /// <summary>
        /// The SQL text in PendingAdvanceSql and LoadHistory writes out 'Salary' and 'Salary
        /// Advance' as literals instead of using these constants, so a new category name has to be
        /// changed in both places.
        /// </summary>
        public const string SalaryCategory = "Salary";
        public const string AdvanceCategory = "Salary Advance";

        // Pending advance is the advances (recorded as 'Salary Advance' in
        // Expenses) this employee has taken, net of what their salary
        // payments deducted back towards those advances (AdvanceDeducted
        // on their 'Salary' expenses). @ExcludeExpenseId keeps a salary
        // being edited from deducting from itself.
        private const string PendingAdvanceSql = @"
ISNULL((SELECT SUM(X.Amount) FROM Expenses X
        WHERE X.EmployeeId = E.EmployeeId
        AND X.Category = 'Salary Advance'
        AND X.ExpenseId <> @ExcludeExpenseId), 0)
-
ISNULL((SELECT SUM(X.AdvanceDeducted) FROM Expenses X
        WHERE X.EmployeeId = E.EmployeeId
        AND X.Category = 'Salary'
        AND X.ExpenseId <> @ExcludeExpenseId), 0)";

        private Panel panel1;
        private Label header;
        private Button btnClose;
        private CheckBox chkShowLeft;
        private Label lblTotalEmployees;
        private DataGridView dgEmployees;
        private Label lblFormTitle;
        private Label label1;
        private TextBox txtName;
        private Label label2;
        private TextBox txtPhone;
        private Label label3;
        private TextBox txtSalary;
        private Label label4;
        private DateTimePicker dtJoining;
        private CheckBox chkActive;
        private Button btnSave;
        private Button btnNew;
        private Label lblHint;
        private Panel pnlDivider;
        private Label lblHistoryTitle;
        private Label label5;
        private ComboBox cmbYear;
        private DataGridView dgHistory;
        private Panel pnlHistoryTotals;
        private Label lblSalaryPaid;
        private Label lblAdvanceGiven;
        private Label lblAdvanceRecovered;
        private Label lblPendingAdvance;

        /// <summary>
        /// Starts true so FillGrid does nothing until AllEmployees_Load has run ClearForm.
        /// LoadHistory also sets it for a moment to stop cmbYear_SelectedIndexChanged from running
        /// while the year list is rebuilt.
        /// </summary>
        private bool IsLoading = true;
        /// <summary>
        /// 0 means no employee is selected, and btnSave_Click then runs an INSERT instead of an
        /// UPDATE. The same value also goes into the duplicate-name check as "EmployeeId &lt;&gt;
        /// 0".
        /// </summary>
        private int selectedEmployeeId = 0;
        private string selectedEmployeeName = "";
        /// <summary>
        /// Holds null until LoadHistory runs, and ClearHistory sets it back to null. Its rows are
        /// sorted by ExpenseDate, then ExpenseId. ShowHistory's running balance and LastEntryYear
        /// both depend on that order.
        /// </summary>
        private DataTable historyRows = null;   // one employee's whole life, loaded once

        private IContainer components = null;

        public AllEmployees()
        {
            // ApplyLanguage has to run after InitializeComponent, because it sets the Text of
            // controls that InitializeComponent creates.
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // For English, the text set in InitializeComponent is left as it is, and only other
            // languages replace it.
            if (AppLanguage.IsEnglish) return;
            header.Text = AppLanguage.T("Employees");
            chkShowLeft.Text = AppLanguage.T("Show employees who left");
            label1.Text = AppLanguage.T("Name:");
            label2.Text = AppLanguage.T("Phone:");
            label3.Text = AppLanguage.T("Monthly Salary:");
            label4.Text = AppLanguage.T("Joining Date:");
            label5.Text = AppLanguage.T("Year:");
            chkActive.Text = AppLanguage.T("Currently working here");
            btnSave.Text = AppLanguage.T("SAVE");
            btnNew.Text = AppLanguage.T("NEW");
            lblHint.Text = AppLanguage.T(
                "To give an advance, add an Expense with category \"Salary Advance\". When paying salary, choose category \"Salary\" and enter how much advance to deduct.");
        }

        private void AllEmployees_Load(object sender, EventArgs e)
        {
            // ClearForm runs while IsLoading is still true. After the flag is cleared, FillGrid
            // runs once to fill the list.
            ClearForm();
            IsLoading = false;
            FillGrid();
        }

        // What they are still owed, from one employee's own history.
        // excludeExpenseId keeps a salary being edited from deducting
        // from itself.
        public static decimal GetPendingAdvance(int employeeId, int excludeExpenseId)
        {
            // This opens its own connection. Example: advances of 5000 and 2000, and salary rows
            // that deducted 1500 and 1000, give 7000 - 2500 = 4500.
            using (SqlConnection con = new SqlConnection(
                ConnectionHelper.GetConnectionString()))
            {
                // If no employee has this id, the query returns no row, ExecuteScalar gives null,
                // and the method returns 0.
                string sql = "SELECT " + PendingAdvanceSql + " FROM Employees E WHERE E.EmployeeId = @EmployeeId";

                using (SqlCommand cmd = new SqlCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@EmployeeId", employeeId);
                    cmd.Parameters.AddWithValue("@ExcludeExpenseId", excludeExpenseId);
                    con.Open();
                    object result = cmd.ExecuteScalar();
                    // ISNULL in the SQL already turns an empty sum into 0. This check covers the
                    // case where no row comes back at all.
                    return result == null || result == DBNull.Value
                        ? 0 : Convert.ToDecimal(result);
                }
            }
        }

        private void FillGrid()
        {
            // Returns while IsLoading is true, so the grid is not filled before the form has
            // finished loading.
            if (IsLoading) return;

            try
            {
                using (SqlConnection con = new SqlConnection(
                    ConnectionHelper.GetConnectionString()))
                {
                    // The inactive ("left") rows sink to the bottom,
                    // below the working ones.
                    string sql = @"
SELECT
    E.EmployeeId,
    E.EmployeeName,
    E.Phone,
    E.MonthlySalary,
    " + PendingAdvanceSql + @" AS PendingAdvance,
    E.IsActive
FROM Employees E
WHERE (@ShowLeft = 1 OR E.IsActive = 1)
ORDER BY E.IsActive DESC, E.EmployeeName";

                    // The PendingAdvanceSql fragment is pasted into the query as correlated
                    // subqueries, one per employee row. That is why @ExcludeExpenseId must be
                    // supplied here as well.
                    SqlDataAdapter da = new SqlDataAdapter(sql, con);
                    // A value of 1 returns every employee. A value of 0 keeps only rows with
                    // IsActive = 1.
                    da.SelectCommand.Parameters.AddWithValue(
                        "@ShowLeft", chkShowLeft.Checked ? 1 : 0);
                    // Excluding 0 means no real expense is left out of the totals here, unlike a
                    // salary being edited elsewhere.
                    da.SelectCommand.Parameters.AddWithValue("@ExcludeExpenseId", 0);

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // Status is added after Fill and is set per row from IsActive, so it never
                    // comes from the database.
                    dt.Columns.Add("Status", typeof(string));
                    int workingCount = 0, leftCount = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        bool active = Convert.ToBoolean(row["IsActive"]);
                        // When "show left" is unchecked, the query returns no inactive rows, so
                        // leftCount stays 0 and is not shown.
                        if (active) workingCount++; else leftCount++;
                        row["Status"] = AppLanguage.T(active ? "Working" : "Left");
                    }

                    lblTotalEmployees.Text = string.Format(AppLanguage.T("Total Employees : {0}"), workingCount);
                    if (chkShowLeft.Checked)
                        lblTotalEmployees.Text += "     " + string.Format(AppLanguage.T("Left : {0}"), leftCount);

                    // The column settings below work only after DataSource is set, because the
                    // columns are created on binding. The names must match the SQL column aliases
                    // exactly.
                    dgEmployees.DataSource = dt;
                    dgEmployees.Columns["EmployeeId"].Visible = false;
                    dgEmployees.Columns["IsActive"].Visible = false;

                    dgEmployees.Columns["EmployeeName"].HeaderText = AppLanguage.T("Name");
                    dgEmployees.Columns["EmployeeName"].FillWeight = 140;

                    dgEmployees.Columns["Phone"].HeaderText = AppLanguage.T("Phone");
                    dgEmployees.Columns["Phone"].FillWeight = 100;

                    // The Salary column header takes its text from SalaryCategory instead of a
                    // separate label string.
                    dgEmployees.Columns["MonthlySalary"].HeaderText = AppLanguage.T(SalaryCategory);
                    dgEmployees.Columns["MonthlySalary"].DefaultCellStyle.Format = "N2";
                    dgEmployees.Columns["MonthlySalary"].DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleRight;
                    dgEmployees.Columns["MonthlySalary"].FillWeight = 90;

                    dgEmployees.Columns["PendingAdvance"].HeaderText = AppLanguage.T("Pending Advance");
                    dgEmployees.Columns["PendingAdvance"].DefaultCellStyle.Format = "N2";
                    dgEmployees.Columns["PendingAdvance"].DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleRight;
                    dgEmployees.Columns["PendingAdvance"].FillWeight = 100;

                    dgEmployees.Columns["Status"].HeaderText = AppLanguage.T("Status");
                    dgEmployees.Columns["Status"].FillWeight = 70;
                }
            }
            catch (Exception ex)
            {
                // On any error, a message box shows the exception text, and the grid keeps
                // whatever it showed before.
                MessageBox.Show(ex.Message, AppLanguage.T("Employees"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkShowLeft_CheckedChanged(object sender, EventArgs e)
        {
            FillGrid();
        }

        private void dgEmployees_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header has RowIndex -1, which is ignored here.
            if (e.RowIndex < 0) return;

            object idValue = dgEmployees.Rows[e.RowIndex].Cells["EmployeeId"].Value;
            // Returns if the EmployeeId cell holds no value, so an empty cell never reaches
            // LoadEmployee.
            if (idValue == null || idValue == DBNull.Value) return;

            LoadEmployee(Convert.ToInt32(idValue));
        }

        private void LoadEmployee(int employeeId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(
                    ConnectionHelper.GetConnectionString()))
                {
                    string sql = @"
SELECT EmployeeName, Phone, MonthlySalary, JoiningDate, IsActive
FROM Employees
WHERE EmployeeId = @EmployeeId";

                    SqlDataAdapter da = new SqlDataAdapter(sql, con);
                    da.SelectCommand.Parameters.AddWithValue("@EmployeeId", employeeId);

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // If the row has gone, for example deleted since the list was filled, the form
                    // and the current selection stay as they were.
                    if (dt.Rows.Count == 0) return;

                    DataRow row = dt.Rows[0];

                    // The selection changes only once the row has been found, and LoadHistory
                    // below reads it.
                    selectedEmployeeId = employeeId;
                    selectedEmployeeName = row["EmployeeName"].ToString();
                    txtName.Text = selectedEmployeeName;
                    // A NULL phone shows as an empty box. An empty box is saved back as NULL.
                    txtPhone.Text = row["Phone"] == DBNull.Value ? "" : row["Phone"].ToString();
                    // The "0.##" format drops trailing zeros. For example, 12000 becomes "12000"
                    // and 15000.50 becomes "15000.5".
                    txtSalary.Text = Convert.ToDecimal(row["MonthlySalary"]).ToString("0.##");

                    if (row["JoiningDate"] == DBNull.Value)
                    {
                        // A NULL joining date unchecks the picker. Its Value keeps whatever date
                        // it last held.
                        dtJoining.Checked = false;
                    }
                    else
                    {
                        // The Value is set first, then the picker is checked, so it shows the
                        // stored date.
                        dtJoining.Value = Convert.ToDateTime(row["JoiningDate"]);
                        dtJoining.Checked = true;
                    }

                    chkActive.Checked = Convert.ToBoolean(row["IsActive"]);
                    lblFormTitle.Text = AppLanguage.T("Edit Employee");
                }

                // This runs after the connection above is disposed, and it reads
                // selectedEmployeeId as just set.
                LoadHistory();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppLanguage.T("Employees"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ClearForm()
        {
            // Resetting the id to 0 switches the form back to add mode for the next save.
            selectedEmployeeId = 0;
            selectedEmployeeName = "";
            txtName.Text = "";
            txtPhone.Text = "";
            txtSalary.Text = "";
            dtJoining.Value = DateTime.Today;
            // An unchecked picker means no joining date, and btnSave_Click saves it as NULL.
            dtJoining.Checked = false;
            chkActive.Checked = true;
            lblFormTitle.Text = AppLanguage.T("Add Employee");

            // The history panel is cleared too, so it never shows a previous employee's history
            // beside an empty form.
            ClearHistory();

            txtName.Focus();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == "")
            {
                MessageBox.Show(AppLanguage.T("Please enter the employee's name."), AppLanguage.T("Employees"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return;
            }

            // An empty salary box is allowed and saves 0. Text that does not parse, or a value
            // below 0, is rejected.
            decimal salary = 0;
            if (txtSalary.Text.Trim() != "" &&
                (!decimal.TryParse(txtSalary.Text.Trim(), out salary) || salary < 0))
            {
                MessageBox.Show(AppLanguage.T("Enter a valid amount."), AppLanguage.T("Employees"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtSalary.Focus();
                return;
            }

            // These are captured before the save, because ClearForm or LoadEmployee afterwards
            // change selectedEmployeeId.
            bool isEdit = selectedEmployeeId != 0;
            int savedId = selectedEmployeeId;

            try
            {
                using (SqlConnection con = new SqlConnection(
                    ConnectionHelper.GetConnectionString()))
                {
                    con.Open();

                    // When editing, the "EmployeeId <> @EmployeeId" condition leaves out the
                    // employee's own row. Without it, saving an unchanged name would count as a
                    // duplicate.
                    string existSql = "SELECT COUNT(*) FROM Employees WHERE EmployeeName = @Name AND EmployeeId <> @EmployeeId";

                    using (SqlCommand existCmd = new SqlCommand(existSql, con))
                    {
                        existCmd.Parameters.AddWithValue("@Name", name);
                        existCmd.Parameters.AddWithValue("@EmployeeId", selectedEmployeeId);
                        // When a duplicate is found, the method returns before anything is
                        // written. The using block closes the connection.
                        if (Convert.ToInt32(existCmd.ExecuteScalar()) > 0)
                        {
                            MessageBox.Show(AppLanguage.T("An employee with this name already exists. Add something to tell them apart, e.g. \"Ramesh (godown)\"."),
                                AppLanguage.T("Employees"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            txtName.Focus();
                            return;
                        }
                    }

                    // The UPDATE leaves CreatedDate alone. The INSERT sets it from the database
                    // server's clock.
                    string sql = isEdit
                        ? @"
UPDATE Employees
SET
    EmployeeName = @Name,
    Phone = @Phone,
    MonthlySalary = @Salary,
    JoiningDate = @JoiningDate,
    IsActive = @IsActive
WHERE EmployeeId = @EmployeeId"
                        : @"
INSERT INTO Employees
(EmployeeName, Phone, MonthlySalary, JoiningDate, IsActive, CreatedDate)
VALUES
(@Name, @Phone, @Salary, @JoiningDate, @IsActive, GETDATE())";

                    using (SqlCommand cmd = new SqlCommand(sql, con))
                    {
                        cmd.Parameters.AddWithValue("@Name", name);
                        cmd.Parameters.AddWithValue("@Phone",
                            txtPhone.Text.Trim() == "" ? (object)DBNull.Value : txtPhone.Text.Trim());
                        cmd.Parameters.AddWithValue("@Salary", salary);
                        // .Date drops the time part, and an unchecked picker saves NULL.
                        cmd.Parameters.AddWithValue("@JoiningDate",
                            dtJoining.Checked ? (object)dtJoining.Value.Date : DBNull.Value);
                        cmd.Parameters.AddWithValue("@IsActive", chkActive.Checked);
                        // @EmployeeId is added only for the UPDATE, because the INSERT text has no
                        // such parameter.
                        if (isEdit)
                            cmd.Parameters.AddWithValue("@EmployeeId", selectedEmployeeId);
                        cmd.ExecuteNonQuery();
                    }
                }

                MessageBox.Show(AppLanguage.T(isEdit ? "Edit Successful" : "Add Successful"),
                    AppLanguage.T("Employees"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The list is reloaded so that name, salary and status changes show. An edit
                // reloads the same employee and their history. An add clears the form, since the
                // new id is not read back.
                FillGrid();
                if (isEdit) LoadEmployee(savedId);
                else ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppLanguage.T("Employees"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // One employee's salary/advance history.
        //
        // Only rows that changed what they are owed are shown:
        // Category = 'Salary Advance' or 'Salary'.
        private void ClearHistory()
        {
            // Setting this to null first matters. Clearing the year items below can raise
            // SelectedIndexChanged, and ShowHistory then returns early because historyRows is
            // null.
            historyRows = null;
            lblHistoryTitle.Text = AppLanguage.T("Select an employee to see their salary and advance history.");
            cmbYear.Items.Clear();
            // The year filter stays disabled until LoadHistory has rows to filter.
            cmbYear.Enabled = false;
            dgHistory.DataSource = null;
            lblSalaryPaid.Text = "";
            lblAdvanceGiven.Text = "";
            lblAdvanceRecovered.Text = "";
            lblPendingAdvance.Text = "";
        }

        private void LoadHistory()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(
                    ConnectionHelper.GetConnectionString()))
                {
                    // Dated ascending here so the opening balance carried
                    // to a year from before it (see ShowHistory) is a
                    // straight running total down the rows.
                    string sql = @"
SELECT ExpenseDate, Category, Amount, AdvanceDeducted, Description
FROM Expenses
WHERE EmployeeId = @EmployeeId
AND Category IN ('Salary', 'Salary Advance')
ORDER BY ExpenseDate, ExpenseId";

                    SqlDataAdapter da = new SqlDataAdapter(sql, con);
                    // The query uses selectedEmployeeId, which LoadEmployee has already set.
                    da.SelectCommand.Parameters.AddWithValue("@EmployeeId", selectedEmployeeId);
                    historyRows = new DataTable();
                    da.Fill(historyRows);
                }

                lblHistoryTitle.Text = string.Format(AppLanguage.T("History - {0}"), selectedEmployeeName);

                // One entry per year with any activity, plus the current
                // year even if nothing's been recorded in it yet, newest
                // year first.
                System.Collections.Generic.List<int> years =
                    new System.Collections.Generic.List<int>();
                // The current year is always added, so the year-selection line below always finds
                // it, even for an employee with no entries.
                years.Add(DateTime.Today.Year);
                foreach (DataRow row in historyRows.Rows)
                {
                    int year = Convert.ToDateTime(row["ExpenseDate"]).Year;
                    if (!years.Contains(year)) years.Add(year);
                }
                // Sorting and then reversing puts the newest year first. For example, years Y, Y-2
                // and Y-1 become Y, Y-1, Y-2.
                years.Sort();
                years.Reverse();

                // IsLoading is set so SelectedIndexChanged doesn't run
                // ShowHistory on top of our own call below.
                IsLoading = true;
                cmbYear.Items.Clear();
                // ShowHistory reads index 0 as "no year filter", so this entry must stay first.
                cmbYear.Items.Add(AppLanguage.T("All Years"));   // index 0
                foreach (int year in years) cmbYear.Items.Add(year.ToString());
                cmbYear.SelectedIndex = cmbYear.Items.IndexOf(DateTime.Today.Year.ToString());
                cmbYear.Enabled = true;
                IsLoading = false;

                // This is called directly, because SelectedIndexChanged was muted while the
                // selection was set.
                ShowHistory();
            }
            catch (Exception ex)
            {
                // The flag is cleared on failure as well. Otherwise the year handler and FillGrid
                // would stay switched off.
                IsLoading = false;
                MessageBox.Show(ex.Message, AppLanguage.T("Employees"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns while LoadHistory is rebuilding the year list, which calls ShowHistory
            // itself once it is done.
            if (IsLoading) return;
            ShowHistory();
        }

        // Rebuilds the grid and totals for the chosen year, from the
        // cached rows (no second trip to SQL) - the year dropdown only
        // narrows the view, it never changes which rows are on file.
        private void ShowHistory()
        {
            // Returns if no employee's history is loaded.
            if (historyRows == null) return;

            int filterYear = 0;
            // filterYear stays 0 for "All Years", or for a year text that does not parse, and 0
            // shows every row.
            if (cmbYear.SelectedIndex > 0) int.TryParse(cmbYear.SelectedItem.ToString(), out filterYear);

            DataTable view = new DataTable();
            view.Columns.Add("Date", typeof(DateTime));
            view.Columns.Add("Type", typeof(string));
            view.Columns.Add("Amount", typeof(decimal));
            view.Columns.Add("Deducted", typeof(decimal));
            view.Columns.Add("Pending", typeof(decimal));
            view.Columns.Add("Description", typeof(string));

            // pending is a running balance over every row in date order, including rows outside
            // the chosen year.
            decimal pending = 0m;
            bool yearStarted = false;
            decimal paid = 0m, advanceGiven = 0m, advanceRecovered = 0m;

            foreach (DataRow row in historyRows.Rows)
            {
                DateTime date = Convert.ToDateTime(row["ExpenseDate"]);
                string category = row["Category"].ToString();
                decimal amount = Convert.ToDecimal(row["Amount"]);
                decimal deducted = Convert.ToDecimal(row["AdvanceDeducted"]);
                bool isAdvance = (category == AdvanceCategory);
                // This decides only whether a row is shown and counted in the totals. It does not
                // affect the balance.
                bool inView = (filterYear == 0 || date.Year == filterYear);

                // Carry-forward balance, shown as its own first row, before
                // the first entry in view: what the earlier entries left
                // as pending.
                if (inView && !yearStarted)
                {
                    // This runs once, at the first row in view, before that row changes pending.
                    // At that point pending holds the balance of all earlier rows. Example: a 3000
                    // advance last year, with this year chosen, gives an opening row of 3000.
                    yearStarted = true;
                    // With all years chosen, the first row is always in view while pending is
                    // still 0, so no opening row appears.
                    if (pending != 0m) AddOpeningRow(view, pending);
                }

                // Advances add their Amount and salary rows subtract AdvanceDeducted. Rows after
                // the chosen year keep updating pending, so the "Pending advance" label covers
                // every entry on file.
                if (isAdvance) pending += amount; else pending -= deducted;

                // Rows outside the year still count toward the balance above, but are not shown or
                // totalled.
                if (!inView) continue;

                // Continuing the example, a salary of 10000 that deducts 1000 adds 10000 to paid
                // and 1000 to recovered, and its Pending cell shows 2000.
                if (isAdvance) advanceGiven += amount;
                else { paid += amount; advanceRecovered += deducted; }

                // The Deducted cell is left blank for advances and for salaries that deducted
                // nothing, instead of showing 0.00.
                view.Rows.Add(new object[] {
                    date,
                    AppLanguage.T(isAdvance ? "Advance" : SalaryCategory),
                    amount,
                    isAdvance || deducted == 0 ? (object)DBNull.Value : deducted,
                    pending,
                    row["Description"] == DBNull.Value ? "" : row["Description"].ToString()
                });
            }

            // A year with recorded entries all earlier in time, and then
            // nothing this year - the summary still carries that balance
            // forward so "what they are still owed" never goes blank
            if (!yearStarted && pending != 0m && filterYear != 0 && filterYear > LastEntryYear())
                AddOpeningRow(view, pending);

            // The columns exist only after binding, so they are set up here each time the view is
            // rebuilt.
            dgHistory.DataSource = view;
            dgHistory.Columns["Date"].HeaderText = AppLanguage.T("Date");
            dgHistory.Columns["Date"].DefaultCellStyle.Format = "dd-MM-yyyy";
            dgHistory.Columns["Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgHistory.Columns["Date"].FillWeight = 80;

            dgHistory.Columns["Type"].HeaderText = AppLanguage.T("Type");
            dgHistory.Columns["Type"].FillWeight = 90;

            dgHistory.Columns["Amount"].HeaderText = AppLanguage.T("Amount");
            dgHistory.Columns["Amount"].DefaultCellStyle.Format = "N2";
            dgHistory.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgHistory.Columns["Amount"].FillWeight = 85;

            dgHistory.Columns["Deducted"].HeaderText = AppLanguage.T("Advance Deducted");
            dgHistory.Columns["Deducted"].DefaultCellStyle.Format = "N2";
            dgHistory.Columns["Deducted"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgHistory.Columns["Deducted"].FillWeight = 95;

            dgHistory.Columns["Pending"].HeaderText = AppLanguage.T("Pending Advance");
            dgHistory.Columns["Pending"].DefaultCellStyle.Format = "N2";
            dgHistory.Columns["Pending"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgHistory.Columns["Pending"].FillWeight = 95;

            dgHistory.Columns["Description"].HeaderText = AppLanguage.T("Description");
            dgHistory.Columns["Description"].FillWeight = 120;

            // The three totals cover only rows in view. The pending label uses the final running
            // balance.
            lblSalaryPaid.Text = string.Format(AppLanguage.T("Salary paid: {0}"), paid.ToString("N2"));
            lblAdvanceGiven.Text = string.Format(AppLanguage.T("Advance given: {0}"), advanceGiven.ToString("N2"));
            lblAdvanceRecovered.Text = string.Format(AppLanguage.T("Advance recovered: {0}"), advanceRecovered.ToString("N2"));
            lblPendingAdvance.Text = string.Format(AppLanguage.T("Pending advance: {0}"), pending.ToString("N2"));
        }

        /// <summary>
        /// Date, Amount and Deducted are DBNull, so those cells show blank and only the Pending
        /// balance appears.
        /// </summary>
        private static void AddOpeningRow(DataTable view, decimal pending)
        {
            view.Rows.Add(new object[] { DBNull.Value, AppLanguage.T("Opening balance"),
                DBNull.Value, DBNull.Value, pending, "" });
        }

        private int LastEntryYear()
        {
            // Returns 0 when there is no history, which any filterYear above 0 exceeds.
            if (historyRows == null || historyRows.Rows.Count == 0) return 0;
            // The last row is the latest year only because LoadHistory sorts the rows ascending by
            // date.
            return Convert.ToDateTime(historyRows.Rows[historyRows.Rows.Count - 1]["ExpenseDate"]).Year;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the components container when there is one, then hands over to Form's own
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, sets its layout, colors and fonts, and wires the event handlers.
        /// These event hookups are the only link between the controls and the handler methods
        /// above. cmbYear starts disabled here, and ClearHistory and LoadHistory later switch it.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle employeesHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle employeesCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle historyHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle historyCellStyle = new DataGridViewCellStyle();
            panel1 = new Panel();
            header = new Label();
            btnClose = new Button();
            chkShowLeft = new CheckBox();
            lblTotalEmployees = new Label();
            dgEmployees = new DataGridView();
            lblFormTitle = new Label();
            label1 = new Label();
            txtName = new TextBox();
            label2 = new Label();
            txtPhone = new TextBox();
            label3 = new Label();
            txtSalary = new TextBox();
            label4 = new Label();
            dtJoining = new DateTimePicker();
            chkActive = new CheckBox();
            btnSave = new Button();
            btnNew = new Button();
            lblHint = new Label();
            pnlDivider = new Panel();
            lblHistoryTitle = new Label();
            label5 = new Label();
            cmbYear = new ComboBox();
            dgHistory = new DataGridView();
            pnlHistoryTotals = new Panel();
            lblSalaryPaid = new Label();
            lblAdvanceGiven = new Label();
            lblAdvanceRecovered = new Label();
            lblPendingAdvance = new Label();
            panel1.SuspendLayout();
            ((ISupportInitialize)dgEmployees).BeginInit();
            ((ISupportInitialize)dgHistory).BeginInit();
            pnlHistoryTotals.SuspendLayout();
            SuspendLayout();
            //
            // panel1
            //
            panel1.BackColor = Color.FromArgb(52, 58, 64);
            panel1.Controls.Add(header);
            panel1.Controls.Add(btnClose);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1242, 54);
            panel1.TabIndex = 0;
            //
            // header
            //
            header.AutoSize = true;
            header.Font = new Font("Franklin Gothic Medium Cond", 20F, FontStyle.Regular, GraphicsUnit.Point, 0);
            header.ForeColor = Color.White;
            header.Location = new Point(20, 10);
            header.Name = "header";
            header.Size = new Size(122, 34);
            header.TabIndex = 0;
            header.Text = "Employees";
            //
            // btnClose
            //
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.BackColor = Color.FromArgb(192, 57, 43);
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnClose.ForeColor = Color.White;
            btnClose.Image = stockManagement.Properties.Resources.delete1;
            btnClose.Location = new Point(1185, 8);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(40, 36);
            btnClose.TabIndex = 20;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new EventHandler(btnClose_Click);
            //
            // chkShowLeft
            //
            chkShowLeft.AutoSize = true;
            chkShowLeft.Cursor = Cursors.Hand;
            chkShowLeft.Font = new Font("Calibri Light", 11F);
            chkShowLeft.Location = new Point(20, 66);
            chkShowLeft.Name = "chkShowLeft";
            chkShowLeft.Size = new Size(179, 22);
            chkShowLeft.TabIndex = 9;
            chkShowLeft.Text = "Show employees who left";
            chkShowLeft.UseVisualStyleBackColor = true;
            chkShowLeft.CheckedChanged += new EventHandler(chkShowLeft_CheckedChanged);
            //
            // lblTotalEmployees
            //
            lblTotalEmployees.Font = new Font("Calibri Light", 11F, FontStyle.Bold);
            lblTotalEmployees.ForeColor = Color.FromArgb(52, 58, 64);
            lblTotalEmployees.Location = new Point(200, 66);
            lblTotalEmployees.Name = "lblTotalEmployees";
            lblTotalEmployees.Size = new Size(300, 22);
            lblTotalEmployees.TabIndex = 18;
            lblTotalEmployees.TextAlign = ContentAlignment.MiddleRight;
            //
            // dgEmployees
            //
            dgEmployees.AllowUserToAddRows = false;
            dgEmployees.AllowUserToDeleteRows = false;
            dgEmployees.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            dgEmployees.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgEmployees.BackgroundColor = Color.White;
            dgEmployees.BorderStyle = BorderStyle.None;
            dgEmployees.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgEmployees.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            employeesHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            employeesHeaderStyle.BackColor = Color.FromArgb(52, 58, 64);
            employeesHeaderStyle.Font = new Font("Segoe UI", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            employeesHeaderStyle.ForeColor = Color.White;
            employeesHeaderStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            employeesHeaderStyle.SelectionForeColor = Color.White;
            employeesHeaderStyle.WrapMode = DataGridViewTriState.False;
            dgEmployees.ColumnHeadersDefaultCellStyle = employeesHeaderStyle;
            dgEmployees.ColumnHeadersHeight = 42;
            dgEmployees.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgEmployees.Cursor = Cursors.Hand;
            employeesCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            employeesCellStyle.BackColor = Color.White;
            employeesCellStyle.Font = new Font("Segoe UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            employeesCellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            employeesCellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            employeesCellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            employeesCellStyle.WrapMode = DataGridViewTriState.False;
            dgEmployees.DefaultCellStyle = employeesCellStyle;
            dgEmployees.EnableHeadersVisualStyles = false;
            dgEmployees.GridColor = Color.FromArgb(231, 233, 236);
            dgEmployees.Location = new Point(20, 94);
            dgEmployees.MultiSelect = false;
            dgEmployees.Name = "dgEmployees";
            dgEmployees.ReadOnly = true;
            dgEmployees.RowHeadersVisible = false;
            dgEmployees.RowHeadersWidth = 20;
            dgEmployees.RowTemplate.Height = 38;
            dgEmployees.RowTemplate.Resizable = DataGridViewTriState.False;
            dgEmployees.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgEmployees.Size = new Size(480, 496);
            dgEmployees.TabIndex = 8;
            dgEmployees.CellClick += new DataGridViewCellEventHandler(dgEmployees_CellClick);
            //
            // lblFormTitle
            //
            lblFormTitle.AutoSize = true;
            lblFormTitle.Font = new Font("Calibri Light", 14F, FontStyle.Bold);
            lblFormTitle.ForeColor = Color.FromArgb(52, 58, 64);
            lblFormTitle.Location = new Point(519, 62);
            lblFormTitle.Name = "lblFormTitle";
            lblFormTitle.Size = new Size(131, 23);
            lblFormTitle.TabIndex = 11;
            lblFormTitle.Text = "Add Employee";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Font = new Font("Calibri Light", 12F);
            label1.Location = new Point(520, 92);
            label1.Name = "label1";
            label1.Size = new Size(52, 19);
            label1.TabIndex = 12;
            label1.Text = "Name:";
            //
            // txtName
            //
            txtName.Font = new Font("Calibri Light", 14F);
            txtName.Location = new Point(523, 114);
            txtName.MaxLength = 100;
            txtName.Name = "txtName";
            txtName.Size = new Size(260, 30);
            txtName.TabIndex = 0;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Font = new Font("Calibri Light", 12F);
            label2.Location = new Point(792, 92);
            label2.Name = "label2";
            label2.Size = new Size(53, 19);
            label2.TabIndex = 13;
            label2.Text = "Phone:";
            //
            // txtPhone
            //
            txtPhone.Font = new Font("Calibri Light", 14F);
            txtPhone.Location = new Point(795, 114);
            txtPhone.MaxLength = 20;
            txtPhone.Name = "txtPhone";
            txtPhone.Size = new Size(180, 30);
            txtPhone.TabIndex = 1;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Font = new Font("Calibri Light", 12F);
            label3.Location = new Point(984, 92);
            label3.Name = "label3";
            label3.Size = new Size(111, 19);
            label3.TabIndex = 14;
            label3.Text = "Monthly Salary:";
            //
            // txtSalary
            //
            txtSalary.Font = new Font("Calibri Light", 14F);
            txtSalary.Location = new Point(987, 114);
            txtSalary.Name = "txtSalary";
            txtSalary.Size = new Size(230, 30);
            txtSalary.TabIndex = 2;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Font = new Font("Calibri Light", 12F);
            label4.Location = new Point(520, 152);
            label4.Name = "label4";
            label4.Size = new Size(93, 19);
            label4.TabIndex = 15;
            label4.Text = "Joining Date:";
            //
            // dtJoining
            //
            dtJoining.CustomFormat = "dd/MM/yyyy";
            dtJoining.Font = new Font("Calibri Light", 14F);
            dtJoining.Format = DateTimePickerFormat.Custom;
            dtJoining.Location = new Point(523, 174);
            dtJoining.Name = "dtJoining";
            dtJoining.ShowCheckBox = true;
            dtJoining.Size = new Size(260, 30);
            dtJoining.TabIndex = 3;
            //
            // chkActive
            //
            chkActive.AutoSize = true;
            chkActive.Checked = true;
            chkActive.CheckState = CheckState.Checked;
            chkActive.Cursor = Cursors.Hand;
            chkActive.Font = new Font("Calibri Light", 12F);
            chkActive.Location = new Point(795, 178);
            chkActive.Name = "chkActive";
            chkActive.Size = new Size(179, 23);
            chkActive.TabIndex = 4;
            chkActive.Text = "Currently working here";
            chkActive.UseVisualStyleBackColor = true;
            //
            // btnSave
            //
            btnSave.BackColor = Color.FromArgb(30, 144, 255);
            btnSave.Cursor = Cursors.Hand;
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatAppearance.MouseDownBackColor = Color.FromArgb(24, 115, 204);
            btnSave.FlatAppearance.MouseOverBackColor = Color.FromArgb(27, 130, 230);
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new Font("Calibri Light", 14F);
            btnSave.ForeColor = Color.White;
            btnSave.Image = stockManagement.Properties.Resources.save_white;
            btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            btnSave.Location = new Point(987, 170);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(110, 38);
            btnSave.TabIndex = 5;
            btnSave.Text = "SAVE";
            btnSave.TextAlign = ContentAlignment.MiddleRight;
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new EventHandler(btnSave_Click);
            //
            // btnNew
            //
            btnNew.BackColor = Color.FromArgb(90, 98, 108);
            btnNew.Cursor = Cursors.Hand;
            btnNew.FlatAppearance.BorderSize = 0;
            btnNew.FlatStyle = FlatStyle.Flat;
            btnNew.Font = new Font("Calibri Light", 14F);
            btnNew.ForeColor = Color.White;
            btnNew.Location = new Point(1107, 170);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(110, 38);
            btnNew.TabIndex = 6;
            btnNew.Text = "NEW";
            btnNew.UseVisualStyleBackColor = false;
            btnNew.Click += new EventHandler(btnNew_Click);
            //
            // lblHint
            //
            lblHint.Font = new Font("Calibri Light", 10F);
            lblHint.ForeColor = Color.FromArgb(90, 98, 108);
            lblHint.Location = new Point(520, 218);
            lblHint.Name = "lblHint";
            lblHint.Size = new Size(700, 36);
            lblHint.TabIndex = 16;
            lblHint.Text = "To give an advance, add an Expense with category \"Salary Advance\". When paying salary, choose category \"Salary\" and enter how much advance to deduct.";
            //
            // pnlDivider
            //
            pnlDivider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlDivider.BackColor = Color.FromArgb(220, 223, 227);
            pnlDivider.Location = new Point(520, 262);
            pnlDivider.Name = "pnlDivider";
            pnlDivider.Size = new Size(702, 1);
            pnlDivider.TabIndex = 21;
            //
            // lblHistoryTitle
            //
            lblHistoryTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblHistoryTitle.Font = new Font("Calibri Light", 13F, FontStyle.Bold);
            lblHistoryTitle.ForeColor = Color.FromArgb(52, 58, 64);
            lblHistoryTitle.Location = new Point(519, 272);
            lblHistoryTitle.Name = "lblHistoryTitle";
            lblHistoryTitle.Size = new Size(500, 26);
            lblHistoryTitle.TabIndex = 22;
            //
            // label5
            //
            label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label5.AutoSize = true;
            label5.Font = new Font("Calibri Light", 12F);
            label5.Location = new Point(1030, 276);
            label5.Name = "label5";
            label5.Size = new Size(42, 19);
            label5.TabIndex = 23;
            label5.Text = "Year:";
            //
            // cmbYear
            //
            cmbYear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmbYear.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbYear.Enabled = false;
            cmbYear.Font = new Font("Calibri Light", 12F);
            cmbYear.FormattingEnabled = true;
            cmbYear.Location = new Point(1075, 272);
            cmbYear.Name = "cmbYear";
            cmbYear.Size = new Size(147, 27);
            cmbYear.TabIndex = 7;
            cmbYear.SelectedIndexChanged += new EventHandler(cmbYear_SelectedIndexChanged);
            //
            // dgHistory
            //
            dgHistory.AllowUserToAddRows = false;
            dgHistory.AllowUserToDeleteRows = false;
            dgHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgHistory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgHistory.BackgroundColor = Color.White;
            dgHistory.BorderStyle = BorderStyle.None;
            dgHistory.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgHistory.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            historyHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            historyHeaderStyle.BackColor = Color.FromArgb(180, 83, 9);
            historyHeaderStyle.Font = new Font("Segoe UI", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            historyHeaderStyle.ForeColor = Color.White;
            historyHeaderStyle.SelectionBackColor = Color.FromArgb(180, 83, 9);
            historyHeaderStyle.SelectionForeColor = Color.White;
            historyHeaderStyle.WrapMode = DataGridViewTriState.False;
            dgHistory.ColumnHeadersDefaultCellStyle = historyHeaderStyle;
            dgHistory.ColumnHeadersHeight = 42;
            dgHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            historyCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            historyCellStyle.BackColor = Color.White;
            historyCellStyle.Font = new Font("Segoe UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            historyCellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            historyCellStyle.SelectionBackColor = Color.FromArgb(253, 243, 231);
            historyCellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            historyCellStyle.WrapMode = DataGridViewTriState.False;
            dgHistory.DefaultCellStyle = historyCellStyle;
            dgHistory.EnableHeadersVisualStyles = false;
            dgHistory.GridColor = Color.FromArgb(231, 233, 236);
            dgHistory.Location = new Point(520, 306);
            dgHistory.MultiSelect = false;
            dgHistory.Name = "dgHistory";
            dgHistory.ReadOnly = true;
            dgHistory.RowHeadersVisible = false;
            dgHistory.RowHeadersWidth = 20;
            dgHistory.RowTemplate.Height = 36;
            dgHistory.RowTemplate.Resizable = DataGridViewTriState.False;
            dgHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgHistory.Size = new Size(702, 226);
            dgHistory.TabIndex = 24;
            //
            // pnlHistoryTotals
            //
            pnlHistoryTotals.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlHistoryTotals.BackColor = Color.FromArgb(233, 236, 239);
            pnlHistoryTotals.Controls.Add(lblSalaryPaid);
            pnlHistoryTotals.Controls.Add(lblAdvanceGiven);
            pnlHistoryTotals.Controls.Add(lblAdvanceRecovered);
            pnlHistoryTotals.Controls.Add(lblPendingAdvance);
            pnlHistoryTotals.Location = new Point(520, 538);
            pnlHistoryTotals.Name = "pnlHistoryTotals";
            pnlHistoryTotals.Size = new Size(702, 52);
            pnlHistoryTotals.TabIndex = 25;
            //
            // lblSalaryPaid
            //
            lblSalaryPaid.Font = new Font("Calibri Light", 11F, FontStyle.Bold);
            lblSalaryPaid.ForeColor = Color.FromArgb(52, 58, 64);
            lblSalaryPaid.Location = new Point(8, 4);
            lblSalaryPaid.Name = "lblSalaryPaid";
            lblSalaryPaid.Size = new Size(340, 22);
            lblSalaryPaid.TabIndex = 0;
            //
            // lblAdvanceGiven
            //
            lblAdvanceGiven.Font = new Font("Calibri Light", 11F, FontStyle.Bold);
            lblAdvanceGiven.ForeColor = Color.FromArgb(52, 58, 64);
            lblAdvanceGiven.Location = new Point(355, 4);
            lblAdvanceGiven.Name = "lblAdvanceGiven";
            lblAdvanceGiven.Size = new Size(340, 22);
            lblAdvanceGiven.TabIndex = 1;
            //
            // lblAdvanceRecovered
            //
            lblAdvanceRecovered.Font = new Font("Calibri Light", 11F, FontStyle.Bold);
            lblAdvanceRecovered.ForeColor = Color.FromArgb(52, 58, 64);
            lblAdvanceRecovered.Location = new Point(8, 27);
            lblAdvanceRecovered.Name = "lblAdvanceRecovered";
            lblAdvanceRecovered.Size = new Size(340, 22);
            lblAdvanceRecovered.TabIndex = 2;
            //
            // lblPendingAdvance
            //
            lblPendingAdvance.Font = new Font("Calibri Light", 11F, FontStyle.Bold);
            lblPendingAdvance.ForeColor = Color.FromArgb(180, 83, 9);
            lblPendingAdvance.Location = new Point(355, 27);
            lblPendingAdvance.Name = "lblPendingAdvance";
            lblPendingAdvance.Size = new Size(340, 22);
            lblPendingAdvance.TabIndex = 3;
            //
            // AllEmployees
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(245, 246, 248);
            ClientSize = new Size(1242, 606);
            Controls.Add(pnlHistoryTotals);
            Controls.Add(dgHistory);
            Controls.Add(cmbYear);
            Controls.Add(label5);
            Controls.Add(lblHistoryTitle);
            Controls.Add(pnlDivider);
            Controls.Add(lblHint);
            Controls.Add(btnNew);
            Controls.Add(btnSave);
            Controls.Add(chkActive);
            Controls.Add(dtJoining);
            Controls.Add(label4);
            Controls.Add(txtSalary);
            Controls.Add(label3);
            Controls.Add(txtPhone);
            Controls.Add(label2);
            Controls.Add(txtName);
            Controls.Add(label1);
            Controls.Add(lblFormTitle);
            Controls.Add(dgEmployees);
            Controls.Add(lblTotalEmployees);
            Controls.Add(chkShowLeft);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "AllEmployees";
            Text = "AllEmployees";
            Load += new EventHandler(AllEmployees_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)dgEmployees).EndInit();
            ((ISupportInitialize)dgHistory).EndInit();
            pnlHistoryTotals.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
