/*
 * Drives the product, barcode, import and quotation screens end to end against the shared "db"
 * database. Each test inserts its categories, units, products and customers directly with the SQL
 * helpers, opens the screen, fills controls found by name with Get, and clicks buttons inside
 * Modal.Answer, which answers every dialog in order and returns what each one said. The results
 * are then checked both on screen and in the database. Unique adds eight GUID hex characters to
 * every name, so rows left by earlier tests in the shared database never match. Call invokes
 * private event handlers by reflection where no button raises the event.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melvalix.Core;
using stockManagement;
using Xunit;

namespace ShopLog.Tests
{
    [Collection("db")]
    public class ProductTests
    {
        /// <summary>
        /// Searches the whole control tree by Name and casts the first match; a missing name throws
        /// on the [0] index and a wrong type fails the cast.
        /// </summary>
        static T Get<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        static object Scalar(string sql, params object[] args)
        {
            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            using (var cmd = new SqlCommand(sql, con))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Showing a form must open no dialog, so the list of dialog texts must be empty.
        /// </summary>
        static void Open(Form form) => Assert.Empty(Modal.Answer(form.Show));

        /// <summary>
        /// For example, Unique("Soap") gives "Soap " followed by eight hex characters, such as
        /// "Soap 1a2b3c4d".
        /// </summary>
        static string Unique(string prefix) => prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// NewLookup("Categories", "Category", n) inserts n into CategoryName and returns the new
        /// CategoryId through OUTPUT; table and key are placed directly into the SQL, so only the
        /// fixed names used in this file are passed.
        /// </summary>
        static int NewLookup(string table, string key, string name) =>
            Convert.ToInt32(Scalar("INSERT INTO " + table + " (" + key + "Name, IsActive, CreatedDate) OUTPUT INSERTED." + key + "Id VALUES (@p0, 1, GETDATE())", name));

        /// <summary>
        /// Every product made here has 5% GST and a retail price of 250 with GST included; the
        /// variant and quotation tests rely on that 250.
        /// </summary>
        static int NewProduct(string name, string code, string barcode, int categoryId, int unitId) =>
            Convert.ToInt32(Scalar(@"INSERT INTO Products (ProductCode, ProductName, CategoryId, UnitId, Barcode, GSTPercentage, RetailPrice, PriceIncludesGST, IsActive, CreatedDate)
OUTPUT INSERTED.ProductId VALUES (@p0, @p1, @p2, @p3, @p4, 5, 250, 1, 1, GETDATE())", code, name, categoryId, unitId, barcode));

        [Fact]
        public void ProductWithANewCategoryIsAddedThenEditedAndSavedUnchanged()
        {
            // The category and unit are new names typed into the combo boxes, not existing
            // entries.
            string name = Unique("Soap"), category = Unique("Cat"), unit = Unique("Unit");
            using (var form = new addEditProduct())
            {
                Open(form);
                Get<TextBox>(form, "txtProductName").Text = name;
                Get<ComboBox>(form, "cmbCategory").Text = category;
                Get<ComboBox>(form, "cmbUnit").Text = unit;
                Get<TextBox>(form, "txtRetailPrice").Text = "120";
                Get<ComboBox>(form, "cmbGST").SelectedItem = "18";
                Get<TextBox>(form, "txtMRP").Text = Get<TextBox>(form, "txtWholesalePrice").Text = ""; // left empty: 0
                Get<TextBox>(form, "txtCurrentStock").Text = "";
                // Answers the three dialogs of the first save in order: Yes, Yes, then OK.
                var said = Modal.Answer(() => Get<Button>(form, "btnSave").PerformClick(), "Yes", "Yes", "OK");
                Assert.Equal(3, said.Count); // the empty stock does not convert: the entry stays for the user to mend
                Assert.Equal(name, Get<TextBox>(form, "txtProductName").Text);
                // With the stock set to 0, the second save raises only the success message.
                Get<TextBox>(form, "txtCurrentStock").Text = "0";
                Assert.Equal(new[] { "Product added successfully." }, Modal.Answer(() => Get<Button>(form, "btnSave").PerformClick()));
            }

            // The unique product name finds exactly the row this test added.
            int id = Convert.ToInt32(Scalar("SELECT ProductId FROM Products WHERE ProductName = @p0", name));
            Assert.Equal(category, Scalar("SELECT C.CategoryName FROM Products P JOIN Categories C ON P.CategoryId = C.CategoryId WHERE P.ProductId = @p0", id));
            Assert.Equal(18m, Scalar("SELECT GSTPercentage FROM Products WHERE ProductId = @p0", id));
            // MRP plus wholesale price is 0 only if both empty fields were stored as 0.
            Assert.Equal(0m, Scalar("SELECT MRP + WholesalePrice FROM Products WHERE ProductId = @p0", id));

            // Setting ProductId opens the form on the stored product for editing.
            using (var form = new addEditProduct { ProductId = id })
            {
                Open(form);
                // The GST stored as 18 is loaded back into the combo box.
                Assert.Equal("18", Get<ComboBox>(form, "cmbGST").Text);
                var said = Modal.Answer(() => Get<Button>(form, "btnSave").PerformClick());
                Assert.Equal(new[] { "Product updated successfully." }, said);
            }
            // Saving without changes still sets ModifiedDate and keeps the retail price at 120.
            Assert.NotEqual(DBNull.Value, Scalar("SELECT ModifiedDate FROM Products WHERE ProductId = @p0", id));
            Assert.Equal(120m, Scalar("SELECT RetailPrice FROM Products WHERE ProductId = @p0", id));
        }

        [Fact]
        public void ApparelVariantsOfAProductAreGeneratedAndListed()
        {
            // Saves the current vertical so finally can restore it; the variant button is visible
            // only for Apparel, as asserted below.
            object vertical = Scalar("SELECT TOP 1 ShopVertical FROM ShopDetails ORDER BY ShopId");
            Scalar("UPDATE ShopDetails SET ShopVertical = 'Apparel'");
            try
            {
                string name = Unique("Shirt"), style = Unique("ST").Replace(" ", "");
                // The product starts with an empty barcode and a new category and unit of its own.
                int id = NewProduct(name, Unique("C"), "", NewLookup("Categories", "Category", Unique("Cat")), NewLookup("Units", "Unit", Unique("U")));
                int rows = 0;

                using (var form = new addEditProduct { ProductId = id })
                {
                    Open(form);
                    Assert.True(Get<Button>(form, "btnAddVariant").Visible);
                    Form generator = null;
                    // The action fills the generator dialog and clicks Generate; "Yes" and "OK"
                    // answer the two dialogs that follow. Sizes S and M with colour Red give two
                    // combinations: the product is attached as S / Red and one new product is made
                    // for M / Red.
                    var said = Modal.Answer(() => Get<Button>(form, "btnAddVariant").PerformClick(), (Action<Form>)(gv =>
                    {
                        generator = gv;
                        Get<TextBox>(gv, "txtStyleCode").Text = style;
                        Get<TextBox>(gv, "txtSizes").Text = "S, M";
                        Get<TextBox>(gv, "txtColors").Text = "Red";
                        Get<Button>(gv, "btnGenerate").PerformClick();
                    }), "Yes", "OK");
                    Assert.Equal("Product attached to the style, plus 1 new product(s) created successfully.", said.Last());
                    // The generator dialog is disposed once generation finishes.
                    Assert.True(generator.IsDisposed);
                    // The edit form now shows the style, size and colour the product was given.
                    Assert.Equal("Style: " + style + "   |   Size: S   |   Color: Red", Get<Label>(form, "lblStyleInfo").Text);

                    // The row count is read inside the action because the variants dialog is
                    // closed and gone once the step returns.
                    Modal.Answer(() => Get<Button>(form, "btnViewVariants").PerformClick(), (Action<Form>)(vv =>
                    {
                        rows = Get<DataGridView>(vv, "dgVariants").Rows.Count;
                        Get<Button>(vv, "btnClose").PerformClick();
                    }));
                }

                // Two variants: the original product and the new one.
                Assert.Equal(2, rows);
                using (var view = new ViewStyleVariants { StyleCode = style })
                {
                    Open(view);
                    var grid = Get<DataGridView>(view, "dgVariants");
                    // The original keeps its name, the new variant gets " - M / Red" appended, and
                    // it takes the base product's retail price of 250.
                    Assert.Equal(new[] { name, name + " - M / Red" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ProductName"].Value));
                    Assert.Equal(new object[] { "M", "Red", 250m }, new[] { "Size", "Color", "RetailPrice" }.Select(c => grid.Rows[1].Cells[c].Value));
                }
                // No visible overlay may remain after all the dialogs have closed.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "GrayEffectForm" && f.Visible);
            }
            finally
            {
                // Runs even on failure, so the shop vertical set to Apparel does not leak into
                // other tests.
                Scalar("UPDATE ShopDetails SET ShopVertical = @p0", vertical);
            }
        }

        [Fact]
        public void BarcodeStickersArePreviewedWithCopiesAndACodeBecomesABarcode()
        {
            // Spaces are removed so the tag can be used both as search text and as the prefix of
            // codes and barcodes.
            string tag = Unique("Stk").Replace(" ", "");
            int category = NewLookup("Categories", "Category", tag), unit = NewLookup("Units", "Unit", tag);
            // A has barcode tag-BC and B has none; C's code is the same as A's barcode.
            int withBarcode = NewProduct(tag + " A", tag + "A", tag + "-BC", category, unit);
            int withoutBarcode = NewProduct(tag + " B", tag + "B", "", category, unit);
            int codeTaken = NewProduct(tag + " C", tag + "-BC", "", category, unit); // its code is A's barcode: not saved
            string report = null;
            object codeTakenInGrid = null;

            using (var products = new AlIProducts())
            {
                Open(products);
                Get<TextBox>(products, "txtSearch").Text = tag;
                // Searching by the tag filters the grid to just these three products.
                Assert.Equal(3, Get<DataGridView>(products, "dgProducts").Rows.Count);

                // The action works the barcode dialog; "OK" answers the barcode notice and
                // "Cancel" answers the print dialog.
                var said = Modal.Answer(() => Get<Button>(products, "btnBarcode").PerformClick(), (Action<Form>)(pb =>
                {
                    Get<TextBox>(pb, "txtSearch").Text = tag;
                    var grid = Get<DataGridView>(pb, "dgProducts");
                    // Copies rise by one per selected row, giving 2, 3 and 4 in grid order.
                    int copies = 2;
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        row.Cells["colSelect"].Value = true;
                        row.Cells["colCopies"].Value = copies++;
                    }
                    // Preview builds the report text and assigns barcodes to products that lack
                    // one, which raises the notice checked in said[1].
                    Get<Button>(pb, "btnPreview").PerformClick();
                    // C's barcode cell stays empty because its code is already used as A's
                    // barcode.
                    codeTakenInGrid = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ProductName"].Value == tag + " C").Cells["Barcode"].Value;
                    report = Get<TextBox>(pb, "reportText").Text;
                    Get<Button>(pb, "btnPrint").PerformClick();
                    Get<Button>(pb, "btnClose").PerformClick();
                }), "OK", "Cancel");
                // Only B is counted; C gets no barcode, so the notice reports 1 product.
                Assert.Equal("1 product(s) had no barcode.\n\nTheir Product Code is now saved as the barcode, so these stickers also scan in Sale and Purchase.", said[1]);
                Assert.Equal("Print", said[2]);
            }

            // The report text names the template, the price parameter and the data source it was
            // built from.
            Assert.Contains("Report: stockManagement.PrintTemplates.Barcode38x25.rdlc", report);
            Assert.Contains("ShowPrice = True", report);
            Assert.Contains("Data source: DataSet1", report);
            // 2 + 3 + 4 copies give 9 sticker rows.
            Assert.Contains("(9 rows)", report);
            // Each sticker line is tab-separated as name and then barcode; A's two copies use its
            // existing barcode.
            Assert.Equal(2, report.Split('\n').Count(l => l.Contains(tag + " A\t" + tag + "-BC\t")));
            // B's three copies use its product code as the barcode.
            Assert.Equal(3, report.Split('\n').Count(l => l.Contains(tag + " B\t" + tag + "B\t")));
            Assert.Equal(tag + "B", Scalar("SELECT Barcode FROM Products WHERE ProductId = @p0", withoutBarcode));
            // C is left without a barcode, both in the dialog's grid and in the database.
            Assert.Equal(new object[] { "", "" }, new[] { codeTakenInGrid, Scalar("SELECT Barcode FROM Products WHERE ProductId = @p0", codeTaken) });
        }

        [Fact]
        public void ProductsCustomersAndSuppliersAreImportedFromTemplates()
        {
            string dir = Host.TempDir();
            // For each import type, the column that receives the non-numeric value "abc" in the
            // third data row.
            var badColumn = new Dictionary<string, string> { { "Products", "RetailPrice" }, { "Customers", "CreditDays" }, { "Suppliers", "CreditDays" } };
            foreach (string type in badColumn.Keys)
            {
                string template = Path.Combine(dir, type + "_template.xlsx"), file = Path.Combine(dir, type + ".xlsx");
                string first = Unique(type), second = Unique(type);
                using (var form = new DataImportExport())
                {
                    Open(form);
                    Get<ComboBox>(form, "cmbDataType").SelectedItem = type;
                    // The action types the template path into the save dialog's file name box and
                    // clicks Save; "OK" answers the dialog that follows.
                    Modal.Answer(() => Get<Button>(form, "btnTemplate").PerformClick(), (Action<Form>)(save =>
                    {
                        Modal.Find<ComboBox>(save).First(c => c.Text.EndsWith(".xlsx")).Text = template;
                        Modal.Find<Button>(save).First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                    }), "OK");

                    // the template's example row, three times: new, duplicate, and with a bad number
                    XlsxReader sheet = XlsxReader.Open(template);
                    // Row 1 of the saved template must hold exactly the headers the validator
                    // expects for this type.
                    string[] headers = Enumerable.Range(1, sheet.ColumnCount).Select(c => sheet.Text(1, c)).ToArray();
                    Assert.Equal(ExcelHeaderValidator.GetTemplateHeaders(type), headers);
                    var writer = new XlsxWriter(type);
                    for (int c = 1; c <= headers.Length; c++)
                    {
                        writer.SetHeader(1, c, headers[c - 1]);
                        // Sheet rows 2 to 4 copy the template's example row, with names first,
                        // first and second; row 3 repeats row 2's name, so it is skipped.
                        for (int r = 2; r <= 4; r++) writer.Set(r, c, c == 1 ? (r < 4 ? first : second) : sheet.Text(2, c));
                    }
                    // IndexOf is 0-based and sheet columns are 1-based, hence the +1; row 4 has a
                    // new name but a bad number, so it fails.
                    writer.Set(4, Array.IndexOf(headers, badColumn[type]) + 1, "abc");
                    writer.Save(file);

                    Get<TextBox>(form, "txtFilePath").Text = file;
                    var said = Modal.Answer(() => Get<Button>(form, "btnImport").PerformClick());
                    // One row each is imported, skipped and failed.
                    Assert.EndsWith("Imported : 1\nSkipped : 1\nFailed : 1", said.Single());
                    var failed = Get<DataGridView>(form, "dgFailedRows");
                    // The failed row is reported by its sheet row number, 4, with the second name,
                    // and its reason names the bad column.
                    Assert.Equal(new object[] { 4, second }, new[] { "Row", "Item" }.Select(c => failed.Rows[0].Cells[c].Value));
                    Assert.Contains(badColumn[type], (string)failed.Rows[0].Cells["Reason"].Value);
                }
                // Products maps to ProductName; the other types drop their trailing s, giving
                // CustomerName and SupplierName.
                string table = type == "Products" ? "Products WHERE ProductName" : type + " WHERE " + type.TrimEnd('s') + "Name";
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM " + table + " = @p0", first));
                // The failed row's name must not have been inserted.
                Assert.Equal(0, Scalar("SELECT COUNT(*) FROM " + table + " = @p0", second));
            }
        }

        /// <summary>
        /// Finds a non-public instance method by name; if the name is missing, GetMethod returns
        /// null and the call throws.
        /// </summary>
        static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

        [Fact]
        public void QuotationIsSavedEditedPrintedAndConvertedToASale()
        {
            string tag = Unique("Qt").Replace(" ", "");
            int category = NewLookup("Categories", "Category", tag), unit = NewLookup("Units", "Unit", tag);
            int kept = NewProduct(tag + " Kept", tag + "K", tag + "-K", category, unit), removed = NewProduct(tag + " Gone", tag + "G", tag + "-G", category, unit);
            // Both products start with 10 in stock, so the sale's deduction can be checked later.
            Scalar("UPDATE Products SET CurrentStock = 10 WHERE ProductId IN (@p0, @p1)", kept, removed);
            int customer = Convert.ToInt32(Scalar("INSERT INTO Customers (CustomerName, CustomerType) OUTPUT INSERTED.CustomerId VALUES (@p0, 'Retail')", tag));
            int id;

            using (var form = new addEditQuotation())
            {
                Open(form);
                // The add-customer dialog is closed by the default answer.
                Modal.Answer(() =>
                {
                    Get<Button>(form, "btnAddCustomer").PerformClick();
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "GrayEffectForm"); // the overlay goes with the dialog
                });
                Get<ComboBox>(form, "cmbCustomer").SelectedValue = customer;
                foreach (string barcode in new[] { tag + "-K", tag + "-K", tag + "-G" })
                {
                    Get<TextBox>(form, "txtSearchProduct").Text = barcode;
                    // Calls the private KeyDown handler directly with Enter, since no key can be
                    // pressed in the test.
                    Call(form, "txtSearchProduct_KeyDown", form, new KeyEventArgs(Keys.Enter));
                }
                Assert.Equal(new[] { "Quotation saved successfully." }, Modal.Answer(() => Get<Button>(form, "btnSave").PerformClick()));
                // The save fills in QuotationId, which is used to read the quotation back.
                id = form.QuotationId;
            }
            string number = (string)Scalar("SELECT QuotationNo FROM QuotationMaster WHERE QuotationId = @p0", id);
            // The number is QT, then two digits, a dash, two digits, a dash and six digits.
            Assert.Matches(@"^QT\d\d-\d\d-\d{6}$", number);
            // Three units at 250 each, Kept twice and Gone once, give 750.
            Assert.Equal(750m, Scalar("SELECT NetAmount FROM QuotationMaster WHERE QuotationId = @p0", id));

            using (var form = new addEditQuotation { IsEdit = true, QuotationId = id })
            {
                Open(form);
                var grid = Get<DataGridView>(form, "dgQuotation");
                // Kept's two scans share one row, so the grid has two rows.
                Assert.Equal(2, grid.Rows.Count);
                // Clicks the delete cell of row 1, Gone, and confirms with Yes.
                Modal.Answer(() => Call(form, "dgQuotation_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["colDelete"].Index, 1)), "Yes");
                var said = Modal.Answer(() => Get<Button>(form, "btnSavePrint").PerformClick());
                Assert.Equal("Quotation updated successfully.", said[0]);
                // no printer under Mono: the print job stops at the printer, after the save
                Assert.StartsWith("Could not print the quotation.", said[1]);
            }
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM QuotationDetails WHERE QuotationId = @p0", id));
            // Only Kept remains: 2 × 250 = 500.
            Assert.Equal(500m, Scalar("SELECT NetAmount FROM QuotationMaster WHERE QuotationId = @p0", id));

            using (var form = new addEditQuotation { IsEdit = true, QuotationId = id })
            {
                Open(form);
                // "Yes" confirms the conversion; said[1] to said[3] are the update message, the
                // sale message and the title of the sale form that opens.
                var said = Modal.Answer(() => Get<Button>(form, "btnConvertToSale").PerformClick(), "Yes", "OK");
                Assert.Equal("Quotation updated successfully.", said[1]); // the sale is made from the quotation as stored
                Assert.StartsWith("Sale created successfully.", said[2]);
                Assert.Equal("addEditSale", said[3]);
            }
            // ConvertedSaleId links the quotation to its sale, whose remark carries the quotation
            // number.
            object sale = Scalar("SELECT ConvertedSaleId FROM QuotationMaster WHERE QuotationId = @p0", id);
            Assert.Equal("Converted from Quotation " + number, Scalar("SELECT Remark FROM SaleMaster WHERE SaleId = @p0", sale));
            // Kept's stock drops by its quantity, 10 − 2 = 8; Gone was deleted before the sale, so
            // it stays at 10.
            Assert.Equal(8m, Scalar("SELECT CurrentStock FROM Products WHERE ProductId = @p0", kept));
            Assert.Equal(10m, Scalar("SELECT CurrentStock FROM Products WHERE ProductId = @p0", removed));

            using (var form = new addEditQuotation { IsEdit = true, QuotationId = id })
            {
                Open(form);
                // Once converted, the quotation cannot be converted again or saved.
                Assert.False(Get<Button>(form, "btnConvertToSale").Visible);
                Assert.False(Get<Button>(form, "btnSave").Enabled);
            }
        }
    }
}
