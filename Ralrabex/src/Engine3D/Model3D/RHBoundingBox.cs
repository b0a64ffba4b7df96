/*
 * Keeps a min and a max per axis in doubles. Clear sets the mins to double.MaxValue and the maxes
 * to double.MinValue, so the first Add sets both ends of every axis. Size, Center and the corner
 * points read as zero vectors while the box is empty.
 */
using System;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// Axis-aligned bounding box that grows as points or other boxes are added. Empty until the
    /// first Add; an empty box has zero Size and does not intersect anything.
    /// </summary>
    public class RHBoundingBox
    {
        public double xMin, xMax, yMin, yMax, zMin, zMax;

        public object Owner { get; set; }

        public RHBoundingBox() : this(null) { }

        public RHBoundingBox(object owner)
        {
            Owner = owner;
            Clear();
        }

        public bool IsEmpty
        {
            // Only x is checked, because every Add updates all three axes together.
            get { return xMin > xMax; }
        }

        public void Clear()
        {
            xMin = yMin = zMin = double.MaxValue;
            xMax = yMax = zMax = double.MinValue;
        }

        public void Add(double x, double y, double z)
        {
            xMin = Math.Min(xMin, x); xMax = Math.Max(xMax, x);
            yMin = Math.Min(yMin, y); yMax = Math.Max(yMax, y);
            zMin = Math.Min(zMin, z); zMax = Math.Max(zMax, z);
        }

        public void Add(RHVector3 p)
        {
            if (p != null)
                Add(p.X, p.Y, p.Z);
        }

        public void Add(RHBoundingBox b)
        {
            if (b == null || b.IsEmpty)
                return;
            // Adding the two corners of a non-empty box is enough to cover it. An empty box is
            // skipped because its inverted extremes would stretch this box to the double limits.
            Add(b.xMin, b.yMin, b.zMin);
            Add(b.xMax, b.yMax, b.zMax);
        }

        public RHVector3 MinPoint
        {
            get { return IsEmpty ? new RHVector3() : new RHVector3(xMin, yMin, zMin); }
        }

        public RHVector3 MaxPoint
        {
            get { return IsEmpty ? new RHVector3() : new RHVector3(xMax, yMax, zMax); }
        }

        public RHVector3 Size
        {
            get { return MaxPoint.Sub(MinPoint); }
        }

        public RHVector3 Center
        {
            // Min (0,0,0) and max (10,4,2) give a center of (5,2,1). The result is narrowed to
            // float through RHVector3.
            get { return MinPoint.Add(MaxPoint).Div(2f); }
        }

        /// <summary>True when the boxes overlap or touch.</summary>
        public bool IntersectsBox(RHBoundingBox b)
        {
            if (b == null || IsEmpty || b.IsEmpty)
                return false;
            // The comparison uses <=, so boxes that share only a face or an edge count as
            // intersecting.
            return xMin <= b.xMax && b.xMin <= xMax
                && yMin <= b.yMax && b.yMin <= yMax
                && zMin <= b.zMax && b.zMin <= zMax;
        }
    }
}
