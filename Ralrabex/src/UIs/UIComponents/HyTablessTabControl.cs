using System;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
	public class HyTablessTabControl : TabControl
	{
		protected override void WndProc(ref Message m)
		{
			// Only at run time, so the designer still shows the tabs.
			if (m.Msg == 0x1328 && !DesignMode)
			{
				// Hide tabs by trapping the TCM_ADJUSTRECT message
				m.Result = (IntPtr)1;
			}
			else
			{
				base.WndProc(ref m);
			}
		}
	}
}
