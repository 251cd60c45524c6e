/*
 * The job database's password, kept in its DatabasePassword table.
 */
using System;
using System.Data.SqlClient;

namespace ATSIICore.Password
{
    public class PasswordDataSourceFactory
    {
        private readonly SqlConnection m_connection;

        public PasswordDataSourceFactory(SqlConnection connection)
        {
            m_connection = connection;
        }

        /// <summary>
        /// Each call gives a new data source over the same connection the factory holds, so every
        /// data source depends on the caller having that connection open.
        /// </summary>
        public PasswordDataSource CreatePasswordDataSource()
        {
            return new PasswordDataSource(m_connection);
        }
    }

    public class PasswordDataSource
    {
        private readonly SqlConnection m_connection;

        public PasswordDataSource(SqlConnection connection)
        {
            m_connection = connection;
        }

        public bool IsPasswordSet()
        {
            // False both when GetPassword gives null (no row or a NULL value) and when the stored
            // password is the empty string.
            return !String.IsNullOrEmpty(GetPassword());
        }

        public bool IsPasswordCorrect(String password)
        {
            // Ordinal comparison is case-sensitive; when no password is stored, GetPassword gives
            // null, so only a null argument matches.
            return String.Equals(GetPassword(), password, StringComparison.Ordinal);
        }

        private String GetPassword()
        {
            // MAX folds any number of rows into one value; an empty table still gives one row
            // holding NULL, which arrives as DBNull and is turned into null below.
            using (SqlCommand command = new SqlCommand("SELECT MAX(Password) FROM DatabasePassword", m_connection))
            {
                object value = command.ExecuteScalar();
                return value == DBNull.Value ? null : (String)value;
            }
        }
    }
}
