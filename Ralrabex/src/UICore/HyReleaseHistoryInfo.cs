/*
 * Keeps a list of release notes tagged by language and renders them as text. LoadReleaseItems
 * appends one placeholder HyReleaseHistoryItem for each closing tag in a file and splits the text
 * on the distinct closing tags. Each piece that names HyReleaseHistoryItem is parsed by the
 * HyXmlEditor of the placeholder at the matching offset, and CopyAllProperty then receives the
 * parsed item and that placeholder. SaveRelaseItems writes each item's serialized bytes back to
 * back into one file. GetLatestVersionInfo picks the newest item for a language, and
 * GetAllVersionInfo sorts the whole list newest first through HyReleaseHistoryItem.Compare before
 * joining the matching items.
 */
namespace Ralrabex.UICore
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Text.RegularExpressions;



    public class HyReleaseHistoryInfo
    {

        private List<HyReleaseHistoryItem> m_VersionInfoList; 
        public  List<HyReleaseHistoryItem> VersionInfoList
        {
            get { return m_VersionInfoList; }
            set { m_VersionInfoList = value; }
        }

        private string m_strFileName = string.Empty;

        public HyReleaseHistoryInfo()
        {
            m_VersionInfoList = new List<HyReleaseHistoryItem>();
        }

        public string GetLatestVersionInfo(HyLanguageType langType)
        {
            HyReleaseHistoryItem latestItem = null;
            // Keeps only a strictly later UpdateDate, so among equal dates the first in list order
            // wins; if no item has this language the result is an empty string.
            foreach (HyReleaseHistoryItem item in m_VersionInfoList)
            {
                if (item.Language.Equals(langType))
                {
                    if (latestItem == null)
                    {
                        latestItem = item;
                    }
                    else
                    {
                        if (item.UpdateDate > latestItem.UpdateDate)
                        {
                            latestItem = item;
                        }
                    }
                }
            }
            if (latestItem == null)
            {
                return string.Empty;
            }
            return latestItem.ToPlainText();
        }

        public string GetAllVersionInfo(HyLanguageType langType)
        {
            string strAllVersionInfo = string.Empty;
            // Sorts the shared list in place, so the stored order stays newest first after this
            // call; List.Sort is not stable, so items with equal dates may change places.
            m_VersionInfoList.Sort(CompareReleaseItem);
            foreach(HyReleaseHistoryItem item in m_VersionInfoList)
            {
                if (item.Language.Equals(langType))
                {
                    // Each entry is followed by a blank line; with no items in the language the
                    // result is empty.
                    strAllVersionInfo += item.ToPlainText()+"\r\n\r\n";
                }
            }
            return strAllVersionInfo;
        }

        /// <summary>
        /// Comparison handed to List.Sort; delegating to x.Compare(y) places later dates first.
        /// </summary>
        public int  CompareReleaseItem(HyReleaseHistoryItem x, HyReleaseHistoryItem y)
        {
            return x.Compare(y);
        }


        public bool LoadReleaseItems(string strFilePath)
        {
            FileStream fs = null;
            StreamReader sr = null;
            string XmlContent = string.Empty;
            try
            {
                // A missing path or file returns false before anything is appended.
                if (string.IsNullOrEmpty(strFilePath) || !File.Exists(strFilePath))
                {
                    // File does not exist.
                    return false;
                }
                fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read,
                                       FileShare.Read);
                sr = new StreamReader(fs);
                XmlContent = sr.ReadToEnd();
                // The whole file is read into memory and both streams are closed before any
                // parsing starts.
                sr.Close();
                fs.Close();
                // Matches closing tags such as </Version>. Every match, repeated or not, appends
                // one placeholder after the nBaseIndex existing items, while xmlName keeps each
                // distinct tag once for the split.
                Regex reg1 = new Regex("\\<\\/\\w+>");
                MatchCollection mat1 = reg1.Matches(XmlContent);
                List<string> xmlName = new List<string>();
                int nBaseIndex = m_VersionInfoList.Count;
                for (int i = 0; i < mat1.Count; i++)
                {
                    if (!xmlName.Contains(mat1[i].Value.ToString()))
                    {
                        xmlName.Add(mat1[i].Value.ToString());
                    }
                    m_VersionInfoList.Add(new HyReleaseHistoryItem());
                }
                // The split piece at index i lines up with placeholder nBaseIndex + i; for
                // example, three matches add three placeholders, and piece 1, if it names
                // HyReleaseHistoryItem, fills placeholder nBaseIndex + 1.
                string[] strDividerArray = XmlContent.Split(xmlName.ToArray(), StringSplitOptions.None);
                for (int i = 0; i < strDividerArray.Length; i++)
                {
                    string strSingleContent = strDividerArray[i];
                    if (strSingleContent.Contains("HyReleaseHistoryItem"))
                    {
                        // The item's closing tag, removed by the split, is appended back before
                        // LoadClassFromXmlString parses the piece. Placeholders whose piece lacks
                        // the marker keep their default values.
                        ThirdParty.Platform.WinUtil.CopyAllProperty((this.m_VersionInfoList[nBaseIndex + i].Editor.LoadClassFromXmlString(strSingleContent + "</HyReleaseHistoryItem>", ThirdParty.Util.XmlBasePropertyType.HyVersionInfo)) as HyReleaseHistoryItem, this.m_VersionInfoList[nBaseIndex + i]);
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any failure closes whichever stream is open, logs the message and returns false;
                // placeholders already appended stay in the list.
                if (sr != null)
                {
                    sr.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
                HyTrace.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        public bool SaveRelaseItems(string strFileName)
        {
            // A null or empty list returns false without creating or truncating the file.
            if (m_VersionInfoList == null || m_VersionInfoList.Count == 0)
            {
                return false;
            }
            FileStream fs = null;
            try
            {
                // FileMode.Create replaces any existing file, and items are written back to back
                // with no separator.
                fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write,
                                           FileShare.Write);
                byte[] outByte = null;
                foreach (HyReleaseHistoryItem item in m_VersionInfoList)
                {
                    item.Editor.SaveClassToXmlMemoryStream(item, ref outByte);
                    // If the editor leaves the buffer null, that item is skipped.
                    if (outByte != null)
                    {
                        fs.Write(outByte, 0, outByte.Length);
                    }
                    
                }
                fs.Close();
            }
            catch (System.Exception e)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                HyTrace.WriteLine(e.Message);
                return false;
            }
            return true;
        }
    }

    public class HyReleaseHistoryItem
    {
        private ThirdParty.Util.HyXmlEditor m_Editor;


        public HyReleaseHistoryItem()
        {
            m_Editor = new ThirdParty.Util.HyXmlEditor("ReleaseHistoryItem");
        }


        public ThirdParty.Util.HyXmlEditor Editor
        {
            get { return m_Editor; }
        }


        private string m_strProgramName = string.Empty;
        public string ProgramName
        {
            get { return m_strProgramName; }
            set { m_strProgramName = value; }
        }

        private string m_strVersion = string.Empty;
        public string Version
        {
            get { return m_strVersion; }
            set { m_strVersion = value; }
        }

        /// <summary>
        /// Defaults to the moment of construction, so an item that is never filled from XML sorts
        /// and compares by when it was created.
        /// </summary>
        private DateTime m_UpdateDate=DateTime.Now;
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }

        private string m_strContent = string.Empty;
        public string Content
        {
            get { return m_strContent; }
            set { m_strContent = value; }
        }



        private HyLanguageType m_Language=HyLanguageType.HY_LANGUAGE_ENGLISH;
        public HyLanguageType Language
        {
            get { return m_Language; }
            set { m_Language=value; }
        }



        public string ToPlainText()
        {
            // Puts the version and the date as yyyy.MM.dd on one line, then a blank line, then the
            // content.
            return string.Format("  Version: {0}   Update: {1:yyyy.MM.dd}\r\n\r\n{2}", m_strVersion, m_UpdateDate, m_strContent);
        }
        
        /// <summary>
        /// Reversed order: returns 1 when the argument is later. Sorting with it puts later dates
        /// first; if this item is dated earlier than x, the result is 1 and this item moves after
        /// x.
        /// </summary>
        public int Compare(HyReleaseHistoryItem x)
        {
            if (x.UpdateDate > this.UpdateDate)
                return 1;
            else if (x.UpdateDate == this.UpdateDate)
                return 0;
            else
                return -1;
        }
    }
}
