/*
 * Scalable containers: ScalablePanel records its layout once (SaveCurrentLocationAsOriginal) and
 * scales it to the user's screen (Scale), and shows a background image per selected state.
 * ScalableTabbedPanel shows one of its pages under a strip of tab buttons.
 */
namespace AlraLio.UI.Scalable.Control
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class ScalablePanel : UserControl
    {
        private Dictionary<Control, Rectangle> m_originals = new Dictionary<Control, Rectangle>();
        private bool m_bSelected;
        private Image m_imgSelected, m_imgUnSelected;

        public ScalablePanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public void SaveCurrentLocationAsOriginal()
        {
            m_originals = ScreenScale.Record(this);
            m_originals[this] = Bounds;
        }

        /// <summary>Sets this panel and its controls to their original bounds times the screen factor.</summary>
        public void Scale()
        {
            ScreenScale.Apply(m_originals, ScreenScale.Factor);
        }

        public bool Selected { get { return m_bSelected; } set { m_bSelected = value; ShowStateImage(); } }
        public Image BackGroundImageSelected { get { return m_imgSelected; } set { m_imgSelected = value; ShowStateImage(); } }
        public Image BackGroundImageUnSelected { get { return m_imgUnSelected; } set { m_imgUnSelected = value; ShowStateImage(); } }

        private void ShowStateImage()
        {
            Image image = m_bSelected ? m_imgSelected : m_imgUnSelected;
            if (image != null)
                BackgroundImage = image;
        }
    }

    public class ScalableTabbedPanel : ScalablePanel
    {
        private readonly Panel m_pnlHeader = new Panel();
        private readonly Panel m_pnlPages = new Panel();
        private readonly List<BtnMediumWidth> m_tabs = new List<BtnMediumWidth>();

        public ScalableTabbedPanel()
        {
            m_pnlHeader.Dock = DockStyle.Top;
            m_pnlHeader.Height = 64;
            m_pnlHeader.Resize += delegate { LayoutTabs(); };
            m_pnlPages.Dock = DockStyle.Fill;
            Controls.Add(m_pnlPages);
            Controls.Add(m_pnlHeader);
        }

        public Color PanelBackColor { get { return m_pnlPages.BackColor; } set { m_pnlPages.BackColor = value; } }

        /// <summary>Adds page as the next tab; tab indexes follow the order of the calls.</summary>
        public void AddTabPage(Control page, String title)
        {
            int index = m_tabs.Count;
            BtnMediumWidth tab = new BtnMediumWidth();
            tab.Text = title;
            tab.AlraLioFontSize = EFontSize.eLarge;
            tab.Click += delegate { SelectTabPage(index); };
            m_tabs.Add(tab);
            m_pnlHeader.Controls.Add(tab);
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            m_pnlPages.Controls.Add(page);
            LayoutTabs();
        }

        public void SelectTabPage(int index)
        {
            for (int i = 0; i < m_tabs.Count; i++)
            {
                m_pnlPages.Controls[i].Visible = i == index;
                m_tabs[i].Selected = i == index;
            }
        }

        /// <summary>The pages in the order they were added.</summary>
        public Control.ControlCollection GetTabs()
        {
            return m_pnlPages.Controls;
        }

        private void LayoutTabs()
        {
            if (m_tabs.Count == 0)
                return;
            int width = m_pnlHeader.ClientSize.Width / m_tabs.Count;
            for (int i = 0; i < m_tabs.Count; i++)
                m_tabs[i].SetBounds(i * width, 0, width - 2, m_pnlHeader.ClientSize.Height - 2);
        }
    }
}
