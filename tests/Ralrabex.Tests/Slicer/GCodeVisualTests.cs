using System.IO;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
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
            string file = Path.GetTempFileName();
            File.WriteAllText(file, ";LAYER:0\nG1 F1200 X10 Y10 Z0.3\n;TYPE:WALL-OUTER\nG1 X20 Y10 E1\nG1 X20 Y20 E2\n"
                + ";LAYER:1\nG1 Z0.5\n;TYPE:FILL\nG1 X10 Y20 E3\nG1 X10 Y10 E4\n");
            try
            {
                HySliceManager.GetInstance().GCodePath = file;
                GCodeVisual visual = new GCodeVisual(null) { SourceIsFile = true };

                Assert.Equal(HyGCodeParseResult.PARSE_SUCCESS, visual.ParseGCodeAsync(null));
                Assert.Equal(2, visual.Layers.Count);

                // the top layer, as its draw reports it, is drawn to its end: no layer is greyed
                HyGCodeViewerInfo info = HyGCodeViewerInfo.GetInstance();
                Hy3DGcodeLayer top = (Hy3DGcodeLayer)visual.Layers[1];
                Assert.True(info.IsDrawSimulatorLayer(1));
                info.GetDrawSegmentIndex(true, false, top.GetTotalSegmentCount() - 2);
                Assert.True(info.IsDrawSegmentIndexMax());
            }
            finally
            {
                HySliceManager.GetInstance().GCodePath = "";
                File.Delete(file);
            }
        }
    }
}
