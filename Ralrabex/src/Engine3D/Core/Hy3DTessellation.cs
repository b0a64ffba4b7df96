/*
 * Turns polygon outlines into flat lists of triangle vertices, with three floats per vertex and
 * nine per triangle, along two routes. Triangulate3D feeds contours of x,y,z triples to the GLU
 * tessellator. Its static callbacks collect vertex indices into a shared static list, which is
 * then mapped back to coordinates. The Poly2Tri route first sorts 2D polygons into outers and the
 * holes inside them, converts each group into a Poly2Tri polygon, triangulates it and writes every
 * triangle at a fixed z. TriangulatePolygonWithZ and TriangulatePolygons2D wrap these routes for
 * Polygons input.
 */
using System.Collections.Generic;
using System.Linq;
using ClipperLib;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Slicer;
using OpenTK;
using OpenTK.Graphics;
using Poly2Tri;

namespace Ralrabex.Engine3D.Core
{
    public class Hy3DTessellation
    {
        private class GlFace
        {
            public List<int> indexList = new List<int>();
            public OpenTK.Graphics.OpenGL.BeginMode beginMode;

            public GlFace(int mode)
            {
                beginMode = (OpenTK.Graphics.OpenGL.BeginMode)mode;
            }
        }

        /// <summary>
        /// Indices of tessellated vertices, in the order GLU emits them. It is static because the
        /// GLU callbacks are static, so Triangulate3D clears it before each run.
        /// </summary>
        static List<int> mIndexList = new List<int>();
        /// <summary>
        /// Set by the error callback. Once it is true, the vertex callback stops appending, but
        /// indices gathered before that stay in mIndexList.
        /// </summary>
        static bool mError = false;

        /// <summary>
        /// Signatures that the GLU tessellator calls back through; Glu.TessCallback marshals each
        /// instance to a native function pointer.
        /// </summary>
        private delegate void BeginCallbackDelegate(int mode);
        private delegate void EndCallbackDelegate();
        private delegate void ErrorCallbackDelegate(int code);
        private delegate void VertexCallbackDelegate(System.IntPtr v);
        private delegate void VertexDataCallbackDelegate(System.IntPtr v);
        private delegate void EdgeFlagCallbackDelegate(int flag);

        /// <summary>
        /// Ignores the primitive mode. With an edge-flag callback registered, GLU emits only
        /// separate triangles, so the index list needs no fan or strip handling.
        /// </summary>
        public static void TessTrianglesBeginCallback(int mode)
        {
        }

        private static void TessEndCallback()
        {
        }

        /// <summary>
        /// Receives the per-vertex data pointer given to Glu.TessVertex, which here holds the
        /// vertex's running index. It records that index so the triangle can later be rebuilt from
        /// pointList.
        /// </summary>
        private static unsafe void TessTrianglesVertexCallback(System.IntPtr vertexIndex)
        {
            if (mError == false)
            {
                int* vertex = (int*)vertexIndex.ToPointer();
                int i = *vertex;
                mIndexList.Add(i);
            }
        }


        /// <summary>
        /// Registered only so that GLU outputs independent triangles; the flag value itself is not
        /// used.
        /// </summary>
        private static void TessEdgeFlagCallback(int flag)
        {
        }

        /// <summary>
        /// Marks the run as failed. Triangulate3D still returns the triangles formed from indices
        /// gathered before the error.
        /// </summary>
        private static void TessErrorCallback(int code)
        {
            mError = true;
        }

        /// <summary>
        /// Glu combine
        /// </summary>
        /* combine tesselated vertex */
        unsafe delegate void CombineCallbackDelegate(
            [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]double[] coordinates,
            [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 4)]double*[] vertexData,
            [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 4)]float[] weight,
            double** dataOut);

        static unsafe void CombineCallback(double[] coords, double*[] vertexData, float[] weight, double** outData)
        {
            mError = true;
        }

        /// <summary>
        /// Expects each array as x,y,z triples, one contour per array. Indices run on across
        /// contours: contours of 4 and 3 vertices get indices 0–3 and 4–6, and pointList holds all
        /// 7 points in that order. The result holds three floats for every recorded index.
        /// </summary>
        public static List<float> Triangulate3D(List<float[]> polygons)
        {
            System.IntPtr tess = Glu.NewTess();

            var pointList = new List<RHVector3>();
            var returnTriangleList = new List<float>();

            Glu.TessCallback(tess, TessCallback.Begin, new BeginCallbackDelegate(TessTrianglesBeginCallback));
            Glu.TessCallback(tess, TessCallback.End, new EndCallbackDelegate(TessEndCallback));
            Glu.TessCallback(tess, TessCallback.Error, new ErrorCallbackDelegate(TessErrorCallback));
            Glu.TessCallback(tess, TessCallback.Vertex, new VertexDataCallbackDelegate(TessTrianglesVertexCallback));
            Glu.TessCallback(tess, TessCallback.EdgeFlag, new EdgeFlagCallbackDelegate(TessEdgeFlagCallback));

            Glu.TessProperty(tess, TessParameter.TessWindingRule, 0d);

            // Clears the shared state left by any earlier call before any callback fires.
            mIndexList.Clear();
            mError = false;

            try
            {
                int index = 0;
                Glu.TessBeginPolygon(tess, System.IntPtr.Zero);

                for (int i = 0; i < polygons.Count; i++)
                {
                    float[] polygon = polygons[i];
                    Glu.TessBeginContour(tess);
                    // An element count not divisible by three leaves its trailing values unread.
                    for (int j = 0; j < polygon.Length / 3; j++)
                    {
                        double[] vertex = new double[3];
                        int c = j * 3;
                        vertex[0] = polygon[c + 0];
                        vertex[1] = polygon[c + 1];
                        vertex[2] = polygon[c + 2];
                        // The int index is the vertex data that GLU hands back to the vertex
                        // callback.
                        Glu.TessVertex(tess, vertex, index++);
                        pointList.Add(new RHVector3(vertex[0], vertex[1], vertex[2]));
                    }
                    Glu.TessEndContour(tess);
                }

                // Triangulation, and every callback, runs during TessEndPolygon.
                Glu.TessEndPolygon(tess);
                Glu.DeleteTess(tess);
            }
            catch (System.Exception)
            {
            }

            // Every recorded index refers to a point added above, so each group of three indices
            // becomes one triangle of nine floats. If an exception cut the run short, only the
            // indices gathered so far are converted.
            foreach (var index in mIndexList)
            {
                var point = pointList[index];
                returnTriangleList.Add(point.X);
                returnTriangleList.Add(point.Y);
                returnTriangleList.Add(point.Z);
            }

            return returnTriangleList;
        }
        /// <summary>
        /// Lifts each polygon to 3D at height z through Get3DPointsAsMiliFloatArray and passes all
        /// of them to Triangulate3D as contours of one polygon.
        /// </summary>
        public static List<float> TriangulatePolygonWithZ(Polygons polygons, float z)
        {
            var polygonHyList = new List<float[]>();

            for (int i = 0; i < polygons.Count; i++)
            {
                polygonHyList.Add(polygons[i].Get3DPointsAsMiliFloatArray(z));
            }
            return Triangulate3D(polygonHyList);
        }

        /// <summary>
        /// One outer outline plus the holes found inside it, each stored as a flat x,y float array.
        /// </summary>
        public class PolyWithHole
        {
            public float[] polygon;
            public List<float[]> holeList = new List<float[]>();
            public PolyWithHole(float[] pointArray)
            {
                polygon = pointArray;
            }
        }
        /// <summary>
        /// Polygons whose Orientation() is true become outers; every other polygon is a hole. A
        /// hole joins the first outer seen so far whose outline strictly contains the hole's first
        /// point (PointInPolygon returns 1 inside, -1 on the edge and 0 outside). Outers must
        /// therefore come before their holes, and a hole with no containing earlier outer is
        /// dropped. polygonList keeps the source outlines at the same indices as polyWithHoleList
        /// for this test.
        /// </summary>
        public static List<PolyWithHole> ConvertPolyWithHoleList(Polygons polygons)
        {
            var polyWithHoleList = new List<PolyWithHole>();
            var polygonList = new List<PolygonRef>();

            for (int i = 0; i < polygons.Count; i++)
            {
                if (polygons[i].Orientation())
                {
                    polyWithHoleList.Add(new PolyWithHole(polygons[i].GetPointsAsMiliFloatArray()));
                    polygonList.Add(polygons[i]);
                }
                else
                {
                    for (int j = 0; j < polyWithHoleList.Count; j++)
                    {
                        if (Clipper.PointInPolygon(polygons[i].Polygon[0], polygonList[j].Polygon) > 0)
                        {
                            polyWithHoleList[j].holeList.Add(polygons[i].GetPointsAsMiliFloatArray());
                            break;
                        }

                    }
                }

            }


            return polyWithHoleList;
        }

        private static List<PolygonPoint> ConvertPolygonPointList(float[] point2Array)
        {
            var polygonPointList = new List<PolygonPoint>();
            // Reads x,y pairs; with an odd length the last value is skipped.
            for (int i = 0; i < point2Array.Length / 2; i++)
            {
                int index = i * 2;
                polygonPointList.Add(new PolygonPoint(point2Array[index], point2Array[index + 1]));
            }
            return polygonPointList;
        }

        private static List<Poly2Tri.Polygon> ConvertPolyWithHoleListToPoly2TriList(List<PolyWithHole> polyWithHoleList)
        {
            var polygonList = new List<Poly2Tri.Polygon>();
            for (int i = 0; i < polyWithHoleList.Count; i++)
            {
                var pointList = ConvertPolygonPointList(polyWithHoleList[i].polygon);

                polygonList.Add(new Poly2Tri.Polygon(pointList));
                for (int j = 0; j < polyWithHoleList[i].holeList.Count; j++)
                {
                    var holePointList = ConvertPolygonPointList(polyWithHoleList[i].holeList[j]);
                    // Last() is the outer added just above, so each hole joins its own outer.
                    polygonList.Last().AddHole(new Poly2Tri.Polygon(holePointList));
                }

            }
            return polygonList;
        }

        private static List<Poly2Tri.Polygon> ConvertPolygon2DToPoly2TriList(Polygons polygons2d)
        {
            var triPolygonList = ConvertPolyWithHoleListToPoly2TriList(ConvertPolyWithHoleList(polygons2d));
            return triPolygonList;
        }

        /// <summary>
        /// Failures from Poly2Tri are swallowed per polygon; a failing polygon gives no triangles
        /// and the others keep theirs.
        /// </summary>
        private static List<float> TriangulateWithPoly2Tri(List<Poly2Tri.Polygon> list, float z)
        {
            // Triangulates each polygon in place; the triangles are read afterwards from its
            // Triangles list.
            for (int i = 0; i < list.Count; i++)
            {
                try
                {
                    P2T.Triangulate(list[i]);
                }
                catch (System.Exception)
                {
                }
            }

            var triangleList = new List<float>();

            for (int i = 0; i < list.Count; i++)
            {
                var polyWithHole = list[i];

                // Each triangle becomes nine floats: its three corners in Poly2Tri's order, all at
                // height z.
                for (int j = 0; j < polyWithHole.Triangles.Count; j++)
                {
                    var triPoly = polyWithHole.Triangles[j];
                    triangleList.Add(triPoly.Points[0].Xf);
                    triangleList.Add(triPoly.Points[0].Yf);
                    triangleList.Add(z);
                    triangleList.Add(triPoly.Points[1].Xf);
                    triangleList.Add(triPoly.Points[1].Yf);
                    triangleList.Add(z);
                    triangleList.Add(triPoly.Points[2].Xf);
                    triangleList.Add(triPoly.Points[2].Yf);
                    triangleList.Add(z);
                }
            }

            return triangleList;
        }

        /// <summary>
        /// Runs the full 2D route: group outers and holes, convert them to Poly2Tri, then
        /// triangulate at height z.
        /// </summary>
        public static List<float> TriangulatePolygons2D(Polygons polygons2d, float z)
        {
            return TriangulateWithPoly2Tri(ConvertPolygon2DToPoly2TriList(polygons2d), z);
        }
        /// <summary>
        /// Same as TriangulatePolygons2D, but starts from groups already paired with their holes,
        /// so the orientation and containment test is skipped.
        /// </summary>
        public static List<float> Triangulate2DPolyWithHoleList(List<PolyWithHole> poly2DWithHoleList, float z)
        {
            return TriangulateWithPoly2Tri(ConvertPolyWithHoleListToPoly2TriList(poly2DWithHoleList), z);
        }

    }
}
