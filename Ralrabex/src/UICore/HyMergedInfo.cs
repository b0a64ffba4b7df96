/*
 * A plain holder for one merged mesh part: index and vertex ranges, material and object indexes,
 * the print model that owns it, and its extruder choice.
 */
namespace Ralrabex.UICore
{
    public class HyMergedInfo
    {
        public int StartIndex { get; set; }
        public int BaseVertexIndex { get; set; }
        public int Count { get; set; }
        public int BaseVertexCount { get; set; }
        public int MaterialIndex { get; set; }
        public int ObjectIndex { get; set; }
        public Engine3D.Model3D.Hy3DPrintModel Owner { get; set; }
        public HyExtrudeInfo ExtrudeInfo { get; set; }
    }
}
