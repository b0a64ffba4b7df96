/*
 * Builds a three-axis gizmo as one model with six children: red, green and blue line segments of
 * length size running from the origin along +X, -Y and +Z, and a small pyramid of scale 8 at the
 * far end of each. Lines and pyramids skip lighting and depth testing, so they draw over other
 * geometry. SetVisible shows or hides one axis's line and pyramid together, while VisibleArrow
 * sets all three pyramids at once.
 */
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D {
    /// <summary>
    /// 하이스캔의 3축
    /// </summary>
    public class Hy3DAxis : Hy3DModel {
        private Hy3DModel mAxisX;
        private Hy3DModel mAxisY;
        private Hy3DModel mAxisZ;
        private Hy3DPiramide mArrowX;
        private Hy3DPiramide mArrowY;
        private Hy3DPiramide mArrowZ;
        private float mSize = 30;

        public Hy3DAxis(object context, string name, float size)
            : base(context, name) {
            mSize = size;
            // The second argument picks the direction inside CreateAxisVisual: 21 gives -Y, 22
            // gives +Z, and any other value, such as 20 here, falls through to +X.
            mAxisX = CreateAxisVisual("AxisX", 20, Hy3DColor.Red, 20, size);
            mAxisY = CreateAxisVisual("AxisY", 21, Hy3DColor.Green, 21, size);
            mAxisZ = CreateAxisVisual("AxisZ", 22, Hy3DColor.Blue, 22, size);
            //
            this.AddChild(mAxisX);
            this.AddChild(mAxisY);
            this.AddChild(mAxisZ);
            //
            mArrowX = CreateArrow("arrowX", Hy3DColor.Red, new RHVector3(size, 0, 0), new RHVector3(0, 90, 0), 8);
            mArrowY = CreateArrow("arrowY", Hy3DColor.Green, new RHVector3(0, -size, 0), new RHVector3(90, 0, 0), 8);
            mArrowZ = CreateArrow("arrowZ", Hy3DColor.Blue, new RHVector3(0, 0, size), new RHVector3(0, 0, 0), 8);
            this.AddChild(mArrowX);
            this.AddChild(mArrowY);
            this.AddChild(mArrowZ);
        }

        private Hy3DModel CreateAxisVisual(string name, uint axis, Hy3DColor color, uint pickingId, float size) {
            Hy3DModel axis3D = new Hy3DModel(this.Context, name);
            Hy3DMesh mesh = axis3D.Mesh;
            mesh.SetColor(color);
            mesh.DrawMode = OpenTK.Graphics.OpenGL.BeginMode.Lines;
            mesh.UseDepthTest = false;
            mesh.ReceiveLight = false;
            mesh.LineWidth = 2;
            // Two vertices make one segment in Lines mode; the default runs to +X and is replaced
            // for 21 (toward -Y) or 22 (toward +Z).
            float[] vertices = new float[] { 0, 0, 0, size, 0, 0 };
            if (axis == 21) {
                vertices = new float[] { 0, 0, 0, 0, -size, 0 };
            } else if (axis == 22) {
                vertices = new float[] { 0, 0, 0, 0, 0, size };
            }
            mesh.SetVertices(vertices);
            // The picking id comes from the axis value, so a pick on this line reports 20, 21 or
            // 22.
            mesh.SetPickingId(axis); //하위모델에서도 현재 축으로만 본다.
            return axis3D;
        }

        private Hy3DPiramide CreateArrow(string name, Hy3DColor color, RHVector3 pos, RHVector3 rot, float size) {
            Hy3DPiramide arrow = new Hy3DPiramide(this.Context, name);
            arrow.Position.Set(pos);
            arrow.Rotation.Set(rot);
            arrow.SetColor(color);
            arrow.Scale.Set(size, size, size);
            arrow.Mesh.ReceiveLight = false;
            arrow.Mesh.UseDepthTest = false;
            return arrow;
        }

        /// <summary>
        /// AXIS를 넘겨주어 노멀벡터 표시여부 결정
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="visible"></param>
        public void SetVisible(AXIS axis, bool visible) {
            // Any AXIS value other than X, Y or Z leaves every child unchanged.
            if (axis == AXIS.X) {
                mAxisX.Visible = visible;
                mArrowX.Visible = visible;
            } else if (axis == AXIS.Y) {
                mAxisY.Visible = visible;
                mArrowY.Visible = visible;
            } else if (axis == AXIS.Z) {
                mAxisZ.Visible = visible;
                mArrowZ.Visible = visible;
            }
        }

        public bool VisibleArrow {
            get {
                // Only the X pyramid is read, so after SetVisible has changed a single axis the
                // getter may not match the Y or Z pyramids.
                return this.mArrowX.Visible;
            }
            set {
                mArrowX.Visible = value;
                mArrowY.Visible = value;
                mArrowZ.Visible = value;
            }
        }
    }
}
