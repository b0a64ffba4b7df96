using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UIs;
using Ralrabex.UIs.UIComponents;
using Velvovik.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex
{
    /// <summary>
    /// The main window: the menu and toolbar strip on top, the dock panel with the 3D view and the
    /// docked editors below. Registered as "frmRalraBexMainWindow", it opens the forms that the
    /// menu and toolbar commands ask for.
    /// </summary>
    public class RalraBexMainWindow : Form, IHyFormEditor
    {
        private const string HY_FORM_EDITOR_NAME = "frmRalraBexMainWindow";
        private const string HY_TITLE = "Ralrabex";

        private HyToolStrip m_ToolStrip;
        private readonly DockPanel m_DockPanel;
        private readonly HyFrmModelView m_FrmModelView;
        private readonly HyFrmModelList m_FrmModelList;
        private HyFrmLayerControl m_FrmLayerControl;
        private HyFrmSupportEditor m_FrmSupportEditor;
        private HyFrmPrintMonitor m_FrmPrintMonitor;
        private HyFrmSliceViewDlp m_FrmSliceViewDlp;
        private HyFrmPrintHistory m_FrmPrintHistory;
        private HyFrmPrintOptionViewer m_FrmPrintOptionViewer;
        private HyFrmWiFi m_FrmWiFi;
        private HyFrmPrinterSetting m_FrmPrinterSetting;
        private Ralrabex.ThirdParty.RuntimeScripting.HyRuntimeScriptConsoleWindow m_FrmConsole;

        public RalraBexMainWindow()
        {
            Text = HY_TITLE;
            Size = new Size(1280, 800);
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = HyMiretoConstant.Theme.GL_BACK_COLOR;

            m_DockPanel = new DockPanel();
            m_DockPanel.Dock = DockStyle.Fill;
            Controls.Add(m_DockPanel);
            // the model view registers before the tool strip: it selects, the strip then counts the selection
            m_FrmModelView = new HyFrmModelView();
            m_FrmModelList = new HyFrmModelList();
            m_ToolStrip = new HyToolStrip();
            m_ToolStrip.Dock = DockStyle.Top;
            Controls.Add(m_ToolStrip);

            m_FrmLayerControl = new HyFrmLayerControl();
            m_FrmModelView.setFormModelList(m_FrmModelList);
            m_FrmModelView.Show(m_DockPanel, DockState.Document);
            m_FrmModelList.Show(m_DockPanel, DockState.DockRight);

            RegisterEditor();
            Shown += (s, e) => HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_QUBICREATOR_STARTED);
            FormClosed += (s, e) =>
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_QUBICREATOR_CLOSED);
                UnRegisterEditor();
            };
        }

        /// <summary>
        /// Builds the menu and toolbar strip anew, so that it takes the current theme's icons, and
        /// brings it to the program's current state.
        /// </summary>
        public void RenewToolStrip()
        {
            HyToolStrip oOldStrip = m_ToolStrip;
            // A selection, a slice's end or a print enable the buttons one by one as they happen,
            // and each click flips a toggle button.
            Dictionary<HyButtonAction, HyButton> dicOld = new Dictionary<HyButtonAction, HyButton>();
            foreach (HyButtonAction eAction in Enum.GetValues(typeof(HyButtonAction)))
            {
                HyButton oButton = HyToolBarManager.GetInstance().FindButton(eAction) as HyButton;
                if (oButton != null)
                    dicOld[eAction] = oButton;
            }
            oOldStrip.UnRegisterEditor();
            Controls.Remove(oOldStrip);
            m_ToolStrip = new HyToolStrip();
            m_ToolStrip.Dock = DockStyle.Top;
            Controls.Add(m_ToolStrip);
            // The new strip is built as at the start: it takes the connection's label and the draw
            // mode's groups (the slice view or the print's) as the old one had them.
            m_ToolStrip.UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
            HyToolBarManager.GetInstance().UpdateIconByDrawMode(HyModeManager.GetInstance().DrawMode);
            // and its buttons are enabled and toggled, and its menu items enabled and ticked, as the
            // old one's were
            foreach (KeyValuePair<HyButtonAction, HyButton> pair in dicOld)
            {
                HyButton oButton = HyToolBarManager.GetInstance().FindButton(pair.Key) as HyButton;
                if (oButton != null)
                    oButton.Enable = pair.Value.Enable;
                if (oButton is HyButtonToggle && pair.Value is HyButtonToggle)
                    ((HyButtonToggle)oButton).Toggle = ((HyButtonToggle)pair.Value).Toggle;
            }
            TakeMenuStates(oOldStrip.Controls.OfType<MenuStrip>().Single().Items);
            oOldStrip.Dispose();
        }

        /// <summary>
        /// The commands set the menu items one by one as they happen (a selection, a slice's end, a
        /// window shown, a projection picked, which the 3D view reads back from the menu): the
        /// renewed strip's items of the same names take the old items' Enabled and Checked.
        /// </summary>
        private static void TakeMenuStates(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                ToolStripMenuItem oNewItem = HyToolBarManager.GetInstance().FindTextMenuItem(item.Name) as ToolStripMenuItem;
                if (oNewItem != null)
                {
                    oNewItem.Enabled = item.Enabled;
                    oNewItem.Checked = item.Checked;
                }
                TakeMenuStates(item.DropDownItems);
            }
        }

        /// <summary>
        /// Shows a docked editor, or hides it when bShow is false.
        /// </summary>
        private void ShowDocked(DockContent frm, bool bShow, DockState eState)
        {
            if (bShow)
                frm.Show(m_DockPanel, eState);
            else
                frm.Hide();
        }

        private static void ShowTool(Form frm, bool bShow, IWin32Window owner)
        {
            if (!bShow)
                frm.Hide();
            else if (!frm.Visible)
                frm.Show(owner);
        }

        /// <summary>
        /// Shows a dialog once the command in hand is done: the editor manager holds its lock for
        /// the whole command, and the printer's replies must reach the editors while it is open.
        /// </summary>
        private void ShowDialogLater(Func<Form> createForm)
        {
            BeginInvoke(new Action(() =>
            {
                using (Form frm = createForm())
                {
                    if (frm != null)
                        frm.ShowDialog(this);
                }
            }));
        }

        /// <summary>
        /// Shows a message once the command in hand is done, as ShowDialogLater does a dialog.
        /// </summary>
        private void ShowMessageLater(string strTitle, string strMessage)
        {
            BeginInvoke(new Action(() => MessageBox.Show(this, strMessage, strTitle)));
        }

        private HyFrmFWInstall CreateFWInstall()
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = GalleDex.GetFWFileFilter();
                return ofd.ShowDialog(this) == DialogResult.OK ? new HyFrmFWInstall(ofd.FileName) : null;
            }
        }

        private static bool ArgIsTrue(object[] arrArgs)
        {
            return arrArgs == null || arrArgs.Length == 0 || !(arrArgs[0] is bool) || (bool)arrArgs[0];
        }

        #region IHyFormEditor
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => UpdateStatus(sender, eCommand, arrArgs)));
                return;
            }

            switch (eCommand)
            {
                case HyCommandType.CMD_FORM_UPDATE_MAIN_TITLE:
                    {
                        string strDevice = arrArgs[0] is HyDeviceName ? GalleDex.GetDeviceName((HyDeviceName)arrArgs[0], true) : Convert.ToString(arrArgs[0]);
                        string strFile = arrArgs.Length > 1 ? Convert.ToString(arrArgs[1]) : "";
                        Text = string.IsNullOrEmpty(strFile) ? string.Format("{0} - {1}", HY_TITLE, strDevice) : string.Format("{0} - {1} - {2}", HY_TITLE, strDevice, strFile);
                    }
                    break;

                case HyCommandType.CMD_MODELLIST_OPEN:
                    // The menu item and the list's own close button both send it: it shows and hides the list.
                    ShowDocked(m_FrmModelList, !m_FrmModelList.Visible, DockState.DockRight);
                    break;

                case HyCommandType.CMD_FORM_SETTING_LOAD:
                    ShowDialogLater(() => new HyFrm3DSetting());
                    break;

                case HyCommandType.CMD_MACHINE_SELECT:
                    ShowDialogLater(() => new HyFrmDeviceSelect());
                    break;

                case HyCommandType.CMD_REQ_DEVICE_CHANGE:
                    {
                        HyDeviceName eDevice = StringEnum.GetEnumByStringValue((string)arrArgs[0]);
                        HyPrintSetting ps = HyOptionManager.GetInstance().PrintSetting;
                        ps.SelectedDevice = eDevice;
                        HyOptionManager.GetInstance().ReloadOption(false);
                        HyOptionManager.GetInstance().Current.Device.Load(ps.DeviceList[eDevice]);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_DEVICE_CHANGED, eDevice, arrArgs[1]);
                    }
                    break;

                case HyCommandType.CMD_FW_FORM_OPEN:
                    ShowDialogLater(CreateFWInstall);
                    break;

                case HyCommandType.CMD_FORM_WIFI_CONNECTION:
                    // The form cancels its own closing and asks to be hidden with false.
                    if (m_FrmWiFi == null || m_FrmWiFi.IsDisposed)
                        m_FrmWiFi = new HyFrmWiFi();
                    ShowTool(m_FrmWiFi, ArgIsTrue(arrArgs), this);
                    break;

                case HyCommandType.CMD_POPUP_PRINTOPTIONS:
                    if (m_FrmPrinterSetting == null || m_FrmPrinterSetting.IsDisposed)
                        m_FrmPrinterSetting = new HyFrmPrinterSetting();
                    ShowTool(m_FrmPrinterSetting, ArgIsTrue(arrArgs), this);
                    break;

                case HyCommandType.CMD_OPEN_WHATS_NEW_DIALOG:
                    ShowDialogLater(() => new HyFrmReleaseHistory());
                    break;

                case HyCommandType.CMD_FORM_CHECK_PROGRAM_UPDATE:
                    // The version information lives in the maker's cloud store (S3, KMS), which can't be read
                    // here: the check has none, says so and opens no update notification.
                    ShowMessageLater(HyLanguageManager.GetInstance().GetText("HELP_CHECK_UPDATE"), HyLanguageManager.GetInstance().GetText("VERSION_INFO_LOAD_FAILED"));
                    break;

                case HyCommandType.CMD_FORM_APPINFO:
                    ShowMessageLater(HyLanguageManager.GetInstance().GetText("HELP_SW_INFO"),
                        string.Join(Environment.NewLine, Ralrabex.ThirdParty.Platform.WinUtil.GetVersionInfo("").Select(p => p.Key + ": " + p.Value)));
                    break;

                case HyCommandType.CMD_FORM_QUICKGUIDE:
                    ShowMessageLater(HyLanguageManager.GetInstance().GetText("lblQuick_Title"),
                        string.Join(Environment.NewLine, HyShortcutManager.Shortcuts.Select(p => p.Key + "  " + p.Value)));
                    break;

                case HyCommandType.CMD_VIEW_PRINT_HISTORY:
                    if (m_FrmPrintHistory == null || m_FrmPrintHistory.IsDisposed)
                        m_FrmPrintHistory = new HyFrmPrintHistory();
                    ShowTool(m_FrmPrintHistory, ArgIsTrue(arrArgs), this);
                    break;

                case HyCommandType.CMD_PRINT_OPTION_VIEWER:
                    if (m_FrmPrintOptionViewer == null || m_FrmPrintOptionViewer.IsDisposed)
                        m_FrmPrintOptionViewer = new HyFrmPrintOptionViewer();
                    ShowTool(m_FrmPrintOptionViewer, ArgIsTrue(arrArgs), this);
                    break;

                case HyCommandType.CMD_VIEW_LAYER_CONTROL:
                    if (m_FrmLayerControl.IsDisposed)
                        m_FrmLayerControl = new HyFrmLayerControl();
                    ShowDocked(m_FrmLayerControl, ArgIsTrue(arrArgs), DockState.DockLeft);
                    break;

                case HyCommandType.CMD_VIEW_SLICE_DLP:
                    // The DLP slice view cancels its own closing and asks to be hidden with false.
                    if (m_FrmSliceViewDlp == null || m_FrmSliceViewDlp.IsDisposed)
                        m_FrmSliceViewDlp = new HyFrmSliceViewDlp();
                    ShowDocked(m_FrmSliceViewDlp, ArgIsTrue(arrArgs), DockState.DockRight);
                    break;

                case HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE:
                    if (m_FrmSupportEditor == null || m_FrmSupportEditor.IsDisposed)
                        m_FrmSupportEditor = new HyFrmSupportEditor();
                    ShowDocked(m_FrmSupportEditor, ArgIsTrue(arrArgs), DockState.DockRight);
                    break;

                case HyCommandType.CMD_TEMPERATURE_GRAPHIC_UPDATE:
                case HyCommandType.CMD_PRINT_STATUS_UPDATE:
                // a print's start ticks Print status in the menu: its window opens with it
                case HyCommandType.CMD_COMM_PRINTING_STARTED:
                    if (m_FrmPrintMonitor == null || m_FrmPrintMonitor.IsDisposed)
                        m_FrmPrintMonitor = new HyFrmPrintMonitor();
                    ShowDocked(m_FrmPrintMonitor, ArgIsTrue(arrArgs), DockState.DockBottom);
                    break;

                case HyCommandType.CMD_SHORT_CONSOLE:
                    // The console cancels its own closing: its shortcut shows and hides it.
                    if (m_FrmConsole == null)
                        m_FrmConsole = new Ralrabex.ThirdParty.RuntimeScripting.HyRuntimeScriptConsoleWindow();
                    ShowTool(m_FrmConsole, !m_FrmConsole.Visible, this);
                    break;

                case HyCommandType.CMD_VIEW_PERSPECTIVE:
                case HyCommandType.CMD_VIEW_ORTHO:
                    // the P and O keys send these without the menu: tick it as the menu does (the view reads the tick)
                    HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus((eCommand == HyCommandType.CMD_VIEW_ORTHO ? HyTextMenuView.ORTHO_VIEW : HyTextMenuView.PERSPECTIVE_VIEW).ToString());
                    break;

                case HyCommandType.CMD_QUBICREATOR_QUIT:
                    Close();
                    break;
            }
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // The menus and tool buttons take the language's texts when the strip is built. The editor
            // manager walks its editors while this runs and the strip is one of them: renew it after that.
            BeginInvoke(new Action(RenewToolStrip));
        }

        public void RefreshStatus()
        {
        }

        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType eTheme)
        {
            BackColor = HyMiretoConstant.Theme.GL_BACK_COLOR;
        }

        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
        }
        #endregion
    }
}
