/*
 * Wipes the shop's business tables after a Yes/No confirmation. The delete statements run in their
 * fixed order inside one transaction, so either all of them take effect or none do. After a
 * successful commit it sets a refresh setting, reports success and closes through the same handler
 * as the close button. That handler closes the form and hides any open form named GrayEffectForm.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;
using stockManagement.Properties;

namespace stockManagement
{
    /// <summary>
    /// Erases the business data (sales, purchases, payments, quotations, expenses, products, customers but the
    /// Walking customer, suppliers) after a confirmation. Users, shop details, staff and the lookups stay.
    /// </summary>
    public class FormatData : Form
    {
        // Children before parents, so no foreign key stops a delete.
        private static readonly string[] Deletes =
        {
            "DELETE FROM CustomerPaymentAllocations", "DELETE FROM CustomerPayments",
            "DELETE FROM SupplierPaymentAllocations", "DELETE FROM SupplierPayments",
            "DELETE FROM QuotationDetails", "DELETE FROM QuotationMaster",
            "DELETE FROM ProductSerials", "DELETE FROM SaleDetails", "DELETE FROM SaleMaster",
            "DELETE FROM PurchaseDetails", "DELETE FROM PurchaseMaster",
            "DELETE FROM ProductVariants", "DELETE FROM Products", "DELETE FROM Expenses",
            "DELETE FROM Customers WHERE CustomerType <> 'Walking'", "DELETE FROM Suppliers"
        };

        private Panel panel1;
        private Label header;
        private Button btnClose;
        private Label lblWarning;
        private Button btnFormat;

        public FormatData()
        {
            InitializeComponent();
        }

        private void btnFormat_Click(object sender, EventArgs e)
        {
            // Any answer but Yes returns before a connection is opened, so nothing is touched.
            if (MessageBox.Show(AppLanguage.T("Erase all business data? This cannot be undone."), AppLanguage.T("Format Data"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    con.Open();
                    // Every delete shares this transaction. If one throws, Commit is never
                    // reached, and disposing the uncommitted transaction rolls all the earlier
                    // deletes back.
                    using (SqlTransaction tran = con.BeginTransaction())
                    {
                        foreach (string qry in Deletes)
                            new SqlCommand(qry, con, tran).ExecuteNonQuery();
                        tran.Commit();
                    }
                }
                // Runs only after the commit succeeds, so the datagridreadytorefresh flag is
                // raised only when data was really erased.
                Properties.Settings.Default.datagridreadytorefresh = 1;
                MessageBox.Show(AppLanguage.T("Data formatted successfully."), AppLanguage.T("Format Data"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Goes through btnClose_Click rather than Close, so the GrayEffectForm hiding also
                // happens.
                btnClose.PerformClick();
            }
            catch (Exception ex)
            {
                // Shows only the message; by this point the using blocks have disposed the
                // transaction, which rolls back the deletes.
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Walks OpenForms from the end. GrayEffectForm is hidden, not closed.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.lblWarning = new Label();
            this.btnFormat = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(560, 49);

            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 24F);
            this.header.ForeColor = SystemColors.Control;
            this.header.Location = new Point(4, 5);
            this.header.Name = "header";
            this.header.Text = AppLanguage.T("Format Data");

            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Image = Resources.delete1;
            this.btnClose.Location = new Point(490, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(61, 37);
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.lblWarning.Font = new Font("Calibri Light", 14.25F);
            this.lblWarning.ForeColor = Color.FromArgb(192, 57, 43);
            this.lblWarning.Location = new Point(30, 70);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new Size(500, 150);
            this.lblWarning.Text = AppLanguage.T("This erases every sale, purchase, payment, quotation, expense, product, customer and supplier. "
                + "Users, shop details, staff, categories, brands and units are kept. Take a backup first.");

            this.btnFormat.BackColor = Color.FromArgb(192, 57, 43);
            this.btnFormat.Cursor = Cursors.Hand;
            this.btnFormat.FlatAppearance.BorderSize = 0;
            this.btnFormat.FlatStyle = FlatStyle.Flat;
            this.btnFormat.Font = new Font("Calibri Light", 15F);
            this.btnFormat.ForeColor = Color.White;
            this.btnFormat.Image = Resources.recycle_bin;
            this.btnFormat.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnFormat.Location = new Point(340, 235);
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.Size = new Size(190, 45);
            this.btnFormat.Text = AppLanguage.T("FORMAT DATA");
            this.btnFormat.TextAlign = ContentAlignment.MiddleRight;
            this.btnFormat.UseVisualStyleBackColor = false;
            this.btnFormat.Click += new EventHandler(this.btnFormat_Click);

            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(560, 300);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.btnFormat);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormatData";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FormatData";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
