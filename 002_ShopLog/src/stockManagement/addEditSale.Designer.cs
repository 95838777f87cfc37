namespace stockManagement
{
    partial class addEditSale
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label header;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbCustomer;
        private System.Windows.Forms.Button btnAddCustomer;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblInvoiceNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtSaleDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSearchProduct;
        private System.Windows.Forms.Button btnPickStyle;
        public System.Windows.Forms.DataGridView dgSale;
        private System.Windows.Forms.Label lblGrandTotal;
        private System.Windows.Forms.Label lblGSTTotal;
        private System.Windows.Forms.Label lblBasicTotal;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPaidAmount;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox cmbPaymentMode;
        private System.Windows.Forms.Button btnPayCash;
        private System.Windows.Forms.Button btnPayUPI;
        private System.Windows.Forms.Button btnPayCard;
        private System.Windows.Forms.Button btnPayBankTransfer;
        private System.Windows.Forms.Button btnPayCredit;
        private System.Windows.Forms.Button btnPayCheque;
        public System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cmbPriceType;
        public System.Windows.Forms.DataGridView dgSearchProducts;
        private System.Windows.Forms.Label lblBalanceAmount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtExtraCharges;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblRoundOff;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblPayableAmount;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblReturnAmount;
        private System.Windows.Forms.Label lblReturn;
        private System.Windows.Forms.Label lblCustomerGives;
        private System.Windows.Forms.TextBox txtCustomerGives;
        private System.Windows.Forms.Timer returnBlinkTimer;
        public System.Windows.Forms.Button btnPrintPreview;
        private System.Windows.Forms.Button btnNewBill;
        private System.Windows.Forms.Panel pnlBills;
        private System.Windows.Forms.Label lblOpenBillsPanel;
        public System.Windows.Forms.Button btnSavePrint;
        // SALE GRID COLUMNS
        private System.Windows.Forms.DataGridViewTextBoxColumn SaleDetailId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Stock;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn MRP;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn PriceIncludesGST;
        private System.Windows.Forms.DataGridViewTextBoxColumn GST;
        private System.Windows.Forms.DataGridViewTextBoxColumn Amount;
        private System.Windows.Forms.DataGridViewButtonColumn colDelete;

        // SEARCH GRID COLUMNS
        private System.Windows.Forms.DataGridViewTextBoxColumn SearchProductId;
        private System.Windows.Forms.DataGridViewTextBoxColumn SearchBarcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn SearchProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrentStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SearchMRP;
        private System.Windows.Forms.DataGridViewTextBoxColumn Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn GSTPercentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn SearchPriceIncludesGST;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblTotalItems;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblTotalQty;
        private System.Windows.Forms.Panel pnlBillSummary;
        private System.Windows.Forms.Label lblCardBillSummary;
        private System.Windows.Forms.Panel pnlPayment;
        private System.Windows.Forms.Label lblCardPayment;
        private System.Windows.Forms.Panel pnlCashTender;
        private System.Windows.Forms.Label lblCardCashTender;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 =
                new System.Windows.Forms.DataGridViewCellStyle();

            this.panel1 = new System.Windows.Forms.Panel();
            this.header = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnNewBill = new System.Windows.Forms.Button();
            this.btnAddCustomer = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.label34 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbCustomer = new System.Windows.Forms.ComboBox();
            this.lblInvoiceNo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtSaleDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSearchProduct = new System.Windows.Forms.TextBox();
            this.btnPickStyle = new System.Windows.Forms.Button();
            this.dgSale = new System.Windows.Forms.DataGridView();
            this.SaleDetailId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Stock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MRP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PriceIncludesGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.lblGrandTotal = new System.Windows.Forms.Label();
            this.lblGSTTotal = new System.Windows.Forms.Label();
            this.lblBasicTotal = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPaidAmount = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbPaymentMode = new System.Windows.Forms.ComboBox();
            this.btnPayCash = new System.Windows.Forms.Button();
            this.btnPayUPI = new System.Windows.Forms.Button();
            this.btnPayCard = new System.Windows.Forms.Button();
            this.btnPayBankTransfer = new System.Windows.Forms.Button();
            this.btnPayCredit = new System.Windows.Forms.Button();
            this.btnPayCheque = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPriceType = new System.Windows.Forms.ComboBox();
            this.dgSearchProducts = new System.Windows.Forms.DataGridView();
            this.SearchProductId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchBarcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrentStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchMRP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GSTPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SearchPriceIncludesGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblBalanceAmount = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtExtraCharges = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.lblTotalItems = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblTotalQty = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.lblPayableAmount = new System.Windows.Forms.Label();
            this.pnlBillSummary = new System.Windows.Forms.Panel();
            this.lblCardBillSummary = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.lblRoundOff = new System.Windows.Forms.Label();
            this.pnlPayment = new System.Windows.Forms.Panel();
            this.lblCardPayment = new System.Windows.Forms.Label();
            this.pnlCashTender = new System.Windows.Forms.Panel();
            this.lblCardCashTender = new System.Windows.Forms.Label();
            this.lblCustomerGives = new System.Windows.Forms.Label();
            this.txtCustomerGives = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblReturn = new System.Windows.Forms.Label();
            this.lblReturnAmount = new System.Windows.Forms.Label();
            this.returnBlinkTimer = new System.Windows.Forms.Timer(this.components);
            this.pnlBills = new System.Windows.Forms.Panel();
            this.lblOpenBillsPanel = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSavePrint = new System.Windows.Forms.Button();
            this.btnPrintPreview = new System.Windows.Forms.Button();

            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSearchProducts)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlBillSummary.SuspendLayout();
            this.pnlPayment.SuspendLayout();
            this.pnlCashTender.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();

            // 
            // panel1
            // 
            this.panel1.BackColor =
                System.Drawing.Color.FromArgb(52, 58, 64);

            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnNewBill);
            this.panel1.Controls.Add(this.btnAddCustomer);
            this.panel1.Controls.Add(this.btnHelp);

            this.panel1.Dock =
                System.Windows.Forms.DockStyle.Top;

            this.panel1.Location =
                new System.Drawing.Point(0, 0);

            this.panel1.Name = "panel1";

            this.panel1.Size =
                new System.Drawing.Size(1134, 47);

            this.panel1.TabIndex = 0;

            // 
            // header
            // 
            this.header.AutoSize = true;

            this.header.Font =
                new System.Drawing.Font(
                    "Franklin Gothic Medium Cond",
                    24F,
                    System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point,
                    0);

            this.header.ForeColor =
                System.Drawing.SystemColors.Control;

            this.header.Location =
                new System.Drawing.Point(4, 5);

            this.header.Name = "header";

            this.header.Size =
                new System.Drawing.Size(125, 37);

            this.header.TabIndex = 90;

            this.header.Text = "New Sale";

            // 
            // btnClose
            // 
            this.btnClose.Anchor =
                System.Windows.Forms.AnchorStyles.Top |
                System.Windows.Forms.AnchorStyles.Right;

            this.btnClose.BackColor =
                System.Drawing.Color.FromArgb(
                    192,
                    57,
                    43);

            this.btnClose.BackgroundImageLayout =
                System.Windows.Forms.ImageLayout.Center;

            this.btnClose.Cursor =
                System.Windows.Forms.Cursors.Hand;

            this.btnClose.FlatAppearance.BorderSize = 0;

            this.btnClose.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.FromArgb(
                    154,
                    46,
                    34);

            this.btnClose.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.FromArgb(
                    173,
                    51,
                    39);

            this.btnClose.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;

            this.btnClose.Font =
                new System.Drawing.Font(
                    "Microsoft Sans Serif",
                    12F,
                    System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point,
                    0);

            this.btnClose.Image =
                global::stockManagement.Properties.Resources.delete1;

            this.btnClose.Location =
    new System.Drawing.Point(1060, 6);

            this.btnClose.Name = "btnClose";

            this.btnClose.Size =
 new System.Drawing.Size(61, 36);

            this.btnClose.TabIndex = 2;

            this.btnClose.UseVisualStyleBackColor = false;

            this.btnClose.Click +=
                new System.EventHandler(this.btnClose_Click);

            // 
            // btnNewBill
            //
            this.btnNewBill.Anchor =
                System.Windows.Forms.AnchorStyles.Top |
                System.Windows.Forms.AnchorStyles.Right;

            this.btnNewBill.BackColor =
    System.Drawing.Color.FromArgb(
        90,
        98,
        108);
            this.btnNewBill.Cursor =
                System.Windows.Forms.Cursors.Hand;

            this.btnNewBill.FlatAppearance.BorderSize = 0;
            this.btnNewBill.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(70, 77, 86);
            this.btnNewBill.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(80, 87, 96);

            this.btnNewBill.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;

            this.btnNewBill.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    15F);

            this.btnNewBill.ForeColor = System.Drawing.Color.White;

            this.btnNewBill.Image =
    global::stockManagement.Properties.Resources.add_bill_white_24;
            this.btnNewBill.ImageAlign =
    System.Drawing.ContentAlignment.MiddleLeft;

            this.btnNewBill.Location =
    new System.Drawing.Point(693, 7);

            this.btnNewBill.Name =
                "btnNewBill";

            this.btnNewBill.Size =
new System.Drawing.Size(179, 35);

            this.btnNewBill.TabIndex = 0;

            this.btnNewBill.Text =
                "Add Another Bill";

            this.btnNewBill.TextAlign =
    System.Drawing.ContentAlignment.MiddleRight;

            this.btnNewBill.UseVisualStyleBackColor = false;

            this.btnNewBill.Click +=
                new System.EventHandler(
                    this.btnNewBill_Click);

            // 
            // btnAddCustomer
            // 
            this.btnAddCustomer.Anchor =
                System.Windows.Forms.AnchorStyles.Top |
                System.Windows.Forms.AnchorStyles.Right;

            this.btnAddCustomer.BackColor =
    System.Drawing.Color.FromArgb(
        90,
        98,
        108);

            this.btnAddCustomer.Cursor =
                System.Windows.Forms.Cursors.Hand;

            this.btnAddCustomer.FlatAppearance.BorderSize = 0;
            this.btnAddCustomer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(70, 77, 86);
            this.btnAddCustomer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(80, 87, 96);

            this.btnAddCustomer.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;

            this.btnAddCustomer.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    15F);

            this.btnAddCustomer.ForeColor =
                System.Drawing.Color.White;

            this.btnAddCustomer.Image =
                global::stockManagement.Properties.Resources.add_person_white_24;

            this.btnAddCustomer.ImageAlign =
                System.Drawing.ContentAlignment.MiddleLeft;

            this.btnAddCustomer.Location =
    new System.Drawing.Point(885, 7);

            this.btnAddCustomer.Name =
                "btnAddCustomer";

            this.btnAddCustomer.Size =
                new System.Drawing.Size(164, 35);

            this.btnAddCustomer.TabIndex = 1;

            this.btnAddCustomer.Text =
                "Add Customer";

            this.btnAddCustomer.TextAlign =
                System.Drawing.ContentAlignment.MiddleRight;

            this.btnAddCustomer.UseVisualStyleBackColor = false;

            this.btnAddCustomer.Click +=
                new System.EventHandler(
                    this.btnAddCustomer_Click);

            // 
            // btnHelp
            // 
            this.btnHelp.Anchor =
                System.Windows.Forms.AnchorStyles.Top |
                System.Windows.Forms.AnchorStyles.Right;

            this.btnHelp.BackColor =
    System.Drawing.Color.FromArgb(
        90,
        98,
        108);

            this.btnHelp.Cursor =
                System.Windows.Forms.Cursors.Hand;

            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(70, 77, 86);
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(80, 87, 96);

            this.btnHelp.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;

            this.btnHelp.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    15F);

            this.btnHelp.ForeColor = System.Drawing.Color.White;

            this.btnHelp.Location =
    new System.Drawing.Point(577, 7);

            this.btnHelp.Name = "btnHelp";

            this.btnHelp.Size =
    new System.Drawing.Size(101, 35);

            this.btnHelp.TabIndex = 91;

            this.btnHelp.Text = "Shortcuts";

            this.btnHelp.UseVisualStyleBackColor = false;

            this.btnHelp.Click +=
                new System.EventHandler(this.btnHelp_Click);

            // 
            // label34
            // 
            this.label34.AutoSize = true;

            this.label34.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    15F);

            this.label34.Location =
                new System.Drawing.Point(20, 134);

            this.label34.Name = "label34";

            this.label34.Size =
                new System.Drawing.Size(143, 24);

            this.label34.TabIndex = 113;

            this.label34.Text =
                "Select Customer";

            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label17.ForeColor = System.Drawing.Color.Red;
            this.label17.Location = new System.Drawing.Point(170, 134);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(20, 24);
            this.label17.TabIndex = 114;
            this.label17.Text = "*";
            // 
            // cmbCustomer
            // 
            this.cmbCustomer.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.cmbCustomer.FormattingEnabled = true;
            this.cmbCustomer.Location = new System.Drawing.Point(202, 134);
            this.cmbCustomer.Name = "cmbCustomer";
            this.cmbCustomer.Size = new System.Drawing.Size(476, 32);
            this.cmbCustomer.TabIndex = 3;
            // 
            // lblInvoiceNo
            // 
            this.lblInvoiceNo.AutoSize = true;
            this.lblInvoiceNo.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblInvoiceNo.Location = new System.Drawing.Point(198, 176);
            this.lblInvoiceNo.Name = "lblInvoiceNo";
            this.lblInvoiceNo.Size = new System.Drawing.Size(20, 24);
            this.lblInvoiceNo.TabIndex = 116;
            this.lblInvoiceNo.Text = "0";

            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(19, 218);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 24);
            this.label2.TabIndex = 118;
            this.label2.Text = "Sale Date";
            // 
            // dtSaleDate
            // 
            this.dtSaleDate.CustomFormat = "dd/MM/yyyy";
            this.dtSaleDate.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.dtSaleDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSaleDate.Location = new System.Drawing.Point(202, 210);
            this.dtSaleDate.Name = "dtSaleDate";
            this.dtSaleDate.Size = new System.Drawing.Size(132, 32);
            this.dtSaleDate.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri Light", 11F);
            this.label4.Location = new System.Drawing.Point(20, 255);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(151, 17);
            this.label4.TabIndex = 120;
            this.label4.Text = "Search Product / Barcode";
            // 
            // txtSearchProduct
            // 
            this.txtSearchProduct.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtSearchProduct.Location = new System.Drawing.Point(23, 275);
            this.txtSearchProduct.Name = "txtSearchProduct";
            this.txtSearchProduct.Size = new System.Drawing.Size(545, 32);
            this.txtSearchProduct.TabIndex = 5;
            this.txtSearchProduct.TextChanged += new System.EventHandler(this.txtSearchProduct_TextChanged);
            this.txtSearchProduct.Enter += new System.EventHandler(this.txtSearchProduct_Enter);
            this.txtSearchProduct.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchProduct_KeyDown);
            this.txtSearchProduct.Leave += new System.EventHandler(this.txtSearchProduct_Leave);
            // 
            // btnPickStyle
            // 
            this.btnPickStyle.BackColor =
    System.Drawing.Color.FromArgb(
        90,
        98,
        108);

            this.btnPickStyle.Cursor =
                System.Windows.Forms.Cursors.Hand;

            this.btnPickStyle.FlatAppearance.BorderSize = 0;
            this.btnPickStyle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(70, 77, 86);
            this.btnPickStyle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(80, 87, 96);

            this.btnPickStyle.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;

            this.btnPickStyle.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    15F);

            this.btnPickStyle.ForeColor =
                System.Drawing.Color.White;

            this.btnPickStyle.Location =
    new System.Drawing.Point(840, 275);

            this.btnPickStyle.Name =
                "btnPickStyle";

            this.btnPickStyle.Size =
    new System.Drawing.Size(215, 32);

            this.btnPickStyle.TabIndex = 7;

            this.btnPickStyle.Text =
                "PICK STYLE";

            this.btnPickStyle.UseVisualStyleBackColor = false;

            this.btnPickStyle.Visible = false;

            this.btnPickStyle.Click +=
                new System.EventHandler(
                    this.btnPickStyle_Click);

            // 
            // dgSale
            // 
            this.dgSale.AllowUserToAddRows = false;
            this.dgSale.AllowUserToDeleteRows = false;

            this.dgSale.Anchor =
                System.Windows.Forms.AnchorStyles.Top |
                System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left |
                System.Windows.Forms.AnchorStyles.Right;

            this.dgSale.BackgroundColor =
                System.Drawing.Color.White;

            this.dgSale.BorderStyle =
                System.Windows.Forms.BorderStyle.None;

            this.dgSale.CellBorderStyle =
                System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;

            this.dgSale.ColumnHeadersBorderStyle =
                System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;

            dataGridViewCellStyle1.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;

            dataGridViewCellStyle1.BackColor =
                System.Drawing.Color.FromArgb(52, 58, 64);

            dataGridViewCellStyle1.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F,
                    System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point,
                    0);

            dataGridViewCellStyle1.ForeColor =
                System.Drawing.Color.White;

            dataGridViewCellStyle1.SelectionBackColor =
                System.Drawing.Color.FromArgb(52, 58, 64);

            dataGridViewCellStyle1.SelectionForeColor =
                System.Drawing.Color.White;

            dataGridViewCellStyle1.WrapMode =
                System.Windows.Forms.DataGridViewTriState.False;

            this.dgSale.ColumnHeadersDefaultCellStyle =
                dataGridViewCellStyle1;

            this.dgSale.ColumnHeadersHeight = 46;

            this.dgSale.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            this.dgSale.Columns.AddRange(
                this.SaleDetailId,
                this.ProductId,
                this.Barcode,
                this.ProductName,
                this.Unit,
                this.Stock,
                this.Quantity,
                this.MRP,
                this.SalePrice,
                this.PriceIncludesGST,
                this.GST,
                this.Amount,
                this.colDelete);

            this.dgSale.Cursor =
                System.Windows.Forms.Cursors.Hand;

            dataGridViewCellStyle2.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;

            dataGridViewCellStyle2.BackColor =
                System.Drawing.Color.White;

            dataGridViewCellStyle2.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F,
                    System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point,
                    0);

            dataGridViewCellStyle2.ForeColor =
                System.Drawing.Color.FromArgb(59, 63, 69);

            dataGridViewCellStyle2.SelectionBackColor =
                System.Drawing.Color.FromArgb(255, 243, 230);

            dataGridViewCellStyle2.SelectionForeColor =
                System.Drawing.Color.FromArgb(59, 63, 69);

            dataGridViewCellStyle2.WrapMode =
                System.Windows.Forms.DataGridViewTriState.False;

            this.dgSale.DefaultCellStyle =
                dataGridViewCellStyle2;

            this.dgSale.EnableHeadersVisualStyles = false;

            this.dgSale.GridColor =
                System.Drawing.Color.FromArgb(231, 233, 236);

            this.dgSale.Location =
    new System.Drawing.Point(24, 308);

            this.dgSale.Name = "dgSale";

            this.dgSale.RowHeadersVisible = false;

            this.dgSale.RowHeadersWidth = 20;

            this.dgSale.RowHeadersWidthSizeMode =
                System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            this.dgSale.RowTemplate.DefaultCellStyle.BackColor =
                System.Drawing.Color.White;

            this.dgSale.RowTemplate.DefaultCellStyle.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.dgSale.RowTemplate.DividerHeight = 1;

            this.dgSale.RowTemplate.Height = 42;

            this.dgSale.RowTemplate.Resizable =
     System.Windows.Forms.DataGridViewTriState.False;

            this.dgSale.SelectionMode =
                System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;

            this.dgSale.Size =
    new System.Drawing.Size(691, 308);

            this.dgSale.TabIndex = 8;

            this.dgSale.CellContentClick +=
                new System.Windows.Forms.DataGridViewCellEventHandler(
                    this.dgSale_CellContentClick);

            this.dgSale.CellEndEdit +=
                new System.Windows.Forms.DataGridViewCellEventHandler(
                    this.dgSale_CellEndEdit);

            this.dgSale.CellEnter +=
                new System.Windows.Forms.DataGridViewCellEventHandler(
                    this.dgSale_CellEnter);

            this.dgSale.CellPainting +=
                new System.Windows.Forms.DataGridViewCellPaintingEventHandler(
                    this.dgSale_CellPainting);

            this.dgSale.EditingControlShowing +=
                new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(
                    this.dgSale_EditingControlShowing);

            // 
            // Columns
            // 
            this.SaleDetailId.DataPropertyName =
                "SaleDetailId";

            this.SaleDetailId.HeaderText =
                "SaleDetailId";

            this.SaleDetailId.Name =
                "SaleDetailId";

            this.SaleDetailId.ReadOnly = true;

            this.SaleDetailId.Visible = false;

            // 

            this.ProductId.DataPropertyName =
                "ProductId";

            this.ProductId.HeaderText =
                "ProductId";

            this.ProductId.Name =
                "ProductId";

            this.ProductId.ReadOnly = true;

            this.ProductId.Visible = false;

            //

            this.Barcode.DataPropertyName =
                "Barcode";

            this.Barcode.HeaderText =
                "Barcode";

            this.Barcode.Name =
                "Barcode";

            this.Barcode.ReadOnly = true;
            this.Barcode.Visible = false;

            this.Barcode.Width = 120;

            // 

            this.ProductName.AutoSizeMode =
                System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;

            this.ProductName.DataPropertyName =
                "ProductName";

            this.ProductName.HeaderText =
                "Product";

            this.ProductName.Name =
                "ProductName";

            this.ProductName.ReadOnly = true;



            // 

            this.Unit.DataPropertyName =
                "Unit";

            this.Unit.HeaderText =
                "Unit";

            this.Unit.Name =
                "Unit";

            this.Unit.ReadOnly = true;

            this.Unit.Width = 60;

            // 

            this.Stock.DataPropertyName =
                "Stock";

            this.Stock.HeaderText =
                "Stock";

            this.Stock.Name =
                "Stock";

            this.Stock.ReadOnly = true;

            this.Stock.Width = 60;

            // 

            this.Quantity.DataPropertyName =
                "Quantity";

            dataGridViewCellStyle3.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            dataGridViewCellStyle3.Format = "0.##";

            this.Quantity.DefaultCellStyle =
                dataGridViewCellStyle3;

            this.Quantity.HeaderText =
                "Qty";

            this.Quantity.Name =
                "Quantity";

            this.Quantity.Width = 60;

            // 

            this.MRP.DataPropertyName =
                "MRP";

            dataGridViewCellStyle4.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            dataGridViewCellStyle4.Format = "0.##";

            this.MRP.DefaultCellStyle =
                dataGridViewCellStyle4;

            this.MRP.HeaderText =
                "MRP";

            this.MRP.Name =
                "MRP";

            this.MRP.ReadOnly = true;


            // 

            this.SalePrice.DataPropertyName =
                "SalePrice";

            dataGridViewCellStyle5.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            dataGridViewCellStyle5.Format = "0.##";

            this.SalePrice.DefaultCellStyle =
                dataGridViewCellStyle5;

            this.SalePrice.HeaderText =
                "Sale Price";

            this.SalePrice.Name =
                "SalePrice";

            this.SalePrice.Width = 90;

            // 

            this.PriceIncludesGST.DataPropertyName =
                "PriceIncludesGST";

            this.PriceIncludesGST.HeaderText =
                "Includes GST";

            this.PriceIncludesGST.Name =
                "PriceIncludesGST";

            this.PriceIncludesGST.ReadOnly = true;

            this.PriceIncludesGST.Width = 110;

            // 

            this.GST.DataPropertyName =
                "GST";

            dataGridViewCellStyle6.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            dataGridViewCellStyle6.Format = "0.##";

            this.GST.DefaultCellStyle =
                dataGridViewCellStyle6;

            this.GST.HeaderText =
                "GST (%)";

            this.GST.Name =
                "GST";

            this.GST.ReadOnly = true;

            this.GST.Width = 80;

            // 

            this.Amount.DataPropertyName =
                "Amount";

            dataGridViewCellStyle7.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            dataGridViewCellStyle7.Format = "0.##";

            this.Amount.DefaultCellStyle =
                dataGridViewCellStyle7;

            this.Amount.HeaderText =
                "Amount";

            this.Amount.Name =
                "Amount";

            this.Amount.ReadOnly = true;

            // 

            this.colDelete.HeaderText = "";

            this.colDelete.Name = "colDelete";

            this.colDelete.Text = "X";

            this.colDelete.UseColumnTextForButtonValue = true;

            this.colDelete.Width = 40;

            // 
            // lblGrandTotal
            // 
            this.lblGrandTotal.AutoSize = false;
            this.lblGrandTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lblGrandTotal.Font = new System.Drawing.Font(
                "Segoe UI",
                13F,
                System.Drawing.FontStyle.Bold);

            this.lblGrandTotal.ForeColor =
                System.Drawing.Color.FromArgb(34, 38, 43);

            this.lblGrandTotal.Location =
                new System.Drawing.Point(190, 138);

            this.lblGrandTotal.Name = "lblGrandTotal";

            this.lblGrandTotal.Size =
                new System.Drawing.Size(163, 28);

            this.lblGrandTotal.TabIndex = 124;

            this.lblGrandTotal.Text = "0";
            // 
            // lblGSTTotal
            // 
            this.lblGSTTotal.AutoSize = false;
            this.lblGSTTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lblGSTTotal.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.lblGSTTotal.ForeColor =
                System.Drawing.Color.FromArgb(34, 38, 43);

            this.lblGSTTotal.Location =
                new System.Drawing.Point(210, 47);

            this.lblGSTTotal.Name = "lblGSTTotal";

            this.lblGSTTotal.Size =
    new System.Drawing.Size(143, 22);

            this.lblGSTTotal.TabIndex = 123;

            this.lblGSTTotal.Text = "0";
            // 
            // lblBasicTotal
            // 
            this.lblBasicTotal.AutoSize = false;
            this.lblBasicTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lblBasicTotal.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.lblBasicTotal.ForeColor =
                System.Drawing.Color.FromArgb(34, 38, 43);

            this.lblBasicTotal.Location =
                new System.Drawing.Point(210, 24);

            this.lblBasicTotal.Name = "lblBasicTotal";

            this.lblBasicTotal.Size =
    new System.Drawing.Size(143, 22);

            this.lblBasicTotal.TabIndex = 122;

            this.lblBasicTotal.Text = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;

            this.label7.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.label7.ForeColor =
                System.Drawing.Color.FromArgb(73, 80, 87);

            this.label7.Location =
                new System.Drawing.Point(10, 134);

            this.label7.Name = "label7";

            this.label7.Size =
                new System.Drawing.Size(55, 19);

            this.label7.TabIndex = 129;

            this.label7.Text = "Balance";
            // 
            // label6
            // 
            this.label6.AutoSize = true;

            this.label6.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.label6.ForeColor =
                System.Drawing.Color.FromArgb(73, 80, 87);

            this.label6.Location =
                new System.Drawing.Point(10, 102);

            this.label6.Name = "label6";

            this.label6.Size =
                new System.Drawing.Size(89, 19);

            this.label6.TabIndex = 128;

            this.label6.Text = "Paid Amount";
            // 
            // txtPaidAmount
            // 
            this.txtPaidAmount.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    14F);

            this.txtPaidAmount.Location =
    new System.Drawing.Point(190, 98);

            this.txtPaidAmount.Name = "txtPaidAmount";

            this.txtPaidAmount.Size =
    new System.Drawing.Size(161, 29);

            this.txtPaidAmount.TabIndex = 7;

            this.txtPaidAmount.TextAlign =
                System.Windows.Forms.HorizontalAlignment.Right;

            this.txtPaidAmount.TextChanged +=
                new System.EventHandler(
                    this.txtPaidAmount_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;

            this.label5.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    10F);

            this.label5.ForeColor =
                System.Drawing.Color.FromArgb(73, 80, 87);

            this.label5.Location =
                new System.Drawing.Point(10, 25);

            this.label5.Name = "label5";

            this.label5.Size =
                new System.Drawing.Size(103, 19);

            this.label5.TabIndex = 126;

            this.label5.Text = "Payment Mode";

            this.label5.Visible = false;
            // 
            // cmbPaymentMode
            // 
            this.cmbPaymentMode.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.cmbPaymentMode.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    10F);

            this.cmbPaymentMode.FormattingEnabled = true;

            this.cmbPaymentMode.Location =
                new System.Drawing.Point(10, 47);

            this.cmbPaymentMode.Name =
                "cmbPaymentMode";

            this.cmbPaymentMode.Size =
    new System.Drawing.Size(233, 25);

            this.cmbPaymentMode.TabIndex = 4;

            this.cmbPaymentMode.Visible = false;

            this.cmbPaymentMode.SelectedIndexChanged +=
                new System.EventHandler(
                    this.cmbPaymentMode_SelectedIndexChanged);
            // 
            // btnPayCash
            // 
            this.btnPayCash.BackColor =
    System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnPayCash.Cursor =
                System.Windows.Forms.Cursors.Hand;
            this.btnPayCash.FlatAppearance.BorderSize = 0;
            this.btnPayCash.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;
            this.btnPayCash.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    12F,
                    System.Drawing.FontStyle.Bold);
            this.btnPayCash.ForeColor = System.Drawing.Color.White;
            this.btnPayCash.Location =
                new System.Drawing.Point(10, 24);
            this.btnPayCash.Name = "btnPayCash";
            this.btnPayCash.Size =
    new System.Drawing.Size(80, 32);
            this.btnPayCash.TabIndex = 0;
            this.btnPayCash.Tag = "Cash";
            this.btnPayCash.Text = "Cash";
            this.btnPayCash.UseVisualStyleBackColor = false;
            this.btnPayCash.Click +=
                new System.EventHandler(this.btnPayMode_Click);
            // 
            // btnPayUPI
            // 
            this.btnPayUPI.BackColor = System.Drawing.Color.White;
            this.btnPayUPI.Cursor =
                System.Windows.Forms.Cursors.Hand;
            this.btnPayUPI.FlatAppearance.BorderColor =
    System.Drawing.Color.FromArgb(212, 216, 222);
            this.btnPayUPI.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;
            this.btnPayUPI.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    12F,
                    System.Drawing.FontStyle.Bold);
            this.btnPayUPI.ForeColor =
    System.Drawing.Color.FromArgb(73, 80, 87);
            this.btnPayUPI.Location =
                new System.Drawing.Point(96, 24);
            this.btnPayUPI.Name = "btnPayUPI";
            this.btnPayUPI.Size =
    new System.Drawing.Size(80, 32);
            this.btnPayUPI.TabIndex = 1;
            this.btnPayUPI.Tag = "UPI";
            this.btnPayUPI.Text = "UPI";
            this.btnPayUPI.UseVisualStyleBackColor = false;
            this.btnPayUPI.Click +=
                new System.EventHandler(this.btnPayMode_Click);
            // 
            // btnPayCard
            // 
            this.btnPayCard.BackColor = System.Drawing.Color.White;
            this.btnPayCard.Cursor =
                System.Windows.Forms.Cursors.Hand;
            this.btnPayCard.FlatAppearance.BorderColor =
    System.Drawing.Color.FromArgb(212, 216, 222);
            this.btnPayCard.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;
            this.btnPayCard.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    12F,
                    System.Drawing.FontStyle.Bold);
            this.btnPayCard.ForeColor =
    System.Drawing.Color.FromArgb(73, 80, 87);
            this.btnPayCard.Location =
                new System.Drawing.Point(182, 24);
            this.btnPayCard.Name = "btnPayCard";
            this.btnPayCard.Size =
    new System.Drawing.Size(80, 32);
            this.btnPayCard.TabIndex = 2;
            this.btnPayCard.Tag = "Card";
            this.btnPayCard.Text = "Card";
            this.btnPayCard.UseVisualStyleBackColor = false;
            this.btnPayCard.Click +=
                new System.EventHandler(this.btnPayMode_Click);
            // 
            // btnPayBankTransfer
            // 
            this.btnPayBankTransfer.BackColor = System.Drawing.Color.White;
            this.btnPayBankTransfer.Cursor =
                System.Windows.Forms.Cursors.Hand;
            this.btnPayBankTransfer.FlatAppearance.BorderColor =
    System.Drawing.Color.FromArgb(212, 216, 222);
            this.btnPayBankTransfer.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;
            this.btnPayBankTransfer.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    12F,
                    System.Drawing.FontStyle.Bold);
            this.btnPayBankTransfer.ForeColor =
    System.Drawing.Color.FromArgb(73, 80, 87);
            this.btnPayBankTransfer.Location =
                new System.Drawing.Point(10, 60);
            this.btnPayBankTransfer.Name = "btnPayBankTransfer";
            this.btnPayBankTransfer.Size =
    new System.Drawing.Size(167, 32);
            this.btnPayBankTransfer.TabIndex = 5;
            this.btnPayBankTransfer.Tag = "Bank Transfer";
            this.btnPayBankTransfer.Text = "Bank Transfer";
            this.btnPayBankTransfer.UseVisualStyleBackColor = false;
            this.btnPayBankTransfer.Click +=
                new System.EventHandler(this.btnPayMode_Click);
            // 
            // btnPayCredit
            // 
            this.btnPayCredit.BackColor = System.Drawing.Color.White;
            this.btnPayCredit.Cursor =
                System.Windows.Forms.Cursors.Hand;
            this.btnPayCredit.FlatAppearance.BorderColor =
    System.Drawing.Color.FromArgb(212, 216, 222);
            this.btnPayCredit.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;
            this.btnPayCredit.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    12F,
                    System.Drawing.FontStyle.Bold);
            this.btnPayCredit.ForeColor =
    System.Drawing.Color.FromArgb(73, 80, 87);
            this.btnPayCredit.Location =
                new System.Drawing.Point(183, 60);
            this.btnPayCredit.Name = "btnPayCredit";
            this.btnPayCredit.Size =
    new System.Drawing.Size(168, 32);
            this.btnPayCredit.TabIndex = 6;
            this.btnPayCredit.Tag = "Credit";
            this.btnPayCredit.Text = "Credit";
            this.btnPayCredit.UseVisualStyleBackColor = false;
            this.btnPayCredit.Click +=
                new System.EventHandler(this.btnPayMode_Click);
            // 
            // btnPayCheque
            // 
            this.btnPayCheque.BackColor = System.Drawing.Color.White;
            this.btnPayCheque.Cursor =
                System.Windows.Forms.Cursors.Hand;
            this.btnPayCheque.FlatAppearance.BorderColor =
    System.Drawing.Color.FromArgb(212, 216, 222);
            this.btnPayCheque.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;
            this.btnPayCheque.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    12F,
                    System.Drawing.FontStyle.Bold);
            this.btnPayCheque.ForeColor =
    System.Drawing.Color.FromArgb(73, 80, 87);
            this.btnPayCheque.Location =
                new System.Drawing.Point(268, 24);
            this.btnPayCheque.Name = "btnPayCheque";
            this.btnPayCheque.Size =
    new System.Drawing.Size(83, 32);
            this.btnPayCheque.TabIndex = 3;
            this.btnPayCheque.Tag = "Cheque";
            this.btnPayCheque.Text = "Cheque";
            this.btnPayCheque.UseVisualStyleBackColor = false;
            this.btnPayCheque.Click +=
                new System.EventHandler(this.btnPayMode_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;

            this.label1.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    15F);

            this.label1.Location =
                new System.Drawing.Point(20, 176);

            this.label1.Name = "label1";

            this.label1.Size =
                new System.Drawing.Size(95, 24);

            this.label1.TabIndex = 132;

            this.label1.Text = "Invoice No";
            // 
            // label3
            // 
            this.label3.AutoSize = true;

            this.label3.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    11F);

            this.label3.Location =
                new System.Drawing.Point(580, 255);

            this.label3.Name = "label3";

            this.label3.Size =
                new System.Drawing.Size(65, 17);

            this.label3.TabIndex = 134;

            this.label3.Text = "Price Type";
            // 
            // cmbPriceType
            // 
            this.cmbPriceType.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.cmbPriceType.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    15F);

            this.cmbPriceType.FormattingEnabled = true;

            this.cmbPriceType.Items.AddRange(new object[] {
        "Active Suppliers",
        "Inactive Suppliers",
        "All Suppliers"});

            this.cmbPriceType.Location =
                new System.Drawing.Point(583, 275);

            this.cmbPriceType.Name =
                "cmbPriceType";

            this.cmbPriceType.Size =
    new System.Drawing.Size(132, 32);

            this.cmbPriceType.TabIndex = 6;

            // 
            // dgSearchProducts
            // 
            this.dgSearchProducts.AllowUserToAddRows = false;
            this.dgSearchProducts.AllowUserToDeleteRows = false;

            dataGridViewCellStyle8.BackColor =
                System.Drawing.Color.FromArgb(250, 251, 252);

            this.dgSearchProducts.AlternatingRowsDefaultCellStyle =
                dataGridViewCellStyle8;

            this.dgSearchProducts.Anchor =
                System.Windows.Forms.AnchorStyles.Top |
                System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left;

            this.dgSearchProducts.BackgroundColor =
                System.Drawing.Color.White;

            this.dgSearchProducts.CellBorderStyle =
                System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;

            this.dgSearchProducts.ColumnHeadersBorderStyle =
                System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;

            dataGridViewCellStyle9.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;

            dataGridViewCellStyle9.BackColor =
                System.Drawing.Color.FromArgb(52, 58, 64);

            dataGridViewCellStyle9.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F,
                    System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point,
                    0);

            dataGridViewCellStyle9.ForeColor =
                System.Drawing.Color.White;

            dataGridViewCellStyle9.SelectionBackColor =
                System.Drawing.Color.FromArgb(52, 58, 64);

            dataGridViewCellStyle9.SelectionForeColor =
                System.Drawing.Color.White;

            dataGridViewCellStyle9.WrapMode =
                System.Windows.Forms.DataGridViewTriState.False;

            this.dgSearchProducts.ColumnHeadersDefaultCellStyle =
                dataGridViewCellStyle9;

            this.dgSearchProducts.ColumnHeadersHeight = 46;

            this.dgSearchProducts.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            this.dgSearchProducts.Columns.AddRange(
                this.SearchProductId,
                this.SearchBarcode,
                this.SearchProductName,
                this.CurrentStock,
                this.UnitName,
                this.SearchMRP,
                this.Price,
                this.GSTPercentage,
                this.SearchPriceIncludesGST);

            this.dgSearchProducts.Cursor =
                System.Windows.Forms.Cursors.Hand;

            dataGridViewCellStyle10.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;

            dataGridViewCellStyle10.BackColor =
                System.Drawing.Color.White;

            dataGridViewCellStyle10.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            dataGridViewCellStyle10.ForeColor =
                System.Drawing.Color.FromArgb(59, 63, 69);

            dataGridViewCellStyle10.SelectionBackColor =
                System.Drawing.Color.FromArgb(255, 243, 230);

            dataGridViewCellStyle10.SelectionForeColor =
                System.Drawing.Color.FromArgb(59, 63, 69);

            dataGridViewCellStyle10.WrapMode =
                System.Windows.Forms.DataGridViewTriState.False;

            this.dgSearchProducts.DefaultCellStyle =
                dataGridViewCellStyle10;

            this.dgSearchProducts.EnableHeadersVisualStyles = false;

            this.dgSearchProducts.GridColor =
                System.Drawing.Color.FromArgb(231, 233, 236);

            this.dgSearchProducts.Location =
                new System.Drawing.Point(23, 308);

            this.dgSearchProducts.Name =
                "dgSearchProducts";

            this.dgSearchProducts.ReadOnly = true;

            this.dgSearchProducts.RowHeadersVisible = false;

            this.dgSearchProducts.RowHeadersWidth = 20;

            this.dgSearchProducts.RowHeadersWidthSizeMode =
                System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            this.dgSearchProducts.RowTemplate.DefaultCellStyle.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.dgSearchProducts.RowTemplate.DividerHeight = 1;

            this.dgSearchProducts.RowTemplate.Height = 42;

            this.dgSearchProducts.RowTemplate.Resizable =
     System.Windows.Forms.DataGridViewTriState.False;

            this.dgSearchProducts.SelectionMode =
                System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;

            this.dgSearchProducts.Size =
                new System.Drawing.Size(692, 208);

            this.dgSearchProducts.TabIndex = 7;

            this.dgSearchProducts.Visible = false;

            this.dgSearchProducts.CellDoubleClick +=
                new System.Windows.Forms.DataGridViewCellEventHandler(
                    this.dgSearchProducts_CellDoubleClick);

            this.dgSearchProducts.CellPainting +=
                new System.Windows.Forms.DataGridViewCellPaintingEventHandler(
                    this.dgSearchProducts_CellPainting);

            this.dgSearchProducts.KeyDown +=
                new System.Windows.Forms.KeyEventHandler(
                    this.dgSearchProducts_KeyDown);

            // 
            // SearchProductId
            // 
            this.SearchProductId.DataPropertyName =
                "ProductId";

            this.SearchProductId.HeaderText =
                "ProductId";

            this.SearchProductId.Name =
                "SearchProductId";

            this.SearchProductId.ReadOnly = true;

            this.SearchProductId.Visible = false;

            // 

            this.SearchBarcode.DataPropertyName =
                "Barcode";

            this.SearchBarcode.HeaderText =
                "Barcode";

            this.SearchBarcode.Name =
                "SearchBarcode";

            this.SearchBarcode.ReadOnly = true;

            this.SearchBarcode.Width = 130;

            // 

            this.SearchProductName.DataPropertyName =
                "ProductName";

            this.SearchProductName.HeaderText =
                "Product Name";

            this.SearchProductName.Name =
                "SearchProductName";

            this.SearchProductName.ReadOnly = true;

            this.SearchProductName.Width = 250;

            // 

            this.CurrentStock.DataPropertyName =
                "CurrentStock";

            this.CurrentStock.HeaderText =
                "Stock";

            this.CurrentStock.Name =
                "CurrentStock";

            this.CurrentStock.ReadOnly = true;

            this.CurrentStock.Width = 70;

            // 

            this.UnitName.DataPropertyName =
                "UnitName";

            this.UnitName.HeaderText =
                "Unit";

            this.UnitName.Name =
                "UnitName";

            this.UnitName.ReadOnly = true;

            this.UnitName.Width = 70;

            // 

            this.SearchMRP.DataPropertyName =
                "MRP";

            dataGridViewCellStyle11.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            dataGridViewCellStyle11.Format = "0.##";

            this.SearchMRP.DefaultCellStyle =
                dataGridViewCellStyle11;

            this.SearchMRP.HeaderText =
                "MRP";

            this.SearchMRP.Name =
                "SearchMRP";

            this.SearchMRP.ReadOnly = true;

            this.SearchMRP.Width = 90;

            // 

            dataGridViewCellStyle12.Alignment =
                System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            dataGridViewCellStyle12.Format = "0.##";

            this.Price.DefaultCellStyle =
                dataGridViewCellStyle12;

            this.Price.HeaderText =
                "Price";

            this.Price.Name =
                "Price";

            this.Price.ReadOnly = true;

            this.Price.Width = 90;

            // 

            this.GSTPercentage.DataPropertyName =
                "GSTPercentage";

            this.GSTPercentage.HeaderText =
                "GST";

            this.GSTPercentage.Name =
                "GSTPercentage";

            this.GSTPercentage.ReadOnly = true;

            this.GSTPercentage.Visible = false;

            // 

            this.SearchPriceIncludesGST.DataPropertyName =
                "PriceIncludesGST";

            this.SearchPriceIncludesGST.HeaderText =
                "Incl GST";

            this.SearchPriceIncludesGST.Name =
                "SearchPriceIncludesGST";

            this.SearchPriceIncludesGST.ReadOnly = true;

            this.SearchPriceIncludesGST.Width = 80;

            // 
            // lblBalanceAmount
            // 
            this.lblBalanceAmount.AutoSize = false;
            this.lblBalanceAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lblBalanceAmount.Font = new System.Drawing.Font(
                "Segoe UI",
                13F,
                System.Drawing.FontStyle.Bold);

            this.lblBalanceAmount.ForeColor =
                System.Drawing.Color.FromArgb(34, 38, 43);

            this.lblBalanceAmount.Location =
                new System.Drawing.Point(190, 131);

            this.lblBalanceAmount.Name = "lblBalanceAmount";

            this.lblBalanceAmount.Size =
                new System.Drawing.Size(161, 24);

            this.lblBalanceAmount.TabIndex = 136;

            this.lblBalanceAmount.Text = "0";
            // 
            // label8
            // 
            this.label8.AutoSize = true;

            this.label8.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.label8.ForeColor =
                System.Drawing.Color.FromArgb(73, 80, 87);

            this.label8.Location =
                new System.Drawing.Point(10, 24);

            this.label8.Name = "label8";

            this.label8.Size =
                new System.Drawing.Size(72, 19);

            this.label8.TabIndex = 137;

            this.label8.Text = "Basic Total";
            // 
            // label9
            // 
            this.label9.AutoSize = true;

            this.label9.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.label9.ForeColor =
                System.Drawing.Color.FromArgb(73, 80, 87);

            this.label9.Location =
                new System.Drawing.Point(10, 47);

            this.label9.Name = "label9";

            this.label9.Size =
                new System.Drawing.Size(66, 19);

            this.label9.TabIndex = 138;

            this.label9.Text = "GST Total";
            // 
            // label10
            // 
            this.label10.AutoSize = true;

            this.label10.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    12F,
                    System.Drawing.FontStyle.Bold);

            this.label10.ForeColor =
                System.Drawing.Color.FromArgb(73, 80, 87);

            this.label10.Location =
                new System.Drawing.Point(10, 141);

            this.label10.Name = "label10";

            this.label10.Size =
                new System.Drawing.Size(87, 19);

            this.label10.TabIndex = 139;

            this.label10.Text = "Grand Total";
            // 
            // label11
            // 
            this.label11.AutoSize = true;

            this.label11.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.label11.ForeColor =
                System.Drawing.Color.FromArgb(73, 80, 87);

            this.label11.Location =
                new System.Drawing.Point(10, 106);

            this.label11.Name = "label11";

            this.label11.Size =
                new System.Drawing.Size(63, 19);

            this.label11.TabIndex = 141;

            this.label11.Text = "Discount";
            // 
            // txtDiscount
            // 
            this.txtDiscount.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.txtDiscount.Location =
    new System.Drawing.Point(210, 103);

            this.txtDiscount.Name = "txtDiscount";

            this.txtDiscount.Size =
                new System.Drawing.Size(143, 25);

            this.txtDiscount.TabIndex = 1;

            this.txtDiscount.TextAlign =
                System.Windows.Forms.HorizontalAlignment.Right;

            this.txtDiscount.TextChanged +=
                new System.EventHandler(
                    this.txtDiscount_TextChanged);

            this.txtDiscount.Leave +=
                new System.EventHandler(
                    this.txtDiscount_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;

            this.label12.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.label12.ForeColor =
                System.Drawing.Color.FromArgb(73, 80, 87);

            this.label12.Location =
    new System.Drawing.Point(10, 76);

            this.label12.Name = "label12";

            this.label12.Size =
    new System.Drawing.Size(93, 19);

            this.label12.TabIndex = 143;

            this.label12.Text = "Extra Charges";
            // 
            // txtExtraCharges
            // 
            this.txtExtraCharges.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.txtExtraCharges.Location =
                new System.Drawing.Point(210, 73);

            this.txtExtraCharges.Name = "txtExtraCharges";

            this.txtExtraCharges.Size =
    new System.Drawing.Size(143, 25);

            this.txtExtraCharges.TabIndex = 0;

            this.txtExtraCharges.TextAlign =
                System.Windows.Forms.HorizontalAlignment.Right;

            this.txtExtraCharges.TextChanged +=
                new System.EventHandler(
                    this.txtExtraCharges_TextChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor =
                System.Windows.Forms.AnchorStyles.Top |
                System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Right;

            this.panel2.BackColor =
                System.Drawing.Color.FromArgb(245, 246, 248);

            this.panel2.Location =
    new System.Drawing.Point(742, 57);

            this.panel2.Name = "panel2";

            this.panel2.Size =
    new System.Drawing.Size(381, 571);

            this.panel2.TabIndex = 1;
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.lblTotalItems);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.lblTotalQty);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.pnlBillSummary);
            this.panel2.Controls.Add(this.pnlPayment);
            this.panel2.Controls.Add(this.pnlCashTender);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.SeaGreen;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.label14.ForeColor = System.Drawing.Color.Gainsboro;
            this.label14.Location = new System.Drawing.Point(113, 67);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 15);
            this.label14.TabIndex = 155;
            this.label14.Text = "Qty:";
            // 
            // lblTotalItems
            // 
            this.lblTotalItems.AutoSize = true;
            this.lblTotalItems.BackColor = System.Drawing.Color.SeaGreen;
            this.lblTotalItems.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            this.lblTotalItems.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblTotalItems.Location = new System.Drawing.Point(64, 67);
            this.lblTotalItems.Name = "lblTotalItems";
            this.lblTotalItems.Size = new System.Drawing.Size(14, 15);
            this.lblTotalItems.TabIndex = 152;
            this.lblTotalItems.Text = "0";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.SeaGreen;
            this.label16.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.label16.ForeColor = System.Drawing.Color.Gainsboro;
            this.label16.Location = new System.Drawing.Point(27, 67);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(39, 15);
            this.label16.TabIndex = 154;
            this.label16.Text = "Items:";
            // 
            // lblTotalQty
            // 
            this.lblTotalQty.AutoSize = true;
            this.lblTotalQty.BackColor = System.Drawing.Color.SeaGreen;
            this.lblTotalQty.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            this.lblTotalQty.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblTotalQty.Location = new System.Drawing.Point(140, 67);
            this.lblTotalQty.Name = "lblTotalQty";
            this.lblTotalQty.Size = new System.Drawing.Size(14, 15);
            this.lblTotalQty.TabIndex = 153;
            this.lblTotalQty.Text = "0";
            // 
            // panel4 (payable amount card)
            // 
            this.panel4.BackColor =
    System.Drawing.Color.SeaGreen;

            this.panel4.Controls.Add(this.label15);
            this.panel4.Controls.Add(this.lblPayableAmount);
            this.panel4.Location = new System.Drawing.Point(9, 8);
            this.panel4.Name = "panel4";

            this.panel4.Size =
    new System.Drawing.Size(363, 82);

            this.panel4.TabIndex = 145;

            // 
            // label15
            // 
            this.label15.AutoSize = true;

            this.label15.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    8F,
                    System.Drawing.FontStyle.Bold);

            this.label15.ForeColor =
                System.Drawing.Color.Gainsboro;

            this.label15.Location =
                new System.Drawing.Point(14, 8);

            this.label15.Name = "label15";

            this.label15.Size =
    new System.Drawing.Size(106, 13);

            this.label15.TabIndex = 148;

            this.label15.Text = "PAYABLE AMOUNT";
            // 
            // lblPayableAmount
            // 
            this.lblPayableAmount.AutoSize = true;

            this.lblPayableAmount.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    22F,
                    System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point,
                    0);

            this.lblPayableAmount.ForeColor =
                System.Drawing.Color.White;

            this.lblPayableAmount.Location =
    new System.Drawing.Point(13, 19);

            this.lblPayableAmount.Name =
                "lblPayableAmount";

            this.lblPayableAmount.Size =
    new System.Drawing.Size(35, 41);

            this.lblPayableAmount.TabIndex = 147;

            this.lblPayableAmount.Text = "0";
            // 
            // pnlBillSummary
            // 
            this.pnlBillSummary.BackColor = System.Drawing.Color.White;
            this.pnlBillSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBillSummary.Controls.Add(this.lblCardBillSummary);
            this.pnlBillSummary.Controls.Add(this.label8);
            this.pnlBillSummary.Controls.Add(this.lblBasicTotal);
            this.pnlBillSummary.Controls.Add(this.label9);
            this.pnlBillSummary.Controls.Add(this.lblGSTTotal);
            this.pnlBillSummary.Controls.Add(this.label12);
            this.pnlBillSummary.Controls.Add(this.txtExtraCharges);
            this.pnlBillSummary.Controls.Add(this.label11);
            this.pnlBillSummary.Controls.Add(this.txtDiscount);
            this.pnlBillSummary.Controls.Add(this.panel3);
            this.pnlBillSummary.Controls.Add(this.label10);
            this.pnlBillSummary.Controls.Add(this.lblGrandTotal);
            this.pnlBillSummary.Controls.Add(this.label13);
            this.pnlBillSummary.Controls.Add(this.lblRoundOff);
            this.pnlBillSummary.Location = new System.Drawing.Point(9, 94);
            this.pnlBillSummary.Name = "pnlBillSummary";
            this.pnlBillSummary.Size = new System.Drawing.Size(363, 198);
            this.pnlBillSummary.TabIndex = 157;
            // 
            // lblCardBillSummary
            // 
            this.lblCardBillSummary.AutoSize = true;
            this.lblCardBillSummary.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCardBillSummary.ForeColor = System.Drawing.Color.FromArgb(138, 143, 152);
            this.lblCardBillSummary.Location = new System.Drawing.Point(10, 8);
            this.lblCardBillSummary.Name = "lblCardBillSummary";
            this.lblCardBillSummary.Size = new System.Drawing.Size(90, 13);
            this.lblCardBillSummary.TabIndex = 156;
            this.lblCardBillSummary.Text = "BILL SUMMARY";
            // 
            // panel3
            // 
            this.panel3.BackColor =
    System.Drawing.Color.FromArgb(228, 230, 234);

            this.panel3.Location =
                new System.Drawing.Point(10, 135);
            this.panel3.Name = "panel3";

            this.panel3.Size =
    new System.Drawing.Size(343, 1);

            this.panel3.TabIndex = 2;
            // 
            // label13
            // 
            this.label13.AutoSize = true;

            this.label13.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.label13.ForeColor =
                System.Drawing.Color.FromArgb(73, 80, 87);

            this.label13.Location =
                new System.Drawing.Point(10, 170);

            this.label13.Name = "label13";

            this.label13.Size =
                new System.Drawing.Size(72, 19);

            this.label13.TabIndex = 146;

            this.label13.Text = "Round Off";
            // 
            // lblRoundOff
            // 
            this.lblRoundOff.AutoSize = false;
            this.lblRoundOff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRoundOff.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblRoundOff.ForeColor = System.Drawing.Color.FromArgb(34, 38, 43);
            this.lblRoundOff.Location = new System.Drawing.Point(210, 170);
            this.lblRoundOff.Name = "lblRoundOff";
            this.lblRoundOff.Size = new System.Drawing.Size(143, 22);
            this.lblRoundOff.TabIndex = 145;
            this.lblRoundOff.Text = "0";
            // 
            // pnlPayment (CARD 3 — PAYMENT)
            // 
            this.pnlPayment.BackColor = System.Drawing.Color.White;
            this.pnlPayment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPayment.Controls.Add(this.lblCardPayment);
            this.pnlPayment.Controls.Add(this.label5);
            this.pnlPayment.Controls.Add(this.cmbPaymentMode);
            this.pnlPayment.Controls.Add(this.btnPayCash);
            this.pnlPayment.Controls.Add(this.btnPayUPI);
            this.pnlPayment.Controls.Add(this.btnPayCard);
            this.pnlPayment.Controls.Add(this.btnPayBankTransfer);
            this.pnlPayment.Controls.Add(this.btnPayCredit);
            this.pnlPayment.Controls.Add(this.btnPayCheque);
            this.pnlPayment.Controls.Add(this.label6);
            this.pnlPayment.Controls.Add(this.txtPaidAmount);
            this.pnlPayment.Controls.Add(this.label7);
            this.pnlPayment.Controls.Add(this.lblBalanceAmount);
            this.pnlPayment.Location = new System.Drawing.Point(9, 296);
            this.pnlPayment.Name = "pnlPayment";
            this.pnlPayment.Size = new System.Drawing.Size(363, 160);
            this.pnlPayment.TabIndex = 159;
            // 
            // lblCardPayment
            // 
            this.lblCardPayment.AutoSize = true;
            this.lblCardPayment.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCardPayment.ForeColor = System.Drawing.Color.FromArgb(138, 143, 152);
            this.lblCardPayment.Location = new System.Drawing.Point(10, 8);
            this.lblCardPayment.Name = "lblCardPayment";
            this.lblCardPayment.Size = new System.Drawing.Size(59, 13);
            this.lblCardPayment.TabIndex = 158;
            this.lblCardPayment.Text = "PAYMENT";
            // 
            // pnlCashTender (CARD 4 — CASH TENDER, CASH mode only)
            // 
            this.pnlCashTender.BackColor = System.Drawing.Color.White;
            this.pnlCashTender.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCashTender.Controls.Add(this.lblCardCashTender);
            this.pnlCashTender.Controls.Add(this.lblCustomerGives);
            this.pnlCashTender.Controls.Add(this.txtCustomerGives);
            this.pnlCashTender.Controls.Add(this.panel5);
            this.pnlCashTender.Location = new System.Drawing.Point(9, 460);
            this.pnlCashTender.Name = "pnlCashTender";
            this.pnlCashTender.Size = new System.Drawing.Size(363, 108);
            this.pnlCashTender.TabIndex = 161;
            // 
            // lblCardCashTender
            // 
            this.lblCardCashTender.AutoSize = true;
            this.lblCardCashTender.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCardCashTender.ForeColor = System.Drawing.Color.FromArgb(138, 143, 152);
            this.lblCardCashTender.Location = new System.Drawing.Point(10, 8);
            this.lblCardCashTender.Name = "lblCardCashTender";
            this.lblCardCashTender.Size = new System.Drawing.Size(81, 13);
            this.lblCardCashTender.TabIndex = 160;
            this.lblCardCashTender.Text = "CASH TENDER";
            // 
            // lblCustomerGives
            // 
            this.lblCustomerGives.AutoSize = true;

            this.lblCustomerGives.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F);

            this.lblCustomerGives.ForeColor =
                System.Drawing.Color.FromArgb(73, 80, 87);

            this.lblCustomerGives.Location =
    new System.Drawing.Point(10, 31);

            this.lblCustomerGives.Name =
                "lblCustomerGives";

            this.lblCustomerGives.Size =
    new System.Drawing.Size(106, 19);

            this.lblCustomerGives.TabIndex = 148;

            this.lblCustomerGives.Text = "Customer Gives";
            // 
            // txtCustomerGives
            // 
            this.txtCustomerGives.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    14F);

            this.txtCustomerGives.Location =
    new System.Drawing.Point(190, 26);

            this.txtCustomerGives.Name =
                "txtCustomerGives";

            this.txtCustomerGives.Size =
    new System.Drawing.Size(161, 29);

            this.txtCustomerGives.TabIndex = 147;

            this.txtCustomerGives.TextAlign =
                System.Windows.Forms.HorizontalAlignment.Right;

            this.txtCustomerGives.TextChanged +=
                new System.EventHandler(
                    this.txtCustomerGives_TextChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor =
                System.Drawing.Color.FromArgb(255, 244, 243);

            this.panel5.Controls.Add(this.lblReturn);

            this.panel5.Controls.Add(this.lblReturnAmount);
            this.panel5.Location = new System.Drawing.Point(10, 60);

            this.panel5.Name = "panel5";

            this.panel5.Size =
    new System.Drawing.Size(341, 40);

            this.panel5.TabIndex = 151;
            // 
            // lblReturn
            // 
            this.lblReturn.AutoSize = true;

            this.lblReturn.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    11F,
                    System.Drawing.FontStyle.Bold);

            this.lblReturn.ForeColor =
                System.Drawing.Color.FromArgb(192, 57, 43);

            this.lblReturn.Location =
    new System.Drawing.Point(10, 10);

            this.lblReturn.Name = "lblReturn";

            this.lblReturn.Size =
    new System.Drawing.Size(54, 15);

            this.lblReturn.TabIndex = 149;

            this.lblReturn.Text = "RETURN";
            // 
            // lblReturnAmount
            // 
            this.lblReturnAmount.AutoSize = true;

            this.lblReturnAmount.Font =
                new System.Drawing.Font(
                    "Segoe UI",
                    18F,
                    System.Drawing.FontStyle.Bold);

            this.lblReturnAmount.ForeColor =
                System.Drawing.Color.FromArgb(192, 57, 43);

            this.lblReturnAmount.Location =
    new System.Drawing.Point(110, 4);

            this.lblReturnAmount.Name = "lblReturnAmount";

            this.lblReturnAmount.Size =
    new System.Drawing.Size(24, 28);

            this.lblReturnAmount.TabIndex = 150;

            this.lblReturnAmount.Text = "0";
            // 
            // returnBlinkTimer
            // 
            this.returnBlinkTimer.Interval = 500;

            this.returnBlinkTimer.Tick +=
                new System.EventHandler(
                    this.returnBlinkTimer_Tick);

            // 
            // pnlBills
            // 
            this.pnlBills.Anchor =
    System.Windows.Forms.AnchorStyles.Top |
    System.Windows.Forms.AnchorStyles.Left |
    System.Windows.Forms.AnchorStyles.Right;

            this.pnlBills.AutoScroll = true;

            this.pnlBills.BackColor =
                System.Drawing.Color.FromArgb(245, 246, 248);

            this.pnlBills.Location =
    new System.Drawing.Point(24, 78);

            this.pnlBills.Name = "pnlBills";

            this.pnlBills.Size =
    new System.Drawing.Size(691, 41);

            this.pnlBills.TabIndex = 2;

            // 
            // lblOpenBillsPanel
            // 
            this.lblOpenBillsPanel.AutoSize = true;

            this.lblOpenBillsPanel.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    11F);

            this.lblOpenBillsPanel.Location =
                new System.Drawing.Point(20, 57);

            this.lblOpenBillsPanel.Name = "lblOpenBillsPanel";

            this.lblOpenBillsPanel.Size =
    new System.Drawing.Size(63, 17);

            this.lblOpenBillsPanel.TabIndex = 147;

            this.lblOpenBillsPanel.Text = "Open Bills";
            // 
            // btnSave
            // 
            this.btnSave.Anchor =
                System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Right;

            this.btnSave.BackColor =
                System.Drawing.Color.FromArgb(30, 144, 255);

            this.btnSave.Cursor =
                System.Windows.Forms.Cursors.Hand;

            this.btnSave.FlatAppearance.BorderSize = 0;

            this.btnSave.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.FromArgb(24, 115, 204);

            this.btnSave.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.FromArgb(27, 130, 230);

            this.btnSave.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;

            this.btnSave.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    18F);

            this.btnSave.ForeColor = System.Drawing.Color.White;

            this.btnSave.Image =
                global::stockManagement.Properties.Resources.save_white;

            this.btnSave.ImageAlign =
    System.Drawing.ContentAlignment.MiddleLeft;

            this.btnSave.Location =
    new System.Drawing.Point(851, 626);

            this.btnSave.Name = "btnSave";

            this.btnSave.Size =
    new System.Drawing.Size(101, 44);

            this.btnSave.TabIndex = 10;

            this.btnSave.Text = "Save";
            this.btnSave.TextAlign =
     System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = false;

            this.btnSave.Click +=
                new System.EventHandler(
                    this.btnSave_Click);

            // 
            // btnSavePrint
            // 
            this.btnSavePrint.Anchor =
    System.Windows.Forms.AnchorStyles.Bottom |
    System.Windows.Forms.AnchorStyles.Right;

            this.btnSavePrint.BackColor =
    System.Drawing.Color.FromArgb(30, 144, 255);

            this.btnSavePrint.Cursor =
                System.Windows.Forms.Cursors.Hand;

            this.btnSavePrint.FlatAppearance.BorderSize = 0;

            this.btnSavePrint.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.FromArgb(24, 115, 204);

            this.btnSavePrint.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.FromArgb(27, 130, 230);

            this.btnSavePrint.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;

            this.btnSavePrint.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    18F);

            this.btnSavePrint.ForeColor = System.Drawing.Color.White;

            this.btnSavePrint.Image =
                global::stockManagement.Properties.Resources.save_arrow_v1;

            this.btnSavePrint.ImageAlign =
    System.Drawing.ContentAlignment.MiddleLeft;

            this.btnSavePrint.Location =
    new System.Drawing.Point(958, 626);

            this.btnSavePrint.Name =
                "btnSavePrint";

            this.btnSavePrint.Size =
    new System.Drawing.Size(164, 44);

            this.btnSavePrint.TabIndex = 11;

            this.btnSavePrint.Text =
    "Save  - Print";
            this.btnSavePrint.TextAlign =
     System.Drawing.ContentAlignment.MiddleRight;
            this.btnSavePrint.UseVisualStyleBackColor = false;

            this.btnSavePrint.Click +=
                new System.EventHandler(
                    this.btnSavePrint_Click);

            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Anchor =
                System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Right;

            this.btnPrintPreview.BackColor =
                System.Drawing.Color.FromArgb(52, 58, 64);

            this.btnPrintPreview.Cursor =
                System.Windows.Forms.Cursors.Hand;

            this.btnPrintPreview.FlatAppearance.BorderSize = 0;

            this.btnPrintPreview.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.FromArgb(
                    42,
                    46,
                    51);

            this.btnPrintPreview.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.FromArgb(
                    47,
                    52,
                    58);

            this.btnPrintPreview.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;

            this.btnPrintPreview.Font =
                new System.Drawing.Font(
                    "Calibri Light",
                    18F);

            this.btnPrintPreview.ForeColor =
                System.Drawing.Color.White;

            this.btnPrintPreview.Image =
                global::stockManagement.Properties.Resources.print_preview_white_24;

            this.btnPrintPreview.ImageAlign =
    System.Drawing.ContentAlignment.MiddleLeft;

            this.btnPrintPreview.Location =
    new System.Drawing.Point(524, 625);

            this.btnPrintPreview.Name =
                "btnPrintPreview";

            this.btnPrintPreview.Size =
    new System.Drawing.Size(191, 44);

            this.btnPrintPreview.TabIndex = 9;

            this.btnPrintPreview.Text =
                "Print Preview";
            this.btnPrintPreview.TextAlign =
     System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrintPreview.UseVisualStyleBackColor = false;

            this.btnPrintPreview.Click +=
                new System.EventHandler(
                    this.btnPrintPreview_Click);

            // 
            // addEditSale
            // 
            this.AcceptButton = this.btnSave;

            this.AutoScaleDimensions =
                new System.Drawing.SizeF(
                    6F,
                    13F);

            this.AutoScaleMode =
                System.Windows.Forms.AutoScaleMode.Font;

            this.BackColor =
                System.Drawing.Color.FromArgb(245, 246, 248);

            this.ClientSize =
                new System.Drawing.Size(1134, 680);

            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSavePrint);
            this.Controls.Add(this.lblOpenBillsPanel);
            this.Controls.Add(this.pnlBills);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.dgSearchProducts);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbPriceType);
            this.Controls.Add(this.btnPickStyle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgSale);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSearchProduct);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtSaleDate);
            this.Controls.Add(this.lblInvoiceNo);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.cmbCustomer);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "addEditSale";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "addEditSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.addEditSale_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSearchProducts)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlBillSummary.ResumeLayout(false);
            this.pnlBillSummary.PerformLayout();
            this.pnlPayment.ResumeLayout(false);
            this.pnlPayment.PerformLayout();
            this.pnlCashTender.ResumeLayout(false);
            this.pnlCashTender.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
