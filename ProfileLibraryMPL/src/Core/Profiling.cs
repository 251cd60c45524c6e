/*
 * Profiling types: the black generation method and a profiling target (chart) entry as listed by
 * DlgProfileTargetSelection, which shows its name and matches entries by ID (-1 = none chosen).
 */
using System;

namespace ATSIICore.Profiling
{
    public enum eBlackGenerationType { eUCR, eGCR }

    public class ProfilingTargetItem
    {
        private readonly int m_iID;
        private readonly String m_strName;

        public ProfilingTargetItem(int iID, String strName)
        {
            m_iID = iID;
            m_strName = strName;
        }

        public int ID
        {
            get { return m_iID; }
        }

        public override String ToString()
        {
            return m_strName;
        }
    }
}
