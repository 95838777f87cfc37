/*
 * Loads products, customers or suppliers from an Excel workbook into the database through a
 * borderless Windows Forms dialog, and writes blank Excel templates for those same three kinds.
 * The user picks a kind in cmbDataType, which also lists its expected columns, chooses a file with
 * Browse, and presses Import. btnImport_Click checks the choice and the file, then hands off to
 * one of three import methods based on the combo text. Each import method maps the header names in
 * row 1 to column numbers, checks the headers, and walks rows 2 onward inside one SQL transaction,
 * counting each row as imported, skipped (reported as existing) or failed (blank name or
 * exception). Counts go to the status labels and failed rows fill dgFailedRows, while the template
 * download reuses the header list from ExcelHeaderValidator so templates and import checks share
 * column names.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace stockManagement
{
    /// <summary>
    /// Import state lives only in locals of the import methods, so nothing carries over between
    /// runs except what the controls still show: the path box, the count labels and the failure
    /// grid.
    /// </summary>
    public class DataImportExport : Form
    {
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label header;
        private System.Windows.Forms.ToolTip toolTip2;
        public System.Windows.Forms.Label labelId;
        private System.Windows.Forms.Button btnImport;
        public System.Windows.Forms.Label lblDrugId;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Drop-down list whose text drives the column preview, the import dispatch and the
        /// template choice. Its three items are plain English strings that ApplyLanguage never
        /// translates, so the comparisons against "Products", "Customers" and "Suppliers" hold in
        /// any language.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbDataType;

        /// <summary>
        /// Editable path box: Browse fills it, but a typed path is accepted too, and
        /// btnImport_Click checks it for blankness, existence and extension before any import
        /// starts.
        /// </summary>
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnTemplate;

        /// <summary>
        /// The caption doubles as a status line: Browse and each finished import overwrite its
        /// text.
        /// </summary>
        private System.Windows.Forms.Label lblStatus;
        /// <summary>
        /// After each committed import these three labels are rewritten as "&lt;caption&gt; :
        /// &lt;count&gt;".
        /// </summary>
        private System.Windows.Forms.Label lblImported;
        private System.Windows.Forms.Label lblSkipped;
        private System.Windows.Forms.Label lblFailed;

        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Read-only grid that is shown only after an import produced at least one failed row. It
        /// is bound to that run's DataTable with the columns Row, Item and Reason.
        /// </summary>
        private System.Windows.Forms.DataGridView dgFailedRows;
        /// <summary>
        /// White panel listing the column names for the selected data type; it stays hidden until a
        /// type with at least one template header is chosen.
        /// </summary>
        private System.Windows.Forms.Panel pnlHeaders;
        private System.Windows.Forms.Label lblHeadersTitle;
        private System.Windows.Forms.Label lblHeaderNames;

        /// <summary>
        /// Designer container that owns both tooltips; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because ApplyLanguage writes to the controls it
        /// creates.
        /// </summary>
        public DataImportExport()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        /// <summary>
        /// Replaces the English designer captions with AppLanguage.T lookups in which the English
        /// text serves as the key. Those keys must match the translation entries exactly, including
        /// the leading space of " Select Data".
        /// </summary>
        private void ApplyLanguage()
        {
            // The designer captions are already English, so no lookups are needed.
            if (AppLanguage.IsEnglish) return;
            header.Text = AppLanguage.T("Import Data");
            label5.Text = AppLanguage.T(" Select Data");
            label1.Text = AppLanguage.T("Excel File");
            lblStatus.Text = AppLanguage.T("Status");
            lblImported.Text = AppLanguage.T("Imported");
            lblSkipped.Text = AppLanguage.T("Skipped");
            lblFailed.Text = AppLanguage.T("Failed");
            btnImport.Text = AppLanguage.T("IMPORT EXCEL");
            btnTemplate.Text = AppLanguage.T("DOWNLOAD TEMPLATE");
            btnBrowse.Text = AppLanguage.T("BROWSE");
        }

        /// <summary>
        /// Closes this dialog and then hides, without closing, every open form whose Name is
        /// "GrayEffectForm".
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Counts down from the last index, so each index stays valid even if forms leave the
            // collection during the walk.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        private void DataImportExport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the expected column names for the newly selected type. For example, headers "A",
        /// "B", "C" give the title "Excel columns (3)" and the line "A   •   B   •   C". An empty
        /// header array hides the panel instead of showing a count of zero.
        /// </summary>
        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] headers = ExcelHeaderValidator.GetTemplateHeaders(cmbDataType.Text);
            if (headers.Length == 0)
            {
                pnlHeaders.Visible = false;
                return;
            }
            // The format string is translated before the count is inserted, so every translation
            // must keep the {0} placeholder.
            lblHeadersTitle.Text = string.Format(AppLanguage.T("Excel columns ({0})"), headers.Length);
            lblHeaderNames.Text = string.Join("   •   ", headers);
            pnlHeaders.Visible = true;
        }

        /// <summary>
        /// Only sets the path and the status text. The file is not opened or checked until Import
        /// is pressed, and cancelling the dialog leaves the earlier path in place.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.Title = "Select Excel File";
                // The filter offers .xlsx and .xls, the same two extensions btnImport_Click
                // accepts.
                openDialog.Filter = "Excel Files (*.xlsx)|*.xlsx|Excel 97-2003 Files (*.xls)|*.xls";
                openDialog.Multiselect = false;

                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    txtFilePath.Text = openDialog.FileName;
                    lblStatus.Text = AppLanguage.T("Excel file selected.");
                }
            }
        }

        /// <summary>
        /// Runs cheap checks in order, each stopping with a warning box: a type must be chosen, the
        /// path must be non-blank, the file must exist, and its extension must be .xlsx or .xls.
        /// Only then does it dispatch on the combo text to the matching import method.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (cmbDataType.SelectedIndex == -1)
            {
                MessageBox.Show(AppLanguage.T("Please select data type."),
                    AppLanguage.T("Import Excel"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                // Moves focus to the combo so the user can pick a type at once.
                cmbDataType.Focus();
                return;
            }

            // The text is trimmed, so a path made only of spaces counts as empty.
            if (txtFilePath.Text.Trim() == "")
            {
                MessageBox.Show(AppLanguage.T("Please select an Excel file."),
                    AppLanguage.T("Import Excel"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            if (!System.IO.File.Exists(txtFilePath.Text))
            {
                MessageBox.Show(AppLanguage.T("Selected Excel file was not found."),
                    AppLanguage.T("Import Excel"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Lower-cased with the invariant culture so that ".XLSX" or ".Xls" also pass the check
            // below.
            string extension = System.IO.Path.GetExtension(txtFilePath.Text).ToLowerInvariant();

            if (extension != ".xlsx" && extension != ".xls")
            {
                MessageBox.Show(AppLanguage.T("Please select a valid Excel file."),
                    AppLanguage.T("Import Excel"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Exact, case-sensitive matches against the combo items. A type added to the combo
            // without a branch here falls through to the not-implemented message.
            if (cmbDataType.Text == "Products")
            {
                ImportProductsFromExcel();
                return;
            }
            if (cmbDataType.Text == "Customers")
            {
                ImportCustomersFromExcel();
                return;
            }
            if (cmbDataType.Text == "Suppliers")
            {
                ImportSuppliersFromExcel();
                return;
            }

            MessageBox.Show(AppLanguage.T("This import type is not implemented yet."),
                AppLanguage.T("Import Excel"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// Imports products. It reads the header row, validates it, requires the ProductName,
        /// RetailPrice and MRP columns, then inserts each new product inside one transaction. A
        /// blank name marks the row as failed, a name that ProductAlreadyExists reports marks it as
        /// skipped, and any exception while handling the row marks it as failed with the exception
        /// message as the reason.
        /// </summary>
        private void ImportProductsFromExcel()
        {
            Melvalix.Core.XlsxReader workbook = null;
            // Clears the previous run's failure grid before any check, so an early return shows no
            // stale failures. The count labels keep their earlier text until this run finishes.
            dgFailedRows.DataSource = null;
            dgFailedRows.Visible = false;

            try
            {
                workbook = Melvalix.Core.XlsxReader.Open(txtFilePath.Text);
                int rowCount = workbook.RowCount;
                int columnCount = workbook.ColumnCount;

                // Row 1 holds the headers, so fewer than two rows means there is no record. A
                // workbook with five rows yields records in rows 2 to 5.
                if (rowCount < 2)
                {
                    MessageBox.Show(AppLanguage.T("Excel file does not contain any product records."),
                        AppLanguage.T("Import Excel"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // Build column-name→index map from row 1
                var colMap = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.OrdinalIgnoreCase);
                // Keys are trimmed and matched case-insensitively, and null or blank header cells
                // are skipped. If two columns share a name, the later column wins because the
                // indexer overwrites the entry. For example, "  retailprice " in column 8 stores
                // "retailprice" → 8, which a lookup of "RetailPrice" finds.
                for (int col = 1; col <= columnCount; col++)
                {
                    object hVal = workbook.Value(1, col);
                    if (hVal == null) continue;
                    string hName = hVal.ToString().Trim();
                    if (hName != "") colMap[hName] = col;
                }

                // ValidateExcelHeaders decides whether row 1 fits the Products template; on false
                // this method returns without showing anything itself.
                if (!ExcelHeaderValidator.ValidateExcelHeaders(workbook, columnCount, "Products"))
                {
                    return;
                }

                // These three columns must be present even when the validator accepts the sheet.
                // All other columns are looked up by name through ExcelHelper as each row is read.
                string[] importRequired = { "ProductName", "RetailPrice", "MRP" };
                foreach (string req in importRequired)
                {
                    if (!colMap.ContainsKey(req))
                    {
                        MessageBox.Show(
                            AppLanguage.T("Required column missing from Excel:") + "\n\n" + req,
                            AppLanguage.T("Invalid Excel Format"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }
                }

                int importedCount = 0;
                int skippedCount = 0;
                int failedCount = 0;

                // Collects one entry per failed sheet row: the sheet row number, the name read so
                // far (empty when blank), and the reason text. It becomes the grid's data source.
                System.Data.DataTable failedRowsTable = new System.Data.DataTable();
                failedRowsTable.Columns.Add("Row", typeof(int));
                failedRowsTable.Columns.Add("Item", typeof(string));
                failedRowsTable.Columns.Add("Reason", typeof(string));

                // One connection and one transaction cover the whole file. Every repository call
                // receives both, and Commit runs only after the last row.
                using (var conn = new System.Data.SqlClient.SqlConnection(
                    Melvalix.Core.ConnectionHelper.GetConnectionString()))
                {
                    conn.Open();
                    using (var tran = conn.BeginTransaction())
                    {
                        try
                        {
                            // Sheet rows are 1-based and row 1 is the header, so the first record
                            // is row 2 and the last is rowCount.
                            for (int row = 2; row <= rowCount; row++)
                            {
                                // Declared outside the inner try so the catch can report the name,
                                // or an empty string if reading it failed.
                                string productName = "";
                                try
                                {
                                    productName = ExcelHelper.GetExcelValue(workbook, row, colMap, "ProductName");
                                    // A blank name is recorded as failed with a translated reason,
                                    // and no other cell of that row is read.
                                    if (productName == "")
                                    {
                                        failedCount++;
                                        failedRowsTable.Rows.Add(row, "", AppLanguage.T("Product name is blank"));
                                        continue;
                                    }
                                    string productCode = ExcelHelper.GetExcelValue(workbook, row, colMap, "ProductCode");
                                    string categoryName = ExcelHelper.GetExcelValue(workbook, row, colMap, "Category");
                                    string brandName = ExcelHelper.GetExcelValue(workbook, row, colMap, "Brand");
                                    string unitName = ExcelHelper.GetExcelValue(workbook, row, colMap, "Unit");
                                    // The duplicate check runs before the category, brand and unit
                                    // calls, so a skipped row triggers none of them. Skipped rows
                                    // are counted but not listed in the grid.
                                    if (CatalogImportRepository.ProductAlreadyExists(conn, tran, productName))
                                    {
                                        skippedCount++;
                                        continue;
                                    }
                                    // The ids come back as object and are passed to the
                                    // ProductImportRow unchanged. These calls share the import
                                    // transaction, so their writes commit or roll back together
                                    // with the products.
                                    object catId = CatalogImportRepository.GetOrCreateCategory(conn, tran, categoryName);
                                    object brandId = CatalogImportRepository.GetOrCreateBrand(conn, tran, brandName);
                                    object unitId = CatalogImportRepository.GetOrCreateUnit(conn, tran, unitName);
                                    decimal retailPrice = ExcelHelper.GetDecimalValue(workbook, row, colMap, "RetailPrice");
                                    decimal mrp = ExcelHelper.GetDecimalValue(workbook, row, colMap, "MRP");
                                    decimal purchasePrice = ExcelHelper.GetDecimalValue(workbook, row, colMap, "PurchasePrice");
                                    decimal wholesalePrice = ExcelHelper.GetDecimalValue(workbook, row, colMap, "WholesalePrice");
                                    decimal gstPercentage = ExcelHelper.GetDecimalValue(workbook, row, colMap, "GSTPercentage");
                                    decimal currentStock = ExcelHelper.GetDecimalValue(workbook, row, colMap, "CurrentStock");
                                    decimal minimumStock = ExcelHelper.GetDecimalValue(workbook, row, colMap, "MinimumStock");
                                    string hsnCode = ExcelHelper.GetExcelValue(workbook, row, colMap, "HSNCode");
                                    string barcode = ExcelHelper.GetExcelValue(workbook, row, colMap, "Barcode");
                                    string description = ExcelHelper.GetExcelValue(workbook, row, colMap, "Description");
                                    // PriceIncludesGST is given false as its fallback, and
                                    // IsActive is given true.
                                    bool priceIncludesGst = ExcelHelper.GetBoolValue(workbook, row, colMap, "PriceIncludesGST", false);
                                    bool isActive = ExcelHelper.GetBoolValue(workbook, row, colMap, "IsActive", true);
                                    var productImport = new ProductImportRow
                                    {
                                        ProductCode = productCode, ProductName = productName,
                                        CategoryId = catId, BrandId = brandId, UnitId = unitId,
                                        HsnCode = hsnCode, Gst = gstPercentage,
                                        PurchasePrice = purchasePrice, RetailPrice = retailPrice, WholesalePrice = wholesalePrice, Mrp = mrp,
                                        PriceIncludesGST = priceIncludesGst,
                                        CurrentStock = currentStock, MinimumStock = minimumStock,
                                        Barcode = barcode, Description = description, IsActive = isActive
                                    };
                                    // importedCount rises only after InsertProduct returns, so a
                                    // row whose insert throws is counted as failed, not imported.
                                    CatalogImportRepository.InsertProduct(conn, tran, productImport);
                                    importedCount++;
                                }
                                catch (Exception exRow)
                                {
                                    // A row-level exception is recorded and the loop moves on. It
                                    // does not roll back earlier rows, which stay pending in the
                                    // transaction.
                                    failedCount++;
                                    failedRowsTable.Rows.Add(row, productName, exRow.Message);
                                }
                            }
                            // Commit runs once, after every row has been tried.
                            tran.Commit();
                        }
                        catch (Exception exTran)
                        {
                            // Per-row errors are absorbed inside the loop, so this handler sees
                            // only exceptions that escape it, such as one from Commit. Rollback
                            // discards every row of this run, and the method returns before the
                            // count labels change.
                            tran.Rollback();
                            MessageBox.Show(
                                AppLanguage.T("Import failed.") + "\n\n"
                                + AppLanguage.T("No products were imported.") + "\n\n" + exTran.Message,
                                AppLanguage.T("Import Error"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                // Every data row adds to exactly one of the three counts. For example, rowCount 11
                // gives 10 data rows, which might split as 7 imported, 2 skipped and 1 failed.
                lblImported.Text = AppLanguage.T("Imported") + " : " + importedCount;
                lblSkipped.Text = AppLanguage.T("Skipped") + " : " + skippedCount;
                lblFailed.Text = AppLanguage.T("Failed") + " : " + failedCount;
                lblStatus.Text = AppLanguage.T("Product import completed.");

                // The grid is bound only when something failed. Its columns are generated from the
                // DataTable, and the Contains checks guard each header rename in case a column is
                // absent.
                if (failedRowsTable.Rows.Count > 0)
                {
                    dgFailedRows.DataSource = failedRowsTable;
                    if (dgFailedRows.Columns.Contains("Row")) dgFailedRows.Columns["Row"].HeaderText = AppLanguage.T("Row");
                    // Item is relabelled for each import kind: Product here, and Customer or
                    // Supplier in the other two import methods.
                    if (dgFailedRows.Columns.Contains("Item")) dgFailedRows.Columns["Item"].HeaderText = AppLanguage.T("Product");
                    if (dgFailedRows.Columns.Contains("Reason")) dgFailedRows.Columns["Reason"].HeaderText = AppLanguage.T("Reason");
                    dgFailedRows.Visible = true;
                }
                else
                {
                    dgFailedRows.DataSource = null;
                    dgFailedRows.Visible = false;
                }

                MessageBox.Show(
                    AppLanguage.T("Product import completed.") + "\n\n" +
                    AppLanguage.T("Imported") + " : " + importedCount + "\n" +
                    AppLanguage.T("Skipped") + " : " + skippedCount + "\n" +
                    AppLanguage.T("Failed") + " : " + failedCount,
                    AppLanguage.T("Import Complete"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Catches whatever escapes outside the transaction block, such as a workbook
                // XlsxReader cannot open, a connection that fails to open, or an exception from
                // the header validator, and shows only the exception message.
                MessageBox.Show(ex.Message,
                    AppLanguage.T("Excel Import Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Imports customers with the same flow as products, but requires only the CustomerName
        /// column. Each row's name and Mobile1 are passed to CustomerAlreadyExists to decide
        /// whether it is skipped.
        /// </summary>
        private void ImportCustomersFromExcel()
        {
            Melvalix.Core.XlsxReader workbook = null;
            dgFailedRows.DataSource = null;
            dgFailedRows.Visible = false;

            try
            {
                workbook = Melvalix.Core.XlsxReader.Open(txtFilePath.Text);
                int rowCount = workbook.RowCount;
                int columnCount = workbook.ColumnCount;

                // A sheet with only a header row, or none, stops here before any database work.
                if (rowCount < 2)
                {
                    MessageBox.Show(AppLanguage.T("Excel file does not contain any customer records."),
                        AppLanguage.T("Import Excel"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // Build column-name→index map from row 1
                var colMap = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.OrdinalIgnoreCase);
                // Uses the same header map as the product import: trimmed, case-insensitive, with
                // a later duplicate name overwriting an earlier one.
                for (int col = 1; col <= columnCount; col++)
                {
                    object hVal = workbook.Value(1, col);
                    if (hVal == null) continue;
                    string hName = hVal.ToString().Trim();
                    if (hName != "") colMap[hName] = col;
                }

                // Validation against the Customers template runs before the CustomerName check, so
                // a sheet the validator rejects never reaches that message.
                if (!ExcelHeaderValidator.ValidateExcelHeaders(workbook, columnCount, "Customers")) return;

                if (!colMap.ContainsKey("CustomerName"))
                {
                    MessageBox.Show(
                        AppLanguage.T("Required column missing from Excel:") + "\n\nCustomerName",
                        AppLanguage.T("Invalid Excel Format"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                int importedCount = 0;
                int skippedCount = 0;
                int failedCount = 0;

                System.Data.DataTable failedRowsTable = new System.Data.DataTable();
                failedRowsTable.Columns.Add("Row", typeof(int));
                failedRowsTable.Columns.Add("Item", typeof(string));
                failedRowsTable.Columns.Add("Reason", typeof(string));

                using (var conn = new System.Data.SqlClient.SqlConnection(Melvalix.Core.ConnectionHelper.GetConnectionString()))
                {
                    conn.Open();
                    using (var tran = conn.BeginTransaction())
                    {
                        try
                        {
                            for (int rowNumber = 2; rowNumber <= rowCount; rowNumber++)
                            {
                                // Declared before the inner try so a failure after the name was
                                // read still lists that name in the grid.
                                string customerName = "";
                                try
                                {
                                    customerName = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "CustomerName");
                                    // A blank name fails the row at once, with a translated reason
                                    // and an empty Item cell.
                                    if (customerName == "")
                                    {
                                        failedCount++;
                                        failedRowsTable.Rows.Add(rowNumber, "", AppLanguage.T("Customer name is blank"));
                                        continue;
                                    }

                                    string contactPerson = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "ContactPerson");
                                    string mobile1 = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Mobile1");
                                    string mobile2 = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Mobile2");
                                    string email = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Email");
                                    string customerType = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "CustomerType");
                                    string gstin = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "GSTIN");
                                    string pan = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "PAN");
                                    string address = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Address");
                                    string city = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "City");
                                    string state = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "State");
                                    string pincode = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Pincode");
                                    string notes = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Notes");

                                    // A blank CustomerType is replaced with "Retail" before the
                                    // row is built.
                                    if (customerType == "") customerType = "Retail";
                                    // CreditDays, CreditLimit and IsActive are read before the
                                    // duplicate check, so an exception from any of them fails the
                                    // row even when the customer would have been skipped.
                                    int creditDays = ExcelHelper.GetIntValue(workbook, rowNumber, colMap, "CreditDays");
                                    decimal creditLimit = ExcelHelper.GetDecimalValue(workbook, rowNumber, colMap, "CreditLimit");
                                    bool isActive = ExcelHelper.GetBoolValue(workbook, rowNumber, colMap, "IsActive", true);

                                    // Both the name and Mobile1 go to the duplicate check. A match
                                    // counts the row as skipped and leaves it out of the grid.
                                    if (CatalogImportRepository.CustomerAlreadyExists(conn, tran, customerName, mobile1))
                                    {
                                        skippedCount++;
                                        continue;
                                    }

                                    var customerImport = new CustomerImportRow
                                    {
                                        CustomerName = customerName, ContactPerson = contactPerson,
                                        Mobile1 = mobile1, Mobile2 = mobile2, Email = email,
                                        CustomerType = customerType, Gstin = gstin, Pan = pan,
                                        Address = address, City = city, State = state, Pincode = pincode,
                                        CreditDays = creditDays, CreditLimit = creditLimit, Notes = notes, IsActive = isActive
                                    };
                                    // The insert shares the import transaction, so it becomes
                                    // permanent only at the Commit after the loop.
                                    CatalogImportRepository.InsertCustomer(conn, tran, customerImport);
                                    importedCount++;
                                }
                                catch (Exception exRow)
                                {
                                    failedCount++;
                                    failedRowsTable.Rows.Add(rowNumber, customerName, exRow.Message);
                                }
                            }

                            // Single commit after all rows, as in the product import.
                            tran.Commit();
                        }
                        catch (Exception exTran)
                        {
                            // Undoes every customer inserted in this run and returns before the
                            // labels are updated, so they keep their earlier counts.
                            tran.Rollback();
                            MessageBox.Show(
                                AppLanguage.T("Customer import failed.") + "\n\n" +
                                AppLanguage.T("No customers were imported.") + "\n\n" + exTran.Message,
                                AppLanguage.T("Import Error"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                lblImported.Text = AppLanguage.T("Imported") + " : " + importedCount;
                lblSkipped.Text = AppLanguage.T("Skipped") + " : " + skippedCount;
                lblFailed.Text = AppLanguage.T("Failed") + " : " + failedCount;
                lblStatus.Text = AppLanguage.T("Customer import completed.");

                // The failure grid gets the same three columns as the product import, with Item
                // relabelled Customer.
                if (failedRowsTable.Rows.Count > 0)
                {
                    dgFailedRows.DataSource = failedRowsTable;
                    if (dgFailedRows.Columns.Contains("Row")) dgFailedRows.Columns["Row"].HeaderText = AppLanguage.T("Row");
                    if (dgFailedRows.Columns.Contains("Item")) dgFailedRows.Columns["Item"].HeaderText = AppLanguage.T("Customer");
                    if (dgFailedRows.Columns.Contains("Reason")) dgFailedRows.Columns["Reason"].HeaderText = AppLanguage.T("Reason");
                    dgFailedRows.Visible = true;
                }
                else
                {
                    dgFailedRows.DataSource = null;
                    dgFailedRows.Visible = false;
                }

                MessageBox.Show(
                    AppLanguage.T("Customer import completed.") + "\n\n" +
                    AppLanguage.T("Imported") + " : " + importedCount + "\n" +
                    AppLanguage.T("Skipped") + " : " + skippedCount + "\n" +
                    AppLanguage.T("Failed") + " : " + failedCount,
                    AppLanguage.T("Import Complete"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    AppLanguage.T("Customer Import Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Imports suppliers with the customer flow, requiring only the SupplierName column. There
        /// is no type column here, so no default type is filled in.
        /// </summary>
        private void ImportSuppliersFromExcel()
        {
            Melvalix.Core.XlsxReader workbook = null;
            dgFailedRows.DataSource = null;
            dgFailedRows.Visible = false;

            try
            {
                workbook = Melvalix.Core.XlsxReader.Open(txtFilePath.Text);
                int rowCount = workbook.RowCount;
                int columnCount = workbook.ColumnCount;

                if (rowCount < 2)
                {
                    MessageBox.Show(AppLanguage.T("Excel file does not contain any supplier records."),
                        AppLanguage.T("Import Excel"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // Build column-name→index map from row 1
                var colMap = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.OrdinalIgnoreCase);
                for (int col = 1; col <= columnCount; col++)
                {
                    object hVal = workbook.Value(1, col);
                    if (hVal == null) continue;
                    string hName = hVal.ToString().Trim();
                    if (hName != "") colMap[hName] = col;
                }

                // Validation runs against the Suppliers template before the SupplierName check.
                if (!ExcelHeaderValidator.ValidateExcelHeaders(workbook, columnCount, "Suppliers")) return;

                if (!colMap.ContainsKey("SupplierName"))
                {
                    MessageBox.Show(
                        AppLanguage.T("Required column missing from Excel:") + "\n\nSupplierName",
                        AppLanguage.T("Invalid Excel Format"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                int importedCount = 0;
                int skippedCount = 0;
                int failedCount = 0;

                System.Data.DataTable failedRowsTable = new System.Data.DataTable();
                failedRowsTable.Columns.Add("Row", typeof(int));
                failedRowsTable.Columns.Add("Item", typeof(string));
                failedRowsTable.Columns.Add("Reason", typeof(string));

                using (var conn = new System.Data.SqlClient.SqlConnection(Melvalix.Core.ConnectionHelper.GetConnectionString()))
                {
                    conn.Open();
                    using (var tran = conn.BeginTransaction())
                    {
                        try
                        {
                            for (int rowNumber = 2; rowNumber <= rowCount; rowNumber++)
                            {
                                string supplierName = "";
                                try
                                {
                                    // The name read here is kept for the grid if a later step of
                                    // this row throws.
                                    supplierName = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "SupplierName");
                                    if (supplierName == "")
                                    {
                                        failedCount++;
                                        failedRowsTable.Rows.Add(rowNumber, "", AppLanguage.T("Supplier name is blank"));
                                        continue;
                                    }

                                    string contactPerson = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "ContactPerson");
                                    string mobile1 = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Mobile1");
                                    string mobile2 = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Mobile2");
                                    string email = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Email");
                                    string gstin = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "GSTIN");
                                    string pan = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "PAN");
                                    string address = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Address");
                                    string city = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "City");
                                    string state = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "State");
                                    string pincode = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Pincode");
                                    string notes = ExcelHelper.GetExcelValue(workbook, rowNumber, colMap, "Notes");
                                    // Here the duplicate check comes before CreditDays,
                                    // CreditLimit and IsActive are read, so those cells are never
                                    // parsed for a skipped row.
                                    if (CatalogImportRepository.SupplierAlreadyExists(conn, tran, supplierName, mobile1))
                                    {
                                        skippedCount++;
                                        continue;
                                    }
                                    int creditDays = ExcelHelper.GetIntValue(workbook, rowNumber, colMap, "CreditDays");
                                    decimal creditLimit = ExcelHelper.GetDecimalValue(workbook, rowNumber, colMap, "CreditLimit");
                                    bool isActive = ExcelHelper.GetBoolValue(workbook, rowNumber, colMap, "IsActive", true);

                                    var supplierImport = new SupplierImportRow
                                    {
                                        SupplierName = supplierName, ContactPerson = contactPerson,
                                        Mobile1 = mobile1, Mobile2 = mobile2, Email = email,
                                        Gstin = gstin, Pan = pan,
                                        Address = address, City = city, State = state, Pincode = pincode,
                                        CreditDays = creditDays, CreditLimit = creditLimit, Notes = notes, IsActive = isActive
                                    };
                                    // importedCount rises only after the insert returns without an
                                    // exception.
                                    CatalogImportRepository.InsertSupplier(conn, tran, supplierImport);
                                    importedCount++;
                                }
                                catch (Exception exRow)
                                {
                                    failedCount++;
                                    failedRowsTable.Rows.Add(rowNumber, supplierName, exRow.Message);
                                }
                            }

                            // Single commit after every row has been tried.
                            tran.Commit();
                        }
                        catch (Exception exTran)
                        {
                            // Discards every supplier inserted in this run, and the method returns
                            // without touching the count labels or the grid.
                            tran.Rollback();
                            MessageBox.Show(
                                AppLanguage.T("Supplier import failed.") + "\n\n" +
                                AppLanguage.T("No suppliers were imported.") + "\n\n" + exTran.Message,
                                AppLanguage.T("Import Error"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                lblImported.Text = AppLanguage.T("Imported") + " : " + importedCount;
                lblSkipped.Text = AppLanguage.T("Skipped") + " : " + skippedCount;
                lblFailed.Text = AppLanguage.T("Failed") + " : " + failedCount;
                lblStatus.Text = AppLanguage.T("Supplier import completed.");

                // The grid is shown only when at least one supplier row failed; otherwise it is
                // unbound and hidden again.
                if (failedRowsTable.Rows.Count > 0)
                {
                    dgFailedRows.DataSource = failedRowsTable;
                    if (dgFailedRows.Columns.Contains("Row")) dgFailedRows.Columns["Row"].HeaderText = AppLanguage.T("Row");
                    if (dgFailedRows.Columns.Contains("Item")) dgFailedRows.Columns["Item"].HeaderText = AppLanguage.T("Supplier");
                    if (dgFailedRows.Columns.Contains("Reason")) dgFailedRows.Columns["Reason"].HeaderText = AppLanguage.T("Reason");
                    dgFailedRows.Visible = true;
                }
                else
                {
                    dgFailedRows.DataSource = null;
                    dgFailedRows.Visible = false;
                }

                MessageBox.Show(
                    AppLanguage.T("Supplier import completed.") + "\n\n" +
                    AppLanguage.T("Imported") + " : " + importedCount + "\n" +
                    AppLanguage.T("Skipped") + " : " + skippedCount + "\n" +
                    AppLanguage.T("Failed") + " : " + failedCount,
                    AppLanguage.T("Import Complete"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    AppLanguage.T("Supplier Import Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Writes a blank import template for the selected type. It checks that a type is chosen
        /// and supported, asks for a save path, then calls CreateExcelTemplate; cancelling the save
        /// dialog ends quietly.
        /// </summary>
        private void btnDownloadTemplate_Click(object sender, EventArgs e)
        {
            if (cmbDataType.SelectedIndex == -1)
            {
                MessageBox.Show(AppLanguage.T("Please select data type first."),
                    AppLanguage.T("Download Template"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                cmbDataType.Focus();
                return;
            }

            // The trimmed text is used both for the support check and for the suggested file name.
            string selectedData = cmbDataType.Text.Trim();

            string[] supportedTemplates =
            {
                "Products",
                "Customers",
                "Suppliers"
            };

            // Contains is the LINQ extension on the array and compares case-sensitively.
            if (!supportedTemplates.Contains(selectedData))
            {
                MessageBox.Show(AppLanguage.T("Template is not available for the selected data type."),
                    AppLanguage.T("Download Template"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = "Save Excel Template";
                dialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                dialog.DefaultExt = "xlsx";
                dialog.AddExtension = true;
                // Suggests a name such as "Customers_Import_Template.xlsx", and AddExtension
                // appends .xlsx if the user types a name without it.
                dialog.FileName = selectedData + "_Import_Template.xlsx";

                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string filePath = dialog.FileName;

                CreateExcelTemplate(selectedData, filePath);
            }
        }

        /// <summary>
        /// Builds the template in two rows. Row 1 gets the headers from
        /// ExcelHeaderValidator.GetTemplateHeaders, the same list that drives the column preview,
        /// and row 2 gets one sample record. Any exception, including one from Save, is shown as a
        /// template error instead of the success message.
        /// </summary>
        private void CreateExcelTemplate(string dataType, string filePath)
        {
            try
            {
                var w = new Melvalix.Core.XlsxWriter(dataType);
                string[] headers = ExcelHeaderValidator.GetTemplateHeaders(dataType);
                // The header array is 0-based while sheet columns are 1-based, so headers[0] lands
                // in column 1.
                for (int col = 0; col < headers.Length; col++)
                    w.SetHeader(1, col + 1, headers[col]);

                // Sample values are placed by column number, so they line up with the headers only
                // while GetTemplateHeaders keeps the order these numbers assume.
                if (dataType == "Products")
                {
                    w.Set(2, 1, "Example Product");     w.Set(2, 2, "P001");
                    w.Set(2, 3, "Example Category");    w.Set(2, 4, "Example Brand");
                    w.Set(2, 5, "PCS");                 w.Set(2, 6, "1234");
                    w.Set(2, 7, "18");                  w.Set(2, 8, "100");
                    w.Set(2, 9, "120");                 w.Set(2, 10, "110");
                    w.Set(2, 11, "120");                w.Set(2, 12, "1");
                    w.Set(2, 13, "0");                  w.Set(2, 14, "5");
                    w.Set(2, 15, "");                   w.Set(2, 16, "Example product");
                    w.Set(2, 17, "1");
                }
                else if (dataType == "Customers")
                {
                    w.Set(2, 1, "Example Customer");    w.Set(2, 2, "Contact Person");
                    w.Set(2, 3, "9876543210");          w.Set(2, 4, "");
                    w.Set(2, 5, "customer@example.com"); w.Set(2, 6, "Retail");
                    w.Set(2, 7, "");                    w.Set(2, 8, "");
                    w.Set(2, 9, "Example Address");     w.Set(2, 10, "Ratnagiri");
                    w.Set(2, 11, "Maharashtra");        w.Set(2, 12, "415612");
                    w.Set(2, 13, "0");                  w.Set(2, 14, "0");
                    w.Set(2, 15, "Example customer");   w.Set(2, 16, "1");
                }
                else // Suppliers
                {
                    // Any dataType other than Products or Customers reaches this branch;
                    // btnDownloadTemplate_Click passes only the three supported names, so here it
                    // is Suppliers.
                    w.Set(2, 1, "Example Supplier");    w.Set(2, 2, "Contact Person");
                    w.Set(2, 3, "9876543210");          w.Set(2, 4, "");
                    w.Set(2, 5, "supplier@example.com"); w.Set(2, 6, "");
                    w.Set(2, 7, "");                    w.Set(2, 8, "Example Address");
                    w.Set(2, 9, "Ratnagiri");           w.Set(2, 10, "Maharashtra");
                    w.Set(2, 11, "415612");             w.Set(2, 12, "0");
                    w.Set(2, 13, "0");                  w.Set(2, 14, "Example supplier");
                    w.Set(2, 15, "1");
                }

                // The success message below appears only if Save returns without throwing.
                w.Save(filePath);

                // The data type name itself goes through AppLanguage.T, so a translation for
                // "Products", "Customers" or "Suppliers" shows in the message.
                MessageBox.Show(AppLanguage.T(dataType) + " " + AppLanguage.T("Excel template created successfully.") + "\n\n" + AppLanguage.T("File:") + "\n" + filePath,
                    AppLanguage.T("Template Created"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AppLanguage.T("Unable to create Excel template.") + "\n\n" + ex.Message,
                    AppLanguage.T("Template Error"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Releases the designer container, which disposes both tooltips, then lets the base Form
        /// dispose the controls.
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
        /// Creates and lays out every control, wires the click, selection-change and load handlers,
        /// and sets btnImport as AcceptButton so Enter starts an import. The combo is a
        /// DropDownList holding the three data types, so its text is always one of them or empty.
        /// pnlHeaders and dgFailedRows start hidden, and with no border the form draws no caption
        /// bar, leaving btnClose as its visible close control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDrugId = new System.Windows.Forms.Label();
            this.header = new System.Windows.Forms.Label();
            this.labelId = new System.Windows.Forms.Label();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblImported = new System.Windows.Forms.Label();
            this.lblSkipped = new System.Windows.Forms.Label();
            this.lblFailed = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnTemplate = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.dgFailedRows = new System.Windows.Forms.DataGridView();
            this.pnlHeaders = new System.Windows.Forms.Panel();
            this.lblHeaderNames = new System.Windows.Forms.Label();
            this.lblHeadersTitle = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.pnlHeaders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFailedRows)).BeginInit();
            this.SuspendLayout();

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
            this.btnClose.Location = new System.Drawing.Point(692, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(61, 37);
            this.btnClose.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnClose, "Close");
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            this.panel1.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.lblDrugId);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.labelId);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(765, 49);
            this.panel1.TabIndex = 0;

            this.lblDrugId.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblDrugId.AutoSize = true;
            this.lblDrugId.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDrugId.Location = new System.Drawing.Point(484, 14);
            this.lblDrugId.Name = "lblDrugId";
            this.lblDrugId.Size = new System.Drawing.Size(0, 20);
            this.lblDrugId.TabIndex = 91;
            this.lblDrugId.Visible = false;

            this.header.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.header.AutoSize = true;
            this.header.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 24F);
            this.header.ForeColor = System.Drawing.SystemColors.Control;
            this.header.Location = new System.Drawing.Point(4, 5);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(158, 37);
            this.header.TabIndex = 90;
            this.header.Text = "Import Data";

            this.labelId.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelId.AutoSize = true;
            this.labelId.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelId.Location = new System.Drawing.Point(180, 9);
            this.labelId.Name = "labelId";
            this.labelId.Size = new System.Drawing.Size(0, 20);
            this.labelId.TabIndex = 83;
            this.labelId.Visible = false;

            this.toolTip2.IsBalloon = true;
            this.toolTip2.ToolTipTitle = "Barcode info";

            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri Light", 14.25F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label5.Location = new System.Drawing.Point(79, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 23);
            this.label5.TabIndex = 82;
            this.label5.Text = " Select Data";

            this.cmbDataType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbDataType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataType.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Items.AddRange(new object[] { "Products", "Customers", "Suppliers" });
            this.cmbDataType.Location = new System.Drawing.Point(184, 78);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new System.Drawing.Size(192, 32);
            this.cmbDataType.TabIndex = 1;
            this.cmbDataType.SelectedIndexChanged += new System.EventHandler(this.cmbDataType_SelectedIndexChanged);

            this.txtFilePath.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtFilePath.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtFilePath.Location = new System.Drawing.Point(184, 136);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(359, 32);
            this.txtFilePath.TabIndex = 2;

            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri Light", 14.25F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label1.Location = new System.Drawing.Point(79, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 23);
            this.label1.TabIndex = 84;
            this.label1.Text = "Excel File";

            this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Calibri Light", 14.25F);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblStatus.Location = new System.Drawing.Point(79, 440);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(57, 23);
            this.lblStatus.TabIndex = 87;
            this.lblStatus.Text = "Status";

            this.lblImported.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblImported.AutoSize = true;
            this.lblImported.Font = new System.Drawing.Font("Calibri Light", 14.25F);
            this.lblImported.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblImported.Location = new System.Drawing.Point(79, 512);
            this.lblImported.Name = "lblImported";
            this.lblImported.Size = new System.Drawing.Size(82, 23);
            this.lblImported.TabIndex = 88;
            this.lblImported.Text = "Imported";

            this.lblSkipped.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSkipped.AutoSize = true;
            this.lblSkipped.Font = new System.Drawing.Font("Calibri Light", 14.25F);
            this.lblSkipped.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblSkipped.Location = new System.Drawing.Point(79, 560);
            this.lblSkipped.Name = "lblSkipped";
            this.lblSkipped.Size = new System.Drawing.Size(70, 23);
            this.lblSkipped.TabIndex = 89;
            this.lblSkipped.Text = "Skipped";

            this.lblFailed.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFailed.AutoSize = true;
            this.lblFailed.Font = new System.Drawing.Font("Calibri Light", 14.25F);
            this.lblFailed.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblFailed.Location = new System.Drawing.Point(79, 608);
            this.lblFailed.Name = "lblFailed";
            this.lblFailed.Size = new System.Drawing.Size(54, 23);
            this.lblFailed.TabIndex = 90;
            this.lblFailed.Text = "Failed";

            this.panel2.BackColor = System.Drawing.Color.Silver;
            this.panel2.Location = new System.Drawing.Point(72, 390);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(614, 3);
            this.panel2.TabIndex = 6;

            this.btnImport.BackColor = System.Drawing.Color.FromArgb(30, 144, 255);
            this.btnImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImport.FlatAppearance.BorderSize = 0;
            this.btnImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(24, 115, 204);
            this.btnImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(27, 130, 230);
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImport.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnImport.ForeColor = System.Drawing.Color.White;
            this.btnImport.Image = global::stockManagement.Properties.Resources.import;
            this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.Location = new System.Drawing.Point(184, 312);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(177, 35);
            this.btnImport.TabIndex = 4;
            this.btnImport.Text = "IMPORT EXCEL";
            this.btnImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);

            this.btnTemplate.BackColor = System.Drawing.Color.FromArgb(30, 144, 255);
            this.btnTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTemplate.FlatAppearance.BorderSize = 0;
            this.btnTemplate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(24, 115, 204);
            this.btnTemplate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(27, 130, 230);
            this.btnTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTemplate.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnTemplate.ForeColor = System.Drawing.Color.White;
            this.btnTemplate.Image = global::stockManagement.Properties.Resources.download_white;
            this.btnTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTemplate.Location = new System.Drawing.Point(431, 312);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(241, 35);
            this.btnTemplate.TabIndex = 5;
            this.btnTemplate.Text = "DOWNLOAD TEMPLATE";
            this.btnTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTemplate.UseVisualStyleBackColor = false;
            this.btnTemplate.Click += new System.EventHandler(this.btnDownloadTemplate_Click);

            this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(90, 98, 108);
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(24, 115, 204);
            this.btnBrowse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(27, 130, 230);
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnBrowse.ForeColor = System.Drawing.Color.White;
            this.btnBrowse.Image = global::stockManagement.Properties.Resources.search;
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(549, 136);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(123, 32);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "BROWSE";
            this.btnBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);

            this.dgFailedRows.AllowUserToAddRows = false;
            this.dgFailedRows.AllowUserToDeleteRows = false;
            this.dgFailedRows.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgFailedRows.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dgFailedRows.BackgroundColor = System.Drawing.Color.White;
            this.dgFailedRows.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgFailedRows.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgFailedRows.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgFailedRows.EnableHeadersVisualStyles = false;
            this.dgFailedRows.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.dgFailedRows.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
            this.dgFailedRows.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.dgFailedRows.ColumnHeadersDefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.dgFailedRows.ColumnHeadersDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.dgFailedRows.ColumnHeadersHeight = 30;
            this.dgFailedRows.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgFailedRows.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dgFailedRows.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(59, 63, 69);
            this.dgFailedRows.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 243, 230);
            this.dgFailedRows.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(59, 63, 69);
            this.dgFailedRows.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(250, 251, 252);
            this.dgFailedRows.GridColor = System.Drawing.Color.FromArgb(231, 233, 236);
            this.dgFailedRows.RowHeadersVisible = false;
            this.dgFailedRows.RowTemplate.Height = 28;
            this.dgFailedRows.RowTemplate.DividerHeight = 1;
            this.dgFailedRows.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgFailedRows.ReadOnly = true;
            this.dgFailedRows.AllowUserToResizeRows = false;
            this.dgFailedRows.MultiSelect = false;
            this.dgFailedRows.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgFailedRows.Location = new System.Drawing.Point(260, 435);
            this.dgFailedRows.Name = "dgFailedRows";
            this.dgFailedRows.Size = new System.Drawing.Size(426, 235);
            this.dgFailedRows.TabIndex = 7;
            this.dgFailedRows.Visible = false;

            this.pnlHeaders.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlHeaders.BackColor = System.Drawing.Color.White;
            this.pnlHeaders.Controls.Add(this.lblHeaderNames);
            this.pnlHeaders.Controls.Add(this.lblHeadersTitle);
            this.pnlHeaders.Location = new System.Drawing.Point(184, 182);
            this.pnlHeaders.Name = "pnlHeaders";
            this.pnlHeaders.Padding = new System.Windows.Forms.Padding(10, 8, 10, 8);
            this.pnlHeaders.Size = new System.Drawing.Size(488, 112);
            this.pnlHeaders.TabIndex = 16;
            this.pnlHeaders.Visible = false;

            this.lblHeadersTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeadersTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblHeadersTitle.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.lblHeadersTitle.Location = new System.Drawing.Point(10, 8);
            this.lblHeadersTitle.Name = "lblHeadersTitle";
            this.lblHeadersTitle.Size = new System.Drawing.Size(468, 24);
            this.lblHeadersTitle.TabIndex = 0;
            this.lblHeadersTitle.Text = "Excel columns (0)";

            this.lblHeaderNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeaderNames.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblHeaderNames.ForeColor = System.Drawing.Color.FromArgb(90, 101, 112);
            this.lblHeaderNames.Location = new System.Drawing.Point(10, 32);
            this.lblHeaderNames.Name = "lblHeaderNames";
            this.lblHeaderNames.Size = new System.Drawing.Size(468, 72);
            this.lblHeaderNames.TabIndex = 1;

            this.AcceptButton = this.btnImport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(245, 246, 248);
            this.ClientSize = new System.Drawing.Size(765, 694);
            this.Controls.Add(this.pnlHeaders);
            this.Controls.Add(this.dgFailedRows);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblFailed);
            this.Controls.Add(this.lblSkipped);
            this.Controls.Add(this.lblImported);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnTemplate);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbDataType);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnImport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DataImportExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormatData";
            this.Load += new System.EventHandler(this.DataImportExport_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlHeaders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgFailedRows)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
