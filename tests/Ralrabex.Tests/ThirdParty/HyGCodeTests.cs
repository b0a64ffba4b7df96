/*
 * Tests HyGCode's parsing of single G-code lines into a command type and an ordered parameter
 * list. The parse cases cover extra spacing, a trailing comment, a comma-decimal culture, comment
 * lines, a text-carrying M117 and a code with no enum member. It also tests HyBinaryWriter and
 * HyBinaryReader, which each keep a running checksum over what they write or read.
 */
using System.IO;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.ThirdParty.Util;
using Xunit;

namespace Ralrabex.Tests.ThirdParty
{
    public class HyGCodeTests
    {
        [Fact]
        public void MoveLineIsParsedIntoItsParametersAndWrittenBackTheSame()
        {
            // The double space after G1 and the trailing comment are both dropped, so ToString
            // rebuilds the line with single spaces and no comment.
            HyGCode code = new HyGCode("G1  X10.5 Y-2 E0.25 F1500 ; wall");

            Assert.Equal(HyGCodeType.G1, code.GCode);
            Assert.False(code.IsComment);
            Assert.Equal(HyGCodeParamType.PARAM_X, code.ParamArray[0].Key);
            Assert.Equal(10.5f, (float)code.ParamArray[0].Value);
            Assert.Equal(-2f, (float)code.ParamArray[1].Value);
            Assert.Equal("G1 X10.5 Y-2 E0.25 F1500", code.ToString());
        }

        [Fact]
        public void MoveLineReadsAndWritesItsDecimalPointWhereTheCultureWritesACommaDecimal()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE the culture's decimal separator is a comma. The line must still parse
            // 10.5 and 0.3 and write back with points, so parsing and writing cannot follow the
            // thread culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                HyGCode code = new HyGCode("G1 X10.5 Y-2 Z0.3 E0.25 F1500");

                Assert.Equal(10.5f, (float)code.ParamArray[0].Value);
                Assert.Equal(0.3f, (float)code.ParamArray[2].Value);
                Assert.Equal("G1 X10.5 Y-2 Z0.3 E0.25 F1500", code.ToString());
            }
            finally
            {
                // Restored in finally so the changed culture doesn't leak into later tests on this
                // thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CommentsTextCommandsAndUnknownCodesAreTold()
        {
            HyGCode comment = new HyGCode(";LAYER:3");
            Assert.True(comment.IsComment);

            HyGCode message = new HyGCode("M117 Layer 3 of 10");
            Assert.Equal(HyGCodeType.M117, message.GCode);
            // Everything after M117 is kept as one string parameter, spaces included.
            Assert.Equal("Layer 3 of 10", (string)message.ParamArray[0].Value);

            HyGCode tool = new HyGCode("T1");
            Assert.Empty(tool.ParamArray);
            // T1 has no HyGCodeType member, yet it parses without throwing and with an empty
            // parameter list.
            Assert.False(System.Enum.IsDefined(typeof(HyGCodeType), tool.GCode));
        }

        [Fact]
        public void FileWrittenWithHyBinaryWriterReadsBackWithTheSameChecksum()
        {
            MemoryStream ms = new MemoryStream();
            uint written;
            using (HyBinaryWriter bw = new HyBinaryWriter(ms))
            {
                bw.Write((short)0x0101);
                bw.Write(4);
                bw.Write("G1 X10 Y20");
                bw.Write(1.5f);
                bw.Write(new byte[] { 1, 2, 3 });
                bw.WriteCompressData(new MemoryStream(new byte[] { 9, 8 }));
                // CrcValue is taken before WriteCrcValue, so the stored checksum covers every
                // field written before it but not itself.
                written = bw.CrcValue;
                bw.WriteCrcValue(written);
                bw.Flush();

                using (HyBinaryReader br = new HyBinaryReader(new MemoryStream(ms.ToArray())))
                {
                    Assert.Equal((short)0x0101, br.ReadInt16());
                    Assert.Equal(4, br.ReadInt32());
                    Assert.Equal("G1 X10 Y20", br.ReadString());
                    Assert.Equal(1.5f, br.ReadSingle());
                    Assert.Equal(new byte[] { 1, 2, 3 }, br.ReadBytes(3));
                    Assert.Equal(new byte[] { 9, 8 }, br.ReadCompressData(2));
                    // The reader's running checksum over the same fields equals the writer's, and
                    // it also equals the value stored at the end.
                    Assert.Equal(written, br.CrcValue);
                    Assert.Equal(written, br.ReadCrcValue());
                }
            }
        }
    }
}
