// SQL Server stand-in (SQL Server can't run on these machines): this file maps T-SQL built-in functions
// (ISNULL, COALESCE, GETDATE, DATEADD, SUM, COUNT, DB_NAME, OBJECT_ID, SCOPE_IDENTITY, ...) to SQLite with their
// SQL Server result types, and builds the system views (sys.databases, sys.master_files, sys.tables, sys.columns,
// INFORMATION_SCHEMA.TABLES/COLUMNS, ...) from the catalogue whenever a query reads them.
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
        var nv = SqlType.NVarChar(4000);
        switch (f.Name)
        {
            // ---- null handling and conditionals
            case "ISNULL":
            {
                Need(2); var x = A(0); var y = A(1);
                var t = x.type.K == TK.Null ? y.type : x.type;
                return ($"ifnull({x.sql}, {(y.type.K == t.K && (t.K != TK.Decimal || y.type.S <= t.S) ? y.sql : Conv(y.sql, y.type, t))})", t);
            }
            case "COALESCE":
            {
                if (a.Count < 2) Need(2, 99);
                var xs = a.Select((_, i) => A(i)).ToList();
                var t = xs.Select(x => x.type).Aggregate(SqlType.NullT, Types.Union);
                return ("coalesce(" + string.Join(", ", xs.Select(x => Align(x, t))) + ")", t);
            }
            case "NULLIF": { Need(2); var x = A(0); var y = A(1); return ($"nullif({x.sql}, {y.sql})", x.type); }
            case "IIF":
            {
                Need(3); var ce = new CaseExpr(); ce.Whens.Add((a[0], a[1])); ce.Else = a[2];
                return CaseSql(ce, sc);
            }
            case "CHOOSE":
            {
                var ce = new CaseExpr { Operand = a[0] };
                for (int i = 1; i < a.Count; i++) ce.Whens.Add((new Lit { Value = (long)i, Type = SqlType.Int }, a[i]));
                return CaseSql(ce, sc);
            }
            // ---- aggregates
            case "COUNT": case "COUNT_BIG":
            {
                var t = f.Name == "COUNT" ? SqlType.Int : SqlType.BigInt;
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
            case "AVG":
            {
                Need(1); var x = A(0); string d = f.Distinct ? "DISTINCT " : "";
                if (x.type.K is TK.Decimal or TK.Money) return ($"davg({d}{x.sql})", x.type.K == TK.Money ? x.type : SqlType.Dec(38, Math.Max(6, (int)x.type.S)));
                if (x.type.K is TK.Float or TK.Real) return ($"avg({d}{x.sql})", SqlType.Float);
                if (x.type.IsInteger) return ($"iavg({d}{x.sql})", x.type.K == TK.BigInt ? SqlType.BigInt : SqlType.Int);
                throw new SqlError(8117, $"Operand data type {x.type} is invalid for avg operator.");
            }
            case "MIN": case "MAX":
            {
                Need(1); var x = A(0);
                return ($"{f.Name.ToLowerInvariant()}({(f.Distinct ? "DISTINCT " : "")}{x.sql}{(x.type.IsString ? " COLLATE CI" : "")})", x.type);
            }
            case "STRING_AGG": { Need(2); var x = A(0); return ($"group_concat({x.sql}, {A(1).sql})", new SqlType(TK.NVarChar, -1)); }
            // ---- dates
            case "GETDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": return ("getdate()", f.Name == "SYSDATETIME" ? SqlType.DateTime2 : SqlType.DateTime);
            case "GETUTCDATE": case "SYSUTCDATETIME": return ("getutcdate()", SqlType.DateTime);
            case "DATEADD":
            {
                Need(3); var n = A(1); var d = A(2);
                var t = d.type.IsDateLike ? d.type : SqlType.DateTime;
                string ds = d.type.IsDateLike ? d.sql : $"dt({d.sql})";
                return ($"dateadd({Str(PartName(a[0]))}, {n.sql}, {ds})", t);
            }
            case "DATEDIFF": case "DATEDIFF_BIG":
                Need(3); return ($"datediff({Str(PartName(a[0]))}, {A(1).sql}, {A(2).sql})", f.Name == "DATEDIFF" ? SqlType.Int : SqlType.BigInt);
            case "DATEPART": Need(2); return ($"datepart({Str(PartName(a[0]))}, {A(1).sql})", SqlType.Int);
            case "DATENAME": Need(2); return ($"datename({Str(PartName(a[0]))}, {A(1).sql})", SqlType.NVarChar(30));
            case "YEAR": case "MONTH": case "DAY": Need(1); return ($"datepart('{f.Name.ToLowerInvariant()}', {A(0).sql})", SqlType.Int);
            case "EOMONTH": Need(1); return ($"eomonth({A(0).sql})", SqlType.Date);
            case "DATEFROMPARTS": Need(3); return ($"todate(printf('%04d-%02d-%02d', {A(0).sql}, {A(1).sql}, {A(2).sql}))", SqlType.Date);
            case "ISDATE": Need(1); return ($"isdate({A(0).sql})", SqlType.Int);
            case "FORMAT":
            {
                Need(2, 3); var x = A(0);
                return ($"fmt({x.sql}, {A(1).sql}, '{Kind(x.type)}')", nv);
            }
            // ---- strings
            case "LEN": { Need(1); var x = A(0); return ($"length(rtrim({ToText(x)}))", x.type.Len < 0 ? SqlType.BigInt : SqlType.Int); }
            case "DATALENGTH": { Need(1); var x = A(0); return (x.type.K is TK.NVarChar or TK.NChar ? $"(length({x.sql}) * 2)" : $"length({x.sql})", SqlType.Int); }
            case "UPPER": case "LOWER": { Need(1); var x = A(0); return ($"{f.Name.ToLowerInvariant()}({ToText(x)})", x.type.IsString ? x.type : nv); }
            case "LTRIM": case "RTRIM": { Need(1); var x = A(0); return ($"{f.Name.ToLowerInvariant()}({ToText(x)})", x.type.IsString ? x.type : nv); }
            case "TRIM": { Need(1); var x = A(0); return ($"trim({ToText(x)})", x.type.IsString ? x.type : nv); }
            case "SUBSTRING": { Need(3); var x = A(0); return ($"substr({ToText(x)}, {A(1).sql}, {A(2).sql})", x.type.IsString ? x.type : nv); }
            case "LEFT": { Need(2); var x = A(0); return ($"substr({ToText(x)}, 1, {A(1).sql})", x.type.IsString ? x.type : nv); }
            case "RIGHT": { Need(2); var x = A(0); return ($"tright({ToText(x)}, {A(1).sql})", x.type.IsString ? x.type : nv); }
            case "REPLACE": { Need(3); var x = A(0); return ($"treplace({ToText(x)}, {ToText(A(1))}, {ToText(A(2))})", x.type.IsString && x.type.Len < 0 ? x.type : nv); }
            case "CHARINDEX": Need(2, 3); return ($"charindex({ToText(A(0))}, {ToText(A(1))}, {(a.Count > 2 ? A(2).sql : "1")})", SqlType.Int);
            case "CONCAT":
            {
                var xs = a.Select((_, i) => A(i)).ToList();
                return ("(" + string.Join(" || ", xs.Select(x => $"ifnull({ToText(x)}, '')")) + ")", xs.Any(x => x.type.Len < 0) ? new SqlType(TK.NVarChar, -1) : nv);
            }
            case "CONCAT_WS":
            {
                var sep = A(0);
                var parts = a.Skip(1).Select(e => Ex(e, sc)).Select(ToText).ToList();
                return ($"concat_ws({sep.sql}, {string.Join(", ", parts)})", nv);
            }
            case "REPLICATE": { Need(2); var x = A(0); return ($"replicate({ToText(x)}, {A(1).sql})", x.type.Len < 0 ? x.type : nv); }
            case "SPACE": Need(1); return ($"replicate(' ', {A(0).sql})", SqlType.NVarChar(4000));
            case "REVERSE": Need(1); return ($"treverse({ToText(A(0))})", nv);
            case "STR": Need(1, 3); return ($"tostr(round2({A(0).sql}, {(a.Count > 2 ? A(2).sql : "0")}), 'f', 0, 1)", SqlType.NVarChar(10));
            case "NEWID": return ("newid()", SqlType.Guid);
            case "ISNUMERIC": Need(1); return ($"isnumeric({A(0).sql})", SqlType.Int);
            // ---- numbers
            case "ABS": { Need(1); var x = A(0); return ($"abs({x.sql})", x.type); }
            case "ROUND":
            {
                Need(2, 3); var x = A(0);
                return (x.type.K is TK.Float or TK.Real ? $"round({x.sql}, {A(1).sql})" : $"round2({x.sql}, {A(1).sql})", x.type.IsInteger ? x.type : x.type.K == TK.Decimal ? x.type : x.type);
            }
            case "CEILING": case "FLOOR":
            {
                Need(1); var x = A(0);
                var t = x.type.K == TK.Decimal ? SqlType.Dec(x.type.P, 0) : x.type;
                return ($"t{f.Name.ToLowerInvariant()}({x.sql})", t);
            }
            case "POWER": { Need(2); var x = A(0); return ($"tpower({x.sql}, {A(1).sql})", x.type.K is TK.Float or TK.Real ? x.type : SqlType.Float); }
            case "SQRT": Need(1); return ($"tsqrt({A(0).sql})", SqlType.Float);
            case "SIGN": { Need(1); var x = A(0); return ($"(CASE WHEN {x.sql} > 0 THEN 1 WHEN {x.sql} < 0 THEN -1 WHEN {x.sql} = 0 THEN 0 END)", x.type); }
            // ---- server and metadata functions, computed by the stand-in from its catalogue and session
            case "SCOPE_IDENTITY": return (Bind(s.ScopeIdentity.HasValue ? (double)s.ScopeIdentity.Value : null), SqlType.Dec(38, 0));
            case "IDENT_CURRENT":
            {
                Need(1); string tn = Convert.ToString(Const(a[0]));
                object v = null;
                if (Tables.TryGetValue(tn.Split('.')[^1].Trim('[', ']'), out var td) && td.Identity != null)
                {
                    using var cmd = Conn.CreateCommand(); cmd.CommandText = "SELECT seq FROM sqlite_sequence WHERE name = @n"; cmd.Parameters.AddWithValue("@n", td.Name);
                    var r = cmd.ExecuteScalar(); v = r is long l ? (double)l : (double)td.Identity.Seed;
                }
                return (Bind(v), SqlType.Dec(38, 0));
            }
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
            case "OBJECT_NAME":
            {
                Need(1, 2); long id = Convert.ToInt64(Const(a[0]) ?? 0L, CultureInfo.InvariantCulture);
                return (Bind(Tables.Values.FirstOrDefault(t => t.ObjectId == id)?.Name), SqlType.NVarChar(128));
            }
            case "COL_LENGTH":
            {
                Need(2); string tn = Convert.ToString(Const(a[0])), cn = Convert.ToString(Const(a[1]));
                object v = null;
                if (tn != null && Tables.TryGetValue(tn.Split('.')[^1].Trim('[', ']'), out var td) && td.Col(cn) is ColumnDef cd)
                    v = (long)SysViews.MaxLength(TableDef.TypeOf(cd));
                return (Bind(v), SqlType.SmallInt);
            }
            case "SERVERPROPERTY":
            {
                Need(1); string prop = Convert.ToString(Const(a[0])) ?? "";
                return prop.ToLowerInvariant() switch
                {
                    "isintegratedsecurityonly" => (Bind(Catalog.LoginMode == 1 ? 1L : 0L), SqlType.Int),
                    "servername" => (Bind(Catalog.ServerName), SqlType.NVarChar(128)),
                    "machinename" or "computernamephysicalnetbios" => (Bind(Catalog.MachineName), SqlType.NVarChar(128)),
                    "instancename" => (Bind("SQLEXPRESS"), SqlType.NVarChar(128)),
                    "productversion" => (Bind("15.0.2000.5"), SqlType.NVarChar(128)),
                    "productlevel" => (Bind("RTM"), SqlType.NVarChar(128)),
                    "edition" => (Bind("Express Edition (64-bit)"), SqlType.NVarChar(128)),
                    "engineedition" => (Bind(4L), SqlType.Int),
                    "collation" => (Bind("SQL_Latin1_General_CP1_CI_AS"), SqlType.NVarChar(128)),
                    "issingleuser" => (Bind(0L), SqlType.Int),
                    "isclustered" => (Bind(0L), SqlType.Int),
                    _ => (Bind(null), SqlType.NVarChar(128))
                };
            }
            case "SUSER_SNAME": case "SUSER_NAME": case "ORIGINAL_LOGIN": return (Bind(s.LoginName), SqlType.NVarChar(128));
            case "USER_NAME": case "CURRENT_USER": return (Bind("dbo"), SqlType.NVarChar(128));
            case "HOST_NAME": return (Bind(s.HostName), SqlType.NVarChar(128));
            case "APP_NAME": return (Bind(s.AppName), SqlType.NVarChar(128));
            case "SCHEMA_NAME": return (Bind("dbo"), SqlType.NVarChar(128));
            case "SCHEMA_ID": return (Bind(1L), SqlType.Int);
            case "IS_SRVROLEMEMBER": return (Bind(1L), SqlType.Int);
            case "HAS_DBACCESS": return (Bind(Catalog.Find(Convert.ToString(Const(a[0])) ?? "") != null ? 1L : 0L), SqlType.Int);
            case "__DEFAULT": throw new SqlError(102, "Incorrect syntax near the keyword 'DEFAULT'.", 15);
        }
        if (f.Name.StartsWith("__")) throw new SqlError(195, $"'{f.Name}' is not a recognized built-in function name.");
        throw new SqlError(195, $"'{f.Name.ToLowerInvariant()}' is not a recognized built-in function name.");
    }

    /// <summary>A value turned into text the way SQL Server converts it implicitly inside string functions.</summary>
    string ToText((string sql, SqlType type) x) => x.type.IsString || x.type.K == TK.Null ? x.sql : Conv(x.sql, x.type, SqlType.NVarChar(-1));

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

    public static int MaxLength(SqlType t) => t.K switch
    {
        TK.Int => 4, TK.BigInt => 8, TK.SmallInt => 2, TK.TinyInt => 1, TK.Bit => 1, TK.Decimal => t.P <= 9 ? 5 : t.P <= 19 ? 9 : t.P <= 28 ? 13 : 17,
        TK.Money => 8, TK.Float => 8, TK.Real => 4, TK.Date => 3, TK.DateTime => 8, TK.DateTime2 => 8, TK.SmallDateTime => 4, TK.Guid => 16,
        TK.NVarChar or TK.NChar => t.Len < 0 ? -1 : t.Len * 2, _ => t.Len
    };

    static int SystemTypeId(SqlType t) => t.K switch
    {
        TK.Int => 56, TK.BigInt => 127, TK.SmallInt => 52, TK.TinyInt => 48, TK.Bit => 104, TK.Decimal => 106, TK.Money => 60, TK.Float => 62,
        TK.Real => 59, TK.Date => 40, TK.DateTime => 61, TK.DateTime2 => 42, TK.SmallDateTime => 58, TK.NVarChar => 231, TK.NChar => 239,
        TK.VarChar => 167, TK.Char => 175, TK.VarBinary => 165, TK.Binary => 173, TK.Guid => 36, TK.Time => 41, _ => 98
    };

    static string TypeName(SqlType t) { var n = t.ToString(); int i = n.IndexOf('('); return i < 0 ? n : n.Substring(0, i); }

    public static (string tmp, List<(string, SqlType)> cols) Materialize(List<string> name, Session s, SqliteConnection conn, string db, Dictionary<string, TableDef> tables)
    {
        string view = (name[^2] + "." + name[^1]).ToLowerInvariant();
        var nv = SqlType.NVarChar(128);
        List<(string, SqlType)> cols; var rows = new List<object[]>();
        var userTables = tables.Values.Where(t => !t.Name.StartsWith("__ss_")).OrderBy(t => t.ObjectId).ToList();
        switch (view)
        {
            case "sys.databases":
                cols = new() { ("name", nv), ("database_id", SqlType.Int), ("create_date", SqlType.DateTime), ("compatibility_level", SqlType.TinyInt),
                    ("collation_name", nv), ("user_access", SqlType.TinyInt), ("user_access_desc", SqlType.NVarChar(60)), ("state", SqlType.TinyInt),
                    ("state_desc", SqlType.NVarChar(60)), ("recovery_model_desc", SqlType.NVarChar(60)), ("is_read_only", SqlType.Bit), ("owner_sid", new SqlType(TK.VarBinary, 85)) };
                foreach (var d in Catalog.All())
                    rows.Add(new object[] { d.Name, d.Id, d.Created, 150, "SQL_Latin1_General_CP1_CI_AS", d.UserAccess == "SINGLE_USER" ? 1 : 0, d.UserAccess, 0, "ONLINE", "SIMPLE", false, new byte[] { 1 } });
                break;
            case "sys.master_files": case "sys.database_files": case "sys.sysaltfiles":
                cols = new() { ("database_id", SqlType.Int), ("file_id", SqlType.Int), ("type", SqlType.TinyInt), ("type_desc", SqlType.NVarChar(60)),
                    ("name", nv), ("physical_name", SqlType.NVarChar(260)), ("state_desc", SqlType.NVarChar(60)), ("size", SqlType.Int) };
                foreach (var d in Catalog.All().Where(d => view == "sys.master_files" || d.Name.Equals(db, StringComparison.OrdinalIgnoreCase)))
                {
                    long size = File.Exists(d.DataPath) ? new FileInfo(d.DataPath).Length / 8192 : 0;
                    rows.Add(new object[] { d.Id, 1, 0, "ROWS", d.LogicalData, d.DataPath, "ONLINE", size });
                    rows.Add(new object[] { d.Id, 2, 1, "LOG", d.LogicalLog, d.LogPath, "ONLINE", 0 });
                }
                break;
            case "sys.tables": case "sys.objects": case "sys.all_objects":
                cols = new() { ("name", nv), ("object_id", SqlType.Int), ("schema_id", SqlType.Int), ("parent_object_id", SqlType.Int), ("type", new SqlType(TK.Char, 2)),
                    ("type_desc", SqlType.NVarChar(60)), ("create_date", SqlType.DateTime), ("modify_date", SqlType.DateTime), ("is_ms_shipped", SqlType.Bit) };
                foreach (var t in userTables)
                {
                    rows.Add(new object[] { t.Name, t.ObjectId, 1, 0, "U", "USER_TABLE", t.Created, t.Created, false });
                    if (view == "sys.tables") continue;
                    foreach (var k in t.Constraints.Where(k => k.Name != null))
                        rows.Add(new object[] { k.Name, ConstraintId(t, k), 1, t.ObjectId, ObjType(k.Kind),
                            k.Kind switch { "PK" => "PRIMARY_KEY_CONSTRAINT", "UQ" => "UNIQUE_CONSTRAINT", "FK" => "FOREIGN_KEY_CONSTRAINT", "CK" => "CHECK_CONSTRAINT", _ => "DEFAULT_CONSTRAINT" },
                            t.Created, t.Created, false });
                }
                break;
            case "sys.columns": case "sys.all_columns":
                cols = new() { ("object_id", SqlType.Int), ("name", nv), ("column_id", SqlType.Int), ("system_type_id", SqlType.TinyInt), ("user_type_id", SqlType.Int),
                    ("max_length", SqlType.SmallInt), ("precision", SqlType.TinyInt), ("scale", SqlType.TinyInt), ("is_nullable", SqlType.Bit), ("is_identity", SqlType.Bit), ("is_computed", SqlType.Bit) };
                foreach (var t in userTables)
                    for (int i = 0; i < t.Columns.Count; i++)
                    {
                        var c = t.Columns[i]; var ty = TableDef.TypeOf(c);
                        rows.Add(new object[] { t.ObjectId, c.Name, i + 1, SystemTypeId(ty), SystemTypeId(ty), MaxLength(ty), (int)ty.P, (int)ty.S, c.Nullable, c.Identity, false });
                    }
                break;
            case "sys.schemas":
                cols = new() { ("name", nv), ("schema_id", SqlType.Int), ("principal_id", SqlType.Int) };
                rows.Add(new object[] { "dbo", 1, 1 }); rows.Add(new object[] { "INFORMATION_SCHEMA", 3, 3 }); rows.Add(new object[] { "sys", 4, 4 });
                break;
            case "sys.foreign_keys":
                cols = new() { ("name", nv), ("object_id", SqlType.Int), ("parent_object_id", SqlType.Int), ("referenced_object_id", SqlType.Int), ("type", new SqlType(TK.Char, 2)) };
                foreach (var t in userTables)
                    foreach (var k in t.Constraints.Where(k => k.Kind == "FK"))
                        rows.Add(new object[] { k.Name, ConstraintId(t, k), t.ObjectId, tables.TryGetValue(k.RefTable, out var rt) ? rt.ObjectId : 0, "F" });
                break;
            case "sys.server_principals": case "sys.sql_logins": case "sys.syslogins":
                cols = new() { ("name", nv), ("principal_id", SqlType.Int), ("type", new SqlType(TK.Char, 1)), ("type_desc", SqlType.NVarChar(60)),
                    ("is_disabled", SqlType.Bit), ("default_database_name", nv) };
                rows.Add(new object[] { "sa", 1, "S", "SQL_LOGIN", false, "master" });
                break;
            case "sys.dm_exec_sessions": case "sys.sysprocesses": case "sys.dm_exec_connections":
                cols = new() { ("session_id", SqlType.SmallInt), ("spid", SqlType.SmallInt), ("database_id", SqlType.SmallInt), ("dbid", SqlType.SmallInt),
                    ("login_name", nv), ("loginame", nv), ("host_name", nv), ("program_name", nv), ("status", SqlType.NVarChar(30)), ("is_user_process", SqlType.Bit) };
                foreach (var x in Session.All())
                {
                    var id = Catalog.Find(x.CurrentDb)?.Id ?? 1;
                    rows.Add(new object[] { x.Spid, x.Spid, id, id, x.LoginName, x.LoginName, x.HostName, x.AppName, x == s ? "running" : "sleeping", true });
                }
                break;
            case "information_schema.tables":
                cols = new() { ("TABLE_CATALOG", nv), ("TABLE_SCHEMA", nv), ("TABLE_NAME", nv), ("TABLE_TYPE", new SqlType(TK.VarChar, 10)) };
                foreach (var t in userTables) rows.Add(new object[] { db, "dbo", t.Name, "BASE TABLE" });
                break;
            case "information_schema.columns":
                cols = new() { ("TABLE_CATALOG", nv), ("TABLE_SCHEMA", nv), ("TABLE_NAME", nv), ("COLUMN_NAME", nv), ("ORDINAL_POSITION", SqlType.Int),
                    ("COLUMN_DEFAULT", SqlType.NVarChar(4000)), ("IS_NULLABLE", new SqlType(TK.VarChar, 3)), ("DATA_TYPE", nv),
                    ("CHARACTER_MAXIMUM_LENGTH", SqlType.Int), ("NUMERIC_PRECISION", SqlType.TinyInt), ("NUMERIC_SCALE", SqlType.Int), ("DATETIME_PRECISION", SqlType.SmallInt) };
                foreach (var t in userTables)
                    for (int i = 0; i < t.Columns.Count; i++)
                    {
                        var c = t.Columns[i]; var ty = TableDef.TypeOf(c);
                        rows.Add(new object[] { db, "dbo", t.Name, c.Name, i + 1, c.Default == null ? null : "(" + c.Default + ")", c.Nullable ? "YES" : "NO", TypeName(ty),
                            ty.IsString || ty.IsBinary ? ty.Len : null, ty.IsNumeric ? (object)(ty.K == TK.Decimal ? (int)ty.P : ty.K switch { TK.Int => 10, TK.BigInt => 19, TK.SmallInt => 5, TK.TinyInt => 3, TK.Float => 53, TK.Money => 19, _ => 0 }) : null,
                            ty.IsExactNumeric ? (object)(int)(ty.K == TK.Money ? 4 : ty.S) : null, ty.IsDateLike ? (object)(ty.K == TK.Date ? 0 : 3) : null });
                    }
                break;
            case "information_schema.table_constraints":
                cols = new() { ("CONSTRAINT_NAME", nv), ("TABLE_NAME", nv), ("CONSTRAINT_TYPE", new SqlType(TK.VarChar, 11)), ("TABLE_SCHEMA", nv) };
                foreach (var t in userTables)
                    foreach (var k in t.Constraints.Where(k => k.Kind is "PK" or "UQ" or "FK" or "CK"))
                        rows.Add(new object[] { k.Name, t.Name, k.Kind switch { "PK" => "PRIMARY KEY", "UQ" => "UNIQUE", "FK" => "FOREIGN KEY", _ => "CHECK" }, "dbo" });
                break;
            default:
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
