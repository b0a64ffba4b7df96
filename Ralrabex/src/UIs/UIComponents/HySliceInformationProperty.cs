/*
 * Shows slice results for a print model as text lines in an embedded info control, and keeps those
 * lines current as slicing reports values one at a time. UpdateSliceInfo moves each report onto
 * the UI thread and hands it to _UpdateSliceInfo. _UpdateSliceInfo either sets a line outright or
 * edits one part of the comma-separated text in m_PrintTemp, m_PrintTemp2 or m_PrintQuality. The
 * SLICE_INFO_INITIALIZE report must come first: it fills those texts with the right number of
 * parts for the mode, and later edits are skipped when the count differs. RefreshProperty instead
 * restores strings stored per model name in m_ModelProperty, or dashes when none match.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Ralrabex.ThirdParty.Util;

using Ralrabex.UICore;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.UIs.UIComponents
{
    public class HySliceInformationProperty : HyBaseProperty, IHyProperty
    {
        /// <summary>
        /// Placeholder and format strings for DLP output; "###" is the material part of the
        /// temperature text until a material report replaces it.
        /// </summary>
        private static string FMT_DLP_SLICE_INFO_BASE_STRUCT = "None";
        private static string FMT_DLP_SLICE_INFO_BED_TEMP = " Bed - {0}℃";
        /// <summary>
        /// Hours and minutes padded to two digits, e.g. 3 and 5 give "03:05"; hours above 99 simply
        /// print with more digits.
        /// </summary>
        private static string FMT_DLP_SLICE_INFO_ESTIMATED_TIME = "{0:D2}:{1:D2}";
        private static string FMT_DLP_SLICE_INFO_EXTRUDE_TEMP = " Ext - {0}℃";
        private static string FMT_DLP_SLICE_INFO_LAYER_THICKNESS = "Layer - {0}mm";
        private static string FMT_DLP_SLICE_INFO_EXPOSURE = " Exposure Time- {0:0.00} sec";
        private static string FMT_DLP_SLICE_INFO_MATERIAL = "###";
        private static string FMT_DLP_SLICE_INFO_MATERIAL_LENGTH = "{0:F2} g";
        private static string FMT_DLP_SLICE_INFO_SUPPORT = "None";

        private static string FMT_FDM_SLICE_INFO_BASE_STRUCT = "None";
        private static string FMT_FDM_SLICE_INFO_BED_TEMP = " Bed - {0}℃";
        private static string FMT_FDM_SLICE_INFO_ESTIMATED_TIME = "{0:D2}:{1:D2}";
        private static string FMT_FDM_SLICE_INFO_EXTRUDE_TEMP = " Ext - {0}℃";
        private static string FMT_FDM_SLICE_INFO_INFILL = " Infill - {0}%";
        private static string FMT_FDM_SLICE_INFO_LAYER_THICKNESS = "Layer - {0}mm";
        private static string FMT_FDM_SLICE_INFO_OUT_WALL = " Wall - {0}mm";
        private static string FMT_FDM_SLICE_INFO_MATERIAL = "###";
        /// <summary>
        /// Metres of filament and grams, both with two decimals; the dual form below shows one such
        /// pair per extruder.
        /// </summary>
        private static string FMT_FDM_SLICE_INFO_MATERIAL_LENGTH = "{0:0.00} m / {1:0.00} g";
        private static string FMT_FDM_SLICE_INFO_MATERIAL_LENGTH_DUAL = "[E1]{0:0.00}m / {1:0.00}g  [E2]{2:0.00}m / {3:0.00}g";
        private static string FMT_FDM_SLICE_INFO_SUPPORT = "None";

        private IContainer components;
        private HySliceInfoControl hySliceInfoControl;
        private Panel m_Content;

        /// <summary>
        /// Starts true so the first initialization report fills in the placeholder text;
        /// initialization clears it, and setting Dirty back to true is what lets a later one fill
        /// it in again.
        /// </summary>
        private bool m_dirty = true;
        /// <summary>
        /// Per-model display strings, looked up by m_ModelName in RefreshProperty; with duplicate
        /// names the first entry is used.
        /// </summary>
        private List<HyModelProperty> m_ModelProperty = new List<HyModelProperty>();

        public HySliceInformationProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only factor.Width is applied, to all four sides, because the designed padding is
        /// uniform; e.g. a factor of 0.5 turns the designed 10 into 5.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            // The panel is designed at 144 DPI to hold the info control's own 96 DPI layout (378 x 224,
            // so 567 x 336 here), which neither Windows nor Mono scales again with the panel. Windows
            // scales the padding around it; Mono keeps it, which narrowed the info control's rows.
            if (Type.GetType("Mono.Runtime") != null)
                m_Content.Padding = new Padding((int)Math.Round(m_Content.Padding.All * factor.Width));
        }

        /// <summary>
        /// Applies the state to the inner info control through the base class overload.
        /// </summary>
        public void SetPropertyState(bool bState)
        {
            this.SetPropertyState(hySliceInfoControl, bState);
        }

        void IHyProperty.OnExtendableClicked()
        {
            // Flips the expanded state from the current ControlState, so each click toggles it.
            SetPropertyState(hySliceInfoControl, !this.ControlState);
        }

        public void SetPropertyViewMode(object viewMode)
        {
        }

        public bool Dirty
        {
            get { return m_dirty; }
            set { m_dirty = value; }
        }

        private void HySliceInformationProperty_Load(object sender, EventArgs e)
        {
            this.Title = "Slice information";
        }

        public void RefreshProperty(Hy3DPrintModel oPrintModel)
        {
            // With no model, every line falls back to its empty form; m_PrintTemp2 keeps its
            // previous text.
            if (null == oPrintModel)
            {
                hySliceInfoControl.m_PrintTemp.Text = "-";
                hySliceInfoControl.m_PrintQuality.Text = "-";
                hySliceInfoControl.m_PrintSupport.Text = "-";
                hySliceInfoControl.m_PrintRaft.Text = "-";
                hySliceInfoControl.m_PrintTime.Text = "--:--:--";
                hySliceInfoControl.m_FilamentCost.Text = "m";
                hySliceInfoControl.m_CRCCheck.Text = "-";
            }
            else
            {
                // Matching is by exact name; Exists and FindIndex both search the list, and the
                // first match is the one shown.
                if (m_ModelProperty.Exists(x => x.m_ModelName == oPrintModel.Name))
                {
                    var nPropIdx = m_ModelProperty.FindIndex(x => x.m_ModelName == oPrintModel.Name);

                    // Only the stored strings are copied; m_CRCCheck keeps whatever the last CRC
                    // report set.
                    hySliceInfoControl.m_PrintTime.Text = m_ModelProperty[nPropIdx].m_PrintTime;
                    hySliceInfoControl.m_PrintTemp.Text = m_ModelProperty[nPropIdx].m_Temperature;
                    hySliceInfoControl.m_PrintQuality.Text = m_ModelProperty[nPropIdx].m_Quaility;
                    hySliceInfoControl.m_PrintSupport.Text = m_ModelProperty[nPropIdx].m_SupportType;
                    hySliceInfoControl.m_PrintRaft.Text = m_ModelProperty[nPropIdx].m_RaftType;
                    hySliceInfoControl.m_FilamentCost.Text = m_ModelProperty[nPropIdx].m_FilamentCost;
                }
                else
                {
                    hySliceInfoControl.m_PrintTime.Text = "--:--:--";
                    hySliceInfoControl.m_PrintTemp.Text = "-";
                    hySliceInfoControl.m_PrintQuality.Text = "-";
                    hySliceInfoControl.m_PrintSupport.Text = "-";
                    hySliceInfoControl.m_PrintRaft.Text = "-";
                    hySliceInfoControl.m_FilamentCost.Text = "m";
                    hySliceInfoControl.m_CRCCheck.Text = "-";
                }

              
            }
            // Runs the resize handling once the texts change, as if the size had changed, so the
            // layout follows the new text.
            OnResize(EventArgs.Empty);
        }

        /// <summary>
        /// Reports may come from a worker thread; BeginInvoke queues them on the UI thread without
        /// waiting, so the caller returns at once and queued reports apply in the order posted.
        /// </summary>
        public void UpdateSliceInfo(SliceInfoType eInfoType, string value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<SliceInfoType, string>(_UpdateSliceInfo), eInfoType, value);
                return;
            }

            _UpdateSliceInfo(eInfoType, value);
        }

        /// <summary>
        /// Each report type owns one line or one comma-separated part of a line; types not listed,
        /// and the four at the end, change nothing.
        /// </summary>
        private void _UpdateSliceInfo(SliceInfoType eInfoType, string value)
        {
            switch (eInfoType)
            {
                case SliceInfoType.SLICE_INFO_INITIALIZE:
                    if (Dirty)
                    {
                        Dirty = false;

                        // The value names the mode and is matched without regard to case; anything
                        // other than FDM or DLP gets the DLP layout, and a null value throws here.
                        switch (value.ToUpper())
                        {
                            case "FDM":
                                // FDM seeds three-part texts, e.g. "###, Ext - 0℃, Bed - 0℃" and
                                // "Layer - 0mm, Wall - 0mm, Infill - 0%"; the leading spaces in
                                // the formats sit after each comma.
                                hySliceInfoControl.m_PrintTime.Text = string.Format(FMT_FDM_SLICE_INFO_ESTIMATED_TIME, 0, 0);
                                hySliceInfoControl.m_FilamentCost.Text = string.Format(FMT_FDM_SLICE_INFO_MATERIAL_LENGTH, 0f, 0f);
                                hySliceInfoControl.m_PrintSupport.Text = FMT_FDM_SLICE_INFO_SUPPORT;
                                hySliceInfoControl.m_PrintRaft.Text = FMT_FDM_SLICE_INFO_BASE_STRUCT;
                                hySliceInfoControl.m_PrintTemp.Text = string.Format("{0},{1},{2}", FMT_FDM_SLICE_INFO_MATERIAL, string.Format(FMT_FDM_SLICE_INFO_EXTRUDE_TEMP, 0f), string.Format(FMT_FDM_SLICE_INFO_BED_TEMP, 0f));
                                // The second extruder's text is seeded only here, so T1 reports
                                // edit it only after an FDM initialization.
                                hySliceInfoControl.m_PrintTemp2.Text = string.Format("{0},{1},{2}", FMT_FDM_SLICE_INFO_MATERIAL, string.Format(FMT_FDM_SLICE_INFO_EXTRUDE_TEMP, 0f), string.Format(FMT_FDM_SLICE_INFO_BED_TEMP, 0f));
                                hySliceInfoControl.m_PrintQuality.Text = string.Format("{0},{1},{2}", string.Format(FMT_FDM_SLICE_INFO_LAYER_THICKNESS, 0f), string.Format(FMT_FDM_SLICE_INFO_OUT_WALL, 0f), string.Format(FMT_FDM_SLICE_INFO_INFILL, 0));
                                break;

                            case "DLP":
                                hySliceInfoControl.m_PrintTime.Text = string.Format(FMT_DLP_SLICE_INFO_ESTIMATED_TIME, 0, 0);
                                // The DLP material format takes a single value, giving "0.00 g".
                                hySliceInfoControl.m_FilamentCost.Text = string.Format(FMT_DLP_SLICE_INFO_MATERIAL_LENGTH, 0f);
                                hySliceInfoControl.m_PrintSupport.Text = FMT_DLP_SLICE_INFO_SUPPORT;
                                hySliceInfoControl.m_PrintRaft.Text = FMT_DLP_SLICE_INFO_BASE_STRUCT;
                                hySliceInfoControl.m_PrintTemp.Text = string.Format("{0},{1},{2}", FMT_DLP_SLICE_INFO_MATERIAL, string.Format(FMT_FDM_SLICE_INFO_EXTRUDE_TEMP, 0f), string.Format(FMT_FDM_SLICE_INFO_BED_TEMP, 0f));
                                // DLP quality has two parts, layer and exposure, which the DLP
                                // branches below expect.
                                hySliceInfoControl.m_PrintQuality.Text = string.Format("{0},{1}", string.Format(FMT_DLP_SLICE_INFO_LAYER_THICKNESS, 0f), string.Format(FMT_DLP_SLICE_INFO_EXPOSURE, 0f));
                                break;

                            default:
                                hySliceInfoControl.m_PrintTime.Text = string.Format(FMT_DLP_SLICE_INFO_ESTIMATED_TIME, 0, 0);
                                hySliceInfoControl.m_FilamentCost.Text = string.Format(FMT_DLP_SLICE_INFO_MATERIAL_LENGTH, 0f);
                                hySliceInfoControl.m_PrintSupport.Text = FMT_DLP_SLICE_INFO_SUPPORT;
                                hySliceInfoControl.m_PrintRaft.Text = FMT_DLP_SLICE_INFO_BASE_STRUCT;
                                hySliceInfoControl.m_PrintTemp.Text = string.Format("{0},{1},{2}", FMT_DLP_SLICE_INFO_MATERIAL, string.Format(FMT_FDM_SLICE_INFO_EXTRUDE_TEMP, 0f), string.Format(FMT_FDM_SLICE_INFO_BED_TEMP, 0f));
                                hySliceInfoControl.m_PrintQuality.Text = string.Format("{0},{1}", string.Format(FMT_DLP_SLICE_INFO_LAYER_THICKNESS, 0f), string.Format(FMT_DLP_SLICE_INFO_EXPOSURE, 0f));
                                break;
                        }
                    }
                    break;

                case SliceInfoType.SLICE_INFO_BASE_STRUCT:
                    hySliceInfoControl.m_PrintRaft.Text = value;
                    break;

                case SliceInfoType.SLICE_INFO_BED_TEMP:
                    // Replaces the third part, e.g. "60" gives " Bed - 60℃"; if the material part
                    // holds a comma the count is no longer 3 and the report is dropped.
                    var fBedTempStringList = hySliceInfoControl.m_PrintTemp.Text.Split(',');
                    if (3 == fBedTempStringList.Length)
                    {
                        var fBedTemp = 0.0f;
                        // Parsed with the current culture; unparsable text leaves 0.
                        float.TryParse(value, out fBedTemp);
                        var fBedTempString1 = string.Format(FMT_FDM_SLICE_INFO_BED_TEMP, fBedTemp);

                        hySliceInfoControl.m_PrintTemp.Text = string.Format("{0},{1},{2}", fBedTempStringList[0], fBedTempStringList[1], fBedTempString1);
                    }
                    break;

                case SliceInfoType.SLICE_INFO_ESTIMATED_TIME:
                    // Whole seconds only: "3725.5" fails to parse and shows "00:00".
                    var nSeconds = 0;
                    int.TryParse(value, out nSeconds);

                    var oStartTime = DateTime.Now;
                    // Adding to the current time and subtracting again just yields a span of
                    // exactly nSeconds.
                    var oEndTime = oStartTime.AddSeconds(Convert.ToDouble(nSeconds));

                    var oSpanTime = oEndTime - oStartTime;
                    // Rounds to the nearest minute: 3690 s is 1:01:30, becomes 1:02:30 and shows
                    // "01:02", while 3725 s (1:02:05) also shows "01:02".
                    if (30 <= oSpanTime.Seconds)
                    {
                        oEndTime = oEndTime.AddMinutes(1);
                        oSpanTime = oEndTime - oStartTime;
                    }
                    if (0 < oSpanTime.Days)
                    {
                        // Days fold into hours, e.g. 90000 s is 1 day 1 hour and shows "25:00".
                        hySliceInfoControl.m_PrintTime.Text = string.Format(FMT_FDM_SLICE_INFO_ESTIMATED_TIME, oSpanTime.Hours + oSpanTime.Days * 24, oSpanTime.Minutes);
                    }
                    else if ((oSpanTime.Hours + oSpanTime.Days * 24 == 0) && (oSpanTime.Minutes == 0) && (oSpanTime.Seconds > 0))
                    {
                        hySliceInfoControl.m_PrintTime.Text = string.Format(FMT_FDM_SLICE_INFO_ESTIMATED_TIME, 0, 1);
                    }
                    else
                    {
                        // Days is 0 here, so Hours alone is the full hour count.
                        hySliceInfoControl.m_PrintTime.Text = string.Format(FMT_FDM_SLICE_INFO_ESTIMATED_TIME, oSpanTime.Hours, oSpanTime.Minutes);
                    }
                    break;

                case SliceInfoType.SLICE_INFO_EXTRUDE_DEFAULT_TEMP:
                    // A value with "T1=" edits the second extruder's text; any other value, with
                    // or without "T0=", edits the first.
                    var bIsMainExt = !value.Contains("T1=");
                    var fExtDefaultTempStringList = bIsMainExt ? hySliceInfoControl.m_PrintTemp.Text.Split(',') : hySliceInfoControl.m_PrintTemp2.Text.Split(',');
                    if (3 == fExtDefaultTempStringList.Length)
                    {
                        var fExtDefaultTemp = 0.0f;
                        // Only the matching prefix is removed, e.g. "T1=215" parses as 215 and
                        // shows " Ext - 215℃".
                        float.TryParse(value.Replace(bIsMainExt ? "T0=" : "T1=", ""), out fExtDefaultTemp);


                        var fExtTempString1 = string.Format(FMT_FDM_SLICE_INFO_EXTRUDE_TEMP, fExtDefaultTemp);

                        if (bIsMainExt) hySliceInfoControl.m_PrintTemp.Text = string.Format("{0},{1},{2}", fExtDefaultTempStringList[0], fExtTempString1, fExtDefaultTempStringList[2]);
                        else hySliceInfoControl.m_PrintTemp2.Text = string.Format("{0},{1},{2}", fExtDefaultTempStringList[0], fExtTempString1, fExtDefaultTempStringList[2]);
                    }
                    break;

                case SliceInfoType.SLICE_INFO_EXTRUDE_TEMP:
                    // Plain-number form that always edits the first extruder's middle part.
                    var fExtTempStringList = hySliceInfoControl.m_PrintTemp.Text.Split(',');
                    if (3 == fExtTempStringList.Length)
                    {
                        var fExtTemp = 0.0f;
                        float.TryParse(value, out fExtTemp);
                        var fExtTempString1 = string.Format(FMT_FDM_SLICE_INFO_EXTRUDE_TEMP, fExtTemp);

                        hySliceInfoControl.m_PrintTemp.Text = string.Format("{0},{1},{2}", fExtTempStringList[0], fExtTempString1, fExtTempStringList[2]);
                    }
                    break;

                case SliceInfoType.SLICE_INFO_INFILL:
                    // Infill is whole percent; "15.5" fails to parse and shows 0%.
                    var fInfillStringList = hySliceInfoControl.m_PrintQuality.Text.Split(',');
                    if (3 == fInfillStringList.Length)
                    {
                        var nInfill = 0;
                        int.TryParse(value, out nInfill);
                        var nInfillDensityString1 = string.Format(FMT_FDM_SLICE_INFO_INFILL, nInfill);

                        hySliceInfoControl.m_PrintQuality.Text = string.Format("{0},{1},{2}", fInfillStringList[0], fInfillStringList[1], nInfillDensityString1);
                    }
                    break;

                case SliceInfoType.SLICE_INFO_LAYER_THICKNESS:
                    // The expected part count follows the mode, two for DLP and three for FDM; the
                    // FDM layer format gives the same text as the DLP one.
                    if (GalleDex.IsDLP())
                    {
                        var fSliceInfoStringList = hySliceInfoControl.m_PrintQuality.Text.Split(',');
                        if (2 == fSliceInfoStringList.Length)
                        {
                            var fLayerThickness = 0.0f;
                            float.TryParse(value, out fLayerThickness);
                            var fLayerThicknessString1 = string.Format(FMT_FDM_SLICE_INFO_LAYER_THICKNESS, fLayerThickness);

                            hySliceInfoControl.m_PrintQuality.Text = string.Format("{0},{1}", fLayerThicknessString1, fSliceInfoStringList[1]);
                        }

                        
                    }
                    if (GalleDex.IsFDM())
                    {
                        var fSliceInfoStringList = hySliceInfoControl.m_PrintQuality.Text.Split(',');
                        if (3 == fSliceInfoStringList.Length)
                        {
                            var fLayerThickness = 0.0f;
                            float.TryParse(value, out fLayerThickness);
                            var fLayerThicknessString1 = string.Format(FMT_FDM_SLICE_INFO_LAYER_THICKNESS, fLayerThickness);

                            hySliceInfoControl.m_PrintQuality.Text = string.Format("{0},{1},{2}", fLayerThicknessString1, fSliceInfoStringList[1], fSliceInfoStringList[2]);
                        }
                    }
                    break;

                case SliceInfoType.SLICE_INFO_EXPOSURE_TIME:
                    if (GalleDex.IsDLP())
                    {
                        var fSliceInfoStringList = hySliceInfoControl.m_PrintQuality.Text.Split(',');
                        if (2 == fSliceInfoStringList.Length)
                        {
                            var fExposure = 0.0f;
                            float.TryParse(value, out fExposure);
                            // The value is divided by 1000 before it is shown as seconds, e.g.
                            // "2500" gives " Exposure Time- 2.50 sec".
                            fExposure /= 1000.0f;

                            var fExposureTimeString = string.Format(FMT_DLP_SLICE_INFO_EXPOSURE, fExposure);
                            hySliceInfoControl.m_PrintQuality.Text = string.Format("{0},{1}", fSliceInfoStringList[0], fExposureTimeString);
                        }  
                    }
                    break;

                case SliceInfoType.SLICE_INFO_MATERIAL:
                    if (GalleDex.IsFDM())
                    {
                        // FDM keeps the temperature parts and swaps only the material part.
                        var fSliceInfoStringList = hySliceInfoControl.m_PrintTemp.Text.Split(',');
                        if (3 == fSliceInfoStringList.Length)
                        {
                            hySliceInfoControl.m_PrintTemp.Text = string.Format("{0},{1},{2}", value, fSliceInfoStringList[1], fSliceInfoStringList[2]);
                        }
                    }
                    if(GalleDex.IsDLP())
                    {
                        // DLP replaces the whole line with the material, so later bed and extruder
                        // reports find no three parts and change nothing.
                        hySliceInfoControl.m_PrintTemp.Text = string.Format("{0}", value);
                    }
                    
                    break;

                case SliceInfoType.SLICE_INFO_MATERIAL_LENGTH:
                    if (GalleDex.IsFDM())
                    {
                        // Expects four parts: first length, second length, diameter and a
                        // multiplier; only the exact text "0" as the second part selects the
                        // single-extruder form, so "0.0" takes the dual form.
                        var fSliceInfoStringList = value.Split(',');
                        var fExtrudeLen1 = 0.0f;
                        var fExtrudeLen2 = 0.0f;
                        var fMaterialDiameter = 0.0f;
                        var fFillIntersect = 0.0f;
                        if (4 == fSliceInfoStringList.Length && "0" == fSliceInfoStringList[1])
                        {
                            float.TryParse(fSliceInfoStringList[0], out fExtrudeLen1);
                            float.TryParse(fSliceInfoStringList[2], out fMaterialDiameter);
                            float.TryParse(fSliceInfoStringList[3], out fFillIntersect);

                            // Lengths and diameter are divided by 1000, i.e. millimetres to
                            // metres; the 1000000 turns cubic metres into cubic centimetres, so
                            // the result is grams when the fourth part is a density in g/cm³. E.g.
                            // "1000,0,1.75,1.24" gives "1.00 m / 2.98 g".
                            var fMillimetersLen = fExtrudeLen1 / 1000.0;
                            var dMaterialRadius = fMaterialDiameter / 1000.0 / 2;
                            var fFilamentGram = (HyMath.PI * dMaterialRadius * dMaterialRadius) * (fMillimetersLen) * fFillIntersect * 1000000;
                            //(π * r² * len)
                            hySliceInfoControl.m_FilamentCost.Text = string.Format(FMT_FDM_SLICE_INFO_MATERIAL_LENGTH, fMillimetersLen, fFilamentGram);
                        }
                        else if (4 == fSliceInfoStringList.Length && "0" != fSliceInfoStringList[1])
                        {
                            // Both extruders use the same diameter and multiplier.
                            float.TryParse(fSliceInfoStringList[0], out fExtrudeLen1);
                            float.TryParse(fSliceInfoStringList[1], out fExtrudeLen2);
                            float.TryParse(fSliceInfoStringList[2], out fMaterialDiameter);
                            float.TryParse(fSliceInfoStringList[3], out fFillIntersect);

                            var fMillimetersLen1 = fExtrudeLen1 / 1000.0;
                            var fMillimetersLen2 = fExtrudeLen2 / 1000.0;
                            var dMaterialRadius = fMaterialDiameter / 1000.0 / 2;
                            var fFilamentGram1 = (HyMath.PI * dMaterialRadius * dMaterialRadius) * (fMillimetersLen1) * fFillIntersect * 1000000;
                            var fFilamentGram2 = (HyMath.PI * dMaterialRadius * dMaterialRadius) * (fMillimetersLen2) * fFillIntersect * 1000000;
                            hySliceInfoControl.m_FilamentCost.Text = string.Format(FMT_FDM_SLICE_INFO_MATERIAL_LENGTH_DUAL, fMillimetersLen1, fFilamentGram1, fMillimetersLen2, fFilamentGram2);
                        }
                    }
                    if(GalleDex.IsDLP())
                    {
                        var dSliceCost = 0.0;
                        // DLP reports grams directly, formatted with two decimals.
                        double.TryParse(value, out dSliceCost);
                        hySliceInfoControl.m_FilamentCost.Text = string.Format(FMT_DLP_SLICE_INFO_MATERIAL_LENGTH, dSliceCost);
                    }
                    break;

                case SliceInfoType.SLICE_INFO_OUT_WALL:
                    // Replaces the middle part of the three-part FDM quality text.
                    var fOuterWallStringList = hySliceInfoControl.m_PrintQuality.Text.Split(',');
                    if (3 == fOuterWallStringList.Length)
                    {
                        var fOuterWallThickness = 0.0f;
                        float.TryParse(value, out fOuterWallThickness);
                        var fOuterWallThicknessString1 = string.Format(FMT_FDM_SLICE_INFO_OUT_WALL, fOuterWallThickness);

                        hySliceInfoControl.m_PrintQuality.Text = string.Format("{0},{1},{2}", fOuterWallStringList[0], fOuterWallThicknessString1, fOuterWallStringList[2]);
                    }
                    break;

                case SliceInfoType.SLICE_INFO_SUPPORT:
                    hySliceInfoControl.m_PrintSupport.Text = value;
                    break;

                case SliceInfoType.SLICE_INFO_CRC_CHECK:
                    // Expects "text,crc"; a comma inside the text makes more than two parts and
                    // the line shows "-"; an unparsable crc is checked as 0.
                    int nResult = 0;
                    var oStringList = value.Split(',');
                    if (oStringList.Length == 2)
                    {
                        var sString = oStringList[0];
                        uint nCRC = 0;
                        uint.TryParse(oStringList[1], out nCRC);

                        nResult = HyCrcUtil.GetInstance().VerifyCRC(sString, nCRC);
                    }

                    // A result of 1 shows the OK message and -1 the edited message, both from the
                    // language manager; any other result shows "-".
                    if (1 == nResult)
                    {
                        hySliceInfoControl.m_CRCCheck.Text = HyLanguageManager.GetInstance().GetText("MSG_CRC_OK");
                    }
                    else if (-1 == nResult)
                    {
                        hySliceInfoControl.m_CRCCheck.Text = HyLanguageManager.GetInstance().GetText("MSG_CRC_EDITED");
                    }
                    else
                    {
                        hySliceInfoControl.m_CRCCheck.Text = "-";
                    }
                    break;

                // These report types are accepted and ignored.
                case SliceInfoType.SLICE_INFO_MATERIAL_TYPE:
                    break;

                case SliceInfoType.SLICE_INFO_FIRST_LAYER_THICKNESS:
                    break;

                case SliceInfoType.SLICE_INFO_INITIAL_LAYER_THICKNESS:
                    break;

                case SliceInfoType.SLICE_INFO_INITIAL_LAYER_COUNT:
                    break;
            }
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // The title is read from the language manager, not derived from the eLanguage value.
            this.Text = HyLanguageManager.GetInstance().GetText("HyInformationPropertyTitle");

            hySliceInfoControl.UpdateLanguage();
            
        }

        public void UpdateTheme()
        {
            hySliceInfoControl.UpdateTheme();
        }

        /// <summary>
        /// Disposes the container if one exists, then lets the base class release the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: the panel fills the control and the info control fills the panel inside its
        /// 10-pixel padding; SetChildIndex puts the panel at the front, so it is docked last and
        /// fills the space left by any controls docked behind it.
        /// </summary>
        private void InitializeComponent()
        {
            this.hySliceInfoControl = new HySliceInfoControl();
            this.m_Content = new Panel();
            this.m_Content.SuspendLayout();
            this.SuspendLayout();
            // 
            // hySliceInfoControl
            // 
            this.hySliceInfoControl.BackColor = Color.FromArgb(40, 40, 41);
            this.hySliceInfoControl.Dock = DockStyle.Fill;
            this.hySliceInfoControl.Location = new Point(10, 10);
            this.hySliceInfoControl.Margin = new Padding(4);
            this.hySliceInfoControl.Name = "hySliceInfoControl";
            this.hySliceInfoControl.Size = new Size(567, 336);
            this.hySliceInfoControl.TabIndex = 67;
            // 
            // m_Content
            // 
            this.m_Content.Controls.Add(this.hySliceInfoControl);
            this.m_Content.Dock = DockStyle.Fill;
            this.m_Content.Location = new Point(0, 26);
            this.m_Content.Name = "m_Content";
            this.m_Content.Padding = new Padding(10);
            this.m_Content.Size = new Size(587, 356);
            this.m_Content.TabIndex = 68;
            // 
            // HySliceInformationProperty
            // 
            this.AutoScaleDimensions = new SizeF(144F, 144F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.m_Content);
            this.Name = "HySliceInformationProperty";
            this.Size = new Size(587, 382);
            this.Load += new EventHandler(this.HySliceInformationProperty_Load);
            this.Controls.SetChildIndex(this.m_Content, 0);
            this.m_Content.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
