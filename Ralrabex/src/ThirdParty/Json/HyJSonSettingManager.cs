/*
 * Manages the JSON printer settings used for slicing: a device profile, the extruder profiles it
 * names, material profiles and a favorites file. Loading flattens each nested category tree into
 * key-to-setting dictionaries, one global and one per extruder, and then applies the profiles'
 * override blocks. It then builds dependency maps from each setting's value, enabled,
 * limit_to_extruder and influence expressions, and seeds an IronPython scope with every setting
 * value. Edits go through the Update* methods, which write both the global and the extruder copy,
 * push the value into the scope and re-evaluate dependents recursively. The results are exported
 * as Cura protobuf lists and saved back to JSON. One shared instance holds all of this, so a
 * profile must be loaded before lookups, because most members dereference AllSetting, its Metadata
 * or the script scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;
using Google.Protobuf.Collections;
using System.IO;
using Cura.Proto;
using Object = System.Object;
using Ralrabex.Engine3D.Model3D;
using System.Globalization;
using System.Threading;

namespace Ralrabex.ThirdParty.Json {
    /// <summary>
    /// All state lives in instance fields of the single object handed out by GetInstance. The
    /// lookup, update and export paths share the same dictionaries, so a reload that clears or
    /// rebuilds them changes what every caller sees.
    /// </summary>
    public class HyJsonSettingManager {
        /// <summary>
        /// Result type of the used-extruder check. LEFT and RIGHT carry 0 and 1, the extruder
        /// numbers that GetUsedExtruder matches as the strings "0" and "1". NONE_SETTINGS (-2)
        /// marks a result that has not been computed, and IsUsedDualExtruder recomputes in that
        /// case.
        /// </summary>
        public enum ENUM_USED_EXTRUDER {
            NONE_SETTINGS = -2,
            NOT_DUAL_EXTRUDER = -1,
            USED_ONLY_LEFT_EXTRUDER = 0,
            USED_ONLY_RIGHT_EXTRUDER = 1,
            USED_ALL_EXTRUDER = 2
        }
        /// <summary>
        /// Cached result of UpdateUsedExtruderInfo. CleanUsedDualExtruder puts it back to
        /// NONE_SETTINGS so that the next IsUsedDualExtruder call recomputes it.
        /// </summary>
        public ENUM_USED_EXTRUDER m_UsedExtruder = ENUM_USED_EXTRUDER.NONE_SETTINGS;


        // --------------------- singleton GetInstance
        private static HyJsonSettingManager m_Instance = null;
        /// <summary>
        /// Creates the instance on first use. Culture is per-thread, so en-US is set on every call
        /// and not only the first: any thread that asks for the manager then parses "1.5" and
        /// formats floats with a period, including the coordinates written into G-code by
        /// SetExtruderStartEndCode.
        /// </summary>
        public static HyJsonSettingManager GetInstance() {
            if (m_Instance == null) {
                m_Instance = new HyJsonSettingManager();
            }
            /* 문자열 > 숫자 처리 -> 언어에 맞게 먼저 처리됨 */
            CultureInfo myci = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = myci;
            Thread.CurrentThread.CurrentUICulture = myci;
            return m_Instance;
        }
        /// <summary>
        /// The private constructor forces every caller through GetInstance.
        /// </summary>
        private HyJsonSettingManager() { }

        /// <summary> Image bed size by device </summary>
        private Dictionary<HyDeviceName, Tuple<float, float, float>> m_DicDeviceBedSize = new Dictionary<HyDeviceName, Tuple<float, float, float>>();

        /// <summary> Specify the number of jsons /summary> </summary>
        private HyDefFdmPrint m_AllSetting = null;
        /// <summary>
        /// Root device profile. LoadDeviceSetting(string) and InitDeviceSetting replace it, and
        /// SaveExist writes it out whole, metadata and extruder links included.
        /// </summary>
        internal HyDefFdmPrint AllSetting {
            get { return m_AllSetting; }
            set { m_AllSetting = value; }
        }
        /// <summary>
        /// Linear scan over the top-level categories with case-sensitive Equals on Label. It
        /// returns the first match or null, and it needs a loaded AllSetting.
        /// </summary>
        internal HyDefSettingCategory FindCategory(string categoryLabel) {
            foreach (var cate in AllSetting.SettingCategory) {
                HyDefSettingCategory category = cate.Value;
                if (category.Label.Equals(categoryLabel)) {
                    return category;
                }
            }
            return null;
        }
        /// <summary> Profle Information </summary>
        private HyDefSettingAttribute m_SettingAttribute = null;

        /// <summary> 3D model setting value interpretation using python script </summary>
        private ScriptEngine m_ScriptEngine = null;
        /// <summary> python script variable scoping interpretation </summary>
        private ScriptScope m_ScriptScope = null;

        /// <summary> Included information for all profile settings </summary>
        private Dictionary<String, HyDefSettingOverrides> m_DicAllSetting = new Dictionary<String, HyDefSettingOverrides>();
        /// <summary> json file setting affects information </summary>
        private Dictionary<String, HashSet<String>> m_DicAffectsSetting = new Dictionary<string, HashSet<string>>();
        /// <summary> Information on each 1:1 extruder setting </summary>
        private Dictionary<String, Dictionary<String, HyDefSettingOverrides>> m_DicExtruderSetting = new Dictionary<string, Dictionary<string, HyDefSettingOverrides>>();

        /// <summary> Included for all settings with limit_to_extruder information </summary>
        private Dictionary<String, HyDefSettingOverrides> m_DicExtruderNrSetting = new Dictionary<string, HyDefSettingOverrides>();
        /// <summary> Information about influence_value </summary>
        private Dictionary<String, Dictionary<String, String>> m_DicInfluenceValueSetting = new Dictionary<string, Dictionary<string, String>>();
        /// <summary> material bed value information </summary>
        private Dictionary<String, int> m_DicMaterialBedTemperature = new Dictionary<string, int>();
        /// <summary> Included information for all user manual settings </summary>
        private Dictionary<String, String> m_DicUserSettings = new Dictionary<string, string>();
        /// <summary> startprint_start_gcode information setting </summary>
        private List<string> m_ArrPrepareCommand = new List<string>();
        /// <summary> Loaded Json Setting </summary>
        private Dictionary<String, Dictionary<String, HyDefSetting>> m_DicExtruderMaterialSetting = new Dictionary<string, Dictionary<string, HyDefSetting>>();

        // ------------------------------ public
        /// <summary> json file save path </summary>
        private string m_StrPathDeviceSetting = null;
        /// <summary>
        /// Target file for SaveExist(). LoadDeviceSetting does not set it, so it has to be assigned
        /// separately before SaveExist runs, for example before SetExtruderProfile or
        /// SetForceUpdate save.
        /// </summary>
        public string StrPathDeviceSetting {
            get { return m_StrPathDeviceSetting; }
            set { m_StrPathDeviceSetting = value; }
        }

        /// <summary> Json Attribute Setting </summary>
        internal HyDefSettingAttribute SettingAttribute {
            get { return m_SettingAttribute; }
            set { m_SettingAttribute = value; }
        }

        private bool m_IsDualExtruder = false;
        /// <summary>
        /// Set by LoadDeviceSetting(HyDefFdmPrint) when the profile lists more than one extruder.
        /// It turns on limit_to_extruder redirection in FindExtruderSetting, the per-extruder
        /// writes of OverridesSetting, InitLimitExtruderNr and the bed temperature logic.
        /// </summary>
        public bool IS_DUAL_EXTRUDER { get { return m_IsDualExtruder; } }

        private bool m_IsSaveProfileVersion = false; //profile version이 save 했는지 여부 set

        public string DEMAGED_PROFILE_PATH {
            get; set;
        }

        /// <summary>
        /// Set from the flag passed to LoadDeviceSetting(string), and put back to false when that
        /// load throws.
        /// </summary>
        public bool IS_USER_PROFILE_LOAD { get; set; }

        /// <summary>
        /// The first size registered for a device wins, and later calls for the same device are
        /// ignored. The three values are stored in the order width, height, depth, which
        /// GetDeviceBedSize reads as Item1, Item2 and Item3.
        /// </summary>
        public void SetDeviceBedSize(HyDeviceName device, float width, float height, float depth) {
            if (!m_DicDeviceBedSize.ContainsKey(device)) {
                m_DicDeviceBedSize.Add(device, Tuple.Create(width, height, depth));
            }
        }

        /// <summary>
        /// Inserts or replaces in a two-level dictionary, creating the inner dictionary when an
        /// extruder is seen for the first time.
        /// </summary>
        public void SetExtruderMaterialSetting(string extruder, string key, HyDefSetting setting) {
            if (m_DicExtruderMaterialSetting.ContainsKey(extruder)) {
                if (m_DicExtruderMaterialSetting[extruder].ContainsKey(key)) {
                    m_DicExtruderMaterialSetting[extruder][key] = setting;
                }
                else {
                    m_DicExtruderMaterialSetting[extruder].Add(key, setting);
                }
            }
            else {
                Dictionary<string, HyDefSetting> dic = new Dictionary<string, HyDefSetting>();
                dic.Add(key, setting);
                m_DicExtruderMaterialSetting.Add(extruder, dic);
            }
        }

        /// <summary>
        /// Returns null when either the extruder or the key is missing, instead of throwing.
        /// </summary>
        public HyDefSetting GetExtruderMaterialSetting(string extruder, string key) {
            if (m_DicExtruderMaterialSetting.ContainsKey(extruder) && m_DicExtruderMaterialSetting[extruder].ContainsKey(key)) {
                return m_DicExtruderMaterialSetting[extruder][key];
            }
            return null;
        }

        /// <summary>
        /// Each command is stored with Environment.NewLine appended, and GetGlobalSettings joins
        /// them as machine_prepare_gcode. For example, AddPrepareGCode("G28", true) followed by
        /// AddPrepareGCode("G29") yields "G28" + newline + "G29" + newline. Pass reset on the first
        /// command of a new sequence, or the commands pile up across calls.
        /// </summary>
        public void AddPrepareGCode(string strCommand, bool reset = false) {
            if (reset) {
                m_ArrPrepareCommand.Clear();
            }
            m_ArrPrepareCommand.Add(strCommand + Environment.NewLine);
        }

        /// <summary>
        /// Like the getters below, this resolves through FindSetting with extruder "0". A key
        /// present in extruder 0's dictionary therefore reads that extruder's copy, or its
        /// limit_to_extruder target, before the global one. Null means the key is not in the global
        /// dictionary.
        /// </summary>
        public string getSettingLabel(string strKey) {
            HyDefSetting setting = FindSetting(strKey);
            if (setting == null) {
                return null;
            }
            return setting.Label;
        }

        public object getSettingValue(string strKey) {
            HyDefSetting setting = FindSetting(strKey);
            if (setting == null) {
                return null;
            }
            return setting.GetValue();
        }

        public object getSettingValueMinimum(string strKey) {
            HyDefSetting setting = FindSetting(strKey);
            if (setting == null) {
                return null;
            }
            return setting.MinimumValue;
        }

        public object getSettingValueMaximum(string strKey) {
            HyDefSetting setting = FindSetting(strKey);
            if (setting == null) {
                return null;
            }
            return setting.MaximumValue;
        }

        public string getSettingUnit(string strKey) {
            HyDefSetting setting = FindSetting(strKey);
            if (setting == null) {
                return null;
            }
            return setting.Unit;
        }

        public String getSettingType(string strKey) {
            HyDefSetting setting = FindSetting(strKey);
            if (setting == null) {
                return null;
            }
            return setting.Type;
        }

        /// <summary>
        /// Returns the setting's own Options dictionary, not a copy, so changes made by a caller
        /// reach the profile.
        /// </summary>
        public Dictionary<String, Object> getSettingOptions(string strKey) {
            HyDefSetting setting = FindSetting(strKey);
            if (setting == null) {
                return null;
            }
            return setting.Options;
        }

        public List<HyDefSettingMenuItems> getSettingMenuItems(string strKey) {
            HyDefSettingOverrides setting = FindSetting(strKey);
            if (setting == null) {
                return null;
            }
            return setting.MenuItems;
        }


        /// <summary> Save loaded specify the number of json /summary> </summary>
        public bool LoadDeviceSetting(String strPath, bool isUserProfileLoad = false) {
            // Parses the file, loads the extruder files if the parsed profile has no Extruders
            // yet, and then rebuilds every index through the HyDefFdmPrint overload. An empty path
            // returns false before anything changes.
            bool isLoaded = false;
            if (String.IsNullOrEmpty(strPath)) {
                return isLoaded;
            }
            IS_USER_PROFILE_LOAD = isUserProfileLoad;
            try {
                // If parsing throws, m_AllSetting keeps the previous profile. If loading an
                // extruder file throws, the new profile is already assigned but has not been
                // indexed.
                m_AllSetting = HyJSonUtil.LoadJsonSettings(strPath);
                // GetExtruders reads AllSetting, which is the profile just assigned. A profile
                // without Metadata also gives null here, and InitExtruder then does nothing.
                if (GetExtruders() == null) {
                    InitExtruder(m_AllSetting);
                }
            }
            catch (Exception ex) {
                IS_USER_PROFILE_LOAD = false;
                HyTrace.WriteLineError(ex);
                return isLoaded;
            }
            isLoaded = LoadDeviceSetting(m_AllSetting);
            return isLoaded;
        }

        /// <summary> Load Json Attribute Setting </summary>
        public bool LoadAttributeSetting() {
            // The base attribute file is read once and cached in m_SettingAttribute. The user
            // favorites are merged into that same object on every call.
            HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;
            if (String.IsNullOrEmpty(printSetting.BaseAttrPath)) {
                printSetting.PrepareSettingAttribute();
            }
            try {
                if (m_SettingAttribute == null) {
                    // Later calls skip this read, so favorites merged earlier stay in the cached
                    // object and are merged again.
                    m_SettingAttribute = HyJSonUtil.LoadJsonDefinition<HyDefSettingAttribute>(printSetting.BaseAttrPath);
                }
                // Its result is ignored. A missing user path leaves the base favorites unchanged.
                LoadUserAttributeSetting(m_SettingAttribute, printSetting.UserAttrPath);
            }
            catch (Exception ex) {
                HyTrace.WriteLineError(ex);
                return false;
            }
            return true;
        }

        public bool LoadDefaultAttributeSetting() {
            if (m_SettingAttribute == null) {
                return false;
            }

            // Favorite's dictionary is handed over by ref together with a new dictionary built
            // from Basic's entries, so the helper cannot add keys to or remove keys from Basic
            // itself.
            Dictionary<string, object> oCollect = m_SettingAttribute.Favorite.Attribute;
            HyJSonUtil.LoadDefaultFavoriteItems(ref oCollect, m_SettingAttribute.Basic.Attribute.ToDictionary(item => item.Key, item => item.Value));

            return true;
        }

        public bool LoadAttributeSettingSelectAll(bool bSelectAll) {
            if (m_SettingAttribute == null) {
                return false;
            }

            //Collect를 작성하기 위해 for를 돌릴 때 Iterator.remove() 오류 문제 발생방지를 위해 List로 바꾸어준다.
            //또한 이를 위해  Linq를 사용한다.
            List<String> keys = m_SettingAttribute.Favorite.Attribute.Keys.ToList();
            // Each favorite flag gets the same boolean. For example, {a:true, b:false} with
            // bSelectAll = false becomes {a:false, b:false}, and the key set is unchanged.
            foreach (String key in keys) {
                m_SettingAttribute.Favorite.Attribute[key] = bSelectAll;
            }
            return true;
        }

        /// <summary> 사용자가 즐겨찾기한 json 설정값을 로드 한다. /summary> </summary>
        private bool LoadUserAttributeSetting(HyDefSettingAttribute oDefAttrSetting, String strPath) {
            // Returns false only for a null attribute object or an empty path. A user file that
            // fails to load is swallowed, and true is still returned.
            if (oDefAttrSetting == null || String.IsNullOrEmpty(strPath)) {
                return false;
            }
            // Default favorites derived from Basic. They fill in keys that the user file lacks, or
            // replace the favorites entirely when nothing else supplies any.
            Dictionary<string, object> oCollect = HyJSonUtil.LoadFavoriteItems(m_SettingAttribute.Basic.Attribute).ToDictionary(item => item.Key, item => item.Value);

            try {
                HyDefSettingAttribute oUserAttrSetting = HyJSonUtil.LoadJsonDefinition<HyDefSettingAttribute>(strPath);
                // User favorites replace the current set only when they hold at least one entry.
                // Default keys missing from them are then added with their default flag, so
                // settings that appear in a newer base file still show up.
                if (oUserAttrSetting != null && oUserAttrSetting.Favorite != null && oUserAttrSetting.Favorite.Attribute.Count > 0) {
                    m_SettingAttribute.Favorite = oUserAttrSetting.Favorite;
                    foreach (string key in oCollect.Keys) {
                        if (!m_SettingAttribute.Favorite.Attribute.ContainsKey(key)) {
                            m_SettingAttribute.Favorite.Attribute.Add(key, oCollect[key]);
                        }
                    }
                }
                // Fallback when neither the user file nor the base file supplied favorites. It is
                // skipped if the user file threw.
                if (m_SettingAttribute.Favorite.Attribute.Count == 0) {
                    m_SettingAttribute.Favorite.Attribute = oCollect;
                }
            }
            catch (Exception ex) { }
            return true;
        }
        /// <summary>
        /// Resets the indexes that a profile load rebuilds. Bed sizes, material bed temperatures,
        /// prepare G-code, the Python engine and the scope are not cleared, so they survive a
        /// reload.
        /// </summary>
        private void ClearMember() {
            m_DicExtruderMaterialSetting.Clear();
            m_DicAllSetting.Clear();
            m_DicExtruderSetting.Clear();
            m_DicUserSettings.Clear();
            m_DicAffectsSetting.Clear();
            m_DicExtruderNrSetting.Clear();
            m_DicInfluenceValueSetting.Clear();
        }

        /// <summary>
        /// The order of the steps below matters. The global index must exist before AffectsSetting
        /// scans it. AffectsSetting fills m_DicExtruderNrSetting, and InitExtruderSetting fills
        /// m_DicExtruderSetting; InitLimitExtruderNr then reads both. A failure at any step is
        /// logged and returns false, leaving the indexes partly built.
        /// </summary>
        public bool LoadDeviceSetting(HyDefFdmPrint oSetting) {
            if (oSetting == null) {
                return false;
            }
            try {
                ClearMember();
                // Reads m_AllSetting, not the argument. The string overload has already assigned
                // the argument to m_AllSetting, so the two are the same object there.
                m_IsDualExtruder = m_AllSetting.Metadata.Extruders.Keys.Count > 1;
                // 전체 Setting을 등록한다.
                InitDeviceSetting(oSetting);

                // affect 설정 셋팅
                AffectsSetting();

                // Extruder 별 Setting을 등록한다.
                InitExtruderSetting();
                InitLimitExtruderNr();

                // A scope that already exists from an earlier load is kept rather than recreated.
                // The new profile's values reach it through later UpdatePythonScopeVariable and
                // Update* calls.
                InitPythonScriptEngine();

                // The "dual" category is shown only for more than one extruder. A profile without
                // a "dual" category throws here, and the load then reports false after all the
                // indexes have been built.
                HyDefSettingOverrides count = this.FindSetting("machine_extruder_count", "0");
                if (count != null) {
                    int cnt = 1;
                    int.TryParse(count.GetValue().ToString(), out cnt);
                    m_AllSetting.SettingCategory["dual"].Visible = cnt > 1;
                }
            }
            catch (Exception ex) {
                HyTrace.WriteLineError(ex);
                return false;
            }
            return true;
        }

        // 첫번째 profile setting을 등록한다.
        private void InitDeviceSetting(HyDefFdmPrint oSetting) {
            // The ref overload of CollectSetting clears the global index first and keeps the first
            // definition of a duplicated key. The override block is then copied onto the settings
            // that FindSetting resolves; extruder copies do not exist yet, so these are the global
            // entries.
            m_AllSetting = oSetting;
            CollectSetting(ref m_DicAllSetting, m_AllSetting.SettingCategory);
            OverridesSetting(m_AllSetting.Overrides);
        }

        /// <summary>
        /// Loads the file of every extruder train listed in the metadata, keyed by its train key.
        /// </summary>
        public void InitExtruder(HyDefFdmPrint oDefFdmPrint) {
            HyDefMetadata metadata = (oDefFdmPrint != null) ? oDefFdmPrint.Metadata : null;
            if (metadata != null && metadata.MachineExtruderTrains != null) {
                foreach (string key in metadata.MachineExtruderTrains.Keys) {
                    LoadExtruder(key, oDefFdmPrint);
                }
            }

        }

        /// <summary>
        /// Loads the one train whose key equals extruder_nr, replacing any extruder already stored
        /// under that key. It creates the Extruders dictionary on first use. An unknown
        /// extruder_nr, or a null profile or metadata, changes nothing.
        /// </summary>
        public void LoadExtruder(string extruder_nr, HyDefFdmPrint oDefFdmPrint) {

            HyDefMetadata metadata = (oDefFdmPrint != null) ? oDefFdmPrint.Metadata : null;
            if (metadata != null && metadata.MachineExtruderTrains != null) {
                foreach (string key in metadata.MachineExtruderTrains.Keys) {
                    if (key.Equals(extruder_nr)) {
                        string path = metadata.MachineExtruderTrains[key];
                        HyDefFdmPrint oExtruder = HyJSonUtil.LoadJsonSettings(MakeExtruderPath(path));
                        if (metadata.Extruders == null) {
                            metadata.Extruders = new Dictionary<string, HyDefFdmPrint>();
                        }
                        if (metadata.Extruders.ContainsKey(key)) {
                            metadata.Extruders[key] = oExtruder;
                        }
                        else {
                            metadata.Extruders.Add(key, oExtruder);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the prime-and-wipe G-code for extruders 0 to extCount-1 and stores it as the
        /// DefaultValue of each extruder's machine_extruder_start_code and
        /// machine_extruder_end_code. Passing useWipe = false blanks both. The brush position and
        /// length are read with extruder "0" resolution, and extruders without these settings are
        /// skipped.
        /// </summary>
        public void SetExtruderStartEndCode(int extCount, bool useWipe) {
            int travelF = 18000;
            int travelE = 90;
            int primeF = 2400;
            int offset = 5;
            int extrudeAmount = 25;
            for (int i = 0; i < extCount; i++) {
                // i = 0 gives (1 % 2) = 1, so signX = -1; i = 1 gives signX = +1. The side strokes
                // therefore go to -X for even-index extruders and to +X for odd ones.
                int signX = (i + 1) % 2 == 0 ? (+1) : (-1);
                string extruderID = i.ToString();
                HyDefSettingOverrides setting = FindExtruderSetting(extruderID, "machine_extruder_start_code");
                // Stays 0 when brush_N_length is missing, so the wipe strokes then travel to Y0.
                float extruderY = 0.0f;
                HyDefSettingOverrides pos_x = FindSetting($"brush_{extruderID}_ext_x", "0");
                HyDefSettingOverrides pos_y = FindSetting($"brush_{extruderID}_ext_y", "0");

                float extruder_pos_x = 0;
                float extruder_pos_y = 0;
                if (pos_x != null) {
                    extruder_pos_x = pos_x.GetValueAsSingle();
                }

                if (pos_y != null) {
                    extruder_pos_y = pos_y.GetValueAsSingle();
                }

                if (useWipe && setting != null) {
                    HyDefSettingOverrides extruderlength = FindSetting($"brush_{extruderID}_length", "0");
                    if (extruderlength != null) {
                        extruderY = extruder_pos_y + extruderlength.GetValueAsSingle();
                    }
                    // Worked example: position (10, 20), length 15, i = 0. This gives Y 35, side
                    // strokes at X 2.5 and 17.5, and E values 25, 35, 27 (offset/2 is integer
                    // division, 5/2 = 2) and 30. The floats are formatted in the current culture,
                    // which GetInstance sets to en-US.
                    string strStartCode = $";Start Extruder ==> T{i}\n"
                        + $"G0 F{travelF} X{extruder_pos_x} Y{extruder_pos_y}\n"
                        + $"G1 F{primeF} E{extrudeAmount}\n"
                        + $"G1 F{travelE} E{extrudeAmount + offset * 2}\n"
                        + $"G0 F{travelF}\n"
                        + $"G0 X{extruder_pos_x} Y{extruderY} E{extrudeAmount + offset / 2}\n"
                        + $"G0 X{extruder_pos_x + 7.5 * signX} Y{extruder_pos_y} E{extrudeAmount + offset}\n"
                        + $"G0 X{extruder_pos_x + 7.5 * signX} Y{extruderY}\n"
                        + $"G0 X{extruder_pos_x - 7.5 * signX} Y{extruder_pos_y}\n"
                       + "G92 E0\n";
                    setting.DefaultValue = strStartCode;
                }
                else if (setting != null) {
                    setting.DefaultValue = "";
                }

                HyDefSettingOverrides end_setting = FindExtruderSetting(extruderID, "machine_extruder_end_code");
                if (useWipe && end_setting != null) {
                    HyDefSettingOverrides extruderlength = FindSetting($"brush_{extruderID}_length", "0");
                    if (extruderlength != null) {
                        extruderY = extruder_pos_y + extruderlength.GetValueAsSingle();
                    }
                    // With the same constants, the end code runs feed F45 (90/2) and E values 5,
                    // 30, 5, between two G92 E0 lines that reset the extruder axis.
                    string strEndCode = $";End Extruder ==> T{i}\n"
                                        + "G92 E0\n"
                                        + $"G0 F{travelF} X{extruder_pos_x} Y{extruder_pos_y}\n"
                                        + $"G1 F{travelE / 2} E{offset}\n"
                                        + $"G1 F{travelE} E{offset + extrudeAmount}\n"
                                        + $"G1 F{primeF} E{offset}\n"
                                        + $"G0 F{travelF}\n"
                                        + $"G0 X{extruder_pos_x} Y{extruderY}\n"
                                        + $"G0 X{extruder_pos_x + 7.5 * signX} Y{extruder_pos_y}\n"
                                        + $"G0 X{extruder_pos_x + 7.5 * signX} Y{extruderY}\n"
                                        + $"G0 X{extruder_pos_x - 7.5 * signX} Y{extruder_pos_y}\n"
                                        + "G92 E0\n";
                    end_setting.DefaultValue = strEndCode;
                }
                else if (end_setting != null) {
                    end_setting.DefaultValue = "";
                }
            }
        }
        /// <summary>
        /// Train values that start with "BASE" resolve through GetBasePath, and all others through
        /// GetExtruderPath.
        /// </summary>
        private string MakeExtruderPath(string extruder_id) {
            if (extruder_id.StartsWith("BASE")) {
                return HyJSonUtil.GetBasePath(extruder_id);
            }
            else {
                return HyJSonUtil.GetExtruderPath(extruder_id);
            }
        }

        // DualExtrude Profile Setting을 등록한다.
        private void InitExtruderSetting() {
            // For each extruder, flattens its categories (the first definition of a duplicate key
            // wins) and replaces its dictionary in m_DicExtruderSetting. Without an extruder
            // profile, the extruder copies are then overwritten with the global values and finally
            // with the extruder's own override block, so the extruder's overrides win.
            // SetExtruderProfile also calls this, which rebuilds every extruder and not only the
            // one that changed.
            if (m_AllSetting.Metadata == null || m_AllSetting.Metadata.Extruders == null) {
                return;
            }

            foreach (string extruder in m_AllSetting.Metadata.Extruders.Keys) {
                HyDefFdmPrint oExtruder = m_AllSetting.Metadata.Extruders[extruder];

                Dictionary<string, HyDefSettingOverrides> oCollect = new Dictionary<string, HyDefSettingOverrides>();
                CollectSetting(ref oCollect, oExtruder.SettingCategory);
                if (!m_DicExtruderSetting.ContainsKey(extruder)) {
                    m_DicExtruderSetting.Add(extruder, oCollect);
                }
                else {
                    m_DicExtruderSetting[extruder] = oCollect;
                }

                HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;
                // Runs once per extruder inside the loop, before hasExtruderProfile is checked.
                printSetting.UpdateDeviceListAndSettings();

                if (!printSetting.hasExtruderProfile()) {
                    OverridesExtruderSetting(extruder, m_DicAllSetting);
                    OverridesExtruderSetting(extruder, oExtruder.Overrides);
                }
            }
        }
        /// <summary>
        /// Repeats the two override passes of InitExtruderSetting for one extruder: the global
        /// values first, then that extruder's block. An extruder_nr missing from Extruders throws
        /// KeyNotFoundException.
        /// </summary>
        private void OverrideExtruders(string extruder_nr) {
            if (m_AllSetting.Metadata == null || m_AllSetting.Metadata.Extruders == null) {
                return;
            }
            HyDefFdmPrint oExtruder = m_AllSetting.Metadata.Extruders[extruder_nr];
            OverridesExtruderSetting(extruder_nr, m_DicAllSetting);
            OverridesExtruderSetting(extruder_nr, oExtruder.Overrides);
        }

        /// <summary>
        /// Returns null when the profile has no Metadata. Throws when no profile is loaded.
        /// </summary>
        public Dictionary<string, HyDefFdmPrint> GetExtruders() {
            Dictionary<String, HyDefFdmPrint> extruders = null;
            if (this.AllSetting.Metadata != null) {
                extruders = this.AllSetting.Metadata.Extruders;
            }
            return extruders;
        }

        /// <summary> 기존 선택되어있는 json 파일에 overwrite 해준다. </summary>
        public bool LoadBasicProfileSetting(String strPath) {
            // Copies the override block of another profile file onto the settings already loaded,
            // passing "MenuItems" as the property list to OverwriteValues. In dual mode the write
            // reaches the global copy and every extruder copy. Load errors are swallowed without
            // logging, and true is returned for any non-empty path.
            if (String.IsNullOrEmpty(strPath)) {
                return false;
            }
            try {
                HyDefFdmPrint oMaterial = HyJSonUtil.LoadJsonSettings(strPath);
                String[] arrExcept = { "MenuItems" };
                OverridesSetting(oMaterial.Overrides, arrExcept);
            }
            catch (Exception ex) {
            }
            return true;
        }
        public bool LoadMaterialSetting(string extruder_nr, String strMaterial) {
            try {
                // The material name is looked up in the material profile list. An unknown
                // material, or a profile without a file path, returns false before anything
                // changes.
                MaterialProfile materialProfile = HyOptionManager.GetInstance().PrintSetting.MaterialProfile.GetSpecificProfile(strMaterial);
                if (materialProfile == null || String.IsNullOrEmpty(materialProfile.FilePath)) {
                    return false;
                }
                HyDefFdmPrint oMaterial = HyJSonUtil.LoadJsonSettings(materialProfile.FilePath);
                // The material overrides go to the global copies through the material-specific
                // overwrite, which also receives the key and extruder_nr, and then onto this
                // extruder's own copies.
                OverridesSettingForMaterial(m_DicAllSetting, oMaterial.Overrides, extruder_nr);
                OverridesExtruderSetting(extruder_nr, oMaterial.Overrides);
                int temperature = 0;
                // The material's bed temperature is remembered per extruder, because in dual mode
                // the bed follows whichever extruder prints the adhesion or bottom layers. A
                // material file without material_bed_temperature throws here, and false is
                // returned after the overrides have already been applied.
                int.TryParse(oMaterial.Overrides["material_bed_temperature"].DefaultValue.ToString(), out temperature);
                if (m_DicMaterialBedTemperature.ContainsKey(extruder_nr)) {
                    m_DicMaterialBedTemperature[extruder_nr] = temperature;
                }
                else {
                    m_DicMaterialBedTemperature.Add(extruder_nr, temperature);
                }
                // The empty settingKey counts as bed-related, so in dual mode this always
                // recomputes the bed temperature.
                UpdateBedTemperatureSetting(extruder_nr);
            }
            catch (Exception ex) {
                HyTrace.WriteLineError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads only the global dictionary, with no extruder copies and no limit_to_extruder
        /// redirection. Update* methods use it to write the global copy alongside the extruder one.
        /// </summary>
        public HyDefSettingOverrides FindAllDicSetting(String settingKey, String extruder_nr = "0") {
            try {
                if (!String.IsNullOrEmpty(settingKey) && m_DicAllSetting.ContainsKey(settingKey)) {
                    return m_DicAllSetting[settingKey];
                }
            }
            catch (KeyNotFoundException knex) {
                Console.WriteLine(knex.ToString());
                throw;
            }
            return null;
        }

        /// <summary>
        /// Only keys known globally are resolved. The extruder's copy, after limit_to_extruder
        /// redirection, is preferred, and the global copy is the fallback. A key found only in an
        /// extruder dictionary gives null.
        /// </summary>
        public HyDefSettingOverrides FindSetting(String settingKey, String extruder_nr = "0") {
            try {
                if (!String.IsNullOrEmpty(settingKey) && m_DicAllSetting.ContainsKey(settingKey)) {
                    // Extruder Setting
                    HyDefSettingOverrides setting = FindExtruderSetting(extruder_nr, settingKey);
                    if (setting != null) {
                        return setting;
                    }
                    return m_DicAllSetting[settingKey];
                }
            }
            catch (KeyNotFoundException knex) {
                Console.WriteLine(knex.ToString());
                throw;
            }
            return null;
        }

        public object FindSettingValue(String settingKey, String extruder_nr = "0") {
            HyDefSettingOverrides setting = FindSetting(settingKey, extruder_nr);
            if (setting == null) {
                return null;
            }
            return setting.GetValue();
        }

        /// <summary>
        /// Reads the nullable flag from the global copy. A null flag or an unknown key gives false.
        /// </summary>
        public bool isDontUserSetting(String settingKey) {
            try {
                if (!String.IsNullOrEmpty(settingKey) && m_DicAllSetting.ContainsKey(settingKey)) {
                    if (m_DicAllSetting[settingKey].DontUserSetting == null) {
                        return false;
                    }
                    return (bool)m_DicAllSetting[settingKey].DontUserSetting;
                }
            }
            catch (KeyNotFoundException knex) {
                Console.WriteLine(knex.ToString());
                throw;
            }
            return false;
        }

        /// <summary>
        /// True only when the key is present and its stored object converts to true. A missing
        /// attribute object throws inside the try and is logged, and the result is false.
        /// </summary>
        public bool HasFavoriteAttribute(String settingKey) {
            try {
                Dictionary<string, object> oFavoriteAttribute = m_SettingAttribute.Favorite.Attribute;
                return oFavoriteAttribute.ContainsKey(settingKey) && Convert.ToBoolean(oFavoriteAttribute[settingKey]);
            }
            catch (Exception ex) {
                HyTrace.WriteLineError(ex);
            }
            return false;
        }

        /// <summary>
        /// Inserts or replaces. An empty key falls through to Add and is stored as "". A null key,
        /// or a repeated "" key, throws inside the try and is only logged.
        /// </summary>
        public void UpdateFavoriteAttribute(string settingKey, Object attr) {
            try {
                if (!String.IsNullOrEmpty(settingKey) && m_SettingAttribute.Favorite.Attribute.ContainsKey(settingKey)) {
                    m_SettingAttribute.Favorite.Attribute[settingKey] = attr;
                }
                else {
                    m_SettingAttribute.Favorite.Attribute.Add(settingKey, attr);
                }
            }
            catch (Exception ex) {
                HyTrace.WriteLineError(ex);
            }
        }

        public Object FindFavoriteAttributeSetting(String settingKey) {
            if (String.IsNullOrEmpty(settingKey)) {
                return null;
            }
            Object attr = null;
            if (m_SettingAttribute.Favorite.Attribute.ContainsKey(settingKey)) {
                m_SettingAttribute.Favorite.Attribute.TryGetValue(settingKey, out attr);
            }
            return attr;
        }

        /// <summary>
        /// Reads the same Favorite dictionary as FindFavoriteAttributeSetting, so both return the
        /// same object for a key.
        /// </summary>
        public Object FindBetaAttributeSetting(String settingKey) {
            if (String.IsNullOrEmpty(settingKey)) {
                return null;
            }
            Object attr = null;
            if (m_SettingAttribute.Favorite.Attribute.ContainsKey(settingKey)) {
                m_SettingAttribute.Favorite.Attribute.TryGetValue(settingKey, out attr);
            }
            return attr;
        }

        /// <summary>
        /// Looks the key up in one extruder's dictionary. In dual mode a setting with a
        /// limit_to_extruder expression is evaluated in the Python scope; a result of "-1" or empty
        /// keeps the requested extruder. For example, asking extruder "0" for a key whose
        /// expression evaluates to 1 returns extruder "1"'s copy, provided that extruder has the
        /// key. Only one redirection is followed.
        /// </summary>
        public HyDefSettingOverrides FindExtruderSetting(string extruderKey, string settingKey) {
            if (String.IsNullOrEmpty(extruderKey) || String.IsNullOrEmpty(settingKey)) {
                return null;
            }
            HyDefSettingOverrides oSetting = null;
            if (m_DicExtruderSetting.ContainsKey(extruderKey)) {
                m_DicExtruderSetting[extruderKey].TryGetValue(settingKey, out oSetting);
                if (m_IsDualExtruder && oSetting != null) {
                    string limitExtruder = oSetting.LimitToExtruder;
                    if (!string.IsNullOrEmpty(limitExtruder)) {
                        HyDefSettingOverrides extruderSetting = null;
                        string extruderOverride = CompilePythonExpression(limitExtruder).ToString();
                        if (string.IsNullOrEmpty(extruderOverride) || extruderOverride.Equals("-1")) {
                            extruderOverride = extruderKey.ToString();
                        }
                        if(!extruderOverride.Equals(extruderKey) && m_DicExtruderSetting.ContainsKey(extruderOverride)) {
                            m_DicExtruderSetting[extruderOverride].TryGetValue(settingKey, out extruderSetting);
                            if (extruderSetting != null) {
                                return extruderSetting;
                            }
                        }
                    }
                }
            }
            return oSetting;
        }

        /// <summary>
        /// Raw lookup with no limit_to_extruder redirection. Override passes use it so that each
        /// extruder's own copy is written, even when reads would redirect elsewhere.
        /// </summary>
        private HyDefSettingOverrides _FindExtruderSetting(string extruderKey, string settingKey) {
            if (String.IsNullOrEmpty(extruderKey) || String.IsNullOrEmpty(settingKey)) {
                return null;
            }

            HyDefSettingOverrides oSetting = null;
            if (m_DicExtruderSetting.ContainsKey(extruderKey)) {
                m_DicExtruderSetting[extruderKey].TryGetValue(settingKey, out oSetting);
            }
            return oSetting;
        }

        /// <summary>
        /// Returns the metadata's own dictionary, so a caller that edits it edits the profile.
        /// </summary>
        public Dictionary<string, string> GetExtruderProfile() {
            return m_AllSetting.Metadata.MachineExtruderTrains;
        }

        /// <summary>
        /// Swaps the definition file used by one extruder. Unknown extruder numbers, or the value
        /// already in use, return immediately. The file is reloaded, every extruder is re-indexed
        /// and the changed one is overridden again. If the nozzle type changed, the new file's
        /// default material is loaded; if the size or type changed, the defaults are written and
        /// dependents updated. Finally the Python scope is synced and the profile saved to
        /// StrPathDeviceSetting.
        /// </summary>
        public void SetExtruderProfile(string extruder_nr, string strValue) {
            if (m_AllSetting.Metadata.MachineExtruderTrains.ContainsKey(extruder_nr)) {
                if (m_AllSetting.Metadata.MachineExtruderTrains[extruder_nr].Equals(strValue)) {
                    return;
                }
                float oNozzle_size = 0;
                String oNozzle_type = "";
                float nNozzle_size = 0;
                String nNozzle_type = "";

                // The old nozzle size and type are captured before the swap, so the differences
                // can be detected afterwards.
                HyDefSettingOverrides nozzle = FindSetting("machine_nozzle_size", extruder_nr);
                HyDefSettingOverrides type = FindSetting("extruder_type", extruder_nr);
                if (nozzle != null) {
                    oNozzle_size = nozzle.GetValueAsSingle();
                }
                if (type != null) {
                    oNozzle_type = type.GetValueAsString();
                }
                m_AllSetting.Metadata.MachineExtruderTrains[extruder_nr] = strValue;
                LoadExtruder(extruder_nr, m_AllSetting);
                InitExtruderSetting();
                OverrideExtruders(extruder_nr);

                nozzle = FindSetting("machine_nozzle_size", extruder_nr);
                type = FindSetting("extruder_type", extruder_nr);
                if (nozzle != null) {
                    nNozzle_size = nozzle.GetValueAsSingle();
                }
                if (type != null) {
                    nNozzle_type = type.GetValueAsString();
                }

                if (oNozzle_type != nNozzle_type) {
                    // A fresh parse is used because FindSetting(HyDefFdmPrint, ...) applies that
                    // profile's overrides onto its own category children. The changes then land on
                    // this throwaway object and not on the loaded extruder.
                    HyDefFdmPrint oExtruder = HyJSonUtil.LoadJsonSettings(MakeExtruderPath(strValue));
                    HyDefSettingOverrides material = FindSetting(oExtruder, "material", "material_type");
                    if (material != null) {
                        HyOptionManager.GetInstance().LoadMaterial(extruder_nr, material.GetValueAsString());
                    }
                }

                if (oNozzle_size != nNozzle_size || oNozzle_type != nNozzle_type) {
                    // Writes the new values as defaults on both copies, then propagates them with
                    // includeDefaultSetting = true, so that recalculated dependents also update
                    // their default copies.
                    UpdateSettingDefaultValue(extruder_nr, "machine_nozzle_size", nNozzle_size);
                    UpdateSettingDefaultValue(extruder_nr, "extruder_type", nNozzle_type);
                    UpdateDeviceSetting(extruder_nr, "extruder_type", true);
                    UpdateDeviceSetting(extruder_nr, "machine_nozzle_size", true);
                }


                UpdatePythonScopeVariable();
                SaveExist();
            }
        }

        /// <summary>
        /// A missing key throws KeyNotFoundException, which is written to the console and rethrown.
        /// Null comes back only for an empty key, so callers either check ContainsKey first or let
        /// the exception through.
        /// </summary>
        public HyDefSettingOverrides FindSetting(Dictionary<string, HyDefSettingOverrides> oCollect, String settingKey) {
            try {
                if (!String.IsNullOrEmpty(settingKey)) {
                    return oCollect[settingKey];
                }
            }
            catch (KeyNotFoundException knex) {
                Console.WriteLine(knex.ToString());
                throw;
            }
            return null;
        }

        /// <summary>
        /// Reads the children of one category of a separate profile after applying that profile's
        /// overrides to them in place. Only keys present in the category are overridden. A missing
        /// category throws and is rethrown after logging.
        /// </summary>
        public HyDefSettingOverrides FindSetting(HyDefFdmPrint oDefFdmPrint, String category, String settingKey) {
            try {
                Dictionary<string, HyDefSettingOverrides> oCollect = oDefFdmPrint.SettingCategory[category].Children;
                OverridesSetting(oCollect, oDefFdmPrint.Overrides);
                HyDefSettingOverrides setting = FindSetting(oCollect, settingKey);
                return setting;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Clears dicRoot and flattens every category's nested children into it through the ref
        /// CollectChildSetting, where the first definition of a duplicate key wins.
        /// </summary>
        private void CollectSetting(ref Dictionary<string, HyDefSettingOverrides> dicRoot, Dictionary<string, HyDefSettingCategory> oSettingCategory) {
            if (oSettingCategory == null) {
                return;
            }
			
            dicRoot.Clear();
            foreach (string key in oSettingCategory.Keys) {
                if (oSettingCategory[key].Children != null) {
                    Dictionary<string, HyDefSettingOverrides> oSettings = oSettingCategory[key].Children;
                    CollectChildSetting(ref dicRoot, oSettings);
                }
            }

        }

        /// <summary>
        /// Clears oCollect and flattens through the non-ref CollectChildSetting, where the last
        /// definition of a duplicate key wins. With includeVisibility, hidden categories are
        /// skipped.
        /// </summary>
        public void CollectSetting(Dictionary<string, HyDefSettingOverrides> oCollect, Dictionary<string, HyDefSettingCategory> oSettingCategory, bool includeVisibility = false) {
            if (oCollect == null || oSettingCategory == null) {
                return;
            }

            oCollect.Clear();
            foreach (string key in oSettingCategory.Keys) {
                if (includeVisibility && !oSettingCategory[key].Visible) {
                    continue;
                }
                if (oSettingCategory[key].Children != null) {
                    Dictionary<string, HyDefSettingOverrides> oSettings = oSettingCategory[key].Children;
                    CollectChildSetting(oCollect, oSettings);
                }
            }

        }

        /// <summary>
        /// Same traversal without clearing, so the categories are merged into the entries already
        /// present, and later definitions replace earlier ones.
        /// </summary>
        public void CollectSettingMerge(Dictionary<string, HyDefSettingOverrides> oCollect, Dictionary<string, HyDefSettingCategory> oSettingCategory) {
            if (oCollect == null || oSettingCategory == null) {
                return;
            }
            foreach (string key in oSettingCategory.Keys) {
                if (oSettingCategory[key].Children != null) {
                    Dictionary<string, HyDefSettingOverrides> oSettings = oSettingCategory[key].Children;
                    CollectChildSetting(oCollect, oSettings);
                }
            }

        }

        /// <summary>
        /// The parent is added before its children are visited, and an existing key is left alone.
        /// Given A containing B, and a later category defining B again, the first B is kept.
        /// </summary>
        private void CollectChildSetting(ref Dictionary<string, HyDefSettingOverrides> dicRoot, Dictionary<string, HyDefSettingOverrides> oSettings) {
            if (oSettings == null) {
                return;
            }
            foreach (string key in oSettings.Keys) {
                if (!dicRoot.ContainsKey(key)) {
                    dicRoot.Add(key, oSettings[key]);
                }

                if (oSettings[key].Children != null) {
                    Dictionary<string, HyDefSettingOverrides> oSettingsChildren = oSettings[key].Children;
                    CollectChildSetting(ref dicRoot, oSettingsChildren);
                }
            }
        }

        /// <summary>
        /// Children are visited first and the parent is inserted or replaced afterwards. In the
        /// same A, B example, the later B replaces the earlier one.
        /// </summary>
        private void CollectChildSetting(Dictionary<string, HyDefSettingOverrides> oCollect, Dictionary<string, HyDefSettingOverrides> oSettings) {
            if (oSettings == null) {
                return;
            }
            foreach (string key in oSettings.Keys) {
                if (oSettings[key].Children != null) {
                    Dictionary<string, HyDefSettingOverrides> oSettingsChildren = oSettings[key].Children;
                    CollectChildSetting(oCollect, oSettingsChildren);
                }

              
                if (oCollect.ContainsKey(key)) {
                    oCollect[key] = oSettings[key];
                }
                else {
                    oCollect.Add(key, oSettings[key]);
                }
            }
        }

        /// <summary>
        /// Each override key is resolved through FindSetting, which gives the extruder "0" copy
        /// when one exists and the global copy otherwise. Keys missing from the global dictionary
        /// hand null to OverwriteValues.
        /// </summary>
        private void OverridesSetting(Dictionary<string, HyDefSettingOverrides> oOverrides) {
            if (oOverrides == null) {
                return;
            }
            foreach (string key in oOverrides.Keys) {
                String[] arrCopy = { "DontUserSetting" };
                HyJSonUtil.OverwriteValues<HyDefSetting>(FindSetting(key), oOverrides[key], arrCopy);
            }
        }

        /// <summary>
        /// Writes each override onto the extruder's own copy, with no limit_to_extruder
        /// redirection.
        /// </summary>
        private void OverridesExtruderSetting(string extrudeKey, Dictionary<string, HyDefSettingOverrides> oOverrides) {
            if (oOverrides == null) {
                return;
            }

            foreach (string key in oOverrides.Keys) {
                HyJSonUtil.OverwriteValues<HyDefSetting>(_FindExtruderSetting(extrudeKey, key), oOverrides[key]);
            }
        }

        /// <summary>
        /// Evaluates the global setting's limit_to_extruder expression and returns its text, such
        /// as "1" or "-1". Returns null when the key is unknown or the setting has no expression.
        /// </summary>
        public String FindExtruderNr(String settingKey) {
            String extruderNr = null;
            if (m_DicAllSetting.ContainsKey(settingKey)) {
                HyDefSettingOverrides oSetting = null;
                m_DicAllSetting.TryGetValue(settingKey, out oSetting);
                if (oSetting != null) {
                    String limitExtruder = oSetting.LimitToExtruder;
                    if (!string.IsNullOrEmpty(limitExtruder)) {
                        extruderNr = CompilePythonExpression(limitExtruder).ToString();
                    }
                }
            }
            return extruderNr;
        }

        /// <summary>
        /// Override keys absent from oCollect are skipped. The material-specific overwrite also
        /// receives the key and the extruder number.
        /// </summary>
        private void OverridesSettingForMaterial(Dictionary<string, HyDefSettingOverrides> oCollect, Dictionary<string, HyDefSettingOverrides> oOverrides, string extruder_nr = null) {
            if (oOverrides == null) {
                return;
            }
            foreach (string key in oOverrides.Keys) {
                if (oCollect.ContainsKey(key)) {
                    HyJSonUtil.OverwriteValuesForMaterial(key, FindSetting(oCollect, key), oOverrides[key], extruder_nr);
                }
            }
        }
        /// <summary>
        /// Override keys absent from oCollect are skipped, so a partial category can be overridden
        /// without a KeyNotFoundException.
        /// </summary>
        private void OverridesSetting(Dictionary<string, HyDefSettingOverrides> oCollect, Dictionary<string, HyDefSettingOverrides> oOverrides, string extruder_nr = null) {
            if (oOverrides == null) {
                return;
            }
            foreach (string key in oOverrides.Keys) {
                if (oCollect.ContainsKey(key)) {
                    HyJSonUtil.OverwriteValues<HyDefSetting>(FindSetting(oCollect, key), oOverrides[key]);
                }
            }
        }

        /// <summary>
        /// With one extruder, a single write goes to the resolved copy. In dual mode the override
        /// reaches the global copy and every extruder's own copy, so no extruder keeps a stale
        /// value. Dual mode needs Metadata.Extruders to be set.
        /// </summary>
        private void OverridesSetting(Dictionary<string, HyDefSettingOverrides> oOverrides, String[] valueCopy) {
            if (oOverrides == null) {
                return;
            }
            foreach (string key in oOverrides.Keys) {
                if (!m_IsDualExtruder) {
                    HyJSonUtil.OverwriteValues(FindSetting(key), oOverrides[key], valueCopy);
                }
                else {
                    HyJSonUtil.OverwriteValues(FindAllDicSetting(key), oOverrides[key], valueCopy);
                    foreach (String extruder in m_AllSetting.Metadata.Extruders.Keys) {
                        HyJSonUtil.OverwriteValues(_FindExtruderSetting(extruder, key), oOverrides[key], valueCopy);
                    }
                }
            }
        }

        /// <summary>
        /// Does not check ContainsKey, so an override key missing from oCollect throws from
        /// FindSetting(dictionary, key).
        /// </summary>
        private void OverridesSetting(Dictionary<string, HyDefSettingOverrides> oCollect, Dictionary<string, HyDefSettingOverrides> oOverrides, String[] valueCopy) {
            if (oOverrides == null) {
                return;
            }
            foreach (string key in oOverrides.Keys) {
                HyJSonUtil.OverwriteValues(FindSetting(oCollect, key), oOverrides[key], valueCopy);
            }
        }

        /// <summary>
        /// Copies each listed key from the source setting to the target setting. A null list does
        /// nothing, and a key missing from either dictionary throws.
        /// </summary>
        private void OverridesSetting(Dictionary<string, HyDefSettingOverrides> oTarget, Dictionary<string, HyDefSettingOverrides> oSource, List<string> keys) {
            if (keys == null) {
                return;
            }
            foreach (string key in keys) {
                HyJSonUtil.OverwriteValues<HyDefSettingOverrides>(FindSetting(oTarget, key), FindSetting(oSource, key));
            }
        }

        private void InitLimitExtruderNr() {
            //HyCategorySetting 을 Extruder 갯수만큼 만들어준다.
            //Collect를 작성하기 위해 for를 돌릴 때 Iterator.remove() 오류 문제 발생방지를 위해 List로 바꾸어준다.
            //또한 이를 위해  Linq를 사용한다.
            String baseId = HyOptionManager.GetInstance().PrintSetting.ExtruderBaseId;
            // Runs only in dual mode, and only when the base extruder does not have the category
            // yet, so repeated loads do not add it twice. A base id missing from Extruders throws,
            // and LoadDeviceSetting logs the error.
            if (!m_IsDualExtruder || m_AllSetting.Metadata.Extruders[baseId].SettingCategory
                .ContainsKey("limit_extruder_category")) {
                return;
            }
            int index = 0;
            var cateList = new List<HyDefSettingCategory>();
            // One empty category per extruder. cateList[index] lines up with the extruder because
            // Extruders is not modified between the loops that enumerate its keys.
            foreach (string key in m_AllSetting.Metadata.Extruders.Keys) {
                HyDefSettingCategory category = new HyDefSettingCategory();
                category.Label = "limit_extruder_category";
                category.Type = "category";
                category.Children = new Dictionary<string, HyDefSettingOverrides>();
                cateList.Add(category);
            }

            index = 0;
            // add limit_lextruder category
            foreach (string key in m_AllSetting.Metadata.Extruders.Keys) {
                m_AllSetting.Metadata.Extruders[key].SettingCategory.Add("limit_extruder_category", cateList[index]);
                index++;
            }
            String[] keys = m_DicExtruderNrSetting.Keys.ToList().ToArray();
            foreach (String key in keys) {
                HyDefSettingOverrides setting = null;
                m_DicExtruderNrSetting.TryGetValue(key, out setting);
                // Only per-extruder settings that extruder "0" lacks are added, so the dictionary
                // for extruder "0" must already be built by InitExtruderSetting.
                if (setting != null && !m_DicExtruderSetting["0"].ContainsKey(key)) {
                    index = 0;
                    foreach (String ext_key in m_AllSetting.Metadata.Extruders.Keys) {
                        // Compares the setting key against that extruder's category keys, not its
                        // setting keys.
                        if (!m_AllSetting.Metadata.Extruders[ext_key].SettingCategory.ContainsKey(key)) {
                            // extruder = key 없을 때 extruder category에 밀어 넣어준다.
                            HyDefSettingCategory category = cateList[index];
                            // HyDefSetting copy 또한 해서, limit_to_extruder의 key와 떨어져 있게끔 한다.
                            HyDefSettingOverrides overrideSetting = (HyDefSettingOverrides)setting.Clone();
                            // The clone is detached from the setting held in limit_to_extruder.
                            // Dropping its Children keeps the nested subtree from being copied
                            // into every extruder. These additions reach m_DicExtruderSetting only
                            // when InitExtruderSetting collects again.
                            overrideSetting.Children = null;
                            category.Children.Add(key, overrideSetting);
                        }
                        index++;
                    }
                }
            }



        }
        /// <summary>
        /// Builds the reverse dependency map. Each token containing an underscore in a setting's
        /// value or enabled expression (split on space and parentheses) is taken as a setting it
        /// depends on. For example, the value "layer_height * 2" on key K records layer_height →
        /// {K}. In dual mode, per-extruder settings are also recorded, and InfluenceValue rules are
        /// parsed. Nothing is cleared first, so a second run from SetForceUpdate only adds entries.
        /// </summary>
        private void AffectsSetting() {
            foreach (String key in m_DicAllSetting.Keys.ToList()) {
                HyDefSettingOverrides setting = FindSetting(key);
                if (setting != null) {
                    if (!string.IsNullOrEmpty(setting.Value)) {
                        string[] arrSelectSetting = setting.Value.Split(new char[] { ' ', '(', ')' });
                        foreach (string settingValue in arrSelectSetting) {
                            if (settingValue.Contains("_")) {
                                AddAffectsSetting(ref m_DicAffectsSetting, settingValue, key);
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(Convert.ToString(setting.Enabled))) {
                        string[] arrSelectSetting = Convert.ToString(setting.Enabled).Split(new char[] { ' ', '(', ')' });
                        foreach (string settingValue in arrSelectSetting) {
                            if (settingValue.Contains("_")) {
                                AddAffectsSetting(ref m_DicAffectsSetting, settingValue, key);
                            }
                        }
                    }
                    // A setting with a limit expression is recorded once, the first time one of
                    // its tokens contains an underscore. A setting that is only settable per
                    // extruder is inserted or replaced instead.
                    if (m_IsDualExtruder) {
                        if (!string.IsNullOrEmpty(setting.LimitToExtruder) || setting.SettablePerExtruder) {
                            string limitExtruder = setting.LimitToExtruder;
                            if (!string.IsNullOrEmpty(limitExtruder)) {
                                string[] arrSelectSetting = limitExtruder.Split(new char[] { ' ', '(', ')' });
                                foreach (string settingValue in arrSelectSetting) {
                                    if (settingValue.Contains("_")) {
                                        AddAffectsSetting(ref m_DicAffectsSetting, settingValue, key);
                                        if (!m_DicExtruderNrSetting.ContainsKey(key)) {
                                            m_DicExtruderNrSetting.Add(key, setting);
                                        }
                                    }
                                }
                            }
                            else {
                                if (!m_DicExtruderNrSetting.ContainsKey(key)) {
                                    m_DicExtruderNrSetting.Add(key, setting);
                                }
                                else {
                                    m_DicExtruderNrSetting[key] = setting;
                                }
                            }
                        }
                    }
                    // In dual mode the influence rules come from the global definition, because
                    // FindSetting may return an extruder copy.
                    HyDefSettingOverrides oAllSetting = !m_IsDualExtruder? setting: FindAllDicSetting(key);
                    if (!String.IsNullOrEmpty(oAllSetting.InfluenceValue)) {
                        JavaScriptSerializer serializer = new JavaScriptSerializer();
                        // InfluenceValue is a JSON list of string maps. For example, [{"x_src":
                        // "x_src / 2"}] on key K stores m_DicInfluenceValueSetting["x_src"][K] =
                        // "x_src / 2", which UpdateInfluenceSetting evaluates when x_src is
                        // edited.
                        List<Dictionary<string, string>> lstSetting = serializer.Deserialize<List<Dictionary<string, string>>>(oAllSetting.InfluenceValue);
                        if (lstSetting != null) {
                            foreach (Dictionary<string, string> dic in lstSetting) {
                                foreach (String Infkey in dic.Keys) {
                                    Dictionary<string, string> aInfluenceSetting = null;
                                    if (!m_DicInfluenceValueSetting.ContainsKey(Infkey)) {
                                        aInfluenceSetting = new Dictionary<string, string>();
                                    }
                                    else {
                                        aInfluenceSetting = m_DicInfluenceValueSetting[Infkey];
                                    }
                                    if (!aInfluenceSetting.ContainsKey(key)) {
                                        aInfluenceSetting.Add(key, dic[Infkey]);
                                    }
                                    else {
                                        aInfluenceSetting[key] = dic[Infkey];
                                    }
                                    m_DicInfluenceValueSetting[Infkey] = aInfluenceSetting;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the set on first use. HashSet ignores a dependent that is already recorded.
        /// </summary>
        private void AddAffectsSetting(ref Dictionary<string, HashSet<string>> dicSource, string key, string setting) {
            if (!dicSource.ContainsKey(key)) {
                dicSource.Add(key, new HashSet<string>());
            }
            dicSource[key].Add(setting);


        }

        /// <summary>
        /// Collects the transitive dependents of key by depth-first search. listAffectsSetting is
        /// the visited list that stops cycles. For example, a → {b} and b → {c} starting from a
        /// gives [b, c]. It walks m_DicAffectsSetting whatever dictionary is passed as dicSource.
        /// </summary>
        private void AddAffectsSetting(ref Dictionary<string, HashSet<string>> dicSource, string key, ref List<string> listAffectsSetting) {
            if (!m_DicAffectsSetting.ContainsKey(key)) {
                return;
            }
            foreach (string settingValue in m_DicAffectsSetting[key]) {
                if (!listAffectsSetting.Contains(settingValue)) {
                    listAffectsSetting.Add(settingValue);
                    AddAffectsSetting(ref dicSource, settingValue, ref listAffectsSetting);
                }
            }
        }

        /// <summary>
        /// Recomputes defaults in three steps. First, each top-level child of every extruder
        /// category pushes its value into the scope and cascades. Next, the global tree is
        /// evaluated recursively from its value expressions. Last, the scope and enabled flags are
        /// synced.
        /// </summary>
        public void LoadDefaultValue() {
            foreach (string extruder_nr in m_AllSetting.Metadata.Extruders.Keys.ToList()) {
                HyDefFdmPrint oExtruder = m_AllSetting.Metadata.Extruders[extruder_nr];
                foreach (String categoryKey in oExtruder.SettingCategory.Keys.ToList()) {
                    HyDefSettingCategory category = oExtruder.SettingCategory[categoryKey];
                    foreach (string childKey in category.Children.Keys.ToList()) {
                        HyDefSettingOverrides setting = category.Children[childKey];
                        UpdateSettingDefaultValue(extruder_nr, childKey);
                    }
                }
            }

            Dictionary<String, HyDefSettingCategory> dicOverrideSetCategory = m_AllSetting.SettingCategory;
            foreach (String categoryKey in dicOverrideSetCategory.Keys.ToList()) {
                UpdateSettingDefaultValue(dicOverrideSetCategory[categoryKey].Children);
            }
            UpdatePythonScopeVariable();
        }

        /// <summary>
        /// Unlike FindSetting, this falls back to the global dictionary through the indexer, so a
        /// key missing everywhere throws KeyNotFoundException instead of returning null.
        /// </summary>
        public HyDefSettingOverrides FindDefaultSetting(string strKey, string extruder_nr = "0") {
            HyDefSettingOverrides setting = FindExtruderSetting(extruder_nr, strKey);
            if (setting == null) {
                return m_DicAllSetting[strKey];
            }
            return setting;
        }

        /// <summary>
        /// Snapshot of the current global values, used to seed the Python scope so that expressions
        /// can refer to setting keys as variables.
        /// </summary>
        public Dictionary<string, object> GetGlobalVariable() {
            Dictionary<string, object> dicAttribute = new Dictionary<string, object>();
            foreach (var kvPair in m_DicAllSetting) {
                dicAttribute.Add(kvPair.Key, kvPair.Value.GetValue());
            }
            return dicAttribute;
        }

        /// <summary>
        /// Builds one protobuf Extruder per extruder dictionary. A non-numeric key gives Id 0. Each
        /// key is resolved with that extruder's number, which includes limit redirection and the
        /// global fallback; keys absent globally fall back to the raw extruder entry.
        /// </summary>
        public RepeatedField<Extruder> GetExtruderSettings() {
            RepeatedField<Extruder> extruderSettings = new RepeatedField<Extruder>();
            foreach (var kvPair in m_DicExtruderSetting) {
                Extruder eSettings = new Extruder();
                int extruder_id = 0;
                int.TryParse(kvPair.Key, out extruder_id);
                eSettings.Id = extruder_id;
                RepeatedField<Setting> dicSettings = new RepeatedField<Setting>();
                foreach (var extruderKvPair in kvPair.Value) {
                    string name = extruderKvPair.Key;
                    HyDefSettingOverrides setting = FindSetting(extruderKvPair.Key, kvPair.Key);
                    Object value = setting != null ? setting.GetValidValue() : extruderKvPair.Value.GetValidValue();
                    dicSettings.Add(new Setting() { Name = name, Value = value.ToString() });
                }
                eSettings.Settings = new SettingList() { Settings = dicSettings };
                extruderSettings.Add(eSettings);
            }
            return extruderSettings;
        }

        /// <summary>
        /// Builds one extruder's list from the global keys. Any exception is logged and ends the
        /// loop, returning the settings collected so far.
        /// </summary>
        public RepeatedField<Setting> GetExtruderSettings(int extId) {
            RepeatedField<Setting> dicAttribute = new RepeatedField<Setting>();
            try {
                foreach (var kvPair in m_DicAllSetting) {
                    String settingkey = kvPair.Key;
                    HyDefSettingOverrides setting = FindSetting(settingkey); //# all extruder levle 에 있는 Setting 값
                    // *_extruder_nr keys are sent only when settable_per_meshgroup is null or
                    // true. A value of "-1" or empty is replaced by this extruder's id; for
                    // example, with extId 1 a "-1" is sent as "1".
                    if (settingkey.EndsWith("_extruder_nr")) {
                        if (kvPair.Value.SettablePerMeshgroup == null || (bool)kvPair.Value.SettablePerMeshgroup) {
                            String value = (setting.GetValidValue().ToString());
                            if (String.IsNullOrEmpty(value) || value.Equals("-1")) {
                                value = extId.ToString();
                            }
                            dicAttribute.Add(new Setting() { Name = settingkey, Value = value });
                        }
                        continue;
                    }
                    else {
                        // Keys without a limit_to_extruder expression keep the value resolved
                        // through extruder "0", even when extId names another extruder.
                        if (String.IsNullOrEmpty(m_DicAllSetting[settingkey].LimitToExtruder)) {
                            dicAttribute.Add(new Setting() { Name = settingkey, Value = setting.GetValidValue().ToString() });
                            continue;
                        }
                        setting = FindExtruderSetting(extId.ToString(), settingkey) ?? setting;
                        dicAttribute.Add(new Setting() { Name = settingkey, Value = setting.GetValidValue().ToString() });
                        continue;

                    }
                }
            }
            catch (Exception ex) {
                HyTrace.WriteLineError(ex);

            }
            return dicAttribute;
        }

        /// <summary>
        /// Exports every global key as a string. A failure on one key is logged and skips only the
        /// rest of that key.
        /// </summary>
        public SettingList GetGlobalSettings() {
            RepeatedField<Setting> listSettings = new RepeatedField<Setting>();
            foreach (var kvPair in m_DicAllSetting) {
                String key = kvPair.Key;
                string type = kvPair.Value.Type;
                Object value = (object)kvPair.Value.GetValidValue();
                try {
                    // The stored value is replaced by the prepare commands joined in insertion
                    // order.
                    if (key == "machine_prepare_gcode") {
                        value = m_ArrPrepareCommand;
                        string prepare_gcode = "";
                        foreach (string strTemp in m_ArrPrepareCommand) {
                            prepare_gcode += strTemp;
                        }
                        listSettings.Add(new Setting() { Name = key, Value = prepare_gcode });
                    }
                    else {
                        listSettings.Add(new Setting() { Name = key, Value = value.ToString() });
                    }
                    // Each prime tower coordinate is added a second time with a fixed offset, so
                    // the key appears twice in the list: first the raw value, then, for example,
                    // 100 → "127.5" for X or 100 → "120" for Y.
                    if (key == "prime_tower_position_x") {
                        float offsetX = 27.5f;
                        value = (Convert.ToSingle(value) + offsetX).ToString();
                        listSettings.Add(new Setting() { Name = key, Value = value.ToString() });
                    }
                    if (key == "prime_tower_position_y") {
                        float offsetY = 20.0f;
                        value = (Convert.ToSingle(value) + offsetY).ToString();
                        listSettings.Add(new Setting() { Name = key, Value = value.ToString() });
                    }
                }
                catch (Exception ex) {
                    HyTrace.WriteLineError(ex);
                }

            }
            return new SettingList() { Settings = listSettings };
        }

        /// <summary>
        /// Lists the settings whose limit_to_extruder expression evaluates to a concrete extruder.
        /// Empty results are treated as -1, and -1 is left out. An exception is logged and returns
        /// the entries gathered before it.
        /// </summary>
        public RepeatedField<SettingExtruder> GetLimitToExtruder() {
            RepeatedField<SettingExtruder> lstETools = new RepeatedField<SettingExtruder>();
            try {
                foreach (var kvPair in m_DicAllSetting) {
                    String key = kvPair.Key;
                    String limitExtruder = m_DicAllSetting[key].LimitToExtruder;
                    if (!string.IsNullOrEmpty(limitExtruder)) {
                        string evaluate = CompilePythonExpression(limitExtruder).ToString();
                        if (string.IsNullOrEmpty(evaluate)) {
                            evaluate = "-1";
                        }
                        int eTool = -1;
                        int.TryParse(evaluate, out eTool);

                        if (eTool != -1) {
                            lstETools.Add(new SettingExtruder() { Name = key, Extruder = eTool });
                        }
                    }
                }
            }
            catch (Exception ex) {
                HyTrace.WriteLineError(ex);

            }
            return lstETools;
        }

        /// <summary>
        /// Writes the whole profile tree, metadata and extruder links included, to
        /// StrPathDeviceSetting.
        /// </summary>
        internal void SaveExist() {
            HyJSonUtil.SaveJsonSetting<HyDefFdmPrint>(StrPathDeviceSetting, AllSetting);
        }

        public void SaveJsonAttribute() {
            HyJSonUtil.SaveJsonSetting<HyDefSettingAttribute>(HyOptionManager.GetInstance().PrintSetting.UserAttrPath, m_SettingAttribute);
        }

        /// <summary>
        /// Serializes through a temporary file, then copies its bytes into outStream while holding
        /// a lock on the stream. The stream's position ends after the written bytes, and the
        /// temporary file is deleted afterwards.
        /// </summary>
        public void SaveExist(ref MemoryStream outStream) {
            var tempFileName = System.IO.Path.GetTempFileName();

            HyJSonUtil.SaveJsonSetting<HyDefFdmPrint>(tempFileName, AllSetting);
            lock (outStream) {
                using (var inStream = new FileStream(tempFileName, FileMode.Open, FileAccess.Read)) {
                    var zipBytes = new byte[inStream.Length];
                    inStream.Read(zipBytes, 0, (int)inStream.Length);
                    outStream.Write(zipBytes, 0, (int)inStream.Length);
                }
            }

            System.IO.File.Delete(tempFileName);
        }

        /// <summary>
        /// For every extruder and global key, resets the default to the one found by
        /// FindDefaultSetting (the extruder copy, or the global one) and clears the user value on
        /// both copies. Both writes touch the global copy, so it ends with the values of the last
        /// extruder enumerated. The key arrays are snapshots taken before the loop.
        /// </summary>
        public void InitSettingUserValue() {
            String[] arrExtruderKeys = m_DicExtruderSetting.Keys.ToList().ToArray();
            String[] arrKeys = m_DicAllSetting.Keys.ToList().ToArray();
            foreach (string kEtruder in arrExtruderKeys) {
                foreach (String settingkey in arrKeys) {

                    Object oValue = FindDefaultSetting(settingkey, kEtruder).DefaultValue;
                    UpdateSettingDefaultValue(kEtruder, settingkey, oValue);
                    //Profile이 열릴 때 Default Value가 Value로 Over된다.
                    UpdateSettingUserValue(kEtruder, settingkey, null);
                }
            }
        }

        /// <summary>
        /// Writes each extruder's current material_type value back as its default on both copies,
        /// so the chosen material becomes the baseline.
        /// </summary>
        public void InitSettingMaterialType() {
            foreach (string extruderKey in m_DicExtruderSetting.Keys.ToList()) {
                HyDefSettingOverrides materialKeySetting = FindDefaultSetting("material_type", extruderKey);
                if (materialKeySetting != null) {
                    UpdateSettingDefaultValue(extruderKey, "material_type", materialKeySetting.GetValueAsString());
                }
            }
        }


        // profile load and all Setting InitSetting
        private void UpdateSettingDefaultValue(String extruder_nr, string settingKey) {
            // Pushes the current value into the scope, then cascades to dependents without
            // touching default copies (isDefault false), applies influence rules and, in dual
            // mode, rechecks the bed temperature. Unknown keys return before anything changes.
            if (m_ScriptEngine == null || m_ScriptScope == null) {
                InitPythonScriptEngine();
            }
            HyDefSettingOverrides setting = FindSetting(settingKey,extruder_nr);
            if (setting == null) {
                return;
            }
            m_ScriptScope.SetVariable(settingKey, setting.GetValue());
            UpdateAffectSetting(settingKey, false, extruder_nr);

            UpdateInfluenceSetting(extruder_nr, settingKey, setting); // Printspeed가 travel zhspeed 영향 줄 때
            UpdateBedTemperatureSetting(extruder_nr,settingKey);

        }
        // profile load and setting InitSetting
        private void UpdateSettingDefaultValue(Dictionary<string, HyDefSettingOverrides> settingChildren) {
            // Recursive pass over a setting tree. A setting whose enabled expression is false, or
            // fails to evaluate, is skipped together with its whole subtree. A setting without a
            // user value gets its DefaultValue recomputed from its value expression and pushed
            // into the scope. Parents are processed before their children, so child expressions
            // see the parent's new value.
            if (settingChildren == null || settingChildren.Count == 0) {
                return;
            }
            foreach (string settingkey in settingChildren.Keys.ToList()) {
                HyDefSettingOverrides setting = settingChildren[settingkey];
                if(setting == null) {
                    continue;
                }
                if (setting.Enabled != null) {
                    try {
                        if (!Convert.ToBoolean(CompilePythonExpression(Convert.ToString(setting.Enabled)))) {
                            continue;
                        }
                    }
                    catch (Exception ex) {
                        continue;
                    }
                }
                if (setting.UserValue == null) {

                    string value = setting.Value;
                    if (!string.IsNullOrEmpty(value)) {
                        setting.DefaultValue = CompilePythonExpression(value);
                    }
                    // Settings with a user value are neither recomputed nor pushed here, so the
                    // scope keeps whatever value it already held for them.
                    m_ScriptScope.SetVariable(settingkey, setting.GetValue());
                }
                if (setting.Children != null && setting.Children.Count > 0) {
                    UpdateSettingDefaultValue(setting.Children);
                }
            }
        }

        // user Interaction  all
        public void UpdateSettingDefaultValue(String extruder_nr, String key, Object value) {
            // Writes the default to the global copy and to the extruder copy. That copy is
            // resolved with limit_to_extruder redirection, so the write may land on another
            // extruder's copy.
            var oAllSetting = FindAllDicSetting(key, "0");
            HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;
            if (oAllSetting != null) {
                oAllSetting.SetDefaultValue(value);
            }
            HyDefSettingOverrides extruderSetting = FindExtruderSetting(extruder_nr, key);
            if (extruderSetting != null) {
                extruderSetting.SetDefaultValue(value);
            }
        }

        // user Interaction extruer
        public void UpdateSettingUserValue(String extruder_nr, String key, Object value) {
            // Same pairing as UpdateSettingDefaultValue, for user values; passing null clears the
            // override on both copies.
            var oAllSetting = FindAllDicSetting(key, "0");
            HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;

            if (oAllSetting != null) {
                oAllSetting.SetUserValue(value);
            }
            HyDefSettingOverrides extruderSetting = FindExtruderSetting(extruder_nr, key);
            if (extruderSetting != null) {
                extruderSetting.SetUserValue(value);
            }
        }

        public void UpdateBasicOptionSettingUserValue(string selectedExtruder, string key, Object value) {

            // Stores the user value, then propagates it. UpdateDeviceSetting pushes the scope,
            // cascades dependents, applies influence rules and checks the bed temperature.
            UpdateSettingUserValue(selectedExtruder, key, value);
            UpdateDeviceSetting(selectedExtruder, key);
        }

        /// <summary>
        /// Sets the enabled flag on the global copy and on the resolved extruder copy.
        /// </summary>
        public void UpdateSettingEnable(String extruder_nr, String key, bool bEnable) {
            HyDefSettingOverrides oAllSetting = FindAllDicSetting(key, "0");
            if (oAllSetting != null) {
                oAllSetting.SetDefaultEnable(bEnable);
            }
            HyDefSettingOverrides extruderSetting = FindExtruderSetting(extruder_nr, key);
            if (extruderSetting != null) {
                extruderSetting.SetDefaultEnable(bEnable);
            }
        }

        /// <summary>
        /// Returns the extruder's material_type, respelled to a matching option when the value
        /// equals that option lowercased or uppercased. For example, "pla" becomes "Pla" when the
        /// options contain "Pla", while "Pla" stays as it is against an option "PLA". Returns null
        /// when the extruder has no material_type.
        /// </summary>
        public String GetMaterialType(string extruder_nr = "0") {
            HyDefSettingOverrides extruderSetting = FindExtruderSetting(extruder_nr, "material_type");
            if (extruderSetting == null) {
                return null;
            }
            String strMaterial = extruderSetting.GetValue().ToString();
            GetInstance().GetMaterialOptionList(extruder_nr).ForEach(x => {
                if (strMaterial.Equals(x.ToLower()) || strMaterial.Equals(x.ToUpper())) {
                    strMaterial = x;
                }
            });
            return strMaterial;
        }

        public List<string> GetMaterialOptionList(String extruder_nr) {
            List<String> list = new List<String>();
            var materialSetting = FindExtruderSetting(extruder_nr, "material_type");
            if (materialSetting != null && materialSetting.Options != null) {
                // Uses the option values, not the keys, converted to strings. Without the setting
                // or its options the list is empty.
                list = materialSetting.Options.Select(item => Convert.ToString(item.Value)).ToList<String>();
            }
            return list;
        }

        public RepeatedField<Setting> GetUserSettings() {
            RepeatedField<Setting> listSettings = new RepeatedField<Setting>();
            foreach (var kvPair in m_DicUserSettings) {
                listSettings.Add(new Setting() { Name = kvPair.Key, Value = kvPair.Value });
            }
            return listSettings;
        }
        /// <summary>
        /// Appends to an existing key using Environment.NewLine, so "a" followed by "b" stores "a",
        /// a newline and "b". An empty key or value is ignored.
        /// </summary>
        public void SetUserSetting(String key, String value) {
            if (String.IsNullOrEmpty(key) || String.IsNullOrEmpty(value)) {
                return;
            }
            if (m_DicUserSettings.ContainsKey(key)) {
                m_DicUserSettings[key] = String.Format("{0}{1}{2}", m_DicUserSettings[key], Environment.NewLine, value);
            }
            else {
                m_DicUserSettings.Add(key, value);
            }
        }

        public void RemoveUserSetting(String key) {
            if (String.IsNullOrEmpty(key)) {
                return;
            }
            // Removing a key that is not present does nothing.
            m_DicUserSettings.Remove(key);
        }
        public void ResetUserSetting() {
            m_DicUserSettings.Clear();
        }

        /// <summary>
        /// Defines the helper functions that profile expressions call. Each one returns its key
        /// argument converted by type: a str stays a str, a bool stays a bool, and anything else
        /// becomes float. In Python the second extruderValue definition rebinds the name, so the
        /// bound function takes (nr, key).
        /// </summary>
        private void InitPythonScriptEngine() {
            string script = "\r\n"
                            + "def basicFunction(key):\r\n"
                            + "    if isinstance(key, str):\r\n"
                            + "        return str(key)\r\n"
                            + "    elif isinstance(key, bool):\r\n"
                            + "        return bool(key)\r\n"
                            + "    else:\r\n"
                            + "        return float(key)\r\n"
                            + "\r\n"
                            + "def resolveOrValue(key):\r\n"
                            + "    return basicFunction(key)\r\n"
                            + "\r\n"
                            + "def extruderValue(key):\r\n"
                            + "    return basicFunction(key)\r\n"
                            + "\r\n"
                            + "def extruderValues(key):\r\n"
                            + "    return basicFunction(key)\r\n\r\n"
                            + "def extruderValue(nr, key):\r\n"
                            + "    return basicFunction(key)\r\n";
            if (m_ScriptEngine == null) {
                m_ScriptEngine = Python.CreateEngine();
            }
            if (m_ScriptScope == null) {
                // The scope is created once, seeded with the current global values. Every Update*
                // method needs it before calling SetVariable, which is why they call this method
                // lazily.
                m_ScriptScope = m_ScriptEngine.CreateScope(this.GetGlobalVariable());
            }

            // math is imported and the helper script run on every call, so calling this again
            // redefines the helpers without touching the existing variables.
            Python.ImportModule(m_ScriptScope, "math");
            m_ScriptEngine.Execute(script, m_ScriptScope);
        }

        /// <summary>
        /// Global settings first, then the extruder copies.
        /// </summary>
        public void UpdatePythonScopeVariable() {
            UpdateDevicePythonVariable(m_DicAllSetting);
            UpdateExtruderPythonVariable();
        }

        /// <summary>
        /// Two passes over a snapshot of the keys. The first writes every value into the scope; the
        /// second evaluates each enabled expression, so every expression sees the full set of
        /// values. Both run in parallel, and a failure on one key is printed and skipped.
        /// </summary>
        public void UpdateDevicePythonVariable(Dictionary<String, HyDefSettingOverrides> DicSettings) {
            if (m_ScriptEngine == null || m_ScriptScope == null) {
                InitPythonScriptEngine();
            }
            IEnumerable<String> keys = DicSettings.Keys.ToArray();
            if (keys == null || keys.Count() == 0) {
                return;
            }
            Parallel.ForEach(keys, key => {
                var setting = FindSetting(DicSettings, key);
                if (setting != null) {
                    try {
                        m_ScriptScope.SetVariable(key, setting.GetValue());
                    }
                    catch (Exception e) {
                        Console.WriteLine("Exception {0}\n\t{1}", key, e.Message);
                    }
                }
            });
            Parallel.ForEach(keys, key => {
                var setting = FindSetting(DicSettings, key);
                if (setting != null) {
                    try {
                        if (!String.IsNullOrEmpty(Convert.ToString(setting.Enabled))) {
                            string strExpression = Convert.ToString(setting.Enabled);
                            Object oResult = CompilePythonExpression(strExpression);
                            setting.DefaultEnable = Convert.ToBoolean(oResult);
                        }
                        else {
                            setting.DefaultEnable = true;
                        }
                    }
                    catch (Exception e) {
                        Console.WriteLine("Exception {0}\n\t{1}", key, e.Message);
                    }
                }
            });
        }
        /// <summary>
        /// Updates only the enabled flags of each extruder copy, evaluated against the shared
        /// scope. There is no per-key catch, so a failing expression surfaces as an
        /// AggregateException from Parallel.ForEach.
        /// </summary>
        void UpdateExtruderPythonVariable() {
            foreach (string extruder_nr in m_DicExtruderSetting.Keys) {
                String[] keys = m_DicExtruderSetting[extruder_nr].Keys.ToArray();
                if (keys == null || keys.Count() == 0) {
                    continue;
                }
                Parallel.ForEach(keys, key => {
                    var setting = FindSetting(m_DicExtruderSetting[extruder_nr], key);
                    if (!String.IsNullOrEmpty(Convert.ToString(setting.Enabled))) {
                        string strExpression = Convert.ToString(setting.Enabled);
                        Object oResult = CompilePythonExpression(strExpression);
                        setting.DefaultEnable = Convert.ToBoolean(oResult);
                    }
                    else {
                        setting.DefaultEnable = true;
                    }
                });
            }
        }

        /// <summary>
        /// Walks the dependents of a setting and recurses only through those whose value changed.
        /// For example, with a → {b} and b → {c}, c is revisited after an edit to a only if b's
        /// value actually changed.
        /// </summary>
        private void UpdateAffectSetting(string setting, bool isDefaul, String extruder_nr) {
            if (!m_DicAffectsSetting.ContainsKey(setting)) {
                return;
            }
            foreach (string affectSetting in m_DicAffectsSetting[setting]) {
                if (_AffectSetting(affectSetting, isDefaul, extruder_nr)) {
                    UpdateAffectSetting(affectSetting, isDefaul, extruder_nr);
                }
            }
        }

        /// <summary>
        /// Prints the dependency map to the console, labeling each setting with its category path.
        /// </summary>
        private void PrintAffectSetting() {
            Console.WriteLine("PrintAffectSetting -- START");
            foreach (string key in m_DicAffectsSetting.Keys) {
                HashSet<string> vlaue = m_DicAffectsSetting[key];
                HyDefSettingOverrides setting = FindSetting(key);
                if (setting != null) {
                    Console.WriteLine("--- {0} > {1}", FindCategorySetting(setting.Label), setting.Label);
                    foreach (string strSts in vlaue) {
                        HyDefSettingOverrides currentSetting = FindSetting(strSts);
                        if (currentSetting != null) {
                            Console.WriteLine("--- \t{0} > {1}", FindCategorySetting(currentSetting.Label), currentSetting.Label);
                        }
                    }
                }
            }
            Console.WriteLine("PrintAffectSetting -- END");
        }

        /// <summary>
        /// Returns the category path of the first setting whose label matches, or "" when none
        /// does.
        /// </summary>
        private string FindCategorySetting(string setting_label) {
            foreach (var cate in AllSetting.SettingCategory) {
                var category = cate.Value;
                string res = FindCategoryChildSetting(category.Children, category.Label, setting_label);
                if (!res.Equals("")) {
                    return res;
                }
            }
            return "";
        }

        /// <summary>
        /// For setting C inside parent P in category K, the search at K's level does not match P
        /// and recurses with "K &gt; P", and C then matches, so the result is "K &gt; P". Labels
        /// come from FindSetting, the resolved copy.
        /// </summary>
        private string FindCategoryChildSetting(Dictionary<string, HyDefSettingOverrides> oSettings, string category_label, string setting_label) {
            if (oSettings == null) {
                return "";
            }
            foreach (string key in oSettings.Keys) {
                HyDefSettingOverrides settings = FindSetting(key);

                if (setting_label.Equals(settings.Label)) {
                    return category_label;
                }
                if (oSettings[key].Children != null) {
                    Dictionary<string, HyDefSettingOverrides> oSettingsChildren = oSettings[key].Children;
                    string upper = String.Format("{0} > {1}", category_label, settings.Label);

                    string findDepth = FindCategoryChildSetting(oSettingsChildren, upper, setting_label);
                    if (!findDepth.Equals("")) {
                        return findDepth;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Recomputes one dependent and reports whether its value changed. Evaluating the key as
        /// Python returns its old value from the scope, which is then compared as text with
        /// setting.GetValue() after the update, for example "0.2" against "0.3". A key not yet in
        /// the scope, or any other exception, is printed and counted as unchanged, which stops the
        /// cascade along that branch.
        /// </summary>
        private bool _AffectSetting(String key, bool isDefault, String extruder_nr) {
            HyDefSettingOverrides setting = FindSetting(key, extruder_nr);
            if (setting != null) {
                try {
                    string originalValue = CompilePythonExpression(key).ToString();
                    Object oValue = null;
                    Object oEnabled = null;
                    if (!string.IsNullOrEmpty(setting.Value)) {
                        oValue = CompilePythonExpression(setting.Value);
                        UpdateSettingDefaultValue(extruder_nr, key, oValue);
                        m_ScriptScope.SetVariable(key, setting.GetValue());
                        // When the recomputed default equals the stored user value, the override
                        // is cleared, so the setting follows later default changes.
                        if (setting.DefaultValue.Equals(setting.UserValue)) {
                            UpdateSettingUserValue(extruder_nr, key, null);
                        }
                    }
                    else {
                        m_ScriptScope.SetVariable(key, setting.GetValue());
                    }

                    if (!string.IsNullOrEmpty(Convert.ToString(setting.Enabled))) {
                        string strExpression = Convert.ToString(setting.Enabled);
                        oEnabled = CompilePythonExpression(strExpression);
                        UpdateSettingEnable(extruder_nr, key, Convert.ToBoolean(oEnabled));
                    }

                    // In default mode the recomputed value and enabled flag are also written to
                    // the copy returned by FindDefaultSetting.
                    if (isDefault) {
                        HyDefSettingOverrides defaultSetting = FindDefaultSetting(key, extruder_nr);
                        if (oValue != null) {
                            defaultSetting.DefaultValue = oValue;
                        }
                        if (oEnabled != null) {
                            defaultSetting.DefaultEnable = Convert.ToBoolean(oEnabled);
                        }
                    }
                    // Keeps the global copy's default and user value in step with the resolved
                    // copy.
                    if (m_DicAllSetting.ContainsKey(key)) {
                        m_DicAllSetting[key].SetDefaultValue(setting.DefaultValue);
                        m_DicAllSetting[key].SetUserValue(setting.UserValue);
                    }
                    if (originalValue.Equals(Convert.ToString(setting.GetValue()))) {
                        return false;
                    }
                    return true;
                }
                catch (Exception e) {
                    Console.WriteLine("Exception {0}\n\t{1}", key, e.Message);
                    return false;
                }
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Handles a user edit. The current value is pinned as the user value on both copies, so it
        /// no longer follows defaults, and then pushed into the scope. After that come the
        /// dependent cascade, the influence rules and the bed temperature check.
        /// includeDefaultSetting is passed on to _AffectSetting to also update the default copies.
        /// </summary>
        public void UpdateDeviceSetting(string extruder_nr, string settingKey, bool includeDefaultSetting = false) {
            if (m_ScriptEngine == null || m_ScriptScope == null) {
                InitPythonScriptEngine();
            }

            HyDefSettingOverrides setting = FindSetting(settingKey, extruder_nr);
            if (setting == null) {
                return;
            }
            UpdateSettingUserValue(extruder_nr, settingKey, setting.GetValue());
            m_ScriptScope.SetVariable(settingKey, setting.GetValue());
            UpdateAffectSetting(settingKey, includeDefaultSetting, extruder_nr);
            UpdateInfluenceSetting(extruder_nr, settingKey, setting);
            UpdateBedTemperatureSetting(extruder_nr, settingKey);
        }

        /// <summary>
        /// Runs only when the changed setting has a user value that differs from its default. For
        /// each influenced key whose global definition still has InfluenceValue, the stored
        /// expression is evaluated. If the result differs from the current value, it becomes the
        /// user value, goes into the scope and triggers the next level.
        /// </summary>
        private void UpdateInfluenceSetting(string extruder_nr, string settingKey, HyDefSettingOverrides oCurrentSetting) {
            if (!m_DicInfluenceValueSetting.ContainsKey(settingKey)) {
                return;
            }
            if (oCurrentSetting.UserValue != null && !oCurrentSetting.DefaultValue.Equals(oCurrentSetting.UserValue)) {
                foreach (string key in m_DicInfluenceValueSetting[settingKey].Keys) {
                    HyDefSettingOverrides oInfluenceSetting = FindAllDicSetting(key);
                    HyDefSettingOverrides currentSetting = FindSetting(key, extruder_nr);

                    if (oInfluenceSetting != null && !string.IsNullOrEmpty(oInfluenceSetting.InfluenceValue)) {
                        var oResult = CompilePythonExpression(m_DicInfluenceValueSetting[settingKey][key]);

                        if (currentSetting != null && !currentSetting.GetValue().Equals(oResult)) {
                            currentSetting.UserValue = oResult;
                            m_ScriptScope.SetVariable(key, currentSetting.UserValue);
                            UpdateInfluenceSetting(extruder_nr, key, currentSetting);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Like UpdateDeviceSetting, but it leaves user values, influence rules and the bed
        /// temperature alone. The dependent cascade runs even when the key itself is unknown.
        /// </summary>
        public void UpdateDefaultDeviceSetting(string extruder_nr, string settingKey, bool includeDefaultSetting = false) {
            if (m_ScriptEngine == null || m_ScriptScope == null) {
                InitPythonScriptEngine();
            }

            HyDefSettingOverrides setting = FindSetting(settingKey, extruder_nr);
            if (setting != null) {
                m_ScriptScope.SetVariable(settingKey, setting.GetValue());
            }
            UpdateAffectSetting(settingKey, includeDefaultSetting, extruder_nr);
        }
        /// <summary>
        /// In dual mode, for bed-related keys or an empty key, this chooses the extruder whose
        /// material sets the bed temperature. If that material's temperature was recorded, it
        /// becomes the default of material_bed_temperature. For example, with adhesion "none",
        /// top_bottom_extruder_nr = 1 and 60 recorded for extruder "1", the default becomes 60.
        /// </summary>
        public void UpdateBedTemperatureSetting(string extruder_nr, string settingKey = "") {
            if (!IsKeyAboutBedTemperature(settingKey)) {
                return;
            }
            string strExtruderNr = GetBedTemperatureExtruderNr();
            if (m_DicMaterialBedTemperature.ContainsKey(strExtruderNr)) {
                UpdateSettingDefaultValue(strExtruderNr, "material_bed_temperature", m_DicMaterialBedTemperature[strExtruderNr]);
                // The first-layer value is read with extruder_nr's resolution but written as the
                // chosen extruder's default.
                HyDefSettingOverrides setting = FindSetting("material_bed_temperature_layer_0", extruder_nr);
                if (setting != null) {
                    UpdateSettingDefaultValue(strExtruderNr, "material_bed_temperature_layer_0", setting.GetValue());
                }
            }
        }

        /// <summary>
        /// Returns null for null or empty text. Otherwise the text runs in the shared scope, so it
        /// sees every variable pushed so far, and Python errors propagate to the caller as
        /// exceptions.
        /// </summary>
        public Object CompilePythonExpression(String express) {
            if (String.IsNullOrEmpty(express)) {
                return null;
            }
            if (m_ScriptEngine == null || m_ScriptScope == null) {
                InitPythonScriptEngine();
            }
            Object objResult;
            objResult = m_ScriptEngine.Execute(express, m_ScriptScope);
            return objResult;
        }

        /// <summary>
        /// Only dual-extruder machines depend on the adhesion and bottom extruders. An empty key
        /// counts as bed-related so that LoadMaterialSetting can force a recheck.
        /// </summary>
        private bool IsKeyAboutBedTemperature(string settingKey) {
            if (!m_IsDualExtruder) {
                return false;
            }
            if (String.IsNullOrEmpty(settingKey)) {
                return true;
            }

            if (settingKey.Equals("adhesion_type") || settingKey.Equals("adhesion_extruder_nr") || settingKey.Equals("top_bottom_extruder_nr")) {
                return true;
            }
            return false;
        }
        private string GetBedTemperatureExtruderNr() {
            // Without adhesion, the bottom layers' extruder decides the bed temperature; otherwise
            // the adhesion extruder does. A result of "-1" or empty falls back to "0".
            String adhesionTypeKey = CompilePythonExpression("adhesion_type").ToString() == "none" ? "top_bottom_extruder_nr" : "adhesion_extruder_nr";
            String strExtruderNr = CompilePythonExpression(adhesionTypeKey).ToString();
            if (String.IsNullOrEmpty(strExtruderNr) || strExtruderNr == "-1") {
                strExtruderNr = "0";
            }
            return strExtruderNr;
        }
        /// <summary>
        /// Looks up the size registered for the selected device. An unknown device, or a key other
        /// than the three machine dimensions, gives 100.
        /// </summary>
        public float GetDeviceBedSize(string key) {
            float defaultDeviceBedSize = 100;
            HyDeviceName deviceName = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;
            if (m_DicDeviceBedSize.ContainsKey(deviceName)) {
                if (key.Equals("machine_width")) {
                    return m_DicDeviceBedSize[deviceName].Item1;
                }
                else if (key.Equals("machine_height")) {
                    return m_DicDeviceBedSize[deviceName].Item2;
                }
                else if (key.Equals("machine_depth")) {
                    return m_DicDeviceBedSize[deviceName].Item3;
                }
            }
            return defaultDeviceBedSize;
        }

        /// <summary>
        /// Reads the material_type override from the device's base file, named by the profile Id,
        /// and returns it when it is one of the option keys. Otherwise the first option key is
        /// returned; an empty options dictionary makes First throw InvalidOperationException.
        /// </summary>
        public string GetDeviceDefaultMaterial(Dictionary<string, Object> options) {
            var basePath = HyJsonSettingManager.GetInstance().AllSetting.Id;
            var deviceSetting = Path.Combine(HyGeneralOption.DEFAULT_PATH_DEVICE, $"{basePath}.json");
            HyDefSettingOverrides materialType = null;
            HyDefFdmPrint baseSetting = HyJSonUtil.LoadJsonSettings(deviceSetting);
            if (baseSetting.Overrides.ContainsKey("material_type")) {
                materialType = baseSetting.Overrides["material_type"];
            }

            var baseMaterial = materialType != null && materialType.GetValue() != null ? materialType.GetValue().ToString() : null;
            if (!string.IsNullOrEmpty(baseMaterial) && options.ContainsKey(baseMaterial)) {
                return baseMaterial;
            }
            else {
                return options.Keys.First();
            }
        }

        // .profileupdate 파일읽어서 setting Overrides
        public void SetProfileSettingUpdate() {
            // Applies the forced profile update, if its file exists.
            SetForceUpdate();
        }

        private void SetForceUpdate() {
            var updated = false;
            // InstallPath에 HyForceUpdateProfile.json파일이 있으면 불러와 업데이트한다.

            if (File.Exists(HyGeneralOption.UPDATE_FORCE_UPDATE_PROFILE)) {
                var fup = HyJSonUtil.LoadJsonDefinition<HyForceUpdateProfile>(HyGeneralOption.UPDATE_FORCE_UPDATE_PROFILE);
                if (fup != null && fup.Items != null) {
                    // Applies once per version. For example, a stored ForceVersion of 3 with file
                    // Version 4 applies the update and stores 4, and the next start skips it
                    // because 4 < 4 is false.
                    if (this.AllSetting.ForceVersion == null || Convert.ToInt32(AllSetting.ForceVersion) < fup.Version) {
                        updated = true;

                        this.AllSetting.ForceVersion = fup.Version; // update 한번만 허용하도록함. 이후에는 값 비교용으로만 사용
                        var itemlist = fup.Items;
                        foreach (var key in itemlist.Keys.ToList()) {
                            if (itemlist[key] != null) {
                                // Updates only extruders "0" and "1", the second only in dual
                                // mode.
                                SetForceUpdateData(key, itemlist[key], "0");
                                if (IS_DUAL_EXTRUDER) {
                                    SetForceUpdateData(key, itemlist[key], "1");
                                }
                            }
                        }
                    }
                }
            }
            // Set as soon as the version check passes, even if no item changed. The dependency map
            // is then rebuilt, without clearing it, and the profile is saved.
            if (updated) {
                this.AffectsSetting();
                this.SaveExist();
            }
        }

        /// <summary>
        /// Updates one key on one extruder's resolved copy. A new value expression is recomputed
        /// through Python at once. In the "device" category, if this profile's Id is listed, the
        /// setting is overwritten from that device definition's override of the same key. The other
        /// categories take no action.
        /// </summary>
        private bool SetForceUpdateData(string Id, HyForceUpdateProfileItem updateItem, string extruder_nr) {
            var updated = false;

            var setting = FindSetting(Id, extruder_nr);
            if (setting != null) {
                // DefaultValue와 UserValue가 불일치?
                if (setting.UserValue != null && updateItem.GetDefaultValueByDisableValue(setting.UserValue) != null) {
                    setting.SetUserValue(null);     // 무조건 DefaultValue만 따르도록 설정
                    updated = true;
                }
                if (updateItem.DefaultValue != null && setting.DefaultValue != updateItem.DefaultValue) {
                    setting.SetDefaultValue(updateItem.DefaultValue);
                    updated = true;
                }
                if (updateItem.Options != null && setting.Options != updateItem.Options) {
                    setting.Options = updateItem.Options;
                    updated = true;
                }
                if (updateItem.Value != null && setting.Value != updateItem.Value) {
                    setting.Value = updateItem.Value;
                    setting.DefaultValue = this.CompilePythonExpression(setting.Value);
                    updated = true;
                }
                if (updateItem.Category != null) {
                    var itemlist = updateItem.Category;

                    foreach (string category in itemlist.Keys.ToList()) {
                        switch (category) {
                            case "device":
                                // The break statements inside this foreach end the item loop; the
                                // break after it ends the "device" case.
                                foreach (var item in itemlist[category].ToList()) {
                                    if (item.Equals(AllSetting.Id)) {
                                        var profile = HyJSonUtil.LoadJsonSettings(HyGeneralOption.INSTALL_PATH_DEVICE + @"\" + item + ".def.json");
                                        if (profile == null) {
                                            break;
                                        }
                                        var set = profile.Overrides.ContainsKey(Id) ? profile.Overrides[Id] : null;
                                        if (set == null)
                                            break;
                                        HyJSonUtil.OverwriteValues(setting, set);
                                        updated = true;
                                        break;
                                    }
                                }
                                break;
                            case "extruder":
                                break;
                            case "filament":
                                break;
                            case "settings":
                                break;
                        }
                    }
                }
            }
            return updated;
        }
        /// <summary>
        /// Reads each key's value for extruder "0" as text: "0" marks left, "1" marks right and
        /// "-1" marks not overridden. Other values are ignored, and all three flags start false on
        /// each call.
        /// </summary>
        private void GetUsedExtruder(String[] arrayKey, out bool isUsedExtruderLeft, out bool isUsedExtruderRight,out bool isUsedNotOverrides) {
			isUsedExtruderLeft = isUsedExtruderRight = isUsedNotOverrides = false;
            foreach (String key in arrayKey) {
                String value = Convert.ToString(FindSettingValue(key, "0"));
                if (String.IsNullOrEmpty(value)) {
                    continue;
                }
                switch (value) {
                    case "0":
                        isUsedExtruderLeft = true;
                        break;
                    case "1":
                        isUsedExtruderRight = true;
                        break;
                    case "-1":
                        isUsedNotOverrides = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// overrid 된 설정 기반으로 사용중인 extruder 확인 
        /// extruder0 > left = true
        /// extruder1 > right = true
        /// </summary>
        public void UpdateUsedExtruderInfo(List<Hy3DModel> listModels = null) {
            // Checks feature groups in order, and a later group is consulted only while one side
            // is still unused. Walls and top/bottom are always checked, infill when the density is
            // above 0, support when it is enabled with an angle below 90, and adhesion unless it
            // is "none", with raft adding its surface extruder. For example, walls on "0" and
            // infill at 20 on "1" gives USED_ALL_EXTRUDER.
            if (!m_IsDualExtruder) {
                m_UsedExtruder = ENUM_USED_EXTRUDER.NOT_DUAL_EXTRUDER;
                return;
            }
            HyTrace.WriteLineInfo(String.Format("UpdateUsedExtruderInfo."));
            bool isExtruderLeft = false;
            bool isExtruderRight = false;
            bool isNoneOverrides = false;
            bool extruderLeft = false;
            bool extruderRight = false;
            bool notOverrides = false;
            String[] arrayExtruderNr = { "wall_extruder_nr", "wall_0_extruder_nr", "wall_x_extruder_nr", "roofing_extruder_nr", "top_bottom_extruder_nr" };
            GetUsedExtruder(arrayExtruderNr, out extruderLeft, out extruderRight, out notOverrides);
            if (extruderLeft) {
                isExtruderLeft = true;
            }
            if (extruderRight) {
                isExtruderRight = true;
            }
            if (notOverrides) {
                isNoneOverrides = true;
            }

            if (!isExtruderLeft || !isExtruderRight) {
                Object infill_sparse_density = FindSettingValue("infill_sparse_density", "0");
                if (infill_sparse_density != null && Convert.ToInt32(infill_sparse_density) > 0) {
                    String[] arrayInfill = { "infill_extruder_nr"};
                    GetUsedExtruder(arrayInfill, out extruderLeft, out extruderRight, out notOverrides);
                    if (extruderLeft) {
                        isExtruderLeft = true;
                    }
                    if (extruderRight) {
                        isExtruderRight = true;
                    }
                    if (notOverrides) {
                        isNoneOverrides = true;
                    }
                }
            }
            
            if (!isExtruderLeft || !isExtruderRight) {
                Object support_enable = FindSettingValue("support_enable", "0");
                Object support_angle = FindSettingValue("support_angle", "0");
                if (support_enable != null && Convert.ToBoolean(support_enable) && support_angle != null && Convert.ToInt32(support_angle) < 90) {
                    String[] arraySupport = { "support_extruder_nr", "support_infill_extruder_nr", "support_extruder_nr_layer_0"
                        , "support_interface_extruder_nr", "support_roof_extruder_nr", "support_bottom_extruder_nr" };
                    GetUsedExtruder(arraySupport, out extruderLeft, out extruderRight, out notOverrides);
                    if (extruderLeft) {
                        isExtruderLeft = true;
                    }
                    if (extruderRight) {
                        isExtruderRight = true;
                    }
                    if (notOverrides) {
                        isNoneOverrides = true;
                    }
                }
            }

            if (!isExtruderLeft || !isExtruderRight) {
                Object adhesion_type = FindSettingValue("adhesion_type", "0");
                if (adhesion_type != null && !adhesion_type.Equals("none")) {
                    if (adhesion_type.Equals("raft")) {
                        String[] arrayAdhesion = { "adhesion_extruder_nr", "adhesion_raft_surface_extruder_nr" };
                        GetUsedExtruder(arrayAdhesion, out extruderLeft, out extruderRight, out notOverrides);
                    }
                    else {
                        String[] arrayAdhesion = { "adhesion_extruder_nr" };
                        GetUsedExtruder(arrayAdhesion, out extruderLeft, out extruderRight, out notOverrides);
                    }
                    if (extruderLeft) {
                        isExtruderLeft = true;
                    }
                    if (extruderRight) {
                        isExtruderRight = true;
                    }
                    if (notOverrides) {
                        isNoneOverrides = true;
                    }
                }
            }

            if (!isExtruderLeft || !isExtruderRight) {
                // When some key was "-1" (not overridden), the models decide. A model with
                // children counts only its children's ExtrudeInfo, and foreach casts each element
                // to Hy3DPrintModel.
                if (isNoneOverrides && listModels != null && listModels.Count > 0) {
                    foreach (Hy3DPrintModel model in listModels) {
                        if (model.ChildCount > 0) {
                            foreach (Hy3DPrintModel child in model.GetAllChild()) {
                                if (child.ExtrudeInfo == 0) {
                                    isExtruderLeft = true;
                                }
                                else if (child.ExtrudeInfo == 1) {
                                    isExtruderRight = true;
                                }
                            }
                            continue;
                        }
                        if (model.ExtrudeInfo == 0) {
                            isExtruderLeft = true;
                        }
                        else if (model.ExtrudeInfo == 1) {
                            isExtruderRight = true;
                        }
                    }
                }
            }
            if (isExtruderRight && isExtruderLeft) {
                m_UsedExtruder = ENUM_USED_EXTRUDER.USED_ALL_EXTRUDER;
            }
            else if (isExtruderRight) {
                m_UsedExtruder = ENUM_USED_EXTRUDER.USED_ONLY_RIGHT_EXTRUDER;
            }
            else if (isExtruderLeft) {
                m_UsedExtruder = ENUM_USED_EXTRUDER.USED_ONLY_LEFT_EXTRUDER;
            }
            else {
                // Stores NONE_SETTINGS when neither side was found, so the next IsUsedDualExtruder
                // call recomputes.
                m_UsedExtruder = ENUM_USED_EXTRUDER.NONE_SETTINGS;
            }
        }

        /// <summary>
        /// Returns the cached result, recomputing with listModels only when nothing has been
        /// computed yet.
        /// </summary>
        public ENUM_USED_EXTRUDER IsUsedDualExtruder(List<Hy3DModel> listModels) {
            if (!m_IsDualExtruder) {
                return ENUM_USED_EXTRUDER.NOT_DUAL_EXTRUDER;
            }
            if (m_UsedExtruder == ENUM_USED_EXTRUDER.NONE_SETTINGS) {
                UpdateUsedExtruderInfo(listModels);
            }
            return m_UsedExtruder;
        }

        /// <summary>
        /// Clears the cache so that the next IsUsedDualExtruder call recomputes it.
        /// </summary>
        public void CleanUsedDualExtruder() {
            m_UsedExtruder = ENUM_USED_EXTRUDER.NONE_SETTINGS;
        }
    }
}
