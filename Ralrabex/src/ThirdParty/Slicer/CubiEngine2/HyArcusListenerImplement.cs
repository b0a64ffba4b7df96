/*
 * Handles the slicing engine's socket traffic. On connect it clears the shared G-code buffer and
 * sends one Slice message built from the models, the global and extruder settings, and
 * layer-control G-code. As messages come back, it assembles G-code into that buffer, reports
 * progress, and clears the slicing flag when slicing finishes. The buffer is the caller's own
 * StringBuilder, so the caller reads the result from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cura.Proto;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using Ralrabex.Engine3D;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.ThirdParty.Slicer.CubiEngine2
{
    public class HyArcusListenerImplement : HyArcusListener
    {
        private List<HyMergedInfo> m_ModelSet;
        private StringBuilder m_AllData;
        private Hy3DControl m_3DControl;

        /// <summary>
        /// Keeps references, not copies: the model list is read when slicing starts, and G-code
        /// goes into the caller's builder.
        /// </summary>
        public HyArcusListenerImplement(Hy3DControl oControl, List<HyMergedInfo> arrMergedInfo, ref StringBuilder oAllGCodeData)
        {
            this.m_3DControl = oControl;
            this.m_ModelSet = arrMergedInfo;
            this.m_AllData = oAllGCodeData;
        }

        public override void _error(ArcusSocket socket, Error error)
        {
            Error.ErrorCode errorCode = error.getErrorCode();
            String msg = error.getErrorMessage();
            Console.WriteLine("[ARCUS] ArcusListener error() code:{0}, message:{1}", errorCode, msg);
        }

        /// <summary>
        /// Layer and postfix G-code are appended in arrival order, while the prefix is inserted at
        /// the start, so it leads whatever has arrived so far. Layer-optimized and estimate
        /// messages are ignored.
        /// </summary>
        public override void _messageReceived(List<Google.Protobuf.IMessage> messages)
        {
            foreach (var message in messages)
            {
                if (message is ProtoBufGCodeLayer)
                {
                    ProtoBufGCodeLayer layer = (ProtoBufGCodeLayer)message;

                    this.m_AllData.Append(layer.Data.ToStringUtf8());
                }
                else if (message is GCodePrefix)
                {
                    GCodePrefix layer = (GCodePrefix)message;

                    this.m_AllData.Insert(0, layer.Data.ToStringUtf8());
                }
                else if (message is GCodePostfix)
                {
                    GCodePostfix layer = (GCodePostfix)message;

                    this.m_AllData.Append(layer.Data.ToStringUtf8());
                }
                else if (message is Progress)
                {
                    Progress progress = (Progress)message;

                    // Amount is a fraction scaled to a 0..100 bar: an amount of 0.42 reports 42 of
                    // 100.
                    HyTrace.WriteLineInfo("SliceProgress:%f\n", progress.Amount);
                    // 슬라이스 Progress 정보 수신
                    // Update Process 이벤트 함수 호출
                    HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_MODEL_SLICING_ENGINE, progress.Amount * 100.0, 100.0, "Slicing");
                }
                else if (message is LayerOptimized)
                {
                }
                else if (message is PrintTimeMaterialEstimates)
                {
                }
                else if (message is SlicingFinished)
                {
                    // Clearing the flag marks the slice manager as no longer slicing.
                    HySliceManager.GetInstance().IsSlicing = false;
                }
                else
                {
                    // Any unexpected message type is only logged.
                    Console.WriteLine("[ARCUS] ArcusListener messageReceived() type:{0}", message.GetType());
                }
            }
        }

        public override void _stateChanged(ArcusSocket socket, HySocketState newState)
        {
            Console.WriteLine("[ARCUS] ArcusListener stateChanged() newState:{0}", newState);

            switch (newState)
            {
                // Each new connection starts a fresh slice: the buffer is emptied before the
                // request is sent.
                case HySocketState.Connected:
                    Prepare();
                    Slice();
                    break;
                case HySocketState.Closed:
                    break;
            }
        }

        void Prepare()
        {
            m_AllData.Clear();
        }

        /// <summary>
        /// Settings are read from the JSON setting manager. Extruder start and end code is set for
        /// the current extruder count and wipe option before any object is built.
        /// </summary>
        void Slice()
        {
            Slice slice = new Slice();
            HyJsonSettingManager oSingleton = HyJsonSettingManager.GetInstance();

            HyDefSettingOverrides oPrintSequence = oSingleton.FindSetting("print_sequence", "0");
            int nExtruderCnt = HyJsonSettingManager.GetInstance().FindSetting("machine_extruder_count", "0").GetValueAsInteger();
            bool bWiping = HyJsonSettingManager.GetInstance().FindSetting("dual_nozzle_wipe", "0").GetValueAsBool();
            HyJsonSettingManager.GetInstance().SetExtruderStartEndCode(nExtruderCnt, bWiping);

            // In one-at-a-time sequence, every model gets its own object list. Otherwise all
            // models share one list, which also carries the user settings built from layer
            // controls.
            if (oPrintSequence.GetValue().ToString() == "one_at_a_time")
            {
                for (int i = 0; i < m_ModelSet.Count; ++i)
                {
                    var objectList = new ObjectList();
                    slice.ObjectLists.Add(objectList);

                    var obejct = GetSliceObject(i);
                    // Per-object extruder settings are added only when the machine has more than
                    // one extruder.
                    if (nExtruderCnt > 1)
                    {
                        var settingList = HyJsonSettingManager.GetInstance().GetExtruderSettings(m_ModelSet[i].ExtrudeInfo);
                        obejct.Settings.Add(settingList);
                    }
                    objectList.Objects.Add(obejct);
                }
            }
            else
            {
                // Layer-control G-code is built only for the shared-list case.
                MakeUserControlSetting();
                var object_list = new ObjectList();
                slice.ObjectLists.Add(object_list);
                for (int nCount = 0; nCount < m_ModelSet.Count; ++nCount)
                {
                    var obejct = GetSliceObject(nCount);
                    if (nExtruderCnt > 1)
                    {
                        var settingList = HyJsonSettingManager.GetInstance().GetExtruderSettings(m_ModelSet[nCount].ExtrudeInfo);
                        obejct.Settings.Add(settingList);
                    }
                    object_list.Objects.Add(obejct);
                }
                object_list.Settings.Add(HyJsonSettingManager.GetInstance().GetUserSettings());
            }

            // GlobalSetting 세팅
            if (oSingleton != null)
            {
                slice.GlobalSettings = oSingleton.GetGlobalSettings();
            }

            // Extruder 세팅
            foreach (var item in oSingleton.GetExtruderSettings())
            {
                slice.Extruders.Add(item);
            }

            foreach (var item in oSingleton.GetLimitToExtruder())
            {
                slice.LimitToExtruder.Add(item);
            }

            // The finished request goes out through the engine manager's socket.
            HyCubiEngineManager.GetInstance().SendMessage(slice);
        }

        /// <summary>
        /// Turns every layer control into a user setting keyed "layerControl:N". Its value is a
        /// comment header line followed by one G-code line: a pause at layer 12 with value v
        /// becomes ";LAYERCONTROL:12:v:PAUSE", then a newline, then "M905 S1".
        /// </summary>
        private void MakeUserControlSetting()
        {
            HyJsonSettingManager.GetInstance().ResetUserSetting();

            foreach (var item in HyLayerControlManager.GetInstance().GetAllLayerControl())
            {
                string strKey = String.Format("layerControl:{0}", item.LayerIndex);
                string strGCode = "";
                string strHeader = "";
                switch (item.Type)
                {
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_PAUSE:
                        strHeader = String.Format("LAYERCONTROL:{0}:{1}:PAUSE", item.LayerIndex, item.Value);
                        strGCode = "M905 S1";
                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP:
                        strHeader = String.Format("LAYERCONTROL:{0}:{1}:EXTRUDE1_TEMP", item.LayerIndex, item.Value);
                        strGCode = String.Format("M104 S{0}", item.Value);
                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_FAN_SPEED:
                        // Fan speed converts a percentage to a 0..255 value, truncated: 50 gives
                        // (int)127.5 = 127, and both the header and the G-code carry the converted
                        // value.
                        int nValue = (int)(255.0f * item.Value / 100.0f);
                        strHeader = String.Format("LAYERCONTROL:{0}:{1}:FAN_SPEED", item.LayerIndex, nValue);
                        strGCode = String.Format("M106 S{0}", nValue);
                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_BED_TEMP:
                        strHeader = String.Format("LAYERCONTROL:{0}:{1}:BED_TEMP", item.LayerIndex, item.Value);
                        strGCode = string.Format("M140 S{0}", item.Value);
                        break;
                    // Unknown types are logged but still stored with an empty header and code, so
                    // the value is just ";" and a newline.
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_UNKNOWN:
                    default:
                        HyTrace.WriteLineError("Unsupported LayerControl Type:Layer[%d]", item.LayerIndex);
                        break;
                }

                strGCode = String.Format(";{0}{1}{2}", strHeader, Environment.NewLine, strGCode);
                HyJsonSettingManager.GetInstance().SetUserSetting(strKey, strGCode);
                
            }
        }

        private Cura.Proto.Object GetSliceObject(int idx)
        {
            // An index past the end returns null instead of an object.
            if (m_ModelSet.Count <= idx)
            {
                return null;
            }
            Engine3D.Model3D.Hy3DPrintModel modelObj = m_ModelSet[idx].Owner;

            // Sized by the model's vertex count and filled with transformed coordinates by
            // GetTransformedVertices.
            float[] vertex = new float[modelObj.GetVerticesCount()];
            Engine3D.Model3D.RHVector3 vecBedSize = new Engine3D.Model3D.RHVector3(HyOptionManager.GetInstance().Current.Device.BedWidth, HyOptionManager.GetInstance().Current.Device.BedDepth, 0);
            // Nested models use the parent's accumulated ancestor matrix; a model without a
            // print-model parent uses the identity matrix.
            OpenTK.Matrix4 parent = modelObj.Parent != null && modelObj.Parent is Engine3D.Model3D.Hy3DPrintModel ? ((Engine3D.Model3D.Hy3DPrintModel)modelObj.Parent).RetrieveAncestorMatrix() : OpenTK.Matrix4.Identity;

            // The offset centers the bed on the origin and then applies the print offset: a 200 by
            // 200 bed gives (-100, -100, 0) plus PrintOffset.
            modelObj.GetTransformedVertices(ref vertex, 0, vecBedSize.Div(-2).Add(m_3DControl.PrintOffset), parent);

            // The object id is the model's index in the list, and extruder_nr is the extruder
            // choice as an integer. Vertices, normals and indices are packed into byte strings.
            return new Cura.Proto.Object()
            {
                Id = idx,
                Settings = { new Setting() { Name = "extruder_nr", Value = ((int)m_ModelSet[idx].ExtrudeInfo).ToString() } },
                Vertices = HyByteStringUtil.makeByteString(vertex),
                Normals = HyByteStringUtil.makeByteString(modelObj.Mesh.GetNormals()),
                Indices = HyByteStringUtil.makeByteString(modelObj.Mesh.GetIndices())
            };
        }
    }
}
