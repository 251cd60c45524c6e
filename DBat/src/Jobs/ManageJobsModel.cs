/*
 * State shared by the projects and jobs controllers: the project whose jobs are listed.
 */
using System.Collections.Generic;
using ATSIICore.JobList;

namespace ATSIICore.Jobs
{
    public class ManageJobsModel
    {
        /// <summary>The selected project, or null when none is selected.</summary>
        public Project CurrentProject { get; set; }

        /// <summary>
        /// Finds the current project in a freshly read list by its id; when it is gone, the first
        /// project becomes current (or none for an empty list). Returns its index, or -1.
        /// </summary>
        public int SelectIn(IList<Project> projects)
        {
            int index = 0;
            while (CurrentProject != null && index < projects.Count && projects[index].Id != CurrentProject.Id)
                index++;
            if (CurrentProject == null || index == projects.Count)
                index = projects.Count > 0 ? 0 : -1;
            CurrentProject = index >= 0 ? projects[index] : null;
            return index;
        }
    }
}
