/*
 * Parses small G-code files written to temp through the slice manager's G-code path and checks the
 * view objects built from them. It covers the layer count and full-draw state, a layer with no
 * moves, speed colours, and the slice view's legend. The slice manager, the viewer info and the
 * option manager are singletons shared across tests, so each test puts back the path and viewer
 * state it changed in finally.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D._3DUI;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.UICore;
using Xunit;

namespace Ralrabex.Tests.Slicer
{
    public class GCodeVisualTests
    {
        [Fact]
        public void OpenedGCodeGivesItsLayersAndShowsThemWholeNotAsASimulationInProgress()
        {
            // The layers come from the file named by the slice manager's GCodePath, set below,
            // because SourceIsFile is set.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, ";LAYER:0\nG1 F1200 X10 Y10 Z0.3\n;TYPE:WALL-OUTER\nG1 X20 Y10 E1\nG1 X20 Y20 E2\n"
                + ";LAYER:1\nG1 Z0.5\n;TYPE:FILL\nG1 X10 Y20 E3\nG1 X10 Y10 E4\n");
            try
            {
                HySliceManager.GetInstance().GCodePath = file;
                GCodeVisual visual = new GCodeVisual(null) { SourceIsFile = true };

                Assert.Equal(HyGCodeParseResult.PARSE_SUCCESS, visual.ParseGCodeAsync(null));
                // Each ;LAYER: line starts a layer, so the two markers give two layers.
                Assert.Equal(2, visual.Layers.Count);

                // the top layer, as its draw reports it, is drawn to its end: no layer is greyed
                HyGCodeViewerInfo info = HyGCodeViewerInfo.GetInstance();
                Hy3DGcodeLayer top = (Hy3DGcodeLayer)visual.Layers[1];
                Assert.True(info.IsDrawSimulatorLayer(1));
                // This passes the segment index the top layer's draw reports. Being counted as the
                // maximum means the layer shows complete rather than part-way through a
                // simulation.
                info.GetDrawSegmentIndex(true, false, top.GetTotalSegmentCount() - 2);
                Assert.True(info.IsDrawSegmentIndexMax());
            }
            finally
            {
                HySliceManager.GetInstance().GCodePath = "";
                File.Delete(file);
            }
        }

        [Fact]
        public void ALayerWithNoMovesIsShownWithoutFailingTheDraw()
        {
            string file = Path.GetTempFileName();
            // ;LAYER:1 is followed straight by ;LAYER:2, so layer 1 has no moves and no segments.
            File.WriteAllText(file, ";LAYER:0\nG1 F1200 X10 Y10 Z0.3\n;TYPE:WALL-OUTER\nG1 X20 Y10 E1\n;LAYER:1\n;LAYER:2\nG1 Z0.7\n;TYPE:FILL\nG1 X10 Y20 E3\n");
            HyGCodeViewerInfo info = HyGCodeViewerInfo.GetInstance();
            try
            {
                HySliceManager.GetInstance().GCodePath = file;
                GCodeVisual visual = new GCodeVisual(null) { SourceIsFile = true };
                Assert.Equal(HyGCodeParseResult.PARSE_SUCCESS, visual.ParseGCodeAsync(null));
                Hy3DGcodeLayer empty = (Hy3DGcodeLayer)visual.Layers[1];
                Assert.Equal(0, empty.GetTotalSegmentCount());

                // the layer control set to the empty layer, which the view then draws
                info.SetDrawLayerIndex(1);
                // The test has no assertion after this: it passes if drawing a layer with zero
                // segments does not throw.
                empty.DrawFast(Hy3DDrawMode.DRAW_MODE_SLICE, false);
            }
            finally
            {
                info.ClearViewerInfo();
                HySliceManager.GetInstance().GCodePath = "";
                File.Delete(file);
            }
        }

        [Fact]
        public void TheSpeedViewScalesToTheTopSpeedOfTheGCodeAndGivesTheFastestMoveTheTopColour()
        {
            string file = Path.GetTempFileName();
            // F is in mm/min and carries over to later moves: the wall runs at F1200 = 20 mm/s and
            // the infill at F3000 = 50 mm/s.
            File.WriteAllText(file, ";LAYER:0\nG0 F1200 X10 Y10 Z0.3\n;TYPE:WALL-OUTER\nG1 X20 Y10 E1\n;TYPE:FILL\nG1 F3000 X20 Y20 E2\n");
            GCodeVisual visual = new GCodeVisual(null) { SourceIsFile = true, VisualMode = GCodeVisualMode.SPEED };
            try
            {
                HySliceManager.GetInstance().GCodePath = file;
                Assert.Equal(HyGCodeParseResult.PARSE_SUCCESS, visual.ParseGCodeAsync(null));
                // The top speed is the fastest feed rate in the file, 3000 / 60 = 50 mm/s.
                Assert.Equal(50f, HyOptionManager.GetInstance().PrintSetting.MaxSpeed);

                // the paths' meshes, made as the view draws them
                Hy3DGcodeLayer layer = (Hy3DGcodeLayer)visual.Layers[0];
                // The segment meshes, and their colours, exist only once a render mode has been
                // set.
                layer.SetInstantRenderMode(PathRenderMode.LINE, false, true);
                // Single also checks that each type has exactly one segment in this layer.
                System.Drawing.Color wall = layer.Single(s => s.Type == SegmentType.OUTERWALL).Model.GetColor().AsColor();
                System.Drawing.Color infill = layer.Single(s => s.Type == SegmentType.INFILL).Model.GetColor().AsColor();
                Assert.Equal(Hy3DSpeedColorTable.GetSpeedColor(50f).AsColor(), infill);
                // At 20 mm/s the wall gets a different colour from the 50 mm/s top colour.
                Assert.NotEqual(infill, wall);
            }
            finally
            {
                visual.VisualMode = GCodeVisualMode.TYPE;
                HySliceManager.GetInstance().GCodePath = "";
                File.Delete(file);
            }
        }

        [Fact]
        public void TheSliceViewShowsTheLegendOfItsModeWhereAnUntickedTypeIsNotDrawn()
        {
            HyGCodeViewerInfo info = HyGCodeViewerInfo.GetInstance();
            // the model view's 3D view with its G-code visual (its GL control, which the legend
            // takes its size from, not shown)
            Hy3DControl control = TestHost.ControlWithItsView();
            // OpenTK's GraphicsMode arguments are colour bits, depth bits, stencil bits and sample
            // count.
            control.gl = new Ralrabex.UIs.UIComponents.HyOpenGL(new OpenTK.Graphics.GraphicsMode(32, 16, 8, 2));
            control.Get3DView().AddModel(new GCodeVisual(control));
            // the mode changes as the mode manager hands them to this view (and not to the views
            // that other tests left registered)
            MethodInfo onModeChange = typeof(Hy3DView).GetMethod("OnModeChange", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                // a slice's end: the slicing overlay gives way to the slice view
                HySliceManager.GetInstance().GCodePath = "";
                // The legend is expected only when slicing has ended. An empty path and the move
                // from the overlay to the slice mode stand for that end.
                onModeChange.Invoke(control.Get3DView(), new object[] { HyModeManager.GetInstance(), Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY, Hy3DDrawMode.DRAW_MODE_SLICE });
                Hy3DGCodeColorTable legend = control.Get3DView().OfType<Hy3DGCodeColorTable>().Single();

                // a click on its Outer wall box: outer walls are not drawn, inner walls are
                Hy3DCheckbox box = legend.GetChildList().OfType<Hy3DCheckbox>().Single(b => (string)b.Tag == HyGCodeViewerInfo.STR_ID_CHB_OUTER_WALL);
                // A click needs both a mouse down and a mouse up on the box before the checkbox
                // state changes.
                box.DeliverEvent(new Hy3DEventArg(Hy3DEvent.MOUSE_DOWN, new System.Drawing.Point(), new RHVector3(), System.Windows.Forms.MouseButtons.Left));
                box.DeliverEvent(new Hy3DEventArg(Hy3DEvent.MOUSE_UP, new System.Drawing.Point(), new RHVector3(), System.Windows.Forms.MouseButtons.Left));
                Assert.False(info.IsCheckboxChecked(ExtruderType.NORMAL_NOZZLE, SegmentType.OUTERWALL));
                // Only the clicked type is turned off; the other wall type stays drawn.
                Assert.True(info.IsCheckboxChecked(ExtruderType.NORMAL_NOZZLE, SegmentType.INNERWALL));

                // leaving the slice view takes it away
                onModeChange.Invoke(control.Get3DView(), new object[] { HyModeManager.GetInstance(), Hy3DDrawMode.DRAW_MODE_SLICE, Hy3DDrawMode.DRAW_MODE_MODEL });
                Assert.Empty(control.Get3DView().OfType<Hy3DGCodeColorTable>());
            }
            finally
            {
                info.ClearViewerInfo();
            }
        }
    }
}
