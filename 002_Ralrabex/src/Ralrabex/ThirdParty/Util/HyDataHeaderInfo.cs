/*
 * Holds the header values of a data file: three version strings, the device, the header type,
 * offsets of the G-code, image table, sliced polygon and file length sections, a compression flag
 * and a thumbnail bitmap. The constructor sets the strings to empty, the device to unknown and
 * three of the offsets to -1.
 */
using System;
using System.Drawing;

namespace Ralrabex.ThirdParty.Util
{
    public class HyDataHeaderInfo
    {
        public HyDataHeaderInfo()
        {
            Engine_Version = "";
            SW_Version = "";
            FW_Version = "";
            DeviceName = HyDeviceName.HY_DEVICE_UNKNOWN;
            // These three offsets start at -1. FileLengthLocation is not set here, so it starts at
            // 0, and HeaderType starts at its enum's default value.
            GCodeLocation = -1;
            ImageTableLocation = -1;
            SlicedPolygonLocation = -1;
        }

        public String Engine_Version
        {
            get;
            set;
        }

        public String SW_Version
        {
            get;
            set;
        }

        public String FW_Version
        {
            get;
            set;
        }

        public HyDeviceName DeviceName
        {
            get;
            set;
        }

        public HyDataHeaderType HeaderType
        {
            get;
            set;
        }

        public int GCodeLocation
        {
            get;
            set;
        }

        public int ImageTableLocation
        {
            get;
            set;
        }

        public int SlicedPolygonLocation
        {
            get;
            set;
        }

        public int FileLengthLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Compression is on unless a caller turns it off.
        /// </summary>
        public bool UseCompressedData = true;
        public System.Drawing.Bitmap ThumbImage
        {
            get;
            set;
        }
    }
}
