/*
 * A Windows Forms dialog that lets the user find Wi-Fi printers and connect or disconnect one,
 * either from a grid of search results or by typing an IPv4 address into four octet boxes.
 * Connection and search state lives in singleton managers and reaches the form as commands through
 * UpdateStatus, which may run off the UI thread. Each UI update is therefore split into a wrapper
 * that re-posts itself with BeginInvoke and an underscore-prefixed worker that touches the
 * controls. Grid rows keep their printer object in Tag. The status column is painted as a
 * connect/disconnect button and the name column gets an edit icon, and mouse clicks on either are
 * resolved by hit testing rather than by real child controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralrabex.UIs.UIComponents;
using Ralrabex.UICore;
using Ralrabex.ThirdParty.Communication;
using Ralrabex.ThirdParty.Util;
using Ralrabex.Properties;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UIs
{
    public partial class HyFrmWiFi : Form, IHyFormEditor
    {
        #region Variables

        /// <summary>
        /// Key under which RegisterEditor and UnRegisterEditor add and remove this form in the
        /// form-editor manager; both must use the same string.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrmWiFi";
        /// <summary>
        /// Static, so it is shared by every instance of the form; it serializes grid rebuilds in
        /// _UpdateDeviceList and _UpdateDeviceConnectionInfo.
        /// </summary>
        private static readonly object m_AsyncGridLock = new object();
        /// <summary>
        /// Every caller passes empty strings for the last two slots, so the title becomes the
        /// localized caption followed by a single space.
        /// </summary>
        private const string m_strTitlebarFormat_NotConnected = "{0} {1}{2}";
        /// <summary>
        /// Caption, then the status text or an empty string, then the printer's display name in
        /// parentheses; caption "C", empty status and name "P" give "C - (P)".
        /// </summary>
        private const string m_strTitlebarFormat_Connected = "{0} - {1}({2})";

        /// <summary>
        /// Values must match the column order added in the designer (name, address, status),
        /// because cells are indexed by casting these values and CreatePrintItem sizes its row
        /// array by their count.
        /// </summary>
        private enum GridColumnIndex
        {
            ColumnPrinterName = 0,
            ColumnAddress,
            ColumnStatus
        } // 테이블 칼럼 인덱스

        /// <summary>
        /// Result of IsMouseHoveredInButtonBound; it tells printerList_MouseClick whether the
        /// status button, the nickname icon or nothing was hit.
        /// </summary>
        private enum MousePickedType
        {
            None,
            ImageButton,
            NickName
        }

        /// <summary>
        /// Height given to every row that AddGridView creates; the status button and nickname icon
        /// sizes are derived from it during painting.
        /// </summary>
        private const int m_nRowHeight = 32;
        /// <summary>
        /// Left padding of the printer-name cell, applied in AddGridView after that cell is
        /// switched to left alignment.
        /// </summary>
        private const int m_nFirstColumnPaddingLeft = 12;

        /// <summary>
        /// Applied to the grid background in UpdateUserInterfaceLayout, replacing the designer
        /// value.
        /// </summary>
        private System.Drawing.Color m_clGridBackColor = Color.FromArgb(146, 146, 146);
        private Point m_GridMousePoint = new Point(-1, -1);
        /// <summary>
        /// Created once and added to the grid's controls while hidden; CellPainting reuses it as a
        /// template, changing its text and size and then drawing its bitmap into each status cell.
        /// </summary>
        private HyTextWithImageButton m_TextWithImageButton;
        /// <summary>
        /// Overwritten every time a name cell is painted, so it holds the edit-icon rectangle of
        /// the most recently painted row.
        /// </summary>
        private Rectangle m_NickNameEditRect;
        /// <summary>
        /// Last connection result passed to _UpdateManualConnectButtonState.
        /// </summary>
        private HyWiFiConnectionManager.HyConnectionResult m_ButtonState;
        #endregion                                                            // Variables

        #region Constructors

        public HyFrmWiFi()
        {
            InitializeComponent();
            // Index 1 is the second page added to the tab control, the Manual Connect page, so the
            // form opens on manual entry.
            tabControl.SelectedIndex = 1;


            string strIpAddress = HyWifiUtil.GetLocalIPAddress();
            tbIpAddress3.Text = strIpAddress.Split('.')[2];
        }
        #endregion                                                          // Constructors

        #region Private Functions

        /// <summary>
        /// Safe to call from any thread; the shown state is read from the manager's IsSearchingNow,
        /// not from bState.
        /// </summary>
        private void UpdateIndicator(bool bState)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call without blocking the calling thread, and the return
                // stops the worker from also running on the wrong thread.
                BeginInvoke(new Action<bool>(_UpdateIndicator), new object[] { bState });
                return;
            }

            _UpdateIndicator(bState);
        }

        private void _UpdateIndicator(bool bState)
        {
            // While a search runs, the search button is hidden and the animated indicator is shown
            // in its place; when the search ends they swap back.
            if (HyWiFiConnectionManager.GetInstance().IsSearchingNow == true)
            {
                btnSearch.Visible = false;
                hyIndicatorLabel.StartIndicator();
                hyIndicatorLabel.Visible = true;
            }
            else
            {
                btnSearch.Visible = true;
                hyIndicatorLabel.StopIndicator();
                hyIndicatorLabel.Visible = false;
            }

            // Also refreshes the octet boxes and button text, because a search can finish with a
            // printer linked or unlinked.
            UpdateIpAddressAndButton();
        }

        /// <summary>
        /// 연결 중일때는 컨트롤 버튼을 연결, 해제버튼으로 바꿔줍니다.
        /// </summary>
        private void UpdateIpAddressAndButton()
        {
            // The linked printer decides everything here: with one, the address boxes are locked
            // and the button offers disconnect. _UpdateManualConnectButtonState may overwrite this
            // text straight afterwards.
            HyPrint_WiFi oPrinter = HyWiFiConnectionManager.GetInstance().GetLinkedPrinter();
            if (oPrinter != null)
            {
                tbIpAddress1.Enabled = false;
                tbIpAddress2.Enabled = false;
                tbIpAddress3.Enabled = false;
                tbIpAddress4.Enabled = false;

                btnManualConnect.Text = HyLanguageManager.GetInstance().GetText("HYFRM_WIFI_MANUAL_CONNECT_BUTTON_DISCONNECT");
            }
            else
            {
                tbIpAddress1.Enabled = true;
                tbIpAddress2.Enabled = true;
                tbIpAddress3.Enabled = true;
                tbIpAddress4.Enabled = true;

                btnManualConnect.Text = HyLanguageManager.GetInstance().GetText("HYFRM_WIFI_MANUAL_CONNECT_BUTTON_CONNECT");
            }
        }

        /// <summary>
        /// Thread-safe wrapper; only the list reference is passed to the UI thread, and it is read
        /// there under the manager's device lock.
        /// </summary>
        private void UpdateDeviceList(List<HyPrint_WiFi> deviceList)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action<List<HyPrint_WiFi>>(_UpdateDeviceList), new object[] { deviceList });
                return;
            }

            _UpdateDeviceList(deviceList);
        }

        private void _UpdateDeviceList(List<HyPrint_WiFi> deviceList)
        {
            // Takes the manager's device lock first and then the grid lock, so the found-printer
            // list cannot change while the grid is rebuilt from it.
            lock (HyWiFiConnectionManager.GetInstance().GetDeviceAsyncLockObject())
            {
                lock(m_AsyncGridLock)
                {
                    HyPrint_WiFi oLinkedDevice = HyWiFiConnectionManager.GetInstance().GetLinkedPrinter();
                    HyLanguageManager oLanguageManager = HyLanguageManager.GetInstance();

                    List<DataGridViewRow> removeRowList = new List<DataGridViewRow>();

                    foreach (DataGridViewRow row in printerList.Rows)
                    {
                        HyPrint_WiFi wifi = row.Tag as HyPrint_WiFi;
                        if (deviceList.Contains(wifi) == false)
                        {
                            removeRowList.Add(row);
                        }
                    }

                    foreach (DataGridViewRow removeRow in removeRowList)
                    {
                        printerList.Rows.Remove(removeRow);
                    }

                    // From here the grid is rebuilt from empty: the linked printer first, then
                    // every found printer that passes the device filter.
                    printerList.Rows.Clear();
                    HyDeviceName eSelectedDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

                    if (oLinkedDevice != null)
                    {
                        // Added first so the linked printer sits at the top; AddGridView skips
                        // addresses already in the grid, so it is not listed again when it also
                        // appears in deviceList.
                        AddGridView(oLinkedDevice);
                    }

                    foreach (HyPrint_WiFi wifiInstace in deviceList)
                    {
                        // Applies to devices at or after Mireto_Blizzard400 in enum order. A
                        // found printer is listed only if its host name, upper-cased and without
                        // spaces (" my printer" becomes "MYPRINTER"), maps to the same base id as
                        // the selected device.
                        if (eSelectedDevice >= HyDeviceName.Mireto_Blizzard400)
                        {
                            string strPrinter = wifiInstace.HostName.ToUpper().Replace(" ", "");

                            HyBaseDeviceID eSelectedBaseID = GalleDex.GetBaseId(eSelectedDevice);
                            HyBaseDeviceID eCurrentID = GalleDex.GetBaseId(strPrinter);

                            if (eSelectedBaseID == eCurrentID)
                            {
                                AddGridView(wifiInstace);
                            }
                        }
                        else if (string.IsNullOrEmpty(wifiInstace.HostName))
                        {
                            AddGridView(wifiInstace);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Command handler that maps manager notifications to UI updates; commands not listed here
        /// are ignored, and each branch goes through a thread-safe wrapper.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_DEVICE_CHANGED:
                    {
                        // A device change resets the manual-connect controls and the title to the
                        // disconnected state.
                        UpdateManualConnectButtonState(HyWiFiConnectionManager.HyConnectionResult.Disconnected);
                        break;
                    }
                case HyCommandType.CMD_WIFI_SEARCH_START:
                    {
                        UpdateIndicator(true);
                        break;
                    }

                // A finished search and a cancelled search are handled the same way; the indicator
                // then follows IsSearchingNow.
                case HyCommandType.CMD_WIFI_SEARCH_FINISH:
                case HyCommandType.CMD_WIFI_SEARCH_CANCELED:
                    {
                        UpdateIndicator(false);
                        break;
                    }

                case HyCommandType.CMD_COMM_WIFI_CONNECTION_UPDATE:
                    {
                        // Expects exactly two arguments, a bool and a printer; any other count is
                        // ignored, and a first argument that is not a bool makes the cast throw.
                        if (arrArgs != null && arrArgs.Length == 2)
                        {
                            bool bState = (bool)arrArgs[0];
                            HyPrint_WiFi oPrint = arrArgs[1] as HyPrint_WiFi;

                            UpdateDeviceConnectionInfo(bState, oPrint);
                        }
                        break;
                    }

                case HyCommandType.CMD_WIFI_DEVICE_LIST_CHANGED:
                    {
                        UpdateDeviceList(HyWiFiConnectionManager.GetInstance().FoundPrinters);
                        break;
                    }

                case HyCommandType.CMD_WIFI_DEVICE_CONNECT_RESULT:
                    {
                        // Expects exactly one argument holding a HyConnectionResult; any other
                        // count is ignored.
                        if (arrArgs != null && arrArgs.Length == 1)
                        {
                            UpdateManualConnectButtonState((HyWiFiConnectionManager.HyConnectionResult)arrArgs[0]);
                        }
                        break;
                    }

                case HyCommandType.CMD_COMM_PRINTING_STARTED:
                    {
                        // Runs only for Wi-Fi printing; arrArgs must be non-null even though its
                        // contents are not read, and the state is taken from the linked printer
                        // itself.
                        if (arrArgs != null && HyPrintControlManager.GetInstance().PrintConnectType == HyPrintConnectType.PRINT_CONNECT_WIFI)
                        {
                            HyPrint_WiFi oPrint = HyWiFiConnectionManager.GetInstance().GetLinkedPrinter();

                            UpdateDeviceConnectionInfo(oPrint.IsLinkedToPrinter, oPrint);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Thread-safe wrapper around _UpdateDeviceConnectionInfo.
        /// </summary>
        private void UpdateDeviceConnectionInfo(bool bState, HyPrint_WiFi wifiInstace)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action<bool, HyPrint_WiFi>(_UpdateDeviceConnectionInfo), new object[] { bState, wifiInstace });
                return;
            }

            _UpdateDeviceConnectionInfo(bState, wifiInstace);
        }


        /// <summary>
        /// Holds the grid lock only; unlike _UpdateDeviceList, it does not take the manager's
        /// device lock.
        /// </summary>
        private void _UpdateDeviceConnectionInfo(bool bState, HyPrint_WiFi wifiInstace)
        {
            lock (m_AsyncGridLock)
            {
                HyPrint_WiFi oLinkedDevice = HyWiFiConnectionManager.GetInstance().GetLinkedPrinter();

                if (oLinkedDevice != null)
                {
                    // 전체 리스트에서 Linked된 프린터를 맨 위로 올립니다.
                    DataGridViewRow[] backup = new DataGridViewRow[printerList.Rows.Count];
                    // Rows are copied out before Clear so they can be re-added behind the linked
                    // printer; AddGridView recomputes each printer's linked flag and skips the
                    // linked printer's address on re-add.
                    printerList.Rows.CopyTo(backup, 0);

                    printerList.Rows.Clear();
                    AddGridView(oLinkedDevice);

                    foreach (DataGridViewRow row in backup)
                    {
                        HyPrint_WiFi oItem = row.Tag as HyPrint_WiFi;
                        AddGridView(oItem);
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in printerList.Rows)
                    {
                        HyPrint_WiFi oItem = row.Tag as HyPrint_WiFi;
                        if (oItem.Equals(wifiInstace))
                        {
                            // In this branch oLinkedDevice is null, so bState always ends up
                            // false, and the matching row's printer is marked as not linked.
                            bState = (oLinkedDevice == null ? false : (oLinkedDevice.RemoteAddress.Equals(wifiInstace.RemoteAddress)));

                            // The text is blanked because the status column is drawn by
                            // printerList_CellPainting, which reads IsLinkedToPrinter from the row
                            // Tag; Invalidate triggers that repaint.
                            row.Cells[(int)GridColumnIndex.ColumnStatus].Value = "";

                            wifiInstace.IsLinkedToPrinter = bState;
                            row.Tag = wifiInstace;

                            printerList.Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thread-safe wrapper; every change to the manual-connect button and title state goes
        /// through here.
        /// </summary>
        private void UpdateManualConnectButtonState(HyWiFiConnectionManager.HyConnectionResult result)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action<HyWiFiConnectionManager.HyConnectionResult>(_UpdateManualConnectButtonState), new object[] { result });
                return;
            }

            _UpdateManualConnectButtonState(result);
        }

        private void _UpdateManualConnectButtonState(HyWiFiConnectionManager.HyConnectionResult result)
        {
            // UpdateIpAddressAndButton runs before the switch so that the cases below can override
            // its button text, as the connecting case does.
            m_ButtonState = result;
            UpdateIpAddressAndButton();
            switch (result)
            {
                // 연결 해제 상태 
                case HyWiFiConnectionManager.HyConnectionResult.Disconnected:
                    {
                        btnManualConnect.Enabled = true;
                        this.Text = string.Format(m_strTitlebarFormat_NotConnected,
                                HyLanguageManager.GetInstance().GetText("HYFRM_WIFI_CONNECTION"), "", "");
                        break;
                    }

                // 연결 실패
                case HyWiFiConnectionManager.HyConnectionResult.ConnectFailed:
                // Both failure kinds show the same modal error box; the title is left unchanged.
                case HyWiFiConnectionManager.HyConnectionResult.LinkFailed:
                    {
                        btnManualConnect.Enabled = true;
                        HyCommomMessageBox.ShowNormalMessageBox(MessageBoxIcon.Error, HyLanguageManager.GetInstance().GetText("msg_fail_connect_ip_address"), MessageBoxButtons.OK, true);
                        break;
                    }

                // 연결됨
                case HyWiFiConnectionManager.HyConnectionResult.Linked:
                    {
                        btnManualConnect.Enabled = true;
                        HyLanguageManager oMgr = HyLanguageManager.GetInstance();
                        HyPrint_WiFi oPrint = HyWiFiConnectionManager.GetInstance().GetLinkedPrinter();
                        if (oPrint != null)
                        {
                            this.Text = string.Format(m_strTitlebarFormat_Connected,
                                    oMgr.GetText("HYFRM_WIFI_CONNECTION"),
                                    (       oPrint.IsLinkedToPrinter == true ? oMgr.GetText("HYFRM_WIFI_GRID_STATUS_TEXT") : ""       ),
                                            oPrint.DisplyName);
                        }
                        // Rebuilding the list moves the newly linked printer to the top of the
                        // grid; the call runs synchronously because this code is already on the UI
                        // thread.
                        UpdateDeviceList(HyWiFiConnectionManager.GetInstance().FoundPrinters);
                        break;
                    }

                // 연결 시도중
                case HyWiFiConnectionManager.HyConnectionResult.TryConnecting:
                // While a connection is in progress, the button is disabled and shows the
                // connecting text, so it cannot start a second attempt.
                case HyWiFiConnectionManager.HyConnectionResult.Conencted:
                    {
                        btnManualConnect.Enabled = false;
                        btnManualConnect.Text = HyLanguageManager.GetInstance().GetText("HYFRM_WIFI_MANUAL_CONNECT_BUTTON_CONNECTING");
                        break;
                    }

                // 다른 프린터로 접속 했을 경우 
                case HyWiFiConnectionManager.HyConnectionResult.DifferentDevice:
                    {
                        // eSelectedDevice is read but not used in this case.
                        HyDeviceName eSelectedDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

                        string strMsg = HyLanguageManager.GetInstance().GetText("msg_different_printer");

                        // Machine selection is requested once the OK box is confirmed.
                        if (HyCommomMessageBox.ShowNormalMessageBox(MessageBoxIcon.Warning, strMsg, MessageBoxButtons.OK, true) == DialogResult.OK)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MACHINE_SELECT);
                        }
                        btnManualConnect.Enabled = true;
                        
                        break;
                    }
            }

            // Repaints the button after its text or Enabled state has changed.
            btnManualConnect.RefreshContent();
            btnManualConnect.Invalidate();
        }

        /// <summary>
        /// Keeps each control's current point size and swaps only the family taken from
        /// HyFontManager.
        /// </summary>
        private void UpdateFont()
        {
            FontFamily fontFamily = HyFontManager.GetInstance().GetFontFamily();
            this.Font = new Font(fontFamily, this.Font.Size);
            tabAutoPage.Font = new Font(fontFamily, tabAutoPage.Font.Size);
            tabManualPage.Font = new Font(fontFamily, tabManualPage.Font.Size);

            hyIndicatorLabel.Font = new Font(fontFamily, hyIndicatorLabel.Font.Size);
            btnSearch.Font = new Font(fontFamily, btnSearch.Font.Size);
        }
        #endregion                                                        // Private Functions

        #region IHyFormeEditor Members

        /// <summary>
        /// Sets all user-visible texts for the current language and always resets the title to the
        /// not-connected form; a later Linked result rewrites it.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            UpdateFont();

            HyLanguageManager oMgr = HyLanguageManager.GetInstance();

            this.Text = string.Format(m_strTitlebarFormat_NotConnected, oMgr.GetText("HYFRM_WIFI_CONNECTION"), "", "");

            tabAutoPage.Text = oMgr.GetText("HYFRM_WIFI_TAB_AUTO_CONNECTION");
            tabManualPage.Text = oMgr.GetText("HYFRM_WIFI_TAB_MANUAL_CONNECTION");
            hyIndicatorLabel.Text = oMgr.GetText("HYFRM_WIFI_PROGRESS_SEARCHING");
            btnSearch.Text = oMgr.GetText("HYFRM_WIFI_TAB_AUTO_BTN_SEARCH");

            // Headers are matched by column index through GridColumnIndex, so they stay correct
            // only while the designer's column order matches the enum.
            for (int i = 0; i < printerList.Columns.Count; ++i)
            {
                switch (i)
                {
                    case (int)GridColumnIndex.ColumnPrinterName:
                        {
                            printerList.Columns[i].HeaderText = oMgr.GetText("HYFRM_WIFI_GRID_PRINTER_NAME");
                            break;
                        }

                    case (int)GridColumnIndex.ColumnAddress:
                        {
                            printerList.Columns[i].HeaderText = oMgr.GetText("HYFRM_WIFI_GRID_IP_ADDRESS");
                            break;
                        }

                    case (int)GridColumnIndex.ColumnStatus:
                        {
                            printerList.Columns[i].HeaderText = oMgr.GetText("HYFRM_WIFI_GRID_STATUS");
                            break;
                        }
                }
            }
        }

        public void RefreshStatus() { }
        /// <summary>
        /// Registration happens from the Shown handler and is undone by UnRegisterEditor using the
        /// same key.
        /// </summary>
        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
        }

        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
        }
        #endregion                                                    // IHyFormeEditor Members

        #region UI EventsHandler
        /// <summary>
        /// 폼이 로드될 때 발생하는 핸들러입니다.
        /// </summary>
        private void HyFrmWiFi_Load(object sender, EventArgs e)
        {
            // Layout runs first because it creates the overlay button that CellPainting needs and
            // wires up the grid's events; language and fonts are applied afterwards.
            UpdateUserInterfaceLayout();
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
        }

        private void GridTest()
        {
        }

        private void UpdateUserInterfaceLayout()
        {
            // Overrides the designer's page background color for both tabs.
            Color darkGrayFormColor = Color.FromArgb(238, 238, 238);

            tabAutoPage.BackColor = darkGrayFormColor;
            tabManualPage.BackColor = darkGrayFormColor;

            // The overlay button is created only once; the Contains check below keeps it from
            // being added to the grid twice.
            if (m_TextWithImageButton == null)
            {
                m_TextWithImageButton = new HyTextWithImageButton();
                m_TextWithImageButton.Visible = false;
                m_TextWithImageButton.ButtonText = HyLanguageManager.GetInstance().GetText("HYFRM_WIFI_GRID_BUTTON_DISCONNECT");

                HyImageButton.HyImageButtonStyle style = m_TextWithImageButton.ImageButton.m_ButtonStyle;
                style.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.GradientColor;
                style.m_Style = HyImageButton.HyImageButtonBorderStyle.Rectangle;

                m_TextWithImageButton.ImageButton.UpdateTheme();
                m_TextWithImageButton.ImageButton.RefreshContent();
            }

            if (printerList.Controls.Contains(m_TextWithImageButton) == false)
            {
                printerList.Controls.Add(m_TextWithImageButton);
            }

            // These handlers, and btnSearch.Click further down, are added without a guard, so this
            // method must run only once (it is called from Load).
            printerList.CellPainting += new DataGridViewCellPaintingEventHandler(printerList_CellPainting);
            printerList.Scroll += new ScrollEventHandler(printerList_Scroll);
            printerList.MouseMove += new MouseEventHandler(printerList_MouseMove);
            printerList.MouseClick += new MouseEventHandler(printerList_MouseClick);

            // ColumnHeader 스타일 업데이트

            printerList.ColumnHeadersDefaultCellStyle.Font = new Font(tabAutoPage.Font.FontFamily, 11f, FontStyle.Bold, GraphicsUnit.Point);

            for (int i = 0; i < printerList.Columns.Count; ++i)
            {
                // Size
                switch (i)
                {
                    case (int)GridColumnIndex.ColumnPrinterName:
                        {
                            // Widths come from the current client width: at 500 px, name gets 275,
                            // address 125, and status 500 − (125 + 275) − 3 = 97, leaving the
                            // three columns 3 px short of the client width.
                            printerList.Columns[i].Width = (int)(printerList.ClientRectangle.Width * 0.55f);
                            break;
                        }
                    case (int)GridColumnIndex.ColumnAddress:
                        {
                            printerList.Columns[i].Width = (int)(printerList.ClientRectangle.Width * 0.25f);
                            break;
                        }
                    case (int)GridColumnIndex.ColumnStatus:
                        {
                            int width = (int)(printerList.ClientRectangle.Width * 0.25f) + (int)(printerList.ClientRectangle.Width * 0.55f);
                            printerList.Columns[i].Width = printerList.ClientRectangle.Width - width - 3;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }


                // Default Alignment
                printerList.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            printerList.BackgroundColor = m_clGridBackColor;
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            cellStyle.Font = new Font(tabAutoPage.Font.FontFamily, 10f, FontStyle.Regular, GraphicsUnit.Point);
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            printerList.RowsDefaultCellStyle = cellStyle;

            // Only one row can be selected at a time, which matches the single linked printer.
            printerList.MultiSelect = false;

            // Manual Connect button Theme
            HyImageButton.HyImageButtonStyle manualConnectStyle = btnManualConnect.m_ButtonStyle;
            manualConnectStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.GradientColor;
            manualConnectStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.Rectangle;

            btnManualConnect.UpdateTheme();
            btnManualConnect.RefreshContent();

            btnSearch.Click += new EventHandler(btnSearch_Click);

            HyImageButton.HyImageButtonStyle searchButtonStyle = btnSearch.m_ButtonStyle;
            searchButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.GradientColor;
            searchButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.Rectangle;

            btnSearch.UpdateTheme();
            btnSearch.RefreshContent();
        }
        #endregion

        #region Grid Events Handler

        /// <summary>
        /// Classifies a grid point by hit testing. Any point inside a status cell counts as the
        /// button, not just the drawn image. In a name cell, only points with X greater than cell
        /// width − 30 count as the nickname icon.
        /// </summary>
        private MousePickedType IsMouseHoveredInButtonBound(DataGridView gridView, Point ptMouse)
        {
            // Row
            int iRow = gridView.HitTest(ptMouse.X, ptMouse.Y).RowIndex;
            int iColumn = gridView.HitTest(ptMouse.X, ptMouse.Y).ColumnIndex;

            if (iColumn == (int)GridColumnIndex.ColumnPrinterName && iRow > -1 && iRow != printerList.NewRowIndex)
            {
                DataGridViewCell targetCell = printerList.Rows[iRow].Cells[(int)GridColumnIndex.ColumnPrinterName];

                Rectangle cell = printerList.GetCellDisplayRectangle(iColumn, iRow, false);
                Rectangle nickNameArea = cell;
                nickNameArea.Width -= cell.Width / 3;
                // Compares a grid X with the cell width, which works only because the name column
                // is first and row headers are hidden. With a 275 px cell, clicks at X > 245 hit
                // the icon, which is painted from about X 240 to 265 in a 32 px row.
                if (ptMouse.X > cell.Width - 30)
                {
                    return MousePickedType.NickName;
                }
            }
            else if (iColumn == 2 && iRow > -1 && iRow != printerList.NewRowIndex)
            {
                return MousePickedType.ImageButton;
            }


            return MousePickedType.None;
        }

        void printerList_MouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks act; other buttons are ignored.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            DataGridView gridView = (DataGridView)sender;
            int iRow = gridView.HitTest(e.X, e.Y).RowIndex;
            int iColumn = gridView.HitTest(e.X, e.Y).ColumnIndex;

            MousePickedType eWhatDidUserPicked = IsMouseHoveredInButtonBound(gridView, e.Location);

            if (eWhatDidUserPicked == MousePickedType.ImageButton)
            {
                // The printer comes from the clicked row, not the selected row, because the button
                // can be clicked on any row.
                HyPrint_WiFi oPrinter = printerList.Rows[iRow].Tag as HyPrint_WiFi;

                // 버튼 클릭을 모든 Row에 대해 다 할수 있기 때문에 
                // oPrinter는 선택된 Row의 프린터인지 Disconnect를 클릭한 Row의 프린터가 되어 한다.
                HyLanguageManager oLanguageMgr = HyLanguageManager.GetInstance();
                HyWiFiConnectionManager oWiFiMgr = HyWiFiConnectionManager.GetInstance();

                // Clicking a linked row disconnects it, resets the title and manual button to the
                // disconnected state, and then broadcasts the unplug command.
                if (oPrinter.IsLinkedToPrinter == true)
                {
                    HyWiFiConnectionManager.GetInstance().DisconnectLinkedPrinter();
                    oWiFiMgr.DisconnectLinkedPrinter(oPrinter, true);
                    this.Text = string.Format(m_strTitlebarFormat_NotConnected,
                            oLanguageMgr.GetText("HYFRM_WIFI_CONNECTION"), "", "");
                    UpdateManualConnectButtonState(HyWiFiConnectionManager.HyConnectionResult.Disconnected);
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MIRETO_UNPLUGIN);
                }
                else
                {
                    if(oWiFiMgr.GetLinkedPrinter() != null)
                    {
                        // If the manager already holds this printer as linked but the row is not
                        // flagged, a disposed printer is reconnected by address; otherwise
                        // monitoring is restarted on the existing object.
                        if (oWiFiMgr.GetLinkedPrinter().Equals(oPrinter))
                        {
                            if (oPrinter.IsDisposed)
                            {
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_TRY_CONNECT, oPrinter.RemoteAddress);
                            }
                            else
                            {
                                oWiFiMgr.BeginMonitor(oPrinter);
                            }
                        }
                        else
                        {
                            // A different printer is linked, so it is disconnected first and a
                            // connection to the clicked row's address is requested.
                            oWiFiMgr.DisconnectLinkedPrinter(oWiFiMgr.GetLinkedPrinter(), true);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_TRY_CONNECT, oPrinter.RemoteAddress);
                        }
                    }
                    else
                    {
                        if (oPrinter.IsDisposed)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_TRY_CONNECT, oPrinter.RemoteAddress);
                        }
                        else
                        {
                            oWiFiMgr.BeginMonitor(oPrinter);
                        }
                    }

                    // The title is set to the clicked printer right away; a later Linked result
                    // from UpdateStatus rewrites it with the current status text.
                    this.Text = string.Format(m_strTitlebarFormat_Connected,
                        oLanguageMgr.GetText("HYFRM_WIFI_CONNECTION"),
                        (oPrinter.IsLinkedToPrinter == true ? oLanguageMgr.GetText("HYFRM_WIFI_GRID_STATUS_TEXT") : ""),
                        oPrinter.DisplyName);
                }
            }
            else if (eWhatDidUserPicked == MousePickedType.NickName)
            {
                HyPrint_WiFi oPrinter = printerList.Rows[iRow].Tag as HyPrint_WiFi;
                HyLanguageManager oLanguageMgr = HyLanguageManager.GetInstance();
                HyWiFiConnectionManager oWiFiMgr = HyWiFiConnectionManager.GetInstance();

                if (oPrinter.IsLinkedToPrinter == true)
                {
                    // Nicknames longer than 21 characters are cut down, e.g. a 25-character entry
                    // keeps its first 21; if the dialog is cancelled, nothing changes.
                    int nMaxCharacters = 21;
                    string strOriginTitile = oPrinter.NickName;
                    string strTitleMessage = string.Format(HyLanguageManager.GetInstance().GetText("msg_input_nickname_limit_chareacters"), nMaxCharacters);
                    if (System.Windows.Forms.DialogResult.OK == HyCommomMessageBox.ShowInputMessageBox(HyLanguageManager.GetInstance().GetText("title_nickname_dlg"), strTitleMessage, ref strOriginTitile))
                    {
                        if (strOriginTitile.Length > nMaxCharacters)
                        {
                            strOriginTitile = strOriginTitile.Substring(0, nMaxCharacters);
                        }

                        oPrinter.NickName = strOriginTitile;
                        // The nickname is stored in the general options under both the printer's
                        // address and MAC address.
                        HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UpdateNetworkNickName(
                            oPrinter.RemoteAddress, oPrinter.RemoteMacAddress, oPrinter.NickName);

                        printerList.Rows.Clear();
                        UpdateDeviceList(HyWiFiConnectionManager.GetInstance().FoundPrinters);
                        // Called directly rather than through the wrapper, because a mouse handler
                        // already runs on the UI thread; this refreshes the title with the new
                        // display name.
                        _UpdateManualConnectButtonState(HyWiFiConnectionManager.HyConnectionResult.Linked);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_EDIT_NICKNAME, strOriginTitile);
                    }

                    return;
                }

                // 연결된 프린터만 닉네임을 변경할 수 있도록 노티합니다.
                HyCommomMessageBox.ShowNormalMessageBox(HyLanguageManager.GetInstance().GetText("msg_edit_nickname_warning"), MessageBoxButtons.OK, true);
            }
        }

        void printerList_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Starts a full search through the manager and then shows the indicator, whose state still
        /// comes from IsSearchingNow.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            HyWiFiConnectionManager.GetInstance().ProceedFullSearch();
            UpdateIndicator(true);
        }

        void printerList_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the overlay button aligned with the current cell while it is visible; a
            // current cell must exist when this runs.
            if (m_TextWithImageButton != null && m_TextWithImageButton.Visible == true)
            {
                Rectangle cellDisplayRectangle = printerList.GetCellDisplayRectangle(printerList.CurrentCell.ColumnIndex, printerList.CurrentCell.RowIndex, true);

                m_TextWithImageButton.Location = cellDisplayRectangle.Location;
                m_TextWithImageButton.Size = cellDisplayRectangle.Size;
            }
        }

        /// <summary>
        /// Draws the status column as a button and the name column with an edit icon. e.Handled is
        /// set in both cases so the default painting does not draw over them.
        /// </summary>
        void printerList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == (int)GridColumnIndex.ColumnStatus && e.RowIndex > -1 && e.RowIndex != printerList.NewRowIndex)
            {
                Rectangle paintRect = e.CellBounds;
                Bitmap bitmap = null;
                int x = 0, y = 0;

                x = paintRect.X;
                // y comes from e.CellBounds, so it follows the row's displayed position while
                // scrolling.
                y = paintRect.Y;

                HyPrint_WiFi oPrinter = printerList.Rows[e.RowIndex].Tag as HyPrint_WiFi;
                bool bState = oPrinter.IsLinkedToPrinter;
                // The shared overlay is re-texted for each row before its bitmap is rendered, so
                // each cell shows connect or disconnect according to its own printer's flag.
                m_TextWithImageButton.ButtonText = HyLanguageManager.GetInstance().GetText(bState == true ? "HYFRM_WIFI_GRID_BUTTON_DISCONNECT" : "HYFRM_WIFI_GRID_BUTTON_CONNECT");
                // The button is 4 px smaller than the cell and drawn 2 px inset; a 97×32 cell gets
                // a 93×28 image at (x + 2, y + 2).
                m_TextWithImageButton.ImageButton.Size = new Size(paintRect.Width - 4, paintRect.Height - 4);
                bitmap = m_TextWithImageButton.ImageButton.GetBitmapImage(HyImageButton.HyImageButtonState.Normal);

                // Default background, borders and selection are painted first so that the bitmap
                // lands on top of them.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                if (bitmap != null)
                {
                    e.Graphics.DrawImage(bitmap, x + 2, y + 2);
                }

                e.Handled = true;

                return;
            }
            else if (e.ColumnIndex == (int)GridColumnIndex.ColumnPrinterName && e.RowIndex > -1 && e.RowIndex != printerList.NewRowIndex)
            {
                Rectangle backGrounRect = e.CellBounds;
                // Only the left two thirds of the cell get default painting; the right third is
                // left for the edit icon.
                backGrounRect.Width -= e.CellBounds.Width / 3;

                Rectangle rect = e.CellBounds;
                rect.X += backGrounRect.Width;
                rect.Width = (e.CellBounds.Width / 3)-5;
                // In a 32 px row the icon height is 25 (32 × 0.8, truncated) and it is centered
                // with (32 − 25) / 2 = 3 px above it.
                rect.Height = (int)(e.CellBounds.Height * 0.8f);
                rect.Y += (e.CellBounds.Height-rect.Height)/2;

                m_NickNameEditRect = new Rectangle(rect.Location, rect.Size);
                m_NickNameEditRect.Width = m_NickNameEditRect.Height;
                // X is measured from the cell width rather than CellBounds.X, which places the
                // icon correctly only in the first column; in a 275 px cell it starts at 275 − 25
                // − 10 = 240.
                m_NickNameEditRect.X = e.CellBounds.Width- m_NickNameEditRect.Height-10;

                e.Paint(backGrounRect, DataGridViewPaintParts.All);
                e.Graphics.DrawImage(Ralrabex.Properties.Resources.basicsetting_inactive, m_NickNameEditRect);

                e.Handled = true;
            }
        }

        #endregion                                                       // Grid Events Handler

        /// <summary>
        /// Adds a row for the printer unless one with the same RemoteAddress already exists, so
        /// repeated calls never create duplicate rows.
        /// </summary>
        void AddGridView(HyPrint_WiFi wifi)
        {
            foreach (DataGridViewRow row in printerList.Rows)
            {
                HyPrint_WiFi oItem = row.Tag as HyPrint_WiFi;
                if (oItem.RemoteAddress.Equals(wifi.RemoteAddress))
                {
                    return;
                }
            }

            HyPrint_WiFi linkedDevice = HyWiFiConnectionManager.GetInstance().GetLinkedPrinter();
            // The linked flag is recomputed against the manager's linked printer and written onto
            // the printer object itself, which CellPainting and the click handler later read.
            bool bState = (linkedDevice != null && linkedDevice.RemoteAddress.Equals(wifi.RemoteAddress));
            object[] arrPrinter = CreatePrintItem(wifi);
            DataGridViewRow gridViewRow = new DataGridViewRow();
            gridViewRow.CreateCells(printerList, arrPrinter);

            gridViewRow.Height = m_nRowHeight;

            wifi.IsLinkedToPrinter = bState;
            // Blanked because CreatePrintItem ran before the flag was updated, and the status cell
            // is drawn by CellPainting anyway.
            gridViewRow.Cells[(int)GridColumnIndex.ColumnStatus].Value = "";
            gridViewRow.Tag = wifi;

            DataGridViewCell firstCell = gridViewRow.Cells[(int)GridColumnIndex.ColumnPrinterName];
            firstCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            firstCell.Style.Padding = new Padding(m_nFirstColumnPaddingLeft, 0, 0, 0);

            printerList.Rows.Add(gridViewRow);
        }

        /// <summary>
        /// Builds one value per GridColumnIndex value, placed at that value's index, so the array
        /// lines up with the grid columns.
        /// </summary>
        private object[] CreatePrintItem(HyPrint_WiFi oItem)
        {
            HyLanguageManager oMgr = HyLanguageManager.GetInstance();

            object[] objData = new object[Enum.GetValues(typeof(GridColumnIndex)).Length];
            foreach (GridColumnIndex eIndex in Enum.GetValues(typeof(GridColumnIndex)))
            {
                switch (eIndex)
                {
                    case GridColumnIndex.ColumnAddress: objData[(int)eIndex] = oItem.RemoteAddress; break;
                    case GridColumnIndex.ColumnPrinterName: objData[(int)eIndex] = oItem.DisplyName; break;
                    case GridColumnIndex.ColumnStatus: objData[(int)eIndex] = oItem.IsLinkedToPrinter == true ? oMgr.GetText("HYFRM_WIFI_GRID_STATUS_TEXT") : " "; break;
                }
            }

            return objData;
        }

        /// <summary>
        /// Registers this form in the form-editor manager once it is first displayed.
        /// </summary>
        private void HyFrmWiFi_Shown(object sender, EventArgs e)
        {
            RegisterEditor();
        }


        /// <summary>
        /// The close is always cancelled, so the form object survives; after stopping the indicator
        /// animation, the CMD_FORM_WIFI_CONNECTION command with false is sent instead.
        /// </summary>
        private void HyFrmWiFi_FormClosing(object sender, FormClosingEventArgs e)
        {
            hyIndicatorLabel.StopIndicator();

            e.Cancel = true;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_WIFI_CONNECTION, false);
        }

        /// <summary>
        /// Fires both when the form is shown and when it is hidden, and resyncs the indicator and
        /// grid from the manager each time.
        /// </summary>
        private void HyFrmWiFi_VisibleChanged(object sender, EventArgs e)
        {
            UpdateIndicator(HyWiFiConnectionManager.GetInstance().IsSearchingNow);
            UpdateDeviceList(HyWiFiConnectionManager.GetInstance().FoundPrinters);
        }

        private void btnManualConnect_Click(object sender, EventArgs e)
        {
            HyWiFiConnectionManager connectionMgr = HyWiFiConnectionManager.GetInstance();

            string strIpAddr = string.Format("{0}.{1}.{2}.{3}", tbIpAddress1.Text, tbIpAddress2.Text, tbIpAddress3.Text, tbIpAddress4.Text);

            // 연결됬을 경우 
            if (connectionMgr.GetLinkedPrinter() != null)
            {
                HyWiFiConnectionManager.GetInstance().DisconnectLinkedPrinter();
                UpdateManualConnectButtonState(HyWiFiConnectionManager.HyConnectionResult.Disconnected);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_MIRETO_UNPLUGIN);
            }
            else
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_TRY_CONNECT, strIpAddr);
            }
        }

        /// <summary>
        /// Compares the typed address with the linked printer's address. On a match the controls
        /// show the linked state; otherwise they show the disconnected title, while the boxes stay
        /// locked as long as any printer is linked.
        /// </summary>
        private void tbIpAddress_ValidationComplete(object sender, ValidatingResultArgs e)
        {
            string strIpAddr = string.Format("{0}.{1}.{2}.{3}", tbIpAddress1.Text, tbIpAddress2.Text, tbIpAddress3.Text, tbIpAddress4.Text);
            HyPrint_WiFi oPrinter = HyWiFiConnectionManager.GetInstance().GetLinkedPrinter();
            if (oPrinter != null && oPrinter.RemoteAddress.Equals(strIpAddr))
            {
                UpdateManualConnectButtonState(HyWiFiConnectionManager.HyConnectionResult.Linked);
            }
            else
            {
                UpdateManualConnectButtonState(HyWiFiConnectionManager.HyConnectionResult.Disconnected);
            }
        }

        /// <summary>
        /// Runs the same address check after every text change in any octet box, passing an empty
        /// args object.
        /// </summary>
        private void tbIpAddress_TextChanged(object sender, EventArgs e)
        {
            ValidatingResultArgs args = new ValidatingResultArgs();
            this.tbIpAddress_ValidationComplete(sender, args);
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
