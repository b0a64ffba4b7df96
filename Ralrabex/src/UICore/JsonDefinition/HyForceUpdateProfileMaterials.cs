/*
 * Defines the Newtonsoft.Json shapes for setting definitions, device profiles, forced-update
 * profiles and version listings, mostly mapping snake_case keys to properties through
 * JsonProperty. HyDefSetting is the type with behavior. Its setters coerce default and user values
 * by the Type string, and GetValue prefers a user value over the default. The GetValueAs helpers
 * turn that result into an int, bool, float, string or digit array. GetValidValue and
 * GetValidValueDescription compare it with minimum and maximum expressions evaluated through
 * HyJsonSettingManager. HyDefSettingOverrides adds menu items and a recursive Clone, and setting
 * trees nest through Children dictionaries under HyDefFdmPrint and HyDefSettingCategory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Ralrabex.ThirdParty.Json;

namespace Ralrabex.UICore.JsonDefinition
{
    /** @class Serializable HyDef 파일 구조체 
    * @ingroup   grp_UICore
    */
    public class HyForceUpdateProfileItem
    {
        [JsonProperty("default_value")]
        public object DefaultValue { get; set; }

        [JsonProperty("options")]
        public Dictionary<string, object> Options { get; set; }

        [JsonProperty("disable_value")]
        public object DisableValue { get; set; }

        [JsonProperty("value")]
        public System.String Value { get; set; }

        [JsonProperty("category")]
        public Dictionary<string, List<string>> Category { get; set; }
        
        /// <summary>
        /// Swaps a value equal to DisableValue for DefaultValue and passes everything else through.
        /// With DisableValue 0 and DefaultValue 5, an input of 0 gives 5, 3 gives 3, and null gives
        /// null. Equals is type-sensitive, so a boxed int 0 does not match the boxed long 0 that
        /// Newtonsoft.Json produces for an integer read into object.
        /// </summary>
        public object GetDefaultValueByDisableValue(object default_val)
        {
            if (default_val != null && default_val.Equals(this.DisableValue))
            {
                return this.DefaultValue;
            }
            return default_val;
        }
    }
    /** @class Serializable HyDef 파일 구조체 
    * @ingroup   grp_UICore
    */
    public class HyForceUpdateProfile
    {
        [JsonProperty("id")]
        public String Id { get; set; }

        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("items")]
        public Dictionary<string, HyForceUpdateProfileItem> Items { get; set; }
    }
    /** @class Serializable HyDef 파일 구조체 
    * @ingroup   grp_UICore
    */
    class HyDefAttribute
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("attribute")]
        public Dictionary<string, object> Attribute { get; set; }

        /// <summary>
        /// Lets an attribute entry hold further entries of the same shape, which forms a tree.
        /// </summary>
        [JsonProperty("devices")]
        public List<HyDefAttribute> Devices { get; set; }
    }

    /** @class Serializable HyDef 세팅 구조체 
    * @ingroup   grp_UICore
    */
    public class HyDefSetting
    {
        /// <summary>
        /// This field is public and excluded from JSON, so code that writes it directly skips the
        /// conversion done by the DefaultValue setter.
        /// </summary>
        [JsonIgnore]
        public object m_DefaultValue = null;

        [JsonIgnore]
        private object m_DefaultVisible = null;

        /// <summary>
        /// Writing this field directly skips both the type conversion and the exception guard of
        /// the UserValue setter.
        /// </summary>
        [JsonIgnore]
        public object m_UserValue = null;

        /// <summary>
        /// Filled only in code through DefaultEnable or SetDefaultEnable. JSON never sets it,
        /// because the serializer ignores DefaultEnable.
        /// </summary>
        [JsonIgnore]
        private object m_DefaultEnable = null;

        [JsonProperty("label")]
        public String Label { get; set; }

        [JsonProperty("description")]
        public String Description { get; set; }

        [JsonProperty("default_value")]
        public object DefaultValue
        {
            get
            {
                return this.m_DefaultValue;
            }
            set
            {
                // The conversion depends on Type already being set; otherwise the value is stored
                // unchanged. During deserialization, Newtonsoft.Json assigns properties in
                // document order, so this holds only when "type" precedes "default_value" in the
                // JSON.
                if (this.Type != null && this.Type.Equals("float"))
                {
                    // Float Type는 소수점 4자리까지 반올림
                    float val = Convert.ToSingle(value);
                    // Math.Round works on a double here, so the stored default is a double, not a
                    // float. For example, 1.23456 becomes 12345.6, rounds to 12346 and is stored
                    // as 1.2346. Midpoints round half to even.
                    this.m_DefaultValue = (Math.Round(val * 10000) / 10000);
                }
                else if (this.Type != null && this.Type.Equals("int"))
                {
                    // A double such as 2.5 becomes 2 (round half to even). Non-numeric text such
                    // as "abc" throws out of this setter.
                    this.m_DefaultValue = Convert.ToInt32(value);
                }
                else
                {
                    this.m_DefaultValue = value;
                }
            }
        }

        [JsonProperty("default_visible")]
        public object DefaultVisible
        {
            get
            {
                return this.m_DefaultVisible;
            }
            set
            {
                this.m_DefaultVisible = value;
            }
        }

        [JsonProperty("user_value")]
        public object UserValue
        {
            get
            {
                return this.m_UserValue;
            }
            set
            {
                try
                {
                    // Null clears the user value, so GetValue falls back to DefaultValue.
                    if (value == null)
                    {
                        this.m_UserValue = null;
                    }
                    else if (this.Type != null && this.Type.Equals("float"))
                    {
                        // Stored as a float, whereas a float-typed DefaultValue ends up as a
                        // double.
                        this.m_UserValue = Convert.ToSingle(value);
                    }
                    else if (this.Type != null && this.Type.Equals("int"))
                    {
                        this.m_UserValue = Convert.ToInt32(value);
                    }
                    else
                    {
                        this.m_UserValue = value;
                    }
                }
                catch (Exception)
                {
                    // Any conversion failure, such as "abc" for an int setting, clears the user
                    // value instead of throwing, so GetValue then returns the default.
                    this.m_UserValue = null;
                }
            }
        }

        [JsonProperty("value")]
        public String Value { get; set; }

        /// <summary>
        /// The attribute assigns nothing by itself. Visible stays null unless the JSON supplies it
        /// or the serializer is configured to populate default values.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        [JsonProperty("visible")]
        public object Visible { get; set; }

        [JsonProperty("minimum_value")]
        public String MinimumValue { get; set; }

        [JsonProperty("maximum_value")]
        public String MaximumValue { get; set; }

        [JsonProperty("minimum_value_warning")]
        public String MinimumValueWarning { get; set; }

        [JsonProperty("maximum_value_warning")]
        public String MaximumValueWarning { get; set; }

        [JsonProperty("unit")]
        public String Unit { get; set; }

        [JsonProperty("type")]
        public String Type { get; set; }

        [JsonProperty("options")]
        public Dictionary<string, object> Options { get; set; }

        [JsonIgnore]
        public object DefaultEnable
        {
            get
            {
                return this.m_DefaultEnable;
            }
            set
            {
                this.m_DefaultEnable = value;
            }
        }

        [JsonProperty("enabled")]
        public object Enabled { get; set; }

        [JsonProperty("settable_per_mesh")]
        public object SettablePerMesh { get; set; }

        [JsonProperty("settable_per_extruder")]
        public bool SettablePerExtruder { get; set; }

        [JsonProperty("settable_per_meshgroup")]
        public object SettablePerMeshgroup { get; set; }

        [JsonProperty("limit_to_extruder")]
        public String LimitToExtruder { get; set; }

        /// <summary>
        /// Child settings keyed by setting name; each child may carry its own Children, so the tree
        /// can be any depth.
        /// </summary>
        [JsonProperty("children")]
        public Dictionary<string, HyDefSettingOverrides> Children { get; set; }

        [JsonProperty("init_specific")]
        public bool InitSpecific { get; set; }

        [JsonProperty("dont_user_setting")]
        public object DontUserSetting { get; set; }

        [JsonProperty("influence_value")]
        public String InfluenceValue { get; set; }

        [JsonProperty("limit_to_material")]
        public String LimitToMaterial { get; set; }

        public void SetDefaultValue(object value)
        {
            this.DefaultValue = value;
        }

        public void SetUserValue(object value)
        {
            this.UserValue = value;
        }

        public void SetDefaultEnable(bool value)
        {
            this.DefaultEnable = value;
        }
        
        /// <summary>
        /// A non-null user value always wins, even one equal to the default. Only null falls back
        /// to DefaultValue.
        /// </summary>
        public object GetValue()
        {
            if (this.UserValue == null)
            {
                return this.DefaultValue;
            }
            return this.UserValue;
        }

        /// <summary>
        /// Parses the text form, so 7 or "7" gives 7. Values like 2.5 or "abc" fail to parse and
        /// give 0, the same result as a missing value.
        /// </summary>
        public int GetValueAsInteger()
        {
            var value = GetValue();
            if (value == null)
            {
                return 0;
            }
            int ret = 0;
            int.TryParse(value.ToString(), out ret);
            return ret;
        }

        /// <summary>
        /// Only text that bool.TryParse accepts, such as "True" or "false" in any case, yields a
        /// real result. Values like 1 or "yes" give false.
        /// </summary>
        public bool GetValueAsBool()
        {
            var value = GetValue();
            if (value == null)
            {
                return false;
            }
            bool ret = false;
            bool.TryParse(value.ToString(), out ret);
            return ret;
        }

        /// <summary>
        /// Both ToString and float.TryParse use the current culture, so the text round-trips within
        /// one culture. Unparsable text gives 0.
        /// </summary>
        public float GetValueAsSingle()
        {
            var value = GetValue();
            if (value == null)
            {
                return 0.0f;
            }
            float ret = 0.0f;
            float.TryParse(value.ToString(), out ret);
            return ret;
        }

        /// <summary>
        /// Same as GetValueAsSingle but reads the bound-checked value, so an out-of-range value
        /// yields the bound it crossed.
        /// </summary>
        public float GetValidValueAsSingle()
        {
            var value = GetValidValue();
            if (value == null)
            {
                return 0.0f;
            }
            float ret = 0.0f;
            float.TryParse(value.ToString(), out ret);
            return ret;
        }
        
        /// <summary>
        /// Returns an empty string rather than null when neither a user value nor a default exists.
        /// </summary>
        public string GetValueAsString()
        {
            var value = GetValue();
            if (value == null)
            {
                return "";
            }
            return value.ToString();
        }

        /// <summary>
        /// Splits on runs of non-digits and drops empty pieces, so "[1, 20, 300]" gives
        /// {"1","20","300"}. Minus signs and decimal points also act as separators, so "-1.5" gives
        /// {"1","5"}.
        /// </summary>
        public string[] GetValueAsArray()
        {
            var value = GetValue();
            if (value == null)
            {
                return new string[] { };
            }
            return System.Text.RegularExpressions.Regex.Split(value.ToString(), @"[^\d]+").Where(s => !String.IsNullOrEmpty(s)).ToArray();
        }

        /// <summary>
        /// Checks the maximum first: if the value exceeds it, the maximum's text is returned.
        /// Otherwise, if the value is below the minimum, the minimum's text is returned; otherwise
        /// the value from GetValue is returned. Bounds are expressions evaluated by
        /// HyJsonSettingManager.CompilePythonExpression and compared as floats. With a value of 250
        /// and MaximumValue "200", the result is the string "200", not a number. Whenever a bound
        /// is present, the current value must be non-null and parse as a float, or float.Parse
        /// throws.
        /// </summary>
        public object GetValidValue()
        {
            // Int and float types enter this block even without bounds. In that case neither inner
            // check runs and the value comes back unchanged.
            if (!String.IsNullOrEmpty(this.MaximumValue) || !String.IsNullOrEmpty(this.MinimumValue) || "int".Equals(this.Type) || "float".Equals(this.Type))
            {
                if (!String.IsNullOrEmpty(this.MaximumValue))
                {
                    String max = HyJsonSettingManager.GetInstance().CompilePythonExpression(this.MaximumValue).ToString();
                    if (float.Parse(this.GetValue().ToString()) > Convert.ToSingle(max))
                    {
                        return max;
                    }
                }
                if (!String.IsNullOrEmpty(this.MinimumValue))
                {
                    String min = HyJsonSettingManager.GetInstance().CompilePythonExpression(this.MinimumValue).ToString();
                    if (float.Parse(this.GetValue().ToString()) < Convert.ToSingle(min))
                    {
                        return min;
                    }
                }
            }
            return this.GetValue();
        }

        /// <summary>
        /// Applies the same bound checks as GetValidValue but reports instead of clamping. isValid
        /// turns false when the value lies outside either bound. The returned text lists each bound
        /// that is present on its own line, with Unit appended.
        /// </summary>
        public string GetValidValueDescription(out bool isValid)
        {
            isValid = true;
            String range = "";

            if (!String.IsNullOrEmpty(this.MaximumValue) || !String.IsNullOrEmpty(this.MinimumValue) || "int".Equals(this.Type) || "float".Equals(this.Type))
            {
                String min = null;
                String max = null;
                if (!String.IsNullOrEmpty(this.MinimumValue))
                {
                    min = HyJsonSettingManager.GetInstance().CompilePythonExpression(this.MinimumValue).ToString();
                    if (float.Parse(this.GetValue().ToString()) < Convert.ToSingle(min))
                    {
                        isValid = false;
                    }
                }
                if (!String.IsNullOrEmpty(this.MaximumValue))
                {
                    max = HyJsonSettingManager.GetInstance().CompilePythonExpression(this.MaximumValue).ToString();
                    if (float.Parse(this.GetValue().ToString()) > Convert.ToSingle(max))
                    {
                        isValid = false;
                    }
                }

                // Bounds are truncated, not rounded, to four decimals for display, so 0.12349
                // shows as 0.1234.
                if (!String.IsNullOrEmpty(min))
                {
                    range += HyLanguageManager.GetInstance().GetText("Minimum") + " : " +
                        (Math.Truncate(Convert.ToSingle(min) * 10000) / 10000).ToString() + this.Unit;
                }
                if (!String.IsNullOrEmpty(max))
                {
                    // Adds a line break only when a minimum line already comes before the maximum
                    // line.
                    range += String.IsNullOrEmpty(range) ? "" : "\n";
                    range += HyLanguageManager.GetInstance().GetText("Maximum") + " : " +
                        (Math.Truncate(Convert.ToSingle(max) * 10000) / 10000).ToString() + this.Unit;
                }

                // Empty when neither bound is set, for example an int setting with no limits.
                if (String.IsNullOrEmpty(range))
                {
                    return "";
                }
                return range;
            }

            return "";
        }
    }

    /** @class DefaultSetting.json 파일 구조체 
    * @ingroup   grp_UICore
    */
    public class HyDefMetadata
    {
        [JsonProperty("type")]
        public String Type { get; set; }

        [JsonProperty("author")]
        public String Author { get; set; }

        [JsonProperty("category")]
        public String Category { get; set; }

        [JsonProperty("manufacturer")]
        public String Manufacturer { get; set; }

        [JsonProperty("file_formats")]
        public String FileFormats { get; set; }

        [JsonProperty("visible")]
        public bool Visible { get; set; }

        [JsonProperty("color")]
        public String Color { get; set; }

        [JsonProperty("has_materials")]
        public bool HasMaterials { get; set; }

        [JsonProperty("preferred_material")]
        public String PreferredMaterial { get; set; }

        [JsonProperty("preferred_quality")]
        public String PreferredQuality { get; set; }

        [JsonProperty("supports_usb_connection")]
        public bool SupportsUsbConnection { get; set; }

        [JsonProperty("machine_extruder_trains")]
        public Dictionary<string, string> MachineExtruderTrains { get; set; }

        [JsonProperty("extruders")]
        public Dictionary<string, HyDefFdmPrint> Extruders { get; set; }
    }

    /** @class DefaultSetting.json 파일 구조체 
    * @ingroup   grp_UICore
    */
    public class HyDefFdmPrint
    {
        [JsonProperty("id")]
        public String Id { get; set; }

        [JsonProperty("name")]
        public String Name { get; set; }

        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("force_version")]
        public object ForceVersion { get; set; }

        [JsonProperty("base")]
        public String Base { get; set; }

        [JsonProperty("inherits")]
        public String Inherits { get; set; }

        [JsonProperty("metadata")]
        public HyDefMetadata Metadata { get; set; }

        [JsonProperty("settings")]
        public Dictionary<string, HyDefSettingCategory> SettingCategory { get; set; }

        [JsonProperty("overrides")]
        public Dictionary<string, HyDefSettingOverrides> Overrides { get; set; }

        [JsonProperty("specific_profile")]
        public bool SpecificProfile { get; set; }

        [JsonProperty("specific_profile_description")]
        public String SpecificProfileDescription { get; set; }
    }

    /** @class Serializable HyDef 파일 구조체 
    * @ingroup   grp_UICore
    */
    class HyDefSettingAttribute
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("version")]
        public int Version { get; set; }
        
        [JsonProperty("basic")]
        public HyDefAttribute Basic { get; set; }

        [JsonProperty("favorite")]
        public HyDefAttribute Favorite { get; set; }
    }

    /** @class 설정 각각의 카테고리 ex) Basic, Coating 등등 
    * @ingroup   grp_UICore
    */
    public class HyDefSettingCategory
    {
        [JsonProperty("label")]
        public String Label { get; set; }

        [JsonProperty("type")]
        public String Type { get; set; }

        [JsonProperty("description")]
        public String Description { get; set; }

        [JsonProperty("icon")]
        public String Icon { get; set; }

        [JsonProperty("visible")]
        public bool Visible { get; set; }

        [JsonProperty("collapse")]
        public bool Collapse { get; set; }

        [JsonProperty("children")]
        public Dictionary<string, HyDefSettingOverrides> Children { get; set; }
    }

    /** @class Serializable HyDef 꾸미기 구조체 
    * @ingroup   grp_UICore
    */
    public class HyDefSettingMenuItems
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("value")]
        public object Value { get; set; }

        [JsonProperty("label")]
        public String Label { get; set; }
    }

    /** @class Serializable HyDef 꾸미기 구조체 
    * @ingroup   grp_UICore
    */
    public class HyDefSettingOverrides : HyDefSetting, ICloneable
    {
        [JsonProperty("menu_items")]
        public List<HyDefSettingMenuItems> MenuItems { get; set; }

        /// <summary>
        /// Sets Type before DefaultValue and UserValue so that their setters convert with the right
        /// type. Options gets a new dictionary whose values are shared with the source. Children
        /// are cloned recursively, so changing a cloned child's properties leaves the original
        /// child unchanged.
        /// </summary>
        public object Clone()
        {
            HyDefSettingOverrides ret = new HyDefSettingOverrides();
            ret.Label = this.Label;
            ret.Description = this.Description;
            ret.Value = this.Value;
            ret.Visible = this.Visible;
            ret.MinimumValue = this.MinimumValue;
            ret.MaximumValue = this.MaximumValue;
            ret.MinimumValueWarning = this.MinimumValueWarning;
            ret.MaximumValueWarning = this.MaximumValueWarning;
            ret.Unit = this.Unit;
            ret.Type = this.Type;
            ret.Enabled = this.Enabled;
            ret.SettablePerMesh = this.SettablePerMesh;
            ret.SettablePerExtruder = this.SettablePerExtruder;
            ret.SettablePerMeshgroup = this.SettablePerMeshgroup;
            ret.LimitToExtruder = this.LimitToExtruder;
            ret.InitSpecific = this.InitSpecific;
            ret.DefaultValue = this.DefaultValue;
            ret.UserValue = this.UserValue;
            ret.DefaultVisible = this.DefaultVisible;
            ret.DefaultEnable = this.DefaultEnable;
            ret.DontUserSetting = this.DontUserSetting;
            ret.InfluenceValue = this.InfluenceValue;
            ret.LimitToMaterial = this.LimitToMaterial;

            if (this.Options != null)
            {
                ret.Options = new Dictionary<string, object>(this.Options);
            }
            if (this.Children != null)
            {
                ret.Children = new Dictionary<string, HyDefSettingOverrides>();
                foreach (var child in this.Children)
                {
                    ret.Children.Add(child.Key, (HyDefSettingOverrides)child.Value.Clone());
                }
            }

            return ret;
        }
    }

    /** @class Serializable HyDef 파일 구조체 
    * @ingroup   grp_UICore
    */
    public class HyDefVersion
    {
        /// <summary>
        /// Lowercase property names match the JSON keys directly, since the version classes carry
        /// no JsonProperty attributes.
        /// </summary>
        public string name { get; set; }
        public string date { get; set; }
        public string file { get; set; }
        public string url { get; set; }
        public string description { get; set; }
        public string comment { get; set; }
    }

    /** @class Serializable HyDef 파일 구조체 
    * @ingroup   grp_UICore
    */
    public class HyDefVersionInfo
    {
        public string release_type { get; set; }
        /// <summary>
        /// Each release channel maps a key to a list of version entries.
        /// </summary>
        public Dictionary<string, List<HyDefVersion>> alpha { get; set; }
        public Dictionary<string, List<HyDefVersion>> beta { get; set; }
        public Dictionary<string, List<HyDefVersion>> rc { get; set; }
        public Dictionary<string, List<HyDefVersion>> release { get; set; }
    }
    /** @class Material.json SettingCategory 구조체 
    * @ingroup   grp_UICore
    */
    public class HySettingCategory
    {
        /// <summary>
        /// Pairs a category key with its parsed definition. SelectedNode starts null.
        /// </summary>
        public HySettingCategory(string Id, HyDefSettingCategory Category)
        {
            this.Id = Id;
            this.Category = Category;
        }
        public String Id { get; set; }
        public HyDefSettingCategory Category { get; set; }
        public object SelectedNode { get; set; } //< UICore->ToolWindow->HyAnchorContainer_SliceSetting Control 참고

    }
}
