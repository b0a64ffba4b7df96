// Stand-in for Poly2Tri's core (TriangulationPoint, PolygonPoint, DelaunayTriangle, Polygon,
// TriangulationContext, P2T), which no registry serves. It keeps the members the program calls and
// hands the constrained Delaunay triangulation on to NuGet's Clipper2 package.
using System;
using System.Collections.Generic;
using C2 = Clipper2Lib;

namespace Poly2Tri
{
    public class TriangulationPoint
    {
        /// <summary>
        /// The fields are public, so a caller can move a point after it has been handed to a
        /// Polygon.
        /// </summary>
        public double X, Y;

        public TriangulationPoint(double x, double y)
        {
            X = x; Y = y;
        }

        /// <summary>
        /// Narrowed to float, so coordinates beyond about seven significant digits lose precision.
        /// </summary>
        public float Xf { get { return (float)X; } }
        public float Yf { get { return (float)Y; } }
    }

    public class PolygonPoint : TriangulationPoint
    {
        public PolygonPoint(double x, double y) : base(x, y) { }
    }

    public class DelaunayTriangle
    {
        /// <summary>
        /// readonly fixes the array but not its three entries, which can still be replaced.
        /// </summary>
        public readonly TriangulationPoint[] Points;

        public DelaunayTriangle(TriangulationPoint p1, TriangulationPoint p2, TriangulationPoint p3)
        {
            Points = new TriangulationPoint[] { p1, p2, p3 };
        }
    }

    /// <summary>
    /// An outline with holes; the winding of either does not matter.
    /// </summary>
    public class Polygon : Triangulatable
    {
        /// <summary>
        /// AddRange copies the references, not the points: later changes to the caller's list don't
        /// reach here, but moving one of its points does.
        /// </summary>
        private readonly List<TriangulationPoint> mPoints = new List<TriangulationPoint>();
        private readonly List<Polygon> mHoles = new List<Polygon>();
        private readonly List<DelaunayTriangle> mTriangles = new List<DelaunayTriangle>();

        public Polygon(IList<PolygonPoint> points)
        {
            mPoints.AddRange(points);
        }

        public void AddHole(Polygon poly)
        {
            mHoles.Add(poly);
        }

        public IList<TriangulationPoint> Points { get { return mPoints; } }
        public IList<DelaunayTriangle> Triangles { get { return mTriangles; } }
        public TriangulationMode TriangulationMode { get { return TriangulationMode.Polygon; } }

        /// <summary>
        /// Only each hole's own points are added; holes added to a hole are not.
        /// </summary>
        public void Prepare(TriangulationContext tcx)
        {
            tcx.AddContour(mPoints, true);
            foreach (Polygon hole in mHoles)
                tcx.AddContour(hole.mPoints, false);
        }

        public void AddTriangle(DelaunayTriangle t) { mTriangles.Add(t); }
        public void AddTriangles(IEnumerable<DelaunayTriangle> list) { mTriangles.AddRange(list); }
        public void ClearTriangles() { mTriangles.Clear(); }
    }

    /// <summary>
    /// Gathers the contours of one shape: the outline counter-clockwise, the holes clockwise.
    /// </summary>
    public class TriangulationContext
    {
        /// <summary>
        /// Coordinates are kept to this many decimal places while triangulating.
        /// </summary>
        private const int DecimalPlaces = 4;
        private readonly C2.PathsD mContours = new C2.PathsD();

        public void AddContour(IList<TriangulationPoint> points, bool outline)
        {
            C2.PathD path = new C2.PathD(points.Count);
            foreach (TriangulationPoint p in points)
                path.Add(new C2.PointD(p.X, p.Y));
            // Outlines need a positive area and holes a negative one. An outline given clockwise
            // has a negative area, so the test is false != true and the path is reversed. A
            // zero-area path counts as negative.
            if ((C2.Clipper.Area(path) > 0) != outline)
                path.Reverse();
            mContours.Add(path);
        }

        public void Triangulate(Triangulatable t)
        {
            // Cleared first so that a reused context triangulates only the shape at hand.
            mContours.Clear();
            t.Prepare(this);
            C2.PathsD triangles;
            C2.TriangulateResult result = C2.Clipper.Triangulate(mContours, DecimalPlaces, out triangles, true);
            // A failure throws before ClearTriangles, so the polygon keeps the triangles it had.
            if (result != C2.TriangulateResult.success)
                throw new InvalidOperationException("Triangulation failed: " + result);
            t.ClearTriangles();
            // Each result path gives one triangle from its first three points. The points are new
            // objects, so they can't be matched to the input points by reference.
            foreach (C2.PathD tri in triangles)
                t.AddTriangle(new DelaunayTriangle(new TriangulationPoint(tri[0].x, tri[0].y),
                    new TriangulationPoint(tri[1].x, tri[1].y), new TriangulationPoint(tri[2].x, tri[2].y)));
        }
    }

    public static class P2T
    {
        /// <summary>
        /// A new context is used for each call, so nothing carries over between shapes.
        /// </summary>
        public static void Triangulate(Triangulatable t)
        {
            new TriangulationContext().Triangulate(t);
        }
    }
}
