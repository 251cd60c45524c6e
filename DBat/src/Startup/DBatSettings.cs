/*
 * DBat's settings, kept in DBat.ini: the keys every ATS program shares (culture, job database and
 * its login) and DBat's own (server, instance, backup file).
 */
using System;
using AlraLio.Utility.IniFile;

namespace ATSIICore
{
    public class ATS2IniFile
    {
        public const String FILE_NAME = "DBat.ini";

        protected readonly IniFile m_ini;

        public ATS2IniFile(INIFileFactory factory)
        {
            m_ini = factory.GetIniFile(FILE_NAME);
        }

        public String GetCultureName() { return m_ini.GetValue("Culture", "Name"); }

        public String GetDatabaseName() { return m_ini.GetValue("Database", "Name"); }

        public String GetDatabaseUser() { return m_ini.GetValue("Database", "User"); }

        public String GetDatabasePassword() { return m_ini.GetValue("Database", "Password"); }
    }
}

namespace DBat
{
    public class DBatUserSettings : ATSIICore.ATS2IniFile
    {
        public DBatUserSettings(INIFileFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// An empty entry means this machine, so a first start offers the local server.
        /// </summary>
        public String GetServerName()
        {
            String name = m_ini.GetValue("Server", "Name");
            return String.IsNullOrEmpty(name) ? Environment.MachineName : name;
        }

        public void SetServerName(String name) { m_ini.SetValue("Server", "Name", name); }

        public String GetInstanceName() { return m_ini.GetValue("Server", "Instance"); }

        public void SetInstanceName(String name) { m_ini.SetValue("Server", "Instance", name); }

        public String GetRemoteFileName() { return m_ini.GetValue("Backup", "RemoteFileName"); }

        public void SetRemoteFileName(String name) { m_ini.SetValue("Backup", "RemoteFileName", name); }

        public String GetRemoteFileFilterExtension() { return m_ini.GetValue("Backup", "FilterExtension"); }
    }
}
