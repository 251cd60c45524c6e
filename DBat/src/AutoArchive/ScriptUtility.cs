/*
 * Gives the SQL scripts embedded in the program, such as the job database's schema.
 */
using System;
using System.IO;
using System.Reflection;

namespace ATSIICore.Backup
{
    public class ScriptUtility
    {
        private const String JOB_DATABASE_SCRIPT = "DBat.sql.JobDatabase.sql";

        private readonly Assembly m_assembly;

        private ScriptUtility(Assembly assembly)
        {
            m_assembly = assembly;
        }

        public static ScriptUtility CreateScriptUtility()
        {
            return new ScriptUtility(typeof(ScriptUtility).Assembly);
        }

        /// <summary>
        /// The script that creates the job database's tables in the current database.
        /// </summary>
        public String GetJobDatabaseScript()
        {
            using (Stream stream = m_assembly.GetManifestResourceStream(JOB_DATABASE_SCRIPT))
            {
                if (stream == null)
                    throw new FileNotFoundException(JOB_DATABASE_SCRIPT);
                using (StreamReader reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }
    }
}
