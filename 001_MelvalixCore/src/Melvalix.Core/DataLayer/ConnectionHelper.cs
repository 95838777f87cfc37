using System.Configuration;
using System.Data.SqlClient;

namespace Melvalix.Core
{
    /// <summary>
    /// Selects the connection string for each PC type, and caches it after the first call.
    /// </summary>
    public static class ConnectionHelper
    {
        /// <summary>
        /// Built once for the whole process and never reset. A change of role, server name or saved
        /// credential takes effect only on restart.
        /// </summary>
        private static string cachedConnectionString;

        /// <summary>
        /// Connection string for this PC's role — StandAlone uses the configured
        /// standalone connection, Server the multi-PC one, and Client builds its
        /// own from the saved credential and the server PC's name.
        /// </summary>
        public static string GetConnectionString()
        {
            if (cachedConnectionString == null)
            {
                var s = CoreConfig.Current;
                string pcType = CoreConfig.PcType;
                if (pcType == "Server")
                {
                    // An unknown connection-string name gives a null entry, so reading
                    // ConnectionString throws NullReferenceException.
                    cachedConnectionString = ConfigurationManager.ConnectionStrings[s.MultiPcConnectionName].ConnectionString;
                }
                else if (pcType == "Client")
                {
                    // Saved sa password — same as the server PC, direct to the server
                    string saPass = SqlCredentialStore.Load() ?? "";
                    var builder = new SqlConnectionStringBuilder();
                    // Server name plus the SQLEXPRESS named instance, e.g. "PC1" gives
                    // "PC1\SQLEXPRESS".
                    builder.DataSource = CoreConfig.ServerPcName + "\\SQLEXPRESS";
                    builder.InitialCatalog = s.DatabaseName ?? "";
                    builder.UserID = "sa";
                    builder.Password = saPass;
                    cachedConnectionString = builder.ConnectionString;
                }
                else // StandAlone
                {
                    cachedConnectionString = ConfigurationManager.ConnectionStrings[s.StandaloneConnectionName].ConnectionString;
                }
            }
            return cachedConnectionString;
        }
    }
}
