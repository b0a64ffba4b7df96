/*
 * Keeps a single process-wide toolbar manager that forwards each toolbar request to the
 * IToolBarInterface implementation last passed to SetToolBarImplement. Each forwarding method
 * checks for a missing implementation first. Before one is set, the update calls do nothing and
 * the lookups return null, false or HyToolStripSize.MEDIUM instead of throwing. UpdateTheme is the
 * one method that chains calls: it passes the theme on, then runs UpdateContent and then
 * RefreshContent. Callers reach the manager only through GetInstance, because the constructor is
 * private.
 */
using System;
using System.ComponentModel;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UICore
{
    /**
 * @ingroup grp_UICore
 * @brief Tool Bar manager 
 * 
 * @par Usage
   * @code
   * HyToolBarManager.GetInstance().Foo();
   * @endcode
*/
    public class HyToolBarManager
    {
        /// <summary>
        /// Stays null until SetToolBarImplement runs, and every method below tests it before use.
        /// </summary>
        private IToolBarInterface m_TooBarImplement;    /**< Tool Bar Manager interface */

        private const int LONG_CLICK_INTERVAL = 1000;   //< We say 1 second longclick standard

        private static HyToolBarManager m_Instance;
        private HyToolBarManager() { }
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        internal static HyToolBarManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyToolBarManager();
            }
            return m_Instance;
        }

        /// <summary>
        /// Replaces any earlier implementation. Passing null turns all the forwarding methods back
        /// into no-ops.
        /// </summary>
        internal void SetToolBarImplement(IToolBarInterface oInterface)
        {
            m_TooBarImplement = oInterface;
        }

        internal IToolBarInterface GetToolBarImplement()
        {
            return m_TooBarImplement;
        }

        internal void UpdateContent()
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.UpdateContent();
            }
        }

        internal void RefreshContent()
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.RefreshContent();
            }
        }

        /// <summary>
        /// Returns null both when no implementation is set and when the implementation finds no
        /// button, so callers must check the result.
        /// </summary>
        public HyObject FindButton(HyButtonAction eButtonAction)
        {
            if (m_TooBarImplement == null)
            {
                return null;
            }
            return m_TooBarImplement.FindButton(eButtonAction);
        }

        public HyNodeGroup FindGroup(HyToolStripGroup eGroup)
        {
            if (m_TooBarImplement == null)
            {
                return null;
            }
            // The as cast yields null rather than throwing if the implementation returns an object
            // that is not a HyNodeGroup.
            return m_TooBarImplement.FindGroup(eGroup) as HyNodeGroup;

        }

        public void UpdateIcon(HyButtonAction eButtonAction)
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.UpdateIcon(eButtonAction);
            }
        }

        public void UpdateCameraIcon()
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.UpdateCameraIcon();
            }
        }

        public void UpdateHistoryIcon(int nUndoCount, int nRedoCount)
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.UpdateHistoryIcon(nUndoCount, nRedoCount);
            }
        }

        internal bool OnTouchEventSync(HyTouchState eState, int nPosX, int nPosY)
        {
            if (m_TooBarImplement == null)
            {
                return false;
            }

            // A missing implementation also gives false, so the caller cannot tell it apart from
            // the implementation itself returning false.
            return m_TooBarImplement.DoTouchEventSync(eState, nPosX, nPosY);
        }

        public System.ComponentModel.Component FindTextMenuItem(String strControlEnumType)
        {
            if (m_TooBarImplement == null)
            {
                return null;
            }

            return m_TooBarImplement.FindTextMenuItem(strControlEnumType);
        }

        public void UpdateTextMenuCheckStatus(string strControlEnumType)
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.UpdateTextMenuCheckStatus(strControlEnumType);
            }
        }

        // Update visibility by draw mode (clipping)
        public void UpdateIconByDrawMode(Hy3DDrawMode DrawMode)
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.UpdateIconByDrawMode(DrawMode);
            }
        }

        public void OnPrepertyChanged(object sender, string name, System.Type oType, object oValue, bool bDirty)
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.DoPrepertyChanged(sender, name, oType, oValue, bDirty);
            }
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.UpdateLanguage(eLanguage);
            }
        }

        public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType eTheme)
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.UpdateTheme(eTheme);
            }

            // Runs after the theme call, so the content update happens once the implementation has
            // already received the new theme. With no implementation, both calls do nothing.
            this.UpdateContent();
            this.RefreshContent();
        }

        public void UpdateTextMenu(HyMenuMode _menumode)
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.UpdateTextMenu(_menumode);
            }
        }

        public void UpdateRecentFiles(String _addedFile)
        {
            if (m_TooBarImplement != null)
            {
                m_TooBarImplement.UpdateRecentFiles(_addedFile);
            }
        }

        public HyToolStripSize ToolStripSize
        {
            get
            {
                // Only the 2D implementation exposes a strip size. Any other implementation, or
                // none at all, falls back to MEDIUM.
                if (m_TooBarImplement != null && m_TooBarImplement is HyToolBarImplement_2D)
                {
                    return (m_TooBarImplement as HyToolBarImplement_2D).ToolStripSize;
                }

                return HyToolStripSize.MEDIUM;
            }
        }
    }
}
