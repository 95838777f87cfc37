/*
 * Runs a screen for creating or editing a customer quotation, and for turning a saved quotation
 * into a sale. Products come in by barcode or from a live search list and become rows of the
 * quotation grid. CalculateRow sets one row's amount, and UpdateTotals sums every row into four
 * fields: BasicTotal, TotalGST, TotalAmount and GrandTotal. Saving, printing and conversion all
 * read those fields, so UpdateTotals must run after any change to rows or to the discount.
 * Conversion saves first, then checks stock, optionally picks serial numbers, and builds the sale
 * from the same grid rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>
    /// The grid's column order is positional: the Rows.Add calls in AddProductRow and
    /// LoadQuotationDetailsGrid pass values in the order the columns are added in
    /// InitializeComponent.
    /// </summary>
    public class addEditQuotation : Form
    {
        /// <summary>
        /// Running totals rebuilt from scratch by each UpdateTotals call and read by SaveQuotation,
        /// PrintQuotation and btnConvertToSale_Click. GrandTotal is TotalAmount minus the discount,
        /// held at zero or above.
        /// </summary>
        private decimal BasicTotal = 0;
        private decimal TotalGST = 0;
        private decimal TotalAmount = 0;
        private decimal GrandTotal = 0;

        /// <summary>
        /// Set by the caller before showing the form when IsEdit is true; stays 0 for a new
        /// quotation until the first save replaces it with the stored id.
        /// </summary>
        public int QuotationId = 0;
        /// <summary>
        /// Flips to true after the first successful save of a new quotation, so a later save
        /// updates that quotation instead of creating another one.
        /// </summary>
        public bool IsEdit = false;

        // For showing/hiding the Convert to Sale button in edit mode
        private bool isAlreadyConverted = false;

        // Originally persisted QuotationDetail ids (for edits, to detect deleted lines).
        private List<int> originalQuotationDetailIds = new List<int>();

        /// <summary>
        /// The column widths are set after InitializeComponent because the search grid is switched
        /// to Fill mode here.
        /// </summary>
        public addEditQuotation()
        {
            InitializeComponent();
            ApplyLanguage();

            // In Fill mode, FillWeight values are shares of the width rather than pixels. Product
            // name gets 250 of every 650 weighted units across these six columns; columns without
            // a weight here keep the default of 100.
            dgSearchProducts.Columns["SearchProductName"].FillWeight = 250;
            dgSearchProducts.Columns["CurrentStock"].FillWeight = 70;
            dgSearchProducts.Columns["UnitName"].FillWeight = 70;
            dgSearchProducts.Columns["SearchMRP"].FillWeight = 90;
            dgSearchProducts.Columns["Price"].FillWeight = 90;
            dgSearchProducts.Columns["SearchPriceIncludesGST"].FillWeight = 80;
            dgSearchProducts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        // Re-labels the screen's text in the active display language. A no-op in English so the
        // layout keeps its original design.
        private void ApplyLanguage()
        {
            // The English path leaves the designer texts untouched. Other languages translate each
            // caption through AppLanguage.T.
            if (AppLanguage.IsEnglish) return;

            label34.Text = AppLanguage.T("Select Customer");
            btnAddCustomer.Text = AppLanguage.T("Add Customer");
            labelQuotationNoCaption.Text = AppLanguage.T("Quotation No");
            label2.Text = AppLanguage.T("Quotation Date");
            labelValidUntil.Text = AppLanguage.T("Valid Until");
            label3.Text = AppLanguage.T("Price Type");
            label4.Text = AppLanguage.T("Search Product / Barcode");
            lblCardSummary.Text = AppLanguage.T("QUOTATION SUMMARY");
            labelBasic.Text = AppLanguage.T("Basic Total");
            labelGST.Text = AppLanguage.T("GST Total");
            labelDiscount.Text = AppLanguage.T("Discount");
            labelGrand.Text = AppLanguage.T("Net Amount");
            labelRemark.Text = AppLanguage.T("Remark");
            btnSave.Text = AppLanguage.T("Save");
            btnSavePrint.Text = AppLanguage.T("Save  - Print");
            btnConvertToSale.Text = AppLanguage.T("Convert to Sale");

            dgQuotation.Columns["ProductName"].HeaderText = AppLanguage.T("Product");
            dgQuotation.Columns["Unit"].HeaderText = AppLanguage.T("Unit");
            dgQuotation.Columns["Stock"].HeaderText = AppLanguage.T("Stock");
            dgQuotation.Columns["Quantity"].HeaderText = AppLanguage.T("Qty");
            dgQuotation.Columns["SalePrice"].HeaderText = AppLanguage.T("Price");
            dgQuotation.Columns["PriceIncludesGST"].HeaderText = AppLanguage.T("Includes GST");
            dgQuotation.Columns["GST"].HeaderText = AppLanguage.T("GST (%)");
            dgQuotation.Columns["Amount"].HeaderText = AppLanguage.T("Amount");

            dgSearchProducts.Columns["SearchProductName"].HeaderText = AppLanguage.T("Product Name");
            // dgSearchProducts "Stock" is data-bound to "CurrentStock"
            dgSearchProducts.Columns["CurrentStock"].HeaderText = AppLanguage.T("Stock");
            dgSearchProducts.Columns["UnitName"].HeaderText = AppLanguage.T("Unit");
            dgSearchProducts.Columns["GSTPercentage"].HeaderText = AppLanguage.T("GST");
            dgSearchProducts.Columns["SearchPriceIncludesGST"].HeaderText = AppLanguage.T("Incl GST");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs once on open. Defaults are set first, and edit mode then overwrites them from the
        /// stored quotation.
        /// </summary>
        private void addEditQuotation_Load(object sender, EventArgs e)
        {
            // Entering a cell starts editing at once, so quantity or price can be typed without a
            // double click.
            dgQuotation.EditMode = DataGridViewEditMode.EditOnEnter;

            LoadCustomers();
            LoadPriceTypes();

            // A new quotation is valid for seven days by default. For example, a quotation dated
            // the 10th is valid until the 17th.
            dtQuotationDate.Value = DateTime.Today;
            dtValidUntil.Value = DateTime.Today.AddDays(7);

            // Setting this text fires txtDiscount_TextChanged, which runs UpdateTotals on the
            // still-empty grid and shows zero totals.
            txtDiscount.Text = "0.00";
            lblQuotationNo.Text = AppLanguage.T("Auto Generate");

            txtSearchProduct.Focus();

            if (IsEdit)
            {
                header.Text = AppLanguage.T("Edit Quotation");

                // This order matters. LoadQuotationMaster sets isAlreadyConverted before the
                // button visibility is decided below. UpdateTotals runs only after the detail rows
                // are present, because the discount text set during the master load already
                // triggered a recalculation on an empty grid.
                LoadQuotationMaster();
                LoadQuotationDetailsGrid();
                UpdateTotals();

                btnConvertToSale.Visible = !isAlreadyConverted;

                if (isAlreadyConverted)
                {
                    // A quotation that already has a sale is shown for viewing only.
                    ApplyReadOnlyState();
                }
            }
            else
            {
                header.Text = AppLanguage.T("New Quotation");
                btnConvertToSale.Visible = false;
            }
        }

        // ============================================
        // Converted quotations are read-only
        // ============================================

        private void ApplyReadOnlyState()
        {
            // Disables every input that could change the quotation and both save buttons. The
            // close button stays active.
            cmbCustomer.Enabled = false;
            btnAddCustomer.Enabled = false;
            dtQuotationDate.Enabled = false;
            dtValidUntil.Enabled = false;
            txtSearchProduct.Enabled = false;
            txtDiscount.Enabled = false;
            txtRemark.Enabled = false;
            dgQuotation.ReadOnly = true;

            btnSave.Enabled = false;
            btnSavePrint.Enabled = false;
        }

        // ============================================
        // Add Customer
        // ============================================

        private void btnAddCustomer_Click(object sender, EventArgs e)
        {
            // Opens a full-screen dimming form behind the customer dialog. Its opacity climbs from
            // 0.0 to 0.9 in ten steps.
            GrayEffectForm g = new GrayEffectForm();
            g.Opacity = 0;
            g.Show();
            for (int i = 0; i < 10; i++)
            {
                // The invariant culture makes a string such as "0.3" parse with a dot separator on
                // any system locale. For example, i = 3 gives opacity 0.3.
                g.Opacity = Convert.ToDouble("0." + i.ToString(), CultureInfo.InvariantCulture);
            }

            addEditCustomer frm = new addEditCustomer();
            using (frm)
                frm.ShowDialog();
            // The overlay is removed only after the modal customer dialog has closed.
            g.Dispose();

            // LoadCustomers resets the selection to the walk-in customer, so the previous choice
            // is saved here and restored afterwards. A newly added customer therefore appears in
            // the list but is not selected.
            object selectedValue = cmbCustomer.SelectedValue;
            LoadCustomers();

            if (selectedValue != null)
            {
                cmbCustomer.SelectedValue = selectedValue;
            }
        }

        // ============================================
        // Load Customers
        // ============================================

        private void LoadCustomers()
        {
            // Binds the customer list and preselects the walk-in customer. This runs both on load
            // and after a customer is added.
            try
            {
                // SqlDataAdapter.Fill opens and closes a closed connection itself, so no explicit
                // Open call is made.
                SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());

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
                // DropDown style with SuggestAppend lets the user type part of a name and pick
                // from the matching list items.
                cmbCustomer.DropDownStyle = ComboBoxStyle.DropDown;
                cmbCustomer.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cmbCustomer.AutoCompleteSource = AutoCompleteSource.ListItems;

                // DataTable.Select filters the rows already loaded in memory. If several customers
                // have type 'Walking', the first one in name order is chosen.
                DataRow[] rows = dt.Select("CustomerType = 'Walking'");

                if (rows.Length > 0)
                {
                    cmbCustomer.SelectedValue = rows[0]["CustomerId"];
                }
                else
                {
                    // With no walk-in customer, nothing is selected, and ValidateBeforeSave will
                    // block a save until the user picks someone.
                    cmbCustomer.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // ============================================
        // Load Price Types
        // ============================================

        private void LoadPriceTypes()
        {
            // These three strings must match the case labels in LoadSearchProductsGrid and
            // AddProductByBarcode exactly. They are not translated, so the switch statements keep
            // working in every display language.
            cmbPriceType.Items.Clear();

            cmbPriceType.Items.Add("Retail");
            cmbPriceType.Items.Add("Wholesale");
            cmbPriceType.Items.Add("MRP");

            cmbPriceType.SelectedIndex = 0;
        }

        // ============================================
        // Search Product
        // ============================================

        private void txtSearchProduct_TextChanged(object sender, EventArgs e)
        {
            // The search runs again on every keystroke. Clearing the box hides the result list
            // instead of querying with an empty term.
            string search = txtSearchProduct.Text.Trim();

            if (search == "")
            {
                dgSearchProducts.Visible = false;
                return;
            }

            LoadSearchProductsGrid(search);
        }

        /// <summary>
        /// Binds the search results and then fills the unbound Price column for each row, using the
        /// price type that is selected at the time of the search.
        /// </summary>
        private void LoadSearchProductsGrid(string search)
        {
            DataTable dt = SaleRepository.SearchProduct(search);

            try
            {
                // With AutoGenerateColumns off, only the designer columns appear, and each one is
                // filled through its DataPropertyName.
                dgSearchProducts.AutoGenerateColumns = false;
                dgSearchProducts.DataSource = dt;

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

                // Price has no DataPropertyName, so each row's value is copied from the matching
                // source column. Changing the price type later does not update rows already
                // listed; it takes effect on the next search.
                foreach (DataGridViewRow row in dgSearchProducts.Rows)
                {
                    DataRowView drv = (DataRowView)row.DataBoundItem;

                    decimal price = 0;

                    switch (cmbPriceType.Text)
                    {
                        case "Retail":
                            // A DBNull price makes Convert.ToDecimal throw an exception, which is
                            // caught below and shown as a message.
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

                // The list shows only when there are results, and it is brought to the front
                // because it overlaps the quotation grid.
                dgSearchProducts.Visible = dt.Rows.Count > 0;
                if (dgSearchProducts.Visible) { dgSearchProducts.BringToFront(); }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Down moves from the box into the result list. Enter first tries an exact barcode match
        /// and otherwise moves into the list, where a second Enter adds the highlighted product.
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
                // Suppressing the key press stops the text box from handling the arrow key itself.
                e.SuppressKeyPress = true;
            }

            if (e.KeyCode == Keys.Enter)
            {
                string barcode = txtSearchProduct.Text.Trim();

                if (barcode != "")
                {
                    // A scanner that types a barcode and then presses Enter adds the product
                    // straight away. If the code matches no barcode, the text is treated as a name
                    // search instead.
                    bool found = AddProductByBarcode(barcode);

                    if (!found)
                    {
                        if (dgSearchProducts.Visible && dgSearchProducts.Rows.Count > 0)
                        {
                            dgSearchProducts.Focus();
                            dgSearchProducts.CurrentCell = dgSearchProducts.Rows[0].Cells["SearchProductName"];
                        }
                        else
                        {
                            // This appears only when neither a barcode match nor any search result
                            // exists.
                            MessageBox.Show(AppLanguage.T("Product not found."));
                        }
                    }
                }

                e.SuppressKeyPress = true;
            }
        }

        // ============================================
        // Search box focus handling
        // Enter must not save the quotation while searching
        // ============================================

        private void txtSearchProduct_Enter(object sender, EventArgs e)
        {
            this.AcceptButton = null;
        }

        private void txtSearchProduct_Leave(object sender, EventArgs e)
        {
            // Once focus leaves the search box, Enter clicks Save again. That has no effect while
            // ApplyReadOnlyState keeps Save disabled.
            this.AcceptButton = btnSave;
        }

        /// <summary>
        /// Looks up an exact barcode match. A match either raises the quantity of an existing line
        /// or adds a new line. It returns false only when no product has that barcode.
        /// </summary>
        private bool AddProductByBarcode(string barcode)
        {
            SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());

            try
            {
                con.Open();

                // The LEFT JOIN keeps products that have no unit, and ISNULL turns their unit name
                // into an empty string.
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
                // The barcode is passed as a parameter, so any quotes in the scanned text stay
                // part of the value.
                cmd.Parameters.AddWithValue("@Barcode", barcode);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);

                // If several products shared a barcode, only the first returned row would be used.
                if (dt.Rows.Count == 0)
                    return false;

                DataRow r = dt.Rows[0];
                int productId = Convert.ToInt32(r["ProductId"]);

                // The same product is never listed twice. Scanning it again adds 1 to the existing
                // line: a line with quantity 2 becomes 3 and is recalculated.
                foreach (DataGridViewRow row in dgQuotation.Rows)
                {
                    if (Convert.ToInt32(row.Cells["ProductId"].Value) == productId)
                    {
                        decimal qty = Convert.ToDecimal(row.Cells["Quantity"].Value);
                        row.Cells["Quantity"].Value = qty + 1;

                        CalculateRow(row);
                        UpdateTotals();

                        txtSearchProduct.Clear();
                        txtSearchProduct.Focus();
                        return true;
                    }
                }

                decimal price = 0;

                switch (cmbPriceType.Text)
                {
                    case "Retail":
                        price = Convert.ToDecimal(r["RetailPrice"]);
                        break;

                    case "Wholesale":
                        price = Convert.ToDecimal(r["WholesalePrice"]);
                        break;

                    case "MRP":
                        price = Convert.ToDecimal(r["MRP"]);
                        break;
                }

                AddProductRow(
                    r["ProductId"],
                    r["Barcode"],
                    r["ProductName"],
                    r["UnitName"],
                    r["CurrentStock"],
                    price,
                    r["GSTPercentage"],
                    r["PriceIncludesGST"]
                );

                txtSearchProduct.Clear();
                txtSearchProduct.Focus();

                return true;
            }
            catch (Exception ex)
            {
                // After an error the method still returns true, so the caller shows neither the
                // result list nor the "not found" message; the error text is the only feedback.
                MessageBox.Show(ex.Message);
                return true;
            }
            finally
            {
                // The finally block closes the connection on every path, including the early
                // return when nothing is found.
                con.Close();
            }
        }

        /// <summary>
        /// Enter adds the highlighted result, and Escape hides the list and returns focus to the
        /// search box.
        /// </summary>
        private void dgSearchProducts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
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

        private void dgSearchProducts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was clicked, so nothing is added.
            if (e.RowIndex < 0)
                return;

            AddSelectedProductToGrid();
        }

        /// <summary>
        /// Adds the highlighted search result, with the same merge rule as barcode entry: an
        /// existing line for the product gets one more unit instead of a second line.
        /// </summary>
        private void AddSelectedProductToGrid()
        {
            if (dgSearchProducts.CurrentRow == null)
                return;

            DataGridViewRow selectedRow = dgSearchProducts.CurrentRow;

            int productId = Convert.ToInt32(selectedRow.Cells["SearchProductId"].Value);

            foreach (DataGridViewRow row in dgQuotation.Rows)
            {
                if (Convert.ToInt32(row.Cells["ProductId"].Value) == productId)
                {
                    decimal qty = Convert.ToDecimal(row.Cells["Quantity"].Value);
                    row.Cells["Quantity"].Value = qty + 1;

                    CalculateRow(row);
                    UpdateTotals();

                    dgSearchProducts.Visible = false;
                    txtSearchProduct.Clear();
                    txtSearchProduct.Focus();

                    return;
                }
            }

            // The price comes from the search grid's Price cell, so it reflects the price type
            // that was selected when the search ran.
            AddProductRow(
                selectedRow.Cells["SearchProductId"].Value,
                selectedRow.Cells["SearchBarcode"].Value,
                selectedRow.Cells["SearchProductName"].Value,
                selectedRow.Cells["UnitName"].Value,
                selectedRow.Cells["CurrentStock"].Value,
                selectedRow.Cells["Price"].Value,
                selectedRow.Cells["GSTPercentage"].Value,
                selectedRow.Cells["SearchPriceIncludesGST"].Value
            );

            dgSearchProducts.Visible = false;
            txtSearchProduct.Clear();
            txtSearchProduct.Focus();
        }

        /// <summary>
        /// Appends one quotation line with a quantity of 1, then calculates it and refreshes the
        /// totals.
        /// </summary>
        private void AddProductRow(
            object productId,
            object barcode,
            object productName,
            object unitName,
            object stock,
            object price,
            object gstPercent,
            object priceIncludesGST)
        {
            // Values follow the grid column order. QuotationDetailId is 0, which marks a line that
            // is not yet saved. Amount starts at 0, and CalculateRow fills it in. The delete
            // column takes its "X" from the column text.
            dgQuotation.Rows.Add(
                0,
                productId,
                barcode,
                productName,
                unitName,
                stock,
                1,
                price,
                priceIncludesGST,
                gstPercent,
                0
            );

            // The new row is always last, because AllowUserToAddRows is off and the grid has no
            // placeholder row at the end.
            CalculateRow(dgQuotation.Rows[dgQuotation.Rows.Count - 1]);
            UpdateTotals();
        }

        // ============================================
        // GST Calculation
        // ============================================

        private void CalculateRow(DataGridViewRow row)
        {
            decimal qty = Convert.ToDecimal(row.Cells["Quantity"].Value);
            decimal price = Convert.ToDecimal(row.Cells["SalePrice"].Value);

            // A negative price is reported to the user and set to 0. Numeric_KeyPress already
            // blocks typing a minus sign.
            if (price < 0)
            {
                MessageBox.Show(AppLanguage.T("Price cannot be negative."), AppLanguage.T("Invalid Price"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                price = 0;
                row.Cells["SalePrice"].Value = price;
            }

            decimal gstPercent = Convert.ToDecimal(row.Cells["GST"].Value);
            bool includesGST = Convert.ToBoolean(row.Cells["PriceIncludesGST"].Value);

            // A zero or negative quantity becomes 1, so an emptied quantity cell turns back into 1
            // instead of a zero line.
            if (qty <= 0)
            {
                qty = 1;
                row.Cells["Quantity"].Value = qty;
            }

            decimal baseAmount;
            decimal gstAmount;
            decimal total;

            if (includesGST)
            {
                // For a GST-inclusive price the tax is taken out of the total. Example: quantity
                // 2, price 118, GST 18 gives total 236, base 236 / 1.18 = 200, and GST 36.
                total = qty * price;
                baseAmount = total / (1 + (gstPercent / 100));
                gstAmount = total - baseAmount;
            }
            else
            {
                // For a GST-exclusive price the tax is added on top. Example: quantity 2, price
                // 100, GST 18 gives base 200, GST 36, and total 236.
                baseAmount = qty * price;
                gstAmount = (baseAmount * gstPercent) / 100;
                total = baseAmount + gstAmount;
            }

            // Each cell now holds a rounded string, so a price such as 10.456 is stored as
            // "10.46", and that rounded value is what later totals and saves use.
            row.Cells["Amount"].Value = total.ToString("0.##");
            row.Cells["Quantity"].Value = qty.ToString("0.##");
            row.Cells["SalePrice"].Value = price.ToString("0.##");
        }

        /// <summary>
        /// Rebuilds all four total fields from every row's quantity, price, GST and GST flag,
        /// ignoring the Amount column. Rows loaded from the database without CalculateRow are
        /// therefore still counted correctly.
        /// </summary>
        private void UpdateTotals()
        {
            BasicTotal = 0;
            TotalGST = 0;
            TotalAmount = 0;
            GrandTotal = 0;

            foreach (DataGridViewRow row in dgQuotation.Rows)
            {
                if (row.IsNewRow)
                    continue;

                decimal qty = 0;
                decimal price = 0;
                decimal gst = 0;

                // TryParse leaves 0 for text that does not parse, so a bad cell adds nothing to
                // the totals instead of throwing an exception.
                decimal.TryParse(Convert.ToString(row.Cells["Quantity"].Value), out qty);
                decimal.TryParse(Convert.ToString(row.Cells["SalePrice"].Value), out price);
                decimal.TryParse(Convert.ToString(row.Cells["GST"].Value), out gst);

                bool includesGST = false;
                // The flag is read from its text form. "True" and "False" parse as expected, and
                // any other text counts as exclusive pricing.
                bool.TryParse(Convert.ToString(row.Cells["PriceIncludesGST"].Value), out includesGST);

                decimal total;
                decimal gstAmount;
                decimal baseAmount;

                if (includesGST)
                {
                    total = qty * price;
                    baseAmount = total / (1 + (gst / 100));
                    gstAmount = total - baseAmount;
                }
                else
                {
                    baseAmount = qty * price;
                    gstAmount = (baseAmount * gst) / 100;
                    total = baseAmount + gstAmount;
                }

                BasicTotal += baseAmount;
                TotalGST += gstAmount;
                TotalAmount += total;
            }

            decimal discount = 0;
            // A blank or non-numeric discount counts as 0.
            decimal.TryParse(txtDiscount.Text, out discount);

            GrandTotal = TotalAmount - discount;

            // A discount larger than the total is limited at zero. Example: total 236 with
            // discount 300 gives -64, which becomes 0.
            if (GrandTotal < 0)
                GrandTotal = 0;

            // N2 formatting with a rupee sign shows, for example, 1234.5 as "₹1,234.50" in
            // cultures that group thousands with commas.
            lblBasicTotal.Text = "₹" + BasicTotal.ToString("N2");
            lblGSTTotal.Text = "₹" + TotalGST.ToString("N2");
            lblGrandTotal.Text = "₹" + GrandTotal.ToString("N2");
        }

        private void txtDiscount_TextChanged(object sender, EventArgs e)
        {
            UpdateTotals();
        }

        /// <summary>
        /// Runs after the user finishes editing a cell. In practice that is Quantity or SalePrice,
        /// since the other data columns are read-only.
        /// </summary>
        private void dgQuotation_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            CalculateRow(dgQuotation.Rows[e.RowIndex]);
            UpdateTotals();
        }

        private void dgQuotation_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Only the delete button column removes lines. Clicks on any other cell are ignored.
            if (dgQuotation.Columns[e.ColumnIndex].Name != "colDelete")
                return;

            DialogResult result = MessageBox.Show(
                AppLanguage.T("Are you sure you want to remove this product?"),
                AppLanguage.T("Confirm"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question
            );

            if (result == DialogResult.Yes)
            {
                // A removed line that was already stored keeps its id in
                // originalQuotationDetailIds, which is sent to UpdateQuotation together with the
                // lines that remain.
                dgQuotation.Rows.RemoveAt(e.RowIndex);
                UpdateTotals();
                txtSearchProduct.Focus();
            }
        }

        /// <summary>
        /// Draws some cells by hand. The GST flag appears as Yes or No instead of True or False.
        /// Quantity and price appear inside an inset grey box so they look editable.
        /// </summary>
        private void dgQuotation_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            string colName = dgQuotation.Columns[e.ColumnIndex].Name;

            if (colName == "PriceIncludesGST")
            {
                // Painting the background with the selection flag keeps the row highlight, and
                // setting Handled stops the default text from being drawn on top.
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
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

                e.Handled = true;
                return;
            }

            if (colName != "Quantity" && colName != "SalePrice")
                return;

            e.PaintBackground(e.CellBounds, true);

            // The box is inset 3 pixels on every side, so a 60 × 42 cell gets a 54 × 36 outline.
            Rectangle rect = new Rectangle(
                e.CellBounds.X + 3,
                e.CellBounds.Y + 3,
                e.CellBounds.Width - 6,
                e.CellBounds.Height - 6);

            using (Pen pen = new Pen(Color.Gray))
            {
                e.Graphics.DrawRectangle(pen, rect);
            }

            string value = Convert.ToString(e.Value);
            decimal formattedValue;

            // Parsable values are shown without trailing zeros; for example, "2.50" is drawn as
            // "2.5". Text that does not parse is drawn as it is.
            if (decimal.TryParse(value, out formattedValue))
            {
                value = formattedValue.ToString("0.##");
            }

            TextRenderer.DrawText(
                e.Graphics,
                value,
                e.CellStyle.Font,
                rect,
                Color.Black,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);

            e.Handled = true;
        }

        /// <summary>
        /// Shows the search list's GST flag as Yes or No. All other columns use the default
        /// painting.
        /// </summary>
        private void dgSearchProducts_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            string colName = dgSearchProducts.Columns[e.ColumnIndex].Name;

            if (colName == "SearchPriceIncludesGST")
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
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

                e.Handled = true;
            }
        }

        /// <summary>
        /// The grid reuses one TextBox for editing. Removing the handler before adding it keeps
        /// exactly one Numeric_KeyPress attached, however many cells are edited.
        /// </summary>
        private void dgQuotation_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgQuotation.CurrentCell == null)
                return;

            string colName = dgQuotation.Columns[dgQuotation.CurrentCell.ColumnIndex].Name;

            if (colName == "Quantity" || colName == "SalePrice")
            {
                TextBox txt = e.Control as TextBox;

                if (txt != null)
                {
                    txt.KeyPress -= Numeric_KeyPress;
                    txt.KeyPress += Numeric_KeyPress;
                    // Selecting the existing value lets a new number replace it as it is typed.
                    txt.SelectAll();
                }
            }
        }

        /// <summary>
        /// Lets through control keys such as Backspace, digits, and a single decimal point. Any
        /// other character, including a minus sign or a second point, is discarded.
        /// </summary>
        private void Numeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txt = sender as TextBox;

            if (char.IsControl(e.KeyChar))
                return;

            if (e.KeyChar == '.')
            {
                if (txt.Text.Contains("."))
                    e.Handled = true;
            }
            else if (!char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        // ============================================
        // Edit Load
        // ============================================

        private void LoadQuotationMaster()
        {
            DataTable dt = QuotationRepository.LoadQuotationMaster(QuotationId);

            if (dt.Rows.Count == 0)
                return;

            DataRow r = dt.Rows[0];

            cmbCustomer.SelectedValue = Convert.ToInt32(r["CustomerId"]);
            dtQuotationDate.Value = Convert.ToDateTime(r["QuotationDate"]);

            // A missing validity date leaves the default of today plus seven days that was set on
            // load.
            if (r["ValidUntil"] != DBNull.Value)
            {
                dtValidUntil.Value = Convert.ToDateTime(r["ValidUntil"]);
            }

            // Setting the discount text fires txtDiscount_TextChanged before any detail rows are
            // loaded. The load handler runs UpdateTotals again once the rows are in.
            txtDiscount.Text = Convert.ToDecimal(r["Discount"]).ToString("0.##");
            txtRemark.Text = r["Remark"] == DBNull.Value ? "" : r["Remark"].ToString();

            lblQuotationNo.Text = r["QuotationNo"] == DBNull.Value ? "" : r["QuotationNo"].ToString();

            // A stored ConvertedSaleId means a sale already exists for this quotation, which makes
            // the form read-only and hides Convert to Sale.
            isAlreadyConverted = (r["ConvertedSaleId"] != DBNull.Value);
        }

        /// <summary>
        /// Appends the stored lines to the grid and rebuilds the list of their ids. Callers clear
        /// the grid first when reloading, so lines are not duplicated.
        /// </summary>
        private void LoadQuotationDetailsGrid()
        {
            DataTable dt = QuotationRepository.LoadQuotationDetails(QuotationId);

            originalQuotationDetailIds.Clear();

            foreach (DataRow d in dt.Rows)
            {
                // Amount comes from the stored TotalAmount, and CalculateRow is not run here.
                // Quantity and price keep their raw stored values until edited; cell painting
                // shows them formatted.
                dgQuotation.Rows.Add(
                    d["QuotationDetailId"],
                    d["ProductId"],
                    d["Barcode"],
                    d["ProductName"],
                    d["UnitName"],
                    d["CurrentStock"],
                    d["Quantity"],
                    d["SalePrice"],
                    d["PriceIncludesGST"],
                    d["GSTPercent"],
                    d["TotalAmount"]
                );

                // This list is the baseline for an update. An id present here but missing from the
                // grid's lines on save belongs to a line the user removed.
                originalQuotationDetailIds.Add(Convert.ToInt32(d["QuotationDetailId"]));
            }
        }

        // ============================================
        // Save & Print
        // ============================================

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveQuotation(false);
        }

        private void btnSavePrint_Click(object sender, EventArgs e)
        {
            SaveQuotation(true);
        }

        /// <summary>
        /// Blocks saving without a selected customer or at least one line. Text typed into the
        /// customer box that matches no list item leaves SelectedValue null.
        /// </summary>
        private bool ValidateBeforeSave()
        {
            if (cmbCustomer.SelectedValue == null)
            {
                MessageBox.Show(AppLanguage.T("Please select a customer."));
                return false;
            }

            if (dgQuotation.Rows.Count == 0)
            {
                MessageBox.Show(AppLanguage.T("Please add at least one product."));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the grid as a new quotation or as an update, then reloads the stored lines. It
        /// returns false on a validation failure or an error, which btnConvertToSale_Click uses to
        /// stop before creating a sale.
        /// </summary>
        private bool SaveQuotation(bool printAfterSave)
        {
            if (!ValidateBeforeSave())
                return false;

            try
            {
                // Collect the current line items (same logic for both new and edit).
                List<QuotationLineItem> lineItems = new List<QuotationLineItem>();

                foreach (DataGridViewRow gridRow in dgQuotation.Rows)
                {
                    if (gridRow.IsNewRow)
                        continue;

                    QuotationLineItem lineItem = new QuotationLineItem();

                    // New lines carry QuotationDetailId 0, and loaded lines carry their stored id,
                    // so each line can be told apart as new or existing.
                    lineItem.QuotationDetailId = Convert.ToInt32(gridRow.Cells["QuotationDetailId"].Value);
                    lineItem.ProductId = Convert.ToInt32(gridRow.Cells["ProductId"].Value);
                    // Convert.ToDecimal reads the "0.##" strings that CalculateRow wrote back,
                    // using the current culture.
                    lineItem.Quantity = Convert.ToDecimal(gridRow.Cells["Quantity"].Value);
                    lineItem.SalePrice = Convert.ToDecimal(gridRow.Cells["SalePrice"].Value);
                    lineItem.GstPercent = Convert.ToDecimal(gridRow.Cells["GST"].Value);
                    lineItem.PriceIncludesGST = Convert.ToBoolean(gridRow.Cells["PriceIncludesGST"].Value);

                    lineItems.Add(lineItem);
                }

                decimal discount = 0;
                decimal.TryParse(txtDiscount.Text, out discount);

                if (!IsEdit)
                {
                    QuotationData data = new QuotationData();
                    data.CustomerId = Convert.ToInt32(cmbCustomer.SelectedValue);
                    data.QuotationDate = dtQuotationDate.Value.Date;
                    data.ValidUntil = dtValidUntil.Value.Date;
                    // The totals are the field values from the most recent UpdateTotals, not a
                    // fresh calculation.
                    data.BasicAmount = BasicTotal;
                    data.GstAmount = TotalGST;
                    data.TotalAmount = TotalAmount;
                    data.Discount = discount;
                    data.NetAmount = GrandTotal;
                    data.Remark = txtRemark.Text;
                    data.LineItems = lineItems;

                    QuotationSaveResult result = QuotationRepository.SaveQuotation(data);

                    // From here on, the form acts as an edit of the quotation just created, so a
                    // second save updates it instead of adding another.
                    QuotationId = result.QuotationId;
                    IsEdit = true;

                    lblQuotationNo.Text = result.QuotationNo;
                    header.Text = AppLanguage.T("Edit Quotation");
                    btnConvertToSale.Visible = true;

                    // Reloading gives each line the id it was stored under and resets
                    // originalQuotationDetailIds to match what is now saved.
                    dgQuotation.Rows.Clear();
                    LoadQuotationDetailsGrid();

                    MessageBox.Show(AppLanguage.T("Quotation saved successfully."), AppLanguage.T("Quotation"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    UpdateQuotationData data = new UpdateQuotationData();
                    data.QuotationId = QuotationId;
                    data.CustomerId = Convert.ToInt32(cmbCustomer.SelectedValue);
                    data.QuotationDate = dtQuotationDate.Value.Date;
                    data.ValidUntil = dtValidUntil.Value.Date;
                    data.BasicAmount = BasicTotal;
                    data.GstAmount = TotalGST;
                    data.TotalAmount = TotalAmount;
                    data.Discount = discount;
                    data.NetAmount = GrandTotal;
                    data.Remark = txtRemark.Text;
                    data.LineItems = lineItems;
                    data.OriginalQuotationDetailIds = originalQuotationDetailIds;

                    QuotationRepository.UpdateQuotation(data);

                    // After an update, the grid is reloaded so removed lines are gone from the
                    // baseline and new lines carry their stored ids.
                    dgQuotation.Rows.Clear();
                    LoadQuotationDetailsGrid();

                    MessageBox.Show(AppLanguage.T("Quotation updated successfully."), AppLanguage.T("Quotation"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Totals are recalculated from the reloaded rows before any printing, so the
                // printout uses the stored figures.
                UpdateTotals();

                if (printAfterSave)
                {
                    PrintQuotation();
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Prints the quotation as currently shown. The grid itself and the total fields are passed
        /// to the printer.
        /// </summary>
        private void PrintQuotation()
        {
            try
            {
                DataTable shopDt = LoadShopDetails();

                // The discount is parsed again here with Convert.ToDecimal, so non-numeric text
                // throws and ends in the Print Failed message below. Blank text counts as 0.
                QuotationA4Print printer = new QuotationA4Print(
                    shopDt,
                    lblQuotationNo.Text,
                    dtQuotationDate.Value,
                    dtValidUntil.Value,
                    cmbCustomer.Text,
                    dgQuotation,
                    BasicTotal,
                    TotalGST,
                    Convert.ToDecimal(string.IsNullOrWhiteSpace(txtDiscount.Text) ? "0" : txtDiscount.Text),
                    GrandTotal
                );

                printer.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    AppLanguage.T("Could not print the quotation.") + "\r\n\r\n" + ex.Message,
                    AppLanguage.T("Print Failed"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Returns the shop row with the lowest ShopId, or an empty table if there is none. There
        /// is no catch block, so query errors reach the caller's handler.
        /// </summary>
        private DataTable LoadShopDetails()
        {
            SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
            DataTable dt = new DataTable();

            try
            {
                con.Open();

                string query = "SELECT TOP 1 * FROM ShopDetails ORDER BY ShopId";

                SqlDataAdapter da = new SqlDataAdapter(query, con);
                da.Fill(dt);
            }
            finally
            {
                // The connection is closed even when the query throws an exception.
                con.Close();
            }

            return dt;
        }

        // -------------------------------------------------------------
        // Electronics: pick the actual IMEI(s) for quotation lines that belong to a
        // serial-tracked product. Lines with a fractional quantity, an untracked
        // product or too few available serials are left untagged.
        // Returns false when the user cancels a pick.
        // -------------------------------------------------------------
        private bool CollectElectronicsQuotationSerials()
        {
            using GrayEffectForm grayEffectForm = new GrayEffectForm();
            grayEffectForm.Opacity = 0;
            grayEffectForm.Show();
            for (int i = 0; i < 10; i++)
            {
                grayEffectForm.Opacity = Convert.ToDouble("0." + i.ToString(), CultureInfo.InvariantCulture);
            }

            bool completed = true;

            foreach (DataGridViewRow row in dgQuotation.Rows)
            {
                if (row.IsNewRow) continue;

                // Results are stored on each row's Tag as a SaleSerialSelection.
                // btnConvertToSale_Click reads that Tag when building sale lines.
                decimal qty = Convert.ToDecimal(row.Cells["Quantity"].Value);

                // only whole-number quantities can be picked as IMEI rows
                if (qty <= 0 || qty != Math.Floor(qty))
                {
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

                System.Data.DataTable available = SaleRepository.GetAvailableSerials(productId);

                // Example: a quantity of 3 with only 2 available serials leaves the row untagged,
                // with no picker shown.
                if (available.Rows.Count < qtyInt)
                {
                    row.Tag = null;
                    continue;
                }

                // Keep an already-picked selection when the quantity is unchanged
                SaleSerialSelection existing = row.Tag as SaleSerialSelection;
                if (existing != null && existing.SerialIds.Count == qtyInt)
                    continue;

                string productName = row.Cells["ProductName"].Value.ToString();

                // When the quantity changed, the previous picks are passed in as a starting
                // selection.
                PickSaleSerials picker = new PickSaleSerials(productName, qtyInt, available, existing != null ? existing.SerialIds : null);
                DialogResult r;
                using (picker)
                    r = picker.ShowDialog();

                // Cancelling a picker stops the loop at once. Rows after it keep whatever Tag they
                // already had, and the caller abandons the conversion.
                if (r != DialogResult.OK)
                {
                    completed = false;
                    break;
                }

                row.Tag = new SaleSerialSelection(picker.SelectedSerialIds, picker.SelectedImeis);
            }

            grayEffectForm.Hide();

            return completed;
        }

        /// <summary>
        /// Checks stock, confirms with the user, saves the quotation, optionally collects serial
        /// numbers, then creates a sale from the grid, marks the quotation as converted, and opens
        /// the new sale.
        /// </summary>
        private void btnConvertToSale_Click(object sender, EventArgs e)
        {
            if (dgQuotation.Rows.Count == 0)
            {
                MessageBox.Show(AppLanguage.T("Please add at least one product."));
                return;
            }

            StringBuilder shortages = new StringBuilder();

            foreach (DataGridViewRow row in dgQuotation.Rows)
            {
                if (row.IsNewRow)
                    continue;

                int productId = Convert.ToInt32(row.Cells["ProductId"].Value);
                decimal qty = Convert.ToDecimal(row.Cells["Quantity"].Value);
                // Each line is checked against current stock on its own. Example: a line needing 5
                // with 3 in stock adds "• Name  -  Required: 5,  Available: 3" to the shortage
                // list.
                decimal available = SaleRepository.GetCurrentStock(productId);

                if (qty > available)
                {
                    shortages.AppendLine("• " + row.Cells["ProductName"].Value +
                        "  -  " + AppLanguage.T("Required") + ": " + qty.ToString("0.##") +
                        ",  " + AppLanguage.T("Available") + ": " + available.ToString("0.##"));
                }
            }

            // Any shortage stops the conversion before anything is saved or created.
            if (shortages.Length > 0)
            {
                MessageBox.Show(
                    AppLanguage.T("Not enough stock to convert this quotation into a Sale.") +
                    "\n\n" + shortages.ToString() + "\n" +
                    AppLanguage.T("Add stock first, or reduce the quantity."),
                    AppLanguage.T("Stock"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            DialogResult result = MessageBox.Show(
                AppLanguage.T("Convert this quotation into a Sale?\n\nStock will be reduced once the Sale is created."),
                AppLanguage.T("Convert to Sale"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
                return;

            // The sale is made from the quotation as stored: changes in the grid are saved first.
            if (!SaveQuotation(false))
                return;

            // Only the Electronics shop vertical picks serial numbers. Other verticals go straight
            // to building the sale.
            if (ShopVertical.Current == "Electronics")
            {
                // Pick the actual IMEIs up front so the Sale's lines carry their SerialIds.
                if (!CollectElectronicsQuotationSerials()) return;
            }

            try
            {
                // Build the Sale data mirroring the quotation
                SaleData saleData = new SaleData();
                // The sale is dated today, not on the quotation date. The totals are the fields
                // refreshed by the save just above.
                saleData.CustomerId = Convert.ToInt32(cmbCustomer.SelectedValue);
                saleData.SaleDate = DateTime.Today;
                saleData.BasicAmount = BasicTotal;
                saleData.GstAmount = TotalGST;
                saleData.TotalAmount = TotalAmount;
                saleData.ExtraCharges = 0;
                decimal discount = 0;
                decimal.TryParse(txtDiscount.Text, out discount);
                saleData.Discount = discount;
                saleData.NetAmount = GrandTotal;
                // The sale starts as cash with nothing paid, so the balance equals the full net
                // amount.
                saleData.PaymentMode = "Cash";
                saleData.PaidAmount = 0;
                saleData.BalanceAmount = GrandTotal;
                saleData.Remark = AppLanguage.T("Converted from Quotation") + " " + lblQuotationNo.Text;

                foreach (DataGridViewRow row in dgQuotation.Rows)
                {
                    if (row.IsNewRow)
                        continue;

                    SaleLineItem lineItem = new SaleLineItem();

                    lineItem.ProductId = Convert.ToInt32(row.Cells["ProductId"].Value);
                    lineItem.Quantity = Convert.ToDecimal(row.Cells["Quantity"].Value);
                    lineItem.SalePrice = Convert.ToDecimal(row.Cells["SalePrice"].Value);
                    lineItem.GstPercent = Convert.ToDecimal(row.Cells["GST"].Value);
                    lineItem.PriceIncludesGST = Convert.ToBoolean(row.Cells["PriceIncludesGST"].Value);

                    SaleSerialSelection picked = row.Tag as SaleSerialSelection;
                    // Only rows that got a selection during serial picking carry SerialIds. Other
                    // lines are sent without any.
                    if (picked != null) lineItem.SerialIds = picked.SerialIds;

                    saleData.LineItems.Add(lineItem);
                }

                SaleSaveResult saleResult = SaleRepository.SaveSale(saleData);
                // The quotation is linked to the new sale, so later loads see ConvertedSaleId and
                // open it read-only.
                QuotationRepository.MarkConverted(QuotationId, saleResult.SaleId);

                MessageBox.Show(
                    string.Format(AppLanguage.T("Sale created successfully.\n\nInvoice No: {0}"), saleResult.InvoiceNo),
                    AppLanguage.T("Convert to Sale"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // Opens the new sale in edit mode as a modal dialog. This form closes when that
                // dialog returns.
                using (addEditSale frm = new addEditSale())
                {
                    frm.IsEdit = true;
                    frm.SaleId = saleResult.SaleId;
                    frm.ShowDialog();
                }

                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Hidden column holding each line's stored id, with 0 for lines added since the last save.
        /// SaveQuotation sends it with every line.
        /// </summary>
        private DataGridViewTextBoxColumn QuotationDetailId;
        private DataGridViewTextBoxColumn ProductId;
        private DataGridViewTextBoxColumn Barcode;
        private DataGridViewTextBoxColumn ProductName;
        private DataGridViewTextBoxColumn Unit;
        private DataGridViewTextBoxColumn Stock;
        private DataGridViewTextBoxColumn Quantity;
        private DataGridViewTextBoxColumn SalePrice;
        private DataGridViewTextBoxColumn PriceIncludesGST;
        private DataGridViewTextBoxColumn GST;
        private DataGridViewTextBoxColumn Amount;
        /// <summary>
        /// Button column whose clicks dgQuotation_CellContentClick handles. Its cells show the
        /// column text "X".
        /// </summary>
        private DataGridViewButtonColumn colDelete;
        private Panel panel1;
        private Button btnClose;
        private Label header;
        private Label label34;
        private Label label5;
        public ComboBox cmbCustomer;
        private Button btnAddCustomer;
        private Label labelQuotationNoCaption;
        private Label lblQuotationNo;
        private Label label2;
        public DateTimePicker dtQuotationDate;
        private Label labelValidUntil;
        public DateTimePicker dtValidUntil;
        private Label label3;
        public ComboBox cmbPriceType;
        private Label label4;
        public TextBox txtSearchProduct;
        public DataGridView dgQuotation;
        private Panel pnlSummary;
        private Label lblCardSummary;
        private Label labelBasic;
        public Label lblBasicTotal;
        private Label labelGST;
        public Label lblGSTTotal;
        private Label labelDiscount;
        public TextBox txtDiscount;
        private Label labelGrand;
        public Label lblGrandTotal;
        private Label labelRemark;
        public TextBox txtRemark;
        public Button btnSave;
        public Button btnSavePrint;
        public Button btnConvertToSale;
        /// <summary>
        /// Result list for product search. It sits on top of the quotation grid and is shown only
        /// while there are results.
        /// </summary>
        public DataGridView dgSearchProducts;
        private DataGridViewTextBoxColumn SearchProductId;
        private DataGridViewTextBoxColumn SearchBarcode;
        private DataGridViewTextBoxColumn SearchProductName;
        private DataGridViewTextBoxColumn CurrentStock;
        private DataGridViewTextBoxColumn UnitName;
        private DataGridViewTextBoxColumn SearchMRP;
        /// <summary>
        /// The only search column with no DataPropertyName. LoadSearchProductsGrid fills it from
        /// the selected price type.
        /// </summary>
        private DataGridViewTextBoxColumn Price;
        private DataGridViewTextBoxColumn GSTPercentage;
        private DataGridViewTextBoxColumn SearchPriceIncludesGST;

        /// <summary>
        /// Releases the designer component container when the form is disposed, then runs the base
        /// Form clean-up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control and wires the event handlers used above. The order of
        /// dgQuotation's AddRange call defines the positions that the Rows.Add calls depend on.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            this.QuotationDetailId = new DataGridViewTextBoxColumn();
            this.ProductId = new DataGridViewTextBoxColumn();
            this.Barcode = new DataGridViewTextBoxColumn();
            this.ProductName = new DataGridViewTextBoxColumn();
            this.Unit = new DataGridViewTextBoxColumn();
            this.Stock = new DataGridViewTextBoxColumn();
            this.Quantity = new DataGridViewTextBoxColumn();
            this.SalePrice = new DataGridViewTextBoxColumn();
            this.PriceIncludesGST = new DataGridViewTextBoxColumn();
            this.GST = new DataGridViewTextBoxColumn();
            this.Amount = new DataGridViewTextBoxColumn();
            this.colDelete = new DataGridViewButtonColumn();
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.btnAddCustomer = new Button();
            this.label34 = new Label();
            this.label5 = new Label();
            this.cmbCustomer = new ComboBox();
            this.labelQuotationNoCaption = new Label();
            this.lblQuotationNo = new Label();
            this.label2 = new Label();
            this.dtQuotationDate = new DateTimePicker();
            this.labelValidUntil = new Label();
            this.dtValidUntil = new DateTimePicker();
            this.label3 = new Label();
            this.cmbPriceType = new ComboBox();
            this.label4 = new Label();
            this.txtSearchProduct = new TextBox();
            this.dgQuotation = new DataGridView();
            this.pnlSummary = new Panel();
            this.btnConvertToSale = new Button();
            this.btnSavePrint = new Button();
            this.btnSave = new Button();
            this.txtRemark = new TextBox();
            this.labelRemark = new Label();
            this.lblGrandTotal = new Label();
            this.labelGrand = new Label();
            this.txtDiscount = new TextBox();
            this.labelDiscount = new Label();
            this.lblGSTTotal = new Label();
            this.labelGST = new Label();
            this.lblBasicTotal = new Label();
            this.labelBasic = new Label();
            this.lblCardSummary = new Label();
            this.dgSearchProducts = new DataGridView();
            this.SearchProductId = new DataGridViewTextBoxColumn();
            this.SearchBarcode = new DataGridViewTextBoxColumn();
            this.SearchProductName = new DataGridViewTextBoxColumn();
            this.CurrentStock = new DataGridViewTextBoxColumn();
            this.UnitName = new DataGridViewTextBoxColumn();
            this.SearchMRP = new DataGridViewTextBoxColumn();
            this.Price = new DataGridViewTextBoxColumn();
            this.GSTPercentage = new DataGridViewTextBoxColumn();
            this.SearchPriceIncludesGST = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgQuotation)).BeginInit();
            this.pnlSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSearchProducts)).BeginInit();
            this.SuspendLayout();
            // 
            // QuotationDetailId
            // 
            this.QuotationDetailId.HeaderText = "QuotationDetailId";
            this.QuotationDetailId.Name = "QuotationDetailId";
            this.QuotationDetailId.ReadOnly = true;
            this.QuotationDetailId.Visible = false;
            // 
            // ProductId
            // 
            this.ProductId.HeaderText = "ProductId";
            this.ProductId.Name = "ProductId";
            this.ProductId.ReadOnly = true;
            this.ProductId.Visible = false;
            // 
            // Barcode
            // 
            this.Barcode.HeaderText = "Barcode";
            this.Barcode.Name = "Barcode";
            this.Barcode.ReadOnly = true;
            this.Barcode.Visible = false;
            // 
            // ProductName
            // 
            this.ProductName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ProductName.HeaderText = "Product";
            this.ProductName.Name = "ProductName";
            this.ProductName.ReadOnly = true;
            // 
            // Unit
            // 
            this.Unit.HeaderText = "Unit";
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            this.Unit.Width = 60;
            // 
            // Stock
            // 
            this.Stock.HeaderText = "Stock";
            this.Stock.Name = "Stock";
            this.Stock.ReadOnly = true;
            this.Stock.Width = 60;
            // 
            // Quantity
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "0.##";
            this.Quantity.DefaultCellStyle = dataGridViewCellStyle1;
            this.Quantity.HeaderText = "Qty";
            this.Quantity.Name = "Quantity";
            this.Quantity.Width = 60;
            // 
            // SalePrice
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "0.##";
            this.SalePrice.DefaultCellStyle = dataGridViewCellStyle2;
            this.SalePrice.HeaderText = "Price";
            this.SalePrice.Name = "SalePrice";
            this.SalePrice.Width = 80;
            // 
            // PriceIncludesGST
            // 
            this.PriceIncludesGST.HeaderText = "Includes GST";
            this.PriceIncludesGST.Name = "PriceIncludesGST";
            this.PriceIncludesGST.ReadOnly = true;
            this.PriceIncludesGST.Width = 80;
            // 
            // GST
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "0.##";
            this.GST.DefaultCellStyle = dataGridViewCellStyle3;
            this.GST.HeaderText = "GST (%)";
            this.GST.Name = "GST";
            this.GST.ReadOnly = true;
            this.GST.Width = 60;
            // 
            // Amount
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.##";
            this.Amount.DefaultCellStyle = dataGridViewCellStyle4;
            this.Amount.HeaderText = "Amount";
            this.Amount.Name = "Amount";
            this.Amount.ReadOnly = true;
            this.Amount.Width = 90;
            // 
            // colDelete
            // 
            this.colDelete.HeaderText = "";
            this.colDelete.Name = "colDelete";
            this.colDelete.Text = "X";
            this.colDelete.UseColumnTextForButtonValue = true;
            this.colDelete.Width = 40;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnAddCustomer);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1160, 54);
            this.panel1.TabIndex = 0;
            // 
            // header
            // 
            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 22F);
            this.header.ForeColor = Color.White;
            this.header.Location = new Point(20, 10);
            this.header.Name = "header";
            this.header.Size = new Size(180, 38);
            this.header.TabIndex = 0;
            this.header.Text = "New Quotation";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new Font("Microsoft Sans Serif", 12F);
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Image = global::stockManagement.Properties.Resources.delete1;
            this.btnClose.Location = new Point(1103, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(40, 36);
            this.btnClose.TabIndex = 20;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnAddCustomer
            // 
            this.btnAddCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAddCustomer.BackColor = Color.FromArgb(90, 98, 108);
            this.btnAddCustomer.Cursor = Cursors.Hand;
            this.btnAddCustomer.FlatAppearance.BorderSize = 0;
            this.btnAddCustomer.FlatAppearance.MouseDownBackColor = Color.FromArgb(70, 77, 86);
            this.btnAddCustomer.FlatAppearance.MouseOverBackColor = Color.FromArgb(80, 87, 96);
            this.btnAddCustomer.FlatStyle = FlatStyle.Flat;
            this.btnAddCustomer.Font = new Font("Calibri Light", 15F);
            this.btnAddCustomer.ForeColor = Color.White;
            this.btnAddCustomer.Image = global::stockManagement.Properties.Resources.add_person_white_24;
            this.btnAddCustomer.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAddCustomer.Location = new Point(927, 8);
            this.btnAddCustomer.Name = "btnAddCustomer";
            this.btnAddCustomer.Size = new Size(164, 35);
            this.btnAddCustomer.TabIndex = 2;
            this.btnAddCustomer.Text = "Add Customer";
            this.btnAddCustomer.TextAlign = ContentAlignment.MiddleRight;
            this.btnAddCustomer.UseVisualStyleBackColor = false;
            this.btnAddCustomer.Click += new EventHandler(this.btnAddCustomer_Click);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new Font("Calibri Light", 15F);
            this.label34.Location = new Point(24, 72);
            this.label34.Name = "label34";
            this.label34.Size = new Size(143, 24);
            this.label34.TabIndex = 1;
            this.label34.Text = "Select Customer";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri Light", 15F);
            this.label5.ForeColor = Color.Red;
            this.label5.Location = new Point(167, 72);
            this.label5.Name = "label5";
            this.label5.Size = new Size(20, 24);
            this.label5.TabIndex = 2;
            this.label5.Text = "*";
            // 
            // cmbCustomer
            // 
            this.cmbCustomer.Font = new Font("Calibri Light", 15F);
            this.cmbCustomer.FormattingEnabled = true;
            this.cmbCustomer.Location = new Point(180, 68);
            this.cmbCustomer.Name = "cmbCustomer";
            this.cmbCustomer.Size = new Size(431, 32);
            this.cmbCustomer.TabIndex = 1;
            // 
            // labelQuotationNoCaption
            // 
            this.labelQuotationNoCaption.AutoSize = true;
            this.labelQuotationNoCaption.Font = new Font("Calibri Light", 15F);
            this.labelQuotationNoCaption.Location = new Point(24, 122);
            this.labelQuotationNoCaption.Name = "labelQuotationNoCaption";
            this.labelQuotationNoCaption.Size = new Size(118, 24);
            this.labelQuotationNoCaption.TabIndex = 3;
            this.labelQuotationNoCaption.Text = "Quotation No";
            // 
            // lblQuotationNo
            // 
            this.lblQuotationNo.AutoSize = true;
            this.lblQuotationNo.Font = new Font("Calibri Light", 15F, FontStyle.Bold);
            this.lblQuotationNo.ForeColor = Color.FromArgb(255, 128, 0);
            this.lblQuotationNo.Location = new Point(179, 122);
            this.lblQuotationNo.Name = "lblQuotationNo";
            this.lblQuotationNo.Size = new Size(21, 24);
            this.lblQuotationNo.TabIndex = 4;
            this.lblQuotationNo.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri Light", 15F);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(23, 176);
            this.label2.Name = "label2";
            this.label2.Size = new Size(133, 24);
            this.label2.TabIndex = 5;
            this.label2.Text = "Quotation Date";
            // 
            // dtQuotationDate
            // 
            this.dtQuotationDate.CustomFormat = "dd/MM/yyyy";
            this.dtQuotationDate.Font = new Font("Calibri Light", 15F);
            this.dtQuotationDate.Format = DateTimePickerFormat.Custom;
            this.dtQuotationDate.Location = new Point(180, 172);
            this.dtQuotationDate.Name = "dtQuotationDate";
            this.dtQuotationDate.Size = new Size(150, 32);
            this.dtQuotationDate.TabIndex = 3;
            // 
            // labelValidUntil
            // 
            this.labelValidUntil.AutoSize = true;
            this.labelValidUntil.Font = new Font("Calibri Light", 15F);
            this.labelValidUntil.ForeColor = Color.Black;
            this.labelValidUntil.Location = new Point(351, 176);
            this.labelValidUntil.Name = "labelValidUntil";
            this.labelValidUntil.Size = new Size(90, 24);
            this.labelValidUntil.TabIndex = 7;
            this.labelValidUntil.Text = "Valid Until";
            // 
            // dtValidUntil
            // 
            this.dtValidUntil.CustomFormat = "dd/MM/yyyy";
            this.dtValidUntil.Font = new Font("Calibri Light", 15F);
            this.dtValidUntil.Format = DateTimePickerFormat.Custom;
            this.dtValidUntil.Location = new Point(461, 172);
            this.dtValidUntil.Name = "dtValidUntil";
            this.dtValidUntil.Size = new Size(150, 32);
            this.dtValidUntil.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri Light", 10F);
            this.label3.Location = new Point(577, 234);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 17);
            this.label3.TabIndex = 14;
            this.label3.Text = "Price Type";
            // 
            // cmbPriceType
            // 
            this.cmbPriceType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPriceType.Font = new Font("Calibri Light", 15F);
            this.cmbPriceType.FormattingEnabled = true;
            this.cmbPriceType.Location = new Point(580, 255);
            this.cmbPriceType.Name = "cmbPriceType";
            this.cmbPriceType.Size = new Size(140, 32);
            this.cmbPriceType.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri Light", 10F);
            this.label4.Location = new Point(24, 235);
            this.label4.Name = "label4";
            this.label4.Size = new Size(151, 17);
            this.label4.TabIndex = 9;
            this.label4.Text = "Search Product / Barcode";
            // 
            // txtSearchProduct
            // 
            this.txtSearchProduct.Font = new Font("Calibri Light", 15F);
            this.txtSearchProduct.Location = new Point(27, 255);
            this.txtSearchProduct.Name = "txtSearchProduct";
            this.txtSearchProduct.Size = new Size(527, 32);
            this.txtSearchProduct.TabIndex = 5;
            this.txtSearchProduct.TextChanged += new EventHandler(this.txtSearchProduct_TextChanged);
            this.txtSearchProduct.Enter += new EventHandler(this.txtSearchProduct_Enter);
            this.txtSearchProduct.KeyDown += new KeyEventHandler(this.txtSearchProduct_KeyDown);
            this.txtSearchProduct.Leave += new EventHandler(this.txtSearchProduct_Leave);
            // 
            // dgQuotation
            // 
            this.dgQuotation.AllowUserToAddRows = false;
            this.dgQuotation.AllowUserToDeleteRows = false;
            this.dgQuotation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgQuotation.BackgroundColor = Color.White;
            this.dgQuotation.BorderStyle = BorderStyle.None;
            this.dgQuotation.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgQuotation.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle5.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            dataGridViewCellStyle5.ForeColor = Color.White;
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle5.SelectionForeColor = Color.White;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.dgQuotation.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgQuotation.ColumnHeadersHeight = 46;
            this.dgQuotation.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgQuotation.Columns.AddRange(new DataGridViewColumn[] {
            this.QuotationDetailId,
            this.ProductId,
            this.Barcode,
            this.ProductName,
            this.Unit,
            this.Stock,
            this.Quantity,
            this.SalePrice,
            this.PriceIncludesGST,
            this.GST,
            this.Amount,
            this.colDelete});
            this.dgQuotation.Cursor = Cursors.Hand;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = Color.White;
            dataGridViewCellStyle6.Font = new Font("Segoe UI", 11F);
            dataGridViewCellStyle6.ForeColor = Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle6.SelectionBackColor = Color.FromArgb(255, 243, 230);
            dataGridViewCellStyle6.SelectionForeColor = Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            this.dgQuotation.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgQuotation.EnableHeadersVisualStyles = false;
            this.dgQuotation.GridColor = Color.FromArgb(231, 233, 236);
            this.dgQuotation.Location = new Point(27, 297);
            this.dgQuotation.Name = "dgQuotation";
            this.dgQuotation.RowHeadersVisible = false;
            this.dgQuotation.RowHeadersWidth = 20;
            this.dgQuotation.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgQuotation.RowTemplate.DefaultCellStyle.BackColor = Color.White;
            this.dgQuotation.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 11F);
            this.dgQuotation.RowTemplate.DividerHeight = 1;
            this.dgQuotation.RowTemplate.Height = 42;
            this.dgQuotation.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgQuotation.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgQuotation.Size = new Size(693, 358);
            this.dgQuotation.TabIndex = 7;
            this.dgQuotation.CellContentClick += new DataGridViewCellEventHandler(this.dgQuotation_CellContentClick);
            this.dgQuotation.CellEndEdit += new DataGridViewCellEventHandler(this.dgQuotation_CellEndEdit);
            this.dgQuotation.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgQuotation_CellPainting);
            this.dgQuotation.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgQuotation_EditingControlShowing);
            // 
            // pnlSummary
            // 
            this.pnlSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.pnlSummary.BackColor = Color.White;
            this.pnlSummary.BorderStyle = BorderStyle.FixedSingle;
            this.pnlSummary.Controls.Add(this.btnConvertToSale);
            this.pnlSummary.Controls.Add(this.btnSavePrint);
            this.pnlSummary.Controls.Add(this.btnSave);
            this.pnlSummary.Controls.Add(this.txtRemark);
            this.pnlSummary.Controls.Add(this.labelRemark);
            this.pnlSummary.Controls.Add(this.lblGrandTotal);
            this.pnlSummary.Controls.Add(this.labelGrand);
            this.pnlSummary.Controls.Add(this.txtDiscount);
            this.pnlSummary.Controls.Add(this.labelDiscount);
            this.pnlSummary.Controls.Add(this.lblGSTTotal);
            this.pnlSummary.Controls.Add(this.labelGST);
            this.pnlSummary.Controls.Add(this.lblBasicTotal);
            this.pnlSummary.Controls.Add(this.labelBasic);
            this.pnlSummary.Controls.Add(this.lblCardSummary);
            this.pnlSummary.Location = new Point(740, 68);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new Size(400, 587);
            this.pnlSummary.TabIndex = 8;
            // 
            // btnConvertToSale
            // 
            this.btnConvertToSale.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnConvertToSale.BackColor = Color.FromArgb(39, 174, 96);
            this.btnConvertToSale.Cursor = Cursors.Hand;
            this.btnConvertToSale.FlatAppearance.BorderSize = 0;
            this.btnConvertToSale.FlatStyle = FlatStyle.Flat;
            this.btnConvertToSale.Font = new Font("Calibri Light", 14F, FontStyle.Bold);
            this.btnConvertToSale.ForeColor = Color.White;
            this.btnConvertToSale.Image = global::stockManagement.Properties.Resources.arrow_right_white_24;
            this.btnConvertToSale.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnConvertToSale.Location = new Point(16, 522);
            this.btnConvertToSale.Name = "btnConvertToSale";
            this.btnConvertToSale.Size = new Size(368, 50);
            this.btnConvertToSale.TabIndex = 13;
            this.btnConvertToSale.Text = "Convert to Sale";
            this.btnConvertToSale.UseVisualStyleBackColor = false;
            this.btnConvertToSale.Visible = false;
            this.btnConvertToSale.Click += new EventHandler(this.btnConvertToSale_Click);
            // 
            // btnSavePrint
            // 
            this.btnSavePrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSavePrint.BackColor = Color.FromArgb(90, 98, 108);
            this.btnSavePrint.Cursor = Cursors.Hand;
            this.btnSavePrint.FlatAppearance.BorderSize = 0;
            this.btnSavePrint.FlatStyle = FlatStyle.Flat;
            this.btnSavePrint.Font = new Font("Calibri Light", 14F);
            this.btnSavePrint.ForeColor = Color.White;
            this.btnSavePrint.Image = global::stockManagement.Properties.Resources.save_arrow_v1;
            this.btnSavePrint.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSavePrint.Location = new Point(200, 462);
            this.btnSavePrint.Name = "btnSavePrint";
            this.btnSavePrint.Size = new Size(184, 50);
            this.btnSavePrint.TabIndex = 12;
            this.btnSavePrint.Text = "Save  - Print";
            this.btnSavePrint.UseVisualStyleBackColor = false;
            this.btnSavePrint.Click += new EventHandler(this.btnSavePrint_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSave.BackColor = Color.FromArgb(30, 144, 255);
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Calibri Light", 14F);
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Image = global::stockManagement.Properties.Resources.save_white;
            this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSave.Location = new Point(16, 462);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(176, 50);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // txtRemark
            // 
            this.txtRemark.Font = new Font("Segoe UI", 10F);
            this.txtRemark.Location = new Point(16, 242);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new Size(368, 70);
            this.txtRemark.TabIndex = 10;
            // 
            // labelRemark
            // 
            this.labelRemark.AutoSize = true;
            this.labelRemark.Font = new Font("Segoe UI", 10F);
            this.labelRemark.ForeColor = Color.FromArgb(73, 80, 87);
            this.labelRemark.Location = new Point(16, 220);
            this.labelRemark.Name = "labelRemark";
            this.labelRemark.Size = new Size(55, 19);
            this.labelRemark.TabIndex = 9;
            this.labelRemark.Text = "Remark";
            // 
            // lblGrandTotal
            // 
            this.lblGrandTotal.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            this.lblGrandTotal.ForeColor = Color.FromArgb(34, 38, 43);
            this.lblGrandTotal.Location = new Point(224, 165);
            this.lblGrandTotal.Name = "lblGrandTotal";
            this.lblGrandTotal.Size = new Size(160, 32);
            this.lblGrandTotal.TabIndex = 8;
            this.lblGrandTotal.Text = "₹0.00";
            this.lblGrandTotal.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelGrand
            // 
            this.labelGrand.AutoSize = true;
            this.labelGrand.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            this.labelGrand.ForeColor = Color.FromArgb(34, 38, 43);
            this.labelGrand.Location = new Point(16, 172);
            this.labelGrand.Name = "labelGrand";
            this.labelGrand.Size = new Size(122, 25);
            this.labelGrand.TabIndex = 7;
            this.labelGrand.Text = "Net Amount";
            // 
            // txtDiscount
            // 
            this.txtDiscount.Font = new Font("Segoe UI", 11F);
            this.txtDiscount.Location = new Point(224, 121);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new Size(100, 27);
            this.txtDiscount.TabIndex = 9;
            this.txtDiscount.TextAlign = HorizontalAlignment.Right;
            this.txtDiscount.TextChanged += new EventHandler(this.txtDiscount_TextChanged);
            // 
            // labelDiscount
            // 
            this.labelDiscount.AutoSize = true;
            this.labelDiscount.Font = new Font("Segoe UI", 11F);
            this.labelDiscount.ForeColor = Color.FromArgb(73, 80, 87);
            this.labelDiscount.Location = new Point(16, 128);
            this.labelDiscount.Name = "labelDiscount";
            this.labelDiscount.Size = new Size(67, 20);
            this.labelDiscount.TabIndex = 5;
            this.labelDiscount.Text = "Discount";
            // 
            // lblGSTTotal
            // 
            this.lblGSTTotal.AutoSize = true;
            this.lblGSTTotal.Font = new Font("Segoe UI", 11F);
            this.lblGSTTotal.ForeColor = Color.FromArgb(34, 38, 43);
            this.lblGSTTotal.Location = new Point(220, 86);
            this.lblGSTTotal.Name = "lblGSTTotal";
            this.lblGSTTotal.Size = new Size(44, 20);
            this.lblGSTTotal.TabIndex = 4;
            this.lblGSTTotal.Text = "₹0.00";
            this.lblGSTTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelGST
            // 
            this.labelGST.AutoSize = true;
            this.labelGST.Font = new Font("Segoe UI", 11F);
            this.labelGST.ForeColor = Color.FromArgb(73, 80, 87);
            this.labelGST.Location = new Point(16, 90);
            this.labelGST.Name = "labelGST";
            this.labelGST.Size = new Size(72, 20);
            this.labelGST.TabIndex = 3;
            this.labelGST.Text = "GST Total";
            // 
            // lblBasicTotal
            // 
            this.lblBasicTotal.AutoSize = true;
            this.lblBasicTotal.Font = new Font("Segoe UI", 11F);
            this.lblBasicTotal.ForeColor = Color.FromArgb(34, 38, 43);
            this.lblBasicTotal.Location = new Point(220, 52);
            this.lblBasicTotal.Name = "lblBasicTotal";
            this.lblBasicTotal.Size = new Size(44, 20);
            this.lblBasicTotal.TabIndex = 2;
            this.lblBasicTotal.Text = "₹0.00";
            this.lblBasicTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelBasic
            // 
            this.labelBasic.AutoSize = true;
            this.labelBasic.Font = new Font("Segoe UI", 11F);
            this.labelBasic.ForeColor = Color.FromArgb(73, 80, 87);
            this.labelBasic.Location = new Point(16, 56);
            this.labelBasic.Name = "labelBasic";
            this.labelBasic.Size = new Size(80, 20);
            this.labelBasic.TabIndex = 1;
            this.labelBasic.Text = "Basic Total";
            // 
            // lblCardSummary
            // 
            this.lblCardSummary.AutoSize = true;
            this.lblCardSummary.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            this.lblCardSummary.ForeColor = Color.FromArgb(73, 80, 87);
            this.lblCardSummary.Location = new Point(16, 12);
            this.lblCardSummary.Name = "lblCardSummary";
            this.lblCardSummary.Size = new Size(188, 21);
            this.lblCardSummary.TabIndex = 0;
            this.lblCardSummary.Text = "QUOTATION SUMMARY";
            // 
            // dgSearchProducts
            // 
            this.dgSearchProducts.AllowUserToAddRows = false;
            this.dgSearchProducts.AllowUserToDeleteRows = false;
            dataGridViewCellStyle7.BackColor = Color.FromArgb(250, 251, 252);
            this.dgSearchProducts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgSearchProducts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.dgSearchProducts.BackgroundColor = Color.White;
            this.dgSearchProducts.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgSearchProducts.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle8.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = Color.White;
            dataGridViewCellStyle8.SelectionBackColor = Color.FromArgb(52, 58, 64);
            dataGridViewCellStyle8.SelectionForeColor = Color.White;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            this.dgSearchProducts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgSearchProducts.ColumnHeadersHeight = 46;
            this.dgSearchProducts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgSearchProducts.Columns.AddRange(new DataGridViewColumn[] {
            this.SearchProductId,
            this.SearchBarcode,
            this.SearchProductName,
            this.CurrentStock,
            this.UnitName,
            this.SearchMRP,
            this.Price,
            this.GSTPercentage,
            this.SearchPriceIncludesGST});
            this.dgSearchProducts.Cursor = Cursors.Hand;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = Color.White;
            dataGridViewCellStyle9.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle9.SelectionBackColor = Color.FromArgb(255, 243, 230);
            dataGridViewCellStyle9.SelectionForeColor = Color.FromArgb(59, 63, 69);
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.False;
            this.dgSearchProducts.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgSearchProducts.EnableHeadersVisualStyles = false;
            this.dgSearchProducts.GridColor = Color.FromArgb(231, 233, 236);
            this.dgSearchProducts.Location = new Point(28, 297);
            this.dgSearchProducts.Name = "dgSearchProducts";
            this.dgSearchProducts.ReadOnly = true;
            this.dgSearchProducts.RowHeadersVisible = false;
            this.dgSearchProducts.RowHeadersWidth = 20;
            this.dgSearchProducts.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgSearchProducts.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 11F);
            this.dgSearchProducts.RowTemplate.DividerHeight = 1;
            this.dgSearchProducts.RowTemplate.Height = 42;
            this.dgSearchProducts.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgSearchProducts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgSearchProducts.Size = new Size(802, 208);
            this.dgSearchProducts.TabIndex = 14;
            this.dgSearchProducts.Visible = false;
            this.dgSearchProducts.CellDoubleClick += new DataGridViewCellEventHandler(this.dgSearchProducts_CellDoubleClick);
            this.dgSearchProducts.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgSearchProducts_CellPainting);
            this.dgSearchProducts.KeyDown += new KeyEventHandler(this.dgSearchProducts_KeyDown);
            // 
            // SearchProductId
            // 
            this.SearchProductId.DataPropertyName = "ProductId";
            this.SearchProductId.HeaderText = "ProductId";
            this.SearchProductId.Name = "SearchProductId";
            this.SearchProductId.ReadOnly = true;
            this.SearchProductId.Visible = false;
            // 
            // SearchBarcode
            // 
            this.SearchBarcode.DataPropertyName = "Barcode";
            this.SearchBarcode.HeaderText = "Barcode";
            this.SearchBarcode.Name = "SearchBarcode";
            this.SearchBarcode.ReadOnly = true;
            this.SearchBarcode.Width = 130;
            // 
            // SearchProductName
            // 
            this.SearchProductName.DataPropertyName = "ProductName";
            this.SearchProductName.HeaderText = "Product Name";
            this.SearchProductName.Name = "SearchProductName";
            this.SearchProductName.ReadOnly = true;
            this.SearchProductName.Width = 250;
            // 
            // CurrentStock
            // 
            this.CurrentStock.DataPropertyName = "CurrentStock";
            this.CurrentStock.HeaderText = "Stock";
            this.CurrentStock.Name = "CurrentStock";
            this.CurrentStock.ReadOnly = true;
            this.CurrentStock.Width = 70;
            // 
            // UnitName
            // 
            this.UnitName.DataPropertyName = "UnitName";
            this.UnitName.HeaderText = "Unit";
            this.UnitName.Name = "UnitName";
            this.UnitName.ReadOnly = true;
            this.UnitName.Width = 70;
            // 
            // SearchMRP
            // 
            this.SearchMRP.DataPropertyName = "MRP";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "0.##";
            this.SearchMRP.DefaultCellStyle = dataGridViewCellStyle10;
            this.SearchMRP.HeaderText = "MRP";
            this.SearchMRP.Name = "SearchMRP";
            this.SearchMRP.ReadOnly = true;
            this.SearchMRP.Width = 90;
            // 
            // Price
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "0.##";
            this.Price.DefaultCellStyle = dataGridViewCellStyle11;
            this.Price.HeaderText = "Price";
            this.Price.Name = "Price";
            this.Price.ReadOnly = true;
            this.Price.Width = 90;
            // 
            // GSTPercentage
            // 
            this.GSTPercentage.DataPropertyName = "GSTPercentage";
            this.GSTPercentage.HeaderText = "GST";
            this.GSTPercentage.Name = "GSTPercentage";
            this.GSTPercentage.ReadOnly = true;
            this.GSTPercentage.Visible = false;
            // 
            // SearchPriceIncludesGST
            // 
            this.SearchPriceIncludesGST.DataPropertyName = "PriceIncludesGST";
            this.SearchPriceIncludesGST.HeaderText = "Incl GST";
            this.SearchPriceIncludesGST.Name = "SearchPriceIncludesGST";
            this.SearchPriceIncludesGST.ReadOnly = true;
            this.SearchPriceIncludesGST.Width = 80;
            // 
            // addEditQuotation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(1160, 700);
            this.Controls.Add(this.dgSearchProducts);
            this.Controls.Add(this.pnlSummary);
            this.Controls.Add(this.dgQuotation);
            this.Controls.Add(this.txtSearchProduct);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbPriceType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtValidUntil);
            this.Controls.Add(this.labelValidUntil);
            this.Controls.Add(this.dtQuotationDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblQuotationNo);
            this.Controls.Add(this.labelQuotationNoCaption);
            this.Controls.Add(this.cmbCustomer);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "addEditQuotation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "addEditQuotation";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.addEditQuotation_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgQuotation)).EndInit();
            this.pnlSummary.ResumeLayout(false);
            this.pnlSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSearchProducts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
