/*
 * Describes the patch-set sizes a profiling target can be printed with. Each item holds a
 * ProxyPort output target type and subtype, a description, a patch count and a flag. Flagged sets
 * show their count followed by the localized word for patches, while the ECI and IT8.7 items show
 * their fixed description. Equals compares type, subtype, count and flag, so two items match even
 * if their descriptions differ.
 */
using System;
using System.Text;

using ProxyPort;
using ProfileLibraryMPL.Resources;

namespace ProfileLibraryMPL
{
    public abstract class AItemNumberOfPatch
    {
        private mgOutputTargetType m_mgOutputTargetType;
        private mgOutputTargetSubtype m_mgOutputTargetSubType;
        private string m_strDescription;
        private int m_iNumberPatches;
        private bool m_bIsAlralioPatchSet;

        /// <summary>
        /// Protected, so only subclasses create items; the count stays 0 until a subclass sets
        /// NumberOfPatches.
        /// </summary>
        protected AItemNumberOfPatch(mgOutputTargetType eMgOutputTargetType, String strDescription
                                        , bool bAlralioPatchSet)
        {
            m_mgOutputTargetType = eMgOutputTargetType;
            m_strDescription = strDescription;
            AlralioPatchSet = bAlralioPatchSet;
            // The subtype starts as -1. The 5-color set never assigns one and keeps it, and the
            // ECI and IT8.7 sets set -1 again explicitly.
            m_mgOutputTargetSubType = (mgOutputTargetSubtype)(-1);
        }

        public override string ToString()
        {
            // Flagged sets ignore the description: ItemNumberOfPatch917 shows "917 " plus the
            // localized Patches text, and the 5-color set shows 1133 with that text rather than
            // its "5 Colors" label.
            if (AlralioPatchSet)
            {
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append(m_iNumberPatches);
                strBuilder.Append(" ");
                strBuilder.Append(ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("Patches"));
                return strBuilder.ToString();
            }

            // Non-flagged sets show the description, such as "IT8.7/3", because their patch count
            // stays 0.
            return m_strDescription;
        }

        public mgOutputTargetType GetOutputTargetType()
        {
            return m_mgOutputTargetType;
        }

        public mgOutputTargetSubtype GetOutputTargetSubType()
        {
            return m_mgOutputTargetSubType;
        }

        protected mgOutputTargetSubtype OutputTargetSubType { set { m_mgOutputTargetSubType = value; } }

        /// <summary>
        /// Publicly settable, so changing it after construction changes both the displayed text and
        /// the result of Equals.
        /// </summary>
        public int NumberOfPatches
        {
            get
            {
                return m_iNumberPatches;
            }
            set
            {
                m_iNumberPatches = value;
            }
        }

        public bool AlralioPatchSet
        {
            get
            {
                return m_bIsAlralioPatchSet;
            }
            set
            {
                m_bIsAlralioPatchSet = value;
            }
        }


        /// <summary>
        /// Uses as, so null or any object not derived from AItemNumberOfPatch compares unequal. The
        /// description is left out, so two flagged sets with equal fields match whatever text they
        /// were built with.
        /// </summary>
        public override bool Equals(Object obj)
        {
            AItemNumberOfPatch other = obj as AItemNumberOfPatch;

            if (other == null)
                return false;
            if (other.m_mgOutputTargetType != this.m_mgOutputTargetType)
                return false;
            if (other.m_mgOutputTargetSubType != this.m_mgOutputTargetSubType)
                return false;
            if (other.m_iNumberPatches != this.m_iNumberPatches)
                return false;
            if (other.m_bIsAlralioPatchSet != this.m_bIsAlralioPatchSet)
                return false;

            return true;
        }
    }

    public class ItemNumberOfPatch378 : AItemNumberOfPatch
    {
        public ItemNumberOfPatch378()
            : base(ProxyPort.mgOutputTargetType.MG_TGT_STD, "378", true)
        {
            OutputTargetSubType = ProxyPort.mgOutputTargetSubtype.MG_TGT_SINGLE_PAGE;
            // The string "378" passed to the base is never shown because the flag is true; the
            // count set here is what ToString prints.
            NumberOfPatches = 378;
        }
    }

    public class ItemNumberOfPatch530 : AItemNumberOfPatch
    {
        public ItemNumberOfPatch530()
            : base(ProxyPort.mgOutputTargetType.MG_TGT_STD, "530", true)
        {
            OutputTargetSubType = ProxyPort.mgOutputTargetSubtype.MG_TGT_TWO_PAGE1;
            NumberOfPatches = 530;
        }
    }

    public class ItemNumberOfPatch917 : AItemNumberOfPatch
    {
        public ItemNumberOfPatch917()
            : base(ProxyPort.mgOutputTargetType.MG_TGT_STD, "917", true)
        {
            OutputTargetSubType = ProxyPort.mgOutputTargetSubtype.MG_TGT_TRI_PAGE;
            NumberOfPatches = 917;
        }
    }

    public class ItemNumberOfPatch1379 : AItemNumberOfPatch
    {
        public ItemNumberOfPatch1379()
            : base(ProxyPort.mgOutputTargetType.MG_TGT_STD, "1379", true)
        {
            OutputTargetSubType = ProxyPort.mgOutputTargetSubtype.MG_TGT_FOUR_PAGE;
            NumberOfPatches = 1379;
        }
    }

    public class ItemNumberOfPatch2989 : AItemNumberOfPatch
    {
        public ItemNumberOfPatch2989()
            : base(ProxyPort.mgOutputTargetType.MG_TGT_STD, "2989", true)
        {
            OutputTargetSubType = ProxyPort.mgOutputTargetSubtype.MG_TGT_SEVEN_PAGE;
            NumberOfPatches = 2989;
        }
    }

    public class ItemNumberOfPatchECI : AItemNumberOfPatch
    {
        public ItemNumberOfPatchECI()
            : base(ProxyPort.mgOutputTargetType.MG_TGT_ECI2002, "ECI", false)
        {
            OutputTargetSubType = (mgOutputTargetSubtype)(-1);
        }
    }

    public class ItemNumberOfPatchT87_3 : AItemNumberOfPatch
    {
        public ItemNumberOfPatchT87_3()
            : base(ProxyPort.mgOutputTargetType.MG_TGT_T87_3, "IT8.7/3", false)
        {
            OutputTargetSubType = (mgOutputTargetSubtype)(-1);
        }
    }

    public class ItemNumberOfPatchIT87_4 : AItemNumberOfPatch
    {
        public ItemNumberOfPatchIT87_4()
            : base(ProxyPort.mgOutputTargetType.MG_TGT_T87_4, "IT8.7/4", false)
        {
            OutputTargetSubType = (mgOutputTargetSubtype)(-1);
        }
    }

    public class ItemNumberOfPatch5Colors : AItemNumberOfPatch
    {
        public ItemNumberOfPatch5Colors()
            : base(ProxyPort.mgOutputTargetType.MG_TGT_STD, ResourceBundleProfilerMPL.GetResourceBundleProfilerMPL().GetString("5 Colors"), true)
        {
            // Leaves the subtype at the default -1 while using the standard target type. Its count
            // of 1133 is what ToString prints in place of the localized "5 Colors" description.
            NumberOfPatches = 1133;
        }
    }
}
