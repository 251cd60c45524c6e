/*
 * The database server DBat manages: discovery, connection, root folder, logins, backup and
 * restore. The work is done in T-SQL over System.Data.SqlClient on the server's master database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ATSIICore;
using AlraLio.Utility.DB;

namespace AlraLio.Utility.Database
{
    /// <summary>
    /// Connect must come before every call except GetServerList and InitServer, since they use the
    /// master connection or the server\instance name it sets.
    /// </summary>
    public interface ISQLServerModel
    {
        List<String> GetServerList();
        void InitServer();
        void Connect(String strServerName, SqlServerService service);
        String GetRootDirectory();
        List<String> GetUsersLogin(String strDatabaseName);
        void Backup(String strDatabaseName, String strPath);
        void Restore(String strDatabaseName, String strPath);
        void AddUser(String strLogin, String strDatabaseName, String[] serverRoles, String[] databaseRoles);
        void RemoveUser(String strDatabaseName, String strLogin);
        void Disconnect();
    }

    /// <summary>
    /// Keeps one open master connection from Connect until Disconnect; work on a single database
    /// opens a second, short-lived connection through OpenDatabase.
    /// </summary>
    public class SMOServer : ISQLServerModel
    {
        /// <summary>
        /// Milliseconds that network discovery waits for answers.
        /// </summary>
        private const int DISCOVERY_TIMEOUT_MS = 1000;
        /// <summary>
        /// Server error number that Restore looks for to detect a database in use.
        /// </summary>
        private const int DATABASE_IN_USE = 3101;
        /// <summary>
        /// HRESULT given to the COMException that Restore throws; unchecked lets the hex value,
        /// which is above int.MaxValue, become a negative int.
        /// </summary>
        private const int OPEN_CONNECTION_DETECTED_ERROR_CODE = unchecked((int)0x80040E25);

        private readonly PercentComplete.PercentCompleteModel m_pcModel;
        private SqlConnection m_connection;
        private String m_strServerInstance;
        /// <summary>
        /// Non-null only while RunWithProgress runs a command, so OnInfoMessage ignores info
        /// messages from other commands on the connection.
        /// </summary>
        private String m_strProgressFormat;

        public SMOServer(PercentComplete.PercentCompleteModel pcModel)
        {
            m_pcModel = pcModel;
        }

        /// <summary>
        /// The servers whose Browser service answers on the local network.
        /// </summary>
        public List<String> GetServerList()
        {
            List<String> servers = new List<String>();
            // Each answer is a key/value dictionary; answers without ServerName are skipped, and a
            // server with several instances is listed once.
            foreach (Dictionary<String, String> instance in SqlBrowserClient.AskNetwork(DISCOVERY_TIMEOUT_MS))
                if (instance.ContainsKey("ServerName") && !servers.Contains(instance["ServerName"]))
                    servers.Add(instance["ServerName"]);
            return servers;
        }

        public void InitServer()
        {
            // Initializing only drops any existing master connection.
            Disconnect();
        }

        public void Connect(String strServerName, SqlServerService service)
        {
            // For example, server HOST and instance SQLEXPRESS give HOST\SQLEXPRESS, and
            // OpenDatabase reuses that name later.
            m_strServerInstance = strServerName + @"\" + service.InstanceName;
            m_connection = new SqlConnection(ATSIIAppsHelper.CreateConnectionString(m_strServerInstance, "master"));
            // Backup and restore run on this connection, so their progress messages reach
            // OnInfoMessage through this handler.
            m_connection.InfoMessage += OnInfoMessage;
            m_connection.Open();
        }

        public String GetRootDirectory()
        {
            // xp_instance_regread maps the registry key to this instance's own key and returns a
            // Value and a Data column; the path is in the Data column, index 1.
            using (SqlCommand command = new SqlCommand(
                @"EXEC master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\Microsoft\MSSQLServer\Setup', N'SQLPath'",
                m_connection))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                reader.Read();
                return reader.GetString(1);
            }
        }

        public List<String> GetUsersLogin(String strDatabaseName)
        {
            List<String> logins = new List<String>();
            // Types S and U are SQL and Windows users; principal_id above 4 leaves out the
            // built-in dbo, guest, INFORMATION_SCHEMA and sys.
            using (SqlConnection connection = OpenDatabase(strDatabaseName))
            using (SqlCommand command = new SqlCommand(
                "SELECT name FROM sys.database_principals WHERE type IN ('S', 'U') AND principal_id > 4 ORDER BY name", connection))
            using (SqlDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    logins.Add(reader.GetString(0));
            return logins;
        }

        public void Backup(String strDatabaseName, String strPath)
        {
            // The path is on the server and is passed as a parameter. INIT overwrites earlier
            // backup sets in the file, and STATS = 10 makes the server send a progress message
            // about every 10 percent.
            RunWithProgress("BACKUP DATABASE " + Quote(strDatabaseName) + " TO DISK = @path WITH INIT, STATS = 10",
                strPath, "{0} percent backed up.");
        }

        /// <summary>
        /// Replaces the database with the backup. Pooled connections that this program closed are
        /// let go first; a connection that is still open elsewhere makes the server refuse, which is
        /// reported as the open-connection COM error.
        /// </summary>
        public void Restore(String strDatabaseName, String strPath)
        {
            // Pooled connections from this process would otherwise still hold the database and
            // block the exclusive access that RESTORE needs.
            SqlConnection.ClearAllPools();
            try
            {
                RunWithProgress("RESTORE DATABASE " + Quote(strDatabaseName) + " FROM DISK = @path WITH REPLACE, STATS = 10",
                    strPath, "{0} percent restored.");
            }
            catch (SqlException e)
            {
                // Only error 3101 becomes the COMException; any other SqlException is rethrown
                // unchanged with its stack.
                foreach (SqlError error in e.Errors)
                    if (error.Number == DATABASE_IN_USE)
                        throw new COMException(e.Message, OPEN_CONNECTION_DETECTED_ERROR_CODE);
                throw;
            }
        }

        /// <summary>
        /// Creates the login if the server lacks it, gives it the server roles, and makes it a user
        /// of the database with the database roles.
        /// </summary>
        public void AddUser(String strLogin, String strDatabaseName, String[] serverRoles, String[] databaseRoles)
        {
            // The login is checked with a parameter; CREATE LOGIN FROM WINDOWS expects a Windows
            // account name, such as DOMAIN\name.
            using (SqlCommand command = new SqlCommand("SELECT COUNT(*) FROM sys.server_principals WHERE name = @login", m_connection))
            {
                command.Parameters.AddWithValue("@login", strLogin);
                if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                    Execute(m_connection, "CREATE LOGIN " + Quote(strLogin) + " FROM WINDOWS");
            }
            // DDL cannot take parameters, so role and login names go into the text through Quote.
            foreach (String role in serverRoles)
                Execute(m_connection, "ALTER SERVER ROLE " + Quote(role) + " ADD MEMBER " + Quote(strLogin));
            // CREATE USER throws if the database already has this user; the login and server roles
            // added above stay in place.
            using (SqlConnection connection = OpenDatabase(strDatabaseName))
            {
                Execute(connection, "CREATE USER " + Quote(strLogin) + " FOR LOGIN " + Quote(strLogin));
                foreach (String role in databaseRoles)
                    Execute(connection, "ALTER ROLE " + Quote(role) + " ADD MEMBER " + Quote(strLogin));
            }
        }

        /// <summary>
        /// The user is dropped in its database before the login on master; if DROP USER throws, the
        /// login is left.
        /// </summary>
        public void RemoveUser(String strDatabaseName, String strLogin)
        {
            using (SqlConnection connection = OpenDatabase(strDatabaseName))
                Execute(connection, "DROP USER " + Quote(strLogin));
            Execute(m_connection, "DROP LOGIN " + Quote(strLogin));
        }

        public void Disconnect()
        {
            // Calling again after a disconnect, or before any Connect, does nothing.
            if (m_connection == null)
                return;
            m_connection.Dispose();
            m_connection = null;
        }

        /// <summary>
        /// The caller must dispose the returned connection; it uses the server\instance that
        /// Connect stored.
        /// </summary>
        private SqlConnection OpenDatabase(String strDatabaseName)
        {
            SqlConnection connection = new SqlConnection(
                ATSIIAppsHelper.CreateConnectionString(m_strServerInstance, strDatabaseName));
            connection.Open();
            return connection;
        }

        private void RunWithProgress(String sql, String strPath, String progressFormat)
        {
            // Set before the command so that OnInfoMessage, raised during ExecuteNonQuery, can
            // format progress; finally clears it even when the command fails.
            m_strProgressFormat = progressFormat;
            try
            {
                using (SqlCommand command = new SqlCommand(sql, m_connection))
                {
                    // 0 means no timeout, since a backup or restore can run long.
                    command.CommandTimeout = 0;
                    command.Parameters.AddWithValue("@path", strPath);
                    command.ExecuteNonQuery();
                }
            }
            finally { m_strProgressFormat = null; }
        }

        /// <summary>
        /// The server reports "N percent processed." while it backs up or restores.
        /// </summary>
        private void OnInfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            foreach (SqlError error in e.Errors)
            {
                // For example, "30 percent processed." gives 30, and with the backup format the
                // text "30 percent backed up."
                Match match = Regex.Match(error.Message, @"(\d+) percent processed");
                if (m_strProgressFormat != null && match.Success)
                {
                    int percent = Int32.Parse(match.Groups[1].Value);
                    m_pcModel.SetPercentComplete(String.Format(m_strProgressFormat, percent), percent);
                }
            }
        }

        private static void Execute(SqlConnection connection, String sql)
        {
            using (SqlCommand command = new SqlCommand(sql, connection))
                command.ExecuteNonQuery();
        }

        private static String Quote(String name)
        {
            // Brackets a name and doubles any closing bracket, so a]b becomes [a]]b].
            return "[" + name.Replace("]", "]]") + "]";
        }
    }
}
