/*
 * Shows DBat's message boxes (error, information, yes/no) over the owner form, or with no owner
 * when the form does not exist.
 */
using System;
using System.Windows.Forms;

namespace DBat
{
    public class DBatShower
    {
        private readonly IWin32Window m_owner;

        public DBatShower(IWin32Window owner)
        {
            m_owner = owner;
        }

        public virtual void PopupErrorMessageBox(Exception e)
        {
            PopupErrorMessageBox(e.Message);
        }

        public virtual void PopupErrorMessageBox(String message)
        {
            MessageBox.Show(m_owner, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public virtual void PopupMessageBox(String message)
        {
            MessageBox.Show(m_owner, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public virtual bool PopupYesNoMessageBox(String message, String caption)
        {
            return MessageBox.Show(m_owner, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
