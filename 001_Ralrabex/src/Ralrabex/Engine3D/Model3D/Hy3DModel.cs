/*
 * A scene-graph node that owns a mesh and a texture, keeps its own position, rotation and scale,
 * and draws through OpenGL's fixed-function matrix stacks. Draw pushes this node's transform.
 * DrawNode then captures the resulting GL modelview into mModelview, paints the mesh and calls
 * Draw on each child, so child transforms nest inside the parent's. The picking helpers invert
 * that captured ModelviewMat to bring world points into model space, so they rely on an earlier
 * Draw. Setters mark the node dirty and raise PropertyChangeEvent, and DeliverEvent turns raw
 * mouse actions into button, click and highlight events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using ElreVan;

namespace Ralrabex.Engine3D.Model3D {
    public class Hy3DModel : Hy3DNode {
        public event OnPropertyChangedEvent PropertyChangeEvent;
        public event Hy3DEventHandler EventHighlight;
        public event Hy3DEventHandler EventBtnDown;
        public event Hy3DEventHandler EventBtnUp;
        public event Hy3DEventHandler EventClick;
        public event Hy3DEventHandler EventMotionEnd;
        public event Hy3DEventHandler EventResizeScreen;
        public event Hy3DEventHandler EventHandler;

        /// <summary>
        /// NO_IDMODEL makes the constructor skip id setup entirely. AUTOALLOC_IDMODEL (0) asks
        /// HyIdAllocator for a fresh id.
        /// </summary>
        public const uint NO_IDMODEL = 0xFFFFFFFF;
        public const uint AUTOALLOC_IDMODEL = 0;
        private bool mVisible = true;
        private bool mSelected;
        private bool mLocked;
        private bool mPickable = true;
        protected bool mDirty = false;
        /// <summary>
        /// GL modelview captured during the last draw. Picking, hit tests and draw-area queries
        /// read it, so it does not reflect new transforms until Draw has run again.
        /// </summary>
        protected Matrix4 mModelview = Matrix4.Identity;

        // translation(matrix) information
        protected RHVector3 mPosition = new RHVector3();
        private RHVector3 mRotation = new RHVector3();
        private RHVector3 mScale = new RHVector3(1.0f, 1.0f, 1.0f);
        public Matrix4 mRotMatrix = Matrix4.Identity;
        /// <summary>
        /// When true, mRSMatrix replaces the Euler rotation and scale in both Draw and TransMatrix,
        /// and mRotation and mScale are not used for drawing.
        /// </summary>
        private bool mUseRSMatrix = false;
        public Matrix4 mRSMatrix = Matrix4.Identity;
        public MemoryStream bitStream;

        private bool mPrevPositionMotion = false;
        private bool mPrevRotationMotion = false;
        private bool mPrevScaleMotion = false;
        private bool mPrevAlphaMotion = false;
        private bool mAntialiasing = false;
        private bool mBillboard = false;
        private bool mFixedSize = false;

        /// <summary>
        /// Screen point of the last MOUSE_DOWN on this node. MOUSE_UP measures against it to decide
        /// whether a click happened.
        /// </summary>
        private Point mEventPoint2D = new Point();
        private bool mDeliverEventToParent = false;

        protected Hy3DMesh mMesh = new Hy3DOgl();
        protected Hy3DTexture mTexture = new Hy3DTexture("noname_texture");

        private bool mUseFastDraw = false;
        private bool mUseScreenMode = false;
        private bool mUseAbsScreenSize = true;
        /// <summary>
        /// Set when the caller supplied the id, so the finalizer does not hand it back to
        /// HyIdAllocator.
        /// </summary>
        private bool mManualAllocId = false;

        /// <summary>
        /// NO_IDMODEL leaves the id untouched, 0 allocates one, and any other value is used as
        /// given. AllocateId and SetPickingId are virtual and run here, before a derived
        /// constructor's body.
        /// </summary>
        public Hy3DModel(object context, string name = "noname_mesh", uint id = AUTOALLOC_IDMODEL)
            : base(context, name) {

            if (id == NO_IDMODEL) return;

            if (id == AUTOALLOC_IDMODEL) {
                AllocateId();
            } else {
                SetPickingId(id);
                mManualAllocId = true;
            }
        }
        /// <summary>
        /// Only ids issued by the allocator are returned to HyIdAllocator; manually supplied ids
        /// are left alone.
        /// </summary>
        ~Hy3DModel() {
            if (Id != NO_IDMODEL && !mManualAllocId)
                HyIdAllocator.Remove(Id);

            HyFrmGL_Render glview = (HyFrmGL_Render)Context;
        }

        /// <summary>
        /// Swaps in a fresh Hy3DOgl mesh. A picking id set earlier on the old mesh is not applied
        /// to the new one.
        /// </summary>
        public void InitializeForSerialize() {
            mMesh = new Hy3DOgl();
            mMesh.InitializeForSerialize();
        }

        protected virtual void AllocateId() {
            SetPickingId(HyIdAllocator.GenId());
        }

        //-------------
        // Implement motion interface
        //-------------
        protected virtual void OnMotionPosition(Object sender,
                                        float fX,
                                        float fY,
                                        float fZ,
            bool bRun) {

            // The motion callbacks need Context to be a HyFrmGL_Render. Otherwise the as-cast
            // yields null and Invalidate throws.
            HyFrmGL_Render glview = Context as HyFrmGL_Render;
            Position = new RHVector3(fX, fY, fZ);
            // This runs after the Position setter, so bRun overrides the dirty flag that setter
            // just raised. A finished motion (bRun false) leaves the node clean.
            mDirty = bRun;

            glview.Invalidate();
        }

        protected virtual void OnMotionRotation(Object sender,
                        float fX,
                        float fY,
                        float fZ,
            bool bRun) {

            HyFrmGL_Render glview = Context as HyFrmGL_Render;

            mDirty = bRun;
            // With an RS matrix active, rotation deltas are dropped but the view still repaints.
            // Otherwise the deltas are added in place to the object Rotation returns, which
            // bypasses the setter's change check and PropertyChangeEvent.
            if (!UseRSMatrix) {
                Rotation.X += fX;
                Rotation.Y += fY;
                Rotation.Z += fZ;
            }

            glview.Invalidate();
        }

        private void OnMotionColor(Object sender,
                        float fX,
                        float fY,
                        float fZ,
            bool bRun) {

            HyFrmGL_Render glview = Context as HyFrmGL_Render;
            // Only fX is used, and it becomes the new alpha; fY and fZ are ignored.
            Hy3DColor col = Mesh.GetColor();
            col.A = fX;
            Mesh.SetColor(col);

            mDirty = bRun;
            glview.Invalidate();
        }

        public void MultRSMatrix(Matrix4 mat) {
            // OpenTK applies matrices to row vectors from the left, so mat takes effect after the
            // existing RS transform.
            RSMatrix = Matrix4.Mult(RSMatrix, mat);
        }

        /// <summary>
        /// Builds, as an OpenTK row-vector matrix, the same local transform Draw issues through GL
        /// calls: scale first, then Z, Y and X rotation, then translation. For example, Position
        /// (1,0,0), Rotation 0 and Scale 2 map (1,0,0) to (2,0,0) and then to (3,0,0). With
        /// UseRSMatrix, the RS matrix takes the place of rotation and scale.
        /// </summary>
        public Matrix4 TransMatrix() {
            Matrix4 t = Matrix4.CreateTranslation(Position.X, Position.Y, Position.Z);
            if (UseRSMatrix) {
                return Matrix4.Mult(RSMatrix, t);
            }
            Matrix4 rx = Matrix4.CreateRotationX(HyMath.ToRadian(Rotation.X));
            Matrix4 ry = Matrix4.CreateRotationY(HyMath.ToRadian(Rotation.Y));
            Matrix4 rz = Matrix4.CreateRotationZ(HyMath.ToRadian(Rotation.Z));
            Matrix4 rxyz = Matrix4.Mult(ry, rx);
            rxyz = Matrix4.Mult(rz, rxyz);
            Matrix4 trxyz = Matrix4.Mult(rxyz, t);

            return Matrix4.Mult(Matrix4.Scale(Scale.X, Scale.Y, Scale.Z), trxyz);
        }

        /// <summary>
        /// Frees the mesh's resources and disposes the texture's bitmap if one is set. The
        /// Hy3DTexture object stays attached.
        /// </summary>
        public virtual void Release() {
            Mesh.Release();

            if (Texture != null && Texture.Bitmap != null) Texture.Bitmap.Dispose();
        }

        //-------------
        public Hy3DMesh Mesh { get { return mMesh; } }

        public bool UseFastDraw {
            get { return mUseFastDraw; }
            set { mUseFastDraw = value; }
        }

        /// <summary>
        /// Selected, Locked and Visible follow one pattern: only a real change marks the node dirty
        /// and raises PropertyChangeEvent.
        /// </summary>
        public bool Selected {
            get {
                return mSelected;
            }
            set {
                bool changed = !(mSelected == value);
                if (changed) {
                    mDirty = true;

                    mSelected = value;
                    DeliverPropertyChangedEvent("Selected", typeof(System.Boolean), value, changed);
                }
            }
        }

        public bool Locked {
            get {
                return mLocked;
            }
            set {
                bool changed = !(mLocked == value);
                if (changed) {
                    mDirty = true;

                    mLocked = value;
                    DeliverPropertyChangedEvent("Locked", typeof(System.Boolean), value, changed);
                }
            }
        }

        public bool Visible {
            get {
                return mVisible;
            }
            set {
                bool changed = !(mVisible == value);
                if (changed) {
                    mDirty = true;

                    mVisible = value;
                    DeliverPropertyChangedEvent("Visible", typeof(System.Boolean), value, changed);
                }
            }
        }

        public bool Antialiasing {
            get {
                return mAntialiasing;
            }
            set {
                // Unlike the setters above, this one always forwards the value to the mesh and
                // always raises the event. It passes changed so listeners can tell a repeat from a
                // real change.
                bool changed = !(mAntialiasing == value);
                if (changed) {
                    mDirty = true;
                }
                mAntialiasing = value;
                Mesh.UseAntialiasing = value;
                DeliverPropertyChangedEvent("Antialiasing", typeof(System.Boolean), value, changed);
            }
        }

        public bool Pickable {
            get {
                return mPickable;
            }
            set {
                mPickable = value;
            }
        }
        public bool UseScreenMode {
            get {
                return mUseScreenMode;
            }
            set {
                mUseScreenMode = value;
            }
        }
        public bool UseAbsScreenSize {
            get {
                return mUseAbsScreenSize;
            }
            set {
                mUseAbsScreenSize = value;
            }
        }
        public bool DeliverEventToParent {
            get {
                return mDeliverEventToParent;
            }
            set {
                mDeliverEventToParent = value;
            }
        }
        /// <summary>
        /// Writes the fields directly, so neither mDirty nor PropertyChangeEvent is touched.
        /// </summary>
        public void ResetRS() {
            mRSMatrix = Matrix4.Identity;
            // Rotation is zeroed and scale is set to one.
            mRotation.Set(0, 0, 0); mScale.Set(1, 1, 1);
        }
        //------------
        public bool UseRSMatrix {
            get { return mUseRSMatrix; }
            set { mUseRSMatrix = value; }
        }

        public Matrix4 ModelviewMat { get { return mModelview; } }
        public void SetModelviewMat(Matrix4 mat) {
            mModelview = mat;
        }

        //--------------------------------------
        // methods for property
        //--------------------------------------

        protected void DeliverPropertyChangedEvent(string name, Type type, object value, bool changed) {
            // Listeners receive the property name, its type, the new value and whether it differed
            // from the old value.
            if (PropertyChangeEvent != null)
                PropertyChangeEvent(this, name, type, value, changed);
        }

        public RHVector3 Position              // 현재 내가 속해있는 area 또는 그룹에 대해서 위치를 잡는다.
        {
            get {
                return mPosition;
            }
            // Position, Rotation and Scale compare with Equals and store a new RHVector3 built
            // from value rather than the caller's instance. Their getters return the stored
            // instance, so edits made through it skip this check.
            set {
                bool changed = !mPosition.Equals(value);
                if (changed) {
                    mDirty = true;

                    mPosition = new RHVector3(value);
                    DeliverPropertyChangedEvent("Position", typeof(RHVector3), value, changed);
                }
            }
        }

        public RHVector3 Rotation {
            get {
                return mRotation;
            }
            set {
                bool changed = !mRotation.Equals(value);
                if (changed) {
                    mDirty = true;

                    mRotation = new RHVector3(value);
                    DeliverPropertyChangedEvent("Rotation", typeof(RHVector3), value, changed);
                }
            }
        }
        public RHVector3 Scale {
            get {
                return mScale;
            }
            set {
                bool changed = !mScale.Equals(value);
                if (changed) {
                    mDirty = true;

                    mScale = new RHVector3(value);
                    DeliverPropertyChangedEvent("Scale", typeof(RHVector3), value, changed);
                }
            }
        }

        public Matrix4 RotMatrix {
            get {
                return Hy3DUtil.CloneMatrix(mRotMatrix);
            }
            set {
                mRotMatrix = value;
            }
        }
        public Matrix4 RSMatrix {
            set {
                // Marks the node dirty on a change but raises no PropertyChangeEvent.
                if (!mRSMatrix.Equals(value)) {
                    mDirty = true;
                    mRSMatrix = value;
                }
            }
            get { return mRSMatrix; }
        }

        /// <summary>
        /// Recursively combines this node's scale with each ancestor's through MulInternal. It
        /// starts from a new RHVector3, so Scale itself is not modified. Every ancestor must be a
        /// Hy3DModel or the cast throws.
        /// </summary>
        public RHVector3 RetrieveAncestorScale() {
            RHVector3 scale = new RHVector3(Scale);
            if (Parent != null) {
                scale.MulInternal(((Hy3DModel)Parent).RetrieveAncestorScale());
            }

            return scale;
        }

        public void SetColor(float r, float g, float b, float a) {
            Mesh.SetColor(r, g, b, a);
        }
        public void SetColor(Hy3DColor color) {
            Mesh.SetColor(color);
        }
        public Hy3DColor GetColor() {
            return Mesh.GetColor();
        }
        //---------------

        public bool UseBillboard {
            get {
                return mBillboard;
            }
            set {
                mBillboard = value;
            }
        }

        public bool UseFixedSize {
            get {
                return mFixedSize;
            }
            set {
                mFixedSize = value;
            }
        }

        //------------------
        public virtual void ReduceQuality() {
        }

        public virtual void ResetQuality() {
        }

        /// <summary>
        /// Reports mDirty. Within this class it is cleared only when a motion callback passes bRun
        /// false.
        /// </summary>
        public virtual bool Changed {
            get {
                return mDirty;
            }
        }

        protected virtual void UpdateModelViewMatrix() {
            // Reads whatever modelview is current on the GL stack at the moment of the call, so a
            // current GL context is needed.
            GL.GetFloat(GetPName.ModelviewMatrix, out mModelview);
        }

        public virtual void Clear() {
        }

        public bool RealizeTexture() {
            // Returns true whenever a texture exists and the mesh uses textures, even if the
            // texture was not ready and nothing was bound. Paint still calls Disable in that case.
            if (Texture != null && Mesh.UseTexture) {
                Texture.Realize();
                if (Texture.IsReady()) Texture.Bind();

                return true;
            }
            return false;
        }

        public virtual void Paint(bool pickingMode) {
            if (Mesh == null) return;

            bool bTexture = false;

            // Textures are not realized in picking mode.
            if (!pickingMode) {
                bTexture = RealizeTexture();
            }

            if (UseFastDraw) {
                Mesh.DrawFast();
            }
            else {
                Mesh.Draw(pickingMode);
            }

            if (bTexture) Texture.Disable();
        }

        public virtual void DrawNode(bool pickingMode = false) {
            // An invisible node hides its whole subtree, and in picking mode so does a
            // non-pickable one, because this return comes before the child loop.
            if (!Visible || (pickingMode && !Pickable)) return;

            // Captured after Draw's translate, rotate, scale, billboard and fixed-size steps, so
            // ModelviewMat holds this node's full transform.
            UpdateModelViewMatrix();
            
            Paint(pickingMode);


            List<Hy3DNode> childs = GetChildList();
            // Children go through Draw, not DrawNode, so each pushes its own transform on top of
            // this node's. Every child must be a Hy3DModel.
            for (int i = 0; i < childs.Count; i++)
                ((Hy3DModel)childs[i]).Draw(pickingMode);
        }

        public virtual void Draw(bool pickingMode = false) {
            // Screen mode installs its own projection and modelview, pushed here and popped at the
            // end of Draw. The pushes and pops must stay paired or the GL matrix stacks drift.
            if (UseScreenMode) {
                // Use absolute screen coordinates.
                if (UseAbsScreenSize) {
                    // An identity projection and modelview place the node directly in clip
                    // coordinates, where each axis runs from -1 to 1.
                    GL.MatrixMode(MatrixMode.Projection);
                    GL.PushMatrix();
                    GL.LoadIdentity();

                    GL.MatrixMode(MatrixMode.Modelview);

                    GL.PushMatrix();
                    GL.LoadIdentity();
                }
                else {
                    // 카메라 FOV와 Eye를 기준으로 화면 좌표를 결정
                    HyFrmGL_Render context = (HyFrmGL_Render)Context;
                    float width = context.ScreenWidth;
                    float height = context.ScreenHeight;

                    GL.MatrixMode(MatrixMode.Projection);
                    GL.PushMatrix();
                    float fFovY = HyMath.ToRadian(60.0f);
                    float aspect = width / height;

                    Matrix4 prjMat = Matrix4.CreatePerspectiveFieldOfView(fFovY, aspect, 1, 100000.0f);
                    GL.LoadMatrix(ref prjMat);

                    GL.MatrixMode(MatrixMode.Modelview);
                    GL.PushMatrix();

                    // With a 60° vertical FOV, putting the eye at height / (2·tan 30°) makes the z
                    // = 0 plane show exactly height units. For height 600, dist ≈ 519.6 and the
                    // visible half-height is 519.6·tan 30° = 300, one unit per pixel.
                    float dist = height/(2.0f * (float)Math.Tan(HyMath.ToRadian(30.0f)));

                    Matrix4 lookAtMat = Matrix4.LookAt(new Vector3(0,0,dist), Vector3.Zero, new Vector3(0,1,0));
                    GL.LoadMatrix(ref lookAtMat);
                }
            }

            // This push/pop pair keeps the node's own transform from leaking, so siblings drawn
            // afterwards start from the same matrix.
            GL.PushMatrix();

            GL.Translate(mPosition.X, mPosition.Y, mPosition.Z);
            if (UseRSMatrix) {
                GL.MultMatrix(ref mRSMatrix);
            }
            else {
                // GL.Rotate takes degrees, and TransMatrix converts the same values to radians
                // for CreateRotation.
                GL.Rotate(mRotation.X, 1.0f, 0.0f, 0.0f);
                GL.Rotate(mRotation.Y, 0.0f, 1.0f, 0.0f);
                GL.Rotate(mRotation.Z, 0.0f, 0.0f, 1.0f);
                GL.Scale(mScale.X, mScale.Y, mScale.Z);
            }
            
            // Billboard and fixed-size both need the modelview as it stands after this node's
            // transform, so they read it back from GL first.
            if (UseBillboard) {
                UpdateModelViewMatrix();
                Hy3DOglAux.ApplyBillboard(ModelviewMat);
            }

            if (UseFixedSize) {
                UpdateModelViewMatrix();
                Matrix4 mat = ModelviewMat;

                float scale = CalcFixedScaleFactor(ref mat);
                GL.Scale(scale, scale, scale);
            }

            DrawNode(pickingMode);

            GL.PopMatrix();
            
            // Pops the modelview first, because it is the current mode, then the projection, and
            // leaves Modelview selected to match the pushes at the top.
            if (UseScreenMode) {
                GL.PopMatrix();

                GL.MatrixMode(MatrixMode.Projection);
                GL.PopMatrix();
                GL.MatrixMode(MatrixMode.Modelview);
            }
        }
        //-----------------------------------
        public RHVector3 GetViewDirInLocal() {
            HyFrmGL_Render glRender = (HyFrmGL_Render)Context;

            // Carries the camera eye and view center through the renderer's ModelView and then
            // through the inverse of this node's last captured modelview, which puts both in local
            // space. It returns Eye.Sub(Target) of those local points.
            Matrix4 inv = Matrix4.Invert(ModelviewMat);
            Hy3DCam cam = glRender.GetCamera();
            RHVector3 Eye = HyMath.TransformVector(inv, HyMath.TransformVector(glRender.ModelView, cam.CameraPosition));
            RHVector3 Target = HyMath.TransformVector(inv, HyMath.TransformVector(glRender.ModelView, cam.ViewCenter));

            return Eye.Sub(Target);
        }

        public void MakePickingData(RHVector3 pInWorld, RHVector3 orgInWorld, float cutOffViewAngle, float beamAngle) {
            // A non-pickable node also skips its children, because the recursion comes after this
            // return.
            if (!Pickable) return;

            Matrix4 inverseModelview = Matrix4.Invert(ModelviewMat);
            RHVector3 pModel = HyMath.TransformVector(inverseModelview, pInWorld);
            RHVector3 orgModel = HyMath.TransformVector(inverseModelview, orgInWorld);
            // The view direction is formed in this node's model space. Children receive the
            // world-space inputs and transform them with their own ModelviewMat.
            RHVector3 viewDir = orgModel.Sub(pModel);

            Mesh.MakePickingData_Parallel(viewDir, cutOffViewAngle, orgModel, beamAngle);

            // We should process it for child objects.
            List<Hy3DNode> childs = GetChildList();
            for (int i = 0; i < childs.Count; i++)
                ((Hy3DModel)childs[i]).MakePickingData(pInWorld, orgInWorld, cutOffViewAngle, beamAngle);
        }

        public virtual RHVector3 GetCenter() {
            return new RHVector3(0, 0, 0);
        }

        public virtual List<CollisionInfo> GetBoundaryHit(RHVector3 pointInWorld, RHVector3 orgInWorld) {
            return null;
        }

        protected virtual void CollisionTest(RHVector3 pointInWorld, RHVector3 pickingOrgInWorld, List<CollisionInfo> hitList) {
            Hy3DMesh mesh = Mesh;
            // Only pickable triangle meshes of a Hy3DPrintModel add hits, and children are visited
            // only when this node qualifies. Each hit is tagged with this model and appended to
            // the caller's hitList.
            if (mesh != null && Pickable &&
                    (mesh.DrawMode == BeginMode.Triangles) && (this is Hy3DPrintModel)) {

                List<CollisionInfo> newList = mesh.GetHitPointList(ModelviewMat,
                                                                    pointInWorld,
                                                                    pickingOrgInWorld,
                                                                    false,
                                                                    false);
                if (newList.Count > 0) {
                    for (int i = 0; i < newList.Count; i++) newList[i].Model = this;
                    hitList.AddRange(newList);
                }

                List<Hy3DNode> childs = GetChildList();
                for (int i = 0; i < childs.Count; i++)
                    ((Hy3DModel)childs[i]).CollisionTest(pointInWorld, pickingOrgInWorld, hitList);
            }

        }

        public List<Hy3DPrintModel> GetInsideModel(RectangleF rt) {
            Hy3DMesh mesh = Mesh;
            List<Hy3DPrintModel> insideModelList = new List<Hy3DPrintModel>();
            RHVector3 pickingOrgInLocal = new RHVector3();

            RHVector3 viewDirInLocal = GetViewDirInLocal();
            // If this node's mesh lies inside rt, it is returned alone and its children are not
            // examined; otherwise the children's results are gathered. Unlike CollisionTest, this
            // also requires Visible.
            if (mesh != null && Pickable &&
                    (mesh.DrawMode == BeginMode.Triangles) && (this is Hy3DPrintModel) && Visible) {
                if (Mesh.IsInside(ModelviewMat, rt, viewDirInLocal, 90)) {
                    insideModelList.Add((Hy3DPrintModel)this);
                    return insideModelList;
                }
                else {
                    List<Hy3DNode> childs = GetChildList();
                    for (int i = 0; i < childs.Count; i++) {
                        List<Hy3DPrintModel> newList = ((Hy3DModel)childs[i]).GetInsideModel(rt);
                        insideModelList.AddRange(newList);
                    }
                }
            }

            return insideModelList;
        }

        public virtual bool GetPickingPoint(uint face, RHVector3 point, RHVector3 cameraPos, RHVector3 crossP = null) {
            return Mesh.GetFaceHitPoint(face, ModelviewMat, point, cameraPos, crossP);
        }

        public virtual Hy3DModel GetModel(uint pickingId) {
            // Depth-first search that returns the first node whose Id equals pickingId. A node
            // with no mesh, or one that is not pickable, hides its whole subtree.
            if (Mesh != null && Pickable) {
                if (Id == pickingId) return this;

                List<Hy3DNode> childs = GetChildList();
                for (int i = 0; i < childs.Count; i++) {
                    Hy3DModel fm = ((Hy3DModel)childs[i]).GetModel(pickingId);
                    if (fm != null) return fm;
                }
            }

            return null;
        }

        public virtual void DrawBoundingbox() {
        }


        /// <summary>
        /// Keeps the mesh's picking id and the node's Id in step. When there is no mesh, neither is
        /// set.
        /// </summary>
        public virtual void SetPickingId(uint id) {
            if (Mesh != null) {
                Mesh.SetPickingId(id);

                SetId(id);
            }
        }

        public int GetTotalVertex() {
            return Mesh.GetTotalVertex();
        }
        public int GetTotalFace() {
            return Mesh.GetTotalFace();
        }

        //------------------------
        private Rectangle GetMergedDrawArea() {
            // Unions this mesh's screen area with those of Hy3DPrintModel children. An empty area
            // is replaced instead of unioned, because Union would stretch it to reach its
            // location: an empty rect at (0,0) unioned with (10,10,20,20) gives (0,0,30,30).
            Rectangle rtMine = Mesh.GetDrawArea(ModelviewMat);
            List<Hy3DNode> childs = GetChildList();
            for (int i = 0; i < ChildCount; i++) {
                if (childs[i] is Hy3DPrintModel) {
                    Rectangle rt = ((Hy3DPrintModel)childs[i]).GetMergedDrawArea();
                    if (rtMine.Width > 0 && rtMine.Height > 0) {
                        rtMine = Rectangle.Union(rtMine, rt);
                    }
                    else {
                        rtMine = rt;
                    }
                }
            }
            return rtMine;
        }

        public Rectangle GetDrawingArea() {
            return GetMergedDrawArea();
        }
        //------------------------

        public Hy3DTexture Texture {
            get {
                return mTexture;
            }
            set {
                mTexture = value;
            }
        }
        public void SetTextureImage(System.Drawing.Image image) {
            // new Bitmap(image) draws the image into a new Bitmap, so the texture gets a Bitmap
            // whatever the source Image type is.
            SetTextureBitmap(new System.Drawing.Bitmap(image));
        }
        public void SetTextureBitmap(System.Drawing.Bitmap bitmap) {
            Texture.SetBitmap(bitmap);
        }

        //-------------------------
        public void LoadTexture(string file) {
            Image image = Image.FromFile(file);
            SetTextureImage(image);
        }

        //-------------------------

        protected float CalcFixedScaleFactor(ref Matrix4 modelView) {
            HyFrmGL_Render glView = (HyFrmGL_Render)Context;

            Hy3DCam cam = glView.GetCamera();
            return Hy3DOglAux.CalcFixedScaleFactor(ref modelView, glView.gl.Height, (float)cam.angle);
        }


        //-----------------------------------------------
        // Interface for user event.
        protected virtual void OnBtnDown(Hy3DEventArg e) {
            if (EventBtnDown != null) EventBtnDown(this, e);
        }
        protected virtual void OnBtnUp(Hy3DEventArg e) {
            if (EventBtnUp != null) EventBtnUp(this, e);
        }

        protected virtual void OnClick(Hy3DEventArg e) {
            if (EventClick != null) EventClick(this, e);
        }

        protected virtual void OnHighlight(bool highlight, Hy3DEventArg e) {
            if (EventHighlight != null) {
                // e.arg is set to the highlight flag only when a handler is subscribed.
                e.arg = highlight;
                EventHighlight(this, e);
            }
        }

        protected virtual void OnResizeScreen(Hy3DEventArg e) {
            if (EventResizeScreen != null)
                EventResizeScreen(this, e);
        }

        public virtual void DeliverEvent(Hy3DEventArg e, bool includeChild = false) {
            // With DeliverEventToParent set, the event goes up to the parent without children, and
            // none of this node's handlers run. The parent may forward it again.
            if (DeliverEventToParent && Parent != null) {
                ((Hy3DModel)Parent).DeliverEvent(e, false);
            }
            else {
                if (e.action == Hy3DEvent.MOUSE_DOWN) {
                    mEventPoint2D.X = e.point.X;
                    mEventPoint2D.Y = e.point.Y;
                    OnBtnDown(e);
                }
                else if (e.action == Hy3DEvent.MOUSE_UP) {
                    OnBtnUp(e);

                    // A click needs MOUSE_UP within 2 pixels of the last MOUSE_DOWN seen by this
                    // node. Down at (100,100) and up at (101,101) gives 1.41 and clicks; up at
                    // (102,100) gives exactly 2 and does not.
                    Point pointMove = new Point(mEventPoint2D.X - e.point.X, mEventPoint2D.Y - e.point.Y);
                    if (Math.Sqrt(pointMove.X * pointMove.X + pointMove.Y * pointMove.Y) < 2)
                        OnClick(e);
                }
                else if (e.action == Hy3DEvent.MOUSE_OVER) {
                    OnHighlight(true, e);
                }
                else if (e.action == Hy3DEvent.MOUSE_OUT) {
                    OnHighlight(false, e);
                }
                else if (e.action == Hy3DEvent.SCREEN_RESIZE) {
                    OnResizeScreen(e);
                }

                // EventHandler fires after the specific handler for every action, including
                // actions none of the branches above match.
                if (EventHandler != null)
                    EventHandler(this, e);
            }


            // Children get the event with includeChild false, so it reaches only one level down.
            // This also runs when the event was forwarded to the parent.
            if (includeChild) {
                List<Hy3DNode> childs = GetChildList();
                for (int i = 0; i < childs.Count; i++)
                    ((Hy3DModel)childs[i]).DeliverEvent(e);
            }

        }
    }
}
