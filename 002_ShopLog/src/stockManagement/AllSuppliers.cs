/*
 * Shows suppliers from the Suppliers table in a searchable grid on the left and an add/edit form
 * on the right, built from the Fields table. Clicking a row loads that supplier into the boxes and
 * records its id in selectedSupplierId; NEW and a successful insert clear the form and reset that
 * id to 0. SAVE validates the credit numbers, sends an UPDATE or an INSERT depending on that id,
 * and reloads the grid. Each column name in Fields is also a textbox key, a column read from the
 * query result and an SQL parameter name, so it must agree with the table and with both
 * statements.
 */
using Melvalix.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace stockManagement
{
    // All your suppliers. Click one to edit it on the right; NEW clears the form to add one.
    public class AllSuppliers : Form
    {
        // Suppliers columns edited here, with their captions (CreditDays and CreditLimit are numbers).
        private static readonly string[,] Fields =
        {
            { "SupplierName", "Supplier Name" }, { "ContactPerson", "Contact Person" },
            { "Mobile1", "Mobile 1" }, { "Mobile2", "Mobile 2" },
            { "Email", "Email" }, { "GSTIN", "GSTIN" },
            { "PAN", "PAN" }, { "Address", "Address" },
            { "City", "City" }, { "State", "State" },
            { "Pincode", "Pincode" }, { "CreditDays", "Credit Days" },
            { "CreditLimit", "Credit Limit" }, { "Notes", "Notes" }
        };

        /// <summary>
        /// 0 means the form is adding a new supplier; any other value is the SupplierId last
        /// loaded, which picks UPDATE over INSERT and is handed to the payment dialog.
        /// </summary>
        private int selectedSupplierId = 0;
        /// <summary>
        /// One box per Fields row, added in InitializeComponent; SupplierName, CreditDays and
        /// CreditLimit are looked up by key directly, so removing them from Fields makes those
        /// lookups throw.
        /// </summary>
        private readonly Dictionary<string, TextBox> fieldBoxes = new Dictionary<string, TextBox>();
        /// <summary>
        /// Kept in Fields order so ApplyLanguage can translate label i from Fields[i, 1].
        /// </summary>
        private readonly List<Label> fieldLabels = new List<Label>();

        private Panel panel1;
        private Label header;
        private Button btnClose;
        private Label label1;
        private TextBox txtSearch;
        private DataGridView dgSuppliers;
        private Label lblTotalRecords;
        private Label lblFormTitle;
        private CheckBox chkActive;
        private Button btnSave;
        private Button btnNew;
        private Button btnPay;
        private IContainer components = null;

        public AllSuppliers()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // This must run after InitializeComponent, because the field labels exist only once
            // its loop has built them.
            if (AppLanguage.IsEnglish) return;
            header.Text = AppLanguage.T("Suppliers");
            label1.Text = AppLanguage.T("Search Supplier Name, Mobile or City");
            chkActive.Text = AppLanguage.T("Active");
            btnSave.Text = AppLanguage.T("SAVE");
            btnNew.Text = AppLanguage.T("NEW");
            btnPay.Text = AppLanguage.T("PAY SUPPLIER");
            for (int i = 0; i < fieldLabels.Count; i++)
                fieldLabels[i].Text = AppLanguage.T(Fields[i, 1]);
        }

        private void AllSuppliers_Load(object sender, EventArgs e)
        {
            ClearForm();
            FillGrid();
        }

        private void FillGrid()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // ISNULL turns a missing Mobile1 or City into '', so an empty search ('%%')
                    // still lists every supplier, not only those with these fields filled.
                    SqlDataAdapter da = new SqlDataAdapter(@"
SELECT SupplierId, SupplierName, ContactPerson, Mobile1, City, GSTIN
FROM Suppliers
WHERE SupplierName LIKE @Search
   OR ISNULL(Mobile1, '') LIKE @Search
   OR ISNULL(City, '') LIKE @Search
ORDER BY SupplierName", con);
                    da.SelectCommand.Parameters.AddWithValue("@Search", "%" + txtSearch.Text.Trim() + "%");
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    dgSuppliers.DataSource = dt;
                    lblTotalRecords.Text = string.Format(AppLanguage.T("Total Records : {0}"), dt.Rows.Count);
                    dgSuppliers.Columns["SupplierId"].Visible = false;
                    dgSuppliers.Columns["SupplierName"].HeaderText = AppLanguage.T("Supplier");
                    // Under Fill sizing the default weight is 100, so 150 gives the supplier name
                    // one and a half times the width share of each other column.
                    dgSuppliers.Columns["SupplierName"].FillWeight = 150;
                    dgSuppliers.Columns["ContactPerson"].HeaderText = AppLanguage.T("Contact Person");
                    dgSuppliers.Columns["Mobile1"].HeaderText = AppLanguage.T("Mobile");
                    dgSuppliers.Columns["City"].HeaderText = AppLanguage.T("City");
                    dgSuppliers.Columns["GSTIN"].HeaderText = AppLanguage.T("GSTIN");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppLanguage.T("Suppliers"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            FillGrid();
        }

        private void dgSuppliers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1, and a null or DBNull id is also skipped, so
            // LoadSupplier only receives a real key.
            if (e.RowIndex < 0) return;
            object idValue = dgSuppliers.Rows[e.RowIndex].Cells["SupplierId"].Value;
            if (idValue == null || idValue == DBNull.Value) return;
            LoadSupplier(Convert.ToInt32(idValue));
        }

        /// <summary>
        /// Fills the form from one Suppliers row; if no row has that id it returns and leaves the
        /// form and selectedSupplierId unchanged.
        /// </summary>
        private void LoadSupplier(int supplierId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM Suppliers WHERE SupplierId = @SupplierId", con);
                    da.SelectCommand.Parameters.AddWithValue("@SupplierId", supplierId);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count == 0) return;
                    DataRow row = dt.Rows[0];
                    foreach (KeyValuePair<string, TextBox> field in fieldBoxes)
                    {
                        object value = row[field.Key];
                        // DBNull shows as an empty box and decimals are trimmed with "0.##", so
                        // 5000.00 shows as "5000" and 12.50 as "12.5"; other types use ToString.
                        field.Value.Text = value == DBNull.Value ? "" : value is decimal ? ((decimal)value).ToString("0.##") : value.ToString();
                    }
                    // A null IsActive makes Convert.ToBoolean throw, and the catch below reports
                    // it.
                    chkActive.Checked = Convert.ToBoolean(row["IsActive"]);
                    // The id and the title are set only after every box is filled, so an exception
                    // part way through leaves the previous id in effect.
                    selectedSupplierId = supplierId;
                    lblFormTitle.Text = AppLanguage.T("Edit Supplier");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppLanguage.T("Suppliers"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ClearForm()
        {
            selectedSupplierId = 0;
            foreach (TextBox box in fieldBoxes.Values)
                box.Text = "";
            chkActive.Checked = true;
            lblFormTitle.Text = AppLanguage.T("Add Supplier");
            fieldBoxes["SupplierName"].Focus();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The name is the only required field; a blank or whitespace-only name stops the save
            // before any numbers are checked.
            if (fieldBoxes["SupplierName"].Text.Trim() == "")
            {
                MessageBox.Show(AppLanguage.T("Please enter the supplier's name."), AppLanguage.T("Suppliers"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                fieldBoxes["SupplierName"].Focus();
                return;
            }
            int creditDays = 0;
            decimal creditLimit = 0;
            string daysText = fieldBoxes["CreditDays"].Text.Trim();
            string limitText = fieldBoxes["CreditLimit"].Text.Trim();
            // Blank credit boxes pass, and anything else must parse under the current culture and
            // be non-negative. For example, "30" gives 30 days, while "-5" or "abc" shows the
            // warning and saves nothing.
            if ((daysText != "" && (!int.TryParse(daysText, out creditDays) || creditDays < 0)) ||
                (limitText != "" && (!decimal.TryParse(limitText, out creditLimit) || creditLimit < 0)))
            {
                MessageBox.Show(AppLanguage.T("Enter a valid amount."), AppLanguage.T("Suppliers"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool isEdit = selectedSupplierId != 0;
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string sql = isEdit
                        ? @"
UPDATE Suppliers
SET
    SupplierName = @SupplierName, ContactPerson = @ContactPerson, Mobile1 = @Mobile1, Mobile2 = @Mobile2,
    Email = @Email, GSTIN = @GSTIN, PAN = @PAN, Address = @Address, City = @City, State = @State,
    Pincode = @Pincode, CreditDays = @CreditDays, CreditLimit = @CreditLimit, Notes = @Notes, IsActive = @IsActive
WHERE SupplierId = @SupplierId"
                        : @"
INSERT INTO Suppliers
(SupplierName, ContactPerson, Mobile1, Mobile2, Email, GSTIN, PAN, Address, City, State, Pincode,
 CreditDays, CreditLimit, Notes, IsActive, CreatedDate)
VALUES
(@SupplierName, @ContactPerson, @Mobile1, @Mobile2, @Email, @GSTIN, @PAN, @Address, @City, @State, @Pincode,
 @CreditDays, @CreditLimit, @Notes, @IsActive, GETDATE())";

                    using (SqlCommand cmd = new SqlCommand(sql, con))
                    {
                        foreach (KeyValuePair<string, TextBox> field in fieldBoxes)
                        {
                            string text = field.Value.Text.Trim();
                            // Every box is bound as trimmed text, and an empty one is sent as
                            // DBNull, so the INSERT and the UPDATE must use exactly these
                            // parameter names.
                            cmd.Parameters.AddWithValue("@" + field.Key, text == "" ? (object)DBNull.Value : text);
                        }
                        // The two credit parameters are then overwritten with the parsed numbers:
                        // a blank CreditDays is stored as 0, while a blank CreditLimit stays
                        // DBNull.
                        cmd.Parameters["@CreditDays"].Value = creditDays;
                        cmd.Parameters["@CreditLimit"].Value = limitText == "" ? (object)DBNull.Value : creditLimit;
                        cmd.Parameters.AddWithValue("@IsActive", chkActive.Checked);
                        // Added for both statements, though only the UPDATE refers to it.
                        cmd.Parameters.AddWithValue("@SupplierId", selectedSupplierId);
                        con.Open();
                        cmd.ExecuteNonQuery();
                    }
                }

                // On success the grid is refreshed. An edit reloads the saved row so the boxes
                // show the stored values, such as a trimmed name, while an add clears the form for
                // the next entry.
                MessageBox.Show(AppLanguage.T(isEdit ? "Edit Successful" : "Add Successful"), AppLanguage.T("Suppliers"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                FillGrid();
                if (isEdit) LoadSupplier(selectedSupplierId);
                else ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppLanguage.T("Suppliers"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Pays the selected supplier against their unpaid purchases.
        private void btnPay_Click(object sender, EventArgs e)
        {
            // Dims the window behind the dialog by stepping Opacity from 0.0 to 0.9, parsed with
            // the invariant culture so the dot is the separator in any locale; the overlay is
            // disposed after the dialog closes.
            GrayEffectForm gray = new GrayEffectForm();
            gray.Opacity = 0;
            gray.Show();
            for (int i = 0; i < 10; i++)
            {
                gray.Opacity = Convert.ToDouble("0." + i.ToString(), CultureInfo.InvariantCulture);
            }

            using (SupplierPayment frm = new SupplierPayment())
            {
                // Passes 0 when no supplier has been loaded or the form was cleared with NEW.
                frm.PreselectedSupplierId = selectedSupplierId;
                frm.ShowDialog();
            }
            gray.Dispose();
            FillGrid();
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
        /// Besides the fixed controls, a loop lays out the field form in two columns: label i sits
        /// at x = 600 + (i % 2) * 280, y = 96 + (i / 2) * 62, with its box 20 pixels below. So
        /// GSTIN (i = 5) goes to (880, 220) and Notes (i = 13) to (880, 468). Tab order runs 1 to
        /// 14 through the boxes, then chkActive, SAVE and NEW at 20, 21 and 22.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            panel1 = new Panel();
            header = new Label();
            btnClose = new Button();
            label1 = new Label();
            txtSearch = new TextBox();
            dgSuppliers = new DataGridView();
            lblTotalRecords = new Label();
            lblFormTitle = new Label();
            chkActive = new CheckBox();
            btnSave = new Button();
            btnNew = new Button();
            btnPay = new Button();
            panel1.SuspendLayout();
            ((ISupportInitialize)dgSuppliers).BeginInit();
            SuspendLayout();
            //
            // panel1
            //
            panel1.BackColor = Color.FromArgb(52, 58, 64);
            panel1.Controls.Add(header);
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(btnPay);
            panel1.Dock = DockStyle.Top;
            panel1.Name = "panel1";
            panel1.Size = new Size(1166, 54);
            header.AutoSize = true;
            header.Font = new Font("Franklin Gothic Medium Cond", 20F);
            header.ForeColor = Color.White;
            header.Location = new Point(20, 10);
            header.Name = "header";
            header.Text = "Suppliers";
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.BackColor = Color.FromArgb(192, 57, 43);
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Image = stockManagement.Properties.Resources.delete1;
            btnClose.Location = new Point(1110, 8);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(40, 36);
            btnClose.TabIndex = 40;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new EventHandler(btnClose_Click);
            btnPay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPay.BackColor = Color.White;
            btnPay.Cursor = Cursors.Hand;
            btnPay.FlatStyle = FlatStyle.Flat;
            btnPay.Font = new Font("Calibri Light", 12F);
            btnPay.ForeColor = Color.FromArgb(52, 58, 64);
            btnPay.Location = new Point(890, 8);
            btnPay.Name = "btnPay";
            btnPay.Size = new Size(200, 36);
            btnPay.TabIndex = 41;
            btnPay.Text = "PAY SUPPLIER";
            btnPay.UseVisualStyleBackColor = false;
            btnPay.Click += new EventHandler(btnPay_Click);
            //
            // label1 / txtSearch
            //
            label1.AutoSize = true;
            label1.Font = new Font("Calibri Light", 10F);
            label1.Location = new Point(20, 64);
            label1.Name = "label1";
            label1.Text = "Search Supplier Name, Mobile or City";
            txtSearch.Font = new Font("Calibri Light", 15F);
            txtSearch.Location = new Point(20, 84);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(400, 32);
            txtSearch.TabIndex = 30;
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            //
            // dgSuppliers
            //
            dgSuppliers.AllowUserToAddRows = false;
            dgSuppliers.AllowUserToDeleteRows = false;
            dgSuppliers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgSuppliers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgSuppliers.BackgroundColor = Color.White;
            dgSuppliers.BorderStyle = BorderStyle.None;
            dgSuppliers.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            headerStyle.BackColor = Color.FromArgb(52, 58, 64);
            headerStyle.Font = new Font("Segoe UI", 10.5F, FontStyle.Bold);
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            dgSuppliers.ColumnHeadersDefaultCellStyle = headerStyle;
            dgSuppliers.ColumnHeadersHeight = 42;
            dgSuppliers.Cursor = Cursors.Hand;
            cellStyle.Font = new Font("Segoe UI", 10.5F);
            cellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            cellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            dgSuppliers.DefaultCellStyle = cellStyle;
            dgSuppliers.EnableHeadersVisualStyles = false;
            dgSuppliers.GridColor = Color.FromArgb(231, 233, 236);
            dgSuppliers.Location = new Point(20, 126);
            dgSuppliers.MultiSelect = false;
            dgSuppliers.Name = "dgSuppliers";
            dgSuppliers.ReadOnly = true;
            dgSuppliers.RowHeadersVisible = false;
            dgSuppliers.RowTemplate.Height = 38;
            dgSuppliers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgSuppliers.Size = new Size(560, 480);
            dgSuppliers.TabIndex = 31;
            dgSuppliers.CellClick += new DataGridViewCellEventHandler(dgSuppliers_CellClick);
            lblTotalRecords.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblTotalRecords.Font = new Font("Calibri Light", 13F, FontStyle.Bold);
            lblTotalRecords.Location = new Point(20, 612);
            lblTotalRecords.Name = "lblTotalRecords";
            lblTotalRecords.Size = new Size(300, 26);
            //
            // the supplier form: a label and a box per column, two columns
            //
            lblFormTitle.AutoSize = true;
            lblFormTitle.Font = new Font("Calibri Light", 14F, FontStyle.Bold);
            lblFormTitle.ForeColor = Color.FromArgb(52, 58, 64);
            lblFormTitle.Location = new Point(600, 64);
            lblFormTitle.Name = "lblFormTitle";
            lblFormTitle.Text = "Add Supplier";
            for (int i = 0; i < Fields.GetLength(0); i++)
            {
                Point at = new Point(600 + (i % 2) * 280, 96 + (i / 2) * 62);
                Label label = new Label { AutoSize = true, Font = new Font("Calibri Light", 11F), Location = at, Text = Fields[i, 1] };
                TextBox box = new TextBox
                {
                    Name = "txt" + Fields[i, 0], Font = new Font("Calibri Light", 13F),
                    Location = new Point(at.X, at.Y + 20), Size = new Size(260, 29), TabIndex = i + 1
                };
                fieldLabels.Add(label);
                fieldBoxes.Add(Fields[i, 0], box);
                Controls.Add(label);
                Controls.Add(box);
            }
            chkActive.AutoSize = true;
            chkActive.Font = new Font("Calibri Light", 12F);
            chkActive.Location = new Point(600, 540);
            chkActive.Name = "chkActive";
            chkActive.TabIndex = 20;
            chkActive.Text = "Active";
            btnSave.BackColor = Color.FromArgb(52, 58, 64);
            btnSave.Cursor = Cursors.Hand;
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new Font("Calibri Light", 14F);
            btnSave.ForeColor = Color.White;
            btnSave.Image = stockManagement.Properties.Resources.save_white;
            btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            btnSave.Location = new Point(880, 570);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(260, 48);
            btnSave.TabIndex = 21;
            btnSave.Text = "SAVE";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new EventHandler(btnSave_Click);
            btnNew.BackColor = Color.White;
            btnNew.Cursor = Cursors.Hand;
            btnNew.FlatStyle = FlatStyle.Flat;
            btnNew.Font = new Font("Calibri Light", 14F);
            btnNew.ForeColor = Color.FromArgb(52, 58, 64);
            btnNew.Location = new Point(600, 570);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(260, 48);
            btnNew.TabIndex = 22;
            btnNew.Text = "NEW";
            btnNew.UseVisualStyleBackColor = false;
            btnNew.Click += new EventHandler(btnNew_Click);
            //
            // AllSuppliers
            //
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(245, 246, 248);
            ClientSize = new Size(1166, 649);
            Controls.Add(btnNew);
            Controls.Add(btnSave);
            Controls.Add(chkActive);
            Controls.Add(lblFormTitle);
            Controls.Add(lblTotalRecords);
            Controls.Add(dgSuppliers);
            Controls.Add(txtSearch);
            Controls.Add(label1);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "AllSuppliers";
            Text = "AllSuppliers";
            Load += new EventHandler(AllSuppliers_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)dgSuppliers).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
