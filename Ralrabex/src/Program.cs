using System;
using System.Threading;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Communication;
using Ralrabex.UICore;
using Ralrabex.UIs;

namespace Ralrabex
{
    static class Program
    {
        /// <summary>
        /// Shows the splash while the managers come up, then runs the main window. An expired
        /// licence leaves the splash's expiry notice on screen and the program goes no further.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            HyFontManager.GetInstance().Init();
            HyFrmSplash.ShowForm();
            if (HyLicenseManager.GetInstance().IsExpired())
            {
                Thread.Sleep(5000);
                HyFrmSplash.CloseForce();
                return;
            }
            HyFrmSplash.SetLoadPercent(10);

            HyCommandManager.GetInstance().Init();
            HyFormEditorManager.GetInstance().Init();
            HyGeneralOptionManager.GetInstance();
            HyLanguageManager.GetInstance();
            HyFrmSplash.SetLoadPercent(40);

            HyPrintControlManager.GetInstance();
            HyWiFiConnectionManager.GetInstance();
            HyFrmSplash.SetLoadPercent(60);

            RalraBexMainWindow mainWindow = new RalraBexMainWindow();
            HyFrmSplash.SetLoadPercent(100);
            HyFrmSplash.SetParentForm(mainWindow);
            HyFrmSplash.CloseForm();

            Application.Run(mainWindow);
            HyCommandManager.GetInstance().ReleaseInstance();
        }
    }
}
