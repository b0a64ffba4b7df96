/*
 * Runs a one-connection TCP host on a background thread that reads framed protobuf messages and
 * hands them to listeners, while sendMessage writes frames from the caller's thread. Types are
 * registered first so that incoming type ids map to parsers. StartHost then binds, and Serve
 * accepts one client and loops in Receive until the peer closes, a frame is bad, or Close runs.
 * m_Lock guards the listener, client and stream that these paths share. Each background thread
 * compares its own listener or stream with the current field to tell whether it has been replaced,
 * and then stays silent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Google.Protobuf;
using Google.Protobuf.Reflection;

using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.Slicer.CubiEngine2
{
    /// <summary>
    /// Host side of the Arcus protocol spoken by the slicing engine: protobuf messages over TCP.
    /// Each frame is four big-endian 32-bit words, signature and version, payload size and type
    /// id, then the payload. The type id is the FNV-1a hash of the message's full name; a zero
    /// word is a keep-alive and 0xF0F0F0F0 the peer's request to close. StartHost listens for the
    /// engine and serves one connection.
    /// </summary>
    public class ArcusSocket
    {
        /// <summary>
        /// Only the upper 16 bits are checked on receive, so 0x2BAD0200 passes while 0x12340100
        /// ends the connection.
        /// </summary>
        public const uint SIGNATURE = 0x2BAD0100; // 0x2BAD, version 1.0
        private const uint SIGNATURE_MASK = 0xFFFF0000;
        /// <summary>
        /// Its upper half is 0xF0F0, so Receive must test for it before the signature check or it
        /// would be reported as a header mismatch.
        /// </summary>
        private const uint CLOSE_REQUEST = 0xF0F0F0F0;

        /// <summary>
        /// Messages whose name here differs from the engine's.
        /// </summary>
        private static readonly Dictionary<string, string> m_WireNames = new Dictionary<string, string>()
        {
            { "cura.proto.ProtoBufGCodeLayer", "cura.proto.GCodeLayer" },
        };

        /// <summary>
        /// Guards m_Listener, m_Client and m_Stream; the listener list has its own lock on
        /// m_Listeners.
        /// </summary>
        private readonly object m_Lock = new object();
        private readonly List<HySocketListener> m_Listeners = new List<HySocketListener>();
        /// <summary>
        /// Incoming type id to parser, used by Receive; m_TypeIds is the reverse lookup used by
        /// sendMessage.
        /// </summary>
        private readonly Dictionary<uint, MessageParser> m_Parsers = new Dictionary<uint, MessageParser>();
        private readonly Dictionary<MessageDescriptor, uint> m_TypeIds = new Dictionary<MessageDescriptor, uint>();
        private TcpListener m_Listener;
        private TcpClient m_Client;
        private Stream m_Stream;

        public HySocketState State { get; private set; }

        /// <summary>
        /// The wire type id of a message name.
        /// </summary>
        public static uint GetTypeId(string strFullName)
        {
            string strWireName;
            // The renaming happens before hashing, so ProtoBufGCodeLayer gets the same id the
            // engine uses for cura.proto.GCodeLayer.
            if (m_WireNames.TryGetValue(strFullName, out strWireName))
                strFullName = strWireName;

            // 32-bit FNV-1a offset basis and prime; only the low byte of each char is mixed in,
            // and the uint multiply wraps modulo 2^32. For a name starting with 'c' (0x63), the
            // first xor gives 0x811C9DC5 ^ 0x63 = 0x811C9DA6 before the multiply.
            uint hash = 2166136261;
            foreach (char c in strFullName)
            {
                hash ^= (byte)c;
                hash *= 16777619;
            }
            return hash;
        }

        public void AddListener(HySocketListener listener)
        {
            lock (m_Listeners)
                m_Listeners.Add(listener);
        }

        public void RemoveListener(HySocketListener listener)
        {
            lock (m_Listeners)
                m_Listeners.Remove(listener);
        }

        public void RemoveAllListeners()
        {
            lock (m_Listeners)
                m_Listeners.Clear();
        }

        public void RegisterMessageType(IMessage message, MessageParser parser)
        {
            // Registering a second parser for the same full name replaces the first.
            uint nTypeId = GetTypeId(message.Descriptor.FullName);
            m_Parsers[nTypeId] = parser;
            m_TypeIds[message.Descriptor] = nTypeId;
        }

        /// <summary>
        /// Listens on the address for the engine; a previous host and its connection are closed
        /// first. The connection is served on a background thread.
        /// </summary>
        public void StartHost(string strAddress, int nPort)
        {
            // Stopping the previous listener makes its Serve thread's accept throw; that thread
            // then sees it is no longer m_Listener and exits without reporting.
            Close();
            TcpListener listener = new TcpListener(IPAddress.Parse(strAddress), nPort);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            try
            {
                // A backlog of 1 queues at most one pending connection.
                listener.Start(1);
            }
            catch (SocketException e)
            {
                // m_Listener is still null here, so a later Close raises no state change.
                SetState(HySocketState.Error);
                ReportError(Error.ErrorCode.BindFailedError, e.Message);
                return;
            }
            m_Listener = listener;
            SetState(HySocketState.Listening);

            // The thread keeps this listener instance so Serve can tell whether it is still the
            // current one.
            Thread thread = new Thread(() => Serve(listener));
            thread.IsBackground = true;
            thread.Name = "ArcusSocket";
            thread.Start();
        }

        private void Serve(TcpListener listener)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (Exception e)
            {
                if (m_Listener == listener)
                {
                    SetState(HySocketState.Error);
                    ReportError(Error.ErrorCode.AcceptFailedError, e.Message);
                }
                return;
            }
            // Checking and storing under the lock means either Close sees the client and closes
            // it, or this code sees it was replaced and closes the client itself.
            lock (m_Lock)
            {
                if (m_Listener != listener)
                {
                    client.Close();
                    return;
                }
                m_Client = client;
                m_Stream = client.GetStream();
            }
            SetState(HySocketState.Connected);
            // Receive treats its stream as current only while it matches m_Stream.
            Receive(client.GetStream());
        }

        private void Receive(Stream stream)
        {
            try
            {
                while (true)
                {
                    uint nHeader = ReadUInt32(stream);
                    // A keep-alive word has no size or payload, so the next word is read as a new
                    // header.
                    if (nHeader == 0)
                        continue;
                    // Breaking out leads to Close below, because the stream is still current.
                    if (nHeader == CLOSE_REQUEST)
                        break;
                    // A bad header ends the connection, since the frame boundaries can no longer
                    // be found.
                    if ((nHeader & SIGNATURE_MASK) != (SIGNATURE & SIGNATURE_MASK))
                    {
                        ReportError(Error.ErrorCode.ReceiveFailedError, "Header mismatch " + nHeader.ToString("X8"));
                        break;
                    }
                    // A size word above int.MaxValue turns negative, and allocating the buffer
                    // then throws, which the outer catch reports as ConnectionResetError.
                    int nSize = (int)ReadUInt32(stream);
                    uint nType = ReadUInt32(stream);
                    // The payload is read in full even for an unknown type, so the stream stays
                    // aligned on the next frame.
                    byte[] data = ReadBytes(stream, nSize);

                    MessageParser parser;
                    if (!m_Parsers.TryGetValue(nType, out parser))
                    {
                        ReportError(Error.ErrorCode.UnknownMessageTypeError, "Unknown message type " + nType);
                        continue;
                    }
                    IMessage message;
                    try
                    {
                        message = parser.ParseFrom(data);
                    }
                    catch (InvalidProtocolBufferException e)
                    {
                        ReportError(Error.ErrorCode.ParseFailedError, e.Message);
                        continue;
                    }
                    // Each message goes out in its own one-element list on this thread; an
                    // exception from a listener lands in the outer catch.
                    foreach (HySocketListener listener in GetListeners())
                        listener.messageReceived(this, new List<IMessage>() { message });
                }
            }
            catch (Exception e)
            {
                // The connection was closed or replaced, so the read failure is expected and is
                // not reported.
                if (m_Stream != stream)
                    return;
                // EndOfStreamException comes from ReadBytes when the peer closed, which is a
                // normal end.
                if (!(e is EndOfStreamException))
                    ReportError(Error.ErrorCode.ConnectionResetError, e.Message);
            }
            // An old thread must not close a newer host's connection.
            if (m_Stream == stream)
                Close();
        }

        private static uint ReadUInt32(Stream stream)
        {
            byte[] b = ReadBytes(stream, 4);
            // Big-endian: bytes 2B AD 01 00 give 0x2BAD0100; a leading byte of 0x80 or more makes
            // the int negative, and the cast back to uint keeps the bits.
            return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
        }

        private static byte[] ReadBytes(Stream stream, int nSize)
        {
            byte[] b = new byte[nSize];
            for (int nRead = 0; nRead < nSize;)
            {
                // Read may return fewer bytes than asked, so the loop continues; 0 means the
                // stream ended.
                int n = stream.Read(b, nRead, nSize - nRead);
                if (n <= 0)
                    throw new EndOfStreamException();
                nRead += n;
            }
            return b;
        }

        private static void WriteUInt32(Stream stream, uint n)
        {
            stream.Write(new byte[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }, 0, 4);
        }

        /// <summary>
        /// Sends one message to the engine; unregistered messages and a missing connection are
        /// reported as errors.
        /// </summary>
        public void sendMessage(IMessage message)
        {
            uint nTypeId;
            // A message without a registered descriptor is still sent, using the hash of its full
            // name.
            if (!m_TypeIds.TryGetValue(message.Descriptor, out nTypeId))
                nTypeId = GetTypeId(message.Descriptor.FullName);
            byte[] data = message.ToByteArray();
            // Holding the lock keeps the four writes of a frame together across concurrent senders
            // and against Close clearing m_Stream.
            lock (m_Lock)
            {
                if (m_Stream == null)
                {
                    ReportError(Error.ErrorCode.InvalidStateError, "Not connected");
                    return;
                }
                try
                {
                    WriteUInt32(m_Stream, SIGNATURE);
                    WriteUInt32(m_Stream, (uint)data.Length);
                    WriteUInt32(m_Stream, nTypeId);
                    m_Stream.Write(data, 0, data.Length);
                    m_Stream.Flush();
                }
                catch (Exception e)
                {
                    // A failed send is reported, but the connection is not closed here.
                    ReportError(Error.ErrorCode.SendFailedError, e.Message);
                }
            }
        }

        public void Close()
        {
            bool bOpen;
            lock (m_Lock)
            {
                // This is computed before the fields are cleared, so a second Close raises no
                // state events. Closing the client makes a blocked Read fail, and Stop makes a
                // blocked accept throw.
                bOpen = m_Listener != null || m_Client != null;
                if (m_Client != null)
                    m_Client.Close();
                if (m_Listener != null)
                    m_Listener.Stop();
                m_Client = null;
                m_Stream = null;
                m_Listener = null;
            }
            // The events are raised after m_Lock is released, so listeners are not called while it
            // is held.
            if (bOpen)
            {
                SetState(HySocketState.Closing);
                SetState(HySocketState.Closed);
            }
        }

        private List<HySocketListener> GetListeners()
        {
            // A snapshot, so listeners may add or remove themselves from within a callback.
            lock (m_Listeners)
                return new List<HySocketListener>(m_Listeners);
        }

        private void SetState(HySocketState eState)
        {
            // State is set before notifying, so a listener reading State sees the new value.
            State = eState;
            foreach (HySocketListener listener in GetListeners())
                listener.stateChanged(this, eState);
        }

        private void ReportError(Error.ErrorCode eCode, string strMessage)
        {
            HyTrace.WriteLineError("ArcusSocket::%s %s", eCode.ToString(), strMessage);
            Error error = new Error(eCode, strMessage);
            foreach (HySocketListener listener in GetListeners())
                listener.error(this, error);
        }
    }
}
