/*
 * Keeps the print-related settings, writes most of them to an INI file as soon as they are set,
 * and rebuilds them in `Load`. `Load` works in a fixed order. It creates the data folders, maps
 * device names to JSON profile paths (settings folder first, then install folder), and loads
 * material profiles from the install filament folder. It then builds the attribute file paths and
 * reads the saved INI values, writing the initial value back for any missing key. Material names
 * come from the part of a profile's file name before the first underscore, and
 * `MaterialProfileInfo` stores them by that name. Material type reads and writes go through the
 * `HyJsonSettingManager` singleton, and each write is announced through `HyCommandManager`.
 */
using Ralrabex.Properties;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore.JsonDefinition;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ralrabex.UICore
{
    public class HyPrintSetting
    {
        public enum DetailOptionListType
        {
            SCROLL = 0,
            PAGE,
        }

        /// <summary>
        /// Held only in memory: unlike the default and selected device, the setter writes nothing
        /// to the INI file, and `Load` never assigns it.
        /// </summary>
        private HyDeviceName m_ConnectedDevice;

        /// <summary>
        /// Both attribute paths stay null until `PrepareSettingAttribute` runs, which `Load` does
        /// before reading the INI values.
        /// </summary>
        private string m_UserAttrPath;
        private string m_BaseAttrPath;
        private const int MAX_EXTRUDER_COUNT = 255;

        /// <summary>
        /// The INI path is copied from `HyGeneralOption` when the instance is constructed, and
        /// every persisting setter and `Load` use this copy.
        /// </summary>
        private string m_strIniPath = HyGeneralOption.m_strIniPath;
        /// <summary>
        /// Maps each device to the full path of its JSON profile. `UpdateDeviceListAndSettings`
        /// replaces the whole dictionary, so a reference obtained from `DeviceList` before a reload
        /// keeps pointing at the old map.
        /// </summary>
        private Dictionary<HyDeviceName, string> m_DeviceList = new Dictionary<HyDeviceName, string>();

        private MaterialProfileInfo m_MaterialProfileInfo = new MaterialProfileInfo();

        /// <summary>
        /// Each of these initializers reads the version info separately. Both device fields get
        /// `CP200` for one branch name and `HYDEFAULT` otherwise, and `Load` replaces them with the
        /// INI values when those exist.
        /// </summary>
        private HyDeviceName m_DefaultDevice = WinUtil.GetVersionInfo("")["BranchName"].Equals("RalrabexLP") ? HyDeviceName.CP200 : HyDeviceName.HYDEFAULT; // HYDEFAULT 는 Dictionary 에서 null ref 에러를 내는 바, 혹시 몰라 일단 적절치 못하지만 CP-200 으로 넣어둠
        private HyDeviceName m_SelectedDevice = WinUtil.GetVersionInfo("")["BranchName"].Equals("RalrabexLP") ? HyDeviceName.CP200 : HyDeviceName.HYDEFAULT;

        private string m_DefaultMaterial = WinUtil.GetVersionInfo("")["BranchName"].Equals("RalrabexLP") ? "Black" : "PLA";
        /// <summary>
        /// Fallback extruder number for `GetMaterialType`, and the value `SetMaterialType`
        /// substitutes for an empty material.
        /// </summary>
        private string m_ExtruderBaseId = "0";
        /// <summary>
        /// Absolute upper bound used by `GetMaxSpeed` in Absolute mode; saved under the Software
        /// section rather than PrintSetting.
        /// </summary>
        private float m_GCodeViewer_Absolute_SpeedLimit = 500f;

        /// <summary>
        /// The extruder flags and per-extruder material names are kept only in memory.
        /// `MaterialProfileInfo.GetMaterialProfile` reads `LeftMaterial` and `RightMaterial`
        /// whenever a G-code path is set.
        /// </summary>
        private bool m_leftExtruder;
        private bool m_rightExtruder;
        private string m_MaterialLeftExtruder = "";
        private string m_MaterialRightExtruder = "";

        /// <summary>
        /// `m_BackupListType` receives the previous value each time `DetailListType` is set, so one
        /// level of the earlier choice can be restored.
        /// </summary>
        private DetailOptionListType m_DetailListType = DetailOptionListType.PAGE;
        private DetailOptionListType m_BackupListType = DetailOptionListType.PAGE;

        private ColorTableUnit m_GCodeViewerSpeedTableUnit = ColorTableUnit.Relative;
        private int m_GcodeFileNameType = 0;/* 초기 파일명 설정값 */

        private HyDeviceName m_strOriginDeviceName;

        private float m_fMaxSpeed = 0;

        public float filamentDiameter = 1.75f;

        public float GCodeViewerSpeedTableLimit
        {
            get => m_GCodeViewer_Absolute_SpeedLimit;
            set
            {
                // The value is saved with `ToString` in the current culture, which is the same
                // culture `float.TryParse` uses when `Load` reads it back.
                m_GCodeViewer_Absolute_SpeedLimit = value;
                WinApi.SetIni(m_strIniPath, "Software", "GCodeViewerSpeedTableLimit", value.ToString());
            }
        }

        public ColorTableUnit GCodeViewerSpeedTableUnit
        {
            get => m_GCodeViewerSpeedTableUnit;
            set
            {
                m_GCodeViewerSpeedTableUnit = value;
                WinApi.SetIni(m_strIniPath, "Software", "GCodeViewerSpeedTableUnit", value.ToString());
            }
        }

        public HyDeviceName OriginDeviceName
        {
            get => m_strOriginDeviceName;
            set => m_strOriginDeviceName = value;
        }

        public float MaxSpeed
        {
            get => m_fMaxSpeed;
            set => m_fMaxSpeed = value;
        }

        /// <summary>
        /// Relative mode returns the measured maximum unchanged. Absolute mode returns the larger
        /// of the limit and the maximum: with a limit of 500, a maximum of 320 gives 500 and a
        /// maximum of 650 gives 650. Any other unit falls through to the measured maximum.
        /// </summary>
        public float GetMaxSpeed()
        {
            if (GCodeViewerSpeedTableUnit == ColorTableUnit.Relative)
            {
                return this.m_fMaxSpeed;
            }

            if (GCodeViewerSpeedTableUnit == ColorTableUnit.Absolute)
            {
                if (m_GCodeViewer_Absolute_SpeedLimit < this.m_fMaxSpeed)
                {
                    return m_fMaxSpeed;
                }
                else
                {
                    return m_GCodeViewer_Absolute_SpeedLimit;
                }
            }

            return this.m_fMaxSpeed;
        }

        public MaterialProfileInfo MaterialProfile
        {
            get
            {
                return m_MaterialProfileInfo;
            }
            set
            {
                m_MaterialProfileInfo = value;
            }
        }

        public Dictionary<HyDeviceName, string> DeviceList
        {
            get
            {
                return m_DeviceList;
            }
            set
            {
                m_DeviceList = value;
            }
        }

        public HyDeviceName DefaultDevice
        {
            get
            {
                return m_DefaultDevice;
            }
            set
            {
                m_DefaultDevice = value;
                // The device is stored as the string from `GalleDex.GetDeviceName`, and `Load`
                // turns it back into an enum with `StringEnum.GetEnumByStringValue`.
                WinApi.SetIni(m_strIniPath, "PrintSetting", "DefaultDevice", GalleDex.GetDeviceName(value).ToString());
            }
        }

        public HyDeviceName SelectedDevice
        {
            get => m_SelectedDevice;
            set
            {
                m_SelectedDevice = value;
                WinApi.SetIni(m_strIniPath, "PrintSetting", "SelectedDevice", GalleDex.GetDeviceName(value).ToString());
            }
        }

        public HyDeviceName ConnectedDevice
        {
            get => m_ConnectedDevice;
            set
            {
                m_ConnectedDevice = value;
            }
        }

        public string DefaultMaterial
        {
            get => m_DefaultMaterial;
            set
            {
                m_DefaultMaterial = value;
                WinApi.SetIni(m_strIniPath, "PrintSetting", "DefaultMaterial", value.ToString());
            }
        }

        public bool LeftExtruder
        {
            get => m_leftExtruder;
            set
            {
                m_leftExtruder = value;
            }
        }

        public bool RightExtruder
        {
            get => m_rightExtruder;
            set
            {
                m_rightExtruder = value;
            }
        }

        public string LeftMaterial
        {
            get => m_MaterialLeftExtruder;
            set
            {
                m_MaterialLeftExtruder = value;
            }

        }

        public string RightMaterial
        {
            get => m_MaterialRightExtruder;
            set
            {
                m_MaterialRightExtruder = value;
            }

        }

        public string ExtruderBaseId
        {
            get => m_ExtruderBaseId;
            set => m_ExtruderBaseId = value;
        }

        /* Settings 에서 선택한 파일명 값 읽기 */
        public int GcodeFileNameType
        {
            get { return m_GcodeFileNameType; }
            set {
                m_GcodeFileNameType = value;
                WinApi.SetIni(m_strIniPath, "PrintSetting", "GcodeFileNameType", value.ToString());
            }
        }

        public string UserAttrPath { get => m_UserAttrPath; set => m_UserAttrPath = value; }
        public string BaseAttrPath { get => m_BaseAttrPath; set => m_BaseAttrPath = value; }
        public DetailOptionListType DetailListType
        {
            get => m_DetailListType;
            set
            {
                // The old value must be copied to the backup before the field is overwritten;
                // reversing these two lines would make the backup equal the new value.
                BackupListType = m_DetailListType;
                m_DetailListType = value;

                // Unlike the other settings, the list type goes to the application settings store
                // and is saved immediately, not to the INI file.
                Settings.Default.DetailPrintOption_ListType = (int)value;
                Settings.Default.Save();
            }
        }

        public DetailOptionListType BackupListType
        {
            get => m_BackupListType;
            set => m_BackupListType = value;
        }

        public void Load()
        {
            // The folders must exist first, because `Directory.GetFiles` in the device scan throws
            // for a missing directory. Devices and materials are loaded before the saved
            // selections are read.
            CheckDefaultEnvironment();

            UpdateDeviceListAndSettings();

            InitMaterialList();
            PrepareSettingAttribute();

            // printer used last
            string strItem = WinApi.GetIni(m_strIniPath, "PrintSetting", "DefaultDevice");
            // A missing key writes the built-in default into the INI file. An unparseable value
            // throws before the field changes, so the catch logs and saves the unchanged initial
            // device.
            if (strItem != "")
            {
                try
                {
                    m_DefaultDevice = StringEnum.GetEnumByStringValue(strItem);
                }
                catch (Exception)
                {
                    HyTrace.WriteLineError("Hm.ini Defualt Device item incorrect. it changed to default");
                    DefaultDevice = m_DefaultDevice;
                }
            }
            else
                DefaultDevice = m_DefaultDevice;

            // printer in setting
            strItem = WinApi.GetIni(m_strIniPath, "PrintSetting", "SelectedDevice");
            // Same rules as for the default device: an empty key or a value that fails to parse
            // leaves the initial device and saves it back to the file.
            if (strItem != "")
            {
                try
                {
                    m_SelectedDevice = StringEnum.GetEnumByStringValue(strItem);
                }
                catch (Exception)
                {
                    HyTrace.WriteLineError("Hm.ini Selected Device item incorrect. it changed to default");
                    SelectedDevice = m_SelectedDevice;
                }
            }
            else
                SelectedDevice = m_SelectedDevice;

            // material used last
            strItem = WinApi.GetIni(m_strIniPath, "PrintSetting", "DefaultMaterial");
            // The field is assigned directly rather than through the property, so the value just
            // read is not written straight back to the INI file.
            if (strItem != "")
                m_DefaultMaterial = strItem;
            else
                DefaultMaterial = m_DefaultMaterial;

            strItem = WinApi.GetIni(m_strIniPath, "Software", "GCodeViewerSpeedTableLimit");
            // A non-numeric entry makes `float.TryParse` set the limit to 0 rather than keep 500,
            // and nothing is written back.
            if (strItem != "")
                float.TryParse(strItem, out m_GCodeViewer_Absolute_SpeedLimit);
            else
                GCodeViewerSpeedTableLimit = m_GCodeViewer_Absolute_SpeedLimit;

            strItem = WinApi.GetIni(m_strIniPath, "Software", "GCodeViewerSpeedTableUnit");
            // If the text names no `ColorTableUnit` member, `Enum.TryParse` stores the enum's
            // default value in the field.
            if (strItem != "")
                Enum.TryParse<ColorTableUnit>(strItem, out m_GCodeViewerSpeedTableUnit);
            else
                GCodeViewerSpeedTableUnit = m_GCodeViewerSpeedTableUnit;

            /* 초기 설정값 로딩 */
            strItem = WinApi.GetIni(m_strIniPath, "PrintSetting", "GcodeFileNameType");
            if (strItem != "")
            {
                // An entry that is not an integer leaves the file name type at 0 through
                // `int.TryParse`'s out parameter.
                int.TryParse(strItem, out m_GcodeFileNameType);
            }
            else
            {
                GcodeFileNameType = m_GcodeFileNameType;
            }
        }

        public bool hasExtruderProfile()
        {
            // check current printer profile is based on setting directory
            string strPrinterProfilePath = "";

            // Uses the path recorded by `UpdateDeviceListAndSettings`. A device with no entry is
            // tested with an empty path, and a found path counts only if it begins with the
            // profile folder path.
            if (DeviceList.ContainsKey(SelectedDevice))
                strPrinterProfilePath = DeviceList[SelectedDevice];

            return strPrinterProfilePath.StartsWith(HyGeneralOption.DEFAULT_PATH_PROFILE);
        }

        #region Member functions

        // Check 
        //  Data Folder / Profile, Device, Attribute Folder

        private void CheckDefaultEnvironment()
        {
            // Creates the profile, device and attribute folders only when absent; the later scans
            // and the user attribute path depend on them.
            if (!Directory.Exists(HyGeneralOption.DEFAULT_PATH_PROFILE))
            {
                Directory.CreateDirectory(HyGeneralOption.DEFAULT_PATH_PROFILE);
            }
            if (!Directory.Exists(HyGeneralOption.DEFAULT_PATH_DEVICE))
            {
                Directory.CreateDirectory(HyGeneralOption.DEFAULT_PATH_DEVICE);
            }
            if (!Directory.Exists(HyGeneralOption.DEFAULT_PATH_ATTRIBUTE))
            {
                Directory.CreateDirectory(HyGeneralOption.DEFAULT_PATH_ATTRIBUTE);
            }
        }

        /// <summary>
        /// Copies files from one folder to another without replacing any file already in the
        /// destination. The default `".*"` copies every file.
        /// </summary>
        private void ConfigurationFolderCopy(string strSource, string strDestination, string strExtention = ".*")
        {
            if (!Directory.Exists(strDestination))
                Directory.CreateDirectory(strDestination);

            string[] fileLists = Directory.GetFiles(strSource);
            FileInfo fileInformation = null;

            foreach (string strFileFullPath in fileLists)
            {
                fileInformation = new FileInfo(strFileFullPath);

                // A specific extension must include its dot, for example ".json", and is matched
                // regardless of case against `FileInfo.Extension`.
                if (strExtention.Equals(".*") || string.Equals(fileInformation.Extension, strExtention, StringComparison.CurrentCultureIgnoreCase))
                {
                    // The destination is joined by plain string concatenation, so it must end with
                    // a path separator. Existing files are skipped, which keeps any copy already
                    // in the destination.
                    if (!File.Exists(strDestination + fileInformation.Name))
                    {
                        File.Copy(strFileFullPath, strDestination + fileInformation.Name, true);
                    }
                }
            }
        }

        public void InitMaterialList()
        {
            //base
            string[] strBaseMaterialArray = Directory.GetFiles(HyGeneralOption.INSTALL_PATH_FILAMENT);

            // Only files whose lowercased extension ends in "json" are considered. The files come
            // from the install filament folder, not the user folder.
            foreach (string item in strBaseMaterialArray)
            {
                string strName = Path.GetFileNameWithoutExtension(item);
                string strExtension = Path.GetExtension(item).ToLower();

                if (strExtension.EndsWith("json"))
                {
                    // The material name is the text before the first underscore, with leading
                    // underscores dropped: "PLA_fine.json" and "PLA.json" both give "PLA".
                    string[] strOtherProfile = strName.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

                    if (strOtherProfile.Length > 0)
                        strName = strOtherProfile[0];

                    // The first file found for a name wins, in the order `Directory.GetFiles`
                    // returns them. `AddProfile` would also ignore a repeated name.
                    if (!m_MaterialProfileInfo.HasProfile(strName))
                        m_MaterialProfileInfo.AddProfile(item);
                }
            }
        }

        public void UpdateDeviceListAndSettings()
        {
            // 새로운 리스트를 만듭니다..
            m_DeviceList = new Dictionary<HyDeviceName, string>();

            // 설정된 프로파일 경로에 올라온 프로파일을 기반으로 프로파일 리스트를 구성합니다.
            string[] strs = Directory.GetFiles(HyGeneralOption.DEFAULT_PATH_DEVICE);

            // First pass: profiles in the settings device folder, identified by their file name.
            foreach (var item in strs)
            {
                string strname = Path.GetFileNameWithoutExtension(item);
                string strExtension = Path.GetExtension(item).ToLower();

                // # in the name means that this profile is printer profile
                if (strname.Contains('-') && strExtension.EndsWith("json"))
                {
                    try
                    {
                        string[] strOtherProfile = strname.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

                        if (strOtherProfile.Length > 0)
                            strname = strOtherProfile[0];

                        // An unrecognised name makes the lookup throw, and a second file for the
                        // same device makes `Add` throw. The empty catch skips both, so the first
                        // file per device stays.
                        HyDeviceName name = (HyDeviceName)StringEnum.GetEnumByStringValue<HyDeviceName>(strname);

                        if (name != HyDeviceName.NONE)
                            m_DeviceList.Add(name, item);
                    }
                    catch (Exception)
                    { }
                }
            }

            // 설치 경로에 올라온 프로파일을 리스트에 더합니다.
            string[] strsProfilePath = Directory.GetFiles(HyGeneralOption.INSTALL_PATH_DEVICE);

            // Second pass: install-folder profiles, added only for devices not already found in
            // the settings folder.
            foreach (var item in strsProfilePath)
            {
                string strname = Path.GetFileNameWithoutExtension(item);
                string strExtension = Path.GetExtension(item).ToLower();

                // # in the name means that this profile is printer profile
                if (strname.Contains('-') && strExtension.EndsWith("json"))
                {
                    string strDisplayName;
                    float fWidth, fDepth, fHeight;

                    // Here the device is identified by the display name read from inside the file,
                    // not by the file name. A file without one is skipped.
                    HyJSonUtil.LoadDeviceInfo(item, out strDisplayName, out fWidth, out fDepth, out fHeight);

                    if (!string.IsNullOrEmpty(strDisplayName))
                    {
                        try
                        {
                            HyDeviceName name = StringEnum.GetEnumByStringValue(strDisplayName);

                            // `ContainsKey` gives the settings-folder profile precedence and
                            // avoids the duplicate-key exception.
                            if(name != HyDeviceName.NONE && !m_DeviceList.ContainsKey(name))
                                m_DeviceList.Add(name, item); 
                            
                            // The bed size is recorded for every resolved name, even when the name
                            // was not added here because a settings-folder profile already exists
                            // or because it is `NONE`.
                            HyJsonSettingManager.GetInstance().SetDeviceBedSize(name, fWidth, fDepth, fHeight);;
                        }
                        catch (Exception)
                        { }
                    }
                }
            }
        }

        public void PrepareSettingAttribute()
        {
            // user settings
            string strUserFileName = $"{"USER"}-ATTRIBUTE-FFF.def.json";
            // The user attribute file lives in the writable attribute folder created by
            // `CheckDefaultEnvironment`, and the base file lives in the install folder. The names
            // resolve to "USER-ATTRIBUTE-FFF.def.json" and "BASE-ATTRIBUTE-FFF.def.json".
            m_UserAttrPath = Path.Combine(HyGeneralOption.DEFAULT_PATH_ATTRIBUTE, strUserFileName);

            string strBaseFileName = $"{"BASE"}-ATTRIBUTE-FFF.def.json";
            m_BaseAttrPath = Path.Combine(HyGeneralOption.INSTALL_PATH_ATTRIBUTE, strBaseFileName);
        }

        #region Test Code
        /// <summary>
        /// These return fixed constants that do not depend on any setting held by this class.
        /// </summary>
        public int GetFilamentVisualization()
        {
            return 2;
        }
        public float GetLayerHeight()
        {
            return 0.2f;
        }
        public float GetWidthOverHeight()
        {
            return 1.6f;
        }
        public float GetHotFilamentLength()
        {
            return 1000.0f;
        }
        public bool GetUseLayerHeight()
        {
            return true;
        }
        #endregion // Test code

        public void SetMaterialType(string extruder_nr, string material)
        {
            // An empty or null material is replaced by the `ExtruderBaseId` value, "0" unless
            // changed.
            if (string.IsNullOrEmpty(material))
            {
                material = ExtruderBaseId;
            }

            // Both the default and the user value of `material_type` are changed, and only then is
            // the command sent. Handlers receive this object, the extruder number and the material
            // as arguments.
            HyJsonSettingManager.GetInstance().UpdateSettingDefaultValue(extruder_nr, "material_type", material);
            HyJsonSettingManager.GetInstance().UpdateSettingUserValue(extruder_nr, "material_type", material);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MATERIAL_CHANGED, extruder_nr, material);
        }

        public string GetMaterialType(string extruder_nr = "")
        {
            // An empty extruder number falls back to `ExtruderBaseId`, so `GetMaterialType()`
            // reads extruder "0" by default.
            if (string.IsNullOrEmpty(extruder_nr))
            {
                extruder_nr = ExtruderBaseId;
            }

            return HyJsonSettingManager.GetInstance().GetMaterialType(extruder_nr);
        }

        #endregion
    }


    public class MaterialProfileInfo
    {
        /// <summary>
        /// Keyed by material name as derived by `MaterialProfile.TryParse`. Entries are only ever
        /// added here, never removed.
        /// </summary>
        private Dictionary<string, MaterialProfile> m_DicMaterialProfile;

        public MaterialProfileInfo()
        {
            m_DicMaterialProfile = new Dictionary<string, MaterialProfile>();
        }

        /// <summary>
        /// Returns null for an empty collection. Which profile comes first or last follows the
        /// dictionary's enumeration order.
        /// </summary>
        public MaterialProfile GetFirst()
        {
            if (m_DicMaterialProfile.Count > 0)
            {
                return m_DicMaterialProfile.Values.First();
            }

            return null;
        }

        public MaterialProfile GetLast()
        {
            if (m_DicMaterialProfile.Count > 0)
            {
                return m_DicMaterialProfile.Values.Last();
            }

            return null;
        }

        public int GetCountSpecificDeviceProfiles(string extruder_nr)
        {
            int nRetValue = 0;

            Dictionary<string, MaterialProfile> dicMaterialProfile = GetSpecificDeviceProfiles(extruder_nr);

            if (dicMaterialProfile != null)
            {
                nRetValue = dicMaterialProfile.Count;
            }

            return nRetValue;
        }

        /// <summary>
        /// Builds a new dictionary holding only the materials listed in the setting manager's
        /// option list for that extruder. Callers may modify the result without affecting the
        /// stored profiles.
        /// </summary>
        public Dictionary<string, MaterialProfile> GetSpecificDeviceProfiles(string extruder_nr = "0")
        {
            List<string> MaterialOptionList = HyJsonSettingManager.GetInstance().GetMaterialOptionList(extruder_nr);

            return m_DicMaterialProfile.Where(item => MaterialOptionList.Contains(item.Key)).ToDictionary(item => item.Key, item => item.Value);
        }

        public MaterialProfile GetSpecificProfile(string strMaterialName)
        {
            if (m_DicMaterialProfile.ContainsKey(strMaterialName))
            {
                return m_DicMaterialProfile[strMaterialName];
            }

            return null;
        }

        public MaterialProfile GetMaterialProfile(string extruder_nr = "0")
        {
            string strSelectedMaterial = "";
            // With a G-code path present, the material comes from the print setting: extruder "0"
            // reads `LeftMaterial`, and any other number reads `RightMaterial`. Otherwise it comes
            // from the setting manager's current `material_type`. For example, a path set with
            // extruder "1" and `RightMaterial` "PLA" returns the "PLA" profile if it was loaded.
            if (!string.IsNullOrEmpty(HySliceManager.GetInstance().GCodePath))
            {
                if (extruder_nr.Equals("0"))
                {
                    strSelectedMaterial = HyOptionManager.GetInstance().PrintSetting.LeftMaterial;
                }
                else
                {
                    strSelectedMaterial = HyOptionManager.GetInstance().PrintSetting.RightMaterial;
                }
            } 
            else
            {
                strSelectedMaterial = HyJsonSettingManager.GetInstance().GetMaterialType(extruder_nr);
            }

            // Returns null both for no selected material and for a name with no loaded profile.
            if (string.IsNullOrEmpty(strSelectedMaterial))
            {
                return null;
            }

            if (m_DicMaterialProfile.ContainsKey(strSelectedMaterial))
            {
                return m_DicMaterialProfile[strSelectedMaterial];
            }

            return null;
        }

        public bool HasProfile(string strMaterialName)
        {
            return m_DicMaterialProfile.ContainsKey(strMaterialName);
        }

        public bool AddProfile(string strProfileFileName)
        {
            // Returns false only for an empty path or a missing file. A parse failure or an
            // already known name still returns true without adding anything.
            if (string.IsNullOrEmpty(strProfileFileName))
            {
                return false;
            }

            if (!File.Exists(strProfileFileName))
            {
                return false;
            }

            MaterialProfile profile = new MaterialProfile();
            string strName = "";

            if (profile.TryParse(strProfileFileName, out strName))
            {
                // 금속분말 적용 시 이쪽으로 들어와서 color 정보 추가
                if (!m_DicMaterialProfile.ContainsKey(strName))
                {
                    // Only a newly added profile gets its color, taken from the file's metadata.
                    // The color stays null when no metadata loads.
                    HyDefMetadata meta = HyJSonUtil.LoadMetadata(strProfileFileName);

                    if (meta != null)
                    {
                        profile.Color = meta.Color;
                    }

                    // dict에 key를 추가
                    m_DicMaterialProfile.Add(strName, profile);
                }
            }

            return true;
        }
    }

    public class MaterialProfile
    {
        private string m_strMaterialName = string.Empty;
        private string m_strFilePath = string.Empty;
        /// <summary>
        /// Density and diameter start at 1.0 g/cm³ and 1.75 mm.
        /// </summary>
        private float m_Density = 1.0f; // (g/cm^3)
        private float m_Diameter = 1.75f; // 필라멘트 지름 (mm)
        private string m_Color;
        private string m_Brand;

        public string MaterialName
        {
            get => m_strMaterialName;
            set => m_strMaterialName = value;
        }

        public string FilePath
        {
            get => m_strFilePath;
            set => m_strFilePath = value;
        }

        public string Color
        {
            get => m_Color;
            set => m_Color = value;
        }

        /// <summary>
        /// The name is taken from the file name alone, not from its JSON contents. `FilePath` is
        /// set before the split so it is kept even when false is returned. For example,
        /// "PETG_0.4.json" yields "PETG".
        /// </summary>
        public bool TryParse(string strPath, out string strName)
        {
            strName = "";
            FilePath = strPath;

            try
            {
                string[] strArrayName = Path.GetFileNameWithoutExtension(strPath).Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

                if (strArrayName.Length > 0)
                {
                    strName = strArrayName[0];
                    MaterialName = strName;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
