using OpenTK;

namespace Ralrabex.UICore
{
    /// <summary>
    /// The cursor fields: blank 32x32 placeholder images with the hot spot in the middle.
    /// </summary>
    static partial class HyMouseCursors
    {
        private static readonly MouseCursor m_Ball = Blank();
        private static readonly MouseCursor m_Scale = Blank();
        private static readonly MouseCursor m_Rotate = Blank();
        private static readonly MouseCursor m_View = Blank();
        private static readonly MouseCursor m_DummyCursor = Blank();

        private static MouseCursor Blank()
        {
            return new MouseCursor(16, 16, 32, 32, new byte[32 * 32 * 4]);
        }
    }
}
