using System.Collections.Generic;

namespace Ralrabex.ThirdParty.RuntimeScripting
{
    /// <summary>
    /// 실행가능한 명령어 업데이트 정보
    /// </summary>
    public class HyRuntimeScriptCommand
    {
        /// <summary>
        /// Id only changes through SetId, which ignores calls with a null engine.
        /// </summary>
        private uint m_Id;
        private HyRuntimeCommandType m_CommandType;
        private List<object> m_Arguments;

        /// <summary>
        /// 고유 ID.
        /// </summary>
        public uint Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 명령어 종류
        /// </summary>
        public HyRuntimeCommandType CommandType
        {
            get { return m_CommandType; }
            set { m_CommandType = value; }
        }

        /// <summary>
        /// 명령어 인자
        /// </summary>
        private List<object> Arguments
        {
            get { return m_Arguments; }
            set { m_Arguments = value; }
        }

        /// <summary>
        /// ID를 설정할수 있다.
        /// </summary>
        public void SetId(HyRuntimeScriptEngine engine, uint nId)
        {
            if (engine != null)
            {
                m_Id = nId;
            }
        }
    }
}
