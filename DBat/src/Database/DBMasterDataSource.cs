/*
 * Files on the database server, asked through its master database: the backup files in a folder
 * and whether a file exists.
 */
using System;
using System.Collections;
using System.Data.SqlClient;

namespace ATSIICore.Connection
{
    public class DBMasterDataSource
    {
        private readonly SqlConnection m_connection;

        public DBMasterDataSource(SqlConnection connection)
        {
            m_connection = connection;
        }

        /// <summary>
        /// The names of the files in the server folder that end with the filter, sorted.
        /// </summary>
        public ArrayList GetRemoteFiles(String strFolder, String strFilter)
        {
            ArrayList files = new ArrayList();
            using (SqlCommand command = new SqlCommand("EXEC master.sys.xp_dirtree @folder, 1, 1", m_connection))
            {
                command.Parameters.AddWithValue("@folder", strFolder);
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        String name = reader.GetString(0);
                        if (Convert.ToInt32(reader[2]) == 1 && name.EndsWith(strFilter, StringComparison.OrdinalIgnoreCase))
                            files.Add(name);
                    }
            }
            files.Sort(StringComparer.OrdinalIgnoreCase);
            return files;
        }

        public bool DoesRemoteFileExist(String strPath)
        {
            using (SqlCommand command = new SqlCommand("EXEC master.dbo.xp_fileexist @path", m_connection))
            {
                command.Parameters.AddWithValue("@path", strPath);
                using (SqlDataReader reader = command.ExecuteReader())
                    return reader.Read() && Convert.ToInt32(reader[0]) == 1;
            }
        }
    }
}
