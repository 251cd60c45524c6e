// The three profile dialogs, shown without blocking, driven through their buttons and list rows.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.Scalable.Form;
using ATSIICore.Profiling;
using ProfileLibraryMPL;
using Xunit;

namespace Tests.ProfileLibrary
{
    /// <summary>
    /// These tests share the Library collection with the item tests, so they never run in parallel
    /// with them.
    /// </summary>
    [Collection("Library")]
    public class ProfileDialogTests
    {
        /// <summary>
        /// GetField with NonPublic does not find private fields declared on a base class, so type
        /// lets callers name the declaring class, as is done for m_btnHelp on DlgTemplate.
        /// </summary>
        static T Field<T>(object owner, string name, Type type = null)
        {
            return (T)(type ?? owner.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// DoEvents handles messages queued by the click, so their effects are in place before the
        /// assertions.
        /// </summary>
        static void Click(IButtonControl button) { button.PerformClick(); Application.DoEvents(); }

        static void Click(Form dlg, string name) { Click(Field<IButtonControl>(dlg, name)); }

        // The shown button (list row or tab) the user clicks for the text.
        static BtnScalable Row(Control root, string text)
        {
            // This searches depth-first, first checking each child and then its descendants, and
            // returns the first visible BtnScalable with the text, or null if there is none. List
            // rows and tabs are both found this way.
            return root.Controls.Cast<Control>().Select(c => c is BtnScalable && c.Visible && c.Text == text ? (BtnScalable)c : Row(c, text)).FirstOrDefault(b => b != null);
        }

        /// <summary>
        /// Show does not block, unlike ShowDialog. DoEvents lets the dialog finish appearing before
        /// the test drives it.
        /// </summary>
        static T Shown<T>(T dlg) where T : Form { dlg.Show(); Application.DoEvents(); return dlg; }

        [Fact]
        public void SettingsOpenOnTheFirstOfThreeTabs()
        {
            using (DlgProfileSettings2 dlg = Shown(new DlgProfileSettings2()))
            {
                Control[] tabs = dlg.GetProfileSettingsTab().Cast<Control>().ToArray();
                Assert.Equal(new[] { typeof(PnlFileSave), typeof(PnlProfileFileOptions), typeof(PnlProfilerSystemOptions) }, tabs.Select(t => t.GetType()));
                // Only the first of the three tabs is visible at the start.
                Assert.Equal(new[] { true, false, false }, tabs.Select(t => t.Visible));
                int invalid = 0;
                // The valid name raises nothing, and the name with a slash raises the event once,
                // so the count ends at 1.
                dlg.eInvalidFileName += delegate { invalid++; };
                TextBox name = tabs[0].Controls.OfType<TextBox>().Single();
                name.Text = "proof";
                name.Text = "a/b";
                Assert.Equal(1, invalid);
            }
        }

        [Fact]
        public void SaveClosesTheDialogAndThenRaisesTheSettingEvent()
        {
            using (DlgProfileSettings2 dlg = Shown(new DlgProfileSettings2()))
            {
                bool? visibleWhenRaised = null;
                // This records Visible at the moment the event fires.
                dlg.eProfilingSettingEvent += () => visibleWhenRaised = dlg.Visible;
                Click(dlg, "m_btnSaveProfileSetttings");
                // False means the dialog was already hidden; a null, meaning the event never
                // fired, also fails.
                Assert.False(visibleWhenRaised);
            }
        }

        [Fact]
        public void AdvancedRaisesItsEventAndLeavesTheDialogOpen()
        {
            using (DlgProfileSettings2 dlg = Shown(new DlgProfileSettings2()))
            {
                int raised = 0;
                dlg.eAdvancedOptionsDelegate += () => raised++;
                Click(dlg, "m_btnAdvancedOptions");
                Assert.Equal(1, raised);
                Assert.True(dlg.Visible);
            }
        }

        [Fact]
        public void HelpShowsTheSettingsPage()
        {
            // xunit loads a shadow copy of the library, away from the Help folder built next to it.
            string page = "JTE_Editor_Profile_Settings.htm", dir = Path.Combine(Path.GetDirectoryName(typeof(DlgTemplate).Assembly.Location), "Help", "JobTypeEditor");
            Directory.CreateDirectory(dir);
            // File.Copy without overwrite throws if the page exists, so it is copied only when
            // missing.
            if (!File.Exists(Path.Combine(dir, page)))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "JobTypeEditor", page), Path.Combine(dir, page));
            using (DlgProfileSettings2 dlg = Shown(new DlgProfileSettings2()))
            using (Timer closer = new Timer { Interval = 200 })
            {
                string title = null, text = null;
                // A Windows Forms timer ticks through the message loop, so it still fires while
                // the modal help dialog runs its own loop.
                closer.Tick += delegate
                {
                    // Ticks before the help dialog appears return early; the first tick that finds
                    // it records its title and first control's text, then closes it, which ends
                    // the modal loop and lets the click return.
                    Form help = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (help == null) return;
                    title = help.Text;
                    text = help.Controls[0].Text;
                    help.Close();
                };
                closer.Start();
                // m_btnHelp is declared on DlgTemplate, so that type is passed to Field.
                Click(Field<IButtonControl>(dlg, "m_btnHelp", typeof(DlgTemplate)));
                Assert.Equal(page, title);
                Assert.StartsWith("Profile Settings", text);
            }
        }

        [Fact]
        public void AdvancedOptionsShowTheTwoPanelsTheGettersHandOver()
        {
            using (DlgProfileAdvancedOptions dlg = Shown(new DlgProfileAdvancedOptions()))
            {
                Control[] tabs = Field<ScalableTabbedPanel>(dlg, "scalableTabbedPanel1").GetTabs().Cast<Control>().ToArray();
                Assert.Equal(2, tabs.Length);
                // The getters return the same instances the tabbed panel shows, in tab order.
                Assert.Same(dlg.GetProfileOptionsTab(), tabs[0]);
                Assert.Same(dlg.GetProfileTableOptions(), tabs[1]);
                Assert.True(tabs[0].Visible && !tabs[1].Visible);
            }
        }

        [Fact]
        public void OkRaisesAcceptWithTheUsersChoices()
        {
            using (DlgProfileAdvancedOptions dlg = Shown(new DlgProfileAdvancedOptions()))
            {
                string accepted = null;
                dlg.eAcceptValuesAdvancedOptions += () => accepted = dlg.GetProfileOptionsTab().GetSelectedBlackGenerationType().GetBlackGenerationType()
                    + " " + dlg.GetProfileTableOptions().GetSelectedBlackGenerationCurve().GetBlackGenerationCurve();
                // GCR sits on the first tab; the Table Options tab must be opened before its Heavy
                // row is visible to Row.
                Click(Row(dlg, "GCR"));
                Click(Row(dlg, "Table Options"));
                Click(Row(dlg, "Heavy"));
                Click(dlg, "m_btnAdvancedOptionsOK");
                // The handler joins the two enum names with a space, so the choices give "eGCR
                // MG_HEAVY".
                Assert.Equal("eGCR MG_HEAVY", accepted);
            }
        }

        /// <summary>
        /// There are eight targets with ids 1 to 8, and Targets[i] has id i + 1 and name "Chart " +
        /// (i + 1).
        /// </summary>
        static readonly ProfilingTargetItem[] Targets = Enumerable.Range(1, 8).Select(i => new ProfilingTargetItem(i, "Chart " + i)).ToArray();

        [Fact]
        public void InitDataListsTheTargetsAndSelectsTheGivenOne()
        {
            using (DlgProfileTargetSelection dlg = Shown(new DlgProfileTargetSelection()))
            {
                dlg.InitData(Targets, new ProfilingTargetItem(7, "other name"));
                // The given item has id 7 but another name, yet the selection is the listed
                // instance Targets[6], so the match does not rest on the name.
                Assert.Same(Targets[6], dlg.GetSelectedItemFromComboBox());
                Assert.True(Row(dlg, "Chart 7").Selected && !Row(dlg, "Chart 8").Selected);
            }
        }

        [Fact]
        public void NextRaisesSelectWithTheClickedTargetAndDisableRaisesDisable()
        {
            using (DlgProfileTargetSelection dlg = Shown(new DlgProfileTargetSelection()))
            {
                object selected = null;
                int disabled = 0;
                dlg.eSelectProfilingTargetDelegate += () => selected = dlg.GetSelectedItemFromComboBox();
                dlg.eDisableProfilingDelegate += () => disabled++;
                dlg.InitData(Targets, new ProfilingTargetItem(-1, ""));
                Click(Row(dlg, "Chart 3"));
                Click(dlg, "m_btnNext");
                // Clicking the "Chart 3" row selects Targets[2], which the select handler reads
                // back.
                Assert.Same(Targets[2], selected);
                // Next raises only the select event, never the disable event.
                Assert.Equal(0, disabled);
                Click(dlg, "btnDisableProfiling");
                Assert.Equal(1, disabled);
            }
        }

        [Fact]
        public void EmptyTargetListLeavesNextDisabled()
        {
            using (DlgProfileTargetSelection dlg = Shown(new DlgProfileTargetSelection()))
            {
                bool raised = false;
                dlg.eSelectProfilingTargetDelegate += () => raised = true;
                dlg.InitData(new ProfilingTargetItem[0], new ProfilingTargetItem(-1, ""));
                // With no targets, Next is disabled. PerformClick on a disabled button does
                // nothing, so no select event may be raised.
                Click(dlg, "m_btnNext");
                Assert.False(Field<Control>(dlg, "m_btnNext").Enabled);
                Assert.False(raised);
            }
        }
    }
}
