using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Melvalix.Core;
using stockManagement;
using Xunit;

namespace ShopLog.Tests
{
    /// <summary>The data layer against the SQL Server stand-in: connections, T-SQL, backup, restore and setup.</summary>
    [Collection("db")]
    public class DatabaseTests
    {
        private static object Scalar(string sql)
        {
            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            using (var cmd = new SqlCommand(sql, con))
            {
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void StandaloneConnectionReadsColumnsWithTheTypesTheCodeCasts()
        {
            Assert.Equal("ShoplogDB", Scalar("SELECT DB_NAME()"));
            var table = new DataTable();
            using (var sda = new SqlDataAdapter(@"SELECT C.CustomerId, C.CustomerName, C.IsActive, C.CreditLimit, C.CreatedDate,
CAST(C.CreatedDate AS DATE) AS CreatedOn, COUNT(S.SaleId) AS Bills, ISNULL(SUM(S.NetAmount), 0) AS Billed
FROM Customers C LEFT JOIN SaleMaster S ON S.CustomerId = C.CustomerId
WHERE C.CustomerType = 'walking' GROUP BY C.CustomerId, C.CustomerName, C.IsActive, C.CreditLimit, C.CreatedDate",
                ConnectionHelper.GetConnectionString()))
                sda.Fill(table);
            Assert.Equal(1, table.Rows.Count);
            var types = new[] { typeof(int), typeof(string), typeof(bool), typeof(decimal), typeof(DateTime), typeof(DateTime), typeof(int), typeof(decimal) };
            for (int i = 0; i < types.Length; i++) Assert.Equal(types[i], table.Columns[i].DataType);
            Assert.Equal(((DateTime)table.Rows[0]["CreatedDate"]).Date, table.Rows[0]["CreatedOn"]);
        }

        [Fact]
        public void ImportRowsInOneTransactionKeepTheGoodRowsWhenOneFails()
        {
            string category = "Cat-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            {
                con.Open();
                SqlTransaction tran = con.BeginTransaction();
                object catId = CatalogImportRepository.GetOrCreateCategory(con, tran, category);
                Assert.IsType<int>(catId);
                Assert.Equal(catId, CatalogImportRepository.GetOrCreateCategory(con, tran, category.ToUpper()));
                var errors = new List<string>();
                foreach (string name in new[] { category + "-A", null, category + "-C" })
                {
                    try
                    {
                        CatalogImportRepository.InsertProduct(con, tran, new ProductImportRow { ProductName = name, CategoryId = catId, RetailPrice = 10.10m, IsActive = true });
                    }
                    catch (SqlException ex) { errors.Add(ex.Errors[0].Message); }
                }
                tran.Commit();
                Assert.Single(errors);
                Assert.StartsWith("Cannot insert the value NULL into column 'ProductName'", errors[0]);
                Assert.True(CatalogImportRepository.ProductAlreadyExists(con, null, category + "-C"));
            }
            Assert.Equal(2, Scalar("SELECT COUNT(*) FROM Products WHERE ProductName LIKE '" + category + "%'"));
            Assert.Equal(20.20m, Scalar("SELECT SUM(RetailPrice) FROM Products WHERE ProductName LIKE '" + category + "%'"));

            using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            {
                con.Open();
                SqlTransaction tran = con.BeginTransaction();
                CatalogImportRepository.GetOrCreateBrand(con, tran, category);
                tran.Rollback();
            }
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM Brands WHERE BrandName = '" + category + "'"));
            var bad = Assert.Throws<SqlException>(() => Scalar("SELECT * FROM NoSuchTable"));
            Assert.Equal("Invalid object name 'NoSuchTable'.", bad.Errors[0].Message);
        }

        [Fact]
        public void BackupRestoreAndImportBringBackTheDatabaseAsItWas()
        {
            Assert.Equal("No backup folder was provided.", Assert.Throws<ArgumentException>(() => DatabaseBackup.BackupStandaloneDatabase("")).Message);
            string folder = Host.TempDir();
            string bak = DatabaseBackup.BackupStandaloneDatabase(folder);
            foreach (bool server in new[] { false, true })
            {
                Assert.Matches(@"ShoplogDB_\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.bak$", bak);
                Assert.True(File.Exists(bak));
                Scalar("INSERT INTO Brands (BrandName) VALUES ('AfterBackup')");
                if (server) DatabaseRestore.RestoreServerDatabase(bak); else DatabaseRestore.RestoreStandaloneDatabase(bak);
                // a backup right after the restore, on the program's pooled connections
                bak = server ? DatabaseBackup.BackupStandaloneDatabase(folder) : DatabaseBackup.BackupServerDatabase(folder);
                Assert.Equal(0, Scalar("SELECT COUNT(*) FROM Brands WHERE BrandName = 'AfterBackup'"));
            }

            Scalar("INSERT INTO Brands (BrandName) VALUES ('Imported')");
            bool backedUp = false;
            DatabaseRestore.ImportStandaloneDataToServer(() => backedUp = true);
            Assert.True(backedUp);
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM Brands WHERE BrandName = 'Imported'"));
        }

        [Fact]
        public void AutoBackupRunsOncePerDay()
        {
            string storage = Host.TempDir();
            Properties().StorageLocation = storage;
            try
            {
                AutoBackupManager.RunIfDue();
                AutoBackupManager.RunIfDue();
            }
            finally { Properties().StorageLocation = ""; }
            string folder = Path.Combine(storage, "ShopLog-AutoBackups");
            string[] files = Directory.GetFiles(folder, "AutoBackup_" + DateTime.Now.ToString("yyyy-MM-dd") + "_*.bak");
            Assert.Single(files);
            Assert.Contains("OK - " + Path.GetFileName(files[0]), File.ReadAllText(Directory.GetFiles(folder, "*.txt")[0]));
        }

        [Fact]
        public void MigrationStepsRunOnceAndAFailureIsReported()
        {
            int runs = 0;
            var migrations = new SortedList<int, Action<SqlConnection>>
            {
                { 1, con => { runs++; SchemaMigrator.Exec(con, "CREATE TABLE MigrationProbe (Id INT)"); } }
            };
            Assert.True(SchemaMigrator.TryRunPending(migrations));
            Assert.True(SchemaMigrator.TryRunPending(migrations));
            Assert.Equal(1, runs);
            migrations.Add(2, con => SchemaMigrator.Exec(con, "CREATE TABLE MigrationProbe (Id INT)"));
            Assert.False(SchemaMigrator.TryRunPending(migrations));
            Assert.Equal(1, Scalar("SELECT Version FROM SchemaVersion"));
        }

        [Fact]
        public void MixedModeAndTheResetSaPasswordLetAClientIn()
        {
            string saLogin(string password) => @"Data Source=localhost\SQLEXPRESS;Initial Catalog=ShoplogDB;User ID=sa;Password=" + password;
            var refused = Assert.Throws<SqlException>(() => new SqlConnection(saLogin("x")).Open());
            Assert.Equal("Login failed for user 'sa'.", refused.Errors[0].Message);

            SqlServerSetup.EnableMixedMode();
            string password = SqlServerSetup.ResetSaPassword();
            Assert.Equal(password, SqlCredentialStore.Load());
            Assert.Throws<SqlException>(() => new SqlConnection(saLogin(password + "x")).Open());
            SqlServerSetup.EnableTcpIp("64bit");

            var cache = typeof(ConnectionHelper).GetField("cachedConnectionString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            Properties().PCType = "Client";
            Properties().serverPCname = "localhost";
            cache.SetValue(null, null);
            try
            {
                Assert.Contains("User ID=sa", ConnectionHelper.GetConnectionString());
                Assert.Equal("ShoplogDB", Scalar("SELECT DB_NAME()"));
            }
            finally
            {
                Properties().PCType = "StandAlone";
                cache.SetValue(null, null);
            }
        }

        [Fact]
        public void CreatingTheDatabaseNeedsItsScript()
        {
            var missing = new CoreSettings
            {
                DatabaseName = "NoSuchDB", StandaloneConnectionName = Host.Settings.StandaloneConnectionName,
                MultiPcConnectionName = Host.Settings.MultiPcConnectionName, CredentialFileName = "sqlcred.dat",
                SchemaScriptFileName = "missing.sql", PcType = Host.Settings.PcType, ServerPcName = Host.Settings.ServerPcName,
                StorageLocation = Host.Settings.StorageLocation
            };
            CoreConfig.Initialize(missing);
            try
            {
                Assert.StartsWith("Database script not found: ", Assert.Throws<FileNotFoundException>(() => DatabaseRestore.EnsureServerDatabaseExists()).Message);
            }
            finally { CoreConfig.Initialize(Host.Settings); }
            Assert.False(DatabaseRestore.EnsureServerDatabaseExists());
        }

        private static stockManagement.Properties.Settings Properties() => stockManagement.Properties.Settings.Default;
    }
}
