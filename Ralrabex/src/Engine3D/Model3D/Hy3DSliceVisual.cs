using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.GCode;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// Summary of a sliced job's print settings, filled field by field through setters; numbers
    /// default to zero and strings to null until set.
    /// </summary>
    public class HyParsedSliceInfo
    {
        //  pop_manufacture_time: "예상 제조시간"        :   vi
        private string m_ModelName;
        //  pop_material: "재료 명: "                    :   gcd
        private string m_MeterialName;
        //  pop_estimate_time: "예상 제조 시간"        	
        private int m_EstimateTime = 0;
        //  pop_filament_length: "필라멘트 길이"        ︕종류별로ᅠ나와야 함
        private float m_FilamentLength1 = 0;
        /// <summary>
        /// Second-extruder filament length; the pair feeds the total and the two-element array
        /// below.
        /// </summary>
        private float m_FilamentLength2 = 0;
        //  pop_layer_info: "레이어 정보"
        //  pop_max_layer: "최대 레이어"                :   gcd
        private int m_MaxLayer = 0;
        //  pop_raft_layer: "레프트에서 솟아나온 부분"    :   gcd
        private int m_RaftLayer = 0;
        //  pop_initial_layer_count: "초기ᅠ적층층수"      ︕gcd
        private int m_InitialLayerCount = 0;
        //  pop_initial_layer_height: "초기ᅠ적층층수"    ︕gcd
        private float m_InitialLayerThickness = 0;
        //  pop_initial_layer_height: "레이어층ᅠ높이"    ︕
        private float m_LayerThickness = 0;
        //  pop_wall_thickness: "벽ᅠ두께"              ︕
        private float m_WallThickness = 0;
        /// <summary>
        /// Has no comment label, unlike the fields around it.
        /// </summary>
        private int m_GCodeCount = 0;
        //  pop_extruder_info: "압출기 정보"
        //  pop_extrude_temperature: "압출기ᅠ온도"      ︕
        private float m_ExtrudeTemperature1 = 0;
        private float m_ExtrudeTemperature2 = 0;
        //  pop_bed_temperature: "베드ᅠ온도"           ︕
        private float m_BedTemperature = 0;
        //  pop_chamber_temperature: "체임버ᅠ온도"      ︕
        private float m_ChamberTemperature = 0;
        //  pop_filament_diameter: "필라멘트ᅠ지름"      ︕
        private float m_FilamentDiameter = 0;
        //  pop_filament_density: "필라멘트ᅠ밀도"       ︕
        private float m_FilamentDensity = 0;
        //  pop_filament_flow: "내보냄ᅠ비율"            ︕
        private float m_FilamentFlow = 0;
        //  pop_infill_hungry: "채움ᅠ비율"              ︕
        private int m_InFillRate = 0;
        //  pop_raft_use: "레프트ᅠ설정"                ︕gcd
        private bool m_RaftUse = false;
        //  pop_support_use : "지지대ᅠ설정"             ︕gcd
        private bool m_SupportUse = false;
        //  pop_spiralize_mode: "나선형ᅠ모드"           ︕
        private bool m_SpiralizeMode = false;
        //  pop_sequence_oneatatime: "인쇄ᅠ시퀀스"      ︕gcd
        private bool m_SequenceOneAtATime = false;
        //  pop_support_type: "지지대ᅠ유형"             ︕
        private string m_SupportType;
        //  pop_raft_type: "レフトᅠ種類"                ︕
        private string m_RaftType;
        //  pop_infill_width: "충전재ᅠ폭"               ︕
        private float m_InfillWidth = 0;
        //  pop_wall_width: "외곽벽ᅠ폭"                 ︕
        private float m_WallWidth = 0;
        //  pop_support_width: "지지대ᅠ폭"              ︕
        private float m_SupportWidth = 0;
        //  pop_support_interface_width: "지지대ᅠ접촉면ᅠ폭" ︕
        private float m_SupportInterfaceWidth = 0;
        //  pop_raft_width: "레프트ᅠ폭"                 ︕
        private float m_RaftWidth = 0;
        //  pop_skirt_width: "스커트ᅠ폭"                ︕
        private float m_SkirtWidth = 0;
        //  pop_no_support_needed_skin_width: "Skin의ᅠ평균출력폭" ︕
        private float m_SkinWidth = 0;
        /// <summary>
        /// TotalHeight and NozzleSize have no label comment, unlike the fields above.
        /// </summary>
        private float m_TotalHeight = 0;
        private float m_NozzleSize = 0;

        /// <summary>
        /// 모델명.
        /// </summary>
        public string ModelName
        {
            get { return m_ModelName; }
            set { m_ModelName = value; }
        }

        /// <summary>
        /// 소재 이름.
        /// </summary>
        public string MeterialName
        {
            get { return m_MeterialName; }
            set { m_MeterialName = value; }
        }

        /// <summary>
        /// 예상 제조 시간.
        /// </summary>
        public int EstimateTime
        {
            get { return m_EstimateTime; }
            set { m_EstimateTime = value; }
        }

        /// <summary>
        /// 필라멘트 길이1.
        /// </summary>
        public float FilamentLength1
        {
            get { return m_FilamentLength1; }
            set { m_FilamentLength1 = value; }
        }

        /// <summary>
        /// 필라멘트 길이2.
        /// </summary>
        public float FilamentLength2
        {
            get { return m_FilamentLength2; }
            set { m_FilamentLength2 = value; }
        }

        /// <summary>
        /// 두 필라멘트의 총 길이.
        /// </summary>
        public float FilamantTotalCost
        {
            // Despite the name, this returns a length sum, not a cost: 1200 and 300 give 1500.
            get { return m_FilamentLength1 + m_FilamentLength2; }
        }

        public float[] FilamantTotalCosts
        {
            get 
            {
                // A new array is made on every read, so changing it does not change the fields.
                float[] value = new float[2];
                value[0] = m_FilamentLength1;
                value[1] = m_FilamentLength2;
                return value;
            }
        }

        /// <summary>
        /// 최대 레이어 층 수.
        /// </summary>
        public int MaxLayer
        {
            get { return m_MaxLayer; }
            set { m_MaxLayer = value; }
        }

        /// <summary>
        /// 레프트(받침) 에서 출력된 레이어 수.
        /// </summary>
        public int RaftLayer
        {
            get { return m_RaftLayer; }
            set { m_RaftLayer = value; }
        }

        /// <summary>
        /// 최초 적층 레이어 층 수.
        /// </summary>
        public int InitialLayerCount
        {
            get { return m_InitialLayerCount; }
            set { m_InitialLayerCount = value; }
        }

        /// <summary>
        /// 최초 레이어 층의 높이.
        /// </summary>
        public float InitialLayerThickness
        {
            get { return m_InitialLayerThickness; }
            set { m_InitialLayerThickness = value; }
        }

        /// <summary>
        /// 레이어 층의 높이.
        /// </summary>
        public float LayerThickness
        {
            get { return m_LayerThickness; }
            set { m_LayerThickness = value; }
        }

        /// <summary>
        /// 벽 두께.
        /// </summary>
        public float WallThickness
        {
            get { return m_WallThickness; }
            set { m_WallThickness = value; }
        }

        /// <summary>
        /// GCode 라인 수.
        /// </summary>
        public int GCodeCount
        {
            get { return m_GCodeCount; }
            set { m_GCodeCount = value; }
        }

        /// <summary>
        /// 압출기 온도 1.
        /// </summary>
        public float ExtrudeTemperature1
        {
            get { return m_ExtrudeTemperature1; }
            set { m_ExtrudeTemperature1 = value; }
        }

        /// <summary>
        /// 압출기 온도 2.
        /// </summary>
        public float ExtrudeTemperature2
        {
            get { return m_ExtrudeTemperature2; }
            set { m_ExtrudeTemperature2 = value; }
        }

        /// <summary>
        /// 베드 온도.
        /// </summary>
        public float BedTemperature
        {
            get { return m_BedTemperature; }
            set { m_BedTemperature = value; }
        }

        /// <summary>
        /// 챔버 온도.
        /// </summary>
        public float ChamberTemperature
        {
            get { return m_ChamberTemperature; }
            set { m_ChamberTemperature = value; }
        }

        /// <summary>
        /// 필라멘트 두께.
        /// </summary>
        public float FilamentDiameter
        {
            get { return m_FilamentDiameter; }
            set { m_FilamentDiameter = value; }
        }

        /// <summary>
        /// 필라멘트 밀도.
        /// </summary>
        public float FilamentDensity
        {
            get { return m_FilamentDensity; }
            set { m_FilamentDensity = value; }
        }

        /// <summary>
        /// 필라멘트 배출 비율.
        /// </summary>
        public float FilamentFlow
        {
            get { return m_FilamentFlow; }
            set { m_FilamentFlow = value; }
        }

        /// <summary>
        /// 채움재 밀도.
        /// </summary>
        public int InFillRate
        {
            get { return m_InFillRate; }
            set { m_InFillRate = value; }
        }

        /// <summary>
        /// 지지대 사용여부.
        /// </summary>
        public bool SupportUse
        {
            get { return m_SupportUse; }
            set { m_SupportUse = value; }
        }

        /// <summary>
        /// 받침대 사용여부.
        /// </summary>
        public bool RaftUse
        {
            get { return m_RaftUse; }
            set { m_RaftUse = value; }
        }

        /// <summary>
        /// 나선형 모드 사용여부.
        /// </summary>
        public bool SpiralizeMode
        {
            get { return m_SpiralizeMode; }
            set { m_SpiralizeMode = value; }
        }

        /// <summary>
        /// 출력 순서 지정 여부.
        /// </summary>
        public bool SequenceOneAtATime
        {
            get { return m_SequenceOneAtATime; }
            set { m_SequenceOneAtATime = value; }
        }

        /// <summary>
        /// 지지대 타입.
        /// </summary>
        public string SupportType
        {
            get { return m_SupportType; }
            set { m_SupportType = value; }
        }

        /// <summary>
        /// 받침대 타입.
        /// </summary>
        public string RaftType
        {
            get { return m_RaftType; }
            set { m_RaftType = value; }
        }

        /// <summary>
        /// 채움재 폭.
        /// </summary>
        public float InfillWidth
        {
            get { return m_InfillWidth; }
            set { m_InfillWidth = value; }
        }

        /// <summary>
        /// 외곽벽 폭.
        /// </summary>
        public float WallWidth
        {
            get { return m_WallWidth; }
            set { m_WallWidth = value; }
        }

        /// <summary>
        /// 지지대 폭.
        /// </summary>
        public float SupportWidth
        {
            get { return m_SupportWidth; }
            set { m_SupportWidth = value; }
        }

        /// <summary>
        /// 지지대 접촉면 폭.
        /// </summary>
        public float SupportInterfaceWidth
        {
            get { return m_SupportInterfaceWidth; }
            set { m_SupportInterfaceWidth = value; }
        }

        /// <summary>
        /// 받침대 폭.
        /// </summary>
        public float RaftWidth
        {
            get { return m_RaftWidth; }
            set { m_RaftWidth = value; }
        }

        /// <summary>
        /// 스커트 폭.
        /// </summary>
        public float SkirtWidth
        {
            get { return m_SkirtWidth; }
            set { m_SkirtWidth = value; }
        }

        /// <summary>
        /// 외각벽 평균출력 폭. -_-
        /// </summary>
        public float SkinWidth
        {
            get { return m_SkinWidth; }
            set { m_SkinWidth = value; }
        }

        /// <summary>
        /// 출력물 높이.
        /// </summary>
        public float TotalHeight
        {
            get { return m_TotalHeight; }
            set { m_TotalHeight = value; }
        }

        /// <summary>
        /// 노즐 사이즈.
        /// </summary>
        public float NozzleSize
        {
            get { return m_NozzleSize; }
            set { m_NozzleSize = value; }
        }

        /// <summary>
        /// Public field holding option text, empty by default rather than null.
        /// </summary>
        public string m_Options = "";
    }

    /// <summary>
    /// GCode 정보를 파일로 부터 로드하고, 
    /// 레이어별 visualizing 하는 모델.
    /// </summary>
    public class Hy3DSliceVisual : Hy3DModel, IEnumerable<Hy3DSliceLayer>
    {
        // PrintOption에 대한 인터페이스 변수
        public IOptionInterface OptionInterface { get; set; }
        // gcode 파일을 주어진 방식으로 해석해서 데이터를 생성한 후 불림.
        public event OnGCodeLayerUpdated GCodeLayerUpdatedEvent = null;
        /// <summary>
        /// Layer order matters: a layer's Index must match its position here, because PrevLayer and
        /// NextLayer look neighbours up by index.
        /// </summary>
        List<Hy3DSliceLayer> m_Layers = new List<Hy3DSliceLayer>();
        /// <summary>
        /// Starts dirty, so a new visual is treated as needing G-code.
        /// </summary>
        bool m_DirtyGCode = true; // GCode가 변경됨.        
        bool m_DirtyLayer = false;
        GCodeVisualMode m_GcodeVisualMode;
        List<HyGCode> m_ArrGCode;
        protected bool m_GeneratedGCode = true;

        MemoryStream m_PrintOptionStream;   // 출력정보 Option            
        HyParsedSliceInfo m_ParsedSliceInfo = null;

        bool m_UseSolidModel = false;        
        bool mClearDirty = false;
        bool mGCodeRender = false;
        BackgroundWorker mBackWorker;

        uint mCrcGenerated = 0;

        //---------------------------------------
        /// <summary>
        /// 생성자.
        /// </summary>
        public Hy3DSliceVisual(object context, string name = "slice visual")
            : base(context, name, 0)
        {
            RaftHeight = 0;
            m_ArrGCode = new List<HyGCode>();
            SourceIsFile = false;
            UseSolidModel = false;
        }

        /// <summary>
        /// The finalizer closes the option stream if the owner never replaced it through
        /// PrintOptionStream.
        /// </summary>
        ~Hy3DSliceVisual()
        {
            if (m_PrintOptionStream != null)
            {
                m_PrintOptionStream.Close();
                m_PrintOptionStream.Dispose();
                m_PrintOptionStream = null;
            }
        }

        /// <summary>
        /// 파싱한 Gcode 정보.
        /// </summary>
        public HyParsedSliceInfo ParsedSliceInfo
        {
            get { return m_ParsedSliceInfo; }
            // Stores the given summary as is.
            set
            {
                m_ParsedSliceInfo = value;
            }
        }

        /// <summary>
        /// 최종 레이어의 인덱스.
        /// </summary>
        public virtual int MaxLayer
        {
            // Gives -1 when there are no layers.
            get { return m_Layers.Count - 1; }
        }

        /// <summary>
        /// PrintOption Gcode 를 저장하고 있는 스트림 객체.
        /// </summary>
        public MemoryStream PrintOptionStream
        {
            get { return m_PrintOptionStream; }
            set
            {
                // Setting a new stream closes and disposes the old one, so a caller must not keep
                // using the previous stream after replacing it.
                if (m_PrintOptionStream != null)
                {
                    m_PrintOptionStream.Close();
                    m_PrintOptionStream.Dispose();
                    m_PrintOptionStream = null;
                }
                m_PrintOptionStream = value;
            }
        }

        /// <summary>
        /// 썸네일 이미지.
        /// </summary>
        public System.Drawing.Image ThumbImage { get; set; }

        public Hy3DDrawMode DrawMode { get; set; }
        public bool DirtyLayer { set; get; }
        public float RaftHeight { get; set; }

        public int ShowMinLayer { get; set; }
        public int ShowMaxLayer { get; set; }
        public int CurrentLayerStep { get; set; }

        /// <summary>
        /// 파일에서 읽어왔는가.
        /// </summary>
        public bool SourceIsFile { get; set; }

        /// <summary>
        /// progressform을 open하고 gcode를 생성하는 background worker
        /// </summary>
        public BackgroundWorker BackWorker
        {
            get { return mBackWorker; }
            set { mBackWorker = value; }
        }

        /// <summary>
        /// GCode Visual 모드.
        /// </summary>
        public GCodeVisualMode VisualMode
        {
            get { return m_GcodeVisualMode; }
            set 
            {
                // The shared viewer info is updated only on a real change, keeping the two in step
                // without repeat calls.
                if (m_GcodeVisualMode != value)
                {
                    m_GcodeVisualMode = value;
                    HyGCodeViewerInfo.GetInstance().SetEnumGCodeViewType(value);
                }
            }
        }

        /// <summary>
        /// m_ArrGcode 속성.
        /// </summary>
        public int GCodeCount
        {
            get
            {
                if (m_ArrGCode == null)
                {
                    return 0;
                }
                return m_ArrGCode.Count;
            }
        }

        /// <summary>
        /// m_AllGCode의 속성.
        /// </summary>
        public List<HyGCode> GCodeArray
        {
            get { return m_ArrGCode; }
            private set { m_ArrGCode = value; }
        }

        /// <summary>
        /// One line per G-code entry in list order; an empty or null list gives an empty builder.
        /// </summary>
        public StringBuilder GetAllGCocdeText()
        {
            StringBuilder oGCodeBuilter = new StringBuilder();
            if (m_ArrGCode != null)
            {
                for (int i = 0; i < m_ArrGCode.Count; ++i)
                {
                    oGCodeBuilter.AppendLine(m_ArrGCode[i].ToString());
                }
            }
            return oGCodeBuilter;
        }

        public uint CrcGenerated
        {
            get { return mCrcGenerated; }
            set { mCrcGenerated = value; }
        }

        public double MeterialCost { get; set; }
        public int EstimateTime { get; set; }
        public float TempExt1 { get; set; }
        public float TempExt2{ get; set; }
        public float TempBed { get; set; }
        public float TempChamber { get; set; }

        public string SliceModelName { get; set; }
        public string MaterialName { get; set; }

        public bool UseSolidModel
        {
            get { return m_UseSolidModel; }
            set
            {
                if (m_UseSolidModel != value)
                {
                    m_UseSolidModel = value;
                }
            }
        }

        public List<Hy3DSliceLayer> Layers
        {
            get
            {
                return m_Layers;
            }
        }

        public Hy3DSliceLayer GetLayer(int nIdx)
        {
            // Only the upper bound is checked; a negative index throws.
            if (Layers.Count > nIdx)
            {
                return Layers[nIdx];
            }
            return null;
        }

        public bool ClearDirty 
        {
            get { return mClearDirty; }
            set { mClearDirty = value; }
        }

        /// <summary>
        /// Each layer is released before the list is emptied, so layer resources are freed before
        /// the references are lost.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            m_ArrGCode.Clear();
            for (int i = 0; i < Layers.Count; i++)
            {
                Layers[i].Release();
            }
            Layers.Clear();
        }

        #region dirty 와 관련한 property 및 메소드.
        internal bool IsSliceDirty { get; set; } // 슬라이스 변경 여부.

        internal bool IsDirtyGCode
        {
            get { return m_DirtyGCode; }
        }

        internal bool IsGeneratedGCode
        {
            get { return m_GeneratedGCode; }
        }

        public bool IsGCodeRendered
        {
            get { return mGCodeRender; }
            set { mGCodeRender = value; }
        }
        public virtual void ReleaseLayer()
        {
        }
        
        /// <summary>
        /// 슬라이스에 의해 gcode를 다시 생성해야 하는지 여부 지정.
        /// </summary>
        /// <param name="bState">GCode갱신 여부.</param>
        public void SetDirtyGCode(bool bState)
        {
            // Setting false only clears the flag; setting true also resets the slice, render and
            // generated state, the screenshot and the saved G-code path, and releases layers.
            m_DirtyGCode = bState;
            if (m_DirtyGCode == true)
            {
                IsSliceDirty = true;
                IsGCodeRendered = false;
                m_GeneratedGCode = false;
                ((Hy3DControl)Context).ClearScreenShot();
                HySliceManager.GetInstance().GCodePath = "";
                ReleaseLayer();
            }
        }

        /// <summary>
        /// Stops at the first unsafe layer; no layers counts as safe.
        /// </summary>
        public bool CheckGcodeSafe()
        {
            for (int i = 0; i < Layers.Count; ++i)
            {
                if (Layers[i].CheckGcodeSafe() == false)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region IEnumerable<Hy3DSliceLayer> 멤버

        /// <summary>
        /// IEnumerable 의 구현.
        /// </summary>
        /// <returns>Layers 의 각 항목의 iterator.</returns>
        public IEnumerator<Hy3DSliceLayer> GetEnumerator()
        {
            foreach (Hy3DSliceLayer item in Layers)
            {
                yield return item;
            }
        }

        #endregion

        #region IEnumerable 멤버

        /// <summary>
        /// non-generic IEnumerable 구현.
        /// </summary>
        /// <returns>Layers 의 각 항목의 iterator.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            foreach (Hy3DSliceLayer item in Layers)
            {
                yield return item;
            }
        }

        #endregion

        /// <summary>
        /// This explicit form is the one used through the IEnumerable&lt;Hy3DSliceLayer&gt;
        /// interface, and it casts each item to Hy3DGcodeLayer, throwing on any other layer type.
        /// </summary>
        IEnumerator<Hy3DSliceLayer> IEnumerable<Hy3DSliceLayer>.GetEnumerator()
        {
            foreach (Hy3DGcodeLayer item in Layers)
            {
                yield return item;
            }
        }

        /// <summary>
        /// visual 의 시작할 때 불림.
        /// </summary>
        public virtual void StartVisual()
        {
        }

        /// <summary>
        /// visual 의 끝날 때 불림.
        /// </summary>
        public virtual void EndVisual()
        {
        }

        /// <summary>
        /// 플랫폼 사이즈 갱신시 사용.
        /// </summary>
        public virtual void UpdatePlatformSize()
        {
        }

        /// <summary>
        /// GCode 생성.(버전에 맞게 GCode 생성.)
        /// </summary>
        /// <param name="oBackWorker">생성상태 출력 담당 BackGroundWorker.</param>
        /// <param name="oEditor">GCodeEditor 창.</param>
        /// <returns>GCode 파서 결과. ENUM.</returns>
        public virtual HyGCodeParseResult ParseGCodeAsync(BackgroundWorker oBackWorker, GCodeEditor oEditor = null)
        {
            // The base class has no parser and always reports NO_GCODE; subclasses override it.
            return HyGCodeParseResult.NO_GCODE;
        }

        /// <summary>
        /// GCode 생성.(검증한 버전에 대하여만 GCode 생성.)
        /// </summary>
        /// <param name="oBackWorker">생성상태 출력 담당 BackGroundWorker.</param>
        /// <param name="oEditor">GCodeEditor 창.</param>
        /// <returns>GCode 파서 결과. ENUM.</returns>
        public virtual HyGCodeParseResult GGcodeVerificationAsync(BackgroundWorker oBackWorker, GCodeEditor oEditor = null)
        {
            return HyGCodeParseResult.NO_GCODE;
        }

        /// <summary>
        /// 레이어 변경시 update.
        /// </summary>
        /// <param name="nLayerIndex">현재 선택한 레이어.</param>
        public virtual void UpdatePrintClipPosition(int nLayerIndex)
        {
        }

        /// <summary>
        /// G코드가 생성 되었을때 G코드 파서쪽에서 Delege[Gcode Event]
        /// 호출이 오면 현재 Layer에서 Update를 시켜서 변경된 Slice Gcode를 
        /// 뽑아온다.
        /// </summary>
        /// <param name="nLayerIndex">선택한 Layer 번호</param>
        public void DeliverGCodeLayerUpdatedEvent(int nLayerIndex)
        {
            // Layers.Last() throws when there are no layers, even with handlers attached.
            if (GCodeLayerUpdatedEvent != null)
            {
                GCodeLayerUpdatedEvent(this, nLayerIndex, Layers.Last());
            }
        }
    }
    
    /// <summary>
    /// Gcode 뷰어의 Layer Slice 정보.
    /// </summary>
    public abstract class Hy3DSliceLayer
    {
        /// <summary>
        /// -1 until set by the constructor.
        /// </summary>
        private int mIndex = -1;    // 레이어 번호.
        float mLayerHeight = 0;
        float mLayerZ = 0;
        protected Hy3DSliceVisual mGcodeVisual = null;
        protected Hy3DControl mContext;

        public Hy3DSliceLayer(object context, int index, Hy3DSliceVisual gcodeVisual)
        {
            mContext = (Hy3DControl)context;
            mGcodeVisual = gcodeVisual;
            mIndex = index;
        }

        public int Index
        {
            get { return mIndex; }
            set { mIndex = value; }
        }

        public Hy3DSliceVisual GetGCodeVisual()
        {
            return mGcodeVisual;
        }

        public float LayerZ
        {
            get { return mLayerZ; }
            protected set { mLayerZ = value; }
        }

        public float LayerHeight
        {
            get
            {
                // Zero means not yet computed, so a real height of zero is computed again on each
                // read.
                if (mLayerHeight == 0)
                {
                    // A layer Z lower than the previous one counts as abnormal, and its own Z
                    // becomes the height: previous 2.0 and current 0.3 give 0.3.
                    if (PrevLayer != null)
                    {
                        //정상 레이어는 다음 레이어의 height가 더 크다.
                        if (PrevLayer.LayerZ > LayerZ)
                        {
                            //이전 레이어의 z값이 현재 레이어 값보다 큰 경우는 현재 레이어 layerZ로 layerheight가 결정된다.
                            //이것은 비정상 레이어이다. 
                            mLayerHeight = LayerZ;
                            return mLayerHeight;
                        }
                        // Normal case: Z 0.6 above a previous 0.4 gives 0.2.
                        mLayerHeight = LayerZ - PrevLayer.LayerZ;
                    }
                    else
                    {
                        // The first layer has no predecessor and stays at zero, so it is worked
                        // out again on every read.
                        mLayerHeight = 0;
                    }
                }
                return mLayerHeight;
            }
            set { mLayerHeight = value; }
        }

        /// <summary>
        /// 이전 레이어.
        /// </summary>
        public Hy3DSliceLayer PrevLayer
        {
            get
            {
                // Depends on Index matching the list position; a wrong Index returns the wrong
                // neighbour or throws.
                if (Index > 0)
                {
                    return mGcodeVisual.Layers[Index - 1];
                }
                return null;
            }
        }

        /// <summary>
        /// 다음 레이어.
        /// </summary>
        public Hy3DSliceLayer NextLayer
        {
            get
            {
                if (Index < mGcodeVisual.Layers.Count - 1)
                {
                    return mGcodeVisual.Layers[Index + 1];
                }
                return null;
            }
        }

        /// <summary>
        /// 그리기.
        /// </summary>
        /// <param name="eDrawMode">그리기 모드.</param>
        /// <param name="isDrawByTrackBar">트랙바에 의해 그릴지 여부.</param>
        /// <param name="drawOccluder">occluder를 그릴지 여부.</param>
        public virtual void DrawFast(Hy3DDrawMode eDrawMode,bool isDrawByTrackBar, bool drawOccluder = false)
        {
        }

        /// <summary>
        /// 썸네일 이미지 그리기.
        /// </summary>
        /// <param name="eDrawMode">그리기 모드.</param>
        /// <param name="drawOccluder">occluder를 그릴지 여부.</param>
        public virtual void DrawThumbnailFast(Hy3DDrawMode eDrawMode, bool drawOccluder = false)
        {
        }

        /// <summary>
        /// occlusion을 그린다.
        /// occlusion test는 drawfast에서 하는 게 아니라 
        /// 여기서 따로 해내야 한다.
        /// </summary>
        /// <param name="eDrawMode">그리기 모드.</param>        
        public virtual void DrawOcclusionTest(Hy3DDrawMode eDrawMode)
        {
        }

        public abstract void Release();

        public abstract void SetSegementVisual(Hy3DDrawMode eDrawMode, bool isPrinted);

        public abstract bool CheckGcodeSafe();
    }
}
