// SQL Server stand-in (SQL Server can't run on these machines): this file keeps the server's catalogue.
// It owns the data folder (one SQLite file per database plus an empty _log.ldf, and server.json with the
// login mode, the sa password hash and the database list), the per-database table definitions, and the
// server statements: CREATE/DROP DATABASE, USE, BACKUP, RESTORE, ALTER DATABASE, ALTER LOGIN, xp_instance_regwrite.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed class DbEntry
{
    public string Name { get; set; }
    public int Id { get; set; }
    public string DataPath { get; set; }
    public string LogPath { get; set; }
    public string LogicalData { get; set; }
    public string LogicalLog { get; set; }
    public string UserAccess { get; set; } = "MULTI_USER";
    public DateTime Created { get; set; }
}

sealed class ServerState
{
    public int LoginMode { get; set; } = 1;              // 1 = Windows only, 2 = mixed
    public string SaPasswordHash { get; set; }
    public bool SaEnabled { get; set; } = true;
    public string SaDefaultDatabase { get; set; } = "master";
    public int NextDatabaseId { get; set; } = 5;
    public List<DbEntry> Databases { get; set; } = new();
}

/// <summary>One table as created by CREATE TABLE, stored as JSON in the database file (__ss_tables).</summary>
sealed class TableDef
{
    public string Name { get; set; }
    public int ObjectId { get; set; }
    public DateTime Created { get; set; }
    public List<ColumnDef> Columns { get; set; } = new();
    public List<ConstraintDef> Constraints { get; set; } = new();
    public ColumnDef Col(string n) => Columns.FirstOrDefault(c => c.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
    public ColumnDef Identity => Columns.FirstOrDefault(c => c.Identity);
    public static SqlType TypeOf(ColumnDef c) => new Parser(c.Type).DataType();
    public ConstraintDef Pk => Constraints.FirstOrDefault(k => k.Kind == "PK");
}

static class Catalog
{
    public static string Folder;
    static ServerState state;
    static readonly object gate = new();
    public static readonly JsonSerializerOptions Json = new() { IncludeFields = true };
    public static readonly string MachineName = Environment.MachineName.ToUpperInvariant();
    public static string ServerName => MachineName + "\\SQLEXPRESS";

    public static void Init(string folder)
    {
        Folder = Path.GetFullPath(folder);
        Directory.CreateDirectory(Folder);
        var file = Path.Combine(Folder, "server.json");
        state = File.Exists(file) ? JsonSerializer.Deserialize<ServerState>(File.ReadAllText(file)) : new ServerState();
        // Only master is created here; SQL Server also has tempdb, model and msdb, so they are
        // missing from sys.databases and cannot be used.
        if (Find("master") == null)
        {
            state.Databases.Add(NewEntry("master", 1));
            Save();
        }
        foreach (var d in state.Databases.ToList()) EnsureFiles(d);
    }

    static DbEntry NewEntry(string name, int id) => new()
    {
        Name = name, Id = id, Created = DateTime.Now,
        DataPath = Path.Combine(Folder, name + ".mdf"), LogPath = Path.Combine(Folder, name + "_log.ldf"),
        LogicalData = name, LogicalLog = name + "_log"
    };

    static void EnsureFiles(DbEntry d)
    {
        if (!File.Exists(d.LogPath)) File.WriteAllBytes(d.LogPath, Array.Empty<byte>());
        using var c = Open(d.DataPath);
        Exec(c, "CREATE TABLE IF NOT EXISTS __ss_tables (name TEXT PRIMARY KEY COLLATE NOCASE, object_id INTEGER, def TEXT)");
    }

    static void Save()
    {
        var file = Path.Combine(Folder, "server.json");
        File.WriteAllText(file + ".tmp", JsonSerializer.Serialize(state, new JsonSerializerOptions { WriteIndented = true }));
        File.Move(file + ".tmp", file, true);
    }

    public static DbEntry Find(string name)
    {
        lock (gate) return state.Databases.FirstOrDefault(d => d.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
    }
    public static DbEntry FindById(int id) { lock (gate) return state.Databases.FirstOrDefault(d => d.Id == id); }
    public static List<DbEntry> All() { lock (gate) return state.Databases.OrderBy(d => d.Id).ToList(); }
    public static int LoginMode { get { lock (gate) return state.LoginMode; } }

    public static bool CheckSa(string password)
    {
        lock (gate) return state.LoginMode == 2 && state.SaEnabled && state.SaPasswordHash != null && state.SaPasswordHash == Hash(password ?? "");
    }
    static string Hash(string pw) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("ss-standin:" + pw)));

    // ------------------------------------------------------------------ SQLite connections
    public static SqliteConnection Open(string path)
    {
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false, DefaultTimeout = 20 }.ToString());
        c.Open();
        Functions.Register(c);
        Exec(c, "PRAGMA foreign_keys=ON; PRAGMA busy_timeout=20000;");
        using (var cmd = c.CreateCommand()) { cmd.CommandText = "PRAGMA journal_mode"; if (!"wal".Equals(cmd.ExecuteScalar() as string)) Exec(c, "PRAGMA journal_mode=WAL"); }
        return c;
    }

    public static void Exec(SqliteConnection c, string sql, params (string, object)[] ps)
    {
        using var cmd = c.CreateCommand(); cmd.CommandText = sql;
        foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
        cmd.ExecuteNonQuery();
    }

    // ------------------------------------------------------------------ table definitions (cached per database file)
    sealed class MetaCache { public long Gen = -1; public Dictionary<string, TableDef> Tables; }
    static readonly ConcurrentDictionary<string, MetaCache> meta = new(StringComparer.OrdinalIgnoreCase);
    static long generation;
    public static void Invalidate() => Interlocked.Increment(ref generation);

    public static Dictionary<string, TableDef> Tables(SqliteConnection c, string dbName)
    {
        var m = meta.GetOrAdd(dbName, _ => new MetaCache());
        long g = Interlocked.Read(ref generation);
        lock (m)
        {
            if (m.Gen == g && m.Tables != null) return m.Tables;
            var d = new Dictionary<string, TableDef>(StringComparer.OrdinalIgnoreCase);
            using var cmd = c.CreateCommand(); cmd.CommandText = "SELECT def FROM __ss_tables";
            using var r = cmd.ExecuteReader();
            while (r.Read()) { var td = JsonSerializer.Deserialize<TableDef>(r.GetString(0), Json); d[td.Name] = td; }
            m.Tables = d; m.Gen = g;
            return d;
        }
    }

    public static Dictionary<string, TableDef> Cached(string dbName) => meta.TryGetValue(dbName, out var m) ? m.Tables : null;

    public static void SaveTable(SqliteConnection c, TableDef td)
    {
        Exec(c, "INSERT OR REPLACE INTO __ss_tables(name, object_id, def) VALUES(@n, @o, @d)", ("@n", td.Name), ("@o", td.ObjectId), ("@d", JsonSerializer.Serialize(td, Json)));
        Invalidate();
    }
    public static void DeleteTable(SqliteConnection c, string name) { Exec(c, "DELETE FROM __ss_tables WHERE name=@n", ("@n", name)); Invalidate(); }

    public static int NewObjectId(SqliteConnection c)
    {
        using var cmd = c.CreateCommand(); cmd.CommandText = "SELECT ifnull(max(object_id), 245575870) FROM __ss_tables";
        return (int)(Convert.ToInt64(cmd.ExecuteScalar()) + 16000057);
    }

    // ------------------------------------------------------------------ server statements
    static string Name(Tok t) => t.Text;
    static SqlError NoDb(string n) => new(911, $"Database '{n}' does not exist. Make sure that the name is entered correctly.");

    /// <summary>Runs a statement kept as tokens. Returns false when the statement is not a server statement.</summary>
    public static bool Run(Session s, RawStmt r, Results o)
    {
        var k = r.Toks;
        string Up(int i) => i < k.Count ? k[i].Text.ToUpperInvariant() : "";
        switch (r.Keyword)
        {
            case "USE":
            {
                if (k.Count < 2) throw new SqlError(102, "Incorrect syntax near 'USE'.", 15);
                var d = Find(k[1].Text) ?? throw NoDb(k[1].Text);
                s.UseDatabase(d.Name, o);
                o.Done(0, 0, false);
                return true;
            }
            // Only NOCOUNT and IDENTITY_INSERT take effect in this stub, and other SET options are
            // accepted and ignored; SET FMTONLY ON raises an error here that SQL Server does not
            // raise.
            case "SET":
                // SET NOCOUNT / ANSI_* / QUOTED_IDENTIFIER / IDENTITY_INSERT / DATEFORMAT ... : session options
                if (Up(1) == "NOCOUNT") s.NoCount = Up(2) == "ON";
                else if (Up(1) == "IDENTITY_INSERT")
                {
                    var parts = k.Skip(2).Where(x => x.IsName).Select(x => x.Text).ToList();
                    string table = parts.Count >= 2 ? parts[^2] : null;
                    if (table == null) throw new SqlError(102, "Incorrect syntax near 'IDENTITY_INSERT'.", 15);
                    s.IdentityInsert = parts[^1].Equals("ON", StringComparison.OrdinalIgnoreCase) ? table : null;
                }
                else if (Up(1) == "FMTONLY" && Up(2) == "ON") throw new SqlError(102, "SET FMTONLY ON is not supported by the stand-in.", 15);
                o.Done(0, 0, false);
                return true;
            case "CREATE" when Up(1) == "DATABASE":
            {
                // Only the name is read, and ON, LOG ON, COLLATE and other options are ignored,
                // unlike SQL Server, which honours them.
                string name = k[2].Text;
                lock (gate)
                {
                    if (Find(name) != null) throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name.");
                    var e = NewEntry(name, state.NextDatabaseId++);
                    // An existing data file is deleted and reused here, whereas SQL Server refuses
                    // to create a database over a file that already exists.
                    if (File.Exists(e.DataPath)) File.Delete(e.DataPath);
                    state.Databases.Add(e); Save(); EnsureFiles(e);
                }
                o.Done(0, 0, false);
                return true;
            }
            case "DROP" when Up(1) == "DATABASE":
            {
                int i = 2; bool ifExists = false;
                if (Up(2) == "IF" && Up(3) == "EXISTS") { i = 4; ifExists = true; }
                var d = Find(k[i].Text);
                if (d == null) { if (ifExists) { o.Done(0, 0, false); return true; } throw new SqlError(3701, $"Cannot drop the database '{k[i].Text}', because it does not exist or you do not have permission."); }
                if (d.Id == 1) throw new SqlError(3708, "Cannot drop the database 'master' because it is a system database.");
                if (Session.Others(s).Any(x => x.Uses(d.Name)) || s.CurrentDb.Equals(d.Name, StringComparison.OrdinalIgnoreCase))
                    throw new SqlError(3702, $"Cannot drop database \"{d.Name}\" because it is currently in use.");
                s.CloseDb(d.Name);
                lock (gate) { state.Databases.Remove(d); Save(); }
                foreach (var f in new[] { d.DataPath, d.DataPath + "-wal", d.DataPath + "-shm", d.LogPath }) if (File.Exists(f)) File.Delete(f);
                meta.TryRemove(d.Name, out _);
                o.Done(0, 0, false);
                return true;
            }
            case "ALTER" when Up(1) == "DATABASE":
            {
                var d = Find(k[2].Text) ?? throw NoDb(k[2].Text);
                var words = k.Skip(3).Select(x => x.Text.ToUpperInvariant()).ToList();
                if (words.Contains("SINGLE_USER"))
                {
                    // Other sessions are killed at once here, even without WITH ROLLBACK
                    // IMMEDIATE; without that clause, SQL Server waits for them to disconnect.
                    foreach (var other in Session.Others(s).Where(x => x.Uses(d.Name)).ToList()) other.Kill();
                    d.UserAccess = "SINGLE_USER";
                }
                else if (words.Contains("MULTI_USER")) d.UserAccess = "MULTI_USER";
                else if (words.Contains("OFFLINE"))
                {
                    // OFFLINE only kills other sessions here: the database stays usable and
                    // sys.databases still shows ONLINE, whereas SQL Server takes it offline.
                    foreach (var other in Session.Others(s).Where(x => x.Uses(d.Name)).ToList()) other.Kill();
                }
                lock (gate) Save();
                o.Done(0, 0, false);
                return true;
            }
            case "ALTER" when Up(1) == "LOGIN":
            {
                string login = k[2].Text;
                // Only sa can be altered in this stub, whereas SQL Server alters any existing
                // login.
                if (!login.Equals("sa", StringComparison.OrdinalIgnoreCase))
                    throw new SqlError(15151, $"Cannot alter the login '{login}', because it does not exist or you do not have permission.");
                lock (gate)
                {
                    if (Up(3) == "ENABLE") state.SaEnabled = true;
                    else if (Up(3) == "DISABLE") state.SaEnabled = false;
                    else if (Up(3) == "WITH")
                    {
                        for (int i = 4; i + 2 < k.Count; i++)
                        {
                            if (k[i].Is("PASSWORD") && k[i + 1].IsOp("=")) state.SaPasswordHash = Hash(k[i + 2].Text);
                            if (k[i].Is("DEFAULT_DATABASE") && k[i + 1].IsOp("=")) state.SaDefaultDatabase = k[i + 2].Text;
                        }
                    }
                    else throw new SqlError(102, $"Incorrect syntax near '{(k.Count > 3 ? k[3].Text : login)}'.", 15);
                    Save();
                }
                o.Done(0, 0, false);
                return true;
            }
            case "EXEC": case "EXECUTE":
            {
                int i = 1;
                if (k.Count > 2 && k[1].Kind == T.Var && k[2].IsOp("=")) i = 3;
                var proc = new List<string>();
                while (i < k.Count && (k[i].IsName || k[i].IsOp("."))) { if (k[i].IsName) proc.Add(k[i].Text); i++; }
                string pname = proc.Count > 0 ? proc[^1].ToLowerInvariant() : "";
                var args = new List<string>();
                for (; i < k.Count; i++) if (!k[i].IsOp(",")) args.Add(k[i].Text);
                // Only the LoginMode value is stored here, and other registry writes are accepted
                // and ignored, whereas SQL Server writes them to the registry.
                if (pname == "xp_instance_regwrite" || pname == "xp_regwrite")
                {
                    if (args.Count >= 5 && args[2].Equals("LoginMode", StringComparison.OrdinalIgnoreCase))
                    {
                        int mode = int.Parse(args[4]);
                        lock (gate) { state.LoginMode = mode == 1 ? 1 : 2; Save(); }
                    }
                    o.Done(0, 0, false);
                    return true;
                }
                if (pname == "xp_instance_regread" || pname == "xp_regread")
                {
                    var cols = new List<(string, SqlType)> { ("Value", SqlType.NVarChar(128)), ("Data", SqlType.Int) };
                    // The login mode is returned whatever key or value name was asked for, unlike
                    // SQL Server, which reads the named registry value.
                    o.Table(cols, new List<object[]> { new object[] { args.Count > 2 ? args[2] : "", (long)LoginMode } });
                    o.Done(0xC1, 1, true);
                    return true;
                }
                // Every other procedure here raises 2812, including the system sp_ procedures that
                // SQL Server provides.
                throw new SqlError(2812, $"Could not find stored procedure '{string.Join(".", proc)}'.");
            }
            case "KILL":
            {
                int spid = int.Parse(k[1].Text);
                var target = Session.All().FirstOrDefault(x => x.Spid == spid) ?? throw new SqlError(6106, $"Process ID {spid} is not an active process ID.");
                if (target == s) throw new SqlError(6104, "Cannot use KILL to kill your own process.");
                target.Kill();
                o.Done(0, 0, false);
                return true;
            }
            case "BACKUP": Backup(s, k, o); return true;
            case "RESTORE": Restore(s, k, o); return true;
            // In this stub PRINT sends no message and CHECKPOINT and DBCC do nothing, unlike SQL
            // Server.
            case "PRINT": case "CHECKPOINT": case "DBCC":
                o.Done(0, 0, false); return true;
        }
        return false;
    }

    // ------------------------------------------------------------------ BACKUP / RESTORE
    const string Magic = "SQLSTANDIN-BACKUP 1";

    static string DiskPath(List<Tok> k, int from)
    {
        for (int i = from; i + 2 < k.Count; i++)
            if (k[i].Is("DISK") && k[i + 1].IsOp("=")) return k[i + 2].Text;
        throw new SqlError(102, "Incorrect syntax: the stand-in needs FROM/TO DISK = N'path'.", 15);
    }

    /// <summary>
    /// Only DISK devices are accepted, and the file written is a text header plus a SQLite image,
    /// which SQL Server cannot read; the timing in the messages is fixed.
    /// </summary>
    static void Backup(Session s, List<Tok> k, Results o)
    {
        if (!(k.Count > 2 && k[1].Is("DATABASE"))) throw new SqlError(102, $"Incorrect syntax near '{(k.Count > 1 ? k[1].Text : "BACKUP")}'.", 15);
        var d = Find(k[2].Text) ?? throw new SqlError(911, $"Database '{k[2].Text}' does not exist. Make sure that the name is entered correctly.");
        string path = DiskPath(k, 3);
        string full = path;
        string dir = Path.GetDirectoryName(full);
        if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
        {
            o.Error(new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error 3(The system cannot find the path specified.).", 16, 1));
            throw new SqlError(3013, "BACKUP DATABASE is terminating abnormally.", 16, 1);
        }
        string tmp = Path.Combine(Folder, $"backup-{Guid.NewGuid():N}.tmp");
        try
        {
            var conn = s.Conn(d.Name);
            Exec(conn, "VACUUM INTO @p", ("@p", tmp));
            var header = JsonSerializer.Serialize(new { database = d.Name, data = d.LogicalData, log = d.LogicalLog, dataPath = d.DataPath, logPath = d.LogPath, date = DateTime.Now });
            var bytes = File.ReadAllBytes(tmp);
            using (var f = new FileStream(full, FileMode.Create, FileAccess.Write))
            {
                var h = Encoding.UTF8.GetBytes(Magic + "\n" + header + "\n");
                f.Write(h); f.Write(bytes);
            }
            int pages = bytes.Length / 8192 + 2;
            o.Info(4035, $"Processed {pages} pages for database '{d.Name}', file '{d.LogicalData}' on file 1.");
            o.Info(3014, $"BACKUP DATABASE successfully processed {pages} pages in 0.010 seconds (1.000 MB/sec).");
        }
        catch (IOException e)
        {
            o.Error(new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error 5({e.Message}).", 16, 1));
            throw new SqlError(3013, "BACKUP DATABASE is terminating abnormally.", 16, 1);
        }
        catch (UnauthorizedAccessException)
        {
            o.Error(new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error 5(Access is denied.).", 16, 1));
            throw new SqlError(3013, "BACKUP DATABASE is terminating abnormally.", 16, 1);
        }
        finally { if (File.Exists(tmp)) File.Delete(tmp); }
        o.Done(0, 0, false);
    }

    sealed class BackupHeader { public string database { get; set; } public string data { get; set; } public string log { get; set; } public string dataPath { get; set; } public string logPath { get; set; } }

    static (BackupHeader h, long offset) ReadBackup(string path, string verb)
    {
        if (!File.Exists(path))
        {
            throw new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error 2(The system cannot find the file specified.).", 16, 1)
            { Data = { ["then"] = $"{verb} is terminating abnormally." } };
        }
        using var f = File.OpenRead(path);
        var buf = new byte[Math.Min(f.Length, 65536)];
        int n = f.Read(buf, 0, buf.Length);
        string text = Encoding.UTF8.GetString(buf, 0, n);
        int nl1 = text.IndexOf('\n'), nl2 = nl1 < 0 ? -1 : text.IndexOf('\n', nl1 + 1);
        if (nl1 < 0 || nl2 < 0 || text.Substring(0, nl1) != Magic)
            throw new SqlError(3241, $"The media family on device '{path}' is incorrectly formed. SQL Server cannot process this media family.", 16, 1)
            { Data = { ["then"] = $"{verb} is terminating abnormally." } };
        var h = JsonSerializer.Deserialize<BackupHeader>(text.Substring(nl1 + 1, nl2 - nl1 - 1));
        return (h, Encoding.UTF8.GetByteCount(text.Substring(0, nl2 + 1)));
    }

    static void Restore(Session s, List<Tok> k, Results o)
    {
        string Up(int i) => i < k.Count ? k[i].Text.ToUpperInvariant() : "";
        bool fileList = Up(1) == "FILELISTONLY", headerOnly = Up(1) == "HEADERONLY", verify = Up(1) == "VERIFYONLY";
        string verb = fileList || headerOnly || verify ? "RESTORE " + Up(1) : "RESTORE DATABASE";
        try
        {
            string path = DiskPath(k, 1);
            var (h, offset) = ReadBackup(path, verb);
            if (fileList)
            {
                // FILELISTONLY returns seven columns here, whereas SQL Server returns many more.
                var cols = new List<(string, SqlType)>
                {
                    ("LogicalName", SqlType.NVarChar(128)), ("PhysicalName", SqlType.NVarChar(260)), ("Type", new SqlType(TK.NChar, 1)),
                    ("FileGroupName", SqlType.NVarChar(128)), ("Size", SqlType.Dec(20, 0)), ("MaxSize", SqlType.Dec(20, 0)), ("FileId", SqlType.BigInt)
                };
                long size = new FileInfo(path).Length - offset;
                o.Table(cols, new List<object[]>
                {
                    new object[] { h.data, h.dataPath, "D", "PRIMARY", (decimal)size, 35184372080640m, 1L },
                    new object[] { h.log, h.logPath, "L", null, 0m, 2199023255552m, 2L }
                });
                o.Done(0xC1, 2, true);
                return;
            }
            if (headerOnly)
            {
                var cols = new List<(string, SqlType)> { ("BackupName", SqlType.NVarChar(128)), ("DatabaseName", SqlType.NVarChar(128)), ("BackupFinishDate", SqlType.DateTime) };
                o.Table(cols, new List<object[]> { new object[] { null, h.database, File.GetLastWriteTime(path) } });
                o.Done(0xC1, 1, true);
                return;
            }
            // VERIFYONLY checks only the header here and not the data after it, unlike SQL Server,
            // which checks the whole backup set.
            if (verify) { o.Info(3262, $"The backup set on file 1 is valid."); o.Done(0, 0, false); return; }
            if (Up(1) != "DATABASE") throw new SqlError(102, $"Incorrect syntax near '{(k.Count > 1 ? k[1].Text : "RESTORE")}'.", 15);
            string target = k[2].Text;
            // options: MOVE N'logical' TO N'physical', REPLACE, RECOVERY, NORECOVERY, STATS, FILE
            var moves = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            bool replace = false;
            // Only MOVE and REPLACE are read, and NORECOVERY, STATS and FILE are ignored, so the
            // database is always left usable; under NORECOVERY SQL Server leaves it restoring.
            for (int i = 3; i < k.Count; i++)
            {
                if (k[i].Is("MOVE") && i + 3 < k.Count && k[i + 2].Is("TO")) { moves[k[i + 1].Text] = k[i + 3].Text; i += 3; }
                else if (k[i].Is("REPLACE")) replace = true;
            }
            var existing = Find(target);
            string dataPath = moves.TryGetValue(h.data, out var mp) ? mp : existing?.DataPath ?? Path.Combine(Folder, target + ".mdf");
            string logPath = moves.TryGetValue(h.log, out var lp) ? lp : existing?.LogPath ?? Path.Combine(Folder, target + "_log.ldf");
            foreach (var f in new[] { dataPath, logPath })
            {
                var dir = Path.GetDirectoryName(Path.GetFullPath(f));
                if (!Directory.Exists(dir))
                    throw new SqlError(5133, $"Directory lookup for the file \"{f}\" failed with the operating system error 3(The system cannot find the path specified.).", 16, 1)
                    { Data = { ["then"] = "RESTORE DATABASE is terminating abnormally." } };
            }
            if (existing != null && !replace && !existing.Name.Equals(h.database, StringComparison.OrdinalIgnoreCase))
                throw new SqlError(3154, $"The backup set holds a backup of a database other than the existing '{existing.Name}' database.", 16, 1)
                { Data = { ["then"] = "RESTORE DATABASE is terminating abnormally." } };
            if (existing != null && existing.Id == 1) throw new SqlError(3108, "To restore the master database, the server must be running in single-user mode.");
            // Only the calling session's use is checked, so other sessions using the target are
            // not refused and are killed only if the data file moves; SQL Server raises 3101 when
            // any other connection uses the database.
            if (s.CurrentDb.Equals(target, StringComparison.OrdinalIgnoreCase) || s.InTranOn(target))
                throw new SqlError(3101, "Exclusive access could not be obtained because the database is in use.", 16, 1)
                { Data = { ["then"] = "RESTORE DATABASE is terminating abnormally." } };

            // Unpack the SQLite image, then copy it page by page into the live file (other sessions see the new data).
            string tmp = Path.Combine(Folder, $"restore-{Guid.NewGuid():N}.tmp");
            using (var src = File.OpenRead(path)) { src.Position = offset; using var dst = File.Create(tmp); src.CopyTo(dst); }
            long bytes = new FileInfo(tmp).Length;
            try
            {
                s.CloseDb(target);
                bool moved = existing != null && !Path.GetFullPath(existing.DataPath).Equals(Path.GetFullPath(dataPath));
                if (existing != null && moved)
                    foreach (var other in Session.Others(s).Where(x => x.Uses(target)).ToList()) other.Kill();
                using (var from = Open(tmp))
                using (var to = Open(dataPath))
                    from.BackupDatabase(to);
                if (!File.Exists(logPath)) File.WriteAllBytes(logPath, Array.Empty<byte>());
                lock (gate)
                {
                    var e = existing ?? NewEntry(target, state.NextDatabaseId++);
                    e.DataPath = dataPath; e.LogPath = logPath; e.LogicalData = h.data; e.LogicalLog = h.log; e.UserAccess = "MULTI_USER";
                    if (existing == null) state.Databases.Add(e);
                    Save();
                }
                EnsureFiles(Find(target));
                Invalidate();
            }
            finally { foreach (var f in new[] { tmp, tmp + "-wal", tmp + "-shm" }) if (File.Exists(f)) File.Delete(f); }
            int pages = (int)(bytes / 8192) + 2;
            o.Info(4035, $"Processed {pages} pages for database '{target}', file '{h.data}' on file 1.");
            o.Info(3014, $"RESTORE DATABASE successfully processed {pages} pages in 0.010 seconds (1.000 MB/sec).");
            o.Done(0, 0, false);
        }
        catch (SqlError e) when (e.Data["then"] is string then)
        {
            o.Error(e);
            throw new SqlError(3013, then, 16, 1);
        }
    }
}
