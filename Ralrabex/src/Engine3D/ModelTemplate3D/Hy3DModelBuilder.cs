/*
 * Builds triangle meshes as flat float arrays, three floats per vertex and nine per triangle, from
 * closed rings of points. A ring from MakeCircle repeats its first point at the end, and the fan,
 * shaft, cone and loft builders rely on that closing point to form the last side.
 * MakeCylinderGeometry combines rings, a shaft and caps into a Hy3DGeometry, which stores named
 * Hy3DMeshPart arrays that can be fetched, merged, transformed or removed.
 * MakeInterpolatedCirclePolygon and DivInterpolatedPolygon insert rings between given rings, and
 * LoftPolygonSurface joins consecutive rings with shaft meshes.
 */
using System;
using System.Collections.Generic;
using Ralrabex.Engine3D.Core;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Slicer;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.ModelTemplate3D
{
    public class Hy3DModelBuilder
    {
        /// <summary>
        /// Returns n+1 points counter-clockwise in the XY plane at z 0, then shifted by offset. The
        /// last point is at 360 degrees, so it matches the first up to float rounding and closes
        /// the ring. Example: n 4 and radius 1 give (1,0), (0,1), (-1,0), (0,-1) and back to (1,0),
        /// which is 15 floats.
        /// </summary>
        public static float[] MakeCircle(float radius, int n, RHVector3 offset = null)
        {
            var vectorArray = new float[(n + 1) * 3];
            var degree = 360.0f / n;

            for (int i = 0; i < n + 1; i++)
            {
                var angle = HyMath.ToRadian(degree * i);
                vectorArray[i * 3 + 0] = (float)Math.Cos(angle) * radius;
                vectorArray[i * 3 + 1] = (float)Math.Sin(angle) * radius;
                vectorArray[i * 3 + 2] = 0.0f;

                if (offset != null)
                {
                    vectorArray[i * 3 + 0] += offset.X;
                    vectorArray[i * 3 + 1] += offset.Y;
                    vectorArray[i * 3 + 2] += offset.Z;
                }
            }
            return vectorArray;
        }

        /// <summary>
        /// Returns a new array in which each x,y,z triple has been passed through
        /// HyMath.TransformVector; the input array is left unchanged. The length must be a multiple
        /// of three.
        /// </summary>
        public static float[] TransformVectorArray(float[] vectorArray, Matrix4 mat)
        {
            var newArray = new float[vectorArray.Length];
            for (int i = 0; i < vectorArray.Length; i += 3)
            {
                var p = HyMath.TransformVector(mat, new RHVector3(vectorArray[i + 0], vectorArray[i + 1], vectorArray[i + 2]));

                newArray[i + 0] = p.X;
                newArray[i + 1] = p.Y;
                newArray[i + 2] = p.Z;
            }

            return newArray;
        }

        /// <summary>
        /// Reverses the vertex order, which flips the winding of the ring. Example: A,B,C becomes
        /// C,B,A, and each triple keeps its own x,y,z order.
        /// </summary>
        public static float[] ReversePolygon(float[] array)
        {
            var newArray = new float[array.Length];
            for (int i = 0; i < array.Length / 3; i++)
            {
                newArray[((array.Length / 3) - 1 - i) * 3 + 0] = array[i * 3 + 0];
                newArray[((array.Length / 3) - 1 - i) * 3 + 1] = array[i * 3 + 1];
                newArray[((array.Length / 3) - 1 - i) * 3 + 2] = array[i * 3 + 2];
            }
            return newArray;
        }

        /// <summary>
        /// Fans triangles from the centroid to each side of a closed ring. For k points it gives
        /// k-1 triangles, each made of the center, point i and point i+1. Winding follows the
        /// ring's order, so reversing the ring turns the cap the other way.
        /// </summary>
        public static float[] MakeSolidCircleMesh(float[] circleArray)
        {
            var centerPoint = new RHVector3();
            for (int i = 0; i < circleArray.Length; i += 3)
            {
                centerPoint.X += circleArray[i];
                centerPoint.Y += circleArray[i + 1];
                centerPoint.Z += circleArray[i + 2];
            }

            // The average divides by every listed point, the repeated closing point included.
            centerPoint.DivInternal(circleArray.Length / 3);

            var mesh = new float[((circleArray.Length / 3) - 1) * 9];

            for (int i = 0; i < (circleArray.Length / 3) - 1; i++)
            {
                var index = i * 9;
                var c = i * 3;
                var o = (i + 1) * 3;

                mesh[index + 0] = centerPoint.X;
                mesh[index + 1] = centerPoint.Y;
                mesh[index + 2] = centerPoint.Z;
                mesh[index + 3] = circleArray[c + 0];
                mesh[index + 4] = circleArray[c + 1];
                mesh[index + 5] = circleArray[c + 2];
                mesh[index + 6] = circleArray[o + 0];
                mesh[index + 7] = circleArray[o + 1];
                mesh[index + 8] = circleArray[o + 2];
            }
            return mesh;
        }

        /// <summary>
        /// Joins two rings of the same point count with two triangles per side: (cap1 i, cap2 i,
        /// cap1 i+1) and (cap1 i+1, cap2 i, cap2 i+1). Example: rings of 5 points give 4 sides, 8
        /// triangles and 72 floats. cap2 needs at least as many points as cap1.
        /// </summary>
        public static float[] MakeCylinderShaftMesh(float[] cap1, float[] cap2)
        {
            var mesh = new float[((cap1.Length / 3) - 1) * 18];
            for (int i = 0; i < (cap1.Length / 3) - 1; i++)
            {
                var index = i * 18;
                var c = i * 3;
                var o = (i + 1) * 3;

                mesh[index + 0] = cap1[c + 0];
                mesh[index + 1] = cap1[c + 1];
                mesh[index + 2] = cap1[c + 2];
                mesh[index + 3] = cap2[c + 0];
                mesh[index + 4] = cap2[c + 1];
                mesh[index + 5] = cap2[c + 2];
                mesh[index + 6] = cap1[o + 0];
                mesh[index + 7] = cap1[o + 1];
                mesh[index + 8] = cap1[o + 2];

                mesh[index + 9] = cap1[o + 0];
                mesh[index + 10] = cap1[o + 1];
                mesh[index + 11] = cap1[o + 2];
                mesh[index + 12] = cap2[c + 0];
                mesh[index + 13] = cap2[c + 1];
                mesh[index + 14] = cap2[c + 2];
                mesh[index + 15] = cap2[o + 0];
                mesh[index + 16] = cap2[o + 1];
                mesh[index + 17] = cap2[o + 2];
            }

            return mesh;
        }

        /// <summary>
        /// With topOrg false, the bottom ring sits at the origin and the top at +height; with true,
        /// the top sits at the origin and the bottom at -height. Parts are added under the names
        /// Shaft, TopCap and BottomCap, which GetMesh and Remove look up.
        /// </summary>
        public static Hy3DGeometry MakeCylinderGeometry(float topRadius, float bottomRadius, float height, int nSide, bool topOrg = false, bool capTop = true, bool capBottom = true)
        {
            float[] topCircle;
            float[] bottomCircle;

            if (!topOrg)
            {
                topCircle = MakeCircle(topRadius, nSide, new RHVector3(0, 0, height));
                bottomCircle = MakeCircle(bottomRadius, nSide);
            }
            else
            {
                topCircle = MakeCircle(topRadius, nSide);
                bottomCircle = MakeCircle(bottomRadius, nSide, new RHVector3(0, 0, -height));
            }

            var shaftMesh = MakeCylinderShaftMesh(topCircle, bottomCircle);
            var geometry = new Hy3DGeometry("Cylinder");
            geometry.Add("Shaft", shaftMesh);

            if (capTop)
            {
                var topCapMesh = MakeSolidCircleMesh(topCircle);
                geometry.Add("TopCap", topCapMesh);
            }

            if (capBottom)
            {
                // The bottom ring is reversed so its fan winds opposite to the top cap.
                var bottomCapMesh = MakeSolidCircleMesh(ReversePolygon(bottomCircle));
                geometry.Add("BottomCap", bottomCapMesh);
            }

            return geometry;
        }

        /// <summary>
        /// Undoes MakeSolidCircleMesh. It takes the second corner of each fan triangle as the ring
        /// points, then appends the last triangle's third corner to close the ring. Example: a
        /// 36-float fan of 4 triangles gives 5 points, which is 15 floats.
        /// </summary>
        public static float[] ExtractCircleFromCircleMesh(float[] circleMesh)
        {
            var newArray = new float[((circleMesh.Length / 9) + 1) * 3];

            for (int i = 0; i < circleMesh.Length / 9; i++)
            {
                var index = i * 3;
                var iIndex = i * 9;
                newArray[index + 0] = circleMesh[iIndex + 3];
                newArray[index + 1] = circleMesh[iIndex + 4];
                newArray[index + 2] = circleMesh[iIndex + 5];
            }

            newArray[newArray.Length - 3] = circleMesh[circleMesh.Length - 3];
            newArray[newArray.Length - 2] = circleMesh[circleMesh.Length - 2];
            newArray[newArray.Length - 1] = circleMesh[circleMesh.Length - 1];

            return newArray;
        }

        /// <summary>
        /// Expands an indexed triangle list into a flat array of three floats per index, with
        /// offset added to every vertex. indices.Length must be a multiple of three. invert swaps
        /// each triangle's first and third corners, which reverses its winding; the middle corner
        /// stays in place.
        /// </summary>
        public static float[] BuildStreamedMesh(RHVector3[] vertices, ushort[] indices, RHVector3 offset = null, bool invert = false)
        {
            var newArray = new float[indices.Length * 3];
            for (int i = 0; i < indices.Length; i += 3)
            {
                var vertex1 = new RHVector3(vertices[indices[i + 0]]);
                var vertex2 = new RHVector3(vertices[indices[i + 1]]);
                var vertex3 = new RHVector3(vertices[indices[i + 2]]);

                if (offset != null)
                {
                    vertex1.AddInternal(offset);
                    vertex2.AddInternal(offset);
                    vertex3.AddInternal(offset);
                }

                // i counts indices, so the float offsets of the three corners are i*3, (i+1)*3 and
                // (i+2)*3. Example: i 3 writes floats 9, 12 and 15 onward.
                var i0 = i * 3;
                var i1 = (i + 1) * 3;
                var i2 = (i + 2) * 3;

                newArray[i1 + 0] = vertex2.X;
                newArray[i1 + 1] = vertex2.Y;
                newArray[i1 + 2] = vertex2.Z;

                if (invert)
                {
                    newArray[i0 + 0] = vertex3.X;
                    newArray[i0 + 1] = vertex3.Y;
                    newArray[i0 + 2] = vertex3.Z;

                    newArray[i2 + 0] = vertex1.X;
                    newArray[i2 + 1] = vertex1.Y;
                    newArray[i2 + 2] = vertex1.Z;
                }
                else
                {
                    newArray[i0 + 0] = vertex1.X;
                    newArray[i0 + 1] = vertex1.Y;
                    newArray[i0 + 2] = vertex1.Z;

                    newArray[i2 + 0] = vertex3.X;
                    newArray[i2 + 1] = vertex3.Y;
                    newArray[i2 + 2] = vertex3.Z;
                }

            }

            return newArray;
        }

        /// <summary>
        /// Builds a ring between two rings that have the same point count. Each center averages
        /// points 1 onward, skipping point 0 because the closing point repeats it. Each plane
        /// normal comes from the center and the first two points. The new ring has the mean radius
        /// and the same side count, is rotated so +Z meets the mean of the two normals, and is
        /// placed at newCenterPoint.
        /// </summary>
        public static float[] MakeInterpolatedCirclePolygon(float[] poly1, float[] poly2)
        {
            int sideCount = (poly1.Length / 3) - 1;

            var centerPoint1 = new RHVector3();
            var centerPoint2 = new RHVector3();

            for (int i = 3; i < poly1.Length; i += 3)
            {
                centerPoint1.AddInternal(new RHVector3(poly1[i], poly1[i + 1], poly1[i + 2]));
                centerPoint2.AddInternal(new RHVector3(poly2[i], poly2[i + 1], poly2[i + 2]));
            }

            centerPoint1.DivInternal(sideCount);
            centerPoint2.DivInternal(sideCount);

            var p1p1 = new RHVector3(poly1[0], poly1[1], poly1[2]);
            var p1p2 = new RHVector3(poly1[3], poly1[4], poly1[5]);
            var p2p1 = new RHVector3(poly2[0], poly2[1], poly2[2]);
            var p2p2 = new RHVector3(poly2[3], poly2[4], poly2[5]);

            var n1 = HyMath.CalcNormal(centerPoint1, p1p1, p1p2);
            var n2 = HyMath.CalcNormal(centerPoint2, p2p1, p2p2);

            centerPoint1.Add(n2);
            centerPoint2.Add(n1);

            var radius1 = (centerPoint1.Sub(p1p1)).Length;
            var radius2 = (centerPoint2.Sub(p2p1)).Length;

            var radius = (radius1 + radius2) / 2;

            var nearestDistance = float.MaxValue;
            var nearestNormal1 = new RHVector3();
            var nearestNormal2 = new RHVector3();

            // Finds the pair of same-index points that lie closest together; their midpoint
            // anchors the new ring.
            for (int i = 0; i < poly1.Length; i += 3)
            {
                var v1 = new RHVector3(poly1[i], poly1[i + 1], poly1[i + 2]);
                var v2 = new RHVector3(poly2[i], poly2[i + 1], poly2[i + 2]);

                var dfc = (v1.Sub(v2)).Length;
                if (dfc < nearestDistance)
                {
                    nearestNormal1 = v1;
                    nearestNormal2 = v2;
                    nearestDistance = dfc;
                }

            }


            var nearestp = nearestNormal1.Add(nearestNormal2).Div(2);
            // The new center lies one radius from that midpoint, in the direction of the point
            // halfway between the two centers.
            var newNormal = (centerPoint1.Add(centerPoint2)).Div(2).Sub(nearestp).Normalized();
            var newCenterPoint = nearestp.Add(newNormal.Mul(radius));

            var mat = HyMath.GetRotationMatrix(new RHVector3(0, 0, 1), (n1.Add(n2)).Div(2).Normalized());
            mat = Matrix4.Mult(mat, Matrix4.CreateTranslation(newCenterPoint.asVector3()));

            return TransformVectorArray(MakeCircle(radius, sideCount), mat);
        }

        /// <summary>
        /// Runs n rounds. Each round emits, for every adjacent pair, the first ring, an
        /// interpolated ring and the second ring, so shared rings appear twice and m rings become
        /// 3(m-1). Example: n 1 on [A,B] gives [A,M,B]; n 2 then gives [A,AM,M,M,MB,B]. n reaches 0
        /// only from a non-negative start.
        /// </summary>
        public static List<float[]> DivInterpolatedPolygon(List<float[]> polyList, int n)
        {
            if (n-- == 0)
            {
                // Returns a new list over the same arrays, so the result is not the caller's list
                // object.
                return new List<float[]>(polyList);
            }

            var list = new List<float[]>();

            for (int i = 0; i < polyList.Count - 1; i++)
            {
                var poly1 = polyList[i];
                var poly2 = polyList[i + 1];

                var newPoly = MakeInterpolatedCirclePolygon(poly1, poly2);

                list.Add(poly1);
                list.Add(newPoly);
                list.Add(poly2);
            }

            return DivInterpolatedPolygon(list, n);
        }

        /// <summary>
        /// Concatenates a shaft mesh between each consecutive pair of rings; fewer than two rings
        /// give an empty array.
        /// </summary>
        public static float[] LoftPolygonSurface(List<float[]> polyList)
        {
            var list = new List<float>();
            for (int i = 0; i < polyList.Count - 1; i++)
            {
                var poly1 = polyList[i];
                var poly2 = polyList[i + 1];

                list.AddRange(MakeCylinderShaftMesh(poly1, poly2));
            }


            return list.ToArray();
        }

        /// <summary>
        /// Fans triangles from topPoint to each side of the closed bottom ring, with the apex
        /// first; a ring of k points gives k-1 triangles.
        /// </summary>
        public static float[] MakeCone(RHVector3 topPoint, float[] bottomCircle)
        {
            var polygonCount = (bottomCircle.Length / 3) - 1;
            var mesh = new float[polygonCount * 9];

            for (int i = 0; i < polygonCount; i++)
            {
                var index = i * 9;
                mesh[index] = topPoint.X;
                mesh[index + 1] = topPoint.Y;
                mesh[index + 2] = topPoint.Z;

                mesh[index + 3] = bottomCircle[i * 3];
                mesh[index + 4] = bottomCircle[i * 3 + 1];
                mesh[index + 5] = bottomCircle[i * 3 + 2];

                mesh[index + 6] = bottomCircle[(i + 1) * 3];
                mesh[index + 7] = bottomCircle[(i + 1) * 3 + 1];
                mesh[index + 8] = bottomCircle[(i + 1) * 3 + 2];
            }

            return mesh;
        }

    }

    /// <summary>
    /// A named vertex array. The constructor stores a copy, so later edits to the caller's array do
    /// not reach the part.
    /// </summary>
    public class Hy3DMeshPart
    {
        public float[] Vertices;

        public string Name = "";

        public Hy3DMeshPart(string name, float[] vertices)
        {
            Name = name;
            Vertices = (float[])vertices.Clone();
        }
    }

    /// <summary>
    /// Ordered list of named parts. Add does not require unique names, and lookups by name act on
    /// the first match.
    /// </summary>
    public class Hy3DGeometry
    {
        string mName = "";
        List<Hy3DMeshPart> mList = new List<Hy3DMeshPart>();

        public Hy3DGeometry(string name)
        {
            mName = name;
        }

        public void Add(string name, float[] vertices)
        {
            mList.Add(new Hy3DMeshPart(name, vertices));
        }

        /// <summary>
        /// Returns a copy of the part at index, or null when index is past the end; a negative
        /// index makes the list indexer throw.
        /// </summary>
        public float[] GetMesh(int index)
        {
            if (index < mList.Count)
            {
                return (float[])mList[index].Vertices.Clone();
            }

            return null;
        }

        public float[] GetMesh(string name)
        {
            for (int i = 0; i < mList.Count; i++)
            {
                if (name == mList[i].Name)
                {
                    return (float[])mList[i].Vertices.Clone();
                }
            }
            return null;
        }

        /// <summary>
        /// Works in two passes: first sum the lengths to size the array, then copy each part in
        /// insertion order.
        /// </summary>
        public float[] GetMergedMesh()
        {
            int capacity = 0;

            for (int i = 0; i < mList.Count; i++)
            {
                capacity += mList[i].Vertices.Length;
            }

            var merged = new float[capacity];

            int index = 0;
            for (int i = 0; i < mList.Count; i++)
            {
                mList[i].Vertices.CopyTo(merged, index);
                index += mList[i].Vertices.Length;
            }

            return merged;
        }

        /// <summary>
        /// Replaces each part's array with a transformed copy.
        /// </summary>
        public void Transform(Matrix4 mat)
        {
            for (int i = 0; i < mList.Count; i++)
            {
                mList[i].Vertices = Hy3DModelBuilder.TransformVectorArray(mList[i].Vertices, mat);
            }
        }

        /// <summary>
        /// Removes only the first part with this name; if none matches, the list is left unchanged.
        /// </summary>
        public void Remove(string name)
        {
            for (int i = 0; i < mList.Count; i++)
            {
                if (name == mList[i].Name)
                {
                    mList.RemoveAt(i);
                    return;
                }
            }
        }
    }


}
