/*
 * The option panels the profile dialogs show as tabs. Each offers the library's option items its
 * name covers as a list with the first choice preselected, and hands back the chosen item.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlraLio.UI.Enums;
using AlraLio.UI.Scalable.Control;
using ProfileLibraryMPL.Resources;

namespace ProfileLibraryMPL
{
    public class PnlOptionLists : ScalablePanel
    {
        public PnlOptionLists()
        {
            Size = new Size(856, 656);
        }

        /// <summary>Adds a list titled with the localized title, showing all items at once.</summary>
        protected CtrlScalableListBox AddOptionList(String title, object[] items)
        {
            CtrlScalableListBox list = new CtrlScalableListBox();
            list.SetBounds(16, 16, 400, 40 + 64 * items.Length);
            list.ListBoxTitle = ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString(title);
            list.VisibleItems = items.Length;
            list.AddItems(items, EListBoxItemType.eObject);
            list.SelectListBoxIndex(0);
            Controls.Add(list);
            return list;
        }
    }

    /// <summary>Ink controls: the black generation method.</summary>
    public class PnlProfileOptions : PnlOptionLists
    {
        private readonly CtrlScalableListBox m_lbType;

        public PnlProfileOptions()
        {
            m_lbType = AddOptionList("Black Generation", new object[] { new ItemBlackGenerationTypeUCR(), new ItemBlackGenerationTypeGCR() });
        }

        public AItemBlackGenerationType GetSelectedBlackGenerationType()
        {
            return (AItemBlackGenerationType)m_lbType.GetSelectedItem();
        }
    }

    /// <summary>Table options: the black generation curve of the profile's tables.</summary>
    public class PnlProfileTableOptions : PnlOptionLists
    {
        private readonly CtrlScalableListBox m_lbCurve;

        public PnlProfileTableOptions()
        {
            m_lbCurve = AddOptionList("Black Generation Curve", new object[] { new ItemBlackGenerationCurveNone(),
                new ItemBlackGenerationCurveLight(), new ItemBlackGenerationCurveMedium(), new ItemBlackGenerationCurveHeavy(), new ItemBlackGenerationCurveUCR() });
        }

        public AItemBlackGenerationCurve GetSelectedBlackGenerationCurve()
        {
            return (AItemBlackGenerationCurve)m_lbCurve.GetSelectedItem();
        }
    }

    /// <summary>System options: the printing system's ink colour space.</summary>
    public class PnlProfilerSystemOptions : PnlOptionLists
    {
        private readonly CtrlScalableListBox m_lbColorSpace;

        public PnlProfilerSystemOptions()
        {
            m_lbColorSpace = AddOptionList("Color Space", new object[] { new ItemColorSpaceCMYK(), new ItemColorSpace5Colors(),
                new ItemColorSpace6Colors(), new ItemColorSpace7Colors(), new ItemColorSpace8Colors() });
        }

        public AItemColorSpace GetSelectedColorSpace()
        {
            return (AItemColorSpace)m_lbColorSpace.GetSelectedItem();
        }
    }

    /// <summary>Measured file: the patch set the measured chart was printed with.</summary>
    public class PnlProfileFileOptions : PnlOptionLists
    {
        private readonly CtrlScalableListBox m_lbPatches;

        public PnlProfileFileOptions()
        {
            m_lbPatches = AddOptionList("Patch Set", new object[] { new ItemNumberOfPatch378(), new ItemNumberOfPatch530(),
                new ItemNumberOfPatch917(), new ItemNumberOfPatch1379(), new ItemNumberOfPatch2989(), new ItemNumberOfPatch5Colors(),
                new ItemNumberOfPatchECI(), new ItemNumberOfPatchT87_3(), new ItemNumberOfPatchIT87_4() });
        }

        public AItemNumberOfPatch GetSelectedNumberOfPatch()
        {
            return (AItemNumberOfPatch)m_lbPatches.GetSelectedItem();
        }
    }

    /// <summary>
    /// Profile options: the ICC version the profile is saved as, and the profile's name, which
    /// raises InvalidProfileName when it is given a character a file name cannot hold.
    /// </summary>
    public class PnlFileSave : PnlOptionLists
    {
        private readonly CtrlScalableListBox m_lbVersion;
        private readonly TextBox m_tbProfileName = new TextBox();

        public event EventHandler InvalidProfileName;

        public PnlFileSave()
        {
            m_lbVersion = AddOptionList("ICC Version", new object[] { new ItemICCVersion2(), new ItemICCVersion4() });
            Label title = new Label();
            title.SetBounds(440, 16, 400, 24);
            title.Text = ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("Profile Name");
            Controls.Add(title);
            m_tbProfileName.SetBounds(440, 44, 400, 24);
            m_tbProfileName.TextChanged += delegate
            {
                if (m_tbProfileName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 && InvalidProfileName != null)
                    InvalidProfileName(this, EventArgs.Empty);
            };
            Controls.Add(m_tbProfileName);
        }

        public AItemICCVersion GetSelectedICCVersion()
        {
            return (AItemICCVersion)m_lbVersion.GetSelectedItem();
        }
    }
}
