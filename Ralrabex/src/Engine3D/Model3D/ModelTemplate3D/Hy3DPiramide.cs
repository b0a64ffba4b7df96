/*
 * Builds a square pyramid whose unit base sits centred on z = 0 and whose apex is at (0, 0, 1),
 * using indexed triangles with normals generated by the mesh.
 */
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    class Hy3DPiramide : Hy3DModel
    {
        public Hy3DPiramide(object context, string name)
            : base(context, name)
        {
            float[] vertices =
			{
                /**
                 *      0(0,0,1)
                 * *   *   *   *   *
                 *1(-0.5,-0.5,0)         2(0.5,-0.5,0)
                 *   *         *
                 *      *   *
                 *     3(0.5,0.5,0)
                 *          *
                 *       4(-0.5,0.5,0)
                 */
				 0, 0, 1,
				-0.5f, -0.5f, 0f,
				0.5f, -0.5f, 0f,
				0.5f,  0.5f, 0f,
				-0.5f,  0.5f, 0f,
			};

            // The first four triangles are the sides around the apex; the last two cover the base
            // square, split along the diagonal 1–3.
            uint[] indices = {
                                 0, 1, 2,
                                 0, 2, 3,
                                 0, 3, 4,
                                 0, 4, 1,
                                 1, 4, 3,
                                 1, 3, 2,
                             };

            Mesh.SetVertices(vertices);
            Mesh.SetIndices(indices);
            Mesh.MakeNormal();
        }
    }
}
