using System;
using Ralrabex.Engine3D.Model3D;
using OpenTK.Graphics;

using OpenTK.Graphics.OpenGL;


namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// 3D model's group type.
    /// </summary>
    public class PickingInfo
    {
        /// <summary>
        /// Indictates 3D model's group type.
        /// </summary>
        public enum ModelGroup { TYPE_NONE = 0, TYPE_MODEL, TYPE_MANIPULATOR, TYPE_PLATFORMBOX };
        public enum PickingType { PICK_BOUNDARY = 0, PICK_MODEL};

        ModelGroup mType;
        Hy3DModel mModel;
        RHVector3 mPickPoint = new RHVector3();
        MANIPULATOR mManipulatorType;
        AXIS mAxisType = AXIS.XYZ;
        //As we store the manipulator ID during loopWithNames, we need set the axistype by using that ID.
        //In case of scale, XYZ represent scaleAll.
        public void SetManipulatorId(int id) {
            // Names 27 to 29 are rotation handles for X, Y and Z; any id outside 27 to 33 leaves
            // type and axis unchanged.
            if (27 <= id && id <= 29) {
                ManipulatorType = MANIPULATOR.ROTATION;
                if (id == 27)
                    Axis = AXIS.X;
                else if (id == 28)
                    Axis = AXIS.Y;
                else if (id == 29)
                    Axis = AXIS.Z;
            }
            else if (30 <= id && id <= 33) {
                ManipulatorType = MANIPULATOR.SCALE;
                if (id == 30)
                    Axis = AXIS.X;
                else if (id == 31)
                    Axis = AXIS.Y;
                else if (id == 32)
                    Axis = AXIS.Z;
                else if (id == 33)
                    Axis = AXIS.XYZ; 
            }
        }
        /// <summary>
        /// -1 means no face was hit.
        /// </summary>
        int mHitFace = -1;
        public int HitFace {
            get { return mHitFace; }
            set { mHitFace = value; }
        }
        RHVector3 mHitPoint = new RHVector3();
        public RHVector3 HitPoint{
            get { return mHitPoint; }
            set { mHitPoint = value; }
        }
        ModelTemplate3D.BoxFace mBoxFace = ModelTemplate3D.BoxFace.Bottom;
        public ModelTemplate3D.BoxFace Boxface{
            get { return mBoxFace; }
            set { mBoxFace = value; }
        }
        /// <summary>
        /// Constructs a PickingInfo with default values.
        /// </summary>
        public PickingInfo()
        {
            mType = ModelGroup.TYPE_NONE;
        }

        /// <summary>
        /// Constructs a copy of given info.
        /// </summary>
        /// <param name="info">original info for copy.</param>
        public PickingInfo(PickingInfo info)
        {
            mType = info.Type;
            mModel = info.Model;
            // The pick point is copied by value so the copy does not share it with the source; hit
            // face, hit point and box face are not copied and keep their defaults.
            mPickPoint.Set(info.PickPoint);
            mManipulatorType = info.ManipulatorType;
            mAxisType = info.Axis;
        }

        /// <summary>
        /// Constructs with 3D model's group type
        /// </summary>
        /// <param name="type">3D model's group type</param>
        public PickingInfo(ModelGroup type)
        {
            mType = type;
        }

        /// <summary>
        /// Gets/Sets a 3D model's group type.
        /// </summary>
        public ModelGroup Type
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// Gets / Sets model.
        /// </summary>
        public Hy3DModel Model
        {
            get { return mModel; }
            set { mModel = value; }
        }

        /// <summary>
        /// Gets/Sets a 3D point.
        /// </summary>
        public RHVector3 PickPoint
        {
            get { return mPickPoint; }
            set { mPickPoint = value; }
        }

        /// <summary>
        /// Gets/Sets manipulator's type.
        /// </summary>
        public MANIPULATOR ManipulatorType
        {
            get { return mManipulatorType; }
            set { mManipulatorType = value; }
        }

        /// <summary>
        /// Gets/Sets an axis on manipulator's handle.
        /// </summary>
        public AXIS Axis
        {
            get { return mAxisType; }
            set { mAxisType = value; }
        }

    }
}
