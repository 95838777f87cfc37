/*
 * Sets up the shared core library with this program's database, connection-string names,
 * credential, schema and license file names, plan feature list and settings hooks. It then closes
 * if another copy is already running, and otherwise opens the Prerequisites form. Initialization
 * happens before the instance check, so it runs even in a copy that exits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.ServiceProcess;
using Melvalix.Core;
namespace stockManagement
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for COM-backed parts
        /// such as dialogs and the clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both rendering calls must come before any window is created;
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The settings lambdas read Properties.Settings each time they are invoked, so later
            // changes are picked up. The two Changed callbacks write the new value and save it to
            // disk at once.
            CoreConfig.Initialize(new CoreSettings
            {
                DatabaseName = "ShoplogDB",
                StandaloneConnectionName = "stockManagement.Properties.Settings.StockStandaloneConnectionString",
                MultiPcConnectionName = "stockManagement.Properties.Settings.StockMultiplePCConnectionString",
                CredentialFileName = "sqlcred.dat",
                SchemaScriptFileName = "shoplogdb_script.sql",
                FolderPrefix = "ShopLog-",
                ProductPageUrl = "https://softwarevendor.example/products/shoplog/",
                PcType = () => Properties.Settings.Default.PCType,
                ServerPcName = () => Properties.Settings.Default.serverPCname,
                StorageLocation = () => Properties.Settings.Default.StorageLocation,
                Translate = AppLanguage.T,
                PlanFeatures = new List<PlanFeatureInfo>
                {
                    new PlanFeatureInfo("Billing (Sale / Purchase)","Starter"),
                    new PlanFeatureInfo("Products","Starter"),
                    new PlanFeatureInfo("Dashboard & Trends","Starter"),
                    new PlanFeatureInfo("Backup","Starter"),
                    new PlanFeatureInfo("Multi-language (English / Marathi)","Starter"),
                    new PlanFeatureInfo("Reports","Starter"),
                    new PlanFeatureInfo("Customers","Standard"),
                    new PlanFeatureInfo("Suppliers","Standard"),
                    new PlanFeatureInfo("Users & Permissions","Standard"),
                    new PlanFeatureInfo("Quotation","Standard"),
                    new PlanFeatureInfo("Expense Tracking","Standard"),
                    new PlanFeatureInfo("Staff Salary & Advance","Standard"),
                    new PlanFeatureInfo("Import / Export","Starter"),
                    new PlanFeatureInfo("Multi-PC (Main + Counter Computer)","Pro")
                },
                ProductName = "ShopLog",
                LicenseFileName = "license_shoplog.dat",
                ProductLogo = () => new System.Drawing.Bitmap(Properties.Resources.shoplogo),
                StorageLocationChanged = path => { Properties.Settings.Default.StorageLocation = path; Properties.Settings.Default.Save(); },
                TrialDaysRemainingChanged = days => { Properties.Settings.Default.TrialDaysRemaining = days; Properties.Settings.Default.Save(); }
            });

            // ── STRICT single instance ────────────────────────────────────────
            int count = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length;
            // The count includes this process, so a value above one means another process with the
            // same name is running.
            if(count>1)
            {
                // No message loop exists yet, so the return is what ends Main and the process
                // closes without showing a window.
                Application.Exit();
                return;
            }

            // Run blocks until the Prerequisites form closes.
            Application.Run(new Prerequisites());
        }

    }
}
