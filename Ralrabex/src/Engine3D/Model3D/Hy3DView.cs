/*
 * Holds a 3D scene's models in separate lists by kind: print models, slice visuals, UI models and
 * layer outlines, plus a raft, a support view, a base model and a prime tower. It draws them
 * according to the mode manager's current draw mode and reacts to that manager's mode changes by
 * switching rendering, clipping and face colouring. It also answers picking queries and handles
 * selection. It sizes and places the prime tower from JSON settings and writes the computed
 * position back to those settings. UpdatePrimeTower fills the tower height that
 * IntersectPrimeTower later reads.
 */
namespace Ralrabex.Engine3D.Model3D
{

    using Ralrabex.UICore;
    using OpenTK.Graphics.OpenGL;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
    using Ralrabex.Engine3D.ModelTemplate3D;
    using Ralrabex.ThirdParty.Json;
    using Ralrabex.UICore.JsonDefinition;

    /// <summary>
    /// Enumerates the print, slice and UI lists in that order; outlines, raft, support view, base
    /// model and prime tower are left out, and Count reports only the print list.
    /// </summary>
    public class Hy3DView : IEnumerable<Hy3DModel>
    {
        private Hy3DControl mControl;

        public onObjectMoved eventObjectMoved;
        public onObjectSelected eventObjectSelected;
        public OnPrintModelPropertyChanged EventPrintModelPropertyChanged;
        /// <summary>
        /// Raised with true for position-type changes (a MotionPosition property change,
        /// RemovePrintModel) and with false for every other notification.
        /// </summary>
        public On3DViewChanged Event3DViewChanged;
        public bool autoupdateable;
        public int slowCounter;
        public uint timeCall;
        public bool objectsSelected = false;

        /// <summary>
        /// Only AddModel fills this list, and it adds only Hy3DPrintModel instances; the unchecked
        /// casts to Hy3DPrintModel throughout this class rely on that.
        /// </summary>
        private List<Hy3DModel> m_ArrPrintModel;
        /// <summary>
        /// GetSliceModel returns the first entry, and Draw reads index 0 directly in the slice,
        /// print and overlay modes, so those modes expect at least one slice visual.
        /// </summary>
        private List<Hy3DModel> m_ArrSliceModel;
        private List<Hy3DModel> m_ArrUiModel;
        /// <summary>
        /// Indexed by layer number through SetLayerVisible; drawn only in layer-control mode and
        /// only while ReadyOutlines is set.
        /// </summary>
        private List<Hy3DModel> m_ArrOutLines;
        private bool ReadyOutlines;
        /// <summary>
        /// Drawn only in print mode, where Draw first lifts it to the slice visual's raft height.
        /// </summary>
        private Hy3DModel m_PrintModelBase;
        /// <summary>
        /// Set from outside through SetSupport; it may stay null, so picking and support-edit
        /// drawing check it first.
        /// </summary>
        private Hy3DSupportView m_Support;
        private Hy3DRaft m_Raft;

        public Hy3DView(Hy3DControl control)
        {
            mControl = control;

            m_ArrPrintModel = new List<Hy3DModel>();
            m_ArrSliceModel = new List<Hy3DModel>();
            m_ArrUiModel = new List<Hy3DModel>();
            m_ArrOutLines = new List<Hy3DModel>();
            // The base model is created once here and kept for the view's lifetime; only its Z
            // position changes, during print-mode drawing.
            this.m_PrintModelBase = new Hy3DModel(control, "noname_mesh", 0U);
            // Starts as a 10 by 10 by 10 white box at half opacity; UpdatePrimeTower later resizes
            // it from the prime_tower_size and prime_tower_wall_thickness settings.
            this.m_PrimeTower = new Hy3DPrimeTower(mControl, "prime_tower");
            ((Hy3DPrimeTower)this.m_PrimeTower).SetSize(10f, 10f, 10f);
            this.m_PrimeTower.SetColor(1f, 1f, 1f, 0.5f);
            // The mode manager is a singleton, so this subscription keeps the view reachable from
            // it until one of the unsubscriptions runs.
            HyModeManager.GetInstance().OnModeChange += new Ralrabex.UICore.HyEventModeChange(OnModeChange);
            // A fresh delegate built over the same instance method compares equal to the
            // subscribed one, so the removal in this lambda takes off the handler added above.
            if (control != null) control.Disposed += (s, e) => HyModeManager.GetInstance().OnModeChange -= new Ralrabex.UICore.HyEventModeChange(OnModeChange);
        }
        /// <summary>
        /// Disposing the control unsubscribes the view from the mode manager, whose event keeps
        /// it reachable until then; the finalizer unsubscribes it as well.
        /// </summary>
        ~Hy3DView()
        {
            HyModeManager.GetInstance().OnModeChange -= new Ralrabex.UICore.HyEventModeChange(OnModeChange);
        }
        public Hy3DControl Control
        {
            get { return mControl; }
            private set { mControl = value; }
        }

        public Hy3DModel PrintModelBase
        {
            get
            {
                return this.m_PrintModelBase;
            }
        }
        /// <summary>
        /// Controls whether the UI model named "Continuous_Bar" is drawn outside slice mode; in
        /// slice mode Draw always skips it.
        /// </summary>
        public bool ContinuousState
        {
            get
            {
                return this.m_isContiState;
            }
            set
            {
                this.m_isContiState = value;
            }
        }
        // prime tower [s]
        Hy3DModel m_PrimeTower = null;
        public Hy3DModel GetPrimeTower { get { return m_PrimeTower; } }

        /// <summary>
        /// Raw tower height computed by UpdatePrimeTower, before the 10 minimum applied for
        /// drawing; IntersectPrimeTower builds its box from this unfloored value.
        /// </summary>
        float m_primeTowerHeight = 0f;
        /// <summary>
        /// While true, UpdatePrimeTowerPosition moves the tower beside the models; while false, it
        /// leaves the position as it is.
        /// </summary>
        bool m_isAutoPositionPrimeTower = true;
        public bool IsAutoPositionPrimeTower
        {
            get { return m_isAutoPositionPrimeTower; }
            set { m_isAutoPositionPrimeTower = value; }
        }
        /// <summary>
        /// Set once UpdateDetailOption has run the automatic placement for a dual-extruder setup,
        /// and cleared whenever the setup stops being dual, so the placement runs again when it
        /// becomes dual.
        /// </summary>
        bool m_initPrimeTower = false;
        bool m_isContiState = false;
        /// <summary>
        /// True when the last UpdateDetailOption read a settings position different from the
        /// tower's current one.
        /// </summary>
        bool m_isPrimeTowerChangePos = false;
        /// <summary>
        /// Packs every print model, hidden ones included, as a rectangle into a packer limited to
        /// the platform's X and Y size, then tries to add the candidate model. The result is false
        /// if any rectangle, existing or new, cannot be placed. Each rectangle is the model's
        /// footprint rounded up to whole millimetres, plus a 3 mm margin on every side.
        /// </summary>
        public bool isEnoughSpace(Hy3DPrintModel model)
        {
            RHVector3 platformCenter = HyOptionManager.GetInstance().Current.Device.PlatformDimension;
            List<Hy3DPrintModel> getModels = this.GetPrintModels(false);
            // The packer starts at 1 by 1 and grows on each add, up to the w by h limit passed
            // with that add.
            RectPacker packer = new RectPacker(1, 1);
            int margin = 3; //여유공간 3mm          
            float w = platformCenter.X;
            float h = platformCenter.Y;

            float zeroX = this.mControl.PlatformOrg.X;
            float zeroY = this.mControl.PlatformOrg.Y;
            bool result = true;

            //프린트모델 갯수
            for (int i = 0; i < getModels.Count(); i++)
            {
                // Example: a model 20.3 wide and 10 deep becomes a 27 by 16 rectangle, because 2
                // times 3 plus the ceiling of 20.3, which is 21, gives 27, and 2 times 3 plus 10
                // gives 16.
                float rectWidth = 2 * margin + (int)Math.Ceiling(getModels[i].Width);
                float rectHeight = 2 * margin + (int)Math.Ceiling(getModels[i].Depth);
                bool isInside = packer.addAtEmptySpotAutoGrow(new PackerRect(0, 0, (int)rectWidth, (int)rectHeight, getModels[i]), (int)w, (int)h);
                // Stops at the first model that does not fit; the candidate is still offered to
                // the packer afterwards, but the result stays false.
                if (isInside == false)
                {
                    result = false;
                    break;
                }
            }

            float rectWidth2 = 2 * margin + (int)Math.Ceiling(model.Width);
            float rectHeight2 = 2 * margin + (int)Math.Ceiling(model.Depth);
            //배치시킨것을 포함하지 않았으면
            bool isInside2 = packer.addAtEmptySpotAutoGrow(new PackerRect(0, 0, (int)rectWidth2, (int)rectHeight2, model), (int)w, (int)h);
            if (isInside2 == false)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Handler for the mode manager's change event; it returns false and changes nothing when
        /// no slice visual has been added. Otherwise it starts or ends the G-code visual on
        /// entering or leaving slice mode. It clears stale G-code, resets face colouring when
        /// leaving orient-on-surface, and stores the new mode in the slice visual. It then sets the
        /// shared mesh rendering mode and clipping for that mode and marks the layer as dirty.
        /// </summary>
        private bool OnModeChange(object sender, Ralrabex.UICore.Hy3DDrawMode ePrevMode, Ralrabex.UICore.Hy3DDrawMode eCurrentMode)
        {
            Hy3DSliceVisual sliceObj = this.GetSliceModel();
            if (sliceObj == null)
            {
                return false;
            }

            if (ePrevMode != eCurrentMode)
            {
                Hy3DSliceVisual tmpSliceObj = this.GetSliceModel();

                // Leaving slice mode ends the slice visual before any other step runs.
                if (ePrevMode == Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SLICE)
                {
                    tmpSliceObj.EndVisual();
                }

                if (eCurrentMode == Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SLICE)
                {
                    // The visual restarts only when returning to slice mode from the overlay mode
                    // with no G-code path loaded; any other way into slice mode leaves it as it
                    // is.
                    if (ePrevMode == Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY)
                    {
                        if (string.IsNullOrEmpty(HySliceManager.GetInstance().GCodePath))
                        {
                            tmpSliceObj.StartVisual();
                        }
                    }
                }
            }
            if (eCurrentMode == Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SLICE)
            {
                // Runs even when the mode did not change, so re-selecting slice mode also drops
                // G-code that has gone dirty.
                if (sliceObj.IsDirtyGCode)
                {
                    this.ClearGCodeVisual();
                }
            }
            if (sliceObj.DrawMode == Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE)
            {
                if (sliceObj.DrawMode != eCurrentMode)
                {
                    foreach (Hy3DModel m in m_ArrPrintModel)
                    {
                        ((Hy3DPrintModel)m).Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.MESH;

                        List<Hy3DNode> children = m.GetAllChild();
                        for (int k = 0; k < children.Count; k++)
                        {
                            if (children[k] is Hy3DPrintModel)
                            {
                                ((Hy3DPrintModel)children[k]).Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.MESH;
                            }
                        }
                    }
                }
            }
            sliceObj.DrawMode = eCurrentMode;
            switch (eCurrentMode)
            {
                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_MODEL:
                    // MeshRenderingMode is static, so the change applies to every Hy3DPrintModel
                    // at once.
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    this.Control.UnPrepareClippingModelView();
                    // The cast requires the current material to be an HyMaterial_FFF; any other
                    // material type throws InvalidCastException here on entering model mode.
                    if (((HyMaterial_FFF)HyOptionManager.GetInstance().Current.Material).UseFixedWallBeginAngle)
                    {
                        Control.SetLayerStartPositionSelectMode(true, true);
                    }
                    break;
                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_PRINT:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    // Print and layer-control modes prepare clipping with true, and the overlay
                    // mode prepares it with false; the model, edge and point modes undo it.
                    this.Control.PrepareClippingModelView(true);
                    break;
                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SLICE:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    break;
                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                    this.Control.PrepareClippingModelView(true);
                    break;
                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY:
                    this.Control.PrepareClippingModelView(false);
                    break;
                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.ShadedEdge;
                    this.Control.UnPrepareClippingModelView();
                    break;
                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.ShadedPoint;
                    this.Control.UnPrepareClippingModelView();
                    break;
                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                    foreach (Hy3DModel m in m_ArrPrintModel)
                    {
                        if (m is Hy3DPrintModel)
                        {
                            Hy3DPrintModel printModel = (Hy3DPrintModel)m;

                            printModel.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;
                            // Every model and descendant is repainted per face with the theme's
                            // base colour, so earlier face colours do not carry into this mode.
                            Hy3DColor color = new Hy3DColor(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.MODEL_ORIENTONSURFACE_BASECOLOR);
                            printModel.Mesh.ClearAllFaceColor(color);

                            List<Hy3DNode> children = m.GetAllChild();
                            for (int k = 0; k < children.Count; k++)
                            {
                                if (children[k] is Hy3DPrintModel)
                                {
                                    Hy3DPrintModel childrenPrintModel = (Hy3DPrintModel)children[k];

                                    childrenPrintModel.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;
                                    childrenPrintModel.Mesh.ClearAllFaceColor(color);
                                }
                            }
                        }
                    }
                    break;
            }
            // Marked dirty for every handled mode change, including a change to the same mode.
            sliceObj.DirtyLayer = true;
            return true;
        }
        /// <summary>
        /// Sets a draw mode directly, without going through the mode manager, and applies a smaller
        /// version of OnModeChange's updates. Leaving orient-on-surface resets only top-level
        /// models, not their children. Slice mode undoes clipping, edge and point modes leave
        /// clipping alone, and the overlay mode has no case. Orient-on-surface colours only the
        /// top-level meshes. Nothing happens when no slice visual exists.
        /// </summary>
        public void SetDrawMode(Ralrabex.UICore.Hy3DDrawMode eDrawMode)
        {
            Hy3DSliceVisual sliceObj = this.GetSliceModel();
            if (sliceObj == null)
            {
                return;
            }

            if (sliceObj.DrawMode == Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE)
            {
                if (sliceObj.DrawMode != eDrawMode)
                {
                    foreach (Hy3DModel m in m_ArrPrintModel)
                    {
                        ((Hy3DPrintModel)m).Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.MESH;
                    }
                }
            }

            sliceObj.DrawMode = eDrawMode;

            switch (eDrawMode)
            {
                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_MODEL:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    this.Control.UnPrepareClippingModelView();
                    break;

                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_PRINT:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    this.Control.PrepareClippingModelView(true);
                    break;

                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SLICE:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    this.Control.UnPrepareClippingModelView();
                    break;

                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                    this.Control.PrepareClippingModelView(true);
                    break;

                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.ShadedEdge;
                    break;

                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.ShadedPoint;
                    break;

                case Ralrabex.UICore.Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                    foreach (Hy3DModel m in m_ArrPrintModel)
                    {
                        if (m is Hy3DPrintModel)
                        {
                            Hy3DPrintModel printModel = (Hy3DPrintModel)m;

                            printModel.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;
                            Hy3DColor color = new Hy3DColor(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.MODEL_ORIENTONSURFACE_BASECOLOR);
                            printModel.Mesh.ClearAllFaceColor(color);
                        }
                    }
                    break;
            }
            sliceObj.DirtyLayer = true;
        }

        /// <summary>
        /// SupportView 추가
        /// </summary>
        /// <param name="oSupport"></param>
        public void SetSupport(Hy3DSupportView oSupport)
        {
            m_Support = oSupport;
        }

        /// <summary>
        /// Maps a print model's property change to Event3DViewChanged: MotionPosition raises true
        /// and MotionRotation raises false even when changed is false. Any other name raises false
        /// only when changed is set. Every call is then forwarded unchanged to
        /// EventPrintModelPropertyChanged.
        /// </summary>
        private void OnPropertyChangedEvent(object sender, string name, Type type, Object value, bool changed)
        {
            if (Event3DViewChanged != null)
            {
                if (name.Equals("MotionPosition"))
                {
                    Event3DViewChanged(true);
                }
                else if (name.Equals("MotionRotation"))
                {
                    Event3DViewChanged(false);
                }
                else if (changed)
                {
                    Event3DViewChanged(false);
                }
            }

            if (EventPrintModelPropertyChanged != null)
            {
                EventPrintModelPropertyChanged(sender, name, type, value, changed);
            }
        }

        /// <summary>
        /// 외부에서 Hy3DModel 을 줄때 해당 객체 형에 따라서 객체 리스트에 추가한다.
        /// 밖에서 모델 dropping 한다.
        /// </summary>
        /// <param name="oModel"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void AddModel(Hy3DModel oModel)
        {
            if (oModel == null)
            {
                return;
            }

            // Print models are tested first and subscribed to property changes; any other model
            // that is not a slice visual lands in the UI list.
            if (oModel is Hy3DPrintModel)
            {
                (oModel as Hy3DPrintModel).PropertyChangeEvent += OnPropertyChangedEvent; //3d model 속성
                m_ArrPrintModel.Add(oModel as Hy3DPrintModel);
            }
            else if (oModel is Hy3DSliceVisual)
            {
                m_ArrSliceModel.Add(oModel as Hy3DSliceVisual);
            }
            else
            {
                m_ArrUiModel.Add(oModel);
            }

            // Raised with false after every non-null add, whatever list received the model.
            if (Event3DViewChanged != null)
            {
                Event3DViewChanged(false);
            }
        }

        public Hy3DPrintModel GetLastPrintModel()
        {
            // The last model added or kept, since additions append; null when there are no print
            // models.
            if (m_ArrPrintModel.Count > 0) return m_ArrPrintModel[m_ArrPrintModel.Count - 1] as Hy3DPrintModel;
            return null;
        }

        // raft
        public Hy3DRaft GetRaft()
        {
            return m_Raft;
        }
        public void SetRaft(Hy3DRaft raft)
        {
            m_Raft = raft;
        }
        /// <summary>
        /// Drawn before the print models in every mode that shows the raft, so the models are
        /// rendered after it.
        /// </summary>
        private void DrawRaft(bool pickingMode)
        {
            if (m_Raft != null)
            {
                m_Raft.Draw(pickingMode);
            }
        }

        public IEnumerable<Hy3DModel> GetPrintModelEnumerator()
        {
            foreach (Hy3DModel m in m_ArrPrintModel)
            {
                yield return m;
            }
        }
        /// <summary>
        /// Only the first slice visual is returned, even if several were added.
        /// </summary>
        public Hy3DSliceVisual GetSliceModel()
        {
            if (m_ArrSliceModel.Count > 0) return m_ArrSliceModel[0] as Hy3DSliceVisual;
            return null;
        }
        public IEnumerable<Hy3DModel> GetSelectedPrintModelEnumerator()
        {
            foreach (Hy3DModel m in m_ArrPrintModel)
            {
                // Tests only top-level entries; selected children inside them are not yielded.
                if (m.Selected) yield return m;
            }
        }

        // 특정 모드 설정 상황에서만 출력 모델을 넘겨 주는 함수...
        public IEnumerable<Hy3DModel> GetPrintableModelEnumerator(bool includeRaft = false)
        {
            foreach (Hy3DModel m in m_ArrPrintModel)
            {
                if (m.Visible)
                {
                    yield return m;
                }
            }
            if (includeRaft && m_Raft != null)
            {
                yield return m_Raft;
            }
        }

        public IEnumerable<Hy3DModel> GetUiModelEnumerator()
        {
            foreach (Hy3DModel m in m_ArrUiModel)
            {
                yield return m;
            }
        }

        public int SelectedPrintModelCount
        {
            get
            {
                // Counts through GetSelectedModels, so it reflects what each entry's
                // GetSelectedModel returns, unlike SelectedPrintableModelCount, which looks only
                // at top-level entries.
                return GetSelectedModels().Count;
            }
        }

        public int SelectedPrintableModelCount
        {
            get
            {
                int nCount = 0;
                foreach (Hy3DModel m in m_ArrPrintModel)
                {
                    // Only models that are both selected and Printable count.
                    if (m.Selected && (m as Hy3DPrintModel).Printable)
                    {
                        nCount++;
                    }
                }
                return nCount;
            }
        }
        /// <summary>
        /// Returns at once when prime_tower_enable is off or the setup is not dual-extruder; the
        /// non-dual return also clears m_initPrimeTower. With auto positioning on and models
        /// present, it takes the smallest left and front edge over all footprints. It then puts the
        /// tower's centre half a tower width plus 5 mm beyond both edges. The tower's current X and
        /// Y are then written into the position settings, even when no models exist.
        /// </summary>
        public void UpdatePrimeTowerPosition()
        {
            HyDefSettingOverrides isUsedPrime = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_enable", "0");
            if (!isUsedPrime.GetValueAsBool()) return;
            if (!ReadyToDualExtruder())
            {
                m_initPrimeTower = false;
                return;
            }
            if (!IsAutoPositionPrimeTower) return;

            if (m_ArrPrintModel.Count > 0)
            {
                // int.MaxValue acts as a start that any real edge is below, so the first footprint
                // always sets both minima.
                double minX = int.MaxValue;
                double minY = int.MaxValue;

                foreach (Hy3DPrintModel model in m_ArrPrintModel)
                {
                    if (model.ChildCount > 0)
                    {
                        List<Hy3DNode> children = model.GetAllChild();
                        RHVector3 parentPos = model.Position;
                        foreach (Hy3DPrintModel child in children)
                        {
                            // For a model with children, each child's half size is taken from the
                            // parent's position, not from the child's own position.
                            if (minX > parentPos.X - child.BBox.Size.X / 2.0f)
                            {
                                minX = parentPos.X - child.BBox.Size.X / 2.0f;
                            }
                            if (minY > parentPos.Y - child.BBox.Size.Y / 2.0f)
                            {
                                minY = parentPos.Y - child.BBox.Size.Y / 2.0f;
                            }
                        }
                    }
                    else
                    {
                        if (minX > model.Position.X - model.BBox.Size.X / 2.0f)
                        {
                            minX = model.Position.X - model.BBox.Size.X / 2.0f;
                        }
                        if (minY > model.Position.Y - model.BBox.Size.Y / 2.0f)
                        {
                            minY = model.Position.Y - model.BBox.Size.Y / 2.0f;
                        }
                    }
                }

                HyDefSettingOverrides SettingOverrides = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_size", "0");
                float width = 0f;
                if (SettingOverrides != null)
                {
                    width = SettingOverrides.GetValueAsSingle();
                }

                // Example: with minX 20 and a tower width of 10, X becomes 20 minus 5 minus 5,
                // which is 10. The tower's edge at 15 then sits 5 mm short of the nearest model
                // edge.
                m_PrimeTower.Position.X = (float)minX - width / 2.0f - 5;
                m_PrimeTower.Position.Y = (float)minY - width / 2.0f - 5;
            }

            HyDefSettingOverrides xOverride = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_position_x", "0");
            HyDefSettingOverrides yOverride = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_position_y", "0");
            if (xOverride != null)
            {
                // Writing back lets the next UpdateDetailOption read the same position and see no
                // change.
                xOverride.SetUserValue(m_PrimeTower.Position.X);
            }
            if (yOverride != null)
            {
                yOverride.SetUserValue(m_PrimeTower.Position.Y);
            }
        }
        /// <summary>
        /// Recomputes the tower from settings. The height is the lower of two maxima, the top of
        /// models whose ExtrudeInfo is 0 and the top of the rest. The tower is given the configured
        /// width and wall thickness, at least 10 tall, and rests on Z = 0. It then runs
        /// UpdatePrimeTowerPosition for X and Y. The height is kept from the last run when there
        /// are no print models.
        /// </summary>
        public void UpdatePrimeTower()
        {
            HyDefSettingOverrides isUsedPrime = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_enable", "0");
            if (!isUsedPrime.GetValueAsBool()) return;
            if (!ReadyToDualExtruder())
            {
                m_initPrimeTower = false;
                return;
            }

            if (m_ArrPrintModel.Count > 0)
            {
                double modelHeight = 0;
                double supportHeight = 0;
                foreach (Hy3DPrintModel model in m_ArrPrintModel)
                {
                    if (model.ChildCount > 0)
                    {
                        double parentZPos = model.Position.Z;
                        List<Hy3DNode> children = model.GetAllChild();
                        foreach (Hy3DPrintModel child in children)
                        {
                            // A child's top is its zMax moved by the parent Z minus the child's
                            // half zMax less its own Z. Example: parent Z 5, child zMax 20 and
                            // child Z 3 give 7, then a shift of -2, so a top of 18.
                            double modelZPos = child.BBox.zMax / 2.0f - child.Position.Z;
                            double zPos = parentZPos - modelZPos;
                            if (child.ExtrudeInfo == 0)
                            {
                                if (child.BBox.zMax + zPos > modelHeight) modelHeight = child.BBox.zMax + zPos;
                            }
                            else
                            {
                                if (child.BBox.zMax + zPos > supportHeight) supportHeight = child.BBox.zMax + zPos;
                            }
                        }
                    }
                    else
                    {
                        if (model.ExtrudeInfo == 0)
                        {
                            if (model.BBox.zMax > modelHeight) modelHeight = model.BBox.zMax;
                        }
                        else
                        {
                            if (model.BBox.zMax > supportHeight) supportHeight = model.BBox.zMax;
                        }
                    }
                }

                // Taking the smaller maximum means the tower grows only as high as both groups
                // reach. Example: tops of 40 and 25 give 25; if every model has ExtrudeInfo 0, the
                // other maximum stays 0 and the height is 0.
                double towerHeight = modelHeight < supportHeight ? modelHeight : supportHeight;
                m_primeTowerHeight = (float)towerHeight;
            }

            HyDefSettingOverrides widthOverride = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_size", "0");
            HyDefSettingOverrides thicknessOverride = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_wall_thickness", "0");

            float width = 0f;
            float thickness = 0f;
            if (widthOverride != null)
            {
                width = widthOverride.GetValueAsSingle();
            }
            if (thicknessOverride != null)
            {
                thickness = thicknessOverride.GetValueAsSingle();
            }
            float towerHeight2 = m_primeTowerHeight;
            // Drawing uses at least 10, so a computed height of 0 still gives a 10-tall tower,
            // while m_primeTowerHeight keeps the raw value.
            if (towerHeight2 < 10)
            {
                towerHeight2 = 10;
            }

            ((Hy3DPrimeTower)m_PrimeTower).SetSize(width, width, towerHeight2);
            ((Hy3DPrimeTower)m_PrimeTower).SetThickness(thickness);

            // The tower is positioned by its centre, so half its height puts its base on Z = 0.
            m_PrimeTower.Position.Z = towerHeight2 / 2.0f;

            UpdatePrimeTowerPosition();
        }
        /// <summary>
        /// Applies the prime tower position from settings to the tower and flags whether it moved.
        /// The first time the setup is dual, it runs the automatic placement once. When the control
        /// is ready, it rebuilds the tower only if the position did not change, then repaints.
        /// </summary>
        public void UpdateDetailOption()
        {
            float posX = 0f, posY = 0f;
            HyDefSettingOverrides overrideX = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_position_x", "0");
            HyDefSettingOverrides overrideY = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_position_y", "0");
            if (overrideX != null)
            {
                // The valid values are read, so out-of-range user input does not reach the tower
                // position.
                posX = overrideX.GetValidValueAsSingle();
            }
            if (overrideY != null)
            {
                posY = overrideY.GetValidValueAsSingle();
            }
            if (m_PrimeTower.Position.X != posX || m_PrimeTower.Position.Y != posY)
            {
                m_isPrimeTowerChangePos = true;
            }
            else
            {
                m_isPrimeTowerChangePos = false;
            }
            m_PrimeTower.Position.X = posX;
            m_PrimeTower.Position.Y = posY;

            if (!ReadyToDualExtruder())
            {
                m_initPrimeTower = false;
            }
            else
            {
                if (!m_initPrimeTower)
                {
                    m_initPrimeTower = true;
                    UpdatePrimeTowerPosition();
                }
            }
            //preview창 실시간 반영
            if (Control.ReadyForUpdate == true)
            {
                // Skipping UpdatePrimeTower on a position change keeps the position just read,
                // because UpdatePrimeTower ends with UpdatePrimeTowerPosition, which overwrites X
                // and Y while auto positioning is on.
                if (m_isPrimeTowerChangePos == false)
                {
                    UpdatePrimeTower();
                }
                Control.Invalidate(false);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void RemovePrintModel(Hy3DModel oModel)
        {
            // The model is first detached from any top-level model that holds it as a child, then
            // removed from the top level if it is one. A model found in neither place leaves the
            // lists unchanged, but the event is still raised.
            foreach (Hy3DModel m in m_ArrPrintModel)
            {
                m.RemoveChild(oModel);
            }
            m_ArrPrintModel.Remove(oModel);

            if (Event3DViewChanged != null)
            {
                Event3DViewChanged(true);
            }
        }


        /// <summary>
        /// Removes the model from the first list that holds it, in print, outline, slice, UI order;
        /// no change event is raised, and no child lists are searched.
        /// </summary>
        public void Remove(Hy3DModel model)
        {
            if (m_ArrPrintModel.Remove(model)) return;
            if (m_ArrOutLines.Remove(model)) return;
            if (m_ArrSliceModel.Remove(model)) return;
            if (m_ArrUiModel.Remove(model)) return;
        }

        public int Count
        {
            get
            {
                return m_ArrPrintModel.Count;
            }
        }

        public IEnumerator<Hy3DModel> GetEnumerator()
        {
            foreach (Hy3DModel m in m_ArrPrintModel) yield return m;
            foreach (Hy3DModel m in m_ArrSliceModel) yield return m;
            foreach (Hy3DModel m in m_ArrUiModel) yield return m;
        }

        /// <summary>
        /// The non-generic enumerator yields the same three lists in the same order as the generic
        /// one.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            foreach (Hy3DModel m in m_ArrPrintModel) yield return m;
            foreach (Hy3DModel m in m_ArrSliceModel) yield return m;
            foreach (Hy3DModel m in m_ArrUiModel) yield return m;
        }

        /// <summary>
        /// Asks each top-level model in the print, slice and UI lists, then each support child, to
        /// resolve the picking id; the first hit wins. An id that matches none of these returns the
        /// raft whenever one is set, so null comes back only when no raft exists.
        /// </summary>
        public Hy3DModel GetPicking3DModel(uint pickingId)
        {
            foreach (Hy3DModel m in m_ArrPrintModel)
            {
                Hy3DModel m2 = m.GetModel(pickingId);
                if (null != m2) return m2;
            }

            foreach (Hy3DModel m in m_ArrSliceModel)
            {
                Hy3DModel m2 = m.GetModel(pickingId);
                if (null != m2) return m2;
            }

            foreach (Hy3DModel m in m_ArrUiModel)
            {
                Hy3DModel m2 = m.GetModel(pickingId);
                if (null != m2) return m2;
            }

            //Raft || Support
            if (m_Support != null)
            {
                foreach (Hy3DNode m in m_Support.GetChildList())
                {
                    Hy3DModel m2 = ((Hy3DModel)m).GetModel(pickingId);
                    if (null != m2) return m2;
                }
            }

            if (m_Raft != null) return m_Raft;

            return null;
        }

        public void SetSelectModel(Hy3DModel model)
        {
            model.Selected = true;
        }
        /// <summary>
        /// Selecting all marks only top-level print models, while clearing uses GetSelectedModels
        /// and so covers every model it returns. The raft is always left unselected in both cases.
        /// </summary>
        public void SetSelectModelAll(bool bState)
        {
            if (bState == true)
            {
                foreach (Hy3DModel m in m_ArrPrintModel)
                {
                    m.Selected = bState;
                }
            }
            else
            {
                List<Hy3DPrintModel> models = GetSelectedModels();
                for (int k = 0; k < models.Count; k++)
                {
                    models[k].Selected = bState;
                }
            }

            if (m_Raft != null) m_Raft.Selected = false;
        }
        public void AddSelectedModel(Hy3DModel model)
        {
            bool enabled = true;
            model.Selected = enabled;
        }

        public void ToggleSelection(Hy3DModel model)
        {
            bool enabled = (model.Selected == false);
            model.Selected = enabled;
        }

        /// <summary>
        /// Collects each top-level model's GetSelectedModel results. Cast throws
        /// InvalidCastException while enumerating if any returned model is not a Hy3DPrintModel.
        /// </summary>
        public List<Hy3DPrintModel> GetSelectedModels()
        {
            List<Hy3DPrintModel> oArrModel = new List<Hy3DPrintModel>();
            foreach (Hy3DModel m in m_ArrPrintModel)
            {
                List<Hy3DModel> selModels = m.GetSelectedModel();

                oArrModel.AddRange(selModels.Cast<Hy3DPrintModel>());
            }
            return oArrModel;
        }
        public int GetSelectedModelsCnt()
        {
            int retVal = 0;
            foreach (Hy3DModel m in m_ArrPrintModel)
            {
                retVal += m.GetSelectedModel().Count();
            }
            return retVal;
        }

        /// <summary>
        /// Looks only at descendants returned by GetAllChild, so a selected top-level model with no
        /// selected children adds nothing.
        /// </summary>
        public List<Hy3DPrintModel> GetSelectedChildModels()
        {
            List<Hy3DPrintModel> oArrModel = new List<Hy3DPrintModel>();
            foreach (Hy3DModel m in m_ArrPrintModel)
            {
                List<Hy3DNode> children = m.GetAllChild();
                for (int k = 0; k < children.Count; k++)
                {
                    if (children[k] is Hy3DPrintModel)
                    {
                        Hy3DPrintModel printModel = (Hy3DPrintModel)children[k];

                        if (printModel.Selected == true)
                        {
                            oArrModel.Add(printModel);
                        }
                    }
                }
            }
            return oArrModel;
        }
        public List<Hy3DPrintModel> GetPrintModels(bool visibleOnly = false)
        {
            List<Hy3DPrintModel> getModels = new List<Hy3DPrintModel>();

            foreach (Hy3DModel m in m_ArrPrintModel)
            {
                // && binds tighter than ||, so this reads as (visibleOnly and Visible) or not
                // visibleOnly: every model is kept when visibleOnly is false.
                if (visibleOnly && m.Visible == true || visibleOnly == false)
                {
                    getModels.Add((Hy3DPrintModel)m);
                }
            }

            return getModels;
        }

        /// <summary>
        /// The name a model joining the print models takes: strName, or when a print model has it,
        /// strName + "(n)" with the first free n from 2. With "A" and "A(2)" present, "A" gives "A(3)".
        /// </summary>
        public string GetFreeModelName(string strName)
        {
            string strFree = strName;
            // Only top-level print models are compared, by exact, case-sensitive string equality.
            for (int n = 2; m_ArrPrintModel.Exists(m => m.Name == strFree); n++)
            {
                strFree = strName + "(" + n + ")";
            }
            return strFree;
        }

        //오브젝트 들 에서 탑 오브젝트를 찾는다.
        public void FindHighestModel()
        {
            int size = m_ArrPrintModel.Count;
            float highBBox = 0.0f;
            int index = 0;


            //목적: 리스트 객체들을 순회하며 BBox 값을 얻는 것이다.
            for (int i = 0; i < size; i++)
            {
                Hy3DPrintModel currentPrintModel = m_ArrPrintModel[i] as Hy3DPrintModel;

                //자식이 있는지 체크
                if (currentPrintModel.ChildCount > 0)
                {
                    //자식들 다 순회하면서 가상을 피하고 zmax값 중에서 제일 높은 것을 찾음.
                    //그리고 해당 자식이 있는 배열의 인덱스를 저장한다.
                    foreach (Hy3DPrintModel child in currentPrintModel.GetAllChild())
                    {
                        if (highBBox < child.BBox.zMax)
                        {
                            highBBox = (float)child.BBox.zMax;
                            index = i;
                        }
                    }
                }
                else
                {
                    if (highBBox < currentPrintModel.BBox.zMax)
                    {
                        highBBox = (float)currentPrintModel.BBox.zMax;
                        index = i;
                    }
                }
            }

            //가장 높은것에 체크를하고 나머지는 체크를 해제한다. 체크<->체크해제 해주는 과정 필요
            for (int i = 0; i < size; i++)
            {
                Hy3DPrintModel currentPrintModel = m_ArrPrintModel[i] as Hy3DPrintModel;

                if (i == index)
                {
                    currentPrintModel.Highest = true;
                }
                else
                {
                    currentPrintModel.Highest = false;
                }
            }
        }


        /// <summary>
        /// True only for a selected top-level entry; a selected child nested inside one returns
        /// false.
        /// </summary>
        public bool IsSelected(Hy3DModel m)
        {
            foreach (Hy3DModel selected in m_ArrPrintModel)
            {
                if (m == selected && selected.Selected) return true;
            }
            return false;
        }
        /// <summary>
        /// Hides the previous layer's outline before showing the next one, so passing the same
        /// index for both leaves that layer visible.
        /// </summary>
        public void SetLayerVisible(int nPrevIndex, int nNextIndex)
        {
            this.SetLayerVisible(nPrevIndex, false);
            this.SetLayerVisible(nNextIndex, true);
        }

        public void SetLayerVisible(int nIdx, bool bState)
        {
            // Negative or out-of-range indices are ignored.
            if (nIdx < 0) return;
            if (m_ArrOutLines.Count > nIdx)
            {
                m_ArrOutLines[nIdx].Visible = bState;

            }
        }
        /// <summary>
        /// Draws the scene for the mode manager's current mode. Model-type modes show the raft and
        /// all print models. Layer control shows the raft, visible models and, conditionally, slice
        /// visuals and outlines. Slice and overlay modes show the slice visuals, and print mode
        /// shows the slice visuals plus the base model. Support-edit mode draws the raft and
        /// support view. UI models follow outside slice mode, then the prime tower in the preview
        /// modes.
        /// </summary>
        public void Draw(bool pickingMode)
        {
            Hy3DDrawMode eDrawMode = HyModeManager.GetInstance().DrawMode;

            switch (eDrawMode)
            {
                case Hy3DDrawMode.DRAW_MODE_MODEL:
                case Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                case Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                // These modes draw every top-level print model, hidden ones included, as far as
                // this method goes.
                case Hy3DDrawMode.DRAW_MODE_STAGE_EDIT:
                    {
                        DrawRaft(pickingMode);
                        foreach (Hy3DModel m in m_ArrPrintModel)
                        {
                            m.Draw(pickingMode);
                        }
                        break;
                    }
                case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                    {
                        DrawRaft(pickingMode);
                        foreach (Hy3DModel m in GetPrintableModelEnumerator())
                        {
                            m.Draw(pickingMode);
                        }
                        // over an opened G-code file the layer control runs over the file's layers
                        if (GetSliceModel() != null && GetSliceModel().SourceIsFile)
                        {
                            foreach (Hy3DModel m in m_ArrSliceModel)
                            {
                                m.Draw(pickingMode);
                            }
                        }

                        if (ReadyOutlines)
                        {
                            foreach (Hy3DModel m in m_ArrOutLines)
                            {
                                m.Draw(pickingMode);
                            }
                        }
                    }
                    break;
                case Hy3DDrawMode.DRAW_MODE_SLICE:
                    {
                        DrawRaft(pickingMode);
                        // Slice mode draws the UI models itself, leaving out Continuous_Bar, and
                        // the loop after the switch is skipped for this mode, so each UI model is
                        // drawn once.
                        Hy3DSliceVisual sliceObj = m_ArrSliceModel[0] as Hy3DSliceVisual;
                        foreach (Hy3DModel m in m_ArrSliceModel)
                        {
                            m.Draw(pickingMode);
                        }
                        foreach (Hy3DModel m in m_ArrUiModel)
                        {
                            if (m.Name == "Continuous_Bar")
                            {
                                continue;
                            }
                            else
                            {
                                m.Draw(pickingMode);
                            }
                        }
                    }
                    break;
                case Hy3DDrawMode.DRAW_MODE_PRINT:
                    {
                        Hy3DSliceVisual sliceObj = m_ArrSliceModel[0] as Hy3DSliceVisual;
                        foreach (Hy3DModel m in m_ArrSliceModel)
                        {
                            m.Draw(pickingMode);
                        }

                        // The base model is raised to the slice visual's raft height on every
                        // print-mode draw, before it is drawn.
                        m_PrintModelBase.Position.Z = sliceObj.RaftHeight;
                        m_PrintModelBase.Draw(pickingMode);
                    }
                    break;
                case Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY:
                    {
                        DrawRaft(pickingMode);
                        foreach (Hy3DModel m in GetPrintableModelEnumerator())
                        {
                            m.Draw(pickingMode);
                        }
                        Hy3DSliceVisual sliceObj = m_ArrSliceModel[0] as Hy3DSliceVisual;

                        foreach (Hy3DModel m in m_ArrSliceModel)
                        {
                            m.Draw(pickingMode);
                        }
                    }
                    break;
                case Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT:
                    {
                        DrawRaft(pickingMode);
                        if (m_Support != null)
                        {
                            //임시적으로 선언되어있어 null일 수 있음.
                            m_Support.Draw(pickingMode);

                        }
                        break;
                    }
                default:
                    break;

            }
            if (eDrawMode != Hy3DDrawMode.DRAW_MODE_SLICE)
            {
                foreach (Hy3DModel m in m_ArrUiModel)
                {
                    // Continuous_Bar appears only while ContinuousState is set; all other UI
                    // models are drawn in every non-slice mode.
                    if (m.Name == "Continuous_Bar")
                    {
                        if (ContinuousState)
                        {
                            m.Draw(pickingMode);
                        }
                    }
                    else
                    {
                        m.Draw(pickingMode);
                    }
                }
            }
            // Preview
            if (eDrawMode == Hy3DDrawMode.DRAW_MODE_MODEL
                || eDrawMode == Hy3DDrawMode.DRAW_MODE_SHADED_EDGE
                || eDrawMode == Hy3DDrawMode.DRAW_MODE_SHADED_POINT)
            {
                //<< prime tower
                HyDefSettingOverrides Override_Enable = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_enable", "0");
                // ReadyToDualExtruder also rewrites the extruder flags in PrintSetting, so this
                // check does so on every preview draw. The tower is always drawn with picking off,
                // whatever pickingMode is.
                if (Override_Enable != null && ReadyToDualExtruder() && m_ArrPrintModel.Count > 0 && Override_Enable.GetValueAsBool())
                {
                    m_PrimeTower.Draw(false);
                }
                //>> prime tower
            }
        }

        public void ClearGCodeVisual()
        {
            Hy3DSliceVisual sliceModel = this.GetSliceModel();
            if (sliceModel != null)
            {
                sliceModel.Clear();
            }
        }

        /// <summary>
        /// Asks the settings manager which extruders the print models use and stores matching left
        /// and right flags in PrintSetting. It returns true only when both are used. Enum values
        /// not listed in the switch leave the flags unchanged.
        /// </summary>
        public bool ReadyToDualExtruder()
        {
            HyJsonSettingManager.ENUM_USED_EXTRUDER UsedExt = HyJsonSettingManager.GetInstance().IsUsedDualExtruder(m_ArrPrintModel);

            switch (UsedExt)
            {
                case HyJsonSettingManager.ENUM_USED_EXTRUDER.USED_ALL_EXTRUDER:
                    HyOptionManager.GetInstance().PrintSetting.LeftExtruder = true;
                    HyOptionManager.GetInstance().PrintSetting.RightExtruder = true;
                    break;
                // a single-extruder device prints with its one (left) extruder
                case HyJsonSettingManager.ENUM_USED_EXTRUDER.NOT_DUAL_EXTRUDER:
                case HyJsonSettingManager.ENUM_USED_EXTRUDER.USED_ONLY_LEFT_EXTRUDER:
                    HyOptionManager.GetInstance().PrintSetting.LeftExtruder = true;
                    HyOptionManager.GetInstance().PrintSetting.RightExtruder = false;
                    break;
                case HyJsonSettingManager.ENUM_USED_EXTRUDER.USED_ONLY_RIGHT_EXTRUDER:
                    HyOptionManager.GetInstance().PrintSetting.LeftExtruder = false;
                    HyOptionManager.GetInstance().PrintSetting.RightExtruder = true;
                    break;
            }

            return UsedExt == HyJsonSettingManager.ENUM_USED_EXTRUDER.USED_ALL_EXTRUDER;
        }

        /// <summary>
        /// Builds a box around the tower, with half the configured width in X and Y and half
        /// m_primeTowerHeight in Z. It returns true on the first top-level print model whose box
        /// intersects it. It returns false at once only when the enable setting exists and is off;
        /// a missing setting still runs the test. Example: a tower at (10, 10, 12.5), width 10 and
        /// height 25 spans 5 to 15, 5 to 15 and 0 to 25.
        /// </summary>
        public bool IntersectPrimeTower()
        {
            bool bRet = false;

            // 사용중인 프라임타워 여부를 따지지 않음으로 already false 초기화는 제외.
            HyDefSettingOverrides bEnable = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_enable", "0");
            if (bEnable != null && !bEnable.GetValueAsBool()) return bRet;

            float width = 0f;

            HyDefSettingOverrides SettingOverrides = HyJsonSettingManager.GetInstance().FindSetting("prime_tower_size", "0");
            if (SettingOverrides != null)
            {
                width = SettingOverrides.GetValueAsSingle();
            }

            // The box starts empty and grows to cover both corner points added below.
            RHBoundingBox RHBound = new RHBoundingBox(null);
            RHVector3 maxSize = m_PrimeTower.Position
                .Add(new RHVector3(width / 2, width / 2, m_primeTowerHeight / 2));

            RHVector3 minSize = m_PrimeTower.Position
                .Sub(new RHVector3(width / 2, width / 2, m_primeTowerHeight / 2));

            RHBound.Add(maxSize);
            RHBound.Add(minSize);

            foreach (Hy3DModel model in m_ArrPrintModel)
            {
                if (((Hy3DPrintModel)model).BBox.IntersectsBox(RHBound))
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }
    }
}
