/*
 * Enums for support editing: box faces, which end of a support edge is focused or selected,
 * support generation kinds, what a support lands on, and tip styles.
 */
namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    public enum BoxFace
    {
        None = 0,
        Front = 1,
        Back = 2,
        Left = 3,
        Right = 4,
        Top = 5,
        Bottom = 6,
    }

    public enum HySupportEdgeState
    {
        /// <summary>
        /// Each non-None state pairs one end, top or bottom, with focused or selected, so four
        /// states cover both ends.
        /// </summary>
        SUPPORT_EDGE_NONE = 0,
        SUPPORT_EDGE_TOP_FOCUSED = 1,
        SUPPORT_EDGE_TOP_SELECTED = 2,
        SUPPORT_EDGE_BOTTOM_FOCUSED = 3,
        SUPPORT_EDGE_BOTTOM_SELECTED = 4,
    }

    public enum HySupportType
    {
        SUPPORT_GUIDE = 0,
        SUPPORT_SEMI_AUTO = 1,
        SUPPORT_EVERYWHERE = 2,
        SUPPORT_AUTO = 3,
        SUPPORT_BRANCH = 4,
        SUPPORT_LINK = 5,
        SUPPORT_BED = 6,
    }

    public enum SupportTargetType
    {
        MODEL = 0,
        BED = 1,
        SUPPORT = 2,
    }

    public enum SupportTipType
    {
        FLEXIBLE_TIP = 0,
        TIP = 1,
        FOOT = 2,
    }
}
