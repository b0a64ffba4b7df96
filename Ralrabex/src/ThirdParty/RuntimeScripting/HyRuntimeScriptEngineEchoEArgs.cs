/*
 * Event data for the engine's echo of a command it ran. The sender and command are fixed by the
 * two-argument constructor and stay null with the parameterless one.
 */
using System;

namespace Ralrabex.ThirdParty.RuntimeScripting
{
    /// <summary>
    /// 엔진에서 명령어를 실행한 정보
    /// </summary>
    public class HyRuntimeScriptEngineEchoEArgs : EventArgs
    {
        private object m_Sender;
        private HyRuntimeScriptCommand m_Command;
        
        /// <summary>
        /// 이벤트 발생자
        /// </summary>
        public object Sender
        {
            get { return m_Sender; }
        }

        /// <summary>
        /// 실행된 명령어
        /// </summary>
        public HyRuntimeScriptCommand Command
        {
            get { return m_Command; }
        }

        public HyRuntimeScriptEngineEchoEArgs()
            : base()
        {
        }

        /// <summary>
        /// The engine passes itself and the command it has just executed.
        /// </summary>
        public HyRuntimeScriptEngineEchoEArgs(object sender, HyRuntimeScriptCommand command)
            : base()
        {
            m_Sender = sender;
            m_Command = command;
        }
    }

}
