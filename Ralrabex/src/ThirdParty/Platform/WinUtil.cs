using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

using Ralrabex.UICore;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.ThirdParty.Platform
{
    /// <summary>
    /// Desktop helpers shared by the whole program: message boxes over the main window, fonts of
    /// child controls, version information, images to bytes and back, run-time data serialisation,
    /// timing traces and a few text helpers.
    /// </summary>
    public static class WinUtil
    {
        /// <summary>
        /// The product lines the build's branch name can stand for.
        /// </summary>
        public enum HySubBranchType
        {
            Empty,
            Ralrabex,
            RalrabexLP,
        }

        public static Form GetMainWindowInstance()
        {
            Form oFirst = null;
            foreach (Form oForm in Application.OpenForms)
            {
                if (oForm.GetType().Name == "RalraBexMainWindow")
                    return oForm;
                if (oFirst == null)
                    oFirst = oForm;
            }
            return oFirst;
        }

        #region Message boxes
        /// <summary>
        /// Runs fn on the main window's thread when there is one and the caller is on another.
        /// </summary>
        private static DialogResult OnMainWindow(Func<IWin32Window, DialogResult> fn)
        {
            Form oMain = GetMainWindowInstance();
            if (oMain != null && !oMain.IsDisposed && oMain.IsHandleCreated && oMain.InvokeRequired)
                return (DialogResult)oMain.Invoke(fn, oMain);
            return fn(oMain != null && !oMain.IsDisposed ? oMain : null);
        }

        public static void ShowMessageBoxParent(string strText, bool bTopMost = false)
        {
            ShowMessageBoxParent(strText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.None, false, bTopMost);
        }

        public static void ShowMessageBoxParent(string strText, string strCaption, MessageBoxButtons buttons, MessageBoxIcon icon, bool bDefaultButton2, bool bTopMost)
        {
            ShowMessageBoxParentReturnResult(strText, strCaption, buttons, icon, bTopMost);
        }

        public static DialogResult ShowMessageBoxParentReturnResult(string strText, string strCaption, MessageBoxButtons buttons, bool bTopMost)
        {
            return ShowMessageBoxParentReturnResult(strText, strCaption, buttons, MessageBoxIcon.None, bTopMost);
        }

        public static DialogResult ShowMessageBoxParentReturnResult(string strText, string strCaption, MessageBoxButtons buttons, MessageBoxIcon icon, bool bTopMost = false)
        {
            return OnMainWindow(owner => owner != null
                ? MessageBox.Show(owner, strText, strCaption, buttons, icon)
                : MessageBox.Show(strText, strCaption, buttons, icon));
        }

        /// <summary>
        /// A message with no owner window, for callers that run away from the forms.
        /// </summary>
        public static void ShowMessageBoxStatic(string strCaption, string strText)
        {
            MessageBox.Show(strText, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowMessageBoxOwner(IWin32Window owner, string strText)
        {
            MessageBox.Show(owner, strText, Application.ProductName);
        }

        public static DialogResult ShowMessageBoxOwnerReturnResult(IWin32Window owner, string strText, string strCaption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            return MessageBox.Show(owner, strText, strCaption, buttons, icon);
        }
        #endregion

        /// <summary>
        /// Sets font on every control of type under parent, at any depth.
        /// </summary>
        public static void ChangeChildControlFont(Control oParent, Type type, Font font)
        {
            if (oParent == null)
                return;
            foreach (Control oChild in oParent.Controls)
            {
                if (type.IsInstanceOfType(oChild))
                    oChild.Font = font;
                ChangeChildControlFont(oChild, type, font);
            }
        }

        #region Version
        /// <summary>
        /// Version fields of the file at strPath, or of the program itself when strPath is empty:
        /// FileVersion, ProductVersion, ProductName, CompanyName, and BranchName, the product line
        /// the build belongs to (its product name).
        /// </summary>
        public static Dictionary<string, string> GetVersionInfo(string strPath)
        {
            Assembly oAssembly = typeof(WinUtil).Assembly;
            if (string.IsNullOrEmpty(strPath))
                strPath = oAssembly.Location;

            var dic = new Dictionary<string, string>();
            string strProduct = oAssembly.GetName().Name;
            string strVersion = oAssembly.GetName().Version.ToString();
            dic["FileVersion"] = strVersion;
            dic["ProductVersion"] = strVersion;
            dic["CompanyName"] = "";
            try
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(strPath);
                if (!string.IsNullOrEmpty(fvi.ProductName))
                    strProduct = fvi.ProductName;
                if (!string.IsNullOrEmpty(fvi.FileVersion))
                    dic["FileVersion"] = fvi.FileVersion;
                if (!string.IsNullOrEmpty(fvi.ProductVersion))
                    dic["ProductVersion"] = fvi.ProductVersion;
                dic["CompanyName"] = fvi.CompanyName ?? "";
            }
            catch (Exception)
            {
            }
            dic["ProductName"] = strProduct;
            dic["BranchName"] = strProduct;
            return dic;
        }

        /// <summary>
        /// The program's version, "1.2.3.4"; with bWithBranch the branch name goes before it.
        /// </summary>
        public static string GetVersionString(bool bWithBranch)
        {
            var info = GetVersionInfo("");
            return bWithBranch ? info["BranchName"] + " " + info["FileVersion"] : info["FileVersion"];
        }

        /// <summary>
        /// True until a device has been chosen once: the choice is what the option file keeps.
        /// </summary>
        public static bool IsFirstTimeRun()
        {
            return WinApi.GetIni(HyGeneralOption.m_strIniPath, "PrintSetting", "SelectedDevice") == "";
        }
        #endregion

        #region Images
        public static byte[] ImageToByte(Image oImage, ImageFormat format)
        {
            if (oImage == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                oImage.Save(ms, format);
                return ms.ToArray();
            }
        }

        public static Image ByteToImage(byte[] arrData)
        {
            if (arrData == null || arrData.Length == 0)
                return null;
            using (MemoryStream ms = new MemoryStream(arrData))
            {
                // A copy, so the image does not depend on the stream that is closed here.
                return new Bitmap(Image.FromStream(ms));
            }
        }
        #endregion

        #region Serialisation
        /// <summary>
        /// Writes a [Serializable] object graph to strPath with the binary formatter.
        /// </summary>
        public static void SaveSerializableRuntimeData<T>(T data, string strPath)
        {
            using (FileStream fs = new FileStream(strPath, FileMode.Create, FileAccess.Write))
            {
                new BinaryFormatter().Serialize(fs, data);
            }
        }

        /// <summary>
        /// Reads what SaveSerializableRuntimeData wrote back into data.
        /// </summary>
        public static void LoadSerializedFile<T>(string strPath, ref T data)
        {
            using (FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read))
            {
                data = (T)new BinaryFormatter().Deserialize(fs);
            }
        }

        /// <summary>
        /// Copies every readable and writable public property of source onto target.
        /// </summary>
        public static void CopyAllProperty<T>(T source, T target)
        {
            if (source == null || target == null)
                return;
            foreach (PropertyInfo pi in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (pi.CanRead && pi.CanWrite && pi.GetIndexParameters().Length == 0)
                    pi.SetValue(target, pi.GetValue(source, null), null);
            }
        }
        #endregion

        #region Timing
        private class TimeCheck
        {
            public string Name;
            public Stopwatch Watch;
        }

        public static object StartTimeCheck(string strName)
        {
            return new TimeCheck { Name = strName, Watch = Stopwatch.StartNew() };
        }

        public static void EndTimeCheck(object oCheck)
        {
            TimeCheck check = oCheck as TimeCheck;
            if (check == null)
                return;
            check.Watch.Stop();
            HyTrace.WriteLineInfo("{0} : {1} ms", check.Name, check.Watch.ElapsedMilliseconds);
        }
        #endregion

        #region Text
        /// <summary>
        /// "hh:mm" (or "d.hh:mm" past a day), with ":ss" added unless bWithoutSeconds; TimeSpan.Parse
        /// reads either form back.
        /// </summary>
        public static string ConvertTimeSpanToTimeString(TimeSpan ts, bool bWithoutSeconds)
        {
            string str = ts.Days > 0
                ? string.Format(CultureInfo.InvariantCulture, "{0}.{1:00}:{2:00}", ts.Days, ts.Hours, ts.Minutes)
                : string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", ts.Hours, ts.Minutes);
            if (!bWithoutSeconds)
                str += string.Format(CultureInfo.InvariantCulture, ":{0:00}", ts.Seconds);
            return str;
        }

        public static bool DetermineNonAsciiCharacter(string str)
        {
            foreach (char ch in str ?? "")
            {
                if (ch > 127)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Drops every non-ASCII character of str; with bKeepExtension only the part before the
        /// extension is changed and the extension is kept as it is.
        /// </summary>
        public static string ForceConvertingToAsciiString(string str, bool bKeepExtension)
        {
            if (string.IsNullOrEmpty(str))
                return str;
            string strExt = bKeepExtension ? Path.GetExtension(str) : "";
            string strBody = str.Substring(0, str.Length - strExt.Length);
            StringBuilder sb = new StringBuilder();
            foreach (char ch in strBody)
            {
                if (ch <= 127)
                    sb.Append(ch);
            }
            return sb.ToString() + strExt;
        }

        public static bool MeasureStringSizeAcceptable(Graphics g, string str, Font font, int nWidth)
        {
            return g.MeasureString(str, font).Width <= nWidth;
        }

        /// <summary>
        /// The longest start of str that, with "...", fits in nWidth.
        /// </summary>
        public static string GetProperTrimmedCharacter(Graphics g, string str, Font font, int nWidth)
        {
            for (int n = str.Length; n > 0; n--)
            {
                string strTrim = str.Substring(0, n) + "...";
                if (g.MeasureString(strTrim, font).Width <= nWidth)
                    return strTrim;
            }
            return "...";
        }
        #endregion

        /// <summary>
        /// True when any part of the form's title bar lies on a screen.
        /// </summary>
        public static bool IsOnScreen(Form oForm)
        {
            Rectangle rcTitle = new Rectangle(oForm.Left, oForm.Top, oForm.Width, SystemInformation.CaptionHeight);
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(rcTitle))
                    return true;
            }
            return false;
        }
    }
}
