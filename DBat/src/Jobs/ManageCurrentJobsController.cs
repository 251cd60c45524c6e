/*
 * Fills the panel's jobs list with the current project's jobs, keeps the delete and export
 * buttons in step with the selection, deletes the selected jobs, and exports them to / imports
 * them from a file through the DataTransferModel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlraLio.DataTransfer;
using ATSIICore.JobList;
using DBat;
using GenericGUI;

namespace ATSIICore.Jobs
{
    public class ManageCurrentJobsController : ManageJobsControllerBase
    {
        private const String FILE_FILTER = "Job export (*.txt)|*.txt|All files (*.*)|*.*";

        private readonly DataTransferModel m_transfer;

        /// <summary>Jobs were imported, possibly into new projects: the projects list must be read again.</summary>
        public event Action ReloadProjectsEvent;

        public ManageCurrentJobsController(JobListFromDB jobList, DBJobDataSource dataSource, DBatShower shower,
            UserControllManageJobs control, DataTransferModel transfer, ManageJobsModel model, IMainView mainView)
            : base(jobList, dataSource, shower, control, model, mainView)
        {
            m_transfer = transfer;
            m_control.JobsList.SelectedIndexChanged += (s, e) => UpdateButtons();
            m_control.DeleteJobsClick += (s, e) => DeleteSelectedJobs();
            m_control.ExportClick += (s, e) => ExportSelectedJobs();
            m_control.ImportClick += (s, e) => Import();
            UpdateButtons();
        }

        private List<Job> SelectedJobs()
        {
            List<Job> jobs = new List<Job>();
            foreach (Object item in m_control.JobsList.SelectedItems)
                jobs.Add((Job)item);
            return jobs;
        }

        private void UpdateButtons()
        {
            m_control.JobsDeleteEnabled = m_control.JobsExportEnabled = m_control.JobsList.SelectedItems.Count > 0;
        }

        /// <summary>Empties the jobs list.</summary>
        public void ClearJobs()
        {
            m_control.JobsList.Items.Clear();
            UpdateButtons();
        }

        /// <summary>Lists the jobs of the model's CurrentProject (none selected).</summary>
        public void ReloadJobs()
        {
            Project project = m_model.CurrentProject;
            List<Job> jobs = new List<Job>();
            if (project != null && !Run(() => jobs = m_jobList.GetJobs(project.Id)))
                return;
            m_control.JobsList.BeginUpdate();
            m_control.JobsList.Items.Clear();
            m_control.JobsList.Items.AddRange(jobs.ToArray());
            m_control.JobsList.EndUpdate();
            UpdateButtons();
        }

        /// <summary>After the operator agrees, deletes the selected jobs and lists the rest.</summary>
        public void DeleteSelectedJobs()
        {
            List<Job> jobs = SelectedJobs();
            if (jobs.Count == 0 || !m_shower.PopupYesNoMessageBox(
                    String.Format(Text("Delete the {0} selected jobs?"), jobs.Count), Text("Delete jobs")))
                return;
            RunDisabled(() =>
            {
                for (int i = 0; i < jobs.Count; i++)
                {
                    m_mainView.UpdateProgress(i * 100 / jobs.Count, Text("Deleting jobs"));
                    m_dataSource.DeleteJob(jobs[i].Id);
                }
                m_mainView.UpdateProgress(100, Text("Jobs deleted"));
            });
            ReloadJobs();
        }

        /// <summary>Writes the selected jobs to the file AskExportFile returns.</summary>
        public void ExportSelectedJobs()
        {
            List<int> ids = SelectedJobs().ConvertAll(job => job.Id);
            String path = ids.Count > 0 ? AskExportFile() : null;
            if (path != null)
                RunDisabled(() => m_transfer.Export(ids, path), false);
        }

        /// <summary>Reads the file AskImportFile returns into the job database, then lists it.</summary>
        public void Import()
        {
            String path = AskImportFile();
            if (path == null)
                return;
            RunDisabled(() => m_transfer.Import(path), false);
            if (ReloadProjectsEvent != null)
                ReloadProjectsEvent();
        }

        /// <summary>The file to export to, or null when the operator cancels.</summary>
        protected virtual String AskExportFile()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
                return AskFile(dlg, "Export jobs");
        }

        /// <summary>The file to import, or null when the operator cancels.</summary>
        protected virtual String AskImportFile()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
                return AskFile(dlg, "Import jobs");
        }

        private String AskFile(FileDialog dlg, String title)
        {
            dlg.Title = Text(title);
            dlg.Filter = Text(FILE_FILTER);
            return dlg.ShowDialog(m_control.FindForm()) == DialogResult.OK ? dlg.FileName : null;
        }
    }
}
