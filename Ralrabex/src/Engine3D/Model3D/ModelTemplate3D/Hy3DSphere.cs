/*
 * Builds a sphere or ellipsoid on a latitude-longitude grid: CalculateVertices2 places rings by
 * segments points, and CalculateElements splits each grid cell into two triangles. MakeSphere
 * flattens both into this model's mesh, while MakeSphereMesh hands them to Hy3DModelBuilder. The
 * instance uses one radius and one count for both directions, and it rebuilds whenever Radious is
 * set.
 */
using System;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.Engine3D.ModelTemplate3D;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DSphere : Hy3DModel
    {
        private float m_Radius;
        private int m_Segements;
        private Hy3DColor m_Color = new Hy3DColor(1f, 0f, 1f, 0.5f);

        public Hy3DSphere(object context, string name, float fRadius, int nSegement) :
            base(context, name, 0)
        {
            m_Radius = fRadius;
            m_Segements = nSegement;
            MakeSphere(fRadius, nSegement);

            Pickable = false;// 마우스 피킹 대상에서 제외
        }

        /// <summary>
        /// Repeats each vertex once per index, three floats apiece, written as Z, Y, X, so X and Z
        /// are swapped relative to CalculateVertices2.
        /// </summary>
        private void MakeSphere(float radius, int segement)
        {
            RHVector3[] vertices = CalculateVertices2(radius, radius, segement, segement);
            UInt16[] indices = CalculateElements(radius, radius, segement, segement);
            float[] arrVertices = new float[indices.Length * 3];

            var index = 0;
            foreach (var i in indices)
            {
                RHVector3 v = vertices[i];

                arrVertices[index + 2] = v.X;
                arrVertices[index + 1] = v.Y;
                arrVertices[index] = v.Z;
                index += 3;
            }

            UpdateMesh(Mesh, arrVertices, m_Color);
        }

        public static float[] MakeSphereMesh(float radius, float height, int segments, int rings)
        {
            RHVector3[] vertices = CalculateVertices2(radius, height, segments, rings);
            UInt16[] indices = CalculateElements(radius, height, segments, rings);
            return Hy3DModelBuilder.BuildStreamedMesh(vertices, indices, null, true);
        }

        /// <summary>
        /// Phi runs from 0 to pi over rings and theta from 0 to 2 pi over segments, both ends
        /// included, so each row's first and last points coincide; with rings 3, phi is 0, pi/2 and
        /// pi. Both counts must be at least 2, or the angle divisions are by zero.
        /// </summary>
        public static RHVector3[] CalculateVertices2(float radius, float height, int segments, int rings)
        {
            RHVector3[] verts = new RHVector3[segments * rings];

            int index = 0;
            for (double i = 0; i < rings; i++)
            {
                double phi = (i / (rings - 1)) * Math.PI;
                for (double j = 0; j < segments; j++)
                {
                    double theta = (j / (segments - 1)) * 2.0 * Math.PI;
                    Vector3 p = new Vector3
                    {
                        X = (float)(radius * (Math.Sin(phi)) * (Math.Cos(theta))),
                        Y = (float)(height * (Math.Cos(phi))),
                        Z = (float)(radius * (Math.Sin(phi)) * (Math.Sin(theta)))
                    };
                    verts[index] = new RHVector3(p);
                    index++;
                }
            }
            return verts;
        }

        public static UInt16[] CalculateElements(float radius, float height, int segments, int rings)
        {
            // Only (rings - 1) * (segments - 1) * 6 entries are filled; the zero tail becomes
            // copies of vertex 0 when MakeSphere expands it.
            UInt16[] indices = new UInt16[segments * rings * 6];
            UInt16 index = 0;
            for (byte i = 0; i < rings - 1; i++)
            {
                for (byte j = 0; j < segments - 1; j++)
                {
                    // With segments 4, cell (0, 0) gives triangles 0, 4, 5 and 5, 1, 0.
                    indices[index++] = (UInt16)((i * segments) + j);
                    indices[index++] = (UInt16)(((i + 1) * segments) + j);
                    indices[index++] = (UInt16)(((i + 1) * segments) + (j + 1));
                    indices[index++] = (UInt16)(((i + 1) * segments) + (j + 1));
                    indices[index++] = (UInt16)((i * segments) + (j + 1));
                    indices[index++] = (UInt16)((i * segments) + j);
                }
            }
            // Throws if any index reaches rings times segments, the vertex count
            // CalculateVertices2 creates.
            foreach (var i in indices)
            {
                if (i >= segments * rings)
                    throw new System.IndexOutOfRangeException();
            }
            return indices;
        }


        // private method ----------------------------------
        private void UpdateMesh(Hy3DMesh oMesh, float[] arrVertices, Hy3DColor oColor)
        {
            oMesh.DrawMode = BeginMode.Triangles;

            oMesh.SetVertices(arrVertices);
            oMesh.MakeNormal();

            oMesh.SetColor(oColor);

            oMesh.UseDrawingTwoSides = true;
        }

        /// <summary>
        /// Rebuilds the whole mesh with the segment count given at construction.
        /// </summary>
        public float Radious
        {
            get { return m_Radius; }
            set
            {
                m_Radius = value;
                MakeSphere(m_Radius, m_Segements);
            }
        }
    }
}
