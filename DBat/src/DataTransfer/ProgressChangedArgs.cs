/*
 * Progress of a job export or import: percent done and what is happening.
 */
using System;

namespace ImportExportTest
{
    public class ProgressChangedArgs : EventArgs
    {
        public ProgressChangedArgs(int progress, String message)
        {
            Progress = progress;
            Message = message;
        }

        /// <summary>Percent done, 0 to 100.</summary>
        public int Progress { get; private set; }
        public String Message { get; private set; }
    }
}
