/*
 * Declares a ping-send delegate that takes source and destination addresses and returns an
 * IcmpEchoEx2.PingReply, a progress callback taking a BackgroundWorker with total length and
 * current position, and slice drawing modes.
 */
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;

namespace Ralrabex.ThirdParty.Util
{
    public delegate IcmpEchoEx2.PingReply IcmpEchoSendDelegate
        (IPAddress srcAddress, IPAddress destAddress,
        int timeout = 5000, byte[] buffer = null,
        PingOptions po = null);

    public delegate void OnFilePointChangeEvent
        (BackgroundWorker oBackWorker, long TotalLen, long currentPoint);

    public enum SliceRenderingMode
    {
        FILLED_PATH,
        OUTLINE,
        FILLED_PATH_WITH_OUTLINE,
        FILLED_PATH_WITH_DEBUGLINE,
        DEBUG_LINE,
        DEBUG_LINE_WITH_NUMBER
    }
}
