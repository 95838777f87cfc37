/*
 * Checks the report, expense and staff screens against data built once per run. Seed creates
 * tagged customers, suppliers and a serial-tracked product, then saves purchases through
 * PurchaseTests' form helpers and sales through SaleRepository, dated D and D + 40. Each report
 * fact opens its form, narrows it to that period and often to the Tag search, and compares grid
 * cells, total labels and the exported workbook's row count with sums worked out from the seed.
 * Message boxes are answered by Modal.Answer, modal dialogs are handled from a timer in OnModal,
 * and clicks and double-clicks call private handlers by reflection. The static seeded flag makes
 * Seed run once for the class, since xUnit builds a new instance for each fact.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Melvalix.Core;
using stockManagement;
using Xunit;

namespace ShopLog.Tests
{
    /// <summary>
    /// The db collection keeps these facts from running in parallel with PurchaseTests, which also
    /// changes ShopVertical and the storage setting. It also provides the SqlServerFixture that the
    /// constructor takes.
    /// </summary>
    [Collection("db")]
    public class ReportTests
    {
        // The parties, product and expenses here carry Tag in their names, and the bills fall on D, a day no other test uses.
        static readonly string Tag = "R9" + Guid.NewGuid().ToString("N").Substring(0, 6);
        /// <summary>
        /// D is a random offset of up to 299 days from a fixed base. The sale and payment reports
        /// below count every bill on D without a Tag search, so that day must hold only this seed's
        /// bills.
        /// </summary>
        static readonly DateTime D = new DateTime(2003, 2, 1).AddDays(new Random().Next(300));
        /// <summary>
        /// Static, so it survives across the per-fact instances. It is set only after every seed
        /// save succeeds, so a seed that failed part way is run again by the next fact.
        /// </summary>
        static bool seeded;
        static int cust1, cust2, supp1, supp2, product;
        static string inv1, inv2, invW;

        /// <summary>
        /// Host.Init runs before every fact.
        /// </summary>
        public ReportTests(SqlServerFixture db) { Host.Init(); }

        // ---- helpers ----

        static object Scalar(string sql, params object[] args)
        {
            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            using (var cmd = new SqlCommand(sql, con))
            {
                // A null argument becomes DBNull, which lets a NULL ShopVertical be written back
                // when it is restored.
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// The appended SCOPE_IDENTITY select returns the new key in the same round trip.
        /// </summary>
        static int Insert(string sql, params object[] args) =>
            Convert.ToInt32(Scalar(sql + "; SELECT CAST(SCOPE_IDENTITY() AS INT)", args));

        static T C<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        static T Open<T>(T form) where T : Form { form.Show(); return form; }

        static void Pump(int ms)
        {
            // Runs the message loop for about ms milliseconds, sleeping 20 ms between passes, so
            // timers and flag-driven refreshes of open forms get to run.
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(20)) Application.DoEvents();
        }

        // Clicks the button, answering the message boxes it raises; returns what they said.
        static List<string> Click(Button button, params string[] answers) => Modal.Answer(button.PerformClick, answers);

        // Runs `act` on the modal form of type T once it shows, while `open` blocks in ShowDialog.
        static void OnModal<T>(Action open, Action<T> act) where T : Form
        {
            // This UI timer keeps firing inside ShowDialog's message loop. It is stopped before
            // act, so act runs only once.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last visible form of type T is the dialog just shown, not a hidden or
                // earlier one.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
            // finally stops and disposes the timer even when open throws or the form never
            // appeared.
            try { open(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        static void DoubleClickRow(Form form, DataGridView grid, string handler, int row)
        {
            // Takes the on-screen rectangle of the row's cell in the first visible column and aims
            // 5 px inside it, so a handler that hit-tests the mouse position lands on that row. A
            // click count of 2 makes it a double-click.
            var cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, row, false);
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { grid, new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0) });
        }

        static void Period(Form form, DateTime from, DateTime to, string fromName = "dtFrom", string toName = "dtTo")
        {
            C<DateTimePicker>(form, fromName).Value = from;
            C<DateTimePicker>(form, toName).Value = to;
        }

        /// <summary>
        /// Convert.ToString turns DBNull into an empty string, while Num's Convert.ToDecimal throws
        /// on DBNull.
        /// </summary>
        static string Cell(DataGridView grid, int row, string column) => Convert.ToString(grid.Rows[row].Cells[column].Value);

        static decimal Num(DataGridView grid, int row, string column) => Convert.ToDecimal(grid.Rows[row].Cells[column].Value);

        // Exports through the report's own button into a fresh storage folder; returns the workbook's first sheet.
        static XlsxReader Export(Form report, string filePrefix)
        {
            // A fresh temp dir per call means the Single() below finds only this export. It throws
            // when no file or more than one file matches.
            string dir = Host.TempDir();
            stockManagement.Properties.Settings.Default.StorageLocation = dir;
            Assert.StartsWith("Done.", Click(C<Button>(report, "btnExport")).Single());
            string file = Directory.GetFiles(Path.Combine(dir, "ShopLog-Exports"), filePrefix + "_*.xlsx").Single();
            return XlsxReader.Open(file);
        }

        // Two customers and two suppliers with bills on D (and one each 40 days later), a walk-in sale, the payments made
        // with the bills, and a phone IMEI bought (Electronics) and sold, all through the program's purchase and sale saves.
        static void Seed()
        {
            // Returns early so every fact shares the one seed held in the static fields.
            if (seeded) return;
            // The walk-in customer that the invW sale uses.
            int walking = Convert.ToInt32(Scalar("SELECT TOP 1 CustomerId FROM Customers WHERE CustomerType = 'Walking'"));
            cust1 = Insert("INSERT INTO Customers (CustomerName, Mobile1) VALUES (@p0, '9800000001')", Tag + " Anand");
            cust2 = Insert("INSERT INTO Customers (CustomerName) VALUES (@p0)", Tag + " Bala");
            supp1 = Insert("INSERT INTO Suppliers (SupplierName) VALUES (@p0)", Tag + " Traders");
            supp2 = Insert("INSERT INTO Suppliers (SupplierName) VALUES (@p0)", Tag + " Wholesale");
            // Priced at 100, so every purchase line costs 100 × qty. The Tag is the barcode that
            // the purchase search looks up.
            product = Insert("INSERT INTO Products (ProductName, Barcode, PurchasePrice, TrackSerial) VALUES (@p0, @p1, 100, 1)", Tag + " Phone", Tag);

            // Worked: supp1 buys 20 × 100 = 2000 and pays 1500, leaving 500 due; supp2 buys 7 ×
            // 100 = 700 and pays it all. On D that makes 2 bills, 2700 bought, 2200 paid and 500
            // due.
            Purchase(supp1, D, 20, 1500);
            Purchase(supp2, D, 7, 700);
            object vertical = Scalar("SELECT ShopVertical FROM ShopDetails");
            // Electronics only for the serial-asking purchase: one unit on D + 40, costing 100 and
            // unpaid, with the IMEI typed into the dialog. The first available serial is then sold
            // in inv1.
            Scalar("UPDATE ShopDetails SET ShopVertical = 'Electronics'");
            try
            {
                Purchase(supp1, D.AddDays(40), 1, 0, Tag + "IMEI01");
                inv1 = Sale(cust1, D, 2, 1000, 600, (int)SaleRepository.GetAvailableSerials(product).Rows[0]["SerialId"]);
            }
            finally { Scalar("UPDATE ShopDetails SET ShopVertical = @p0", vertical); }
            // Worked sales on D: inv1 1000 (600 paid), inv2 500 and invW 250 both paid in full.
            // That makes 3 bills, 4 units, 1750 sold, 1350 paid and 400 due. The unpaid 300 on D +
            // 40 brings cust1 to 2 bills, 1300 billed and 700 outstanding.
            inv2 = Sale(cust2, D, 1, 500, 500);
            invW = Sale(walking, D, 1, 250, 250);
            Sale(cust1, D.AddDays(40), 1, 300, 0);
            // Set last, after every save has succeeded.
            seeded = true;
        }

        // A one-line sale bill of `product` (GST 0) as the sale screen saves it; returns its invoice number.
        static string Sale(int customer, DateTime date, decimal qty, decimal net, decimal paid, int serialId = 0)
        {
            // Basic, total and net are all equal because GST is 0; the balance is net − paid.
            var sale = new SaleData { CustomerId = customer, SaleDate = date, BasicAmount = net, TotalAmount = net, NetAmount = net,
                PaymentMode = "Cash", PaidAmount = paid, BalanceAmount = net - paid, Remark = "" };
            // SalePrice is net / qty, e.g. 1000 / 2 = 500. SerialIds stays null when no serial is
            // given.
            sale.LineItems.Add(new SaleLineItem { ProductId = product, Quantity = qty, SalePrice = net / qty,
                SerialIds = serialId > 0 ? new List<int> { serialId } : null });
            return SaleRepository.SaveSale(sale).InvoiceNo;
        }

        // A purchase bill of `qty` units of `product` at 100 through the purchase screen, typing `serial` if it asks for one.
        static void Purchase(int supplier, DateTime date, decimal qty, decimal paid, string serial = null) =>
            Assert.Contains("Purchase saved successfully.", PurchaseTests.SaveWithSerials(
                PurchaseTests.FillPurchase(supplier, date, paid.ToString(), (Tag, qty.ToString())), serial));

        // ---- the Expense screen and staff ----

        static addEditExpense NewExpense(AllExpenses list, string category, int employee, string amount, string deducted, string note)
        {
            // btnAdd opens the expense form without blocking, so the form is then picked up as the
            // last open addEditExpense.
            Click(C<Button>(list, "btnAdd"));
            addEditExpense form = Application.OpenForms.OfType<addEditExpense>().Last();
            C<DateTimePicker>(form, "dtExpenseDate").Value = D;
            // The index is the category's position in addEditExpense.Categories. An unknown name
            // gives -1, which leaves no category selected.
            C<ComboBox>(form, "cmbCategory").SelectedIndex = Array.IndexOf(addEditExpense.Categories, category);
            // Only set when an employee is given (> 0); Rent passes 0.
            if (employee > 0) C<ComboBox>(form, "cmbEmployee").SelectedValue = employee;
            C<TextBox>(form, "txtAmount").Text = amount;
            C<TextBox>(form, "txtAdvanceDeducted").Text = deducted;
            // The Tag-prefixed description lets the list's search and the LIKE query below find
            // only these rows.
            C<TextBox>(form, "txtDescription").Text = Tag + " " + note;
            return form;
        }

        [Fact]
        public void ExpenseScreenRecordsEachKindAndASalaryTakesBackThePendingAdvance()
        {
            // The CreatedBy expected in the rows below is this username.
            UserAccess.Username = "admin";
            UserAccess.CanAccessEmployee = true;
            var list = Open(new AllExpenses());
            // The filter is set before any expense is added, so the list counts only this fact's
            // tagged rows on D.
            Period(list, D, D);
            C<TextBox>(list, "txtSearch").Text = Tag;
            var grid = C<DataGridView>(list, "dgExpense");
            // Employees opens non-modally and stays open for the history checks further down.
            Click(C<Button>(list, "btnEmployees"));
            var staff = Application.OpenForms.OfType<AllEmployees>().Last();
            C<TextBox>(staff, "txtName").Text = Tag + " Ravi";
            C<TextBox>(staff, "txtSalary").Text = "12000";
            Click(C<Button>(staff, "btnSave"));
            int ravi = Convert.ToInt32(Scalar("SELECT EmployeeId FROM Employees WHERE EmployeeName = @p0", Tag + " Ravi"));

            Click(C<Button>(NewExpense(list, "Rent", 0, "5000", "", "rent"), "btnSave"));
            Pump(300);   // the list refreshes on the flag the dialog sets
            Assert.Equal(1, grid.Rows.Count);
            Click(C<Button>(NewExpense(list, "Salary Advance", ravi, "500", "", "advance"), "btnSave"));
            var salary = NewExpense(list, "Salary", ravi, "12000", "600", "salary");
            // Worked: the only advance is 500, so deducting 600 is refused and the form stays
            // open. 300 is accepted and the form closes, leaving 500 − 300 = 200 pending.
            Assert.Equal(new[] { "The advance deducted cannot be more than the pending advance (500.00)." }, Click(C<Button>(salary, "btnSave")));
            Assert.False(salary.IsDisposed);
            C<TextBox>(salary, "txtAdvanceDeducted").Text = "300";
            Click(C<Button>(salary, "btnSave"));
            Assert.True(salary.IsDisposed);

            var rows = new List<string>();
            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            using (var cmd = new SqlCommand("SELECT Category, EmployeeId, Amount, AdvanceDeducted, CreatedBy FROM Expenses WHERE Description LIKE @t ORDER BY ExpenseId", con))
            {
                cmd.Parameters.AddWithValue("@t", Tag + "%");
                con.Open();
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) rows.Add(r[0] + "|" + r[1] + "|" + r.GetDecimal(2).ToString("0") + "|" + r.GetDecimal(3).ToString("0") + "|" + r[4]);
            }
            // Rent has no employee, so its EmployeeId prints empty. AdvanceDeducted is 0 where
            // none was typed.
            Assert.Equal(new[] { "Rent||5000|0|admin", "Salary Advance|" + ravi + "|500|0|admin", "Salary|" + ravi + "|12000|300|admin" }, rows);
            Assert.Equal(200m, AllEmployees.GetPendingAdvance(ravi, 0));

            // Double-click edits.
            Pump(300);
            Assert.Equal(3, grid.Rows.Count);
            // 5000 + 500 + 12000 = 17,500.00, shown with thousands separators.
            Assert.Equal("17,500.00", C<Label>(list, "lblTotalExpense").Text);
            // Row 0 is the salary, as its 300 deducted shows. Lowering its amount to 11000 drops
            // the total by 1000, to 16,500.00.
            OnModal<addEditExpense>(() => DoubleClickRow(list, grid, "dgExpense_MouseDoubleClick", 0), f =>
            {
                Assert.Equal("300", C<TextBox>(f, "txtAdvanceDeducted").Text);
                C<TextBox>(f, "txtAmount").Text = "11000";
                Click(C<Button>(f, "btnSave"));
            });
            Assert.Equal("16,500.00", C<Label>(list, "lblTotalExpense").Text);

            // Ravi's history: the advance, then the salary taking 300 of it back.
            int index = C<DataGridView>(staff, "dgEmployees").Rows.Cast<DataGridViewRow>()
                .First(r => Convert.ToInt32(r.Cells["EmployeeId"].Value) == ravi).Index;
            // Calls the private cell-click handler with a null sender for Ravi's row, selecting
            // him so his history loads.
            staff.GetType().GetMethod("dgEmployees_CellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(staff, new object[] { null, new DataGridViewCellEventArgs(0, index) });
            C<ComboBox>(staff, "cmbYear").SelectedIndex = 0;
            var history = C<DataGridView>(staff, "dgHistory");
            Assert.Equal(2, history.Rows.Count);
            // The advance row still has 500 pending; the salary row of 11000 deducts 300 and
            // leaves 200.
            Assert.Equal(new[] { 500m, 500m }, new[] { Num(history, 0, "Amount"), Num(history, 0, "Pending") });
            Assert.Equal(new[] { 11000m, 300m, 200m }, new[] { Num(history, 1, "Amount"), Num(history, 1, "Deducted"), Num(history, 1, "Pending") });
            Assert.Equal("Pending advance: 200.00", C<Label>(staff, "lblPendingAdvance").Text);

            // The Expense report of the day, all categories and then Salary only.
            var report = Open(new Report_Expense());
            Period(report, D, D);
            C<TextBox>(report, "txtSearch").Text = Tag;
            // Three rows, 5000 + 500 + 11000 = 16,500.00, with one summary row per category. The
            // export holds a header plus the three rows.
            Assert.Equal(3, C<DataGridView>(report, "dgExpense").Rows.Count);
            Assert.Equal("16,500.00", C<Label>(report, "lblTotalExpense").Text);
            Assert.Equal(3, C<DataGridView>(report, "dgSummary").Rows.Count);
            Assert.Equal(4, Export(report, "ExpenseReport").RowCount);
            C<ComboBox>(report, "cmbCategory").SelectedIndex = 4;   // Salary
            Assert.Equal("11,000.00", C<Label>(report, "lblTotalExpense").Text);
            foreach (Form f in new Form[] { report, staff, list }) f.Close();
        }

        // ---- reports ----

        [Fact]
        public void SaleReportListsThePeriodsBillsWithTotals()
        {
            Seed();
            var report = Open(new Report_Sale());
            Period(report, D, D);
            var grid = C<DataGridView>(report, "dgSale");
            // Bills come newest first, reversing the save order, so Anand's inv1 is in row 2.
            Assert.Equal(new[] { invW, inv2, inv1 }, Enumerable.Range(0, grid.Rows.Count).Select(i => Cell(grid, i, "InvoiceNo")));
            Assert.Equal(Tag + " Anand", Cell(grid, 2, "CustomerName"));
            // 3 bills; 1000 + 500 + 250 = 1,750.00 sold; 600 + 500 + 250 = 1,350.00 paid; 400.00
            // due.
            Assert.Equal(new[] { "3", "1,750.00", "1,350.00", "400.00" },
                new[] { "lblTotalRecords", "lblTotalSale", "lblTotalPaid", "lblTotalBalance" }.Select(n => C<Label>(report, n).Text));
            var sheet = Export(report, "SaleReport");
            // A header row plus the three bills. Cell (1,1) is the first column's header.
            Assert.Equal(4, sheet.RowCount);
            Assert.Equal("Invoice No.", sheet.Text(1, 1));
            report.Close();
        }

        [Fact]
        public void OutstandingReportPutsTheCustomersWithABalanceFirst()
        {
            Seed();
            var customers = Open(new Report_CustomerOutstanding());
            // Over D to D + 40, Anand has 2 bills: 1000 + 300 = 1300 billed, 600 paid and 700
            // outstanding, so he comes before Bala (500 billed, all paid). The totals are 1800,
            // 1100 and 700.
            Period(customers, D, D.AddDays(40));
            C<TextBox>(customers, "txtSearch").Text = Tag;
            var grid = C<DataGridView>(customers, "dgOutstanding");
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(new[] { 2m, 1300m, 600m, 700m }, new[] { "Bills", "Billed", "Paid", "Outstanding" }.Select(c => Num(grid, 0, c)));
            Assert.Equal(Tag + " Bala", Cell(grid, 1, "CustomerName"));
            Assert.Equal(new[] { "1,800.00", "1,100.00", "700.00" },
                new[] { "lblTotalBilled", "lblTotalPaid", "lblTotalOutstanding" }.Select(n => C<Label>(customers, n).Text));
            // Narrowed to D alone, Anand owes 1000 − 600 = 400. The export holds a header plus the
            // two customers.
            C<DateTimePicker>(customers, "dtTo").Value = D;
            Assert.Equal(400m, Num(grid, 0, "Outstanding"));
            Assert.Equal(3, Export(customers, "CustomerOutstanding").RowCount);
            customers.Close();
        }

        [Fact]
        public void PurchaseReportListsThePeriodsBillsWithTotals()
        {
            Seed();
            var report = Open(new Report_Purchase());
            Period(report, D, D);
            C<TextBox>(report, "txtSearch").Text = Tag;
            var grid = C<DataGridView>(report, "dgPurchase");
            // Wholesale (700) is listed before Traders (2000). The totals are those worked out in
            // Seed for D.
            Assert.Equal(new[] { Tag + " Wholesale", Tag + " Traders" }, new[] { Cell(grid, 0, "SupplierName"), Cell(grid, 1, "SupplierName") });
            Assert.Equal(new[] { "2", "2,700.00", "2,200.00", "500.00" },
                new[] { "lblTotalRecords", "lblTotalPurchase", "lblTotalPaid", "lblTotalBalance" }.Select(n => C<Label>(report, n).Text));
            Assert.Equal(3, Export(report, "PurchaseReport").RowCount);
            report.Close();
        }

        [Fact]
        public void PaymentsReportListsCustomerWalkInAndSupplierPayments()
        {
            Seed();
            var report = Open(new Report_Payments());
            Period(report, D, D);
            var grid = C<DataGridView>(report, "dgPayments");
            // Five payments on D: three from sales (600 + 500 + 250 = 1350) and two from purchases
            // (1500 + 700 = 2200), 3,550.00 in all. The walk-in bill's payment is among them.
            Assert.Equal(5, grid.Rows.Count);
            Assert.Equal("3,550.00", C<Label>(report, "lblTotalAmount").Text);
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["ReferenceNo"].Value) == invW);
            C<ComboBox>(report, "cmbPaymentType").SelectedIndex = 2;   // Supplier Payments
            Assert.Equal(new[] { "2", "2,200.00" }, new[] { C<Label>(report, "lblTotalPayments").Text, C<Label>(report, "lblTotalAmount").Text });
            // After the Supplier Payments filter, the export holds a header plus the two supplier
            // rows.
            Assert.Equal(3, Export(report, "PaymentReport").RowCount);
            report.Close();
        }

        [Fact]
        public void ProductSaleReportAddsUpTheProductsSalesOfThePeriod()
        {
            Seed();
            var report = Open(new Report_ProductSale());
            Period(report, D, D, "dtpFrom", "dtpTo");
            C<TextBox>(report, "txtSearch").Text = Tag;
            var grid = C<DataGridView>(report, "dgProductSales");
            Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            // 2 + 1 + 1 = 4 units and 1750 sold, so the average is 1750 / 4 = 437.5. The export
            // holds a header plus one row.
            Assert.Equal(new[] { 4m, 1750m, 437.5m }, new[] { "QtySold", "SalesAmount", "AvgSalePrice" }.Select(c => Num(grid, 0, c)));
            Assert.Equal(2, Export(report, "ProductSaleReport").RowCount);
            report.Close();
        }

        [Fact]
        public void TrendsChartsSalesAndPurchasesPerDay()
        {
            Seed();
            var trends = Open(new Trends());
            Period(trends, D, D.AddDays(40));
            var chart = C<Chart>(trends, "chartTrends");
            var sales = chart.Series["Sales"].Points;
            var purchases = chart.Series["Purchases"].Points;
            // One point per day of D to D + 40 inclusive gives 41 points. Day 0 holds 1750 sold
            // and 2000 + 700 = 2700 bought; day 40 holds the 300 sale and the 100 IMEI purchase.
            // The totals are 2050 and 2800.
            Assert.Equal(41, sales.Count);
            Assert.Equal(new[] { 1750d, 300d, 2700d, 100d }, new[] { sales[0].YValues[0], sales[40].YValues[0], purchases[0].YValues[0], purchases[40].YValues[0] });
            Assert.Equal(D.ToString("dd-MM"), sales[0].AxisLabel);
            Assert.Equal(new[] { "2,050.00", "2,800.00" }, new[] { C<Label>(trends, "lblTotalSales").Text, C<Label>(trends, "lblTotalPurchases").Text });
            trends.Close();
        }

        [Fact]
        public void WarrantyLookupFindsASoldImeiAndNotAnUnknownOne()
        {
            Seed();
            var lookup = Open(new WarrantyLookup());
            C<TextBox>(lookup, "txtSerial").Text = Tag + "IMEI01";
            Click(C<Button>(lookup, "btnSearch"));
            var grid = C<DataGridView>(lookup, "dgWarranty");
            Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal(new[] { Tag + " Phone", inv1, Tag + " Anand", "12" },
                new[] { "ProductName", "InvoiceNo", "CustomerName", "WarrantyMonths" }.Select(c => Cell(grid, 0, c)));
            // The serial was typed with 12 months' warranty and sold in inv1 on D, so the warranty
            // ends 12 months after D. D lies years in the past, hence "Warranty Over".
            Assert.Equal(D.AddMonths(12), Convert.ToDateTime(grid.Rows[0].Cells["WarrantyEnds"].Value));
            Assert.Equal("Warranty Over", Cell(grid, 0, "Status"));

            // An unknown serial empties the grid and sets the result label.
            C<TextBox>(lookup, "txtSerial").Text = Tag + "NOSUCH";
            Click(C<Button>(lookup, "btnSearch"));
            Assert.Empty(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal("No sold item found with this serial number / IMEI.", C<Label>(lookup, "lblResult").Text);
            lookup.Close();
        }

        [Fact]
        public void ReportsScreenEmbedsOneReportAtATime()
        {
            Seed();
            object vertical = Scalar("SELECT ShopVertical FROM ShopDetails");
            // Set to Electronics while the loop below asserts that every button, the warranty
            // lookup included, is visible; the finally writes the kept value back.
            Scalar("UPDATE ShopDetails SET ShopVertical = 'Electronics'");
            // Reports closes the embedded reports from the fourth open form on (start form, main window, Reports).
            var placeholders = new[] { Open(new Form()), Open(new Form()) };
            try
            {
                var reports = Open(new Reports());
                var panel = C<Panel>(reports, "panelReports");
                // Reports opens with Report_Sale embedded in panelReports.
                Assert.IsType<Report_Sale>(panel.Controls.OfType<Form>().Single());
                Form previous = panel.Controls.OfType<Form>().Single();
                // Each click must leave exactly one embedded form, of the new type, and dispose
                // the one before it. The last entry returns to Report_Sale.
                foreach (var (button, type) in new[] {
                    ("btnPurchase", typeof(Report_Purchase)), ("btnCustomerwiseSale", typeof(Report_CustomerOutstanding)),
                    ("btnSupplierOutstandingReport", typeof(Report_SupplierOutstanding)), ("btnPaymentsReport", typeof(Report_Payments)),
                    ("btnProductwiseSale", typeof(Report_ProductSale)), ("btnExpenseReport", typeof(Report_Expense)),
                    ("btnTrends", typeof(Trends)), ("btnWarrantyLookup", typeof(WarrantyLookup)), ("btnSale", typeof(Report_Sale)) })
                {
                    Assert.True(C<Button>(reports, button).Visible);
                    Click(C<Button>(reports, button));
                    Form shown = panel.Controls.OfType<Form>().Single();
                    Assert.IsType(type, shown);
                    Assert.True(previous.IsDisposed);
                    previous = shown;
                }
                reports.Close();
            }
            finally
            {
                // Placeholders are closed and the vertical is written back even when an assert
                // fails.
                foreach (var f in placeholders) f.Close();
                Scalar("UPDATE ShopDetails SET ShopVertical = @p0", vertical);
            }
        }
    }
}
