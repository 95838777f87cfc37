/*
 * Exercises backup, restore, import, once-a-day auto-backup, migrations and database creation
 * against the SQL Server started by the "db" collection fixture. Every test in that collection
 * shares one server and one ShoplogDB. Scalar runs SQL on its own connection, outside the code
 * under test, and the tests use it to change data before an operation and to read the result
 * afterwards. Tests that change global settings, such as the storage location or CoreConfig,
 * restore them in finally blocks so the later tests see the fixture's configuration.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using Melvalix.Core;
using Xunit;

namespace ShopLog.Tests
{
    /// <summary>The data layer against the SQL Server stand-in: backup, restore, import, auto-backup, migrations, creation.</summary>
    [Collection("db")]
    public class DatabaseTests
    {
        /// <summary>
        /// Opens a new connection for each call and returns the first column of the first row, or
        /// null when the statement returns no rows, as a plain INSERT does.
        /// </summary>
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
        public void BackupRestoreAndImportBringBackTheDatabaseAsItWas()
        {
            // An empty folder is rejected with this exact message before any backup is attempted.
            Assert.Equal("No backup folder was provided.", Assert.Throws<ArgumentException>(() => DatabaseBackup.BackupStandaloneDatabase("")).Message);
            string folder = Host.TempDir();
            string bak = DatabaseBackup.BackupStandaloneDatabase(folder);
            // Two passes: the first restores through the standalone path, the second through the
            // server path, each from the backup taken just before.
            foreach (bool server in new[] { false, true })
            {
                // The $ anchors the pattern at the end of the full path, so the file name must be
                // the database name plus a timestamp down to seconds.
                Assert.Matches(@"ShoplogDB_\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.bak$", bak);
                Assert.True(File.Exists(bak));
                // This row is added after the backup, so a correct restore removes it; the count
                // below checks that.
                Scalar("INSERT INTO Brands (BrandName) VALUES ('AfterBackup')");
                if (server) DatabaseRestore.RestoreServerDatabase(bak); else DatabaseRestore.RestoreStandaloneDatabase(bak);
                // a backup right after the restore, on the program's pooled connections
                bak = server ? DatabaseBackup.BackupStandaloneDatabase(folder) : DatabaseBackup.BackupServerDatabase(folder);
                Assert.Equal(0, Scalar("SELECT COUNT(*) FROM Brands WHERE BrandName = 'AfterBackup'"));
            }

            Scalar("INSERT INTO Brands (BrandName) VALUES ('Imported')");
            bool backedUp = false;
            // The callback only records that the import invoked it; the assertion requires the
            // import to do so.
            DatabaseRestore.ImportStandaloneDataToServer(() => backedUp = true);
            Assert.True(backedUp);
            // The row inserted just before the import must be present exactly once after it,
            // neither lost nor duplicated.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM Brands WHERE BrandName = 'Imported'"));
        }

        [Fact]
        public void AutoBackupRunsOncePerDay()
        {
            string storage = Host.TempDir();
            // Auto-backups are written under the storage location, so a temp folder keeps them
            // apart; finally resets the setting to empty.
            Properties().StorageLocation = storage;
            try
            {
                AutoBackupManager.RunIfDue();
                // The second call on the same day must not produce another backup file.
                AutoBackupManager.RunIfDue();
            }
            finally { Properties().StorageLocation = ""; }
            string folder = Path.Combine(storage, "ShopLog-AutoBackups");
            // The pattern includes today's date, so Single proves exactly one backup was made
            // today.
            string[] files = Directory.GetFiles(folder, "AutoBackup_" + DateTime.Now.ToString("yyyy-MM-dd") + "_*.bak");
            Assert.Single(files);
            // The folder's text log must record "OK - " followed by that backup's file name.
            Assert.Contains("OK - " + Path.GetFileName(files[0]), File.ReadAllText(Directory.GetFiles(folder, "*.txt")[0]));
        }

        [Fact]
        public void MigrationStepsRunOnceAndAFailureIsReported()
        {
            int runs = 0;
            // SortedList keys are version numbers, so steps are held in ascending order.
            var migrations = new SortedList<int, Action<SqlConnection>>
            {
                { 1, con => { runs++; SchemaMigrator.Exec(con, "CREATE TABLE MigrationProbe (Id INT)"); } }
            };
            Assert.True(SchemaMigrator.TryRunPending(migrations));
            // The second run finds version 1 already applied and skips it, so runs stays at 1.
            Assert.True(SchemaMigrator.TryRunPending(migrations));
            Assert.Equal(1, runs);
            // Step 2 creates a table that step 1 already created, so it fails; TryRunPending
            // reports this by returning false rather than throwing.
            migrations.Add(2, con => SchemaMigrator.Exec(con, "CREATE TABLE MigrationProbe (Id INT)"));
            Assert.False(SchemaMigrator.TryRunPending(migrations));
            // The stored version stays at 1, so the failed step is not recorded as applied.
            Assert.Equal(1, Scalar("SELECT Version FROM SchemaVersion"));
        }

        [Fact]
        public void CreatingTheDatabaseNeedsItsScript()
        {
            // Same as Host.Settings except for the database name and a schema script file that
            // does not exist.
            var missing = new CoreSettings
            {
                DatabaseName = "NoSuchDB", StandaloneConnectionName = Host.Settings.StandaloneConnectionName,
                MultiPcConnectionName = Host.Settings.MultiPcConnectionName, CredentialFileName = "sqlcred.dat",
                SchemaScriptFileName = "missing.sql", PcType = Host.Settings.PcType, ServerPcName = Host.Settings.ServerPcName,
                StorageLocation = Host.Settings.StorageLocation
            };
            // Initialize replaces the settings for all Melvalix.Core code; the finally below puts
            // back Host.Settings for the other tests.
            CoreConfig.Initialize(missing);
            try
            {
                // With the database absent and no script to build it from, the call throws
                // FileNotFoundException, and its message starts with this text.
                Assert.StartsWith("Database script not found: ", Assert.Throws<FileNotFoundException>(() => DatabaseRestore.EnsureServerDatabaseExists()).Message);
            }
            finally { CoreConfig.Initialize(Host.Settings); }
            // Under the normal settings ShoplogDB already exists from the fixture, and the call
            // returns false.
            Assert.False(DatabaseRestore.EnsureServerDatabaseExists());
        }

        private static stockManagement.Properties.Settings Properties() => stockManagement.Properties.Settings.Default;
    }
}
