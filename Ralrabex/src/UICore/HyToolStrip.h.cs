/*
 * Enums for the text menu bar: the top-level menus and the items of each menu, in display order.
 * Separators are real members, so each value counts them.
 */
using System.Drawing.Drawing2D;
using System.Management;

using Ralrabex.ThirdParty.Util;

using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;

using Ralrabex.UICore;

using Velvovik.WinFormsUI.Profile;

using Ralrabex.UIs;

namespace Ralrabex.UICore
{
    public enum HyTextMenuItem
    {
        FILE = 0, EDIT, VIEW, SET, PRINT, HELP
    }

    /// <summary>
    /// FILE_RECENT is 7 because SEPARATOR1 and SEPARATOR2 take 2 and 6; adding a separator shifts
    /// every later value.
    /// </summary>
    public enum HyTextMenuFile
    {
        FILE_OPEN = 0, FILE_SAVE_MODEL, SEPARATOR1, FILE_OPEN_IMAGE, FILE_MODEL_LIST, FILE_PRINT_HISTORY, SEPARATOR2, FILE_RECENT, FILE_END
    }

    public enum HyTextMenuSet
    {
        SET_ENVIRMENT = 0, SET_UPDATE_FW,
    }

    /// <summary>
    /// EDIT_MERGE is 10 and EDIT_GCODE_VIEWE is 16, counting both separators.
    /// </summary>
    public enum HyTextMenuEdit
    {
        EDIT_COPY = 0, EDIT_DELETE, SEPARATOR1, EDIT_MANIPULATOR, EDIT_LAYERCONTROL, EDIT_MANUALSUPPORT,
        EDIT_ORIENTONSURFACE, EDIT_PRINT_OPTION_VIEW, EDIT_DISPLAY_SIZE, EDIT_SEPARATE, EDIT_MERGE, SEPARATOR2, EDIT_HIDE, EDIT_HIDE_UNSELECTED, EDIT_HIDE_ALL, EDIT_SHOW_ALL,EDIT_GCODE_VIEWE
    }
    /// <summary>
    /// Four separators sit among the members, so PERSPECTIVE_VIEW is 19 and ORTHO_VIEW is 20.
    /// </summary>
    public enum HyTextMenuView
    {
        CAMERA_MOVE = 0, CAMERA_ROTATE, CAMERA_ZOOM, SEPARATOR1, VIEW_MODE_CENTER, VIEW_MODE_TOP, VIEW_MODE_BOTTOM,
        VIEW_MODE_FRONT, VIEW_MODE_LEFT, VIEW_MODE_RIGHT, VIEW_MODE_REAR, SEPARATOR2, VIEW_ACTION_FIT, AUTO_POSITION, SEPARATOR3,
        MODE_MODELING, MODE_EDGE, MODE_POINT,
        SEPARATOR4,
        PERSPECTIVE_VIEW, ORTHO_VIEW
    }

    public enum HyTextMenuPrint
    {
        SLICE_PREPARE = 0, SLICE_OPTION_1, PRINT_PAUSE, PRINT_STOP, PRINT_STATUS, PRINT_TEMPERATURE, PRINT_CAMERA 
    }

    public enum HyTextMenuHelp
    {
        HELP_QUICK_GUIDE = 0, HELP_REPORT_SW_PROBLEM, HELP_WHATS_NEW, HELP_SW_INFO
    }
}
