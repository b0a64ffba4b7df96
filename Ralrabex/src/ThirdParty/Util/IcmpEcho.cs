/*
 * Sends one IPv4 ICMP echo request through the native IcmpSendEcho2Ex call and wraps the outcome
 * in a PingReply with status, responding address, round-trip time and echoed data. Send is the
 * blocking path; SendAsync runs Send on a worker thread through a delegate, and PingAsyncCompleted
 * then raises PingCompleted with an IcmpEchoComplted2Args. Interop holds the P/Invoke
 * declarations, the struct layouts and one ICMP handle shared by every instance, created on first
 * use. When the native library cannot be loaded, Send hands the request to SendManaged instead.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Net.NetworkInformation;
using System.Net.Sockets;


namespace Ralrabex.ThirdParty.Util
{
    #region IcmpEchoEx2
    /// <summary>
    /// 기존의 ICMP Echo IPHlpAPI.dll 의 IcmpSendEcho2Ex 를 가져와 
    /// 비동기로 넘어오는 결과값을 이벤트 처리하는 클래스
    /// </summary>
    public partial class IcmpEchoEx2
    {
        /// <summary>
        /// Raised once per SendAsync call, on the worker thread that ran Send.
        /// </summary>
        public event EventHandler<IcmpEchoComplted2Args> PingCompleted;

        /// <summary>
        /// Milliseconds; only SendAsync reads this, while Send takes its timeout as a parameter.
        /// </summary>
        private int m_nTimeOut = 50;
        public int Timeout { get { return m_nTimeOut; } set { m_nTimeOut = value; } }

        /// <summary>
        /// 비동기로 핑정보를 가져오기 떄문에 이벤트핸들러로 가져온다
        /// 이벤트핸들러 : PingCompleted
        /// </summary>
        public void SendAsync(IPAddress srcAddress, IPAddress destAddress, byte[] buffer = null, PingOptions po = null)
        {
            // BeginInvoke runs Send on a thread-pool thread; the destination is passed as the
            // async state so the completion callback can still name it if Send throws.
            IcmpEchoSendDelegate handler = new IcmpEchoSendDelegate(Send);
            handler.BeginInvoke(srcAddress, destAddress, m_nTimeOut, buffer, po, new AsyncCallback(PingAsyncCompleted), destAddress);
        }

        private void PingAsyncCompleted(IAsyncResult ar)
        {
            // 검사한 결과값을 뿌려준다
            IcmpEchoEx2.PingReply reply = null;
            try
            {
                // EndInvoke rethrows anything Send threw, such as the ArgumentException for a bad
                // destination.
                reply = ((IcmpEchoSendDelegate)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);
            }
            catch (Exception)
            {
                // IPStatus.Unknown is a defined enum value, so the reply's status becomes Unknown,
                // with zero round-trip time and no data.
                reply = new IcmpEchoEx2.PingReply(0, (int)IPStatus.Unknown, ar.AsyncState as IPAddress, TimeSpan.Zero);
            }

            // With no subscribers the reply is dropped.
            if (PingCompleted != null)
            {
                IcmpEchoComplted2Args e = new IcmpEchoComplted2Args(this, reply);
                PingCompleted(this, e);
            }
        }

        public IcmpEchoEx2.PingReply Send(IPAddress srcAddress, IPAddress destAddress, int timeout = 50, byte[] buffer = null, PingOptions po = null)
        {
            if (destAddress == null || destAddress.AddressFamily != AddressFamily.InterNetwork || destAddress.Equals(IPAddress.Any))
                throw new ArgumentException();

            // Address bytes are already in network order, so reinterpreting them keeps that order
            // in memory; a null source gives 0, which leaves the choice of source to the system.
            uint ipSource = srcAddress == null ? 0 : BitConverter.ToUInt32(srcAddress.GetAddressBytes(), 0);
            uint ipDest = BitConverter.ToUInt32(destAddress.GetAddressBytes(), 0);
            byte[] sendbuffer = buffer == null ? new byte[] { } : buffer;
            // Without options the TTL is 255 and no flags are set; 0x02 is the don't-fragment
            // flag.
            Interop.Option ipo = new Interop.Option
            {
                Ttl = po == null ? (byte)255 : (byte)po.Ttl,
                Flags = po == null ? (byte)0 : po.DontFragment ? (byte)0x02 : (byte)0,
            };
            // The native call writes one reply structure followed by the echoed data, so the
            // buffer must hold both, plus 8 bytes for an ICMP error message and an IO_STATUS_BLOCK.
            int size = Interop.ReplyMarshalLength + sendbuffer.Length + 8 + 2 * IntPtr.Size;
            // For example, with 32 data bytes in a 64-bit process the size is ReplyMarshalLength +
            // 32 + 8 + 16.
            IntPtr allocSpace = Marshal.AllocHGlobal(size);

            try
            {
                // This wall-clock timing is only reported when the call fails; success uses the
                // round-trip time from the reply.
                DateTime dt = DateTime.Now;
                uint nativeCode = Interop.IcmpSendEcho2Ex(Interop.IcmpHandle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, ipSource, ipDest, sendbuffer, (short)sendbuffer.Length, ref ipo, allocSpace, size, timeout);
                // The error is read right after the call, before any other interop call can
                // overwrite it; a return of 0 means no reply was received.
                int lastError = nativeCode == 0 ? Marshal.GetLastWin32Error() : 0;
                TimeSpan duration = DateTime.Now - dt;

                // The structure is read on every path but only used when a reply arrived.
                Interop.Reply reply = (Interop.Reply)Marshal.PtrToStructure(allocSpace, typeof(Interop.Reply));
                byte[] buffTemp = null;
                if (sendbuffer.Length > 0)
                {
                    buffTemp = new byte[sendbuffer.Length];
                    // The echoed data sits directly after the reply structure; it is copied using
                    // the sent length, not the reply's DataSize.
                    Marshal.Copy(allocSpace + Interop.ReplyMarshalLength, buffTemp, 0, sendbuffer.Length);
                }

                if (nativeCode == 0)
                    return new IcmpEchoEx2.PingReply(nativeCode, lastError, destAddress, duration);
                return new IcmpEchoEx2.PingReply(nativeCode, reply.Status, new IPAddress(reply.Address), reply.RoundTripTime, buffTemp);
            }
            catch (DllNotFoundException)
            {
                // Only the native calls can throw this, and the finally block still frees the
                // buffer.
                return SendManaged(destAddress, timeout, sendbuffer, po);
            }
            finally
            {
                Marshal.FreeHGlobal(allocSpace);
            }
        }

        /// <summary>
        /// The status stays Unknown unless the constructor receives a code defined in IPStatus.
        /// </summary>
        [Serializable]
        public class PingReply
        {
            private readonly uint _nativeCode;
            private readonly byte[] _buffer;
            private readonly IPAddress _ipAddress;
            private readonly TimeSpan _roundTripTime = TimeSpan.Zero;
            private readonly IPStatus _status = IPStatus.Unknown;
            private Win32Exception _exception;
            /// <summary>
            /// Failure constructor: the round-trip time stays zero and the buffer stays null.
            /// </summary>
            internal PingReply(uint nativeCode, int replystatus, IPAddress ipAddress, TimeSpan duration)
            {
                _nativeCode = nativeCode;
                _ipAddress = ipAddress;

                if (Enum.IsDefined(typeof(IPStatus), replystatus))
                {
                    _status = (IPStatus)replystatus;
                }
            }

            internal PingReply(uint nativeCode, int replystatus, IPAddress ipAddress, int roundTripTime, byte[] buffer)
            {
                _nativeCode = nativeCode;
                _ipAddress = ipAddress;
                _roundTripTime = TimeSpan.FromMilliseconds(roundTripTime);
                _buffer = buffer;

                if (Enum.IsDefined(typeof(IPStatus), replystatus))
                {
                    _status = (IPStatus)replystatus;
                }
            }

            public uint NativeCode => _nativeCode;

            public IPStatus Status => _status;

            public IPAddress IpAddress => _ipAddress;

            public byte[] Buffer => _buffer;

            public TimeSpan RoundTripTime => _roundTripTime;

            /// <summary>
            /// Null on success; otherwise built once from NativeCode and the status name, then
            /// cached.
            /// </summary>
            public Win32Exception Exception
            {
                get
                {
                    if (_status == IPStatus.Success)
                    {
                        return null;
                    }
                    else if (_exception == null)
                    {
                        _exception = new Win32Exception((int)NativeCode, Status.ToString());
                    }

                    return _exception;
                }
            }

            public override string ToString()
            {
                if (_status == IPStatus.Success)
                {
                    // RoundTripTime prints in TimeSpan format, e.g. "00:00:00.0040000", before the
                    // " ms" text.
                    return _status + " from " + IpAddress + " in " + RoundTripTime + " ms with " + (Buffer == null ? 0 : Buffer.Length) + " bytes";
                }

                // For Unknown the message comes from the cached Win32Exception, since the status
                // name alone says nothing.
                return (_status == IPStatus.Unknown ? Exception.Message : _status.ToString()) + " from " + IpAddress;
            }
        }

        static class Interop
        {
            [DllImport("Iphlpapi.dll", EntryPoint = "IcmpCreateFile", SetLastError = true)]
            private static extern IntPtr IcmpCreateFile();

            [DllImport("Iphlpapi.dll", EntryPoint = "IcmpCloseHandle", SetLastError = true)]
            private static extern bool IcmpCloseHandle(IntPtr handle);

            [DllImport("Iphlpapi.dll", EntryPoint = "IcmpSendEcho2Ex", SetLastError = true)]
            public static extern uint IcmpSendEcho2Ex(
                IntPtr icmpHandle,
                IntPtr Event,
                IntPtr apcroutine,
                IntPtr apccontext,
                uint sourceAddress,
                uint destinationAddress,
                byte[] requestData,
                short requestSize,
                ref Option requestOptions,
                IntPtr replyBuffer,
                int replySize,
                int timeout);

            /// <summary>
            /// Opened on first use and kept for the process lifetime, shared by every IcmpEchoEx2
            /// instance.
            /// </summary>
            private static IntPtr? icmpHandle;

            public static IntPtr IcmpHandle { get { if (!icmpHandle.HasValue) icmpHandle = IcmpCreateFile(); return icmpHandle.Value; } }

            private static int? _replyStructLength;

            /// <summary>
            /// Computed once; Send uses it both to size the buffer and to find where the echoed
            /// data starts.
            /// </summary>
            public static int ReplyMarshalLength { get { if (!_replyStructLength.HasValue) _replyStructLength = Marshal.SizeOf(typeof(Reply)); return _replyStructLength.Value; } }

            /// <summary>
            /// Field order and sizes follow the native IP option structure; Tos, OptionsSize and
            /// OptionsData are left at their defaults.
            /// </summary>
            public struct Option
            {
                public byte Ttl;
                public readonly byte Tos;
                public byte Flags;
                public readonly byte OptionsSize;
                public readonly IntPtr OptionsData;
            }

            /// <summary>
            /// Sequential layout of the native echo reply; Address and Status are read straight
            /// into PingReply.
            /// </summary>
            public struct Reply
            {
                public readonly uint Address;
                public readonly int Status;
                public readonly int RoundTripTime;
                public readonly short DataSize;
                public readonly short Reserved;
                public readonly IntPtr DataPtr;
                public readonly Option Options;
            }
        }
    }
    #endregion

    #region IcmpEchoComplted2Args
    /// <summary>
    /// 주소 정보를 넘겨주기 위학 이벤트 핸들러 클래스 
    /// </summary>
    public class IcmpEchoComplted2Args : EventArgs
    {
        /// <summary>
        /// Holds the IcmpEchoEx2 instance that raised the event.
        /// </summary>
        private object m_sender;
        private IcmpEchoEx2.PingReply m_Reply;

        public object Sender { get { return m_sender; } }
        public IcmpEchoEx2.PingReply Reply { get { return m_Reply; } }

        /// <summary>
        /// Leaves both Sender and Reply null.
        /// </summary>
        public IcmpEchoComplted2Args() { }
        public IcmpEchoComplted2Args(object sender, IcmpEchoEx2.PingReply reply)
        {
            m_sender = sender;
            m_Reply = reply;
        }
    }
    #endregion
}
