// As the program starts: DBat.exe writes its log, and a second start exits while the first runs.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests.DBatJobs
{
    /// <summary>
    /// This shares the DBat collection with the panel tests, so a started program never overlaps
    /// them.
    /// </summary>
    [Collection("DBat")]
    public class StartTests
    {
        /// <summary>
        /// DBat.exe runs under mono from the test output folder. XDG_DATA_HOME and TMPDIR point at
        /// the given folder, where the log path the test reads is built.
        /// </summary>
        static Process Start(String folder)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBat.exe") + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["XDG_DATA_HOME"] = folder;
            start.EnvironmentVariables["TMPDIR"] = folder;
            return Process.Start(start);
        }

        [Fact]
        public void TheProgramWritesItsLogAndASecondStartExits()
        {
            // The "N" format gives 32 hex digits without dashes, so each run gets its own folder.
            String folder = Path.Combine(Path.GetTempPath(), "dbat-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            String log = Path.Combine(folder, "ATSII", "Logs", "DBat Utility.log");
            using (Process first = Start(folder))
                try
                {
                    // This polls up to 300 times at 100 ms, about 30 s, and stops as soon as the
                    // log mentions "started"; if it never does, the next assertion fails.
                    for (int i = 0; i < 300 && !(File.Exists(log) && File.ReadAllText(log).Contains("started")); i++)
                        Thread.Sleep(100);
                    Assert.Contains("DBat Utility started", File.ReadAllText(log));
                    // A second start with the same folder must exit within 30 s while the first
                    // keeps running.
                    using (Process second = Start(folder))
                        Assert.True(second.WaitForExit(30000));
                    Assert.False(first.HasExited);
                }
                finally
                {
                    // This runs even when an assertion fails, so the first process is killed
                    // before its folder is deleted.
                    if (!first.HasExited) first.Kill();
                    Directory.Delete(folder, true);
                }
        }
    }
}
