using System;
using System.Collections.Generic;
using ClipperLib;

namespace Ralrabex.ThirdParty.Slicer
{
    /// <summary>
    /// A view of one path held by Polygons: changes made through it change that path.
    /// Coordinates are integer micrometres.
    /// </summary>
    public class PolygonRef
    {
        private readonly List<IntPoint> mPolygon;

        public PolygonRef(List<IntPoint> polygon)
        {
            mPolygon = polygon;
        }

        public List<IntPoint> Polygon { get { return mPolygon; } }

        public int Count { get { return mPolygon.Count; } }

        public IntPoint this[int index]
        {
            get { return mPolygon[index]; }
        }

        public void SetPolygon(List<IntPoint> points)
        {
            mPolygon.Clear();
            mPolygon.AddRange(points);
        }

        /// <summary>
        /// True for an outer contour (counter-clockwise), false for a hole.
        /// </summary>
        public bool Orientation() { return Clipper.Orientation(mPolygon); }

        public void Reverse() { mPolygon.Reverse(); }

        /// <summary>
        /// x,y pairs in millimetres.
        /// </summary>
        public float[] GetPointsAsMiliFloatArray()
        {
            float[] ret = new float[mPolygon.Count * 2];
            for (int i = 0; i < mPolygon.Count; i++)
            {
                ret[i * 2] = mPolygon[i].X / 1000.0f;
                ret[i * 2 + 1] = mPolygon[i].Y / 1000.0f;
            }
            return ret;
        }

        /// <summary>
        /// x,y,z triples: x and y in millimetres, z as given.
        /// </summary>
        public float[] Get3DPointsAsMiliFloatArray(float z)
        {
            float[] ret = new float[mPolygon.Count * 3];
            for (int i = 0; i < mPolygon.Count; i++)
            {
                ret[i * 3] = mPolygon[i].X / 1000.0f;
                ret[i * 3 + 1] = mPolygon[i].Y / 1000.0f;
                ret[i * 3 + 2] = z;
            }
            return ret;
        }
    }

    /// <summary>
    /// A 2D rotation applied to integer points.
    /// </summary>
    public class PointMatrix
    {
        private readonly double[] mMatrix = { 1, 0, 0, 1 };

        public PointMatrix(double rotationDegrees)
        {
            double r = rotationDegrees / 180.0 * Math.PI;
            mMatrix[0] = Math.Cos(r);
            mMatrix[1] = -Math.Sin(r);
            mMatrix[2] = -mMatrix[1];
            mMatrix[3] = mMatrix[0];
        }

        public IntPoint apply(IntPoint p)
        {
            return new IntPoint((long)Math.Round(p.X * mMatrix[0] + p.Y * mMatrix[1]), (long)Math.Round(p.X * mMatrix[2] + p.Y * mMatrix[3]));
        }

        public IntPoint unapply(IntPoint p)
        {
            return new IntPoint((long)Math.Round(p.X * mMatrix[0] + p.Y * mMatrix[2]), (long)Math.Round(p.X * mMatrix[1] + p.Y * mMatrix[3]));
        }
    }

    public static class Util
    {
        public static long Length(IntPoint p)
        {
            return (long)Math.Sqrt((double)p.X * p.X + (double)p.Y * p.Y);
        }
    }
}
