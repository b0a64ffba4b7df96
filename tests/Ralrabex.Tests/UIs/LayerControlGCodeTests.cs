using System.IO;
using System.Windows.Forms;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.UICore;
using Ralrabex.UIs;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    public class LayerControlGCodeTests
    {
        /// <summary>
        /// An opened G-code file of five layers (0.3 mm, then 0.15 mm each) is parsed as the load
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
                    ";LAYER:{0}\nG1 F1200 X90 Y90 Z{1}\nG1 X110 Y90 E{2}\nG1 X110 Y110 E{3}\n", i, 0.3 + 0.15 * i, 2 * i + 1, 2 * i + 2);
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
    }
}
