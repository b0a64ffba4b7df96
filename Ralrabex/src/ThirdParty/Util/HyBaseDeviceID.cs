namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// The printer family of a device: the low byte of its HyDeviceName value
    /// (StringEnum.GetBaseDeviceID, GalleDex.GetBaseId). Models that differ only above that byte
    /// share a family. Only the DULE_PRO family has two extruders (GalleDex.IsDualExtrude).
    /// </summary>
    public enum HyBaseDeviceID
    {
        HY_BASE_DEVICE_ID_UNKNOWN = 0x00,
        HY_BASE_DEVICE_ID_SINGLE = 0x01,
        HY_BASE_DEVICE_ID_SINGLE_PLUS = 0x02,
        HY_BASE_DEVICE_ID_STYLE = 0x03,
        HY_BASE_DEVICE_ID_110DS = 0x04,
        HY_BASE_DEVICE_ID_110LS = 0x05,
        HY_BASE_DEVICE_ID_111F = 0x06,
        HY_BASE_DEVICE_ID_DULE_PRO = 0x07,
        HY_BASE_DEVICE_ID_STYLE_PLUS = 0x08,
        HY_BASE_DEVICE_ID_STYLE_NEO_A22 = 0x09,
        HY_BASE_DEVICE_ID_STYLE_NEO_A31 = 0x0A,
    }
}
