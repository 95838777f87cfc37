/*
 * Pop-up listing every product variant that shares one style code, with each product's size,
 * colour, stock and prices. The caller sets StyleCode before showing the form. Load joins
 * ProductVariants to Products for that code and binds the rows to a read-only grid. Closing also
 * hides any open form named GrayEffectForm.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    public class ViewStyleVariants : Form
    {
        private Panel panel1;
        private Label header;
        private Button btnClose;
        private DataGridView dgVariants;

        /// <summary>
        /// Read in Load, so it must be set before the form is shown. Null is sent as an empty
        /// string so the parameter always has a value.
        /// </summary>
        public string StyleCode { get; set; }

        public ViewStyleVariants()
        {
            InitializeComponent();
        }

        private void ViewStyleVariants_Load(object sender, EventArgs e)
        {
            header.Text = AppLanguage.T("Style Variants") + " - " + StyleCode;

            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string qry = @"
SELECT
    P.ProductId,
    P.ProductName,
    PV.[Size],
    PV.Color,
    P.CurrentStock,
    P.RetailPrice,
    P.WholesalePrice,
    P.MRP
FROM ProductVariants PV
INNER JOIN Products P ON PV.ProductId = P.ProductId
WHERE PV.StyleCode = @StyleCode
ORDER BY P.ProductId";
                    SqlDataAdapter da = new SqlDataAdapter(qry, con);
                    da.SelectCommand.Parameters.AddWithValue("@StyleCode", StyleCode ?? "");
                    da.Fill(dt);
                }

                dgVariants.DataSource = dt;
                // Columns are found by the names the SELECT returns, so renaming a field in the
                // query breaks these lookups.
                dgVariants.Columns["ProductId"].Visible = false;
                dgVariants.Columns["ProductName"].HeaderText = AppLanguage.T("Product Name");
                dgVariants.Columns["Size"].HeaderText = AppLanguage.T("Size");
                dgVariants.Columns["Color"].HeaderText = AppLanguage.T("Color");
                dgVariants.Columns["CurrentStock"].HeaderText = AppLanguage.T("Stock");
                dgVariants.Columns["RetailPrice"].HeaderText = AppLanguage.T("Retail Price");
                dgVariants.Columns["WholesalePrice"].HeaderText = AppLanguage.T("Wholesale Price");
                dgVariants.Columns["MRP"].HeaderText = AppLanguage.T("MRP");
                // "0.###" shows up to three decimals without trailing zeros, for example 2.500
                // shows as 2.5.
                dgVariants.Columns["CurrentStock"].DefaultCellStyle.Format = "0.###";
                foreach (string col in new[] { "RetailPrice", "WholesalePrice", "MRP" })
                    dgVariants.Columns[col].DefaultCellStyle.Format = "N2";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Runs after Close and walks backwards over the open forms, hiding each one named
            // GrayEffectForm.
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
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.dgVariants = new DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgVariants)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(820, 49);
            this.panel1.TabIndex = 0;
            // 
            // header
            // 
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F);
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(15, 6);
            this.header.Name = "header";
            this.header.Size = new Size(160, 34);
            this.header.TabIndex = 0;
            this.header.Text = "Style Variants";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(765, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(40, 35);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "✕";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // dgVariants
            // 
            this.dgVariants.AllowUserToAddRows = false;
            this.dgVariants.AllowUserToDeleteRows = false;
            this.dgVariants.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgVariants.BackgroundColor = Color.White;
            this.dgVariants.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.BackColor = Color.FromArgb(52, 58, 64);
            headerCellStyle.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            headerCellStyle.ForeColor = Color.White;
            headerCellStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            headerCellStyle.SelectionForeColor = Color.White;
            this.dgVariants.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgVariants.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            cellStyle.BackColor = Color.White;
            cellStyle.Font = new Font("Segoe UI", 11F);
            cellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            cellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            this.dgVariants.DefaultCellStyle = cellStyle;
            this.dgVariants.EnableHeadersVisualStyles = false;
            this.dgVariants.GridColor = Color.FromArgb(231, 233, 236);
            this.dgVariants.Location = new Point(16, 64);
            this.dgVariants.Name = "dgVariants";
            this.dgVariants.ReadOnly = true;
            this.dgVariants.RowHeadersVisible = false;
            this.dgVariants.RowTemplate.Height = 36;
            this.dgVariants.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgVariants.Size = new Size(788, 400);
            this.dgVariants.TabIndex = 1;
            // 
            // ViewStyleVariants
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(820, 480);
            this.Controls.Add(this.dgVariants);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ViewStyleVariants";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ViewStyleVariants";
            this.Load += new EventHandler(this.ViewStyleVariants_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgVariants)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
