/*
 * Draws a marker flag: one grey triangle from height 7 to 14 on the Z axis, reaching 8.4 along X,
 * drawn on both sides. A black child line forms the pole from the origin up to the triangle's
 * lower corner. Neither part receives lighting.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
	public class Hy3DFlag : Hy3DModel
	{
		float mFlagBeginHeight = 7.0f;
		float mFlagSize = 7.0f;

		Hy3DColor mFlagColor = new Hy3DColor(0.5f, 0.5f, 0.5f, 1.0f);
		Hy3DColor mFlaglineColor = new Hy3DColor(0.0f, 0.0f, 0.0f, 1.0f);
		
		public Hy3DFlag(object context, string name = "flag")
			:base(context, name, 0)
		{
			Make();
			Mesh.UseDrawingTwoSides = true;
		}

		void Make()
		{
			Hy3DMesh mesh = Mesh;
			float size = mFlagSize;

			// The vertices are (0,0,14), (0,0,7) and (8.4,0,7).
			float[] vertices = new float[]{0.0f,0.0f,mFlagBeginHeight + size,
											0.0f,0.0f,mFlagBeginHeight,
										size*1.2f,0.0f,mFlagBeginHeight};
            mesh.DrawMode = BeginMode.Triangles;
            mesh.SetColor(mFlagColor);
			mesh.SetVertices(vertices);
			mesh.ReceiveLight = false;

			Hy3DModel flagLine = new Hy3DModel(Context, "flag_line", 0);

			// The pole ends at mFlagBeginHeight, where the triangle's lower corner sits.
			float[] vert = new float[]{0.0f,0.0f,0.0f,
										0.0f,0.0f,mFlagBeginHeight};
			flagLine.Mesh.DrawMode = BeginMode.Lines;
            flagLine.Mesh.SetVertices(vert);
            flagLine.Mesh.LineWidth = 2.0f;
            flagLine.SetColor(mFlaglineColor);
            flagLine.Mesh.ReceiveLight = false;
            this.AddChild(flagLine);
		}
		
	}
}
