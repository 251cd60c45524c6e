// Builds DBat the way DBatMain does, around a shown FrmDBat, with settings in a temporary folder,
// a shower that records messages and answers yes/no questions, and a fresh job database on the
// SQL Server stand-in (started by run-tests).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlraLio.Utility;
using AlraLio.Utility.Database;
using AlraLio.Utility.IniFile;
using ATSIICore;
using ATSIICore.Backup;
using ATSIICore.Database.AutoArchive;
using ATSIICore.Database.Version;
using ATSIICore.Help;
using ATSIICore.PrintLegacyConnection;
using DBat;
using DBat.AutoArchive;

namespace Tests.DBatJobs
{
    /// <summary>
    /// Records every message as text instead of showing it. Errors are stored with an "error: "
    /// prefix so tests can tell them apart.
    /// </summary>
    public class RecordingShower : DBatShower
    {
        public readonly List<String> Messages = new List<String>();
        public readonly Queue<bool> Answers = new Queue<bool>();

        public RecordingShower() : base(null) { }
        public override void PopupErrorMessageBox(Exception e) { Messages.Add("error: " + e.Message); }
        public override void PopupErrorMessageBox(String message) { Messages.Add("error: " + message); }
        public override void PopupMessageBox(String message) { Messages.Add(message); }
        public override bool PopupYesNoMessageBox(String message, String caption)
        {
            Messages.Add(message);
            // Answers are taken first in, first out. When the queue is empty the answer is no, so
            // any question a test did not prepare for is declined.
            return Answers.Count > 0 && Answers.Dequeue();
        }
        /// <summary>
        /// Null when nothing has been recorded yet.
        /// </summary>
        public String Last { get { return Messages.Count == 0 ? null : Messages[Messages.Count - 1]; } }
    }

    /// <summary>
    /// Sends the ini files into the harness folder and the logs into its Logs subfolder.
    /// </summary>
    class TemporaryLocation : FileLocationHelper
    {
        private readonly String m_dir;
        public TemporaryLocation(String dir) : base(false, false, false) { m_dir = dir; }
        public override String GetIniFileDirectory() { return m_dir; }
        public override String GetLogFileDirectory() { return Path.Combine(m_dir, "Logs"); }
    }

    public sealed class DBatHarness : IDisposable
    {
        /// <summary>
        /// The machine name serves as the server text the operator types. It is also the host part
        /// of Server\ATSII in the connection strings.
        /// </summary>
        public static readonly String Server = Environment.MachineName;
        /// <summary>
        /// Guid format "N" gives 32 hex digits with no hyphens. Each harness therefore gets its own
        /// settings folder and starts from fresh settings.
        /// </summary>
        public readonly String Folder = Path.Combine(Path.GetTempPath(), "dbat-test-" + Guid.NewGuid().ToString("N"));
        public readonly FrmDBat Form = new FrmDBat();
        public readonly RecordingShower Shower = new RecordingShower();
        public readonly PercentComplete.PercentCompleteModel Progress = new PercentComplete.PercentCompleteModel();
        public readonly DBatUserSettings Settings;
        public readonly SMOServer ServerModel;
        public readonly IArchiveModel ArchiveModel;
        public DBatController Controller;

        public DBatHarness(Func<ArchiveBuilder, ArchiveLauncher> launcher = null)
        {
            // Settings are built first because LoadCultureSettings and the controller both read
            // them.
            Settings = new DBatUserSettings(new INIFileFactory(new TemporaryLocation(Folder)));
            ATSIIAppsHelper.LoadCultureSettings(Settings);
            ServerModel = new SMOServer(Progress);
            ArchiveModel = new ArchiveModel(new DBArchiveDataSource(new DBDatabaseScriptRunner()),
                ScriptUtility.CreateScriptUtility(), new DBVersionUpdater());
            // The form is shown before the controller is built around it.
            Form.Show();
            // When no launcher factory is passed, a plain ArchiveLauncher is made. Either way the
            // factory receives an ArchiveBuilder over the same ArchiveModel the controller gets.
            Controller = new DBatController(Form, Shower, Settings.GetDatabaseName(), Progress, ServerModel,
                new DatabaseAdmin.ServerInformation(Progress), HelpHelper.CreateHelpEvent(typeof(DBatMain), Form, "DAT.htm"),
                ArchiveModel, (launcher ?? (b => new ArchiveLauncher(b)))(new ArchiveBuilder(ArchiveModel)), Settings, false);
        }

        public T Get<T>(String field) where T : class
        {
            // Works the same way as UserControllManageJobsView.Field, but only on FrmDBat's
            // private fields.
            return (T)typeof(FrmDBat).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        /// <summary>The message line of the progress display.</summary>
        public Label ProgressText
        {
            get { return UserControllManageJobsView.Field<Label>(Form.UserControlPercentComplete, "m_lblMessage"); }
        }

        public void Click(String button)
        {
            Get<Button>(button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Hands the next modal form that opens (a dialog the operator answers) to answer.</summary>
        public static void WhenModal(Action<Form> answer)
        {
            // A Windows Forms Timer ticks on the UI thread, and only while messages are pumped. A
            // modal dialog's own message loop pumps them, so the answer can run while ShowDialog
            // blocks the click that opened it. For that reason this must be called before the
            // click. The timer checks every 200 ms.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Modal)
                    {
                        // Disposing the timer first means the answer runs only once. If no modal
                        // form ever opens, the timer keeps ticking.
                        timer.Dispose();
                        answer(form);
                        // Returning right after the answer stops the OpenForms enumeration, even
                        // if the answer closed the form.
                        return;
                    }
            };
            timer.Start();
        }

        public void ScanAndConnect()
        {
            // The steps follow the operator's order: server name, scan to fill the instance list,
            // pick ATSII, connect. If ATSII is not listed, FindStringExact returns -1 and nothing
            // is selected.
            Get<ComboBox>("m_cbServer").Text = Server;
            Click("m_btnScan");
            Get<ComboBox>("m_cbSqlServers").SelectedIndex = Get<ComboBox>("m_cbSqlServers").FindStringExact("ATSII");
            Click("m_btnConnect");
        }

        /// <summary>
        /// Drops and recreates the job database from the shipped schema, with the example jobs
        /// when asked.
        /// </summary>
        public void ResetJobDatabase(bool withExamples)
        {
            // Climbs four folders up from the test binaries to reach DBat's sql folder.
            String root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "DBat", "sql");
            using (SqlConnection master = new SqlConnection(ATSIIAppsHelper.CreateConnectionString(Server + @"\ATSII", "master")))
            {
                master.Open();
                // A SqlException from DROP, such as when the database does not exist yet, is
                // ignored so that CREATE still runs.
                try { Run(master, "DROP DATABASE [JobDatabase]", null); } catch (SqlException) { }
                Run(master, "CREATE DATABASE [JobDatabase]", null);
            }
            // The schema script runs after the master connection is closed. The example jobs are
            // loaded only after the schema exists.
            RunOnJobDatabase(File.ReadAllText(Path.Combine(root, "JobDatabase.sql")), null);
            if (withExamples)
                RunOnJobDatabase(File.ReadAllText(Path.Combine(root, "ExampleJobs.sql")), null);
        }

        /// <summary>Runs one statement on the stand-in's job database.</summary>
        public static void RunOnJobDatabase(String sql, Action<SqlCommand> parameters)
        {
            using (SqlConnection job = new SqlConnection(ATSIIAppsHelper.CreateConnectionString(Server + @"\ATSII")))
            {
                job.Open();
                Run(job, sql, parameters);
            }
        }

        /// <summary>
        /// The callback adds parameters before the command runs; pass null for none. Each call runs
        /// the whole text as a single ExecuteNonQuery.
        /// </summary>
        public static void Run(SqlConnection connection, String sql, Action<SqlCommand> parameters)
        {
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                if (parameters != null) parameters(command);
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Clearing the connection pools closes pooled sessions, so the next test's DROP
            // DATABASE is not blocked by a database still in use. An IOException while deleting
            // the folder is ignored.
            ServerModel.Disconnect();
            Form.Dispose();
            SqlConnection.ClearAllPools();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
