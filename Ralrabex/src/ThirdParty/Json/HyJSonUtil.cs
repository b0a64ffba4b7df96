/*
 * Loads and saves printer definition JSON files with Newtonsoft.Json and merges definition and
 * setting objects by reflection. LoadJsonSettings reads one definition, walks its Base chain
 * through MergeBase, and then fills remaining gaps from its Inherits definition; both names are
 * resolved in the base install directory. The Overwrite helpers copy non-null properties from a
 * source object onto a target, and OverwriteValuesForMaterial first decides, per extruder, whether
 * a material-limited value reaches the target. MergeSpecialSettingProfile pushes a loaded
 * profile's user values into the manager's global settings tree, clamping numbers to the target's
 * range. The favorite-item methods flatten that tree into a key-to-flag dictionary, and much of
 * the behavior depends on flags held by the HyJsonSettingManager singleton.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using System.Xml;

namespace Ralrabex.ThirdParty.Json
{
    /// <summary>
    /// Declares no fields, so all shared state lives in the objects passed in and in the manager
    /// singletons.
    /// </summary>
    public class HyJSonUtil
{
    /// <summary>
    /// A missing file or empty path yields default, which is null for the definition classes, so
    /// callers must null-check; read and parse errors still propagate.
    /// </summary>
    public static T LoadJsonDefinition<T>(string path)
    {
        if (string.IsNullOrEmpty(path) || !File.Exists(path)) return default(T);

        return LoadJsonDefinitionFromBuff<T>(File.ReadAllText(path));
    }

    /// <summary>
    /// Empty text returns default instead of throwing; malformed JSON is logged and rethrown.
    /// </summary>
    public static T LoadJsonDefinitionFromBuff<T>(string stringBuff)
    {
        if (string.IsNullOrEmpty(stringBuff)) return default(T);

        try
        {
            // With Ignore, JSON nulls leave members at their constructed values and unknown JSON
            // keys are skipped instead of failing the parse.
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };
            return JsonConvert.DeserializeObject<T>(stringBuff, settings);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
            // A bare throw rethrows the same exception with its original stack trace.
            throw;
        }
    }


    /// <summary>
    /// Does nothing for an empty path or a null object; the file is fully rewritten as indented
    /// JSON.
    /// </summary>
    public static void SaveJsonDefinition<T>(string path, T oDefObject)
    {
        if (string.IsNullOrEmpty(path) || oDefObject == null) return;

        try
        {
            // Null properties are omitted from the output, so the saved file carries only values
            // that are set.
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };
            var strJson = JsonConvert.SerializeObject(oDefObject, Newtonsoft.Json.Formatting.Indented, settings);
            File.WriteAllText(path, strJson);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
            throw;
        }
    }

    /// <summary>
    /// Fills gaps only: a readable and writable property of T that is null on target takes source's
    /// value, and non-null target values win. Example: target Id "a" with a null Version, source Id
    /// "b" with Version "2", gives Id "a" and Version "2". Properties come from typeof(T), not the
    /// runtime type, and non-nullable value-type properties are never null, so they are never
    /// copied. Reference values are assigned, so target and source share them afterwards.
    /// </summary>
    public static void MergeValues<T>(T target, T source)
    {
        if (target == null || source == null) return;

        var properties = typeof(T).GetProperties().Where(prop => prop.CanRead && prop.CanWrite);
        foreach (var prop in properties)
        {
            var targetValue = prop.GetValue(target, null);
            var sourceValue = prop.GetValue(source, null);
            if (targetValue == null && sourceValue != null)
            {
                prop.SetValue(target, sourceValue, null);
            }
        }
    }

    /// <summary>
    /// When neither side is limited to a material, this is a plain OverwriteValues. Otherwise
    /// bSameExtruder decides whether LimitToMaterial, Value and DefaultValue reach the target; all
    /// other non-null properties are copied in every case. With a single extruder they always do.
    /// </summary>
    public static void OverwriteValuesForMaterial(string key, HyDefSetting target, HyDefSetting source, string extruder_nr)
    {
        if (target == null || source == null) return;

        bool bSameExtruder = !HyJsonSettingManager.GetInstance().IS_DUAL_EXTRUDER;
        string strTargetLimitToMaterial = target.LimitToMaterial;
        string strSourceLimitToMaterial = source.LimitToMaterial;
        // Source fields are read up front, before anything on the target or in the manager is
        // changed.
        string strSourceValueText = source.Value;

        if (string.IsNullOrEmpty(strTargetLimitToMaterial) && string.IsNullOrEmpty(strSourceLimitToMaterial))
        {
            OverwriteValues<HyDefSetting>(target, source);
            return;
        }

        if (!bSameExtruder) //다른 익스트루더인 경우
        {
            // The source is stored for this extruder before the opposite extruder is inspected,
            // whatever the outcome below. extruder_nr must be non-null here; any value other than
            // "0" makes "0" the opposite.
            HyJsonSettingManager.GetInstance().SetExtruderMaterialSetting(extruder_nr, key, source);
            HyDefSetting oOppositeExtruderMaterialSetting = HyJsonSettingManager.GetInstance().GetExtruderMaterialSetting(extruder_nr.Equals("0") ? "1" : "0", key);
            // A source with no material limit applies to the target only when the opposite
            // extruder has no stored setting or one whose limit and value are both empty.
            if (string.IsNullOrEmpty(strSourceLimitToMaterial)) // poly
            {
                if (oOppositeExtruderMaterialSetting == null || (string.IsNullOrEmpty(oOppositeExtruderMaterialSetting.LimitToMaterial) && string.IsNullOrEmpty(oOppositeExtruderMaterialSetting.Value)))
                {
                    bSameExtruder = true;
                }
            }
            else //material
            {
                if (oOppositeExtruderMaterialSetting != null)
                {
                    // A material-limited source applies when the opposite extruder's entry has
                    // both limit and value empty, or has both set and this is extruder "0".
                    // Example: the opposite holds limit "x" and value "5"; from extruder "0" the
                    // target is updated, from extruder "1" the source is only stored.
                    if (
                        (!string.IsNullOrEmpty(oOppositeExtruderMaterialSetting.LimitToMaterial) && !string.IsNullOrEmpty(oOppositeExtruderMaterialSetting.Value) && extruder_nr.Equals("0"))
                        || (string.IsNullOrEmpty(oOppositeExtruderMaterialSetting.LimitToMaterial) && string.IsNullOrEmpty(oOppositeExtruderMaterialSetting.Value))
                       )
                    {
                        bSameExtruder = true;
                    }
                }
                else
                {
                    bSameExtruder = true;
                }
            }
        }

        if (bSameExtruder)
        {
            target.LimitToMaterial = strSourceLimitToMaterial;
            target.Value = strSourceValueText;
            if (!string.IsNullOrEmpty(strSourceValueText))
            {
                // DefaultValue is recomputed from the expression text by the manager rather than
                // copied from the source.
                target.DefaultValue = HyJsonSettingManager.GetInstance().CompilePythonExpression(strSourceValueText);
            }
            else
            {
                if (source.DefaultValue != null)
                    target.DefaultValue = source.DefaultValue;
            }
        }
        // The three excluded names keep what the branch above decided; when bSameExtruder is false
        // the target keeps its own three values.
        OverwriteValuesWithoutParam<HyDefSetting>(target, source, new string[] { "LimitToMaterial", "Value", "DefaultValue" });
    }

    /// <summary>
    /// Every non-null source property overwrites the target, and null source values leave the
    /// target unchanged.
    /// </summary>
    public static void OverwriteValues<T>(T target, T source)
    {
        if (target == null || source == null) return;

        var properties = typeof(T).GetProperties().Where(prop => prop.CanRead && prop.CanWrite);
        foreach (var prop in properties)
        {
            var targetValue = prop.GetValue(target, null);
            var sourceValue = prop.GetValue(source, null);
            if (sourceValue != null)
                prop.SetValue(target, sourceValue, null);
        }
    }

    /// <summary>
    /// Both objects are cast to HyDefSetting; with any other type the cast throws, the catch
    /// swallows it, and nothing is copied. An exception thrown partway stops the loop and leaves
    /// the properties copied so far.
    /// </summary>
    public static void OverwriteValues<T>(T target, T source, string[] valueCopy)
    {
        if (target == null || source == null) return;
        var properties = typeof(T).GetProperties().Where(prop => prop.CanRead && prop.CanWrite);

        // The backup lives only for this call and only has an effect if DefaultValue is visited
        // before UserValue in the property order.
        bool bDefaultValueBackup = false;
        object oDefaultValueBackup = null;

        try
        {
            HyDefSetting setting = (HyDefSetting)Convert.ChangeType(target, target.GetType());
            HyDefSetting setting2 = (HyDefSetting)Convert.ChangeType(source, source.GetType());

            foreach (var prop in properties)
            {
                var targetValue = prop.GetValue(target, null);
                var sourceValue = prop.GetValue(source, null);
                if (sourceValue != null || (sourceValue != null && valueCopy.Contains(prop.Name)))
                {
                    // While a user profile is loading, a changed DefaultValue is remembered so the
                    // user's effective value survives the overwrite.
                    if (HyJsonSettingManager.GetInstance().IS_USER_PROFILE_LOAD)
                    {
                        if (prop.Name.Equals("DefaultValue"))
                        {
                            if (!object.Equals(targetValue, sourceValue))
                            {
                                bDefaultValueBackup = true;
                                oDefaultValueBackup = targetValue;
                            }
                        }
                        else if (prop.Name.Equals("UserValue") && bDefaultValueBackup)
                        {
                            // Example: target DefaultValue 10 and UserValue null, source
                            // DefaultValue 12 and UserValue 15; DefaultValue becomes 12, the
                            // backup holds 10, and UserValue is set to 10 instead of 15.
                            if (oDefaultValueBackup != null)
                            {
                                if (targetValue == null)
                                {
                                    prop.SetValue(target, oDefaultValueBackup, null);
                                    continue;
                                }
                                else
                                {
                                    // When the target already has a UserValue, it is kept and only
                                    // DefaultValue is taken from the source.
                                    setting.DefaultValue = setting2.DefaultValue;
                                    continue;
                                }
                            }
                        }
                    }
                    prop.SetValue(target, sourceValue, null);
                }
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Same as OverwriteValues but skips properties whose exact names are listed. dontCopyValue
    /// must be non-null whenever any source property is non-null, since Contains is evaluated only
    /// then.
    /// </summary>
    public static void OverwriteValuesWithoutParam<T>(T target, T source, string[] dontCopyValue)
    {
        if (target == null || source == null) return;

        var properties = typeof(T).GetProperties().Where(prop => prop.CanRead && prop.CanWrite);
        foreach (var prop in properties)
        {
            var targetValue = prop.GetValue(target, null);
            var sourceValue = prop.GetValue(source, null);
            if (sourceValue != null && !dontCopyValue.Contains(prop.Name))
                prop.SetValue(target, sourceValue, null);
        }
    }

    /// <summary>
    /// Loads the named base, fills oParent's null properties and null metadata fields from it,
    /// merges its overrides, and then recurses into the base's own Base. Nearer ancestors fill gaps
    /// first, so they win. The named file must exist, because oBase is dereferenced without a null
    /// check, and Base names must not form a cycle.
    /// </summary>
    public static void MergeBase(ref HyDefFdmPrint oParent, string strBaseName)
    {
        string strPath = GetBasePath(strBaseName);
        HyDefFdmPrint oBase = LoadJsonDefinition<HyDefFdmPrint>(strPath);

        MergeValues<HyDefFdmPrint>(oParent, oBase);
        MergeValues<HyDefMetadata>(oParent.Metadata, oBase.Metadata);
        MergeOverrides(oParent.Overrides, oBase.Overrides);

        if (!string.IsNullOrEmpty(oBase.Base))
        {
            MergeBase(ref oParent, oBase.Base);
        }
    }

    /// <summary>
    /// Source keys absent from the target are added, sharing the same object; for keys present on
    /// both sides, each non-null source property is written over the target's. Keys are snapshotted
    /// with ToList before the loop.
    /// </summary>
    private static void MergeOverrides(Dictionary<string, HyDefSettingOverrides> dicTarget, Dictionary<string, HyDefSettingOverrides> dicSource)
    {
        if (dicSource == null || dicTarget == null) return;

        bool isUserProfile = HyJsonSettingManager.GetInstance().IS_USER_PROFILE_LOAD;

        foreach (string strKey in dicSource.Keys.ToList())
        {
            if (dicTarget.ContainsKey(strKey))
            {
                var properties = typeof(HyDefSettingOverrides).GetProperties().Where(prop => prop.CanRead && prop.CanWrite);
                foreach (var prop in properties)
                {
                    var targetValue = prop.GetValue(dicTarget[strKey], null);
                    var sourceValue = prop.GetValue(dicSource[strKey], null);
                    if (sourceValue != null)
                    {
                        //Cooling setting 에서 머리식히기 그 외 설정 초기화되는거 방지
                        if (isUserProfile && prop.Name.Equals("DefaultValue") && targetValue != null && !sourceValue.Equals(targetValue) && dicTarget[strKey].UserValue == null)
                        {
                            // Example: target DefaultValue 40 with no UserValue and source
                            // DefaultValue 60 give UserValue 40 and DefaultValue 60.
                            dicTarget[strKey].UserValue = dicTarget[strKey].DefaultValue;
                            prop.SetValue(dicTarget[strKey], sourceValue, null);
                        }
                        else
                        {
                            prop.SetValue(dicTarget[strKey], sourceValue, null);
                        }
                    }
                }
            }
            else
            {
                dicTarget.Add(strKey, dicSource[strKey]);
            }
        }
    }

    /// <summary>
    /// Returns null when the file is missing. The Base chain is merged first, so the Inherits
    /// definition only fills what remains null; its overrides are not merged, and its own Base and
    /// Inherits are not followed.
    /// </summary>
    public static HyDefFdmPrint LoadJsonSettings(string path)
    {
        HyDefFdmPrint oDefFdmPrint = LoadJsonDefinition<HyDefFdmPrint>(path);
        if (oDefFdmPrint == null) return null;

        if (!string.IsNullOrEmpty(oDefFdmPrint.Base))
        {
            MergeBase(ref oDefFdmPrint, oDefFdmPrint.Base);
        }

        if(!string.IsNullOrEmpty(oDefFdmPrint.Inherits))
        {
            string strInheritsPath = GetBasePath(oDefFdmPrint.Inherits);
            // The inherited file must exist, since its Metadata is read without a null check.
            HyDefFdmPrint parentDefFdmPrint = LoadJsonDefinition<HyDefFdmPrint>(strInheritsPath);
            MergeValues<HyDefFdmPrint>(oDefFdmPrint, parentDefFdmPrint);
            MergeValues<HyDefMetadata>(oDefFdmPrint.Metadata, parentDefFdmPrint.Metadata);
        }

        return oDefFdmPrint;
    }

    /// <summary>
    /// Returns null when the file is missing or has no metadata; otherwise the metadata already
    /// includes values merged from Base and Inherits.
    /// </summary>
    public static HyDefMetadata LoadMetadata(string strPath)
    {
        HyDefMetadata oMetadata = null;

        HyDefFdmPrint oDefFdmPrint = LoadJsonSettings(strPath);
        if(oDefFdmPrint != null && oDefFdmPrint.Metadata != null)
        {
            oMetadata = oDefFdmPrint.Metadata;
        }

        return oMetadata;
    }

    public static void SaveJsonSetting<T>(string path, T oDefFdmPrint)
    {
        if (string.IsNullOrEmpty(path) || oDefFdmPrint == null) return;

        SaveJsonDefinition<T>(path, oDefFdmPrint);
    }

    /// <summary>
    /// Outputs are reset before the existence check, so a missing file yields an empty name and
    /// zero sizes. Only the file itself is read, not its Base chain, so a size defined only in a
    /// base stays 0.
    /// </summary>
    public static void LoadDeviceInfo(string path, out string strName, out float machine_width, out float machine_height, out float machine_depth)
    {
        strName = "";
        machine_width = 0.0f;
        machine_height = 0.0f;
        machine_depth = 0.0f;

        if (!File.Exists(path)) return;

        HyDefFdmPrint oDefFdmPrint = HyJSonUtil.LoadJsonDefinition<HyDefFdmPrint>(path);
        strName = oDefFdmPrint.Id;

        // Overrides must be non-null once the file exists; Convert.ToSingle turns a null
        // DefaultValue into 0.
        if (oDefFdmPrint.Overrides.ContainsKey("machine_width"))
        {
            machine_width = Convert.ToSingle(oDefFdmPrint.Overrides["machine_width"].DefaultValue);
        }
        if (oDefFdmPrint.Overrides.ContainsKey("machine_height"))
        {
            machine_height = Convert.ToSingle(oDefFdmPrint.Overrides["machine_height"].DefaultValue);
        }
        if (oDefFdmPrint.Overrides.ContainsKey("machine_depth"))
        {
            machine_depth = Convert.ToSingle(oDefFdmPrint.Overrides["machine_depth"].DefaultValue);
        }
    }

    /// <summary>
    /// True only when both MachineExtruderTrains and Extruders are non-null; a null definition or
    /// metadata gives false, and empty collections still count.
    /// </summary>
    public static bool IsExistExtruderSetting(HyDefFdmPrint oDefFdmPrint)
    {
        bool bResult = false;

        HyDefMetadata oMetadata = oDefFdmPrint == null ? (HyDefMetadata)null : oDefFdmPrint.Metadata;
        if (oMetadata != null)
        {
            if (oMetadata.MachineExtruderTrains != null && oMetadata.Extruders != null)
                bResult = true;
        }
        return bResult;
    }

    /// <summary>
    /// Appends ".def.json" and returns an absolute path; for example dir "defs" and name "m" give
    /// the full path of defs/m.def.json. Missing input returns "", which LoadJsonDefinition treats
    /// as absent.
    /// </summary>
    public static string GetDefinitionsPath(string dir, string name)
    {
        if (string.IsNullOrEmpty(dir) || string.IsNullOrEmpty(name)) return "";

        string strPath = Path.Combine(dir, name + ".def.json");

        return Path.GetFullPath(strPath);
    }

    /// <summary>
    /// Same naming rule, resolved against the base install directory; MergeBase and
    /// LoadJsonSettings use it for both Base and Inherits names.
    /// </summary>
    public static string GetBasePath(string name)
    {
        if (string.IsNullOrEmpty(name)) return "";

        string strPath = Path.Combine(HyGeneralOption.INSTALL_PATH_BASE, name + ".def.json");

        return Path.GetFullPath(strPath);
    }

    /// <summary>
    /// Same naming rule, resolved against the extruder install directory.
    /// </summary>
    public static string GetExtruderPath(string name)
    {
        if (string.IsNullOrEmpty(name)) return "";

        string strPath = Path.Combine(HyGeneralOption.INSTALL_PATH_EXTRUDER, name + ".def.json");

        return Path.GetFullPath(strPath);
    }

    /// <summary>
    /// An empty extruder number falls back to the option manager's base extruder id. Only
    /// categories present in both the profile and the manager's AllSetting are merged; categories
    /// found only in the profile are ignored.
    /// </summary>
    public static void MergeSpecialSettingProfile(string extruderNr, HyDefFdmPrint sourcePrint)
    {
        if (sourcePrint == null) return;

        if (string.IsNullOrEmpty(extruderNr))
        {
            extruderNr = HyOptionManager.GetInstance().PrintSetting.ExtruderBaseId;
        }

        var destSetting = HyJsonSettingManager.GetInstance().AllSetting.SettingCategory;
        var souceSetting = sourcePrint.SettingCategory;

        foreach (string strKey in souceSetting.Keys)
        {
            HyDefSettingCategory destCategory;
            destSetting.TryGetValue(strKey, out destCategory);

            HyDefSettingCategory sourceCategory;
            souceSetting.TryGetValue(strKey, out sourceCategory);

            if (sourceCategory != null && destCategory != null)
            {
                var destOverridesDic = destCategory.Children;
                var sourceOverridesDic = sourceCategory.Children;

                MergeSpecialSettingProfileOverridesDic(extruderNr, ref destOverridesDic, sourceOverridesDic);
            }
        }
    }

    /// <summary>
    /// Only keys present on both sides with non-null values are merged, so no new entries are ever
    /// added to the destination.
    /// </summary>
    private static void MergeSpecialSettingProfileOverridesDic(string extruderNr, ref Dictionary<string, HyDefSettingOverrides> destOverridesDic, Dictionary<string, HyDefSettingOverrides> sourceOverridesDic)
    {
        foreach (string strKey in sourceOverridesDic.Keys)
        {
            if (destOverridesDic.ContainsKey(strKey) && sourceOverridesDic.ContainsKey(strKey))
            {
                HyDefSettingOverrides destOverrides = destOverridesDic[strKey];
                HyDefSettingOverrides sourceOverrides = sourceOverridesDic[strKey];
                if(sourceOverrides != null && destOverrides != null)
                {
                    MergeSpecialSettingProfileOverrides(extruderNr, strKey, ref destOverrides, sourceOverrides);
                }
            }
        }
    }

    /// <summary>
    /// InitSpecific clears the destination's user value, so it falls back to its default, and skips
    /// the manager update; children are still processed.
    /// </summary>
    private static void MergeSpecialSettingProfileOverrides(string extruderNr, string overridesKey, ref HyDefSettingOverrides destOverrides, HyDefSettingOverrides sourceOverrides)
    {
        //specific value는 가져오지않음
        if (sourceOverrides.InitSpecific)
        {
            destOverrides.UserValue = null;
        }
        else
        {
            if (sourceOverrides.UserValue != null)
            {
                // Type must be non-null. Numeric values are clamped to the destination's string
                // limits. Example: minimum "0", maximum "100"; a source of 150 stores 100.0f, -5
                // stores 0.0f, and 50 is copied unchanged.
                if (destOverrides.Type.Equals("float") || destOverrides.Type.Equals("int"))
                {
                    bool isOutOfRange = false;
                    try
                    {
                        //Min Check
                        if (destOverrides.MinimumValue != null)
                        {
                            float destMin = float.Parse(destOverrides.MinimumValue);
                            if (Convert.ToSingle(sourceOverrides.UserValue) < destMin)
                            {
                                destOverrides.UserValue = destMin;
                                isOutOfRange = true;
                            }
                        }

                        //Max Check
                        if (destOverrides.MaximumValue != null)
                        {
                            float destMax = float.Parse(destOverrides.MaximumValue);
                            if (Convert.ToSingle(sourceOverrides.UserValue) > destMax)
                            {
                                destOverrides.UserValue = destMax;
                                isOutOfRange = true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        isOutOfRange = false;
                    }
                    finally
                    {
                        if (!isOutOfRange)
                        {
                            destOverrides.UserValue = sourceOverrides.UserValue;
                        }
                    }
                }
                else
                {
                    destOverrides.UserValue = sourceOverrides.UserValue;
                }

                //Pirnt 프로파일 로드시 변경된 설정을 왼쪽/오른쪽에 다르게 적용하기 위해서
                //여기서 UserProfile.json 파일로 저장
                HyJsonSettingManager.GetInstance().UpdateDeviceSetting(extruderNr, overridesKey, false);
            }
        }

        //하위 설정 가져오기
        if(sourceOverrides.Children != null)
        {
            // Recurses only into child keys the destination also has; the ref child variable does
            // not replace the dictionary entry.
            foreach (string strChildKey in sourceOverrides.Children.Keys.ToList())
            {
                if (destOverrides != null && destOverrides.Children != null)
                {
                    if (destOverrides.Children.ContainsKey(strChildKey))
                    {
                        HyDefSettingOverrides destChildOverrides = destOverrides.Children[strChildKey];
                        MergeSpecialSettingProfileOverrides(extruderNr, strChildKey, ref destChildOverrides, sourceOverrides.Children[strChildKey]);
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Resets each existing key to its default, or false when no default exists; keys found only in
    /// defaultItems are not added. The key snapshot is needed because values are assigned while
    /// looping.
    /// </summary>
    public static void LoadDefaultFavoriteItems(ref Dictionary<string, object> currentItems, Dictionary<string, object> defaultItems)
    {
        foreach(string strName in currentItems.Keys.ToList())
        {
            if (defaultItems.ContainsKey(strName))
            {
                currentItems[strName] = defaultItems[strName];
            }
            else
            {
                currentItems[strName] = false;
            }
        }
    }

    /// <summary>
    /// Builds a new dictionary with every setting key at any depth under every category, but not
    /// the category keys, valued from defaultItems or false. When a key appears more than once, its
    /// first occurrence is kept.
    /// </summary>
    public static Dictionary<string, object> LoadFavoriteItems(Dictionary<string, object> defaultItems)
    {
        Dictionary<string, object> filterItemsDic = new Dictionary<string, object>();

        foreach (string strCateKey in HyJsonSettingManager.GetInstance().AllSetting.SettingCategory.Keys.ToList())
        {
            HyDefSettingCategory category = HyJsonSettingManager.GetInstance().AllSetting.SettingCategory[strCateKey];
            LoadFavoriteItemCategory(ref filterItemsDic, category, defaultItems);
        }

        return filterItemsDic;
    }

    public static void LoadFavoriteItemCategory(ref Dictionary<string, object> dic, HyDefSettingCategory category, Dictionary<string, object> defaultItems)
    {
        // Each child is added before its own subtree is walked.
        foreach (string strOverridesKey in category.Children.Keys.ToList())
        {
            if(!dic.ContainsKey(strOverridesKey))
            {
                dic.Add(strOverridesKey, defaultItems.ContainsKey(strOverridesKey) ? defaultItems[strOverridesKey] : false);
            }

            HyDefSettingOverrides overrides = category.Children[strOverridesKey];
            LogFavoriteItemCategoryOverrides(ref dic, overrides, defaultItems);
        }
    }

    /// <summary>
    /// A setting without children ends the recursion; otherwise every descendant key is added once,
    /// in depth-first order.
    /// </summary>
    public static void LogFavoriteItemCategoryOverrides(ref Dictionary<string, object> dic, HyDefSettingOverrides overrides, Dictionary<string, object> defaultItems)
    {
        if (overrides.Children == null || overrides.Children.Count == 0) return;

        foreach (string strOverridesKey in overrides.Children.Keys.ToList())
        {
            if (!dic.ContainsKey(strOverridesKey))
            {
                dic.Add(strOverridesKey, defaultItems.ContainsKey(strOverridesKey) ? defaultItems[strOverridesKey] : false);
            }

            HyDefSettingOverrides childOverrides = overrides.Children[strOverridesKey];

            if (childOverrides.Children != null && childOverrides.Children.Count > 0)
            {
                LogFavoriteItemCategoryOverrides(ref dic, childOverrides, defaultItems);
            }
        }
    }
}
}
