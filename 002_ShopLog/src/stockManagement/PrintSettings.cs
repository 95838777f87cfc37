/*
 * Edits the bill printer name and bill format stored in ShopDetails. On Load it fills the printer
 * list from the installed printers and reads the row with the lowest ShopId, remembering that id.
 * Save updates that row by id; if no row is updated, it inserts one instead. After a successful
 * save it closes through the close handler, which also hides any open form named GrayEffectForm.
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
    /// <summary>The bill printer and bill format (ShopDetails.BillPrinterName / BillPrintFormat) that sale bills print with.</summary>
    public class PrintSettings : Form
    {
        private Panel panel1;
        private Label header;
        private Button btnClose;
        private Label lblPrinter;
        private ComboBox cmbPrinter;
        private Label lblFormat;
        private ComboBox cmbFormat;
        private Button btnSave;
        /// <summary>
        /// The ShopId read on Load. It stays 0 when ShopDetails has no rows, so the save's UPDATE
        /// then matches nothing and the INSERT runs.
        /// </summary>
        private int shopId;

        public PrintSettings()
        {
            InitializeComponent();
        }

        private void PrintSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // The printer box isn't a drop-down list, so a name can also be typed or loaded
                // even when it isn't installed.
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                    cmbPrinter.Items.Add(printer);

                DataTable dt = new DataTable();
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    SqlDataAdapter da = new SqlDataAdapter(
                        "SELECT TOP 1 ShopId, BillPrinterName, BillPrintFormat FROM ShopDetails ORDER BY ShopId", con);
                    da.Fill(dt);
                }
                // With no shop row, both boxes stay empty and shopId stays 0.
                if (dt.Rows.Count == 0) return;

                shopId = Convert.ToInt32(dt.Rows[0]["ShopId"]);
                // Setting Text, not SelectedItem, lets a stored printer that is no longer
                // installed still show.
                cmbPrinter.Text = dt.Rows[0]["BillPrinterName"].ToString();
                // The format box is a fixed list of three entries. A stored value that isn't one
                // of them leaves it unselected.
                cmbFormat.SelectedItem = dt.Rows[0]["BillPrintFormat"].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    SqlCommand cmd = new SqlCommand(
                        "UPDATE ShopDetails SET BillPrinterName = @BillPrinterName, BillPrintFormat = @BillPrintFormat WHERE ShopId = @ShopId", con);
                    cmd.Parameters.AddWithValue("@BillPrinterName", cmbPrinter.Text.Trim());
                    // With nothing selected, Text is an empty string, and that is what gets saved.
                    cmd.Parameters.AddWithValue("@BillPrintFormat", cmbFormat.Text);
                    cmd.Parameters.AddWithValue("@ShopId", shopId);
                    con.Open();
                    if (cmd.ExecuteNonQuery() == 0) // no shop row yet: this is the first
                    {
                        // Reuses the same command and parameters; @ShopId stays bound but this
                        // text doesn't use it.
                        cmd.CommandText = "INSERT INTO ShopDetails (BillPrinterName, BillPrintFormat) VALUES (@BillPrinterName, @BillPrintFormat)";
                        cmd.ExecuteNonQuery();
                    }
                }
                MessageBox.Show(AppLanguage.T("Print settings saved successfully."), AppLanguage.T("Print Settings"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closes through the close handler, so any gray overlay form is hidden too.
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
            // Walks OpenForms from the end and hides, not closes, each form named GrayEffectForm.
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
            this.lblPrinter = new Label();
            this.cmbPrinter = new ComboBox();
            this.lblFormat = new Label();
            this.cmbFormat = new ComboBox();
            this.btnSave = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(520, 49);

            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 24F);
            this.header.ForeColor = SystemColors.Control;
            this.header.Location = new Point(4, 5);
            this.header.Name = "header";
            this.header.Text = AppLanguage.T("Print Settings");

            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Image = Resources.delete1;
            this.btnClose.Location = new Point(450, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(61, 37);
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Font = new Font("Calibri Light", 14.25F);
            this.lblPrinter.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblPrinter.Location = new Point(30, 70);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Text = AppLanguage.T("Bill Printer");

            this.cmbPrinter.Font = new Font("Calibri Light", 14.25F);
            this.cmbPrinter.Location = new Point(30, 96);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new Size(460, 32);

            this.lblFormat.AutoSize = true;
            this.lblFormat.Font = new Font("Calibri Light", 14.25F);
            this.lblFormat.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblFormat.Location = new Point(30, 145);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Text = AppLanguage.T("Bill Format");

            this.cmbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFormat.Font = new Font("Calibri Light", 14.25F);
            this.cmbFormat.Items.AddRange(new object[] { "Thermal58", "Thermal80", "A4" });
            this.cmbFormat.Location = new Point(30, 171);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new Size(220, 32);

            this.btnSave.BackColor = Color.FromArgb(30, 144, 255);
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Calibri Light", 15F);
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Image = Resources.save_white;
            this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSave.Location = new Point(370, 230);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(120, 45);
            this.btnSave.Text = AppLanguage.T("SAVE");
            this.btnSave.TextAlign = ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            this.AcceptButton = this.btnSave;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(520, 295);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.cmbFormat);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PrintSettings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PrintSettings";
            this.Load += new EventHandler(this.PrintSettings_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
