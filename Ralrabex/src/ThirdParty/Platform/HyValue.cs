using System;
using System.Globalization;

using Ralrabex.ThirdParty.Json;

namespace Ralrabex.ThirdParty.Platform
{
    /// <summary>
    /// Values shared by the whole program: the number format that text in files is read with, the
    /// serial link's speed, the connection kind, the file a model was last loaded from and the DPI
    /// switch. It is [Serializable] so that the run-time data dump can keep it.
    /// </summary>
    [Serializable]
    public class HyValue
    {
        /// <summary>
        /// Numbers in model, G-code and option files use '.' whatever the user's culture.
        /// </summary>
        public static readonly NumberFormatInfo format = CultureInfo.InvariantCulture.NumberFormat;

        /// <summary>
        /// The speed of the serial link to the printer (HyPrint_Serial's default).
        /// </summary>
        public const int COMMON_COMMUNICATION_BAUDRATE = 250000;

        /// <summary>
        /// True when the printer is reached over WiFi; HyGeneralOption keeps it with its option.
        /// </summary>
        public static bool USE_WIFI_CONNECTION = false;

        /// <summary>
        /// Whether the loaded device profile has two extruders.
        /// </summary>
        public static bool bDualExtrusion
        {
            get { return HyJsonSettingManager.GetInstance().IS_DUAL_EXTRUDER; }
        }

        private static HyValue m_Instance = null;

        public static HyValue GetInstance()
        {
            if (m_Instance == null)
                m_Instance = new HyValue();
            return m_Instance;
        }

        /// <summary>
        /// Reads one key of an INI option file, as WinApi.GetIni does.
        /// </summary>
        public static string GetIni(string strPath, string strSection, string strKey)
        {
            return WinApi.GetIni(strPath, strSection, strKey);
        }

        /// <summary>
        /// The folder of the model file loaded last, with its trailing separator.
        /// </summary>
        public string LoadedFilePath = "";

        /// <summary>
        /// The file name of the model file loaded last.
        /// </summary>
        public string LoadedSafedFile = "";

        /// <summary>
        /// Whether the forms scale their layout by the window DPI.
        /// </summary>
        public bool bEnableDPIAwareInterface = false;
    }
}
