using System;
using System.Globalization;

namespace Ralrabex.UICore
{
    /// <summary>
    /// The texts of menus, buttons and messages by key, in the current language. The texts come
    /// from the String resource (String.resx, English, and one satellite a language); a key that
    /// the current language lacks falls back to English, and an unknown key comes back as itself.
    /// </summary>
    [Serializable]
    public class HyLanguageManager
    {
        private static HyLanguageManager m_Instance;

        private HyLanguageType m_CurrentLanguage = HyLanguageType.HY_LANGUAGE_ENGLISH;

        private HyLanguageManager()
        {
        }

        public static HyLanguageManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyLanguageManager();
            }
            return m_Instance;
        }

        public HyLanguageType DefaultLanguage
        {
            get { return HyLanguageType.HY_LANGUAGE_ENGLISH; }
        }

        public HyLanguageType CurrentLanguage
        {
            get { return m_CurrentLanguage; }
            set { m_CurrentLanguage = value; }
        }

        public string GetText(string strKey)
        {
            string strText = Properties.String.ResourceManager.GetString(strKey, GetCulture(m_CurrentLanguage));
            return strText ?? strKey;
        }

        /// <summary>
        /// HyLanguageType values are Windows locale IDs; ADDITIONAL and an ID the runtime does not
        /// know read the default texts.
        /// </summary>
        private static CultureInfo GetCulture(HyLanguageType eLanguage)
        {
            try
            {
                return eLanguage == HyLanguageType.HY_LANGUAGE_ADDITIONAL ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo((int)eLanguage);
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }
    }
}
