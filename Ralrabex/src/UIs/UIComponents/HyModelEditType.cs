namespace Ralrabex.UIs.UIComponents
{
    /// <summary>Which value of the transformation panel is being edited.</summary>
    public enum HyModelEditType
    {
        CMD_NONE,
        CMD_POSITION_X,
        CMD_POSITION_Y,
        CMD_POSITION_Z,
        CMD_ROTATE_X,
        CMD_ROTATE_Y,
        CMD_ROTATE_Z,
        CMD_SCALE_X,
        CMD_SCALE_Y,
        CMD_SCALE_Z,
        CMD_SIZE_X,
        CMD_SIZE_Y,
        CMD_SIZE_Z
    }
}
