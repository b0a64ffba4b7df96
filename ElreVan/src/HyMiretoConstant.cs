/*
 * Groups fixed theme colours as public static fields. They are writable, so an assignment anywhere
 * changes them for every later reader.
 */
using System.Drawing;

namespace ElreVan
{
    public static class HyMiretoConstant
    {
        /// <summary>
        /// Mireto 테마에 대한 색상 값을 갖는다.
        /// </summary>
        public static class Theme
        {
            public static Color MODEL_SCREENSHOT_COLOR = Color.FromArgb(255, 74, 50, 255);
            public static Color GL_CAPTURED_BACK_COLOR = Color.FromArgb(255, 40, 40, 41);
            public static Color MODEL_BACKFACE_COLOR = Color.FromArgb(255, 170, 0, 120);
            public static Color GL_BACK_COLOR = Color.FromArgb(255, 25, 25, 26);
        }
    }
}
