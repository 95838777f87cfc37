/*
 * Lists customers from the Customers table in a read-only grid, filtered by a search box that
 * matches the name or either mobile, and opens dialogs to add or edit a customer or take a
 * payment. Every path that may change data ends in fillgrid, which reloads the whole table instead
 * of patching rows. Those paths are typing a search, closing either dialog, and a refresh flag in
 * the application settings. A timer started on Load polls that flag, and closing the form stops
 * the timer and clears the flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    public class AllCustomers : Form
    {
        private ToolTip toolTip1;
        private Label lblClose;
        private PictureBox pictureBoxCancel;
        private TextBox txtSearch;
        private Panel panel3;
        private Button btnAdd;
        private Button btnReceivePayment;
        private Label label2;
        public DataGridView dgCustomers;
        private Timer getDataFromSettingTimer;
        private Label label1;
        private Label lblTotalRecords;
        private Label label5;
        private Label header;

        private IContainer components = null;

        public AllCustomers()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // English leaves the designer texts as they are; other languages overwrite them, which
            // works only because the constructor has already run InitializeComponent.
            if (AppLanguage.IsEnglish) return;

            header.Text = AppLanguage.T("Customers");
            btnAdd.Text = AppLanguage.T("ADD CUSTOMER");
            btnReceivePayment.Text = AppLanguage.T("RECEIVE PAYMENT");
            label1.Text = AppLanguage.T("Search Customer Name or Mobile");
            label2.Text = AppLanguage.T("* Click on customer in following table to edit its details");
            label5.Text = AppLanguage.T("Total Records :");
        }

        private void AllCustomers_Load(object sender, EventArgs e)
        {
            fillgrid();
            getDataFromSettingTimer.Start();
        }

        public void fillgrid()
        {
            try
            {
                SqlConnection sqlCon = new SqlConnection(ConnectionHelper.GetConnectionString());

                string query = @"
SELECT CustomerId, CustomerName, CustomerType, Mobile1, Mobile2, GSTIN, Address, CreditDays, CreditLimit
FROM Customers
WHERE CustomerName LIKE @Search OR Mobile1 LIKE @Search OR Mobile2 LIKE @Search
ORDER BY CustomerName";

                SqlDataAdapter da = new SqlDataAdapter(query, sqlCon);
                // The trimmed search is wrapped in % wildcards, so typing "98" runs LIKE '%98%'
                // and matches it anywhere in the name or either mobile; an empty box gives '%%',
                // which matches every row with a non-null name or mobile.
                da.SelectCommand.Parameters.AddWithValue("@Search", "%" + txtSearch.Text.Trim() + "%");

                DataTable dt = new DataTable();
                da.Fill(dt);

                dgCustomers.DataSource = dt;
                lblTotalRecords.Text = dt.Rows.Count.ToString();

                // Grid columns are generated from the DataTable and looked up by name, so these
                // names must match the SELECT list; a mismatch throws and ends up in the message
                // box below.
                dgCustomers.Columns["CustomerId"].Visible = false;
                dgCustomers.Columns["CustomerName"].HeaderText = AppLanguage.T("Customer");
                dgCustomers.Columns["CustomerType"].HeaderText = AppLanguage.T("Type");
                dgCustomers.Columns["Mobile1"].HeaderText = AppLanguage.T("Mobile 1");
                dgCustomers.Columns["Mobile2"].HeaderText = AppLanguage.T("Mobile 2");
                dgCustomers.Columns["GSTIN"].HeaderText = AppLanguage.T("GSTIN");
                dgCustomers.Columns["Address"].HeaderText = AppLanguage.T("Address");
                dgCustomers.Columns["CreditDays"].HeaderText = AppLanguage.T("Credit Days");
                dgCustomers.Columns["CreditLimit"].HeaderText = AppLanguage.T("Credit Limit");
                dgCustomers.Columns["CreditLimit"].DefaultCellStyle.Format = "N2";
                dgCustomers.Columns["CreditLimit"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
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
            // A value of 1 triggers one reload and is reset to 0, so each raise of the flag gives
            // exactly one refresh.
            if (Properties.Settings.Default.datagridreadytorefresh == 1)
            {
                fillgrid();
                Properties.Settings.Default.datagridreadytorefresh = 0;
            }
        }

        /// <summary>
        /// Steps the overlay's Opacity through 0.0, 0.1 … 0.9; the invariant culture makes "0.5"
        /// parse with a dot as the separator in any locale.
        /// </summary>
        private static void ShowGrayEffect()
        {
            GrayEffectForm gray = new GrayEffectForm();
            gray.Opacity = 0;
            gray.Show();
            for (int i = 0; i < 10; i++)
            {
                gray.Opacity = Convert.ToDouble("0." + i.ToString(), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// ShowDialog blocks until the editor closes, and the grid is then reloaded so an added or
        /// changed customer shows up; the using block disposes the dialog.
        /// </summary>
        private void ShowCustomer(int customerId)
        {
            ShowGrayEffect();

            using (addEditCustomer frm = new addEditCustomer())
            {
                frm.CustomerId = customerId;
                frm.ShowDialog();
            }
            fillgrid();
        }

        private void dgCustomers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dgCustomers.HitTest(e.X, e.Y);
            // HitTest gives a row index of -1 for the header or empty grid area, and those
            // double-clicks are ignored.
            if (hit.RowIndex < 0)
                return;

            ShowCustomer(Convert.ToInt32(dgCustomers.Rows[hit.RowIndex].Cells["CustomerId"].Value));
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Adding uses the same editor, with 0 where a double-click passes the row's
            // CustomerId.
            ShowCustomer(0);
        }

        // Receives a payment from the selected customer against their unpaid bills.
        private void btnReceivePayment_Click(object sender, EventArgs e)
        {
            ShowGrayEffect();

            using (CustomerPayment frm = new CustomerPayment())
            {
                // CurrentRow is null when the grid is empty, and then no customer is preselected.
                if (dgCustomers.CurrentRow != null)
                    frm.PreselectedCustomerId = Convert.ToInt32(dgCustomers.CurrentRow.Cells["CustomerId"].Value);
                frm.ShowDialog();
            }
            fillgrid();
        }

        private void AllCustomers_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer and clearing the flag keeps a flag left at 1 from lingering after
            // this form is gone.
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
        /// The tooltip and the timer are created on components, so Dispose releases them; both the
        /// X label and the red picture close the form through pictureBoxCancel_Click.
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
            this.btnReceivePayment = new Button();
            this.label2 = new Label();
            this.dgCustomers = new DataGridView();
            this.getDataFromSettingTimer = new Timer(this.components);
            this.label1 = new Label();
            this.lblTotalRecords = new Label();
            this.label5 = new Label();
            this.header = new Label();
            ((ISupportInitialize)(this.pictureBoxCancel)).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.dgCustomers)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClose
            // 
            this.lblClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblClose.AutoSize = true;
            this.lblClose.BackColor = Color.FromArgb(204, 0, 1);
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold);
            this.lblClose.ForeColor = Color.White;
            this.lblClose.Location = new Point(1120, 14);
            this.lblClose.Name = "lblClose";
            this.lblClose.Text = "X";
            this.toolTip1.SetToolTip(this.lblClose, AppLanguage.T("Close"));
            this.lblClose.Click += new EventHandler(this.pictureBoxCancel_Click);
            // 
            // pictureBoxCancel
            // 
            this.pictureBoxCancel.BackColor = Color.Transparent;
            this.pictureBoxCancel.Cursor = Cursors.Hand;
            this.pictureBoxCancel.Dock = DockStyle.Right;
            this.pictureBoxCancel.Image = Properties.Resources.redTriangle_red;
            this.pictureBoxCancel.Name = "pictureBoxCancel";
            this.pictureBoxCancel.Size = new Size(104, 122);
            this.pictureBoxCancel.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxCancel.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxCancel, AppLanguage.T("Close"));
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
            this.panel3.Controls.Add(this.btnReceivePayment);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1166, 124);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = Color.White;
            this.btnAdd.Cursor = Cursors.Hand;
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Font = new Font("Calibri Light", 15F);
            this.btnAdd.ForeColor = Color.FromArgb(52, 58, 64);
            this.btnAdd.Image = Properties.Resources.add_items;
            this.btnAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new Point(8, 37);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(198, 78);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "ADD CUSTOMER";
            this.btnAdd.TextAlign = ContentAlignment.MiddleRight;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnReceivePayment
            // 
            this.btnReceivePayment.BackColor = Color.White;
            this.btnReceivePayment.Cursor = Cursors.Hand;
            this.btnReceivePayment.FlatStyle = FlatStyle.Flat;
            this.btnReceivePayment.Font = new Font("Calibri Light", 15F);
            this.btnReceivePayment.ForeColor = Color.FromArgb(52, 58, 64);
            this.btnReceivePayment.Location = new Point(214, 37);
            this.btnReceivePayment.Name = "btnReceivePayment";
            this.btnReceivePayment.Size = new Size(198, 78);
            this.btnReceivePayment.TabIndex = 2;
            this.btnReceivePayment.Text = "RECEIVE PAYMENT";
            this.btnReceivePayment.UseVisualStyleBackColor = false;
            this.btnReceivePayment.Click += new EventHandler(this.btnReceivePayment_Click);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri Light", 14.25F);
            this.label2.ForeColor = Color.FromArgb(255, 128, 0);
            this.label2.Location = new Point(717, 167);
            this.label2.Name = "label2";
            this.label2.Text = "* Click on customer in following table to edit its details";
            // 
            // dgCustomers
            // 
            this.dgCustomers.AllowUserToAddRows = false;
            this.dgCustomers.AllowUserToDeleteRows = false;
            this.dgCustomers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgCustomers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgCustomers.BackgroundColor = Color.White;
            this.dgCustomers.BorderStyle = BorderStyle.None;
            this.dgCustomers.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.FromArgb(52, 58, 64);
            headerCellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            headerCellStyle.ForeColor = Color.White;
            headerCellStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            headerCellStyle.SelectionForeColor = Color.White;
            this.dgCustomers.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgCustomers.ColumnHeadersHeight = 46;
            this.dgCustomers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgCustomers.Cursor = Cursors.Hand;
            cellStyle.BackColor = Color.White;
            cellStyle.Font = new Font("Segoe UI", 11F);
            cellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            cellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            this.dgCustomers.DefaultCellStyle = cellStyle;
            this.dgCustomers.EnableHeadersVisualStyles = false;
            this.dgCustomers.GridColor = Color.FromArgb(231, 233, 236);
            this.dgCustomers.Location = new Point(35, 208);
            this.dgCustomers.Name = "dgCustomers";
            this.dgCustomers.ReadOnly = true;
            this.dgCustomers.RowHeadersVisible = false;
            this.dgCustomers.RowTemplate.Height = 42;
            this.dgCustomers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgCustomers.Size = new Size(1100, 403);
            this.dgCustomers.TabIndex = 4;
            this.dgCustomers.MouseDoubleClick += new MouseEventHandler(this.dgCustomers_MouseDoubleClick);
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
            this.label1.Text = "Search Customer Name or Mobile";
            // 
            // lblTotalRecords
            // 
            this.lblTotalRecords.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTotalRecords.AutoSize = true;
            this.lblTotalRecords.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblTotalRecords.Location = new Point(164, 617);
            this.lblTotalRecords.Name = "lblTotalRecords";
            this.lblTotalRecords.Text = "0";
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri Light", 15F);
            this.label5.Location = new Point(31, 616);
            this.label5.Name = "label5";
            this.label5.Text = "Total Records :";
            // 
            // header
            // 
            this.header.Anchor = AnchorStyles.None;
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F);
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(536, 0);
            this.header.Name = "header";
            this.header.Text = "Customers";
            // 
            // AllCustomers
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1166, 649);
            this.Controls.Add(this.lblTotalRecords);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgCustomers);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AllCustomers";
            this.Text = "AllCustomers";
            this.FormClosing += new FormClosingEventHandler(this.AllCustomers_FormClosing);
            this.Load += new EventHandler(this.AllCustomers_Load);
            ((ISupportInitialize)(this.pictureBoxCancel)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)(this.dgCustomers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
