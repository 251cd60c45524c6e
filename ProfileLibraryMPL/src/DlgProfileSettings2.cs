/*
 * Builds a tabbed settings dialog: InitializeComponent creates the buttons and the tab panel, then
 * InitDialog fills the tab panel with three scaled option panels and opens on the first one.
 * Context help is tied to a fixed help page. The save button closes the dialog and then raises
 * eProfilingSettingEvent. The advanced button raises eAdvancedOptionsDelegate and leaves the
 * dialog open. The owner reaches the option panels through GetProfileSettingsTab.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// Builds on DlgTemplate, whose m_btnClose, m_lblClose, TitleText, eOnHelpEvent and
    /// AdjustFormToUsersResolution are used here but not declared in this class.
    /// </summary>
    public class DlgProfileSettings2 : AlraLio.UI.Scalable.Form.DlgTemplate
    {
        private AlraLio.UI.Scalable.Control.BtnMediumWidth btnMediumWidth2;
        private AlraLio.UI.BtnLargeWidth m_btnAdvancedOptions;
        private AlraLio.UI.Scalable.Control.BtnMediumWidth m_btnSaveProfileSetttings;
        /// <summary>
        /// Created in InitializeComponent and filled in InitDialog. After construction,
        /// GetProfileSettingsTab is the only route this class offers to the option panels it holds.
        /// </summary>
        private AlraLio.UI.Scalable.Control.ScalableTabbedPanel scalableTabbedPanel1;
        /// <summary>
        /// Nothing in this class assigns this field, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public event ProflingSettingDelegate eProfilingSettingEvent;
        public event AdvancedOptionsDelegate eAdvancedOptionsDelegate;
        /// <summary>
        /// Raised through pFileSave_InvalidProfileName when the profile-save panel reports an
        /// invalid name. Raising it does not close the dialog.
        /// </summary>
        public event EventHandler eInvalidFileName;

        public DlgProfileSettings2()
        {
            InitializeComponent();

            // Runs before InitDialog, so the three option panels do not exist yet when it is
            // called. They are scaled separately by their own Scale calls.
            AdjustFormToUsersResolution();

            // Must run after InitializeComponent, because it adds pages to scalableTabbedPanel1,
            // which is created there.
            InitDialog();
            // The help page path is given without an application name, and the dialog's help event
            // is routed to the created help event's DisplayHelpDialog.
            AlraLio.Help.UI.HelpEvent helpEv = ATSIICore.Help.HelpHelper.CreateHelpEventWithOutApplicationName(this.GetType(), this, "JobTypeEditor\\JTE_Editor_Profile_Settings.htm");
            this.eOnHelpEvent += new OnHelpEvent(helpEv.DisplayHelpDialog);
        }

        private void InitDialog()
        {
            // Replaces the literal title set in InitializeComponent with the string looked up from
            // the resource bundle.
            TitleText = ProfileLibraryMPL.Resources.ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("PROFILE SETTINGS");

            // The panels are held only in locals. After AddTabPage, the tab panel is what keeps
            // them reachable.
            PnlProfilerSystemOptions pSystemOption = new PnlProfilerSystemOptions();
            PnlProfileFileOptions pFileOption = new PnlProfileFileOptions();
            PnlFileSave pFileSave = new PnlFileSave();
            pFileSave.InvalidProfileName += new EventHandler(pFileSave_InvalidProfileName);

            // For each panel, its current location is saved as the original before Scale is called
            // on it.
            pSystemOption.SaveCurrentLocationAsOriginal();
            pSystemOption.Scale();
            pFileOption.SaveCurrentLocationAsOriginal();
            pFileOption.Scale();
            pFileSave.SaveCurrentLocationAsOriginal();
            pFileSave.Scale();

            // Tab indexes follow the order of the AddTabPage calls: 0 is Profile Options, 1 is
            // Measured File and 2 is System Options, so SelectTabPage(0) opens Profile Options.
            scalableTabbedPanel1.AddTabPage(pFileSave, ProfileLibraryMPL.Resources.ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("Profile Options"));
            scalableTabbedPanel1.AddTabPage(pFileOption, ProfileLibraryMPL.Resources.ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("Measured File"));
            scalableTabbedPanel1.AddTabPage(pSystemOption, ProfileLibraryMPL.Resources.ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("System Options"));

            scalableTabbedPanel1.SelectTabPage(0);
        }

        /// <summary>
        /// Relays the save panel's report with this dialog as the sender, and passes a new empty
        /// EventArgs in place of the panel's own arguments.
        /// </summary>
        private void pFileSave_InvalidProfileName(object sender, EventArgs a)
        {
            // Without this check, raising the event with no subscribers would throw a
            // NullReferenceException.
            if (eInvalidFileName != null)
                eInvalidFileName(this, new EventArgs());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when disposing is true; base disposal runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Each control's location, size, text, accessibility strings and visibility are read from
        /// the resource file by the key "&lt;control name&gt;.&lt;property&gt;", so renaming a
        /// control means renaming its matching resource keys. Each of the six SetChildIndex calls
        /// moves a control to index 0, so the last call wins. The final order is m_lblClose,
        /// m_btnClose, scalableTabbedPanel1, m_btnAdvancedOptions, btnMediumWidth2,
        /// m_btnSaveProfileSetttings, with m_lblClose at the front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgProfileSettings2));
            this.m_btnSaveProfileSetttings = new AlraLio.UI.Scalable.Control.BtnMediumWidth();
            this.btnMediumWidth2 = new AlraLio.UI.Scalable.Control.BtnMediumWidth();
            this.m_btnAdvancedOptions = new AlraLio.UI.BtnLargeWidth();
            this.scalableTabbedPanel1 = new AlraLio.UI.Scalable.Control.ScalableTabbedPanel();
            this.SuspendLayout(); 
            //
            // m_lblClose
            // 
            this.m_lblClose.Location = ((System.Drawing.Point)(resources.GetObject("m_lblClose.Location")));
            this.m_lblClose.Name = "m_lblClose";
            //
            // m_btnClose
            // 
            this.m_btnClose.Location = ((System.Drawing.Point)(resources.GetObject("m_btnClose.Location")));
            this.m_btnClose.Name = "m_btnClose";
            //
            // m_btnSaveProfileSetttings
            // 
            this.m_btnSaveProfileSetttings.AccessibleDescription = resources.GetString("m_btnSaveProfileSetttings.AccessibleDescription");
            this.m_btnSaveProfileSetttings.AccessibleName = resources.GetString("m_btnSaveProfileSetttings.AccessibleName");
            this.m_btnSaveProfileSetttings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnSaveProfileSetttings.Anchor")));
            this.m_btnSaveProfileSetttings.BackColor = System.Drawing.Color.Transparent;
            this.m_btnSaveProfileSetttings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnSaveProfileSetttings.BackgroundImage")));
            this.m_btnSaveProfileSetttings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnSaveProfileSetttings.Dock")));
            this.m_btnSaveProfileSetttings.Enabled = ((bool)(resources.GetObject("m_btnSaveProfileSetttings.Enabled")));
            this.m_btnSaveProfileSetttings.Font = ((System.Drawing.Font)(resources.GetObject("m_btnSaveProfileSetttings.Font")));
            this.m_btnSaveProfileSetttings.Icon = null;
            this.m_btnSaveProfileSetttings.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnSaveProfileSetttings.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnSaveProfileSetttings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnSaveProfileSetttings.ImeMode")));
            this.m_btnSaveProfileSetttings.InActive = false;
            this.m_btnSaveProfileSetttings.Location = ((System.Drawing.Point)(resources.GetObject("m_btnSaveProfileSetttings.Location")));
            this.m_btnSaveProfileSetttings.Name = "m_btnSaveProfileSetttings";
            this.m_btnSaveProfileSetttings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnSaveProfileSetttings.RightToLeft")));
            this.m_btnSaveProfileSetttings.Selected = false;
            this.m_btnSaveProfileSetttings.Size = ((System.Drawing.Size)(resources.GetObject("m_btnSaveProfileSetttings.Size")));
            this.m_btnSaveProfileSetttings.TabIndex = ((int)(resources.GetObject("m_btnSaveProfileSetttings.TabIndex")));
            this.m_btnSaveProfileSetttings.Text = resources.GetString("m_btnSaveProfileSetttings.Text");
            this.m_btnSaveProfileSetttings.TextCentered = ((bool)(resources.GetObject("m_btnSaveProfileSetttings.TextCentered")));
            this.m_btnSaveProfileSetttings.TextXOffset = ((int)(resources.GetObject("m_btnSaveProfileSetttings.TextXOffset")));
            this.m_btnSaveProfileSetttings.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnSaveProfileSetttings.Visible = ((bool)(resources.GetObject("m_btnSaveProfileSetttings.Visible")));
            this.m_btnSaveProfileSetttings.AlraLioFontSize = AlraLio.UI.EFontSize.eExtraLarge;
            this.m_btnSaveProfileSetttings.AlraLioFontStyle = AlraLio.UI.EFontStyle.eRegular;
            this.m_btnSaveProfileSetttings.AlraLioFontType = AlraLio.UI.EFontType.eSansSerif;
            this.m_btnSaveProfileSetttings.Click += new EventHandler(this.m_btnSaveProfileSetttings_Click);
            //
            // btnMediumWidth2
            // 
            this.btnMediumWidth2.AccessibleDescription = resources.GetString("btnMediumWidth2.AccessibleDescription");
            this.btnMediumWidth2.AccessibleName = resources.GetString("btnMediumWidth2.AccessibleName");
            this.btnMediumWidth2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnMediumWidth2.Anchor")));
            this.btnMediumWidth2.BackColor = System.Drawing.Color.Transparent;
            this.btnMediumWidth2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMediumWidth2.BackgroundImage")));
            this.btnMediumWidth2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnMediumWidth2.Dock")));
            this.btnMediumWidth2.Enabled = ((bool)(resources.GetObject("btnMediumWidth2.Enabled")));
            this.btnMediumWidth2.Font = ((System.Drawing.Font)(resources.GetObject("btnMediumWidth2.Font")));
            this.btnMediumWidth2.Icon = null;
            this.btnMediumWidth2.IconLocation = new System.Drawing.Point(0, 0);
            this.btnMediumWidth2.IconSize = new System.Drawing.Size(0, 0);
            this.btnMediumWidth2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnMediumWidth2.ImeMode")));
            this.btnMediumWidth2.InActive = false;
            this.btnMediumWidth2.Location = ((System.Drawing.Point)(resources.GetObject("btnMediumWidth2.Location")));
            this.btnMediumWidth2.Name = "btnMediumWidth2";
            this.btnMediumWidth2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnMediumWidth2.RightToLeft")));
            this.btnMediumWidth2.Selected = false;
            this.btnMediumWidth2.Size = ((System.Drawing.Size)(resources.GetObject("btnMediumWidth2.Size")));
            this.btnMediumWidth2.TabIndex = ((int)(resources.GetObject("btnMediumWidth2.TabIndex")));
            this.btnMediumWidth2.Text = resources.GetString("btnMediumWidth2.Text");
            this.btnMediumWidth2.TextCentered = ((bool)(resources.GetObject("btnMediumWidth2.TextCentered")));
            this.btnMediumWidth2.TextXOffset = ((int)(resources.GetObject("btnMediumWidth2.TextXOffset")));
            this.btnMediumWidth2.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnMediumWidth2.Visible = ((bool)(resources.GetObject("btnMediumWidth2.Visible")));
            this.btnMediumWidth2.AlraLioFontSize = AlraLio.UI.EFontSize.eExtraLarge;
            this.btnMediumWidth2.AlraLioFontStyle = AlraLio.UI.EFontStyle.eRegular;
            this.btnMediumWidth2.AlraLioFontType = AlraLio.UI.EFontType.eSansSerif;
            //
            // m_btnAdvancedOptions
            // 
            this.m_btnAdvancedOptions.AccessibleDescription = resources.GetString("m_btnAdvancedOptions.AccessibleDescription");
            this.m_btnAdvancedOptions.AccessibleName = resources.GetString("m_btnAdvancedOptions.AccessibleName");
            this.m_btnAdvancedOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnAdvancedOptions.Anchor")));
            this.m_btnAdvancedOptions.BackColor = System.Drawing.Color.Transparent;
            this.m_btnAdvancedOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnAdvancedOptions.BackgroundImage")));
            this.m_btnAdvancedOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnAdvancedOptions.Dock")));
            this.m_btnAdvancedOptions.Enabled = ((bool)(resources.GetObject("m_btnAdvancedOptions.Enabled")));
            this.m_btnAdvancedOptions.Font = ((System.Drawing.Font)(resources.GetObject("m_btnAdvancedOptions.Font")));
            this.m_btnAdvancedOptions.Icon = null;
            this.m_btnAdvancedOptions.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnAdvancedOptions.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnAdvancedOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnAdvancedOptions.ImeMode")));
            this.m_btnAdvancedOptions.InActive = false;
            this.m_btnAdvancedOptions.Location = ((System.Drawing.Point)(resources.GetObject("m_btnAdvancedOptions.Location")));
            this.m_btnAdvancedOptions.Name = "m_btnAdvancedOptions";
            this.m_btnAdvancedOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnAdvancedOptions.RightToLeft")));
            this.m_btnAdvancedOptions.Selected = false;
            this.m_btnAdvancedOptions.Size = ((System.Drawing.Size)(resources.GetObject("m_btnAdvancedOptions.Size")));
            this.m_btnAdvancedOptions.TabIndex = ((int)(resources.GetObject("m_btnAdvancedOptions.TabIndex")));
            this.m_btnAdvancedOptions.Text = resources.GetString("m_btnAdvancedOptions.Text");
            this.m_btnAdvancedOptions.TextCentered = ((bool)(resources.GetObject("m_btnAdvancedOptions.TextCentered")));
            this.m_btnAdvancedOptions.TextXOffset = ((int)(resources.GetObject("m_btnAdvancedOptions.TextXOffset")));
            this.m_btnAdvancedOptions.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnAdvancedOptions.Visible = ((bool)(resources.GetObject("m_btnAdvancedOptions.Visible")));
            this.m_btnAdvancedOptions.AlraLioFontSize = AlraLio.UI.EFontSize.eExtraLarge;
            this.m_btnAdvancedOptions.AlraLioFontStyle = AlraLio.UI.EFontStyle.eRegular;
            this.m_btnAdvancedOptions.AlraLioFontType = AlraLio.UI.EFontType.eSansSerif;
            this.m_btnAdvancedOptions.Click += new EventHandler(this.m_btnAdvancedOptions_Click);
            //
            // scalableTabbedPanel1
            // 
            this.scalableTabbedPanel1.AccessibleDescription = resources.GetString("scalableTabbedPanel1.AccessibleDescription");
            this.scalableTabbedPanel1.AccessibleName = resources.GetString("scalableTabbedPanel1.AccessibleName");
            this.scalableTabbedPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("scalableTabbedPanel1.Anchor")));
            this.scalableTabbedPanel1.AutoScroll = ((bool)(resources.GetObject("scalableTabbedPanel1.AutoScroll")));
            this.scalableTabbedPanel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("scalableTabbedPanel1.AutoScrollMargin")));
            this.scalableTabbedPanel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("scalableTabbedPanel1.AutoScrollMinSize")));
            this.scalableTabbedPanel1.BackColor = System.Drawing.Color.Transparent;
            this.scalableTabbedPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("scalableTabbedPanel1.BackgroundImage")));
            this.scalableTabbedPanel1.BackGroundImageSelected = null;
            this.scalableTabbedPanel1.BackGroundImageUnSelected = null;
            this.scalableTabbedPanel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("scalableTabbedPanel1.Dock")));
            this.scalableTabbedPanel1.Enabled = ((bool)(resources.GetObject("scalableTabbedPanel1.Enabled")));
            this.scalableTabbedPanel1.Font = ((System.Drawing.Font)(resources.GetObject("scalableTabbedPanel1.Font")));
            this.scalableTabbedPanel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("scalableTabbedPanel1.ImeMode")));
            this.scalableTabbedPanel1.Location = ((System.Drawing.Point)(resources.GetObject("scalableTabbedPanel1.Location")));
            this.scalableTabbedPanel1.Name = "scalableTabbedPanel1";
            this.scalableTabbedPanel1.PanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.scalableTabbedPanel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("scalableTabbedPanel1.RightToLeft")));
            this.scalableTabbedPanel1.Selected = false;
            this.scalableTabbedPanel1.Size = ((System.Drawing.Size)(resources.GetObject("scalableTabbedPanel1.Size")));
            this.scalableTabbedPanel1.TabIndex = ((int)(resources.GetObject("scalableTabbedPanel1.TabIndex")));
            this.scalableTabbedPanel1.Visible = ((bool)(resources.GetObject("scalableTabbedPanel1.Visible")));
            //
            // DlgProfileSettings2
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelMode = true;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.CloseMode = false;
            this.Controls.Add(this.scalableTabbedPanel1);
            this.Controls.Add(this.m_btnAdvancedOptions);
            this.Controls.Add(this.btnMediumWidth2);
            this.Controls.Add(this.m_btnSaveProfileSetttings);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "DlgProfileSettings2";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowHelpButton = true;
            this.SizeOfDialog = new System.Drawing.Size(888, 920);
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.TitleText = "PROFILE SETTINGS";
            this.Controls.SetChildIndex(this.m_btnSaveProfileSetttings, 0);
            this.Controls.SetChildIndex(this.btnMediumWidth2, 0);
            this.Controls.SetChildIndex(this.m_btnAdvancedOptions, 0);
            this.Controls.SetChildIndex(this.scalableTabbedPanel1, 0);
            this.Controls.SetChildIndex(this.m_btnClose, 0);
            this.Controls.SetChildIndex(this.m_lblClose, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private void m_btnAdvancedOptions_Click(object sender, EventArgs e)
        {
            // Selected is reset to false before the event is raised, and unlike the save handler
            // this one does not close the dialog.
            this.m_btnAdvancedOptions.Selected = false;
            // Subscribers receive no arguments, so any state they need has to be read from the
            // dialog, for example through GetProfileSettingsTab.
            if (eAdvancedOptionsDelegate != null)
                eAdvancedOptionsDelegate();
        }

        private void m_btnSaveProfileSetttings_Click(object sender, EventArgs e)
        {
            // Close is called before the event is raised, so subscribers run after the dialog has
            // been closed; the event carries no data.
            this.Close();
            if (eProfilingSettingEvent != null)
                eProfilingSettingEvent();
        }

        /// <summary>
        /// Returns what GetTabs gives back on each call, with no copying or filtering done in this
        /// method.
        /// </summary>
        public System.Windows.Forms.Control.ControlCollection GetProfileSettingsTab()
        {
            // Hands the owner the collection that scalableTabbedPanel1.GetTabs returns, which
            // gives access to the panels added in InitDialog.
            return scalableTabbedPanel1.GetTabs();
        }
    }
}
