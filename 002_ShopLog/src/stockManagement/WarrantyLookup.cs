/*
 * Searches sold serial numbers by any part of the IMEI. Each match is listed with its product,
 * invoice, sale date, customer, warranty end date and warranty status. The button and the Enter
 * key both call SearchSerial. That method clears the grid, queries from ProductSerials through to
 * Customers, adds two computed columns in memory and binds the result. The bottom label shows a
 * prompt, a no-match notice or the count found.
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
    /// <summary>Electronics shops: finds a sold serial / IMEI and shows its sale and the date its warranty ends.</summary>
    public class WarrantyLookup : Form
    {
        public DataGridView dgWarranty;
        private Panel panel1;
        private Label lblResult;
        private TextBox txtSerial;
        private Label label7;
        private Button btnSearch;

        private System.ComponentModel.IContainer components = null;

        public WarrantyLookup()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            if (AppLanguage.IsEnglish) return;
            label7.Text = AppLanguage.T("Serial No. / IMEI");
            btnSearch.Text = AppLanguage.T("Search");
            lblResult.Text = AppLanguage.T("Enter the serial number or IMEI of a sold item.");
        }

        private void SearchSerial()
        {
            string serial = txtSerial.Text.Trim();
            // The grid is cleared before the input is checked, so a blank search or a failed query
            // leaves it empty.
            dgWarranty.DataSource = null;
            if (serial == "")
            {
                lblResult.Text = AppLanguage.T("Enter the serial number or IMEI of a sold item.");
                return;
            }
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // Inner joins mean a serial appears only when its sale line, sale, product and
                    // customer rows all exist. Only serials marked 'Sold' are searched.
                    string sql = @"
SELECT
    PS.IMEI,
    P.ProductName,
    SM.InvoiceNo,
    SM.SaleDate,
    C.CustomerName,
    C.Mobile1,
    PS.WarrantyMonths
FROM ProductSerials PS
INNER JOIN Products P
    ON PS.ProductId = P.ProductId
INNER JOIN SaleDetails SD
    ON PS.SaleDetailId = SD.SaleDetailId
INNER JOIN SaleMaster SM
    ON SD.SaleId = SM.SaleId
INNER JOIN Customers C
    ON SM.CustomerId = C.CustomerId
WHERE
    PS.Status = 'Sold'
AND PS.IMEI LIKE @Search
ORDER BY SM.SaleDate DESC";

                    SqlDataAdapter da = new SqlDataAdapter(sql, con);
                    // The % on both sides makes this a substring match: "4512" finds any IMEI
                    // containing it. Any % or _ the user types also acts as a wildcard.
                    da.SelectCommand.Parameters.AddWithValue("@Search", "%" + serial + "%");
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // Added after Fill so the grid gets the query's columns plus these two.
                    dt.Columns.Add("WarrantyEnds", typeof(DateTime));
                    dt.Columns.Add("Status", typeof(string));
                    foreach (DataRow row in dt.Rows)
                    {
                        // The end date starts at the sale day at midnight and adds the warranty
                        // months. AddMonths clamps to month end, so a 31-01 sale with 1 month ends
                        // on 28-02, or 29-02 in a leap year.
                        DateTime ends = Convert.ToDateTime(row["SaleDate"]).Date.AddMonths(Convert.ToInt32(row["WarrantyMonths"]));
                        row["WarrantyEnds"] = ends;
                        // The comparison includes today, so an item is still in warranty on its
                        // end date.
                        row["Status"] = AppLanguage.T(ends >= DateTime.Today ? "In Warranty" : "Warranty Over");
                    }

                    dgWarranty.DataSource = dt;
                    dgWarranty.Columns["IMEI"].HeaderText = AppLanguage.T("Serial No. / IMEI");
                    dgWarranty.Columns["ProductName"].HeaderText = AppLanguage.T("Product");
                    dgWarranty.Columns["InvoiceNo"].HeaderText = AppLanguage.T("Invoice No.");
                    dgWarranty.Columns["SaleDate"].HeaderText = AppLanguage.T("Sale Date");
                    dgWarranty.Columns["CustomerName"].HeaderText = AppLanguage.T("Customer");
                    dgWarranty.Columns["Mobile1"].HeaderText = AppLanguage.T("Mobile");
                    dgWarranty.Columns["WarrantyMonths"].HeaderText = AppLanguage.T("Warranty (Months)");
                    dgWarranty.Columns["WarrantyEnds"].HeaderText = AppLanguage.T("Warranty Ends");
                    dgWarranty.Columns["Status"].HeaderText = AppLanguage.T("Status");
                    dgWarranty.Columns["SaleDate"].DefaultCellStyle.Format = "dd-MM-yyyy";
                    dgWarranty.Columns["WarrantyEnds"].DefaultCellStyle.Format = "dd-MM-yyyy";
                    dgWarranty.Columns["WarrantyMonths"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    lblResult.Text = dt.Rows.Count == 0
                        ? AppLanguage.T("No sold item found with this serial number / IMEI.")
                        : string.Format(AppLanguage.T("Items found : {0}"), dt.Rows.Count);
                }
            }
            catch (Exception ex)
            {
                // On error the grid stays cleared and the label keeps its earlier text.
                MessageBox.Show(ex.Message, AppLanguage.T("Warranty Lookup"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchSerial();
        }

        private void txtSerial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            // Stops the Enter key from reaching the text box after the search starts.
            e.SuppressKeyPress = true;
            SearchSerial();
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
            this.dgWarranty = new DataGridView();
            this.panel1 = new Panel();
            this.lblResult = new Label();
            this.txtSerial = new TextBox();
            this.label7 = new Label();
            this.btnSearch = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgWarranty)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgWarranty
            // 
            ReportParts.StyleGrid(this.dgWarranty, "dgWarranty");
            this.dgWarranty.Location = new Point(18, 107);
            this.dgWarranty.Size = new Size(975, 413);
            this.dgWarranty.TabIndex = 2;
            // 
            // panel1 (result)
            // 
            this.panel1.BackColor = Color.LightGray;
            this.panel1.Controls.Add(this.lblResult);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1012, 45);
            ReportParts.TotalLabel(this.lblResult, "lblResult", "Enter the serial number or IMEI of a sold item.", 31, false);
            // 
            // txtSerial, btnSearch
            // 
            ReportParts.FilterLabel(this.label7, "label7", "Serial No. / IMEI", 15);
            this.txtSerial.Anchor = AnchorStyles.Top;
            this.txtSerial.Font = new Font("Calibri Light", 15F);
            this.txtSerial.Location = new Point(18, 44);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new Size(384, 32);
            this.txtSerial.TabIndex = 0;
            this.txtSerial.KeyDown += new KeyEventHandler(this.txtSerial_KeyDown);
            ReportParts.ToolButton(this.btnSearch, "btnSearch", "Search", Resources.search, 410, 120);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // WarrantyLookup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1012, 584);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgWarranty);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "WarrantyLookup";
            this.Text = "WarrantyLookup";
            ((System.ComponentModel.ISupportInitialize)(this.dgWarranty)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
