/*
 * Delegate types for option-menu controls: radio selection, track and scroll changes with old and
 * new values, device clicks, moves to a detail setting or category, and print option and device
 * family changes.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;
using Ralrabex.UIs.UIComponents;

namespace Ralrabex.UIs.UIComponents
{
    public delegate void RadioSelectChanged(object sender, MouseEventArgs e);
    public delegate void TrackValueChanged( object sender, int nPrevValue, int nCurrentValue );
    public delegate void ScrollValueChanged(object sender, int nPrevValue, int nCurrentValue);
    public delegate void OnDeviceClicked(object sender); 
    public delegate void OnMoveDetailSetting(string category_key, string item_key, string item_text = "");
    public delegate void OnMoveDetailCategory(string category_key);
    public delegate void OnBasePrintOptionChanged();
    public delegate void OnDeviceFamilyChanged(object sender, int index, ThirdParty.Util.HyDeviceName device);
}
