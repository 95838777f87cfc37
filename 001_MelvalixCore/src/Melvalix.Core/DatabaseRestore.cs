/*
 * Restores application databases from .bak files with SMO, and creates the server database from a
 * schema script when it is missing. Server operations target the local .\sqlexpress instance with
 * Windows authentication, and standalone operations use the configured standalone connection
 * string. Every restore goes through RestoreDatabase, which needs the target database to exist
 * already because it reuses that database's current data and log file paths; for that reason the
 * server paths call EnsureServerDatabaseExists first. ImportStandaloneDataToServer chains the two
 * sides: it backs up the standalone database to a temporary file, restores that file over the
 * server database, and then deletes the file.
 */
namespace Melvalix.Core
{
    using Microsoft.SqlServer.Management.Smo;
    using System;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.IO;
    using System.Management;
    using System.Windows.Forms;

    public static class DatabaseRestore
    {
        /// <summary>
        /// Creates the server database from its schema script if it is absent, then overwrites it
        /// with the backup, so any data already in it is replaced.
        /// </summary>
        public static void RestoreServerDatabase(string backupFilePath)
        {
            string connectionString = "Integrated Security=SSPI;" +
                "Persist Security Info=False;Initial Catalog=master;" +
                "Data Source=.\\sqlexpress";

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(
                    new Microsoft.SqlServer.Management.Common.ServerConnection(connection));

                EnsureServerDatabaseExists(server);

                RestoreDatabase(server, CoreConfig.DatabaseName, backupFilePath);
            }
        }

        /// <summary>
        /// Ensures the current server database exists.
        /// Returns true if the database had to be created.
        /// </summary>
        public static bool EnsureServerDatabaseExists()
        {
            string connectionString = "Integrated Security=SSPI;" +
                "Persist Security Info=False;Initial Catalog=master;" +
                "Data Source=.\\sqlexpress";

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(
                    new Microsoft.SqlServer.Management.Common.ServerConnection(connection));

                // Existence is checked before the overload runs, because afterwards the database
                // either exists or an exception has been thrown; true therefore means this call
                // created it.
                bool existed = server.Databases[CoreConfig.DatabaseName] != null;
                EnsureServerDatabaseExists(server);
                return !existed;
            }
        }

        public static void ImportStandaloneDataToServer(Action onBackedUp)
        {
            // Write the standalone backup to a shared folder under %ProgramData%.
            string sharedDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"Melvalix\MySoftware");
            if (!Directory.Exists(sharedDir))
                Directory.CreateDirectory(sharedDir);
            // Ticks give each call its own file name, so the BACKUP statement below, which has no
            // INIT option, writes a fresh file rather than appending to an older import.
            string backupFile = Path.Combine(sharedDir, CoreConfig.DatabaseName + "Import_" + DateTime.Now.Ticks + ".bak");

            try
            {
                // Backup the standalone database
                var connStr = System.Configuration.ConfigurationManager.ConnectionStrings[CoreConfig.Current.StandaloneConnectionName].ConnectionString;
                using (SqlConnection connection = new SqlConnection(connStr))
                {
                    connection.Open();
                    string dbName;
                    using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT DB_NAME()", connection))
                    {
                        dbName = (string)cmd.ExecuteScalar();
                    }
                    // The name goes in as a bracketed identifier and the path as a string literal,
                    // so ']' is doubled and each single quote becomes two; for example, a database
                    // named a]b becomes [a]]b].
                    string backupSql = "BACKUP DATABASE [" + dbName.Replace("]", "]]") + "] TO DISK = N'" + backupFile.Replace("'", "''") + "'";
                    using (var cmd = new System.Data.SqlClient.SqlCommand(backupSql, connection))
                    {
                        // Raises the limit from ADO.NET's default of 30 seconds to 300, because
                        // the whole backup runs inside this one command.
                        cmd.CommandTimeout = 300;
                        cmd.ExecuteNonQuery();
                    }
                }
                // Invoked only after the backup file has been written and before the server
                // database is touched; it is skipped if the backup throws.
                onBackedUp?.Invoke();

                // Restore into the server database
                string connectionString = "Integrated Security=SSPI;" +
                    "Persist Security Info=False;Initial Catalog=master;" +
                    "Data Source=.\\sqlexpress";

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(
                        new Microsoft.SqlServer.Management.Common.ServerConnection(connection));

                    // Only creation failures are wrapped with this message; errors from the
                    // restore itself propagate unchanged.
                    try
                    {
                        EnsureServerDatabaseExists(server);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Could not create " + CoreConfig.DatabaseName + " automatically. " + ex.Message, ex);
                    }

                    RestoreDatabase(server, CoreConfig.DatabaseName, backupFile);
                }
            }
            finally
            {
                // Runs whether the backup and restore succeed or fail, so the temporary file is
                // removed in every outcome; a failed delete is swallowed so it cannot replace an
                // exception already in flight.
                try { if (File.Exists(backupFile)) File.Delete(backupFile); }
                catch { /* best-effort cleanup; nothing else to do if locked */ }
            }
        }

        /// <summary>
        /// Creates the current database from its configured schema script
        /// if it does not exist yet.
        /// </summary>
        internal static void EnsureServerDatabaseExists(Microsoft.SqlServer.Management.Smo.Server server)
        {
            string dbName = CoreConfig.DatabaseName;
            // The check reads SMO's cached Databases collection, which is why a Refresh is needed
            // before the second check below.
            if (server.Databases[dbName] != null)
                return;

            var scriptFileName = CoreConfig.Current.SchemaScriptFileName;
            if (string.IsNullOrEmpty(scriptFileName))
                throw new InvalidOperationException($"{dbName} does not exist and no SchemaScriptFileName was configured to create it.");

            // The script is looked up in a Files folder under the WinForms
            // Application.StartupPath, and a missing configured name fails before any SQL runs.
            var file = Path.Combine(Application.StartupPath, "Files", scriptFileName);
            if (!File.Exists(file))
                throw new FileNotFoundException("Database script not found: " + file);

            // Run the schema script, then switch the connection back to master.
            server.ConnectionContext.ExecuteNonQuery(File.ReadAllText(file));
            // The script may leave the shared server connection in another database; switching
            // back makes later statements on this connection start from master again.
            server.ConnectionContext.ExecuteNonQuery("USE [master]");

            // Refresh SMO's cached view so the new database is visible.
            server.Refresh();

            // Reached when the script ran without error but no database with the configured name
            // appeared.
            if (server.Databases[dbName] == null)
                throw new Exception(CoreConfig.T("Could not create " + dbName + " automatically."));
        }

        /// <summary>
        /// Restores a database backup into the standalone (local, server-less) instance.
        /// </summary>
        public static void RestoreStandaloneDatabase(string backupFilePath)
        {
            var connStr = System.Configuration.ConfigurationManager.ConnectionStrings[CoreConfig.Current.StandaloneConnectionName].ConnectionString;
            // Determine db name by connecting briefly
            string dbName;
            using (var conn = new SqlConnection(connStr))
            {
                conn.Open();
                using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT DB_NAME()", conn))
                {
                    dbName = (string)cmd.ExecuteScalar();
                }
            }

            // Build a restore connection using master
            var builder = new SqlConnectionStringBuilder(connStr);
            // Only the Data Source is carried over; the restore connects to master with Windows
            // authentication, so the original catalog, credentials and other options are dropped.
            string masterConn = "Data Source=" + builder.DataSource + ";Initial Catalog=master;" + "Integrated Security=True";
            using (SqlConnection connection = new SqlConnection(masterConn))
            {
                // Nothing creates the database on this path; it must already exist on that
                // instance, because RestoreDatabase reads its file paths.
                Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(
                    new Microsoft.SqlServer.Management.Common.ServerConnection(connection));

                // Reuse RestoreDatabase logic (replaces the existing database)
                RestoreDatabase(server, dbName, backupFilePath);
            }
        }

        /// <summary>
        /// Overwrites databaseName with the backup's contents while keeping the existing database's
        /// physical file locations.
        /// </summary>
        private static void RestoreDatabase(
            Microsoft.SqlServer.Management.Smo.Server server,
            string databaseName,
            string backupFilePath)
        {
            Restore restore = new Restore();
            restore.Devices.AddDevice(backupFilePath, DeviceType.File);

            RelocateFile dataFile = new RelocateFile();
            // Takes row 0 of the backup's file list as the data file and row 1 as the log file,
            // with column 0 holding the logical name; each ReadFileList call reads the backup file
            // again.
            dataFile.LogicalFileName = restore.ReadFileList(server).Rows[0][0].ToString();
            // The targets are the first file of the first filegroup and the first log file of the
            // existing database, so the backup lands on this instance's files even if it was taken
            // elsewhere with different paths.
            dataFile.PhysicalFileName = server.Databases[databaseName].FileGroups[0].Files[0].FileName;

            RelocateFile logFile = new RelocateFile();
            logFile.LogicalFileName = restore.ReadFileList(server).Rows[1][0].ToString();
            logFile.PhysicalFileName = server.Databases[databaseName].LogFiles[0].FileName;

            restore.RelocateFiles.Add(dataFile);
            restore.RelocateFiles.Add(logFile);
            restore.Action = RestoreActionType.Database;
            restore.Database = databaseName;
            restore.NoRecovery = false;
            // ReplaceDatabase lets the restore overwrite an existing database even when the backup
            // came from a different one; with NoRecovery false, the database is recovered and
            // usable afterwards.
            restore.ReplaceDatabase = true;

            // Ends every session using the database, because the restore needs exclusive access
            // and fails while other connections are open.
            server.KillAllProcesses(databaseName);
            restore.SqlRestore(server);

            // The Database object is fetched after the restore, then refreshed along with the
            // server so SMO's cached properties match the restored state.
            Microsoft.SqlServer.Management.Smo.Database database = server.Databases[databaseName];
            database.SetOnline();

            server.Refresh();
            database.Refresh();
        }
    }
}
