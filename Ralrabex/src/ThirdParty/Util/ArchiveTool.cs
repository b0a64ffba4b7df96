using System.IO;
using System.IO.Compression;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// Compresses the blocks of the tagged binary format (print options, polygons, G-code) with
    /// deflate, and inflates them again.
    /// </summary>
    public static class ArchiveTool
    {
        public static byte[] Compress(byte[] arrData)
        {
            using (MemoryStream ms = Compress(new MemoryStream(arrData)))
                return ms.ToArray();
        }

        /// <summary>
        /// Compresses the whole content of oInput, wherever its position stands.
        /// </summary>
        public static MemoryStream Compress(Stream oInput)
        {
            MemoryStream oOutput = new MemoryStream();
            using (DeflateStream ds = new DeflateStream(oOutput, CompressionMode.Compress, true))
            {
                if (oInput is MemoryStream ms)
                {
                    byte[] arrData = ms.ToArray();
                    ds.Write(arrData, 0, arrData.Length);
                }
                else
                {
                    if (oInput.CanSeek)
                        oInput.Seek(0, SeekOrigin.Begin);
                    oInput.CopyTo(ds);
                }
            }
            oOutput.Seek(0, SeekOrigin.Begin);
            return oOutput;
        }

        public static byte[] Decompress(byte[] arrData)
        {
            using (MemoryStream oOutput = new MemoryStream())
            {
                using (DeflateStream ds = new DeflateStream(new MemoryStream(arrData), CompressionMode.Decompress))
                    ds.CopyTo(oOutput);
                return oOutput.ToArray();
            }
        }
    }
}
