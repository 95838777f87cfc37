namespace stockManagement
{
    partial class PrintBarcode
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.header = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgProducts = new System.Windows.Forms.DataGridView();
            this.reportViewerBarcode = new Microsoft.Reporting.WinForms.ReportViewer();
            this.cmbPriceType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.chkShowShopName = new System.Windows.Forms.CheckBox();
            this.chkShowProductName = new System.Windows.Forms.CheckBox();
            this.chkShowBarcode = new System.Windows.Forms.CheckBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.chkShowPrice = new System.Windows.Forms.CheckBox();
            this.chkShowBarcodeNumber = new System.Windows.Forms.CheckBox();
            this.cmbStickerSize = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSelectedProducts = new System.Windows.Forms.Label();
            this.lblTotalStickers = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgProducts)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip2
            // 
            this.toolTip2.IsBalloon = true;
            this.toolTip2.ToolTipTitle = "Barcode info";
            // 
            // header
            // 
            this.header.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.header.AutoSize = true;
            this.header.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 24F);
            this.header.ForeColor = System.Drawing.SystemColors.Control;
            this.header.Location = new System.Drawing.Point(5, 3);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(278, 37);
            this.header.TabIndex = 90;
            this.header.Text = "Print Barcode Stickers";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1020, 49);
            this.panel1.TabIndex = 0;
            // 
            // dgProducts
            // 
            this.dgProducts.AllowUserToAddRows = false;
            this.dgProducts.AllowUserToDeleteRows = false;
            this.dgProducts.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dgProducts.BackgroundColor = System.Drawing.Color.White;
            this.dgProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgProducts.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgProducts.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgProducts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgProducts.ColumnHeadersHeight = 46;
            this.dgProducts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgProducts.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(255, 243, 230);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgProducts.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgProducts.EnableHeadersVisualStyles = false;
            this.dgProducts.GridColor = System.Drawing.Color.FromArgb(231, 233, 236);
            this.dgProducts.Location = new System.Drawing.Point(12, 204);
            this.dgProducts.Name = "dgProducts";
            this.dgProducts.RowHeadersVisible = false;
            this.dgProducts.RowHeadersWidth = 20;
            this.dgProducts.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgProducts.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.dgProducts.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgProducts.RowTemplate.DividerHeight = 1;
            this.dgProducts.RowTemplate.Height = 42;
            this.dgProducts.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgProducts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgProducts.Size = new System.Drawing.Size(724, 412);
            this.dgProducts.TabIndex = 10;
            this.dgProducts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgProducts_CellValueChanged);
            this.dgProducts.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgProducts_CurrentCellDirtyStateChanged);
            this.dgProducts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgProducts_DataError);
            // 
            // reportViewerBarcode
            // 
            this.reportViewerBarcode.Location = new System.Drawing.Point(742, 257);
            this.reportViewerBarcode.Name = "reportViewerBarcode";
            this.reportViewerBarcode.Size = new System.Drawing.Size(266, 359);
            this.reportViewerBarcode.TabIndex = 11;
            // 
            // cmbPriceType
            // 
            this.cmbPriceType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbPriceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriceType.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.cmbPriceType.FormattingEnabled = true;
            this.cmbPriceType.Items.AddRange(new object[] {
            "Retail Price",
            "Wholesale Price",
            "MRP",
            "No Price"});
            this.cmbPriceType.Location = new System.Drawing.Point(12, 75);
            this.cmbPriceType.Name = "cmbPriceType";
            this.cmbPriceType.Size = new System.Drawing.Size(192, 32);
            this.cmbPriceType.TabIndex = 1;
            this.cmbPriceType.SelectedIndexChanged += new System.EventHandler(this.cmbPriceType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.label1.Location = new System.Drawing.Point(220, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 17);
            this.label1.TabIndex = 72;
            this.label1.Text = "Search Product";
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtSearch.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtSearch.Location = new System.Drawing.Point(223, 73);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(293, 32);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // chkShowShopName
            // 
            this.chkShowShopName.AutoSize = true;
            this.chkShowShopName.Checked = true;
            this.chkShowShopName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowShopName.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.chkShowShopName.Location = new System.Drawing.Point(12, 125);
            this.chkShowShopName.Name = "chkShowShopName";
            this.chkShowShopName.Size = new System.Drawing.Size(91, 21);
            this.chkShowShopName.TabIndex = 4;
            this.chkShowShopName.Text = "Shop Name";
            this.chkShowShopName.UseVisualStyleBackColor = true;
            this.chkShowShopName.CheckedChanged += new System.EventHandler(this.chkShowShopName_CheckedChanged);
            // 
            // chkShowProductName
            // 
            this.chkShowProductName.AutoSize = true;
            this.chkShowProductName.Checked = true;
            this.chkShowProductName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowProductName.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.chkShowProductName.Location = new System.Drawing.Point(12, 148);
            this.chkShowProductName.Name = "chkShowProductName";
            this.chkShowProductName.Size = new System.Drawing.Size(108, 21);
            this.chkShowProductName.TabIndex = 6;
            this.chkShowProductName.Text = "Product Name";
            this.chkShowProductName.UseVisualStyleBackColor = true;
            this.chkShowProductName.CheckedChanged += new System.EventHandler(this.chkShowProductName_CheckedChanged);
            // 
            // chkShowBarcode
            // 
            this.chkShowBarcode.AutoSize = true;
            this.chkShowBarcode.Checked = true;
            this.chkShowBarcode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowBarcode.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.chkShowBarcode.Location = new System.Drawing.Point(12, 171);
            this.chkShowBarcode.Name = "chkShowBarcode";
            this.chkShowBarcode.Size = new System.Drawing.Size(74, 21);
            this.chkShowBarcode.TabIndex = 8;
            this.chkShowBarcode.Text = "Barcode";
            this.chkShowBarcode.UseVisualStyleBackColor = true;
            this.chkShowBarcode.CheckedChanged += new System.EventHandler(this.chkShowBarcode_CheckedChanged);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.chkSelectAll.Location = new System.Drawing.Point(164, 171);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(130, 21);
            this.chkSelectAll.TabIndex = 9;
            this.chkSelectAll.Text = "Select All Products";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // chkShowPrice
            // 
            this.chkShowPrice.AutoSize = true;
            this.chkShowPrice.Checked = true;
            this.chkShowPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowPrice.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.chkShowPrice.Location = new System.Drawing.Point(164, 148);
            this.chkShowPrice.Name = "chkShowPrice";
            this.chkShowPrice.Size = new System.Drawing.Size(55, 21);
            this.chkShowPrice.TabIndex = 7;
            this.chkShowPrice.Text = "Price";
            this.chkShowPrice.UseVisualStyleBackColor = true;
            this.chkShowPrice.CheckedChanged += new System.EventHandler(this.chkShowPrice_CheckedChanged);
            // 
            // chkShowBarcodeNumber
            // 
            this.chkShowBarcodeNumber.AutoSize = true;
            this.chkShowBarcodeNumber.Checked = true;
            this.chkShowBarcodeNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowBarcodeNumber.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.chkShowBarcodeNumber.Location = new System.Drawing.Point(164, 125);
            this.chkShowBarcodeNumber.Name = "chkShowBarcodeNumber";
            this.chkShowBarcodeNumber.Size = new System.Drawing.Size(123, 21);
            this.chkShowBarcodeNumber.TabIndex = 5;
            this.chkShowBarcodeNumber.Text = "Barcode Number";
            this.chkShowBarcodeNumber.UseVisualStyleBackColor = true;
            this.chkShowBarcodeNumber.CheckedChanged += new System.EventHandler(this.chkShowBarcodeNumber_CheckedChanged);
            // 
            // cmbStickerSize
            // 
            this.cmbStickerSize.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbStickerSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStickerSize.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.cmbStickerSize.FormattingEnabled = true;
            this.cmbStickerSize.Items.AddRange(new object[] {
            "38 x 25 mm",
            "50 x 25 mm",
            "100 x 50 mm"});
            this.cmbStickerSize.Location = new System.Drawing.Point(539, 75);
            this.cmbStickerSize.Name = "cmbStickerSize";
            this.cmbStickerSize.Size = new System.Drawing.Size(192, 32);
            this.cmbStickerSize.TabIndex = 3;
            this.cmbStickerSize.SelectedIndexChanged += new System.EventHandler(this.cmbStickerSize_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.label2.Location = new System.Drawing.Point(536, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 17);
            this.label2.TabIndex = 81;
            this.label2.Text = "Sticker Size";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.label3.Location = new System.Drawing.Point(9, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 17);
            this.label3.TabIndex = 82;
            this.label3.Text = "Price Type";
            // 
            // lblSelectedProducts
            // 
            this.lblSelectedProducts.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSelectedProducts.AutoSize = true;
            this.lblSelectedProducts.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.lblSelectedProducts.Location = new System.Drawing.Point(850, 204);
            this.lblSelectedProducts.Name = "lblSelectedProducts";
            this.lblSelectedProducts.Size = new System.Drawing.Size(67, 17);
            this.lblSelectedProducts.TabIndex = 84;
            this.lblSelectedProducts.Text = "0 Products";
            // 
            // lblTotalStickers
            // 
            this.lblTotalStickers.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTotalStickers.AutoSize = true;
            this.lblTotalStickers.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.lblTotalStickers.Location = new System.Drawing.Point(850, 227);
            this.lblTotalStickers.Name = "lblTotalStickers";
            this.lblTotalStickers.Size = new System.Drawing.Size(15, 17);
            this.lblTotalStickers.TabIndex = 85;
            this.lblTotalStickers.Text = "0";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri Light", 10F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(742, 227);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 17);
            this.label4.TabIndex = 87;
            this.label4.Text = "Total Stickers:";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri Light", 10F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(743, 204);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 17);
            this.label5.TabIndex = 86;
            this.label5.Text = "Selected :";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(30, 144, 255);
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(24, 115, 204);
            this.btnPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(27, 130, 230);
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Image = global::stockManagement.Properties.Resources.print_white_24;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.Location = new System.Drawing.Point(620, 623);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(116, 47);
            this.btnPrint.TabIndex = 13;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPreview.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(42, 46, 51);
            this.btnPreview.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(47, 52, 58);
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreview.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnPreview.ForeColor = System.Drawing.Color.White;
            this.btnPreview.Image = global::stockManagement.Properties.Resources.print_preview_white_24;
            this.btnPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPreview.Location = new System.Drawing.Point(481, 623);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(126, 47);
            this.btnPreview.TabIndex = 12;
            this.btnPreview.Text = "Preview";
            this.btnPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(192, 57, 43);
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(154, 46, 34);
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(173, 51, 39);
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Image = global::stockManagement.Properties.Resources.delete1;
            this.btnClose.Location = new System.Drawing.Point(947, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(61, 37);
            this.btnClose.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnClose, "Close");
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PrintBarcode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(245, 246, 248);
            this.ClientSize = new System.Drawing.Size(1020, 679);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblTotalStickers);
            this.Controls.Add(this.lblSelectedProducts);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbStickerSize);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.chkShowPrice);
            this.Controls.Add(this.chkShowBarcodeNumber);
            this.Controls.Add(this.chkShowBarcode);
            this.Controls.Add(this.chkShowProductName);
            this.Controls.Add(this.chkShowShopName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.cmbPriceType);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.reportViewerBarcode);
            this.Controls.Add(this.dgProducts);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PrintBarcode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "screen1";
            this.Load += new System.EventHandler(this.PrintBarcode_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgProducts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label header;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.DataGridView dgProducts;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewerBarcode;
        private System.Windows.Forms.Button btnPreview;
        public System.Windows.Forms.ComboBox cmbPriceType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.CheckBox chkShowShopName;
        private System.Windows.Forms.CheckBox chkShowProductName;
        private System.Windows.Forms.CheckBox chkShowBarcode;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.CheckBox chkShowPrice;
        private System.Windows.Forms.CheckBox chkShowBarcodeNumber;
        public System.Windows.Forms.ComboBox cmbStickerSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblSelectedProducts;
        private System.Windows.Forms.Label lblTotalStickers;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
