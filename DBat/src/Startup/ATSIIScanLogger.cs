/*
 * The program's log file: one file per application name in the log folder, opened at start and
 * closed at exit.
 */
using System;
using System.IO;
using AlraLio.Utility.Logging;

namespace ATSIICore.Diagnostics
{
    public static class ATSIIScanLogger
    {
        private static LogFile s_writer;

        public static void TurnOnLogger(String directory, String applicationName)
        {
            s_writer = new LogFile(Path.Combine(directory, applicationName + ".log"));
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
            LogFile writer = s_writer;
            if (writer != null)
                writer.Write(text);
        }
    }
}

namespace AlraLio.Utility.Logging
{
    /// <summary>A log file that is appended to, one time-stamped line per entry.</summary>
    public class LogFile : IDisposable
    {
        private readonly StreamWriter m_writer;

        public LogFile(String path)
        {
            m_writer = new StreamWriter(path, true);
            m_writer.AutoFlush = true;
        }

        public void Write(String text)
        {
            lock (m_writer)
                m_writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text);
        }

        public void Dispose()
        {
            m_writer.Dispose();
        }
    }
}
