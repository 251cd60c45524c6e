/*
 * Fills the panel's projects list from the job database, follows its selection (the jobs list is
 * cleared or reloaded through ClearJobsEvent/ReloadJobsEvent) and deletes the selected project
 * with its jobs.
 */
using System;
using System.Collections.Generic;
using ATSIICore.JobList;
using DBat;
using GenericGUI;

namespace ATSIICore.Jobs
{
    public class ManageProjectsController : ManageJobsControllerBase
    {
        /// <summary>No project is selected: the jobs list must be emptied.</summary>
        public event Action ClearJobsEvent;
        /// <summary>The model's CurrentProject changed: its jobs must be listed.</summary>
        public event Action ReloadJobsEvent;

        private bool m_filling;

        public ManageProjectsController(JobListFromDB jobList, DBJobDataSource dataSource, DBatShower shower,
            UserControllManageJobs control, ManageJobsModel model, IMainView mainView)
            : base(jobList, dataSource, shower, control, model, mainView)
        {
            m_control.ProjectDeleteEnabled = false;
            m_control.ProjectsList.SelectedIndexChanged += (s, e) => { if (!m_filling) ProjectSelected(); };
            m_control.DeleteProjectClick += (s, e) => DeleteSelectedProject();
        }

        /// <summary>
        /// Reads the projects again, keeps the current project selected (else the first one) and
        /// lists its jobs.
        /// </summary>
        public void RefreshProject()
        {
            List<Project> projects = null;
            if (!Run(() => projects = m_jobList.GetProjects()))
                return;
            m_filling = true;
            try
            {
                m_control.ProjectsList.BeginUpdate();
                m_control.ProjectsList.Items.Clear();
                m_control.ProjectsList.Items.AddRange(projects.ToArray());
                m_control.ProjectsList.SelectedIndex = m_model.SelectIn(projects);
                m_control.ProjectsList.EndUpdate();
            }
            finally { m_filling = false; }
            ProjectSelected();
        }

        private void ProjectSelected()
        {
            m_model.CurrentProject = m_control.ProjectsList.SelectedItem as Project;
            m_control.ProjectDeleteEnabled = m_model.CurrentProject != null;
            Action next = m_model.CurrentProject == null ? ClearJobsEvent : ReloadJobsEvent;
            if (next != null) next();
        }

        /// <summary>After the operator agrees, deletes the selected project and its jobs.</summary>
        public void DeleteSelectedProject()
        {
            Project project = m_control.ProjectsList.SelectedItem as Project;
            if (project == null || !m_shower.PopupYesNoMessageBox(
                    String.Format(Text("Delete the project {0} and all its jobs?"), project.Name), Text("Delete project")))
                return;
            RunDisabled(() =>
            {
                m_mainView.UpdateProgress(0, Text("Deleting project"));
                m_dataSource.DeleteProject(project.Id);
                m_mainView.UpdateProgress(100, Text("Project deleted"));
            });
            RefreshProject();
        }
    }
}
