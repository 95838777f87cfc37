// SQL Server stand-in (SQL Server can't run on these machines): this file runs the table DDL.
// CREATE TABLE (IDENTITY, PRIMARY KEY, UNIQUE, DEFAULT, FOREIGN KEY, CHECK with SQL Server's constraint names),
// ALTER TABLE ADD/DROP/ALTER COLUMN and ADD/DROP CONSTRAINT (by rebuilding the SQLite table), CREATE INDEX, DROP.
// The T-SQL definition of each table is kept in the database file, so column types survive backup/restore.
using System.Security.Cryptography;
using System.Text;

namespace SqlServerStandIn;

static class Ddl
{
    /// <summary>
    /// Generated constraint names end in the first 16 hex digits of a SHA-256 of the table name
    /// (plus the column and kind), so creating the same table again yields the same names; SQL
    /// Server's generated suffix changes each time the table is created.
    /// </summary>
    static string Hex(string seed) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(seed))).Substring(0, 16);
    static string Cut(string s, int n) => s.Length <= n ? s : s.Substring(0, n);

    static string AutoName(string kind, string table, string col) => kind switch
    {
        "PK" => $"PK__{Cut(table, 8)}__{Hex(table + "PK")}",
        "UQ" => $"UQ__{Cut(table, 8)}__{Hex(table + "UQ" + col)}",
        "FK" => $"FK__{Cut(table, 9)}__{Cut(col ?? "", 5)}__{Hex(table + "FK" + col)}",
        "CK" => $"CK__{Cut(table, 9)}__{Cut(col ?? "", 5)}__{Hex(table + "CK" + col)}",
        _ => $"DF__{Cut(table, 9)}__{Cut(col ?? "", 5)}__{Hex(table + "DF" + col)}"
    };

    public static (string child, ConstraintDef fk) ReferencesTo(string db, TableDef td)
    {
        var tables = Catalog.Cached(db);
        if (tables == null) return (null, null);
        foreach (var t in tables.Values)
            foreach (var k in t.Constraints)
                if (k.Kind == "FK" && k.RefTable.Equals(td.Name, StringComparison.OrdinalIgnoreCase)) return (t.Name, k);
        return (null, null);
    }

    public static string DefaultSql(Translator tr, TableDef td, ColumnDef c)
    {
        if (c.Default == null) return "NULL";
        var e = new Parser(c.Default).Expression();
        var (x, t) = tr.Ex(e, new Scope(null));
        return tr.Conv(x, t, TableDef.TypeOf(c), td.Name, c.Name);
    }

    static void Normalise(Translator tr, TableDef td)
    {
        if (td.Constraints.Count(k => k.Kind == "PK") > 1)
            throw new SqlError(8110, $"Cannot add multiple PRIMARY KEY constraints to table '{td.Name}'.");
        foreach (var c in td.Columns)
        {
            TableDef.TypeOf(c);
            if (c.Default != null && c.DefaultName == null) c.DefaultName = AutoName("DF", td.Name, c.Name);
        }
        if (td.Columns.GroupBy(c => c.Name, StringComparer.OrdinalIgnoreCase).FirstOrDefault(g => g.Count() > 1) is { } dup)
            throw new SqlError(2705, $"Column names in each table must be unique. Column name '{dup.Key}' in table '{td.Name}' is specified more than once.");
        foreach (var k in td.Constraints)
        {
            k.Name ??= AutoName(k.Kind, td.Name, k.Cols.FirstOrDefault());
            foreach (var col in k.Cols)
                if (td.Col(col) == null) throw new SqlError(1911, $"Column name '{col}' does not exist in the target table or view.");
            if (k.Kind == "PK") foreach (var col in k.Cols) td.Col(col).Nullable = false;
            if (k.Kind == "FK")
            {
                TableDef rt = k.RefTable.Equals(td.Name, StringComparison.OrdinalIgnoreCase) ? td
                    : tr.Tables.TryGetValue(k.RefTable, out var r) ? r : throw new SqlError(1767, $"Foreign key '{k.Name}' references invalid table '{k.RefTable}'.");
                k.RefTable = rt.Name;
                if (k.RefCols.Count == 0) k.RefCols = rt.Pk?.Cols.ToList() ?? throw new SqlError(1773, $"Foreign key '{k.Name}' has implicit reference to object '{rt.Name}' which does not have a primary key defined on it.");
                if (k.RefCols.Count != k.Cols.Count) throw new SqlError(8139, $"Number of referencing columns in foreign key differs from number of referenced columns, table '{td.Name}'.");
            }
        }
    }

    static string Affinity(SqlType t) => t.IsInteger ? "INTEGER" : t.IsNumeric ? "REAL" : t.IsBinary ? "BLOB" : "TEXT";

    /// <summary>SQLite CREATE TABLE (and its indexes) for a T-SQL table definition.</summary>
    static List<string> CreateSql(Translator tr, TableDef td, string sqliteName)
    {
        var pk = td.Pk;
        var ident = td.Identity;
        bool inlinePk = ident != null && pk != null && pk.Cols.Count == 1 && pk.Cols[0].Equals(ident.Name, StringComparison.OrdinalIgnoreCase);
        var parts = new List<string>();
        foreach (var c in td.Columns)
        {
            var t = TableDef.TypeOf(c);
            var sb = new StringBuilder(Translator.Q(c.Name) + " ");
            if (c == ident && inlinePk) sb.Append("INTEGER PRIMARY KEY AUTOINCREMENT");
            else
            {
                sb.Append(Affinity(t));
                if (t.IsString || t.K == TK.Guid) sb.Append(" COLLATE CI");
                if (!c.Nullable) sb.Append(" NOT NULL");
                if (c.Default != null) sb.Append(" DEFAULT (").Append(DefaultSql(tr, td, c)).Append(')');
            }
            parts.Add(sb.ToString());
        }
        string Cols(IEnumerable<string> cs) => string.Join(", ", cs.Select(Translator.Q));
        foreach (var k in td.Constraints)
        {
            switch (k.Kind)
            {
                case "PK": if (!inlinePk) parts.Add($"CONSTRAINT {Translator.Q(k.Name)} PRIMARY KEY ({Cols(k.Cols)})"); break;
                case "UQ": parts.Add($"CONSTRAINT {Translator.Q(k.Name)} UNIQUE ({Cols(k.Cols)})"); break;
                case "FK":
                    parts.Add($"CONSTRAINT {Translator.Q(k.Name)} FOREIGN KEY ({Cols(k.Cols)}) REFERENCES {Translator.Q(k.RefTable)} ({Cols(k.RefCols)})"
                        + (k.OnDelete is { } od && od != "NO ACTION" ? " ON DELETE " + od : "") + (k.OnUpdate is { } ou && ou != "NO ACTION" ? " ON UPDATE " + ou : ""));
                    break;
                case "CK":
                {
                    var sc = Translator.TableScope(td, null, true);
                    var (x, _) = tr.Ex(new Parser(k.Check).Expression(), sc);
                    parts.Add($"CONSTRAINT {Translator.Q(k.Name)} CHECK ({x})");
                    break;
                }
            }
        }
        var list = new List<string> { $"CREATE TABLE {Translator.Q(sqliteName)} ({string.Join(", ", parts)})" };
        foreach (var k in td.Constraints.Where(k => k.Kind is "IX" or "UX"))
            list.Add($"CREATE {(k.Kind == "UX" ? "UNIQUE " : "")}INDEX {Translator.Q(td.Name + "$" + k.Name)} ON {Translator.Q(sqliteName)} ({Cols(k.Cols)})");
        return list;
    }

    public static void CreateTable(Session s, CreateTableStmt st)
    {
        var tr = new Translator(s);
        string name = st.Table[^1];
        if (name.StartsWith("#")) throw new SqlError(102, "Temporary tables are not supported by the stand-in.", 15);
        if (tr.Tables.ContainsKey(name)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        var td = new TableDef { Name = name, Columns = st.Columns, Constraints = st.Constraints, Created = DateTime.Now, ObjectId = Catalog.NewObjectId(tr.Conn) };
        if (td.Columns.Count(c => c.Identity) > 1) throw new SqlError(2744, $"Multiple identity columns specified for table '{name}'. Only one identity column per table is allowed.");
        Normalise(tr, td);
        foreach (var sql in CreateSql(tr, td, name)) Catalog.Exec(tr.Conn, sql);
        var id = td.Identity;
        if (id != null && (id.Seed != 1 || id.Incr != 1))
            Catalog.Exec(tr.Conn, "INSERT INTO sqlite_sequence(name, seq) VALUES (@n, @v)", ("@n", name), ("@v", id.Seed - id.Incr));
        Catalog.SaveTable(tr.Conn, td);
    }

    public static void CreateIndex(Session s, CreateIndexStmt st)
    {
        var tr = new Translator(s);
        var td = tr.Table(st.Table);
        if (td.Constraints.Any(k => k.Name.Equals(st.Name, StringComparison.OrdinalIgnoreCase)))
            throw new SqlError(1913, $"The operation failed because an index or statistics with name '{st.Name}' already exists on table 'dbo.{td.Name}'.");
        foreach (var c in st.Cols) if (td.Col(c) == null) throw new SqlError(1911, $"Column name '{c}' does not exist in the target table or view.");
        var k = new ConstraintDef { Name = st.Name, Kind = st.Unique ? "UX" : "IX", Cols = st.Cols };
        try
        {
            Catalog.Exec(tr.Conn, $"CREATE {(st.Unique ? "UNIQUE " : "")}INDEX {Translator.Q(td.Name + "$" + st.Name)} ON {Translator.Q(td.Name)} ({string.Join(", ", st.Cols.Select(Translator.Q))})");
        }
        catch (Microsoft.Data.Sqlite.SqliteException e) when (e.Message.Contains("UNIQUE"))
        {
            throw new SqlError(1505, $"The CREATE UNIQUE INDEX statement terminated because a duplicate key was found for the object name 'dbo.{td.Name}' and the index name '{st.Name}'.");
        }
        td.Constraints.Add(k);
        Catalog.SaveTable(tr.Conn, td);
    }

    public static void Drop(Session s, DropStmt st)
    {
        var tr = new Translator(s);
        foreach (var n in st.Names)
        {
            if (st.What == "TABLE")
            {
                if (!tr.Tables.TryGetValue(n[^1], out var td))
                {
                    if (st.IfExists) continue;
                    throw new SqlError(3701, $"Cannot drop the table '{string.Join(".", n)}', because it does not exist or you do not have permission.", 11);
                }
                var refs = tr.Tables.Values.FirstOrDefault(t => t != td && t.Constraints.Any(k => k.Kind == "FK" && k.RefTable.Equals(td.Name, StringComparison.OrdinalIgnoreCase)));
                if (refs != null) throw new SqlError(3726, $"Could not drop object '{td.Name}' because it is referenced by a FOREIGN KEY constraint.");
                Catalog.Exec(tr.Conn, "DROP TABLE " + Translator.Q(td.Name));
                Catalog.DeleteTable(tr.Conn, td.Name);
            }
            else if (st.What == "INDEX")
            {
                string table = n.Count >= 2 ? n[^1] : null, index = n.Count >= 2 ? n[^2] : n[^1];
                var td = tr.Tables.Values.FirstOrDefault(t => (table == null || t.Name.Equals(table, StringComparison.OrdinalIgnoreCase)) && t.Constraints.Any(k => k.Kind is "IX" or "UX" && k.Name.Equals(index, StringComparison.OrdinalIgnoreCase)));
                if (td == null) { if (st.IfExists) continue; throw new SqlError(3701, $"Cannot drop the index '{string.Join(".", n)}', because it does not exist or you do not have permission.", 11); }
                var k = td.Constraints.First(k => k.Kind is "IX" or "UX" && k.Name.Equals(index, StringComparison.OrdinalIgnoreCase));
                Catalog.Exec(tr.Conn, "DROP INDEX " + Translator.Q(td.Name + "$" + k.Name));
                td.Constraints.Remove(k);
                Catalog.SaveTable(tr.Conn, td);
            }
            else if (!st.IfExists) throw new SqlError(3701, $"Cannot drop the {st.What.ToLowerInvariant()} '{string.Join(".", n)}', because it does not exist or you do not have permission.", 11);
        }
    }

    public static void AlterTable(Session s, AlterTableStmt st)
    {
        var tr = new Translator(s);
        var old = tr.Table(st.Table);
        var td = System.Text.Json.JsonSerializer.Deserialize<TableDef>(System.Text.Json.JsonSerializer.Serialize(old, Catalog.Json), Catalog.Json);
        switch (st.Action)
        {
            case "NOOP": return;
            case "ADD":
                foreach (var c in st.Columns)
                {
                    if (td.Col(c.Name) != null) throw new SqlError(2705, $"Column names in each table must be unique. Column name '{c.Name}' in table '{td.Name}' is specified more than once.");
                    if (!c.Nullable && c.Default == null && !c.Identity && RowCount(tr, td) > 0)
                        throw new SqlError(4901, $"ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified, or the column being added is an identity or timestamp column, or alternatively if none of the previous conditions are satisfied the table must be empty to allow addition of this column. Column '{c.Name}' cannot be added to non-empty table '{td.Name}' because it does not satisfy these conditions.");
                    td.Columns.Add(c);
                }
                foreach (var k in st.Constraints)
                {
                    if (k.Kind == "DF")
                    {
                        var c = td.Col(k.Cols[0]) ?? throw new SqlError(1911, $"Column name '{k.Cols[0]}' does not exist in the target table or view.");
                        if (c.Default != null) throw new SqlError(1781, "Column already has a DEFAULT bound to it.");
                        c.Default = k.Check; c.DefaultName = k.Name;
                    }
                    else td.Constraints.Add(k);
                }
                break;
            case "DROPCOLUMN":
                foreach (var n in st.Names)
                {
                    var c = td.Col(n) ?? throw new SqlError(4924, $"ALTER TABLE DROP COLUMN failed because column '{n}' does not exist in table '{td.Name}'.");
                    // A column's DEFAULT is kept on the column itself and not in Constraints, so
                    // this check does not see it. A column with a bound default is therefore
                    // dropped without complaint here, while SQL Server refuses with error 5074
                    // until the default constraint is dropped.
                    var dep = td.Constraints.FirstOrDefault(k => k.Cols.Contains(c.Name, StringComparer.OrdinalIgnoreCase));
                    if (dep != null) throw new SqlError(5074, $"The object '{dep.Name}' is dependent on column '{c.Name}'.");
                    td.Columns.Remove(c);
                }
                break;
            case "DROPCONSTRAINT":
                foreach (var n in st.Names)
                {
                    var k = td.Constraints.FirstOrDefault(x => x.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
                    var dc = td.Columns.FirstOrDefault(c => n.Equals(c.DefaultName, StringComparison.OrdinalIgnoreCase));
                    if (k != null) td.Constraints.Remove(k);
                    else if (dc != null) { dc.Default = null; dc.DefaultName = null; }
                    else throw new SqlError(3728, $"'{n}' is not a constraint.");
                }
                break;
            case "ALTERCOLUMN":
            {
                var nc = st.Columns[0];
                var c = td.Col(nc.Name) ?? throw new SqlError(4902, $"Cannot find the object \"{td.Name}\" because it does not exist or you do not have permissions.");
                c.Type = nc.Type; c.Nullable = nc.Nullable;
                break;
            }
        }
        Normalise(tr, td);
        Rebuild(s, tr, old, td);
    }

    static long RowCount(Translator tr, TableDef td)
    {
        using var cmd = tr.Conn.CreateCommand(); cmd.CommandText = "SELECT count(*) FROM " + Translator.Q(td.Name);
        return (long)cmd.ExecuteScalar();
    }

    /// <summary>Replaces the SQLite table with one built from the new definition, keeping rows and the identity counter.</summary>
    static void Rebuild(Session s, Translator tr, TableDef old, TableDef td)
    {
        var c = tr.Conn;
        bool inTran = s.InTran;
        if (!inTran) Catalog.Exec(c, "PRAGMA foreign_keys=OFF");
        else Catalog.Exec(c, "PRAGMA defer_foreign_keys=ON");
        try
        {
            Catalog.Exec(c, "SAVEPOINT ss_rebuild");
            try
            {
                object seq;
                using (var cmd = c.CreateCommand()) { cmd.CommandText = "SELECT seq FROM sqlite_sequence WHERE name = @n"; cmd.Parameters.AddWithValue("@n", old.Name); seq = cmd.ExecuteScalar(); }
                string tmp = "__ss_new_" + td.Name;
                foreach (var sql in CreateSql(tr, td, tmp)) if (sql.StartsWith("CREATE TABLE")) Catalog.Exec(c, sql);
                var common = td.Columns.Where(x => old.Col(x.Name) != null).ToList();
                string cols = string.Join(", ", common.Select(x => Translator.Q(x.Name)));
                string sel = string.Join(", ", common.Select(x =>
                {
                    var from = TableDef.TypeOf(old.Col(x.Name)); var to = TableDef.TypeOf(x);
                    return from.ToString() == to.ToString() ? Translator.Q(x.Name) : tr.Conv(Translator.Q(x.Name), from, to, td.Name, x.Name);
                }));
                if (common.Count > 0) Catalog.Exec(c, $"INSERT INTO {Translator.Q(tmp)} ({cols}) SELECT {sel} FROM {Translator.Q(old.Name)}");
                Catalog.Exec(c, "DROP TABLE " + Translator.Q(old.Name));
                Catalog.Exec(c, $"ALTER TABLE {Translator.Q(tmp)} RENAME TO {Translator.Q(td.Name)}");
                foreach (var sql in CreateSql(tr, td, td.Name)) if (!sql.StartsWith("CREATE TABLE")) Catalog.Exec(c, sql);
                if (seq != null) Catalog.Exec(c, "UPDATE sqlite_sequence SET seq = max(seq, @v) WHERE name = @n", ("@v", seq), ("@n", td.Name));
                // Inside an open transaction no check runs here. defer_foreign_keys makes SQLite
                // report any violation only when the outer transaction commits, whereas SQL Server
                // rejects the ALTER TABLE statement at once.
                if (!inTran)
                {
                    using var chk = c.CreateCommand(); chk.CommandText = "PRAGMA foreign_key_check(" + Translator.Q(td.Name) + ")";
                    using var r = chk.ExecuteReader();
                    if (r.Read())
                    {
                        var fk = td.Constraints.FirstOrDefault(k => k.Kind == "FK");
                        // The message names the table's first FOREIGN KEY, which need not be the
                        // one that failed; SQL Server names the violated constraint.
                        throw new SqlError(547, $"The ALTER TABLE statement conflicted with the FOREIGN KEY constraint \"{fk?.Name}\". The conflict occurred in database \"{tr.Db}\", table \"dbo.{fk?.RefTable}\", column '{fk?.RefCols.FirstOrDefault()}'.");
                    }
                }
                Catalog.Exec(c, "RELEASE ss_rebuild");
            }
            catch
            {
                Catalog.Exec(c, "ROLLBACK TO ss_rebuild"); Catalog.Exec(c, "RELEASE ss_rebuild");
                throw;
            }
            Catalog.SaveTable(c, td);
        }
        finally { if (!inTran) Catalog.Exec(c, "PRAGMA foreign_keys=ON"); }
    }
}
