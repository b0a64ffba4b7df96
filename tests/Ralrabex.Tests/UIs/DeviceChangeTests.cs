using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    /// <summary>
    /// Device select's change of the printer model, as the main window takes it: the slicer gets
    /// the new machine.
    /// </summary>
    public class DeviceChangeTests
    {
        // A second model made for the test (only 3DP-310F ships): a 250 x 220 bed.
        private const string A30C = "{ \"id\": \"3DP-A30C\", \"name\": \"3DP-A30C\", \"version\": 1, \"base\": \"BASE-FFF\"," +
            " \"metadata\": { \"type\": \"machine\", \"category\": \"FFF\", \"machine_extruder_trains\": { \"0\": \"3DP-310F-EXTRUDER-0\" } }," +
            " \"overrides\": { \"machine_name\": { \"default_value\": \"3DP-A30C\" }, \"machine_width\": { \"default_value\": 250 }," +
            " \"machine_depth\": { \"default_value\": 220 }, \"machine_height\": { \"default_value\": 200 }, \"machine_extruder_count\": { \"default_value\": 1 } } }";

        [Fact]
        public void ASwitchedModelReachesTheSlicersMachineSettings()
        {
            string strProfile = Path.Combine(HyGeneralOption.INSTALL_PATH_DEVICE, "3DP-A30C.def.json");
            // the managers that the start makes before the main window stay registered after the test
            Ralrabex.ThirdParty.Communication.HyPrintControlManager.GetInstance();
            Ralrabex.ThirdParty.Communication.HyWiFiConnectionManager.GetInstance();
            IDictionary oEditors = (IDictionary)typeof(HyFormEditorManager).GetField("m_DicEditors", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(HyFormEditorManager.GetInstance());
            object[] arrBefore = oEditors.Keys.Cast<object>().ToArray();
            bool bWiFi = HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseWiFiConnection;
            File.WriteAllText(strProfile, A30C);
            var main = new RalraBexMainWindow();
            try
            {
                HyOptionManager.GetInstance().PrintSetting.UpdateDeviceListAndSettings();
                // what device select sends on OK
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REQ_DEVICE_CHANGE, "3DP-A30C", true);

                var settings = HyJsonSettingManager.GetInstance().GetGlobalSettings().Settings.ToLookup(s => s.Name, s => s.Value);
                Assert.Equal("3DP-A30C", settings["machine_name"].Single());
                Assert.Equal("250", settings["machine_width"].Single());
                Assert.Equal("220", settings["machine_depth"].Single());
                // the firmware name check asks the current device
                Assert.Equal("3DP-A30C", HyOptionManager.GetInstance().Current.Device.DeviceName);
            }
            finally
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REQ_DEVICE_CHANGE, "3DP-310F", true);
                HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseWiFiConnection = bWiFi;
                main.Dispose();
                foreach (object oName in oEditors.Keys.Cast<object>().Except(arrBefore).ToList())
                    oEditors.Remove(oName);
                File.Delete(strProfile);
                File.Delete(Path.Combine(HyGeneralOption.DEFAULT_PATH_DEVICE, "3DP-A30C.json"));
                HyOptionManager.GetInstance().PrintSetting.UpdateDeviceListAndSettings();
            }
        }
    }
}
