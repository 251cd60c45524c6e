/*
 * The archive's SQL: copies the jobs created before a cutoff (and their projects) into a new
 * archive database built from the job database's schema, backs that database up to a file, drops
 * it and deletes the copied jobs from the job database.
 */
using System;
using ATSIICore.PrintLegacyConnection;
using System.Data.SqlClient;

namespace ATSIICore.Database.AutoArchive
{
    public class DBArchiveDataSource
    {
        private const String COPY_SCRIPT =
            "SET IDENTITY_INSERT [{0}].dbo.Projects ON;\r\n" +
            "INSERT INTO [{0}].dbo.Projects (ProjectID, ProjectName) SELECT ProjectID, ProjectName FROM dbo.Projects " +
            "WHERE ProjectID IN (SELECT ProjectID FROM dbo.Jobs WHERE CreationDate < @cutoff);\r\n" +
            "SET IDENTITY_INSERT [{0}].dbo.Projects OFF;\r\n" +
            "SET IDENTITY_INSERT [{0}].dbo.Jobs ON;\r\n" +
            "INSERT INTO [{0}].dbo.Jobs (JobID, ProjectID, JobName, CreationDate) SELECT JobID, ProjectID, JobName, CreationDate " +
            "FROM dbo.Jobs WHERE CreationDate < @cutoff;\r\n" +
            "SET IDENTITY_INSERT [{0}].dbo.Jobs OFF;\r\n" +
            "GO\r\n" +
            "SELECT COUNT(*) FROM [{0}].dbo.Jobs WHERE CreationDate < @cutoff;";

        private readonly DBDatabaseScriptRunner m_runner;

        public DBArchiveDataSource(DBDatabaseScriptRunner runner)
        {
            m_runner = runner;
        }

        /// <summary>
        /// Moves the jobs older than cutoff from the connection's database into the backup file
        /// and returns how many were archived.
        /// </summary>
        public int ArchiveJobs(SqlConnection connection, String archiveDatabase, String schemaScript, DateTime cutoff, String backupFile)
        {
            String jobDatabase = connection.Database;
            // USE must run as a plain batch (no parameters) so that it lasts for the session.
            m_runner.RunScript(connection, "CREATE DATABASE [" + archiveDatabase + "]\r\nGO\r\nUSE [" + archiveDatabase + "]");
            try
            {
                m_runner.RunScript(connection, schemaScript);
            }
            finally
            {
                m_runner.RunScript(connection, "USE [" + jobDatabase + "]");
            }
            int count = Convert.ToInt32(m_runner.RunScript(connection, String.Format(COPY_SCRIPT, archiveDatabase),
                new SqlParameter("@cutoff", cutoff)));
            m_runner.RunScript(connection, "BACKUP DATABASE [" + archiveDatabase + "] TO DISK = @path WITH INIT, STATS = 10",
                new SqlParameter("@path", backupFile));
            m_runner.RunScript(connection, "DROP DATABASE [" + archiveDatabase + "]");
            m_runner.RunScript(connection, "DELETE FROM dbo.Jobs WHERE CreationDate < @cutoff", new SqlParameter("@cutoff", cutoff));
            return count;
        }
    }
}
