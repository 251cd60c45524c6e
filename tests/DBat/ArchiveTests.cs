// Archive: the run through the dialog, and the job database's version gate.
using System;
using System.IO;
using System.Windows.Forms;
using DBat.AutoArchive;
using Xunit;

namespace Tests.DBatJobs
{
    /// <summary>
    /// Answers the archive dialog: jobs older than a year, then Archive.
    /// </summary>
    class AnsweringArchiveLauncher : ArchiveLauncher
    {
        public String Result;

        public AnsweringArchiveLauncher(ArchiveBuilder builder) : base(builder) { }

        /// <summary>
        /// Replaces the modal display with a scripted run. The dialog is shown modelessly so its
        /// controls can be driven: the day count is set to 365, Archive is clicked, and the result
        /// label's text is kept in Result. Controls.Find searches nested controls, and a missing
        /// name throws at [0]. Returning OK lets the caller continue as if the operator had
        /// finished.
        /// </summary>
        protected override DialogResult ShowDialog(Form dlg, IWin32Window owner)
        {
            dlg.Show();
            ((NumericUpDown)dlg.Controls.Find("m_nudDays", true)[0]).Value = 365;
            ((Button)dlg.Controls.Find("m_btnArchive", true)[0]).PerformClick();
            Result = dlg.Controls.Find("m_lblResult", true)[0].Text;
            dlg.Close();
            return DialogResult.OK;
        }
    }

    [Collection("DBat")]
    public class ArchiveTests
    {
        [Fact]
        public void ArchiveMovesOldJobsIntoAFileInTheBackupFolder()
        {
            AnsweringArchiveLauncher launcher = null;
            // The factory lambda keeps the launcher the harness builds, so Result can be read
            // after the click.
            using (DBatHarness dbat = new DBatHarness(b => launcher = new AnsweringArchiveLauncher(b)))
            {
                dbat.ResetJobDatabase(true);
                dbat.ScanAndConnect();
                dbat.Click("m_btnArchive");
                // The examples give two jobs older than 365 days. The message must also name a
                // file in the BACKUP folder.
                Assert.Contains("2 job(s) archived to", launcher.Result);
                Assert.Contains(@"\BACKUP\JobDatabase_Archive_", launcher.Result);
                UserControllManageJobsView jobs = new UserControllManageJobsView(dbat.Form.GetControlListBox());
                Assert.Equal(new[] { "Summer flyer" }, jobs.Jobs);
            }
        }

        [Fact]
        public void AnOldDatabaseVersionKeepsArchiveAndBackupDisabled()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(false);
                // Setting the version to 1 before connecting makes the connect see an old
                // database. Archive and backup must stay off while the jobs panel still opens.
                DBatHarness.RunOnJobDatabase("UPDATE DatabaseVersion SET Version = @v", c => c.Parameters.AddWithValue("@v", 1));
                dbat.ScanAndConnect();
                Assert.False(dbat.Form.ArchiveEnabled);
                Assert.False(dbat.Get<Button>("m_btnBackup").Enabled);
                Assert.True(dbat.Form.JobsPanelEnabled);
            }
        }
    }
}
