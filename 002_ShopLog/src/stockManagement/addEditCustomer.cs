/*
 * A form that either adds a row to Customers or, when CustomerId is above zero, loads that
 * customer and updates the same row. The Load handler sets the header and, in edit mode, fills the
 * controls through LoadCustomer. The Save handler checks the name and the two credit fields, then
 * runs an UPDATE or an INSERT built from the trimmed control values. Only a successful write sets
 * the datagridreadytorefresh setting to 1 and closes the form. Closing the form hides any open
 * form named "GrayEffectForm". The input fields are built in code by AddField inside
 * InitializeComponent.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>Adds a customer, or edits the one given by CustomerId.</summary>
    public class addEditCustomer : Form
    {
        /// <summary>
        /// Zero or less means add; anything above zero means edit. It must be set before the form
        /// is shown, because both the Load handler and the Save handler read it.
        /// </summary>
        public int CustomerId { get; set; }

        private Panel panel1;
        private Label header;
        private Button btnClose;
        private TextBox txtCustomerName;
        private ComboBox cmbCustomerType;
        private TextBox txtMobile1;
        private TextBox txtMobile2;
        private TextBox txtEmail;
        private TextBox txtGSTIN;
        private TextBox txtAddress;
        private TextBox txtCreditDays;
        private TextBox txtCreditLimit;
        private Button btnSave;

        public addEditCustomer()
        {
            InitializeComponent();
            // The items are added only after InitializeComponent has created the combo. Selecting
            // index 0 gives a new customer the first type, so the type is never blank.
            cmbCustomerType.Items.AddRange(new object[] { "Retail", "Wholesale" });
            cmbCustomerType.SelectedIndex = 0;
        }

        private void addEditCustomer_Load(object sender, EventArgs e)
        {
            // The header is chosen from CustomerId before any database access, so a failed load
            // still shows the right title.
            header.Text = AppLanguage.T(CustomerId > 0 ? "Edit Customer" : "Add Customer");
            if (CustomerId > 0)
                LoadCustomer();
            txtCustomerName.Focus();
        }

        private void LoadCustomer()
        {
            try
            {
                SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
                // DataAdapter.Fill opens the closed connection itself and closes it afterwards, so
                // no Open call is needed here.
                SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM Customers WHERE CustomerId = @CustomerId", con);
                da.SelectCommand.Parameters.AddWithValue("@CustomerId", CustomerId);
                DataTable dt = new DataTable();
                da.Fill(dt);
                // If no row matches, the controls keep their defaults, the form stays in edit
                // mode, and saving would run an UPDATE that changes no row.
                if (dt.Rows.Count == 0) return;

                DataRow dr = dt.Rows[0];
                txtCustomerName.Text = dr["CustomerName"].ToString();
                string type = dr["CustomerType"].ToString();
                // The combo is a DropDownList, so setting SelectedItem to a value that is not in
                // Items would select nothing. A stored type other than the two built-in ones is
                // therefore added to the list first.
                if (!cmbCustomerType.Items.Contains(type)) cmbCustomerType.Items.Add(type);
                cmbCustomerType.SelectedItem = type;
                txtMobile1.Text = dr["Mobile1"].ToString();
                txtMobile2.Text = dr["Mobile2"].ToString();
                txtEmail.Text = dr["Email"].ToString();
                txtGSTIN.Text = dr["GSTIN"].ToString();
                txtAddress.Text = dr["Address"].ToString();
                // A NULL CreditDays gives an empty string, which the Save handler reads back as 0.
                txtCreditDays.Text = dr["CreditDays"].ToString();
                // A NULL limit shows as "0". Otherwise "0.##" drops trailing zeros, so 1500.50
                // shows as "1500.5" and 2000.00 as "2000".
                txtCreditLimit.Text = dr["CreditLimit"] == DBNull.Value ? "0" : Convert.ToDecimal(dr["CreditLimit"]).ToString("0.##");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int creditDays;
            decimal creditLimit;
            // A name made only of spaces counts as empty.
            if (txtCustomerName.Text.Trim() == "")
            {
                MessageBox.Show(AppLanguage.T("Please enter customer name."), AppLanguage.T("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCustomerName.Focus();
                return;
            }
            // A blank credit field is read as "0". Credit days use the default integer parse, so
            // "1,000" fails. The limit allows the current culture's separators, so "1,250.75"
            // under en-US gives 1250.75. A value of "-5" parses but fails the check for negative
            // numbers.
            if (!int.TryParse(txtCreditDays.Text.Trim() == "" ? "0" : txtCreditDays.Text.Trim(), out creditDays) || creditDays < 0
                || !decimal.TryParse(txtCreditLimit.Text.Trim() == "" ? "0" : txtCreditLimit.Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out creditLimit) || creditLimit < 0)
            {
                MessageBox.Show(AppLanguage.T("Please enter valid credit days and credit limit."), AppLanguage.T("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The mode is picked by the same CustomerId test as the Load handler. The INSERT text
            // does not use @CustomerId.
            string query = CustomerId > 0
                ? @"
UPDATE Customers SET
    CustomerName = @CustomerName, CustomerType = @CustomerType, Mobile1 = @Mobile1, Mobile2 = @Mobile2,
    Email = @Email, GSTIN = @GSTIN, Address = @Address, CreditDays = @CreditDays, CreditLimit = @CreditLimit
WHERE CustomerId = @CustomerId"
                : @"
INSERT INTO Customers (CustomerName, CustomerType, Mobile1, Mobile2, Email, GSTIN, Address, CreditDays, CreditLimit)
VALUES (@CustomerName, @CustomerType, @Mobile1, @Mobile2, @Email, @GSTIN, @Address, @CreditDays, @CreditLimit)";

            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                using (SqlCommand cmd = new SqlCommand(query, con))
                {
                    cmd.Parameters.AddWithValue("@CustomerId", CustomerId);
                    cmd.Parameters.AddWithValue("@CustomerName", txtCustomerName.Text.Trim());
                    // Text gives the selected item's string, so a type added in LoadCustomer is
                    // saved back unchanged.
                    cmd.Parameters.AddWithValue("@CustomerType", cmbCustomerType.Text);
                    cmd.Parameters.AddWithValue("@Mobile1", txtMobile1.Text.Trim());
                    cmd.Parameters.AddWithValue("@Mobile2", txtMobile2.Text.Trim());
                    cmd.Parameters.AddWithValue("@Email", txtEmail.Text.Trim());
                    cmd.Parameters.AddWithValue("@GSTIN", txtGSTIN.Text.Trim());
                    cmd.Parameters.AddWithValue("@Address", txtAddress.Text.Trim());
                    cmd.Parameters.AddWithValue("@CreditDays", creditDays);
                    cmd.Parameters.AddWithValue("@CreditLimit", creditLimit);
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
                // The flag is set and the form closed only after ExecuteNonQuery returns. An
                // exception skips both, so the form stays open with its input intact.
                Properties.Settings.Default.datagridreadytorefresh = 1;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void addEditCustomer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The loop counts down over Application.OpenForms and only hides matching forms, never
            // closes them.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        /// <summary>
        /// Creates a caption label at (x, y) and a text box 22 px below it, adds both straight to
        /// the form, and returns the box so the caller can keep it. For example, "Customer Name:"
        /// at (20, 62) puts its box at (20, 84), the same y as the type combo.
        /// </summary>
        private TextBox AddField(string caption, int x, int y, int width)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Font = new Font("Calibri Light", 12F);
            label.Location = new Point(x, y);
            label.Text = AppLanguage.T(caption);
            TextBox box = new TextBox();
            box.Font = new Font("Calibri Light", 14F);
            box.Location = new Point(x, y + 22);
            box.Size = new Size(width, 30);
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        /// <summary>
        /// The combo is created here but gets its items only in the constructor, after this method
        /// returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.btnSave = new Button();
            this.cmbCustomerType = new ComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(620, 49);
            // 
            // header
            // 
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F);
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(15, 6);
            this.header.Name = "header";
            this.header.Text = "Add Customer";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Image = Properties.Resources.delete1;
            this.btnClose.Location = new Point(551, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(61, 36);
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // fields
            // 
            this.txtCustomerName = AddField("Customer Name:", 20, 62, 380);
            this.txtCustomerName.Name = "txtCustomerName";
            this.cmbCustomerType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCustomerType.Font = new Font("Calibri Light", 14F);
            this.cmbCustomerType.Location = new Point(420, 84);
            this.cmbCustomerType.Name = "cmbCustomerType";
            this.cmbCustomerType.Size = new Size(180, 30);
            this.Controls.Add(new Label { AutoSize = true, Font = new Font("Calibri Light", 12F), Location = new Point(420, 62), Text = AppLanguage.T("Customer Type:") });
            this.txtMobile1 = AddField("Mobile 1:", 20, 122, 280);
            this.txtMobile1.Name = "txtMobile1";
            this.txtMobile2 = AddField("Mobile 2:", 320, 122, 280);
            this.txtMobile2.Name = "txtMobile2";
            this.txtEmail = AddField("Email:", 20, 182, 280);
            this.txtEmail.Name = "txtEmail";
            this.txtGSTIN = AddField("GSTIN:", 320, 182, 280);
            this.txtGSTIN.Name = "txtGSTIN";
            this.txtAddress = AddField("Address:", 20, 242, 580);
            this.txtAddress.Name = "txtAddress";
            this.txtCreditDays = AddField("Credit Days:", 20, 302, 280);
            this.txtCreditDays.Name = "txtCreditDays";
            this.txtCreditDays.Text = "0";
            this.txtCreditLimit = AddField("Credit Limit:", 320, 302, 280);
            this.txtCreditLimit.Name = "txtCreditLimit";
            this.txtCreditLimit.Text = "0";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(30, 144, 255);
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Segoe UI", 12F);
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Image = Properties.Resources.save_white;
            this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSave.Location = new Point(470, 370);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(130, 40);
            this.btnSave.Text = AppLanguage.T("SAVE");
            this.btnSave.TextAlign = ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // addEditCustomer
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(620, 425);
            this.Controls.Add(this.cmbCustomerType);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "addEditCustomer";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "addEditCustomer";
            this.Load += new EventHandler(this.addEditCustomer_Load);
            this.FormClosed += new FormClosedEventHandler(this.addEditCustomer_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
