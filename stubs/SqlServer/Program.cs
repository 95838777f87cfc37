// SQL Server stand-in (SQL Server can't run on these machines): this file is the server process.
// It listens for TDS on 127.0.0.1:<tcpPort>, answers SQL Browser (SSRP) requests on UDP 1434 for the
// instance SQLEXPRESS, runs PRELOGIN/LOGIN7 (Windows/SSPI logins, and sa in mixed mode), then serves each
// connection's batches, RPCs, transaction requests and attentions on its own thread.
// Usage: dotnet SqlServerStandIn.dll <tcpPort> <dataFolder>
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

static class Program
{
    static int port;

    static int Main(string[] args)
    {
        if (args.Length < 2 || !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: dotnet SqlServerStandIn.dll <tcpPort> <dataFolder>");
            return 2;
        }
        Catalog.Init(args[1]);
        // Loopback, plus this PC's own address when its name resolves there (SqlClient resolves "<pc>\SQLEXPRESS" by name).
        var addresses = ListenAddresses();
        var listeners = addresses.Select(a => new TcpListener(a, port)).ToList();
        foreach (var l in listeners) l.Start();
        foreach (var a in addresses) StartSsrp(a);
        Console.WriteLine("READY");
        Console.Out.Flush();
        foreach (var l in listeners.Skip(1)) new Thread(() => Accept(l)) { IsBackground = true }.Start();
        Accept(listeners[0]);
        return 0;
    }

    static void Accept(TcpListener listener)
    {
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static List<IPAddress> ListenAddresses()
    {
        var list = new List<IPAddress> { IPAddress.Loopback };
        var local = NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses)
            .Select(u => u.Address).Where(a => a.AddressFamily == AddressFamily.InterNetwork).ToHashSet();
        string name = Environment.MachineName;
        foreach (var n in new[] { name, name.ToLowerInvariant(), name.ToUpperInvariant() })
        {
            try
            {
                foreach (var a in Dns.GetHostAddresses(n))
                    if (a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a) && local.Contains(a) && !list.Contains(a)) list.Add(a);
            }
            catch (SocketException) { }
        }
        return list;
    }

    // ------------------------------------------------------------------ SSRP (SQL Browser)
    static Thread StartSsrp(IPAddress address)
    {
        UdpClient udp;
        try { udp = new UdpClient(new IPEndPoint(address, 1434)); }
        catch (SocketException e) { Console.Error.WriteLine($"SSRP responder not started (UDP {address}:1434): " + e.Message); return null; }
        var t = new Thread(() =>
        {
            while (true)
            {
                try
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    var req = udp.Receive(ref from);
                    if (req.Length == 0) continue;
                    string inst = req.Length > 1 ? Encoding.ASCII.GetString(req, 1, req.Length - 1).TrimEnd('\0') : "";
                    bool match = req[0] == 0x04 ? inst.Equals("SQLEXPRESS", StringComparison.OrdinalIgnoreCase) : req[0] is 0x02 or 0x03;
                    if (!match) continue;
                    // The version string is fixed, while a real SQL Browser reports the version of
                    // the installed instance.
                    var text = $"ServerName;{Catalog.MachineName};InstanceName;SQLEXPRESS;IsClustered;No;Version;15.0.2000.5;tcp;{port};;";
                    var body = Encoding.ASCII.GetBytes(text);
                    var resp = new byte[3 + body.Length];
                    resp[0] = 0x05; resp[1] = (byte)body.Length; resp[2] = (byte)(body.Length >> 8);
                    Buffer.BlockCopy(body, 0, resp, 3, body.Length);
                    udp.Send(resp, resp.Length, from);
                }
                catch (Exception e) { Console.Error.WriteLine("SSRP: " + e.Message); }
            }
        }) { IsBackground = true };
        t.Start();
        return t;
    }

    // ------------------------------------------------------------------ one connection
    static void Serve(TcpClient client)
    {
        using var session = new Session(client);
        try
        {
            var tds = new TdsConnection(client.GetStream());
            var pre = tds.Read();
            if (pre == null || pre.Type != 0x12) return;
            // The reply is the same fixed byte block for every client, whatever options its
            // PRELOGIN asked for, while SQL Server builds its answer from its own settings and the
            // client's request.
            tds.Send(0x04, PreloginReply());
            var login = tds.Read();
            if (login == null || login.Type != 0x10) return;
            if (!Login(session, tds, login.Data)) return;
            while (true)
            {
                var m = tds.Read();
                if (m == null) return;
                if (m.Reset) session.Reset();
                var o = new Results(session, m.Type == 0x03);
                try
                {
                    switch (m.Type)
                    {
                        case 0x01:
                        {
                            var r = new PayloadReader(m.Data);
                            r.AllHeaders();
                            string sql = Encoding.Unicode.GetString(m.Data, r.Pos, m.Data.Length - r.Pos);
                            Engine.RunBatch(session, sql, o);
                            break;
                        }
                        case 0x03: Engine.RunRpc(session, m.Data, o); break;
                        case 0x0E: Transaction(session, m.Data, o); break;
                        // An attention is only acknowledged with a DONE. Batches here run to
                        // completion before the next message is read, so nothing is cancelled,
                        // unlike SQL Server, which interrupts the running request.
                        case 0x06:
                            o.W.Done(0xFD, 0x20, 0, 0);
                            tds.Send(0x04, o.W.ToArray());
                            continue;
                        default:
                            o.Error(new SqlError(4002, "The incoming tabular data stream (TDS) protocol stream is incorrect.", 20));
                            tds.Send(0x04, o.Finish());
                            return;
                    }
                }
                catch (SqlError e) { o.Error(e); o.Done(0, 0, false, true); }
                catch (Exception e) when (e is not IOException and not ObjectDisposedException)
                {
                    Console.Error.WriteLine($"[spid {session.Spid}] {e}");
                    o.Error(new SqlError(50000, "SQL Server stand-in internal error: " + e.Message));
                    o.Done(0, 0, false, true);
                }
                tds.Send(0x04, o.Finish());
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        catch (SocketException) { }
        catch (Exception e) { Console.Error.WriteLine($"[spid {session.Spid}] {e}"); }
    }

    static byte[] PreloginReply() => new byte[]
    {
        0x00, 0x00, 0x1A, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01,
        0x03, 0x00, 0x22, 0x00, 0x00, 0x04, 0x00, 0x22, 0x00, 0x01, 0xFF,
        0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00
    };

    static bool Login(Session s, TdsConnection tds, byte[] d)
    {
        var r = new PayloadReader(d);
        string Field(int offPos)
        {
            int off = d[offPos] | (d[offPos + 1] << 8), len = d[offPos + 2] | (d[offPos + 3] << 8);
            return len == 0 ? "" : Encoding.Unicode.GetString(d, off, len * 2);
        }
        int packetSize = BitConverter.ToInt32(d, 8);
        byte flags2 = d[25];
        bool integrated = (flags2 & 0x80) != 0;
        string host = Field(36), user = Field(40), app = Field(48), db = Field(68);
        int pwOff = d[44] | (d[45] << 8), pwLen = d[46] | (d[47] << 8);
        var pw = new byte[pwLen * 2];
        for (int i = 0; i < pw.Length; i++) { byte b = d[pwOff + i]; b ^= 0xA5; pw[i] = (byte)((b >> 4) | (b << 4)); }
        string password = Encoding.Unicode.GetString(pw);
        var o = new Results(s, false);
        s.HostName = host; s.AppName = app;
        // No SSPI exchange takes place. The login name is built from the client's host name and
        // the account running this process, while SQL Server authenticates the client's Windows
        // credentials.
        if (integrated) s.LoginName = (string.IsNullOrEmpty(host) ? Catalog.MachineName : host.ToUpperInvariant()) + "\\" + Environment.UserName;
        else
        {
            s.LoginName = user;
            // Only sa is accepted as a SQL login. SQL Server checks any SQL login that exists on
            // the server.
            if (!user.Equals("sa", StringComparison.OrdinalIgnoreCase) || !Catalog.CheckSa(password))
            {
                o.Error(new SqlError(18456, $"Login failed for user '{user}'.", 14, 1));
                o.W.Done(0xFD, 0x02, 0, 0);
                tds.Send(0x04, o.W.ToArray());
                return false;
            }
        }
        if (string.IsNullOrEmpty(db)) db = "master";
        var entry = Catalog.Find(db);
        if (entry == null)
        {
            o.Error(new SqlError(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 11, 1));
            o.Error(new SqlError(18456, $"Login failed for user '{s.LoginName}'.", 14, 1));
            o.W.Done(0xFD, 0x02, 0, 0);
            tds.Send(0x04, o.W.ToArray());
            return false;
        }
        if (entry.UserAccess == "SINGLE_USER" && Session.Others(s).Any(x => x.Uses(entry.Name)))
        {
            o.Error(new SqlError(924, $"Database '{entry.Name}' is already open and can only have one user at a time.", 14, 1));
            o.W.Done(0xFD, 0x02, 0, 0);
            tds.Send(0x04, o.W.ToArray());
            return false;
        }
        s.LoginDb = s.CurrentDb = entry.Name;
        if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
        o.W.EnvChange(1, entry.Name, "master");
        o.W.EnvCollation();
        o.W.EnvChange(2, "us_english", "");
        o.W.EnvChange(4, packetSize.ToString(), "4096");
        o.Info(5701, $"Changed database context to '{entry.Name}'.");
        o.Info(5703, "Changed language setting to us_english.");
        o.W.LoginAck();
        o.W.Done(0xFD, 0, 0, 0);
        tds.Send(0x04, o.W.ToArray());
        tds.PacketSize = packetSize;
        return true;
    }

    static void Transaction(Session s, byte[] data, Results o)
    {
        var r = new PayloadReader(data);
        r.AllHeaders();
        int type = r.U16();
        switch (type)
        {
            case 5: s.BeginTran(o); o.Done(0xD4, 0, false); break;           // TM_BEGIN_XACT
            case 7: s.EndTran(true, o); o.Done(0xD5, 0, false); break;       // TM_COMMIT_XACT
            case 8: s.EndTran(false, o); o.Done(0xD5, 0, false); break;      // TM_ROLLBACK_XACT
            // A save request is answered but records no savepoint, and the fields after the
            // request type are never read for any request, while SQL Server creates the savepoint
            // and honours the name and flags.
            case 9: o.Done(0, 0, false); break;                               // TM_SAVE_XACT
            default: throw new SqlError(4002, "Unsupported transaction manager request.", 16);
        }
    }
}
