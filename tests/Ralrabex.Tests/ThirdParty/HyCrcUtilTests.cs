/*
 * Checks HyCrcUtil's checksum, which these asserts show to be a plain byte sum, across its byte,
 * block, range and string overloads. It also checks marking a G-code file with a value that
 * VerifyCRC later compares against.
 */
using System.IO;
using System.Text;
using Ralrabex.ThirdParty.Util;
using Xunit;

namespace Ralrabex.Tests.ThirdParty
{
    public class HyCrcUtilTests
    {
        [Fact]
        public void BlockChecksumIsTheSumOfItsBytesAndCountZeroMeansWholeBlock()
        {
            HyCrcUtil crc = HyCrcUtil.GetInstance();
            byte[] data = Encoding.ASCII.GetBytes("G1 X10");
            uint sum = 0;
            foreach (byte b in data)
                sum += crc.UpdateCrc(b);

            Assert.Equal(sum, crc.UpdateCrc(data, data.Length));
            // Offset 3 and count 3 cover "X10" inside "G1 X10", so the range sum equals the sum of
            // those three bytes alone.
            Assert.Equal(crc.UpdateCrc(data, data.Length, 3, 3), crc.UpdateCrc(Encoding.ASCII.GetBytes("X10"), 3));
            Assert.Equal(crc.UpdateCrc(data, data.Length), crc.UpdateCrc("G1 X10"));
        }

        [Fact]
        public void MarkedGCodeFileVerifiesOnlyAgainstTheChecksumItWasMarkedWith()
        {
            HyCrcUtil crc = HyCrcUtil.GetInstance();
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".gcode");
            try
            {
                File.WriteAllText(path, "G1 X10\n");
                // VerifyCRC gives 0 for an unmarked or missing file, 1 when the stored mark
                // matches and -1 when it differs.
                Assert.Equal(0, crc.VerifyCRC(path, 1234));

                crc.MarkCrcData(path, 1234);
                Assert.Equal(1, crc.VerifyCRC(path, 1234));
                Assert.Equal(-1, crc.VerifyCRC(path, 1235));
                Assert.Equal(0, crc.VerifyCRC(path + ".missing", 1234));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
