/*
 * Connects to a printer over TCP on port 5000 and carries the packet protocol inherited from
 * HyPrint_NewProtocol over that socket, using the asynchronous Begin/End socket calls. Connect
 * checks the address and calls TryConnect. ConnectCallback records the endpoints, starts the first
 * receive and raises EvtConnected. Each receive completion feeds its bytes to a state machine that
 * builds whole packets and passes them to HandlePacketData; while the link to the printer is up,
 * it then re-arms the receive and a receive timeout. Sends finish in SendCallback, which also
 * restarts receiving. Socket errors, zero-byte reads and timeouts all lead to Disconnect, which
 * closes the socket under a lock and notifies the application through the command manager.
 */
#region 사용 네임스페이스 지시문

using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Data;
using Ralrabex.UICore;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.Properties;
using String = System.String;

using FastColoredTextBoxNS;

#endregion


namespace Ralrabex.ThirdParty.Communication
{
    /// <summary>
    /// Wi-Fi transport for the inherited packet protocol. Receive state, packet buffers, print
    /// status and HandlePacketData are used here but not declared in this class; this class only
    /// moves bytes and reacts to link changes.
    /// </summary>
    public class HyPrint_WiFi : HyPrint_NewProtocol
    {
        #region Public Delegate


        /// <summary>
        /// Raised from ConnectCallback on the socket's completion thread, not on the thread that
        /// called Connect, so handlers that touch UI must marshal to it themselves.
        /// </summary>
        public event EventHandler           EvtConnected            = null;
        /// <summary>
        /// Raised in two places: synchronously by Connect for an invalid address, with
        /// SocketError.NoData, and from ConnectCallback when EndConnect throws, with the socket's
        /// error code. Both carry the attempted address.
        /// </summary>
        public event EventHandler<EArgsConnectFailed> EvtConnectFailed = null;
        /// <summary>
        /// Raised by Disconnect no more than once for each instance, because
        /// m_bDisconnectEventFired is set and never cleared.
        /// </summary>
        public event EventHandler           EvtDisconnected         = null;

        public event EventHandler<EArgsPacketReceipt> EvtPacketReceipt = null;
        /// <summary>
        /// Raised by ReceiveCallback for socket errors other than a timeout, an interrupt or an
        /// aborted operation, just before the connection is torn down.
        /// </summary>
        public event EventHandler<EArgsPacketReceiveFailed> EvtPacketReceiveFailed = null;

        /// <summary>
        /// Raised only after the whole serialized packet has been counted as sent, and never for
        /// each partial completion.
        /// </summary>
        public event EventHandler<EArgsPacketSent> EvtPacketSent = null;
        public event EventHandler<EArgsPacketSendFailed> EvtPacketSendFailed = null;

        public event EventHandler EvtAliveCheckFailed = null;

        /// <summary>
        /// Raised at the end of HandleDummyExtraData with the identity values it parsed from the
        /// reply to the dummy request.
        /// </summary>
        public event EventHandler<EArgsMiretoConnectResult> EvtMiretoAsyncConnectResult = null;

        #endregion

        #region Public 속성
        /// <summary>
        /// Set to true by HandleDummyExtraData when the reply payload is 6 bytes long or 9 bytes or
        /// longer. No code here sets it back to false.
        /// </summary>
        public bool PrinterIsMireto
        {
            get { return m_bPrinterIsMireto; }
        }
        public bool Selected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; }
        }
        /// <summary>
        /// First filled from the socket's remote endpoint when the connection succeeds. A 10-byte
        /// dummy reply later overwrites it with the address that the printer itself reports.
        /// </summary>
        public string RemoteAddress
        {
            get { return m_strRemoteAddress; }
        }
        /// <summary>
        /// Hex bytes joined by dashes without zero padding, as HandleDummyExtraData formats them.
        /// For example, the bytes 0x00, 0x1A, 0x0B give "0-1A-B…".
        /// </summary>
        public string RemoteMacAddress
        {
            get { return m_strRemoteMacAddress; }
        }
        /// <summary>
        /// Gates the receive loop: ReceiveCallback and SendCallback only start the next receive
        /// when this is true. Disconnect clears it.
        /// </summary>
        public bool IsLinkedToPrinter
        {
            get { return m_IsConnectToPrint; }
            set { m_IsConnectToPrint = value; }
        }

        public bool IsConnected
        {
            get { return m_bIsConnected; }

        }

        /// <summary>
        /// When no nickname is set, the name is built from the first four characters of the MAC
        /// string's hash code. For example, a hash of -1234567 gives "Mireto_-123", because the
        /// minus sign counts as one character.
        /// </summary>
        public string DisplyName
        {
            get
            {
                if (string.IsNullOrEmpty(m_strNickName))
                {
                    string strHashCode = m_strRemoteMacAddress.GetHashCode().ToString();
                    return string.Format("Mireto_{0}", strHashCode.Substring(0, 4));
                }
                else
                {
                    return m_strNickName;
                }
            }
        }

        /// <summary>
        /// Fixed at 5000. TryConnect uses it for every connection attempt.
        /// </summary>
        public uint Port
        {
            get { return m_nPort; }
        }

        /// <summary>
        /// True before the first connect and after any Disconnect, because Disconnect sets the
        /// socket to null after closing it.
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                return (m_Socket == null) ? true : false;
            }
        }

        #endregion

        #region Private 속성
        /// <summary>
        /// Size of each receive buffer. One completion delivers at most 1024 bytes, so a packet can
        /// span completions; OnDataRecevied keeps its state between calls to handle that.
        /// </summary>
        private const int MAX_RECEIVE_BUFF_SIZE = 1024;
        /// <summary>
        /// OnReceiveTimeout compares the current device type's base ID with this threshold. IDs at
        /// or above 7 make the timer do nothing.
        /// </summary>
        private const int FIRST_BASE_DEVICE_ID_KEEPING_CONNECTION = 7;
        /// <summary>
        /// Due time, in milliseconds, of the one-shot receive timeout timer. It is 10 seconds with
        /// no further period.
        /// </summary>
        private int m_nReceiveTimeout = 10000;
        private int m_nRetryInterval = 1000;
        private Socket m_Socket = null;
        private const uint m_nPort = 5000;
        /// <summary>
        /// Appears only in TryConnect's error log and is reset to 0 when a connection succeeds.
        /// </summary>
        private uint m_nConnectRetry = 0;
        private const uint m_nConnectRetryCount = 2;
        private bool m_bIsConnected = false;
        /// <summary>
        /// Keeps Disconnect from raising EvtDisconnected more than once, even when several failure
        /// paths call it.
        /// </summary>
        private bool m_bDisconnectEventFired = false;
        private bool m_bSelected = false;
        private bool m_bPrinterIsMireto = false;

        private string m_strLocalAddress = string.Empty;
        private string m_strLocalPort = string.Empty;
         
        private string m_strRemoteAddress = string.Empty;
        private string m_strRemotePort = string.Empty;
        private string m_strRemoteMacAddress = string.Empty;
        private string m_strRemoteDeviceNickname = string.Empty;
        private string m_strRemoteDeviceHostName = string.Empty;

        /// <summary>
        /// Holds the address given to TryConnect, so ConnectCallback can report it in
        /// EvtConnectFailed. A failed socket has no remote endpoint to read it from.
        /// </summary>
        private string m_strTempAddressForConnecting = string.Empty;
        

        /// <summary>
        /// Stays NoData until a connection succeeds or Connect rejects an address. It is also the
        /// reason that Connect's failure event reports.
        /// </summary>
        private SocketError m_ConenctionResult = SocketError.NoData;

        private EventWaitHandle m_ProtocolHandleWait = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Serves both as the lock and as the holder of the "connect pending" flag. TryConnect
        /// returns early while the flag is set, and ConnectCallback's finally block clears it.
        /// </summary>
        private ThereadSyncObj m_AlreadyReconnectTrying = new ThereadSyncObj();
        /// <summary>
        /// Serializes Disconnect, so the socket is shut down, closed and set to null only once.
        /// Disconnect can be called at the same time from the receive callback, the timeout timer
        /// and send failures.
        /// </summary>
        private readonly object m_CloseSync = new object();
        /// <summary>
        /// True while a BeginReceive is pending. BeginReceive sets it under m_ReceiveLock, and
        /// ReceiveCallback or a failed BeginReceive clears it.
        /// </summary>
        private bool m_bIsReceiving = false;
        private readonly object m_ReceiveLock = new object();
        /// <summary>
        /// Replaced with a new array on every BeginReceive. ReceiveCallback clones it before
        /// parsing.
        /// </summary>
        private byte[] m_btaRecvBuffer;

        #endregion

        #region Timer
        /// <summary>
        /// One-shot timer that is recreated after every received chunk while a job is active. It
        /// fires only if 10 seconds pass with no data.
        /// </summary>
        private Timer m_ReceiveTimeoutTimer;
        #endregion

        #region CallBacks
        /// <summary>
        /// The delegates are created once in the constructor, and every Begin call reuses them,
        /// which avoids allocating a delegate for each operation.
        /// </summary>
        private AsyncCallback AsyncConnectCallback;
        public AsyncCallback AsyncReceiveCallback;
        public AsyncCallback AsyncSendCallback;

        #endregion

        public HyPrint_WiFi()
        {
            m_ConenctionResult = SocketError.NoData;

            // Create callbacks.
            AsyncConnectCallback = new AsyncCallback(ConnectCallback);
            AsyncReceiveCallback = new AsyncCallback(ReceiveCallback);
            AsyncSendCallback = new AsyncCallback(SendCallback);
        }

        #region 클래스 멤버


        #region SSOCKET 클래스 내에서 사용함
        /// <summary>
        /// Starts one asynchronous connect attempt. The flag, checked and set under its own lock,
        /// makes a second call return at once while an attempt is pending. The previous socket
        /// reference is replaced by a fresh IPv4 TCP socket, and that socket is passed as the async
        /// state so ConnectCallback can read its Connected flag.
        /// </summary>
        private void TryConnect(string strAddress)
        {
            lock (m_AlreadyReconnectTrying)
            {
                if (m_AlreadyReconnectTrying.m_bAlreadyTrying == true)
                {
                    return;
                }

                if (m_Socket != null)
                {
                    m_Socket = null;
                }
                m_AlreadyReconnectTrying.m_bAlreadyTrying = false;
                // Cleared so that a receive flag left over from the old socket cannot stop
                // BeginReceive from starting on the new one.
                m_bIsReceiving = false;
                m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    
                    // Setup a callback to be notified of connection completion.
                    m_strTempAddressForConnecting = strAddress;
                    // Connects to port 5000 for whatever host string was given. The result comes
                    // back on AsyncConnectCallback, not here.
                    m_Socket.BeginConnect(strAddress, (int)m_nPort, AsyncConnectCallback, m_Socket);
                }
                catch (SocketException se)
                {
                    HyTrace.WriteLineError("HyPrint_New_WiFi" + "::TryConnect [ %d / %d ] \r\n Socket Exception : \r\n %s", m_nConnectRetry, m_nConnectRetryCount, se.Message);
                }
                catch (Exception e)
                {
                    HyTrace.WriteLineError("HyPrint_New_WiFi" + "::TryConnect [ %d / %d ] \r\n General Exception : \r\n %s", m_nConnectRetry, m_nConnectRetryCount, e.Message);
                }
                // ConnectCallback clears this flag under the same lock. A completion on another
                // thread therefore waits for this method to leave the lock, so it cannot clear the
                // flag before this line sets it.
                m_AlreadyReconnectTrying.m_bAlreadyTrying = true;
            }
        }

        /// <summary>
        /// Passes this instance as the async state. ReceiveCallback does not read that state; it
        /// uses m_Socket and m_btaRecvBuffer directly.
        /// </summary>
        private void BeginReceive()
        {
            // The send and receive callbacks both start the next receive, on different threads:
            // the flag is taken under a lock before the socket call, so one receive runs at a time
            // (two at once read into different buffers and a reply was lost).
            lock (m_ReceiveLock)
            try
            {
                if (m_bIsReceiving == false)
                {
                    // Create the state object.
                    m_btaRecvBuffer = new byte[MAX_RECEIVE_BUFF_SIZE];

                    m_bIsReceiving = true;
                    // The call is made inside the lock, after the flag is set, so a second caller
                    // sees the flag and skips starting a receive of its own.
                    m_Socket.BeginReceive(m_btaRecvBuffer, 0, m_btaRecvBuffer.Length, 0, AsyncReceiveCallback, this);
                }
            }
            catch (SocketException e)
            {
                // Cleared on failure so that the next call from SendCallback or ReceiveCallback
                // tries again instead of assuming a receive is pending.
                m_bIsReceiving = false;
                HyTrace.WriteLineError("HyPrint_New_WiFi" + "::BeginReceive socket exception reason %s", e.SocketErrorCode.ToString());
            }
            catch (Exception e)
            {
                m_bIsReceiving = false;
                HyTrace.WriteLineError("HyPrint_New_WiFi" + "::BeginReceive socket General exception reason %s", e.Message);
            }
        }

        /// <summary>
        /// Completes a connect attempt. If EndConnect throws, the socket error becomes
        /// EvtConnectFailed. Otherwise the local and remote endpoints are split into address and
        /// port strings, receiving starts, and EvtConnected is raised. The finally block always
        /// releases TryConnect's pending flag.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // Connected is read from the socket passed as state before EndConnect is called.
                // Whether this branch records the connection depends on that value.
                bool bConnected = ((Socket)ar.AsyncState).Connected;
                // Complete the connection.
                m_Socket.EndConnect(ar);

                if (bConnected == true && EvtConnected != null)
                {
                    m_bIsConnected = true;

                    HyWifiUtil.ClientPointToAddress(
                        m_Socket.LocalEndPoint.ToString(),
                        out m_strLocalAddress,
                        out m_strLocalPort
                        );

                    HyWifiUtil.ClientPointToAddress(
                        m_Socket.RemoteEndPoint.ToString(),
                        out m_strRemoteAddress,
                        out m_strRemotePort
                        );

                    // The receive starts before EvtConnected is raised, so replies to any packet a
                    // handler sends right away are already being read.
                    m_nConnectRetry = 0;
                    BeginReceive();
                    m_ConenctionResult = SocketError.Success;
                    EvtConnected(this, EventArgs.Empty);
                }
            }
            catch (SocketException e)
            {
                // The event carries the socket error and the address saved by TryConnect, in the
                // two-item order that EArgsConnectFailed expects.
                if ((SocketError)e.SocketErrorCode != SocketError.Success && EvtConnectFailed != null)
                {
                    EArgsConnectFailed rcf = new EArgsConnectFailed(this, new object[]{
                        e.SocketErrorCode, 
                        m_strTempAddressForConnecting
                    });

                    EvtConnectFailed(this, rcf);
                }
                

            }
            catch (Exception e)
            {
                HyTrace.WriteLineError("HyPrint_New_WiFi" + "::ConnectCallback G.E: %s", e.Message);
            }
            finally
            {
                // Runs on success, on failure and on any other exception, so a new TryConnect can
                // always start after this attempt ends.
                lock (m_AlreadyReconnectTrying)
                {
                    m_AlreadyReconnectTrying.m_bAlreadyTrying = false;
                }
            }
        }

        /// <summary>
        /// Handles one receive completion. Zero bytes close the link, and a socket error raises
        /// EvtPacketReceiveFailed and tears down with user notifications. Otherwise a copy of the
        /// data is parsed, and the receive and timeout are re-armed while the printer link is up.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            int bytesRead = 0;
            HyTrace.WriteLineInfo("ReceiveCallback Start");
            try
            {
                // m_Socket is null when Disconnect ran while this receive was pending. bytesRead
                // then stays 0, and the zero-byte path below runs.
                if (m_Socket != null)
                {
                    // Read data from the remote device.
                    bytesRead = m_Socket.EndReceive(ar);

                }
                // In TCP, a read of 0 bytes means the peer closed the connection.
                // Disconnect_WiFi(true) closes the socket and sends the disconnect notifications.
                if (bytesRead == 0)
                {
                    HyTrace.WriteLineWarning("0 byte received.");
                    Disconnect_WiFi(true);
                    
                    return;
                }
            }
            catch (SocketException e)
            {
                // A timeout, or a receive aborted by this side's own close (a disconnect), is no lost link.
                if(e.ErrorCode == 10060 || e.SocketErrorCode == SocketError.Interrupted || e.SocketErrorCode == SocketError.OperationAborted)
                {
                    return;
                }
                // Wrapping whatever sits in the buffer as a packet is best effort only. If the
                // constructor throws, the failure event carries a null packet.
                HyUSBDataPacket rxPacket = null;
                try
                {
                    rxPacket = new HyUSBDataPacket(m_btaRecvBuffer);

                }
                catch (Exception)
                {
                }

                EArgsPacketReceiveFailed ecf = new EArgsPacketReceiveFailed(this, new object[]{ 
                    rxPacket,
                    e.SocketErrorCode }
                );

                if (EvtPacketReceiveFailed != null)
                {
                    EvtPacketReceiveFailed(this, ecf);
                }
                HyTrace.WriteLineError("HyPrint_New_WiFi" + "::ReceiveCallback socket error %s", e.SocketErrorCode);

                // Teardown order: close the socket, tell the user, then send the state updates.
                // Disconnect_WiFi(true) does the same apart from the message box and the
                // information message.
                Disconnect();
                HyTrace.WriteLineError("HyPrint_New_WiFi" + "::ReceiveCallback socket error : disconnected");
                WinUtil.ShowMessageBoxStatic("WiFi disconencted", "Wifi disconnected.\nPlease, Checking network environmnet.");
                HyCommandManager.GetInstance().NotifyCommand(
                    this,
                    HyCommandType.CMD_MESSAGE_INFORMATION,
                    new object[]{
                        "Wifi disconnected.\nPlease, Checking network environmnet.",
                        DisplayLocation.LEFT_TOP,
                        DEFAULT_EXT_BUFF_SIZE
                    }
                );
                // The disconnected status is only published when Wi-Fi is the active connection
                // type, so a drop here does not override the status of another transport.
                if (HyPrintControlManager.GetInstance().PrintConnectType == HyPrintConnectType.PRINT_CONNECT_WIFI)
                {
                    HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_DISCONNECTED);
                }
                
    
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_WIFI_CONNECTION_UPDATE, false, this);

                // An upload in progress is cancelled before the unplug command is sent. If no
                // upload is running, the unplug command is sent only when the printer is paused,
                // heating, auto-tilting or printing.
                if (m_IsDataUploading == true)
                {
                    HyStatusManager.GetInstance().UpdateProgressCancel(HyProgressType.PROGRESS_GCODE_UPLOAD);
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MIRETO_UNPLUGIN);
                }
                else if(MonitorData.PrintStatus == HyPrintStatus.PAUSED ||
                    MonitorData.PrintStatus == HyPrintStatus.HEATING ||
                    MonitorData.PrintStatus == HyPrintStatus.AUTO_TILTING ||
                    MonitorData.PrintStatus == HyPrintStatus.PRINTING)

                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MIRETO_UNPLUGIN);
                }
                return;
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError("HyPrint_New_WiFi" + "::ReceiveCallback general error %s", e.Message);
                return;
            }
            // The data is parsed from a copy. BeginReceive replaces the shared buffer field as
            // soon as the next receive starts.
            byte[] btaReceived = (byte[])m_btaRecvBuffer.Clone();
            OnDataRecevied(btaReceived, bytesRead);
                    // Do more receive
            m_bIsReceiving = false;
            // When the link to the printer is down, no receive is started again here. The loop
            // then stops after this chunk until another path calls BeginReceive.
            if (IsLinkedToPrinter)
            {
                // The timeout applies only while a job is active, not when the printer is IDLE or
                // FINISHED. Each chunk disposes the old one-shot timer and creates a new one,
                // which moves the deadline 10 seconds forward.
                if (PrintStatus != HyPrintStatus.IDLE && PrintStatus != HyPrintStatus.FINISHED)
                {
                    if (m_ReceiveTimeoutTimer != null)
                    {
                        m_ReceiveTimeoutTimer.Dispose();
                        m_ReceiveTimeoutTimer = new Timer(OnReceiveTimeout, m_Socket, m_nReceiveTimeout, Timeout.Infinite);
                    }
                    else
                    {
                        m_ReceiveTimeoutTimer = new Timer(OnReceiveTimeout, m_Socket, m_nReceiveTimeout, Timeout.Infinite);
                    }

                }

                StartTimer();
                BeginReceive();
            }
        }
        System.Threading.Timer mTimer = null;
        private void StartTimer()
        {
        }
        private void PauseTimer()
        {
        }
        public void TimeOutMonitoringData(Object sender)
        {
            if (mTimer != null)
            {
                mTimer.Change(0, 0);
            }
            HyTrace.WriteLineInfo("TimeOutMonitoringData");
            if (IsLinkedToPrinter == false)
            {
                return;
            }
        }
        /// <summary>
        /// Byte-level state machine that keeps its state between calls. UNKNOWN skips bytes until a
        /// start marker arrives. PACKET collects USB_PACKET_LEN bytes, including the marker, and
        /// parses them. EXTRA collects ExtDataLen further bytes. For example, a header with
        /// ExtDataLen 20 followed by only 5 bytes leaves the machine in EXTRA at offset 5, and the
        /// next call finishes the packet when the offset reaches 20.
        /// </summary>
        private void OnDataRecevied(byte[] revBuff, int nReceiveCount)
        {
            for (int i = 0; i < nReceiveCount; i++)
            {
                byte byReceived = revBuff[i];
                switch (m_USBReceiveState)
                {
                    case UsbComReceiveBuffState.USB_COM_RECEIVE_UNKNOWN:
                        // Any bytes before a start marker are thrown away, which is how the parser
                        // gets back in step after stray data.
                        if (byReceived == (byte)USB_CONTROL_CHARACTER.USB_PACKET_START)
                        {
                            m_ReceivePacketBuff[m_ReceivedPacketOffset++] = (byte)byReceived;
                            m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_PACKET;
                        }
                        continue;

                    case UsbComReceiveBuffState.USB_COM_RECEIVE_PACKET:
                        m_ReceivePacketBuff[m_ReceivedPacketOffset++] = (byte)byReceived;
                        if (m_ReceivedPacketOffset == USB_PACKET_LEN)
                        {
                            m_ReceivedPacket = new HyUSBDataPacket(m_ReceivePacketBuff);
                            if (m_ReceivedPacket.IsExtraData)
                            {
                                m_ReceiveExtraBuffLen = (int)m_ReceivedPacket.ExtDataLen;
                                // An extra length of zero or less, a missing extra buffer, or a
                                // length larger than that buffer drops the header. Parsing then
                                // resumes at the next start marker, so the buffer is never written
                                // past its end.
                                if (m_ReceiveExtraBuffLen <= 0 || m_ReceiveExtraBuff == null || m_ReceiveExtraBuffLen > m_ReceiveExtraBuff.Length)
                                {
                                    HyTrace.WriteLineWarning("HyPrint_New_WiFi::OnDataRecevied invalid extra data length %d", m_ReceiveExtraBuffLen);
                                    m_ReceivedPacket = null;
                                    m_ReceiveExtraBuffLen = 0;
                                    m_ReceiveExtraBuffOffset = 0;
                                    m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_UNKNOWN;
                                }
                                else
                                {
                                    m_ReceiveExtraBuffOffset = 0;
                                    m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_EXTRA;
                                }
                            }
                            else
                            {
                                // A packet with no extra data is dispatched as soon as its header
                                // is complete.
                                HandlePacketData(m_ReceivedPacket);
                                m_ReceivedPacket = null;
                                m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_UNKNOWN;
                            }

                            // Reset on every path, so the next header is stored from index 0.
                            m_ReceivedPacketOffset = 0;
                        }
                        continue;

                    case UsbComReceiveBuffState.USB_COM_RECEIVE_EXTRA:
                        m_ReceiveExtraBuff[m_ReceiveExtraBuffOffset++] = byReceived;
                        // The packet is dispatched only when exactly the announced number of extra
                        // bytes has arrived. The offset and length are then reset for the next
                        // packet.
                        if (m_ReceiveExtraBuffOffset == m_ReceiveExtraBuffLen)
                        {
                            m_ReceivedPacket.AddExtraData(m_ReceiveExtraBuff);
                            HandlePacketData(m_ReceivedPacket);
                            m_ReceivedPacket = null;
                            m_ReceiveExtraBuffOffset = 0;
                            m_ReceiveExtraBuffLen = 0;
                            m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_UNKNOWN;
                        }
                        continue;
                }
            }
        }

        #endregion

        #region SocketAsync Delegate

        /// <summary>
        /// Adds up the bytes sent for each packet in the AsyncResult state. When the total reaches
        /// the packet length, it restarts receiving if the printer is linked and raises
        /// EvtPacketSent with a packet rebuilt from the original bytes. For example, a 64-byte
        /// packet sent in one completion gives SentBytes 64 ≥ 64, so the event fires.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            int bytesSent = 0;
            try
            {
                // Complete sending the data to the remote device.
                bytesSent = m_Socket.EndSend(ar);

                AsyncResult orgArs = (AsyncResult)ar.AsyncState;
                orgArs.SentBytes += bytesSent;
                if (orgArs.SentBytes >= orgArs.TotalBytes)
                {
                    if (IsLinkedToPrinter)
                    {
                        // Starts reading for the reply to this packet. The m_bIsReceiving flag
                        // makes this a no-op when a receive is already pending.
                        BeginReceive();
                    }
                    if (EvtPacketSent != null)
                    {
                        HyUSBDataPacket sz = new HyUSBDataPacket(orgArs.SrcData);
                        EArgsPacketSent eArgsPacketSent = new EArgsPacketSent(this, sz);
                        EvtPacketSent(this, eArgsPacketSent);
                    }
                }

            }
            catch (SocketException e)
            {
                // The packet is rebuilt from the bytes stored in the send state, so the failure
                // event shows what was being sent.
                if (EvtPacketSendFailed != null && ar != null)
                {
                    HyUSBDataPacket sz = new HyUSBDataPacket(((AsyncResult)ar.AsyncState).SrcData);
                    EArgsPacketSendFailed eArgsPacketSendFailed = new EArgsPacketSendFailed(this, new object[]{
                        sz, e.SocketErrorCode
                    });
                    EvtPacketSendFailed(this, eArgsPacketSendFailed);
                }
                HyTrace.WriteLineError("HyPrint_New_WiFi" + "::SendCallback socket error %s", e.SocketErrorCode);
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError("HyPrint_New_WiFi" + "::SendCallback general error %s", e.Message);
            }
        }

        #endregion

        #endregion

        #region Connect / Disconnect
        /// <summary>
        /// Calls the base implementation first, then checks the address. An invalid address raises
        /// EvtConnectFailed with NoData on the caller's thread and creates no socket. A valid one
        /// starts the asynchronous connect.
        /// </summary>
        protected override void Connect(string strAddress)
        {
            base.Connect(strAddress);

            if (!HyWifiUtil.IsValidAddress(strAddress))
            {
                m_ConenctionResult = SocketError.NoData;
                if (EvtConnectFailed != null)
                {
                    EArgsConnectFailed rcf = new EArgsConnectFailed(this, new object[]{
                        m_ConenctionResult, 
                        strAddress
                    });

                    EvtConnectFailed(this, rcf);
                }
                return;
            }

            TryConnect(strAddress);
            
        }


        /// <summary>
        /// Closes the link and, when bNotify is true, also sends the connection-state,
        /// upload-cancel and unplug notifications. The zero-byte receive and send failures call it
        /// with true.
        /// </summary>
        public void Disconnect_WiFi(bool bNotify = false)
        {
            Disconnect();
            if (bNotify == true)
            {
                if (HyPrintControlManager.GetInstance().PrintConnectType == HyPrintConnectType.PRINT_CONNECT_WIFI)
                {
                    HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_DISCONNECTED);
                }
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_WIFI_CONNECTION_UPDATE, false, this);

                if (m_IsDataUploading == true)
                {
                    HyStatusManager.GetInstance().UpdateProgressCancel(HyProgressType.PROGRESS_GCODE_UPLOAD);
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MIRETO_UNPLUGIN);
                }
                else if (MonitorData.PrintStatus == HyPrintStatus.PAUSED ||
                   MonitorData.PrintStatus == HyPrintStatus.HEATING ||
                   MonitorData.PrintStatus == HyPrintStatus.AUTO_TILTING ||
                   MonitorData.PrintStatus == HyPrintStatus.PRINTING)
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MIRETO_UNPLUGIN);
                }
            }
        }

        /// <summary>
        /// Under m_CloseSync: disposes the receive timer so it cannot fire after the close, shuts
        /// down and closes the socket, then sets it to null, which makes IsDisposed true and lets
        /// pending callbacks see the null. The first call raises EvtDisconnected, even when no
        /// socket was open.
        /// </summary>
        protected override void Disconnect()
        {
            try
            {
                lock (m_CloseSync)
                {
                    if (m_Socket != null)
                    {
                        if (m_ReceiveTimeoutTimer != null)
                        {
                            m_ReceiveTimeoutTimer.Dispose();
                        }

                        // Shutdown is only called on a connected socket, because Socket.Shutdown
                        // throws on one that is not connected.
                        if (m_Socket.Connected)
                        {
                            m_Socket.Shutdown(SocketShutdown.Both);
                        }
                        m_Socket.Close();
                        m_Socket = null;
                        m_bIsConnected = false;
                        IsLinkedToPrinter = false;
                        HyTrace.WriteLineInfo("Disconnected. %s", m_strRemoteAddress);
                    }
                    if (!m_bDisconnectEventFired && EvtDisconnected != null)
                    {
                        m_bDisconnectEventFired = true;
                        EvtDisconnected(this, EventArgs.Empty);
                    }
                }
            }
            catch (SocketException e)
            {
                HyTrace.WriteLineError(e.Message);
            }
        }
        #endregion

        #region SendPacket

        /// <summary>
        /// Same as the full overload, with the printer flag set to FLAG_NONE.
        /// </summary>
        protected override void SendPacket(
            HyUSBCommand eCmd, 
            uint unParam1, 
            uint unParam2, 
            HyUSBErrorCode eError,
            uint usExtLen = 0,
            byte[] extBuff = null
        )
        {
            SendPacket(eCmd, HyPrinterFlag.FLAG_NONE, unParam1, unParam2, eError, usExtLen, extBuff);
        }
        /// <summary>
        /// Builds the packet, serializes it and starts one asynchronous send. The AsyncResult state
        /// gives SendCallback the original bytes and the total length. Any exception, including the
        /// one thrown when m_Socket is null, leads to Disconnect_WiFi(true).
        /// </summary>
        protected override void SendPacket(
            HyUSBCommand eCmd,
            HyPrinterFlag ePrintFlag, 
            uint unParam1,
            uint unParam2,
            HyUSBErrorCode eError,
            uint usExtLen = 0,
            byte[] extBuff = null
        )
        {
            try
            {
                HyUSBDataPacket pkt = new HyUSBDataPacket(
                    false,
                    eCmd,
                    ePrintFlag,
                    unParam1,
                    unParam2,
                    eError,
                    usExtLen,
                    extBuff);

                byte[] origianl = pkt.ToByteArray();

                // The wait state is set before BeginSend, so it is already in place when the send
                // completes.
                m_USBState = UsbComState.USB_COM_WAIT;
                AsyncResult ars = new AsyncResult(origianl, origianl.Length);
                m_Socket.BeginSend(
                    origianl,
                    0,
                    origianl.Length,
                    SocketFlags.None,
                    AsyncSendCallback,
                    ars);

                HyTrace.WriteLineInfo("HyPrint_New_WiFi::SendPacket::%s | P1 %d | P2 %d | E %s | ExLen %d "

                    , eCmd.ToString()
                    , unParam1
                    , unParam2
                    , eError.ToString()
                    , usExtLen
                    );
            }
            catch (SocketException se)
            {
                HyTrace.WriteLineError("HyPrint_New_WiFi::SendPacket %s socket error", se.SocketErrorCode.ToString());
                Disconnect_WiFi(true);
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError("HyPrint_New_WiFi::SendPacket %s general error", e.Message);
                Disconnect_WiFi(true);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Sends the start notification, opens the firmware file and passes the reader, its length
        /// and the file name to FWUpdateForCode, then sends the completion notification. If
        /// FWUpdateForCode throws, the reader is still disposed, but the completion notification is
        /// not sent.
        /// </summary>
        protected override void FWUpdate(BackgroundWorker bw, string strPath)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_FW_STARTED);

            FileInfo fi = new FileInfo(strPath);
            using (BinaryReader reader = new BinaryReader(fi.OpenRead(), Encoding.Default))
            {
                string strFileName = Path.GetFileName(fi.FullName);             //파일 이름 

                FWUpdateForCode(bw, reader, (int)fi.Length, strFileName);
            }

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_FW_COMPLETED);
        }
        #endregion

        #region Mireto Dectection
        /// <summary>
        /// Asks the printer to identify itself. The handler is registered before the dummy request
        /// goes out, so the reply cannot arrive before it exists. The reply's extra data reaches
        /// HandleDummyExtraData through On_ReceiveDummyExtraData.
        /// </summary>
        public void CheckForMireto()
        {
            if (m_Socket.Connected == false)
            {
                return;
            }
            On_ReceiveDummyExtraData = new Event_ReceiveDummyExtraData(HandleDummyExtraData);
            SendPacket(HyUSBCommand.REQ_DUMMY_MESSAGE, 0, 0, HyUSBErrorCode.M2ERROR_SUCCESS);
        }

        /// <summary>
        /// Parses the reply: bytes 0–3 are the IPv4 address, 4–9 the MAC, then a UInt16 nickname
        /// length at offset 10, the UTF-8 nickname, and another length-prefixed host name. A 6-byte
        /// reply is the MAC only. For example, nLength 20 with a nickname length of 3 reads the
        /// nickname from bytes 12–14, the host-name length at 15–16 and the host name from 17.
        /// </summary>
        private void HandleDummyExtraData(int nLength, byte[] buff)
        {
            switch (nLength)
            {
                case 6: //6 bytes : MACAddress
                    m_bPrinterIsMireto = true;
                    m_strRemoteMacAddress = String.Format("{0:X}-{1:X}-{2:X}-{3:X}-{4:X}-{5:X}",
                            buff[0],
                            buff[1],
                            buff[2],
                            buff[3],
                            buff[4],
                            buff[5]);
                    break;

                case 10: //10 bytes : IP Address + MACAddress
                    m_bPrinterIsMireto = true;
                    m_strRemoteAddress = String.Format("{0}.{1}.{2}.{3}",
                            buff[0],
                            buff[1],
                            buff[2],
                            buff[3]);
                    m_strRemoteMacAddress = String.Format("{0:X}-{1:X}-{2:X}-{3:X}-{4:X}-{5:X}",
                            buff[4],
                            buff[5],
                            buff[6],
                            buff[7],
                            buff[8],
                            buff[9]);
                    break;


                // For lengths other than 6 and 10, the MAC is read from bytes 4–9 when there are
                // at least 9 bytes. The address field is left at the value taken from the
                // connected endpoint.
                default:
                    if (nLength > 8)
                    {
                        m_bPrinterIsMireto = true;
                        m_strRemoteMacAddress = String.Format("{0:X}-{1:X}-{2:X}-{3:X}-{4:X}-{5:X}",
                            buff[4],
                            buff[5],
                            buff[6],
                            buff[7],
                            buff[8],
                            buff[9]);
                    }
                    break;
            }
            if (nLength > 10)
            {
                m_bPrinterIsMireto = true;
                ushort usNickNameLength = 0;
                ushort usHostNameLength = 0;
                // A short or malformed nickname section is skipped, leaving the previous nickname
                // in place instead of stopping the handler.
                try
                {
                    // BitConverter reads in the machine's byte order, which is little-endian on
                    // the usual Windows targets.
                    usNickNameLength = BitConverter.ToUInt16(buff, 10);
                    byte[] byteNickName = new byte[usNickNameLength];
                    System.Buffer.BlockCopy(buff, 12, byteNickName, 0, usNickNameLength);
                    m_strRemoteDeviceNickname = Encoding.UTF8.GetString(byteNickName);
                }
                catch(Exception)
                {
                    
                }
                // The host name is read only when bytes remain after the 12-byte prefix plus the
                // nickname.
                if (nLength > 12 + usNickNameLength)
                {
                    int nStart = 12 + usNickNameLength;

                    usHostNameLength = BitConverter.ToUInt16(buff, nStart);
                    byte[] byteHostName = new byte[usHostNameLength];
                    System.Buffer.BlockCopy(buff, nStart + 2, byteHostName, 0, usHostNameLength);

                    m_strRemoteDeviceHostName = Encoding.UTF8.GetString(byteHostName);
                }
            }
            else
            {
                // Replies of 10 bytes or fewer carry no names, so both names are cleared rather
                // than kept from an earlier reply.
                m_strRemoteDeviceNickname = string.Empty;
                m_strRemoteDeviceHostName = string.Empty;  
            }
            if (EvtMiretoAsyncConnectResult != null)
            {
                // The five values go in the order that EArgsMiretoConnectResult reads them: the
                // flag, the address, the MAC, the nickname and the host name.
                EArgsMiretoConnectResult safd = new EArgsMiretoConnectResult(
                    this,
                    new object[]{
                        m_bPrinterIsMireto,
                        m_strRemoteAddress,
                        m_strRemoteMacAddress,
                        m_strRemoteDeviceNickname,
                        m_strRemoteDeviceHostName
                    }
                    );
                EvtMiretoAsyncConnectResult(this, safd);
            }
        }
        #endregion

        #region Receive Timeout Timer
        /// <summary>
        /// Runs on a timer thread when no data has arrived for 10 seconds during a job. It returns
        /// if a stop was requested or the device type keeps its connection; otherwise it follows
        /// the same teardown and notification path as a receive socket error.
        /// </summary>
        private void OnReceiveTimeout(object obj)
        {
            if (RequestStop)
            {
                return;
            }
                    
            if ((int)StringEnum.GetBaseDeviceID(HyOptionManager.GetInstance().Current.Device.DeviceType) >= FIRST_BASE_DEVICE_ID_KEEPING_CONNECTION)
            {
                // 이후 장치 계열은 수신 시간 초과 시 연결을 끊지 않음
                return;
            }
            Disconnect();
            HyTrace.WriteLineError("HyPrint_New_WiFi" + "::ReceiveTimeout socket error : disconnected");
            WinUtil.ShowMessageBoxStatic("WiFi disconencted", "Wifi disconnected.\nPlease, Checking network environmnet.");

            if (HyPrintControlManager.GetInstance().PrintConnectType == HyPrintConnectType.PRINT_CONNECT_WIFI)
            {
                HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_DISCONNECTED);
            }

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_WIFI_CONNECTION_UPDATE, false, this);

            if (m_IsDataUploading == true)
            {
                HyStatusManager.GetInstance().UpdateProgressCancel(HyProgressType.PROGRESS_GCODE_UPLOAD);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MIRETO_UNPLUGIN);
            }
            else if (MonitorData.PrintStatus == HyPrintStatus.PAUSED ||
               MonitorData.PrintStatus == HyPrintStatus.HEATING ||
               MonitorData.PrintStatus == HyPrintStatus.AUTO_TILTING ||
               MonitorData.PrintStatus == HyPrintStatus.PRINTING)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MIRETO_UNPLUGIN);
            }
        }

        /// <summary>
        /// Disposes the timer but keeps the field set. The next receive during a job disposes it
        /// again and replaces it.
        /// </summary>
        public void StopReceiveTimer()
        {
            if(m_ReceiveTimeoutTimer != null)
            {
                m_ReceiveTimeoutTimer.Dispose();
            }
        }
        
        #endregion
    }
    #region Mireto Connect Result
    #region EventArgs
    /// <summary>
    /// Unpacks the object array from HandleDummyExtraData by position: flag, address, MAC, nickname
    /// and host name. Each slot is cast directly, so a value of the wrong type throws
    /// InvalidCastException.
    /// </summary>
    public class EArgsMiretoConnectResult : EventArgs
    {
        private object m_Sender;
        private bool m_bPrinterIsMireto;
        public object Sender
        {
            get { return m_Sender; }
        }
        public bool PrinterIsMireto
        {
            get { return m_bPrinterIsMireto; }
        }
        private string m_strRemoteAddress = string.Empty;
        public string RemoteAddress
        {
            get { return m_strRemoteAddress; }
        }
        private string m_strRemoteMacAddress = string.Empty;
        public string RemoteMacAddress
        {
            get { return m_strRemoteMacAddress; }
        }
        private string m_strRemoteDeviceNickname = string.Empty;
        public string RemoteDeviceNickname
        {
            get { return m_strRemoteDeviceNickname; }
        }
        private string m_strRemoteDeviceHostName = string.Empty;
        public string RemoteDeviceHostName
        {
            get { return m_strRemoteDeviceHostName; }
        }

        public EArgsMiretoConnectResult(object sender, object[] args)
        {
            if (args != null && args.Length >= 3)
            {
                m_bPrinterIsMireto = (bool)args[0];
                m_strRemoteAddress = (string)args[1];
                m_strRemoteMacAddress = (string)args[2];
                m_strRemoteDeviceNickname = (string)args[3];
                m_strRemoteDeviceHostName = (string)args[4];
            }
        }
    }
    #endregion
    #endregion

    #region Connection
    /// <summary>
    /// Expects exactly two items, a SocketError and an address string. Any other array leaves the
    /// reason at NoData and the address empty. Connect and ConnectCallback both build it in that
    /// order.
    /// </summary>
    public class EArgsConnectFailed : EventArgs
    {
        private object m_Sender;
        private string m_strIpAddress = string.Empty;
        private SocketError m_Reason = SocketError.NoData;
        public object Sender
        {
            get { return m_Sender; }
        }
        public SocketError FailedReason
        {
            get { return m_Reason; }
        }

        public string IpAddress
        {
            get { return m_strIpAddress; }
        }
        public EArgsConnectFailed(object sender, object[] args)
        {
            m_Sender = sender;
            if(args != null && args.Length == 2)
            {
                m_Reason = (SocketError)args[0];
                m_strIpAddress = (string)args[1];
            }
        }
    }
    #endregion

    #region Packet Receipt
    /// <summary>
    /// Casts the single argument to a packet. A null argument gives a null ReceiptData.
    /// </summary>
    public class EArgsPacketReceipt : EventArgs
    {
        private object m_Sender;
        private HyUSBDataPacket m_Packet;

        public object Sender
        {
            get { return m_Sender; }
        }
        public HyUSBDataPacket ReceiptData
        {
            get { return m_Packet; }
        }

        public EArgsPacketReceipt(object sender, object args)
        {
            m_Sender = sender;
            m_Packet = (HyUSBDataPacket)args;
        }
    }
    #endregion

    #region Packet Sent
    /// <summary>
    /// Carries the packet that SendCallback rebuilt from the bytes it finished sending.
    /// </summary>
    public class EArgsPacketSent : EventArgs
    {
        private object m_Sender;
        private HyUSBDataPacket m_Packet;

        public object Sender
        {
            get { return m_Sender; }
        }
        public HyUSBDataPacket SentData
        {
            get { return m_Packet; }
        }

        public EArgsPacketSent(object sender, object args)
        {
            m_Sender = sender;
            m_Packet = (HyUSBDataPacket)args;
        }
    }
    #endregion

    #region Receive Fail
    /// <summary>
    /// Needs at least two items, the packet and then the SocketError. The packet slot can be null
    /// when ReceiveCallback could not wrap its buffer.
    /// </summary>
    public class EArgsPacketReceiveFailed : EventArgs
    {
        private object m_Sender;
        private HyUSBDataPacket m_Packet;
        private SocketError m_FailedReason = SocketError.NoData;
        public object Sender
        {
            get { return m_Sender; }
        }

        public HyUSBDataPacket ReceiveData
        {
            get { return m_Packet; }
        }
        public SocketError FailedReason
        {
            get { return m_FailedReason; }
        }

        public EArgsPacketReceiveFailed(object sender, object[] args)
        {
            m_Sender = sender;

            if (args != null && args.Length > 1)
            {
                m_Packet = (HyUSBDataPacket)args[0];
                m_FailedReason = (SocketError)args[1];
            }
        }
    }

    #endregion

    #region Send Fail
    /// <summary>
    /// Same two-item layout as the receive failure: the packet rebuilt from the send state, then
    /// the SocketError.
    /// </summary>
    public class EArgsPacketSendFailed : EventArgs
    {
        private object m_Sender;
        private HyUSBDataPacket m_Packet;
        private SocketError m_FailedReason = SocketError.NoData;

        public object Sender
        {
            get { return m_Sender; }
        }
        public HyUSBDataPacket SentData
        {
            get { return m_Packet; }
        }

        public SocketError FailedReason
        {
            get { return m_FailedReason; }
        }

        public EArgsPacketSendFailed(object sender, object[] args)
        {
            m_Sender = sender;

            if (args != null && args.Length > 1)
            {
                m_Packet = (HyUSBDataPacket)args[0];
                m_FailedReason = (SocketError)args[1];
            }
        }
    }
    #endregion


    /// <summary>
    /// Serves both as a lock target and as the holder of TryConnect's pending flag, so the flag is
    /// always read and written under that lock.
    /// </summary>
    internal class ThereadSyncObj
    {
        public bool m_bAlreadyTrying = false;
    }
}
