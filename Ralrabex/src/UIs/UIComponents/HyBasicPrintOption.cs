/*
 * Shows a printer settings panel as groups of preset buttons, lists and checkboxes, and writes
 * user picks back to the shared JSON setting store. UpdatePrintOption reads each setting for
 * SelectedExtruderNr, marks the matching preset, and falls back to the "expert" button when no
 * preset matches. Each input handler writes one setting through UpdateJsonSetting and then calls
 * NotifyBasePrintOptionChanged. That call re-reads every setting and only then raises
 * onBasePrintOptionChanged. Buttons without a preset, and each group's more button, raise
 * onMoveDetailSetting or onMoveDetailCategory instead of writing anything. Handlers are detached
 * while controls are refilled and attached again afterwards, so a refresh does not write its own
 * values back.
 */
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    public partial class HyBasicPrintOption : UserControl, IHyUserControl
    {
        /// <summary>
        /// Raised by NotifyBasePrintOptionChanged after the controls have been refreshed, so a
        /// listener sees the new state. When it is null the write still happens, but no one is
        /// told.
        /// </summary>
        public OnBasePrintOptionChanged onBasePrintOptionChanged { get; set; }
        /// <summary>
        /// Receives the category, the setting key and that setting's label when a button with no
        /// preset Tag is picked, such as the third "expert" button in a group.
        /// </summary>
        public OnMoveDetailSetting onMoveDetailSetting { get; set; }
        /// <summary>
        /// Receives a group box's Tag string, for example "Speed" or "Support", when that group's
        /// more button is clicked.
        /// </summary>
        public OnMoveDetailCategory onMoveDetailCategory { get; set; }

        /// <summary>
        /// Extruder index kept as a string. Nearly every read and write in this control is keyed to
        /// it. The dual-extruder buttons and the adhesion handler read with a fixed "0" instead.
        /// </summary>
        private string m_SelectedExtruderNr = "0";
        /// <summary>
        /// Setting this value does not refresh the controls. After changing it, a caller must call
        /// UpdatePrintOption to show that extruder's values.
        /// </summary>
        public string SelectedExtruderNr
        {
            get { return m_SelectedExtruderNr; }
            set { m_SelectedExtruderNr = value; }
        }
        public HyBasicPrintOption()
        {
            // Must run first, because the following calls read and assign the designer-created
            // controls.
            InitializeComponent();
            
            // Refreshes once unconditionally, which also attaches every handler through
            // UpdatePrintOption(true).
            InitializePrintOption();

            // Outside the designer host, the controls are refreshed a second time. Because each
            // refresh detaches before it re-attaches, every handler stays attached once.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                UpdatePrintOption(true);
            }
            
        }
        #region Event Handler  ***********************************************************

        private void InitializePrintOption()
        {
            // Detaches and re-attaches handlers around the refresh. It also serves as the first
            // attach when nothing is subscribed yet, because removing a handler that was never
            // added is harmless.
            UpdatePrintOption(true);
        }

        /// <summary>
        /// 인쇄 옵션 정보를 갱신 합니다.
        /// </summary>
        public void UpdatePrintOption(bool isUnRegisterEvent = false)
        {
            // CheckBox.Checked, ComboBox.Text and the toggle buttons' Selected are all set below.
            // Detaching first keeps those assignments from running the handlers, which would
            // otherwise write the values back and refresh again.
            if (isUnRegisterEvent)
            {
                UnregisterComponentEvent();
            }

            UpdatePrintOption_Dual();
            UpdatePrintOption_Speed();
            UpdatePrintOption_Quality();
            UpdatePrintOption_SeamType();
            UpdatePrintOption_Infill();
            UpdatePrintOption_Adhesion();
            UpdatePrintOption_Support();

            // Attaches again only when this call detached. A call with false from outside leaves
            // the subscriptions as they were.
            if (isUnRegisterEvent)
            {
                RegisterComponentEvent();
            }
        }
        /// <summary>
        /// Shows the T1/T2 extruder pickers for adhesion and support, and highlights the extruder
        /// each one currently uses. On a single-extruder machine all four buttons are simply
        /// hidden.
        /// </summary>
        private void UpdatePrintOption_Dual()
        {
            // Returning here skips both settings lookups, so a single-extruder machine never reads
            // adhesion_extruder_nr or support_extruder_nr.
            if (!HyJsonSettingManager.GetInstance().IS_DUAL_EXTRUDER)
            { 
                btnBuildPlateExt1.Visible = btnBuildPlateExt2.Visible = false; //기존설비.. 숨김
                btnSupportExt1.Visible = btnSupportExt2.Visible = false;
                return;
            }

            // Both values are looked up under extruder "0", not SelectedExtruderNr. A null
            // extruder value below means the setting does not exist for this machine.
            object adhesion_type_value = HyJsonSettingManager.GetInstance().FindSettingValue("adhesion_type", "0");
            object adhesion_extruder_value = HyJsonSettingManager.GetInstance().FindSettingValue("adhesion_extruder_nr", "0");

            //바닥보조물
            if (adhesion_extruder_value == null)
            { 
                //바닥보조물을 생성하지 않는  모델....
                btnBuildPlateExt1.Visible = btnBuildPlateExt2.Visible = false; //혼합설비.. 숨김
            }
            else
            {
                btnBuildPlateExt1.Visible = btnBuildPlateExt2.Visible = true;
                btnBuildPlateExt1.ForeColor =  btnBuildPlateExt2.ForeColor = Color.White;
                // With adhesion type "none", neither button is highlighted, even though an
                // adhesion extruder number is still stored.
                if (adhesion_type_value.Equals("none"))
                {
                    btnBuildPlateExt1.Image = Properties.Resources.t1_normal;
                    btnBuildPlateExt2.Image = Properties.Resources.t2_normal;
                }
                else
                {
                    // A value equal to the string "0" highlights T1. Any other value highlights
                    // T2.
                    if (adhesion_extruder_value.Equals("0"))
                    {
                        btnBuildPlateExt1.Image = Properties.Resources.t1_select;
                        btnBuildPlateExt2.Image = Properties.Resources.t2_normal;
                    }
                    else
                    {
                        btnBuildPlateExt1.Image = Properties.Resources.t1_normal;
                        btnBuildPlateExt2.Image = Properties.Resources.t2_select;
                    }
                }
            }

            //지지대
            object support_extruder = HyJsonSettingManager.GetInstance().FindSettingValue("support_extruder_nr", "0");
            // A null result means there is no support extruder setting, so both support extruder
            // buttons are hidden.
            if (support_extruder == null)
            {
                //지지대를 생성하지 않는  모델....
                btnSupportExt1.Visible = btnSupportExt2.Visible = false; //혼합설비.. 숨김
            }
            else
            {
                // Unlike the extruder number, support_enable is read for SelectedExtruderNr. When
                // support is off, both buttons are disabled and shown in their normal images.
                bool supportEnable = Convert.ToBoolean(HyJsonSettingManager.GetInstance().FindSettingValue("support_enable", SelectedExtruderNr));
                btnSupportExt1.Visible = btnSupportExt2.Visible = true;
                btnSupportExt1.Enabled = btnSupportExt2.Enabled = supportEnable;
                if (supportEnable)
                {
                    btnSupportExt1.ForeColor = btnSupportExt2.ForeColor = Color.White;
                    if (support_extruder.Equals("0"))
                    {
                        btnSupportExt1.Image = Properties.Resources.t1_select;
                        btnSupportExt2.Image = Properties.Resources.t2_normal;
                    }
                    else
                    {
                        btnSupportExt1.Image = Properties.Resources.t1_normal;
                        btnSupportExt2.Image = Properties.Resources.t2_select;
                    }
                }
                else
                {
                    btnSupportExt1.Image = Properties.Resources.t1_normal;
                    btnSupportExt2.Image = Properties.Resources.t2_normal;
                }
                
            }
        }
        /// <summary>
        /// Maps the layer_height menu onto two preset buttons plus an expert button. The group's
        /// Tag "Resolution" is the category later passed to the detail callbacks.
        /// </summary>
        private void UpdatePrintOption_Quality()
        {
            groupboxQuality.Tag = "Resolution";
            groupboxQuality.Title = HyLanguageManager.GetInstance().GetText("lblBasicSettingQuality");

            // The current value and each menu value are compared as exact floats. A value typed
            // elsewhere that differs slightly from every menu entry therefore selects no preset.
            float currentValue = Convert.ToSingle(HyJsonSettingManager.GetInstance().FindSettingValue("layer_height", SelectedExtruderNr));
            List<HyDefSettingMenuItems> menuItems = HyJsonSettingManager.GetInstance().getSettingMenuItems("layer_height");

            // The first menu item fills the High button and every later item fills radioQuality2.
            // With three items, for example, the third one overwrites the second.
            int i = 0;
            foreach (var menuItemCur in menuItems)
            {
                float menuItemValue = Convert.ToSingle(menuItemCur.Value);
                if (i == 0)
                {
                    radioQuality1.Label = HyLanguageManager.GetInstance().GetText("basic_option_quality_high");
                    radioQuality1.Tag = menuItemCur;
                    radioQuality1.ImageList = imgListQualityHigh;
                    radioQuality1.Selected = (currentValue == Convert.ToSingle(menuItemCur.Value));
                }
                else
                {
                    radioQuality2.Label = HyLanguageManager.GetInstance().GetText("basic_option_quality_normal");
                    radioQuality2.Tag = menuItemCur;
                    radioQuality2.ImageList = imgListQualityLow;
                    radioQuality2.Selected = (currentValue == Convert.ToSingle(menuItemCur.Value));
                }

                i++;
            }

            // The expert button is selected only when neither preset matched. For example, with
            // presets 0.1 and 0.2 and a current value of 0.15, it is selected.
            radioQuality3.Selected = !radioQuality1.Selected && !radioQuality2.Selected;
            radioQuality3.Label = HyLanguageManager.GetInstance().GetText("tabExpert");
        }

        /// <summary>
        /// Maps speed_print onto two presets plus an expert button. The group title uses the
        /// language key shown, not a quality or speed key.
        /// </summary>
        private void UpdatePrintOption_Speed()
        {
            groupboxSpeed.Tag = "Speed";
            groupboxSpeed.Title = HyLanguageManager.GetInstance().GetText("HyFrmPrintSetting_Dlp_SliceOption_lblLiftSpeed");

            // If the stored value is a fractional number, Convert.ToInt16 rounds it to the nearest
            // whole number. The comparison with each menu value is made on that rounded number.
            int currentValue = Convert.ToInt16(HyJsonSettingManager.GetInstance().FindSettingValue("speed_print", SelectedExtruderNr));
            List<HyDefSettingMenuItems> menuItems = HyJsonSettingManager.GetInstance().getSettingMenuItems("speed_print");

            // Buttons are filled only when the menu has exactly two entries. Otherwise all three
            // buttons keep their previous Selected state, and only the expert label is set.
            if (menuItems != null && menuItems.Count == 2)
            {
                radioSpeed1.Selected = (currentValue == Convert.ToInt16(menuItems[0].Value));
                radioSpeed1.Label = HyLanguageManager.GetInstance().GetText("basic_option_speed_normal");
                radioSpeed1.Tag = menuItems[0];

                radioSpeed2.Selected = (currentValue == Convert.ToInt16(menuItems[1].Value));
                radioSpeed2.Label = HyLanguageManager.GetInstance().GetText("basic_option_speed_fast");
                radioSpeed2.Tag = menuItems[1];

                radioSpeed3.Selected = !radioSpeed1.Selected && !radioSpeed2.Selected;
            }
            radioSpeed3.Label = HyLanguageManager.GetInstance().GetText("tabExpert");
        }
        /// <summary>
        /// Maps the z_seam_type option keys "back" and "shortest" onto the first two buttons. Any
        /// other key is ignored. The group's Tag "Shell" is its detail category.
        /// </summary>
        private void UpdatePrintOption_SeamType()
        {
            groupboxSeamType.Tag = "Shell";
            groupboxSeamType.Title = HyLanguageManager.GetInstance().GetText("lblBasicSettingSeamType");

            string currentValue = Convert.ToString(HyJsonSettingManager.GetInstance().FindSettingValue("z_seam_type", SelectedExtruderNr));
            Dictionary<string, object> mOptions = HyJsonSettingManager.GetInstance().getSettingOptions("z_seam_type");
            if (mOptions != null)
            {
                // List index 0 is radioSeamType1 and index 1 is radioSeamType2. This lets the key
                // checks below address the buttons by slot.
                List<HyBasicOptionToggleButton> radios = new List<HyBasicOptionToggleButton>();
                radios.Add(radioSeamType1);
                radios.Add(radioSeamType2);
                for (int i = 0; i < mOptions.Count; i++)
                {
                    // Dictionary order does not decide the slot. "shortest" always goes to slot 1
                    // and "back" to slot 0.
                    if (mOptions.ElementAt(i).Key.Equals("shortest"))
                    {
                        // The key string itself is stored as the Tag. radioSeam_CheckedChanged
                        // writes that Tag directly as the new setting value.
                        radios[1].Tag = mOptions.ElementAt(i).Key;
                        radios[1].Label = HyLanguageManager.GetInstance().GetText("base_option_shell_user_shortest");
                        // This is a substring test, so any current value that contains "shortest"
                        // selects this button.
                        radios[1].Selected = currentValue.Contains(mOptions.ElementAt(i).Key);
                    }
                    else if (mOptions.ElementAt(i).Key.Equals("back"))
                    {
                        radios[0].Tag = mOptions.ElementAt(i).Key;
                        radios[0].Label = HyLanguageManager.GetInstance().GetText("base_option_shell_user_specified");
                        radios[0].Selected = currentValue.Contains(mOptions.ElementAt(i).Key);
                    }
                }
                // radioSeamType3 never receives a Tag here. Picking it therefore opens the detail
                // setting instead of writing a value.
                radioSeamType3.Selected = (!radios[0].Selected && !radios[1].Selected);
                radioSeamType3.Label = HyLanguageManager.GetInstance().GetText("tabExpert");
            }
        }

        /// <summary>
        /// Maps infill_sparse_density onto two presets plus an expert button. The group's Tag
        /// "Infill" is its detail category.
        /// </summary>
        private void UpdatePrintOption_Infill()
        {
            groupboxInfill.Tag = "Infill";
            groupboxInfill.Title = HyLanguageManager.GetInstance().GetText("lblBasicSettingInfill");

            int currentValue = Convert.ToInt16(HyJsonSettingManager.GetInstance().FindSettingValue("infill_sparse_density", SelectedExtruderNr));
            List<HyDefSettingMenuItems> menuItems = HyJsonSettingManager.GetInstance().getSettingMenuItems("infill_sparse_density");

            // When the menu does not have exactly two entries, none of the three buttons is
            // updated, not even the expert label.
            if (menuItems != null && menuItems.Count == 2)
            {
                radioInfill1.Selected = (currentValue == Convert.ToInt16(menuItems[0].Value));
                radioInfill1.Label = HyLanguageManager.GetInstance().GetText("basic_option_infill_medium");
                radioInfill1.Tag = menuItems[0];

                radioInfill2.Selected = (currentValue == Convert.ToInt16(menuItems[1].Value));
                radioInfill2.Label = HyLanguageManager.GetInstance().GetText("basic_option_infill_high");
                radioInfill2.Tag = menuItems[1];

                radioInfill3.Selected = !radioInfill1.Selected && !radioInfill2.Selected;
                radioInfill3.Label = HyLanguageManager.GetInstance().GetText("tabExpert");
            }
        }

        /// <summary>
        /// Fills the adhesion type list. It then reuses the first two buttons either for raft
        /// air-gap presets or for brim line-count presets, depending on the current type.
        /// </summary>
        private void UpdatePrintOption_Adhesion()
        {
            groupboxAdhesion.Tag = "platform_adhesion";
            groupboxAdhesion.Title = HyLanguageManager.GetInstance().GetText("lblBasicSettingAdhesion");

            // The label is auto-sized, so its new text must be set before its Right edge is used
            // to place the list.
            hyLabel1.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SupportType");
            // the list stays right of its label, however wide the label's font draws it
            cbboxAdhesion.Left = Math.Max(cbboxAdhesion.Left, hyLabel1.Right + 6);
            
            string currentValue = Convert.ToString(HyJsonSettingManager.GetInstance().FindSettingValue("adhesion_type", SelectedExtruderNr));
            Dictionary<string, object> mOptions = HyJsonSettingManager.GetInstance().getSettingOptions("adhesion_type");

            // The option dictionary is kept on the list. cbboxAdhesion_SelectedIndexChanged maps a
            // picked index back to its key through the same enumeration order used to fill the
            // list here.
            cbboxAdhesion.Tag = mOptions;
            // Clearing and refilling runs on every refresh. This is safe only because the
            // index-changed handler is detached while it happens.
            cbboxAdhesion.Items.Clear();
            foreach (var item in mOptions)
            {
                cbboxAdhesion.Items.Add(item.Value);
                // The stored setting holds the option key, while the list shows option values. The
                // key is matched here, and the displayed text is then set to its value.
                if (item.Key == currentValue)
                {
                    cbboxAdhesion.Text = Convert.ToString(item.Value);
                }
            }
            // For a raft, the two buttons show raft_airgap presets in the raft images.
            if (currentValue == "raft")
            {
                float currentRaftValue = Convert.ToSingle(HyJsonSettingManager.GetInstance().FindSettingValue("raft_airgap", SelectedExtruderNr));
                List<HyDefSettingMenuItems> menuItems = HyJsonSettingManager.GetInstance().getSettingMenuItems("raft_airgap");
                if (menuItems != null && menuItems.Count == 2)
                {
                    radioAdhesionItem1.Label = HyLanguageManager.GetInstance().GetText("base_option_adhesion_raft_high");
                    radioAdhesionItem1.Tag = menuItems[0];
                    radioAdhesionItem1.ImageList = imgListAdhesionRaftHigh;
                    if (Convert.ToSingle(menuItems[0].Value) == currentRaftValue)
                    {
                        radioAdhesionItem1.Selected = true;
                    }
                    else
                        radioAdhesionItem1.Selected = false;

                    radioAdhesionItem2.Label = HyLanguageManager.GetInstance().GetText("base_option_adhesion_raft_low");
                    radioAdhesionItem2.Tag = menuItems[1];
                    radioAdhesionItem2.ImageList = imgListAdhesionRaftLow;
                    if (Convert.ToSingle(menuItems[1].Value) == currentRaftValue)
                    {
                        radioAdhesionItem2.Selected = true;
                    }
                    else
                        radioAdhesionItem2.Selected = false;
                }

                // Item4 is hidden here. Item3 takes the expert role, next to the two preset
                // buttons.
                radioAdhesionItem1.Visible = true;
                radioAdhesionItem2.Visible = true;
                radioAdhesionItem3.Visible = true;
                // In the designer, item4 sits at the same spot as item2. It can only be shown
                // while item2 is hidden, as in the skirt and none case.
                radioAdhesionItem4.Visible = false;

                // Item3 is selected only when neither raft preset equals the current air gap.
                radioAdhesionItem3.Selected = !radioAdhesionItem1.Selected && !radioAdhesionItem2.Selected;

            }
            else if (currentValue == "brim")
            {
                // For a brim, the same two buttons are re-labelled and re-tagged with
                // brim_line_count presets, and the brim images are used.
                int currentBrimValue = Convert.ToInt16(HyJsonSettingManager.GetInstance().FindSettingValue("brim_line_count", SelectedExtruderNr));
                List<HyDefSettingMenuItems> menuItems = HyJsonSettingManager.GetInstance().getSettingMenuItems("brim_line_count");

                if (menuItems != null && menuItems.Count == 2)
                {
                    radioAdhesionItem1.Label = HyLanguageManager.GetInstance().GetText("base_option_adhesion_brim_wide");
                    radioAdhesionItem1.Tag = menuItems[0];
                    radioAdhesionItem1.ImageList = imgListAdhesionBrimWide;
                    if (Convert.ToInt16(menuItems[0].Value) == currentBrimValue)
                    {
                        radioAdhesionItem1.Selected = true;
                    }
                    else
                        radioAdhesionItem1.Selected = false;

                    radioAdhesionItem2.Label = HyLanguageManager.GetInstance().GetText("base_option_adhesion_brim_narrowly");
                    radioAdhesionItem2.Tag = menuItems[1];
                    radioAdhesionItem2.ImageList = imgListAdhesionBrimNarrowly;
                    if (Convert.ToInt16(menuItems[1].Value) == currentBrimValue)
                    {
                        radioAdhesionItem2.Selected = true;
                    }
                    else
                        radioAdhesionItem2.Selected = false;
                }

                radioAdhesionItem1.Visible = true;
                radioAdhesionItem2.Visible = true;
                radioAdhesionItem3.Visible = true;
                radioAdhesionItem4.Visible = false;

                radioAdhesionItem3.Selected = !radioAdhesionItem1.Selected && !radioAdhesionItem2.Selected;
            }
            else if (currentValue == "skirt" || currentValue == "none")
            {
                // For skirt or none, there are no presets to show. Only item4 remains visible, and
                // it is always marked selected. Any other type leaves visibility as the previous
                // refresh set it.
                radioAdhesionItem1.Visible = false;
                radioAdhesionItem2.Visible = false;
                radioAdhesionItem3.Visible = false;
                radioAdhesionItem4.Visible = true;
                radioAdhesionItem4.Selected = true;
            }
            // Both expert labels are set for every type, whichever of the two is visible.
            radioAdhesionItem3.Label = HyLanguageManager.GetInstance().GetText("tabExpert");
            radioAdhesionItem4.Label = HyLanguageManager.GetInstance().GetText("tabExpert");
        }

        /// <summary>
        /// Fills the support group: the on/off checkbox, the angle list with its picture, the
        /// offset presets and the interface checkbox. The group is enabled or disabled last.
        /// </summary>
        private void UpdatePrintOption_Support()
        {
            groupboxSupport.Tag = "Support";
            groupboxSupport.Title = HyLanguageManager.GetInstance().GetText("lblBasicSettingSupport");
            chbSupportInterface.Text = HyLanguageManager.GetInstance().GetText("lblBasicSettingSupportInterface");

            // This one value drives three things: the checkbox, the enabled or disabled angle
            // picture, and the group's enable state at the end.
            bool supportEnableValue = Convert.ToBoolean(HyJsonSettingManager.GetInstance().FindSettingValue("support_enable", SelectedExtruderNr));
            chbSupportOnOff.Checked = supportEnableValue;

            hyLabel3.Text = HyLanguageManager.GetInstance().GetText("lblBasicSettingSupportAngle");
            // The angle list is kept at least 6 pixels right of its label. For example, if a
            // translated label ends at x 90, the list moves to 96. A shorter label leaves it at
            // its designer position, x 83.
            cbboxSupportAngle.Left = Math.Max(cbboxSupportAngle.Left, hyLabel3.Right + 6);
            hyLabel2.Text = HyLanguageManager.GetInstance().GetText("lblBasicSettingSupportExpansion");

            // Angles are handled as whole numbers, both when read here and when written back by
            // cbboxSupportAngle_SelectedIndexChanged.
            int supportAngleValue = Convert.ToUInt16(HyJsonSettingManager.GetInstance().FindSettingValue("support_angle", SelectedExtruderNr));
            cbboxSupportAngle.Items.Clear();
            // The picture is chosen by the matching item's position in the menu, not by its angle
            // value. The menu order must line up with the order of the two image lists.
            int imgIndex = 0;
            foreach (var item in HyJsonSettingManager.GetInstance().getSettingMenuItems("support_angle"))
            {
                int itemValue = Convert.ToUInt16(item.Value);
                cbboxSupportAngle.Items.Add(itemValue);
                if (itemValue == supportAngleValue)
                {
                    cbboxSupportAngle.Text = Convert.ToString(itemValue);
                    // The matching position picks from the normal image list when support is on
                    // and from the greyed list when it is off. If no item matches, the picture is
                    // left unchanged.
                    picboxSupportAngle.Image = (supportEnableValue) ? imgListSupportAngle.Images[imgIndex] : imgListSupportAngleDisable.Images[imgIndex];
                }
                imgIndex++;
            }
            
            float offsetValue = Convert.ToSingle(HyJsonSettingManager.GetInstance().FindSettingValue("support_offset", SelectedExtruderNr));
            List<HyDefSettingMenuItems> menuItems = HyJsonSettingManager.GetInstance().getSettingMenuItems("support_offset");
            // The offset presets are filled only when the menu has exactly two entries.
            if (menuItems != null && menuItems.Count == 2)
            {
                radioSupportOffset1.Label = HyLanguageManager.GetInstance().GetText("base_option_support_normal");
                radioSupportOffset1.Tag = menuItems[0];
                radioSupportOffset1.ImageList = imgListSupportReduction;
                if (offsetValue == Convert.ToSingle(menuItems[0].Value))
                {
                    radioSupportOffset1.Selected = true;
                }
                else
                    radioSupportOffset1.Selected = false;

                radioSupportOffset2.Label = HyLanguageManager.GetInstance().GetText("base_option_support_expansior");
                radioSupportOffset2.Tag = menuItems[1];
                radioSupportOffset2.ImageList = imgListSupportExpansion;
                if (offsetValue == Convert.ToSingle(menuItems[1].Value))
                {
                    radioSupportOffset2.Selected = true;
                }
                else
                    radioSupportOffset2.Selected = false;
            }

            // Unlike speed and infill, this fallback runs even when the menu did not have two
            // entries. In that case it uses whatever Selected state the first two buttons still
            // hold.
            radioSupportOffset3.Selected = !radioSupportOffset1.Selected && !radioSupportOffset2.Selected;
            radioSupportOffset3.Label = HyLanguageManager.GetInstance().GetText("tabExpert");
            
            bool supportIfEnableValue = Convert.ToBoolean(HyJsonSettingManager.GetInstance().FindSettingValue("support_interface_enable", SelectedExtruderNr));
            chbSupportInterface.Checked = supportIfEnableValue;

            // This is called after every child has been set, so the enable state is applied to the
            // group as finally filled.
            groupboxSupport.setEnable(supportEnableValue);

        }


        /// <summary>
        /// This is the single write path for all handlers. A null or empty name writes nothing.
        /// </summary>
        private void UpdateJsonSetting(string settingName, object settingValue)
        {
            if (string.IsNullOrEmpty(settingName))
            {
                return;
            }

            // A setting that does not exist for the selected extruder is skipped without any
            // error. The caller still notifies and refreshes afterwards.
            if (HyJsonSettingManager.GetInstance().FindSetting(settingName, SelectedExtruderNr) != null)
            {
                HyJsonSettingManager.GetInstance().UpdateBasicOptionSettingUserValue(SelectedExtruderNr, settingName, settingValue);
            }
        }

        /// <summary>
        /// Every += here has a matching -= in UnregisterComponentEvent. Calling this twice without
        /// unregistering in between would attach each handler twice, so each change would be
        /// written and refreshed twice.
        /// </summary>
        public void RegisterComponentEvent()
        {
            //속도
            radioSpeed1.SelectedChanged += radioSpeed_CheckedChanged;
            radioSpeed2.SelectedChanged += radioSpeed_CheckedChanged;
            radioSpeed3.SelectedChanged += radioSpeed_CheckedChanged;
            //품질
            radioQuality1.SelectedChanged += radioQuality_CheckedChanged;
            radioQuality2.SelectedChanged += radioQuality_CheckedChanged;
            radioQuality3.SelectedChanged += radioQuality_CheckedChanged;
            //시작점
            radioSeamType1.SelectedChanged += radioSeam_CheckedChanged;
            radioSeamType2.SelectedChanged += radioSeam_CheckedChanged;
            radioSeamType3.SelectedChanged += radioSeam_CheckedChanged;
            //채우기
            radioInfill1.SelectedChanged += radioInfill_CheckedChanged;
            radioInfill2.SelectedChanged += radioInfill_CheckedChanged;
            radioInfill3.SelectedChanged += radioInfill_CheckedChanged;
            //바닥보조물
            cbboxAdhesion.SelectedIndexChanged += cbboxAdhesion_SelectedIndexChanged;
            radioAdhesionItem1.SelectedChanged += radioAdhesionItem_CheckedChanged;
            radioAdhesionItem2.SelectedChanged += radioAdhesionItem_CheckedChanged;
            radioAdhesionItem3.SelectedChanged += radioAdhesionItem_CheckedChanged;
            radioAdhesionItem4.SelectedChanged += radioAdhesionItem_CheckedChanged;
            //지지대
            chbSupportOnOff.CheckedChanged += chkboxSupportEnable_CheckedChanged;
            cbboxSupportAngle.SelectedIndexChanged += cbboxSupportAngle_SelectedIndexChanged;
            radioSupportOffset1.SelectedChanged += radioSupportOffset_CheckedChanged;
            radioSupportOffset2.SelectedChanged += radioSupportOffset_CheckedChanged;
            radioSupportOffset3.SelectedChanged += radioSupportOffset_CheckedChanged;
            chbSupportInterface.CheckedChanged += chkboxSupportInterface_CheckedChanged;
            //MoreBtn
            groupboxSpeed.ClickMoreBtn += groupbox_MoreBtnClick;
            groupboxQuality.ClickMoreBtn += groupbox_MoreBtnClick;
            groupboxInfill.ClickMoreBtn += groupbox_MoreBtnClick;
            groupboxSeamType.ClickMoreBtn += groupbox_MoreBtnClick;
            groupboxAdhesion.ClickMoreBtn += groupbox_MoreBtnClick;
            groupboxSupport.ClickMoreBtn += groupbox_MoreBtnClick;
            //선택된 항목 - 다른항목 선택 해제
            groupboxSpeed.SelectedGroupBox += groupbox_SelectedGroupbox;
            groupboxQuality.SelectedGroupBox += groupbox_SelectedGroupbox;
            groupboxInfill.SelectedGroupBox += groupbox_SelectedGroupbox;
            groupboxSeamType.SelectedGroupBox += groupbox_SelectedGroupbox;
            groupboxAdhesion.SelectedGroupBox += groupbox_SelectedGroupbox;
            groupboxSupport.SelectedGroupBox += groupbox_SelectedGroupbox;
            //듀얼설비
            btnBuildPlateExt1.Click += buildPlateExt_BtnClick;
            btnBuildPlateExt2.Click += buildPlateExt_BtnClick;
            btnSupportExt1.Click += supportExt_BtnClick;
            btnSupportExt2.Click += supportExt_BtnClick;
        }
        /// <summary>
        /// This must stay an exact mirror of RegisterComponentEvent. A handler missing here would
        /// fire during UpdatePrintOption and write the value being shown back to the store.
        /// </summary>
        public void UnregisterComponentEvent()
        {
            //속도
            radioSpeed1.SelectedChanged -= radioSpeed_CheckedChanged;
            radioSpeed2.SelectedChanged -= radioSpeed_CheckedChanged;
            radioSpeed3.SelectedChanged -= radioSpeed_CheckedChanged;
            //품질
            radioQuality1.SelectedChanged -= radioQuality_CheckedChanged;
            radioQuality2.SelectedChanged -= radioQuality_CheckedChanged;
            radioQuality3.SelectedChanged -= radioQuality_CheckedChanged;
            //시작점
            radioSeamType1.SelectedChanged -= radioSeam_CheckedChanged;
            radioSeamType2.SelectedChanged -= radioSeam_CheckedChanged;
            radioSeamType3.SelectedChanged -= radioSeam_CheckedChanged;
            //채우기
            radioInfill1.SelectedChanged -= radioInfill_CheckedChanged;
            radioInfill2.SelectedChanged -= radioInfill_CheckedChanged;
            radioInfill3.SelectedChanged -= radioInfill_CheckedChanged;
            //바닥보조물
            cbboxAdhesion.SelectedIndexChanged -= cbboxAdhesion_SelectedIndexChanged;
            radioAdhesionItem1.SelectedChanged -= radioAdhesionItem_CheckedChanged;
            radioAdhesionItem2.SelectedChanged -= radioAdhesionItem_CheckedChanged;
            radioAdhesionItem3.SelectedChanged -= radioAdhesionItem_CheckedChanged;
            radioAdhesionItem4.SelectedChanged -= radioAdhesionItem_CheckedChanged;
            //지지대
            chbSupportOnOff.CheckedChanged -= chkboxSupportEnable_CheckedChanged;
            cbboxSupportAngle.SelectedIndexChanged -= cbboxSupportAngle_SelectedIndexChanged;
            radioSupportOffset1.SelectedChanged -= radioSupportOffset_CheckedChanged;
            radioSupportOffset2.SelectedChanged -= radioSupportOffset_CheckedChanged;
            radioSupportOffset3.SelectedChanged -= radioSupportOffset_CheckedChanged;
            chbSupportInterface.CheckedChanged -= chkboxSupportInterface_CheckedChanged;
            //MoreBtn
            groupboxSpeed.ClickMoreBtn -= groupbox_MoreBtnClick;
            groupboxQuality.ClickMoreBtn -= groupbox_MoreBtnClick;
            groupboxInfill.ClickMoreBtn -= groupbox_MoreBtnClick;
            groupboxSeamType.ClickMoreBtn -= groupbox_MoreBtnClick;
            groupboxAdhesion.ClickMoreBtn -= groupbox_MoreBtnClick;
            groupboxSupport.ClickMoreBtn -= groupbox_MoreBtnClick;
            //선택된 항목 - 다른항목 선택 해제
            groupboxSpeed.SelectedGroupBox -= groupbox_SelectedGroupbox;
            groupboxQuality.SelectedGroupBox -= groupbox_SelectedGroupbox;
            groupboxInfill.SelectedGroupBox -= groupbox_SelectedGroupbox;
            groupboxSeamType.SelectedGroupBox -= groupbox_SelectedGroupbox;
            groupboxAdhesion.SelectedGroupBox -= groupbox_SelectedGroupbox;
            groupboxSupport.SelectedGroupBox -= groupbox_SelectedGroupbox;
            //듀얼설비
            btnBuildPlateExt1.Click -= buildPlateExt_BtnClick;
            btnBuildPlateExt2.Click -= buildPlateExt_BtnClick;
            btnSupportExt1.Click -= supportExt_BtnClick;
            btnSupportExt2.Click -= supportExt_BtnClick;
        }

        //필라멘트
        void cbboxFilament_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The current material type is read for the selected extruder. A store, a material
            // load and a notify follow only when the new value differs from the current one.
            string currentValue = HyOptionManager.GetInstance().PrintSetting.GetMaterialType(SelectedExtruderNr);
            string value = currentValue;
            if (!currentValue.Equals(value))
            {
                HyOptionManager.GetInstance().PrintSetting.SetMaterialType(SelectedExtruderNr, value);
                HyOptionManager.GetInstance().LoadMaterial(SelectedExtruderNr, value);
                NotifyBasePrintOptionChanged();
            }
        }
        //품질
        void radioQuality_CheckedChanged(object sender, EventArgs e)
        {
            // A null Tag marks the expert button, which opens the layer_height detail setting
            // instead of writing. A preset button writes its menu value and refreshes.
            HyBasicOptionToggleButton rdoBtn = sender as HyBasicOptionToggleButton;
            HyDefSettingMenuItems settingMenuItem = rdoBtn.Tag as HyDefSettingMenuItems;
            if (settingMenuItem == null)
            {
                if (onMoveDetailSetting != null)
                {
                    onMoveDetailSetting("Resolution", "layer_height", HyJsonSettingManager.GetInstance().getSettingLabel("layer_height"));
                }
                return;
            }

            UpdateJsonSetting("layer_height", settingMenuItem.Value);
            NotifyBasePrintOptionChanged();
        }
        
        //속도
        void radioSpeed_CheckedChanged(object sender, EventArgs e)
        {
            // This follows the same pattern as the quality handler, for speed_print in the "Speed"
            // category.
            HyBasicOptionToggleButton rdoBtn = sender as HyBasicOptionToggleButton;
            HyDefSettingMenuItems settingMenuItem = rdoBtn.Tag as HyDefSettingMenuItems;
            if (settingMenuItem == null)
            {
                if (onMoveDetailSetting != null)
                {
                    onMoveDetailSetting("Speed", "speed_print", HyJsonSettingManager.GetInstance().getSettingLabel("speed_print"));
                }
                return;
            }

            UpdateJsonSetting("speed_print", settingMenuItem.Value);
            NotifyBasePrintOptionChanged();
        }
        
        //시작점
        void radioSeam_CheckedChanged(object sender, EventArgs e)
        {
            HyBasicOptionToggleButton rdoBtn = sender as HyBasicOptionToggleButton;
            // Seam buttons carry the option key string rather than a menu item. A non-null Tag
            // therefore means a preset was picked.
            if (rdoBtn.Tag != null)
            {
                UpdateJsonSetting("z_seam_type", rdoBtn.Tag);
                NotifyBasePrintOptionChanged();
            }
            else
            {
                if (onMoveDetailSetting != null)
                {
                    onMoveDetailSetting("Shell", "z_seam_type", HyJsonSettingManager.GetInstance().getSettingLabel("z_seam_type"));
                }
            }
        }

        //채우기
        void radioInfill_CheckedChanged(object sender, EventArgs e)
        {
            // This follows the same pattern as the quality handler, for infill_sparse_density in
            // the "Infill" category.
            HyBasicOptionToggleButton rdoBtn = sender as HyBasicOptionToggleButton;
            HyDefSettingMenuItems settingMenuItem = rdoBtn.Tag as HyDefSettingMenuItems;
            if (settingMenuItem == null)
            {
                if (onMoveDetailSetting != null)
                {
                    onMoveDetailSetting("Infill", "infill_sparse_density", HyJsonSettingManager.GetInstance().getSettingLabel("infill_sparse_density"));
                }
                return;
            }
            UpdateJsonSetting("infill_sparse_density", settingMenuItem.Value);
            NotifyBasePrintOptionChanged();
        }

        //바닥보조물
        void cbboxAdhesion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is resolved against the dictionary stored on the list's Tag, in the same
            // enumeration order the list was filled in. The key, not the displayed text, is
            // written.
            int selectedIndex = cbboxAdhesion.SelectedIndex;
            Dictionary<string, object> mOptions = cbboxAdhesion.Tag as Dictionary<string, object>;
            // A list whose Tag holds no dictionary was never filled, so nothing is written.
            if (mOptions == null || mOptions.Count < selectedIndex)
            {
                return;
            }

            UpdateJsonSetting("adhesion_type", mOptions.ElementAt(selectedIndex).Key);
            NotifyBasePrintOptionChanged();
        }
        private void radioAdhesionItem_CheckedChanged(object sender, EventArgs e)
        {
            // The adhesion type is read under extruder "0" in both branches below. It is not read
            // under SelectedExtruderNr.
            HyBasicOptionToggleButton rdoBtn = sender as HyBasicOptionToggleButton;
            HyDefSettingMenuItems settingMenuItem = null;
            settingMenuItem = rdoBtn.Tag as HyDefSettingMenuItems;
            // Items 3 and 4 never get a Tag, so they land here. They open the detail setting that
            // matches the current type: raft_airgap, brim_line_count, or adhesion_type for any
            // other type.
            if (settingMenuItem == null)
            {
                string adhesionType = Convert.ToString(HyJsonSettingManager.GetInstance().FindSetting("adhesion_type", "0").GetValue());
                if (adhesionType == "raft")
                {
                    if (onMoveDetailSetting != null)
                    {
                        onMoveDetailSetting("platform_adhesion", "raft_airgap", HyJsonSettingManager.GetInstance().getSettingLabel("raft_airgap"));
                    }
                }
                else if (adhesionType == "brim")
                {
                    if (onMoveDetailSetting != null)
                    {
                        onMoveDetailSetting("platform_adhesion", "brim_line_count", HyJsonSettingManager.GetInstance().getSettingLabel("brim_line_count"));
                    }
                }
                else
                {
                    if (onMoveDetailSetting != null)
                    {
                        onMoveDetailSetting("platform_adhesion", "adhesion_type", HyJsonSettingManager.GetInstance().getSettingLabel("adhesion_type"));
                    }
                }
                return;
            }

            // A preset writes raft_airgap or brim_line_count, according to the current type. Any
            // other type writes nothing but still refreshes and notifies.
            string currentAdhesionType = Convert.ToString(HyJsonSettingManager.GetInstance().FindSetting("adhesion_type", "0").GetValue());
            if (currentAdhesionType == "raft")
            {
                UpdateJsonSetting("raft_airgap", settingMenuItem.Value);
            }
            else if (currentAdhesionType == "brim")
            {
                UpdateJsonSetting("brim_line_count", settingMenuItem.Value);
            }
            NotifyBasePrintOptionChanged();
        }
        //지지대
        void chkboxSupportEnable_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox's new state is written as a bool. The refresh that follows then
            // re-reads support_enable, which toggles the group, the angle picture and the extruder
            // buttons.
            CheckBox chkbox = sender as CheckBox;
            bool val = chkbox.Checked;

            UpdateJsonSetting("support_enable", val);
            NotifyBasePrintOptionChanged();
        }
        /// <summary>
        /// This follows the same pattern as the quality handler, for support_offset in the
        /// "Support" category.
        /// </summary>
        void radioSupportOffset_CheckedChanged(object sender, EventArgs e)
        {
            HyBasicOptionToggleButton rdoBtn = sender as HyBasicOptionToggleButton;
            HyDefSettingMenuItems settingMenuItem = rdoBtn.Tag as HyDefSettingMenuItems;
            if (settingMenuItem == null)
            {
                if (onMoveDetailSetting != null)
                {
                    onMoveDetailSetting("Support", "support_offset", HyJsonSettingManager.GetInstance().getSettingLabel("support_offset"));
                }
                return;
            }

            UpdateJsonSetting("support_offset", settingMenuItem.Value);
            NotifyBasePrintOptionChanged();
        }
        void cbboxSupportAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list holds ints added during refresh. Convert.ToInt32 turns a null SelectedItem
            // into 0, so a cleared selection would write angle 0.
            int val = Convert.ToInt32(cbboxSupportAngle.SelectedItem);

            UpdateJsonSetting("support_angle", val);
            NotifyBasePrintOptionChanged();
        }
        /// <summary>
        /// The interface checkbox writes support_interface_enable as a bool, then refreshes and
        /// notifies.
        /// </summary>
        void chkboxSupportInterface_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkbox = sender as CheckBox;
            bool val = chkbox.Checked;

            UpdateJsonSetting("support_interface_enable", val);
            NotifyBasePrintOptionChanged();
        }

        /// <summary>
        /// 상세설정 이벤트
        /// </summary>
        void groupbox_MoreBtnClick(object sender, EventArgs e)
        {
            // The group's Tag is one of the category strings set in the UpdatePrintOption_
            // methods. It is passed on only when it is non-empty and a listener exists.
            string title = ((HyBasicOptionGroupBox)sender).Tag.ToString();
            if (!string.IsNullOrEmpty(title) && onMoveDetailCategory != null)
            {
                onMoveDetailCategory(title);
            }
        }

        //선택그룹 체크 - Expert에서 옵션값 체크시 선택이 기존의 선택이 유지
        void groupbox_SelectedGroupbox(string title)
        {
            // All six group boxes are listed. A group added later must be added here, or it will
            // stay selected alongside the new one.
            HyBasicOptionGroupBox[] groups = {  groupboxSpeed,
                                                groupboxQuality,
                                                groupboxInfill,
                                                groupboxSeamType,
                                                groupboxAdhesion,
                                                groupboxSupport,
            };
            foreach (var item in groups)
            {
                // Groups are compared by Title, which holds the translated text set during
                // refresh. The title raised by the event must therefore use the same language
                // text.
                if (!item.Title.Equals(title))
                    item.Selected = false;
            }
        }

        void buildPlateExt_BtnClick(object sender, EventArgs e)
        {
            // Clicking the first button stores extruder "0". Any other sender stores "1". The
            // refresh that follows moves the highlight to match.
            if (sender.Equals(btnBuildPlateExt1))
            {
                UpdateJsonSetting("adhesion_extruder_nr", "0");
            }
            else
            {
                UpdateJsonSetting("adhesion_extruder_nr","1");
            }
            NotifyBasePrintOptionChanged();
        }
        void supportExt_BtnClick(object sender, EventArgs e)
        {
            // Clicking the first button stores support extruder "0", and any other sender stores
            // "1". These buttons are disabled while support is off, so clicks only arrive when it
            // is on.
            if (sender.Equals(btnSupportExt1))
            {
                UpdateJsonSetting("support_extruder_nr", "0");
            }
            else
            {
                UpdateJsonSetting("support_extruder_nr", "1");
            }
            NotifyBasePrintOptionChanged();
        }
        private void HyBasePrintOption_MouseEnter(object sender, EventArgs e)
        {
            // Clears the Selected state of every group box that GalleDex.GetControl returns for
            // this control.
            foreach (var cmp in GalleDex.GetControl(this, typeof(HyBasicOptionGroupBox)))
            {
                (cmp as HyBasicOptionGroupBox).Selected = false;
            }
        }

        private void NotifyBasePrintOptionChanged()
        {
            // The controls are refreshed before listeners are told, so a listener reading this
            // control sees the written value. Calling this from a handler is safe because the
            // refresh detaches handlers while it runs.
            UpdatePrintOption(true);
            if (onBasePrintOptionChanged != null)
            {
                onBasePrintOptionChanged();
            }
        }
        #endregion

        #region IHyUserControl 멤버

        void IHyUserControl.RefreshLayout()
        {
            // Refreshes twice in a row. Each pass detaches and re-attaches, so handlers stay
            // attached once after the layout refresh.
            InitializePrintOption();
            UpdatePrintOption(true);
        }

        #endregion
    }
}
