/*
 * Keeps one running copy of the program per user: the first start holds a lock file; a second
 * start asks the first, through a request file beside it, to come to the front, and exits.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace AlraLio.Utility.Diagnostics
{
    public static class UniqueAppEnforcer
    {
        private static FileStream s_lock;
        private static FileSystemWatcher s_watcher;

        public static void BringOtherToFrontAndExitIfNotUnique()
        {
            String name = Path.GetFileNameWithoutExtension(Application.ExecutablePath) + "-" + Environment.UserName;
            String lockPath = Path.Combine(Path.GetTempPath(), name + ".lock");
            String frontPath = Path.Combine(Path.GetTempPath(), name + ".front");
            try
            {
                s_lock = new FileStream(lockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                s_lock.Lock(0, 1);
            }
            catch (IOException)
            {
                File.WriteAllText(frontPath, DateTime.Now.ToString("o"));
                Environment.Exit(0);
            }
            s_watcher = new FileSystemWatcher(Path.GetTempPath(), name + ".front");
            s_watcher.Changed += delegate { BringToFront(); };
            s_watcher.Created += delegate { BringToFront(); };
            s_watcher.EnableRaisingEvents = true;
        }

        private static void BringToFront()
        {
            if (Application.OpenForms.Count == 0)
                return;
            Form form = Application.OpenForms[0];
            SynchronizedInvokeHelper.ExecuteOnCreateThread(form, delegate()
            {
                if (form.WindowState == FormWindowState.Minimized)
                    form.WindowState = FormWindowState.Normal;
                form.Activate();
                form.BringToFront();
            });
        }
    }
}
