using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UICore
{
    /// <summary>
    /// Extension methods on the program's own types.
    /// </summary>
    public static class HyExtentions
    {
        /// <summary>How the device prints: DLP for the DLP devices, FDM for the rest.</summary>
        public static HyPrintingMethod GetPrintingMethod(this HyDeviceName eDevice)
        {
            return GalleDex.IsDLP(eDevice) ? HyPrintingMethod.DLP : HyPrintingMethod.FDM;
        }
    }
}
