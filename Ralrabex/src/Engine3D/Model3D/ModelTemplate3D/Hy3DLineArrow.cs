/*
 * Builds a dimension-style arrow: a line between two points, a triangle head near each end and a
 * short crossbar at each end. All geometry sits in a local frame along the Y axis, centred on the
 * origin, and only the distance between the stored top and bottom points shapes it. MakeModel
 * creates both heads and then calls MakeLine, which sizes the line, places the heads and rebuilds
 * the crossbars through MakeEndline. Adjust stores new endpoints and crossbar settings and
 * rebuilds. When it is given a view direction, it also sets RSMatrix to turn the local frame into
 * place.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    /// <summary>
    /// 화살표 만들기(선 + 끝 X(+))
    /// </summary>
    public class Hy3DLineArrow : Hy3DModel
    {
        private const string ID_ARROW_TOP = "model_arrow_top";
        private const string ID_ARROW_BOTTOM = "model_arrow_top";
        private const string ID_ARROW_LINE = "model_line";
        private const string ID_ARROW_ENDLINE = "model_endLine";

        /// <summary>
        /// Colour shared by the heads, the line and the crossbars; it is read only while each mesh
        /// is built.
        /// </summary>
        private Hy3DColor mColor = new Hy3DColor(0.8f, 0.8f, 0.8f, 1f);
        private Hy3DModel mArrowTop;
        private Hy3DModel mArrowBottom;
        /// <summary>
        /// Only the difference between mTopPoint and mBottomPoint is used, as a length; the
        /// absolute positions never reach the vertices.
        /// </summary>
        private RHVector3 mTopPoint = new RHVector3(0, 0, 0);
        private RHVector3 mBottomPoint = new RHVector3(0, 0, 0);
        private ALIGN mEndlineAlign = ALIGN.CENTER;
        /// <summary>
        /// Default crossbar length; each Adjust call overwrites it with its endLineSize argument.
        /// </summary>
        private float mEndlineSize = 5f;
        /// <summary>
        /// Distance the crossbar reaches past the line on the short side when alignment is TOP or
        /// RIGHT.
        /// </summary>
        private float mEndlineMargin = 2f;
        /// <summary>
        /// Head height; it also sets the minimum line length, 3 × 4 = 12, at which the heads are
        /// shown.
        /// </summary>
        private float mArrowSize = 4f;

        public Hy3DLineArrow(object context, string name) : base(context, name)
        {
            // Built with both points at the origin, so the first MakeLine sees length 0, which is
            // below 12, and starts with the heads hidden.
            MakeModel();
        }
        private float ArrowSize { get { return mArrowSize; } }
        /// <summary>
        /// Returns a new vector built from the stored point, so the Set calls in MakeLine and
        /// MakeEndline act on that object and not on the field.
        /// </summary>
        private RHVector3 TopPoint { get { return new RHVector3(mTopPoint); } }
        private RHVector3 BottomPoint { get { return new RHVector3(mBottomPoint); } }

        /// <summary>
        /// Makes a flat triangle with its base on y = 0 and its tip at +size, or at -size for
        /// BOTTOM. A head placed at a line endpoint therefore points outward from there.
        /// </summary>
        public Hy3DModel CreateArrow(string name, ALIGN vAlign, float size)
        {
            Hy3DModel retVal = new Hy3DModel(Context, name);
            Hy3DMesh mesh = retVal.Mesh;

            // Half the base width, 0.2 × size; with size 4 the base runs from -0.8 to 0.8 and the
            // tip is 4 units away.
            float n = size / 2f * 0.4f;
            float[] vertices = {
                -n, 0, 0,
                n, 0, 0,
                0, +size, 0,
            };
            if (vAlign == ALIGN.BOTTOM)
            {
                vertices = new float[] {
                    -n, 0, 0,
                    0, -size, 0,
                    n, 0, 0,

                };

            }

            mesh.DrawMode = BeginMode.Triangles;
            mesh.SetVertices(vertices);
            mesh.SetColor(mColor);
            mesh.ReceiveLight = false;
            // Drawn two-sided so the head stays visible from either side of its plane.
            mesh.UseDrawingTwoSides = true;
            return retVal;
        }
        private void MakeLine()
        {
            // Reuses the line child by id, so repeated Adjust calls rewrite one mesh instead of
            // adding new ones.
            Hy3DModel line = (Hy3DModel)GetChild(ID_ARROW_LINE);
            if (line == null)
            {
                line = new Hy3DModel(Context, ID_ARROW_LINE);
                AddChild(line);
            }
            Hy3DMesh mesh = line.Mesh;
            mesh.DrawMode = BeginMode.Lines;

            RHVector3 topP = TopPoint;
            RHVector3 bottomP = BottomPoint;
            RHVector3 dir = topP.Sub(bottomP);
            float length = dir.Length;
            dir.NormalizeSafe();
            // The line is shortened by one head height at each end so each head's tip lands on the
            // true end. For length 20 and size 4, maxValue is 6 and the tips reach ±10.
            float maxValue = length / 2f - ArrowSize;

            // Below three head heights the heads are hidden and the line spans the full length;
            // for length 10, maxValue becomes 5.
            if (length < (ArrowSize * 3f))
            {
                mArrowTop.Visible = false;
                mArrowBottom.Visible = false;
                maxValue = length / 2f;
            }
            else
            {
                mArrowTop.Visible = true;
                mArrowBottom.Visible = true;
            }

            // Reset to positions on the local Y axis, symmetric about the origin; the new
            // direction comes only from RSMatrix.
            topP.Set(0, maxValue, 0);
            bottomP.Set(0, -maxValue, 0);

            float[] vertices = { topP.X, topP.Y, topP.Z, bottomP.X, bottomP.Y, bottomP.Z };
            mesh.SetVertices(vertices);

            mesh.SetColor(mColor);
            mesh.ReceiveLight = false;
            mesh.UseAntialiasing = true;

            // arrow position
            mArrowTop.Position.Set(topP);
            // The bottom head sits at -maxValue and its tip points further down, mirroring the top
            // head.
            mArrowBottom.Position.Set(bottomP);

            // The crossbars depend on the same endpoints, so they are rebuilt every time the line
            // is.
            MakeEndline();
        }
        private void MakeEndline()
        {
            Hy3DModel line = (Hy3DModel)GetChild(ID_ARROW_ENDLINE);
            if (line == null)
            {
                line = new Hy3DModel(Context, ID_ARROW_ENDLINE);
                AddChild(line);
            }
            Hy3DMesh mesh = line.Mesh;
            mesh.DrawMode = BeginMode.Lines;

            RHVector3 topP = TopPoint;
            RHVector3 bottomP = BottomPoint;
            RHVector3 dir = topP.Sub(bottomP);
            float length = dir.Length;
            dir.NormalizeSafe();
            // The crossbars go at ±halfLength, the true ends, not at the shortened line ends.
            float halfLength = length / 2f;

            float sx;
            float ex;
            float endlineSize = mEndlineSize;
            // Sets the crossbar's X span. TOP gives -size to +margin, RIGHT gives -margin to
            // +size, and any other value is centred; with size 5 and margin 2, TOP gives -5 to 2.
            switch (mEndlineAlign)
            {
                // top
                case ALIGN.TOP:
                    sx = -endlineSize;
                    ex = mEndlineMargin;
                    break;
                case ALIGN.RIGHT:
                    sx = -mEndlineMargin;
                    ex = endlineSize;
                    break;
                default:
                    sx = -endlineSize / 2f;
                    ex = endlineSize / 2f;
                    break;
            }

            // Both crossbars use the same X span and are drawn as two separate segments in Lines
            // mode.
            RHVector3 sp1 = new RHVector3(sx, halfLength, 0);
            RHVector3 ep1 = new RHVector3(ex, halfLength, 0);

            RHVector3 sp2 = new RHVector3(sx, -halfLength, 0);
            RHVector3 ep2 = new RHVector3(ex, -halfLength, 0);

            float[] vertices = {
                sp1.X, sp1.Y ,sp1.Z,
                ep1.X, ep1.Y ,ep1.Z,
                sp2.X, sp2.Y ,sp2.Z,
                ep2.X, ep2.Y ,ep2.Z,
            };
            mesh.SetVertices(vertices);

            mesh.SetColor(mColor);
            mesh.ReceiveLight = false;
            mesh.UseAntialiasing = true;
        }

        /// <summary>
        /// The heads must exist before MakeLine runs, because MakeLine sets their visibility and
        /// position.
        /// </summary>
        public void MakeModel()
        {
            // top Arrow
            mArrowTop = CreateArrow(ID_ARROW_TOP, ALIGN.TOP, ArrowSize);
            mArrowTop.Pickable = false;
            // bottom Arrow
            mArrowBottom = CreateArrow(ID_ARROW_TOP, ALIGN.BOTTOM, ArrowSize);
            mArrowBottom.Pickable = false;
            AddChild(mArrowTop);
            AddChild(mArrowBottom);

            MakeLine();

        }

        public void Adjust(RHVector3 topP, RHVector3 bottomP, RHVector3 viewDir, ALIGN endLineAlign = ALIGN.CENTER, float endLineSize = 5f)
        {
            mEndlineAlign = endLineAlign;
            mEndlineSize = endLineSize;

            // The endpoints are stored before MakeLine, which reads them through TopPoint and
            // BottomPoint.
            mTopPoint.Set(topP);
            mBottomPoint.Set(bottomP);
            MakeLine();
            // With a null viewDir, RSMatrix and UseRSMatrix keep whatever they held before.
            if (null != viewDir)
            {
                UseRSMatrix = true;
                viewDir.NormalizeSafe();
                RHVector3 dir = topP.Sub(bottomP);
                dir.NormalizeSafe();
                // Rotate Matrix
                Matrix4 m2 = HyMath.GetRotationMatrix(new RHVector3(0, 0, 1), viewDir);
                Matrix4 m1 = HyMath.GetRotationMatrix(new RHVector3(0, 1, 0), dir);
                Matrix4 m = Matrix4.Mult(m2, m1);
                RSMatrix = m;
            }
        }


    }
}
