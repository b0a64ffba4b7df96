using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.UICore;
using Ralrabex.UIs;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Ralrabex.Tests
{
    static class TestHost
    {
        // The test host is not the program: before any test, the install paths point at the
        // Profile folder that is copied beside the program's assembly.
        [ModuleInitializer]
        internal static void PointInstallPathsAtTheProgram()
        {
            string strProfile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(HyGeneralOption).Assembly.CodeBase).LocalPath), "Profile");
            HyGeneralOption.INSTALL_PATH_PROFILE = strProfile;
            HyGeneralOption.INSTALL_PATH_BASE = Path.Combine(strProfile, "Base");
            HyGeneralOption.INSTALL_PATH_DEVICE = Path.Combine(strProfile, "Device");
            HyGeneralOption.INSTALL_PATH_SETTINGS = Path.Combine(strProfile, "Settings");
            HyGeneralOption.INSTALL_PATH_FILAMENT = Path.Combine(strProfile, "Filament");
            HyGeneralOption.INSTALL_PATH_EXTRUDER = Path.Combine(strProfile, "Extruder");
            HyGeneralOption.INSTALL_PATH_ATTRIBUTE = Path.Combine(strProfile, "Attribute");
        }

        // The 3D view's GL control can't be built beside the test host (it reads the program's
        // icons from its own folder): this one holds only its view of the models.
        internal static Hy3DControl ControlWithItsView()
        {
            Hy3DControl control = (Hy3DControl)FormatterServices.GetUninitializedObject(typeof(Hy3DControl));
            GC.SuppressFinalize(control);
            typeof(Hy3DControl).GetField("m_Hy3DView", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, new Hy3DView(control));
            return control;
        }

        // The model view (registered as an editor) over that control, as the main window holds it.
        internal static HyFrmModelView ModelViewOver(Hy3DControl control)
        {
            HyFrmModelView modelView = new HyFrmModelView();
            typeof(HyFrmModelView).GetField("m_Ctrl3D", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(modelView, control);
            return modelView;
        }
    }

    /// <summary>
    /// The main window as the start makes it, after the managers that the start makes before it
    /// (they stay registered after the test); disposed, it goes with the editors it registered.
    /// </summary>
    sealed class MainWindowForTest : IDisposable
    {
        private readonly System.Collections.IDictionary m_Editors = (System.Collections.IDictionary)typeof(HyFormEditorManager).GetField("m_DicEditors", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(HyFormEditorManager.GetInstance());
        private readonly object[] m_arrBefore;
        internal readonly RalraBexMainWindow Main;

        internal MainWindowForTest()
        {
            Ralrabex.ThirdParty.Communication.HyPrintControlManager.GetInstance();
            Ralrabex.ThirdParty.Communication.HyWiFiConnectionManager.GetInstance();
            m_arrBefore = m_Editors.Keys.Cast<object>().ToArray();
            Main = new RalraBexMainWindow();
        }

        public void Dispose()
        {
            Main.Dispose();
            foreach (object oName in m_Editors.Keys.Cast<object>().Except(m_arrBefore).ToList())
                m_Editors.Remove(oName);
        }
    }

    /// <summary>
    /// An editor registered beside the program's forms: it records the commands handed to it.
    /// </summary>
    class RecordingEditor : IHyFormEditor
    {
        public readonly List<Tuple<HyCommandType, object[]>> Received = new List<Tuple<HyCommandType, object[]>>();
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs) { lock (Received) Received.Add(Tuple.Create(eCommand, arrArgs)); }
        public object[][] All(HyCommandType eCommand)
        {
            lock (Received) return Received.Where(r => r.Item1 == eCommand).Select(r => r.Item2).ToArray();
        }
        public object[] Last(HyCommandType eCommand)
        {
            return All(eCommand).LastOrDefault();
        }
        public void UpdateLanguage(HyLanguageType eLanguage) { }
        public void RefreshStatus() { }
        public void RegisterEditor() { }
        public void UnRegisterEditor() { }
        public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme) { }
        public void UpdateLayout(float fScaleFactor, int CurrentDPI) { }
    }
}
