// SMO stand-in: ServerConnection, Server, its Settings and Databases, and Database — only the members the
// Melvalix Core calls (DatabaseBackup.cs, DatabaseRestore.cs, SqlServerSetup.cs). The served SMO package only
// takes Microsoft.Data.SqlClient connections, so it does not fit; each member here does its work by sending
// T-SQL over the ServerConnection's System.Data.SqlClient.SqlConnection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Common
{
    /// <summary>A connection to a server, over a caller-supplied SqlConnection.</summary>
    public sealed class ServerConnection
    {
        private const int CommandTimeoutSeconds = 300;
        private readonly SqlConnection connection;

        public ServerConnection(SqlConnection sqlConnection)
        {
            connection = sqlConnection ?? throw new ArgumentNullException(nameof(sqlConnection));
        }

        /// <summary>Opens the connection if it is not open yet.</summary>
        public void Connect()
        {
            if (connection.State == ConnectionState.Broken)
                connection.Close();
            if (connection.State == ConnectionState.Closed)
                connection.Open();
        }

        /// <summary>Closes the connection.</summary>
        public void Disconnect() => connection.Close();

        /// <summary>
        /// Runs a script: splits it on lines that are just <c>GO</c> and runs each non-empty batch on the
        /// same open connection. Returns the total of the rows the batches report as affected.
        /// </summary>
        public int ExecuteNonQuery(string sqlCommand)
        {
            if (sqlCommand == null) throw new ArgumentNullException(nameof(sqlCommand));

            int total = 0;
            var batch = new StringBuilder();
            foreach (string rawLine in sqlCommand.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                if (string.Equals(line.Trim(), "GO", StringComparison.OrdinalIgnoreCase))
                {
                    total += RunBatch(batch.ToString());
                    batch.Clear();
                }
                else
                {
                    batch.Append(line).Append("\r\n");
                }
            }
            total += RunBatch(batch.ToString());
            return total;
        }

        private int RunBatch(string batch)
        {
            batch = batch.Trim();
            if (batch.Length == 0) return 0;
            return Math.Max(0, ExecuteStatement(batch));
        }

        internal int ExecuteStatement(string sql)
        {
            using (SqlCommand command = CreateCommand(sql))
                return command.ExecuteNonQuery();
        }

        internal object ExecuteScalar(string sql)
        {
            using (SqlCommand command = CreateCommand(sql))
                return command.ExecuteScalar();
        }

        internal DataTable ExecuteTable(string sql)
        {
            using (SqlCommand command = CreateCommand(sql))
            using (var adapter = new SqlDataAdapter(command))
            {
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        private SqlCommand CreateCommand(string sql)
        {
            Connect();
            SqlCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.CommandTimeout = CommandTimeoutSeconds;
            return command;
        }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    /// <summary>How logins are checked: Windows only (Integrated) or Windows and SQL logins (Mixed).</summary>
    public enum ServerLoginMode
    {
        Normal = 0,
        Integrated = 1,
        Mixed = 2,
        Unknown = 9,
    }

    /// <summary>Quoting of names and string literals in the T-SQL the stand-in sends.</summary>
    internal static class TSql
    {
        internal static string Name(string name) => "[" + name.Replace("]", "]]") + "]";

        internal static string Literal(string text) => "N'" + text.Replace("'", "''") + "'";
    }

    public sealed class Server
    {
        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection ?? throw new ArgumentNullException(nameof(serverConnection));
            Databases = new DatabaseCollection(this);
            Settings = new Settings(this);
        }

        /// <summary>Connects to master on <paramref name="serverName"/> with Windows authentication.</summary>
        public Server(string serverName)
            : this(new ServerConnection(new SqlConnection(new SqlConnectionStringBuilder
            {
                DataSource = serverName ?? throw new ArgumentNullException(nameof(serverName)),
                InitialCatalog = "master",
                IntegratedSecurity = true,
            }.ConnectionString)))
        {
        }

        public ServerConnection ConnectionContext { get; }

        public DatabaseCollection Databases { get; }

        public Settings Settings { get; }

        /// <summary>Forgets the cached list of databases; it is read again on next use.</summary>
        public void Refresh() => Databases.Reset();

        /// <summary>Ends every connection to the database by rolling back its work.</summary>
        public void KillAllProcesses(string databaseName)
        {
            if (string.IsNullOrEmpty(databaseName)) throw new ArgumentNullException(nameof(databaseName));
            string name = TSql.Name(databaseName);
            ConnectionContext.ExecuteStatement("ALTER DATABASE " + name + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE");
            ConnectionContext.ExecuteStatement("ALTER DATABASE " + name + " SET MULTI_USER");
            // The ended sessions still sit in this process's SqlClient pool: drop them, so the next Open makes a new one.
            SqlConnection.ClearAllPools();
        }
    }

    public sealed class Settings
    {
        private readonly Server server;
        private ServerLoginMode? assigned;

        internal Settings(Server server) => this.server = server;

        /// <summary>The value last assigned here, otherwise the mode the server reports.</summary>
        public ServerLoginMode LoginMode
        {
            get
            {
                if (assigned.HasValue) return assigned.Value;
                object value = server.ConnectionContext.ExecuteScalar("SELECT SERVERPROPERTY('IsIntegratedSecurityOnly')");
                if (value == null || value is DBNull) return ServerLoginMode.Unknown;
                return Convert.ToInt32(value) == 1 ? ServerLoginMode.Integrated : ServerLoginMode.Mixed;
            }
            set => assigned = value;
        }

        /// <summary>Writes an assigned LoginMode to the server's registry (read by the server when it starts).</summary>
        public void Alter()
        {
            if (!assigned.HasValue) return;
            int registryValue;
            switch (assigned.Value)
            {
                case ServerLoginMode.Integrated: registryValue = 1; break;
                case ServerLoginMode.Mixed: registryValue = 2; break;
                default: throw new InvalidOperationException("LoginMode " + assigned.Value + " cannot be set.");
            }
            server.ConnectionContext.ExecuteStatement(
                @"EXEC xp_instance_regwrite N'HKEY_LOCAL_MACHINE', N'Software\Microsoft\MSSQLServer\MSSQLServer', N'LoginMode', REG_DWORD, "
                + registryValue);
        }
    }

    /// <summary>The server's databases, read from sys.databases on first use and kept until Refresh.</summary>
    public sealed class DatabaseCollection
    {
        private readonly Server server;
        private List<Database> items;

        internal DatabaseCollection(Server server) => this.server = server;

        /// <summary>The database of that name (any case), or null if there is none.</summary>
        public Database this[string name]
        {
            get
            {
                if (name == null) throw new ArgumentNullException(nameof(name));
                if (items == null)
                {
                    var loaded = new List<Database>();
                    foreach (DataRow row in server.ConnectionContext.ExecuteTable("SELECT name FROM sys.databases").Rows)
                        loaded.Add(new Database(server, (string)row[0]));
                    items = loaded;
                }
                return items.Find(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        internal void Reset() => items = null;
    }

    public sealed class Database
    {
        private readonly Server server;
        private IReadOnlyList<FileGroup> fileGroups;
        private IReadOnlyList<LogFile> logFiles;

        internal Database(Server server, string name)
        {
            this.server = server;
            Name = name;
        }

        public string Name { get; }

        /// <summary>The data files, as one file group.</summary>
        public IReadOnlyList<FileGroup> FileGroups
        {
            get { LoadFiles(); return fileGroups; }
        }

        public IReadOnlyList<LogFile> LogFiles
        {
            get { LoadFiles(); return logFiles; }
        }

        public void SetOnline() => server.ConnectionContext.ExecuteStatement("ALTER DATABASE " + TSql.Name(Name) + " SET ONLINE");

        /// <summary>Forgets the cached file lists; they are read again on next use.</summary>
        public void Refresh()
        {
            fileGroups = null;
            logFiles = null;
        }

        private void LoadFiles()
        {
            if (fileGroups != null) return;
            var data = new List<DataFile>();
            var logs = new List<LogFile>();
            DataTable table = server.ConnectionContext.ExecuteTable(
                "SELECT name, physical_name, type_desc FROM sys.master_files WHERE database_id = DB_ID(" + TSql.Literal(Name) + ")");
            foreach (DataRow row in table.Rows)
            {
                string physicalName = Convert.ToString(row["physical_name"]);
                string type = Convert.ToString(row["type_desc"]);
                if (string.Equals(type, "ROWS", StringComparison.OrdinalIgnoreCase))
                    data.Add(new DataFile(physicalName));
                else if (string.Equals(type, "LOG", StringComparison.OrdinalIgnoreCase))
                    logs.Add(new LogFile(physicalName));
            }
            fileGroups = data.Count == 0
                ? new List<FileGroup>().AsReadOnly()
                : new List<FileGroup> { new FileGroup(data.AsReadOnly()) }.AsReadOnly();
            logFiles = logs.AsReadOnly();
        }
    }

    public sealed class FileGroup
    {
        internal FileGroup(IReadOnlyList<DataFile> files) => Files = files;

        public IReadOnlyList<DataFile> Files { get; }
    }

    public sealed class DataFile
    {
        internal DataFile(string fileName) => FileName = fileName;

        /// <summary>The file's path on the server.</summary>
        public string FileName { get; }
    }

    public sealed class LogFile
    {
        internal LogFile(string fileName) => FileName = fileName;

        /// <summary>The file's path on the server.</summary>
        public string FileName { get; }
    }
}
