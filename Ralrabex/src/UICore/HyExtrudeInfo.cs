namespace Ralrabex.UICore
{
    /// <summary>
    /// The extruder a merged model prints with: its index, as Hy3DPrintModel.ExtrudeInfo holds it
    /// (0 the first extruder, 1 the second).
    /// </summary>
    public struct HyExtrudeInfo
    {
        public HyExtrudeInfo(int nIndex)
        {
            Index = nIndex;
        }

        public int Index { get; }

        public static implicit operator int(HyExtrudeInfo oInfo)
        {
            return oInfo.Index;
        }

        public static implicit operator HyExtrudeInfo(int nIndex)
        {
            return new HyExtrudeInfo(nIndex);
        }
    }
}
