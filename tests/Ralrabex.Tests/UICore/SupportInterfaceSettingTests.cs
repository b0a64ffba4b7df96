using System.IO;
using System.Linq;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Xunit;

namespace Ralrabex.Tests.UICore
{
    public class SupportInterfaceSettingTests
    {
        /// <summary>
        /// The basic options' support interface switch, as it writes the setting: the roof and
        /// bottom that CuraEngine reads follow it in the global settings sent to the slicer.
        /// </summary>
        [Fact]
        public void TheSupportInterfaceSwitchTurnsOnTheRoofAndBottomTheSlicerReads()
        {
            Assert.NotNull(HyOptionManager.GetInstance().Current);
            // the shipped definitions (a profile cached by an earlier build keeps that build's settings)
            HyJsonSettingManager settings = HyJsonSettingManager.GetInstance();
            string strCached = settings.StrPathDeviceSetting;
            Assert.True(settings.LoadDeviceSetting(Path.Combine(HyGeneralOption.INSTALL_PATH_DEVICE, settings.AllSetting.Id + ".def.json")));
            try
            {
                settings.UpdateBasicOptionSettingUserValue("0", "support_interface_enable", true);

                var sent = settings.GetGlobalSettings().Settings.ToLookup(s => s.Name, s => s.Value);
                Assert.Equal("True", sent["support_roof_enable"].Single());
                Assert.Equal("True", sent["support_bottom_enable"].Single());
            }
            finally
            {
                settings.UpdateBasicOptionSettingUserValue("0", "support_interface_enable", false);
                settings.LoadDeviceSetting(strCached);
            }
        }
    }
}
