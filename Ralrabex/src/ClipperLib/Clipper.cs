// Stand-in for ClipperLib's core (IntPoint, TEdge, PolyNode, Clipper, ClipperOffset), which no
// registry serves. It keeps the members the program calls and hands the clipping and offsetting on
// to NuGet's Clipper2 package.
using System;
using System.Collections.Generic;
using C2 = Clipper2Lib;

namespace ClipperLib
{
    /// <summary>
    /// Coordinates are copied one to one into Clipper2's Point64 and back, with no scaling, so
    /// callers must already work in integer units.
    /// </summary>
    public struct IntPoint
    {
        public Int64 X;
        public Int64 Y;

        public IntPoint(Int64 X, Int64 Y)
        {
            this.X = X; this.Y = Y;
        }
    }

    /// <summary>
    /// Edge of the original scan-line clipper. The clipping is handed on to Clipper2, so no edge is
    /// built; the type stays for IntersectNode and LocalMinima.
    /// </summary>
    internal class TEdge
    {
    }

    public class PolyNode
    {
        /// <summary>
        /// AddChilds replaces this list with a fresh one built from the Clipper2 node's polygon.
        /// </summary>
        internal List<IntPoint> m_polygon = new List<IntPoint>();
        internal List<PolyNode> m_Childs = new List<PolyNode>();

        public int ChildCount { get { return m_Childs.Count; } }
        public List<IntPoint> Contour { get { return m_polygon; } }
        public List<PolyNode> Childs { get { return m_Childs; } }
    }

    /// <summary>
    /// Wraps one Clipper64 engine: AddPaths adds subjects and clips to it, and Execute runs it and
    /// copies the result back into IntPoint lists.
    /// </summary>
    public class Clipper
    {
        private readonly C2.Clipper64 m_Engine = new C2.Clipper64();

        /// <summary>
        /// The init options (reverse solution, strictly simple, preserve collinear) are not used:
        /// the program passes 0.
        /// </summary>
        public Clipper(int InitOptions = 0)
        {
        }

        /// <summary>
        /// A clip path always goes to AddClip whatever closed says; only subjects are split into
        /// closed and open by that flag. The return value is always true.
        /// </summary>
        public bool AddPaths(List<List<IntPoint>> ppg, PolyType polyType, bool closed)
        {
            C2.Paths64 paths = new C2.Paths64();
            foreach (List<IntPoint> path in ppg)
                paths.Add(ToPath64(path));
            if (polyType == PolyType.ptClip) m_Engine.AddClip(paths);
            else if (closed) m_Engine.AddSubject(paths);
            else m_Engine.AddOpenSubject(paths);
            return true;
        }

        /// <summary>
        /// Only Clipper2's closed-solution overload is used, and subjFillType picks the fill rule
        /// for the operation.
        /// </summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution,
            PolyFillType subjFillType = PolyFillType.pftEvenOdd, PolyFillType clipFillType = PolyFillType.pftEvenOdd)
        {
            C2.Paths64 closed = new C2.Paths64();
            bool ok = m_Engine.Execute(ToClipType(clipType), ToFillRule(subjFillType), closed);
            // The caller's list is cleared after the run, so it holds only this result and nothing
            // that was there before.
            solution.Clear();
            foreach (C2.Path64 path in closed)
                solution.Add(ToIntPoints(path));
            return ok;
        }

        public bool Execute(ClipType clipType, PolyTree polytree,
            PolyFillType subjFillType = PolyFillType.pftEvenOdd, PolyFillType clipFillType = PolyFillType.pftEvenOdd)
        {
            C2.PolyTree64 tree = new C2.PolyTree64();
            bool ok = m_Engine.Execute(ToClipType(clipType), ToFillRule(subjFillType), tree);
            // The tree is cleared and then passed as both the root node and the owner of the flat
            // node list.
            polytree.Clear();
            AddChilds(tree, polytree, polytree);
            return ok;
        }

        /// <summary>
        /// Walks depth first in pre-order. An outer ring with one hole gives the root one child,
        /// whose own child is the hole; the outer node is added to m_AllPolys first and the hole
        /// second.
        /// </summary>
        private static void AddChilds(C2.PolyPath64 from, PolyNode to, PolyTree tree)
        {
            for (int i = 0; i < from.Count; i++)
            {
                C2.PolyPath64 child = from.Child(i);
                PolyNode node = new PolyNode();
                node.m_polygon = ToIntPoints(child.Polygon);
                to.m_Childs.Add(node);
                tree.m_AllPolys.Add(node);
                AddChilds(child, node, tree);
            }
        }

        /// <summary>
        /// 0 when pt is outside, 1 inside, -1 on the outline.
        /// </summary>
        public static int PointInPolygon(IntPoint pt, List<IntPoint> path)
        {
            // IsInside maps to 1 and IsOn to -1. Every other result, meaning outside, maps to 0.
            switch (C2.Clipper.PointInPolygon(new C2.Point64(pt.X, pt.Y), ToPath64(path)))
            {
                case C2.PointInPolygonResult.IsInside: return 1;
                case C2.PointInPolygonResult.IsOn: return -1;
                default: return 0;
            }
        }

        /// <summary>
        /// True for a positive area, which is counter-clockwise with Y pointing up.
        /// </summary>
        public static bool Orientation(List<IntPoint> poly)
        {
            // A zero area, such as an empty or collinear path, also counts as true.
            return Area(poly) >= 0;
        }

        public static double Area(List<IntPoint> poly)
        {
            return C2.Clipper.Area(ToPath64(poly));
        }

        internal static C2.Path64 ToPath64(List<IntPoint> path)
        {
            // The capacity is preset to the point count, so the copy does not have to grow the
            // list.
            C2.Path64 ret = new C2.Path64(path.Count);
            foreach (IntPoint p in path)
                ret.Add(new C2.Point64(p.X, p.Y));
            return ret;
        }

        internal static List<IntPoint> ToIntPoints(C2.Path64 path)
        {
            List<IntPoint> ret = new List<IntPoint>(path.Count);
            foreach (C2.Point64 p in path)
                ret.Add(new IntPoint(p.X, p.Y));
            return ret;
        }

        private static C2.ClipType ToClipType(ClipType clipType)
        {
            switch (clipType)
            {
                case ClipType.ctIntersection: return C2.ClipType.Intersection;
                case ClipType.ctUnion: return C2.ClipType.Union;
                case ClipType.ctDifference: return C2.ClipType.Difference;
                // ctXor and any value not listed above map to Xor.
                default: return C2.ClipType.Xor;
            }
        }

        private static C2.FillRule ToFillRule(PolyFillType fillType)
        {
            switch (fillType)
            {
                case PolyFillType.pftNonZero: return C2.FillRule.NonZero;
                case PolyFillType.pftPositive: return C2.FillRule.Positive;
                case PolyFillType.pftNegative: return C2.FillRule.Negative;
                // pftEvenOdd and any value not listed above map to EvenOdd.
                default: return C2.FillRule.EvenOdd;
            }
        }
    }

    /// <summary>
    /// Call AddPaths one or more times, then Execute with the offset distance.
    /// </summary>
    public class ClipperOffset
    {
        private readonly C2.ClipperOffset m_Offset;

        public ClipperOffset(double miterLimit = 2.0, double arcTolerance = 0.25)
        {
            // The miter limit and arc tolerance are passed on to Clipper2 unchanged, defaulting to
            // 2.0 and 0.25.
            m_Offset = new C2.ClipperOffset(miterLimit, arcTolerance);
        }

        public double MiterLimit
        {
            get { return m_Offset.MiterLimit; }
            set { m_Offset.MiterLimit = value; }
        }

        public void AddPaths(List<List<IntPoint>> paths, JoinType joinType, EndType endType)
        {
            C2.Paths64 p = new C2.Paths64();
            foreach (List<IntPoint> path in paths)
                p.Add(Clipper.ToPath64(path));
            m_Offset.AddPaths(p, ToJoinType(joinType), ToEndType(endType));
        }

        /// <summary>
        /// delta is in the same integer units as the points: a positive value grows closed polygons
        /// and a negative one shrinks them. The caller's list is cleared and refilled.
        /// </summary>
        public void Execute(ref List<List<IntPoint>> solution, double delta)
        {
            C2.Paths64 result = new C2.Paths64();
            m_Offset.Execute(delta, result);
            solution.Clear();
            foreach (C2.Path64 path in result)
                solution.Add(Clipper.ToIntPoints(path));
        }

        private static C2.JoinType ToJoinType(JoinType joinType)
        {
            switch (joinType)
            {
                case JoinType.jtRound: return C2.JoinType.Round;
                case JoinType.jtMiter: return C2.JoinType.Miter;
                // jtSquare and any value not listed above map to Square.
                default: return C2.JoinType.Square;
            }
        }

        private static C2.EndType ToEndType(EndType endType)
        {
            switch (endType)
            {
                case EndType.etClosedPolygon: return C2.EndType.Polygon;
                case EndType.etClosedLine: return C2.EndType.Joined;
                case EndType.etOpenButt: return C2.EndType.Butt;
                case EndType.etOpenSquare: return C2.EndType.Square;
                // etOpenRound and any value not listed above map to Round.
                default: return C2.EndType.Round;
            }
        }
    }
}
