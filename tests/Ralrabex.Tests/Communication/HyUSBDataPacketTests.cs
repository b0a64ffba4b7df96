/*
 * Round-trips USB data packets through their byte form. A packet built from fields is serialized
 * with ToByteArray. Its header bytes are parsed into a new packet, and any bytes after the first
 * 32 are added with AddExtraData before the fields and checksum are read back. The second test
 * flips single bits in the extra data and in the header to show the checksum catches both. It also
 * gives a short buffer and short extra data to show each is rejected by throwing.
 */
using System;
using System.Linq;
using Ralrabex.ThirdParty.Communication;
using Xunit;

namespace Ralrabex.Tests.Communication
{
    public class HyUSBDataPacketTests
    {
        /// <summary>
        /// Cuts a serialized packet down to its header, so a test can pass the header and the extra
        /// bytes separately.
        /// </summary>
        private static byte[] Header(byte[] all)
        {
            return all.Take(HyUSBDataPacket.BUFFER_HEADER_LEN).ToArray();
        }

        [Fact]
        public void SentPacketParsesBackWithItsFieldsAndAValidChecksum()
        {
            byte[] ext = { 1, 2, 3, 250 };
            // Param1 of 70000 is above 65535, so the round trip shows it is kept past 16 bits.
            HyUSBDataPacket sent = new HyUSBDataPacket(false, HyUSBCommand.REQ_PRINTER_NAME, HyPrinterFlag.WRITE_NICK_NAME, 70000, 5, HyUSBErrorCode.M2ERROR_SUCCESS, (uint)ext.Length, ext);
            byte[] all = sent.ToByteArray();
            // The total is 32 header bytes plus the 4 extra bytes, 36 here.
            Assert.Equal(32 + ext.Length, all.Length);
            Assert.Equal((byte)HyUSBStartCode.WIFI_START_STX, all[0]);

            HyUSBDataPacket received = new HyUSBDataPacket(Header(all));
            Assert.True(received.IsExtraData);
            received.AddExtraData(all.Skip(32).ToArray());

            Assert.True(received.IsValidCheckSum);
            Assert.Equal(HyUSBCommand.REQ_PRINTER_NAME, received.Command);
            Assert.Equal((ushort)HyPrinterFlag.WRITE_NICK_NAME, received.Flag);
            Assert.Equal(70000u, received.Param1);
            Assert.Equal(5u, received.Param2);
            Assert.Equal(ext, received.ExtBuff);

            // Built without extra data, this packet parses from its whole byte array in one step.
            HyUSBDataPacket plain = new HyUSBDataPacket(new HyUSBDataPacket(true, HyUSBCommand.REQ_MONITORING, 1, 0, HyUSBErrorCode.M2ERROR_INVALID_STATE).ToByteArray());
            Assert.False(plain.IsExtraData);
            Assert.True(plain.IsValidCheckSum);
            Assert.Equal(HyUSBErrorCode.M2ERROR_INVALID_STATE, plain.ErrCode);
        }

        [Fact]
        public void CorruptedBytesFailTheChecksumAndBadLengthsThrow()
        {
            byte[] all = new HyUSBDataPacket(true, HyUSBCommand.REQ_FILE_UPLOAD_DATA, 0, 0, HyUSBErrorCode.M2ERROR_SUCCESS, 3, new byte[] { 7, 8, 9 }).ToByteArray();
            byte[] ext = all.Skip(32).ToArray();
            // Flipping 0x10 in the middle extra byte turns 8 into 24, which the checksum must
            // catch.
            ext[1] ^= 0x10;
            HyUSBDataPacket badExtra = new HyUSBDataPacket(Header(all));
            badExtra.AddExtraData(ext);
            Assert.False(badExtra.IsValidCheckSum);

            byte[] header = new HyUSBDataPacket(true, HyUSBCommand.REQ_PRINT_STOP, 0, 0, HyUSBErrorCode.M2ERROR_SUCCESS).ToByteArray();
            header[4] ^= 1;
            Assert.False(new HyUSBDataPacket(header).IsValidCheckSum);

            // 31 bytes is one short of the 32-byte header, and Assert.Throws needs exactly
            // System.Exception, not a subclass.
            Assert.Throws<Exception>(() => new HyUSBDataPacket(new byte[31]));
            // The header announces 3 extra bytes, so 2 are refused.
            Assert.Throws<Exception>(() => new HyUSBDataPacket(Header(all)).AddExtraData(new byte[2]));
        }
    }
}
