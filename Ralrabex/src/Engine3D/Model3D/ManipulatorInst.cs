/*
 * Keeps a working copy of one print model's transform while a manipulator moves, rotates or scales
 * it. SetModelTransform, reached from the constructor and UpdateTransform, snapshots the model's
 * position, rotation, scale and matrices as initial values; the Add and Set methods change the
 * working values, ApplyToModel writes them back, and CancelRotation or CancelScale restore the
 * snapshot instead. For group moves (multiOrg), CalcOffset must run first so rotation and scale
 * can also move the position around the group origin.
 */
using OpenTK;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;

namespace Ralrabex.Engine3D.Model3D {
    public class ManipulatorInst {
        private Hy3DManipulator mManipulator;

        private Hy3DPrintModel mModel;
        private RHVector3 mOffset; //다중모델들중에서 원점으로부터 위치
        private RHVector3 mPosition = new RHVector3();
        private RHVector3 mRotation = new RHVector3();
        private RHVector3 mScale = new RHVector3(0, 0, 0);

        /// <summary>
        /// Scale at snapshot time; AddScale adds its argument to this, not to the current scale, so
        /// each call sets an absolute scale for the drag.
        /// </summary>
        private RHVector3 mBaseScale = new RHVector3(0, 0, 0);
        private RHVector3 mInitialPosition = new RHVector3();
        private RHVector3 mInitialRotation = new RHVector3();
        private RHVector3 mInitialScale = new RHVector3();
        /// <summary>
        /// Last absolute position given to SetPosition, seeded with the model position by
        /// SetModelTransform.
        /// </summary>
        private RHVector3 mTmpPosition = new RHVector3(0, 0, 0);
        /// <summary>
        /// Angles summed since the snapshot for rotation about the group origin; SetModelTransform
        /// resets them to zero.
        /// </summary>
        private RHVector3 mMultiRotation = new RHVector3();

        private Matrix4 mRotMatrix = Matrix4.Identity;
        private Matrix4 mInitialRotationMat = Matrix4.Identity;
        private Matrix4 mRSMatrix = Matrix4.Identity;
        private Matrix4 mInitialRSMatrix = Matrix4.Identity;
        /// <summary>
        /// Rotation steps added since the snapshot only.
        /// </summary>
        private Matrix4 mRotM = Matrix4.Identity;

        public ManipulatorInst(Hy3DManipulator manipulator, Hy3DPrintModel model) {
            this.mManipulator = manipulator;
            this.SetModel(model);
            this.SetModelTransform(model);
        }

        public void SetModel(Hy3DPrintModel model) {
            this.mModel = model;
            this.mScale = model.Scale;
        }

        public Hy3DPrintModel GetModel() {
            return this.mModel;
        }

        public RHVector3 GetPosition() {
            return this.mPosition;
        }

        public void SetPosition(float x, float y, float z) {
            RHVector3 newPos = new RHVector3(x, y, z);
            // Only the change since the last call is added, so MovePosition offsets survive: model
            // at (10,0,0), SetPosition(12,0,0) gives 12, MovePosition(1,0,0) gives 13, then
            // SetPosition(15,0,0) adds 3 for 16.
            RHVector3 delta = newPos.Sub(mTmpPosition);
            mPosition.AddInternal(new RHVector3(delta.X, delta.Y, delta.Z));
            mTmpPosition.Set(newPos);
        }

        public void MovePosition(float dx, float dy, float dz) {
            mPosition.AddInternal(new RHVector3(dx, dy, dz));
        }

        /// <summary>
        /// 행렬값등을 초기화해준다.
        /// </summary>
        public void Reset() {
            mRotMatrix = Matrix4.Identity;
            mInitialRotationMat = Matrix4.Identity;
            mRotation.Set(0, 0, 0);
            mScale.Set(1, 1, 1);
            mRSMatrix = Matrix4.Identity;
            mInitialRSMatrix = Matrix4.Identity;
        }

        public Matrix4 InitialRotationMatrix {
            get {
                return mInitialRotationMat;
            }
        }

        public RHVector3 Rotation {
            get {
                return this.mRotation;
            }
            set {
                mRotation = value;
            }
        }

        public Matrix4 RotationMatrix {
            get {
                return mRotMatrix;
            }
            set {
                mRotMatrix = value;
            }
        }

        /// <summary>
        /// RotationMatrix에 사원수 적용한건 따로 저장해서 각각 적용함
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="angle"></param>
        public void AddRotation(AXIS axis, float angle, bool multiOrg, bool localAxis) {
            // Angles are in degrees; for an axis other than X, Y or Z no angle changes and mat
            // stays identity.
            Matrix4 mat = Matrix4.Identity;
            if (axis == AXIS.X) {
                this.mRotation.X += angle;
                mat = Matrix4.CreateRotationX(HyMath.ToRadian(angle));
            } else if (axis == AXIS.Y) {
                this.mRotation.Y += angle;
                mat = Matrix4.CreateRotationY(HyMath.ToRadian(angle));
            } else if (axis == AXIS.Z) {
                this.mRotation.Z += angle;
                mat = Matrix4.CreateRotationZ(HyMath.ToRadian(angle));
            }
            if (multiOrg) {
                Matrix4 matMulti = Matrix4.Identity;
                if (axis == AXIS.X) {
                    this.mMultiRotation.X += angle;
                    matMulti = Matrix4.CreateRotationX(HyMath.ToRadian(mMultiRotation.X));
                } else if (axis == AXIS.Y) {
                    this.mMultiRotation.Y += angle;
                    matMulti = Matrix4.CreateRotationY(HyMath.ToRadian(mMultiRotation.Y));
                } else if (axis == AXIS.Z) {
                    this.mMultiRotation.Z += angle;
                    matMulti = Matrix4.CreateRotationZ(HyMath.ToRadian(mMultiRotation.Z));
                }
                // Builds T(offset) * R * T(-offset), whose translation row under OpenTK's
                // row-vector order is R(offset) - offset. Example: origin (0,0,0), initial
                // position (10,0,0), 90 degrees about Z: offset (10,0,0) rotates to (0,10,0),
                // newPos is (-10,10,0) and mPosition becomes (0,10,0).
                matMulti = Matrix4.Mult(Matrix4.CreateTranslation(mOffset.asVector3()), matMulti);
                matMulti = Matrix4.Mult(matMulti, Matrix4.CreateTranslation(mOffset.Inverted().asVector3()));
                RHVector3 newPos = new RHVector3(matMulti.Row3.X, matMulti.Row3.Y, matMulti.Row3.Z);
                // The total angle and the snapshot position are used, so repeated calls do not
                // compound the move.
                mPosition = mInitialPosition.Add(newPos);
            }
            // Each step is multiplied on the right, so it applies after the rotations already
            // stored.
            mRotMatrix = Matrix4.Mult(mRotMatrix, mat);
            mRotM = Matrix4.Mult(mRotM, mat);
            mRSMatrix = Matrix4.Mult(mRSMatrix, mat);
        }

        public void SetRotation(AXIS axis, float angle, bool multiOrg, bool localAxis) {
            // Example: with mRotation.X at 30, SetRotation(X, 45) adds a 15 degree step and leaves
            // the stored angle at 45.
            RHVector3 delta = new RHVector3(0, 0, 0);
            if (axis == AXIS.X) {
                // AddRotation adds the delta to the stored angle, so the angle is stored after it.
                delta.X = angle - mRotation.X;
                AddRotation(axis, delta.X, multiOrg, localAxis);
                this.mRotation.X = angle;
            }
            if (axis == AXIS.Y) {
                delta.Y = angle - mRotation.Y;
                AddRotation(axis, delta.Y, multiOrg, localAxis);
                this.mRotation.Y = angle;
            }
            if (axis == AXIS.Z) {
                delta.Z = angle - mRotation.Z;
                AddRotation(axis, delta.Z, multiOrg, localAxis);
                this.mRotation.Z = angle;
            }

        }

        public void AddScale(AXIS axis, RHVector3 scale, bool multiOrg, bool useDeltaUniform) {
            // Ratio of new to base scale per axis, 1 on axes not scaled; base X 2 with scale.X 1
            // gives mScale.X 3 and ratio 1.5. Float division means a zero base component yields an
            // infinite or NaN ratio, not an exception.
            RHVector3 scaleRatio = new RHVector3(1, 1, 1);
            if (axis == AXIS.X) {
                this.mScale.X = mBaseScale.X + scale.X;
                scaleRatio.X = mScale.X / mBaseScale.X;
            } else if (axis == AXIS.Y) {
                this.mScale.Y = mBaseScale.Y + scale.Y;
                scaleRatio.Y = this.mScale.Y / mBaseScale.Y;
            } else if (axis == AXIS.Z) {
                this.mScale.Z = mBaseScale.Z + scale.Z;
                scaleRatio.Z = this.mScale.Z / mBaseScale.Z;
            } else if (axis == AXIS.XYZ) {
                // In delta mode the argument is added to a ratio of 1, so (0.5, 0.5, 0.5) means
                // 1.5 on every axis, and mScale is derived afterwards from the matrix.
                if (useDeltaUniform) {
                    scaleRatio.AddInternal(scale);
                } else {
                    this.mScale = mBaseScale.Add(scale);
                    scaleRatio = mScale.Div(mBaseScale);
                }
            }
            if (multiOrg) {
                Matrix4 scaleM = Matrix4.Scale(scaleRatio.X, scaleRatio.Y, scaleRatio.Z);
                // The translation row of T(offset) * S is the scaled offset; minus the offset it
                // is the shift away from the group origin, so offset (10,0,0) with ratio X 2 gives
                // newPos (10,0,0).
                scaleM = Matrix4.Mult(Matrix4.CreateTranslation(mOffset.asVector3()), scaleM);
                RHVector3 newPos = new RHVector3(scaleM.Row3.X - mOffset.X, scaleM.Row3.Y - mOffset.Y, scaleM.Row3.Z - mOffset.Z);
                mPosition = mInitialPosition.Add(newPos);
            }
            //realScale는 업데이트 된상태가 아니고 이벤트가 끝나도 여기서 업데이트 해줌
            Matrix4 matS = Matrix4.Scale((float)scaleRatio.X, (float)scaleRatio.Y, (float)scaleRatio.Z);
            // Built from the initial matrix on each call, so the new ratio replaces the earlier
            // one instead of compounding.
            mRSMatrix = Matrix4.Mult(mInitialRSMatrix, matS);
            //Real scale은 포인트 이벤트가 끝났을때만 계산되기 때문에 직접 계산해줌..
            if (axis == AXIS.XYZ & useDeltaUniform) {
                mScale = HyMath.DecomposeScale(mRSMatrix);
            }
        }

        public void SetModelTransform(Hy3DModel model) {
            mPosition.Set(model.Position);
            mInitialPosition.Set(mPosition);
            mTmpPosition.Set(mPosition);
            this.Rotation.Set(model.Rotation);
            mInitialRotation.Set(model.Rotation);
            mMultiRotation.Set(0, 0, 0);
            mInitialRotationMat = model.RotMatrix;
            mRotM = Matrix4.Identity;
            mBaseScale.Set(model.Scale);
            mInitialScale.Set(model.Scale);
            mRSMatrix = Hy3DUtil.CloneMatrix(model.RSMatrix);
            mInitialRSMatrix = Hy3DUtil.CloneMatrix(model.RSMatrix);
        }

        public void UpdateTransform() {
            this.SetModelTransform(this.mModel);
        }

        public void ApplyToModel(bool finish, bool multiObj = false) {
            mModel.Position = this.mPosition;
            mModel.Rotation = Rotation;
            // The model's rotation matrix is the snapshot followed by the steps in mRotM.
            mModel.RotMatrix = Matrix4.Mult(mInitialRotationMat, mRotM);
            mModel.Scale = this.mScale;
            mModel.RSMatrix = Hy3DUtil.CloneMatrix(mRSMatrix);
        }

        public void ApplyPositionToModel() {
            mModel.Position = mPosition;
        }

        public void CancelRotation() {
            // Position is restored as well, because a group rotation also moves it.
            mModel.Position = mInitialPosition;
            mModel.Rotation = mInitialRotation;
            mModel.RSMatrix = Hy3DUtil.CloneMatrix(this.mInitialRSMatrix);
            mModel.FinishTransform();
        }

        public void CancelScale() {
            mModel.Position = mInitialPosition;
            mModel.Scale = mInitialScale;
            mModel.RSMatrix = Hy3DUtil.CloneMatrix(this.mInitialRSMatrix);
            mModel.FinishTransform();
        }

        /// <summary>
        /// 초기 회전과 변환에 따른 회전행렬에따른 보정(카메라에 따른 변환에 쓰임)
        /// </summary>
        /// <returns></returns>
        public RHVector3 TransformModelRotation(bool localAxis, RHVector3 v) {
            // Rotates v by mRotMatrix, which AddRotation extends and Reset returns to identity;
            // SetModelTransform does not reset it.
            Matrix4 mRot = RotationMatrix;
            Vector3 vv = Vector3.Transform(v.asVector3(), mRot);
            return new RHVector3(vv.X, vv.Y, vv.Z);
        }

        /// <summary>
        /// multiorg일때 필요하고, 오프셋이 계속 움직이기때문에 한번만 계산해줌 
        /// </summary>
        /// <param name="org"></param>
        public void CalcOffset(RHVector3 org) {
            // Uses the snapshot position, so the offset stays fixed while mPosition changes during
            // the drag.
            this.mOffset = this.mInitialPosition.Sub(org);
        }
    }
}
