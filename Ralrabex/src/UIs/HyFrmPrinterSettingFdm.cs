/*
 * Hosts the printer settings editor: a profile list on the left and a tab control whose basic and
 * detail pages each get one lazily built option control. Load wires the buttons, tabs and
 * profile-list events. Each time the form becomes visible, it re-applies localized titles and
 * attaches the cached option controls. Edits in either control set ValueChanged, which raises
 * FormValueChanged, and repaint both panels. Commands arriving through UpdateStatus are moved onto
 * the UI thread, where they enable or disable the panels around slicing and reload the options
 * after a device change or a reset to defaults.
 */
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UIs.UIComponents;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using Velvovik.WinFormsUI.Profile;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace Ralrabex.UIs
{
    /// <summary>
    /// A user close of this form is cancelled and reported through FormHidden, so one instance is
    /// reused. OK and Esc close the parent form set by SetParentForm.
    /// </summary>
    public class HyFrmPrinterSettingFdm : Form, IHyFormEditor
    {
        /// <summary>
        /// Key passed to HyFormEditorManager by both RegisterEditor and UnRegisterEditor, so the
        /// two must use the same value.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrmPrinterSetting";

        /// <summary>
        /// Only setting ValueChanged to true raises FormValueChanged, and it does so on every such
        /// set, even if the flag was already true; setting false is silent.
        /// </summary>
        private bool m_ValueChanged = false;
        public event EventHandler<EventArgs> FormHidden;
        public event EventHandler<EventArgs> FormValueChanged;

        private Dictionary<string, Image> m_DicImageList = null;

        public bool ValueChanged
        {
            get
            {
                return m_ValueChanged;
            }
            set
            {
                m_ValueChanged = value;
                if (FormValueChanged != null && m_ValueChanged)
                {
                    FormValueChanged(this, EventArgs.Empty);
                }
            }
        }
        private bool mDirtyObjectSink = false;

        public bool DirtyObjectSink
        {
            get
            {
                return mDirtyObjectSink;
            }
            set
            {
                mDirtyObjectSink = value;
            }
        }

        private Color HY_RADIO_COLOR = HyMiretoConstant.Theme.PRINT_SETTING_RADIO_BUTTON_SELECTED_COLOR;

        public HyFrmPrinterSettingFdm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Slot 0 holds the HyBasicPrintOption and slot 1 the HyDetailOptionView; the array is
        /// allocated in On_Load and filled on the first show.
        /// </summary>
        private Control[] m_ControlSet;

        private HyFrmPrinterSetting m_Parent;
        /// <summary>
        /// Must be called before the form is shown or OK is clicked, because the title update and
        /// OK both dereference m_Parent.
        /// </summary>
        public void SetParentForm(HyFrmPrinterSetting parent)
        {
            m_Parent = parent;
        }

        private void SetFormName(string name)
        {
            m_Parent.Text = name;
        }
        private void On_Load(object sender, EventArgs e)
        {
            m_ControlSet = new Control[2];

            // Panel contents are built on each show rather than here, so the option controls do
            // not exist yet when Load finishes.
            this.VisibleChanged += new EventHandler(HyFrmPrinterSetting_VisibleChanged);

            // 버튼 이벤트 정의
            m_BtnDefault.Click += CreateThrottledEventHandler((_s, _e) => { On_DefaultButton_Click(_s, _e); }, TimeSpan.FromSeconds(1));
            m_BtnOK.Click += new EventHandler(On_OKButton_Click);


            m_SettingTabControl.Click += new EventHandler(On_Click_SettingTab);
            m_SettingTabControl.Selected += new TabControlEventHandler(On_Selected_SettingTab);

            if (HySliceManager.GetInstance().IsSlicing)
            { // 슬라이싱 중일 때는 출력설정 영역을 사용하지 못하도록 한다.
                m_BaseSettingPanel.Enabled = m_DetailSettingPanel.Enabled = false;
            }

            m_ProfileViewer.On_UserProfile_OptionChanged += new Event_UserProfile_ProfileChanged(On_UserProfile_ProfileChanged);
            m_ProfileViewer.On_SelectionExtruder_Changed += new Event_SelectionExtruderChanged(On_SelectionExtruderChanged);

            // Any stored value other than "basic" opens the detail tab; if this changes the tab,
            // the Selected handler wired above runs and stores the view type again.
            m_SettingTabControl.SelectTab(Properties.Settings.Default.SettingViewType.Equals("basic") ? 0 : 1);
        }

        /// <summary>
        /// Each returned handler captures its own flag, so one button's throttle does not affect
        /// another. For example, with a one-second window, clicks at 0 s, 0.4 s and 1.2 s run the
        /// wrapped handler at 0 s and 1.2 s only.
        /// </summary>
        private EventHandler CreateThrottledEventHandler(EventHandler eventHandler, TimeSpan timeSpan)
        {
            bool throttling = false;

            return (s, e) =>
            {
                if (throttling)
                    return;

                eventHandler(s, e);

                throttling = true;

                // The flag is cleared on a thread-pool continuation after the delay, not on the UI
                // thread.
                System.Threading.Tasks.Task.Delay(timeSpan).ContinueWith(a => throttling = false);
            };
        }

        /// <summary>
        /// Runs on both show and hide; hiding returns at once, so the work below repeats on every
        /// show.
        /// </summary>
        private void HyFrmPrinterSetting_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == false)
                return;

            //패널바인딩은 언어가 바뀌고 해야되는데 이 경우 어디서 언어가 바껴서 처리해줘야하는지 정확히 알기 어렵다. 따라서 VisibleChanged에서 처리
            //그럼에도 불구하고 매번 바인딩을 처리해야할 상황이고 IE에서 이 작업이 잦을 경우 문제가 생길 수 있다.

            SetFormName(HyLanguageManager.GetInstance().GetText("SLICE_OPTION_2"));

            m_SettingTabControl.TabPages[0].Text = HyLanguageManager.GetInstance().GetText("string_basic_print_setting");
            m_SettingTabControl.TabPages[1].Text = HyLanguageManager.GetInstance().GetText("string_expert_print_setting");

            // The basic control is created and subscribed only once; later shows reuse the cached
            // instance, so its handlers are never attached twice.
            HyBasicPrintOption oBasicFdmPrintOption = m_ControlSet[0] as HyBasicPrintOption;
            if (oBasicFdmPrintOption == null)
            {
                oBasicFdmPrintOption = new HyBasicPrintOption();
                oBasicFdmPrintOption.Dock = DockStyle.Fill;
                oBasicFdmPrintOption.onBasePrintOptionChanged += new OnBasePrintOptionChanged(OnBasePrintOptionChanged);
                oBasicFdmPrintOption.onMoveDetailSetting += new OnMoveDetailSetting(OnMoveDetailSetting);
                oBasicFdmPrintOption.onMoveDetailCategory += new OnMoveDetailCategory(OnMoveDetailCategory);

                m_ControlSet[0] = oBasicFdmPrintOption;
            }
            // The Contains check keeps the cached control from being added to the panel a second
            // time on later shows.
            if (!m_BaseSettingPanel.Controls.Contains(oBasicFdmPrintOption))
            {
                m_BaseSettingPanel.Controls.Add(oBasicFdmPrintOption);
            }

            HyDetailOptionView oDetailFdmPrintOption = m_ControlSet[1] as HyDetailOptionView;
            if (oDetailFdmPrintOption == null)
            {
                oDetailFdmPrintOption = new HyDetailOptionView();
                oDetailFdmPrintOption.Dock = DockStyle.Fill;
                oDetailFdmPrintOption.On_HyDetailPrintOption_ValueChanged += new Event_ControlItem_ValueChanged(On_DetailValueChanged);
                oDetailFdmPrintOption.On_HyDetailPrintOption_ProfileChanged += new Event_UserProfile_ProfileChanged(On_DetailProfileChanged);
                oDetailFdmPrintOption.On_DetailViewer_ListTypeChanged += new Event_DetailViewer_ListTypeChanged(On_DetailViewerModeChanged);

                m_ControlSet[1] = oDetailFdmPrintOption;
            }
            else
            {
                // On every show after the first, the profile buttons and detail categories are
                // refreshed instead of rebuilding the control.
                m_ProfileViewer.UpdateButtons();
                oDetailFdmPrintOption.RefreshCategoryView();
            }
            if (!m_DetailSettingPanel.Controls.Contains(oDetailFdmPrintOption))
            {
                m_DetailSettingPanel.Controls.Add(oDetailFdmPrintOption);
            }
        }

        /// <summary>
        /// Sets the detail view's selected item key to an empty string, but only once the detail
        /// view exists.
        /// </summary>
        private void On_Click_SettingTab(object sender, EventArgs e)
        {
            HyDetailOptionView detail_control = m_ControlSet[1] as HyDetailOptionView;
            if (detail_control != null)
            {
                detail_control.setSelectedItemKey("");
            }
        }
        /// <summary>
        /// Stores "basic" or "detail" for the next On_Load.
        /// </summary>
        private void On_Selected_SettingTab(object sender, TabControlEventArgs e)
        {
            Properties.Settings.Default.SettingViewType = e.TabPageIndex == 0 ? "basic" : "detail";
            // Maps tab 0 to update type 1 (basic only) and tab 1 to update type 2 (detail only).
            UpdateSettingView(e.TabPageIndex + 1);
        }

        // OK 버튼 클릭
        private void On_OKButton_Click(object sender, EventArgs e)
        {
            // Closes the parent window rather than this form.
            m_Parent.Close();
        }

        //
        // OptionView 초기화 버튼 클릭 :: Default 버튼 클릭
        //
        private void On_DefaultButton_Click(object sender, EventArgs e)
        {
            // Captures, before the reset, the extruders whose "material_type" setting exists; only
            // these are checked against the device's material options afterwards.
            Dictionary<string, HyDefSettingOverrides> materials = new Dictionary<string, HyDefSettingOverrides>();

            // The extruder-to-material map is read before the reset so each extruder's profile can
            // be re-applied after it.
            Dictionary<string, string> extruder_materials = HyJsonSettingManager.GetInstance().GetExtruderProfile();
            foreach (string nr in extruder_materials.Keys)
            {
                HyDefSettingOverrides material_node = HyJsonSettingManager.GetInstance().FindSetting("material_type", nr);
                if (material_node != null)
                {
                    materials.Add(nr, material_node);
                }
            }


            HyPrintSetting setting = HyOptionManager.GetInstance().PrintSetting;

            // CMD_OPTION_TO_DEFAULT을 2번 실행해야, defult로 만들어지는 문제를 해결하기 위한 코드.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_OPTION_TO_DEFAULT);
            // The device-changed command is sent with the currently selected device, so the reset
            // reloads that same device.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_DEVICE_CHANGED, setting.SelectedDevice, true);

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SEAM_TYPE_CONTROL, false);

            // Re-applies each extruder's saved material and marks the G-code dirty once per
            // extruder.
            foreach (string extruder_nr in extruder_materials.Keys)
            {
                string material_type = extruder_materials[extruder_nr];

                HyJsonSettingManager.GetInstance().SetExtruderProfile(extruder_nr, material_type);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            }



            bool IS_DUAL_EXTRUDER = HyJsonSettingManager.GetInstance().IS_DUAL_EXTRUDER;
            foreach (string extruder_nr in materials.Keys)
            {
                HyDefSettingOverrides material_node = materials[extruder_nr];

                // Compares the material now set for this extruder with the device's material_type
                // options; a material the device does not list is replaced by the device default.
                HyDefSettingOverrides default_material_node = HyJsonSettingManager.GetInstance().FindExtruderSetting(extruder_nr, "material_type");
                string my_material_type = HyJsonSettingManager.GetInstance().GetMaterialType(extruder_nr);
                if (!default_material_node.Options.ContainsKey(my_material_type))
                {
                    string default_device_material = HyJsonSettingManager.GetInstance().GetDeviceDefaultMaterial(default_material_node.Options);

                    HyOptionManager.GetInstance().LoadMaterial(extruder_nr, default_device_material);
                    my_material_type = default_device_material;

                    // 디아망 프린터를 새로 추가하면 재료 옵션의 기본값이 적용이 안 되는 문제가 있어 기본값인 경우 다시 취합해준다.
                    HyJsonSettingManager.GetInstance().LoadDefaultValue();
                    // 바뀐 값을 저장한다.
                    HyJsonSettingManager.GetInstance().SaveExist();
                }

                // 노즐1을 노즐0 재료에 맞는 서포트 재료로 설정한다.
                if (IS_DUAL_EXTRUDER && extruder_nr.Equals("0"))
                {
                    // 노즐1을 노즐0 재료에 맞는 서포트 재료로 설정한다.
                    HyOptionManager.GetInstance().LoadMaterial("1", GalleDex.GetSupportMaterialType(my_material_type));

                    // 디아망 프린터를 새로 추가하면 재료 옵션의 기본값이 적용이 안 되는 문제가 있어 기본값인 경우 다시 취합해준다.
                    HyJsonSettingManager.GetInstance().LoadDefaultValue();
                    // 바뀐 값을 저장한다.
                    HyJsonSettingManager.GetInstance().SaveExist();
                    // After extruder "0" sets extruder "1" to a matching support material, the
                    // loop ends, so keys enumerated after "0" are not checked.
                    break;
                }
            }
            // Repaints the profile list so it shows the reset materials.
            m_ProfileViewer.Refresh();
        }

        //
        // OptionView Value 변경
        //
        private void On_DetailValueChanged(HySettingNode oRootNode)
        {
            (HyModeManager.GetInstance().GetContext() as Engine3D.Hy3DControl).Get3DView().UpdateDetailOption();

            //층 높이가 변경되었다면 즉시 적용하여 모델을 올려준다.
            if (oRootNode.Id == "layer_height")
            {
                // Public flag that other code can read; this method only sets it.
                m_bLayerHeightChanged = true;
            }
            else if (oRootNode.Id == "material_type")
            {
                m_ProfileViewer.Refresh();
                // 프로파일과 이미지가 바뀔 수 있어서 위와 같이 처리됨.
            }

            // Marks the form changed, which raises FormValueChanged, then repaints both panels.
            ValueChanged = true;
            ExistControlRefresh();
        }

        /// <summary>
        /// Raised by the basic control for any option edit; it follows the same changed-and-repaint
        /// path as a detail edit.
        /// </summary>
        private void OnBasePrintOptionChanged()
        {
            ValueChanged = true;
            ExistControlRefresh();
        }

        /// <summary>
        /// Switches to the detail tab first, then asks the detail view to open the given category
        /// and item.
        /// </summary>
        private void OnMoveDetailSetting(string category_key, string item_key, string item_text)
        {
            m_SettingTabControl.SelectTab(1);

            HyDetailOptionView detail_control = m_ControlSet[1] as HyDetailOptionView;
            if (detail_control != null)
            {
                detail_control.setCategory(category_key, item_key, item_text);
            }
        }
        /// <summary>
        /// Same as OnMoveDetailSetting, but opens only a category.
        /// </summary>
        private void OnMoveDetailCategory(string category_key)
        {
            m_SettingTabControl.SelectTab(1);

            HyDetailOptionView detail_control = m_ControlSet[1] as HyDetailOptionView;
            if (detail_control != null)
            {
                detail_control.setCategory(category_key);
            }
        }

        /// <summary>
        /// A profile change needs a layout rebuild, not just a repaint, so both panels run
        /// RefreshLayout.
        /// </summary>
        private void On_DetailProfileChanged()
        {
            ValueChanged = true;
            UpdateUserControl();
        }

        /// <summary>
        /// The detail list mode changed, so both panels rebuild their layout without marking the
        /// form changed.
        /// </summary>
        private void On_DetailViewerModeChanged()
        {
            UpdateUserControl();
        }
        //-------------------------------------
        // Show Method
        //-------------------------------------
        private void OnActivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets the node's device setting for the extruder currently selected in the profile
        /// list.
        /// </summary>
        private void On_DetailResetClicked(HySettingNode oSettingNode)
        {
            string sExtruderNr = m_ProfileViewer.SelectedExtruderNr;

            HyJsonSettingManager.GetInstance().UpdateDeviceSetting(sExtruderNr, oSettingNode.Id, false);
        }

        /// <summary>
        /// Passes the chosen extruder to both option controls and updates the bed temperature
        /// setting for it, then refreshes both views with update type 0.
        /// </summary>
        private void On_SelectionExtruderChanged(string extruder_nr)
        {
            HyDetailOptionView detail_control = m_ControlSet[1] as HyDetailOptionView;
            detail_control.setDetailViewExtruderNr(extruder_nr);

            HyBasicPrintOption basic_control = m_ControlSet[0] as HyBasicPrintOption;
            basic_control.SelectedExtruderNr = extruder_nr;
            HyJsonSettingManager.GetInstance().UpdateBedTemperatureSetting(extruder_nr);

            UpdateSettingView();
        }

        /// <summary>
        /// Repaints the form, then resets and saves the stored scroll position before the views
        /// update; it then marks the form changed through OnBasePrintOptionChanged.
        /// </summary>
        private void On_UserProfile_ProfileChanged()
        {
            Refresh();
           
            // The saved scroll position is set to 0 and saved before UpdateSettingView runs.
            Properties.Settings.Default.Print_OptionView_Scroll_Position = 0;
            Properties.Settings.Default.Save();
            UpdateSettingView();

            OnBasePrintOptionChanged();
        }

        /// <summary>
        /// Only a user close is cancelled and reported through FormHidden; closes for other reasons
        /// go ahead.
        /// </summary>
        private void OnFrmClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                if (FormHidden != null)
                {
                    FormHidden(this, EventArgs.Empty);
                }
            }
        }

        private void OnFrmClosed(object sender, FormClosedEventArgs e)
        {
        }

        //-------------------------------------
        // Helper Method
        //-------------------------------------
        public void UpdateSettingView(int updateType = 0)
        {
            // updateType
            //         0 : Basic, Detail  모두 설정값을 UPDATE
            //         1 : Basic          BASIC 하게 된 경우
            //         2 : Detail         Detail하게 된 경우
            //         3 : Basic, Detail, Profile  모두 설정값을 UPDATE
            HyBasicPrintOption oBasicFdmPrintOption = m_ControlSet[0] as HyBasicPrintOption;
            // Both lookups return null before the first show, so every case checks for null before
            // updating.
            HyDetailOptionView oDetailFdmPrintOption = m_ControlSet[1] as HyDetailOptionView;
            // Values outside 0–3 update nothing; type 3 also repaints the profile list.
            switch (updateType)
            {
                case 0:
                    if (oBasicFdmPrintOption != null) oBasicFdmPrintOption.UpdatePrintOption(true);
                    if (oDetailFdmPrintOption != null) oDetailFdmPrintOption.UpdatePrintOption("");
                    break;
                case 1:
                    if (oBasicFdmPrintOption != null) oBasicFdmPrintOption.UpdatePrintOption(true);
                    break;
                case 2:
                    if (oDetailFdmPrintOption != null) oDetailFdmPrintOption.UpdatePrintOption("");
                    break;
                case 3:
                    if (oBasicFdmPrintOption != null) oBasicFdmPrintOption.UpdatePrintOption(true);
                    if (oDetailFdmPrintOption != null) oDetailFdmPrintOption.UpdatePrintOption("");
                    if (m_ProfileViewer != null) m_ProfileViewer.Refresh();
                    break;
            }
        }

        #region Interface IHyFormEditor
        /// <summary>
        /// Entry point for commands sent to this editor.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, params object[] arrArgs)
        {
            // Off the UI thread, the call is queued with BeginInvoke and returns before the
            // command is handled.
            if (InvokeRequired == true)
            {
                // arrArgs is boxed as one element of the argument array, so _UpdateStatus receives
                // it as a single array rather than spread out.
                this.BeginInvoke(new Action<object, HyCommandType, object[]>(_UpdateStatus), new object[] { sender, eCommand, arrArgs });
                return;
            }
            _UpdateStatus(sender, eCommand, arrArgs);
        }

        /// <summary>
        /// Slicing-view commands disable both setting panels; slice end, done, fail, G-code dirty,
        /// the modeling view and exit preparation enable them again.
        /// </summary>
        private void _UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_QUBICREATOR_CLOSED:
                    break;
                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
                    {
                        // The one-argument call resolves to Form.OnActivated, which raises the
                        // Activated event; it does not call the private two-argument method.
                        OnActivated(EventArgs.Empty);
                        break;
                    }
                case HyCommandType.CMD_MODEL_SLICE_END:
                case HyCommandType.CMD_GCODE_SETDIRTY:
                    {
                        m_BaseSettingPanel.Enabled = m_DetailSettingPanel.Enabled = true;
                        break;
                    }
                case HyCommandType.CMD_VIEW_SLICING:
                    {
                        m_BaseSettingPanel.Enabled = m_DetailSettingPanel.Enabled = false;
                        break;
                    }

                case HyCommandType.CMD_SLICE_DONE:
                case HyCommandType.CMD_SLICE_FAIL:
                    {
                        m_BaseSettingPanel.Enabled = m_DetailSettingPanel.Enabled = true;
                        break;
                    }

                case HyCommandType.CMD_VIEW_MODELING:
                    {
                        m_BaseSettingPanel.Enabled = m_DetailSettingPanel.Enabled = true;
                        break;
                    }

                case HyCommandType.CMD_COMM_MIRETO_PLUGIN:
                case HyCommandType.CMD_COMM_DEVICE_NAME_UPDATE:
                    break;
                // A CMD_OPTION_TO_DEFAULT delivered here reloads the default values and raises
                // FormValueChanged.
                case HyCommandType.CMD_OPTION_TO_DEFAULT:
                    {
                        UpdateForDefaultSetting();

                        ValueChanged = true;
                        break;
                    }
                // Reloads the saved current values for the device, then rebuilds the panel
                // layouts.
                case HyCommandType.CMD_DEVICE_CHANGED:
                    UpdateForDeviceChanged();
                    break;
                case HyCommandType.CMD_PREPARE_EXIT:
                    m_BaseSettingPanel.Enabled = m_DetailSettingPanel.Enabled = true;
                    break;
                case HyCommandType.CMD_UPDATE_DETAIL_LISTVIEW:
                {
                    (m_ControlSet[1] as HyDetailOptionView).RefreshDetailViewer();
                }
                break;
            }
        }


        //
        // 장치 선택시 다시 그려줌
        //
        private void UpdateForDeviceChanged()
        {
            // 기 설정한  "현재 사용 세팅값"  을 로드하고, 기 설정이 없으면 "기본값"으로 표시
            HyOptionManager.GetInstance().ReloadOption(false);

            // The reload changes which controls and values apply, so the layout is rebuilt instead
            // of just repainted.
            UpdateUserControl();
        }

        //
        // 기본 설정
        //
        private void UpdateForDefaultSetting()
        {
            // The stored profile name is cleared and saved before the defaults load.
            Properties.Settings.Default.Print_Option_ProfileName = "";
            Properties.Settings.Default.Save();

            // 기본값으로 로드하여 리프레쉬
            HyOptionManager.GetInstance().ReloadOption(true);

            UpdateUserControl();
        }

        /// <summary>
        /// Each panel holds at most the one option control added on show, so index 0 is that
        /// control; empty panels are skipped.
        /// </summary>
        private void ExistControlRefresh()
        {
            if (m_BaseSettingPanel.Controls.Count > 0)
            {
                // 출력 설정값이 Refresh 되면, 실시간 예상 시간 계산
                m_BaseSettingPanel.Controls[0].Refresh();
            }

            if (m_DetailSettingPanel.Controls.Count > 0)
            {
                // 출력 설정값이 Refresh 되면, 실시간 예상 시간 계산
                m_DetailSettingPanel.Controls[0].Refresh();
            }
        }

        /// <summary>
        /// Calls RefreshLayout on each panel's control when it implements IHyUserControl, then
        /// repaints the profile list.
        /// </summary>
        private void UpdateUserControl()
        {
            if (m_BaseSettingPanel.Controls.Count > 0)
            {
                IHyUserControl control = m_BaseSettingPanel.Controls[0] as IHyUserControl;
                if (control != null) control.RefreshLayout();
            }

            if (m_DetailSettingPanel.Controls.Count > 0)
            {
                IHyUserControl control = m_DetailSettingPanel.Controls[0] as IHyUserControl;
                if (control != null) control.RefreshLayout();
            }

            // 슬라이스 설정값이 바껴서 프로파일 선택 정도가 바껴야함
            m_ProfileViewer.Refresh();
        }
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
        }

        public void RefreshStatus()
        {
        }

        /// <summary>
        /// Registers this instance under HY_FORM_EDITOR_NAME.
        /// </summary>
        public void RegisterEditor()
        {
            // Form Editor를 등록
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            // Form Editor를 해제
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
        }

        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        { }

        public void LoadGuiParameter() { }
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel m_BottomPanel;
        private System.Windows.Forms.Button m_BtnDefault;
        private System.Windows.Forms.Panel m_BaseSettingPanel;
        private System.Windows.Forms.Panel m_DetailSettingPanel;
        private System.Windows.Forms.Button m_BtnOK;
        private System.Windows.Forms.TabControl m_SettingTabControl;
        private System.Windows.Forms.TabPage m_BaseSettingTabPage;
        private System.Windows.Forms.TabPage m_DetailSettingTabPage;
        private UIComponents.HyUserProfileControl m_ProfileViewer;

        /// <summary>
        /// Set when the detail view reports a layer_height change.
        /// </summary>
        public bool m_bLayerHeightChanged;
        /// <summary>
        /// Disposes the designer components container, if any, before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Docks the profile list 187 px wide on the left and a 48 px button bar at the bottom, and
        /// places the tab control from x 190. The profile list's callbacks are cleared here and
        /// subscribed in On_Load. OK is also the CancelButton, so Esc runs the OK handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_BottomPanel = new System.Windows.Forms.Panel();
            this.m_BtnDefault = new System.Windows.Forms.Button();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.m_BaseSettingPanel = new System.Windows.Forms.Panel();
            this.m_DetailSettingPanel = new System.Windows.Forms.Panel();
            this.m_SettingTabControl = new System.Windows.Forms.TabControl();
            this.m_BaseSettingTabPage = new System.Windows.Forms.TabPage();
            this.m_DetailSettingTabPage = new System.Windows.Forms.TabPage();
            this.m_ProfileViewer = new Ralrabex.UIs.UIComponents.HyUserProfileControl();
            this.m_BottomPanel.SuspendLayout();
            this.m_SettingTabControl.SuspendLayout();
            this.m_BaseSettingTabPage.SuspendLayout();
            this.m_DetailSettingTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_BottomPanel
            // 
            this.m_BottomPanel.Controls.Add(this.m_BtnDefault);
            this.m_BottomPanel.Controls.Add(this.m_BtnOK);
            this.m_BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_BottomPanel.Location = new System.Drawing.Point(0, 613);
            this.m_BottomPanel.Name = "m_BottomPanel";
            this.m_BottomPanel.Size = new System.Drawing.Size(882, 48);
            this.m_BottomPanel.TabIndex = 3;
            // 
            // m_BtnDefault
            // 
            this.m_BtnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnDefault.Location = new System.Drawing.Point(687, 5);
            this.m_BtnDefault.Name = "m_BtnDefault";
            this.m_BtnDefault.Size = new System.Drawing.Size(91, 35);
            this.m_BtnDefault.TabIndex = 2;
            this.m_BtnDefault.Text = "Default";
            this.m_BtnDefault.UseVisualStyleBackColor = true;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnOK.Location = new System.Drawing.Point(784, 5);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(91, 35);
            this.m_BtnOK.TabIndex = 1;
            this.m_BtnOK.Text = "OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            // 
            // m_BaseSettingPanel
            // 
            this.m_BaseSettingPanel.Location = new System.Drawing.Point(0, 0);
            this.m_BaseSettingPanel.Name = "m_BaseSettingPanel";
            this.m_BaseSettingPanel.Size = new System.Drawing.Size(684, 586);
            this.m_BaseSettingPanel.TabIndex = 0;
            // 
            // m_DetailSettingPanel
            // 
            this.m_DetailSettingPanel.Location = new System.Drawing.Point(0, 0);
            this.m_DetailSettingPanel.Name = "m_DetailSettingPanel";
            this.m_DetailSettingPanel.Size = new System.Drawing.Size(684, 586);
            this.m_DetailSettingPanel.TabIndex = 0;
            // 
            // m_SettingTabControl
            // 
            this.m_SettingTabControl.Controls.Add(this.m_BaseSettingTabPage);
            this.m_SettingTabControl.Controls.Add(this.m_DetailSettingTabPage);
            this.m_SettingTabControl.Location = new System.Drawing.Point(190, 2);
            this.m_SettingTabControl.Name = "m_SettingTabControl";
            this.m_SettingTabControl.SelectedIndex = 0;
            this.m_SettingTabControl.Size = new System.Drawing.Size(692, 610);
            this.m_SettingTabControl.TabIndex = 4;
            // 
            // m_BaseSettingTabPage
            // 
            this.m_BaseSettingTabPage.Controls.Add(this.m_BaseSettingPanel);
            this.m_BaseSettingTabPage.Location = new System.Drawing.Point(4, 22);
            this.m_BaseSettingTabPage.Name = "m_BaseSettingTabPage";
            this.m_BaseSettingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_BaseSettingTabPage.Size = new System.Drawing.Size(684, 584);
            this.m_BaseSettingTabPage.TabIndex = 0;
            this.m_BaseSettingTabPage.Text = "Base";
            this.m_BaseSettingTabPage.UseVisualStyleBackColor = true;
            // 
            // m_DetailSettingTabPage
            // 
            this.m_DetailSettingTabPage.Controls.Add(this.m_DetailSettingPanel);
            this.m_DetailSettingTabPage.Location = new System.Drawing.Point(4, 22);
            this.m_DetailSettingTabPage.Name = "m_DetailSettingTabPage";
            this.m_DetailSettingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_DetailSettingTabPage.Size = new System.Drawing.Size(684, 584);
            this.m_DetailSettingTabPage.TabIndex = 1;
            this.m_DetailSettingTabPage.Text = "Detail";
            this.m_DetailSettingTabPage.UseVisualStyleBackColor = true;
            // 
            // m_ProfileViewer
            // 
            this.m_ProfileViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.m_ProfileViewer.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_ProfileViewer.Location = new System.Drawing.Point(0, 0);
            this.m_ProfileViewer.Margin = new System.Windows.Forms.Padding(0);
            this.m_ProfileViewer.Name = "m_ProfileViewer";
            this.m_ProfileViewer.On_SelectionExtruder_Changed = null;
            this.m_ProfileViewer.On_UserProfile_OptionChanged = null;
            this.m_ProfileViewer.SelectedExtruderNr = "0";
            this.m_ProfileViewer.Size = new System.Drawing.Size(187, 613);
            this.m_ProfileViewer.TabIndex = 5;
            // 
            // Init
            // 
            this.AutoSize = true;
            this.CancelButton = this.m_BtnOK;
            this.ClientSize = new System.Drawing.Size(882, 661);
            this.Controls.Add(this.m_ProfileViewer);
            this.Controls.Add(this.m_BottomPanel);
            this.Controls.Add(this.m_SettingTabControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmPrinterSettingFdm";
            this.Load += new System.EventHandler(this.On_Load);
            this.m_BottomPanel.ResumeLayout(false);
            this.m_SettingTabControl.ResumeLayout(false);
            this.m_BaseSettingTabPage.ResumeLayout(false);
            this.m_DetailSettingTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
