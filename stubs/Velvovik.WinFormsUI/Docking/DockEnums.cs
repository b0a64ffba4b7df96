// Stand-in for the maker's WinForms library: where a docked window may go and where it is.
using System;

namespace Velvovik.WinFormsUI.Docking
{
    /// <summary>The places a DockContent may be put in; a content's DockAreas combines them.</summary>
    [Flags]
    public enum DockAreas
    {
        Float = 1,
        DockLeft = 2,
        DockRight = 4,
        DockTop = 8,
        DockBottom = 16,
        Document = 32
    }

    /// <summary>Where a DockContent is now: not yet shown, floating, in a side of the panel, in its middle, or hidden.</summary>
    public enum DockState
    {
        Unknown = 0,
        Float,
        Document,
        DockTop,
        DockLeft,
        DockBottom,
        DockRight,
        Hidden
    }
}
