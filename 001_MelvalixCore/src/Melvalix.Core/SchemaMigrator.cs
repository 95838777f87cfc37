/*
 * Applies numbered migration steps to a SQL Server database and records progress in a one-row
 * SchemaVersion table. RunPending creates that table on first use, reads the recorded version, and
 * runs each later step in ascending key order, writing the new version after each step.
 * TryRunPending opens its own connection and turns any failure into false, and Exec is the shared
 * helper for statements that return no rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Melvalix.Core
{
    /// <summary>
    /// Lightweight schema version tracking. Each consuming app keeps a
    /// sorted table of migration steps; the ones whose version is greater
    /// than the version already recorded get applied.
    /// </summary>
    public static class SchemaMigrator
    {
        public static void RunPending(
            SqlConnection con,
            SortedList<int, Action<SqlConnection>> migrations)
        {
            // Returns before touching the database, so a null or empty list does not even create
            // SchemaVersion.
            if (migrations == null || migrations.Count == 0)
                return;

            EnsureVersionTable(con);

            int current = GetCurrentVersion(con);
            foreach (var step in migrations)
            {
                // Example: with version 3 recorded and keys 1, 2, 4 and 5, step 4 runs and then
                // step 5, leaving 5 recorded. No transaction wraps a step, so a step that throws
                // partway keeps the previous version and runs again on the next call.
                if (step.Key <= current)
                    continue;

                step.Value(con);
                SetCurrentVersion(con, step.Key);
            }
        }

        /// <summary>
        /// Convenience wrapper for call sites where a failed migration
        /// shouldn't prevent the app from opening the DB.
        /// </summary>
        public static bool TryRunPending(SortedList<int, Action<SqlConnection>> migrations)
        {
            try
            {
                using (var conn = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    conn.Open();
                    RunPending(conn, migrations);
                }
                return true;
            }
            catch
            {
                // Any exception, including failure to open the connection, ends here; steps that
                // completed before the failure keep their recorded version.
                return false;
            }
        }

        public static void Exec(SqlConnection con, string sql)
        {
            using (var cmd = new SqlCommand(sql, con))
            {
                cmd.ExecuteNonQuery();
            }
        }

        private static void EnsureVersionTable(SqlConnection con)
        {
            Exec(con, "IF OBJECT_ID('SchemaVersion', 'U') IS NULL CREATE TABLE SchemaVersion (Version INT NOT NULL)");
        }

        private static int GetCurrentVersion(SqlConnection con)
        {
            using (var cmd = new SqlCommand("SELECT TOP 1 Version FROM SchemaVersion", con))
            {
                var result = cmd.ExecuteScalar();
                // An empty table returns null, which is read as 0, so on a fresh database every
                // positive key runs.
                return result == null || result == DBNull.Value ? 0 : Convert.ToInt32(result);
            }
        }

        private static void SetCurrentVersion(SqlConnection con, int version)
        {
            // Deleting first keeps at most one row, which the TOP 1 read depends on; the delete
            // and the insert are separate statements with no transaction around them.
            Exec(con, "DELETE FROM SchemaVersion");
            using (var cmd = new SqlCommand("INSERT INTO SchemaVersion (Version) VALUES (@Version)", con))
            {
                cmd.Parameters.AddWithValue("@Version", version);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
