// SQL Server stand-in (SQL Server can't run on these machines): this file maps T-SQL built-in functions
// (ISNULL, GETDATE, DATEADD, SUM, COUNT, DB_NAME, OBJECT_ID, SCOPE_IDENTITY, ...) to SQLite with their
// SQL Server result types, and builds the system views (sys.databases, sys.master_files) from the catalogue
// whenever a query reads them.
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed partial class Translator
{
    (string, SqlType) Func(FuncCall f, Scope sc)
    {
        var a = f.Args;
        (string sql, SqlType type) A(int i) => Ex(a[i], sc);
        void Need(int min, int max = -1)
        {
            if (a.Count < min || a.Count > (max < 0 ? min : max))
                throw new SqlError(174, $"The {f.Name.ToLowerInvariant()} function requires {min} argument(s).", 15);
        }
        string PartName(Expr e) => e switch { ColRef c => c.Name, Lit { Value: string str } => str, _ => throw new SqlError(155, "Invalid datepart.", 15) };
        switch (f.Name)
        {
            // ---- null handling and conditionals
            case "ISNULL":
            {
                Need(2); var x = A(0); var y = A(1);
                var t = x.type.K == TK.Null ? y.type : x.type;
                return ($"ifnull({x.sql}, {(y.type.K == t.K && (t.K != TK.Decimal || y.type.S <= t.S) ? y.sql : Conv(y.sql, y.type, t))})", t);
            }
            // ---- aggregates
            case "COUNT":
            {
                var t = SqlType.Int;
                if (f.Star) return ("count(*)", t);
                Need(1); var x = A(0);
                return ($"count({(f.Distinct ? "DISTINCT " : "")}{x.sql}{(f.Distinct && x.type.IsString ? " COLLATE CI" : "")})", t);
            }
            case "SUM":
            {
                Need(1); var x = A(0); string d = f.Distinct ? "DISTINCT " : "";
                if (x.type.K is TK.Decimal or TK.Money) return ($"dsum({d}{x.sql})", x.type.K == TK.Money ? x.type : SqlType.Dec(38, x.type.S));
                if (x.type.K is TK.Float or TK.Real) return ($"sum({d}{x.sql})", SqlType.Float);
                if (x.type.K == TK.BigInt) return ($"sum({d}{x.sql})", SqlType.BigInt);
                if (x.type.IsInteger) return ($"sum({d}{x.sql})", SqlType.Int);
                if (x.type.K == TK.Null) return ($"sum({x.sql})", SqlType.Int);
                throw new SqlError(8117, $"Operand data type {x.type} is invalid for sum operator.");
            }
            case "MIN": case "MAX":
            {
                Need(1); var x = A(0);
                return ($"{f.Name.ToLowerInvariant()}({(f.Distinct ? "DISTINCT " : "")}{x.sql}{(x.type.IsString ? " COLLATE CI" : "")})", x.type);
            }
            // ---- dates
            case "GETDATE": return ("getdate()", SqlType.DateTime);
            case "DATEADD":
            {
                Need(3); var n = A(1); var d = A(2);
                var t = d.type.IsDateLike ? d.type : SqlType.DateTime;
                string ds = d.type.IsDateLike ? d.sql : $"dt({d.sql})";
                return ($"dateadd({Str(PartName(a[0]))}, {n.sql}, {ds})", t);
            }
            // ---- server and metadata functions, computed by the stand-in from its catalogue and session
            case "SCOPE_IDENTITY": return (Bind(s.ScopeIdentity.HasValue ? (double)s.ScopeIdentity.Value : null), SqlType.Dec(38, 0));
            case "DB_NAME":
            {
                string name = a.Count == 0 ? Db : Catalog.FindById(Convert.ToInt32(Const(a[0]) ?? 0, CultureInfo.InvariantCulture))?.Name;
                return (Bind(name), SqlType.NVarChar(128));
            }
            case "DB_ID":
            {
                var d = a.Count == 0 ? Catalog.Find(Db) : Catalog.Find(Convert.ToString(Const(a[0])) ?? "");
                return (Bind(d == null ? null : (long)d.Id), SqlType.SmallInt);
            }
            case "OBJECT_ID":
            {
                Need(1, 2); string n = Convert.ToString(Const(a[0]));
                string type = a.Count > 1 ? Convert.ToString(Const(a[1]))?.Trim().ToUpperInvariant() : null;
                return (Bind(ObjectId(n, type)), SqlType.Int);
            }
            case "SERVERPROPERTY":
            {
                Need(1); string prop = Convert.ToString(Const(a[0])) ?? "";
                // Only IsIntegratedSecurityOnly gets a value in this stub, and every other
                // property gives NULL typed nvarchar(128); SQL Server answers many more
                // properties, such as ServerName, ProductVersion and Edition, and types the result
                // as sql_variant.
                return prop.ToLowerInvariant() switch
                {
                    "isintegratedsecurityonly" => (Bind(Catalog.LoginMode == 1 ? 1L : 0L), SqlType.Int),
                    _ => (Bind(null), SqlType.NVarChar(128))
                };
            }
            case "__DEFAULT": throw new SqlError(102, "Incorrect syntax near the keyword 'DEFAULT'.", 15);
        }
        if (f.Name.StartsWith("__")) throw new SqlError(195, $"'{f.Name}' is not a recognized built-in function name.");
        throw new SqlError(195, $"'{f.Name.ToLowerInvariant()}' is not a recognized built-in function name.");
    }

    /// <summary>
    /// Only tables (type U) and named constraints resolve here, and the schema part of the name is
    /// ignored; views, procedures and other objects give NULL, unlike SQL Server, which resolves
    /// them too.
    /// </summary>
    object ObjectId(string name, string type)
    {
        if (name == null) return null;
        var parts = new Parser(name).QualifiedName();
        if (parts.Count >= 3 && !parts[^3].Equals(Db, StringComparison.OrdinalIgnoreCase))
        {
            if (Catalog.Find(parts[^3]) == null) return null;
            var other = s.Conn(parts[^3]);
            var ts = Catalog.Tables(other, Catalog.Find(parts[^3]).Name);
            return ts.TryGetValue(parts[^1], out var t2) && (type == null || type == "U") ? (long)t2.ObjectId : null;
        }
        string n = parts[^1];
        if (Tables.TryGetValue(n, out var td) && (type == null || type == "U")) return (long)td.ObjectId;
        foreach (var t in Tables.Values)
            foreach (var k in t.Constraints)
                if (k.Name != null && k.Name.Equals(n, StringComparison.OrdinalIgnoreCase) && (type == null || SysViews.ObjType(k.Kind) == type))
                    return (long)SysViews.ConstraintId(t, k);
        return null;
    }
}

/// <summary>System catalogue views, materialised into temp tables from the catalogue at query time.</summary>
static class SysViews
{
    public static bool IsSystem(List<string> name) => name.Count >= 2 &&
        (name[^2].Equals("sys", StringComparison.OrdinalIgnoreCase) || name[^2].Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase));

    public static string ObjType(string kind) => kind switch { "PK" => "PK", "UQ" => "UQ", "FK" => "F", "CK" => "C", _ => "D" };
    public static int ConstraintId(TableDef t, ConstraintDef k) => t.ObjectId + 1 + t.Constraints.IndexOf(k);

    public static (string tmp, List<(string, SqlType)> cols) Materialize(List<string> name, SqliteConnection conn)
    {
        string view = (name[^2] + "." + name[^1]).ToLowerInvariant();
        var nv = SqlType.NVarChar(128);
        List<(string, SqlType)> cols; var rows = new List<object[]>();
        switch (view)
        {
            case "sys.databases":
                cols = new() { ("name", nv), ("database_id", SqlType.Int), ("create_date", SqlType.DateTime), ("compatibility_level", SqlType.TinyInt),
                    ("collation_name", nv), ("user_access", SqlType.TinyInt), ("user_access_desc", SqlType.NVarChar(60)), ("state", SqlType.TinyInt),
                    ("state_desc", SqlType.NVarChar(60)), ("recovery_model_desc", SqlType.NVarChar(60)), ("is_read_only", SqlType.Bit), ("owner_sid", new SqlType(TK.VarBinary, 85)) };
                // This stub fixes compatibility_level, collation, state, recovery model and
                // owner_sid for every database, whereas SQL Server reports each database's own
                // settings.
                foreach (var d in Catalog.All())
                    rows.Add(new object[] { d.Name, d.Id, d.Created, 150, "SQL_Latin1_General_CP1_CI_AS", d.UserAccess == "SINGLE_USER" ? 1 : 0, d.UserAccess, 0, "ONLINE", "SIMPLE", false, new byte[] { 1 } });
                break;
            case "sys.master_files":
                cols = new() { ("database_id", SqlType.Int), ("file_id", SqlType.Int), ("type", SqlType.TinyInt), ("type_desc", SqlType.NVarChar(60)),
                    ("name", nv), ("physical_name", SqlType.NVarChar(260)), ("state_desc", SqlType.NVarChar(60)), ("size", SqlType.Int) };
                foreach (var d in Catalog.All())
                {
                    long size = File.Exists(d.DataPath) ? new FileInfo(d.DataPath).Length / 8192 : 0;
                    rows.Add(new object[] { d.Id, 1, 0, "ROWS", d.LogicalData, d.DataPath, "ONLINE", size });
                    // The log row always has size 0 here, whereas SQL Server reports the log
                    // file's actual size in 8 KB pages.
                    rows.Add(new object[] { d.Id, 2, 1, "LOG", d.LogicalLog, d.LogPath, "ONLINE", 0 });
                }
                break;
            default:
                // Only sys.databases and sys.master_files exist in this stub, so any other sys or
                // INFORMATION_SCHEMA view raises 208, though SQL Server provides them.
                throw new SqlError(208, $"Invalid object name '{string.Join(".", name)}'.");
        }
        string tmp = "sys$" + view.Replace('.', '$');
        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = $"DROP TABLE IF EXISTS temp.{Translator.Q(tmp)}; CREATE TEMP TABLE {Translator.Q(tmp)} (" +
                string.Join(", ", cols.Select(c => Translator.Q(c.Item1) + (c.Item2.IsString ? " TEXT COLLATE CI" : c.Item2.IsDateLike ? " TEXT" : c.Item2.IsBinary ? " BLOB" : " NUMERIC"))) + ")";
            cmd.ExecuteNonQuery();
            cmd.CommandText = $"INSERT INTO temp.{Translator.Q(tmp)} VALUES (" + string.Join(", ", cols.Select((_, i) => "@v" + i)) + ")";
            foreach (var r in rows)
            {
                cmd.Parameters.Clear();
                for (int i = 0; i < cols.Count; i++) cmd.Parameters.AddWithValue("@v" + i, Engine.ToDb(r[i], cols[i].Item2));
                cmd.ExecuteNonQuery();
            }
        }
        return (tmp, cols);
    }
}
