/*
 * Holds the application's option settings as typed properties stored in one ini file, plus a set
 * of static folder and file paths built once when the type is first used. HyGeneralOption owns one
 * instance each of the software, history, colour and image-converter option classes. After its
 * constructor picks a printing method, it also owns one FDM or DLP report option. Every property
 * setter stores its value and at once writes it to the ini through WinApi.SetIni, so there is no
 * separate save step. Load reads each section back: a stored value is parsed straight into the
 * backing field, while a missing one is assigned through the setter, which writes the default back
 * to the file and runs the setter's other side effects. Callers construct the object and then call
 * Load, because Load relies on the report option the constructor chose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Util;
using Ralrabex.ThirdParty.Platform;
using Debugger = System.Diagnostics.Debug;


namespace Ralrabex.UICore
{
    #region PATH, FONT, OPTION INFO...
    /// <summary>
    /// The static fields below are set up once, in the order written, when the type is first
    /// touched. Each derived path copies the string its source held at that moment. Later
    /// assignments to MY_TEST_PATH, MY_DOCUMENT_PATH or m_strDocumentMiretoRoot therefore do not
    /// move DocPath, LogPath, the Option folder or any other path built from them.
    /// </summary>
    public class HyGeneralOption
    {
        public static int m_MaxRecentFileCount = 20;

        /// <summary>
        /// Suffix for the document root; it is read only during static setup, so changing it
        /// afterwards has no effect on the paths.
        /// </summary>
        public static string MY_TEST_PATH = "";
        public static string MY_DOCUMENT_PATH = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// Root for per-user data: the Personal folder, a backslash, the BranchName entry from the
        /// version info, then MY_TEST_PATH. The version lookup runs during static setup, before any
        /// instance exists.
        /// </summary>
        public static string m_strDocumentMiretoRoot = MY_DOCUMENT_PATH + "\\" + WinUtil.GetVersionInfo("")["BranchName"] + MY_TEST_PATH;

        /// <summary>
        /// Install root, the folder of the running executable. Shipped profiles, the licence,
        /// utilities and the engine resolve under it, while writable data lives under the document
        /// root.
        /// </summary>
        private static string m_strInstallMiretoRoot = Application.StartupPath;

        /// <summary>
        /// Same string as the document root, copied at static setup.
        /// </summary>
        public static string DocPath = m_strDocumentMiretoRoot;
        /// <summary>
        /// Built with Path.Combine; m_LogFolder below reaches the same folder by concatenation.
        /// </summary>
        public static string LogPath = Path.Combine(m_strDocumentMiretoRoot, "log");
        /// <summary>
        /// Ends in a backslash so callers can append a script file name directly.
        /// </summary>
        public static string m_strCloudScriptPath = Application.StartupPath + "\\Cloud\\";
        /// <summary>
        /// The single ini file that every option class below reads and writes. Each nested class
        /// copies this path into its own sPathIni field when it is constructed.
        /// </summary>
        public static string m_strIniPath = m_strDocumentMiretoRoot + "\\Option\\hm.ini";

        /// <summary>
        /// The trailing backslash lets callers append a file name by plain concatenation.
        /// </summary>
        public static string m_DownloadFolder = m_strDocumentMiretoRoot + "\\Download\\";
        public static string m_LogFolder = m_strDocumentMiretoRoot + "\\Log";
        
        /// <summary>
        /// Option folder that holds the ini files and the history database. It ends in a backslash,
        /// so the database path and PATH_DEFAULT simply append file names.
        /// </summary>
        public static string m_ConfigurationFolder = m_strDocumentMiretoRoot + "\\Option\\";
        public static string m_DefaultDatabaseFilePath = m_ConfigurationFolder + "PrintHistory.dat";

        /// <summary>
        /// Report definition file kept beside the executable, not under the document root.
        /// </summary>
        public static string m_strReportFilePath = Application.StartupPath + "\\Report.rdl";
        public static string m_TempSliceImageFolder = m_strDocumentMiretoRoot + "\\test";

        /// <summary>
        /// Profiles exist in two trees: a writable one under the document root (DEFAULT_PATH_*) and
        /// a shipped one under the install folder (INSTALL_PATH_*). Each category below has a
        /// subfolder in one or both trees.
        /// </summary>
        public static string DEFAULT_PATH_PROFILE = Path.Combine(m_strDocumentMiretoRoot, "Profile");
        public static string INSTALL_PATH_PROFILE = Path.Combine(m_strInstallMiretoRoot, "Profile");

        public static string LICENSE_DATA_PATH = Path.Combine(m_strInstallMiretoRoot, "license.dat");

        /// <summary>
        /// Base exists only in the install tree; there is no document-side counterpart.
        /// </summary>
        public static string INSTALL_PATH_BASE = Path.Combine(INSTALL_PATH_PROFILE, "Base");

        public static string DEFAULT_PATH_DEVICE = Path.Combine(DEFAULT_PATH_PROFILE, "Device");
        public static string INSTALL_PATH_DEVICE = Path.Combine(INSTALL_PATH_PROFILE, "Device");

        public static string DEFAULT_PATH_SETTINGS = Path.Combine(DEFAULT_PATH_PROFILE, "Settings");
        public static string INSTALL_PATH_SETTINGS = Path.Combine(INSTALL_PATH_PROFILE, "Settings");

        public static string DEFAULT_PATH_FILAMENT = Path.Combine(DEFAULT_PATH_PROFILE, "Filament");
        public static string INSTALL_PATH_FILAMENT = Path.Combine(INSTALL_PATH_PROFILE, "Filament");
        public static string DEFAULT_PATH_EXTRUDER = Path.Combine(DEFAULT_PATH_PROFILE, "Extruder");
        public static string INSTALL_PATH_EXTRUDER = Path.Combine(INSTALL_PATH_PROFILE, "Extruder");
        public static string DEFAULT_PATH_ATTRIBUTE = Path.Combine(DEFAULT_PATH_PROFILE, "Attribute");
        public static string INSTALL_PATH_ATTRIBUTE = Path.Combine(INSTALL_PATH_PROFILE, "Attribute");
        /// <summary>
        /// Like Base, SpecificSettings has only an install-tree path.
        /// </summary>
        public static string INSTALL_PATH_SPECIFIC_SETTINGS = Path.Combine(INSTALL_PATH_PROFILE, "SpecificSettings");

        /// <summary>
        /// Despite the DEFAULT_ prefix, this lives under the install root, not the document root,
        /// and camera_view nests inside it.
        /// </summary>
        public static string DEFAULT_PATH_UTILITY = Path.Combine(m_strInstallMiretoRoot, "utility");
        public static string DEFAULT_PATH_CAMERA_VIEW = Path.Combine(DEFAULT_PATH_UTILITY, "camera_view");

        /// <summary>
        /// default.ini sits in the Option folder next to the main ini.
        /// </summary>
        public static string PATH_DEFAULT = m_ConfigurationFolder + "default.ini";
        /// <summary>
        /// Read from the executable's folder, so it ships with the install rather than with user
        /// data.
        /// </summary>
        public static string DEFAULT_INSTALL_OPTIONS = Application.StartupPath + "\\InstallOption.ini";

        /// <summary>
        /// Path.Combine builds the install tree's Profile\Update folder, and the JSON file name is
        /// appended with a literal backslash; the next field follows the same pattern.
        /// </summary>
        public static string UPDATE_FORCE_UPDATE_PROFILE = Path.Combine(INSTALL_PATH_PROFILE, "Update") + "\\force_update.json";
        public static string UPDATE_RECOMMEND_UPDATE_PROFILE = Path.Combine(INSTALL_PATH_PROFILE, "Update") + "\\recommend_update.def.json";

        /// <summary>
        /// Full path of the engine executable in the install root.
        /// </summary>
        public static string NECESSARY_ENGIN_FILE =  Path.Combine(m_strInstallMiretoRoot, "CubiEngine2.exe");

        #endregion

        //유저 프로파일 경로를 지정해두고 읽어서 ini정보를 세팅하도록함.
        private string m_UserProfilePath = DEFAULT_PATH_PROFILE + "User";

        /// <summary>
        /// Reading the property has a side effect: the folder is created if it is missing, so every
        /// caller gets a path that exists at that moment.
        /// </summary>
        public string UserProfilePath
        {
            get
            {
                if (!Directory.Exists(m_UserProfilePath))
                {
                    Directory.CreateDirectory(m_UserProfilePath);
                }

                return m_UserProfilePath;
            }
            // Order: store the field, persist to the Machine section, then create the folder. Load
            // reads the same PATH_USER_PROFILE key back into the field.
            set
            {
                m_UserProfilePath = value;
                // Only the ini copy is trimmed; the field keeps the value as given, though Load
                // trims it when reading it back.
                WinApi.SetIni(m_strIniPath, "Machine", "PATH_USER_PROFILE", value.ToString().Trim());

                if (!Directory.Exists(m_UserProfilePath))
                {
                    Directory.CreateDirectory(m_UserProfilePath);
                }
            }
        }

        /// <summary>
        /// Assigned in the constructor and filled by Load.
        /// </summary>
        public HySoftwareOption SoftwareOption { get; set; }

        /// <summary>
        /// General application preferences in the Software section, plus a remembered list of up to
        /// ten network devices in the Network section. Several setters also push their value into
        /// static state elsewhere (HyValue, Hy3DPrintModel, HyLanguageManager), so assigning the
        /// property is how the rest of the program learns of a change.
        /// </summary>
        public class HySoftwareOption
        {

            /// <summary>
            /// Captured from the static ini path when the instance is created. Setters write to
            /// this path, while Load reads from the path passed to it.
            /// </summary>
            private string sPathIni = m_strIniPath;
            /// <summary>
            /// These initialisers are the defaults. When a key is missing, Load passes them through
            /// the setters, which writes them to the ini.
            /// </summary>
            private string m_CloudSite = "MyMiniFactory";
            private int m_IconSize = 2;
            private bool m_ShowGrid = true;
            private bool m_UseBackface = true;            
            private bool m_bUseWiFiAutoSearch = true;
            private bool m_UseWiFiConnection = false;
            private bool m_DrawSelectedModelOutLine = true;
            private UNIT_TYPE m_GridUnit = UNIT_TYPE.CENTIMETER;
            private bool m_UseAutoUpdate = true;
            private string m_CurrentLanguage = "HY_LANGUAGE_KOREAN";

            private string m_AdditionalLanguage = "";			//사용자 추가 언어 리소스 Full PATH

            /// <summary>
            /// Default update endpoint, kept and written back when the ini has no UpdateServerURL
            /// entry.
            /// </summary>
            private string m_UpdateServerURL = "http://updates.example/UpdateInfoAll.ashx";
            private int m_nWiFiAutoSearchInterval = 10000;
            private bool m_bHighTemplatureProfileUser = false;
            /// <summary>
            /// Remembered network devices as "address;mac" strings, oldest first. Only
            /// LoadExistNetworkAddress and AddNetworkAddress fill it, and GetLocalNetworkAddress
            /// hands it out by reference.
            /// </summary>
            private List<string> m_ExistNetwork = new List<string>();

            /// <summary>
            /// Like every setter in this class, assignment updates the field and rewrites the key
            /// in the Software section immediately, even when the value has not changed.
            /// </summary>
            public int WiFiAutoSearchInterval
            {
                get { return (m_nWiFiAutoSearchInterval); }
                set
                {
                    m_nWiFiAutoSearchInterval = value;
                    WinApi.SetIni(sPathIni, "Software", "WiFiAutoSearchInterval", value.ToString().Trim());
                }
            }
            public bool UseWiFiAutoSearch
            {
                get { return (m_bUseWiFiAutoSearch); }
                set
                {
                    m_bUseWiFiAutoSearch = value;
                    WinApi.SetIni(sPathIni, "Software", "UseWiFiAutoSearch", value.ToString().Trim());
                }
            }
            /// <summary>
            /// Also mirrors the value into the static HyValue.USE_WIFI_CONNECTION (Load mirrors the
            /// stored value too: the connection button reads that flag).
            /// </summary>
            public bool UseWiFiConnection
            {
                get { return (m_UseWiFiConnection); }
                set
                {
                    m_UseWiFiConnection = value;
                    // The static flag is set before the ini write, so the connection code sees the
                    // new value even if writing the file fails afterwards.
                    HyValue.USE_WIFI_CONNECTION = value;
                    WinApi.SetIni(sPathIni, "Software", "UseWiFiConnection", value.ToString().Trim());
                }
            }
            public string UpdateServerURL
            {
                get { return m_UpdateServerURL; }
                set
                {
                    m_UpdateServerURL = value;
                    WinApi.SetIni(sPathIni, "Software", "UpdateServerURL", value.ToString().Trim());
                }
            }

            public string CloudSite
            {
                get { return m_CloudSite; }
                set
                {
                    m_CloudSite = value;
                    WinApi.SetIni(sPathIni, "Software", "CloudSite", value.ToString().Trim());
                }
            }
            public int IconSize
            {
                get { return m_IconSize; }
                set
                {
                    m_IconSize = value;
                    WinApi.SetIni(sPathIni, "Software", "IconSize", value.ToString().Trim());
                }
            }
            public bool ShowGrid
            {
                get { return m_ShowGrid; }
                set
                {
                    m_ShowGrid = value;
                    WinApi.SetIni(sPathIni, "Software", "ShowGrid", value.ToString().Trim());
                }
            }

            /// <summary>
            /// Written as the enum name via ToString. Load parses it back ignoring case, so
            /// hand-edited casing still loads.
            /// </summary>
            public UNIT_TYPE GridUnit
            {
                get { return m_GridUnit; }
                set
                {
                    m_GridUnit = value;
                    WinApi.SetIni(sPathIni, "Software", "GridUnit", value.ToString().Trim());
                }
            }
            public bool UseBackface
            {
                get { return m_UseBackface; }
                set
                {
                    m_UseBackface = value;
                    // Mirrors the value into a static on Hy3DPrintModel so that rendering code
                    // sees the setting without holding this object.
                    Hy3DPrintModel.VisibleBackFace = value;
                    WinApi.SetIni(sPathIni, "Software", "UseBackface", value.ToString().Trim());
                }

            }
            public bool DrawSelectedModelOutLine
            {
                get { return m_DrawSelectedModelOutLine; }
                set
                {
                    m_DrawSelectedModelOutLine = value;
                    // Mirrors into Hy3DPrintModel's static border flag, as UseBackface does for
                    // back faces.
                    Hy3DPrintModel.UseSelectedBorder = value;
                    WinApi.SetIni(sPathIni, "Software", "DrawSelectedModelOutLine", value.ToString().Trim());
                }
            }
            public bool UseAutoUpdate
            {
                get { return m_UseAutoUpdate; }
                set
                {
                    m_UseAutoUpdate = value;
                    WinApi.SetIni(sPathIni, "Software", "UseAutoUpdate", value.ToString().Trim());
                }
            }

            /// <summary>
            /// Parsing ignores case and throws if the name is not a HyLanguageType.
            /// </summary>
            public string CurrentLanguage
            {
                get 
                {
                    return m_CurrentLanguage; 
                }
                set
                {
                    // The language manager is updated before the field and the ini. A name that
                    // fails to parse therefore throws before either of them changes.
                    HyLanguageManager.GetInstance().CurrentLanguage = (HyLanguageType)Enum.Parse(typeof(HyLanguageType), value.ToString().Trim(), true);
                    m_CurrentLanguage = value;
                    
                    WinApi.SetIni(sPathIni, "Software", "CurrentLanguage", value.ToString().Trim());
                }
            }

            /// <summary>
            /// Rebuilds the list from the Network section: key cnt gives the count and keys 0 to
            /// cnt-1 hold the entries. A missing or non-numeric cnt parses to 0 and leaves the list
            /// empty. Call this before AddNetworkAddress, which rewrites the section from the
            /// in-memory list.
            /// </summary>
            public void LoadExistNetworkAddress()
            {
                m_ExistNetwork.Clear();

                string strCount = WinApi.GetIni(sPathIni, "Network", "cnt");
                int nCount = 0;
                int.TryParse(strCount, out nCount);
                for (int i = 0; i < nCount; i++)
                {
                    // The count variable is reused to hold each entry's text before it is
                    // appended.
                    strCount = WinApi.GetIni(sPathIni, "Network", i.ToString());
                    m_ExistNetwork.Add(strCount);
                }
            }

            /// <summary>
            /// Adds an "address;mac" entry and keeps at most ten. Example: with ten entries held, a
            /// new one removes index 0, the other nine shift down, the new key lands at index 9,
            /// keys 0 to 9 are rewritten, and cnt stays 10. An entry already present returns at
            /// once without touching its nickname; UpdateNetworkNickName handles that.
            /// </summary>
            public void AddNetworkAddress(string strAddress, string strMacAddress, string strNickName)
            {
                string strNetworkKey = string.Format("{0};{1}", strAddress, strMacAddress);

                if (m_ExistNetwork.Contains(strNetworkKey))
                    return;

                // Evicts the oldest entry before appending once the list holds ten.
                if (m_ExistNetwork.Count == 10)
                    m_ExistNetwork.RemoveAt(0);

                m_ExistNetwork.Add(strNetworkKey);

                // Rewrites every index key so the numeric positions in the ini match the list
                // after the shift.
                for (int i = 0; i < m_ExistNetwork.Count; i++)
                {
                    string strKey = m_ExistNetwork[i];
                    WinApi.SetIni(sPathIni, "Network", i.ToString(), strKey);
                }

                // The nickname is stored under the combined key itself, alongside the numeric
                // keys, and GetNickName reads it back by that key.
                WinApi.SetIni(sPathIni, "Network", strNetworkKey, strNickName);

                // cnt is written last, after all index keys, and matches the list length.
                WinApi.SetIni(sPathIni, "Network", "cnt", m_ExistNetwork.Count.ToString());
            }

            /// <summary>
            /// Changes the nickname only for a device already in the in-memory list; unknown
            /// address and MAC pairs are ignored.
            /// </summary>
            public void UpdateNetworkNickName(string strAddress, string strMacAddress, string strNickName)
            {
                string strNetworkKey = string.Format("{0};{1}", strAddress, strMacAddress);

                if (!m_ExistNetwork.Contains(strNetworkKey))
                    return;

                WinApi.SetIni(sPathIni, "Network", strNetworkKey, strNickName);
            }

            /// <summary>
            /// Hands out the internal list itself, not a copy. The caller sees later additions, and
            /// any change the caller makes alters this object's list, though not the ini until
            /// AddNetworkAddress rewrites it.
            /// </summary>
            public void GetLocalNetworkAddress(out List<string> arrAddress)
            {
                arrAddress = m_ExistNetwork;
            }

            /// <summary>
            /// strKey is expected in the "address;mac" form built by AddNetworkAddress. The result
            /// is whatever GetIni returns for that key.
            /// </summary>
            public string GetNickName(string strKey)
            {
                string strValue = string.Empty;
                strValue = WinApi.GetIni(sPathIni, "Network", strKey);

                return strValue;
            }

            /// <summary>
            /// Unlike the other properties, this one is held in memory only: the setter does not
            /// write the ini and Load does not read it.
            /// </summary>
            public string AdditionalLanguage
            {
                get
                {
                    return m_AdditionalLanguage;
                }
                set
                {
                    m_AdditionalLanguage = value;
                }
            }

            /// <summary>
            /// When the key is absent, Load leaves this at its initialiser without writing it,
            /// unlike the other properties in this class.
            /// </summary>
            public bool UseHighTemperatureProfile
            {
                get 
                { 
                    return m_bHighTemplatureProfileUser; 
                }
                set
                {
                    m_bHighTemplatureProfileUser = value;
                    Ralrabex.ThirdParty.Platform.WinApi.SetIni(sPathIni, "Software", "UseHighTemperatureProfile", value.ToString().Trim());
                }
            }

            public void SoftwareOption()
            {

            }

            /// <summary>
            /// Reads the Software section from the given path. A stored value goes straight into
            /// the field, skipping the setter's ini write and side effects. An empty value goes
            /// through the setter, which writes the current default back so the next run finds it.
            /// The parameter shadows the field sPathIni, so reads use the argument while setter
            /// writes use the field's path; HyGeneralOption.Load passes the same path for both.
            /// </summary>
            public void Load(string sPathIni)
            {
                string strValue = string.Empty;

                strValue = WinApi.GetIni(sPathIni, "Software", "CloudSite");
                // CloudSite goes through the setter in both branches, so a stored value is also
                // written back.
                if (string.IsNullOrEmpty(strValue))
                    CloudSite = m_CloudSite;
                else
                    CloudSite = strValue;

                // Like CloudSite, both branches use the setter and rewrite the key.
                strValue = WinApi.GetIni(sPathIni, "Software", "UpdateServerURL");
                if (strValue != "")
                    UpdateServerURL = strValue;
                else
                    UpdateServerURL = m_UpdateServerURL;

                strValue = WinApi.GetIni(sPathIni, "Software", "IconSize");
                // TryParse writes 0 into the field when the text is not a number, so an unreadable
                // IconSize becomes 0 rather than the default 2.
                if (strValue != "")
                    int.TryParse(strValue, out m_IconSize);
                else
                    IconSize = m_IconSize;

                strValue = WinApi.GetIni(sPathIni, "Software", "ShowGrid");
                // bool.TryParse accepts True or False in any casing. Any other text, such as
                // "yes", leaves the field false.
                if (strValue != "")
                    bool.TryParse(strValue, out m_ShowGrid);
                else
                    ShowGrid = m_ShowGrid;

                strValue = WinApi.GetIni(sPathIni, "Software", "GridUnit");
                // Case is ignored. A name that is not in UNIT_TYPE throws, and Load stops before
                // reading the remaining keys.
                if (strValue != "")
                    m_GridUnit = (UNIT_TYPE)Enum.Parse(typeof(UNIT_TYPE), strValue, true);
                else
                    GridUnit = m_GridUnit;

                strValue = WinApi.GetIni(sPathIni, "Software", "UseBackface");
                // A stored value bypasses the setter, so this method sets
                // Hy3DPrintModel.VisibleBackFace only in the default branch.
                if (strValue != "")
                    bool.TryParse(strValue, out m_UseBackface);
                else
                    UseBackface = m_UseBackface;

                strValue = WinApi.GetIni(sPathIni, "Software", "UseWiFiConnection");
                if (strValue != "")
                    bool.TryParse(strValue, out m_UseWiFiConnection);
                else
                    UseWiFiConnection = m_UseWiFiConnection;
                HyValue.USE_WIFI_CONNECTION = m_UseWiFiConnection;

                strValue = WinApi.GetIni(sPathIni, "Software", "DrawSelectedModelOutLine");
                // As with UseBackface, Hy3DPrintModel.UseSelectedBorder is set here only when the
                // key is missing.
                if (strValue != "")
                    bool.TryParse(strValue, out m_DrawSelectedModelOutLine);
                else
                    DrawSelectedModelOutLine = m_DrawSelectedModelOutLine;

                strValue = WinApi.GetIni(sPathIni, "Software", "UseAutoUpdate");
                if (strValue != "")
                    bool.TryParse(strValue, out m_UseAutoUpdate);
                else
                    UseAutoUpdate = m_UseAutoUpdate;

                // Both branches set the language manager. A stored name that is not a
                // HyLanguageType throws from Enum.Parse.
                strValue = WinApi.GetIni(sPathIni, "Software", "CurrentLanguage");
                if (strValue != "")
                {
                    // The field is assigned before parsing here, the reverse of the setter. If the
                    // name fails to parse, m_CurrentLanguage still holds the stored text when the
                    // exception leaves Load.
                    m_CurrentLanguage = strValue;
                    HyLanguageManager.GetInstance().CurrentLanguage = (HyLanguageType)Enum.Parse(typeof(HyLanguageType), strValue, true);
                }
                else
                {
                    // The setter stores the default language's name; the next line sets the
                    // manager again with the enum value.
                    CurrentLanguage = HyLanguageManager.GetInstance().DefaultLanguage.ToString();
                    HyLanguageManager.GetInstance().CurrentLanguage = HyLanguageManager.GetInstance().DefaultLanguage;
                }

                //User HighTemplateProfile 
                strValue = WinApi.GetIni(sPathIni, "Software", "UseHighTemperatureProfile");
                // Only a present key is parsed; a missing one keeps the initialiser and writes
                // nothing.
                if (strValue != "")
                {
                    bool.TryParse(strValue,out m_bHighTemplatureProfileUser); 
                }
            }

            /// <summary>
            /// Builds the display string from the executing assembly's version: " v", Major, a dot,
            /// then Minor immediately followed by Build. Revision is not used, and the product
            /// label is fixed text.
            /// </summary>
            public string GetVersion()
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                string strVersionNumber = " v" + version.Major.ToString() + "." + version.Minor.ToString() + version.Build.ToString();

                return string.Format("Ralrabex4 Alpha1 {0}", strVersionNumber);
            }

            /// <summary>
            /// Returns a constant, independent of the assembly version that GetVersion reads.
            /// </summary>
            public string GetGitTag()
            {
                return "V4.0-Alpha1";
            }
        }



        /// <summary>
        /// Assigned in the constructor and filled by Load.
        /// </summary>
        public HyHistoryOption HistoryOption { get; set; }

        /// <summary>
        /// Print-history limits. The DataBaseLimitType, LimitReachedBehavior and RemainCount setters
        /// also push the value into HyDatabaseManager, and Load pushes the stored values too.
        /// </summary>
        public class HyHistoryOption
        {
            /// <summary>
            /// Same pattern as the software options: setters write here, and Load reads from its
            /// argument.
            /// </summary>
            private string sPathIni = m_strIniPath;

            private DatabaseLimitationType m_DataBaseLimitType = DatabaseLimitationType.ItemCount;
            public DatabaseLimitationType DataBaseLimitType
            {
                get
                {
                    return m_DataBaseLimitType;
                }
                set
                {
                    m_DataBaseLimitType = value;
                    HyDatabaseManager.GetInstance().DatabaseSaveLimitationType = value;
                    WinApi.SetIni(sPathIni, "History", "DataBaseLimitType", value.ToString().Trim());
                }
            }
            private LimitCountReachedBehavior m_LimitReachedBehavior = LimitCountReachedBehavior.Overwrite;
            public LimitCountReachedBehavior LimitReachedBehavior
            {
                get { return m_LimitReachedBehavior; }
                set
                {
                    m_LimitReachedBehavior = value;
                    HyDatabaseManager.GetInstance().RemainCountReachedBehavior = value;
                    WinApi.SetIni(sPathIni, "History", "LimitReachedBehavior", value.ToString().Trim());
                }
            }

            private bool m_UseHistory = true;
            public bool UseHistory
            {
                get { return m_UseHistory; }
                set
                {
                    m_UseHistory = value;
                    WinApi.SetIni(sPathIni, "History", "UseHistory", value.ToString().Trim());
                }
            }
            /// <summary>
            /// Stored and persisted only; nothing here forwards it to the database manager.
            /// </summary>
            private int m_ViewCount = 5;
            public int ViewCount
            {
                get { return m_ViewCount; }
                set
                {
                    m_ViewCount = value;
                    WinApi.SetIni(sPathIni, "History", "ViewCount", value.ToString().Trim());
                }
            }
            private int m_RemainCount = 100;
            public int RemainCount
            {
                get { return m_RemainCount; }
                set
                {
                    m_RemainCount = value;
                    HyDatabaseManager.GetInstance().RemainItemCount = value;
                    WinApi.SetIni(sPathIni, "History", "RemainCount", value.ToString().Trim());
                }
            }

            public void HistoryOption()
            {

            }

            /// <summary>
            /// Values are trimmed before the emptiness test and before parsing, so whitespace-only
            /// keys count as missing. After RemainCount, DataBaseLimitType and LimitReachedBehavior
            /// are read, the database manager is set again from the field, because the stored-value
            /// branch writes only the field.
            /// </summary>
            public void Load(string sPathIni)
            {

                string strValue = WinApi.GetIni(sPathIni, "History", "UseHistory");
                if (strValue.Trim() != "")
                    bool.TryParse(strValue.Trim(), out m_UseHistory);
                else
                    UseHistory = m_UseHistory;

                strValue = WinApi.GetIni(sPathIni, "History", "RemainCount");
                // A non-numeric count parses to 0, and the next line pushes that 0 to the database
                // manager.
                if (strValue.Trim() != "")
                    int.TryParse(strValue.Trim(), out m_RemainCount);
                else
                    RemainCount = m_RemainCount;
                HyDatabaseManager.GetInstance().RemainItemCount = m_RemainCount;

                strValue = WinApi.GetIni(sPathIni, "History", "ViewCount");
                if (strValue.Trim() != "")
                    int.TryParse(strValue.Trim(), out m_ViewCount);
                else
                    ViewCount = m_ViewCount;


                strValue = WinApi.GetIni(sPathIni, "History", "DataBaseLimitType");
                // Case is ignored when parsing. An unknown name throws and skips
                // LimitReachedBehavior.
                if (strValue.Trim() != "")
                    m_DataBaseLimitType = (DatabaseLimitationType)Enum.Parse(typeof(DatabaseLimitationType), strValue.Trim(), true);
                else
                    DataBaseLimitType = m_DataBaseLimitType;
                HyDatabaseManager.GetInstance().DatabaseSaveLimitationType = m_DataBaseLimitType;

                strValue = WinApi.GetIni(sPathIni, "History", "LimitReachedBehavior");
                if (strValue.Trim() != "")
                    m_LimitReachedBehavior = (LimitCountReachedBehavior)Enum.Parse(typeof(LimitCountReachedBehavior), strValue.Trim(), true);
                else
                    LimitReachedBehavior = m_LimitReachedBehavior;
                HyDatabaseManager.GetInstance().RemainCountReachedBehavior = m_LimitReachedBehavior;
            }
        }



        /// <summary>
        /// Assigned in the constructor and filled by Load.
        /// </summary>
        public HyColorOption ColorOption { get; set; }

        /// <summary>
        /// Display colours for meshes and lighting. Each is kept as a packed ARGB int and exposed
        /// as System.Drawing.Color. Setters write the int form in decimal under the Color section,
        /// and Load reads those ints back.
        /// </summary>
        public class HyColorOption
        {
            private string sPathIni = m_strIniPath;

            /// <summary>
            /// Negative type codes understood by GetColorFromTable; they select a colour rather
            /// than index a table.
            /// </summary>
            public const int MESHCOLOR_FRONTBACK = -1;

            public const int MESHCOLOR_ERRORFACE = -2;
            public const int MESHCOLOR_ERROREDGE = -3;

            public const int MESHCOLOR_OUTSIDE = -4;
            public const int MESHCOLOR_EDGE_LOOP = -5;
            public const int MESHCOLOR_CUT_EDGE = -6;
            public const int MESHCOLOR_NORMAL = -7;
            public const int MESHCOLOR_EDGE = -8;
            public const int MESHCOLOR_BACK = -9;

            public const int MESHCOLOR_FRONTBACK_HIGHLIGHT = -10;

            /// <summary>
            /// Stored ints are Color.ToArgb values, which are negative for opaque colours because
            /// alpha 255 sets the top bit. For example, (255, 0, 128, 0) is 0xFF008000, written to
            /// the ini as -16744448.
            /// </summary>
            private int m_Color_SelectedFace = System.Drawing.Color.FromArgb(255, 0, 128, 0).ToArgb();
            private int m_Color_Face = System.Drawing.Color.FromArgb(255, 34, 139, 34).ToArgb();

            private int m_Color_ErrorFace = System.Drawing.Color.FromArgb(255, 255, 0, 0).ToArgb();

            private int m_Color_Outside = System.Drawing.Color.FromArgb(255, 253, 236, 32).ToArgb();
            private int m_Color_Bottom = System.Drawing.Color.FromArgb(255, 255, 15, 15).ToArgb();

            private int m_Light_Ambient = System.Drawing.Color.FromArgb(255, 0, 0, 0).ToArgb();
            private int m_Light_Diffuse = System.Drawing.Color.FromArgb(255, 128, 128, 128).ToArgb();
            private int m_Light_Specular = System.Drawing.Color.FromArgb(255, 192, 192, 192).ToArgb();

            private int m_Material_Ambient = System.Drawing.Color.FromArgb(255, 0, 0, 0).ToArgb();
            private int m_Material_Diffuse = System.Drawing.Color.FromArgb(255, 128, 128, 128).ToArgb();
            private int m_Material_Specular = System.Drawing.Color.FromArgb(255, 192, 192, 192).ToArgb();

            private int m_Color_BackFace = System.Drawing.Color.FromArgb(255, 170, 0, 120).ToArgb();

            public System.Drawing.Color Color_SelectedFace
            {
                // Each getter rebuilds a Color from the packed int, so callers get a new value
                // each time and cannot change the stored colour through it.
                get { return System.Drawing.Color.FromArgb(m_Color_SelectedFace); }
                set
                {
                    m_Color_SelectedFace = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Color_SelectedFace", m_Color_SelectedFace.ToString().Trim());
                }
            }

            public System.Drawing.Color Color_Face
            {
                get { return System.Drawing.Color.FromArgb(m_Color_Face); }
                set
                {
                    m_Color_Face = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Color_Face", m_Color_Face.ToString().Trim());
                }
            }
            public System.Drawing.Color Color_ErrorFace
            {
                get { return System.Drawing.Color.FromArgb(m_Color_ErrorFace); }
                set
                {
                    m_Color_ErrorFace = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Color_ErrorFace", m_Color_ErrorFace.ToString().Trim());
                }
            }
            public System.Drawing.Color Color_Outside
            {
                get { return System.Drawing.Color.FromArgb(m_Color_Outside); }
                set
                {
                    m_Color_Outside = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Color_Outside", m_Color_Outside.ToString().Trim());
                }
            }
            public System.Drawing.Color Color_Bottom
            {
                get { return System.Drawing.Color.FromArgb(m_Color_Bottom); }
                set
                {
                    m_Color_Bottom = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Color_Bottom", m_Color_Bottom.ToString().Trim());
                }
            }

            public System.Drawing.Color Light_Ambient
            {
                get { return System.Drawing.Color.FromArgb(m_Light_Ambient); }
                set
                {
                    m_Light_Ambient = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Light_Ambient", m_Light_Ambient.ToString().Trim());
                }
            }
            public System.Drawing.Color Light_Diffuse
            {
                get { return System.Drawing.Color.FromArgb(m_Light_Diffuse); }
                set
                {
                    m_Light_Diffuse = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Light_Diffuse", m_Light_Diffuse.ToString().Trim());
                }
            }
            public System.Drawing.Color Light_Specular
            {
                get { return System.Drawing.Color.FromArgb(m_Light_Specular); }
                set
                {
                    m_Light_Specular = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Light_Specular", m_Light_Specular.ToString().Trim());
                }
            }

            public System.Drawing.Color Material_Ambient
            {
                get { return System.Drawing.Color.FromArgb(m_Material_Ambient); }
                set
                {
                    m_Material_Ambient = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Material_Ambient", m_Material_Ambient.ToString().Trim());
                }
            }
            public System.Drawing.Color Material_Diffuse
            {
                get { return System.Drawing.Color.FromArgb(m_Material_Diffuse); }
                set
                {
                    m_Material_Diffuse = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Material_Diffuse", m_Material_Diffuse.ToString().Trim());
                }
            }
            public System.Drawing.Color Material_Specular
            {
                get { return System.Drawing.Color.FromArgb(m_Material_Specular); }
                set
                {
                    m_Material_Specular = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Material_Specular", m_Material_Specular.ToString().Trim());
                }
            }

            public System.Drawing.Color Color_BackFace
            {
                get { return System.Drawing.Color.FromArgb(m_Color_BackFace); }
                set
                {
                    m_Color_BackFace = value.ToArgb();
                    WinApi.SetIni(sPathIni, "Color", "Color_BackFace", m_Color_BackFace.ToString().Trim());
                    // Also pushes the colour into Hy3DMesh's static back-face colour, after the
                    // ini write. Load reaches this only when the key is missing.
                    Hy3DMesh.BackFaceColor = new Hy3DColor(value);
                }
            }

            public void ColorOption()
            {

            }

            /// <summary>
            /// int.TryParse sets value1 to 0 on failure, so each key is judged on its own even
            /// though the variable is reused. Zero means missing or unreadable, and the setter then
            /// writes the default back. A stored 0 (transparent black) is therefore never kept; it
            /// is replaced by the default.
            /// </summary>
            public void Load(string sPathIni)
            {

                string value = WinApi.GetIni(sPathIni, "Color", "Color_SelectedFace");
                int value1 = 0;
                int.TryParse(value, out value1);
                if (value1 != 0)
                    m_Color_SelectedFace = value1;
                else
                    Color_SelectedFace = System.Drawing.Color.FromArgb(m_Color_SelectedFace);

                int.TryParse(WinApi.GetIni(sPathIni, "Color", "Color_Face"), out value1);
                if (value1 != 0)
                    m_Color_Face = value1;
                else
                    Color_Face = System.Drawing.Color.FromArgb(m_Color_Face);

                int.TryParse(HyValue.GetIni(sPathIni, "Color", "Color_ErrorFace"), out value1);
                if (value1 != 0)
                    m_Color_ErrorFace = value1;
                else
                    Color_ErrorFace = System.Drawing.Color.FromArgb(m_Color_ErrorFace);

                int.TryParse(WinApi.GetIni(sPathIni, "Color", "Color_Outside"), out value1);
                if (value1 != 0)
                    m_Color_Outside = value1;
                else
                    Color_Outside = System.Drawing.Color.FromArgb(m_Color_Outside);

                int.TryParse(WinApi.GetIni(sPathIni, "Color", "Color_Bottom"), out value1);
                if (value1 != 0)
                    m_Color_Bottom = value1;
                else
                    Color_Bottom = System.Drawing.Color.FromArgb(m_Color_Bottom);

                int.TryParse(WinApi.GetIni(sPathIni, "Color", "Light_Ambient"), out value1);
                if (value1 != 0)
                    m_Light_Ambient = value1;
                else
                    Light_Ambient = System.Drawing.Color.FromArgb(m_Light_Ambient);

                int.TryParse(WinApi.GetIni(sPathIni, "Color", "Light_Diffuse"), out value1);
                if (value1 != 0)
                    m_Light_Diffuse = value1;
                else
                    Light_Diffuse = System.Drawing.Color.FromArgb(m_Light_Diffuse);

                int.TryParse(WinApi.GetIni(sPathIni, "Color", "Light_Specular"), out value1);
                if (value1 != 0)
                    m_Light_Specular = value1;
                else
                    Light_Specular = System.Drawing.Color.FromArgb(m_Light_Specular);

                int.TryParse(WinApi.GetIni(sPathIni, "Color", "Material_Ambient"), out value1);
                if (value1 != 0)
                    m_Material_Ambient = value1;
                else
                    Material_Ambient = System.Drawing.Color.FromArgb(m_Material_Ambient);

                int.TryParse(WinApi.GetIni(sPathIni, "Color", "Material_Diffuse"), out value1);
                if (value1 != 0)
                    m_Material_Diffuse = value1;
                else
                    Material_Diffuse = System.Drawing.Color.FromArgb(m_Material_Diffuse);

                int.TryParse(WinApi.GetIni(sPathIni, "Color", "Material_Specular"), out value1);
                if (value1 != 0)
                    m_Material_Specular = value1;
                else
                    Material_Specular = System.Drawing.Color.FromArgb(m_Material_Specular);

                int.TryParse(WinApi.GetIni(sPathIni, "Color", "Color_BackFace"), out value1);
                if (value1 != 0)
                    m_Color_BackFace = value1;
                else
                    Color_BackFace = System.Drawing.Color.FromArgb(m_Color_BackFace);
            }

            /// <summary>
            /// Maps a MESHCOLOR_* code to a colour. The front/back and normal codes use the
            /// configurable Color_Face. The outside and error-face codes share Color_Outside. Back,
            /// error-edge, edge-loop, cut-edge and edge codes are fixed red.
            /// </summary>
            public System.Drawing.Color GetColorFromTable(int type, bool selected)
            {
                switch (type)
                {
                    case MESHCOLOR_FRONTBACK:
                        return Color_Face;
                    case MESHCOLOR_FRONTBACK_HIGHLIGHT:
                        // Brightens the face colour by 40 per channel, capped at 255, and keeps
                        // alpha. With the default face (34, 139, 34) the result is (74, 179, 74);
                        // a channel of 230 would become 255.
                        System.Drawing.Color origColor = Color_Face;
                        int temp = 40;

                        System.Drawing.Color highColor = System.Drawing.Color.FromArgb(origColor.A, (origColor.R + temp > 255) ? 255 : origColor.R + temp,
                                                                      (origColor.G + temp > 255) ? 255 : origColor.G + temp,
                                                                      (origColor.B + temp > 255) ? 255 : origColor.B + temp);
                        return highColor;

                    case MESHCOLOR_OUTSIDE:
                    case MESHCOLOR_ERRORFACE:
                        return Color_Outside;
                    case MESHCOLOR_BACK:
                        return System.Drawing.Color.Red;
                    case MESHCOLOR_ERROREDGE:
                        return System.Drawing.Color.Red;
                    case MESHCOLOR_EDGE_LOOP:
                        return System.Drawing.Color.Red;
                    case MESHCOLOR_CUT_EDGE:
                        return System.Drawing.Color.Red;
                    case MESHCOLOR_NORMAL:
                        return Color_Face;
                    case MESHCOLOR_EDGE:
                        return System.Drawing.Color.Red;
                }
                // Any code not listed above, including a non-negative one, falls back to Wheat.
                return System.Drawing.Color.Wheat;
            }
        }

        /// <summary>
        /// Assigned in the constructor and filled by Load.
        /// </summary>
        public HyImageConverterOption ImageConverterOption { get; set; }

        /// <summary>
        /// Image-converter settings in the ImageConverter section, following the same
        /// store-then-write pattern as the other option classes.
        /// </summary>
        public class HyImageConverterOption
        {
            private string sPathIni = m_strIniPath;
            private bool m_InvertOutput = false;
            private bool m_UseThreshold = false;

            public bool UseThreshold
            {
                get { return m_UseThreshold; }
                set
                {
                    m_UseThreshold = value;
                    WinApi.SetIni(sPathIni, "ImageConverter", "UseThreshold", value.ToString().Trim());
                }
            }

            private int m_Threshold = 79;
            public int Threshold
            {
                get { return m_Threshold; }
                set
                {
                    m_Threshold = value;
                    WinApi.SetIni(sPathIni, "ImageConverter", "Threshold", value.ToString().Trim());
                }
            }
            /// <summary>
            /// Floats are written with ToString and read with float.TryParse, both using the
            /// current culture. The ini text therefore follows the machine's decimal separator, for
            /// example 1,7 under a comma-decimal culture.
            /// </summary>
            private float m_TotalHeight = 1.7f;
            public float TotalHeight
            {
                get { return m_TotalHeight; }
                set
                {
                    m_TotalHeight = value;
                    WinApi.SetIni(sPathIni, "ImageConverter", "TotalHeight", value.ToString().Trim());
                }
            }
            private float m_BaseHeight = 0.5f;
            public float BaseHeight
            {
                get { return m_BaseHeight; }
                set
                {
                    m_BaseHeight = value;
                    WinApi.SetIni(sPathIni, "ImageConverter", "BaseHeight", value.ToString().Trim());
                }
            }
            private bool m_ComputeAlpha = true;
            public bool ComputeAlpha
            {
                get { return m_ComputeAlpha; }
                set
                {
                    m_ComputeAlpha = value;
                    WinApi.SetIni(sPathIni, "ImageConverter", "ComputeAlpha", value.ToString().Trim());
                }
            }

            public bool InvertOutput
            {
                get { return m_InvertOutput;  }
                set
                {
                    m_InvertOutput = value;
                    WinApi.SetIni(sPathIni, "ImageConverter", "InvertOutput", value.ToString().Trim());
                }
            }

            public void ImageConverterOption()
            {

            }

            /// <summary>
            /// A stored value is parsed into the field; a missing one is rewritten through the
            /// setter. Unreadable text becomes 0 or false. For example, Threshold "abc" loads as 0,
            /// not 79.
            /// </summary>
            public void Load(string sPathIni)
            {

                string value = WinApi.GetIni(sPathIni, "ImageConverter", "Threshold");
                if (value != "")
                    int.TryParse(value, out m_Threshold);
                else
                    Threshold = m_Threshold;


                value = WinApi.GetIni(sPathIni, "ImageConverter", "UseThreshold");
                if (value != "")
                    bool.TryParse(value, out m_UseThreshold);
                else
                    UseThreshold = m_UseThreshold;

                value = WinApi.GetIni(sPathIni, "ImageConverter", "TotalHeight");
                // Text written under a different decimal-separator culture parses as 0 here.
                if (value != "")
                    float.TryParse(value, out m_TotalHeight);
                else
                    TotalHeight = m_TotalHeight;

                value = WinApi.GetIni(sPathIni, "ImageConverter", "BaseHeight");
                if (value != "")
                    float.TryParse(value, out m_BaseHeight);
                else
                    BaseHeight = m_BaseHeight;

                value = WinApi.GetIni(sPathIni, "ImageConverter", "ComputeAlpha");
                if (value != "")
                    bool.TryParse(value, out m_ComputeAlpha);
                else
                    ComputeAlpha = m_ComputeAlpha;

                value = WinApi.GetIni(sPathIni, "ImageConverter", "InvertOutput");
                if (value != "")
                    bool.TryParse(value, out m_InvertOutput);
                else
                    InvertOutput = m_InvertOutput;
            }
        }

        /// <summary>
        /// Creates the four option objects, then picks a device to decide which report option to
        /// build. A non-empty SelectedDevice entry in the PrintSetting section overrides the
        /// branch-based default. Construction does not load any option values; call Load
        /// afterwards.
        /// </summary>
        public HyGeneralOption()
        {
            SoftwareOption = new HySoftwareOption();
            HistoryOption = new HyHistoryOption();
            ColorOption = new HyColorOption();
            ImageConverterOption = new HyImageConverterOption();

            // Read directly from the ini before any Load, because the report type has to exist
            // before Load runs.
            string strPrintSettingTypeIni = WinApi.GetIni(m_strIniPath, "PrintSetting", "SelectedDevice");
            HyDeviceName enumDevicMethodType = HyDeviceName.HY_DEVICE_3DP_310F;

            string str = WinUtil.GetVersionInfo("")["BranchName"];
            // An empty branch name falls back to the 110DS device. A non-empty name that does not
            // parse as HySubBranchType keeps the 310F device set above, and so does any parsed
            // branch other than RalrabexLP.
            if (str != string.Empty)
            {
                WinUtil.HySubBranchType hySubBranchType = WinUtil.HySubBranchType.Empty;
                if (Enum.TryParse(str, out hySubBranchType))
                {
                    if (hySubBranchType == WinUtil.HySubBranchType.RalrabexLP)
                    {
                        enumDevicMethodType = HyDeviceName.HY_DEVICE_3DP_110DS;
                    }
                    else
                    {
                        enumDevicMethodType = HyDeviceName.HY_DEVICE_3DP_310F;
                    }
                }
            }
            else
            {
                enumDevicMethodType = HyDeviceName.HY_DEVICE_3DP_110DS;
            }

            // The ini value wins over the branch choice whenever it is not empty.
            if (strPrintSettingTypeIni != "")
            {
                // StringEnum maps the stored text back to a HyDeviceName.
                enumDevicMethodType = StringEnum.GetEnumByStringValue(strPrintSettingTypeIni);
            }

            // The device's printing method alone decides between the FDM and DLP report options.
            HyPrintingMethod printingMethod = enumDevicMethodType.GetPrintingMethod();

            InitReportOption(printingMethod);
        }

        /// <summary>
        /// Keeps only the last path segment of the URL and places it directly in the Personal
        /// folder, not in the Download folder. For example, ".../files/setup.exe" becomes setup.exe
        /// under the Personal folder.
        /// </summary>
        public static string GetUpdateFileDownloadedPath(string strURL)
        {
            return Path.Combine(MY_DOCUMENT_PATH, Path.GetFileName(strURL));
        }

        /// <summary>
        /// Set by InitReportOption to the FDM or DLP subclass; Load calls its Load through this
        /// base type.
        /// </summary>
        public HyReportOptionBase ReportOption { get; set; }

        #region ReportOption

        /// <summary>
        /// Report settings shared by both printing methods, stored in the ReportSetting section.
        /// sPathIni and the backing fields are protected so the derived Load methods can parse
        /// straight into them. Both subclasses use the same section, so the shared keys keep their
        /// values across a switch between FDM and DLP.
        /// </summary>
        public abstract class HyReportOptionBase
        {
            protected string sPathIni = m_strIniPath;

            #region Member Variables

            protected bool m_bDisplayDetailedInformationSetting = true;
            protected bool m_bDisplaySoftwareOption = true;
            protected string m_strComment = string.Empty;

            #endregion

            #region Properties
            /// <summary>
            /// Each subclass reads the shared keys as well as its own, since the base class has no
            /// Load body.
            /// </summary>
            public abstract void Load(string strFileName);

            public bool DisplayDetailedInformationSetting
            {
                get { return m_bDisplayDetailedInformationSetting; }
                set
                {
                    m_bDisplayDetailedInformationSetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayDetailedInformationSetting", value.ToString().Trim());
                }
            }

            public string Comment
            {
                get { return m_strComment; }
                set
                {
                    m_strComment = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "Comment", value.ToString().Trim());
                }
            }

            public bool DisplaySoftwareOption
            {
                get { return m_bDisplaySoftwareOption; }
                set
                {
                    m_bDisplaySoftwareOption = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplaySoftwareOption", value.ToString().Trim());
                }
            }
            #endregion
        }

        /// <summary>
        /// Adds FDM-specific display toggles to the shared ones; all of them default to true.
        /// </summary>
        public class HyReportOption_FDM : HyReportOptionBase
        {
            private bool m_bDisplayFilamentSetting = true;
            private bool m_bDisplayTemperatureSetting = true;
            private bool m_bDisplayQualitySetting = true;
            private bool m_bDisplayBaseStructureSetting = true;
            private bool m_bDisplaySupportSetting = true;
            private bool m_bDisplayInfillSetting = true;
            private bool m_bDisplayRetractionSetting = true;
            private bool m_bDisplaySpeedSetting = true;
            private bool m_bDisplayFixModelSetting = true;
            private bool m_bDisplayCoolSetting = true;

            #region Properties

            public bool DisplayFilamentSetting
            {
                get { return m_bDisplayFilamentSetting; }
                set
                {
                    m_bDisplayFilamentSetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayFilamentSetting", value.ToString().Trim());
                }
            }

            public bool DisplayTemperatureSetting
            {
                get { return m_bDisplayTemperatureSetting; }
                set
                {
                    m_bDisplayTemperatureSetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayTemperatureSetting", value.ToString().Trim());
                }
            }

            public bool DisplayQualitySetting
            {
                get { return m_bDisplayQualitySetting; }
                set
                {
                    m_bDisplayQualitySetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayQualitySetting", value.ToString().Trim());
                }
            }

            public bool DisplayBaseStructureSetting
            {
                get { return m_bDisplayBaseStructureSetting; }
                set
                {
                    m_bDisplayBaseStructureSetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayBaseStructureSetting", value.ToString().Trim());
                }
            }

            public bool DisplaySupportSetting
            {
                get { return m_bDisplaySupportSetting; }
                set
                {
                    m_bDisplaySupportSetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplaySupportSetting", value.ToString().Trim());
                }
            }
            
            public bool DisplayInfillSetting
            {
                get { return m_bDisplayInfillSetting; }
                set
                {
                    m_bDisplayInfillSetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayInfillSetting", value.ToString().Trim());
                }
            }

            public bool DisplayRetractionSetting
            {
                get { return m_bDisplayRetractionSetting; }
                set
                {
                    m_bDisplayRetractionSetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayRetractionSetting", value.ToString().Trim());
                }
            }

            public bool DisplaySpeedSetting
            {
                get { return m_bDisplaySpeedSetting; }
                set
                {
                    m_bDisplaySpeedSetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplaySpeedSetting", value.ToString().Trim());
                }
            }

            public bool DisplayFixModelSetting
            {
                get { return m_bDisplayFixModelSetting; }
                set
                {
                    m_bDisplayFixModelSetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayFixModelSetting", value.ToString().Trim());
                }
            }

            public bool DisplayCoolSetting
            {
                get { return m_bDisplayCoolSetting; }
                set
                {
                    m_bDisplayCoolSetting = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayCoolSetting", value.ToString().Trim());
                }
            }
            
            #endregion

            /// <summary>
            /// Each value is trimmed first. A missing or blank key is set to true through the
            /// setter, which writes it back. Stored text goes through bool.TryParse, so anything
            /// other than True or False becomes false.
            /// </summary>
            public override void Load(string strFileName)
            {
                string strValue = string.Empty;

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayDetailedInformationSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayDetailedInformationSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplayDetailedInformationSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayFilamentSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayFilamentSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplayFilamentSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayTemperatureSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayTemperatureSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplayTemperatureSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayQualitySetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayQualitySetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplayQualitySetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayBaseStructureSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayBaseStructureSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplayBaseStructureSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplaySupportSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplaySupportSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplaySupportSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayInfillSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayInfillSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplayInfillSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayRetractionSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayRetractionSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplayRetractionSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplaySpeedSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplaySpeedSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplaySpeedSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayFixModelSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayFixModelSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplayFixModelSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayCoolSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayCoolSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplayCoolSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplaySoftwareOption").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplaySoftwareOption = true;
                else
                    bool.TryParse(strValue, out m_bDisplaySoftwareOption);

                // An empty comment is written back as an empty string; otherwise the trimmed text
                // is kept in the field only.
                strValue = WinApi.GetIni(strFileName, "ReportSetting", "Comment").Trim();
                if (string.IsNullOrEmpty(strValue))
                    Comment = "";
                else
                    m_strComment = strValue.Trim();
            }
        }

        /// <summary>
        /// Adds DLP-specific display toggles to the shared ones; all of them default to true.
        /// </summary>
        public class HyReportOption_DLP : HyReportOptionBase
        {
            private bool m_bDisplayDeviceOption = true;
            private bool m_bDisplayMaterialOption = true;
            private bool m_bDisplayPrintOption = true;
            private bool m_bDisplaySpeedOption = true;
            private bool m_bDisplayTemperatureOption = true;

            #region Properties

            public bool DisplayDeviceOption
            {
                get { return m_bDisplayDeviceOption; }
                set
                {
                    m_bDisplayDeviceOption = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayDeviceOption", value.ToString().Trim());
                }
            }

            public bool DisplayMaterialOption
            {
                get { return m_bDisplayMaterialOption; }
                set
                {
                    m_bDisplayMaterialOption = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayMaterialOption", value.ToString().Trim());
                }
            }

            public bool DisplayPrintOption
            {
                get { return m_bDisplayPrintOption; }
                set
                {
                    m_bDisplayPrintOption = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayPrintOption", value.ToString().Trim());
                }
            }

            public bool DisplaySpeedOption
            {
                get { return m_bDisplaySpeedOption; }
                set
                {
                    m_bDisplaySpeedOption = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplaySpeedOption", value.ToString().Trim());
                }
            }

            public bool DisplayTemperatureOption
            {
                get { return m_bDisplayTemperatureOption; }
                set
                {
                    m_bDisplayTemperatureOption = value;
                    WinApi.SetIni(sPathIni, "ReportSetting", "DisplayTemperatureOption", value.ToString().Trim());
                }
            }
            #endregion

            /// <summary>
            /// Same rules as the FDM Load, applied to the DLP keys plus the shared ones.
            /// </summary>
            public override void Load(string strFileName)
            {
                string strValue = string.Empty;

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayDetailedInformationSetting").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayDetailedInformationSetting = true;
                else
                    bool.TryParse(strValue, out m_bDisplayDetailedInformationSetting);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayDeviceOption").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayDeviceOption = true;
                else
                    bool.TryParse(strValue, out m_bDisplayDeviceOption);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayMaterialOption").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayMaterialOption = true;
                else
                    bool.TryParse(strValue, out m_bDisplayMaterialOption);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayPrintOption").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayPrintOption = true;
                else
                    bool.TryParse(strValue, out m_bDisplayPrintOption);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplaySpeedOption").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplaySpeedOption = true;
                else
                    bool.TryParse(strValue, out m_bDisplaySpeedOption);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayTemperatureOption").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplayTemperatureOption = true;
                else
                    bool.TryParse(strValue, out m_bDisplayTemperatureOption);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplaySoftwareOption").Trim();
                if (string.IsNullOrEmpty(strValue))
                    DisplaySoftwareOption = true;
                else
                    bool.TryParse(strValue, out m_bDisplaySoftwareOption);

                strValue = WinApi.GetIni(strFileName, "ReportSetting", "Comment").Trim();
                if (string.IsNullOrEmpty(strValue))
                    Comment = "";
                else
                    m_strComment = strValue.Trim();
            }
        }


        /// <summary>
        /// Only FDM and DLP produce a report option; any other method leaves ReportOption
        /// unchanged. Calling it again replaces the current object with a fresh one holding
        /// defaults, not values from the ini, until Load runs.
        /// </summary>
        public void InitReportOption(HyPrintingMethod type)
        {
            switch (type)
            {
                case HyPrintingMethod.FDM:
                    ReportOption = new HyReportOption_FDM();
                    break;
                case HyPrintingMethod.DLP:
                    ReportOption = new HyReportOption_DLP();
                    break;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads in a fixed order from m_strIniPath: the user profile path, then the software,
        /// history, colour, image-converter and report options. An exception from an enum parse in
        /// one section stops the later sections from loading. ReportOption must already have been
        /// assigned by the constructor.
        /// </summary>
        public void Load()
        {

            string value = WinApi.GetIni(m_strIniPath, "Machine", "PATH_USER_PROFILE");
            // A stored path is trimmed into the field without creating the folder; the getter
            // creates it on first read. A missing path goes through the setter, which writes the
            // default and creates the folder.
            if (value != "")
                m_UserProfilePath = value.Trim();
            else
                UserProfilePath = m_UserProfilePath;

            SoftwareOption.Load(m_strIniPath);
            HistoryOption.Load(m_strIniPath);
            ColorOption.Load(m_strIniPath);
            ImageConverterOption.Load(m_strIniPath);

            ReportOption.Load(m_strIniPath);

        }
        #endregion

        /// <summary>
        /// Not initialised in this class, so it stays null until a caller assigns it.
        /// </summary>
        public List<string> RecentList { get; set; }
    }
}
