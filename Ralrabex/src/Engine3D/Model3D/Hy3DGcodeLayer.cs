/*
 * Holds one layer of G-code toolpath for 3D display and step-by-step playback. Each AddPoint call
 * appends the move to a merged segment keyed by extruder and segment type, records a tuple
 * pointing at that move, and stores a text-viewer line for it. MakeSimulatorPath later replays
 * those tuples into a separate list with one small segment per move. DrawFast draws either the
 * first N per-move segments, while the simulator is stepping through this layer, or the merged
 * segments otherwise, and advances the shared HyGCodeViewerInfo state. Mesh building is deferred
 * through the Dirty flag, and mMonitor serialises drawing against Release and the pruning in
 * SeparateTravelsMoves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Collections;

using OpenTK.Graphics.OpenGL;

using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;

using Ralrabex.ThirdParty.GCode;
using Ralrabex.ThirdParty.Json;

namespace Ralrabex.Engine3D.Model3D {
    public class Hy3DGcodeLayer : Hy3DSliceLayer, IEnumerable<Hy3DGcodeSegment>, IEnumerable
    {
        public Hy3DGcodeLayer(object context, int index, GCodeVisual gcodeVisual)
            : base(context, index, gcodeVisual)
        {
            // The index is also kept here because GetLastSimulatorPosition and DrawFast query the
            // viewer state by this layer number.
            mLayerIndex = index;
        }

        /// <summary>
        /// Releases every merged and per-move segment, then sets both collections, the previous
        /// point and the lock object to null. After this, any method that locks mMonitor or walks
        /// the collections cannot be used on this instance.
        /// </summary>
        public override void Release()
        {
            Monitor.Enter(mMonitor);

            foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
            {
                foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                {
                    m_DicDrawPath[extruder_nr][type].Release();
                }

                m_DicDrawPath[extruder_nr].Clear();
            }
            m_DicDrawPath.Clear();
            m_DicDrawPath = null;

            int drawPathCount = mDrawPath.Count();
            for (int i = 0; i < drawPathCount; ++i)
            {
                mDrawPath[i].Release();
            }
            mDrawPath.Clear();
            mDrawPath = null;

            mPrevPoint = null;

            Monitor.Exit(mMonitor);
            // The lock is set to null only after Monitor.Exit, because exiting needs the same
            // object that was entered.
            mMonitor = null;
        }

        //-------------------------------------------------------------------------------
        // Visible
        //-------------------------------------------------------------------------------
        public bool VisibleTravels
        {
            get { return mVisibleTravel; }
            set { mVisibleTravel = value; }
        }

        public bool VisibleMoves
        {
            get { return mVisibleMove; }
            set { mVisibleMove = value; }
        }

        public bool VisibleInfills
        {
            get { return mVisibleInfill; }
            set { mVisibleInfill = value; }
        }

        //-------------------------------------------------------------------------------
        // Dirty
        //-------------------------------------------------------------------------------
        public bool Dirty
        {
            get { return m_Dirty; }
            set { m_Dirty = value; }
        }

        //-------------------------------------------------------------------------------
        // FirstLayer
        //-------------------------------------------------------------------------------
        public bool FirstLayer
        {
            get { return m_FirstLayer; }
            set { m_FirstLayer = value; }
        }


        /// <summary>
        /// Counts the viewer-line entries, which is one per AddPoint call, so it returns the number
        /// of recorded moves and not the number of segment objects.
        /// </summary>
        public int GetTotalSegmentCount()
        {
            if (mListGCodeViewerLine != null)
            {
                return mListGCodeViewerLine.Count();
            }
            return 0;
        }

        /// <summary>
        /// Stores the state that Organize later passes to SeparateTravelsMoves; mPrevType also
        /// feeds the new-run flag in AddSegmentByType. The point is copied into the existing vector
        /// with Set rather than replacing the reference.
        /// </summary>
        public void SetPrevValue(RHVector3 prevPoint, float prevE, float speed, SegmentType prevType)
        {
            mPrevPoint.Set(prevPoint);
            mPrevE = prevE;
            mPrevSpeed = speed;
            mPrevType = prevType;
        }

        /// <summary>
        /// Returns a new list holding only segments with more than one point; the input list is
        /// left unchanged.
        /// </summary>
        List<Hy3DGcodeSegment> GetRemovedSingleSegment(List<Hy3DGcodeSegment> path)
        {
            List<Hy3DGcodeSegment> result = new List<Hy3DGcodeSegment>();
            foreach (Hy3DGcodeSegment v in path)
            {
                if (v.TotalPoints() > 1)
                {
                    result.Add(v);
                }
            }
            return result;
        }

        /// <summary>
        /// Drops every merged and per-move segment that has one point or fewer. New collections are
        /// built and then swapped in under the lock, so a draw holding the lock sees either the old
        /// set or the new one. An extruder entry is kept even when all of its type segments are
        /// removed, leaving it as an empty dictionary.
        /// </summary>
        public void SeparateTravelsMoves(RHVector3 lastPoint, float lastE, float lastSpeed, SegmentType prevType)
        {
            RHVector3 prev = new RHVector3(lastPoint);

            Monitor.Enter(mMonitor);

            // Dictionary
            Dictionary<string, Dictionary<SegmentType, Hy3DGcodeSegment>> newDicDrawPath = new Dictionary<string, Dictionary<SegmentType, Hy3DGcodeSegment>>();
            foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
            {
                Dictionary<SegmentType, Hy3DGcodeSegment> newDic = new Dictionary<SegmentType, Hy3DGcodeSegment>();
                foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                {
                    if (m_DicDrawPath[extruder_nr][type].TotalPoints() > 1)
                    {
                        newDic.Add(type, m_DicDrawPath[extruder_nr][type]);
                    }
                }
                newDicDrawPath.Add(extruder_nr, newDic);
            }
            m_DicDrawPath = newDicDrawPath;

            // Array
            List<Hy3DGcodeSegment> newDrawPath = new List<Hy3DGcodeSegment>();
            int drawPathCount = mDrawPath.Count();
            for (int i = 0; i < drawPathCount; ++i)
            {
                if (mDrawPath[i].TotalPoints() > 1)
                {
                    newDrawPath.Add(mDrawPath[i]);
                }
            }
            mDrawPath = newDrawPath;

            Monitor.Exit(mMonitor);
        }

        /// <summary>
        /// Rebuilds meshes for the merged segments only; per-move segments in mDrawPath are not
        /// touched here. No lock is taken.
        /// </summary>
        public void MakeMesh()
        {
            foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
            {
                foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                {
                    m_DicDrawPath[extruder_nr][type].MakeMesh();
                }
            }
        }

        /// <summary>
        /// Prunes short segments, then arms Dirty so that the next draw rebuilds meshes only when
        /// renderProcess is true.
        /// </summary>
        public void Organize(bool renderProcess)
        {
            SeparateTravelsMoves(mPrevPoint, mPrevE, mPrevSpeed, mPrevType);
            Dirty = renderProcess;
        }

        /// <summary>
        /// Applies the mode to both merged and per-move segments and remembers it, so that segments
        /// created later by AddSegmentByDrawPath pick a matching mode.
        /// </summary>
        public void SetRenderMode(PathRenderMode renderMode, bool toneDown, bool updateColor = false, bool forceMakeMesh = false)
        {
            mCurrentRenderMode = renderMode;

            foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
            {
                foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                {

                    SetSegmentRenderMode(m_DicDrawPath[extruder_nr][type], renderMode, toneDown, updateColor, forceMakeMesh);
                }
            }

            int arrayLength = mDrawPath.Count();
            for (int i = 0; i < arrayLength; ++i)
            {
                SetSegmentRenderMode(mDrawPath[i], renderMode, toneDown, updateColor, forceMakeMesh);
            }
        }

        void SetSegmentRenderMode(Hy3DGcodeSegment seg, PathRenderMode renderMode, bool toneDown, bool updateColor, bool forceMakeMesh)
        {

            mCurrentRenderMode = renderMode;

            // Travel and retraction paths are always drawn as lines, whatever mode is requested,
            // and their tone-down flag is left as it was.
            if (seg.Type == SegmentType.TRAVEL || seg.Type == SegmentType.RETRACTION)
            {
                seg.RenderMode = PathRenderMode.LINE;
            }
            else
            {
                seg.RenderMode = renderMode;
                seg.ToneDown = toneDown;
                seg.DirtyColor = true;
            }

            // This assignment runs for every segment type, so the final DirtyColor always equals
            // updateColor.
            seg.DirtyColor = updateColor;
            // forceMakeMesh only marks the segment dirty; nothing here clears the flag.
            if (forceMakeMesh)
            {
                seg.Dirty = true;
            }
        }

        /// <summary>
        /// Unlike SetRenderMode, this reaches only the merged segments and delegates to each
        /// segment's own SetInstantRenderMode.
        /// </summary>
        public void SetInstantRenderMode(PathRenderMode renderMode, bool toneDown, bool forceMakeMesh = false)
        {

            foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
            {
                foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                {
                    SetSegmentInstantRenderMode(m_DicDrawPath[extruder_nr][type], renderMode, toneDown, forceMakeMesh);
                }
            }

            mCurrentRenderMode = renderMode;
        }

        void SetSegmentInstantRenderMode(Hy3DGcodeSegment seg, PathRenderMode renderMode, bool toneDown, bool forceMakeMesh)
        {
            // Travel and retraction are forced to lines with tone-down off.
            if (seg.Type == SegmentType.TRAVEL || seg.Type == SegmentType.RETRACTION)
            {
                seg.SetInstantRenderMode(PathRenderMode.LINE, false, forceMakeMesh);
            }
            else
            {
                seg.SetInstantRenderMode(renderMode, toneDown, forceMakeMesh);
            }
        }

        /// <summary>
        /// Returns true when a segment must be skipped: in print view these six types are hidden,
        /// which matches the set hidden by SetSegementVisual. Every type in any other draw mode,
        /// and RAFT, SKIRT, SUPPORT, HOMELINE or RETRACTION in print view, returns false.
        /// </summary>
        bool CheckPrintView(Hy3DDrawMode eDrawMode, Hy3DGcodeSegment oSeeg)
        {
            if (Hy3DDrawMode.DRAW_MODE_PRINT == eDrawMode)
            {
                switch (oSeeg.Type)
                {
                    case SegmentType.UNKNOWN:
                    case SegmentType.INFILL:
                    case SegmentType.INNERWALL:
                    case SegmentType.OUTERWALL:
                    case SegmentType.TRAVEL:
                    case SegmentType.SKIN:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Draws one segment if its class is visible: travel and retraction follow VisibleTravels
        /// and all other types follow VisibleMoves. The lock is held only around the single segment
        /// draw.
        /// </summary>
        void DrawFastSegment(Hy3DGcodeSegment segment, Hy3DDrawMode eDrawMode, bool isSimulatorLayer, bool isSimulatorDraw, bool isDrawByTrackbar, bool isThumbnailDraw = false)
        {

            bool isTravel = (segment.Type == SegmentType.TRAVEL || segment.Type == SegmentType.RETRACTION);

            // Example: with VisibleMoves true and VisibleTravels false (the defaults), an INFILL
            // segment is drawn here while a TRAVEL segment falls through both blocks and is not
            // drawn.
            if (VisibleMoves && !isTravel)
            {
                Monitor.Enter(mMonitor);

                //Culling Check.
                if (CheckPrintView(eDrawMode, segment))
                {
                    Monitor.Exit(mMonitor);
                    return;
                }

                segment.DrawFastOcclusion(isSimulatorLayer, isSimulatorDraw, isDrawByTrackbar, isThumbnailDraw);

                Monitor.Exit(mMonitor);
            }

            if (VisibleTravels && isTravel)
            {
                // Lighting is switched off for travel lines over a solid model, and the line width
                // is reset to 1 before drawing.
                if (GetGCodeVisual().UseSolidModel)
                {
                    GL.Disable(EnableCap.Lighting);
                }

                GL.LineWidth(1.0f);

                Monitor.Enter(mMonitor);

                // Lighting is turned back on before the early return for a hidden travel segment
                // in print view.
                if (CheckPrintView(eDrawMode, segment))
                {
                    Monitor.Exit(mMonitor);
                    if (GetGCodeVisual().UseSolidModel)
                    {
                        GL.Enable(EnableCap.Lighting);
                    }
                    return;
                }

                segment.DrawFastOcclusion(isSimulatorLayer, isSimulatorDraw, isDrawByTrackbar, isThumbnailDraw);

                Monitor.Exit(mMonitor);

                // Lighting is restored on the normal path as well, so that every disable above has
                // a matching enable.
                if (GetGCodeVisual().UseSolidModel)
                {
                    GL.Enable(EnableCap.Lighting);
                }
            }
        }


        /// <summary>
        /// Lock object shared by the draw, release and prune methods; Release sets it to null.
        /// </summary>
        System.Object mMonitor = new Object();

        /// <summary>
        /// One entry per AddPoint call, holding the move's actLine plus 2; SendGcodeViewerLine
        /// indexes this by draw position.
        /// </summary>
        List<int> mListGCodeViewerLine = new List<int>();


        /// <summary>
        /// Gives the extruder-marker position only when this layer is the one being simulated,
        /// extruder drawing is on and IsSlicingFullSteps is false; otherwise it returns null. At
        /// draw index 0 it returns the layer's first point. Otherwise it returns the end of the
        /// last per-move segment drawn by the latest DrawFast, or the last added point when that
        /// draw recorded none.
        /// </summary>
        public ExtMove GetLastSimulatorPosition()
        {
            HyGCodeViewerInfo gcodeViewerInfo = HyGCodeViewerInfo.GetInstance();

            if (gcodeViewerInfo.IsDrawSimulatorLayer(mLayerIndex) && 
                gcodeViewerInfo.IS_DRAW_EXTRUDER &&
                HySliceManager.GetInstance().IsSlicingFullSteps == false)
            {
                if (gcodeViewerInfo.GetDrawSegmentIndex() == 0)
                {
                    return mStartSimulatorPos;
                }

                if (mLastSimulatorPosition == null)
                    return mLastSimulatorPos;
                else
                    return mLastSimulatorPosition;                 
            }
            return null;
        }

        public override void DrawFast(Hy3DDrawMode eDrawMode, bool isDrawByTrackbar, bool drawOccluder = false)
        {
            // Reset on every frame so that a frame which draws the whole layer does not leave a
            // stale marker position behind.
            mLastSimulatorPosition = null;

            // Meshes are rebuilt lazily on the first draw after Organize(true) or an explicit
            // Dirty set.
            if (Dirty)
            {
                MakeMesh();
                Dirty = false;
            }

            if (!VisibleMoves && !VisibleTravels)
            {
                return;
            }

            bool bDraw = true;

            HyGCodeViewerInfo gcodeViewerInfo = HyGCodeViewerInfo.GetInstance();
            bool bIsDrawSimulatorLayer = gcodeViewerInfo.IsDrawSimulatorLayer(mLayerIndex);
            bool bIsDrawSimulator = gcodeViewerInfo.IsDrawSimulator(isDrawByTrackbar, mLayerIndex);

            // Example: after 10 AddPoint calls, actDrawLine is 8. The layer counts as fully drawn
            // once the viewer's draw index reaches 8, not 10.
            int actDrawLine = GetTotalSegmentCount() - 2; //1라인을 더 그림.
            int nDrawIndex = gcodeViewerInfo.GetDrawSegmentIndex(bIsDrawSimulatorLayer, bIsDrawSimulator, actDrawLine, isDrawByTrackbar);

            if (bIsDrawSimulatorLayer)
            {
                // While stepping, the text viewer is pointed at the line for the current draw
                // index; a layer with no recorded points sends 0, which SendGcodeViewerLine
                // handles as past-the-end and ignores while the list is empty.
                SendGcodeViewerLine(!bIsDrawSimulator && GetTotalSegmentCount() == 0 ? GetTotalSegmentCount() : nDrawIndex);
            }

            // The partial per-move drawing applies only while a file is not being saved, this is
            // the simulated layer, and playback has not yet reached actDrawLine.
            if (!HySliceManager.GetInstance().IsSaveingGCodeFile &&
                bIsDrawSimulatorLayer && actDrawLine > nDrawIndex)
            {
                if (actDrawLine <= nDrawIndex && !isDrawByTrackbar)
                {
                    gcodeViewerInfo.NextLayerIndex(actDrawLine);
                }
                else
                {
                    // In partial mode the merged segments are skipped for this frame; only the
                    // first nDrawIndex per-move segments are drawn, capped at the size of
                    // mDrawPath.
                    bDraw = false;

                    int nDrawSegmentCount = mDrawPath.Count();
                    for (int nSegmentIndex = 0; nSegmentIndex < nDrawIndex; ++nSegmentIndex)
                    {
                        if (nSegmentIndex >= nDrawSegmentCount)
                        {
                            break;
                        }

                        Hy3DGcodeSegment segment = mDrawPath[nSegmentIndex];

                        // The last segment drawn records its end point. Example: nDrawIndex 3
                        // draws segments 0, 1 and 2 and stores segment 2's last point for
                        // GetLastSimulatorPosition.
                        if (nSegmentIndex + 1 >= nDrawIndex)
                        {
                            mLastSimulatorPosition = segment.GetLastPoint();
                        }

                        DrawFastSegment(segment, eDrawMode, bIsDrawSimulatorLayer, bIsDrawSimulator, isDrawByTrackbar);
                    }
                    // While playback is running, the shared segment index is advanced by one step,
                    // bounded by actDrawLine, for the next frame.
                    if (bIsDrawSimulator)
                    {
                        gcodeViewerInfo.NextSegmentIndex(actDrawLine, 1);
                    }
                }
            }

            if (bDraw)
            {
                foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
                {
                    foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                    {
                        // The simulator flags are passed to the merged segments only when playback
                        // sits exactly at the end of this layer; in every other case they are
                        // drawn as plain, unsimulated paths.
                        if (actDrawLine == nDrawIndex)
                        {
                            DrawFastSegment(m_DicDrawPath[extruder_nr][type], eDrawMode, bIsDrawSimulatorLayer, bIsDrawSimulator, isDrawByTrackbar);
                        }
                        else
                        {
                            DrawFastSegment(m_DicDrawPath[extruder_nr][type], eDrawMode, false, false, isDrawByTrackbar);
                        }
                    }
                }
            }

            // Once playback reaches or passes the layer's last drawable move, the shared state
            // moves on to the next layer.
            if (bIsDrawSimulatorLayer && gcodeViewerInfo.IS_SIMULATOR_PLAYING_DRAW && actDrawLine <= nDrawIndex)
            {
                gcodeViewerInfo.NextLayerIndex(actDrawLine);
            }
        }

        public void SendGcodeViewerLine(int line)
        {
            if (mListGCodeViewerLine.Count >= line)
            {
                if (line <= -1)
                {
                    return;
                }

                if (mListGCodeViewerLine.Count > line)
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SET_LAYER_GCODE_VIEWER_GOTO_LINE, mListGCodeViewerLine[line]);
                else if (mListGCodeViewerLine.Count > 0)
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SET_LAYER_GCODE_VIEWER_GOTO_LINE, mListGCodeViewerLine.Last());
            }
        }

        /// <summary>
        /// Returns the number of merged segments, one per extruder and type pair that is present.
        /// </summary>
        public int getCount()
        {
            int nCount = 0;
            foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
            {
                nCount += m_DicDrawPath[extruder_nr].Count();
            }
            return nCount;
        }

        /// <summary>
        /// When moves are visible, each merged segment first goes through DrawFastSegment in
        /// thumbnail mode. Every non-travel segment is then drawn again with DrawThumbnail. Travels
        /// are not drawn at all when VisibleMoves is false, even if VisibleTravels is true.
        /// </summary>
        public override void DrawThumbnailFast(Hy3DDrawMode eDrawMode, bool drawOccluder = false)
        {
            if (Dirty)
            {
                MakeMesh();
                Dirty = false;
            }

            if (VisibleMoves)
            {
                foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
                {
                    foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                    {
                        DrawFastSegment(m_DicDrawPath[extruder_nr][type], eDrawMode, false, false, false, true);

                        Hy3DGcodeSegment segment = m_DicDrawPath[extruder_nr][type];
                        bool isTravel = (segment.Type == SegmentType.TRAVEL || segment.Type == SegmentType.RETRACTION);
                        if (!isTravel)
                        {
                            Monitor.Enter(mMonitor);

                            if (CheckPrintView(eDrawMode, segment))
                            {
                                Monitor.Exit(mMonitor);
                                // Only this segment is skipped; the thumbnail pass goes on.
                                continue;
                            }

                            segment.DrawThumbnail();
                            Monitor.Exit(mMonitor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Issues occlusion queries for the per-move segments in mDrawPath, applying the same
        /// visibility and print-view filters as DrawFastSegment. Here the lock is held across the
        /// whole loop.
        /// </summary>
        public override void DrawOcclusionTest(Hy3DDrawMode eDrawMode)
        {
            HyTrace.WriteLineInfo("DrawOcclusionTest() START");
            if (Dirty)
            {
                MakeMesh();
                Dirty = false;
            }

            if (!mVisibleMove && !mVisibleTravel)
            {
                return;
            }

            Monitor.Enter(mMonitor);

            foreach (Hy3DGcodeSegment segment in mDrawPath)
            {
                bool isTravel = (segment.Type == SegmentType.TRAVEL || segment.Type == SegmentType.RETRACTION);

                if (mVisibleMove && !isTravel)
                {
                    if (CheckPrintView(eDrawMode, segment))
                    {
                        continue;
                    }

                    segment.DrawOcclusionTest();
                }
                else if (mVisibleTravel && isTravel)
                {
                    if (CheckPrintView(eDrawMode, segment))
                    {
                        continue;
                    }

                    segment.DrawOcclusionTest();
                }
            }

            Monitor.Exit(mMonitor);
        }

        /// <summary>
        /// Collects the occlusion query result for one segment, using the same visibility and
        /// print-view filters that decided whether DrawOcclusionTest issued its query.
        /// </summary>
        void UpdateSegmentOcculusionResult(Hy3DGcodeSegment segment, Hy3DDrawMode eDrawMode)
        {
            bool isTravel = (segment.Type == SegmentType.TRAVEL || segment.Type == SegmentType.RETRACTION);

            if (mVisibleMove && !isTravel)
            {
                if (CheckPrintView(eDrawMode, segment))
                {
                    return;
                }

                segment.QueryOcclusionResult();
            }
            else if (mVisibleTravel && isTravel)
            {
                if (CheckPrintView(eDrawMode, segment))
                {
                    return;
                }

                segment.QueryOcclusionResult();
            }
        }

        public void UpdateOcculusionResult(Hy3DDrawMode eDrawMode)
        {
        }

        /// <summary>
        /// Info drawing needs both moves and travels to be visible, and it covers both the merged
        /// and the per-move segments under one lock.
        /// </summary>
        public void DrawInfo(Hy3DDrawMode eDrawMode, bool lastLayer)
        {
            if (mVisibleMove && mVisibleTravel)
            {
                Monitor.Enter(mMonitor);
                foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
                {
                    foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                    {
                        m_DicDrawPath[extruder_nr][type].DrawInfo();
                    }
                }

                int drawPathCount = mDrawPath.Count();
                for (int i = 0; i < drawPathCount; ++i)
                {
                    mDrawPath[i].DrawInfo();
                }
                Monitor.Exit(mMonitor);
            }
        }

        //-------------------------------------------------------------------------------
        // 시뮬레이터
        //-------------------------------------------------------------------------------
        private void AddSegmentByDrawPath(RHVector3 p, RHVector3 prevPoint, float e, float speed, SegmentType type, ExtruderType exType, int actLine)
        {
            Hy3DGcodeSegment segment = new Hy3DGcodeSegment(mContext, speed, type, exType, this);
            segment.E = e;
            if (SegmentType.TRAVEL == type || SegmentType.RETRACTION == type)
            {
                segment.RenderMode = PathRenderMode.LINE;
            }
            else
            {
                segment.RenderMode = (mCurrentRenderMode != PathRenderMode.SOLID) ? PathRenderMode.PLANE : mCurrentRenderMode;
            }
            segment.AddPoint(prevPoint, new RHVector3(p), e, speed, false);
            segment.GCodeViewerLine = actLine;
            segment.IsSimulatorSegment = true;
            mDrawPath.Add(segment);
        }

        /// <summary>
        /// Appends a move to the merged segment for its extruder and type, creating the dictionary
        /// entries on first use. The point count before the append is recorded in m_SimulPath, so
        /// the move can be found again later by its index inside the merged segment.
        /// </summary>
        void AddSegmentByType(RHVector3 p, RHVector3 prevPoint, float e, float speed, SegmentType type, ExtruderType exType, int actLine)
        {
            Hy3DGcodeSegment segment = null;

            // The extruder key is "1" for DUAL and "0" for any other extruder type;
            // MakeSimulatorPath relies on exactly these two keys.
            string extruder_nr = (exType == ExtruderType.DUAL) ? "1" : "0";

            if (!m_DicDrawPath.ContainsKey(extruder_nr))
            {
                Dictionary<SegmentType, Hy3DGcodeSegment> newDic = new Dictionary<SegmentType, Hy3DGcodeSegment>();
                m_DicDrawPath.Add(extruder_nr, newDic);
            }

            int totalPoints = 0;
            if (!m_DicDrawPath[extruder_nr].ContainsKey(type))
            {
                segment = new Hy3DGcodeSegment(mContext, speed, type, exType, this);
                {
                    // On a new segment the simulator flag is true during the first AddPoint and is
                    // then cleared, so merged segments end up non-simulator.
                    segment.IsSimulatorSegment = true;
                    segment.E = e;
                    totalPoints = 0;
                    // The last argument marks a change of type from the previous move, tracked
                    // through mPrevType, which this method updates at its end.
                    segment.AddPoint(prevPoint, new RHVector3(p), e, speed, (mPrevType != type));
                    segment.GCodeViewerLine = actLine;
                    segment.IsSimulatorSegment = false;
                }
                m_DicDrawPath[extruder_nr].Add(type, segment);
            }
            else
            {
                segment = m_DicDrawPath[extruder_nr][type];
                {
                    segment.E = e;
                    totalPoints = segment.TotalPoints();
                    segment.AddPoint(prevPoint, new RHVector3(p), e, speed, (mPrevType != type));
                    // GCodeViewerLine is overwritten on each append, so a merged segment holds the
                    // line of its most recent move.
                    segment.GCodeViewerLine = actLine;
                    segment.IsSimulatorSegment = false;
                }
                m_DicDrawPath[extruder_nr][type] = segment;
            }

            // Example: the third INFILL move on extruder "0" records ("0", INFILL, 2), because the
            // merged segment held 2 points before this append.
            m_SimulPath.Add(new Tuple<string, SegmentType, int>(extruder_nr, type, totalPoints));

            mPrevType = type;
        }

        /// <summary>
        /// Entry point for each parsed move. For any layer other than index 0, LayerZ is taken from
        /// the first point's Z while LayerZ is still 0. The first call also records the playback
        /// start position, and every call updates the last added position.
        /// </summary>
        public void AddPoint(int actLine, RHVector3 p, RHVector3 prevPoint, float e, float speed, SegmentType type, ExtruderType etype)
        {
            if ((Index != 0) && (LayerZ  == 0.0f))
            {
                LayerZ = p.Z;
            }            
            
            AddSegmentByType(p, prevPoint, e, speed, type, etype, actLine);

            if (mListGCodeViewerLine.Count == 0)
            {
                mStartSimulatorPos = new ExtMove(p, e, speed);
            }
            mListGCodeViewerLine.Add(actLine + 2);
            mLastSimulatorPos = new ExtMove(p, e, speed);
        }

        /// <summary>
        /// Replays the recorded moves in their original order into mDrawPath. GetArrayPoint2
        /// fetches each move by its stored index, and a segment is built from Item1's point to
        /// Item2's point using Item1's E and speed. It must run after the AddPoint calls it
        /// replays.
        /// </summary>
        public void MakeSimulatorPath()
        {
            foreach (Tuple<string, SegmentType, int> simul in m_SimulPath)
            {
                Tuple<ExtMove, ExtMove> extMoves = m_DicDrawPath[simul.Item1][simul.Item2].GetArrayPoint2(simul.Item3);
                // Key "0" casts to enum value 0 and any other key casts to 1, the reverse of the
                // key choice in AddSegmentByType.
                ExtruderType exType = (ExtruderType) ((simul.Item1 == "0") ? 0 : 1);
                // The viewer line passed here is the merged segment's current line, which
                // AddSegmentByType set to the last move of that extruder and type.
                AddSegmentByDrawPath(extMoves.Item2.Point, extMoves.Item1.Point, extMoves.Item1.E, extMoves.Item1.Speed, simul.Item2, exType, m_DicDrawPath[simul.Item1][simul.Item2].GCodeViewerLine);
            }
        }

        /// <summary>
        /// Frees only the per-move segments; m_SimulPath is kept, so MakeSimulatorPath can rebuild
        /// the list. No lock is taken.
        /// </summary>
        public void ReleaseSimulatorPath()
        {
            foreach (Hy3DGcodeSegment segment in mDrawPath)
            {
                segment.Release();
            }
            mDrawPath.Clear();
        }

        /// <summary>
        /// Checks for null because Release sets mDrawPath to null.
        /// </summary>
        public int GetDrawPathCount()
        {
            if (mDrawPath != null)
            {
                return mDrawPath.Count();
            }
            return 0;
        }

        /// <summary>
        /// In print view the six types flagged by CheckPrintView are hidden, and RAFT, SKIRT,
        /// SUPPORT and HOMELINE are shown. When isPrinted is true, those four are also switched to
        /// the printing look and their meshes are rebuilt at once. Other types keep their current
        /// visibility. Any other draw mode shows every segment.
        /// </summary>
        public override void SetSegementVisual(Ralrabex.UICore.Hy3DDrawMode eDrawMode, bool isPrinted)
        {
            foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
            {
                foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                {
                    Hy3DGcodeSegment seeg =  m_DicDrawPath[extruder_nr][type];
                    if (eDrawMode == Hy3DDrawMode.DRAW_MODE_PRINT)
                    {
                        switch (seeg.Type)
                        {
                            case SegmentType.UNKNOWN :
                            case SegmentType.INFILL :
                            case SegmentType.INNERWALL :
                            case SegmentType.OUTERWALL :
                            case SegmentType.TRAVEL :
                            case SegmentType.SKIN :
                                seeg.Visible = false;
                                break;
                            case SegmentType.RAFT :
                            case SegmentType.SKIRT :
                            case SegmentType.SUPPORT :
                            case SegmentType.HOMELINE :
                                seeg.Visible = true;
                                if (isPrinted)
                                {
                                    seeg.IsPrintingView = true;
                                    seeg.MakeMesh();
                                }
                                break;
                        }
                    }
                    else
                    {
                        seeg.Visible = true;
                    }
                }
            }

            // The same rules are applied to the per-move playback segments.
            int count = mDrawPath.Count();
            for (int i = 0; i < count; ++i)
            {
                Hy3DGcodeSegment seeg = mDrawPath[i];
                if (eDrawMode == Hy3DDrawMode.DRAW_MODE_PRINT)
                {
                    switch (seeg.Type)
                    {
                        case SegmentType.UNKNOWN:
                        case SegmentType.INFILL:
                        case SegmentType.INNERWALL:
                        case SegmentType.OUTERWALL:
                        case SegmentType.TRAVEL:
                        case SegmentType.SKIN:
                            seeg.Visible = false;
                            break;
                        case SegmentType.RAFT:
                        case SegmentType.SKIRT:
                        case SegmentType.SUPPORT:
                        case SegmentType.HOMELINE:
                            seeg.Visible = true;
                            if (isPrinted)
                            {
                                seeg.IsPrintingView = true;
                                seeg.MakeMesh();
                            }
                            break;
                    }
                }
                else
                {
                    seeg.Visible = true;
                }
            }
        }

        /// <summary>
        /// Yields the merged non-travel, non-retraction segments in dictionary order. The key lists
        /// are copied with ToList before iterating, so the dictionaries can be changed between
        /// yields without breaking the enumeration.
        /// </summary>
        public IEnumerator<Hy3DGcodeSegment> GetEnumerator()
        {
            foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
            {
                foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                {
                    Hy3DGcodeSegment seg =  m_DicDrawPath[extruder_nr][type];
                    if(seg.Type == SegmentType.TRAVEL || seg.Type == SegmentType.RETRACTION)
                    {
                        continue;
                    }
                    yield return seg;
                }
            }
        }

        /// <summary>
        /// The non-generic enumerator repeats the same filter rather than calling the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
            {
                foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                {
                    Hy3DGcodeSegment seg = m_DicDrawPath[extruder_nr][type];
                    if (seg.Type == SegmentType.TRAVEL || seg.Type == SegmentType.RETRACTION)
                    {
                        continue;
                    }
                    yield return seg;
                }
            }
        }

        /// <summary>
        /// Returns false at the first merged segment whose points fail CheckPointSafe, and true for
        /// a layer with no segments.
        /// </summary>
        public override bool CheckGcodeSafe()
        {
            foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
            {
                foreach (SegmentType type in m_DicDrawPath[extruder_nr].Keys.ToList())
                {
                    if(!m_DicDrawPath[extruder_nr][type].CheckPointSafe())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// VERTEX sums the vertex counts of every merged segment. SEGMENT counts only the extruder
        /// entries, so two extruders with three types each gives 2. Any other type returns 0.
        /// </summary>
        public int GetCountOf(CountType type)
        {
            int count = 0;

            switch (type)
            {
                case CountType.VERTEX:
                    {
                        foreach (var extruder_nr in m_DicDrawPath.Keys.ToList())
                        {
                            foreach (SegmentType sType in m_DicDrawPath[extruder_nr].Keys.ToList())
                            {
                                count += m_DicDrawPath[extruder_nr][sType].GetTotalVertex();
                            }
                        }
                    }
                    break;
                case CountType.SEGMENT:
                    {
                        count += m_DicDrawPath.Count();
                    }
                    break;
                default:
                    break;
            }
            return count;
        }

        /// <summary>
        /// Adds the raft surface, interface and base layer settings; a missing setting counts as 0.
        /// </summary>
        public int GetRaftLayerCount()
        {
            int raft_layer = 0;
            int interface_layer = 0;
            int base_layer = 0;
            HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("raft_surface_layers", "0");
            if (setting != null)
            {
                raft_layer = setting.GetValueAsInteger();
            }

            HyDefSettingOverrides setting2 = HyJsonSettingManager.GetInstance().FindSetting("raft_interface_layers", "0");
            if (setting2 != null)
            {
                interface_layer = setting2.GetValueAsInteger();
            }

            HyDefSettingOverrides setting3 = HyJsonSettingManager.GetInstance().FindSetting("raft_base_layers", "0");
            if (setting3 != null)
            {
                base_layer = setting3.GetValueAsInteger();
            }
            return raft_layer + interface_layer + base_layer;
        }

        /// <summary>
        /// Returns the raft air gap measured in layer heights, which can be fractional: an air gap
        /// of 0.3 with a layer height of 0.2 gives 1.5. It returns 0 if either setting is missing
        /// or the layer height is 0.
        /// </summary>
        public double GetAirgapLayerCount()
        {
            HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("layer_height", "0");
            HyDefSettingOverrides setting2 = HyJsonSettingManager.GetInstance().FindSetting("raft_airgap", "0");
            if (setting != null && setting2 != null)
            {
                if (setting.GetValueAsSingle() == 0.0f)
                {
                    return 0.0;
                }
                return setting2.GetValueAsSingle() / setting.GetValueAsSingle();
            }
            return 0;
        } 

        //-------------------------------------------------------------------------------
        // member variable.
        //-------------------------------------------------------------------------------
        private Dictionary<string, Dictionary<SegmentType, Hy3DGcodeSegment>> m_DicDrawPath = new Dictionary<string, Dictionary<SegmentType, Hy3DGcodeSegment>>();

        bool m_Dirty;
        int mLayerIndex;

        /// <summary>
        /// One entry per added move, in order: extruder key, segment type and the move's point
        /// index inside the merged segment.
        /// </summary>
        List<Tuple<string, SegmentType, int>> m_SimulPath = new List<Tuple<string, SegmentType, int>>();

        /// <summary>
        /// Per-move playback segments built by MakeSimulatorPath, drawn partially while the
        /// simulator steps through this layer.
        /// </summary>
        private List<Hy3DGcodeSegment> mDrawPath = new List<Hy3DGcodeSegment>();

        /// <summary>
        /// Travels start hidden, and moves and infill start visible.
        /// </summary>
        bool mVisibleTravel;
        bool mVisibleMove = true;
        bool mVisibleInfill = true;

        RHVector3 mPrevPoint = new RHVector3(0.0f, 0.0f, 0.0f);
        float mPrevE;
        float mPrevSpeed;
        /// <summary>
        /// Starts as UNKNOWN, so the first UNKNOWN move of a layer is not flagged as a change of
        /// type.
        /// </summary>
        SegmentType mPrevType = SegmentType.UNKNOWN;

        PathRenderMode mCurrentRenderMode;

        bool m_FirstLayer = false;

        // Simulator
        ExtMove mStartSimulatorPos;
        /// <summary>
        /// Last point passed to AddPoint, used as the marker fallback when no partial draw has
        /// recorded a position.
        /// </summary>
        ExtMove mLastSimulatorPos;
        /// <summary>
        /// End of the last per-move segment drawn in the current frame; DrawFast sets it back to
        /// null at the start of each frame.
        /// </summary>
        ExtMove mLastSimulatorPosition;
    }
}
