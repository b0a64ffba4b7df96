namespace Velvovik.WinFormsUI.Profile
{
    /// <summary>
    /// How a group box's title bar is filled: with a solid colour or with an image.
    /// </summary>
    public enum HyGbFillType
    {
        Fill_Solid,
        Fill_Image
    }

    /// <summary>
    /// Whether a toolbar splitter's length is a ratio of the bar or an absolute length.
    /// </summary>
    public enum HyToolbarSplitterLengthMode
    {
        SplitterMode_Ratio,
        SplitterMode_Absolute
    }

    /// <summary>
    /// The sub folders under a theme's icon folder that HyMiretoConstant.GetThemeFolder knows.
    /// </summary>
    public enum HyThemeSubFolder
    {
        NONE,
        ETC_ROOT,
        ETC_CLOUD,
        ETC_COMMON,
        ETC_ENVIRONMENT,
        ETC_LAYERCONTROL,
        ETC_PRINTSETTING,
        ETC_QUICK_GUIDE,
        ETC_SLICE_VIEWER_TOOLSTRIP,
        ImageFolder,
        HY_THEME_SUBFOLDER_ICON_16
    }
}
