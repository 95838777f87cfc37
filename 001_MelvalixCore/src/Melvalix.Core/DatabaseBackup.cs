/*
 * Produces full .bak backups of the application database through SMO, either from the local
 * .\sqlexpress instance or from the database that the configured standalone connection string
 * points to. Both methods create the output folder when needed, name the file from
 * CoreConfig.DatabaseName plus a timestamp to the second, and return the full path written.
 */
namespace Melvalix.Core
{
    using Microsoft.SqlServer.Management.Smo;
    using System;
    using System.Data.SqlClient;
    using System.IO;
    using System.Management;
    using System.Windows.Forms;

    public static class DatabaseBackup
    {
        /// <summary>
        /// Backs up the database named by CoreConfig.DatabaseName on the local .\sqlexpress
        /// instance with Windows authentication. The connection opens on master, and the Backup
        /// object, not the connection, picks the database to back up.
        /// </summary>
        public static string BackupServerDatabase(string outputFolder)
        {
            if (string.IsNullOrEmpty(outputFolder))
                throw new ArgumentException("No backup folder was provided.");

            if (!Directory.Exists(outputFolder))
                Directory.CreateDirectory(outputFolder);

            string databaseName = CoreConfig.DatabaseName;
            // The timestamp has one-second resolution, so two calls within the same second build
            // the same path; with Initialize set, the later backup overwrites the earlier file's
            // backup sets instead of appending to them.
            string backupFileName = $"{databaseName}_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}.bak";
            string backupFilePath = Path.Combine(outputFolder, backupFileName);

            string connectionString = "Integrated Security=SSPI;" +
                "Persist Security Info=False;Initial Catalog=master;" +
                $"Data Source=.\\sqlexpress";

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                // The connection is not opened here; SMO uses it through ServerConnection, and the
                // using block disposes it once the backup returns.
                Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(
                    new Microsoft.SqlServer.Management.Common.ServerConnection(connection));
                Backup backup = new Backup();

                backup.Action = BackupActionType.Database;
                backup.Database = databaseName;
                backup.Devices.AddDevice(backupFilePath, DeviceType.File);
                backup.Initialize = true;

                backup.SqlBackup(server);
            }

            return backupFilePath;
        }

        public static string BackupStandaloneDatabase(string outputFolder)
        {
            if (string.IsNullOrEmpty(outputFolder))
                throw new ArgumentException("No backup folder was provided.");

            if (!Directory.Exists(outputFolder))
                Directory.CreateDirectory(outputFolder);

            // The instance, credentials and database come from the app configuration entry named
            // by StandaloneConnectionName; a missing entry makes the indexer return null, and
            // reading ConnectionString then throws.
            var connStr = System.Configuration.ConfigurationManager.ConnectionStrings[CoreConfig.Current.StandaloneConnectionName].ConnectionString;

            using (SqlConnection connection = new SqlConnection(connStr))
            {
                connection.Open();
                string dbName;
                // DB_NAME() returns the database the connection actually landed in, and that
                // database is the one backed up, even though the file name below uses
                // CoreConfig.DatabaseName.
                using (var cmd = new SqlCommand("SELECT DB_NAME()", connection))
                {
                    dbName = (string)cmd.ExecuteScalar();
                }

                string backupFileName = $"{CoreConfig.DatabaseName}_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}.bak";
                string backupFilePath = Path.Combine(outputFolder, backupFileName);

                Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(
                    new Microsoft.SqlServer.Management.Common.ServerConnection(connection));
                Backup backup = new Backup();

                backup.Action = BackupActionType.Database;
                backup.Database = dbName;
                backup.Devices.AddDevice(backupFilePath, DeviceType.File);
                backup.Initialize = true;

                backup.SqlBackup(server);

                // Returning inside the using block disposes the connection only after SqlBackup
                // has completed.
                return backupFilePath;
            }
        }
    }
}
