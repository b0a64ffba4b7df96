/*
 * Declares the shared enumerations, id constants and delegate signatures for the 3D model layer.
 * They cover input event kinds, picking ids, manipulator modes and axes, and draw and rendering
 * modes, plus callbacks for selection, movement, property changes and view changes. None of these
 * types holds state or behaviour; their meaning comes from the code that switches on them or
 * invokes them.
 */
using System;

namespace Ralrabex.Engine3D.Model3D
{
    public enum HyInOutState
    {
        /// <summary>
        /// 체크가 되지 않았거나, 정의 할 수 없는 경우 (OpenSurface)
        /// </summary>
        Unknown = 0x0,
        /// <summary>
        /// 내부 조함
        /// </summary>
        Inside = 0x1,
        /// <summary>
        /// 외부 조함
        /// </summary>
        Outside = 0x2,
    }

    /// <summary>
    /// Values after NONE count up by one from 0, so MOUSE_DOWN is 1 and CHANGE_CHECK is 10.
    /// Inserting a member in the middle shifts every later value.
    /// </summary>
    public enum Hy3DEvent : int
    {
        NONE = 0,
        MOUSE_DOWN,
        MOUSE_UP,
        MOUSE_OVER,
        MOUSE_OUT,
        MOUSE_MOVE,
        MOUSE_WHEEL,
        MOUSE_LEAVE,
        CLICK,
        SCREEN_RESIZE,
        CHANGE_CHECK,
    };

    /// <summary>
    /// Fixed integer ids written in hex, with their decimal values in the trailing comments. The
    /// axis and manipulator ids form one unbroken run from 0x14 to 0x21, and UserID sits above that
    /// run at 0x64.
    /// </summary>
    internal static class OBJID
    {
        public const int PlatformBox = 0x05;   // Platform box

        public const int AxisX = 0x14;         // 20
        public const int AxisY = 0x15;         // 21
        public const int AxisZ = 0x16;         // 22
        public const int AxisXY = 0x17;         // 23
        public const int AxisYZ = 0x18;         // 24
        public const int AxisXZ = 0x19;         // 25
        public const int AxisXYZ = 0x1A;         // 26

        public const int ManpulatorRotX = 0x1B;         // 27
        public const int ManpulatorRotY = 0x1C;         // 28
        public const int ManpulatorRotZ = 0x1D;         // 29

        public const int ManpulatorScaleX = 0x1E;         // 30
        public const int ManpulatorScaleY = 0x1F;         // 31
        public const int ManpulatorScaleZ = 0x20;         // 32
        public const int ManpulatorScaleXYZ = 0x21;         // 33

        public const int UserID = 0x64;// 100;
    };


    public enum MANIPULATOR : int
    {
        NONE = 0,
        POSITION,
        ROTATION,
        SCALE,
        SIZE,
        ALL,
    };

    public enum AXIS : int
    {
        NONE = 0,
        X, Y, Z,
        XY, YZ, XZ,
        XYZ,
    }

    public enum SCALE_FILTER
    {
        Linear,
        Nearest,
    }


    internal enum DIRTY_LEVEL
    {
        None,
        Update,
        Create,
    }

    public enum Hy3DDrawMode : int
    {
        /// <summary>
        /// The editable-flag value is 0xF000. The slice, print, layer, support, overlay, surface,
        /// stage and align modes all carry those high bits (0xF002 &amp; 0xF000 = 0xF000), while
        /// ALL, MODEL and the two shaded modes do not (0x0008 &amp; 0xF000 = 0).
        /// </summary>
        DRAW_MODE_NO_EDITABLE_FLAG = 0xF000, //61440

        DRAW_MODE_ALL = 0,
        DRAW_MODE_MODEL = 1,

        DRAW_MODE_SLICE = 0xF002, //61442
        DRAW_MODE_PRINT = 0xF004, //61444
        DRAW_MODE_LAYER_CONTROL = 0xF005, //61445
        DRAW_MODE_SUPPORT_EDIT = 0xF006, //61446
        DRAW_MODE_SLICE_MODEL_OVERLAY = 0xF007, //61447

        DRAW_MODE_SHADED_EDGE = 0x0008, //8
        DRAW_MODE_SHADED_POINT = 0x0009, //9

        DRAW_MODE_ORIENT_ON_SURFACE = 0xF00A, //61450
        DRAW_MODE_STAGE_EDIT = 0xF00B, //61451
        DRAW_MODE_ALIGN_MODEL = 0xF00C, //61452
    }

    public enum FaceType
    {
        DRAW_FACE,
        PICKING_FACE,
    }


    public enum RenderingMode : int
    {
        Shaded = 0,
        ShadedEdge,
        ShadedPoint,
        Edge,
        Point,
        LinePoint,

    }

    public delegate bool Hy3DEventHandler(object sender, Hy3DEventArg e);

    public delegate void onObjectSelected(Hy3DModel selModel);
    public delegate void onObjectMoved(float dx, float dy);

    public delegate void OnPropertyChangedEvent(object sendr, string name, Type type, object value, bool changed);
    public delegate void OnPrintModelPropertyChanged(object sendr, Type type, object value, bool changed);
    public delegate void On3DViewChanged(bool updateManipulator);
}
