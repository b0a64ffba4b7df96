/*
 * Implements the host side of a request/answer packet protocol for a printer, on top of an
 * abstract SendPacket that the concrete transport supplies. Outgoing work (version query, G-code
 * lines, file and firmware uploads, pause, resume, stop, nickname) is serialized through one lock,
 * and Request blocks until the matching answer or a timeout. Answers arrive through
 * HandlePacketData on the transport's receive thread. That method updates MonitorData, raises
 * notifications and, when the command matches the one being waited for, hands the packet to the
 * waiting Request through an AutoResetEvent. On Mono, a timer polls the transport for data instead
 * of relying on receive events.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;

using Ralrabex.UICore;
using Ralrabex.ThirdParty.GCode;

namespace Ralrabex.ThirdParty.Communication
{
    /// <summary>
    /// Host side of the packet protocol (HyUSBDataPacket) shared by the serial (HyPrint_USB) and
    /// network (HyPrint_WiFi) transports. The transports frame the bytes and call HandlePacketData;
    /// this class sends requests, waits for the answers of a transfer and turns the printer's
    /// monitoring data into MonitorData and commands.
    /// </summary>
    public abstract class HyPrint_NewProtocol : HyPrint_Base
    {
        /// <summary>
        /// Size of one packet header, used for the buffer that collects incoming header bytes.
        /// </summary>
        protected const int USB_PACKET_LEN = HyUSBDataPacket.BUFFER_HEADER_LEN;
        protected const int DEFAULT_EXT_BUFF_SIZE = 4096;
        /// <summary>
        /// Block size for file and firmware uploads. A 10000-byte file is sent as 4096 + 4096 +
        /// 1808 bytes.
        /// </summary>
        protected const int EXT_BUFF_SIZE = DEFAULT_EXT_BUFF_SIZE;
        /// <summary>
        /// Milliseconds Request waits for an answer before it gives up.
        /// </summary>
        private const int REPLY_TIMEOUT = 5000;
        /// <summary>
        /// Poll period in milliseconds. The first poll comes after five periods (100 ms).
        /// </summary>
        private const int POLL_INTERVAL = 20;

        /// <summary>
        /// Mono's serial port raises no DataReceived event, so there the transports are polled.
        /// </summary>
        private static readonly bool m_bPollReceive = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Created only on Mono, and at most one at a time. It is disposed and cleared once
        /// PollReceive reports nothing more to poll.
        /// </summary>
        private Timer m_PollTimer = null;

        /// <summary>
        /// Receive-side parsing state for the transports. ResetReceiveState returns it to its start
        /// on Connect and ClearBuffer.
        /// </summary>
        protected UsbComReceiveBuffState m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_UNKNOWN;
        protected UsbComState m_USBState = UsbComState.USB_COM_IDLE;
        protected byte[] m_ReceivePacketBuff = new byte[USB_PACKET_LEN];
        protected int m_ReceivedPacketOffset = 0;
        protected HyUSBDataPacket m_ReceivedPacket = null;
        protected byte[] m_ReceiveExtraBuff = new byte[EXT_BUFF_SIZE];
        protected int m_ReceiveExtraBuffLen = 0;
        protected int m_ReceiveExtraBuffOffset = 0;
        protected bool m_IsDataUploading = false;
        protected bool m_IsConnectToPrint = false;

        /// <summary>
        /// Optional callback for the extra data of dummy-message packets. It is called with the
        /// data length and buffer.
        /// </summary>
        protected Event_ReceiveDummyExtraData On_ReceiveDummyExtraData = null;

        /// <summary>
        /// Serializes every send, so the packets of one Request are never interleaved with another
        /// sender. HandlePacketData does not take this lock, so answers can be delivered while a
        /// Request holds it and waits.
        /// </summary>
        private readonly object m_SendLock = new object();
        /// <summary>
        /// Signaled by HandlePacketData when the awaited answer arrives. Being auto-reset, one
        /// answer releases one wait.
        /// </summary>
        private readonly AutoResetEvent m_ReplyEvent = new AutoResetEvent(false);
        /// <summary>
        /// Command whose answer Request is waiting for. It is REQ_NONE when no request is pending.
        /// </summary>
        private HyUSBCommand m_WaitCommand = HyUSBCommand.REQ_NONE;
        /// <summary>
        /// Packet handed from the receive thread to the waiting Request.
        /// </summary>
        private HyUSBDataPacket m_Reply = null;
        /// <summary>
        /// Last print message seen. HandleMonitoringData uses it to announce completion or a stop
        /// only when the message changes.
        /// </summary>
        private HyPrintMonitorMessage m_LastMessage = HyPrintMonitorMessage.PRINT_STATUS_UNKNOWN;

        protected abstract void SendPacket(HyUSBCommand eCmd, uint unParam1, uint unParam2, HyUSBErrorCode eError, uint usExtLen = 0, byte[] extBuff = null);

        /// <summary>
        /// Transports that cannot carry the flag send the packet without it.
        /// </summary>
        protected virtual void SendPacket(HyUSBCommand eCmd, HyPrinterFlag ePrintFlag, uint unParam1, uint unParam2, HyUSBErrorCode eError, uint usExtLen = 0, byte[] extBuff = null)
        {
            // Drops the flag and falls back to the flagless overload.
            SendPacket(eCmd, unParam1, unParam2, eError, usExtLen, extBuff);
        }

        protected override void Connect(string strAddress)
        {
            // A fresh connection starts parsing from scratch and leaves the send-fail state, so
            // IsConnect returns true again.
            ResetReceiveState();
            m_USBState = UsbComState.USB_COM_IDLE;
            // Polling only runs on Mono, and a second Connect does not start a second timer.
            if (m_bPollReceive && m_PollTimer == null)
                m_PollTimer = new Timer(OnPollTimer, null, POLL_INTERVAL * 5, POLL_INTERVAL);
        }

        /// <summary>
        /// Reads waiting data of a transport whose events don't come; false when there is nothing
        /// to poll (any more), which ends the polling.
        /// </summary>
        protected virtual bool PollReceive()
        {
            return false;
        }

        private void OnPollTimer(object state)
        {
            try
            {
                // True keeps the timer running. False or an exception falls through and stops it.
                if (PollReceive())
                    return;
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
            if (m_PollTimer != null)
            {
                m_PollTimer.Dispose();
                m_PollTimer = null;
            }
        }

        protected override void Disconnect()
        {
        }

        protected override void ClearBuffer()
        {
            ResetReceiveState();
        }

        public override bool IsConnect()
        {
            // Only a failed send marks the link as down. Any received packet sets USB_COM_RECEIVED
            // and makes this true again.
            return m_USBState != UsbComState.USB_COM_DATA_SEND_FAIL;
        }

        public override bool ReadTryData()
        {
            return IsConnect();
        }

        private void ResetReceiveState()
        {
            m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_UNKNOWN;
            m_ReceivedPacketOffset = 0;
            m_ReceiveExtraBuffOffset = 0;
            m_ReceiveExtraBuffLen = 0;
            m_ReceivedPacket = null;
        }

        /// <summary>
        /// Asks for the firmware version and starts the printer's monitoring reports.
        /// </summary>
        public override void CheckDeviceConnection()
        {
            lock (m_SendLock)
            {
                // Both requests are fire-and-forget. Their answers are handled later by
                // HandlePacketData, not awaited here.
                SendPacket(HyUSBCommand.REQ_FIRMWARE_VERSION, 0, 0, HyUSBErrorCode.M2ERROR_SUCCESS);
                if (UseMonitoringData)
                    SendPacket(HyUSBCommand.REQ_MONITORING, 1, 0, HyUSBErrorCode.M2ERROR_SUCCESS);
            }
        }

        /// <summary>
        /// Sends one request and waits for the printer's answer to it. False on a timeout, a bad
        /// checksum or an error code.
        /// </summary>
        protected bool Request(HyUSBCommand eCmd, uint unParam1, uint unParam2, byte[] extBuff = null, HyPrinterFlag ePrintFlag = HyPrinterFlag.FLAG_NONE)
        {
            lock (m_SendLock)
            {
                // Clearing the old reply, setting the awaited command and resetting the event all
                // happen before the send. An answer that arrives before WaitOne starts is then
                // still caught, and a stale signal cannot count as this answer.
                m_Reply = null;
                m_WaitCommand = eCmd;
                m_ReplyEvent.Reset();
                SendPacket(eCmd, ePrintFlag, unParam1, unParam2, HyUSBErrorCode.M2ERROR_SUCCESS, extBuff == null ? 0 : (uint)extBuff.Length, extBuff);
                // If the state is send-fail after sending, the wait is skipped and the request
                // fails at once instead of after REPLY_TIMEOUT.
                bool bReplied = m_USBState != UsbComState.USB_COM_DATA_SEND_FAIL && m_ReplyEvent.WaitOne(REPLY_TIMEOUT);
                // Cleared right after the wait, so a late answer is no longer stored as a reply.
                m_WaitCommand = HyUSBCommand.REQ_NONE;

                if (!bReplied || m_Reply == null)
                {
                    HyTrace.WriteLineError("HyPrint_NewProtocol::Request::no answer to %s", eCmd.ToString());
                    return false;
                }
                // HandlePacketData also passes on answers with a bad checksum, so the checksum is
                // checked here together with the printer's error code.
                if (!m_Reply.IsValidCheckSum || m_Reply.ErrCode != HyUSBErrorCode.M2ERROR_SUCCESS)
                {
                    HyTrace.WriteLineError("HyPrint_NewProtocol::Request::%s failed %s", eCmd.ToString(), m_Reply.ErrCode.ToString());
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Called by the transports for every complete packet, on their receive thread.
        /// </summary>
        protected void HandlePacketData(HyUSBDataPacket packet)
        {
            // Any packet counts as a sign of life, even one with a bad checksum.
            m_USBState = UsbComState.USB_COM_RECEIVED;

            if (!packet.IsValidCheckSum)
            {
                HyTrace.WriteLineWarning("HyPrint_NewProtocol::HandlePacketData::checksum error %s", packet.Command.ToString());
            }
            else
            {
                switch (packet.Command)
                {
                    case HyUSBCommand.REQ_DUMMY_MESSAGE:
                        // Dummy messages without extra data are ignored.
                        if (On_ReceiveDummyExtraData != null && packet.IsExtraData)
                            On_ReceiveDummyExtraData((int)packet.ExtDataLen, packet.ExtBuff);
                        break;

                    case HyUSBCommand.REQ_FIRMWARE_VERSION:
                        HandleFirmwareVersion(packet);
                        break;

                    case HyUSBCommand.REQ_MONITORING:
                        // Monitoring packets shorter than MONITORING_DATA_LEN are dropped without
                        // being parsed.
                        if (packet.IsExtraData && packet.ExtDataLen >= HyMonitoringDataPacket.MONITORING_DATA_LEN)
                            HandleMonitoringData(new HyMonitoringDataPacket(packet.ExtBuff));
                        break;

                    case HyUSBCommand.REQ_GCODE_COMMAND:
                        // The answer to a streamed line releases the next one.
                        MonitorData.GCodeIndex_Receive = (int)packet.Param1;
                        Step = HyPrintCommStep.REQ;
                        break;
                }
            }

            // Answers are matched by command alone, after the normal handling above. A packet with
            // a bad checksum is still handed to the waiting Request, which rejects it there.
            if (packet.Command == m_WaitCommand)
            {
                m_Reply = packet;
                m_ReplyEvent.Set();
            }
        }

        private void HandleFirmwareVersion(HyUSBDataPacket packet)
        {
            // Param1 is the major number, and Param2 packs sub (high 16 bits) and minor (low 16
            // bits). For example, Param1 = 2 and Param2 = 0x0003000A give "2.3.10".
            int nMajor = (int)packet.Param1;
            int nSub = (int)(packet.Param2 >> 16);
            int nMinor = (int)(packet.Param2 & 0xFFFF);
            string strVersion = string.Format("{0}.{1}.{2}", nMajor, nSub, nMinor);

            m_FirmVersion = new HyFirmwareVersion(HyOptionManager.GetInstance().Current.Device.DeviceType, nMajor, nSub, nMinor);
            HyOptionManager.GetInstance().Current.Device.FirmWareVersion = strVersion;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_FIRMWARE_VERSION_UPDATE, true, strVersion);

            if (packet.IsExtraData)
            {
                // Extra data in the version answer is read as a UTF-8 device name.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_DEVICE_NAME_UPDATE, true, Encoding.UTF8.GetString(packet.ExtBuff));
            }
        }

        /// <summary>
        /// Maps printer messages to the coarser status. Every message not listed, including
        /// completed and stop messages, counts as IDLE.
        /// </summary>
        private static HyPrintStatus ToPrintStatus(HyPrintMonitorMessage eMessage)
        {
            switch (eMessage)
            {
                case HyPrintMonitorMessage.PRINT_STATUS_HEAT_ALL:
                case HyPrintMonitorMessage.PRINT_STATUS_HEAT_EXTRUDER:
                case HyPrintMonitorMessage.PRINT_STATUS_HEAT_BED:
                    return HyPrintStatus.HEATING;
                case HyPrintMonitorMessage.PRINT_STATUS_HEAT_AUTO_LEVELING:
                    return HyPrintStatus.AUTO_TILTING;
                case HyPrintMonitorMessage.PRINT_STATUS_PRINTING:
                case HyPrintMonitorMessage.PRINT_STATUS_RESUME:
                    return HyPrintStatus.PRINTING;
                case HyPrintMonitorMessage.PRINT_STATUS_PAUSE_START:
                case HyPrintMonitorMessage.PRINT_STATUS_PAUSE_END:
                case HyPrintMonitorMessage.PRINT_STATUS_GCODE_PAUSE_END:
                case HyPrintMonitorMessage.PRINT_STATUS_ERROR_PAUSE_END:
                    return HyPrintStatus.PAUSED;
                case HyPrintMonitorMessage.PRINT_STATUS_NO_METERIAL:
                    return HyPrintStatus.FILAMENT_LOSTING;
                case HyPrintMonitorMessage.PRINT_STATUS_WAIT_FOR_UPLOADING:
                    return HyPrintStatus.WAITING;
                default:
                    return HyPrintStatus.IDLE;
            }
        }

        private void HandleMonitoringData(HyMonitoringDataPacket data)
        {
            // The previous message is kept before overwriting, for the change check at the end.
            HyPrintMonitorMessage ePrevMessage = m_LastMessage;
            m_LastMessage = data.PrintMessage;

            MonitorData.TempExt = data.ExtrudeTemp1;
            MonitorData.TempExt2 = data.ExtrudeTemp2;
            MonitorData.TempBed = data.BedTemp;
            MonitorData.TempChamber = data.ChamberTemp;
            MonitorData.TempExtSet = data.ExtrudeTempTarget1;
            MonitorData.TempExtSet2 = data.ExtrudeTempTarget2;
            MonitorData.TempBedSet = data.BedTempTarget;
            MonitorData.ZAxisValue = data.ZAxisValue;
            // Both the send and receive indices follow the printer's own progress counter.
            MonitorData.GCodeIndex_Send = (int)data.CurrentIndex;
            MonitorData.GCodeIndex_Receive = (int)data.CurrentIndex;
            MonitorData.GCodeTotalCnt = (int)data.TotalIndex;
            MonitorData.ElapsedTime = TimeSpan.FromSeconds(data.ElapsedTime);
            // The estimate is the total job time, not the time left. For example, 600 s elapsed
            // plus 1800 s remaining gives 40 minutes.
            MonitorData.EstimatedTime = TimeSpan.FromSeconds(data.ElapsedTime + data.RemainTime);
            MonitorData.HostId = data.HostID;
            MonitorData.CurrentCRC = data.CurrentCRC;
            MonitorData.ComStatus = HyComStatusType.COM_STATUS_RECEIVE;

            PrintStatus = ToPrintStatus(data.PrintMessage);
            MonitorData.PrintStatus = PrintStatus;

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MONITORING_LAST_PRINT_MESSAGE, data.PrintMessage);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MONITORING, MonitorData);

            // Completion and stop are announced only on a change of message, so a repeated report
            // does not notify again.
            if (ePrevMessage != data.PrintMessage)
            {
                if (data.PrintMessage == HyPrintMonitorMessage.PRINT_STATUS_COMPLETED)
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_COMPLETED, MonitorData);
                else if (data.PrintMessage == HyPrintMonitorMessage.PRINT_STATUS_STOP_END || data.PrintMessage == HyPrintMonitorMessage.PRINT_STATUS_ERROR_STOP_END)
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_STOPPED);
            }
        }

        #region HyPrint_Base
        protected override void SendData(BackgroundWorker bw, HyGCode gcode)
        {
            SendData(bw, gcode.ToString());
        }

        /// <summary>
        /// Sends one line; the printer's answer sets the step back to REQ.
        /// </summary>
        protected override void SendData(BackgroundWorker bw, string gcode)
        {
            // Encoding.ASCII turns any non-ASCII character into '?'.
            byte[] arrLine = Encoding.ASCII.GetBytes(gcode);
            // The step is set before sending, so a fast answer that sets REQ is not overwritten
            // afterwards.
            Step = HyPrintCommStep.REQ_WAIT;
            MonitorData.ComStatus = HyComStatusType.COM_STATUS_SEND;
            lock (m_SendLock)
            {
                // The line's index goes in Param1. The answer's Param1 then becomes
                // GCodeIndex_Receive in HandlePacketData.
                SendPacket(HyUSBCommand.REQ_GCODE_COMMAND, (uint)SyncIndexer.GCodeIndex, 0, HyUSBErrorCode.M2ERROR_SUCCESS, (uint)arrLine.Length, arrLine);
            }
            if (bw != null)
                bw.ReportProgress(SyncIndexer.GCodeIndex, MonitorData);
        }

        /// <summary>
        /// Uploads the encoded G-code in blocks; the printer starts printing once it holds the whole
        /// file.
        /// </summary>
        protected override void SendAllGCodeToPrint(BackgroundWorker bw, MemoryStream oDataStream, uint uMarkedCRC, uint uTotalSize)
        {
            // Marks the upload as running. The finally block clears it even when an exception is
            // thrown.
            m_IsDataUploading = true;
            bool bSuccess = false;
            try
            {
                byte[] arrData = oDataStream.ToArray();
                HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_GCODE_UPLOAD, 0, arrData.Length, "GCode Uploading");

                // The upload is a start request (size and CRC), one request per block, then an end
                // request. Each step waits for its answer, and && skips the end request once a
                // block fails.
                if (Request(HyUSBCommand.REQ_FILE_UPLOAD_START, (uint)arrData.Length, uMarkedCRC))
                {
                    bSuccess = SendBlocks(HyUSBCommand.REQ_FILE_UPLOAD_DATA, arrData, (offset) =>
                        HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_GCODE_UPLOAD, offset, arrData.Length, "GCode Uploading"))
                        && Request(HyUSBCommand.REQ_FILE_UPLOAD_END, (uint)arrData.Length, uMarkedCRC);
                }
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
            finally
            {
                m_IsDataUploading = false;
                // IsPrintByRalrabex is set only when the whole upload succeeded, and cleared
                // otherwise.
                IsPrintByRalrabex = bSuccess;
            }

            if (bSuccess)
            {
                MonitorData.StartedTime = DateTime.Now;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_STARTED, PrintSource, MonitorData);
            }
            else
            {
                HyStatusManager.GetInstance().UpdateProgressCancel(HyProgressType.PROGRESS_GCODE_UPLOAD);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START_FAIL);
            }
        }

        private bool SendBlocks(HyUSBCommand eCmd, byte[] arrData, Action<int> onProgress)
        {
            // Each block's offset goes in Param1. Progress is the count of bytes sent: 4096, 8192,
            // then 10000 for a 10000-byte file. With empty data no block is sent and the result is
            // true.
            for (int nOffset = 0; nOffset < arrData.Length; nOffset += EXT_BUFF_SIZE)
            {
                // The last block is shortened to the bytes left.
                byte[] arrBlock = new byte[Math.Min(EXT_BUFF_SIZE, arrData.Length - nOffset)];
                Array.Copy(arrData, nOffset, arrBlock, 0, arrBlock.Length);
                if (!Request(eCmd, (uint)nOffset, 0, arrBlock))
                    return false;
                onProgress(nOffset + arrBlock.Length);
            }
            return true;
        }

        protected override void SendReqPrintFlag(HyPrinterFlag ePrintFlag, uint uParam1, uint uParam2, uint usExtLen = 0, byte[] extBuff = null)
        {
            lock (m_SendLock)
            {
                // Sent without waiting for an answer, unlike EditNickname.
                SendPacket(HyUSBCommand.REQ_PRINTER_NAME, ePrintFlag, uParam1, uParam2, HyUSBErrorCode.M2ERROR_SUCCESS, usExtLen, extBuff);
            }
        }

        protected override void EditNickname(BackgroundWorker bw, string strNickname)
        {
            // The local nickname changes only after the printer confirms the write.
            if (Request(HyUSBCommand.REQ_PRINTER_NAME, 0, 0, Encoding.UTF8.GetBytes(strNickname), HyPrinterFlag.WRITE_NICK_NAME))
                m_strNickName = strNickname;
        }

        protected override void FWUpdate(BackgroundWorker bw, string strPath)
        {
            FileInfo fi = new FileInfo(strPath);
            // The reader's encoding does not affect ReadBytes. The stream is closed when the
            // update ends, whether it succeeds or not.
            using (BinaryReader reader = new BinaryReader(fi.OpenRead(), Encoding.Default))
            {
                FWUpdateForCode(bw, reader, (int)fi.Length, fi.Name);
            }
        }

        /// <summary>
        /// Sends the firmware image in blocks and reports each step as HyFWUpdateMetaData; the last
        /// report is step 100 of 100.
        /// </summary>
        protected void FWUpdateForCode(BackgroundWorker bw, BinaryReader reader, int nLength, string strFileName)
        {
            try
            {
                byte[] arrData = reader.ReadBytes(nLength);
                // Ceiling division, so 10000 bytes give 3 blocks. Progress maximums use nBlocks +
                // 1, keeping one step for the end request.
                int nBlocks = (arrData.Length + EXT_BUFF_SIZE - 1) / EXT_BUFF_SIZE;
                bw.ReportProgress(0, new HyFWUpdateMetaData("Connecting...", 0, nBlocks + 1));

                // The size goes in Param1 and the file name is sent as UTF-8 extra data.
                if (!Request(HyUSBCommand.REQ_FW_UPDATE_START, (uint)arrData.Length, 0, Encoding.UTF8.GetBytes(strFileName)))
                    throw new Exception("Communication error : update start failed!");

                int nBlock = 0;
                if (!SendBlocks(HyUSBCommand.REQ_FW_UPDATE_DATA, arrData, (offset) =>
                    {
                        ++nBlock;
                        bw.ReportProgress(nBlock, new HyFWUpdateMetaData("Writing data..." + nBlock + "/" + nBlocks, nBlock, nBlocks + 1));
                    }))
                    throw new Exception("Communication error : writing failed!");

                if (!Request(HyUSBCommand.REQ_FW_UPDATE_END, (uint)arrData.Length, 0))
                    throw new Exception("Communication error : update end failed!");

                bw.ReportProgress(100, new HyFWUpdateMetaData("Update completed!", 100, 100));
                // Asks for the version again, so the new firmware version is reported.
                CheckDeviceConnection();
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
                // Any failure ends the update with a report carrying the exception message and a
                // last argument of true.
                bw.ReportProgress(0, new HyFWUpdateMetaData(ex.Message, 0, 100, true));
            }
        }

        public override void PausePrint()
        {
            // While the printer is heating or leveling, the base class handles the pause instead
            // of a pause request.
            if (PrintStatus == HyPrintStatus.HEATING || PrintStatus == HyPrintStatus.AUTO_TILTING)
            {
                base.PausePrint();
                return;
            }
            // Step stays WAIT even when the request fails. Status and notifications change only
            // after the printer confirms.
            Step = HyPrintCommStep.WAIT;
            if (!Request(HyUSBCommand.REQ_PRINT_PAUSE, 0, 0))
                return;
            PrintStatus = HyPrintStatus.PAUSED;
            MonitorData.PrintStatus = PrintStatus;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_PAUSED, MonitorData);
        }

        public override void ResumePrint(bool isFilimentLost)
        {
            // Param1 is 1 when resuming after lost filament, otherwise 0.
            if (!Request(HyUSBCommand.REQ_PRINT_RESUME, isFilimentLost ? 1u : 0u, 0))
                return;
            // REQ is the same step a G-code answer sets.
            Step = HyPrintCommStep.REQ;
            PrintStatus = HyPrintStatus.PRINTING;
            MonitorData.PrintStatus = PrintStatus;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_RESUMED);
        }

        /// <summary>
        /// A user stop is sent to the printer, which also stops a job started from the device; a
        /// stop reported by the device only resets this side.
        /// </summary>
        public override void StopPrint(bool isUserStop)
        {
            // These steps run for both kinds of stop and before the request. A rejected user stop
            // therefore leaves them set but skips the local reset below.
            RequestStop = true;
            SyncIndexer.Release(isUserStop ? "stop by user" : "stop by device");
            Step = HyPrintCommStep.WAIT;
            if (isUserStop && !Request(HyUSBCommand.REQ_PRINT_STOP, 0, 0))
                return;
            IsPrintByRalrabex = false;
            // The printer's own report of this stop is not announced a second time.
            m_LastMessage = HyPrintMonitorMessage.PRINT_STATUS_STOP_END;
            PrintStatus = HyPrintStatus.IDLE;
            // Monitoring values are cleared before listeners hear of the stop.
            MonitorData.Clear();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_STOPPED);
        }
        #endregion
    }
}
