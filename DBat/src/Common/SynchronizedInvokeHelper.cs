/*
 * Runs a piece of code on the thread that created a control.
 */
using System.Windows.Forms;

namespace AlraLio.Utility
{
    public static class SynchronizedInvokeHelper
    {
        public static void ExecuteOnCreateThread(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
                control.Invoke(method);
            else
                method();
        }
    }
}
