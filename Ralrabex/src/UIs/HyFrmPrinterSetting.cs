/*
 * Hosts the printer option editors as MDI child forms inside ContentsPanel and picks the child for
 * the current device type. It picks one when the form loads and again whenever it becomes visible
 * with a different child active. Each child type is created once, cached, embedded without a
 * border, and shown while the other cached children are hidden. Changes reported by the FDM child
 * are passed on as CMD_POPUP_PRINTOPTIONS_CHANGED and CMD_GCODE_SETDIRTY. Closing is cancelled and
 * reported as CMD_POPUP_PRINTOPTIONS false. When the DPI-aware interface is enabled, a background
 * thread drains scale factors queued by UpdateLayout and resizes the form on the UI thread.
 */
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Ralrabex.UIs
{
    public partial class HyFrmPrinterSetting : Form, IHyFormEditor
    {
        /// <summary>
        /// Values stored in m_ActivatedSettingForm to record which child settings form was last
        /// selected.
        /// </summary>
        public enum PrinterSettingChildForm
        {
            HyFrmPrintSettingDlp,
            HyFrmPrintSettingFdm,
            HyFrmPrintSettingSla,
        }

        const string HY_FORM_EDITOR_NAME = "HyFrmPrintSetting";
        /// <summary>
        /// Windows message sent to a window when the DPI of its monitor changes.
        /// </summary>
        private const int WM_DPICHANGED = 0x02E0;
        /// <summary>
        /// Loop condition of the scaling listener thread. Load sets it before starting the thread,
        /// and FormClosing clears it, which ends the loop after its current pass.
        /// </summary>
        private bool m_bListeningUiScaling = false; 
        private bool m_bDPIChanged = false;

        /// <summary>
        /// Written by SetChildForm. Read by IsProperFormLoaded, FormClosing, ReloadPrinterSetting
        /// and Refresh to decide which child to act on.
        /// </summary>
        public PrinterSettingChildForm m_ActivatedSettingForm;
        /// <summary>
        /// Holds one instance per child form type, created the first time that type is selected.
        /// </summary>
        private Dictionary<Type, Form> m_SubFormsDictionary;

        /// <summary>
        /// Static, so one lock is shared by every instance. It guards the queue between
        /// UpdateLayout callers and the listener thread.
        /// </summary>
        private static readonly object m_ObjScaleSync = new object();
        /// <summary>
        /// Scale factors waiting to be applied, in arrival order.
        /// </summary>
        private Queue<float> m_ScaleVentQueue = new Queue<float>();
        /// <summary>
        /// Last applied factor; a queued factor equal to it leaves the size unchanged.
        /// </summary>
        private float m_fCurrentScaleFactor = 1.0f;

        /// <summary>
        /// The form font is replaced by one in HyFontManager's family at the same size.
        /// </summary>
        public HyFrmPrinterSetting()
        {
            InitializeComponent();
            m_SubFormsDictionary = new Dictionary<Type, Form>();
            this.Shown += OnShown;

            var fontFamily = HyFontManager.GetInstance().GetFontFamily();
            Font = ChangeFontFamily(this, fontFamily);
        }

        /// <summary>
        /// Only the size carries over. The Font(FontFamily, float) constructor gives Regular style
        /// in points, so the designer's 9 pt font becomes 9 pt Regular in the new family.
        /// </summary>
        System.Drawing.Font ChangeFontFamily(Control ctrl, System.Drawing.FontFamily family)
        {
            var changedFont = new System.Drawing.Font(family, ctrl.Font.Size);
            return changedFont;
        }

        void OnShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true only for an FDM device while the FDM child is active. Any other device
        /// gives false, so VisibleChanged calls SetProperForm on every show.
        /// </summary>
        private bool IsProperFormLoaded(HyDeviceName printerType)
        {
            bool isLoaded = false;
            
            string id = StringEnum.GetBaseDeviceID(printerType).ToString();
            if (GalleDex.IsFDM(printerType))
            {
                isLoaded = m_ActivatedSettingForm == PrinterSettingChildForm.HyFrmPrintSettingFdm;
            }

            return isLoaded;
        }

        /// <summary>
        /// FDM devices map to the FDM child; every other device maps to the Dlp value.
        /// </summary>
        private void SetProperForm(HyDeviceName printerType)
        {
            PrinterSettingChildForm formType = PrinterSettingChildForm.HyFrmPrintSettingDlp;
            if (GalleDex.IsFDM(printerType))
            {
                formType = PrinterSettingChildForm.HyFrmPrintSettingFdm;
            }

            SetChildForm(formType);
        }

        /// <summary>
        /// The choice is recorded before the switch. A form is created only when its type is not
        /// yet cached, so a local form is set, and embedded, only on first creation. The FDM child
        /// is also wired for value changes, registered as an editor and given this form as parent;
        /// the SLA child only gets FormHidden.
        /// </summary>
        public void SetChildForm(PrinterSettingChildForm formID)
        {
            Form d = null;
            Type formType = null;
            m_ActivatedSettingForm = formID;

            switch (formID)
            {
                case PrinterSettingChildForm.HyFrmPrintSettingFdm:
                    {
                        if (m_SubFormsDictionary.ContainsKey(typeof(HyFrmPrinterSettingFdm)) == false)
                        {
                            d = new HyFrmPrinterSettingFdm();
                            d.MdiParent = this;
                            d.FormClosed += SubForm_FormClosed;
                            (d as HyFrmPrinterSettingFdm).FormHidden += HyFrmPrinterSetting_FormHidden;
                            (d as HyFrmPrinterSettingFdm).FormValueChanged += HyFrmPrinterSetting_FormValueChanged;
                            (d as HyFrmPrinterSettingFdm).RegisterEditor();
                            m_SubFormsDictionary.Add(typeof(HyFrmPrinterSettingFdm), d);

                            (d as HyFrmPrinterSettingFdm).SetParentForm(this);
                        }
                        formType = typeof(HyFrmPrinterSettingFdm);
                        break;
                    }
                case PrinterSettingChildForm.HyFrmPrintSettingSla:
                    {
                        if (m_SubFormsDictionary.ContainsKey(typeof(HyFrmPrintSettingSla)) == false)
                        {
                            d = new HyFrmPrintSettingSla();
                            d.MdiParent = this;
                            d.FormClosed += SubForm_FormClosed;
                            (d as HyFrmPrintSettingSla).FormHidden += HyFrmPrinterSetting_FormHidden;
                            m_SubFormsDictionary.Add(typeof(HyFrmPrintSettingSla), d);
                        }
                        formType = typeof(HyFrmPrintSettingSla);
                        break;
                    }
            }

            // A form must stop being top-level before it can be added to another control's
            // Controls collection; WinForms throws otherwise.
            if (d != null)
            {
                d.TopLevel = false;
                d.FormBorderStyle = FormBorderStyle.None;
                d.AutoScroll = true;
                d.Dock = DockStyle.Fill;
                ContentsPanel.Controls.Add(d);
            }

            if (formType != null)
            {
                Form frm = m_SubFormsDictionary[formType];
                if (frm != null)
                {
                    float scaleFactor = WinApi.GetWindowDPI(this) / 96f;

                    frm.Show();
                    frm.Activate();
                }

                // Hides every other cached child, so only the selected form is visible in
                // ContentsPanel.
                foreach (Form f in m_SubFormsDictionary.Values)
                {
                    if (frm != f)
                        f.Hide();
                }
            }
        }

        /// <summary>
        /// Each value change in the FDM child is forwarded at once as an options-changed notice and
        /// a G-code dirty mark.
        /// </summary>
        private void HyFrmPrinterSetting_FormValueChanged(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS_CHANGED);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);

            if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
            {
                (sender as HyFrmPrinterSettingFdm).ValueChanged = false;
                ThirdParty.Json.HyJsonSettingManager.GetInstance().SaveExist();
            }
        }

        /// <summary>
        /// If the hidden child is the FDM form with changes not yet reported, both notices are sent
        /// once and the flag is cleared. In every case the host is then told the popup is closed.
        /// </summary>
        private void HyFrmPrinterSetting_FormHidden(object sender, EventArgs e)
        {
            if (sender is HyFrmPrinterSettingFdm &&
                (sender as HyFrmPrinterSettingFdm).ValueChanged)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS_CHANGED);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                (sender as HyFrmPrinterSettingFdm).ValueChanged = false;
            }


            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, false);
        }

        private void SubForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Example of the sizing: at 144 DPI the factor is 144 / 96 = 1.5, so the form becomes 1350
        /// x 900 scaled to 1350 x 1050. The border is fixed after sizing.
        /// </summary>
        private void HyFrmPrinterSetting_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                var device = HyOptionManager.GetInstance().Current.Device.DeviceType;

                if (IsProperFormLoaded(device) == false)
                {
                    SetProperForm(device);
                }

                float scaleFactor = WinApi.GetWindowDPI(this) / 96f;
                Size = new System.Drawing.Size((int)(900 * scaleFactor), (int)(700 * scaleFactor));
                FormBorderStyle = FormBorderStyle.FixedDialog;
            }
        }

        /// <summary>
        /// The listener thread is started only when the DPI-aware interface is enabled. A child
        /// form is then chosen for the current device.
        /// </summary>
        private void HyFrmPrinterSetting_Load(object sender, EventArgs e)
        {
            if (HyValue.GetInstance().bEnableDPIAwareInterface)
            {
                m_bListeningUiScaling = true;
                Thread thUiScaling = new Thread(StartScalingListener);
                thUiScaling.Start();
            }

            var device = HyOptionManager.GetInstance().Current.Device.DeviceType;
            SetProperForm(device);
        }
        /// <summary>
        /// With the FDM child active, pending option changes, a layer-height change and a dirty
        /// object sink each send their command once and clear their flag, so they are not sent
        /// again. The close is then always cancelled, settings are saved, and the host is told the
        /// popup is closed.
        /// </summary>
        private void HyFrmPrinterSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_bListeningUiScaling = false;
            if (this.m_ActivatedSettingForm == PrinterSettingChildForm.HyFrmPrintSettingFdm)
            {
                HyFrmPrinterSettingFdm frmFdm = m_SubFormsDictionary[typeof(HyFrmPrinterSettingFdm)] as HyFrmPrinterSettingFdm;
                this.Focus();
                if (frmFdm.ValueChanged)
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS_CHANGED);
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                    frmFdm.ValueChanged = false;
                }

                // set layer z-pose changed  
                if (frmFdm.m_bLayerHeightChanged)
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_CLEAR_POINT);
                    frmFdm.m_bLayerHeightChanged = false;
                }                    
                if (frmFdm.DirtyObjectSink)
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_ALL_MODEL_BOUNDARY);
                    frmFdm.DirtyObjectSink = false;
                }
            }

            e.Cancel = true;
            Properties.Settings.Default.Save();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, false);
        }

        /// <summary>
        /// Stores the form's current outer size in the application settings and saves them at once.
        /// </summary>
        private void On_Form_Resize(object sender, EventArgs e)
        {
            Properties.Settings.Default.Print_OptionView_Width = this.Width;
            Properties.Settings.Default.Print_OptionView_Height = this.Height;
            Properties.Settings.Default.Save();
        }

        private void HyFrmPrinterSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the FDM child's controls from its parameters, but only when that child is active
        /// and already cached.
        /// </summary>
        public void ReloadPrinterSetting()
        {
            if (m_ActivatedSettingForm == PrinterSettingChildForm.HyFrmPrintSettingFdm)
            {
                if (m_SubFormsDictionary.ContainsKey(typeof(HyFrmPrinterSettingFdm)) == true)
                {
                    Form frm = null;
                    m_SubFormsDictionary.TryGetValue(typeof(HyFrmPrinterSettingFdm), out frm);
                    if (frm != null)
                    {
                        (frm as HyFrmPrinterSettingFdm).LoadGuiParameter();
                    }
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // An AutoSize form that need not grow still lays out its docked panels on Windows; Mono's
            // returns before it does, so the contents kept their size from before the form was sized
            // (the options scrolled and OK and Default lay below the window).
            if (AutoSize && Type.GetType("Mono.Runtime") != null)
                LayoutEngine.Layout(this, levent);
        }

        /// <summary>
        /// With the DPI-aware interface enabled, each move is reported to the layout manager, for
        /// example when the form is dragged to another monitor.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (HyValue.GetInstance().bEnableDPIAwareInterface)
            {
                HyLayoutManager.GetInstance().HandleFormMoving(this);
            }
        }

        /// <summary>
        /// WParam of WM_DPICHANGED is passed to the layout manager. base.WndProc runs afterwards
        /// for every message, so default handling is kept.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_DPICHANGED:
                    {
                        if (HyValue.GetInstance().bEnableDPIAwareInterface)
                        {
                            HyLayoutManager.GetInstance().SetCurrentDPI(this, (int)m.WParam);
                        }
                        break;
                    }
            }

            base.WndProc(ref m);
        }

        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs) { }

        public void UpdateLanguage(HyLanguageType eLanguage) { }

        public void RefreshStatus() { }

        public void RegisterEditor() { }

        public void UnRegisterEditor() { }

        public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme) { }

        /// <summary>
        /// Only queues the factor under the lock; the listener thread applies it later.
        /// </summary>
        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
            lock (m_ObjScaleSync)
            {
                m_ScaleVentQueue.Enqueue(fScaleFactor);
            }
        }

        /// <summary>
        /// Handles one factor per call. The factor is peeked, applied and then dequeued inside the
        /// lock, so UpdateLayout cannot interleave with it.
        /// </summary>
        private void HandleScaleEvent()
        {
            lock (m_ObjScaleSync)
            {
                if (m_ScaleVentQueue.Count > 0)
                {
                    float scaleFactor = m_ScaleVentQueue.Peek();
                    AdaptScaleFactor(scaleFactor);
                    m_ScaleVentQueue.Dequeue();
                }
            }
        }

        // thread interface
        private void AdaptScaleFactor(float fScaleFactor)
        {
            // BeginInvoke returns at once, so the listener does not hold the lock while waiting
            // for the UI thread, which could itself be blocked in UpdateLayout on the same lock.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<float>(_AdaptScaleFactor), fScaleFactor);
            }
            else
            {
                _AdaptScaleFactor(fScaleFactor);
            }
        }

        /// <summary>
        /// Multiplies the current size by the new factor. Example: at 900 x 700, a factor of 1.25
        /// gives 1125 x 875, and a repeated 1.25 is skipped. The int casts truncate, so 701 * 1.25
        /// = 876.25 becomes 876.
        /// </summary>
        private void _AdaptScaleFactor(float fScaleFactor)
        {
            if (m_fCurrentScaleFactor != fScaleFactor)
            {
                m_fCurrentScaleFactor = fScaleFactor;
                Size = new System.Drawing.Size((int)(Size.Width * fScaleFactor), (int)(Size.Height * fScaleFactor));
            }
        }

        /// <summary>
        /// Polls every 10 ms and applies at most one factor per pass, so a burst of n queued
        /// factors takes about n * 10 ms to apply.
        /// </summary>
        private void StartScalingListener()
        {
            while (m_bListeningUiScaling)
            {
                HandleScaleEvent();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// With the FDM child active, tells it to update its setting view. It reads the cache
        /// directly, so the FDM form must already have been created by SetChildForm.
        /// </summary>
        public void Refresh()
        {
            if (m_ActivatedSettingForm == PrinterSettingChildForm.HyFrmPrintSettingFdm)
            {
                (m_SubFormsDictionary[typeof(HyFrmPrinterSettingFdm)] as HyFrmPrinterSettingFdm).UpdateSettingView(3);
            }
        }
    }
}
