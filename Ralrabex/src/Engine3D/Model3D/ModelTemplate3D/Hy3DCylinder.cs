using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Linq;

using Ralrabex.UICore;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
	/// <summary>
	/// Cone or cylinder for a print support, made of two circle caps plus a side wall, all as plain
	/// triangles.
	/// </summary>
	public class Hy3DCylinder : Hy3DPrintModel
	{
		protected Hy3DPrintModel TargetModel { get; set; }
		protected HyStageType m_Type;
		public bool LockTop {get;set;}

		// default value for basic calling.
		private const int DEFAULT_SIDES = 30;
		private const float DEFAULT_RADIUS_BOTTOM = 3.0f;
		private const float DEFAULT_RADIUS_TOP = 0.2f;



		// protected center of Pos for each object.
		protected RHVector3 m_CenterPos;
		/// <summary>
		/// Decides where z = 0 sits along the height; TOP puts the top cap at 0 and the bottom at
		/// -height.
		/// </summary>
		private CenterType m_CenterType = CenterType.TOP;
		public enum CenterType { TOP = 0, CENTER = 1, BOTTOM =2};
		
		
		/**
		 * protected  basic information that circle size, using dynamic drawing, color, height.
		 */
		protected float m_BottomRadius;
		protected float m_TopRadius;
		protected float m_Height = 0;
		private float m_HeightOffset = 0;
		/// <summary>
		/// XY offset of the bottom cap only; the top cap stays on the local axis, so a non-zero
		/// offset slants the body.
		/// </summary>
		private RHVector3 m_BottomPos = null;
		protected Hy3DColor m_Color = new Hy3DColor(System.Drawing.Color.White);

		/**
		 * private protected variable
		 */
		private const bool USE_DYNIMIC_DRAW = false;
		protected int m_Sides;				// required for re-calculating resolution.

		
		/**
		 * constructor. information for creating basic cylinder.
		 */
		public Hy3DCylinder(Hy3DPrintModel oTarget, string name, float fHeight, Hy3DColor oColor, HyStageType eStageType, RHVector3 oBottomPos = null,
		                    float fTopRadius = DEFAULT_RADIUS_TOP, float fBottomRadius = DEFAULT_RADIUS_BOTTOM, CenterType eCenterType = CenterType.TOP,
		                    int nSides = DEFAULT_SIDES) : base (oTarget.Context, name, 0)
		{
			m_Type = eStageType;
			TargetModel = oTarget;
			m_CenterType = eCenterType;
			m_Height = fHeight;

			m_CenterPos = new RHVector3(0.0f, 0.0f, 0.0f);
			m_BottomRadius = fBottomRadius;
			m_TopRadius = fTopRadius;
			m_Color = oColor;
			Landable = false;

			if (oBottomPos == null)
			{
				m_BottomPos = new RHVector3(0.0f, 0.0f, 0.0f);
			}
			else
			{
				m_BottomPos = oBottomPos;
			}
			LockTop = true;


			m_Sides = nSides;
			// Caps must be built before the body, which copies its vertices from them.
			MakeCylinder(m_BottomRadius, m_TopRadius, m_Height, m_Sides);
		}


		protected virtual void MakeCylinder(float fBottomRadius, float fTopRadius, float fHeight, int nSides)
		{

			float[] arrMake = null;

			// Bottom and top triangles are wound in opposite order so each cap faces outward.
			float[] arrBottom = MakeCylinderCircle(fBottomRadius, nSides, true);
			float[] arrTop = MakeCylinderCircle(fTopRadius, nSides, false);
			float[] arrBody= MakeCylinderBody(nSides, arrBottom, arrTop);

			// Buffer order: bottom cap, then top cap, then side wall.
			arrMake = new float[arrBottom.Length + arrTop.Length + arrBody.Length];
			arrBottom.CopyTo(arrMake, 0);
			arrTop.CopyTo(arrMake, arrBottom.Length);
			arrBody.CopyTo(arrMake, arrBottom.Length + arrTop.Length);

			UpdateMesh(Mesh, arrMake, m_Color);
		}

		/// <summary>
		/// Each side builds two triangles (18 floats) from the rim vertices of the matching cap
		/// triangle, whose centre vertex is skipped.
		/// </summary>
		private float[] MakeCylinderBody(int nSlides, float[] arrBottom, float[] arrTop, int nOffsetBottom = 0, int nOffsetTop = 0, int nOffset = 0, float[] arrVertices = null)
		{
		    float[] arrBody	= null;

			if (arrVertices == null)
				arrBody = new float[(nSlides + 1) * 2 * 9];
			else
				arrBody = arrVertices;
			// create body.
			int nIndex = 0;
			int nCircleConter = nOffset;
			int nBottomIndex = 0;
			while(nIndex < nSlides)
			{
				/** the seqeunce of this line. draw mesh direction with CCW.
				 * topA, topB, BottomB
				 * Bottom B, Bottom A, topA
				 */

				/** BOTTOM SIDE
				 * B			A
				 * 3	4	5	0	1	2
				 * x	y	z	x	y	z
				 */
				arrBody[nCircleConter	  ] = arrBottom[nBottomIndex + nOffsetBottom +  6];	// x
				arrBody[nCircleConter + 1 ] = arrBottom[nBottomIndex + nOffsetBottom +  7];	// y
				arrBody[nCircleConter + 2 ] = arrBottom[nBottomIndex + nOffsetBottom +  8];	// z
				arrBody[nCircleConter + 3 ] = arrBottom[nBottomIndex + nOffsetBottom +  3]; // x
				arrBody[nCircleConter + 4 ] = arrBottom[nBottomIndex + nOffsetBottom +  4]; // y
				arrBody[nCircleConter + 5 ] = arrBottom[nBottomIndex + nOffsetBottom +  5]; // z


				/** TOP SIDE
				 * A(1)  	B(2)		A(0,x)
				 * 3	4	5	6	7	8
				 * x	y	z   x   y   z
				 */
				arrBody[nCircleConter + 6 ] = arrTop[nBottomIndex + nOffsetTop + 3];          // x            0
				arrBody[nCircleConter + 7 ] = arrTop[nBottomIndex + nOffsetTop + 4];          // y
				arrBody[nCircleConter + 8 ] = arrTop[nBottomIndex + nOffsetTop + 5];          // z


				arrBody[nCircleConter + 9] = arrTop[nBottomIndex + nOffsetTop + 6]; 			// x
				arrBody[nCircleConter + 10] = arrTop[nBottomIndex + nOffsetTop + 7];			// y
				arrBody[nCircleConter + 11] = arrTop[nBottomIndex + nOffsetTop + 8];			// z


				/** for CCW order. need connector to next vertex.
				 *
				 * 12	13	14	15	16	17
				 * x	y	z	x	y	z
				 */
				arrBody[nCircleConter + 12] = arrTop[nBottomIndex + nOffsetTop + 3];
				arrBody[nCircleConter + 13] = arrTop[nBottomIndex + nOffsetTop + 4];
				arrBody[nCircleConter + 14] = arrTop[nBottomIndex + nOffsetTop + 5];
				arrBody[nCircleConter + 15] = arrBottom[nBottomIndex + nOffsetBottom + 3];
				arrBody[nCircleConter + 16] = arrBottom[nBottomIndex + nOffsetBottom + 4];
				arrBody[nCircleConter + 17] = arrBottom[nBottomIndex + nOffsetBottom + 5];


				nIndex++;
				nCircleConter += 6 * 3;
				// Each cap triangle holds 9 floats, so the cap index steps by 9 per side.
				nBottomIndex += 3 * 3;
			}

			return arrBody;
		}
		private float[] MakeCylinderCircle(float fRadius, int nSides,
		                                   bool isBottom,
		                                   int nOffset = 0, float[] arrVertices = null)
		{
			float[] arrCircle = null;

			if (arrVertices == null)
				arrCircle = new float [(nSides + 1) * ( 3 * 3)];
			else
				arrCircle = arrVertices;


			// This is the shared m_CenterPos, not a copy, so setting Z here changes the field too.
			RHVector3 oVertex = this.m_CenterPos;

			switch (m_CenterType)
			{
				case CenterType.BOTTOM:
					if(isBottom)
						oVertex.Z = 0.0f;
					else
						oVertex.Z = m_Height;
					break ;
				case CenterType.CENTER:
					if(isBottom)
						oVertex.Z = (-m_Height/2);
					else
						oVertex.Z = m_Height / 2;
					break;
				case CenterType.TOP:
					if(isBottom)
						oVertex.Z = -m_Height;
					else
						oVertex.Z = 0.0f;
					break;
			}


			int nCircleCounter = nOffset;
			// Starts at 45 degrees and includes 405 to close the ring, giving nSides + 1
			// triangles, which the (nSides + 1) * 9 buffer holds.
			for (int i = 0; i <= nSides; i++)
			{
				// calculate circle information.
				float angle = (45 + i * 360.0f / nSides) * (float)Math.PI / 180;
				// a2 is the next rim angle; the triangle spans angle to a2.
				float a2 = (45 + (i + 1) * 360.0f / nSides) * (float)Math.PI / 180;

				/**
				 *  CCW
				 *  [0]		[1]
				 *  [3]		[4]
				 *  [2]		[2]
				 */
				// body
				if (isBottom)
				{
					// center of the bottom circle.
					arrCircle[nCircleCounter] = oVertex.X + m_BottomPos.X;
					arrCircle[nCircleCounter + 1] = oVertex.Y + m_BottomPos.Y;
					arrCircle[nCircleCounter + 2] = oVertex.Z;	// just z height.

					// next direction CCW from center
					arrCircle[nCircleCounter + 3] = (float)Math.Cos(a2) * fRadius + m_BottomPos.X;
					arrCircle[nCircleCounter + 4] = (float)Math.Sin(a2) * fRadius + m_BottomPos.Y;
					arrCircle[nCircleCounter + 5] = oVertex.Z;	// just z height.

					arrCircle[nCircleCounter + 6] = (float)Math.Cos(angle) * fRadius + m_BottomPos.X;
					arrCircle[nCircleCounter + 7] = (float)Math.Sin(angle) * fRadius + m_BottomPos.Y;
					arrCircle[nCircleCounter + 8] = oVertex.Z;	// just z height.
				}
				else
				{
					// center of the top circle.
					arrCircle[nCircleCounter] = oVertex.X;
					arrCircle[nCircleCounter + 1] = oVertex.Y;
					// m_HeightOffset shifts only the top cap down.
					arrCircle[nCircleCounter + 2] = oVertex.Z - m_HeightOffset;	// just z height.

					// next direction CCW from center
					arrCircle[nCircleCounter + 3] = (float)Math.Cos(angle) * fRadius;
					arrCircle[nCircleCounter + 4] =(float)Math.Sin(angle) * fRadius;
					arrCircle[nCircleCounter + 5] = oVertex.Z - m_HeightOffset;	// just z height.

					arrCircle[nCircleCounter + 6] = (float)Math.Cos(a2) * fRadius;
					arrCircle[nCircleCounter + 7] = (float)Math.Sin(a2) * fRadius;
					arrCircle[nCircleCounter + 8] = oVertex.Z - m_HeightOffset;	// just z height.
				}





				// increase for next data part.
				nCircleCounter += 3 * 3;
			}

			return arrCircle;


		}

		private float[] VectorToArray(RHVector3[] arrVec)
		{
			float[] arrVertices = new float[3 * arrVec.Count() * 3];
			int i = 0;
			foreach(RHVector3 oPos in arrVec)
			{
				arrVertices[i] = oPos.X;
				arrVertices[i+1] = oPos.Y;
				arrVertices[i+2] = oPos.Z;

				i += 3;
			}

			return arrVertices;
		}

		protected void UpdateMesh(Hy3DMesh oMesh, float[] arrVertices, Hy3DColor oColor)
		{
			oMesh.DrawMode = BeginMode.Triangles;
			oMesh.SetVertices(arrVertices);
			// Normals are derived from the triangle winding, so the cap order above decides
			// shading.
			oMesh.MakeNormal(); // use pre-calculate normal vectors.
			oMesh.SetColor(oColor);
		}
	}
}
