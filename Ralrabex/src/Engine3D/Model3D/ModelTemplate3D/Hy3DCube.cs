/*
 * A box drawn as a uniform cube, sized through Scale, with depth test and lighting off.
 */
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
	public class Hy3DCube : Hy3DBox
	{
		float mSize = 5;

		public Hy3DCube(object context, string name, float size)
			:base(context, name)
		{
			mSize = size;
			Mesh.UseDepthTest = false;
			Mesh.ReceiveLight = false;
			Visible = true;
		}

		public void SetHighlight(bool highlight)
		{
			float size = mSize;
			if(highlight == true)
			{
                // Highlighting grows each side by 2 units, for example from 5 to 7.
                Scale.Set(size + 2, size + 2, size + 2);
			}
			else
			{
				Scale.Set(size, size, size);
				
			}
		}

		

	}
}
