/*
 * Keeps one shared registry of editors keyed by name and passes status, language, theme and layout
 * changes on to each registered editor. A status change also reaches the mode manager, but only
 * after SetContext has been given a 3D control. Enumerating the manager yields only those
 * registered editors that are also docking content. Registering, unregistering, status updates and
 * language updates are synchronized on the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velvovik.WinFormsUI.Docking;
using System.Collections;

namespace Ralrabex.UICore
{
    public class HyFormEditorManager : IEnumerable<Velvovik.WinFormsUI.Docking.DockContent>
    {
        /// <summary>
        /// Keys are editor names. The first editor registered under a name keeps that slot.
        /// </summary>
        protected Dictionary<string, IHyFormEditor> m_DicEditors;
        private Ralrabex.Engine3D.Hy3DControl m_Ctrl3D;

        private static HyFormEditorManager m_Instance;
        /// <summary>
        /// The constructor is private, so GetInstance is the only way to get the manager, and it
        /// creates it on the first call.
        /// </summary>
        private HyFormEditorManager()
        {
            m_DicEditors = new Dictionary<string, IHyFormEditor>();
        }

        public static HyFormEditorManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyFormEditorManager();
            }
            return m_Instance;
        }
        

        public void SetContext(object context)
        {
            // Any object that is not a Hy3DControl, including null, sets this to null, which turns
            // off the mode update in UpdateStatus.
            m_Ctrl3D = context as Ralrabex.Engine3D.Hy3DControl;
        }
        #region 注册编辑器
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void RegisterEditor(string name, IHyFormEditor editor)
        {
            // A duplicate name is ignored without error, so to replace an editor, unregister it
            // first.
            if (!m_DicEditors.ContainsKey(name))
            {
                m_DicEditors.Add(name, editor);  
            }
        }

        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void UnregisterEditor(string name)
        {
            // Removing a name that is not registered does nothing and does not throw.
            m_DicEditors.Remove(name);
        }

        public IHyFormEditor GetEditor(string name)
        {
            // Returns null for an unknown name, so callers must check the result.
            if (m_DicEditors.Keys.Contains(name))
            {
                return m_DicEditors[name];
            }
            return null;
        }
        #region 刷新工具栏

        /// <summary>
        /// 刷新工具栏显示状态，全局首选该方法。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void UpdateStatus(object sender, HyCommandType eCommand, params object[] arrArgs)
        {
            try
            {
                // Iterating a copy lets an editor register or unregister others during its own
                // update without breaking the loop. The ContainsValue check skips editors that an
                // earlier editor removed.
                foreach (IHyFormEditor clr in m_DicEditors.Values.ToArray())
                {
                    if(clr != null && m_DicEditors.ContainsValue(clr))
                    clr.UpdateStatus(sender,eCommand,arrArgs);
                }

                if (m_Ctrl3D!=null)
                {
                    // The mode update runs only after every editor has been updated.
                    HyModeManager.GetInstance().UpdateMode(m_Ctrl3D, eCommand, arrArgs);
                }
            }
            catch (System.Exception ex)
            {
                // An exception stops the remaining editors and the mode update, and only its
                // message is traced.
                HyTrace.WriteLineError(ex.Message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
           // This loops over the live collection, so editors must not register or unregister
           // during this call.
           foreach(IHyFormEditor editor in m_DicEditors.Values)
           {
               editor.UpdateLanguage(eLanguage);
           }
        }

        public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType eTheme)
        {
            try
            {
                // If one editor throws, the rest are skipped and the error is swallowed without
                // any trace.
                foreach (IHyFormEditor editor in m_DicEditors.Values)
                {
                    editor.UpdateTheme(eTheme);
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region 初始化（添加注册编辑器等）

        public void Init()
        {
        }

        public void UpdateLayout(float fScaleFactor,int CurrentDPI)
        {
            // Each editor receives the scale factor and DPI unchanged.
            foreach (IHyFormEditor clt in m_DicEditors.Values)
            {
                clt.UpdateLayout(fScaleFactor, CurrentDPI);
            }
        }

        #endregion

        #region IEnumerable<DockContent> 成员

        public IEnumerator<Velvovik.WinFormsUI.Docking.DockContent> GetEnumerator()
        {
            foreach (IHyFormEditor form in m_DicEditors.Values)
            {
                // Registered editors that are not DockContent are left out of the enumeration.
                if (form is Velvovik.WinFormsUI.Docking.DockContent)
                {
                    yield return form as Velvovik.WinFormsUI.Docking.DockContent;
                }
            }
        }

        #endregion

        #region IEnumerable 成员

        /// <summary>
        /// The non-generic enumerator applies the same DockContent filter.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (IHyFormEditor form in m_DicEditors.Values)
            {
                if (form is Velvovik.WinFormsUI.Docking.DockContent)
                {
                    yield return form as Velvovik.WinFormsUI.Docking.DockContent;
                }
            }
        }

        #endregion
    }
}
