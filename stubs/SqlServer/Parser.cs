// SQL Server stand-in (SQL Server can't run on these machines): this file reads T-SQL text.
// A tokenizer and a recursive-descent parser turn a batch into statements and expression trees
// (SELECT/INSERT/UPDATE/DELETE, IF/ELSE, DECLARE/SET, DDL, and server statements kept as token lists).
using System.Globalization;
using System.Text;

namespace SqlServerStandIn;

sealed class SqlError : Exception
{
    public int Number; public byte Class; public byte State;
    public SqlError(int number, string message, byte cls = 16, byte state = 1) : base(message) { Number = number; Class = cls; State = state; }
}

enum T { Ident, QIdent, Str, NStr, Num, Var, GVar, Op, EOF, Bin }

sealed class Tok
{
    public T Kind; public string Text; public int Line;
    public bool Is(string kw) => Kind == T.Ident && Text.Equals(kw, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == T.Op && Text == op;
    public bool IsName => Kind == T.Ident || Kind == T.QIdent;
    public override string ToString() => Text;
}

static class Lexer
{
    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>(); int i = 0, line = 1;
        while (i < s.Length)
        {
            char c = s[i];
            if (c == '\n') { line++; i++; continue; }
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
            {
                int depth = 0;
                do
                {
                    if (s[i] == '/' && i + 1 < s.Length && s[i + 1] == '*') { depth++; i += 2; }
                    else if (s[i] == '*' && i + 1 < s.Length && s[i + 1] == '/') { depth--; i += 2; }
                    else { if (s[i] == '\n') line++; i++; }
                } while (depth > 0 && i < s.Length);
                continue;
            }
            int start = i;
            if ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'') { i++; r.Add(new Tok { Kind = T.NStr, Text = ReadQuoted(s, ref i, '\'', '\'', ref line), Line = line }); continue; }
            if (c == '\'') { r.Add(new Tok { Kind = T.Str, Text = ReadQuoted(s, ref i, '\'', '\'', ref line), Line = line }); continue; }
            if (c == '[') { r.Add(new Tok { Kind = T.QIdent, Text = ReadQuoted(s, ref i, '[', ']', ref line), Line = line }); continue; }
            // Double quotes always delimit an identifier here. In SQL Server that holds only while
            // QUOTED_IDENTIFIER is ON; with it OFF, "text" is a character string.
            if (c == '"') { r.Add(new Tok { Kind = T.QIdent, Text = ReadQuoted(s, ref i, '"', '"', ref line), Line = line }); continue; }
            if (c == '0' && i + 1 < s.Length && (s[i + 1] == 'x' || s[i + 1] == 'X'))
            {
                i += 2; while (i < s.Length && Uri.IsHexDigit(s[i])) i++;
                r.Add(new Tok { Kind = T.Bin, Text = s.Substring(start + 2, i - start - 2), Line = line }); continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
            {
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                { i += 2; while (i < s.Length && char.IsDigit(s[i])) i++; }
                r.Add(new Tok { Kind = T.Num, Text = s.Substring(start, i - start), Line = line }); continue;
            }
            if (c == '@')
            {
                bool g = i + 1 < s.Length && s[i + 1] == '@'; i += g ? 2 : 1;
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                r.Add(new Tok { Kind = g ? T.GVar : T.Var, Text = s.Substring(start, i - start), Line = line }); continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '#')
            {
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                r.Add(new Tok { Kind = T.Ident, Text = s.Substring(start, i - start), Line = line }); continue;
            }
            string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
            if (two is "<>" or "!=" or "<=" or ">=" or "!<" or "!>" or "+=" or "-=" or "*=" or "/=")
            { r.Add(new Tok { Kind = T.Op, Text = two, Line = line }); i += 2; continue; }
            r.Add(new Tok { Kind = T.Op, Text = c.ToString(), Line = line }); i++;
        }
        r.Add(new Tok { Kind = T.EOF, Text = "", Line = line });
        return r;
    }

    static string ReadQuoted(string s, ref int i, char open, char close, ref int line)
    {
        var sb = new StringBuilder(); i++;
        while (true)
        {
            if (i >= s.Length) throw new SqlError(105, $"Unclosed quotation mark after the character string '{sb}'.", 15);
            char c = s[i];
            if (c == '\n') line++;
            if (c == close) { if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
            sb.Append(c); i++;
        }
        return sb.ToString();
    }
}

// ---------------------------------------------------------------- expression tree
abstract class Expr { }
sealed class Lit : Expr { public object Value; public SqlType Type; }
sealed class ColRef : Expr { public List<string> Parts; public string Name => Parts[^1]; public string Qualifier => Parts.Count > 1 ? Parts[^2] : null; }
sealed class VarRef : Expr { public string Name; }
sealed class GlobalRef : Expr { public string Name; }
sealed class FuncCall : Expr { public string Name; public List<Expr> Args = new(); public bool Star, Distinct; }
sealed class CastExpr : Expr { public Expr E; public SqlType To; public Expr Style; public bool Try; }
sealed class Unary : Expr { public string Op; public Expr E; }
sealed class Binary : Expr { public string Op; public Expr L, R; }
sealed class LikeExpr : Expr { public Expr E, Pattern, Escape; public bool Not; }
sealed class BetweenExpr : Expr { public Expr E, Lo, Hi; public bool Not; }
sealed class InExpr : Expr { public Expr E; public List<Expr> List; public SelectStmt Sub; public bool Not; }
sealed class IsNullExpr : Expr { public Expr E; public bool Not; }
sealed class ExistsExpr : Expr { public SelectStmt Sub; }
sealed class SubqueryExpr : Expr { public SelectStmt Sub; }
sealed class CaseExpr : Expr { public Expr Operand; public List<(Expr when, Expr then)> Whens = new(); public Expr Else; }
sealed class StarExpr : Expr { public string Qualifier; }

// ---------------------------------------------------------------- statements
abstract class Stmt { public int Line; }
sealed class SelectItem { public Expr E; public string Alias; public string AssignVar; }
sealed class TableSource { public List<string> Name; public SelectStmt Derived; public string Alias; public List<Join> Joins = new(); }
sealed class Join { public string Kind; public TableSource Source; public Expr On; }
sealed class OrderItem { public Expr E; public bool Desc; }
sealed class SelectCore
{
    public bool Distinct; public Expr Top; public List<SelectItem> Items = new(); public List<TableSource> From = new();
    public Expr Where, Having; public List<Expr> GroupBy = new(); public List<string> Into;
}
sealed class SelectStmt : Stmt
{
    public SelectCore First; public List<(string op, SelectCore core)> Rest = new();
    public List<OrderItem> OrderBy = new(); public Expr Offset, Fetch;
}
sealed class InsertStmt : Stmt { public List<string> Table; public List<string> Columns; public List<List<Expr>> Rows; public SelectStmt Source; public List<SelectItem> Output; public bool DefaultValues; }
sealed class UpdateStmt : Stmt { public List<string> Table; public List<(string col, string op, Expr e)> Sets = new(); public List<SelectItem> Output; public List<TableSource> From; public Expr Where; public Expr Top; }
sealed class DeleteStmt : Stmt { public List<string> Table; public List<SelectItem> Output; public Expr Where; public List<TableSource> From; public Expr Top; }
sealed class IfStmt : Stmt { public Expr Cond; public Stmt Then, Else; }
sealed class WhileStmt : Stmt { public Expr Cond; public Stmt Body; }
sealed class BlockStmt : Stmt { public List<Stmt> Body = new(); }
sealed class DeclareStmt : Stmt { public List<(string name, SqlType type, Expr init)> Vars = new(); }
sealed class SetVarStmt : Stmt { public string Name, Op; public Expr E; }
sealed class ColumnDef
{
    public string Name; public string Type; public bool Nullable = true; public bool Identity; public long Seed = 1, Incr = 1;
    public string Default; public string DefaultName;
}
sealed class ConstraintDef { public string Name, Kind; public List<string> Cols = new(); public string RefTable; public List<string> RefCols = new(); public string OnDelete, OnUpdate, Check; }
sealed class CreateTableStmt : Stmt { public List<string> Table; public List<ColumnDef> Columns = new(); public List<ConstraintDef> Constraints = new(); }
sealed class AlterTableStmt : Stmt { public List<string> Table; public string Action; public List<ColumnDef> Columns = new(); public List<ConstraintDef> Constraints = new(); public List<string> Names = new(); }
sealed class CreateIndexStmt : Stmt { public string Name; public bool Unique; public List<string> Table; public List<string> Cols = new(); }
sealed class DropStmt : Stmt { public string What; public List<List<string>> Names = new(); public bool IfExists; }
sealed class TranStmt : Stmt { public string Action; }
sealed class RawStmt : Stmt { public List<Tok> Toks; public string Keyword => Toks[0].Text.ToUpperInvariant(); }
sealed class NoopStmt : Stmt { }

sealed class Parser
{
    readonly List<Tok> t; int p;
    public Parser(string sql) { t = Lexer.Lex(sql); }

    Tok Cur => t[p];
    Tok Peek(int n = 1) => t[Math.Min(p + n, t.Count - 1)];
    Tok Next() => t[p++];
    bool Kw(string k) => Cur.Is(k);
    bool Accept(string k) { if (Cur.Is(k)) { p++; return true; } return false; }
    bool AcceptOp(string o) { if (Cur.IsOp(o)) { p++; return true; } return false; }
    void Expect(string k) { if (!Accept(k)) throw Syntax(); }
    void ExpectOp(string o) { if (!AcceptOp(o)) throw Syntax(); }
    SqlError Syntax() => Cur.Kind == T.EOF ? new SqlError(102, "Incorrect syntax near ')'.".Replace("')'", $"'{(p > 0 ? t[p - 1].Text : "")}'"), 15)
        : new SqlError(102, $"Incorrect syntax near '{Cur.Text}'.", 15);

    static readonly HashSet<string> Reserved = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT","FROM","WHERE","GROUP","ORDER","HAVING","UNION","EXCEPT","INTERSECT","INTO","INSERT","UPDATE","DELETE","IF","ELSE","END",
        "BEGIN","SET","DECLARE","EXEC","EXECUTE","RETURN","JOIN","INNER","LEFT","RIGHT","FULL","CROSS","OUTER","ON","AS","WHEN","THEN","AND",
        "OR","NOT","CASE","VALUES","OUTPUT","WITH","OPTION","FOR","OFFSET","FETCH","USE","CREATE","ALTER","DROP","PRINT","WHILE","COMMIT",
        "ROLLBACK","GO","BACKUP","RESTORE","TRUNCATE","KILL","IS","IN","LIKE","BETWEEN","NULL","APPLY","DEFAULT"
    };

    public List<Stmt> ParseBatch()
    {
        var list = new List<Stmt>();
        while (true)
        {
            while (AcceptOp(";")) { }
            if (Cur.Kind == T.EOF) break;
            list.Add(Statement());
        }
        return list;
    }

    Stmt Statement()
    {
        int line = Cur.Line;
        var s = StatementInner();
        s.Line = line;
        while (AcceptOp(";")) { }
        return s;
    }

    Stmt StatementInner()
    {
        var c = Cur;
        if (c.IsOp("(") ) return SelectStatement();
        if (c.Kind != T.Ident) throw Syntax();
        switch (c.Text.ToUpperInvariant())
        {
            case "SELECT": case "WITH": return SelectStatement();
            case "INSERT": return Insert();
            case "UPDATE": return Update();
            case "DELETE": return Delete();
            case "IF":
            {
                p++; var s = new IfStmt { Cond = Expression() };
                s.Then = Statement();
                if (Accept("ELSE")) s.Else = Statement();
                return s;
            }
            case "WHILE": { p++; var s = new WhileStmt { Cond = Expression() }; s.Body = Statement(); return s; }
            case "BEGIN":
                if (Peek().Is("TRAN") || Peek().Is("TRANSACTION")) { p += 2; if (Cur.IsName && !Reserved.Contains(Cur.Text)) p++; return new TranStmt { Action = "BEGIN" }; }
                if (Peek().Is("TRY") || Peek().Is("CATCH")) throw new SqlError(102, "TRY/CATCH is not supported by the stand-in.", 15);
                {
                    p++; var b = new BlockStmt();
                    while (!Kw("END")) { if (Cur.Kind == T.EOF) throw Syntax(); while (AcceptOp(";")) { } if (Kw("END")) break; b.Body.Add(Statement()); }
                    p++; return b;
                }
            case "COMMIT": case "ROLLBACK":
            {
                p++; if (Cur.Is("TRAN") || Cur.Is("TRANSACTION") || Cur.Is("WORK")) p++;
                // A transaction or savepoint name after COMMIT or ROLLBACK is read and dropped, so
                // ROLLBACK TRANSACTION name yields a plain ROLLBACK. In SQL Server, a savepoint
                // name rolls back only to that savepoint.
                if (Cur.IsName && !Reserved.Contains(Cur.Text)) p++;
                return new TranStmt { Action = c.Text.ToUpperInvariant() };
            }
            case "SAVE": throw new SqlError(102, "SAVE TRANSACTION is not supported by the stand-in.", 15);
            case "DECLARE":
            {
                p++; var d = new DeclareStmt();
                do
                {
                    if (Cur.Kind != T.Var) throw Syntax();
                    string name = Next().Text; Accept("AS");
                    var type = DataType();
                    Expr init = null; if (AcceptOp("=")) init = Expression();
                    d.Vars.Add((name, type, init));
                } while (AcceptOp(","));
                return d;
            }
            case "SET":
                if (Peek().Kind == T.Var)
                {
                    p++; string name = Next().Text; string op = Next().Text;
                    if (op is not ("=" or "+=" or "-=" or "*=" or "/=")) throw Syntax();
                    return new SetVarStmt { Name = name, Op = op, E = Expression() };
                }
                return Raw();
            case "CREATE":
                if (Peek().Is("TABLE")) return CreateTable();
                if (Peek().Is("INDEX") || Peek().Is("UNIQUE") || Peek().Is("NONCLUSTERED") || Peek().Is("CLUSTERED")) return CreateIndex();
                return Raw();
            case "ALTER":
                if (Peek().Is("TABLE")) return AlterTable();
                return Raw();
            case "DROP":
            {
                if (!(Peek().Is("TABLE") || Peek().Is("INDEX") || Peek().Is("VIEW") || Peek().Is("PROCEDURE") || Peek().Is("PROC"))) return Raw();
                p++; var d = new DropStmt { What = Next().Text.ToUpperInvariant() };
                if (Cur.Is("IF") && Peek().Is("EXISTS")) { p += 2; d.IfExists = true; }
                do { var n = QualifiedName(); if (d.What == "INDEX" && Accept("ON")) n = QualifiedName(); d.Names.Add(n); } while (AcceptOp(","));
                return d;
            }
            // SQL Server itself rejects GO, which client tools treat as a batch separator. Here it
            // parses as a statement that does nothing, and a count after it is skipped, so nothing
            // is repeated.
            case "GO": p++; if (Cur.Kind == T.Num) p++; return new NoopStmt();
            default: return Raw();
        }
    }

    /// <summary>Statements the catalogue handles by pattern (USE, BACKUP, RESTORE, EXEC, ALTER DATABASE/LOGIN, SET options ...): tokens up to the statement end.</summary>
    Stmt Raw()
    {
        var toks = new List<Tok>(); int depth = 0;
        toks.Add(Next());
        while (Cur.Kind != T.EOF)
        {
            if (depth == 0 && Cur.IsOp(";")) break;
            if (depth == 0 && toks.Count > 0 && Cur.Kind == T.Ident && StartsStatement(Cur) && !ContinuesRaw(toks, Cur)) break;
            if (Cur.IsOp("(")) depth++;
            if (Cur.IsOp(")")) depth--;
            toks.Add(Next());
        }
        return new RawStmt { Toks = toks };
    }

    static bool ContinuesRaw(List<Tok> toks, Tok cur)
    {
        // ALTER DATABASE X SET ... keeps its SET, "WITH ROLLBACK IMMEDIATE" keeps its ROLLBACK.
        var last = toks[^1];
        return last.IsOp("=") || last.IsOp(",") || (cur.Is("SET") && toks[0].Is("ALTER") && !toks.Any(x => x.Is("SET")))
            || (cur.Is("ROLLBACK") && last.Is("WITH"));
    }

    static bool StartsStatement(Tok k) => k.Kind == T.Ident && k.Text.ToUpperInvariant() is "SELECT" or "INSERT" or "UPDATE" or "DELETE" or "IF"
        or "BEGIN" or "END" or "ELSE" or "DECLARE" or "USE" or "CREATE" or "ALTER" or "DROP" or "EXEC" or "EXECUTE" or "PRINT" or "GO"
        or "BACKUP" or "RESTORE" or "COMMIT" or "ROLLBACK" or "WHILE" or "TRUNCATE" or "RETURN" or "KILL" or "SET";

    public List<string> QualifiedName()
    {
        var parts = new List<string>();
        if (!Cur.IsName) throw Syntax();
        parts.Add(Next().Text);
        while (Cur.IsOp("."))
        {
            p++;
            // An empty middle part, as in db..table, is filled with dbo. SQL Server resolves it to
            // the caller's default schema, which need not be dbo.
            if (Cur.IsOp(".")) { parts.Add("dbo"); continue; }
            if (!Cur.IsName) throw Syntax();
            parts.Add(Next().Text);
        }
        return parts;
    }

    public SqlType DataType(int defaultLen = 1)
    {
        if (!Cur.IsName) throw Syntax();
        var parts = QualifiedName();
        string name = parts[^1];
        if (name.Equals("double", StringComparison.OrdinalIgnoreCase) && Accept("precision")) name = "float";
        int a = 0, b = 0; bool hasA = false, max = false;
        if (AcceptOp("("))
        {
            if (Accept("MAX")) max = true;
            else { a = int.Parse(Next().Text); hasA = true; if (AcceptOp(",")) b = int.Parse(Next().Text); }
            ExpectOp(")");
        }
        if (!hasA && !max && defaultLen != 1 && name.ToLowerInvariant() is "char" or "varchar" or "nchar" or "nvarchar" or "binary" or "varbinary") { a = defaultLen; hasA = true; }
        // The error always names #1. SQL Server numbers the column, parameter or variable whose
        // type it cannot find.
        return SqlType.Parse(name, a, b, hasA, max) ?? throw new SqlError(2715, $"Column, parameter, or variable #1: Cannot find data type {name}.");
    }

    string DataTypeText()
    {
        int s = p; DataType();
        var sb = new StringBuilder();
        for (int i = s; i < p; i++) sb.Append(t[i].Text);
        return sb.ToString();
    }

    // ------------------------------------------------------------ SELECT
    SelectStmt SelectStatement()
    {
        if (Kw("WITH")) throw new SqlError(102, "Common table expressions are not supported by the stand-in.", 15);
        var s = new SelectStmt { First = SelectCoreOrParen() };
        while (true)
        {
            string op;
            if (Accept("UNION")) op = Accept("ALL") ? "UNION ALL" : "UNION";
            else if (Accept("EXCEPT")) op = "EXCEPT";
            else if (Accept("INTERSECT")) op = "INTERSECT";
            else break;
            s.Rest.Add((op, SelectCoreOrParen()));
        }
        if (Accept("ORDER")) { Expect("BY"); s.OrderBy = OrderList(); }
        if (Accept("OFFSET"))
        {
            s.Offset = Expression(); if (!Accept("ROWS")) Accept("ROW");
            if (Accept("FETCH")) { if (!Accept("NEXT")) Accept("FIRST"); s.Fetch = Expression(); if (!Accept("ROWS")) Accept("ROW"); Expect("ONLY"); }
        }
        // The hints inside OPTION (...) are skipped by counting brackets and are neither checked
        // nor kept. SQL Server validates query hints and applies them to the plan.
        if (Accept("OPTION")) { ExpectOp("("); int d = 1; while (d > 0) { if (Cur.IsOp("(")) d++; if (Cur.IsOp(")")) d--; p++; } }
        return s;
    }

    SelectCore SelectCoreOrParen()
    {
        if (AcceptOp("("))
        {
            var inner = SelectStatement(); ExpectOp(")");
            if (inner.Rest.Count > 0 || inner.OrderBy.Count > 0) throw new SqlError(102, "Parenthesised compound SELECT is not supported by the stand-in.", 15);
            return inner.First;
        }
        return SelectCore();
    }

    List<OrderItem> OrderList()
    {
        var l = new List<OrderItem>();
        do { var e = Expression(); bool desc = false; if (Accept("DESC")) desc = true; else Accept("ASC"); l.Add(new OrderItem { E = e, Desc = desc }); } while (AcceptOp(","));
        return l;
    }

    SelectCore SelectCore()
    {
        Expect("SELECT");
        var c = new SelectCore();
        if (Accept("DISTINCT")) c.Distinct = true; else Accept("ALL");
        if (Accept("TOP"))
        {
            if (AcceptOp("(")) { c.Top = Expression(); ExpectOp(")"); } else c.Top = Primary();
            if (Kw("PERCENT")) throw new SqlError(102, "TOP PERCENT is not supported by the stand-in.", 15);
            // WITH TIES is consumed, but SelectCore has no field for it, so the tree reads as a
            // plain TOP. In SQL Server it also returns rows that tie with the last one under ORDER
            // BY.
            if (Accept("WITH")) Expect("TIES");
        }
        do c.Items.Add(SelectItem()); while (AcceptOp(","));
        if (Accept("INTO")) c.Into = QualifiedName();
        if (Accept("FROM")) c.From = FromList();
        if (Accept("WHERE")) c.Where = Expression();
        if (Accept("GROUP")) { Expect("BY"); do c.GroupBy.Add(Expression()); while (AcceptOp(",")); }
        if (Accept("HAVING")) c.Having = Expression();
        return c;
    }

    SelectItem SelectItem()
    {
        if (Cur.IsOp("*")) { p++; return new SelectItem { E = new StarExpr() }; }
        if (Cur.IsName && Peek().IsOp(".") && Peek(2).IsOp("*")) { var q = Next().Text; p += 2; return new SelectItem { E = new StarExpr { Qualifier = q } }; }
        if (Cur.Kind == T.Var && (Peek().IsOp("=") || Peek().IsOp("+=")))
        {
            string v = Next().Text; p++;
            return new SelectItem { AssignVar = v, E = Expression() };
        }
        if ((Cur.IsName || Cur.Kind == T.Str) && Peek().IsOp("=") && !Reserved.Contains(Cur.Text))
        {
            string alias = Next().Text; p++;
            return new SelectItem { Alias = alias, E = Expression() };
        }
        var item = new SelectItem { E = Expression() };
        if (Accept("AS")) item.Alias = Next().Text;
        else if ((Cur.Kind == T.QIdent || Cur.Kind == T.Str || (Cur.Kind == T.Ident && !Reserved.Contains(Cur.Text)))) item.Alias = Next().Text;
        return item;
    }

    List<TableSource> FromList()
    {
        var l = new List<TableSource>();
        do
        {
            var ts = TableSourceItem();
            while (true)
            {
                string kind = null;
                if (Accept("JOIN")) kind = "INNER";
                else if (Kw("INNER") && Peek().Is("JOIN")) { p += 2; kind = "INNER"; }
                else if ((Kw("LEFT") || Kw("RIGHT") || Kw("FULL")) && (Peek().Is("JOIN") || Peek().Is("OUTER")))
                { kind = Next().Text.ToUpperInvariant(); Accept("OUTER"); Expect("JOIN"); }
                else if (Kw("CROSS") && Peek().Is("JOIN")) { p += 2; kind = "CROSS"; }
                else break;
                var j = new Join { Kind = kind, Source = TableSourceItem() };
                if (kind != "CROSS") { Expect("ON"); j.On = Expression(); }
                ts.Joins.Add(j);
            }
            l.Add(ts);
        } while (AcceptOp(","));
        return l;
    }

    TableSource TableSourceItem()
    {
        var ts = new TableSource();
        if (AcceptOp("("))
        {
            if (!(Kw("SELECT") || Cur.IsOp("("))) throw new SqlError(102, "Parenthesised joins are not supported by the stand-in.", 15);
            ts.Derived = SelectStatement(); ExpectOp(")");
        }
        else ts.Name = QualifiedName();
        if (Accept("AS")) ts.Alias = Next().Text;
        else if (Cur.Kind == T.QIdent || (Cur.Kind == T.Ident && !Reserved.Contains(Cur.Text))) ts.Alias = Next().Text;
        // Table hints such as WITH (NOLOCK) are skipped up to the next closing bracket and not
        // kept. SQL Server applies them to locking and access for that table.
        if (Kw("WITH") && Peek().IsOp("(")) { p += 2; while (!Cur.IsOp(")")) p++; p++; }
        if (ts.Derived != null && ts.Alias == null) throw new SqlError(102, "Incorrect syntax near ')'.", 15);
        return ts;
    }

    // ------------------------------------------------------------ DML
    List<SelectItem> OutputClause()
    {
        if (!Accept("OUTPUT")) return null;
        var l = new List<SelectItem>();
        do l.Add(SelectItem()); while (AcceptOp(","));
        if (Kw("INTO")) throw new SqlError(102, "OUTPUT INTO is not supported by the stand-in.", 15);
        return l;
    }

    Stmt Insert()
    {
        Expect("INSERT"); Accept("INTO");
        var s = new InsertStmt { Table = QualifiedName() };
        if (Cur.IsOp("(") && !(Peek().Is("SELECT")))
        {
            p++; s.Columns = new List<string>();
            do s.Columns.Add(Next().Text); while (AcceptOp(","));
            ExpectOp(")");
        }
        s.Output = OutputClause();
        if (Accept("VALUES"))
        {
            s.Rows = new List<List<Expr>>();
            do
            {
                ExpectOp("("); var row = new List<Expr>();
                do row.Add(Kw("DEFAULT") ? DefaultMarker(Next()) : Expression()); while (AcceptOp(","));
                ExpectOp(")"); s.Rows.Add(row);
            } while (AcceptOp(","));
        }
        else if (Accept("DEFAULT")) { Expect("VALUES"); s.DefaultValues = true; }
        else if (Kw("SELECT") || Cur.IsOp("(")) s.Source = SelectStatement();
        else throw Syntax();
        return s;
    }

    static Expr DefaultMarker(Tok _) => new FuncCall { Name = "__DEFAULT" };

    Stmt Update()
    {
        Expect("UPDATE");
        var s = new UpdateStmt();
        if (Accept("TOP")) { ExpectOp("("); s.Top = Expression(); ExpectOp(")"); }
        s.Table = QualifiedName();
        if (Kw("WITH") && Peek().IsOp("(")) { p += 2; while (!Cur.IsOp(")")) p++; p++; }
        Expect("SET");
        do
        {
            var col = QualifiedName();
            string op = Next().Text;
            if (op is not ("=" or "+=" or "-=" or "*=" or "/=")) throw Syntax();
            s.Sets.Add((col[^1], op, Kw("DEFAULT") ? DefaultMarker(Next()) : Expression()));
        } while (AcceptOp(","));
        s.Output = OutputClause();
        if (Accept("FROM")) s.From = FromList();
        if (Accept("WHERE")) s.Where = Expression();
        return s;
    }

    Stmt Delete()
    {
        Expect("DELETE");
        var s = new DeleteStmt();
        if (Accept("TOP")) { ExpectOp("("); s.Top = Expression(); ExpectOp(")"); }
        Accept("FROM");
        s.Table = QualifiedName();
        s.Output = OutputClause();
        if (Accept("FROM")) s.From = FromList();
        if (Accept("WHERE")) s.Where = Expression();
        return s;
    }

    // ------------------------------------------------------------ DDL
    Stmt CreateTable()
    {
        p += 2;
        var s = new CreateTableStmt { Table = QualifiedName() };
        ExpectOp("(");
        do
        {
            if (Cur.IsOp(")")) break;
            if (Kw("CONSTRAINT") || Kw("PRIMARY") || Kw("UNIQUE") || Kw("FOREIGN") || Kw("CHECK")) s.Constraints.Add(TableConstraint());
            else s.Columns.Add(ColumnDefinition(s.Constraints));
        } while (AcceptOp(","));
        ExpectOp(")");
        SkipStorage();
        return s;
    }

    void SkipStorage()
    {
        while (true)
        {
            if (Kw("ON") || Kw("TEXTIMAGE_ON")) { p++; if (Cur.IsName) p++; continue; }
            if (Kw("WITH") && Peek().IsOp("(")) { p += 2; int d = 1; while (d > 0) { if (Cur.IsOp("(")) d++; if (Cur.IsOp(")")) d--; p++; } continue; }
            break;
        }
    }

    ColumnDef ColumnDefinition(List<ConstraintDef> constraints)
    {
        var c = new ColumnDef { Name = Next().Text, Type = DataTypeText() };
        while (true)
        {
            if (Accept("IDENTITY")) { c.Identity = true; c.Nullable = false; if (AcceptOp("(")) { c.Seed = long.Parse(SignedNum()); ExpectOp(","); c.Incr = long.Parse(SignedNum()); ExpectOp(")"); } }
            else if (Kw("NOT") && Peek().Is("NULL")) { p += 2; c.Nullable = false; }
            else if (Accept("NULL")) c.Nullable = true;
            else if (Accept("COLLATE")) p++;
            else if (Accept("ROWGUIDCOL") || Accept("SPARSE")) { }
            else
            {
                string name = null;
                if (Accept("CONSTRAINT")) name = Next().Text;
                if (Accept("DEFAULT")) { c.Default = ExprText(); c.DefaultName = name; }
                else if (Kw("PRIMARY") || Kw("UNIQUE") || Kw("CHECK") || Kw("REFERENCES") || Kw("FOREIGN"))
                {
                    var k = ColumnConstraint(c.Name); k.Name = name; constraints.Add(k);
                    if (k.Kind == "PK") c.Nullable = false;
                }
                else if (name != null) throw Syntax();
                else break;
            }
        }
        return c;
    }

    string SignedNum() { string sgn = AcceptOp("-") ? "-" : ""; return sgn + Next().Text; }

    /// <summary>Source text of one expression (for DEFAULT and CHECK), re-joined from tokens in a re-parsable form.</summary>
    string ExprText()
    {
        int s = p; Expression();
        var sb = new StringBuilder();
        for (int i = s; i < p; i++)
        {
            var k = t[i];
            sb.Append(k.Kind switch
            {
                T.Str => "'" + k.Text.Replace("'", "''") + "'", T.NStr => "N'" + k.Text.Replace("'", "''") + "'",
                T.QIdent => "[" + k.Text.Replace("]", "]]") + "]", T.Bin => "0x" + k.Text, _ => k.Text
            });
            sb.Append(' ');
        }
        return sb.ToString().Trim();
    }

    ConstraintDef ColumnConstraint(string col)
    {
        var k = new ConstraintDef();
        if (Accept("PRIMARY")) { Expect("KEY"); k.Kind = "PK"; k.Cols.Add(col); Accept("CLUSTERED"); Accept("NONCLUSTERED"); }
        else if (Accept("UNIQUE")) { k.Kind = "UQ"; k.Cols.Add(col); Accept("CLUSTERED"); Accept("NONCLUSTERED"); }
        else if (Accept("CHECK")) { k.Kind = "CK"; ExpectOp("("); k.Check = ExprText(); ExpectOp(")"); }
        else
        {
            if (Accept("FOREIGN")) Expect("KEY");
            Expect("REFERENCES"); k.Kind = "FK"; k.Cols.Add(col); ReferencesTail(k);
        }
        SkipIndexOptions();
        return k;
    }

    void SkipIndexOptions() { if (Kw("WITH") && Peek().IsOp("(")) { p += 2; int d = 1; while (d > 0) { if (Cur.IsOp("(")) d++; if (Cur.IsOp(")")) d--; p++; } } if (Kw("ON") && (Peek().Kind == T.QIdent || Peek().Is("PRIMARY"))) p += 2; }

    void ReferencesTail(ConstraintDef k)
    {
        k.RefTable = QualifiedName()[^1];
        if (AcceptOp("(")) { do k.RefCols.Add(Next().Text); while (AcceptOp(",")); ExpectOp(")"); }
        while (Accept("ON"))
        {
            bool del = Accept("DELETE"); if (!del) Expect("UPDATE");
            string action = Accept("CASCADE") ? "CASCADE" : Accept("NO") ? (Next() != null ? "NO ACTION" : "") : Accept("SET") ? "SET " + Next().Text.ToUpperInvariant() : throw Syntax();
            if (del) k.OnDelete = action; else k.OnUpdate = action;
        }
        Accept("NOT"); Accept("FOR"); Accept("REPLICATION");
    }

    ConstraintDef TableConstraint()
    {
        var k = new ConstraintDef();
        if (Accept("CONSTRAINT")) k.Name = Next().Text;
        if (Accept("PRIMARY")) { Expect("KEY"); k.Kind = "PK"; Accept("CLUSTERED"); Accept("NONCLUSTERED"); ColList(k.Cols); }
        else if (Accept("UNIQUE")) { k.Kind = "UQ"; Accept("CLUSTERED"); Accept("NONCLUSTERED"); ColList(k.Cols); }
        else if (Accept("FOREIGN")) { Expect("KEY"); k.Kind = "FK"; ColList(k.Cols); Expect("REFERENCES"); ReferencesTail(k); }
        else if (Accept("CHECK")) { k.Kind = "CK"; ExpectOp("("); k.Check = ExprText(); ExpectOp(")"); }
        else if (Accept("DEFAULT")) { k.Kind = "DF"; k.Check = ExprText(); Expect("FOR"); k.Cols.Add(Next().Text); }
        else throw Syntax();
        SkipIndexOptions();
        return k;
    }

    /// <summary>
    /// ASC or DESC after a key column is accepted and dropped. SQL Server stores the sort direction
    /// of each index key column.
    /// </summary>
    void ColList(List<string> cols) { ExpectOp("("); do { cols.Add(Next().Text); if (!Accept("ASC")) Accept("DESC"); } while (AcceptOp(",")); ExpectOp(")"); }

    Stmt AlterTable()
    {
        p += 2;
        var s = new AlterTableStmt { Table = QualifiedName() };
        // WITH CHECK or WITH NOCHECK is not recorded. In SQL Server, NOCHECK adds a foreign key or
        // check constraint without testing the rows already in the table.
        if (Accept("WITH")) { if (!Accept("CHECK")) Expect("NOCHECK"); }
        if (Accept("ADD"))
        {
            s.Action = "ADD";
            do
            {
                if (Kw("CONSTRAINT") || Kw("PRIMARY") || Kw("UNIQUE") || Kw("FOREIGN") || Kw("CHECK") || Kw("DEFAULT")) s.Constraints.Add(TableConstraint());
                else s.Columns.Add(ColumnDefinition(s.Constraints));
            } while (AcceptOp(","));
        }
        else if (Accept("DROP"))
        {
            if (Accept("COLUMN")) s.Action = "DROPCOLUMN"; else { Accept("CONSTRAINT"); s.Action = "DROPCONSTRAINT"; }
            if (Cur.Is("IF") && Peek().Is("EXISTS")) p += 2;
            do s.Names.Add(Next().Text); while (AcceptOp(","));
        }
        else if (Accept("ALTER")) { Expect("COLUMN"); s.Action = "ALTERCOLUMN"; s.Columns.Add(ColumnDefinition(s.Constraints)); }
        else if (Kw("CHECK") || Kw("NOCHECK")) { p++; Expect("CONSTRAINT"); s.Action = "NOOP"; Next(); }
        else throw Syntax();
        return s;
    }

    Stmt CreateIndex()
    {
        p++; var s = new CreateIndexStmt();
        if (Accept("UNIQUE")) s.Unique = true;
        Accept("CLUSTERED"); Accept("NONCLUSTERED"); Expect("INDEX");
        s.Name = Next().Text; Expect("ON"); s.Table = QualifiedName();
        ColList(s.Cols);
        // INCLUDE columns go into a list that is thrown away, and a WHERE filter is parsed and
        // dropped, so CreateIndexStmt keeps neither. SQL Server builds a filtered index there, and
        // a unique filtered index demands uniqueness only among rows that match the filter.
        if (Accept("INCLUDE")) { var tmp = new List<string>(); ColList(tmp); }
        if (Accept("WHERE")) Expression();
        SkipIndexOptions();
        return s;
    }

    // ------------------------------------------------------------ expressions
    public Expr Expression() => Or();

    Expr Or() { var l = And(); while (Accept("OR")) l = new Binary { Op = "OR", L = l, R = And() }; return l; }
    Expr And() { var l = NotExpr(); while (Accept("AND")) l = new Binary { Op = "AND", L = l, R = NotExpr() }; return l; }
    Expr NotExpr() { if (Accept("NOT")) return new Unary { Op = "NOT", E = NotExpr() }; return Predicate(); }

    Expr Predicate()
    {
        if (Kw("EXISTS")) { p++; ExpectOp("("); var sub = SelectStatement(); ExpectOp(")"); return new ExistsExpr { Sub = sub }; }
        var l = Additive();
        while (true)
        {
            if (Cur.Kind == T.Op && Cur.Text is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=" or "!<" or "!>")
            {
                string op = Next().Text; op = op switch { "!=" => "<>", "!<" => ">=", "!>" => "<=", _ => op };
                l = new Binary { Op = op, L = l, R = Additive() }; continue;
            }
            bool not = false; int save = p;
            if (Accept("NOT")) not = true;
            if (Accept("LIKE")) { var e = new LikeExpr { E = l, Pattern = Additive(), Not = not }; if (Accept("ESCAPE")) e.Escape = Primary(); l = e; continue; }
            if (Accept("BETWEEN")) { var lo = Additive(); Expect("AND"); l = new BetweenExpr { E = l, Lo = lo, Hi = Additive(), Not = not }; continue; }
            if (Accept("IN"))
            {
                ExpectOp("(");
                var e = new InExpr { E = l, Not = not };
                if (Kw("SELECT")) e.Sub = SelectStatement(); else { e.List = new(); do e.List.Add(Expression()); while (AcceptOp(",")); }
                ExpectOp(")"); l = e; continue;
            }
            if (!not && Accept("IS")) { bool n = Accept("NOT"); Expect("NULL"); l = new IsNullExpr { E = l, Not = n }; continue; }
            p = save; break;
        }
        return l;
    }

    Expr Additive()
    {
        var l = Multiplicative();
        while (Cur.Kind == T.Op && Cur.Text is "+" or "-" or "&" or "|" or "^") { string op = Next().Text; l = new Binary { Op = op, L = l, R = Multiplicative() }; }
        return l;
    }

    Expr Multiplicative()
    {
        var l = UnaryExpr();
        while (Cur.Kind == T.Op && Cur.Text is "*" or "/" or "%") { string op = Next().Text; l = new Binary { Op = op, L = l, R = UnaryExpr() }; }
        return l;
    }

    Expr UnaryExpr()
    {
        if (AcceptOp("-"))
        {
            var e = UnaryExpr();
            if (e is Lit { Value: long lv } ll) return new Lit { Value = -lv, Type = ll.Type };
            if (e is Lit { Value: decimal dv } ld) return new Lit { Value = -dv, Type = ld.Type };
            if (e is Lit { Value: double fv } lf) return new Lit { Value = -fv, Type = lf.Type };
            return new Unary { Op = "-", E = e };
        }
        if (AcceptOp("+")) return UnaryExpr();
        if (AcceptOp("~")) return new Unary { Op = "~", E = UnaryExpr() };
        return Primary();
    }

    Expr Primary()
    {
        var c = Cur;
        switch (c.Kind)
        {
            case T.Num: p++; return NumberLit(c.Text);
            case T.Str: p++; return new Lit { Value = c.Text, Type = new SqlType(TK.VarChar, Math.Max(1, c.Text.Length)) };
            case T.NStr: p++; return new Lit { Value = c.Text, Type = SqlType.NVarChar(Math.Max(1, c.Text.Length)) };
            case T.Bin: p++; return new Lit { Value = Convert.FromHexString(c.Text.Length % 2 == 1 ? "0" + c.Text : c.Text), Type = new SqlType(TK.VarBinary, Math.Max(1, c.Text.Length / 2)) };
            case T.Var: p++; return new VarRef { Name = c.Text };
            case T.GVar: p++; return new GlobalRef { Name = c.Text.ToUpperInvariant() };
            case T.Op:
                if (c.Text == "(")
                {
                    p++;
                    if (Kw("SELECT")) { var sub = SelectStatement(); ExpectOp(")"); return new SubqueryExpr { Sub = sub }; }
                    var e = Expression(); ExpectOp(")"); return e;
                }
                if (c.Text == "*") { p++; return new StarExpr(); }
                throw Syntax();
            case T.Ident: case T.QIdent:
            {
                if (c.Kind == T.Ident)
                {
                    string u = c.Text.ToUpperInvariant();
                    if (u == "NULL") { p++; return new Lit { Value = null, Type = SqlType.NullT }; }
                    if (u == "CASE") return Case();
                    if ((u == "CAST" || u == "TRY_CAST") && Peek().IsOp("("))
                    {
                        p += 2; var e = Expression(); Expect("AS"); var ty = DataType(30); ExpectOp(")");
                        return new CastExpr { E = e, To = ty, Try = u == "TRY_CAST" };
                    }
                    if ((u == "CONVERT" || u == "TRY_CONVERT") && Peek().IsOp("("))
                    {
                        p += 2; var ty = DataType(30); ExpectOp(","); var e = Expression(); Expr style = null;
                        if (AcceptOp(",")) style = Expression(); ExpectOp(")");
                        return new CastExpr { E = e, To = ty, Style = style, Try = u == "TRY_CONVERT" };
                    }
                    if (u is "CURRENT_TIMESTAMP") { p++; return new FuncCall { Name = "GETDATE" }; }
                    // CURRENT_USER, SESSION_USER and USER map to SUSER_SNAME here, just like
                    // SYSTEM_USER. In SQL Server only SYSTEM_USER returns the login name; the
                    // other three return the database user name, such as dbo.
                    if (u is "CURRENT_USER" or "SYSTEM_USER" or "SESSION_USER" or "USER") { p++; return new FuncCall { Name = "SUSER_SNAME" }; }
                    if (Reserved.Contains(u) && u is not ("LEFT" or "RIGHT")) throw Syntax();
                }
                var parts = new List<string> { Next().Text };
                while (Cur.IsOp(".") && (Peek().IsName || Peek().IsOp("*")))
                {
                    if (Peek().IsOp("*")) break;
                    p++; parts.Add(Next().Text);
                }
                if (Cur.IsOp("(") && c.Kind == T.Ident)
                {
                    p++;
                    var f = new FuncCall { Name = parts[^1].ToUpperInvariant() };
                    if (AcceptOp("*")) f.Star = true;
                    else if (!Cur.IsOp(")"))
                    {
                        if (Accept("DISTINCT")) f.Distinct = true; else Accept("ALL");
                        do f.Args.Add(Expression()); while (AcceptOp(","));
                    }
                    ExpectOp(")");
                    if (Kw("OVER")) throw new SqlError(102, "Window functions are not supported by the stand-in.", 15);
                    return f;
                }
                return new ColRef { Parts = parts };
            }
        }
        throw Syntax();
    }

    static Expr NumberLit(string s)
    {
        if (s.Contains('e') || s.Contains('E')) return new Lit { Value = double.Parse(s, CultureInfo.InvariantCulture), Type = SqlType.Float };
        if (!s.Contains('.'))
        {
            if (long.TryParse(s, out long l))
                return new Lit { Value = l, Type = l <= int.MaxValue ? SqlType.Int : SqlType.Dec(s.Length, 0) };
            return new Lit { Value = decimal.Parse(s, CultureInfo.InvariantCulture), Type = SqlType.Dec(Math.Min(38, s.Length), 0) };
        }
        var d = decimal.Parse(s, CultureInfo.InvariantCulture);
        int dot = s.IndexOf('.'); int scale = s.Length - dot - 1; string intPart = s.Substring(0, dot).TrimStart('0');
        return new Lit { Value = d, Type = SqlType.Dec(Math.Max(1, intPart.Length + scale), scale) };
    }

    Expr Case()
    {
        Expect("CASE");
        var c = new CaseExpr();
        if (!Kw("WHEN")) c.Operand = Expression();
        while (Accept("WHEN")) { var w = Expression(); Expect("THEN"); c.Whens.Add((w, Expression())); }
        if (Accept("ELSE")) c.Else = Expression();
        Expect("END");
        return c;
    }

    /// <summary>Parses the declaration list of sp_executesql: "@a int,@b nvarchar(10) OUTPUT".</summary>
    public static List<(string name, SqlType type)> ParseParamDecls(string decl)
    {
        var r = new List<(string, SqlType)>();
        if (string.IsNullOrWhiteSpace(decl)) return r;
        var ps = new Parser(decl);
        while (ps.Cur.Kind != T.EOF)
        {
            string name = ps.Next().Text; ps.Accept("AS");
            var type = ps.DataType();
            // The OUTPUT or OUT marker is accepted but not returned, so the list does not show
            // which parameters sp_executesql would pass back to the caller.
            if (!ps.Accept("OUTPUT")) ps.Accept("OUT");
            r.Add((name, type));
            if (!ps.AcceptOp(",")) break;
        }
        return r;
    }
}
