/*
 * Tests the sale, bill preview, sales list and customer screens by seeding rows in SQL Server,
 * driving the real Windows Forms through their controls and private handlers, and then reading the
 * stored results back with one-off scalar queries. Products, customers and sales are inserted
 * directly with names that carry a per-test tag, so lookups by name match only this test's rows.
 * Dialogs raised inside a click are answered either by Modal.Answer with a list of button choices,
 * or by the local Answer timer, which closes message boxes and passes any other modal form to a
 * callback. Tests that change ShopDetails settings put them back in finally blocks.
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
    /// <summary>Sales, bill preview, the sales list, customer payments and the customer screens, on the real forms.</summary>
    [Collection("db")]
    public class SalesTests
    {
        /// <summary>
        /// Shared by every test and used only by Barcode.
        /// </summary>
        private static readonly Random Rnd = new Random();
        /// <summary>
        /// The first 8 hex digits of a new GUID ("N" format has no hyphens). xUnit builds a new
        /// instance for each test, so each test gets its own tag.
        /// </summary>
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Takes the "db" collection's fixture without keeping it. Every query opens its own
        /// connection through ConnectionHelper instead.
        /// </summary>
        public SalesTests(SqlServerFixture db) { }

        // ---- helpers ----

        private static object Scalar(string sql, params object[] args)
        {
            // Each call opens and disposes its own connection, so nothing is shared between
            // queries and no transaction spans them.
            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            using (var cmd = new SqlCommand(sql, con))
            {
                // Arguments bind by position as @p0, @p1 and so on. A null becomes DBNull.Value
                // because SqlClient does not send a parameter whose value is null; for example,
                // Product with a null barcode stores NULL.
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                con.Open();
                // ExecuteScalar gives the first column of the first row. It returns null when no
                // row matches, which the payment test relies on, and DBNull when the column holds
                // NULL.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Convert.ToDecimal throws on DBNull, so this helper is only pointed at columns expected
        /// to hold a value.
        /// </summary>
        private static decimal Dec(string sql, params object[] args) => Convert.ToDecimal(Scalar(sql, args));

        /// <summary>
        /// Retail, wholesale and MRP all get the same price, and PriceIncludesGST is 1, so the
        /// price is gross. For example, price 59 at 18% holds 59 × 18 / 118 = 9 of GST.
        /// SCOPE_IDENTITY in the same batch returns the new ProductId.
        /// </summary>
        private static int Product(string name, string barcode, decimal stock, decimal price, decimal gst = 0, bool trackSerial = false) =>
            Convert.ToInt32(Scalar(@"INSERT INTO Products (ProductName, Barcode, CurrentStock, RetailPrice, WholesalePrice, MRP, GSTPercentage, PriceIncludesGST, TrackSerial)
VALUES (@p0, @p1, @p2, @p3, @p3, @p3, @p4, 1, @p5); SELECT CAST(SCOPE_IDENTITY() AS INT);", name, barcode, stock, price, gst, trackSerial));

        /// <summary>
        /// Always creates a Retail customer. The edit test shows that a CreditLimit of 0 refuses no
        /// balance.
        /// </summary>
        private static int Customer(string name, decimal creditLimit = 0) =>
            Convert.ToInt32(Scalar("INSERT INTO Customers (CustomerName, CustomerType, CreditLimit) VALUES (@p0, 'Retail', @p1); SELECT CAST(SCOPE_IDENTITY() AS INT);", name, creditLimit));

        /// <summary>
        /// Takes the lowest id among Walking-type customers. If there is none, the NULL result
        /// makes Convert.ToInt32 throw.
        /// </summary>
        private static int WalkingId => Convert.ToInt32(Scalar("SELECT MIN(CustomerId) FROM Customers WHERE CustomerType = 'Walking'"));

        /// <summary>
        /// Builds "9", then 8 digits (10000000–99999999), then 3 digits (100–998, since the upper
        /// bound is exclusive). This gives 12 characters, such as "912345678456".
        /// </summary>
        private static string Barcode() => "9" + Rnd.Next(10000000, 99999999) + Rnd.Next(100, 999);

        /// <summary>A saved sale of one product (GST 0), as the sale screen's save sends it.</summary>
        private static int Sale(int customerId, DateTime date, int productId, decimal qty, decimal price, decimal paid)
        {
            // Basic, total and net are all qty × price, and balance is that total less paid. For
            // example, qty 2, price 100 and paid 0 give a net of 200 and a balance of 200.
            var sale = new SaleData
            {
                CustomerId = customerId, SaleDate = date, BasicAmount = qty * price, TotalAmount = qty * price, NetAmount = qty * price,
                PaymentMode = "Cash", PaidAmount = paid, BalanceAmount = qty * price - paid, Remark = ""
            };
            sale.LineItems.Add(new SaleLineItem { ProductId = productId, Quantity = qty, SalePrice = price });
            // Saves through the repository, not the form, so no dialogs appear here.
            return SaleRepository.SaveSale(sale).SaleId;
        }

        /// <summary>
        /// Find searches nested containers too. [0] throws when no control has the name, and the
        /// cast throws when the control has another type.
        /// </summary>
        private static T C<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Invokes a private instance handler by name. An unknown name leaves GetMethod returning
        /// null, and an exception inside the handler arrives wrapped in TargetInvocationException.
        /// </summary>
        private static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

        /// <summary>Runs a step; message boxes are answered OK (their texts returned), other dialogs go to <paramref name="other"/>.</summary>
        private static List<string> Answer(Action step, Action<Form> other)
        {
            // Collects the texts of the message boxes closed during the step, in the order they
            // appeared.
            var seen = new List<string>();
            Form last = null;
            // A Windows Forms Timer ticks on the UI thread while messages are pumped. A modal
            // dialog's loop pumps them, so ticks run while ShowDialog is blocked inside step.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Picks the most recently opened form that is both modal and visible.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // Remembering the last form stops one dialog from being handled again on later
                // ticks, for example while the callback's own clicks are still closing it.
                if (dialog == null || dialog == last) return;
                last = dialog;
                // Only the app's message box form has a private msgbox_text field. Any other
                // dialog, such as a picker or a report viewer, goes to the callback instead.
                var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text == null) { other(dialog); return; }
                seen.Add((string)text.GetValue(dialog));
                // Closing a modal form ends its ShowDialog, so the step's click can continue.
                dialog.Close();
            };
            timer.Start();
            // The timer is stopped and disposed even when the step throws, so it cannot fire
            // during a later test.
            try { step(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>
        /// The column name is spliced into the statement text and only the value is a parameter.
        /// The UPDATE has no WHERE, so every ShopDetails row changes.
        /// </summary>
        private static void SetShop(string column, string value) => Scalar("UPDATE ShopDetails SET " + column + " = @p0", value);

        /// <summary>Opens a saved sale for editing, applies the change and clicks Save.</summary>
        private static List<string> EditSale(int saleId, Action<addEditSale> change, out SaleEditAction action, params string[] clicks)
        {
            // The using block disposes the form whether or not Save has already closed it.
            using (var f = new addEditSale { IsEdit = true, SaleId = saleId })
            {
                f.Show();
                change(f);
                // The clicks ("Yes", "No", "Cancel") are handed to Modal.Answer for the prompts
                // the save raises. The returned texts are what the tests compare.
                List<string> said = Modal.Answer(() => C<Button>(f, "btnSave").PerformClick(), clicks);
                // Read after the save returns and before disposal, so the choice made in the
                // refusal prompt is captured.
                action = f.RequestedAction;
                return said;
            }
        }

        // ---- sales ----

        [Fact]
        public void NewSaleByBarcodeAndSearchSavesBillStockAndPayment()
        {
            string barcode = Barcode();
            // The kettle gets a barcode and is added by typing it. The mug has none (NULL) and has
            // to be found by name in the search grid.
            int a = Product("Kettle " + tag, barcode, 10, 100);
            int b = Product("Mug " + tag, null, 5, 59, 18);
            int customer = Customer("Ravi " + tag);

            var f = new addEditSale();
            f.Show();
            C<DateTimePicker>(f, "dtSaleDate").Value = new DateTime(2011, 6, 15);   // a financial year (11-12) no other sale uses
            C<ComboBox>(f, "cmbCustomer").SelectedValue = customer;
            TextBox search = C<TextBox>(f, "txtSearchProduct");
            // Entering the barcode adds the kettle: the test never picks it from the grid, yet
            // expects two bill lines and its stock to drop.
            search.Text = barcode;
            search.Text = "Mug " + tag;
            DataGridView found = C<DataGridView>(f, "dgSearchProducts");
            found.CurrentCell = found.Rows[0].Cells["SearchProductName"];
            // The name carries the tag, so row 0 is the only match. The double-click handler adds
            // the mug to the bill.
            Call(f, "dgSearchProducts_CellDoubleClick", found, new DataGridViewCellEventArgs(0, 0));
            C<TextBox>(f, "txtPaidAmount").Text = "100";
            List<string> said = Modal.Answer(() => C<Button>(f, "btnSave").PerformClick());

            Assert.Equal(new[] { "Sale saved successfully." }, said);
            int saleId = Convert.ToInt32(Scalar("SELECT SaleId FROM SaleMaster WHERE CustomerId = @p0", customer));
            // The first invoice in that otherwise unused year is numbered 000001.
            Assert.Equal("INV11-12-000001", Scalar("SELECT InvoiceNo FROM SaleMaster WHERE SaleId = @p0", saleId));
            // Net is 100 + 59 = 159. GST of 9 sits inside the mug's GST-inclusive 59 at 18%.
            // Balance is 159 − 100 = 59.
            Assert.Equal(new[] { 159m, 9m, 100m, 59m }, new[] { "NetAmount", "GSTAmount", "PaidAmount", "BalanceAmount" }
                .Select(c => Dec("SELECT " + c + " FROM SaleMaster WHERE SaleId = @p0", saleId)));
            Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SaleDetails WHERE SaleId = @p0", saleId)));
            Assert.Equal(9m, Dec("SELECT GSTAmount FROM SaleDetails WHERE SaleId = @p0 AND ProductId = @p1", saleId, b));
            // Each product sold one unit: 10 → 9 and 5 → 4.
            Assert.Equal(9m, Dec("SELECT CurrentStock FROM Products WHERE ProductId = @p0", a));
            Assert.Equal(4m, Dec("SELECT CurrentStock FROM Products WHERE ProductId = @p0", b));
            // The amount paid at the till is stored as a customer payment with a fixed note and
            // allocated to this sale.
            Assert.Equal(100m, Dec(@"SELECT CP.Amount FROM CustomerPayments CP INNER JOIN CustomerPaymentAllocations A ON A.PaymentId = CP.PaymentId
WHERE A.SaleId = @p0 AND CP.Notes = 'Sale-time payment' AND CP.CustomerId = @p1", saleId, customer));
            // A successful save closes the form, which is why f has no using block.
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void WalkingCustomerWithBalanceIsRefused()
        {
            string barcode = Barcode();
            int p = Product("Bucket " + tag, barcode, 3, 80);
            using (var f = new addEditSale())
            {
                f.Show();
                // A new sale starts on the walking customer.
                Assert.Equal(WalkingId, C<ComboBox>(f, "cmbCustomer").SelectedValue);
                C<TextBox>(f, "txtSearchProduct").Text = barcode;
                // Paying 50 on an 80 bill would leave 30 outstanding.
                C<TextBox>(f, "txtPaidAmount").Text = "50";
                List<string> said = Modal.Answer(() => C<Button>(f, "btnSave").PerformClick());

                Assert.StartsWith("Walking Customer cannot have outstanding balance.", said.Single());
                // The refusal writes no sale line and leaves the stock at 3.
                Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SaleDetails WHERE ProductId = @p0", p)));
                Assert.Equal(3m, Dec("SELECT CurrentStock FROM Products WHERE ProductId = @p0", p));
            }
        }

        [Fact]
        public void EditingASaleGivesEachOutcome()
        {
            int p = Product("Lamp " + tag, null, 20, 100);
            int customer = Customer("Meena " + tag);
            // Paid 40 of 100 leaves a balance of 60.
            int saleId = Sale(customer, DateTime.Today, p, 1, 100, 40);
            SaleEditAction action;
            Func<string, decimal> master = c => Dec("SELECT " + c + " FROM SaleMaster WHERE SaleId = @p0", saleId);

            // Lowering paid from 40 to 30 is refused.
            List<string> said = EditSale(saleId, f => C<TextBox>(f, "txtPaidAmount").Text = "30", out action);
            Assert.StartsWith("Paid amount cannot be reduced during bill edit.", said.Single());

            // A balance of 60 cannot move to the walking customer.
            said = EditSale(saleId, f => C<ComboBox>(f, "cmbCustomer").SelectedValue = WalkingId, out action);
            Assert.StartsWith("Walking Customer cannot have outstanding balance.", said.Single());

            // A limit of 50 is below the balance of 60, so even an unchanged save is refused. The
            // message quotes the limit in rupees.
            Scalar("UPDATE Customers SET CreditLimit = 50 WHERE CustomerId = @p0", customer);
            said = EditSale(saleId, f => { }, out action);
            Assert.StartsWith("Customer credit limit exceeded.", said.Single());
            Assert.Contains("Credit Limit : ₹50", said[0]);
            Scalar("UPDATE Customers SET CreditLimit = 0 WHERE CustomerId = @p0", customer);
            // None of the three refusals changed the stored sale.
            Assert.Equal(new[] { 40m, 60m }, new[] { master("PaidAmount"), master("BalanceAmount") });

            // Two units, a further payment: saved, stock and payments follow.
            said = EditSale(saleId, f =>
            {
                DataGridView bill = C<DataGridView>(f, "dgSale");
                // Setting Value in code does not raise CellEndEdit, so the handler is called
                // directly to recompute the bill.
                bill.Rows[0].Cells["Quantity"].Value = 2m;
                Call(f, "dgSale_CellEndEdit", bill, new DataGridViewCellEventArgs(bill.Columns["Quantity"].Index, 0));
                C<TextBox>(f, "txtPaidAmount").Text = "150";
            }, out action);
            Assert.Equal(new[] { "Sale updated successfully." }, said);
            // 2 × 100 = 200. Paid 150 leaves 50.
            Assert.Equal(new[] { 200m, 150m, 50m }, new[] { master("NetAmount"), master("PaidAmount"), master("BalanceAmount") });
            // Stock is 20 less one unit from the first save and one more from this edit.
            Assert.Equal(18m, Dec("SELECT CurrentStock FROM Products WHERE ProductId = @p0", p));
            // The customer's payments add up to the new paid amount.
            Assert.Equal(150m, Dec("SELECT SUM(Amount) FROM CustomerPayments WHERE CustomerId = @p0", customer));

            // The payment made during the edit is not a later payment: the bill stays editable.
            said = EditSale(saleId, f => C<TextBox>(f, "txtPaidAmount").Text = "160", out action);
            Assert.Equal(new[] { "Sale updated successfully." }, said);

            // A payment received afterwards, from the Customers screen, blocks the edit; the user picks what to do instead.
            using (var list = new AllCustomers())
            {
                list.Show();
                C<TextBox>(list, "txtSearch").Text = "Meena " + tag;
                // The payment dialog is filled with 10 and saved from inside the handler.
                Modal.Answer(() => C<Button>(list, "btnReceivePayment").PerformClick(), (Action<Form>)(pay =>
                {
                    C<TextBox>(pay, "txtAmount").Text = "10";
                    C<Button>(pay, "btnSave").PerformClick();
                }));
            }
            // 160 + 10 = 170 paid, and 200 − 170 = 30 left.
            Assert.Equal(new[] { 170m, 30m }, new[] { master("PaidAmount"), master("BalanceAmount") });
            Assert.Equal(10m, Dec(@"SELECT A.Amount FROM CustomerPayments CP INNER JOIN CustomerPaymentAllocations A ON A.PaymentId = CP.PaymentId
WHERE CP.CustomerId = @p0 AND CP.Amount = 10 AND A.SaleId = @p1", customer, saleId));
            // "Yes" at the refusal prompt asks to receive a payment. "No" below asks for a new
            // bill instead.
            said = EditSale(saleId, f => { }, out action, "Yes");
            Assert.StartsWith("This bill cannot be edited because a customer payment has already been received", said.Single());
            Assert.Equal(SaleEditAction.ReceivePayment, action);
            EditSale(saleId, f => { }, out action, "No");
            Assert.Equal(SaleEditAction.CreateNewBill, action);
            // Save & Print on a refused edit prints nothing: no printer message follows the refusal.
            using (var f = new addEditSale { IsEdit = true, SaleId = saleId })
            {
                f.Show();
                // Cancelling the prompt leaves only the refusal text.
                Assert.StartsWith("This bill cannot be edited", Modal.Answer(() => f.btnSavePrint.PerformClick(), "Cancel").Single());
            }
            // The refused edits left the paid amount at 170.
            Assert.Equal(170m, master("PaidAmount"));
        }

        [Fact]
        public void ElectronicsSaleMarksTheChosenSerialsSold()
        {
            string barcode = Barcode();
            // Stock of 3 matches the three serials inserted next.
            int p = Product("Phone " + tag, barcode, 3, 1000, 0, true);
            // The IMEIs carry the tag, so they are unique to this test.
            int[] serials = Enumerable.Range(1, 3).Select(i => Convert.ToInt32(Scalar(
                "INSERT INTO ProductSerials (ProductId, IMEI, WarrantyMonths) VALUES (@p0, @p1, 12); SELECT CAST(SCOPE_IDENTITY() AS INT);",
                p, tag + "-IMEI-" + i))).ToArray();
            // With the Electronics vertical, saving a serial-tracked product opens a serial
            // picker.
            SetShop("ShopVertical", "Electronics");
            try
            {
                var f = new addEditSale();
                f.Show();
                TextBox search = C<TextBox>(f, "txtSearchProduct");
                search.Text = barcode;
                // The barcode is entered twice, and the picker below ticks two serials.
                search.Text = barcode;
                var pickers = new List<string>();
                // Answer is used here because the picker is not a message box. Its name is
                // recorded, and rows 0 and 2 are ticked, leaving the middle serial unchosen.
                List<string> said = Answer(() => C<Button>(f, "btnSave").PerformClick(), dialog =>
                {
                    pickers.Add(dialog.Name);
                    DataGridView grid = C<DataGridView>(dialog, "dgSerials");
                    grid.Rows[0].Cells["colSelect"].Value = true;
                    grid.Rows[2].Cells["colSelect"].Value = true;
                    C<Button>(dialog, "btnOk").PerformClick();
                });

                Assert.Equal(new[] { "PickSaleSerials" }, pickers);
                Assert.Equal(new[] { "Sale saved successfully." }, said);
                object detailId = Scalar("SELECT SaleDetailId FROM SaleDetails WHERE ProductId = @p0", p);
                // Only the ticked serials are marked Sold and linked to the sale line.
                Assert.Equal(new[] { "Sold", "Available", "Sold" },
                    serials.Select(id => (string)Scalar("SELECT Status FROM ProductSerials WHERE SerialId = @p0", id)));
                Assert.Equal(new[] { detailId, DBNull.Value, detailId },
                    serials.Select(id => Scalar("SELECT SaleDetailId FROM ProductSerials WHERE SerialId = @p0", id)));

                // An edit takes that line off and adds one unit with the other serial: the two are back in stock, the other is sold.
                int saleId = Convert.ToInt32(Scalar("SELECT SaleId FROM SaleDetails WHERE SaleDetailId = @p0", detailId));
                var edit = new UpdateSaleData
                {
                    SaleId = saleId, CustomerId = Convert.ToInt32(Scalar("SELECT CustomerId FROM SaleMaster WHERE SaleId = @p0", saleId)), SaleDate = DateTime.Today,
                    NetAmount = 1000, PaymentMode = "Cash", PaidAmount = Dec("SELECT PaidAmount FROM SaleMaster WHERE SaleId = @p0", saleId)
                };
                edit.OriginalSaleDetailIds.Add(Convert.ToInt32(detailId));
                edit.LineItems.Add(new SaleLineItem { ProductId = p, Quantity = 1, SalePrice = 1000, SerialIds = new List<int> { serials[1] } });
                Assert.Equal(UpdateSaleOutcome.Success, SaleRepository.UpdateSale(edit).Outcome);
                object newDetailId = Scalar("SELECT SaleDetailId FROM SaleDetails WHERE ProductId = @p0", p);
                // Serials released from the removed line return to Available with no line link.
                // The newly chosen serial is linked to the new line.
                Assert.Equal(new[] { "Available", "Sold", "Available" },
                    serials.Select(id => (string)Scalar("SELECT Status FROM ProductSerials WHERE SerialId = @p0", id)));
                Assert.Equal(new[] { DBNull.Value, newDetailId, DBNull.Value },
                    serials.Select(id => Scalar("SELECT SaleDetailId FROM ProductSerials WHERE SerialId = @p0", id)));
            }
            finally
            {
                // Restores General even if an assertion failed.
                SetShop("ShopVertical", "General");
            }
        }

        [Fact]
        public void A4PreviewShowsTheBillOnTheReportViewer()
        {
            string barcode = Barcode();
            // 249.6 is not a whole amount, so the payable amount is rounded to 250.
            Product("Torch " + tag, barcode, 4, 249.6m);
            // The A4 format shows the report viewer, which Answer passes to the callback. The
            // format is reset to Thermal80 afterwards.
            SetShop("BillPrintFormat", "A4");
            try
            {
                using (var f = new addEditSale())
                {
                    f.Show();
                    C<TextBox>(f, "txtSearchProduct").Text = barcode;
                    string report = null;
                    List<string> said = Answer(() => C<Button>(f, "btnPrintPreview").PerformClick(), dialog =>
                    {
                        // The viewer's text box lists the report, its data source and its rows.
                        report = C<TextBox>(dialog, "reportText").Text;
                        C<Button>(dialog, "btnClose").PerformClick();
                    });

                    // An empty list means no message box appeared during the preview.
                    Assert.Empty(said);
                    Assert.StartsWith("Report: stockManagement.PrintTemplates.SaleInvoiceA4.rdlc", report);
                    Assert.Contains("Data source: ShopDetailsData", report);
                    // Paid is the rounded payable amount (250), so nothing is left to pay.
                    Assert.Matches("\nAuto Generate\t.*\tWalking Customer\tCash\t.*\t250.00\t0\r?\n", report);
                    // The bill line shows the product with quantity 1.
                    Assert.Contains("Torch " + tag + "\t1\t", report);
                }
            }
            finally
            {
                SetShop("BillPrintFormat", "Thermal80");
            }
        }

        [Fact]
        public void SalesListFiltersByDateAndExportsToExcel()
        {
            int p = Product("Fan " + tag, null, 5, 700);
            int customer = Customer("Arun " + tag);
            var day = new DateTime(2012, 8, 9);
            // Two sales a day apart, so a single-day filter must drop the second.
            int saleId = Sale(customer, day, p, 1, 700, 700);
            Sale(customer, day.AddDays(1), p, 1, 700, 700);
            string invoice = (string)Scalar("SELECT InvoiceNo FROM SaleMaster WHERE SaleId = @p0", saleId);
            string storage = Host.TempDir();
            // Points the export folder at a fresh temporary directory, so exactly one SaleList
            // file is found there.
            stockManagement.Properties.Settings.Default.StorageLocation = storage;

            using (var f = new AlISales())
            {
                f.Show();
                C<DateTimePicker>(f, "dtFrom").Value = day;
                C<DateTimePicker>(f, "dtTo").Value = day;
                DataGridView grid = C<DataGridView>(f, "dgSales");
                // Only the sale from the filtered day is listed.
                Assert.Equal(new[] { invoice }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["InvoiceNo"].Value));
                List<string> said = Modal.Answer(() => C<Button>(f, "btnExport").PerformClick());

                string dir = Path.Combine(storage, "ShopLog-Exports");
                Assert.StartsWith("Done.", said.Single());
                XlsxReader book = XlsxReader.Open(Directory.GetFiles(dir, "SaleList_*.xlsx").Single());
                // Two rows: a header and the one filtered sale, so the export follows the filter.
                // Cells are addressed as (row, column) from 1.
                Assert.Equal(2, book.RowCount);
                Assert.Equal(new[] { "Invoice No.", invoice }, new[] { book.Text(1, 1), book.Text(2, 1) });
            }
        }

        // ---- customers ----

        [Fact]
        public void CustomerPaymentClearsTheOldestBillFirst()
        {
            int p = Product("Chair " + tag, null, 10, 100);
            int customer = Customer("Kumar " + tag);
            // Both sales are unpaid: 100 on the older and 200 on the newer, 300 due in all.
            int older = Sale(customer, new DateTime(2013, 5, 1), p, 1, 100, 0);
            int newer = Sale(customer, new DateTime(2013, 6, 1), p, 2, 100, 0);

            using (var f = new CustomerPayment { PreselectedCustomerId = customer })
            {
                f.Show();
                Assert.Equal("Total Due : 300.00", C<Label>(f, "lblTotalDue").Text);
                C<TextBox>(f, "txtAmount").Text = "400";
                List<string> said = Modal.Answer(() => C<Button>(f, "btnSave").PerformClick());
                // 400 is above the 300 due, so it is refused and no payment row is written.
                Assert.StartsWith("Amount is more than the total due", said.Single());
                Assert.Null(Scalar("SELECT PaymentId FROM CustomerPayments WHERE CustomerId = @p0", customer));

                C<TextBox>(f, "txtAmount").Text = "150";
                // Clicked with no dialog handler: the valid save is expected to close the form
                // straight away.
                C<Button>(f, "btnSave").PerformClick();
                Assert.True(f.IsDisposed);
            }
            Func<int, string, decimal> sale = (id, c) => Dec("SELECT " + c + " FROM SaleMaster WHERE SaleId = @p0", id);
            // 150 clears the older bill's 100 first, and the remaining 50 goes to the newer bill,
            // which then owes 150.
            Assert.Equal(new[] { 100m, 0m, 50m, 150m },
                new[] { sale(older, "PaidAmount"), sale(older, "BalanceAmount"), sale(newer, "PaidAmount"), sale(newer, "BalanceAmount") });
            Assert.Equal(150m, Dec("SELECT Amount FROM CustomerPayments WHERE CustomerId = @p0", customer));
            Assert.Equal(new[] { 100m, 50m }, new[] { older, newer }.Select(id => Dec("SELECT Amount FROM CustomerPaymentAllocations WHERE SaleId = @p0", id)));
        }

        [Fact]
        public void CustomerIsAddedListedAndEdited()
        {
            string name = "Latha " + tag;
            using (var f = new addEditCustomer())
            {
                f.Show();
                List<string> said = Modal.Answer(() => C<Button>(f, "btnSave").PerformClick());
                // Saving with an empty name is refused with this message.
                Assert.Equal(new[] { "Please enter customer name." }, said);
                C<TextBox>(f, "txtCustomerName").Text = name;
                C<TextBox>(f, "txtMobile1").Text = "9876543210";
                C<TextBox>(f, "txtGSTIN").Text = "33ABCDE1234F1Z5";
                C<TextBox>(f, "txtCreditDays").Text = "15";
                C<TextBox>(f, "txtCreditLimit").Text = "5000";
                C<Button>(f, "btnSave").PerformClick();
                Assert.True(f.IsDisposed);
            }
            int id = Convert.ToInt32(Scalar("SELECT CustomerId FROM Customers WHERE CustomerName = @p0", name));
            // Type defaults to Retail. CreditDays reads back as an int and CreditLimit as a
            // decimal, which matters for object equality.
            Assert.Equal(new object[] { "Retail", "9876543210", "33ABCDE1234F1Z5", 15, 5000m },
                new[] { "CustomerType", "Mobile1", "GSTIN", "CreditDays", "CreditLimit" }.Select(c => Scalar("SELECT " + c + " FROM Customers WHERE CustomerId = @p0", id)));

            using (var list = new AllCustomers())
            {
                list.Show();
                // Searching by mobile number finds the new customer.
                C<TextBox>(list, "txtSearch").Text = "9876543210";
                Assert.Contains(name, list.dgCustomers.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CustomerName"].Value));
            }

            using (var f = new addEditCustomer { CustomerId = id })
            {
                f.Show();
                // The stored limit shows as "5000", without decimals.
                Assert.Equal(new[] { name, "5000" }, new[] { C<TextBox>(f, "txtCustomerName").Text, C<TextBox>(f, "txtCreditLimit").Text });
                C<ComboBox>(f, "cmbCustomerType").SelectedItem = "Wholesale";
                C<TextBox>(f, "txtMobile2").Text = "044-2345678";
                C<Button>(f, "btnSave").PerformClick();
            }
            // A count of 1 shows the edit updated the row rather than adding a second customer.
            Assert.Equal(new object[] { "Wholesale", "044-2345678", 1 }, new object[] {
                Scalar("SELECT CustomerType FROM Customers WHERE CustomerId = @p0", id),
                Scalar("SELECT Mobile2 FROM Customers WHERE CustomerId = @p0", id),
                Scalar("SELECT COUNT(*) FROM Customers WHERE CustomerName = @p0", name) });
        }
    }
}
