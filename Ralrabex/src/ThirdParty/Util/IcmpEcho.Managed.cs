using System;
using System.Net;
using System.Net.NetworkInformation;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// Where the system's IP helper library (IcmpSendEcho2Ex) is not there, the echo is sent with
    /// .NET's Ping and its answer is handed back in the same PingReply.
    /// </summary>
    public partial class IcmpEchoEx2
    {
        private static PingReply SendManaged(IPAddress destAddress, int timeout, byte[] buffer, PingOptions po)
        {
            using (Ping ping = new Ping())
            {
                System.Net.NetworkInformation.PingReply reply = ping.Send(destAddress, timeout, buffer, po ?? new PingOptions(255, false));
                // The native call returns the number of replies it stored: 1 for an answer, 0 for none.
                uint nReplies = reply.Status == IPStatus.Success ? 1u : 0u;
                return new PingReply(nReplies, (int)reply.Status, reply.Address ?? destAddress, (int)reply.RoundtripTime, reply.Buffer);
            }
        }
    }
}
