// The projects and jobs panel: listing, deleting, and export then import through the file dialogs.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.DBatJobs
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel with each other, so these and the
    /// process-start tests never overlap.
    /// </summary>
    [Collection("DBat")]
    public class JobsPanelTests
    {
        /// <summary>Answers the next file dialog with path, as the operator would.</summary>
        static void AnswerFileDialog(String path)
        {
            // The handler is registered before the click that opens the dialog, so every test
            // calls this just before clicking m_btnExport or m_btnImport.
            DBatHarness.WhenModal(dlg =>
            {
                // The exact-type check skips ComboBox subclasses, and the DropDown style picks the
                // editable box that holds the file name.
                dlg.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown
                    && c.GetType() == typeof(ComboBox)).Text = path;
                // Whichever of Save or Open the dialog shows is clicked, so one helper serves both
                // export and import.
                dlg.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        [Fact]
        public void SelectingAProjectListsItsJobsAndTheButtonsFollowTheSelection()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(true);
                dbat.ScanAndConnect();
                UserControllManageJobsView jobs = new UserControllManageJobsView(dbat.Form.GetControlListBox());
                // The project at index 1 lists exactly these two jobs, in this order.
                jobs.Control.ProjectsList.SelectedIndex = 1;
                Assert.Equal(new[] { "Carton proof", "Label run" }, jobs.Jobs);
                // With no job selected, Delete and Export are both disabled, and selecting one job
                // enables both.
                Assert.False(jobs.Control.JobsDeleteEnabled || jobs.Control.JobsExportEnabled);
                jobs.Control.JobsList.SelectedIndex = 0;
                Assert.True(jobs.Control.JobsDeleteEnabled && jobs.Control.JobsExportEnabled);
            }
        }

        [Fact]
        public void DeletingTheSelectedJobAsksAndRemovesIt()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(true);
                dbat.ScanAndConnect();
                UserControllManageJobsView jobs = new UserControllManageJobsView(dbat.Form.GetControlListBox());
                jobs.Control.JobsList.SelectedIndex = 0;
                // The first click has no answer queued, so the confirmation is declined and both
                // jobs stay listed.
                jobs.Click("m_btnDeleteJobs");
                Assert.Equal("Delete the 1 selected jobs?", dbat.Shower.Last);
                Assert.Equal(2, jobs.Jobs.Length);
                // This queues a yes, so the next confirmation is accepted.
                dbat.Shower.Answers.Enqueue(true);
                jobs.Click("m_btnDeleteJobs");
                Assert.Equal(new[] { "Summer flyer" }, jobs.Jobs);
                // Selecting another project and then this one again reloads the list, so the
                // assertion shows the deletion was kept and not just removed from the view.
                jobs.Control.ProjectsList.SelectedIndex = 1;
                jobs.Control.ProjectsList.SelectedIndex = 0;
                Assert.Equal(new[] { "Summer flyer" }, jobs.Jobs);
            }
        }

        [Fact]
        public void ExportedJobsComeBackOnImportAndAForeignFileChangesNothing()
        {
            using (DBatHarness dbat = new DBatHarness())
            {
                dbat.ResetJobDatabase(true);
                dbat.ScanAndConnect();
                // The export is written into this folder, so it must exist before the Save dialog
                // is answered.
                Directory.CreateDirectory(dbat.Folder);
                String file = Path.Combine(dbat.Folder, "jobs.txt");
                UserControllManageJobsView jobs = new UserControllManageJobsView(dbat.Form.GetControlListBox());
                Label progress = dbat.ProgressText;
                // Both jobs of the shown project are selected for export.
                jobs.Control.JobsList.SelectedIndices.Add(0);
                jobs.Control.JobsList.SelectedIndices.Add(1);
                AnswerFileDialog(file);
                jobs.Click("m_btnExport");
                Assert.True(File.Exists(file));
                Assert.Equal("Export complete", progress.Text);
                // Both rows are selected again so that the delete covers the two exported jobs.
                jobs.Control.JobsList.SelectedIndices.Add(0);
                jobs.Control.JobsList.SelectedIndices.Add(1);
                dbat.Shower.Answers.Enqueue(true);
                jobs.Click("m_btnDeleteJobs");
                // With both jobs deleted, the names that return below can only come from the file.
                Assert.Empty(jobs.Jobs);
                AnswerFileDialog(file);
                jobs.Click("m_btnImport");
                Assert.Equal("Import complete", progress.Text);
                Assert.Equal(new[] { "Spring catalogue", "Summer flyer" }, jobs.Jobs);
                // The export is overwritten with foreign text; the import must report an error and
                // leave the listed jobs as they were.
                File.WriteAllText(file, "not an export");
                AnswerFileDialog(file);
                jobs.Click("m_btnImport");
                Assert.Equal("error: The file is not a job export.", dbat.Shower.Last);
                Assert.Equal(new[] { "Spring catalogue", "Summer flyer" }, jobs.Jobs);
            }
        }
    }
}
