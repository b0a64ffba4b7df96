/*
 * Builds and parses a packet made of a 32-byte header and optional extra data. The building
 * constructors store the fields, then UpdateBuff lays out the header through
 * MakeCheckSumLargeBuffer and appends the extra bytes into the buffer that ToByteArray returns.
 * The parsing constructor reads a received header only. When that header announces extra data, the
 * checksum can only be judged after AddExtraData is called with those bytes. The checksum is a
 * plain byte sum of header bytes 0 to 27 plus every extra byte, stored in bytes 28 to 31.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.Communication
{
    public class HyUSBDataPacket
    {
        // const
        public const int BUFFER_HEADER_LEN = 32;
                
        // private members
        private byte[] m_HeaderBuff;
        /// <summary>
        /// Holds the whole outgoing packet, header followed by extra data; it is set only by
        /// UpdateBuff, which the parsing constructor does not call.
        /// </summary>
        private byte[] m_AllBuff;

        // Header Data
        HyUSBStartCode  m_Start;
        HyUSBCommand    m_Command;
        UInt16      m_Flag;
        UInt32      m_Param1;
        UInt32      m_Param2;
        UInt32      m_ExtDataLen;
        HyUSBErrorCode  m_ErrCode;
        /// <summary>
        /// Holds the checksum carried in header bytes 28 to 31: computed by MakeCheckSumLargeBuffer
        /// when building, read from the received bytes when parsing.
        /// </summary>
        UInt32      m_ExtCheckSum;

        byte[]      m_ExtBuff;        // Extra Data

        /// <summary>
        /// Set only by the parsing constructor to the sum of received header bytes 0 to 27, which
        /// AddExtraData adds to the extra-byte sum.
        /// </summary>
        UInt32      m_HeaderCheckSum;

        /// <summary>
        /// Same as the full constructor with the flag fixed to FLAG_NONE.
        /// </summary>
        public HyUSBDataPacket(bool isUSB, HyUSBCommand eCmd, UInt32 unParam1, UInt32 unParam2, HyUSBErrorCode eError, UInt32 usExtLen = 0, byte[] extBuff = null)
            : this(isUSB, eCmd, HyPrinterFlag.FLAG_NONE, unParam1, unParam2, eError, usExtLen, extBuff)
        {
        }

        bool m_IsUSBPacket = true;
        /// <summary>
        /// Defaults to true, so a built packet reports a valid checksum unless AddExtraData later
        /// finds a mismatch.
        /// </summary>
        bool m_IsValidCheckSum = true;

        /// <summary>
        /// The start code selects USB or WiFi framing. usExtLen only acts as a switch, because
        /// UpdateBuff replaces any nonzero value with extBuff's real length and ignores extBuff
        /// when it is zero.
        /// </summary>
        public HyUSBDataPacket(bool isUSB, HyUSBCommand eCmd, HyPrinterFlag ePrintFlag, UInt32 unParam1, UInt32 unParam2, HyUSBErrorCode eError, UInt32 usExtLen = 0, byte[] extBuff = null)
        {
            m_IsUSBPacket = isUSB;

            if (isUSB)
            {
                m_Start = HyUSBStartCode.USB_START_STX;
            }
            else
            {
                m_Start = HyUSBStartCode.WIFI_START_STX;
            }
            m_Command = eCmd;
            m_Flag = (UInt16)ePrintFlag;
            m_Param1 = unParam1;
            m_Param2 = unParam2;
            m_ErrCode = eError;
            m_ExtDataLen = usExtLen;
            m_ExtBuff = extBuff;

            // update all data.
            UpdateBuff();
        }

        /// <summary>
        /// Parses a received header; buff must be exactly 32 bytes or an exception is thrown. Bytes
        /// 16 to 26 are not read, and the flag is assembled explicitly as low byte then high byte.
        /// </summary>
        public HyUSBDataPacket(byte[] buff)
        {
            if (buff.Length != BUFFER_HEADER_LEN)
            {
                throw new Exception("HyUSBDataPacket::HyUSBDataPacket::Invalid data packet len.");
            }

            m_Start = (HyUSBStartCode)buff[0];
            m_Command = (HyUSBCommand)buff[1];
            m_Flag = buff[2];
            m_Flag += (UInt16)(buff[3] << 8);
            m_Param1 = BitConverter.ToUInt32(buff, 4);
            m_Param2 = BitConverter.ToUInt32(buff, 8);
            m_ExtDataLen = BitConverter.ToUInt32(buff, 12);
            m_ErrCode = (HyUSBErrorCode)buff[27];
            m_ExtCheckSum = BitConverter.ToUInt32(buff, 28);

            // Summing 28 bytes covers everything before the checksum field, matching the sum the
            // sender computes.
            m_HeaderCheckSum = MakeCheckSum(buff, 32 - 4);
            // With extra data the stored checksum also covers bytes not yet received, so validity
            // is left true here and decided by AddExtraData.
            if (!IsExtraData)
            {
                if (m_ExtCheckSum != m_HeaderCheckSum)
                {
                    m_IsValidCheckSum = false;
                }
                else
                {
                    m_IsValidCheckSum = true;
                }
            }
            else
            {
                m_IsValidCheckSum = true;
            }
        }

        /// <summary>
        /// Completes a parsed packet whose header announced extra data. Only the first ExtDataLen
        /// bytes of extBuff are copied, so longer input is cut; shorter or null input, or a header
        /// with no extra length, throws.
        /// </summary>
        public void AddExtraData(byte[] extBuff)
        {
            if (m_ExtDataLen < 1 || extBuff == null || (ulong)extBuff.LongLength < m_ExtDataLen)
            {
                throw new Exception("HyUSBDataPacket::Invalid extra buffer length.");
            }

            m_ExtBuff = new byte[m_ExtDataLen];

            Array.Copy(extBuff, m_ExtBuff, m_ExtDataLen);

            UInt32 uChecksum = MakeCheckSum(m_ExtBuff, m_ExtDataLen);
            uChecksum += m_HeaderCheckSum;
            // A stored checksum of zero skips the comparison and keeps the current validity.
            // Example: a header sum of 300 and extra bytes {1, 2, 3} give 306, which must equal
            // the stored value.
            if (m_ExtCheckSum != 0)
            {
                if (m_ExtCheckSum != uChecksum)
                {
                    m_IsValidCheckSum = false;
                }
                else
                {
                    m_IsValidCheckSum = true;
                }
            }

            if (!m_IsValidCheckSum)
            {
                 HyTrace.WriteLine("Checksum Error ext_checksum:%d, checksum:%d", m_ExtCheckSum, uChecksum);
            }
        }

        // public functions
        public bool IsValidCheckSum
        {
            get
            {
                return m_IsValidCheckSum;
            }
        }

        public bool IsUSBPacket
        {
            get
            {
                return m_IsUSBPacket;
            }
        }

        public HyUSBErrorCode ErrCode
        {
            get
            {
                return m_ErrCode;
            }
        }

        public HyUSBCommand Command
        {
            get
            {
                return m_Command;
            }
        }

        /// <summary>
        /// Returns the internal array itself, not a copy, so changes by the caller alter the
        /// packet's bytes.
        /// </summary>
        public byte[] ToByteArray()
        {
            return m_AllBuff;
        }

        public bool IsExtraData
        {
            get
            {
                return m_ExtDataLen != 0;
            }
        }

        public uint ExtDataLen
        {
            get
            {
                return m_ExtDataLen;
            }
        }

        public byte[] ExtBuff
        {
            get
            {
                return m_ExtBuff;
            }
        }

        // private functions
        private void UpdateBuff()
        {            
            // A nonzero length is replaced with the real extra buffer length, e.g. usExtLen 1 with
            // a 10-byte extBuff writes 10 into the header and makes a 42-byte packet.
            if (IsExtraData)
            {
                m_ExtDataLen = (uint)m_ExtBuff.Length;
            }
            // Runs after the length fix so header bytes 12 to 15 and the checksum use the final
            // length.
            MakeCheckSumLargeBuffer();
            m_AllBuff = new byte[BUFFER_HEADER_LEN + m_ExtDataLen];
            m_HeaderBuff.CopyTo(m_AllBuff, 0);
            if (IsExtraData)
                m_ExtBuff.CopyTo(m_AllBuff, BUFFER_HEADER_LEN);
        }

        /// <summary>
        /// Writes header fields at fixed offsets using BitConverter, so multi-byte fields follow
        /// host byte order; bytes 16 to 26 stay zero.
        /// </summary>
        private void MakeCheckSumLargeBuffer()
        {
            m_HeaderBuff = new byte[BUFFER_HEADER_LEN];

            m_HeaderBuff[0] = (byte)m_Start;
            m_HeaderBuff[1] = (byte)m_Command;

            byte[] sendList = BitConverter.GetBytes(m_Flag);
            if (sendList.Length == 2)
            {
                m_HeaderBuff[2] = sendList[0];
                m_HeaderBuff[3] = sendList[1];
            }
            else
            {
                throw new Exception("HyUSBDataPacket::MakeCheckSum::");
            }
            
            sendList = BitConverter.GetBytes(m_Param1);
            if (sendList.Length == 4)
            {
                m_HeaderBuff[4] = sendList[0];
                m_HeaderBuff[5] = sendList[1];
                m_HeaderBuff[6] = sendList[2];
                m_HeaderBuff[7] = sendList[3];
            }
            else
            {
                throw new Exception("HyUSBDataPacket::MakeCheckSum::");
            }

            sendList = BitConverter.GetBytes(m_Param2);
            if (sendList.Length == 4)
            {
                m_HeaderBuff[8] = sendList[0];
                m_HeaderBuff[9] = sendList[1];
                m_HeaderBuff[10] = sendList[2];
                m_HeaderBuff[11] = sendList[3];
            }
            else
            {
                throw new Exception("HyUSBDataPacket::MakeCheckSum::");
            }

            sendList = BitConverter.GetBytes(m_ExtDataLen);
            if (sendList.Length == 4)
            {
                m_HeaderBuff[12] = sendList[0];
                m_HeaderBuff[13] = sendList[1];
                m_HeaderBuff[14] = sendList[2];
                m_HeaderBuff[15] = sendList[3];
            }
            else
            {
                throw new Exception("HyUSBDataPacket::MakeCheckSum::");
            }
            
            
            m_HeaderBuff[27] = (byte)m_ErrCode;

            // Sums bytes 0 to 30, but bytes 28 to 30 are still zero at this point, so the result
            // equals the parser's sum of bytes 0 to 27.
            m_ExtCheckSum = MakeCheckSum(m_HeaderBuff, BUFFER_HEADER_LEN - 1);            

            // checksum-ext
            if (m_ExtDataLen > 0)
            {
                // The extra bytes' sum is added on top, so one 32-bit value covers both header and
                // extra data.
                UInt32 uCheck = MakeCheckSum(m_ExtBuff, m_ExtDataLen);
                m_ExtCheckSum += uCheck;
            }

            sendList = BitConverter.GetBytes(m_ExtCheckSum);
            if (sendList.Length == 4)
            {
                m_HeaderBuff[28] = sendList[0];
                m_HeaderBuff[29] = sendList[1];
                m_HeaderBuff[30] = sendList[2];
                m_HeaderBuff[31] = sendList[3];
            }
            else
            {
                throw new Exception("HyUSBDataPacket::MakeCheckSum::");
            }
        }

        /// <summary>
        /// Adds the first uLen bytes as unsigned values into a 32-bit total; uLen must not exceed
        /// the array length or indexing throws.
        /// </summary>
        private UInt32 MakeCheckSum(byte[] inBuff, UInt32 uLen)
        {
            UInt32 val = 0;

            for (int i = 0; i < uLen; ++i)
            {
                val += inBuff[i];
            }
            return val;
        }

        public UInt16 Flag
        {
            get
            {
                return m_Flag;
            }
        }

        public UInt32 Param1
        {
            get
            {
                return m_Param1;
            }
        }

        public UInt32 Param2
        {
            get
            {
                return m_Param2;
            }
        }
    }
}
