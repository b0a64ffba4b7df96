/*
 * Stores the moves of one run of G-code of a single segment type and extruder inside a layer, and
 * turns them into a mesh drawn as lines, flat bands or solid boxes. AddPoint appends moves into
 * polylines. MakeMesh rebuilds the model for the current RenderMode and VisualMode.
 * ComposePlaneVertices widens each polyline into left/right point pairs, BuildBox extrudes each
 * pair-to-pair span down by the layer height, and BuildBoxColor emits colors in the same vertex
 * order. The draw methods rebuild the mesh when Dirty is set and swap between stored solid and
 * gray color arrays during simulator drawing. They also hide segments whose viewer checkbox is
 * off, and use OpenGL sample queries to skip hidden infill, support and inner walls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OpenTK.Graphics.OpenGL;
using Ralrabex.UICore;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.ThirdParty.Util;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;

namespace Ralrabex.Engine3D.Model3D
{
    public class Hy3DGcodeSegment
    {
        private Hy3DControl mContext;
        private Hy3DGcodeLayer mGcodeLayer;
        private const float MIN_DISTANCE = 0.00001f;
        /// <summary>
        /// Used as the relative threshold for a visible width change: a step counts when it exceeds
        /// 5% of the new half width.
        /// </summary>
        private const float TRAVEL_OFFSET = 0.05f;
        private SegmentType m_Type = SegmentType.UNKNOWN;
        private ExtruderType m_ExType = ExtruderType.NORMAL_NOZZLE;
        /// <summary>
        /// Each inner list is one connected chain of moves. A new chain starts whenever AddPoint is
        /// called with isNewPoint set, or when the outer list is empty.
        /// </summary>
        protected List<List<ExtMove>> mArrayPoints = new List<List<ExtMove>>();
        private Hy3DModel mModel;
        /// <summary>
        /// When present, drawn as 3-pixel points with depth testing turned off, so it shows through
        /// the path mesh.
        /// </summary>
        private Hy3DModel mPointModel;
        /// <summary>
        /// Holds one text label per point, built by MakeIndexText and drawn by DrawInfo.
        /// </summary>
        private Hy3DModel mInfo;
        private OpenTK.Vector4 mColor = new OpenTK.Vector4(1f, 1f, 1f, 1f);
        /// <summary>
        /// Stays -1 until the constructor assigns the real speed.
        /// </summary>
        private float m_Speed = -1f;
        private float mE;
        private bool mRemoveFlag;
        private bool mStrip = true;
        private bool mVisible = true;
        private bool mPass = true;
        /// <summary>
        /// Chooses quads or pairs of triangles in both BuildBox and BuildBoxColor. Both read the
        /// same flag, so the color count stays in step with the vertex count.
        /// </summary>
        private bool mDrawQuads = true;
        private PathRenderMode mRenderMode;
        /// <summary>
        /// Set by the RenderMode setter and cleared by the draw methods after they call MakeMesh.
        /// </summary>
        private bool mDirty;
        private bool mToneDown;
        private bool mDirtyColor;
        /// <summary>
        /// Zero means no OpenGL query object has been generated yet; GenPassQueryId fills it
        /// lazily.
        /// </summary>
        private uint mQueryId;
        private Int32 mGCodeActLineNo = -1;
        /// <summary>
        /// Built in the same layout as solidColorList by MakePlane and MakeSolidMesh. The simulator
        /// draws can then upload either list with SetColors without rebuilding geometry.
        /// </summary>
        private List<float> grayColorList = new List<float>();
        private List<float> solidColorList = new List<float>();
        /// <summary>
        /// When true, the mesh receives light, OUTERWALL meshes use ShadedEdge rendering, vertex
        /// data is kept after upload, and draws go through Draw(false) instead of DrawFast.
        /// </summary>
        private bool mUseShadedEdge;
        internal bool IsPrintingView { get; set; }
        private bool mIsSimulatorSegment = false;
        /// <summary>
        /// Scratch value shared by MakeStartPoints, MakeEndPoints and ComposePlaneVertices; after
        /// each call it holds the half width of the most recently computed piece.
        /// </summary>
        private float mHalfW;
        /// <summary>
        /// Records which color list is currently uploaded for SOLID meshes, so SetColors runs only
        /// when the choice actually changes.
        /// </summary>
        private bool mIsCurrentColorGray;

        /// <summary>
        /// The context must be a Hy3DControl, or the cast throws InvalidCastException. The layer is
        /// needed later by VisualMode, Height and ComposePlaneVertices.
        /// </summary>
        public Hy3DGcodeSegment(Object context, float speed, SegmentType type, ExtruderType extype, Hy3DGcodeLayer layer)
        {
            mContext = (Hy3DControl)context;
            Speed = speed;
            Type = type;
            ExType = extype;
            mGcodeLayer = layer;
        }

        ~Hy3DGcodeSegment()
        {
        }

        /// <summary>
        /// Frees the model's mesh data but keeps the reference. Callers that want a fresh model on
        /// the next draw also set mModel to null.
        /// </summary>
        private void ReleaseModel()
        {
            if (mModel != null)
                mModel.Release();
        }

        protected Hy3DControl Context { get { return mContext; } set { mContext = value; } }
        public bool Dirty { get { return mDirty; } set { mDirty = value; } }
        public bool DirtyColor { get { return mDirtyColor; } set { mDirtyColor = value; } }
        /// <summary>
        /// Starts at -1; nothing in this class reads or changes it other than the property.
        /// </summary>
        public Int32 GCodeViewerLine { get { return mGCodeActLineNo; } set{ mGCodeActLineNo = value; } }
        public bool IsSimulatorSegment { get { return mIsSimulatorSegment; } set { mIsSimulatorSegment = value; } }

        /// <summary>
        /// Maps a segment type to a theme color. RAFT, SKIRT and HOMELINE share the homeline color,
        /// and printingView changes only that group and SUPPORT. Any other type, such as UNKNOWN,
        /// stays opaque black. A new color object is returned on every call, so callers such as
        /// UpdateColor can change its channels in place.
        /// </summary>
        public static Hy3DColor GetGcodeColor(SegmentType type, bool printingView = false)
        {
            Hy3DColor c = new Hy3DColor(0f, 0f, 0f, 1.0f);
            if (type == SegmentType.RAFT || type == SegmentType.SKIRT || type == SegmentType.HOMELINE)
            {
                c.Set(printingView ? Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_PRINTED_HOMELINE : Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_HOMELINE);
            }
            else if (type == SegmentType.INFILL)
            {
                c.Set(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_INFILL);
            }
            else if (type == SegmentType.SKIN)
            {
                c.Set(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_SKIN);
            }
            else if (type == SegmentType.SUPPORT_INTERFACE)
            {
                c.Set(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_SUPPORT_INTERFACE);
            }
            else if (type == SegmentType.INNERWALL)
            {
                c.Set(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_INNERWALL);
            }
            else if (type == SegmentType.OUTERWALL)
            {
                c.Set(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_OUTERWALL);
            }
            else if (type == SegmentType.SUPPORT)
            {
                c.Set(printingView ? Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_PRINTED_SUPPORT : Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_SUPPORT);
            }
            else if (type == SegmentType.TRAVEL)
            {
                c.Set(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_TRAVEL);
            }
            else if (type == SegmentType.RETRACTION)
            {
                c.Set(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_RETRACTION);
            }
            else if (type == SegmentType.LAYER_DEFINITION)
            {
                c.Set(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GCODE_TYPE_COLOR_LAYER_DEFINITION);
            }

            return c;

        }

        public float Speed { get { return m_Speed; } set { m_Speed = value; } }
        public SegmentType Type { get { return m_Type; } set { m_Type = value; } }
        public ExtruderType ExType { get { return m_ExType; } set { m_ExType = value; } }

        protected Hy3DGcodeLayer GetGCodeLayer()
        {
            return mGcodeLayer;
        }

        public bool Strip
        {
            get { return mStrip; }
            set { mStrip = value; }
        }

        public float E
        {
            get { return mE; }
            set { mE = value; }
        }
        public bool RemoveFlag
        {
            get { return mRemoveFlag; }
            set { mRemoveFlag = value; }
        }

        /// <summary>
        /// Enumerable.First throws InvalidOperationException when there are no chains or the first
        /// chain is empty, so at least one point must have been added.
        /// </summary>
        public ExtMove GetStartPoint()
        {
            return mArrayPoints.First().First();
        }

        /// <summary>
        /// Same precondition as GetStartPoint, applied to the last chain.
        /// </summary>
        public ExtMove GetLastPoint()
        {
            return mArrayPoints.Last().Last();
        }

        /// <summary>
        /// Sums the lengths of every chain, so points shared as the end of one chain and the start
        /// of the next are counted twice.
        /// </summary>
        public int TotalPoints()
        {
            int count = 0;
            foreach (var item in mArrayPoints.ToList())
            {
                count += item.Count;
            }
            return count;
        }

        /// <summary>
        /// Walks all chains as one flat sequence and returns the point at index together with the
        /// one after it, even across a chain boundary. With chains [p0,p1] and [p2], index 1 gives
        /// (p1, p2). For the final point the second item is null, and past the end both items are
        /// null.
        /// </summary>
        public Tuple<ExtMove, ExtMove> GetArrayPoint2(int index)
        {
            int count = 0;
            ExtMove first = null;
            ExtMove second = null;
            foreach (var item in mArrayPoints)
            {
                foreach (var sub in item)
                {
                    if (count == index)
                    {
                        first = sub;
                    }
                    else if (count == index + 1)
                    {
                        second = sub;
                        break;
                    }
                    count++;
                }

                if (second != null)
                    break;
            }

            return new Tuple<ExtMove, ExtMove>(first, second);

        }

        /// <summary>
        /// EXTRUDER mode colors by material, except TRAVEL and RETRACTION, which keep their type
        /// colors. SPEED mode looks up the speed divided by 60. Any other mode uses the theme color
        /// for the type.
        /// </summary>
        private Hy3DColor GetTypeColor(SegmentType type)
        {
            if (VisualMode == GCodeVisualMode.EXTRUDER)
            {
                if (type == SegmentType.TRAVEL || type == SegmentType.RETRACTION)
                    return GetGcodeColor(type, IsPrintingView);

                HyOptionManager o = HyOptionManager.GetInstance();
                // Profile "0" feeds the model color and profile "1" the support color. A missing
                // profile falls back to BlueViolet, and the color strings are parsed with
                // ColorTranslator.FromHtml.
                MaterialProfile modelMaterialProfile = o.PrintSetting.MaterialProfile.GetMaterialProfile("0");
                MaterialProfile suuportMaterialProfile = o.PrintSetting.MaterialProfile.GetMaterialProfile("1");

                Hy3DColor c = new Hy3DColor(0f, 0f, 0f, 1.0f);
                if (HyOptionManager.GetInstance().PrintSetting.SelectedDevice == HyDeviceName.HY_DEVICE_3DP_A30C)
                {
                    Color modelColor = modelMaterialProfile != null ? ColorTranslator.FromHtml(modelMaterialProfile.Color) : Color.BlueViolet;
                    Color supportColor = suuportMaterialProfile != null ? ColorTranslator.FromHtml(suuportMaterialProfile.Color) : Color.BlueViolet;
                    if (ExType == ExtruderType.NORMAL_NOZZLE)
                    {
                        // left nozzle export
                        c.Set(modelColor);
                    }
                    else
                    {
                        // right nozzle export
                        c.Set(supportColor);

                        string modelMaterialName = modelMaterialProfile != null ? modelMaterialProfile.MaterialName : "";
                        string supportMaterialName = suuportMaterialProfile != null ? suuportMaterialProfile.MaterialName : "";
                        // When both profiles name the same material, the second nozzle's color is
                        // halved in each channel. For example, 0.8 becomes 0.4.
                        if (modelMaterialName == supportMaterialName)
                        {
                            c.R = c.R * 0.5f;
                            c.G = c.G * 0.5f;
                            c.B = c.B * 0.5f;
                        }
                    }
                }
                else
                {
                    c.Set(modelMaterialProfile != null ? ColorTranslator.FromHtml(modelMaterialProfile.Color) : Color.BlueViolet);
                }

                return c;
            }

            if (VisualMode == GCodeVisualMode.SPEED)
            {
                return Hy3DSpeedColorTable.GetSpeedColor(Speed / 60f);
            }

            return GetGcodeColor(type, IsPrintingView);
        }

        /// <summary>
        /// Not stored on the segment: it reads and writes the visual object of the owning layer, so
        /// a set here changes what that visual reports to anyone else.
        /// </summary>
        public GCodeVisualMode VisualMode
        {
            get { return GetGCodeLayer().GetGCodeVisual().VisualMode; }
            set { GetGCodeLayer().GetGCodeVisual().VisualMode = value; }
        }

        /// <summary>
        /// Only a real change marks the segment Dirty; the mesh is then rebuilt on the next draw
        /// call.
        /// </summary>
        public PathRenderMode RenderMode
        {
            get { return mRenderMode; }
            set
            {
                if (value != mRenderMode)
                {
                    mRenderMode = value;
                    this.Dirty = true;
                }
            }
        }
        /// <summary>
        /// Rebuilds immediately instead of waiting for Dirty, or only recolors when the mode is
        /// unchanged and forceMakeMesh is false. ToneDown is assigned first, because both MakeMesh
        /// and UpdateColor read it when choosing the color.
        /// </summary>
        public void SetInstantRenderMode(PathRenderMode renderMode, bool toneDown, bool forceMakeMesh)
        {
            ToneDown = toneDown;
            if (mRenderMode != renderMode || forceMakeMesh)
            {
                mRenderMode = renderMode;
                MakeMesh();
            }
            else
            {
                UpdateColor();
            }

        }

        public Hy3DModel Model { get { return mModel; } }
        /// <summary>
        /// Raw layer height used as the box depth. ComposePlaneVertices substitutes 0.2 when this
        /// is zero or negative, but only for its own width calculation.
        /// </summary>
        private float Height { get { return GetGCodeLayer().LayerHeight; } }

        /// <summary>
        /// A new value takes effect only at the next UpdateColor; the setter does not mark the
        /// segment dirty.
        /// </summary>
        public bool ToneDown
        {
            get
            {
                return mToneDown;
            }
            set
            {
                if (value != mToneDown)
                {
                    mToneDown = value;
                }
            }
        }

        /// <summary>
        /// Nulls the point list, so AddPoint, TotalPoints, MakeMesh and the other point walkers
        /// throw NullReferenceException after this call.
        /// </summary>
        public void Release()
        {
            foreach (var item in mArrayPoints.ToList())
            {
                item.Clear();
            }
            mArrayPoints.Clear();
            mArrayPoints = null;


            if (mModel != null) mModel.Release();
            mModel = null;
        }

        /// <summary>
        /// Uses the same division by 60 as the SPEED branch of GetTypeColor, so line, plane and
        /// solid meshes share one speed scale.
        /// </summary>
        private Hy3DColor GetSpeedColor(float s)
        {
            return Hy3DSpeedColorTable.GetSpeedColor(s / 60.0f);
        }

        public void ReleaseInfo()
        {
            if (mInfo != null) mInfo.Release();
        }

        /// <summary>
        /// Numbers each point consecutively from startIndex across all chains and returns the next
        /// unused number, so calls can be chained over several segments. A start of 10 with three
        /// points gives the labels 10, 11 and 12 and returns 13. An existing label model is
        /// released and refilled rather than recreated.
        /// </summary>
        public Int32 MakeIndexText(Int32 startIndex)
        {
            if (mInfo == null)
            {
                mInfo = new Hy3DModel(null, "test_info", UInt32.MaxValue);
            }
            else
            {
                mInfo.Release();
            }

            var count = startIndex;
            foreach (var item in mArrayPoints.ToList())
            {
                foreach (var sub in item)
                {
                    Hy3DText text = new Hy3DText(mContext, "gcode index text");
                    text.Position = sub.Point;
                    text.Text = count.ToString();
                    count++;
                    mInfo.AddChild(text);
                }
            }
            return count;
        }
        #region TRIANGLE AND QUAD MAKE METHOD
        /// <summary>
        /// Colors take four floats per vertex (RGBA) and vertices take three (XYZ). Each helper
        /// appends in the same vertex order as its geometry counterpart.
        /// </summary>
        private void AddColor(List<float> colorList, Hy3DColor c)
        {
            colorList.Add(c.R); colorList.Add(c.G); colorList.Add(c.B); colorList.Add(c.A);
        }
        private void AddTriangleColor(List<float> colorList, Hy3DColor c0, Hy3DColor c1, Hy3DColor c2)
        {
            colorList.Add(c0.R); colorList.Add(c0.G); colorList.Add(c0.B); colorList.Add(c0.A);
            colorList.Add(c1.R); colorList.Add(c1.G); colorList.Add(c1.B); colorList.Add(c1.A);
            colorList.Add(c2.R); colorList.Add(c2.G); colorList.Add(c2.B); colorList.Add(c2.A);
        }

        private void AddQuadColor(List<float> colorList, Hy3DColor c0, Hy3DColor c1, Hy3DColor c2, Hy3DColor c3)
        {
            AddTriangleColor(colorList, c0, c1, c2);
            colorList.Add(c3.R); colorList.Add(c3.G); colorList.Add(c3.B); colorList.Add(c3.A);
        }
        private void AddVertex(List<float> vertices, RHVector3 v)
        {
            vertices.Add(v.X); vertices.Add(v.Y); vertices.Add(v.Z);
        }
        private void AddTriangle(List<float> vertices, RHVector3 v0, RHVector3 v1, RHVector3 v2)
        {
            vertices.Add(v0.X); vertices.Add(v0.Y); vertices.Add(v0.Z);
            vertices.Add(v1.X); vertices.Add(v1.Y); vertices.Add(v1.Z);
            vertices.Add(v2.X); vertices.Add(v2.Y); vertices.Add(v2.Z);
        }
        /// <summary>
        /// Emits the four corners in the given order for BeginMode.Quads, so callers must pass them
        /// around the face's outline.
        /// </summary>
        private void AddQuad(List<float> vertices, RHVector3 v0, RHVector3 v1, RHVector3 v2, RHVector3 v3)
        {
            AddTriangle(vertices, v0, v1, v2);
            vertices.Add(v3.X); vertices.Add(v3.Y); vertices.Add(v3.Z);
        }
        #endregion

        /// <summary>
        /// Creates the point model on first use or clears it afterwards; no points are added to it
        /// here.
        /// </summary>
        private void MakePoint()
        {
            if (mPointModel == null)
            {
                mPointModel = new Hy3DModel(Context, "test_point", UInt32.MaxValue);
                mPointModel.Mesh.ReceiveLight = false;
            }
            else
            {
                mPointModel.Release();
            }

        }

        /// <summary>
        /// Puts every chain's points into one vertex array with no lift (Offset is 0). Under
        /// BeginMode.Lines, OpenGL joins vertices in consecutive pairs: (0,1), (2,3) and so on.
        /// Per-vertex colors are uploaded only in SPEED mode; other modes rely on the model color
        /// set by UpdateColor.
        /// </summary>
        private void MakeLine()
        {
            List<float> colorList = new List<float>();
            List<float> vertices = new List<float>();
            mModel.Mesh.DrawMode = BeginMode.Lines;
            mModel.Mesh.ReceiveLight = false;
            float Offset = 0;
            foreach (var item in mArrayPoints.ToList())
            {
                foreach (var sub in item.ToList())
                {
                    AddVertex(vertices, sub.Point.Add(new RHVector3(0, 0, Offset)));
                    if (VisualMode == GCodeVisualMode.SPEED)
                        AddColor(colorList, GetSpeedColor(sub.Speed));
                }
            }

            mModel.Mesh.SetVertices(vertices.ToArray());
            if (colorList.Count > 0)
                mModel.Mesh.SetColors(colorList.ToArray());

        }

        /// <summary>
        /// Places two points at a, on either side of the direction a to b: first the +90 side, then
        /// the -90 side, each at half the width. A width of 0 means the half width is derived by
        /// GCodeVisual.CalcExtrusionWidth from the extruded amount, the move length, filament
        /// diameter, layer height, flow and the previous width.
        /// </summary>
        private List<CompositData> MakeStartPoints(RHVector3 a, RHVector3 b, float bE, float prevSpeed, float curSpeed, float width, float filamentDiameter, float layerHeight, float flow, float prevHalfW)
        {
            mHalfW = width / 2;
            if (width == 0)
            {
                var length = ((b).Sub(a)).Length;
                mHalfW = GCodeVisual.CalcExtrusionWidth(bE, length, filamentDiameter, layerHeight, flow, prevHalfW * 2) / 2;
            }

            List<CompositData> ret = new List<CompositData>
            {
                new CompositData( HyMath.GetRotatedVector(a, b, 90, mHalfW), curSpeed),
                new CompositData( HyMath.GetRotatedVector(a, b, -90, mHalfW), curSpeed)
            };
            return ret;
        }

        /// <summary>
        /// Updates mHalfW for the next piece but builds the closing pair with prevHalfW, the width
        /// of the piece being ended. The rotation is taken about b, looking back towards a, with
        /// the angles reversed (-90 then +90), so the pair keeps the same left/right order as the
        /// start pair.
        /// </summary>
        private List<CompositData> MakeEndPoints(RHVector3 a, RHVector3 b, float bE, float prevSpeed, float curSpeed, float width, float filamentDiameter, float layerHeight, float flow, float prevHalfW, float detectDiffRatio)
        {
            mHalfW = width / 2;
            if (width == 0)
            {
                var length = ((b).Sub(a)).Length;
                mHalfW = GCodeVisual.CalcExtrusionWidth(bE, length, filamentDiameter, layerHeight, flow, prevHalfW * 2) / 2;
            }

            List<CompositData> ret = new List<CompositData>
            {
                 new CompositData( HyMath.GetRotatedVector(b, a, -90, prevHalfW), prevSpeed),
                 new CompositData( HyMath.GetRotatedVector(b, a, 90, prevHalfW), prevSpeed)
            };
            return ret;
        }

        /// <summary>
        /// Turns one chain into strips of left/right point pairs; a strip of n pairs later yields
        /// n-1 boxes. A straight three-point chain gives a start pair, one mitered middle pair and
        /// an end pair: six entries, three pairs, two boxes. One point, or an empty list, returns a
        /// single empty strip. A null list throws.
        /// </summary>
        private List<List<CompositData>> ComposePlaneVertices(List<ExtMove> points, float width, bool visibleThicknessChange = false)
        {
            float detectDiffRatio = TRAVEL_OFFSET;
            float prevHalfW = 0;
            mHalfW = width / 2;
            var flow = ((GCodeVisual)(GetGCodeLayer().GetGCodeVisual())).FlowInSafe;
            var filamentDiameter = ((GCodeVisual)(GetGCodeLayer().GetGCodeVisual())).FilamentDiameterInSafe;
            var layerHeight = Height;
            // Only the derived extrusion width uses this fallback; box depth still comes from
            // Height.
            if (layerHeight <= 0) layerHeight = 0.2f;

            float curSpeed = 0, prevSpeed = 0;

            List<List<CompositData>> listOfVertices = new List<List<CompositData>>();
            listOfVertices.Add(new List<CompositData>());
            // A lone point has no direction to widen along, so no pairs are produced.
            if (points.Count() == 1)
            {
                return listOfVertices;
            }
            else
            {
                for (int i = 0; i < points.Count; i++)
                {
                    if (i == 0)
                    {
                        var a = points[i].Point;
                        var b = points[i + 1].Point;
                        var bE = points[i + 1].E;
                        curSpeed = points[i + 1].Speed;
                        listOfVertices.Last().AddRange(MakeStartPoints(a, b, bE, prevSpeed, curSpeed, width, filamentDiameter, layerHeight, flow, prevHalfW));
                    }
                    else if (i == points.Count - 1)
                    {
                        var a = points[i - 1].Point;
                        var b = points[i].Point;
                        var bE = points[i].E;
                        curSpeed = points[i].Speed;
                        listOfVertices.Last().AddRange(MakeEndPoints(a, b, bE, prevSpeed, curSpeed, width, filamentDiameter, layerHeight, flow, prevHalfW, detectDiffRatio));
                    }
                    else
                    {
                        var prevPt = points[i - 1].Point;
                        var curPt = points[i].Point;
                        var nextPt = points[i + 1].Point;
                        var lastList = listOfVertices.Last();
                        var nextE = points[i + 1].E;

                        curSpeed = points[i + 1].Speed;
                        // When CalcLineAngle's magnitude exceeds 100, no mitered pair is made. The
                        // current strip is closed with an end pair at curPt and a new strip starts
                        // there, so the corner is built from two boxes with separate ends.
                        if (Math.Abs(Hy3DUtil.CalcLineAngle(prevPt, curPt, nextPt)) > 100)
                        {
                            lastList.AddRange(MakeEndPoints(prevPt, curPt, nextE, prevSpeed, curSpeed, width, filamentDiameter, layerHeight, flow, prevHalfW, detectDiffRatio));
                            listOfVertices.Add(new List<CompositData>());
                            lastList = listOfVertices.Last();
                            lastList.AddRange(MakeStartPoints(curPt, nextPt, nextE, prevSpeed, curSpeed, width, filamentDiameter, layerHeight, flow, prevHalfW));
                        }
                        else
                        {
                            RHVector3[] ret;
                            if (width == 0)
                            {
                                var length = nextPt.Sub(curPt).Length;
                                mHalfW = GCodeVisual.CalcExtrusionWidth(nextE, length, filamentDiameter, layerHeight, flow, prevHalfW * 2) / 2;
                            }
                            // Handle the change of thickness
                            if (visibleThicknessChange && Math.Abs(mHalfW - prevHalfW) > mHalfW * detectDiffRatio)
                            {
                                var beginPerps = Hy3DUtil.CalcMiddlePerpendicular(prevPt, curPt, nextPt, prevHalfW);
                                lastList.Add(new CompositData(beginPerps[0], prevSpeed));
                                lastList.Add(new CompositData(beginPerps[1], prevSpeed));
                            }

                            ret = Hy3DUtil.CalcMiddlePerpendicular(prevPt, curPt, nextPt, mHalfW);
                            lastList.Add(new CompositData(ret[0], curSpeed));
                            lastList.Add(new CompositData(ret[1], curSpeed));
                        }
                    }
                    // Carried into the next point so end pairs and width-change checks compare
                    // against the width of the piece just built.
                    prevHalfW = mHalfW;
                    prevSpeed = curSpeed;
                }
            }


            return listOfVertices;
        }

        /// <summary>
        /// Builds flat-band geometry with a fixed width of 0.1 rather than the per-type width.
        /// Every strip always gets a begin cap and an end cap. Lighting is enabled and the draw
        /// mode is Quads.
        /// </summary>
        private void MakePlane()
        {
            List<float> vertices = new List<float>();
            float w = 0.1f;
            float h = Height;
            int k = 0;

            grayColorList.Clear();
            solidColorList.Clear();
            foreach (var item in mArrayPoints.ToList())
            {
                var listOfVertices = ComposePlaneVertices(GetValidVerticesList(item), w, false);
                for (int j = 0; j < listOfVertices.Count; j++)
                {
                    List<CompositData> list = listOfVertices[j];
                    // Entries come in pairs, and each box spans two consecutive pairs. Six entries
                    // give three pairs, so iMax is 2 and two boxes are built. A strip with a
                    // single pair builds nothing.
                    int iMax = list.Count / 2 - 1;
                    for (int i = 0; i < iMax; i++)
                    {
                        k = i * 2;
                        var a = list[k].V;
                        var b = list[k + 1].V;
                        var c = list[k + 2].V;
                        var d = list[k + 3].V;
                        // When a strip holds exactly one box, iMax is 1 and that box takes both
                        // caps.
                        bool isBeginCap = (i == 0);
                        bool isEndCap = (i == iMax - 1);

                        var box = BuildBox(a, b, c, d, h, isBeginCap, isEndCap);
                        vertices.AddRange(box);

                        if (VisualMode == GCodeVisualMode.SPEED)
                        {
                            // list[k] and list[k + 1] are the two sides of the same pair, so both
                            // colors come from the speeds at the box's starting edge.
                            var c1 = GetSpeedColor(list[k].Speed);
                            var c2 = GetSpeedColor(list[k+1].Speed);

                            box = BuildBoxColor(c1, c2, isBeginCap, isEndCap);
                            solidColorList.AddRange(box);
                        }
                        else
                        {
                            var c1 = GetTypeColor(Type);
                            var c2 = GetTypeColor(Type);

                            box = BuildBoxColor(c1, c2, isBeginCap, isEndCap);
                            solidColorList.AddRange(box);
                        }

                        // The gray list is filled box by box with the same cap flags, so its
                        // length always matches the solid list and either list can be swapped in.
                        var c1Gray = new Hy3DColor(0.3f, 0.3f, 0.3f, 0.3f);
                        var c2Gray = new Hy3DColor(0.3f, 0.3f, 0.3f, 0.3f);

                        box = BuildBoxColor(c1Gray, c2Gray, isBeginCap, isEndCap);
                        grayColorList.AddRange(box);
                    }
                }
            }

            var mdl = Model;
            mdl.Mesh.ReceiveLight = true;
            mdl.Mesh.DrawMode = BeginMode.Quads;
            mdl.Mesh.SetVertices(vertices.ToArray());
            mdl.Mesh.MakeNormal();
            // Colors are uploaded only when at least one box exists; otherwise the uniform color
            // set earlier by UpdateColor remains.
            if (solidColorList.Count > 0)
            {
                mIsCurrentColorGray = false;
                mdl.Mesh.SetColors(solidColorList.ToArray());
            }
        }

        /// <summary>
        /// Drops a point only when it exactly equals the one before it, since a zero-length step
        /// has no direction to take a perpendicular from. Repeats that are not adjacent are kept. A
        /// null list returns null, and ComposePlaneVertices then throws when it counts it.
        /// </summary>
        private List<ExtMove> GetValidVerticesList(List<ExtMove> list)
        {
            if(list != null)
            {
                ExtMove prevEm = null;
                List<ExtMove> validList = new List<ExtMove>();
                foreach(var em in list)
                {
                    if (prevEm != null)
                    {
                        if (prevEm.Point.X == em.Point.X && prevEm.Point.Y == em.Point.Y && prevEm.Point.Z == em.Point.Z) continue;
                    }
                    validList.Add(em);
                    prevEm = em;
                }
                return validList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// a and b are the left/right pair at one end of the span and c and d the pair at the
        /// other; a1 to d1 are the same points moved down by height. The faces are emitted in this
        /// order: optional begin cap, top, the b side, bottom, the a side, optional end cap. That
        /// is 4 to 6 quads, or 8 to 12 triangles.
        /// </summary>
        private List<float> BuildBox(RHVector3 a, RHVector3 b, RHVector3 c, RHVector3 d, float height, bool beginCap = false, bool endCap = false)
        {
            List<float> vertices = new List<float>();
            RHVector3 diff = new RHVector3(0, 0, -height);
            RHVector3 a1 = a.Add(diff);
            RHVector3 b1 = b.Add(diff);
            RHVector3 c1 = c.Add(diff);
            RHVector3 d1 = d.Add(diff);
            if (mDrawQuads)
            {
                if (beginCap) AddQuad(vertices, a, a1, b1, b);
                AddQuad(vertices, a, b, d, c);
                AddQuad(vertices, b, b1, d1, d);
                AddQuad(vertices, b1, a1, c1, d1);
                AddQuad(vertices, c, c1, a1, a);
                if (endCap) AddQuad(vertices, d, d1, c1, c);
            }
            else
            {
                if (beginCap)
                {
                    AddTriangle(vertices, a, a1, b);
                    AddTriangle(vertices, b, a1, b1);
                }

                AddTriangle(vertices, a, b, d); AddTriangle(vertices, a, d, c);
                AddTriangle(vertices, b, b1, d1); AddTriangle(vertices, b, d1, d);
                AddTriangle(vertices, b1, a1, c1); AddTriangle(vertices, b1, c1, d1);
                AddTriangle(vertices, a1, a, c); AddTriangle(vertices, a1, c, c1);

                if (endCap)
                {
                    AddTriangle(vertices, d, d1, c);
                    AddTriangle(vertices, c, d1, c1);
                }
            }
            return vertices;
        }

        /// <summary>
        /// Must mirror BuildBox face for face with the same cap flags, or colors and vertices fall
        /// out of step. c1 colors the vertices of the first pair and c2 those of the second in the
        /// top, the b side and the bottom. Caps take a single color, and the triangle branch
        /// repeats the same split per triangle.
        /// </summary>
        private List<float> BuildBoxColor(Hy3DColor c1, Hy3DColor c2, bool beginCap, bool endCap)
        {
            List<float> vertices = new List<float>();
            if (mDrawQuads)
            {
                if (beginCap) AddQuadColor(vertices, c1, c1, c1, c1);
                AddQuadColor(vertices, c1, c1, c2, c2);
                AddQuadColor(vertices, c1, c1, c2, c2);
                AddQuadColor(vertices, c1, c1, c2, c2);
                AddQuadColor(vertices, c1, c1, c2, c2);
                if (endCap) AddQuadColor(vertices, c2, c2, c2, c2);
            }
            else
            {
                if (beginCap)
                {
                    AddTriangleColor(vertices, c1, c1, c1);
                    AddTriangleColor(vertices, c1, c1, c1);
                }

                AddTriangleColor(vertices, c1, c1, c2);
                AddTriangleColor(vertices, c1, c2, c2);

                AddTriangleColor(vertices, c1, c1, c2);
                AddTriangleColor(vertices, c1, c2, c2);

                AddTriangleColor(vertices, c1, c1, c2);
                AddTriangleColor(vertices, c1, c2, c2);

                AddTriangleColor(vertices, c1, c1, c2);
                AddTriangleColor(vertices, c1, c2, c2);

                if (endCap)
                {
                    AddTriangleColor(vertices, c2, c2, c2);
                    AddTriangleColor(vertices, c2, c2, c2);
                }
            }

            return vertices;
        }

        /// <summary>
        /// Like MakePlane, but uses the per-type width from GetSegmentWidth, adds caps only when
        /// useCap is set (MakeMesh passes true) and turns lighting off. The draw mode follows
        /// mDrawQuads, so it matches the layout produced by BuildBox.
        /// </summary>
        public void MakeSolidMesh(bool useCap = false)
        {
            List<float> vertices = new List<float>();
            float w = GetSegmentWidth();
            float h = Height;
            int k = 0;

            grayColorList.Clear();
            solidColorList.Clear();
            foreach (var item in mArrayPoints.ToList())
            {
                var listOfVertices = ComposePlaneVertices(GetValidVerticesList(item), w, false);
                for (int j = 0; j < listOfVertices.Count; j++)
                {
                    var list = listOfVertices[j];
                    int iMax = list.Count / 2 - 1;
                    for (int i = 0; i < iMax; i++)
                    {
                        k = i * 2;
                        var a = list[k].V;
                        var b = list[k + 1].V;
                        var c = list[k + 2].V;
                        var d = list[k + 3].V;
                        var beginCap = useCap && (i == 0);
                        var endCap = useCap && ((i == (iMax - 1)));

                        var box = BuildBox(a, b, c, d, h, beginCap, endCap);
                        vertices.AddRange(box);

                        if (VisualMode == GCodeVisualMode.SPEED)
                        {
                            var c1 = GetSpeedColor(list[k].Speed);
                            var c2 = GetSpeedColor(list[k + 1].Speed);

                            box = BuildBoxColor(c1, c2, beginCap, endCap);
                            solidColorList.AddRange(box);
                        }
                        else
                        {
                            var c1 = GetTypeColor(Type);
                            var c2 = GetTypeColor(Type);

                            box = BuildBoxColor(c1, c2, beginCap, endCap);
                            solidColorList.AddRange(box);
                        }

                        var c1Gray = new Hy3DColor(0.3f, 0.3f, 0.3f, 0.3f);
                        var c2Gray = new Hy3DColor(0.3f, 0.3f, 0.3f, 0.3f);

                        box = BuildBoxColor(c1Gray, c2Gray, beginCap, endCap);
                        grayColorList.AddRange(box);
                    }
                }
            }

            var mdl = Model;
            mdl.Mesh.ReceiveLight = false;
            if (mDrawQuads)
                mdl.Mesh.DrawMode = BeginMode.Quads;
            else
                mdl.Mesh.DrawMode = BeginMode.Triangles;
            mdl.Mesh.SetVertices(vertices.ToArray());
            mdl.Mesh.MakeNormal();
            if (solidColorList.Count > 0)
            {
                mIsCurrentColorGray = false;
                mdl.Mesh.SetColors(solidColorList.ToArray());
            }
        }

        /// <summary>
        /// In LINE mode, per-vertex colors are cleared so the uniform model color applies. ToneDown
        /// subtracts 0.2 from each channel with no lower clamp, so 0.1 becomes -0.1. Does nothing,
        /// and leaves DirtyColor set, while no model exists.
        /// </summary>
        public void UpdateColor()
        {
            if (Model != null)
            {
                if (RenderMode == PathRenderMode.LINE)
                    Model.Mesh.SetColors(null);

                Hy3DColor c = GetTypeColor(Type);
                if (ToneDown)
                {
                    c.R = c.R - 0.2f;
                    c.G = c.G - 0.2f;
                    c.B = c.B - 0.2f;
                }
                Model.SetColor(c);

                mDirtyColor = false;
            }
        }

        /// <summary>
        /// The first call creates the model and sets its fixed options; later calls release the old
        /// mesh data and refill the same object. The color domain is FACE for SOLID or SPEED and
        /// MESH otherwise. UpdateColor runs before the geometry builders, so the speed colors
        /// MakeLine uploads are not wiped by the SetColors(null) in UpdateColor.
        /// </summary>
        public void MakeMesh()
        {
            Hy3DModel mdl = null;

            if (mModel == null)
            {
                mdl = new Hy3DModel(Context, "gcode_model", UInt32.MaxValue);
                mModel = mdl;
                mdl.Mesh.UseDrawingTwoSides = true;
                mdl.Mesh.ReceiveLight = mUseShadedEdge;

                if (mUseShadedEdge && (Type == SegmentType.OUTERWALL))
                {
                    mModel.Mesh.RenderingMode = RenderingMode.ShadedEdge;
                }

                if (VisualMode == GCodeVisualMode.SPEED
                    || VisualMode == default(GCodeVisualMode))
                    mdl.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;

                mModel.Mesh.SetReleaseVertexData((mUseShadedEdge == false));
            }
            else
            {
                ReleaseModel();
            }

            mdl = mModel;

            if (RenderMode == PathRenderMode.SOLID)
                mdl.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;
            else if (VisualMode == GCodeVisualMode.SPEED)
                mdl.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;
            else
                mdl.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.MESH;

            UpdateColor();

            if (RenderMode == PathRenderMode.LINE)
            {
                MakeLine();
            }
            else if (RenderMode == PathRenderMode.PLANE)
            {
                MakePlane();
            }
            else if (RenderMode == PathRenderMode.SOLID)
            {
                MakeSolidMesh(true);
            }
        }

        /// <summary>
        /// When prevPoint is given, both points are added with the same e and speed. Only prevPoint
        /// may open a new chain, and point is appended after it. With isNewPoint true, this gives a
        /// new chain [prevPoint, point].
        /// </summary>
        public void AddPoint(RHVector3 prevPoint, RHVector3 point, float e, float speed, bool isNewPoint)
        {
            if (prevPoint != null)
            {
                AddPoint(prevPoint, e, speed, isNewPoint);
                isNewPoint = false;
            }
            AddPoint(point, e, speed, isNewPoint);
        }

        /// <summary>
        /// Starts a new chain when isNewPoint is set or no chain exists yet; otherwise appends to
        /// the last chain.
        /// </summary>
        public void AddPoint(RHVector3 point, float e, float speed, bool isNewPoint)
        {
            var count = mArrayPoints.Count();
            if (isNewPoint == false)
            {
                if (count > 0)
                {
                    mArrayPoints.Last().Add(new ExtMove(point, e, speed));
                }
                else
                {
                    var l = new List<ExtMove>();
                    l.Add(new ExtMove(point, e, speed));
                    mArrayPoints.Add(l);
                }
            }
            else
            {
                var l = new List<ExtMove>();
                l.Add(new ExtMove(point, e, speed));
                mArrayPoints.Add(l);
            }
        }

        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        /// <summary>
        /// Rebuilds the mesh lazily on the first visible draw after a change. DirtyColor is cleared
        /// by UpdateColor itself, not here.
        /// </summary>
        public void DrawFast()
        {
            if (Visible)
            {
                if (this.Dirty)
                {
                    MakeMesh();
                    this.Dirty = false;
                }

                if (this.DirtyColor)
                {
                    UpdateColor();
                }


                if (mModel != null)
                {
                    mModel.Mesh.DrawFast();
                }

                if (mPointModel != null)
                {
                    GL.PointSize(3);
                    GL.Disable(EnableCap.DepthTest);
                    mPointModel.Mesh.DrawFast();
                    GL.Enable(EnableCap.DepthTest);
                }
            }
        }


        /// <summary>
        /// Generates a single query object; the id stays nonzero until ReleasePassQuery deletes it.
        /// </summary>
        private void GenPassQueryId()
        {
            GL.GenQueries(1, out mQueryId);
        }

        private void ReleasePassQuery()
        {
            if (mQueryId != 0)
            {
                GL.DeleteQueries(1, ref mQueryId);
                mQueryId = 0;
            }
        }

        /// <summary>
        /// Reports the last value computed by QueryOcclusionResult; it starts as true until a query
        /// has been read.
        /// </summary>
        public bool IsPassOcclusion { get { return mPass; } }

        /// <summary>
        /// Used in two passes. With occluder true, only OUTERWALL meshes are drawn. Otherwise every
        /// other type is drawn, and a failed occlusion query returns before any rebuild, so a
        /// hidden segment stays Dirty. During simulator playback or trackbar drawing, SOLID meshes
        /// take the gray list and other modes a uniform gray; afterwards the solid list is
        /// restored.
        /// </summary>
        public void DrawFastOcclusion(bool occluder = false)
        {
            if (Visible)
            {
                if (!occluder)
                {
                    if (GCodeVisual.IsUsedOcculusionTest)
                    {
                        if (!QueryOcclusionResult())
                        {
                            return;
                        }
                    }
                }

                if (Dirty)
                {
                    MakeMesh();
                    Dirty = false;
                }

                if (DirtyColor)
                {
                    this.UpdateColor();
                }

                if (mModel != null && (HyGCodeViewerInfo.GetInstance().IS_SIMULATOR_PLAYING_DRAW
                    || HyGCodeViewerInfo.GetInstance().IS_SIMULATOR_TRACKBAR_DRAW))
                {
                    if (RenderMode == PathRenderMode.SOLID)
                    {
                        if (!mIsCurrentColorGray)
                        {
                            mIsCurrentColorGray = true;
                            this.Model.Mesh.SetColors(grayColorList.ToArray());
                        }
                    }
                    else
                    {
                        var c = new Hy3DColor(0.3f, 0.3f, 0.3f, 0.3f);
                        Model.SetColor(c);
                    }
                }
                else if (mModel != null && RenderMode == PathRenderMode.SOLID && mIsCurrentColorGray)
                {
                    mIsCurrentColorGray = false;
                    mModel.Mesh.SetColors(solidColorList.ToArray());
                }

                // Unchecked segment types are skipped unless a G-code file is being saved, which
                // forces every type to be drawn.
                if (!HySliceManager.GetInstance().IsSaveingGCodeFile && !HyGCodeViewerInfo.GetInstance().IsCheckboxChecked(ExType, Type))
                {
                    return;
                }

                if (mModel != null)
                {
                    if (occluder)
                    {
                        if (Type == SegmentType.OUTERWALL)
                        {
                            if (mUseShadedEdge)
                                mModel.Mesh.Draw(false);
                            else
                                mModel.Mesh.DrawFast();
                        }
                    }
                    else
                    {
                        if (Type != SegmentType.OUTERWALL)
                        {
                            if (mUseShadedEdge)
                                mModel.Mesh.Draw(false);
                            else
                                mModel.Mesh.DrawFast();
                        }
                    }
                }

                if (mPointModel != null)
                {
                    GL.PointSize(3);
                    GL.Disable(EnableCap.DepthTest);
                    mPointModel.Mesh.DrawFast();
                    GL.Enable(EnableCap.DepthTest);
                }
            }
        }

        /// <summary>
        /// Rebuilds when dirty or when there is no model; exceptions from MakeMesh are swallowed
        /// and Dirty is cleared anyway. Colors are reapplied on every call. OUTERWALL is drawn
        /// before the occlusion check, and other types only when their query passes. Simulator
        /// segments drop their model afterwards, so the next call rebuilds it.
        /// </summary>
        public void DrawThumbnail()
        {

            if (!Visible)
            {
                return;
            }
            if (Dirty || mModel == null)
            {
                try
                {
                    MakeMesh();
                }
                catch (Exception)
                {

                }
                Dirty = false;
            }

            if (mModel != null)
            {
                UpdateColor();

                if (Type == SegmentType.OUTERWALL)
                {
                    if (mUseShadedEdge)
                        mModel.Mesh.Draw(false);
                    else
                        mModel.Mesh.DrawFast();
                }


                if (GCodeVisual.IsUsedOcculusionTest && !QueryOcclusionResult())
                {
                    return;
                }

                if (Type != SegmentType.OUTERWALL)
                {
                    if (mUseShadedEdge)
                        mModel.Mesh.Draw(false);
                    else
                        mModel.Mesh.DrawFast();
                }
            }

            if (mPointModel != null)
            {
                GL.PointSize(3);
                GL.Disable(EnableCap.DepthTest);
                mPointModel.Mesh.DrawFast();
                GL.Enable(EnableCap.DepthTest);
            }

            if (IsSimulatorSegment)
            {
                ReleaseModel();
                mModel = null;
            }
        }

        /// <summary>
        /// Draws one segment with optional gray-out. Gray is used only when no file is being saved,
        /// the simulator is playing or the drawn index is below the maximum, the layer is not a
        /// simulator layer, and the gray flag, trackbar drawing or a partial index is active.
        /// Otherwise full colors are restored.
        /// </summary>
        public void DrawFastOcclusion(bool isSimulatorLayer, bool isSimulatorDraw, bool isTrackBarDraw, bool isThumbnailDraw = false)
        {
            if (!Visible)
            {
                return;
            }

            if (Dirty || mModel == null)
            {
                try
                {
                    MakeMesh();
                }
                catch (Exception)
                {

                }
                Dirty = false;
            }


            if (!HySliceManager.GetInstance().IsSaveingGCodeFile && HyGCodeViewerInfo.GetInstance().IsCheckboxChecked(ExType, Type) == false)
            {
                return;
            }

            // A trackbar draw flagged globally is treated the same as one requested by the caller.
            if(!isTrackBarDraw)
            {
                if (HyGCodeViewerInfo.GetInstance().IS_SIMULATOR_TRACKBAR_DRAW)
                    isTrackBarDraw = true;
            }

            // Despite its name, this flag only decides whether gray-out is considered; it does not
            // trigger a rebuild.
            bool isMakeMeshRequired = HyGCodeViewerInfo.GetInstance().IS_SIMULATOR_PLAYING_DRAW || 
                !HyGCodeViewerInfo.GetInstance().IsDrawSegmentIndexMax();

            bool colorUpdateRequired = true;

            if (!HySliceManager.GetInstance().IsSaveingGCodeFile && isMakeMeshRequired)
            {
                if (isSimulatorLayer == false)
                {
                    if (HyGCodeViewerInfo.GetInstance().IS_GCODE_GRAY_COLOR || isTrackBarDraw
                        || !HyGCodeViewerInfo.GetInstance().IsDrawSegmentIndexMax())
                    {

                        colorUpdateRequired = false;

                        if (RenderMode == PathRenderMode.SOLID)
                        {
                            if (!mIsCurrentColorGray)
                            {
                                mIsCurrentColorGray = true;
                                this.Model.Mesh.SetColors(grayColorList.ToArray());
                            }
                        }
                        else
                        {
                            // A uniform gray is not one of the stored lists, so the flag is reset.
                            // The next solid-list restore is then not skipped.
                            mIsCurrentColorGray = false;
                            var c = new Hy3DColor(0.3f, 0.3f, 0.3f, 0.3f);
                            Model.SetColor(c);
                        }

                        mDirtyColor = false;
                    }
                }
            }

            // For non-SOLID meshes, UpdateColor resets the uniform color, which also undoes an
            // earlier gray.
            if (colorUpdateRequired)
            {
                if (RenderMode == PathRenderMode.SOLID)
                {
                    if (mIsCurrentColorGray)
                    {
                        mIsCurrentColorGray = false;
                        this.Model.Mesh.SetColors(solidColorList.ToArray());
                    }
                }
                else
                {
                    UpdateColor();
                }
            }

            if (mModel != null)
            {
                if ((Type == SegmentType.OUTERWALL))
                {
                    if (mUseShadedEdge)
                        mModel.Mesh.Draw(false);
                    else
                        mModel.Mesh.DrawFast();
                }


                if (GCodeVisual.IsUsedOcculusionTest && !QueryOcclusionResult())
                {
                    return;
                }

                if ((Type != SegmentType.OUTERWALL))
                {
                    if (mUseShadedEdge)
                        mModel.Mesh.Draw(false);
                    else
                        mModel.Mesh.DrawFast();
                }
            }

            if (mPointModel != null)
            {
                GL.PointSize(3);
                GL.Disable(EnableCap.DepthTest);
                mPointModel.Mesh.DrawFast();
                GL.Enable(EnableCap.DepthTest);
            }

            if (IsSimulatorSegment)
            {
                ReleaseModel();
                mModel = null;
            }
        }



        /// <summary>
        /// Only INFILL, SUPPORT and INNERWALL take part. Their meshes are drawn inside a
        /// SamplesPassed query, which QueryOcclusionResult reads later. The query id is created on
        /// first use.
        /// </summary>
        public void DrawOcclusionTest()
        {
            if (Visible)
            {
                if (Type == SegmentType.INFILL || Type == SegmentType.SUPPORT || Type == SegmentType.INNERWALL)
                {
                    if (Dirty)
                    {
                        MakeMesh();
                        Dirty = false;
                    }

                    if (mModel != null)
                    {

                        if (mQueryId == 0)
                        {
                            GenPassQueryId();
                        }
                                
                        GL.BeginQuery(QueryTarget.SamplesPassed, mQueryId);
                        mModel.Mesh.DrawFast();
                        GL.EndQuery(QueryTarget.SamplesPassed);
                    }
                }
            }
        }

        /// <summary>
        /// Reading QueryResult waits until OpenGL has the sample count. Any count above zero counts
        /// as visible. Without a query object the segment counts as visible. Other types, and
        /// invisible segments, return the previous value unchanged.
        /// </summary>
        public bool QueryOcclusionResult()
        {
            if (Visible)
            {
                if (Type == SegmentType.INFILL || Type == SegmentType.SUPPORT || Type == SegmentType.INNERWALL)
                {
                    if (mQueryId != 0)
                    {
                        mPass = false;
                        uint param = 0;
                        // Query culling
                        GL.GetQueryObject(mQueryId, GetQueryObjectParam.QueryResult, out param);
                        mPass = param > 0 ? true : false;
                    }
                    else
                    {
                        mPass = true;
                    }
                }
            }

            return mPass;
        }

        /// <summary>
        /// Failures while drawing the labels are swallowed, so a broken label model does not
        /// interrupt the caller's frame.
        /// </summary>
        public void DrawInfo()
        {
            try
            {
                if (mInfo != null)
                {
                    mInfo.Draw(false);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// HOMELINE and INITIAL both map to HOMELINE. Any G-code type not listed returns UNKNOWN.
        /// </summary>
        public static SegmentType GetSegmentType(GCodeType type)
        {
            var retType = SegmentType.UNKNOWN;
            switch (type)
            {
                case GCodeType.SKIRT:
                    retType = SegmentType.SKIRT;
                    break;
                case GCodeType.RAFT:
                    retType = SegmentType.RAFT;
                    break;
                case GCodeType.WALL_INNER:
                    retType = SegmentType.INNERWALL;
                    break;
                case GCodeType.WALL_OUTER:
                    retType = SegmentType.OUTERWALL;
                    break;
                case GCodeType.INFILL:
                    retType = SegmentType.INFILL;
                    break;
                case GCodeType.SUPPORT:
                    retType = SegmentType.SUPPORT;
                    break;
                case GCodeType.HOMELINE:
                case GCodeType.INITIAL:
                    retType = SegmentType.HOMELINE;
                    break;
                case GCodeType.SKIN:
                    retType = SegmentType.SKIN;
                    break;
                case GCodeType.SUPPORT_INTERFACE:
                    retType = SegmentType.SUPPORT_INTERFACE;
                    break;
                case GCodeType.LAYERDEFINITION:
                    retType = SegmentType.LAYER_DEFINITION;
                    break;
            }
            return retType;
        }

        /// <summary>
        /// Only RAFT and SKIRT points are checked, and only X and Y. Each coordinate is rounded to
        /// two decimals and must lie between p and p plus the platform dimension. A point 0.004
        /// beyond a bound given to two decimals rounds onto it and passes.
        /// </summary>
        public bool CheckPointSafe()
        {
            if (Type == SegmentType.RAFT || Type == SegmentType.SKIRT)
            {
                int safeDigit = 2;
                var dim = Context.PlatformDimension;
                RHVector3 p = new RHVector3();
                foreach (var item in mArrayPoints.ToList())
                {
                    for (int i = 0; i < item.Count; i++)
                    {
                        RHVector3 point = new RHVector3(item[i].Point);
                        point.X = (float)Math.Round(point.X, safeDigit);
                        point.Y = (float)Math.Round(point.Y, safeDigit);
                        if (p.X > point.X ||
                            p.X + dim.X < point.X ||
                            p.Y > point.Y ||
                            p.Y + dim.Y < point.Y)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Counts moves as points minus one per chain. Chains of 3 and 2 points give 2 + 1 = 3; an
        /// empty chain would subtract one.
        /// </summary>
        public int GetTotalLine()
        {
            int total = 0;
            foreach (var item in mArrayPoints.ToList())
            {
                total += item.Count - 1;
            }
            return total;
        }

        /// <summary>
        /// A limit of n moves becomes 4 + 2 × (n − 1) indices, so 3 moves give 8. Zero or a
        /// negative limit gives 0. The model must already exist.
        /// </summary>
        public void DrawLineLimit(int limit)
        {
            int limitIndex = 0;
            if (limit > 0)
            {
                limitIndex = 4;
                limitIndex += (limit - 1) * 2;
            }

            mModel.Mesh.LimitIndex = (uint)limitIndex;
        }

        public int GetTotalVertex()
        {
            if (Model != null && Model.Mesh != null)
                return Model.Mesh.GetTotalVertex();
            else
                return 0;
        }

        /// <summary>
        /// Picks the slice width for the segment's type, with 0.4 for types not listed here such as
        /// HOMELINE. A negative width, or one above the nozzle size, is replaced by the nozzle
        /// size: a wall width of 0.5 with a 0.4 nozzle draws at 0.4.
        /// </summary>
        public float GetSegmentWidth()
        {
            var parse = mContext.Get3DView().GetSliceModel().ParsedSliceInfo;
            var w = 0.4f;
            if (Type == SegmentType.INFILL)
            {
                w = parse.InfillWidth;
            }
            else if (Type == SegmentType.INNERWALL || Type == SegmentType.OUTERWALL)
            {
                w = parse.WallWidth;
            }
            else if (Type == SegmentType.SUPPORT)
            {
                w = parse.SupportWidth;
            }
            else if (Type == SegmentType.SUPPORT_INTERFACE)
            {
                w = parse.SupportInterfaceWidth;
            }
            else if (Type == SegmentType.RAFT)
            {
                w = parse.RaftWidth;
            }
            else if (Type == SegmentType.SKIRT)
            {
                w = parse.SkirtWidth;
            }
            else if (Type == SegmentType.SKIN)
            {
                w = parse.SkinWidth;
            }

            if (w < 0 || w > parse.NozzleSize)
                w = parse.NozzleSize;

            return w;
        }
    }
}
