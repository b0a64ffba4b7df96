using System.Windows.Forms;
using Ralrabex.Engine3D.Model3D;
using Velvovik.WinFormsUI.Controls;
using Velvovik.WinFormsUI.WinForms.Controls;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Sends the print model picked from the list.
    /// </summary>
    public delegate void EventListIndexChanged(Hy3DPrintModel oPrintModel);
}
