// One test per DBat job, through the controller as the program joins it, against the SQL Server
// stand-in. Tests share the stand-in's job database, so they run one after another.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.DBatJobs
{
    /// <summary>
    /// The collection name matches ArchiveTests, so xUnit puts both classes into the one "DBat"
    /// collection.
    /// </summary>
    [Collection("DBat")]
    public class DBatJobTests
    {
        [Fact]
        public void StartEnablesOnlyTheServerPanelWithTheSavedServer()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                Assert.True(dbat.Get<Panel>("m_pnlServer").Enabled);
                Assert.False(dbat.Form.JobsPanelEnabled);
                // Even with fresh settings, the server box must show this machine's name.
                Assert.Equal(DBatHarness.Server, dbat.Get<ComboBox>("m_cbServer").Text);
            }
        }

        [Fact]
        public void ScanListsTheInstancesAndLocksTheServerPanel()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.Get<ComboBox>("m_cbServer").Text = DBatHarness.Server;
                dbat.Click("m_btnScan");
                ComboBox instances = dbat.Get<ComboBox>("m_cbSqlServers");
                // FindStringExact returns -1 for a missing name, so both instances must be listed.
                Assert.True(instances.FindStringExact("ATSII") >= 0 && instances.FindStringExact("SQLEXPRESS") >= 0);
                Assert.False(dbat.Form.ServerPanelEnabled);
                Assert.True(dbat.Form.MSSqlPanelEnabled);
                Assert.Empty(dbat.Shower.Messages);
            }
        }

        [Fact]
        public void ConnectFillsBackupPathLoginsProjectsAndJobs()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(true);
                dbat.ScanAndConnect();
                Assert.Empty(dbat.Shower.Messages);
                // The remote backup path shown must end in the BACKUP folder.
                Assert.EndsWith(@"\BACKUP\", dbat.Get<Label>("m_lblRemoteFilePath").Text);
                Assert.True(dbat.Form.BackUpRestoreWidgetsEnabled && dbat.Form.ArchiveEnabled && dbat.Form.JobsPanelEnabled);
                UserControllManageJobsView jobs = new UserControllManageJobsView(dbat.Form.GetControlListBox());
                // The example script gives these two projects and two jobs, in this order.
                Assert.Equal(new[] { "Brochures", "Packaging" }, jobs.Projects);
                Assert.Equal(new[] { "Spring catalogue", "Summer flyer" }, jobs.Jobs);
            }
        }

        /// <summary>
        /// Registers the answer before the connect that opens the password dialog. The text goes
        /// into the first TextBox directly on the dialog, not into nested ones. AcceptButton must
        /// be set, or the click throws.
        /// </summary>
        static void EnterPassword(String password)
        {
            DBatHarness.WhenModal(dlg =>
            {
                dlg.Controls.OfType<TextBox>().First().Text = password;
                dlg.AcceptButton.PerformClick();
            });
        }

        [Fact]
        public void ASetPasswordIsAskedForAndOnlyTheRightOneConnects()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(true);
                // A row in DatabasePassword is what makes the connect ask for a password.
                DBatHarness.RunOnJobDatabase("INSERT INTO DatabasePassword (Password) VALUES (@p)", c => c.Parameters.AddWithValue("@p", "s3cret"));
                // The answer is queued before ScanAndConnect because the modal dialog blocks
                // inside the Connect click.
                EnterPassword("wrong");
                dbat.ScanAndConnect();
                Assert.Equal(new[] { "error: The password is incorrect." }, dbat.Shower.Messages);
                Assert.False(dbat.Form.JobsPanelEnabled);
                // After a wrong password, the controller's private job connection must be left
                // Closed.
                Assert.Equal(ConnectionState.Closed, UserControllManageJobsView.Field<SqlConnection>(dbat.Controller, "m_jobConnection").State);
                EnterPassword("s3cret");
                dbat.Click("m_btnConnect");
                // The count stays at one, so the right password adds no message.
                Assert.Single(dbat.Shower.Messages);
                Assert.True(dbat.Form.JobsPanelEnabled);
            }
        }

        [Fact]
        public void BackupWritesTheFileAndAsksBeforeOverwriting()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(true);
                dbat.ScanAndConnect();
                dbat.Get<ComboBox>("m_cbBackupFile").Text = "job1.bak";
                // The first click writes job1.bak. The second finds the file, asks to overwrite,
                // and gets no because the answer queue is empty, so it reports an abort.
                dbat.Click("m_btnBackup");
                dbat.Click("m_btnBackup");
                Assert.Equal("Backup of remote file [job1.bak] was aborted by the user.", dbat.Shower.Last);
                Label progress = dbat.ProgressText;
                String shown = null;
                // Keeps the progress text at any update above zero percent. After the last update
                // it holds the final message.
                dbat.Progress.ePercentComplete += (text, percent) => { if (percent > 0) shown = progress.Text; };
                // Queues yes so the third click overwrites the file.
                dbat.Shower.Answers.Enqueue(true);
                dbat.Click("m_btnBackup");
                Assert.Equal("Successful backup to remote file [job1.bak]", dbat.Shower.Last);
                Assert.Equal("100 percent backed up.", shown);
                Assert.Equal("job1.bak", dbat.Get<ComboBox>("m_cbBackupFile").SelectedItem);
                // A successful backup selects the name and saves it in the settings.
                Assert.Equal("job1.bak", dbat.Settings.GetRemoteFileName());
            }
        }

        [Fact]
        public void BackupRefusesProtectedAndMalformedNames()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(false);
                dbat.ScanAndConnect();
                // Tried in turn: the protected default name, an empty name, both slash kinds, an
                // extra dot and a wrong extension. Each must yield exactly one message that is not
                // a success.
                foreach (String name in new[] { "DefaultDatabase.bak", "", "a/b.bak", @"a\b.bak", "a.b.bak", "job.txt" })
                {
                    dbat.Shower.Messages.Clear();
                    dbat.Get<ComboBox>("m_cbBackupFile").Text = name;
                    dbat.Click("m_btnBackup");
                    Assert.Single(dbat.Shower.Messages);
                    Assert.DoesNotContain("Successful", dbat.Shower.Last);
                }
                // No refused name may replace the saved default.
                Assert.Equal("DBatBackup.bak", dbat.Settings.GetRemoteFileName());
            }
        }

        [Fact]
        public void RestoreBringsBackTheDeletedProject()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(true);
                dbat.ScanAndConnect();
                dbat.Get<ComboBox>("m_cbBackupFile").Text = "restore1.bak";
                // Each yes is queued before an action that may ask. Since every queued answer is
                // yes, the order still works if the backup does not ask.
                dbat.Shower.Answers.Enqueue(true);
                dbat.Click("m_btnBackup");
                UserControllManageJobsView jobs = new UserControllManageJobsView(dbat.Form.GetControlListBox());
                dbat.Shower.Answers.Enqueue(true);
                jobs.DeleteFirstProject();
                Assert.Equal(new[] { "Packaging" }, jobs.Projects);
                dbat.Shower.Answers.Enqueue(true);
                dbat.Click("m_btnRestore");
                Assert.Equal("Successful restore of database.", dbat.Shower.Last);
                Assert.Equal(new[] { "Brochures", "Packaging" }, jobs.Projects);
                // A file that does not exist must give an error.
                dbat.Get<ComboBox>("m_cbBackupFile").Text = "missing.bak";
                dbat.Click("m_btnRestore");
                Assert.Equal("error: File does not exist. Please select a new one", dbat.Shower.Last);
            }
        }

        [Fact]
        public void UsersCanBeListedAddedAndRemoved()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(false);
                dbat.ScanAndConnect();
                dbat.Click("m_btnRefreshUsers");
                ListBox users = dbat.Get<ListBox>("m_lbNTUsers");
                // Built the same way the account list builds names: the upper-cased machine name,
                // a backslash, then the user. This needs root to have a login shell.
                String root = Environment.MachineName.ToUpperInvariant() + @"\root";
                Assert.Contains(root, users.Items.Cast());
                users.SelectedItem = root;
                dbat.Click("m_btnAddUser");
                ListBox logins = dbat.Get<ListBox>("m_lbLogins");
                Assert.Contains(root, logins.Items.Cast());
                // Adding the same user a second time must give an error.
                dbat.Click("m_btnAddUser");
                Assert.StartsWith("error: ", dbat.Shower.Last);
                logins.SelectedItem = root;
                dbat.Click("m_btnRemoveUser");
                Assert.DoesNotContain(root, logins.Items.Cast());
                // After removal nothing is selected, so the remove button must be disabled.
                Assert.False(dbat.Get<Button>("m_btnRemoveUser").Enabled);
            }
        }

        [Fact]
        public void HelpShowsTheProgramsPage()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                String title = null, text = null;
                // Help opens a modal form. Its title is the page name, and its first control holds
                // the page text.
                DBatHarness.WhenModal(help =>
                {
                    title = help.Text;
                    text = help.Controls[0].Text;
                    help.Close();
                });
                dbat.Click("m_btnHelp");
                Assert.Equal("DAT.htm", title);
                Assert.StartsWith("Database Administration", text);
            }
        }

        [Fact]
        public void ProgressReachesTheControlAndResets()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                ProgressBar bar = UserControllManageJobsView.Field<ProgressBar>(dbat.Form.UserControlPercentComplete, "m_progressBar");
                Label text = dbat.ProgressText;
                // The display rewrites "30 percent processed, backed up" as "30 percent backed
                // up." and moves the bar to 30.
                dbat.Progress.SetPercentComplete("30 percent processed, backed up", 30);
                Assert.Equal(30, bar.Value);
                Assert.Equal("30 percent backed up.", text.Text);
                // Resetting returns the bar to 0 and empties the label.
                dbat.Progress.ResetCompleteState();
                Assert.Equal(0, bar.Value);
                Assert.Equal("", text.Text);
            }
        }

        [Fact]
        public void CloseDisconnectsAndShowsNoError()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(false);
                dbat.ScanAndConnect();
                dbat.Click("m_btnClose");
                // The close button must dispose the form without recording any message.
                Assert.True(dbat.Form.IsDisposed);
                Assert.Empty(dbat.Shower.Messages);
            }
        }
    }

    static class ListExtensions
    {
        /// <summary>
        /// This extension takes no type argument, so Items.Cast() binds here and not to LINQ's
        /// Cast&lt;T&gt;. It yields each item's ToString, so string asserts can compare against the
        /// list.
        /// </summary>
        public static IEnumerable<String> Cast(this ListBox.ObjectCollection items)
        {
            foreach (object item in items) yield return item.ToString();
        }
    }
}
