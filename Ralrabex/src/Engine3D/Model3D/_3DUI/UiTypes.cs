/*
 * Enums for 3D UI overlays: the slide direction of an animation and the screen anchor a widget
 * uses.
 */
namespace Ralrabex.Engine3D.Model3D._3DUI
{
    public enum AnimationEffect
    {
        NO_MOVE = 0,
        MOVE_TOP = 1,
        MOVE_BOTTOM = 2,
        MOVE_LEFT = 3,
        MOVE_RIGHT = 4,
    }

    public enum UiLocation
    {
        LEFT_TOP = 0,
        LEFT_BOTTOM = 1,
        RIGHT_TOP = 2,
        RIGHT_BOTTOM = 3,
        CENTER = 4,
        FREE = 5,
    }
}
