/*
 * Handles a payment to a supplier. On Load the payment-mode and supplier lists are filled,
 * PreselectedSupplierId is applied if it is set, and LoadDue shows and totals that supplier's
 * outstanding purchases. Changing the supplier reloads the list once loading has finished. Save
 * checks the supplier and the amount against a freshly computed total. In one transaction it then
 * inserts the payment, splits it across the purchases that DuePurchases returns, and updates their
 * PaidAmount and BalanceAmount. On close, any form named GrayEffectForm is hidden.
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
    // Pays a supplier. The payment settles the oldest unpaid purchases first.
    public class SupplierPayment : Form
    {
        /// <summary>
        /// Set by the caller before Load; a value above 0 selects that supplier, while 0 leaves the
        /// list without a selection.
        /// </summary>
        public int PreselectedSupplierId = 0;
        /// <summary>
        /// Stays true while Load binds and sets the supplier list, so the SelectedIndexChanged
        /// events raised then do not each call LoadDue; Load calls it once at the end.
        /// </summary>
        private bool IsLoading = true;

        private Panel panel1;
        private Label header;
        private Button btnClose;
        private Label label1;
        private ComboBox cmbSupplier;
        private Label label2;
        private Label lblDue;
        private DataGridView dgDue;
        private Label label3;
        private DateTimePicker dtPaymentDate;
        private Label label4;
        private TextBox txtAmount;
        private Label label5;
        private ComboBox cmbPaymentMode;
        private Label label6;
        private TextBox txtReferenceNo;
        private Label label7;
        private TextBox txtNotes;
        private Button btnSave;
        private IContainer components = null;

        public SupplierPayment()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // The designer texts are already English, so nothing needs replacing.
            if (AppLanguage.IsEnglish) return;
            header.Text = AppLanguage.T("Supplier Payment");
            label1.Text = AppLanguage.T("Supplier");
            label2.Text = AppLanguage.T("Total Due");
            label3.Text = AppLanguage.T("Payment Date");
            label4.Text = AppLanguage.T("Amount");
            label5.Text = AppLanguage.T("Payment Mode");
            label6.Text = AppLanguage.T("Reference No");
            label7.Text = AppLanguage.T("Notes");
            btnSave.Text = AppLanguage.T("Save");
        }

        private void SupplierPayment_Load(object sender, EventArgs e)
        {
            // The chosen item's text is saved as-is in PaymentMode.
            cmbPaymentMode.Items.AddRange(new object[] { "Cash", "UPI", "Card", "Cheque", "Bank Transfer" });
            cmbPaymentMode.SelectedIndex = 0;
            try
            {
                SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
                SqlDataAdapter da = new SqlDataAdapter(
                    "SELECT SupplierId, SupplierName FROM Suppliers ORDER BY SupplierName", con);
                DataTable dt = new DataTable();
                da.Fill(dt);
                cmbSupplier.DataSource = dt;
                cmbSupplier.DisplayMember = "SupplierName";
                cmbSupplier.ValueMember = "SupplierId";
                // Binding selects the first supplier; -1 clears that so nothing is chosen unless a
                // supplier is preselected.
                cmbSupplier.SelectedIndex = -1;
                if (PreselectedSupplierId > 0)
                    cmbSupplier.SelectedValue = PreselectedSupplierId;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // This is cleared even if loading the suppliers failed; LoadDue then sees a null
            // SelectedValue and binds 0.
            IsLoading = false;
            LoadDue();
        }

        private void cmbSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsLoading) LoadDue();
        }

        // The supplier's purchases with a balance, oldest first.
        private DataTable DuePurchases(SqlConnection con, SqlTransaction tran)
        {
            // Taking the connection and an optional transaction lets the display (tran null) and
            // the save share one query and one order; PurchaseId breaks ties between purchases on
            // the same date.
            SqlCommand cmd = new SqlCommand(@"
SELECT PurchaseId, PurchaseNo, PurchaseDate, NetAmount, PaidAmount, BalanceAmount
FROM PurchaseMaster
WHERE SupplierId = @SupplierId AND BalanceAmount > 0
ORDER BY PurchaseDate, PurchaseId", con, tran);
            cmd.Parameters.AddWithValue("@SupplierId", cmbSupplier.SelectedValue ?? 0);
            DataTable dt = new DataTable();
            new SqlDataAdapter(cmd).Fill(dt);
            return dt;
        }

        /// <summary>
        /// Refreshes the grid and the total label and returns the total, which btnSave uses as the
        /// upper limit. If the query fails, the total stays 0, so any positive amount is then
        /// refused.
        /// </summary>
        private decimal LoadDue()
        {
            decimal due = 0;
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // Fill opens and closes the connection itself, so no Open call is needed.
                    DataTable dt = DuePurchases(con, null);
                    foreach (DataRow row in dt.Rows)
                        due += Convert.ToDecimal(row["BalanceAmount"]);
                    dgDue.DataSource = dt;
                    // The columns are generated from the DataTable when it is bound, so they can
                    // only be renamed and formatted after DataSource is set.
                    dgDue.Columns["PurchaseId"].Visible = false;
                    dgDue.Columns["PurchaseNo"].HeaderText = AppLanguage.T("Purchase No.");
                    dgDue.Columns["PurchaseDate"].HeaderText = AppLanguage.T("Date");
                    dgDue.Columns["PurchaseDate"].DefaultCellStyle.Format = "dd-MM-yyyy";
                    dgDue.Columns["NetAmount"].HeaderText = AppLanguage.T("Amount");
                    dgDue.Columns["PaidAmount"].HeaderText = AppLanguage.T("Paid");
                    dgDue.Columns["BalanceAmount"].HeaderText = AppLanguage.T("Balance");
                    foreach (string column in new[] { "NetAmount", "PaidAmount", "BalanceAmount" })
                        dgDue.Columns[column].DefaultCellStyle.Format = "N2";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            lblDue.Text = "₹" + due.ToString("N2");
            return due;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cmbSupplier.SelectedValue == null)
            {
                MessageBox.Show(AppLanguage.T("Please select supplier."));
                return;
            }
            decimal amount;
            // Zero, negative and unparsable amounts are all refused.
            if (!decimal.TryParse(txtAmount.Text.Trim(), out amount) || amount <= 0)
            {
                MessageBox.Show(AppLanguage.T("Enter a valid amount."));
                txtAmount.Focus();
                return;
            }
            // Example: balances of 500 and 300 give a total of 800, so 900 is refused and 650 is
            // allowed. This call also refreshes the grid.
            if (amount > LoadDue())
            {
                MessageBox.Show(AppLanguage.T("Amount cannot be greater than the amount due."));
                txtAmount.Focus();
                return;
            }

            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    con.Open();
                    using (SqlTransaction tran = con.BeginTransaction())
                    {
                        SqlCommand cmd = new SqlCommand(@"
INSERT INTO SupplierPayments
(SupplierId, PaymentDate, Amount, PaymentMode, ReferenceNo, Notes)
VALUES
(@SupplierId, @PaymentDate, @Amount, @PaymentMode, @ReferenceNo, @Notes);
SELECT CAST(SCOPE_IDENTITY() AS INT);", con, tran);
                        cmd.Parameters.AddWithValue("@SupplierId", cmbSupplier.SelectedValue);
                        cmd.Parameters.AddWithValue("@PaymentDate", dtPaymentDate.Value.Date);
                        cmd.Parameters.AddWithValue("@Amount", amount);
                        cmd.Parameters.AddWithValue("@PaymentMode", cmbPaymentMode.Text);
                        cmd.Parameters.AddWithValue("@ReferenceNo",
                            txtReferenceNo.Text.Trim() == "" ? (object)DBNull.Value : txtReferenceNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Notes",
                            txtNotes.Text.Trim() == "" ? (object)DBNull.Value : txtNotes.Text.Trim());
                        // The new payment's identity becomes the PaymentId of every allocation row
                        // below.
                        int paymentId = Convert.ToInt32(cmd.ExecuteScalar());

                        decimal remaining = amount;
                        // Balances are read again inside the transaction instead of taken from the
                        // grid, so the split uses the values current at save time.
                        foreach (DataRow row in DuePurchases(con, tran).Rows)
                        {
                            if (remaining <= 0) break;
                            // Example with 650 against 500 (older) then 300: the first part is
                            // 500, leaving that purchase at balance 0 and 150 remaining; the
                            // second part is 150, leaving a balance of 150; remaining reaches 0
                            // and the loop stops.
                            decimal part = Math.Min(remaining, Convert.ToDecimal(row["BalanceAmount"]));
                            cmd = new SqlCommand(@"
INSERT INTO SupplierPaymentAllocations (PaymentId, PurchaseId, Amount)
VALUES (@PaymentId, @PurchaseId, @Amount);
UPDATE PurchaseMaster
SET PaidAmount = PaidAmount + @Amount,
    BalanceAmount = BalanceAmount - @Amount
WHERE PurchaseId = @PurchaseId", con, tran);
                            cmd.Parameters.AddWithValue("@PaymentId", paymentId);
                            cmd.Parameters.AddWithValue("@PurchaseId", row["PurchaseId"]);
                            cmd.Parameters.AddWithValue("@Amount", part);
                            cmd.ExecuteNonQuery();
                            remaining -= part;
                        }
                        // The payment and all its allocations are committed together; if anything
                        // throws first, disposing the uncommitted transaction rolls back all of
                        // it.
                        tran.Commit();
                    }
                }
                MessageBox.Show(AppLanguage.T("Payment saved successfully."), AppLanguage.T("Success"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closing happens only on success; after an error the form stays open with its
                // inputs.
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

        private void SupplierPayment_FormClosed(object sender, FormClosedEventArgs e)
        {
            // FormClosed runs both for the close button and for the Close after a save, so both
            // paths hide the GrayEffectForm forms.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            header = new Label();
            btnClose = new Button();
            label1 = new Label();
            cmbSupplier = new ComboBox();
            label2 = new Label();
            lblDue = new Label();
            dgDue = new DataGridView();
            label3 = new Label();
            dtPaymentDate = new DateTimePicker();
            label4 = new Label();
            txtAmount = new TextBox();
            label5 = new Label();
            cmbPaymentMode = new ComboBox();
            label6 = new Label();
            txtReferenceNo = new TextBox();
            label7 = new Label();
            txtNotes = new TextBox();
            btnSave = new Button();
            panel1.SuspendLayout();
            ((ISupportInitialize)dgDue).BeginInit();
            SuspendLayout();
            //
            // panel1
            //
            panel1.BackColor = Color.FromArgb(52, 58, 64);
            panel1.Controls.Add(header);
            panel1.Controls.Add(btnClose);
            panel1.Dock = DockStyle.Top;
            panel1.Name = "panel1";
            panel1.Size = new Size(760, 54);
            header.AutoSize = true;
            header.Font = new Font("Franklin Gothic Medium Cond", 20F);
            header.ForeColor = Color.White;
            header.Location = new Point(20, 10);
            header.Name = "header";
            header.Text = "Supplier Payment";
            btnClose.BackColor = Color.FromArgb(192, 57, 43);
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Image = stockManagement.Properties.Resources.delete1;
            btnClose.Location = new Point(706, 8);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(40, 36);
            btnClose.TabIndex = 20;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new EventHandler(btnClose_Click);
            //
            // supplier and what is due
            //
            label1.AutoSize = true;
            label1.Font = new Font("Calibri Light", 11F);
            label1.Location = new Point(20, 66);
            label1.Name = "label1";
            label1.Text = "Supplier";
            cmbSupplier.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSupplier.Font = new Font("Calibri Light", 14F);
            cmbSupplier.Location = new Point(20, 88);
            cmbSupplier.Name = "cmbSupplier";
            cmbSupplier.Size = new Size(420, 31);
            cmbSupplier.TabIndex = 1;
            cmbSupplier.SelectedIndexChanged += new EventHandler(cmbSupplier_SelectedIndexChanged);
            label2.AutoSize = true;
            label2.Font = new Font("Calibri Light", 11F);
            label2.Location = new Point(470, 66);
            label2.Name = "label2";
            label2.Text = "Total Due";
            lblDue.Font = new Font("Calibri Light", 16F, FontStyle.Bold);
            lblDue.ForeColor = Color.FromArgb(192, 57, 43);
            lblDue.Location = new Point(470, 88);
            lblDue.Name = "lblDue";
            lblDue.Size = new Size(270, 30);
            lblDue.Text = "₹0.00";
            dgDue.AllowUserToAddRows = false;
            dgDue.AllowUserToDeleteRows = false;
            dgDue.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgDue.BackgroundColor = Color.White;
            dgDue.Location = new Point(20, 130);
            dgDue.Name = "dgDue";
            dgDue.ReadOnly = true;
            dgDue.RowHeadersVisible = false;
            dgDue.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgDue.Size = new Size(720, 200);
            dgDue.TabStop = false;
            //
            // payment
            //
            label3.AutoSize = true;
            label3.Font = new Font("Calibri Light", 11F);
            label3.Location = new Point(20, 342);
            label3.Name = "label3";
            label3.Text = "Payment Date";
            dtPaymentDate.CustomFormat = "dd/MM/yyyy";
            dtPaymentDate.Font = new Font("Calibri Light", 14F);
            dtPaymentDate.Format = DateTimePickerFormat.Custom;
            dtPaymentDate.Location = new Point(20, 364);
            dtPaymentDate.Name = "dtPaymentDate";
            dtPaymentDate.Size = new Size(170, 30);
            dtPaymentDate.TabIndex = 2;
            label4.AutoSize = true;
            label4.Font = new Font("Calibri Light", 11F);
            label4.Location = new Point(210, 342);
            label4.Name = "label4";
            label4.Text = "Amount";
            txtAmount.Font = new Font("Calibri Light", 14F);
            txtAmount.Location = new Point(210, 364);
            txtAmount.Name = "txtAmount";
            txtAmount.Size = new Size(230, 30);
            txtAmount.TabIndex = 3;
            label5.AutoSize = true;
            label5.Font = new Font("Calibri Light", 11F);
            label5.Location = new Point(470, 342);
            label5.Name = "label5";
            label5.Text = "Payment Mode";
            cmbPaymentMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPaymentMode.Font = new Font("Calibri Light", 14F);
            cmbPaymentMode.Location = new Point(470, 364);
            cmbPaymentMode.Name = "cmbPaymentMode";
            cmbPaymentMode.Size = new Size(270, 31);
            cmbPaymentMode.TabIndex = 4;
            label6.AutoSize = true;
            label6.Font = new Font("Calibri Light", 11F);
            label6.Location = new Point(20, 406);
            label6.Name = "label6";
            label6.Text = "Reference No";
            txtReferenceNo.Font = new Font("Calibri Light", 14F);
            txtReferenceNo.Location = new Point(20, 428);
            txtReferenceNo.Name = "txtReferenceNo";
            txtReferenceNo.Size = new Size(230, 30);
            txtReferenceNo.TabIndex = 5;
            label7.AutoSize = true;
            label7.Font = new Font("Calibri Light", 11F);
            label7.Location = new Point(270, 406);
            label7.Name = "label7";
            label7.Text = "Notes";
            txtNotes.Font = new Font("Calibri Light", 14F);
            txtNotes.Location = new Point(270, 428);
            txtNotes.Name = "txtNotes";
            txtNotes.Size = new Size(470, 30);
            txtNotes.TabIndex = 6;
            btnSave.BackColor = Color.FromArgb(52, 58, 64);
            btnSave.Cursor = Cursors.Hand;
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new Font("Calibri Light", 15F);
            btnSave.ForeColor = Color.White;
            btnSave.Image = stockManagement.Properties.Resources.save_white;
            btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            btnSave.Location = new Point(540, 476);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(200, 52);
            btnSave.TabIndex = 7;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new EventHandler(btnSave_Click);
            //
            // SupplierPayment
            //
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(245, 246, 248);
            ClientSize = new Size(760, 544);
            Controls.Add(btnSave);
            Controls.Add(txtNotes);
            Controls.Add(label7);
            Controls.Add(txtReferenceNo);
            Controls.Add(label6);
            Controls.Add(cmbPaymentMode);
            Controls.Add(label5);
            Controls.Add(txtAmount);
            Controls.Add(label4);
            Controls.Add(dtPaymentDate);
            Controls.Add(label3);
            Controls.Add(dgDue);
            Controls.Add(lblDue);
            Controls.Add(label2);
            Controls.Add(cmbSupplier);
            Controls.Add(label1);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SupplierPayment";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SupplierPayment";
            FormClosed += new FormClosedEventHandler(SupplierPayment_FormClosed);
            Load += new EventHandler(SupplierPayment_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)dgDue).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
