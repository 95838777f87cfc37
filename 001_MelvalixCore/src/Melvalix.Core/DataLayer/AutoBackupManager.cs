using System;
using System.Globalization;
using System.IO;

namespace Melvalix.Core
{
    /// <summary>
    /// Automatic backup system (Server / Standalone): 
    /// - first startup of the day → back up the database to the storage folder's AutoBackups subfolder;
    /// - delete automatic backups older than 7 days (only files with the AutoBackup_ prefix in that folder);
    /// - run silently + log result to _autobackup_log.txt, not interrupting the startup if backup failed.
    /// </summary>
    public static class AutoBackupManager
    {
        /// <summary>Number of days to keep the automatic backup file.</summary>
        private const int RetentionDays = 7;
        /// <summary>Automatic backup file name prefix, so cleanup only deletes its own files.</summary>
        private const string FilePrefix = "AutoBackup_";

        /// <summary>
        /// Runs silently and does not throw; failures are written to the log.
        /// </summary>
        public static void RunIfDue()
        {
            // Declared outside the try so the catch can tell whether there is a folder to log
            // into.
            string folder = null;
            try
            {
                string pcType = CoreConfig.PcType;
                // Any other role, including an empty PcType, never backs up.
                if (pcType != "Server" && pcType != "StandAlone") return;   // client
                string storage = CoreConfig.StorageLocation;
                if (string.IsNullOrEmpty(storage)) return;                  // storage not yet set

                // With FolderPrefix "X_" the folder is <storage>\X_AutoBackups. An empty prefix
                // gives plain AutoBackups.
                folder = Path.Combine(storage, CoreConfig.FolderPrefix + "AutoBackups");
                if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);

                // Backup: maximum one time per day
                string pattern = FilePrefix + DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                // The once-a-day check looks only at file names: any .bak named AutoBackup_ plus
                // today's local yyyy-MM-dd counts, whatever its contents.
                bool alreadyBackedUp = Directory.GetFiles(folder, pattern + "*.bak").Length > 0;
                if (!alreadyBackedUp)
                {
                    // Same .bak as a manual backup, so it restores the same way
                    string made = pcType == "Server"
                        ? DatabaseBackup.BackupServerDatabase(folder)
                        : DatabaseBackup.BackupStandaloneDatabase(folder);
                    string target = Path.Combine(folder, pattern + "_"
                        + DateTime.Now.ToString("HH-mm-ss", CultureInfo.InvariantCulture) + ".bak");
                    // Full name: AutoBackup_yyyy-MM-dd_HH-mm-ss.bak. The time part keeps the name
                    // apart from any earlier file, and the date part is what the daily check above
                    // matches on.
                    File.Move(made, target);                                // rename with the automatic backup name
                    LogResult(folder, "OK - " + Path.GetFileName(target));
                }

                // Cleanup also runs on days when the backup was already made.
                CleanupOldBackups(folder);
            }
            catch (Exception ex)
            {
                // Automatic backup failed → does not interrupt the startup, only log. If the folder was never determined, nothing is logged.
                if (folder != null) LogResult(folder, "FAILED - " + ex.Message);
            }
        }

        /// <summary>Delete automatic backup files older than the retention period.</summary>
        private static void CleanupOldBackups(string autoBackupFolder)
        {
            // Dates only, local time. With 7 days, a file last written 7 days ago equals the
            // cutoff and is kept; at 8 days it is deleted.
            DateTime cutoff = DateTime.Now.Date.AddDays(-RetentionDays);
            foreach (string file in Directory.GetFiles(autoBackupFolder, FilePrefix + "*.bak"))
            {
                // Age comes from the last-write time, not the date in the file name.
                DateTime lastWrite = File.GetLastWriteTime(file);
                if (lastWrite.Date < cutoff)
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>Appends a time-stamped line to the log, so each day's result can be checked later.</summary>
        private static void LogResult(string autoBackupFolder, string message)
        {
            try
            {
                // The log sits inside AutoBackups. Its name does not match AutoBackup_*.bak, so
                // cleanup never deletes it.
                string path = Path.Combine(autoBackupFolder, "_autobackup_log.txt");
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "  " + message + Environment.NewLine;
                File.AppendAllText(path, line);
            }
            catch
            {
                // Logging must never interrupt the startup
            }
        }
    }
}
