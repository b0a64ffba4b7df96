using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Communication;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Xunit;

namespace Ralrabex.Tests.Communication
{
    /// <summary>
    /// The printer jobs over WiFi against the printer stand-in (stubs/PrinterStandIn), started for each
    /// test on 127.0.0.1 (the program connects to port 5000 of the address the user types): connect
    /// and read the device, print (send, monitor, pause, resume, stop) and update the firmware, each
    /// through the commands that the program's forms send.
    /// </summary>
    public class PrinterStandInTests : IDisposable
    {
        private const string ADDRESS = "127.0.0.1";
        private const int TIMEOUT = 15000;

        private readonly string m_OutDir = Path.Combine(Path.GetTempPath(), "printer-standin-test-" + Guid.NewGuid().ToString("N"));
        private readonly RecordingEditor m_Editor = new RecordingEditor();
        private Process m_StandIn;

        public PrinterStandInTests()
        {
            Directory.CreateDirectory(m_OutDir);
            // What the program's start makes: the status strip that shows the upload, and the
            // print control that takes the printer connection.
            new Ralrabex.UIs.UIComponents.HyStatusStrip();
            HyPrintControlManager.GetInstance();
            // Forms that other tests made (on their threads, with no message loop) would take the
            // printer's replies too and could hold the editors' lock: of the forms, only this test's editor stays.
            System.Collections.IDictionary oEditors = (System.Collections.IDictionary)typeof(HyFormEditorManager).GetField("m_DicEditors", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(HyFormEditorManager.GetInstance());
            foreach (object oName in oEditors.Keys.Cast<object>().Where(k => oEditors[k] is System.Windows.Forms.Control).ToList())
                oEditors.Remove(oName);
            HyFormEditorManager.GetInstance().RegisterEditor("printer-test-editor", m_Editor);
        }

        public void Dispose()
        {
            // Disconnects as the WiFi form does, then ends the stand-in.
            HyPrint_WiFi oPrinter = HyWiFiConnectionManager.GetInstance().GetLinkedPrinter();
            HyWiFiConnectionManager.GetInstance().DisconnectLinkedPrinter();
            if (oPrinter != null)
                HyWiFiConnectionManager.GetInstance().DisconnectLinkedPrinter(oPrinter, true);
            HyFormEditorManager.GetInstance().UnregisterEditor("printer-test-editor");
            StopStandIn();
            Directory.Delete(m_OutDir, true);
            HyCommandManager.GetInstance().ReleaseInstance();
        }

        private static void WaitFor(Func<bool> condition, string strWhat)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > TIMEOUT)
                    Assert.Fail("timed out waiting for " + strWhat);
                Thread.Sleep(20);
            }
        }

        private void StopStandIn()
        {
            if (m_StandIn != null && !m_StandIn.HasExited)
            {
                m_StandIn.Kill();
                m_StandIn.WaitForExit(5000);
            }
        }

        private void StartStandIn(params string[] arrOptions)
        {
            StopStandIn();
            string strExe = Path.Combine(Path.GetDirectoryName(typeof(PrinterStandInTests).Assembly.Location), "PrinterStandIn.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Format("\"{0}\" --tcp {1}:5000 --out \"{2}\" {3}", strExe, ADDRESS, m_OutDir, string.Join(" ", arrOptions)));
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            ManualResetEvent listening = new ManualResetEvent(false);
            m_StandIn = Process.Start(info);
            m_StandIn.ErrorDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("listening")) listening.Set(); };
            m_StandIn.BeginErrorReadLine();
            WaitFor(() => listening.WaitOne(0) || m_StandIn.HasExited, "the stand-in to listen");
            Assert.False(m_StandIn.HasExited, "the stand-in could not listen on " + ADDRESS + ":5000 (is another one running there?)");
        }

        /// <summary>
        /// Connects as the WiFi form's manual connect does and waits for the link.
        /// </summary>
        private HyWiFiConnectionManager.HyConnectionResult TryConnect()
        {
            HyWiFiConnectionManager.GetInstance();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_TRY_CONNECT, ADDRESS);
            Func<HyWiFiConnectionManager.HyConnectionResult> result = () => (HyWiFiConnectionManager.HyConnectionResult)m_Editor.Last(HyCommandType.CMD_WIFI_DEVICE_CONNECT_RESULT)[0];
            WaitFor(() => result() != HyWiFiConnectionManager.HyConnectionResult.TryConnecting && result() != HyWiFiConnectionManager.HyConnectionResult.Conencted, "the connect result");
            return result();
        }

        private HyPrint_WiFi Connect()
        {
            // No message loop runs here: the printer's background work (started from this thread)
            // reports on the thread pool, not through a context that a control made on this
            // thread left behind.
            SynchronizationContext.SetSynchronizationContext(null);
            Assert.Equal(HyWiFiConnectionManager.HyConnectionResult.Linked, TryConnect());
            // the link's first exchange (the device's name) ends before a user can start anything on it
            WaitFor(() => m_Editor.Last(HyCommandType.CMD_COMM_DEVICE_NAME_UPDATE) != null, "the device name");
            return (HyPrint_WiFi)HyPrintControlManager.GetInstance().GetCurrentPrint();
        }

        private HyPrintMonitorMessage LastPrinterMessage()
        {
            object[] arrArgs = m_Editor.Last(HyCommandType.CMD_COMM_MONITORING_LAST_PRINT_MESSAGE);
            return arrArgs == null ? HyPrintMonitorMessage.PRINT_STATUS_UNKNOWN : (HyPrintMonitorMessage)arrArgs[0];
        }

        // Job 5: the manual WiFi connect reaches the device, links it as the program's printer and
        // reads its nickname, name and firmware version.
        [Fact]
        public void WiFiConnectLinksThePrinterAndReadsItsNameAndVersion()
        {
            StartStandIn("--name", "Bench-3DP", "--nick", "Desk", "--version", "3.1.4");

            HyPrint_WiFi oPrinter = Connect();

            Assert.Equal(HyPrintConnectType.PRINT_CONNECT_WIFI, HyPrintControlManager.GetInstance().PrintConnectType);
            Assert.Same(HyWiFiConnectionManager.GetInstance().GetLinkedPrinter(), oPrinter);
            Assert.Equal(ADDRESS, oPrinter.RemoteAddress);
            Assert.Equal("Desk", oPrinter.NickName);
            WaitFor(() => m_Editor.Last(HyCommandType.CMD_COMM_DEVICE_NAME_UPDATE) != null, "the device name");
            Assert.Equal(new object[] { true, "Bench-3DP" }, m_Editor.Last(HyCommandType.CMD_COMM_DEVICE_NAME_UPDATE));
            Assert.Equal("3.1.4", HyOptionManager.GetInstance().Current.Device.FirmWareVersion);
        }

        // A language or theme switch builds the main window's toolbar anew: in the slice view, with
        // the printer linked, it keeps Save G-code and Print and shows the printer connected, and
        // with a model selected its Edit menu keeps the items the selection enabled and its layer
        // control button stays toggled.
        [Fact]
        public void TheRenewedToolbarKeepsTheSliceViewAndTheConnection()
        {
            StartStandIn();
            Connect();
            Hy3DDrawMode eMode = HyModeManager.GetInstance().DrawMode;
            var window = new MainWindowForTest();
            RalraBexMainWindow main = window.Main;
            try
            {
                // a model selected in the model view, as the 3D view tells the strip, then sliced
                HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                Hy3DView view = new Hy3DView(null);
                Hy3DPrintModel model = new Hy3DPrintModel(null, "cube20", 0);
                view.AddModel(model);
                view.SetSelectModel(model);
                main.Controls.OfType<Ralrabex.UIs.UIComponents.HyToolStrip>().Single().UpdateStatus(this, HyCommandType.CMD_MODEL_SELECT, new object[] { view, view.GetSelectedModels(), new List<Hy3DPrintModel> { model }, false });
                // and its layer control shown, as a click on the button toggles it
                main.Controls.OfType<Ralrabex.UIs.UIComponents.HyToolStrip>().Single().UpdateStatus(this, HyCommandType.CMD_VIEW_LAYER_CONTROL, new object[] { true });
                HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE;
                main.RenewToolStrip();

                Assert.True(((System.Windows.Forms.ToolStripItem)HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString())).Enabled);
                Assert.True(((HyButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANIPULATOR)).Enable);
                Assert.True(((HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL)).Toggle);   // (the next click hides it)

                Assert.True(HyToolBarManager.GetInstance().FindGroup(HyToolStripGroup.GROUP_SLICE_VIEW).Visible);
                Assert.True(((HyButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_SAVE)).Enable);
                Assert.True(((HyButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_PRINT)).Enable);
                HyStatusButton oConnection = (HyStatusButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION);
                Assert.Equal(HyComStatusType.COM_STATUS_CONNECTED, oConnection.SerialState);
                Assert.Equal(HyLanguageManager.GetInstance().GetText("STATE_CONNECTED"), oConnection.Text);
            }
            finally
            {
                HyModeManager.GetInstance().DrawMode = eMode;
                window.Dispose();
            }
        }

        // Job 3: the print file reaches the printer whole, the monitor shows the printer's state,
        // temperatures and progress, and pause, resume and stop change the state it reports.
        [Fact]
        public void PrintIsSentMonitoredPausedResumedAndStopped()
        {
            StartStandIn("--speed", "20");
            HyPrint_WiFi oPrinter = Connect();

            StringBuilder gcode = new StringBuilder("M104 S30\nM140 S30\n;TIME:600\nG1 Z0.3 F600\n");
            for (int i = 0; i < 400; i++)
                gcode.AppendFormat("G1 X{0} Y{1} E{2}\n", i % 50, i / 50, i);
            byte[] arrFile = Encoding.ASCII.GetBytes(gcode.ToString());
            const uint CRC = 0x5A5A1234;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START_FDM_BINARY, new MemoryStream(arrFile), CRC, (uint)arrFile.Length);

            WaitFor(() => m_Editor.Last(HyCommandType.CMD_COMM_PRINTING_STARTED) != null || m_Editor.Last(HyCommandType.CMD_COMM_PRINTING_START_FAIL) != null, "the upload");
            Assert.NotNull(m_Editor.Last(HyCommandType.CMD_COMM_PRINTING_STARTED));
            Assert.Equal(arrFile, File.ReadAllBytes(Path.Combine(m_OutDir, "printer-standin-job.bin")));

            WaitFor(() => LastPrinterMessage() == HyPrintMonitorMessage.PRINT_STATUS_PRINTING && oPrinter.MonitorData.GCodeIndex_Receive > 0, "the printer to print");
            HyPrintMetaData oMonitor = (HyPrintMetaData)m_Editor.Last(HyCommandType.CMD_COMM_MONITORING)[0];
            Assert.Equal(HyPrintStatus.PRINTING, HyPrintControlManager.GetInstance().GetPrinterStatus());
            Assert.Equal(30f, oMonitor.TempExtSet);
            Assert.Equal(30f, oMonitor.TempBedSet);
            Assert.InRange(oMonitor.TempExt, 28f, 31f);
            Assert.Equal(TimeSpan.FromSeconds(600), oMonitor.EstimatedTime);
            Assert.Equal(arrFile.Count(b => b == '\n') + 1, oMonitor.GCodeTotalCnt);
            Assert.Equal(CRC, oMonitor.CurrentCRC);

            HyPrintControlManager.GetInstance().PrintPause();
            WaitFor(() => LastPrinterMessage() == HyPrintMonitorMessage.PRINT_STATUS_PAUSE_END, "the printer to pause");
            Assert.Equal(HyPrintStatus.PAUSED, HyPrintControlManager.GetInstance().GetPrinterStatus());
            int nPausedAt = oPrinter.MonitorData.GCodeIndex_Receive;

            HyPrintControlManager.GetInstance().PrintResume(false);
            WaitFor(() => LastPrinterMessage() == HyPrintMonitorMessage.PRINT_STATUS_PRINTING && oPrinter.MonitorData.GCodeIndex_Receive > nPausedAt, "the printer to go on");
            Assert.Equal(HyPrintStatus.PRINTING, HyPrintControlManager.GetInstance().GetPrinterStatus());

            HyPrintControlManager.GetInstance().PrintStop(true);
            WaitFor(() => LastPrinterMessage() == HyPrintMonitorMessage.PRINT_STATUS_STOP_END, "the printer to stop");
            Assert.Equal(HyPrintStatus.IDLE, HyPrintControlManager.GetInstance().GetPrinterStatus());
            Assert.True(HyPrintControlManager.GetInstance().IsReadyToStartPrint());
        }

        // A print handed over as G-code objects is sent to the printer line by line to its end.
        [Fact]
        public void APrintOfGCodeObjectsIsSentToItsEnd()
        {
            StartStandIn();
            HyPrint_WiFi oPrinter = Connect();

            oPrinter.StartPrint(new List<HyGCode> { new HyGCode("M104 S30"), new HyGCode("G1 Z0.3 F600"), new HyGCode("G1 X10 Y10 E1") });

            WaitFor(() => m_Editor.Last(HyCommandType.CMD_COMM_PRINTING_COMPLETED) != null, "the print to complete");
            Assert.NotNull(m_Editor.Last(HyCommandType.CMD_COMM_PRINTING_STARTED));
        }

        // After a print completes the WiFi link stays up past the receive timeout that
        // was armed while the printer worked, and a second print is uploaded.
        [Fact]
        public void AfterAPrintCompletesTheLinkStaysAndASecondPrintIsUploaded()
        {
            StartStandIn("--speed", "30");
            HyPrint_WiFi oPrinter = Connect();
            // the link's receive timeout (10 s) shortened, still longer than the printer's one-second reports
            const int RECEIVE_TIMEOUT = 2500;
            typeof(HyPrint_WiFi).GetField("m_nReceiveTimeout", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(oPrinter, RECEIVE_TIMEOUT);

            StringBuilder gcode = new StringBuilder("M104 S30\nM140 S30\nG1 Z0.3 F600\n");
            for (int i = 0; i < 60; i++)
                gcode.AppendFormat("G1 X{0} Y{0} E{0}\n", i);
            byte[] arrFirst = Encoding.ASCII.GetBytes(gcode.ToString());
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START_FDM_BINARY, new MemoryStream(arrFirst), 1u, (uint)arrFirst.Length);
            WaitFor(() => LastPrinterMessage() == HyPrintMonitorMessage.PRINT_STATUS_COMPLETED, "the print to complete");
            Thread.Sleep(RECEIVE_TIMEOUT + 1000);

            Assert.True(oPrinter.IsConnected);
            Assert.Same(oPrinter, HyPrintControlManager.GetInstance().GetCurrentPrint());
            byte[] arrSecond = Encoding.ASCII.GetBytes("M104 S30\nM140 S30\nG1 Z0.2 F600\nG1 X20 Y20 E2\n");
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START_FDM_BINARY, new MemoryStream(arrSecond), 2u, (uint)arrSecond.Length);
            WaitFor(() => m_Editor.All(HyCommandType.CMD_COMM_PRINTING_STARTED).Length == 2 || m_Editor.Last(HyCommandType.CMD_COMM_PRINTING_START_FAIL) != null, "the second upload");
            Assert.Equal(2, m_Editor.All(HyCommandType.CMD_COMM_PRINTING_STARTED).Length);
            Assert.Equal(arrSecond, File.ReadAllBytes(Path.Combine(m_OutDir, "printer-standin-job.bin")));
        }

        // The print file that the program writes from the sliced G-code is printed by
        // its G-code lines, and the monitor (whose Z the 3D view's clip follows) reads the Z rise
        // through the file's layers.
        [Fact]
        public void APrintFileIsPrintedByItsLinesAndTheMonitorReadsItsZRise()
        {
            StartStandIn("--speed", "6");
            HyPrint_WiFi oPrinter = Connect();

            string strGCode = ";TIME:5\nM104 S30\nM140 S30\n";
            for (int i = 0; i < 3; i++)
                strGCode += string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    ";LAYER:{0}\nG1 F1200 X90 Y90 Z{1}\nG1 X110 Y90 E{2}\nG1 X110 Y110 E{3}\nG1 X90 Y110 E{4}\nG1 X90 Y90 E{5}\n", i, 0.3 + 0.2 * i, 4 * i + 1, 4 * i + 2, 4 * i + 3, 4 * i + 4);
            string strFile = Path.Combine(m_OutDir, "cube.gcode");
            File.WriteAllText(strFile, strGCode);
            MemoryStream oPrintFile;
            GCodeVisual oVisual = new GCodeVisual(null) { SourceIsFile = true };
            GCodeEditor oGCodeEditor = new GCodeEditor();
            try
            {
                // parsed and encoded as the status manager does before it hands the print on
                HySliceManager.GetInstance().GCodePath = strFile;
                Assert.Equal(HyGCodeParseResult.PARSE_SUCCESS, oVisual.ParseGCodeAsync(null));
                uint nCRC;
                oGCodeEditor.setContent(oVisual, strGCode, out nCRC, false);
                Assert.True(HyGenerateUtil.EncodeFDMData(null, HyOptionManager.GetInstance(), oVisual, oGCodeEditor, out oPrintFile));
            }
            finally
            {
                HySliceManager.GetInstance().GCodePath = "";
            }
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START_FDM_BINARY, oPrintFile, oVisual.CrcGenerated, (uint)oPrintFile.Length);

            List<float> arrZ = new List<float>();
            WaitFor(() =>
            {
                float fZ = oPrinter.MonitorData.ZAxisValue;
                if (fZ > 0 && (arrZ.Count == 0 || arrZ.Last() != fZ))
                    arrZ.Add(fZ);
                return LastPrinterMessage() == HyPrintMonitorMessage.PRINT_STATUS_COMPLETED;
            }, "the print to complete");

            Assert.Equal(oGCodeEditor.getContentTextArray().Count, oPrinter.MonitorData.GCodeTotalCnt);
            Assert.True(arrZ.Count >= 2, "the Z read: " + string.Join(" ", arrZ));
            Assert.Equal(arrZ.OrderBy(z => z).ToList(), arrZ);
            Assert.Equal(0.7f, arrZ.Last(), 3);
        }

        // The print file that the program writes from the sliced G-code carries the slice view's
        // thumbnail and the filament it uses, and both read back from the file as they were.
        [Fact]
        public void APrintFileCarriesTheThumbnailAndFilamentOfTheSliceView()
        {
            string strGCode = ";TIME:5\nM104 S30\nG1 F1200 X90 Y90 Z0.3\nG1 X110 Y90 E1\n";
            string strFile = Path.Combine(m_OutDir, "thumb.gcode");
            File.WriteAllText(strFile, strGCode);
            MemoryStream oPrintFile;
            GCodeVisual oVisual = new GCodeVisual(null) { SourceIsFile = true };
            GCodeEditor oGCodeEditor = new GCodeEditor();
            try
            {
                HySliceManager.GetInstance().GCodePath = strFile;
                Assert.Equal(HyGCodeParseResult.PARSE_SUCCESS, oVisual.ParseGCodeAsync(null));
                uint nCRC;
                oGCodeEditor.setContent(oVisual, strGCode, out nCRC, false);
            }
            finally
            {
                HySliceManager.GetInstance().GCodePath = "";
            }
            // as the status manager captures it
            System.Drawing.Bitmap oThumb = new System.Drawing.Bitmap(143, 132, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(oThumb))
                g.Clear(System.Drawing.Color.Red);
            oVisual.ThumbImage = oThumb;
            Assert.True(HyGenerateUtil.EncodeFDMData(null, HyOptionManager.GetInstance(), oVisual, oGCodeEditor, out oPrintFile));

            string strPrintFile = Path.Combine(m_OutDir, "thumb.bin");
            File.WriteAllBytes(strPrintFile, oPrintFile.ToArray());
            GCodeVisual oRead = new GCodeVisual(null);
            StringBuilder oSB = new StringBuilder();
            Assert.True(HyGenerateUtil.DecodeFDMData(null, strPrintFile, ref oRead, ref oSB));
            System.Drawing.Bitmap oReadThumb = (System.Drawing.Bitmap)oRead.ThumbImage;
            Assert.Equal(143, oReadThumb.Width);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), oReadThumb.GetPixel(70, 66).ToArgb());
            Assert.True(oVisual.ParsedSliceInfo.FilamantTotalCosts[0] > 0);
            Assert.Equal(oVisual.ParsedSliceInfo.FilamantTotalCosts[0], oRead.MeterialCost, 2);
        }

        // For a model that takes compressed G-code the print file's header says so: its G-code
        // block is compressed, and the file reads back to the same lines.
        [Fact]
        public void APrintFileForACompressedGCodeModelHoldsItsGCodeCompressed()
        {
            string strGCode = "M104 S30\nG1 F1200 X90 Y90 Z0.3\nG1 X110 Y90 E1\n";
            string strFile = Path.Combine(m_OutDir, "compressed.gcode");
            File.WriteAllText(strFile, strGCode);
            MemoryStream oPrintFile;
            GCodeVisual oVisual = new GCodeVisual(null) { SourceIsFile = true };
            GCodeEditor oGCodeEditor = new GCodeEditor();
            HyDeviceName eDevice = HyOptionManager.GetInstance().Current.Device.DeviceType;
            try
            {
                HySliceManager.GetInstance().GCodePath = strFile;
                Assert.Equal(HyGCodeParseResult.PARSE_SUCCESS, oVisual.ParseGCodeAsync(null));
                uint nCRC;
                oGCodeEditor.setContent(oVisual, strGCode, out nCRC, false);
                HyOptionManager.GetInstance().Current.Device.DeviceType = HyDeviceName.HY_DEVICE_3DP_320C;
                Assert.True(HyGenerateUtil.EncodeFDMData(null, HyOptionManager.GetInstance(), oVisual, oGCodeEditor, out oPrintFile));
            }
            finally
            {
                HyOptionManager.GetInstance().Current.Device.DeviceType = eDevice;
                HySliceManager.GetInstance().GCodePath = "";
            }

            // where the header's G-code location points, the plain records' start tag is not found
            BinaryReader r = new BinaryReader(new MemoryStream(oPrintFile.ToArray()));
            int nLocation = -1;
            while (nLocation < 0)
            {
                HyTagType tag = (HyTagType)r.ReadUInt16();
                int nLength = r.ReadInt32();
                if (tag == HyTagType.HY_TAG_GCODE_DATA_LOCATION)
                    nLocation = r.ReadInt32();
                else
                    r.BaseStream.Seek(nLength, SeekOrigin.Current);
            }
            r.BaseStream.Position = nLocation;
            Assert.NotEqual(HyTagType.HY_TAG_GCODE_DATA_START, (HyTagType)r.ReadUInt16());

            string strPrintFile = Path.Combine(m_OutDir, "compressed.bin");
            File.WriteAllBytes(strPrintFile, oPrintFile.ToArray());
            GCodeVisual oRead = new GCodeVisual(null);
            StringBuilder oSB = new StringBuilder();
            Assert.True(HyGenerateUtil.DecodeFDMData(null, strPrintFile, ref oRead, ref oSB));
            Assert.Contains("G1 X110 Y90 E1", oSB.ToString());
        }

        // Job 4: the firmware update form's request sends the file whole and the version read back
        // afterwards is the new one.
        [Fact]
        public void FirmwareUpdateSendsTheFileAndTheNewVersionIsReadBack()
        {
            StartStandIn("--version", "1.0.0");
            Connect();
            WaitFor(() => HyOptionManager.GetInstance().Current.Device.FirmWareVersion == "1.0.0", "the old version");

            byte[] arrFirmware = new byte[3000000];
            new Random(4).NextBytes(arrFirmware);
            string strFile = Path.Combine(m_OutDir, "firmware_2.5.7.bin");
            File.WriteAllBytes(strFile, arrFirmware);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FW_UPDATE_REQUEST, strFile);

            // The worker's progress reports reach the editors on pool threads, in any order.
            Func<HyFWUpdateMetaData[]> reports = () => m_Editor.All(HyCommandType.CMD_FW_UPDATE_STATUS).Select(a => (HyFWUpdateMetaData)a[0]).ToArray();
            WaitFor(() => reports().Any(r => r.Error || r.CurrentStep == 100), "the update to end");
            Assert.DoesNotContain(reports(), r => r.Error);
            // the printer keeps the file before it answers the update's end, and the version is read after that
            WaitFor(() => HyOptionManager.GetInstance().Current.Device.FirmWareVersion == "2.5.7", "the new version");
            Assert.Equal(arrFirmware, File.ReadAllBytes(Path.Combine(m_OutDir, "printer-standin-firmware.bin")));
        }
    }
}
