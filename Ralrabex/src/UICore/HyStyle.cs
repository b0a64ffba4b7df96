/*
 * Applies one font to a control and, recursively, to every control nested under it. A null font is
 * replaced by a regular font from the font manager's family at the theme's tool-window body size,
 * built once and shared by the whole tree.
 */
using System.Drawing;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UICore
{
    public class HyStyle
    {

        public static void SetFont(Control oControl, Font oFont)
        {
            if (oFont == null)
            {
                float nFontSize = HyMiretoConstant.Theme.TOOL_WINDOW_BODY_FONT_SIZE;
                oFont = new Font(HyFontManager.GetInstance().GetFontFamily(),
                                 nFontSize, FontStyle.Regular);
            }
            oControl.Font = oFont;

            if (oControl.Controls != null)
            {
                foreach (Control oItem in oControl.Controls)
                {
                    SetFont(oItem, oFont);
                }
            }
        }
    }
}
