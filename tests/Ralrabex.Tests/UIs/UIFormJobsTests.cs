/*
 * Runs whole forms as the program would and reads their private state by reflection to check the
 * outcome. The print monitor parses temperature reports into samples on each tick and stops
 * sampling once the print stops, and its graph keeps its scroll range across redraws. A print
 * start makes the main window open the monitor docked at the bottom. The report form builds a
 * report from a temporary history database, and a theme switch sent through the form manager
 * recolours a registered form. Static options, the database singleton and the theme are shared by
 * the whole test process, so each test that changes them restores them in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using fyiReporting.RdlViewer;
using Ralrabex.ThirdParty.Communication;
using Ralrabex.UICore;
using Ralrabex.UIs;
using Velvovik.WinFormsUI.Profile;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    // The forms of the print monitor, the print report and the theme switch, as the program joins them.
    public class UIFormJobsTests
    {
        [Fact]
        public void PrintMonitorSamplesTheTemperaturesThePrinterReports()
        {
            using (var monitor = new HyFrmPrintMonitor())
            {
                monitor.Show();
                // Going by the checks below, the figures after T: become the current and set
                // extruder temperatures, and those after B: the current and set bed temperatures.
                monitor.UpdateStatus(null, HyCommandType.CMD_COMM_MONITORING_TEMP, new object[] { "T:200.5 /210 B:60 /65 @:127 B@:0" });
                // The private tick handler is called directly, so exactly one sample is taken
                // without waiting for a timer.
                Invoke(monitor, "OnSampleTick", null, EventArgs.Empty);

                // The test keeps this list reference and checks it again after the stop report, so
                // the sample count can be compared.
                var samples = (System.Collections.Generic.List<HyFrmPrintMonitor.HyPrintMonitorData>)Field(monitor, "m_ArrMonitorData");
                Assert.Single(samples);
                Assert.Equal(200.5f, samples[0].ExtrudeTemp);
                Assert.Equal(210f, samples[0].ExtrudeSetTemp);
                Assert.Equal(60f, samples[0].BedTemp);
                Assert.Equal(65f, samples[0].BedSetTemp);

                // Once the printer reports the print stopped, later ticks add nothing.
                monitor.UpdateStatus(null, HyCommandType.CMD_COMM_PRINTING_STOPPED, null);
                // This tick comes after the stopped status, and the count must stay at one.
                Invoke(monitor, "OnSampleTick", null, EventArgs.Empty);
                Assert.Single(samples);
                monitor.Hide();
                // as the program never does, the form goes: it takes no more commands
                monitor.UnRegisterEditor();
            }
        }

        /// <summary>
        /// The temperature graph scrolled to a later time keeps its whole scroll range when it is
        /// redrawn (as a new sample or a time scale change redraws it), so the end stays reachable.
        /// </summary>
        [Fact]
        public void PrintMonitorGraphKeepsItsScrollRangeWhenScrolled()
        {
            using (var monitor = new HyFrmPrintMonitor())
            {
                monitor.Show();
                var graph = (Ralrabex.UIs.UIComponents.HyTempGraphic)Field(monitor, "m_TempGraph");
                var scroll = (Ralrabex.UIs.UIComponents.HyScrollBar)Field(graph, "m_TimeScroll");
                // A maximum time of 36000 against a 60 scale gives a scroll range well over 100,
                // which the next assertion needs so that position 100 is inside it.
                graph.MaxTime = 36000;
                graph.RefreshGraph(0, 60);
                // The range from the first draw is kept so it can be compared after the scrolled
                // redraw.
                int nMaxValue = scroll.MaxValue;
                Assert.True(nMaxValue > 100);

                scroll.SetScrollValue(100);
                // The graph is redrawn from the later time; both the range and the user's position
                // 100 must survive.
                graph.RefreshGraph(6000, 60);
                Assert.Equal(nMaxValue, scroll.MaxValue);
                Assert.Equal(100, scroll.Value);
                monitor.Hide();
                monitor.UnRegisterEditor();
            }
        }

        [Fact]
        public void APrintStartOpensThePrintStatusWindow()
        {
            using (var window = new MainWindowForTest())
            {
                // what the printer link sends once the printer holds the print (the menu ticks Print status)
                window.Main.UpdateStatus(null, HyCommandType.CMD_COMM_PRINTING_STARTED, new object[] { HyPrintingSource.PRINT_SOURCE_HOST, new HyPrintMetaData() });
                // The monitor exists only if the print start created it, and its dock state shows
                // where it was placed.
                var monitor = (HyFrmPrintMonitor)Field(window.Main, "m_FrmPrintMonitor");
                Assert.NotNull(monitor);
                Assert.Equal(Velvovik.WinFormsUI.Docking.DockState.DockBottom, monitor.DockState);
            }
        }

        [Fact]
        public void ReportFormBuildsThePrintReportOfAHistoryRecord()
        {
            // These static option fields are shared with every other test, so they are saved here
            // and put back in finally.
            string strSavedPath = HyGeneralOption.m_DefaultDatabaseFilePath, strSavedReport = HyGeneralOption.m_strReportFilePath;
            string strPath = Path.Combine(Path.GetTempPath(), "uis-report-" + Guid.NewGuid().ToString("N") + ".dat");
            HyDatabaseManager oDatabase = HyDatabaseManager.GetInstance();
            try
            {
                // The test host is not the program: the report is the one shipped beside the program.
                HyGeneralOption.m_strReportFilePath = Path.Combine(Path.GetDirectoryName(new Uri(typeof(HyFrmReport).Assembly.CodeBase).LocalPath), "Report.rdl");
                // The temporary file is also set as the default database path, so the report form
                // uses the two records written here.
                HyGeneralOption.m_DefaultDatabaseFilePath = strPath;
                Assert.True(oDatabase.ConnectDatabase(strPath));
                Assert.True(oDatabase.AddHistoryRecord(new HistoryRecord_FDM { ModelName = "first cube" }));
                Assert.True(oDatabase.AddHistoryRecord(new HistoryRecord_FDM { ModelName = "second cube" }));
                // The connection is closed before the form is built, so the records are already in
                // the file when the report reads it.
                oDatabase.DisConnectDatabase();

                using (var report = new HyFrmReport())
                {
                    // Going by the assertions, 2 picks the record added second: its model name is
                    // in the report and the first record's is not.
                    report.SetReportParameter(2, HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption);
                    var viewer = (RdlViewer)Field(report, "reportViewer");
                    Assert.NotEqual(0, viewer.PageCount);
                    Assert.NotNull(viewer.Find("second cube"));
                    Assert.Null(viewer.Find("first cube"));
                }
            }
            finally
            {
                // Disconnecting again covers a failure that left the singleton connected before
                // the temporary file is deleted.
                oDatabase.DisConnectDatabase();
                HyGeneralOption.m_DefaultDatabaseFilePath = strSavedPath;
                HyGeneralOption.m_strReportFilePath = strSavedReport;
                File.Delete(strPath);
            }
        }

        [Fact]
        public void ThemeSwitchRecoloursTheRegisteredForms()
        {
            HyMiretoConstant.HyThemeType eSaved = HyMiretoConstant.Property.ThemeType;
            using (var install = new HyFrmFWInstall())
            {
                var panel = (Panel)Field(install, "panel1");
                try
                {
                    // Registering puts this form in the manager's list, so UpdateTheme reaches its
                    // panel.
                    install.RegisterEditor();
                    HyMiretoConstant.Property.SetTheme(HyMiretoConstant.HyThemeType.THEME_TYPE_DARK);
                    // UpdateTheme is called after each SetTheme to push the new theme to
                    // registered forms; the dark colour is then recorded for comparison.
                    HyFormEditorManager.GetInstance().UpdateTheme(HyMiretoConstant.Property.ThemeType);
                    var dark = panel.BackColor;

                    HyMiretoConstant.Property.SetTheme(HyMiretoConstant.HyThemeType.THEME_TYPE_BRIGHT);
                    HyFormEditorManager.GetInstance().UpdateTheme(HyMiretoConstant.Property.ThemeType);
                    Assert.Equal(HyMiretoConstant.Theme.FW_UPDATE_BACK_COLOR, panel.BackColor);
                    // Checking against the dark colour proves that the panel actually changed, not
                    // just that it already had the bright colour.
                    Assert.NotEqual(dark, panel.BackColor);
                }
                finally
                {
                    // Unregistering keeps the singleton manager from holding this form after it is
                    // disposed; the saved theme is restored too.
                    install.UnRegisterEditor();
                    HyMiretoConstant.Property.SetTheme(eSaved);
                }
            }
        }

        private static object Field(object o, string name)
        {
            // GetField searches only the runtime type for a non-public instance field; a missing
            // name yields null, and the GetValue call then throws.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Invoke(object o, string name, params object[] args)
        {
            // Arguments go through params, so Invoke(o, "OnSampleTick", null, EventArgs.Empty)
            // passes the usual sender and event-args pair.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }
    }
}
