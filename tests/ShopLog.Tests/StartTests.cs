/*
 * Runs the program's start path inside the test process: the Prerequisites login form, then the
 * Form1 main window with its menus, trial banner and exit dialog. The SqlServerFixture that xUnit
 * injects supplies the database and reports whether the start created it. LogIn returns the
 * visible main window a login opened, or null when the login fails. The licence check talks to a
 * local process that StartLicenceServer launches and each test kills itself. One test runs
 * start.sh twice as separate processes.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melvalix.Core;
using stockManagement;
using Xunit;

namespace ShopLog.Tests
{
    /// <summary>The start: Prerequisites, the login, the main window and its menus, the trial banner, exit.</summary>
    [Collection("db")]
    public class StartTests
    {
        private readonly SqlServerFixture db;

        public StartTests(SqlServerFixture db) { this.db = db; }

        /// <summary>The licence server stand-in on App.config's port, once it listens.</summary>
        private static Process StartLicenceServer()
        {
            // Output is redirected so that ReadLine can block until the process prints its first
            // line. That line is taken as the sign it is listening.
            Process licence = Process.Start(new ProcessStartInfo("dotnet",
                Path.Combine(Host.Root, "stubs/LicenseServer/bin/Debug/net10.0/LicenseServerStandIn.dll") + " 18090")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            licence.StandardOutput.ReadLine();
            return licence;
        }

        private static T Get<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        private static Form1 LogIn(Prerequisites start, string user, string password, params string[] answers)
        {
            Get<TextBox>(start, "txtUsername").Text = user;
            Get<TextBox>(start, "txtPassword").Text = password;
            Assert.Equal(answers, Modal.Answer(() => Get<Button>(start, "btnLogin").PerformClick()));
            // LastOrDefault takes the most recently opened visible main window, and null is what a
            // failed login yields.
            return Application.OpenForms.OfType<Form1>().LastOrDefault(f => f.Visible);
        }

        [Fact]
        public void StartCreatesTheDatabaseAndAdminReachesTheDashboard()
        {
            Assert.True(db.CreatedByStart, "created");
            var start = new Prerequisites(); // the fixture's own start may already be closed by the exit test
            start.Show();
            Assert.Null(LogIn(start, "admin", "ADMIN123", "Wrong user name or password.")); // the password's case counts
            Form1 main = LogIn(start, "admin", "admin123");
            try
            {
                Assert.Equal("admin", main.lblUser.Text);
                Assert.False(start.Visible);
                Assert.Contains(main.MdiChildren, f => f is Home);
                // Admin must have every menu button enabled. The menu name is the failure message,
                // so a failure names the button.
                foreach (string menu in new[] { "Sale", "Purchase", "Customers", "Supplier", "Products", "Quotation", "Expense", "Reports", "Settings" })
                    Assert.True(Get<Button>(main, "btnMenu" + menu).Enabled, menu);

                // the trial banner, and ACTIVATE with a key the licence server refuses
                int days = stockManagement.Properties.Settings.Default.TrialDaysRemaining;
                // The banner text must carry the days remaining as stored in settings.
                Assert.True(main.lblTrial.Visible, "banner " + days);
                Assert.Equal(string.Format("Trial Version - {0} days remaining (Click to Activate)", days), main.lblTrial.Text);
                using (Process licence = StartLicenceServer())
                {
                    // OnClick is protected, so reflection raises the label's click. The handler
                    // types a key into the dialog's first text box and presses OK.
                    var said = Modal.Answer(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main.lblTrial, new object[] { EventArgs.Empty }),
                        (Action<Form>)(f => { Modal.Find<TextBox>(f).First().Text = "AAAA-BBBB-CCCC-DDDD"; Modal.Find<Button>(f).First(b => b.Text == "OK").PerformClick(); }));
                    // Disposing a Process does not end it, so the licence process is killed
                    // explicitly.
                    licence.Kill();
                    Assert.StartsWith("The product key was not accepted.", said[1]);
                }
                // A refused key must leave the trial days and the banner unchanged.
                Assert.Equal(days, stockManagement.Properties.Settings.Default.TrialDaysRemaining);
                Assert.True(main.lblTrial.Visible);

                // the exit dialog's No keeps the window
                Assert.Equal(new[] { "Exit" }, Modal.Answer(() => Get<Button>(main, "btnClose").PerformClick(), "No"));
                Assert.True(main.Visible);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "GrayEffectForm" && f.Visible);
            }
            finally { main.Dispose(); start.Dispose(); }
        }

        [Fact]
        public void ExitYesEndsTheProgramsMessageLoop()
        {
            // ApplicationContext runs a real message loop with the login form as its main form.
            // Run returns once that loop ends.
            var start = new Prerequisites();
            var program = new ApplicationContext(start);
            bool ended = true;
            // Application.Run blocks this thread, so the login and exit are driven from a timer
            // tick inside the loop.
            var user = new Timer { Interval = 200 };
            user.Tick += (s, e) =>
            {
                user.Stop();
                Form1 main = LogIn(start, "admin", "admin123");
                Modal.Answer(() => Get<Button>(main, "btnClose").PerformClick(), "Yes");
            };
            // were the loop left running, end it here so that the run goes on
            var watchdog = new Timer { Interval = 30000 };
            // Clearing MainForm first stops the context from reacting to the form before
            // ExitThread ends the loop. Setting ended to false makes the test fail.
            watchdog.Tick += (s, e) => { ended = false; program.MainForm = null; Application.ExitThread(); };
            user.Start();
            watchdog.Start();
            Application.Run(program);
            watchdog.Dispose();
            user.Dispose();
            Assert.True(ended);
            // The disposed login form shows that Yes closed the whole program and not just the
            // main window.
            Assert.True(start.IsDisposed);
        }

        [Fact]
        public void AUserWithoutTheSettingsPermissionFindsThatMenuDisabled()
        {
            // IF NOT EXISTS lets reruns reuse the clerk, who is created with only SaleScreen set.
            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            using (var cmd = new SqlCommand("IF NOT EXISTS (SELECT 1 FROM Users WHERE Username = 'clerk') INSERT INTO Users (Username, Password, SaleScreen) VALUES ('clerk', 'pw', 1)", con))
            {
                con.Open();
                cmd.ExecuteNonQuery();
            }
            using (var start = new Prerequisites())
            {
                start.Show();
                Form1 main = LogIn(start, "clerk", "pw");
                Assert.True(Get<Button>(main, "btnMenuSale").Enabled);
                Assert.False(Get<Button>(main, "btnMenuSettings").Enabled);
                main.Dispose();
            }
        }

        [Fact]
        public void ASecondStartExitsAtOnce()
        {
            var start = new ProcessStartInfo("bash", Path.Combine(Host.Root, "start.sh")) { UseShellExecute = false };
            // the licence stand-in start.sh would start, started here so that the test ends only its own
            using (Process licence = StartLicenceServer())
            using (Process first = Process.Start(start))
            {
                // Gives the first instance time to be running before the second one starts.
                System.Threading.Thread.Sleep(8000);
                try
                {
                    using (Process second = Process.Start(start))
                        Assert.True(second.WaitForExit(20000));
                    // The first instance must still be running, so the second exited on its own
                    // without ending the first.
                    Assert.False(first.HasExited);
                }
                finally
                {
                    first.Kill();
                    licence.Kill();
                }
            }
        }
    }
}
