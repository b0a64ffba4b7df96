/*
 * Hosts an OpenGL control inside a WinForms form and renders a 3D view of print models, with a
 * camera, a full-screen background quad and a manipulator. The constructor builds the GL control,
 * view, camera, background and manipulator, and the Load handler marks the form ready. Each paint
 * runs under the mObj lock: it refreshes model boundary state if it is dirty, sets lights and
 * camera, clears the buffers, draws the background, loads the projection and look-at matrices, and
 * draws the view. CaptureModel renders one model under a temporary camera, holding mObj2, and
 * reads the pixels back into a bitmap. A resize checks the GL version once, rebuilds the
 * projection and broadcasts a SCREEN_RESIZE event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using Ralrabex.UIs.UIComponents;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using Ralrabex.Engine3D.Model3D;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Zalnotra2015;
using Ralrabex.UIs.UIComponents.FilamentMoverComponents;
using System.Threading;
using Ralrabex.UIs.CompilerComponents.Converter;
using Ralrabex.Hy3DGraphics;
using Ralrabex.UIs.CompilerComponents.PrintSpeedPlanner;
using Zalnotra2015.Properties;

namespace ElreVan
{
    public class HyFrmGL_Render : Form
    {
        /// <summary>
        /// Values are bit flags: None is zero and Raft occupies the lowest bit.
        /// </summary>
        public enum HyAsyncRenderEventFlag
        {
            RenderFlag_None = 0,
            RenderFlag_Raft = 0x01,
        }

        /// <summary>
        /// Cleared by CheckGlVersion when the reported version is below 1.4. The constructor and
        /// OnLoad stop early when it is false.
        /// </summary>
        private bool m_bGLSupport = true;

        private bool m_bRenderViewVisible = false;
        public HyOpenGL gl;
        /// <summary>
        /// LookAt and Perspective are rebuilt by SetupViewport. ModelView is read back from GL on
        /// every paint and used by GetHitPointOnFloor.
        /// </summary>
        public OpenTK.Matrix4 LookAt;
        public OpenTK.Matrix4 Perspective;
        public OpenTK.Matrix4 ModelView;
        private Hy3DCam m_3DCam;

        private bool m_bGlVersionChecked = false;

        /// <summary>
        /// Near and far planes are fixed at 1 and 1,000,000 by SetupViewport. The two heights are
        /// the frustum heights at the near plane and at the camera distance.
        /// </summary>
        public float nearDist;
        public float farDist;
        public float aspectRatio;
        public float nearHeight;
        public float midHeight;

        private Hy3DView m_Hy3DView;
        /// <summary>
        /// Guards painting and Get3DView. Monitor locks are reentrant, so OnGlPaint can call
        /// Get3DView while it already holds this lock.
        /// </summary>
        public readonly object mObj = new object();
        /// <summary>
        /// Set by OnLoad. Painting and DrawModel do nothing until then.
        /// </summary>
        private bool loaded = false;

        private Hy3DModel mBg;

        public bool updateCuts = false;

        private bool configureSettings = false;

        /// <summary>
        /// Starts true so that the first paint computes model boundary state.
        /// </summary>
        private bool mDirtyModelBoundaryState = true;
        /// <summary>
        /// Three points in the z = 0 plane that define the floor triangle for hit testing.
        /// </summary>
        private RHVector3[] mFloorFace = new RHVector3[3];
        private Hy3DManipulator mManipulator;
        /// <summary>
        /// Serializes CaptureModel so that only one capture at a time draws and reads pixels.
        /// </summary>
        private readonly object mObj2 = new object();

        private System.ComponentModel.IContainer components = null;

        public event Hy3DEventHandler EventResize;

        
        /// <summary>
        /// The GL control must exist before Scale is called and before the view and camera are
        /// built, since both are given this form.
        /// </summary>
        public HyFrmGL_Render()
        {            
            InitializeComponent();
            AddGLView();
            // Returning here leaves m_Hy3DView null, so OnGlPaint and DrawModel do nothing.
            if (!m_bGLSupport) return;
            gl.Scale(new SizeF(this.Width, this.Height));
            Applicable3DFeatures.DRAW_METHOD = Hy3DOglAux.DetectDrawingMethod();   

            // 3D View initialization.
            m_Hy3DView = new Hy3DView(this);

            m_Hy3DView.autoupdateable = true;
            m_Hy3DView.EventPrintModelPropertyChanged += OnPrintModelPropertyChanged;
            m_Hy3DView.Event3DViewChanged += On3DViewChanged;

            m_3DCam = new Hy3DCam(this);
            SetCameraDefaults();
            m_3DCam.OrientIsometric();

            // Set Background object.
            OpenTK.Graphics.Color4 oBgColor = convertColor(HyMiretoConstant.Theme.GL_BACK_COLOR);
            // The background is a quad in screen mode that covers the clip-space square from -1 to
            // 1. Depth testing and lighting are off, so it never hides the models drawn after it.
            mBg = new Hy3DModel(this, "background", 0);
            mBg.Mesh.DrawMode = BeginMode.Quads;
            // Four corners (-1,1), (-1,-1), (1,-1), (1,1) at z = 0, in drawing order for Quads.
            float[] va = { -1.0f, 1.0f, 0.0f, -1.0f, -1.0f, 0.0f, 1.0f, -1.0f, 0.0f, 1.0f, 1.0f, 0.0f };
            mBg.SetColor(new Hy3DColor(oBgColor.R, oBgColor.G, oBgColor.B, oBgColor.A));
            mBg.Mesh.SetVertices(va);
            mBg.Mesh.UseDrawingTwoSides = true;
            mBg.Mesh.ReceiveLight = false;
            mBg.Mesh.UseDepthTest = false;
            mBg.UseScreenMode = true;

            mManipulator = new Hy3DManipulator(this);

            // Adding the manipulator to the view as a model makes it drawn and gives it the events
            // that are delivered to every model.
            m_Hy3DView.AddModel(mManipulator);
            
            mFloorFace[0] = new RHVector3(-1.0f, 0, 0);
            mFloorFace[1] = new RHVector3(1.0f, 0, 0);
            mFloorFace[2] = new RHVector3(1.0f, 1.0f,0);

            Hy3DMesh.BackFaceColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_BACKFACE_COLOR);
        }

        public int ScreenWidth => gl.Width;

        public int ScreenHeight => gl.Height;

        private void SetCameraDefaults()
        {
            SetDefaultCamera(ref m_3DCam);
        }

        /// <summary>
        /// Hooked to the form's Load event in InitializeComponent.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            if (!m_bGLSupport) return;

            if (configureSettings)
            {
                try
                {
                    // Trims the version string to its first token, then to major.minor. For
                    // example, "3.3.0 extra" becomes "3.3.0", then "3.3".
                    string oglVersion = GL.GetString(StringName.Version);
                    oglVersion = oglVersion.Trim();
                    int nIdx = oglVersion.IndexOf(" ");
                    if (nIdx > 0)
                    {
                        oglVersion = oglVersion.Substring(0, nIdx);
                    }

                    nIdx = oglVersion.IndexOf('.');
                    if (nIdx > 0)
                    {
                        nIdx = oglVersion.IndexOf('.', nIdx + 1);
                        if (nIdx > 0)
                        {
                            oglVersion = oglVersion.Substring(0, nIdx);
                        }
                    }

                    string[] extensions = GL.GetString(StringName.Extensions).Split(' ');
                    // VBO use is reset and then enabled only if it is listed. The frame buffer and
                    // occlusion flags are only ever set here, never cleared.
                    Applicable3DFeatures.USE_VBOS = false;
                    foreach (string ext in extensions)
                    {
                        if (ext.Equals("GL_ARB_vertex_buffer_object"))
                            Applicable3DFeatures.USE_VBOS = true;

                        if (ext.Equals("GL_ARB_framebuffer_object"))
                            Applicable3DFeatures.USE_FrameBuffer = true;

                        if( ext.Equals("GL_ARB_occlusion_query"))
                            Applicable3DFeatures.USE_OCCLUSION_QUERY = true;
                    }

                    GL.ClearColor(Color.Black);
                    GL.ShadeModel(OpenTK.Graphics.OpenGL.ShadingModel.Smooth);
                }
                catch (Exception)
                {
       
                }

                configureSettings = false;    
            }
            // From here on, paints are allowed to draw, and the viewport reflects the current
            // control size.
            loaded = true;
            SetupViewport();
            GL.ClearStencil(0);
        }

        /// <summary>
        /// Makes the form fully transparent before changing its visibility, so it can be shown
        /// without being seen.
        /// </summary>
        public void SetVisible(bool bVisible)
        {
            this.Opacity = 0;
            base.SetVisibleCore(bVisible);
        }

        void On3DViewChanged(bool updateManipulator)
        {
            if (updateManipulator)
            {
                // The manipulator is repositioned before it is bound to the current selection,
                // then the form repaints.
                Manipulator.UpdateManipulatorPosition();

                Manipulator.SetModels(Get3DView().GetSelectedModels());
            }
            Invalidate();
        }

        void OnPrintModelPropertyChanged(object sendr, Type type, object value, bool changed)
        {
            if (changed)
            {
                // Invalidate(true) also invalidates child controls, which makes the docked GL
                // control repaint.
                Invalidate(true);
            }
        }

        public OpenTK.Graphics.Color4 convertColor(System.Drawing.Color col)
        {
            // R, G, B and A are bytes here, so OpenTK's byte overload scales each 0–255 channel to
            // a 0–1 float.
            return new OpenTK.Graphics.Color4(col.R, col.G, col.B, col.A);
        }

        public void UpdateManipulator()
        {
            Manipulator.SetModels(Get3DView().GetSelectedModels());
        }

        public void SetDirtyBoundaryState()
        {
            mDirtyModelBoundaryState = true;
        }
        /// <summary>
        /// Transforms the floor triangle into eye space with the ModelView read by the last paint.
        /// It intersects the ray toward point with that plane through TriangleCollision, which
        /// fills outPoint. The hit is then mapped back with the inverse matrix, so results reflect
        /// the last painted camera.
        /// </summary>
        public RHVector3 GetHitPointOnFloor(RHVector3 point)
        {
            if (mFloorFace == null) return new RHVector3(0, 0, 0);
            RHVector3[] face3 = new RHVector3[3];
            RHVector3 outPoint = new RHVector3();
            for (int i = 0; i < 3; i++)
            {
                face3[i] = HyMath.TransformVector(ModelView, mFloorFace[i]);
            }            
            HyMath.TriangleCollision(point, new RHVector3(), face3, outPoint);
            return HyMath.TransformVector(Matrix4.Invert(ModelView), outPoint);
        }

        public void AddGLView()
        {
            // 32-bit color, 16-bit depth, 8-bit stencil and 4 samples. The stencil bits back the
            // stencil clear done on each paint.
            GraphicsMode mode = new GraphicsMode(32, 16, 8, 4);
            gl = new HyOpenGL(mode);
            
            this.gl.BackColor = System.Drawing.Color.Black;
            this.gl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gl.Location = new System.Drawing.Point(0, 0);
            this.gl.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.gl.Name = "gl";
            this.gl.Size = new System.Drawing.Size(830, 504);
            this.gl.TabIndex = 2;
            this.gl.VSync = false;
            // Paint and Resize are hooked on the GL control, not on the form.
            this.gl.Paint += new System.Windows.Forms.PaintEventHandler(this.OnGlPaint);
            this.gl.Dock = DockStyle.Fill;
            this.gl.Resize += new System.EventHandler(this.OnResize);
            this.Controls.Add(this.gl);
        }

        public Hy3DManipulator Manipulator => mManipulator;

        /// <summary>
        /// Called on every paint, so light colors follow the current options.
        /// </summary>
        public void AddLights()
        {
            Hy3DOglAux.SetLightAttribute(LightName.Light0, HYExtentions.toGLColor(HyColorOption.Light_Ambient),
                                                     HYExtentions.toGLColor(HyColorOption.Light_Diffuse),
                                                     HYExtentions.toGLColor(HyColorOption.Light_Specular));
            
            GL.Enable(EnableCap.Light0);
            GL.Enable(EnableCap.Lighting);
        }

        public Hy3DCam GetCamera()
        {
            return m_3DCam;
        }

        public void UpdateModelBoundaryState()
        {
            List<Hy3DPrintModel> models = Get3DView().GetPrintModels(false);
            // Every model is reset before any is updated, because each update takes the whole
            // list. Merging the two loops would let a later model's stale state affect earlier
            // ones.
            foreach (Hy3DPrintModel model in models)
            {
                model.ResetCurrentStlState();
            }
            foreach (Hy3DPrintModel model in models)            
            {
                model.UpdateModelState(models);
            }
            Manipulator.UpdateManipulatorPosition();
        }

        /// <summary>
        /// Step order matters: boundary state, lights and camera come first, then clear and
        /// background, then the camera matrices are loaded, and only then is the view drawn.
        /// </summary>
        public void OnGlPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (m_Hy3DView == null) return;

            try
            {
                lock (mObj)
                {
                    if (!loaded) return;
                    if (mDirtyModelBoundaryState)
                    {
                        UpdateModelBoundaryState();
                        mDirtyModelBoundaryState = false;
                    }
                    AddLights();
                    GetCamera().UpdateCamera();
                    gl.MakeCurrent();
                    GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit | ClearBufferMask.StencilBufferBit);

                    DrawBackground();
                    // The background is drawn before the camera matrices are loaded because it is
                    // in screen mode. SetupViewport then sets the projection and look-at for the
                    // models.
                    SetupViewport();

                    // Captures the current model-view matrix for later floor hit tests.
                    GL.GetFloat(GetPName.ModelviewMatrix, out ModelView); 
                    
                    Get3DView().Draw(false);
                }
            }
            catch (System.Exception exc)
            {
                // Exceptions are only printed, so a failed paint shows a partial frame. updateCuts
                // is reset either way.
                System.Console.WriteLine(exc);
            }
            updateCuts = false;
        }

        public void SetDefaultCamera(ref Hy3DCam cam)
        {
            cam.ViewCenter = new RHVector3(0, 0, 0);
            // This is 1.6 times the diagonal of a 300 cube: sqrt(270000) ≈ 519.6, so the default
            // distance is ≈ 831.4 and the minimum distance is ≈ 0.83.
            cam.defaultDistance = 1.6f * (float)Math.Sqrt(300 * 300 * 3);
            cam.minDistance = 0.001 * cam.defaultDistance;
            
        }

        public void MoveModelCenter(Hy3DPrintModel pm)
        {
            // (150, 150) is the middle of the 300-wide area used for scaling and the camera.
            pm.MoveCenter(150, 150);
            UpdateModelBoundaryState();
            this.Invalidate();
        }

        /// <summary>
        /// Renders one print model under a temporary camera, so m_3DCam is untouched, and the next
        /// paint's SetupViewport restores the normal view. The cast throws for non-print models;
        /// that is caught and printed. The model is scaled and moved for real, so callers must undo
        /// it, as CaptureModel does with SaveMotion and RollbackMotion.
        /// </summary>
        public void DrawModel(Hy3DModel model, Hy3DColor bgColor)
        {
            if (m_Hy3DView == null || model == null) return;
            try
            {
                if (!loaded) return;

                Hy3DPrintModel pm = (Hy3DPrintModel)model;
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
                Hy3DColor oldBgColor = mBg.GetColor();
                mBg.SetColor(bgColor);
                DrawBackground();
                Hy3DCam cam = new Hy3DCam(this);
                SetDefaultCamera(ref cam);
                
                // Scales the model to the largest size that fits a 300 cube before fitting the
                // camera to its bounding box.
                float selectionScale = Hy3DUtil.CalcMaximumModelScale(new RHVector3(300, 300, 300), pm, 0);
                pm.MultRSMatrix(Matrix4.Scale(selectionScale));
                pm.MakeBoundarybox(null);
                pm.UpdateBoundingBox();
                // Reference models keep their position, and only other print models are
                // re-centered.
                if (!(model is Hy3DPrintModelRef))
                    MoveModelCenter(pm);
                cam.OrientIsometricWithoutFitPrinter();
                cam.FitBoundingBox(pm.BoundingBox);
                SetupViewport(cam);

                Hy3DColor oldColor = pm.GetColor();
                Hy3DColor newColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_SCREENSHOT_COLOR);
                pm.SetColor(newColor);

                pm.ClearForceRefresh();
                bool boundary = pm.VisibleBoundary;
                bool uiName = pm.VisibleUIName;
                // Boundary and name are hidden only for this drawing, then put back along with the
                // model and background colors.
                pm.VisibleBoundary = false;
                pm.VisibleUIName = false;
                pm.Mesh.ReceiveLight = true;
                pm.CaptureDrawing(newColor, false);                
                pm.VisibleBoundary = boundary;
                pm.VisibleUIName = uiName;

                pm.SetColor(oldColor);
                mBg.SetColor(oldBgColor);
                pm.SetForceRefresh();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

            }
        }
        /// <summary>
        /// Returns null when the model is null, when it already has a bitStream, or when the drawn
        /// area is empty. Otherwise it returns the captured pixels, letterboxed to rtBound when
        /// that size is non-zero.
        /// </summary>
        public Bitmap CaptureModel(Hy3DModel model, Hy3DColor bgColor = null, Rectangle rtBound = default(Rectangle))
        {
            if (model == null) return null;
            if (model.bitStream != null) return null;  // bit stream should be always added to model
            if (bgColor == null)
                bgColor = new Hy3DColor(HyMiretoConstant.Theme.GL_CAPTURED_BACK_COLOR);
            
            Hy3DPrintModel pm = (Hy3DPrintModel)model;

            // The static selected-border flag is turned off for the capture and restored after
            // drawing.
            bool saved = Hy3DPrintModel.UseSelectedBorder;
            if (saved)
                Hy3DPrintModel.UseSelectedBorder = false;

            Monitor.Enter(mObj2);

            // Saves the model's transform so that the scaling and move done by DrawModel can be
            // rolled back.
            pm.SaveMotion();

            Hy3DPrintModel.UseSinkObject = false;
            DrawModel(pm, bgColor);
            Hy3DPrintModel.UseSinkObject = true;

            Hy3DPrintModel.UseSelectedBorder = saved;

            Bitmap captured;
            Rectangle drawingArea = pm.GetDrawingArea();

            // Negative origins are clamped to 0, while width and height are left as they were.
            drawingArea.X = (drawingArea.X < 0) ? 0 : drawingArea.X;
            drawingArea.Y = (drawingArea.Y < 0) ? 0 : drawingArea.Y;
            if (drawingArea.Width == 0 || drawingArea.Height == 0)
            {
                // Both return paths roll back the motion, rebuild the bounding box and release
                // mObj2.
                pm.RollbackMotion();
                pm.MakeBoundarybox(null);
                pm.UpdateBoundingBox();
                Monitor.Exit(mObj2);
                return null;
            }

            pm.RollbackMotion();

            pm.MakeBoundarybox(null);
            pm.UpdateBoundingBox();

            pm.MakeBoundarybox(null);
            int captureHeight = Screen.PrimaryScreen.Bounds.Height;

            Rectangle rtCaptureArea = drawingArea;
            // Format24bppRgb stores bytes as blue, green, red, which matches reading with Bgr and
            // UnsignedByte.
            captured = new Bitmap(drawingArea.Width, drawingArea.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            BitmapData colorBitMapData = captured.LockBits(new Rectangle(0, 0, captured.Width, captured.Height), ImageLockMode.ReadWrite, captured.PixelFormat);
            GL.ReadPixels(rtCaptureArea.Left, rtCaptureArea.Top, rtCaptureArea.Width, rtCaptureArea.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgr, PixelType.UnsignedByte, colorBitMapData.Scan0);
            captured.UnlockBits(colorBitMapData);

            Monitor.Exit(mObj2);

            // GL rows start at the bottom, and Rotate180FlipX equals a vertical flip, so the image
            // comes out upright.
            captured.RotateFlip(RotateFlipType.Rotate180FlipX);

            if (rtBound.Width != 0 && rtBound.Height != 0)
                captured = GalleDex.GetScaledBitmapWithLetterBox(captured, rtBound.Width, rtBound.Height, bgColor.AsColor());

            return captured;
        }

        public void UnPrepareClippingModelView()
        {
            // Turns clipping off, resets its position, removes the children of the print model
            // base and restores each model's display color.
            Hy3DPrintModel.ClippingView = false;
            Hy3DPrintModel.ClippingPosition = 0;
            Get3DView().PrintModelBase.RemoveAllChild();
            RestoreClippingModelView();
        }

        public void RestoreClippingModelView()
        {
            foreach (Hy3DModel model in Get3DView().GetPrintableModelEnumerator(false))
            {
                if (model is Hy3DPrintModel)
                {
                    (model as Hy3DPrintModel).RestoreDisplayColor();
                }
            }
        }

        private void DrawBackground()
        {
            mBg.Draw(false);
        }

        /// <summary>
        /// Parses the first space-separated token of the version string with System.Version. For
        /// example, "1.3" compares below "1.4" and marks GL as unsupported. It runs only once, from
        /// the first resize.
        /// </summary>
        private void CheckGlVersion()
        {
            string version = GL.GetString(StringName.Version);
            string[] versions = version.Split(' ');
            Version gl2 = new Version(versions[0]);
            Version gl1_4 = new Version("1.4");
            if (gl2 < gl1_4)
                m_bGLSupport = false;

            m_bGlVersionChecked = true;
        }

        public void ReturnToDefaultMode()
        {
            // Leaving any other draw mode first stops orienting, then switches back to model mode.
            if (HyModeManager.GetInstance().DrawMode!= Hy3DDrawMode.DRAW_MODE_MODEL)
            {
                StopOrientingModel();
                HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
            }
        }
        public void StopOrientingModel()
        {
            
        }

        public void UpdateDisplayNormal(Hy3DColor oNormalColor, Hy3DEventArg e = null)
        {
            
        }

        /// <summary>
        /// Width and height are passed in arg and arg1. Resize subscribers hear first, then every
        /// model in the view, then the form repaints.
        /// </summary>
        private void OnResize(object sender, System.EventArgs e)
        {
            if (!m_bGlVersionChecked) CheckGlVersion();
            SetupViewport();

            Hy3DEventArg ev = new Hy3DEventArg(Hy3DEvent.SCREEN_RESIZE, default(Point), new RHVector3(), MouseButtons.None);
            ev.arg = ScreenWidth;
            ev.arg1 = ScreenHeight;
            if (EventResize != null) EventResize(sender, ev);
            DeliverEventToAll3DModel(ev);
            Invalidate(true);
        }

        private void SetupViewport()
        {
            SetupViewport(m_3DCam);
        }

        private void DeliverEventToAll3DModel(Hy3DEventArg e)
        {
            Hy3DView view = Get3DView();
            if (view != null)
            {
                foreach (Hy3DModel model in view)
                {
                    model.DeliverEvent(e, true);
                }
            }
        }

        public Hy3DView Get3DView()
        {
            // Reads the view under mObj so it is not taken in the middle of a paint on another
            // thread.
            lock(mObj)
                return m_Hy3DView;
        }

        /// <summary>
        /// Treats camera.angle as half the vertical field of view in radians. For example, angle
        /// 0.5 gives fovy 1.0, and tan(0.5) ≈ 0.546, so at distance 100 midHeight ≈ 109.3. An 830
        /// by 504 control gives an aspect ratio of about 1.647.
        /// </summary>
        private void SetupViewport(Hy3DCam camera)
        {
            try
            {
                int w = gl.Width;
                int h = gl.Height;
                GL.Viewport(0, 0, w, h);

                GL.MatrixMode(MatrixMode.Projection);

                double dist = camera.distance;
                nearDist = 1.0f;
                farDist = 1000000.0f;

                midHeight = 2 * (float)Math.Tan(camera.angle) * (float)dist;
                nearHeight = 2 * (float)Math.Tan(camera.angle) * (float)nearDist;
                aspectRatio = (float)w / (float)h;
                double fovy = camera.angle * 2;
                Perspective = Matrix4.CreatePerspectiveFieldOfView((float)fovy, aspectRatio, nearDist, farDist);

                GL.LoadMatrix(ref Perspective);

                RHVector3 eye = camera.CameraPosition;
                RHVector3 center = camera.ViewCenter;
                // The up vector is +Z, so the print floor lies in the XY plane.
                LookAt = Matrix4.LookAt((float)eye.X, (float)eye.Y, (float)eye.Z, (float)center.X, (float)center.Y, (float)center.Z, 0, 0, 1);

                GL.MatrixMode(MatrixMode.Modelview);
                GL.LoadMatrix(ref LookAt);
            }
            catch(Exception e)
            {
                Console.WriteLine(e);
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HyFrmGL_Context
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 440);
            this.Name = "HyFrmGL_Context";
            this.Text = "HyFrmGL_Context";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
