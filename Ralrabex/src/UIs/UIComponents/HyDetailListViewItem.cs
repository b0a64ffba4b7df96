/*
 * Shows one row of a settings list: either a setting, with a label and an editor that opens on
 * demand, or a group header that can collapse its category. The owning list view stores the row's
 * hit-test rectangles through the Update*Rect methods and tests clicks with the Is*Rect methods.
 * It then calls UpdateOrShowControl with its control collection, which toggles a boolean at once
 * or creates (or reuses) a single editor, places it over the control rectangle and shows it. When
 * the edit ends by validation, selection or the drop-down closing, the handlers write the new
 * value into Setting.UserValue, raise the callbacks and take the editor out of the collection
 * again. ControlType must be read before UpdateOrShowControl, because the switch there reads the
 * cached field, which stays CONTROL_TYPE_UNKNOWN until that getter fills it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Ralrabex.UICore;
using System.Resources;
using Ralrabex.Properties;
using Ralrabex.UIs.UIComponents;

using Ralrabex.UICore.JsonDefinition;
using Ralrabex.ThirdParty.Json;


namespace Ralrabex.UIs.UIComponents
{
     public class HyDetailListViewItem : ListViewItem
    {
        /// <summary>
        /// Source of the label, type, current value, options and bounds; a header row holds a
        /// placeholder node built from empty strings.
        /// </summary>
        HySettingNode m_Setting;
        /// <summary>
        /// The three rectangles are in the host's coordinates and start out empty, so each Is*Rect
        /// test returns false until the matching Update*Rect call sets a real size.
        /// </summary>
        Rectangle m_Control_Rect;
        Rectangle m_Reset_Rect;
        Rectangle m_Header_Rect;

        /// <summary>
        /// Pending text typed into the text box; while it is empty the getter falls back to the
        /// stored value, so before any typing it returns GetValue().ToString().
        /// </summary>
        public string CURRENT_TEXT
        {
            get {
                if( string.IsNullOrEmpty( m_CurrentText ) )
                    return m_Setting.Setting.GetValue().ToString();
                return m_CurrentText; 
            }
            set { m_CurrentText = value; }
        }

        /// <summary>
        /// Filled lazily by the ControlType getter; the editor switch reads this field directly.
        /// </summary>
        DetailControlType m_ControlType = DetailControlType.CONTROL_TYPE_UNKNOWN;

        /// <summary>
        /// Fixed by the constructor chosen: CONTENT for the two setting constructors, HEADER for
        /// the group-only one.
        /// </summary>
        ListViewItemType m_ListViewItemType;

        bool m_ControlVisible; //공통적인 용도 이지만 1개 이상의 ItemControl이 만들어질수 있기 문에 개별적으로 설정하자. 
        public bool IS_EDITING_CONTROL{ get { return m_ControlVisible; } }
        
        /// <summary>
        /// When set, the row edits the setting's favorite attribute instead of its value, and
        /// ControlType is forced to the checkbox kind.
        /// </summary>
        bool m_IsEditFavorite;
        public bool IsEditFavorite { get { return m_IsEditFavorite; } }
        
        /// <summary>
        /// The single editor for this row, built on first show and reused afterwards, so handlers
        /// are attached only once.
        /// </summary>
        Control m_Control;
        /// <summary>
        /// Captured on the first UpdateOrShowControl call and kept; later calls with another
        /// collection still add the editor to this first one.
        /// </summary>
        Control.ControlCollection m_ControlCollection;

        string m_CurrentText ="";

        /// <summary>
        /// Stored only for callers; nothing in this class reads it.
        /// </summary>
        int m_Depth;
        
        /// <summary>
        /// Content row whose visible text is the setting's label.
        /// </summary>
        public HyDetailListViewItem(HySettingNode oSetting, ListViewGroup oGroup)
        {
            m_Setting = oSetting;
            m_ListViewItemType = ListViewItemType.LISTVIEW_ITEM_TYPE_CONTENT;

            this.Text = oSetting.Setting.Label;
            this.Group = oGroup;
        }
        
        /// <summary>
        /// Same as the plain content constructor, plus the favorite-editing flag that turns the
        /// editor into a favorite toggle.
        /// </summary>
        public HyDetailListViewItem(HySettingNode oSetting, ListViewGroup oGroup, bool bIsEditFavorite )
        {
            m_Setting = oSetting;
            m_IsEditFavorite = bIsEditFavorite;
            m_ListViewItemType = ListViewItemType.LISTVIEW_ITEM_TYPE_CONTENT;

            this.Text = oSetting.Setting.Label;
            this.Group = oGroup;
        }

        /// <summary>
        /// Header row; its Text is the group name, which HeaderCollapse later uses to look up the
        /// category.
        /// </summary>
        public HyDetailListViewItem(ListViewGroup oGroup)
        {
            HySettingNode aSetting = new HySettingNode("","", new HyDefSettingOverrides());
            m_Setting = aSetting;
            m_ListViewItemType = ListViewItemType.LISTVIEW_ITEM_TYPE_HEADER;

            this.Text = oGroup.Name;
            this.Group = oGroup;
        }

        /// <summary>
        /// Resolves the kind once from the setting type and caches it; for example a "float"
        /// setting gives SINGLE_TEXTBOX, but CHECKBOX when IsEditFavorite is true. An unrecognised
        /// type stays UNKNOWN and is recomputed on every read.
        /// </summary>
        public DetailControlType ControlType
        {
            get
            {
                if (m_ControlType == DetailControlType.CONTROL_TYPE_UNKNOWN)
                {
                    m_ControlType = this.GetDetailControlType(m_Setting.Setting.Type);
                    if (m_IsEditFavorite)
                        m_ControlType = DetailControlType.CONTROL_TYPE_CHECKBOX;
                }

                return m_ControlType;
            }
        }
        public ListViewItemType ItemType { get { return m_ListViewItemType; } }

        /// <summary>
        /// Each callback is invoked with this row's setting node and only when non-null;
        /// AttrChanged is also invoked with null by HeaderCollapse.
        /// </summary>
        public Event_ControlItem_ValueChanged On_DetailRowItem_ValueChanged { get; set; }
        public Event_ControlItem_ResetClicked On_DetailRowItem_ResetClicked { get; set; }
        public Event_ControlItem_AttributeChanged On_DetailRowItem_AttrChanged { get; set; }

        public Event_ControlItem_AttributeChanged On_DetailRowItem_ValueTextChanged { get; set; }

        public bool Visible { get; set; }
        /// <summary>
        /// Selected hides ListViewItem.Selected, so code holding this type reads this flag while
        /// code holding a plain ListViewItem reads the list view's own selection.
        /// </summary>
        public bool Selected { get; set; }
        public bool MouseOnSelected { get; set; }

        public HySettingNode Setting { get { return this.m_Setting; } }
        public int Depth { get { return m_Depth; } set {  m_Depth = value; } }
        public Control.ControlCollection ControlCollection { get { return this.m_ControlCollection; } }

        /// <summary>
        /// Uses +=, so calling this twice with the same handlers makes each one run twice per
        /// event.
        /// </summary>
        public void RegisterEventCallback(Event_ControlItem_ValueChanged oValueChanged, Event_ControlItem_ResetClicked oResetClicked)
        {
            this.On_DetailRowItem_ValueChanged += oValueChanged;
            this.On_DetailRowItem_ResetClicked += oResetClicked;
        }

        /// <summary>
        /// Must be called before UpdateOrShowControl, since every editor is positioned from this
        /// rectangle.
        /// </summary>
        public void UpdateControlRect(int x, int y, int width, int height)
        {
            
            this.m_Control_Rect = new Rectangle(new Point(x, y), new Size(width, height));
        }
        public Rectangle ControlRect { get { return this.m_Control_Rect; } }

        public void UpdateResetRect(int x, int y, int width, int height)
        {

            this.m_Reset_Rect = new Rectangle(new Point(x, y), new Size(width, height));
        }

        public void UpdateHeaderRect(int x, int y, int width, int height)
        {

            this.m_Header_Rect = new Rectangle(new Point(x, y), new Size(width, height));
        }

        /// <summary>
        /// Point must be in the same host coordinates that were passed to UpdateControlRect.
        /// </summary>
        public bool IsControlRect(Point point)
        {
            Rectangle rect = this.m_Control_Rect;

            return m_Control_Rect.Contains(point);
        }

        public bool IsResetRect(Point point)
        {
            Rectangle rect = this.m_Reset_Rect;

            return m_Reset_Rect.Contains(point);
        }

        public bool IsHeaderRect(Point point)
        {
            Rectangle rect = this.m_Header_Rect;

            return m_Header_Rect.Contains(point);
        }

        /// <summary>
        /// Does nothing while an editor is already showing. The checkbox branch never sets
        /// m_ControlVisible, so every call on a checkbox row toggles the value once more.
        /// </summary>
        public void UpdateOrShowControl(Control.ControlCollection controls)
        {
            if (this.m_ControlCollection == null)
            {
                this.m_ControlCollection = controls;
            }
            if( !m_ControlVisible )
            {
                switch (m_ControlType)
                {
                    // Toggles immediately instead of showing an editor.
                    case DetailControlType.CONTROL_TYPE_CHECKBOX:
                        if (m_IsEditFavorite==true)
                        {
                            // Convert.ToBoolean on a null attribute gives false, so a setting with
                            // no favorite entry becomes a favorite.
                            object attrValue = HyJsonSettingManager.GetInstance().FindFavoriteAttributeSetting(m_Setting.Id);
                            HyJsonSettingManager.GetInstance().UpdateFavoriteAttribute(m_Setting.Id, !Convert.ToBoolean(attrValue));
                            if (this.On_DetailRowItem_AttrChanged != null)
                                this.On_DetailRowItem_AttrChanged(m_Setting);
                        }
                        else
                        {
                            bool value=false;
                            // A value that fails to parse leaves value false, so the setting is
                            // written as true; "True" is parsed and becomes false.
                            Boolean.TryParse(m_Setting.Setting.GetValue().ToString(), out value);
                            m_Setting.Setting.UserValue = !value;

                            if (this.On_DetailRowItem_ValueChanged != null)
                                this.On_DetailRowItem_ValueChanged(m_Setting);
                        }

                        break;
                    // Integer and float settings share one text-box editor and differ only in
                    // input type and step.
                    case DetailControlType.CONTROL_TYPE_INTEGER_TEXTBOX:
                    case DetailControlType.CONTROL_TYPE_SINGLE_TEXTBOX:

                        // Read before the editor is built so the text can be reset to the stored
                        // value on every show.
                        string currentValue = m_Setting.Setting.GetValue().ToString();
                        HyTextBox control = null;
                        if (m_Control == null)
                        {
                            control = new HyTextBox();
                            control.TextAlign = HorizontalAlignment.Left;
                            if (m_ControlType == DetailControlType.CONTROL_TYPE_SINGLE_TEXTBOX )
                                control.AssignInputType = DataTypeEnum.Single;
                            else
                                control.AssignInputType = DataTypeEnum.Integer;

                            // Bounds come from the setting's expression strings through
                            // getMinimumValue and getMaximumValue.
                            control.Minimum = getMinimumValue( m_Setting.Setting);
                            control.Maximum = getMaximumValue( m_Setting.Setting);
                            

                            // Handlers are attached only inside this creation block, so reshowing
                            // the reused box does not subscribe them again.
                            control.ValidationComplete += On_EditItem_ValidationComplete;
                            control.TextChanged += OnTextChanged;
                            control.Size = new Size(HyDetailListView.ITEM_CONTROL_TEXTBOX_WIDTH, HyDetailListView.ITEM_HEIGHT);
                            control.BackColor = Color.White;
                            control.ForeColor = Color.Black;
                            control.DefaultBackColor = Color.Transparent;
                            control.BorderStyle = BorderStyle.None;
                            control.Font = new Font("Gulim", 8.0f);
                            control.AutoSize = true;
                            // Step is 0.1 for float input and 1 for integer input.
                            control.Step = control.AssignInputType == DataTypeEnum.Single ? 0.1f : 1.0f;

                            string errorMessage;
                            // Initial colour check: a non-zero result from GetIsValidValue paints
                            // the box red, and it is checked against CURRENT_TEXT, which may still
                            // hold text from an earlier edit.
                            int result =m_Setting.GetIsValidValue(this.Setting.Extruder, this.CURRENT_TEXT, out errorMessage);
                            control.BackColor = result == 0 ? Color.White : Color.Red;
                            control.DefaultBackColor = control.BackColor;

                            m_Control = control;
                          

                        }
                        else
                            control = m_Control as HyTextBox;

                        // This assignment raises TextChanged, but OnTextChanged ignores it because
                        // the text equals the stored value.
                        control.Text = currentValue;

                        // Inset of 7 px right and 6 px down; the width loses 7 plus 2 px and the
                        // height loses 6, so a 100 px textbox width constant gives a 91 px wide
                        // box.
                        int controlX = 7;
                        int controlY =6;
                        m_Control.SetBounds(
                            m_Control_Rect.X + controlX, 
                            m_Control_Rect.Y + controlY,
                            HyDetailListView.ITEM_CONTROL_TEXTBOX_WIDTH- controlX-2,
                            HyDetailListView.ITEM_CONTROL_HEIGHT - controlY );
                        
                        // The box is added before SelectAll and Focus so that it has a parent when
                        // it takes focus.
                        m_ControlCollection.Add(control);
                        control.SelectAll();
                        control.Focus();
                        control.Show();

                        m_ControlVisible = true;
                        break;
    
                    // If ParseOptionData rejects the options, m_Control stays null and the branch
                    // exits without showing anything; the next call tries to build it again.
                    case DetailControlType.CONTROL_TYPE_COMBOBOX:
                      
                        string currentKey = m_Setting.Setting.GetValue().ToString();
                        HyComboBox comboBox = null;
                        if (m_Control == null)
                        {
                            comboBox = new HyComboBox();
                            if( comboBox.ParseOptionData(m_Setting.Setting.Options))
                            {
                                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                                comboBox.SelectedValueChanged += new EventHandler(OnComboBox_SelectedValueChanged);
                                comboBox.DropDownClosed += new EventHandler(OnComboBox_DropDownClosed);
                                comboBox.DrawMode = DrawMode.OwnerDrawFixed;
                                comboBox.ItemHeight = HyDetailListView.ITEM_CONTROL_COMBOBOX_ITEM_HEIGHT;
                                m_Control = comboBox;
                            }             
                        }
                        else
                            comboBox = m_Control as HyComboBox;

                        if (m_Control == null)
                            break;

                        m_Control.SetBounds(m_Control_Rect.X, m_Control_Rect.Y,
                            HyDetailListView.ITEM_CONTROL_COMBOBOX_WIDTH, HyDetailListView.ITEM_CONTROL_HEIGHT  );

                        // Selects the stored key before the box is shown, so the list opens on the
                        // current choice.
                        comboBox.UpdateKeyItem(currentKey);
                        m_ControlCollection.Add( comboBox );
                        comboBox.Show();
                        comboBox.DroppedDown = true;//send action - control model려면 위에것 이 먼저 호출 돼야함. show

                        m_ControlVisible = true;
                        break;

                    case DetailControlType.CONTROL_TYPE_EXTRUDER:
                        
                        // Stored value "1" selects Extruder2; any other value, including "0",
                        // selects Extruder1.
                        string extruders = m_Setting.Setting.GetValue().ToString();
                        string itemValue = "Extruder1";

                        if (extruders == "1")
                        {
                            itemValue = "Extruder2";
                        }

                        HyExtruderComboBox extruderBox = null;
                        if (m_Control == null)
                        {
                            extruderBox = new HyExtruderComboBox();

                            HyOptionManager option = HyOptionManager.GetInstance();
                            Dictionary<string, string> items = new Dictionary<string, string>();
                            // Profile "0" must exist because its colour is read without a check;
                            // profile "1" is optional, and without it only Extruder1 is offered.
                            MaterialProfile profile1 = option.PrintSetting.MaterialProfile.GetMaterialProfile("0");
                            items.Add("Extruder1", profile1.Color);
                            MaterialProfile profile2 = option.PrintSetting.MaterialProfile.GetMaterialProfile("1");
                            if (profile2 != null)
                            {
                                items.Add("Extruder2", profile2.Color);
                            }

                            extruderBox.ParseOptionData(items);
                            extruderBox.DropDownStyle = ComboBoxStyle.DropDownList;
                            extruderBox.SelectedValueChanged += new EventHandler(OnExtruderComboBox_SelectedValueChanged);
                            extruderBox.DropDownClosed += new EventHandler(OnComboBox_DropDownClosed);
                            extruderBox.DrawMode = DrawMode.OwnerDrawFixed;
                            extruderBox.ItemHeight = HyDetailListView.ITEM_CONTROL_COMBOBOX_ITEM_HEIGHT;
                            extruderBox.Font = new Font("Gulim", 8.0f);
                            m_Control = extruderBox;
                        }
                        else
                            extruderBox = m_Control as HyExtruderComboBox;

                        m_Control.SetBounds(m_Control_Rect.X, m_Control_Rect.Y,
                            HyDetailListView.ITEM_CONTROL_COMBOBOX_WIDTH, HyDetailListView.ITEM_CONTROL_HEIGHT);

                        m_ControlCollection.Add(extruderBox);
                        // The selection handler is already attached, so this assignment may run it
                        // and hide the box; the Show and DroppedDown calls that follow make the
                        // box visible again.
                        extruderBox.SelectedItem = itemValue;
                        extruderBox.Show();
                        extruderBox.DroppedDown = true;//send action - control model려면 위에것 이 먼저 호출 돼야함. show
                        m_ControlVisible = true;
                        break;


                    case DetailControlType.CONTROL_TYPE_OPTIONAL_EXTRUDER:
                        
                        // "1" maps to Extruder2 and "-1" to Not overrides; anything else maps to
                        // Extruder1.
                        string defaultOptional = m_Setting.Setting.GetValue().ToString();
                        string itemOptionalValue = "Extruder1";

                        if (defaultOptional == "1")
                        {
                            itemOptionalValue = "Extruder2";
                        }
                        else if (defaultOptional == "-1")
                        {
                            itemOptionalValue = "Not overrides";
                        }

                        HyExtruderComboBox extruderOptionalBox = null;
                        if (m_Control == null)
                        {
                            extruderOptionalBox = new HyExtruderComboBox();

                            HyOptionManager option = HyOptionManager.GetInstance();
                            Dictionary<string, string> items = new Dictionary<string, string>();
                            MaterialProfile profile1 = option.PrintSetting.MaterialProfile.GetMaterialProfile("0");
                            items.Add("Extruder1", profile1.Color);
                            MaterialProfile profile2 = option.PrintSetting.MaterialProfile.GetMaterialProfile("1");
                            if (profile2 != null)
                            {
                                items.Add("Extruder2", profile2.Color);
                            }
                            // The extra entry lets the user clear the extruder override, which the
                            // selection handler stores as "-1".
                            items.Add("Not overrides", "#D8D8D8");

                            extruderOptionalBox.ParseOptionData(items);
                            extruderOptionalBox.DropDownStyle = ComboBoxStyle.DropDownList;
                            extruderOptionalBox.SelectedValueChanged += new EventHandler(OnExtruderComboBox_SelectedValueChanged);
                            extruderOptionalBox.DropDownClosed += new EventHandler(OnComboBox_DropDownClosed);
                            extruderOptionalBox.DrawMode = DrawMode.OwnerDrawFixed;
                            extruderOptionalBox.ItemHeight = HyDetailListView.ITEM_CONTROL_COMBOBOX_ITEM_HEIGHT;
                            extruderOptionalBox.Font = new Font("Gulim", 8.0f);
                            m_Control = extruderOptionalBox;
                        }
                        else
                            extruderOptionalBox = m_Control as HyExtruderComboBox;

                        m_Control.SetBounds(m_Control_Rect.X, m_Control_Rect.Y,
                            HyDetailListView.ITEM_CONTROL_COMBOBOX_WIDTH, HyDetailListView.ITEM_CONTROL_HEIGHT);

                        m_ControlCollection.Add(extruderOptionalBox);
                        extruderOptionalBox.SelectedItem = itemOptionalValue;
                        extruderOptionalBox.Show();
                        extruderOptionalBox.DroppedDown = true;//send action - control model려면 위에것 이 먼저 호출 돼야함. show

                        m_ControlVisible = true;
                        break;

                   



                    // Array editor: the stored value is split into rows by GetValueAsArray, and
                    // the box receives the whole string array.
                    case DetailControlType.CONTROL_TYPE_INTEGER_ARRAY_TEXTBOX:
                        
                        string[] defaultRows = m_Setting.Setting.GetValueAsArray();
                        
                        HyArrayTextBox arrayTextBox = null;
                        if (m_Control == null)
                        {
                            arrayTextBox = new HyArrayTextBox();

                            arrayTextBox.TextAlign = HorizontalAlignment.Left;
                            // Inside this case the test always picks Integer, so the step set
                            // below is 5.
                            if (m_ControlType == DetailControlType.CONTROL_TYPE_INTEGER_ARRAY_TEXTBOX)
                                arrayTextBox.AssignInputType = DataTypeEnum.Integer;
                            else
                                arrayTextBox.AssignInputType = DataTypeEnum.Single;

                            arrayTextBox.Minimum = getMinimumValue(m_Setting.Setting);
                            arrayTextBox.Maximum = getMaximumValue(m_Setting.Setting);


                            // Only validation is wired here; typing does not update CURRENT_TEXT
                            // for arrays.
                            arrayTextBox.ValidationComplete += On_ArrayEditItem_ValidationComplete;
                            arrayTextBox.Size = new Size(HyDetailListView.ITEM_CONTROL_TEXTBOX_WIDTH, HyDetailListView.ITEM_HEIGHT);
                            arrayTextBox.BackColor = Color.Transparent;
                            arrayTextBox.ForeColor = Color.Black;
                            arrayTextBox.DefaultBackColor = Color.Transparent;
                            arrayTextBox.Font = new Font("Gulim", 8.0f);
                            arrayTextBox.AutoSize = true;
                            arrayTextBox.Step = arrayTextBox.AssignInputType == DataTypeEnum.Single ? 0.1f : 5.0f;
                            m_Control = arrayTextBox;
                        }
                        else
                            arrayTextBox = m_Control as HyArrayTextBox;

                        // Runs on every show, so any unsaved edits from a cancelled session are
                        // replaced by the stored rows.
                        arrayTextBox.Text = defaultRows;
                        
                        m_Control.SetBounds(m_Control_Rect.X, m_Control_Rect.Y, HyDetailListView.ITEM_CONTROL_TEXTBOX_WIDTH, HyDetailListView.ITEM_CONTROL_HEIGHT);
                      
                        m_ControlCollection.Add(m_Control);
                        arrayTextBox.Focus();
                        arrayTextBox.Show();

                        m_ControlVisible = true;
                        break;
                }
            }

        }

        /// <summary>
        /// A setting typed "float" is converted as float; every other type is converted through
        /// int.
        /// </summary>
        private float getMinimumValue(HyDefSettingOverrides setting)
        {
            System.Type type = setting.Type.Equals("float") ? typeof(float) : typeof(int);
            return ConvertPythonValue(type,  m_Setting.Setting.MinimumValue);
        }
        /// <summary>
        /// A maximum that evaluates to 0 is treated as no limit: float.MaxValue for float settings
        /// and 65535 (ushort.MaxValue) otherwise, so an int setting with maximum "0" accepts up to
        /// 65535.
        /// </summary>
        private float getMaximumValue(HyDefSettingOverrides setting)
        {
            System.Type type = setting.Type.Equals("float") ? typeof(float) : typeof(int);
            float value = ConvertPythonValue(type, m_Setting.Setting.MaximumValue);
            if (value == 0)
                value = type == typeof(float) ? float.MaxValue : ushort.MaxValue;

            return value;
        }

        /// <summary>
        /// Evaluates the expression through the settings manager and converts the result;
        /// Convert.ToInt32 rounds a fractional number to the nearest integer instead of truncating
        /// it.
        /// </summary>
        private float ConvertPythonValue(System.Type type, string expression)
        {
            object value = HyJsonSettingManager.GetInstance().CompilePythonExpression(expression);
            
            if( type == typeof(int))
                 return Convert.ToInt32( value);

            return Convert.ToSingle(value);
        }
        /// <summary>
        /// Maps the setting's type string to an editor kind: bool, float, int, enum, extruder,
        /// optional_extruder and [int]; any other string gives UNKNOWN, for which
        /// UpdateOrShowControl shows nothing.
        /// </summary>
        DetailControlType GetDetailControlType(string settingType)
        {
            DetailControlType type = DetailControlType.CONTROL_TYPE_UNKNOWN;

            if (m_Setting.Setting.Type == "bool")
                type = DetailControlType.CONTROL_TYPE_CHECKBOX;
            else if (m_Setting.Setting.Type == "float")
                type = DetailControlType.CONTROL_TYPE_SINGLE_TEXTBOX;
            else if (m_Setting.Setting.Type == "int")
                type = DetailControlType.CONTROL_TYPE_INTEGER_TEXTBOX;
            else if (m_Setting.Setting.Type == "enum")
                type = DetailControlType.CONTROL_TYPE_COMBOBOX;
            else if (m_Setting.Setting.Type == "extruder")
                type = DetailControlType.CONTROL_TYPE_EXTRUDER;
            else if (m_Setting.Setting.Type == "optional_extruder")
                type = DetailControlType.CONTROL_TYPE_OPTIONAL_EXTRUDER;
            else if (m_Setting.Setting.Type == "[int]")
                type = DetailControlType.CONTROL_TYPE_INTEGER_ARRAY_TEXTBOX;
            else
                type = DetailControlType.CONTROL_TYPE_UNKNOWN;


            return type;
        }
        
        /// <summary>
        /// Resets the value for the setting's extruder before notifying, so handlers already see
        /// the default.
        /// </summary>
        public void DoResetAction()
        {
            this.Setting.ResetToDefaultValue(this.Setting.Extruder);

            if (this.On_DetailRowItem_ResetClicked != null)
                this.On_DetailRowItem_ResetClicked(this.Setting);
        }

        /// <summary>
        /// Looks up the category by the row text, which is the group name on header rows, flips its
        /// Collapse flag and signals with a null setting so listeners rebuild the list.
        /// </summary>
        public void HeaderCollapse()
        {
            HyDefSettingCategory category = HyJsonSettingManager.GetInstance().FindCategory(Text);


            category.Collapse = !category.Collapse;

            if (this.On_DetailRowItem_AttrChanged!= null)
                this.On_DetailRowItem_AttrChanged(null);
        }
        

        /// <summary>
        /// Ignores empty text and text equal to the stored value; otherwise it keeps the text as
        /// pending, notifies and recolours. For example, with "0.2" stored, typing "0.25" sets
        /// CURRENT_TEXT and validates "0.25". Clearing the box keeps the last pending text.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            string text = ((HyTextBox)sender).Text;
            if (!string.IsNullOrEmpty(text) && m_Setting.Setting.GetValue().ToString() != text)
            {
                CURRENT_TEXT = text;
                if (On_DetailRowItem_ValueTextChanged != null)
                    On_DetailRowItem_ValueTextChanged(this.m_Setting);
                HyTextBox control = this.m_Control as HyTextBox;
                if (control != null)
                {
                    string errorMessage;
                    // Same check as at creation: white when GetIsValidValue returns 0, red
                    // otherwise, with the default back colour kept in step.
                    int result = m_Setting.GetIsValidValue(this.Setting.Extruder, this.CURRENT_TEXT, out errorMessage);
                    control.BackColor = result == 0 ? Color.White : Color.Red;
                    control.DefaultBackColor = control.BackColor;
                }
            }
        }
            
        /// <summary>
        /// Commits or discards the text edit, then always removes the box from the host. Empty
        /// input counts as no change, so the stored value stays; the box itself is kept in
        /// m_Control for the next show.
        /// </summary>
        public void On_EditItem_ValidationComplete(object sender, ValidatingResultArgs e)
        {

            string prevRawValue = m_Setting.Setting.GetValue().ToString();
            string currentRawValue = e.Value.ToString();
            if( string.IsNullOrEmpty( currentRawValue))
                currentRawValue = prevRawValue;

            if (prevRawValue != currentRawValue)
            {
                // The pending text becomes the committed value, so the getter reports it even
                // before the stored value is reread.
                this.CURRENT_TEXT = e.Value.ToString();
                if(!string.IsNullOrEmpty(currentRawValue))
                    m_Setting.Setting.UserValue = e.Value;

                if (On_DetailRowItem_ValueChanged != null)
                    On_DetailRowItem_ValueChanged(m_Setting);
            }

            if (this.m_ControlCollection !=null && this.m_Control != null)
                this.m_ControlCollection.Remove(m_Control);
            m_ControlVisible = false;
        }
        /// <summary>
        /// Array counterpart of On_EditItem_ValidationComplete; it compares the ToString forms of
        /// the old and new values and leaves CURRENT_TEXT untouched.
        /// </summary>
        public void On_ArrayEditItem_ValidationComplete(object sender, ValidatingResultArgs e)
        {

            string prevRawValue = m_Setting.Setting.GetValue().ToString();
            string currentRawValue = e.Value.ToString();
            if (string.IsNullOrEmpty(currentRawValue))
                currentRawValue = prevRawValue;

            if (prevRawValue != currentRawValue)
            {
                if (!string.IsNullOrEmpty(currentRawValue))
                    m_Setting.Setting.UserValue = e.Value;

                if (On_DetailRowItem_ValueChanged != null)
                    On_DetailRowItem_ValueChanged(m_Setting);
            }

            if (this.m_ControlCollection != null && this.m_Control != null)
                this.m_ControlCollection.Remove(m_Control);
            m_ControlVisible = false;
        }



         
        /// <summary>
        /// Shared by the plain, extruder and optional extruder combo boxes: closing the list ends
        /// the edit, whether or not anything was chosen.
        /// </summary>
        private void OnComboBox_DropDownClosed(object sender, EventArgs e)
        {
            if (this.m_ControlCollection != null && this.m_Control != null)
                this.m_ControlCollection.Remove(m_Control);
            m_ControlVisible = false;
        }
        /// <summary>
        /// Converts the displayed item back to its option key with GetKeyItem, closes the box first
        /// and writes UserValue only when the key differs from the stored value.
        /// </summary>
        private void OnComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            HyComboBox combo = (HyComboBox)sender;
            string selectedItem = combo.SelectedItem.ToString();

            string prevValue = m_Setting.Setting.GetValue().ToString();
            string currentValue = combo.GetKeyItem(selectedItem );

            combo.Hide(); //item select event가 호출 되 driop downd이 닫히는 기능 삭제 
            combo.DroppedDown = false;

            if (prevValue == currentValue)
                return;

            m_Setting.Setting.UserValue = currentValue;
            if (On_DetailRowItem_ValueChanged != null)
                On_DetailRowItem_ValueChanged(m_Setting);
        }
        /// <summary>
        /// Reverse of the mapping in UpdateOrShowControl: Extruder2 becomes "1", Not overrides
        /// becomes "-1" and any other item becomes "0".
        /// </summary>
        private void OnExtruderComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            HyExtruderComboBox combo = (HyExtruderComboBox)sender;
            string selectedItem = combo.SelectedItem.ToString();

            string prevValue = m_Setting.Setting.GetValue().ToString();
            string currentValue = "0";
            if (selectedItem == "Extruder2")
            {
                currentValue = "1";
            }
            else if (selectedItem.Equals("Not overrides"))
            {
                currentValue = "-1";
            }

            combo.Hide(); //item select event가 호출 되 driop downd이 닫히는 기능 삭제 
            combo.DroppedDown = false;

            // Picking the item that is already stored still closes the list but raises no
            // value-changed callback.
            if (prevValue == currentValue)
                return;

            m_Setting.Setting.UserValue = currentValue;
            if (On_DetailRowItem_ValueChanged != null)
                On_DetailRowItem_ValueChanged(m_Setting);
        }
    }
}
