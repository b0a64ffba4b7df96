using System.Collections.Generic;
using OpenTK;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    /// <summary>
    /// One end of a support: the model (or bed, wall, other support) it touches, the face hit,
    /// the contact point in world space and in the space of the model that holds the supports,
    /// and the face normal that orients the support's tip.
    /// </summary>
    public class HySupportFaceData
    {
        public enum HySupportDataType
        {
            SUPPORT_DATA_DUMMY = 0,
            SUPPORT_DATA_POINT,
            SUPPORT_DATA_BED,
            SUPPORT_DATA_WALL,
            SUPPORT_DATA_FACE,
        }

        public Hy3DPrintModel TargetModel;
        public int FaceID;
        public HySupportDataType SupportDataType;
        public float Angle;
        public int FaceGroupID = -1;
        public Dictionary<uint, HySupportFaceData> DicNeighborFace;
        public Hy3DSupport SupportObject;
        public Hy3DSupportControlPoint ControlPoint;

        private RHVector3 mWorldPosition = new RHVector3();
        private RHVector3 mLocalPosition;
        private RHVector3 mNormal;

        public HySupportFaceData(Hy3DPrintModel target, int faceId, HySupportDataType type, RHVector3 worldPosition, float angle = 0, bool findNeighborFaces = false)
        {
            TargetModel = target;
            FaceID = faceId;
            SupportDataType = type;
            Angle = angle;
            if (worldPosition != null)
                mWorldPosition.Set(worldPosition);
            mLocalPosition = ToLocal(mWorldPosition);
            if (findNeighborFaces && target != null && type == HySupportDataType.SUPPORT_DATA_POINT && faceId >= 0)
            {
                DicNeighborFace = new Dictionary<uint, HySupportFaceData>();
                foreach (uint face in target.Mesh.FindNeighborFace((uint)faceId, angle))
                    DicNeighborFace[face] = new HySupportFaceData(target, (int)face, HySupportDataType.SUPPORT_DATA_DUMMY, worldPosition, angle);
            }
        }

        public RHVector3 WorldPosition
        {
            get { return mWorldPosition; }
        }

        /// <summary>The contact point on the bed's coordinates (world space).</summary>
        public RHVector3 BedPosition
        {
            get { return mWorldPosition; }
        }

        public void SetBedPosition(RHVector3 p)
        {
            mWorldPosition.Set(p);
            mLocalPosition = ToLocal(mWorldPosition);
        }

        /// <summary>The print model at the top of TargetModel's chain, whose space the supports live in.</summary>
        private Hy3DModel Holder
        {
            get
            {
                Hy3DModel m = TargetModel;
                while (m != null && m.Parent is Hy3DPrintModel)
                    m = (Hy3DModel)m.Parent;
                return m;
            }
        }

        private RHVector3 ToLocal(RHVector3 world)
        {
            Hy3DModel holder = Holder;
            if (holder == null || SupportDataType == HySupportDataType.SUPPORT_DATA_BED)
                return new RHVector3(world);
            return HyMath.TransformVector(Matrix4.Invert(holder.RetrieveAncestorMatrix()), world);
        }

        /// <summary>
        /// The contact point in the space of the model that holds the supports, taken when the
        /// point is set; moved along when the supports' vertices are moved into another space.
        /// </summary>
        public RHVector3 LocalPosition
        {
            get { return mLocalPosition; }
            set { mLocalPosition = value; }
        }

        /// <summary>Outward normal of the face hit, in world space; straight down when there is no face.</summary>
        public RHVector3 Normal
        {
            get
            {
                if (mNormal == null)
                {
                    mNormal = new RHVector3(0, 0, -1);
                    RHVector3 p0, p1, p2;
                    if (TargetModel != null && FaceID >= 0 && SupportDataType == HySupportDataType.SUPPORT_DATA_POINT
                        && TargetModel.Mesh.GetFaceVertices((uint)FaceID, out p0, out p1, out p2))
                    {
                        Matrix4 m = TargetModel.RetrieveAncestorMatrix();
                        RHVector3 n = HyMath.CalcNormal(HyMath.TransformVector(m, p0), HyMath.TransformVector(m, p1), HyMath.TransformVector(m, p2));
                        if (n.Length > 0)
                            mNormal = n.NormalizeSafe();
                    }
                }
                return mNormal;
            }
            set { mNormal = value; }
        }

        /// <summary>Rotation that turns +Z onto the normal (or, inverted, onto its opposite).</summary>
        public Matrix4 GetNormalRotateMatrix(bool inverted)
        {
            RHVector3 n = inverted ? Normal.Inverted() : Normal;
            return HyMath.GetRotationMatrix(new RHVector3(0, 0, 1), n);
        }

        public override string ToString()
        {
            return string.Format("{0}_{1}_{2}", SupportDataType, FaceID, mWorldPosition);
        }
    }
}
