/*
 * Rotation gizmo made of three circles around X, Y and Z with picking ids 27, 28 and 29. Each
 * circle owns a hidden ring of six triangular arrows. The arrows are generated in the Z circle's
 * plane and tilted into the X and Y planes through each ring's Rotation. SetHighlight picks which
 * circles and arrow rings are shown for the active axis.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    /// <summary>
    /// 모델 회전 좌표축.원모양의 방향 좌표계 
    /// </summary>
    public class Hy3DRotationManipulator : Hy3DModel
    {
        private string ID_ROT_X = "ManipulatorRotationX";
        private string ID_ROT_Y = "ManipulatorRotationY";
        private string ID_ROT_Z = "ManipulatorRotationZ";
        private string ID_CIRCLE_ARROW = "circle_arrow";

        private float mRadius = 30f;
        private int mArrowTotal = 6;

        /// <summary>
        ///  constructor
        /// </summary>
        public Hy3DRotationManipulator(object context, string name, float radius)
            : base(context, name)
        {
            // The radius sizes the circles and also places the arrow rings on them.
            mRadius = radius;
            int slices = 120;
            float fRadius = mRadius;
            Hy3DCircle circle1 = new Hy3DCircle(context, ID_ROT_X, 27, AXIS.X, fRadius, Hy3DColor.Red, slices);
            Hy3DCircle circle2 = new Hy3DCircle(context, ID_ROT_Y, 28, AXIS.Y, fRadius, Hy3DColor.Green, slices);
            Hy3DCircle circle3 = new Hy3DCircle(context, ID_ROT_Z, 29, AXIS.Z, fRadius, Hy3DColor.Blue, slices);
            AddChild(circle1);
            AddChild(circle2);
            AddChild(circle3);

            Hy3DModel modelArrow3 = CreateCircleArrow(new Hy3DColor(0f, 0f, 1f, 1f));
            modelArrow3.Visible = false;
            circle3.AddChild(modelArrow3);

            Hy3DModel modelArrow2 = CreateCircleArrow(new Hy3DColor(1f, 0f, 0f, 1f));
            // The X ring is turned 90° about Y and the Y ring -90° about X so each lies in its
            // circle's plane; each ring's colour matches its circle.
            modelArrow2.Rotation.Set(0f, 90f, 0f);
            modelArrow2.Visible = false;
            circle1.AddChild(modelArrow2);

            Hy3DModel modelArrow1 = CreateCircleArrow(new Hy3DColor(0f, 1f, 0f, 1f));
            modelArrow1.Rotation.Set(-90f, 0f, 0f);
            modelArrow1.Visible = false;
            circle2.AddChild(modelArrow1);
        }
       
        private void AddToArrayList(System.Collections.Generic.List<float> list, RHVector3 v)
        {
            list.Add(v.X);
            list.Add(v.Y);
            list.Add(v.Z);
        }
        /// <summary>
        /// Appends one triangle 12 wide and 15 tall, pointing along +Y. It is shifted to position
        /// and then rotated about Z, so a point at (r, 0, 0) with angle 60 ends at (r·cos 60°,
        /// r·sin 60°) with its tip pointing along the circle.
        /// </summary>
        private void CreateArrow(System.Collections.Generic.List<float> vertices, float angle, RHVector3 position)
        {
            float arrowH = 15;
            float arrowW = 12;

            float length = arrowH / 2;
            float width = arrowW / 2;

            Hy3DMesh mesh = GetMesh(AXIS.Z);

            RHVector3 p0 = new RHVector3(0, length, 0);
            RHVector3 p1 = new RHVector3(-width, -length, 0);
            RHVector3 p2 = new RHVector3(width, -length, 0);

            p0.AddInternal(position);
            p1.AddInternal(position);
            p2.AddInternal(position);

            // At angle 0 the rotation is skipped, because it would leave the points unchanged.
            if (angle > 0)
            {
                Matrix4 m = Matrix4.CreateRotationZ(HyMath.ToRadian(angle));
                p0 = HyMath.TransformVector(m, p0);
                p1 = HyMath.TransformVector(m, p1);
                p2 = HyMath.TransformVector(m, p2);
            }

            AddToArrayList(vertices, p0);
            AddToArrayList(vertices, p1);
            AddToArrayList(vertices, p2);

        }

        private Hy3DModel CreateCircleArrow(Hy3DColor color)
        {
            Hy3DModel retVal = new Hy3DModel(Context, ID_CIRCLE_ARROW);
            System.Collections.Generic.List<float> vertices = new System.Collections.Generic.List<float>();

            // Six arrows spaced 360/6 = 60° apart, at 0°, 60°, …, 300°.
            int total = mArrowTotal;

            float totalF = total;

            for (int i = 0; i < total; i++)
            {

                CreateArrow(vertices, i * (360f / totalF), new RHVector3(mRadius, 0, 0));
            }

            retVal.Mesh.SetVertices(vertices.ToArray());
            retVal.Mesh.ReceiveLight = false;
            // Depth testing is off so the arrows draw over the model.
            retVal.Mesh.UseDepthTest = false;
            retVal.SetColor(color);
            retVal.Mesh.UseDrawingTwoSides = true;

            return retVal;
        }


        /// <summary>
        /// Maps an axis to its circle's id and returns that child, or null when no child has that
        /// id.
        /// </summary>
        private Hy3DCircle GetCircle(AXIS axis)
        {
            string id = "";
            switch (axis)
            {
                case AXIS.X:
                    id = this.ID_ROT_X;
                    break;
                case AXIS.Y:
                    id = this.ID_ROT_Y;
                    break;
                case AXIS.Z:
                    id = this.ID_ROT_Z;
                    break;
            }

            Hy3DCircle circle = (Hy3DCircle)GetChild(id);
            if (null != circle)
            {
                return circle;
            }
            return null;
        }

        /// <summary>
        /// Dereferences the circle directly, so axis must be X, Y or Z with its circle already
        /// added.
        /// </summary>
        public Hy3DMesh GetMesh(AXIS axis)
        {
            Hy3DCircle mycircle = (Hy3DCircle)GetCircle(axis);
            return mycircle.Mesh;
        }

        /// <summary>
        /// Only the matching axis is marked active, and only when activeRotation is set. AXIS.NONE
        /// shows all three circles with every arrow ring hidden; any one axis shows just its circle
        /// and ring.
        /// </summary>
        public void SetHighlight(AXIS axis, bool activeRotation, bool pickTest)
        {
            Hy3DCircle circle1 = GetCircle(AXIS.X);
            if (null != circle1)
            {
                circle1.SetState(AXIS.X == axis && activeRotation, pickTest);
                circle1.Visible = (AXIS.X == axis || AXIS.NONE == axis) ? true : false;
                ((Hy3DModel)circle1.GetChild(ID_CIRCLE_ARROW)).Visible = (AXIS.X == axis) ? true : false;
            }
            circle1 = GetCircle(AXIS.Y);
            if (null != circle1)
            {
                circle1.SetState((AXIS.Y == axis && activeRotation) ? true : false, pickTest);
                circle1.Visible = ((AXIS.Y == axis || AXIS.NONE == axis) ? true : false);
                ((Hy3DModel)circle1.GetChild(ID_CIRCLE_ARROW)).Visible = (AXIS.Y == axis) ? true : false;
            }
            circle1 = GetCircle(AXIS.Z);
            if (null != circle1)
            {
                circle1.SetState((AXIS.Z == axis && activeRotation) ? true : false, pickTest);
                circle1.Visible = ((AXIS.Z == axis || AXIS.NONE == axis) ? true : false);
                ((Hy3DModel)circle1.GetChild(ID_CIRCLE_ARROW)).Visible = (AXIS.Z == axis) ? true : false;
            }
        }
    }
}
