/*
 * Writes and reads INI values through WinApi in a fresh temporary folder. It checks that keys with
 * the same name stay apart by section, that a second write to a key replaces its value, and that a
 * file that does not exist yet reads as an empty string.
 */
using System.IO;
using Ralrabex.ThirdParty.Platform;
using Xunit;

namespace Ralrabex.Tests.ThirdParty
{
    public class WinApiIniTests
    {
        [Fact]
        public void ValuesRoundTripPerSectionAndAreReplacedInPlace()
        {
            // A random folder name means each run starts with no INI file at all; nothing here
            // creates the Option folder before the first write.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string ini = Path.Combine(dir, "Option", "hm.ini");
            try
            {
                Assert.Equal("", WinApi.GetIni(ini, "PrintSetting", "SelectedDevice"));

                WinApi.SetIni(ini, "PrintSetting", "SelectedDevice", "3DP-310F");
                WinApi.SetIni(ini, "Software", "SelectedDevice", "other");
                WinApi.SetIni(ini, "PrintSetting", "GCodeVisualMode", "2");
                WinApi.SetIni(ini, "PrintSetting", "SelectedDevice", "3DP-A22C");

                Assert.Equal("3DP-A22C", WinApi.GetIni(ini, "PrintSetting", "SelectedDevice"));
                Assert.Equal("2", WinApi.GetIni(ini, "PrintSetting", "GCodeVisualMode"));
                Assert.Equal("other", WinApi.GetIni(ini, "Software", "SelectedDevice"));
                Assert.Equal("", WinApi.GetIni(ini, "Software", "GCodeVisualMode"));
                // Five lines are two section headers plus three keys, so the last write replaced
                // the old SelectedDevice line instead of adding a second one.
                Assert.Equal(5, File.ReadAllLines(ini).Length);
            }
            finally
            {
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }
    }
}
