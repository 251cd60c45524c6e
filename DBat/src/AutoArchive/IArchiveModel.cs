/*
 * What the archive dialog and the controller need from the archive model.
 */
using System;
using System.Data.SqlClient;

namespace ATSIICore.Database.AutoArchive
{
    public interface IArchiveModel
    {
        /// <summary>Raised before archiving; returns false when the job connection could not be opened.</summary>
        event Func<bool> eStartEvent;
        /// <summary>Raised after archiving, to close the job connection.</summary>
        event Action eEndEvent;

        /// <summary>Server-side folder the archive file is written to (ends with a backslash).</summary>
        String ArchivePath { get; set; }

        void SetConnection(SqlConnection connection);

        bool CanAutoArchiveBePerformed { get; }

        /// <summary>
        /// Archives the jobs older than the given number of days; returns how many were archived,
        /// with archiveFile set to the archive file (null when the connection could not be opened).
        /// </summary>
        int ArchiveJobsOlderThan(int days, out String archiveFile);
    }
}
