/*
 * Help pages: HelpHelper builds the path of a page shipped in the Help folder next to an assembly,
 * and HelpEvent shows that page's text in a modal window when raised.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AlraLio.Help.UI
{
    public class HelpEvent
    {
        private readonly String m_strHelpPage;
        private readonly Form m_owner;

        public HelpEvent(String strHelpPage, Form owner)
        {
            m_strHelpPage = strHelpPage;
            m_owner = owner;
        }

        /// <summary>
        /// Shows the page without its HTML tags in a modal window titled with the page's file name.
        /// Throws FileNotFoundException when the page does not exist.
        /// </summary>
        public void DisplayHelpDialog()
        {
            if (!File.Exists(m_strHelpPage))
                throw new FileNotFoundException("Help page not found: " + m_strHelpPage, m_strHelpPage);

            String text = Regex.Replace(File.ReadAllText(m_strHelpPage), "<[^>]*>", "");
            using (Form frmHelp = new Form())
            {
                TextBox txtPage = new TextBox();
                txtPage.Multiline = true;
                txtPage.ReadOnly = true;
                txtPage.ScrollBars = ScrollBars.Vertical;
                txtPage.Dock = DockStyle.Fill;
                txtPage.Text = WebUtility.HtmlDecode(text).Trim().Replace("\r\n", "\n").Replace("\n", "\r\n");
                frmHelp.Controls.Add(txtPage);
                frmHelp.Text = Path.GetFileName(m_strHelpPage);
                frmHelp.StartPosition = FormStartPosition.CenterParent;
                frmHelp.ShowDialog(m_owner);
            }
        }
    }
}

namespace ATSIICore.Help
{
    public static class HelpHelper
    {
        /// <summary>Page at [assembly folder]/Help/[assembly name]/[page].</summary>
        public static AlraLio.Help.UI.HelpEvent CreateHelpEvent(Type type, Form owner, String page)
        {
            return CreateHelpEventWithOutApplicationName(type, owner, Path.Combine(type.Assembly.GetName().Name, page));
        }

        /// <summary>Page at [assembly folder]/Help/[page]; backslashes in page name folders.</summary>
        public static AlraLio.Help.UI.HelpEvent CreateHelpEventWithOutApplicationName(Type type, Form owner, String page)
        {
            String helpFolder = Path.Combine(Path.GetDirectoryName(type.Assembly.Location), "Help");
            return new AlraLio.Help.UI.HelpEvent(Path.Combine(helpFolder, page.Replace('\\', Path.DirectorySeparatorChar)), owner);
        }
    }
}
