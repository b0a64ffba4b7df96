/*
 * Builds a three-axis marker as a parent model with six children: one two-point line per axis and
 * a pyramid arrowhead at each line's tip, red for X, green for Y and blue for Z. The Y line and
 * its arrow point along negative Y. Lines and arrows skip depth testing and lighting. Each line's
 * picking id is 20, 21 or 22, the same value that picks its direction in CreateAxisVisual.
 * SetVisible and VisibleArrow show or hide the children afterwards.
 */
using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
	public class Hy3DAxis : Hy3DModel
	{
		Hy3DModel mAxisX;
		Hy3DModel mAxisY;
		Hy3DModel mAxisZ;

		Hy3DPiramide mArrowX;
		Hy3DPiramide mArrowY;
		Hy3DPiramide mArrowZ;

		float mSize = 30;
		
		public Hy3DAxis(Object context, string name, float size)
			:base(context, name, 0)
		{
			mSize = size;
			
			//create axis visual
			mAxisX	= CreateAxisVisual("AxisX", 20u, Hy3DColor.Red, 20u, size);
			mAxisY	= CreateAxisVisual("AxisY", 21u, Hy3DColor.Green, 21u, size);
			mAxisZ	= CreateAxisVisual("AxisZ", 22u, Hy3DColor.Blue, 22u, size);
			AddChild(mAxisX);
			AddChild(mAxisY);
			AddChild(mAxisZ);


			//create arrow
			const float arrowSize = 8.0f;
			// Each arrow sits at the end of its line, (size,0,0), (0,-size,0) or (0,0,size), and
			// is scaled uniformly by 8.
			mArrowX	= CreateArrow("arrowX",Hy3DColor.Red,	new RHVector3(size,0.0f,0.0f),	new RHVector3(0.0f,90.0f,0.0f), 	arrowSize);
			mArrowY	= CreateArrow("arrowY",Hy3DColor.Green,	new RHVector3(0.0f,-size,0.0f),		new RHVector3(90.0f,0.0f,0.0f), 	arrowSize);
			mArrowZ	= CreateArrow("arrowZ",Hy3DColor.Blue,	new RHVector3(0.0f,0.0f,size),	new RHVector3(0.0f,0.0f,0.0f),  	arrowSize);
			AddChild(mArrowX);
			AddChild(mArrowY);
			AddChild(mArrowZ);
		}

		Hy3DModel CreateAxisVisual(string name, uint axis, Hy3DColor color, uint pickingId, float size)
		{
			Hy3DModel model = new Hy3DModel(Context, name, 0);
			Hy3DMesh mesh = model.Mesh;
			mesh.SetColor(color);
			mesh.DrawMode = BeginMode.Lines;
			mesh.UseDepthTest = false;
			mesh.ReceiveLight = false;
			mesh.LineWidth = 2;

			float[] vertuces ={
							0.0f,0.0f,0.0f, 	size,0.0f, 0.0f,
						};

			// Any value other than 21 or 22 keeps the default segment from the origin to
			// (size,0,0).
			if(axis == 21u)
			{

				vertuces = new float[]
					{
							0.0f,0.0f,0.0f, 	0.0f,-size, 0.0f,

					};


			}
			else if(axis == 22u)
			{
				vertuces = new float[]
					{
							0.0f,0.0f,0.0f, 	0.0f,0.0f,size,

					};

			}
			mesh.SetVertices(vertuces);
			mesh.SetPickingId(axis);

			return model;
		}

		Hy3DPiramide CreateArrow(string name, Hy3DColor color, RHVector3 pos, RHVector3 rot, float size)
		{
			Hy3DPiramide piramide = new Hy3DPiramide(Context, name);
			piramide.Position.Set(pos);
			piramide.Rotation.Set(rot);
			piramide.SetColor(color);
			piramide.Scale.Set(size,size,size);
			piramide.Mesh.ReceiveLight = false;
			piramide.Mesh.UseDepthTest = false;

			return piramide;
		}


		/// <summary>
		/// An AXIS value other than X, Y or Z changes nothing.
		/// </summary>
		public void SetVisible(AXIS axis, bool visibleAxis, bool visibleArrow )
		{
			if(axis == AXIS.X)
			{
				mAxisX.Visible = visibleAxis;
				mArrowX.Visible = visibleArrow;
			}

			else if(axis == AXIS.Y)
			{
				mAxisY.Visible = visibleAxis;
				mArrowY.Visible = visibleArrow;
			}
			else if(axis == AXIS.Z)
			{
				mAxisZ.Visible = visibleAxis;
				mArrowZ.Visible = visibleArrow;
			}

		}

		/// <summary>
		/// The getter reports only the X arrow, so after SetVisible has set the arrows differently
		/// it can disagree with Y and Z.
		/// </summary>
		public bool VisibleArrow
		{
			get
			{
				return mArrowX.Visible;
			}
			set
			{
				mArrowX.Visible = value;
				mArrowY.Visible = value;
				mArrowZ.Visible = value;
			}
		}
	}
}
