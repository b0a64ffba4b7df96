using System;
namespace Ralrabex.ThirdParty.Util
{
    
    /// <summary>
    /// Members keep explicit values because the numbers, not the names, identify a model.
    /// Renumbering would change which model a stored value means.
    /// </summary>
    [Serializable]
    public enum HyDeviceName
    {
        /// <summary>
        /// StringValue gives the display text. Zero is the fallback for an unrecognised model.
        /// </summary>
        [StringValue("UNKNOWN")]
        HY_DEVICE_UNKNOWN = 0,
        [StringValue("3DP-110F")]
        HY_DEVICE_3DP_110F = 1,
        [StringValue("3DP-310F")]
        HY_DEVICE_3DP_310F = 2,
        [StringValue("3DP-210F")]
        HY_DEVICE_3DP_210F = 3,
        [StringValue("3DP-110DS")]
        HY_DEVICE_3DP_110DS = 4,
        [StringValue("3DP-110LS")]
        HY_DEVICE_3DP_110LS = 5,
        [StringValue("3DP-111F")]
        HY_DEVICE_3DP_111F = 6,
    };
}
