/*
 * Scene-graph node that owns a mesh, a texture and a local transform. The transform is either a
 * position with Euler rotation and scale, or a position with a combined RSMatrix. Draw optionally
 * swaps in a screen-space projection, pushes this model's transform, and applies billboard or
 * fixed-size scaling. DrawNode then advances any running motions, captures the resulting OpenGL
 * modelview matrix, paints the mesh and draws each child inside that transform. That captured
 * matrix is what the picking, area and view-direction methods invert to bring world points into
 * local space, so they depend on a previous draw or on SetModelviewMat. MoveTo* calls start lazily
 * created motions whose callbacks write the transform back and invalidate the owning control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Boolean = System.Boolean;
using Ralrabex.Engine3D.MotionSystem;
using System.Diagnostics;
using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.ThirdParty.Util;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;

namespace Ralrabex.Engine3D.Model3D
{
    public class Hy3DModel : Hy3DNode
    {
        /// <summary>
        /// Passed as the constructor id, no picking id is assigned at all; the finalizer hands ids
        /// back to HyIdAllocator only when Id differs from this value.
        /// </summary>
        public const uint NO_IDMODEL = 0xFFFFFFFF;
        /// <summary>
        /// Passed as the constructor id (the default), a fresh id is taken from HyIdAllocator and
        /// later returned by the finalizer; any other id is used as given and never returned.
        /// </summary>
        public const uint AUTOALLOC_IDMODEL = 0x00000000;

        public event OnPropertyChangedEvent PropertyChangeEvent;
        private bool mSelected = false;
        private bool mLocked = false;
        private bool mVisible = true;
        private bool mPickable = true;

        /// <summary>
        /// Modelview captured by SaveModelViewMatrix during the last draw, or supplied through
        /// SetModelviewMat; it stays identity until one of these runs.
        /// </summary>
        private Matrix4 mModelview = Matrix4.Identity;

        public event Hy3DEventHandler EventHighlight;
        public event Hy3DEventHandler EventBtnDown;
        public event Hy3DEventHandler EventBtnUp;
        public event Hy3DEventHandler EventClick;
        public event Hy3DEventHandler EventMotionEnd;
        public event Hy3DEventHandler EventResizeScreen;
        public event Hy3DEventHandler EventHandler;

        /// <summary>
        /// Each motion is created and wired to its callback by the matching MoveTo* call and stays
        /// null until then; UpdateMotion skips null ones.
        /// </summary>
        protected HyMotionSystem m_PositionMotion = null;
        protected HyMotionSystem m_RotationMotion = null;
        protected HyMotionSystem m_ScaleMotion = null;

        /// <summary>
        /// Carries only alpha, in the X channel; Y and Z are always zero.
        /// </summary>
        protected HyMotionSystem m_ColorMotion = null;

        /// <summary>
        /// The Position, Rotation and Scale getters return these same instances, so mutating a
        /// returned vector changes the model without raising PropertyChangeEvent or setting
        /// mChanged.
        /// </summary>
        protected RHVector3 mPosition = new RHVector3();
        private RHVector3 mRotation = new RHVector3();
        private RHVector3 mScale = new RHVector3(1, 1, 1);

        /// <summary>
        /// Dirty flag exposed through Changed; setters raise it, and motion callbacks overwrite it
        /// with their bRun argument.
        /// </summary>
        protected bool mChanged = false;

        public Matrix4 mRotMatrix = Matrix4.Identity;
        /// <summary>
        /// Combined rotation and scale that replaces the Euler angles and mScale in Draw and
        /// GetTransMatrix while mUseRSMatrix is true.
        /// </summary>
        public Matrix4 mRSMatrix = Matrix4.Identity;
        private bool mUseRSMatrix = false;
        public System.IO.MemoryStream bitStream = null;

        /// <summary>
        /// Replaced by a fresh Hy3DOgl in InitializeForSerialize.
        /// </summary>
        protected Hy3DMesh mMesh = new Hy3DOgl();
        private bool mUseFastDraw = false;

        #region motion
        /// <summary>
        /// Whether each motion was running on the previous UpdateMotion pass, so EventMotionEnd
        /// fires once on the change from running to stopped rather than on every frame.
        /// </summary>
        private bool mPrevPositionMotion = false;
        private bool mPrevRotationMotion = false;
        private bool mPrevScaleMotion = false;
        private bool mPrevAlphaMotion = false;

        /// <summary>
        /// Receives absolute coordinates and assigns them through the Position setter, so
        /// PropertyChangeEvent fires when they differ. Context must be a Hy3DControl; otherwise the
        /// `as` cast yields null and Invalidate throws.
        /// </summary>
        protected virtual void OnMotionPosition(object sender, float fX, float fY, float fZ, bool bRun)
        {
            Hy3DControl context = this.Context as Hy3DControl;
            this.Position = new RHVector3(fX, fY, fZ);
            // Overwrites the true the setter may just have set, so a notification with bRun false
            // leaves mChanged false even though the position moved.
            mChanged = bRun;
            context.Invalidate(false);
        }

        /// <summary>
        /// Adds the received values to the current angles instead of assigning them, mutating
        /// mRotation in place so no PropertyChangeEvent is raised. With UseRSMatrix on, the angles
        /// are left alone because drawing reads RSMatrix.
        /// </summary>
        protected virtual void OnMotionRotation(object sender, float fX, float fY, float fZ, bool bRun)
        {
            Hy3DControl context = this.Context as Hy3DControl;
            mChanged = bRun; // if bRun false then just update and not mChanged = true;
            if (this.UseRSMatrix == false)
            {
                this.Rotation.X = this.Rotation.X + fX;
                this.Rotation.Y = this.Rotation.Y + fY;
                this.Rotation.Z = this.Rotation.Z + fZ;
            }
            context.Invalidate(false);
        }

        /// <summary>
        /// Adds the distance between the received value and the motion's start value to the current
        /// scale. Example: start 1 and a notification of 1.5 gives dx 0.5, added to whatever
        /// Scale.X holds. m_ScaleMotion is non-null here because only that motion is wired to this
        /// handler.
        /// </summary>
        protected virtual void OnMotionScale(object sender, float fX, float fY, float fZ, bool bRun)
        {
            Hy3DControl context = this.Context as Hy3DControl;
            mChanged = bRun;
            if (this.UseRSMatrix == false)
            {
                float dx = fX - m_ScaleMotion.GetStartPos().X;
                float dy = fY - m_ScaleMotion.GetStartPos().Y;
                float dz = fZ - m_ScaleMotion.GetStartPos().Z;

                this.Scale.X = this.Scale.X + dx;
                this.Scale.Y = this.Scale.Y + dy;
                this.Scale.Z = this.Scale.Z + dz;
            }
            context.Invalidate(false);
        }

        /// <summary>
        /// Reads the mesh colour, replaces only its alpha with fX and writes it back; fY and fZ are
        /// ignored.
        /// </summary>
        private void OnMotionColor(object sender, float fX, float fY, float fZ, bool bRun)
        {
            Hy3DControl context = this.Context as Hy3DControl;
            Hy3DColor color = Mesh.GetColor();
            color.A = fX;
            Mesh.SetColor(color);
            mChanged = bRun;
            context.Invalidate(false);
        }

        /// <summary>
        /// Called from DrawNode, so motions advance only while the model is drawn: visible, and in
        /// picking passes pickable. Each stopped motion that was running on the previous call
        /// raises EventMotionEnd once with null arguments, so one pass can raise it up to four
        /// times.
        /// </summary>
        private void UpdateMotion()
        {
            if (m_PositionMotion != null)
            {
                if (m_PositionMotion.IsRun)
                {
                    m_PositionMotion.Run();
                    mPrevPositionMotion = true;
                }
                else if (mPrevPositionMotion)
                {
                    mPrevPositionMotion = false;
                    if (EventMotionEnd != null)
                    {
                        EventMotionEnd(this, null);
                    }
                }
            }

            if (m_RotationMotion != null)
            {
                if (m_RotationMotion.IsRun)
                {
                    m_RotationMotion.Run();
                    mPrevRotationMotion = true;
                }
                else if (mPrevRotationMotion)
                {
                    mPrevRotationMotion = false;
                    if (EventMotionEnd != null)
                    {
                        EventMotionEnd(this, null);
                    }
                }
            }

            if (m_ScaleMotion != null)
            {
                if (m_ScaleMotion.IsRun)
                {
                    m_ScaleMotion.Run();
                    mPrevScaleMotion = true;
                }
                else if (mPrevScaleMotion)
                {
                    mPrevScaleMotion = false;
                    if (EventMotionEnd != null)
                    {
                        EventMotionEnd(this, null);
                    }
                }
            }

            if (m_ColorMotion != null)
            {
                if (m_ColorMotion.IsRun)
                {
                    m_ColorMotion.Run();
                    mPrevAlphaMotion = true;
                }
                else
                {
                    if (mPrevAlphaMotion)
                    {
                        mPrevAlphaMotion = false;
                        if (EventMotionEnd != null)
                        {
                            EventMotionEnd(this, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a move from the current position to (x, y, z), or an almost immediate jump when
        /// bUseMotion is false (duration 1 instead of 700). The motion is created and wired only
        /// once and reused afterwards; the first Run happens here and later steps come from
        /// UpdateMotion during drawing.
        /// </summary>
        public virtual void MoveToPosition(float x, float y, float z, bool bUseMotion = true)
        {
            if (m_PositionMotion == null)
            {
                m_PositionMotion = new HyMotionSystem();
                m_PositionMotion.MotionNotiEvent += OnMotionPosition;
            }

            if (bUseMotion)
                m_PositionMotion.Duration = 700;
            else
                m_PositionMotion.Duration = 1;

            m_PositionMotion.SetPos(mPosition.X, mPosition.Y, mPosition.Z);
            m_PositionMotion.MoveToPos(x, y, z);
            m_PositionMotion.Run();
        }

        /// <summary>
        /// Same pattern as MoveToPosition, starting from the current angles; OnMotionRotation adds
        /// each notification to Rotation rather than assigning it.
        /// </summary>
        public virtual void MoveToRotation(float x, float y, float z, bool bUseMotion = true)
        {
            if (m_RotationMotion == null)
            {
                m_RotationMotion = new HyMotionSystem();
                m_RotationMotion.MotionNotiEvent += OnMotionRotation;
            }

            if (bUseMotion)
                m_RotationMotion.Duration = 700;
            else
                m_RotationMotion.Duration = 1;

            m_RotationMotion.SetPos(mRotation.X, mRotation.Y, mRotation.Z);
            m_RotationMotion.MoveToPos(x, y, z);
            m_RotationMotion.Run();
        }

        /// <summary>
        /// Same pattern as MoveToPosition, starting from the current scale and feeding
        /// OnMotionScale.
        /// </summary>
        public virtual void MoveToScale(float x, float y, float z, bool bUseMotion = true)
        {
            if (m_ScaleMotion == null)
            {
                m_ScaleMotion = new HyMotionSystem();
                m_ScaleMotion.MotionNotiEvent += OnMotionScale;
            }

            if (bUseMotion)
                m_ScaleMotion.Duration = 700;
            else
                m_ScaleMotion.Duration = 1;

            m_ScaleMotion.SetPos(mScale.X, mScale.Y, mScale.Z);
            m_ScaleMotion.MoveToPos(x, y, z);
            m_ScaleMotion.Run();
        }

        /// <summary>
        /// Animates only the mesh alpha, over 1000 with motion or 1 without, starting from the
        /// alpha the mesh has now.
        /// </summary>
        public void MoveToAlpha(float alpha, bool bUseMotion = true)
        {
            if (m_ColorMotion == null)
            {
                m_ColorMotion = new HyMotionSystem();
                m_ColorMotion.MotionNotiEvent += OnMotionColor;
            }

            if (bUseMotion)
                m_ColorMotion.Duration = 1000;
            else
                m_ColorMotion.Duration = 1;

            m_ColorMotion.SetPos(Mesh.GetColor().A, 0, 0);
            m_ColorMotion.MoveToPos(alpha, 0, 0);
            m_ColorMotion.Run();
        }
        #endregion

        /// <summary>
        /// Goes through the RSMatrix setter, so mChanged is raised only when the product differs;
        /// in OpenTK's row-vector convention, mat is applied after the existing rotation and scale.
        /// </summary>
        public void MultRSMatrix(Matrix4 mat)
        {
            RSMatrix = Matrix4.Mult(RSMatrix, mat);
        }

        /// <summary>
        /// Returns the local-to-parent matrix in OpenTK's row-vector order. Without RSMatrix it is
        /// S·Z·Y·X·T: scale, then rotations about Z, Y and X, then translation, matching the GL
        /// call order in Draw. Example: scale 2, no rotation, position (1,0,0) maps local (1,0,0)
        /// to (2,0,0) and then to (3,0,0). With RSMatrix it is RS·T, with no separate scale.
        /// </summary>
        public Matrix4 GetTransMatrix()
        {
            Matrix4 mat = Matrix4.CreateTranslation(Position.X, Position.Y, Position.Z);

            if (UseRSMatrix)
            {
                return Matrix4.Mult(this.RSMatrix, mat);
            }

            Matrix4 xMat = Matrix4.CreateRotationX(HyMath.ToRadian(Rotation.X));
            Matrix4 yMat = Matrix4.CreateRotationY(HyMath.ToRadian(Rotation.Y));
            Matrix4 zMat = Matrix4.CreateRotationZ(HyMath.ToRadian(Rotation.Z));

            Matrix4 xyMat = Matrix4.Mult(yMat, xMat);
            xyMat = Matrix4.Mult(zMat, xyMat);

            Matrix4 txyMat = Matrix4.Mult(xyMat, mat);
            return Matrix4.Mult(Matrix4.Scale(Scale.X, Scale.Y, Scale.Z), txyMat);
        }

        /// <summary>
        /// Releases the mesh and disposes the texture's bitmap; the Texture object itself stays
        /// assigned.
        /// </summary>
        public virtual void Release()
        {
            Mesh.Release();
            if (Texture != null && Texture.Bitmap != null)
                Texture.Bitmap.Dispose();
        }

        public Hy3DMesh Mesh
        {
            get { return mMesh; }
        }

        public bool UseFastDraw
        {
            get { return (mUseFastDraw); }
            set { mUseFastDraw = value;}
        }

        /// <summary>
        /// Only a real change sets mChanged and raises PropertyChangeEvent, so the event's changed
        /// argument is always true.
        /// </summary>
        public bool Selected
        {
            get { return (mSelected); }
            set {
                bool changed = (mSelected != value);
                if (changed)
                {
                    mChanged = true;
                    mSelected = value;
                    DeliverPropertyChangedEvent("Selected", typeof(Boolean), value, changed);
                }
            }
        }

        /// <summary>
        /// Sets mChanged on change but raises no PropertyChangeEvent.
        /// </summary>
        public bool Locked
        {
            get { return (mLocked); }
            set
            {
                if (mLocked != value)
                {
                    mChanged = true;
                    mLocked = value;
                }
            }
        }

        /// <summary>
        /// Hiding a Hy3DPrintModel also turns off VisibleMeasureText; showing it again does not
        /// turn that back on.
        /// </summary>
        public bool Visible
        {
            get { return (mVisible); }
            set
            {
                if (mVisible != value)
                {
                    mChanged = true;
                    mVisible = value;

                    if(value == false && ((object)this is Hy3DPrintModel))
                        ((Hy3DPrintModel)this).VisibleMeasureText = false;
                }
            }
        }

        /// <summary>
        /// The value is pushed to the mesh on every set, while mChanged is raised only when it
        /// differs.
        /// </summary>
        public bool Antialiasing
        {
            get
            {
                return (mAntialiasing);
            }
            set
            {
                if (mAntialiasing != value)
                {
                    mChanged = true;
                }
                mAntialiasing = value;
                Mesh.UseAntialiasing = value;
            }
        }

        /// <summary>
        /// Read by DrawNode in picking passes, MakePickingData, CollisionTest, GetInsideModel and
        /// GetModel; a non-pickable node also hides its whole subtree from all of them. Setting it
        /// does not touch mChanged.
        /// </summary>
        public virtual bool Pickable
        {
            get
            {
                return (mPickable);
            }
            set
            {
                mPickable = value;
            }
        }

        private bool mAntialiasing;

        /// <summary>
        /// When true, Draw replaces the projection and modelview matrices for this model and its
        /// subtree, then restores them afterwards.
        /// </summary>
        public bool UseScreenMode
        {
            get { return (mUseScreenMode); }
            set { mUseScreenMode = value; }
        }

        private bool mBillboard;
        public bool UseBillboard
        {
            get { return (mBillboard); }
            set { mBillboard = value; }
        }

        private bool mFixedSize;
        /// <summary>
        /// When true, Draw multiplies in a uniform scale computed by CalcFixedScaleFactor from the
        /// current modelview.
        /// </summary>
        public bool UseFixedSize
        {
            get { return (mFixedSize); }
            set { mFixedSize = value; }
        }

        private bool mUseAbsScreenSize = true;
        /// <summary>
        /// With UseScreenMode, true loads identity projection and modelview, so coordinates are
        /// taken directly in the -1..1 clip range; false builds the separate camera in Draw.
        /// </summary>
        public bool UseAbsScreenSize
        {
            get { return mUseAbsScreenSize; }
            set { mUseAbsScreenSize = value; }
        }

        /// <summary>
        /// Screen point of the last MOUSE_DOWN, compared with the MOUSE_UP point to detect a click;
        /// it starts at (0,0).
        /// </summary>
        Point mEventPoint2D = new Point();
        private bool mDeliverEventToParent = false;

        /// <summary>
        /// When true, DeliverEvent forwards events to the parent, and this model raises none of its
        /// own handlers.
        /// </summary>
        public bool DeliverEventToParent
        {
            get { return (mDeliverEventToParent); }
            set { mDeliverEventToParent = value; }
        }

        /// <summary>
        /// Writes the fields directly, bypassing the setters, so neither mChanged nor
        /// PropertyChangeEvent is raised; Position is kept.
        /// </summary>
        public void ResetRS()
        {
            mRSMatrix = Matrix4.Identity;
            mRotation.Set(0, 0, 0);
            mScale.Set(1, 1, 1);
        }

        public bool UseRSMatrix
        {
            get { return (mUseRSMatrix); }
            set { mUseRSMatrix = value; }
        }

        public Matrix4 ModelviewMat
        {
            get
            {
                return (mModelview);
            }
        }

        /// <summary>
        /// Lets a caller provide the matrix that picking and area methods use without drawing
        /// first.
        /// </summary>
        public void SetModelviewMat(Matrix4 mat)
        {
            this.mModelview = mat;
        }

        protected void DeliverPropertyChangedEvent(string name, System.Type type, object value, bool changed)
        {
            if (PropertyChangeEvent != null)
            {
                PropertyChangeEvent(this, name, type, value, changed);
            }
        }

        /// <summary>
        /// The setter stores a copy, so later edits to the caller's vector do not move the model;
        /// the event still carries the caller's instance.
        /// </summary>
        public RHVector3 Position
        {
            get { return (mPosition); }
            set {
                bool changed = (mPosition.Equals(value) == false);
                if (changed)
                {
                    mChanged = true;
                    mPosition = new RHVector3(value);
                    DeliverPropertyChangedEvent("Position", typeof(RHVector3), value, changed);
                }
            }
        }

        public RHVector3 Rotation
        {
            get { return (mRotation); }
            set {
                bool changed = (mRotation.Equals(value) == false);
                if (changed)
                {
                    mChanged = true;
                    mRotation = new RHVector3(value);
                    DeliverPropertyChangedEvent("Rotation", typeof(RHVector3), value, changed);
                }
            }
        }

        public RHVector3 Scale
        {
            get { return (mScale); }
            set {
                bool changed = (mScale.Equals(value) == false);
                if (changed)
                {
                    mChanged = true;
                    mScale = new RHVector3(value);
                    DeliverPropertyChangedEvent("Scale", typeof(RHVector3), value, changed);
                }
            }
        }

        public Matrix4 RotMatrix
        {
            get { return (Hy3DUtil.CloneMatrix(mRotMatrix)); }
            set { mRotMatrix = value; }
        }

        /// <summary>
        /// mChanged is raised only when the new matrix differs from the stored one.
        /// </summary>
        public Matrix4 RSMatrix
        {
            get { return (mRSMatrix); }
            set
            {
                if (mRSMatrix.Equals(value) == false)
                {
                    mChanged = true;
                    mRSMatrix = value;
                }
            }
        }


        /// <summary>
        /// Combines this scale with each ancestor's scale through MulInternal, ignoring rotations.
        /// Every ancestor must be a Hy3DModel, or the cast throws.
        /// </summary>
        public RHVector3 RetrieveAncestorScale()
        {
            RHVector3 ret = new RHVector3(Scale);
            if (Parent != null) ret.MulInternal(((Hy3DModel)Parent).RetrieveAncestorScale());
            return ret;
        }

        /// <summary>
        /// Sums positions up the parent chain and ignores ancestor rotation and scale, so it equals
        /// the world position only when the ancestors are neither rotated nor scaled.
        /// </summary>
        public RHVector3 RetrieveAncestorPosition()
        {
            RHVector3 ret = new RHVector3(Position);
            if (Parent != null) ret.AddInternal(((Hy3DModel)Parent).RetrieveAncestorPosition());
            return ret;
        }

        /// <summary>
        /// In row-vector order, own·parent·grandparent…, so the local transform is applied first
        /// and the root's last, giving local-to-root.
        /// </summary>
        public Matrix4 RetrieveAncestorMatrix()
        {
            Matrix4 ret = GetTransMatrix();
            if (Parent != null) ret = Matrix4.Mult(ret, ((Hy3DModel)Parent).RetrieveAncestorMatrix());
            return ret;
        }

        /// <summary>
        /// Chains only the RSMatrix of each ancestor in the same order as RetrieveAncestorMatrix,
        /// without translations.
        /// </summary>
        public Matrix4 RetrieveAncestorRSMatrix()
        {
            Matrix4 ret = RSMatrix;
            if (Parent != null) ret = Matrix4.Mult(ret, ((Hy3DModel)Parent).RetrieveAncestorRSMatrix());
            return ret;
        }

        public void SetColor(float r, float g, float b, float a)
        {
            Mesh.SetColor(r, g, b, a);
        }

        public void SetColor(Hy3DColor color)
        {
            Mesh.SetColor(color);
        }

        public Hy3DColor GetColor()
        {
            return Mesh.GetColor();
        }

        public virtual void ReduceQuality()
        {
        }

        public virtual void ResetQuality()
        {
        }

        public virtual bool Changed
        {
            get { return (mChanged); }
        }

        /// <summary>
        /// Reads the current OpenGL modelview, so a GL context must be current; DrawNode calls it
        /// after Draw's transforms, billboard and fixed-size scaling.
        /// </summary>
        protected virtual void SaveModelViewMatrix()
        {
            GL.GetFloat(GetPName.ModelviewMatrix, out mModelview);
        }

        public virtual void Clear()
        {
        }

        /// <summary>
        /// Returns true whenever a texture exists and the mesh uses one, even when IsReady is false
        /// and nothing was bound; Paint then still calls _UnBindTexture.
        /// </summary>
        public bool RealizeTexture()
        {
            if (Texture != null && Mesh.UseTexture)
            {
                Texture.Realize();
                if (Texture.IsReady())
                    Texture.Bind();

                return true;
            }
            return false;
        }

        /// <summary>
        /// The picking pass skips textures, so the picking colours are not altered. A texture is
        /// disabled and unbound only when this call enabled it.
        /// </summary>
        public virtual void Paint(bool pickingMode)
        {
            if (Mesh == null)
                return;

            bool bTextureBinded = false;
            if (!pickingMode)
            {
                bTextureBinded = RealizeTexture();
            }

            // DrawFast receives no picking flag, so a fast-draw model is drawn the same way in
            // picking and normal passes.
            if(UseFastDraw)
                Mesh.DrawFast();
            else
                Mesh.Draw(pickingMode);

            if (bTextureBinded)
            {
                // unbound as well: every mesh's draw enables Texture2D, and a texture left bound
                // would tint (and alpha-test away) every untextured mesh drawn after it
                Hy3DTexture._UnBindTexture();
            }
        }

        /// <summary>
        /// Order matters: motions are stepped first so the frame shows their new values, the
        /// modelview is captured before painting, and children are drawn through Draw so each one
        /// pushes its own transform on top of this model's. Every child must be a Hy3DModel, or the
        /// cast throws.
        /// </summary>
        public virtual void DrawNode(bool pickingMode = false)
        {
            if (Visible == false || (pickingMode && Pickable == false))
                return;

            UpdateMotion();

            SaveModelViewMatrix();
            Paint(pickingMode);

            List<Hy3DNode> childList = GetChildList();
            for (int i = 0; i < childList.Count; i++)
                ((Hy3DModel)childList[i]).Draw(pickingMode);
        }

        bool mUseScreenMode;

        bool mManualAllocId = false;

        /// <summary>
        /// The id argument selects one of three paths: NO_IDMODEL assigns nothing,
        /// AUTOALLOC_IDMODEL takes an id from the allocator, and any other value is applied as is
        /// and marked manual so it is never handed back.
        /// </summary>
        public Hy3DModel(object context, string name = "noname_mesh", uint id = AUTOALLOC_IDMODEL)
            : base(context, name)
        {
            if (id == NO_IDMODEL)
                return;

            if (id == AUTOALLOC_IDMODEL)
            {
                AllocateId();
                return;
            }
            SetPickingId(id);
            mManualAllocId = true;
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the object, so the id is returned and the
        /// control notified at that point, not when the model leaves the scene.
        /// </summary>
        ~Hy3DModel()
        {
            if (Id != NO_IDMODEL)
            {
                if (mManualAllocId == false)
                    HyIdAllocator.Remove(Id);
            } 

            Hy3DControl modelControl = (Hy3DControl)Context;
            if (modelControl != null)
                modelControl.NotifyModelRemove(this);
        }

        /// <summary>
        /// Replaces the mesh with a fresh Hy3DOgl; a picking id that SetPickingId put on the
        /// previous mesh is not re-applied here.
        /// </summary>
        public void InitializeForSerialize()
        {
            mMesh = new Hy3DOgl();
            mMesh.InitializeForSerialize();
        }

        /// <summary>
        /// Called from the constructor, so an override runs before the derived class's constructor
        /// body.
        /// </summary>
        protected virtual void AllocateId()
        {
           SetPickingId(HyIdAllocator.GenId());
        }

        /// <summary>
        /// Every push in this method is matched by a pop in reverse order below, so the GL matrix
        /// stacks are unchanged on return.
        /// </summary>
        public virtual void Draw(bool pickingMode = false)
        {
            bool hasProjection = false;
            if (UseScreenMode)
            {
                // Identity projection and modelview put vertices straight into clip space,
                // independent of the scene camera.
                if (UseAbsScreenSize)
                {
                    GL.MatrixMode(MatrixMode.Projection);
                    GL.PushMatrix();
                    GL.LoadIdentity();
                    GL.MatrixMode(MatrixMode.Modelview);
                    GL.PushMatrix();
                    GL.LoadIdentity();
                }
                else
                {
                    // Builds a camera separate from the scene camera: 60° field of view, near 1,
                    // far 1000000. Perspective is used unless the perspective menu item is missing
                    // or unchecked and the ortho item is checked.
                    Hy3DControl modelControl = (Hy3DControl)Context;
                    float screenWidth = modelControl.ScreenWidth;
                    float screenHeight = modelControl.ScreenHeight;
                    float fov = HyMath.ToRadian(60);
                    float aspect = (float)screenWidth / screenHeight;
                    float nearPlane = 1;
                    float farPlane = 1000000;
                    bool bIsPerspect = true;
                    ToolStripMenuItem pItem = Ralrabex.UICore.HyToolBarManager.GetInstance().FindTextMenuItem(Ralrabex.UICore.HyTextMenuView.PERSPECTIVE_VIEW.ToString()) as ToolStripMenuItem;
                    ToolStripMenuItem oItem = Ralrabex.UICore.HyToolBarManager.GetInstance().FindTextMenuItem(Ralrabex.UICore.HyTextMenuView.ORTHO_VIEW.ToString()) as ToolStripMenuItem;
                    if (pItem != null && pItem.Checked == true) bIsPerspect = true;
                    else if (oItem != null && oItem.Checked == true) bIsPerspect = false;

                    GL.MatrixMode(MatrixMode.Projection);
                    GL.PushMatrix();

                    Matrix4 m4_projection;

                    if (bIsPerspect)
                    {
                        m4_projection = Matrix4.CreatePerspectiveFieldOfView((float)fov, aspect, nearPlane, farPlane);
                        
                    }
                    else
                    {
                        // With width and height equal to the screen size, one unit equals one
                        // pixel.
                        m4_projection = Matrix4.CreateOrthographic((float)screenWidth, (float)screenHeight, nearPlane, farPlane);
                    }

                    GL.LoadMatrix(ref m4_projection);
                    
                    GL.MatrixMode(MatrixMode.Modelview);
                    GL.PushMatrix();
               
                    // Places the eye so the 60° view spans exactly screenHeight units at z = 0,
                    // matching the orthographic scale there. Example: height 600 gives 600 /
                    // (2·tan 30°) ≈ 519.6.
                    float depth = ((float)screenHeight) / (2 * ((float)System.Math.Tan(HyMath.ToRadian(30))));
                    Matrix4 m4_lookAt = Matrix4.LookAt(new Vector3(0, 0, (float)depth), new Vector3(0, 0, 0), new Vector3(0, 1, 0)); //카메라 위치-정점 방향,카메라의 윗쪽방향
                    GL.LoadMatrix(ref m4_lookAt);
                }
                hasProjection = true;
            }
            // Keeps this model's transform from leaking to siblings drawn after it.
            GL.PushMatrix();
            GL.Translate(this.mPosition.X, this.mPosition.Y, this.mPosition.Z);

            // The RSMatrix path applies no separate mScale; any scaling must already be inside
            // RSMatrix.
            if (UseRSMatrix)
            {
                Matrix4 mat = RSMatrix;
                GL.MultMatrix(ref mat);
            }
            else
            {
                GL.Rotate(mRotation.X, 1, 0, 0);
                GL.Rotate(mRotation.Y, 0, 1, 0);
                GL.Rotate(mRotation.Z, 0, 0, 1);
                GL.Scale(mScale.X, mScale.Y, mScale.Z);
            }

            // ApplyBillboard receives the modelview as it stands after this model's translation
            // and rotation.
            if (UseBillboard)
            {
                SaveModelViewMatrix();
                Hy3DOglAux.ApplyBillboard(ModelviewMat);
            }

            if (UseFixedSize)
            {
                SaveModelViewMatrix();
                Matrix4 modelViewMat = ModelviewMat;
                float scale = CalcFixedScaleFactor(ref modelViewMat);
                GL.Scale(scale, scale, scale);
            }

            // DrawNode captures the modelview again after the billboard and fixed-size changes, so
            // picking works with the final matrix.
            DrawNode(pickingMode);

            GL.PopMatrix();

            // Pops modelview then projection and leaves Modelview as the current mode, for both
            // screen-mode variants.
            if (UseScreenMode)
            {
                if (UseAbsScreenSize)
                {
                    GL.PopMatrix();
                    GL.MatrixMode(MatrixMode.Projection);
                    GL.PopMatrix();
                    GL.MatrixMode(MatrixMode.Modelview);
                }
                else
                {
                    if (hasProjection)      GL.PopMatrix();
                    GL.MatrixMode(MatrixMode.Projection);
                    GL.PopMatrix();
                    GL.MatrixMode(MatrixMode.Modelview);
                }
            }
        }

        /// <summary>
        /// Maps the camera position and view centre through the control's modelview, then through
        /// the inverse of this model's saved modelview, and returns camera minus centre: a
        /// local-space vector pointing from the view centre toward the camera.
        /// </summary>
        public RHVector3 GetViewDirInLocal()
        {
            Hy3DControl ctx = (Hy3DControl)Context;
            Matrix4 _iMat = Matrix4.Invert(ModelviewMat);
            Hy3DCam cam = ctx.GetCamera();
            RHVector3 end = HyMath.TransformVector(_iMat, HyMath.TransformVector(ctx.ModelView, cam.CameraPosition));
            RHVector3 start = HyMath.TransformVector(_iMat, HyMath.TransformVector(ctx.ModelView, cam.ViewCenter));

            return end.Sub(start);
        }

        /// <summary>
        /// Maps both world points into local space, keeps only their direction and rebuilds the end
        /// at the requested length from start. The line is added as a child named "debug_line" with
        /// NO_IDMODEL, so it takes no picking id.
        /// </summary>
        private void AddDeugLine(RHVector3 p0InWorld, RHVector3 p1InWorld, float length, Hy3DColor color)
        {
            Matrix4 _iMat = Matrix4.Invert(ModelviewMat);
            RHVector3 start = HyMath.TransformVector(_iMat, p0InWorld);
            RHVector3 end = HyMath.TransformVector(_iMat, p1InWorld);
            RHVector3 diff = end.Sub(start);
            diff.NormalizeSafe();
            end = start.Add(diff.Mul(length));

            ModelTemplate3D.Hy3DPolygon line = new ModelTemplate3D.Hy3DPolygon(Context, "debug_line", NO_IDMODEL);
            List<RHVector3> pts = new List<RHVector3>();
            pts.Add(start); pts.Add(end);
            line.Mesh.SetVertices(Hy3DUtil.ConvertToArray(pts));
            line.SetColor(color);

            AddChild(line);
        }

        /// <summary>
        /// Removes children named "debug_line" one at a time until GetChild finds none.
        /// </summary>
        private void ClearAllDebugLine()
        {
            while (true)
            {
                Hy3DNode line = GetChild("debug_line");
                if (line == null) break;
                RemoveChild(line);
            }
        }

        /// <summary>
        /// Converts the picking point and origin into local space with the saved modelview; the
        /// direction passed on is origin minus point. Children receive the original world-space
        /// arguments, so each converts them with its own saved matrix. A non-pickable node returns
        /// before its children are visited.
        /// </summary>
        public void MakePickingData(RHVector3 pInWorld, RHVector3 orgInWorld, float cutOffViewAngle, float beamAngle)
        {
            if (!Pickable) return;

            Matrix4 _iMat = Matrix4.Invert(ModelviewMat);
            RHVector3 dir = HyMath.TransformVector(_iMat, pInWorld);
            RHVector3 pickingOrg = HyMath.TransformVector(_iMat, orgInWorld);
            RHVector3 newDir = pickingOrg.Sub(dir);

            Mesh.MakePickingData(newDir, cutOffViewAngle, pickingOrg, beamAngle);
            List<Hy3DNode> childs = GetChildList();
            for (int i = 0; i < childs.Count; i++)
            {
                ((Hy3DModel)childs[i]).MakePickingData(pInWorld, orgInWorld, cutOffViewAngle, beamAngle);
            }
        }

        /// <summary>
        /// Same local conversion as MakePickingData, but the mesh gets the direction, the local
        /// point and a fixed 2; beamAngle is only forwarded to the children.
        /// </summary>
        public void MakePickingData1(RHVector3 pInWorld, RHVector3 orgInWorld, float cutOffViewAngle, float beamAngle)
        {
            if (!Pickable) return;

            Matrix4 _iMat = Matrix4.Invert(ModelviewMat);
            RHVector3 dir = HyMath.TransformVector(_iMat, pInWorld);
            RHVector3 pickingOrg = HyMath.TransformVector(_iMat, orgInWorld);
            RHVector3 newDir = pickingOrg.Sub(dir);

            Mesh.MakePickingData1(newDir, dir, 2, cutOffViewAngle);
            List<Hy3DNode> childs = GetChildList();
            for (int i = 0; i < childs.Count; i++)
            {
                ((Hy3DModel)childs[i]).MakePickingData1(pInWorld, orgInWorld, cutOffViewAngle, beamAngle);
            }
        }

        public virtual RHVector3 GetCenter()
        {
            return (new RHVector3(0, 0, 0));
        }

        public virtual List<CollisionInfo> GetBoundaryHit(RHVector3 pointInWorld, RHVector3 orgInWorld)
        {
            return null;
        }

        /// <summary>
        /// Only a pickable Hy3DPrintModel whose mesh draws triangles adds hits, each tagged with
        /// this model. Children are visited only when this node qualifies, so print models under
        /// any other node are never tested.
        /// </summary>
        protected virtual void CollisionTest(RHVector3 pointInWorld, RHVector3 pickingOrgInWorld, List<CollisionInfo> hitList)
        {
            Hy3DMesh mesh = Mesh;
            RHVector3 pickingPoint = new RHVector3();

            if (mesh != null && Pickable && mesh.DrawMode == BeginMode.Triangles && (object)this is Hy3DPrintModel)
            {
                List<CollisionInfo> tmpList = mesh.GetHitPointList(ModelviewMat, pointInWorld, pickingOrgInWorld, false, false);
                if (tmpList.Count > 0)
                {
                    for (int i = 0; i < tmpList.Count; i++)
                        tmpList[i].Model = this;
                    hitList.AddRange(tmpList);
                }

                List<Hy3DNode> childs = GetChildList();
                for (int i = 0; i < childs.Count; i++)
                {
                    ((Hy3DModel)childs[i]).CollisionTest(pointInWorld, pickingOrgInWorld, hitList);
                }
            }
        }

        /// <summary>
        /// Prepares picking data for the whole subtree first, then runs the collision test from
        /// this node; beamAngle defaults to 20.
        /// </summary>
        public List<CollisionInfo> GetHitModel(RHVector3 pointInWorld, RHVector3 pickingOrgInWorld, float cutOffViewAngle, float beamAngle = 20)
        {
            MakePickingData(pointInWorld, pickingOrgInWorld, cutOffViewAngle, beamAngle);
            return GetCollisionTest(pointInWorld, pickingOrgInWorld);
        }

        public List<CollisionInfo> GetHitModel1(RHVector3 pointInWorld, RHVector3 pickingOrgInWorld, float cutOffViewAngle, float beamAngle = 20)
        {
            MakePickingData1(pointInWorld, pickingOrgInWorld, cutOffViewAngle, beamAngle);
            return GetCollisionTest(pointInWorld, pickingOrgInWorld);
        }

        public List<CollisionInfo> GetCollisionTest(RHVector3 pointInWorld, RHVector3 pickingOrgInWorld)
        {
            List<CollisionInfo> list = new List<CollisionInfo>();
            CollisionTest(pointInWorld, pickingOrgInWorld, list);
            return list;
        }

        /// <summary>
        /// Uses a 90° cutoff, sorts hits with CollisionInfo.CompareDistance and copies the first
        /// into the caller's hitData through Set.
        /// </summary>
        public virtual bool IsHit(RHVector3 point, RHVector3 pickingOrgInWorld, CollisionInfo hitData)
        {
            List<CollisionInfo> hitList = GetHitModel(point, pickingOrgInWorld, 90f);

            if (hitList.Count > 0)
            {
                hitList.Sort((CollisionInfo.CompareDistance));
                hitData.Set(hitList[0]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns this model alone when its mesh lies inside rt; children are checked only when it
        /// qualifies but is not inside. GetViewDirInLocal runs before any check, so Context must be
        /// a Hy3DControl even for nodes that do not qualify.
        /// </summary>
        public List<Hy3DPrintModel> GetInsideModel(System.Drawing.RectangleF rt)
        {
            Hy3DMesh mesh = Mesh;
            RHVector3 pickingPoint = new RHVector3();
            List<Hy3DPrintModel> list = new List<Hy3DPrintModel>();
            var viewDir = GetViewDirInLocal();

            if (mesh != null && Pickable && mesh.DrawMode == BeginMode.Triangles && (object)this is Hy3DPrintModel && Visible)
            {
                if (Mesh.IsInside(ModelviewMat, rt, viewDir, 90f))
                {
                    list.Add((Hy3DPrintModel)this);
                    return list;
                }

                List<Hy3DNode> childNodes = GetChildList();
                for (int i = 0; i < childNodes.Count; i++)
                {
                    List<Hy3DPrintModel> tmpList = ((Hy3DModel)childNodes[i]).GetInsideModel(rt);
                    list.AddRange(tmpList);
                }
            }
            return list;
        }


        public virtual bool GetPickingPoint(uint face, RHVector3 point, RHVector3 cameraPos, RHVector3 crossP = null)
        {
            return Mesh.GetFaceHitPoint(face, ModelviewMat, point, cameraPos, crossP);
        }

        /// <summary>
        /// Depth-first search returning the first node whose Id matches; a node without a mesh or
        /// not pickable hides its whole subtree.
        /// </summary>
        public virtual Hy3DModel GetModel(uint pickingId)
        {
            if (Mesh != null && Pickable)
            {
                if (Id == pickingId)
                    return this;

                List<Hy3DNode> childList = GetChildList();
                for (int i = 0; i < childList.Count; i++)
                {
                    Hy3DModel chile = ((Hy3DModel)childList[i]).GetModel(pickingId);
                    if (chile != null)
                        return chile;
                }
            }
            return null;
        }

        public virtual void DrawBoundingbox()
        {
        }

        /// <summary>
        /// Mesh and node ids are set together, and only when a mesh exists.
        /// </summary>
        public virtual void SetPickingId(uint id)
        {
            if (Mesh != null)
            {
                Mesh.SetPickingId(id);
                SetId(id);
            }
        }

        public int GetTotalVertex()
        {
            return Mesh.GetTotalVertex();
        }

        public int GetTotalFace()
        {
            return Mesh.GetTotalFace();
        }

        /// <summary>
        /// Unions the screen rectangles of this mesh and its Hy3DPrintModel descendants. A running
        /// rectangle with zero or negative size is replaced instead of unioned. Example:
        /// (0,0,10,10) with (5,5,10,10) gives (0,0,15,15).
        /// </summary>
        private Rectangle GetMergedDrawArea()
        {
            Rectangle totalRect = Mesh.GetDrawArea(ModelviewMat);
            List<Hy3DNode> childs = GetChildList();
            for (int i = 0; i < ChildCount; i++)
            {
                if ((object)childs[i] is Hy3DPrintModel)
                {
                    Rectangle rect = ((Hy3DPrintModel)childs[i]).GetMergedDrawArea();
                    if (totalRect.Width > 0 && totalRect.Height > 0)
                        totalRect = Rectangle.Union(totalRect, rect);
                    else
                        totalRect = rect;
                }
            }
            return totalRect;
        }

        public Rectangle GetDrawingArea()
        {
            return (GetMergedDrawArea());
        }

        /// <summary>
        /// A selected node is returned alone, without looking at its children.
        /// </summary>
        public System.Collections.Generic.List<Hy3DModel> GetSelectedModel()
        {
            System.Collections.Generic.List<Hy3DModel> list = new System.Collections.Generic.List<Hy3DModel>();

            if (Selected)
            {
                list.Add(this);
                return (list);
            }

            System.Collections.Generic.List<Hy3DNode> childs = GetChildList();
            for (int i = 0; i < childs.Count; i++)
            {
                list.AddRange(((Hy3DModel)childs[i]).GetSelectedModel());
            }
            return (list);
        }

        protected Hy3DTexture mTexture = new Hy3DTexture("noname_texture");
        public Hy3DTexture Texture
        {
            get { return mTexture; }
            set { mTexture = value; }
        }

        /// <summary>
        /// Copies the image into a new Bitmap, so the texture does not hold the caller's Image
        /// instance.
        /// </summary>
        public void SetTextureImage(Image image)
        {
            SetTextureBitmap(new Bitmap(image));
        }

        public void SetTextureBitmap(Bitmap bitmap)
        {
            Texture.SetBitmap(bitmap);
        }

        public void LoadTexture(string file)
        {
            Image image = Image.FromFile(file);
            SetTextureImage(image);
        }

        /// <summary>
        /// Uses the GL control's height and the camera angle together with the given modelview.
        /// </summary>
        protected float CalcFixedScaleFactor(ref Matrix4 modelView)
        {
            Hy3DControl ctx = (Hy3DControl)Context;
            Hy3DCam cam = ctx.GetCamera();
            return Hy3DOglAux.CalcFixedScaleFactor(ref modelView, ctx.gl.Height, (float)cam.angle);
        }

        #region event

        protected virtual void OnBtnDown(Hy3DEventArg e)
        {
            if (EventBtnDown != null) EventBtnDown(this, e);
        }

        protected virtual void OnBtnUp(Hy3DEventArg e)
        {
            if (EventBtnUp != null) EventBtnUp(this, e);
        }

        protected virtual void OnClick(Hy3DEventArg e)
        {
            if (EventClick != null) EventClick(this, e);
        }

        /// <summary>
        /// Writes the highlight flag into e.arg, but only when a handler is attached.
        /// </summary>
        protected virtual void OnHighlight(bool highlight, Hy3DEventArg e)
        {
            if (EventHighlight != null)
            {
                e.arg = highlight;
                EventHighlight(this, e);
            }
        }

        protected virtual void OnResizeScreen(Hy3DEventArg e)
        {
            if (EventResizeScreen != null)
                EventResizeScreen(this, e);
        }

        /// <summary>
        /// A model that forwards to its parent raises none of its own handlers; the parent is
        /// called without children. Otherwise the specific handler runs first and EventHandler runs
        /// for every action. With includeChild, only direct children receive the event.
        /// </summary>
        public virtual void DeliverEvent(Hy3DEventArg e, bool includeChild = false)
        {
            if (DeliverEventToParent && Parent != null)
            {
                ((Hy3DModel)Parent).DeliverEvent(e, false);
            }
            else
            {
                if (e.action == Hy3DEvent.MOUSE_DOWN)
                {
                    mEventPoint2D.X = e.point.X;
                    mEventPoint2D.Y = e.point.Y;
                    OnBtnDown(e);
                }
                else if (e.action == Hy3DEvent.MOUSE_UP)
                {
                    OnBtnUp(e);
                    Point diffPos = new Point(mEventPoint2D.X - e.point.X, mEventPoint2D.Y - e.point.Y);
                    // A click needs the release within less than 2 pixels of the press: down
                    // (10,10) and up (11,11) gives about 1.41 and clicks, while up (12,10) gives
                    // exactly 2 and does not.
                    if (Math.Sqrt(diffPos.X * diffPos.X + diffPos.Y * diffPos.Y) < 2)
                        OnClick(e);
                }
                else if (e.action == Hy3DEvent.MOUSE_OVER || e.action == Hy3DEvent.MOUSE_OUT)
                {
                    OnHighlight((e.action == Hy3DEvent.MOUSE_OVER) ? true : false, e);
                }
                else if (e.action == Hy3DEvent.SCREEN_RESIZE)
                {
                    OnResizeScreen(e);
                }

                if (EventHandler != null)
                    EventHandler(this, e);
            }

            if (includeChild)
            {
                List<Hy3DNode> childList = GetChildList();
                for (int i = 0; i < childList.Count; i++)
                    ((Hy3DModel)childList[i]).DeliverEvent(e, false);
            }
        }
        #endregion

        /// <summary>
        /// Bakes mat into the vertex array and rebuilds normals, then resets position to the origin
        /// (in place, without an event) and RSMatrix to identity through its setter. The Euler
        /// rotation and scale are left untouched.
        /// </summary>
        protected virtual void ApplyTransformTo(Matrix4 mat)
        {
            if (Mesh.GetVertices() == null) return;
            float[] transedVertices = Hy3DModelBuilder.TransformVectorArray(Mesh.GetVertices(), mat);
            Mesh.SetVertices(transedVertices);
            Mesh.MakeNormal();

            Position.Set(0, 0, 0);
            RSMatrix = Matrix4.Identity;
        }

        // parent의 변환적용 전 역행렬을 right apply한 상태. 즉 mat = (R-1 T-1)
        private void TransformTo(Matrix4 mat, Matrix4 parentMat)
        {
            // Computed before any child or this node is reset, so children get this node's
            // original transform chained onto parentMat.
            Matrix4 transHistory = Matrix4.Mult(GetTransMatrix(), parentMat);
            List<Hy3DNode> childList = GetChildList();
            for (int i = 0; i < childList.Count; i++)
            {
                if ((object)childList[i] is Hy3DModel)
                {
                    ((Hy3DModel)childList[i]).TransformTo(mat, transHistory);
                }
            }

            // Each vertex goes through its own local transform, then every ancestor up to
            // parentMat's frame, then through mat.
            mat = Matrix4.Mult(transHistory, mat);

            ApplyTransformTo(mat);
        }

        //target 부모가 Target과 동일한 local좌표를 가질 수 있도록한다.
        public void TransformToTargetChild(Hy3DModel target, Matrix4 parentMat)
        {
            // The subtree's vertices end up expressed in target's local frame, since mat is the
            // inverse of target's transform.
            TransformTo(target.GetTransMatrix().Inverted(), parentMat);
        }
    }
}
