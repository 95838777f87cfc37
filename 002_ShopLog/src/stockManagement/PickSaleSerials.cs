/*
 * A dialog for choosing which serial numbers of one product go into a sale. Each row of the given
 * table becomes a grid row, and the row's SerialId is kept in the row's Tag. A checkbox cell
 * commits as soon as it is clicked, which keeps the "Selected: x of y" label live. OK accepts only
 * when exactly the required count is ticked. It then fills the two result lists and returns
 * DialogResult.OK; Cancel returns DialogResult.Cancel and leaves the lists empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace stockManagement
{
    /// <summary>Lets the user tick exactly the sold quantity of serial numbers (IMEI) of one product.</summary>
    public class PickSaleSerials : Form
    {
        /// <summary>
        /// The exact number of ticks OK demands; it is also shown as the "of y" in the counter.
        /// </summary>
        private readonly int quantity;

        private Panel panel1;
        private Label header;
        private Label lblProduct;
        private DataGridView dgSerials;
        private Label lblSelected;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Filled only by a successful OK, in grid order. Index i here matches SelectedImeis[i].
        /// </summary>
        public List<int> SelectedSerialIds { get; private set; }
        public List<string> SelectedImeis { get; private set; }

        /// <summary>
        /// The available table must have SerialId, IMEI and WarrantyMonths columns. A null
        /// preselected list just leaves every box unticked.
        /// </summary>
        public PickSaleSerials(string productName, int quantity, DataTable available, List<int> preselected)
        {
            this.quantity = quantity;
            SelectedSerialIds = new List<int>();
            SelectedImeis = new List<string>();
            InitializeComponent();

            header.Text = AppLanguage.T("Select Serial Numbers");
            lblProduct.Text = productName + "  -  " + string.Format(AppLanguage.T("Select {0} serial number(s)"), quantity);
            btnOk.Text = AppLanguage.T("OK");
            btnCancel.Text = AppLanguage.T("Cancel");
            dgSerials.Columns["colSelect"].HeaderText = AppLanguage.T("Select");
            dgSerials.Columns["colImei"].HeaderText = AppLanguage.T("IMEI / Serial No.");
            dgSerials.Columns["colWarranty"].HeaderText = AppLanguage.T("Warranty (Months)");

            foreach (DataRow dr in available.Rows)
            {
                int serialId = Convert.ToInt32(dr["SerialId"]);
                // Rows.Add takes the values in column order: the tick state, the IMEI, then the
                // warranty shown as text.
                int index = dgSerials.Rows.Add(preselected != null && preselected.Contains(serialId),
                    Convert.ToString(dr["IMEI"]), Convert.ToString(dr["WarrantyMonths"]));
                dgSerials.Rows[index].Tag = serialId;
            }
            // Sets the label once, so preselected ticks count from the start; a row with two of
            // three preselected shows "Selected: 2 of 3".
            UpdateSelectedCount();
        }

        /// <summary>
        /// An unticked new cell holds null, which Convert.ToBoolean reads as false, so only ticked
        /// rows count.
        /// </summary>
        private int CountSelected()
        {
            int count = 0;
            foreach (DataGridViewRow row in dgSerials.Rows)
                if (Convert.ToBoolean(row.Cells["colSelect"].Value)) count++;
            return count;
        }

        private void UpdateSelectedCount()
        {
            lblSelected.Text = string.Format(AppLanguage.T("Selected: {0} of {1}"), CountSelected(), quantity);
        }

        /// <summary>
        /// A clicked checkbox stays in edit mode until the cell is left. Committing here makes
        /// CellValueChanged fire on every click, not only when focus moves.
        /// </summary>
        private void dgSerials_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && dgSerials.Columns[e.ColumnIndex].Name == "colSelect")
                dgSerials.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgSerials_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores the header row, whose index is -1.
            if (e.RowIndex >= 0) UpdateSelectedCount();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a checkbox still being edited, so the count below sees its latest state.
            dgSerials.EndEdit();
            // For a quantity of 2, one tick or three ticks both show the warning and keep the
            // dialog open.
            if (CountSelected() != quantity)
            {
                MessageBox.Show(string.Format(AppLanguage.T("Please select exactly {0} serial number(s)."), quantity),
                    AppLanguage.T("Select Serial Numbers"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Cleared first, so the lists hold only this pass's picks.
            SelectedSerialIds.Clear();
            SelectedImeis.Clear();
            foreach (DataGridViewRow row in dgSerials.Rows)
            {
                if (!Convert.ToBoolean(row.Cells["colSelect"].Value)) continue;
                // The Tag was set to the int SerialId in the constructor, so the cast matches.
                SelectedSerialIds.Add((int)row.Tag);
                SelectedImeis.Add(Convert.ToString(row.Cells["colImei"].Value));
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.header = new Label();
            this.lblProduct = new Label();
            this.dgSerials = new DataGridView();
            this.lblSelected = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSerials)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(560, 49);
            // 
            // header
            // 
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F);
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(15, 6);
            this.header.Name = "header";
            this.header.Text = "Select Serial Numbers";
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new Font("Calibri Light", 13F);
            this.lblProduct.Location = new Point(16, 60);
            this.lblProduct.Name = "lblProduct";
            // 
            // dgSerials
            // 
            this.dgSerials.AllowUserToAddRows = false;
            this.dgSerials.AllowUserToDeleteRows = false;
            this.dgSerials.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgSerials.BackgroundColor = Color.White;
            this.dgSerials.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colSelect", HeaderText = "Select", FillWeight = 20 });
            this.dgSerials.Columns.Add(new DataGridViewTextBoxColumn { Name = "colImei", HeaderText = "IMEI / Serial No.", ReadOnly = true, FillWeight = 55 });
            this.dgSerials.Columns.Add(new DataGridViewTextBoxColumn { Name = "colWarranty", HeaderText = "Warranty (Months)", ReadOnly = true, FillWeight = 25 });
            this.dgSerials.Font = new Font("Segoe UI", 11F);
            this.dgSerials.Location = new Point(16, 92);
            this.dgSerials.Name = "dgSerials";
            this.dgSerials.RowHeadersVisible = false;
            this.dgSerials.Size = new Size(528, 300);
            this.dgSerials.TabIndex = 0;
            this.dgSerials.CellContentClick += new DataGridViewCellEventHandler(this.dgSerials_CellContentClick);
            this.dgSerials.CellValueChanged += new DataGridViewCellEventHandler(this.dgSerials_CellValueChanged);
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Font = new Font("Calibri Light", 13F);
            this.lblSelected.Location = new Point(16, 408);
            this.lblSelected.Name = "lblSelected";
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.FromArgb(30, 144, 255);
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Font = new Font("Segoe UI", 11F);
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(336, 402);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(100, 36);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(192, 57, 43);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Segoe UI", 11F);
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(444, 402);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 36);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // PickSaleSerials
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(560, 452);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.dgSerials);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PickSaleSerials";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PickSaleSerials";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSerials)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
