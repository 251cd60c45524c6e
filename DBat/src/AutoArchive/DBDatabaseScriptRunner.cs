/*
 * Runs a SQL script on an open connection: the script is split into batches on lines holding only
 * GO, and each batch runs with the given parameters.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace ATSIICore.PrintLegacyConnection
{
    public class DBDatabaseScriptRunner
    {
        private static readonly Regex s_goLine = new Regex(@"^\s*GO\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        /// Returns the first value of the last batch's first result set (null when it has none).
        /// </summary>
        public Object RunScript(SqlConnection connection, String script, params SqlParameter[] parameters)
        {
            Object result = null;
            foreach (String batch in s_goLine.Split(script))
            {
                if (batch.Trim().Length == 0)
                    continue;
                using (SqlCommand command = new SqlCommand(batch, connection))
                {
                    command.CommandTimeout = 0;
                    command.Parameters.AddRange(parameters);
                    result = command.ExecuteScalar();
                    // A parameter belongs to one command at a time, so the next batch can reuse it.
                    command.Parameters.Clear();
                }
            }
            return result;
        }
    }
}
