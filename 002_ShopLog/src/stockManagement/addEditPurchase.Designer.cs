using System.Drawing;
using System.Windows.Forms;

namespace stockManagement
{
    partial class addEditPurchase
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Label header;
        private Button btnClose;
        private Label label34;
        private ComboBox cmbSupplier;
        private Label label1;
        private Label lblPurchaseNo;
        private Label label2;
        private DateTimePicker dtPurchaseDate;
        private Label label3;
        private TextBox txtInvoiceNo;
        private Label label4;
        private TextBox txtSearchProduct;
        public DataGridView dgSearchProducts;
        public DataGridView dgPurchase;
        private Panel panel2;
        private Label label8;
        private Label lblBasicTotal;
        private Label label9;
        private Label lblGSTTotal;
        private Label label10;
        private Label lblGrandTotal;
        private Label label5;
        public ComboBox cmbPaymentMode;
        private Label label6;
        private TextBox txtPaidAmount;
        private Label label7;
        private Label lblBalanceAmount;
        public Button btnSave;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.label34 = new Label();
            this.cmbSupplier = new ComboBox();
            this.label1 = new Label();
            this.lblPurchaseNo = new Label();
            this.label2 = new Label();
            this.dtPurchaseDate = new DateTimePicker();
            this.label3 = new Label();
            this.txtInvoiceNo = new TextBox();
            this.label4 = new Label();
            this.txtSearchProduct = new TextBox();
            this.dgSearchProducts = new DataGridView();
            this.dgPurchase = new DataGridView();
            this.panel2 = new Panel();
            this.label8 = new Label();
            this.lblBasicTotal = new Label();
            this.label9 = new Label();
            this.lblGSTTotal = new Label();
            this.label10 = new Label();
            this.lblGrandTotal = new Label();
            this.label5 = new Label();
            this.cmbPaymentMode = new ComboBox();
            this.label6 = new Label();
            this.txtPaidAmount = new TextBox();
            this.label7 = new Label();
            this.lblBalanceAmount = new Label();
            this.btnSave = new Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSearchProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPurchase)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1134, 54);
            // 
            // header
            // 
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 20F);
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(20, 10);
            this.header.Name = "header";
            this.header.Text = "New Purchase";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Image = stockManagement.Properties.Resources.delete1;
            this.btnClose.Location = new Point(1080, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(40, 36);
            this.btnClose.TabIndex = 20;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // supplier, purchase no, date, supplier's invoice no
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new Font("Calibri Light", 11F);
            this.label34.Location = new Point(20, 66);
            this.label34.Name = "label34";
            this.label34.Text = "Select Supplier";
            this.cmbSupplier.Font = new Font("Calibri Light", 15F);
            this.cmbSupplier.Location = new Point(20, 88);
            this.cmbSupplier.Name = "cmbSupplier";
            this.cmbSupplier.Size = new Size(400, 32);
            this.cmbSupplier.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri Light", 11F);
            this.label1.Location = new Point(440, 66);
            this.label1.Name = "label1";
            this.label1.Text = "Purchase No";
            this.lblPurchaseNo.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblPurchaseNo.Location = new Point(440, 90);
            this.lblPurchaseNo.Name = "lblPurchaseNo";
            this.lblPurchaseNo.Size = new Size(200, 28);
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri Light", 11F);
            this.label2.Location = new Point(650, 66);
            this.label2.Name = "label2";
            this.label2.Text = "Purchase Date";
            this.dtPurchaseDate.CustomFormat = "dd/MM/yyyy";
            this.dtPurchaseDate.Font = new Font("Calibri Light", 15F);
            this.dtPurchaseDate.Format = DateTimePickerFormat.Custom;
            this.dtPurchaseDate.Location = new Point(650, 88);
            this.dtPurchaseDate.Name = "dtPurchaseDate";
            this.dtPurchaseDate.Size = new Size(160, 32);
            this.dtPurchaseDate.TabIndex = 2;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri Light", 11F);
            this.label3.Location = new Point(830, 66);
            this.label3.Name = "label3";
            this.label3.Text = "Supplier Invoice No";
            this.txtInvoiceNo.Font = new Font("Calibri Light", 15F);
            this.txtInvoiceNo.Location = new Point(830, 88);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new Size(280, 32);
            this.txtInvoiceNo.TabIndex = 3;
            // 
            // label4 / txtSearchProduct
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri Light", 11F);
            this.label4.Location = new Point(20, 128);
            this.label4.Name = "label4";
            this.label4.Text = "Search Product / Barcode";
            this.txtSearchProduct.Font = new Font("Calibri Light", 15F);
            this.txtSearchProduct.Location = new Point(20, 150);
            this.txtSearchProduct.Name = "txtSearchProduct";
            this.txtSearchProduct.Size = new Size(590, 32);
            this.txtSearchProduct.TabIndex = 4;
            this.txtSearchProduct.TextChanged += new System.EventHandler(this.txtSearchProduct_TextChanged);
            this.txtSearchProduct.KeyDown += new KeyEventHandler(this.txtSearchProduct_KeyDown);
            // 
            // grid styles
            // 
            headerStyle.BackColor = Color.FromArgb(52, 58, 64);
            headerStyle.Font = new Font("Segoe UI", 10.5F, FontStyle.Bold);
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            cellStyle.Font = new Font("Segoe UI", 10.5F);
            cellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            cellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            cellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            // 
            // dgSearchProducts
            // 
            this.dgSearchProducts.AllowUserToAddRows = false;
            this.dgSearchProducts.AllowUserToDeleteRows = false;
            this.dgSearchProducts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgSearchProducts.BackgroundColor = Color.White;
            this.dgSearchProducts.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgSearchProducts.DefaultCellStyle = cellStyle;
            this.dgSearchProducts.EnableHeadersVisualStyles = false;
            this.dgSearchProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "SearchProductId", DataPropertyName = "ProductId", Visible = false });
            this.dgSearchProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "SearchBarcode", DataPropertyName = "Barcode", HeaderText = "Barcode" });
            this.dgSearchProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "SearchProductName", DataPropertyName = "ProductName", HeaderText = "Product Name", FillWeight = 250 });
            this.dgSearchProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "CurrentStock", DataPropertyName = "CurrentStock", HeaderText = "Stock" });
            this.dgSearchProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "SearchPurchasePrice", DataPropertyName = "PurchasePrice", HeaderText = "Purchase Price" });
            this.dgSearchProducts.Columns.Add(new DataGridViewTextBoxColumn { Name = "GSTPercentage", DataPropertyName = "GSTPercentage", HeaderText = "GST" });
            this.dgSearchProducts.Location = new Point(20, 184);
            this.dgSearchProducts.MultiSelect = false;
            this.dgSearchProducts.Name = "dgSearchProducts";
            this.dgSearchProducts.ReadOnly = true;
            this.dgSearchProducts.RowHeadersVisible = false;
            this.dgSearchProducts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgSearchProducts.Size = new Size(760, 240);
            this.dgSearchProducts.TabIndex = 5;
            this.dgSearchProducts.Visible = false;
            this.dgSearchProducts.CellDoubleClick += new DataGridViewCellEventHandler(this.dgSearchProducts_CellDoubleClick);
            this.dgSearchProducts.KeyDown += new KeyEventHandler(this.dgSearchProducts_KeyDown);
            // 
            // dgPurchase
            // 
            this.dgPurchase.AllowUserToAddRows = false;
            this.dgPurchase.AllowUserToDeleteRows = false;
            this.dgPurchase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgPurchase.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgPurchase.BackgroundColor = Color.White;
            this.dgPurchase.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgPurchase.ColumnHeadersHeight = 40;
            this.dgPurchase.DefaultCellStyle = cellStyle;
            this.dgPurchase.EnableHeadersVisualStyles = false;
            this.dgPurchase.Columns.Add(new DataGridViewTextBoxColumn { Name = "PurchaseDetailId", Visible = false });
            this.dgPurchase.Columns.Add(new DataGridViewTextBoxColumn { Name = "ProductId", Visible = false });
            this.dgPurchase.Columns.Add(new DataGridViewTextBoxColumn { Name = "OldQty", Visible = false });
            this.dgPurchase.Columns.Add(new DataGridViewTextBoxColumn { Name = "Barcode", HeaderText = "Barcode", ReadOnly = true });
            this.dgPurchase.Columns.Add(new DataGridViewTextBoxColumn { Name = "ProductName", HeaderText = "Product", ReadOnly = true, FillWeight = 250 });
            this.dgPurchase.Columns.Add(new DataGridViewTextBoxColumn { Name = "Quantity", HeaderText = "Qty" });
            this.dgPurchase.Columns.Add(new DataGridViewTextBoxColumn { Name = "PurchasePrice", HeaderText = "Purchase Price" });
            this.dgPurchase.Columns.Add(new DataGridViewTextBoxColumn { Name = "GST", HeaderText = "GST (%)" });
            this.dgPurchase.Columns.Add(new DataGridViewTextBoxColumn { Name = "Amount", HeaderText = "Amount", ReadOnly = true });
            this.dgPurchase.Columns.Add(new DataGridViewButtonColumn { Name = "Remove", HeaderText = "", Text = "X", UseColumnTextForButtonValue = true, FillWeight = 30 });
            this.dgPurchase.Location = new Point(20, 192);
            this.dgPurchase.Name = "dgPurchase";
            this.dgPurchase.RowHeadersVisible = false;
            this.dgPurchase.RowTemplate.Height = 36;
            this.dgPurchase.Size = new Size(760, 470);
            this.dgPurchase.TabIndex = 6;
            this.dgPurchase.CellValueChanged += new DataGridViewCellEventHandler(this.dgPurchase_CellValueChanged);
            this.dgPurchase.CellContentClick += new DataGridViewCellEventHandler(this.dgPurchase_CellContentClick);
            // 
            // panel2 (totals and payment)
            // 
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.panel2.BackColor = Color.White;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.lblBasicTotal);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.lblGSTTotal);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.lblGrandTotal);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.cmbPaymentMode);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.txtPaidAmount);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.lblBalanceAmount);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Location = new Point(800, 192);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(314, 470);
            this.label8.Font = new Font("Calibri Light", 12F);
            this.label8.Location = new Point(14, 14);
            this.label8.Name = "label8";
            this.label8.Size = new Size(130, 24);
            this.label8.Text = "Basic Total";
            this.lblBasicTotal.Font = new Font("Calibri Light", 12F);
            this.lblBasicTotal.Location = new Point(150, 14);
            this.lblBasicTotal.Name = "lblBasicTotal";
            this.lblBasicTotal.Size = new Size(148, 24);
            this.lblBasicTotal.Text = "₹0.00";
            this.lblBasicTotal.TextAlign = ContentAlignment.MiddleRight;
            this.label9.Font = new Font("Calibri Light", 12F);
            this.label9.Location = new Point(14, 44);
            this.label9.Name = "label9";
            this.label9.Size = new Size(130, 24);
            this.label9.Text = "GST Total";
            this.lblGSTTotal.Font = new Font("Calibri Light", 12F);
            this.lblGSTTotal.Location = new Point(150, 44);
            this.lblGSTTotal.Name = "lblGSTTotal";
            this.lblGSTTotal.Size = new Size(148, 24);
            this.lblGSTTotal.Text = "₹0.00";
            this.lblGSTTotal.TextAlign = ContentAlignment.MiddleRight;
            this.label10.Font = new Font("Calibri Light", 14F, FontStyle.Bold);
            this.label10.Location = new Point(14, 78);
            this.label10.Name = "label10";
            this.label10.Size = new Size(130, 28);
            this.label10.Text = "Grand Total";
            this.lblGrandTotal.Font = new Font("Calibri Light", 14F, FontStyle.Bold);
            this.lblGrandTotal.Location = new Point(150, 78);
            this.lblGrandTotal.Name = "lblGrandTotal";
            this.lblGrandTotal.Size = new Size(148, 28);
            this.lblGrandTotal.Text = "₹0.00";
            this.lblGrandTotal.TextAlign = ContentAlignment.MiddleRight;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri Light", 11F);
            this.label5.Location = new Point(14, 124);
            this.label5.Name = "label5";
            this.label5.Text = "Payment Mode";
            this.cmbPaymentMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaymentMode.Font = new Font("Calibri Light", 14F);
            this.cmbPaymentMode.Location = new Point(14, 146);
            this.cmbPaymentMode.Name = "cmbPaymentMode";
            this.cmbPaymentMode.Size = new Size(284, 31);
            this.cmbPaymentMode.TabIndex = 7;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Calibri Light", 11F);
            this.label6.Location = new Point(14, 188);
            this.label6.Name = "label6";
            this.label6.Text = "Paid Amount";
            this.txtPaidAmount.Font = new Font("Calibri Light", 14F);
            this.txtPaidAmount.Location = new Point(14, 210);
            this.txtPaidAmount.Name = "txtPaidAmount";
            this.txtPaidAmount.Size = new Size(284, 30);
            this.txtPaidAmount.TabIndex = 8;
            this.txtPaidAmount.TextAlign = HorizontalAlignment.Right;
            this.txtPaidAmount.TextChanged += new System.EventHandler(this.txtPaidAmount_TextChanged);
            this.label7.Font = new Font("Calibri Light", 12F);
            this.label7.Location = new Point(14, 254);
            this.label7.Name = "label7";
            this.label7.Size = new Size(130, 24);
            this.label7.Text = "Balance";
            this.lblBalanceAmount.Font = new Font("Calibri Light", 12F, FontStyle.Bold);
            this.lblBalanceAmount.ForeColor = Color.FromArgb(192, 57, 43);
            this.lblBalanceAmount.Location = new Point(150, 254);
            this.lblBalanceAmount.Name = "lblBalanceAmount";
            this.lblBalanceAmount.Size = new Size(148, 24);
            this.lblBalanceAmount.Text = "₹0.00";
            this.lblBalanceAmount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(52, 58, 64);
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Calibri Light", 15F);
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Image = stockManagement.Properties.Resources.save_white;
            this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSave.Location = new Point(14, 300);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(284, 56);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // addEditPurchase
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1134, 680);
            this.Controls.Add(this.dgSearchProducts);
            this.Controls.Add(this.dgPurchase);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSearchProduct);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtPurchaseDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblPurchaseNo);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.cmbSupplier);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "addEditPurchase";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "addEditPurchase";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.addEditPurchase_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSearchProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPurchase)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
