/*
 * Holds a source byte array with its total length and a sent-byte counter that starts at zero, for
 * tracking one asynchronous transfer.
 */
namespace Ralrabex.ThirdParty.Communication
{
    /// <summary>
    /// 비동기 send/recv 시
    /// </summary>
    public class AsyncResult
    {
        public byte[] SrcData { get; set; }

        public int TotalBytes { get; set; }

        public int SentBytes { get; set; }

        public AsyncResult(byte[] bta, int nTotalBytes)
        {
            this.SrcData = bta;
            this.TotalBytes = nTotalBytes;
            this.SentBytes = 0;
        }
    }    
}
