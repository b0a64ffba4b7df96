/*
 * Keeps the single active printer connection for the application and routes commands from the form
 * editor manager to it. The constructor registers the instance as an editor and installs a
 * HyPrint_None, so callers of GetCurrentPrint get a connection object before any device is plugged
 * in. UpdateStatus is the entry point: plug-in commands build a serial or USB connection, Wi-Fi
 * results install the connection they carry, and disconnects swap back to HyPrint_None. Every swap
 * goes through SetCurrentPrint, which destroys the old connection first and records the new
 * connect type. Monitor messages are cached in m_LastestMonitorMessage for IsReadyToStartPrint and
 * IsNowPrinting, while print, pause, resume and stop calls are forwarded to whichever connection
 * is current.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Velvovik.WinFormsUI.Profile;

using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;

using Ralrabex.ThirdParty.GCode;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.ThirdParty.Communication
{
    public class HyPrintControlManager : IHyFormEditor
    {
        /// <summary>
        /// Key under which the instance registers and unregisters with HyFormEditorManager; both
        /// calls must use the same key.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyPrintControlManager";

        /// <summary>
        /// Created lazily by GetInstance; ReleaseInstance unregisters the editor but keeps this
        /// reference.
        /// </summary>
        private static HyPrintControlManager m_Instance;

        /// <summary>
        /// Static lock held only while slice info is written into the current connection's monitor
        /// data.
        /// </summary>
        private static readonly object m_ObjParellelLock = new object();
        /// <summary>
        /// Mirrors the runtime type of m_CurrentPrint; set only in SetCurrentPrint and read by
        /// PrintConnectType, CheckExistConnection and the Wi-Fi failure branch.
        /// </summary>
        private HyPrintConnectType m_CurrentConnectType;

        private HyPrint_Base m_CurrentPrint;

        /// <summary>
        /// Last status pushed by CMD_COMM_MONITORING_LAST_PRINT_MESSAGE; the ready and printing
        /// checks go by this value, not by the connection's PrintStatus.
        /// </summary>
        private HyPrintMonitorMessage m_LastestMonitorMessage;

        /// <summary>
        /// Registration comes first so the instance can receive UpdateStatus commands;
        /// InitializeConnection then makes m_CurrentPrint non-null.
        /// </summary>
        private HyPrintControlManager()
        {
            RegisterEditor();

            InitializeConnection();
        }

        /// <summary>
        /// The first call builds the manager, which registers it and installs HyPrint_None; later
        /// calls return the same object.
        /// </summary>
        public static HyPrintControlManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyPrintControlManager();
            }
            return m_Instance;
        }

        /// <summary>
        /// Only removes the editor registration; the instance and its connection stay in place.
        /// </summary>
        public static void ReleaseInstance()
        {
            m_Instance.UnRegisterEditor();
        }

        /// <summary>
        /// This and IsMonitoringPrint dereference GetCurrentPrint directly and rely on it returning
        /// an object.
        /// </summary>
        public HyPrintStatus GetPrinterStatus()
        {
            return GetCurrentPrint().PrintStatus;
        }

        public bool IsMonitoringPrint()
        {
            return GetCurrentPrint().UseMonitoringData;
        }

        private void InitializeConnection()
        {
            SetCurrentPrint(new HyPrint_None());
        }

        /// <summary>
        /// HyPrint_None stands in when nothing is connected; null is seen only while SetCurrentPrint
        /// swaps the connection.
        /// </summary>
        public HyPrint_Base GetCurrentPrint()
        {
            if (m_CurrentPrint != null)
            {
                return m_CurrentPrint;
            }
            return null;
        }

        /// <summary>
        /// True when the last monitor message is unknown, idle, completed, or the end of a stop or
        /// a maintenance step such as homing, parking, loading, unloading, calibration, bed move or
        /// gear. PAUSE_END and ERROR_PAUSE_END are absent here and count as printing in
        /// IsNowPrinting; a message in neither list makes both methods false.
        /// </summary>
        public bool IsReadyToStartPrint()
        {
            switch (m_LastestMonitorMessage)
            {
                case HyPrintMonitorMessage.PRINT_STATUS_UNKNOWN:
                case HyPrintMonitorMessage.PRINT_STATUS_IDLE:
                case HyPrintMonitorMessage.PRINT_STATUS_COMPLETED:
                case HyPrintMonitorMessage.PRINT_STATUS_EXT1_LOAD_END:
                case HyPrintMonitorMessage.PRINT_STATUS_EXT2_LOAD_END:
                case HyPrintMonitorMessage.PRINT_STATUS_EXT1_UNLOAD_END:
                case HyPrintMonitorMessage.PRINT_STATUS_EXT2_UNLOAD_END:
                case HyPrintMonitorMessage.PRINT_STATUS_HOME_END:
                case HyPrintMonitorMessage.PRINT_STATUS_PARKING_END:
                case HyPrintMonitorMessage.PRINT_STATUS_XY_CALIBRATION_END:
                case HyPrintMonitorMessage.PRINT_STATUS_STOP_END:
                case HyPrintMonitorMessage.PRINT_STATUS_ERROR_STOP_END:
                case HyPrintMonitorMessage.PRINT_STATUS_MOVE_BED_END:
                case HyPrintMonitorMessage.PRINT_STATUS_EXT1_GEAR_END:
                case HyPrintMonitorMessage.PRINT_STATUS_EXT2_GEAR_END:
                case HyPrintMonitorMessage.PRINT_STATUS_Z_CALIBRATION_END:
                    return true;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Covers heating through printing, pausing, resuming and the start of a stop; once
        /// STOP_END arrives the state falls into the ready list instead.
        /// </summary>
        public bool IsNowPrinting()
        {
            switch (m_LastestMonitorMessage)
            {
                case HyPrintMonitorMessage.PRINT_STATUS_HEAT_ALL:
                case HyPrintMonitorMessage.PRINT_STATUS_HEAT_AUTO_LEVELING:
                case HyPrintMonitorMessage.PRINT_STATUS_PRINTING:
                case HyPrintMonitorMessage.PRINT_STATUS_PAUSE_START:
                case HyPrintMonitorMessage.PRINT_STATUS_STOP_START:
                case HyPrintMonitorMessage.PRINT_STATUS_PAUSE_END:
                case HyPrintMonitorMessage.PRINT_STATUS_RESUME:
                case HyPrintMonitorMessage.PRINT_STATUS_ERROR_PAUSE_END:
                    return true;
                default:
                    break;
            }
            return false;
        }

        private void CheckDeviceConnection()
        {
            GetCurrentPrint().CheckDeviceConnection();
        }

        /// <summary>
        /// The old connection is destroyed and cleared before the new one is stored, so the old
        /// link is shut down before the new one takes over. A null argument becomes HyPrint_None,
        /// and the type checks map the new object to a connect type; a type matching none of them
        /// is recorded as PRINT_CONNECT_NONE.
        /// </summary>
        private void SetCurrentPrint(HyPrint_Base oPrint)
        {
            try
            {
                if (m_CurrentPrint != null)
                {
                    m_CurrentPrint.Destory();
                    m_CurrentPrint = null;
                }

                if (oPrint == null)
                {
                    oPrint = new HyPrint_None();
                }

                m_CurrentPrint = oPrint;

                if (oPrint is HyPrint_None)
                {
                    m_CurrentConnectType = HyPrintConnectType.PRINT_CONNECT_NONE;
                    return;
                }

                if (oPrint is HyPrint_Serial)
                {
                    m_CurrentConnectType = HyPrintConnectType.PRINT_CONNECT_SERIAL;
                    return;
                }

                if (oPrint is HyPrint_USB)
                {
                    m_CurrentConnectType = HyPrintConnectType.PRINT_CONNECT_USB;
                    return;
                }

                if (oPrint is HyPrint_WiFi)
                {
                    m_CurrentConnectType = HyPrintConnectType.PRINT_CONNECT_WIFI;
                    return;
                }

                if (oPrint is HyPrint_Lan)
                {
                    m_CurrentConnectType = HyPrintConnectType.PRINT_CONNECT_LAN;
                    return;
                }

                m_CurrentConnectType = HyPrintConnectType.PRINT_CONNECT_NONE;
            }
            catch (Exception Ex)
            {
                HyTrace.WriteLineError(Ex);
                m_CurrentPrint = new HyPrint_None();
            }
        }

        private void HyPrintControlManager_EvtPacketReceipt(object sender, EArgsPacketReceipt e)
        {
            HyTrace.WriteLineInfo("%s", e.ReceiptData.ToByteArray().ToString());
        }

        private void HyPrintControlManager_EvtPacketSent(object sender, EArgsPacketSent e)
        {
            HyTrace.WriteLineInfo("%s", e.SentData.ToByteArray().ToString());
        }

        #region Public Properties

        public HyPrintConnectType PrintConnectType
        {
            get { return m_CurrentConnectType; }
        }

        #endregion

        /// <summary>
        /// Builds but does not install a connection; the caller hands newInstance to
        /// SetCurrentPrint only when this returns true. Only SERIAL and USB are handled; any other
        /// type throws inside the try and comes back as false with "Not Implement: " plus the type
        /// name in strMessage. If Create throws, newInstance may already hold the created object,
        /// so the return value, not newInstance, decides success.
        /// </summary>
        private bool CreateSerialConnection(string strComport, HySupportedPrintConnectType ePtintConnectType, out HyPrint_Base newInstance, out string strMessage)
        {
            strMessage = "";
            newInstance = null;
            try
            {
                switch (ePtintConnectType)
                {
                    case HySupportedPrintConnectType.PRINT_CONNECT_SERIAL:
                        newInstance = new HyPrint_Serial();
                        // Both connection kinds are created from the port name with an empty
                        // second argument.
                        newInstance.Create(strComport,"");
                        break;
                    case HySupportedPrintConnectType.PRINT_CONNECT_USB:
                        newInstance = new HyPrint_USB();
                        newInstance.Create(strComport, "");
                        break;
                    default:
                        throw new Exception("Not Implement: " + ePtintConnectType.ToString());
                }
            }
            catch (Exception Ex)
            {
                HyTrace.WriteLineError(Ex);
                strMessage = Ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false only when the current link is USB and busy (paused, heating, tilting,
        /// printing or filament lost). The user is asked; Yes stops the running print as a user
        /// stop, but either answer returns false, so no new connection is made in this call. Any
        /// other connect type or status returns true.
        /// </summary>
        private bool CheckExistConnection()
        {
            if (m_CurrentConnectType == HyPrintConnectType.PRINT_CONNECT_USB)
            {
                switch (GetCurrentPrint().PrintStatus)
                {
                    case HyPrintStatus.PAUSED:
                    case HyPrintStatus.HEATING:
                    case HyPrintStatus.AUTO_TILTING:
                    case HyPrintStatus.PRINTING:
                    case HyPrintStatus.FILAMENT_LOSTING:
                        if (WinUtil.ShowMessageBoxParentReturnResult("Print is working.", "Print Connection Check", MessageBoxButtons.YesNo, true)
                            == DialogResult.Yes)
                        {
                            GetCurrentPrint().StopPrint(true);
                            return false;
                        }
                        return false;
                }
            }
            return true;
        }

        #region IHyFormEditor member

        /// <summary>
        /// Dispatches on eCommand, and the layout of arrArgs depends on it; each case casts its
        /// slots directly, so a wrong type or too few entries throws InvalidCastException or
        /// IndexOutOfRangeException. Commands not listed are ignored.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_COMM_PRINTING_START_FDM_STRING: 
                    if (m_CurrentPrint == null) break;
                    // arrArgs[0] is the G-code list; the print goes to whatever connection is
                    // current.
                    m_CurrentPrint.StartPrint((List<GCodeShort>)arrArgs[0]);   
                    break;

                case HyCommandType.CMD_COMM_PRINTING_START_FDM_BINARY:
                    if (m_CurrentPrint == null) break;
                    // arrArgs holds the binary G-code stream followed by two uint values, passed
                    // through unchanged.
                    m_CurrentPrint.StartPrint((MemoryStream)arrArgs[0], (uint)arrArgs[1], (uint)arrArgs[2]);
                    break;

                case HyCommandType.CMD_QUBICREATOR_STARTED:
                    CheckDeviceConnection();
                    break;

                case HyCommandType.CMD_QUBICREATOR_CLOSED:
                    // For the 3DP_110F and 3DP_210F device types on a serial link, a print still
                    // running at close is stopped as a user stop before the connection is
                    // destroyed.
                    if (HyOptionManager.GetInstance().Current.Device.DeviceType == HyDeviceName.HY_DEVICE_3DP_110F || HyOptionManager.GetInstance().Current.Device.DeviceType == HyDeviceName.HY_DEVICE_3DP_210F)
                    {
                        if (m_CurrentPrint is HyPrint_Serial)
                        {
                            if (!(m_CurrentPrint.PrintStatus == HyPrintStatus.IDLE || m_CurrentPrint.PrintStatus == HyPrintStatus.None))
                            {
                                this.PrintStop(true);
                            }
                        }
                    }
                    if (m_CurrentPrint == null) break;
                    m_CurrentPrint.Destory();
               
                    break;

                case HyCommandType.CMD_UPDATE_SLICE_INFO:
                    // arrArgs[0] picks the slice field and arrArgs[1] holds its text value.
                    lock (m_ObjParellelLock)
                    {
                        SliceInfoType type = (SliceInfoType)arrArgs[0];
                        string strValue = (string)arrArgs[1];

                        switch (type)
                        {
                            case SliceInfoType.SLICE_INFO_ESTIMATED_TIME:
                                {
                                    // An unparsable value leaves iSeconds at 0, giving a zero
                                    // estimate. Subtracting the current time back out yields
                                    // iSeconds as a TimeSpan, e.g. "5400" becomes 1 h 30 min.
                                    int iSeconds = 0;
                                    Int32.TryParse(strValue, out iSeconds);
                                    DateTime currTime = DateTime.Now;
                                    DateTime estiTime = currTime.AddSeconds(Convert.ToDouble(iSeconds));

                                    GetCurrentPrint().MonitorData.EstimatedTime = estiTime - currTime;
                                }
                                break;
                            case SliceInfoType.SLICE_INFO_MATERIAL_LENGTH:
                                {
                                    // The field count decides the layout: three fields set
                                    // extruder 1 from the first; four fields set extruder 1 and
                                    // extruder 2 from the first two, e.g. "12.5,3.2,a,b" gives
                                    // 12.5 and 3.2. Any other count leaves both costs as they
                                    // were, and a field that fails to parse writes 0.
                                    string[] arrMaterialLength = strValue.Split(new char[] { ',' });
                                    if (arrMaterialLength.Length == 3)
                                    {
                                        float fFilament1Cost = 0;
                                        float.TryParse(arrMaterialLength[0], out fFilament1Cost); // Filament Extruder 1

                                        GetCurrentPrint().MonitorData.Filament1Cost = fFilament1Cost;
                                    }

                                    if (arrMaterialLength.Length == 4)
                                    {
                                        float fFilament2Cost = 0;
                                        float.TryParse(arrMaterialLength[0], out fFilament2Cost); // Filament Extruder 1
                                        GetCurrentPrint().MonitorData.Filament1Cost = fFilament2Cost;

                                        float.TryParse(arrMaterialLength[1], out fFilament2Cost); // Filament Extruder 2
                                        GetCurrentPrint().MonitorData.Filament2Cost = fFilament2Cost;
                                    }
                                }
                                break;
                        }
                    }
                    break;
                case HyCommandType.CMD_FW_UPDATE_REQUEST:
                    // arrArgs[0] is converted with ToString and passed to the current connection's
                    // firmware update; the nickname case below works the same way.
                    m_CurrentPrint.DoFirmwareUpdateAsync(arrArgs[0].ToString());
                    break;
                case HyCommandType.CMD_EDIT_NICKNAME:
                    m_CurrentPrint.DoEditNicknameAsync(arrArgs[0].ToString());
                    break;
                case HyCommandType.CMD_COMM_MIRETO_PLUGIN:
                    #region Serial Port Options

                    // arrArgs carries the auto-find flag, the port name and the connection type,
                    // in that order.
                    bool isAutoFind = (bool)arrArgs[0];
                    string strSerialPort = (string)arrArgs[1];
                    HySupportedPrintConnectType eConnectType = (HySupportedPrintConnectType)arrArgs[2];

                    // A busy USB connection blocks the switch; returning here also skips the state
                    // notification.
                    if (!CheckExistConnection())
                    {
                        return;
                    }

                    string strMsg = "";
                    HyPrint_Base oPrint = null;
                    // On failure the current connection stays in place and the user sees strMsg
                    // with the port name in the title.
                    if (!CreateSerialConnection(strSerialPort, eConnectType,  out oPrint, out strMsg))
                    {
                        WinUtil.ShowMessageBoxParent(strMsg, strSerialPort + "Open Fail.", MessageBoxButtons.OK, MessageBoxIcon.Error, false, true);
                        return;
                    }
                    // SetCurrentPrint destroys the previous connection; only then is CONNECTED
                    // broadcast and the new link asked to check its device.
                    SetCurrentPrint(oPrint);
                    HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_CONNECTED);
                    CheckDeviceConnection();
                    #endregion
                    break;

                case HyCommandType.CMD_COMM_MIRETO_UNPLUGIN:
                    // Destroys the current link and installs HyPrint_None before DISCONNECTED is
                    // broadcast.
                    SetCurrentPrint(null);
                    HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_DISCONNECTED);
                    break;

                case HyCommandType.CMD_COMM_WIFI_CONNECTION_UPDATE:
                    // On success arrArgs[1] is the connection to install. A failure drops the
                    // current link only if it is Wi-Fi, so a serial or USB connection survives a
                    // failed Wi-Fi attempt.
                    bool bIsSuccess = (bool)arrArgs[0];
                    if (bIsSuccess)
                    {
                        SetCurrentPrint((HyPrint_Base)arrArgs[1]);
                    }
                    else if (m_CurrentConnectType == HyPrintConnectType.PRINT_CONNECT_WIFI)
                    {
                        SetCurrentPrint(null);
                    }
                    break;

                case HyCommandType.CMD_COMM_STATE_UPDATE:
                    // Only DISCONNECTED acts here; other status values leave the connection alone.
                    HyComStatusType eStatus = (HyComStatusType)arrArgs[0];
                    if (eStatus == HyComStatusType.COM_STATUS_DISCONNECTED)
                    {
                        if (m_CurrentPrint != null)
                        {
                            // A connection whose status is None is kept; any other one is
                            // destroyed and replaced by HyPrint_None.
                            if (m_CurrentPrint.PrintStatus != HyPrintStatus.None)
                            {
                                SetCurrentPrint(null);
                            }
                        }
                    }
                    break;

                case HyCommandType.CMD_COMM_MONITORING_LAST_PRINT_MESSAGE:
                    // Cached for IsReadyToStartPrint and IsNowPrinting.
                    HyPrintMonitorMessage lastestmesssage = (HyPrintMonitorMessage)arrArgs[0];
                    m_LastestMonitorMessage = lastestmesssage;
                    break;

                case HyCommandType.CMD_COMM_PRINTING_COMPLETED:
                    // The WiFi link's receive timeout, armed while the printer worked, ends with
                    // the print, so the idle link stays up.
                    if (m_CurrentPrint is HyPrint_WiFi)
                    {
                        ((HyPrint_WiFi)m_CurrentPrint).StopReceiveTimer();
                    }
                    break;
            }
        }

        public bool IsExistConnectedDevice()
        {
            // True only when the current link is neither HyPrint_None, LAN nor Wi-Fi, which among
            // the connect types handled here leaves serial and USB.
            return !(m_CurrentPrint is HyPrint_None) &&
                !(m_CurrentPrint is HyPrint_Lan) &&
                !(m_CurrentPrint is HyPrint_WiFi);
        }

        /// <summary>
        /// These IHyFormEditor members have empty bodies; the manager has no controls for layout,
        /// language, status refresh or theme to update.
        /// </summary>
        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
        }

        public void RefreshStatus()
        {
        }

        /// <summary>
        /// Called from the constructor; the key must match the one UnRegisterEditor removes.
        /// </summary>
        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
        }

        /// <summary>
        /// PrintResume, PrintPause, PrintStop and IsWaitingForStop forward to the current
        /// connection and pass their flags through unchanged.
        /// </summary>
        internal void PrintResume(bool FilamentLost)
        {
            GetCurrentPrint().ResumePrint(FilamentLost);
        }

        internal void PrintPause()
        {
            GetCurrentPrint().PausePrint();
        }

        internal void PrintStop(bool UserStop)
        {
            GetCurrentPrint().StopPrint(UserStop);
        }

        internal bool IsWaitingForStop()
        {
            return GetCurrentPrint().RequestStop;
        }

        #endregion
    }
}
