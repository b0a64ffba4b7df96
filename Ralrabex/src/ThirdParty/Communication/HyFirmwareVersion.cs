/*
 * Holds a firmware version record: a device identifier plus three integer version parts. All four
 * values are set once in the constructor and are only readable through get-only properties.
 */
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.ThirdParty.Communication {
    public class HyFirmwareVersion {
        private HyDeviceName m_DeviceType;
        private int m_MajorVersion;
        private int m_SubVersion;
        private int m_MinorVersion;

        /// <summary>
        /// Stores the values exactly as given, with no range check, so negative or out-of-order
        /// version parts are accepted.
        /// </summary>
        public HyFirmwareVersion(HyDeviceName eDevice, int nMajor, int nSub, int nMinor) {
            m_DeviceType = eDevice;
            m_MajorVersion = nMajor;
            m_SubVersion = nSub;
            m_MinorVersion = nMinor;
        }

        public HyDeviceName DeviceType {
            get {
                return m_DeviceType;
            }
        }
        public int MajorVersion {
            get {
                return m_MajorVersion;
            }
        }

        public int SubVersion {
            get {
                return m_SubVersion;
            }
        }

        public int MinorVersion {
            get {
                return m_MinorVersion;
            }
        }
    }
}
