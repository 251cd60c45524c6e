/*
 * The profile library's example: prints the option items' labels and values, then opens each of
 * the three dialogs (without blocking), clicks through their buttons and prints the events they
 * raise and the choices they hand over. Run under Xvfb (see README).
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ATSIICore.Profiling;
using AlraLio.UI.Scalable.Control;
using ProfileLibraryMPL;

static class Program
{
    /// <summary>
    /// Finds the first control named button anywhere under dlg, clicks it as a user would, then
    /// lets the messages the click queued run; a name with no match throws.
    /// </summary>
    static void Click(Form dlg, String button)
    {
        ((IButtonControl)dlg.Controls.Find(button, true)[0]).PerformClick();
        // Without this, events and closes queued by the click would not run before the next line
        // prints.
        Application.DoEvents();
    }

    static void Show(Form dlg)
    {
        // Show, not ShowDialog, so Main keeps control and can click the dialog's buttons itself.
        dlg.Show();
        Application.DoEvents();
        Console.WriteLine("  opened \"{0}\", {1}x{2}, visible={3}", dlg.Text, dlg.ClientSize.Width, dlg.ClientSize.Height, dlg.Visible);
    }

    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread.
    /// </summary>
    [STAThread]
    static void Main()
    {
        Console.WriteLine("L1 option items");
        // Each color space item prints by its ToString(), followed by its color space, ink counts
        // and total ink limit.
        foreach (AItemColorSpace cs in new AItemColorSpace[] { new ItemColorSpaceCMYK(), new ItemColorSpace6Colors(), new ItemColorSpace8Colors() })
            Console.WriteLine("  {0}: {1}, {2} inks, {3} spot, max total ink {4}", cs, cs.GetColorSpace(), cs.NumberOfInks, cs.NumberExtraSpotColor, cs.GetMaxTotalInkAvailable());
        foreach (AItemNumberOfPatch p in new AItemNumberOfPatch[] { new ItemNumberOfPatch917(), new ItemNumberOfPatch5Colors(), new ItemNumberOfPatchT87_3() })
            Console.WriteLine("  {0}: {1}/{2}", p, p.GetOutputTargetType(), (int)p.GetOutputTargetSubType());
        // Compares two separate instances, so the first result shows whether Equals compares by
        // value rather than by reference.
        Console.WriteLine("  917 equals 917: {0}, 917 equals 378: {1}", new ItemNumberOfPatch917().Equals(new ItemNumberOfPatch917()), new ItemNumberOfPatch917().Equals(new ItemNumberOfPatch378()));
        Console.WriteLine("  {0} = {1}, {2} = {3}, {4} = {5}", new ItemICCVersion4(), new ItemICCVersion4().GetICCVersionNumber(),
            new ItemBlackGenerationCurveLight(), new ItemBlackGenerationCurveLight().GetBlackGenerationCurve(), new ItemBlackGenerationTypeGCR(), new ItemBlackGenerationTypeGCR().GetBlackGenerationType());

        Console.WriteLine("L2 DlgProfileSettings2");
        DlgProfileSettings2 settings = new DlgProfileSettings2();
        settings.eAdvancedOptionsDelegate += delegate { Console.WriteLine("  event eAdvancedOptionsDelegate"); };
        settings.eProfilingSettingEvent += delegate { Console.WriteLine("  event eProfilingSettingEvent"); };
        Show(settings);
        // The settings dialog's pages; the casts below take them by position as file save, file
        // options and system options.
        Control.ControlCollection tabs = settings.GetProfileSettingsTab();
        // Prints every page's type name, then the name of the first visible page.
        Console.WriteLine("  tabs: {0}; shown: {1}", String.Join(", ", tabs.Cast<Control>().Select(t => t.GetType().Name)), tabs.Cast<Control>().First(t => t.Visible).GetType().Name);
        Click(settings, "m_btnAdvancedOptions");
        Console.WriteLine("  after ADVANCED OPTIONS visible={0}", settings.Visible);
        Console.WriteLine("  chosen: {0}, {1}, {2}", ((PnlFileSave)tabs[0]).GetSelectedICCVersion(), ((PnlProfileFileOptions)tabs[1]).GetSelectedNumberOfPatch(), ((PnlProfilerSystemOptions)tabs[2]).GetSelectedColorSpace());
        Click(settings, "m_btnSaveProfileSetttings");
        Console.WriteLine("  after SAVE visible={0}", settings.Visible);

        Console.WriteLine("L3 DlgProfileAdvancedOptions");
        DlgProfileAdvancedOptions advanced = new DlgProfileAdvancedOptions();
        // Reads both choices while the dialog is still open, then closes it from inside the
        // handler.
        advanced.eAcceptValuesAdvancedOptions += delegate
        {
            Console.WriteLine("  event eAcceptValuesAdvancedOptions: {0}, curve {1}", advanced.GetProfileOptionsTab().GetSelectedBlackGenerationType(),
                advanced.GetProfileTableOptions().GetSelectedBlackGenerationCurve());
            advanced.CloseDialog();
        };
        Show(advanced);
        // The user picks GCR and the Heavy curve (rows are the lists' item buttons).
        ((CtrlScalableListBox)advanced.GetProfileOptionsTab().Controls[0]).SelectListBoxIndex(1);
        ((CtrlScalableListBox)advanced.GetProfileTableOptions().Controls[0]).SelectListBoxIndex(3);
        Click(advanced, "m_btnAdvancedOptionsOK");
        Console.WriteLine("  after OK visible={0}", advanced.Visible);

        Console.WriteLine("L4 DlgProfileTargetSelection");
        // Eight targets with ids 1 to 8, named Chart 1 to Chart 8.
        ProfilingTargetItem[] targets = Enumerable.Range(1, 8).Select(i => new ProfilingTargetItem(i, "Chart " + i)).ToArray();
        DlgProfileTargetSelection selection = new DlgProfileTargetSelection();
        selection.eSelectProfilingTargetDelegate += delegate { Console.WriteLine("  event eSelectProfilingTargetDelegate: {0}", selection.GetSelectedItemFromComboBox()); };
        selection.eDisableProfilingDelegate += delegate { Console.WriteLine("  event eDisableProfilingDelegate"); };
        // The preselection is a new object with id 7, not an element of the array.
        selection.InitData(targets, new ProfilingTargetItem(7, "Chart 7"));
        Show(selection);
        Console.WriteLine("  selected after InitData: {0}", selection.GetSelectedItemFromComboBox());
        // NEXT is clicked twice: first with the preselection, then after targets[1] (Chart 2) is
        // selected.
        Click(selection, "m_btnNext");
        selection.SelectItemFromComboBox(targets[1]);
        Click(selection, "m_btnNext");
        Click(selection, "btnDisableProfiling");
        // Closes through m_btnClose; the next line prints the DialogResult this leaves.
        Click(selection, "m_btnClose");
        Console.WriteLine("  after close visible={0}, result {1}", selection.Visible, selection.DialogResult);

        DlgProfileTargetSelection empty = new DlgProfileTargetSelection();
        // An empty target list with a placeholder of id -1 gives the dialog nothing to choose.
        empty.InitData(new ProfilingTargetItem[0], new ProfilingTargetItem(-1, ""));
        Show(empty);
        // ?? prints none when no item is selected; Find takes the first control named m_btnNext.
        Console.WriteLine("  empty list: selected {0}, NEXT enabled={1}", empty.GetSelectedItemFromComboBox() ?? "none", empty.Controls.Find("m_btnNext", true)[0].Enabled);
        // Closed without setting a result, since it was opened only to read its state.
        empty.Close();
    }
}
