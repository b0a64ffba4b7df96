/*
 * Downloaded file kinds, popup kinds and a cloud handler contract with site, download URL and file
 * name plus navigation and new-window hooks.
 */
using System.Windows.Forms;
using static Velvovik.WinFormsUI.Profile.HyMiretoConstant;

namespace Ralrabex.UIs
{
    public enum DownloadedFileType
    {
        NONE = 0, RAR, ZIP, TAR, GZIP, STL, OBJ, HVS, UNKNOWN
    }

    public enum HyPopupType
    {
        SLICING = 0, SAVE_GCODE
    }

    public interface IRalrabexCloudHandler
    {
        string CloudName { get; set; }
        string SiteURL { get; set; }
        string DownloadURL { get; set; }
        string FileName { get; set; }

        string Navigating(string strUrl);
        string NewWindow();
    }
}
