using Ralrabex.UIs.UIComponents;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore.PrintOption;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using System.Windows.Forms;

namespace Ralrabex.UIs
{
}
