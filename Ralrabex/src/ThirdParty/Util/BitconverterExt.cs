/*
 * Converts a decimal to 16 bytes and back. decimal.GetBits gives four Int32 values, and each one
 * becomes four bytes in the machine's byte order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralrabex.ThirdParty.Util
{
    public class BitconverterExt
    {
        public static byte[] GetBytes(decimal dec)
        {
            Int32[] bits = decimal.GetBits(dec);
            List<byte> bytes = new List<byte>();
            foreach (Int32 i in bits)
            {
                bytes.AddRange(BitConverter.GetBytes(i));
            }

            return bytes.ToArray();
        }

        public static decimal ToDecimal(byte[] bytes)
        {
            // Any length other than 16 throws before any bytes are read.
            if (bytes.Count() != 16)
                throw new Exception("A decimal must be created from exactly 16 bytes");

            Int32[] bits = new Int32[4];
            // Takes i = 0, 4, 8, 12, so bytes 0–3 become bits[0] and bytes 12–15 become bits[3],
            // the reverse of GetBytes.
            for (int i = 0; i <= 15; i += 4)
            {
                bits[i / 4] = BitConverter.ToInt32(bytes, i);
            }

            return new Decimal(bits);
        }
    }        
}
