/*
 * Lists products with their category, brand and unit names, filtered by a search box, and opens
 * the product editor or barcode sticker dialog over a dark overlay. Loading the form, typing a
 * search, closing a dialog or a refresh request each run fillgrid, which re-queries the database
 * and rebuilds the grid. A timer started on load watches the shared datagridreadytorefresh setting
 * so other forms can ask for a reload. Closing the form stops the timer and clears the flag.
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
    public class AlIProducts : Form
    {
        private ToolTip toolTip1;
        private Label lblClose;
        private PictureBox pictureBoxCancel;
        private TextBox txtSearch;
        private Panel panel3;
        private Button btnBarcode;
        private Button btnAdd;
        private Label label2;
        public DataGridView dgProducts;
        private Timer getDataFromSettingTimer;
        private Label label1;
        private Label lblTotalRecords;
        private Label label5;
        private Label header;

        /// <summary>
        /// Owns the tooltip and the timer, so disposing it in Dispose releases both.
        /// </summary>
        private IContainer components = null;

        public AlIProducts()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // The designer texts are already English, so only other languages need replacing.
            if (AppLanguage.IsEnglish) return;

            header.Text = AppLanguage.T("Products");
            btnAdd.Text = AppLanguage.T("ADD PRODUCT");
            btnBarcode.Text = AppLanguage.T("BARCODE STICKERS");
            label1.Text = AppLanguage.T("Search Product Name, Code or Barcode");
            label2.Text = AppLanguage.T("* Double click on product in following table to edit its details");
            label5.Text = AppLanguage.T("Total Records :");
        }

        private void AlIProducts_Load(object sender, EventArgs e)
        {
            fillgrid();
            getDataFromSettingTimer.Start();
        }

        public void fillgrid()
        {
            try
            {
                // The LEFT JOINs keep products that have no category, brand or unit; those cells
                // show empty.
                string query = @"
SELECT
    P.ProductId,
    P.ProductCode,
    P.ProductName,
    C.CategoryName,
    B.BrandName,
    U.UnitName,
    P.CurrentStock,
    P.PurchasePrice,
    P.RetailPrice,
    P.WholesalePrice,
    P.MRP
FROM Products P
LEFT JOIN Categories C ON P.CategoryId = C.CategoryId
LEFT JOIN Brands B ON P.BrandId = B.BrandId
LEFT JOIN Units U ON P.UnitId = U.UnitId
WHERE P.ProductName LIKE @Search
   OR P.ProductCode LIKE @Search
   OR P.Barcode LIKE @Search
ORDER BY P.ProductName";

                DataTable dt = new DataTable();

                using (SqlConnection sqlCon = new SqlConnection(ConnectionHelper.GetConnectionString()))
                using (SqlDataAdapter da = new SqlDataAdapter(query, sqlCon))
                {
                    // The term is wrapped in % so it matches anywhere in the name, code or
                    // barcode; an empty box gives "%%", which matches any non-null value, so the
                    // whole list shows.
                    da.SelectCommand.Parameters.AddWithValue("@Search", "%" + txtSearch.Text.Trim() + "%");
                    da.Fill(dt);
                }

                dgProducts.DataSource = dt;
                lblTotalRecords.Text = dt.Rows.Count.ToString();

                // Setting DataSource generates the columns from the DataTable, so these names must
                // match the query's column names; a missing one throws, and the catch below
                // reports it.
                dgProducts.Columns["ProductId"].Visible = false;
                dgProducts.Columns["ProductCode"].HeaderText = AppLanguage.T("Code");
                dgProducts.Columns["ProductName"].HeaderText = AppLanguage.T("Product Name");
                dgProducts.Columns["CategoryName"].HeaderText = AppLanguage.T("Category");
                dgProducts.Columns["BrandName"].HeaderText = AppLanguage.T("Brand");
                dgProducts.Columns["UnitName"].HeaderText = AppLanguage.T("Unit");
                dgProducts.Columns["CurrentStock"].HeaderText = AppLanguage.T("Stock");
                dgProducts.Columns["PurchasePrice"].HeaderText = AppLanguage.T("Purchase Price");
                dgProducts.Columns["RetailPrice"].HeaderText = AppLanguage.T("Retail Price");
                dgProducts.Columns["WholesalePrice"].HeaderText = AppLanguage.T("Wholesale Price");
                dgProducts.Columns["MRP"].HeaderText = AppLanguage.T("MRP");

                foreach (string col in new[] { "CurrentStock", "PurchasePrice", "RetailPrice", "WholesalePrice", "MRP" })
                {
                    // Stock shows up to three decimals without trailing zeros (2.500 as "2.5", 3
                    // as "3"); prices use N2, two decimals with group separators (1234.5 as
                    // "1,234.50" in an English culture).
                    dgProducts.Columns[col].DefaultCellStyle.Format = col == "CurrentStock" ? "0.###" : "N2";
                    dgProducts.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ShowGrayEffect()
        {
            GrayEffectForm gray = new GrayEffectForm();
            gray.Opacity = 0;
            gray.Show();

            for (int i = 0; i < 10; i++)
            {
                // Raises opacity in ten steps from 0.0 to 0.9; the invariant culture keeps "0.5"
                // parsing as a half even where the decimal separator is a comma.
                gray.Opacity = Convert.ToDouble("0." + i.ToString(), CultureInfo.InvariantCulture);
            }
        }

        private void OpenProduct(int productId)
        {
            ShowGrayEffect();

            using (addEditProduct frm = new addEditProduct())
            {
                // btnAdd passes 0 for a new product; any other value is the ProductId of the
                // double-clicked row.
                frm.ProductId = productId;
                frm.ShowDialog();
            }

            // Runs after the dialog closes so saved changes show in the grid.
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
            // Another form sets this flag to 1 to request a reload; resetting it to 0 keeps the
            // next tick from reloading again.
            if (Properties.Settings.Default.datagridreadytorefresh == 1)
            {
                fillgrid();
                Properties.Settings.Default.datagridreadytorefresh = 0;
            }
        }

        private void dgProducts_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dgProducts.HitTest(e.X, e.Y);

            // HitTest gives -1 for the column header and for empty space below the rows, so those
            // double-clicks open nothing.
            if (hit.RowIndex < 0)
                return;

            OpenProduct(Convert.ToInt32(dgProducts.Rows[hit.RowIndex].Cells["ProductId"].Value));
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            OpenProduct(0);
        }

        private void btnBarcode_Click(object sender, EventArgs e)
        {
            ShowGrayEffect();

            using (PrintBarcode frm = new PrintBarcode())
            {
                frm.ShowDialog();
            }

            fillgrid();
        }

        private void AlIProducts_FormClosing(object sender, FormClosingEventArgs e)
        {
            getDataFromSettingTimer.Stop();
            // Clears any pending request so it does not outlive this form.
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
        /// Builds the controls and wires the click, text-change, double-click, tick, load and
        /// closing handlers; the timer's Interval keeps its default.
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
            this.btnBarcode = new Button();
            this.btnAdd = new Button();
            this.label2 = new Label();
            this.dgProducts = new DataGridView();
            this.getDataFromSettingTimer = new Timer(this.components);
            this.label1 = new Label();
            this.lblTotalRecords = new Label();
            this.label5 = new Label();
            this.header = new Label();
            ((ISupportInitialize)(this.pictureBoxCancel)).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.dgProducts)).BeginInit();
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
            this.panel3.Controls.Add(this.btnBarcode);
            this.panel3.Controls.Add(this.lblClose);
            this.panel3.Controls.Add(this.pictureBoxCancel);
            this.panel3.Controls.Add(this.btnAdd);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1166, 124);
            this.panel3.TabIndex = 0;
            // 
            // btnBarcode
            // 
            this.btnBarcode.BackColor = Color.White;
            this.btnBarcode.Cursor = Cursors.Hand;
            this.btnBarcode.FlatStyle = FlatStyle.Flat;
            this.btnBarcode.Font = new Font("Calibri Light", 15F);
            this.btnBarcode.ForeColor = Color.FromArgb(52, 58, 64);
            this.btnBarcode.Image = stockManagement.Properties.Resources.printer;
            this.btnBarcode.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBarcode.Location = new Point(192, 37);
            this.btnBarcode.Name = "btnBarcode";
            this.btnBarcode.Size = new Size(230, 78);
            this.btnBarcode.TabIndex = 52;
            this.btnBarcode.Text = "BARCODE STICKERS";
            this.btnBarcode.TextAlign = ContentAlignment.MiddleRight;
            this.btnBarcode.UseVisualStyleBackColor = false;
            this.btnBarcode.Click += new EventHandler(this.btnBarcode_Click);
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
            this.btnAdd.Text = "ADD PRODUCT";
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
            this.label2.Location = new Point(640, 167);
            this.label2.Name = "label2";
            this.label2.Size = new Size(495, 23);
            this.label2.TabIndex = 61;
            this.label2.Text = "* Double click on product in following table to edit its details";
            // 
            // dgProducts
            // 
            this.dgProducts.AllowUserToAddRows = false;
            this.dgProducts.AllowUserToDeleteRows = false;
            this.dgProducts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgProducts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgProducts.BackgroundColor = Color.White;
            this.dgProducts.BorderStyle = BorderStyle.None;
            this.dgProducts.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgProducts.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.FromArgb(52, 58, 64);
            headerCellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = Color.White;
            headerCellStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            headerCellStyle.SelectionForeColor = Color.White;
            headerCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgProducts.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgProducts.ColumnHeadersHeight = 46;
            this.dgProducts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgProducts.Cursor = Cursors.Hand;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.White;
            cellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            cellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgProducts.DefaultCellStyle = cellStyle;
            this.dgProducts.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.dgProducts.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(250, 251, 252);
            this.dgProducts.EnableHeadersVisualStyles = false;
            this.dgProducts.GridColor = Color.FromArgb(231, 233, 236);
            this.dgProducts.Location = new Point(35, 208);
            this.dgProducts.MultiSelect = false;
            this.dgProducts.Name = "dgProducts";
            this.dgProducts.ReadOnly = true;
            this.dgProducts.RowHeadersVisible = false;
            this.dgProducts.RowTemplate.Height = 42;
            this.dgProducts.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgProducts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgProducts.Size = new Size(1100, 403);
            this.dgProducts.TabIndex = 4;
            this.dgProducts.MouseDoubleClick += new MouseEventHandler(this.dgProducts_MouseDoubleClick);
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
            this.label1.Text = "Search Product Name, Code or Barcode";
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
            this.header.Text = "Products";
            // 
            // AlIProducts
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
            this.Controls.Add(this.dgProducts);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AlIProducts";
            this.Text = "AlIProducts";
            this.FormClosing += new FormClosingEventHandler(this.AlIProducts_FormClosing);
            this.Load += new EventHandler(this.AlIProducts_Load);
            ((ISupportInitialize)(this.pictureBoxCancel)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)(this.dgProducts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
