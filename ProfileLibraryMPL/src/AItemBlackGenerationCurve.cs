/*
 * Wraps a ProxyPort black-generation setting with its display text. List controls show ToString,
 * so they display the localized label, while code reads the enum through GetBlackGenerationCurve.
 * Five subclasses each fix one value (None, Light, Medium, Heavy or UCR) and look up their label
 * in ResourceBundleProfilerMPL when constructed.
 */
using System;
using System.Text;

using ProfileLibraryMPL.Resources;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// Not abstract, so any value and text pair can be built directly as well as through the fixed
    /// subclasses.
    /// </summary>
    public class AItemBlackGenerationCurve
    {
        private ProxyPort.mgBlackGeneration m_mgBlackGeneration;
        private String m_strDescription;

        public AItemBlackGenerationCurve(ProxyPort.mgBlackGeneration blackGeneration, String description)
        {
            m_mgBlackGeneration = blackGeneration;
            m_strDescription = description;
        }

        /// <summary>
        /// Returns the stored description unchanged; nothing here falls back to another text if it
        /// is null.
        /// </summary>
        public override string ToString()
        {
            return m_strDescription;
        }

        public ProxyPort.mgBlackGeneration GetBlackGenerationCurve()
        {
            return m_mgBlackGeneration;
        }

        public AItemBlackGenerationCurve GetCurveType()
        {
            switch (m_mgBlackGeneration)
            {
                case ProxyPort.mgBlackGeneration.MG_NONE: return new ItemBlackGenerationCurveNone();
                case ProxyPort.mgBlackGeneration.MG_LIGHT: return new ItemBlackGenerationCurveLight();
                case ProxyPort.mgBlackGeneration.MG_MEDIUM: return new ItemBlackGenerationCurveMedium();
                case ProxyPort.mgBlackGeneration.MG_UCR: return new ItemBlackGenerationCurveUCR();
                default: return new ItemBlackGenerationCurveHeavy();
            }
        }
    }

    /// <summary>
    /// The label comes from the resource key "None"; the other subclasses follow the same pattern
    /// with their own keys.
    /// </summary>
    public class ItemBlackGenerationCurveNone : AItemBlackGenerationCurve
    {
        public ItemBlackGenerationCurveNone()
                : base(ProxyPort.mgBlackGeneration.MG_NONE, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("None"))
        {

        }
    }
    public class ItemBlackGenerationCurveLight : AItemBlackGenerationCurve
    {
        public ItemBlackGenerationCurveLight()
            : base(ProxyPort.mgBlackGeneration.MG_LIGHT, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("Light"))
        {

        }
    }
    public class ItemBlackGenerationCurveMedium : AItemBlackGenerationCurve
    {
        public ItemBlackGenerationCurveMedium()
            : base(ProxyPort.mgBlackGeneration.MG_MEDIUM, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("Medium"))
        {

        }
    }
    public class ItemBlackGenerationCurveHeavy : AItemBlackGenerationCurve
    {
        public ItemBlackGenerationCurveHeavy()
            : base(ProxyPort.mgBlackGeneration.MG_HEAVY, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("Heavy"))
        {

        }
    }
    public class ItemBlackGenerationCurveUCR : AItemBlackGenerationCurve
    {
        public ItemBlackGenerationCurveUCR()
            : base(ProxyPort.mgBlackGeneration.MG_UCR, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("UCR"))
        {
            
        }
    }
}
