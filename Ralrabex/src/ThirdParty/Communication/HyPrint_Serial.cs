/*
 * Drives a printer over a serial port by sending G-code lines as ASCII text ending in a newline
 * and by collecting replies byte by byte into a 256-byte line buffer. Each completed line goes to
 * HandleData_String, which updates Step, PrintStatus, MonitorData and SyncIndexer and notifies
 * HyCommandManager. SendData keeps a copy of each outgoing frame in m_PrevSendData so that a reply
 * it cannot recognise causes that frame to be written again. A Resend reply is mapped back to a
 * local G-code index by GetGCodeIndexByRequestIndex. FWUpdate is a separate path: it parses an
 * Intel HEX file into a byte image and drops to 115200 baud. It then sends framed commands and
 * 256-byte blocks, each needing a valid reply before the next, and restores 250000 baud when it
 * finishes.
 */
using Ralrabex.ThirdParty.GCode;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Ralrabex.ThirdParty.Communication
{
    public class HyPrint_Serial : HyPrint_Base
    {
        #region Protected Attributes
        private char[] SPLIT_TAG = new char[] { '\r', '\n' };
        /// <summary>
        /// Created once with the instance; Connect applies every setting to this same object before
        /// opening it, and FWUpdate changes its baud rate while it is open.
        /// </summary>
        private SerialPort m_PortControl = new SerialPort();
        /// <summary>
        /// Rate that Connect applies; after a firmware update the port is reset to
        /// DEFAULT_BAUDRATE, which holds the same value.
        /// </summary>
        private int m_Baudrate = 250000;
        private string m_PortName = "";

        /// <summary>
        /// Holds the full bytes, newline included, of the last frame SendData wrote; the fallback
        /// branch of HandleData_String writes these bytes again unchanged.
        /// </summary>
        private List<byte> m_PrevSendData = new List<byte>();


        private const int DEFAULT_BAUDRATE = 250000;
        /// <summary>
        /// Only FWUpdate uses this rate; its finally block switches back to DEFAULT_BAUDRATE
        /// whether the update succeeds or fails.
        /// </summary>
        private const int FW_UPDATE_BAUDRATE = 115200;

        // gcode 한 줄 문자열 버퍼, > gcode 20 자리 + Checksum 2자리 + 나머지
        private byte[] bBuffer = new byte[256];
        /// <summary>
        /// Next free slot in the field bBuffer; 0 means no partial line is pending, so a newline
        /// that arrives then is ignored.
        /// </summary>
        private int m_ReadBuffPos = 0;
        #endregion

        public HyPrint_Serial() : base() { }

        #region Event About Port

        /// <summary>
        /// Drains whatever is waiting on the port and appends it to the line being built, handing
        /// each finished line to HandleData_String; the signature suits SerialPort.DataReceived,
        /// and ReadTryData calls it with null arguments, which the body never reads.
        /// </summary>
        private void OnDataRecevied_String(object sender, SerialDataReceivedEventArgs e)
        {
            // After one overflow this flag makes every later call return at once without reading;
            // nothing in this class clears it.
            if (IsCummunicationError)
            {
                return;
            }

            int size = 0;

            size = m_PortControl.BytesToRead;

            // This local chunk hides the 256-byte field of the same name, so this.bBuffer below
            // means the line accumulator and plain bBuffer means the bytes just read.
            byte[] bBuffer = new byte[size];

            // read data bytes
            m_PortControl.Read(bBuffer, 0, size);

            // The read happens outside the lock; only building the line and dispatching it are
            // serialised, which keeps m_ReadBuffPos and the accumulator consistent if calls
            // overlap.
            lock (this)
            {
                if (0 < size)
                {
                    string strVal = System.Text.Encoding.ASCII.GetString(bBuffer, 0, size);

                    // Check Data
                    // K, 20170207, 2D 기종에서는 온도 값을 읽을 때, 이 이벤트로 데이터가 읽어짐.
                    for (int i = 0; i < size; ++i)
                    {
                        // Only '\n' ends a line; '\r' goes into the buffer like any other byte, so
                        // a reply sent as "ok 12\r\n" arrives at HandleData_String as "ok 12\r\n".
                        if (bBuffer[i] == '\n')
                        {
                            if (m_ReadBuffPos != 0)
                            {
                                // The newline is stored only when there is room; a line of exactly
                                // 256 bytes is still dispatched, just without it.
                                if (this.bBuffer.Length > m_ReadBuffPos)
                                {
                                    this.bBuffer[m_ReadBuffPos] = bBuffer[i];
                                    ++m_ReadBuffPos;
                                }
                                string strData = System.Text.Encoding.ASCII.GetString(this.bBuffer, 0,
                                    m_ReadBuffPos);
                                this.HandleData_String(strData);
                                this.bBuffer.Initialize();
                                // Resetting the position is what starts a new line; later bytes
                                // overwrite the old contents from slot 0.
                                m_ReadBuffPos = 0;
                            }
                        }
                        else
                        {
                            // A run of 256 bytes with no newline counts as a garbled stream,
                            // reported as a baud-rate or cable problem; the rest of the chunk is
                            // dropped and the error flag set.
                            if (this.bBuffer.Length > m_ReadBuffPos)
                            {
                                this.bBuffer[m_ReadBuffPos] = bBuffer[i];
                                ++m_ReadBuffPos;
                            }
                            else
                            {
                                HyTrace.WriteLineError("Check baudrate or cable is correct.");
                                WinUtil.ShowMessageBoxParent("Check baudrate or cable is correct.", true);
                                IsCummunicationError = true;
                                return;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Override Communication
        /// <summary>
        /// Opens the port as 8 data bits, no parity, one stop bit, with RTS raised and DTR low;
        /// FWUpdate later pulses DTR to reset the device.
        /// </summary>
        protected override void Connect(string strAddress)
        {
            this.m_PortName = strAddress;
            this.m_PortControl.PortName = strAddress;
            this.m_PortControl.BaudRate = m_Baudrate;
            this.m_PortControl.DataBits = 8;
            this.m_PortControl.DtrEnable = false;
            this.m_PortControl.Parity = Parity.None;
            this.m_PortControl.ReadBufferSize = 4096;
            // The 50 ms read timeout also bounds the single Read in RecvDataForFWUpdate, which
            // turns the resulting timeout exception into a false result.
            this.m_PortControl.ReadTimeout = 50;
            // A threshold of 1 lets the DataReceived event fire as soon as any single byte
            // arrives.
            this.m_PortControl.ReceivedBytesThreshold = 1;
            this.m_PortControl.RtsEnable = true;
            this.m_PortControl.StopBits = StopBits.One;
            this.m_PortControl.WriteBufferSize = 4096;
            this.m_PortControl.WriteTimeout = 3000;
            this.m_PortControl.Open();
        }

        protected override void Disconnect()
        {
            if (m_PortControl.IsOpen)
            {
                this.m_PortControl.Close();
            }
        }

        /// <summary>
        /// Reads and discards pending input until BytesToRead reports 0; nothing is done on a
        /// closed port.
        /// </summary>
        protected override void ClearBuffer()
        {
            if (m_PortControl.IsOpen)
            {
                int iRead = 0;

                while (0 < (iRead = this.m_PortControl.BytesToRead))
                {
                    byte[] readBuf = new byte[iRead];
                    this.m_PortControl.Read(readBuf, 0, readBuf.Length);

                    // K , 여기서 읽는 것으로 보임
                }
            }
        }

        /// <summary>
        /// Swaps the list for a fresh copy of the frame, so later changes to the caller's array do
        /// not alter what gets resent.
        /// </summary>
        private void BackupPrevSendData(byte[] arbtSendData)
        {
            m_PrevSendData.Clear();
            m_PrevSendData = arbtSendData.ToList<byte>();
        }

        /// <summary>
        /// Writes one G-code line followed by "\n", marks the exchange as waiting for a reply, and
        /// keeps the written bytes for a possible resend.
        /// </summary>
        protected override void SendData(BackgroundWorker bw, string gcode)
        {
            byte[] msg = System.Text.Encoding.ASCII.GetBytes(gcode + "\n");
            this.m_PortControl.Write(msg, 0, msg.Length);
            HyTrace.WriteLineInfo("GCODE_WRITE[%d]::%s", SyncIndexer.GCodeIndex, gcode);

            // REQ_WAIT stays set until HandleData_String sees an ok, skip or resend reply and sets
            // REQ again, or sets ERROR on a failed reply.
            Step = HyPrintCommStep.REQ_WAIT;
            this.MonitorData.ComStatus = HyComStatusType.COM_STATUS_SEND;

            BackupPrevSendData(msg);
            try
            {
                // BackgroundWorker.ReportProgress throws when the worker does not report progress;
                // the catch logs that without undoing the write.
                if (bw != null)
                {
                    bw.ReportProgress(SyncIndexer.GCodeIndex, this.MonitorData);
                }
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
        }

        public override bool IsConnect()
        {
            return m_PortControl.IsOpen;
        }

        /// <summary>
        /// Wraps _data in a frame and waits for a valid reply. For data {0x01} with _Number 1 the
        /// frame is 27, 1, 0, 1, 14, 1, 0x14: header, sequence number, big-endian length, fixed 14,
        /// payload, then the XOR of all earlier bytes. That is 7 bytes, the payload length plus 6.
        /// </summary>
        private bool SendDataForFWUpdate(byte[] _data, ref byte _Number)
        {
            byte[] databuf = new byte[_data.Length + 6];

            // BitConverter gives the low byte first on a little-endian machine, so taking [1] then
            // [0] puts the length in high-then-low order.
            byte[] length = BitConverter.GetBytes((short)_data.Length);

            databuf[0] = 27;      //header
            databuf[1] = _Number;    //number
            databuf[2] = length[1];
            databuf[3] = length[0];
            databuf[4] = 14;

            for (int i = 0; i <= _data.Length - 1; i++)
            {
                databuf[5 + i] = _data[i];
            }

            byte sum = 0;

            for (int i = 0; i <= 5 + _data.Length - 1; i++)
            {
                sum ^= (databuf[i]); //XOR
            }

            // The checksum takes the last slot, index 5 + length, right after the payload.
            databuf[6 + _data.Length - 1] = sum;

            m_PortControl.Write(databuf, 0, databuf.Length);
            // The sequence number moves forward after every send, and from 255 it wraps to 0.
            _Number = (byte)(((int)_Number + 1) & 0xFF);

            return RecvDataForFWUpdate();
        }


        /// <summary>
        /// Accepts a reply only when it starts with 27, has 14 at offset 4, has a length field plus
        /// 6 that equals the bytes read, and has a running XOR of 0 over all of them. The XOR is 0
        /// because the sender's last byte is the XOR of all the bytes before it.
        /// </summary>
        private bool RecvDataForFWUpdate()
        {
            byte[] readbuf = new byte[512];
            byte sum = 0;
            int len = 0;

            try
            {
                // One pause followed by one Read call: a reply still arriving after 50 ms comes
                // back short and fails the length check.
                System.Threading.Thread.Sleep(50);

                int readlen = m_PortControl.Read(readbuf, 0, 512);

                // Big-endian body length: bytes 0x00 and 0x02 give 2, so exactly 8 bytes must have
                // been read.
                len = readbuf[3] + (readbuf[2] * 256);

                for (int i = 0; i <= readlen - 1; i++)
                {
                    sum ^= (readbuf[i]); //XOR
                }

                if (readbuf[0] != 27)
                {
                    return false;
                }

                if (readbuf[4] != 14)
                {
                    return false;
                }

                if (len + 6 != readlen)
                {
                    return false;
                }

                if (sum != 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
                return false;
            }
        }

        /// <summary>
        /// bw must not be null, because the first progress report runs before the try. Every later
        /// failure, such as a malformed line where Substring or Parse throws, a checksum error or a
        /// rejected frame, is caught and reported as a progress item with its error flag set.
        /// </summary>
        protected override void FWUpdate(BackgroundWorker bw, string strFile)
        {
            int count = 0;
            bw.ReportProgress(count++, new HyFWUpdateMetaData("analyse hex file...", 0, 100));
            try
            {
                List<byte> data = new List<byte>(); // memory for hex file (.hex)

                using (StreamReader sr = new StreamReader(strFile))
                {
                    int baseAddress = 0;

                    // Each record is ':' then count, 4-digit address, type, data and checksum in
                    // hex. For ":0300300002337A1E" the count is 3, the address 0x30 plus the base,
                    // and the type 0, and the length must be 3*2+11 = 17.
                    while (!sr.EndOfStream)
                    {
                        string str = sr.ReadLine().Trim();

                        //check format & length
                        if (!str.StartsWith(":"))
                            throw new Exception("Hex file error : format error");

                        int len = int.Parse(str.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
                        int addr = int.Parse(str.Substring(3, 4), System.Globalization.NumberStyles.HexNumber) + baseAddress;
                        int type = int.Parse(str.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);

                        if (str.Length != len * 2 + 11)
                            throw new Exception("Hex file error : length error");

                        //check sum
                        int sum = 0;
                        // Adds the count, both address bytes, the type, the data and the checksum,
                        // len+5 bytes in all; the low byte must be 0. For the example above,
                        // 03+00+30+00+02+33+7A+1E = 0x100, which leaves 0.
                        for (int i = 0; i < len + 5; i++)
                        {
                            sum += int.Parse(str.Substring(i * 2 + 1, 2), System.Globalization.NumberStyles.HexNumber);
                        }

                        sum &= 0xFF;
                        if (sum != 0)
                            throw new Exception("Hex file error : checksum error");

                        // Only data (0) and segment-base (2) records change anything; end-of-file
                        // and other record types match no case and are skipped.
                        switch (type)
                        {
                            case 0: //write data

                                // The image grows with zero bytes up to the record's end, so gaps
                                // between records stay 0 and records may come in any address
                                // order.
                                while (data.Count < addr + len)
                                {
                                    data.Add(0x00);
                                }

                                for (int i = 0; i <= len - 1; i++)
                                {
                                    data[addr + i] = byte.Parse(str.Substring(i * 2 + 9, 2), System.Globalization.NumberStyles.HexNumber);
                                }

                                break;

                            case 2: //base address
                                // A segment value of 0x1000 gives a base of 0x10000 for the data
                                // records that follow.
                                baseAddress = (int.Parse(str.Substring(9, 4), System.Globalization.NumberStyles.HexNumber)) * 16;
                                break;
                        }
                    }
                }

                bw.ReportProgress(count++, new HyFWUpdateMetaData("Connecting...", 0, 100));
                //setting connection
                byte num = 1;
                // The update runs at 115200 baud with a 10 s write timeout; only the baud rate is
                // restored in finally.
                m_PortControl.BaudRate = FW_UPDATE_BAUDRATE;
                m_PortControl.WriteTimeout = 10000;

                bw.ReportProgress(count++, new HyFWUpdateMetaData("Reset...", 0, 100));
                // Raising DTR for 100 ms and then lowering it, followed by a 200 ms wait, comes
                // before the first command frame.
                m_PortControl.DtrEnable = true;
                Thread.Sleep(100);
                m_PortControl.DtrEnable = false;
                Thread.Sleep(200);

                //cmd
                byte[] cmd_1 = new byte[] { 0x01 };                                                                                                 //start
                byte[] cmd_2 = new byte[] { 0x10, 0xC8, 0x64, 0x19, 0x20, 0x00, 0x53, 0x03, 0xAC, 0x53, 0x00, 0x00 };    //entering a program mode
                byte[] cmd_3 = new byte[] { 0x1D, 0x04, 0x04, 0x00, 0xAC, 0x80, 0x00, 0x00 };                                   //cleaning data
                byte[] cmd_4 = new byte[] { 0x06, 0x80, 0x00, 0x00, 0x00 };                                                         //setting address

                bw.ReportProgress(count++, new HyFWUpdateMetaData("Starting...", 0, 100));
                // These four commands must succeed in this order before any data block is sent;
                // the first failure throws and ends the update.
                if (SendDataForFWUpdate(cmd_1, ref num) == false)
                    throw new Exception("Communication error : connecting failed!");

                bw.ReportProgress(count++, new HyFWUpdateMetaData("Entering update mode...", 0, 100));
                if (SendDataForFWUpdate(cmd_2, ref num) == false)
                    throw new Exception("Communication error : entering update mode failed!");

                bw.ReportProgress(count++, new HyFWUpdateMetaData("Cleaning data...", 0, 100));
                if (SendDataForFWUpdate(cmd_3, ref num) == false)
                    throw new Exception("Communication error : cleaning data failed!");

                bw.ReportProgress(count++, new HyFWUpdateMetaData("Setting address...", 0, 100));
                if (SendDataForFWUpdate(cmd_4, ref num) == false)
                    throw new Exception("Communication error : setting address failed!");

                // The block count rounds up: a 600-byte image gives 3 blocks of 256, 256 and 88
                // bytes.
                int blockSize = 256;
                int cnt = (data.Count + blockSize - 1) / blockSize;
                int index = 0;

                for (int h = 0; h <= cnt - 1; h++)
                {
                    byte[] cmd_start = new byte[] { 0x13, 0x01, 0x00, 0xC1, 0x0A, 0x40, 0x4C, 0x20, 0x00, 0x00 };          //writing program

                    byte[] full_data = new byte[blockSize + 10];
                    Array.Copy(cmd_start, 0, full_data, 0, 10);

                    // The copy stops at the end of the image, so index ends at 10 plus the last
                    // copied offset; for the 88-byte block tx is 98 bytes, the 10-byte write
                    // command followed by the data.
                    for (int i = 0; i <= 256 - 1; i++)
                    {
                        if (h * 256 + i == data.Count) break;
                        full_data[10 + i] = data[h * 256 + i];
                        index = 10 + i;
                    }

                    byte[] tx = new byte[index + 1];
                    Array.Copy(full_data, 0, tx, 0, index + 1);

                    bw.ReportProgress(count++, new HyFWUpdateMetaData("Writing data..." + (h + 1) + "/" + cnt, h, cnt));
                    if (SendDataForFWUpdate(tx, ref num) == false)
                        throw new Exception("Communication error : writing failed!");
                }

                bw.ReportProgress(count++, new HyFWUpdateMetaData("Update completed!", 100, 100));
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
                bw.ReportProgress(count++, new HyFWUpdateMetaData(ex.Message, 0, 100, true));
            }
            finally
            {
                // Runs on success and on failure so that the normal G-code link is back at 250000
                // baud.
                m_PortControl.BaudRate = DEFAULT_BAUDRATE;
            }
        }

        /// <summary>
        /// The serial transport does not use this and leaves it empty.
        /// </summary>
        protected override void SendAllGCodeToPrint(BackgroundWorker bw, MemoryStream oDataStream, UInt32 uMarkedCRC, UInt32 uTotalSize)
        {
        }

        protected override void SendReqPrintFlag(HyPrinterFlag ePrintFlag, UInt32 uParam1, UInt32 uParam2, UInt32 usExtLen = 0, Byte[] extBuff = null)
        {
        }

        /// <summary>
        /// Turns the G-code object into text and takes the same path as a raw string line.
        /// </summary>
        protected override void SendData(BackgroundWorker bw, HyGCode gcode)
        {
            SendData(bw, gcode.ToString());
        }

        protected override void EditNickname(BackgroundWorker bw, string strNickname)
        {
        }
        public override void CheckDeviceConnection()
        {
        }

        /// <summary>
        /// Lets a caller poll the port by hand; it always returns true, whatever it read.
        /// </summary>
        public override bool ReadTryData( )
        {
            OnDataRecevied_String(null, null);
            return true;
        }
        #endregion

        #region HandleData
        /// <summary>
        /// Reads extruder and bed temperatures, current and set values, from a status line into
        /// MonitorData. For "S2 T:0.0 /0 B:27.3 /60 @:0 B@:127" the leading S-token shifts every
        /// index by one, giving 0.0, 0, 27.3 and 60.
        /// </summary>
        private void ParseTemperature(string strData)
        {
            // [예]
            // S2 T:0.0 /0 B:27.3 /60 @:0 B@:127
			// S1 C:22 /0 B:0 /0 @:0 B@:0 H:1 F:0.00kg O:OK

            float fTempExt = 0;
            float fTempSetExt = 0;
            float fTempBed = 0;
            float fTempSetBed = 0;

            string[] vals = strData.Split(' ');

            // Lines with fewer than six space-separated tokens leave MonitorData unchanged.
            if (vals == null || vals.Length < 6)
                return;

            int valIdx = 0;

            // sd 프린터일 경우 S1이 하나 붙는다 
			// R. 20161116 S1,S2 : Heating 
            if (vals[0][0] == 'S') valIdx = 1;

            // Each Remove drops the label: two characters for "T:" or "B:", one for "/".
            float.TryParse(vals[0 + valIdx].Remove(0, 2), out fTempExt);
            float.TryParse(vals[1 + valIdx].Remove(0, 1), out fTempSetExt);
            float.TryParse(vals[2 + valIdx].Remove(0, 2), out fTempBed);
            float.TryParse(vals[3 + valIdx].Remove(0, 1), out fTempSetBed);

            // Fan and ratio are parsed into locals only; MonitorData receives just the four
            // temperatures.
            int fan = 0;

            int.TryParse(vals[4 + valIdx].Remove(0, 3), out fan);
            int ratio = 0;
            int.TryParse(vals[5 + valIdx].Remove(0, 3), out ratio);

            MonitorData.TempExt = fTempExt;
            MonitorData.TempExtSet = fTempSetExt;
            MonitorData.TempBed = fTempBed;
            MonitorData.TempBedSet = fTempSetBed;
        }

        /// <summary>
        /// Turns a line number from a Resend reply into a local G-code index. Line numbers are
        /// treated as counting in blocks of 65535, so the block that holds the current index gives
        /// the base. With GCodeIndex 70000 and a request of 4460 the search starts at 65535 + 4460
        /// + 1 = 69996.
        /// </summary>
        private void GetGCodeIndexByRequestIndex(bool bSuccessParse, int inGCodeIdx, out int outGCodeIdx)
        {
            // An exact multiple belongs to the previous block: GCodeIndex 65535 gives block 0, not
            // 1.
            int gMacroIdx = SyncIndexer.GCodeIndex % 65535 == 0 ? SyncIndexer.GCodeIndex / 65535 - 1 : SyncIndexer.GCodeIndex / 65535;
            int nGCodeIndex = bSuccessParse ? 65535 * gMacroIdx + inGCodeIdx : SyncIndexer.GCodeIndex - 1;

            nGCodeIndex += 1;

            // Steps back while the stored line's N number is larger than the request and forward
            // while it is smaller, stopping on an equal number or on any line that does not start
            // with "N".
            while (true)
            {
                string oGCode = GetGCodeByString(nGCodeIndex);
                int outINVal = 0;

                if (oGCode.StartsWith("N") == false ) // 스린저의 검사성격의 G 코드 들 
                  break;
                
                #region :: Get G Code N line
                string nNumber = "";

                // Collects the digits right after 'N'; a line with none parses as 0.
                for (int i = 1; i < oGCode.Length; i++)
                {
                    char n = oGCode[i];

                    if (!Char.IsDigit(n))
                        break;
                    nNumber += n;
                }
                int.TryParse(nNumber, out outINVal);
                #endregion

                if (outINVal > inGCodeIdx)
                    nGCodeIndex--;
                else if (outINVal >= inGCodeIdx)
                    break;
                else
                    nGCodeIndex++;
            }
            // The result is one less than the matching position.
            outGCodeIdx = (nGCodeIndex) - 1;
        }

        private void PrintStopAsync(bool userStop)
        {
            HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_PRINTING_STOP_ASYNC, this, userStop);
        }
        /// <summary>
        /// Handles one complete reply line. Each non-empty line clears DeviceBusy and ends with a
        /// CMD_COMM_MONITORING notification, while the prefix or substring checks in between pick
        /// one action. "ok" is tested first, so an ok line never reaches the resend, failed or
        /// status branches.
        /// </summary>
        private void HandleData_String(string strData)
        {
            // Blank or whitespace-only lines cause no state change and no notification.
            if(string.IsNullOrEmpty(strData) || string.IsNullOrWhiteSpace(strData))
            {
                return;
            }

            DeviceBusy = false;

            // ok R1094
            // ok T:204.9 /200.0 B:60.1 /60.0 @:104 B@:110
            // ok SD init fail

            HyTrace.WriteLineInfo("HandleData_String::%s", strData);



            if (strData.StartsWith("ok"))
            {
                // Within an ok line the lowercase substrings are checked in order: "fs1" (filament
                // loss), "tf" (tilt), "de" (device); the first match wins, and only an ok line
                // with none of them advances the exchange.
                if (strData.ToLower().IndexOf("fs1") != -1)
                {
                    //if file type gcode, prefix 'FS1' not contain.
                    //filament sensor error. Upper layer will stop pringing automatically.
                    
                    if(PrintStatus != HyPrintStatus.FILAMENT_LOSTING)
                    {
                        //manual파일 프린팅 중에 ~FS1를 받지 않음, M211로 제어하나 일단 x minor하므로 넘어감
                        PausePrint();
                        PrintStatus = HyPrintStatus.FILAMENT_LOSTING;
                        MonitorData.PrintStatus = PrintStatus;
                    }

                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_FILAMENT_LOSTED, MonitorData);
                }
                else if (strData.ToLower().IndexOf("tf") != -1)
                {
                    //tilt failed.
                    PrintStopAsync(true);
                    HyTrace.WriteLineWarning("Tilt align fail.");
                    WinUtil.ShowMessageBoxParent("Auto tilt failed.", true);
                }
                else if (strData.ToLower().IndexOf("de") != -1)
                {
                    //toolheader disconnection.
                    PrintStopAsync(true);
                    HyTrace.WriteLineWarning("Device Error.");
                    WinUtil.ShowMessageBoxParent("Check Device is correct.", true);
                }
                else 
                {
                    Step = HyPrintCommStep.REQ;
                    string[] tokens = strData.Split(' ');

                    // For "ok 1094\r\n" the second token is "1094\r\n", which Int32.TryParse
                    // accepts because trailing whitespace is allowed, giving 1094; a token that is
                    // not an integer leaves 0.
                    if (tokens.Length > 1)
                    {
                        int iRecvedGCodeIdx = 0;
                        Int32.TryParse(tokens[1], out iRecvedGCodeIdx);

                        MonitorData.GCodeIndex_Receive = iRecvedGCodeIdx;
                    }
                }

            }
            else if (strData.ToLower().IndexOf("resend") != -1 || strData.ToLower().IndexOf("error") != -1)
            {
                int iReqestGcodeIdx = 0;
                // "Resend: 1094\r\n" becomes " 1094\r\n" and parses to 1094; a line matched only
                // by "error" usually fails to parse and leaves the index alone.
                bool result = Int32.TryParse(strData.Replace("Resend:", ""), out iReqestGcodeIdx);

                if (!result)
                {
                    #region Manager Error Message
                    HyTrace.WriteLineError("Resend::Parse Fail.\n[In]->%s", strData);
                    #endregion
                }

                if (result)
                {
                    int outGCodeIdx = 0;

                    GetGCodeIndexByRequestIndex(result, iReqestGcodeIdx, out outGCodeIdx);

                    // The index is moved only when a request number was parsed; otherwise just the
                    // log entry remains.
                    SyncIndexer.SetIndexValue(outGCodeIdx, strData);
                }


                // If the next G-code to send starts with any of M910 to M915, the index is moved
                // one step further past it.
                if (0 < SyncIndexer.GCodeIndex) 
                {
                    string oCommand = GetGCodeByString(SyncIndexer.GCodeIndex + 1);
                    // 프린터펌웨어에 문제가 있어 쌓이지 못한 G 코드의 값이 있을 경우 그 보찡정을 준다 
                    if (oCommand.StartsWith(HyGCodeType.M910.ToString()) ||
                        oCommand.StartsWith(HyGCodeType.M911.ToString()) ||
                        oCommand.StartsWith(HyGCodeType.M912.ToString()) ||
                        oCommand.StartsWith(HyGCodeType.M913.ToString()) ||
                        oCommand.StartsWith(HyGCodeType.M914.ToString()) ||
                        oCommand.StartsWith(HyGCodeType.M915.ToString()) ) // Line 업데이트 해야되는 경우 
                    {
                        SyncIndexer.Increase("by previous firmware");
                        #region Manager Error Message
                        HyTrace.WriteLineError("Resend::Changed G Code Index\n[In]->%s, GCodeIndex[%d]", strData, SyncIndexer.GCodeIndex);
                        #endregion
                    }
                }

                // The exchange goes back to REQ in every resend or error case, but NeedResend is
                // raised only when a line number was parsed.
                Step = HyPrintCommStep.REQ;

                if (result)
                {
                    NeedResend = true;
                }

            }
            else if (strData.ToLower().IndexOf("failed") != -1)
            {
                // "failed" is checked only after ok and resend/error, so a line such as "error:
                // failed" takes the resend path.
                Step = HyPrintCommStep.ERROR;
            }

            else if (strData.StartsWith(HyGCodeType.M912.ToString()))
            {
                // The text after the command name and one separator character is passed on as the
                // device name.
                string extString = strData.Substring(HyGCodeType.M912.ToString().Length + 1);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_DEVICE_NAME_UPDATE, true, extString);
            }
            else if (strData.StartsWith(HyGCodeType.M913.ToString()))
            {
                string extString = strData.Substring(HyGCodeType.M912.ToString().Length + 1);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_FIRMWARE_VERSION_UPDATE, true, extString);
            }
            else if (strData.StartsWith("S1"))
            {
                // S1 and S2 both mark heating and parse temperatures; S3 marks auto tilting
                // without parsing.
                DeviceBusy = true;
                PrintStatus = HyPrintStatus.HEATING;
                MonitorData.PrintStatus = PrintStatus;
                ParseTemperature(strData);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MONITORING_TEMP, strData);
            }
            else if (strData.StartsWith("S2"))
            {
                DeviceBusy = true;
                PrintStatus = HyPrintStatus.HEATING;
                MonitorData.PrintStatus = PrintStatus;
                ParseTemperature(strData);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MONITORING_TEMP, strData);
            }
            else if (strData.StartsWith("S3"))
            {
                DeviceBusy = true;
                PrintStatus = HyPrintStatus.AUTO_TILTING;
                MonitorData.PrintStatus = PrintStatus;
            }
            else if (strData.StartsWith("T:"))
            {
                ParseTemperature(strData);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MONITORING_TEMP, strData);
            }
            else if (strData.StartsWith("skip"))
            {
                // Handled like a plain ok: the exchange returns to REQ and the second token
                // becomes the received index.
                Step = HyPrintCommStep.REQ;
                string[] tokens = strData.Split(' ');

                if (tokens.Length > 1)
                {
                    int skip = 0;
                    Int32.TryParse(tokens[1], out skip);
                    MonitorData.GCodeIndex_Receive = skip;
                    HyTrace.WriteLineWarning("OnDataRecevied_String::Skipped::%s", strData);
                }
            }
            else
            {
                // Any reply that matches no branch makes the last frame from SendData be written
                // again, putting the exchange back into REQ_WAIT.
                HyTrace.WriteLineWarning("OnDataRecevied_String::UnHandled::%s", strData);
                HyTrace.WriteLineWarning("ReSend_Prevb_Data_String", strData);

                byte[] bSendData = m_PrevSendData.ToArray();
                this.m_PortControl.Write(bSendData, 0, m_PrevSendData.Count);
                HyTrace.WriteLineInfo("GCODE_WRITE[%d]::%s", SyncIndexer.GCodeIndex, Encoding.ASCII.GetString(bSendData));
                Step = HyPrintCommStep.REQ_WAIT;
                this.MonitorData.ComStatus = HyComStatusType.COM_STATUS_SEND;
            }
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MONITORING, MonitorData);
        }

        #endregion

        /// <summary>
        /// Cleared at the start of each non-empty reply and set again only by S1, S2 or S3 status
        /// lines.
        /// </summary>
        private bool DeviceBusy { get; set; }
    }
}
