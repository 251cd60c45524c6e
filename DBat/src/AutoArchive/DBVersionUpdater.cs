/*
 * Reads the job database's schema version from its DatabaseVersion table.
 */
using System;
using System.Data.SqlClient;

namespace ATSIICore.Database.Version
{
    public class DBVersionUpdater
    {
        /// <summary>
        /// The version stored in the database, or 0 when DatabaseVersion holds no row.
        /// </summary>
        public int GetDatabaseVersion(SqlConnection connection)
        {
            using (SqlCommand command = new SqlCommand("SELECT MAX(Version) FROM dbo.DatabaseVersion", connection))
            {
                Object version = command.ExecuteScalar();
                return (version == null || version is DBNull) ? 0 : Convert.ToInt32(version);
            }
        }
    }
}
