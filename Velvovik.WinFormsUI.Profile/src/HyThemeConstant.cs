/*
 * Defines the theme data for the WinForms UI: small holders for gradients, toolbar margins, list
 * view colours and splitter specs, the ICubiTheme contract that lists every themed value, and the
 * HyMiretoConstant singleton that hands out the active theme. The singleton is created the first
 * time Theme or Property is read. Its constructor reads the stored ThemeConfig setting and passes
 * it to SetTheme, which builds the matching theme object, records the type and writes the setting
 * back. Callers then read colours, sizes and flags through HyMiretoConstant.Theme. GetThemeFolder
 * turns a theme type and a sub-folder choice into a relative icon path, and a later theme change
 * through Property.SetTheme replaces the object that Theme returns.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Velvovik.WinFormsUI.Profile
{
    /// <summary>
    /// Pair of colours for a gradient fill. Both start as Color.Empty, so a default-constructed
    /// instance carries no colour until the properties are set. Because this is a class, a caller
    /// that reads an entry from a theme dictionary gets a reference to the same object that is
    /// stored there.
    /// </summary>
    public class HyGradientColor
    {
        private Color m_StartColor = Color.Empty;
        private Color m_EndColor = Color.Empty;

        public Color StartColor
        {
            get { return m_StartColor; }
            set { m_StartColor = value; }
        }

        public Color EndColor
        {
            get { return m_EndColor; }
            set { m_EndColor = value; }
        }

        public HyGradientColor() { }

        public HyGradientColor(Color startColor, Color endColor)
        {
            m_StartColor = startColor;
            m_EndColor = endColor;
        }
    }

    /// <summary>
    /// Seven toolbar spacing values held as public fields with no range checks, so zero or negative
    /// margins pass through unchanged. The parameterless constructor leaves every field at 0.
    /// </summary>
    public class HyToolbarMarginSet
    {
        public int MARGINE_LEFT;
        public int MARGINE_RIGHT;
        public int MARGINE_TOP;
        public int MARGINE_BOTTOM;
        public int MARGINE_GAP_H;
        public int MARGINE_GAP_V;
        public int MARGINE_DROPDOWN;

        public HyToolbarMarginSet()
        {

        }

        /// <summary>
        /// Arguments map one to one, in order, onto the fields: left, right, top, bottom,
        /// horizontal gap, vertical gap, then drop-down margin. For example, (4, 4, 2, 2, 3, 1, 12)
        /// sets MARGINE_LEFT to 4 and MARGINE_DROPDOWN to 12.
        /// </summary>
        public HyToolbarMarginSet(int leftMargin, int rightMargin, int topMargin, int bottomMargin, int horizonGap, int verticalGap, int dropDownMargin)
        {
            this.MARGINE_LEFT = leftMargin;
            this.MARGINE_RIGHT = rightMargin;
            this.MARGINE_TOP = topMargin;
            this.MARGINE_BOTTOM = bottomMargin;
            this.MARGINE_GAP_H = horizonGap;
            this.MARGINE_GAP_V = verticalGap;
            this.MARGINE_DROPDOWN = dropDownMargin;
        }
    }

    /// <summary>
    /// Colour set for a themed list view, grouped into header, row and outer border colours. All
    /// members are auto-properties and there is no constructor, so any colour a theme leaves unset
    /// reads as Color.Empty.
    /// </summary>
    public class HyListViewThemeSet
    {
        public Color Header_BackColor_Normal_Start { get; set; }
        public Color Header_BackColor_Normal_End { get; set; }
        public Color Header_BackColor_Selected_Start { get; set; }
        public Color Header_BackColor_Selected_End { get; set; }
        public Color Header_Border_Color { get; set; }
        public Color Header_Border_ShadowColor { get; set; }
        public Color Header_Font_Color { get; set; }
        public Color Header_Column_OrderMark_Color { get; set; }
        public Color Header_Column_OrderMark_ShadowColor { get; set; }

        public Color List_RowItem_Normal_BackColor { get; set; }
        public Color List_RowItem_Selected_BackColor { get; set; }
        public Color List_RowItem_Common_Text_Color { get; set; }
        public Color List_RowItem_ModelName_Text_Color { get; set; }
        public Color List_RowItem_Header_Font_Color { get; set; }
        public Color List_Grid_Color { get; set; }

        public Color ListView_Border_Color { get; set; }

    }

    /// <summary>
    /// Describes the toolbar splitter line: a length mode, both a Ratio and a fixed SplitterLength,
    /// a top margin, and a line colour plus a shadow colour. Nothing validates the values. A new
    /// instance holds 0 for the numbers, Color.Empty for the colours and the enum's zero value for
    /// the mode.
    /// </summary>
    public class HyToolbarSplitterSpec
    {
        public HyToolbarSplitterLengthMode SplitterLengthMode { get; set; }
        public float Ratio { get; set; }
        public int TopMargin { get; set; }
        public int SplitterLength { get; set; }
        public Color SplitterLineColor { get; set; }
        public Color SplitterShadowLineColor { get; set; }
    }

    /// <summary>
    /// Holds the resource folder names and the process-wide theme singleton. The instance part
    /// keeps the active ICubiTheme and its type, and the static part exposes them and builds icon
    /// folder paths.
    /// </summary>
    public class HyMiretoConstant
    {
        /// <summary>
        /// These are mutable static strings rather than constants. The combined paths below are
        /// computed from them when static fields initialise, in declaration order.
        /// RESOURCE_ICON_DIR must therefore stay above RESOURCE_ICON_ETC_DIR, because Path.Combine
        /// would otherwise receive null and throw. A later change to RESOURCE_ICON_DIR does not
        /// reach the combined paths, whereas GetThemeFolder reads it again on every call.
        /// </summary>
        public static string RESOURCE_FONT_DIR = "fonts";
        public static string RESOURCE_ICON_DIR = "icons";
        /// <summary>
        /// These are relative paths built with Path.Combine, so the separator comes from the
        /// platform. GetThemeFolder writes backslashes by hand and turns them into the platform's
        /// separator before it returns.
        /// </summary>
        public static string RESOURCE_ICON_ETC_DIR = Path.Combine(RESOURCE_ICON_DIR, "etc");
        /// <summary>
        /// Nested one level below etc: on Windows this is icons\etc\manualsupport, and the quick
        /// guide path beside it is icons\etc\quick_guide.
        /// </summary>
        public static string RESOURCE_ICON_MANUAL_SUPPORT_DIR = Path.Combine(RESOURCE_ICON_ETC_DIR, "manualsupport");
        public static string RESOURCE_ICON_QUICK_GUIDE_DIR = Path.Combine(RESOURCE_ICON_ETC_DIR, "quick_guide");

        /// <summary>
        /// THEME_TYPE_DEFAULT and THEME_TYPE_DARK share 0, and Bright and Light alias
        /// THEME_TYPE_BRIGHT, so only three distinct values exist: 0, 1 and 2. Because aliases are
        /// equal values, a switch can list only one name per value. ToString on 0 or 1 returns one
        /// of the matching names, not necessarily the one the caller used.
        /// </summary>
        public enum HyThemeType
        {
            THEME_TYPE_DEFAULT = 0,
            THEME_TYPE_DARK = 0,
            THEME_TYPE_BRIGHT = 1,
            THEME_TYPE_DEEP_DARK = 2,
            // The names the image view tool strip and the DLP slice view give the bright theme.
            Bright = THEME_TYPE_BRIGHT,
            Light = THEME_TYPE_BRIGHT,
        }

        #region Constructor and ThemeType

        /// <summary>
        /// Created by whichever of Theme or Property is read first. Both paths run the same private
        /// constructor, so the stored setting is read and the theme built at that moment.
        /// </summary>
        private static HyMiretoConstant m_Instance;

        /// <summary>
        /// The theme object that Theme returns. It stays null only until the constructor's SetTheme
        /// call has built one for a value from 0 to 2.
        /// </summary>
        private ICubiTheme m_ThemeInstance;

        /// <summary>
        /// Holds 0 (THEME_TYPE_DEFAULT) before the constructor runs SetTheme.
        /// InitializeThemeInstance compares against this field, so it must still hold the previous
        /// type while that method runs.
        /// </summary>
        private HyThemeType m_ThemeType;

        public HyThemeType ThemeType
        {
            get { return m_ThemeType; }
        }

        /// <summary>
        /// Returns the current theme object. SetTheme replaces the field rather than changing the
        /// object, so a caller that kept an earlier reference still sees the old theme after a
        /// switch. Read Theme again to pick up the change.
        /// </summary>
        public static ICubiTheme Theme
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new HyMiretoConstant();
                }

                return m_Instance.m_ThemeInstance;
            }
        }

        /// <summary>
        /// Exposes the instance members ThemeType and SetTheme. Reading this property first also
        /// triggers the constructor.
        /// </summary>
        public static HyMiretoConstant Property
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new HyMiretoConstant();
                }

                return m_Instance;
            }
        }

        /// <summary>
        /// Private, so the class is only built through Theme or Property. It reads the stored
        /// ThemeConfig integer and runs it through SetTheme. For example, a stored 2 builds
        /// HyDeepDarkTheme and saves the same 2 back to the settings.
        /// </summary>
        private HyMiretoConstant()
        {
            int nConfigValue = Velvovik.WinFormsUI.Properties.Settings.Default.ThemeConfig;
            SetTheme(nConfigValue);
        }

        /// <summary>
        /// Casts with no range check: 1 becomes THEME_TYPE_BRIGHT, while 5 becomes an unnamed enum
        /// value that is still passed on.
        /// </summary>
        public void SetTheme(int nType)
        {
            SetTheme((HyThemeType)nType);
        }

        public void SetTheme(HyThemeType eType)
        {
            // Runs before m_ThemeType is updated because its early return compares eType with the
            // previous type. Assigning first would make that check true whenever an instance
            // already exists, so switching from dark to bright would keep the dark theme object.
            InitializeThemeInstance(eType);

            m_ThemeType = eType;

            // Persists the choice on every call, including the one from the constructor, so the
            // stored value matches the active type. Save writes the user settings each time, even
            // when the type did not change.
            Velvovik.WinFormsUI.Properties.Settings.Default.ThemeConfig = (int)eType;
            Velvovik.WinFormsUI.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Builds a path that starts with a path separator and is not tied to any drive or base folder.
        /// For example, DEEP_DARK with ETC_COMMON gives "\icons\theme_deep_dark\etc\common" on Windows.
        /// Callers must add their own base directory.
        /// </summary>
        public static string GetThemeFolder(HyThemeType eTheme, HyThemeSubFolder subFolderType = HyThemeSubFolder.NONE)
        {
            // Starts with a backslash and the icon folder name, e.g. \icons. RESOURCE_ICON_DIR is
            // read on each call.
            string strResult = string.Format("\\{0}", RESOURCE_ICON_DIR);

            // The THEME_TYPE_DEFAULT case also covers THEME_TYPE_DARK, since both are 0. A type
            // outside 0 to 2 matches no case and adds no theme folder, leaving just \icons plus
            // any sub-folder.
            switch (eTheme)
            {
                case HyThemeType.THEME_TYPE_BRIGHT:
                    strResult += @"\theme_bright";
                    break;

                case HyThemeType.THEME_TYPE_DEFAULT:
                    strResult += @"\theme_dark";
                    break;

                case HyThemeType.THEME_TYPE_DEEP_DARK:
                    strResult += @"\theme_deep_dark";
                    break;
            }

            // Sub-folder values without a case here, such as NONE, add nothing. So
            // THEME_TYPE_BRIGHT with NONE yields \icons\theme_bright.
            switch (subFolderType)
            {
                case HyThemeSubFolder.ETC_CLOUD:
                    strResult += @"\etc\cloud";
                    break;

                case HyThemeSubFolder.ETC_COMMON:
                    strResult += @"\etc\common";
                    break;

                case HyThemeSubFolder.ETC_ENVIRONMENT:
                    strResult += @"\etc\environment";
                    break;

                case HyThemeSubFolder.ETC_LAYERCONTROL:
                    strResult += @"\etc\layercontrol";
                    break;

                case HyThemeSubFolder.ETC_PRINTSETTING:
                    strResult += @"\etc\printsetting";
                    break;

                case HyThemeSubFolder.ETC_ROOT:
                    strResult += @"\etc";
                    break;

                case HyThemeSubFolder.ETC_SLICE_VIEWER_TOOLSTRIP:
                    strResult += @"\etc\slice_view_toolstrip";
                    break;

                case HyThemeSubFolder.ETC_QUICK_GUIDE:
                    strResult += @"\etc\quickguide";
                    break;
            }

            // Every separator so far is a backslash typed above, so one Replace makes the path
            // native. On Windows nothing changes; where the separator is '/', the bright example
            // becomes /icons/theme_bright.
            return strResult.Replace('\\', Path.DirectorySeparatorChar);
        }
        private void InitializeThemeInstance(HyThemeType eType)
        {
            // Skips rebuilding when the type is unchanged and an instance already exists. On the
            // first call m_ThemeType is still 0 but the instance is null, so a stored 0 still
            // builds HyDefaultTheme.
            if (m_ThemeType == eType && m_ThemeInstance != null)
            {
                return;
            }

            // 0 is THEME_TYPE_DEFAULT, which is also THEME_TYPE_DARK. For a type that none of the
            // three branches match, m_ThemeInstance keeps its previous value.
            if (eType == 0)
            {
                this.m_ThemeInstance = new HyDefaultTheme();
            }
            else if (eType == HyThemeType.THEME_TYPE_BRIGHT)
            {
                this.m_ThemeInstance = new HyBrightTheme();
            }
            else if (eType == HyThemeType.THEME_TYPE_DEEP_DARK)
            {
                m_ThemeInstance = new HyDeepDarkTheme();
            }
        }
        #endregion

        /// <summary>
        /// Contract for one complete theme, where each member is one themed value for fonts,
        /// toolbars, tool windows, buttons, menus, print colours or a particular form. Every member
        /// is read-only except MODEL_BACKFACE_COLOR, which has a setter. A value set there lives on
        /// the current theme object only, and SetTheme to another type replaces that object.
        /// </summary>
        public interface ICubiTheme
        {
            #region Font
            string FONT_NAME { get; }

            int TOOL_BAR_FONT_SIZE_LARGE { get; }
            int TOOL_BAR_FONT_SIZE_MEDIUM { get; }
            int TOOL_BAR_FONT_SIZE_SMALL { get; }

            GraphicsUnit FONT_SIZE_UNIT { get; }

            Color TOOL_BAR_FONT_NORMAL_COLOR { get; }
            Color TOOL_BAR_FONT_FOCUSED_COLOR { get; }
            Color TOOL_BAR_FONT_SELECTED_COLOR { get; }
            Color TOOL_BAR_FONT_DISABLED_COLOR { get; }
            Color TOOL_BAR_FONT_TOGGLE_COLOR { get; }

            Color TOOL_BAR_GROUP_SPEATOR_COLOR { get; }

            #endregion

            #region ToolBar
            Color TOOL_BAR_BACK_START_COLOR { get; }
            Color TOOL_BAR_BACK_MID_COLOR { get; }
            Color TOOL_BAR_BACK_END_COLOR { get; }
            Color TOOL_BAR_GROUP_BACK_COLOR { get; }

            /// <summary>
            /// Three size steps recur through the toolbar members: height, button size, margin set,
            /// text hiding flag and drop-down text width each come in SMALL, MEDIUM and LARGE.
            /// </summary>
            int TOOL_BAR_HEIGHT_SMALL { get; }
            int TOOL_BAR_HEIGHT_MEDIUM { get; }
            int TOOL_BAR_HEIGHT_LARGE { get; }

            Size TOOL_BAR_BUTTON_SIZE_SMALL { get; }
            Size TOOL_BAR_BUTTON_SIZE_MEDIUM { get; }
            Size TOOL_BAR_BUTTON_SIZE_LARGE { get; }

            HyToolbarMarginSet TOOL_BAR_MARGIN_SMALL { get; }
            HyToolbarMarginSet TOOL_BAR_MARGIN_MEDIUM { get; }
            HyToolbarMarginSet TOOL_BAR_MARGIN_LARGE { get; }

            int TOOL_BAR_PADDING_LEFT { get; }

            /// <summary>
            /// A single splitter spec covers every toolbar size, unlike the margins, which come per
            /// size.
            /// </summary>
            HyToolbarSplitterSpec TOOL_BAR_SPLITTER_SPEC { get; }

            int TOOL_BAR_TEXT_OFFSET_X { get; }
            int TOOL_BAR_TEXT_OFFSET_Y { get; }
            int TOOL_BAR_TEXT_EXPAND_SIZE_WIDTH { get; }
            int TOOL_BAR_TEXT_EXPAND_SIZE_HEIGHT { get; }

            bool TOOL_BAR_BUTTON_SMALL_TEXT_HIDE { get; }
            bool TOOL_BAR_BUTTON_MEDIUM_TEXT_HIDE { get; }
            bool TOOL_BAR_BUTTON_LARGE_TEXT_HIDE { get; }

            int TOOL_BAR_DROPDOWN_TEXT_WIDTH_SMALL { get; }
            int TOOL_BAR_DROPDOWN_TEXT_WIDTH_MEDIUM { get; }
            int TOOL_BAR_DROPDOWN_TEXT_WIDTH_LARGE { get; }
            #endregion

            #region Side Tool window

            Color GL_BACK_COLOR { get; }
            Color GL_FLOOR_COLOR { get; }
            Color GL_GRID_COLOR { get; }
            Color GL_BOUNDARY_COLOR { get; }
            Color GL_3DMARK_COLOR { get; }
            Color GL_CAPTURED_BACK_COLOR { get; }

            Color TOOL_WINDOW_BACK_COLOR { get; }
            Color TOOL_WINDOW_INPUTCTRL_COLOR { get; }
            Color TOOL_WINDOW_SPLITTER_COLOR { get; }

            Color TOOL_WINDOW_TITLE_COLOR { get; }
            Color TOOL_WINDOW_TITLE_FONT_COLOR { get; }

            int TOOL_WINDOW_BODY_FONT_SIZE { get; }
            Color TOOL_WINDOW_LABEL_HIGHLIGHT_FONT_COLOR { get; }

            bool TOOL_WINDOW_USE_WHITE_CAPTION_BUTTON_ICON { get; }
            Color TOOL_WINDOW_CAPTION_BUTTON_BORDER_COLOR { get; }
            #endregion

            #region ImageButton - Common
            /// <summary>
            /// Colour lookups keyed by string, where the key set is whatever each theme puts in.
            /// Indexing a Dictionary with a missing key throws KeyNotFoundException, while
            /// TryGetValue returns false. The rounded-rectangle and rectangle groups each have a
            /// font, a border, a plain fill and a gradient fill table.
            /// </summary>
            System.Collections.Generic.Dictionary<string, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_FONT_COLOR_LIST { get; }
            System.Collections.Generic.Dictionary<string, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_BORDER_COLOR_LIST { get; }
            System.Collections.Generic.Dictionary<string, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_BUTTON_COLOR_LIST { get; }
            /// <summary>
            /// Gradient entries are HyGradientColor objects, so a caller reading one gets a
            /// reference it could change in place.
            /// </summary>
            System.Collections.Generic.Dictionary<string, HyGradientColor> IMAGE_BUTTON_ROUNDED_RECTANGLE_BUTTON_GRADIENT_COLOR_LIST { get; }

            System.Collections.Generic.Dictionary<string, Color> IMAGE_BUTTON_RECTANGLE_FONT_COLOR_LIST { get; }
            System.Collections.Generic.Dictionary<string, Color> IMAGE_BUTTON_RECTANGLE_BORDER_COLOR_LIST { get; }
            System.Collections.Generic.Dictionary<string, Color> IMAGE_BUTTON_RECTANGLE_BUTTON_COLOR_LIST { get; }
            System.Collections.Generic.Dictionary<string, HyGradientColor> IMAGE_BUTTON_RECTANGLE_BUTTON_GRADIENT_COLOR_LIST { get; }
            #endregion

            #region ProgressBar
            Color PROGRESSBAR_BAR_COLOR { get; }
            Color PROGRESSBAR_TEXT_COLOR { get; }

            int PROGRESSBAR_HEIGHT { get; }
            #endregion

            #region 상단 메뉴
            Color TEXT_MENU_START_COLOR { get; }
            Color TEXT_MENU_END_COLOR { get; }
            Color TEXT_MENU_FONT_COLOR { get; }
            Color TEXT_MENU_TOP_BORDER_COLOR { get; }
            Color TEXT_MENU_BOTTOM_BORDER_COLOR { get; }
            Color TEXT_MENU_BOTTOM_BORDER_SHADOW_COLOR { get; }

            int TEXT_MENU_HEIGHT { get; }
            int TEXT_MENU_MARGIN { get; }
            int TEXT_MENU_PADDING_LEFT { get; }
            float TEXT_MENU_FONTSIZE { get; }

            bool TEXT_MENU_USE_CUSTOM_DRAW { get; }
            Color TEXT_MENU_OUTTER_BORDER_CUSTOM_COLOR { get; }
            Color TEXT_MENU_INNER_BORDER_CUSTOM_COLOR { get; }
            Color TEXT_MENU_EDGE_BORDER_CUSTOM_COLOR { get; }
            #endregion

            #region 확장자색
            /// <summary>
            /// One colour per G-code path kind, with separate printed variants for the home line
            /// and for support.
            /// </summary>
            Color GCODE_TYPE_COLOR_HOMELINE { get; }
            Color GCODE_TYPE_COLOR_PRINTED_HOMELINE { get; }
            Color GCODE_TYPE_COLOR_INFILL { get; }
            Color GCODE_TYPE_COLOR_INNERWALL { get; }
            Color GCODE_TYPE_COLOR_OUTERWALL { get; }
            Color GCODE_TYPE_COLOR_SUPPORT { get; }
            Color GCODE_TYPE_COLOR_PRINTED_SUPPORT { get; }
            Color GCODE_TYPE_COLOR_TRAVEL { get; }
            Color GCODE_TYPE_COLOR_RETRACTION { get; }
            Color GCODE_TYPE_COLOR_SKIN { get; }
            Color GCODE_TYPE_COLOR_SUPPORT_INTERFACE { get; }
            Color GCODE_TYPE_COLOR_LAYER_DEFINITION { get; }
            #endregion

            #region MANUAL_SUPPORTER
            Color MANUAL_SUPPORT_NORMAL_COLOR { get; }
            Color MANUAL_SUPPORT_SELECTED_COLOR { get; }
            Color MANUAL_SUPPORT_GHOST_COLOR { get; }
            #endregion

            Color STAGE_NORMAL_COLOR { get; }
            Color STAGE_SELECTED_COLOR { get; }
            Color MODEL_NORMAL { get; }
            Color MODEL_NORMAL_FACE { get; }
            Color MODEL_ORIENTONSURFACE_BASECOLOR { get; }
            Color MODEL_ORIENTONSURFACE_SELECTCOLOR { get; }
            Color MODEL_SLICEDVIEW_COLOR { get; }
            Color MODEL_SCREENSHOT_COLOR { get; }
            Color MODEL_BACKFACE_COLOR { get; set; }

            // Closed Mode Title Bar
            bool CLOUD_TITLE_BAR_VISIBLE { get; }
            Color CLOUD_TITLE_BAR_BORDER_TOP_OUTTER_COLOR { get; }
            Color CLOUD_TITLE_BAR_BORDER_TOP_INNER_COLOR { get; }
            Color CLOUD_TITLE_BAR_BORDER_BOTTOM_OUTTER_COLOR { get; }
            Color CLOUD_TITLE_BAR_BORDER_BOTTOM_INNER_COLOR { get; }
            Color CLOUD_TITLE_BAR_BORDER_SIDE_OUTTER_COLOR { get; }
            Color CLOUD_TITLE_BAR_BORDER_SIDE_INNER_COLOR { get; }

            // Control Grid - Printer Info
            ContentAlignment PRINTSTATUS_GRID_ROW_HEADER_ALIGN { get; }
            ContentAlignment PRINTSTATUS_GRID_ROW_ITEM_ALIGN { get; }
            int PRINTSTATUS_GRID_ROW_HEADER_WIDTH { get; }
            Color PRINTSTATUS_GRID_ROW_HEADER_BACKGROUND_COLOR { get; }
            Color PRINTSTATUS_GRID_ROW_ITEM_BACKGROUND_COLOR { get; }
            Color PRINTSTATUS_GRID_LINE_COLOR { get; }
            int PRINTSTATUS_GRID_ROW_HEIGHT { get; }
            int PRINTSTATUS_FONT_SIZE { get; }
            Color PRINTSTATUS_FONT_COLOR { get; }

            // HyGroupBox
            Color HYGROUPBOX_TITLEBAR_BACKGROUND_COLOR { get; }
            Color HYGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR { get; }
            Color HYGROUPBOX_TITLEBAR_BORDER_COLOR { get; }

            // 사용설명서 interfaces
            bool QUICK_GUIDE_USE_WHOLE_BUTTON_IMAGE { get; }
            Color QUICK_GUIDE_TITLEBAR_FONT_COLOR { get; }

            /******************************************************************
             * 폼별 별도로 스타일 변경이 필요할 때 사용.
             ******************************************************************/
            // ---------------------------------------------------------------
            // Printer 설정
            bool ENVIRONMENT_BUTTON_STYLE_IS_ROUNDED_RECTANGLE { get; }
            bool ENVIRONMENT_BUTTON_STYLE_USE_GRADIENT_BACKGROUND { get; }
            bool ENVIRONMENT_SETTING_GROUPBOX_TITLEBAR_USE_CONTENT_BORDER { get; }
            Color ENVIRONMENT_SETTING_GROUPBOX_TITLEBAR_BACK_COLOR { get; }

            Color ENVIRONMENT_SETTING_BACK_COLOR { get; }
            Color ENVIRONMENT_SETTING_FONT_COLOR { get; }

            // ---------------------------------------------------------------
            // 출력 설정
            bool PRINT_SETTING_FDM_USE_TAB_ICON { get; }
            /// <summary>
            /// Returns a HyGbFillType value rather than a bool, so callers choose among the fill
            /// kinds that enum defines.
            /// </summary>
            HyGbFillType PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_USE_IMAGE_BACKGROUND { get; }
            Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_BACK_COLOR { get; }
            Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_NORMAL_FONT_COLOR { get; }
            Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_FOCUSED_FONT_COLOR { get; }

            Color PRINT_SETTING_FDM_WINDOWS_BACK_COLOR { get; }
            Color PRINT_SETTING_FDM_WINDOWS_QUICK_SETTING_BACK_COLOR { get; }
            Color PRINT_SETTING_FDM_WINDOWS_FONT_FORECOLOR { get; }

            Color PRINT_SETTING_FDM_TEXTBOX_FORE_COLOR { get; }
            Color PRINT_SETTING_FDM_TEXTBOX_BACK_COLOR { get; }

            int PRINT_SETTING_FDM_FONT_SIZE { get; }

            Color PRINT_SETTING_RADIO_BUTTON_SELECTED_COLOR { get; }

            // ---------------------------------------------------------------
            // Layer Control Slider Font Size
            int LAYER_CONTROL_FONT_SIZE { get; }


            // ---------------------------------------------------------------
            // Temperature Graph
            Color TEMPERATURE_GRAPH_BORDER_COLOR { get; }
            Color TEMPERATURE_GRAPH_LABEL_FORE_COLOR { get; }
            Color TEMPERATURE_GRAPH_GRID_TEXT_FORE_COLOR { get; }
            Color TEMPERATURE_GRAPH_GRID_LINE_COLOR { get; }
            Color TEMPERATURE_GRAPH_LEGEND_FORE_COLOR { get; }
            float TEMPERATURE_GRAPH_CONTROL_BORDER_THICKNESS { get; }

            // ---------------------------------------------------------------
            // ImageConverter
            bool IMAGE_CONVERTER_USE_PICTUREBOX_BORDER { get; }
            Color IMAGE_CONVERTER_BACK_COLOR { get; }
            Color IMAGE_CONVERTER_FORE_COLOR { get; }
            float IMAGE_CONVERTER_FONT_SIZE { get; }

            // ---------------------------------------------------------------
            // 펌웨어 업데이트
            Color FW_UPDATE_BACK_COLOR { get; }
            Color FW_UPDATE_FORE_COLOR { get; }
            Color FW_UPDATE_PROGRESSBAR_BORDER_COLOR { get; }
            Color FW_UPDATE_PROGRESSBAR_BACK_COLOR { get; }
            Color FW_UPDATE_PROGRESSBAR_BAR_COLOR { get; }
            /// <summary>
            /// A Padding value, so left, top, right and bottom spacing around the progress bar
            /// arrive as one struct.
            /// </summary>
            Padding FW_UPDATE_PROGRESS_BAR_PADDING { get; }
            bool FW_UPDATE_USE_CUSTOM_WINDOW_TITLEBAR { get; }

            // ---------------------------------------------------------------
            // 냉각수 및 개스킷 히스토리
            HyListViewThemeSet PRINT_HISTORY_THEME_COLORSET { get; }
            Color PRINT_HISTORY_BACK_COLOR { get; }
            Color PRINT_HISTORY_FORE_COLOR { get; }
            bool PRINT_HISTORY_USE_GRADIENT_HEADER_COLOR { get; }
            /// <summary>
            /// Typed as Color, not bool.
            /// </summary>
            Color PRINT_HISTORY_USE_LIST_VIEW_BORDER_COLOR { get; }

            // ---------------------------------------------------------------
            // 소재 교체 이력
            Color REPORT_SETTING_BACK_COLOR { get; }
            Color REPORT_SETTING_FORE_COLOR { get; }
            Color REPORT_SETTING_TEXTBOX_BACK_COLOR { get; }
            Color REPORT_SETTING_TEXTBOX_FORE_COLOR { get; }
            bool REPORT_SETTING_BUTTON_STYLE_IS_ROUNDED_RECTANGLE { get; }

            // ---------------------------------------------------------------
            // 버전 히스토리
            int VERSION_HISTORY_GROUPBOX_EXPAND_STYLE { get; }
            int VERSION_HISTORY_GROUPBOX_TITLE_HEIGHT { get; }
            Color VERSION_HISTORY_TITLE_FORE_COLOR { get; }
            Color VERSION_HISTORY_WINDOW_BACK_COLOR { get; }
            Color VERSION_HISTORY_WINDOW_FORE_COLOR { get; }
            Color VERSION_HISTORY_EXPAND_BUTTON_NORMAL_COLOR { get; }
            Color VERSION_HISTORY_EXPAND_BUTTON_FOCUSED_COLOR { get; }
            Color VERSION_HISTORY_EXPAND_BUTTON_SELECTED_COLOR { get; }
            Color VERSION_HISTORY_TEXT_FORE_COLOR { get; }

            // ---------------------------------------------------------------
            // 옵션 선택
            Color HYOPTIONGROUPBOX_TITLEBAR_BACKGROUND_COLOR { get; }
            Color HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR { get; }
            Color HYOPTIONGROUPBOX_TITLEBAR_TEXT_COLOR { get; }
            Color HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_TEXT_COLOR { get; }
            Color HYDETAIL_OPTIONVIEW_BACKGROUND_COLOR { get; }
        }
    }
}
