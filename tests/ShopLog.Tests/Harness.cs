using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Melvalix.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShopLog.Tests
{
    /// <summary>Configures Melvalix.Core as Program.Main does, once per test run.</summary>
    public static class Host
    {
        static Host()
        {
            CoreConfig.Initialize(new CoreSettings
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
            });
        }

        public static void Init() { }

        /// <summary>The checkout's root (the folder holding ShopLog.sln).</summary>
        public static string Root
        {
            get
            {
                var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(d.FullName, "ShopLog.sln"))) d = d.Parent;
                return d.FullName;
            }
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "shoplog-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a fresh data folder and creates ShoplogDB
    /// from the program's schema script by running its GO batches.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        private readonly Process server;
        public readonly string DataFolder = Host.TempDir();

        public SqlServerFixture()
        {
            Host.Init();
            string dll = Path.Combine(Host.Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll");
            int port = 14330 + new Random().Next(1000);
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port + " \"" + DataFolder + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true
            });
            if (server.StandardOutput.ReadLine() != "READY") throw new Exception("SQL Server stand-in did not start");
            server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            using (var con = new SqlConnection(@"Data Source=.\SQLEXPRESS;Initial Catalog=master;Integrated Security=True"))
            {
                con.Open();
                string script = File.ReadAllText(Path.Combine(Host.Root, "002_ShopLog/src/Files/shoplogdb_script.sql"));
                foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    if (batch.Trim() != "")
                        using (var cmd = new SqlCommand(batch, con)) cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            try { server.Kill(); server.WaitForExit(5000); } catch { }
        }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<SqlServerFixture> { }
}
