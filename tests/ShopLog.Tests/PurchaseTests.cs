/*
 * Drives the purchase entry, supplier payment, purchase list and supplier screens through their
 * WinForms controls, then checks the rows they leave by querying the database directly. Helpers
 * insert suppliers and products with raw SQL and find controls by name anywhere in a form. Keys
 * and cell clicks are simulated by invoking the controls' protected event methods through
 * reflection. FillPurchase and SaveWithSerials are internal so ReportTests can create its purchase
 * bills the same way, and message boxes are answered through Modal.Answer, whose returned texts
 * the asserts compare. The facts use freshly created, uniquely named suppliers and products, so
 * the numbers they check come only from their own bills.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    /// <summary>Purchases, supplier payments and suppliers, through their forms against the SQL Server stand-in.</summary>
    [Collection("db")]
    public class PurchaseTests
    {
        private static object Scalar(string sql, params object[] values)
        {
            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            using (var cmd = new SqlCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Appends the first eight hex digits of a new GUID, so names and barcodes from different
        /// runs against the same database don't collide.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Returns the new SupplierId; the SQL casts SCOPE_IDENTITY to INT because the (int) unbox
        /// needs an int and not a decimal.
        /// </summary>
        private static int NewSupplier(string name) =>
            (int)Scalar("INSERT INTO Suppliers (SupplierName) VALUES (@p0); SELECT CAST(SCOPE_IDENTITY() AS INT);", name);

        private static (int Id, string Barcode) NewProduct(decimal price, decimal gst, bool trackSerial = false)
        {
            string barcode = Unique("PB");
            // @p0 fills both ProductName and Barcode, so the barcode typed into the purchase
            // search is also the product's name. CurrentStock starts at 10, the base that the
            // stock asserts add to.
            int id = (int)Scalar(@"INSERT INTO Products (ProductName, Barcode, PurchasePrice, GSTPercentage, CurrentStock, TrackSerial)
VALUES (@p0, @p0, @p1, @p2, 10, @p3); SELECT CAST(SCOPE_IDENTITY() AS INT);", barcode, price, gst, trackSerial);
            return (id, barcode);
        }

        /// <summary>
        /// Controls.Find also searches nested containers. Indexing [0] throws when no control has
        /// that name.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>
        /// Looks up the protected instance method whose single parameter is exactly e's runtime
        /// type, e.g. OnKeyDown(KeyEventArgs), and invokes it so the control's own handlers run as
        /// if the key or click happened. A wrong name makes GetMethod return null, and the Invoke
        /// then throws.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e) =>
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });

        /// <summary>Opens a new purchase, picks the supplier and date, adds each barcode by Enter with its quantity.</summary>
        internal static addEditPurchase FillPurchase(int supplierId, DateTime date, string paid, params (string Barcode, string Qty)[] lines)
        {
            // Shown non-modally, so the form's Load handling runs before its controls are filled
            // in.
            var form = new addEditPurchase();
            form.Show();
            Find<ComboBox>(form, "cmbSupplier").SelectedValue = supplierId;
            Find<DateTimePicker>(form, "dtPurchaseDate").Value = date;
            Find<TextBox>(form, "txtInvoiceNo").Text = "SUP-INV-1";
            foreach (var line in lines)
            {
                TextBox search = Find<TextBox>(form, "txtSearchProduct");
                search.Text = line.Barcode;
                // Enter in the search box adds the product with that barcode as a new grid row,
                // which is why the quantity goes into the last row. Qty stays a string, as a user
                // would type it.
                Raise(search, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                form.dgPurchase.Rows[form.dgPurchase.Rows.Count - 1].Cells["Quantity"].Value = line.Qty;
            }
            // null leaves the paid box as the form set it; any string, "0" included, is typed in.
            if (paid != null) Find<TextBox>(form, "txtPaidAmount").Text = paid;
            return form;
        }

        private static int SavePurchase(int supplierId, DateTime date, string paid, params (string, string)[] lines)
        {
            addEditPurchase form = FillPurchase(supplierId, date, paid, lines);
            // Expecting exactly this one text confirms the save and also shows that no validation
            // message came first.
            Assert.Equal(new[] { "Purchase saved successfully." }, Modal.Answer(() => form.btnSave.PerformClick()));
            return form.PurchaseId;
        }

        /// <summary>Saves the purchase, typing the serials (one a line, 12 months' warranty) into the serial dialog when it asks.</summary>
        internal static List<string> SaveWithSerials(addEditPurchase form, string serials)
        {
            // A WinForms timer ticks on the UI thread, so it keeps firing while the save's modal
            // dialogs run their own message loop. Every 20 ms it looks for the serial dialog by
            // form name.
            var fill = new Timer { Interval = 20 };
            fill.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "PurchaseSerials");
                TextBox box = dialog == null ? null : Find<TextBox>(dialog, "txtSerials");
                // Fills the box only while it is empty, so later ticks leave the typed serials
                // alone. With no dialog open nothing happens, which covers products that ask for
                // no serials.
                if (box == null || box.Text != "") return;
                box.Text = serials;
                Find<TextBox>(dialog, "txtWarranty").Text = "12";
            };
            fill.Start();
            // finally stops the timer even when the save throws, so it does not keep polling into
            // later facts.
            try { return Modal.Answer(() => form.btnSave.PerformClick()); }
            finally { fill.Stop(); }
        }

        private static List<string> Pay(int supplierId, string amount)
        {
            // PreselectedSupplierId is set before Show, so the form opens with that supplier
            // chosen.
            var form = new SupplierPayment { PreselectedSupplierId = supplierId };
            form.Show();
            Find<TextBox>(form, "txtAmount").Text = amount;
            // Returns the message texts, so callers can check both the refusal and the success
            // path; the form is closed either way.
            var seen = Modal.Answer(() => Find<Button>(form, "btnSave").PerformClick());
            form.Close();
            return seen;
        }

        /// <summary>
        /// Worked: 2 × 50 = 100 plus 18% GST = 18, and 5 × 20 = 100 with no GST, give basic 200,
        /// GST 18 and net 218. Paying 100 leaves 118 due, and stock goes from the seeded 10 to 12
        /// and 15.
        /// </summary>
        [Fact]
        public void PurchaseOfTwoProductsRecordsTheBillRaisesStockAndRecordsThePaidPart()
        {
            int supplier = NewSupplier(Unique("Sup"));
            var a = NewProduct(50, 18);
            var b = NewProduct(20, 0);
            // Cleared first, so the assert after the save shows that the save itself set the flag
            // to 1.
            stockManagement.Properties.Settings.Default.datagridreadytorefresh = 0;

            int id = SavePurchase(supplier, DateTime.Today, "100", (a.Barcode, "2"), (b.Barcode, "5"));

            Assert.Equal(1, stockManagement.Properties.Settings.Default.datagridreadytorefresh);
            // PurchaseNo is generated by the save; only its prefix is checked.
            Assert.StartsWith("PUR", (string)Scalar("SELECT PurchaseNo FROM PurchaseMaster WHERE PurchaseId = @p0", id));
            Assert.Equal(1, Scalar(@"SELECT COUNT(*) FROM PurchaseMaster WHERE PurchaseId = @p0 AND SupplierId = @p1 AND InvoiceNo = 'SUP-INV-1'
AND BasicAmount = 200 AND GSTAmount = 18 AND NetAmount = 218 AND PaidAmount = 100 AND BalanceAmount = 118", id, supplier));
            Assert.Equal(2, Scalar("SELECT COUNT(*) FROM PurchaseDetails WHERE PurchaseId = @p0", id));
            Assert.Equal(12m, Scalar("SELECT CurrentStock FROM Products WHERE ProductId = @p0", a.Id));
            Assert.Equal(15m, Scalar("SELECT CurrentStock FROM Products WHERE ProductId = @p0", b.Id));
            // The paid part is also written as a supplier payment, so that supplier's payments add
            // up to the 100 typed.
            Assert.Equal(100m, Scalar("SELECT SUM(Amount) FROM SupplierPayments WHERE SupplierId = @p0", supplier));
        }

        [Fact]
        public void ElectronicsPurchaseAddsOneAvailableSerialPerUnitAndKeepsTheSoldOnes()
        {
            // The shop's vertical is kept and switched to Electronics so the save asks for
            // serials; the finally writes the kept value back.
            object vertical = Scalar("SELECT ShopVertical FROM ShopDetails");
            Scalar("UPDATE ShopDetails SET ShopVertical = 'Electronics'");
            try
            {
                int supplier = NewSupplier(Unique("Sup"));
                var phone = NewProduct(1000, 18, trackSerial: true);
                addEditPurchase form = FillPurchase(supplier, DateTime.Today, "0", (phone.Barcode, "2"));
                // Two serials for two units, one per line, separated by CRLF.
                Assert.Contains("Purchase saved successfully.", SaveWithSerials(form, phone.Barcode + "-1\r\n" + phone.Barcode + "-2"));

                // Each serial is tied to this purchase through PurchaseDetailId and starts as
                // Available, with the 12 months that SaveWithSerials types.
                Assert.Equal(2, Scalar(@"SELECT COUNT(*) FROM ProductSerials PS INNER JOIN PurchaseDetails PD ON PD.PurchaseDetailId = PS.PurchaseDetailId
WHERE PS.ProductId = @p0 AND PS.Status = 'Available' AND PS.WarrantyMonths = 12 AND PS.IMEI LIKE @p1 AND PD.PurchaseId = @p2",
                    phone.Id, phone.Barcode + "-%", form.PurchaseId));
                // 10 seeded + 2 bought = 12.
                Assert.Equal(12m, Scalar("SELECT CurrentStock FROM Products WHERE ProductId = @p0", phone.Id));
                // The sale screen can pick them.
                DataTable available = SaleRepository.GetAvailableSerials(phone.Id);
                Assert.Equal(new[] { phone.Barcode + "-1", phone.Barcode + "-2" },
                    available.Rows.Cast<DataRow>().Select(r => (string)r["IMEI"]).OrderBy(i => i));

                // Both sold: the purchase line cannot drop to one unit; nothing is saved.
                var sale = new SaleData { CustomerId = (int)Scalar("SELECT MIN(CustomerId) FROM Customers WHERE CustomerType = 'Walking'"), SaleDate = DateTime.Today, BasicAmount = 2000, TotalAmount = 2000, NetAmount = 2000, PaymentMode = "Cash", PaidAmount = 2000, Remark = "" };
                // The sale uses both available serial ids, marking them sold and taking the stock
                // back from 12 to 10.
                sale.LineItems.Add(new SaleLineItem { ProductId = phone.Id, Quantity = 2, SalePrice = 1000, SerialIds = available.Rows.Cast<DataRow>().Select(r => (int)r["SerialId"]).ToList() });
                SaleRepository.SaveSale(sale);
                var edit = new addEditPurchase { IsEdit = true, PurchaseId = form.PurchaseId };
                edit.Show();
                // One unit would be fewer than the two serials already sold, so the save is
                // refused. The asserts below find quantity 2, stock 10 and both serials still
                // Sold.
                edit.dgPurchase.Rows[0].Cells["Quantity"].Value = "1";
                Assert.Equal(new[] { "The quantity cannot go below the units whose serial / IMEI is already sold." }, Modal.Answer(() => edit.btnSave.PerformClick()));
                edit.Close();
                Assert.Equal(2m, Scalar("SELECT Quantity FROM PurchaseDetails WHERE PurchaseId = @p0", form.PurchaseId));
                Assert.Equal(10m, Scalar("SELECT CurrentStock FROM Products WHERE ProductId = @p0", phone.Id));
                Assert.Equal(2, Scalar("SELECT COUNT(*) FROM ProductSerials WHERE ProductId = @p0 AND Status = 'Sold'", phone.Id));
            }
            finally
            {
                Scalar("UPDATE ShopDetails SET ShopVertical = @p0", vertical);
            }
        }

        /// <summary>
        /// Worked: 5 × 10 = 50 with 20 paid. Quantity 1 makes the net 10, below the 20 paid, so the
        /// save is refused. Quantity 3 makes the net 30 and leaves 30 − 20 = 10 due, and stock
        /// becomes 10 + 3 = 13.
        /// </summary>
        [Fact]
        public void EditingAPurchaseLowersTheQuantityAndTheStock()
        {
            int supplier = NewSupplier(Unique("Sup"));
            var a = NewProduct(10, 0);
            int id = SavePurchase(supplier, DateTime.Today, "20", (a.Barcode, "5"));
            int other = NewSupplier(Unique("Sup"));

            var form = new addEditPurchase { IsEdit = true, PurchaseId = id };
            form.Show();
            // below what was already paid: refused, as for a new purchase
            form.dgPurchase.Rows[0].Cells["Quantity"].Value = "1";
            Assert.Equal(new[] { "Paid amount cannot be greater than payable amount." }, Modal.Answer(() => form.btnSave.PerformClick()));
            form.dgPurchase.Rows[0].Cells["Quantity"].Value = "3";
            Find<ComboBox>(form, "cmbSupplier").SelectedValue = other; // the bill moves, and what was paid with it
            Assert.Equal(new[] { "Purchase updated successfully." }, Modal.Answer(() => form.btnSave.PerformClick()));
            // After the supplier change, the 20 already paid is counted under the other supplier's
            // payments.
            Assert.Equal(20m, Scalar("SELECT SUM(Amount) FROM SupplierPayments WHERE SupplierId = @p0", other));

            Assert.Equal(3m, Scalar("SELECT Quantity FROM PurchaseDetails WHERE PurchaseId = @p0", id));
            Assert.Equal(13m, Scalar("SELECT CurrentStock FROM Products WHERE ProductId = @p0", a.Id));
            Assert.Equal(10m, Scalar("SELECT BalanceAmount FROM PurchaseMaster WHERE PurchaseId = @p0 AND NetAmount = 30", id));
        }

        /// <summary>
        /// A 40 payment against the unpaid 100 bill leaves it at paid 40 and balance 60, allocated
        /// to this purchase. After that, every edit of the purchase is refused.
        /// </summary>
        [Fact]
        public void EditAfterASupplierPaymentFromTheSuppliersScreenIsRefusedAndEachAnswerSetsTheAction()
        {
            string name = Unique("Sup");
            int supplier = NewSupplier(name);
            var a = NewProduct(100, 0);
            int id = SavePurchase(supplier, DateTime.Today, "0", (a.Barcode, "1"));
            var list = new AllSuppliers();
            list.Show();
            Find<TextBox>(list, "txtSearch").Text = name;
            // Column 1 of row 0, the only row left after the search on the unique name, selects
            // this supplier for the Pay button.
            Raise(Find<DataGridView>(list, "dgSuppliers"), "OnCellClick", new DataGridViewCellEventArgs(1, 0));
            // Modal.Answer gets a handler that fills 40 into the SupplierPayment form and saves
            // it. The expected list is that form's name followed by the message its save raised.
            Assert.Equal(new[] { "SupplierPayment", "Payment saved successfully." }, Modal.Answer(() =>
                {
                    Find<Button>(list, "btnPay").PerformClick();
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "GrayEffectForm"); // the overlay goes with the dialog
                },
                (Action<Form>)(pay => { Find<TextBox>(pay, "txtAmount").Text = "40"; Find<Button>(pay, "btnSave").PerformClick(); })));
            list.Close();
            Assert.Equal(40m, Scalar("SELECT PaidAmount FROM PurchaseMaster WHERE PurchaseId = @p0 AND BalanceAmount = 60", id));
            Assert.Equal(40m, Scalar(@"SELECT SPA.Amount FROM SupplierPaymentAllocations SPA INNER JOIN SupplierPayments SP ON SP.PaymentId = SPA.PaymentId
WHERE SP.SupplierId = @p0 AND SPA.PurchaseId = @p1", supplier, id));

            // Each answer to the refusal prompt sets a RequestedAction: Yes gives MakePayment, No
            // gives CreateNewPurchase and Cancel gives None. In every case the form hides itself.
            foreach (var (click, action) in new[] { ("Yes", PurchaseEditAction.MakePayment), ("No", PurchaseEditAction.CreateNewPurchase), ("Cancel", PurchaseEditAction.None) })
            {
                var form = new addEditPurchase { IsEdit = true, PurchaseId = id };
                form.Show();
                form.dgPurchase.Rows[0].Cells["Quantity"].Value = "2";
                Assert.StartsWith("This purchase cannot be edited", Modal.Answer(() => form.btnSave.PerformClick(), click).Single());
                Assert.Equal(action, form.RequestedAction);
                Assert.False(form.Visible);
            }
            // None of the three attempts stored the quantity 2.
            Assert.Equal(1m, Scalar("SELECT Quantity FROM PurchaseDetails WHERE PurchaseId = @p0", id));
        }

        [Fact]
        public void SupplierPaymentClearsTheOldestPurchaseFirst()
        {
            int supplier = NewSupplier(Unique("Sup"));
            var a = NewProduct(100, 0);
            int older = SavePurchase(supplier, new DateTime(2024, 1, 10), "0", (a.Barcode, "1"));
            int newer = SavePurchase(supplier, new DateTime(2024, 2, 10), "0", (a.Barcode, "1"));

            Assert.Equal(new[] { "Amount cannot be greater than the amount due." }, Pay(supplier, "250"));
            Assert.Equal(new[] { "Payment saved successfully." }, Pay(supplier, "150"));

            Assert.Equal(100m, Scalar("SELECT PaidAmount FROM PurchaseMaster WHERE PurchaseId = @p0 AND BalanceAmount = 0", older));
            Assert.Equal(50m, Scalar("SELECT PaidAmount FROM PurchaseMaster WHERE PurchaseId = @p0 AND BalanceAmount = 50", newer));
            Assert.Equal(150m, Scalar(@"SELECT SUM(SPA.Amount) FROM SupplierPaymentAllocations SPA
INNER JOIN SupplierPayments SP ON SP.PaymentId = SPA.PaymentId WHERE SP.SupplierId = @p0 AND SP.Amount = 150", supplier));
        }

        [Fact]
        public void AllPurchaseListsFiltersByDatesAndExports()
        {
            string name = Unique("Sup");
            int supplier = NewSupplier(name);
            var a = NewProduct(10, 0);
            var date = new DateTime(2021, 3, 15);
            SavePurchase(supplier, date, "0", (a.Barcode, "1"));
            // StorageLocation is a saved setting shared with other facts, so its value is kept
            // here and written back in finally.
            string storage = stockManagement.Properties.Settings.Default.StorageLocation;
            var form = new AllPurchase();
            try
            {
                form.Show();
                Find<TextBox>(form, "txtSearch").Text = name;
                // With only the name filter, no row is expected, because the bill's date lies
                // before the range the form starts with; moving dtFrom back to that date brings it
                // in.
                Assert.Equal(0, form.dgPurchase.Rows.Count);
                Find<DateTimePicker>(form, "dtFrom").Value = date;
                Assert.Equal(1, form.dgPurchase.Rows.Count);
                Assert.Equal(name, form.dgPurchase.Rows[0].Cells["SupplierName"].Value);
                // One unit at 10 gives "10.00".
                Assert.Equal("10.00", Find<Label>(form, "lblTotalPurchase").Text);

                string dir = Host.TempDir();
                stockManagement.Properties.Settings.Default.StorageLocation = dir;
                // The export goes into ShopLog-Exports under the storage location with a
                // PurchaseList_ prefix. The fresh temp dir means exactly one such file is there.
                Assert.StartsWith("Done.", Modal.Answer(() => Find<Button>(form, "btnExport").PerformClick()).Single());
                Assert.Single(Directory.GetFiles(Path.Combine(dir, "ShopLog-Exports"), "PurchaseList_*.xlsx"));
            }
            finally
            {
                stockManagement.Properties.Settings.Default.StorageLocation = storage;
                form.Close();
            }
        }

        [Fact]
        public void AllSuppliersAddsAndEditsASupplier()
        {
            string name = Unique("Sup");
            var form = new AllSuppliers();
            form.Show();
            Find<TextBox>(form, "txtSupplierName").Text = name;
            Find<TextBox>(form, "txtMobile1").Text = "9876543210";
            Find<TextBox>(form, "txtCreditLimit").Text = "5000";
            Assert.Equal(new[] { "Add Successful" }, Modal.Answer(() => Find<Button>(form, "btnSave").PerformClick()));
            // City IS NULL shows that the blank city box is stored as NULL and not as an empty
            // string.
            Assert.Equal(5000m, Scalar("SELECT CreditLimit FROM Suppliers WHERE SupplierName = @p0 AND Mobile1 = '9876543210' AND City IS NULL", name));

            Find<TextBox>(form, "txtSearch").Text = name;
            DataGridView grid = Find<DataGridView>(form, "dgSuppliers");
            Assert.Equal(1, grid.Rows.Count);
            // Clicking the row loads the supplier into the edit boxes, so the next Save updates
            // it. The credit limit comes back as "5000" without decimals.
            Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(1, 0));
            Assert.Equal("5000", Find<TextBox>(form, "txtCreditLimit").Text);
            Find<TextBox>(form, "txtCity").Text = "Pune";
            Assert.Equal(new[] { "Edit Successful" }, Modal.Answer(() => Find<Button>(form, "btnSave").PerformClick()));
            Assert.Equal("Pune", Scalar("SELECT City FROM Suppliers WHERE SupplierName = @p0 AND IsActive = 1", name));
            // Still exactly one row with that name, so the second save updated the supplier
            // instead of inserting a new one.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM Suppliers WHERE SupplierName = @p0", name));
            form.Close();
        }
    }
}
