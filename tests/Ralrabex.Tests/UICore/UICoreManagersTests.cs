/*
 * Each test drives one of the program's shared singleton managers and checks one rule: language
 * texts, commands routed to registered editors, toolbar, menu and shortcut input, the undo
 * history, print options saved to a profile, general options kept in an ini file, and the
 * print-history database. The managers outlive a test, so every test that changes one puts it back
 * in a finally block: the language, editor registrations, the ini path, the database limits or the
 * device type. Editors are registered under names unique to their test before any command is sent,
 * and unregistered afterwards. Files go to the temp folder under fresh GUID names, so no run
 * touches the program's own files or another run's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using Ralrabex.UICore.PrintOption;
using Xunit;

namespace Ralrabex.Tests.UICore
{
    /// <summary>
    /// The managers' rules: texts by key and language, command routing to the registered editors,
    /// the undo history, shortcuts, the print options and general options kept across a restart, and the
    /// print-history database.
    /// </summary>
    public class UICoreManagersTests : IDisposable
    {
        // The command manager's message thread is stopped after each test, as the program does on exit.
        public void Dispose()
        {
            // xUnit builds a new instance of this class for every test and disposes it afterwards,
            // so this runs once per test, whether it passed or failed.
            HyCommandManager.GetInstance().ReleaseInstance();
        }

        [Fact]
        public void LanguageGivesTheTextOfTheCurrentLanguageAndFallsBack()
        {
            HyLanguageManager oLanguage = HyLanguageManager.GetInstance();
            // The finally block restores the language even when an assertion throws; otherwise
            // later tests that expect English texts, such as the menu relabelling one, would read
            // Korean.
            try
            {
                // Set explicitly, because the starting language is whatever the default or an
                // earlier test left.
                oLanguage.CurrentLanguage = HyLanguageType.HY_LANGUAGE_ENGLISH;
                Assert.Equal("File", oLanguage.GetText("FILE"));

                oLanguage.CurrentLanguage = HyLanguageType.HY_LANGUAGE_KOREAN;
                Assert.Equal("파일", oLanguage.GetText("FILE"));
                // A key that Korean lacks reads the English text; an unknown key reads as itself.
                Assert.Equal("Cooling", oLanguage.GetText("cooling_label"));
                Assert.Equal("NO_SUCH_KEY", oLanguage.GetText("NO_SUCH_KEY"));
            }
            finally
            {
                // Goes back to the manager's default language, not to whatever the language was
                // before this test.
                oLanguage.CurrentLanguage = oLanguage.DefaultLanguage;
            }
        }

        [Fact]
        public void CommandReachesRegisteredEditorsWithItsArguments()
        {
            RecordingEditor oEditor = new RecordingEditor();
            // Commands go to every registered editor, so this one sees what the program sends
            // without replacing any of the program's editors.
            HyFormEditorManager.GetInstance().RegisterEditor("test-editor", oEditor);
            try
            {
                // The assertions that follow expect the editor to have been called by the time
                // NotifyCommand returns.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_LOAD, "model.stl");

                Assert.Single(oEditor.Received);
                Assert.Equal(HyCommandType.CMD_MODEL_LOAD, oEditor.Received[0].Item1);
                // The argument after the command type arrives as a one-element array, compared
                // element by element.
                Assert.Equal(new object[] { "model.stl" }, oEditor.Received[0].Item2);
            }
            finally
            {
                HyFormEditorManager.GetInstance().UnregisterEditor("test-editor");
            }
        }

        [Fact]
        public void ToolbarAndMenuClicksSendTheirCommands()
        {
            RecordingEditor oEditor = new RecordingEditor();
            // The tool strip builds the toolbar content and its text menu, as the main window does.
            Ralrabex.UIs.UIComponents.HyToolStrip oStrip = new Ralrabex.UIs.UIComponents.HyToolStrip();
            // The strip is created first so the toolbar buttons and text menu exist before this
            // editor listens.
            HyFormEditorManager.GetInstance().RegisterEditor("test-toolbar", oEditor);
            try
            {
                // Aims at the centre of the FILE_OPEN button: a rectangle at X = 10 with Width =
                // 32 gives x = 10 + 16 = 26.
                System.Drawing.Rectangle oArea = ((HyButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.FILE_OPEN)).VisibleRectangle;
                int x = oArea.X + oArea.Width / 2, y = oArea.Y + oArea.Height / 2;

                // Pressing down alone sends no command; the command goes out when the touch is
                // released inside the same button.
                HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.DOWN, x, y);
                Assert.Empty(oEditor.Received);
                HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.UP, x, y);
                // A click beside every button sends nothing.
                HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.UP, 1, 1);
                ((System.Windows.Forms.ToolStripMenuItem)HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString())).PerformClick();

                // Exactly two commands in this order: the button release gave CMD_MODEL_LOAD and
                // the image menu item gave CMD_IMAGE_CONVERT, so the release at (1, 1) added
                // nothing.
                Assert.Equal(new[] { HyCommandType.CMD_MODEL_LOAD, HyCommandType.CMD_IMAGE_CONVERT }, oEditor.Received.ConvertAll(o => o.Item1).ToArray());
            }
            finally
            {
                HyFormEditorManager.GetInstance().UnregisterEditor("test-toolbar");
                // Creating the strip registers it as an editor named "HyToolStrip", so it is
                // removed before being disposed.
                HyFormEditorManager.GetInstance().UnregisterEditor("HyToolStrip");
                oStrip.Dispose();
            }
        }

        [Fact]
        public void AnOpenedFileIsListedUnderRecentFiles()
        {
            string strIniPath = HyGeneralOption.m_strIniPath;
            // The recent-file list is kept through the ini path, which is redirected to a temp
            // file so the program's own list stays as it was.
            HyGeneralOption.m_strIniPath = Path.Combine(Path.GetTempPath(), "uicore-recent-" + Guid.NewGuid().ToString("N") + ".ini");
            Ralrabex.UIs.UIComponents.HyToolStrip oStrip = new Ralrabex.UIs.UIComponents.HyToolStrip();
            try
            {
                // The file menu's submenu is found under Mono too, so the open goes on to the model list.
                HyToolBarManager.GetInstance().UpdateRecentFiles("cube.stl");
                System.Windows.Forms.ToolStripMenuItem oRecent = (System.Windows.Forms.ToolStripMenuItem)HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_RECENT.ToString());
                // The file just opened is the first drop-down item, with its path in the item's
                // Tag.
                Assert.Equal("cube.stl", oRecent.DropDownItems[0].Tag);
            }
            finally
            {
                HyFormEditorManager.GetInstance().UnregisterEditor("HyToolStrip");
                oStrip.Dispose();
                // Deleted while the path still points at the temp file, and only then restored.
                File.Delete(HyGeneralOption.m_strIniPath);
                HyGeneralOption.m_strIniPath = strIniPath;
            }
        }

        [Fact]
        public void SwitchingLanguageRelabelsTheMenu()
        {
            Ralrabex.UIs.UIComponents.HyToolStrip oStrip = new Ralrabex.UIs.UIComponents.HyToolStrip();
            HyLanguageManager oLanguage = HyLanguageManager.GetInstance();
            try
            {
                // The menu item is looked up by the enum name and kept, so the same object's text
                // is checked after the switch.
                System.Windows.Forms.ToolStripItem oFile = (System.Windows.Forms.ToolStripItem)HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuItem.FILE.ToString());
                Assert.Equal("File", oFile.Text);

                oLanguage.CurrentLanguage = HyLanguageType.HY_LANGUAGE_KOREAN;
                // Changing CurrentLanguage alone is not what is checked: UpdateLanguage passes the
                // language to every registered editor, the strip among them, and that is what
                // relabels the item.
                HyFormEditorManager.GetInstance().UpdateLanguage(oLanguage.CurrentLanguage);
                Assert.Equal("파일", oFile.Text);
            }
            finally
            {
                oLanguage.CurrentLanguage = oLanguage.DefaultLanguage;
                HyFormEditorManager.GetInstance().UnregisterEditor("HyToolStrip");
                oStrip.Dispose();
            }
        }

        [Fact]
        public void ShortcutSendsItsCommandOnlyWithExactlyControl()
        {
            RecordingEditor oEditor = new RecordingEditor();
            HyFormEditorManager.GetInstance().RegisterEditor("test-shortcut", oEditor);
            try
            {
                // ExecuteKeyCode returns true when a shortcut matched: Control+O matches, while
                // Control+Shift+O has an extra modifier and does not.
                Assert.True(HyShortcutManager.GetInstance().ExecuteKeyCode(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.O, HyShortcutManager.KeyEventType.KeyDown));
                Assert.False(HyShortcutManager.GetInstance().ExecuteKeyCode(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift, System.Windows.Forms.Keys.O, HyShortcutManager.KeyEventType.KeyDown));

                // Only the matched shortcut sent a command.
                Assert.Single(oEditor.Received);
                Assert.Equal(HyCommandType.CMD_MODEL_LOAD, oEditor.Received[0].Item1);
            }
            finally
            {
                HyFormEditorManager.GetInstance().UnregisterEditor("test-shortcut");
            }
        }

        [Fact]
        public void HistoryRecordsEditsAndOpeningAFileClearsIt()
        {
            HyHistoryManager oHistory = HyHistoryManager.GetInstance();
            // The history is a singleton that earlier tests may have filled, so only the change
            // from this count is checked.
            int nBefore = oHistory.UndoCount;

            // The array holds a single null argument; adding a support records one undo step, and
            // the model load that follows records none, which gives nBefore + 1.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SUPPORT_ADDED, new object[] { null });
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_LOAD);
            Assert.Equal(nBefore + 1, oHistory.UndoCount);

            // When a file open completes, both the undo and the redo history are emptied.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OEPN_COMPLETED);
            Assert.Equal(0, oHistory.UndoCount);
            Assert.Equal(0, oHistory.RedoCount);
        }

        [Fact]
        public void PrintOptionsSavedToAUserProfileLoadBack()
        {
            IOptionInterface oOption = HyOptionManager.GetInstance().Current;
            HyDefSettingOverrides oLayer = HyJsonSettingManager.GetInstance().FindSetting("layer_height", "0");
            // The old user value is kept so the finally block can put it back.
            object oUserValue = oLayer.UserValue;
            string strPath = Path.Combine(Path.GetTempPath(), "uicore-profile-" + Guid.NewGuid().ToString("N") + ".json");
            try
            {
                oLayer.SetUserValue("0.3");
                // The profile file is written while the layer height is 0.3.
                Assert.True(oOption.SaveToUserProfile(strPath));

                oLayer.SetUserValue("0.1");
                // The material's layer thickness follows the setting straight away, so it reads
                // 0.1 before the profile is loaded.
                Assert.Equal(0.1, ((HyMaterial_FFF)oOption.Material).LayerThickness, 3);

                Assert.True(oOption.LoadFromUserProfile(strPath));
                // Read through Current again after loading, which brings back the saved 0.3.
                Assert.Equal(0.3, ((HyMaterial_FFF)HyOptionManager.GetInstance().Current.Material).LayerThickness, 3);
            }
            finally
            {
                HyJsonSettingManager.GetInstance().FindSetting("layer_height", "0").SetUserValue(oUserValue);
                File.Delete(strPath);
            }
        }

        [Fact]
        public void GeneralOptionIsWrittenAndReadBackAfterARestart()
        {
            string strIniPath = HyGeneralOption.m_strIniPath;
            string strPath = Path.Combine(Path.GetTempPath(), "uicore-hm-" + Guid.NewGuid().ToString("N") + ".ini");
            // Options are written to the ini path, which points at a temp file for this test.
            HyGeneralOption.m_strIniPath = strPath;
            try
            {
                HyGeneralOption.HySoftwareOption oOption = new HyGeneralOption.HySoftwareOption();
                oOption.IconSize = 1;
                // No save call is made: the test expects these setters to write the ini file
                // themselves.
                oOption.ShowGrid = false;

                HyGeneralOption.HySoftwareOption oRestarted = new HyGeneralOption.HySoftwareOption();
                // A new option object that loads the same file stands for the program after a
                // restart.
                oRestarted.Load(strPath);
                Assert.Equal(1, oRestarted.IconSize);
                Assert.False(oRestarted.ShowGrid);
            }
            finally
            {
                HyGeneralOption.m_strIniPath = strIniPath;
                File.Delete(strPath);
            }
        }

        [Fact]
        public void StoredHistoryLimitsReachThePrintHistoryAtLoad()
        {
            string strIniPath = HyGeneralOption.m_strIniPath;
            string strPath = Path.Combine(Path.GetTempPath(), "uicore-limit-" + Guid.NewGuid().ToString("N") + ".ini");
            HyGeneralOption.m_strIniPath = strPath;
            HyDatabaseManager oDatabase = HyDatabaseManager.GetInstance();
            DatabaseLimitationType nType = oDatabase.DatabaseSaveLimitationType;
            LimitCountReachedBehavior nBehavior = oDatabase.RemainCountReachedBehavior;
            // The database manager's limits are saved here and put back in the finally block,
            // because the history option's load changes them.
            int nCount = oDatabase.RemainItemCount;
            try
            {
                // The three History keys are written straight into the ini file, as an earlier run
                // would have left them.
                WinApi.SetIni(strPath, "History", "RemainCount", "7");
                WinApi.SetIni(strPath, "History", "DataBaseLimitType", "ItemCount");
                WinApi.SetIni(strPath, "History", "LimitReachedBehavior", "DeleteAll");
                // Reset to None so the assertions can only pass if the values came from Load.
                oDatabase.DatabaseSaveLimitationType = DatabaseLimitationType.None; // a new start
                oDatabase.RemainCountReachedBehavior = LimitCountReachedBehavior.None;
                // Loading the history option passes the stored limits on to the database manager.
                new HyGeneralOption.HyHistoryOption().Load(strPath);

                Assert.Equal(DatabaseLimitationType.ItemCount, oDatabase.DatabaseSaveLimitationType);
                Assert.Equal(LimitCountReachedBehavior.DeleteAll, oDatabase.RemainCountReachedBehavior);
                Assert.Equal(7, oDatabase.RemainItemCount);
            }
            finally
            {
                oDatabase.RemainItemCount = nCount;
                oDatabase.DatabaseSaveLimitationType = nType;
                oDatabase.RemainCountReachedBehavior = nBehavior;
                HyGeneralOption.m_strIniPath = strIniPath;
                File.Delete(strPath);
            }
        }

        [Fact]
        public void PrintHistoryDatabaseKeepsTheRowsOfPrints()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "uicore-history-" + Guid.NewGuid().ToString("N") + ".dat");
            HyDatabaseManager oDatabase = HyDatabaseManager.GetInstance();
            try
            {
                // No file exists yet at this GUID path, and connecting is expected to succeed on
                // it.
                Assert.True(oDatabase.ConnectDatabase(strPath));

                HistoryRecord_FDM oRecord = new HistoryRecord_FDM();
                oRecord.FileName = "cube.stl";
                oRecord.ModelName = "cube";
                Assert.True(oDatabase.AddHistoryRecord(oRecord));
                oRecord.ModelName = "cube 2";
                // The same record object is added a second time with a changed name, giving rows
                // with idx 1 and 2.
                Assert.True(oDatabase.AddHistoryRecord(oRecord));

                Assert.Equal(2, oDatabase.GetItemCount());
                Assert.Equal(2L, oDatabase.GetLatestIndex());
                // The row with idx 2 holds the name the record had at its second add.
                Assert.Equal("cube 2", oDatabase.QuerySQLMessageWithResult("SELECT ModelName FROM History_Common WHERE idx = 2").Rows[0][0]);

                // Deletions reach History_Common although the default file has no DLP option table.
                Assert.True(oDatabase.DeleteHistoryRecord(1));
                Assert.Equal(1, oDatabase.GetItemCount());

                // The file passes the layout check when it is opened again.
                oDatabase.DisConnectDatabase();
                // LoadAllRecord works after the disconnect, reading every row into the
                // PrintHistory table.
                Assert.True(oDatabase.LoadAllRecord(strPath));
                Assert.Equal(1, oDatabase.PrintHistory.Rows.Count);
                // The connection closed above is opened again before DeleteAllRecord; with &&, the
                // delete runs only if the connect succeeded.
                Assert.True(oDatabase.ConnectDatabase(strPath) && oDatabase.DeleteAllRecord());
                Assert.Equal(0, oDatabase.GetItemCount());
            }
            finally
            {
                // Disconnecting releases the file so it can be deleted.
                oDatabase.DisConnectDatabase();
                File.Delete(strPath);
            }
        }

        [Fact]
        public void RecentPrintHistoryIsTheNewestRecords()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "uicore-history-" + Guid.NewGuid().ToString("N") + ".dat");
            HyDatabaseManager oDatabase = HyDatabaseManager.GetInstance();
            try
            {
                Assert.True(oDatabase.ConnectDatabase(strPath));
                Assert.True(oDatabase.AddHistoryRecord(new HistoryRecord_FDM { ModelName = "first cube" }));
                Assert.True(oDatabase.AddHistoryRecord(new HistoryRecord_FDM { ModelName = "second cube" }));
                // Asked for one record, the method returns the newest row.
                Assert.Equal("second cube", oDatabase.LoadRecentHistory(1).Rows[0]["ModelName"]);
            }
            finally
            {
                oDatabase.DisConnectDatabase();
                File.Delete(strPath);
            }
        }

        [Fact]
        public void SavingAPrintRecordToAClosedDatabaseReportsFailure()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "uicore-history-" + Guid.NewGuid().ToString("N") + ".dat");
            HyDatabaseManager oDatabase = HyDatabaseManager.GetInstance();
            try
            {
                Assert.True(oDatabase.ConnectDatabase(strPath));
                oDatabase.DisConnectDatabase();
                // A save after disconnecting is expected to return false, not throw.
                Assert.False(oDatabase.AddHistoryRecord(new HistoryRecord_FDM { ModelName = "cube" }));
            }
            finally
            {
                File.Delete(strPath);
            }
        }

        [Fact]
        public void SavingThePrintRecordOfADeviceWithNoRecordTypeReportsFailure()
        {
            HyDatabaseManager oDatabase = HyDatabaseManager.GetInstance();
            HyDeviceBase oDevice = HyOptionManager.GetInstance().Current.Device;
            // The device type is saved here, because this test changes the current device and must
            // put it back.
            HyDeviceName eDevice = oDevice.DeviceType;
            try
            {
                // A DLP device has no history record type.
                oDevice.DeviceType = HyDeviceName.HY_DEVICE_3DP_110DS;
                // Cleared so that no record left behind by another test is present.
                oDatabase.CurrentHistoryRecord = null;
                Assert.False(oDatabase.SaveCurrentHistoryRecord());
            }
            finally
            {
                oDevice.DeviceType = eDevice;
                oDatabase.CurrentHistoryRecord = null;
            }
        }

        [Fact]
        public void PrintHistoryItemCountLimitDropsTheOldestRows()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "uicore-history-" + Guid.NewGuid().ToString("N") + ".dat");
            HyDatabaseManager oDatabase = HyDatabaseManager.GetInstance();
            DatabaseLimitationType eLimit = oDatabase.DatabaseSaveLimitationType;
            int nRemain = oDatabase.RemainItemCount;
            try
            {
                oDatabase.DatabaseSaveLimitationType = DatabaseLimitationType.ItemCount;
                // The limit is set before connecting, so it holds for every save below.
                oDatabase.RemainItemCount = 2;
                Assert.True(oDatabase.ConnectDatabase(strPath));
                // With a limit of 2: the first three adds leave rows 1 to 3; before the fourth
                // add, rows 1 to 3 are cut to 2 and 3, then 4 is added, leaving three rows.
                for (int i = 1; i <= 4; i++)
                    Assert.True(oDatabase.AddHistoryRecord(new HistoryRecord_FDM { ModelName = "cube " + i }));

                // The limit is applied before each save: the newest rows are kept and the oldest go.
                Assert.Equal("cube 2,cube 3,cube 4", oDatabase.QuerySQLMessageWithResult("SELECT group_concat(ModelName) FROM (SELECT ModelName FROM History_Common ORDER BY idx)").Rows[0][0]);
            }
            finally
            {
                oDatabase.DatabaseSaveLimitationType = eLimit;
                oDatabase.RemainItemCount = nRemain;
                oDatabase.DisConnectDatabase();
                // The limits are restored and the connection closed before the file is deleted.
                File.Delete(strPath);
            }
        }
    }
}
