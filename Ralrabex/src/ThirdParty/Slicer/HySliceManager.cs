using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using OpenTK;

using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Slicer.CubiEngine2;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UICore
{
    /// <summary>
    /// Runs a slice: merges the models on the bed, hands them to the slicing engine through
    /// HyCubiEngineManager's socket and keeps the G-code that comes back. Also holds where the
    /// current G-code goes (preview, printer or a file) and where it was loaded from.
    /// </summary>
    [Serializable]
    public class HySliceManager
    {
        public const string SLICE_WORK_TARGET_NONE = "SLICE_WORK_TARGET_NONE";
        public const string SLICE_WORK_TARGET_PREVIEW = "SLICE_WORK_TARGET_PREVIEW";
        public const string SLICE_WORK_TARGET_USB = "SLICE_WORK_TARGET_USB";

        public enum HySliceWorkType
        {
            SLICE_WORK_TYPE_NONE = 0,
            SLICE_WORK_TYPE_PREVIEW,
            SLICE_WORK_TYPE_SAVE,
            SLICE_WORK_TYPE_USB,
        }

        public enum HySliceErrorType
        {
            SLICE_ERROR_NO_GCODE = 0,
            SLICE_ERROR_NO_FIRST_LAYER,
        }

        private static HySliceManager m_Instance = null;

        private StringBuilder m_AllGCodeData = new StringBuilder();

        private HySliceManager()
        {
            GCodePath = "";
            SaveGCodeDevice = HyDeviceName.HY_DEVICE_UNKNOWN;
        }

        public static HySliceManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HySliceManager();
            }
            return m_Instance;
        }

        /// <summary>
        /// The G-code file shown or printed; empty when the G-code comes from slicing.
        /// </summary>
        public string GCodePath { get; set; }
        public bool IsSlicing { get; set; }
        public bool IsSlicingFullSteps { get; set; }
        public bool IsSaveingGCodeFile { get; set; }
        public HyDeviceName SaveGCodeDevice { get; set; }
        public HySliceWorkType SliceWorkType { get; private set; }

        /// <summary>
        /// The finished part of the engine's work, 0 to 1.
        /// </summary>
        public float SliceRatio { get; private set; }

        /// <summary>
        /// The target is one of the SLICE_WORK_TARGET names or, for a save, the file's path.
        /// </summary>
        public void SetSliceWorkType(Hy3DControl o3DControl, string strTarget)
        {
            if (strTarget == SLICE_WORK_TARGET_NONE || string.IsNullOrEmpty(strTarget))
                SliceWorkType = HySliceWorkType.SLICE_WORK_TYPE_NONE;
            else if (strTarget == SLICE_WORK_TARGET_PREVIEW)
                SliceWorkType = HySliceWorkType.SLICE_WORK_TYPE_PREVIEW;
            else if (strTarget == SLICE_WORK_TARGET_USB)
                SliceWorkType = HySliceWorkType.SLICE_WORK_TYPE_USB;
            else
                SliceWorkType = HySliceWorkType.SLICE_WORK_TYPE_SAVE;
        }

        public string GetAllGCodeData()
        {
            return m_AllGCodeData.ToString();
        }

        public void ClearAllGCodeData()
        {
            m_AllGCodeData.Clear();
        }

        /// <summary>
        /// One model made of the world vertices of the given models (null: the visible models on
        /// the bed, or only the selected ones); arrMergedInfo gets one entry a model, in order.
        /// </summary>
        public Hy3DPrintModel MergeModel(BackgroundWorker worker, Hy3DControl o3DControl, List<Hy3DPrintModel> arrModels, bool bSelectedOnly, List<HyMergedInfo> arrMergedInfo)
        {
            if (arrModels == null)
            {
                arrModels = new List<Hy3DPrintModel>();
                foreach (Hy3DPrintModel oModel in o3DControl.Get3DView().GetPrintModels(true))
                {
                    if (!bSelectedOnly || oModel.Selected)
                        arrModels.Add(oModel);
                }
            }

            int nTotal = 0;
            foreach (Hy3DPrintModel oModel in arrModels)
                nTotal += oModel.GetVerticesCount();

            float[] arrVertices = new float[nTotal];
            int nOffset = 0;
            for (int i = 0; i < arrModels.Count; ++i)
            {
                Hy3DPrintModel oModel = arrModels[i];
                Matrix4 parent = oModel.Parent is Hy3DPrintModel ? ((Hy3DPrintModel)oModel.Parent).RetrieveAncestorMatrix() : Matrix4.Identity;
                int nCount = oModel.GetTransformedVertices(ref arrVertices, nOffset, new RHVector3(), parent);
                arrMergedInfo.Add(new HyMergedInfo()
                {
                    StartIndex = nOffset,
                    Count = nCount,
                    BaseVertexIndex = nOffset / 3,
                    BaseVertexCount = nCount / 3,
                    ObjectIndex = i,
                    MaterialIndex = oModel.ExtrudeInfo,
                    Owner = oModel,
                    ExtrudeInfo = new HyExtrudeInfo(oModel.ExtrudeInfo),
                });
                nOffset += nCount;
            }

            Hy3DPrintModel oMerged = new Hy3DPrintModel(o3DControl, "MergedModel", Hy3DModel.NO_IDMODEL);
            oMerged.Mesh.SetVertices(arrVertices);
            oMerged.UpdateBoundary();
            return oMerged;
        }

        /// <summary>
        /// Slices the visible models with the engine and waits until it ends; the G-code is then
        /// in GetAllGCodeData.
        /// </summary>
        public HySliceResult DoSlice_Sync(BackgroundWorker worker, Hy3DControl o3DControl, string strTarget, HyDeviceName eDeviceType)
        {
            SliceRatio = 0;
            List<HyMergedInfo> arrMergedInfo = new List<HyMergedInfo>();
            try
            {
                MergeModel(worker, o3DControl, null, false, arrMergedInfo);
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
                return HySliceResult.SLICE_FAIL_MERGE;
            }
            if (arrMergedInfo.Count == 0)
                return HySliceResult.SLICE_FAIL_NO_MODEL;

            ClearAllGCodeData();
            HyCubiEngineManager oEngine = HyCubiEngineManager.GetInstance();
            HyArcusListenerImplement oListener = new HyArcusListenerImplement(o3DControl, arrMergedInfo, ref m_AllGCodeData);
            try
            {
                oEngine.RemoveSocketListener();
                oEngine.RegisterAllMessageType();
                oEngine.SetSocketListener(oListener);
                oEngine.StartEngine();

                string strArgument;
                oEngine.GenerateArgument(out strArgument, true);
                IsSlicing = true;
                // Returns when the engine ends, which it does after one slice or when the
                // connection closes.
                HyCubiEngineApi.DoSlicing(strArgument, OnEngineMessage);
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
            finally
            {
                oEngine.RemoveMessageType(oListener);
            }

            // The listener clears IsSlicing when the engine reports that slicing finished.
            bool bFinished = !IsSlicing;
            IsSlicing = false;
            if (!bFinished || m_AllGCodeData.Length == 0)
                return HySliceResult.SLICE_FAIL_SLICE_ENGINE;

            SliceRatio = 1.0f;
            NotifySliceInfo();
            return HySliceResult.SLICE_SUCCESS;
        }

        /// <summary>
        /// Sends the slice information of the current G-code: the print options it was sliced with
        /// (a clean G-code was sliced with the current ones) and its time and material.
        /// </summary>
        public void NotifySliceInfo()
        {
            HyMaterial_FFF material = (HyMaterial_FFF)HyOptionManager.GetInstance().Current.Material;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_INITIALIZE, "FDM");
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_MATERIAL, material.MaterialName);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_EXTRUDE_TEMP, material.ExtTemp.ToString());
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_BED_TEMP, material.BedTemp.ToString());
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_LAYER_THICKNESS, material.LayerThickness.ToString());
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_OUT_WALL, material.WallThickness.ToString());
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_INFILL, material.InfillRate.ToString());
            // The time and material come from the G-code as the save message sums them up.
            GCodeAnalyzer analyzer = new GCodeAnalyzer();
            object[] arrSliceInfo = new GCodeEditor().getSliceInfo(analyzer, GetAllGCodeData());
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_ESTIMATED_TIME, arrSliceInfo[3].ToString());
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_MATERIAL_LENGTH, string.Format("{0},0,{1},{2}", analyzer.FilamentUsed, arrSliceInfo[0], material.MaterialDensity));
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_SUPPORT, material.UseSupport ? HyJsonSettingManager.GetInstance().getSettingOptions("support_type")[material.SupportRangeType].ToString() : "None");
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_BASE_STRUCT, HyJsonSettingManager.GetInstance().getSettingOptions("adhesion_type")[material.PlatformAdhesion].ToString());
        }

        private static void OnEngineMessage(string strMessage)
        {
            HyTrace.WriteLineInfo("CubiEngine::%s", strMessage);
        }
    }
}
