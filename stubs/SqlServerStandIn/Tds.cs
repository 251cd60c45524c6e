// Stand-in for SQL Server used on machines without one: the TDS side of a client session (packets,
// PRELOGIN without encryption, LOGIN7 with SQL Server authentication, SQL batches, RPC calls with
// typed parameters, connection reset, attention) and the tokens written back to the client.
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

sealed class SqlErr(int number, string message) : Exception(message)
{
    public readonly int Number = number;
}

// Reads the little-endian fields of a request's payload.
sealed class TdsReader(byte[] b)
{
    public readonly byte[] B = b;
    public int Pos;
    public int U8() => B[Pos++];
    public int U16() { Pos += 2; return BitConverter.ToUInt16(B, Pos - 2); }
    public uint U32() { Pos += 4; return BitConverter.ToUInt32(B, Pos - 4); }
    public ulong U64() { Pos += 8; return BitConverter.ToUInt64(B, Pos - 8); }
    public byte[] Bytes(int n) { Pos += n; return B[(Pos - n)..Pos]; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public string BStr() => Str(U8());
    public void SkipAllHeaders() { int total = (int)U32(); Pos += total - 4; }

    // One RPC parameter value after its TYPE_INFO, as the value handed to SQLite.
    public object Value()
    {
        // Only the types listed below are read; date, datetime2, time, datetimeoffset, xml and the
        // other types raise error 8009 here, where SQL Server accepts them.
        int type = U8();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24: // INTN BITN FLTN DATETIMN MONEYN GUID
                {
                    U8();
                    int n = U8();
                    if (n == 0) return DBNull.Value;
                    byte[] v = Bytes(n);
                    switch (type)
                    {
                        case 0x26: return n == 1 ? v[0] : n == 2 ? BitConverter.ToInt16(v) : n == 4 ? BitConverter.ToInt32(v) : BitConverter.ToInt64(v);
                        case 0x68: return (long)(v[0] != 0 ? 1 : 0);
                        case 0x6D: return n == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v);
                        case 0x6F:
                            return DateText(n == 4
                                ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v)).AddMinutes(BitConverter.ToUInt16(v, 2))
                                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(v, 4) * 10 / 3.0)));
                        case 0x6E: return (n == 4 ? BitConverter.ToInt32(v) : ((long)BitConverter.ToInt32(v) << 32) | BitConverter.ToUInt32(v, 4)) / 10000.0;
                        default: return new Guid(v).ToString().ToUpperInvariant();
                    }
                }
            case 0x6A: case 0x6C: // DECIMALN NUMERICN
                {
                    U8(); U8();
                    int scale = U8(), n = U8();
                    if (n == 0) return DBNull.Value;
                    int sign = U8();
                    // The value is returned as a double, so digits beyond double precision are
                    // lost, whereas SQL Server keeps the exact decimal.
                    return (sign == 1 ? 1 : -1) * (double)new BigInteger(Bytes(n - 1), isUnsigned: true) / Math.Pow(10, scale);
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // NVARCHAR NCHAR VARCHAR CHAR VARBINARY BINARY
                {
                    int max = U16();
                    if (type != 0xA5 && type != 0xAD) Pos += 5; // collation
                    byte[] v;
                    if (max == 0xFFFF)
                    {
                        if (U64() == ulong.MaxValue) return DBNull.Value;
                        var ms = new MemoryStream();
                        for (uint chunk; (chunk = U32()) != 0;) ms.Write(Bytes((int)chunk));
                        v = ms.ToArray();
                    }
                    else
                    {
                        int n = U16();
                        if (n == 0xFFFF) return DBNull.Value;
                        v = Bytes(n);
                    }
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(v) : type == 0xA7 || type == 0xAF ? Encoding.Latin1.GetString(v) : v;
                }
            default:
                throw new SqlErr(8009, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Data type 0x{type:X2} is unknown.");
        }
    }

    // Dates are kept as text that sorts and compares like the dates themselves.
    public static string DateText(DateTime d) => d.ToString(d.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
}

sealed partial class Session
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly List<Session> All = new();
    static int lastSpid = 50;
    readonly Instance Inst;
    readonly TcpClient client;
    readonly NetworkStream net;
    readonly int spid = Interlocked.Increment(ref lastSpid);
    readonly MemoryStream outBuf = new();
    readonly BinaryWriter w;
    int packetSize = 4096;
    public volatile string Db = "master";
    string loginDb = "master", login;
    public string LastError;

    public Session(Instance inst, TcpClient c, string loginName)
    {
        Inst = inst;
        client = c;
        net = c?.GetStream();
        login = loginName;
        w = new BinaryWriter(outBuf);
        Open();
    }

    public void Run()
    {
        lock (All) All.Add(this);
        try
        {
            while (true)
            {
                var (type, status, payload) = ReadMessage();
                if (payload == null) break;
                if ((status & 0x18) != 0) ResetConnection();
                var r = new TdsReader(payload);
                try
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: if (!Login7(payload)) { Send(); return; } break;
                        case 0x01: r.SkipAllHeaders(); Execute(r.Str((payload.Length - r.Pos) / 2), null, false); break;
                        case 0x03: r.SkipAllHeaders(); Rpc(r); break;
                        case 0x06: Done(0xFD, 0x20, 0, 0); break;
                        // Transaction manager requests (0x0E) land here and fail, although SQL
                        // Server accepts them.
                        default: throw new SqlErr(8009, $"Requests of type 0x{type:X2} are not supported.");
                    }
                }
                catch (SqlErr e) { Error(e.Number, e.Message); Done(0xFD, 2, 0, 0); }
                Send();
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        finally
        {
            lock (All) All.Remove(this);
            con.Dispose();
            client.Close();
        }
    }

    (int, int, byte[]) ReadMessage()
    {
        var ms = new MemoryStream();
        var h = new byte[8];
        int type = -1, status = 0;
        while (true)
        {
            if (net.ReadAtLeast(h, 8, false) < 8) return (0, 0, null);
            if (type < 0) { type = h[0]; status = h[1]; }
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            net.ReadExactly(body);
            ms.Write(body);
            if ((h[1] & 1) != 0) return (type, status, ms.ToArray());
        }
    }

    // Sends the tokens written so far as one tabular result message, split into packets.
    void Send()
    {
        byte[] data = outBuf.ToArray();
        outBuf.SetLength(0);
        int max = packetSize - 8;
        for (int off = 0, id = 1; ; off += max, id++)
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            var p = new byte[n + 8];
            p[0] = 4;
            p[1] = (byte)(last ? 1 : 0);
            p[2] = (byte)((n + 8) >> 8);
            p[3] = (byte)(n + 8);
            p[4] = (byte)(spid >> 8);
            p[5] = (byte)spid;
            p[6] = (byte)id;
            Buffer.BlockCopy(data, off, p, 8, n);
            net.Write(p);
            if (last) break;
        }
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT, THREADID, MARS = off
        byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        int off = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            w.Write((byte)i);
            w.Write(new[] { (byte)(off >> 8), (byte)off, (byte)0, (byte)options[i].Length });
            off += options[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (var o in options) w.Write(o);
    }

    bool Login7(byte[] b)
    {
        string Field(int at) => Encoding.Unicode.GetString(b, BitConverter.ToUInt16(b, at), BitConverter.ToUInt16(b, at + 2) * 2);
        string user = Field(40), db = Field(68);
        byte[] pw = b.AsSpan(BitConverter.ToUInt16(b, 44), BitConverter.ToUInt16(b, 46) * 2).ToArray();
        for (int i = 0; i < pw.Length; i++)
        {
            int x = pw[i] ^ 0xA5;
            pw[i] = (byte)((x << 4 | x >> 4) & 0xFF);
        }
        // Only SQL Server authentication is checked: an integrated Windows login carries no user
        // name here, so it finds no row and fails, unlike on SQL Server.
        var stored = MasterQuery("SELECT password FROM standin_logins WHERE name = @p0 AND type = 'S'", user);
        string found = Databases().FirstOrDefault(d => Eq(d, db == "" ? "master" : db));
        if (stored.Count == 0 || !Equals(stored[0][0], Encoding.Unicode.GetString(pw)) || found == null)
        {
            if (stored.Count > 0 && found == null) Error(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 11);
            Error(18456, $"Login failed for user '{user}'.", 14);
            Done(0xFD, 2, 0, 0);
            return false;
        }
        login = user;
        loginDb = Db = found;
        Open();
        Env(1, Db, "master");
        Info(5701, $"Changed database context to '{Db}'.");
        w.Write((byte)0xE3); w.Write((ushort)8); w.Write((byte)7); w.Write((byte)5); w.Write(Collation); w.Write((byte)0);
        Env(2, "us_english", "");
        Info(5703, "Changed language setting to us_english.");
        const string prog = "SqlServerStandIn";
        // The login acknowledgement always claims TDS 7.4 whatever version the client asked for,
        // whereas SQL Server answers with the version both sides agree on.
        w.Write((byte)0xAD); w.Write((ushort)(10 + 2 * prog.Length)); w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 });
        BStr(prog);
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        packetSize = Math.Clamp(BitConverter.ToInt32(b, 8), 512, 32767);
        Env(4, packetSize.ToString(), "4096");
        Done(0xFD, 0, 0, 0);
        return true;
    }

    // The reset flag of a pooled connection's next request: back to the login's database and options.
    void ResetConnection()
    {
        noCount = false;
        if (!Eq(Db, loginDb) && HasDatabase(loginDb)) Db = loginDb;
        Open();
        w.Write((byte)0xE3); w.Write((ushort)3); w.Write((byte)18); w.Write((byte)0); w.Write((byte)0);
    }

    void Rpc(TdsReader r)
    {
        int nameLength = r.U16();
        string proc = nameLength == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "#") : r.Str(nameLength);
        r.U16(); // option flags
        var values = new List<(string, object)>();
        // Reading stops at the batch separator, so only the first call of a batched RPC request
        // runs, whereas SQL Server runs each one.
        while (r.Pos < r.B.Length && r.B[r.Pos] != 0x80 && r.B[r.Pos] != 0xFF)
        {
            string name = r.BStr();
            // Output parameter flags are ignored and no return values are sent back, unlike SQL
            // Server.
            r.U8(); // status flags
            values.Add((name, r.Value()));
        }
        // Only sp_executesql runs; any other procedure name or procedure id gives error 2812,
        // whereas SQL Server would run it.
        if (!proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0 || values[0].Item2 is not string sql)
            throw new SqlErr(2812, $"Could not find stored procedure '{proc}'.");
        var prm = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (var (name, value) in values.Skip(2)) prm[name.StartsWith('@') ? name : "@" + name] = value;
        Execute(sql, prm, true);
    }

    void BStr(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    void Env(byte type, string newValue, string oldValue)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + 2 * (newValue.Length + oldValue.Length))); w.Write(type);
        BStr(newValue);
        BStr(oldValue);
    }

    void Message(bool error, int number, int cls, string text)
    {
        string server = Program.Host + "\\" + Inst.Name;
        w.Write((byte)(error ? 0xAA : 0xAB));
        w.Write((ushort)(14 + 2 * (text.Length + server.Length)));
        // The state here and the line number below are always 1, whereas SQL Server reports the
        // actual ones.
        w.Write(number); w.Write((byte)1); w.Write((byte)cls);
        w.Write((ushort)text.Length); w.Write(Encoding.Unicode.GetBytes(text));
        BStr(server);
        BStr("");
        w.Write(1);
        if (error) LastError = $"Msg {number}, Level {cls}: {text}";
        else if (client == null) Console.WriteLine(text);
    }

    void Error(int number, string text, int cls = 16) => Message(true, number, cls, text);
    void Info(int number, string text) => Message(false, number, 0, text);
    void Done(int token, int status, int cmd, long count) { w.Write((byte)token); w.Write((ushort)status); w.Write((ushort)cmd); w.Write(count); }
}
