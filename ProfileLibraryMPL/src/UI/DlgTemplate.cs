/*
 * Base of the scalable dialogs: a title, a close button with its label (cancel mode closes with
 * Cancel, close mode with OK), a help button and F1 raising eOnHelpEvent, and the scaling of the
 * layout made for SizeOfDialog at the design resolution to the user's screen.
 */
namespace AlraLio.UI.Scalable.Form
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using AlraLio.UI.Scalable.Control;
    using ProfileLibraryMPL.Resources;

    public class DlgTemplate : Form
    {
        public delegate void OnHelpEvent();
        public event OnHelpEvent eOnHelpEvent;

        protected Label m_lblClose = new Label();
        protected BtnMediumWidth m_btnClose = new BtnMediumWidth();
        private readonly Label m_lblTitle = new Label();
        private readonly BtnMediumWidth m_btnHelp = new BtnMediumWidth();
        private bool m_bCancelMode, m_bCloseMode;
        private Size m_sizeOfDialog;

        public DlgTemplate()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            m_lblTitle.Font = AlraLioFont.Create(EFontType.eArialUnicode, EFontSize.eExtraLarge, EFontStyle.eBold);
            m_lblClose.Size = new Size(100, 48);
            m_lblClose.TextAlign = ContentAlignment.MiddleRight;
            m_lblClose.Click += delegate { CloseByMode(); };
            m_btnClose.Size = new Size(64, 48);
            m_btnClose.Text = "X";
            m_btnClose.Click += delegate { CloseByMode(); };
            m_btnHelp.Text = "?";
            m_btnHelp.Click += delegate { RaiseHelpEvent(); };
            Controls.AddRange(new Control[] { m_lblTitle, m_lblClose, m_btnClose, m_btnHelp });
            ShowCloseMode();
        }

        public String TitleText { get { return m_lblTitle.Text; } set { m_lblTitle.Text = value; } }

        /// <summary>The close button cancels (also on Esc).</summary>
        public bool CancelMode { get { return m_bCancelMode; } set { m_bCancelMode = value; ShowCloseMode(); } }

        /// <summary>The close button closes with OK (when not in cancel mode).</summary>
        public bool CloseMode { get { return m_bCloseMode; } set { m_bCloseMode = value; ShowCloseMode(); } }

        public bool ShowHelpButton { get { return m_btnHelp.Visible; } set { m_btnHelp.Visible = value; } }

        /// <summary>Client size of the dialog at the design resolution.</summary>
        public Size SizeOfDialog { get { return m_sizeOfDialog; } set { m_sizeOfDialog = value; } }

        /// <summary>
        /// Places the title and help button in the design layout, then sizes the dialog and all
        /// its controls by the screen factor. Call once, after InitializeComponent.
        /// </summary>
        protected void AdjustFormToUsersResolution()
        {
            m_lblTitle.SetBounds(16, 16, Math.Max(m_lblClose.Left, 96) - 24, 48);
            m_btnHelp.SetBounds(16, m_sizeOfDialog.Height - 72, 64, 56);
            AutoScale = false; // the layout is scaled here, not by the font's base size
            float factor = ScreenScale.Factor;
            ClientSize = Size.Round(new SizeF(m_sizeOfDialog.Width * factor, m_sizeOfDialog.Height * factor));
            ScreenScale.Apply(ScreenScale.Record(this), factor);
        }

        private void ShowCloseMode()
        {
            String label = m_bCancelMode ? "CANCEL" : m_bCloseMode ? "CLOSE" : "";
            m_lblClose.Text = ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString(label);
            m_lblClose.Visible = m_btnClose.Visible = m_bCancelMode || m_bCloseMode;
            CancelButton = m_bCancelMode ? m_btnClose : null;
        }

        private void CloseByMode()
        {
            m_btnClose.Selected = false;
            DialogResult = m_bCancelMode ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }

        protected void RaiseHelpEvent()
        {
            m_btnHelp.Selected = false;
            if (eOnHelpEvent != null)
                eOnHelpEvent();
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            hevent.Handled = true;
            RaiseHelpEvent();
        }
    }
}
