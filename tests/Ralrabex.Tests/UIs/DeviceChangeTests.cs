using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Ralrabex.UIs;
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
            " \"metadata\": { \"type\": \"machine\", \"category\": \"FFF\", \"machine_extruder_trains\": { \"0\": \"STANDARD-0.4-EXTRUDER-FFF\" } }," +
            " \"overrides\": { \"machine_name\": { \"default_value\": \"3DP-A30C\" }, \"machine_width\": { \"default_value\": 250 }," +
            " \"machine_depth\": { \"default_value\": 220 }, \"machine_height\": { \"default_value\": 200 }, \"machine_extruder_count\": { \"default_value\": 1 } } }";

        // The same model with two extruders.
        internal const string A30C_TWO_EXTRUDERS = "{ \"id\": \"3DP-A30C\", \"name\": \"3DP-A30C\", \"version\": 1, \"base\": \"BASE-FFF\"," +
            " \"metadata\": { \"type\": \"machine\", \"category\": \"FFF\", \"machine_extruder_trains\": { \"0\": \"STANDARD-0.4-EXTRUDER-FFF\", \"1\": \"STANDARD-0.4-EXTRUDER-FFF\" } }," +
            " \"overrides\": { \"machine_name\": { \"default_value\": \"3DP-A30C\" }, \"machine_extruder_count\": { \"default_value\": 2 } } }";

        [Fact]
        public void ASwitchedModelReachesTheSlicersMachineSettings()
        {
            using (new MainWindowWithSecondModel(A30C))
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
        }

        [Fact]
        public void SwitchingATwoExtruderModelBackKeepsTheShippedModelsExtruder()
        {
            // the shipped model comes back with its shipped definitions (a profile cached by an earlier build keeps that build's extruder)
            File.Delete(Path.Combine(HyGeneralOption.DEFAULT_PATH_DEVICE, "3DP-310F.json"));
            var main = new MainWindowWithSecondModel(A30C_TWO_EXTRUDERS);
            var environment = new HyFrm3DSetting();
            // the environment form shows what its refresh catches in a message box: it is closed and kept
            var shown = new System.Collections.Generic.List<string>();
            var closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) => { foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(o => o.Modal).ToList()) { shown.Add(dialog.GetType().Name); dialog.Close(); } };
            try
            {
                HyOptionManager.GetInstance().PrintSetting.UpdateDeviceListAndSettings();
                closer.Start();
                environment.Show();
                // Printer model > 3DP-A30C > OK, then back to the shipped model; each change refreshes the form, as the
                // model view asks once it has taken the change (its 3D view is not made in the test host)
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REQ_DEVICE_CHANGE, "3DP-A30C", true);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REFRESH_ENVIORMENT_VALUES);
                Assert.True(HyJsonSettingManager.GetInstance().IS_DUAL_EXTRUDER);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REQ_DEVICE_CHANGE, "3DP-310F", true);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REFRESH_ENVIORMENT_VALUES);

                Assert.Empty(shown);
                Assert.Equal("STANDARD-0.4-EXTRUDER-FFF", HyJsonSettingManager.GetInstance().GetExtruderProfile()["0"]);
                Assert.NotNull(HyJsonSettingManager.GetInstance().FindExtruderSetting("0", "machine_nozzle_size"));
            }
            finally
            {
                closer.Dispose();
                environment.Close();
                main.Dispose();
            }
        }

        /// <summary>
        /// The managers that the start makes before the main window (they stay registered after the
        /// test) and the main window, with a second model's definition written for the test; disposed,
        /// it goes back to the shipped model and removes the definition and what the window registered.
        /// </summary>
        private sealed class MainWindowWithSecondModel : System.IDisposable
        {
            private readonly string m_strProfile = Path.Combine(HyGeneralOption.INSTALL_PATH_DEVICE, "3DP-A30C.def.json");
            private readonly bool m_bWiFi = HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseWiFiConnection;
            private readonly MainWindowForTest m_Window;

            public MainWindowWithSecondModel(string strDefinition)
            {
                File.WriteAllText(m_strProfile, strDefinition);
                m_Window = new MainWindowForTest();
            }

            public void Dispose()
            {
                if (HyOptionManager.GetInstance().Current.Device.DeviceName != "3DP-310F")
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REQ_DEVICE_CHANGE, "3DP-310F", true);
                HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseWiFiConnection = m_bWiFi;
                m_Window.Dispose();
                File.Delete(m_strProfile);
                File.Delete(Path.Combine(HyGeneralOption.DEFAULT_PATH_DEVICE, "3DP-A30C.json"));
                HyOptionManager.GetInstance().PrintSetting.UpdateDeviceListAndSettings();
            }
        }
    }
}
