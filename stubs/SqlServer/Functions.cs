// SQL Server stand-in (SQL Server can't run on these machines): this file adds T-SQL behaviour to SQLite.
// It registers the case-insensitive collation CI, T-SQL LIKE, exact decimal arithmetic and SUM (System.Decimal),
// date functions on local time (GETDATE, DATEADD), and the conversions used by CAST/CONVERT.
// Decimal values are stored as REAL but every operation on them goes through System.Decimal and is rounded to
// the SQL Server result scale, so sums such as 0.1 + 0.2 come back as exactly 0.30.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// Registers helper functions, a collation and an aggregate on one SQLite connection, so Register
/// has to run on each connection before SQL that calls them; the error cases it recognises go
/// through Err, which carries a SQL Server error number.
/// </summary>
static class Functions
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public const string DtFormat = "yyyy-MM-dd HH:mm:ss.fff", DateFormat = "yyyy-MM-dd";

    /// <summary>Raised inside a SQLite function; the engine turns the message back into a SQL Server error.</summary>
    public static Exception Err(int number, string msg) => new InvalidOperationException($"\u00a7{number}\u00a7{msg}\u00a7");

    /// <summary>
    /// Orders by code point after upper-casing, so '_' sorts after letters here, whereas SQL Server
    /// case-insensitive collations use dictionary order with punctuation before letters.
    /// </summary>
    public static int CompareCI(string a, string b) =>
        string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);

    public static void Register(SqliteConnection c)
    {
        c.CreateCollation("CI", (a, b) => CompareCI(a, b));
        c.CreateFunction("like", (string pat, object v) => Like(pat, v, null), true);
        c.CreateFunction("like", (string pat, object v, string esc) => Like(pat, v, esc), true);
        c.CreateFunction("dadd", (object a, object b) => D2(a, b, (x, y) => x + y), true);
        c.CreateFunction("dsub", (object a, object b) => D2(a, b, (x, y) => x - y), true);
        c.CreateFunction("dmul", (object a, object b) => D2(a, b, (x, y) => x * y), true);
        c.CreateFunction("ddiv", (object a, object b) => D2(a, b, (x, y) => y == 0 ? throw Err(8134, "Divide by zero error encountered.") : x / y), true);
        c.CreateFunction("dmod", (object a, object b) => D2(a, b, (x, y) => y == 0 ? throw Err(8134, "Divide by zero error encountered.") : x % y), true);
        c.CreateFunction("idiv", (object a, object b) => a is null || b is null ? null : ToLong(b) == 0 ? throw Err(8134, "Divide by zero error encountered.") : (object)(ToLong(a) / ToLong(b)), true);
        c.CreateFunction("imod", (object a, object b) => a is null || b is null ? null : ToLong(b) == 0 ? throw Err(8134, "Divide by zero error encountered.") : (object)(ToLong(a) % ToLong(b)), true);
        c.CreateFunction("fdiv", (object a, object b) => a is null || b is null ? null : ToDouble(b) == 0 ? throw Err(8134, "Divide by zero error encountered.") : (object)(ToDouble(a) / ToDouble(b)), true);
        c.CreateFunction("dround", (object v, long p, long s) => DRound(v, (int)p, (int)s), true);
        c.CreateFunction("tonum", (object v) => v is null ? null : v is string s ? (object)ParseNum(s) : v, true);
        c.CreateFunction("toint", (object v, string tname) => ToInt(v, tname), true);
        c.CreateFunction("tobit", (object v) => ToBit(v), true);
        // Milliseconds pass through unchanged, whereas SQL Server datetime rounds them to steps of
        // .000, .003 or .007 seconds.
        c.CreateFunction("dt", (object v) => v is null ? null : ParseDate(v).ToString(DtFormat, Inv), true);
        c.CreateFunction("todate", (object v) => v is null ? null : ParseDate(v).ToString(DateFormat, Inv), true);
        c.CreateFunction("getdate", () => DateTime.Now.ToString(DtFormat, Inv), false);
        c.CreateFunction("dateadd", (string part, object n, object d) => DateAdd(part, n, d), true);
        c.CreateFunction("datediff", (string part, object a, object b) => DateDiff(part, a, b), true);
        c.CreateFunction("tostr", (object v, string kind, long scale, long style) => ToStr(v, kind, (int)scale, (int)style), true);
        c.CreateFunction("chklen", (object v, long n, string table, string col) => ChkLen(v, (int)n, table, col), true);
        c.CreateFunction("upper", (string s) => s?.ToUpperInvariant(), true);
        c.CreateAggregate("dsum", (decimal?)null, (decimal? acc, object v) => v is null ? acc : (acc ?? 0m) + ToDec(v), acc => acc.HasValue ? (object)(double)acc.Value : null, true);
    }

    // ------------------------------------------------------------------ numbers
    public static decimal ToDec(object v) => v switch
    {
        long l => l, double d => (decimal)d, decimal m => m, bool b => b ? 1 : 0,
        string s => ParseNum(s),
        _ => Convert.ToDecimal(v, Inv)
    };
    static double ToDouble(object v) => v is string s ? (double)ParseNum(s) : Convert.ToDouble(v, Inv);
    static long ToLong(object v) => v switch { long l => l, double d => (long)d, string s => (long)ParseNum(s), _ => Convert.ToInt64(v, Inv) };

    static decimal ParseNum(string s)
    {
        if (decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d)) return d;
        throw Err(8114, "Error converting data type nvarchar to numeric.");
    }

    static object D2(object a, object b, Func<decimal, decimal, decimal> f)
    {
        if (a is null || b is null) return null;
        try { return (double)f(ToDec(a), ToDec(b)); }
        catch (OverflowException) { throw Err(8115, "Arithmetic overflow error converting expression to data type numeric."); }
    }

    public static decimal RoundTo(decimal d, int s) => s >= 0 ? Math.Round(d, Math.Min(s, 28), MidpointRounding.AwayFromZero)
        : Math.Round(d / Pow10(-s), 0, MidpointRounding.AwayFromZero) * Pow10(-s);
    static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

    static object DRound(object v, int p, int s)
    {
        if (v is null) return null;
        decimal d;
        if (v is string str)
        {
            if (!decimal.TryParse(str.Trim(), NumberStyles.Float, Inv, out d)) throw Err(8114, "Error converting data type nvarchar to numeric.");
        }
        else d = ToDec(v);
        d = RoundTo(d, s);
        // The cap of 28 digits comes from System.Decimal; SQL Server allows precision up to 38, so
        // wider decimal values overflow here, and the double result keeps fewer digits than SQL
        // Server stores.
        if (Math.Abs(d) >= Pow10(Math.Min(28, p - s))) throw Err(8115, "Arithmetic overflow error converting numeric to data type numeric.");
        return (double)d;
    }

    static object ToInt(object v, string tname)
    {
        switch (v)
        {
            case null: return null;
            case long l: return l;
            case double d: return (long)Math.Truncate(d);
            case string s:
                // The value is not checked against the range of tname, so '3000000000' converted
                // to int returns 3000000000 here, where SQL Server raises an arithmetic overflow
                // error.
                if (long.TryParse(s.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, Inv, out var r)) return r;
                throw Err(245, $"Conversion failed when converting the nvarchar value '{s}' to data type {tname}.");
            default: return Convert.ToInt64(v, Inv);
        }
    }

    static object ToBit(object v) => v switch
    {
        null => null,
        long l => l != 0 ? 1L : 0L,
        double d => d != 0 ? 1L : 0L,
        string s when s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) => 1L,
        string s when s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) => 0L,
        string s when decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) => d != 0 ? 1L : 0L,
        string s => throw Err(245, $"Conversion failed when converting the nvarchar value '{s}' to data type bit."),
        _ => 1L
    };

    // ------------------------------------------------------------------ strings
    static readonly Dictionary<string, Regex> likeCache = new();
    static object Like(string pat, object v, string esc)
    {
        if (pat == null || v == null) return null;
        string s = v is string str ? str : v is double dd ? dd.ToString(Inv) : Convert.ToString(v, Inv);
        Regex re;
        string key = pat + "\u0001" + esc;
        lock (likeCache)
        {
            if (!likeCache.TryGetValue(key, out re))
            {
                var sb = new StringBuilder("^");
                for (int i = 0; i < pat.Length; i++)
                {
                    char c = pat[i];
                    if (esc != null && esc.Length > 0 && c == esc[0] && i + 1 < pat.Length) { sb.Append(Regex.Escape(pat[++i].ToString())); continue; }
                    if (c == '%') sb.Append(".*");
                    else if (c == '_') sb.Append('.');
                    else if (c == '[')
                    {
                        int close = pat.IndexOf(']', i + 1);
                        if (close < 0) { sb.Append("\\["); continue; }
                        string set = pat.Substring(i + 1, close - i - 1);
                        bool neg = set.StartsWith('^');
                        if (neg) set = set.Substring(1);
                        sb.Append('[').Append(neg ? "^" : "").Append(set.Replace("\\", "\\\\").Replace("[", "\\[")).Append(']');
                        i = close;
                    }
                    else sb.Append(Regex.Escape(c.ToString()));
                }
                sb.Append("$");
                re = new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
                if (likeCache.Count > 2000) likeCache.Clear();
                likeCache[key] = re;
            }
        }
        return re.IsMatch(s) || (s.EndsWith(' ') && re.IsMatch(s.TrimEnd(' '))) ? 1L : 0L;
    }

    static object ChkLen(object v, int n, string table, string col)
    {
        if (v is string s && s.Length > n && s.TrimEnd(' ').Length > n)
            throw Err(2628, $"String or binary data would be truncated in table '{table}', column '{col}'. Truncated value: '{s.Substring(0, n)}'.");
        if (v is string s2 && s2.Length > n) return s2.Substring(0, n);
        return v;
    }

    static readonly string[] Months = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

    /// <summary>CAST/CONVERT of a number, date or bit to a string. kind: i (integer), d (decimal), f (float), b (bit), dt (datetime), date, s (string).</summary>
    public static object ToStr(object v, string kind, int scale, int style)
    {
        if (v is null) return null;
        switch (kind)
        {
            case "d": return ToDec(v).ToString("F" + Math.Min(scale, 28), Inv);
            case "i": return ToLong(v).ToString(Inv);
            case "b": return ToLong(v) != 0 ? "1" : "0";
            // Style 0 keeps up to six decimal places rather than SQL Server's six significant
            // digits: 1234.56789 gives 1234.56789 here and 1234.57 in SQL Server.
            case "f": { double d = ToDouble(v); return style == 0 ? d.ToString(Math.Abs(d) >= 1e6 || (d != 0 && Math.Abs(d) < 1e-4) ? "0.#####e+0" : "0.######", Inv) : d.ToString("R", Inv); }
            case "dt": case "date":
            {
                var d = ParseDate(v);
                return style switch
                {
                    1 => d.ToString("MM/dd/yy", Inv), 101 => d.ToString("MM/dd/yyyy", Inv),
                    3 => d.ToString("dd/MM/yy", Inv), 103 => d.ToString("dd/MM/yyyy", Inv),
                    4 => d.ToString("dd.MM.yy", Inv), 104 => d.ToString("dd.MM.yyyy", Inv),
                    5 => d.ToString("dd-MM-yy", Inv), 105 => d.ToString("dd-MM-yyyy", Inv),
                    6 => d.ToString("dd MMM yy", Inv), 106 => d.ToString("dd MMM yyyy", Inv),
                    8 or 108 => d.ToString("HH:mm:ss", Inv),
                    10 => d.ToString("MM-dd-yy", Inv), 110 => d.ToString("MM-dd-yyyy", Inv),
                    11 => d.ToString("yy/MM/dd", Inv), 111 => d.ToString("yyyy/MM/dd", Inv),
                    12 => d.ToString("yyMMdd", Inv), 112 => d.ToString("yyyyMMdd", Inv),
                    20 or 120 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv), 21 or 121 => d.ToString(kind == "date" ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.fff", Inv),
                    23 => d.ToString("yyyy-MM-dd", Inv), 126 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv),
                    _ => kind == "date" ? d.ToString("yyyy-MM-dd", Inv)
                        : $"{Months[d.Month - 1]} {d.Day,2} {d.Year} {(d.Hour % 12 == 0 ? 12 : d.Hour % 12),2}:{d.Minute:00}{(d.Hour < 12 ? "AM" : "PM")}"
                };
            }
            default: return v is double dd ? dd.ToString("R", Inv) : Convert.ToString(v, Inv);
        }
    }

    // ------------------------------------------------------------------ dates
    static readonly string[] DateFormats =
    {
        "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.fffffff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
        "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss",
        "M/d/yyyy", "M/d/yyyy h:mm:ss tt", "dd MMM yyyy", "MMM dd yyyy", "MMM d yyyy h:mmtt", "yyyy-MM-dd HH:mm:ss.FFFFFFF"
    };

    public static bool TryParseDate(string s, out DateTime d) =>
        DateTime.TryParseExact(s.Trim(), DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out d)
        || DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d);

    public static DateTime ParseDate(object v)
    {
        switch (v)
        {
            case string s:
                // Years before 1753 parse here, while SQL Server datetime rejects them.
                if (TryParseDate(s, out var d)) return d;
                throw Err(241, "Conversion failed when converting date and/or time from character string.");
            case long l: return new DateTime(1900, 1, 1).AddDays(l);
            case double x: return new DateTime(1900, 1, 1).AddDays(x);
            case DateTime dt: return dt;
            default: throw Err(241, "Conversion failed when converting date and/or time from character string.");
        }
    }

    static string Part(string p) => p.ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week",
        "dw" or "w" or "weekday" => "weekday", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute",
        "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond",
        var x => throw Err(155, $"'{x}' is not a recognized datepart option.")
    };

    static object DateAdd(string part, object n, object d)
    {
        if (n is null || d is null) return null;
        var x = ParseDate(d); long k = ToLong(n);
        bool dateOnly = d is string s && s.Trim().Length == 10;
        var r = Part(part) switch
        {
            "year" => x.AddYears((int)k), "quarter" => x.AddMonths((int)k * 3), "month" => x.AddMonths((int)k),
            "day" or "dayofyear" or "weekday" => x.AddDays(k), "week" => x.AddDays(7 * k), "hour" => x.AddHours(k),
            "minute" => x.AddMinutes(k), "second" => x.AddSeconds(k), _ => x.AddMilliseconds(k)
        };
        return r.ToString(dateOnly ? DateFormat : DtFormat, Inv);
    }

    static object DateDiff(string part, object a, object b)
    {
        if (a is null || b is null) return null;
        var x = ParseDate(a); var y = ParseDate(b);
        // Results are long, while SQL Server's DATEDIFF returns int and fails once a difference
        // passes about 2.1 billion, for example milliseconds across more than about 24 days.
        return Part(part) switch
        {
            "year" => (long)(y.Year - x.Year),
            "quarter" => (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3),
            "month" => (long)((y.Year - x.Year) * 12 + y.Month - x.Month),
            "day" or "dayofyear" or "weekday" => (long)(y.Date - x.Date).TotalDays,
            "week" => (long)Math.Floor(((y.Date.AddDays(-(int)y.DayOfWeek)) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7),
            "hour" => (long)Math.Floor((Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)).TotalHours),
            "minute" => (long)Math.Floor((Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)).TotalMinutes),
            "second" => (long)Math.Floor((Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)).TotalSeconds),
            _ => (long)Math.Floor((y - x).TotalMilliseconds)
        };
    }
    static DateTime Trunc(DateTime d, long unit) => new(d.Ticks - d.Ticks % unit);
}
