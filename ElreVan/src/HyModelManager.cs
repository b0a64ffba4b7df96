/*
 * Tracks the current and previous draw mode in one shared instance, starting both at
 * DRAW_MODE_MODEL, and reports each change through the OnModeChange delegate.
 */
using Ralrabex.Engine3D.Model3D;

namespace ElreVan
{
    public delegate bool HyEventModeChange(object sender, Hy3DDrawMode ePrevMode, Hy3DDrawMode eCurrentMode);

    public class HyModeManager
    {
        private static HyModeManager m_Instance = null;

        private Hy3DDrawMode m_PrevDrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
        private Hy3DDrawMode m_DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
        public Hy3DDrawMode DrawMode
        {
            // Every assignment, even one that repeats the current value, first saves the old mode
            // and then invokes the delegate with both modes; the delegate's bool result is
            // ignored.
            set
            {
                m_PrevDrawMode = m_DrawMode;
                m_DrawMode = value;
                if (OnModeChange != null)
                {
                    OnModeChange(this, m_PrevDrawMode, m_DrawMode);
                }
            }
            get
            {
                return m_DrawMode;
            }
        }
        /// <summary>
        /// This is a public field, so assigning it with = replaces any earlier handler, while +=
        /// combines handlers.
        /// </summary>
        public HyEventModeChange OnModeChange;
        public HyModeManager()
        {
        }

        public static HyModeManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyModeManager();
            }

            return m_Instance;
        }
    }
}
