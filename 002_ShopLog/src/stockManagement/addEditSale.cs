/*
 * Runs the sale entry screen. Products are found by barcode or name and collected as lines in
 * dgSale, where each line is priced and taxed. The lines are totalled into a payable amount, and
 * the sale is saved, updated or printed through SaleRepository and the print classes. Every change
 * to a line, the discount or the extra charges goes through CalculateRow and then UpdateTotals,
 * which rewrites the total labels and, for new bills outside Credit mode, the paid amount;
 * CalculateBalance and CalculateReturnAmount then parse the payable amount back out of
 * lblPayableAmount. For new sales several bills can be open at once: saleDrafts holds one snapshot
 * per bill, SaveCurrentDraft must run before currentDraftIndex changes, and LoadCurrentDraft
 * restores the screen from the chosen snapshot. A caller editing a saved sale sets SaleId and
 * IsEdit before the form loads, because addEditSale_Load reads them, and reads RequestedAction
 * after the form closes.
 */
using Melvalix.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;

namespace stockManagement
{
    public partial class addEditSale : Form
    {
        /// <summary>
        /// Open bills for this session, one SaleDraft per bill tab. The bill on screen is the live
        /// copy; its entry here is refreshed only when SaveCurrentDraft runs. The constructor adds
        /// the first entry and CloseDraft refuses to remove the last one, so only SaveSale can
        /// empty the list, and it closes the form when that happens.
        /// </summary>
        private List<SaleDraft> saleDrafts = new List<SaleDraft>();
        /// <summary>
        /// Index in saleDrafts of the bill shown on screen. SaveCurrentDraft and LoadCurrentDraft
        /// index with it directly, so CloseDraft and SaveSale clamp it back into range after
        /// removing an entry.
        /// </summary>
        private int currentDraftIndex = 0;
        /// <summary>
        /// Sum over all rows of the pre-tax amount, rebuilt from zero by UpdateTotals. SaveSale and
        /// UpdateSale copy it as it stands, so it is only as current as the last UpdateTotals call.
        /// </summary>
        decimal BasicTotal = 0;
        /// <summary>
        /// Sum of the GST portion of every row, rebuilt by UpdateTotals alongside BasicTotal.
        /// </summary>
        decimal TotalGST = 0;
        /// <summary>
        /// Sum of row totals (basic plus GST) before extra charges and discount; txtDiscount_Leave
        /// uses BasicTotal + TotalGST, which is the same figure, as the discount ceiling.
        /// </summary>
        decimal TotalAmount = 0;
        /// <summary>
        /// TotalAmount + extra charges − discount, floored at 0 and not rounded; the rounded figure
        /// lives only in lblPayableAmount and is recomputed in SaveSale.
        /// </summary>
        decimal GrandTotal = 0;
        /// <summary>
        /// Id of the sale being edited, which must be set before the form loads. After a new sale
        /// is saved it holds the id returned by the repository, which PrintSale uses.
        /// </summary>
        public int SaleId = 0;
        /// <summary>
        /// Read in addEditSale_Load to choose between editing one saved sale and the multi-bill
        /// new-sale mode. It also decides Save versus Update, stops UpdateTotals from overwriting
        /// the paid amount, and widens the stock limits by the quantity the saved sale already
        /// holds.
        /// </summary>
        public bool IsEdit = false;
        /// <summary>
        /// Stays None unless UpdateSale meets a later payment on the bill and the user picks an
        /// alternative; the caller reads it after the form has closed.
        /// </summary>
        public SaleEditAction RequestedAction { get; private set; }
        /// <summary>
        /// SaleDetailIds loaded by LoadSaleDetails, passed unchanged to UpdateSaleData together
        /// with the lines now in the grid.
        /// </summary>
        private List<int> originalSaleDetailIds = new List<int>();
        /// <summary>
        /// Current phase of the change-amount blink; returnBlinkTimer_Tick flips it each tick to
        /// alternate blue and black.
        /// </summary>
        private bool returnBlinkState = false;
        /// <summary>
        /// Set only on the success branch of UpdateSale, so btnSavePrint_Click prints an edited
        /// sale only when the update went through.
        /// </summary>
        private bool saleUpdated = false;

        /// <summary>
        /// Builds the controls, translates their texts, and sets up the first bill and the keyboard
        /// shortcuts.
        /// </summary>
        public addEditSale()
        {
            InitializeComponent();
            ApplyLanguage();
            // Fill weights copy the designer widths (250, 70, 70, 90, 90, 80), so the search
            // columns keep the same proportions once the grid switches to Fill mode.
            dgSearchProducts.Columns["SearchProductName"].FillWeight = 250;
            dgSearchProducts.Columns["CurrentStock"].FillWeight = 70;
            dgSearchProducts.Columns["UnitName"].FillWeight = 70;
            dgSearchProducts.Columns["SearchMRP"].FillWeight = 90;
            dgSearchProducts.Columns["Price"].FillWeight = 90;
            dgSearchProducts.Columns["SearchPriceIncludesGST"].FillWeight = 80;
            dgSearchProducts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            RequestedAction = SaleEditAction.None;
            // Seeds the first bill so saleDrafts is never empty when the screen opens;
            // RefreshBillButtons then draws its tab.
            saleDrafts.Add(new SaleDraft { DraftName = AppLanguage.T("Bill") + " 1" });
            RefreshBillButtons();
            // The key hints are appended after ApplyLanguage has replaced these texts, so the
            // hints survive translation.
            label4.Text = label4.Text + " (F2)";
            label5.Text = label5.Text + " (F4)";
            System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
            tip.SetToolTip(btnSave, "Shortcut: F9");
            tip.SetToolTip(btnSavePrint, "Shortcut: F10");
            // With KeyPreview the form's KeyDown sees keys before the focused textbox or grid, so
            // the F-key shortcuts work wherever focus is.
            this.KeyPreview = true;
            this.KeyDown += addEditSale_KeyDown;
        }

        /// <summary>
        /// Form-wide shortcuts. Each handled case sets Handled and SuppressKeyPress so the focused
        /// control does not also act on the key.
        /// </summary>
        private void addEditSale_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    // F2 is left alone while dgSale has focus, so the grid keeps its own F2
                    // handling; elsewhere it jumps to the search box with its text selected.
                    if (!dgSale.Focused)
                    {
                        txtSearchProduct.Focus();
                        txtSearchProduct.SelectAll();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    break;
                case Keys.F4:
                    // The order here sets the F4 cycle: Cash, UPI, Card, Cheque, Bank Transfer,
                    // Credit, then Cash again. The current mode is found by matching a button Tag
                    // to the combo text; with no match the index stays −1, so the next pick is
                    // Cash. For example, Credit at index 5 gives (5 + 1) % 6 = 0.
                    var pmButtons = new[] { btnPayCash, btnPayUPI, btnPayCard, btnPayCheque, btnPayBankTransfer, btnPayCredit };
                    int currentIndex = -1;
                    for (int i = 0; i < pmButtons.Length; i++)
                        if (pmButtons[i].Tag != null && pmButtons[i].Tag.ToString() == cmbPaymentMode.Text)
                        { currentIndex = i; break; }
                    int nextIndex = (currentIndex + 1) % pmButtons.Length;
                    // Calls the shared click handler directly. It sets cmbPaymentMode.Text, which
                    // raises SelectedIndexChanged, and that restyles the buttons and refills the
                    // paid amount.
                    btnPayMode_Click(pmButtons[nextIndex], EventArgs.Empty);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.F9:
                    // Respects the button's Enabled state but consumes the key either way.
                    if (btnSave.Enabled) btnSave.PerformClick();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.F10:
                    if (btnSavePrint.Enabled) btnSavePrint.PerformClick();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                // Delete removes the current bill line only when focus is not in a textbox or
                // combo box, where Delete must keep editing text, and no cell is being edited.
                case Keys.Delete:
                    if (!(ActiveControl is System.Windows.Forms.TextBox) &&
                        !(ActiveControl is System.Windows.Forms.ComboBox) &&
                        !dgSale.IsCurrentCellInEditMode &&
                        dgSale.CurrentRow != null)
                    {
                        // The row index is taken before the confirmation box opens, so the row
                        // selected when Delete was pressed is the one removed.
                        int idx = dgSale.CurrentRow.Index;
                        if (MessageBox.Show(AppLanguage.T("Are you sure you want to remove this product?"),
                                            AppLanguage.T("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            == DialogResult.Yes)
                        {
                            dgSale.Rows.RemoveAt(idx);
                            UpdateTotals();
                            txtSearchProduct.Focus();
                            // When the last line goes, the paid amount is forced to 0.00 even in
                            // edit or Credit mode, where UpdateTotals leaves it untouched.
                            if (dgSale.Rows.Count == 0)
                            { txtPaidAmount.Text = "0.00"; CalculateBalance(); }
                        }
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    break;
                // F3 is matched but not marked handled, so the focused control still receives it.
                case Keys.F3:
                    break;
            }
        }

        /// <summary>
        /// Builds a rounded-rectangle outline from four quarter arcs drawn clockwise (top-left from
        /// 180°, top-right from 270°, bottom-right from 0°, bottom-left from 90°). CloseFigure
        /// joins them with straight edges. d is the corner diameter, so the radius should not
        /// exceed half the shorter side. For a 154×35 tab with radius 14, the corners are 28 px
        /// squares.
        /// </summary>
        private static System.Drawing.Drawing2D.GraphicsPath GetRoundedPath(
            float x, float y, float width, float height, float radius)
        {
            float d = radius * 2;
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            path.StartFigure();
            path.AddArc(x, y, d, d, 180, 90);
            path.AddArc(x + width - d, y, d, d, 270, 90);
            path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
            path.AddArc(x, y + height - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Renders a button face as a new transparent bitmap. It fills the rounded shape, then
        /// optionally strokes a border. The caller owns the bitmap; ApplyRoundedStyle disposes the
        /// previous one before replacing it.
        /// </summary>
        private static Bitmap CreateRoundedButtonImage(
            int width, int height, int radius,
            Color fillColor, Color borderColor, int borderWidth, bool dashedBorder)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.Clear(Color.Transparent);
                using (var fillPath = GetRoundedPath(0, 0, width, height, radius))
                using (var brush = new SolidBrush(fillColor))
                    g.FillPath(brush, fillPath);
                if (borderWidth > 0)
                {
                    // A pen is centred on its path, so the border outline is pulled in by half the
                    // pen width to keep the stroke inside the bitmap. A 1 px border gives a 0.5 px
                    // inset, a path from 0.5 to width − 0.5, and a radius 0.5 smaller.
                    float inset = borderWidth / 2f;
                    using (var borderPath = GetRoundedPath(
                        inset, inset, width - inset * 2, height - inset * 2, radius - inset))
                    using (var pen = new System.Drawing.Pen(borderColor, borderWidth))
                    {
                        if (dashedBorder)
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        g.DrawPath(pen, borderPath);
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// Turns a flat button into a rounded one by painting the shape into BackgroundImage.
        /// BackColor and both hover/press colours are set to the parent's colour, so the square
        /// area outside the rounded corners blends into the parent and does not flash on hover.
        /// This can run many times per button (every payment-mode change), so the old image is
        /// disposed first.
        /// </summary>
        private static void ApplyRoundedStyle(Button button, int radius,
            Color parentBackColor, Color fillColor, Color borderColor,
            int borderWidth, bool dashedBorder)
        {
            if (button.BackgroundImage != null)
                button.BackgroundImage.Dispose();
            button.BackColor = parentBackColor;
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseOverBackColor = parentBackColor;
            button.FlatAppearance.MouseDownBackColor = parentBackColor;
            button.Padding = new Padding(0);
            // The bitmap is made at the button's current size, so Stretch draws it 1:1; a later
            // resize of the button would stretch the corners.
            button.BackgroundImage = CreateRoundedButtonImage(
                button.Width, button.Height, radius, fillColor, borderColor, borderWidth, dashedBorder);
            button.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Paints text as a filled path centred on the button's background bitmap, then blanks Text
        /// so the normal caption does not draw over it. It does nothing if the button has no bitmap
        /// background.
        /// </summary>
        private static void DrawCenteredGlyph(Button button, string text, Font font, Color color)
        {
            Bitmap bmp = button.BackgroundImage as Bitmap;
            if (bmp == null) return;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    // Converts the font's point size to pixels for GraphicsPath.AddString. For
                    // example, 9 pt at 96 DPI gives 12 px.
                    float emSize = font.Size * g.DpiY / 72f;
                    path.AddString(text, font.FontFamily, (int)font.Style, emSize,
                        new PointF(0, 0), StringFormat.GenericTypographic);
                    RectangleF bounds = path.GetBounds();
                    // The path is built at the origin and then moved so its measured ink box sits
                    // in the centre. With a bitmap 80 wide and ink 20 wide starting at X = 2, dx =
                    // (80 − 20) / 2 − 2 = 28.
                    float dx = (bmp.Width - bounds.Width) / 2f - bounds.X;
                    float dy = (bmp.Height - bounds.Height) / 2f - bounds.Y;
                    using (var m = new System.Drawing.Drawing2D.Matrix())
                    { m.Translate(dx, dy); path.Transform(m); }
                    using (var brush = new SolidBrush(color))
                        g.FillPath(brush, path);
                }
            }
            button.Text = "";
        }

        /// <summary>
        /// Draws two strings side by side in different colours, centred as one group within the
        /// bitmap width minus rightReserve, with each string centred vertically on its own ink box.
        /// </summary>
        private static void DrawTwoColorLabel(Bitmap bmp, string leftText, Color leftColor,
            string rightText, Color rightColor, Font font, float gap, float rightReserve)
        {
            if (bmp == null) return;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                float em = font.Size * g.DpiY / 72f;
                using (var leftPath = new System.Drawing.Drawing2D.GraphicsPath())
                using (var rightPath = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    leftPath.AddString(leftText, font.FontFamily, (int)font.Style, em,
                        new PointF(0, 0), StringFormat.GenericTypographic);
                    rightPath.AddString(rightText, font.FontFamily, (int)font.Style, em,
                        new PointF(0, 0), StringFormat.GenericTypographic);

                    RectangleF leftB = leftPath.GetBounds();
                    RectangleF rightB = rightPath.GetBounds();
                    float totalW = leftB.Width + gap + rightB.Width;
                    // The centring area ends rightReserve pixels early to leave room for the close
                    // icon. For a bill tab 154 wide with the icon at 126, rightReserve = 154 − 126
                    // + 10 = 38, so text centres in the first 116 px. With ink widths of 40 and 30
                    // and a gap of 10, the group is 80 wide and starts at x = 18, and the right
                    // string starts at 68.
                    float availCenterX = bmp.Width - rightReserve;
                    float startX = (availCenterX - totalW) / 2f;
                    float leftDx = startX - leftB.X;
                    float leftDy = (bmp.Height - leftB.Height) / 2f - leftB.Y;
                    float rightDx = startX + leftB.Width + gap - rightB.X;
                    float rightDy = (bmp.Height - rightB.Height) / 2f - rightB.Y;

                    using (var m = new System.Drawing.Drawing2D.Matrix())
                    { m.Translate(leftDx, leftDy); leftPath.Transform(m); }
                    using (var m = new System.Drawing.Drawing2D.Matrix())
                    { m.Translate(rightDx, rightDy); rightPath.Transform(m); }

                    using (var brush = new SolidBrush(leftColor))
                        g.FillPath(brush, leftPath);
                    using (var brush = new SolidBrush(rightColor))
                        g.FillPath(brush, rightPath);
                }
            }
        }

        /// <summary>
        /// Fills circleRect as a disc, then centres the glyph's ink box inside that circle, the
        /// same way DrawCenteredGlyph centres text on the whole bitmap.
        /// </summary>
        private static void DrawInlineCloseIcon(Bitmap bmp, RectangleF circleRect,
            Color circleColor, Color glyphColor, Font font, string text)
        {
            if (bmp == null) return;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (var brush = new SolidBrush(circleColor))
                    g.FillEllipse(brush, circleRect);
                using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    float emSize = font.Size * g.DpiY / 72f;
                    path.AddString(text, font.FontFamily, (int)font.Style, emSize,
                        new PointF(0, 0), StringFormat.GenericTypographic);
                    RectangleF bounds = path.GetBounds();
                    float dx = circleRect.X + (circleRect.Width - bounds.Width) / 2f - bounds.X;
                    float dy = circleRect.Y + (circleRect.Height - bounds.Height) / 2f - bounds.Y;
                    using (var m = new System.Drawing.Drawing2D.Matrix())
                    { m.Translate(dx, dy); path.Transform(m); }
                    using (var brush = new SolidBrush(glyphColor))
                        g.FillPath(brush, path);
                }
            }
        }

        /// <summary>
        /// Replaces the designer's English texts with translations. English needs no change, so it
        /// returns early. Runs from the constructor before the key hints are appended to label4 and
        /// label5.
        /// </summary>
        private void ApplyLanguage()
        {
            if (AppLanguage.IsEnglish) return;
            btnAddCustomer.Text = AppLanguage.T("Add Customer");
            btnNewBill.Text = AppLanguage.T("Add Another Bill");
            btnHelp.Text = AppLanguage.T("Help");
            label34.Text = AppLanguage.T("Select Customer");
            label2.Text = AppLanguage.T("Sale Date");
            label4.Text = AppLanguage.T("Search Product / Barcode");
            label7.Text = AppLanguage.T("Balance");
            label6.Text = AppLanguage.T("Paid Amount");
            label5.Text = AppLanguage.T("Payment Mode");
            label1.Text = AppLanguage.T("Invoice No");
            label3.Text = AppLanguage.T("Price Type");
            btnPickStyle.Text = AppLanguage.T("PICK STYLE");
            label8.Text = AppLanguage.T("Basic Total");
            label9.Text = AppLanguage.T("GST Total");
            label10.Text = AppLanguage.T("Grand Total");
            label11.Text = AppLanguage.T("Discount");
            label12.Text = AppLanguage.T("Extra Charges");
            lblReturn.Text = AppLanguage.T("RETURN");
            lblCustomerGives.Text = AppLanguage.T("Customer Gives");
            label15.Text = AppLanguage.T("PAYABLE AMOUNT");
            label13.Text = AppLanguage.T("Round Off");
            btnSave.Text = AppLanguage.T("Save");
            btnPrintPreview.Text = AppLanguage.T("Print Preview");
            lblOpenBillsPanel.Text = AppLanguage.T("Open Bills");
            btnSavePrint.Text = AppLanguage.T("Save  - Print");
            label14.Text = AppLanguage.T("Qty:");
            label16.Text = AppLanguage.T("Items:");
            lblCardBillSummary.Text = AppLanguage.T("BILL SUMMARY");
            lblCardPayment.Text = AppLanguage.T("PAYMENT");
            lblCardCashTender.Text = AppLanguage.T("CASH TENDER");
            dgSale.Columns["ProductName"].HeaderText = AppLanguage.T("Product");
            dgSale.Columns["Unit"].HeaderText = AppLanguage.T("Unit");
            dgSale.Columns["Stock"].HeaderText = AppLanguage.T("Stock");
            dgSale.Columns["Quantity"].HeaderText = AppLanguage.T("Qty");
            dgSale.Columns["SalePrice"].HeaderText = AppLanguage.T("Sale Price");
            dgSale.Columns["PriceIncludesGST"].HeaderText = AppLanguage.T("Includes GST");
            dgSale.Columns["GST"].HeaderText = AppLanguage.T("GST (%)");
            dgSale.Columns["Amount"].HeaderText = AppLanguage.T("Amount");
            dgSearchProducts.Columns["SearchProductName"].HeaderText = AppLanguage.T("Product Name");
            dgSearchProducts.Columns["CurrentStock"].HeaderText = AppLanguage.T("Stock");
            dgSearchProducts.Columns["UnitName"].HeaderText = AppLanguage.T("Unit");
            dgSearchProducts.Columns["GSTPercentage"].HeaderText = AppLanguage.T("GST");
            dgSearchProducts.Columns["SearchPriceIncludesGST"].HeaderText = AppLanguage.T("Incl GST");
        }

        /// <summary>
        /// Closes the form; open bills exist only in saleDrafts, so any unsaved bills are dropped
        /// with it.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lists the shortcuts handled in addEditSale_KeyDown; keep the two in step.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show(
                AppLanguage.T("F2 - Search Product / Barcode") + "\n" +
                AppLanguage.T("F4 - Payment Mode") + "\n" +
                AppLanguage.T("F9 - Save") + "\n" +
                AppLanguage.T("F10 - Save - Print") + "\n" +
                AppLanguage.T("Delete - Remove selected bill item"),
                AppLanguage.T("Keyboard Shortcuts"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows a dimming overlay and opens the customer editor modally. It then disposes the
        /// overlay and reloads the customer list.
        /// </summary>
        private void btnAddCustomer_Click(object sender, EventArgs e)
        {
            GrayEffectForm grayEffectForm = new GrayEffectForm();
            grayEffectForm.Opacity = 0;
            grayEffectForm.Show();
            for (int i = 0; i < 10; ++i)
            {
                // "0." + i is parsed with the invariant culture so the dot is read as a decimal
                // point on any system locale, stepping opacity through 0.0, 0.1 … 0.9.
                grayEffectForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }
            addEditCustomer f = new addEditCustomer();
            using (f)
                f.ShowDialog();
            grayEffectForm.Dispose();
            // The selection is saved first because LoadCurrentDraft is not involved here and
            // LoadCustomers rebinds the list and reselects the walking customer; restoring it
            // keeps the customer chosen before the dialog.
            object old = cmbCustomer.SelectedValue;
            LoadCustomers();
            if (old != null)
                cmbCustomer.SelectedValue = old;
        }

        /// <summary>
        /// Runs once after the caller has set IsEdit and SaleId. It fills the lookup lists, resets
        /// the amount boxes and then either loads the saved sale or shows the multi-bill controls.
        /// </summary>
        private void addEditSale_Load(object sender, EventArgs e)
        {
            // EditOnEnter lets a Qty or Sale Price cell open its editor as soon as it becomes
            // current.
            dgSale.EditMode = DataGridViewEditMode.EditOnEnter;
            LoadCustomers();
            // Selecting the first mode inside LoadPaymentModes raises SelectedIndexChanged, which
            // styles the payment buttons and shows the cash tender card before any sale data is
            // loaded.
            LoadPaymentModes();
            LoadPriceTypes();
            // Setting the discount and extra-charge boxes raises their TextChanged handlers, which
            // run UpdateTotals on the still-empty grid.
            txtPaidAmount.Text = "0.00";
            txtExtraCharges.Text = "0.00";
            txtDiscount.Text = "0.00";
            lblBalanceAmount.Text = "₹0.00";
            lblInvoiceNo.Text = AppLanguage.T("Auto Generate");
            txtSearchProduct.Focus();
            // The variant picker is offered only when ShopVertical.Current is "Apparel".
            btnPickStyle.Visible = ShopVertical.Current == "Apparel";
            // Open bills belong to new sales only, so edit mode hides the bill tabs and the Add
            // Another Bill button. The master row is read before the lines.
            if (IsEdit)
            {
                header.Text = AppLanguage.T("Edit Sale");
                lblOpenBillsPanel.Visible = false;
                pnlBills.Visible = false;
                btnNewBill.Visible = false;
                LoadSaleMaster();
                LoadSaleDetails();
            }
            else
            {
                header.Text = AppLanguage.T("New Sale");
                lblOpenBillsPanel.Visible = true;
                pnlBills.Visible = true;
                btnNewBill.Visible = true;
            }
        }

        /// <summary>
        /// Opens PickVariantProduct modally over a dimming overlay and hands it this form, whose
        /// public AddProductByIdToGrid can add a product to the bill.
        /// </summary>
        private void btnPickStyle_Click(object sender, EventArgs e)
        {
            GrayEffectForm grayEffectForm = new GrayEffectForm();
            grayEffectForm.Opacity = 0;
            grayEffectForm.Show();
            for (int i = 0; i < 10; ++i)
            {
                grayEffectForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }
            PickVariantProduct form = new PickVariantProduct(this);
            using (form)
                form.ShowDialog();
        }

        /// <summary>
        /// Adds a product by id using the same path as picking it from the search popup. It
        /// searches on the product name, selects the row with that id, adds it, and then puts the
        /// user's search text and popup back. The product must be among the up to 20 rows the name
        /// search returns for the loop to select it.
        /// </summary>
        public void AddProductByIdToGrid(int productId, string productName)
        {
            string oldSearchText = txtSearchProduct.Text;
            LoadSearchProductsGrid(productName);
            foreach (DataGridViewRow row in dgSearchProducts.Rows)
            {
                // Rows of the search grid are bound to the DataTable from LoadSearchProductsGrid,
                // so DataBoundItem is a DataRowView with the query's columns.
                DataRowView r = (DataRowView)row.DataBoundItem;
                if (Convert.ToInt32(r["ProductId"]) == productId)
                {
                    dgSearchProducts.CurrentCell = row.Cells["SearchProductName"];
                    break;
                }
            }
            AddSelectedProductToGrid();
            // Setting Text raises txtSearchProduct_TextChanged, which runs its own lookup on the
            // old text; the lines after it then leave the popup hidden or refreshed to match that
            // text.
            txtSearchProduct.Text = oldSearchText;
            if (oldSearchText.Trim() == "")
                dgSearchProducts.Visible = false;
            else
                LoadSearchProductsGrid(oldSearchText);
        }

        /// <summary>
        /// Binds the customer combo to every customer ordered by name, with type-ahead completion
        /// from the list. It preselects the first customer of type 'Walking', or nothing if there
        /// is none, and in that case ValidateSale blocks saving. SqlDataAdapter.Fill opens and
        /// closes the connection itself.
        /// </summary>
        private void LoadCustomers()
        {
            try
            {
                SqlConnection con = new SqlConnection(
                    ConnectionHelper.GetConnectionString());

                string query = @"SELECT
                            CustomerId,
                            CustomerName,
                            CustomerType
                         FROM Customers
                         ORDER BY CustomerName";
                SqlDataAdapter da = new SqlDataAdapter(query, con);
                DataTable dt = new DataTable();
                da.Fill(dt);
                cmbCustomer.DataSource = dt;
                cmbCustomer.DisplayMember = "CustomerName";
                cmbCustomer.ValueMember = "CustomerId";

                cmbCustomer.DropDownStyle = ComboBoxStyle.DropDown;
                cmbCustomer.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cmbCustomer.AutoCompleteSource = AutoCompleteSource.ListItems;

                // DataTable.Select filters the rows already fetched; this same filter is repeated
                // in ClearForm, ClearBillScreen and LoadCurrentDraft to find the default customer.
                DataRow[] rows = dt.Select("CustomerType = 'Walking'");

                if (rows.Length > 0)
                {
                    cmbCustomer.SelectedValue = rows[0]["CustomerId"];
                }
                else
                {
                    cmbCustomer.SelectedIndex = -1;
                }
                // Below the Standard tier the customer stays on the walking customer and no new
                // customers can be added from here.
                if (!LicenseTier.IsAtLeast("Standard"))
                {
                    cmbCustomer.Enabled = false;
                    btnAddCustomer.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills the search popup with up to 20 products whose name or barcode contains the text,
        /// ordered by name. The text is passed as a parameter, but % and _ inside it still act as
        /// LIKE wildcards.
        /// </summary>
        private void LoadSearchProductsGrid(string search)
        {
            SqlConnection con = new SqlConnection(
                ConnectionHelper.GetConnectionString());
            try
            {
                con.Open();
                string query = @"
SELECT TOP 20
    ProductId,
    Barcode,
    ProductName,
    CurrentStock,
    UnitName,
    GSTPercentage,
    PriceIncludesGST,
    RetailPrice,
    WholesalePrice,
    MRP
FROM Products P
LEFT JOIN Units U
ON P.UnitId = U.UnitId
WHERE
    ProductName LIKE '%' + @Search + '%'
 OR Barcode LIKE '%' + @Search + '%'
ORDER BY ProductName";
                SqlDataAdapter da = new SqlDataAdapter(query, con);
                da.SelectCommand.Parameters.AddWithValue("@Search", search);
                DataTable dt = new DataTable();
                da.Fill(dt);
                dgSearchProducts.Visible = true; // a grid first shown after binding rebuilds its rows and loses the Price cells
                // With automatic columns off, only the designer's columns show, bound by
                // DataPropertyName; the Price column has none and is filled below.
                dgSearchProducts.AutoGenerateColumns = false;
                dgSearchProducts.DataSource = dt;
                // The Price header follows the price type, so the user sees which price will be
                // charged.
                switch (cmbPriceType.Text)
                {
                    case "Retail":
                        dgSearchProducts.Columns["Price"].HeaderText = AppLanguage.T("Retail Price");
                        break;
                    case "Wholesale":
                        dgSearchProducts.Columns["Price"].HeaderText = AppLanguage.T("Wholesale Price");
                        break;
                    case "MRP":
                        dgSearchProducts.Columns["Price"].HeaderText = "MRP";
                        break;
                }
                // Each row's Price cell is set from the column chosen by cmbPriceType. For
                // example, with "Wholesale" it takes WholesalePrice. A price type outside the
                // three cases leaves 0, and a NULL price makes Convert.ToDecimal throw, which the
                // catch below reports.
                foreach (DataGridViewRow row in dgSearchProducts.Rows)
                {
                    DataRowView drv = (DataRowView)row.DataBoundItem;
                    decimal price = 0;
                    switch (cmbPriceType.Text)
                    {
                        case "Retail":
                            price = Convert.ToDecimal(drv["RetailPrice"]);
                            break;
                        case "Wholesale":
                            price = Convert.ToDecimal(drv["WholesalePrice"]);
                            break;
                        case "MRP":
                            price = Convert.ToDecimal(drv["MRP"]);
                            break;
                    }
                    row.Cells["Price"].Value = price;
                }
                // The popup stays hidden when nothing matches.
                dgSearchProducts.Visible = dt.Rows.Count > 0;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// These strings must match the payment buttons' Tag values exactly, because
        /// btnPayMode_Click copies a Tag into Text and UpdatePaymentModeButtons compares them.
        /// Selecting index 0 raises SelectedIndexChanged, which starts every bill in Cash mode.
        /// </summary>
        private void LoadPaymentModes()
        {
            cmbPaymentMode.Items.Clear();
            cmbPaymentMode.Items.Add("Cash");
            cmbPaymentMode.Items.Add("UPI");
            cmbPaymentMode.Items.Add("Card");
            cmbPaymentMode.Items.Add("Cheque");
            cmbPaymentMode.Items.Add("Bank Transfer");
            cmbPaymentMode.Items.Add("Credit");
            cmbPaymentMode.SelectedIndex = 0;
        }

        /// <summary>
        /// Replaces the designer's items with the three values that the price switches in
        /// LoadSearchProductsGrid and AddProductByBarcode test for, and starts on Retail.
        /// </summary>
        private void LoadPriceTypes()
        {
            cmbPriceType.Items.Clear();
            cmbPriceType.Items.Add("Retail");
            cmbPriceType.Items.Add("Wholesale");
            cmbPriceType.Items.Add("MRP");
            cmbPriceType.SelectedIndex = 0;
        }

        /// <summary>
        /// Down moves into the search results; Enter treats the text as a barcode first and falls
        /// back to the first search result.
        /// </summary>
        private void txtSearchProduct_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (dgSearchProducts.Visible && dgSearchProducts.Rows.Count > 0)
                {
                    dgSearchProducts.Focus();
                    dgSearchProducts.CurrentCell = dgSearchProducts.Rows[0].Cells["SearchProductName"];
                }
                // Down is suppressed even when the popup is hidden, so the key never reaches the
                // textbox.
                e.SuppressKeyPress = true;
            }
            if (e.KeyCode == Keys.Return)
            {
                string barcode = txtSearchProduct.Text.Trim();
                if (barcode != "")
                {
                    // AddProductByBarcode returns false only when no product has that exact
                    // barcode; stock refusals and errors return true, so no second message follows
                    // them.
                    if (!AddProductByBarcode(barcode))
                    {
                        if (dgSearchProducts.Visible && dgSearchProducts.Rows.Count > 0)
                        {
                            dgSearchProducts.Focus();
                            dgSearchProducts.CurrentCell = dgSearchProducts.Rows[0].Cells["SearchProductName"];
                        }
                        else
                        {
                            MessageBox.Show(AppLanguage.T("Product not found."));
                        }
                    }
                }
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// While the search box has focus, Enter must reach txtSearchProduct_KeyDown to add
        /// products, not click Save, so the form's default button is removed.
        /// </summary>
        private void txtSearchProduct_Enter(object sender, EventArgs e)
        {
            this.AcceptButton = null;
        }

        /// <summary>
        /// Restores Save as the default button once focus leaves the search box.
        /// </summary>
        private void txtSearchProduct_Leave(object sender, EventArgs e)
        {
            this.AcceptButton = btnSave;
        }

        /// <summary>
        /// Looks up a product by exact barcode and adds it as a new line or raises an existing line
        /// by one. It returns false only when no product has that barcode. Every other outcome
        /// returns true: added, quantity raised, refused for stock, or an error shown.
        /// </summary>
        private bool AddProductByBarcode(string barcode)
        {
            SqlConnection con =
                new SqlConnection(
                    ConnectionHelper.GetConnectionString());
            try
            {
                con.Open();

                string query = @"
SELECT
    P.ProductId,
    P.Barcode,
    P.ProductName,
    ISNULL(U.UnitName,'') AS UnitName,
    P.CurrentStock,
    P.RetailPrice,
    P.WholesalePrice,
    P.MRP,
   P.GSTPercentage,
P.PriceIncludesGST
FROM Products P
LEFT JOIN Units U
ON P.UnitId = U.UnitId
WHERE P.Barcode = @Barcode";

                SqlCommand cmd = new SqlCommand(query, con);
                cmd.Parameters.AddWithValue("@Barcode", barcode);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);

                // No match: the caller falls back to the name search popup.
                if (dt.Rows.Count == 0)
                    return false;

                DataRow r = dt.Rows[0];

                int productId =
                    Convert.ToInt32(
                        r["ProductId"]);

                // PRODUCT ALREADY EXISTS

                foreach (
                    DataGridViewRow row
                    in dgSale.Rows)
                {
                    // A product already on the bill gets its quantity raised instead of a second
                    // line.
                    if (
                        Convert.ToInt32(
                            row.Cells[
                                "ProductId"
                            ].Value)
                        == productId)
                    {
                        // The limit uses the stock figure stored in the row when it was added, not
                        // the CurrentStock just read.
                        decimal availableStock =
                            Convert.ToDecimal(row.Cells[
                                "Stock"
                            ].Value);
                        decimal currentQty =
                            Convert.ToDecimal(row.Cells[
                                "Quantity"
                            ].Value);

                        decimal allowedMax = availableStock;

                        // In edit mode, the saved sale already took its quantity out of stock, so
                        // that quantity is added back to the limit. For example, stock 3 and an
                        // old quantity of 2 give a limit of 5, and a line already at 5 is refused.
                        if (IsEdit)
                        {
                            int saleDetailId = Convert.ToInt32(row.Cells[
                                "SaleDetailId"
                            ].Value);

                            if (saleDetailId > 0)
                            {
                                decimal oldSaleQty =
                                    SaleRepository.GetOldSaleQuantity(saleDetailId);

                                allowedMax =
                                    availableStock + oldSaleQty;
                            }
                        }

                        if (
                            currentQty + 1
                            >
                            allowedMax)
                        {
                            txtSearchProduct.Clear();
                            txtSearchProduct.Focus();

                            // The warning is shown later through a timer, after the search box has
                            // been cleared and focused.
                            ShowStockMessageDeferred(
                                string.Format(
                                    AppLanguage.T("Insufficient Stock.\n\nAvailable Stock: {0}"),
                                    allowedMax.ToString("N2")
                                )
                            );
                            return true;
                        }

                        row.Cells[
                            "Quantity"
                        ].Value = currentQty + 1;

                        dgSale.CurrentCell =
                            row.Cells[
                                "ProductName"
                            ];

                        CalculateRow(row);
                        UpdateTotals();

                        txtSearchProduct.Clear();
                        txtSearchProduct.Focus();

                        return true;
                    }
                }

                // GET PRICE

                decimal salePrice = 0;

                // The sale price follows cmbPriceType; a value outside the three cases leaves 0.
                switch (cmbPriceType.Text)
                {
                    case "Retail":
                        salePrice =
                            Convert.ToDecimal(
                                r["RetailPrice"]);
                        break;

                    case "Wholesale":
                        salePrice =
                            Convert.ToDecimal(
                                r["WholesalePrice"]);
                        break;

                    case "MRP":
                        salePrice =
                            Convert.ToDecimal(
                                r["MRP"]);
                        break;
                }

                // STOCK

                decimal availableStockVal =
                    Convert.ToDecimal(
                        r["CurrentStock"]);

                // Only new lines are refused on zero or negative stock; existing lines were
                // checked against their own limit above.
                if (availableStockVal <= 0)
                {
                    txtSearchProduct.Clear();
                    txtSearchProduct.Focus();

                    ShowStockMessageDeferred(
                        AppLanguage.T("Stock not available."));
                    return true;
                }

                // GST

                decimal gst =
                    Convert.ToDecimal(
                        r["GSTPercentage"]);

                bool priceGST =
                    Convert.ToBoolean(
                        r["PriceIncludesGST"]);

                // ADD ROW

                decimal amount = 0m;

                // Values follow the designer column order. SaleDetailId 0 marks a line not yet
                // saved, quantity starts at 1, and Amount is a placeholder until CalculateRow
                // fills it.
                dgSale.Rows.Add(
                    0,
                    r["ProductId"],
                    r["Barcode"],
                    r["ProductName"],
                    r["UnitName"],
                    availableStockVal,
                    1,
                    r["MRP"],
                    salePrice,
                    priceGST,
                    gst,
                    amount
                );

                // Makes the new line current on its read-only name cell so it is selected and
                // scrolled into view.
                dgSale.CurrentCell =
                    dgSale.Rows[
                        dgSale.Rows.Count - 1
                    ].Cells["ProductName"];

                CalculateRow(
                    dgSale.Rows[
                        dgSale.Rows.Count - 1
                    ]
                );

                UpdateTotals();

                txtSearchProduct.Clear();
                txtSearchProduct.Focus();

                return true;
            }
            catch (Exception ex)
            {
                // Returns true after reporting the error, so the Enter handler does not also show
                // "Product not found".
                MessageBox.Show(ex.Message);
                return true;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Shows a stock warning 250 ms later instead of during the current key or text event. The
        /// one-shot timer stops and disposes itself at its first tick before opening the box, so
        /// the message appears only once. The form is the box's owner.
        /// </summary>
        private void ShowStockMessageDeferred(string message)
        {
            System.Windows.Forms.Timer timer =
                new System.Windows.Forms.Timer();

            timer.Interval = 250;

            timer.Tick += (s, e) =>
            {
                timer.Stop();
                timer.Dispose();

                MessageBox.Show(
                    this,
                    message,
                    AppLanguage.T("Stock"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            };

            timer.Start();
        }

        /// <summary>
        /// Adds the search popup's current row to the bill, or raises the quantity of an existing
        /// line for the same product. It reads the row's cells, including the Price value that
        /// LoadSearchProductsGrid wrote for the chosen price type. Warnings here appear at once,
        /// unlike the barcode path.
        /// </summary>
        private void AddSelectedProductToGrid()
        {
            if (dgSearchProducts.CurrentRow == null)
                return;

            DataGridViewRow row = dgSearchProducts.CurrentRow;

            int productId =
                Convert.ToInt32(
                    row.Cells["SearchProductId"].Value
                );

            string barcode =
                row.Cells["SearchBarcode"].Value.ToString();

            string productName =
                row.Cells["SearchProductName"].Value.ToString();

            string unitName =
                row.Cells["UnitName"].Value.ToString();

            decimal stock =
                Convert.ToDecimal(
                    row.Cells["CurrentStock"].Value
                );

            decimal mrp =
                Convert.ToDecimal(
                    row.Cells["SearchMRP"].Value
                );

            decimal salePrice =
                Convert.ToDecimal(
                    row.Cells["Price"].Value
                );

            decimal gst =
                Convert.ToDecimal(
                    row.Cells["GSTPercentage"].Value
                );

            bool priceGst =
                Convert.ToBoolean(
                    row.Cells["SearchPriceIncludesGST"].Value
                );

            // SAME PRODUCT ALREADY EXISTS
            // QUANTITY SHOULD INCREASE
            // NOT NEW ROW

            foreach (DataGridViewRow r in dgSale.Rows)
            {
                // AllowUserToAddRows is off in the designer, so the placeholder new row does not
                // occur; the check keeps the loop correct if that changes.
                if (r.IsNewRow)
                    continue;

                if (
                    Convert.ToInt32(
                        r.Cells["ProductId"].Value
                    ) == productId
                )
                {
                    decimal currentQty =
                        Convert.ToDecimal(
                            r.Cells["Quantity"].Value
                        );

                    // Unlike the barcode path, the limit here uses the stock just returned by the
                    // search query rather than the stock stored in the bill row.
                    decimal availableStock =
                        stock;

                    if (IsEdit)
                    {
                        int saleDetailId =
                            Convert.ToInt32(
                                r.Cells["SaleDetailId"].Value
                            );

                        if (saleDetailId > 0)
                        {
                            decimal oldQty =
                                SaleRepository.GetOldSaleQuantity(saleDetailId);

                            availableStock += oldQty;
                        }
                    }
                    // For example, stock 4 and a line at 4 would become 5, which is over the
                    // limit, so the line is left unchanged and the popup stays open.
                    if (currentQty + 1 > availableStock)
                    {
                        MessageBox.Show(

                        string.Format(
                            AppLanguage.T(
                                "Insufficient Stock.\n\nAvailable Stock: {0}"
                            ),
                            availableStock.ToString("N2")
                        ),

                        AppLanguage.T("Stock"),

                        MessageBoxButtons.OK,

                        MessageBoxIcon.Warning);

                        return;
                    }

                    r.Cells["Quantity"].Value = currentQty + 1;

                    dgSale.CurrentCell =
                        r.Cells["ProductName"];

                    CalculateRow(r);

                    UpdateTotals();

                    txtSearchProduct.Clear();
                    txtSearchProduct.Focus();

                    // The popup is hidden after a successful add so focus returns to a clear
                    // search box.
                    dgSearchProducts.Visible = false;

                    return;
                }
            }

            // NEW PRODUCT

            if (stock <= 0)
            {
                MessageBox.Show(
                    AppLanguage.T("Stock not available."));
                return;
            }

            decimal amount = 0m;

            dgSale.Rows.Add(
                0,
                productId,
                barcode,
                productName,
                unitName,
                stock,
                1,
                mrp,
                salePrice,
                priceGst,
                gst,
                amount
            );

            dgSale.CurrentCell =
                dgSale.Rows[
                    dgSale.Rows.Count - 1
                ].Cells["ProductName"];

            CalculateRow(
                dgSale.Rows[
                    dgSale.Rows.Count - 1
                ]
            );

            UpdateTotals();

            txtSearchProduct.Clear();
            txtSearchProduct.Focus();

            dgSearchProducts.Visible = false;
        }

        /// <summary>
        /// Normalises one bill line and recomputes its Amount. A negative price is reset to 0 with
        /// a warning, and a quantity of 0 or less becomes 1. A quantity over the stock limit is cut
        /// to that limit with a warning; the limit is the row's Stock plus, in edit mode, the saved
        /// quantity. The quantity, price and amount are then written back as "0.##" strings, so
        /// later readers must parse cell values as text.
        /// </summary>
        private void CalculateRow(DataGridViewRow row)
        {
            decimal stock =
                Convert.ToDecimal(row.Cells["Stock"].Value);

            decimal qty =
                Convert.ToDecimal(
                    row.Cells["Quantity"].Value);

            decimal price =
                Convert.ToDecimal(
                    row.Cells["SalePrice"].Value);

            // PREVENT NEGATIVE PRICE

            if (price < 0)
            {
                MessageBox.Show(
                    AppLanguage.T("Sale Price cannot be negative."),
                    AppLanguage.T("Invalid Price"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );

                price = 0;

                row.Cells["SalePrice"].Value = price;
            }
            decimal gst =
                Convert.ToDecimal(
                    row.Cells["GST"].Value);

            bool priceGST =
                Convert.ToBoolean(
                    row.Cells["PriceIncludesGST"].Value);
            // The zero check comes before the stock check, so the stock cap is applied to at least
            // 1.
            if (qty <= 0)
            {
                qty = 1;

                row.Cells["Quantity"].Value =
                    qty;
            }

            // CHECK STOCK
            decimal availableStock =
                stock;

            if (IsEdit)
            {
                int saleDetailId =
                    Convert.ToInt32(
                        row.Cells["SaleDetailId"].Value
                    );

                if (saleDetailId > 0)
                {
                    decimal oldQty =
                        SaleRepository.GetOldSaleQuantity(saleDetailId);

                    availableStock =
                        stock + oldQty;
                }
            }

            if (qty > availableStock)
            {
                MessageBox.Show(

                    string.Format(
                        AppLanguage.T(
                            "Insufficient Stock.\n\nAvailable Stock: {0}"
                        ),
                        availableStock.ToString("N2")
                    ),

                    AppLanguage.T("Stock"),

                    MessageBoxButtons.OK,

                    MessageBoxIcon.Warning);
                qty = availableStock;

                row.Cells["Quantity"].Value =
                    qty;
            }

            decimal total = 0m;

            // For a GST-inclusive price the line total is qty × price and GST is taken out of it.
            // For example, 2 × 118 at 18% gives a total of 236, basic 236 / 1.18 = 200, and GST
            // 36. Only the total is stored in the row; UpdateTotals recomputes the split itself.
            if (priceGST)
            {
                decimal taxableAmount =
                    qty * price;

                decimal basicAmount =
                    taxableAmount /
                    (1 + (gst / 100));

                decimal gstAmount =
                    taxableAmount - basicAmount;
                total =
                    taxableAmount;
            }
            else
            {
                // For an exclusive price GST is added on top. For example, 2 × 100 at 18% gives
                // basic 200, GST 36 and a total of 236.
                decimal taxableAmount =
                    qty * price;

                decimal basicAmount =
                    taxableAmount;

                decimal gstAmount =
                    taxableAmount * gst /
                    100;

                total =
                    taxableAmount +
                    gstAmount;
            }

            // The values are stored formatted as text. For example, 236.00 becomes "236", 212.456
            // becomes "212.46", and a quantity of 2.50 becomes "2.5".
            row.Cells["Amount"].Value =
                total.ToString("0.##");

            row.Cells["Quantity"].Value =
                qty.ToString("0.##");

            row.Cells["SalePrice"].Value =
                price.ToString("0.##");
        }

        /// <summary>
        /// Rebuilds every total from the grid's quantity, price, GST and inclusive flag, not from
        /// the Amount cells, then applies extra charges, discount and rounding to whole rupees. It
        /// writes the labels, fills the paid amount for new non-Credit bills, and refreshes the
        /// balance. Every edit path calls it, so the total fields stay in step with the grid.
        /// </summary>
        private void UpdateTotals()
        {
            BasicTotal = 0;
            TotalGST = 0;
            TotalAmount = 0;
            GrandTotal = 0;
            int itemCount = 0;
            decimal totalQty = 0;

            // Iterate rows and accumulate basic/gst/total amounts

            foreach (DataGridViewRow row in dgSale.Rows)
            {
                if (row.IsNewRow)
                    continue;
                itemCount++;

                decimal qty = 0m;
                // Cells may hold numbers, raw database values or the "0.##" strings from
                // CalculateRow, so each is converted to text and parsed, with anything unparsable
                // counting as 0.
                decimal.TryParse(Convert.ToString(row.Cells["Quantity"].Value), out qty);
                totalQty += qty;
                decimal price = 0;
                decimal gst = 0;

                if (!decimal.TryParse(Convert.ToString(row.Cells["Quantity"].Value), out qty))
                    qty = 0;

                decimal.TryParse(Convert.ToString(row.Cells["SalePrice"].Value), out price);
                decimal.TryParse(Convert.ToString(row.Cells["GST"].Value), out gst);

                bool priceGST = false;
                // A boolean cell converts to "True" or "False", which bool.TryParse accepts; any
                // other content counts as exclusive pricing.
                bool.TryParse(Convert.ToString(row.Cells["PriceIncludesGST"].Value), out priceGST);

                decimal rowTotal, rowBasic, rowGst;

                if (priceGST)
                {
                    decimal taxableAmount =
                        qty * price;

                    rowBasic =
                        taxableAmount /
                        (1 + (gst / 100));

                    rowGst =
                        taxableAmount - rowBasic;

                    rowTotal =
                        taxableAmount;
                }
                else
                {
                    decimal taxableAmount =
                        qty * price;

                    rowBasic =
                        taxableAmount;

                    rowGst =
                        taxableAmount * gst / 100;

                    rowTotal =
                        taxableAmount + rowGst;
                }

                BasicTotal += rowBasic;
                TotalGST += rowGst;
                TotalAmount += rowTotal;
            }
            lblTotalItems.Text =
                itemCount.ToString();

            lblTotalQty.Text =
                totalQty.ToString("0.##");

            // Invoice-level extra charges and discount
            decimal extra = 0;
            // Text that is not yet a number, such as an empty box during typing, counts as 0.
            decimal.TryParse(txtExtraCharges.Text, out extra);
            decimal discount = 0;
            decimal.TryParse(txtDiscount.Text, out discount);

            // Final grand total

            GrandTotal = TotalAmount + extra - discount;
            // A discount larger than the total would make the bill negative, so the grand total is
            // held at 0.
            if (GrandTotal < 0) GrandTotal = 0;

            // Display formatted values
            lblBasicTotal.Text =
                "₹" + BasicTotal.ToString("N2");

            lblGSTTotal.Text =
                "₹" + TotalGST.ToString("N2");

            lblGrandTotal.Text =
                "₹" + GrandTotal.ToString("N2");

            decimal roundOff = 0;

            // Rounds to whole rupees with halves going up. For example, 236 + 10 extra − 5.50
            // discount = 240.50, which becomes 241 with a round-off of +0.50. A total of 240.49
            // becomes 240, with a round-off of −0.49.
            decimal roundedGrandTotal =
                Math.Round(
                    GrandTotal,
                    0,
                    MidpointRounding.AwayFromZero);

            roundOff =
                roundedGrandTotal - GrandTotal;

            lblRoundOff.Text =
                "₹" + roundOff.ToString("N2");

            lblPayableAmount.Text =
                "₹" + roundedGrandTotal.ToString("N2");

            // New bills assume full payment unless the mode is Credit. In edit mode the paid
            // amount loaded from the sale is kept.
            if (!IsEdit && cmbPaymentMode.Text != "Credit")
            {
                txtPaidAmount.Text = roundedGrandTotal.ToString("N2");
            }

            CalculateBalance();
        }

        /// <summary>
        /// Balance = payable − paid, floored at 0. Overpayment is shown only through the cash
        /// tender card. The payable figure is parsed back from the label: the ₹ is stripped, and
        /// the thousands separators that N2 adds are accepted by decimal.TryParse.
        /// </summary>
        private void CalculateBalance()
        {
            decimal paid = 0;
            decimal.TryParse(txtPaidAmount.Text, out paid);

            decimal payable = 0;
            decimal.TryParse(lblPayableAmount.Text.Replace("₹", "").Trim(), out payable);

            decimal balance = payable - paid;
            if (balance < 0) balance = 0;

            lblBalanceAmount.Text = "₹" + balance.ToString("N2");
        }

        private void txtPaidAmount_TextChanged(object sender, EventArgs e)
        {
            CalculateBalance();
        }

        /// <summary>
        /// Blocks saving with no customer selected (including typed text that matches no list
        /// entry), with no lines, or with a paid amount above the rounded payable amount. It runs
        /// before both the save and update paths.
        /// </summary>
        private bool ValidateSale()
        {
            if (cmbCustomer.SelectedIndex == -1)
            {
                MessageBox.Show(
                    AppLanguage.T("Please select customer."));
                cmbCustomer.Focus();
                return false;
            }
            if (dgSale.Rows.Count == 0)
            {
                MessageBox.Show(
                    AppLanguage.T("Please add at least one product."));
                txtSearchProduct.Focus();
                return false;
            }

            decimal paid = 0;
            decimal.TryParse(txtPaidAmount.Text, out paid);

            decimal payable = 0;
            decimal.TryParse(lblPayableAmount.Text.Replace("₹", "").Trim(), out payable);

            if (paid > payable)
            {
                MessageBox.Show(
                    AppLanguage.T("Paid amount cannot be greater than payable amount."));
                txtPaidAmount.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns whether the customer may take on creditAmount more unpaid balance. Nothing owed,
        /// an unknown customer, or a limit of 0 or less all pass. Otherwise the unpaid balances of
        /// the customer's saved sales plus the new amount must not exceed the limit. A database
        /// error blocks the save by returning false.
        /// </summary>
        private bool CheckCustomerCreditLimit(decimal creditAmount)
        {
            if (creditAmount <= 0)
            {
                return true;
            }

            try
            {
                decimal creditLimit = 0;

                using (SqlConnection con =
                    new SqlConnection(
                        ConnectionHelper.GetConnectionString()))
                {
                    con.Open();
                    string query = @"
SELECT
    ISNULL(CreditLimit, 0)
FROM Customers
WHERE CustomerId = @CustomerId";
                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@CustomerId", cmbCustomer.SelectedValue);

                        // ExecuteScalar returns null when no customer row exists; ISNULL in the
                        // query turns a missing limit into 0, which the next check treats as no
                        // limit.
                        object result = cmd.ExecuteScalar();
                        // No customer found
                        if (result == null || result == DBNull.Value)
                        {
                            return true;
                        }
                        creditLimit =
                            Convert.ToDecimal(result);
                    }
                }
                // No credit limit set
                if (creditLimit <= 0)
                {
                    return true;
                }

                decimal currentOutstanding = 0;

                using (SqlConnection con =
                    new SqlConnection(
                        ConnectionHelper.GetConnectionString()))
                {
                    con.Open();
                    // Only sales with a positive balance count towards the current outstanding
                    // amount.
                    string outstandingQuery = @"
SELECT
    ISNULL(SUM(BalanceAmount), 0)
FROM SaleMaster
WHERE CustomerId = @CustomerId
AND BalanceAmount > 0";
                    using (SqlCommand cmd = new SqlCommand(outstandingQuery, con))
                    {
                        cmd.Parameters.AddWithValue("@CustomerId", cmbCustomer.SelectedValue);

                        currentOutstanding =
                            Convert.ToDecimal(cmd.ExecuteScalar());
                    }
                }
                decimal newOutstanding =
                    currentOutstanding + creditAmount;

                // For example, a limit of 5000, 4200 outstanding and 1000 new credit gives 5200,
                // which exceeds the limit; the message shows 800 available. Available credit is
                // floored at 0 when the customer is already over the limit.
                if (newOutstanding > creditLimit)
                {
                    decimal availableCredit =
                        creditLimit - currentOutstanding;

                    if (availableCredit < 0)
                    {
                        availableCredit = 0;
                    }
                    MessageBox.Show(
                        string.Format(
                            AppLanguage.T("Customer credit limit exceeded.\n\nCredit Limit : ₹{0}\nCurrent Outstanding : ₹{1}\nAvailable Credit : ₹{2}\nNew Credit : ₹{3}\nNew Outstanding : ₹{4}"),
                            creditLimit.ToString("0"),

                            currentOutstanding.ToString("0"),

                            availableCredit.ToString("0"),

                            creditAmount.ToString("0"),

                            newOutstanding.ToString("0")),

                        AppLanguage.T("Credit Limit"),

                        MessageBoxButtons.OK,

                        MessageBoxIcon.Warning);

                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    AppLanguage.T("Credit limit check failed.") + "\n\n" + ex.Message,

                    AppLanguage.T("Credit Limit Error"),

                    MessageBoxButtons.OK,

                    MessageBoxIcon.Error);

                return false;
            }
        }

        /// <summary>
        /// For serial-tracked products, asks the user to pick exactly as many serials as the line's
        /// whole-number quantity. Each selection is stored in that row's Tag, where SaveSale reads
        /// it. Lines with a fractional or non-positive quantity, untracked products, or too few
        /// available serials get their Tag cleared and are sold without serials. Cancelling any
        /// picker returns false and stops the save. Selections live only in row.Tag;
        /// SaveCurrentDraft copies cell values, not tags.
        /// </summary>
        private bool CollectElectronicsSaleSerials()
        {
            using GrayEffectForm grayEffectForm = new GrayEffectForm();
            grayEffectForm.Opacity = 0;
            grayEffectForm.Show();
            for (int i = 0; i < 10; ++i)
            {
                grayEffectForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }

            for (int rowIndex = 0; rowIndex < dgSale.Rows.Count; rowIndex++)
            {
                DataGridViewRow row = dgSale.Rows[rowIndex];
                if (row.IsNewRow) continue;

                decimal qty = Convert.ToDecimal(row.Cells["Quantity"].Value);
                if (qty <= 0 || qty != Math.Floor(qty))
                {
                    // quantity invalid, no serial needed
                    row.Tag = null;
                    continue;
                }
                int qtyInt = Convert.ToInt32(qty);
                int productId = Convert.ToInt32(row.Cells["ProductId"].Value);

                if (!SaleRepository.IsSerialTracked(productId))
                {
                    row.Tag = null;
                    continue;
                }

                DataTable available = SaleRepository.GetAvailableSerials(productId);
                if (available.Rows.Count < qtyInt)
                {
                    // not enough serials — allow sale without serial selection
                    row.Tag = null;
                    continue;
                }

                var existing = row.Tag as SaleSerialSelection;
                // A selection that already has the right count is kept, so a save retried after a
                // later failure does not ask again. If the quantity changed, the picker opens with
                // the earlier serials passed in.
                if (existing != null && existing.SerialIds.Count == qtyInt)
                {
                    continue;
                }

                string productName = row.Cells["ProductName"].Value.ToString();
                var frm = new PickSaleSerials(productName, qtyInt, available,
                    existing != null ? existing.SerialIds : null);

                using (frm)
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        grayEffectForm.Hide();
                        return false;
                    }
                row.Tag = new SaleSerialSelection(
                    frm.SelectedSerialIds, frm.SelectedImeis);
            }

            grayEffectForm.Hide();
            return true;
        }

        /// <summary>
        /// Saves the bill on screen as a new sale. For Electronics shops the serials are collected
        /// first. Any unpaid part is then checked: walking customers must pay in full, and other
        /// customers must stay within their credit limit. On success the bill is printed if asked,
        /// removed from the open bills, and the next bill is shown, or the form closes when none
        /// remain.
        /// </summary>
        private void SaveSale(bool printAfterSave)
        {
            if (ShopVertical.Current == "Electronics")
            {
                if (!CollectElectronicsSaleSerials())
                    return;
            }

            decimal paidForCredit = 0;
            decimal.TryParse(txtPaidAmount.Text, out paidForCredit);

            // The unpaid part uses the rounded payable amount. For example, payable 241 with 200
            // paid gives 41 on credit.
            decimal newCreditAmount = Convert.ToDecimal(lblPayableAmount.Text.Replace("₹", "").Trim()) - paidForCredit;

            if (newCreditAmount < 0) newCreditAmount = 0;

            if (newCreditAmount > 0)
            {
                // With no customer selected, both the walking-customer rule and the credit limit
                // are skipped.
                if (cmbCustomer.SelectedValue != null)
                {
                    string customerType = "";
                    using (SqlConnection con = new SqlConnection(
                        ConnectionHelper.GetConnectionString()))
                    {
                        con.Open();
                        string query = @"
SELECT CustomerType
FROM Customers
WHERE CustomerId = @CustomerId";
                        using (SqlCommand cmd = new SqlCommand(query, con))
                        {
                            cmd.Parameters.AddWithValue("@CustomerId", cmbCustomer.SelectedValue);
                            object result = cmd.ExecuteScalar();
                            if (result != null && result != DBNull.Value)
                            {
                                customerType = result.ToString();
                            }
                        }
                    }
                    if (customerType == "Walking")
                    {
                        MessageBox.Show(
                            AppLanguage.T("Walking Customer cannot have outstanding balance.\n\nPlease collect the full payment before saving the sale."),
                            AppLanguage.T("Payment Required"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        return;
                    }
                    if (!CheckCustomerCreditLimit(newCreditAmount))
                        return;
                }
            }

            SaleData sale = new SaleData();


            // Convert.ToInt32 of a null SelectedValue gives 0; ValidateSale has already required a
            // selection.
            sale.CustomerId = Convert.ToInt32(cmbCustomer.SelectedValue);


            sale.SaleDate = dtSaleDate.Value.Date;


            sale.BasicAmount = BasicTotal;

            sale.GstAmount = TotalGST;

            sale.TotalAmount = TotalAmount;

            // NetAmount is the unrounded grand total, while BalanceAmount below uses the rounded
            // figure. For example, 240.50 net and 200 paid store a balance of 241 − 200 = 41.
            sale.NetAmount = GrandTotal;


            decimal discountValue = 0;
            decimal extraValue = 0;

            decimal.TryParse(txtDiscount.Text, out discountValue);
            decimal.TryParse(txtExtraCharges.Text, out extraValue);

            sale.Discount = discountValue;
            sale.ExtraCharges = extraValue;


            sale.PaymentMode = cmbPaymentMode.Text;

            decimal paidAmount = 0;
            decimal.TryParse(txtPaidAmount.Text, out paidAmount);

            sale.PaidAmount = paidAmount;


            decimal roundedNetAmount = Math.Round(GrandTotal, 0, MidpointRounding.AwayFromZero);

            decimal balance = roundedNetAmount - paidAmount;

            if (balance < 0)
                balance = 0;

            sale.BalanceAmount = balance;
            sale.Remark = "";
            foreach (DataGridViewRow row in dgSale.Rows)
            {
                if (row.IsNewRow) continue;
                SaleLineItem item = new SaleLineItem();
                item.ProductId = Convert.ToInt32(row.Cells["ProductId"].Value);
                item.Quantity = Convert.ToDecimal(row.Cells["Quantity"].Value);
                item.SalePrice = Convert.ToDecimal(row.Cells["SalePrice"].Value);
                item.GstPercent = Convert.ToDecimal(row.Cells["GST"].Value);
                item.PriceIncludesGST = Convert.ToBoolean(row.Cells["PriceIncludesGST"].Value);
                // Serial ids come from the Tag set by CollectElectronicsSaleSerials; lines without
                // one are saved without serials.
                var selection = row.Tag as SaleSerialSelection;
                if (selection != null)
                    item.SerialIds = selection.SerialIds;
                sale.LineItems.Add(item);
            }
            try
            {
                // If the repository throws, the catch shows the message and the bill stays open
                // and unchanged for another try.
                SaleSaveResult result = SaleRepository.SaveSale(sale);
                SaleId = result.SaleId;
                lblInvoiceNo.Text = result.InvoiceNo;
                Properties.Settings.Default.datagridreadytorefresh = 1;

                // PrintSale reports its own errors, so a print failure neither undoes the save nor
                // stops the bill from being removed below.
                if (printAfterSave)
                    PrintSale(SaleId);

                // Remove saved bill from current draft session.
                // Redistribute numbers starting from 1.
                saleDrafts.RemoveAt(currentDraftIndex);

                for (int i = 0; i < saleDrafts.Count; i++)
                {
                    saleDrafts[i].DraftName =
                        AppLanguage.T("Bill") + " " + (i + 1);
                }

                MessageBox.Show(
                    AppLanguage.T("Sale saved successfully."),
                    AppLanguage.T("Success"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                if (saleDrafts.Count > 0)
                {
                    // If the saved bill was the last tab, the index moves to the new last one. For
                    // example, with 3 bills and index 2 saved, 2 remain and the index becomes 1.
                    if (currentDraftIndex >= saleDrafts.Count)
                        currentDraftIndex = saleDrafts.Count - 1;

                    RefreshBillButtons();

                    // Other bills are restored from the snapshots taken when the user last
                    // switched away from them.
                    LoadCurrentDraft();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Resets the screen to an empty new sale, selects the walking customer, and leaves edit
        /// mode by clearing IsEdit, SaleId and the original detail ids. Clearing the grid raises no
        /// event, so the total fields are zeroed here by hand.
        /// </summary>
        private void ClearForm()
        {
            DataRow[] rows =
                ((DataTable)cmbCustomer.DataSource)
                .Select("CustomerType = 'Walking'");

            if (rows.Length > 0)
            {
                cmbCustomer.SelectedValue = rows[0]["CustomerId"];
            }
            else
            {
                cmbCustomer.SelectedIndex = -1;
            }

            lblInvoiceNo.Text = AppLanguage.T("Auto Generate");

            dtSaleDate.Value = DateTime.Now;

            txtSearchProduct.Clear();

            dgSale.Rows.Clear();

            lblBasicTotal.Text = "0.00";
            lblGSTTotal.Text = "0.00";
            lblGrandTotal.Text = "0.00";

            txtPaidAmount.Text = "0.00";

            lblBalanceAmount.Text = "0.00";

            txtDiscount.Text = "0.00";
            txtExtraCharges.Text = "0.00";

            cmbPaymentMode.SelectedIndex = 0;

            BasicTotal = 0;
            TotalGST = 0;
            TotalAmount = 0;
            GrandTotal = 0;

            originalSaleDetailIds.Clear();
            SaleId = 0;
            IsEdit = false;
            txtSearchProduct.Focus();
        }

        /// <summary>
        /// Hides the popup when the text is empty. Text that looks like a complete barcode is tried
        /// as an exact match first, and anything else runs the name/barcode search.
        /// </summary>
        private void txtSearchProduct_TextChanged(object sender, EventArgs e)
        {
            string search = txtSearchProduct.Text.Trim();

            if (search == "")
            {
                dgSearchProducts.Visible = false;
                return;
            }

            if (IsCompleteBarcode(search))
            {
                // A successful barcode add clears the search box, which raises this handler again
                // with empty text and hides the popup.
                if (AddProductByBarcode(search))
                    return;
            }

            LoadSearchProductsGrid(search);
        }

        /// <summary>
        /// Treats text of 8 or more characters, all digits, as a scanned barcode. For example,
        /// "89012345" qualifies and "8901234" does not. char.IsDigit also accepts decimal digits
        /// from other scripts.
        /// </summary>
        private bool IsCompleteBarcode(string text)
        {
            if (text.Length < 8)
                return false;

            foreach (char c in text)
            {
                if (!char.IsDigit(c))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// After a Qty or Sale Price edit, the line is normalised and all totals are rebuilt.
        /// </summary>
        private void dgSale_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            CalculateRow(
                dgSale.Rows[e.RowIndex]);

            UpdateTotals();
        }

        /// <summary>
        /// Handles clicks on the X button column: it confirms, removes the line and rebuilds the
        /// totals. Header clicks and other columns are ignored.
        /// </summary>
        private void dgSale_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (dgSale.Columns[e.ColumnIndex].Name != "colDelete")
                return;

            DialogResult result =
                MessageBox.Show(
                    AppLanguage.T("Are you sure you want to remove this product?"),
                    AppLanguage.T("Confirm"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
                return;

            DataGridViewRow currentRow =
                dgSale.Rows[e.RowIndex];

            dgSale.Rows.RemoveAt(e.RowIndex);

            UpdateTotals();

            txtSearchProduct.Focus();

            // Same empty-bill reset as the Delete shortcut: paid goes to 0.00 whatever the mode.
            if (dgSale.Rows.Count == 0)
            {
                txtPaidAmount.Text = "0.00";
                CalculateBalance();
            }
        }

        // Custom painting: Yes/No for Price Includes GST, boxed editable Qty and Sale Price cells

        private void dgSale_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells are left to the grid's default painting.
            if (e.RowIndex < 0) return;
            string col = dgSale.Columns[e.ColumnIndex].Name;

            // Shows the inclusive-GST flag as Yes or No instead of the raw boolean; null or DBNull
            // shows No.
            if (col == "PriceIncludesGST")
            {
                e.PaintBackground(e.CellBounds, true);

                string text = "No";
                if (e.Value != null && e.Value != DBNull.Value)
                {
                    text = Convert.ToBoolean(e.Value) ? "Yes" : "No";
                }

                TextRenderer.DrawText(
                    e.Graphics,
                    text,
                    e.CellStyle.Font,
                    e.CellBounds,
                    Color.Black,
                    TextFormatFlags.HorizontalCenter |
                    TextFormatFlags.VerticalCenter);

                e.Handled = true;
            }
            else if (col == "Quantity" || col == "SalePrice")
            {
                // Qty and Sale Price are drawn inside a grey box inset 3 px, marking them as the
                // editable cells.
                e.PaintBackground(e.CellBounds, true);

                Rectangle r = new Rectangle(
                    e.CellBounds.X + 3,
                    e.CellBounds.Y + 3,
                    e.CellBounds.Width - 6,
                    e.CellBounds.Height - 6);

                using (Pen p = new Pen(Color.Gray))
                    e.Graphics.DrawRectangle(p, r);

                string text = Convert.ToString(e.Value);
                decimal num;
                // Numeric text is shown in "0.##" form, for example "2.50" as "2.5"; anything else
                // is drawn as it is.
                if (decimal.TryParse(text, out num))
                    text = num.ToString("0.##");

                TextRenderer.DrawText(
                    e.Graphics,
                    text,
                    e.CellStyle.Font,
                    r,
                    Color.Black,
     TextFormatFlags.Right |
TextFormatFlags.VerticalCenter);

                // Handled stops the grid from painting the cell again over the custom drawing.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter adds the highlighted product; Escape closes the popup and returns to the search
        /// box.
        /// </summary>
        private void dgSearchProducts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AddSelectedProductToGrid();
                e.SuppressKeyPress = true;
            }

            if (e.KeyCode == Keys.Escape)
            {
                dgSearchProducts.Visible = false;
                txtSearchProduct.Focus();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Double-clicking a result adds it; header double-clicks are ignored.
        /// </summary>
        private void dgSearchProducts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            AddSelectedProductToGrid();
        }

        /// <summary>
        /// Shows the search popup's inclusive-GST column as Yes or No, the same way
        /// dgSale_CellPainting does.
        /// </summary>
        private void dgSearchProducts_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            string col = dgSearchProducts.Columns[e.ColumnIndex].Name;

            if (col == "SearchPriceIncludesGST")
            {
                e.PaintBackground(e.CellBounds, true);

                string text = "No";

                if (e.Value != null && e.Value != DBNull.Value)
                    text = Convert.ToBoolean(e.Value) ? "Yes" : "No";

                TextRenderer.DrawText(
                    e.Graphics,
                    text,
                    e.CellStyle.Font,
                    e.CellBounds,
                    Color.Black,
                    TextFormatFlags.HorizontalCenter |
                    TextFormatFlags.VerticalCenter);

                e.Handled = true;
            }
        }

        /// <summary>
        /// The grid reuses one TextBox editing control across cells. Removing each handler before
        /// adding it keeps a single subscription however many times an editor opens. Only Qty and
        /// Sale Price are editable text columns.
        /// </summary>
        private void dgSale_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgSale.CurrentCell == null) return;
            string col = dgSale.Columns[dgSale.CurrentCell.ColumnIndex].Name;

            if (col == "Quantity" || col == "SalePrice")
            {
                if (e.Control is System.Windows.Forms.TextBox tb)
                {
                    tb.KeyPress -= Numeric_KeyPress;
                    tb.KeyPress += Numeric_KeyPress;
                    tb.KeyDown -= GridCell_KeyDown;
                    tb.KeyDown += GridCell_KeyDown;
                    // Selecting the current value means typed digits replace it instead of being
                    // appended.
                    tb.SelectAll();
                }
            }
        }

        /// <summary>
        /// Allows only control keys (such as Backspace), digits and a single '.' in Qty and Sale
        /// Price. A minus sign or a comma cannot be typed. For example, with "12.5" in the box,
        /// another '.' is rejected.
        /// </summary>
        private void Numeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            System.Windows.Forms.TextBox tb = sender as System.Windows.Forms.TextBox;
            if (char.IsControl(e.KeyChar)) return;
            if (e.KeyChar == '.')
            {
                if (tb.Text.Contains(".")) e.Handled = true;
            }
            else if (!char.IsDigit(e.KeyChar)) e.Handled = true;
        }

        /// <summary>
        /// Left and Right move between cells instead of moving the caret inside the editor.
        /// </summary>
        private void GridCell_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                    MoveGridCell(e.KeyCode);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        /// <summary>
        /// Commits the current edit, which runs CellEndEdit and recalculates the line, then moves
        /// one column left or right. It stops at the grid's edges and does not step onto hidden
        /// columns. For example, Left from Qty (column 6) reaches Stock (5), and Left from Product
        /// (3) stays put because Barcode (2) is hidden.
        /// </summary>
        private void MoveGridCell(Keys direction)
        {
            if (dgSale.CurrentCell == null) return;
            int rowIdx = dgSale.CurrentCell.RowIndex;
            int colIdx = dgSale.CurrentCell.ColumnIndex;
            dgSale.EndEdit();
            switch (direction)
            {
                case Keys.Left: colIdx--; break;
                case Keys.Right: colIdx++; break;
            }
            if (rowIdx < 0 || rowIdx >= dgSale.Rows.Count) return;
            if (colIdx < 0 || colIdx >= dgSale.Columns.Count) return;
            if (!dgSale.Columns[colIdx].Visible) return;
            dgSale.CurrentCell = dgSale.Rows[rowIdx].Cells[colIdx];
        }

        /// <summary>
        /// Opens the editor with its text selected when Qty or Sale Price becomes current. The
        /// focus check means code that sets CurrentCell while the search box has focus does not
        /// start an edit.
        /// </summary>
        private void dgSale_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!dgSale.Focused) return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            string col = dgSale.Columns[e.ColumnIndex].Name;
            if (col == "Quantity" || col == "SalePrice")
            {
                dgSale.BeginEdit(true);
            }
        }

        // Load existing sale master and details when editing an existing sale
        private void LoadSaleMaster()
        {
            // Fills the header fields from the saved sale's master row; it runs before
            // LoadSaleDetails, so the grid is still empty here.
            SqlConnection con =
                new SqlConnection(
                    ConnectionHelper.GetConnectionString());
            try
            {
                con.Open();
                string query = @"
SELECT *
FROM SaleMaster
WHERE SaleId = @SaleId";
                SqlCommand cmd =
                    new SqlCommand(query, con);
                cmd.Parameters.AddWithValue(
                    "@SaleId", SaleId);
                SqlDataReader dr =
                    cmd.ExecuteReader();
                if (dr.Read())
                {
                    lblInvoiceNo.Text =
                        dr["InvoiceNo"].ToString();
                    dtSaleDate.Value =
                        Convert.ToDateTime(
                            dr["SaleDate"]);
                    cmbCustomer.SelectedValue =
                        Convert.ToInt32(
                            dr["CustomerId"]);
                    // The mode is set before the paid amount because changing the mode raises
                    // SelectedIndexChanged, which overwrites txtPaidAmount with the current
                    // payable amount (0 at this point); the saved paid amount is written after it.
                    cmbPaymentMode.Text =
                        dr["PaymentMode"].ToString();
                    // Setting the discount and extra charges runs UpdateTotals; since IsEdit is
                    // set, that leaves the paid amount alone.
                    txtDiscount.Text =
                        Convert.ToDecimal(
                            dr["Discount"]
                        ).ToString("N2");
                    txtExtraCharges.Text =
                        Convert.ToDecimal(
                            dr["ExtraCharges"]
                        ).ToString("N2");
                    txtPaidAmount.Text =
                        Convert.ToDecimal(
                            dr["PaidAmount"]
                        ).ToString("N2");
                }
                dr.Close();
                // The payable amount is still 0 here; LoadSaleDetails rebuilds the totals and the
                // balance once the lines are in.
                CalculateBalance();
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
            finally { con.Close(); }
        }

        // Load sale details into grid when editing (populate dgSale from DB)

        private void LoadSaleDetails()
        {
            // Loads the saved lines into dgSale, joined with the product's current barcode, name,
            // unit, MRP, inclusive-GST flag and stock. Stock is the product's stock after the
            // original sale took its share, which is why the edit-mode limits add
            // GetOldSaleQuantity. Rows are added without CalculateRow, so no stock cap is applied
            // on load. UpdateTotals then rebuilds the totals from quantity, price and GST, not
            // from the saved TotalAmount.
            SqlConnection con =
                new SqlConnection(
                    ConnectionHelper.GetConnectionString());
            try
            {
                con.Open();
                string query = @"
SELECT
    SD.SaleDetailId,
    SD.ProductId,
    P.Barcode,
    P.ProductName,
    U.UnitName,
    SD.Quantity,
    P.MRP,
    SD.SalePrice,
    SD.GSTPercent,
    SD.GSTAmount,
    SD.TotalAmount,
    P.PriceIncludesGST,
    P.CurrentStock
FROM SaleDetails SD
INNER JOIN Products P
    ON SD.ProductId = P.ProductId
LEFT JOIN Units U
    ON P.UnitId = U.UnitId
WHERE SD.SaleId = @SaleId";
                SqlCommand cmd =
                    new SqlCommand(query, con);
                cmd.Parameters.AddWithValue(
                    "@SaleId", SaleId);
                SqlDataReader dr =
                    cmd.ExecuteReader();
                originalSaleDetailIds.Clear();
                dgSale.Rows.Clear();
                while (dr.Read())
                {
                    int detailId = Convert.ToInt32(dr["SaleDetailId"]);
                    // Each detail id is recorded once, as the set of lines the saved sale held
                    // before editing.
                    if (!originalSaleDetailIds.Contains(detailId))
                    {
                        originalSaleDetailIds.Add(detailId);
                    }
                    dgSale.Rows.Add(
                        dr["SaleDetailId"],
                        dr["ProductId"],
                        dr["Barcode"],
                        dr["ProductName"],
                        dr["UnitName"],
                        dr["CurrentStock"],
                        dr["Quantity"],
                        dr["MRP"],
                        dr["SalePrice"],
                        dr["PriceIncludesGST"],
                        dr["GSTPercent"],
                        dr["TotalAmount"]);
                }
                dr.Close();
                UpdateTotals();
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
            finally { con.Close(); }
        }

        // Update existing sale through SaleRepository

        private void UpdateSale()
        {
            // Sends the edited sale to SaleRepository.UpdateSale together with the original detail
            // ids and the current lines, then acts on the outcome. If a later payment exists, the
            // user's choice is recorded in RequestedAction and the form closes. Each other refusal
            // shows a message and keeps the form open; success sets saleUpdated and closes.
            var data = new UpdateSaleData();
            data.SaleId = SaleId;
            data.CustomerId = Convert.ToInt32(cmbCustomer.SelectedValue);
            data.SaleDate = dtSaleDate.Value.Date;
            data.BasicAmount = BasicTotal;
            data.GstAmount = TotalGST;
            data.TotalAmount = TotalAmount;
            data.NetAmount = GrandTotal;
            decimal discountValue = 0;
            decimal extraValue = 0;
            decimal.TryParse(txtDiscount.Text, out discountValue);
            decimal.TryParse(txtExtraCharges.Text, out extraValue);
            data.Discount = discountValue;
            data.ExtraCharges = extraValue;
            data.PaymentMode = cmbPaymentMode.Text;
            decimal paidAmount = 0;
            decimal.TryParse(txtPaidAmount.Text, out paidAmount);
            data.PaidAmount = paidAmount;

            foreach (int id in originalSaleDetailIds)
            {
                data.OriginalSaleDetailIds.Add(id);
            }

            foreach (DataGridViewRow row in dgSale.Rows)
            {
                if (row.IsNewRow) continue;
                var item = new SaleLineItem();
                // Lines added during the edit carry SaleDetailId 0; loaded lines keep their saved
                // id.
                item.SaleDetailId = Convert.ToInt32(row.Cells["SaleDetailId"].Value);
                item.ProductId = Convert.ToInt32(row.Cells["ProductId"].Value);
                item.Quantity = Convert.ToDecimal(row.Cells["Quantity"].Value);
                item.SalePrice = Convert.ToDecimal(row.Cells["SalePrice"].Value);
                item.GstPercent = Convert.ToDecimal(row.Cells["GST"].Value);
                item.PriceIncludesGST = Convert.ToBoolean(row.Cells["PriceIncludesGST"].Value);
                data.LineItems.Add(item);
            }

            try
            {
                UpdateSaleResult result = SaleRepository.UpdateSale(data);

                switch (result.Outcome)
                {
                    case UpdateSaleOutcome.LaterPaymentExists:
                        DialogResult answer = MessageBox.Show(
                            AppLanguage.T("This bill cannot be edited because a customer payment has already been received after the sale.\n\nYES = Receive Payment\nNO = Create New Bill\nCANCEL = Go Back"),
                            AppLanguage.T("Edit Not Allowed"),
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Warning);

                        if (answer == DialogResult.Yes)
                        {
                            RequestedAction = SaleEditAction.ReceivePayment;
                        }
                        else if (answer == DialogResult.No)
                        {
                            RequestedAction = SaleEditAction.CreateNewBill;
                        }
                        else
                        {
                            RequestedAction = SaleEditAction.None;
                        }

                        // The form closes for every answer, including Cancel, which leaves
                        // RequestedAction at None.
                        Close();
                        return;

                    case UpdateSaleOutcome.WalkingCustomerBalance:
                        MessageBox.Show(
                            AppLanguage.T("Walking Customer cannot have outstanding balance.\n\nPlease collect the full payment before saving the edited sale."),
                            AppLanguage.T("Payment Required"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;

                    case UpdateSaleOutcome.PaidAmountReduced:
                        MessageBox.Show(
                            string.Format(AppLanguage.T("Paid amount cannot be reduced during bill edit.\n\nOriginal Paid Amount : ₹{0}\nCurrent Paid Amount : ₹{1}"),
                                result.OldPaidAmount.ToString("0"),
                                paidAmount.ToString("0")),
                            AppLanguage.T("Payment Edit Not Allowed"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;

                    case UpdateSaleOutcome.CreditLimitExceeded:
                        MessageBox.Show(
                            string.Format(AppLanguage.T("Customer credit limit exceeded.\n\nCredit Limit : ₹{0}\nCurrent Outstanding : ₹{1}\nAvailable Credit : ₹{2}\nNew Credit : ₹{3}\nNew Outstanding : ₹{4}"),
                                result.CreditLimit.ToString("0"),
                                result.CurrentOutstanding.ToString("0"),
                                result.AvailableCredit.ToString("0"),
                                result.NewCredit.ToString("0"),
                                result.NewOutstanding.ToString("0")),
                            AppLanguage.T("Credit Limit"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;

                    default:
                        // saleUpdated is set before Close so btnSavePrint_Click, which called
                        // UpdateSale, can still print the sale after it returns.
                        saleUpdated = true;
                        MessageBox.Show(
                            AppLanguage.T("Sale updated successfully."),
                            AppLanguage.T("Success"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        Properties.Settings.Default.datagridreadytorefresh = 1;
                        Close();
                        return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    AppLanguage.T("Sale update failed.") + "\n\n" + ex.Message,
                    AppLanguage.T("Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        // Set the payment mode from the clicked payment button's tag

        private void btnPayMode_Click(object sender, EventArgs e)
        {
            // Copies the button's Tag into the payment-mode combo. A change of selection raises
            // SelectedIndexChanged, which does the restyling and the paid-amount refill; clicking
            // the mode already selected changes nothing.
            Button btn = sender as Button;
            if (btn == null || btn.Tag == null) return;
            cmbPaymentMode.Text = btn.Tag.ToString();
        }

        /// <summary>
        /// Restyles all six payment buttons from the combo's current text. The selected one gets a
        /// light blue rounded fill with black text; the rest get a white fill with a 1 px grey
        /// border. Each call makes new background bitmaps through ApplyRoundedStyle.
        /// </summary>
        private void UpdatePaymentModeButtons()
        {
            Button[] payButtons = {
        btnPayCash, btnPayUPI, btnPayCard,
        btnPayCheque, btnPayBankTransfer, btnPayCredit
            };
            string selectedMode = cmbPaymentMode.Text;
            foreach (Button b in payButtons)
            {
                bool isSelected =
                    b.Tag != null && b.Tag.ToString() == selectedMode;
                if (isSelected)
                {
                    b.ForeColor = Color.Black;
                    ApplyRoundedStyle(b, 6,
                        Color.White,
                        Color.FromArgb(179, 217, 255),
                        Color.FromArgb(179, 217, 255),
                        0, false);
                }
                else
                {
                    b.ForeColor = Color.FromArgb(73, 80, 87);
                    ApplyRoundedStyle(b, 6,
                        Color.White,
                        Color.White,
                        Color.FromArgb(212, 216, 222),
                        1, false);
                }
            }
        }

        // Prefill paid amount by payment mode: full payable amount for all modes except Credit, which starts at zero

        private void cmbPaymentMode_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            // Buttons are restyled first, then the paid amount is refilled from the payable label.
            // This also runs in edit mode, where changing the mode replaces the loaded paid
            // amount.
            UpdatePaymentModeButtons();

            decimal payableAmount = 0;

            decimal.TryParse(
                lblPayableAmount.Text
                    .Replace("₹", "")
                    .Trim(),
                out payableAmount);

            // All five non-credit modes prefill the full payable amount; Credit starts at 0,
            // leaving the whole bill as balance. The box stays editable in every mode.
            if (cmbPaymentMode.Text == "Cash")
            {
                txtPaidAmount.Text =
                    payableAmount.ToString("N2");

                txtPaidAmount.ReadOnly = false;
            }
            else if (cmbPaymentMode.Text == "UPI")
            {
                txtPaidAmount.Text =
                    payableAmount.ToString("N2");

                txtPaidAmount.ReadOnly = false;
            }
            else if (cmbPaymentMode.Text == "Card")
            {
                txtPaidAmount.Text =
                    payableAmount.ToString("N2");

                txtPaidAmount.ReadOnly = false;
            }
            else if (cmbPaymentMode.Text == "Cheque")
            {
                txtPaidAmount.Text =
                    payableAmount.ToString("N2");

                txtPaidAmount.ReadOnly = false;
            }
            else if (cmbPaymentMode.Text == "Bank Transfer")
            {
                txtPaidAmount.Text =
                    payableAmount.ToString("N2");

                txtPaidAmount.ReadOnly = false;
            }
            else if (cmbPaymentMode.Text == "Credit")
            {
                txtPaidAmount.Text = "0.00";

                txtPaidAmount.ReadOnly = false;
            }
            // The cash tender card is shown or hidden for the new mode before the balance is
            // recalculated.
            UpdateCashPaymentUI();
            CalculateBalance();
        }

        /// <summary>
        /// Runs on every keystroke; partial input that is not yet a number counts as 0 until it
        /// parses.
        /// </summary>
        private void txtExtraCharges_TextChanged(object sender, EventArgs e)
        {
            UpdateTotals();
        }

        private void txtDiscount_TextChanged(object sender, EventArgs e)
        {
            UpdateTotals();
        }

        /// <summary>
        /// When focus leaves, the discount is clamped to between 0 and the bill total before extras
        /// (BasicTotal + TotalGST) and reformatted. For example, with 200 basic and 36 GST, typing
        /// 300 becomes 236.00. The reformat raises TextChanged, which rebuilds the totals.
        /// </summary>
        private void txtDiscount_Leave(object sender, EventArgs e)
        {
            decimal discount = 0;
            decimal.TryParse(txtDiscount.Text, out discount);
            if (discount < 0) discount = 0;
            if (discount > BasicTotal + TotalGST)
                discount = BasicTotal + TotalGST;
            txtDiscount.Text = discount.ToString("N2");
        }

        /// <summary>
        /// Change to hand back = amount tendered − payable, floored at 0. For example, payable 241
        /// and 500 tendered show ₹259.00. A positive amount starts the blink timer. This does not
        /// change txtPaidAmount.
        /// </summary>
        private void CalculateReturnAmount()
        {
            decimal customerGives = 0;

            decimal.TryParse(
                txtCustomerGives.Text,
                out customerGives);

            decimal paidAmount = customerGives;

            decimal payableAmount = 0;

            decimal.TryParse(
                lblPayableAmount.Text
                    .Replace("₹", "")
                    .Trim(),
                out payableAmount);

            decimal returnAmount =
                paidAmount - payableAmount;

            if (returnAmount < 0)
                returnAmount = 0;

            lblReturnAmount.Text =
                "₹" + returnAmount.ToString("N2");

            if (returnAmount > 0)
            {
                lblReturnAmount.Visible = true;
                returnBlinkTimer.Start();
            }
            else
            {
                returnBlinkTimer.Stop();
                lblReturnAmount.Visible = true;
            }
        }

        /// <summary>
        /// Every timer tick (500 ms in the designer) swaps the change amount between blue and
        /// black. The amount is read back from the label, and when it is 0 or less the timer stops
        /// and the label is reset to black.
        /// </summary>
        private void returnBlinkTimer_Tick(object sender, EventArgs e)
        {
            decimal returnAmount = 0;

            decimal.TryParse(
                lblReturnAmount.Text
                    .Replace("₹", "")
                    .Trim(),
                out returnAmount);

            if (returnAmount <= 0)
            {
                returnBlinkTimer.Stop();
                lblReturnAmount.Visible = true;
                lblReturnAmount.ForeColor = Color.Black;
                returnBlinkState = false;
                return;
            }

            returnBlinkState = !returnBlinkState;

            lblReturnAmount.ForeColor =
                returnBlinkState
                    ? Color.Blue
                    : Color.Black;
        }

        /// <summary>
        /// The cash tender card and its parts are shown only in Cash mode, compared without case.
        /// Leaving Cash stops the blink and zeroes the shown change, but keeps the tendered text.
        /// </summary>
        private void UpdateCashPaymentUI()
        {
            bool isCash =
                cmbPaymentMode.Text.Trim()
                .Equals(
                    "Cash",
                    StringComparison.OrdinalIgnoreCase);

            pnlCashTender.Visible = isCash;

            lblCustomerGives.Visible = isCash;
            txtCustomerGives.Visible = isCash;

            lblReturnAmount.Visible = isCash;
            lblReturn.Visible = isCash;

            if (!isCash)
            {
                returnBlinkTimer.Stop();
                lblReturnAmount.Text = "₹0.00";
                lblReturnAmount.ForeColor = Color.Black;
            }
        }

        private void txtCustomerGives_TextChanged(object sender, EventArgs e)
        {
            CalculateReturnAmount();
        }

        /// <summary>
        /// Prints a saved sale from the database, not from the screen. It loads the shop settings,
        /// the master row with the customer name, and the lines in entry order, all over one
        /// connection, then hands them to PrintBill. A missing master row or missing lines stops
        /// with a message.
        /// </summary>
        private void PrintSale(int saleId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(
                    ConnectionHelper.GetConnectionString()))
                {
                    con.Open();
                    // SHOP DETAILS
                    DataTable dtShop = new DataTable();
                    // Every ShopDetails row is read; PrintBill uses only the first one.
                    string shopQuery = @"
SELECT
    ShopId,
    ShopName,
    ShopAddress,
    Mobile1,
    Mobile2,
    Email,
    GSTIN,
InvoiceHeader,
InvoiceFooter,
PaymentDetails,
BillPrinterName,
BillPrintFormat
FROM ShopDetails";

                    using (SqlCommand cmd = new SqlCommand(shopQuery, con))
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        da.Fill(dtShop);
                    }
                    // SALE MASTER
                    string masterQuery = @"
  SELECT
    SM.InvoiceNo,
    SM.SaleDate,
    C.CustomerName,
    SM.PaymentMode,
    SM.BasicAmount,
    SM.GSTAmount,
    SM.TotalAmount,
    SM.NetAmount,
    SM.ExtraCharges,
    SM.Discount,
    SM.PaidAmount,
    SM.BalanceAmount
FROM SaleMaster SM
INNER JOIN Customers C
    ON SM.CustomerId = C.CustomerId
WHERE SM.SaleId = @SaleId";
                    DataTable dtMaster = new DataTable();
                    using (SqlCommand cmd =
                        new SqlCommand(masterQuery, con))
                    {
                        cmd.Parameters.AddWithValue("@SaleId", saleId);
                        using (SqlDataAdapter da =
                            new SqlDataAdapter(cmd))
                        {
                            da.Fill(dtMaster);
                        }
                    }
                    // SALE DETAILS
                    string detailsQuery = @"
 SELECT
    P.ProductName,
    SD.Quantity,
    P.MRP,
    SD.SalePrice,
    SD.BasicAmount,
    SD.GSTPercent,
    SD.GSTAmount,
    SD.TotalAmount
FROM SaleDetails SD
INNER JOIN Products P
    ON SD.ProductId = P.ProductId
WHERE SD.SaleId = @SaleId
ORDER BY SD.SaleDetailId";
                    DataTable dtDetails = new DataTable();
                    using (SqlCommand cmd =
                        new SqlCommand(detailsQuery, con))
                    {
                        cmd.Parameters.AddWithValue("@SaleId", saleId);
                        using (SqlDataAdapter da =
                            new SqlDataAdapter(cmd))
                        {
                            da.Fill(dtDetails);
                        }
                    }
                    if (dtMaster.Rows.Count == 0)
                    {
                        MessageBox.Show(AppLanguage.T("Sale not found."));
                        return;
                    }
                    if (dtDetails.Rows.Count == 0)
                    {
                        MessageBox.Show(AppLanguage.T("Sale details not found."));
                        return;
                    }
                    PrintBill(dtShop, dtMaster, dtDetails);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    AppLanguage.T("Print Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks that all three tables have rows and that the first shop row names a printer and a
        /// format, then prints in that format. For Thermal58 and Thermal80 the printer must be
        /// installed under that name (compared without case), and the receipt is built as raw bytes
        /// and sent straight to it. A4 is handed to SaleA4Print; any other format value only shows
        /// a message.
        /// </summary>
        private void PrintBill(
    DataTable dtShop,
    DataTable dtMaster,
    DataTable dtDetails)
        {
            try
            {
                if (dtShop == null || dtShop.Rows.Count == 0)
                {
                    MessageBox.Show(
                        AppLanguage.T("Shop details not found."),
                        AppLanguage.T("Print Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                if (dtMaster == null || dtMaster.Rows.Count == 0)
                {
                    MessageBox.Show(
                        AppLanguage.T("Sale details not found."),
                        AppLanguage.T("Print Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                if (dtDetails == null || dtDetails.Rows.Count == 0)
                {
                    MessageBox.Show(
                        AppLanguage.T("Sale items not found."),
                        AppLanguage.T("Print Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // A NULL printer name or format becomes empty text, which the checks below turn
                // into a request to set it in Shop Details.
                string printer =
                    dtShop.Rows[0]["BillPrinterName"] == DBNull.Value
                        ? ""
                        : dtShop.Rows[0]["BillPrinterName"].ToString();

                string printFormat =
                    dtShop.Rows[0]["BillPrintFormat"] == DBNull.Value
                        ? ""
                        : dtShop.Rows[0]["BillPrintFormat"].ToString();

                if (string.IsNullOrWhiteSpace(printer))
                {
                    MessageBox.Show(
                        AppLanguage.T("Please select a bill printer in Shop Details."),
                        AppLanguage.T("Printer Settings"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                if (string.IsNullOrWhiteSpace(printFormat))
                {
                    MessageBox.Show(
                        AppLanguage.T("Please select a print format in Shop Details."),
                        AppLanguage.T("Printer Settings"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                if (
                    printFormat == "Thermal58" ||
                    printFormat == "Thermal80")
                {
                    bool printerExists = false;

                    foreach (string installedPrinter in
                        PrinterSettings.InstalledPrinters)
                    {
                        if (string.Equals(
                            installedPrinter,
                            printer,
                            StringComparison.OrdinalIgnoreCase))
                        {
                            printerExists = true;
                            break;
                        }
                    }

                    if (!printerExists)
                    {
                        MessageBox.Show(
                            string.Format(
                                AppLanguage.T("Selected printer is not available.\r\n\r\nPrinter: {0}\r\n\r\nPlease connect the printer and try again."),
                                printer),
                            AppLanguage.T("Printer Offline"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }

                    SaleEscPosPrint thermalPrint =
                        new SaleEscPosPrint(
                            dtShop,
                            dtMaster,
                            dtDetails);

                    byte[] receipt = thermalPrint.BuildReceiptBytes();

                    SaleRawPrinter.Print(printer, receipt);
                }
                else if (printFormat == "A4")
                {
                    SaleA4Print a4Print =
                        new SaleA4Print(
                            dtShop,
                            dtMaster,
                            dtDetails);
                    a4Print.Print();
                }
                else
                {
                    MessageBox.Show(
                        string.Format(AppLanguage.T("Unknown print format: {0}"), printFormat),
                        AppLanguage.T("Print Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    AppLanguage.T("Print Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a new empty bill. The screen must be saved into the current bill's snapshot before
        /// currentDraftIndex moves to the new one, or the snapshot would land on the wrong bill.
        /// New bills are numbered Count + 1.
        /// </summary>
        private void btnNewBill_Click(object sender, EventArgs e)
        {
            SaveCurrentDraft();
            SaleDraft newDraft = new SaleDraft();
            newDraft.DraftName = AppLanguage.T("Bill") + " " + (saleDrafts.Count + 1);
            saleDrafts.Add(newDraft);
            currentDraftIndex = saleDrafts.Count - 1;
            ClearBillScreen();
            RefreshBillButtons();
            txtSearchProduct.Focus();
        }

        /// <summary>
        /// Resets the screen to an empty bill: walking customer, current date, empty grid, Retail
        /// prices, Cash mode and all amounts zeroed. It leaves saleDrafts and currentDraftIndex
        /// unchanged.
        /// </summary>
        private void ClearBillScreen()
        {
            // reset customer to the walking customer
            DataRow[] rows = ((DataTable)cmbCustomer.DataSource).Select("CustomerType = 'Walking'");
            if (rows.Length > 0) cmbCustomer.SelectedValue = rows[0]["CustomerId"];
            else cmbCustomer.SelectedIndex = -1;

            // reset date to now
            dtSaleDate.Value = DateTime.Now;

            lblInvoiceNo.Text = AppLanguage.T("Auto Generate");

            txtSearchProduct.Clear();
            dgSearchProducts.Visible = false;
            // Clearing rows raises no event, so the totals are reset by hand further down.
            dgSale.Rows.Clear();

            if (cmbPriceType.Items.Count > 0) cmbPriceType.SelectedIndex = 0;

            txtDiscount.Text = "0.00";
            txtExtraCharges.Text = "0.00";
            // Changing the mode can refill the paid amount from the payable label, which may still
            // show the previous bill; the paid amount is therefore set after it, and the labels
            // are zeroed below.
            cmbPaymentMode.SelectedIndex = 0;
            txtPaidAmount.Text = "0.00";
            txtCustomerGives.Text = "0.00";

            BasicTotal = 0;
            TotalGST = 0;
            TotalAmount = 0;
            GrandTotal = 0;

            lblBasicTotal.Text = "₹0.00";
            lblGSTTotal.Text = "₹0.00";
            lblGrandTotal.Text = "₹0.00";
            lblRoundOff.Text = "₹0.00";
            lblTotalItems.Text = "0";
            lblTotalQty.Text = "0";
            lblPayableAmount.Text = "₹0.00";
            lblBalanceAmount.Text = "₹0.00";
            lblReturnAmount.Text = "₹0.00";

            CalculateBalance();
            UpdateCashPaymentUI();
        }

        /// <summary>
        /// Rebuilds every bill tab from saleDrafts. Each tab is 154 px wide, placed every 164 px,
        /// and painted into its background bitmap: the bill name and amount on the left, a close
        /// circle on the right. The current tab is teal with an amber amount; the others are white
        /// with a grey border. The amount comes from the stored snapshot, so it shows the value at
        /// the last SaveCurrentDraft, not the live total.
        /// </summary>
        private void RefreshBillButtons()
        {
            pnlBills.Controls.Clear();

            int buttonWidth = 164; // New Bill button (154) + 10px gap
            int x = 0;

            for (int i = 0; i < saleDrafts.Count; i++)
            {
                // Each click handler captures its own copy of the loop index; capturing i itself
                // would give every handler the same final value.
                int index = i;

                Button btn = new Button();
                string draftName = saleDrafts[i].DraftName;
                string payableText =
                    "₹" + saleDrafts[i].PayableAmount.ToString("0");

                btn.Width = 154;           // total, not inner
                btn.Height = 35;
                btn.Left = x;
                btn.Top = 2;
                btn.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
                btn.FlatStyle = FlatStyle.Flat;
                btn.UseVisualStyleBackColor = false;
                btn.Cursor = Cursors.Hand;
                btn.TextAlign = ContentAlignment.MiddleCenter;

                if (i == currentDraftIndex)
                {
                    btn.ForeColor = Color.White;
                    Color amountColor = Color.FromArgb(255, 209, 102); // soft amber for selected state
                    Color closeCircle = Color.FromArgb(110, 255, 255, 255);
                    Color closeGlyph = Color.White;
                    ApplyRoundedStyle(btn, 14,
                        pnlBills.BackColor,
                        Color.FromArgb(13, 148, 136), // selected fill
                        Color.FromArgb(13, 148, 136), // selected border (same)
                        0, false);

                    // close icon layout, also used for the click hit test
                    int closeIconLeft = btn.Width - 8 - 20;
                    float circleY = (btn.Height - 20f) / 2f;
                    RectangleF closeRect = new RectangleF(
                        closeIconLeft, circleY, 20f, 20f);

                    // draw title + amount with separate colors
                    DrawTwoColorLabel((Bitmap)btn.BackgroundImage, draftName, btn.ForeColor,
                    payableText, amountColor,
                             btn.Font, 10f, btn.Width - closeIconLeft + 10);

                    // draw inline close icon (no Text — Text would fight with fragments)
                    DrawInlineCloseIcon((Bitmap)btn.BackgroundImage, closeRect,
                        closeCircle, closeGlyph,
                        new Font("Segoe UI", 9F, FontStyle.Bold), "×");

                    btn.Text = ""; // suppress base Text since we manually paint

                    // A click at x ≥ 120 (6 px left of the circle) closes the bill. Elsewhere it
                    // snapshots the current bill, switches, loads the chosen bill and redraws the
                    // tabs. Clicking the current tab's body reloads the snapshot it has just
                    // taken.
                    btn.MouseClick += (s, e) =>
                    {
                        if (e.X >= closeIconLeft - 6)
                        {
                            CloseDraft(index);
                        }
                        else
                        {
                            SaveCurrentDraft();
                            currentDraftIndex = index;
                            LoadCurrentDraft();
                            RefreshBillButtons();
                        }
                    };
                }
                else
                {
                    // normal bill button
                    btn.ForeColor = Color.FromArgb(73, 80, 87);
                    Color amountColor = Color.FromArgb(31, 122, 77);
                    Color closeCircle = Color.FromArgb(235, 235, 235);
                    Color closeGlyph = Color.FromArgb(192, 57, 43);
                    ApplyRoundedStyle(btn, 14,
                        pnlBills.BackColor,
                        Color.White,                          // normal fill
                        Color.FromArgb(212, 216, 222),        // normal border
                        1, false);

                    // close icon layout, also used for the click hit test
                    int closeIconLeft = btn.Width - 8 - 20;
                    float circleY = (btn.Height - 20f) / 2f;
                    RectangleF closeRect = new RectangleF(
                        closeIconLeft, circleY, 20f, 20f);

                    // draw title + amount with separate colors
                    DrawTwoColorLabel((Bitmap)btn.BackgroundImage, draftName, btn.ForeColor,
                    payableText, amountColor,
                             btn.Font, 10f, btn.Width - closeIconLeft + 10);

                    // draw inline close icon (no Text — Text would fight with fragments)
                    DrawInlineCloseIcon((Bitmap)btn.BackgroundImage, closeRect,
                        closeCircle, closeGlyph,
                        new Font("Segoe UI", 9F, FontStyle.Bold), "×");

                    btn.Text = ""; // suppress base Text since we manually paint

                    btn.MouseClick += (s, e) =>
                    {
                        if (e.X >= closeIconLeft - 6)
                        {
                            CloseDraft(index);
                        }
                        else
                        {
                            SaveCurrentDraft();
                            currentDraftIndex = index;
                            LoadCurrentDraft();
                            RefreshBillButtons();
                        }
                    };
                }

                pnlBills.Controls.Add(btn);
                x += buttonWidth;
            }

            // Width the tabs need: with 5 bills, 4 × 164 + 154 + 10 = 820, which exceeds the 691
            // px panel, so the panel grows to 55 px to make room for its horizontal scrollbar;
            // with 4 bills, 656 fits and it stays 41 px.
            int totalButtonsWidth = saleDrafts.Count > 0
    ? ((saleDrafts.Count - 1) * buttonWidth) + 154 + 10
    : 0;

            bool needScroll = totalButtonsWidth > pnlBills.Width;

            pnlBills.Height = needScroll ? 55 : 41;
        }

        /// <summary>
        /// Removes one bill after confirmation, refusing to remove the last. The current bill is
        /// snapshotted only when a different bill is being closed; closing the current bill
        /// discards what is on screen. The bills are then renumbered and the current bill reloaded.
        /// </summary>
        private void CloseDraft(int index)
        {
            if (saleDrafts.Count <= 1)
            {
                MessageBox.Show(
                    AppLanguage.T("At least one bill must remain open."),
                    AppLanguage.T("Close Bill"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            DialogResult result = MessageBox.Show(
                string.Format(
                    AppLanguage.T("Close {0}?\n\nThis bill will be removed from the current session."),
                    saleDrafts[index].DraftName),
                AppLanguage.T("Close Bill"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
                return;

            if (index != currentDraftIndex) SaveCurrentDraft();
            saleDrafts.RemoveAt(index);

            for (int i = 0; i < saleDrafts.Count; i++)
            {
                saleDrafts[i].DraftName = AppLanguage.T("Bill") + " " + (i + 1);
            }

            // Closing a bill to the left shifts the list, so the index drops by one to keep the
            // same bill selected. For example, with index 2, closing index 1 leaves the same bill
            // at index 1.
            if (index < currentDraftIndex)
                currentDraftIndex--;

            // Closing the current last bill leaves the index past the end, so it moves to the new
            // last bill. For example, closing index 3 of 4 gives index 2.
            if (currentDraftIndex >= saleDrafts.Count)
                currentDraftIndex = saleDrafts.Count - 1;

            RefreshBillButtons();
            LoadCurrentDraft();
        }

        /// <summary>
        /// Copies the screen into the snapshot at currentDraftIndex: header values, amounts, and
        /// every grid cell under its column name. Amounts that do not parse are stored as 0;
        /// payable and balance are parsed back from their labels.
        /// </summary>
        private void SaveCurrentDraft()
        {
            if (saleDrafts == null || saleDrafts.Count == 0)
                return;

            SaleDraft draft = saleDrafts[currentDraftIndex];

            // The "Auto Generate" placeholder is stored as an empty invoice number, so it is never
            // saved as if it were a real number.
            if (lblInvoiceNo.Text == AppLanguage.T("Auto Generate"))
                draft.InvoiceNo = "";
            else
                draft.InvoiceNo = lblInvoiceNo.Text;

            int customerId;

            // When the selection is missing or not a number, the draft keeps its previous
            // CustomerId; the typed text is still stored as CustomerName.
            if (cmbCustomer.SelectedValue != null)
            {
                if (int.TryParse(cmbCustomer.SelectedValue.ToString(), out customerId))
                {
                    draft.CustomerId = customerId;
                }
            }

            draft.CustomerName = cmbCustomer.Text;

            draft.SaleDate = dtSaleDate.Value;
            draft.PriceType = cmbPriceType.Text;
            draft.PaymentMode = cmbPaymentMode.Text;

            decimal tempValue;

            if (decimal.TryParse(txtDiscount.Text, out tempValue))
                draft.Discount = tempValue;
            else
                draft.Discount = 0;

            if (decimal.TryParse(
                txtExtraCharges.Text,
                out tempValue))
            {
                draft.ExtraCharges = tempValue;
            }
            else
            {
                draft.ExtraCharges = 0;
            }

            if (decimal.TryParse(
                txtPaidAmount.Text,
                out tempValue))
            {
                draft.PaidAmount = tempValue;
            }
            else
            {
                draft.PaidAmount = 0;
            }

            if (decimal.TryParse(
                txtCustomerGives.Text,
                out tempValue))
            {
                draft.CustomerGives =
                    tempValue;
            }
            else
            {
                draft.CustomerGives =
                    0;
            }

            draft.NetAmount = GrandTotal;

            decimal.TryParse(
                lblPayableAmount.Text.Replace("₹", "").Trim(),
                out tempValue);

            draft.PayableAmount = tempValue;

            decimal balanceValue = 0;

            decimal.TryParse(
                lblBalanceAmount.Text.Replace("₹", "").Trim(),
                out balanceValue);

            draft.BalanceAmount = balanceValue;
            // The lines are copied into a new table of object columns named after the grid
            // columns, with null stored as DBNull. Cell values are kept as they are, including the
            // "0.##" strings written by CalculateRow.
            DataTable backup = new DataTable();
            foreach (DataGridViewColumn col in dgSale.Columns)
            {
                backup.Columns.Add(col.Name, typeof(object));
            }

            foreach (DataGridViewRow row in dgSale.Rows)
            {
                if (row.IsNewRow)
                    continue;
                DataRow dr = backup.NewRow();
                foreach (DataGridViewColumn col in dgSale.Columns)
                {
                    object val = row.Cells[col.Name].Value;
                    dr[col.Name] = (val == null) ? DBNull.Value : val;
                }
                backup.Rows.Add(dr);
            }

            draft.SaleDetails = backup;
        }

        /// <summary>
        /// Restores the screen from the snapshot at currentDraftIndex. The customer falls back to
        /// the walking customer when no id was stored, and the invoice label is reset to the
        /// placeholder. The grid is refilled column by column where the names match, then the
        /// totals, the payment mode and the paid amount are restored.
        /// </summary>
        private void LoadCurrentDraft()
        {
            if (saleDrafts == null || saleDrafts.Count == 0)
                return;

            SaleDraft draft = saleDrafts[currentDraftIndex];

            lblInvoiceNo.Text = AppLanguage.T("Auto Generate");

            if (draft.CustomerId > 0)
            {
                cmbCustomer.SelectedValue = draft.CustomerId;
            }
            else
            {
                DataRow[] rows =
                    ((DataTable)cmbCustomer.DataSource)
                    .Select("CustomerType = 'Walking'");

                if (rows.Length > 0)
                {
                    cmbCustomer.SelectedValue = rows[0]["CustomerId"];
                }
                else
                {
                    cmbCustomer.SelectedIndex = -1;
                }
            }

            dtSaleDate.Value = draft.SaleDate;

            if (!string.IsNullOrEmpty(draft.PriceType))
                cmbPriceType.Text = draft.PriceType;

            dgSale.Rows.Clear();

            if (draft.SaleDetails != null &&
                draft.SaleDetails.Rows.Count > 0)
            {
                foreach (DataRow dr in draft.SaleDetails.Rows)
                {
                    int newRowIndex = dgSale.Rows.Add();
                    DataGridViewRow row = dgSale.Rows[newRowIndex];
                    foreach (DataGridViewColumn col in dgSale.Columns)
                    {
                        if (!draft.SaleDetails.Columns.Contains(col.Name))
                            continue;

                        object val = dr[col.Name];

                        if (val == DBNull.Value)
                            val = null;

                        row.Cells[col.Name].Value = val;
                    }
                }
            }

            txtDiscount.Text = draft.Discount.ToString("0.00");
            txtExtraCharges.Text = draft.ExtraCharges.ToString("0.00");

            // Totals are rebuilt after the lines and the discount/extra values are back, so the
            // payable amount is correct before the mode and paid amount are restored.
            UpdateTotals();

            // The mode change can refill the paid amount from the new payable amount, so the
            // snapshot's paid amount is written after it to override that refill.
            if (!string.IsNullOrEmpty(draft.PaymentMode))
                cmbPaymentMode.Text = draft.PaymentMode;

            txtPaidAmount.Text = draft.PaidAmount.ToString("0.00");
            txtCustomerGives.Text =
                draft.CustomerGives.ToString("0.00");
            CalculateBalance();

            txtSearchProduct.Clear();
            txtSearchProduct.Focus();
        }

        /// <summary>
        /// Previews the current bill from its snapshot, not from the database. It fetches the shop
        /// settings, then builds master and line tables with the same columns PrintSale's queries
        /// return, so SalePreviewForm sees the same shape as a saved sale. Line amounts are
        /// recomputed from quantity, price, GST and the inclusive flag. The snapshot must be
        /// current, which is why btnPrintPreview_Click calls SaveCurrentDraft first.
        /// </summary>
        private void PrintPreview()
        {
            try
            {
                if (saleDrafts == null || saleDrafts.Count == 0)
                    return;

                SaleDraft draft = saleDrafts[currentDraftIndex];

                DataTable shopTable = new DataTable();

                using (SqlConnection con =
                    new SqlConnection(
                        ConnectionHelper.GetConnectionString()))
                {
                    con.Open();

                    string shopQuery = @"
SELECT
    ShopId,
    ShopName,
    ShopAddress,
    Mobile1,
    Mobile2,
    Email,
    GSTIN,
InvoiceHeader,
InvoiceFooter,
PaymentDetails,
BillPrinterName,
BillPrintFormat
FROM ShopDetails";

                    using (SqlCommand cmd =
                        new SqlCommand(shopQuery, con))
                    using (SqlDataAdapter da =
                        new SqlDataAdapter(cmd))
                    {
                        da.Fill(shopTable);
                    }
                }

                DataTable masterTable = new DataTable();
                masterTable.Columns.Add("InvoiceNo");
                masterTable.Columns.Add("SaleDate", typeof(DateTime));
                masterTable.Columns.Add("CustomerName");
                masterTable.Columns.Add("PaymentMode");
                masterTable.Columns.Add("BasicAmount", typeof(decimal));
                masterTable.Columns.Add("GSTAmount", typeof(decimal));
                masterTable.Columns.Add("TotalAmount", typeof(decimal));
                masterTable.Columns.Add("NetAmount", typeof(decimal));
                masterTable.Columns.Add("ExtraCharges", typeof(decimal));
                masterTable.Columns.Add("Discount", typeof(decimal));
                masterTable.Columns.Add("PaidAmount", typeof(decimal));
                masterTable.Columns.Add("BalanceAmount", typeof(decimal));

                decimal basicAmount = 0;
                decimal gstAmount = 0;

                foreach (DataRow row in draft.SaleDetails.Rows)
                {
                    decimal qty = 0;
                    decimal price = 0;
                    decimal gst = 0;

                    decimal.TryParse(
                        Convert.ToString(row["Quantity"]),
                        out qty);

                    decimal.TryParse(
                        Convert.ToString(row["SalePrice"]),
                        out price);

                    decimal.TryParse(
                        Convert.ToString(row["GST"]),
                        out gst);

                    bool priceGST = false;

                    if (row.Table.Columns.Contains("PriceIncludesGST") &&
                        row["PriceIncludesGST"] != DBNull.Value)
                    {
                        bool.TryParse(
                            Convert.ToString(row["PriceIncludesGST"]),
                            out priceGST);
                    }

                    if (priceGST)
                    {
                        decimal lineTotal = qty * price;
                        decimal lineBasic = lineTotal / (1 + (gst / 100));
                        decimal lineGst = lineTotal - lineBasic;

                        basicAmount += lineBasic;
                        gstAmount += lineGst;
                    }
                    else
                    {
                        decimal lineBasic = qty * price;
                        decimal lineGst = lineBasic * gst / 100;

                        basicAmount += lineBasic;
                        gstAmount += lineGst;
                    }
                }

                decimal discount = draft.Discount;
                decimal extraCharges = draft.ExtraCharges;

                // Net = basic + GST + extra − discount, floored at 0. The balance uses the net
                // rounded to whole rupees: for example, net 240.50 with 200 paid gives a balance
                // of 41.
                decimal netAmount =
    basicAmount + gstAmount + extraCharges - discount;

                if (netAmount < 0)
                    netAmount = 0;

                decimal balance =
    Math.Max(0, Math.Round(netAmount, 0, MidpointRounding.AwayFromZero) - draft.PaidAmount);

                DataRow masterRow = masterTable.NewRow();

                masterRow["InvoiceNo"] =
                    string.IsNullOrEmpty(draft.InvoiceNo)
                        ? AppLanguage.T("Auto Generate")
                        : draft.InvoiceNo;
                masterRow["SaleDate"] = draft.SaleDate;
                masterRow["CustomerName"] = draft.CustomerName;
                masterRow["PaymentMode"] = draft.PaymentMode;

                masterRow["BasicAmount"] = basicAmount;
                masterRow["GSTAmount"] = gstAmount;
                // TotalAmount is the sum before extras and discount, matching how UpdateTotals
                // defines it.
                masterRow["TotalAmount"] = basicAmount + gstAmount;

                masterRow["NetAmount"] = netAmount;
                masterRow["ExtraCharges"] = extraCharges;
                masterRow["Discount"] = discount;
                masterRow["PaidAmount"] = draft.PaidAmount;
                masterRow["BalanceAmount"] = balance;

                masterTable.Rows.Add(masterRow);

                DataTable detailsTable = new DataTable();
                detailsTable.Columns.Add("ProductName");
                detailsTable.Columns.Add("Quantity", typeof(decimal));
                detailsTable.Columns.Add("MRP", typeof(decimal));
                detailsTable.Columns.Add("SalePrice", typeof(decimal));
                detailsTable.Columns.Add("BasicAmount", typeof(decimal));
                detailsTable.Columns.Add("GSTPercent", typeof(decimal));
                detailsTable.Columns.Add("GSTAmount", typeof(decimal));
                detailsTable.Columns.Add("TotalAmount", typeof(decimal));

                foreach (DataRow row in draft.SaleDetails.Rows)
                {
                    DataRow newRow = detailsTable.NewRow();

                    decimal qty = 0;
                    decimal price = 0;
                    decimal mrp = 0;
                    decimal lineTotal = 0;
                    decimal lineBasic = 0;
                    decimal lineGst = 0;
                    decimal gst = 0;

                    decimal.TryParse(
                        Convert.ToString(row["Quantity"]),
                        out qty);

                    decimal.TryParse(
                        Convert.ToString(row["SalePrice"]),
                        out price);

                    // MRP is read only when the snapshot has that column; otherwise it shows as 0.
                    if (row.Table.Columns.Contains("MRP"))
                    {
                        decimal.TryParse(
                            Convert.ToString(row["MRP"]),
                            out mrp);
                    }

                    decimal.TryParse(
                        Convert.ToString(row["GST"]),
                        out gst);

                    bool priceGST = false;

                    if (row.Table.Columns.Contains("PriceIncludesGST") &&
                        row["PriceIncludesGST"] != DBNull.Value)
                    {
                        bool.TryParse(
                            Convert.ToString(row["PriceIncludesGST"]),
                            out priceGST);
                    }

                    if (priceGST)
                    {
                        lineTotal = qty * price;
                        lineBasic = lineTotal / (1 + (gst / 100));
                        lineGst = lineTotal - lineBasic;
                    }
                    else
                    {
                        lineBasic = qty * price;
                        lineGst = lineBasic * gst / 100;
                        lineTotal = lineBasic + lineGst;
                    }

                    newRow["ProductName"] =
                        Convert.ToString(row["ProductName"]);

                    newRow["Quantity"] = qty;
                    newRow["MRP"] = mrp;
                    newRow["SalePrice"] = price;
                    newRow["BasicAmount"] = lineBasic;
                    newRow["GSTPercent"] = gst;
                    newRow["GSTAmount"] = lineGst;
                    newRow["TotalAmount"] = lineTotal;

                    detailsTable.Rows.Add(newRow);
                }

                GrayEffectForm grayEffectForm = new GrayEffectForm();
                grayEffectForm.Opacity = 0;
                grayEffectForm.Show();

                for (int i = 0; i < 10; i++)
                {
                    grayEffectForm.Opacity =
                        Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
                }

                SalePreviewForm preview =
                    new SalePreviewForm(
                        shopTable,
                        masterTable,
                        detailsTable);

                using (preview)
                    preview.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                        ex.Message,
                        AppLanguage.T("Print Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The screen is snapshotted first so the preview reflects any edits since the last bill
        /// switch.
        /// </summary>
        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            SaveCurrentDraft();
            PrintPreview();
        }

        /// <summary>
        /// Also reached by Enter from any control other than the search box, since btnSave is the
        /// form's AcceptButton, and by F9.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidateSale())
                return;

            if (IsEdit)
            {
                UpdateSale();
            }
            else
            {
                SaveSale(false);
            }
        }

        /// <summary>
        /// For an edited sale, printing happens only after UpdateSale reports success through
        /// saleUpdated. For a new sale, SaveSale prints right after the repository save.
        /// </summary>
        private void btnSavePrint_Click(object sender, EventArgs e)
        {
            if (!ValidateSale())
                return;

            if (IsEdit)
            {
                UpdateSale();

                if (saleUpdated)
                {
                    PrintSale(SaleId);
                }
            }
            else
            {
                SaveSale(true);
            }
        }
    }
}
