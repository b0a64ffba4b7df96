using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore.PrintOption;
using Xunit;

namespace Ralrabex.Tests.Communication
{
    public class HySerialPortCheckTests
    {
        // The connect button's port check runs where WMI is missing (Mono): with no port named by
        // the setting PrinterSerialPort it finds nothing instead of throwing.
        [Fact]
        public void PortCheckWithoutWmiAndWithoutSettingFindsNoPrinter()
        {
            bool found = true;
            string strPort = "com9";
            HySupportedPrintConnectType eType;

            Assert.Equal(HyDeviceCheckState.NOT_FOUND, HySerialUtil.CheckMiretoDevice(ref found, ref strPort, false, out eType));
            Assert.False(found);
            Assert.Equal("", strPort);
        }
    }
}
