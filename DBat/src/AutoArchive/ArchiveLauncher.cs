/*
 * Shows the archive dialog built by an ArchiveBuilder over the main window.
 */
using System.Windows.Forms;

namespace DBat.AutoArchive
{
    public class ArchiveLauncher
    {
        private readonly ArchiveBuilder m_builder;

        public ArchiveLauncher(ArchiveBuilder builder)
        {
            m_builder = builder;
        }

        public void Launch(IFrmDBat owner)
        {
            using (Form dlg = m_builder.BuildArchiveDialog())
                ShowDialog(dlg, owner as IWin32Window);
        }

        /// <summary>
        /// Shows the dialog modally; a test can override it to drive the dialog without a modal loop.
        /// </summary>
        protected virtual DialogResult ShowDialog(Form dlg, IWin32Window owner)
        {
            return dlg.ShowDialog(owner);
        }
    }
}
