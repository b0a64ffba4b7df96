/*
 * Carries the HyPrint_NewProtocol packets over a serial port. Connect opens the port with the baud
 * rate from the engineering settings and hooks OnDataRecevied to DataReceived, while PollReceive
 * runs the same handler on demand where that event is not raised. Received bytes feed a
 * three-state machine: it waits for a start byte of 2, gathers a 32-byte header into a
 * HyUSBDataPacket, optionally gathers the extra data that header declares, and then passes the
 * packet to HandlePacketData. The receive buffers, offsets and state live in fields that persist
 * between calls, so a packet may span several reads. SendPacket serializes a packet, writes it and
 * moves m_USBState to waiting, or to send-fail on any exception.
 */
using System;
using Ralrabex.UIs;
using System.IO.Ports;
using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.Communication
{
    public class HyPrint_USB : HyPrint_NewProtocol
    {
        private SerialPort m_PortControl = new SerialPort();
        private const int DEFAULT_BAUDRATE = 1843200;
        public static int FAST_BAUDRATE = 200000000;

        /// <summary>
        /// Starts at the default rate; Connect replaces it with the settings value before opening
        /// the port.
        /// </summary>
        private int m_Baudrate = DEFAULT_BAUDRATE;
        private string m_PortName = "";

        protected override void Connect( string strAddress )
        {
            base.Connect(strAddress);

            // The settings value always wins; the comparison only skips assigning a value that is
            // already equal.
            if ( m_Baudrate != HyEngineeringSetting.Setting.BaudRate )
            {
                m_Baudrate = HyEngineeringSetting.Setting.BaudRate;
            }

            m_PortName = strAddress;

            m_PortControl.PortName = strAddress;
            m_PortControl.BaudRate = m_Baudrate;
            m_PortControl.DataBits = 8;
            m_PortControl.DtrEnable = false; //혹시 몰라서.
            m_PortControl.Parity = Parity.None;
            m_PortControl.ReadBufferSize = EXT_BUFF_SIZE * 2;
            m_PortControl.ReadTimeout = 50;
            m_PortControl.RtsEnable = true; //Hardware 
            m_PortControl.StopBits = StopBits.One;
            m_PortControl.WriteBufferSize = EXT_BUFF_SIZE * 2;
            m_PortControl.WriteTimeout = 3000;
            m_PortControl.DataReceived += new SerialDataReceivedEventHandler(OnDataRecevied);
            m_PortControl.Open();
        }

        protected override void Disconnect()
        {
            if (m_PortControl.IsOpen == true)
            {
                // Delegate removal matches by target and method, so this new delegate instance
                // still removes the handler added in Connect.
                m_PortControl.DataReceived -= new SerialDataReceivedEventHandler(OnDataRecevied);
                m_PortControl.Close();
            }
        }

        protected override void ClearBuffer()
        {
            // Repeats until BytesToRead reports zero and discards each batch, so bytes that arrive
            // while draining are thrown away as well.
            if (m_PortControl.IsOpen == true)
            {
                int dataLen = 0;
                while (true)
                {
                    dataLen = m_PortControl.BytesToRead;
                    if ( dataLen <= 0 )
                        break;

                    byte[] dummy = new byte[dataLen];
                    m_PortControl.Read(dummy, 0, dummy.Length);
                }
            }
        }

        public override bool IsConnect()
        {
            return m_PortControl.IsOpen;
        }

        /// <summary>
        /// Reads what is waiting where the port raises no DataReceived (Mono).
        /// </summary>
        protected override bool PollReceive()
        {
            lock (m_PortControl)
            {
                // The handler does not read its event args, so passing null is accepted; the
                // return value tells the caller whether the port is still open.
                if (m_PortControl.IsOpen && m_PortControl.BytesToRead > 0)
                    OnDataRecevied(m_PortControl, null);
                return m_PortControl.IsOpen;
            }
        }

        private void OnDataRecevied(object sender, SerialDataReceivedEventArgs e)
        {
            int nRecvLen = 0;
            // Takes only what is available right now; bytes arriving later are handled by the next
            // event or poll.
            nRecvLen = m_PortControl.BytesToRead;
            byte[] buff = new byte[nRecvLen];
            m_PortControl.Read(buff, 0 ,nRecvLen);

            for (int i = 0 ; i< buff.Length ; ++i)
            {
                byte data = buff[i];
                switch(m_USBReceiveState)
                {
                    case UsbComReceiveBuffState.USB_COM_RECEIVE_UNKNOWN:
                        {
                            // In this state any byte other than 2 is dropped; the start byte
                            // itself is stored as the first byte of the header.
                            if ( data == 2 ) //Have to receive packet...
                            {
                                m_ReceivePacketBuff[m_ReceivedPacketOffset++] = data;
                                m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_PACKET;
                            } 

                        }break;
                    case UsbComReceiveBuffState.USB_COM_RECEIVE_PACKET:
                        {
                            m_ReceivePacketBuff[m_ReceivedPacketOffset++] = data;
                            // The header is 32 bytes including the start byte, so it completes
                            // after 31 more bytes.
                            if ( m_ReceivedPacketOffset == 32 )
                            {
                         
                                m_ReceivedPacket = new HyUSBDataPacket(m_ReceivePacketBuff);

                                if ( m_ReceivedPacket.IsExtraData == true )
                                {
                                    int nExtLen = (int) m_ReceivedPacket.ExtDataLen;
                                    // A declared length must be between 1 and the extra buffer's
                                    // capacity; anything else discards the packet and returns to
                                    // hunting for a start byte.
                                    if ( nExtLen > 0 && nExtLen <= m_ReceiveExtraBuff.Length )
                                    {
                                        m_ReceiveExtraBuffLen = nExtLen;
                                        m_ReceiveExtraBuffOffset = 0;
                                        m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_EXTRA;
                                    }
                                    else
                                    {
                                        HyTrace.WriteLineError("HyPrint_USB::OnDataRecevied::invalid extra data length " + nExtLen.ToString());
                                        m_ReceivedPacket = null;
                                        m_ReceiveExtraBuffLen = 0;
                                        m_ReceiveExtraBuffOffset = 0;
                                        m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_UNKNOWN;
                                    }
                                } 
                                else
                                {
                                    HandlePacketData(m_ReceivedPacket);
                                    m_ReceivedPacket = null;
                                    m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_UNKNOWN;
                                }

                                // Reset on every path so the next header is written from index 0.
                                m_ReceivedPacketOffset = 0;
                            }

                        }break;
                    case UsbComReceiveBuffState.USB_COM_RECEIVE_EXTRA:
                        {
                            // Collects exactly the declared count: with ExtDataLen 100, the 100
                            // bytes after the header are gathered before the packet is dispatched
                            // and the state resets.
                            m_ReceiveExtraBuff[m_ReceiveExtraBuffOffset++] = data;
                            if ( m_ReceiveExtraBuffOffset == m_ReceiveExtraBuffLen )
                            {
                                m_ReceivedPacket.AddExtraData(m_ReceiveExtraBuff);
                                HandlePacketData(m_ReceivedPacket);
                                m_ReceivedPacket = null;
                                m_ReceiveExtraBuffOffset = 0;
                                m_ReceiveExtraBuffLen = 0;
                                m_USBReceiveState = UsbComReceiveBuffState.USB_COM_RECEIVE_UNKNOWN;
                            }
                        }break;

                }
            }
        }

        protected override void SendPacket( HyUSBCommand eCmd, uint unParam1, uint unParam2, HyUSBErrorCode eError, uint usExtLen = 0, byte[] extBuff = null )
        {
            try
            {
                HyUSBDataPacket sendPacket = new HyUSBDataPacket(true, eCmd, unParam1, unParam2, eError, usExtLen, extBuff);
                byte[] bytes = sendPacket.ToByteArray();
                int nLen = bytes.Length;

                m_PortControl.Write(bytes, 0, nLen);
                // Reached only after Write returns; a write that throws, for example when the 3000
                // ms WriteTimeout elapses, leaves the state as send-fail instead.
                m_USBState = UsbComState.USB_COM_WAIT;

                HyTrace.WriteLineInfo("HyPrint_USB::SendPacket::%s | P1 %d | P2 %d | E %s | ExLen %d ", eCmd.ToString(), unParam1, unParam2, eError.ToString(), usExtLen);
            }
            catch ( Exception except)
            {
                HyTrace.WriteLineError(except);
                m_USBState = UsbComState.USB_COM_DATA_SEND_FAIL;
            }
        }

    }
}
