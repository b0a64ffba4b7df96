/*
 * Abstract base for printer device profiles; each subclass supplies CreateDefaultProfile, Save and
 * Load. The base derives the base device ID and the device name from DeviceType, and builds
 * print-volume vectors from the bed dimensions. KEY is set in the constructor to the concrete
 * subclass's type name.
 */
using System;
using System.Drawing.Design;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Util;
using Newtonsoft.Json;

namespace Ralrabex.UICore.PrintOption
{
    /**
    * @ingroup   grp_UICore
    * @brief   Device base
    *
    * @par Usage
        * @code -->
        HyDeviceBase device = new HyDevice3DP260F()
        device.CreateDefaultProfile();
        device.Save(strFileName);

        or 

        HyDeviceBase device = new HyDevice3DP260F()
        device.Load(strFileName);
        device.Save(strFileName);
        <-- @endcode
   */
    [Serializable]
    public abstract class HyDeviceBase
    {
        protected string KEY = "";
        protected string m_FirmWareVersion = string.Empty;

        public HyDeviceBase()
        {
            KEY = GetType().Name;
        }

        public abstract bool CreateDefaultProfile();
        public abstract bool Save(string strFileName);
        public abstract bool Load(string strFileName);

        public virtual HySupportedPrintConnectType SupportedConnections { get; set; }

        public virtual HyDeviceName DeviceType { get; set; }

        public HyBaseDeviceID BaseDeviceID
        {
            // Recomputed from DeviceType on every read, so it follows later changes to DeviceType.
            get { return StringEnum.GetBaseDeviceID(DeviceType); }
        }

        public String DeviceName { get { return GalleDex.GetDeviceName(DeviceType, false); } }


        public string FirmWareVersion
        {
            get { return m_FirmWareVersion; }
            set { m_FirmWareVersion = value; }
        }

        public virtual float BedWidth { get; set; }
        public virtual float BedHeight { get; set; }
        public virtual float BedDepth { get; set; }

        /// <summary>
        /// Width goes to X, depth to Y and height to Z. A bed 200 wide, 180 high and 150 deep gives
        /// (200, 150, 180), and PlatformDimension returns the same vector.
        /// </summary>
        public RHVector3 GetPrintArea()
        {
            return new RHVector3(BedWidth, BedDepth, BedHeight);

        }

        public RHVector3 PlatformOrg { get { return new RHVector3(0, 0, 0); } }
        public RHVector3 PlatformDimension { get { return new RHVector3(BedWidth, BedDepth, BedHeight); } }
    }
}
