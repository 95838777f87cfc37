// SQL Server stand-in (SQL Server can't run on these machines): this file translates T-SQL trees to SQLite SQL.
// Every expression is translated together with its SQL Server type (from the declared column types, the
// parameter declarations and SQL Server's typing rules), so results go back with SQL Server's column types,
// string '+' becomes '||', decimal arithmetic goes through exact functions, dates compare as dates and
// string comparisons use the case-insensitive collation. The views sys.databases and sys.master_files are built
// from the catalogue into temporary tables when a query names them.
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed class Source
{
    public string Alias;                                   // what qualifiers match (alias, or the table name)
    public string SqlRef;                                  // how a column is qualified in SQLite; null = bare name
    public List<(string name, SqlType type)> Cols = new();
    public TableDef Table;
}

sealed class Scope
{
    public Scope Parent; public List<Source> Sources = new();
    public Scope(Scope parent) { Parent = parent; }
}

sealed class Translated { public string Sql; public List<(string name, SqlType type)> Cols = new(); }

sealed partial class Translator
{
    readonly Session s;
    public readonly string Db;
    public readonly SqliteConnection Conn;
    public readonly Dictionary<string, TableDef> Tables;
    public readonly List<(string name, object value)> Binds = new();
    readonly Dictionary<string, string> varBinds = new(StringComparer.OrdinalIgnoreCase);
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public Translator(Session session)
    {
        s = session; Db = session.CurrentDb; Conn = session.Conn(Db);
        Tables = Catalog.Tables(Conn, Db);
    }

    public static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
    public static string Str(string v) => "'" + v.Replace("'", "''") + "'";

    public string Bind(object v)
    {
        string n = "@p" + Binds.Count;
        Binds.Add((n, v ?? DBNull.Value));
        return n;
    }

    public TableDef Table(List<string> name)
    {
        string t = name[^1];
        // A three-part name naming any other database is refused here as an invalid object,
        // whereas SQL Server resolves cross-database names such as otherdb.dbo.t.
        if (name.Count >= 3 && !name[^3].Equals(Db, StringComparison.OrdinalIgnoreCase))
            throw new SqlError(208, $"Invalid object name '{string.Join(".", name)}'.");
        if (t.StartsWith("#")) throw new SqlError(208, $"Invalid object name '{t}'. (temporary tables are not supported by the stand-in)");
        if (Tables.TryGetValue(t, out var td) && !t.StartsWith("__ss_")) return td;
        throw new SqlError(208, $"Invalid object name '{string.Join(".", name)}'.");
    }

    // =================================================================== SELECT
    public Translated Select(SelectStmt st, Scope outer, IList<SqlType> targets = null, TableDef targetTable = null, IList<string> targetCols = null)
    {
        var cores = new List<(string op, SelectCore core)> { (null, st.First) };
        cores.AddRange(st.Rest);
        var parts = new List<(string op, Translated t, Scope sc)>();
        foreach (var (op, core) in cores)
        {
            var (t, sc) = Core(core, outer, targets, targetTable, targetCols, st.Rest.Count > 0);
            parts.Add((op, t, sc));
        }
        var res = new Translated();
        var first = parts[0].t;
        foreach (var p in parts)
            if (p.t.Cols.Count != first.Cols.Count)
                throw new SqlError(205, "All queries combined using a UNION, INTERSECT or EXCEPT operator must have an equal number of expressions in their target lists.");
        for (int i = 0; i < first.Cols.Count; i++)
        {
            var ty = first.Cols[i].type;
            foreach (var p in parts.Skip(1)) ty = Types.Union(ty, p.t.Cols[i].type);
            res.Cols.Add((first.Cols[i].name, ty));
        }
        var sb = new StringBuilder();
        foreach (var p in parts)
        {
            if (p.op != null) sb.Append(' ').Append(p.op).Append(' ');
            sb.Append(p.t.Sql);
        }
        if (st.OrderBy.Count > 0)
        {
            sb.Append(" ORDER BY ");
            sb.Append(string.Join(", ", st.OrderBy.Select(o => OrderItem(o, res.Cols, parts.Count == 1 ? parts[0].sc : null))));
        }
        if (st.Fetch != null || st.Offset != null)
        {
            sb.Append(" LIMIT ").Append(st.Fetch != null ? Ex(st.Fetch, outer).sql : "-1");
            if (st.Offset != null) sb.Append(" OFFSET ").Append(Ex(st.Offset, outer).sql);
        }
        else if (st.First.Top != null && parts.Count == 1) sb.Append(" LIMIT ").Append(Ex(st.First.Top, outer).sql);
        res.Sql = sb.ToString();
        return res;
    }

    string OrderItem(OrderItem o, List<(string name, SqlType type)> cols, Scope sc)
    {
        string dir = o.Desc ? " DESC" : "";
        if (o.E is Lit { Value: long n })
        {
            if (n < 1 || n > cols.Count) throw new SqlError(108, $"The ORDER BY position number {n} is out of range of the number of items in the select list.");
            return n + (cols[(int)n - 1].type.IsString ? " COLLATE CI" : "") + dir;
        }
        if (o.E is ColRef { Qualifier: null } c)
        {
            int idx = cols.FindIndex(x => x.name != null && x.name.Equals(c.Name, StringComparison.OrdinalIgnoreCase));
            if (idx >= 0) return (idx + 1) + (cols[idx].type.IsString ? " COLLATE CI" : "") + dir;
        }
        if (sc == null)
        {
            if (o.E is ColRef cr)
            {
                int idx = cols.FindIndex(x => x.name != null && x.name.Equals(cr.Name, StringComparison.OrdinalIgnoreCase));
                if (idx >= 0) return (idx + 1) + dir;
            }
            throw new SqlError(104, "ORDER BY items must appear in the select list if the statement contains a UNION, INTERSECT or EXCEPT operator.");
        }
        var (sql, t) = Ex(o.E, sc);
        return sql + (t.IsString ? " COLLATE CI" : "") + dir;
    }

    (Translated, Scope) Core(SelectCore c, Scope outer, IList<SqlType> targets, TableDef targetTable, IList<string> targetCols, bool compound)
    {
        if (c.Into != null) throw new SqlError(102, "SELECT INTO is not supported by the stand-in.", 15);
        var sc = new Scope(outer);
        var from = new StringBuilder();
        foreach (var ts in c.From)
        {
            if (from.Length > 0) from.Append(", ");
            from.Append(SourceSql(ts, sc, outer));
            foreach (var j in ts.Joins)
            {
                from.Append(j.Kind switch { "LEFT" => " LEFT JOIN ", "RIGHT" => " RIGHT JOIN ", "FULL" => " FULL JOIN ", "CROSS" => " CROSS JOIN ", _ => " JOIN " });
                from.Append(SourceSql(j.Source, sc, outer));
                if (j.On != null) from.Append(" ON ").Append(Ex(j.On, sc).sql);
            }
        }
        var t = new Translated();
        var items = new List<string>();
        foreach (var it in c.Items)
        {
            if (it.AssignVar != null) throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
            if (it.E is StarExpr star)
            {
                var srcs = star.Qualifier == null ? sc.Sources : sc.Sources.Where(x => x.Alias.Equals(star.Qualifier, StringComparison.OrdinalIgnoreCase)).ToList();
                if (srcs.Count == 0) throw new SqlError(star.Qualifier == null ? 263 : 4104, star.Qualifier == null ? "Must specify table to select from." : $"The multi-part identifier \"{star.Qualifier}\" could not be bound.");
                foreach (var src in srcs)
                    foreach (var col in src.Cols)
                    {
                        string sql = (src.SqlRef != null ? src.SqlRef + "." : "") + Q(col.name);
                        AddItem(items, t, sql, col.type, col.name, targets, targetTable, targetCols);
                    }
                continue;
            }
            var (esql, ety) = Ex(it.E, sc);
            string name = it.Alias ?? (it.E is ColRef cr ? cr.Name : "");
            AddItem(items, t, esql, ety, name, targets, targetTable, targetCols);
        }
        var sb = new StringBuilder("SELECT ");
        if (c.Distinct) sb.Append("DISTINCT ");
        sb.Append(string.Join(", ", items));
        if (from.Length > 0) sb.Append(" FROM ").Append(from);
        if (c.Where != null) sb.Append(" WHERE ").Append(Ex(c.Where, sc).sql);
        if (c.GroupBy.Count > 0)
            sb.Append(" GROUP BY ").Append(string.Join(", ", c.GroupBy.Select(g => { var (gs, gt) = Ex(g, sc); return gt.IsString ? gs + " COLLATE CI" : gs; })));
        if (c.Having != null) sb.Append(" HAVING ").Append(Ex(c.Having, sc).sql);
        if (compound && c.Top != null) { sb.Append(" LIMIT ").Append(Ex(c.Top, outer).sql); t.Sql = "SELECT * FROM (" + sb + ")"; }
        else t.Sql = sb.ToString();
        return (t, sc);
    }

    void AddItem(List<string> items, Translated t, string sql, SqlType type, string name, IList<SqlType> targets, TableDef table, IList<string> targetCols)
    {
        int i = t.Cols.Count;
        if (targets != null)
        {
            if (i >= targets.Count) throw new SqlError(121, "The select list for the INSERT statement contains more items than the insert list. The number of SELECT values must match the number of INSERT columns.");
            sql = Conv(sql, type, targets[i], table?.Name, targetCols?[i]);
            type = targets[i];
        }
        items.Add(string.IsNullOrEmpty(name) ? sql : sql + " AS " + Q(name));
        t.Cols.Add((name, type));
    }

    string SourceSql(TableSource ts, Scope sc, Scope outer)
    {
        var src = new Source();
        string sql;
        if (ts.Derived != null)
        {
            var inner = Select(ts.Derived, outer);
            src.Alias = ts.Alias; src.SqlRef = Q(ts.Alias);
            src.Cols = inner.Cols.Select(x => (x.name, x.type)).ToList();
            if (src.Cols.Any(x => string.IsNullOrEmpty(x.name)))
                throw new SqlError(8155, $"No column name was specified for column {src.Cols.FindIndex(x => string.IsNullOrEmpty(x.name)) + 1} of '{ts.Alias}'.");
            sql = "(" + inner.Sql + ") AS " + src.SqlRef;
        }
        else if (SysViews.IsSystem(ts.Name))
        {
            var (tmp, cols) = SysViews.Materialize(ts.Name, Conn);
            src.Alias = ts.Alias ?? ts.Name[^1]; src.SqlRef = Q(src.Alias); src.Cols = cols;
            sql = "temp." + Q(tmp) + " AS " + src.SqlRef;
        }
        else
        {
            var td = Table(ts.Name);
            src.Table = td; src.Alias = ts.Alias ?? td.Name; src.SqlRef = Q(src.Alias);
            src.Cols = td.Columns.Select(cd => (cd.Name, TableDef.TypeOf(cd))).ToList();
            sql = Q(td.Name) + " AS " + src.SqlRef;
        }
        if (sc.Sources.Any(x => x.Alias.Equals(src.Alias, StringComparison.OrdinalIgnoreCase)))
            throw new SqlError(1011, $"The correlation name '{src.Alias}' is specified multiple times in a FROM clause.");
        sc.Sources.Add(src);
        return sql;
    }

    /// <summary>Scope of a single table for UPDATE/DELETE/CHECK/OUTPUT: columns qualified by the table name (or bare).</summary>
    public static Scope TableScope(TableDef td, string alias, bool bare, Scope parent = null)
    {
        var sc = new Scope(parent);
        sc.Sources.Add(new Source
        {
            Alias = alias ?? td.Name, SqlRef = bare ? null : Q(td.Name), Table = td,
            Cols = td.Columns.Select(cd => (cd.Name, TableDef.TypeOf(cd))).ToList()
        });
        return sc;
    }

    // =================================================================== expressions
    public (string sql, SqlType type) Ex(Expr e, Scope sc)
    {
        switch (e)
        {
            case Lit l: return LitSql(l);
            case ColRef c: return Column(c, sc);
            case VarRef v: return Var(v.Name);
            case GlobalRef g: return Global(g.Name);
            case Unary u:
            {
                var (x, t) = Ex(u.E, sc);
                return u.Op switch { "NOT" => ("(NOT " + x + ")", SqlType.Bit), "~" => ("(~" + x + ")", t), _ => ("(-" + x + ")", t.K == TK.Bit ? SqlType.Int : t) };
            }
            case Binary b: return BinarySql(b, sc);
            case LikeExpr lk:
            {
                var (x, _) = Ex(lk.E, sc); var (p, _) = Ex(lk.Pattern, sc);
                string sql = lk.Escape != null ? $"like({p}, {x}, {Ex(lk.Escape, sc).sql})" : $"({x} LIKE {p})";
                return (lk.Not ? "(NOT " + sql + ")" : sql, SqlType.Bit);
            }
            case BetweenExpr bt:
            {
                var x = Ex(bt.E, sc); var lo = Ex(bt.Lo, sc); var hi = Ex(bt.Hi, sc);
                string sql = "(" + Compare(x, lo, ">=") + " AND " + Compare(x, hi, "<=") + ")";
                return (bt.Not ? "(NOT " + sql + ")" : sql, SqlType.Bit);
            }
            case InExpr i:
            {
                var x = Ex(i.E, sc);
                string list;
                if (i.Sub != null)
                {
                    var sub = Select(i.Sub, sc);
                    if (sub.Cols.Count != 1) throw new SqlError(116, "Only one expression can be specified in the select list when the subquery is not introduced with EXISTS.");
                    list = sub.Sql;
                    if (x.type.IsDateLike != sub.Cols[0].type.IsDateLike || (x.type.IsDateLike && x.type.K != sub.Cols[0].type.K))
                        return ($"({(i.Not ? "NOT " : "")}EXISTS (SELECT 1 FROM ({sub.Sql}) AS __in WHERE {Compare(x, ("__in." + Q(sub.Cols[0].name ?? ""), sub.Cols[0].type), "=")}))", SqlType.Bit);
                }
                else list = string.Join(", ", i.List.Select(a => { var y = Ex(a, sc); return x.type.IsDateLike ? $"dt({y.sql})" : CompareOperand(y, x.type); }));
                string left = x.type.IsDateLike && i.Sub == null ? $"dt({x.sql})" : x.sql;
                if (x.type.IsString) left += " COLLATE CI";
                return ($"({left} {(i.Not ? "NOT IN" : "IN")} ({list}))", SqlType.Bit);
            }
            case IsNullExpr n: return ("(" + Ex(n.E, sc).sql + (n.Not ? " IS NOT NULL)" : " IS NULL)"), SqlType.Bit);
            case ExistsExpr ex: return ("EXISTS (" + Select(ex.Sub, sc).Sql + ")", SqlType.Bit);
            case SubqueryExpr sq:
            {
                var sub = Select(sq.Sub, sc);
                if (sub.Cols.Count != 1) throw new SqlError(116, "Only one expression can be specified in the select list when the subquery is not introduced with EXISTS.");
                return ("(" + sub.Sql + ")", sub.Cols[0].type);
            }
            case CaseExpr ce: return CaseSql(ce, sc);
            case CastExpr ct:
            {
                var (x, t) = Ex(ct.E, sc);
                int style = 0;
                if (ct.Style != null) style = Convert.ToInt32(Const(ct.Style) ?? 0L, Inv);
                return (Conv(x, t, ct.To, null, null, style), ct.To);
            }
            case FuncCall f: return Func(f, sc);
            case StarExpr: throw new SqlError(102, "Incorrect syntax near '*'.", 15);
        }
        throw new SqlError(102, "Unsupported expression.", 15);
    }

    (string, SqlType) LitSql(Lit l) => l.Value switch
    {
        null => ("NULL", SqlType.NullT),
        long v => (v.ToString(Inv), l.Type),
        decimal d => (d.ToString(Inv), l.Type),
        double d => (d.ToString("R", Inv), l.Type),
        string str => (Str(str), l.Type),
        byte[] b => ("X'" + Convert.ToHexString(b) + "'", l.Type),
        _ => (Bind(l.Value), l.Type)
    };

    (string, SqlType) Column(ColRef c, Scope sc)
    {
        string q = c.Qualifier;
        bool qualifierSeen = false;
        for (var cur = sc; cur != null; cur = cur.Parent)
        {
            Source found = null; (string name, SqlType type) col = default;
            foreach (var src in cur.Sources)
            {
                if (q != null && !src.Alias.Equals(q, StringComparison.OrdinalIgnoreCase)
                    && !(src.Table != null && src.Alias.Equals(src.Table.Name, StringComparison.OrdinalIgnoreCase) && src.Table.Name.Equals(q, StringComparison.OrdinalIgnoreCase)))
                    continue;
                if (q != null) qualifierSeen = true;
                int idx = src.Cols.FindIndex(x => x.name.Equals(c.Name, StringComparison.OrdinalIgnoreCase));
                if (idx < 0) continue;
                if (found != null) throw new SqlError(209, $"Ambiguous column name '{c.Name}'.");
                found = src; col = src.Cols[idx];
            }
            if (found != null) return ((found.SqlRef != null ? found.SqlRef + "." : "") + Q(col.name), col.type);
            if (qualifierSeen) break;
        }
        if (q != null && !qualifierSeen) throw new SqlError(4104, $"The multi-part identifier \"{string.Join(".", c.Parts)}\" could not be bound.");
        throw new SqlError(207, $"Invalid column name '{c.Name}'.");
    }

    (string, SqlType) Var(string name)
    {
        if (!s.Vars.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15, 2);
        if (!varBinds.TryGetValue(name, out var bn)) { bn = Bind(Engine.ToDb(v.Value, v.Type)); varBinds[name] = bn; }
        return (bn, v.Type);
    }

    (string, SqlType) Global(string name)
    {
        switch (name)
        {
            // Only @@SERVERNAME is known here. Any other global, such as @@ROWCOUNT or @@VERSION,
            // fails with error 137, although SQL Server supplies them.
            case "@@SERVERNAME": return (Bind(Catalog.ServerName), SqlType.NVarChar(128));
        }
        throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15, 2);
    }

    /// <summary>Value of a constant argument (literal or variable), for functions evaluated by the stand-in itself.</summary>
    object Const(Expr e) => e switch
    {
        Lit l => l.Value,
        VarRef v => s.Vars.TryGetValue(v.Name, out var x) ? x.Value : throw new SqlError(137, $"Must declare the scalar variable \"{v.Name}\".", 15, 2),
        Unary { Op: "-", E: Lit { Value: long n } } => -n,
        ColRef c when c.Parts.Count == 1 => c.Name,
        _ => throw new SqlError(102, "The stand-in only accepts a literal or a variable here.", 15)
    };

    (string, SqlType) BinarySql(Binary b, Scope sc)
    {
        if (b.Op is "AND" or "OR") return ("(" + Ex(b.L, sc).sql + " " + b.Op + " " + Ex(b.R, sc).sql + ")", SqlType.Bit);
        var l = Ex(b.L, sc); var r = Ex(b.R, sc);
        if (b.Op is "=" or "<>" or "<" or ">" or "<=" or ">=") return (Compare(l, r, b.Op), SqlType.Bit);
        if (b.Op == "+")
        {
            bool ls = l.type.IsString || l.type.K == TK.Null, rs = r.type.IsString || r.type.K == TK.Null;
            if ((l.type.IsString && rs) || (r.type.IsString && ls))
            {
                int len = l.type.Len < 0 || r.type.Len < 0 ? -1 : Math.Max(1, l.type.Len) + Math.Max(1, r.type.Len);
                bool uni = l.type.K is TK.NVarChar or TK.NChar || r.type.K is TK.NVarChar or TK.NChar;
                var rt = new SqlType(uni ? TK.NVarChar : TK.VarChar, len > (uni ? 4000 : 8000) ? -1 : len);
                return ("(" + l.sql + " || " + r.sql + ")", rt);
            }
            // Any date-like value plus a number adds days here, including date and datetime2. SQL
            // Server allows this only for datetime and smalldatetime, and raises an operand type
            // clash for date or datetime2 plus int.
            if (l.type.IsDateLike && r.type.IsNumeric) return ($"dateadd('day', {r.sql}, {l.sql})", l.type);
            if (r.type.IsDateLike && l.type.IsNumeric) return ($"dateadd('day', {l.sql}, {r.sql})", r.type);
        }
        if (b.Op == "-" && l.type.IsDateLike && r.type.IsNumeric) return ($"dateadd('day', -({r.sql}), {l.sql})", l.type);
        if (b.Op is "&" or "|" or "^")
        {
            var it = Types.Union(l.type.IsInteger ? l.type : SqlType.Int, r.type.IsInteger ? r.type : SqlType.Int);
            return (b.Op == "^" ? $"(({l.sql} | {r.sql}) - ({l.sql} & {r.sql}))" : $"({l.sql} {b.Op} {r.sql})", it);
        }
        var type = Types.Arith(b.Op, l.type, r.type);
        string ls2 = l.type.IsString ? $"tonum({l.sql})" : l.sql, rs2 = r.type.IsString ? $"tonum({r.sql})" : r.sql;
        if (type.K is TK.Decimal or TK.Money)
            return (b.Op switch { "+" => "dadd", "-" => "dsub", "*" => "dmul", "/" => "ddiv", _ => "dmod" } + $"({ls2}, {rs2})", type);
        if (type.K is TK.Float or TK.Real)
            return (b.Op == "/" ? $"fdiv({ls2}, {rs2})" : $"(CAST({ls2} AS REAL) {b.Op} {rs2})", type);
        if (b.Op == "/") return ($"idiv({ls2}, {rs2})", type);
        if (b.Op == "%") return ($"imod({ls2}, {rs2})", type);
        return ($"({ls2} {b.Op} {rs2})", type);
    }

    /// <summary>A comparison with SQL Server semantics: dates compare as dates, strings case-insensitively, strings against numbers as numbers.</summary>
    public string Compare((string sql, SqlType type) l, (string sql, SqlType type) r, string op)
    {
        var lt = l.type; var rt = r.type;
        if (lt.IsDateLike || rt.IsDateLike)
        {
            if (lt.K == rt.K) return $"({l.sql} {op} {r.sql})";
            return $"(dt({l.sql}) {op} dt({r.sql}))";
        }
        if ((lt.IsString || lt.K == TK.Null || lt.K == TK.Guid) && (rt.IsString || rt.K == TK.Null || rt.K == TK.Guid))
            return $"({l.sql} {op} {r.sql} COLLATE CI)";
        if (lt.IsString && rt.IsNumeric) return $"(tonum({l.sql}) {op} {r.sql})";
        if (rt.IsString && lt.IsNumeric) return $"({l.sql} {op} tonum({r.sql}))";
        return $"({l.sql} {op} {r.sql})";
    }

    string CompareOperand((string sql, SqlType type) x, SqlType other)
    {
        if (other.IsDateLike && x.type.K != other.K) return $"dt({x.sql})";
        if (other.IsNumeric && x.type.IsString) return $"tonum({x.sql})";
        return x.sql;
    }

    (string, SqlType) CaseSql(CaseExpr ce, Scope sc)
    {
        var whens = new List<(string cond, (string sql, SqlType type) val)>();
        (string sql, SqlType type)? op = ce.Operand != null ? Ex(ce.Operand, sc) : null;
        foreach (var (w, t) in ce.Whens)
        {
            string cond = op.HasValue ? Compare(op.Value, Ex(w, sc), "=") : Ex(w, sc).sql;
            whens.Add((cond, Ex(t, sc)));
        }
        var els = ce.Else != null ? Ex(ce.Else, sc) : ("NULL", SqlType.NullT);
        var type = whens.Select(x => x.val.type).Aggregate(els.Item2, Types.Union);
        var sb = new StringBuilder("CASE");
        foreach (var (cond, val) in whens) sb.Append(" WHEN ").Append(cond).Append(" THEN ").Append(Align(val, type));
        sb.Append(" ELSE ").Append(Align(els, type)).Append(" END");
        return (sb.ToString(), type);
    }

    /// <summary>Converts a branch value to the result type only where SQLite would otherwise keep a different representation.</summary>
    string Align((string sql, SqlType type) v, SqlType to)
    {
        if (v.type.K == TK.Null || v.type.K == to.K) return v.sql;
        if (to.IsString && !v.type.IsString) return Conv(v.sql, v.type, to);
        if (to.IsDateLike || to.K == TK.Bit) return Conv(v.sql, v.type, to);
        if (to.IsNumeric && v.type.IsString) return Conv(v.sql, v.type, to);
        return v.sql;
    }

    // =================================================================== conversions
    static string Kind(SqlType t) => t.K switch
    {
        TK.Decimal or TK.Money => "d", TK.Float or TK.Real => "f", TK.Bit => "b", TK.Date => "date",
        TK.DateTime or TK.DateTime2 or TK.SmallDateTime => "dt", _ when t.IsInteger => "i", _ => "s"
    };

    /// <summary>CAST/CONVERT, and the conversion of a value stored into a column (table/col given: strings are then checked for truncation).</summary>
    public string Conv(string sql, SqlType from, SqlType to, string table = null, string col = null, int style = 0)
    {
        if (from.K == TK.Null) return sql;
        switch (to.K)
        {
            case TK.Int: case TK.BigInt: case TK.SmallInt: case TK.TinyInt:
                if (from.IsString) return $"toint({sql}, '{to}')";
                if (from.IsInteger) return sql;
                // SQL Server refuses an explicit conversion from date or datetime2 to int, and
                // rounds a datetime past noon up to the next day. Here every date-like value gives
                // datediff's day count from 1900-01-01.
                if (from.IsDateLike) return $"datediff('day', '1900-01-01', {sql})";
                return $"CAST({sql} AS INTEGER)";
            case TK.Bit: return from.K == TK.Bit ? sql : $"tobit({sql})";
            case TK.Decimal: return $"dround({sql}, {to.P}, {to.S})";
            case TK.Money: return $"dround({sql}, 19, 4)";
            case TK.Float: case TK.Real: return from.IsString ? $"CAST(tonum({sql}) AS REAL)" : $"CAST({sql} AS REAL)";
            case TK.Date: return $"todate({sql})";
            case TK.DateTime: case TK.DateTime2: case TK.SmallDateTime: return from.K == to.K ? sql : $"dt({sql})";
            // A string that is not a valid GUID is only upper-cased here. SQL Server raises a
            // conversion error for it.
            case TK.Guid: return from.K == TK.Guid ? sql : $"upper({sql})";
            // The target length is not applied. SQL Server truncates or zero-pads a value cast to
            // binary(n).
            case TK.Binary: case TK.VarBinary: return sql;
        }
        if (to.IsString)
        {
            string v = from.IsString || from.K == TK.Guid ? sql : $"tostr({sql}, '{Kind(from)}', {(from.K == TK.Decimal ? from.S : from.K == TK.Money ? 4 : 0)}, {style})";
            if (to.Len < 0) return v;
            if (table != null)
                return (from.IsString && from.Len >= 0 && from.Len <= to.Len) ? v : $"chklen({v}, {to.Len}, {Str(Db + ".dbo." + table)}, {Str(col)})";
            // A non-string value too long for the target is cut off here. SQL Server instead gives
            // '*' when an integer is cast to a char or varchar that is too short, for example
            // CAST(12345 AS varchar(2)).
            return (from.IsString && from.Len >= 0 && from.Len <= to.Len) ? v : $"substr({v}, 1, {to.Len})";
        }
        return sql;
    }
}

/// <summary>SQL Server's typing rules for expressions.</summary>
static class Types
{
    public static SqlType Union(SqlType a, SqlType b)
    {
        if (a.K == TK.Null) return b;
        if (b.K == TK.Null) return a;
        if (a.IsString && b.IsString)
        {
            bool uni = a.K is TK.NVarChar or TK.NChar || b.K is TK.NVarChar or TK.NChar;
            int len = a.Len < 0 || b.Len < 0 ? -1 : Math.Max(a.Len, b.Len);
            return new SqlType(uni ? TK.NVarChar : TK.VarChar, len);
        }
        var hi = a.Precedence >= b.Precedence ? a : b;
        if (hi.K == TK.Decimal && a.IsExactNumeric && b.IsExactNumeric)
        {
            var (p1, s1) = a.DecPS; var (p2, s2) = b.DecPS;
            int sc = Math.Max(s1, s2);
            return SqlType.Dec(Math.Min(38, Math.Max(p1 - s1, p2 - s2) + sc), sc);
        }
        if (hi.K == TK.Bit) return a.K == TK.Bit && b.K == TK.Bit ? SqlType.Bit : hi;
        return hi;
    }

    public static SqlType Arith(string op, SqlType a, SqlType b)
    {
        if (a.K == TK.Null) a = b.K == TK.Null ? SqlType.Int : b;
        if (b.K == TK.Null) b = a;
        if (a.IsString && b.IsString) return Types.Union(a, b);
        if (a.IsString) a = b; if (b.IsString) b = a;
        // Real with real gives float here. In SQL Server, real arithmetic on two real operands
        // stays real.
        if (a.K is TK.Float or TK.Real || b.K is TK.Float or TK.Real) return SqlType.Float;
        if (a.IsDateLike) return a;
        if (b.IsDateLike) return b;
        if (a.K == TK.Decimal || b.K == TK.Decimal || a.K == TK.Money || b.K == TK.Money)
        {
            // Only + and - keep money here, so money * int or money / int yields a decimal type.
            // SQL Server returns money for these, because money outranks int.
            if ((a.K == TK.Money || b.K == TK.Money) && a.K != TK.Decimal && b.K != TK.Decimal && op is "+" or "-") return new SqlType(TK.Money);
            var (p1, s1) = a.DecPS; var (p2, s2) = b.DecPS;
            int p, s;
            switch (op)
            {
                case "*": p = p1 + p2 + 1; s = s1 + s2; break;
                case "/": s = Math.Max(6, s1 + p2 + 1); p = p1 - s1 + s2 + s; break;
                case "%": s = Math.Max(s1, s2); p = Math.Min(p1 - s1, p2 - s2) + s; break;
                default: s = Math.Max(s1, s2); p = Math.Max(p1 - s1, p2 - s2) + s + 1; break;
            }
            if (p > 38) { int intDigits = p - s; s = Math.Max(Math.Min(s, 6), 38 - intDigits); p = 38; if (s > p) s = p; }
            return SqlType.Dec(p, s);
        }
        var hi = a.Precedence >= b.Precedence ? a : b;
        return hi.K == TK.Bit ? SqlType.Int : hi;
    }
}
