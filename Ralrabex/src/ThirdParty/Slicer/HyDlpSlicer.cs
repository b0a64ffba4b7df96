using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.Slicer
{
    /// <summary>
    /// The slicer for resin (DLP) printers; only its test output folder is used here.
    /// </summary>
    public static class HyDlpSlicer
    {
        /// <summary>
        /// Where test output of slicing goes: the slice image folder under the documents root.
        /// </summary>
        public static readonly string TEST_OUT_PATH = HyGeneralOption.m_TempSliceImageFolder;
    }
}
