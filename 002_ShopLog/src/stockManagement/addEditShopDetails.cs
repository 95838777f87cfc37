using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;
using stockManagement.Properties;

namespace stockManagement
{
    /// <summary>Edits the ShopDetails row that bills, quotations and stickers print, and the shop's business type.</summary>
    public class addEditShopDetails : Form
    {
        private Panel panel1;
        private Label header;
        private Button btnClose;
        private TextBox txtShopName;
        private TextBox txtShopAddress;
        private TextBox txtMobile1;
        private TextBox txtMobile2;
        private TextBox txtEmail;
        private TextBox txtGSTIN;
        private TextBox txtInvoiceHeader;
        private TextBox txtInvoiceFooter;
        private TextBox txtPaymentDetails;
        private ComboBox cmbShopVertical;
        private Button btnSave;
        private int shopId;

        public addEditShopDetails()
        {
            InitializeComponent();
        }

        private void addEditShopDetails_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // Only the row with the lowest ShopId is loaded and later updated. Any other
                    // ShopDetails rows are ignored by this form.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT TOP 1 * FROM ShopDetails ORDER BY ShopId", con);
                    da.Fill(dt);
                }
                // With no row, the fields stay blank and shopId stays 0. Save's UPDATE then
                // matches nothing unless a row with ShopId 0 exists, so it falls through to the
                // INSERT.
                if (dt.Rows.Count == 0) return;

                DataRow r = dt.Rows[0];
                shopId = Convert.ToInt32(r["ShopId"]);
                txtShopName.Text = r["ShopName"].ToString();
                txtShopAddress.Text = r["ShopAddress"].ToString();
                txtMobile1.Text = r["Mobile1"].ToString();
                txtMobile2.Text = r["Mobile2"].ToString();
                txtEmail.Text = r["Email"].ToString();
                txtGSTIN.Text = r["GSTIN"].ToString();
                txtInvoiceHeader.Text = r["InvoiceHeader"].ToString();
                txtInvoiceFooter.Text = r["InvoiceFooter"].ToString();
                txtPaymentDetails.Text = r["PaymentDetails"].ToString();
                cmbShopVertical.SelectedItem = r["ShopVertical"].ToString();
                // A stored business type that is empty or not in the list falls back to the first
                // item, "General".
                if (cmbShopVertical.SelectedIndex < 0) cmbShopVertical.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A whitespace-only name counts as empty, matching the trimmed value that gets saved.
            if (txtShopName.Text.Trim() == "")
            {
                MessageBox.Show(AppLanguage.T("Please enter shop name."), AppLanguage.T("Shop Details"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtShopName.Focus();
                return;
            }
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string qry = @"UPDATE ShopDetails SET ShopName = @ShopName, ShopAddress = @ShopAddress,
    Mobile1 = @Mobile1, Mobile2 = @Mobile2, Email = @Email, GSTIN = @GSTIN, InvoiceHeader = @InvoiceHeader,
    InvoiceFooter = @InvoiceFooter, PaymentDetails = @PaymentDetails, ShopVertical = @ShopVertical
WHERE ShopId = @ShopId";
                    // The same parameter set serves the INSERT below. @ShopId is simply not
                    // referenced there, so the new row's ShopId comes from the database, not from
                    // this form.
                    SqlCommand cmd = new SqlCommand(qry, con);
                    cmd.Parameters.AddWithValue("@ShopName", txtShopName.Text.Trim());
                    cmd.Parameters.AddWithValue("@ShopAddress", txtShopAddress.Text.Trim());
                    cmd.Parameters.AddWithValue("@Mobile1", txtMobile1.Text.Trim());
                    cmd.Parameters.AddWithValue("@Mobile2", txtMobile2.Text.Trim());
                    cmd.Parameters.AddWithValue("@Email", txtEmail.Text.Trim());
                    cmd.Parameters.AddWithValue("@GSTIN", txtGSTIN.Text.Trim());
                    cmd.Parameters.AddWithValue("@InvoiceHeader", txtInvoiceHeader.Text.Trim());
                    cmd.Parameters.AddWithValue("@InvoiceFooter", txtInvoiceFooter.Text.Trim());
                    cmd.Parameters.AddWithValue("@PaymentDetails", txtPaymentDetails.Text.Trim());
                    // Not trimmed, because the DropDownList style limits Text to the listed items.
                    cmd.Parameters.AddWithValue("@ShopVertical", cmbShopVertical.Text);
                    cmd.Parameters.AddWithValue("@ShopId", shopId);
                    con.Open();
                    if (cmd.ExecuteNonQuery() == 0) // no shop row yet: this is the first
                    {
                        // shopId is not refreshed after this insert, and the form closes straight
                        // after saving.
                        cmd.CommandText = @"INSERT INTO ShopDetails (ShopName, ShopAddress, Mobile1, Mobile2, Email, GSTIN, InvoiceHeader, InvoiceFooter, PaymentDetails, ShopVertical)
VALUES (@ShopName, @ShopAddress, @Mobile1, @Mobile2, @Email, @GSTIN, @InvoiceHeader, @InvoiceFooter, @PaymentDetails, @ShopVertical)";
                        cmd.ExecuteNonQuery();
                    }
                }
                MessageBox.Show(AppLanguage.T("Shop details saved successfully."), AppLanguage.T("Shop Details"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closes through the button so the overlay-hiding logic in btnClose_Click runs
                // too. It is skipped on a failed save, leaving the form open.
                btnClose.PerformClick();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Matches by Name, so every form named GrayEffectForm is hidden, not closed.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        /// <summary>
        /// The caption label sits at y and its box 26 pixels below it.
        /// </summary>
        private TextBox AddField(string caption, string name, int x, int y, int width, int height)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Font = new Font("Calibri Light", 14.25F);
            label.ForeColor = Color.FromArgb(64, 64, 64);
            label.Location = new Point(x, y);
            label.Text = AppLanguage.T(caption);
            TextBox txt = new TextBox();
            txt.Font = new Font("Calibri Light", 14.25F);
            txt.Location = new Point(x, y + 26);
            // Any height above 32 makes the box multiline, e.g. Address at 60. AcceptsReturn then
            // lets Enter add a line instead of firing the Save AcceptButton.
            txt.Multiline = height > 32;
            txt.AcceptsReturn = txt.Multiline;
            txt.Name = name;
            txt.Size = new Size(width, height);
            this.Controls.Add(label);
            this.Controls.Add(txt);
            return txt;
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.cmbShopVertical = new ComboBox();
            this.btnSave = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(760, 49);

            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 24F);
            this.header.ForeColor = SystemColors.Control;
            this.header.Location = new Point(4, 5);
            this.header.Name = "header";
            this.header.Text = AppLanguage.T("Shop Details");

            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Image = Resources.delete1;
            this.btnClose.Location = new Point(690, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(61, 37);
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.txtShopName = AddField("Shop Name", "txtShopName", 30, 65, 700, 32);
            this.txtShopAddress = AddField("Address", "txtShopAddress", 30, 125, 700, 60);
            this.txtMobile1 = AddField("Mobile 1", "txtMobile1", 30, 213, 220, 32);
            this.txtMobile2 = AddField("Mobile 2", "txtMobile2", 270, 213, 220, 32);
            this.txtEmail = AddField("Email", "txtEmail", 510, 213, 220, 32);
            this.txtGSTIN = AddField("GSTIN", "txtGSTIN", 30, 273, 340, 32);
            this.txtInvoiceHeader = AddField("Invoice Header", "txtInvoiceHeader", 30, 333, 700, 50);
            this.txtInvoiceFooter = AddField("Invoice Footer", "txtInvoiceFooter", 30, 411, 700, 50);
            this.txtPaymentDetails = AddField("Payment Details (bank / UPI)", "txtPaymentDetails", 30, 489, 700, 50);

            Label lblVertical = new Label();
            lblVertical.AutoSize = true;
            lblVertical.Font = new Font("Calibri Light", 14.25F);
            lblVertical.ForeColor = Color.FromArgb(64, 64, 64);
            lblVertical.Location = new Point(390, 273);
            lblVertical.Text = AppLanguage.T("Business Type");
            this.Controls.Add(lblVertical);

            this.cmbShopVertical.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbShopVertical.Font = new Font("Calibri Light", 14.25F);
            this.cmbShopVertical.Items.AddRange(new object[] { "General", "Apparel", "Electronics" });
            this.cmbShopVertical.Location = new Point(390, 299);
            this.cmbShopVertical.Name = "cmbShopVertical";
            this.cmbShopVertical.Size = new Size(340, 32);

            this.btnSave.BackColor = Color.FromArgb(30, 144, 255);
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Calibri Light", 15F);
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Image = Resources.save_white;
            this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSave.Location = new Point(610, 565);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(120, 45);
            this.btnSave.Text = AppLanguage.T("SAVE");
            this.btnSave.TextAlign = ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            this.AcceptButton = this.btnSave;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(760, 630);
            this.Controls.Add(this.cmbShopVertical);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "addEditShopDetails";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "addEditShopDetails";
            this.Load += new EventHandler(this.addEditShopDetails_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
