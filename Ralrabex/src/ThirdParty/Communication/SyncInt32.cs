/*
 * Holds a G-code index that starts at -1, moves forward one step at a time through Increase, can
 * be set directly, and returns to -1 on Release; each change except an Increase without a message
 * writes a trace line.
 */
using System;

using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.Communication
{
    public class SyncInt32
    {
        public SyncInt32()
        {
            // Starting at -1 makes the first Increase yield 0.
            m_GCodeIndex = -1;
        }

        private Int32 m_GCodeIndex;
        public Int32 GCodeIndex
        {
            get
            {
                return m_GCodeIndex;
            }
        }

        public void Increase(String msg = null)
        {
            m_GCodeIndex++;
            if (msg != null)
            {
                HyTrace.WriteLineInfo("SyncInt32::Increase::%s", msg);
            }
        }

        public void SetIndexValue(Int32 value, String msg)
        {
            HyTrace.WriteLineInfo("SyncInt32::SetIndexValue[%d-->%d]by[%s]", m_GCodeIndex, value, msg);
            m_GCodeIndex = value;
        }

        internal void Release(string msg)
        {
            m_GCodeIndex = -1;
            HyTrace.WriteLineInfo("SyncInt32::Release::%s", msg);
        }
    }
}
