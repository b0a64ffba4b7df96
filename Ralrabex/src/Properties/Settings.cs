/*
 * Holds the user-scoped settings as properties over ApplicationSettingsBase's indexer. Each getter
 * casts the stored value to its property type, and each setter stores it under the property's own
 * name; the attribute's default text is used until a value is set. One shared instance serves the
 * whole program through Default, and Save first writes every value back onto itself before the
 * base class writes the file.
 */
using System.Configuration;

namespace Ralrabex.Properties
{
    /// <summary>
    /// The program's user settings, kept in the user's config file between runs (Save writes it).
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, when the class is first touched. Synchronized marks that instance so that
        /// access to its values is locked for callers on more than one thread.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Every value is set before it is written: Mono's settings provider writes a value that
        /// still holds its default as empty, and reads it back empty.
        /// </summary>
        public override void Save()
        {
            // Properties holds every setting this class declares, including the ones below. Only
            // values are changed, so the loop does not alter the collection.
            foreach (SettingsProperty oProperty in Properties)
            {
                // Reading a property loads it, or gives its default when it was never set, and
                // assigning it back marks it as set, so base.Save passes every property to the
                // provider with a value. The assignment also raises the change events for each
                // property, even though no value differs.
                this[oProperty.Name] = this[oProperty.Name];
            }
            base.Save();
        }

        /// <summary>The culture of the trace output ("en-US" or "ko-KR").</summary>
        [UserScopedSetting, DefaultSettingValue("en-US")]
        public string Culture { get { return (string)this["Culture"]; } set { this["Culture"] = value; } }

        /// <summary>
        /// Each key string must be the property's exact name, because the indexer throws for a name
        /// it does not know. The cast unboxes, so the stored value must be of the declared type.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ES_BugReport { get { return (bool)this["ES_BugReport"]; } set { this["ES_BugReport"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UseMultiCPU { get { return (bool)this["UseMultiCPU"]; } set { this["UseMultiCPU"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ManipulatorToggle { get { return (bool)this["ManipulatorToggle"]; } set { this["ManipulatorToggle"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int GCodeFileNameType { get { return (int)this["GCodeFileNameType"]; } set { this["GCodeFileNameType"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int DetailPrintOption_ListType { get { return (int)this["DetailPrintOption_ListType"]; } set { this["DetailPrintOption_ListType"] = value; } }

        /// <summary>
        /// The empty default makes this read back as an empty string until a profile name is
        /// stored.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Print_Option_ProfileName { get { return (string)this["Print_Option_ProfileName"]; } set { this["Print_Option_ProfileName"] = value; } }

        /// <summary>
        /// The option view's size starts at 800 by 600, and its scroll position at 0, until the
        /// user's file holds other values.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("800")]
        public int Print_OptionView_Width { get { return (int)this["Print_OptionView_Width"]; } set { this["Print_OptionView_Width"] = value; } }

        [UserScopedSetting, DefaultSettingValue("600")]
        public int Print_OptionView_Height { get { return (int)this["Print_OptionView_Height"]; } set { this["Print_OptionView_Height"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Print_OptionView_Scroll_Position { get { return (int)this["Print_OptionView_Scroll_Position"]; } set { this["Print_OptionView_Scroll_Position"] = value; } }

        /// <summary>"view_all" or "select_view".</summary>
        [UserScopedSetting, DefaultSettingValue("view_all")]
        public string SettingViewToggle { get { return (string)this["SettingViewToggle"]; } set { this["SettingViewToggle"] = value; } }

        /// <summary>"basic" or "detail".</summary>
        [UserScopedSetting, DefaultSettingValue("basic")]
        public string SettingViewType { get { return (string)this["SettingViewType"]; } set { this["SettingViewType"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int SupportType { get { return (int)this["SupportType"]; } set { this["SupportType"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int SUPPORT_RANGE { get { return (int)this["SUPPORT_RANGE"]; } set { this["SUPPORT_RANGE"] = value; } }

        [UserScopedSetting, DefaultSettingValue("45")]
        public float Support_Angle_Limit { get { return (float)this["Support_Angle_Limit"]; } set { this["Support_Angle_Limit"] = value; } }

        [UserScopedSetting, DefaultSettingValue("3")]
        public float Support_Min_Flat { get { return (float)this["Support_Min_Flat"]; } set { this["Support_Min_Flat"] = value; } }

        [UserScopedSetting, DefaultSettingValue("5")]
        public int Support_Sphere_Size { get { return (int)this["Support_Sphere_Size"]; } set { this["Support_Sphere_Size"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0.4")]
        public float Support_Top_Top { get { return (float)this["Support_Top_Top"]; } set { this["Support_Top_Top"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1")]
        public float Support_Top_Bottom { get { return (float)this["Support_Top_Bottom"]; } set { this["Support_Top_Bottom"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1")]
        public float Support_Bottom_Top { get { return (float)this["Support_Bottom_Top"]; } set { this["Support_Bottom_Top"] = value; } }

        [UserScopedSetting, DefaultSettingValue("2")]
        public float Support_Bottom_Bottom { get { return (float)this["Support_Bottom_Bottom"]; } set { this["Support_Bottom_Bottom"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1")]
        public float Support_Edge_Top { get { return (float)this["Support_Edge_Top"]; } set { this["Support_Edge_Top"] = value; } }

        [UserScopedSetting, DefaultSettingValue("2")]
        public float Support_Edge_Bottom { get { return (float)this["Support_Edge_Bottom"]; } set { this["Support_Edge_Bottom"] = value; } }

        /// <summary>
        /// Like every property here, this value reaches the user's file only through Save; setting
        /// it alone changes it for the current run.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0.2")]
        public float Support_Z_Distance { get { return (float)this["Support_Z_Distance"]; } set { this["Support_Z_Distance"] = value; } }
    }
}
