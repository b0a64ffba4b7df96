using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.UICore;
using Ralrabex.UIs;
using Ralrabex.UIs.UIComponents;
using FastColoredTextBoxNS;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    public class LayerControlGCodeTests
    {
        /// <summary>
        /// An opened G-code file of five layers (0.3 mm, then 0.15 mm each; the first two a raft's,
        /// numbered -3 and -2 as the engine numbers them) is parsed as the load
        /// does and its end is announced as the status manager does: the layer control runs over
        /// the file's layers and reports the file's heights as it steps.
        /// </summary>
        [Fact]
        public void TheLayerControlStepsThroughAnOpenedFilesLayersAtTheirHeights()
        {
            string file = Path.GetTempFileName();
            string gcode = ";LAYER_COUNT:5\n";
            for (int i = 0; i < 5; i++)
                gcode += string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    ";LAYER:{0}\nG1 F1200 X90 Y90 Z{1}\nG1 X110 Y90 E{2}\nG1 X110 Y110 E{3}\n", i < 2 ? i - 3 : i - 2, 0.3 + 0.15 * i, 2 * i + 1, 2 * i + 2);
            File.WriteAllText(file, gcode);
            RecordingEditor oEditor = new RecordingEditor();
            HyFrmLayerControl layers = new HyFrmLayerControl();
            HyFormEditorManager.GetInstance().RegisterEditor("test-editor", oEditor);
            try
            {
                HySliceManager.GetInstance().GCodePath = file;
                GCodeVisual visual = new GCodeVisual(null) { SourceIsFile = true };
                Assert.Equal(HyGCodeParseResult.PARSE_SUCCESS, visual.ParseGCodeAsync(null));
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SLICE_END, visual, HyGCodeParseResult.PARSE_SUCCESS, file, null, null);

                Assert.Equal(4, layers.MaxLayer);
                Assert.Equal(4, layers.CurrentLayer);
                layers.ExecuteKeyCode(Keys.None, Keys.Home);
                layers.ExecuteKeyCode(Keys.None, Keys.Up);
                object[] changed = oEditor.Last(HyCommandType.CMD_LAYER_CONTROL_VLAUE_CHANGED);
                Assert.Equal(new object[] { 1, 4 }, new[] { changed[0], changed[1] });
                Assert.Equal(0.45f, (float)changed[2], 3);
                layers.ExecuteKeyCode(Keys.None, Keys.End);
                Assert.Equal(0.9f, (float)oEditor.Last(HyCommandType.CMD_LAYER_CONTROL_VLAUE_CHANGED)[2], 3);
            }
            finally
            {
                HyFormEditorManager.GetInstance().UnregisterEditor("test-editor");
                layers.UnRegisterEditor();
                layers.Dispose();
                HySliceManager.GetInstance().GCodePath = "";
                File.Delete(file);
            }
        }

        /// <summary>
        /// The G-code viewer's layer box, on Enter, selects the layer's line: also a layer before
        /// the one selected, as each search starts from the top.
        /// </summary>
        [Fact]
        public void TheGCodeViewerJumpsBackToAnEarlierLayer()
        {
            string gcode = ";LAYER_COUNT:60\n";
            for (int i = 0; i < 60; i++)
                gcode += string.Format(System.Globalization.CultureInfo.InvariantCulture, ";LAYER:{0}\nG1 F1200 X90 Y90 Z{1}\n", i, 0.2 * (i + 1));
            GCodeEditor oEditor = new GCodeEditor();
            uint crc;
            oEditor.setContent(null, gcode, out crc, false);
            HyFrmGCodeViewer viewer = new HyFrmGCodeViewer(oEditor);
            try
            {
                viewer.Show();
                HyTextBox layer = (HyTextBox)viewer.Controls.Find("tbLayer", true).Single();
                FastColoredTextBox text = (FastColoredTextBox)viewer.Controls.Find("richGCode", true).Single();
                DateTime until = DateTime.Now.AddSeconds(30);
                while (text.LinesCount < 121 && DateTime.Now < until)
                    Application.DoEvents();

                foreach (int target in new[] { 50, 20 })
                {
                    layer.Text = target.ToString();
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(layer, new object[] { new KeyEventArgs(Keys.Enter) });
                    Assert.Equal(";LAYER:" + target, text.Selection.Text);
                }
            }
            finally
            {
                viewer.UnRegisterEditor();
                viewer.Dispose();
            }
        }

        /// <summary>
        /// Layer control over the models on the bed, with the panel and the model view joined as
        /// the main window joins them: with "Show upper part" off, the models are cut at the height
        /// of the slider's layer.
        /// </summary>
        [Fact]
        public void WithTheUpperPartHiddenTheSliderCutsTheModelsAtItsLayer()
        {
            Hy3DControl control = TestHost.ControlWithItsView();
            HyFrmModelView modelView = TestHost.ModelViewOver(control);
            Hy3DDrawMode eMode = HyModeManager.GetInstance().DrawMode;
            // layer control mode starts with the upper part shown
            HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL;
            Hy3DPrintModel.VisibleClippingUpperPart = true;
            HyFrmLayerControl layers = new HyFrmLayerControl();
            try
            {
                layers.MaxLayer = 75;
                CheckBox upperPart = layers.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<CheckBox>().Single();
                Assert.True(upperPart.Checked);
                upperPart.Checked = false;
                layers.SetLayer(38, true);   // as the slider's move does

                Assert.False(Hy3DPrintModel.VisibleClippingUpperPart);
                Assert.Equal(HyLayerControlManager.LayerToHeight(38), Hy3DPrintModel.ClippingPosition, 3);
            }
            finally
            {
                HyModeManager.GetInstance().DrawMode = eMode;
                Hy3DPrintModel.VisibleClippingUpperPart = true;
                Hy3DPrintModel.ClippingPosition = 0;
                layers.UnRegisterEditor();
                layers.Dispose();
                modelView.UnRegisterEditor();
                modelView.Dispose();
            }
        }
    }
}
