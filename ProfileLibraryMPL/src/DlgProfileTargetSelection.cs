/*
 * Shows a list of profiling targets and turns its two button clicks into argument-less events for
 * the owner. The owner subscribes to eSelectProfilingTargetDelegate and eDisableProfilingDelegate,
 * then calls InitData to fill the list and preselect a target. After a Next click it reads the
 * choice with GetSelectedItemFromComboBox. The dialog keeps no copy of the selection; the list box
 * holds it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AlraLio.UI;
using AlraLio.UI.Enums;
using AlraLio.UI.Scalable.Form;

using ProfileLibraryMPL.Resources;

using ATSIICore.Profiling;
using ATSIICore.Help;

namespace ProfileLibraryMPL
{
	public class DlgProfileTargetSelection : DlgTemplate
	{
		/// <summary>
		/// Clicking it raises eSelectProfilingTargetDelegate. InitData disables it when there are
		/// no targets, and no code here enables it again.
		/// </summary>
		private AlraLio.UI.Scalable.Control.BtnMediumWidth m_btnNext;
        private AlraLio.UI.Scalable.Control.CtrlScalableListBox m_lbColorTarget;
		/// <summary>
		/// Clicking it raises eDisableProfilingDelegate, whatever the list box selection is.
		/// </summary>
		private AlraLio.UI.BtnLargeWidth btnDisableProfiling;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both events start with no handlers. A click with no subscriber then does nothing beyond
		/// the handler's own steps.
		/// </summary>
		public event SaveProfileEnvironmentDelegate eSelectProfilingTargetDelegate = null;
        public event DisableProfilingDelegate eDisableProfilingDelegate = null;

		public DlgProfileTargetSelection()
		{
			InitializeComponent();

            AdjustFormToUsersResolution();

			// Runs after InitializeComponent so that the localized titles replace the literal
			// "PROFILE CHART" and "CHART" that the designer code assigns.
			m_lbColorTarget.ListBoxTitle=ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("PROFILE CHART");
            this.TitleText = ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("CHART");

            // The help page path is relative. The dialog's type and this instance are passed with
            // it so the help event is tied to this dialog.
            AlraLio.Help.UI.HelpEvent helpEvent = HelpHelper.CreateHelpEventWithOutApplicationName(this.GetType(), this, @"JobTypeEditor\JTE_Editor_Profile_Target.htm");

            // The base class raises eOnHelpEvent, and this handler then shows the help page named
            // above for this dialog.
            base.eOnHelpEvent += new OnHelpEvent(helpEvent.DisplayHelpDialog);

		}

        /// <summary>
        /// itemSelected must not be null, because its ID is read. An ID of -1 means nothing is
        /// chosen, so the first target is picked, or Next is disabled when the array is empty.
        /// Otherwise the index whose ID matches is selected; no match leaves nothing selected, and
        /// duplicate IDs make one selection call per match.
        /// </summary>
        public void InitData(ProfilingTargetItem[] targets, ProfilingTargetItem itemSelected)
        {
            m_lbColorTarget.AddItems(targets,EListBoxItemType.eObject);

            if (itemSelected.ID == -1)
            {
                // No target is selected. So select the first one.
                if (targets.Length != 0)
                    m_lbColorTarget.SelectListBoxIndex(0);
                else
                    m_btnNext.Enabled = false;
            }
            else
            {
                // With targets whose IDs are {4, 7, 9} and a selected ID of 7, only index 1
                // matches, so the list box selects index 1.
                for (int iTargetCount = 0; iTargetCount < targets.Length; iTargetCount++)
                {
                    if (targets[iTargetCount].ID == itemSelected.ID)
                    {
                        m_lbColorTarget.SelectListBoxIndex(iTargetCount);
                    }
                }
            }
            // Repaints the list box once, after the items are added and the selection is made.
            m_lbColorTarget.Invalidate();
        }
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// Returns the list box's selected entry as object, so the caller must cast it. Read it
		/// after the Next click, because the selection lives only in the list box.
		/// </summary>
		public object GetSelectedItemFromComboBox()
		{
			return m_lbColorTarget.GetSelectedItem();
		}

        /// <summary>
        /// Selects by position through the same call InitData uses, so the owner can change the
        /// selection after InitData.
        /// </summary>
        public void SelectItemFromComboBox(int iSelectItem)
        {
            m_lbColorTarget.SelectListBoxIndex(iSelectItem);
        }

        /// <summary>
        /// Selects by object reference instead of by index. How a match is found is left to the
        /// list box.
        /// </summary>
        public void SelectItemFromComboBox(ProfilingTargetItem selectItem)
        {
            m_lbColorTarget.SelectListBoxObject(selectItem);
        }


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgProfileTargetSelection));
			this.m_btnNext = new AlraLio.UI.Scalable.Control.BtnMediumWidth();
			this.m_lbColorTarget = new AlraLio.UI.Scalable.Control.CtrlScalableListBox();
			this.btnDisableProfiling = new AlraLio.UI.BtnLargeWidth();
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
			// m_btnNext
			// 
			this.m_btnNext.AccessibleDescription = resources.GetString("m_btnNext.AccessibleDescription");
			this.m_btnNext.AccessibleName = resources.GetString("m_btnNext.AccessibleName");
			this.m_btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnNext.Anchor")));
			this.m_btnNext.BackColor = System.Drawing.Color.Transparent;
			this.m_btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnNext.BackgroundImage")));
			this.m_btnNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnNext.Dock")));
			this.m_btnNext.Enabled = ((bool)(resources.GetObject("m_btnNext.Enabled")));
			this.m_btnNext.Font = ((System.Drawing.Font)(resources.GetObject("m_btnNext.Font")));
			this.m_btnNext.Icon = null;
			this.m_btnNext.IconLocation = new System.Drawing.Point(0, 0);
			this.m_btnNext.IconSize = new System.Drawing.Size(0, 0);
			this.m_btnNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnNext.ImeMode")));
			this.m_btnNext.InActive = false;
			this.m_btnNext.Location = ((System.Drawing.Point)(resources.GetObject("m_btnNext.Location")));
			this.m_btnNext.Name = "m_btnNext";
			this.m_btnNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnNext.RightToLeft")));
			this.m_btnNext.Selected = false;
			this.m_btnNext.Size = ((System.Drawing.Size)(resources.GetObject("m_btnNext.Size")));
			this.m_btnNext.TabIndex = ((int)(resources.GetObject("m_btnNext.TabIndex")));
			this.m_btnNext.Text = resources.GetString("m_btnNext.Text");
			this.m_btnNext.TextCentered = ((bool)(resources.GetObject("m_btnNext.TextCentered")));
			this.m_btnNext.TextXOffset = ((int)(resources.GetObject("m_btnNext.TextXOffset")));
			this.m_btnNext.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.m_btnNext.Visible = ((bool)(resources.GetObject("m_btnNext.Visible")));
			this.m_btnNext.AlraLioFontSize = AlraLio.UI.EFontSize.eLarge;
			this.m_btnNext.AlraLioFontStyle = AlraLio.UI.EFontStyle.eRegular;
			this.m_btnNext.AlraLioFontType = AlraLio.UI.EFontType.eArialUnicode;
			this.m_btnNext.Click += new System.EventHandler(this.OnSelectICCProfileEventHandler);
			// 
			// m_lbColorTarget
			// 
			this.m_lbColorTarget.AccessibleDescription = resources.GetString("m_lbColorTarget.AccessibleDescription");
			this.m_lbColorTarget.AccessibleName = resources.GetString("m_lbColorTarget.AccessibleName");
			this.m_lbColorTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lbColorTarget.Anchor")));
			this.m_lbColorTarget.AutoScroll = ((bool)(resources.GetObject("m_lbColorTarget.AutoScroll")));
			this.m_lbColorTarget.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_lbColorTarget.AutoScrollMargin")));
			this.m_lbColorTarget.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_lbColorTarget.AutoScrollMinSize")));
			this.m_lbColorTarget.BackColor = System.Drawing.Color.Transparent;
			this.m_lbColorTarget.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lbColorTarget.BackgroundImage")));
            this.m_lbColorTarget.BackGroundImageSelected = null;
            this.m_lbColorTarget.BackGroundImageUnSelected = null;
			this.m_lbColorTarget.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lbColorTarget.Dock")));
			this.m_lbColorTarget.Enabled = ((bool)(resources.GetObject("m_lbColorTarget.Enabled")));
			this.m_lbColorTarget.FindComponentsLocation = new System.Drawing.Point(352, 34);
			this.m_lbColorTarget.Font = ((System.Drawing.Font)(resources.GetObject("m_lbColorTarget.Font")));
			this.m_lbColorTarget.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lbColorTarget.ImeMode")));
			this.m_lbColorTarget.ListBoxTitle = "PROFILE CHART";
			this.m_lbColorTarget.Location = ((System.Drawing.Point)(resources.GetObject("m_lbColorTarget.Location")));
			this.m_lbColorTarget.Name = "m_lbColorTarget";
			this.m_lbColorTarget.PageComponentsLocation = new System.Drawing.Point(352, 144);
			this.m_lbColorTarget.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lbColorTarget.RightToLeft")));
			this.m_lbColorTarget.Selected = false;
			this.m_lbColorTarget.Size = ((System.Drawing.Size)(resources.GetObject("m_lbColorTarget.Size")));
			this.m_lbColorTarget.TabIndex = ((int)(resources.GetObject("m_lbColorTarget.TabIndex")));
			this.m_lbColorTarget.Visible = ((bool)(resources.GetObject("m_lbColorTarget.Visible")));
			this.m_lbColorTarget.VisibleItems = 6;
			// 
			// btnDisableProfiling
			// 
			this.btnDisableProfiling.AccessibleDescription = resources.GetString("btnDisableProfiling.AccessibleDescription");
			this.btnDisableProfiling.AccessibleName = resources.GetString("btnDisableProfiling.AccessibleName");
			this.btnDisableProfiling.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDisableProfiling.Anchor")));
			this.btnDisableProfiling.BackColor = System.Drawing.Color.Transparent;
			this.btnDisableProfiling.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDisableProfiling.BackgroundImage")));
			this.btnDisableProfiling.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDisableProfiling.Dock")));
			this.btnDisableProfiling.Enabled = ((bool)(resources.GetObject("btnDisableProfiling.Enabled")));
			this.btnDisableProfiling.Font = ((System.Drawing.Font)(resources.GetObject("btnDisableProfiling.Font")));
			this.btnDisableProfiling.Icon = null;
			this.btnDisableProfiling.IconLocation = new System.Drawing.Point(0, 0);
			this.btnDisableProfiling.IconSize = new System.Drawing.Size(0, 0);
			this.btnDisableProfiling.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDisableProfiling.ImeMode")));
			this.btnDisableProfiling.InActive = false;
			this.btnDisableProfiling.Location = ((System.Drawing.Point)(resources.GetObject("btnDisableProfiling.Location")));
			this.btnDisableProfiling.Name = "btnDisableProfiling";
			this.btnDisableProfiling.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDisableProfiling.RightToLeft")));
			this.btnDisableProfiling.Selected = false;
			this.btnDisableProfiling.Size = ((System.Drawing.Size)(resources.GetObject("btnDisableProfiling.Size")));
			this.btnDisableProfiling.TabIndex = ((int)(resources.GetObject("btnDisableProfiling.TabIndex")));
			this.btnDisableProfiling.Text = resources.GetString("btnDisableProfiling.Text");
			this.btnDisableProfiling.TextCentered = ((bool)(resources.GetObject("btnDisableProfiling.TextCentered")));
			this.btnDisableProfiling.TextXOffset = ((int)(resources.GetObject("btnDisableProfiling.TextXOffset")));
			this.btnDisableProfiling.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.btnDisableProfiling.Visible = ((bool)(resources.GetObject("btnDisableProfiling.Visible")));
			this.btnDisableProfiling.AlraLioFontSize = AlraLio.UI.EFontSize.eLarge;
			this.btnDisableProfiling.AlraLioFontStyle = AlraLio.UI.EFontStyle.eRegular;
			this.btnDisableProfiling.AlraLioFontType = AlraLio.UI.EFontType.eArialUnicode;
			this.btnDisableProfiling.Click += new System.EventHandler(this.OnDisableProfilingEventHandler);
			// 
			// DlgProfileTargetSelection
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
			this.Controls.Add(this.m_btnNext);
			this.Controls.Add(this.btnDisableProfiling);
			this.Controls.Add(this.m_lbColorTarget);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DlgProfileTargetSelection";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowHelpButton = true;
			this.SizeOfDialog = new System.Drawing.Size(528, 696);
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TitleText = "CHART";
			this.Controls.SetChildIndex(this.m_lbColorTarget, 0);
			this.Controls.SetChildIndex(this.btnDisableProfiling, 0);
			this.Controls.SetChildIndex(this.m_btnClose, 0);
			this.Controls.SetChildIndex(this.m_lblClose, 0);
			this.Controls.SetChildIndex(this.m_btnNext, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs only from m_btnNext's Click handler, which is attached in InitializeComponent.
		/// </summary>
		private void OnSelectICCProfileEventHandler(object sender, System.EventArgs e)
		{
			// Clears the button's Selected flag before the owner's handler runs.
			m_btnNext.Selected=false;
			
			// Copying the event to a local before the null test keeps a handler that is removed
			// between the test and the call from causing a call through null.
			SaveProfileEnvironmentDelegate eProfileEnvDelegate=eSelectProfilingTargetDelegate;

			if(eProfileEnvDelegate!=null)
			{
				eProfileEnvDelegate();
			}
		}

        /// <summary>
        /// Same copy-then-test pattern as the Next handler, but it does not change the button's
        /// Selected flag.
        /// </summary>
        private void OnDisableProfilingEventHandler(object sender, System.EventArgs e)
        {
            DisableProfilingDelegate eDisableProfiling = eDisableProfilingDelegate;

            if (eDisableProfiling != null)
            {
                eDisableProfiling();
            }
        }

	}
}
