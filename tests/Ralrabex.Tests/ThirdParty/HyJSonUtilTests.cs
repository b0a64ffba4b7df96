/*
 * Writes a base machine definition and a device definition naming it as base into a temporary
 * folder, then points the base install path there. It checks how LoadJsonSettings merges the two:
 * metadata and setting categories come from the base, and overrides come from both, with the
 * device's values winning. LoadDeviceInfo then reads the device's name and dimensions from the
 * same file.
 */
using System;
using System.IO;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using Xunit;

namespace Ralrabex.Tests.ThirdParty
{
    public class HyJSonUtilTests
    {
        private const string Base =
            "{ \"id\": \"BASE-TEST\", \"name\": \"base\", \"version\": 2," +
            "  \"metadata\": { \"type\": \"machine\", \"author\": \"base author\" }," +
            "  \"settings\": { \"machine_settings\": { \"label\": \"Machine\", \"type\": \"category\", \"children\": {" +
            "      \"machine_width\": { \"label\": \"Width\", \"type\": \"float\", \"default_value\": 100 } } } }," +
            "  \"overrides\": { \"machine_height\": { \"default_value\": 50 } } }";

        /// <summary>
        /// The device overrides machine_width, which the base also defines with default 100, and
        /// adds machine_depth. It has no machine_height of its own.
        /// </summary>
        private const string Device =
            "{ \"id\": \"3DP-310F\", \"name\": \"device\", \"version\": 1, \"base\": \"BASE-TEST\"," +
            "  \"metadata\": { \"type\": \"machine\" }," +
            "  \"overrides\": { \"machine_width\": { \"default_value\": 230 }, \"machine_depth\": { \"default_value\": 150 } } }";

        [Fact]
        public void DeviceProfileTakesWhatItLacksFromItsBaseAndKeepsItsOwnValues()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string basePath = HyGeneralOption.INSTALL_PATH_BASE;
            try
            {
                File.WriteAllText(Path.Combine(dir, "BASE-TEST.def.json"), Base);
                string device = Path.Combine(dir, "3DP-310F.def.json");
                File.WriteAllText(device, Device);
                // LoadJsonSettings finds BASE-TEST.def.json through INSTALL_PATH_BASE, a shared
                // static, which is why the old value is restored in finally.
                HyGeneralOption.INSTALL_PATH_BASE = dir;

                HyDefFdmPrint print = HyJSonUtil.LoadJsonSettings(device);

                Assert.Equal("3DP-310F", print.Id);
                Assert.Equal("base author", print.Metadata.Author);
                Assert.Equal(100.0, Convert.ToDouble(print.SettingCategory["machine_settings"].Children["machine_width"].DefaultValue));
                Assert.Equal(230, Convert.ToInt32(print.Overrides["machine_width"].DefaultValue));
                // machine_height appears only in the base's overrides, so its 50 reaches the
                // merged overrides from there.
                Assert.Equal(50, Convert.ToInt32(print.Overrides["machine_height"].DefaultValue));

                string name;
                float width, height, depth;
                HyJSonUtil.LoadDeviceInfo(device, out name, out width, out height, out depth);
                // The name comes back as the file's id, 3DP-310F, not its name field "device".
                Assert.Equal("3DP-310F", name);
                Assert.Equal(230f, width);
                Assert.Equal(150f, depth);
                // Height is 0 although the merged settings hold 50, so LoadDeviceInfo does not
                // take machine_height from the base.
                Assert.Equal(0f, height);
            }
            finally
            {
                HyGeneralOption.INSTALL_PATH_BASE = basePath;
                Directory.Delete(dir, true);
            }
        }
    }
}
