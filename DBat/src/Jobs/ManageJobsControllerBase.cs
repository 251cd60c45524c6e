/*
 * What the projects and jobs controllers share: the job list, data source, model, panel and main
 * view, and the eStartEvent/eEndEvent bracket around each use of the job connection.
 */
using System;
using AlraLio.Utility.Localization;
using ATSIICore.JobList;
using ATSIICore.Jobs;
using DBat;

namespace GenericGUI
{
    public abstract class ManageJobsControllerBase
    {
        protected readonly JobListFromDB m_jobList;
        protected readonly DBJobDataSource m_dataSource;
        protected readonly DBatShower m_shower;
        protected readonly UserControllManageJobs m_control;
        protected readonly ManageJobsModel m_model;
        protected readonly IMainView m_mainView;

        /// <summary>Opens the job connection before a database use; false stops the use.</summary>
        public event Func<bool> eStartEvent;
        /// <summary>Closes the job connection after a database use.</summary>
        public event Action eEndEvent;

        protected ManageJobsControllerBase(JobListFromDB jobList, DBJobDataSource dataSource, DBatShower shower,
            UserControllManageJobs control, ManageJobsModel model, IMainView mainView)
        {
            m_jobList = jobList;
            m_dataSource = dataSource;
            m_shower = shower;
            m_control = control;
            m_model = model;
            m_mainView = mainView;
        }

        protected static String Text(String key)
        {
            return ResourceBundleDBat.GetResourceBundle().GetString(key);
        }

        /// <summary>
        /// Runs work, showing any failure through the shower; with onDatabase, between eStartEvent
        /// and eEndEvent (skipped when the start fails). True when the work ran through.
        /// </summary>
        protected bool Run(Action work, bool onDatabase = true)
        {
            try
            {
                Func<bool> start = eStartEvent;
                if (onDatabase && start != null && !start())
                    return false;
                work();
                return true;
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
                return false;
            }
            finally
            {
                Action end = eEndEvent;
                if (onDatabase && end != null) end();
            }
        }

        /// <summary>Run with the form disabled meanwhile.</summary>
        protected bool RunDisabled(Action work, bool onDatabase = true)
        {
            m_control.BeginWork();
            try { return Run(work, onDatabase); }
            finally { m_control.EndWork(); }
        }
    }
}
