/*
 * Tracks the 3D view's current and previous draw mode in a singleton and switches between modes in
 * response to application commands. UpdateMode receives a command with its sender and arguments
 * and first refreshes model pickability from the current mode. Depending on the command, it then
 * changes DrawMode, sends follow-up commands through HyCommandManager, or updates toolbar and menu
 * state. Every DrawMode assignment records the old mode, raises OnModeChange and refreshes the
 * manipulator, pickability and toolbar icons for the new mode, moving that refresh onto the UI
 * thread when the context control requires it. The object passed to SetContext must be the
 * Hy3DControl for the mode-dependent queries to return anything but their defaults.
 */
using System;
using System.Windows.Forms;


using Ralrabex.ThirdParty.Communication;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;

using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.UICore
{
    public class HyModeManager
    {
        // USE_DIRECT_PRINT_FROM_SAVED_GCODE
        // 저장된 파일을 Load 한 후, 바로 출력하기 위한 flag: true 일 때는 바로 출력(기본)
        private const bool USE_DIRECT_PRINT_FROM_SAVED_GCODE = true;

        private static HyModeManager m_Instnace = null;

        private Hy3DDrawMode m_DrawMode;
        /// <summary>
        /// Holds the mode that was active before the last DrawMode assignment; CMD_MODEL_SLICE_END
        /// restores it.
        /// </summary>
        private Hy3DDrawMode m_PrevDrawMode;

        /// <summary>
        /// GCodeSource and the toolbar refresh report unknown or return early when this is not a
        /// Hy3DControl, whereas IsReadyToPrintBySavedGCode casts it directly and checks only for
        /// null.
        /// </summary>
        private object m_Context;

        /// <summary>
        /// Public delegate field invoked with the previous and new mode on every DrawMode
        /// assignment, even when the value does not change.
        /// </summary>
        public HyEventModeChange OnModeChange;

        private HyModeManager()
        {
            m_PrevDrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
            m_DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
        }

        public static HyModeManager GetInstance()
        {
            if (m_Instnace == null)
                m_Instnace = new HyModeManager();

            return m_Instnace;
        }

        public HyGCodeSourceType GCodeSource
        {
            get
            {
                // Reports FILE when the slice model's source is a file, SLICE otherwise, and
                // UNKNOWN without a Hy3DControl context.
                Hy3DControl control = m_Context as Hy3DControl;

                if (control != null)
                {
                    if (control.Get3DView().GetSliceModel().SourceIsFile == true)
                    {
                        return HyGCodeSourceType.GCODE_SOURCE_FILE;
                    }
                    else
                    {
                        return HyGCodeSourceType.GCODE_SOURCE_SLICE;
                    }
                }
                
                return HyGCodeSourceType.GCODE_SOURCE_UNKNOWN;
            }
        }

        public void SetContext(object context)
        {
            m_Context = context;
        }

        public object GetContext()
        {
            return m_Context;
        }

        // Modeler > Execute 를 하지 않아도, "READY TO PRINT"를 사용할지 체크하는 변수
        public bool IsReadyToPrintBySavedGCode
        {
            get
            {
                bool boolRet = false;

                //!<! 서버 연결 유무는 항상 체크하여 여부를 물어 보도록 한다.
                if (!HyPrintControlManager.GetInstance().IsExistConnectedDevice())
                    return false;

                // 저장된 Gcode 출력을 진행할 상황인지 조사
                if (m_Context != null)
                {
                    // Does current mode is drawing gcode in file ?
                    if (((Hy3DControl)m_Context).Get3DView().GetSliceModel().SourceIsFile) 
                    {
                        boolRet = true;
                    }
                    else 
                    {
                        boolRet = false;
                    }
                }
                else
                {
                    boolRet = false;
                }

                return boolRet;
            }
        }

        public Hy3DDrawMode DrawMode
        {
            get { return m_DrawMode; }
            set
            {
                // The previous mode is stored before the event, so handlers and later restores see
                // the mode being left. Two assignments in a row make the first assigned value the
                // previous mode.
                m_PrevDrawMode = m_DrawMode;
                m_DrawMode = value;
                if (OnModeChange != null)
                {
                    OnModeChange(this, m_PrevDrawMode, m_DrawMode);
                }
                // Runs after the OnModeChange handlers, and may complete later on the UI thread
                // when BeginInvoke is used.
                UpdateToolStripState();
            }
        }

        public bool IgnorePicking() // picking을 할 필요 없는 상태를 체크: Object picking 억제
        {
            // Modes that show slice, print or layer-control output suppress object picking.
            switch (DrawMode)
            {
                case Hy3DDrawMode.DRAW_MODE_SLICE:
                case Hy3DDrawMode.DRAW_MODE_PRINT:
                case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                case Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY:
                    return true;
            }
            return false;
        }

        public bool OnModeContextMenu()
        {
            // Returns true only in the model, shaded-edge and shaded-point modes.
            switch (DrawMode)
            {
                case Hy3DDrawMode.DRAW_MODE_MODEL:
                case Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Touches only ModelPickable; the manipulator and toolbar icons are handled by the
        /// DrawMode setter.
        /// </summary>
        private void UpdatePickableState(Hy3DControl oCtrl3D)
        {
            if (IgnorePicking())
            {
                oCtrl3D.ModelPickable = false;
                return;
            }
            oCtrl3D.ModelPickable = true;
        }

        public void UpdateMode(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            // The sender is expected to be a Hy3DControl, because UpdatePickableState and several
            // cases below use it without a null check.
            Hy3DControl oCtrl3D = sender as Hy3DControl;

            // Pickability here follows the mode in effect before this command. If a case below
            // changes DrawMode, the setter refreshes pickability again for a Hy3DControl context.
            UpdatePickableState(oCtrl3D);

            switch (eCommand)
            {
                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
                    // Acts only when the view has no models left and a mode other than model view
                    // is active. For example, deleting the last model during support editing sends
                    // CMD_MANUAL_SUPPORT_EDITOR_UPDATE with false, the command whose false branch
                    // below returns to model mode and stops the editor.
                    if (((Hy3DView)arrArgs[0]).Count != 0 || DrawMode == Hy3DDrawMode.DRAW_MODE_MODEL)
                        break;

                    switch (DrawMode)
                    {
                        case Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, false);
                            break;
                        case Hy3DDrawMode.DRAW_MODE_STAGE_EDIT:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_EDITOR_UPDATE, false);
                            break;
                        case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_LAYER_CONTROL, false);
                            break;
                        case Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                            // The CMD_CANCEL case below unchecks the orient-on-surface menu item
                            // and re-enables the slice-option button.
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_CANCEL);
                            break;
                        case Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY:
                            break;
                        default:
                            break;
                    }
                    break;

                case HyCommandType.CMD_VIEW_MODELING:
                    DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                    // Clearing SourceIsFile makes GCodeSource report SLICE and
                    // IsReadyToPrintBySavedGCode return false from here on.
                    oCtrl3D.Get3DView().GetSliceModel().SourceIsFile = false;

                    HyPrintSetting ps = HyOptionManager.GetInstance().PrintSetting;
                    // When an origin device was stored, it is selected again and reloaded from the
                    // device list, and listeners are told of the change. The origin is then reset
                    // to unknown and the main title update is notified, so the restore happens
                    // only until something stores an origin again.
                    if (ps.OriginDeviceName != HyDeviceName.HY_DEVICE_UNKNOWN)
                    {
                        ps.SelectedDevice = ps.OriginDeviceName;
                        HyOptionManager.GetInstance().Current.Device.Load(HyOptionManager.GetInstance().PrintSetting.DeviceList[ps.OriginDeviceName]);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_DEVICE_CHANGED, ps.OriginDeviceName, false);

                        ps.OriginDeviceName = HyDeviceName.HY_DEVICE_UNKNOWN;
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_UPDATE_MAIN_TITLE, ps.OriginDeviceName, "");
                    }

                    {
                        // Redraws the context control if it is a Hy3DControl, so the view reflects
                        // the new mode.
                        var control = m_Context as Hy3DControl;
                        if (control != null)
                            control.Invalidate(false);
                    }
                    break;

                case HyCommandType.CMD_VIEW_SLICING:
                case HyCommandType.CMD_COMM_PRINTING_START_FAIL:
                    // Two assignments in a row, each raising OnModeChange and a toolbar refresh,
                    // leave SLICE_MODEL_OVERLAY as the current mode and SLICE as the previous one.
                    // Because the check compares against SLICE only, repeating the command while
                    // already in overlay runs both assignments again.
                    if (DrawMode != Hy3DDrawMode.DRAW_MODE_SLICE)
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE;
                        DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY;
                    }
                    break;

                case HyCommandType.CMD_VIEW_SHADED_EDGE:
                    DrawMode = Hy3DDrawMode.DRAW_MODE_SHADED_EDGE;
                    {
                        var control = m_Context as Hy3DControl;
                        if (control != null)
                            control.Invalidate(false);
                    }
                    break;

                case HyCommandType.CMD_VIEW_SHADED_POINT:
                    DrawMode = Hy3DDrawMode.DRAW_MODE_SHADED_POINT;
                    {
                        var control = m_Context as Hy3DControl;
                        if (control != null)
                            control.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_MODEL_SLICE_END:
                        {
                            // arrArgs[1] holds the parse result and arrArgs[2] the slice target
                            // name.
                            var sliceResultType = (HyGCodeParseResult)arrArgs[1];
                            var sliceTargetType = (string)arrArgs[2];
                            
                            if ((sliceResultType == HyGCodeParseResult.ALREADY_SLICED || sliceResultType == HyGCodeParseResult.PARSE_SUCCESS))
                            {
                                if (sliceTargetType.Equals(HySliceManager.SLICE_WORK_TARGET_PREVIEW) || sliceTargetType.Equals(HySliceManager.SLICE_WORK_TARGET_PREVIEW))
                                {
                                    // Restoring through the setter swaps current and previous.
                                    // After CMD_VIEW_SLICING from model mode (previous SLICE,
                                    // current overlay), this leaves current SLICE and previous
                                    // overlay.
                                    DrawMode = m_PrevDrawMode;
                                    switch (DrawMode)
                                    {
                                        case Hy3DDrawMode.DRAW_MODE_MODEL:
                                        case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                                            // Pre Viewer일 경우, 아무 것도 하지 않는다.
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Any other parse result requests CMD_VIEW_MODELING, with a null
                                // sender.
                                HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_MODELING);
                            }
                        } // end of case HyCommandType.CMD_MODEL_SLICE_END:
                    break;

                case HyCommandType.CMD_VIEW_LAYER_CONTROL:
                    // arrArgs[0] is the on or off flag. The mode changes before the prepare or
                    // unprepare notification is sent, so listeners already see the new mode.
                    if ((bool)arrArgs[0])
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL;
                        HyLayerControlManager.GetInstance().StartLayerControl(oCtrl3D, false);
                    }
                    else
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                        HyLayerControlManager.GetInstance().StopLayerControl(oCtrl3D);
                    }

                    break;

                case HyCommandType.CMD_SLICING_FOR_PRINT:
                case HyCommandType.CMD_PRINT_USING_LOADED_GCODE:
                    // When a device is connected and the loaded G-code came from a file, the mode
                    // stays as it is; otherwise the view switches to PRINT.
                    if (GetInstance().IsReadyToPrintBySavedGCode)
                        break;

                    DrawMode = Hy3DDrawMode.DRAW_MODE_PRINT;
                    break;

                case HyCommandType.CMD_COMM_PRINTING_STARTED:
                    if (GetInstance().IsReadyToPrintBySavedGCode)
                        break;

                    DrawMode = Hy3DDrawMode.DRAW_MODE_PRINT;
                    break;

                case HyCommandType.CMD_COMM_PRINTING_COMPLETED:
                    // Same guard as for printing start: completion returns to model mode only when
                    // no device is connected or the G-code was not loaded from a file.
                    if (GetInstance().IsReadyToPrintBySavedGCode)
                        break;

                    DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;

                    break;

                case HyCommandType.CMD_COMM_PRINTING_STOPPED: // from Monitor
                    if (GetInstance().IsReadyToPrintBySavedGCode)
                        break;

                    DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                    break;

                case HyCommandType.CMD_COMM_MIRETO_UNPLUGIN:
                    // Leaves PRINT mode on unplug without the saved-G-code guard that the other
                    // printing commands use.
                    if (DrawMode == Hy3DDrawMode.DRAW_MODE_PRINT)
                        DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                    break;

                case HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE:
                    // The mode is set before the editor starts or stops, so the editor already
                    // sees SUPPORT_EDIT or MODEL as active.
                    if ((bool)arrArgs[0])
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT;
                        HySupportManager.GetInstance().StartManualSupportEditor(oCtrl3D);
                    }
                    else
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                        HySupportManager.GetInstance().StopManualSupportEditor(oCtrl3D);
                    }
                    break;

                case HyCommandType.CMD_STAGE_EDITOR_UPDATE:
                    // Stage editing changes only the mode. STAGE_EDIT has no case in the toolbar
                    // refresh, so entering it leaves the manipulator, pickability and icons as
                    // they were.
                    if ((bool)arrArgs[0])
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_STAGE_EDIT;
                    }
                    else
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                    }
                    break;

                // Commands that need no mode or toolbar change in this manager.
                case HyCommandType.CMD_GL_VIEW_FIT:
                case HyCommandType.CMD_GL_VIEW_SHIFT:
                case HyCommandType.CMD_GL_SET_STATUSTEXT:
                case HyCommandType.CMD_VIEW_PERSPECTIVE:
                case HyCommandType.CMD_VIEW_ORTHO:
                    break;

                case HyCommandType.CMD_VIEW_SLICE_DLP:
                case HyCommandType.CMD_UPDATE_DLP_SLICE_IMAGE:
                case HyCommandType.CMD_UPDATE_SEAM_TYPE_CONTROL:
                case HyCommandType.CMD_PRINT_SETTING_CHANGED:
                case HyCommandType.CMD_COMM_PORT_PLUG_IN:
                case HyCommandType.CMD_COMM_PORT_UNPLUGGED:
                case HyCommandType.CMD_COMM_MIRETO_PLUGIN:
                case HyCommandType.CMD_COMM_PRINTING_START_FDM_STRING:
                case HyCommandType.CMD_COMM_PRINTING_START_FDM_BINARY:
                case HyCommandType.CMD_COMM_TEXT_PRINTING_PREPARE:
                    break;

                case HyCommandType.CMD_MODEL_MANIPULATOR_END:
                    // After a manipulation in model mode, a checked orient-on-surface menu item is
                    // unchecked and the first slice-option button is re-enabled. The casts expect
                    // both items to be found.
                    if (DrawMode == Hy3DDrawMode.DRAW_MODE_MODEL)
                    {
                        ToolStripMenuItem mi = (ToolStripMenuItem)HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString());
                        HyButton sliceType = (HyButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_OPTION_1);

                        if (mi.Checked == true)
                        {
                            mi.Checked = false;
                            sliceType.Enable = true;
                        }
                    }
                    break;

                case HyCommandType.CMD_START_MODEL_ORIENTONSURFACE:
                    // Updates the check status of the orient-on-surface menu item through the
                    // toolbar manager.
                    HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString());
                    break;

                case HyCommandType.CMD_CANCEL:
                    {
                        // The same reset as after a manipulation, applied whatever the current
                        // mode.
                        ToolStripMenuItem mi = (ToolStripMenuItem)HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString());
                        HyButton sliceType = (HyButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_OPTION_1);
                        if (mi.Checked == true)
                        {
                            mi.Checked = false;
                            sliceType.Enable = true;
                        }
                    }
                    break;

                case HyCommandType.CMD_GL_VIEW_CENTER:
                    // Each fixed-view command only updates the matching toolbar icon.
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
                    break;

                case HyCommandType.CMD_GL_VIEW_LEFT:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_LEFT);
                    break;

                case HyCommandType.CMD_GL_VIEW_RIGHT:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_RIGHT);
                    break;

                case HyCommandType.CMD_GL_VIEW_TOP:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_TOP);
                    break;

                case HyCommandType.CMD_GL_VIEW_BOTTOM:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_BOTTOM);
                    break;

                case HyCommandType.CMD_GL_VIEW_FRONT:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_FRONT);
                    break;

                case HyCommandType.CMD_GL_VIEW_REAR:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_REAR);
                    break;

                case HyCommandType.CMD_CAMERA_MOVE:
                    // Camera commands update the check status of the matching view menu item.
                    HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.CAMERA_MOVE.ToString());
                    break;

                case HyCommandType.CMD_CAMERA_ROTATE:
                    HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.CAMERA_ROTATE.ToString());
                    break;

                case HyCommandType.CMD_CAMERA_ZOOM:
                    HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.CAMERA_ZOOM.ToString());
                    break;
            }
        }

        public void UpdateToolStripState()
        {
            Control control = m_Context as Control;
            // InvokeRequired is true when called from a thread other than the one that created the
            // control. In that case the refresh is posted with BeginInvoke and this method returns
            // without waiting; otherwise it runs directly.
            if(control != null && control.InvokeRequired)
            {
                control.BeginInvoke(new Action(_UpdateToolStripState));
            }
            else
            {
                _UpdateToolStripState();
            }
        }

        private void _UpdateToolStripState()
        {
            Hy3DControl control = m_Context as Hy3DControl;

            // Nothing happens without a Hy3DControl context, and modes with no case below, such as
            // STAGE_EDIT, leave the toolbar unchanged.
            if (control == null)
                return;

            switch (DrawMode)
            {
                case Hy3DDrawMode.DRAW_MODE_MODEL:
                    // Model and shaded modes show the manipulator and allow picking; every other
                    // mode handled here hides the manipulator and disables picking.
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    control.Manipulator.ModeVisible = true;
                    control.ModelPickable = true;
                    break;

                case Hy3DDrawMode.DRAW_MODE_SLICE:
                case Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    control.Manipulator.ModeVisible = false;
                    control.ModelPickable = false;
                    break;

                case Hy3DDrawMode.DRAW_MODE_PRINT:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    control.Manipulator.ModeVisible = false;
                    control.ModelPickable = false;
                    break;

                case Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    control.Manipulator.ModeVisible = true;
                    control.ModelPickable = true;
                    break;

                case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    control.Manipulator.ModeVisible = false;
                    control.ModelPickable = false;
                    break;

                case Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    control.Manipulator.ModeVisible = false;
                    control.ModelPickable = false;
                    break;

                case Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    control.Manipulator.ModeVisible = false;
                    control.ModelPickable = false;
                    break;
            }
        }
    }
}
