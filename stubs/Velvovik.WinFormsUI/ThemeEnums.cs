// Stand-in for the maker's WinForms library: the expand styles that the themes name.
namespace Velvovik.WinFormsUI
{
    public class HyGroupBox
    {
        public enum GroupBoxExpandStyle
        {
            None,
            TextMark,
            ExpandButton
        }
    }

    public enum VersionHistoryExpandMethod
    {
        Expand_By_Title,
        Expand_By_Arrow
    }
}
