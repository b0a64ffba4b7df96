/*
 * A BinaryReader that keeps a running checksum and a byte count while it reads. Each overridden
 * read passes its value to the shared HyCrcUtil, adds the returned per-byte sum to m_CrcValue, and
 * adds a fixed size to m_TotalSize. Because HyCrcUtil gives each byte a value that depends on that
 * byte alone, the sum does not depend on the order of the reads. A caller reads the payload
 * through this reader and then uses HyCrcUtil.ReadCrcValue to compare CrcValue with the value
 * stored in the file's trailer. ReadCrcValue here reads that stored value without adding it to the
 * sum.
 */
using System;
using System.Text;
using System.IO;

namespace Ralrabex.ThirdParty.Util
{
    public partial class HyBinaryReader : BinaryReader
    {
        /// <summary>
        /// The process-wide HyCrcUtil instance, which holds the lookup table.
        /// </summary>
        HyCrcUtil m_CrcUtil;
        /// <summary>
        /// An unsigned running sum. It wraps past 2^32 in C#'s default unchecked arithmetic.
        /// </summary>
        uint m_CrcValue;
        /// <summary>
        /// Grows by the size each override adds, which is not always the number of bytes taken from
        /// the stream.
        /// </summary>
        uint m_TotalSize;       // Total file length

        //
        // constructors
        //

        public HyBinaryReader(Stream input)
            : base(input)
        {
            m_CrcUtil = HyCrcUtil.GetInstance();
        }

        public HyBinaryReader(Stream input, Encoding encoding)
            : base(input, encoding)
        {
            m_CrcUtil = HyCrcUtil.GetInstance();
        }

        /// <summary>
        /// Overrides the Read() method in BinaryReader.cs
        /// </summary>
        public override int Read()
        {
            // The int result, which is a character or -1 at the end of the stream, is hashed as
            // four bytes and counted as 4.
            int retValue = base.Read();
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += 4;
            return retValue;
        }

        public override int Read(byte[] buffer, int index, int count)
        {
            int retValue = base.Read(buffer, index, count);
            // Hashes count elements starting at index, whatever number base.Read actually filled.
            m_CrcValue += m_CrcUtil.UpdateCrc(buffer, buffer.Length, index, count);
            m_TotalSize += (uint)count;
            return retValue;
        }

        public override int Read(char[] buffer, int index, int count)
        {
            int retValue = base.Read(buffer, index, count);
            // Each char is hashed by its low byte only.
            m_CrcValue += m_CrcUtil.UpdateCrc(buffer, buffer.Length, index, count);
            m_TotalSize += (uint)count;
            return retValue;
        }

        /// <summary>
        /// Overrides the ReadBoolean() method in BinaryReader.cs
        /// </summary>
        public override bool ReadBoolean()
        {
            bool value = base.ReadBoolean();
            m_CrcValue += m_CrcUtil.UpdateCrc(value);
            m_TotalSize++;
            return value;
        }

        /// <summary>
        /// Overrides the ReadByte() method in BinaryReader.cs
        /// </summary>
        public override byte ReadByte()
        {
            byte value = base.ReadByte();
            m_CrcValue += m_CrcUtil.UpdateCrc(value);
            m_TotalSize++;
            return value;
        }

        public override byte[] ReadBytes(int count)
        {
            byte[] retValue = base.ReadBytes(count);
            // Uses the length actually returned, which can be shorter than count near the end of
            // the stream.
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue, retValue.Length);
            m_TotalSize += (uint)retValue.Length;
            return retValue;
        }

        public override char ReadChar()
        {
            char retValue = base.ReadChar();
            // Adds 2 to the size but nothing to the checksum.
            m_TotalSize += 2;
            return retValue;
        }

        public override char[] ReadChars(int count)
        {
            char[] retValue = base.ReadChars(count);
            // Each char is hashed by its low byte, and the size grows by the number of chars, not
            // by encoded bytes.
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue, retValue.Length);
            m_TotalSize += (uint)retValue.Length;
            return retValue;
        }

        public override decimal ReadDecimal()
        {
            decimal retValue = base.ReadDecimal();
            // Hashed as the 16 bytes that BitconverterExt produces.
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += 16;
            return retValue;
        }

        public override double ReadDouble()
        {
            double retValue = base.ReadDouble();
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += 8;
            return retValue;
        }

        public override short ReadInt16()
        {
            short retValue = base.ReadInt16();
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += 2;
            return retValue;
        }

        public override int ReadInt32()
        {
            int retValue = base.ReadInt32();
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += 4;
            return retValue;
        }

        public override long ReadInt64()
        {
            long retValue = base.ReadInt64();
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += 8;
            return retValue;
        }

        public override sbyte ReadSByte()
        {
            sbyte retValue = base.ReadSByte();
            // Widened to short, so it is hashed as two bytes but counted as 1.
            m_CrcValue += m_CrcUtil.UpdateCrc((short)retValue);
            m_TotalSize++;
            return retValue;
        }

        public override float ReadSingle()
        {
            float retValue = base.ReadSingle();
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += 4;
            return retValue;
        }

        public override string ReadString()
        {
            string retValue = base.ReadString();
            // Hashes the low byte of each char. The size grows by the char count and excludes the
            // length prefix and any multi-byte encoding.
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += (uint)retValue.Length;
            return retValue;
        }

        public override UInt16 ReadUInt16()
        {
            UInt16 retValue = base.ReadUInt16();
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += 2;
            return retValue;
        }

        public override UInt32 ReadUInt32()
        {
            UInt32 retValue = base.ReadUInt32();
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += 4;
            return retValue;
        }

        public override UInt64 ReadUInt64()
        {
            UInt64 retValue = base.ReadUInt64();
            m_CrcValue += m_CrcUtil.UpdateCrc(retValue);
            m_TotalSize += 8;
            return retValue;
        }

        public UInt32 ReadCrcValue()
        {
            // Calls the base method directly, so the stored checksum is kept out of m_CrcValue and
            // m_TotalSize.
            return base.ReadUInt32();
        }

        public UInt32 CrcValue
        {
            get { return m_CrcValue; }
        }

        public UInt32 TotalReadSize
        {
            get { return m_TotalSize; }
        }
    }
}
