/*
 * Carries UI commands to the history and form-editor managers, either at once on the caller's
 * thread or later on a worker thread. The single instance is built on the first GetInstance call,
 * and its constructor starts MessagePump. The NotifyCommand overloads forward straight to both
 * managers. The NotifyCommandAsync overloads pack the command and its arguments into a
 * HyMessageData and enqueue it under a lock on the queue. MessagePump drains that queue, and
 * DispatchMessage handles device plugging, trace output, raft redraws, print stop and the
 * connection status button; any other command queued this way reaches neither manager.
 */
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;

using Ralrabex.UIs;
using Ralrabex.Engine3D;
using Ralrabex.ThirdParty.Communication;
using Ralrabex.ThirdParty.Util;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore.PrintOption;


namespace Ralrabex.UICore
{
    public class HyCommandManager
    {
        static HyCommandManager m_Instance = null;

        Thread m_MessageThread;
        /// <summary>
        /// Set by ReleaseInstance and read by MessagePump at the top of each pass, so the pump
        /// stops only after its current message and sleep.
        /// </summary>
        bool m_RequestStop;

        // for async
        class HyMessageData
        {
            public HyMessageData()
            {
            }

            public HyCommandType Command { get; set; }
            public object[] DataArray { get; set; }
        }

        /// <summary>
        /// Shared by NotifyCommandAsync callers and the pump thread; every Enqueue and Dequeue
        /// holds a lock on this queue object.
        /// </summary>
        Queue<HyMessageData> m_MessageQueue;

        #region Creator and Destructor

        private HyCommandManager()
        {
            m_MessageQueue = new Queue<HyMessageData>();
            m_MessageThread = new Thread(MessagePump);
            // The thread keeps default settings, so it is a foreground thread and the process
            // stays alive until ReleaseInstance ends the loop.
            m_MessageThread.Start();
        }

        public static HyCommandManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyCommandManager();
            }
            return (m_Instance);
        }

        /// <summary>
        /// Only asks the pump to stop; m_Instance is left as is, so GetInstance keeps returning
        /// this object.
        /// </summary>
        public void ReleaseInstance()
        {
            m_RequestStop = true;
        }

        #endregion


        public void NotifyCommand(object sender, HyCommandType eCommand)
        {
            // History
            HyHistoryManager.GetInstance().AddHistory(sender, eCommand, null);

            // Form
            HyFormEditorManager.GetInstance().UpdateStatus(sender, eCommand, null);
        }

        public void NotifyCommand(object sender, HyCommandType eCommand, object oParam)
        {
            // History
            HyHistoryManager.GetInstance().AddHistory(sender, eCommand, oParam);

            // Form
            HyFormEditorManager.GetInstance().UpdateStatus(sender, eCommand, oParam);
        }

        public void NotifyCommand(object sender, HyCommandType eCommand, object oParam1, object oParam2)
        {
            // History
            HyHistoryManager.GetInstance().AddHistory(sender, eCommand, oParam1, oParam2);

            // Form
            HyFormEditorManager.GetInstance().UpdateStatus(sender, eCommand, oParam1, oParam2);
        }

        public void NotifyCommand(object sender, HyCommandType eCommand, params object[] arrParam)
        {
            // History
            HyHistoryManager.GetInstance().AddHistory(sender, eCommand, arrParam);

            // Form
            HyFormEditorManager.GetInstance().UpdateStatus(sender, eCommand, arrParam);
        }


        /// <summary>
        /// sender is not stored, and DataArray is null, so this overload suits only commands whose
        /// dispatch case reads no arguments.
        /// </summary>
        public void NotifyCommandAsync(object sender, HyCommandType eCommand)
        {
            HyMessageData oData = new HyMessageData();
            oData.Command = eCommand;
            oData.DataArray = null;

            lock (m_MessageQueue)
            {
                m_MessageQueue.Enqueue(oData);
            }
        }

        public void NotifyCommandAsync(object sender, HyCommandType eCommand, object oParam)
        {
            // An object[] argument matches the params overload in its normal form more closely
            // than this object overload, so this queues DataArray {oParam} and does not call
            // itself.
            NotifyCommandAsync(sender, eCommand, new object[] { oParam });
        }

        public void NotifyCommandAsync(object sender, HyCommandType eCommand, object oParam1, object oParam2)
        {
            NotifyCommandAsync(sender, eCommand, new object[] { oParam1, oParam2 });
        }

        /// <summary>
        /// The caller's array reference is queued as is, so changing its elements before the pump
        /// runs changes what is dispatched.
        /// </summary>
        public void NotifyCommandAsync(object sender, HyCommandType eCommand, params object[] arrParam)
        {
            HyMessageData oData = new HyMessageData();
            oData.Command = eCommand;
            oData.DataArray = arrParam;

            lock (m_MessageQueue)
            {
                m_MessageQueue.Enqueue(oData);
            }
        }

        internal void Init()
        {
        }

        /// <summary>
        /// Handles at most one message per pass and then sleeps about 10 ms, so a burst of N
        /// messages takes at least N sleeps to drain. Dispatch runs outside the lock, so callers
        /// can keep enqueueing while a message is handled.
        /// </summary>
        void MessagePump()
        {
            while (!m_RequestStop)
            {
                if (m_MessageQueue.Count > 0)
                {
                    HyMessageData oMessageData = null;
                    lock (m_MessageQueue)
                    {
                        oMessageData = m_MessageQueue.Dequeue();
                    }
                    DispatchMessage(oMessageData);
                }

                Thread.Sleep(10);
            }
        }


        /// <summary>
        /// Expects DataArray[0] to be a bool saying whether to show popups. Serial is checked
        /// before USB, and both use the same serial check; a device supporting neither finds no
        /// port.
        /// </summary>
        void HandleConnectionMessage(HySupportedPrintConnectType supportedType, HyMessageData oMessageData)
        {
            bool b_foundPort = false;
            bool showingPopup = (bool)oMessageData.DataArray[0];

            if (supportedType.HasFlag(HySupportedPrintConnectType.PRINT_CONNECT_SERIAL))
            {
                b_foundPort = HandleSerialPortMessage(oMessageData);
            }
            else if (supportedType.HasFlag(HySupportedPrintConnectType.PRINT_CONNECT_USB))
            {
                b_foundPort = HandleSerialPortMessage(oMessageData);
            }

            if (showingPopup && HyValue.USE_WIFI_CONNECTION && !b_foundPort)
            {
            }
            else if(!b_foundPort)
            {
                // With no port found, the "Port not found!" box appears only when a popup was
                // asked for and the Wi-Fi branch above did not match.
                if(showingPopup)
                {
                    WinUtil.ShowMessageBoxParent("Port not found!", true);
                }
               
            }
        }

        /// <summary>
        /// Passes true to the device check when the command is an unplug, and gets the device name
        /// and connection type back by reference. Returns true only when a device was added; a
        /// removal or no change returns false.
        /// </summary>
        bool HandleSerialPortMessage(HyMessageData oMessage)
        {
            bool bShowPopup = (bool)oMessage.DataArray[0];
            bool b_addedDevice = false;
            string str_deviceXmlName = "";
            HySupportedPrintConnectType connectType = HySupportedPrintConnectType.PRINT_CONNECT_NONE;
            HyDeviceCheckState checkResult = HySerialUtil.CheckMiretoDevice(ref b_addedDevice, ref str_deviceXmlName, oMessage.Command == HyCommandType.CMD_COMM_PORT_UNPLUGGED, out connectType);

            if (b_addedDevice)
            {
                HyTrace.WriteLineInfo("USB device added %s", str_deviceXmlName);

                // Notify to UIs
                if (checkResult != HyDeviceCheckState.ALREADY_CONNECT)
                {
                    HyFormEditorManager.GetInstance().UpdateStatus(null, HyCommandType.CMD_COMM_MIRETO_PLUGIN, b_addedDevice, str_deviceXmlName, connectType);
                }

                if (bShowPopup)
                {
                    WinUtil.ShowMessageBoxParent(str_deviceXmlName + " is found!", true);
                }

                return true;
            }
            else
            {
                // No device added but a name returned counts as a removal and is announced as an
                // unplug; an empty name means nothing changed.
                if (!string.IsNullOrEmpty(str_deviceXmlName))
                {
                    HyTrace.WriteLineInfo("USB device removed %s", str_deviceXmlName);
                    // Notify to UIs
                    HyFormEditorManager.GetInstance().UpdateStatus(null, HyCommandType.CMD_COMM_MIRETO_UNPLUGIN, b_addedDevice, str_deviceXmlName);
                }
            }

            return false;

        }

        /// <summary>
        /// Each case reads DataArray by position, so the enqueuing side must supply the layout that
        /// case expects; commands without a case are dropped.
        /// </summary>
        void DispatchMessage(HyMessageData oMessage)
        {
            if (oMessage == null) return;


            switch (oMessage.Command)
            {
                case HyCommandType.CMD_COMM_PORT_PLUG_IN:
                case HyCommandType.CMD_COMM_PORT_UNPLUGGED:
                    HandleConnectionMessage(HyOptionManager.GetInstance().Current.Device.SupportedConnections, oMessage);
                    break;

                case HyCommandType.CMD_TRACE_MESSAGE:
                    {
                        // Trace messages carry four items: output writer, trace level, text and
                        // trace switch; the first three write the line.
                        HyFrmOutput.HyStringWriter oString = (HyFrmOutput.HyStringWriter)oMessage.DataArray[0];
                        TraceLevel eLevel = (TraceLevel)oMessage.DataArray[1];
                        string strMessage = (string)oMessage.DataArray[2];
                        TraceSwitch oTraceSwitch = (TraceSwitch)oMessage.DataArray[3];
                        oString.WriteLine(strMessage, eLevel);
                    }
                    break;

                // Handle 3D View
                case HyCommandType.CMD_3D_RENDER_AFTER_ASYNC:
                    {
                        Hy3DControl oTarget3DControl = oMessage.DataArray[0] as Hy3DControl;
                        HyAsyncRenderEventFlag eFlag = (HyAsyncRenderEventFlag)oMessage.DataArray[1];

                        // Only the raft flag leads to work: the control rebuilds its raft and then
                        // invalidates to repaint.
                        if (eFlag.HasFlag(HyAsyncRenderEventFlag.RenderFlag_Raft))
                        {
                            oTarget3DControl.UpdateRaft();
                            oTarget3DControl.Invalidate();
                        }
                    }
                    break;

                case HyCommandType.CMD_COMM_PRINTING_STOP_ASYNC:
                    // Expects the print handler, then a bool passed to StopPrint as the finished
                    // flag.
                    HyPrint_Base oPrintHandler = (HyPrint_Base)oMessage.DataArray[0];
                    bool isPrintFinish = (bool)oMessage.DataArray[1];

                    oPrintHandler.StopPrint(isPrintFinish);

                    break;

                case HyCommandType.CMD_COMM_STATE_UPDATE:
                    {
                        // Delegation with the Form
                        HyComStatusType eStatus = (HyComStatusType)oMessage.DataArray[0];

                        // Updates the connection status button if the toolbar has one; reaching
                        // CONNECTED makes it pickable, and this case never makes it unpickable
                        // again.
                        HyStatusButton oButton = (HyStatusButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION);
                        if (oButton != null)
                        {
                            oButton.SerialState = eStatus;
                            if (HyComStatusType.COM_STATUS_CONNECTED == eStatus)
                            {
                                oButton.Pickable = true;
                            }
                        }
                    }
                    break;
            }
        }
    }
}
