using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// Holds the G-code text of the current job, line by line, with the range of layers shown.
    /// It hands the lines to the text viewer, the file writer and the printer (without comments
    /// when printing over USB), and sums up the job (filament, time, weight) for the summary.
    /// </summary>
    public class GCodeEditor
    {
        public enum HyGCodePrintType
        {
            GCodeForViewing = 0,
            GCodeForUsbPrinting = 1,
        }

        public event ContentChangedEvent contentChangedEvent;
        public event ContentChangedEvent recalcGCodeEvent;

        private List<string> mLines = new List<string>();
        private HyGCodePrintType mPrintType = HyGCodePrintType.GCodeForViewing;
        private int mShowMinLayer, mShowMaxLayer;

        public int MaxLayer { get; private set; }

        public int ShowMinLayer
        {
            get { return mShowMinLayer; }
            set { mShowMinLayer = value; Recalc(); }
        }

        public int ShowMaxLayer
        {
            get { return mShowMaxLayer; }
            set { mShowMaxLayer = value; Recalc(); }
        }

        private void Recalc()
        {
            if (recalcGCodeEvent != null)
                recalcGCodeEvent();
        }

        public string Text
        {
            get { return string.Join(Environment.NewLine, mLines); }
        }

        /// <summary>Takes new G-code text; crc is its checksum. notify raises contentChangedEvent.</summary>
        public void setContent(GCodeVisual visual, string text, out uint crc, bool notify)
        {
            _setContent(visual, text, out crc, notify);
        }

        public void _setContent(GCodeVisual visual, string text, out uint crc, bool notify)
        {
            text = text ?? "";
            mLines = new List<string>(text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None));
            if (mLines.Count > 0 && mLines[mLines.Count - 1].Length == 0)
                mLines.RemoveAt(mLines.Count - 1);
            crc = HyCrcUtil.GetInstance().UpdateCrc(text);
            mPrintType = HyGCodePrintType.GCodeForViewing;

            int layers = visual != null ? visual.MaxLayer : -1;
            if (layers < 0)
            {
                GCodeAnalyzer analyzer = new GCodeAnalyzer();
                analyzer.Analyze(mLines);
                layers = analyzer.LayerCount - 1;
            }
            MaxLayer = Math.Max(0, layers);
            mShowMinLayer = 0;
            mShowMaxLayer = MaxLayer;
            Recalc();
            if (notify && contentChangedEvent != null)
                contentChangedEvent();
        }

        public void ChangeGCodePrintingTypeTo(HyGCodePrintType type)
        {
            mPrintType = type;
        }

        private bool Keep(string line)
        {
            if (mPrintType != HyGCodePrintType.GCodeForUsbPrinting)
                return true;
            string t = line.Trim();
            return t.Length > 0 && !t.StartsWith(";");
        }

        /// <summary>The lines from startLine on, as the printer is sent them.</summary>
        public List<GCodeShort> getContentArray(int startLine)
        {
            List<GCodeShort> list = new List<GCodeShort>();
            for (int i = Math.Max(0, startLine); i < mLines.Count; i++)
                if (Keep(mLines[i]))
                    list.Add(new GCodeShort(mLines[i]));
            return list;
        }

        public List<string> getContentTextArray(int startLine = 0)
        {
            List<string> list = new List<string>();
            for (int i = Math.Max(0, startLine); i < mLines.Count; i++)
                if (Keep(mLines[i]))
                    list.Add(mLines[i]);
            return list;
        }

        /// <summary>
        /// Sums up a job: { filament diameter (mm, float), layer height (mm, float), filament
        /// length (mm, int), build time (s, int), weight (g, float) }.
        /// </summary>
        public object[] getSliceInfo(GCodeAnalyzer analyzer, string gcode)
        {
            if (analyzer == null)
                analyzer = new GCodeAnalyzer();
            analyzer.Analyze((gcode ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None));

            float diameter = 1.75f;
            HyDevice_FFF device = HyOptionManager.GetInstance().Current.Device as HyDevice_FFF;
            if (device != null && device.FilamentDiameter > 0)
                diameter = device.FilamentDiameter;
            float layerHeight = analyzer.LayerHeight > 0 ? analyzer.LayerHeight : analyzer.FirstLayerHeight;
            const float PLA_DENSITY = 1.24f; // g/cm3
            double r = diameter / 20.0; // cm
            float weight = (float)(Math.PI * r * r * (analyzer.FilamentUsed / 10.0) * PLA_DENSITY);
            // the build time is the slicer's estimate where the G-code carries one (";TIME:seconds")
            Match time = Regex.Match(gcode ?? "", @"^;TIME:(\d+)", RegexOptions.Multiline);
            return new object[] { diameter, layerHeight, (int)analyzer.FilamentUsed, time.Success ? int.Parse(time.Groups[1].Value) : (int)analyzer.PrintTime, weight };
        }
    }
}
