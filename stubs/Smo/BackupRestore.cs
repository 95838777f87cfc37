// SMO stand-in: Backup and Restore of a whole database to / from backup files — only the members the Melvalix
// Core calls (DatabaseBackup.cs, DatabaseRestore.cs). The served SMO package only takes Microsoft.Data.SqlClient
// connections, so it does not fit; these send BACKUP / RESTORE statements over the Server's connection.
using System;
using System.Collections.Generic;
using System.Data;

namespace Microsoft.SqlServer.Management.Smo
{
    public enum BackupActionType
    {
        Database,
    }

    public enum RestoreActionType
    {
        Database,
    }

    public enum DeviceType
    {
        File,
    }

    /// <summary>The backup files a Backup writes to or a Restore reads from.</summary>
    public sealed class BackupDeviceList
    {
        private readonly List<string> files = new List<string>();

        public void AddDevice(string name, DeviceType deviceType)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
            if (deviceType != DeviceType.File) throw new ArgumentOutOfRangeException(nameof(deviceType));
            files.Add(name);
        }

        /// <summary>"DISK = N'path'[, DISK = N'path2']".</summary>
        internal string ToSql()
        {
            if (files.Count == 0) throw new InvalidOperationException("No backup device was added.");
            return string.Join(", ", files.ConvertAll(f => "DISK = " + TSql.Literal(f)));
        }
    }

    public abstract class BackupRestoreBase
    {
        public BackupDeviceList Devices { get; } = new BackupDeviceList();

        /// <summary>The database's name.</summary>
        public string Database { get; set; }

        internal string DatabaseSql()
        {
            if (string.IsNullOrEmpty(Database)) throw new InvalidOperationException("No database was named.");
            return TSql.Name(Database);
        }

        internal static Server Check(Server server) => server ?? throw new ArgumentNullException(nameof(server));
    }

    public sealed class Backup : BackupRestoreBase
    {
        public BackupActionType Action { get; set; }

        /// <summary>Overwrite the backup files rather than append to them.</summary>
        public bool Initialize { get; set; }

        /// <summary>BACKUP DATABASE [db] TO DISK = N'path'[ WITH INIT]</summary>
        public void SqlBackup(Server srv)
        {
            string sql = "BACKUP DATABASE " + DatabaseSql() + " TO " + Devices.ToSql() + (Initialize ? " WITH INIT" : "");
            Check(srv).ConnectionContext.ExecuteStatement(sql);
        }
    }

    /// <summary>Where one file of the backup goes when it is restored.</summary>
    public sealed class RelocateFile
    {
        public string LogicalFileName { get; set; }

        public string PhysicalFileName { get; set; }
    }

    public sealed class Restore : BackupRestoreBase
    {
        public RestoreActionType Action { get; set; }

        public List<RelocateFile> RelocateFiles { get; } = new List<RelocateFile>();

        /// <summary>Leave the database restoring (NORECOVERY) instead of bringing it online (RECOVERY).</summary>
        public bool NoRecovery { get; set; }

        /// <summary>Overwrite an existing database (REPLACE).</summary>
        public bool ReplaceDatabase { get; set; }

        /// <summary>The backup's files, one row each (LogicalName first), as the server lists them.</summary>
        public DataTable ReadFileList(Server srv)
        {
            return Check(srv).ConnectionContext.ExecuteTable("RESTORE FILELISTONLY FROM " + Devices.ToSql());
        }

        /// <summary>
        /// RESTORE DATABASE [db] FROM DISK = N'path' WITH MOVE N'logical' TO N'physical', ..., [REPLACE, ]RECOVERY|NORECOVERY
        /// </summary>
        public void SqlRestore(Server srv)
        {
            var options = new List<string>();
            foreach (RelocateFile file in RelocateFiles)
            {
                if (string.IsNullOrEmpty(file?.LogicalFileName) || string.IsNullOrEmpty(file.PhysicalFileName))
                    throw new InvalidOperationException("A RelocateFile has no LogicalFileName or PhysicalFileName.");
                options.Add("MOVE " + TSql.Literal(file.LogicalFileName) + " TO " + TSql.Literal(file.PhysicalFileName));
            }
            if (ReplaceDatabase) options.Add("REPLACE");
            options.Add(NoRecovery ? "NORECOVERY" : "RECOVERY");

            string sql = "RESTORE DATABASE " + DatabaseSql() + " FROM " + Devices.ToSql() + " WITH " + string.Join(", ", options);
            Check(srv).ConnectionContext.ExecuteStatement(sql);
        }
    }
}
