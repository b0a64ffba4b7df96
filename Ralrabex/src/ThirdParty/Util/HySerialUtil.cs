/*
 * Talks to a printer over a serial port. OpenPort configures and opens the port, drains pending
 * input, then sends M912 and M913 queries. Their replies arrive on the DataReceived handler, which
 * joins bytes into '\n'-terminated lines for HandleData_String; that method stores the device
 * name, the firmware version and a busy flag, and raises notifications. The static
 * CheckMiretoDevice scans Plug and Play entities through WMI, or uses a configured port path on
 * Mono, and matches USB VID:PID pairs against the selected device model. It shares the static
 * m_CurrentPort map of port names to printer names with GetPrintPortName, GetPrintName and
 * SetPrintName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Management;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;
using Ralrabex.ThirdParty.Communication;
using System.Windows.Forms;

namespace Ralrabex.ThirdParty.Util
{
    public class HySerialUtil
    {
        private const int CHECK_TIMES = (10);
        private const int COUNT_DOWN_COUNT = (10);
        private const int CHECK_COUNT = (1000);
        /// <summary>
        /// Set to true by lines starting with S1, S2 or S3, and set to false by any other non-blank
        /// line, including name, version and resend replies.
        /// </summary>
        private bool DeviceBusy = false;
        private int m_CheckCount;
        private int m_CountDownTime;

        /// <summary>
        /// Each instance owns one port. OpenPort configures and opens it, and SendCode reopens it
        /// if it is closed.
        /// </summary>
        private SerialPort m_PortControl = new SerialPort();
        /// <summary>
        /// Mono has no WMI, and its serial port implements neither ParityReplace nor
        /// ReceivedBytesThreshold (both are left at .NET's defaults there).
        /// </summary>
        private static readonly bool m_bMono = Type.GetType("Mono.Runtime") != null;
        private char[] SPLIT_TAG = new char[]{'\r', '\n'};
        private int m_Baudrate = HyValue.COMMON_COMMUNICATION_BAUDRATE;
        private string m_PortName = "";
        string m_FirmwareVersion;
        string m_DeviceName;
        /// <summary>
        /// Holds the reply line being built across DataReceived events. m_ReadBuffPos counts the
        /// bytes collected so far and carries over between events, so a line split across two reads
        /// is joined.
        /// </summary>
        byte[] bBuffer = new byte[256];
        int m_ReadBuffPos = 0;
        /// <summary>
        /// OpenPort
        /// </summary>
        public bool OpenPort(string strPort)
        {
            try
            {
                m_PortControl.PortName = strPort;
                m_PortControl.BaudRate = m_Baudrate;
                m_PortControl.DataBits = 8;
                m_PortControl.DtrEnable = false;
                m_PortControl.Parity = Parity.None;
                if (!m_bMono) m_PortControl.ParityReplace = (byte)'?';
                m_PortControl.ReadBufferSize = 4096;
                m_PortControl.ReadTimeout = 50;
                // A threshold of 1 raises DataReceived as soon as any byte is waiting.
                if (!m_bMono) m_PortControl.ReceivedBytesThreshold = 1;
                m_PortControl.RtsEnable = true;
                m_PortControl.StopBits = StopBits.One;
                m_PortControl.WriteBufferSize = 4096;
                m_PortControl.WriteTimeout = 3000;

                // The handler is attached before Open, so replies to the queries sent just below
                // reach OnDataRecevied.
                m_PortControl.DataReceived += new SerialDataReceivedEventHandler(OnDataRecevied);
                m_PortControl.Open();
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
                return false;
            }

            ClearBuffer();

            m_PortName = strPort;
            CheckDevicePrifile();

            return true;
        }

        /// <summary>
        /// Reads and discards input until BytesToRead reports zero. It does nothing when the port
        /// is closed.
        /// </summary>
        private void ClearBuffer()
        {
            if (m_PortControl.IsOpen)
            {
                int length = 0;

                while (true)
                {
                    length = m_PortControl.BytesToRead;
                    if (length <= 0)
                    {
                        break;
                    }

                    byte[] buffer = new byte[length];
                    m_PortControl.Read(buffer, 0, buffer.Length);
                }
            }
        }

        public bool OpenPort(int nPort_Num, int nBaudRate)
        {
            // Port 0 is rejected. Any other number is turned into a name, so 3 becomes "COM3".
            if (nPort_Num == 0)
            {
                return false;
            }
            return OpenPort("COM" + nPort_Num.ToString()); ;
        }

        /// <summary>
        /// Clears the cached name and version, then sends M912 and M913. Replies are handled
        /// asynchronously, so these fields may still be empty on return if the device answers later
        /// than the 100 ms wait.
        /// </summary>
        private void CheckDevicePrifile()
        {
            m_DeviceName = "";
            m_FirmwareVersion = "";

            if (m_PortControl.IsOpen)
            {
                SendCode(HyGCodeType.M912.ToString());
                System.Threading.Thread.Sleep(10);
                SendCode(HyGCodeType.M913.ToString());
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// strData still ends with the '\n' and, if the device sent CRLF, the '\r' before it. The
        /// checks run in order: resend, anywhere and case-insensitive; then the M912 prefix, the
        /// M913 prefix, and finally the S1/S2/S3 prefixes.
        /// </summary>
        void HandleData_String(string strData)
        {
            // Whitespace-only lines, such as a bare "\r\n", return without touching DeviceBusy.
            if (string.IsNullOrEmpty(strData) || string.IsNullOrWhiteSpace(strData))
            {
                return;
            }

            HyTrace.WriteLineInfo("HySerialUtil::HandleData_String::%s", strData);

            // 다시 보내라는 요청이 올때는 디바이스 값을 갱신하라
            if (strData.ToLower().Contains("resend"))
            {
                SendCode(HyGCodeType.M105.ToString());
                DeviceBusy = false;
                return;
            }

            // 디바이스 이름
            if (strData.StartsWith(HyGCodeType.M912.ToString()))
            {
                // Skips the code and one separator character, keeping the line end. "M912 X1\r\n"
                // yields "X1\r\n", and "M912\n" yields "\n", because the trailing '\n' keeps the
                // line longer than the code.
                string strName = strData.Substring(HyGCodeType.M912.ToString().Length + 1);
                m_DeviceName = strName;
                DeviceBusy = false;

                // The one-argument SetPrintName writes to the first port in the static map, not
                // necessarily to m_PortName.
                SetPrintName(strName);

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_DEVICE_NAME_UPDATE, true, strName);
                return;
            }
            // 디바이스 펌웨어
            if (strData.StartsWith(HyGCodeType.M913.ToString()))
            {
                string strVersion = strData.Substring(HyGCodeType.M913.ToString().Length + 1);
                HyOptionManager.GetInstance().Current.Device.FirmWareVersion = strVersion;
                m_FirmwareVersion = strVersion;
                DeviceBusy = false;

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_FIRMWARE_VERSION_UPDATE, true, strVersion);
                return;
            }

            if (strData.StartsWith("S1"))
            {
                DeviceBusy = true;
                return;
            }
            if (strData.StartsWith("S2"))
            {
                DeviceBusy = true;
                return;
            }
            if (strData.StartsWith("S3"))
            {
                DeviceBusy = true;
                return;
            }

            // Any other non-blank line, such as a temperature or "ok" reply, clears the busy flag.
            DeviceBusy = false;
        }

        /// <summary>
        /// Runs on the serial port's event thread. Each '\n' closes a line, which is passed on
        /// together with that '\n'. For example, bytes "ok\r\n" collect "ok\r" in bBuffer, and the
        /// '\n' completes the 4-byte string "ok\r\n".
        /// </summary>
        void OnDataRecevied(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int length = 0;

                length = m_PortControl.BytesToRead;
                byte[] buffer = new byte[length];
                m_PortControl.Read(buffer, 0, length);

                if (length > 0)
                {
                    string strResult = Encoding.ASCII.GetString(buffer, 0, length);

                    for (int iPos = 0; iPos < length; iPos++)
                    {
                        if (buffer[iPos] == (Byte)'\n')
                        {
                            // A '\n' with nothing collected before it is skipped, so empty lines
                            // never reach HandleData_String.
                            if (m_ReadBuffPos == 0)
                            {
                                continue;
                            }

                            // m_ReadBuffPos is at most 255 here, because the else branch resets it
                            // at 255, so index 255 is the highest slot written.
                            bBuffer[m_ReadBuffPos] = buffer[iPos];
                            string strData = Encoding.ASCII.GetString(bBuffer, 0, m_ReadBuffPos + 1);
                            HandleData_String(strData);

                            bBuffer.Initialize();
                            m_ReadBuffPos = 0;
                        }
                        else
                        {
                            // bBuffer holds 256 bytes, so when a reply grows past 255 bytes without
                            // a '\n' the bytes collected so far are dropped and collection starts
                            // over, keeping room for the line end.
                            if (m_ReadBuffPos >= bBuffer.Length - 1)
                            {
                                m_ReadBuffPos = 0;
                            }
                            bBuffer[m_ReadBuffPos] = buffer[iPos];
                            ++m_ReadBuffPos;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. A partly built line stays in bBuffer and
                // continues with the next event.
                HyTrace.WriteLineError(ex);
            }
        }

        /// <summary>
        /// The reply is handled later by HandleData_String, which updates m_DeviceName and raises
        /// CMD_COMM_DEVICE_NAME_UPDATE.
        /// </summary>
        public void RequestDeviceNameByUSB()
        {
            SendCode(HyGCodeType.M912.ToString());
        }

        public void RequestDeviceVersionByUSB()
        {
            SendCode(HyGCodeType.M913.ToString());
        }

        /// <summary>
        /// Uppercases the code and appends CRLF, so "m105" is sent as "M105\r\n". ClosePort
        /// detaches the DataReceived handler, so a port reopened here after ClosePort delivers no
        /// replies to this class. Write failures, including the 3000 ms write timeout, are logged
        /// and not rethrown.
        /// </summary>
        void SendCode(string strCode)
        {
            try
            {
                if (m_PortControl.IsOpen == false)
                {
                    m_PortControl.Open();
                }
                byte[] sendBuff = null;

                sendBuff = Encoding.ASCII.GetBytes(strCode.ToUpper() + "\r\n");
                m_PortControl.Write(sendBuff, 0, sendBuff.Length);
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
        }

        public bool IsOpen
        {
            get
            {
                return m_PortControl.IsOpen;
            }
        }

        /// <summary>
        /// Only an open port is closed. The removal works because delegates built from the same
        /// instance method compare equal.
        /// </summary>
        public void ClosePort()
        {
            try
            {
                if (m_PortControl.IsOpen)
                {                    
                    m_PortControl.DataReceived -= new SerialDataReceivedEventHandler(OnDataRecevied);
                    m_PortControl.Close();
                }

            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
        }

        /// <summary>
        /// Returns the four characters after "VID_" and after "PID_" in the device ID. For example
        /// "USB\VID_0483&amp;PID_5740\..." gives "0483:5740".
        /// </summary>
        private static string GetIDs(ManagementObject queryObj)
        {
            string strDeviceID = queryObj["deviceid"].ToString();
            int iBegin, iEnd;
            string strPID, strVID;

            iBegin = strDeviceID.IndexOf("VID_");
            strVID = strDeviceID.Substring(iBegin + 4).Substring(0, 4);

            iBegin = strDeviceID.IndexOf("PID_");
            strPID = strDeviceID.Substring(iBegin + 4).Substring(0, 4);

            return String.Format("{0}:{1}", strVID, strPID);
        }

        /// <summary>
        /// Sets the connect type only when it returns true: 03EB:204B gives serial, but only for
        /// the SINGLE or STYLE model. 0483:5740 and 0483:A1E6 give USB, but only for SINGLE_PLUS.
        /// Every other ID leaves NONE. The selected model is read from PrintSetting on each call.
        /// </summary>
        private static bool IsMiretoDevice(ManagementObject queryObj, out HySupportedPrintConnectType ePrintConnectType)
        {
            ePrintConnectType = HySupportedPrintConnectType.PRINT_CONNECT_NONE;
            HyBaseDeviceID eDeviceId = StringEnum.GetBaseDeviceID(HyOptionManager.GetInstance().PrintSetting.SelectedDevice);

            if (string.Compare(GetIDs(queryObj), "03EB:204B", true) == 0)
            {
                if (eDeviceId == HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE ||
                    eDeviceId == HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE)
                {
                    ePrintConnectType = HySupportedPrintConnectType.PRINT_CONNECT_SERIAL;
                    return true;
                }

                return false;
            }
            else if (string.Compare(GetIDs(queryObj), "0483:5740", true) == 0)
            {
                if (eDeviceId != HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS)
                {
                    return false;
                }

                ePrintConnectType = HySupportedPrintConnectType.PRINT_CONNECT_USB;
                return true;
            }
            else if (string.Compare(GetIDs(queryObj), "0483:A1E6", true) == 0)
            {
                if (eDeviceId != HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS)
                {
                    return false;
                }
                ePrintConnectType = HySupportedPrintConnectType.PRINT_CONNECT_USB;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Resets found and strComport, then collects the ports of matching devices. Each new port
        /// is added to m_CurrentPort with an empty name, and the last match supplies strComport and
        /// the connect type. Returns REMOVED whenever checkForRemove is set. Otherwise it returns
        /// NOT_FOUND, ALREADY_CONNECT or NEW.
        /// </summary>
        public static HyDeviceCheckState CheckMiretoDevice(ref bool found, ref string strComport, bool checkForRemove, out HySupportedPrintConnectType ePrintConnectType)
        {
            found = false;
            strComport = "";

            ManagementObjectSearcher oSearcher = null;
            // Without WMI (Mono) the port that the app setting PrinterSerialPort names is the printer's.
            if (!m_bMono)
            oSearcher = new ManagementObjectSearcher(
          @"root\CIMV2", "SELECT * FROM Win32_PnPEntity");

            List<string> listComport = new List<string>();
            bool bIsValidDevice = false;
            HySupportedPrintConnectType eConnectType = HySupportedPrintConnectType.PRINT_CONNECT_NONE;
            ePrintConnectType = HySupportedPrintConnectType.PRINT_CONNECT_NONE;

            foreach (ManagementObject queryObj in m_bMono ? (System.Collections.IEnumerable)new ManagementObject[0] : oSearcher.Get())
            {
                // Entities without a Caption are skipped, because the port name is parsed from it.
                if (queryObj["Caption"] == null)
                {
                    continue;
                }

                bIsValidDevice = IsMiretoDevice(queryObj, out eConnectType);
                string strPort = "";

                if (bIsValidDevice)
                {
                    // For example "USB Serial Device (COM7)" is lowercased and cut at the last
                    // "(com" to give "com7". A caption without "(com", or with it at index 0,
                    // rejects the device.
                    strPort = queryObj["Caption"].ToString().ToLower();
                    int iBegin = strPort.LastIndexOf("(com");

                    if (iBegin > 0)
                    {
                        strPort = strPort.Substring(iBegin + 1).Replace(")", "");
                    }
                    else
                    {
                        bIsValidDevice = false;
                    }
                }
                if (bIsValidDevice)
                {               
                    if (!m_CurrentPort.ContainsKey(strPort))
                    {
                        m_CurrentPort.Add(strPort, "");
                    }
                    listComport.Add(strPort); /* Multi Connect */
                    strComport = strPort;   /* Multi Connect ( Default Use ) */
                    found = true;
                    ePrintConnectType = eConnectType;
                }
            }
            // On Mono, a configured path that exists as a file, such as a device node, is taken as
            // the port. The connect type becomes USB if the current device lists USB, and serial
            // otherwise.
            string strSettingPort = System.Configuration.ConfigurationManager.AppSettings["PrinterSerialPort"];
            if (m_bMono && !string.IsNullOrEmpty(strSettingPort) && System.IO.File.Exists(strSettingPort))
            {
                if (!m_CurrentPort.ContainsKey(strSettingPort))
                {
                    m_CurrentPort.Add(strSettingPort, "");
                }
                listComport.Add(strSettingPort);
                strComport = strSettingPort;
                found = true;
                ePrintConnectType = HyOptionManager.GetInstance().Current.Device.SupportedConnections.HasFlag(HySupportedPrintConnectType.PRINT_CONNECT_USB) ? HySupportedPrintConnectType.PRINT_CONNECT_USB : HySupportedPrintConnectType.PRINT_CONNECT_SERIAL;
            }

            // Every detected port was already added to m_CurrentPort above, so the map holds at
            // least as many ports as were detected. With none detected, strComport reports the
            // first known port and the map is cleared. With equal counts, nothing counts as
            // removed: found becomes false and the last detected port is dropped from the map.
            // Otherwise, for example known {com3, com5} and detected {com5}, com3 is removed and
            // reported.
            if (checkForRemove) 
            {
                bool bContain = false;
                string strRemovedPort = "";

                if (listComport.Count == 0)
                {
                    strComport = GetPrintPortName();
                    m_CurrentPort.Clear();
                }
                else if (listComport.Count == m_CurrentPort.Keys.Count)
                {
                    found = false;
                    if (strComport.Length > 0 && m_CurrentPort.ContainsKey(strComport))
                    {
                        m_CurrentPort.Remove(strComport);
                    }
                    strComport = "";
                }
                else
                {
                    // Finds the first known port that is missing from all detected ports.
                    foreach (string strCurPort in m_CurrentPort.Keys)
                    {
                        foreach (string strCheckPort in listComport)
                        {
                            bContain = (strCheckPort == strCurPort);
                            if (bContain)
                            {
                                break;
                            }
                        }
                        if (bContain == false)
                        {
                            strRemovedPort = strCurPort;
                            break;
                        }
                    }
                    if (string.IsNullOrEmpty(strRemovedPort) == false)
                    {
                        if (m_CurrentPort.ContainsKey(strRemovedPort))
                        {
                            m_CurrentPort.Remove(strRemovedPort);
                            strComport = strRemovedPort;
                        }
                    }
                }

                return HyDeviceCheckState.REMOVED;
            }

            if (!found || string.IsNullOrEmpty(strComport))
            {
                return HyDeviceCheckState.NOT_FOUND;
            }

            // Checked only after the map has been updated, so the known ports stay current even
            // when another device is connected.
            if (HyPrintControlManager.GetInstance().IsExistConnectedDevice())
            {
                return HyDeviceCheckState.ALREADY_CONNECT;
            }

            // The trial open runs a full OpenPort on a throwaway instance, which sends M912/M913
            // and waits. A name reply in that window is written into m_CurrentPort through
            // SetPrintName and triggers notifications. On failure the port leaves the map, but the
            // result is still NEW; callers can tell failure from found being false and strComport
            // empty.
            HySerialUtil ser = new HySerialUtil();
            if (!ser.OpenPort(strComport))
            {
                found = false;
                if (m_CurrentPort.ContainsKey(strComport))
                {
                    m_CurrentPort.Remove(strComport);
                }
                strComport = "";
            }
            else
            { 
                ser.ClosePort();
            }

            return HyDeviceCheckState.NEW;
        }

        /// <summary>
        // Multi Connect
        /// </summary>
        public static string GetPrintPortName()
        {
            foreach (string key in m_CurrentPort.Keys)
            {
                return key;
            }
            return "";
        }

        /// <summary>
        // Multi Connect
        /// </summary>
        public static string GetPrintName()
        {
            foreach (string val in m_CurrentPort.Values)
            {
                return val;
            }
            return "";
        }

        /// <summary>
        // Multi Connect
        /// </summary>
        public static void SetPrintName(string comport, string name)
        {
            if (m_CurrentPort.Keys.Contains(comport))
            {
                m_CurrentPort[comport] = name;
            }
        }

        /// <summary>
        // Multi Connect
        /// </summary>
        public static void SetPrintName(string name)
        {
            SetPrintName(GetPrintPortName(), name);
        }


        /// <summary>
        /// Static, so it is shared by every instance, including the handler of the throwaway probe
        /// instance. Keys are lowercase "comN" names, or the configured path on Mono. Values are
        /// printer names from M912 replies, or "".
        /// </summary>
        static Dictionary<string, string> m_CurrentPort = new Dictionary<string, string>();
    }
}
