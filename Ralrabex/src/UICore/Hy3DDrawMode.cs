/*
 * Lists 3D view draw modes as fixed integers. The modes built from DRAW_MODE_NO_EDITABLE_FLAG all
 * carry the 0xF000 bits, while ALL, MODEL, SHADED_EDGE and SHADED_POINT do not. The enum has no
 * Flags attribute, so modes are distinct values and are not combined.
 */
namespace Ralrabex.UICore
{
    public enum Hy3DDrawMode
    {
        /// <summary>
        /// Each derived mode is 0xF000 plus DRAW_MODE_MODEL (1) plus an offset.
        /// </summary>
        DRAW_MODE_NO_EDITABLE_FLAG = 0xF000,

        DRAW_MODE_ALL               = 0x0000,
        DRAW_MODE_MODEL             = 0x0001,
        DRAW_MODE_SLICE             = (DRAW_MODE_NO_EDITABLE_FLAG + DRAW_MODE_MODEL + 0x0001),       //61442
        DRAW_MODE_PRINT             = (DRAW_MODE_NO_EDITABLE_FLAG + DRAW_MODE_MODEL + 0x0003),       //61444
        DRAW_MODE_LAYER_CONTROL     = (DRAW_MODE_NO_EDITABLE_FLAG + DRAW_MODE_MODEL + 0x0004),       //61445
        DRAW_MODE_SUPPORT_EDIT      = (DRAW_MODE_NO_EDITABLE_FLAG + DRAW_MODE_MODEL + 0x0005),       //61446
        DRAW_MODE_SLICE_MODEL_OVERLAY = (DRAW_MODE_NO_EDITABLE_FLAG + DRAW_MODE_MODEL + 0x0006),       //61447
        DRAW_MODE_SHADED_EDGE       = 0x0008,
        /// <summary>
        /// SHADED_POINT is 9 and differs from ORIENT_ON_SURFACE, which adds the same offset 9 on
        /// top of 0xF001.
        /// </summary>
        DRAW_MODE_SHADED_POINT      = 0x0009,
        DRAW_MODE_ORIENT_ON_SURFACE = (DRAW_MODE_NO_EDITABLE_FLAG + DRAW_MODE_MODEL + 0x0009),       //61450
        DRAW_MODE_STAGE_EDIT        = (DRAW_MODE_NO_EDITABLE_FLAG + DRAW_MODE_MODEL + 0x000A),       //61451
        DRAW_MODE_ALIGN_MODEL       = (DRAW_MODE_NO_EDITABLE_FLAG + DRAW_MODE_MODEL + 0x000B),       //61452
    };
}
