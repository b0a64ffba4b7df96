using System;
using System.IO;
using System.Reflection;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore;
using Xunit;

namespace Ralrabex.Tests.UICore
{
    public class WiFiConnectionStartTests
    {
        /// <summary>
        /// "Use WiFi connection" stored by an earlier run: after the start's load of the options,
        /// the toolbar's Connection opens the WiFi form.
        /// </summary>
        [Fact]
        public void TheStoredWiFiSettingOpensTheWiFiFormFromConnectionAtStart()
        {
            string strIniPath = HyGeneralOption.m_strIniPath;
            bool bWiFi = HyValue.USE_WIFI_CONNECTION;
            string strPath = Path.Combine(Path.GetTempPath(), "uicore-wifi-" + Guid.NewGuid().ToString("N") + ".ini");
            HyGeneralOption.m_strIniPath = strPath;
            RecordingEditor oEditor = new RecordingEditor();
            Ralrabex.UIs.UIComponents.HyToolStrip oStrip = null;
            try
            {
                WinApi.SetIni(strPath, "Software", "UseWiFiConnection", "True");
                HyValue.USE_WIFI_CONNECTION = false; // a new start
                new HyGeneralOption.HySoftwareOption().Load(strPath);
                // The tool strip builds the toolbar content, as the main window does after the load.
                oStrip = new Ralrabex.UIs.UIComponents.HyToolStrip();
                HyFormEditorManager.GetInstance().RegisterEditor("test-wifi", oEditor);

                System.Drawing.Rectangle oArea = ((HyButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION)).VisibleRectangle;
                HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.DOWN, oArea.X + oArea.Width / 2, oArea.Y + oArea.Height / 2);
                HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.UP, oArea.X + oArea.Width / 2, oArea.Y + oArea.Height / 2);

                Assert.NotEmpty(oEditor.All(HyCommandType.CMD_FORM_WIFI_CONNECTION));
            }
            finally
            {
                HyFormEditorManager.GetInstance().UnregisterEditor("test-wifi");
                HyFormEditorManager.GetInstance().UnregisterEditor("HyToolStrip");
                if (oStrip != null) oStrip.Dispose();
                // Connection's port check runs on the command pump and reads the WiFi setting (with it off, a
                // "Port not found!" box would stay open on that thread): the pump ends before the setting goes back.
                HyCommandManager.GetInstance().ReleaseInstance();
                ((System.Threading.Thread)typeof(HyCommandManager).GetField("m_MessageThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(HyCommandManager.GetInstance())).Join();
                HyValue.USE_WIFI_CONNECTION = bWiFi;
                HyGeneralOption.m_strIniPath = strIniPath;
                File.Delete(strPath);
            }
        }
    }
}
