/*
 * Progress display of the main window: a message line above a progress bar. UpdateProgress(0, "")
 * shows the empty state that PercentCompleteModel.ResetCompleteState asks for.
 */
using System;
using System.Windows.Forms;

namespace PercentComplete.UI
{
    public class UserControlPercentComplete : UserControl
    {
        private readonly Label m_lblMessage = new Label();
        private readonly ProgressBar m_progressBar = new ProgressBar();

        public UserControlPercentComplete()
        {
            m_progressBar.Dock = DockStyle.Bottom;
            m_progressBar.Height = 16;
            m_lblMessage.Dock = DockStyle.Fill;
            m_lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Controls.Add(m_lblMessage);
            Controls.Add(m_progressBar);
        }

        /// <summary>
        /// Shows the message and moves the bar to the percent, kept within 0..100.
        /// </summary>
        public void UpdateProgress(int percent, String message)
        {
            m_progressBar.Value = Math.Max(m_progressBar.Minimum, Math.Min(m_progressBar.Maximum, percent));
            m_lblMessage.Text = message;
        }
    }
}
