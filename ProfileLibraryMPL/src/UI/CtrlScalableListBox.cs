/*
 * A touch-style list: a title over VisibleItems rows of item buttons. When the items do not fit
 * in one page, page up/down buttons (at PageComponentsLocation) and a find box (at
 * FindComponentsLocation; typing selects the first item starting with the text) are shown.
 */
namespace AlraLio.UI.Scalable.Control
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using AlraLio.UI.Enums;
    using ProfileLibraryMPL.Resources;

    public class CtrlScalableListBox : ScalablePanel
    {
        /// <summary>
        /// Items in the order added; row i of the current page shows m_items[m_iFirstShown + i] by
        /// its ToString().
        /// </summary>
        private readonly Label m_lblTitle = new Label();
        private readonly TextBox m_txtFind = new TextBox();
        private readonly BtnMediumWidth m_btnPageUp = new BtnMediumWidth();
        private readonly BtnMediumWidth m_btnPageDown = new BtnMediumWidth();
        private readonly ArrayList m_items = new ArrayList();
        private BtnMediumWidth[] m_rows = new BtnMediumWidth[0];
        /// <summary>
        /// Index into m_items of the selected item, or -1 for none; only SelectListBoxIndex sets
        /// it.
        /// </summary>
        private int m_iSelected = -1;
        /// <summary>
        /// Index of the item in the top row; ShowPage keeps it a multiple of the rows per page.
        /// </summary>
        private int m_iFirstShown;
        /// <summary>
        /// True when the items do not fit in one page; ShowPage sets it and OnLayout reads it to
        /// narrow the rows.
        /// </summary>
        private bool m_bPaging;

        public CtrlScalableListBox()
        {
            m_lblTitle.Dock = DockStyle.Top;
            m_lblTitle.Height = 32;
            m_lblTitle.Font = AlraLioFont.Create(EFontType.eArialUnicode, EFontSize.eLarge, EFontStyle.eBold);
            m_txtFind.Size = new Size(136, 32);
            m_txtFind.Font = AlraLioFont.Create(EFontType.eArialUnicode, EFontSize.eMedium, EFontStyle.eRegular);
            // Every keystroke searches again from the first item.
            m_txtFind.TextChanged += delegate { FindItem(m_txtFind.Text); };
            m_btnPageUp.Size = m_btnPageDown.Size = new Size(136, 56);
            m_btnPageUp.Text = ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("UP");
            m_btnPageDown.Text = ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("DOWN");
            // Moves one page back; ShowPage clamps the index, so on the first page this stays at
            // 0.
            m_btnPageUp.Click += delegate { ShowPage(m_iFirstShown - m_rows.Length); };
            m_btnPageDown.Click += delegate { ShowPage(m_iFirstShown + m_rows.Length); };
            Controls.AddRange(new Control[] { m_lblTitle, m_txtFind, m_btnPageUp, m_btnPageDown });
            // Set last so the rows are added after the title, find box and page buttons, and so
            // ShowPage finds all of them in place.
            VisibleItems = 6;
        }

        public String ListBoxTitle { get { return m_lblTitle.Text; } set { m_lblTitle.Text = value; } }

        public Point FindComponentsLocation { get { return m_txtFind.Location; } set { m_txtFind.Location = value; } }

        /// <summary>Top left of the page up button; page down sits below it.</summary>
        public Point PageComponentsLocation
        {
            get { return m_btnPageUp.Location; }
            set
            {
                m_btnPageUp.Location = value;
                m_btnPageDown.Location = new Point(value.X, value.Y + m_btnPageUp.Height + 8);
            }
        }

        /// <summary>Rows per page.</summary>
        public int VisibleItems
        {
            get { return m_rows.Length; }
            set
            {
                // Disposing a row also takes it out of Controls, so changing the count leaves no
                // stale buttons.
                foreach (BtnMediumWidth row in m_rows)
                    row.Dispose();
                BtnMediumWidth[] rows = new BtnMediumWidth[value];
                for (int i = 0; i < value; i++)
                {
                    // Copied on each pass so each click handler keeps its own row number; the item
                    // it selects is worked out from m_iFirstShown at click time.
                    int iRow = i;
                    rows[i] = new BtnMediumWidth();
                    rows[i].TextCentered = false;
                    rows[i].TextXOffset = 8;
                    rows[i].Click += delegate { SelectListBoxIndex(m_iFirstShown + iRow); };
                }
                m_rows = rows;
                Controls.AddRange(rows);
                // Re-pages with the new count: a first row of 12 stays 12 with 4 rows but becomes
                // 10 with 5 rows.
                ShowPage(m_iFirstShown);
            }
        }

        /// <summary>Appends the items; with eObject each is shown by its ToString().</summary>
        public void AddItems(object[] items, EListBoxItemType type)
        {
            m_items.AddRange(items);
            // Stays on the current page; the page buttons and find box appear once the items
            // outnumber the rows.
            ShowPage(m_iFirstShown);
        }

        /// <summary>Selects the item at index and turns to the page that shows it.</summary>
        public void SelectListBoxIndex(int index)
        {
            m_iSelected = index;
            // Turning to index, not to the current first row, keeps the selected item on screen.
            ShowPage(index);
        }

        /// <summary>Selects the first item equal to item; nothing changes when none is.</summary>
        public void SelectListBoxObject(object item)
        {
            int index = m_items.IndexOf(item);
            if (index >= 0)
                SelectListBoxIndex(index);
        }

        /// <summary>The selected item, or null when none is selected.</summary>
        public object GetSelectedItem()
        {
            return m_iSelected < 0 ? null : m_items[m_iSelected];
        }

        private void FindItem(String text)
        {
            // An empty box selects nothing, so deleting the text keeps the last match selected.
            if (text.Length == 0)
                return;
            for (int i = 0; i < m_items.Count; i++)
            {
                // Case-insensitive prefix match in the current culture; the first match in list
                // order wins.
                if (m_items[i].ToString().StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
                {
                    SelectListBoxIndex(i);
                    return;
                }
            }
        }

        /// <summary>Shows the page holding the item at index (clamped to the items).</summary>
        private void ShowPage(int index)
        {
            // At least 1, so a list with zero rows does not divide by zero.
            int perPage = Math.Max(1, m_rows.Length);
            // Clamps index to 0..Count-1 and rounds it down to a page start: with 6 rows and 20
            // items, index 13 gives 12, and index 25 becomes 19 and then 18; with no items it
            // gives 0.
            m_iFirstShown = Math.Max(0, Math.Min(index, m_items.Count - 1)) / perPage * perPage;
            for (int i = 0; i < m_rows.Length; i++)
            {
                int iItem = m_iFirstShown + i;
                m_rows[i].Visible = iItem < m_items.Count;
                m_rows[i].Text = iItem < m_items.Count ? m_items[iItem].ToString() : "";
                m_rows[i].Selected = iItem == m_iSelected;
            }
            // Equal counts, for example 6 items on 6 rows, need no paging.
            m_bPaging = m_items.Count > m_rows.Length;
            m_txtFind.Visible = m_btnPageUp.Visible = m_btnPageDown.Visible = m_bPaging;
            // Page up is InActive on the first page; page down is InActive once the last item is
            // on screen.
            m_btnPageUp.InActive = m_iFirstShown == 0;
            m_btnPageDown.InActive = m_iFirstShown + m_rows.Length >= m_items.Count;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (m_rows.Length == 0)
                return;
            int top = m_lblTitle.Bottom;
            // When paging, rows end 8 pixels left of the find box or the page up button, whichever
            // is further left.
            int width = m_bPaging ? Math.Min(m_txtFind.Left, m_btnPageUp.Left) - 8 : ClientSize.Width;
            // Splits the space under the title evenly: a height of 392 with a 32-pixel title and 6
            // rows gives 60-pixel slots, and each row leaves a 4-pixel gap.
            int height = (ClientSize.Height - top) / m_rows.Length;
            for (int i = 0; i < m_rows.Length; i++)
                m_rows[i].SetBounds(0, top + i * height, width, height - 4);
        }
    }
}
