/*
 * FixHorrible values are distinct bits from 1 to 16, so several can be OR-combined, e.g. 1|4 is 5;
 * LayerType names three layer kinds.
 */
namespace Ralrabex.ThirdParty.Slicer
{
    public enum FixHorrible
    {
        FIX_HORRIBLE_UNION_ALL_TYPE_A = 1,
        FIX_HORRIBLE_UNION_ALL_TYPE_B = 2,
        FIX_HORRIBLE_EXTENSIVE_STITCHING = 4,
        FIX_HORRIBLE_UNION_ALL_TYPE_C = 8,
        FIX_HORRIBLE_KEEP_NONE_CLOSED = 16,
    }

    public enum LayerType
    {
        InitialLayer = 0,
        FirstLayer = 1,
        NormalLayer = 2,
    }
}
