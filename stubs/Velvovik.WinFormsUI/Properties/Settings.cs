// Stand-in for the maker's WinForms library: its user settings, of which the program reads the theme.
using System.Configuration;

namespace Velvovik.WinFormsUI.Properties
{
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>The theme number (HyMiretoConstant.HyThemeType) chosen last.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ThemeConfig
        {
            get { return (int)this["ThemeConfig"]; }
            set { this["ThemeConfig"] = value; }
        }
    }
}
