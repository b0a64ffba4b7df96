/*
 * Zoom direction for the image viewer: in (0) or out.
 */
namespace Ralrabex.UIs.UIComponents.HyImageViewer
{
    public enum HyImageView_ZoomMode
    {
        ZoomIn = 0, ZoomOut
    }
}
