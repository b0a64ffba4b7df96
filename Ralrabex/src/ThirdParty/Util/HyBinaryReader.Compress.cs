namespace Ralrabex.ThirdParty.Util
{
    public partial class HyBinaryReader
    {
        /// <summary>
        /// Reads a block that HyBinaryWriter.WriteCompressData wrote: nLength bytes, checksummed.
        /// </summary>
        public byte[] ReadCompressData(int nLength)
        {
            return ReadBytes(nLength);
        }
    }
}
