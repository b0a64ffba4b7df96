/*
 * Shows the surface normal at a picked point as a short line plus a small circle, attached as a
 * child of the model that was hit. Attach moves it under a host. Update places it at the hit point
 * in the parent's local frame, orients and scales it from the triangle p0, p1, p2, and can
 * recolour the hit face after restoring the face recoloured before it. Detach and Remove put back
 * the last face's clear colour and unhook the object from its parent. mPrevFace and mPrevFaceColor
 * carry the face state between these calls.
 */
using Velvovik.WinFormsUI.Profile;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DNormal : Hy3DModel
    {
        private const string ID_NOMAL_VECTOR = "normal_vector";

        private Hy3DColor mColor;
        private Hy3DColor mNormalFace;
        private Hy3DColor mExceptionColor;

        private float mLineWidth = 2.0f;
        private float mLineLength = 6f;

        /// <summary>
        /// The line mesh runs from the origin to this +Z vector, so a rotation from it to the
        /// computed normal, scaled by LineLength, gives the drawn segment.
        /// </summary>
        private RHVector3 mBaseNormal = new RHVector3(0f, 0f, 1f);

        private bool mShowFace = true;
        private bool mIncludeBedBoundary = false;

        /// <summary>
        /// -1 means no face of the parent is currently recoloured.
        /// </summary>
        private int mPrevFace = -1;
        /// <summary>
        /// Colour the face had before SetParentFaceColor last wrote to it.
        /// </summary>
        private Hy3DColor mPrevFaceColor;

        /// <summary>
        /// Constructor
        /// </summary>
        public Hy3DNormal(object context, string name = "normal_model")
            : base(context, name)
        {
            mColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_NORMAL);
            mNormalFace = new Hy3DColor(HyMiretoConstant.Theme.MODEL_NORMAL_FACE);
            mExceptionColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_ORIENTONSURFACE_SELECTCOLOR);

            Pickable = false;
            // Lets the RSMatrix set in Update control the orientation and length.
            UseRSMatrix = true;
            Mesh.DrawMode = BeginMode.Lines;
            Mesh.ReceiveLight = false;
            MakeModel();

            // A circle of radius 2.5 around Z with 60 slices, added as a child so it follows the
            // normal's position and rotation.
            Hy3DCircle circle = new Hy3DCircle(context, "normal_circle", 0, AXIS.Z, 2.5f, Hy3DColor.Red, 60, false);
            circle.UseFixedSize = true;
            circle.Mesh.UseNoHiding = true;
            circle.LineRange = 1f;
            circle.Mesh.ReceiveLight = false;
            circle.Mesh.UseAntialiasing = true;
            circle.HighlightLineThickness = 2.0f;
            circle.SetState(true, false);
            AddChild(circle);
        }
        ~Hy3DNormal()
        {
            Remove();
        }

        #region Properties

        public bool ShowFace
        {
            get
            {
                return mShowFace;
            }
            set
            {
                mShowFace = value;
            }
        }

        public bool IncludeBedBoundary
        {
            get
            {
                return mIncludeBedBoundary;
            }
            set
            {
                mIncludeBedBoundary = value;
            }
        }

        /// <summary>
        /// Mesh.LineWidth is copied from this only in MakeModel, which runs from the constructor.
        /// </summary>
        public float LineWidth
        {
            get { return mLineWidth; }
            set { mLineWidth = value; }
        }

        /// <summary>
        /// Read on every Update as the scale factor along the normal.
        /// </summary>
        public float LineLength
        {
            get { return mLineLength; }
            set { mLineLength = value; }
        }
        #endregion

        //노멀 벡터 형태를 만든다. vertex 및 기본적인 mesh 재질 구성
        private void MakeModel()
        {
            // Two vertices, the origin and the tip, drawn as one segment in Lines mode.
            float[] vetices = { 0, 0, 0, mBaseNormal.X, mBaseNormal.Y, mBaseNormal.Z };
            Mesh.SetVertices(vetices);
            Mesh.LineWidth = mLineWidth;
            SetColor(mColor);
        }

        /// <summary>
        /// Acts only when the parent is a print model and face is not -1. It saves the face's
        /// current colour into mPrevFaceColor, then writes the new colour unless the face already
        /// shows the exception colour (RGB compared, alpha ignored).
        /// </summary>
        private void SetParentFaceColor(int face, Hy3DColor color)
        {
            if (null != Parent && -1 != face)
            {
                if (Parent is Hy3DPrintModel)
                {
                    Hy3DPrintModel model = (Hy3DPrintModel)Parent;
                    mPrevFaceColor = model.Mesh.GetSpecificFaceColor((uint)face);

                    Hy3DColor oColor = mExceptionColor;
                    if (null == mPrevFaceColor || mPrevFaceColor.R != oColor.R  || mPrevFaceColor.G != oColor.G || mPrevFaceColor.B != oColor.B )
                    {
                        model.Mesh.SetSpecificFaceColor((uint)face, color);
                    }
                }
            }
        }

        /// <summary>
        /// Both properties dereference Parent, so they are only reached after Update's null check.
        /// </summary>
        private bool IsBedBoundary { get { return (Parent.Name == "frame_box"); } }
        private bool IsPrintModel { get { return (Parent is Hy3DPrintModel); } }

        /// <summary>
        /// Update Normal Model
        /// </summary>
        /// <param name="hitPoint"> 모델에서 picking된 위치값</param>
        /// <param name="p0">
        /// 모델에 대한 picking 후 주변 refinemesh를 구할 시 Faces중 가장 가까운 1번째 삼각형에 대한 vertex.
        /// hitPoint 값을 중심으로 3개의 점이 이루는 형태로 normal 벡터를 계산된다.
        /// </param>
        /// <param name="p1">
        ///  모델에 대한 picking 후 주변 refinemesh를 구할 시 Faces중 가장 가까운 2번째 삼각형에 대한 vertex.
        /// </param>
        /// <param name="p2">
        ///  모델에 대한 picking 후 주변 refinemesh를 구할 시 Faces중 가장 가까운 3번째 삼각형에 대한 vertex.
        ///  </param>
        public void Update(RHVector3 hitPoint, RHVector3 p0, RHVector3 p1, RHVector3 p2, int hitFace = -1)
        {
            if (null == Parent)
            {
                return;
            }
            Hy3DModel parent = (Hy3DModel)Parent;
            if (IsPrintModel || IsBedBoundary)
            {
                this.Visible = true;
                Hy3DMesh mesh = parent.Mesh;

                // The hit point is brought into the parent's local frame through the inverse of
                // the parent's ModelviewMat, since Position is relative to the parent.
                RHVector3 p = HyMath.TransformVector(Matrix4.Invert(parent.ModelviewMat), hitPoint);
                Position.Set(p);
                // The previously highlighted face is restored first, so at most one face carries
                // the highlight colour.
                if (hitFace > -1 && ShowFace)
                {
                    if (mPrevFace > -1)
                    {
                        SetParentFaceColor(mPrevFace, mPrevFaceColor);
                    }
                    SetParentFaceColor(hitFace, mNormalFace);
                    mPrevFace = hitFace;
                }
            }
            else
            {
                // Hidden for other parents, but the rotation below is still computed.
                Visible = false;
            }
            RHVector3 normal = HyMath.CalcNormal(p0, p1, p2);

            // Rotation 처리
            Matrix4 m = HyMath.GetRotationMatrix(mBaseNormal, normal);
            // The bed boundary uses a negative scale, so the segment points opposite the computed
            // normal; with LineLength 6 the factor is -6.
            Matrix4 m4 = IsBedBoundary ? Matrix4.Scale(-LineLength, -LineLength, -LineLength) : Matrix4.Scale(LineLength, LineLength, LineLength);
            m4 = Matrix4.Mult(m4, m);
            // 부모 Scale
            RHVector3 parentScale = parent.RetrieveAncestorScale();
            // Divides out the ancestors' scale so the line keeps its length on a scaled model; a
            // parent scaled by 2 contributes a factor of 0.5.
            m4 = Matrix4.Mult(Matrix4.Invert(Matrix4.Scale(parentScale.X, parentScale.Y, parentScale.Z)), m4);
            RSMatrix = m4;
        }

        /// <summary>
        /// Attach Normal Model
        /// </summary>
        /// <param name="hostModel">prev/parent model</param>
        public void Attach(Hy3DModel hostModel)
        {
            if (null != hostModel)
            {
                // Re-parents when the host differs from the current parent, or when the host's
                // "frame_box" status equals IncludeBedBoundary. Detaching first restores the old
                // face colour.
                if (hostModel != Parent || (hostModel.Name == "frame_box") == IncludeBedBoundary)
                {
                    Detach();
                    hostModel.AddChild(this);
                }
            }
        }

        /// <summary>
        /// Detach Normal Model
        /// </summary>
        public void Detach()
        {
            Remove();
        }

        /// <summary>
        /// Restores the last recoloured face to the parent's clear colour, then removes this object
        /// from the parent and clears Parent.
        /// </summary>
        private void Remove()
        {
            if (null != Parent)
            {
                if (-1 != mPrevFace)
                {
                    SetParentFaceColor(mPrevFace, ((Hy3DModel)Parent).Mesh.GetClearFaceColor());
                    mPrevFace = -1;
                }

                Parent.RemoveChild(this);
                Parent = null;
            }
        }
    }
}
