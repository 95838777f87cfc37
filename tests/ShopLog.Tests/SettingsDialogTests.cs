/*
 * Drives the settings dialogs as a user would: it sets control values, presses buttons through
 * Modal.Answer and compares the message texts that come back, then reads the database rows that
 * other screens use. Query, Scalar and Exec each open their own connection from ConnectionHelper,
 * so every check sees committed data and not state held inside a form. Tests that change shared
 * rows, settings or files write the earlier values back in finally blocks. The "db" collection
 * keeps these tests from running in parallel with the other database tests.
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
using ShopSettings = stockManagement.Properties.Settings;

namespace ShopLog.Tests
{
    /// <summary>The dialogs Settings opens: shop details, print settings, users, database role, format data, lookups.</summary>
    [Collection("db")]
    public class SettingsDialogTests
    {
        /// <summary>
        /// Find searches nested containers as well. Index 0 takes the first match. An unknown name
        /// gives an empty array, so the indexer throws.
        /// </summary>
        private static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// The returned list is what the tests compare with the expected message texts, and an
        /// empty list is asserted where a button shows no box. The answers are passed on for
        /// prompts, as with the Yes to the format confirmation.
        /// </summary>
        private static List<string> Click(Form form, string button, params string[] answers) =>
            Modal.Answer(() => Get<Button>(form, button).PerformClick(), answers);

        /// <summary>Clicks the grid row whose column shows the text, as a user picks a row.</summary>
        private static void ClickRow(Form form, string grid, string column, string text)
        {
            var dg = Get<DataGridView>(form, grid);
            // Single throws when no row or more than one row shows the text, which is why the
            // tests give their names a random suffix. Convert.ToString turns a null cell into an
            // empty string instead of throwing.
            int row = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[column].Value) == text).Index;
            // OnCellClick is protected, so reflection calls it. That raises the same CellClick a
            // mouse click raises, with the column and row indices found above.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(dg, new object[] { new DataGridViewCellEventArgs(dg.Columns[column].Index, row) });
        }

        /// <summary>
        /// Fill opens and closes the connection itself. The rows are in memory before the
        /// connection is disposed, so callers can read them afterwards.
        /// </summary>
        private static DataTable Query(string sql)
        {
            var dt = new DataTable();
            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            using (var da = new SqlDataAdapter(sql, con))
                da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// This throws when the query returns no rows. A SQL NULL comes back as DBNull.Value.
        /// </summary>
        private static object Scalar(string sql) => Query(sql).Rows[0][0];

        /// <summary>
        /// The statements run in order on one connection with no transaction, so a later failure
        /// leaves the earlier ones applied. Later statements can rely on earlier ones, as with the
        /// MAX(CustomerId) subquery in the format test.
        /// </summary>
        private static void Exec(params string[] statements)
        {
            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            {
                con.Open();
                foreach (string sql in statements)
                    using (var cmd = new SqlCommand(sql, con)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Nulling the private static field stops the next GetConnectionString call from reusing a
        /// string built before the settings or credential file changed.
        /// </summary>
        private static void ResetConnectionCache() =>
            typeof(ConnectionHelper).GetField("cachedConnectionString", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

        [Fact]
        public void ShopDetailsAndPrintSettingsAreWhatTheBillReads()
        {
            // The first shop row is copied into a disconnected table before anything changes, so
            // finally can restore its values even after the rows are deleted.
            DataTable before = Query("SELECT TOP 1 * FROM ShopDetails ORDER BY ShopId");
            try
            {
                // The gray form is shown first so that the test can check that saving shop details
                // hides it.
                var gray = new GrayEffectForm();
                gray.Show();
                var shop = new addEditShopDetails();
                shop.Show();
                // The dialog must load the existing row when shown, before any field is changed.
                Assert.Equal(before.Rows[0]["ShopName"], Get<TextBox>(shop, "txtShopName").Text);
                Get<TextBox>(shop, "txtShopName").Text = "Anand Stores";
                Get<TextBox>(shop, "txtGSTIN").Text = "33ABCDE1234F1Z5";
                Get<TextBox>(shop, "txtInvoiceFooter").Text = "Thank you, visit again";
                Get<ComboBox>(shop, "cmbShopVertical").SelectedItem = "Electronics";
                Assert.Equal(new[] { "Shop details saved successfully." }, Click(shop, "btnSave"));
                Assert.False(gray.Visible);

                var print = new PrintSettings();
                print.Show();
                // Thermal80 is the format the dialog is expected to show before this test changes
                // it.
                Assert.Equal("Thermal80", Get<ComboBox>(print, "cmbFormat").Text);
                Get<ComboBox>(print, "cmbPrinter").Text = "Counter Printer";
                Get<ComboBox>(print, "cmbFormat").SelectedItem = "A4";
                Assert.Equal(new[] { "Print settings saved successfully." }, Click(print, "btnSave"));

                // The sale bill's query (addEditSale.PrintSale) and its first row.
                DataRow bill = Query("SELECT ShopId, ShopName, ShopAddress, Mobile1, Mobile2, Email, GSTIN, InvoiceHeader, "
                    + "InvoiceFooter, PaymentDetails, BillPrinterName, BillPrintFormat FROM ShopDetails").Rows[0];
                // The saved values must land in exactly the columns the bill query reads, compared
                // in one array.
                Assert.Equal(new object[] { "Anand Stores", "33ABCDE1234F1Z5", "Thank you, visit again", "Counter Printer", "A4" },
                    new[] { bill["ShopName"], bill["GSTIN"], bill["InvoiceFooter"], bill["BillPrinterName"], bill["BillPrintFormat"] });
                Assert.Equal("Electronics", ShopVertical.Current);

                // With no shop row yet, the save makes it.
                Exec("DELETE FROM ShopDetails");
                // With the table empty, the same Save has to insert a row. Scalar throws if none
                // was made.
                shop = new addEditShopDetails();
                shop.Show();
                Get<TextBox>(shop, "txtShopName").Text = "Anand Stores";
                Assert.Equal(new[] { "Shop details saved successfully." }, Click(shop, "btnSave"));
                Assert.Equal("Anand Stores", Scalar("SELECT ShopName FROM ShopDetails"));
            }
            finally
            {
                // The UPDATE has no WHERE, so the saved values go into every row present,
                // including the row the second save inserted.
                DataRow b = before.Rows[0];
                using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                using (var cmd = new SqlCommand("UPDATE ShopDetails SET ShopName = @n, GSTIN = @g, InvoiceFooter = @f, "
                    + "BillPrinterName = @p, BillPrintFormat = @b, ShopVertical = @v", con))
                {
                    // AddWithValue passes DBNull.Value through unchanged, so a column that was
                    // NULL before is written back as NULL.
                    foreach (var (p, c) in new[] { ("@n", "ShopName"), ("@g", "GSTIN"), ("@f", "InvoiceFooter"), ("@p", "BillPrinterName"),
                        ("@b", "BillPrintFormat"), ("@v", "ShopVertical") })
                        cmd.Parameters.AddWithValue(p, b[c]);
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void UserAddedWithSomeScreensThenEdited()
        {
            // Eight random hex digits keep the username unique across runs, which ClickRow's
            // Single needs, because this test deletes no users.
            string name = "clerk" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var users = new addEditUsers();
            users.Show();
            Get<TextBox>(users, "txtUsername").Text = name;
            Get<TextBox>(users, "txtPassword").Text = "first-pass";
            Get<CheckBox>(users, "chkSaleScreen").Checked = true;
            Get<CheckBox>(users, "chkCustomersScreen").Checked = true;
            Assert.Equal(new[] { "User added successfully." }, Click(users, "btnSave"));
            // The ItemArray comparison depends on this column order: the password, then four
            // screen flags read as booleans.
            string row = "SELECT Password, SaleScreen, CustomersScreen, ReportsScreen, SettingsScreen FROM Users WHERE Username = '" + name + "'";
            Assert.Equal(new object[] { "first-pass", true, true, false, false }, Query(row).Rows[0].ItemArray);

            // Picking the row loads that user into the fields, and the next Save updates the user
            // instead of adding one, as its message shows.
            ClickRow(users, "dgUsers", "colUsername", name);
            Assert.Equal(name, Get<TextBox>(users, "txtUsername").Text);
            Assert.True(Get<CheckBox>(users, "chkSaleScreen").Checked);
            Get<TextBox>(users, "txtPassword").Text = "second-pass";
            Get<CheckBox>(users, "chkSaleScreen").Checked = false;
            Get<CheckBox>(users, "chkReportsScreen").Checked = true;
            Assert.Equal(new[] { "User updated successfully." }, Click(users, "btnSave"));
            Assert.Equal(new object[] { "second-pass", false, true, true, false }, Query(row).Rows[0].ItemArray);
            users.Close();
        }

        [Fact]
        public void ServerSetupThenClientConnectsWithTheSaPassword()
        {
            // The credential file is deleted before the client step and again in finally, so that
            // what SqlCredentialStore.Load returns can only come from the client save.
            string credentialFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"Melvalix\MySoftware", "sqlcred.dat");
            // A unique category inserted before the server setup. Finding it afterwards shows that
            // this PC's data was carried into the new database.
            string marker = "Import marker " + Guid.NewGuid().ToString("N");
            Exec("INSERT INTO Categories (CategoryName) VALUES ('" + marker + "')");
            try
            {
                var server = new DbSettings();
                server.Show();
                Assert.True(Get<RadioButton>(server, "rbStandAlone").Checked);
                Get<RadioButton>(server, "rbServer").Checked = true;
                Assert.Equal(new[] { "Database settings saved. Please restart the application." }, Click(server, "btnSave"));
                // The generated password and the step log are read from the still-open dialog
                // after the save.
                string password = Get<TextBox>(server, "txtSaPassword").Text;
                string[] log = Get<TextBox>(server, "txtLog").Lines;
                foreach (string step in new[] { "Enable SQL Server logins (mixed mode)", "Set a new sa password", "Enable TCP/IP on port 1433",
                        "Create the database", "Carry this PC's data over" })
                    Assert.Contains(step + ": OK", log);
                // The firewall step is expected to report FAILED with a reason after the dash,
                // while the save still reports success.
                Assert.Contains(log, l => l.StartsWith("Open port 1433 in the firewall: FAILED - "));
                Assert.Contains("Client PCs enter this sa password: " + password, log);
                Assert.Equal(24, password.Length);
                Assert.Equal("Server", ShopSettings.Default.PCType);
                SqlConnection.ClearAllPools(); // the restore ended the pooled sessions
                // Clearing the cache makes the marker query use the connection the new server
                // settings give.
                ResetConnectionCache();
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM Categories WHERE CategoryName = '" + marker + "'"));
                server.Close();

                File.Delete(credentialFile);
                var client = new DbSettings();
                client.Show();
                Get<RadioButton>(client, "rbClient").Checked = true;
                Get<TextBox>(client, "txtServerPCName").Text = "localhost";
                Get<TextBox>(client, "txtSaPassword").Text = password;
                Assert.Equal(new[] { "Database settings saved. Please restart the application." }, Click(client, "btnSave"));
                // The client save must store the PC type and server name in settings and the typed
                // password in the credential store.
                Assert.Equal(new[] { "Client", "localhost", password },
                    new[] { ShopSettings.Default.PCType, ShopSettings.Default.serverPCname, SqlCredentialStore.Load() });
                ResetConnectionCache();
                // The rebuilt string logs in as sa. The admin query then shows that it reaches a
                // database that has users.
                Assert.Contains("User ID=sa", ConnectionHelper.GetConnectionString());
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM Users WHERE Username = 'admin'"));
                client.Close();
            }
            finally
            {
                // Restores stand-alone mode and removes the stored password. The cache is cleared
                // last so the next connection follows these restored settings.
                ShopSettings.Default.PCType = "StandAlone";
                ShopSettings.Default.serverPCname = "";
                ShopSettings.Default.Save();
                File.Delete(credentialFile);
                ResetConnectionCache();
            }
        }

        [Fact]
        public void FormatDataKeepsUsersShopDetailsAndLookups()
        {
            // Puts at least one row in each business table Format should empty. The sale and its
            // detail line link to the customer and product inserted just before them through the
            // MAX subqueries.
            Exec("INSERT INTO Customers (CustomerName, CustomerType) VALUES ('Format customer', 'Retail')",
                "INSERT INTO Suppliers (SupplierName) VALUES ('Format supplier')",
                "INSERT INTO Products (ProductName) VALUES ('Format product')",
                "INSERT INTO SaleMaster (CustomerId, SaleDate) VALUES ((SELECT MAX(CustomerId) FROM Customers), GETDATE())",
                "INSERT INTO SaleDetails (SaleId, ProductId) VALUES ((SELECT MAX(SaleId) FROM SaleMaster), (SELECT MAX(ProductId) FROM Products))",
                "INSERT INTO Expenses (ExpenseDate, Category, Amount) VALUES (GETDATE(), 'Rent', 100)");
            // Counts for the tables Format must keep, read as one row of three values for a direct
            // before-and-after comparison.
            string kept = "SELECT (SELECT COUNT(*) FROM Users), (SELECT COUNT(*) FROM ShopDetails), (SELECT COUNT(*) FROM Categories)";
            object[] before = Query(kept).Rows[0].ItemArray;

            var format = new FormatData();
            format.Show();
            // Two texts are expected: the confirmation, which is answered Yes, and then the
            // result.
            Assert.Equal(new[] { "Erase all business data? This cannot be undone.", "Data formatted successfully." },
                Click(format, "btnFormat", "Yes"));

            Assert.Equal(before, Query(kept).Rows[0].ItemArray);
            // After formatting, every business table must count zero, and exactly one customer of
            // type Walking must remain.
            Assert.Equal(new object[] { 0, 0, 0, 0, 0, 0, 1 }, Query(@"SELECT (SELECT COUNT(*) FROM Products), (SELECT COUNT(*) FROM SaleMaster),
    (SELECT COUNT(*) FROM SaleDetails), (SELECT COUNT(*) FROM Suppliers), (SELECT COUNT(*) FROM Expenses),
    (SELECT COUNT(*) FROM Customers WHERE CustomerType <> 'Walking'), (SELECT COUNT(*) FROM Customers WHERE CustomerType = 'Walking')").Rows[0].ItemArray);
        }

        [Fact]
        public void CategoryAddedRenamedThenDeactivatedLeavesTheProductCombo()
        {
            string name = "Cat " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The lookup dialog is pointed at a table through these properties. Here it edits
            // Categories.
            var categories = new Settings_Products { TableName = "Categories", IdColumn = "CategoryId", NameColumn = "CategoryName",
                HeaderText = "Categories", SingularName = "Category" };
            categories.Show();
            Get<TextBox>(categories, "txtName").Text = name;
            // An empty list means Add succeeded without showing any message box.
            Assert.Empty(Click(categories, "btnAdd"));

            ClickRow(categories, "dgItems", "colName", name);
            Get<TextBox>(categories, "txtName").Text = name + " renamed";
            Assert.Empty(Click(categories, "btnRename"));
            // addEditProduct.LoadCategories' query
            string combo = "SELECT CategoryId, CategoryName FROM Categories WHERE IsActive = 1 ORDER BY CategoryName";
            // The renamed category must appear in the active list the product form loads.
            Assert.Contains(name + " renamed", Query(combo).Rows.Cast<DataRow>().Select(r => r["CategoryName"]));

            ClickRow(categories, "dgItems", "colName", name + " renamed");
            // After deactivating, the category must be gone both from the IsActive = 1 combo query
            // and from the dialog's own grid.
            Assert.Empty(Click(categories, "btnDeactivate"));
            Assert.DoesNotContain(name + " renamed", Query(combo).Rows.Cast<DataRow>().Select(r => r["CategoryName"]));
            // StartsWith(name) matches the original and the renamed text alike. Value.ToString
            // throws if a grid cell is null.
            Assert.Equal(0, Get<DataGridView>(categories, "dgItems").Rows.Cast<DataGridViewRow>().Count(r => r.Cells["colName"].Value.ToString().StartsWith(name)));
            categories.Close();
        }

        [Fact]
        public void DialogsClosedThroughTheirButtonsAreNotLeftToTheFinalizer()
        {
            // Each dialog is recorded and then closed through btnClose or its CancelButton. First
            // throws if a dialog has neither.
            var closed = new List<Form>();
            Action<Form> close = f => { closed.Add(f); Modal.Find<Button>(f).First(b => b.Name == "btnClose" || f.CancelButton == b).PerformClick(); };
            UserAccess.Username = "admin";
            using (var settings = new stockManagement.Settings())
            {
                settings.Show();
                // Eight buttons are pressed here, and the assertion below expects all eight
                // recorded dialogs to be disposed.
                foreach (string button in new[] { "btnShopDetails", "btnUsers", "btnStorage", "btnPrintSettings", "btnDBsettings", "btnFormat", "btnCategories", "btnAboutUs" })
                    Modal.Answer(() => Get<Button>(settings, button).PerformClick(), close);
            }
            // a dialog left to the finalizer is disposed there, which lays out its owner off the UI thread and ends the process
            Assert.Equal(8, closed.Count(f => f.IsDisposed));
            // Forcing a collection and waiting for finalizers makes any dialog left undisposed be
            // finalized during this test.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
