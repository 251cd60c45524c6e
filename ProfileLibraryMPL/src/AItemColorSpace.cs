/*
 * Describes the ink colour-space choices offered for a profile. Each item holds a ProxyPort
 * colour-space value, a localized label, a maximum total ink and an ink count. The five subclasses
 * cover CMYK through 8 colors; each passes 100 per ink as the maximum total ink (400 to 800) and
 * sets the ink count in its constructor. The maximum can be changed later with SetMaxTotalInk,
 * while only subclasses set the ink count.
 */
using System.Text;

using ProxyPort;
using ProfileLibraryMPL.Resources;

namespace ProfileLibraryMPL
{
    public abstract class AItemColorSpace
    {
        private string m_strDescription;
        private mgColorSpace m_mgColorspace;

        private int m_iMaxTotalInkAvailable;
        private int m_iNumberOfInks;

        /// <summary>
        /// The number of inks counted as the basic CMYK set when working out how many extra spot
        /// colors there are.
        /// </summary>
        private readonly int NUMBER_OF_INKS_FOR_CMYK = 4;

        public AItemColorSpace(mgColorSpace colorSpace, string description, int iMaxTotalInk)
        {
            m_mgColorspace = colorSpace;
            m_strDescription = description;
            m_iMaxTotalInkAvailable = iMaxTotalInk;
        }

        public override string ToString()
        {
            return m_strDescription;
        }

        public mgColorSpace GetColorSpace()
        {
            return m_mgColorspace;
        }

        public int GetMaxTotalInkAvailable()
        {
            return m_iMaxTotalInkAvailable;
        }

        /// <summary>
        /// Overwrites the subclass default, so GetMaxTotalInkAvailable returns the new value
        /// afterwards; no range check is made.
        /// </summary>
        public void SetMaxTotalInk(int iMaxTotalInk)
        {
            m_iMaxTotalInkAvailable = iMaxTotalInk;
        }

        // Gets number of ink supported by this colorspace. (eg. 4 for CMYK, 5 for 5 Color etc)
        public int NumberOfInks
        {
            get
            {
                return m_iNumberOfInks;
            }
        }

        // Gets number of spot colors in this colorspace. Does not include basic CMYK inks.
        public int NumberExtraSpotColor
        {
            get
            {
                // The ink count minus the four CMYK inks: 6 Colors gives 6 - 4 = 2 and CMYK gives
                // 0. A subclass that never calls SetNumberOfcolors leaves the count at 0 and would
                // report -4.
                return m_iNumberOfInks - NUMBER_OF_INKS_FOR_CMYK;
            }
        }
        /// <summary>
        /// Protected, so only subclass constructors fix the ink count, which has no public setter.
        /// </summary>
        protected void SetNumberOfcolors(int iColor)
        {
            m_iNumberOfInks = iColor;
        }
    }

    public class ItemColorSpaceCMYK : AItemColorSpace
    {

        public ItemColorSpaceCMYK()
            : base(mgColorSpace.MG_COLORSPACE_CMYK, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("CMYK"), 400)
        {
            SetNumberOfcolors(4);
        }
    }

    public class ItemColorSpace5Colors : AItemColorSpace
    {

        public ItemColorSpace5Colors()
            : base(mgColorSpace.MG_COLORSPACE_5_COLOR, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("5 Colors"), 500)
        {
            SetNumberOfcolors(5);
        }
    }

    public class ItemColorSpace6Colors : AItemColorSpace
    {

        public ItemColorSpace6Colors()
            : base(mgColorSpace.MG_COLORSPACE_6_COLOR, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("6 Colors"), 600)
        {
            SetNumberOfcolors(6);
        }
    }

    public class ItemColorSpace7Colors : AItemColorSpace
    {

        public ItemColorSpace7Colors()
            : base(mgColorSpace.MG_COLORSPACE_7_COLOR, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("7 Colors"), 700)
        {
            SetNumberOfcolors(7);
        }
    }

    public class ItemColorSpace8Colors : AItemColorSpace
    {

        public ItemColorSpace8Colors()
            : base(mgColorSpace.MG_COLORSPACE_8_COLOR, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("8 Colors"), 800)
        {
            SetNumberOfcolors(8);
        }
    }
}
