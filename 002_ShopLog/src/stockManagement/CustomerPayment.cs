/*
 * Records a payment from a customer whose CustomerType is not 'Walking', against that customer's
 * sales that still carry a balance. Load fills the payment modes and customer list, optionally
 * preselects a customer, then calls LoadDues; after that, every customer change reloads the dues
 * grid. Saving inserts one CustomerPayments row, then walks the grid's dues table in order. For
 * each sale it writes a CustomerPaymentAllocations row and moves that share from BalanceAmount to
 * PaidAmount, all inside one transaction. On success it sets a settings flag and closes, and
 * closing hides any open form named GrayEffectForm.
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
    /// <summary>
    /// Receives a payment from a customer: shows the unpaid bills, records CustomerPayments and
    /// CustomerPaymentAllocations against the oldest unpaid sales and lowers their balance.
    /// </summary>
    public class CustomerPayment : Form
    {
        /// <summary>
        /// When above zero, Load selects this customer after binding the list, so it has to be set
        /// before the form is shown.
        /// </summary>
        public int PreselectedCustomerId { get; set; }

        private Panel panel1;
        private Label header;
        private Button btnClose;
        private ComboBox cmbCustomer;
        private DataGridView dgDues;
        private Label lblTotalDue;
        private DateTimePicker dtPaymentDate;
        private TextBox txtAmount;
        private ComboBox cmbPaymentMode;
        private TextBox txtReferenceNo;
        private TextBox txtNotes;
        private Button btnSave;
        /// <summary>
        /// Stays true until Load has bound and preselected the customer list, so the
        /// SelectedIndexChanged events raised by binding do not call LoadDues; Load then calls
        /// LoadDues once itself.
        /// </summary>
        private bool IsLoading = true;

        public CustomerPayment()
        {
            InitializeComponent();
        }

        private void CustomerPayment_Load(object sender, EventArgs e)
        {
            cmbPaymentMode.Items.AddRange(new object[] { "Cash", "UPI", "Card", "Cheque", "Bank Transfer" });
            cmbPaymentMode.SelectedIndex = 0;
            dtPaymentDate.Value = DateTime.Today;
            try
            {
                SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
                SqlDataAdapter da = new SqlDataAdapter(
                    "SELECT CustomerId, CustomerName FROM Customers WHERE CustomerType <> 'Walking' ORDER BY CustomerName", con);
                DataTable dt = new DataTable();
                da.Fill(dt);
                cmbCustomer.DataSource = dt;
                cmbCustomer.DisplayMember = "CustomerName";
                cmbCustomer.ValueMember = "CustomerId";
                // Clears the automatic first-row selection, so no customer is chosen unless
                // PreselectedCustomerId picks one.
                cmbCustomer.SelectedIndex = -1;
                if (PreselectedCustomerId > 0)
                    cmbCustomer.SelectedValue = PreselectedCustomerId;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            IsLoading = false;
            LoadDues();
        }

        private int SelectedCustomerId
        {
            // While nothing is selected SelectedValue is not an int, so this returns 0. LoadDues
            // then queries with CustomerId 0, and btnSave_Click refuses to save.
            get { return cmbCustomer.SelectedValue is int ? (int)cmbCustomer.SelectedValue : 0; }
        }

        /// <summary>
        /// Loads unpaid sales ordered by SaleDate and then SaleId. btnSave_Click allocates over
        /// this same DataTable, taken back from the grid, so this order decides that the oldest
        /// bill is paid first.
        /// </summary>
        private void LoadDues()
        {
            try
            {
                SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
                SqlDataAdapter da = new SqlDataAdapter(@"
SELECT SaleId, InvoiceNo, SaleDate, NetAmount, PaidAmount, BalanceAmount
FROM SaleMaster
WHERE CustomerId = @CustomerId AND BalanceAmount > 0
ORDER BY SaleDate, SaleId", con);
                da.SelectCommand.Parameters.AddWithValue("@CustomerId", SelectedCustomerId);
                DataTable dt = new DataTable();
                da.Fill(dt);
                dgDues.DataSource = dt;
                // SaleId is hidden but stays in the table, because the allocation step needs it to
                // update each sale.
                dgDues.Columns["SaleId"].Visible = false;
                dgDues.Columns["InvoiceNo"].HeaderText = AppLanguage.T("Invoice No.");
                dgDues.Columns["SaleDate"].HeaderText = AppLanguage.T("Date");
                dgDues.Columns["SaleDate"].DefaultCellStyle.Format = "dd-MM-yyyy";
                dgDues.Columns["NetAmount"].HeaderText = AppLanguage.T("Amount");
                dgDues.Columns["PaidAmount"].HeaderText = AppLanguage.T("Paid");
                dgDues.Columns["BalanceAmount"].HeaderText = AppLanguage.T("Balance");
                foreach (string c in new[] { "NetAmount", "PaidAmount", "BalanceAmount" })
                {
                    dgDues.Columns[c].DefaultCellStyle.Format = "N2";
                    dgDues.Columns[c].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                // Sums the loaded balances; for example, rows of 500.00 and 250.50 show "Total Due
                // : 750.50" in the current culture's N2 format.
                lblTotalDue.Text = AppLanguage.T("Total Due :") + " " + TotalDue(dt).ToString("N2");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds up BalanceAmount over every row of the given table; an empty table gives 0.
        /// </summary>
        private static decimal TotalDue(DataTable dues)
        {
            decimal total = 0;
            foreach (DataRow r in dues.Rows)
                total += Convert.ToDecimal(r["BalanceAmount"]);
            return total;
        }

        private void cmbCustomer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            LoadDues();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            decimal amount;
            // Allocations follow the dues as they were last loaded into the grid, not a fresh
            // query.
            DataTable dues = dgDues.DataSource as DataTable;
            if (SelectedCustomerId == 0 || dues == null)
            {
                MessageBox.Show(AppLanguage.T("Please select a customer."), AppLanguage.T("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Parsing uses the current culture with NumberStyles.Number, so group separators are
            // accepted, while zero and negative amounts are rejected.
            if (!decimal.TryParse(txtAmount.Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out amount) || amount <= 0)
            {
                MessageBox.Show(AppLanguage.T("Please enter a valid amount."), AppLanguage.T("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Refusing more than the total due guarantees the allocation loop can place the whole
            // amount on the listed bills.
            if (amount > TotalDue(dues))
            {
                MessageBox.Show(string.Format(AppLanguage.T("Amount is more than the total due ({0})."), TotalDue(dues).ToString("N2")),
                    AppLanguage.T("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            {
                con.Open();
                // The payment row and every allocation commit or roll back together; on any error
                // nothing is kept and the form stays open.
                SqlTransaction tran = con.BeginTransaction();
                try
                {
                    int paymentId;
                    using (SqlCommand cmd = new SqlCommand(@"
INSERT INTO CustomerPayments (CustomerId, PaymentDate, Amount, PaymentMode, ReferenceNo, Notes)
VALUES (@CustomerId, @PaymentDate, @Amount, @PaymentMode, @ReferenceNo, @Notes);
SELECT CAST(SCOPE_IDENTITY() AS INT);", con, tran))
                    {
                        cmd.Parameters.AddWithValue("@CustomerId", SelectedCustomerId);
                        cmd.Parameters.AddWithValue("@PaymentDate", dtPaymentDate.Value.Date);
                        cmd.Parameters.AddWithValue("@Amount", amount);
                        cmd.Parameters.AddWithValue("@PaymentMode", cmbPaymentMode.Text);
                        // A blank reference is stored as NULL, while blank notes get the default
                        // text "Customer payment".
                        cmd.Parameters.AddWithValue("@ReferenceNo", txtReferenceNo.Text.Trim() == "" ? (object)DBNull.Value : txtReferenceNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Notes", txtNotes.Text.Trim() == "" ? "Customer payment" : txtNotes.Text.Trim());
                        // SCOPE_IDENTITY in the same batch returns the id generated by this
                        // insert, which every allocation row links to.
                        paymentId = Convert.ToInt32(cmd.ExecuteScalar());
                    }

                    // Oldest unpaid bill first.
                    decimal remaining = amount;
                    foreach (DataRow r in dues.Rows)
                    {
                        if (remaining <= 0) break;
                        // Each bill takes at most its own balance. Example: paying 700 against
                        // balances 500 and 250 gives 500 to the first bill and 200 to the second,
                        // leaving it 50 due; remaining is then 0 and the loop stops.
                        decimal part = Math.Min(remaining, Convert.ToDecimal(r["BalanceAmount"]));
                        using (SqlCommand cmd = new SqlCommand(@"
INSERT INTO CustomerPaymentAllocations (PaymentId, SaleId, Amount) VALUES (@PaymentId, @SaleId, @Amount);
UPDATE SaleMaster SET PaidAmount = PaidAmount + @Amount, BalanceAmount = BalanceAmount - @Amount WHERE SaleId = @SaleId;", con, tran))
                        {
                            // One command runs both the allocation insert and the sale update, so
                            // both use the same @Amount for the same @SaleId.
                            cmd.Parameters.AddWithValue("@PaymentId", paymentId);
                            cmd.Parameters.AddWithValue("@SaleId", Convert.ToInt32(r["SaleId"]));
                            cmd.Parameters.AddWithValue("@Amount", part);
                            cmd.ExecuteNonQuery();
                        }
                        remaining -= part;
                    }
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            // Reached only after a successful commit, because the failure path returns before this
            // line.
            Properties.Settings.Default.datagridreadytorefresh = 1;
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CustomerPayment_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Walks the open forms from the end and hides, rather than closes, each match.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        /// <summary>
        /// Layout helper for InitializeComponent: adds a translated label directly to the form's
        /// controls at the given position.
        /// </summary>
        private void AddLabel(string caption, int x, int y)
        {
            Controls.Add(new Label { AutoSize = true, Font = new Font("Calibri Light", 12F), Location = new Point(x, y), Text = AppLanguage.T(caption) });
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.cmbCustomer = new ComboBox();
            this.dgDues = new DataGridView();
            this.lblTotalDue = new Label();
            this.dtPaymentDate = new DateTimePicker();
            this.txtAmount = new TextBox();
            this.cmbPaymentMode = new ComboBox();
            this.txtReferenceNo = new TextBox();
            this.txtNotes = new TextBox();
            this.btnSave = new Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDues)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(700, 49);
            // 
            // header
            // 
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F);
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(15, 6);
            this.header.Name = "header";
            this.header.Text = AppLanguage.T("Receive Payment");
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Image = Properties.Resources.delete1;
            this.btnClose.Location = new Point(631, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(61, 36);
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // cmbCustomer
            // 
            AddLabel("Customer:", 20, 62);
            this.cmbCustomer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCustomer.Font = new Font("Calibri Light", 14F);
            this.cmbCustomer.Location = new Point(20, 84);
            this.cmbCustomer.Name = "cmbCustomer";
            this.cmbCustomer.Size = new Size(400, 30);
            this.cmbCustomer.SelectedIndexChanged += new EventHandler(this.cmbCustomer_SelectedIndexChanged);
            // 
            // dgDues
            // 
            this.dgDues.AllowUserToAddRows = false;
            this.dgDues.AllowUserToDeleteRows = false;
            this.dgDues.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgDues.BackgroundColor = Color.White;
            this.dgDues.Font = new Font("Segoe UI", 10F);
            this.dgDues.Location = new Point(20, 126);
            this.dgDues.Name = "dgDues";
            this.dgDues.ReadOnly = true;
            this.dgDues.RowHeadersVisible = false;
            this.dgDues.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgDues.Size = new Size(660, 200);
            // 
            // lblTotalDue
            // 
            this.lblTotalDue.AutoSize = true;
            this.lblTotalDue.Font = new Font("Calibri Light", 14F, FontStyle.Bold);
            this.lblTotalDue.Location = new Point(20, 332);
            this.lblTotalDue.Name = "lblTotalDue";
            // 
            // payment fields
            // 
            AddLabel("Payment Date:", 20, 366);
            this.dtPaymentDate.CustomFormat = "dd/MM/yyyy";
            this.dtPaymentDate.Font = new Font("Calibri Light", 14F);
            this.dtPaymentDate.Format = DateTimePickerFormat.Custom;
            this.dtPaymentDate.Location = new Point(20, 388);
            this.dtPaymentDate.Name = "dtPaymentDate";
            this.dtPaymentDate.Size = new Size(200, 30);
            AddLabel("Amount:", 240, 366);
            this.txtAmount.Font = new Font("Calibri Light", 14F);
            this.txtAmount.Location = new Point(240, 388);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new Size(200, 30);
            AddLabel("Payment Mode:", 460, 366);
            this.cmbPaymentMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaymentMode.Font = new Font("Calibri Light", 14F);
            this.cmbPaymentMode.Location = new Point(460, 388);
            this.cmbPaymentMode.Name = "cmbPaymentMode";
            this.cmbPaymentMode.Size = new Size(220, 30);
            AddLabel("Reference No:", 20, 426);
            this.txtReferenceNo.Font = new Font("Calibri Light", 14F);
            this.txtReferenceNo.Location = new Point(20, 448);
            this.txtReferenceNo.Name = "txtReferenceNo";
            this.txtReferenceNo.Size = new Size(200, 30);
            AddLabel("Notes:", 240, 426);
            this.txtNotes.Font = new Font("Calibri Light", 14F);
            this.txtNotes.Location = new Point(240, 448);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new Size(440, 30);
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
            this.btnSave.Location = new Point(550, 496);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(130, 40);
            this.btnSave.Text = AppLanguage.T("SAVE");
            this.btnSave.TextAlign = ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // CustomerPayment
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(700, 550);
            this.Controls.Add(this.cmbCustomer);
            this.Controls.Add(this.dgDues);
            this.Controls.Add(this.lblTotalDue);
            this.Controls.Add(this.dtPaymentDate);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.cmbPaymentMode);
            this.Controls.Add(this.txtReferenceNo);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "CustomerPayment";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CustomerPayment";
            this.Load += new EventHandler(this.CustomerPayment_Load);
            this.FormClosed += new FormClosedEventHandler(this.CustomerPayment_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDues)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
