/*
 * The program's log file: one file per application name in the log folder, opened at start and
 * closed at exit.
 */
using System;
using System.IO;

namespace ATSIICore.Diagnostics
{
    public static class ATSIIScanLogger
    {
        private static StreamWriter s_writer;

        public static void TurnOnLogger(String directory, String applicationName)
        {
            s_writer = new StreamWriter(Path.Combine(directory, applicationName + ".log"), true);
            s_writer.AutoFlush = true;
            Log(applicationName + " started");
        }

        public static void LogException(String message, Exception e)
        {
            Log(message + ": " + e);
        }

        public static void TurnOffLogger()
        {
            if (s_writer == null)
                return;
            Log("Logging stopped");
            s_writer.Dispose();
            s_writer = null;
        }

        private static void Log(String text)
        {
            lock (typeof(ATSIIScanLogger))
            {
                if (s_writer != null)
                    s_writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text);
            }
        }
    }
}
