/*
 * Tracks the DPI of one WinForms window and turns each DPI change into a ratio of current DPI over
 * previous DPI. SetInitialDPI measures against the 96 DPI design baseline. SetCurrentDPI measures
 * against the last stored current value, which starts at 0 until a setter has run. While IsMoving
 * is set, a change raises bShouldScale so the caller can apply the ratio later instead of calling
 * HyFormEditorManager right away. DpiChanged is raised in either case.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Ralrabex.UICore
{
    public class HyLayoutForm
    {
        /// <summary>
        /// Determines form resize start/end.
        /// </summary>
        public enum HyFormResizeEventType : int
        {
            Resize_Begin,
            Resize_End,
        }

        /// <summary>
        /// Occurs when the Dpi of this form has changed.
        /// </summary>
        public event EventHandler<HyDpiChangedEventArgs> DpiChanged;

        private Form m_FormInstance;
        public Form FormInstance
        {
            get { return m_FormInstance; }
            set { m_FormInstance = value; }
        }

        /// <summary>
        /// Divisor of every ratio computed from this entry; it starts at 0.
        /// </summary>
        private int m_nOldDPI;
        public int OldDPI
        {
            get { return m_nOldDPI; }
        }

        private int m_nCurrentDpi;
        public int CurrentDPI
        {
            get { return m_nCurrentDpi; }
        }


        /// <summary>
        /// Baseline that SetInitialDPI treats as the previous DPI, so at 144 DPI the ratio is 144 /
        /// 96 = 1.5.
        /// </summary>
        private const int m_DesignTimeDPI = 96;

        public void SetInitialDPI(int nDPI)
        {
            m_nOldDPI = m_DesignTimeDPI;
            m_nCurrentDpi = nDPI;

            // Nothing happens, not even the event, when the window is already at 96 DPI.
            if (m_nOldDPI != m_nCurrentDpi)
            {
                if (m_bIsMoving)
                {
                    m_bShouldScale = true;
                }
                else
                {
                    HyFormEditorManager.GetInstance().UpdateLayout((float)m_nCurrentDpi / (float)m_nOldDPI, m_nCurrentDpi);
                }

                if (DpiChanged != null)
                {
                    HyDpiChangedEventArgs Args = new HyDpiChangedEventArgs(this, (float)m_nCurrentDpi / (float)m_nOldDPI, m_nOldDPI, m_nCurrentDpi);
                    DpiChanged(this, Args);
                }
            }
        }


        /// <summary>
        /// The low word of WParam, taken through WinApi.LOWORD, becomes the new DPI, and the former
        /// current value becomes OldDPI; going from 144 to 96 gives a ratio of 96 / 144 ≈ 0.667.
        /// </summary>
        public void SetCurrentDPI(int WParam)
        {
            m_nOldDPI = m_nCurrentDpi;
            m_nCurrentDpi = ThirdParty.Platform.WinApi.LOWORD(WParam);

            if (m_nOldDPI != m_nCurrentDpi)
            {
                if (m_bIsMoving)
                {
                    m_bShouldScale = true;
                }
                else
                {
                    HyFormEditorManager.GetInstance().UpdateLayout((float)m_nCurrentDpi / (float)m_nOldDPI, m_nCurrentDpi);

                }
                if (DpiChanged != null)
                {
                    HyDpiChangedEventArgs Args = new HyDpiChangedEventArgs(this, (float)m_nCurrentDpi / (float)m_nOldDPI, m_nOldDPI, m_nCurrentDpi);
                    DpiChanged(this, Args);
                }
            }
        }


        /// <summary>
        /// Check if the given Form equals to the FormInstance of this object
        /// </summary>
        public bool Equals(Form form)
        {
            // Calls Equals on the argument, so form must not be null; for a Form class that does
            // not override Equals this is a reference comparison.
            return form.Equals(m_FormInstance);
        }


        /// <summary>
        /// Set while the form is being resized or moved.
        /// </summary>
        private bool m_bIsMoving;
        public bool IsMoving
        {
            get { return m_bIsMoving; }
            set { m_bIsMoving = value; }
        }

        /// <summary>
        /// Pending-rescale flag that the DPI setters raise during a move; HyLayoutManager clears it
        /// when it applies the deferred UpdateLayout.
        /// </summary>
        private bool m_bShouldScale;
        public bool bShouldScale
        {
            get { return m_bShouldScale; }
            set { m_bShouldScale = value; }
        }

        /// <summary>
        /// Returns the form as IHyFormEditor, or null if it does not implement it.
        /// </summary>
        public IHyFormEditor GetInterface()
        {
            // GetInterfaces includes interfaces inherited from base classes, so a form qualifies
            // if any class in its hierarchy implements IHyFormEditor.
            if (m_FormInstance.GetType().GetInterfaces().Contains(typeof(IHyFormEditor)))
            {
                return m_FormInstance as IHyFormEditor;
            }
            return null;
        }
    }
}
