/*
 * Drives a G-code print job to a printer connection through abstract transport hooks that
 * subclasses supply (connect, send, read, firmware upload, nickname edit). A StartPrint overload
 * hands its input to one BackgroundWorker. For text input, the worker first builds a numbered,
 * checksummed command list and then walks it in a tick-based state machine (REQ, WAIT, REQ_WAIT,
 * WORKEND). That loop shares SyncIndexer, Step and PrintStatus with PausePrint, ResumePrint,
 * StopPrint and PrintEnd, which the UI side calls to steer or finish it. Firmware update and
 * nickname editing reuse the same single worker slot, so only one of these jobs runs at a time. A
 * do-nothing subclass at the end satisfies the abstract contract when no device is present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using Ralrabex.Engine3D.Model3D;
using Ralrabex.UICore;
using Ralrabex.ThirdParty.Util;
using Ralrabex.ThirdParty.GCode;

namespace Ralrabex.ThirdParty.Communication
{
    public abstract class HyPrint_Base
    {
        #region [copy from HyComm]
        /// <summary>
        /// Sleep interval in milliseconds, used both by the print loop between state-machine ticks
        /// and by Destory while polling PrintWorkerLive.
        /// </summary>
        private const int THREAD_TICK = 10;
        /// <summary>
        /// Single worker slot shared by printing, firmware update and nickname editing; a non-null
        /// value makes every Do…Async method return without starting anything.
        /// </summary>
        private BackgroundWorker m_WorkerAsync = null;
        /// <summary>
        /// Prepared command list holding the checksummed strings built by PrepareGcode_String;
        /// GCodeCount and the GetGCodeBy… accessors read it by list position.
        /// </summary>
        private List<object> m_GeneratedGCode = null;

        protected abstract void Connect(string strAddress);
        protected abstract void Disconnect();
        protected abstract void ClearBuffer();
        protected abstract void SendData(BackgroundWorker bw, HyGCode gcode);
        protected abstract void SendData(BackgroundWorker bw, string gcode);
        protected abstract void FWUpdate(BackgroundWorker bw, string strPath);
        /// <summary>
        /// Binary path: receives the whole decoded stream plus the CRC and size values passed to
        /// StartPrint(MemoryStream, …) and runs on the worker thread.
        /// </summary>
        protected abstract void SendAllGCodeToPrint(BackgroundWorker bw, MemoryStream oDataStream, uint uMarkedCRC, uint uTotalSize);
        protected abstract void SendReqPrintFlag(HyPrinterFlag ePrintFlag, uint uParam1, uint uParam2, uint usExtLen = 0, byte[] extBuff = null);

        public abstract void CheckDeviceConnection();
        public abstract bool IsConnect();
        public abstract bool ReadTryData();

        #region protected vars
        /// <summary>
        /// Both the position of the next command to send and the lock that the REQ and WAIT cases
        /// hold while they read or advance it.
        /// </summary>
        protected SyncInt32 SyncIndexer = new SyncInt32();
        /// <summary>
        /// Current state of the print loop; the loop, PausePrint, ResumePrint, StopPrint and
        /// PrintEnd all write it, so it is how other threads steer the worker.
        /// </summary>
        protected HyPrintCommStep Step
        {
            get; set;
        }
        protected HyPrintingSource PrintSource = HyPrintingSource.PRINT_SOURCE_DEVICE;
        public bool PrintWorkerLive
        {
            get; protected set;
        }
        public bool IsPrintByRalrabex
        {
            get; protected set;
        }
        /// <summary>
        /// When set, the next REQ tick only logs and clears it; the index that follows comes from
        /// SyncIndexer as already positioned.
        /// </summary>
        protected bool NeedResend
        {
            get; set;
        }

        /// <summary>
        /// Starts true, so no loop runs until a DoPrintAsync call clears it; setting it true makes
        /// DoWork_PrintString leave its loop after the current tick.
        /// </summary>
        private bool m_RequestStop = true;
        public bool RequestStop
        {
            get { return m_RequestStop; }
            set { m_RequestStop = value; }
        }

        protected HyFirmwareVersion m_FirmVersion = new HyFirmwareVersion(HyDeviceName.HY_DEVICE_3DP_310F, 1, 0, 0);
        protected bool m_UseMonitoringData = true;

        public HyPrintMetaData MonitorData
        {
            get; protected set;
        }

        public bool UseMonitoringData
        {
            get { return m_UseMonitoringData; }
            set { m_UseMonitoringData = value; }
        }

        public int GCodeCount
        {
            get
            {
                if (m_GeneratedGCode == null)
                    return 0;
                else
                    return m_GeneratedGCode.Count;
            }
        }

        protected bool IsCummunicationError
        {
            get; set;
        }

        #endregion

        /// <summary>
        /// Starts in NOT_CONNECTED, replacing the IDLE given by the field initializer; Create later
        /// moves it to IDLE.
        /// </summary>
        public HyPrint_Base()
        {
            // monitoring
            this.IsPrintByRalrabex = false;
            this.PrintStatus = HyPrintStatus.NOT_CONNECTED;
            this.MonitorData = new HyPrintMetaData();
        }
        
        /// <summary>
        /// Builds one line-numbered command with a trailing XOR checksum, e.g. "M105" at index 1
        /// becomes "N1M105", whose ASCII bytes XOR to 6, giving "N1M105*6".
        /// </summary>
        private string ComposeCRC_GCode(string _sData, int _index)
        {
            byte[] arr = null;
            int nCRC = 0;

            //remove comment and white chars..
            int pos = _sData.IndexOf(';');
            // Anything from the first ';' on is dropped and the rest trimmed; a line with no ';'
            // is left untrimmed.
            if (pos >= 0)
                _sData = _sData.Substring(0, pos).Trim();

            // The line number is masked to 16 bits, so index 65537 is written as N1; there is no
            // space between the number and the command.
            _sData = "N" + ((_index) & 0xFFFF).ToString() + _sData;
            arr = System.Text.ASCIIEncoding.ASCII.GetBytes(_sData);
            nCRC = 0;
            // The checksum is the XOR of every byte of the numbered text, so it always lies
            // between 0 and 127 for ASCII input.
            for (int i = 0; i < arr.Length; i++)
                nCRC ^= arr[i];

            return _sData + "*" + nCRC.ToString();
        }
        protected HyPrintStatus m_PrintStatus = HyPrintStatus.IDLE;
        public HyPrintStatus PrintStatus
        {
            get { return m_PrintStatus; }
            protected set
            {
                m_PrintStatus = value;
            }
        }

        private void DoPrintBinarygAsync(HyPrint_Base oThis, string strGCodePath, List<HyGCode> arrGCode)
        {
            throw new Exception("Not implemented binary gcode sending.");
        }

        /// <summary>
        /// Rebuilds m_GeneratedGCode from raw lines, keeping only lines that start with G or M or
        /// with T0 or T1, and numbering each by its position in the list at the time it is added.
        /// </summary>
        private void PrepareGcode_String(List<string> arrGCode)
        {
            if (m_GeneratedGCode != null)
                m_GeneratedGCode.Clear();

            m_GeneratedGCode = new List<object>();
            foreach (string strGCode in arrGCode)
            {
                // Runs only on the first pass, so an empty input list gets no M110/M105 header and
                // ends up holding just the M903 entry.
                if (m_GeneratedGCode.Count == 0)
                {
                    m_GeneratedGCode.Add(ComposeCRC_GCode("M110 N0", 0));
                    m_GeneratedGCode.Add(ComposeCRC_GCode("M105", 1));
                }

                if (strGCode.StartsWith(";") == true)
                    continue;

                // One-character lines are skipped here, which also keeps the two-character
                // Substring below in range.
                if (strGCode.Length < 2)
                    continue;

                if (strGCode.Substring(0, 1) == "G" | strGCode.Substring(0, 1) == "M")
                    m_GeneratedGCode.Add(ComposeCRC_GCode(strGCode, m_GeneratedGCode.Count));

                if (strGCode.Substring(0, 2) == "T0" | strGCode.Substring(0, 2) == "T1")
                    m_GeneratedGCode.Add(ComposeCRC_GCode(strGCode, m_GeneratedGCode.Count));

                // Adds an extra M105 whenever the list size reaches a multiple of 500 after a line
                // is handled; the M105 makes the count 501, 1001 and so on, so it cannot fire
                // twice in a row.
                if (m_GeneratedGCode.Count % 500 == 0)
                {
                    m_GeneratedGCode.Add(ComposeCRC_GCode("M105", m_GeneratedGCode.Count));
                }
            }

            // The unnumbered M903 header goes in front after numbering, shifting every entry up by
            // one. With three G lines the list is M110(N0), M105(N1), G(N2), G(N3), G(N4). After
            // the insert it becomes M903 S6 followed by those five, a total of 6.
            m_GeneratedGCode.Insert(0, "M903 S" + (m_GeneratedGCode.Count + 1).ToString());
            MonitorData.GCodeTotalCnt = m_GeneratedGCode.Count;
        }

        /// <summary>
        /// Returns "" for a missing list or any index outside 0..Count-1; the 'as string' cast
        /// yields null for an entry that is not a string.
        /// </summary>
        protected string GetGCodeByString(int nIndex)
        {
            if (m_GeneratedGCode == null)
                return "";

            if (m_GeneratedGCode.Count <= nIndex)
                return "";

            if (nIndex < 0)
                return "";

            return m_GeneratedGCode[nIndex] as string;
        }

        /// <summary>
        /// Returns null when the list is missing, the index is past the end, or the entry is not a
        /// HyGCode.
        /// </summary>
        protected HyGCode GetGCodeByBinary(int nIndex)
        {
            if (m_GeneratedGCode == null)
                return null;
            if (m_GeneratedGCode.Count <= nIndex)
                return null;

            return (m_GeneratedGCode[nIndex] as HyGCode);
        }
        
        /// <summary>
        /// Advances the shared index before each send and reports true once it reaches GCodeCount,
        /// putting the loop into WORKEND; the caller holds the SyncIndexer lock.
        /// </summary>
        private bool CheckWorkEnd()
        {
            // An index below -1 is passed to Release before the increment.
            if (SyncIndexer.GCodeIndex < -1)
                SyncIndexer.Release("first start USB");

            SyncIndexer.Increase();
            // Mirrors the index being sent into the monitoring data.
            MonitorData.GCodeIndex_Send = SyncIndexer.GCodeIndex;

            if (SyncIndexer.GCodeIndex >= GCodeCount)
            {
                Step = HyPrintCommStep.WORKEND;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs after a line is sent; any line containing M905 parks the loop in WAIT and marks the
        /// job paused, so REQ sends nothing more until ResumePrint sets REQ again.
        /// </summary>
        private void CheckLayerControl(string strGCode)
        {
            if (strGCode.IndexOf("M905") != -1)
            {
                Step = HyPrintCommStep.WAIT;
                MonitorData.PrintStatus = HyPrintStatus.PAUSED;
                PrintStatus = HyPrintStatus.PAUSED;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_PAUSED, MonitorData);
            }
        }

        /// <summary>
        /// The first line containing M117 seen while not already PRINTING records the start time
        /// and switches the status to PRINTING.
        /// </summary>
        private void CheckEndAutoTilting(string strGCode)
        {
            if (PrintStatus != HyPrintStatus.PRINTING && strGCode.IndexOf("M117") != -1)
            {
                //첫 Printing GCode가 보내질때 Printing Mode로 바꾼다..
                MonitorData.StartedTime = System.DateTime.Now;
                PrintStatus = HyPrintStatus.PRINTING;
                MonitorData.PrintStatus = PrintStatus;
            }
        }

        /// <summary>
        /// While printing, pulls the Z value out of a line containing " Z" for monitoring; e.g.
        /// "N12G1 Z0.3*45" splits into "N12G1" and "Z0.3*45", and the text between 'Z' and '*'
        /// parses as 0.3.
        /// </summary>
        private void UpdateZAxisValue(string strGCode)
        {
            if (PrintStatus == HyPrintStatus.PRINTING && strGCode.IndexOf(" Z") != -1)
            {
                string[] arr = strGCode.Split(new Char[] { ' ' });
                float f = 0;

                for (int i = 0; i <= arr.Length - 1; i++)
                {
                    if (arr[i].Substring(0, 1) == "Z")
                    {
                        int pos = arr[i].IndexOf('*');
                        if (pos == -1)
                        {
                            // Parsing uses the invariant culture, so '.' is always the decimal
                            // separator; a failed parse leaves f at 0.
                            float.TryParse(arr[i].Substring(1), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out f);
                            break;
                        }
                        else
                        {
                            float.TryParse(arr[i].Substring(1, pos - 1), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out f);
                            break;
                        }
                    }
                }
                // Written whenever " Z" is present, so a line where no token starts with Z sets
                // the value to 0.
                MonitorData.ZAxisValue = f;
            }
        }

        /// <summary>
        /// Worker entry for the binary path: unpacks the argument array in the order
        /// DoPrintAsync(MemoryStream, …) packed it and leaves all sending to SendAllGCodeToPrint.
        /// </summary>
        private void DoWork_PrintBinary(object sender, DoWorkEventArgs args)
        {
            this.RequestStop = false;
            BackgroundWorker worker = sender as BackgroundWorker;
            HyPrint_Base oThis = (args.Argument as object[])[0] as HyPrint_Base;
            MemoryStream oDataStream = (args.Argument as object[])[1] as MemoryStream;
            uint uMarkedCRC = (uint)(args.Argument as object[])[2];
            uint uTotalSize = (uint)(args.Argument as object[])[3];

            this.SendAllGCodeToPrint(worker, oDataStream, uMarkedCRC, uTotalSize);
            return;
        }

        /// <summary>
        /// Worker entry for text printing: prepares the numbered list, then runs the step machine
        /// every THREAD_TICK ms until RequestStop becomes true.
        /// </summary>
        private void DoWork_PrintString(object sender, DoWorkEventArgs args)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            HyPrint_Base oThis = (args.Argument as object[])[0] as HyPrint_Base;
            string strGCodePath = (args.Argument as object[])[1] as string;
            List<string> arrGCode = (args.Argument as object[])[2] as List<string>;

            PrepareGcode_String(arrGCode);
            // Empties the caller's list once it has been copied; StartPrint(List<string>) passes
            // the caller's own list, so its contents are gone after the job starts.
            arrGCode.Clear();

            // Number of times WAIT may hand control back to REQ while the printer reports
            // AUTO_TILTING or HEATING; once it reaches 0, WAIT no longer returns to REQ on its
            // own.
            int nLeftTime = 5; //5 sec correction for Z-Axis

            Step = HyPrintCommStep.REQ;
            try
            {
                while (this.RequestStop == false)
                {
                    switch (Step)
                    {
                        // One command per tick: advance the index, update status hooks, send, then
                        // check for a pause marker, all under the SyncIndexer lock so Pause, Stop
                        // and End cannot change the index mid-step.
                        case HyPrintCommStep.REQ:
                            lock (SyncIndexer)
                            {
                                if (NeedResend)
                                {
                                    HyTrace.WriteLineInfo("Skip REQ process by request resend.[next index: %d]", SyncIndexer.GCodeIndex);
                                    NeedResend = false;
                                }

                                // While paused, the tick does nothing, leaving the index where it
                                // is.
                                if (PrintStatus == HyPrintStatus.PAUSED)
                                    break;

                                if (CheckWorkEnd())
                                    break;

                                //send data
                                String strGCode = GetGCodeByString(SyncIndexer.GCodeIndex);
                                // Status and Z updates run before SendData, so the start time and
                                // height describe the line about to go out.
                                CheckEndAutoTilting(strGCode);
                                UpdateZAxisValue(strGCode);

                                SendData(worker, strGCode);
                                CheckLayerControl(strGCode);
                            }
                            break;

                        // Waits for some other caller to set Step; the only automatic exit is the
                        // limited retry during auto-tilting or heating.
                        case HyPrintCommStep.WAIT:
                            lock (SyncIndexer)
                            {
                                if (PrintStatus == HyPrintStatus.AUTO_TILTING || PrintStatus == HyPrintStatus.HEATING)
                                {
                                    if (nLeftTime > 0)
                                    {
                                        Step = HyPrintCommStep.REQ;
                                        nLeftTime--;
                                    }
                                }
                            }
                            break;

                        // Polls the transport for incoming data each tick; the result is not used
                        // here.
                        case HyPrintCommStep.REQ_WAIT:
                            ReadTryData();
                            break;

                        case HyPrintCommStep.WORKEND:
                            // PrintEnd sets the stop flag, so the loop exits after this tick.
                            PrintEnd();
                            break;
                    }

                    // The sleep runs after every case, including a paused REQ, so the loop
                    // re-checks about every 10 ms.
                    System.Threading.Thread.Sleep(THREAD_TICK);
                }
            }
            catch (Exception e)
            {
                // log
                HyTrace.WriteLineError(e);
            }

            // Cleared on both normal exit and exception; Destory waits on this flag before it
            // disconnects.
            PrintWorkerLive = false;
        }

        /// <summary>
        /// Converts HyGCode entries to text with ToString and then follows the same string worker
        /// path, starting with fresh MonitorData and a cleared resend flag.
        /// </summary>
        protected void DoPrintAsync(string strGCodePath, List<HyGCode> arrGCode)
        {
            // A job is already running in the shared worker slot; the request is ignored.
            if (m_WorkerAsync != null)
                return;

            this.m_RequestStop = false;
            this.IsPrintByRalrabex = true;
            this.MonitorData = new HyPrintMetaData();
            SyncIndexer.Release("DoPrint");
            NeedResend = false;
            m_WorkerAsync = new BackgroundWorker();
            m_WorkerAsync.WorkerReportsProgress = true;
            m_WorkerAsync.WorkerSupportsCancellation = true;
            m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_PrintString);
            m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_PrintCompleted);
            m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);
            m_WorkerAsync.RunWorkerAsync(new object[] { this, "", arrGCode.ConvertAll(oGCode => oGCode.ToString()) });
        }

        protected void DoPrintAsync(string strGCodePath, List<string> arrGCode)
        {
            if (m_WorkerAsync != null)
                return;

            m_RequestStop = false;
            this.IsPrintByRalrabex = true;
            SyncIndexer.Release("DoPrint");
            m_WorkerAsync = new BackgroundWorker();
            m_WorkerAsync.WorkerReportsProgress = true;
            m_WorkerAsync.WorkerSupportsCancellation = true;
            m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_PrintString);
            m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_PrintCompleted);
            m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);
            // Element order (self, path, lines) must match the unpacking in DoWork_PrintString.
            m_WorkerAsync.RunWorkerAsync(new object[] { this, "", arrGCode });
        }

        /// <summary>
        /// Optimized decoding.
        /// </summary>
        protected void DoPrintAsync(MemoryStream oDecodedStream, uint uMarkedSize, uint uTotalSize)
        {
            // Same guard and setup as the text overloads, but it runs DoWork_PrintBinary and
            // attaches no progress handler.
            if (m_WorkerAsync != null)
                return;

            m_RequestStop = false;
            this.IsPrintByRalrabex = true;
            SyncIndexer.Release("DoPrint");
            m_WorkerAsync = new BackgroundWorker();
            m_WorkerAsync.WorkerReportsProgress = true;
            m_WorkerAsync.WorkerSupportsCancellation = true;
            m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_PrintBinary);
            m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_PrintCompleted);
            m_WorkerAsync.RunWorkerAsync(new object[] { this, oDecodedStream, uMarkedSize, uTotalSize });
        }

        /// <summary>
        /// Frees the worker slot after either print path, so another print, firmware update or
        /// nickname edit can start.
        /// </summary>
        private void DoWork_PrintCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsPrintByRalrabex = false;

            if (m_WorkerAsync != null)
            {
                m_WorkerAsync.Dispose();
                m_WorkerAsync = null;
                // Forces a garbage collection once the worker has been released.
                GC.Collect();
            }
        }

        /// <summary>
        /// Raised when the transport hook reports progress from the worker; a value of 0 announces
        /// the print start together with the source and metadata, and any other value is only
        /// logged.
        /// </summary>
        private void DoWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int nCurIndex = e.ProgressPercentage;
            
            if (nCurIndex == 0)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_STARTED, PrintSource, e.UserState as HyPrintMetaData);
                return;
            }

            if(e.UserState != null)
            {
                HyPrintMetaData state = e.UserState as HyPrintMetaData;
                HyTrace.WriteLineInfo("DoWork_ProgressChanged::GCodeIndex[%d]", state.GCodeIndex_Send);
            }
        }

        /// <summary>
        /// Connection setup order: ensure monitoring data exists, store the nickname, connect,
        /// clear the buffer, then report IDLE.
        /// </summary>
        public void Create(string strAddress, string strNickName = "")
        {
            if (MonitorData == null)
                MonitorData = new HyPrintMetaData();

            m_strNickName = strNickName;
            Connect(strAddress);
            ClearBuffer();
            PrintStatus = HyPrintStatus.IDLE;
        }

        /// <summary>
        /// Sets the source back to the device, waits for the print worker to report it has ended,
        /// then clears the buffer and disconnects.
        /// </summary>
        public void Destory()
        {
            m_RequestStop = false;
            this.PrintSource = HyPrintingSource.PRINT_SOURCE_DEVICE;

            while (PrintWorkerLive == true)
                System.Threading.Thread.Sleep(THREAD_TICK);

            ClearBuffer();
            Disconnect();
            PrintStatus = HyPrintStatus.NOT_CONNECTED;
        }

        /// <summary>
        /// Accepts only files whose extension, in any letter case, ends with "hvs"
        /// (Path.GetExtension includes the dot, e.g. ".HVS"); a missing file or any other extension
        /// throws.
        /// </summary>
        public void StartPrint(string strGCodePath)
        {
            if (File.Exists(strGCodePath) == false)
                throw (new Exception("GCode file not found!"));

            this.PrintSource = HyPrintingSource.PRINT_SOURCE_HOST;
            if (Path.GetExtension(strGCodePath).ToLower().EndsWith("hvs") == true)
            {
                DoPrintAsync(strGCodePath, new List<string>(File.ReadAllLines(strGCodePath)));
                return;
            }

            throw (new Exception("Not implemented other G-Code file."));
        }

        /// <summary>
        /// Copies each element's text into a new list and reuses the List&lt;string&gt; overload.
        /// </summary>
        public void StartPrint(List<GCodeShort> arrGCode)
        {
            List<string> arrString = new List<string>();
            this.PrintSource = HyPrintingSource.PRINT_SOURCE_HOST;
            foreach (GCodeShort elem in arrGCode)
                arrString.Add(elem.text);

            StartPrint(arrString);
        }

        public void StartPrint(MemoryStream oDecodedStream, uint uMarkedCRC, uint uTotalSize)
        {
            this.PrintSource = HyPrintingSource.PRINT_SOURCE_HOST;
            DoPrintAsync(oDecodedStream, uMarkedCRC, uTotalSize);
        }

        public void StartPrint(List<HyGCode> arrGCode)
        {
            this.PrintSource = HyPrintingSource.PRINT_SOURCE_HOST;
            DoPrintAsync("", arrGCode);
        }

        public void StartPrint(List<string> arrGCode)
        {
            this.PrintSource = HyPrintingSource.PRINT_SOURCE_HOST;
            DoPrintAsync("", arrGCode);
        }

        /// <summary>
        /// Refuses to pause during HEATING or AUTO_TILTING and shows an information message
        /// instead; otherwise it stops the loop, sends M905 S1 and announces the pause.
        /// </summary>
        public virtual void PausePrint()
        {
            if (PrintStatus == HyPrintStatus.HEATING || PrintStatus == HyPrintStatus.AUTO_TILTING)
            {
                string strMessage = "";
                if (PrintStatus == HyPrintStatus.HEATING)
                    strMessage = HyLanguageManager.GetInstance().GetText("alert_WaitForHeatComplete");
                else
                    strMessage = HyLanguageManager.GetInstance().GetText("alert_WaitForAutoLevelComplete");

                //Cancel pause mode by firmware condition.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, new object[] { strMessage, DisplayLocation.LEFT_TOP, 5000 });
                return;
            }

            // Step and status change before M905 S1 goes out, so the worker's REQ case sends no
            // further lines after this point.
            Step = HyPrintCommStep.WAIT;
            PrintStatus = HyPrintStatus.PAUSED;
            MonitorData.PrintStatus = PrintStatus;

            System.Threading.Thread.Sleep(100);
            SendData(null, "M905 S1");
            System.Threading.Thread.Sleep(100);

            // Set again after the sleeps, so the final state is WAIT/PAUSED even if the worker
            // thread changed it in the meantime.
            Step = HyPrintCommStep.WAIT;
            PrintStatus = HyPrintStatus.PAUSED;
            MonitorData.PrintStatus = PrintStatus;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_PAUSED, MonitorData);
        }

        /// <summary>
        /// Sends M906 S0 after a filament-loss pause or M905 S0 otherwise, waits 100 ms, then
        /// returns the loop to REQ.
        /// </summary>
        public virtual void ResumePrint(bool isFilimentLost)
        {
            if(isFilimentLost)
                SendData(null, "M906 S0");
            else
                SendData(null, "M905 S0");

            System.Threading.Thread.Sleep(100);

            Step = HyPrintCommStep.REQ;
            // A Z value of exactly 0 gives PRINTING; any other value gives PAUSED_PRINTING.
            PrintStatus = (MonitorData.ZAxisValue == 0) ? HyPrintStatus.PRINTING : HyPrintStatus.PAUSED_PRINTING;
            MonitorData.PrintStatus = PrintStatus;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_RESUMED);
        }

        /// <summary>
        /// Acts only on jobs this program started: it stops the loop, resets the index and
        /// monitoring data, and for a user stop sends M904, M84 and a stop message.
        /// </summary>
        public virtual void StopPrint(bool isUserStop)
        {
            if (this.IsPrintByRalrabex == false)
                return;

            HyDeviceName nDeviceType = HyOptionManager.GetInstance().Current.Device.DeviceType;
            m_RequestStop = true;
            
            if (isUserStop)
                SyncIndexer.Release("stop by user");
            else
                SyncIndexer.Release("stop by device");

            Step = HyPrintCommStep.WAIT;
            // Only the 110F and 210F device types are returned to IDLE here and sent the stopped
            // notification below; other types keep their current status.
            if (nDeviceType == HyDeviceName.HY_DEVICE_3DP_110F || nDeviceType == HyDeviceName.HY_DEVICE_3DP_210F)
                PrintStatus = HyPrintStatus.IDLE;

            MonitorData.Clear();

            if (isUserStop)
            {
                    SendData(null, "M904");
                    System.Threading.Thread.Sleep(1);

                    SendData(null, "M84");
                    System.Threading.Thread.Sleep(1);

                SendData(null, "M117 Print stopped!");
            }

            // The G-code is marked dirty on every stop, whether the user or the device stopped it.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);

            if (nDeviceType == HyDeviceName.HY_DEVICE_3DP_110F || nDeviceType == HyDeviceName.HY_DEVICE_3DP_210F)
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_STOPPED);
        }

        /// <summary>
        /// Called from the worker's WORKEND step: it ends the loop, resets the index, returns to
        /// IDLE and reports completion with the monitoring data.
        /// </summary>
        public virtual void PrintEnd()
        {
            this.m_RequestStop = true;
            SyncIndexer.Release("end");
            Step = HyPrintCommStep.WAIT;
            PrintStatus = HyPrintStatus.IDLE;

            // The dirty mark is skipped when printing from saved G-code.
            if (HyModeManager.GetInstance().IsReadyToPrintBySavedGCode == false)
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_COMPLETED, MonitorData);
            // Cleared only after the completion notification has been issued with this same
            // object.
            MonitorData.Clear();
        }
        #endregion

        #region Firmware Update
        /// <summary>
        /// The file check comes before the busy check, so a missing file throws even when a worker
        /// is already running.
        /// </summary>
        public void DoFirmwareUpdateAsync(string strPath)
        {
            if (File.Exists(strPath) == false)
                throw new Exception("FW file error : no update file.");

            if (m_WorkerAsync != null)
                return;

            m_WorkerAsync = new BackgroundWorker();
            m_WorkerAsync.WorkerReportsProgress = true;
            m_WorkerAsync.WorkerSupportsCancellation = true;
            m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_FWUpdate);
            m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_FWUpdateCompleted);
            m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_FWUpdateProgressChanged);
            m_WorkerAsync.RunWorkerAsync(new object[] { this, strPath });
        }

        /// <summary>
        /// Runs on the worker thread and clears the transport buffer before handing the file path
        /// to the FWUpdate hook.
        /// </summary>
        private void DoWork_FWUpdate(object sender, DoWorkEventArgs args)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            HyPrint_Base oThis = (args.Argument as object[])[0] as HyPrint_Base;
            string strPath = (args.Argument as object[])[1] as string;

            ClearBuffer();
            FWUpdate(worker, strPath);
        }

        /// <summary>
        /// Frees the shared worker slot without disposing it, unlike DoWork_PrintCompleted.
        /// </summary>
        private void DoWork_FWUpdateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_WorkerAsync = null;
        }

        /// <summary>
        /// Forwards whatever status object the FWUpdate hook reports to listeners.
        /// </summary>
        private void DoWork_FWUpdateProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FW_UPDATE_STATUS, e.UserState);
        }
        #endregion

        #region Edit Nickname
        /// <summary>
        /// Set by Create or by the NickName property; DoEditNicknameAsync does not change it here.
        /// </summary>
        protected string m_strNickName = string.Empty;
        protected string m_strHostName = string.Empty;
        public string NickName
        {
            get { return m_strNickName; }
            set { m_strNickName = value; }
        }
        public string HostName
        {
            get { return m_strHostName; }
            set { m_strHostName = value; }
        }
        /// <summary>
        /// Null or empty names throw; a busy worker slot makes the call return without doing
        /// anything.
        /// </summary>
        public void DoEditNicknameAsync(string strNickname)
        {
            if (string.IsNullOrEmpty(strNickname))
                throw new Exception("edit nickname error : nickname is null or empty.");

            if (m_WorkerAsync != null)
                return;

            m_WorkerAsync = new BackgroundWorker();
            m_WorkerAsync.WorkerReportsProgress = true;
            m_WorkerAsync.WorkerSupportsCancellation = true;
            m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_EditNickname);
            m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_EditNicknameComplete);
            m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_EditNicknameChanged);
            m_WorkerAsync.RunWorkerAsync(new object[] { this, strNickname });
        }

        /// <summary>
        /// Clears the transport buffer on the worker thread, then runs the EditNickname hook.
        /// </summary>
        private void DoWork_EditNickname(object sender, DoWorkEventArgs args)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            HyPrint_Base oThis = (args.Argument as object[])[0] as HyPrint_Base;
            string strNickname = (args.Argument as object[])[1] as string;

            ClearBuffer();
            EditNickname(worker, strNickname);
        }

        /// <summary>
        /// Frees the shared worker slot so later jobs can start.
        /// </summary>
        private void DoWork_EditNicknameComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            m_WorkerAsync = null;
        }

        /// <summary>
        /// Passes the hook's reported progress object to listeners as an edit-nickname event.
        /// </summary>
        private void DoWork_EditNicknameChanged(object sender, ProgressChangedEventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_EDIT_NICKNAME, e.UserState);
        }

        protected abstract void EditNickname(BackgroundWorker bw, string strNickname);
        #endregion
    }

    /// <summary>
    /// Implements every hook as a no-op, so connecting, sending and updating do nothing, and
    /// IsConnect and ReadTryData always return false.
    /// </summary>
    public class HyPrint_None : HyPrint_Base
    {
        protected override void Connect(string strAddress)
        {
        }
        protected override void Disconnect()
        {
        }

        protected override void ClearBuffer()
        {
        }

        protected override void SendData(BackgroundWorker bw, HyGCode gcode)
        {
        }

        protected override void SendData(BackgroundWorker bw, string gcode)
        {
        }

        protected override void FWUpdate(BackgroundWorker bw, string strPath)
        {
        }

        protected override void SendAllGCodeToPrint(BackgroundWorker bw, MemoryStream oDataStream, uint uMarkedCRC, uint uTotalSize)
        {
        }

        protected override void SendReqPrintFlag(HyPrinterFlag ePrintFlag, uint uParam1, uint uParam2, uint usExtLen = 0, byte[] extBuff = null)
        {
        }

        public override void CheckDeviceConnection()
        {
        }

        public override bool IsConnect()
        {
            return false;
        }

        public override bool ReadTryData()
        {
            return false;
        }
        protected override void EditNickname(BackgroundWorker bw, string strNickname)
        {
        }

    }
}
