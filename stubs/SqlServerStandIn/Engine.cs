// Stand-in for SQL Server used on machines without one: carries out a session's SQL. Plain statements go
// to SQLite (one file per database, <data>/<instance>/<db>.db) after small T-SQL rewrites; USE, database
// backup/restore/create/drop, logins, users and roles, and the xp_ procedures are done here; master.db
// keeps the logins, server role members and each database's users and role members.
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed partial class Session
{
    const RegexOptions IC = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    const string A = @"(?:\[(?<a>[^\]]*)\]|(?<a>[\w#$]+))", B = @"(?:\[(?<b>[^\]]*)\]|(?<b>[\w#$\\]+))", V = @"(?<v>@\w+|N?'(?:[^']|'')*')";
    const int I4 = 0, I8 = 1, BIT = 2, FLT = 3, DT = 4, STR = 5, STRMAX = 6, BIN = 7, BINMAX = 8;
    static readonly string[] ServerRoles = { "sysadmin", "serveradmin", "securityadmin", "processadmin", "setupadmin", "bulkadmin", "diskadmin", "dbcreator" };
    static readonly string[] DbRoles = { "db_owner", "db_accessadmin", "db_securityadmin", "db_ddladmin", "db_backupoperator", "db_datareader", "db_datawriter", "db_denydatareader", "db_denydatawriter" };
    static readonly string[] FixedPrincipals = { "public", "dbo", "guest", "INFORMATION_SCHEMA", "sys" };
    static readonly Regex StatementStart = new(@"\G\s*(?<k>INSERT|UPDATE|DELETE|CREATE|DROP|ALTER|USE|EXEC|EXECUTE|BACKUP|RESTORE|DECLARE|SET\s+(?:NOCOUNT|IDENTITY_INSERT)|SELECT)\b", RegexOptions.IgnoreCase);
    static readonly Regex Literal = new(@"('(?:[^']|'')*')");
    SqliteConnection con;
    readonly HashSet<string> attached = new(StringComparer.OrdinalIgnoreCase);
    bool noCount;
    int cmdType;

    static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    static SqlErr Err(int number, string text) => new(number, text);
    string DbPath(string db) => Path.Combine(Inst.Dir, db + ".db");
    public bool HasDatabase(string db) => Databases().Any(d => Eq(d, db));
    string ExistingDb(string db) => Databases().FirstOrDefault(d => Eq(d, db))
        ?? throw Err(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
    IEnumerable<string> Databases() => Directory.GetFiles(Inst.Dir, "*.db").Select(Path.GetFileNameWithoutExtension)
        .OrderBy(d => Eq(d, "master") ? 0 : 1).ThenBy(d => d, StringComparer.OrdinalIgnoreCase);

    static SqliteConnection OpenDb(string path)
    {
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        c.Open();
        return c;
    }

    static SqliteCommand Cmd(SqliteConnection c, string sql, params object[] args)
    {
        var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
        return cmd;
    }

    static int X(SqliteConnection c, string sql, params object[] args) { using var cmd = Cmd(c, sql, args); return cmd.ExecuteNonQuery(); }

    List<object[]> MasterQuery(string sql, params object[] args)
    {
        using var c = OpenDb(DbPath("master"));
        using var cmd = Cmd(c, sql, args);
        using var rd = cmd.ExecuteReader();
        var rows = new List<object[]>();
        while (rd.Read()) { var v = new object[rd.FieldCount]; rd.GetValues(v); rows.Add(v); }
        return rows;
    }

    int MasterExec(string sql, params object[] args) { using var c = OpenDb(DbPath("master")); return X(c, sql, args); }

    public static void InitMaster(Instance inst)
    {
        using var c = OpenDb(Path.Combine(inst.Dir, "master.db"));
        X(c, "CREATE TABLE IF NOT EXISTS standin_logins (name TEXT PRIMARY KEY COLLATE NOCASE, password TEXT, type TEXT);" +
             "CREATE TABLE IF NOT EXISTS standin_server_roles (role TEXT COLLATE NOCASE, member TEXT COLLATE NOCASE, PRIMARY KEY (role, member));" +
             "CREATE TABLE IF NOT EXISTS standin_users (db TEXT COLLATE NOCASE, name TEXT COLLATE NOCASE, login TEXT COLLATE NOCASE, PRIMARY KEY (db, name));" +
             "CREATE TABLE IF NOT EXISTS standin_db_roles (db TEXT COLLATE NOCASE, role TEXT COLLATE NOCASE, member TEXT COLLATE NOCASE, PRIMARY KEY (db, role, member))");
        if (X(c, "INSERT INTO standin_logins SELECT @p0, @p1, 'S' WHERE NOT EXISTS (SELECT 1 FROM standin_logins)", Program.Admin, Program.AdminPassword) > 0)
            X(c, "INSERT OR IGNORE INTO standin_server_roles VALUES ('sysadmin', @p0)", Program.Admin);
    }

    void Open()
    {
        con?.Dispose();
        attached.Clear();
        con = OpenDb(DbPath(Db));
    }

    // Runs one batch without a client (stubs/load-sql); false with LastError set when it failed.
    public bool Run(string sql)
    {
        LastError = null;
        Execute(sql, null, false);
        outBuf.SetLength(0);
        return LastError == null;
    }

    void Execute(string sql, Dictionary<string, object> prm, bool rpc)
    {
        int token = rpc ? 0xFF : 0xFD, status = 0;
        foreach (string statement in Split(sql))
        {
            cmdType = 0;
            try
            {
                long count = Statement(statement, prm ?? new Dictionary<string, object>());
                Done(token, count >= 0 && !noCount ? 0x11 : 0x01, cmdType, Math.Max(count, 0));
            }
            catch (Exception e)
            {
                if (e is SqlErr s) Error(s.Number, s.Message);
                else if (e is SqliteException q) SqliteError(q);
                else Error(50000, e.Message);
                status = 2;
                break;
            }
        }
        if (rpc) { w.Write((byte)0x79); w.Write(0); Done(0xFE, status, 0xE0, 0); }
        else Done(0xFD, status, 0, 0);
    }

    void SqliteError(SqliteException e)
    {
        // SQLite messages become SQL Server error numbers, but the texts differ from SQL Server's:
        // 2627 here names the table and column, not the constraint.
        var m = Regex.Match(e.Message, @"'(.*)'\.?$", IC);
        string t = m.Success ? m.Groups[1].Value : e.Message;
        Match g;
        if ((g = Regex.Match(t, @"no such table: (\S+)")).Success) Error(208, $"Invalid object name '{g.Groups[1].Value}'.");
        else if ((g = Regex.Match(t, @"no such column: (\S+)")).Success) Error(207, $"Invalid column name '{g.Groups[1].Value}'.");
        else if ((g = Regex.Match(t, "near \"(.*?)\": syntax error")).Success) Error(102, $"Incorrect syntax near '{g.Groups[1].Value}'.");
        else if ((g = Regex.Match(t, @"table (\S+) already exists")).Success) Error(2714, $"There is already an object named '{g.Groups[1].Value}' in the database.");
        else if ((g = Regex.Match(t, @"UNIQUE constraint failed: (\S+)")).Success) Error(2627, $"Violation of UNIQUE KEY constraint. Cannot insert duplicate key in object '{g.Groups[1].Value}'.");
        else if ((g = Regex.Match(t, @"NOT NULL constraint failed: (\S+)")).Success) Error(515, $"Cannot insert the value NULL into column '{g.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
        else if ((g = Regex.Match(e.Message, @"Must add values for the following parameters: (\S+)")).Success) Error(137, $"Must declare the scalar variable \"{g.Groups[1].Value.TrimEnd(',', '.')}\".");
        else Error(50000, t);
    }

    // Splits a batch into statements on ';' and at lines that start a new statement (T-SQL needs no ';').
    static List<string> Split(string sql)
    {
        var list = new List<string>();
        var cur = new StringBuilder();
        int depth = 0;
        void Flush() { string s = cur.ToString().Trim(); if (s.Length > 0) list.Add(s); cur.Clear(); }
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-') { while (i + 1 < sql.Length && sql[i + 1] != '\n') i++; continue; }
            if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*') { int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? sql.Length : e + 1; cur.Append(' '); continue; }
            if (c == '\'' || c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : c;
                int j = i + 1;
                while (j < sql.Length && (sql[j] != close || (j + 1 < sql.Length && sql[j + 1] == close && ++j > 0))) j++;
                cur.Append(sql, i, Math.Min(j + 1, sql.Length) - i);
                i = j;
                continue;
            }
            if (c == '(') depth++;
            else if (c == ')') depth--;
            else if (depth == 0 && (c == ';' || (c == '\n' && NewStatement(sql, i + 1, cur.ToString())))) { Flush(); continue; }
            cur.Append(c);
        }
        Flush();
        return list;
    }

    static bool NewStatement(string sql, int at, string prev)
    {
        var m = StatementStart.Match(sql, at);
        string p = prev.Trim();
        if (!m.Success || p.Length == 0 || Regex.IsMatch(p, @"\b(ON|UNION|ALL|EXCEPT|INTERSECT|AS|THEN|ELSE)$", IC)) return false;
        return !Eq(m.Groups["k"].Value, "SELECT") || !Regex.IsMatch(p, @"^(INSERT\b(?!.*\bVALUES\b)|CREATE\s+VIEW\b|WITH\b)", IC);
    }

    object Val(string token, Dictionary<string, object> prm)
    {
        if (token.StartsWith('@')) return prm.TryGetValue(token, out var v) ? v : throw Err(137, $"Must declare the scalar variable \"{token}\".");
        if (long.TryParse(token, out long n)) return n;
        string s = token.TrimStart('N', 'n');
        return s.Length >= 2 && s[0] == '\'' ? s[1..^1].Replace("''", "'") : throw Err(102, $"Incorrect syntax near '{token}'.");
    }

    long Statement(string st, Dictionary<string, object> prm)
    {
        Match m = null;
        bool Is(string rx) => (m = Regex.Match(st, "^" + rx + "$", IC)).Success;
        string a() => m.Groups["a"].Value;
        string b() => m.Groups["b"].Value;

        if (Is(@"USE\s+" + A))
        {
            string db = ExistingDb(a()), old = Db;
            Db = db;
            Open();
            Env(1, db, old);
            Info(5701, $"Changed database context to '{db}'.");
            return -1;
        }
        if (Is(@"CREATE\s+DATABASE\s+" + A))
        {
            if (HasDatabase(a())) throw Err(1801, $"Database '{a()}' already exists. Choose a different database name.");
            // The new database is an empty file; the pattern takes only a name, so unlike SQL
            // Server, CREATE DATABASE with file, size or COLLATE options does not match here and
            // goes on to SQLite.
            File.WriteAllBytes(DbPath(a()), Array.Empty<byte>());
            return -1;
        }
        if (Is(@"DROP\s+DATABASE\s+" + A))
        {
            string db = Databases().FirstOrDefault(d => Eq(d, a())) ?? throw Err(3701, $"Cannot drop the database '{a()}', because it does not exist or you do not have permission.");
            if (Eq(db, "master")) throw Err(3708, "Cannot drop the database 'master' because it is a system database.");
            if (InUse(db, true)) throw Err(3702, $"Cannot drop database \"{db}\" because it is currently in use.");
            Open();
            File.Delete(DbPath(db));
            MasterExec("DELETE FROM standin_users WHERE db = @p0; DELETE FROM standin_db_roles WHERE db = @p0", db);
            return -1;
        }
        // Unlike SQL Server's backup format, the backup file here is a byte copy of the SQLite
        // database, and WITH options other than STATS are ignored.
        if (Is(@"(?<op>BACKUP|RESTORE)\s+DATABASE\s+" + A + @"\s+(?:TO|FROM)\s+DISK\s*=\s*" + V + @"(?:\s+WITH\s+(?<with>.*))?"))
        {
            string path = Convert.ToString(Val(m.Groups["v"].Value, prm)).Replace('\\', '/');
            var stats = Regex.Match(m.Groups["with"].Value, @"\bSTATS\s*=\s*(\d+)", IC);
            return BackupRestore(m.Groups["op"].Value.ToUpperInvariant(), a(), path, stats.Success ? int.Parse(stats.Groups[1].Value) : 0);
        }
        // Options after the password or after FROM WINDOWS, such as CHECK_POLICY or
        // DEFAULT_DATABASE, are accepted but ignored here; SQL Server applies them.
        if (Is(@"CREATE\s+LOGIN\s+" + A + @"\s+(?:FROM\s+WINDOWS|WITH\s+PASSWORD\s*=\s*" + V + @")(?:\s*,.*|\s+WITH\s+.*)?"))
        {
            if (LoginExists(a())) throw Err(15025, $"The server principal '{a()}' already exists.");
            bool windows = !m.Groups["v"].Success;
            MasterExec("INSERT INTO standin_logins VALUES (@p0, @p1, @p2)", a(), windows ? null : Val(m.Groups["v"].Value, prm), windows ? "U" : "S");
            return -1;
        }
        if (Is(@"DROP\s+LOGIN\s+" + A))
        {
            if (!LoginExists(a())) throw Err(15151, $"Cannot drop the login '{a()}', because it does not exist or you do not have permission.");
            lock (All) if (All.Any(s => s.Inst == Inst && Eq(s.login, a()))) throw Err(15434, $"Could not drop login '{a()}' as the user is currently logged in.");
            MasterExec("DELETE FROM standin_logins WHERE name = @p0; DELETE FROM standin_server_roles WHERE member = @p0", a());
            return -1;
        }
        if (Is(@"ALTER\s+(?<s>SERVER\s+)?ROLE\s+" + A + @"\s+(?<op>ADD|DROP)\s+MEMBER\s+" + B))
        {
            bool server = m.Groups["s"].Success, add = Eq(m.Groups["op"].Value, "ADD");
            // Only the fixed roles are known, so a role made with CREATE ROLE, which SQL Server
            // accepts, gives 15151 here.
            if (!(server ? ServerRoles : DbRoles).Contains(a(), StringComparer.OrdinalIgnoreCase))
                throw Err(15151, $"Cannot alter the {(server ? "server " : "")}role '{a()}', because it does not exist or you do not have permission.");
            if (!(server ? LoginExists(b()) : UserExists(b())))
                throw Err(15151, $"Cannot {(add ? "add" : "drop")} the principal '{b()}', because it does not exist or you do not have permission.");
            string table = server ? "standin_server_roles" : "standin_db_roles", where = server ? "" : "db = @p0 AND ";
            MasterExec(add ? $"INSERT OR IGNORE INTO {table} VALUES ({(server ? "" : "@p0, ")}@p1, @p2)" : $"DELETE FROM {table} WHERE {where}role = @p1 AND member = @p2", Db, a(), b());
            return -1;
        }
        if (Is(@"CREATE\s+USER\s+" + A + @"(?:\s+(?:FOR|FROM)\s+LOGIN\s+" + B + ")?"))
        {
            string user = a(), loginName = m.Groups["b"].Success ? b() : a();
            if (UserExists(user) || FixedPrincipals.Contains(user, StringComparer.OrdinalIgnoreCase))
                throw Err(15023, $"User, group, or role '{user}' already exists in the current database.");
            if (!LoginExists(loginName)) throw Err(15007, $"'{loginName}' is not a valid login or you do not have permission.");
            if (Eq(loginName, Program.Admin) || MasterQuery("SELECT 1 FROM standin_users WHERE db = @p0 AND login = @p1", Db, loginName).Count > 0)
                throw Err(15063, "The login already has an account under a different user name.");
            MasterExec("INSERT INTO standin_users VALUES (@p0, @p1, @p2)", Db, user, loginName);
            return -1;
        }
        if (Is(@"DROP\s+USER\s+" + B))
        {
            if (!UserExists(b())) throw Err(15151, $"Cannot drop the user '{b()}', because it does not exist or you do not have permission.");
            MasterExec("DELETE FROM standin_users WHERE db = @p0 AND name = @p1; DELETE FROM standin_db_roles WHERE db = @p0 AND member = @p1", Db, b());
            return -1;
        }
        if (Is(@"SET\s+NOCOUNT\s+(?<v>ON|OFF)")) { noCount = Eq(m.Groups["v"].Value, "ON"); return -1; }
        // Unlike SQL Server, which gives an error for a table without an identity column, any
        // existing table is accepted here, and the ON or OFF state is not kept.
        if (Is(@"SET\s+IDENTITY_INSERT\s+(?<t>\S+)\s+(?:ON|OFF)"))
        {
            // SQLite always takes explicit values for an INTEGER PRIMARY KEY: only the table has to exist.
            X(con, "SELECT 1 FROM " + Rewrite(m.Groups["t"].Value) + " WHERE 0");
            return -1;
        }
        if (Is(@"EXEC(?:UTE)?\s+(?<p>[\w.\[\]]+)(?<args>.*)"))
            return Procedure(m.Groups["p"].Value, Regex.Matches(m.Groups["args"].Value, @"N?'(?:[^']|'')*'|[^,\s]+").Select(x => Val(x.Value, prm)).ToList());

        using var cmd = Cmd(con, Rewrite(st));
        foreach (var kv in prm) cmd.Parameters.AddWithValue(kv.Key, kv.Value);
        using var rd = cmd.ExecuteReader();
        if (rd.FieldCount == 0)
        {
            var k = Regex.Match(st, @"^(INSERT|DELETE|UPDATE)\b", IC);
            if (!k.Success) return -1;
            cmdType = k.Groups[1].Value.ToUpperInvariant() switch { "INSERT" => 0xC3, "DELETE" => 0xC4, _ => 0xC5 };
            return rd.RecordsAffected;
        }
        var names = Enumerable.Range(0, rd.FieldCount).Select(rd.GetName).ToArray();
        // The declared types (read again on the first row, where columns without one take the value's type).
        var decl = names.Select((_, i) => { try { return rd.GetDataTypeName(i); } catch (InvalidOperationException) { return null; } }).ToArray();
        var rows = new List<object[]>();
        while (rd.Read())
        {
            if (rows.Count == 0) for (int i = 0; i < decl.Length; i++) decl[i] = rd.GetDataTypeName(i);
            var v = new object[names.Length];
            rd.GetValues(v);
            rows.Add(v);
        }
        return Result(names, decl, rows);
    }

    bool LoginExists(string name) => MasterQuery("SELECT 1 FROM standin_logins WHERE name = @p0", name).Count > 0;
    bool UserExists(string name) => MasterQuery("SELECT 1 FROM standin_users WHERE db = @p0 AND name = @p1", Db, name).Count > 0;

    bool InUse(string db, bool self)
    {
        lock (All) return All.Any(s => s.Inst == Inst && (self || s != this) && Eq(s.Db, db));
    }

    long Procedure(string name, List<object> args)
    {
        string proc = name.Replace("[", "").Replace("]", "");
        proc = proc[(proc.LastIndexOf('.') + 1)..].ToLowerInvariant();
        object Arg(int i) => i < args.Count ? args[i] : null;
        var rows = new List<object[]>();
        switch (proc)
        {
            case "xp_instance_regread":
                // Only the SQLPath value under a Setup key is answered, with this instance's
                // folder; every other read gives no rows here, where SQL Server reads the
                // registry.
                if (Eq(Convert.ToString(Arg(2)), "SQLPath") && Convert.ToString(Arg(1)).TrimEnd('\\').EndsWith(@"\Setup", StringComparison.OrdinalIgnoreCase))
                    rows.Add(new object[] { Arg(2), Inst.Dir });
                return Result(new[] { "Value", "Data" }, new[] { "NVARCHAR", "NVARCHAR" }, rows);
            case "xp_dirtree":
                {
                    string folder = Convert.ToString(Arg(0)).Replace('\\', '/');
                    int depth = Convert.ToInt32(Arg(1) ?? 0L);
                    bool files = Convert.ToInt32(Arg(2) ?? 0L) != 0;
                    void Walk(string dir, int level)
                    {
                        foreach (string e in Directory.GetFileSystemEntries(dir).OrderBy(x => x, StringComparer.Ordinal))
                        {
                            bool isFile = File.Exists(e);
                            if (isFile && !files) continue;
                            rows.Add(files ? new object[] { Path.GetFileName(e), (long)level, isFile ? 1L : 0L } : new object[] { Path.GetFileName(e), (long)level });
                            if (!isFile && (depth == 0 || level < depth)) Walk(e, level + 1);
                        }
                    }
                    if (Directory.Exists(folder)) Walk(folder, 1);
                    return files ? Result(new[] { "subdirectory", "depth", "file" }, new[] { "NVARCHAR", "INT", "INT" }, rows)
                                 : Result(new[] { "subdirectory", "depth" }, new[] { "NVARCHAR", "INT" }, rows);
                }
            case "xp_fileexist":
                {
                    string path = Convert.ToString(Arg(0)).Replace('\\', '/');
                    string parent = Path.GetDirectoryName(path.TrimEnd('/'));
                    rows.Add(new object[] { File.Exists(path) ? 1L : 0L, Directory.Exists(path) ? 1L : 0L, parent != null && Directory.Exists(parent) ? 1L : 0L });
                    return Result(new[] { "File Exists", "File is a Directory", "Parent Directory Exists" }, new[] { "INT", "INT", "INT" }, rows);
                }
        }
        throw Err(2812, $"Could not find stored procedure '{name}'.");
    }

    long BackupRestore(string op, string dbName, string path, int stats)
    {
        string db = op == "BACKUP" ? ExistingDb(dbName) : Databases().FirstOrDefault(d => Eq(d, dbName)) ?? dbName;
        string end = $"{op} DATABASE is terminating abnormally.";
        if (op == "BACKUP" ? !Directory.Exists(Path.GetDirectoryName(path)) || Directory.Exists(path) : !File.Exists(path))
        {
            Error(3201, $"Cannot open backup device '{path}'. Operating system error {(op == "BACKUP" ? "3(The system cannot find the path specified.)" : "2(The system cannot find the file specified.)")}.");
            throw Err(3013, end);
        }
        if (op == "RESTORE" && Eq(Db, db))
        {
            Error(3102, $"RESTORE cannot process database '{db}' because it is in use by this session. It is recommended that the master database be used when performing this operation.");
            throw Err(3013, end);
        }
        if (op == "RESTORE" && InUse(db, false))
        {
            Error(3101, "Exclusive access could not be obtained because the database is in use.");
            throw Err(3013, end);
        }
        Open(); // lets go of attached databases
        string from = op == "BACKUP" ? DbPath(db) : path, to = op == "BACKUP" ? path : DbPath(db);
        var watch = Stopwatch.StartNew();
        long length, done = 0;
        int next = stats;
        using (var input = new FileStream(from, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
        using (var output = new FileStream(to, FileMode.Create, FileAccess.Write))
        {
            length = input.Length;
            var buffer = new byte[65536];
            for (int n; (n = input.Read(buffer)) > 0;)
            {
                output.Write(buffer, 0, n);
                done += n;
                for (; stats > 0 && next <= 100 && done * 100 >= next * length; next += stats) Info(3211, $"{next} percent processed.");
            }
        }
        for (; stats > 0 && next <= 100; next += stats) Info(3211, $"{next} percent processed.");
        if (op == "RESTORE") foreach (string suffix in new[] { "-journal", "-wal", "-shm" }) File.Delete(to + suffix);
        double seconds = Math.Max(watch.Elapsed.TotalSeconds, 0.001);
        Info(3014, string.Format(CultureInfo.InvariantCulture, "{0} DATABASE successfully processed {1} pages in {2:0.000} seconds ({3:0.000} MB/sec).",
            op, (length + 8191) / 8192, seconds, length / 1048576.0 / seconds));
        return -1;
    }

    // T-SQL to SQLite: N'' literals, IDENTITY keys, (MAX), GETDATE(), SCOPE_IDENTITY(), sys. views,
    // three-part names (the other database is attached) and dbo. prefixes. Text inside literals stays.
    string Rewrite(string s)
    {
        string[] parts = Literal.Split(s);
        for (int i = 0; i < parts.Length; i += 2)
        {
            string p = parts[i];
            if (i + 1 < parts.Length) p = Regex.Replace(p, @"(?<![\w@#$])N$", "", IC);
            p = Regex.Replace(p, @"\b(?:BIG)?INT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+(?:NOT\s+NULL\s+)?PRIMARY\s+KEY(?:\s+CLUSTERED)?", "INTEGER PRIMARY KEY AUTOINCREMENT", IC);
            p = Regex.Replace(p, @"\b(?:NON)?CLUSTERED\b", "", IC);
            p = Regex.Replace(p, @"\(\s*MAX\s*\)", "(2147483647)", IC);
            p = Regex.Replace(p, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", IC);
            p = Regex.Replace(p, @"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", "last_insert_rowid()", IC);
            p = Regex.Replace(p, @"(?:(?:\bmaster|\[master\])\.)?(?:\bsys|\[sys\])\.\[?(databases|server_principals|database_principals)\b\]?", x => SysTable(x.Groups[1].Value.ToLowerInvariant()), IC);
            p = Regex.Replace(p, @"(?:\[([^\]]+)\]|\b([A-Za-z_]\w*))\.(?:\[dbo\]|dbo)?\.(?=[\[\w])", x => Schema(x.Groups[1].Value + x.Groups[2].Value) + ".", IC);
            p = Regex.Replace(p, @"(?<![\w\].])(?:\[dbo\]|\bdbo)\.", "", IC);
            parts[i] = p;
        }
        return string.Concat(parts);
    }

    string Schema(string db)
    {
        if (Eq(db, Db)) return "main";
        if (Eq(db, "tempdb")) return "temp";
        string found = ExistingDb(db);
        if (attached.Add(found)) X(con, $"ATTACH DATABASE @p0 AS [{found}]", DbPath(found));
        return $"[{found}]";
    }

    // Fills a temporary table of the session with the rows of a sys. catalog view.
    string SysTable(string name)
    {
        // sys.databases lists only databases that have a file here, numbered in list order with
        // master as 1, so tempdb, model and msdb appear only if such files exist;
        // sys.database_principals lists db_owner as its only fixed role, while SQL Server lists
        // them all.
        List<object[]> rows;
        string cols = "name NVARCHAR(128), principal_id INT, type NCHAR(1)";
        if (name == "databases")
        {
            cols = "name NVARCHAR(128), database_id INT";
            rows = Databases().Select((d, i) => new object[] { d, i + 1L }).ToList();
        }
        else if (name == "server_principals")
            rows = MasterQuery("SELECT name, CASE rowid WHEN 1 THEN 1 ELSE rowid + 255 END, type FROM standin_logins " +
                               "UNION ALL SELECT 'public', 2, 'R' UNION ALL SELECT 'sysadmin', 3, 'R'");
        else
            rows = MasterQuery("SELECT 'public', 0, 'R' UNION ALL SELECT 'dbo', 1, 'S' UNION ALL SELECT 'guest', 2, 'S' " +
                               "UNION ALL SELECT 'INFORMATION_SCHEMA', 3, 'S' UNION ALL SELECT 'sys', 4, 'S' " +
                               "UNION ALL SELECT u.name, u.rowid + 4, COALESCE(l.type, 'S') FROM standin_users u LEFT JOIN standin_logins l ON l.name = u.login WHERE u.db = @p0 " +
                               "UNION ALL SELECT 'db_owner', 16384, 'R'", Db);
        X(con, $"DROP TABLE IF EXISTS temp.sys_{name}; CREATE TEMP TABLE sys_{name} ({cols})");
        foreach (var r in rows) X(con, $"INSERT INTO temp.sys_{name} VALUES ({string.Join(", ", r.Select((_, i) => "@p" + i))})", r);
        return "temp.sys_" + name;
    }

    static string Text(object v) => v is byte[] bytes ? Convert.ToHexString(bytes) : Convert.ToString(v, CultureInfo.InvariantCulture);

    // The TDS type of a result column: from the declared SQLite type, else from the values.
    static int Kind(string decl, List<object> v)
    {
        string d = (decl ?? "").ToUpperInvariant();
        int k = d.Contains("BIGINT") ? I8 : d.Contains("INT") ? I4 : d.Contains("BIT") ? BIT
            : Regex.IsMatch(d, "REAL|FLOA|DOUB|DEC|NUM|MONEY") ? FLT : Regex.IsMatch(d, "DATE|TIME") ? DT
            : Regex.IsMatch(d, "BLOB|BINARY|IMAGE") ? BIN : Regex.IsMatch(d, "CHAR|TEXT|CLOB") ? STR
            : v.FirstOrDefault() switch { long => I4, double => FLT, byte[] => BIN, string => STR, _ => I4 };
        if (k == I4 && !v.All(x => x is long l && l >= int.MinValue && l <= int.MaxValue)) k = I8;
        if ((k == I8 || k == BIT) && !v.All(x => x is long)) k = FLT;
        if (k == FLT && !v.All(x => x is long || x is double)) k = STR;
        if (k == DT && !v.All(x => x is string s && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))) k = STR;
        if (k == BIN && !v.All(x => x is byte[])) k = STR;
        if (k == STR && v.Any(x => Text(x).Length > 4000)) k = STRMAX;
        if (k == BIN && v.Any(x => ((byte[])x).Length > 8000)) k = BINMAX;
        return k;
    }

    // Writes COLMETADATA and one ROW per row; returns the row count.
    long Result(string[] names, string[] decl, List<object[]> rows)
    {
        var kinds = names.Select((_, i) => Kind(decl[i], rows.Select(r => r[i]).Where(x => x != null && x is not DBNull).ToList())).ToArray();
        w.Write((byte)0x81);
        w.Write((ushort)names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            w.Write(0);
            w.Write((ushort)1); // nullable
            int k = kinds[i];
            w.Write(new[] { (byte)0x26, (byte)0x26, (byte)0x68, (byte)0x6D, (byte)0x6F, (byte)0xE7, (byte)0xE7, (byte)0xA5, (byte)0xA5 }[k]);
            if (k <= DT) w.Write((byte)(k == I4 ? 4 : k == BIT ? 1 : 8));
            else w.Write((ushort)(k == STRMAX || k == BINMAX ? 0xFFFF : 8000));
            if (k == STR || k == STRMAX) w.Write(Collation);
            BStr(names[i]);
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < names.Length; i++) Value(kinds[i], row[i]);
        }
        cmdType = 0xC1;
        return rows.Count;
    }

    void Value(int k, object v)
    {
        bool isNull = v == null || v is DBNull;
        if (k <= DT)
        {
            int size = isNull ? 0 : k == I4 ? 4 : k == BIT ? 1 : 8;
            w.Write((byte)size);
            if (size == 0) return;
            if (k == I4) w.Write((int)(long)v);
            else if (k == I8) w.Write((long)v);
            else if (k == BIT) w.Write((byte)((long)v != 0 ? 1 : 0));
            else if (k == FLT) w.Write(Convert.ToDouble(v));
            else
            {
                var d = DateTime.Parse((string)v, CultureInfo.InvariantCulture);
                int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                uint ticks = (uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                if (ticks >= 25920000) { days++; ticks = 0; }
                w.Write(days);
                w.Write(ticks);
            }
            return;
        }
        byte[] data = isNull ? null : k == BIN || k == BINMAX ? (byte[])v : Encoding.Unicode.GetBytes(Text(v));
        if (k == STR || k == BIN)
        {
            w.Write((ushort)(data == null ? 0xFFFF : data.Length));
            if (data != null) w.Write(data);
            return;
        }
        w.Write(data == null ? ulong.MaxValue : (ulong)data.Length);
        if (data == null) return;
        if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
        w.Write(0);
    }
}
