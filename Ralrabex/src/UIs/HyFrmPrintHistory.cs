/*
 * Shows recent print records read from the database in a list, lets the user pick how many to
 * view, re-sorts on a header click and opens a report for a double-clicked record. The form
 * registers with the editor manager when shown and unregisters when closed. It reloads the list on
 * every activation, after a view-count change and after a header click. Each load opens the
 * database connection, reads at most HistoryOption.RemainCount rows, fills the list view and
 * closes the connection again. A close by the user is cancelled and the window is kept for reuse.
 */
using Ralrabex.Properties;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs
{
    public partial class HyFrmPrintHistory : Form, IHyFormEditor
    {
        /// <summary>
        /// Key under which the form is stored in HyFormEditorManager; RegisterEditor and
        /// UnRegisterEditor must pass the same string.
        /// </summary>
        const string HY_FORM_EDITOR_NAME = "HyFrmPrintHistory";

        /// <summary>
        /// Texts and theme colours are applied right after InitializeComponent, because both write
        /// to controls that it creates.
        /// </summary>
        public HyFrmPrintHistory()
        {
            InitializeComponent();
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
            UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Property.ThemeType);
        }

        /// <summary>
        /// Command notifications from the editor manager change nothing on this form.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {

        }

        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {

        }

        /// <summary>
        /// Title, label and column headers are all looked up by key in HyLanguageManager's current
        /// language.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            HyLanguageManager langManager = HyLanguageManager.GetInstance();

            this.Text = langManager.GetText("HyFrmPrintHistoryTitle");
            lblNumberOfView.Text = langManager.GetText("lblNumberOfView");

            // The array order gives the column order passed to SetColumnText: index, preview,
            // name, filament cost, elapsed time, date.
            string[] columsText = new string[] 
            {
                langManager.GetText("lblPrintHistory_Index"), 
                langManager.GetText("lblPrintHistory_Preview"), 
                langManager.GetText("lblPrintHistory_Name"), 
                langManager.GetText("lblPrintHistory_FilamentCost"), 
                langManager.GetText("lblPrintHistory_ElapsedTime"), 
                langManager.GetText("lblPrintHistory_Date") 
            };

            hyListView.SetColumnText(columsText);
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

        /// <summary>
        /// Panel colours come from the profile's print-history theme constants, and the list view
        /// then restyles itself.
        /// </summary>
        public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme)
        {
            panel2.BackColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.PRINT_HISTORY_BACK_COLOR;
            panel2.ForeColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.PRINT_HISTORY_FORE_COLOR;
            // The label copies panel2's foreground so that it changes together with the panel.
            this.lblNumberOfView.ForeColor = panel2.ForeColor;

            hyListView.UpdateTheme();
        }

        /// <summary>
        /// Paired with the registration in the Shown handler, so the manager does not keep a closed
        /// form.
        /// </summary>
        private void HyFrmPrintHistory_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterEditor();
        }

        /// <summary>
        /// Registration waits until the form is first shown; the list is then loaded for the first
        /// display.
        /// </summary>
        private void HyFrmPrintHistory_Shown(object sender, EventArgs e)
        {
            RegisterEditor();
            this.LoadRecentHistory();            
        }

        /// <summary>
        /// Opens the connection, reads the rows in descending order, fills the list, then closes
        /// the connection. The horizontal scrollbar is hidden again after each refill.
        /// </summary>
        void LoadRecentHistory()
        {
            HyDatabaseManager.GetInstance().ConnectDatabase();

            // The row limit is HistoryOption.RemainCount; the ViewCount set by the combo box only
            // chooses the list layout.
            DataTable t = HyDatabaseManager.GetInstance().LoadRecentHistory(HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.RemainCount, SQLSearchOrder.descending);

            this.hyListView.LoadRowDataItemFromDataTable(t);

            HyDatabaseManager.GetInstance().DisConnectDatabase();

            hyListView.InnerListView.HideHorizontalScrollBar();
        }

        private void HyFrmPrintHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user is cancelled, so the window is kept. The host is told through
            // CMD_VIEW_PRINT_HISTORY with false.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_PRINT_HISTORY, false);
            }
        }

        private void hyListView_ItemDoubleClicked(object sender, HyCustomListItemEArgs e)
        {
            
        }

        /// <summary>
        /// The button is hidden in the designer. When clicked, it writes one sample record built
        /// from the current device, material, print, speed and temperature options, then reloads
        /// the list.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) //UIValueTest
        {
            HyOptionManager optMgr = HyOptionManager.GetInstance();
            HyDatabaseManager dbMgr = HyDatabaseManager.GetInstance();

            // The connection is closed before LoadRecentHistory, which opens its own connection.
            dbMgr.ConnectDatabase();

            HistoryRecordBase h = null;
            HyPrintingMethod method = optMgr.PrintSetting.SelectedDevice.GetPrintingMethod();
            switch (method)
            {
                case HyPrintingMethod.FDM:
                    {
                        h = new HistoryRecord_FDM();
                        break;
                    }

                case HyPrintingMethod.SLA:
                    {
                        break;
                    }
            }

            // Random.Next(1, 100) returns 1 to 99, so repeated clicks mostly give different model
            // names, for example "test42".
            h.ModelName = "test" + new Random().Next(1, 100).ToString();
            h.FileName = "test.stl";

            h.Company = "examplecorp";
            h.Department = "npd";
            h.Person = "jdoe";

            h.RalrabexVersion = "Ralrabex 2.5.0";
            h.SliceEngineVersion = "1.0";
            h.FirmwareVersion = "2.0";

            h.DeviceOption = optMgr.Current.Device;
            h.MaterialOption = optMgr.Current.Material;
            h.PrintOption = optMgr.Current.PrintOption;
            h.SpeedOption = optMgr.Current.Speed;
            h.TemperatureOption = optMgr.Current.Temperature;

            h.MaterialCostLength = 0.1f;
            h.MaterialCostWeight = 0.1f;

            // The TimeSpan(long) constructor counts 100-nanosecond ticks, so 1000 ticks is 0.1 ms.
            h.ExpectedPrintTime = new TimeSpan(1000);
            h.ElapsedTime = new TimeSpan(1000);

            h.PrintStart = DateTime.Now;
            h.PrintEnd = DateTime.Now;
            h.PrintDate = DateTime.Now;

            h.PrintPreviewImage = new Bitmap(100, 100);

            HyDatabaseManager.GetInstance().AddHistoryRecord(h);

            dbMgr.DisConnectDatabase();

            LoadRecentHistory();
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected; that case is ignored.
        /// </summary>
        private void cbViewCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbViewCount.SelectedIndex != -1)
            {
                int count = 10;
                // Each item is "5", "10" or "20", so the parse succeeds. A failed parse would set
                // count to 0, not keep the 10.
                int.TryParse(cbViewCount.SelectedItem.ToString(), out count);

                // The chosen count is stored in the general options, and the Load handler reads it
                // back into the combo box.
                HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.ViewCount = count;

                ListViewType viewType = ListViewType.Normal;
                // Example: picking "5" stores 5 and selects Large_Thumbnail, and "20" selects
                // Detail. Any other value keeps Normal.
                switch (count)
                {
                    case 5:
                        {
                            viewType = ListViewType.Large_Thumbnail;
                            break;
                        }
                    case 10:
                        {
                            viewType = ListViewType.Normal;
                            break;
                        }
                    case 20:
                        {
                            viewType = ListViewType.Detail;
                            break;
                        }
                }

                hyListView.SetListViewType(viewType);

                LoadRecentHistory();
            }
        }

        /// <summary>
        /// When the stored count matches an item, setting SelectedItem raises SelectedIndexChanged,
        /// which applies the layout and loads the list.
        /// </summary>
        private void HyFrmPrintHistory_Load(object sender, EventArgs e)
        {
            cbViewCount.SelectedItem = HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.ViewCount.ToString();
        }

        /// <summary>
        /// Reloading on every activation means records written while the form was inactive appear
        /// when it regains focus.
        /// </summary>
        private void HyFrmPrintHistory_Activated(object sender, EventArgs e)
        {
            LoadRecentHistory();
        }

        /// <summary>
        /// Only the direction of the click is passed to the query. For example, Descending asks for
        /// the rows in descending order, and any other order asks for ascending. A null table
        /// leaves the current rows in place.
        /// </summary>
        private void hyListView_ColumnHeaderClicked(object sender, HyCustomListHeaderClickedEArgs e)
        {
            HyDatabaseManager.GetInstance().ConnectDatabase();

            DataTable t = null;
            if (e.SortingOrder == SortingOrder.Descending)
            {
                t = HyDatabaseManager.GetInstance().LoadRecentHistory(HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.RemainCount, SQLSearchOrder.descending);
            }
            else
            {
                t = HyDatabaseManager.GetInstance().LoadRecentHistory(HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.RemainCount, SQLSearchOrder.ascending);
            }

            if (t != null)
            {
                this.hyListView.LoadRowDataItemFromDataTable(t);
            }

            HyDatabaseManager.GetInstance().DisConnectDatabase();
        }

        /// <summary>
        /// The selected device's printing method picks the report settings dialog. DLP and FDM each
        /// have one, and other methods open nothing.
        /// </summary>
        private void hyListView_ListItemMouseDoubleClicked(object sender, HyCustomListItemEArgs e)
        {
            HyPrintingMethod method = HyOptionManager.GetInstance().PrintSetting.SelectedDevice.GetPrintingMethod();
            Form showDlg = null;
            if (method == HyPrintingMethod.DLP)
            {
                showDlg = new HyFrmReportSetting_DLP();
            }
            else if (method == HyPrintingMethod.FDM)
            {
                showDlg = new HyFrmReportSetting_FDM();
            }

            if (showDlg != null)
            {
                if (showDlg.ShowDialog() == DialogResult.OK)
                {
                    // The wait cursor covers building the report from the row's DatabaseIndex and
                    // the report options. The report window is then shown modelessly.
                    this.Cursor = Cursors.WaitCursor;

                    HyFrmReport rptVwer = new HyFrmReport();
                    rptVwer.SetReportParameter(e.DatabaseIndex, HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption);

                    this.Cursor = Cursors.Default;

                    rptVwer.Show();
                }
            }
        }
    }
}
