using System;
using System.Collections.Generic;
using ClipperLib;

namespace Ralrabex.ThirdParty.Slicer
{
    /// <summary>
    /// The segments where the faces cross one slice plane, and the outlines stitched from them.
    /// </summary>
    public class SlicerLayer
    {
        /// <summary>
        /// Points closer than this (micrometres) are taken as the same point.
        /// </summary>
        private const long SnapDistance = 10;
        /// <summary>
        /// Open ends farther apart than this are not joined by a straight line.
        /// </summary>
        private const long MaxGap = 10000;

        public List<SlicerSegment> segmentList = new List<SlicerSegment>();
        public Dictionary<int, int> faceToSegmentIndex = new Dictionary<int, int>();
        public int Z;
        public int Thickness;
        public LayerType Type;
        public Polygons Parts = new Polygons();

        private static long Distance2(IntPoint a, IntPoint b)
        {
            long dx = a.X - b.X, dy = a.Y - b.Y;
            return dx * dx + dy * dy;
        }

        /// <summary>
        /// Chains the segments into outlines: each segment is followed by the one of a neighbouring
        /// face that starts where it ends. Chains that do not close are joined end to start, nearest
        /// gaps first; with extensiveStitching, what stays open is closed along an outline that its
        /// ends touch. Open chains are kept only with keepNoneClosed.
        /// </summary>
        public void MakePolygons(OptimizedVolume ov, bool keepNoneClosed, bool extensiveStitching)
        {
            List<List<IntPoint>> open = new List<List<IntPoint>>();
            for (int start = 0; start < segmentList.Count; start++)
            {
                if (segmentList[start].addedToPolygon) continue;
                List<IntPoint> poly = new List<IntPoint> { segmentList[start].start };
                bool closed = false;
                int current = start;
                while (current >= 0)
                {
                    SlicerSegment seg = segmentList[current];
                    seg.addedToPolygon = true;
                    poly.Add(seg.end);
                    int next = -1;
                    closed = false;
                    foreach (int face in ov.Faces[seg.faceIndex].touching)
                    {
                        int index;
                        if (face < 0 || !faceToSegmentIndex.TryGetValue(face, out index)) continue;
                        if (Distance2(seg.end, segmentList[index].start) > SnapDistance * SnapDistance) continue;
                        if (index == start) closed = true;
                        else if (!segmentList[index].addedToPolygon) next = index;
                    }
                    current = next;
                }
                if (closed)
                {
                    poly.RemoveAt(poly.Count - 1);
                    Parts.Add(poly);
                }
                else
                {
                    open.Add(poly);
                }
            }

            JoinOpenEnds(open);
            if (extensiveStitching)
                CloseAlongOutlines(open);
            if (keepNoneClosed)
            {
                foreach (List<IntPoint> poly in open)
                    if (poly.Count > 0) Parts.Add(poly);
            }
        }

        /// <summary>
        /// Joins the end of one open chain to the start (or, reversed, the end) of another, the
        /// nearest pair first; a chain whose end meets its own start is closed.
        /// </summary>
        private void JoinOpenEnds(List<List<IntPoint>> open)
        {
            while (true)
            {
                long best = MaxGap * MaxGap;
                int bestA = -1, bestB = -1;
                bool reversed = false;
                for (int i = 0; i < open.Count; i++)
                {
                    if (open[i].Count == 0) continue;
                    for (int j = 0; j < open.Count; j++)
                    {
                        if (open[j].Count == 0) continue;
                        long d = Distance2(open[i][open[i].Count - 1], open[j][0]);
                        if (d < best) { best = d; bestA = i; bestB = j; reversed = false; }
                        if (i == j) continue;
                        d = Distance2(open[i][open[i].Count - 1], open[j][open[j].Count - 1]);
                        if (d < best) { best = d; bestA = i; bestB = j; reversed = true; }
                    }
                }
                if (bestA < 0) return;
                if (bestA == bestB)
                {
                    Parts.Add(new List<IntPoint>(open[bestA]));
                }
                else
                {
                    if (reversed) open[bestB].Reverse();
                    open[bestA].AddRange(open[bestB]);
                    open[bestB].Clear();
                    continue;
                }
                open[bestA].Clear();
            }
        }

        /// <summary>
        /// The point of an outline edge that lies within SnapDistance of p: pointIdx is the index of
        /// the edge's end point. Null when no closed outline passes there.
        /// </summary>
        private ClosePolygonResult FindPolygonPointClosestTo(IntPoint p)
        {
            for (int n = 0; n < Parts.Count; n++)
            {
                List<IntPoint> poly = Parts.polygons[n];
                for (int i = 0; i < poly.Count; i++)
                {
                    IntPoint a = poly[i], b = poly[(i + 1) % poly.Count];
                    double len2 = Distance2(a, b);
                    double t = len2 == 0 ? 0 : ((double)(p.X - a.X) * (b.X - a.X) + (double)(p.Y - a.Y) * (b.Y - a.Y)) / len2;
                    t = Math.Max(0, Math.Min(1, t));
                    IntPoint q = new IntPoint(a.X + (long)Math.Round(t * (b.X - a.X)), a.Y + (long)Math.Round(t * (b.Y - a.Y)));
                    if (Distance2(p, q) <= SnapDistance * SnapDistance)
                        return new ClosePolygonResult { intersectionPoint = q, polygonIdx = n, pointIdx = (i + 1) % poly.Count };
                }
            }
            return null;
        }

        /// <summary>
        /// The shorter way along one outline from the point that a touches to the point that b
        /// touches; null when they do not touch the same outline.
        /// </summary>
        private GapCloserResult FindPolygonGapCloser(IntPoint a, IntPoint b)
        {
            ClosePolygonResult ca = FindPolygonPointClosestTo(a);
            ClosePolygonResult cb = FindPolygonPointClosestTo(b);
            if (ca == null || cb == null || ca.polygonIdx != cb.polygonIdx) return null;
            List<IntPoint> poly = Parts.polygons[ca.polygonIdx];
            GapCloserResult ret = new GapCloserResult { polygonIdx = ca.polygonIdx, pointIdxA = ca.pointIdx, pointIdxB = cb.pointIdx };
            if (ca.pointIdx == cb.pointIdx)
            {
                ret.len = Util.Length(new IntPoint(a.X - b.X, a.Y - b.Y));
                ret.AtoB = true;
                return ret;
            }
            long lenAB = WayLength(poly, ca, cb), lenBA = WayLength(poly, cb, ca);
            ret.AtoB = lenAB <= lenBA;
            ret.len = Math.Min(lenAB, lenBA);
            return ret;
        }

        private static long WayLength(List<IntPoint> poly, ClosePolygonResult from, ClosePolygonResult to)
        {
            IntPoint last = from.intersectionPoint;
            long len = 0;
            for (int i = from.pointIdx; i != to.pointIdx; i = (i + 1) % poly.Count)
            {
                len += Util.Length(new IntPoint(poly[i].X - last.X, poly[i].Y - last.Y));
                last = poly[i];
            }
            return len + Util.Length(new IntPoint(to.intersectionPoint.X - last.X, to.intersectionPoint.Y - last.Y));
        }

        /// <summary>
        /// Links the end of one open chain to the start of another (or its own) by the shorter way
        /// along a closed outline that both ends touch, the shortest first.
        /// </summary>
        private void CloseAlongOutlines(List<List<IntPoint>> open)
        {
            while (true)
            {
                GapCloserResult best = null;
                int bestA = -1, bestB = -1;
                for (int i = 0; i < open.Count; i++)
                {
                    if (open[i].Count == 0) continue;
                    for (int j = 0; j < open.Count; j++)
                    {
                        if (open[j].Count == 0) continue;
                        GapCloserResult res = FindPolygonGapCloser(open[i][open[i].Count - 1], open[j][0]);
                        if (res != null && (best == null || res.len < best.len)) { best = res; bestA = i; bestB = j; }
                    }
                }
                if (best == null) return;

                List<IntPoint> outline = Parts.polygons[best.polygonIdx];
                List<IntPoint> way = new List<IntPoint>();
                int from = best.AtoB ? best.pointIdxA : best.pointIdxB;
                int to = best.AtoB ? best.pointIdxB : best.pointIdxA;
                for (int i = from; i != to; i = (i + 1) % outline.Count)
                    way.Add(outline[i]);
                if (!best.AtoB) way.Reverse();

                open[bestA].AddRange(way);
                if (bestA == bestB)
                {
                    Parts.Add(new List<IntPoint>(open[bestA]));
                }
                else
                {
                    open[bestA].AddRange(open[bestB]);
                    open[bestB].Clear();
                    continue;
                }
                open[bestA].Clear();
            }
        }
    }
}
