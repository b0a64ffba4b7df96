/*
 * Keeps a process-wide registry of HyLayoutForm entries and routes window DPI, resize and move
 * notifications to them. Each entry point looks up the sender by Form equality and registers it on
 * first sight. Registration subscribes form_DpiChanged, so every DPI change that reaches an entry
 * also calls UpdateLayout through the form's IHyFormEditor. While an entry is moving, a DPI change
 * also leaves bShouldScale set. HandleFormResized on Resize_End, or HandleFormMoving once the form
 * fits inside one screen, then calls UpdateLayout with the stored ratio and clears the flag.
 * GetScalingFactor reads the ratio and first tries to seed it from the window's DPI when nothing
 * has been stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Ralrabex.UICore
{
    public class HyLayoutManager
    {
        public enum HyFormResizeEventType : int
        {
            Resize_Begin,
            Resize_End,
        }

        private bool m_bCustomScalingEnabled;

        private float m_fInitialScalingFactor;

        /// <summary>
        /// Created on the first GetInstance call; the private constructor keeps every caller on
        /// this one instance.
        /// </summary>
        private static HyLayoutManager m_Instance = null;

        /// <summary>
        /// Searched linearly by GetInstanceLayoutForm; entries are added only by
        /// RegisterNotManagedWindow, and nothing in this class removes them.
        /// </summary>
        private List<HyLayoutForm> m_DicWindowsInstance;


        private HyLayoutManager()
        {
            if (m_DicWindowsInstance == null)
            {
                m_DicWindowsInstance = new List<HyLayoutForm>();
            }
        }

        public static HyLayoutManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyLayoutManager();
            }
            return m_Instance;
        }


        // Update when move out the screen.
        public void UpdateScalingFactor(object sender = null)
        {
            Form senderForm = sender as Form;
            // The DPI is read for the form as passed, before the null fallback below; the fallback
            // only changes which form is matched against the registry.
            float currentDPI = ThirdParty.Platform.WinApi.GetWindowDPI(senderForm);
            if (senderForm == null)
            {
                senderForm = ThirdParty.Platform.WinUtil.GetMainWindowInstance();
            }

            // A zero DPI leaves all state untouched. For 120 DPI the stored factor is 120 / 96 =
            // 1.25, and the matching entry gets SetInitialDPI(120). A window that is not yet
            // registered is not added here.
            if (currentDPI != 0)
            {
                m_fInitialScalingFactor = currentDPI / 96f;
                foreach (var item in m_DicWindowsInstance)
                {
                    if (item.Equals(senderForm))
                        item.SetInitialDPI((int)currentDPI);

                }
            }
        }


        public float GetScalingFactor(Form formInstance)
        {
            HyLayoutForm LayoutForm = null;

            if (formInstance != null)
            {
                LayoutForm = GetInstanceLayoutForm(formInstance);
            }

            //If null, no scale needed to be done.
            if (LayoutForm == null)
            {
                // A null form, or one without an entry, gets a neutral factor of 1.
                return 1;
            }
            //If the Dpi is not initialized.
            if (LayoutForm.CurrentDPI == 0 && LayoutForm.OldDPI == 0)
                UpdateScalingFactor(formInstance);

            // Both counters at zero mean no DPI was ever stored, so the call above tries to seed
            // them; after SetInitialDPI(144) this returns 144 / 96 = 1.5.
            return (float)LayoutForm.CurrentDPI / (float)LayoutForm.OldDPI;
        }


        public void SetCurrentDPI(object sender, int WParam)
        {
            Form senderForm = sender as Form;
            HyLayoutForm layoutForm = null;
            if (sender is Form)
            {
                layoutForm = this.GetInstanceLayoutForm(senderForm);

            }

            //This window which do not inherit from HyFormEditorBase
            if (layoutForm == null)
            {
                // A sender without an entry is registered here, so the first DPI message for a
                // window creates its entry, and OldDPI then becomes that entry's starting current
                // value of 0.
                layoutForm = RegisterNotManagedWindow(senderForm);
            }

            layoutForm.SetCurrentDPI(WParam);
        }



        public void HandleFormResized(object sender, HyFormResizeEventType BeginOrEnd)
        {
            Form senderForm = sender as Form;
            HyLayoutForm layoutForm = null;
            if (sender is Form)
            {
                layoutForm = this.GetInstanceLayoutForm(senderForm);

            }
            //This window which do not inherit from HyFormEditorBase
            if (layoutForm == null)
            {
                layoutForm = RegisterNotManagedWindow(senderForm);
            }

            //Begin Determine it will move to another screen.
            if (BeginOrEnd == HyLayoutManager.HyFormResizeEventType.Resize_Begin)
            {
                // Only marks the move; DPI changes that arrive before Resize_End leave
                // bShouldScale set.
                layoutForm.IsMoving = true;
            }
            else //End Resize, may trigger form moved to another screen.
            {
                layoutForm.IsMoving = false;

                // Applies the ratio from the last DPI change, for example 96 to 144 gives 1.5, and
                // clears the flag first so the ratio is applied once.
                if (layoutForm.bShouldScale)
                {
                    layoutForm.bShouldScale = false;
                    float fScale = (float)layoutForm.CurrentDPI / (float)layoutForm.OldDPI;
                    layoutForm.GetInterface().UpdateLayout(fScale, layoutForm.CurrentDPI);
                }
            }

        }


        private HyLayoutForm RegisterNotManagedWindow(Form formToRegister)
        {

            HyLayoutForm newLayoutForm = new HyLayoutForm();

            newLayoutForm.FormInstance = formToRegister;
            // This subscription links each entry's DpiChanged event to a layout update of its
            // form.
            newLayoutForm.DpiChanged += new EventHandler<HyDpiChangedEventArgs>(form_DpiChanged);
            m_DicWindowsInstance.Add(newLayoutForm);
            return newLayoutForm;
        }


        private void form_DpiChanged(object sender, HyDpiChangedEventArgs e)
        {
            // e.Sender is the HyLayoutForm that raised the event, because both DPI setters pass
            // this as the args' sender.
            HyTrace.WriteLineInfo(string.Format("{0} Window DPI Changed: {1} -> {2} ScaleFactor : {3}", (e.Sender as HyLayoutForm).FormInstance.GetType().Name, e.OldDPI, e.CurrentDPI, e.ScaleFactor));
            (e.Sender as HyLayoutForm).GetInterface().UpdateLayout(e.ScaleFactor, e.CurrentDPI);
        }


        public void HandleFormMoving(object sender)
        {
            Form senderForm = sender as Form;
            HyLayoutForm layoutForm = null;
            if (sender is Form)
            {
                layoutForm = this.GetInstanceLayoutForm(senderForm);

            }
            //This window which do not inherit from HyFormEditorBase
            if (layoutForm == null)
            {
                layoutForm = RegisterNotManagedWindow(senderForm);
            }

            // The OldDPI check keeps the divisor nonzero. CanPerformScaling holds the pending
            // ratio back during a move until the form lies fully within a single screen.
            if (layoutForm.bShouldScale && layoutForm.OldDPI != 0 && CanPerformScaling(sender))
            {
                layoutForm.bShouldScale = false;
                float fScale = (float)layoutForm.CurrentDPI / (float)layoutForm.OldDPI;
                layoutForm.GetInterface().UpdateLayout(fScale, layoutForm.CurrentDPI);
            }
        }

        /// <summary>
        /// Determines if given control is in the same screen of parent form.
        /// </summary>
        private bool CanPerformScaling(object sender)
        {
            Control senderControl = sender as Control;
            //If in the same screen.
            Screen screenInstance = Screen.FromControl(senderControl);
            // Screen.FromControl picks the screen holding the largest part of the control; the
            // check passes only when that screen's bounds fully contain the control's bounds.
            if (screenInstance.Bounds.Contains(senderControl.Bounds))
            {
                return true;
            }
            return false;
        }

        private HyLayoutForm GetInstanceLayoutForm(Form senderForm)
        {
            HyLayoutForm instanceHyLayoutForm = null;

            foreach (var item in m_DicWindowsInstance)
            {
                // There is no break, so if entries are duplicated the last match wins; the result
                // is null when nothing matches.
                if (item.Equals(senderForm))
                    instanceHyLayoutForm = item;
            }

            return instanceHyLayoutForm;
        }

    }
}
