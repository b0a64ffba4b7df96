using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;
using OpenTK;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    /// <summary>
    /// Hy3DPedestal은 Raft Model에 기준에 Target model에 대한 관료 높이강 형태가 고려되여 Raft Model을 구성한다.
    /// </summary>
    public class Hy3DPedestal : Hy3DRaft
    {
        /// <summary>
        /// Hy3DRaft를 상속하여 Raft Model 구성과 더불어 Target model에 대한 높이 값을 고려하여 Raft Model이 더해진 형태로 정/형화 시켜주며,
        /// 형상 및 기타 환경 구성에 필요한 요소를 일체 처리 하는  함수.
        /// </summary>
        /// <param name="oTarget">Pedestal이 형상화가 된 후, 부착될 Target model</param>
        /// <param name="name">Pedestal의 이름</param>
        /// <param name="fThickness">Raft model 기본 높이</param>
        /// <param name="oColor">Raft model 색상</param>
        /// <param name="eType">Pedestal 형태</param>
        public Hy3DPedestal(Hy3DPrintModel oTarget, string name, float fThickness, Hy3DColor oColor, HyStageType eType)
            : base(oTarget.Context, name, fThickness, oColor, HyRaftType.Circle, 30)
        {
            mTargetModel = oTarget;
            StateType = eType;
        }

        /// <summary>
        /// Raft Model에 Target model이 나타내어 Pedestal의 정확한 형상을 구하기 위해 Target Model에 대한 정보 값.
        /// </summary>
        public Hy3DPrintModel TargetModel
        {
            get
            {
                return mTargetModel;
            }
        }

        private HyStageType m_Type = HyStageType.HY_STAGE_TYPE_CIRCLE;

        /// <summary>
        ///  Raft Model에 형태가 결정 됨에 따라, Raft model의 slice단계에 기준이 되는 값.
        /// </summary>
        public HyStageType StateType
        {
            get { return m_Type; }
            // Rectangle keeps 30 sides and selects the Rectangle raft. Hexagon, octagon and circle
            // stay circular rafts and only change the side count. Outline leaves Sides unchanged.
            set
            {
                HyRaftType eRaft = HyRaftType.Circle;
                m_Type = value;
                switch (m_Type)
                {
                    case HyStageType.HY_STAGE_TYPE_OUTLINE:
                        eRaft = HyRaftType.Outline;
                        break;
                    case HyStageType.HY_STAGE_TYPE_RECTANGLE:
                        eRaft = HyRaftType.Rectangle;
                        Sides = 30;
                        break;
                    case HyStageType.HY_STAGE_TYPE_HEXAGON:
                        Sides = 6;
                        break;
                    case HyStageType.HY_STAGE_TYPE_OCTAGON:
                        Sides = 8;
                        break;
                    case HyStageType.HY_STAGE_TYPE_CIRCLE:
                        Sides = 30;
                        break;
                }
                RaftType = eRaft;
            }
        }


        /// <summary>
        ///  Raft를 포함한 Target model의 Mesh data.
        ///  Pedestal Slice 단계에서 Raft를 포함한 Target Model에 대한 Z-form과 stage cut이 필요.
        /// </summary>
        /// <returns></returns>
        public override Hy3DPrintModel GetMergedModel()
        {
            if (null != TargetModel)
            {
                Hy3DControl dx = (Hy3DControl)Context;
                Hy3DModel pedestalModel = (Hy3DModel)TargetModel.GetChild(HyStageManager.GenPedestalName(TargetModel));
                HyStageManager.GetInstance();

                if (null != pedestalModel)
                {
                    pedestalModel.Visible = false;
                }
                dx.SetVisibleRaftSpacer(false);

                int target_total_vert = 0;
                // A Parent merge state counts the target's own vertices; in every other state only
                // the children marked Child are counted. The array is sized from that count, so it
                // must match what GetTransformedVertices writes.
                if(TargetModel.MergedModel == Hy3DPrintModel.MergeState.Parent)
                {
                    target_total_vert = TargetModel.GetVerticesCount();
                }
                else
                {
                    foreach(Hy3DPrintModel child in TargetModel.GetAllChild())
                    {
                        if(child.MergedModel == Hy3DPrintModel.MergeState.Child)
                        {
                            target_total_vert += child.GetVerticesCount();
                        }
                    }
                }

                float[] vertices = new float[target_total_vert];

                TargetModel.GetTransformedVertices(ref vertices, 0, new RHVector3(), Matrix4.Identity);

                Hy3DPrintModel retModel = new Hy3DPrintModel(Context, "transformedModel", NO_IDMODEL);
                retModel.Mesh.SetVertices(vertices);
                retModel.UpdateBoundary();

                if (null != pedestalModel)
                {
                    pedestalModel.Visible = true;
                }
                dx.SetVisibleRaftSpacer(true);
                return retModel;

            }
            return null;
        }

        public float InitialZ
        {
            get
            {
                return mInitialZ;
            }
            set
            {
                mInitialZ = value;
            }
        }

        /// <summary>
        /// Converts the world bottom centre into the target's local space and cancels the target's
        /// rotation/scale, because the pedestal is drawn as the target's child.
        /// </summary>
        private void PlaceAtBottomOfTarget(Hy3DPrintModel target)
        {
            if (null != target)
            {
                target.UpdateMatrix();
                Matrix4 inv_target = Matrix4.Invert(target.TransformMatrix);

                RHVector3 worldBottomC = GetTargetPosition();
                RHVector3 ret = HyMath.TransformVector(inv_target, worldBottomC);

                RSMatrix = Matrix4.Invert(target.RSMatrix);
                Position.Set(ret);
            }
        }

        private float mInitialZ = 0;
        private Hy3DPrintModel mTargetModel = null;

        /// <summary>
        /// 이벤트 관련 함수.
        /// Pedestal에 대한 형성이 끝난 후,
        /// Pedestal model의 Bottom이벤트를 처리한다.
        /// </summary>
        protected override void OnFinishMakeRaft()
        {
            Hy3DPrintModel targetModel = mTargetModel;

            if (null != targetModel)
            {
                HyStageManager.GetInstance();
                string pedestalName = HyStageManager.GenPedestalName(TargetModel);

                Hy3DModel pedestal_model = (Hy3DModel)TargetModel.GetChild(pedestalName);

                if (null != pedestal_model)
                {
                    pedestal_model.Visible = false;
                }

                Hy3DControl cur_context = (Hy3DControl)Context;

                cur_context.SetVisibleRaftSpacer(false);

                UpdateBoundary();
          
                targetModel.UpdateBoundary();
                PlaceAtBottomOfTarget(targetModel);

                if (null != pedestal_model)
                {
                    pedestal_model.Visible = true;
                }

                cur_context.SetVisibleRaftSpacer(true);
                targetModel.UpdateBoundary();
            }
            DeliverPropertyChangedEvent("PedestalShapeChanged", typeof(Hy3DPedestal), this, true);
        }
    }
}
