/*
 * Opens the slice options form through the same CMD_POPUP_PRINTOPTIONS command the main window's
 * toolbar sends, then checks its Default button and its layout. A third test builds the user
 * profile list through reflection and gives it two profile files that share a name. Each test
 * closes the form or deletes its temporary files in a finally block.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Ralrabex.UIs;
using Ralrabex.UIs.UIComponents;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    /// <summary>
    /// The slice options form, as the main window opens it from its toolbar.
    /// </summary>
    public class SliceOptionsTests
    {
        [Fact]
        public void DefaultResetsTheOptionsWithoutAnException()
        {
            // The Wi-Fi setting lives in the shared general options, so it is saved here and
            // written back in finally.
            bool bWiFi = HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseWiFiConnection;
            Assert.NotNull(HyOptionManager.GetInstance().Current);
            HyJsonSettingManager settings = HyJsonSettingManager.GetInstance();
            // the shipped definitions (a profile cached by an earlier build keeps that build's settings)
            Assert.True(settings.LoadDeviceSetting(Path.Combine(HyGeneralOption.INSTALL_PATH_DEVICE, settings.AllSetting.Id + ".def.json")));
            var main = new MainWindowForTest();
            try
            {
                // Passing true opens the form and registers it as the "HyFrmPrinterSetting"
                // editor, and passing false in finally closes it again.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, true);
                var options = (HyFrmPrinterSettingFdm)HyFormEditorManager.GetInstance().GetEditor("HyFrmPrinterSetting");
                // Sets a value other than the default, so the reset has something to undo.
                settings.UpdateBasicOptionSettingUserValue("0", "adhesion_type", "brim");

                ((Button)typeof(HyFrmPrinterSettingFdm).GetField("m_BtnDefault", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(options)).PerformClick();

                // After Default, adhesion_type is back to "skirt".
                Assert.Equal("skirt", settings.FindSettingValue("adhesion_type"));
            }
            finally
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, false);
                HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseWiFiConnection = bWiFi;
                main.Dispose();
            }
        }

        [Fact]
        public void TheFormHoldsItsOptionsAndButtonsWithoutScrolling()
        {
            Assert.NotNull(HyOptionManager.GetInstance().Current);
            var main = new MainWindowForTest();
            try
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, true);
                var options = (HyFrmPrinterSettingFdm)HyFormEditorManager.GetInstance().GetEditor("HyFrmPrinterSetting");

                // Neither scroll bar is visible once the form is open, so every option and button
                // fits without scrolling.
                Assert.False(options.VerticalScroll.Visible);
                Assert.False(options.HorizontalScroll.Visible);
            }
            finally
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, false);
                main.Dispose();
            }
        }

        [Fact]
        public void UserProfileNamedLikeASpecificProfileKeepsItsFile()
        {
            // The "N" format makes the GUID 32 hex digits with no hyphens, so each run gets its
            // own folder.
            string strDir = Path.Combine(Path.GetTempPath(), "uis-profiles-" + Guid.NewGuid().ToString("N"));
            // Both files are called mine.psf: one in Specific and one in User.
            string strSpecific = Path.Combine(strDir, "Specific", "mine.psf"), strUser = Path.Combine(strDir, "User", "mine.psf");
            Directory.CreateDirectory(Path.GetDirectoryName(strSpecific));
            Directory.CreateDirectory(Path.GetDirectoryName(strUser));
            File.WriteAllText(strSpecific, "{}");
            File.WriteAllText(strUser, "{}");
            try
            {
                using (var profiles = new HyUserProfileControl())
                {
                    // the list adds the specific profiles first, then the user's, as it refreshes
                    MethodInfo add = typeof(HyUserProfileControl).GetMethod("_AddItem", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The specific profile is added first, so it takes the plain name.
                    add.Invoke(profiles, new object[] { new ProfileControlItem(strSpecific, "Specific") });
                    add.Invoke(profiles, new object[] { new ProfileControlItem(strUser, "") });
                    var list = (ListView)typeof(HyUserProfileControl).GetField("m_ProfileList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(profiles);

                    var user = (ProfileControlItem)list.Items[1];
                    // The user's entry gets the (1) suffix because the name is already taken by
                    // the specific profile.
                    Assert.Equal("mine(1).psf", user.Text);
                    // export copies and remove deletes the user's own file
                    Assert.Equal(strUser, user.FilePath);
                }
            }
            finally
            {
                // Deletes the folder and both files in it recursively, even when an assertion has
                // failed.
                Directory.Delete(strDir, true);
            }
        }
    }
}
