// SQL Server stand-in (SQL Server can't run on these machines): this file runs T-SQL batches and RPCs.
// It holds the session state (current database, variables, SCOPE_IDENTITY, transaction), executes each
// statement against the session's SQLite connection with statement-level rollback, sends results with
// exact rows-affected DONE tokens, runs the DDL (CREATE/ALTER/DROP TABLE, CREATE INDEX) and maps SQLite
// failures to SQL Server's error numbers and messages (2627, 547, 515, 208, 207, ...).
using System.Globalization;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed class Variable { public SqlType Type; public object Value; }

/// <summary>One client connection.</summary>
sealed class Session : IDisposable
{
    static readonly List<Session> all = new();
    static int nextSpid = 51;
    public static List<Session> All() { lock (all) return all.ToList(); }
    public static IEnumerable<Session> Others(Session me) => All().Where(x => x != me);

    public int Spid;
    public string LoginName = "", HostName = "", AppName = "", LoginDb = "master", CurrentDb = "master";
    public TcpClient Client;
    readonly Dictionary<string, SqliteConnection> conns = new(StringComparer.OrdinalIgnoreCase);
    readonly HashSet<string> tranDbs = new(StringComparer.OrdinalIgnoreCase);
    public bool InTran; public ulong TranDesc; int tranCount;
    public decimal? ScopeIdentity, LastIdentity;
    public long RowCount; public int LastError;
    public bool NoCount; public string IdentityInsert;
    public Dictionary<string, Variable> Vars = new(StringComparer.OrdinalIgnoreCase);
    static long nextDesc = 0x1000;

    public Session(TcpClient c) { Client = c; lock (all) { Spid = nextSpid++; all.Add(this); } }

    public SqliteConnection Conn(string db)
    {
        lock (conns)
        {
            if (!conns.TryGetValue(db, out var c))
            {
                var d = Catalog.Find(db) ?? throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
                c = Catalog.Open(d.DataPath);
                conns[db] = c;
            }
            if (InTran && tranDbs.Add(db)) Catalog.Exec(c, "BEGIN IMMEDIATE");
            return c;
        }
    }

    public bool Uses(string db) { lock (conns) return CurrentDb.Equals(db, StringComparison.OrdinalIgnoreCase) || conns.ContainsKey(db); }
    public bool InTranOn(string db) => InTran && tranDbs.Contains(db);

    public void CloseDb(string db)
    {
        lock (conns)
        {
            if (conns.Remove(db, out var c)) c.Dispose();
            tranDbs.Remove(db);
        }
    }

    public void UseDatabase(string name, Results o)
    {
        var d = Catalog.Find(name) ?? throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        if (d.UserAccess == "SINGLE_USER" && Others(this).Any(x => x.Uses(d.Name)))
            throw new SqlError(924, $"Database '{d.Name}' is already open and can only have one user at a time.", 14);
        string old = CurrentDb;
        CurrentDb = d.Name;
        o?.W.EnvChange(1, d.Name, old);
    }

    public void BeginTran(Results o)
    {
        tranCount++;
        if (InTran) return;
        InTran = true; TranDesc = (ulong)Interlocked.Increment(ref nextDesc);
        Conn(CurrentDb);
        o?.W.EnvTran(8, TranDesc, 0);
    }

    public void EndTran(bool commit, Results o)
    {
        if (!InTran)
            throw commit ? new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.")
                         : new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (commit && --tranCount > 0) return;
        Exception failure = null;
        lock (conns)
        {
            foreach (var db in tranDbs)
                if (conns.TryGetValue(db, out var c))
                {
                    try { Catalog.Exec(c, commit ? "COMMIT" : "ROLLBACK"); }
                    catch (SqliteException e) { failure ??= e; try { Catalog.Exec(c, "ROLLBACK"); } catch (SqliteException) { } }
                }
            tranDbs.Clear();
        }
        if (!commit) Catalog.Invalidate();   // table definitions created in the transaction are gone
        ulong old = TranDesc;
        InTran = false; TranDesc = 0; tranCount = 0;
        o?.W.EnvTran((byte)(commit && failure == null ? 9 : 10), 0, old);
        if (failure != null) throw Engine.Map(failure, null);
    }

    /// <summary>The pooled-connection reset flag: roll back, back to the login database, fresh options.</summary>
    public void Reset()
    {
        if (InTran) { try { EndTran(false, null); } catch (SqlError) { } }
        CurrentDb = Catalog.Find(LoginDb) != null ? LoginDb : "master";
        Vars.Clear(); NoCount = false; IdentityInsert = null; ScopeIdentity = null; LastIdentity = null; RowCount = 0;
    }

    public void Kill() { try { Client?.Client?.Shutdown(SocketShutdown.Both); } catch { } try { Client?.Close(); } catch { } }

    public void Dispose()
    {
        lock (all) all.Remove(this);
        lock (conns)
        {
            foreach (var c in conns.Values) { try { c.Dispose(); } catch { } }
            conns.Clear(); tranDbs.Clear();
        }
        try { Client?.Close(); } catch { }
    }
}

/// <summary>Collects the tokens of one response.</summary>
sealed class Results
{
    public readonly TokenWriter W = new();
    readonly Session s; readonly bool rpc;
    long lastDone = -1; bool anyError;
    public Results(Session session, bool isRpc) { s = session; rpc = isRpc; }

    public void Done(int curcmd, long count, bool hasCount, bool error = false)
    {
        int status = 0x01 | (hasCount && !s.NoCount ? 0x10 : 0) | (error ? 0x02 : 0);
        lastDone = W.Length;
        W.Done(rpc ? (byte)0xFF : (byte)0xFD, status, curcmd, hasCount ? count : 0);
    }
    public void Error(SqlError e, int line = 1)
    {
        anyError = true;
        W.Message(true, e.Number, e.State, e.Class, e.Message, Catalog.ServerName, line);
    }
    public void Info(int number, string msg) => W.Message(false, number, 1, 0, msg, Catalog.ServerName, 1);

    public void Table(List<(string, SqlType)> cols, IEnumerable<object[]> rows)
    {
        W.ColMetadata(cols);
        foreach (var r in rows) Row(cols, r);
    }
    public void Row(List<(string, SqlType)> cols, object[] r)
    {
        W.B(0xD1);
        for (int i = 0; i < cols.Count; i++) W.Value(cols[i].Item2, r[i]);
    }

    public byte[] Finish()
    {
        if (rpc)
        {
            W.ReturnStatus(anyError ? -6 : 0);
            W.Done(0xFE, anyError ? 0x02 : 0, 0xE0, 0);
            return W.ToArray();
        }
        if (lastDone < 0) { W.Done(0xFD, 0, 0, 0); return W.ToArray(); }
        var bytes = W.ToArray();
        bytes[lastDone + 1] &= 0xFE;   // the last DONE of the response carries no DONE_MORE
        return bytes;
    }
}

sealed class BatchAbort : Exception { }

static class Engine
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    // ------------------------------------------------------------------ value conversions between SQLite and TDS
    public static object ToDb(object v, SqlType t)
    {
        switch (v)
        {
            case null: case DBNull: return DBNull.Value;
            case bool b: return b ? 1L : 0L;
            // Decimal and money values are written to SQLite as doubles, so only about 15 to 17
            // significant digits survive a round trip, while SQL Server stores decimals exactly up
            // to 38 digits.
            case decimal d: return (double)d;
            case DateTime dt: return t != null && t.K == TK.Date ? dt.ToString(Functions.DateFormat, Inv) : dt.ToString(Functions.DtFormat, Inv);
            case Guid g: return g.ToString().ToUpperInvariant();
            case int or short or byte or long: return Convert.ToInt64(v);
            case float f: return (double)f;
            default: return v;
        }
    }

    public static object FromDb(object v, SqlType t)
    {
        if (v is null || v is DBNull) return null;
        switch (t.K)
        {
            case TK.Null: case TK.Int: case TK.BigInt: case TK.SmallInt: case TK.TinyInt:
                return v switch { long l => l, double d => (long)d, string s => long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var r) ? r
                    : throw new SqlError(245, $"Conversion failed when converting the nvarchar value '{s}' to data type int."), bool b => b ? 1L : 0L, _ => Convert.ToInt64(v, Inv) };
            case TK.Bit: return v switch { long l => l != 0, double d => d != 0, string s => s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase), _ => Convert.ToBoolean(v, Inv) };
            case TK.Decimal: case TK.Money:
            {
                var d = v switch { long l => l, double x => (decimal)x, string s => decimal.Parse(s, NumberStyles.Float, Inv), _ => Convert.ToDecimal(v, Inv) };
                return Functions.RoundTo(d, t.K == TK.Money ? 4 : t.S);
            }
            case TK.Float: case TK.Real: return v is string s2 ? double.Parse(s2, Inv) : Convert.ToDouble(v, Inv);
            case TK.Date: return Functions.ParseDate(v).Date;
            case TK.DateTime: case TK.DateTime2: case TK.SmallDateTime: return Functions.ParseDate(v);
            case TK.Guid: return v is byte[] gb ? new Guid(gb) : Guid.Parse(Convert.ToString(v, Inv));
            case TK.Binary: case TK.VarBinary: return v is byte[] ? v : Encoding.Unicode.GetBytes(Convert.ToString(v, Inv));
            default: return v switch { string s => s, double d => d.ToString("R", Inv), byte[] b => Encoding.Unicode.GetString(b), _ => Convert.ToString(v, Inv) };
        }
    }

    // ------------------------------------------------------------------ batches and RPC
    public static void RunBatch(Session s, string sql, Results o)
    {
        List<Stmt> stmts;
        try { stmts = new Parser(sql).ParseBatch(); }
        catch (SqlError e) { o.Error(e, 1); o.Done(0, 0, false, true); return; }
        try { foreach (var st in stmts) Exec(s, st, o); }
        catch (BatchAbort) { }
    }

    public static void RunRpc(Session s, byte[] data, Results o)
    {
        var r = new PayloadReader(data);
        r.AllHeaders();
        int nameLen = r.U16(); string proc = null; int procId = 0;
        if (nameLen == 0xFFFF) procId = r.U16(); else proc = r.UniStr(nameLen);
        r.U16();
        var ps = new List<(string name, SqlType type, object value)>();
        while (!r.End)
        {
            if (data[r.Pos] == 0x80 || data[r.Pos] == 0xFF) break;   // batch separator: only one RPC handled
            string name = r.BVarChar(); r.U8();
            var (type, value) = r.TypeAndValue();
            ps.Add((name, type, value));
        }
        string pname = proc?.Split('.').Last().Trim('[', ']').ToLowerInvariant();
        // Only sp_executesql, by name or by procedure id 10, and sp_reset_connection are
        // recognised. Every other procedure, including system ones such as sp_prepare or
        // sp_execute, ends in error 2812 here, where SQL Server would run it.
        if (procId == 10 || pname == "sp_executesql")
        {
            string stmt = ps.Count > 0 ? ps[0].value as string : null;
            string decl = ps.Count > 1 ? ps[1].value as string : null;
            s.Vars.Clear();
            try
            {
                var declared = Parser.ParseParamDecls(decl);
                int pos = 2;
                foreach (var (dn, dt) in declared)
                {
                    var supplied = ps.Skip(2).FirstOrDefault(p => p.name.Equals(dn, StringComparison.OrdinalIgnoreCase));
                    if (supplied.name == null && pos < ps.Count && string.IsNullOrEmpty(ps[pos].name)) supplied = ps[pos];
                    pos++;
                    if (supplied.type == null)
                        throw new SqlError(8178, $"The parameterized query '({decl}){stmt}' expects the parameter '{dn}', which was not supplied.");
                    s.Vars[dn] = new Variable { Type = dt, Value = Coerce(supplied.value, dt) };
                }
            }
            catch (SqlError e) { o.Error(e); o.Done(0, 0, false, true); return; }
            if (stmt != null) RunBatch(s, stmt, o);
            s.Vars.Clear();
            return;
        }
        if (pname == "sp_reset_connection") { s.Reset(); return; }
        o.Error(new SqlError(2812, $"Could not find stored procedure '{proc ?? ("#" + procId)}'."));
        o.Done(0, 0, false, true);
    }

    /// <summary>Brings an RPC value to the declared parameter type (the client rounds decimals to the declared scale).</summary>
    static object Coerce(object v, SqlType t)
    {
        if (v == null) return null;
        if (t.K == TK.Decimal && v is decimal d) return Functions.RoundTo(d, t.S);
        if (t.IsString && v is string s && t.Len >= 0 && s.Length > t.Len) return s.Substring(0, t.Len);
        return v;
    }

    static bool IsBatchAbort(SqlError e) => e.Number is 208 or 207 or 209 or 4104 or 102 or 137 or 245 or 241 or 8114 or 195 or 174 or 911 or 1222 or 8178 or 2812 or 924;

    // ------------------------------------------------------------------ statements
    static void Exec(Session s, Stmt st, Results o)
    {
        switch (st)
        {
            case BlockStmt b: foreach (var x in b.Body) Exec(s, x, o); return;
            case IfStmt i:
            {
                bool cond;
                try { cond = Condition(s, i.Cond); }
                catch (Exception e) { Fail(s, Map(e, null), st, o, 0); return; }
                if (cond) Exec(s, i.Then, o); else if (i.Else != null) Exec(s, i.Else, o);
                return;
            }
            case WhileStmt w:
            {
                // The stub stops a WHILE loop silently after one million iterations, even if the
                // condition still holds and no error is raised. SQL Server places no such cap on a
                // loop.
                for (int n = 0; n < 1_000_000; n++)
                {
                    bool cond;
                    try { cond = Condition(s, w.Cond); } catch (Exception e) { Fail(s, Map(e, null), st, o, 0); return; }
                    if (!cond) return;
                    Exec(s, w.Body, o);
                }
                return;
            }
        }
        bool sp = s.InTran && st is not TranStmt;
        SqliteConnection conn = null;
        Ctx ctx = new() { Db = s.CurrentDb };
        try
        {
            if (sp) { conn = s.Conn(s.CurrentDb); Catalog.Exec(conn, "SAVEPOINT ss_stmt"); }
            Simple(s, st, o, ctx);
            if (sp) Catalog.Exec(conn, "RELEASE ss_stmt");
            s.LastError = 0;
        }
        catch (Exception e) when (e is not BatchAbort and not IOException and not ObjectDisposedException)
        {
            if (sp) { try { Catalog.Exec(conn, "ROLLBACK TO ss_stmt"); Catalog.Exec(conn, "RELEASE ss_stmt"); } catch (SqliteException) { } Catalog.Invalidate(); }
            if (e is not (SqlError or SqliteException or InvalidOperationException or FormatException or OverflowException))
                Console.Error.WriteLine($"[spid {s.Spid}] {e}");
            Fail(s, Map(e, ctx), st, o, ctx.CurCmd);
        }
    }

    static void Fail(Session s, SqlError err, Stmt st, Results o, int curcmd)
    {
        s.LastError = err.Number;
        o.Error(err, st.Line);
        o.Done(curcmd, 0, false, true);
        if (IsBatchAbort(err) || err.Class >= 20) throw new BatchAbort();
    }

    static bool Condition(Session s, Expr cond)
    {
        var tr = new Translator(s);
        var (sql, _) = tr.Ex(cond, new Scope(null));
        return Convert.ToInt64(Scalar(tr, "SELECT CASE WHEN " + sql + " THEN 1 ELSE 0 END")) == 1;
    }

    static object Scalar(Translator tr, string sql)
    {
        using var cmd = Command(tr, sql);
        return cmd.ExecuteScalar();
    }

    static SqliteCommand Command(Translator tr, string sql)
    {
        var cmd = tr.Conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (n, v) in tr.Binds) cmd.Parameters.AddWithValue(n, v);
        return cmd;
    }

    static object Eval(Session s, Expr e, SqlType target)
    {
        var tr = new Translator(s);
        var (sql, t) = tr.Ex(e, new Scope(null));
        if (target != null) sql = tr.Conv(sql, t, target);
        return FromDb(Scalar(tr, "SELECT " + sql), target ?? t);
    }

    /// <summary>What a failing statement was doing, for SQL Server's error texts.</summary>
    sealed class Ctx { public string Db; public string Verb; public TableDef Table; public int CurCmd; public List<string> Cols; public Func<List<string>, string> KeyValues; }

    static void Simple(Session s, Stmt st, Results o, Ctx ctx)
    {
        switch (st)
        {
            case SelectStmt sel: Select(s, sel, o); return;
            case InsertStmt ins: ctx.CurCmd = 0xC3; Insert(s, ins, o, ctx); return;
            case UpdateStmt up: ctx.CurCmd = 0xC5; Update(s, up, o, ctx); return;
            case DeleteStmt del: ctx.CurCmd = 0xC4; Delete(s, del, o, ctx); return;
            case DeclareStmt d:
                foreach (var (name, type, init) in d.Vars)
                {
                    if (s.Vars.ContainsKey(name)) throw new SqlError(134, $"The variable name '{name}' has already been declared. Variable names must be unique within a query batch or stored procedure.", 15);
                    s.Vars[name] = new Variable { Type = type, Value = init == null ? null : Eval(s, init, type) };
                }
                return;
            case SetVarStmt sv:
            {
                if (!s.Vars.TryGetValue(sv.Name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{sv.Name}\".", 15, 2);
                Expr e = sv.Op == "=" ? sv.E : new Binary { Op = sv.Op.Substring(0, 1), L = new VarRef { Name = sv.Name }, R = sv.E };
                v.Value = Eval(s, e, v.Type);
                return;
            }
            case TranStmt t:
                if (t.Action == "BEGIN") s.BeginTran(o); else s.EndTran(t.Action == "COMMIT", o);
                o.Done(0, 0, false);
                return;
            case CreateTableStmt ct: Ddl.CreateTable(s, ct); o.Done(0, 0, false); return;
            case AlterTableStmt at: Ddl.AlterTable(s, at); o.Done(0, 0, false); return;
            case CreateIndexStmt ci: Ddl.CreateIndex(s, ci); o.Done(0, 0, false); return;
            case DropStmt dr: Ddl.Drop(s, dr); o.Done(0, 0, false); return;
            case NoopStmt: return;
            case RawStmt raw:
                if (Catalog.Run(s, raw, o)) return;
                throw new SqlError(102, $"Incorrect syntax near '{raw.Toks[0].Text}'.", 15);
        }
        throw new SqlError(102, "Unsupported statement.", 15);
    }

    static void Select(Session s, SelectStmt sel, Results o)
    {
        var tr = new Translator(s);
        if (sel.First.Items.Any(i => i.AssignVar != null))
        {
            if (sel.First.Items.Any(i => i.AssignVar == null) || sel.Rest.Count > 0)
                throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
            var targets = sel.First.Items.Select(i => s.Vars.TryGetValue(i.AssignVar, out var v) ? v : throw new SqlError(137, $"Must declare the scalar variable \"{i.AssignVar}\".", 15, 2)).ToList();
            var copy = new SelectStmt { First = sel.First, OrderBy = sel.OrderBy, Offset = sel.Offset, Fetch = sel.Fetch };
            var items = sel.First.Items;
            sel.First.Items = items.Select(i => new SelectItem { E = i.E }).ToList();
            Translated t;
            try { t = tr.Select(copy, null, targets.Select(v => v.Type).ToList()); } finally { sel.First.Items = items; }
            using var cmd = Command(tr, t.Sql);
            using var rd = cmd.ExecuteReader();
            long n = 0;
            while (rd.Read()) { n++; for (int i = 0; i < targets.Count; i++) targets[i].Value = FromDb(rd.GetValue(i), targets[i].Type); }
            s.RowCount = n;
            return;
        }
        var res = tr.Select(sel, null);
        long rows = Stream(tr, res, o);
        s.RowCount = rows;
        o.Done(0xC1, rows, true);
    }

    /// <summary>Runs a query and writes its COLMETADATA and ROW tokens; returns the row count (rows affected for DML with RETURNING via out).</summary>
    static long Stream(Translator tr, Translated q, Results o) => Stream(tr, q.Sql, q.Cols, o, out _);

    static long Stream(Translator tr, string sql, List<(string name, SqlType type)> cols, Results o, out int affected)
    {
        using var cmd = Command(tr, sql);
        using var rd = cmd.ExecuteReader();
        var metaCols = cols.Select(c => (c.name, c.type)).ToList();
        long n = 0; var row = new object[cols.Count];
        o.W.ColMetadata(metaCols);   // metadata goes out even for an empty result
        while (rd.Read())
        {
            for (int i = 0; i < cols.Count; i++) row[i] = FromDb(rd.GetValue(i), cols[i].type);
            o.Row(metaCols, row); n++;
        }
        rd.Close();
        affected = rd.RecordsAffected;
        return n;
    }

    static int NonQuery(Translator tr, string sql)
    {
        using var cmd = Command(tr, sql);
        return cmd.ExecuteNonQuery();
    }

    // ------------------------------------------------------------------ INSERT / UPDATE / DELETE
    static List<(string name, SqlType type)> Returning(Translator tr, TableDef td, List<SelectItem> output, string pseudo, StringBuilder sql)
    {
        var sc = Translator.TableScope(td, pseudo, true);
        var cols = new List<(string, SqlType)>(); var items = new List<string>();
        foreach (var it in output)
        {
            if (it.E is StarExpr star)
            {
                if (star.Qualifier != null && !star.Qualifier.Equals(pseudo, StringComparison.OrdinalIgnoreCase))
                    throw new SqlError(4104, $"The multi-part identifier \"{star.Qualifier}\" could not be bound.");
                foreach (var c in td.Columns) { items.Add(Translator.Q(c.Name)); cols.Add((c.Name, TableDef.TypeOf(c))); }
                continue;
            }
            var (x, t) = tr.Ex(it.E, sc);
            items.Add(x); cols.Add((it.Alias ?? (it.E is ColRef cr ? cr.Name : ""), t));
        }
        sql.Append(" RETURNING ").Append(string.Join(", ", items));
        return cols;
    }

    static void Insert(Session s, InsertStmt st, Results o, Ctx ctx)
    {
        var tr = new Translator(s);
        var td = tr.Table(st.Table);
        ctx.Verb = "INSERT"; ctx.Table = td;
        var cols = st.Columns ?? td.Columns.Where(c => !c.Identity).Select(c => c.Name).ToList();
        var defs = new List<ColumnDef>();
        foreach (var c in cols)
        {
            var cd = td.Col(c) ?? throw new SqlError(207, $"Invalid column name '{c}'.");
            if (defs.Contains(cd)) throw new SqlError(264, $"The column name '{cd.Name}' is specified more than once in the SET clause or column list of an INSERT. A column cannot be assigned more than one value in the same clause.");
            if (cd.Identity && !td.Name.Equals(s.IdentityInsert, StringComparison.OrdinalIgnoreCase))
                throw new SqlError(544, $"Cannot insert explicit value for identity column in table '{td.Name}' when IDENTITY_INSERT is set to OFF.");
            defs.Add(cd);
        }
        ctx.Cols = defs.Select(d => d.Name).ToList();
        var types = defs.Select(TableDef.TypeOf).ToList();
        var sql = new StringBuilder("INSERT INTO " + Translator.Q(td.Name));
        if (st.DefaultValues) sql.Append(" DEFAULT VALUES");
        else
        {
            sql.Append(" (").Append(string.Join(", ", defs.Select(d => Translator.Q(d.Name)))).Append(')');
            if (st.Rows != null)
            {
                var rowSql = new List<string>();
                var firstRow = new List<string>();
                foreach (var row in st.Rows)
                {
                    if (row.Count != defs.Count)
                        throw row.Count > defs.Count
                            ? new SqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.", 15)
                            : new SqlError(109, "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.", 15);
                    var vals = new List<string>();
                    for (int i = 0; i < row.Count; i++)
                    {
                        if (row[i] is FuncCall { Name: "__DEFAULT" }) { vals.Add(Ddl.DefaultSql(tr, td, defs[i])); continue; }
                        var (x, t) = tr.Ex(row[i], new Scope(null));
                        vals.Add(tr.Conv(x, t, types[i], td.Name, defs[i].Name));
                    }
                    if (firstRow.Count == 0) firstRow = vals;
                    rowSql.Add("(" + string.Join(", ", vals) + ")");
                }
                sql.Append(" VALUES ").Append(string.Join(", ", rowSql));
                ctx.KeyValues = keyCols => st.Rows.Count != 1 ? null : string.Join(", ", keyCols.Select(k =>
                {
                    int i = defs.FindIndex(d => d.Name.Equals(k, StringComparison.OrdinalIgnoreCase));
                    if (i < 0) return "";
                    var v = Scalar(tr, "SELECT " + firstRow[i]);
                    return v is double dv ? ((decimal)dv).ToString(Inv) : Convert.ToString(v, Inv);
                }));
            }
            else sql.Append(' ').Append(tr.Select(st.Source, null, types, td, defs.Select(d => d.Name).ToList()).Sql);
        }
        var ident = td.Identity;
        bool explicitId = defs.Any(d => d.Identity);
        if (ident != null && ident.Incr != 1 && !explicitId)
        {
            if ((st.Rows?.Count ?? 1) != 1 || st.Source != null) throw new SqlError(102, "The stand-in inserts one row at a time into tables whose IDENTITY increment is not 1.", 15);
            // AUTOINCREMENT hands out seq + 1; SQL Server hands out last + increment (or the seed for the first row).
            NonQuery(tr, $"INSERT OR IGNORE INTO sqlite_sequence(name, seq) SELECT {Translator.Str(td.Name)}, {ident.Seed - ident.Incr} WHERE NOT EXISTS (SELECT 1 FROM sqlite_sequence WHERE name = {Translator.Str(td.Name)})");
            NonQuery(tr, $"UPDATE sqlite_sequence SET seq = seq + {ident.Incr - 1} WHERE name = {Translator.Str(td.Name)}");
        }
        long count;
        if (st.Output != null)
        {
            var outCols = Returning(tr, td, st.Output, "INSERTED", sql);
            Stream(tr, sql.ToString(), outCols, o, out int affected);
            count = affected;
        }
        else count = NonQuery(tr, sql.ToString());
        if (td.Identity != null && count > 0)
        {
            var id = Convert.ToInt64(Scalar(tr, "SELECT last_insert_rowid()"));
            s.ScopeIdentity = s.LastIdentity = id;
        }
        s.RowCount = count;
        o.Done(0xC3, count, true);
    }

    static void Update(Session s, UpdateStmt st, Results o, Ctx ctx)
    {
        var tr = new Translator(s);
        if (st.From != null) throw new SqlError(102, "UPDATE ... FROM is not supported by the stand-in.", 15);
        var td = tr.Table(st.Table);
        ctx.Verb = "UPDATE"; ctx.Table = td;
        var sc = Translator.TableScope(td, null, false);
        var sets = new List<string>();
        ctx.Cols = new List<string>();
        foreach (var (col, op, e) in st.Sets)
        {
            var cd = td.Col(col) ?? throw new SqlError(207, $"Invalid column name '{col}'.");
            if (cd.Identity) throw new SqlError(8102, $"Cannot update identity column '{cd.Name}'.");
            ctx.Cols.Add(cd.Name);
            string v;
            if (e is FuncCall { Name: "__DEFAULT" }) v = Ddl.DefaultSql(tr, td, cd);
            else
            {
                Expr ex = op == "=" ? e : new Binary { Op = op.Substring(0, 1), L = new ColRef { Parts = new List<string> { cd.Name } }, R = e };
                var (x, t) = tr.Ex(ex, sc);
                v = tr.Conv(x, t, TableDef.TypeOf(cd), td.Name, cd.Name);
            }
            sets.Add(Translator.Q(cd.Name) + " = " + v);
        }
        var sql = new StringBuilder("UPDATE " + Translator.Q(td.Name) + " SET " + string.Join(", ", sets));
        string where = st.Where != null ? tr.Ex(st.Where, sc).sql : null;
        if (st.Top != null) where = $"rowid IN (SELECT rowid FROM {Translator.Q(td.Name)}{(where != null ? " WHERE " + where : "")} LIMIT {tr.Ex(st.Top, null).sql})";
        if (where != null) sql.Append(" WHERE ").Append(where);
        long count;
        if (st.Output != null)
        {
            if (st.Output.Any(i => i.E is ColRef c && "DELETED".Equals(c.Qualifier, StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(102, "OUTPUT DELETED in UPDATE is not supported by the stand-in.", 15);
            var outCols = Returning(tr, td, st.Output, "INSERTED", sql);
            Stream(tr, sql.ToString(), outCols, o, out int affected); count = affected;
        }
        else count = NonQuery(tr, sql.ToString());
        s.RowCount = count;
        o.Done(0xC5, count, true);
    }

    static void Delete(Session s, DeleteStmt st, Results o, Ctx ctx)
    {
        var tr = new Translator(s);
        if (st.From != null) throw new SqlError(102, "DELETE ... FROM ... JOIN is not supported by the stand-in.", 15);
        var td = tr.Table(st.Table);
        ctx.Verb = "DELETE"; ctx.Table = td;
        var sc = Translator.TableScope(td, null, false);
        var sql = new StringBuilder("DELETE FROM " + Translator.Q(td.Name));
        string where = st.Where != null ? tr.Ex(st.Where, sc).sql : null;
        if (st.Top != null) where = $"rowid IN (SELECT rowid FROM {Translator.Q(td.Name)}{(where != null ? " WHERE " + where : "")} LIMIT {tr.Ex(st.Top, null).sql})";
        if (where != null) sql.Append(" WHERE ").Append(where);
        long count;
        if (st.Output != null)
        {
            var outCols = Returning(tr, td, st.Output, "DELETED", sql);
            Stream(tr, sql.ToString(), outCols, o, out int affected); count = affected;
        }
        else count = NonQuery(tr, sql.ToString());
        s.RowCount = count;
        o.Done(0xC4, count, true);
    }

    // ------------------------------------------------------------------ errors
    static readonly Regex FnErr = new("\u00a7(\\d+)\u00a7(.*?)\u00a7", RegexOptions.Singleline);

    public static SqlError Map(Exception e, object context)
    {
        if (e is SqlError se) return se;
        var ctx = context as Ctx;
        string msg = e.Message;
        var m = FnErr.Match(msg);
        if (m.Success) { int n = int.Parse(m.Groups[1].Value); return new SqlError(n, m.Groups[2].Value, 16, 1); }
        // Every FormatException or OverflowException becomes error 8114 with a fixed "nvarchar to
        // numeric" text. SQL Server's conversion errors name the actual source and target types
        // and may use other error numbers.
        if (e is FormatException || e is OverflowException) return new SqlError(8114, "Error converting data type nvarchar to numeric.");
        if (e is not SqliteException sq) return new SqlError(50000, msg);
        string db = ctx?.Db ?? "";
        string verb = ctx?.Verb ?? "INSERT";
        var td = ctx?.Table;
        Match x;
        if ((x = Regex.Match(msg, "no such table: (?:\\w+\\.)?(\\S+?)'?\\.?$")).Success) return new SqlError(208, $"Invalid object name '{x.Groups[1].Value.Trim('\'', '.')}'.");
        if ((x = Regex.Match(msg, "no such column: (\\S+)")).Success) return new SqlError(207, $"Invalid column name '{x.Groups[1].Value.Trim('\'', '.').Split('.').Last()}'.");
        if ((x = Regex.Match(msg, "NOT NULL constraint failed: (\\w+)\\.(\\w+)")).Success)
            return new SqlError(515, $"Cannot insert the value NULL into column '{x.Groups[2].Value}', table '{db}.dbo.{x.Groups[1].Value}'; column does not allow nulls. {verb} fails.", 16, 2);
        if ((x = Regex.Match(msg, "UNIQUE constraint failed: ([\\w\\.\\s,]+)")).Success)
        {
            var cols = x.Groups[1].Value.Split(',').Select(c => c.Trim().Split('.').Last()).ToList();
            string table = x.Groups[1].Value.Split(',')[0].Trim().Split('.')[0];
            var k = td?.Constraints.FirstOrDefault(c => c.Kind is "PK" or "UQ" or "UX" && c.Cols.Count == cols.Count && c.Cols.All(cc => cols.Contains(cc, StringComparer.OrdinalIgnoreCase)));
            string vals = null;
            try { vals = ctx?.KeyValues?.Invoke(cols); } catch { }
            string dup = vals != null ? $" The duplicate key value is ({vals})." : "";
            if (k?.Kind == "UX")
                return new SqlError(2601, $"Cannot insert duplicate key row in object 'dbo.{table}' with unique index '{k.Name}'.{dup}", 14, 1);
            string kind = k?.Kind == "UQ" ? "UNIQUE KEY" : "PRIMARY KEY";
            // When no PRIMARY KEY or UNIQUE constraint matches SQLite's column list, the message
            // names a constraint built as "PK_" plus the table name, which may not exist. SQL
            // Server always reports the real constraint name.
            return new SqlError(2627, $"Violation of {kind} constraint '{k?.Name ?? "PK_" + table}'. Cannot insert duplicate key in object 'dbo.{table}'.{dup}", 14, 1);
        }
        if (msg.Contains("FOREIGN KEY constraint failed"))
        {
            if (verb == "DELETE" && td != null)
            {
                var (child, fk) = Ddl.ReferencesTo(db, td);
                return new SqlError(547, $"The DELETE statement conflicted with the REFERENCE constraint \"{fk?.Name}\". The conflict occurred in database \"{db}\", table \"dbo.{child}\", column '{fk?.Cols.FirstOrDefault()}'.", 16, 0);
            }
            // SQLite's message does not say which foreign key failed. The constraint named here is
            // guessed as the first FK on the columns the statement touched, or else the table's
            // first FK. SQL Server names the constraint that was actually violated.
            var fk2 = td?.Constraints.FirstOrDefault(c => c.Kind == "FK" && (ctx.Cols == null || c.Cols.Any(cc => ctx.Cols.Contains(cc, StringComparer.OrdinalIgnoreCase))))
                      ?? td?.Constraints.FirstOrDefault(c => c.Kind == "FK");
            if (verb == "UPDATE" && fk2 == null && td != null)
            {
                var (child, fk) = Ddl.ReferencesTo(db, td);
                return new SqlError(547, $"The UPDATE statement conflicted with the REFERENCE constraint \"{fk?.Name}\". The conflict occurred in database \"{db}\", table \"dbo.{child}\", column '{fk?.Cols.FirstOrDefault()}'.", 16, 0);
            }
            return new SqlError(547, $"The {verb} statement conflicted with the FOREIGN KEY constraint \"{fk2?.Name}\". The conflict occurred in database \"{db}\", table \"dbo.{fk2?.RefTable}\", column '{fk2?.RefCols.FirstOrDefault()}'.", 16, 0);
        }
        if ((x = Regex.Match(msg, "CHECK constraint failed: (\\w+)")).Success)
        {
            var k = td?.Constraints.FirstOrDefault(c => c.Kind == "CK" && x.Groups[1].Value.Equals(c.Name, StringComparison.OrdinalIgnoreCase));
            return new SqlError(547, $"The {verb} statement conflicted with the CHECK constraint \"{k?.Name ?? x.Groups[1].Value}\". The conflict occurred in database \"{db}\", table \"dbo.{td?.Name}\".", 16, 0);
        }
        if (sq.SqliteErrorCode == 5 || sq.SqliteErrorCode == 6) return new SqlError(1222, "Lock request time out period exceeded.");
        if (msg.Contains("syntax error")) return new SqlError(102, "Incorrect syntax (the stand-in could not run this statement: " + msg + ").", 15);
        return new SqlError(50000, msg);
    }
}
