/*
 * Archives old jobs of the job database into a backup file in ArchivePath, when the job database's
 * version allows it. The job connection is opened and closed around the work by eStartEvent and
 * eEndEvent.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ATSIICore.Backup;
using ATSIICore.Database.Version;

namespace ATSIICore.Database.AutoArchive
{
    public class ArchiveModel : IArchiveModel
    {
        /// <summary>The first job database version whose schema the archive script creates.</summary>
        private const int ARCHIVE_DATABASE_VERSION = 2;

        private readonly DBArchiveDataSource m_dataSource;
        private readonly ScriptUtility m_scriptUtility;
        private readonly DBVersionUpdater m_versionUpdater;
        private SqlConnection m_connection;

        public event Func<bool> eStartEvent;
        public event Action eEndEvent;

        public ArchiveModel(DBArchiveDataSource dataSource, ScriptUtility scriptUtility, DBVersionUpdater versionUpdater)
        {
            m_dataSource = dataSource;
            m_scriptUtility = scriptUtility;
            m_versionUpdater = versionUpdater;
        }

        public String ArchivePath { get; set; }

        public void SetConnection(SqlConnection connection)
        {
            m_connection = connection;
        }

        /// <summary>
        /// True when the (open) job connection's database is at least the version archiving needs.
        /// </summary>
        public bool CanAutoArchiveBePerformed
        {
            get
            {
                return m_connection != null && m_connection.State == ConnectionState.Open
                    && m_versionUpdater.GetDatabaseVersion(m_connection) >= ARCHIVE_DATABASE_VERSION;
            }
        }

        public int ArchiveJobsOlderThan(int days, out String archiveFile)
        {
            archiveFile = null;
            if (eStartEvent != null && !eStartEvent())
                return 0;
            try
            {
                String archiveDatabase = m_connection.Database + "_Archive_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                String file = ArchivePath + archiveDatabase + ".bak";
                int count = m_dataSource.ArchiveJobs(m_connection, archiveDatabase, m_scriptUtility.GetJobDatabaseScript(),
                    DateTime.Now.AddDays(-days), file);
                archiveFile = file;
                return count;
            }
            finally
            {
                if (eEndEvent != null)
                    eEndEvent();
            }
        }
    }
}
