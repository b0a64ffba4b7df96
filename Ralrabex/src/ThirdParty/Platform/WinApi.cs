using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Ralrabex.ThirdParty.Platform
{
    /// <summary>
    /// The few operating-system calls the program makes: the INI option files (section/key/value
    /// text files read and written in place, as the Windows profile functions do), the window DPI,
    /// the process bitness and the low word of a message parameter.
    /// </summary>
    public static class WinApi
    {
        private static readonly object s_IniLock = new object();

        /// <summary>
        /// The value of key in [section], or "" when the file, the section or the key is missing.
        /// </summary>
        public static string GetIni(string strPath, string strSection, string strKey)
        {
            lock (s_IniLock)
            {
                string strFile = ToLocalPath(strPath);
                if (!File.Exists(strFile))
                    return "";

                bool bInSection = false;
                foreach (string strRaw in File.ReadAllLines(strFile, Encoding.UTF8))
                {
                    string strLine = strRaw.Trim();
                    if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                    {
                        bInSection = string.Equals(strLine.Substring(1, strLine.Length - 2).Trim(), strSection, StringComparison.OrdinalIgnoreCase);
                        continue;
                    }
                    if (!bInSection || strLine.StartsWith(";"))
                        continue;

                    int nEq = strLine.IndexOf('=');
                    if (nEq > 0 && string.Equals(strLine.Substring(0, nEq).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                        return strLine.Substring(nEq + 1).Trim();
                }
                return "";
            }
        }

        /// <summary>
        /// Writes key=value into [section], replacing the key's line when it is there, adding the
        /// section at the end when it is not, and creating the file and its folder as needed.
        /// </summary>
        public static void SetIni(string strPath, string strSection, string strKey, string strValue)
        {
            lock (s_IniLock)
            {
                string strFile = ToLocalPath(strPath);
                string strDir = Path.GetDirectoryName(strFile);
                if (!string.IsNullOrEmpty(strDir) && !Directory.Exists(strDir))
                    Directory.CreateDirectory(strDir);

                List<string> arrLines = File.Exists(strFile) ? new List<string>(File.ReadAllLines(strFile, Encoding.UTF8)) : new List<string>();
                string strNewLine = strKey + "=" + (strValue ?? "");

                int nSectionEnd = -1;
                bool bInSection = false;
                for (int i = 0; i < arrLines.Count; i++)
                {
                    string strLine = arrLines[i].Trim();
                    if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                    {
                        if (bInSection)
                            break;
                        bInSection = string.Equals(strLine.Substring(1, strLine.Length - 2).Trim(), strSection, StringComparison.OrdinalIgnoreCase);
                        if (bInSection)
                            nSectionEnd = i + 1;
                        continue;
                    }
                    if (!bInSection)
                        continue;

                    int nEq = strLine.IndexOf('=');
                    if (nEq > 0 && !strLine.StartsWith(";") && string.Equals(strLine.Substring(0, nEq).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                    {
                        arrLines[i] = strNewLine;
                        File.WriteAllLines(strFile, arrLines, Encoding.UTF8);
                        return;
                    }
                    if (strLine.Length > 0)
                        nSectionEnd = i + 1;
                }

                if (nSectionEnd < 0)
                {
                    arrLines.Add("[" + strSection + "]");
                    arrLines.Add(strNewLine);
                }
                else
                {
                    arrLines.Insert(nSectionEnd, strNewLine);
                }
                File.WriteAllLines(strFile, arrLines, Encoding.UTF8);
            }
        }

        /// <summary>
        /// The program builds its paths with '\'; where that is not the separator it is turned
        /// into the one the system uses.
        /// </summary>
        private static string ToLocalPath(string strPath)
        {
            if (Path.DirectorySeparatorChar != '\\')
                return strPath.Replace('\\', Path.DirectorySeparatorChar);
            return strPath;
        }

        /// <summary>
        /// The DPI of the screen the control is drawn on; 96 when it cannot be asked.
        /// </summary>
        public static float GetWindowDPI(Control oControl)
        {
            try
            {
                Control oTarget = oControl ?? WinUtil.GetMainWindowInstance();
                if (oTarget != null && !oTarget.IsDisposed)
                {
                    using (System.Drawing.Graphics g = oTarget.CreateGraphics())
                        return g.DpiX;
                }
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                    return g.DpiX;
            }
            catch (Exception)
            {
                return 96.0f;
            }
        }

        public static bool Is64Bit()
        {
            return IntPtr.Size == 8;
        }

        public static int LOWORD(int nValue)
        {
            return nValue & 0xFFFF;
        }
    }
}
