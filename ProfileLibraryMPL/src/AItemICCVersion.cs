/*
 * Pairs a ProxyPort ICC version value with a localized label. ToString gives the label for lists
 * and GetICCVersionNumber gives the value; there are two subclasses, for version 2 and version 4.
 */
using System;
using System.Text;
using ProxyPort;
using ProfileLibraryMPL.Resources;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// Abstract, so items come from subclasses such as ItemICCVersion2 and ItemICCVersion4 even
    /// though the constructor is public.
    /// </summary>
    public abstract class AItemICCVersion
    {
        private mgIccVersion m_mgIccVersion;
        private string m_strDescription;

        public AItemICCVersion(mgIccVersion version, string description)
        {
            m_mgIccVersion = version;
            m_strDescription = description;
        }

        public override string ToString()
        {
            return m_strDescription;
        }

        public mgIccVersion GetICCVersionNumber()
        {
            return m_mgIccVersion;
        }
    }

    public class ItemICCVersion2 : AItemICCVersion
    {
        public ItemICCVersion2()
            : base(ProxyPort.mgIccVersion.MG_ICCVERSION_2, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("ICC Version 2"))
        {

        }
    }

    public class ItemICCVersion4 : AItemICCVersion
    {
        public ItemICCVersion4()
            : base(mgIccVersion.MG_ICCVERSION_4, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("ICC Version 4"))
        {

        }
    }
}
