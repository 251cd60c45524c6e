/*
 * Exports jobs of the job database to a text file and imports such a file back, on its own
 * connection. The file's first line is the marker "DBatJobExport 1"; each further line is one
 * job: project name, job name and creation date (yyyy-MM-ddTHH:mm:ss.fff), separated by tabs.
 * Progress is reported through ProgressChanged.
 */
using System;
using AlraLio.Utility.Localization;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using ATSIICore.JobList;
using DBat;
using ImportExportTest;

namespace AlraLio.DataTransfer
{
    /// <summary>
    /// Export and Import each open their own connection from the stored string and dispose it when
    /// done, so nothing is kept between calls.
    /// </summary>
    public class DataTransferModel
    {
        private const String FILE_MARKER = "DBatJobExport 1";
        private const String DATE_FORMAT = "yyyy-MM-ddTHH:mm:ss.fff";

        private readonly String m_connectionString;

        /// <summary>
        /// Report raises this on the calling thread; when there are no subscribers, progress is
        /// skipped.
        /// </summary>
        public event Action<ProgressChangedArgs> ProgressChanged;

        public DataTransferModel(String connectionString)
        {
            m_connectionString = connectionString;
        }

        private static String Text(String key)
        {
            return ResourceBundleDBat.GetResourceBundle().GetString(key);
        }

        /// <summary>
        /// Integer percent, so 3 of 8 gives 37; a count of 0 reports 100 instead of dividing by
        /// zero. The message is an English key that is localized here.
        /// </summary>
        private void Report(int done, int count, String message)
        {
            if (ProgressChanged != null)
                ProgressChanged(new ProgressChangedArgs(count == 0 ? 100 : done * 100 / count, Text(message)));
        }

        private SqlConnection Open()
        {
            SqlConnection con = new SqlConnection(m_connectionString);
            con.Open();
            return con;
        }

        /// <summary>Writes the jobs with the given ids, with their project names, to the file.</summary>
        public void Export(IList<int> jobIds, String path)
        {
            Report(0, 1, "Reading jobs");
            // One placeholder per id, @p0 to @pN-1, so the ids are sent as parameter values, in
            // the same order as the names.
            String[] parameters = new String[jobIds.Count];
            for (int i = 0; i < parameters.Length; i++)
                parameters[i] = "@p" + i;
            List<String> lines = new List<String> { FILE_MARKER };
            // ORDER BY JobID writes lines in id order, not in the order of jobIds. Dates use the
            // invariant culture with milliseconds, so Import's TryParseExact with the same format
            // reads them back.
            using (SqlConnection con = Open())
                lines.AddRange(JobSql.Read(con,
                    "SELECT p.ProjectName, j.JobName, j.CreationDate FROM Jobs j JOIN Projects p ON p.ProjectID = j.ProjectID"
                    + " WHERE j.JobID IN (" + String.Join(", ", parameters) + ") ORDER BY j.JobID",
                    r => String.Join("\t", Convert.ToString(r[0]), Convert.ToString(r[1]),
                        Convert.ToDateTime(r[2]).ToString(DATE_FORMAT, CultureInfo.InvariantCulture)),
                    new List<int>(jobIds).ConvertAll(id => (Object)id).ToArray()));
            // Reports 50 percent while the file is written.
            Report(1, 2, "Writing file");
            // An existing file at the path is overwritten.
            File.WriteAllLines(path, lines);
            Report(1, 1, "Export complete");
        }

        /// <summary>
        /// Adds the file's jobs to the job database, creating missing projects. A file that is not
        /// an export throws InvalidDataException before anything is changed.
        /// </summary>
        public void Import(String path)
        {
            Report(0, 1, "Reading file");
            String[] lines = File.ReadAllLines(path);
            // The first line must equal the marker exactly; an empty file fails this check too.
            if (lines.Length == 0 || lines[0] != FILE_MARKER)
                throw new InvalidDataException(Text("The file is not a job export."));
            List<String[]> rows = new List<String[]>();
            List<DateTime> dates = new List<DateTime>();
            // Every line is parsed before any connection opens, so a bad line changes nothing. The
            // message adds the 1-based file line, for example index 4 reports "(5)". A blank line
            // splits to one field and fails.
            for (int i = 1; i < lines.Length; i++)
            {
                String[] fields = lines[i].Split('\t');
                DateTime date;
                if (fields.Length != 3 || !DateTime.TryParseExact(fields[2], DATE_FORMAT,
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    throw new InvalidDataException(Text("The file is not a job export.") + " (" + (i + 1) + ")");
                rows.Add(fields);
                dates.Add(date);
            }
            // Maps each project name to its id for this import, so each name is looked up or
            // created only once per file.
            Dictionary<String, int> projectIds = new Dictionary<String, int>();
            using (SqlConnection con = Open())
                for (int i = 0; i < rows.Count; i++)
                {
                    // Reported before each insert, so the loop's last report is (n-1)/n; the
                    // Report after the loop gives 100.
                    Report(i, rows.Count, "Importing jobs");
                    int projectId;
                    if (!projectIds.TryGetValue(rows[i][0], out projectId))
                        projectIds[rows[i][0]] = projectId = GetOrAddProject(con, rows[i][0]);
                    JobSql.Execute(con, "INSERT INTO Jobs (ProjectID, JobName, CreationDate) VALUES (@p0, @p1, @p2)",
                        projectId, rows[i][1], dates[i]);
                }
            Report(1, 1, "Import complete");
        }

        /// <summary>
        /// Matches the project by exact name; when there is no row, it inserts the project and
        /// reads SCOPE_IDENTITY in the same batch. That value is numeric, so it is converted to
        /// int.
        /// </summary>
        private static int GetOrAddProject(SqlConnection con, String name)
        {
            Object id = JobSql.Scalar(con, "SELECT ProjectID FROM Projects WHERE ProjectName = @p0", name);
            if (id == null || id is DBNull)
                id = JobSql.Scalar(con, "INSERT INTO Projects (ProjectName) VALUES (@p0); SELECT SCOPE_IDENTITY()", name);
            return Convert.ToInt32(id);
        }
    }
}
