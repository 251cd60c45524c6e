/*
 * Reads the job database's projects and jobs (Projects and Jobs tables) over the shared job
 * connection, which the caller opens and closes around each use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ATSIICore.JobList
{
    /// <summary>One row of the Projects table; shown in the list by its name.</summary>
    public class Project
    {
        public Project(int id, String name) { Id = id; Name = name; }
        public int Id { get; private set; }
        public String Name { get; private set; }
        public override String ToString() { return Name; }
    }

    /// <summary>One row of the Jobs table; shown in the list by its name.</summary>
    public class Job
    {
        public Job(int id, int projectId, String name, DateTime creationDate)
        {
            Id = id; ProjectId = projectId; Name = name; CreationDate = creationDate;
        }
        public int Id { get; private set; }
        public int ProjectId { get; private set; }
        public String Name { get; private set; }
        public DateTime CreationDate { get; private set; }
        public override String ToString() { return Name; }
    }

    /// <summary>
    /// Runs SQL on a connection that is already open; values are passed as @p0, @p1, ... in order.
    /// </summary>
    internal static class JobSql
    {
        private static SqlCommand Command(SqlConnection con, String sql, Object[] values)
        {
            SqlCommand cmd = new SqlCommand(sql, con);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        public static int Execute(SqlConnection con, String sql, params Object[] values)
        {
            using (SqlCommand cmd = Command(con, sql, values)) return cmd.ExecuteNonQuery();
        }

        public static Object Scalar(SqlConnection con, String sql, params Object[] values)
        {
            using (SqlCommand cmd = Command(con, sql, values)) return cmd.ExecuteScalar();
        }

        public static List<T> Read<T>(SqlConnection con, String sql, Func<IDataRecord, T> map, params Object[] values)
        {
            List<T> rows = new List<T>();
            using (SqlCommand cmd = Command(con, sql, values))
            using (SqlDataReader reader = cmd.ExecuteReader())
                while (reader.Read()) rows.Add(map(reader));
            return rows;
        }
    }

    public class JobListFromDB
    {
        private readonly SqlConnection m_connection;

        public JobListFromDB(SqlConnection connection)
        {
            m_connection = connection;
        }

        /// <summary>All projects, ordered by name.</summary>
        public List<Project> GetProjects()
        {
            return JobSql.Read(m_connection,
                "SELECT ProjectID, ProjectName FROM Projects ORDER BY ProjectName, ProjectID",
                r => new Project(Convert.ToInt32(r[0]), Convert.ToString(r[1])));
        }

        /// <summary>The project's jobs, ordered by name.</summary>
        public List<Job> GetJobs(int projectId)
        {
            return JobSql.Read(m_connection,
                "SELECT JobID, JobName, CreationDate FROM Jobs WHERE ProjectID = @p0 ORDER BY JobName, JobID",
                r => new Job(Convert.ToInt32(r[0]), projectId, Convert.ToString(r[1]), Convert.ToDateTime(r[2])),
                projectId);
        }
    }
}
