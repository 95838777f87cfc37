/*
 * Records a supplier purchase bill. Products are picked by search or barcode into a line grid, and
 * totals are recomputed after every change. Saving writes the bill header, its lines, the stock
 * changes, any serial numbers and the purchase-time payment in one SQL transaction. In edit mode
 * each grid row also keeps the quantity it was saved with (OldQty), so a save moves stock only by
 * the difference. Lines taken off a saved bill wait in removedLines until the save. Serials are
 * gathered into each row's Tag before SavePurchase reads them, so that call order matters, and the
 * caller reads RequestedAction once the form closes.
 */
using Melvalix.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace stockManagement
{
    // A purchase bill from a supplier: lines raise stock, the amount paid now
    // becomes a supplier payment, Electronics serials enter ProductSerials.
    public partial class addEditPurchase : Form
    {
        /// <summary>
        /// SavePurchase stamps this note on the payment it creates. LaterPaymentExists and the
        /// edit-time supplier update both match on this exact text, so changing it would make
        /// existing purchase-time payments look like later payments and block editing.
        /// </summary>
        private const string PurchaseTimePayment = "Purchase-time payment";
        /// <summary>
        /// These three totals are rebuilt from the grid by UpdateTotals. ValidatePurchase and
        /// SavePurchase read them as they stand, so they are current only after UpdateTotals has
        /// run on the present grid contents.
        /// </summary>
        decimal BasicTotal = 0;
        decimal TotalGST = 0;
        decimal GrandTotal = 0;
        /// <summary>
        /// The caller sets this for an edit. For a new bill, SavePurchase replaces it with the new
        /// identity before any detail row is written, because every detail row needs it.
        /// </summary>
        public int PurchaseId = 0;
        /// <summary>
        /// This must be set before the form loads. It decides whether LoadPurchase runs, whether
        /// the paid amount is locked, and whether SavePurchase runs UPDATE or INSERT.
        /// </summary>
        public bool IsEdit = false;
        /// <summary>
        /// This stays None unless saving is refused because of a later payment and the user answers
        /// Yes or No in that prompt.
        /// </summary>
        public PurchaseEditAction RequestedAction { get; private set; }
        /// <summary>
        /// Each entry is a saved line (detail id above 0) that was removed from the grid. It keeps
        /// the quantity the line was loaded with, because that is what the stock currently holds
        /// for it. Lines that were never saved are dropped without an entry.
        /// </summary>
        private List<(int DetailId, int ProductId, decimal OldQty)> removedLines = new List<(int, int, decimal)>();

        // Serials / IMEIs typed for the units a line adds.
        private class PurchaseSerials
        {
            /// <summary>
            /// AskSerials fills this list with exactly as many trimmed entries as the line adds
            /// units. The entries are all different, ignoring case.
            /// </summary>
            public List<string> Imeis;
            public int WarrantyMonths;
        }

        public addEditPurchase()
        {
            InitializeComponent();
            ApplyLanguage();
            RequestedAction = PurchaseEditAction.None;
        }

        private void ApplyLanguage()
        {
            // The designer text is already English, so only other languages overwrite the labels
            // and column headers.
            if (AppLanguage.IsEnglish) return;
            label34.Text = AppLanguage.T("Select Supplier");
            label1.Text = AppLanguage.T("Purchase No");
            label2.Text = AppLanguage.T("Purchase Date");
            label3.Text = AppLanguage.T("Supplier Invoice No");
            label4.Text = AppLanguage.T("Search Product / Barcode");
            label5.Text = AppLanguage.T("Payment Mode");
            label6.Text = AppLanguage.T("Paid Amount");
            label7.Text = AppLanguage.T("Balance");
            label8.Text = AppLanguage.T("Basic Total");
            label9.Text = AppLanguage.T("GST Total");
            label10.Text = AppLanguage.T("Grand Total");
            btnSave.Text = AppLanguage.T("Save");
            dgPurchase.Columns["ProductName"].HeaderText = AppLanguage.T("Product");
            dgPurchase.Columns["Quantity"].HeaderText = AppLanguage.T("Qty");
            dgPurchase.Columns["PurchasePrice"].HeaderText = AppLanguage.T("Purchase Price");
            dgPurchase.Columns["GST"].HeaderText = AppLanguage.T("GST (%)");
            dgPurchase.Columns["Amount"].HeaderText = AppLanguage.T("Amount");
            dgSearchProducts.Columns["SearchProductName"].HeaderText = AppLanguage.T("Product Name");
            dgSearchProducts.Columns["CurrentStock"].HeaderText = AppLanguage.T("Stock");
            dgSearchProducts.Columns["SearchPurchasePrice"].HeaderText = AppLanguage.T("Purchase Price");
            dgSearchProducts.Columns["GSTPercentage"].HeaderText = AppLanguage.T("GST");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void addEditPurchase_Load(object sender, EventArgs e)
        {
            LoadSuppliers();
            // Index 0 makes Cash the default. The chosen text is stored as-is in PaymentMode on
            // the bill and on any purchase-time payment.
            cmbPaymentMode.Items.AddRange(new object[] { "Cash", "UPI", "Card", "Cheque", "Bank Transfer", "Credit" });
            cmbPaymentMode.SelectedIndex = 0;
            // For a new bill, UpdateTotals overwrites this with the grand total whenever the lines
            // change, so a bill counts as fully paid unless the user lowers the amount.
            txtPaidAmount.Text = "0.00";
            lblPurchaseNo.Text = AppLanguage.T("Auto Generate");
            if (IsEdit)
            {
                header.Text = AppLanguage.T("Edit Purchase");
                // On update, SavePurchase never rewrites PaidAmount or creates a payment. The
                // loaded paid amount is therefore only used to recompute BalanceAmount.
                txtPaidAmount.ReadOnly = true;
                // This runs after LoadSuppliers so that setting SelectedValue finds the saved
                // supplier in the bound list.
                LoadPurchase();
            }
            else
            {
                header.Text = AppLanguage.T("New Purchase");
            }
            txtSearchProduct.Focus();
        }

        private void LoadSuppliers()
        {
            try
            {
                SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
                SqlDataAdapter da = new SqlDataAdapter(
                    "SELECT SupplierId, SupplierName FROM Suppliers ORDER BY SupplierName", con);
                DataTable dt = new DataTable();
                da.Fill(dt);
                cmbSupplier.DataSource = dt;
                cmbSupplier.DisplayMember = "SupplierName";
                cmbSupplier.ValueMember = "SupplierId";
                cmbSupplier.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cmbSupplier.AutoCompleteSource = AutoCompleteSource.ListItems;
                // With no row selected, SelectedValue stays null, so ValidatePurchase forces the
                // user to pick a supplier.
                cmbSupplier.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows up to 20 products whose name or barcode contains the text, sorted by name, and
        /// hides the result grid when nothing matches. The text is passed as a parameter, but any %
        /// or _ typed in it still act as LIKE wildcards.
        /// </summary>
        private void LoadSearchProductsGrid(string search)
        {
            try
            {
                SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
                string query = @"
SELECT TOP 20
    ProductId,
    Barcode,
    ProductName,
    CurrentStock,
    PurchasePrice,
    GSTPercentage
FROM Products
WHERE
    ProductName LIKE '%' + @Search + '%'
 OR Barcode LIKE '%' + @Search + '%'
ORDER BY ProductName";
                SqlDataAdapter da = new SqlDataAdapter(query, con);
                da.SelectCommand.Parameters.AddWithValue("@Search", search);
                DataTable dt = new DataTable();
                da.Fill(dt);
                dgSearchProducts.AutoGenerateColumns = false;
                dgSearchProducts.DataSource = dt;
                dgSearchProducts.Visible = dt.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtSearchProduct_TextChanged(object sender, EventArgs e)
        {
            // A query runs on every keystroke. Blank or whitespace-only text skips the query and
            // only hides the results.
            string search = txtSearchProduct.Text.Trim();
            if (search == "")
                dgSearchProducts.Visible = false;
            else
                LoadSearchProductsGrid(search);
        }

        private void txtSearchProduct_KeyDown(object sender, KeyEventArgs e)
        {
            // The Down arrow moves focus into the result list at its first row, so the user can
            // pick with the arrow keys and Return.
            if (e.KeyCode == Keys.Down && dgSearchProducts.Visible && dgSearchProducts.Rows.Count > 0)
            {
                dgSearchProducts.Focus();
                dgSearchProducts.CurrentCell = dgSearchProducts.Rows[0].Cells["SearchProductName"];
                e.SuppressKeyPress = true;
            }
            // Return first tries an exact barcode match, which suits a scanner. If that fails, it
            // falls back to the visible search results, and only with no results does it report
            // "not found". SuppressKeyPress stops the key reaching the text box.
            if (e.KeyCode == Keys.Return)
            {
                string barcode = txtSearchProduct.Text.Trim();
                if (barcode != "" && !AddProductByBarcode(barcode))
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
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Looks for an exact barcode match and uses the first row if several match. It returns
        /// false only when no product has that barcode, which lets the caller fall back to the
        /// search list.
        /// </summary>
        private bool AddProductByBarcode(string barcode)
        {
            try
            {
                SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
                SqlDataAdapter da = new SqlDataAdapter(@"
SELECT ProductId, Barcode, ProductName, PurchasePrice, GSTPercentage
FROM Products
WHERE Barcode = @Barcode", con);
                da.SelectCommand.Parameters.AddWithValue("@Barcode", barcode);
                DataTable dt = new DataTable();
                da.Fill(dt);
                if (dt.Rows.Count == 0)
                    return false;
                DataRow r = dt.Rows[0];
                AddProductToGrid(Convert.ToInt32(r["ProductId"]), r["Barcode"].ToString(), r["ProductName"].ToString(),
                    Convert.ToDecimal(r["PurchasePrice"]), Convert.ToDecimal(r["GSTPercentage"]));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        private void AddSelectedProductToGrid()
        {
            if (dgSearchProducts.CurrentRow == null)
                return;
            // The cast holds because the search grid is bound to the DataTable built in
            // LoadSearchProductsGrid.
            DataRowView r = (DataRowView)dgSearchProducts.CurrentRow.DataBoundItem;
            AddProductToGrid(Convert.ToInt32(r["ProductId"]), r["Barcode"].ToString(), r["ProductName"].ToString(),
                Convert.ToDecimal(r["PurchasePrice"]), Convert.ToDecimal(r["GSTPercentage"]));
        }

        // The same product again adds one to its line.
        private void AddProductToGrid(int productId, string barcode, string productName, decimal price, decimal gst)
        {
            // Lines are matched by ProductId, so adding the same product again raises its
            // quantity, for example from "2" to "3", instead of adding a second line.
            DataGridViewRow row = dgPurchase.Rows.Cast<DataGridViewRow>()
                .FirstOrDefault(r => Convert.ToInt32(r.Cells["ProductId"].Value) == productId);
            if (row != null)
                row.Cells["Quantity"].Value = (CellValue(row, "Quantity") + 1).ToString("0.##");
            else
                dgPurchase.Rows.Add(0, productId, 0m, barcode, productName, "1", price.ToString("0.##"), gst.ToString("0.##"), "0");
            UpdateTotals();
            txtSearchProduct.Clear();
            txtSearchProduct.Focus();
            dgSearchProducts.Visible = false;
        }

        private void dgSearchProducts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                AddSelectedProductToGrid();
        }

        private void dgSearchProducts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AddSelectedProductToGrid();
                e.SuppressKeyPress = true;
            }
        }

        private void dgPurchase_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            string column = dgPurchase.Columns[e.ColumnIndex].Name;
            // UpdateTotals writes the Amount cells, which raises this event again. Amount is not
            // one of the three columns checked here, so the recalculation does not loop.
            if (column == "Quantity" || column == "PurchasePrice" || column == "GST")
                UpdateTotals();
        }

        private void dgPurchase_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the Remove button column go further.
            if (e.RowIndex < 0 || dgPurchase.Columns[e.ColumnIndex].Name != "Remove") return;
            DataGridViewRow row = dgPurchase.Rows[e.RowIndex];
            // The stock change recorded uses OldQty, the quantity as loaded, not the edited
            // quantity, because the stock only ever received the loaded amount. For example, a
            // line loaded at 5 and edited to 8 before removal gives back 5.
            if (Convert.ToInt32(row.Cells["PurchaseDetailId"].Value) > 0)
                removedLines.Add((Convert.ToInt32(row.Cells["PurchaseDetailId"].Value),
                    Convert.ToInt32(row.Cells["ProductId"].Value), CellValue(row, "OldQty")));
            dgPurchase.Rows.Remove(row);
            UpdateTotals();
        }

        /// <summary>
        /// An empty or non-numeric cell reads as 0, for example "abc" gives 0. A blank quantity
        /// therefore fails validation, and a blank price or GST counts as zero.
        /// </summary>
        private decimal CellValue(DataGridViewRow row, string column)
        {
            decimal value;
            decimal.TryParse(Convert.ToString(row.Cells[column].Value), out value);
            return value;
        }

        // Purchase prices are before GST; GST is added on top.
        private void UpdateTotals()
        {
            // For example, quantity 2 at price 100 with 18% GST gives basic 200, GST 36 and an
            // Amount of "236". The totals are kept unrounded and shown to two decimals.
            BasicTotal = 0;
            TotalGST = 0;
            foreach (DataGridViewRow row in dgPurchase.Rows)
            {
                decimal basic = CellValue(row, "Quantity") * CellValue(row, "PurchasePrice");
                decimal gst = basic * CellValue(row, "GST") / 100;
                row.Cells["Amount"].Value = (basic + gst).ToString("0.##");
                BasicTotal += basic;
                TotalGST += gst;
            }
            GrandTotal = BasicTotal + TotalGST;
            lblBasicTotal.Text = "₹" + BasicTotal.ToString("N2");
            lblGSTTotal.Text = "₹" + TotalGST.ToString("N2");
            lblGrandTotal.Text = "₹" + GrandTotal.ToString("N2");
            // Setting the text raises TextChanged, which already recalculates the balance. The
            // explicit call below covers edit mode, where the text is left unchanged.
            if (!IsEdit)
                txtPaidAmount.Text = GrandTotal.ToString("0.00");
            CalculateBalance();
        }

        private void CalculateBalance()
        {
            decimal paid = 0;
            decimal.TryParse(txtPaidAmount.Text, out paid);
            // The balance shown is floored at zero. For example, a grand total of 500 with 600
            // paid shows 0.00, and ValidatePurchase later rejects the overpayment. Unparsable paid
            // text counts as 0, so the balance shows the full grand total.
            decimal balance = GrandTotal - paid;
            if (balance < 0) balance = 0;
            lblBalanceAmount.Text = "₹" + balance.ToString("N2");
        }

        private void txtPaidAmount_TextChanged(object sender, EventArgs e)
        {
            CalculateBalance();
        }

        private void LoadPurchase()
        {
            try
            {
                SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
                SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM PurchaseMaster WHERE PurchaseId = @PurchaseId", con);
                da.SelectCommand.Parameters.AddWithValue("@PurchaseId", PurchaseId);
                DataTable master = new DataTable();
                da.Fill(master);
                // If no bill has this id, the form stays empty apart from the defaults.
                if (master.Rows.Count == 0) return;
                DataRow m = master.Rows[0];
                lblPurchaseNo.Text = m["PurchaseNo"].ToString();
                txtInvoiceNo.Text = m["InvoiceNo"].ToString();
                dtPurchaseDate.Value = Convert.ToDateTime(m["PurchaseDate"]);
                cmbSupplier.SelectedValue = Convert.ToInt32(m["SupplierId"]);
                cmbPaymentMode.Text = m["PaymentMode"].ToString();
                // Because IsEdit is true, UpdateTotals does not overwrite this loaded amount once
                // the lines are added.
                txtPaidAmount.Text = Convert.ToDecimal(m["PaidAmount"]).ToString("0.00");

                da = new SqlDataAdapter(@"
SELECT PD.PurchaseDetailId, PD.ProductId, P.Barcode, P.ProductName, PD.Quantity, PD.PurchasePrice, PD.GSTPercent
FROM PurchaseDetails PD
INNER JOIN Products P
    ON PD.ProductId = P.ProductId
WHERE PD.PurchaseId = @PurchaseId", con);
                da.SelectCommand.Parameters.AddWithValue("@PurchaseId", PurchaseId);
                DataTable details = new DataTable();
                da.Fill(details);
                foreach (DataRow d in details.Rows)
                {
                    // Quantity and OldQty both start at the saved quantity, so a line left
                    // unchanged has a difference of zero and causes no stock change on save.
                    decimal qty = Convert.ToDecimal(d["Quantity"]);
                    dgPurchase.Rows.Add(d["PurchaseDetailId"], d["ProductId"], qty, d["Barcode"], d["ProductName"],
                        qty.ToString("0.##"), Convert.ToDecimal(d["PurchasePrice"]).ToString("0.##"),
                        Convert.ToDecimal(d["GSTPercent"]).ToString("0.##"), "0");
                }
                UpdateTotals();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, focusing the field concerned. A
        /// paid amount of zero passes, which leaves the whole grand total as balance.
        /// </summary>
        private bool ValidatePurchase()
        {
            if (cmbSupplier.SelectedValue == null)
            {
                MessageBox.Show(AppLanguage.T("Please select supplier."));
                cmbSupplier.Focus();
                return false;
            }
            if (dgPurchase.Rows.Count == 0)
            {
                MessageBox.Show(AppLanguage.T("Please add at least one product."));
                txtSearchProduct.Focus();
                return false;
            }
            // Catches any line whose quantity is zero, negative or not a number, since CellValue
            // reads unparsable text as 0.
            if (dgPurchase.Rows.Cast<DataGridViewRow>().Any(r => CellValue(r, "Quantity") <= 0))
            {
                MessageBox.Show(AppLanguage.T("Quantity must be greater than zero."));
                return false;
            }
            decimal paid = 0;
            if (!decimal.TryParse(txtPaidAmount.Text, out paid) || paid < 0)
            {
                MessageBox.Show(AppLanguage.T("Enter a valid amount."));
                txtPaidAmount.Focus();
                return false;
            }
            // This compares against the GrandTotal field, which reflects the grid as of the last
            // UpdateTotals call.
            if (paid > GrandTotal)
            {
                MessageBox.Show(AppLanguage.T("Paid amount cannot be greater than payable amount."));
                txtPaidAmount.Focus();
                return false;
            }
            return true;
        }

        // A supplier payment made after the purchase was saved is spread over this bill.
        private bool LaterPaymentExists()
        {
            // Counts this bill's payment allocations whose payment note is not the purchase-time
            // note. A null note becomes '' and so counts as a later payment. The query uses its
            // own connection, outside the save transaction.
            using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            using (SqlCommand cmd = new SqlCommand(@"
SELECT COUNT(*)
FROM SupplierPaymentAllocations SPA
INNER JOIN SupplierPayments SP
    ON SP.PaymentId = SPA.PaymentId
WHERE SPA.PurchaseId = @PurchaseId
AND ISNULL(SP.Notes, '') <> @Notes", con))
            {
                cmd.Parameters.AddWithValue("@PurchaseId", PurchaseId);
                cmd.Parameters.AddWithValue("@Notes", PurchaseTimePayment);
                con.Open();
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        // Electronics: one serial / IMEI per unit the purchase adds.
        private bool CollectPurchaseSerials()
        {
            foreach (DataGridViewRow row in dgPurchase.Rows)
            {
                // Clearing every Tag first means serials from an earlier, abandoned save attempt
                // are never reused.
                row.Tag = null;
                // Only units being added need serials. A new line of 3 asks for 3, and a saved
                // line raised from 5 to 7 asks for 2. Lines that shrink or stay the same ask for
                // none, and lines for which IsSerialTracked returns false are skipped.
                decimal units = CellValue(row, "Quantity") - CellValue(row, "OldQty");
                if (units <= 0 || !SaleRepository.IsSerialTracked(Convert.ToInt32(row.Cells["ProductId"].Value)))
                    continue;
                // A fractional increase such as 1.5 cannot be matched to serials one for one, so
                // the whole save stops.
                if (units != Math.Floor(units))
                {
                    MessageBox.Show(AppLanguage.T("Serial-tracked products need a whole quantity."));
                    return false;
                }
                PurchaseSerials serials = AskSerials(row.Cells["ProductName"].Value.ToString(), (int)units);
                // A null result means the dialog closed without a valid OK, and the whole save is
                // abandoned.
                if (serials == null)
                    return false;
                row.Tag = serials;
            }
            return true;
        }

        private PurchaseSerials AskSerials(string productName, int units)
        {
            // This is set only inside the OK handler after the checks pass. Closing the dialog any
            // other way returns null.
            PurchaseSerials result = null;
            using (Form dlg = new Form())
            {
                Label lblInfo = new Label { Location = new Point(12, 12), Size = new Size(396, 40), Font = new Font("Calibri Light", 11F),
                    Text = string.Format(AppLanguage.T("Enter {0} serial / IMEI numbers for {1}, one per line."), units, productName) };
                TextBox txtSerials = new TextBox { Name = "txtSerials", Location = new Point(12, 56), Size = new Size(396, 220),
                    Multiline = true, ScrollBars = ScrollBars.Vertical, Font = new Font("Calibri Light", 12F) };
                Label lblWarranty = new Label { Location = new Point(12, 292), AutoSize = true, Font = new Font("Calibri Light", 11F),
                    Text = AppLanguage.T("Warranty (months)") };
                TextBox txtWarranty = new TextBox { Name = "txtWarranty", Location = new Point(160, 288), Size = new Size(80, 26), Text = "0" };
                Button btnOK = new Button { Name = "btnOK", Location = new Point(308, 322), Size = new Size(100, 32), Text = AppLanguage.T("OK") };
                btnOK.Click += (s, e) =>
                {
                    // Blank lines are dropped after trimming. For example, with 2 units the lines
                    // "A1", "" and "a1" give two entries but only one distinct value ignoring
                    // case, so the entry is rejected.
                    List<string> imeis = txtSerials.Lines.Select(l => l.Trim()).Where(l => l != "").ToList();
                    int warranty;
                    if (imeis.Count != units || imeis.Distinct(StringComparer.OrdinalIgnoreCase).Count() != units
                        || !int.TryParse(txtWarranty.Text.Trim(), out warranty) || warranty < 0)
                    {
                        MessageBox.Show(string.Format(AppLanguage.T("Enter {0} different serial numbers and the warranty in months."), units));
                        return;
                    }
                    result = new PurchaseSerials { Imeis = imeis, WarrantyMonths = warranty };
                    // Setting DialogResult on a modal dialog closes it, which returns control from
                    // ShowDialog below.
                    dlg.DialogResult = DialogResult.OK;
                };
                dlg.Name = "PurchaseSerials";
                dlg.Text = AppLanguage.T("Serial / IMEI Numbers");
                dlg.ClientSize = new Size(420, 366);
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.MaximizeBox = false;
                dlg.MinimizeBox = false;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.Controls.AddRange(new Control[] { lblInfo, txtSerials, lblWarranty, txtWarranty, btnOK });
                dlg.ShowDialog(this);
            }
            return result;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The steps must run in this order: validation, then the later-payment block for
            // edits, then serial collection for Electronics, and only then the database write.
            if (!ValidatePurchase())
                return;
            if (IsEdit && LaterPaymentExists())
            {
                DialogResult answer = MessageBox.Show(
                    AppLanguage.T("This purchase cannot be edited because a supplier payment has already been made after the purchase.\n\nYES = Make Payment\nNO = Create New Purchase\nCANCEL = Go Back"),
                    AppLanguage.T("Edit Not Allowed"),
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);
                // Yes asks for a payment and No asks for a new purchase. Cancel leaves None, and
                // the form closes without saving in all three cases.
                if (answer == DialogResult.Yes)
                    RequestedAction = PurchaseEditAction.MakePayment;
                else if (answer == DialogResult.No)
                    RequestedAction = PurchaseEditAction.CreateNewPurchase;
                Close();
                return;
            }
            // The serials are collected into row Tags here because SavePurchase reads them from
            // there.
            if (ShopVertical.Current == "Electronics" && !CollectPurchaseSerials())
                return;
            try
            {
                SavePurchase();
                // Raises a shared settings flag only after a successful save.
                Properties.Settings.Default.datagridreadytorefresh = 1;
                MessageBox.Show(
                    AppLanguage.T(IsEdit ? "Purchase updated successfully." : "Purchase saved successfully."),
                    AppLanguage.T("Success"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                // When the save fails, the transaction in SavePurchase is disposed without a
                // commit, which rolls back every write. The form stays open with its data so the
                // user can retry.
                MessageBox.Show(ex.Message);
            }
        }

        private void SavePurchase()
        {
            decimal paid = 0;
            decimal.TryParse(txtPaidAmount.Text, out paid);
            // For example, a grand total of 1,180 with 1,000 paid stores a balance of 180. The
            // balance never goes below zero.
            decimal balance = Math.Max(GrandTotal - paid, 0);
            int supplierId = Convert.ToInt32(cmbSupplier.SelectedValue);

            using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            {
                con.Open();
                using (SqlTransaction tran = con.BeginTransaction())
                {
                    // The number is drawn inside the transaction, so the sequence counter rolls
                    // back with a failed save. Edits keep the number already shown.
                    string purchaseNo = IsEdit ? lblPurchaseNo.Text : NextPurchaseNo(con, tran);
                    // The UPDATE leaves PurchaseNo and PaidAmount untouched. The INSERT sets
                    // ExtraCharges and Discount to 0 and stores the grand total as both
                    // TotalAmount and NetAmount. Both statements share the single parameter list
                    // built below.
                    SqlCommand cmd = new SqlCommand(IsEdit ? @"
UPDATE PurchaseMaster
SET
    InvoiceNo = @InvoiceNo,
    SupplierId = @SupplierId,
    PurchaseDate = @PurchaseDate,
    BasicAmount = @BasicAmount,
    GSTAmount = @GSTAmount,
    TotalAmount = @TotalAmount,
    NetAmount = @NetAmount,
    PaymentMode = @PaymentMode,
    BalanceAmount = @BalanceAmount
WHERE PurchaseId = @PurchaseId" : @"
INSERT INTO PurchaseMaster
(PurchaseNo, InvoiceNo, SupplierId, PurchaseDate, BasicAmount, GSTAmount, TotalAmount, ExtraCharges, Discount,
 NetAmount, PaymentMode, PaidAmount, BalanceAmount, Remark)
VALUES
(@PurchaseNo, @InvoiceNo, @SupplierId, @PurchaseDate, @BasicAmount, @GSTAmount, @TotalAmount, 0, 0,
 @NetAmount, @PaymentMode, @PaidAmount, @BalanceAmount, '');
SELECT CAST(SCOPE_IDENTITY() AS INT);", con, tran);
                    cmd.Parameters.AddWithValue("@PurchaseNo", purchaseNo);
                    cmd.Parameters.AddWithValue("@InvoiceNo", txtInvoiceNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@SupplierId", supplierId);
                    cmd.Parameters.AddWithValue("@PurchaseDate", dtPurchaseDate.Value.Date);
                    cmd.Parameters.AddWithValue("@BasicAmount", BasicTotal);
                    cmd.Parameters.AddWithValue("@GSTAmount", TotalGST);
                    cmd.Parameters.AddWithValue("@TotalAmount", GrandTotal);
                    cmd.Parameters.AddWithValue("@NetAmount", GrandTotal);
                    cmd.Parameters.AddWithValue("@PaymentMode", cmbPaymentMode.Text);
                    cmd.Parameters.AddWithValue("@PaidAmount", paid);
                    cmd.Parameters.AddWithValue("@BalanceAmount", balance);
                    cmd.Parameters.AddWithValue("@PurchaseId", PurchaseId);
                    // For a new bill, ExecuteScalar returns the SCOPE_IDENTITY value, which
                    // becomes PurchaseId for the detail rows and any payment allocation.
                    if (IsEdit)
                        cmd.ExecuteNonQuery();
                    else
                        PurchaseId = Convert.ToInt32(cmd.ExecuteScalar());

                    // Lines taken off the bill give their stock back.
                    foreach (var line in removedLines)
                    {
                        // The negated loaded quantity takes the line's stock back out. For
                        // example, a removed line saved at 4 lowers stock by 4 and deletes up to 4
                        // of its unsold serials before its detail row goes.
                        AdjustStock(con, tran, line.ProductId, -line.OldQty);
                        RemoveSerials(con, tran, line.DetailId, line.OldQty);
                        cmd = new SqlCommand("DELETE FROM PurchaseDetails WHERE PurchaseDetailId = @PurchaseDetailId", con, tran);
                        cmd.Parameters.AddWithValue("@PurchaseDetailId", line.DetailId);
                        cmd.ExecuteNonQuery();
                    }

                    foreach (DataGridViewRow row in dgPurchase.Rows)
                    {
                        int detailId = Convert.ToInt32(row.Cells["PurchaseDetailId"].Value);
                        int productId = Convert.ToInt32(row.Cells["ProductId"].Value);
                        decimal qty = CellValue(row, "Quantity");
                        decimal price = CellValue(row, "PurchasePrice");
                        decimal gstPercent = CellValue(row, "GST");
                        decimal basic = qty * price;
                        decimal gst = basic * gstPercent / 100;
                        // Saved lines (detail id above 0) are updated and new lines are inserted.
                        // The new detail id is read back because the serial rows below must
                        // reference it.
                        cmd = new SqlCommand(detailId > 0 ? @"
UPDATE PurchaseDetails
SET Quantity = @Quantity, PurchasePrice = @PurchasePrice, BasicAmount = @BasicAmount,
    GSTPercent = @GSTPercent, GSTAmount = @GSTAmount, TotalAmount = @TotalAmount
WHERE PurchaseDetailId = @PurchaseDetailId" : @"
INSERT INTO PurchaseDetails
(PurchaseId, ProductId, Quantity, PurchasePrice, BasicAmount, GSTPercent, GSTAmount, TotalAmount)
VALUES
(@PurchaseId, @ProductId, @Quantity, @PurchasePrice, @BasicAmount, @GSTPercent, @GSTAmount, @TotalAmount);
SELECT CAST(SCOPE_IDENTITY() AS INT);", con, tran);
                        cmd.Parameters.AddWithValue("@PurchaseDetailId", detailId);
                        cmd.Parameters.AddWithValue("@PurchaseId", PurchaseId);
                        cmd.Parameters.AddWithValue("@ProductId", productId);
                        cmd.Parameters.AddWithValue("@Quantity", qty);
                        cmd.Parameters.AddWithValue("@PurchasePrice", price);
                        cmd.Parameters.AddWithValue("@BasicAmount", basic);
                        cmd.Parameters.AddWithValue("@GSTPercent", gstPercent);
                        cmd.Parameters.AddWithValue("@GSTAmount", gst);
                        cmd.Parameters.AddWithValue("@TotalAmount", basic + gst);
                        if (detailId > 0)
                            cmd.ExecuteNonQuery();
                        else
                            detailId = Convert.ToInt32(cmd.ExecuteScalar());

                        // For example, a new line has OldQty 0, so its full quantity is added. A
                        // saved line cut from 5 to 3 gives -2, which lowers stock by 2 and removes
                        // that line's 2 newest unsold serials.
                        decimal difference = qty - CellValue(row, "OldQty");
                        AdjustStock(con, tran, productId, difference);
                        if (difference < 0)
                            RemoveSerials(con, tran, detailId, -difference);

                        // Only CollectPurchaseSerials sets this Tag, so lines outside Electronics
                        // or without added units insert no serials. Each serial is stored as
                        // Available and linked to this detail row.
                        PurchaseSerials serials = row.Tag as PurchaseSerials;
                        if (serials == null) continue;
                        foreach (string imei in serials.Imeis)
                        {
                            cmd = new SqlCommand(@"
INSERT INTO ProductSerials
(ProductId, IMEI, WarrantyMonths, Status, PurchaseDetailId, CreatedDate)
VALUES
(@ProductId, @IMEI, @WarrantyMonths, 'Available', @PurchaseDetailId, GETDATE())", con, tran);
                            cmd.Parameters.AddWithValue("@ProductId", productId);
                            cmd.Parameters.AddWithValue("@IMEI", imei);
                            cmd.Parameters.AddWithValue("@WarrantyMonths", serials.WarrantyMonths);
                            cmd.Parameters.AddWithValue("@PurchaseDetailId", detailId);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // What was paid at purchase time is a supplier payment on this bill.
                    if (!IsEdit && paid > 0)
                    {
                        cmd = new SqlCommand(@"
INSERT INTO SupplierPayments
(SupplierId, PaymentDate, Amount, PaymentMode, ReferenceNo, Notes)
VALUES
(@SupplierId, @PaymentDate, @Amount, @PaymentMode, @ReferenceNo, @Notes);
SELECT CAST(SCOPE_IDENTITY() AS INT);", con, tran);
                        cmd.Parameters.AddWithValue("@SupplierId", supplierId);
                        cmd.Parameters.AddWithValue("@PaymentDate", dtPurchaseDate.Value.Date);
                        cmd.Parameters.AddWithValue("@Amount", paid);
                        cmd.Parameters.AddWithValue("@PaymentMode", cmbPaymentMode.Text);
                        cmd.Parameters.AddWithValue("@ReferenceNo", purchaseNo);
                        cmd.Parameters.AddWithValue("@Notes", PurchaseTimePayment);
                        int paymentId = Convert.ToInt32(cmd.ExecuteScalar());

                        cmd = new SqlCommand(@"
INSERT INTO SupplierPaymentAllocations (PaymentId, PurchaseId, Amount)
VALUES (@PaymentId, @PurchaseId, @Amount)", con, tran);
                        cmd.Parameters.AddWithValue("@PaymentId", paymentId);
                        cmd.Parameters.AddWithValue("@PurchaseId", PurchaseId);
                        cmd.Parameters.AddWithValue("@Amount", paid);
                        cmd.ExecuteNonQuery();
                    }
                    else if (IsEdit)
                    {
                        // It stays with the bill when the bill moves to another supplier.
                        cmd = new SqlCommand(@"
UPDATE SupplierPayments SET SupplierId = @SupplierId
WHERE Notes = @Notes AND PaymentId IN (SELECT PaymentId FROM SupplierPaymentAllocations WHERE PurchaseId = @PurchaseId)", con, tran);
                        cmd.Parameters.AddWithValue("@SupplierId", supplierId);
                        cmd.Parameters.AddWithValue("@Notes", PurchaseTimePayment);
                        cmd.Parameters.AddWithValue("@PurchaseId", PurchaseId);
                        cmd.ExecuteNonQuery();
                    }

                    // Nothing written above is kept until this commit.
                    tran.Commit();
                    // The label is updated only after the commit, so a new bill shows its number
                    // only once it is stored.
                    lblPurchaseNo.Text = purchaseNo;
                }
            }
        }

        /// <summary>
        /// Adds a signed quantity, so -3 lowers stock by 3. A zero quantity skips the database call
        /// entirely.
        /// </summary>
        private static void AdjustStock(SqlConnection con, SqlTransaction tran, int productId, decimal quantity)
        {
            if (quantity == 0) return;
            SqlCommand cmd = new SqlCommand(
                "UPDATE Products SET CurrentStock = CurrentStock + @Qty WHERE ProductId = @ProductId", con, tran);
            cmd.Parameters.AddWithValue("@Qty", quantity);
            cmd.Parameters.AddWithValue("@ProductId", productId);
            cmd.ExecuteNonQuery();
        }

        // Units taken off a line take their unsold serials with them, newest first; a line with serials
        // cannot lose more units than it has unsold serials.
        private static void RemoveSerials(SqlConnection con, SqlTransaction tran, int detailId, decimal count)
        {
            SqlCommand cmd = new SqlCommand(@"
SELECT TOP (@Count) SerialId
FROM ProductSerials
WHERE PurchaseDetailId = @PurchaseDetailId AND Status = 'Available'
ORDER BY SerialId DESC", con, tran);
            // Fractional counts round up, so 1.5 removes up to 2 serials.
            cmd.Parameters.AddWithValue("@Count", (int)Math.Ceiling(count));
            cmd.Parameters.AddWithValue("@PurchaseDetailId", detailId);
            DataTable dt = new DataTable();
            new SqlDataAdapter(cmd).Fill(dt);
            // If fewer unsold serials exist than units being removed, the save is refused only
            // when the line has serials at all. Lines that were never serial-tracked pass and
            // delete nothing. The exception rolls back the whole save.
            if (dt.Rows.Count < count)
            {
                cmd = new SqlCommand("SELECT COUNT(*) FROM ProductSerials WHERE PurchaseDetailId = @PurchaseDetailId", con, tran);
                cmd.Parameters.AddWithValue("@PurchaseDetailId", detailId);
                if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                    throw new InvalidOperationException(AppLanguage.T("The quantity cannot go below the units whose serial / IMEI is already sold."));
            }
            foreach (DataRow r in dt.Rows)
            {
                cmd = new SqlCommand("DELETE FROM ProductSerials WHERE SerialId = @SerialId", con, tran);
                cmd.Parameters.AddWithValue("@SerialId", r["SerialId"]);
                cmd.ExecuteNonQuery();
            }
        }

        // PUR<financial year>-<6 digits>, numbered per financial year (April to March).
        private string NextPurchaseNo(SqlConnection con, SqlTransaction tran)
        {
            // The financial year starts in April. A January-to-March date takes its start from the
            // year before, so its year text is the previous year's two digits, a hyphen, then the
            // current year's two digits.
            DateTime date = dtPurchaseDate.Value;
            DateTime start = date.Month >= 4 ? date : date.AddYears(-1);
            string financialYear = start.ToString("yy") + "-" + start.AddYears(1).ToString("yy");
            // The counter starts at 1 on the first bill of a year and otherwise increments and
            // returns the stored number. Because it runs in the save transaction, a failed save
            // releases the number.
            SqlCommand cmd = new SqlCommand(@"
IF EXISTS (SELECT 1 FROM PurchaseSequences WHERE FinancialYear = @FinancialYear)
BEGIN
    UPDATE PurchaseSequences SET LastNumber = LastNumber + 1 WHERE FinancialYear = @FinancialYear;
    SELECT LastNumber FROM PurchaseSequences WHERE FinancialYear = @FinancialYear;
END
ELSE
BEGIN
    INSERT INTO PurchaseSequences (FinancialYear, LastNumber) VALUES (@FinancialYear, 1);
    SELECT 1;
END", con, tran);
            cmd.Parameters.AddWithValue("@FinancialYear", financialYear);
            // D6 pads to at least six digits, so 7 becomes 000007. Numbers above 999999 simply
            // grow wider.
            return "PUR" + financialYear + "-" + Convert.ToInt32(cmd.ExecuteScalar()).ToString("D6");
        }
    }
}
