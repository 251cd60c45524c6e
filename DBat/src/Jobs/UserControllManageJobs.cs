/*
 * The projects and jobs panel: a projects list with a Delete project button and a multi-select
 * jobs list with Delete jobs, Export and Import buttons. The controllers fill the lists, follow
 * the selection and handle the buttons; BeginWork and EndWork raise DisableForm and EnableForm so
 * the main form is locked while they work.
 */
using System;
using AlraLio.Utility.Localization;
using System.Drawing;
using System.Windows.Forms;

namespace DBat
{
    public class UserControllManageJobs : UserControl
    {
        private readonly ListBox m_lbProjects = new ListBox();
        private readonly ListBox m_lbJobs = new ListBox();
        private readonly Button m_btnDeleteProject = new Button();
        private readonly Button m_btnDeleteJobs = new Button();
        private readonly Button m_btnExport = new Button();
        private readonly Button m_btnImport = new Button();

        public event EventHandler DisableForm;
        public event EventHandler EnableForm;
        public event EventHandler DeleteProjectClick;
        public event EventHandler DeleteJobsClick;
        public event EventHandler ExportClick;
        public event EventHandler ImportClick;

        public UserControllManageJobs()
        {
            // Laid out for 600x300; the anchors stretch the lists with the control.
            Size = new Size(600, 300);
            AnchorStyles bottomLeft = AnchorStyles.Bottom | AnchorStyles.Left;
            Place(new Label(), "Projects:", new Rectangle(8, 4, 200, 16), AnchorStyles.Top | AnchorStyles.Left);
            Place(m_lbProjects, null, new Rectangle(8, 22, 200, 240), AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            Place(m_btnDeleteProject, "Delete project", new Rectangle(8, 268, 110, 25), bottomLeft);
            Place(new Label(), "Jobs:", new Rectangle(216, 4, 200, 16), AnchorStyles.Top | AnchorStyles.Left);
            Place(m_lbJobs, null, new Rectangle(216, 22, 376, 240), AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            Place(m_btnDeleteJobs, "Delete jobs", new Rectangle(216, 268, 110, 25), bottomLeft);
            Place(m_btnExport, "Export", new Rectangle(332, 268, 110, 25), bottomLeft);
            Place(m_btnImport, "Import", new Rectangle(448, 268, 110, 25), bottomLeft);
            m_lbJobs.SelectionMode = SelectionMode.MultiExtended;
            m_lbProjects.IntegralHeight = m_lbJobs.IntegralHeight = false;
            m_btnDeleteProject.Click += (s, e) => DeleteProjectClick?.Invoke(this, e);
            m_btnDeleteJobs.Click += (s, e) => DeleteJobsClick?.Invoke(this, e);
            m_btnExport.Click += (s, e) => ExportClick?.Invoke(this, e);
            m_btnImport.Click += (s, e) => ImportClick?.Invoke(this, e);
        }

        private void Place(Control control, String text, Rectangle bounds, AnchorStyles anchor)
        {
            if (text != null)
                control.Text = ResourceBundleDBat.GetResourceBundle().GetString(text);
            control.Bounds = bounds;
            control.Anchor = anchor;
            Controls.Add(control);
        }

        /// <summary>The projects list; its items are ATSIICore.JobList.Project.</summary>
        public ListBox ProjectsList { get { return m_lbProjects; } }

        /// <summary>The jobs list (multi-select); its items are ATSIICore.JobList.Job.</summary>
        public ListBox JobsList { get { return m_lbJobs; } }

        public bool ProjectDeleteEnabled
        {
            get { return m_btnDeleteProject.Enabled; }
            set { m_btnDeleteProject.Enabled = value; }
        }

        public bool JobsDeleteEnabled
        {
            get { return m_btnDeleteJobs.Enabled; }
            set { m_btnDeleteJobs.Enabled = value; }
        }

        public bool JobsExportEnabled
        {
            get { return m_btnExport.Enabled; }
            set { m_btnExport.Enabled = value; }
        }

        /// <summary>Raises DisableForm: a controller starts work.</summary>
        public void BeginWork()
        {
            DisableForm?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raises EnableForm: a controller's work is done.</summary>
        public void EndWork()
        {
            EnableForm?.Invoke(this, EventArgs.Empty);
        }
    }
}
