/*
 * Builds a box-with-nozzle mesh in model space. A fixed unit template of 12 vertices is scaled per
 * axis by the current dimension. The template has a top face at z = 0.5, a box bottom at z = -0.2
 * and a 0.2-wide square tip at z = -0.5. The constructor calls SetSize before coloring, so the
 * mesh exists before its faces are tinted, and it gives the model picking id 5.
 */
using System;
using System.Collections.Generic;
using Velvovik.WinFormsUI;
using OpenTK.Graphics.OpenGL;
using Velvovik.WinFormsUI.Profile;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Velvovik;
namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DExtruder : Hy3DModel
    {
        List<RHVector3> mVertexList = new List<RHVector3>();
        /// <summary>
        /// The current per-axis scale, initially 1 on each axis, is compared by SetSize to decide
        /// whether a rebuild is needed.
        /// </summary>
        RHVector3 mDimension = new RHVector3(1.0f, 1.0f, 1.0f);
        public Hy3DExtruder(Object context, String name, float width, float depth, float height)
            : base(context, name)
        {
            SetSize(width, depth, height);
            Mesh.UseBlending = true;
            Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;
            // All faces are first set to the theme boundary color, and then SetFaceColor
            // overwrites the 20 triangles with translucent pink.
            Mesh.ClearAllFaceColor(new Hy3DColor(HyMiretoConstant.Theme.GL_BOUNDARY_COLOR));
            SetFaceColor(new Hy3DColor(0.8f, 0f, 0.8f, 0.7f)); // pink color
            UseScreenMode = false;
            UseAbsScreenSize = false;

            SetPickingId(5); // very low
        }

        public RHVector3 Dimension
        {
            get
            {
                // Returns a new RHVector3 constructed from mDimension rather than the field
                // itself.
                return new RHVector3(mDimension);
            }
        }

        void UpdateSize()
        {
            // Vertices 0-3 form the top face and 4-7 the box bottom at z = -0.2. Vertices 8-11
            // form the small tip square at z = -0.5.
            float[] vertices = new float[]
            {
               -0.5f, 0.5f, 0.5f, 
               -0.5f, -0.5f, 0.5f, 
               0.5f, -0.5f, 0.5f, 
               0.5f, 0.5f, 0.5f, 
                
               0.5f, 0.5f, -0.2f, 
               0.5f, -0.5f, -0.2f, 
               -0.5f, -0.5f, -0.2f, 
               -0.5f, 0.5f, -0.2f, 
                     
                -0.1f, 0.1f, -0.5f,  // 8
                -0.1f, -0.1f, -0.5f, // 9
                 0.1f, -0.1f, -0.5f, // 10
                 0.1f, 0.1f, -0.5f,  // 11
                 
            };
            
            // The 60 indices form 20 triangles, two per quad. The last five quads join the box
            // bottom to the tip and close the tip.
            uint[] indices = new uint[]
            {
                0, 1, 3, 3, 1, 2,
                3, 2, 4, 4, 2, 5,
                7, 6, 0, 0, 6, 1,
                7, 0, 4, 4, 0, 3,
                5, 2, 6, 6, 2, 1,
                4, 5, 11, 11, 5, 10,
                7, 4, 8, 8, 4, 11,
                8, 9, 7, 7, 9, 6,
                10, 5, 9, 9, 5, 6,
                11, 10, 8, 8, 10, 9
            };

            // Each vertex is scaled axis by axis. For example, with width 20 the template x of
            // -0.5 becomes -10.
            for (int i = 0; i < vertices.Length / 3; i++)
            {
                int index = i * 3;
                vertices[index] = (float)(vertices[index] * Dimension.X);
                vertices[index + 1] = (float)(vertices[index + 1] * Dimension.Y);
                vertices[index + 2] = (float)(vertices[index + 2] * Dimension.Z);
            }
            Mesh.SetVertices(vertices);
            Mesh.SetIndices(indices);
            Mesh.MakeNormal();
        }

        /// <summary>
        /// The count of 20 matches the 20 triangles in the index list, one color per face.
        /// </summary>
        public void SetFaceColor(Hy3DColor color)
        {
            for (uint i = 0; i < 20; i ++ )
                Mesh.SetSpecificFaceColor(i, color);
        }

        public void SetSize(float width, float depth, float height)
        {
            // If the requested size equals the current one (1, 1, 1 at start), the mesh is not
            // rebuilt.
            if ((Dimension.X != width) || (Dimension.Y != depth) || (Dimension.Z != height))
            {
                mDimension.Set(width, depth, height);
                UpdateSize();
            }
        }

        public void SetPosition(float x, float y, float z)
        {
            // Only z is shifted; x and y are used as given.
            Position.Set(x, y, z + 9.0f); // 이 값은 모델의 바운드 박스 차이
        }
    }
}
