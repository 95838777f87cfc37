using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace stockManagement
{
    partial class Home
    {
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblWelcomeSub;

        // New Sale shortcut
        private System.Windows.Forms.Panel pnlShortcutCard;
        private System.Windows.Forms.Label lblShortcutArrow;
        private System.Windows.Forms.Label lblShortcutSubtitle;
        private System.Windows.Forms.Label lblShortcutTitle;
        private System.Windows.Forms.Panel pnlShortcutIconBox;
        private System.Windows.Forms.PictureBox picShortcutIcon;

        // New Purchase shortcut
        private System.Windows.Forms.Panel pnlShortcutPurchaseCard;
        private System.Windows.Forms.Label lblShortcutPurchaseArrow;
        private System.Windows.Forms.Label lblShortcutPurchaseSubtitle;
        private System.Windows.Forms.Label lblShortcutPurchaseTitle;
        private System.Windows.Forms.Panel pnlShortcutPurchaseIconBox;
        private System.Windows.Forms.PictureBox picShortcutPurchaseIcon;

        // Today's Business
        private System.Windows.Forms.Panel pnlTodaysBusiness;
        private System.Windows.Forms.TableLayoutPanel tlpTodaysBusiness;
        private System.Windows.Forms.Panel pnlTodaySales;
        private System.Windows.Forms.Label lblSalesDot;
        private System.Windows.Forms.Label lblTodaySalesValue;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblTodaySalesTrendCaption;
        private System.Windows.Forms.Panel pnlTodayPurchase;
        private System.Windows.Forms.Label lblPurchaseDot;
        private System.Windows.Forms.Label lblTodayPurchaseValue;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblTodayPurchaseTrendCaption;
        private System.Windows.Forms.Panel pnlCustomerDue;
        private System.Windows.Forms.Label lblCustomerDueDot;
        private System.Windows.Forms.Label lblCustomerDueValue;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblCustomerDueCaption;
        private System.Windows.Forms.Panel pnlSupplierDue;
        private System.Windows.Forms.Label lblSupplierDueDot;
        private System.Windows.Forms.Label lblSupplierDueValue;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblSupplierDueCaption;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartTodaySalesTrend;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartTodayPurchaseTrend;

        // Business Insight
        private System.Windows.Forms.Panel pnlBusinessInsight;
        private System.Windows.Forms.TableLayoutPanel tlpInsights;
        private System.Windows.Forms.Panel pnlTopSelling;
        public System.Windows.Forms.DataGridView dgTopSelling;
        private System.Windows.Forms.Panel pnlTopSellingLine;
        private System.Windows.Forms.Panel pnlTopSellingHeader;
        private System.Windows.Forms.Label lblTopSellingDot;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel pnlLowStock;
        public System.Windows.Forms.DataGridView dgLowStock;
        private System.Windows.Forms.Panel pnlLowStockLine;
        private System.Windows.Forms.Panel pnlLowStockHeader;
        private System.Windows.Forms.Label lblLowStockDot;
        private System.Windows.Forms.Label label13;

        private System.Windows.Forms.DataGridViewTextBoxColumn colRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTopProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQtySold;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLowProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentStock;
        private System.Windows.Forms.Panel pnlShortcutPurchaseInner;

        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Home));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();

            pnlMain = new Panel();
            pnlHeader = new Panel();
            lblWelcome = new Label();
            lblWelcomeSub = new Label();
            pnlShortcutCard = new Panel();
            lblShortcutArrow = new Label();
            lblShortcutSubtitle = new Label();
            lblShortcutTitle = new Label();
            pnlShortcutIconBox = new Panel();
            picShortcutIcon = new PictureBox();
            pnlShortcutPurchaseCard = new Panel();
            lblShortcutPurchaseArrow = new Label();
            lblShortcutPurchaseSubtitle = new Label();
            lblShortcutPurchaseTitle = new Label();
            pnlShortcutPurchaseIconBox = new Panel();
            picShortcutPurchaseIcon = new PictureBox();
            pnlTodaysBusiness = new Panel();
            tlpTodaysBusiness = new TableLayoutPanel();
            pnlTodaySales = new Panel();
            lblSalesDot = new Label();
            lblTodaySalesValue = new Label();
            label8 = new Label();
            lblTodaySalesTrendCaption = new Label();
            pnlTodayPurchase = new Panel();
            lblPurchaseDot = new Label();
            lblTodayPurchaseValue = new Label();
            label9 = new Label();
            lblTodayPurchaseTrendCaption = new Label();
            pnlCustomerDue = new Panel();
            lblCustomerDueDot = new Label();
            lblCustomerDueValue = new Label();
            label10 = new Label();
            lblCustomerDueCaption = new Label();
            pnlSupplierDue = new Panel();
            lblSupplierDueDot = new Label();
            lblSupplierDueValue = new Label();
            label11 = new Label();
            lblSupplierDueCaption = new Label();
            chartTodaySalesTrend = new System.Windows.Forms.DataVisualization.Charting.Chart();
            chartTodayPurchaseTrend = new System.Windows.Forms.DataVisualization.Charting.Chart();
            pnlBusinessInsight = new Panel();
            tlpInsights = new TableLayoutPanel();
            pnlTopSelling = new Panel();
            dgTopSelling = new DataGridView();
            pnlTopSellingLine = new Panel();
            pnlTopSellingHeader = new Panel();
            lblTopSellingDot = new Label();
            label17 = new Label();
            pnlLowStock = new Panel();
            dgLowStock = new DataGridView();
            pnlLowStockLine = new Panel();
            pnlLowStockHeader = new Panel();
            lblLowStockDot = new Label();
            label13 = new Label();
            colRank = new DataGridViewTextBoxColumn();
            colTopProduct = new DataGridViewTextBoxColumn();
            colQtySold = new DataGridViewTextBoxColumn();
            colLowProduct = new DataGridViewTextBoxColumn();
            colCurrentStock = new DataGridViewTextBoxColumn();
            pnlShortcutPurchaseInner = new Panel();
            pnlMain.SuspendLayout();
            pnlHeader.SuspendLayout();
            pnlShortcutCard.SuspendLayout();
            pnlShortcutIconBox.SuspendLayout();
            ((ISupportInitialize)picShortcutIcon).BeginInit();
            pnlShortcutPurchaseCard.SuspendLayout();
            pnlShortcutPurchaseInner.SuspendLayout();
            pnlShortcutPurchaseIconBox.SuspendLayout();
            ((ISupportInitialize)picShortcutPurchaseIcon).BeginInit();
            pnlTodaysBusiness.SuspendLayout();
            tlpTodaysBusiness.SuspendLayout();
            pnlTodaySales.SuspendLayout();
            pnlTodayPurchase.SuspendLayout();
            pnlCustomerDue.SuspendLayout();
            pnlSupplierDue.SuspendLayout();
            ((ISupportInitialize)chartTodaySalesTrend).BeginInit();
            ((ISupportInitialize)chartTodayPurchaseTrend).BeginInit();
            pnlBusinessInsight.SuspendLayout();
            tlpInsights.SuspendLayout();
            pnlTopSelling.SuspendLayout();
            ((ISupportInitialize)dgTopSelling).BeginInit();
            pnlTopSellingHeader.SuspendLayout();
            pnlLowStock.SuspendLayout();
            ((ISupportInitialize)dgLowStock).BeginInit();
            pnlLowStockHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.BackColor = Color.FromArgb(245, 246, 248);
            pnlMain.Controls.Add(pnlBusinessInsight);
            pnlMain.Controls.Add(pnlTodaysBusiness);
            pnlMain.Controls.Add(pnlHeader);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Padding = new Padding(18, 14, 18, 14);
            pnlMain.Size = new Size(831, 649);
            pnlMain.TabIndex = 1;
            // 
            // pnlHeader
            // 
            pnlHeader.Controls.Add(pnlShortcutPurchaseCard);
            pnlHeader.Controls.Add(pnlShortcutCard);
            pnlHeader.Controls.Add(lblWelcomeSub);
            pnlHeader.Controls.Add(lblWelcome);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Location = new Point(18, 14);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(795, 70);
            pnlHeader.TabIndex = 0;
            // 
            // lblWelcome
            // 
            lblWelcome.AutoSize = true;
            lblWelcome.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            lblWelcome.ForeColor = Color.FromArgb(28, 32, 36);
            lblWelcome.Location = new Point(0, 6);
            lblWelcome.Name = "lblWelcome";
            lblWelcome.Size = new Size(106, 30);
            lblWelcome.TabIndex = 0;
            lblWelcome.Text = "Welcome";
            // 
            // lblWelcomeSub
            // 
            lblWelcomeSub.AutoSize = true;
            lblWelcomeSub.Font = new Font("Segoe UI", 9F);
            lblWelcomeSub.ForeColor = Color.FromArgb(106, 117, 128);
            lblWelcomeSub.Location = new Point(2, 38);
            lblWelcomeSub.Name = "lblWelcomeSub";
            lblWelcomeSub.Size = new Size(214, 15);
            lblWelcomeSub.TabIndex = 1;
            lblWelcomeSub.Text = "Here's how your shop is doing today";
            // 
            // pnlShortcutCard
            // 
            pnlShortcutCard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pnlShortcutCard.BackColor = Color.FromArgb(255, 128, 0);
            pnlShortcutCard.Controls.Add(lblShortcutArrow);
            pnlShortcutCard.Controls.Add(lblShortcutSubtitle);
            pnlShortcutCard.Controls.Add(lblShortcutTitle);
            pnlShortcutCard.Controls.Add(pnlShortcutIconBox);
            pnlShortcutCard.Cursor = Cursors.Hand;
            pnlShortcutCard.Location = new Point(349, 4);
            pnlShortcutCard.Name = "pnlShortcutCard";
            pnlShortcutCard.Size = new Size(200, 52);
            pnlShortcutCard.TabIndex = 137;
            pnlShortcutCard.Click += NewSaleShortcut_Click;
            pnlShortcutCard.MouseEnter += NewSaleShortcut_MouseEnter;
            pnlShortcutCard.MouseLeave += NewSaleShortcut_MouseLeave;
            // 
            // lblShortcutArrow
            // 
            lblShortcutArrow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblShortcutArrow.Cursor = Cursors.Hand;
            lblShortcutArrow.Font = new Font("Segoe UI", 16F);
            lblShortcutArrow.ForeColor = Color.White;
            lblShortcutArrow.Location = new Point(174, 11);
            lblShortcutArrow.Name = "lblShortcutArrow";
            lblShortcutArrow.Size = new Size(20, 28);
            lblShortcutArrow.TabIndex = 4;
            lblShortcutArrow.Text = "›";
            lblShortcutArrow.TextAlign = ContentAlignment.MiddleCenter;
            lblShortcutArrow.Click += NewSaleShortcut_Click;
            // 
            // lblShortcutSubtitle
            // 
            lblShortcutSubtitle.AutoSize = true;
            lblShortcutSubtitle.Cursor = Cursors.Hand;
            lblShortcutSubtitle.Font = new Font("Segoe UI", 8F);
            lblShortcutSubtitle.ForeColor = Color.FromArgb(255, 232, 208);
            lblShortcutSubtitle.Location = new Point(55, 29);
            lblShortcutSubtitle.Name = "lblShortcutSubtitle";
            lblShortcutSubtitle.Size = new Size(127, 13);
            lblShortcutSubtitle.TabIndex = 3;
            lblShortcutSubtitle.Text = "Jump straight to billing";
            lblShortcutSubtitle.Click += NewSaleShortcut_Click;
            // 
            // lblShortcutTitle
            // 
            lblShortcutTitle.AutoSize = true;
            lblShortcutTitle.Cursor = Cursors.Hand;
            lblShortcutTitle.Font = new Font("Century Gothic", 11F, FontStyle.Bold);
            lblShortcutTitle.ForeColor = Color.White;
            lblShortcutTitle.Location = new Point(54, 9);
            lblShortcutTitle.Name = "lblShortcutTitle";
            lblShortcutTitle.Size = new Size(77, 18);
            lblShortcutTitle.TabIndex = 2;
            lblShortcutTitle.Text = "New Sale";
            lblShortcutTitle.Click += NewSaleShortcut_Click;
            // 
            // pnlShortcutIconBox
            // 
            pnlShortcutIconBox.BackColor = Color.White;
            pnlShortcutIconBox.Controls.Add(picShortcutIcon);
            pnlShortcutIconBox.Cursor = Cursors.Hand;
            pnlShortcutIconBox.Location = new Point(10, 8);
            pnlShortcutIconBox.Name = "pnlShortcutIconBox";
            pnlShortcutIconBox.Size = new Size(36, 36);
            pnlShortcutIconBox.TabIndex = 0;
            pnlShortcutIconBox.Click += NewSaleShortcut_Click;
            // 
            // picShortcutIcon
            // 
            picShortcutIcon.Cursor = Cursors.Hand;
            picShortcutIcon.Image = stockManagement.Properties.Resources.shoppingbag;
            picShortcutIcon.Location = new Point(7, 7);
            picShortcutIcon.Name = "picShortcutIcon";
            picShortcutIcon.Size = new Size(22, 22);
            picShortcutIcon.SizeMode = PictureBoxSizeMode.Zoom;
            picShortcutIcon.TabIndex = 0;
            picShortcutIcon.TabStop = false;
            picShortcutIcon.Click += NewSaleShortcut_Click;
            // 
            // pnlShortcutPurchaseCard
            // 
            pnlShortcutPurchaseCard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pnlShortcutPurchaseCard.BackColor = Color.FromArgb(52, 58, 64);
            pnlShortcutPurchaseCard.Controls.Add(pnlShortcutPurchaseInner);
            pnlShortcutPurchaseCard.Cursor = Cursors.Hand;
            pnlShortcutPurchaseCard.Location = new Point(559, 4);
            pnlShortcutPurchaseCard.Name = "pnlShortcutPurchaseCard";
            pnlShortcutPurchaseCard.Padding = new Padding(2, 2, 2, 2);
            pnlShortcutPurchaseCard.Size = new Size(236, 52);
            pnlShortcutPurchaseCard.TabIndex = 140;
            pnlShortcutPurchaseCard.Click += NewPurchaseShortcut_Click;
            pnlShortcutPurchaseCard.MouseEnter += NewPurchaseShortcut_MouseEnter;
            pnlShortcutPurchaseCard.MouseLeave += NewPurchaseShortcut_MouseLeave;
            // 
            // lblShortcutPurchaseArrow
            // 
            lblShortcutPurchaseArrow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblShortcutPurchaseArrow.Cursor = Cursors.Hand;
            lblShortcutPurchaseArrow.Font = new Font("Segoe UI", 16F);
            lblShortcutPurchaseArrow.ForeColor = Color.FromArgb(150, 156, 164);
            lblShortcutPurchaseArrow.Location = new Point(206, 9);
            lblShortcutPurchaseArrow.Name = "lblShortcutPurchaseArrow";
            lblShortcutPurchaseArrow.Size = new Size(20, 28);
            lblShortcutPurchaseArrow.TabIndex = 4;
            lblShortcutPurchaseArrow.Text = "›";
            lblShortcutPurchaseArrow.TextAlign = ContentAlignment.MiddleCenter;
            lblShortcutPurchaseArrow.Click += NewPurchaseShortcut_Click;
            // 
            // lblShortcutPurchaseSubtitle
            // 
            lblShortcutPurchaseSubtitle.AutoSize = true;
            lblShortcutPurchaseSubtitle.Cursor = Cursors.Hand;
            lblShortcutPurchaseSubtitle.Font = new Font("Segoe UI", 8F);
            lblShortcutPurchaseSubtitle.ForeColor = Color.FromArgb(120, 128, 136);
            lblShortcutPurchaseSubtitle.Location = new Point(53, 27);
            lblShortcutPurchaseSubtitle.Name = "lblShortcutPurchaseSubtitle";
            lblShortcutPurchaseSubtitle.Size = new Size(127, 13);
            lblShortcutPurchaseSubtitle.TabIndex = 3;
            lblShortcutPurchaseSubtitle.Text = "Jump straight to purchase entry";
            lblShortcutPurchaseSubtitle.Click += NewPurchaseShortcut_Click;
            // 
            // lblShortcutPurchaseTitle
            // 
            lblShortcutPurchaseTitle.AutoSize = true;
            lblShortcutPurchaseTitle.Cursor = Cursors.Hand;
            lblShortcutPurchaseTitle.Font = new Font("Century Gothic", 11F, FontStyle.Bold);
            lblShortcutPurchaseTitle.ForeColor = Color.Black;
            lblShortcutPurchaseTitle.Location = new Point(52, 7);
            lblShortcutPurchaseTitle.Name = "lblShortcutPurchaseTitle";
            lblShortcutPurchaseTitle.Size = new Size(77, 18);
            lblShortcutPurchaseTitle.TabIndex = 2;
            lblShortcutPurchaseTitle.Text = "New Purchase";
            lblShortcutPurchaseTitle.Click += NewPurchaseShortcut_Click;
            // 
            // pnlShortcutPurchaseIconBox
            // 
            pnlShortcutPurchaseIconBox.BackColor = Color.FromArgb(231, 232, 234);
            pnlShortcutPurchaseIconBox.Controls.Add(picShortcutPurchaseIcon);
            pnlShortcutPurchaseIconBox.Cursor = Cursors.Hand;
            pnlShortcutPurchaseIconBox.Location = new Point(8, 6);
            pnlShortcutPurchaseIconBox.Name = "pnlShortcutPurchaseIconBox";
            pnlShortcutPurchaseIconBox.Size = new Size(36, 36);
            pnlShortcutPurchaseIconBox.TabIndex = 0;
            pnlShortcutPurchaseIconBox.Click += NewPurchaseShortcut_Click;
            // 
            // picShortcutPurchaseIcon
            // 
            picShortcutPurchaseIcon.Cursor = Cursors.Hand;
            picShortcutPurchaseIcon.Image = stockManagement.Properties.Resources.purchase;
            picShortcutPurchaseIcon.Location = new Point(7, 7);
            picShortcutPurchaseIcon.Name = "picShortcutPurchaseIcon";
            picShortcutPurchaseIcon.Size = new Size(22, 22);
            picShortcutPurchaseIcon.SizeMode = PictureBoxSizeMode.Zoom;
            picShortcutPurchaseIcon.TabIndex = 0;
            picShortcutPurchaseIcon.TabStop = false;
            picShortcutPurchaseIcon.Click += NewPurchaseShortcut_Click;
            // 
            // pnlTodaysBusiness
            // 
            pnlTodaysBusiness.BackColor = Color.FromArgb(223, 227, 232);
            pnlTodaysBusiness.Controls.Add(tlpTodaysBusiness);
            pnlTodaysBusiness.Dock = DockStyle.Top;
            pnlTodaysBusiness.Location = new Point(18, 84);
            pnlTodaysBusiness.Name = "pnlTodaysBusiness";
            pnlTodaysBusiness.Padding = new Padding(1, 1, 1, 1);
            pnlTodaysBusiness.Size = new Size(795, 104);
            pnlTodaysBusiness.TabIndex = 1;
            // 
            // tlpTodaysBusiness
            // 
            tlpTodaysBusiness.BackColor = Color.FromArgb(230, 233, 237);
            tlpTodaysBusiness.ColumnCount = 4;
            tlpTodaysBusiness.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpTodaysBusiness.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpTodaysBusiness.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpTodaysBusiness.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpTodaysBusiness.Controls.Add(pnlTodaySales, 0, 0);
            tlpTodaysBusiness.Controls.Add(pnlTodayPurchase, 1, 0);
            tlpTodaysBusiness.Controls.Add(pnlCustomerDue, 2, 0);
            tlpTodaysBusiness.Controls.Add(pnlSupplierDue, 3, 0);
            tlpTodaysBusiness.Dock = DockStyle.Fill;
            tlpTodaysBusiness.Location = new Point(1, 1);
            tlpTodaysBusiness.Name = "tlpTodaysBusiness";
            tlpTodaysBusiness.RowCount = 1;
            tlpTodaysBusiness.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpTodaysBusiness.Size = new Size(793, 102);
            tlpTodaysBusiness.TabIndex = 139;
            // 
            // pnlTodaySales
            // 
            pnlTodaySales.BackColor = Color.White;
            pnlTodaySales.Controls.Add(chartTodaySalesTrend);
            pnlTodaySales.Controls.Add(lblSalesDot);
            pnlTodaySales.Controls.Add(lblTodaySalesValue);
            pnlTodaySales.Controls.Add(label8);
            pnlTodaySales.Controls.Add(lblTodaySalesTrendCaption);
            pnlTodaySales.Dock = DockStyle.Fill;
            pnlTodaySales.Location = new Point(0, 0);
            pnlTodaySales.Margin = new Padding(0, 0, 0, 0);
            pnlTodaySales.Name = "pnlTodaySales";
            pnlTodaySales.Size = new Size(198, 102);
            pnlTodaySales.TabIndex = 0;
            // 
            // lblSalesDot
            // 
            lblSalesDot.Font = new Font("Segoe UI", 9F);
            lblSalesDot.ForeColor = Color.FromArgb(255, 128, 0);
            lblSalesDot.Location = new Point(12, 10);
            lblSalesDot.Name = "lblSalesDot";
            lblSalesDot.Size = new Size(16, 20);
            lblSalesDot.TabIndex = 124;
            lblSalesDot.Text = "●";
            lblSalesDot.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // chartTodaySalesTrend
            // 
            chartTodaySalesTrend.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chartTodaySalesTrend.BackColor = Color.White;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LineWidth = 0;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.AxisY.LineWidth = 0;
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.BackColor = Color.White;
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 100F;
            chartArea1.InnerPlotPosition.Width = 100F;
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 100F;
            chartArea1.Position.Width = 100F;
            chartArea1.Name = "Spark";
            chartTodaySalesTrend.ChartAreas.Add(chartArea1);
            chartTodaySalesTrend.Location = new Point(15, 63);
            chartTodaySalesTrend.Margin = new Padding(0, 0, 0, 0);
            chartTodaySalesTrend.Name = "chartTodaySalesTrend";
            series1.BorderWidth = 2;
            series1.ChartArea = "Spark";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series1.Color = Color.FromArgb(255, 128, 0);
            series1.IsVisibleInLegend = false;
            series1.Name = "Trend";
            chartTodaySalesTrend.Series.Add(series1);
            chartTodaySalesTrend.Size = new Size(169, 18);
            chartTodaySalesTrend.TabIndex = 140;
            chartTodaySalesTrend.TabStop = false;
            // 
            // lblTodaySalesValue
            // 
            lblTodaySalesValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblTodaySalesValue.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            lblTodaySalesValue.ForeColor = Color.FromArgb(28, 32, 36);
            lblTodaySalesValue.Location = new Point(12, 32);
            lblTodaySalesValue.Name = "lblTodaySalesValue";
            lblTodaySalesValue.Size = new Size(172, 30);
            lblTodaySalesValue.TabIndex = 123;
            lblTodaySalesValue.Text = "Value";
            lblTodaySalesValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label8.Font = new Font("Segoe UI", 8.5F, FontStyle.Bold);
            label8.ForeColor = Color.FromArgb(90, 101, 112);
            label8.Location = new Point(28, 10);
            label8.Name = "label8";
            label8.Size = new Size(156, 20);
            label8.TabIndex = 122;
            label8.Text = "Today's Sales";
            label8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTodaySalesTrendCaption
            // 
            lblTodaySalesTrendCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblTodaySalesTrendCaption.Font = new Font("Segoe UI", 7.5F);
            lblTodaySalesTrendCaption.ForeColor = Color.FromArgb(138, 148, 158);
            lblTodaySalesTrendCaption.Location = new Point(15, 82);
            lblTodaySalesTrendCaption.Name = "lblTodaySalesTrendCaption";
            lblTodaySalesTrendCaption.Size = new Size(169, 15);
            lblTodaySalesTrendCaption.TabIndex = 136;
            lblTodaySalesTrendCaption.Text = "Last 7 days trend";
            lblTodaySalesTrendCaption.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlTodayPurchase
            // 
            pnlTodayPurchase.BackColor = Color.White;
            pnlTodayPurchase.Controls.Add(chartTodayPurchaseTrend);
            pnlTodayPurchase.Controls.Add(lblPurchaseDot);
            pnlTodayPurchase.Controls.Add(lblTodayPurchaseValue);
            pnlTodayPurchase.Controls.Add(label9);
            pnlTodayPurchase.Controls.Add(lblTodayPurchaseTrendCaption);
            pnlTodayPurchase.Dock = DockStyle.Fill;
            pnlTodayPurchase.Location = new Point(199, 0);
            pnlTodayPurchase.Margin = new Padding(1, 0, 0, 0);
            pnlTodayPurchase.Name = "pnlTodayPurchase";
            pnlTodayPurchase.Size = new Size(197, 102);
            pnlTodayPurchase.TabIndex = 1;
            // 
            // lblPurchaseDot
            // 
            lblPurchaseDot.Font = new Font("Segoe UI", 9F);
            lblPurchaseDot.ForeColor = Color.FromArgb(52, 58, 64);
            lblPurchaseDot.Location = new Point(12, 10);
            lblPurchaseDot.Name = "lblPurchaseDot";
            lblPurchaseDot.Size = new Size(16, 20);
            lblPurchaseDot.TabIndex = 126;
            lblPurchaseDot.Text = "●";
            lblPurchaseDot.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // chartTodayPurchaseTrend
            // 
            chartTodayPurchaseTrend.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chartTodayPurchaseTrend.BackColor = Color.White;
            chartArea2.AxisX.IsMarginVisible = false;
            chartArea2.AxisX.LabelStyle.Enabled = false;
            chartArea2.AxisX.LineWidth = 0;
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisX.MajorTickMark.Enabled = false;
            chartArea2.AxisY.LabelStyle.Enabled = false;
            chartArea2.AxisY.LineWidth = 0;
            chartArea2.AxisY.MajorGrid.Enabled = false;
            chartArea2.AxisY.MajorTickMark.Enabled = false;
            chartArea2.BackColor = Color.White;
            chartArea2.InnerPlotPosition.Auto = false;
            chartArea2.InnerPlotPosition.Height = 100F;
            chartArea2.InnerPlotPosition.Width = 100F;
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 100F;
            chartArea2.Position.Width = 100F;
            chartArea2.Name = "Spark";
            chartTodayPurchaseTrend.ChartAreas.Add(chartArea2);
            chartTodayPurchaseTrend.Location = new Point(15, 63);
            chartTodayPurchaseTrend.Margin = new Padding(0, 0, 0, 0);
            chartTodayPurchaseTrend.Name = "chartTodayPurchaseTrend";
            series2.BorderWidth = 2;
            series2.ChartArea = "Spark";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series2.Color = Color.FromArgb(52, 58, 64);
            series2.IsVisibleInLegend = false;
            series2.Name = "Trend";
            chartTodayPurchaseTrend.Series.Add(series2);
            chartTodayPurchaseTrend.Size = new Size(169, 18);
            chartTodayPurchaseTrend.TabIndex = 140;
            chartTodayPurchaseTrend.TabStop = false;
            // 
            // lblTodayPurchaseValue
            // 
            lblTodayPurchaseValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblTodayPurchaseValue.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            lblTodayPurchaseValue.ForeColor = Color.FromArgb(28, 32, 36);
            lblTodayPurchaseValue.Location = new Point(12, 32);
            lblTodayPurchaseValue.Name = "lblTodayPurchaseValue";
            lblTodayPurchaseValue.Size = new Size(172, 30);
            lblTodayPurchaseValue.TabIndex = 125;
            lblTodayPurchaseValue.Text = "Value";
            lblTodayPurchaseValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            label9.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label9.Font = new Font("Segoe UI", 8.5F, FontStyle.Bold);
            label9.ForeColor = Color.FromArgb(90, 101, 112);
            label9.Location = new Point(28, 10);
            label9.Name = "label9";
            label9.Size = new Size(156, 20);
            label9.TabIndex = 123;
            label9.Text = "Today's Purchase";
            label9.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTodayPurchaseTrendCaption
            // 
            lblTodayPurchaseTrendCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblTodayPurchaseTrendCaption.Font = new Font("Segoe UI", 7.5F);
            lblTodayPurchaseTrendCaption.ForeColor = Color.FromArgb(138, 148, 158);
            lblTodayPurchaseTrendCaption.Location = new Point(15, 82);
            lblTodayPurchaseTrendCaption.Name = "lblTodayPurchaseTrendCaption";
            lblTodayPurchaseTrendCaption.Size = new Size(169, 15);
            lblTodayPurchaseTrendCaption.TabIndex = 137;
            lblTodayPurchaseTrendCaption.Text = "Last 7 days trend";
            lblTodayPurchaseTrendCaption.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlCustomerDue
            // 
            pnlCustomerDue.BackColor = Color.White;
            pnlCustomerDue.Controls.Add(lblCustomerDueDot);
            pnlCustomerDue.Controls.Add(lblCustomerDueValue);
            pnlCustomerDue.Controls.Add(label10);
            pnlCustomerDue.Controls.Add(lblCustomerDueCaption);
            pnlCustomerDue.Dock = DockStyle.Fill;
            pnlCustomerDue.Location = new Point(397, 0);
            pnlCustomerDue.Margin = new Padding(1, 0, 0, 0);
            pnlCustomerDue.Name = "pnlCustomerDue";
            pnlCustomerDue.Size = new Size(197, 102);
            pnlCustomerDue.TabIndex = 2;
            // 
            // lblCustomerDueDot
            // 
            lblCustomerDueDot.Font = new Font("Segoe UI", 9F);
            lblCustomerDueDot.ForeColor = Color.FromArgb(31, 122, 77);
            lblCustomerDueDot.Location = new Point(12, 10);
            lblCustomerDueDot.Name = "lblCustomerDueDot";
            lblCustomerDueDot.Size = new Size(16, 20);
            lblCustomerDueDot.TabIndex = 128;
            lblCustomerDueDot.Text = "●";
            lblCustomerDueDot.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCustomerDueValue
            // 
            lblCustomerDueValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblCustomerDueValue.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            lblCustomerDueValue.ForeColor = Color.FromArgb(28, 32, 36);
            lblCustomerDueValue.Location = new Point(12, 32);
            lblCustomerDueValue.Name = "lblCustomerDueValue";
            lblCustomerDueValue.Size = new Size(172, 30);
            lblCustomerDueValue.TabIndex = 127;
            lblCustomerDueValue.Text = "Value";
            lblCustomerDueValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            label10.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label10.Font = new Font("Segoe UI", 8.5F, FontStyle.Bold);
            label10.ForeColor = Color.FromArgb(90, 101, 112);
            label10.Location = new Point(28, 10);
            label10.Name = "label10";
            label10.Size = new Size(156, 20);
            label10.TabIndex = 124;
            label10.Text = "Customer Due";
            label10.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCustomerDueCaption
            // 
            lblCustomerDueCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblCustomerDueCaption.Font = new Font("Segoe UI", 7.5F);
            lblCustomerDueCaption.ForeColor = Color.FromArgb(138, 148, 158);
            lblCustomerDueCaption.Location = new Point(15, 64);
            lblCustomerDueCaption.Name = "lblCustomerDueCaption";
            lblCustomerDueCaption.Size = new Size(169, 15);
            lblCustomerDueCaption.TabIndex = 138;
            lblCustomerDueCaption.Text = "Outstanding from customers";
            lblCustomerDueCaption.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlSupplierDue
            // 
            pnlSupplierDue.BackColor = Color.White;
            pnlSupplierDue.Controls.Add(lblSupplierDueDot);
            pnlSupplierDue.Controls.Add(lblSupplierDueValue);
            pnlSupplierDue.Controls.Add(label11);
            pnlSupplierDue.Controls.Add(lblSupplierDueCaption);
            pnlSupplierDue.Dock = DockStyle.Fill;
            pnlSupplierDue.Location = new Point(595, 0);
            pnlSupplierDue.Margin = new Padding(1, 0, 0, 0);
            pnlSupplierDue.Name = "pnlSupplierDue";
            pnlSupplierDue.Size = new Size(197, 102);
            pnlSupplierDue.TabIndex = 3;
            // 
            // lblSupplierDueDot
            // 
            lblSupplierDueDot.Font = new Font("Segoe UI", 9F);
            lblSupplierDueDot.ForeColor = Color.FromArgb(192, 57, 43);
            lblSupplierDueDot.Location = new Point(12, 10);
            lblSupplierDueDot.Name = "lblSupplierDueDot";
            lblSupplierDueDot.Size = new Size(16, 20);
            lblSupplierDueDot.TabIndex = 130;
            lblSupplierDueDot.Text = "●";
            lblSupplierDueDot.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSupplierDueValue
            // 
            lblSupplierDueValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblSupplierDueValue.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            lblSupplierDueValue.ForeColor = Color.FromArgb(28, 32, 36);
            lblSupplierDueValue.Location = new Point(12, 32);
            lblSupplierDueValue.Name = "lblSupplierDueValue";
            lblSupplierDueValue.Size = new Size(172, 30);
            lblSupplierDueValue.TabIndex = 129;
            lblSupplierDueValue.Text = "Value";
            lblSupplierDueValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            label11.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label11.Font = new Font("Segoe UI", 8.5F, FontStyle.Bold);
            label11.ForeColor = Color.FromArgb(90, 101, 112);
            label11.Location = new Point(28, 10);
            label11.Name = "label11";
            label11.Size = new Size(156, 20);
            label11.TabIndex = 125;
            label11.Text = "Supplier Due";
            label11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSupplierDueCaption
            // 
            lblSupplierDueCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblSupplierDueCaption.Font = new Font("Segoe UI", 7.5F);
            lblSupplierDueCaption.ForeColor = Color.FromArgb(138, 148, 158);
            lblSupplierDueCaption.Location = new Point(15, 64);
            lblSupplierDueCaption.Name = "lblSupplierDueCaption";
            lblSupplierDueCaption.Size = new Size(169, 15);
            lblSupplierDueCaption.TabIndex = 139;
            lblSupplierDueCaption.Text = "Owed to suppliers";
            lblSupplierDueCaption.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlBusinessInsight
            // 
            pnlBusinessInsight.BackColor = Color.FromArgb(245, 246, 248);
            pnlBusinessInsight.Controls.Add(tlpInsights);
            pnlBusinessInsight.Dock = DockStyle.Fill;
            pnlBusinessInsight.Location = new Point(18, 188);
            pnlBusinessInsight.Name = "pnlBusinessInsight";
            pnlBusinessInsight.Padding = new Padding(0, 14, 0, 0);
            pnlBusinessInsight.Size = new Size(795, 447);
            pnlBusinessInsight.TabIndex = 2;
            // 
            // tlpInsights
            // 
            tlpInsights.ColumnCount = 2;
            tlpInsights.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpInsights.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpInsights.Controls.Add(pnlTopSelling, 0, 0);
            tlpInsights.Controls.Add(pnlLowStock, 1, 0);
            tlpInsights.Dock = DockStyle.Fill;
            tlpInsights.Location = new Point(0, 14);
            tlpInsights.Name = "tlpInsights";
            tlpInsights.RowCount = 1;
            tlpInsights.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpInsights.Size = new Size(795, 433);
            tlpInsights.TabIndex = 0;
            // 
            // pnlTopSelling
            // 
            pnlTopSelling.BackColor = Color.FromArgb(223, 227, 232);
            pnlTopSelling.Controls.Add(dgTopSelling);
            pnlTopSelling.Controls.Add(pnlTopSellingLine);
            pnlTopSelling.Controls.Add(pnlTopSellingHeader);
            pnlTopSelling.Dock = DockStyle.Fill;
            pnlTopSelling.Location = new Point(0, 0);
            pnlTopSelling.Margin = new Padding(0, 0, 7, 0);
            pnlTopSelling.Name = "pnlTopSelling";
            pnlTopSelling.Padding = new Padding(1, 1, 1, 1);
            pnlTopSelling.Size = new Size(390, 433);
            pnlTopSelling.TabIndex = 124;
            // 
            // dgTopSelling
            // 
            dgTopSelling.Columns.AddRange(new DataGridViewColumn[] { colRank, colTopProduct, colQtySold });
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(243, 245, 247);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.5F, FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(90, 101, 112);
            dataGridViewCellStyle1.Padding = new Padding(8, 0, 8, 0);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(243, 245, 247);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(90, 101, 112);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgTopSelling.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 9.5F);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(28, 32, 36);
            dataGridViewCellStyle2.Padding = new Padding(8, 0, 8, 0);
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(28, 32, 36);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgTopSelling.DefaultCellStyle = dataGridViewCellStyle2;
            dgTopSelling.CellFormatting += new DataGridViewCellFormattingEventHandler(DgTopSelling_CellFormatting);
            dgTopSelling.AllowUserToAddRows = false;
            dgTopSelling.AllowUserToDeleteRows = false;
            dgTopSelling.AllowUserToResizeColumns = false;
            dgTopSelling.AllowUserToResizeRows = false;
            dgTopSelling.BackgroundColor = Color.White;
            dgTopSelling.BorderStyle = BorderStyle.None;
            dgTopSelling.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgTopSelling.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgTopSelling.ColumnHeadersHeight = 32;
            dgTopSelling.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgTopSelling.Dock = DockStyle.Fill;
            dgTopSelling.EnableHeadersVisualStyles = false;
            dgTopSelling.GridColor = Color.FromArgb(237, 238, 240);
            dgTopSelling.Location = new Point(1, 42);
            dgTopSelling.MultiSelect = false;
            dgTopSelling.Name = "dgTopSelling";
            dgTopSelling.ReadOnly = true;
            dgTopSelling.RowHeadersVisible = false;
            dgTopSelling.RowTemplate.Height = 36;
            dgTopSelling.RowTemplate.Resizable = DataGridViewTriState.False;
            dgTopSelling.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgTopSelling.Size = new Size(388, 390);
            dgTopSelling.TabIndex = 126;
            // 
            // pnlTopSellingLine
            // 
            pnlTopSellingLine.BackColor = Color.FromArgb(230, 233, 237);
            pnlTopSellingLine.Dock = DockStyle.Top;
            pnlTopSellingLine.Location = new Point(1, 41);
            pnlTopSellingLine.Name = "pnlTopSellingLine";
            pnlTopSellingLine.Size = new Size(388, 1);
            pnlTopSellingLine.TabIndex = 1;
            // 
            // pnlTopSellingHeader
            // 
            pnlTopSellingHeader.BackColor = Color.White;
            pnlTopSellingHeader.Controls.Add(label17);
            pnlTopSellingHeader.Controls.Add(lblTopSellingDot);
            pnlTopSellingHeader.Dock = DockStyle.Top;
            pnlTopSellingHeader.Location = new Point(1, 1);
            pnlTopSellingHeader.Name = "pnlTopSellingHeader";
            pnlTopSellingHeader.Size = new Size(388, 40);
            pnlTopSellingHeader.TabIndex = 0;
            // 
            // lblTopSellingDot
            // 
            lblTopSellingDot.Font = new Font("Segoe UI", 9F);
            lblTopSellingDot.ForeColor = Color.FromArgb(31, 122, 77);
            lblTopSellingDot.Location = new Point(10, 9);
            lblTopSellingDot.Name = "lblTopSellingDot";
            lblTopSellingDot.Size = new Size(16, 20);
            lblTopSellingDot.TabIndex = 0;
            lblTopSellingDot.Text = "●";
            lblTopSellingDot.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            label17.ForeColor = Color.FromArgb(59, 69, 80);
            label17.Location = new Point(28, 10);
            label17.Name = "label17";
            label17.Size = new Size(160, 17);
            label17.TabIndex = 1;
            label17.Text = "TOP SELLING – 30 DAYS";
            // 
            // pnlLowStock
            // 
            pnlLowStock.BackColor = Color.FromArgb(223, 227, 232);
            pnlLowStock.Controls.Add(dgLowStock);
            pnlLowStock.Controls.Add(pnlLowStockLine);
            pnlLowStock.Controls.Add(pnlLowStockHeader);
            pnlLowStock.Dock = DockStyle.Fill;
            pnlLowStock.Location = new Point(404, 0);
            pnlLowStock.Margin = new Padding(7, 0, 0, 0);
            pnlLowStock.Name = "pnlLowStock";
            pnlLowStock.Padding = new Padding(1, 1, 1, 1);
            pnlLowStock.Size = new Size(391, 433);
            pnlLowStock.TabIndex = 125;
            // 
            // dgLowStock
            // 
            dgLowStock.Columns.AddRange(new DataGridViewColumn[] { colLowProduct, colCurrentStock });
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(243, 245, 247);
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 8.5F, FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(90, 101, 112);
            dataGridViewCellStyle3.Padding = new Padding(8, 0, 8, 0);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(243, 245, 247);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(90, 101, 112);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgLowStock.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.Font = new Font("Segoe UI", 9.5F);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(28, 32, 36);
            dataGridViewCellStyle4.Padding = new Padding(8, 0, 8, 0);
            dataGridViewCellStyle4.SelectionBackColor = Color.White;
            dataGridViewCellStyle4.SelectionForeColor = Color.FromArgb(28, 32, 36);
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            dgLowStock.DefaultCellStyle = dataGridViewCellStyle4;
            dgLowStock.CellFormatting += new DataGridViewCellFormattingEventHandler(DgLowStock_CellFormatting);
            dgLowStock.AllowUserToAddRows = false;
            dgLowStock.AllowUserToDeleteRows = false;
            dgLowStock.AllowUserToResizeColumns = false;
            dgLowStock.AllowUserToResizeRows = false;
            dgLowStock.BackgroundColor = Color.White;
            dgLowStock.BorderStyle = BorderStyle.None;
            dgLowStock.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgLowStock.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgLowStock.ColumnHeadersHeight = 32;
            dgLowStock.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgLowStock.Dock = DockStyle.Fill;
            dgLowStock.EnableHeadersVisualStyles = false;
            dgLowStock.GridColor = Color.FromArgb(237, 238, 240);
            dgLowStock.Location = new Point(1, 42);
            dgLowStock.MultiSelect = false;
            dgLowStock.Name = "dgLowStock";
            dgLowStock.ReadOnly = true;
            dgLowStock.RowHeadersVisible = false;
            dgLowStock.RowTemplate.Height = 36;
            dgLowStock.RowTemplate.Resizable = DataGridViewTriState.False;
            dgLowStock.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgLowStock.Size = new Size(389, 390);
            dgLowStock.TabIndex = 127;
            // 
            // pnlLowStockLine
            // 
            pnlLowStockLine.BackColor = Color.FromArgb(230, 233, 237);
            pnlLowStockLine.Dock = DockStyle.Top;
            pnlLowStockLine.Location = new Point(1, 41);
            pnlLowStockLine.Name = "pnlLowStockLine";
            pnlLowStockLine.Size = new Size(389, 1);
            pnlLowStockLine.TabIndex = 1;
            // 
            // pnlLowStockHeader
            // 
            pnlLowStockHeader.BackColor = Color.White;
            pnlLowStockHeader.Controls.Add(label13);
            pnlLowStockHeader.Controls.Add(lblLowStockDot);
            pnlLowStockHeader.Dock = DockStyle.Top;
            pnlLowStockHeader.Location = new Point(1, 1);
            pnlLowStockHeader.Name = "pnlLowStockHeader";
            pnlLowStockHeader.Size = new Size(389, 40);
            pnlLowStockHeader.TabIndex = 0;
            // 
            // lblLowStockDot
            // 
            lblLowStockDot.Font = new Font("Segoe UI", 9F);
            lblLowStockDot.ForeColor = Color.FromArgb(192, 57, 43);
            lblLowStockDot.Location = new Point(10, 9);
            lblLowStockDot.Name = "lblLowStockDot";
            lblLowStockDot.Size = new Size(16, 20);
            lblLowStockDot.TabIndex = 0;
            lblLowStockDot.Text = "●";
            lblLowStockDot.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            label13.ForeColor = Color.FromArgb(59, 69, 80);
            label13.Location = new Point(28, 10);
            label13.Name = "label13";
            label13.Size = new Size(160, 17);
            label13.TabIndex = 1;
            label13.Text = "LOW STOCK";
            // 
            // colRank
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(255, 128, 0);
            colRank.DataPropertyName = "Rank";
            colRank.DefaultCellStyle = dataGridViewCellStyle5;
            colRank.HeaderText = "#";
            colRank.Name = "colRank";
            colRank.ReadOnly = true;
            colRank.Width = 44;
            // 
            // colTopProduct
            // 
            colTopProduct.DataPropertyName = "ProductName";
            colTopProduct.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colTopProduct.HeaderText = "Product";
            colTopProduct.Name = "colTopProduct";
            colTopProduct.ReadOnly = true;
            // 
            // colQtySold
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
            dataGridViewCellStyle6.ForeColor = Color.FromArgb(28, 32, 36);
            colQtySold.DataPropertyName = "QtySold";
            colQtySold.DefaultCellStyle = dataGridViewCellStyle6;
            colQtySold.HeaderText = "Qty";
            colQtySold.Name = "colQtySold";
            colQtySold.ReadOnly = true;
            colQtySold.Width = 90;
            // 
            // colLowProduct
            // 
            colLowProduct.DataPropertyName = "ProductName";
            colLowProduct.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colLowProduct.HeaderText = "Product";
            colLowProduct.Name = "colLowProduct";
            colLowProduct.ReadOnly = true;
            // 
            // colCurrentStock
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = Color.FromArgb(253, 236, 234);
            dataGridViewCellStyle7.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            dataGridViewCellStyle7.ForeColor = Color.FromArgb(192, 57, 43);
            dataGridViewCellStyle7.SelectionBackColor = Color.FromArgb(253, 236, 234);
            dataGridViewCellStyle7.SelectionForeColor = Color.FromArgb(192, 57, 43);
            colCurrentStock.DataPropertyName = "CurrentStock";
            colCurrentStock.DefaultCellStyle = dataGridViewCellStyle7;
            colCurrentStock.HeaderText = "Stock";
            colCurrentStock.Name = "colCurrentStock";
            colCurrentStock.ReadOnly = true;
            colCurrentStock.Width = 110;
            // 
            // pnlShortcutPurchaseInner
            // 
            pnlShortcutPurchaseInner.BackColor = Color.White;
            pnlShortcutPurchaseInner.Controls.Add(lblShortcutPurchaseArrow);
            pnlShortcutPurchaseInner.Controls.Add(lblShortcutPurchaseSubtitle);
            pnlShortcutPurchaseInner.Controls.Add(lblShortcutPurchaseTitle);
            pnlShortcutPurchaseInner.Controls.Add(pnlShortcutPurchaseIconBox);
            pnlShortcutPurchaseInner.Cursor = Cursors.Hand;
            pnlShortcutPurchaseInner.Dock = DockStyle.Fill;
            pnlShortcutPurchaseInner.Location = new Point(2, 2);
            pnlShortcutPurchaseInner.Name = "pnlShortcutPurchaseInner";
            pnlShortcutPurchaseInner.Size = new Size(232, 48);
            pnlShortcutPurchaseInner.TabIndex = 0;
            pnlShortcutPurchaseInner.Click += NewPurchaseShortcut_Click;
            pnlShortcutPurchaseInner.MouseEnter += NewPurchaseShortcut_MouseEnter;
            pnlShortcutPurchaseInner.MouseLeave += NewPurchaseShortcut_MouseLeave;
            // 
            // Home
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(245, 246, 248);
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(831, 649);
            Controls.Add(pnlMain);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            Name = "Home";
            ShowInTaskbar = false;
            Text = "Home";
            Activated += Home_Activated;
            Load += Home_Load;
            pnlMain.ResumeLayout(false);
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            pnlShortcutCard.ResumeLayout(false);
            pnlShortcutCard.PerformLayout();
            pnlShortcutIconBox.ResumeLayout(false);
            ((ISupportInitialize)picShortcutIcon).EndInit();
            pnlShortcutPurchaseCard.ResumeLayout(false);
            pnlShortcutPurchaseInner.ResumeLayout(false);
            pnlShortcutPurchaseInner.PerformLayout();
            pnlShortcutPurchaseIconBox.ResumeLayout(false);
            ((ISupportInitialize)picShortcutPurchaseIcon).EndInit();
            pnlTodaysBusiness.ResumeLayout(false);
            tlpTodaysBusiness.ResumeLayout(false);
            pnlTodaySales.ResumeLayout(false);
            pnlTodayPurchase.ResumeLayout(false);
            pnlCustomerDue.ResumeLayout(false);
            pnlSupplierDue.ResumeLayout(false);
            ((ISupportInitialize)chartTodaySalesTrend).EndInit();
            ((ISupportInitialize)chartTodayPurchaseTrend).EndInit();
            pnlBusinessInsight.ResumeLayout(false);
            tlpInsights.ResumeLayout(false);
            pnlTopSelling.ResumeLayout(false);
            ((ISupportInitialize)dgTopSelling).EndInit();
            pnlTopSellingHeader.ResumeLayout(false);
            pnlTopSellingHeader.PerformLayout();
            pnlLowStock.ResumeLayout(false);
            ((ISupportInitialize)dgLowStock).EndInit();
            pnlLowStockHeader.ResumeLayout(false);
            pnlLowStockHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
