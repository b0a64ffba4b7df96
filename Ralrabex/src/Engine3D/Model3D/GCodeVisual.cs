using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// The G-code of the current job drawn in the 3D view: the program (from the opened file or
    /// from the slicer) is followed by a GCodeAnalyzer and every move becomes a point of a path
    /// in its layer (Hy3DGcodeLayer). Layers ShowMinLayer..ShowMaxLayer are drawn.
    /// </summary>
    public class GCodeVisual : Hy3DSliceVisual
    {
        /// <summary>Whether segments skip drawing when an occlusion query found them hidden.</summary>
        public static bool IsUsedOcculusionTest = false;

        private readonly GCodeAnalyzer mAnalyzer = new GCodeAnalyzer();
        private readonly object mLayerLock = new object();
        /// <summary>The legend shown in the view while the slice view shows this G-code.</summary>
        private _3DUI.Hy3DViewPlane mColorTable;

        public int FirstLayer { get; set; }
        public bool Thumbnail { get; set; }
        /// <summary>Top layer to show again when the G-code view comes back; 0 when none is kept.</summary>
        public int SaveTopLayer { get; set; }

        public GCodeVisual(object context, string name = "gcode visual")
            : base(context, name)
        {
            FirstLayer = -1;
        }

        public GCodeAnalyzer Analyzer
        {
            get { return mAnalyzer; }
        }

        /// <summary>The material's flow (1 = 100 %), never zero.</summary>
        public float FlowInSafe
        {
            get
            {
                HyMaterial_FFF material = HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF;
                float flow = material != null ? material.FilamentFlow : 100f;
                if (flow > 10f) flow /= 100f;   // given in percent
                return flow > 0 ? flow : 1f;
            }
        }

        /// <summary>The filament diameter in mm, 1.75 when the device gives none.</summary>
        public float FilamentDiameterInSafe
        {
            get
            {
                HyDevice_FFF device = HyOptionManager.GetInstance().Current.Device as HyDevice_FFF;
                float d = device != null ? device.FilamentDiameter : 0;
                return d > 0 ? d : 1.75f;
            }
        }

        /// <summary>
        /// Width of a line that lays down e mm of filament over length mm at layerHeight: the
        /// filament's volume spread over the line. defaultWidth when that cannot be worked out.
        /// </summary>
        public static float CalcExtrusionWidth(float e, float length, float filamentDiameter, float layerHeight, float flow, float defaultWidth)
        {
            if (e <= 0 || length <= 0 || layerHeight <= 0 || filamentDiameter <= 0)
                return defaultWidth;
            double r = filamentDiameter / 2.0;
            double volume = Math.PI * r * r * e * flow;
            return (float)(volume / (length * layerHeight));
        }

        public override int MaxLayer
        {
            get { return Layers.Count - 1; }
        }

        private bool SourceIsPrintFile
        {
            get { return SourceIsFile && GalleDex.IsBinaryFile(HySliceManager.GetInstance().GCodePath); }
        }

        private string ReadGCode()
        {
            HySliceManager slice = HySliceManager.GetInstance();
            if (SourceIsFile && File.Exists(slice.GCodePath))
            {
                // a print file's G-code as its decoder reads it, which also works out its checksum
                if (SourceIsPrintFile)
                {
                    GCodeVisual visual = this;
                    StringBuilder sb = new StringBuilder();
                    return HyGenerateUtil.DecodeFDMData(BackWorker, slice.GCodePath, ref visual, ref sb) ? sb.ToString() : "";
                }
                // The save writes the G-code line by line and appends the checksum of it as the last
                // line (MarkCrcData): the G-code it covers is the lines before that mark.
                string text = File.ReadAllText(slice.GCodePath);
                Match mark = Regex.Match(text, @";CRC\[\d+\]\s*$");
                return mark.Success ? text.Substring(0, mark.Index).Replace("\r\n", "\n").TrimEnd('\n') + "\n" : text;
            }
            return slice.GetAllGCodeData() ?? "";
        }

        /// <summary>
        /// Reads the job's G-code (the opened file, or the slicer's output), gives it to the
        /// editor, and builds one layer of paths per printed layer.
        /// </summary>
        public override HyGCodeParseResult ParseGCodeAsync(BackgroundWorker oBackWorker, GCodeEditor oEditor = null)
        {
            BackWorker = oBackWorker;
            string text = ReadGCode();
            string[] lines = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

            ReleaseLayer();
            GCodeArray.Clear();
            foreach (string line in lines)
                if (line.Trim().Length > 0)
                    GCodeArray.Add(new HyGCode(line));
            if (GCodeArray.Count == 0)
                return HyGCodeParseResult.NO_GCODE;

            List<Hy3DGcodeLayer> layers = new List<Hy3DGcodeLayer>();
            bool outside = false;
            HyDeviceBase device = HyOptionManager.GetInstance().Current.Device;
            RHVector3 org = device.PlatformOrg;

            GCodeAnalyzer.MoveHandler onMove = (line, from, to, e, speed, type, extruder, layer) =>
            {
                Hy3DGcodeLayer current;
                while (layers.Count <= layer)
                {
                    current = new Hy3DGcodeLayer(Context, layers.Count, this);
                    current.SetPrevValue(from, e, speed, type);
                    layers.Add(current);
                    Layers.Add(current);
                }
                current = layers[layer];
                current.AddPoint(line, to, from, e, speed, type, extruder);
                if (type != SegmentType.TRAVEL && type != SegmentType.RETRACTION
                    && (to.X < org.X - 1 || to.Y < org.Y - 1 || to.X > org.X + device.BedWidth + 1 || to.Y > org.Y + device.BedDepth + 1))
                    outside = true;
            };

            mAnalyzer.Move += onMove;
            bool done;
            lock (mLayerLock)
            {
                Layers.Clear();
                done = mAnalyzer.Analyze(lines, () => oBackWorker != null && oBackWorker.CancellationPending);
                // the speed view's colours and legend are scaled to this G-code's top speed
                HyOptionManager.GetInstance().PrintSetting.MaxSpeed = mAnalyzer.MaxSpeed;
                foreach (Hy3DGcodeLayer layer in layers)
                    FinishLayer(layer);
            }
            mAnalyzer.Move -= onMove;
            if (!done)
                return HyGCodeParseResult.NO_GCODE;

            ParsedSliceInfo = new HyParsedSliceInfo();
            HyParsedSliceInfo info = ParsedSliceInfo;
            info.MaxLayer = layers.Count;
            info.GCodeCount = mAnalyzer.GCodeCount;
            info.TotalHeight = mAnalyzer.MaxZ;
            info.InitialLayerThickness = mAnalyzer.FirstLayerHeight;
            info.LayerThickness = mAnalyzer.LayerHeight;
            info.EstimateTime = (int)mAnalyzer.PrintTime;
            info.FilamentLength1 = mAnalyzer.FilamentUsed;

            if (oEditor != null)
            {
                uint crc;
                oEditor._setContent(this, text, out crc, true);
                if (!SourceIsPrintFile)   // (a print file keeps the checksum that its decoder worked out)
                    CrcGenerated = crc;
            }
            ShowMinLayer = 0;
            ShowMaxLayer = MaxLayer;
            DirtyLayer = true;
            IsGCodeRendered = true;
            // The simulator rests on the top layer with its track bar at the end, so every layer
            // is drawn in its own colours (not greyed as a simulation in progress).
            HyGCodeViewerInfo.GetInstance().SetDrawLayerIndex(MaxLayer);
            HyGCodeViewerInfo.GetInstance().SetTrackBarValue(((Hy3DGcodeLayer)Layers[MaxLayer]).GetTotalSegmentCount());
            return outside ? HyGCodeParseResult.OUTOFPLATFORM : HyGCodeParseResult.PARSE_SUCCESS;
        }

        private void FinishLayer(Hy3DGcodeLayer layer)
        {
            layer.MakeSimulatorPath();
            layer.Organize(true);
            layer.SetRenderMode(UseSolidModel ? PathRenderMode.SOLID : PathRenderMode.LINE, false, true, true);
            DeliverGCodeLayerUpdatedEvent(layer.Index);
        }

        /// <summary>Checks the G-code without keeping it: ALREADY_SLICED when these layers come from it.</summary>
        public override HyGCodeParseResult GGcodeVerificationAsync(BackgroundWorker oBackWorker, GCodeEditor oEditor = null)
        {
            string text = ReadGCode();
            if (text.Trim().Length == 0)
                return HyGCodeParseResult.NO_GCODE;
            if (Layers.Count > 0 && CrcGenerated != 0 && CrcGenerated == ThirdParty.Util.HyCrcUtil.GetInstance().UpdateCrc(text))
                return HyGCodeParseResult.ALREADY_SLICED;
            return HyGCodeParseResult.PARSE_SUCCESS;
        }

        public override void ReleaseLayer()
        {
            lock (mLayerLock)
            {
                foreach (Hy3DSliceLayer layer in Layers)
                    layer.Release();
                Layers.Clear();
            }
        }

        /// <summary>Rebuilds the paths' meshes for the current render mode (solid or lines).</summary>
        public void UpdatePath_Async(BackgroundWorker worker)
        {
            lock (mLayerLock)
            {
                foreach (Hy3DSliceLayer layer in Layers)
                {
                    if (worker != null && worker.CancellationPending)
                        return;
                    ((Hy3DGcodeLayer)layer).SetRenderMode(UseSolidModel ? PathRenderMode.SOLID : PathRenderMode.LINE, false, true, true);
                }
            }
        }

        /// <summary>Colours follow the new top speed of the speed view, and so does its legend.</summary>
        public void RefreshSpeedColorTable()
        {
            ModelTemplate3D.Hy3DSpeedColorTable.MAX_SPEED = HyOptionManager.GetInstance().PrintSetting.MaxSpeed;
            UpdatePath_Async(null);
            if (mColorTable != null)
                StartVisual();
        }

        /// <summary>Texts of the view follow the language: the paths' legends are drawn again.</summary>
        public void RefreshLanguage()
        {
            DirtyLayer = true;
            if (mColorTable != null)
                StartVisual();
        }

        /// <summary>
        /// The slice view shows the legend of the visual mode (path types, speeds or extruders) in
        /// the view's corner; a type unticked there is not drawn.
        /// </summary>
        public override void StartVisual()
        {
            EndVisual();
            if (VisualMode == GCodeVisualMode.SPEED)
                mColorTable = new ModelTemplate3D.Hy3DSpeedColorTable(this);
            else if (VisualMode == GCodeVisualMode.EXTRUDER)
                mColorTable = new ModelTemplate3D.Hy3DExtruderColorTable(this);
            else
                mColorTable = new ModelTemplate3D.Hy3DGCodeColorTable(this);
            mColorTable.CreateView();
            ((Hy3DControl)Context).Get3DView().AddModel(mColorTable);
        }

        /// <summary>Leaving the slice view takes the legend out of the view.</summary>
        public override void EndVisual()
        {
            if (mColorTable == null)
                return;
            ((Hy3DControl)Context).Get3DView().Remove(mColorTable);
            mColorTable = null;
        }

        /// <summary>Shows the layer lines in the G-code text viewer as the view moves (the "layer" box).</summary>
        public void UpdateGCodeViewerCheckBox(bool isChecked)
        {
            HyGCodeViewerInfo info = HyGCodeViewerInfo.GetInstance();
            HyGCodeViewerInfo.ENUM_GCODE_VIEW_TYPE type = info.GetEnumGCodeViewType();
            if (info.IsCheckboxChecked(type, ExtruderType.NONE, HyGCodeViewerInfo.STR_ID_CHB_LAYER) != isChecked)
                info.ToggleCheckboxChecked(type, HyGCodeViewerInfo.STR_ID_CHB_LAYER);
        }

        public override void Paint(bool pickingMode)
        {
            if (pickingMode || !Visible)
                return;
            Hy3DDrawMode mode = HyModeManager.GetInstance().DrawMode;
            lock (mLayerLock)
            {
                int max = Math.Min(ShowMaxLayer, Layers.Count - 1);
                for (int i = Math.Max(0, ShowMinLayer); i <= max; i++)
                {
                    if (Thumbnail)
                        Layers[i].DrawThumbnailFast(mode);
                    else
                        Layers[i].DrawFast(mode, false);
                }
            }
        }
    }
}
