using System;
using System.Collections.Generic;

namespace Ralrabex.ThirdParty.Slicer
{
    /// <summary>
    /// A point in integer micrometres.
    /// </summary>
    public struct Point3
    {
        public int X;
        public int Y;
        public int Z;

        public Point3(int x, int y, int z)
        {
            X = x; Y = y; Z = z;
        }
    }

    /// <summary>
    /// Size and lowest corner of the sliced mesh.
    /// </summary>
    public class OptimizedModel
    {
        public Point3 ModelSize;
        public Point3 ModelMin;
    }

    public class OptimizedPoint3
    {
        public Point3 P;
    }

    /// <summary>
    /// A triangle: its three point indices and, for each edge index[i] to index[i+1], the face on
    /// the other side of that edge (-1 where there is none).
    /// </summary>
    public class OptimizedFace
    {
        public int[] index = new int[3];
        public int[] touching = { -1, -1, -1 };
    }

    /// <summary>
    /// A triangle mesh with shared points and known neighbours, ready for slicing.
    /// </summary>
    public class OptimizedVolume
    {
        public OptimizedModel Model = new OptimizedModel();
        public List<OptimizedPoint3> Points = new List<OptimizedPoint3>();
        public List<OptimizedFace> Faces = new List<OptimizedFace>();

        /// <summary>
        /// Every three vertices make one face; equal vertices become one point.
        /// </summary>
        public OptimizedVolume(IList<Point3> triangleVertices)
        {
            var pointIndex = new Dictionary<Point3, int>();
            var edgeFaces = new Dictionary<(int, int), int>();
            for (int v = 0; v + 2 < triangleVertices.Count; v += 3)
            {
                OptimizedFace face = new OptimizedFace();
                for (int i = 0; i < 3; i++)
                {
                    Point3 p = triangleVertices[v + i];
                    if (!pointIndex.TryGetValue(p, out face.index[i]))
                    {
                        face.index[i] = pointIndex[p] = Points.Count;
                        Points.Add(new OptimizedPoint3 { P = p });
                    }
                }
                // A face whose points are not all different has no area and cuts no slice.
                if (face.index[0] == face.index[1] || face.index[1] == face.index[2] || face.index[0] == face.index[2])
                    continue;
                Faces.Add(face);
            }
            for (int f = 0; f < Faces.Count; f++)
            {
                for (int i = 0; i < 3; i++)
                    edgeFaces[(Faces[f].index[i], Faces[f].index[(i + 1) % 3])] = f;
            }
            for (int f = 0; f < Faces.Count; f++)
            {
                // The neighbour runs the shared edge the other way.
                for (int i = 0; i < 3; i++)
                {
                    int other;
                    if (edgeFaces.TryGetValue((Faces[f].index[(i + 1) % 3], Faces[f].index[i]), out other))
                        Faces[f].touching[i] = other;
                }
            }
            if (Points.Count == 0)
                return;
            Point3 min = Points[0].P, max = Points[0].P;
            foreach (OptimizedPoint3 p in Points)
            {
                min = new Point3(Math.Min(min.X, p.P.X), Math.Min(min.Y, p.P.Y), Math.Min(min.Z, p.P.Z));
                max = new Point3(Math.Max(max.X, p.P.X), Math.Max(max.Y, p.P.Y), Math.Max(max.Z, p.P.Z));
            }
            Model.ModelMin = min;
            Model.ModelSize = new Point3(max.X - min.X, max.Y - min.Y, max.Z - min.Z);
        }
    }
}
