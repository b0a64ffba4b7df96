/*
 * Delegate types for print-setting events: attribute changes, list type changes, and selection of
 * a category, extruder, group or item.
 */
using System.Windows.Forms;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using Newtonsoft.Json;
using Ralrabex.UICore.PrintOption;
using Ralrabex.UICore.JsonDefinition;

namespace Ralrabex.UIs
{
    /// <summary>
    /// A delegate with the same name and signature exists in Ralrabex.UIs.UIComponents as a
    /// distinct type; qualify it where both namespaces are imported.
    /// </summary>
    public delegate void Event_ControlItem_AttributeChanged(HySettingNode oSettingNode);
    public delegate void Event_DetailViewer_ListTypeChanged();
    public delegate void Event_SelectionChanged(HySettingCategory oRootNode);
    public delegate void Event_SelectionExtruderChanged(string extruder_nr);
    public delegate void Event_SelectionGroupChanged(string strGroupName);
    public delegate void Event_SelectionItemChanged(HyDetailListViewItem oItem, HySettingNode oSettingNode);
}
