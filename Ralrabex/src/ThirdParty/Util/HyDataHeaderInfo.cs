/*
 * Holds the header data of a file: version strings, device name, header type, integer locations
 * and a length for the G-code, image table, sliced polygons and file length, a compression flag
 * and a thumbnail bitmap. Both constructors set the G-code, image table and sliced polygon
 * locations to -1, while GCodeLength and FileLengthLocation start at 0.
 */
using Ralrabex.UICore;
using System.Drawing;

namespace Ralrabex.ThirdParty.Util
{
    public class HyDataHeaderInfo
    {
        public HyDataHeaderInfo(Ralrabex.UICore.PrintOption.HyDeviceBase oDeviceInfo)
        {
            // The version pair depends only on the GalleDex IsFDM and IsDLP results for
            // HY_DEVICE_UNKNOWN, checked in that order, with the third pair as the fallback; the
            // device argument supplies only the firmware version and device type.
            if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
            {
                this.Engine_Version = "HFE.02.02.00";
                this.SW_Version = "HFH.04.02.00";
            }
            else if (GalleDex.IsDLP(HyDeviceName.HY_DEVICE_UNKNOWN))
            {
                this.Engine_Version = "HDE.01.00.00";
                this.SW_Version = "HDH.01.01.00";
            }
            else
            {
                this.Engine_Version = "Mireto";
                this.SW_Version = "Ralrabex";
            }

            this.FW_Version = oDeviceInfo.FirmWareVersion;

            this.DeviceName = oDeviceInfo.DeviceType;
            this.GCodeLocation = -1;
            this.ImageTableLocation = -1;
            this.SlicedPolygonLocation = -1;
        }

        /// <summary>
        /// Empty header with blank version strings and HY_DEVICE_UNKNOWN; SW_HostVersion and
        /// ThumbImage stay null.
        /// </summary>
        public HyDataHeaderInfo()
        {
            this.Engine_Version = "";
            this.SW_Version = "";
            this.FW_Version = "";

            this.DeviceName = HyDeviceName.HY_DEVICE_UNKNOWN;
            this.GCodeLocation = -1;
            this.ImageTableLocation = -1;
            this.SlicedPolygonLocation = -1;
        }

        public string Engine_Version { get; set; }
        public string SW_Version { get; set; }
        public string SW_HostVersion { get; set; }
        public string FW_Version { get; set; }
        public HyDeviceName DeviceName { get; set; }
        public HyDataHeaderType HeaderType { get; set; }
        public int GCodeLocation { get; set; }
        public int GCodeLength { get; set; }
        public int ImageTableLocation { get; set; }
        public int SlicedPolygonLocation { get; set; }
        public int FileLengthLocation { get; set; }
        /// <summary>
        /// A plain field rather than a property, and true unless a caller clears it.
        /// </summary>
        public bool UseCompressedData = true;
        public Bitmap ThumbImage { set; get; }
    }
}
