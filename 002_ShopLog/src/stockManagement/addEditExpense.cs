/*
 * A form that inserts one Expenses row, or updates the row given by ExpenseId when IsEdit is true.
 * The combo index maps into Categories, so the shown text can be translated while the stored value
 * stays the array entry. The Load handler reads the expense, binds the employee list, fills the
 * fields, then clears IsLoading and calls ShowEmployeeFields. After that, changes to the category
 * or employee call ShowEmployeeFields again to switch the employee and advance controls on or off.
 * The Save handler checks the category, amount and employee, checks a salary's advance deduction
 * against AllEmployees.GetPendingAdvance, writes the row, sets the datagridreadytorefresh setting
 * and closes.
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
    /// <summary>
    /// Adds or edits one row of Expenses. 'Salary' and 'Salary Advance' are for an employee;
    /// a 'Salary' may take back part of the employee's pending advance (AdvanceDeducted).
    /// </summary>
    public class addEditExpense : Form
    {
        // The stored values, in the order of Report_Expense's category list.
        public static readonly string[] Categories = new string[]
        {
            "Electricity Bill", "Phone/Internet Bill", "Petrol/Fuel", AllEmployees.SalaryCategory, AllEmployees.AdvanceCategory,
            "Stationery", "Rent", "Maintenance & Repairs", "Other"
        };

        /// <summary>
        /// IsEdit alone picks UPDATE or INSERT. ExpenseId is used for loading, for the UPDATE key
        /// and for GetPendingAdvance, where it stays 0 when adding unless set.
        /// </summary>
        public bool IsEdit { get; set; }
        public int ExpenseId { get; set; }

        private Panel panel1;
        private Label header;
        private Button btnClose;
        private Label label1;
        private DateTimePicker dtExpenseDate;
        private Label label2;
        private ComboBox cmbCategory;
        private Label label3;
        private ComboBox cmbEmployee;
        private Label lblPendingAdvance;
        private Label label4;
        private TextBox txtAmount;
        private Label label5;
        private TextBox txtAdvanceDeducted;
        private Label label6;
        private TextBox txtDescription;
        private Button btnSave;

        /// <summary>
        /// Stays true until the Load handler has filled the controls. Without it, the
        /// SelectedIndexChanged events raised while binding and selecting would run
        /// ShowEmployeeFields on half-filled controls and clear the employee before the category is
        /// set.
        /// </summary>
        private bool IsLoading = true;
        private System.ComponentModel.IContainer components = null;

        public addEditExpense()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // Items are added in the order of Categories, so combo index i stands for
            // Categories[i]. They are added before the English check so that English also gets
            // them.
            foreach (string category in Categories) cmbCategory.Items.Add(AppLanguage.T(category));
            // The designer texts are already English, so only other languages need the label
            // updates below.
            if (AppLanguage.IsEnglish) return;
            label1.Text = AppLanguage.T("Date:");
            label2.Text = AppLanguage.T("Category:");
            label3.Text = AppLanguage.T("Employee:");
            label4.Text = AppLanguage.T("Amount:");
            label5.Text = AppLanguage.T("Advance Deducted:");
            label6.Text = AppLanguage.T("Description:");
            btnSave.Text = AppLanguage.T("SAVE");
        }

        private string SelectedCategory
        {
            // With nothing selected this gives "", which the Save handler rejects.
            get { return cmbCategory.SelectedIndex < 0 ? "" : Categories[cmbCategory.SelectedIndex]; }
        }

        private int SelectedEmployeeId
        {
            // With no employee selected SelectedValue is null, which is read as 0. Later checks
            // treat 0 as "no employee".
            get { return cmbEmployee.SelectedValue == null ? 0 : Convert.ToInt32(cmbEmployee.SelectedValue); }
        }

        private void addEditExpense_Load(object sender, EventArgs e)
        {
            header.Text = AppLanguage.T(IsEdit ? "Edit Expense" : "Add Expense");
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    DataTable expense = new DataTable();
                    if (IsEdit)
                    {
                        SqlDataAdapter da = new SqlDataAdapter(
                            "SELECT ExpenseDate, Category, EmployeeId, Description, Amount, AdvanceDeducted FROM Expenses WHERE ExpenseId = @ExpenseId", con);
                        da.SelectCommand.Parameters.AddWithValue("@ExpenseId", ExpenseId);
                        da.Fill(expense);
                    }
                    // In add mode, or when the row is missing, this is DBNull, and 0 is passed as
                    // @EmployeeId below.
                    object employeeId = expense.Rows.Count == 0 ? DBNull.Value : expense.Rows[0]["EmployeeId"];

                    // Working employees, plus the one this expense was for even if they have left since.
                    SqlDataAdapter employees = new SqlDataAdapter(
                        "SELECT EmployeeId, EmployeeName FROM Employees WHERE IsActive = 1 OR EmployeeId = @EmployeeId ORDER BY EmployeeName", con);
                    employees.SelectCommand.Parameters.AddWithValue("@EmployeeId", employeeId == DBNull.Value ? 0 : employeeId);
                    DataTable dt = new DataTable();
                    employees.Fill(dt);
                    cmbEmployee.DisplayMember = "EmployeeName";
                    cmbEmployee.ValueMember = "EmployeeId";
                    cmbEmployee.DataSource = dt;
                    // Binding a DataSource selects the first row, so the selection is reset so
                    // that no employee appears chosen by default.
                    cmbEmployee.SelectedIndex = -1;

                    if (expense.Rows.Count > 0)
                    {
                        DataRow row = expense.Rows[0];
                        dtExpenseDate.Value = Convert.ToDateTime(row["ExpenseDate"]);
                        // The stored value is looked up in Categories. A value not in the array
                        // gives -1, which leaves the category blank, and saving is then refused
                        // until one is picked.
                        cmbCategory.SelectedIndex = Array.IndexOf(Categories, row["Category"].ToString());
                        if (employeeId != DBNull.Value) cmbEmployee.SelectedValue = Convert.ToInt32(employeeId);
                        // "0.##" shows 250.00 as "250" and 99.50 as "99.5".
                        txtAmount.Text = Convert.ToDecimal(row["Amount"]).ToString("0.##");
                        txtAdvanceDeducted.Text = Convert.ToDecimal(row["AdvanceDeducted"]).ToString("0.##");
                        txtDescription.Text = row["Description"] == DBNull.Value ? "" : row["Description"].ToString();
                    }
                    else
                    {
                        dtExpenseDate.Value = DateTime.Today;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppLanguage.T("Expense"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This is cleared even if loading failed, so the field rules still apply. The call
            // below then sets up the controls once for the loaded category.
            IsLoading = false;
            ShowEmployeeFields();
        }

        // The employee is for salary and advance only; the advance deducted (and what is pending) for salary only.
        private void ShowEmployeeFields()
        {
            if (IsLoading) return;
            string category = SelectedCategory;
            bool forEmployee = category == AllEmployees.SalaryCategory || category == AllEmployees.AdvanceCategory;
            bool isSalary = category == AllEmployees.SalaryCategory;
            cmbEmployee.Enabled = forEmployee;
            // Leaving an employee category clears the employee, so SelectedEmployeeId returns to
            // 0.
            if (!forEmployee) cmbEmployee.SelectedIndex = -1;
            // The deduction label, its text box and the pending text are shown together, and only
            // for Salary.
            label5.Visible = txtAdvanceDeducted.Visible = lblPendingAdvance.Visible = isSalary;
            // The pending amount is fetched only when a salary has an employee. It is shown with
            // "N2", so 1500 appears as "1,500.00" under en-US.
            if (isSalary && SelectedEmployeeId > 0)
                lblPendingAdvance.Text = string.Format(AppLanguage.T("Pending advance: {0}"),
                    AllEmployees.GetPendingAdvance(SelectedEmployeeId, ExpenseId).ToString("N2"));
            else
                lblPendingAdvance.Text = "";
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowEmployeeFields();
        }

        private void cmbEmployee_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowEmployeeFields();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string category = SelectedCategory;
            if (category == "")
            {
                MessageBox.Show(AppLanguage.T("Please select a category."), AppLanguage.T("Expense"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            decimal amount;
            // The amount must parse and be above zero, so "0" and "-10" are both rejected.
            if (!decimal.TryParse(txtAmount.Text.Trim(), out amount) || amount <= 0)
            {
                MessageBox.Show(AppLanguage.T("Enter a valid amount."), AppLanguage.T("Expense"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtAmount.Focus();
                return;
            }

            bool forEmployee = category == AllEmployees.SalaryCategory || category == AllEmployees.AdvanceCategory;
            // Salary and advance rows need an employee, since SelectedEmployeeId is written as
            // EmployeeId below.
            if (forEmployee && SelectedEmployeeId == 0)
            {
                MessageBox.Show(AppLanguage.T("Please select the employee."), AppLanguage.T("Expense"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            decimal deducted = 0;
            try
            {
                // Only a salary with a non-blank deduction is checked. Other categories hide the
                // field and save 0 whatever text it holds.
                if (category == AllEmployees.SalaryCategory && txtAdvanceDeducted.Text.Trim() != "")
                {
                    if (!decimal.TryParse(txtAdvanceDeducted.Text.Trim(), out deducted) || deducted < 0)
                    {
                        MessageBox.Show(AppLanguage.T("Enter a valid amount."), AppLanguage.T("Expense"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtAdvanceDeducted.Focus();
                        return;
                    }
                    // This sits inside the try block, so a database error here shows the error
                    // box. For example, with 2000 pending, 2500 is refused and 2000 is accepted.
                    decimal pending = AllEmployees.GetPendingAdvance(SelectedEmployeeId, ExpenseId);
                    if (deducted > pending)
                    {
                        MessageBox.Show(string.Format(AppLanguage.T("The advance deducted cannot be more than the pending advance ({0})."), pending.ToString("N2")),
                            AppLanguage.T("Expense"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtAdvanceDeducted.Focus();
                        return;
                    }
                }

                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // Only the INSERT sets CreatedBy. An UPDATE leaves the row's CreatedBy as it
                    // was.
                    string sql = IsEdit
                        ? @"
UPDATE Expenses
SET
    ExpenseDate = @ExpenseDate,
    Category = @Category,
    EmployeeId = @EmployeeId,
    Description = @Description,
    Amount = @Amount,
    AdvanceDeducted = @AdvanceDeducted
WHERE ExpenseId = @ExpenseId"
                        : @"
INSERT INTO Expenses
(ExpenseDate, Category, EmployeeId, Description, Amount, AdvanceDeducted, CreatedBy)
VALUES
(@ExpenseDate, @Category, @EmployeeId, @Description, @Amount, @AdvanceDeducted, @CreatedBy)";

                    using (SqlCommand cmd = new SqlCommand(sql, con))
                    {
                        // Only the date part is stored, and the picker's time of day is dropped.
                        cmd.Parameters.AddWithValue("@ExpenseDate", dtExpenseDate.Value.Date);
                        cmd.Parameters.AddWithValue("@Category", category);
                        // Categories that are not for an employee store NULL here, never an id.
                        cmd.Parameters.AddWithValue("@EmployeeId", forEmployee ? (object)SelectedEmployeeId : DBNull.Value);
                        // A blank description is stored as NULL, and the Load handler turns NULL
                        // back into "".
                        cmd.Parameters.AddWithValue("@Description",
                            txtDescription.Text.Trim() == "" ? (object)DBNull.Value : txtDescription.Text.Trim());
                        cmd.Parameters.AddWithValue("@Amount", amount);
                        cmd.Parameters.AddWithValue("@AdvanceDeducted", deducted);
                        // @ExpenseId exists only for the UPDATE and @CreatedBy only for the
                        // INSERT, matching the parameters each SQL text names.
                        if (IsEdit) cmd.Parameters.AddWithValue("@ExpenseId", ExpenseId);
                        else cmd.Parameters.AddWithValue("@CreatedBy", UserAccess.Username);
                        con.Open();
                        cmd.ExecuteNonQuery();
                    }
                }

                // This runs only after the write succeeds. Any exception skips it and Close, and
                // the form stays open.
                Properties.Settings.Default.datagridreadytorefresh = 1;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppLanguage.T("Expense"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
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
        /// The label is always at x 20, 3 px below y, so it lines up with the 32 px control placed
        /// at the same y and x 190.
        /// </summary>
        private static void FieldLabel(Label label, string name, string text, int y)
        {
            label.AutoSize = true;
            label.Font = new Font("Calibri Light", 14.25F);
            label.Location = new Point(20, y + 3);
            label.Name = name;
            label.Text = text;
        }

        /// <summary>
        /// The y position is fixed at 400 within the 460 px form, and only x varies.
        /// </summary>
        private static void SaveButton(Button button, string name, string text, Color color, Image image, int x)
        {
            button.BackColor = color;
            button.Cursor = Cursors.Hand;
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("Calibri Light", 15F);
            button.ForeColor = Color.White;
            button.Image = image;
            button.ImageAlign = ContentAlignment.MiddleLeft;
            button.Location = new Point(x, 400);
            button.Name = name;
            button.Size = new Size(150, 40);
            button.Text = text;
            button.TextAlign = ContentAlignment.MiddleRight;
            button.UseVisualStyleBackColor = false;
        }

        /// <summary>
        /// The texts here are English. ApplyLanguage runs after this method to add the category
        /// items and translate the labels.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.label1 = new Label();
            this.dtExpenseDate = new DateTimePicker();
            this.label2 = new Label();
            this.cmbCategory = new ComboBox();
            this.label3 = new Label();
            this.cmbEmployee = new ComboBox();
            this.lblPendingAdvance = new Label();
            this.label4 = new Label();
            this.txtAmount = new TextBox();
            this.label5 = new Label();
            this.txtAdvanceDeducted = new TextBox();
            this.label6 = new Label();
            this.txtDescription = new TextBox();
            this.btnSave = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1 (title bar)
            // 
            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(520, 49);
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F);
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(15, 6);
            this.header.Name = "header";
            this.header.Text = "Add Expense";
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(470, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(40, 35);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // fields
            // 
            FieldLabel(this.label1, "label1", "Date:", 70);
            this.dtExpenseDate.CustomFormat = "dd/MM/yyyy";
            this.dtExpenseDate.Font = new Font("Calibri Light", 15F);
            this.dtExpenseDate.Format = DateTimePickerFormat.Custom;
            this.dtExpenseDate.Location = new Point(190, 70);
            this.dtExpenseDate.Name = "dtExpenseDate";
            this.dtExpenseDate.Size = new Size(150, 32);
            this.dtExpenseDate.TabIndex = 0;
            FieldLabel(this.label2, "label2", "Category:", 115);
            this.cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCategory.Font = new Font("Calibri Light", 15F);
            this.cmbCategory.Location = new Point(190, 115);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new Size(300, 32);
            this.cmbCategory.TabIndex = 1;
            this.cmbCategory.SelectedIndexChanged += new EventHandler(this.cmbCategory_SelectedIndexChanged);
            FieldLabel(this.label3, "label3", "Employee:", 160);
            this.cmbEmployee.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEmployee.Font = new Font("Calibri Light", 15F);
            this.cmbEmployee.Location = new Point(190, 160);
            this.cmbEmployee.Name = "cmbEmployee";
            this.cmbEmployee.Size = new Size(300, 32);
            this.cmbEmployee.TabIndex = 2;
            this.cmbEmployee.SelectedIndexChanged += new EventHandler(this.cmbEmployee_SelectedIndexChanged);
            this.lblPendingAdvance.AutoSize = true;
            this.lblPendingAdvance.Font = new Font("Calibri Light", 11F);
            this.lblPendingAdvance.ForeColor = Color.FromArgb(255, 128, 0);
            this.lblPendingAdvance.Location = new Point(190, 195);
            this.lblPendingAdvance.Name = "lblPendingAdvance";
            FieldLabel(this.label4, "label4", "Amount:", 220);
            this.txtAmount.Font = new Font("Calibri Light", 15F);
            this.txtAmount.Location = new Point(190, 220);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new Size(150, 32);
            this.txtAmount.TabIndex = 3;
            FieldLabel(this.label5, "label5", "Advance Deducted:", 265);
            this.txtAdvanceDeducted.Font = new Font("Calibri Light", 15F);
            this.txtAdvanceDeducted.Location = new Point(190, 265);
            this.txtAdvanceDeducted.Name = "txtAdvanceDeducted";
            this.txtAdvanceDeducted.Size = new Size(150, 32);
            this.txtAdvanceDeducted.TabIndex = 4;
            FieldLabel(this.label6, "label6", "Description:", 310);
            this.txtDescription.Font = new Font("Calibri Light", 15F);
            this.txtDescription.Location = new Point(190, 310);
            this.txtDescription.MaxLength = 500;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(300, 70);
            this.txtDescription.TabIndex = 5;
            // 
            // btnSave
            // 
            SaveButton(this.btnSave, "btnSave", "SAVE", Color.FromArgb(255, 128, 0), Resources.save_white, 340);
            this.btnSave.TabIndex = 6;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // addEditExpense
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(520, 460);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtAdvanceDeducted);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblPendingAdvance);
            this.Controls.Add(this.cmbEmployee);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbCategory);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtExpenseDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "addEditExpense";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "addEditExpense";
            this.Load += new EventHandler(this.addEditExpense_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
