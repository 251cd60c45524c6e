// Reads and drives DBat's panels through their private controls, as an operator would.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.DBatJobs
{
    public class UserControllManageJobsView
    {
        private readonly DBat.UserControllManageJobs m_control;

        public UserControllManageJobsView(DBat.UserControllManageJobs control) { m_control = control; }

        public DBat.UserControllManageJobs Control { get { return m_control; } }

        /// <summary>
        /// Items are turned into text with ToString, so each array holds the displayed strings in
        /// list order.
        /// </summary>
        public String[] Projects { get { return m_control.ProjectsList.Items.Cast<object>().Select(o => o.ToString()).ToArray(); } }
        public String[] Jobs { get { return m_control.JobsList.Items.Cast<object>().Select(o => o.ToString()).ToArray(); } }

        public void DeleteFirstProject()
        {
            // Selecting index 0 before the click is what makes the delete act on the first
            // project. On an empty list, setting SelectedIndex to 0 throws
            // ArgumentOutOfRangeException.
            m_control.ProjectsList.SelectedIndex = 0;
            Click("m_btnDeleteProject");
        }

        public void Click(String button)
        {
            Field<Button>(m_control, button).PerformClick();
            // DoEvents runs the messages queued by the click before the caller reads any state.
            Application.DoEvents();
        }

        /// <summary>
        /// Reads a private instance field by its exact name. GetField returns null for an unknown
        /// name, which gives a NullReferenceException. A wrong T gives an InvalidCastException.
        /// </summary>
        public static T Field<T>(object owner, String name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
