// Stand-in for SQL Server used on machines without one: reads standin.ini, listens on each instance's
// TCP port (TDS sessions, see Session), answers SQL Server Browser requests on UDP and, with --load,
// runs a SQL file into a database directly.
//   SqlServerStandIn <standin.ini> [--load <instance> <database> <file.sql>]
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

sealed class Instance
{
    public string Name, Dir;
    public int Port;
}

static class Program
{
    public static string Host, Admin, AdminPassword;
    public static readonly List<Instance> Instances = new();

    static int Main(string[] args)
    {
        if (args.Length == 0) { Console.Error.WriteLine("usage: SqlServerStandIn <standin.ini> [--load <instance> <database> <file.sql>]"); return 2; }
        var cfg = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (string line in File.ReadAllLines(args[0]))
        {
            string t = line.Trim();
            int eq = t.IndexOf('=');
            if (t.Length > 0 && t[0] != ';' && t[0] != '#' && eq > 0) cfg[t[..eq].Trim()] = t[(eq + 1)..].Trim();
        }
        Host = cfg.GetValueOrDefault("host", "");
        if (Host == "") Host = Dns.GetHostName();
        Admin = cfg["admin"];
        AdminPassword = cfg["password"];
        string data = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), cfg.GetValueOrDefault("data", "../data")));
        foreach (string part in cfg["instances"].Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            string[] kv = part.Split(':');
            var inst = new Instance { Name = kv[0].Trim(), Port = int.Parse(kv[1]), Dir = Path.Combine(data, kv[0].Trim()) };
            Directory.CreateDirectory(Path.Combine(inst.Dir, "BACKUP"));
            Session.InitMaster(inst);
            Instances.Add(inst);
        }
        if (args.Length == 5 && args[1] == "--load")
            return Load(Instances.First(i => i.Name.Equals(args[2], StringComparison.OrdinalIgnoreCase)), args[3], args[4]);

        var addresses = new HashSet<IPAddress>(Dns.GetHostAddresses(Host)) { IPAddress.Loopback };
        foreach (var inst in Instances)
            foreach (var address in addresses)
            {
                var listener = new TcpListener(address, inst.Port);
                try { listener.Start(); }
                catch (SocketException e) when (!address.Equals(IPAddress.Loopback)) { Console.Error.WriteLine($"{address}:{inst.Port}: {e.Message}"); continue; }
                Console.WriteLine($"{Host}\\{inst.Name} listening on {address}:{inst.Port}, data in {inst.Dir}");
                new Thread(() =>
                {
                    while (true)
                    {
                        var client = listener.AcceptTcpClient();
                        new Thread(() => new Session(inst, client, null).Run()) { IsBackground = true }.Start();
                    }
                }) { IsBackground = true }.Start();
            }
        Browser(int.Parse(cfg.GetValueOrDefault("browser", "1434")));
        return 0;
    }

    // SQL Server Browser: CLNT_UCAST_INST (0x04, one instance by name), CLNT_UCAST_EX (0x03) and
    // CLNT_BCAST_EX (0x02, all instances) are answered with SVR_RESP (0x05).
    static void Browser(int port)
    {
        using var udp = new UdpClient(new IPEndPoint(IPAddress.Any, port));
        Console.WriteLine($"SQL Server Browser answering on UDP {port}");
        while (true)
        {
            try
            {
                IPEndPoint from = null;
                byte[] req = udp.Receive(ref from);
                string wanted = req[0] == 4 ? Encoding.ASCII.GetString(req, 1, req.Length - 1).TrimEnd('\0') : null;
                // Every instance reports the fixed version 15.0.2000.5 and only a tcp entry,
                // whereas the SQL Server Browser reports each instance's real version and all its
                // enabled protocols; a DAC request (0x0F) gets no answer here, while the real
                // Browser returns the dedicated admin port.
                string text = string.Concat(Instances
                    .Where(i => req[0] == 2 || req[0] == 3 || (req[0] == 4 && i.Name.Equals(wanted, StringComparison.OrdinalIgnoreCase)))
                    .Select(i => $"ServerName;{Host};InstanceName;{i.Name};IsClustered;No;Version;15.0.2000.5;tcp;{i.Port};;"));
                if (text.Length == 0) continue;
                byte[] body = Encoding.ASCII.GetBytes(text);
                byte[] resp = new byte[body.Length + 3];
                resp[0] = 5;
                resp[1] = (byte)body.Length;
                resp[2] = (byte)(body.Length >> 8);
                body.CopyTo(resp, 3);
                udp.Send(resp, resp.Length, from);
            }
            catch (SocketException e) { Console.Error.WriteLine("browser: " + e.Message); }
        }
    }

    // Runs a SQL file (batches split on GO lines) into a database, creating the database first if missing.
    static int Load(Instance inst, string db, string file)
    {
        var s = new Session(inst, null, Admin);
        bool ok = (s.HasDatabase(db) || s.Run($"CREATE DATABASE [{db}]")) && s.Run($"USE [{db}]");
        foreach (string batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            if (ok && batch.Trim().Length > 0) ok = s.Run(batch);
        Console.WriteLine(ok ? $"{file} loaded into {inst.Name}/{db}" : s.LastError);
        return ok ? 0 : 1;
    }
}
