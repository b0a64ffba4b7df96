using System.Drawing;
using Ralrabex.Engine3D.Model3D._3DUI;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// A text panel drawn on the window surface at one of its corners (right top unless given),
    /// at most width pixels wide (the height follows the text). Update places it again for the current window size.
    /// </summary>
    public class Hy3DPanel : Hy3DText
    {
        const int MARGIN = 10;
        private readonly UiLocation mLocation;

        public Hy3DPanel(object context, string name, int width, int height, string text)
            : this(context, name, width, height, UiLocation.RIGHT_TOP, StringAlignment.Far, text)
        {
        }

        public Hy3DPanel(object context, string name, int width, int height, UiLocation location, StringAlignment alignment, string text)
            : base(context, name)
        {
            mLocation = location;
            mAlignment = alignment;
            UseDrawOnGLSurface = true;
            Use2DScreen = true;
            FontSize = 14;
            LimitSize = width;
            SetText(text);
        }

        public void SetText(string text)
        {
            Text = text;
            Update();
        }

        /// <summary>Moves the panel to its corner of the current window (window position counts up from the bottom).</summary>
        public void Update()
        {
            Hy3DControl control = Context as Hy3DControl;
            if (control == null)
                return;
            int w = control.Width, h = control.Height;
            float x, y;
            switch (mLocation)
            {
                case UiLocation.LEFT_TOP: x = MARGIN; y = h - MARGIN; break;
                case UiLocation.LEFT_BOTTOM: x = MARGIN; y = Height + MARGIN; break;
                case UiLocation.RIGHT_BOTTOM: x = w - Width - MARGIN; y = Height + MARGIN; break;
                case UiLocation.CENTER: x = (w - Width) / 2; y = (h + Height) / 2; break;
                case UiLocation.FREE: return;
                default: x = w - Width - MARGIN; y = h - MARGIN; break;
            }
            Position.Set(x, System.Math.Min(y, h - MARGIN), 0);
        }
    }
}
