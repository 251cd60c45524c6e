/*
 * Deletes jobs and projects in the job database over the shared job connection, which the
 * caller opens and closes around each use.
 */
using System.Data.SqlClient;
using ATSIICore.JobList;

namespace ATSIICore.Jobs
{
    public class DBJobDataSource
    {
        private readonly SqlConnection m_connection;

        public DBJobDataSource(SqlConnection connection)
        {
            m_connection = connection;
        }

        public void DeleteJob(int jobId)
        {
            JobSql.Execute(m_connection, "DELETE FROM Jobs WHERE JobID = @p0", jobId);
        }

        /// <summary>Deletes the project's jobs, then the project.</summary>
        public void DeleteProject(int projectId)
        {
            JobSql.Execute(m_connection, "DELETE FROM Jobs WHERE ProjectID = @p0", projectId);
            JobSql.Execute(m_connection, "DELETE FROM Projects WHERE ProjectID = @p0", projectId);
        }
    }
}
