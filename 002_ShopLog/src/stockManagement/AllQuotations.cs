/*
 * Lists quotations with their customer names in a borderless WinForms window, filtered by search
 * text and a date range and ordered newest first. fillgrid runs the query, binds the rows, shows
 * the row count and the NetAmount total, and sets column headers and formats. It reruns when the
 * search text or either date changes, after the add/edit dialog closes, and when a timer tick
 * finds a shared settings flag set to 1. Closing the form stops that polling.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    public class AllQuotations : Form
    {
        private ToolTip toolTip1;
        private Label lblClose;
        private PictureBox pictureBoxCancel;
        private TextBox txtSearch;
        private Panel panel3;
        private Button btnAdd;
        private Label label2;
        public DataGridView dgQuotations;
        private Timer getDataFromSettingTimer;
        private Label label1;
        private Label lblTotalRecords;
        private Label label5;
        private Label header;
        /// <summary>
        /// Starts true so ValueChanged events raised while Load assigns the dates are ignored; Load
        /// clears it and then makes a single fillgrid call.
        /// </summary>
        private bool IsLoading = true;
        private Label label3;
        private DateTimePicker dtTo;
        private Label label4;
        private DateTimePicker dtFrom;
        private Label lblTotalAmount;
        private Label label6;

        private IContainer components = null;

        public AllQuotations()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // The designer already sets English text, so only other languages need translating.
            if (AppLanguage.IsEnglish) return;

            header.Text = AppLanguage.T("Quotations");
            btnAdd.Text = AppLanguage.T("ADD QUOTATION");
            label1.Text = AppLanguage.T("Search Quotation No or Customer");
            label2.Text = AppLanguage.T("* Double click on quotation in following table to edit its details");
            label4.Text = AppLanguage.T("From Date");
            label3.Text = AppLanguage.T("To Date");
            label5.Text = AppLanguage.T("Total Records :");
            label6.Text = AppLanguage.T("Total Amount :");
        }

        private void AllQuotations_Load(object sender, EventArgs e)
        {
            // Both pickers start at today, so the first list shows only today's quotations.
            dtFrom.Value = DateTime.Today;
            dtTo.Value = DateTime.Today;

            IsLoading = false;
            fillgrid();
            getDataFromSettingTimer.Start();
        }

        public void fillgrid()
        {
            try
            {
                string query = @"
SELECT
    QM.QuotationId,
    QM.QuotationNo,
    QM.QuotationDate,
    C.CustomerName,
    QM.ValidUntil,
    QM.NetAmount
FROM QuotationMaster QM
INNER JOIN Customers C ON QM.CustomerId = C.CustomerId
WHERE (QM.QuotationNo LIKE @Search OR C.CustomerName LIKE @Search)
AND CAST(QM.QuotationDate AS DATE) BETWEEN @FromDate AND @ToDate
ORDER BY QM.QuotationId DESC";

                DataTable dt = new DataTable();

                using (SqlConnection sqlCon = new SqlConnection(ConnectionHelper.GetConnectionString()))
                using (SqlDataAdapter da = new SqlDataAdapter(query, sqlCon))
                {
                    // Wrapping in % makes LIKE match anywhere in the quotation number or customer
                    // name; for example "Q12" becomes "%Q12%".
                    da.SelectCommand.Parameters.AddWithValue("@Search", "%" + txtSearch.Text.Trim() + "%");
                    // .Date drops the time part and the query casts QuotationDate to DATE, so both
                    // ends are inclusive: with From and To both set to today, every quotation from
                    // any time today matches.
                    da.SelectCommand.Parameters.AddWithValue("@FromDate", dtFrom.Value.Date);
                    da.SelectCommand.Parameters.AddWithValue("@ToDate", dtTo.Value.Date);
                    da.Fill(dt);
                }

                dgQuotations.DataSource = dt;
                lblTotalRecords.Text = dt.Rows.Count.ToString();

                decimal total = 0;
                foreach (DataRow row in dt.Rows)
                    total += Convert.ToDecimal(row["NetAmount"]);
                lblTotalAmount.Text = total.ToString("N2");

                // The column headers and formats are set again after each rebind, because columns
                // are generated from each new DataTable.
                dgQuotations.Columns["QuotationId"].Visible = false;
                dgQuotations.Columns["QuotationNo"].HeaderText = AppLanguage.T("Quotation No.");
                dgQuotations.Columns["QuotationDate"].HeaderText = AppLanguage.T("Date");
                dgQuotations.Columns["CustomerName"].HeaderText = AppLanguage.T("Customer");
                dgQuotations.Columns["ValidUntil"].HeaderText = AppLanguage.T("Valid Until");
                dgQuotations.Columns["NetAmount"].HeaderText = AppLanguage.T("Amount");
                dgQuotations.Columns["QuotationDate"].DefaultCellStyle.Format = "dd-MM-yyyy";
                dgQuotations.Columns["ValidUntil"].DefaultCellStyle.Format = "dd-MM-yyyy";
                dgQuotations.Columns["NetAmount"].DefaultCellStyle.Format = "N2";
                dgQuotations.Columns["NetAmount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            catch (Exception ex)
            {
                // Any query or binding error is only reported, and the grid keeps whatever it
                // showed before.
                MessageBox.Show(ex.Message);
            }
        }

        private void OpenQuotation(int quotationId)
        {
            // An id of 0 opens the dialog in add mode and a positive id opens it in edit mode.
            // ShowDialog blocks until the dialog closes, and the grid then refreshes so any saved
            // change appears.
            using (addEditQuotation frm = new addEditQuotation())
            {
                frm.IsEdit = quotationId > 0;
                frm.QuotationId = quotationId;
                frm.ShowDialog();
            }

            fillgrid();
        }

        private void pictureBoxCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            fillgrid();
        }

        private void getDataFromSettingTimer_Tick(object sender, EventArgs e)
        {
            // The flag is polled on each timer tick and reset after the refresh, so one signal
            // causes exactly one reload.
            if (Properties.Settings.Default.datagridreadytorefresh == 1)
            {
                fillgrid();
                Properties.Settings.Default.datagridreadytorefresh = 0;
            }
        }

        private void dgQuotations_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dgQuotations.HitTest(e.X, e.Y);

            // A double-click on the header row or on empty grid space gives a negative row index
            // and is ignored.
            if (hit.RowIndex < 0)
                return;

            // The id comes from the QuotationId column, which fillgrid hides.
            OpenQuotation(Convert.ToInt32(dgQuotations.Rows[hit.RowIndex].Cells["QuotationId"].Value));
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            OpenQuotation(0);
        }

        private void dtFrom_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            fillgrid();
        }

        private void dtTo_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            fillgrid();
        }

        private void AllQuotations_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer and clearing the flag means no refresh runs on a closing form and
            // no leftover signal remains.
            getDataFromSettingTimer.Stop();
            Properties.Settings.Default.datagridreadytorefresh = 0;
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
        /// Builds the controls and wires their events. The X label and the picture both close the
        /// form, and the grid is read-only with single full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.toolTip1 = new ToolTip(this.components);
            this.lblClose = new Label();
            this.pictureBoxCancel = new PictureBox();
            this.txtSearch = new TextBox();
            this.panel3 = new Panel();
            this.btnAdd = new Button();
            this.label2 = new Label();
            this.dgQuotations = new DataGridView();
            this.getDataFromSettingTimer = new Timer(this.components);
            this.label1 = new Label();
            this.lblTotalRecords = new Label();
            this.label5 = new Label();
            this.header = new Label();
            this.label3 = new Label();
            this.dtTo = new DateTimePicker();
            this.label4 = new Label();
            this.dtFrom = new DateTimePicker();
            this.lblTotalAmount = new Label();
            this.label6 = new Label();
            ((ISupportInitialize)(this.pictureBoxCancel)).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.dgQuotations)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClose
            // 
            this.lblClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblClose.AutoSize = true;
            this.lblClose.BackColor = Color.FromArgb(204, 0, 1);
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.ForeColor = Color.White;
            this.lblClose.Location = new Point(1120, 14);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new Size(33, 31);
            this.lblClose.TabIndex = 51;
            this.lblClose.Text = "X";
            this.toolTip1.SetToolTip(this.lblClose, "Close");
            this.lblClose.Click += new EventHandler(this.pictureBoxCancel_Click);
            // 
            // pictureBoxCancel
            // 
            this.pictureBoxCancel.BackColor = Color.Transparent;
            this.pictureBoxCancel.Cursor = Cursors.Hand;
            this.pictureBoxCancel.Dock = DockStyle.Right;
            this.pictureBoxCancel.Image = stockManagement.Properties.Resources.redTriangle_red;
            this.pictureBoxCancel.Location = new Point(1060, 0);
            this.pictureBoxCancel.Name = "pictureBoxCancel";
            this.pictureBoxCancel.Size = new Size(104, 122);
            this.pictureBoxCancel.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxCancel.TabIndex = 50;
            this.pictureBoxCancel.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxCancel, "Close");
            this.pictureBoxCancel.Click += new EventHandler(this.pictureBoxCancel_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = AnchorStyles.Top;
            this.txtSearch.Font = new Font("Calibri Light", 15F);
            this.txtSearch.Location = new Point(35, 158);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(382, 32);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(52, 58, 64);
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.header);
            this.panel3.Controls.Add(this.lblClose);
            this.panel3.Controls.Add(this.pictureBoxCancel);
            this.panel3.Controls.Add(this.btnAdd);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1166, 124);
            this.panel3.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = Color.White;
            this.btnAdd.Cursor = Cursors.Hand;
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Font = new Font("Calibri Light", 15F);
            this.btnAdd.ForeColor = Color.FromArgb(52, 58, 64);
            this.btnAdd.Image = stockManagement.Properties.Resources.add_items;
            this.btnAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new Point(8, 37);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(178, 78);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "ADD QUOTATION";
            this.btnAdd.TextAlign = ContentAlignment.MiddleRight;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri Light", 14.25F);
            this.label2.ForeColor = Color.FromArgb(255, 128, 0);
            this.label2.Location = new Point(717, 167);
            this.label2.Name = "label2";
            this.label2.Size = new Size(418, 23);
            this.label2.TabIndex = 61;
            this.label2.Text = "* Double click on quotation in following table to edit its details";
            // 
            // dgQuotations
            // 
            this.dgQuotations.AllowUserToAddRows = false;
            this.dgQuotations.AllowUserToDeleteRows = false;
            this.dgQuotations.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgQuotations.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgQuotations.BackgroundColor = Color.White;
            this.dgQuotations.BorderStyle = BorderStyle.None;
            this.dgQuotations.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgQuotations.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.FromArgb(52, 58, 64);
            headerCellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = Color.White;
            headerCellStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            headerCellStyle.SelectionForeColor = Color.White;
            headerCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgQuotations.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgQuotations.ColumnHeadersHeight = 46;
            this.dgQuotations.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgQuotations.Cursor = Cursors.Hand;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.White;
            cellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            cellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgQuotations.DefaultCellStyle = cellStyle;
            this.dgQuotations.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.dgQuotations.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(250, 251, 252);
            this.dgQuotations.EnableHeadersVisualStyles = false;
            this.dgQuotations.GridColor = Color.FromArgb(231, 233, 236);
            this.dgQuotations.Location = new Point(35, 208);
            this.dgQuotations.MultiSelect = false;
            this.dgQuotations.Name = "dgQuotations";
            this.dgQuotations.ReadOnly = true;
            this.dgQuotations.RowHeadersVisible = false;
            this.dgQuotations.RowTemplate.Height = 42;
            this.dgQuotations.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgQuotations.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgQuotations.Size = new Size(1100, 403);
            this.dgQuotations.TabIndex = 4;
            this.dgQuotations.MouseDoubleClick += new MouseEventHandler(this.dgQuotations_MouseDoubleClick);
            // 
            // getDataFromSettingTimer
            // 
            this.getDataFromSettingTimer.Tick += new EventHandler(this.getDataFromSettingTimer_Tick);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri Light", 10F);
            this.label1.Location = new Point(32, 138);
            this.label1.Name = "label1";
            this.label1.Size = new Size(220, 17);
            this.label1.TabIndex = 68;
            this.label1.Text = "Search Quotation No or Customer";
            // 
            // lblTotalRecords
            // 
            this.lblTotalRecords.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTotalRecords.AutoSize = true;
            this.lblTotalRecords.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalRecords.ForeColor = Color.Black;
            this.lblTotalRecords.Location = new Point(164, 617);
            this.lblTotalRecords.Name = "lblTotalRecords";
            this.lblTotalRecords.Size = new Size(21, 24);
            this.lblTotalRecords.TabIndex = 132;
            this.lblTotalRecords.Text = "0";
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri Light", 15F);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(31, 616);
            this.label5.Name = "label5";
            this.label5.Size = new Size(128, 24);
            this.label5.TabIndex = 131;
            this.label5.Text = "Total Records :";
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri Light", 10F);
            this.label3.Location = new Point(570, 138);
            this.label3.Name = "label3";
            this.label3.Text = "To Date";
            // 
            // dtTo
            // 
            this.dtTo.Anchor = AnchorStyles.Top;
            this.dtTo.CustomFormat = "dd/MM/yyyy";
            this.dtTo.Font = new Font("Calibri Light", 15F);
            this.dtTo.Format = DateTimePickerFormat.Custom;
            this.dtTo.Location = new Point(573, 158);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new Size(132, 32);
            this.dtTo.TabIndex = 3;
            this.dtTo.ValueChanged += new EventHandler(this.dtTo_ValueChanged);
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri Light", 10F);
            this.label4.Location = new Point(429, 138);
            this.label4.Name = "label4";
            this.label4.Text = "From Date";
            // 
            // dtFrom
            // 
            this.dtFrom.Anchor = AnchorStyles.Top;
            this.dtFrom.CustomFormat = "dd/MM/yyyy";
            this.dtFrom.Font = new Font("Calibri Light", 15F);
            this.dtFrom.Format = DateTimePickerFormat.Custom;
            this.dtFrom.Location = new Point(432, 158);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new Size(132, 32);
            this.dtFrom.TabIndex = 2;
            this.dtFrom.ValueChanged += new EventHandler(this.dtFrom_ValueChanged);
            // 
            // lblTotalAmount
            // 
            this.lblTotalAmount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTotalAmount.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalAmount.Location = new Point(429, 617);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new Size(120, 24);
            this.lblTotalAmount.Text = "0";
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Calibri Light", 15F);
            this.label6.Location = new Point(288, 616);
            this.label6.Name = "label6";
            this.label6.Text = "Total Amount :";
            // 
            // header
            // 
            this.header.Anchor = AnchorStyles.None;
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(536, 0);
            this.header.Name = "header";
            this.header.Size = new Size(116, 34);
            this.header.TabIndex = 92;
            this.header.Text = "Quotations";
            // 
            // AllQuotations
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1166, 649);
            this.Controls.Add(this.lblTotalAmount);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblTotalRecords);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgQuotations);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AllQuotations";
            this.Text = "AllQuotations";
            this.FormClosing += new FormClosingEventHandler(this.AllQuotations_FormClosing);
            this.Load += new EventHandler(this.AllQuotations_Load);
            ((ISupportInitialize)(this.pictureBoxCancel)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)(this.dgQuotations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
