namespace stockManagement
{
    partial class PickVariantProduct
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label header;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox txtSearchStyle;
        private System.Windows.Forms.DataGridView dgStyleMatches;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStyleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStyleCode;
        private System.Windows.Forms.Label lblSelectedStyle;
        private System.Windows.Forms.Button btnChangeStyle;
        private System.Windows.Forms.DataGridView dgVariantGrid;
        private System.Windows.Forms.Label lblHint;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.header = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblSearch = new System.Windows.Forms.Label();
            this.txtSearchStyle = new System.Windows.Forms.TextBox();
            this.dgStyleMatches = new System.Windows.Forms.DataGridView();
            this.colStyleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStyleCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSelectedStyle = new System.Windows.Forms.Label();
            this.btnChangeStyle = new System.Windows.Forms.Button();
            this.dgVariantGrid = new System.Windows.Forms.DataGridView();
            this.lblHint = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStyleMatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVariantGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // colStyleName
            // 
            this.colStyleName.DataPropertyName = "StyleName";
            this.colStyleName.HeaderText = "Style";
            this.colStyleName.Name = "colStyleName";
            this.colStyleName.ReadOnly = true;
            this.colStyleName.Width = 450;
            // 
            // colStyleCode
            // 
            this.colStyleCode.DataPropertyName = "StyleCode";
            this.colStyleCode.HeaderText = "Style Code";
            this.colStyleCode.Name = "colStyleCode";
            this.colStyleCode.ReadOnly = true;
            this.colStyleCode.Width = 200;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(720, 49);
            this.panel1.TabIndex = 0;
            // 
            // header
            // 
            this.header.AutoSize = true;
            this.header.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 20F);
            this.header.ForeColor = System.Drawing.Color.White;
            this.header.Location = new System.Drawing.Point(15, 6);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(111, 34);
            this.header.TabIndex = 0;
            this.header.Text = "Pick Style";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(154, 46, 34);
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(173, 51, 39);
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(665, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(40, 35);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "✕";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblSearch.Location = new System.Drawing.Point(16, 62);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(215, 24);
            this.lblSearch.TabIndex = 1;
            this.lblSearch.Text = "Search Style / Style Code:";
            // 
            // txtSearchStyle
            // 
            this.txtSearchStyle.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtSearchStyle.Location = new System.Drawing.Point(16, 88);
            this.txtSearchStyle.Name = "txtSearchStyle";
            this.txtSearchStyle.Size = new System.Drawing.Size(500, 32);
            this.txtSearchStyle.TabIndex = 2;
            this.txtSearchStyle.TextChanged += new System.EventHandler(this.txtSearchStyle_TextChanged);
            this.txtSearchStyle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchStyle_KeyDown);
            // 
            // dgStyleMatches
            // 
            this.dgStyleMatches.AllowUserToAddRows = false;
            this.dgStyleMatches.AllowUserToDeleteRows = false;
            this.dgStyleMatches.BackgroundColor = System.Drawing.Color.White;
            this.dgStyleMatches.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dgStyleMatches.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgStyleMatches.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgStyleMatches.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStyleName,
            this.colStyleCode});
            this.dgStyleMatches.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 10F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(255, 243, 230);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgStyleMatches.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgStyleMatches.EnableHeadersVisualStyles = false;
            this.dgStyleMatches.GridColor = System.Drawing.Color.FromArgb(231, 233, 236);
            this.dgStyleMatches.Location = new System.Drawing.Point(16, 168);
            this.dgStyleMatches.Name = "dgStyleMatches";
            this.dgStyleMatches.ReadOnly = true;
            this.dgStyleMatches.RowHeadersVisible = false;
            this.dgStyleMatches.RowTemplate.Height = 34;
            this.dgStyleMatches.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgStyleMatches.Size = new System.Drawing.Size(688, 300);
            this.dgStyleMatches.TabIndex = 3;
            this.dgStyleMatches.Visible = false;
            this.dgStyleMatches.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgStyleMatches_CellDoubleClick);
            this.dgStyleMatches.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgStyleMatches_KeyDown);
            // 
            // lblSelectedStyle
            // 
            this.lblSelectedStyle.AutoSize = true;
            this.lblSelectedStyle.Font = new System.Drawing.Font("Calibri Light", 16F);
            this.lblSelectedStyle.Location = new System.Drawing.Point(16, 128);
            this.lblSelectedStyle.Name = "lblSelectedStyle";
            this.lblSelectedStyle.Size = new System.Drawing.Size(17, 27);
            this.lblSelectedStyle.TabIndex = 4;
            this.lblSelectedStyle.Text = " ";
            this.lblSelectedStyle.Visible = false;
            // 
            // btnChangeStyle
            // 
            this.btnChangeStyle.BackColor = System.Drawing.Color.FromArgb(90, 98, 108);
            this.btnChangeStyle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeStyle.FlatAppearance.BorderSize = 0;
            this.btnChangeStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChangeStyle.Font = new System.Drawing.Font("Calibri Light", 11F);
            this.btnChangeStyle.ForeColor = System.Drawing.Color.White;
            this.btnChangeStyle.Location = new System.Drawing.Point(540, 88);
            this.btnChangeStyle.Name = "btnChangeStyle";
            this.btnChangeStyle.Size = new System.Drawing.Size(165, 32);
            this.btnChangeStyle.TabIndex = 5;
            this.btnChangeStyle.Text = "Change Style";
            this.btnChangeStyle.UseVisualStyleBackColor = false;
            this.btnChangeStyle.Visible = false;
            this.btnChangeStyle.Click += new System.EventHandler(this.btnChangeStyle_Click);
            // 
            // dgVariantGrid
            // 
            this.dgVariantGrid.AllowUserToAddRows = false;
            this.dgVariantGrid.AllowUserToDeleteRows = false;
            this.dgVariantGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgVariantGrid.BackgroundColor = System.Drawing.Color.White;
            this.dgVariantGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.dgVariantGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgVariantGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgVariantGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 11F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(255, 243, 230);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgVariantGrid.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgVariantGrid.EnableHeadersVisualStyles = false;
            this.dgVariantGrid.GridColor = System.Drawing.Color.FromArgb(231, 233, 236);
            this.dgVariantGrid.Location = new System.Drawing.Point(16, 168);
            this.dgVariantGrid.Name = "dgVariantGrid";
            this.dgVariantGrid.ReadOnly = true;
            this.dgVariantGrid.RowHeadersWidth = 90;
            this.dgVariantGrid.RowTemplate.Height = 36;
            this.dgVariantGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgVariantGrid.Size = new System.Drawing.Size(688, 300);
            this.dgVariantGrid.TabIndex = 6;
            this.dgVariantGrid.Visible = false;
            this.dgVariantGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgVariantGrid_CellClick);
            // 
            // lblHint
            // 
            this.lblHint.Font = new System.Drawing.Font("Calibri Light", 9F);
            this.lblHint.ForeColor = System.Drawing.Color.Gray;
            this.lblHint.Location = new System.Drawing.Point(16, 478);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(688, 40);
            this.lblHint.TabIndex = 7;
            this.lblHint.Text = "Click a Size/Color cell to add one unit to the bill. Click again to add more.";
            // 
            // PickVariantProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(245, 246, 248);
            this.ClientSize = new System.Drawing.Size(720, 530);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.dgVariantGrid);
            this.Controls.Add(this.btnChangeStyle);
            this.Controls.Add(this.lblSelectedStyle);
            this.Controls.Add(this.dgStyleMatches);
            this.Controls.Add(this.txtSearchStyle);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PickVariantProduct";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PickVariantProduct";
            this.Load += new System.EventHandler(this.PickVariantProduct_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStyleMatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVariantGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
