/*
 * Carries progress of a long server operation (percent and message) to whoever listens.
 */
using System;

namespace PercentComplete
{
    public class PercentCompleteModel
    {
        public delegate void PercentComplete(String strInformation, Int32 iPercent);

        public event PercentComplete ePercentComplete;

        public void SetPercentComplete(String strInformation, Int32 iPercent)
        {
            if (ePercentComplete != null)
                ePercentComplete(strInformation, iPercent);
        }

        public void ResetCompleteState()
        {
            SetPercentComplete("", 0);
        }
    }
}
