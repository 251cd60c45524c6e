/*
 * Pairs an eBlackGenerationType with display text for selection lists: ToString gives the text and
 * GetBlackGenerationType gives the value. Two subclasses fix UCR and GCR.
 */
using ATSIICore.Profiling;
using ProfileLibraryMPL.Resources;

namespace ProfileLibraryMPL
{
    public class AItemBlackGenerationType
    {
        private string m_strDescription;
        private eBlackGenerationType m_enumBlackGenerationType;

        public AItemBlackGenerationType(eBlackGenerationType type, string description)
        {
            m_strDescription = description;
            m_enumBlackGenerationType = type;
        }

        public override string ToString()
        {
            return m_strDescription;
        }

        public eBlackGenerationType GetBlackGenerationType()
        {
            return m_enumBlackGenerationType;
        }
    }


    public class ItemBlackGenerationTypeUCR : AItemBlackGenerationType
    {
        /// <summary>
        /// Unlike the curve items, the UCR and GCR labels are literal strings that are not looked
        /// up in the resource bundle, so they stay untranslated.
        /// </summary>
        public ItemBlackGenerationTypeUCR()
                : base(eBlackGenerationType.eUCR, "UCR")
        {
        }
    }
    public class ItemBlackGenerationTypeGCR : AItemBlackGenerationType
    {
        public ItemBlackGenerationTypeGCR()
            : base(eBlackGenerationType.eGCR, "GCR")
        { }
    }

}
