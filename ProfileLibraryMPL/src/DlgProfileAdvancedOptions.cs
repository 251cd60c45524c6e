/*
 * Builds a scalable dialog that sets up its designer controls, adjusts to the user's resolution,
 * adds two option panels as tabs and binds the help event to a fixed help page. Clicking the OK
 * button, or pressing Enter through AcceptButton, clears the button's selected state and raises
 * eAcceptValuesAdvancedOptions to any subscriber. Owners read the values through the two panel
 * getters and close the dialog with CloseDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using AlraLio.Localization;

namespace ProfileLibraryMPL
{
	/// <summary>
	/// Implements IProfileAdvancedOptions on the scalable dialog template; m_lblClose, m_btnClose,
	/// TitleText, the help event and AdjustFormToUsersResolution are used here but not declared
	/// here, so they come from the template.
	/// </summary>
	public class DlgProfileAdvancedOptions : AlraLio.UI.Scalable.Form.DlgTemplate, ProfileLibraryMPL.IProfileAdvancedOptions
	{
		private AlraLio.UI.Scalable.Control.ScalableTabbedPanel scalableTabbedPanel1;
		private AlraLio.UI.Scalable.Control.BtnMediumWidth m_btnAdvancedOptionsOK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private PnlProfileOptions pOptions;
		private PnlProfileTableOptions pTableOptions;

		public DlgProfileAdvancedOptions()
		{
			InitializeComponent();
			AdjustFormToUsersResolution();

			// Must follow InitializeComponent, because it uses scalableTabbedPanel1 and
			// m_btnAdvancedOptionsOK, which are created there.
			SetPanels();

			// Binds this dialog type to one fixed help page; subscribing the returned object's
			// DisplayHelpDialog to the template's help event makes the help button open that page.
			AlraLio.Help.UI.HelpEvent pHelpEvent = ATSIICore.Help.HelpHelper.CreateHelpEventWithOutApplicationName(GetType(), this, "JobTypeEditor\\JTE_Editor_Profile_Advanced.htm");
			eOnHelpEvent += new AlraLio.UI.Scalable.Form.DlgTemplate.OnHelpEvent(pHelpEvent.DisplayHelpDialog);

		}

		/// <summary>
		/// set all the tabbed panels
		/// </summary>
		public void SetPanels()
		{
			// Overwrites the literal title set in InitializeComponent with the localized string
			// for the same key.
			TitleText = Resources.ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("ADVANCED OPTIONS");
			
			// Each call creates new panels, so calling SetPanels again would replace the instances
			// the getters return and call AddTabPage again.
			this.pOptions = new ProfileLibraryMPL.PnlProfileOptions();
			this.pTableOptions = new ProfileLibraryMPL.PnlProfileTableOptions();

			// Each panel records its current location before Scale is called on it.
			this.pOptions.SaveCurrentLocationAsOriginal();
			this.pOptions.Scale();

			this.pTableOptions.SaveCurrentLocationAsOriginal();
			this.pTableOptions.Scale();

			scalableTabbedPanel1.AddTabPage(this.pOptions, Resources.ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("Ink Controls"));
			scalableTabbedPanel1.AddTabPage(this.pTableOptions, Resources.ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("Table Options"));
			// Index 0 is the Ink Controls panel, since it was added first.
			scalableTabbedPanel1.SelectTabPage(0);

			// As the form's AcceptButton, the OK button is clicked when Enter is pressed, so Enter
			// also raises the accept event.
			AcceptButton = m_btnAdvancedOptionsOK;


		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are disposed only when disposing is true, while the base
			// Dispose runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgProfileAdvancedOptions));
			this.scalableTabbedPanel1 = new AlraLio.UI.Scalable.Control.ScalableTabbedPanel();
			this.m_btnAdvancedOptionsOK = new AlraLio.UI.Scalable.Control.BtnMediumWidth();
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
			this.scalableTabbedPanel1.PanelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.scalableTabbedPanel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("scalableTabbedPanel1.RightToLeft")));
			this.scalableTabbedPanel1.Selected = false;
			this.scalableTabbedPanel1.Size = ((System.Drawing.Size)(resources.GetObject("scalableTabbedPanel1.Size")));
			this.scalableTabbedPanel1.TabIndex = ((int)(resources.GetObject("scalableTabbedPanel1.TabIndex")));
			this.scalableTabbedPanel1.Visible = ((bool)(resources.GetObject("scalableTabbedPanel1.Visible")));
			// 
			// m_btnAdvancedOptionsOK
			// 
			this.m_btnAdvancedOptionsOK.AccessibleDescription = resources.GetString("m_btnAdvancedOptionsOK.AccessibleDescription");
			this.m_btnAdvancedOptionsOK.AccessibleName = resources.GetString("m_btnAdvancedOptionsOK.AccessibleName");
			this.m_btnAdvancedOptionsOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnAdvancedOptionsOK.Anchor")));
			this.m_btnAdvancedOptionsOK.BackColor = System.Drawing.Color.Transparent;
			this.m_btnAdvancedOptionsOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnAdvancedOptionsOK.BackgroundImage")));
			this.m_btnAdvancedOptionsOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnAdvancedOptionsOK.Dock")));
			this.m_btnAdvancedOptionsOK.Enabled = ((bool)(resources.GetObject("m_btnAdvancedOptionsOK.Enabled")));
			this.m_btnAdvancedOptionsOK.Font = ((System.Drawing.Font)(resources.GetObject("m_btnAdvancedOptionsOK.Font")));
			this.m_btnAdvancedOptionsOK.Icon = null;
			this.m_btnAdvancedOptionsOK.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnAdvancedOptionsOK.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnAdvancedOptionsOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnAdvancedOptionsOK.ImeMode")));
			this.m_btnAdvancedOptionsOK.InActive = false;
			this.m_btnAdvancedOptionsOK.Location = ((System.Drawing.Point)(resources.GetObject("m_btnAdvancedOptionsOK.Location")));
			this.m_btnAdvancedOptionsOK.Name = "m_btnAdvancedOptionsOK";
			this.m_btnAdvancedOptionsOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnAdvancedOptionsOK.RightToLeft")));
			this.m_btnAdvancedOptionsOK.Selected = false;
			this.m_btnAdvancedOptionsOK.Size = ((System.Drawing.Size)(resources.GetObject("m_btnAdvancedOptionsOK.Size")));
			this.m_btnAdvancedOptionsOK.TabIndex = ((int)(resources.GetObject("m_btnAdvancedOptionsOK.TabIndex")));
			this.m_btnAdvancedOptionsOK.Text = resources.GetString("m_btnAdvancedOptionsOK.Text");
			this.m_btnAdvancedOptionsOK.TextCentered = ((bool)(resources.GetObject("m_btnAdvancedOptionsOK.TextCentered")));
			this.m_btnAdvancedOptionsOK.TextXOffset = ((int)(resources.GetObject("m_btnAdvancedOptionsOK.TextXOffset")));
			this.m_btnAdvancedOptionsOK.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.m_btnAdvancedOptionsOK.Visible = ((bool)(resources.GetObject("m_btnAdvancedOptionsOK.Visible")));
			this.m_btnAdvancedOptionsOK.AlraLioFontSize = AlraLio.UI.EFontSize.eMedium;
			this.m_btnAdvancedOptionsOK.AlraLioFontStyle = AlraLio.UI.EFontStyle.eRegular;
			this.m_btnAdvancedOptionsOK.AlraLioFontType = AlraLio.UI.EFontType.eSystem;
			this.m_btnAdvancedOptionsOK.Click += new System.EventHandler(this.m_btnAdvancedOptionsOK_Click);
			// 
			// DlgProfileAdvancedOptions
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
			this.Controls.Add(this.m_btnAdvancedOptionsOK);
			this.Controls.Add(this.scalableTabbedPanel1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DlgProfileAdvancedOptions";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowHelpButton = true;
			this.SizeOfDialog = new System.Drawing.Size(888, 920);
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TitleText = "ADVANCED OPTIONS";
			this.Controls.SetChildIndex(this.scalableTabbedPanel1, 0);
			this.Controls.SetChildIndex(this.m_btnAdvancedOptionsOK, 0);
			this.Controls.SetChildIndex(this.m_btnClose, 0);
			this.Controls.SetChildIndex(this.m_lblClose, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Wired in InitializeComponent, so a mouse click and Enter through AcceptButton both
		/// arrive here.
		/// </summary>
		private void m_btnAdvancedOptionsOK_Click(object sender, System.EventArgs e)
		{
			OnClickOKAdcancedOptions();
			
		}
		#region IProfileAdvancedOptions Members

		/// <summary>
		/// The delegate is invoked with no arguments, so handlers receive no values and must read
		/// them through the panel getters.
		/// </summary>
		public event ProfileLibraryMPL.AcceptValuesForAdvancedOptionsDelegate eAcceptValuesAdvancedOptions;

		protected virtual void OnClickOKAdcancedOptions()
		{
			// Cleared before any subscriber runs, so the state is already reset when a handler
			// reads values or closes the dialog.
			m_btnAdvancedOptionsOK.Selected = false;
			// With no subscribers, nothing is raised.
			if(eAcceptValuesAdvancedOptions != null)
				eAcceptValuesAdvancedOptions();
		}

		public PnlProfileOptions GetProfileOptionsTab()
		{
			// Returns the same instance shown in the first tab, so the caller sees the user's
			// edits.
			return pOptions;
		}

		/// <summary>
		/// Returns the instance shown in the second tab; the constructor always calls SetPanels, so
		/// this is set once construction ends.
		/// </summary>
		public PnlProfileTableOptions GetProfileTableOptions()
		{
			return pTableOptions;
		}

		/// <summary>
		/// The OK click itself never closes the dialog, so owners call this, for example from an
		/// eAcceptValuesAdvancedOptions handler after reading the panels.
		/// </summary>
		public void CloseDialog()
		{
			this.Close();
		}

		#endregion
	}
}
