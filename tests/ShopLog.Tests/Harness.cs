using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melvalix.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShopLog.Tests
{
    /// <summary>Configures Melvalix.Core as Program.Main does, once per test run.</summary>
    public static class Host
    {
        /// <summary>The settings Program.Main gives CoreConfig.</summary>
        public static readonly CoreSettings Settings = new CoreSettings
        {
            DatabaseName = "ShoplogDB",
            StandaloneConnectionName = "stockManagement.Properties.Settings.StockStandaloneConnectionString",
            MultiPcConnectionName = "stockManagement.Properties.Settings.StockMultiplePCConnectionString",
            CredentialFileName = "sqlcred.dat",
            SchemaScriptFileName = "shoplogdb_script.sql",
            FolderPrefix = "ShopLog-",
            PcType = () => stockManagement.Properties.Settings.Default.PCType,
            ServerPcName = () => stockManagement.Properties.Settings.Default.serverPCname,
            StorageLocation = () => stockManagement.Properties.Settings.Default.StorageLocation,
            Translate = stockManagement.AppLanguage.T,
            ProductName = "ShopLog",
            LicenseFileName = "license_shoplog.dat",
            StorageLocationChanged = path => stockManagement.Properties.Settings.Default.StorageLocation = path,
            TrialDaysRemainingChanged = days => stockManagement.Properties.Settings.Default.TrialDaysRemaining = days
        };

        static Host()
        {
            // Runs once, on the first use of Host, so every test sees the same configuration.
            CoreConfig.Initialize(Settings);
        }

        /// <summary>
        /// Empty on purpose: calling it only forces the static constructor before the fixture needs
        /// the configuration.
        /// </summary>
        public static void Init() { }

        /// <summary>The checkout's root (the folder holding ShopLog.sln).</summary>
        public static string Root
        {
            get
            {
                // Walks up from the test binaries. If no ancestor holds ShopLog.sln, d becomes
                // null and the loop throws NullReferenceException.
                var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(d.FullName, "ShopLog.sln"))) d = d.Parent;
                return d.FullName;
            }
        }

        public static string TempDir()
        {
            // A new GUID-named folder under the temp path on each call. Nothing here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "shoplog-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a fresh data folder and the program's start
    /// (Prerequisites), which creates ShoplogDB from the schema script and waits at the login.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        private readonly Process server;
        public readonly string DataFolder = Host.TempDir();
        public readonly stockManagement.Prerequisites Start = new stockManagement.Prerequisites();
        public readonly bool CreatedByStart;

        public SqlServerFixture()
        {
            Host.Init();
            string dll = Path.Combine(Host.Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll");
            // A port in 14330..15329.
            int port = 14330 + new Random().Next(1000);
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port + " \"" + DataFolder + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            // Blocks until the server prints its first line. Anything but READY aborts the
            // fixture.
            if (server.StandardOutput.ReadLine() != "READY") throw new Exception("SQL Server stand-in did not start");
            // Both pipes are drained in the background so the server never stalls on a full output
            // buffer.
            server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            server.StandardError.BaseStream.CopyToAsync(Stream.Null);
            // True only if ShoplogDB was absent before Start.Show and present after it, that is,
            // the program's start created it.
            CreatedByStart = !DatabaseExists();
            Start.Show();
            CreatedByStart &= DatabaseExists();
        }

        private static bool DatabaseExists()
        {
            using (var con = new SqlConnection(@"Data Source=.\SQLEXPRESS;Initial Catalog=master;Integrated Security=True"))
            using (var cmd = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = 'ShoplogDB'", con))
            {
                con.Open();
                return (int)cmd.ExecuteScalar() == 1;
            }
        }

        public void Dispose()
        {
            // The program's start is disposed and pooled connections are dropped before the server
            // is killed. Kill errors are ignored, as the process may already have exited.
            Start.Dispose();
            SqlConnection.ClearAllPools();
            try { server.Kill(); server.WaitForExit(5000); } catch { }
        }
    }

    /// <summary>
    /// Every [Collection("db")] class shares this one fixture, so one server serves the whole run.
    /// Parallelization is disabled assembly-wide.
    /// </summary>
    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<SqlServerFixture> { }

    /// <summary>
    /// Runs a step that opens modal dialogs (message boxes or the program's own) and answers each one with the
    /// next of <paramref name="answers"/> ("OK" once they run out): a button text to click, or an action on the
    /// dialog (run after the timer tick, so that it may open dialogs of its own). Returns what each dialog said:
    /// a message box's text, else the dialog's title.
    /// </summary>
    public static class Modal
    {
        /// <summary>
        /// The Forms timer ticks on the UI thread, including inside a dialog's modal loop, so it
        /// can reach the dialog while step() is blocked in ShowDialog.
        /// </summary>
        public static List<string> Answer(Action step, params object[] answers)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // A dialog stays open for several ticks. handled makes sure each one is recorded
                // and answered only once.
                if (dialog == null || !handled.Add(dialog)) return;
                // Only Mono's message box form has the private msgbox_text field. Any other dialog
                // is identified by its title.
                seen.Add(IsMessageBox(dialog) ? (string)MessageText(dialog).GetValue(dialog) : dialog.Text);
                // Answers are used in the order dialogs appear. Past the last one, "OK" is used.
                object answer = seen.Count <= answers.Length ? answers[seen.Count - 1] : "OK";
                // The & mnemonic marker is stripped before comparing button texts.
                Button button = Find<Button>(dialog).FirstOrDefault(b => b.Text.Replace("&", "") == answer as string);
                // BeginInvoke lets the tick return first, so an action that opens its own dialogs
                // does not block the timer.
                if (answer is Action<Form> act) dialog.BeginInvoke(new Action(() => act(dialog)));
                else if (button != null) dialog.BeginInvoke(new Action(button.PerformClick));
                else dialog.Close();
            };
            timer.Start();
            try { step(); }
            finally
            {
                timer.Stop();
                timer.Dispose();
                // Mono's MessageBox and CommonDialog (file, folder, print) never dispose their forms; left to the finalizer,
                // Mono's Form.Dispose runs off the UI thread. The program disposes its own dialogs.
                foreach (Form dialog in handled.Where(d => IsMessageBox(d) || d.GetType().DeclaringType == typeof(CommonDialog)).Concat(Application.OpenForms.Cast<Form>().Where(f => f.Name == "GrayEffectForm").ToList()))
                    dialog.Dispose();
            }
            return seen;
        }

        private static FieldInfo MessageText(Form dialog) => dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        private static bool IsMessageBox(Form dialog) => MessageText(dialog) != null;

        /// <summary>Every control of type T inside a form or control.</summary>
        public static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t) yield return t;
                // Depth-first. The parent itself is never yielded.
                foreach (T inner in Find<T>(c)) yield return inner;
            }
        }
    }
}
