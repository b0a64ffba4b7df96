/*
 * A lazily created shared script engine that tracks a current state and notifies listeners.
 * ExecuteCommand sets the running state, raises StateChanged, then raises ExecuteEchoCommand while
 * echo is enabled. PauseScript and StopScript only set their state and raise StateChanged. Command
 * ids come from one static counter, so they stay unique across engine instances in the process
 * until the counter wraps.
 */
using System;
using System.Collections.Generic;


namespace Ralrabex.ThirdParty.RuntimeScripting
{
    /// <summary>
    /// 실행시 사용할수 있는 Script Engine Class. Singleton 형식.
    /// </summary>
    public class HyRuntimeScriptEngine
    {
        /// <summary>
        /// 엔진에서 명령어를 실행한 정보
        /// </summary>
        public event EventHandler<HyRuntimeScriptEngineEchoEArgs> ExecuteEchoCommand;

        /// <summary>
        /// 엔진의 상태가 변경될때 불러지는 이벤트
        /// </summary>
        public event EventHandler<HyRuntimeScriptEngineStateChangedEArgs> StateChanged;

        private static HyRuntimeScriptEngine m_Instance = null;
        /// <summary>
        /// Post-increment in AssignUniqueCommandId hands out the current value first: the first
        /// command gets 0 and the next gets 1.
        /// </summary>
        private static uint m_LastCommandId = 0;

        /// <summary>
        /// 수행할 명령어들의 Queue
        /// </summary>
        private Queue<HyRuntimeScriptCommand> m_CommandQueue = null;
        private bool m_IsCommandRunning = false;
        private bool m_EnableEchoRunningCommand = true;
        private HyRuntimeScriptEngineState m_CurrentState = HyRuntimeScriptEngineState.EngineIdle;
        private HyRuntimeScriptParser m_Parser = null;

        static HyRuntimeScriptEngine()
        {
        }

        public HyRuntimeScriptEngine()
        {
            m_Parser = new HyRuntimeScriptParser();
        }

        /// <summary>
        /// 싱글턴 구현부
        /// </summary>
        public static HyRuntimeScriptEngine GetInstance()
        {
            // The instance is created on the first call; later calls return the same instance.
            if (m_Instance == null)
            {
                m_Instance = new HyRuntimeScriptEngine();
            }
            return m_Instance;
        }

        /// <summary>
        /// 싱글턴 인스턴스 해제.
        /// </summary>
        public static void ReleaseInstance()
        {
        }

        /// <summary>
        /// Returns false for a null or empty path or for a file that does not exist, and true
        /// otherwise; the file itself is not read.
        /// </summary>
        public bool ExecuteScript(string strScriptFile)
        {
            if (string.IsNullOrEmpty(strScriptFile))
            {
                return false;
            }

            if (System.IO.File.Exists(strScriptFile) == false)
            {
                return false;
            }

            return true;
        }

        public void PauseScript()
        {
            m_CurrentState = HyRuntimeScriptEngineState.EngineScriptPaused;
            FireStateChagedEvent();
        }

        public void StopScript()
        {
            m_CurrentState = HyRuntimeScriptEngineState.EngineScriptStopped;
            FireStateChagedEvent();
        }

        public void ExecuteCommand(HyRuntimeScriptCommand command)
        {
            m_CurrentState = HyRuntimeScriptEngineState.EngineCommandRunning;
            FireStateChagedEvent();

            if (m_EnableEchoRunningCommand)
            {
                // Listeners are checked for null because raising an event with no subscribers
                // would throw.
                if (ExecuteEchoCommand != null)
                {
                    HyRuntimeScriptEngineEchoEArgs e = new HyRuntimeScriptEngineEchoEArgs(this, command);
                    ExecuteEchoCommand(this, e);
                }
            }
        }

        public void AssignUniqueCommandId(HyRuntimeScriptCommand command)
        {
            // Passing this satisfies the non-null engine check in SetId, so the id is always
            // stored.
            command.SetId(this, m_LastCommandId++);
        }

        private void FireStateChagedEvent()
        {
            // Each state change builds fresh event data holding the state at that moment.
            if (StateChanged != null)
            {
                HyRuntimeScriptEngineStateChangedEArgs state = new HyRuntimeScriptEngineStateChangedEArgs(this, m_CurrentState);
                StateChanged(this, state);
            }
        }
    }
}
