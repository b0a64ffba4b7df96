/*
 * Builds a 256-entry table from the CRC-32 polynomial, shifting the most significant bit first,
 * and keeps it in one shared instance. Each UpdateCrc overload turns its value into bytes and
 * returns the sum of b ^ table[b] over those bytes, with no state carried from one byte to the
 * next. HyBinaryReader adds these sums together. Binary files, detected by an extension ending in
 * "b", end with a 10-byte trailer: a UInt16 type, an Int32 length and a UInt32 value. Type 0x1100
 * with length 4 marks a stored checksum. Text files instead get a ";CRC[n]" line appended, which
 * GetCrcFromFile parses back.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Ralrabex.ThirdParty.Util
{
    public partial class HyCrcUtil
    {
        static int CRC_TABLE_SIZE = 256;
        static UInt32 HY_CRC_POLYNORMIAL = 0x04C11DB7;

        /// <summary>
        /// 공유 HyCrcUtil object
        /// </summary>
        static HyCrcUtil m_Instance;

        /// <summary>
        /// CRC table array
        /// </summary>
        UInt32[] m_CrcTable;

        /// <summary>
        /// constructor
        /// </summary>
        HyCrcUtil()
        {
            // The table is built once for each instance.
            m_CrcTable = InitCrcTable();
        }

        public static HyCrcUtil GetInstance()
        {
            // Creates the instance on the first call and returns the same one on later calls.
            if (m_Instance == null)
            {
                m_Instance = new HyCrcUtil();
            }
            return m_Instance;
        }

        private UInt32[] InitCrcTable()
        {
            UInt32[] crcTable = new UInt32[CRC_TABLE_SIZE];

            for (int index = 0; index < 256; index++)
            {
                int i;
                // Puts the index byte in the top 8 bits. For index 1, seven shifts reach
                // 0x80000000, and the eighth step gives 0 ^ 0x04C11DB7, so table[1] is the
                // polynomial itself. Index 0 stays 0.
                UInt32 crc = (UInt32)(index << 24);

                for (i = 0; i < 8; i++)
                {
                    if ((crc & 0x80000000L) != 0)
                    {
                        crc = (crc << 1) ^ HY_CRC_POLYNORMIAL;
                    }
                    else
                    {
                        crc <<= 1;
                    }
                }

                crcTable[index] = crc;
            }

            return crcTable;

        }


        /// <summary>
        /// Update CRC using one byte data
        /// </summary>
        /// <param name="value"></param>
        public UInt32 UpdateCrc(bool value)  // 1 bytes
        {
            // true hashes as byte 1, false as byte 0.
            byte data = value ? (byte)1 : (byte)0;
            return UpdateCrc(data);
        }

        /// <summary>
        /// Update CRC using one byte data
        /// </summary>
        /// <param name="ch"></param>
        public UInt32 UpdateCrc(char ch)        // 1 bytes
        {
            byte value = (byte)ch;
            return UpdateCrc(value);
        }

        public UInt32 UpdateCrc(decimal value)  // 16 bytes (8 bytes * 2)
        {
            // GetBits yields four Int32 values, so 16 bytes are hashed.
            byte[] bytes = BitconverterExt.GetBytes(value);
            return UpdateCrc(bytes, bytes.Length);
        }

        public UInt32 UpdateCrc(double value)  // 8 bytes
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return UpdateCrc(bytes, bytes.Length);
        }

        public UInt32 UpdateCrc(Single value)  // 4 bytes
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return UpdateCrc(bytes, bytes.Length);
        }

        public UInt32 UpdateCrc(Int32 value)    // 4 bytes
        {
            // BitConverter uses the machine's byte order. Since the bytes are summed, that order
            // does not change the result.
            byte[] bytes = BitConverter.GetBytes(value);
            return UpdateCrc(bytes, bytes.Length);
        }

        public UInt32 UpdateCrc(Int16 value)    // 2 bytes
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return UpdateCrc(bytes, bytes.Length);
        }

        public UInt32 UpdateCrc(String value)
        {
            // Each char goes through the char[] overload, so only its low byte counts.
            char[] arrChar = value.ToArray();
            return UpdateCrc(arrChar, arrChar.Length);
        }

        public UInt32 UpdateCrc(UInt32 value)    // 4 bytes
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return UpdateCrc(bytes, bytes.Length);
        }

        public UInt32 UpdateCrc(Int64 value)    // 8 bytes
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return UpdateCrc(bytes, bytes.Length);
        }

        public UInt32 UpdateCrc(UInt64 value)    // 8 bytes
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return UpdateCrc(bytes, bytes.Length);
        }

        public UInt32 UpdateCrc(UInt16 value)    // 2 bytes
        {
            byte[] bytes = BitConverter.GetBytes(value);
            return UpdateCrc(bytes, bytes.Length);
        }

        public UInt32 UpdateCrc(byte value) // 1 byte
        {
            byte b = value;
            int index = b & (byte)0xff;

            // The masked index equals b. For b=1 the result is 1 ^ 0x04C11DB7 = 0x04C11DB6, and
            // for b=0 it is 0, so zero bytes add nothing.
            return b ^ m_CrcTable[index];
        }

        public UInt32 UpdateCrc(char[] arrDataBlock, int nDataBlockSize, int offset = 0, int nCount = 0)
        {
            UInt32 CrcAccum = 0;
            UInt32 CrcValue = 0;

            // An nCount of 0 means the whole nDataBlockSize, still starting at offset.
            if (nCount == 0) nCount = nDataBlockSize;

            int index;

            int idx = offset;
            for (int i = 0; i < nCount; i++)
            {
                // The char is cast to byte before both the lookup and the XOR.
                index = (byte)arrDataBlock[idx] & (byte)0xff;
                CrcValue = (byte)arrDataBlock[idx] ^ m_CrcTable[index];
                CrcAccum += CrcValue;
                idx++;
            }

            return CrcAccum;
        }

        public UInt32 UpdateCrc(byte[] arrDataBlock, int nDataBlockSize, int offset = 0, int nCount = 0)
        {
            UInt32 CrcAccum = 0;
            UInt32 CrcValue = 0;

            if (nCount == 0) nCount = nDataBlockSize;

            int index;

            int idx = offset;
            for (int i = 0; i < nCount; i++)
            {
                index = arrDataBlock[idx] & (byte)0xff;
                // For the bytes {0, 1}, the result is 0 + 0x04C11DB6.
                CrcValue = arrDataBlock[idx] ^ m_CrcTable[index];
                CrcAccum += CrcValue;
                idx++;
            }

            return CrcAccum;
        }

        private UInt32 GetCrcFromFile(string[] arrLines)
        {
            UInt32 uCrcFromFile=0;

            int nLineCount = arrLines.Count();
            int i = 0;
            foreach( string line in arrLines)
            {
                i++;
                // Only the first line that starts with ";CRC" is used.
                if (line.StartsWith(";CRC"))
                {
                    char[] charSequence  = line.ToCharArray();
                    string strNumbers = "";
                    foreach (char ch in charSequence)
                    {
                        if (char.IsDigit(ch))
                        {
                            strNumbers += ch.ToString();
                        }
                    }
                    // Joins every digit in the line in order, so ";CRC[12345]" gives 12345. A
                    // failed parse leaves 0.
                    UInt32.TryParse(strNumbers, out uCrcFromFile);
                    return uCrcFromFile;
                }
            }

            // Returns 0 when no line starts with ";CRC".
            return uCrcFromFile;
        }

        static public bool ReadCrcValue(HyBinaryReader br, out UInt32 crcOriginal, out UInt32 crcGenerated)
        {
            crcOriginal = 0;
            crcGenerated = 0;
            // The trailer's last 10 bytes are read from a fixed position. A stream shorter than 10
            // bytes makes this position negative, and Seek then throws.
            long nPrevCrcStreamLocation = br.BaseStream.Length - 10;
            br.BaseStream.Seek(nPrevCrcStreamLocation, SeekOrigin.Begin);
            // These two reads go through the reader's overrides, so they add their six bytes to
            // br's sum before crcGenerated is taken.
            UInt16 crcType = br.ReadUInt16();
            Int32 crcLength = br.ReadInt32();

            if (crcType == 0x1100 && crcLength == 4)        // CRC append location
            {
                crcOriginal = br.ReadCrcValue();
            }
            else
            {
                // On a missing marker both out values stay 0.
                return false;
            }
            // This is whatever br has summed up to now. The result covers the payload only if the
            // caller read the payload through br before this call.
            crcGenerated = br.CrcValue;

            return true;
        }

        static public bool ReadCrcValue(string strPath, out UInt32 uMarkedCRC)
        {
            uMarkedCRC = 0;
            // Returns false for a missing file or a non-binary extension.
            if (!File.Exists(strPath))
            {
                return false;
            }

            if (!IsBinaryData(strPath))
            {
                return false;
            }
            else
            {
                // FileShare.ReadWrite allows the file to be open elsewhere while its trailer is
                // read.
                using (BinaryReader br = new BinaryReader(File.Open(strPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Total file length is CRC종류에 상관없이 10(CRC size, CRC value, Total file length) 추가
                    long nPrevCrcStreamLocation = br.BaseStream.Length - 10;
                    br.BaseStream.Seek(nPrevCrcStreamLocation, SeekOrigin.Begin);
                    UInt16 crcType = br.ReadUInt16();
                    Int32 crcLength = br.ReadInt32();

                    if (crcType == 0x1100 && crcLength == 4)        // CRC append location
                    {
                        uMarkedCRC = br.ReadUInt32();
                    }
                }
            }

            // Returns true for any binary file it reads, even when the marker is absent and
            // uMarkedCRC stays 0.
            return true;
        }

        static private bool IsBinaryData(string strPath)
        {
            // The extension includes the dot and is lower-cased, so ".HYB" or ".tab" both count as
            // binary, and a file with no extension does not.
            if (Path.GetExtension(strPath).ToLower().EndsWith("b"))
            {
                return true ;
            }

            return false;
        }

        static private byte[] GetBytes(string str)
        {
            // Copies the raw UTF-16 code units, two bytes per char.
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public void MarkCrcData(string strPath, UInt32 crcAccum)
        {
            if (!File.Exists(strPath))
            {
                return ;
            }

            // Binary files and missing files are left unchanged. A text file gets a line such as
            // ";CRC[12345]\n" appended, which GetCrcFromFile reads back.
            if (!IsBinaryData(strPath))
            {
                StreamWriter sw = File.AppendText(strPath);
                string strCRC = string.Format(";CRC[{0}]\n", crcAccum);
                sw.Write(strCRC);
                sw.Close();
            }
        }
    }
}
