/*
 * Decodes a fixed-size binary monitoring block into typed fields and exposes most of them through
 * read-only properties. The constructor does all the parsing at fixed byte offsets, so the object
 * is immutable once built. The reserved fields are decoded and kept but not exposed. The file also
 * declares a LAN printer type that inherits everything from the WiFi printer type.
 */
using System;
using System.Net.Sockets;
using Ralrabex.ThirdParty.Util;
using System.Security.Cryptography;

namespace Ralrabex.ThirdParty.Communication {
    internal class HyMonitoringDataPacket {
        /// <summary>
        /// The constructor reads bytes 0 through 51, the last UInt32 starting at offset 48. A
        /// buffer shorter than this makes BitConverter throw, and any bytes past 51 are ignored.
        /// </summary>
        public const int MONITORING_DATA_LEN = 52;

        private HyPrintMonitorMessage m_PrintMessage;
        private byte m_Reserved1;
        private byte m_Reserved2;
        private byte m_Reserved3;
        /// <summary>
        /// Offsets 4 to 11 hold the four current temperature readings and offsets 12 to 19 hold the
        /// matching four targets, in the same order.
        /// </summary>
        private UInt16 m_ExtrudeTemp1; //구동노즐
        private UInt16 m_ExtrudeTemp2; //지지대노즐
        private UInt16 m_BedTemp; //테이블 온도
        private UInt16 m_ChamberTemp;  //챔버온도
        private UInt16 m_ExtrudeTempTarget1; //구동노즐
        private UInt16 m_ExtrudeTempTarget2; //지지대노즐
        private UInt16 m_BedTempTarget; //테이블 온도
        private UInt16 m_ChamberTarget;  //챔버온도
        private float m_ZAxisValue;
        private UInt32 m_CurrentIndex;
        private UInt32 m_TotalIndex;
        private UInt32 m_ElapsedTime;
        private UInt32 m_RemainTime;
        private UInt32 m_HostID;
        private UInt32 m_CurrentCRC;
        private UInt32 m_Reserved6;

        /// <summary>
        /// Multi-byte fields are decoded in the host's byte order (BitConverter.IsLittleEndian).
        /// For example, on a little-endian machine the bytes 0x2C 0x01 at offset 4 give
        /// ExtrudeTemp1 = 300. Nothing here checks the buffer for null or length before reading.
        /// </summary>
        public HyMonitoringDataPacket(byte[] buff) {
            // The cast from a byte does not check that the value is a defined enum member, so
            // undefined codes are stored unchanged.
            m_PrintMessage = (HyPrintMonitorMessage) buff[0];
            m_Reserved1 = buff[1];
            m_Reserved2 = buff[2];
            m_Reserved3 = buff[3];
            m_ExtrudeTemp1 = System.BitConverter.ToUInt16(buff, 4);
            m_ExtrudeTemp2 = System.BitConverter.ToUInt16(buff, 6);
            m_BedTemp = System.BitConverter.ToUInt16(buff, 8);
            m_ChamberTemp = System.BitConverter.ToUInt16(buff, 10);
            m_ExtrudeTempTarget1 = System.BitConverter.ToUInt16(buff, 12);
            m_ExtrudeTempTarget2 = System.BitConverter.ToUInt16(buff, 14);
            m_BedTempTarget = System.BitConverter.ToUInt16(buff, 16);
            m_ChamberTarget = System.BitConverter.ToUInt16(buff, 18);
            // The Z-axis value is a 4-byte IEEE single at offset 20. This shifts the later UInt32
            // fields to start at offset 24.
            m_ZAxisValue = System.BitConverter.ToSingle(buff, 20);
            m_CurrentIndex = System.BitConverter.ToUInt32(buff, 24);
            m_TotalIndex = System.BitConverter.ToUInt32(buff, 28);
            m_ElapsedTime = System.BitConverter.ToUInt32(buff, 32);
            m_RemainTime = System.BitConverter.ToUInt32(buff, 36);
            m_HostID = System.BitConverter.ToUInt32(buff, 40);
            m_CurrentCRC = System.BitConverter.ToUInt32(buff, 44);
            // The final reserved word fills the block out to exactly 52 bytes.
            m_Reserved6 = System.BitConverter.ToUInt32(buff, 48);
        }

        public HyPrintMonitorMessage PrintMessage {
            get {
                return m_PrintMessage;
            }
        }

        public UInt16 ExtrudeTemp1 {
            get {
                return m_ExtrudeTemp1;
            }
        }

        public UInt16 ExtrudeTemp2 {
            get {
                return m_ExtrudeTemp2;
            }
        }

        public UInt16 BedTemp {
            get {
                return m_BedTemp;
            }
        }

        public float ZAxisValue {
            get {
                return m_ZAxisValue;
            }
        }

        public UInt16 ChamberTemp {
            get {
                return m_ChamberTemp;
            }
        }

        public UInt16 ExtrudeTempTarget1 {
            get {
                return m_ExtrudeTempTarget1;
            }
        }

        public UInt16 ExtrudeTempTarget2 {
            get {
                return m_ExtrudeTempTarget2;
            }
        }

        public UInt16 BedTempTarget {
            get {
                return m_BedTempTarget;
            }
        }

        public UInt16 ChamberTarget {
            get {
                return m_ChamberTarget;
            }
        }

        public UInt32 CurrentIndex {
            get {
                return m_CurrentIndex;
            }
        }

        public UInt32 TotalIndex {
            get {
                return m_TotalIndex;
            }
        }

        public UInt32 ElapsedTime {
            get {
                return m_ElapsedTime;
            }
        }

        public UInt32 RemainTime {
            get {
                return m_RemainTime;
            }
        }

        public UInt32 HostID {
            get {
                return m_HostID;
            }
        }

        public UInt32 CurrentCRC {
            get {
                return m_CurrentCRC;
            }
        }
    }

    /// <summary>
    /// Adds no members of its own. All behaviour comes from HyPrint_WiFi, and the constructor only
    /// forwards to the base constructor.
    /// </summary>
    public class HyPrint_Lan : HyPrint_WiFi {
        public HyPrint_Lan():base() {

        }
    }
}
