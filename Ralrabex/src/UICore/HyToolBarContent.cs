/*
 * Builds and drives the editor toolbar strip. On construction it sizes and places itself, creates
 * a 2D toolbar implementation and registers it with the manager, then fills itself with button
 * groups laid out left to right. Every button is stored under its action and wired to one click
 * handler. That handler either toggles the drop-down state or turns the action into commands,
 * print-control calls, dialogs, or the G-code save and print routines. Mouse input reaches buttons
 * through a picker that remembers the last hit node so its touch state can be cleared. Resizing,
 * repositioning and language changes walk the same groups and button dictionary again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using OpenTK;
using Velvovik.WinFormsUI.Profile;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Util;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Communication;
using System.Windows.Forms;
using Ralrabex.Properties;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.UICore.JsonDefinition;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UIs;

namespace Ralrabex.UICore
{
    /// <summary>
    /// Editor에서 사용하는 HyToolBarContent 컨테이너 정의
    /// </summary>
    public class HyToolBarContent : HyNode
    {
        /// <summary>
        /// Left offset of the first visible group. InitializeItems and UpdatePosition both start
        /// the chain here, and each later group is placed at the previous group's X plus its width.
        /// The value is static and is read from the theme once.
        /// </summary>
        private static int MARGINE_LEFT = HyMiretoConstant.Theme.TOOL_BAR_PADDING_LEFT;

        //! PickNode 가리킴.
        private HyNode m_LastPickedNode = null;

        /// <summary>
        /// Holds one entry per button action. Dictionary.Add throws ArgumentException on a
        /// duplicate key, so each action can be registered only once in InitializeItems. Layer
        /// control, pause, stop and connection status are created only under conditions, so their
        /// keys may be absent and lookups go through FindButton or ContainsKey.
        /// </summary>
        private Dictionary<HyButtonAction, HyButton> m_DicButtons;
        /// <summary>
        /// Used only by OnTouchEventSync to find the node under a pointer position inside this
        /// toolbar.
        /// </summary>
        private HyPicker m_Picker = new HyPicker();
        /// <summary>
        /// Every button created in InitializeItems calls UpdateIcon on this object, and the click
        /// handler uses it to track the drop-down state, so it must be set before any item is
        /// built.
        /// </summary>
        private HyToolBarImplement_2D m_TooBarImplement;

        /// <summary>
        /// HyToolBarContent 생성자. 기본 배경색은 HyMiretoConstant.Theme.TASK_BAR_BACK_END_COLOR. 크기는 인자로 받는다. 생성하면서 기본 버튼들도 생성한다.
        /// </summary>
        /// <param name="oContext">this를 할당</param>
        /// <param name="nWidth">width</param>
        /// <param name="nHeight">height</param>
        internal HyToolBarContent(HyToolBarManager oContext, int nWidth, int nHeight)
            : base(oContext)
        {
            // The dictionary is created before InitializeItems runs, because every button is added
            // to it as it is made.
            m_DicButtons = new Dictionary<HyButtonAction, HyButton>();

            // Size is assigned before the content and items are built, so the toolbar already has
            // its dimensions when children are attached and laid out.
            SetSize(nWidth, nHeight);
            InitializeContent();

            // ToolBar 다루는 매니저 생성
            m_TooBarImplement = new HyToolBarImplement_2D();
            // The implementation is handed to the manager and then used here. InitializeItems
            // comes after this line because it dereferences m_TooBarImplement for every button and
            // would throw NullReferenceException if the field were still null.
            oContext.SetToolBarImplement(m_TooBarImplement);

            InitializeItems();
        }

        /// <summary>
        /// HyToolBarContent의 내용 설정, 별다른 내용은 없음.
        /// </summary>
        private void InitializeContent()
        {
            // The background colour stored on the node is the theme's end colour. RenderNode reads
            // the theme start, mid and end colours directly to draw the background.
            Visible = true;
            BGColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;

            // Puts the toolbar directly under the text menu: X is 0 and Y equals the theme's menu
            // height.
            Location = new Point(0, HyMiretoConstant.Theme.TEXT_MENU_HEIGHT);
        }

        /// <summary>
        /// True only while UpdateIconsForResize is rebuilding group children. RenderNode returns at
        /// once while it is set, so a render during the rebuild draws nothing instead of groups
        /// whose buttons are partly removed.
        /// </summary>
        private bool IconUpdate { get; set; }

        /// <summary>
        /// ToolBar의 아이템들 초기화.
        /// </summary>
        private void InitializeItems()
        {
            // 파일 그룹 < 열기, 마이미니팩토리, 출력 기록 >
            HyNodeGroup oGroup = new HyNodeGroup(m_Context, HyToolStripGroup.GROUP_FILE);
            // Every group shares the same background colour and separate outline mode. The first
            // group starts at MARGINE_LEFT, and each group after it is positioned from the
            // location and size of the group before it.
            oGroup.BGColor = HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR;
            oGroup.Name = "File";
            oGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            oGroup.SetPosition(MARGINE_LEFT, 0);

            // FILE Open
            HyButtonEx oButtonOpen = new HyButtonEx(m_Context);
            // Every button below follows the same order. Assign the action first, because
            // UpdateIcon is called after it. Then subscribe OnButtonEventHandled, add the button
            // to its group, and record it in m_DicButtons under that action.
            oButtonOpen.ButtonAction = HyButtonAction.FILE_OPEN;
            m_TooBarImplement.UpdateIcon(oButtonOpen);
            oButtonOpen.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oButtonOpen);
            m_DicButtons.Add(oButtonOpen.ButtonAction, oButtonOpen);

            // MiniFactory View
            HyButtonToggle oMiniFactoryButton = new HyButtonToggle(m_Context);
            // The MiniFactory toggle starts enabled, visible and off. The handler forwards its
            // current Toggle value with the web-view command, so the same button both opens and
            // closes that view.
            oMiniFactoryButton.ButtonAction = HyButtonAction.OPEN_MINIFACTORY_VIEW;
            m_TooBarImplement.UpdateIcon(oMiniFactoryButton);
            oMiniFactoryButton.Enable = true;
            oMiniFactoryButton.Visible = true;
            oMiniFactoryButton.Toggle = false;
            oMiniFactoryButton.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oMiniFactoryButton);
            m_DicButtons.Add(oMiniFactoryButton.ButtonAction, oMiniFactoryButton);

            // History View
            HyButtonToggle oHistoryView = new HyButtonToggle(m_Context);
            // The history toggle starts off. Like the MiniFactory toggle, its Toggle state is sent
            // as the command argument when it is clicked.
            oHistoryView.ButtonAction = HyButtonAction.VIEW_PRINT_HISTORY;
            m_TooBarImplement.UpdateIcon(oHistoryView);
            oHistoryView.ButtonEventHandler += OnButtonEventHandled;
            oHistoryView.Toggle = false;
            oGroup.AddChild(oHistoryView);
            m_DicButtons.Add(oHistoryView.ButtonAction, oHistoryView);

            // Once a group is filled, it is attached to this toolbar. Child order is the order in
            // which UpdatePosition, UpdateIconsForResize and RenderNode visit the groups.
            AddChild(oGroup);

            // 컨트롤 그룹 < 이동 토글, 레이어 제어, 바닥면 배치 >
            HyNodeGroup oPrevGroup = oGroup;
            oGroup = new HyNodeGroup(m_Context, HyToolStripGroup.GROUP_CONTROL);
            oGroup.BGColor = HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR;
            oGroup.Name = "Control";
            oGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            // The control group's X is computed from the file group after its three buttons were
            // added. For example, a file group at X 10 with width 120 puts this group at X 130.
            oGroup.SetPosition(oPrevGroup.Location.X + oPrevGroup.Size.Width, 0);

            // 이동 토글 버튼
            HyButtonToggle oToggle = new HyButtonToggle(m_Context);
            oToggle.ButtonAction = HyButtonAction.EDIT_MANIPULATOR;
            m_TooBarImplement.UpdateIcon(oToggle);
            oToggle.Enable = false;
            // The manipulator toggle restores its last state from user settings. The click handler
            // writes and saves that setting again, so the state survives a restart. The button
            // starts disabled.
            oToggle.Toggle = Ralrabex.Properties.Settings.Default.ManipulatorToggle;
            oToggle.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oToggle);
            m_DicButtons.Add(oToggle.ButtonAction, oToggle);

            HyButtonToggle oLayerControl;
            // The layer-control toggle exists only when IsFDM reports true for HY_DEVICE_UNKNOWN.
            // Otherwise no EDIT_LAYERCONTROL entry is added, and FindButton returns null for that
            // action.
            if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
            {
                oLayerControl = new HyButtonToggle(m_Context);
                oLayerControl.ButtonAction = HyButtonAction.EDIT_LAYERCONTROL;
                m_TooBarImplement.UpdateIcon(oLayerControl);
                oLayerControl.Enable = false;
                oLayerControl.Toggle = false;
                oLayerControl.ButtonEventHandler += OnButtonEventHandled;
                oGroup.AddChild(oLayerControl);
                m_DicButtons.Add(oLayerControl.ButtonAction, oLayerControl);
            }

            // 물체 회전
            HyButtonEx oAutoposition = new HyButtonEx(m_Context);
            // The orient-on-surface button starts disabled. Its click sends a start command with
            // no argument.
            oAutoposition.ButtonAction = HyButtonAction.EDIT_ORIENTONSURFACE;
            m_TooBarImplement.UpdateIcon(oAutoposition);
            oAutoposition.Enable = false;
            oAutoposition.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oAutoposition);
            m_DicButtons.Add(oAutoposition.ButtonAction, oAutoposition);


            AddChild(oGroup);

            // 그룹 정렬
            oPrevGroup = oGroup;
            oGroup = new HyNodeGroup(m_Context, HyToolStripGroup.GROUP_VIEW);
            oGroup.BGColor = HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR;
            // This view group is attached after the control group and is positioned right after
            // it, using that group's final width.
            oGroup.Name = "Control";
            oGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            oGroup.SetPosition(oPrevGroup.Location.X + oPrevGroup.Size.Width, 0);

            // 모든 모델을 한 화면에 보여줌
            HyButtonEx oFitScreen = new HyButtonEx(m_Context);
            oFitScreen.ButtonAction = HyButtonAction.VIEW_ACTION_FIT;
            m_TooBarImplement.UpdateIcon(oFitScreen);
            oFitScreen.Enable = false;
            oFitScreen.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oFitScreen);
            m_DicButtons.Add(oFitScreen.ButtonAction, oFitScreen);

            // 전부 재배치.
            HyButtonEx oPositionAll = new HyButtonEx(m_Context);
            oPositionAll.ButtonAction = HyButtonAction.AUTO_POSITION;
            m_TooBarImplement.UpdateIcon(oPositionAll);
            oPositionAll.Enable = false;
            oPositionAll.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oPositionAll);
            m_DicButtons.Add(oPositionAll.ButtonAction, oPositionAll);

            // 모델 보기 모드.
            HyDropDownButton oModeView = new HyDropDownButton(m_Context, HyDropDownContentType.DROP_DOWN_CONTENT_VIEW_MODE);
            // The drop-down is registered under VIEW_MODE_CENTER. The click handler intercepts it
            // by type rather than by action, so its clicks only start or stop the drop-down and
            // never reach the action switch.
            oModeView.ButtonAction = HyButtonAction.VIEW_MODE_CENTER;
            m_TooBarImplement.UpdateIcon(oModeView);
            oModeView.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oModeView);
            m_DicButtons.Add(oModeView.ButtonAction, oModeView);

            AddChild(oGroup);


            // 카메라 제어 그룹.
            oPrevGroup = oGroup;
            // The camera group holds three toggles: move, rotate and zoom. The click handler keeps
            // them mutually exclusive by clearing the other two whenever one is clicked.
            oGroup = new HyNodeGroup(m_Context, HyToolStripGroup.GROUP_CAMERA);
            oGroup.BGColor = HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR;
            oGroup.Name = "Camera Control";
            oGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            oGroup.SetPosition(oPrevGroup.Location.X + oPrevGroup.Size.Width, 0);

            // 카메라 이동 조작
            oToggle = new HyButtonToggle(m_Context);
            oToggle.ButtonAction = HyButtonAction.CAMERA_MOVE;
            m_TooBarImplement.UpdateIcon(oToggle);
            oToggle.ButtonEventHandler += OnButtonEventHandled;
            // The camera toggles all start off. The toggle's new state is sent with its command,
            // so switching a mode off is reported as well.
            oToggle.Toggle = false;
            oGroup.AddChild(oToggle);
            m_DicButtons.Add(oToggle.ButtonAction, oToggle);

            // 카메라 회전 조작
            oToggle = new HyButtonToggle(m_Context);
            oToggle.ButtonAction = HyButtonAction.CAMERA_ROTATE;
            m_TooBarImplement.UpdateIcon(oToggle);
            oToggle.ButtonEventHandler += OnButtonEventHandled;
            oToggle.Toggle = false;
            oGroup.AddChild(oToggle);
            m_DicButtons.Add(oToggle.ButtonAction, oToggle);

            // 카메라 줌 조작
            oToggle = new HyButtonToggle(m_Context);
            oToggle.ButtonAction = HyButtonAction.CAMERA_ZOOM;
            m_TooBarImplement.UpdateIcon(oToggle);
            oToggle.ButtonEventHandler += OnButtonEventHandled;
            oToggle.Toggle = false;
            oGroup.AddChild(oToggle);
            m_DicButtons.Add(oToggle.ButtonAction, oToggle);

            AddChild(oGroup);


            // 모델 보기 그룹
            HyNodeGroup oCameraGroup = oGroup;
            // oCameraGroup is kept because the model-view, slice-view and print-monitoring groups
            // are all placed at the same X, right after the camera group.
            oGroup = new HyNodeGroup(m_Context, HyToolStripGroup.GROUP_MODEL_VIEW);
            oGroup.BGColor = HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR;
            oGroup.Name = "Model View Group";
            oGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            oGroup.SetPosition(oCameraGroup.Location.X + oCameraGroup.Size.Width, 0);

            // 슬라이스
            HyButtonEx oSliceStart = new HyButtonEx(m_Context);
            oSliceStart.ButtonAction = HyButtonAction.SLICE_OPTION_1;
            m_TooBarImplement.UpdateIcon(oSliceStart);
            // The slice button starts enabled. Its click either offers to print already-loaded
            // G-code or opens the print options popup, depending on the mode manager state.
            oSliceStart.Enable = true;
            oSliceStart.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oSliceStart);
            m_DicButtons.Add(oSliceStart.ButtonAction, oSliceStart);

            // 슬라이스 준비 완료
            HyButtonEx oSlicePrepare = new HyButtonEx(m_Context);
            oSlicePrepare.ButtonAction = HyButtonAction.SLICE_PREPARE;
            m_TooBarImplement.UpdateIcon(oSlicePrepare);
            // The slice-prepare button starts enabled. Its handler refuses with a message when
            // there are no print models. Otherwise it may remove the prime tower and then switches
            // to the slicing view.
            oSlicePrepare.Enable = true;
            oSlicePrepare.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oSlicePrepare);
            m_DicButtons.Add(oSlicePrepare.ButtonAction, oSlicePrepare);


            AddChild(oGroup);


            // 슬라이스 보기 그룹
            HyNodeGroup oModelViewGroup = oGroup;
            oGroup = new HyNodeGroup(m_Context, HyToolStripGroup.GROUP_SLICE_VIEW);
            oGroup.BGColor = HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR;
            oGroup.Name = "Slice View Group";
            oGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            // The slice-view group gets the same X as the model-view group and starts hidden, so
            // the two share one slot. UpdatePosition only advances past groups that are visible.
            oGroup.SetPosition(oCameraGroup.Location.X + oCameraGroup.Size.Width, 0);
            oGroup.Visible = false;

            // 슬라이스
            HyButtonEx oSliceOption2 = new HyButtonEx(m_Context);
            oSliceOption2.ButtonAction = HyButtonAction.SLICE_OPTION_2;
            m_TooBarImplement.UpdateIcon(oSliceOption2);
            // The slice-view buttons start enabled. SLICE_OPTION_1 and SLICE_OPTION_2 share one
            // case in the click handler, so both behave the same.
            oSliceOption2.Enable = true;
            oSliceOption2.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oSliceOption2);
            m_DicButtons.Add(oSliceOption2.ButtonAction, oSliceOption2);

            // 종료
            HyButtonEx oSliceExit = new HyButtonEx(m_Context);
            // The exit button refuses while a full-step slicing run is flagged. Otherwise it sends
            // prepare-exit and then returns to the modeling view.
            oSliceExit.ButtonAction = HyButtonAction.SLICE_EXIT;
            m_TooBarImplement.UpdateIcon(oSliceExit);
            oSliceExit.Enable = true;
            oSliceExit.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oSliceExit);
            m_DicButtons.Add(oSliceExit.ButtonAction, oSliceExit);

            // G-Code 저장 
            HyButtonEx oSliceSave = new HyButtonEx(m_Context);
            // The save button runs SaveGCode. It can be enabled or disabled later through
            // updateGCodeButtonBySlicingFail.
            oSliceSave.ButtonAction = HyButtonAction.SLICE_SAVE;
            m_TooBarImplement.UpdateIcon(oSliceSave);
            oSliceSave.Enable = true;
            oSliceSave.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oSliceSave);
            m_DicButtons.Add(oSliceSave.ButtonAction, oSliceSave);

            // G-Code 출력 
            HyButtonEx oSlicePrint = new HyButtonEx(m_Context);
            // The print button runs PrintGCode. It is also covered by
            // updateGCodeButtonBySlicingFail.
            oSlicePrint.ButtonAction = HyButtonAction.SLICE_PRINT;
            m_TooBarImplement.UpdateIcon(oSlicePrint);
            oSlicePrint.Enable = true;
            oSlicePrint.ButtonEventHandler += OnButtonEventHandled;
            oGroup.AddChild(oSlicePrint);
            m_DicButtons.Add(oSlicePrint.ButtonAction, oSlicePrint);
            oSlicePrint.Enable = true;

            AddChild(oGroup);

            // 프린트 모니터링 그룹
            oGroup = new HyNodeGroup(m_Context, HyToolStripGroup.GROUP_PRINT_MONITORING);
            oGroup.BGColor = HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR;
            oGroup.Name = "Print Monitoring Group";
            oGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            oGroup.SetPosition(oCameraGroup.Location.X + oCameraGroup.Size.Width, 0);
            oGroup.Visible = false;

            // 프린트 일시정지
            if (HyOptionManager.GetInstance().Current != null && HyOptionManager.GetInstance().Current.Device.SupportedConnections != PrintOption.HySupportedPrintConnectType.PRINT_CONNECT_WIFI)
            {
                // The pause button is built only when a current option exists and its device's
                // supported connection is not the Wi-Fi value. With no current option, the null
                // check skips it and no PRINT_PAUSE entry exists. It starts disabled.
                HyButtonEx oPrintOption2 = new HyButtonEx(m_Context);
                oPrintOption2.ButtonAction = HyButtonAction.PRINT_PAUSE;
                m_TooBarImplement.UpdateIcon(oPrintOption2);
                oPrintOption2.ButtonEventHandler += OnButtonEventHandled;
                oPrintOption2.Enable = false;
                oGroup.AddChild(oPrintOption2);
                m_DicButtons.Add(oPrintOption2.ButtonAction, oPrintOption2);
            }
            // 프린트 취소
            if (HyOptionManager.GetInstance().Current != null && HyOptionManager.GetInstance().Current.Device.SupportedConnections != PrintOption.HySupportedPrintConnectType.PRINT_CONNECT_WIFI)
            {
                // The stop button uses the same condition as pause, so both are present or both
                // are absent. It starts disabled, and its click asks for confirmation before
                // stopping.
                HyButtonEx oPrintStop = new HyButtonEx(m_Context);
                oPrintStop.ButtonAction = HyButtonAction.PRINT_STOP;
                m_TooBarImplement.UpdateIcon(oPrintStop);
                oPrintStop.ButtonEventHandler += OnButtonEventHandled;
                oPrintStop.Enable = false;
                oGroup.AddChild(oPrintStop);
                m_DicButtons.Add(oPrintStop.ButtonAction, oPrintStop);
            }
            // The monitoring group is attached even when neither print button was created, so it
            // can exist with no children.
            AddChild(oGroup);

            // 정보 조회 그룹
            oGroup = new HyNodeGroup(m_Context, HyToolStripGroup.GROUP_INFO);
            oGroup.BGColor = HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR;
            oGroup.Name = "Information Group";
            oGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            // The information group is placed after the model-view group, which sits at the slot
            // shared with the slice-view and monitoring groups.
            oGroup.SetPosition(oModelViewGroup.Location.X + oModelViewGroup.Size.Width, 0);


            // 연결 상태
            if (HyOptionManager.GetInstance().Current != null && HyOptionManager.GetInstance().Current.Device.SupportedConnections != PrintOption.HySupportedPrintConnectType.PRINT_CONNECT_WIFI)
            {
                // The connection status button is built under the same current-option and
                // connection check as the print buttons. Its text is chosen later in
                // UpdateLanguage from the printer status.
                HyStatusButton oComPort = new HyStatusButton(m_Context);
                oComPort.ButtonAction = HyButtonAction.STATE_COM_CONNECTION;
                m_TooBarImplement.UpdateIcon(oComPort);
                // The enable state is taken from the printer status only when the Wi-Fi flag is
                // off. With the flag on, Enable is left at the button's default.
                if (!HyValue.USE_WIFI_CONNECTION)
                {
                    // The button is enabled for any printer status except NOT_CONNECTED.
                    oComPort.Enable = (HyPrintControlManager.GetInstance().GetPrinterStatus() == HyPrintStatus.NOT_CONNECTED ? false : true);
                }
                // The dot shows a printer that was connected before this toolbar was built.
                oComPort.SerialState = (HyPrintControlManager.GetInstance().GetPrinterStatus() == HyPrintStatus.NOT_CONNECTED ? HyComStatusType.COM_STATUS_DISCONNECTED : HyComStatusType.COM_STATUS_CONNECTED);
                // A connection button click sends the plug-in command and may also open the Wi-Fi
                // connection form.
                oComPort.ButtonEventHandler += OnButtonEventHandled;
                oGroup.AddChild(oComPort);
                m_DicButtons.Add(oComPort.ButtonAction, oComPort);
            }
            // The information group is attached after the monitoring group, even when no
            // connection button was created.
            AddChild(oGroup);


            
        }

        /// <summary>
        /// ToolbarContent 그룹 배치를 위한 위치 업데이트.
        /// </summary>
        internal void UpdatePosition()
        {
            // Repositions the groups after visibility changes, skipping hidden ones. For example,
            // with children A visible and 100 wide, B hidden, and C visible, A goes to
            // MARGINE_LEFT, B keeps its old position, and C goes to MARGINE_LEFT + 100.
            HyNode prevNode = null;

            foreach (HyNode childNode in Child)
            {
                if (childNode.Visible)
                {
                    if (prevNode == null)
                    {
                        // The first visible child found starts the chain at the left margin with Y
                        // 0. Every group sits on the toolbar's top edge.
                        childNode.SetPosition(MARGINE_LEFT, 0);
                    }
                    else
                    {
                        // Each later visible child starts where the previous visible one ends, so
                        // hidden groups leave no gap.
                        childNode.SetPosition(prevNode.Location.X + prevNode.Size.Width, 0);
                    }
                    prevNode = childNode;
                }
            }
        }

        /// <summary>
        /// 몇번째 버튼에서 클릭되었는지 확인하기 위해서 ID값으로 찾음.
        /// </summary>
        internal HyButton FindButton(HyButtonAction eAction)
        {
            // Returns null for actions that were never registered, such as layer control on a
            // non-FDM check or the print buttons when their connection condition failed. Callers
            // must handle null.
            if (m_DicButtons.ContainsKey(eAction))
            {
                return m_DicButtons[eAction];
            }
            return null;
        }

        /// <summary>
        /// 해당 그룹이 있는지 찾음.
        /// </summary>
        /// <param name="eType"></param>
        /// <returns></returns>
        internal HyNodeGroup FindGroup(HyToolStripGroup eType)
        {
            // Scans the direct children in order and returns the first group whose GroupType
            // matches. If there is none, or the child is not a HyNodeGroup, it returns null.
            foreach (var node in m_ArrChild)
            {
                if (node is HyNodeGroup)
                {
                    var nodeGroup = node as HyNodeGroup;
                    if (nodeGroup.GroupType == eType)
                    {
                        return nodeGroup;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 크기에 따른 이미지 변경.
        /// </summary>
        /// <param name="eSize"></param>
        internal void UpdateIconsForResize(HyToolStripSize eSize)
        {
            // Set first so RenderNode skips drawing while children are removed and re-added below.
            // It is cleared at the end of this method.
            IconUpdate = true;
            List<HyNode> listNodes = new List<HyNode>();

            HyNodeGroup _prevGroup = null;

            foreach (var node in Child)
            {
                if(node is HyNodeGroup)
                {
                    // The list is reused for each group, so it is cleared before collecting that
                    // group's visible children.
                    listNodes.Clear();
                        ((node as HyNodeGroup)).UpdateSize(eSize);

                    // The first group keeps its current position. Each later group is moved to the
                    // previous group's X plus its updated width.
                    if(_prevGroup != null)
                    {
                        node.SetPosition(_prevGroup.Location.X + _prevGroup.Size.Width, 0);
                    }

                    // Visible children are collected into the list first, instead of being removed
                    // inside this loop, so node.Child is not modified while it is being
                    // enumerated.
                    foreach (var child in node.Child)
                    {
                        if (child.Visible)
                        {
                            listNodes.Add(child);
                        }
                    }

                    // Visible children are removed and, below, re-added in their original order.
                    // Hidden children stay where they are, so the re-added buttons end up after
                    // any hidden ones.
                    foreach (var child in listNodes)
                    {
                        node.RemoveChild(child);
                    }

                    foreach (var child in listNodes)
                    {
                        // Only HyButtonEx instances are resized, given new icons and added back.
                        // Any other visible child removed above stays out of the group.
                        if (child is HyButtonEx && child.Visible)
                        {
                            (child as HyButtonEx).UpdateSize(eSize);
                            // A drop-down button also passes the HyButtonEx test, so it receives
                            // the base UpdateSize call and then a second call through its own
                            // type.
                            if (child is HyDropDownButton)
                            {
                                (child as HyDropDownButton).UpdateSize(eSize);
                            }

                            // The icon is refreshed after the resize, so the implementation sees
                            // the button's new size when it chooses the image.
                            m_TooBarImplement.UpdateIcon(child as HyButton);
                            node.AddChild(child);
                        }
                    }

                    // Records this group so the next group can be placed after its updated bounds.
                    // Non-group children do not change the chain.
                    _prevGroup = node as HyNodeGroup;
                }
            }
            IconUpdate = false;
        }

        /// <summary>
        /// Yields the registered buttons lazily from the dictionary. Changing m_DicButtons while a
        /// caller is still enumerating throws InvalidOperationException.
        /// </summary>
        internal IEnumerable<HyNode> GetAllIcons()
        {
            foreach (var node in m_DicButtons.Values)
            {
                yield return node;
            }
            
        }

        #region [Picking 혹은 입력된 이벤트 처리]

        /// <summary>
        /// HyApplicationView에서 마우스의 좌표를 받아 HyToolBarContent 안에 들어가는지 판정한다.
        /// </summary>
        /// <param name="eState">이벤트의 타입(Enter, Up, Move 등)이 들어간다.</param>
        /// <param name="nPosX">X 좌표</param>
        /// <param name="nPosY"></param>
        /// <returns></returns>
        internal HyNode OnTouchEventSync(HyTouchState eState, int nPosX, int nPosY)
        {
            // Finds the node under the pointer within this toolbar's subtree. A null result means
            // the point hit nothing pickable.
            HyNode pickedNode = m_Picker.Pick(this, nPosX, nPosY, true);

            if (pickedNode != null)
            {
                if (m_LastPickedNode != null)
                {
                    // When the pointer moves from one node to another, the previously picked
                    // node's TouchState is reset to NONE so it does not keep its old state.
                    if (pickedNode.Equals(m_LastPickedNode) == false)
                    {
                        m_LastPickedNode.TouchState = HyTouchState.NONE;
                    }
                }
                m_LastPickedNode = pickedNode;
                // The event is forwarded with the same coordinates to the node that was hit, and
                // that node is returned to the caller.
                pickedNode.HandleTouchEvent(eState, nPosX, nPosY);
                return pickedNode;
            }
            else
            {
                if (m_LastPickedNode != null)
                {
                    // When nothing is hit, the last picked node is reset and forgotten. Both
                    // branches return null, since pickedNode is null here.
                    m_LastPickedNode.TouchState = HyTouchState.NONE;
                    m_LastPickedNode = null;
                    return pickedNode;
                }
                return pickedNode;
            }
        }

        #endregion


        #region [Node Rendering]

        public override void RenderNode(Bitmap oBitmap)
        {
            // The Graphics object is created over the bitmap and disposed as soon as drawing ends.
            // IsDirty is then cleared even if the Graphics overload returned early.
            using (Graphics oGraphic = Graphics.FromImage(oBitmap))
            {
                RenderNode(oGraphic);
            }
            IsDirty = false;
        }

        public override void RenderNode(Graphics oGraphic)
        {
            if (!Visible)
            {
                return;
            }

            // Nothing is drawn while UpdateIconsForResize is moving children in and out of groups.
            if (this.IconUpdate)
            {
                return;
            }

            // When the start and end colours are equal, the whole surface is cleared to one colour
            // and the gradient brush is skipped.
            if (HyMiretoConstant.Theme.TOOL_BAR_BACK_START_COLOR.Equals(HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR))
            {
                oGraphic.Clear(HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR);
            }
            else
            {
                // The gradient runs vertically from Y 0 to the toolbar height, so the colour
                // changes from top to bottom and stays the same across each row.
                using (LinearGradientBrush oGlassBrush = new LinearGradientBrush(new Point(0, 0),
                                                           new Point(0, Size.Height),
                                                           HyMiretoConstant.Theme.TOOL_BAR_BACK_START_COLOR,
                                                           HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR))
                {
                    // Using ColorBlend class for interpolation
                    ColorBlend oColorBlend = new ColorBlend();

                    oColorBlend.Colors = new Color[3]{HyMiretoConstant.Theme.TOOL_BAR_BACK_START_COLOR,
                                                  HyMiretoConstant.Theme.TOOL_BAR_BACK_MID_COLOR,
                                                  HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR};


                    // The blend places the start colour at the top, the mid colour at 40% of the
                    // height, and the end colour at the bottom. For a 50-pixel-high toolbar, the
                    // mid colour falls at Y 20.
                    oColorBlend.Positions = new float[3] { 0f, 0.4f, 1f };

                    //Setting the ColorBlend property of the gradient
                    oGlassBrush.InterpolationColors = oColorBlend;

                    // The gradient fills the full toolbar rectangle before any child is drawn.
                    oGraphic.FillRectangle(oGlassBrush, 0, 0, Size.Width, Size.Height);
                }                
            }

            // Children are drawn after the background, in child order, so a later child paints
            // over an earlier one where they overlap.
            foreach (HyNode oChild in Child)
            {
                oChild.RenderNode(oGraphic);
            }
        }

        #endregion

        #region [Node Event]

        public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
        {
            // The toolbar itself never consumes touches. Input goes through OnTouchEventSync to
            // the picked child instead.
            return false;
        }

        #endregion

        #region [OnNode Event]
        public override void OnSizeChanged(int width, int height)
        {
            // Recomputes the content width on every size change.
            CalcContentSize();
        }

        private int CalcContentSize()
        {
            // Adds up GetWidth of every child, visible or hidden. With no children the result is
            // 0.
            int contWidth = 0;

            foreach (HyNode node in Child)
            {
                contWidth += node.GetWidth();
            }

            return contWidth;
        }

        #endregion


        #region [Event]
        /// <summary>
        /// HyButton들의 클릭이벤트가 여기로 들어온다.
        /// </summary>
        /// <param name="sender">어떤 버튼인지 정보가 들어있다.</param>
        private void OnButtonEventHandled(HyButton sender, HyTouchState eState, int xPos, int yPos)
        {
            // Drop-down buttons are handled by type before the action switch. Each click flips the
            // implementation between starting and stopping its drop-down event.
            if (sender is HyDropDownButton)
            {
                if (m_TooBarImplement.IsDropDownEventProcess())
                {
                    m_TooBarImplement.StopDropDrownEvent();
                }
                else
                {
                    m_TooBarImplement.StartDropDownEvent();
                }
            }
            else
            {
                // Every other button is dispatched by its action. An action with no case here does
                // nothing.
                switch (sender.ButtonAction)
                {
                    case HyButtonAction.FILE_OPEN:
                        {
                            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_LOAD);
                            break;
                        }
                    case HyButtonAction.VIEW_ACTION_FIT:
                        {
                            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GL_VIEW_FIT);
                            break;
                        }
                    case HyButtonAction.AUTO_POSITION:
                        {
                            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_AUTOPOSITION_REQ);
                            break;
                        }
                    case HyButtonAction.EDIT_MANIPULATOR:
                        {
                            // The toggle's new state is written to settings and saved before the
                            // command is sent. The constructor reads the same setting on the next
                            // launch.
                            Ralrabex.Properties.Settings.Default.ManipulatorToggle = (sender as HyButtonToggle).Toggle;
                            Ralrabex.Properties.Settings.Default.Save();
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANIPULATOR_STATE_UPDATE, Ralrabex.Properties.Settings.Default.ManipulatorToggle);
                            break;
                        }
                    case HyButtonAction.SET_ENVIRMENT:
                        {
                            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_FORM_SETTING_LOAD, true);
                            break;
                        }
                    case HyButtonAction.STATE_COM_CONNECTION:
                        {
                            // The plug-in command is sent asynchronously. The Wi-Fi form follows
                            // only when all of these hold: the Wi-Fi flag is on; there is no
                            // connected device or the current connection type is Wi-Fi; and the
                            // selected device is both FDM and Wi-Fi capable.
                            HyCommandManager.GetInstance().NotifyCommandAsync(sender, HyCommandType.CMD_COMM_PORT_PLUG_IN, true);
                            if((HyValue.USE_WIFI_CONNECTION
                               && (!HyPrintControlManager.GetInstance().IsExistConnectedDevice() || HyPrintControlManager.GetInstance().PrintConnectType == HyPrintConnectType.PRINT_CONNECT_WIFI))
                               && GalleDex.IsFDM(HyOptionManager.GetInstance().PrintSetting.SelectedDevice)
                               && GalleDex.IsWifiSupport(HyOptionManager.GetInstance().PrintSetting.SelectedDevice))
                            {
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_WIFI_CONNECTION);
                            }
                            break;
                        }

                    case HyButtonAction.SLICE_OPTION_1:
                    case HyButtonAction.SLICE_OPTION_2:
                        {
                            // When saved G-code is ready, the user is asked. Only Yes, with the
                            // G-code file present, sends the print command with the current device
                            // type. No, Cancel or a missing file does nothing. Otherwise the print
                            // options popup opens.
                            if (HyModeManager.GetInstance().IsReadyToPrintBySavedGCode == true)
                            {
                                if(MessageBox.Show("로드된 데이터를 이용하여 출력 진행 하시겠습니다.", "확인", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                                {
                                    if(File.Exists(HySliceManager.GetInstance().GCodePath))
                                    {
                                        HyDeviceName fullName = HyOptionManager.GetInstance().Current.Device.DeviceType;
                                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_USING_LOADED_GCODE, fullName);
                                    }
                                }
                            }
                            else
                            {
                                HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_POPUP_PRINTOPTIONS, true);
                            }
                            
                            break;
                        }
                    case HyButtonAction.PRINT_PAUSE:
                        {
                            // Pause is sent straight to the print control manager, with no
                            // confirmation.
                            HyPrintControlManager.GetInstance().PrintPause();
                            break;
                        }
                    case HyButtonAction.PRINT_RESUME:
                        {
                            HyPrintControlManager.GetInstance().PrintResume(false);
                            break;
                        }
                    case HyButtonAction.PRINT_STOP:
                        {
                            // The stop request goes to the print manager only after the user
                            // answers Yes. No leaves the print running.
                            if (WinUtil.ShowMessageBoxParentReturnResult("Stop printing?", "Print Alert", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, true) == DialogResult.Yes)
                            {
                                HyPrintControlManager.GetInstance().PrintStop(true);
                            }
                            break;
                        }

                    // Move, rotate and zoom are mutually exclusive. The other two toggles are
                    // cleared, then the sender's own Toggle state is sent, so clicking an active
                    // mode switches it off.
                    case HyButtonAction.CAMERA_MOVE:
                        {
                            (HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButtonToggle).Toggle = false;
                            (HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButtonToggle).Toggle = false;
                            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_CAMERA_MOVE, (sender as HyButtonToggle).Toggle);
                            break;
                        }
                    case HyButtonAction.CAMERA_ROTATE:
                        {
                            (HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButtonToggle).Toggle = false;
                            (HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButtonToggle).Toggle = false;
                            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_CAMERA_ROTATE, (sender as HyButtonToggle).Toggle);
                            break;
                        }
                    case HyButtonAction.CAMERA_ZOOM:
                        {
                            (HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButtonToggle).Toggle = false;
                            (HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButtonToggle).Toggle = false;
                            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_CAMERA_ZOOM, (sender as HyButtonToggle).Toggle);
                            break;
                        }
                    case HyButtonAction.EDIT_LAYERCONTROL:
                        {
                            // The layer-control toggle state is passed as the command argument, so
                            // one button both shows and hides the control.
                            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_LAYER_CONTROL, (sender as HyButtonToggle).Toggle);

                            break;
                        }
                    case HyButtonAction.EDIT_ORIENTONSURFACE:
                        {
                            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_START_MODEL_ORIENTONSURFACE);
                            break;
                        }
                    case HyButtonAction.OPEN_MINIFACTORY_VIEW:
                        {
                            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_MYMINIFACTORY_WEBVIEW, (sender as HyButtonToggle).Toggle);
                            break;
                        }
                    case HyButtonAction.VIEW_PRINT_HISTORY:
                        {
                            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_PRINT_HISTORY, (sender as HyButtonToggle).Toggle);
                            break;
                        }
                    case HyButtonAction.SLICE_PREPARE:
                        {
                            // The context is cast to Hy3DControl to read the model list. With
                            // fewer than one print model, only an information message is shown and
                            // the slicing view is not entered.
                            var view = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                            if (view.Get3DView().GetPrintModels(false).Count < 1)
                            {
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, "Please load the 3D model first.", DisplayLocation.LEFT_TOP,3000);
                            }
                            else
                            {
                                // Reads the prime_tower_enable override with "0" as the lookup
                                // default. When a setting is found and reads false, the prime
                                // tower model is removed before the slicing view is requested.
                                HyDefSettingOverrides set = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_enable", "0");

                                // prime_tower_enable이 false면 prime tower 모델 삭제
                                if(set != null && set.GetValueAsBool() == false)
                                {
                                    Hy3DModel tower = view.Get3DView().GetPrimeTower;
                                    view.Get3DView().Remove(tower);
                                }

                                // The slicing view is requested only after any prime tower
                                // removal, so the view switch happens with the tower already gone.
                                HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_SLICING);
                            }
                            

                            break;
                        }
                    case HyButtonAction.SLICE_EXIT: 
                        {
                            // While a full-step slicing run is flagged, leaving is refused with a
                            // message and neither exit command is sent.
                            if(HySliceManager.GetInstance().IsSlicingFullSteps == true)
                            {
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, "This is not complete slicing.", DisplayLocation.LEFT_TOP, 3000);
                                break;
                            }

                            // Prepare-exit is sent before the modeling view command, keeping that
                            // order for whatever handles them.
                            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_PREPARE_EXIT);
                            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_MODELING);
                            break;
                        }

                    case HyButtonAction.SLICE_SAVE:
                        {
                            // The save and print actions run their own guards in SaveGCode and
                            // PrintGCode.
                            SaveGCode();
                            break;
                        }
                    case HyButtonAction.SLICE_PRINT:
                        {
                            PrintGCode();
                            break;
                        }
                }
            }
        }

        void PrintGCode()
        {
            // The checks run in order: slicing still running, printer not connected, printer not
            // ready. The first one that fails shows its message and stops, so nothing is captured
            // or sent.
            if (HySliceManager.GetInstance().IsSlicing == true)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, "This is not complete slicing.", DisplayLocation.LEFT_TOP, 1000);
                return;
            }

            if (HyPrintControlManager.GetInstance().GetPrinterStatus() == HyPrintStatus.NOT_CONNECTED)
            {
                WinUtil.ShowMessageBoxStatic("Device Connection Message", HyLanguageManager.GetInstance().GetText("MSG_CHECK_NETWORK"));
                return;
            }

            if (HyPrintControlManager.GetInstance().IsReadyToStartPrint() == false)
            {
                WinUtil.ShowMessageBoxStatic("Device Connection Message", HyLanguageManager.GetInstance().GetText("msg_dont_ready_to_print"));
                return;
            }

            // The current history record is cast to the FDM record type. The preview image is
            // stored on it before the slicing-for-print command is sent.
            var Record = HyDatabaseManager.GetInstance().CurrentHistoryRecord as HistoryRecord_FDM;
            var View = HyModeManager.GetInstance().GetContext() as Hy3DControl;
            var clipRectangle = new Rectangle(0, 0, 320, 240);
            // Captures a 320 by 240 region from the view's origin. Image.Clone gives the record
            // its own copy, and nothing is stored when the capture returns null.
            var image = View.CaptureScreenShot(clipRectangle, false);
            if (image != null)
            {
                Record.PrintPreviewImage = (Image)image.Clone();
            }
            // Sends the print request only after every guard has passed and the preview has been
            // captured.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICING_FOR_PRINT);
        }

        void SaveGCode()
        {
            // Saving is refused while slicing is still running, before the saving flag is raised
            // or any dialog is shown.
            if (HySliceManager.GetInstance().IsSlicing == true)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, "This is not complete slicing.", DisplayLocation.LEFT_TOP, 1000);
                return;
            }

            // IsSaveingGCodeFile is raised before any dialog and lowered after the dialog closes,
            // on both the OK and cancel paths. The early return when the user declines the device
            // selection lowers the flag as well.
            HySliceManager.GetInstance().IsSaveingGCodeFile = true;
            // Reset to unknown on every save. Only the file-source branch below sets a real
            // device.
            HySliceManager.GetInstance().SaveGCodeDevice = HyDeviceName.HY_DEVICE_UNKNOWN;
            SaveFileDialog sfd = new SaveFileDialog();

            var editorView = HyModeManager.GetInstance().GetContext() as Hy3DControl;

            // For G-code that does not come from a file, a default name is built from the model.
            // Loaded G-code files use their original name and a device-specific filter instead.
            if (HyModeManager.GetInstance().GCodeSource != HyGCodeSourceType.GCODE_SOURCE_FILE)
            {
                string fileName = "";

                // The name comes from the first print model. If that model is a merge parent, its
                // first child's name is used instead. With no models, the name stays empty.
                var printModels = editorView.Get3DView().GetPrintModels(false);
                if (printModels != null && printModels.Count > 0)
                {
                    var model = editorView.Get3DView().GetPrintModels(false)[0];
                    fileName = model.MergedModel != Hy3DPrintModel.MergeState.Parent ? editorView.Get3DView().GetPrintModels(false)[0].Name : model.GetChildList()[0].Name;
                }
                // A model name longer than 54 characters is used as it is. Shorter names,
                // including an empty one, get the device, material and date parts added according
                // to the naming setting.
                if (fileName.Length > 54)
                {
                    sfd.FileName = fileName;
                }
                else
                {
                    string name = GalleDex.GetDeviceName(HyOptionManager.GetInstance().PrintSetting.SelectedDevice, false);
                    string material = "";
                    string materialT0 = HyOptionManager.GetInstance().PrintSetting.GetMaterialType("0");
                    string materialT1 = HyOptionManager.GetInstance().PrintSetting.GetMaterialType("1");
                    HyExtruderUseState state = HyOptionManager.GetInstance().GetExtruderUseState();
                    // DUAL joins both materials as "T0, T1". STATE_T1 uses the material read for
                    // key "0". Every other state uses the material read for key "1".
                    if (state == HyExtruderUseState.STATE_DUAL)
                    {
                        material = materialT0 + ", " + materialT1;
                    }
                    else if (state == HyExtruderUseState.STATE_T1)
                    {
                        material = materialT0;
                    }
                    else
                    {
                        material = materialT1;
                    }
                    // The device and material are wrapped as "(device_material)". For example,
                    // model cube, device D and material M give "cube(D_M)" under naming type 0.
                    string fileInfo = string.Format("({0}_{1})", name, material);

                    string nowData = "";
                    // The short date follows the current culture, and slashes are replaced with
                    // dashes because '/' cannot appear in a Windows file name. Other separators
                    // pass through unchanged.
                    nowData = DateTime.Now.ToShortDateString();
                    nowData = nowData.Replace("/", "-");
                    // Naming types 0 to 7 pick the layouts described on each branch. Any other
                    // value leaves FileName at the dialog's default.
                    if (HyOptionManager.GetInstance().PrintSetting.GcodeFileNameType == 0) // model name + (device + material)
                    {
                        sfd.FileName = fileName + fileInfo;
                    }
                    else if (HyOptionManager.GetInstance().PrintSetting.GcodeFileNameType == 1) // model name + (device + material) + (save date)
                    {
                        sfd.FileName = fileName + fileInfo + ", " + nowData;
                    }
                    else if (HyOptionManager.GetInstance().PrintSetting.GcodeFileNameType == 2) // (save date) + model name + (device + material)
                    {
                        sfd.FileName = nowData + ", " + fileName + fileInfo;
                    }
                    else if (HyOptionManager.GetInstance().PrintSetting.GcodeFileNameType == 3) // model name
                    {
                        sfd.FileName = fileName;
                    }
                    else if (HyOptionManager.GetInstance().PrintSetting.GcodeFileNameType == 4) // model name + (save date)
                    {
                        sfd.FileName = fileName + ", " + nowData;
                    }
                    else if (HyOptionManager.GetInstance().PrintSetting.GcodeFileNameType == 5) // (save date) + model name
                    {
                        sfd.FileName = nowData + ", " + fileName;
                    }
                    else if (HyOptionManager.GetInstance().PrintSetting.GcodeFileNameType == 6) // material + model name
                    {
                        sfd.FileName = material + ", " + fileName;
                    }
                    else if (HyOptionManager.GetInstance().PrintSetting.GcodeFileNameType == 7) // material + (save date) + model name
                    {
                        sfd.FileName = material + ", " + nowData + ", " + fileName;
                    }
                }
                // The generated-G-code path uses the filter for HY_DEVICE_UNKNOWN rather than a
                // specific device.
                sfd.Filter = GalleDex.GetGCodeFileFilter(HyDeviceName.HY_DEVICE_UNKNOWN);
            }
            else
            {
                // 저장할 타겟 기기의 확장자에 맞게 필터 셋팅
                var currentSelectedDevice = HyOptionManager.GetInstance().Current.Device.DeviceType;
                // When the current device can save G-code for more than one device type, the user
                // chooses one. Show takes the device by ref, so the choice replaces
                // currentSelectedDevice.
                var targetDevices = StringEnum.GetAbleSaveGcodeFileDevice(currentSelectedDevice);
                if (targetDevices.Count > 1)
                {
                    if (new HyFrmSelectGCodeSaveDevice(targetDevices).Show(ref currentSelectedDevice) != DialogResult.Yes)
                    {
                        HySliceManager.GetInstance().IsSaveingGCodeFile = false;
                        return;
                    }
                }
                // The chosen, or only, device is stored for the save and also picks the file
                // filter.
                HySliceManager.GetInstance().SaveGCodeDevice = currentSelectedDevice;
                sfd.Filter = GalleDex.GetGCodeFileFilter(currentSelectedDevice);

                string orgGCodePath = HySliceManager.GetInstance().GCodePath;
                // Reuses the loaded file's name without its extension. With no stored path, the
                // dialog suggests "GCODE_FILE".
                sfd.FileName = string.IsNullOrEmpty(orgGCodePath) ? "GCODE_FILE" : Path.GetFileNameWithoutExtension(orgGCodePath);
            }

            // For devices that do not support Hangul, the suggested name is converted to ASCII.
            // This applies to both naming branches.
            if (GalleDex.IsSupportHangul(HyOptionManager.GetInstance().Current.Device.DeviceType) == false)
            {
                sfd.FileName = WinUtil.ForceConvertingToAsciiString(sfd.FileName, true);
            }

            sfd.Title = "Save gcode file";
            // The dialog opens in the folder recorded as the last loaded file path.
            sfd.InitialDirectory = HyValue.GetInstance().LoadedFilePath;

            // Only OK captures the preview and sends the save. Cancel skips straight to lowering
            // the flag and resetting the viewer.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                var Record = HyDatabaseManager.GetInstance().CurrentHistoryRecord as HistoryRecord_FDM;
                var View = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                var clipRectangle = new Rectangle(0, 0, 320, 240);
                // The preview capture is stored on the current history record before the save
                // command is sent. Like PrintGCode, it is stored only when the capture succeeds.
                var image = View.CaptureScreenShot(clipRectangle, false);
                if (image != null)
                {
                    Record.PrintPreviewImage = (Image)image.Clone();
                }
                // Only an exception thrown synchronously while sending the save command is caught.
                // It shows the SAVE_GCODE popup instead of propagating, and CMD_INIT_SAVE_LAYER is
                // still sent afterwards.
                try
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_GCODE, sfd.FileName);
                }
                catch(Exception)
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_MESSAGE, HyPopupType.SAVE_GCODE);
                }
                
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_INIT_SAVE_LAYER);
            }
            
            HySliceManager.GetInstance().IsSaveingGCodeFile = false;

            // After the dialog, whether it was confirmed or cancelled, the track bar is moved to
            // the total segment count. The simulator track-bar drawing flag is then cleared.
            var totalSegmentCount = HyGCodeViewerInfo.GetInstance().GetTotalSegmentCount();
            HyGCodeViewerInfo.GetInstance().SetTrackBarValue(totalSegmentCount);

            HyGCodeViewerInfo.GetInstance().IS_SIMULATOR_TRACKBAR_DRAW = false;
        }
        #endregion

        #region [Update Text For Language]
        /// <summary>
        /// Sets each button's text from the language manager. Keys are built from action names, so
        /// a renamed enum member needs a matching text key.
        /// </summary>
        public void UpdateLanguage(HyLanguageType elanguage)
        {
            // ToolbarContent 내 버튼 텍스트 변경
            foreach (var item in m_DicButtons.Values)
            {
                if (item.ButtonAction == HyButtonAction.STATE_COM_CONNECTION)
                {
                    // The connection button's text key follows the live printer status:
                    // STATE_DISCONNECTED when not connected, otherwise STATE_CONNECTED.
                    HyButtonAction buttonAction = (HyPrintControlManager.GetInstance().GetPrinterStatus() == HyPrintStatus.NOT_CONNECTED) ? HyButtonAction.STATE_DISCONNECTED : HyButtonAction.STATE_CONNECTED;
                    (item as HyButtonEx).Text = HyLanguageManager.GetInstance().GetText(buttonAction.ToString());
                }
                else
                {
                    switch (item.ButtonAction)
                    {
                        // These actions use the key formed from the action name plus "2", so
                        // FILE_OPEN reads the key FILE_OPEN2.
                        case HyButtonAction.FILE_OPEN:
                        case HyButtonAction.SLICE_PREPARE:
                        case HyButtonAction.VIEW_MODE_CENTER:
                        case HyButtonAction.VIEW_MODE_TOP:
                        case HyButtonAction.VIEW_MODE_BOTTOM:
                        case HyButtonAction.VIEW_MODE_FRONT:
                        case HyButtonAction.VIEW_MODE_REAR:
                        case HyButtonAction.VIEW_MODE_LEFT:
                        case HyButtonAction.VIEW_MODE_RIGHT:
                            (item as HyButtonEx).Text = HyLanguageManager.GetInstance().GetText(item.ButtonAction.ToString() + "2");
                            break;
                        // Layer control takes the layer-control form's title text instead of a key
                        // named after its action.
                        case HyButtonAction.EDIT_LAYERCONTROL:
                            (item as HyButtonEx).Text = HyLanguageManager.GetInstance().GetText("HyFrmLayerControlTitle");
                            break;
                        // SLICE_OPTION_1 reads the SLICE_OPTION_2 key, so both slice buttons show
                        // the same label.
                        case HyButtonAction.SLICE_OPTION_1:
                            (item as HyButtonEx).Text = HyLanguageManager.GetInstance().GetText("SLICE_OPTION_2");
                            break;
                        default:
                            (item as HyButtonEx).Text = HyLanguageManager.GetInstance().GetText(item.ButtonAction.ToString());
                            break;
                    }
                    
                }

                // The drop-down's inner buttons are renamed as well. The content must be groups of
                // HyButton children, because the foreach casts would otherwise throw
                // InvalidCastException.
                if(item is HyDropDownButton)
                {
                    foreach(var node in (item as HyDropDownButton).GetDropDownContent().Child)
                    {
                        foreach(HyButton button in (node as HyNodeGroup).Child)
                        {
                            (button as HyButtonEx).Text = HyLanguageManager.GetInstance().GetText(button.ButtonAction.ToString() + "2");
                        }
                    }
                }
            }
        }
        #endregion

        #region [G-Code Create 스래드에서 에러 발생시 버튼 활성화/비활성화]
        /// <summary>
        /// Called with no argument, it disables both save and print. Passing true re-enables them.
        /// Each button is touched only if its action is registered.
        /// </summary>
        public void updateGCodeButtonBySlicingFail(bool enable = false)
        {
            if(m_DicButtons.ContainsKey(HyButtonAction.SLICE_SAVE))
            {
                m_DicButtons[HyButtonAction.SLICE_SAVE].Enable = enable;
            }
            if (m_DicButtons.ContainsKey(HyButtonAction.SLICE_PRINT))
            {
                m_DicButtons[HyButtonAction.SLICE_PRINT].Enable = enable;
            }
        }

        #endregion

        /// <summary>
        /// Gives callers the same implementation instance that the constructor registered with the
        /// manager and used for the icons.
        /// </summary>
        internal HyToolBarImplement_2D GetTooBarImplement()
        {
            return this.m_TooBarImplement;
        }
    }
}
