/*
 * Contract an editor form implements to receive command status, language, theme and DPI-scale
 * updates, and to register or unregister itself.
 */
using System;

namespace Ralrabex.UICore
{
    public interface IHyFormEditor
    {
        void UpdateStatus(Object sender, HyCommandType eCommand, Object[] arrArgs);
        void UpdateLanguage(HyLanguageType eLanguage);
        void RefreshStatus();

        void RegisterEditor();
        void UnRegisterEditor();

        void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme);

        void UpdateLayout(float fScaleFactor, int CurrentDPI);
    }
}
