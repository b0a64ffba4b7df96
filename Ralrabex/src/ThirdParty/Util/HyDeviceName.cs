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
        [StringValue("3DP-110F", NickName = "Single")]
        HY_DEVICE_3DP_110F = 1,
        [StringValue("3DP-310F", NickName = "Single Plus")]
        HY_DEVICE_3DP_310F = 2,
        [StringValue("3DP-210F", NickName = "Style")]
        HY_DEVICE_3DP_210F = 3,
        [StringValue("3DP-110DS", NickName = "110DS")]
        HY_DEVICE_3DP_110DS = 4,
        [StringValue("3DP-110LS", NickName = "110LS")]
        HY_DEVICE_3DP_110LS = 5,
        [StringValue("3DP-111F", NickName = "111F")]
        HY_DEVICE_3DP_111F = 6,
        // The models below share a family (HyBaseDeviceID) with the models whose low byte they
        // carry; NONE and CURRENT name no model, the Mireto line starts a range of its own, and
        // HYDEFAULT is the model the program starts with (the one whose profile ships).
        [StringValue("NONE")]
        NONE = -1,
        [StringValue("CURRENT")]
        CURRENT = -2,
        [StringValue("3DP-220C", NickName = "Dual Pro")]
        HY_DEVICE_3DP_220C = 0x007,
        [StringValue("3DP-320C", NickName = "Style Plus")]
        HY_DEVICE_3DP_320C = 0x008,
        [StringValue("3DP-321C", NickName = "Style Plus")]
        HY_DEVICE_3DP_321C = 0x108,
        [StringValue("3DP-A22C", NickName = "Style Neo A22")]
        HY_DEVICE_3DP_A22C = 0x009,
        [StringValue("3DP-A22G", NickName = "Style Neo A22")]
        HY_DEVICE_3DP_A22G = 0x109,
        [StringValue("3DP-A15C", NickName = "Style Neo A22")]
        HY_DEVICE_3DP_A15C = 0x209,
        [StringValue("3DP-A15G", NickName = "Style Neo A22")]
        HY_DEVICE_3DP_A15G = 0x309,
        [StringValue("3DP-A31C", NickName = "Style Neo A31")]
        HY_DEVICE_3DP_A31C = 0x00A,
        [StringValue("3DP-A31G", NickName = "Style Neo A31")]
        HY_DEVICE_3DP_A31G = 0x10A,
        [StringValue("3DP-A30C", NickName = "Dual Pro")]
        HY_DEVICE_3DP_A30C = 0x107,
        [StringValue("Blizzard400", NickName = "Blizzard")]
        Mireto_Blizzard400 = 0x1001,
        [StringValue("CP-200", NickName = "CP")]
        CP200 = 0x1104,
        [StringValue("3DP-310F", NickName = "Single Plus")]
        HYDEFAULT = HY_DEVICE_3DP_310F,
    };
}
