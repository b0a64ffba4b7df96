/*
 * Delegate raised, without arguments, when the user profile changes.
 */
using System.Windows.Forms;
using Ralrabex.UIs.UIComponents;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;
using Newtonsoft.Json;
using Ralrabex.UICore.PrintOption;

namespace Ralrabex.UIs
{
    public delegate void Event_UserProfile_ProfileChanged();
}
