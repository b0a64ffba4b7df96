/*
 * Shared enums, delegates and constant IDs for the 3D model layer: axis and manipulator choices,
 * G-code segment classes, render and UI states, camera modes, and callback signatures for view,
 * selection, position and property changes. None of these types holds logic. Their values are
 * integers that callers cast, compare or store, so the numbers themselves matter wherever values
 * are converted between enums. OBJID gathers fixed object identifiers as constants.
 */
using System;

namespace Ralrabex.Engine3D.Model3D
{
    public enum ALIGN
    {
        LEFT = 0,
        CENTER = 1,
        RIGHT = 2,
        TOP = 3,
        BOTTOM = 4,
    }

    public enum AXIS
    {
        NONE = 0,
        X = 1,
        Y = 2,
        Z = 3,
        /// <summary>
        /// Plane and all-axis values are separate codes, not bit combinations: XY is 4, whereas X
        /// and Y combined numerically would give 3, which is Z.
        /// </summary>
        XY = 4,
        YZ = 5,
        XZ = 6,
        XYZ = 7,
    }

    public enum CountType
    {
        VERTEX = 0,
        SEGMENT = 1,
    }

    /// <summary>
    /// Levels rise in the order None, Update, Create, so a numeric comparison can pick the stronger
    /// of two pending levels.
    /// </summary>
    internal enum DIRTY_LEVEL
    {
        None = 0,
        Update = 1,
        Create = 2,
    }

    public enum DisplayLocation
    {
        LEFT_TOP = 0,
        RIGHT_TOP = 1,
        CENTER_TOP = 2,
        LEFT = 3,
        RIGHT = 4,
        CENTER = 5,
        LEFT_BOTTOM = 6,
        RIGHT_BOTTOM = 7,
        CENTER_BOTTOM = 8,
    }

    public enum FaceType
    {
        DRAW_FACE = 0,
        PICKING_FACE = 1,
    }

    public enum GCodeType
    {
        SKIRT = 0,
        RAFT = 1,
        WALL_INNER = 2,
        WALL_OUTER = 3,
        INFILL = 4,
        SUPPORT = 5,
        HOMELINE = 6,
        /// <summary>
        /// Numbering skips 7 to 9, so the values are not contiguous and a loop from 0 up to a count
        /// would miss DEFAULT and everything after it.
        /// </summary>
        DEFAULT = 10,
        INITIAL = 11,
        LAYERDEFINITION = 12,
        SKIN = 13,
        SUPPORT_INTERFACE = 14,
    }

    public enum GCodeVisualMode
    {
        TYPE = 0,
        SPEED = 1,
        EXTRUDER = 2,
    }

    public enum Hy3DEvent
    {
        NONE = 0,
        MOUSE_DOWN = 1,
        MOUSE_UP = 2,
        MOUSE_OVER = 3,
        MOUSE_OUT = 4,
        MOUSE_MOVE = 5,
        MOUSE_WHEEL = 6,
        MOUSE_LEAVE = 7,
        CLICK = 8,
        SCREEN_RESIZE = 9,
        CHANGE_CHECK = 10,
    }

    public delegate bool Hy3DEventHandler(object sender, Hy3DEventArg e);

    public enum HyGCodeParseResult
    {
        PARSE_SUCCESS = 0,
        NO_GCODE = 1,
        ALREADY_SLICED = 2,
        OUTOFPLATFORM = 3,
    }

    public enum HyInOutState
    {
        Unknown = 0,
        Inside = 1,
        Outside = 2,
    }

    public enum MANIPULATOR
    {
        NONE = 0,
        POSITION = 1,
        ROTATION = 2,
        SCALE = 3,
        SIZE = 4,
        ALL = 5,
    }

    /// <summary>
    /// Fixed object IDs; the axis and manipulator handles take the contiguous range 20 to 33, and
    /// UserID is 100, above every other constant here.
    /// </summary>
    internal static class OBJID
    {
        public const int PlatformBox = 5;
        public const int AxisX = 20;
        public const int AxisY = 21;
        public const int AxisZ = 22;
        public const int AxisXY = 23;
        public const int AxisYZ = 24;
        public const int AxisXZ = 25;
        public const int AxisXYZ = 26;
        public const int ManpulatorRotX = 27;
        public const int ManpulatorRotY = 28;
        public const int ManpulatorRotZ = 29;
        public const int ManpulatorScaleX = 30;
        public const int ManpulatorScaleY = 31;
        public const int ManpulatorScaleZ = 32;
        public const int ManpulatorScaleXYZ = 33;
        public const int LayerStartPointHandle = 40;
        public const int UserID = 100;
    }

    public delegate void On3DViewChanged(bool updateManipulator);

    public delegate void OnAnalyzerChange();

    public delegate void OnGCodeLayerUpdated(object sendr, int nLayerIndex, Hy3DSliceLayer oLayer);

    public delegate void OnPosChange(Ralrabex.ThirdParty.GCode.GCode code, float x, float y, float z);

    public delegate void OnPrintModelPropertyChanged(object sendr, string name, Type type, object value, bool changed);

    /// <summary>
    /// Same signature as OnPrintModelPropertyChanged but a distinct delegate type, so an instance
    /// of one cannot be assigned to the other without wrapping.
    /// </summary>
    public delegate void OnPropertyChangedEvent(object sendr, string name, Type type, object value, bool changed);

    public enum PathRenderMode
    {
        LINE = 0,
        PLANE = 1,
        SOLID = 2,
    }

    public enum RenderingMode
    {
        Shaded = 0,
        ShadedEdge = 1,
        ShadedPoint = 2,
        Edge = 3,
        Point = 4,
        LinePoint = 5,
    }

    public enum SCALE_FILTER
    {
        Linear = 0,
        Nearest = 1,
    }

    public enum SegmentType
    {
        /// <summary>
        /// Numbering differs from GCodeType: RAFT is 0 here but 1 there, and SKIRT is 1 here but 0
        /// there, so converting by cast mixes them up.
        /// </summary>
        UNKNOWN = -1,
        RAFT = 0,
        SKIRT = 1,
        INFILL = 2,
        INNERWALL = 3,
        OUTERWALL = 4,
        SUPPORT = 5,
        TRAVEL = 6,
        HOMELINE = 7,
        RETRACTION = 8,
        SKIN = 9,
        SUPPORT_INTERFACE = 10,
        LAYER_DEFINITION = 11,
    }

    public enum UIState
    {
        MOUSEOVER = 0,
        HIGHLIGHT = 1,
        NORMAL = 2,
        ENABLE = 3,
        NORMAL_DISABLE = 4,
    }

    public enum UNIT_TYPE
    {
        CENTIMETER = 0,
        INCH = 1,
    }

    public enum _CamMode
    {
        /// <summary>
        /// None is -1, so a zero-initialised field holds Rotate, not None.
        /// </summary>
        None = -1,
        Rotate = 0,
        Shift = 1,
        Zoom = 2,
        Move = 3,
    }

    public delegate void onObjectMoved(float dx, float dy);

    public delegate void onObjectSelected(Hy3DModel selModel);
}
