using System;
using System.IO;
using System.Runtime.CompilerServices;
using Ralrabex.UICore;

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
    }
}
