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
            Assert.Equal(crc.UpdateCrc(data, data.Length, 3, 3), crc.UpdateCrc(Encoding.ASCII.GetBytes("X10"), 3));
            Assert.Equal(crc.UpdateCrc(data, data.Length), crc.UpdateCrc("G1 X10"));
        }
    }
}
