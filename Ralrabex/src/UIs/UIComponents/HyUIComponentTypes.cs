/*
 * Shared enums, a model-summary struct and delegate types for the UI components. The enums cover
 * value and control kinds for setting rows, list view and header modes, key classes, sizing,
 * sorting and themes. The delegates serve buttons, setting-node edits, model-tree changes and
 * time-scale steps.
 */
using System;
using System.Windows.Forms;
using Ralrabex.UICore.JsonDefinition;

namespace Ralrabex.UIs.UIComponents
{
    public enum ChangedProperty
    {
        Type = 0, NumericValue, CheckedChanged
    }

    public enum CustomHeaderType
    {
        Default = 0, Sortable
    }

    /// <summary>
    /// Marked Serializable so its values can be stored with serialized objects; renumbering members
    /// would change what stored numbers mean.
    /// </summary>
    [Serializable]
    public enum DataTypeEnum
    {
        Integer = 0, Single, String, Unknown
    }

    public enum DetailControlType
    {
        CONTROL_TYPE_INTEGER_TEXTBOX = 0,
        CONTROL_TYPE_SINGLE_TEXTBOX,
        CONTROL_TYPE_CHECKBOX,
        CONTROL_TYPE_COMBOBOX,
        CONTROL_TYPE_EXTRUDER,
        CONTROL_TYPE_OPTIONAL_EXTRUDER,
        CONTROL_TYPE_INTEGER_ARRAY_TEXTBOX,
        CONTROL_TYPE_UNKNOWN
    }

    public enum KeyType
    {
        SpecialKeys = 0, Escape, Numeric, Character, ConfirmKey, ArrowKey, DeleteKey, Others
    }

    public enum ListViewItemType
    {
        LISTVIEW_ITEM_TYPE_HEADER = 0, LISTVIEW_ITEM_TYPE_CONTENT
    }

    public enum ListViewType
    {
        Large_Thumbnail = 0, Normal, Detail
    }

    public enum SizeMode
    {
        Absolute = 0, Percent
    }

    /// <summary>
    /// Descending is 0, so an unset field defaults to descending order.
    /// </summary>
    public enum SortingOrder
    {
        Descending = 0, Ascending
    }

    public enum ThemeType
    {
        Default = 0, Dark, White
    }

    /// <summary>
    /// Every field is a string, including time, cost and temperature, so any arithmetic needs
    /// parsing first.
    /// </summary>
    public struct HyModelProperty
    {
        public string m_ModelName;
        public string m_Temperature;
        public string m_Quaility;
        public string m_SupportType;
        public string m_RaftType;
        public string m_PrintTime;
        public string m_FilamentCost;
    }

    /// <summary>
    /// Clear returns a bool, while Load and Save return a string to the raiser; with several
    /// handlers attached, only the last one's result arrives.
    /// </summary>
    public delegate bool ClearButtonClicked();
    public delegate string LoadButtonClicked();
    public delegate string SaveButtonClicked();

    public delegate void Event_ControlItem_AttributeChanged(HySettingNode oSettingNode);
    public delegate void Event_ControlItem_ResetClicked(HySettingNode oSettingNode);
    public delegate void Event_ControlItem_ValueChanged(HySettingNode oSettingNode);
    public delegate void Event_ControlItem_ValueTextChanged(HySettingNode oSettingNode);

    public delegate void ModelListLockChanged(HyTreeNode oNode);
    public delegate void ModelListPrintableChanged(HyTreeNode oNode);
    public delegate void ModelListSelectChanged(TreeNodeCollection oNode);
    public delegate void ModelListVisibleChanged(HyTreeNode oNode);

    /// <summary>
    /// Passes the previous and the new time step so handlers can compare them.
    /// </summary>
    public delegate void TimeScaleChanged(int prevTimeStep, int currentTimeStep);
}
