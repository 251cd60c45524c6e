/*
 * Builds the archive dialog for an archive model: the operator chooses how old the jobs to archive
 * are, presses Archive, and the dialog shows how many jobs went into which archive file.
 */
using System;
using AlraLio.Utility.Localization;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Database.AutoArchive;

namespace DBat.AutoArchive
{
    /// <summary>
    /// Each call builds a new, unshown Form with its own controls and click handler; the caller
    /// shows and disposes it, as ArchiveLauncher does with a using block.
    /// </summary>
    public class ArchiveBuilder
    {
        /// <summary>
        /// Every dialog this builder returns shares this model, and the Archive button's handler
        /// calls it.
        /// </summary>
        private readonly IArchiveModel m_model;

        public ArchiveBuilder(IArchiveModel model)
        {
            m_model = model;
        }

        public Form BuildArchiveDialog()
        {
            ResourceBundleDBat rb = ResourceBundleDBat.GetResourceBundle();
            Form dlg = new Form();
            dlg.Text = rb.GetString("Archive Jobs");
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.MinimizeBox = dlg.MaximizeBox = dlg.ShowInTaskbar = false;
            dlg.ClientSize = new Size(400, 140);

            Label lblOlder = new Label { Text = rb.GetString("Archive jobs older than"), Location = new Point(12, 16), AutoSize = true };
            // Whole days only, 0 to 36500, starting at 30; the value is cast to int and passed to
            // ArchiveJobsOlderThan.
            NumericUpDown nudDays = new NumericUpDown { Name = "m_nudDays", Minimum = 0, Maximum = 36500, Value = 30,
                Location = new Point(180, 12), Width = 70 };
            Label lblDays = new Label { Text = rb.GetString("days"), Location = new Point(256, 16), AutoSize = true };
            Label lblResult = new Label { Name = "m_lblResult", Location = new Point(12, 46), Size = new Size(376, 48) };
            Button btnArchive = new Button { Name = "m_btnArchive", Text = rb.GetString("Archive"), Location = new Point(232, 104) };
            Button btnCancel = new Button { Name = "m_btnCancel", Text = rb.GetString("Cancel"), Location = new Point(313, 104),
                DialogResult = DialogResult.Cancel };
            dlg.Controls.AddRange(new Control[] { lblOlder, nudDays, lblDays, lblResult, btnArchive, btnCancel });
            // Enter presses Archive and Esc presses Cancel; Cancel's DialogResult closes a modal
            // dialog without needing its own handler.
            dlg.AcceptButton = btnArchive;
            dlg.CancelButton = btnCancel;

            // The handler runs on the UI thread, so the dialog does not respond until the model
            // returns; the wait cursor is the only sign of work.
            btnArchive.Click += delegate
            {
                dlg.Cursor = Cursors.WaitCursor;
                try
                {
                    String archiveFile;
                    int count = m_model.ArchiveJobsOlderThan((int)nudDays.Value, out archiveFile);
                    // A null file means the model did not archive; the dialog is left unchanged
                    // and shows no message, and finally still restores the cursor.
                    if (archiveFile == null)
                        return;
                    // For example, 12 jobs give "12 job(s) archived to" followed by the file path.
                    lblResult.Text = String.Format(rb.GetString("{0} job(s) archived to {1}"), count, archiveFile);
                    // One archive per dialog; Cancel now just closes it.
                    btnArchive.Enabled = false;
                    btnCancel.Text = rb.GetString("Close");
                }
                catch (Exception e)
                {
                    // Any exception is shown in the result label, and Archive stays enabled, so
                    // the operator can try again.
                    lblResult.Text = String.Format(rb.GetString("Archiving failed: {0}"), e.Message);
                }
                finally
                {
                    dlg.Cursor = Cursors.Default;
                }
            };
            return dlg;
        }
    }
}
