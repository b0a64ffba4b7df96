/*
 * Defines the visual states a button can be in and the action codes a button can carry. Action
 * codes from FILE_OPEN onward are chained, each one more than the previous member, so inserting a
 * member in that chain shifts every later code. View-mode and history codes sit in separate fixed
 * ranges that are unaffected by the chain.
 */
namespace Ralrabex.UICore
{
    /// <summary>
    /// States are numbered 0 to 4 in declaration order, from BTN_STATE_NORMAL to BTN_STATE_TOGGLED.
    /// </summary>
    public enum HyButtonState
    {
        BTN_STATE_NORMAL,
        BTN_STATE_FOCUSED,
        BTN_STATE_SELECTED,
        BTN_STATE_DISABLED,
        BTN_STATE_TOGGLED,
    };

    /// <summary>
    /// The chain runs from NONE = 0 to SLICE_PRINT = 25. For example, SET_ENVIRMENT = CAMERA_ZOOM +
    /// 1 = 10 and PRINT_STOP = 16.
    /// </summary>
    public enum HyButtonAction
    {
        NONE = 0,
        FILE_OPEN           = NONE + 1,
        EDIT_MANIPULATOR    = FILE_OPEN + 1,
        EDIT_LAYERCONTROL   = EDIT_MANIPULATOR + 1,
        EDIT_STAGE_SUPPORT  = EDIT_LAYERCONTROL + 1,
        AUTO_POSITION       = EDIT_STAGE_SUPPORT + 1,
        EDIT_ORIENTONSURFACE = AUTO_POSITION + 1,
        CAMERA_MOVE         = EDIT_ORIENTONSURFACE + 1,
        CAMERA_ROTATE       = CAMERA_MOVE + 1,
        CAMERA_ZOOM         = CAMERA_ROTATE + 1,

        SET_ENVIRMENT       = CAMERA_ZOOM + 1,
        STATE_COM_CONNECTION    = SET_ENVIRMENT + 1,
        STATE_DISCONNECTED      = STATE_COM_CONNECTION + 1,
        STATE_CONNECTED         = STATE_DISCONNECTED + 1,
        PRINT_RESUME            = STATE_CONNECTED + 1,
        PRINT_PAUSE             = PRINT_RESUME + 1,
        PRINT_STOP              = PRINT_PAUSE + 1,
        PRINT_TEMPERATURE       = PRINT_STOP + 1,

        VIEW_ACTION_FIT         = PRINT_TEMPERATURE + 1,

        OPEN_MINIFACTORY_VIEW   = VIEW_ACTION_FIT + 1,

        // 슬라이스 옵션 1
        SLICE_OPTION_1          = OPEN_MINIFACTORY_VIEW + 1,
        // 슬라이스 옵션 2
        SLICE_OPTION_2          = SLICE_OPTION_1 + 1,
        // 슬라이스 준비
        SLICE_PREPARE           = SLICE_OPTION_2 + 1,
        // 슬라이스 종료 
        SLICE_EXIT              = SLICE_PREPARE + 1,
        // 슬라이스 저장
        SLICE_SAVE              = SLICE_EXIT + 1,
        // 슬라이스 출력
        SLICE_PRINT             = SLICE_SAVE + 1,

        /// <summary>
        /// View-mode codes start from the fixed base 0x0100, giving VIEW_MODE_CENTER = 257 through
        /// VIEW_MODE_RIGHT = 263.
        /// </summary>
        VIEW_MODE_GROUP         = 0x0100,

        VIEW_MODE_CENTER        = VIEW_MODE_GROUP + 0x0001,
        VIEW_MODE_TOP           = VIEW_MODE_GROUP + 0x0002,
        VIEW_MODE_BOTTOM        = VIEW_MODE_GROUP + 0x0003,
        VIEW_MODE_FRONT         = VIEW_MODE_GROUP + 0x0004,
        VIEW_MODE_REAR          = VIEW_MODE_GROUP + 0x0005,
        VIEW_MODE_LEFT          = VIEW_MODE_GROUP + 0x0006,
        VIEW_MODE_RIGHT         = VIEW_MODE_GROUP + 0x0007,

        VIEW_PRINT_HISTORY      = 0x2000,//8192
        /// <summary>
        /// One above VIEW_PRINT_HISTORY, so 8193.
        /// </summary>
        CONNECTED_DEVICE        = 0x2001,
    };
}
