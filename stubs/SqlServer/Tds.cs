// SQL Server stand-in (SQL Server can't run on these machines): this file speaks the TDS wire format.
// It frames packets, writes response tokens (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE, ERROR ...)
// and decodes the values of RPC parameters, all with SQL Server's own type codes.
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Packet layer: reads whole messages (until EOM) and sends replies split into packets.</summary>
sealed class TdsConnection
{
    readonly Stream stream;
    public int PacketSize = 4096;
    public TdsConnection(Stream s) { stream = s; }

    public sealed class Message { public byte Type; public bool Reset; public byte[] Data; }

    public Message Read()
    {
        var ms = new MemoryStream();
        var header = new byte[8];
        Message m = null;
        while (true)
        {
            if (!ReadExactly(header, 8)) return null;
            int len = (header[2] << 8) | header[3];
            var body = new byte[Math.Max(0, len - 8)];
            if (!ReadExactly(body, body.Length)) return null;
            if (m == null) m = new Message { Type = header[0], Reset = (header[1] & 0x08) != 0 };
            ms.Write(body);
            if ((header[1] & 0x01) != 0) break;
        }
        m.Data = ms.ToArray();
        return m;
    }

    bool ReadExactly(byte[] buf, int n)
    {
        int got = 0;
        while (got < n)
        {
            int r;
            try { r = stream.Read(buf, got, n - got); } catch (IOException) { return false; } catch (ObjectDisposedException) { return false; }
            if (r <= 0) return false;
            got += r;
        }
        return true;
    }

    public void Send(byte type, byte[] payload)
    {
        // Bytes 4 and 5 of every packet header stay zero here. SQL Server writes the connection's
        // spid there.
        int max = PacketSize - 8, pos = 0;
        byte packetId = 1;
        do
        {
            int n = Math.Min(max, payload.Length - pos);
            bool last = pos + n >= payload.Length;
            var p = new byte[n + 8];
            p[0] = type; p[1] = (byte)(last ? 1 : 0);
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[6] = packetId++;
            Buffer.BlockCopy(payload, pos, p, 8, n);
            stream.Write(p, 0, p.Length);
            pos += n;
        } while (pos < payload.Length);
        stream.Flush();
    }
}

/// <summary>SQL Server data types as the stand-in tracks them for columns, parameters and expressions.</summary>
enum TK { Null, Bit, TinyInt, SmallInt, Int, BigInt, Decimal, Money, Real, Float, Date, Time, DateTime, DateTime2, SmallDateTime, Char, VarChar, NChar, NVarChar, Binary, VarBinary, Guid, Variant }

sealed class SqlType
{
    public TK K; public int Len; public byte P, S;   // Len in characters/bytes, -1 = MAX
    public SqlType(TK k, int len = 0, int p = 0, int s = 0) { K = k; Len = len; P = (byte)p; S = (byte)s; }
    public static readonly SqlType Int = new(TK.Int), BigInt = new(TK.BigInt), Bit = new(TK.Bit), Float = new(TK.Float),
        DateTime = new(TK.DateTime), Date = new(TK.Date), NullT = new(TK.Null), SmallInt = new(TK.SmallInt), TinyInt = new(TK.TinyInt),
        Guid = new(TK.Guid), DateTime2 = new(TK.DateTime2);
    public static SqlType NVarChar(int n) => new(TK.NVarChar, n);
    public static SqlType Dec(int p, int s) => new(TK.Decimal, 0, Math.Min(38, Math.Max(1, p)), Math.Max(0, Math.Min(s, Math.Min(38, Math.Max(1, p)))));
    public bool IsString => K is TK.Char or TK.VarChar or TK.NChar or TK.NVarChar;
    public bool IsInteger => K is TK.Bit or TK.TinyInt or TK.SmallInt or TK.Int or TK.BigInt;
    public bool IsExactNumeric => IsInteger || K is TK.Decimal or TK.Money;
    public bool IsNumeric => IsExactNumeric || K is TK.Real or TK.Float;
    public bool IsDateLike => K is TK.Date or TK.DateTime or TK.DateTime2 or TK.SmallDateTime;
    public bool IsBinary => K is TK.Binary or TK.VarBinary;

    /// <summary>Precision and scale when the type takes part in decimal arithmetic.</summary>
    public (int p, int s) DecPS => K switch
    {
        TK.Decimal => (P, S), TK.Money => (19, 4), TK.BigInt => (19, 0), TK.Int => (10, 0),
        TK.SmallInt => (5, 0), TK.TinyInt => (3, 0), TK.Bit => (1, 0), _ => (18, 0)
    };

    // Data type precedence (higher wins in implicit conversion), as SQL Server documents it.
    public int Precedence => K switch
    {
        TK.Variant => 100, TK.DateTime2 => 95, TK.DateTime => 94, TK.SmallDateTime => 93, TK.Date => 92, TK.Time => 91,
        TK.Float => 90, TK.Real => 89, TK.Decimal => 88, TK.Money => 87, TK.BigInt => 86, TK.Int => 85, TK.SmallInt => 84,
        TK.TinyInt => 83, TK.Bit => 82, TK.Guid => 81, TK.NVarChar => 80, TK.NChar => 79, TK.VarChar => 78, TK.Char => 77,
        TK.VarBinary => 76, TK.Binary => 75, _ => 0
    };

    public override string ToString() => K switch
    {
        TK.Decimal => $"decimal({P},{S})",
        TK.Char or TK.VarChar or TK.NChar or TK.NVarChar or TK.Binary or TK.VarBinary => $"{K.ToString().ToLowerInvariant()}({(Len < 0 ? "max" : Len.ToString())})",
        TK.Guid => "uniqueidentifier",
        _ => K.ToString().ToLowerInvariant()
    };

    /// <summary>Parses a T-SQL type name such as "nvarchar(max)", "decimal(18,2)", "int".</summary>
    public static SqlType Parse(string name, int a = 0, int b = 0, bool hasA = false, bool max = false)
    {
        switch (name.ToLowerInvariant())
        {
            case "int": case "integer": return Int;
            case "bigint": return BigInt;
            case "smallint": return SmallInt;
            case "tinyint": return TinyInt;
            case "bit": return Bit;
            case "decimal": case "numeric": case "dec": return Dec(hasA ? a : 18, hasA ? b : 0);
            case "money": case "smallmoney": return new SqlType(TK.Money);
            case "float": return (hasA && a <= 24) ? new SqlType(TK.Real) : Float;
            case "real": return new SqlType(TK.Real);
            case "date": return Date;
            case "time": return new SqlType(TK.Time);
            case "datetime": return DateTime;
            case "smalldatetime": return new SqlType(TK.SmallDateTime);
            // datetimeoffset is treated as datetime2, so its offset is lost. SQL Server keeps it
            // as a distinct type with the offset.
            case "datetime2": case "datetimeoffset": return DateTime2;
            case "char": return new SqlType(TK.Char, max ? -1 : hasA ? a : 1);
            case "varchar": return new SqlType(TK.VarChar, max ? -1 : hasA ? a : 1);
            case "nchar": return new SqlType(TK.NChar, max ? -1 : hasA ? a : 1);
            case "nvarchar": case "sysname": return new SqlType(TK.NVarChar, max ? -1 : hasA ? a : (name.Equals("sysname", StringComparison.OrdinalIgnoreCase) ? 128 : 1));
            case "text": return new SqlType(TK.VarChar, -1);
            // xml and ntext become nvarchar(max), and text becomes varchar(max). SQL Server keeps
            // them as their own types.
            case "ntext": case "xml": return new SqlType(TK.NVarChar, -1);
            case "binary": return new SqlType(TK.Binary, hasA ? a : 1);
            case "varbinary": return new SqlType(TK.VarBinary, max ? -1 : hasA ? a : 1);
            case "image": return new SqlType(TK.VarBinary, -1);
            case "uniqueidentifier": return Guid;
            case "sql_variant": return new SqlType(TK.Variant);
            default: return null;
        }
    }
}

/// <summary>Little-endian token writer for one response message.</summary>
sealed class TokenWriter
{
    public readonly MemoryStream Ms = new();
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public void B(byte b) => Ms.WriteByte(b);
    public void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
    public void U32(uint v) { Ms.Write(BitConverter.GetBytes(v)); }
    public void I32(int v) { Ms.Write(BitConverter.GetBytes(v)); }
    public void U64(ulong v) { Ms.Write(BitConverter.GetBytes(v)); }
    public void Bytes(byte[] b) => Ms.Write(b);
    public void BVarChar(string s) { s ??= ""; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public byte[] ToArray() => Ms.ToArray();
    public long Length => Ms.Length;

    public void EnvChange(byte type, string newV, string oldV)
    {
        var t = new TokenWriter(); t.B(type); t.BVarChar(newV); t.BVarChar(oldV);
        B(0xE3); U16((int)t.Length); Bytes(t.ToArray());
    }
    public void EnvCollation() { B(0xE3); U16(8); B(7); B(5); Bytes(Collation); B(0); }
    public void EnvTran(byte type, ulong newDesc, ulong oldDesc)
    {
        B(0xE3); U16(type == 8 ? 11 : 11); B(type);
        if (type == 8) { B(8); U64(newDesc); B(0); } else { B(0); B(8); U64(oldDesc); }
    }
    public void LoginAck()
    {
        var name = "Microsoft SQL Server";
        B(0xAD); U16(1 + 4 + 1 + name.Length * 2 + 4);
        // The TDS version and server version in this token are fixed bytes, whatever version the
        // client's LOGIN7 requested, while SQL Server negotiates the TDS version with the client.
        B(1); B(0x74); B(0); B(0); B(4); BVarChar(name); B(0x0F); B(0x00); B(0x07); B(0xD0);
    }
    public void Message(bool error, int number, byte state, byte cls, string msg, string server, int line)
    {
        var t = new TokenWriter();
        t.I32(number); t.B(state); t.B(cls); t.UsVarChar(msg); t.BVarChar(server); t.BVarChar(""); t.I32(line);
        B(error ? (byte)0xAA : (byte)0xAB); U16((int)t.Length); Bytes(t.ToArray());
    }
    public void Done(byte token, int status, int curcmd, long rows) { B(token); U16(status); U16(curcmd); U64((ulong)rows); }
    public void ReturnStatus(int v) { B(0x79); I32(v); }

    public void ColMetadata(IList<(string name, SqlType type)> cols)
    {
        B(0x81); U16(cols.Count);
        foreach (var (name, type) in cols)
        {
            // Every column gets the same user type and flags, while SQL Server reports each
            // column's own nullability, identity and updatability.
            U32(0); U16(0x0009);
            TypeInfo(type);
            BVarChar(name ?? "");
        }
    }

    void TypeInfo(SqlType t)
    {
        switch (t.K)
        {
            case TK.Null: case TK.Int: B(0x26); B(4); break;
            case TK.BigInt: B(0x26); B(8); break;
            case TK.SmallInt: B(0x26); B(2); break;
            case TK.TinyInt: B(0x26); B(1); break;
            case TK.Bit: B(0x68); B(1); break;
            case TK.Decimal: B(0x6A); B(0x11); B(t.P); B(t.S); break;
            // Money goes out as decimal(19,4), while SQL Server sends money columns with the money
            // type.
            case TK.Money: B(0x6A); B(0x11); B(19); B(4); break;
            case TK.Float: B(0x6D); B(8); break;
            case TK.Real: B(0x6D); B(4); break;
            // smalldatetime is sent as an 8-byte datetime, while SQL Server sends it in its 4-byte
            // form.
            case TK.DateTime: case TK.SmallDateTime: B(0x6F); B(8); break;
            case TK.DateTime2: B(0x2A); B(7); break;
            case TK.Date: B(0x28); break;
            case TK.Guid: B(0x24); B(0x10); break;
            case TK.Binary: case TK.VarBinary:
                B(0xA5); U16(t.Len < 0 || t.Len > 8000 ? 0xFFFF : Math.Max(1, t.Len)); break;
            // SQL Server describes char and varchar columns with their single-byte types and time
            // and sql_variant with their own types. Clients of this stub see all of them as
            // nvarchar.
            default: // every string type (and time, variant) goes out as nvarchar
                B(0xE7); U16(!t.IsString ? 8000 : IsPlp(t) ? 0xFFFF : Math.Max(1, t.Len) * 2);
                Bytes(Collation); break;
        }
    }

    static bool IsPlp(SqlType t) => (t.IsString && (t.Len < 0 || t.Len > 4000)) || (t.IsBinary && (t.Len < 0 || t.Len > 8000));

    /// <summary>Writes one value in the encoding that matches TypeInfo. The value is already a .NET value of the right kind or null.</summary>
    public void Value(SqlType t, object v)
    {
        bool isNull = v == null || v is DBNull;
        switch (t.K)
        {
            case TK.Null: case TK.Int: case TK.BigInt: case TK.SmallInt: case TK.TinyInt:
            {
                int size = t.K switch { TK.BigInt => 8, TK.SmallInt => 2, TK.TinyInt => 1, _ => 4 };
                if (isNull) { B(0); return; }
                long l = Convert.ToInt64(v);
                B((byte)size);
                for (int i = 0; i < size; i++) B((byte)(l >> (8 * i)));
                return;
            }
            case TK.Bit: if (isNull) B(0); else { B(1); B((byte)(Convert.ToBoolean(v) ? 1 : 0)); } return;
            case TK.Decimal: case TK.Money:
            {
                if (isNull) { B(0); return; }
                int scale = t.K == TK.Money ? 4 : t.S;
                decimal d = Math.Round(Convert.ToDecimal(v), Math.Min(scale, 28), MidpointRounding.AwayFromZero);
                B(0x11); B((byte)(d < 0 ? 0 : 1));
                decimal mag = Math.Abs(d);
                for (int i = 0; i < scale; i++) mag *= 10m;
                mag = decimal.Truncate(mag);
                var bits = decimal.GetBits(mag);
                I32(bits[0]); I32(bits[1]); I32(bits[2]); I32(0);
                return;
            }
            case TK.Float: if (isNull) B(0); else { B(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); } return;
            case TK.Real: if (isNull) B(0); else { B(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); } return;
            case TK.DateTime: case TK.SmallDateTime:
            {
                if (isNull) { B(0); return; }
                var dt = (DateTime)v;
                int days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                uint ticks = (uint)Math.Round(dt.TimeOfDay.Ticks / 10000.0 * 300 / 1000);
                if (ticks >= 25920000) { ticks = 0; days++; }
                B(8); I32(days); U32(ticks);
                return;
            }
            case TK.DateTime2:
            {
                if (isNull) { B(0); return; }
                var dt = (DateTime)v;
                long t100 = dt.TimeOfDay.Ticks; int days = (int)(dt.Date - DateTime.MinValue).TotalDays;
                B(8); for (int i = 0; i < 5; i++) B((byte)(t100 >> (8 * i)));
                B((byte)days); B((byte)(days >> 8)); B((byte)(days >> 16));
                return;
            }
            case TK.Date:
            {
                if (isNull) { B(0); return; }
                int days = (int)(((DateTime)v).Date - DateTime.MinValue).TotalDays;
                B(3); B((byte)days); B((byte)(days >> 8)); B((byte)(days >> 16));
                return;
            }
            case TK.Guid: if (isNull) B(0); else { B(16); Bytes(((Guid)v).ToByteArray()); } return;
            case TK.Binary: case TK.VarBinary:
            {
                var bytes = isNull ? null : (byte[])v;
                if (IsPlp(t)) Plp(bytes);
                else if (bytes == null) U16(0xFFFF); else { U16(bytes.Length); Bytes(bytes); }
                return;
            }
            default:
            {
                var bytes = isNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                if (IsPlp(t)) Plp(bytes);
                else if (bytes == null) U16(0xFFFF);
                else
                {
                    int max = t.IsString ? Math.Max(1, t.Len) * 2 : 8000;   // never more than the column metadata announced
                    if (bytes.Length > max) Array.Resize(ref bytes, max);
                    U16(bytes.Length); Bytes(bytes);
                }
                return;
            }
        }
    }

    void Plp(byte[] bytes)
    {
        if (bytes == null) { U64(0xFFFFFFFFFFFFFFFF); return; }
        U64((ulong)bytes.Length);
        if (bytes.Length > 0) { U32((uint)bytes.Length); Bytes(bytes); }
        U32(0);
    }
}

/// <summary>Sequential little-endian reader over a request payload.</summary>
sealed class PayloadReader
{
    readonly byte[] d; public int Pos;
    public PayloadReader(byte[] data, int pos = 0) { d = data; Pos = pos; }
    public bool End => Pos >= d.Length;
    public byte U8() => d[Pos++];
    public int U16() { int v = d[Pos] | (d[Pos + 1] << 8); Pos += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
    public uint U32() { uint v = BitConverter.ToUInt32(d, Pos); Pos += 4; return v; }
    public ulong U64() { ulong v = BitConverter.ToUInt64(d, Pos); Pos += 8; return v; }
    public byte[] Take(int n) { var r = new byte[n]; Buffer.BlockCopy(d, Pos, r, 0, n); Pos += n; return r; }
    public string UniStr(int chars) => Encoding.Unicode.GetString(Take(chars * 2));
    public string BVarChar() => UniStr(U8());

    /// <summary>ALL_HEADERS: returns the transaction descriptor.</summary>
    public ulong AllHeaders()
    {
        int start = Pos; uint total = U32(); ulong desc = 0;
        while (Pos < start + total)
        {
            int hs = Pos; uint len = U32(); int type = U16();
            if (type == 2) desc = U64();
            Pos = hs + (int)len;
        }
        Pos = start + (int)total;
        return desc;
    }

    /// <summary>Reads TYPE_INFO and then the value of one RPC parameter. Returns the SQL type and a .NET value (null for NULL).</summary>
    public (SqlType type, object value) TypeAndValue()
    {
        byte tt = U8();
        switch (tt)
        {
            case 0x26: { int max = U8(); int len = U8(); if (len == 0) return (IntType(max), null);
                long v = len switch { 1 => U8(), 2 => (short)U16(), 4 => I32(), _ => (long)U64() }; return (IntType(max), v); }
            case 0x30: return (SqlType.TinyInt, (long)U8());
            case 0x34: return (SqlType.SmallInt, (long)(short)U16());
            case 0x38: return (SqlType.Int, (long)I32());
            case 0x7F: return (SqlType.BigInt, (long)U64());
            case 0x32: return (SqlType.Bit, U8() != 0);
            case 0x68: { U8(); int len = U8(); return (SqlType.Bit, len == 0 ? null : U8() != 0); }
            case 0x6A: case 0x6C: case 0x37: case 0x3F:
            {
                U8(); int p = U8(), s = U8(); int len = U8(); var t = SqlType.Dec(p, s);
                if (len == 0) return (t, null);
                int sign = U8(); var mag = Take(len - 1); var m = new byte[16]; Buffer.BlockCopy(mag, 0, m, 0, Math.Min(16, mag.Length));
                var dec = new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), sign == 0, (byte)s);
                return (t, dec);
            }
            case 0x6D: { int max = U8(); int len = U8(); var t = max == 4 ? new SqlType(TK.Real) : SqlType.Float;
                if (len == 0) return (t, null); return (t, len == 4 ? (double)BitConverter.ToSingle(Take(4)) : BitConverter.ToDouble(Take(8))); }
            case 0x3E: return (SqlType.Float, BitConverter.ToDouble(Take(8)));
            case 0x3B: return (new SqlType(TK.Real), (double)BitConverter.ToSingle(Take(4)));
            case 0x6E: { int max = U8(); int len = U8(); var t = new SqlType(TK.Money); if (len == 0) return (t, null);
                long raw = len == 4 ? I32() : ((long)I32() << 32) | U32(); return (t, raw / 10000m); }
            case 0x6F: { int max = U8(); int len = U8(); var t = max == 4 ? new SqlType(TK.SmallDateTime) : SqlType.DateTime;
                if (len == 0) return (t, null);
                if (len == 4) { int days = U16(), mins = U16(); return (t, new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins)); }
                int dd = I32(); uint ticks = U32(); return (t, new DateTime(1900, 1, 1).AddDays(dd).AddTicks((long)Math.Round(ticks * 10000000.0 / 300))); }
            case 0x3D: { int dd = I32(); uint ticks = U32(); return (SqlType.DateTime, new DateTime(1900, 1, 1).AddDays(dd).AddTicks((long)Math.Round(ticks * 10000000.0 / 300))); }
            case 0x28: { int len = U8(); if (len == 0) return (SqlType.Date, null); return (SqlType.Date, DateTime.MinValue.AddDays(U8() | (U8() << 8) | (U8() << 16))); }
            case 0x29: case 0x2A: case 0x2B:
            {
                int scale = U8(); int len = U8(); var t = tt == 0x29 ? new SqlType(TK.Time) : SqlType.DateTime2;
                if (len == 0) return (t, null);
                int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5; long units = 0;
                for (int i = 0; i < tlen; i++) units |= (long)U8() << (8 * i);
                for (int i = scale; i < 7; i++) units *= 10;
                if (tt == 0x29) return (t, new DateTime(1900, 1, 1).AddTicks(units));
                int days = U8() | (U8() << 8) | (U8() << 16);
                var dt = DateTime.MinValue.AddDays(days).AddTicks(units);
                // The offset is folded into the DateTime and then dropped, while SQL Server keeps
                // a datetimeoffset parameter together with its offset.
                if (tt == 0x2B) { short off = (short)U16(); dt = dt.AddMinutes(off); }
                return (t, dt);
            }
            case 0x24: { U8(); int len = U8(); return (SqlType.Guid, len == 0 ? null : new Guid(Take(16))); }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
            {
                int max = U16(); Take(5); bool uni = tt == 0xE7 || tt == 0xEF;
                var t = new SqlType(uni ? TK.NVarChar : TK.VarChar, max == 0xFFFF ? -1 : (uni ? max / 2 : max));
                byte[] bytes = max == 0xFFFF ? ReadPlp() : ReadU16Bytes();
                if (bytes == null) return (t, null);
                return (t, uni ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes));
            }
            case 0xA5: case 0xAD:
            {
                int max = U16(); var t = new SqlType(TK.VarBinary, max == 0xFFFF ? -1 : max);
                return (t, max == 0xFFFF ? ReadPlp() : ReadU16Bytes());
            }
            case 0x63: case 0x23: case 0x22:
            {
                int max = I32(); if (tt != 0x22) Take(5);
                int tables = U8(); for (int i = 0; i < tables; i++) { int l = U16(); Take(l * 2); }
                int tpl = U8(); if (tpl == 0) return (new SqlType(tt == 0x22 ? TK.VarBinary : TK.NVarChar, -1), null);
                Take(tpl); Take(8); int len = I32(); var b = Take(len);
                return tt switch { 0x63 => (new SqlType(TK.NVarChar, -1), Encoding.Unicode.GetString(b)),
                    0x23 => (new SqlType(TK.VarChar, -1), Encoding.Latin1.GetString(b)), _ => (new SqlType(TK.VarBinary, -1), b) };
            }
            // SQL Server also accepts parameter types that reach this branch, such as xml,
            // sql_variant and table-valued parameters. Here any such parameter fails the whole
            // request.
            default: throw new NotSupportedException($"RPC parameter type 0x{tt:X2} is not supported by the stand-in");
        }
    }

    static SqlType IntType(int size) => size switch { 1 => SqlType.TinyInt, 2 => SqlType.SmallInt, 8 => SqlType.BigInt, _ => SqlType.Int };

    byte[] ReadU16Bytes() { int len = U16(); return len == 0xFFFF ? null : Take(len); }
    byte[] ReadPlp()
    {
        ulong total = U64();
        if (total == 0xFFFFFFFFFFFFFFFF) return null;
        var ms = new MemoryStream();
        while (true) { uint chunk = U32(); if (chunk == 0) break; ms.Write(Take((int)chunk)); }
        return ms.ToArray();
    }
}
