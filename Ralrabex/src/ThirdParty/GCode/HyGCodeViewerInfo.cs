/*
 * Keeps the G-code viewer's shared display state in one lazily created instance: which segment
 * categories are visible in each of three view modes, and where the layer-by-layer playback
 * simulator stands. Visibility lives in three string-to-bool maps seeded to true from per-mode
 * checkbox ID arrays. Queries and toggles go through the current or a given view mode, and unknown
 * IDs are added on first use. Playback uses a WinForms timer whose ticks arm a one-shot flag and
 * request a 3D redraw. The redraw then calls GetDrawSegmentIndex, which advances the segment index
 * from elapsed time, while NextLayerIndex moves to the next layer and restarts the timer; changes
 * are announced through HyCommandManager notifications.
 */
using Ralrabex.Engine3D.Model3D;
using Ralrabex.UICore;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralrabex.ThirdParty.GCode
{
    /// <summary>
    /// Built only through GetInstance; the private constructor seeds every visibility map before
    /// the first query can reach them.
    /// </summary>
    public class HyGCodeViewerInfo
    {
        /// <summary>
        /// These public IDs are the keys of the visibility maps and the entries of the checkbox
        /// arrays; the arrays capture their values when the instance is built.
        /// </summary>
        public static String STR_ID_CHB_EXTRUDER_1 = "type_chb_extruder_1";
        public static String STR_ID_CHB_EXTRUDER_2 = "type_chb_extruder_2";

        public static String STR_ID_CHB_ADHESION = "type_chb_adhesion";
        public static string STR_ID_CHB_INFILL = "type_chb_infill";
        public static string STR_ID_CHB_INNER_WALL = "type_chb_inner_wall";
        public static string STR_ID_CHB_OUTER_WALL = "type_chb_outer_wall";
        public static string STR_ID_CHB_SUPPORT = "type_chb_support";
        public static string STR_ID_CHB_INTERFACE = "type_chb_interface";

        public static string STR_ID_CHB_MOVING = "type_chb_moving";
        public static string STR_ID_CHB_RETRACTION = "type_chb_retraction";
        public static string STR_ID_CHB_TOP_BOTTOM = "type_chb_top_bottom";
        /// <summary>
        /// Used for LAYER_DEFINITION segments but listed in no checkbox array, so its map entry is
        /// only created, as visible, the first time it is queried or toggled.
        /// </summary>
        public static string STR_ID_CHB_LAYER = "type_chb_layer";



        /// <summary>
        /// In speed and extruder modes the inner wall, outer wall, interface and top/bottom IDs are
        /// all redirected to this one shell key, so a single checkbox covers all four.
        /// </summary>
        public static string STR_ID_CHB_SHELL = "speed_chb_shell";

        // 인스턴스 정의
        private static HyGCodeViewerInfo mInstance = null;

        /// <summary>
        /// NONE falls outside every mode branch: IsCheckboxChecked answers true for it,
        /// ToggleCheckboxChecked answers false, and GetArrayIDCheckbox returns null.
        /// </summary>
        public enum ENUM_GCODE_VIEW_TYPE
        {
            TYPE_GCODE_VIEW_NONE = -1,
            TYPE_GCODE_VIEW_SPEED = 0,
            TYPE_GCODE_VIEW_LAYER_TYPE = 1,
            TYPE_GCODE_VIEW_EXTRUDER = 2,
        };

        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards, so every
        /// caller shares one set of visibility and simulator state.
        /// </summary>
        public static HyGCodeViewerInfo GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new HyGCodeViewerInfo();
            }

            return mInstance;
        }

        /// <summary>
        /// Visibility per checkbox ID for the layer-type mode; true means the category is drawn.
        /// </summary>
        private Dictionary<String, Boolean> m_DicLayerTypeVisible = new Dictionary<String, Boolean>();

        /// <summary>
        /// Layer-type checkbox set and seed keys; GetArrayIDCheckbox and GetArrayTypeIDCheckbox
        /// hand out this array object itself, so a caller that changes its entries changes it here
        /// too.
        /// </summary>
        private String[] ARRAY_TYPE_ID_CHECKBOX = new String[] 
        {
              STR_ID_CHB_EXTRUDER_1
            , STR_ID_CHB_EXTRUDER_2
            , STR_ID_CHB_ADHESION
            , STR_ID_CHB_INFILL
            , STR_ID_CHB_INNER_WALL
            , STR_ID_CHB_OUTER_WALL
            , STR_ID_CHB_SUPPORT
            , STR_ID_CHB_INTERFACE
            , STR_ID_CHB_MOVING
            , STR_ID_CHB_RETRACTION
            , STR_ID_CHB_TOP_BOTTOM
        };

        private Dictionary<String, Boolean> m_DicSpeedVisible = new Dictionary<String, Boolean>();

        /// <summary>
        /// Seed keys for the speed mode; the two extruder IDs must stay in this list because
        /// IsCheckBoxCheckedViewSpeed reads them with the indexer and no ContainsKey test.
        /// </summary>
        private String[] ARRAY_SPEED_ID_CHECKBOX = new String[]
        {
              STR_ID_CHB_EXTRUDER_1
            , STR_ID_CHB_EXTRUDER_2
            , STR_ID_CHB_MOVING
            , STR_ID_CHB_SUPPORT
            , STR_ID_CHB_SHELL
            , STR_ID_CHB_INFILL
        };

        private Dictionary<String, Boolean> m_DicExtruderVisible = new Dictionary<String, Boolean>();

        /// <summary>
        /// Seed keys for the extruder mode, with the same need for both extruder IDs as the speed
        /// list.
        /// </summary>
        private String[] ARRAY_EXTRUDER_ID_CHECKBOX = new String[]
        {
              STR_ID_CHB_EXTRUDER_1
            , STR_ID_CHB_EXTRUDER_2
            , STR_ID_CHB_MOVING
            , STR_ID_CHB_SUPPORT
            , STR_ID_CHB_SHELL
            , STR_ID_CHB_INFILL
        };

        private HyGCodeViewerInfo()
        {
            InitializeData();
        }

        /// <summary>
        /// Resets the maps and the playback fields to start values but leaves the view mode,
        /// IS_DRAW_EXTRUDER and the timer object as they are. Speed is written to the field rather
        /// than SIMULATOR_SPEED, so a timer that already exists keeps its old Interval. With the
        /// play flag cleared, a running timer's next tick stops it.
        /// </summary>
        public void ClearViewerInfo()
        {
            InitializeData();
            m_IsDrawTime = false;
            m_IsSimulatorTrackBarMax = false;
            m_SimulatorSpeed = 100;
            m_PrevTimeTickEventTime = -1;
            m_IsSimulatorDrawByPlay = false;
            m_IsSimulatorDrawByTrackBar = false;
            m_TotalLayerCount = 0;
            m_CurrentLayerIndex = 0;
            m_TotalSegmentCount = 0;
            m_CurrentSegmentIndex = 0;
        }

        /// <summary>
        /// Empties and reseeds all three maps with every listed ID visible, discarding toggles and
        /// lazily added IDs. The ContainsKey checks keep Add from throwing if an array ever holds
        /// the same ID twice.
        /// </summary>
        private void InitializeData()
        {
            m_DicSpeedVisible.Clear();
            m_DicLayerTypeVisible.Clear();
            m_DicExtruderVisible.Clear();

            foreach (String type in ARRAY_SPEED_ID_CHECKBOX)
            {
                if (!m_DicSpeedVisible.ContainsKey(type))
                {
                    m_DicSpeedVisible.Add(type, true);
                }
            }

            foreach (String type in ARRAY_TYPE_ID_CHECKBOX)
            {
                if (!m_DicLayerTypeVisible.ContainsKey(type))
                {
                    m_DicLayerTypeVisible.Add(type, true);
                }
            }

            foreach (String type in ARRAY_EXTRUDER_ID_CHECKBOX)
            {
                if (!m_DicExtruderVisible.ContainsKey(type))
                {
                    m_DicExtruderVisible.Add(type, true);
                }
            }
        }

        /// <summary>
        /// Mode used by the IsCheckboxChecked overloads that take no view type; it starts in
        /// layer-type mode.
        /// </summary>
        ENUM_GCODE_VIEW_TYPE m_CurrentGcodeViewType = ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_LAYER_TYPE;

        public ENUM_GCODE_VIEW_TYPE GetEnumGCodeViewType()
        {
            return m_CurrentGcodeViewType;
        }

        public void SetEnumGCodeViewType(ENUM_GCODE_VIEW_TYPE viewType)
        {
            m_CurrentGcodeViewType = viewType;
        }

        /// <summary>
        /// Maps the engine's visual mode onto this class's enum; any other value leaves the current
        /// mode unchanged.
        /// </summary>
        public void SetEnumGCodeViewType(GCodeVisualMode viewType)
        {
            switch(viewType)
            {
                case GCodeVisualMode.TYPE:
                    SetEnumGCodeViewType(ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_LAYER_TYPE);
                    break;
                case GCodeVisualMode.SPEED:
                    SetEnumGCodeViewType(ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_SPEED);
                    break;
                case GCodeVisualMode.EXTRUDER:
                    SetEnumGCodeViewType(ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_EXTRUDER);
                    break;
            }
        }

        /// <summary>
        /// Returns the live array for the mode, or null for NONE or any other value, so callers
        /// must handle null.
        /// </summary>
        public String[] GetArrayIDCheckbox(ENUM_GCODE_VIEW_TYPE viewType)
        {
            if (viewType == ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_LAYER_TYPE)
            {
                return ARRAY_TYPE_ID_CHECKBOX;
            }
            else if (viewType == ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_SPEED)
            {
                return ARRAY_SPEED_ID_CHECKBOX;
            }
            else if (viewType == ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_EXTRUDER)
            {
                return ARRAY_EXTRUDER_ID_CHECKBOX;
            }

            return null;
        }

        public String[] GetArrayTypeIDCheckbox()
        {
            return ARRAY_TYPE_ID_CHECKBOX;
        }

        /// <summary>
        /// Checks against the mode currently set rather than one passed in.
        /// </summary>
        public Boolean IsCheckboxChecked(ExtruderType extruderType, String chbId)
        {
            return IsCheckboxChecked(m_CurrentGcodeViewType, extruderType, chbId);
        }

        /// <summary>
        /// 궤적을 그리기 위한 chb타입 체크.
        /// 메모리를 줄이기 위해 GCodeSegment 만들기 전에 체크한다.
        /// </summary>
        public bool IsCheckboxChecked(ExtruderType extruderType, SegmentType type)
        {
            // Segment types fold into checkbox IDs, for example RAFT, SKIRT and HOMELINE all read
            // the adhesion checkbox; an unmatched type returns true at once and is never filtered.
            string checkBoxId = "";

            switch (type)
            {
                case Engine3D.Model3D.SegmentType.RAFT:
                case Engine3D.Model3D.SegmentType.SKIRT:
                case Engine3D.Model3D.SegmentType.HOMELINE:
                    checkBoxId = HyGCodeViewerInfo.STR_ID_CHB_ADHESION;
                    break;
                case Engine3D.Model3D.SegmentType.INFILL:
                    checkBoxId = HyGCodeViewerInfo.STR_ID_CHB_INFILL;
                    break;
                case Engine3D.Model3D.SegmentType.SKIN:
                    checkBoxId = HyGCodeViewerInfo.STR_ID_CHB_TOP_BOTTOM;
                    break;
                case Engine3D.Model3D.SegmentType.SUPPORT_INTERFACE:
                    checkBoxId = HyGCodeViewerInfo.STR_ID_CHB_INTERFACE;
                    break;
                case Engine3D.Model3D.SegmentType.INNERWALL:
                    checkBoxId = HyGCodeViewerInfo.STR_ID_CHB_INNER_WALL;
                    break;
                case Engine3D.Model3D.SegmentType.OUTERWALL:
                    checkBoxId = HyGCodeViewerInfo.STR_ID_CHB_OUTER_WALL;
                    break;
                case Engine3D.Model3D.SegmentType.SUPPORT:
                    checkBoxId = HyGCodeViewerInfo.STR_ID_CHB_SUPPORT;
                    break;
                case Engine3D.Model3D.SegmentType.TRAVEL:
                    checkBoxId = HyGCodeViewerInfo.STR_ID_CHB_MOVING;
                    break;
                case Engine3D.Model3D.SegmentType.RETRACTION:
                    checkBoxId = HyGCodeViewerInfo.STR_ID_CHB_RETRACTION;
                    break;
                case Engine3D.Model3D.SegmentType.LAYER_DEFINITION:
                    checkBoxId = HyGCodeViewerInfo.STR_ID_CHB_LAYER;
                    break;
                default:
                    return true;        // default segmentType
            }

            return IsCheckboxChecked(m_CurrentGcodeViewType, extruderType, checkBoxId);
        }

        /// <summary>
        /// Dispatches to the map for the given mode; for NONE or an unknown mode nothing is hidden
        /// and the answer is true.
        /// </summary>
        public Boolean IsCheckboxChecked(ENUM_GCODE_VIEW_TYPE viewType, ExtruderType extruderType, String chbId)
        {
            if (viewType == ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_LAYER_TYPE)
            {
                return IsCheckBoxCheckedViewType(chbId);
            }
            else if (viewType == ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_SPEED)
            {
                return IsCheckBoxCheckedViewSpeed(extruderType, chbId);
            }
            else if (viewType == ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_EXTRUDER)
            {
                return IsCheckBoxCheckedViewExtruder(extruderType, chbId);
            }

            return true;
        }

        /// <summary>
        /// Flips the flag in the given mode's map and returns the new value; for NONE or an unknown
        /// mode nothing changes and false is returned.
        /// </summary>
        public Boolean ToggleCheckboxChecked(ENUM_GCODE_VIEW_TYPE viewType, String chbId)
        {
            if (viewType == ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_LAYER_TYPE)
            {
                return ToggleCheckBoxCheckedViewType(chbId);
            }
            else if (viewType == ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_SPEED)
            {
                return ToggleCheckBoxCheckedViewSpeed(chbId);
            }
            else if (viewType == ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_EXTRUDER)
            {
                return ToggleCheckBoxCheckedViewExtruder(chbId);
            }

            return false;
            
        }

        /// <summary>
        /// A missing ID is added as visible, so any string, including the shell or layer ID,
        /// answers true until it is toggled.
        /// </summary>
        private Boolean IsCheckBoxCheckedViewType(String chbId)
        {
            if(!m_DicLayerTypeVisible.ContainsKey(chbId))
            {
                m_DicLayerTypeVisible.Add(chbId, true);
            }
            return m_DicLayerTypeVisible[chbId];
        }

        /// <summary>
        /// The extruder gate runs first: with extruderType SINGLE and the extruder-1 box off, or
        /// DUAL and the extruder-2 box off, every category reads hidden whatever its own box says.
        /// For example, extruder 1 off and a SINGLE outer-wall query return false before the shell
        /// lookup is reached.
        /// </summary>
        private Boolean IsCheckBoxCheckedViewSpeed(ExtruderType extruderType, String chbId)
        {
            if((extruderType == ExtruderType.SINGLE) && (m_DicSpeedVisible[STR_ID_CHB_EXTRUDER_1] == false) )
            {
                return false;
            }

            if ((extruderType == ExtruderType.DUAL) && (m_DicSpeedVisible[STR_ID_CHB_EXTRUDER_2] == false))
            {
                return false;
            }

            // ToggleCheckBoxCheckedViewSpeed does no such redirect, so the shell ID is the one
            // that must be toggled to change these four categories in this mode.
            if (chbId.Equals(STR_ID_CHB_INNER_WALL) || 
                chbId.Equals(STR_ID_CHB_OUTER_WALL) || 
                chbId.Equals(STR_ID_CHB_INTERFACE) || 
                chbId.Equals(STR_ID_CHB_TOP_BOTTOM))
            {
                chbId = STR_ID_CHB_SHELL;
            }

            // IDs absent from the seed list, such as adhesion or retraction, are added as visible
            // on their first query.
            if(!m_DicSpeedVisible.ContainsKey(chbId))
            {
                m_DicSpeedVisible.Add(chbId, true);
            }

            return m_DicSpeedVisible[chbId];
        }

        /// <summary>
        /// Same extruder gate, shell redirect and lazy default as the speed check, applied to the
        /// extruder-mode map.
        /// </summary>
        private Boolean IsCheckBoxCheckedViewExtruder(ExtruderType extruderType, String chbId)
        {
            if ((extruderType == ExtruderType.SINGLE) && (m_DicExtruderVisible[STR_ID_CHB_EXTRUDER_1] == false))
            {
                return false;
            }

            if ((extruderType == ExtruderType.DUAL) && (m_DicExtruderVisible[STR_ID_CHB_EXTRUDER_2] == false))
            {
                return false;
            }

            if (chbId.Equals(STR_ID_CHB_INNER_WALL) ||
                chbId.Equals(STR_ID_CHB_OUTER_WALL) ||
                chbId.Equals(STR_ID_CHB_INTERFACE) ||
                chbId.Equals(STR_ID_CHB_TOP_BOTTOM))
            {
                chbId = STR_ID_CHB_SHELL;
            }

            if (!m_DicExtruderVisible.ContainsKey(chbId))
            {
                m_DicExtruderVisible.Add(chbId, true);
            }

            return m_DicExtruderVisible[chbId];
        }

        /// <summary>
        /// Flips an existing flag; an absent ID counts as the default true and is stored as false,
        /// so its first toggle always hides it. Returns the value now stored.
        /// </summary>
        private Boolean ToggleCheckBoxCheckedViewType(String chbId)
        {
            if (m_DicLayerTypeVisible.ContainsKey(chbId))
            {
                m_DicLayerTypeVisible[chbId] = !m_DicLayerTypeVisible[chbId];
            }
            else
            {
                m_DicLayerTypeVisible.Add(chbId, false);
            }

            return m_DicLayerTypeVisible[chbId];
        }

        /// <summary>
        /// Same flip rule on the speed map; the ID is used as given, with no shell redirect.
        /// </summary>
        private Boolean ToggleCheckBoxCheckedViewSpeed(String chbId)
        {
            if (m_DicSpeedVisible.ContainsKey(chbId))
            {
                m_DicSpeedVisible[chbId] = !m_DicSpeedVisible[chbId];
            }
            else
            {
                m_DicSpeedVisible.Add(chbId, false);
            }

            return m_DicSpeedVisible[chbId];
        }

        /// <summary>
        /// Same flip rule on the extruder-mode map, also without the shell redirect.
        /// </summary>
        private Boolean ToggleCheckBoxCheckedViewExtruder(String chbId)
        {
            if (m_DicExtruderVisible.ContainsKey(chbId))
            {
                m_DicExtruderVisible[chbId] = !m_DicExtruderVisible[chbId];
            }
            else
            {
                m_DicExtruderVisible.Add(chbId, false);
            }

            return m_DicExtruderVisible[chbId];
        }

        ////////////////////////////////////// simulator /////////////////////////////

        private Boolean m_IsDrawTime;
        /// <summary>
        /// m_IsDrawTime is a one-shot permit: each play tick sets it and NextSegmentIndex clears
        /// it, so the segment index advances at most once per tick. This flag, set through
        /// IS_SIMULATOR_TRACKBAR_MAX, feeds IS_UPDATE_GRAY_COLOR_SEGMENT.
        /// </summary>
        private Boolean m_IsSimulatorTrackBarMax;

        /// <summary>
        /// Tick interval and also the unit for turning elapsed time into segment steps; at 100,
        /// each full 100 ms past a tick counts as one step.
        /// </summary>
        private int m_SimulatorSpeed = 100; // ms
        /// <summary>
        /// Created lazily by StartSimulatorTimer, which attaches the Tick handler only at creation,
        /// so restarts never add a second handler.
        /// </summary>
        private System.Windows.Forms.Timer m_SimulatorPlayTimer = null;
        /// <summary>
        /// Time of the last play tick from GetCurrentTime; -1 means no tick since play, pause or
        /// clear, which blocks any time-based advance.
        /// </summary>
        private long m_PrevTimeTickEventTime = -1;

        private Boolean m_IsSimulatorDrawByPlay;
        private Boolean m_IsSimulatorDrawByTrackBar;
        /// <summary>
        /// Set by PlaySimulator and set to -1 by PauseSimulator, which keeps NextLayerIndex from
        /// restarting the timer once paused.
        /// </summary>
        private int m_TotalLayerCount;
        private int m_CurrentLayerIndex;

        /// <summary>
        /// Segment count of the layer being drawn, refreshed from the renderer's length in
        /// GetDrawSegmentIndex.
        /// </summary>
        private int m_TotalSegmentCount;
        private int m_CurrentSegmentIndex;

        public Boolean IS_SIMULATOR_PLAYING_DRAW { get { return m_IsSimulatorDrawByPlay; } }

        public Boolean IS_SIMULATOR_TRACKBAR_DRAW { get { return m_IsSimulatorDrawByTrackBar; } set { m_IsSimulatorDrawByTrackBar = value; } }

        /// <summary>
        /// Gray rendering is on while playback runs or the trackbar drives the drawing.
        /// </summary>
        public Boolean IS_GCODE_GRAY_COLOR
        {
            get
            {
                return (IS_SIMULATOR_PLAYING_DRAW || IS_SIMULATOR_TRACKBAR_DRAW);
            }
        }

        public Boolean IS_SIMULATOR_TRACKBAR_MAX { get { return m_IsSimulatorTrackBarMax; } set { m_IsSimulatorTrackBarMax = value; } }

        /// <summary>
        /// Differs from IS_GCODE_GRAY_COLOR by using the trackbar-at-max flag instead of the
        /// trackbar-draw flag.
        /// </summary>
        public Boolean IS_UPDATE_GRAY_COLOR_SEGMENT { get { return m_IsSimulatorTrackBarMax || IS_SIMULATOR_PLAYING_DRAW; } }

        public int SIMULATOR_SPEED
        {
            get
            {
                return m_SimulatorSpeed;
            }
            // Changing the speed while a timer exists applies the new interval at once, even
            // during playback.
            set
            {
                m_SimulatorSpeed = value;

                if( m_SimulatorPlayTimer != null )
                {
                    m_SimulatorPlayTimer.Interval = m_SimulatorSpeed;
                }
            }
        }

        /// <summary>
        /// Within this class only SetTrackBarValue clears it; play, pause and SetDrawSegmentIndex
        /// set it back to true.
        /// </summary>
        public Boolean IS_DRAW_EXTRUDER { get; set; }

        /// <summary>
        /// With isRestart false the segment index stays where it was, so playback resumes
        /// mid-layer. Resetting the tick time means nothing advances until the first tick arrives.
        /// </summary>
        public void PlaySimulator(int total_layer_cnt, int start_layer_index, Boolean isRestart)
        {
            IS_DRAW_EXTRUDER = true;
            m_PrevTimeTickEventTime = -1;
            m_IsSimulatorDrawByPlay = true;

            m_TotalLayerCount = total_layer_cnt;
            SetDrawLayerIndex(start_layer_index);
            if(isRestart)
            {
                m_CurrentSegmentIndex = 0;
            }
            StartSimulatorTimer();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SIMULATOR_BTN_IN_LAYER_CONTROL);
        }

        /// <summary>
        /// Clearing the play flag also makes any tick that still fires stop the timer, and the -1
        /// layer count keeps NextLayerIndex from restarting it.
        /// </summary>
        public void PauseSimulator()
        {
            IS_DRAW_EXTRUDER = true;
            m_IsSimulatorDrawByTrackBar = false;
            m_PrevTimeTickEventTime = -1;
            StopSimulatorTimer();
            m_TotalLayerCount = -1;

            m_IsSimulatorDrawByPlay = false;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_SIMULATOR_BTN_IN_LAYER_CONTROL);
        }

        public bool IsDrawSimulatorLayer(int layerIndex)
        {
            return m_CurrentLayerIndex == layerIndex;
        }

        /// <summary>
        /// True for the current layer when the caller draws from the trackbar or playback is
        /// running; any other layer gives false.
        /// </summary>
        public bool IsDrawSimulator(bool isDrawTrackBar, int layerIndex)
        {
            return (isDrawTrackBar && ( m_CurrentLayerIndex == layerIndex ))
                    || (IS_SIMULATOR_PLAYING_DRAW && (m_CurrentLayerIndex == layerIndex));
        }

        public void SetDrawLayerIndex(int layerIndex)
        {
            m_CurrentLayerIndex = layerIndex;
        }

        public int GetTotalSegmentCount()
        {
            return m_TotalSegmentCount;
        }

        /// <summary>
        /// Notifies the layer control with the count, the current index and a third value of -2,
        /// where GetDrawSegmentIndex sends 0 in that place.
        /// </summary>
        public void SetTotalSegmentCount(int totalSegmentCnt)
        {
            m_TotalSegmentCount = totalSegmentCnt;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_LAYER_CONTROL_TRACKBAR, new object[] { m_TotalSegmentCount, m_CurrentSegmentIndex, -2 });
        }

        public int GetDrawSegmentIndex()
        {
            return m_CurrentSegmentIndex;
        }

        /// <summary>
        /// Uses &lt;= because NextSegmentIndex can step past the total: with total 10, index 9 plus
        /// 3 gives 12, which still reads as the end.
        /// </summary>
        public Boolean IsDrawSegmentIndexMax()
        {
            return m_TotalSegmentCount <= m_CurrentSegmentIndex;
        }


        /// <summary>
        /// Called while drawing with the layer's segment length. It refreshes the total and,
        /// outside trackbar drawing, sends a trackbar update on every simulating call. It advances
        /// only for the simulated layer during playback, after a tick, and once more than
        /// SIMULATOR_SPEED ms have passed since that tick.
        /// </summary>
        public int GetDrawSegmentIndex(Boolean isSimulatorLayer, Boolean isSimulatorDraw, int length,Boolean isDrawByTrackBar = false)
        {
            if (isSimulatorLayer)
            {
                m_TotalSegmentCount = length;
            }

            if (!isDrawByTrackBar)
            {
                if (isSimulatorDraw)
                {
                    m_TotalSegmentCount = length;

                    // set tracke bar index
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_LAYER_CONTROL_TRACKBAR, new object[] { m_TotalSegmentCount, m_CurrentSegmentIndex, 0  });
                }
            }

            if (isSimulatorDraw && isSimulatorLayer)
            {
                // The -1 left by play, pause or clear keeps this from acting before the first
                // tick.
                if (m_PrevTimeTickEventTime > 0)
                {
                    long now = GetCurrentTime();
                    now -= m_PrevTimeTickEventTime;
                    if (SIMULATOR_SPEED < now)
                    {
                        // Integer division drops the remainder: at speed 100, 350 ms gives 3 steps
                        // and 250 ms gives 2.
                        NextSegmentIndex(length, (int)(now / SIMULATOR_SPEED));
                    }
                }
            }

            return m_CurrentSegmentIndex;
        }

        /// <summary>
        /// Sets the index without notifying anyone or pausing playback, and turns off
        /// IS_DRAW_EXTRUDER; SetDrawSegmentIndex is the variant that requests a redraw.
        /// </summary>
        public void SetTrackBarValue(int currentSegmentIndex)
        {
            IS_DRAW_EXTRUDER = false; 
            m_CurrentSegmentIndex = currentSegmentIndex;
        }

        /// <summary>
        /// User-driven seek: marks trackbar drawing, pauses a running playback, then requests a 3D
        /// redraw.
        /// </summary>
        public void SetDrawSegmentIndex(int currentSegmentIndex)
        {
            IS_DRAW_EXTRUDER = true;
            m_CurrentSegmentIndex = currentSegmentIndex;
            m_IsSimulatorDrawByTrackBar = true;

            if (m_IsSimulatorDrawByPlay)
            {
                PauseSimulator();
            }

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_3D_MODEL_VIEW);
        }

        /// <summary>
        /// Does nothing unless a tick armed m_IsDrawTime, and disarms it even when the index is
        /// already at or past totalMeshCnt; the step is not clamped to the total.
        /// </summary>
        public void NextSegmentIndex(int totalMeshCnt, int plusMeshCnt)
        {
            if (!m_IsDrawTime)
            {
                return;
            }

            m_IsDrawTime = false;

            if (totalMeshCnt > m_CurrentSegmentIndex)
            {
                m_CurrentSegmentIndex += plusMeshCnt;
            }
        }

        /// <summary>
        /// Moves to the next layer and keeps playing while the new index is at most the total layer
        /// count: with a total of 5, index 4 becomes 5 and continues, while 5 becomes 6 and the
        /// timer stays stopped. Each continued layer restarts at segment 0 and sends the new index
        /// to the layer control.
        /// </summary>
        public void NextLayerIndex(int totalSegmentCnt)
        {
            StopSimulatorTimer();
            m_CurrentLayerIndex++;

            if (m_TotalLayerCount >= m_CurrentLayerIndex)
            {
                m_CurrentSegmentIndex = 0;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_LAYER_CONTROL, new object[] { m_CurrentLayerIndex });
                StartSimulatorTimer();
            }
        }

        /// <summary>
        /// Stopping before starting restarts the countdown, so the first tick comes a full interval
        /// after each call.
        /// </summary>
        private void StartSimulatorTimer()
        {
            if (m_SimulatorPlayTimer == null)
            {
                m_SimulatorPlayTimer = new System.Windows.Forms.Timer();
                m_SimulatorPlayTimer.Interval = SIMULATOR_SPEED;
                m_SimulatorPlayTimer.Tick += new EventHandler(EventSimulatorTimerTick);
            }

            StopSimulatorTimer();
            m_SimulatorPlayTimer.Start();
        }

        private void StopSimulatorTimer()
        {
            if (m_SimulatorPlayTimer != null)
            {
                m_SimulatorPlayTimer.Stop();
            }
        }

        /// <summary>
        /// While playing, each tick records its time, arms the one-step permit and asks for a
        /// redraw, which leads back into GetDrawSegmentIndex; once play is off, a late tick stops
        /// the timer.
        /// </summary>
        private void EventSimulatorTimerTick(Object Sender, EventArgs e)
        {
            if (m_IsSimulatorDrawByPlay)
            {
                m_PrevTimeTickEventTime = GetCurrentTime();
                m_IsDrawTime = true;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_3D_MODEL_VIEW);
            }
            else
            {
                StopSimulatorTimer();
            }
        }

        /// <summary>
        /// Returns a count built from DateTime.Now and scaled to milliseconds. Callers here only
        /// subtract two results of this method, so only the change between calls is used.
        /// </summary>
        private long GetCurrentTime()
        {
            return (Int64.MaxValue + DateTime.Now.ToBinary()) / System.TimeSpan.TicksPerMillisecond;
        }
    }
}
