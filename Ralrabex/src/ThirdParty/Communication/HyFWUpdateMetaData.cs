/*
 * Carries one step of a firmware update's progress: a message, the current and total step counts
 * and an error flag, all set at construction and read-only afterwards.
 */
using System;

namespace Ralrabex.ThirdParty.Communication
{
    public class HyFWUpdateMetaData
    {
        public HyFWUpdateMetaData(String msg, int curStep, int totalStep, Boolean error = false)
        {
            this.Message = msg;
            this.CurrentStep = curStep;
            this.TotalStep = totalStep;
            this.Error = error;
        }

        public String Message { get; private set; }
        public Int32 CurrentStep { get; private set; }
        public Int32 TotalStep { get; private set; }
        public Boolean Error { get; private set; }
    }
}
