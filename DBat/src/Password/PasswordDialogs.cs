/*
 * The dialogs of the job database's password check: asking for the password, and telling that
 * the password has changed.
 */
using System;
using AlraLio.Utility.Localization;
using System.Windows.Forms;
using DBat;

namespace Password
{
    /// <summary>
    /// Modal dialog whose text box masks what is typed; the entry is read back only through
    /// AskPassword, after the dialog closes.
    /// </summary>
    public class DlgEnterPassword : Form
    {
        private readonly TextBox m_txtPassword = new TextBox();

        public DlgEnterPassword()
        {
            ResourceBundleDBat bundle = ResourceBundleDBat.GetResourceBundle();
            Text = bundle.GetString("Enter Password");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 110);
            Controls.Add(new Label { Text = bundle.GetString("Job database password:"), Left = 10, Top = 12, Width = 280 });
            m_txtPassword.SetBounds(10, 36, 280, 20);
            m_txtPassword.UseSystemPasswordChar = true;
            // Giving each button a DialogResult makes a click close the modal dialog with that
            // result, so no click handlers are needed.
            Button ok = new Button { Text = bundle.GetString("OK"), DialogResult = DialogResult.OK, Left = 130, Top = 72 };
            Button cancel = new Button { Text = bundle.GetString("Cancel"), DialogResult = DialogResult.Cancel, Left = 215, Top = 72 };
            Controls.AddRange(new Control[] { m_txtPassword, ok, cancel });
            // Enter acts as OK and Esc as Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Returns the entered password, or null when the operator cancels.
        /// </summary>
        public virtual String AskPassword(IWin32Window owner)
        {
            // Closing through the title bar also yields Cancel and so null; OK with an empty box
            // gives the empty string, not null, so callers must tell the two apart.
            return ShowDialog(owner) == DialogResult.OK ? m_txtPassword.Text : null;
        }
    }
}

namespace ATSIICore.GenericGUI
{
    /// <summary>
    /// Modal notice with a single OK button that asks the operator to enter the new password; it
    /// takes no input itself.
    /// </summary>
    public class DlgChangedPassword : Form
    {
        public DlgChangedPassword()
        {
            ResourceBundleDBat bundle = ResourceBundleDBat.GetResourceBundle();
            Text = bundle.GetString("Password Changed");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 90);
            // The label's height of 40 leaves room for the message to wrap onto a second line
            // within its 280 width.
            Controls.Add(new Label { Text = bundle.GetString("The job database password has been changed. Please enter the new password."),
                Left = 10, Top = 10, Width = 280, Height = 40 });
            Button ok = new Button { Text = bundle.GetString("OK"), DialogResult = DialogResult.OK, Left = 215, Top = 56 };
            Controls.Add(ok);
            // Enter closes the notice with OK; no CancelButton is set, so Esc does not close it.
            AcceptButton = ok;
        }
    }
}
