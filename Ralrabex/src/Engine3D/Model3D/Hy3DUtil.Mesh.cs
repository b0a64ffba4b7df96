/*
 * Geometry helpers over flat float triangle lists with nine floats per triangle. They split a mesh
 * into connected parts by union-find over shared vertices, test whether a point lies inside a
 * model by ray-crossing parity, project a model onto the bed as Clipper outlines, and sweep 2D
 * rings with holes into a solid. RayHitsTriangle serves the inside test, while SignedArea and
 * AddTriangle serve the extrusion. The methods share no state: each reads its inputs and returns
 * new meshes, polygons or float arrays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ClipperLib;
using OpenTK;
using Ralrabex.Engine3D.Core;
using Ralrabex.ThirdParty.Slicer;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>Mesh helpers: splitting into parts, inside/outside tests, footprints and extrusion.</summary>
    internal partial class Hy3DUtil
    {
        /// <summary>
        /// Splits a triangle soup into its connected parts: triangles that share a vertex (within
        /// BuildVertexTopology's tolerance) belong to the same part.
        /// </summary>
        public static SimpleMesh[] SeparateModel(SimpleMesh mesh)
        {
            float[] vertices = mesh.vertices.ToArray();
            float[] normals = mesh.normals.ToArray();
            float[] topoVertices;
            uint[] topoIndex;
            // The code reads topoIndex as three merged vertex ids per triangle, in input order, so
            // entry f stands for the input vertex whose coordinates start at vertices[f * 3].
            BuildVertexTopology(vertices, out topoVertices, out topoIndex);

            // Union-find over merged vertices: every id starts as its own root.
            int[] parent = new int[topoVertices.Length / 3];
            for (int i = 0; i < parent.Length; i++)
                parent[i] = i;
            Func<int, int> find = null;
            // find returns the root and points each visited id straight at it, so later lookups
            // stay short.
            find = x => parent[x] == x ? x : (parent[x] = find(parent[x]));
            for (int f = 0; f + 2 < topoIndex.Length; f += 3)
            {
                int a = find((int)topoIndex[f]);
                // Hanging the roots of the other two corners under the first corner's root joins
                // the triangle's three vertices into one set. Two triangles sharing any merged
                // vertex therefore end up in one part.
                parent[find((int)topoIndex[f + 1])] = a;
                parent[find((int)topoIndex[f + 2])] = a;
            }

            Dictionary<int, SimpleMesh> parts = new Dictionary<int, SimpleMesh>();
            List<SimpleMesh> order = new List<SimpleMesh>();
            // This second pass runs after all unions are done, so each triangle sees its final
            // root.
            for (int f = 0; f + 2 < topoIndex.Length; f += 3)
            {
                int root = find((int)topoIndex[f]);
                SimpleMesh part;
                // A part is created at its root's first triangle. The order list keeps parts in
                // first-seen order, which enumerating a Dictionary does not promise.
                if (!parts.TryGetValue(root, out part))
                {
                    part = new SimpleMesh();
                    part.mBoundary = new RHBoundingBox();
                    parts.Add(root, part);
                    order.Add(part);
                }
                // The triangle's nine coordinates are copied whole into its part, and the part's
                // box grows by each corner.
                for (int k = f * 3; k < f * 3 + 9; k += 3)
                {
                    part.vertices.AddLast(vertices[k]);
                    part.vertices.AddLast(vertices[k + 1]);
                    part.vertices.AddLast(vertices[k + 2]);
                    part.mBoundary.Add(vertices[k], vertices[k + 1], vertices[k + 2]);
                    if (normals.Length == vertices.Length)
                    {
                        part.normals.AddLast(normals[k]);
                        part.normals.AddLast(normals[k + 1]);
                        part.normals.AddLast(normals[k + 2]);
                    }
                }
            }
            // An empty mesh gives an empty array, and a single connected piece gives one part.
            return order.ToArray();
        }

        /// <summary>Where a ray from o along d crosses triangle abc (Moller-Trumbore), as the ray parameter.</summary>
        private static bool RayHitsTriangle(Vector3 o, Vector3 d, Vector3 a, Vector3 b, Vector3 c, out float t)
        {
            t = 0;
            // This solves o + t*d = a + u*e1 + v*e2 for the barycentric u and v and the ray
            // parameter t.
            Vector3 e1 = b - a, e2 = c - a;
            Vector3 p = Vector3.Cross(d, e2);
            float det = Vector3.Dot(e1, p);
            // A determinant near zero means the ray runs parallel to the triangle's plane, which
            // counts as no hit.
            if (Math.Abs(det) < 1e-9f)
                return false;
            Vector3 s = o - a;
            float u = Vector3.Dot(s, p) / det;
            if (u < 0 || u > 1)
                return false;
            Vector3 q = Vector3.Cross(s, e1);
            float v = Vector3.Dot(d, q) / det;
            // The hit lies in the triangle only when u >= 0, v >= 0 and u + v <= 1.
            if (v < 0 || u + v > 1)
                return false;
            t = Vector3.Dot(e2, q) / det;
            // Only hits ahead of the origin count. Example: o = (0,0,-1), d = +Z and a triangle in
            // z = 0 covering the origin give t = 1, a hit.
            return t > 1e-6f;
        }

        /// <summary>
        /// Tells whether a point (in the model's eye space, as its modelview gives it) lies inside
        /// the model's closed surface: rays in rayCount directions count the crossings, an odd
        /// count means inside, and the majority decides. debug adds the rays to the model as lines.
        /// </summary>
        public static HyInOutState DistinguishPointInOutOfModel(Hy3DPrintModel model, RHVector3 pointInEye, int rayCount, bool debug)
        {
            float[] v = model.Mesh.GetVertices();
            if (v == null || v.Length < 9 || rayCount <= 0)
                return HyInOutState.Unknown;
            // The inverse modelview takes the eye-space point back into the coordinates of the raw
            // vertices, so the triangles need no transforming.
            RHVector3 local = HyMath.TransformVector(Matrix4.Invert(model.ModelviewMat), pointInEye);
            Vector3 o = local.asVector3();
            Vector3[] dirs = { Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ, -Vector3.UnitX, -Vector3.UnitY, -Vector3.UnitZ };
            int inside = 0;
            for (int r = 0; r < rayCount; r++)
            {
                // Each ray is tilted off its axis by an offset that grows with r, so the seventh
                // ray differs from the first although both start from +X.
                Vector3 d = dirs[r % dirs.Length] + new Vector3(0.0013f * (r + 1), 0.0007f * (r + 1), 0.0011f * (r + 1));
                int crossings = 0;
                // Every triangle is tested against every ray, so the cost is rayCount times the
                // triangle count.
                for (int i = 0; i + 8 < v.Length; i += 9)
                {
                    float t;
                    if (RayHitsTriangle(o, d, new Vector3(v[i], v[i + 1], v[i + 2]), new Vector3(v[i + 3], v[i + 4], v[i + 5]), new Vector3(v[i + 6], v[i + 7], v[i + 8]), out t))
                        crossings++;
                }
                if (crossings % 2 == 1)
                    inside++;
                if (debug)
                    model.AddChild(CreateRandomLine((Hy3DControl)model.Context, local, new RHVector3(o + d * 1000f)));
            }
            // A strict majority is needed: with rayCount 4, two inside votes give Outside.
            return inside * 2 > rayCount ? HyInOutState.Inside : HyInOutState.Outside;
        }

        /// <summary>
        /// The model's footprint on the bed as outlines in micrometres, moved so that the centre
        /// of its box is at center and grown by margin micrometres. Outlines smaller than
        /// minSize x minSize micrometres are dropped.
        /// </summary>
        public static Polygons MakePolygonFromModel(PointF center, Hy3DPrintModel model, int minSize, int margin)
        {
            float[] v = new float[model.GetVerticesCount()];
            model.GetTransformedVertices(ref v, 0, new RHVector3(), model.Parent is Hy3DModel ? ((Hy3DModel)model.Parent).RetrieveAncestorMatrix() : Matrix4.Identity);
            RHBoundingBox box = new RHBoundingBox();
            for (int i = 0; i + 2 < v.Length; i += 3)
                box.Add(v[i], v[i + 1], v[i + 2]);
            // Without vertices the box stays empty and no outlines are returned.
            if (box.IsEmpty)
                return new Polygons();
            // dx and dy move the box centre onto center. Example: a box x from 10 to 30 with
            // center.X 100 gives dx = 80.
            double dx = center.X - (box.xMin + box.xMax) / 2, dy = center.Y - (box.yMin + box.yMax) / 2;

            Polygons triangles = new Polygons();
            for (int i = 0; i + 8 < v.Length; i += 9)
            {
                List<IntPoint> tri = new List<IntPoint>();
                for (int k = 0; k < 9; k += 3)
                    tri.Add(new IntPoint((long)Math.Round((v[i + k] + dx) * 1000), (long)Math.Round((v[i + k + 1] + dy) * 1000)));
                double area = Clipper.Area(tri);
                // Triangles seen edge-on, such as vertical walls, have zero area and add nothing
                // to the footprint.
                if (area == 0)
                    continue;
                // Reversing the clockwise triangles gives every one the same winding before the
                // union.
                if (area < 0)
                    tri.Reverse();
                triangles.Add(tri);
            }
            Polygons outline = triangles.UnionPolygon;
            if (margin != 0)
                outline = outline.Offset(margin);

            Polygons result = new Polygons();
            for (int i = 0; i < outline.Count; i++)
                if (Math.Abs(Clipper.Area(outline[i].Polygon)) >= (double)minSize * minSize)
                    result.Add(outline[i].Polygon);
            return result;
        }

        /// <summary>
        /// Shoelace sum over x,y pairs, positive for a counter-clockwise ring with y up. Example:
        /// the square (0,0),(1,0),(1,1),(0,1) gives 1.
        /// </summary>
        private static float SignedArea(float[] ring)
        {
            double a = 0;
            int n = ring.Length / 2;
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                a += ring[i * 2] * ring[j * 2 + 1] - ring[j * 2] * ring[i * 2 + 1];
            }
            return (float)(a / 2);
        }

        /// <summary>
        /// Corner order sets the facing, so callers pass corners in the winding they want.
        /// </summary>
        private static void AddTriangle(List<float> v, Vector3 a, Vector3 b, Vector3 c)
        {
            v.Add(a.X); v.Add(a.Y); v.Add(a.Z);
            v.Add(b.X); v.Add(b.Y); v.Add(b.Z);
            v.Add(c.X); v.Add(c.Y); v.Add(c.Z);
        }

        /// <summary>
        /// Sweeps flat outlines with holes (x,y pairs at z 0) along dir into a solid: the side
        /// walls, and with closed the cap at z 0 and the cap moved by dir. Triangles face out.
        /// </summary>
        public static float[] ExtrudePolygonWithHole(List<Hy3DTessellation.PolyWithHole> polygons, RHVector3 dir, bool closed)
        {
            List<float> v = new List<float>();
            Vector3 d = dir.asVector3();
            // A sweep toward negative Z mirrors the walls, so the corner order below flips to keep
            // them facing out.
            bool down = d.Z < 0;
            foreach (Hy3DTessellation.PolyWithHole poly in polygons)
            {
                List<float[]> rings = new List<float[]> { poly.polygon };
                // Ring 0 is the outer outline and the rest are its holes.
                rings.AddRange(poly.holeList);
                for (int r = 0; r < rings.Count; r++)
                {
                    float[] ring = rings[r];
                    int n = ring.Length / 2;
                    // the outline runs counter-clockwise and holes clockwise; walls face to the right
                    bool ccw = SignedArea(ring) > 0;
                    bool wantCcw = r == 0;
                    for (int i = 0; i < n; i++)
                    {
                        int j = (i + 1) % n;
                        Vector3 a = new Vector3(ring[i * 2], ring[i * 2 + 1], 0);
                        Vector3 b = new Vector3(ring[j * 2], ring[j * 2 + 1], 0);
                        // Swapping reverses the edge, so each ring runs in the direction the wall
                        // winding expects, whatever order it was stored in.
                        if (ccw != wantCcw) { Vector3 t = a; a = b; b = t; }
                        // Each edge gives the quad a, b, b+d, a+d as two triangles. Going upward,
                        // a, b, b+d makes an edge along +X of a counter-clockwise outline face -Y,
                        // outward.
                        if (down)
                        {
                            AddTriangle(v, a, b + d, b);
                            AddTriangle(v, a, a + d, b + d);
                        }
                        else
                        {
                            AddTriangle(v, a, b, b + d);
                            AddTriangle(v, a, b + d, a + d);
                        }
                    }
                }
            }

            if (closed)
            {
                // Caps come from triangulating the same rings at z 0. Each triangle is written
                // twice, at z 0 and moved by dir, in opposite windings.
                List<float> cap = Hy3DTessellation.Triangulate2DPolyWithHoleList(polygons, 0);
                for (int i = 0; i + 8 < cap.Count; i += 9)
                {
                    Vector3 a = new Vector3(cap[i], cap[i + 1], cap[i + 2]);
                    Vector3 b = new Vector3(cap[i + 3], cap[i + 4], cap[i + 5]);
                    Vector3 c = new Vector3(cap[i + 6], cap[i + 7], cap[i + 8]);
                    // the cap at z 0 faces away from the sweep, the moved cap faces along it
                    bool up = Vector3.Cross(b - a, c - a).Z > 0;
                    // Example: an upward-facing cap triangle in an upward sweep is reversed at z 0
                    // so it faces down, while its moved copy keeps facing up.
                    if (up == down)
                    {
                        AddTriangle(v, a, b, c);
                        AddTriangle(v, a + d, c + d, b + d);
                    }
                    else
                    {
                        AddTriangle(v, a, c, b);
                        AddTriangle(v, a + d, b + d, c + d);
                    }
                }
            }
            // With closed false, only the side walls are returned.
            return v.ToArray();
        }
    }
}
