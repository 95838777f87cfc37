namespace stockManagement
{
    partial class Reports
    {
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.tlpTabs = new System.Windows.Forms.TableLayoutPanel();
            this.header = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelReports = new System.Windows.Forms.Panel();
            this.btnPaymentsReport = new System.Windows.Forms.Button();
            this.btnProductwiseSale = new System.Windows.Forms.Button();
            this.btnSupplierOutstandingReport = new System.Windows.Forms.Button();
            this.btnPurchase = new System.Windows.Forms.Button();
            this.btnTrends = new System.Windows.Forms.Button();
            this.pictureBoxCancel = new System.Windows.Forms.PictureBox();
            this.btnCustomerwiseSale = new System.Windows.Forms.Button();
            this.btnSale = new System.Windows.Forms.Button();
            this.btnWarrantyLookup = new System.Windows.Forms.Button();
            this.btnExpenseReport = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.tlpTabs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCancel)).BeginInit();
            this.SuspendLayout();
            //
            // tlpTabs - the report links row, one column per link.
            //
            this.tlpTabs.BackColor = System.Drawing.Color.Transparent;
            this.tlpTabs.ColumnCount = 9;
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.86F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.32F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.6F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.76F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.08F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.24F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.53F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.59F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.01F));
            this.tlpTabs.Controls.Add(this.btnSale, 0, 0);
            this.tlpTabs.Controls.Add(this.btnPurchase, 1, 0);
            this.tlpTabs.Controls.Add(this.btnCustomerwiseSale, 2, 0);
            this.tlpTabs.Controls.Add(this.btnSupplierOutstandingReport, 3, 0);
            this.tlpTabs.Controls.Add(this.btnPaymentsReport, 4, 0);
            this.tlpTabs.Controls.Add(this.btnProductwiseSale, 5, 0);
            this.tlpTabs.Controls.Add(this.btnExpenseReport, 6, 0);
            this.tlpTabs.Controls.Add(this.btnTrends, 7, 0);
            this.tlpTabs.Controls.Add(this.btnWarrantyLookup, 8, 0);
            this.tlpTabs.Location = new System.Drawing.Point(6, 45);
            this.tlpTabs.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTabs.MaximumSize = new System.Drawing.Size(1266, 72);
            this.tlpTabs.Name = "tlpTabs";
            this.tlpTabs.RowCount = 1;
            this.tlpTabs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTabs.Size = new System.Drawing.Size(1136, 72);
            this.tlpTabs.TabIndex = 0;
            this.tlpTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            //
            // panel1 (header band)
            //
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.tlpTabs);
            this.panel1.Controls.Add(this.lblClose);
            this.panel1.Controls.Add(this.pictureBoxCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1255, 126);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            //
            // header ("Reports" title)
            //
            this.header.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.header.AutoSize = true;
            this.header.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.header.ForeColor = System.Drawing.Color.White;
            this.header.Location = new System.Drawing.Point(581, 1);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(91, 34);
            this.header.TabIndex = 92;
            this.header.Text = "Reports";
            //
            // lblClose (red X close button)
            //
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.AutoSize = true;
            this.lblClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(0)))), ((int)(((byte)(1)))));
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.ForeColor = System.Drawing.Color.White;
            this.lblClose.Location = new System.Drawing.Point(1209, 15);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(33, 31);
            this.lblClose.TabIndex = 12;
            this.lblClose.Text = "X";
            this.toolTip1.SetToolTip(this.lblClose, "Close");
            this.lblClose.Click += new System.EventHandler(this.pictureBoxCancel_Click);
            //
            // panelReports (host for the embedded child form)
            //
            this.panelReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelReports.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(246)))), ((int)(((byte)(248)))));
            this.panelReports.Location = new System.Drawing.Point(0, 132);
            this.panelReports.Name = "panelReports";
            this.panelReports.Size = new System.Drawing.Size(1255, 366);
            this.panelReports.TabIndex = 6;
            //
            // btnPaymentsReport
            //
            this.btnPaymentsReport.BackColor = System.Drawing.Color.White;
            this.btnPaymentsReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPaymentsReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPaymentsReport.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnPaymentsReport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.btnPaymentsReport.Image = global::stockManagement.Properties.Resources.receive_money;
            this.btnPaymentsReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPaymentsReport.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnPaymentsReport.Name = "btnPaymentsReport";
            this.btnPaymentsReport.Size = new System.Drawing.Size(135, 72);
            this.btnPaymentsReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPaymentsReport.TabIndex = 4;
            this.btnPaymentsReport.Text = "PAYMENTS";
            this.btnPaymentsReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPaymentsReport.UseVisualStyleBackColor = false;
            this.btnPaymentsReport.Click += new System.EventHandler(this.btnPayments_Click);
            this.btnPaymentsReport.Enter += new System.EventHandler(this.btn_Enter);
            //
            // btnProductwiseSale
            //
            this.btnProductwiseSale.BackColor = System.Drawing.Color.White;
            this.btnProductwiseSale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnProductwiseSale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProductwiseSale.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnProductwiseSale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.btnProductwiseSale.Image = global::stockManagement.Properties.Resources.product_sale;
            this.btnProductwiseSale.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProductwiseSale.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnProductwiseSale.Name = "btnProductwiseSale";
            this.btnProductwiseSale.Size = new System.Drawing.Size(137, 72);
            this.btnProductwiseSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnProductwiseSale.TabIndex = 5;
            this.btnProductwiseSale.Text = "PRODUCT\r\nSALE";
            this.btnProductwiseSale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnProductwiseSale.UseVisualStyleBackColor = false;
            this.btnProductwiseSale.Click += new System.EventHandler(this.btnProductwiseSale_Click);
            this.btnProductwiseSale.Enter += new System.EventHandler(this.btn_Enter);
            //
            // btnSupplierOutstandingReport
            //
            this.btnSupplierOutstandingReport.BackColor = System.Drawing.Color.White;
            this.btnSupplierOutstandingReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupplierOutstandingReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupplierOutstandingReport.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnSupplierOutstandingReport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.btnSupplierOutstandingReport.Image = global::stockManagement.Properties.Resources.balance_sheet;
            this.btnSupplierOutstandingReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSupplierOutstandingReport.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnSupplierOutstandingReport.Name = "btnSupplierOutstandingReport";
            this.btnSupplierOutstandingReport.Size = new System.Drawing.Size(169, 72);
            this.btnSupplierOutstandingReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSupplierOutstandingReport.TabIndex = 3;
            this.btnSupplierOutstandingReport.Text = "SUPPLIER\r\nOUTSTANDING";
            this.btnSupplierOutstandingReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSupplierOutstandingReport.UseVisualStyleBackColor = false;
            this.btnSupplierOutstandingReport.Click += new System.EventHandler(this.btnSupplierOutstandingReport_Click);
            this.btnSupplierOutstandingReport.Enter += new System.EventHandler(this.btn_Enter);
            //
            // btnPurchase
            //
            this.btnPurchase.BackColor = System.Drawing.Color.White;
            this.btnPurchase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPurchase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPurchase.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnPurchase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.btnPurchase.Image = global::stockManagement.Properties.Resources.purchase_products;
            this.btnPurchase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPurchase.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(138, 72);
            this.btnPurchase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPurchase.TabIndex = 1;
            this.btnPurchase.Text = "PURCHASE";
            this.btnPurchase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPurchase.UseVisualStyleBackColor = false;
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            this.btnPurchase.Enter += new System.EventHandler(this.btn_Enter);
            //
            // btnTrends
            //
            this.btnTrends.BackColor = System.Drawing.Color.White;
            this.btnTrends.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTrends.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTrends.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnTrends.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.btnTrends.Image = global::stockManagement.Properties.Resources.bar_chart;
            this.btnTrends.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTrends.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnTrends.Name = "btnTrends";
            this.btnTrends.Size = new System.Drawing.Size(116, 73);
            this.btnTrends.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTrends.TabIndex = 6;
            this.btnTrends.Text = "TRENDS";
            this.btnTrends.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTrends.UseVisualStyleBackColor = false;
            this.btnTrends.Click += new System.EventHandler(this.btnTrends_Click);
            this.btnTrends.Enter += new System.EventHandler(this.btn_Enter);
            //
            // pictureBoxCancel (red close graphic)
            //
            this.pictureBoxCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxCancel.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxCancel.Image = global::stockManagement.Properties.Resources.redTriangle_red;
            this.pictureBoxCancel.Location = new System.Drawing.Point(1150, -1);
            this.pictureBoxCancel.Name = "pictureBoxCancel";
            this.pictureBoxCancel.Size = new System.Drawing.Size(104, 126);
            this.pictureBoxCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCancel.TabIndex = 11;
            this.pictureBoxCancel.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxCancel, "Close");
            this.pictureBoxCancel.Click += new System.EventHandler(this.pictureBoxCancel_Click);
            //
            // btnCustomerwiseSale
            //
            this.btnCustomerwiseSale.BackColor = System.Drawing.Color.White;
            this.btnCustomerwiseSale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCustomerwiseSale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCustomerwiseSale.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnCustomerwiseSale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.btnCustomerwiseSale.Image = global::stockManagement.Properties.Resources.balance_sheet;
            this.btnCustomerwiseSale.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCustomerwiseSale.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnCustomerwiseSale.Name = "btnCustomerwiseSale";
            this.btnCustomerwiseSale.Size = new System.Drawing.Size(167, 72);
            this.btnCustomerwiseSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCustomerwiseSale.TabIndex = 2;
            this.btnCustomerwiseSale.Text = "CUSTOMER \r\nOUTSTANDING";
            this.btnCustomerwiseSale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCustomerwiseSale.UseVisualStyleBackColor = false;
            this.btnCustomerwiseSale.Click += new System.EventHandler(this.btnCustomerwiseSale_Click);
            this.btnCustomerwiseSale.Enter += new System.EventHandler(this.btn_Enter);
            //
            // btnSale
            //
            this.btnSale.BackColor = System.Drawing.Color.White;
            this.btnSale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSale.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnSale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.btnSale.Image = global::stockManagement.Properties.Resources.sale;
            this.btnSale.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSale.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnSale.Name = "btnSale";
            this.btnSale.Size = new System.Drawing.Size(94, 72);
            this.btnSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSale.TabIndex = 0;
            this.btnSale.Text = "SALE";
            this.btnSale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSale.UseVisualStyleBackColor = false;
            this.btnSale.Click += new System.EventHandler(this.btnSale_Click);
            this.btnSale.Enter += new System.EventHandler(this.btn_Enter);
            //
            // btnWarrantyLookup
            // Electronics-only (hidden otherwise).
            //
            this.btnWarrantyLookup.BackColor = System.Drawing.Color.White;
            this.btnWarrantyLookup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWarrantyLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWarrantyLookup.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnWarrantyLookup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.btnWarrantyLookup.Image = global::stockManagement.Properties.Resources.warranty_card;
            this.btnWarrantyLookup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWarrantyLookup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.btnWarrantyLookup.Name = "btnWarrantyLookup";
            this.btnWarrantyLookup.Size = new System.Drawing.Size(140, 72);
            this.btnWarrantyLookup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWarrantyLookup.TabIndex = 7;
            this.btnWarrantyLookup.Text = "IMEI / SERIAL\r\nWARRANTY";
            this.btnWarrantyLookup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnWarrantyLookup.UseVisualStyleBackColor = false;
            this.btnWarrantyLookup.Click += new System.EventHandler(this.btnWarrantyLookup_Click);
            this.btnWarrantyLookup.Enter += new System.EventHandler(this.btn_Enter);
            //
            // btnExpenseReport
            //
            this.btnExpenseReport.BackColor = System.Drawing.Color.White;
            this.btnExpenseReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExpenseReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExpenseReport.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnExpenseReport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(58)))), ((int)(((byte)(64)))));
            this.btnExpenseReport.Image = global::stockManagement.Properties.Resources.expense;
            this.btnExpenseReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExpenseReport.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnExpenseReport.Name = "btnExpenseReport";
            this.btnExpenseReport.Size = new System.Drawing.Size(128, 72);
            this.btnExpenseReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExpenseReport.TabIndex = 8;
            this.btnExpenseReport.Text = "EXPENSE";
            this.btnExpenseReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExpenseReport.UseVisualStyleBackColor = false;
            this.btnExpenseReport.Click += new System.EventHandler(this.btnExpenseReport_Click);
            this.btnExpenseReport.Enter += new System.EventHandler(this.btn_Enter);
            //
            // Reports (form)
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1255, 498);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelReports);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Reports";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Reports";
            this.Load += new System.EventHandler(this.Reports_Load);
            this.tlpTabs.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCancel)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tlpTabs;
        private System.Windows.Forms.Button btnSale;
        private System.Windows.Forms.Button btnProductwiseSale;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnPurchase;
        private System.Windows.Forms.Panel panelReports;
        private System.Windows.Forms.Button btnCustomerwiseSale;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.PictureBox pictureBoxCancel;
        private System.Windows.Forms.Button btnTrends;
        private System.Windows.Forms.Button btnSupplierOutstandingReport;
        private System.Windows.Forms.Button btnPaymentsReport;
        private System.Windows.Forms.Label header;
        private System.Windows.Forms.Button btnWarrantyLookup;
        private System.Windows.Forms.Button btnExpenseReport;
    }
}
