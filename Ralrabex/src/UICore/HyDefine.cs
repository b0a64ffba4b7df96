/*
 * Shared enums and delegates for the 3D-print UI. The enums cover fill patterns, extruder use,
 * G-code source, layer controls, menu and print states, option groups, progress stages with
 * display text, slice outcomes, stage shapes, support settings, toolbar groups and sizes, touch
 * states and slice info fields. Most enums start at an explicit 0 and count up in declaration
 * order, so inserting a member renumbers every later one. The language, progress and toolbar size
 * enums instead pin each member to a fixed number. The delegates carry support-shape element
 * edits, draw-mode changes, layer data with its bounds, and property-name changes.
 */
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using System.Drawing;
using Ralrabex.ThirdParty.Util;
using Bitmap = System.Drawing.Bitmap;

namespace Ralrabex.UICore
{
    /// <summary>
    /// No explicit values here: Grid is 0 and Honey_Comb is 9, by declaration order.
    /// </summary>
    public enum HyInitialLayerFillType
    {
        Grid, Lines, Triangles, Cubic, Cubic_Subdivision, Tetrahedral, Concentric, Concentric_3D, Zig_Zag, Honey_Comb
    }

    public enum HyDropDownContentType
    {
        DROP_DOWN_CONTENT_VIEW_MODE = 0, DROP_DOWN_CONTENT_VIEW_TYPE
    }

    /// <summary>
    /// Reports which element of a support shape changed together with the touch state that came
    /// with it, e.g. TOP_BOTTOM with MOVE.
    /// </summary>
    public delegate void HyEventElementChanged(HySupportShape oSupportShape, HySupportShapeElement eElementType, HyTouchState eState);
    /// <summary>
    /// Carries both the previous and the new draw mode. The bool result goes back to the raiser,
    /// and with several handlers attached only the last handler's result is returned.
    /// </summary>
    public delegate bool HyEventModeChange(object sender, Hy3DDrawMode ePrevMode, Hy3DDrawMode eCurrentMode);
    /// <summary>
    /// oBounds is passed by ref, so a handler can change the rectangle and the raiser sees the new
    /// value after the call returns.
    /// </summary>
    public delegate void OnLayerDataChanged(object sendr, ref RectangleF oBounds, HyLayerControlData oData);
    public delegate void OnPropertyChanged(object sender, string strProperty);

    public enum HyExtruderUseState
    {
        STATE_DUAL = 0, STATE_T1, STATE_T2
    }

    public enum HyGCodeSourceType
    {
        GCODE_SOURCE_SLICE = 0, GCODE_SOURCE_FILE, GCODE_SOURCE_UNKNOWN
    }

    public enum HyGroupOutLineMode
    {
        OUT_LINE_MODE_NONE = 0, OUT_LINE_MODE_BOX, OUT_LINE_MODE_SEPERATE
    }

    /// <summary>
    /// Members carry explicit, non-sequential numbers, so an int cast to this type must use these
    /// exact values; casting any other number gives an unnamed value, not an error.
    /// </summary>
    public enum HyLanguageType
    {
        HY_LANGUAGE_AFRIKAANS = 1078,
        HY_LANGUAGE_ALBANIAN = 1052,
        HY_LANGUAGE_BASQUE = 1069,
        HY_LANGUAGE_BELARUSIAN = 1059,
        HY_LANGUAGE_BULGARIAN = 1026,
        HY_LANGUAGE_CATALAN = 1027,
        HY_LANGUAGE_CHINESE = 2052,
        HY_LANGUAGE_CROATIAN = 1050,
        HY_LANGUAGE_CZECH = 1029,
        HY_LANGUAGE_DANISH = 1030,
        HY_LANGUAGE_DUTCH = 1043,
        HY_LANGUAGE_ENGLISH = 1033,
        HY_LANGUAGE_ESTONIAN = 1061,
        HY_LANGUAGE_FAEROESE = 1080,
        HY_LANGUAGE_FARSI = 1065,
        HY_LANGUAGE_FINNISH = 1035,
        HY_LANGUAGE_FRENCH = 1036,
        HY_LANGUAGE_GERMAN = 1031,
        HY_LANGUAGE_GREEK = 1032,
        HY_LANGUAGE_HEBREW = 1037,
        HY_LANGUAGE_HINDI = 1081,
        HY_LANGUAGE_HUNGARIAN = 1038,
        HY_LANGUAGE_ICELANDIC = 1039,
        HY_LANGUAGE_INDONESIAN = 1057,
        HY_LANGUAGE_ITALIAN = 1040,
        HY_LANGUAGE_JAPANESE = 1041,
        HY_LANGUAGE_KOREAN = 1042,
        HY_LANGUAGE_LATVIAN = 1062,
        HY_LANGUAGE_LITUANIAN = 1063,
        HY_LANGUAGE_MALAY = 1086,
        HY_LANGUAGE_MALTESE = 1082,
        HY_LANGUAGE_POLISH = 1045,
        HY_LANGUAGE_PORTUGUESE = 2070,
        HY_LANGUAGE_ROMANIAN = 1048,
        HY_LANGUAGE_RUSSIAN = 1049,
        HY_LANGUAGE_SETSUANA = 1074,
        HY_LANGUAGE_SLOVAK = 1051,
        HY_LANGUAGE_SLOVENIAN = 1060,
        HY_LANGUAGE_SORBIAN = 1070,
        HY_LANGUAGE_SPANISH = 1034,
        HY_LANGUAGE_SUTU = 1072,
        HY_LANGUAGE_SWEDISH = 1053,
        HY_LANGUAGE_THAI = 1054,
        HY_LANGUAGE_TURKISH = 1055,
        HY_LANGUAGE_TSONGA = 1073,
        HY_LANGUAGE_UKRANIAN = 1058,
        HY_LANGUAGE_VIETNAMESE = 1066,
        HY_LANGUAGE_XHOSA = 1076,
        HY_LANGUAGE_YIDDISH = 1085,
        HY_LANGUAGE_ZULU = 1077,
        /// <summary>
        /// ADDITIONAL is 0, which is the value an unset HyLanguageType field holds.
        /// </summary>
        HY_LANGUAGE_ADDITIONAL = 0
    }

    /// <summary>
    /// UNKNOWN is 5 and comes after the five known control types.
    /// </summary>
    public enum HyLayerControlType
    {
        HY_LAYER_CONTROL_TYPE_PAUSE = 0, HY_LAYER_CONTROL_TYPE_FAN_SPEED, HY_LAYER_CONTROL_TYPE_BED_TEMP,
        HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP, HY_LAYER_CONTROL_TYPE_EXTRUDE2_TEMP, HY_LAYER_CONTROL_TYPE_UNKNOWN
    }

    /// <summary>
    /// DEFAULT is 0, so an unset menu mode reads as DEFAULT; SUPPORT_VIEW is 8.
    /// </summary>
    public enum HyMenuMode
    {
        DEFAULT = 0, FW_UPDATE, MODEL_DESELECTED, SLICE_VIEW, USB_PLUGIN, USB_UNPLUGGED, PRINT_DOING, PRINT_PAUSED, SUPPORT_VIEW
    }

    public enum HyNodeOrientation
    {
        Vertical = 0, Horizontal
    }

    public enum HyOptionType
    {
        HyDevice = 0, HyMaterial, HyPrintOption, HyTemperatureOption, HySpeedOption, HyPrintSetting
    }

    /// <summary>
    /// Only SUCCESS is 0. Z is declared before X and Y, so FAIL_BUILD_PLATE_Z is 2 and
    /// FAIL_BUILD_PLATE_Y is 4.
    /// </summary>
    public enum HyOutOfPlateFailType
    {
        SUCCESS = 0, FAIL, FAIL_BUILD_PLATE_Z, FAIL_BUILD_PLATE_X, FAIL_BUILD_PLATE_Y
    }

    /// <summary>
    /// Values are fixed in two blocks, 25600–25609 and 25700–25704, so they stay the same if
    /// members are reordered.
    /// </summary>
    public enum HyProgressType
    {
        [StringValue("Loading Model")]
        PROGRESS_MODEL_LOAD = 25600,
        [StringValue("Saving Model")]
        PROGRESS_MODEL_SAVE = 25601,
        /// <summary>
        /// Three slicing stages share the text "Slicing Model", so the text alone does not identify
        /// one member.
        /// </summary>
        [StringValue("Slicing Model")]
        PROGRESS_MODEL_SLICING_MURGE1 = 25602,
        [StringValue("Slicing Model")]
        PROGRESS_MODEL_SLICING_MURGE2 = 25603,
        [StringValue("Slicing Model")]
        PROGRESS_MODEL_SLICING_ENGINE = 25604,
        [StringValue("Drawing Path")]
        PROGRESS_MODEL_SLICING_DRAW_PATH = 25605,
        [StringValue("Checking Path")]
        PROGRESS_MODEL_SLICING_CHECKING_PATH = 25606,
        [StringValue("Encode Data")]
        PROGRESS_ENCODING_DATA = 25607,
        [StringValue("Generate Image")]
        PROGRESS_GENERATE_IMAGE = 25608,
        [StringValue("Generate Bitmap")]
        PROGRESS_GENERATE_BITMAP = 25609,
        [StringValue("Saving GCode")]
        PROGRESS_GCODE_SAVE = 25700,
        [StringValue("Loading GCode")]
        PROGRESS_GCODE_LOAD_PREVIEW = 25701,
        [StringValue("Searching")]
        PROGRESS_GENERATE_AUTO_SUPPORT = 25702,
        [StringValue("Making")]
        PROGRESS_MAKE_AUTO_SUPPORT = 25703,
        [StringValue("GCode Uploading")]
        PROGRESS_GCODE_UPLOAD = 25704
    }

    /// <summary>
    /// Only SLICE_SUCCESS is 0. Later members are numbered by position, e.g.
    /// SLICE_FAIL_OUT_OF_MODEL_X is 8 and SLICE_FAIL_OUT_OF_ADHESION_Z is 13.
    /// </summary>
    public enum HySliceResult
    {
        SLICE_SUCCESS = 0, SLICE_FAIL, SLICE_FAIL_NO_MODEL, SLICE_FAIL_MERGE, SLICE_FAIL_SIZE, SLICE_FAIL_FLOATING_MODEL,
        SLICE_FAIL_SLICE_ENGINE, SLICE_FAIL_TOO_SMALL_MAKE_PRIME_TOWER,
        SLICE_FAIL_OUT_OF_MODEL_X, SLICE_FAIL_OUT_OF_MODEL_Y, SLICE_FAIL_OUT_OF_MODEL_Z,
        SLICE_FAIL_OUT_OF_ADHESION_X, SLICE_FAIL_OUT_OF_ADHESION_Y, SLICE_FAIL_OUT_OF_ADHESION_Z
    }

    public enum HyStageType
    {
        HY_STAGE_TYPE_OUTLINE = 0, HY_STAGE_TYPE_RECTANGLE, HY_STAGE_TYPE_HEXAGON, HY_STAGE_TYPE_OCTAGON, HY_STAGE_TYPE_CIRCLE
    }

    public enum HySupportRangeType
    {
        TOUCH_PLATE = 0, EVERYWHERE
    }

    /// <summary>
    /// NONE is 0, so an unset element means none of the four top/bottom elements.
    /// </summary>
    public enum HySupportShapeElement
    {
        NONE = 0, TOP_TOP, TOP_BOTTOM, BOTTOM_TOP, BOTTOM_BOTTOM
    }

    public enum HyTextOrientation
    {
        Vertical = 0, Horizontal
    }

    /// <summary>
    /// GROUP_FILE is 0 and GROUP_VIEW_ACTION is 9, by position.
    /// </summary>
    public enum HyToolStripGroup
    {
        GROUP_FILE = 0, GROUP_CONTROL, GROUP_VIEW, GROUP_PRINT_MONITORING, GROUP_SLICE_VIEW, GROUP_MODEL_VIEW,
        GROUP_INFO, GROUP_CAMERA, GROUP_VIEW_POSITION, GROUP_VIEW_ACTION
    }

    /// <summary>
    /// Each member's value is its size number, e.g. (int)MEDIUM is 36.
    /// </summary>
    public enum HyToolStripSize
    {
        SMALL = 24, MEDIUM = 36, LARGE = 48
    }

    /// <summary>
    /// NONE is 0, and DOWN, UP, MOVE and HOLD follow as 1 to 4.
    /// </summary>
    public enum HyTouchState
    {
        NONE = 0, DOWN, UP, MOVE, HOLD
    }

    /// <summary>
    /// Each member's number is its declaration position, from SLICE_INFO_INITIALIZE at 0 to
    /// SLICE_INFO_THUMB_IMAGE at 18.
    /// </summary>
    public enum SliceInfoType
    {
        SLICE_INFO_INITIALIZE = 0,
        SLICE_INFO_MATERIAL_TYPE,
        SLICE_INFO_MATERIAL,
        SLICE_INFO_EXTRUDE_DEFAULT_TEMP,
        SLICE_INFO_EXTRUDE_TEMP,
        SLICE_INFO_BED_TEMP,
        SLICE_INFO_FIRST_LAYER_THICKNESS,
        SLICE_INFO_INITIAL_LAYER_THICKNESS,
        SLICE_INFO_INITIAL_LAYER_COUNT,
        SLICE_INFO_LAYER_THICKNESS,
        SLICE_INFO_OUT_WALL,
        SLICE_INFO_INFILL,
        SLICE_INFO_SUPPORT,
        SLICE_INFO_BASE_STRUCT,
        SLICE_INFO_ESTIMATED_TIME,
        SLICE_INFO_MATERIAL_LENGTH,
        SLICE_INFO_CRC_CHECK,
        SLICE_INFO_EXPOSURE_TIME,
        SLICE_INFO_THUMB_IMAGE
    }
}
