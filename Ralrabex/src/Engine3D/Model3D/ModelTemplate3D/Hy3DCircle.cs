/*
 * Builds a circle of nVertex points with the given radius, lying in the plane perpendicular to the
 * chosen axis. When solid is false it is drawn as a line loop. When solid is true a centre point
 * is added first and it is drawn as a triangle fan. SetState then switches between the draw,
 * highlight and picking looks. It sets line width and stipple, and it sets LimitIndex from a
 * fraction of the vertex buffer, so only part of the ring may be drawn. Picking takes priority
 * over highlight.
 */
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;


namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{

	class Hy3DCircle : Hy3DModel
	{
		enum MYSTATE{DRAW, HIGHTLIGHT, PICKING}

		public float LineThickness
        {
            get { return mLineThickness; }
            set { mLineThickness = value; }
        }
        public float HighlightLineThickness
        {
            get { return mHighlightLineThickness; }
            set { mHighlightLineThickness = value; }
        }
        public float PickingLineRange
        {
            get { return mPickingLineRange; }
            set { mPickingLineRange = value; }
        }
        public float LineRange
        {
            get { return mLineRange; }
            set { mLineRange = value; }
        }
        public float HighlightLineRange
        {
            get { return mHighlightLineRange; }
            set { mHighlightLineRange = value; }
        }

        /// <summary>
        /// Default widths are 2 for drawing, 1 for highlight and 7 for picking. The range fields
        /// are fractions of the vertex buffer that feed LimitIndex in SetState.
        /// </summary>
        private float mLineThickness = 2.0f;
        private float mHighlightLineThickness = 1.0f;
        private float mPickingLineThickness = 7.0f;
        private float mPickingLineRange = 0.25f;
        private float mHighlightLineRange = 1.0f;
        private float mLineRange = 0.25f;

        private bool mHightlight = false;
        private bool mUseStipple = false;

		public Hy3DCircle( object context,
                           string name,
                           uint pickingId,
                           AXIS axis,
                           float radius,
                           Hy3DColor color,
                           int nVertex = 120,
                           bool solid = false)
			:base(context, name, 0)
		{
			RHVector3[] vertices = new RHVector3[nVertex];						

			List<float> data_list = new List<float>();

			if (solid) 
			{
				// The origin comes first as the fan centre, so the solid buffer holds nVertex + 1
				// points.
				data_list.Add(0.0f);
				data_list.Add(0.0f);
				data_list.Add(0.0f);

				for (int i = 0; i < nVertex; i++) 
				{
					// This is integer arithmetic, converted to float only at the end, so angles
					// are whole degrees. With 120 points, i = 1 gives 3 and i = 119 gives 360,
					// which lands on the first point and closes the ring. An nVertex of 1 divides
					// by zero.
					float angle = 360 * i / (nVertex - 1);

					if (axis == AXIS.X) 
					{                                                     // + 90 const of angle.
						// The +90 offset makes the X circle start at (0,0,radius). The Y circle
						// starts at (radius,0,0), and the -90 offset makes the Z circle start at
						// (0,-radius,0).
						vertices[i] = new RHVector3(0.0f, System.Math.Cos(HyMath.ToRadian(angle + 90)) * radius, System.Math.Sin(HyMath.ToRadian(angle + 90)) * radius);
					}
					else if (axis == AXIS.Y) 
					{
						vertices[i] = new RHVector3(System.Math.Cos(HyMath.ToRadian(angle)) * radius, 0, System.Math.Sin(HyMath.ToRadian(angle)) * radius);
					}
					else if (axis == AXIS.Z) 
					{                                                    //-90 const of angle.
						vertices[i] = new RHVector3(System.Math.Cos(HyMath.ToRadian(angle - 90)) * radius, System.Math.Sin(HyMath.ToRadian(angle - 90)) * radius, 0.0f);
					}

					data_list.Add((float)vertices[i].X);
					data_list.Add((float)vertices[i].Y);
					data_list.Add((float)vertices[i].Z);
				}


				Mesh.DrawMode = BeginMode.TriangleFan;

			}
			else 
			{
				// These are the same points as the solid branch, with no centre point.
				for (int i = 0; i < nVertex; i++) 
				{
					float angle = 360 * i / (nVertex - 1);

					if (axis == AXIS.X) 
					{                                                     // + 90 const of angle.
						vertices[i] = new RHVector3(0.0f, System.Math.Cos(HyMath.ToRadian(angle + 90)) * radius, System.Math.Sin(HyMath.ToRadian(angle + 90)) * radius);
					}
					else if (axis == AXIS.Y) 
					{
						vertices[i] = new RHVector3(System.Math.Cos(HyMath.ToRadian(angle)) * radius, 0, System.Math.Sin(HyMath.ToRadian(angle)) * radius);
					}
					else if (axis == AXIS.Z) 
					{                                                    //-90 const of angle.
						vertices[i] = new RHVector3(System.Math.Cos(HyMath.ToRadian(angle - 90)) * radius, System.Math.Sin(HyMath.ToRadian(angle - 90)) * radius, 0.0f);
					}

					data_list.Add((float)vertices[i].X);
					data_list.Add((float)vertices[i].Y);
					data_list.Add((float)vertices[i].Z);
				}


				Mesh.DrawMode = BeginMode.LineLoop;
			}

			SetPickingId(pickingId);
			Mesh.SetVertices(data_list.ToArray());
            Mesh.SetColor(color);
            Mesh.UseDepthTest = false;
            Mesh.ReceiveLight = false;

            Mesh.UseMaterial = false;
		}


		/// <summary>
		/// With pickingMode true, highlight is ignored for the look.
		/// </summary>
		public void SetState(bool highlight, bool pickingMode)
		{  
			MYSTATE state = MYSTATE.DRAW;

			if(pickingMode)
				state = MYSTATE.PICKING;
			else if(highlight)
				state = MYSTATE.HIGHTLIGHT;
			else
				state = MYSTATE.DRAW;

			mHightlight = highlight;
			float rate = 0.0f;
			if(state == MYSTATE.PICKING)
			{
				rate = PickingLineRange;
				Mesh.LineWidth = mPickingLineThickness;
				Mesh.UseStipple = false;
			}
			else if(state == MYSTATE.HIGHTLIGHT)
			{
				rate = HighlightLineRange;
				Mesh.LineWidth = HighlightLineThickness;
				Mesh.UseStipple = true;
				// A stipple pattern draws the highlight ring dashed.
				Mesh.StipplePattern = (ushort)0xF0F0;
			}
			else
			{
				rate = LineRange;
				Mesh.LineWidth = LineThickness;
				Mesh.UseStipple = false;
			}
			// The float count is scaled by rate and divided by three to give a vertex count, plus
			// one. For the 120-point loop (360 floats), the draw rate 0.25 gives 90 / 3 + 1 = 31,
			// and the highlight rate 1.0 gives 121.
			Mesh.LimitIndex = (uint)(((Mesh.GetVertices().Length) * rate) / 3) + 1;
		}				

	}
}
