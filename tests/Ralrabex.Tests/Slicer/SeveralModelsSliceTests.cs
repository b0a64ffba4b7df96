using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Xunit;

namespace Ralrabex.Tests.Slicer
{
    public class SeveralModelsSliceTests
    {
        // a box model standing on the bed over (x0,y0)-(x1,y1)
        static Hy3DPrintModel Box(string name, float x0, float y0, float x1, float y1, float h)
        {
            float[][] p = {
                new[] { x0, y0, 0 }, new[] { x1, y0, 0 }, new[] { x1, y1, 0 }, new[] { x0, y1, 0 },
                new[] { x0, y0, h }, new[] { x1, y0, h }, new[] { x1, y1, h }, new[] { x0, y1, h } };
            int[] t = { 0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4, 1, 2, 6, 1, 6, 5, 2, 3, 7, 2, 7, 6, 3, 0, 4, 3, 4, 7 };
            SimpleMesh mesh = new SimpleMesh();
            foreach (int i in t) mesh.vertices.AddRange(p[i]);
            Hy3DPrintModel model = new Hy3DPrintModel(null, name, 0);
            model.SetModel(mesh, name + ".stl", new RHVector3(), -1);
            return model;
        }

        // whether the G-code extrudes inside (x0,y0)-(x1,y1)
        static bool ExtrudesInside(string gcode, float x0, float y0, float x1, float y1)
        {
            foreach (string line in gcode.Split('\n'))
            {
                if (!line.StartsWith("G1 ") || !line.Contains(" E")) continue;
                float? x = null, y = null;
                foreach (string w in line.Split(' '))
                {
                    float v;
                    if (w.Length > 1 && float.TryParse(w.Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                    {
                        if (w[0] == 'X') x = v;
                        if (w[0] == 'Y') y = v;
                    }
                }
                if (x > x0 && x < x1 && y > y0 && y < y1) return true;
            }
            return false;
        }

        // The 3D view's control as the slice takes it, with the print settings as a first start
        // makes them from the shipped definitions; strCached names the profile to load back after.
        static Hy3DControl ControlWithShippedSettings(out string strCached)
        {
            Assert.NotNull(HyOptionManager.GetInstance().Current);
            // the main window hands the engine's progress to its status strip
            HyStatusManager.GetInstance().RegisterStatusComponent(new Ralrabex.UIs.UIComponents.HyStatusStrip());
            // the slice needs only the 3D view's control's view of the models
            Hy3DControl control = TestHost.ControlWithItsView();
            // (a profile cached in the user's folder by an earlier build keeps that build's list of settings)
            HyJsonSettingManager settings = HyJsonSettingManager.GetInstance();
            strCached = settings.StrPathDeviceSetting;
            Assert.True(settings.LoadDeviceSetting(Path.Combine(HyGeneralOption.INSTALL_PATH_DEVICE, settings.AllSetting.Id + ".def.json")));
            return control;
        }

        // The slice worker as the toolbar's Slice (target SLICE_WORK_TARGET_NONE or _PREVIEW) or Save
        // G-code (the file's path) starts it, on the model view's G-code and editor (their display left out).
        static readonly GCodeEditor ModelViewEditor = new GCodeEditor();
        static void RunSliceWorker(Hy3DControl control, GCodeVisual visual, object target)
        {
            typeof(HyStatusManager).GetMethod("DoWork_SliceModel_FDM", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(HyStatusManager.GetInstance(), new object[] {
                new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true },
                new DoWorkEventArgs(new object[] { control, ModelViewEditor, visual, target, HyOptionManager.GetInstance().PrintSetting.SelectedDevice }) });
        }

        /// <summary>
        /// Three models on the bed (two apart, the third overlapping the second) go to the engine
        /// as the program sends them, with the shipped base settings and the slice options form's raft
        /// and supports, and each is printed on the raft.
        /// </summary>
        [Fact]
        public void SeveralModelsOnTheBedSliceIntoOneGCodeThatPrintsEach()
        {
            string strCached;
            Hy3DControl control = ControlWithShippedSettings(out strCached);
            HyJsonSettingManager settings = HyJsonSettingManager.GetInstance();
            settings.UpdateBasicOptionSettingUserValue("0", "adhesion_type", "raft");
            settings.UpdateBasicOptionSettingUserValue("0", "support_enable", true);
            try
            {
                control.Get3DView().AddModel(Box("cube", 60, 60, 80, 80, 20));
                control.Get3DView().AddModel(Box("box", 85, 60, 95, 90, 15));
                control.Get3DView().AddModel(Box("small", 90, 85, 100, 95, 10));

                HySliceResult result = HySliceManager.GetInstance().DoSlice_Sync(null, control, HySliceManager.SLICE_WORK_TARGET_PREVIEW,
                    HyOptionManager.GetInstance().PrintSetting.SelectedDevice);

                Assert.Equal(HySliceResult.SLICE_SUCCESS, result);
                string gcode = HySliceManager.GetInstance().GetAllGCodeData();
                RHVector3 o = control.PrintOffset;
                Assert.True(ExtrudesInside(gcode, 61 + o.X, 61 + o.Y, 79 + o.X, 79 + o.Y), "the cube is printed");
                Assert.True(ExtrudesInside(gcode, 86 + o.X, 61 + o.Y, 94 + o.X, 84 + o.Y), "the box is printed");
                Assert.True(ExtrudesInside(gcode, 96 + o.X, 91 + o.Y, 99 + o.X, 94 + o.Y), "the small box is printed");
                Assert.Contains(";LAYER:-", gcode); // the raft's layers go below the model's first
            }
            finally
            {
                HySliceManager.GetInstance().ClearAllGCodeData();
                settings.LoadDeviceSetting(strCached);
            }
        }

        /// <summary>
        /// A slice's end sends the slice information panels the print options it sliced with:
        /// first the FDM layout, then the material, the temperatures and the quality (layer, wall,
        /// infill), then its G-code's time and filament (length, diameter, density), its support and its base.
        /// Slicing the unchanged models again (after leaving the slice view, which resets the panels' rows to
        /// "-") takes the clean G-code and sends the same again.
        /// </summary>
        [Fact]
        public void ASliceSendsTheSliceInformationOfItsPrintOptions()
        {
            string strCached;
            Hy3DControl control = ControlWithShippedSettings(out strCached);
            HyJsonSettingManager settings = HyJsonSettingManager.GetInstance();
            settings.UpdateBasicOptionSettingUserValue("0", "material_print_temperature", 205);
            settings.UpdateBasicOptionSettingUserValue("0", "material_bed_temperature", 55);
            settings.UpdateBasicOptionSettingUserValue("0", "layer_height", 0.15);
            settings.UpdateBasicOptionSettingUserValue("0", "wall_thickness", 1.2);
            settings.UpdateBasicOptionSettingUserValue("0", "infill_sparse_density", 35);
            settings.UpdateBasicOptionSettingUserValue("0", "support_enable", true);
            settings.UpdateBasicOptionSettingUserValue("0", "adhesion_type", "raft");
            RecordingEditor oEditor = new RecordingEditor();
            HyFormEditorManager.GetInstance().RegisterEditor("test-editor", oEditor);
            object context = HyModeManager.GetInstance().GetContext();
            HyModeManager.GetInstance().SetContext(control);
            // the busy circle's repaint timer is the GL control's
            typeof(Hy3DControl).GetField("m_Timer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, new System.Windows.Forms.Timer());
            try
            {
                control.Get3DView().AddModel(Box("cube", 60, 60, 80, 80, 20));
                GCodeVisual visual = new GCodeVisual(control);   // the model view's G-code, as it adds it to the view
                control.Get3DView().AddModel(visual);
                RunSliceWorker(control, visual, HySliceManager.SLICE_WORK_TARGET_NONE);

                // the G-code's time and filament as the save message sums them up
                GCodeAnalyzer analyzer = new GCodeAnalyzer();
                object[] arrSaved = new GCodeEditor().getSliceInfo(analyzer, HySliceManager.GetInstance().GetAllGCodeData());
                Assert.Equal(new object[][] {
                    new object[] { SliceInfoType.SLICE_INFO_INITIALIZE, "FDM" },
                    new object[] { SliceInfoType.SLICE_INFO_MATERIAL, "PLA" },
                    new object[] { SliceInfoType.SLICE_INFO_EXTRUDE_TEMP, "205" },
                    new object[] { SliceInfoType.SLICE_INFO_BED_TEMP, "55" },
                    new object[] { SliceInfoType.SLICE_INFO_LAYER_THICKNESS, "0.15" },
                    new object[] { SliceInfoType.SLICE_INFO_OUT_WALL, "1.2" },
                    new object[] { SliceInfoType.SLICE_INFO_INFILL, "35" },
                    new object[] { SliceInfoType.SLICE_INFO_ESTIMATED_TIME, arrSaved[3].ToString() },
                    new object[] { SliceInfoType.SLICE_INFO_MATERIAL_LENGTH, analyzer.FilamentUsed + ",0,1.75," + (double)1.24f },
                    new object[] { SliceInfoType.SLICE_INFO_SUPPORT, "Everywhere" },
                    new object[] { SliceInfoType.SLICE_INFO_BASE_STRUCT, "Raft" } },
                    oEditor.All(HyCommandType.CMD_UPDATE_SLICE_INFO));

                object[][] arrFirst = oEditor.All(HyCommandType.CMD_UPDATE_SLICE_INFO);
                oEditor.Received.Clear();
                RunSliceWorker(control, visual, HySliceManager.SLICE_WORK_TARGET_NONE);
                Assert.Equal(arrFirst, oEditor.All(HyCommandType.CMD_UPDATE_SLICE_INFO));
            }
            finally
            {
                HyModeManager.GetInstance().SetContext(context);
                HyFormEditorManager.GetInstance().UnregisterEditor("test-editor");
                HySliceManager.GetInstance().ClearAllGCodeData();
                settings.LoadDeviceSetting(strCached);
            }
        }

        static readonly FieldInfo DrawMode = typeof(HyModeManager).GetField("m_DrawMode", BindingFlags.NonPublic | BindingFlags.Instance);

        // Slice, then Save G-code to strTarget in the slice view as the save's slice worker runs it
        // (its closing message closed), with the print history kept in strDatabase.
        static void SaveGCode(Hy3DControl control, GCodeVisual visual, string strTarget, string strDatabase)
        {
            string strSavedPath = HyGeneralOption.m_DefaultDatabaseFilePath;
            object context = HyModeManager.GetInstance().GetContext();
            HyModeManager.GetInstance().SetContext(control);
            // the busy circle's repaint timer is the GL control's
            typeof(Hy3DControl).GetField("m_Timer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, new System.Windows.Forms.Timer());
            var closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) => { foreach (var dialog in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(o => o.Modal).ToList()) dialog.Close(); };
            try
            {
                HyGeneralOption.m_DefaultDatabaseFilePath = strDatabase;
                RunSliceWorker(control, visual, HySliceManager.SLICE_WORK_TARGET_PREVIEW);
                DrawMode.SetValue(HyModeManager.GetInstance(), Hy3DDrawMode.DRAW_MODE_SLICE);   // (its setter also sets the toolbar, which a test has not)
                closer.Start();
                RunSliceWorker(control, visual, strTarget);
            }
            finally
            {
                DrawMode.SetValue(HyModeManager.GetInstance(), Hy3DDrawMode.DRAW_MODE_MODEL);
                closer.Dispose();
                HyGeneralOption.m_DefaultDatabaseFilePath = strSavedPath;
                HyModeManager.GetInstance().SetContext(context);
            }
        }

        /// <summary>
        /// Save G-code of two models on the bed writes the print history a row with the saved
        /// file's name, the models' names and the versions, and its print options with the device.
        /// The file, a print file (.hfb) or text, verifies as unchanged against the checksum that
        /// the save leaves for the slice information and read back, and read back after one of its
        /// bytes changed, as edited.
        /// </summary>
        [Theory]
        [InlineData(".gcode")]
        [InlineData(".hfb")]
        public void SavedGCodesHistoryRecordHoldsItsFileModelsVersionsAndDevice(string strExtension)
        {
            string strCached;
            Hy3DControl control = ControlWithShippedSettings(out strCached);
            string strDatabase = Path.Combine(Path.GetTempPath(), "history-" + Guid.NewGuid().ToString("N") + ".dat");
            string strTarget = Path.Combine(Path.GetTempPath(), "saved-" + Guid.NewGuid().ToString("N") + strExtension);
            try
            {
                control.Get3DView().AddModel(Box("cube", 60, 60, 80, 80, 20));
                control.Get3DView().AddModel(Box("box", 85, 60, 95, 90, 15));
                GCodeVisual visual = new GCodeVisual(control);   // the model view's G-code, as it adds it to the view
                control.Get3DView().AddModel(visual);
                HyOptionManager.GetInstance().Current.Device.FirmWareVersion = "";   // no printer has told it (a test's printer may have)
                SaveGCode(control, visual, strTarget, strDatabase);

                HyDatabaseManager oDatabase = HyDatabaseManager.GetInstance();
                Assert.True(oDatabase.ConnectDatabase(strDatabase));
                var row = oDatabase.QuerySQLMessageWithResult("SELECT FileName, ModelName, SliceEngineVersion, RalrabexVersion, FirmwareVersion FROM History_Common").Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal(new object[] { Path.GetFileName(strTarget), "cube, box", "HFE.02.02.00", Ralrabex.ThirdParty.Platform.WinUtil.GetVersionString(true), "0.0" }, row.ItemArray);
                var option = oDatabase.QuerySQLMessageWithResult("SELECT DeviceName, FirmWareVersion FROM History_PrintOption_FDM").Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal(new object[] { HyOptionManager.GetInstance().Current.Device.DeviceName, "0.0" }, option.ItemArray);
                Assert.NotEqual(GalleDex.GetDeviceName(HyDeviceName.HY_DEVICE_UNKNOWN, false), option[0]);

                Assert.Equal(1, HyCrcUtil.GetInstance().VerifyCRC(strTarget, visual.CrcGenerated));
                // read back as File > Open's load reads it: unchanged, then with one byte changed
                Func<int> readBack = () =>
                {
                    GCodeVisual read = new GCodeVisual(control) { SourceIsFile = true };
                    HySliceManager.GetInstance().GCodePath = strTarget;
                    Assert.NotEqual(HyGCodeParseResult.NO_GCODE, read.ParseGCodeAsync(new BackgroundWorker(), new GCodeEditor()));
                    return HyCrcUtil.GetInstance().VerifyCRC(strTarget, read.CrcGenerated);
                };
                Assert.Equal(1, readBack());
                byte[] arrBytes = File.ReadAllBytes(strTarget);
                arrBytes[arrBytes.Length / 2] ^= 0x20;
                File.WriteAllBytes(strTarget, arrBytes);
                Assert.Equal(-1, readBack());
            }
            finally
            {
                HyDatabaseManager.GetInstance().DisConnectDatabase();
                HySliceManager.GetInstance().ClearAllGCodeData();
                HySliceManager.GetInstance().GCodePath = "";
                HyJsonSettingManager.GetInstance().LoadDeviceSetting(strCached);
                File.Delete(strDatabase);
                File.Delete(strTarget);
            }
        }

        /// <summary>
        /// A Save G-code whose file cannot be written (its folder is gone) still ends the slice as
        /// the status manager's worker reports it, so the slice view can be left afterwards.
        /// </summary>
        [Fact]
        public void AFailedSaveGCodeStillEndsTheSlice()
        {
            string strCached;
            Hy3DControl control = ControlWithShippedSettings(out strCached);
            string strTarget = Path.Combine(Path.GetTempPath(), "gone-" + Guid.NewGuid().ToString("N"), "saved.gcode");
            object context = HyModeManager.GetInstance().GetContext();
            HyModeManager.GetInstance().SetContext(control);
            typeof(Hy3DControl).GetField("m_Timer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, new System.Windows.Forms.Timer());
            var closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) => { foreach (var dialog in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(o => o.Modal).ToList()) dialog.Close(); };
            try
            {
                control.Get3DView().AddModel(Box("cube", 60, 60, 80, 80, 20));
                GCodeVisual visual = new GCodeVisual(control);
                control.Get3DView().AddModel(visual);
                RunSliceWorker(control, visual, HySliceManager.SLICE_WORK_TARGET_PREVIEW);
                DrawMode.SetValue(HyModeManager.GetInstance(), Hy3DDrawMode.DRAW_MODE_SLICE);
                closer.Start();

                // the worker as DoSlicingAsync starts it, with the status manager's progress handler
                BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                worker.ProgressChanged += (ProgressChangedEventHandler)Delegate.CreateDelegate(typeof(ProgressChangedEventHandler), HyStatusManager.GetInstance(),
                    typeof(HyStatusManager).GetMethod("DoWork_ProgressChanged", BindingFlags.NonPublic | BindingFlags.Instance));
                typeof(HyStatusManager).GetMethod("DoWork_SliceModel_FDM", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(HyStatusManager.GetInstance(), new object[] {
                    worker, new DoWorkEventArgs(new object[] { control, ModelViewEditor, visual, strTarget, HyOptionManager.GetInstance().PrintSetting.SelectedDevice }) });

                Assert.False(File.Exists(strTarget));
                Assert.False(HySliceManager.GetInstance().IsSlicingFullSteps);
            }
            finally
            {
                HySliceManager.GetInstance().IsSlicingFullSteps = false;
                DrawMode.SetValue(HyModeManager.GetInstance(), Hy3DDrawMode.DRAW_MODE_MODEL);
                closer.Dispose();
                HyModeManager.GetInstance().SetContext(context);
                HySliceManager.GetInstance().ClearAllGCodeData();
                HyJsonSettingManager.GetInstance().LoadDeviceSetting(strCached);
            }
        }

        /// <summary>
        /// A pause set at layer 40 of a 20 mm cube (no raft) reaches the sliced G-code right after
        /// that layer's line, as the comment and command the program hands the engine.
        /// </summary>
        [Fact]
        public void LayerControlPauseLandsInTheGCodeAtItsLayer()
        {
            string strCached;
            Hy3DControl control = ControlWithShippedSettings(out strCached);
            HyJsonSettingManager settings = HyJsonSettingManager.GetInstance();
            settings.UpdateBasicOptionSettingUserValue("0", "adhesion_type", "skirt");
            HyLayerControlManager.GetInstance().SetData(40, HyLayerControlType.HY_LAYER_CONTROL_TYPE_PAUSE, 0);
            try
            {
                control.Get3DView().AddModel(Box("cube", 60, 60, 80, 80, 20));

                HySliceResult result = HySliceManager.GetInstance().DoSlice_Sync(null, control, HySliceManager.SLICE_WORK_TARGET_PREVIEW,
                    HyOptionManager.GetInstance().PrintSetting.SelectedDevice);

                Assert.Equal(HySliceResult.SLICE_SUCCESS, result);
                Assert.Contains(";LAYER:40\n;LAYERCONTROL:40:0:PAUSE\nM905 S1\n", HySliceManager.GetInstance().GetAllGCodeData());
            }
            finally
            {
                HyLayerControlManager.GetInstance().Clear();
                HySliceManager.GetInstance().ClearAllGCodeData();
                settings.LoadDeviceSetting(strCached);
            }
        }

        /// <summary>
        /// A two-extruder model (made for the test, as none ships) slices with the base definition: a
        /// model on each extruder, and the G-code starts each.
        /// </summary>
        [Fact]
        public void ATwoExtruderModelSlices()
        {
            string strCached;
            Hy3DControl control = ControlWithShippedSettings(out strCached);
            HyJsonSettingManager settings = HyJsonSettingManager.GetInstance();
            string strProfile = Path.Combine(Path.GetTempPath(), "3DP-A30C.def.json");
            File.WriteAllText(strProfile, Ralrabex.Tests.UIs.DeviceChangeTests.A30C_TWO_EXTRUDERS);
            try
            {
                Assert.True(settings.LoadDeviceSetting(strProfile));
                control.Get3DView().AddModel(Box("cube", 60, 60, 80, 80, 20));
                Hy3DPrintModel box = Box("box", 100, 60, 110, 70, 10);
                box.ExtrudeInfo = 1;
                control.Get3DView().AddModel(box);

                Assert.Equal(HySliceResult.SLICE_SUCCESS, HySliceManager.GetInstance().DoSlice_Sync(null, control,
                    HySliceManager.SLICE_WORK_TARGET_PREVIEW, HyOptionManager.GetInstance().PrintSetting.SelectedDevice));
                string gcode = HySliceManager.GetInstance().GetAllGCodeData();
                Assert.Contains("\nT0\n", gcode);
                Assert.Contains("\nT1\n", gcode);
            }
            finally
            {
                HySliceManager.GetInstance().ClearAllGCodeData();
                settings.LoadDeviceSetting(strCached);
                File.Delete(strProfile);
            }
        }
    }
}
