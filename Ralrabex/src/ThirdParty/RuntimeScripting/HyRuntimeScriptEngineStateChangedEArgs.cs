/*
 * Event data pairing the engine that raised a state change with the state it moved to. The
 * parameterless constructor leaves the sender null and the state at its default value.
 */
using System;

namespace Ralrabex.ThirdParty.RuntimeScripting
{
    /// <summary>
    /// 엔진의 상태가 변경될때 불러지는 이벤트
    /// </summary>
    public class HyRuntimeScriptEngineStateChangedEArgs : EventArgs
    {
        private object m_Sender;
        private HyRuntimeScriptEngineState m_State;

        /// <summary>
        /// 이벤트 발생자
        /// </summary>
        public object Sender
        {
            get { return m_Sender; }
        }

        /// <summary>
        /// 현재 상태
        /// </summary>
        public HyRuntimeScriptEngineState State
        {
            get { return m_State; }
        }

        public HyRuntimeScriptEngineStateChangedEArgs()
            : base()
        {
        }

        /// <summary>
        /// The sender and state are taken as given and cannot be changed afterwards.
        /// </summary>
        public HyRuntimeScriptEngineStateChangedEArgs(object sender, HyRuntimeScriptEngineState state)
            : base()
        {
            m_Sender = sender;
            m_State = state;
        }
    }
}
