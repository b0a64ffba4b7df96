/*
 * Drives the settings form, the favourite print option list and the report setting forms through
 * their private handlers and fields by reflection, as a user's clicks would, then checks what the
 * tool strip, the JSON setting manager and the report viewer show. The managers are singletons
 * that outlive each test, so every test puts the shared state it changes back in a finally block:
 * the language, a favourite attribute, a setting's user value, report options and the static
 * database and report paths. The helpers at the end look members up by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using fyiReporting.RdlViewer;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Ralrabex.UIs;
using Ralrabex.UIs.UIComponents;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    // The language chosen in the settings, the favourite ticks and the print report's sections, as the program joins them.
    public class LanguageFavouriteReportTests
    {
        [Fact]
        public void LanguageChosenInTheSettingsRelabelsTheToolStrip()
        {
            // The main window's menus and tool buttons (HyToolStrip), at once, without a restart.
            var toolStrip = new HyToolStrip();
            using (var settings = new HyFrm3DSetting())
            {
                try
                {
                    // The first check needs the program to start in English; a failed earlier test
                    // that left Korean set would stop it here.
                    Assert.Equal("File", MenuText("FILE"));
                    // The tool strip is relabelled by the language change itself, with no new
                    // strip made, which is what "without a restart" means here.
                    ChooseLanguage(settings, "Korean", HyLanguageType.HY_LANGUAGE_KOREAN);
                    Assert.Equal("파일", MenuText("FILE"));
                    Assert.Equal("열기...", ((HyButtonEx)HyToolBarManager.GetInstance().FindButton(HyButtonAction.FILE_OPEN)).Text);
                    ChooseLanguage(settings, "English", HyLanguageType.HY_LANGUAGE_ENGLISH);
                    Assert.Equal("File", MenuText("FILE"));
                }
                finally
                {
                    // Switching back only when needed; the later tests compare against English
                    // labels.
                    if (HyLanguageManager.GetInstance().CurrentLanguage != HyLanguageType.HY_LANGUAGE_ENGLISH)
                        ChooseLanguage(settings, "English", HyLanguageType.HY_LANGUAGE_ENGLISH);
                    // The strip is taken off the editor manager before it is disposed, so a later
                    // command is not sent to a disposed strip.
                    HyFormEditorManager.GetInstance().UnregisterEditor("HyToolStrip");
                    toolStrip.Dispose();
                }
            }
        }

        [Fact]
        public void FavouriteRowOfAnOnOffSettingTicksTheFavouriteNotTheValue()
        {
            // The detail rows read their settings from the current option set, so the test stops
            // here if none is loaded.
            Assert.NotNull(HyOptionManager.GetInstance().Current);
            HyJsonSettingManager oManager = HyJsonSettingManager.GetInstance();
            using (var favourites = new HyFrmFavoritePrintOption())
            {
                var viewer = (HyDetailPrintOption)Field(favourites, "m_DetailViewer");
                // an on/off setting that is on and not a favourite
                HyDetailListViewItem row = viewer.ListView.Items.OfType<HyDetailListViewItem>().First(i => i.ItemType == ListViewItemType.LISTVIEW_ITEM_TYPE_CONTENT
                    && i.Setting.Setting.Type == "bool" && Convert.ToString(i.Setting.Setting.GetValue()) == "True" && !oManager.HasFavoriteAttribute(i.Setting.Id));
                // The former favourite state is kept for the finally block; when it is null, false
                // is written back instead.
                object oFavourite = oManager.FindFavoriteAttributeSetting(row.Setting.Id);
                try
                {
                    // U+2610 is an empty ballot box and U+2611 a ticked one: the value column of a
                    // bool row shows the favourite tick, not the setting's True.
                    Assert.Equal("\u2610", ValueText(row));
                    // a click makes it a favourite
                    row.UpdateOrShowControl(viewer.ListView.Controls);
                    Assert.True(oManager.HasFavoriteAttribute(row.Setting.Id));
                    Assert.Equal("\u2611", ValueText(row));
                    // The setting's own value is unchanged by the click, only its favourite
                    // attribute.
                    Assert.Equal("True", Convert.ToString(row.Setting.Setting.GetValue()));
                }
                finally
                {
                    oManager.UpdateFavoriteAttribute(row.Setting.Id, oFavourite ?? false);
                }
            }
        }

        [Fact]
        public void ReportSectionBoxShowsOrHidesItsSectionFilledFromTheRecord()
        {
            string strSavedPath = HyGeneralOption.m_DefaultDatabaseFilePath, strSavedReport = HyGeneralOption.m_strReportFilePath;
            string strPath = Path.Combine(Path.GetTempPath(), "uis-sections-" + Guid.NewGuid().ToString("N") + ".dat");
            HyDatabaseManager oDatabase = HyDatabaseManager.GetInstance();
            Assert.NotNull(HyOptionManager.GetInstance().Current);
            HyJsonSettingManager oManager = HyJsonSettingManager.GetInstance();
            // The user value is kept so the temperature can be put back after the record is
            // written.
            object oTemperature = oManager.FindSetting("material_print_temperature", "0").UserValue;
            var option = (HyGeneralOption.HyReportOption_FDM)HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption;
            bool bDetailed = option.DisplayDetailedInformationSetting, bTemperature = option.DisplayTemperatureSetting;
            try
            {
                // The test host is not the program: the report is the one shipped beside the program.
                HyGeneralOption.m_strReportFilePath = Path.Combine(Path.GetDirectoryName(new Uri(typeof(HyFrmReport).Assembly.CodeBase).LocalPath), "Report.rdl");
                HyGeneralOption.m_DefaultDatabaseFilePath = strPath;
                // the record keeps the print settings of its print
                oManager.UpdateSettingUserValue("0", "material_print_temperature", 213);
                // Connecting to a path that has no file yet gives a new database in the temp
                // folder.
                Assert.True(oDatabase.ConnectDatabase(strPath));
                Assert.True(oDatabase.AddHistoryRecord(new HistoryRecord_FDM { ModelName = "cube" }));
                oDatabase.DisConnectDatabase();
                oManager.UpdateSettingUserValue("0", "material_print_temperature", oTemperature);

                // Turned on for the test and put back in the finally block.
                option.DisplayDetailedInformationSetting = true;
                using (var boxes = new HyFrmReportSetting_FDM())
                using (var report = new HyFrmReport())
                {
                    // the print history opens the report of its record with the report settings
                    var viewer = (RdlViewer)Field(report, "reportViewer");
                    ClickBox(boxes, "chkTemperature", true);
                    // The report is set up again after each box change, so the viewer's text
                    // follows the option just stored.
                    report.SetReportParameter(1, option);
                    Assert.NotNull(viewer.Find("Temperature"));
                    Assert.NotNull(viewer.Find("213"));

                    ClickBox(boxes, "chkTemperature", false);
                    report.SetReportParameter(1, option);
                    Assert.Null(viewer.Find("Temperature"));
                    Assert.Null(viewer.Find("213"));
                    // Filament still being found shows that only the temperature section was
                    // hidden, not the whole report.
                    Assert.NotNull(viewer.Find("Filament"));
                }
            }
            finally
            {
                // Disconnecting again covers a failed assert between the connect and the first
                // disconnect.
                oDatabase.DisConnectDatabase();
                oManager.UpdateSettingUserValue("0", "material_print_temperature", oTemperature);
                option.DisplayDetailedInformationSetting = bDetailed;
                option.DisplayTemperatureSetting = bTemperature;
                HyGeneralOption.m_DefaultDatabaseFilePath = strSavedPath;
                HyGeneralOption.m_strReportFilePath = strSavedReport;
                // File.Delete does not throw when the file was never made.
                File.Delete(strPath);
            }
        }

        [Fact]
        public void ReportSectionsUntickedAndCancelledStayInTheReport()
        {
            var option = (HyGeneralOption.HyReportOption_FDM)HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption;
            bool bTemperature = option.DisplayTemperatureSetting;
            string strComment = option.Comment;
            try
            {
                // Known starting values, so the checks after the cancel have something to compare
                // against.
                option.DisplayTemperatureSetting = true;
                option.Comment = "first print";
                using (var boxes = new HyFrmReportSetting_FDM())
                {
                    // the user unticks a section, edits the comment, then cancels
                    ClickBox(boxes, "chkTemperature", false);
                    ((TextBox)Field(boxes, "tbComment")).Text = "changed";
                    // The form is never shown; its cancel handler is called directly and must set
                    // the dialog result.
                    typeof(HyFrmReportSetting_FDM).GetMethod("btnCancel_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(boxes, new object[] { boxes, EventArgs.Empty });
                    Assert.Equal(DialogResult.Cancel, boxes.DialogResult);
                }
                // The box handler had run, yet the option keeps its value from before the dialog
                // once it is cancelled.
                Assert.True(option.DisplayTemperatureSetting);
                Assert.Equal("first print", option.Comment);
            }
            finally
            {
                option.DisplayTemperatureSetting = bTemperature;
                option.Comment = strComment;
            }
        }

        [Fact]
        public void DlpReportSectionsShowTheirOwnTitles()
        {
            HyGeneralOption general = HyGeneralOptionManager.GetInstance().GeneralOption;
            // The report option object in use is kept whole and set back, whatever its kind.
            HyGeneralOption.HyReportOptionBase saved = general.ReportOption;
            try
            {
                // the report settings as a DLP printer's print history opens them
                general.ReportOption = new HyGeneralOption.HyReportOption_DLP();
                using (var boxes = new HyFrmReportSetting_DLP())
                {
                    Assert.Equal("Speed", ((Label)Field(boxes, "lblSpeed")).Text);
                    Assert.Equal("Temperature", ((Label)Field(boxes, "lblTemperature")).Text);
                    Assert.Equal("Software", ((Label)Field(boxes, "lblSoftware")).Text);
                }
            }
            finally
            {
                general.ReportOption = saved;
            }
        }

        /// <summary>
        /// Sets the box's Checked state, then calls the form's private change handler with the box
        /// as sender, as a user's click would.
        /// </summary>
        private static void ClickBox(HyFrmReportSetting_FDM form, string name, bool bChecked)
        {
            // A click ticks the box, then its Click handler stores the choice.
            var box = (CheckBox)form.Controls.Find(name, true).Single();
            box.Checked = bChecked;
            form.GetType().GetMethod("CheckBoxCheckedChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { box, EventArgs.Empty });
        }

        private static void ChooseLanguage(HyFrm3DSetting settings, string strText, HyLanguageType eLanguage)
        {
            // the language list's entry, picked by the user
            var combo = (ComboBox)Field(settings, "m_Language");
            Type itemType = typeof(HyFrm3DSetting).GetNestedType("LanguageComboBoxItem", BindingFlags.NonPublic);
            // The list is emptied so that index 0 is the wanted entry, whatever languages it held.
            combo.Items.Clear();
            combo.Items.Add(Activator.CreateInstance(itemType, strText, eLanguage));
            combo.SelectedIndex = 0;
            // The commit handler is the one that applies the language; changing SelectedIndex
            // alone is not treated as the user's choice.
            typeof(HyFrm3DSetting).GetMethod("m_Language_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(settings, new object[] { combo, EventArgs.Empty });
        }

        private static string MenuText(string strName)
        {
            return ((ToolStripMenuItem)HyToolBarManager.GetInstance().FindTextMenuItem(strName)).Text;
        }

        private static string ValueText(HyDetailListViewItem row)
        {
            // The helper is static, so it is invoked with a null target.
            return (string)typeof(HyDetailListView).GetMethod("ValueText", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { row });
        }

        private static object Field(object o, string name)
        {
            // GetField on the runtime type with these flags finds private fields that type
            // declares, not private fields of its base classes.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }
    }
}
