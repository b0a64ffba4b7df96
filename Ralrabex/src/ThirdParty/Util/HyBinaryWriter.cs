using System;
using System.IO;
using System.Text;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// The writing twin of HyBinaryReader: every typed write also adds to a running checksum sum
    /// (through HyCrcUtil, the same increments the reader adds), so that a file read back through
    /// HyBinaryReader gives the same CrcValue.
    /// </summary>
    public class HyBinaryWriter : BinaryWriter
    {
        HyCrcUtil m_CrcUtil;
        uint m_CrcValue;
        uint m_TotalSize;

        public HyBinaryWriter(Stream output)
            : base(output)
        {
            m_CrcUtil = HyCrcUtil.GetInstance();
        }

        public HyBinaryWriter(Stream output, Encoding encoding)
            : base(output, encoding)
        {
            m_CrcUtil = HyCrcUtil.GetInstance();
        }

        public override void Write(bool value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize++; }
        public override void Write(byte value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize++; }
        public override void Write(sbyte value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc((short)value); m_TotalSize++; }
        public override void Write(short value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize += 2; }
        public override void Write(ushort value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize += 2; }
        public override void Write(int value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize += 4; }
        public override void Write(uint value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize += 4; }
        public override void Write(long value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize += 8; }
        public override void Write(ulong value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize += 8; }
        public override void Write(float value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize += 4; }
        public override void Write(double value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize += 8; }
        public override void Write(decimal value) { base.Write(value); m_CrcValue += m_CrcUtil.UpdateCrc(value); m_TotalSize += 16; }

        public override void Write(string value)
        {
            base.Write(value);
            m_CrcValue += m_CrcUtil.UpdateCrc(value);
            m_TotalSize += (uint)value.Length;
        }

        public override void Write(byte[] buffer)
        {
            base.Write(buffer);
            m_CrcValue += m_CrcUtil.UpdateCrc(buffer, buffer.Length);
            m_TotalSize += (uint)buffer.Length;
        }

        public override void Write(byte[] buffer, int index, int count)
        {
            base.Write(buffer, index, count);
            m_CrcValue += m_CrcUtil.UpdateCrc(buffer, buffer.Length, index, count);
            m_TotalSize += (uint)count;
        }

        public override void Write(char[] chars)
        {
            base.Write(chars);
            m_CrcValue += m_CrcUtil.UpdateCrc(chars, chars.Length);
            m_TotalSize += (uint)chars.Length;
        }

        /// <summary>
        /// Writes the bytes of a compressed block as they are; HyBinaryReader.ReadCompressData
        /// takes them back by their count.
        /// </summary>
        public void WriteCompressData(MemoryStream oCompressed)
        {
            Write(oCompressed.ToArray());
        }

        /// <summary>
        /// Writes through the base class, so the stored checksum does not add to its own value.
        /// </summary>
        public void WriteCrcValue(UInt32 crcValue)
        {
            base.Write(crcValue);
        }

        public UInt32 CrcValue
        {
            get { return m_CrcValue; }
        }

        public UInt32 TotalWriteSize
        {
            get { return m_TotalSize; }
        }
    }
}
