using static Velvovik.WinFormsUI.Profile.HyMiretoConstant;
using Velvovik.WinFormsUI.Profile;

namespace Fenvomex.Ui.Controls.Scrollbar
{
    /// <summary>
    /// 메이드스키탱 ScrollBar를 사용하기 위해 구현하는 Interface
    /// </summary>
    public interface ICustomScrollbar
    {
        /// <summary>
        /// Raised with the scrollbar itself and the new value.
        /// </summary>
        event ScrollValueChangedDelegate ValueChanged;

        /// <summary>
        /// Standard scroll range settings; Value is expected to stay between Minimum and Maximum.
        /// </summary>
        int LargeChange { get; set; }
        int SmallChange { get; set; }
        int Maximum { get; set; }
        int Minimum { get; set; }
        int Value { get; set; }
        /// <summary>
        /// The number of items that fit in view at one time.
        /// </summary>
        int VisibleItemCount { get; set; }
    }

    /// <summary>
    /// 메이드스키탱 ScrollBar에서 사용하는 이벤트핸들러
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="newValue"></param>
    public delegate void ScrollValueChangedDelegate(ICustomScrollbar sender, int newValue);
}
