using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Ralrabex.ThirdParty.Util
{
    public partial class HyCrcUtil
    {
        /// <summary>
        /// Compares the checksum marked in a job file with crcGenerated, the one computed when the
        /// file was read: 1 when they agree, -1 when the file was changed after it was marked, 0
        /// when there is no file or no mark. Binary files carry the mark in their trailer
        /// (ReadCrcValue), text files as the last ";CRC[n]" line (MarkCrcData).
        /// </summary>
        public int VerifyCRC(string strPath, UInt32 crcGenerated)
        {
            if (string.IsNullOrEmpty(strPath) || !File.Exists(strPath))
                return 0;

            UInt32 uMarkedCRC = 0;
            if (IsBinaryData(strPath))
            {
                if (!ReadCrcValue(strPath, out uMarkedCRC) || uMarkedCRC == 0)
                    return 0;
            }
            else
            {
                MatchCollection marks = Regex.Matches(File.ReadAllText(strPath), @";CRC\[(\d+)\]");
                if (marks.Count == 0 || !UInt32.TryParse(marks[marks.Count - 1].Groups[1].Value, out uMarkedCRC))
                    return 0;
            }

            return uMarkedCRC == crcGenerated ? 1 : -1;
        }
    }
}
