/*
 * Wraps an OpenTK GL child control (gl) as the 3D print-bed editor: the constructor builds the
 * camera, the view and the fixed scene models, OnGlPaint draws the view each frame, and the mouse,
 * wheel and key handlers turn input into camera motion, selection, rubber-band drags and
 * manipulator commands. Picking draws the scene with color ids, into an offscreen framebuffer when
 * one could be made, and reads back the pixel under the cursor; a second draw with per-face ids
 * finds the hit face. Captures and thumbnails reuse the same context under the mObj lock that
 * painting holds. Layout, merge, group, raft and clipping helpers act on the view's print models.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using OpenTK;
using Color4 = OpenTK.Graphics.Color4;
using GraphicsMode = OpenTK.Graphics.GraphicsMode;
using OpenTK.Graphics.OpenGL;

using ElreVan;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D._3DUI;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.Engine3D.Model3D.Tool;
using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.ThirdParty.Communication;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using Ralrabex.UICore.PrintOption;
using Ralrabex.UIs;
using Ralrabex.UIs.UIComponents;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.Engine3D

{
    /// <summary>
    /// Each instance owns one GL context through gl. The static settings it touches
    /// (configureSettings, the Applicable3DFeatures flags, and the Hy3DPrintModel statics such as
    /// ClippingView and UseSelectedBorder) are shared by all instances. For that reason the capture
    /// methods save each static they change and restore it before they return.
    /// </summary>
    public class Hy3DControl : UserControl
    {
        /// <summary>
        /// Set by CheckGlVersion on the first resize, so the driver version string is read and
        /// compared only once.
        /// </summary>
        private bool m_bGlVersionChecked = false;

        /// <summary>
        /// True from the start of OnGlPaint until Invalidate next forwards a repaint request to gl.
        /// While it is false, Invalidate does nothing, so any number of calls between two paints
        /// lead to exactly one repaint.
        /// </summary>
        private bool m_isClear;
        /// <summary>
        /// Set by OnResize and consumed right after the next buffer swap, which then schedules one
        /// extra repaint at the new size.
        /// </summary>
        private bool m_Resized;

        private const bool USE_DRAW_PICK_MAP = false;
        /// <summary>
        /// True only when CreatePickerFramebuffer built a complete framebuffer. Picking then draws
        /// offscreen; otherwise it draws into whatever buffer is currently bound.
        /// </summary>
        private bool mReadyPickingFrameBuffer = false;
        /// <summary>
        /// One-element arrays because the GL Gen* calls fill an array of names; element 0 is the
        /// only name ever used.
        /// </summary>
        private uint[] mPickingFrameBuffer = new uint[1];
        private uint[] mPickingTexture = new uint[1];
        private uint[] mPickingDepthRenderBuffer = new uint[1];

        /// <summary>
        /// Starts true so the first paint runs UpdateModelBoundaryState. SetDirtyBoundaryState
        /// raises it again after model changes, and OnGlPaint clears it once the work is done.
        /// </summary>
        private bool mDirtyModelBoundaryState = true;

        /// <summary>
        /// Static, so the GL version and extension scan in OnLoad runs once per process, however
        /// many controls are created.
        /// </summary>
        private static bool configureSettings = true;
        /// <summary>
        /// The dotted rubber-band rectangle model; it is non-null only between StartDrag and
        /// StopDrag.
        /// </summary>
        private Hy3DModel mDragBox = null;
        private Hy3DModel mBg;
        private RHBoundingBox m_BoundingBox = new RHBoundingBox(null);
        private bool mDirtyLight = true;
        private bool mSizeChecking = false;

        /// <summary>
        /// Cleared at the end of every paint, including paints that failed.
        /// </summary>
        public bool updateCuts;
        /// <summary>
        /// Running product of the wheel zoom factors; OnMouseWheel keeps it at 0.002 or above.
        /// </summary>
        public float zoom = 1f;
        public RHVector3 cutPos = new RHVector3(0f, 0f, 0f);
        public RHVector3 cutDirection = new RHVector3(0, 0, 1);
        private RHBoundingBox cutBBox = new RHBoundingBox(null);

        private System.Drawing.RectangleF mDragRect = new RectangleF();
        private Rectangle m_DrawingArea = new Rectangle();
        private float bedRadius;
        /// <summary>
        /// xDown/yDown hold the press point and xPos/yPos the latest move. speedX/speedY are the
        /// offset between the two, scaled by the view size. lastX/lastY let OnMouseUp tell a right
        /// click from a right drag.
        /// </summary>
        private float xDown, yDown, xPos, yPos, speedX = 0, speedY = 0, lastX, lastY;
        /// <summary>
        /// Copies of the projection values that SetupViewport last used, public for other code to
        /// read.
        /// </summary>
        public float nearDist = 0, farDist = 0, aspectRatio = 0, nearHeight = 0, midHeight = 0;
        private const string ID_BEDFRAME = "bed_frame";
        private const string ID_MESSAGEBOARD = "message_board";
        public static string ID_RAFT_SPACER = "RAFT_SPACER";

        /// <summary>
        /// fpsTimer times one paint for the slow-frame counter; fpsTextTimer spans the roughly
        /// one-second window used for the FPS text.
        /// </summary>
        private System.Diagnostics.Stopwatch fpsTimer = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch fpsTextTimer = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Throttles OnMouseMove: while it runs, any move less than 30 ms after the last processed
        /// one is dropped.
        /// </summary>
        private System.Diagnostics.Stopwatch mMouseMoveFPS = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// (-1,-1) means no move has been processed since the last press, release or leave, so the
        /// next move can never match it and be taken as a repeat.
        /// </summary>
        private System.Drawing.Point mPrevPoint = new System.Drawing.Point(-1, -1);

        /// <summary>
        /// Counts slow frames in OnGlPaint; when the count reaches 10, every model's quality is
        /// lowered and the count resets.
        /// </summary>
        private int slowCounter = 0;
        private double normX;
        private double normY;
        private Hy3DView m_Hy3DView = null;

        public Matrix4 LookAt;

        private Hy3DManipulator mManipulator;
        private Hy3DBed mBed;
        private Hy3DMessage mMessageBoard;
        private bool mPrintMode;

        public Matrix4 Perspective;
        public Matrix4 Projection;
        private Hy3DCam m_3DCam;
        private float mPrintedHeight;
        private Hy3DCameraMode m_CameraMode;
        private Cursor m_CursorRotate;
        private Cursor m_CursorShift;
        private Cursor m_CursorZoom;
        private Cursor m_CursorMove;
        /// <summary>
        /// Point on the floor plane under the cursor; PicktestColoredId sets it whenever a model is
        /// hit.
        /// </summary>
        public RHVector3 mPickPoint = new RHVector3(0, 0, 0);
        /// <summary>
        /// Copy of mPickPoint taken when a model is pressed; the Shift camera mode pans relative to
        /// this point.
        /// </summary>
        private RHVector3 mMoveStart = new RHVector3();
        public Matrix4 ModelView;

        /// <summary>
        /// The pick from a left press on a non-manipulator model. OnMouseUp delivers MOUSE_UP to
        /// that same model and then clears this field.
        /// </summary>
        private PickingInfo mPrevPickingInfo;
        /// <summary>
        /// The model that last received MOUSE_OVER, kept so that the next hover change can send it
        /// MOUSE_OUT.
        /// </summary>
        private Hy3DModel mMouseoveredModel;

        private byte[] m_PickBuff = null;

        /// <summary>
        /// Three vertices of a triangle that serves as the floor plane for ray hits. MakeHitFloor
        /// moves its Z, and GetHitPointOnFloor intersects rays with it.
        /// </summary>
        private RHVector3[] mFloorFace = new RHVector3[3];
        private bool mVisibleNormal = false;
        private Hy3DNormal mNormalStick;
        private Hy3DText mTest;
        private HyToolOrientModel mToolOrientModel;
        private bool m_supportView = false;

        public List<RHVector3> savePosition = new List<RHVector3>();

        private Image m_ImgCaptured;
        private Image m_ImgThumbnail;

        /// <summary>
        /// Together with mRenderEventFlag, collects SetAsyncRenderEvent requests until the next
        /// paint, which posts a single command carrying every accumulated flag.
        /// </summary>
        private bool mAsyncRenderEvent = false;
        private HyAsyncRenderEventFlag mRenderEventFlag;
        /// <summary>
        /// Held by OnGlPaint, CaptureModel and CaptureGcodeModel around their GL work, so a paint
        /// and a capture running on different threads do not interleave in the context.
        /// </summary>
        public readonly object mObj = new object();

        private Hy3DCircularIndicator m_CircularIndicator;
        private Hy3DPanel m_Panel;
        private Hy3DPanel m_ModelNamePanel;
        private Hy3DContinuousBar m_ContiBar;
        private System.Windows.Forms.Timer m_Timer;

        private IContainer components;
        public HyOpenGL gl;

        /// <summary>
        /// Cleared by CheckGlVersion when the driver reports a version below 1.4; OnLoad then skips
        /// its GL setup.
        /// </summary>
        private bool m_bGLSupport = true;

        /// <summary>
        /// Builds, in order, the GL child control, the camera-mode tracker, the view, the camera
        /// and the fixed scene models. The camera needs the view, and each fixed model is added to
        /// the view before any paint can happen.
        /// </summary>
        public Hy3DControl()
        {
            InitializeComponent();

            if (!m_bGLSupport)
            {
                return;
            }

            gl.Scale(new SizeF((float)Width, (float)Height));

            m_CameraMode = new Hy3DCameraMode();
            m_CameraMode.CameraModeChanged += new EventHandler(m_CameraMode_CameraModeChanged);

            // The drawing method is detected on each construction and stored in the static feature
            // table that all meshes read.
            Applicable3DFeatures.DRAW_METHOD = Hy3DOglAux.DetectDrawingMethod();

            // The view keeps a reference to this control; its two events feed back into repaints
            // and manipulator updates.
            Hy3DView view = m_Hy3DView = new Hy3DView(this);

            m_Hy3DView.autoupdateable = true;
            m_Hy3DView.EventPrintModelPropertyChanged += OnPrintModelPropertyChanged;
            m_Hy3DView.Event3DViewChanged += On3DViewChanged;

            m_3DCam = new Hy3DCam(this);
            // The camera distance depends on the current device's bed size, so the defaults must
            // be set before the isometric orientation is applied.
            SetCameraDefaults();
            m_3DCam.OrientIsometric();

            gl.MouseWheel += OnMouseWheel;

            // The background is a quad spanning -1..1 on both axes, drawn in screen mode with both
            // faces, no lighting and no depth test, so it fills the viewport behind anything drawn
            // after it.
            Color4 bgColor = convertColor(HyMiretoConstant.Theme.GL_BACK_COLOR);
            mBg = new Hy3DModel(this, "background");
            mBg.Mesh.DrawMode = BeginMode.Quads;
            float[] bgVertices =  new float[] {
                -1f, 1f, 0f,    -1f, -1f, 0f,
                 1f, -1f, 0f,    1f, 1f, 0f
            };
            mBg.SetColor(new Hy3DColor(bgColor.R, bgColor.G, bgColor.B, bgColor.A));
            mBg.Mesh.SetVertices(bgVertices);
            mBg.Mesh.UseDrawingTwoSides = true;
            mBg.Mesh.ReceiveLight = false;
            mBg.Mesh.UseDepthTest = false;
            mBg.UseScreenMode = true;

            mBed = new Hy3DBed(this, ID_BEDFRAME);
            view.AddModel(mBed);

            mManipulator = new Hy3DManipulator(this);
            view.AddModel(mManipulator);

            mMessageBoard = new Hy3DMessage(this, ID_MESSAGEBOARD);
            view.AddModel(mMessageBoard);

            string projMode = "Perspective";
            m_Panel = new Hy3DPanel(this, "projection_panel",100, 50, projMode);
            m_Panel.SetText(projMode);
            view.AddModel(m_Panel);

            // Not added to the view here: UpdateModelName(false) fills in its text and adds it,
            // skipping the removal step that later calls perform.
            m_ModelNamePanel = new Hy3DPanel(this, "projection_panel", 300, 50, UiLocation.LEFT_BOTTOM, StringAlignment.Near, "Perspective");
            UpdateModelName(false);

            m_ContiBar = new Hy3DContinuousBar(this, "Continuous_Bar", 100, 100);
            view.AddModel(m_ContiBar);

            // The initial floor triangle lies in the Z = 0 plane; MakeHitFloor later replaces the
            // Z of all three vertices.
            mFloorFace[0] = new RHVector3(-1f, 0f, 0f);
            mFloorFace[1] = new RHVector3(1f, 0f, 0f);
            mFloorFace[2] = new RHVector3(1f, 1f, 0f);

            // Cursors are built from icon handles of the resource bitmaps and chosen by
            // m_CameraMode_CameraModeChanged.
            m_CursorRotate = new System.Windows.Forms.Cursor(Properties.Resources.rotateView.GetHicon());
            m_CursorShift = new System.Windows.Forms.Cursor(Properties.Resources.pan.GetHicon());
            m_CursorZoom = new System.Windows.Forms.Cursor(Properties.Resources.zoom.GetHicon());
            m_CursorMove = new System.Windows.Forms.Cursor(Properties.Resources.move.GetHicon());

            // The normal stick is not added to the view; UpdateDisplayNormal attaches it to a
            // model only when it is needed.
            mNormalStick = new Hy3DNormal(this, ID_NORMAL_STICK);

            // USE_FrameBuffer is a static flag set by OnLoad's extension scan. This constructor
            // runs before this instance's OnLoad, so it sees whatever value an earlier load left,
            // or the flag's initial value.
            if (Applicable3DFeatures.USE_FrameBuffer)
            {
                // The buffer belongs to this control's own context, made with its window.
                CreateControl();
                gl.MakeCurrent();
                mReadyPickingFrameBuffer = CreatePickerFramebuffer();
            }

            HyFormEditorManager.GetInstance().SetContext(this);
            Hy3DMesh.BackFaceColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_BACKFACE_COLOR);

            // The FPS text timer starts only when the engineering setting asks for it; EnableFPS
            // and DisableFPS toggle it later.
            if (HyEngineeringSetting.Setting.FPS)
            {
                fpsTextTimer.Start();
            }
        }

        private const string ID_NORMAL_STICK = "normal_stik";
        private bool loaded;

        /// <summary>
        /// Setting this also shows or hides the stick itself; UpdateDisplayNormal detaches the
        /// stick whenever this value is false.
        /// </summary>
        public bool VisibleNormal
        {
            get
            {
                return this.mVisibleNormal;
            }
            set
            {
                this.mVisibleNormal = value;
                mNormalStick.Visible = value;
            }
        }
        public HyToolOrientModel ToolOrientOnSurface
        {
            get
            {
                return this.mToolOrientModel;
            }
            set
            {
                this.mToolOrientModel = value;
            }
        }
        public Hy3DMessage MessageBoard
        {
            get
            {
                return this.mMessageBoard;
            }
        }
        public Hy3DBed BedModel
        {
            get
            {
                return mBed;
            }
        }
        public Hy3DNormal NormalStick
        {
            get
            {
                return this.mNormalStick;
            }
        }
        public Hy3DCameraMode CameraMode
        {
            get
            {
                return m_CameraMode;
            }
            set
            {
                m_CameraMode = value;
            }
        }
        public int ScreenWidth
        {
            get
            {
                return gl.Width;
            }
        }
        public int ScreenHeight
        {
            get
            {
                return gl.Height;
            }
        }
        public float PrintedHeight
        {
            get
            {
                return mPrintedHeight;
            }
            set
            {
                mPrintedHeight = value;
            }
        }
        public Rectangle ScreenRect
        {
            get
            {
                return new Rectangle(0, this.Height, this.Width, 0);
            }
        }
        public RHVector3 PlatformDimension
        {
            get
            {
                return HyOptionManager.GetInstance().Current.Device.PlatformDimension;
            }
        }
        public RHVector3 PlatformOrg
        {
            get
            {
                return HyOptionManager.GetInstance().Current.Device.PlatformOrg;
            }
        }
        /// <summary>
        /// Only FDM devices carry a print offset, read through a cast to HyDevice_FFF; every other
        /// printing method gets (0,0,0).
        /// </summary>
        public RHVector3 PrintOffset
        {
            get
            {
                if (HyExtentions.GetPrintingMethod(HyOptionManager.GetInstance().PrintSetting.SelectedDevice) == HyPrintingMethod.FDM)
                {
                    return (HyOptionManager.GetInstance().Current.Device as HyDevice_FFF).PrintOffset;
                }
                return new RHVector3(0f, 0f, 0f);
            }
        }
        private bool DirtyLight
        {
            get
            {
                return mDirtyLight;
            }
            set
            {
                mDirtyLight = value;
            }
        }
        public Hy3DModel Background
        {
            get
            {
                return mBg;
            }
        }
        public event Hy3DEventHandler EventMouseDown;
        public event Hy3DEventHandler EventMouseUp;
        public event Hy3DEventHandler EventMouseMove;
        public event Hy3DEventHandler EventMouseWheel;
        public event Hy3DEventHandler EventResize;
        public event Hy3DEventHandler EventMouseLeave;

        /// <summary>
        /// Flags accumulate with a bitwise OR. For example, a raft flag and a second flag set
        /// before the next paint produce one post-render command carrying both. OnGlPaint resets
        /// the set to RenderFlag_None after posting it.
        /// </summary>
        public void SetAsyncRenderEvent(HyAsyncRenderEventFlag eFlag)
        {
            mAsyncRenderEvent = true;
            mRenderEventFlag = mRenderEventFlag | eFlag;
            Invalidate(false);
        }

        /// <summary>
        /// Mode None restores the default cursor. Any mode not listed here leaves the cursor
        /// unchanged.
        /// </summary>
        private void m_CameraMode_CameraModeChanged(object sender, EventArgs e)
        {
            switch (CameraMode.CurrentMode.value)
            {
                case _CamMode.None:
                    Cursor = Cursors.Default;
                    break;
                case _CamMode.Move:
                    Cursor = m_CursorMove;
                    break;
                case _CamMode.Rotate:
                    Cursor = m_CursorRotate;
                    break;
                case _CamMode.Shift:
                    Cursor = m_CursorShift;
                    break;
                case _CamMode.Zoom:
                    Cursor = m_CursorZoom;
                    break;
            }
        }

        public bool ReadyForUpdate
        {
            get; set;
        }

        public void ShiftModelViewByKey(bool bPushedState)
        {

        }

        /// <summary>
        /// Drops the hover reference so that a later mouse move does not send MOUSE_OUT to a model
        /// that has been removed.
        /// </summary>
        public void NotifyModelRemove(Hy3DModel model)
        {
            if (null != model)
            {
                if (mMouseoveredModel == model)
                {
                    mMouseoveredModel = null;
                }
            }
        }

        public void ReturnToDefaultMode()
        {
            // 지지대 add와 같은 모델 조작 모드에서 default 모델 수정 모드로 바뀌는 함수
            if (HyModeManager.GetInstance().DrawMode != Hy3DDrawMode.DRAW_MODE_MODEL)
            {
                StopOrientingModel();
                HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
            }
        }
        /// <summary>
        /// Stops surface orientation without switching the draw mode, unlike ReturnToDefaultMode.
        /// </summary>
        public void CancelOperation()
        {
            StopOrientingModel();
        }
        private bool IsReadyPickingFramebuffer()
        {
            return this.mReadyPickingFrameBuffer;
        }
        /// <summary>
        /// 출력 모델 한개를 삭제한다.
        /// </summary>
        /// <param name="model">삭제할 출력 모델</param>
        public void RemovePrintModel(Hy3DModel model)
        {
            // The manipulator's model list is updated first, then the view removes the model.
            Manipulator.RemoveModel(model);
            Get3DView().RemovePrintModel(model);
        }
        /// <summary>
        /// 선택된 출력물을 기준으로 조종기를 출력물 객체 근처로 이동시킨다.
        /// </summary>
        public void UpdateManipulator()
        {
            // Rebinds the manipulator to the current selection, which moves it next to the
            // selected objects.
            Manipulator.SetModels(Get3DView().GetSelectedModels());
        }
        public bool ModelPickable { get; set; } = true;
        public bool SupportView
        {
            get
            {
                return m_supportView;
            }
            set
            {
                m_supportView = value;
            }
        }
        /// <summary>
        /// Places the surface-normal stick on the face under the cursor of the model in e.arg. The
        /// face is found by FastPickingModelCollision run on that model alone. A positive HitFace
        /// puts the stick at the pick point, using the face's three vertices, and applies
        /// oNormalColor. With no face hit, the stick is detached.
        /// </summary>
        public void UpdateDisplayNormal(Hy3DColor oNormalColor, Hy3DEventArg e = null)
        {
            // 지지대 삽입모드가 아니거나 마우스 이벤트 정보가 없으면 라인을 안보이게 설정한다.
            if (false == VisibleNormal ||
                null == e ||
                !(e.arg is Hy3DModel))
            {
                this.mNormalStick.Detach();
                return;
            }

            Hy3DModel testModel = (Hy3DModel)e.arg;

            PickingInfo oInfo = new PickingInfo();
            if (null != e)
            {
                oInfo = FastPickingModelCollision(e, testModel, false);
            }

            // 선택 지지대 휠 마우스가 선택된 모델과 부모 자식 관계의 모델이 아니면 모델에 붙여준다
            if (mNormalStick.Parent != testModel)
            {
                mNormalStick.Attach(testModel);
            }

            if (oInfo.HitFace > 0)
            {
                RHVector3 v1;
                RHVector3 v2;
                RHVector3 v3;

                oInfo.Model.Mesh.GetFaceVertices((uint)oInfo.HitFace, out v1, out v2, out v3);

                mNormalStick.Update(oInfo.PickPoint, v1, v2, v3, oInfo.HitFace);
                mNormalStick.Mesh.SetColor(oNormalColor);

            }
            else
            {
                mNormalStick.Detach();
            }
        }

        /// <summary>
        /// Maps a single held modifier to a camera mode: Shift pans, Control rotates, Alt zooms.
        /// With no modifier, the mode becomes Move only when bNoKeyBehavior is true. A combination
        /// such as Shift+Control matches no case and leaves the mode unchanged.
        /// </summary>
        private void SetCameraMode(bool bNoKeyBehavior)
        {
            switch (ModifierKeys)
            {
                case Keys.Shift:
                    CameraMode.CurrentMode = new CamMode(_CamMode.Shift, false);
                    break;
                case Keys.Control:
                    CameraMode.CurrentMode = new CamMode(_CamMode.Rotate, false);
                    break;
                case Keys.Alt:
                    CameraMode.CurrentMode = new CamMode(_CamMode.Zoom, false);
                    break;
                case Keys.None:
                    if (bNoKeyBehavior)
                    {
                        CameraMode.CurrentMode = new CamMode(_CamMode.Move, false);
                    }
                    break;
            }
        }

        /// <summary>
        /// View 안의 모든 3D 모델에 이벤트를 전달한다.
        /// </summary>
        /// <param name="e"></param>
        private void DeliverEventToAll3DModel(Hy3DEventArg e)
        {
            // Each model the view enumerates receives the event, with the second DeliverEvent
            // argument set to true.
            foreach (Hy3DModel oModel in Get3DView())
            {
                oModel.DeliverEvent(e, true);
            }
        }

        /// <summary>
        /// 모든 2D 화면이 나타나기 전에 일어나는 event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e)
        {
            if (!m_bGLSupport)
            {
                return;
            }

            // Registers this control with the mode, form-editor and stage managers, which reach
            // the 3D view through it.
            HyModeManager.GetInstance().SetContext(this);
            HyFormEditorManager.GetInstance().SetContext(this);
            HyStageManager.GetInstance().SetContext(this);

            gl.MouseLeave += OnMouseLeave;

            ReadyForUpdate = false;
            if (configureSettings)
            {
                try
                {
                    // Cuts the version string down to major.minor before parsing. For example,
                    // "4.6.0 xyz" becomes "4.6.0" at the space, and cutting at the second dot
                    // leaves "4.6", which parses as 4.6 using HyValue.format.
                    string ver = GL.GetString(StringName.Version).Trim();
                    int p = ver.IndexOf(" ");
                    if (p > 0) ver = ver.Substring(0, p); // e.g. 3.0 mesa 7.5
                    p = ver.IndexOf('.');
                    if (p > 0)
                    {
                        p = ver.IndexOf('.', p + 1);
                        if (p > 0) ver = ver.Substring(0, p); // e.g. 3.0.4420.20
                    }
                    try
                    {
                        float version = 0.0f;
                        // TryParse leaves version at 0 when the text does not parse; the 1.1 in
                        // the catch is used only if parsing throws.
                        float.TryParse(ver, System.Globalization.NumberStyles.Float,
                            HyValue.format,
                            out version);
                        Applicable3DFeatures.OPENGL_VERSION = version;
                    }
                    catch
                    {
                        Applicable3DFeatures.OPENGL_VERSION = 1.1f;
                    }
                    string extensions = GL.GetString(StringName.Extensions);

                    // VBO use is reset to false and then enabled only if the extension list names
                    // it. The framebuffer and occlusion-query flags are only ever switched on
                    // here, never off.
                    Applicable3DFeatures.USE_VBOS = false;
                    foreach (string ext in extensions.Split(' '))
                    {
                        if (ext.Equals("GL_ARB_vertex_buffer_object"))
                            Applicable3DFeatures.USE_VBOS = true;

                        if (ext.Equals("GL_ARB_framebuffer_object"))
                            Applicable3DFeatures.USE_FrameBuffer = true;

                        if (ext.Equals("GL_ARB_occlusion_query"))
                            Applicable3DFeatures.USE_OCCLUSION_QUERY = true;
                    }
                    GL.ClearColor(Color.Black);
                    GL.ShadeModel(ShadingModel.Smooth);

                }
                catch (System.Exception ex)
                {
                    HyTrace.WriteLineError(ex);
                }

                configureSettings = false;
            }

            // loaded gates every draw path. SetupViewport runs now so the first paint already has
            // a projection.
            loaded = true;
            SetupViewport();

            GL.ClearStencil(0);
        }
        /// <summary>
        /// Any real property change marks the generated G-code dirty and asks for a repaint with
        /// the pick flag set.
        /// </summary>
        private void OnPrintModelPropertyChanged(object sendr, string name, Type type, object value, bool changed)
        {
            if (changed)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                Invalidate(true);
            }
        }

        /// <summary>
        /// With updateManipulator set, the manipulator is moved and rebound to the selection before
        /// the repaint.
        /// </summary>
        private void On3DViewChanged(bool updateManipulator)
        {
            if (updateManipulator)
            {
                Manipulator.UpdateManipulatorPosition();
                Manipulator.SetModels(Get3DView().GetSelectedModels());
            }
            Invalidate();
        }

        /// <summary>
        /// Resize order: the one-time version check, the viewport, the message board, then the
        /// picking buffer. After that, a SCREEN_RESIZE event carries the new width in arg and the
        /// height in arg1, going first to EventResize subscribers and then to every view model.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            if (!m_bGlVersionChecked)
            {
                CheckGlVersion();
            }

            SetupViewport();
            if (null != MessageBoard)
            {
                MessageBoard.Resize();
            }
            // The picking buffer must match the window size because ReadPixels works in window
            // coordinates, and it is resized only once this control has made it.
            if (IsReadyPickingFramebuffer())
            {
                UpdatePickingFramebuffer();
            }
            Hy3DEventArg oEvent = new Hy3DEventArg(Hy3DEvent.SCREEN_RESIZE, new System.Drawing.Point(), new RHVector3(), System.Windows.Forms.MouseButtons.None);
            oEvent.arg = ScreenWidth;
            oEvent.arg1 = ScreenHeight;
            if (EventResize != null)
            {
                EventResize.Invoke(sender, oEvent);
            }
            DeliverEventToAll3DModel(oEvent);

            m_Resized = true;
            Invalidate(true);
        }

        /// <summary>
        /// Compares the first space-separated token of the GL version as a System.Version; for
        /// example, "2.1.2 abc" gives 2.1.2, which is not below 1.4. An older driver triggers the
        /// quit command and clears m_bGLSupport.
        /// </summary>
        private void CheckGlVersion()
        {
            Version currentVersion = new Version(GL.GetString(StringName.Version).Split(' ')[0]);
            Version fixedVersion = new Version("1.4");

            if (currentVersion < fixedVersion)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_QUBICREATOR_QUIT);
                m_bGLSupport = false;
            }

            m_bGlVersionChecked = true;
        }

        /// <summary>
        /// Keys go to the shortcut manager, and Handled reports whether it consumed them.
        /// </summary>
        private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            bool ret = HyShortcutManager.GetInstance().ExecuteKeyCode(e.Modifiers, e.KeyCode, HyShortcutManager.KeyEventType.KeyDown);
            e.Handled = ret;
        }

        /// <summary>
        /// Press handling: picks under the cursor, maps a child of a merged or grouped model to its
        /// parent, and offers the event to EventMouseDown subscribers, who can stop all further
        /// handling by returning true. The left button then deselects, selects, starts a
        /// rubber-band drag or starts a manipulator drag. The right button rotates (Shift+right
        /// pans) and the middle button pans.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // a click gives the view the keyboard (Mono's Windows Forms does not focus the control clicked)
            gl.Focus();
            // Camera motion starts from the press: PreparePanZoomRot runs here, and xDown/yDown
            // record the point that later moves are measured from.
            m_3DCam.PreparePanZoomRot();
            lastX = xDown = mPrevPoint.X = e.X;
            lastY = yDown = mPrevPoint.Y = e.Y;
            Hy3DView view = Get3DView();

            Point p = new Point(e.X, e.Y);
            // The 3D coordinate comes from Hy3DUtil.Get3DCoordinate at the same screen point. The
            // pick also updates mPickPoint when a model is hit.
            Hy3DEventArg oEvent = new Hy3DEventArg(Hy3DEvent.MOUSE_DOWN, p, Hy3DUtil.Get3DCoordinate(new Point(e.X, e.Y)), e.Button);
            PickingInfo info = PicktestColoredId(oEvent);
            Hy3DModel selectModel = null;
            if (info.Model != null)
            {
                // A child of a merged or grouped print model is never selected on its own; the
                // click goes to its parent.
                if (info.Model is Hy3DPrintModel)
                {
                    if ((info.Model as Hy3DPrintModel).MergedModel == Hy3DPrintModel.MergeState.Child
                        || (info.Model as Hy3DPrintModel).GroupedModel == Hy3DPrintModel.GroupedState.Child)
                    {
                        selectModel = info.Model.Parent as Hy3DModel;
                    }
                    else
                    {
                        selectModel = info.Model;
                    }
                }
                else
                {
                    selectModel = info.Model;
                }
            }
            else
            {
                selectModel = info.Model;
            }

            // Subscribers see the resolved model in arg: the parent for a child, otherwise the
            // picked model.
            oEvent.arg = selectModel;
            if (EventMouseDown != null && EventMouseDown.Invoke(sender, oEvent))
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                bool model_found_here = false;
                bool bDeselected = false;
                AXIS maniAxis = AXIS.NONE;
                MANIPULATOR maniType = MANIPULATOR.NONE;

                Point startDrag = new Point(e.X, e.Y);

                // An active camera mode owns the left drag, so no selection happens while one is
                // set.
                if (CameraMode.CurrentMode.value != _CamMode.None)
                {
                    return;
                }
                List<Hy3DPrintModel> selModels = view.GetSelectedModels();
                List<Hy3DPrintModel> selChilds = view.GetSelectedChildModels();

                // A selected raft counts among the selected models when deciding whether to
                // deselect.
                Hy3DRaft oRaft = view.GetRaft();
                if (null != oRaft && oRaft.Selected)
                {
                    selModels.Add((Hy3DPrintModel)oRaft);
                }

                // The raw picked model (not its parent) receives MOUSE_DOWN with the floor pick
                // point. Its pick is kept so that OnMouseUp sends MOUSE_UP to the same model.
                if (info.Type != PickingInfo.ModelGroup.TYPE_MANIPULATOR && info.Model!=null)
                {
                    oEvent.point3d = info.PickPoint;
                    info.Model.DeliverEvent(oEvent, false);
                    this.mPrevPickingInfo = new PickingInfo(info);
                }
    
                // With model picking turned off, the press only sets a camera mode from the
                // modifier keys.
                if (ModelPickable == false)
                {
                    SetCameraMode(false);
                    Invalidate();
                    return;
                }
                else if (selectModel == null || (selectModel != null && selectModel.Name == "frame_box"))
                {

                    // Clicking empty space or the bed's frame box clears the selection, unless
                    // Control is held or a manipulator handle was hit.
                    if (ModifierKeys != Keys.Control && info.Type != PickingInfo.ModelGroup.TYPE_MANIPULATOR)
                    {
                        if (selModels.Count > 0 || selChilds.Count > 0)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DESELECT, m_Hy3DView, selModels);
                            bDeselected = true;
                        }
                    }
                }

                // Model hit that did not just cause a deselect. With Control held, a print model
                // is added to the selection. An already selected model starts an XY position drag.
                // An unselected print model, support, pedestal or raft becomes the new selection.
                if (!bDeselected && info.Type == PickingInfo.ModelGroup.TYPE_MODEL && null != selectModel)
                {
                    // The floor plane is moved to the depth of the hit, so later moves are
                    // measured on the plane through the grabbed point.
                    MakeHitFloor(info.HitPoint);

                    // Start point for Shift panning in UpdateCameraView.
                    this.mMoveStart = new RHVector3(this.mPickPoint);
                    if (ModifierKeys == Keys.Control && (selectModel as Hy3DPrintModel != null))
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { m_Hy3DView, view.GetSelectedModels(), new List<Hy3DPrintModel>() { (Hy3DPrintModel)selectModel }, true });
                        Manipulator.SetModels(view.GetSelectedModels());
                    }
                    else if (m_Hy3DView.IsSelected(selectModel))
                    {
                        model_found_here = true;
                        maniAxis = AXIS.XY;
                        maniType = MANIPULATOR.POSITION;

                        UpdateModelColor();
                    }
                    else if (selectModel is Hy3DSupport ||
                        selectModel is Hy3DPedestal ||
                        selectModel is Hy3DPrintModel ||
                        selectModel is ModelTemplate3D.Hy3DRaft)
                    {
                        List<Hy3DPrintModel> selectedModels = view.GetSelectedModels();

                        Hy3DRaft raft = view.GetRaft();
                        if (null != raft && raft.Selected)
                        {
                            selectedModels.Add((Hy3DPrintModel)raft);
                        }

                        // In support-edit mode, only supports can be selected by a click; other
                        // types are skipped.
                        if (HyModeManager.GetInstance().DrawMode != Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT
                        || selectModel is Hy3DSupport)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { m_Hy3DView, selectedModels, new List<Hy3DPrintModel>() { (Hy3DPrintModel)selectModel }, false });

                            if (selectModel is Hy3DPrintModel)  
                            {
                                model_found_here = true;
                                maniAxis = AXIS.XY;
                                maniType = MANIPULATOR.POSITION;
                            }
                        }
                    }

                    // Non-UI models also set the camera mode: Move when the manipulator is enabled
                    // and no modifier is held, otherwise only the modifier modes.
                    if ((selectModel != null && !(selectModel is Hy3DUI)))
                    {
                        if (Manipulator.Enable)
                        {
                            SetCameraMode(true);
                        }
                        else
                        {
                            SetCameraMode(false);
                        }
                    }

                    Invalidate();
                }
                else if (!bDeselected && info.Type == PickingInfo.ModelGroup.TYPE_MANIPULATOR)
                {
                    // A manipulator handle hit starts a drag along that handle's axis and type.
                    model_found_here = true;
                    maniAxis = info.Axis;
                    maniType = info.ManipulatorType;
                }

                // Empty-space press: sets a camera mode from the modifiers and, unless a handle
                // was hit, starts a rubber band at the press point.
                if (null == selectModel)
                {
                    this.SetCameraMode(false);
                    if (info.Type != PickingInfo.ModelGroup.TYPE_MANIPULATOR)
                    {
                        StartDrag(startDrag);
                    }

                }

                // The manipulator start command is sent only when a model or handle was grabbed,
                // the normal stick is off, and neither the clicked model nor any selected model is
                // exactly a Hy3DSupport.
                if (model_found_here && false == VisibleNormal && false == (selectModel is Hy3DSupport)
                    && false == ContainsSpecificType(selModels, typeof(Hy3DSupport)))
                { 
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR_START, new object[] { m_Hy3DView.GetSelectedModels(), startDrag, maniType, maniAxis });
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right drag rotates; Shift+right pans.
                if (ModifierKeys != Keys.Shift)
                {
                    this.CameraMode.CurrentMode = new CamMode(_CamMode.Rotate, false);
                }
                else
                {
                    this.CameraMode.CurrentMode = new CamMode(_CamMode.Shift, false);
                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                this.CameraMode.CurrentMode = new CamMode(_CamMode.Shift, false);
            }
            Invalidate();
        }

        /// <summary>
        /// Uses an exact type match via GetType().Equals, so a subclass of type does not count.
        /// </summary>
        private bool ContainsSpecificType(List<Hy3DPrintModel> referList, Type type)
        {
            foreach(Hy3DPrintModel oModel in referList)
            {
                if(oModel.GetType().Equals(type))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Called on release and on leave, so the next move is processed immediately and is never
        /// taken as a repeat.
        /// </summary>
        private void ClearMouseMoveParam()
        {
            mPrevPoint.X = mPrevPoint.Y = -1;
            mMouseMoveFPS.Stop();
        }

        /// <summary>
        /// Returns false only for a move to exactly the last processed point.
        /// </summary>
        private bool IsProcessWhenMouseMove(int x, int y)
        {
            if (mPrevPoint.X == x && mPrevPoint.Y == y)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Move handling: drops repeats and moves within 30 ms of the last processed one, then
        /// routes by button. No button updates hover (MOUSE_OVER/MOUSE_OUT) and the handle
        /// highlight. Right drives the camera. Left or middle drive the camera in a non-Move mode;
        /// otherwise they extend the rubber band (left only) and move the manipulator when
        /// something is selected. EventMouseMove subscribers get the event last.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!IsProcessWhenMouseMove(e.X, e.Y))
            {
                return;
            }

            // Picking and the event use mPrevPoint, the last processed position, which is updated
            // only after the throttle check below.
            Hy3DEventArg oEvent = new Hy3DEventArg(Hy3DEvent.MOUSE_MOVE, mPrevPoint, Hy3DUtil.Get3DCoordinate(mPrevPoint), e.Button);
            PickingInfo info = PicktestColoredId(oEvent);
            oEvent.arg = info.Model;

            // normX/normY map the cursor to -1..1 with +Y up, flipping the window Y first. For
            // example, in an 800-wide view e.X = 600 gives shiftX = 200 and normX = 0.5.
            double shiftY = gl.Height - e.Y - (gl.Height) / 2;
            normY = shiftY * 2 / gl.Height;

            double shiftX = e.X - (gl.Width / 2);
            normX = shiftX * 2 / gl.Width;

            xPos = e.X;
            yPos = e.Y;

            // r is a third of the shorter side, computed in integer math. A 900x600 view gives
            // 200, so a 300-pixel drag gives 1.5, which is clamped to 1.
            float r = Math.Min(gl.Width, gl.Height) / 3;
            speedX = Math.Max(-1, Math.Min(1, (xPos - xDown) / r));
            speedY = Math.Max(-1, Math.Min(1, (yPos - yDown) / r));

            // The first move after a reset starts the stopwatch and is processed; later moves must
            // be at least 30 ms apart.
            if (!mMouseMoveFPS.IsRunning)
            {
                mMouseMoveFPS.Start();
            }
            else
            {
                if (mMouseMoveFPS.Elapsed.TotalMilliseconds < 30)
                {
                    return;
                }
                mMouseMoveFPS.Restart();
            }

            mPrevPoint.X = e.X;
            mPrevPoint.Y = e.Y;
            List<Hy3DPrintModel> selModels = Get3DView().GetSelectedModels();
            bool invalidation = false;
            switch (e.Button)
            {
                // No button held: the speeds are zeroed so UpdateCameraView will not move, and the
                // highlight is cleared before being recomputed.
                case MouseButtons.None:
                    speedX = speedY = 0;
                    Manipulator.HighlightManipulator = MANIPULATOR.NONE;

                    // Hover changes are tracked only for non-handle picks. The old model gets
                    // MOUSE_OUT and the new one MOUSE_OVER; moving onto empty space sends only
                    // MOUSE_OUT.
                    if (info.Type != PickingInfo.ModelGroup.TYPE_MANIPULATOR && this.mMouseoveredModel != info.Model)
                    {
                        oEvent.point3d = info.PickPoint;

                        if (info.Model != null)
                        {
                            if (this.mMouseoveredModel != null && this.mMouseoveredModel != info.Model)
                            {
                                oEvent.action = Hy3DEvent.MOUSE_OUT;
                                this.mMouseoveredModel.DeliverEvent(oEvent, false);
                            }
                            oEvent.action = Hy3DEvent.MOUSE_OVER;
                            info.Model.DeliverEvent(oEvent, false);
                            this.mMouseoveredModel = info.Model;
                        }
                        else if (info.Model == null && this.mMouseoveredModel != null)
                        {
                            oEvent.action = Hy3DEvent.MOUSE_OUT;
                            mMouseoveredModel.DeliverEvent(oEvent, false);
                            this.mMouseoveredModel = info.Model;
                        }
                    }
                    // Over a handle, the axis and handle type under the cursor become the
                    // highlight.
                    if (info.Type == PickingInfo.ModelGroup.TYPE_MANIPULATOR)
                    {
                        if (info.ManipulatorType != MANIPULATOR.NONE)
                        {
                            Manipulator.Axis = info.Axis;
                            Manipulator.HighlightManipulator = info.ManipulatorType;
                        }
                    }
                    else if (selModels.Count > 0 && Manipulator.ActiveManipulator != MANIPULATOR.NONE)
                    {
                        Manipulator.Axis = AXIS.NONE;
                    }
                    break;
                case MouseButtons.Right:
                    invalidation = true;
                    UpdateCameraView();
                    break;
                case MouseButtons.Left:
                case MouseButtons.Middle:
                    // Rotate, Shift and Zoom drive the camera; None and Move fall through to
                    // dragging.
                    if ((this.CameraMode.CurrentMode.value != _CamMode.None) && (this.CameraMode.CurrentMode.value != _CamMode.Move))
                    {
                        invalidation = true;
                        UpdateCameraView();
                        break;
                    }
                    if (e.Button == MouseButtons.Left)
                    {
                        this.Drag(this.mPrevPoint);
                    }
                    if (Get3DView().GetSelectedModelsCnt() > 0)
                    {
                        Manipulator.MoveControl(oEvent);
                    }
                    break;
            }
            // Only camera moves request a repaint with the pick flag set.
            Invalidate(invalidation);

            if (EventMouseMove != null)
            {
                EventMouseMove.Invoke(sender, oEvent);
            }
        }

        /// <summary>
        /// Release handling: resets the move throttle and restores the camera mode held before the
        /// press. It notifies EventMouseUp subscribers (whose result is not checked), sends
        /// MOUSE_UP to the model that got MOUSE_DOWN, ends the manipulator drag, and finishes the
        /// rubber band. For a right click it also opens the context menu.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            ClearMouseMoveParam();

            this.CameraMode.RollBackToPreviousMode();
            Hy3DEventArg oEvent = new Hy3DEventArg(Hy3DEvent.MOUSE_UP, new System.Drawing.Point(e.X, e.Y), Hy3DUtil.Get3DCoordinate(new System.Drawing.Point(e.X, e.Y)), e.Button);

            if (EventMouseUp != null)
            {
                EventMouseUp.Invoke(sender, oEvent);
            }

            if (null != mPrevPickingInfo)
            {
                PickingInfo info = this.mPrevPickingInfo;
                oEvent.point3d = info.PickPoint;
                info.Model.DeliverEvent(oEvent, false);
                this.mPrevPickingInfo = null;
            }
            if (null != BedModel)
            {
                BedModel.VisibleViewCenter = false;
            }
            // The end command is sent on every release, with the current selection and axis.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR_END, m_Hy3DView.GetSelectedModels(),
            Manipulator.Axis);
            Manipulator.RSTransDirty = false;
            this.StopDrag();
            // A right press and release less than 2 pixels apart counts as a click, not a rotate
            // drag. From (100,100), releasing at (101,100) opens the menu; releasing at (102,100)
            // does not.
            if (e.Button == MouseButtons.Right
                && Math.Abs(e.X - lastX) < 2
                && Math.Abs(e.Y - lastY) < 2)
            {

                // The menu gets the model only when the pick is a print model; a child of a merged
                // model is not mapped to its parent here.
                Hy3DModel m = PicktestColoredId(oEvent).Model;
                Hy3DContextMenu oMenu = new Hy3DContextMenu(this);
                if (null != m && m is Hy3DPrintModel)
                {
                    oMenu.ShowContextMenu((Hy3DPrintModel)m, new System.Drawing.Point(e.X, e.Y));
                }
                else
                {
                    oMenu.ShowContextMenu(null, new System.Drawing.Point(e.X, e.Y));
                }

            }
            Invalidate();

        }

        /// <summary>
        /// Subscribers get the wheel event first unless Control is held; Control always zooms. The
        /// zoom factor is 1 − Delta/2000, so one notch of +120 gives 0.94 and −120 gives 1.06. zoom
        /// keeps the running product, never below 0.002.
        /// </summary>
        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            Keys control = ModifierKeys;
            if (EventMouseWheel != null)
            {
                if (control != Keys.Control)
                {
                    // new Point(int) splits the value into its low and high words, so X holds the
                    // delta for ordinary values.
                    Hy3DEventArg oEvent = new Hy3DEventArg(Hy3DEvent.MOUSE_WHEEL, new System.Drawing.Point(e.Delta), new RHVector3(), MouseButtons.Middle);
                    if (EventMouseWheel.Invoke(sender, oEvent))
                    {
                        return;
                    }
                }
            }
            if (e.Delta != 0)
            {
                m_3DCam.PreparePanZoomRot();
                m_3DCam.Zoom(1 - (e.Delta / 2000f));
                zoom *= 1 - (e.Delta / 2000f);

                if (zoom < 0.002)
                    zoom = 0.002f;

                Invalidate();
            }
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            ClearMouseMoveParam();
            if (EventMouseLeave != null)
            {
                Hy3DEventArg oEvent = new Hy3DEventArg(Hy3DEvent.MOUSE_LEAVE, new System.Drawing.Point(), new RHVector3(), MouseButtons.None);
                EventMouseLeave.Invoke(this, oEvent);
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Turns the cursor offset since the press into a camera change. Rotate scales the offset
        /// by a third of the shorter side. Shift pans by the offset as a fraction of width and
        /// height. Zoom scales by 1 − speedY/3. Returns at once before load or when there is no
        /// offset. Mode None switches to Rotate for the next call.
        /// </summary>
        private void UpdateCameraView()
        {
            if (this.loaded == false || (speedX == 0 && speedY == 0))
            {
                return;
            }
            // Shows the view-center marker during the drag; OnMouseUp hides it.
            if (null != BedModel)
            {
                BedModel.VisibleViewCenter = true;
            }
            _CamMode mode = this.CameraMode.CurrentMode.value;
            switch (mode)
            {
                case _CamMode.None:
                    this.CameraMode.CurrentMode = new CamMode(_CamMode.Rotate, false);
                    break;

                case _CamMode.Rotate:
                    if (this.Cursor != m_CursorRotate)
                    {
                        this.Cursor = m_CursorRotate;
                    }
                    // Unlike OnMouseMove, the rotate speed here is not clamped. In a 900x600 view
                    // a 300-pixel move gives 1.5, so Rotate receives −1.35 horizontally.
                    float minSize = Math.Min(gl.Width, gl.Height) / 3;
                    speedX = (xPos - xDown) / minSize;
                    speedY = (yPos - yDown) / minSize;
                    m_3DCam.Rotate(-speedX * 0.9, speedY * 0.9);
                    break;
                case _CamMode.Shift:
                    if (this.Cursor != m_CursorShift)
                    {
                        this.Cursor = m_CursorShift;
                    }

                    // Pan speed is a fraction of the view size: 200 pixels right in an 800-wide
                    // view gives 0.25, which is passed negated.
                    speedX = (xPos - xDown) / gl.Width;
                    speedY = (yPos - yDown) / gl.Height;
                    // Pan() 함수의 마지막 파라미터는 이동 시점(物點)이 카메라 뒤에 있는지 앞에 있는지를 정하는 입력임
                    RHVector3 dir = mMoveStart.Sub(m_3DCam.CameraPosition);
                    float dist = dir.DotProduct(m_3DCam.ViewDirection()) > 0 ? dir.Length : -1;
                    m_3DCam.Pan(-speedX, -speedY, dist);
                    break;
                case _CamMode.Zoom:
                    if (this.Cursor != m_CursorZoom)
                    {
                        this.Cursor = m_CursorZoom;
                    }

                    // Zoom uses the clamped speedY from OnMouseMove; for example, speedY 0.3 gives
                    // a factor of 0.9.
                    m_3DCam.Zoom(1 - speedY / 3f);

                    break;
            }
        }

        /// <summary>
        /// Swaps the view that is drawn. The bed, manipulator and panels added in the constructor
        /// stay in the view made there.
        /// </summary>
        public void SetView(Hy3DView view)
        {
            m_Hy3DView = view;
            Invalidate();
        }

        // The thumbnail handler (ElreVan) renders through this control alone, as through its own
        // render window: a form that is never seen (opacity 0) hosts it.
        private Form m_HostForm;

        /// <summary>
        /// Created on first use at the control's current size. The control is docked to fill the
        /// form and added to its Controls, which moves it out of any previous parent.
        /// </summary>
        private Form HostForm
        {
            get
            {
                if (m_HostForm == null)
                {
                    m_HostForm = new Form { ClientSize = Size };
                    Dock = DockStyle.Fill;
                    m_HostForm.Controls.Add(this);
                }
                return m_HostForm;
            }
        }

        public bool ShowInTaskbar
        {
            get { return HostForm.ShowInTaskbar; }
            set { HostForm.ShowInTaskbar = value; }
        }

        /// <summary>
        /// Opacity is set to 0 before the form is shown, so it never appears on screen.
        /// </summary>
        public void SetVisible(bool bVisible)
        {
            HostForm.Opacity = 0;
            HostForm.Visible = bVisible;
        }

        /// <summary>
        /// Hides UserControl.Show: shows the host form when one exists, then the control.
        /// </summary>
        public new void Show()
        {
            if (m_HostForm != null)
                m_HostForm.Show();
            base.Show();
        }

        /// <summary>
        /// Closes only the host form; when there is none, nothing happens.
        /// </summary>
        public void Close()
        {
            if (m_HostForm != null)
                m_HostForm.Close();
        }

        public Hy3DView Get3DView()
        {
            return m_Hy3DView;
        }

        public void SetObjectSelected(bool sel)
        {
            m_Hy3DView.objectsSelected = sel;
        }

        /// <summary>
        /// Deselection goes through the command manager, passing the full current selection.
        /// </summary>
        public void DeselectAllModel()
        {
            List<Hy3DPrintModel> models = Get3DView().GetSelectedModels();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DESELECT, m_Hy3DView, models);
        }

        /// <summary>
        /// Loads the projection and model-view matrices for the given camera. Projection is
        /// perspective unless the Ortho menu item is checked. The ortho box height, midHeight,
        /// equals the perspective view's height at the camera distance, so switching keeps the
        /// scale: a half angle of 0.4 rad at distance 500 gives 2 × tan 0.4 × 500 ≈ 423. Near and
        /// far are fixed at 1 and 1000000, and LookAt uses Z as up.
        /// </summary>
        public void SetupViewport(Hy3DCam camera)
        {
            int w = this.gl.Width;
            int h = this.gl.Height;

            GL.Viewport(0, 0, w, h); // Use all of the glControl painting area
            GL.MatrixMode(MatrixMode.Projection);

            float nearDist = 1f;
            float farDist = 1000000f;
            float midHeight = 2 * (float)(Math.Tan(camera.angle) * camera.distance);
            float nearHeight = 2 * (float)(Math.Tan(camera.angle) * nearDist);
            float aspectRatio = (float)w / (float)h;
            // camera.angle is treated as a half angle and doubled to give the field of view.
            float viewAngle = (float)camera.angle * 2;
            System.Windows.Forms.ToolStripMenuItem itemPersp = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.PERSPECTIVE_VIEW.ToString()) as System.Windows.Forms.ToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem itemOrtho = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.ORTHO_VIEW.ToString()) as System.Windows.Forms.ToolStripMenuItem;

            // Perspective is the default when neither menu item is found or checked.
            this.Projection = Matrix4.CreatePerspectiveFieldOfView(viewAngle, aspectRatio, nearDist,
                farDist);
            if (null != itemPersp && itemPersp.Checked)
            {
                this.Projection = Matrix4.CreatePerspectiveFieldOfView(viewAngle, aspectRatio, nearDist,
                farDist);
            }
            else if (null != itemOrtho && itemOrtho.Checked)
            {
                this.Projection = Matrix4.CreateOrthographic(midHeight * aspectRatio, midHeight, nearDist,
                farDist);
            }
            // The panel text is synced to the menu state on every call.
            m_Panel.SetText(null != itemOrtho && itemOrtho.Checked ? "Orthographic" : "Perspective");
            GL.LoadMatrix(ref this.Projection);

            RHVector3 camPos = camera.CameraPosition;
            RHVector3 viewCenter = camera.ViewCenter;

            this.LookAt = Matrix4.LookAt(camPos.X, camPos.Y, camPos.Z, viewCenter.X, viewCenter.Y, viewCenter.Z, 0,0,1);

            GL.MatrixMode(MatrixMode.Modelview);

            GL.LoadMatrix(ref LookAt);

            // The values are also stored in the public fields for other code to read.
            this.nearDist = nearDist;
            this.farDist = farDist;
            this.aspectRatio = aspectRatio;
            this.nearHeight = nearHeight;
            this.midHeight = midHeight;
        }

        private void SetupViewport()
        {
            SetupViewport(m_3DCam);
        }

        public Hy3DCam GetCamera()
        {
            return m_3DCam;
        }

        /// <summary>
        /// Color4's byte constructor scales each 0..255 channel to a 0..1 float.
        /// </summary>
        public Color4 convertColor(Color col)
        {
            return new Color4(col.R, col.G, col.B, col.A);
        }

        /// <summary>
        /// Light colors are read from the options on every call. OnGlPaint calls this each frame,
        /// so option changes show up on the next paint.
        /// </summary>
        public void AddLights()
        {
            HyGeneralOption.HyColorOption colorOpt = HyGeneralOptionManager.GetInstance().GeneralOption.ColorOption;

            Hy3DOglAux.SetLightAttribute(LightName.Light0, colorOpt.Light_Ambient.toGLColor(),
                 colorOpt.Light_Diffuse.toGLColor(), colorOpt.Light_Specular.toGLColor());

            GL.Enable(EnableCap.Light0);
            GL.Enable(EnableCap.Lighting);
        }

        public Hy3DManipulator Manipulator
        {
            get
            {
                return mManipulator;
            }
        }

        /// <summary>
        /// Each model returned by GetPrintModelEnumerator is cast to Hy3DPrintModel and recolored.
        /// </summary>
        public void UpdateModelColor()
        {
            IEnumerable<Hy3DModel> oList = m_Hy3DView.GetPrintModelEnumerator();
            foreach (Hy3DModel oItem in oList)
            {
                ((Hy3DPrintModel)oItem).UpdateModelColor();
            }
        }

        /// <summary>
        /// Builds the offscreen picking target at the GL surface size: an RGB color texture with
        /// nearest filtering, so ids are never blended, and a 24-bit depth renderbuffer. Returns
        /// false when the framebuffer is incomplete. Bindings are reset to the window buffer in
        /// both cases.
        /// </summary>
        private unsafe bool CreatePickerFramebuffer()
        {
            int w = gl.Width;
            int h = gl.Height;
            GL.GenFramebuffers(1, mPickingFrameBuffer);
            GL.BindFramebuffer(FramebufferTarget.Framebuffer, mPickingFrameBuffer[0]);

            GL.GenTextures(1, mPickingTexture);
            GL.BindTexture(TextureTarget.Texture2D, mPickingTexture[0]);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.ClampToEdge);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.ClampToEdge);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Nearest);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMinFilter.Nearest);
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgb, w, h, 0, PixelFormat.Bgra,
                    PixelType.UnsignedByte, (IntPtr)0);

            GL.GenRenderbuffers(1, mPickingDepthRenderBuffer);
            GL.BindRenderbuffer(RenderbufferTarget.Renderbuffer, mPickingDepthRenderBuffer[0]);
            GL.RenderbufferStorage(RenderbufferTarget.Renderbuffer, (RenderbufferStorage)All.DepthComponent24, w, h);

            GL.FramebufferTexture2D(FramebufferTarget.Framebuffer, FramebufferAttachment.ColorAttachment0, TextureTarget.Texture2D, mPickingTexture[0], 0);
            GL.FramebufferRenderbuffer(FramebufferTarget.Framebuffer, FramebufferAttachment.DepthAttachment, RenderbufferTarget.Renderbuffer, mPickingDepthRenderBuffer[0]);

            if (FramebufferErrorCode.FramebufferComplete != GL.CheckFramebufferStatus(FramebufferTarget.Framebuffer))
            {
                GL.BindTexture(TextureTarget.Texture2D, 0);
                GL.BindFramebuffer(FramebufferTarget.Framebuffer, 0);
                return false;
            }
            GL.BindTexture(TextureTarget.Texture2D, 0);
            GL.BindFramebuffer(FramebufferTarget.Framebuffer, 0);
            return true;
        }

        /// <summary>
        /// Reallocates the texture and depth storage at the new size; the GL names stay the same.
        /// </summary>
        private unsafe void UpdatePickingFramebuffer()
        {
            int w = gl.Width;
            int h = gl.Height;

            GL.BindFramebuffer(FramebufferTarget.Framebuffer, mPickingFrameBuffer[0]);

            GL.BindTexture(TextureTarget.Texture2D, mPickingTexture[0]);
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgb, w, h, 0, PixelFormat.Bgra,
                    PixelType.UnsignedByte, (IntPtr)0);

            GL.BindRenderbuffer(RenderbufferTarget.Renderbuffer, mPickingDepthRenderBuffer[0]);
            GL.RenderbufferStorage(RenderbufferTarget.Renderbuffer, (RenderbufferStorage)All.DepthComponent24, w, h);

            GL.BindTexture(TextureTarget.Texture2D, 0);
            GL.BindFramebuffer(FramebufferTarget.Framebuffer, 0);
        }

        /// <summary>
        /// Rebuilds the band as a closed loop through the four corners of mDragRect in GL screen
        /// coordinates; does nothing outside a drag.
        /// </summary>
        private void UpdateDragBox()
        {
            if (null != mDragBox)
            {
                RectangleF rt = mDragRect;
                float[] vertices = new float[]
                        {
                             rt.Left,rt.Top,0,
                             rt.Left,rt.Bottom,0,
                             rt.Right,rt.Bottom,0,
                             rt.Right,rt.Top,0
                        };
                mDragBox.Mesh.SetVertices(vertices);
            }

        }

        /// <summary>
        /// Begins a rubber-band selection. The band is a white dotted line loop drawn on top (no
        /// depth test, no lighting) in screen mode and added to the view, starting as a zero-size
        /// rectangle at the press point.
        /// </summary>
        private void StartDrag(Point p)
        {
            Hy3DModel dragBox = new Hy3DModel(this, "dragbox");
            dragBox.SetColor(new Hy3DColor(1, 1, 1, 1));
            dragBox.Mesh.DrawMode = BeginMode.LineLoop;
            dragBox.Mesh.ReceiveLight = false;
            dragBox.Mesh.UseDepthTest = false;
            dragBox.Mesh.LineWidth = 1f;
            dragBox.Mesh.UseStipple = true;
            dragBox.Mesh.StipplePattern = 0xF0F0;
            dragBox.UseScreenMode = true;
            dragBox.UseAbsScreenSize = false;
            mDragBox = dragBox;

            Get3DView().AddModel(dragBox);

            RHVector3 v = Hy3DUtil.GetGlScreenPoint(p, ScreenWidth, ScreenHeight);

            mDragRect = new RectangleF(v.X, v.Y, 0, 0);
            UpdateDragBox();
        }

        /// <summary>
        /// Keeps the press corner and sets the size to the cursor offset, which may be negative;
        /// StopDrag normalizes it.
        /// </summary>
        private void Drag(Point p)
        {
            if (null != mDragBox)
            {
                RHVector3 v = Hy3DUtil.GetGlScreenPoint(p, ScreenWidth, ScreenHeight);
                RHVector3 rectOrg = new RHVector3(mDragRect.Left, mDragRect.Top, 0);
                RHVector3 rectSize = v.Sub(rectOrg);
                mDragRect = new RectangleF(rectOrg.X, rectOrg.Y, rectSize.X, rectSize.Y);
                UpdateDragBox();
                Invalidate();
            }
        }

        /// <summary>
        /// Removes the band and selects the models inside it. The rectangle is converted back to
        /// window coordinates and given a positive width and height. A rectangle under 3 pixels on
        /// either side counts as a click and selects nothing. Hits are added to the selection (last
        /// argument true), and the manipulator is rebound.
        /// </summary>
        private void StopDrag()
        {
            if (null != mDragBox)
            {
                Get3DView().Remove(mDragBox);
            }
            mDragBox = null;
            RectangleF rt = Hy3DUtil.ConvertWindowsCoordinate(mDragRect, ScreenWidth, ScreenHeight);
            RectangleF normalizedRect = new RectangleF(Math.Min(rt.Left, rt.Right), Math.Min(rt.Top, rt.Bottom), Math.Abs(rt.Width), Math.Abs(rt.Height));
            if (Math.Abs(normalizedRect.Width) < 3 || Math.Abs(normalizedRect.Height) < 3)
            {
                return;
            }
            List<Hy3DPrintModel> selectModels = FindModelInRectangle(normalizedRect);
            if (selectModels.Count > 0)
            {
                var view = Get3DView();

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { m_Hy3DView, view.GetSelectedModels(), selectModels, true });   
                Manipulator.SetModels(view.GetSelectedModels());
            }
            mDragRect = new RectangleF();
        }

        private void DrawBackground()
        {
            mBg.Draw(false);
        }
       
        /// <summary>
        /// The default camera distance is 1.6 times the bed diagonal: a 200x200x200 bed gives
        /// √120000 ≈ 346.4 and a distance of about 554. minDistance is 1/10000 of the default
        /// distance.
        /// </summary>
        private void SetDefaultCamera(ref Hy3DCam cam)
        {
            cam.ViewCenter = new RHVector3(0f, 0f, 0f);
            cam.defaultDistance = 1.6f * (float)Math.Sqrt(
                HyOptionManager.GetInstance().Current.Device.BedDepth
                * HyOptionManager.GetInstance().Current.Device.BedDepth
                + HyOptionManager.GetInstance().Current.Device.BedWidth
                * HyOptionManager.GetInstance().Current.Device.BedWidth
                + HyOptionManager.GetInstance().Current.Device.BedHeight
                * HyOptionManager.GetInstance().Current.Device.BedHeight);
            cam.minDistance = 0.0001 * cam.defaultDistance;
        }

        /// <summary>
        /// Renders one print model alone for capture. The background is drawn in bgColor, and a
        /// fresh camera is fitted to the model's box in isometric view. The boundary and name are
        /// hidden during the draw and restored afterwards. A Hy3DPrintModelRef is drawn where it
        /// is; any other model is first moved to the bed center. A model that is not a print model
        /// fails the cast, and the exception is only logged.
        /// </summary>
        public void DrawModel(Hy3DModel model, Hy3DColor bgColor)
        {
            if (null == m_Hy3DView || model == null)
            {
                return;
            }
            try
            {
                if (!loaded)
                {
                    return;
                }

                Hy3DPrintModel printModel = ((Hy3DPrintModel)model);
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

                Hy3DColor oldBgColor = mBg.GetColor();
                mBg.SetColor(bgColor);
                DrawBackground();

                // use an adjustable camera
                Hy3DCam cam = new Hy3DCam(this);
                SetDefaultCamera(ref cam);

                bool bbUpdate = true;

                if(model is Hy3DPrintModelRef)
                {
                    bbUpdate = false;
                }

                if (bbUpdate)
                {
                    MoveModelCenter(printModel);
                }
                cam.OrientIsometricWithoutFitPrinter();

                cam.FitBoundingBox(printModel.BBox);
                SetupViewport(cam);

                // hide annoing outline
                Hy3DColor saveColor = printModel.GetColor();

                bool visibleBoundary = printModel.VisibleBoundary;
                bool visibleUIName = printModel.VisibleUIName;

                printModel.VisibleBoundary = false;
                printModel.VisibleUIName = false;
                printModel.Mesh.ReceiveLight = true;

                printModel.CaptureDrawing(false);
                printModel.VisibleBoundary = visibleBoundary;
                printModel.VisibleUIName = visibleUIName;
                printModel.SetColor(saveColor);
                mBg.SetColor(oldBgColor);
                printModel.SetColor(saveColor);
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
        }
        /// <summary>
        /// Draws the whole view in picking mode, Draw(true), into whatever framebuffer is bound
        /// after clearing it; ReadColorId reads the result.
        /// </summary>
        private void DrawPicking()
        {
            if (null == m_Hy3DView)
            {
                return;
            }
            try
            {
                if (!loaded)
                {
                    return;
                }

                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

                SetupViewport();

                Get3DView().Draw(true);

            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
        }
        /// <summary>
        /// Draws one model alone in picking mode, so the rectangle search tests each model without
        /// others covering it.
        /// </summary>
        private void DrawPickingModel(Hy3DPrintModel model)
        {
            if (null == model)
            {
                return;
            }
            try
            {
                if (!loaded)
                {
                    return;
                }

                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

                SetupViewport();

                model.Draw(true);
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
        }

        /// <summary>
        /// Frame: refreshes boundary state if it is dirty, sets the lights and camera, clears,
        /// draws the background and then the view, updates the panels and swaps. After the swap it
        /// updates the slow-frame counter and the FPS text, then posts any collected async render
        /// event. Returns early when there is no view or before load; m_isClear is set first, so
        /// Invalidate works again in either case.
        /// </summary>
        private void OnGlPaint(object sender, PaintEventArgs e)
        {
            m_isClear = true;
            if (null == m_Hy3DView)
            {
                return;
            }
            try
            {

                fpsTimer.Restart();
                if (!loaded)
                {
                    return;
                }
                // The lock keeps the capture methods out of the context while the frame is drawn.
                Monitor.Enter(mObj);
                if (mDirtyModelBoundaryState)
                {
                    // Boundary state, manipulator position and indicator shape are refreshed once
                    // per dirty mark, not on every frame.
                    UpdateModelBoundaryState();
                    mDirtyModelBoundaryState = false;
                    Manipulator.UpdateManipulatorPosition();

                    if (null != m_CircularIndicator)
                    {
                        m_CircularIndicator.UpdateShape();
                    }
                }

                AddLights();

                GetCamera().UpdateCamera();
                gl.MakeCurrent();

                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit | ClearBufferMask.StencilBufferBit);

                // The background is drawn first because its depth test is off; it has to come
                // before the models to stay behind them.
                DrawBackground();

                SetupViewport();

                // ModelView is read back from GL after SetupViewport loads the camera's LookAt;
                // picking and floor hits use this copy.
                GL.GetFloat(GetPName.ModelviewMatrix, out ModelView);

                m_Hy3DView.Draw(false);

                m_Panel.Update();
                m_ModelNamePanel.Update();

                gl.SwapBuffers();
                // Mesa takes a window's new size at the swap: the first frame after a resize is drawn at the old size
                if (m_Resized)
                {
                    m_Resized = false;
                    gl.Invalidate();
                }
                Monitor.Exit(mObj);
                fpsTimer.Stop();
                // fps is computed from one frame's draw time; for example, 50 ms gives 20, which
                // counts as slow. A slow frame adds one to the counter and a fast frame removes
                // one. When the counter reaches 10, it resets and every model's quality is
                // reduced.
                double fps = 1 / fpsTimer.Elapsed.TotalSeconds;
                if (fps < 30)
                {
                    slowCounter++;
                    if (slowCounter >= 10)
                    {
                        slowCounter = 0;
                        foreach (Hy3DModel model in m_Hy3DView)
                            model.ReduceQuality();
                    }
                }
                else if (slowCounter > 0)
                {
                    slowCounter--;
                }
                // The text shows frames per second averaged over just over one second, and then
                // the window restarts.
                if (HyEngineeringSetting.Setting.FPS)
                {
                    mRenderCnt++;
                    if (fpsTextTimer.Elapsed.TotalSeconds > 1)//1초마다
                    {
                        fps = mRenderCnt / fpsTextTimer.Elapsed.TotalSeconds;
                        MessageBoard.PrintText("GL rendering FPS: " + string.Format("{0:0.0}", fps), 30, 50, 20);
                        fpsTextTimer.Restart();
                        mRenderCnt = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
            // Runs even when drawing failed.
            updateCuts = false;

            // Posted asynchronously once per frame, carrying every flag collected since the last
            // paint.
            if (mAsyncRenderEvent)
            {
                mAsyncRenderEvent = false;
                HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_3D_RENDER_AFTER_ASYNC, this, mRenderEventFlag);
                mRenderEventFlag = HyAsyncRenderEventFlag.RenderFlag_None;
            }
        }

        private int mRenderCnt = 0;
        /// <summary>
        /// Repaints and refreshes both panels at once.
        /// </summary>
        public void ChangeProjection()
        {
            Invalidate();
            m_Panel.Update();
            m_ModelNamePanel.Update();
        }

        public void EnableFPS()
        {
            if (false == fpsTextTimer.IsRunning)
            {
                fpsTextTimer.Start();
            }
        }

        /// <summary>
        /// Stops the FPS counting and blanks the FPS text.
        /// </summary>
        public void DisableFPS()
        {
            if (fpsTextTimer.IsRunning)
            {
                fpsTextTimer.Stop();
            }
            MessageBoard.PrintText("", 30, 50, 20);

        }
        private bool m_NeedUpdateDrawPick = true;
        private Hy3DPrintModel mHighlightModel;

        private bool NeedUpdateDrawPick
        {
            set
            {
                m_NeedUpdateDrawPick = value;
            }
        }

        private void UpdateDrawPick()
        {

        }

        /// <summary>
        /// Returns the id drawn at a window pixel. GL rows start at the bottom, so y is flipped: in
        /// a 600-high viewport, y = 100 becomes 500. The scene is drawn in picking mode, into the
        /// picking framebuffer when it is ready, and one BGR pixel is read. Bytes 2, 1 and 0 are
        /// passed as red, green and blue.
        /// </summary>
        private uint ReadColorId(int x, int y)
        {
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);
            y = viewport[3] - y;
            byte[] resultColor = new byte[3];
            if (IsReadyPickingFramebuffer())
            {
                GL.BindFramebuffer(FramebufferTarget.Framebuffer, mPickingFrameBuffer[0]);
            }
            DrawPicking();
            GL.ReadPixels(x, y, 1, 1, OpenTK.Graphics.OpenGL.PixelFormat.Bgr, PixelType.UnsignedByte, resultColor);
            if (IsReadyPickingFramebuffer())
            {
                GL.BindFramebuffer(FramebufferTarget.Framebuffer, 0);
            }
            return Hy3DUtil.GetIdFromColor(resultColor[2], resultColor[1], resultColor[0]);
        }

        /// <summary>
        /// Shadow checking applies only with two or more printable models and the print_sequence
        /// setting equal to one_at_a_time.
        /// </summary>
        public bool IsNeedShadowChecking()
        {
            if (Get3DView().GetPrintableModelEnumerator(false).Count() >= 2 )
            {
                HyDefSettingOverrides oSetting = HyJsonSettingManager.GetInstance().FindSetting("print_sequence", "0");
                if (null != oSetting
                    && oSetting.GetValue().ToString().Equals("one_at_a_time"))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Color Id를 이용하여 3D 모델을 사각형 선택한다.
        /// </summary>
        /// <param name="rtf">3D 모델을 선택할 사각형 영역</param>
        /// <returns>지정 영역에 선택된 3D 모델 리스트</returns>
        private List<Hy3DPrintModel> FindModelsInRect(RectangleF rtf)
        {
            // Each pickable print model is drawn alone in picking mode and the rectangle is read
            // back; the model is kept when its own id appears in the data, and its scan stops at
            // the first match. The rectangle's top is converted to GL's bottom-up rows: viewport
            // height 600, top 100 and height 50 give a starting row of 450.
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);
            int dy = (int)(viewport[3] - rtf.Top) - ((int)rtf.Height);
            Rectangle rect = new Rectangle((int)rtf.Left, dy, (int)rtf.Width, (int)rtf.Height);
            List<Hy3DPrintModel> list = Get3DView().GetPrintModels(true);

            int dataSize = Hy3DUtil.HBytes(rect.Width, 3 * 8) * rect.Height; // color is 3 bytes (bgr)
            byte[] data = new byte[dataSize];
            List<Hy3DPrintModel> result = new List<Hy3DPrintModel>();
            for (int i = 0; i < list.Count; i++)
            {
                Hy3DPrintModel m = list[i];
                if (IsReadyPickingFramebuffer())
                {
                    GL.BindFramebuffer(FramebufferTarget.Framebuffer, mPickingFrameBuffer[0]);
                }
                DrawPickingModel(m);
                GL.ReadPixels(rect.Left, rect.Top, rect.Width, rect.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgr, PixelType.UnsignedByte, data);
                if (IsReadyPickingFramebuffer())
                {
                    GL.BindFramebuffer(FramebufferTarget.Framebuffer, 0);
                }
                for (int j = 0; j < dataSize / 6; j++)
                {
                    int pos = j * 6;
                    uint id = Hy3DUtil.GetIdFromColor(data[pos + 2], data[pos + 1], data[pos]);
                    if (id == list[i].Id)
                    {
                        result.Add(m);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 사각형을 이용하여 모델 선택
        /// </summary>
        /// <param name="rt">윈도우 좌표에서 사각형 좌표</param>
        private List<Hy3DPrintModel> FindModelInRectangle(RectangleF rt, bool collisionType = false)
        {
            #region collision type
            // With collisionType true, model boundaries are tested against the rectangle instead
            // of reading pixels; by default the color-id read is used.
            if (collisionType)
            {
                List<Hy3DPrintModel> result = new List<Hy3DPrintModel>();
                foreach (Hy3DPrintModel m in m_Hy3DView.GetPrintModelEnumerator())
                {
                    if (m.IsBoundaryInsideRectangle(rt))
                    {
                        List<Hy3DPrintModel> mm = m.GetInsideModel(rt);
                        if (mm.Count > 0)
                        {
                            result.AddRange(mm);
                        }
                    }
                }
                return result;
            }

            #endregion
            else
            {
                return FindModelsInRect(rt);
            }
        }

        /// <summary>
        /// 바닥 평면을 카메라의 뷰에 수직하도록 평행이동 및 회전이동
        /// </summary>
        private void MakeHitFloor(RHVector3 pointInWorld)
        {
            // Transforms the hit point with the inverse of ModelView and copies its Z to all three
            // floor vertices, making the floor triangle a constant-Z plane at that depth. A null
            // point leaves the floor unchanged.
            if (null != pointInWorld)
            {
                RHVector3 localZ = HyMath.TransformVector(Matrix4.Invert(ModelView), pointInWorld);
                for (int i = 0; i < 3; ++i)
                {
                    mFloorFace[i].Z = localZ.Z;
                }
            }
        }

        /// <summary>
        /// Transforms the floor triangle by ModelView, intersects it with the line from the origin
        /// through point, and maps the hit back with the inverse matrix.
        /// </summary>
        public RHVector3 GetHitPointOnFloor(RHVector3 point)
        {
            if (null == mFloorFace)
            {
                return new RHVector3(0f, 0f, 0f);
            }
            RHVector3[] floor = new RHVector3[3];
            RHVector3 hit = new RHVector3();
            for (int i = 0; i < 3; i++)
            {
                floor[i] = HyMath.TransformVector(ModelView, mFloorFace[i]);
            }
            HyMath.TriangleCollision(point, new RHVector3(), floor, hit);

            return HyMath.TransformVector(Matrix4.Invert(ModelView), hit);
        }

        /// <summary>
        /// Ray test against a list of print models; models whose boundary the ray from
        /// pickingOrgInWorld through p misses are skipped. With pickBoundaryOnly, the boundary hits
        /// themselves are returned; otherwise the detailed GetHitModel hits, using the given
        /// cut-off angle and a beam angle of 20. A null origin becomes a new RHVector3. sort orders
        /// the hits by distance, and a missing view gives null.
        /// </summary>
        public List<CollisionInfo> CollisionTestInModelList(List<Hy3DPrintModel> modelList,
            RHVector3 p, bool sort, RHVector3 pickingOrgInWorld = null, float cutOffViewAngle = 90f,
            bool pickBoundaryOnly = false)
        {
            if (null == m_Hy3DView)
            {
                return null;
            }

            if (null == pickingOrgInWorld)
            {
                pickingOrgInWorld = new RHVector3();
            }

            List<CollisionInfo> result = new List<CollisionInfo>();
            for (int i = 0; i < modelList.Count; i++)
            {
                Hy3DPrintModel model = modelList[i];

                List<CollisionInfo> inf = model.GetBoundaryHit(p, pickingOrgInWorld);

                if ((null != inf) && (inf.Count > 0))
                {
                    // 마우스 이벤트 픽킹은 모델 경계만 테스트 하고 경계를 찾으면 모델 픽킹 테스트를 하지 않는다.
                    if (pickBoundaryOnly)
                    {
                        result.AddRange(inf);
                    }
                    else
                    {
                        result.AddRange(model.GetHitModel(p, pickingOrgInWorld, cutOffViewAngle, 20f));
                    }
                }
            }

            if (sort)
            {
                result.Sort(CollisionInfo.CompareDistance);
            }

            return result;
        }
        /// <summary>
        /// Same as CollisionTestInModelList, except that the detailed test uses GetHitModel1.
        /// </summary>
        public List<CollisionInfo> CollisionTestInModelList1(List<Hy3DPrintModel> modelList,
            RHVector3 p, bool sort, RHVector3 pickingOrgInWorld = null, float cutOffViewAngle = 90f,
            bool pickBoundaryOnly = false)
        {
            if (null == m_Hy3DView)
            {
                return null;
            }

            if (null == pickingOrgInWorld)
            {
                pickingOrgInWorld = new RHVector3();
            }

            List<CollisionInfo> result = new List<CollisionInfo>();
            for (int i = 0; i < modelList.Count; i++)
            {
                Hy3DPrintModel model = modelList[i];

                List<CollisionInfo> inf = model.GetBoundaryHit(p, pickingOrgInWorld);

                if ((null != inf) && (inf.Count > 0))
                {
                    // 마우스 이벤트 픽킹은 모델 경계만 테스트 하고 경계를 찾으면 모델 픽킹 테스트를 하지 않는다.
                    if (pickBoundaryOnly)
                    {
                        result.AddRange(inf);
                    }
                    else
                    {
                        result.AddRange(model.GetHitModel1(p, pickingOrgInWorld, cutOffViewAngle, 20f));
                    }
                }

            }

            if (sort)
            {
                result.Sort(CollisionInfo.CompareDistance);
            }

            return result;
        }

        /// <summary>
        /// First step of a two-step test: each model whose boundary the ray hits builds its picking
        /// data from the ray and angles and is returned for GetCollisionTestResult.
        /// </summary>
        public List<Hy3DPrintModel> InitCollisionTest(List<Hy3DPrintModel> modelList, RHVector3 p, RHVector3 pickingOrgInWorld = null, float cutOffViewAngle = 90f, float beamAngle = 20f)
        {
            if (null == m_Hy3DView)
            {
                return null;
            }

            if (null == pickingOrgInWorld)
            {
                pickingOrgInWorld = new RHVector3();
            }

            List<Hy3DPrintModel> result = new List<Hy3DPrintModel>();

            for (int i = 0; i < modelList.Count; i++)
            {
                Hy3DPrintModel model = modelList[i];

                List<CollisionInfo> inf = model.GetBoundaryHit(p, pickingOrgInWorld);

                if (null != inf && inf.Count > 0)
                {
                    model.MakePickingData(p, pickingOrgInWorld, cutOffViewAngle, beamAngle);
                    result.Add(model);
                }
            }

            return result;
        }


        /// <summary>
        /// Second step: gathers the GetCollisionTest results of each model prepared by
        /// InitCollisionTest, sorted by distance by default.
        /// </summary>
        public List<CollisionInfo> GetCollisionTestResult(List<Hy3DPrintModel> modelList, RHVector3 p, RHVector3 pickingOrgInWorld, bool sort = true)
        {
            if (null == m_Hy3DView)
            {
                return null;
            }

            if (null == pickingOrgInWorld)
            {
                pickingOrgInWorld = new RHVector3();
            }

            List<CollisionInfo> result = new List<CollisionInfo>();

            for (int i = 0; i < modelList.Count; i++)
            {
                result.AddRange(modelList[i].GetCollisionTest(p, pickingOrgInWorld));
            }

            if (sort)
            {
                result.Sort(CollisionInfo.CompareDistance);
            }

            return result;
        }


        /// <summary>
        /// Runs both steps with one ray.
        /// </summary>
        public List<CollisionInfo> CollisionExample(
            List<Hy3DPrintModel> modelList,
            RHVector3 p, bool sort, RHVector3 pickingOrgInWorld = null,
            float cutOffViewAngle = 90f,
            bool pickBoundaryOnly = false, float beamAngle = 20)
        {
            List<Hy3DPrintModel> memory = InitCollisionTest(modelList, p, pickingOrgInWorld, cutOffViewAngle, beamAngle);
            return GetCollisionTestResult(memory, p, pickingOrgInWorld);
        }

        /// <summary>
        /// Tests all pickable print models with a 90-degree cut-off, using full model hits rather
        /// than boundary hits only.
        /// </summary>
        public List<CollisionInfo> CollisionTest(RHVector3 pointInWorld, bool sort, RHVector3 orgInWorld = null)
        {
            List<Hy3DPrintModel> oHy3DPrintList = m_Hy3DView.GetPrintModels(true);
            return CollisionTestInModelList(oHy3DPrintList, pointInWorld, sort, orgInWorld, 90f, false);
        }

        /// <summary>
        /// for SelectableObjects
        /// </summary>
        public PickingInfo FastPickingModelCollision(Hy3DEventArg e, Hy3DModel specifiedModel = null, bool debug=false)
        {
            if (null == m_Hy3DView)
            {
                return null;
            }
            Hy3DModel oHiButModel = null;

            RHVector3 hitPoint = new RHVector3();

            PickingInfo result = new PickingInfo(PickingInfo.ModelGroup.TYPE_NONE);


            // Without a specified model, the model under the cursor is picked first. With one,
            // that model is tested directly, and the result stays TYPE_NONE until a face hit fills
            // it in.
            if (null == specifiedModel)
            {
                result = PicktestColoredId(e);
                oHiButModel = result.Model;
            }
            else
            {
                oHiButModel = specifiedModel;
            }
            if (null != oHiButModel)
            {
                // Debug mode switches the mesh to per-face colors and paints the hit face red.
                if (debug)
                {
                    Hy3DMesh mesh = oHiButModel.Mesh;

                    mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;
                    if (null == mesh.GetIdColors())
                    {
                        mesh.ClearAllFaceColor(oHiButModel.GetColor());
                    }
                }
                int HitFace;

                hitPoint = GetFastPickingPoint(oHiButModel, e.point, e.point3d, out HitFace);

                if (null != hitPoint)
                {
                    if (debug)
                    {
                        oHiButModel.Mesh.SetSpecificFaceColor((uint)HitFace, Hy3DColor.Red);
                    }
                    result.HitFace = HitFace;
                    result.Type = PickingInfo.ModelGroup.TYPE_MODEL;
                    result.Model = oHiButModel;
                    result.PickPoint = hitPoint;
                }
            }

            return result;
        }
        /// <summary>
        /// Classifies the id under the cursor: 20 through 33 are manipulator handles, 5 is the
        /// bed's frame box, any other positive id is a model from the view, and 0 is nothing.
        /// Outside the idle status, an empty result is returned and nothing is drawn. Model hits
        /// set mPickPoint on the floor plane. The exact face point is looked up only for
        /// MOUSE_DOWN, which costs one more picking draw.
        /// </summary>
        private PickingInfo PicktestColoredId(Hy3DEventArg e)
        {
            if (null == m_Hy3DView)
            {
                return null;
            }

            if (HyStatusManager.GetInstance().State != HyStatusManager.HyStatusState.STATE_IDLE)
            {
                return new PickingInfo();
            }

            Hy3DModel result = null;

            uint pickId = ReadColorId(e.point.X, e.point.Y);
            PickingInfo info = new PickingInfo();
            if (20 <= pickId && pickId <= 33)
            {
                info.Type = PickingInfo.ModelGroup.TYPE_MANIPULATOR;
                info.SetManipulatorId((int)pickId);
            }
            else if (pickId == 5)
            {
                info.Type = PickingInfo.ModelGroup.TYPE_PLATFORMBOX;
                Hy3DBox toolModel = (Hy3DBox)BedModel.GetChild("frame_box");
                int hitFace;
                info.Model = toolModel;
                info.HitPoint = GetFastPickingPoint(toolModel, e.point, e.point3d, out hitFace);
                info.HitFace = hitFace;
                info.Boxface = toolModel.FindFace((uint)hitFace);
            }
            else if (pickId > 0)
            {
                result = m_Hy3DView.GetPicking3DModel(pickId);
                mPickPoint = GetHitPointOnFloor(e.point3d);
                info.Type = PickingInfo.ModelGroup.TYPE_MODEL;
                info.PickPoint = mPickPoint;
                if (e.action == Hy3DEvent.MOUSE_DOWN)
                {
                    int hitFace;
                    info.HitPoint = GetFastPickingPoint((Hy3DModel)result, e.point, e.point3d, out hitFace);
                }
                info.Model = result;
            }
            else
            {
                info.Type = PickingInfo.ModelGroup.TYPE_NONE;
            }

            return info;
        }

        /// <summary>
        /// return the point where camera vector meets Model Face in world
        /// </summary>
        private RHVector3 GetFastPickingPoint(Hy3DModel pickingModel, Point screenP, RHVector3 point3d, out int hitFace)
        {
            // With face picking on, the same color-id read returns a face index of this model
            // instead of a model id. An index below the face count is a hit, and the model
            // computes its world point; otherwise the method returns null with hitFace −1.
            hitFace = -1;
            if (null == m_Hy3DView)
            {
                return null;
            }
            if (null == pickingModel)
            {
                return null;
            }

            // set head color for each face for picking
            pickingModel.Mesh.UseFacePicking = true;

            uint id = ReadColorId(screenP.X, screenP.Y);
            pickingModel.Mesh.UseFacePicking = false;

            if (0 <= id && id < pickingModel.Mesh.GetTotalFace())
            {
                hitFace = (int)(id);
                RHVector3 hitPoint = new RHVector3();
                pickingModel.GetPickingPoint(id, point3d, new RHVector3(), hitPoint);
                return hitPoint;
            }
            return null;
        }

        /// <summary>
        /// Collapses repaint requests to one per frame: only the first call after a paint reaches
        /// gl.Invalidate. bDrawPick only sets NeedUpdateDrawPick.
        /// </summary>
        public void Invalidate(bool bDrawPick = false)
        {
            if (bDrawPick)
            {
                this.NeedUpdateDrawPick = true;
            }
            if (m_isClear)
            {
                m_isClear = false;
                gl.Invalidate();
            }
        }

        private void SetCameraDefaults()
        {
            SetDefaultCamera(ref m_3DCam);
        }

        /// <summary>
        /// Resets the distance, orients isometric, and zooms by 1.3 from that state.
        /// </summary>
        public void ViewIsometric()
        {
            SetCameraDefaults();
            m_3DCam.OrientIsometric();
            m_3DCam.PreparePanZoomRot();
            m_3DCam.Zoom(1.3);
            Invalidate();
        }

        public void FitPrinter()
        {
            m_3DCam.FitPrinter();
            Invalidate();
        }

        public void FitObjects()
        {
            m_3DCam.FitObjects(true);
            Invalidate();
        }

        /// <summary>
        /// 전면 뷰
        /// </summary>
        private void toolResetView_Click(object sender, EventArgs e)
        {
            SetCameraDefaults();
            m_3DCam.OrientFront();
            Invalidate();
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Arrow keys, with or without Shift, are reported as input keys, so KeyDown receives them
        /// instead of focus navigation.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                case Keys.Shift | Keys.Left:
                case Keys.Shift | Keys.Up:
                case Keys.Shift | Keys.Right:
                case Keys.Shift | Keys.Down:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        /// <summary>
        /// Lays out every print model on the bed; a single model is just centered. Otherwise each
        /// model's shadow footprint, plus a 3-unit margin on every side and rounded up, is packed
        /// by RectPacker within the bed size. If any footprint does not fit, nothing moves, and a
        /// message shows when noti is true. The packed block is then centered on the bed.
        /// </summary>
        public void Autoposition(bool noti = true)
        {
            if (m_Hy3DView.GetPrintModelEnumerator().Count() == 1)
            {
                MoveModelCenter((Hy3DPrintModel)m_Hy3DView.GetPrintModelEnumerator().First());
                return;
            }

            bool bOverflow = false;
            RectPacker packer = new RectPacker(1, 1);
            int margin = 3;
            float bedWidth = PlatformDimension.X;
            float bedDepth = PlatformDimension.Y;
            float orgX = PlatformOrg.X;
            float orgY = PlatformOrg.Y;

            foreach (Hy3DPrintModel oModel in m_Hy3DView.GetPrintModelEnumerator())
            {
                // For example, a 40.2 x 20 footprint becomes 6 + 41 = 47 by 6 + 20 = 26.
                int rectWidth = 2 * margin + (int)Math.Ceiling(oModel.ShadowBox.MaxX - oModel.ShadowBox.MinX);
                int rectDepth = 2 * margin + (int)Math.Ceiling(oModel.ShadowBox.MaxY - oModel.ShadowBox.MinY);
                if (!packer.addAtEmptySpotAutoGrow(new PackerRect(0, 0, rectWidth, rectDepth, oModel), (int)bedWidth, (int)bedDepth))
                {
                    bOverflow = true;
                }
            }

            if (bOverflow)
            {
                if (noti)
                {
                    WinUtil.ShowMessageBoxParent("Platform is fulled. Check the 3D models.", "Platform not enough.", MessageBoxButtons.OK, MessageBoxIcon.Hand, false, true);
                }
                return;
            }

            // A 200x200 bed and a packed size of 120x80 give offsets of 40 and 60. A rect at (0,0)
            // then puts the footprint's min corner at orgX + 43 and orgY + 63, after adding the
            // margin.
            float offsetX = (bedWidth - packer.w) / 2f;
            float offsetY = (bedDepth - packer.h) / 2f;
            foreach (PackerRect rect in packer.vRects)
            {
                Hy3DPrintModel oModel = (Hy3DPrintModel)rect.obj;
                float targetX = orgX + offsetX + rect.x + margin;
                float targetY = orgY + offsetY + rect.y + margin;
                // Shifting by target − ShadowBox.MinX moves the footprint's min corner to the
                // target, wherever the model origin lies inside it.
                oModel.Position.X += targetX - (float)oModel.ShadowBox.MinX;
                oModel.Position.Y += targetY - (float)oModel.ShadowBox.MinY;
                oModel.UpdateBBox();
                oModel.UpdateShadow();
            }
        }

        /// <summary>
        /// Drops the cached capture so the next CaptureScreenShot draws again.
        /// </summary>
        public void ClearScreenShot()
        {
            if (null != m_ImgCaptured)
            {
                m_ImgCaptured.Dispose();
                m_ImgCaptured = null;
            }
        }

        /// <summary>
        /// Returns the cached image or makes one. A temporary reference model groups all printable
        /// models to get their joint drawing area and box. Normally the models are drawn and read
        /// back by CaptureModel. For a thumbnail, the slice model is drawn by CaptureGcodeModel
        /// using the area and box just stored. When no image results, a black bitmap of rtBound's
        /// size is returned instead.
        /// </summary>
        public Image CaptureScreenShot(Rectangle rtBound = default(Rectangle), bool isThumbnail = false)
        {
            if (null == m_ImgCaptured)
            {
                Hy3DPrintModelRef oRefModel = new Hy3DPrintModelRef(this, "referenced_printModel");
                foreach (Hy3DPrintModel oModel in Get3DView().GetPrintableModelEnumerator(true))
                {
                    oRefModel.AddChild(oModel);
                }
                oRefModel.MakeBoundaryModel(null);
                m_DrawingArea = oRefModel.GetDrawingArea();
                m_BoundingBox = oRefModel.BBox;

                if (!isThumbnail)
                {
                    CaptureModel(oRefModel, null, rtBound, false);
                    if (null != oRefModel.bitStream)
                    {
                        m_ImgCaptured = Image.FromStream(oRefModel.bitStream);
                        m_Hy3DView.RemovePrintModel(oRefModel);
                    }
                }
                else
                {
                    GCodeVisual oGcodeModel = Get3DView().GetSliceModel() as GCodeVisual;
                    // Clearing bitStream makes CaptureGcodeModel draw again, since it returns
                    // early whenever a stream already exists.
                    oGcodeModel.bitStream = null;
                    CaptureGcodeModel(oGcodeModel, null, rtBound, true);
                    if (null != oGcodeModel.bitStream)
                    {
                        m_ImgCaptured = Image.FromStream(oGcodeModel.bitStream);
                    }
                }
            }

            if (null == m_ImgCaptured)
            {
                m_ImgCaptured = new Bitmap(rtBound.Width, rtBound.Height);
                using (Graphics g = Graphics.FromImage(m_ImgCaptured))
                {
                    Font font = new Font(HyFontManager.GetInstance().GetFontFamily(), 8f, FontStyle.Regular);
                    g.Clear(Color.Black);
                    g.DrawString("", font, Brushes.White, new PointF(1f, (float)(rtBound.Height / 2)));
                }
            }
            return m_ImgCaptured;
        }

        /// <summary>
        /// A thumbnail saved by SaveThumbnailImage takes priority; otherwise a thumbnail capture
        /// runs, which also fills the screenshot cache.
        /// </summary>
        public Image GetThumbnailImage(Rectangle rtBound = default(Rectangle))
        {
            if (null == m_ImgThumbnail)
            {
                return CaptureScreenShot(rtBound, true);
            }
            return m_ImgThumbnail;
        }

        public void SaveThumbnailImage(Image image)
        {
            if (null != m_ImgThumbnail)
            {
                m_ImgThumbnail.Dispose();
                m_ImgThumbnail = null;
            }
            // Stores a clone so the caller may dispose its own image; the previous thumbnail is
            // disposed first.
            m_ImgThumbnail = (Image)image.Clone();
        }

        /// <summary>
        /// Entry animation for a new model: fades from alpha 0 to 1 and drops from Z 400 to its
        /// resting Z. Autoposition(false) runs first, so the drop ends at the laid-out X and Y.
        /// OnStartActionEnd finishes the work when the motion stops.
        /// </summary>
        public void DoModelAddMotion(Hy3DPrintModel oModel)
        {
            Hy3DColor oColor = oModel.Mesh.GetColor();
            oColor.A = 0f;
            oModel.Mesh.SetColor(oColor);
            oModel.MoveToAlpha(1f, true);

            float targetZ = oModel.Position.Z;
            Autoposition(false);
            oModel.Position.Z = 400f;
            oModel.MoveToPosition(oModel.Position.X, oModel.Position.Y, targetZ, true);
            oModel.EventMotionEnd += OnStartActionEnd;
        }

        /// <summary>
        /// Runs once per added model, since it unsubscribes itself. After recoloring and marking
        /// boundaries dirty, a model for which IsSetState(4) holds gets a Yes/No prompt to
        /// maximize. mSizeChecking keeps a second prompt from opening while one is shown. The
        /// layout is then redone with overflow messages on.
        /// </summary>
        private bool OnStartActionEnd(object sender, Hy3DEventArg e)
        {
            Hy3DPrintModel oModel = (Hy3DPrintModel)sender;
            oModel.UpdateModelColor();
            SetDirtyBoundaryState();

            if (oModel.IsSetState(4) && !mSizeChecking)
            {
                mSizeChecking = true;
                if (WinUtil.ShowMessageBoxParentReturnResult(HyLanguageManager.GetInstance().GetText("MSG_CHK_MAXIMUM"), "Size Check", MessageBoxButtons.YesNo, true) == DialogResult.Yes)
                {
                    MaximizeModel(oModel);
                }
                mSizeChecking = false;
            }

            oModel.EventMotionEnd -= OnStartActionEnd;
            UpdateManipulator();
            Autoposition(true);
            Invalidate();
            return false;
        }

        /// <summary>
        /// Draws one print model apart from the live view and stores a BMP of its screen area in
        /// model.bitStream; an existing stream means it was already captured, so nothing is done.
        /// Selected borders, sinking and the clipping cut are turned off for the draw and restored
        /// afterwards. The model's motion is saved and rolled back around the draw. An area of zero
        /// width or height stores nothing.
        /// </summary>
        public void CaptureModel(Hy3DModel model, Hy3DColor bgColor = null, Rectangle rtBound = default(Rectangle), bool captureScreen = false)
        {
            if (null == model)
            {
                return;
            }
            if (null != model.bitStream)
            {
                return;
            }
            if (null == bgColor)
            {
                bgColor = new Hy3DColor(HyMiretoConstant.Theme.GL_CAPTURED_BACK_COLOR);
            }

            Hy3DPrintModel printModel = (Hy3DPrintModel)model;
            bool useSelectedBorder = Hy3DPrintModel.UseSelectedBorder;
            if (useSelectedBorder)
            {
                Hy3DPrintModel.UseSelectedBorder = false;
            }

            // The lock is taken before drawing and released on both exit paths below.
            Monitor.Enter(mObj);
            printModel.SaveMotion();
            Hy3DPrintModel.UseSinkObject = false;
            // The slice view's cut at the print height is not the capture's: the whole model is drawn.
            bool clippingView = Hy3DPrintModel.ClippingView;
            Hy3DPrintModel.ClippingView = false;
            DrawModel(printModel, bgColor);
            Hy3DPrintModel.ClippingView = clippingView;
            Hy3DPrintModel.UseSinkObject = true;
            Hy3DPrintModel.UseSelectedBorder = useSelectedBorder;

            Rectangle rtArea = printModel.GetDrawingArea();
            if (captureScreen)
            {
                rtArea = new Rectangle(0, 0, gl.Width, gl.Height);
            }
            // A drawing area that starts left of or below the window is clamped to 0.
            rtArea.X = rtArea.X < 0 ? 0 : rtArea.X;
            rtArea.Y = rtArea.Y < 0 ? 0 : rtArea.Y;
            if (rtArea.Width == 0 || rtArea.Height == 0)
            {
                printModel.RollbackMotion();
                Monitor.Exit(mObj);
                return;
            }
            printModel.RollbackMotion();

            Bitmap bitmap = new Bitmap(rtArea.Width, rtArea.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, bitmap.PixelFormat);
            // Reads the area directly into the locked 24-bit bitmap as BGR.
            GL.ReadPixels(rtArea.Left, rtArea.Top, rtArea.Width, rtArea.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgr, PixelType.UnsignedByte, bitmapData.Scan0);
            bitmap.UnlockBits(bitmapData);
            Monitor.Exit(mObj);

            // GL rows come bottom-up; Rotate180FlipX is the same as a vertical flip, which puts
            // row 0 at the top.
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            if (rtBound.Width != 0 && rtBound.Height != 0)
            {
                // When a target size is given, the image is scaled into it and the remaining space
                // is filled with the background color.
                bitmap = GalleDex.GetScaledBitmapWithLetterBox(bitmap, rtBound.Width, rtBound.Height, bgColor.AsColor());
            }
            model.bitStream = new MemoryStream();
            bitmap.Save(model.bitStream, System.Drawing.Imaging.ImageFormat.Bmp);

            // Every print model's STL state is reset after the capture.
            foreach (Hy3DPrintModel oModel in Get3DView().GetPrintModels(false))
            {
                oModel.ResetCurrentStlState();
            }
        }

        /// <summary>
        /// Thumbnail capture of the slice visual: clears with the background color, fits a fresh
        /// isometric camera to m_BoundingBox, zooms by 0.85, and paints the G-code in thumbnail
        /// mode. It then reads m_DrawingArea (or the whole screen) the same way CaptureModel does.
        /// Both fields are filled by CaptureScreenShot, which calls this after setting them.
        /// </summary>
        public void CaptureGcodeModel(Hy3DModel model, Hy3DColor bgColor = null, Rectangle rtBound = default(Rectangle), bool captureScreen = false)
        {
            if (null == model)
            {
                return;
            }
            if (null != model.bitStream)
            {
                return;
            }
            if (null == bgColor)
            {
                bgColor = new Hy3DColor(HyMiretoConstant.Theme.GL_CAPTURED_BACK_COLOR);
            }

            GL.ClearColor(bgColor.R, bgColor.G, bgColor.B, bgColor.A);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            bool useSelectedBorder = Hy3DPrintModel.UseSelectedBorder;
            if (Hy3DPrintModel.UseSelectedBorder)
            {
                Hy3DPrintModel.UseSelectedBorder = false;
            }

            Monitor.Enter(mObj);
            Hy3DCam cam = new Hy3DCam(this);
            SetDefaultCamera(ref cam);
            cam.OrientIsometricWithoutFitPrinter();
            cam.FitBoundingBox(m_BoundingBox);
            cam.Zoom(0.85);
            SetupViewport(cam);

            GCodeVisual gcodeModel = model as GCodeVisual;
            gcodeModel.Thumbnail = true;
            gcodeModel.Paint(false);
            gcodeModel.Thumbnail = false;
            // (the selected models' outline is back for the view, as after CaptureModel)
            Hy3DPrintModel.UseSelectedBorder = useSelectedBorder;

            Rectangle rtArea = m_DrawingArea;
            if (captureScreen)
            {
                rtArea = new Rectangle(0, 0, gl.Width, gl.Height);
            }
            rtArea.X = rtArea.X < 0 ? 0 : rtArea.X;
            rtArea.Y = rtArea.Y < 0 ? 0 : rtArea.Y;
            if (rtArea.Width == 0 || rtArea.Height == 0)
            {
                Monitor.Exit(mObj);
                return;
            }

            Bitmap bitmap = new Bitmap(rtArea.Width, rtArea.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, bitmap.PixelFormat);
            GL.ReadPixels(rtArea.Left, rtArea.Top, rtArea.Width, rtArea.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgr, PixelType.UnsignedByte, bitmapData.Scan0);
            bitmap.UnlockBits(bitmapData);
            Monitor.Exit(mObj);

            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            if (rtBound.Width != 0 && rtBound.Height != 0)
            {
                bitmap = GalleDex.GetScaledBitmapWithLetterBox(bitmap, rtBound.Width, rtBound.Height, bgColor.AsColor());
            }
            model.bitStream = new MemoryStream();
            bitmap.Save(model.bitStream, System.Drawing.Imaging.ImageFormat.Bmp);
        }

        private bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Only marks the state; the next paint does the work.
        /// </summary>
        public void SetDirtyBoundaryState()
        {
            mDirtyModelBoundaryState = true;
        }
        /// <summary>
        /// Two passes: every model is reset before any model is updated against the full list, so
        /// no reset can follow an update.
        /// </summary>
        public void UpdateModelBoundaryState()
        {
            List<Hy3DPrintModel> models = Get3DView().GetPrintModels(false);
            foreach (Hy3DPrintModel model in models)
            {
                model.ResetCurrentStlState();
            }
            foreach (Hy3DPrintModel model in models)
            {
                model.UpdateModelState(models);
            }
        }

        /// <summary>
        /// 출력모델을 중앙으로 옮김
        /// </summary>
        /// <param name="pm">3D 모델의 객체</param>
        public void MoveModelCenter(Hy3DPrintModel pm)
        {
            // Centers the model over the bed at PlatformOrg plus half the bed width and depth,
            // then refreshes boundary state immediately.
            HyDeviceBase device = HyOptionManager.GetInstance().Current.Device;

            pm.MoveCenter(this.PlatformOrg.X + device.BedWidth / 2, this.PlatformOrg.Y + device.BedDepth / 2);

            UpdateModelBoundaryState();
            this.Invalidate();
        }

        /// <summary>
        /// 출력 모델리스트 안의 모델을 플랫폼에 맞게 크기를 조절한다.
        /// </summary>
        /// <param name="pm">대상 모델</param>
        public void MaximizeModel(Hy3DPrintModel pm)
        {
            if (null == pm)
            {
                return;
            }
            // The scale factor comes from Hy3DUtil.CalcMaximumModelScale with a 5-unit clearance
            // and is applied both to Scale and to the rotation-scale matrix before
            // FinishTransform.
            float clearance = 5.0f;
            HyDeviceBase dev = HyOptionManager.GetInstance().Current.Device;
            float scale = Hy3DUtil.CalcMaximumModelScale(dev.GetPrintArea(), pm, clearance);
            pm.Scale = pm.Scale.Mul(scale);

            pm.MultRSMatrix(Matrix4.Scale(scale));
            pm.FinishTransform();

            MoveModelCenter(pm);
            
            // A second centering from the print area: the target X is the extent minus the center,
            // so a 200-wide area with the center at 100 keeps X at 100. The raft follows
            // afterwards.
            RHVector3 modelCenter = pm.GetCenter();
            RHVector3 extVec = dev.GetPrintArea();
            RHVector3 endVec = new RHVector3(modelCenter.X - extVec.X / 2,    modelCenter.Y - extVec.Y / 2,    modelCenter.Z - extVec.Z / 2);
            pm.MoveCenter(extVec.X / 2 - endVec.X, extVec.Y / 2 - endVec.Y);
            UpdateRaft();
        }

        /// <summary>
        /// MotionInit, one Orient call and MotionExecute(700) bracket the change; a value not
        /// listed sets no new orientation.
        /// </summary>
        public void SetCameraOrient(HyButtonAction _orient)
        {
            m_3DCam.MotionInit();

            switch (_orient)
            {
                case HyButtonAction.VIEW_MODE_CENTER:
                    m_3DCam.OrientIsometric();
                    break;

                case HyButtonAction.VIEW_MODE_TOP:
                    m_3DCam.OrientTop();
                    break;

                case HyButtonAction.VIEW_MODE_BOTTOM:
                    m_3DCam.OrientBottom();
                    break;

                case HyButtonAction.VIEW_MODE_FRONT:
                    m_3DCam.OrientFront();
                    break;

                case HyButtonAction.VIEW_MODE_REAR:
                    m_3DCam.OrientBack();
                    break;

                case HyButtonAction.VIEW_MODE_LEFT:
                    m_3DCam.OrientLeft();
                    break;

                case HyButtonAction.VIEW_MODE_RIGHT:
                    m_3DCam.OrientRight();
                    break;
            }

            m_3DCam.MotionExecute(700);

            Invalidate();
        }

        /// <summary>
        /// Works only from plain model mode: creates the orient tool, shows the normal stick and
        /// starts orientation.
        /// </summary>
        public void StartOrientingModel(object sender, Hy3DEventArg e)
        {
            if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_MODEL)
            {
                ToolOrientOnSurface = new HyToolOrientModel(this);
                VisibleNormal = true;
                NormalStick.IncludeBedBoundary = false; // 전체 스틱 정점이 정반 내부에 위치
                VisibleNormal = true;
                ToolOrientOnSurface.StartOrientation();
            }
        }

        /// <summary>
        /// Calling UpdateDisplayNormal without an event detaches the stick, since VisibleNormal is
        /// now false.
        /// </summary>
        public void StopOrientingModel()
        {
            if (null != ToolOrientOnSurface)
            {
                ToolOrientOnSurface.StopOrientation();
                ToolOrientOnSurface = null;
                VisibleNormal = false;
                UpdateDisplayNormal(new Hy3DColor(Color.Yellow));
            }
        }
    
        /// <summary>
        /// 클리핑 모델뷰의 플래그를 끈다.
        /// </summary>
        public void RestoreClippingModelView()
        {
            // Detaches each printable model from its parent and restores its display color.
            foreach (Hy3DModel oModel in Get3DView().GetPrintableModelEnumerator(false))
            {
                if (oModel is Hy3DPrintModel)
                {
                    Hy3DPrintModel oPrintModel = (Hy3DPrintModel)oModel;
                    oPrintModel.Parent = null;
                    oPrintModel.RestoreDisplayColor();
                }
            }
        }

        /// <summary>
        /// 클립핑 모델뷰의 준비 및 플래그를 켠다.
        /// </summary>
        /// <param name="visibleUpperPart">원점 기준 윗쪽 파트 enable 여부</param>
        public void PrepareClippingModelView(bool visibleUpperPart = true) 
        {
            // make referenced model
            Hy3DPrintModelRef oPrintModelRef = new Hy3DPrintModelRef(this, "referenced_printModel");
            // A temporary reference model over all printable models gives their joint box; when
            // its bottom is above 0, nothing is prepared.
            foreach (Hy3DPrintModel oModel in Get3DView().GetPrintableModelEnumerator(true))
            {
                oPrintModelRef.AddChild(oModel);
            }
            oPrintModelRef.MakeBoundaryModel(null);

            if (oPrintModelRef.BBox.zMin > 0)
            {
                return;
            }

            Hy3DView oView = Get3DView();

            Hy3DSliceVisual oSliceModel = oView.GetSliceModel();
            if (null == oSliceModel)
            {
                return;
            }

            // hide all models
            oView.PrintModelBase.RemoveAllChild();
            Hy3DColor printModelColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_SLICEDVIEW_COLOR);
            // Printable models are re-parented under PrintModelBase and shown in the sliced-view
            // color.
            foreach (Hy3DModel oModel in oView.GetPrintableModelEnumerator(false))
            {
                oView.PrintModelBase.AddChild(oModel);
                if (oModel is Hy3DPrintModel)
                {
                    ((Hy3DPrintModel)oModel).SetDisplayColor(printModelColor);
                }
            }

            // Static, so the cut applies to every print model. UpdatePrintClipPosition moves it,
            // and UnPrepareClippingModelView clears it.
            Hy3DPrintModel.ClippingView = true;
            Hy3DPrintModel.ClippingPosition = 0;

            if (HyExtentions.GetPrintingMethod(HyOptionManager.GetInstance().PrintSetting.SelectedDevice) == HyPrintingMethod.FDM)
            {
                HyMaterial_FFF oMaterialO = (HyMaterial_FFF)HyOptionManager.GetInstance().Current.Material;
                float firstNozzletmp = oMaterialO.RaftBaseThickness;
                float seconNozzletmp = oMaterialO.RaftPlaneThickness2;
                
                // Raft height is set only for FDM devices whose material uses a raft with an
                // adhesion text of "raft" in any letter case; otherwise it is 0.
                if (oMaterialO.UseRaft && oMaterialO.PlatformAdhesion.ToLower() == "raft")
                {
                    oSliceModel.RaftHeight = oMaterialO.RaftMiddleThickness +
                            oMaterialO.RaftBaseThickness + firstNozzletmp + seconNozzletmp;
                }
                else
                {
                    oSliceModel.RaftHeight = 0;
                }
            }

            oSliceModel.VisualMode = GCodeVisualMode.TYPE;

            // load stored gcode visual setting
            string strMode = WinApi.GetIni(HyGeneralOption.m_strIniPath, "PrintSetting", "GCodeVisualMode");
            // A stored visual mode, saved as its integer value, replaces the TYPE default.
            if (!string.IsNullOrEmpty(strMode))
            {
                oSliceModel.VisualMode = (GCodeVisualMode)Convert.ToInt32(strMode);
            }

            oSliceModel.DirtyLayer = true;            
            Hy3DPrintModel.VisibleClippingUpperPart = visibleUpperPart;
            this.Invalidate();
        }

        public void UpdateClippingModelView(HyPrintMetaData oData)
        {
            Hy3DSliceVisual oSliceModel = m_Hy3DView.GetSliceModel();
            if (null == oSliceModel)
            {
                return;
            }

            // The layer at the index of the G-code line that was sent is marked as printed, then
            // the cut moves to the reported Z.
            Hy3DSliceLayer oLayer = oSliceModel.GetLayer(oData.GCodeIndex_Send);
            if (null != oLayer)
            {
                oLayer.SetSegementVisual(Hy3DDrawMode.DRAW_MODE_PRINT, true);
            }

            UpdatePrintClipPosition(oData.ZAxisValue);
        }

        /// <summary>
        /// 실제 출력 진행시 3D model precude (출력 위치보다 작은 프린팅 라인 제거) 를 위한  z 값을 설정한다.
        /// </summary>
        /// <param name="fZAxisValue"></param>
        public void UpdatePrintClipPosition(float fZAxisValue)
        {
            Hy3DPrintModel.ClippingPosition = fZAxisValue;
        }

        /// <summary>
        /// Reverses PrepareClippingModelView: turns clipping off, empties the base and restores
        /// colors.
        /// </summary>
        public void UnPrepareClippingModelView()
        {
            Hy3DPrintModel.ClippingView = false;
            Hy3DPrintModel.ClippingPosition = 0;
            m_Hy3DView.PrintModelBase.RemoveAllChild();
            RestoreClippingModelView();
        }

        #region raft
        public Hy3DRaft GetRaft()
        {
            return Get3DView().GetRaft();
        }

        /// <summary>
        /// With no print models, the raft is removed instead. An existing raft only gets the new
        /// type and thickness. Otherwise a raft is created, set on the view and announced with
        /// CMD_RAFT_ADDED.
        /// </summary>
        public void AddRaft(ModelTemplate3D.HyRaftType eType, float fHeight)
        {
            Hy3DView oView = Get3DView();
            List<Hy3DPrintModel> oModels = oView.GetPrintModels(false);
            
            if (oModels.Count == 0)
            {
                RemoveRaft();
                return;
            }

            ModelTemplate3D.Hy3DRaft oRaft = oView.GetRaft();
            if (null == oRaft)
            {
                oRaft
                    = new ModelTemplate3D.Hy3DRaft(this, "RAFT", fHeight
                        , new Hy3DColor(Color.LightCyan),
                        eType, 30);
                oView.SetRaft(oRaft);

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_RAFT_ADDED, this, oRaft);
            }
            else
            {
                oRaft.RaftType = eType;
                oRaft.RaftThickness = fHeight;
            }
        }

        /// <summary>
        /// The raft spacers are removed along with the raft.
        /// </summary>
        public void RemoveRaft()
        {
            Hy3DView oView = Get3DView();
            Hy3DRaft oRaft = oView.GetRaft();
            if (null != oRaft)
            {
                oRaft.Release();
            }
            oView.SetRaft(null);
            RemoveRaftSpacer();
        }

        /// <summary>
        /// Reapplies the raft's own type and thickness through AddRaft, which removes the raft when
        /// no models are left.
        /// </summary>
        public void UpdateRaft()
        {
            ModelTemplate3D.Hy3DRaft oRaft = Get3DView().GetRaft();
            if (null != oRaft)
            {
                AddRaft(oRaft.RaftType, oRaft.RaftThickness);
            }
        }

        public void UpdateRaft(ModelTemplate3D.HyRaftType eType)
        {
            ModelTemplate3D.Hy3DRaft oRaft = Get3DView().GetRaft();
            if (null != oRaft)
            {
                oRaft.RaftType = eType;
                // The type change takes effect through the post-render command of the next paint.
                SetAsyncRenderEvent(HyAsyncRenderEventFlag.RenderFlag_Raft);
            }
        }

        /// <summary>
        /// Gives each print model a child segment going straight down from its floor point by the
        /// raft thickness. The point under the model center at Z 0 is mapped into model space with
        /// the inverse transform. The spacer's RS matrix is the inverse of the model's, so the
        /// segment points down in world space whatever the model's rotation or scale. The parent's
        /// boundary is then recomputed with the spacer in place.
        /// </summary>
        public void UpdateRaftSpacer()
        {
            Hy3DView oView = Get3DView();
            Hy3DRaft oRaft = GetRaft();
            if (null != oRaft)
            {
                List<Hy3DPrintModel> oModels = oView.GetPrintModels(false);
                for (int i = 0; i < oModels.Count; i++)
                {
                    Hy3DPrintModel p = oModels[i];
                    Hy3DPrintModel oSpacer = (Hy3DPrintModel)p.GetChild(ID_RAFT_SPACER);

                    if (null == oSpacer)
                    {
                        oSpacer = new Hy3DPrintModel(p.Context, ID_RAFT_SPACER);
                        // DrawMode 0 is the points primitive in OpenGL's numbering.
                        oSpacer.Mesh.DrawMode = 0;
                        p.AddChild(oSpacer);
                    }
                    float[] paneVertices = new float[]
                    {
                        0,0,0,
                        0,0,-oRaft.RaftThickness
                    };

                    // Kept hidden while the parent's boundary and matrix are recomputed, and shown
                    // again once it is placed.
                    oSpacer.Visible = false;

                    p.UpdateBoundary();
                    p.UpdateMatrix();

                    Matrix4 mm = Matrix4.Invert(p.TransformMatrix);
                    RHVector3 q = new RHVector3(p.GetCenter().X, p.GetCenter().Y, 0);
                    RHVector3 r = HyMath.TransformVector(mm, q);
                    oSpacer.RSMatrix = Matrix4.Invert(p.RSMatrix);
                    oSpacer.Position.Set(r);
                    oSpacer.Mesh.SetVertices(paneVertices);
                    oSpacer.Visible = true;
                    p.UpdateBoundary();
                }
            }
        }

        /// <summary>
        /// Removes each model's spacer child and recomputes that model's boundary.
        /// </summary>
        public void RemoveRaftSpacer()
        {
            List<Hy3DPrintModel> oModels = Get3DView().GetPrintModels(false);
            for (int i =0; i < oModels.Count; i++)
            {
                Hy3DModel oSpacer = (Hy3DModel)oModels[i].GetChild(ID_RAFT_SPACER);
                if(null != oSpacer)
                {
                    oModels[i].RemoveChild(oSpacer);
                    oModels[i].UpdateBoundary();
                }
            }
        }
        public void SetVisibleRaftSpacer(bool visible)
        {
            List<Hy3DPrintModel> oModels = Get3DView().GetPrintModels(false);
            for (int i = 0; i < oModels.Count; i++)
            {
                Hy3DModel oSpacer = (Hy3DModel)oModels[i].GetChild(ID_RAFT_SPACER);
                if (null != oSpacer)
                {
                    oSpacer.Visible = visible;
                }
            }
        }
        #endregion

        /// <summary>
        /// Recomputes every boundary now and leaves model state to the next paint.
        /// </summary>
        public void UpdateAllModelBoundary()
        {
            List<Hy3DPrintModel> oModelList = Get3DView().GetPrintModels(false);
            for (int i = 0; i < oModelList.Count; i++)
            {
                oModelList[i].UpdateBoundary();
            }

            SetDirtyBoundaryState();
        }

        /// <summary>
        /// for Nozzle including Platform names change when selecting Model Panel
        /// </summary>
        public void UpdateModelName(bool isRemove = true)
        {
            // Later calls remove the panel first so the view never holds it twice; the constructor
            // passes false because the panel has not been added yet.
            if (isRemove)
            {
                m_Hy3DView.Remove(m_ModelNamePanel);
            }

            // The first line comes from the device nickname and the second from its full name,
            // each passed through SeparateDeviceName.
            string firstLine = GalleDex.SeparateDeviceName(GalleDex.GetDeviceNickName(HyOptionManager.GetInstance().PrintSetting.SelectedDevice));
            string secondLine = GalleDex.SeparateDeviceName(GalleDex.GetDeviceName(HyOptionManager.GetInstance().PrintSetting.SelectedDevice, true));
            
            m_ModelNamePanel.SetText(firstLine + "\n" + secondLine);
            m_Hy3DView.AddModel(m_ModelNamePanel);
        }

        public void Test()
        {
            List<Hy3DPrintModel> list = Get3DView().GetPrintModels(false);

            RHVector3 test1 = HyMath.TransformVector(list[0].ModelviewMat, new RHVector3(10, 0, -10));

            Hy3DUtil.DistinguishPointInOutOfModel(list[0], test1, 3, false);
        }

        /// <summary>
        /// Active only when the material uses a fixed wall begin angle. Deleting models or
        /// returning to modeling shows the start-angle indicator. Preview, slicing and printing
        /// hide it but keep it. Layer control and the support editor hide it while args[0] is true.
        /// </summary>
        public void AdaptiveShowsStartLayerUI(HyCommandType eCommand, object[] args)
        {
            if (!(HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF).UseFixedWallBeginAngle)
            {
                return;
            }

            switch (eCommand)
            {
                case HyCommandType.CMD_MODEL_DELETE:
                case HyCommandType.CMD_MODEL_DELETE_ALL:
                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
                    SetLayerStartPositionSelectMode(true, true);
                    if (null != m_CircularIndicator)
                    {
                        m_CircularIndicator.UpdateShape();
                    }
                    break;
                case HyCommandType.CMD_MODEL_PREVIEW_STARTED:
                case HyCommandType.CMD_VIEW_SLICING:
                case HyCommandType.CMD_COMM_PRINTING_STARTED:
                    SetLayerStartPositionSelectMode(false, false);
                    break;
                case HyCommandType.CMD_VIEW_MODELING:
                    SetLayerStartPositionSelectMode(true, true);
                    break;
                case HyCommandType.CMD_VIEW_LAYER_CONTROL:
                case HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE:
                    bool bEnabled = (bool)args[0];
                    SetLayerStartPositionSelectMode(!bEnabled, false);
                    break;
                case HyCommandType.CMD_CHANGED_AUTO_POSITION_PRIME_TOWER:
                    m_Hy3DView.IsAutoPositionPrimeTower = (bool)args[0];
                    break;
                case HyCommandType.CMD_VIEW_SHADED_EDGE:
                case HyCommandType.CMD_VIEW_SHADED_POINT:
                    break;
            }
        }

        /// <summary>
        /// Shows or hides the circular start-angle indicator; with no print models it is always
        /// hidden. When shown, it is created once, hooked to angle changes, added to the view if
        /// missing, and synced to the material angle. When hidden, it is removed from the view and
        /// released only when bDeleteModel is true; otherwise a later show reuses it.
        /// </summary>
        public void SetLayerStartPositionSelectMode(bool bModeEnabled, bool bDeleteModel = true)
        {
            Hy3DView oView = Get3DView();
            if (oView.GetPrintModels(false).Count == 0)
            {
                bModeEnabled = false;
            }

            if (bModeEnabled)
            {
                HyMaterial_FFF oMaterial = null;
                if (null == m_CircularIndicator)
                {
                    m_CircularIndicator = new Hy3DCircularIndicator(this, "LAYER_SEL_INDICATOR", Manipulator.TransformProperty);
                    m_CircularIndicator.ValueChanged += m_CircularIndicator_ValueChanged;
                    oMaterial = HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF;
                    m_CircularIndicator.Angle = oMaterial.FixedWallBeginAngle;
                }
                if (!Enumerable.Contains<Hy3DModel>(oView, m_CircularIndicator))
                {
                    oView.AddModel(m_CircularIndicator);
                }
                oMaterial = HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF;
                m_CircularIndicator.Angle = oMaterial.FixedWallBeginAngle;
            }
            else
            {
                if (Enumerable.Contains<Hy3DModel>(oView, m_CircularIndicator))
                {
                    oView.Remove(m_CircularIndicator);
                }
                if (null != m_CircularIndicator && bDeleteModel)
                {
                    m_CircularIndicator.ValueChanged -= m_CircularIndicator_ValueChanged;
                    m_CircularIndicator.Release();
                    m_CircularIndicator = null;
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Writes the angle to the material as an integer, saves the settings, and marks the G-code
        /// dirty.
        /// </summary>
        private void m_CircularIndicator_ValueChanged(object sender, Hy3DCircularIndicatorAngleChangedEargs e)
        {
            (HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF).FixedWallBeginAngle = (int)e.ChangedValue;
            HyJsonSettingManager.GetInstance().SaveExist();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
        }

        /// <summary>
        /// When another model takes over the highlight, the previous model's icon is hidden;
        /// passing null changes nothing.
        /// </summary>
        public void SetHighlightModel(Hy3DPrintModel printModel)
        {
            if (null != printModel)
            {
                if (null != mHighlightModel && mHighlightModel != printModel)
                {
                    mHighlightModel.HideIcon(null, null);
                }
                mHighlightModel = printModel;
            }
        }

        /// <summary>
        /// A merged parent is split back into its children at their pre-merge positions, under free
        /// names, and the parent is removed. Otherwise the mesh is cut into parts by
        /// Hy3DUtil.SeparateModel; when there is more than one part, each becomes a new print model
        /// numbered from 1 and the source model is removed. Returns true on either kind of split,
        /// and false when there is nothing to split or an exception occurs.
        /// </summary>
        public bool SeparatePrintModel(Hy3DPrintModel model)
        {
            try
            {
                if (model.ChildCount > 0)
                {
                    model.Position.X = 0f;
                    model.Position.Y = 0f;
                    Hy3DView oView = Get3DView();
                    for (int i = 0; i < model.ChildCount; i++)
                    {
                        Hy3DPrintModel oChild = model.GetChildByIndex(i) as Hy3DPrintModel;
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_RESET_REQ);
                        oChild.MergedModel = Hy3DPrintModel.MergeState.None;
                        oChild.Selected = true;
                        oChild.UpdateBoundary();
                        oChild.Position = oChild.PreMergePosition;
                    }
                    for (int i = 0; i < model.ChildCount; i++)
                    {
                        Hy3DPrintModel oChild = model.GetChildByIndex(i) as Hy3DPrintModel;
                        oChild.Parent = null;

                        oChild.Name = oView.GetFreeModelName(oChild.Name);
                        oView.AddModel(oChild);
                    }
                    oView.RemovePrintModel(model);
                    return true;
                }

                SimpleMesh[] parts = Hy3DUtil.SeparateModel(model.AsSimpleMesh());
                if (parts.Length > 1)
                {
                    Hy3DView oView = Get3DView();
                    for (int i = 0; i < parts.Length; i++)
                    {
                        Hy3DPrintModel oPart = new Hy3DPrintModel(this, "unknown_printModel");
                        oPart.SetModel(parts[i], model.Name, parts[i].mBoundary.Center, i + 1);
                        oView.AddModel(oPart);
                    }
                    oView.RemovePrintModel(model);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Combines two or more models under a new parent. Each model's origin center is rotated
        /// and scaled into place; these centers are summed onto the parent's OriginCenter and
        /// divided by the count. Each child is positioned relative to that result: from a zero
        /// start, centers (0,0,0) and (10,0,0) give (5,0,0) and child positions of −5 and +5 in X.
        /// The parent's box takes every shifted vertex, the children leave the view, and the parent
        /// is placed at the bed center, landed and selected.
        /// </summary>
        public bool MergePrintModel(List<Hy3DPrintModel> models)
        {
            if (models.Count > 1)
            {
                try
                {
                    HyDeviceBase oDevice = HyOptionManager.GetInstance().Current.Device;
                    RHVector3 bedCenter = new RHVector3(oDevice.BedWidth / 2f, oDevice.BedDepth / 2f, 0f);
                    Hy3DView oView = Get3DView();
                    List<RHVector3> centers = new List<RHVector3>();

                    for (int i = 0; i < models.Count; i++)
                    {
                        Vector3 center = new Vector3(models[i].OriginCenter.X, models[i].OriginCenter.Y, models[i].OriginCenter.Z);
                        Vector3 scale = new Vector3(models[i].Scale.X, models[i].Scale.Y, models[i].Scale.Z);
                        Matrix4 transform = models[i].RotMatrix * Matrix4.Scale(scale);
                        center = Vector3.Transform(center, transform);
                        centers.Add(new RHVector3(center.X, center.Y, center.Z));
                    }

                    // With "[Merged]A" and "[Merged]A(2)" present, the new name is "[Merged]A(3)".
                    Hy3DPrintModel oMerged = new Hy3DPrintModel(this, oView.GetFreeModelName("[Merged]" + models[0].Name));
                    for (int i = 0; i < models.Count; i++)
                    {
                        oMerged.OriginCenter = oMerged.OriginCenter.Add(centers[i]);
                    }
                    oMerged.OriginCenter = oMerged.OriginCenter.Div((float)models.Count);

                    savePosition.Clear();
                    for (int i = 0; i < models.Count; i++)
                    {
                        // Positions before the merge are kept so that SeparatePrintModel can
                        // restore them.
                        models[i].PreMergePosition = new RHVector3(models[i].Position.X, models[i].Position.Y, models[i].Position.Z);
                    }

                    for (int i = 0; i < models.Count; i++)
                    {
                        float[] vertices = models[i].Mesh.GetVertices();
                        RHVector3 center = centers[i];
                        models[i].Landable = true;
                        models[i].Position.X = center.X - oMerged.OriginCenter.X;
                        models[i].Position.Y = center.Y - oMerged.OriginCenter.Y;
                        models[i].Position.Z = center.Z - oMerged.OriginCenter.Z;

                        for (int v = 0; v < vertices.Length; v += 3)
                        {
                            RHVector3 point = new RHVector3();
                            point.X = center.X - oMerged.OriginCenter.X + vertices[v];
                            point.Y = center.Y - oMerged.OriginCenter.Y + vertices[v + 1];
                            point.Z = center.Z - oMerged.OriginCenter.Z + vertices[v + 2];
                            oMerged.BBox.Add(point);
                        }

                        models[i].Selected = false;
                        models[i].Parent = oMerged;
                        oMerged.AddChild(models[i]);
                        oView.Remove(models[i]);
                        models[i].Pickable = true;
                        models[i].MergedModel = Hy3DPrintModel.MergeState.Child;
                    }

                    oMerged.UpdateBoundary();
                    oMerged.Position = bedCenter;
                    oMerged.MergedModel = Hy3DPrintModel.MergeState.Parent;
                    oMerged.Pickable = true;
                    oMerged.Landable = true;
                    oMerged.MergeLand();
                    oView.AddModel(oMerged);
                    oMerged.Selected = true;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Groups two or more models under a parent placed at the mean of their positions, with
        /// each child keeping its offset from it. From a zero start, positions (0,0,0) and
        /// (20,10,0) give a group at (10,5,0) and offsets of (−10,−5,0) and (10,5,0).
        /// </summary>
        public bool GroupPrintModel(List<Hy3DPrintModel> models)
        {
            if (models.Count > 1)
            {
                Hy3DView oView = Get3DView();
                RHVector3 groupCenter = new RHVector3();
                foreach (Hy3DPrintModel oModel in models)
                {
                    groupCenter.X += oModel.Position.X;
                    groupCenter.Y += oModel.Position.Y;
                    groupCenter.Z += oModel.Position.Z;
                }
                groupCenter = groupCenter.Div((float)models.Count);

                Hy3DPrintModel oGroup = new Hy3DPrintModel(this, oView.GetFreeModelName("[Grouped]" + models[0].Name));
                oGroup.Position = groupCenter;
                foreach (Hy3DPrintModel oModel in models)
                {
                    oModel.Position = oModel.Position.Sub(groupCenter);
                    oModel.Selected = false;
                    oModel.Pickable = true;
                    oModel.GroupedModel = Hy3DPrintModel.GroupedState.Child;
                    oGroup.AddChild(oModel);
                    oView.Remove(oModel);
                }
                oGroup.UpdateBoundary();
                oGroup.Pickable = true;
                oGroup.GroupedModel = Hy3DPrintModel.GroupedState.Parent;
                oView.AddModel(oGroup);
                oGroup.Selected = true;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each child gets back its world position as group position plus offset, loses the group
        /// flag, takes a free name and rejoins the view selected; the emptied group is then
        /// removed.
        /// </summary>
        public bool UnGroupPrintModel(Hy3DPrintModel model)
        {
            if (model.ChildCount > 0)
            {
                Hy3DView oView = Get3DView();
                for (int i = 0; i < model.ChildCount; i++)
                {
                    Hy3DPrintModel oChild = model.GetChildByIndex(i) as Hy3DPrintModel;
                    oChild.GroupedModel = Hy3DPrintModel.GroupedState.None;
                    oChild.Selected = true;
                    oChild.UpdateBoundary();
                    oChild.Position = model.Position.Add(oChild.Position);
                    oChild.Parent = null;

                    oChild.Name = oView.GetFreeModelName(oChild.Name);
                    oView.AddModel(oChild);
                }
                oView.RemovePrintModel(model);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_RESET_REQ);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts a 15 ms Windows Forms timer, only once, that refreshes the continuous bar and
        /// repaints; its ticks run on the UI thread.
        /// </summary>
        public void RePaintTimer()
        {
            if (null == m_Timer)
            {
                m_Timer = new System.Windows.Forms.Timer();
                m_Timer.Interval = 15;
                m_Timer.Tick += RePaint;
                m_Timer.Start();
            }
        }

        /// <summary>
        /// Stops the timer; a later RePaintTimer call creates a new one.
        /// </summary>
        public void StopPaintTimer()
        {
            if (null != m_Timer)
            {
                m_Timer.Stop();
                m_Timer = null;
            }
        }

        /// <summary>
        /// Calls gl.Invalidate directly, bypassing this control's one-per-frame gate.
        /// </summary>
        private void RePaint(object sender, EventArgs args)
        {
            m_ContiBar.Update();
            gl.Invalidate();
        }

        public void SetIsAutoPrimeTowerPosition(bool value)
        {
            m_Hy3DView.IsAutoPositionPrimeTower = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the GL control with OpenTK's GraphicsMode(32, 16, 8, 2), meaning 32-bit color,
        /// 16-bit depth, 8-bit stencil and 2 samples, with VSync off. It routes the control's
        /// paint, mouse, key and resize events to this control's handlers, and hooks Load to
        /// OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            GraphicsMode graphicsMode = new GraphicsMode(32, 16, 8, 2);
            this.gl = new HyOpenGL(graphicsMode);
            this.SuspendLayout();
            // 
            // gl
            // 
            this.gl.BackColor = System.Drawing.Color.Black;
            this.gl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gl.Location = new System.Drawing.Point(0, 0);
            this.gl.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.gl.Name = "gl";
            this.gl.Size = new System.Drawing.Size(830, 504);
            this.gl.TabIndex = 2;
            this.gl.VSync = false;
            this.gl.Paint += new System.Windows.Forms.PaintEventHandler(this.OnGlPaint);
            this.gl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.gl.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.gl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.gl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.gl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.gl.Resize += new System.EventHandler(this.OnResize);
            // 
            // Hy3DControl
            // 
            this.Controls.Add(this.gl);
            this.Name = "Hy3DControl";
            this.Size = new System.Drawing.Size(830, 504);
            this.Load += new System.EventHandler(this.OnLoad);
            this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.ResumeLayout(false);
        }
    }
}
