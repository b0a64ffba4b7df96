/*
 * Holds one HyGeneralOption object behind a lazily created singleton. The first GetInstance call
 * constructs it and loads the stored options, except when running in a designer, where the options
 * keep their default construction.
 */
using System.ComponentModel;

namespace Ralrabex.UICore
{
    public class HyGeneralOptionManager
    {
        /// <summary>
        /// Public and writable, so code outside GetInstance can replace or clear the shared
        /// instance.
        /// </summary>
        public static HyGeneralOptionManager m_Instance ;
        private HyGeneralOption m_GeneralOption = null;        

        public HyGeneralOption GeneralOption
        {
            get { return m_GeneralOption; }
            set { m_GeneralOption = value; }
        }

        private HyGeneralOptionManager()
        {
            m_GeneralOption = new HyGeneralOption();

            //HINT 디자인 타임 에러를 수정하기 위한 코드
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                m_GeneralOption.Load();
            }
        }

        public static HyGeneralOptionManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyGeneralOptionManager();
            }

            return m_Instance;
        }
    }
}
