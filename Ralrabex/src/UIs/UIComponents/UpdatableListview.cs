/*
 * Delegate raised with the print model for a changed list index.
 */
using System.Windows.Forms;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.UIs.UIComponents
{
    public delegate void EventListIndexChanged(Hy3DPrintModel oPrintModel);
}
