/*
 * Implements an on-screen gizmo that moves, rotates and scales the selected print models, with one
 * ManipulatorInst per model kept in mInstList. A drag runs in order: SelectControl loads the
 * models, records the first hit point and calls StartDrag. MoveControl then turns each pointer
 * position into a floor delta, an angle or a distance and pushes it to the instances.
 * ReleaseControl ends the drag, and FinishOperation commits the result. Shared drag state
 * (mFirstHitPoint, mPrevPosition, mPrevValue, ActiveManipulator, Axis) lives only between those
 * calls, while Paint draws the axis lines, rotation rings and scale cubes around the averaged
 * model centre.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using OpenTK.Graphics.OpenGL;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;

namespace Ralrabex.Engine3D.Model3D
{
	public class Hy3DManipulator : Hy3DModel
	{
		/// <summary>
		/// Child ids; the three axis ids label the axes and are shown, hidden or removed together.
		/// </summary>
		string ID_MANIPULATOR_INFO_TEXT = "manipulator_info_text";
		string ID_MANIPULATOR_X = "manipulator_axis_x";
		string ID_MANIPULATOR_Y = "manipulator_axis_y";
		string ID_MANIPULATOR_Z = "manipulator_axis_z";

		AXIS mAxis;
		MANIPULATOR mActiveManipulator = MANIPULATOR.ALL;
		MANIPULATOR mHighlight;
		bool mVisibleHelper;
		bool mDragMode;

		RHVector3 mStartPoint = new RHVector3();
		RHVector3 mEndPoint = new RHVector3();
		float mRadius = 30;
		RHVector3 mViewVector = new RHVector3();

		/// <summary>
		/// Index 0 is the reference instance whose rotation orients the gizmo when rotating or
		/// scaling on the local axis.
		/// </summary>
		List<ManipulatorInst> mInstList = new List<ManipulatorInst>();
		// 移動と回転と拡大縮小で同じ軸を使うか
		bool mUseCommonAxis = true;
		/// <summary>
		/// Point where the drag began, on the floor for moves and on the manipulator plane
		/// otherwise; rotation angles and scale distances are measured from it, and it stays zero
		/// when nothing is selected.
		/// </summary>
		RHVector3 mFirstHitPoint = new RHVector3();

		/// <summary>
		/// Last floor hit during a move, so each MoveControl applies only the change since the
		/// previous event.
		/// </summary>
		RHVector3 mPrevPosition = new RHVector3();
		RHVector3 mPrevRotation = new RHVector3();
		
		Hy3DScaleManipulator mScaleCube;
		Hy3DRotationManipulator mRotManipulator;
		Hy3DModel mRotationArrow;
		Hy3DAxis mAxisLine;

		bool mRotateOnLocalAxis;
		bool mScaleOnLocalAxis;
		
		/// <summary>
		/// mSize is initialised to 60 before this body runs, so InitManipulator can size the
		/// children; UpdateScaleFactor then replaces the default 400 using the default sensitivity.
		/// </summary>
		public Hy3DManipulator(Hy3DControl context) : base(context, "manipulator")
		{
			UseRSMatrix = true;

			InitManipulator();
			UpdateScaleFactor();
			UseFixedSize = true;
		}

		public Hy3DControl Get3DControl() { return (Hy3DControl) Context; }

		public Ralrabex.UIs.UIComponents.HyTransformProperty TransformProperty { get; set; }

		void InitManipulator()
		{
			mRotManipulator = new Hy3DRotationManipulator(Context, "rotationManipulator", mSize);
			mAxisLine = new Hy3DAxis(Context, "axis", mSize);
			mAxisLine.VisibleArrow = false;
			mScaleCube = new Hy3DScaleManipulator(Context, "sclaeCube", mSize);
		}

		bool mEnable;
		/// <summary>
		/// Setting the same value does nothing; enabling refreshes the gizmo from the control,
		/// resets it to ALL and repaints, while disabling goes through Disable.
		/// </summary>
		public bool Enable
		{
			get { return mEnable; }
			set
			{
				if (mEnable == value) return;
				mEnable = value;
				if (value) {
					Get3DControl().UpdateManipulator();
					ActiveManipulator = MANIPULATOR.ALL;
					Get3DControl().Invalidate();					
				} else {
					Disable();
				}
			}
		}

		bool mModeVisible = true;
		/// <summary>
		/// Propagates to the three axis labels, and Paint draws nothing while this is false.
		/// </summary>
		public bool ModeVisible {
			get { return mModeVisible; }
			set {
				mModeVisible = value;
				SetVisibleAxisText(value);
			}
		}

		float mScaleSensitive = 0.9f;
		public float ScaleSensitive {
			get { return mScaleSensitive; }
			set {
				mScaleSensitive = value;	
				UpdateScaleFactor();
			}
		}

		float mScaleFactor = 400;
		const float mMaxScaleFactor = 500;
		const float mMinScaleFactor = 20;
		float ScaleFactor
		{
			get{ return mScaleFactor; }
		}
		
		/// <summary>
		/// Blends linearly between the limits: sensitivity 0.9 gives 500*0.1 + 20*0.9 = 68, 0 gives
		/// 500 and 1 gives 20. A smaller factor is a smaller divisor in MoveControl, so higher
		/// sensitivity scales faster; values outside 0..1 go past the limits.
		/// </summary>
		void UpdateScaleFactor()
		{
			mScaleFactor = (mMaxScaleFactor) * (1.0f - mScaleSensitive) + (mMinScaleFactor) * mScaleSensitive;
		}

		public AXIS Axis {
			get { return mAxis; }
			set { mAxis = value; }
		}

		public MANIPULATOR ActiveManipulator
		{
			get { return mActiveManipulator; }
			set { mActiveManipulator = value; }
		}

		public MANIPULATOR HighlightManipulator
		{
			get { return mHighlight; }
			set { mHighlight = value; }
		}

		public bool VisibleHelper
		{
			get { return mVisibleHelper; }
			set { mVisibleHelper = value; }
		}

		public int TotalModel() { return mInstList.Count; }

		bool IsUsedCommonAxis() { return mUseCommonAxis; }
		/// <summary>
		/// True only with the common axis and more than one instance; the instances receive it when
		/// rotating or scaling, and SetModels uses it to zero rotations.
		/// </summary>
		bool IsUsedMultiModel() { return IsUsedCommonAxis() && mInstList.Count > 1; }

		public bool RotateOnLocalAxis {
			get {
				return mRotateOnLocalAxis;
			}
			set {
				mRotateOnLocalAxis = value;
			}
		}

		public bool ScaleOnLocalAxis {
			get {
				return mScaleOnLocalAxis;
			}
			set {
				mScaleOnLocalAxis = value;
			}
		}

		/// <summary>
		/// Every instance receives the same absolute position, after which ApplyPositionToModel
		/// refreshes the bounding boxes and recentres the gizmo.
		/// </summary>
		public void SetPosition(RHVector3 move)
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				mInstList[i].SetPosition(move.X, move.Y, move.Z);
			}
			ApplyPositionToModel();
		}

		public void MovePosition(RHVector3 delta)
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				mInstList[i].MovePosition(delta.X, delta.Y, delta.Z);
			}
			ApplyPositionToModel();
		}

		public void SetPositionToModel(RHVector3 movePos)
		{
			SetPosition(movePos);
			ApplyToModel(false);
		}

        public void MovePostion(RHVector3 deltaPos)
		{
			MovePosition(deltaPos);
			ApplyToModel(false);
        }

		/// <summary>
		/// ApplyToModel(true) finalises each model's transform and marks the boundary dirty after
		/// the per-instance reset.
		/// </summary>
		public void ResetRotation()
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				mInstList[i].Reset();
			}
			ApplyToModel(true);

			Get3DControl().Invalidate();
		}

		/// <summary>
		/// Updates the instances only; nothing reaches the models until ApplyToModel, as
		/// AddRotationToModel does.
		/// </summary>
		public void AddRotation(AXIS axis, float da)
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				mInstList[i].AddRotation(axis, da, IsUsedMultiModel(), RotateOnLocalAxis);			
			}
		}

		public void AddRotationToModel(AXIS axis, float da)
		{
			AddRotation(axis, da);
			ApplyToModel(false);
		}

		public void ResetScale()
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				mInstList[i].Reset();
			}
			ApplyToModel(true);
		}

		public void AddScale(AXIS axis, RHVector3 scale, bool useDeltaUniform = false)
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				mInstList[i].AddScale(axis, scale, IsUsedMultiModel(), useDeltaUniform);
			}
		}

		public void AddScaleToModel(AXIS axis, RHVector3 scale, bool useDeltaUniform = false)
		{
			AddScale(axis, scale, useDeltaUniform);
			ApplyToModel(false);
		}
		
		/// <summary>
		/// Averages the models' scales component-wise: scales (1,1,1) and (3,1,1) give (2,1,1).
		/// </summary>
		public RHVector3 GetMergedScale()
		{
			RHVector3 ret = new RHVector3();
			for ( int i = 0; i < mInstList.Count; i++ ) {
				ret.AddInternal(mInstList[i].GetModel().Scale);
			}
			ret.DivInternal(mInstList.Count);

			return ret;
		}

		/// <summary>
		/// Maps a view-space point back into gizmo space through the inverse modelview; if
		/// inversion throws, the error is logged and the input comes back unchanged.
		/// </summary>
		public RHVector3 ConvertLocalCoord(RHVector3 worldP)
		{
			try {
				return HyMath.TransformVector(OpenTK.Matrix4.Invert(ModelviewMat), worldP);
			} catch (Exception ex) {
				Console.WriteLine(ex);
				return worldP;
			}
		}

		/// <summary>
		/// For rotation, the cross product of the ring mesh's first two vertices gives the ring
		/// plane's normal; scale on X or Y uses Z-up, and Z or XYZ uses the flattened view vector.
		/// On a local axis the result is turned by the first instance's rotation; other modes
		/// return null, and any result is normalised.
		/// </summary>
		public RHVector3 GetCurManipulatorNormal()
		{
			RHVector3 ret = null;

			RHVector3 viewVector = ViewVector;
			MANIPULATOR mp = ActiveManipulator;
			AXIS axis = Axis;
			if (mp == MANIPULATOR.ROTATION) {
				var manipulator = mRotManipulator;
				if (axis == AXIS.X) {
					ret = HyMath.CrossProduct(manipulator.GetMesh(AXIS.X).GetVertex(0), manipulator.GetMesh(AXIS.X).GetVertex(1));
				} else if (axis == AXIS.Y) {
					ret = HyMath.CrossProduct(manipulator.GetMesh(AXIS.Y).GetVertex(0), manipulator.GetMesh(AXIS.Y).GetVertex(1));
				} else if (axis == AXIS.Z) {
					ret = HyMath.CrossProduct(manipulator.GetMesh(AXIS.Z).GetVertex(0), manipulator.GetMesh(AXIS.Z).GetVertex(1));
				}
				if (RotateOnLocalAxis && mInstList.Count > 0) {
					ret = mInstList[0].TransformModelRotation(true, ret);
				}
			} else if (mp == MANIPULATOR.SCALE) {
				if (axis==AXIS.X) {
					ret = new RHVector3(0.0f, 0.0f, 1.0f);

				} else if (axis==AXIS.Y) {
					ret = new RHVector3(0.0f, 0.0f, 1.0f);

				} else if (axis==AXIS.Z || Axis == AXIS.XYZ) {
					ret = new RHVector3(viewVector.X, viewVector.Y, 0.0f);
				}
				if (ScaleOnLocalAxis && mInstList.Count > 0) {
					ret = mInstList[0].TransformModelRotation(true, ret);
				}
			}
			if (ret != null) ret.NormalizeSafe();

			return ret;
		}

		/// <summary>
		/// Unit direction of the chosen axis, with Y pointing negative; it turns by the first
		/// instance's rotation whenever ScaleOnLocalAxis is set, whatever the manipulator.
		/// </summary>
		public RHVector3 GetCurAxisVector()
		{
			AXIS axis = Axis;
			RHVector3 ret = new RHVector3();

			if (axis == AXIS.X) ret.Set(1, 0, 0);
			else if (axis == AXIS.Y) ret.Set(0, -1, 0);
			else if (axis == AXIS.Z || axis == AXIS.XYZ) ret.Set(0, 0, 1);

			if (ScaleOnLocalAxis && mInstList.Count > 0) {
				ret = mInstList[0].TransformModelRotation(true, ret);
			}

			return ret;
		}

		/// <summary>
		/// Picks three points that define the plane the pointer is projected on: the first three
		/// vertices of the chosen ring for rotation, the Z ring for scaling on X or Y, else a
		/// vertical plane through the origin, Z and the view vector. They are moved to view space,
		/// given to TriangleCollision with the point, and the hit is brought back to gizmo space;
		/// POSITION and ALL return the zero vector.
		/// </summary>
		public RHVector3 GetCrossPoint(RHVector3 point, MANIPULATOR manipulator, AXIS axis)
		{
			RHVector3 [] vec = new RHVector3[3];
			RHVector3 outp = new RHVector3();

			RHVector3[] mDefaultList = null;
			RHVector3 viewVector = ViewVector;
			MANIPULATOR mp = manipulator;

			var manipulatorRotation = mRotManipulator;
			if (mp == MANIPULATOR.ROTATION) {
				mDefaultList = new RHVector3[3];
				if (axis == AXIS.X) {
					for ( int j = 0; j < 3; j++ ) {
						mDefaultList[j] = manipulatorRotation.GetMesh(AXIS.X).GetVertex(j);
					}
				} else if (axis == AXIS.Y) {
					for ( int j = 0; j < 3; j++ ) {
						mDefaultList[j] = manipulatorRotation.GetMesh(AXIS.Y).GetVertex(j);
					}
				} else if (axis == AXIS.Z) {
					for ( int j = 0; j < 3; j++ ) {
						mDefaultList[j] = new RHVector3(manipulatorRotation.GetMesh(AXIS.Z).GetVertex(j));
					}
				}
				if (RotateOnLocalAxis && mInstList.Count > 0) {
					for ( int j = 0; j < 3; j++ ) {
						mDefaultList[j] = mInstList[0].TransformModelRotation(true, mDefaultList[j]);
					}
				}
			} else if (mp == MANIPULATOR.SCALE) {
				mDefaultList = new RHVector3[3];
				if (axis==AXIS.X || axis==AXIS.Y) {
					for ( int j = 0; j < 3; j++ ) {
						mDefaultList[j] = manipulatorRotation.GetMesh(AXIS.Z).GetVertex(j);
					}

				} else {
					mDefaultList[0] = new RHVector3(0, 0, 0);
					mDefaultList[1] = new RHVector3(0, 0, 1);
					mDefaultList[2] = new RHVector3(viewVector);
				}
				if (ScaleOnLocalAxis && mInstList.Count > 0) {
					for ( int j = 0; j < 3; j++ ) {
						mDefaultList[j].Set(mInstList[0].TransformModelRotation(true, mDefaultList[j]));
					}
				}
			}

			RHVector3 ret = new RHVector3(0.0f, 0.0f, 0.0f);

			if (mDefaultList != null) {
				for (int i=0; i<3; ++i) {
					vec[i] = HyMath.TransformVector(ModelviewMat, mDefaultList[i]);
				}

				HyMath.TriangleCollision(point, new RHVector3(), vec, outp);
				RHVector3 cp = ConvertLocalCoord(outp);
				ret.Set(cp.X, cp.Y, cp.Z);
			}
			return ret;
		}

		/// <summary>
		/// updateState finalises each model and dirties the boundary; finish recentres the gizmo on
		/// the new bounding boxes.
		/// </summary>
		public void ApplyToModel(bool updateState, bool finish = false)
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				Hy3DPrintModel model = mInstList[i].GetModel();
				mInstList[i].ApplyToModel(finish, mInstList.Count > 1);
				if (updateState) {
					model.FinishTransform();
					Get3DControl().SetDirtyBoundaryState();
				}
			}
			if (finish) UpdateManipulatorPosition();
		}

		/// <summary>
		/// Each bounding box must be refreshed before UpdateManipulatorPosition, which reads the
		/// box centres.
		/// </summary>
		public void ApplyPositionToModel()
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				Hy3DPrintModel model = mInstList[i].GetModel();
				mInstList[i].ApplyPositionToModel();
				model.UpdateBoundingBox();
				Get3DControl().SetDirtyBoundaryState();
			}
			UpdateManipulatorPosition();
		}

		/// <summary>
		/// Centre is the mean of bounding-box centres, e.g. (0,0,0) and (10,4,0) give (5,2,0); each
		/// instance then stores its offset from it. With no instances the position is left as it
		/// was.
		/// </summary>
		public void UpdateManipulatorPosition()
		{
			if (mInstList.Count == 0) return;
			
			RHVector3 center = new RHVector3(0, 0, 0);
			for ( int i = 0; i < mInstList.Count; i++ ) {
				center.AddInternal(new RHVector3(mInstList[i].GetModel().BBox.Center));
			}
			center.DivInternal(mInstList.Count);
			this.Position.Set(center);

			for ( int i = 0; i < mInstList.Count; i++ ) {
				mInstList[i].CalcOffset(center);
			}
		}

		/// <summary>
		/// With several models the rotations are zeroed and RSMatrix becomes identity, so the gizmo
		/// is world-aligned; a single model lends its rotation matrix, and an empty list leaves
		/// RSMatrix unchanged. Axis labels appear only with models, ModeVisible and Enable.
		/// </summary>
		public void SetModels(List<Hy3DPrintModel> modelList)
		{
			ClearInstList();
			AddModels(modelList);

			UpdateManipulatorPosition();
			if (IsUsedMultiModel()) {
				for ( int i = 0; i < mInstList.Count; i++ ) {
					mInstList[i].Rotation.Set(0, 0, 0);
				}
				RSMatrix = OpenTK.Matrix4.Identity;
			} else {
				if (mInstList.Count == 1) {
					RSMatrix = mInstList[0].RotationMatrix;
				}
			}

			if (mInstList.Count > 0 && ModeVisible && Enable) {
				ShowAxisText();
			} else {
				RemoveAxisText();
			}
		}

		/// <summary>
		/// One model is never multi-model, so RSMatrix always takes that model's rotation; the axis
		/// labels are not touched here.
		/// </summary>
		public void SetModel(Hy3DPrintModel model)
		{
			ClearInstList();
			mInstList.Add(new ManipulatorInst(this, model));
			UpdateManipulatorPosition();
			if (IsUsedMultiModel()) {
				for ( int i = 0; i < mInstList.Count; i++ ) {
					mInstList[i].Rotation.Set(0, 0, 0);
				}
				RSMatrix = OpenTK.Matrix4.Identity;
			} else {
				if (mInstList.Count == 1) {
					RSMatrix = mInstList[0].RotationMatrix;
				}				
			}
		}

		public void AddModels(List<Hy3DPrintModel> modelList)
		{
			for ( int i = 0; i < modelList.Count; i++ ) {
				mInstList.Add(new ManipulatorInst(this, modelList[i]));				
			}
		}

		/// <summary>
		/// Keeps every instance whose model is a different reference, then recentres on the rest.
		/// </summary>
		public void RemoveModel(Hy3DModel model)
		{
			List<ManipulatorInst> newList = new List<ManipulatorInst>();
			for ( int i = 0; i < mInstList.Count; i++ ) {
				if (model != mInstList[i].GetModel()) {
					newList.Add(mInstList[i]);
				}
			}
			mInstList = newList;
			UpdateManipulatorPosition();
		}

		public void UpdateModelsTransform()
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				mInstList[i].UpdateTransform();
			}
		}

		public void ClearInstList()
		{
			mInstList.Clear();
		}

		bool mDirtyRSTransform;
		public bool RSTransDirty {
			get { return mDirtyRSTransform; }
			set { mDirtyRSTransform = value; }
		}
		
		float mPrevValue;

		/// <summary>
		/// Transforms and the centre are refreshed before state is captured; for rotation
		/// mPrevValue returns to 0, so the first angle delta is measured from the first hit point.
		/// </summary>
		public void StartDrag(MANIPULATOR mp)
		{
			mDragMode = true;
			VisibleHelper = true;
			UpdateModelsTransform();
			UpdateManipulatorPosition();

			mTmpValue.Set(0, 0, 0);
			if (mp == MANIPULATOR.POSITION) {
				
			} else if (mp == MANIPULATOR.ROTATION) {
				mPrevValue = 0;
				mPrevRotation.Set(Rotation);

				RSTransDirty = true;
			} else if (mp == MANIPULATOR.SCALE) {
                RSTransDirty = true;
			}
		}

		/// <summary>
		/// Moves only recentre, while rotation and scale also finalise each model's transform.
		/// </summary>
		public void FinishOperation()
		{
			ApplyToModel(ActiveManipulator!=MANIPULATOR.POSITION, true);

			RemoveChild(ID_MANIPULATOR_INFO_TEXT);
		}

		public void StopDrag()
		{
			mDragMode = false;
			VisibleHelper = false;
			FinishOperation();
		}

		public bool IsDraggingMode() { return mDragMode; }
		/// <summary>
		/// Records the helper line only while VisibleHelper is on, which StartDrag sets.
		/// </summary>
		public void DragMainpulator(RHVector3 startP, RHVector3 endP)
		{
            if (VisibleHelper) {
				mStartPoint.Set(startP);
				mEndPoint.Set(endP);
            }
        }

        /// <summary>
        /// Visibility is set before drawing, and the rotation branch overrides it again. On a local
        /// axis the rings are drawn under the first instance's initial rotation and the cubes under
        /// RSMatrix, and each push is popped so the rotation does not leak.
        /// </summary>
        public override void Paint(bool pickingMode)
        {
			if (ActiveManipulator == MANIPULATOR.NONE || TotalModel() == 0 || !Enable) return;
			if ( !ModeVisible ) return;

			mScaleCube.Visible = HighlightManipulator != MANIPULATOR.ROTATION;
			mRotManipulator.Visible = HighlightManipulator != MANIPULATOR.SCALE;

			mAxisLine.Draw(pickingMode);

			if (ActiveManipulator == MANIPULATOR.ROTATION || ActiveManipulator == MANIPULATOR.ALL) {
				if (RotateOnLocalAxis) {
					GL.PushMatrix();
					OpenTK.Matrix4 lrot = this.mInstList[0].InitialRotationMatrix;
                    GL.MultMatrix(ref lrot);
				}
				mRotManipulator.Visible = HighlightManipulator == MANIPULATOR.ROTATION || HighlightManipulator == MANIPULATOR.NONE;
				mRotManipulator.SetHighlight(Axis, HighlightManipulator == MANIPULATOR.ROTATION, pickingMode);
				mRotManipulator.Draw(pickingMode);
				if (RotateOnLocalAxis) {
					GL.PopMatrix();
				}
			}

			if (ActiveManipulator==MANIPULATOR.SCALE || ActiveManipulator==MANIPULATOR.ALL) {
				if (ScaleOnLocalAxis) {
					GL.PushMatrix();
					OpenTK.Matrix4 lrot = this.RSMatrix;
					GL.MultMatrix(ref lrot);
				}
				mScaleCube.SetHighlight(HighlightManipulator == MANIPULATOR.SCALE, Axis);
				mScaleCube.Draw(pickingMode);
				if (ScaleOnLocalAxis) {
					GL.PopMatrix();
				}
			}
        }

		/// <summary>
		/// Brings the camera direction into gizmo space, drops Z and turns it a quarter turn about
		/// Z, giving a horizontal unit vector perpendicular to the view direction.
		/// </summary>
		public void UpdateViewVector()
		{
			RHVector3 vvec = ((Hy3DControl)Context).GetCamera().ViewDirection();
			RHVector3 viewVector = ConvertLocalCoord(vvec);
			this.mViewVector = viewVector;
			mViewVector.Z = 0;
			OpenTK.Matrix4 rotz = OpenTK.Matrix4.CreateRotationZ(HyMath.ToRadian(90));
			OpenTK.Vector3 ret = OpenTK.Vector3.Transform(mViewVector.asVector3(), rotz);
			mViewVector.Set(ret.X, ret.Y, ret.Z);
			mViewVector.NormalizeSafe();
		}

		/// <summary>
		/// Recomputed on every read, so it follows the current camera.
		/// </summary>
		public RHVector3 ViewVector {
			get {
				this.UpdateViewVector();
				return mViewVector;
			}
		}

		public void CancelRotation()
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				mInstList[i].CancelRotation();
			}
		}

		public void CancelScale()
		{
			for ( int i = 0; i < mInstList.Count; i++ ) {
				mInstList[i].CancelScale();
			}
		}

		/// <summary>
		/// Move mode shows the arrows and calls SetVisible with false for the Z line;
		/// ReleaseControl undoes both.
		/// </summary>
		public void SetActiveManipulator(MANIPULATOR type, AXIS axis)
		{
			ActiveManipulator = type;
			Axis = axis;
			if (type == MANIPULATOR.POSITION) {
				mAxisLine.VisibleArrow = true;
				mAxisLine.SetVisible(AXIS.Z, false, false);
			}
		}

		/// <summary>
		/// Models are finalised and the list cleared only when a manipulator was active with
		/// models; the labels are removed and the view repainted in every case.
		/// </summary>
		void Disable()
		{
			if (ActiveManipulator != MANIPULATOR.NONE && TotalModel() > 0) {
				ActiveManipulator = MANIPULATOR.NONE;
				for ( int i = 0; i < mInstList.Count; i++ ) {
					mInstList[i].GetModel().FinishTransform();
				}
				ClearInstList();
			}
			
			RemoveAxisText();
			Get3DControl().Invalidate();
		}

		/// <summary>
		/// Order matters: SetModels fills the list, then the hit point is taken on the floor for
		/// moves or on the manipulator plane otherwise. It is stored as both first and previous
		/// point before StartDrag, which enables the helper that DragMainpulator needs.
		/// </summary>
		public void SelectControl(Hy3DEventArg e, MANIPULATOR manipulator, AXIS axis, List<Hy3DPrintModel> modelList)
		{
			var manipulatorType = manipulator;

			SetModels(modelList);

			// 選択がない場合はZero値になる
			mFirstHitPoint.Set(0.0f, 0.0f, 0.0f);
			if ( TotalModel() > 0 ) {
				SetActiveManipulator(manipulatorType, axis);

				RHVector3 crossP;
				if (manipulator == MANIPULATOR.POSITION) {
					crossP = Get3DControl().GetHitPointOnFloor(e.point3d);
				} else {
					crossP = GetCrossPoint(e.point3d, ActiveManipulator, Axis);
				}
				mFirstHitPoint.Set(crossP);
				mPrevPosition.Set(crossP);

				StartDrag(manipulatorType);
				DragMainpulator(crossP, crossP);
			}			
		}

		/// <summary>
		/// Incremental: with previous hit (2,3) and current (5,3), the models move by (3,0,0). Z is
		/// dropped, a zero delta is skipped, and the previous point advances only after a move.
		/// </summary>
		public void MoveControl(Hy3DEventArg e)
		{
			if (!Enable) return;
			AXIS axis = Axis;
			MANIPULATOR mp = ActiveManipulator;

			if ( mp == MANIPULATOR.POSITION ) {
				RHVector3 p = Get3DControl().GetHitPointOnFloor(e.point3d);
				RHVector3 delta = p.Sub(mPrevPosition);
				delta.Z = 0;
				if ( delta.X != 0 || delta.Y != 0 || delta.Z != 0 ) {
					MovePosition(delta);
					mPrevPosition.Set(p);
				}
				return;
            }

			if (mp == MANIPULATOR.ROTATION) {
				RHVector3 crossPoint = GetCrossPoint(e.point3d, ActiveManipulator, Axis);
				DragMainpulator(mFirstHitPoint, crossPoint);

				// The angle is measured from the first hit to the current point about the ring
				// normal; the delta against the last angle makes each step incremental. For
				// example, previous 10 and current 15 give -5, which X and Z negate to +5; NaN
				// angles are ignored.
				float v = HyMath.CalcSignedAngle(mFirstHitPoint, crossPoint, GetCurManipulatorNormal());
				RHVector3 fP = mFirstHitPoint;
				if (!float.IsNaN(v)) {
					float ang = v;
					if (ang<0) ang = 360+ang;
					float delta = (float)mPrevValue-v;

					mPrevValue = v;
					if (delta!=0) {
						if (axis==AXIS.X) {
							delta = -delta;
							mPrevRotation.X += delta;
						} else 
						if (axis==AXIS.Y) {
							mPrevRotation.Y += delta;
						} else 
						if (axis==AXIS.Z) {
							delta = -delta;
							mPrevRotation.Z += delta;
						}
						AddRotationToModel(Axis, delta);
					}
				}

			} else if (mp == MANIPULATOR.SCALE) {
				RHVector3 crossPoint = GetCrossPoint(e.point3d, ActiveManipulator, Axis);
				
				RHVector3 fP = mFirstHitPoint;
				RHVector3 CP = crossPoint;				
				RHVector3 axisV = GetCurAxisVector();
				RHVector3 normal = GetCurManipulatorNormal();

				// Distance from the first hit along the axis, divided by ScaleFactor: a distance
				// of 68 at factor 68 gives 1, applied uniformly to all three components; NaN is
				// ignored.
				float delta = HyMath.CalcSignedDistance(fP, CP, axisV, normal);
				delta = delta / ScaleFactor;

				if (!float.IsNaN(delta)) AddScaleToModel(Axis, new RHVector3(delta, delta, delta), true);
			}
		}

		/// <summary>
		/// Restores the Z line and hides the arrows after a move, stops a drag in progress, and
		/// resets mode, highlight and axis for the next hover.
		/// </summary>
		public void ReleaseControl()
		{
			if (ActiveManipulator == MANIPULATOR.POSITION) {
				mAxisLine.SetVisible(AXIS.Z, true, true);
				mAxisLine.VisibleArrow = false;
			}

			if (IsDraggingMode() && TotalModel() > 0) {
				StopDrag();
			}
			ActiveManipulator = MANIPULATOR.ALL;
			HighlightManipulator = MANIPULATOR.NONE;
			Axis = AXIS.NONE;
		}

		/// <summary>
		/// Reloads the current selection and hides the gizmo when none of its models is visible.
		/// </summary>
		public void AutoUpdateVisible()
		{
			Hy3DControl render = (Hy3DControl) Context;
			var selectedModelList = render.Get3DView().GetSelectedModels();
			SetModels(selectedModelList);

			int visibleModelCount = 0;
			for ( int i = 0; i < this.mInstList.Count; i++ ) {
				if (this.mInstList[i].GetModel().Visible) {
					visibleModelCount ++;
				}
			}
			this.Visible = visibleModelCount>0;
		}

		void ShowAxisText()
		{
			GetChild(ID_MANIPULATOR_X);
			GetChild(ID_MANIPULATOR_Y);
			GetChild(ID_MANIPULATOR_Z);
		}

		/// <summary>
		/// Missing label children are skipped.
		/// </summary>
		void SetVisibleAxisText(bool value)
		{
			Hy3DModel model;

			model = (Hy3DModel) GetChild(ID_MANIPULATOR_X);
			if (model != null) 
				model.Visible = value;

			model = (Hy3DModel)GetChild(ID_MANIPULATOR_Y);
			if (model != null)
				model.Visible = value;

			model = (Hy3DModel)GetChild(ID_MANIPULATOR_Z);
			if (model != null) 
				model.Visible = value;
		}

		void RemoveAxisText()
		{
			RemoveChild(ID_MANIPULATOR_X);
			RemoveChild(ID_MANIPULATOR_Y);
			RemoveChild(ID_MANIPULATOR_Z);
		}

		float mSize = 60;
		/// <summary>
		/// Cleared at the start of each drag.
		/// </summary>
		RHVector3 mTmpValue = new RHVector3();
	}
}
