/*
 * Panel with double buffering switched on and the styles updated at construction.
 */
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents.HyImageViewer
{
    public class HyPanelDoubleBuffered : Panel
    {
        #region Construction
        public HyPanelDoubleBuffered()
        {
            DoubleBuffered = true;
            UpdateStyles();
        }
        #endregion
    }
}
