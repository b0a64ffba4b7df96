/*
 * Builds a box centred on the origin from a unit cube of eight corners, scaled per axis by
 * mDimension and drawn as twelve indexed triangles with normals from MakeNormal. SetSize rebuilds
 * the mesh only when a dimension actually changes. SetFaceColor and FindFace share one fixed
 * pairing of triangles to faces, so they must be changed together with the index table.
 */
using System.Collections.Generic;
using OpenTK;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
	
	public class Hy3DBox : Hy3DModel
	{
		public RHVector3 Dimension
		{
			get 
			{
				return new RHVector3(mDimension);

			}
			
		}


		List<RHVector3> mVertexList = new List<RHVector3>();
		RHVector3 mDimension = new RHVector3(1,1,1);

		public Hy3DBox(object context, string name)
			:base(context, name, 0)
		{
			// mDimension starts at (1,1,1), so a new box is a unit cube until SetSize is called.
			UpdateSize();			
		}

		void UpdateSize()
		{

			float[] vertices = new float[]
				{
					/*0*/  -0.5f, 0.5f, 0.5f,
					/*1*/	-0.5f, -0.5f, 0.5f,
					/*2*/	0.5f, -0.5f, 0.5f,
					/*3*/	0.5f, 0.5f, 0.5f,
					/*4*/	0.5f, 0.5f, -0.5f,
					/*5*/	0.5f, -0.5f, -0.5f,
					/*6*/	-0.5f, -0.5f, -0.5f,
					/*7*/	-0.5f, 0.5f, -0.5f
				};

			// Twelve triangles, two per face, in order top, right, bottom, left, back, front (z up,
			// the front at -y); SetFaceColor and FindFace rely on this order.
			uint[] indices = new uint[]
				{
					/*0*/ 0,1,3,
					/*1*/	3,1,2,
					/*2*/	3,2,4,
					/*3*/	4,2,5,
					/*4*/	4,5,7,
					/*5*/	7,5,6,
					/*6*/	7,6,0,
					/*7*/	0,6,1,
					/*8*/	7,0,4,
					/*9*/	4,0,3,
					/*10*/	5,2,6,
					/*11*/ 	6,2,1
				};

			
			// Width scales X, depth scales Y and height scales Z. For a size of (10,4,2), corner 0
			// at (-0.5,0.5,0.5) becomes (-5,2,1).
			for (int i = 0; i < vertices.Length / 3; i++) 
			{
				int index = i * 3;
				vertices[index] = vertices[index] * Dimension.X;
				vertices[index + 1] = vertices[index + 1] * Dimension.Y;
				vertices[index + 2] = vertices[index + 2] * Dimension.Z;
			}
					

			Mesh.SetVertices(vertices);	
			Mesh.SetIndices(indices);			
			Mesh.MakeNormal();
		}


	
		public void SetSize(float width, float depth, float height)
		{
			// The floats are compared exactly, so repeating the current size skips the rebuild.
			if (Dimension.X != width || Dimension.Y != depth || Dimension.Z != height) 
			{
				mDimension.Set(width, depth, height);
				UpdateSize();
			}
				
		}


		/// <summary>
		/// Each face colours its own pair of triangles. BoxFace.None or any value not listed falls
		/// through and changes nothing.
		/// </summary>
		public void SetFaceColor(BoxFace face, Hy3DColor color)
		{
			switch (face) 
			{
			case BoxFace.Front:
				{
					Mesh.SetSpecificFaceColor(10, color);
					Mesh.SetSpecificFaceColor(11, color);
					break;
				}
			case BoxFace.Right:
				{
					Mesh.SetSpecificFaceColor(2, color);
					Mesh.SetSpecificFaceColor(3, color);
					break;
				}
			case BoxFace.Back:
				{
					Mesh.SetSpecificFaceColor(8, color);
					Mesh.SetSpecificFaceColor(9, color);
					break;
				}
			case BoxFace.Left:
				{
					Mesh.SetSpecificFaceColor(6, color);
					Mesh.SetSpecificFaceColor(7, color);
					break;
				}
			case BoxFace.Top:
				{
					Mesh.SetSpecificFaceColor(0, color);
					Mesh.SetSpecificFaceColor(1, color);
					break;
				}
			case BoxFace.Bottom:
				{
					Mesh.SetSpecificFaceColor(4, color);
					Mesh.SetSpecificFaceColor(5, color);
					break;
				}
				
			}
		}

		/// <summary>
		/// Maps a triangle index to a face by pairs, as SetFaceColor colours them. Indices above
		/// 11 give None.
		/// </summary>
		public BoxFace FindFace(uint faceId)
		{
			BoxFace face = BoxFace.None;
			switch (faceId) 
			{
			case 0:case 1:
				face = BoxFace.Top;
				break;
			case 2:case 3:
				face = BoxFace.Right;
				break;
			case 4:case 5:
				face = BoxFace.Bottom;
				break;
			case 6:case 7:
				face = BoxFace.Left;
				break;
			case 8:case 9:
				face = BoxFace.Back;
				break;
			case 10:case 11:
				face = BoxFace.Front;
				break;
			default:
				break;
			}

			return face;
		}
	}
}
