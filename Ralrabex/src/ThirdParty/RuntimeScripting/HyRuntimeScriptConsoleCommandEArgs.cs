/*
 * Event data carrying the sender and the command that ran. Both are set only through the
 * two-argument constructor and are read-only afterwards; the parameterless constructor leaves both
 * null.
 */
using System;

namespace Ralrabex.ThirdParty.RuntimeScripting
{
    /// <summary>
    /// 명령어가 실행될때 마다 불러지는 이벤트 인수
    /// </summary>
    public class HyRuntimeScriptConsoleCommandEArgs : EventArgs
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

        public HyRuntimeScriptConsoleCommandEArgs()
            : base()
        {
        }

        /// <summary>
        /// Stores the references exactly as given, with no null checks.
        /// </summary>
        public HyRuntimeScriptConsoleCommandEArgs(object sender, HyRuntimeScriptCommand command)
            : base()
        {
            m_Sender = sender;
            m_Command = command;
        }
    }
}
