/*
 * Hosts a docked tool window that lists the 3D view's print models and shows panels for the
 * selected one: transform values, a preview image with model details, and slice information.
 * Commands reach it through UpdateStatus, which switches on the command type, calls the private
 * helpers and moves the panel layout between states through SetModelListState. Value changes
 * arrive through OnPropertyChangedEvent for models subscribed during selection, stage addition or
 * raft addition. ShowProperties and UpdateStage copy model and stage values into the panels and
 * raise m_bDataDisplay while they do. The preview panel's option flags come from
 * GetProperPreviewPropertyViewMode, which starts from the panel's current flags.
 */
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using Velvovik.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HyPreviewPropertyViewOption = Ralrabex.UIs.UIComponents.HyBaseProperty.HyPreviewPropertyViewOption;
using HyTransformPropertyViewOption = Ralrabex.UIs.UIComponents.HyBaseProperty.HyTransformPropertyViewOption;

namespace Ralrabex.UIs
{
    /// <summary>
    /// 모델 정보를 표시하는 프로퍼티 창입니다.
    /// This is the property window to display model information.
    /// </summary>
    public class HyFrmModelList : Velvovik.WinFormsUI.Docking.DockContent, IHyFormEditor
    {
        //
        //멀티쓰레드 처리를 방지하기 위한 스레드 락 오브젝트
        //Thread-lock object to prevent multithreading
        //
        private static readonly object m_ObjParellelLock = new object();
        //
        // IHyFormEditor 등록에 사용할 이름
        // Name to use for IHyFormEditor registration
        //
        private const string HY_FORM_EDITOR_NAME = "frmModelList";
        //
        //프로퍼티 창의 데이터 표시 유무
        //Whether the property window date is displayed
        //
        private bool m_bDataDisplay;
        /// <summary>
        /// Periodic print status
        /// </summary>
        private HyModleState m_ModleState;

        private IContainer components;
        /// <summary>
        /// Tree of models at the top of the window. GetSelectedModels and the multi-selection check
        /// in OnPropertyChangedEvent read the selection from here, and its OnListIndexChanged event
        /// feeds ShowProperties.
        /// </summary>
        private HyListProperty m_ListProperty;
        /// <summary>
        /// Shows the captured model image plus optional sections chosen by
        /// HyPreviewPropertyViewOption flags (model, pedestal, raft and G-code information), set
        /// through SetPropertyViewMode.
        /// </summary>
        private HyPreviewProperty m_PreviewProperty;
        /// <summary>
        /// Container for the preview, transform and slice-information panels. Every
        /// SetPropertyVisible call passes it, and _SetModelListState suspends its layout while
        /// several panels change at once.
        /// </summary>
        private Panel m_Content;
        /// <summary>
        /// Position, rotation, scale and size editor for a single model. ShowProperties writes into
        /// it only while its ControlState is true.
        /// </summary>
        private HyTransformProperty m_TransformProperty;
        /// <summary>
        /// Slice-information panel. It is made visible after a slice result exists
        /// (CMD_VIEW_MODELING family) and hidden again by CMD_GCODE_SETDIRTY.
        /// </summary>
        private HySliceInformationProperty m_InfoProperty;

        /// <summary>
        /// Layout states for the three content panels. Zero is EMPTY, so the state field starts as
        /// EMPTY even before OnFormLoaded sets it explicitly.
        /// </summary>
        enum HyModleState
        {
            MODEL_STATE_EMPTY = 0,
            MODEL_STATE_PRINT = 1,
            MODEL_STATE_STAGE = 2,
            MODEL_STATE_SUPPORT = 3,
            /// <summary>
            /// Chosen when a support is selected outside support edit mode. Its layout is the same
            /// as STAGE and SLICE: only the preview panel is shown.
            /// </summary>
            MODEL_STATE_SUPPORT_INFO = 4,
            MODEL_STATE_SLICE = 5
        }
        //
        //모델 프로퍼티 업데이트 타입
        //Model property update type
        //
        public enum HyModelUpdateFlag
        {
            /// <summary>
            /// Bit flags combined with | and tested with HasFlag. UPDATE_FLAG_ALL is 1+2+4+8+16+32
            /// = 63, which sets every bit. For example, SIZE | POSITION = 18 makes ShowProperties
            /// update size and position but skip rotation, scale and preview.
            /// </summary>
            UPDATE_FLAG_NONE            = 0,
            UPDATE_FLAG_INFORMATION     = 1,
            UPDATE_FLAG_POSITION        = 2,
            UPDATE_FLAG_ROTATION        = 4,
            UPDATE_FLAG_SCALE           = 8,
            UPDATE_FLAG_SIZE            = 16,
            UPDATE_FLAG_PREVIEW         = 32,
            UPDATE_FLAG_ALL             = 63,
        }

        // Slice 작업을 수행한 이력이 있는지
        private bool m_bSliceResultAvailable = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public HyFrmModelList()
        {
			// In design-time mode nothing is built or registered, so the panel fields stay null;
			// UpdateTheme's null-conditional calls tolerate that.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
				InitializeComponent();
				// Registration happens once, at construction, under HY_FORM_EDITOR_NAME.
				// OnFormClosed removes it with the same key.
				RegisterEditor();

				//
				//속성창에 모델리스트에 대한 View 지정
				//Specify the View for the model list in the property window
				//
				foreach (Control control in Controls) {
					// InitializeComponent adds only m_Content and m_ListProperty to the form
					// itself, so this loop reaches just the list panel.
					if (control is HyBaseProperty) {
						(control as HyBaseProperty).SetModelListView(this);
					}
				}

				// The preview, transform and info panels sit inside m_Content, so they need this
				// second loop to receive the model-list view.
				foreach (Control control in m_Content.Controls) {
					if (control is HyBaseProperty) {
						(control as HyBaseProperty).SetModelListView(this);
					}
				}
				// A click in the tree refreshes every panel for the clicked model with all update
				// bits set.
				m_ListProperty.OnListIndexChanged += EventListIndexChanged;
			}
        }

        /// <summary>
        /// 현재 선택된 프린트 모델리스트을 리턴합니다.
        /// Returns the list of currently selected print models.
        /// </summary>
        /// <returns>모델리스트</returns>
        public List<Hy3DPrintModel> GetSelectedModels()
        {
            // The answer comes from the tree's selection, not from the 3D view. Count checks such
            // as those in CMD_VIEW_MODELING and printing completion use it.
            return m_ListProperty.GetSelectedModels();
        }

        //
        //데이터 표시중이면 True, 아니면 False  
        //True if data is displayed, false otherwise
        // 
        public bool IsUpdate
        {
            // Lets other code tell whether the panels are currently being filled from model data.
            // ShowProperties, RefreshModelList and UpdateStage raise the flag around their writes.
            get { return m_bDataDisplay; }
        }

        /// <summary>
        /// The state may be requested from a worker thread. In that case the change is posted to
        /// the UI thread of m_Content rather than applied in place.
        /// </summary>
        private void SetModelListState(HyModleState eState)
        {
            if(m_Content.InvokeRequired)
            {
                // BeginInvoke returns at once. m_ModleState changes only when the UI thread runs
                // the queued call, so code following on the calling thread still sees the old
                // state.
                m_Content.BeginInvoke(new Action<HyModleState>(_SetModelListState), eState);
                return;
            }

            _SetModelListState(eState);
         }

        /// <summary>
        /// Applies a layout state: records it, then sets the visibility of each content panel for
        /// that state.
        /// </summary>
        private void _SetModelListState(HyModleState eState)
        {
            // The previous state is kept only so the PRINT case can skip re-applying its layout
            // when PRINT is requested again.
            HyModleState eLastState = m_ModleState;
            m_ModleState = eState;

            // Layout is suspended so that hiding and showing several panels triggers one relayout
            // at ResumeLayout instead of one per panel.
            m_Content.SuspendLayout();

            switch (eState)
            {
                case HyModleState.MODEL_STATE_EMPTY:
                    {
                        // Nothing is selected, so all three content panels are hidden.
                        m_TransformProperty.SetPropertyVisible(m_Content, false);
                        m_PreviewProperty.SetPropertyVisible(m_Content, false);
                        m_InfoProperty.SetPropertyVisible(m_Content, false);
                    }
                    break;

                case HyModleState.MODEL_STATE_PRINT:
                    {
                        // PRINT applies its layout only on entry. RefreshStatus with PRINT, or
                        // PRINT after PRINT, leaves visibility as other code last set it; for
                        // example, a transform panel hidden for a raft stays hidden.
                        if (eLastState != eState)
                        {
                            m_TransformProperty.SetPropertyVisible(m_Content, true);
                            // On DLP devices the transform panel also shows the land button
                            // besides the common fields.
                            if (GalleDex.IsDLP())
                            {
                                m_TransformProperty.SetPropertyViewMode(HyTransformPropertyViewOption.ShowCommon | HyTransformPropertyViewOption.LandButton);
                            }
                            else
                            {
                                m_TransformProperty.SetPropertyViewMode(HyTransformPropertyViewOption.ShowCommon);
                            }
                            m_PreviewProperty.SetPropertyVisible(m_Content, true);
                            m_InfoProperty.SetPropertyVisible(m_Content, false);
                        }
                    }
                    break;

                // STAGE shows only the preview panel, which carries the pedestal sections chosen
                // by the view-mode flags.
                case HyModleState.MODEL_STATE_STAGE:
                    {
                        m_TransformProperty.SetPropertyVisible(m_Content, false);
                        m_PreviewProperty.SetPropertyVisible(m_Content, true);
                        m_InfoProperty.SetPropertyVisible(m_Content, false);
                    }
                    break;

                case HyModleState.MODEL_STATE_SUPPORT:
                    {
                        // Support editing hides all three panels, just like EMPTY.
                        m_TransformProperty.SetPropertyVisible(m_Content, false);
                        m_PreviewProperty.SetPropertyVisible(m_Content, false);
                        m_InfoProperty.SetPropertyVisible(m_Content, false);
                    }
                    break;

                // After slicing, only the preview panel stays visible. CMD_VIEW_MODELING brings
                // the info panel back when a slice result exists.
                case HyModleState.MODEL_STATE_SLICE:
                    {
                        m_TransformProperty.SetPropertyVisible(m_Content, false);
                        m_PreviewProperty.SetPropertyVisible(m_Content, true);
                        m_InfoProperty.SetPropertyVisible(m_Content, false);
                    }
                    break;
                case HyModleState.MODEL_STATE_SUPPORT_INFO:
                    {
                        m_TransformProperty.SetPropertyVisible(m_Content, false);
                        m_PreviewProperty.SetPropertyVisible(m_Content, true);
                        m_InfoProperty.SetPropertyVisible(m_Content, false);
                    }
                    break;

                // Each enum value has its own case, so this is reached only by a cast from an
                // out-of-range number.
                default:
                    break;
            }

            //
            //Manipulator에 TransformProperty 지정
            //Assign the TransformProperty to the Manipulator
            //
            var control = (Hy3DControl)HyModeManager.GetInstance().GetContext();
            // The manipulator of the current 3D control is pointed at this form's transform panel
            // after every state change, even when no panel visibility changed. A missing context
            // is skipped.
            if (control != null)
            {
                control.Manipulator.TransformProperty = m_TransformProperty;
            }

            // Triggers the single relayout for all the visibility changes made above.
            m_Content.ResumeLayout();
        }

        private void EventListIndexChanged(Hy3DPrintModel oPrintModel)
        {
            // A selection from the tree refreshes every field, including the preview image.
            ShowProperties(oPrintModel, HyModelUpdateFlag.UPDATE_FLAG_ALL);
        }

        /// <summary>
        ///모델 리스트를 새로 고침합니다.
        ///Refreshes the model list.
        /// </summary>
        /// <param name="o3DView">전체 모델리스트를 포함한 Hy3DView (Hy3DView containing the full model list)</param>
        /// <param name="oSelectedModel">새로 고침 후 선택된 모델(지정하지 않을경우 null)
        /// (Selected model after refreshing (null if not specified))</param>
        private void RefreshModelList(Hy3DView o3DView, Hy3DPrintModel oSelectedModel)
        {
            // Rebuilds the tree from the view, then picks which model the panels should show and
            // passes it to ShowProperties.
            Hy3DPrintModel oLastModel = null;

            // The data flag is raised while the tree is refilled and lowered before
            // ShowProperties, which raises it again itself.
            m_bDataDisplay = true;
            m_ListProperty.RefreshList(o3DView);

            // Keeps the last selected model in the view's enumeration order. For example, with A
            // selected, B not and C selected, oLastModel ends as C.
            foreach (Hy3DModel model in o3DView.GetPrintModelEnumerator())
            {
                if (model.Selected)
                {
                    oLastModel = (Hy3DPrintModel)model;
                }
            }

            m_bDataDisplay = false;

            // An explicitly passed model wins over the enumeration result, but only if it is still
            // selected. Passing A in the example above shows A instead of C.
            if (oSelectedModel != null && oSelectedModel.Selected)
            {
                oLastModel = oSelectedModel;
            }

            // A model that is not selected is never shown, so the panels are reset through
            // ShowProperties(null) instead.
            if (oLastModel != null && !oLastModel.Selected)
            {
                oLastModel = null;
            }

            // With no selected model this reaches the null branch of ShowProperties, which clears
            // the transform and preview panels.
            ShowProperties(oLastModel, HyModelUpdateFlag.UPDATE_FLAG_ALL);
        }

        /// <summary>
        /// Copies stage values into the preview panel's pedestal section. Only the POSITION and
        /// SCALE bits are read; SCALE updates the pedestal size. UPDATE_FLAG_ALL therefore does
        /// both, and any other bit alone does nothing.
        /// </summary>
        private void UpdateStage(Hy3DPedestal pedestal, HyModelUpdateFlag eUpdateFlag)
        {
            m_bDataDisplay = true;

            if (eUpdateFlag.HasFlag(HyModelUpdateFlag.UPDATE_FLAG_POSITION))
            {
                m_PreviewProperty.UpdatePedestalPosition(pedestal);
            }

            if (eUpdateFlag.HasFlag(HyModelUpdateFlag.UPDATE_FLAG_SCALE))
            {
                m_PreviewProperty.UpdatePedestalSize(pedestal);
            }

            m_bDataDisplay = false;
        }

        //
        //모델 프로퍼티 업데이트
        //Update model properties
        //
        private void ShowProperties(Hy3DPrintModel oPrintModel, HyModelUpdateFlag eUpdateFlag)
        {
            // Pedestals and supports leave every panel and the data flag untouched; pedestal
            // values go through UpdateStage instead.
            if (oPrintModel is Hy3DPedestal)
            {
                return;
            }

            if (oPrintModel is Hy3DSupport)
            {
                return;
            }

            m_bDataDisplay = true;

            // With no model, the transform and preview panels are reset and the preview is
            // refreshed with null, then the method returns before touching the info panel.
            if (oPrintModel == null)
            {
                m_TransformProperty.ResetProperty();
                m_PreviewProperty.ResetProperty();
                m_PreviewProperty.RefreshProperty(oPrintModel);
                m_bDataDisplay = false;
                return;
            }

            // The info and preview text are refreshed on every call, whatever the update flags
            // say.
            m_InfoProperty.RefreshProperty(oPrintModel);
            m_PreviewProperty.RefreshProperty(oPrintModel);

            // Transform fields are written only while the transform panel reports ControlState,
            // and each field only when its bit is set.
            if (m_TransformProperty.ControlState)
            {
                if (eUpdateFlag.HasFlag(HyModelUpdateFlag.UPDATE_FLAG_SIZE))
                {
                    m_TransformProperty.UpdateSize(oPrintModel);
                }

                if(m_TransformProperty.ControlState && eUpdateFlag.HasFlag(HyModelUpdateFlag.UPDATE_FLAG_POSITION))
                {
                    m_TransformProperty.UpdatePosition(oPrintModel);
                }

                if (m_TransformProperty.ControlState && eUpdateFlag.HasFlag(HyModelUpdateFlag.UPDATE_FLAG_ROTATION))
                {
                    m_TransformProperty.UpdateRotation(oPrintModel);
                }

                if (m_TransformProperty.ControlState && eUpdateFlag.HasFlag(HyModelUpdateFlag.UPDATE_FLAG_SCALE))
                {
                    m_TransformProperty.UpdateScale(oPrintModel);
                }
            }

            // The flag is lowered before the preview image update, so IsUpdate is already false
            // while the image is drawn.
            m_bDataDisplay = false;

            // The image is refreshed only with the PREVIEW bit, an active preview panel and a
            // captured stream. OnPropertyChangedEvent and CMD_MODEL_MANIPULATOR_END never pass
            // PREVIEW; the tree and RefreshModelList pass ALL.
            if (m_PreviewProperty.ControlState && eUpdateFlag.HasFlag(HyModelUpdateFlag.UPDATE_FLAG_PREVIEW))
            {
                if (oPrintModel.bitStream != null)
                {
                    m_PreviewProperty.UpdatePreview(oPrintModel);
                }
            }

            // Repaints the form after the panels have been filled.
            Invalidate();
        }

        /// <summary>
        /// 상태 업데이트 이벤트 핸들러를 처리합니다.
        /// Handle status update event handler.
        /// </summary>
        /// <param name="sender">이벤트 보낸 사람(Event sender)</param>
        /// <param name="eCommand">처리할 이벤트(Event to handle)</param>
        /// <param name="arrArgs">이벤트에 따른 부가 정보(Additional information according to the event)</param>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            // Central command handler: each case reads its own layout of arrArgs. Commands without
            // a case reach the empty default, and several listed cases are deliberate no-ops.
            switch (eCommand)
            {
                case HyCommandType.CMD_POPUP_PRINTOPTIONS_CHANGED:
                    {
                        // Re-applies the preview panel's current flags so the panel redraws under
                        // the changed print options.
                        m_PreviewProperty.SetPropertyViewMode(m_PreviewProperty.GetPreviewPropertyViewMode());
                    }
                    break;
                case HyCommandType.CMD_MODEL_SELECT:
                    {
                        //
                        //arrArgs[0]: Hy3DView 
                        //arrArgs[1]: true(Add Selection) or false(Reset) 
                        //arrArgs[2]: Model List which is changed in 3DView
                        //
                        if (arrArgs.Length <= 1)
                        {
                            break;
                        }

                        // Both casts throw if the sender packs the arguments differently from the
                        // layout described above; arrArgs[2] holds the models whose selection
                        // changed.
                        Hy3DView o3DView = (Hy3DView)arrArgs[0];
                        List<Hy3DPrintModel> list = (List<Hy3DPrintModel>)arrArgs[2];

                        //
                        // Preview Update 시 이전 모델의 Bitstream이 보여지는 현상을 방지하기 위해서 Preview Update 할 Image 준비
                        //
                        m_PreviewProperty.UpdateState(null);

                        // Each changed model is handled in turn, and the refresh at the end of the
                        // loop body means the last model in the list decides what the panels show.
                        // Every pass also adds OnPropertyChangedEvent to the model's event. C#
                        // keeps one delegate entry per +=, and CMD_MODEL_DESELECT removes one
                        // entry per -=.
                        foreach (Hy3DPrintModel model in list)
                        {
                            // Marks whether this model's own image is captured and pushed to the
                            // preview after the type branches. The stage-edit branch and the slice
                            // branch leave it false.
                            bool bExistPreview = false;

                            //
                            //UpdateProperty를 호출하기 위한 PropertyChangeHandler
                            //PropertyChangeHandler to call UpdateProperty
                            //
                            model.PropertyChangeEvent += OnPropertyChangedEvent;
                            // The model's Context must be a Hy3DControl; the cast throws
                            // otherwise.
                            Hy3DControl control = ((Hy3DControl)model.Context);
                            Hy3DManipulator manipulator = control.Manipulator;

                            // Pedestal, support and raft are tested before IsEditMode, so these
                            // three types pick their state whatever the stage editor mode is.
                            if (model is Hy3DPedestal)
                            {
                                SetModelListState(HyModleState.MODEL_STATE_STAGE);
                                // The selected pedestal becomes the current stage. This class's
                                // own case for CMD_STAGE_STATE_UPDATE treats a true argument as
                                // opening the stage layout.
                                HyStageManager.GetInstance().CurrentStage = model as Hy3DPedestal;

                                bExistPreview = true;

                                //Stage Editor 자동 실행
                                HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_STAGE_STATE_UPDATE, true);
                            }
                            else if (model is Hy3DSupport)
                            {
                                // A support selected inside support edit mode changes no state and
                                // captures no preview.
                                if (HyModeManager.GetInstance().DrawMode != Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT)
                                {
                                    SetModelListState(HyModleState.MODEL_STATE_SUPPORT_INFO);                                    
                                    bExistPreview = true;
                                }
                            }
                            else if (model is Hy3DRaft)
                            {
                                SetModelListState(HyModleState.MODEL_STATE_STAGE);
                                bExistPreview = true;
                            }
                            else if (HyStageManager.GetInstance().IsEditMode)
                            {
                                // In stage edit mode an ordinary model goes to the preview panel
                                // without a fresh capture, and the stage layout is requested
                                // again.
                                m_PreviewProperty.UpdateState(model);
                                SetModelListState(HyModleState.MODEL_STATE_STAGE);
                                HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_STAGE_STATE_UPDATE, true);
                            }
                            else
                            {
                                // An ordinary model keeps the slice layout if the window is
                                // already in it; only outside SLICE does it switch to PRINT and
                                // capture an image.
                                if (m_ModleState != HyModleState.MODEL_STATE_SLICE)
                                {
                                    bExistPreview = true;
                                    SetModelListState(HyModleState.MODEL_STATE_PRINT);
                                    
                                }
                                else
                                {
                                    SetModelListState(HyModleState.MODEL_STATE_SLICE);
                                }
                                m_PreviewProperty.UpdateState(model);
                            }

                            // The flags are computed after the state request, and the selection
                            // case reads m_ModleState. On the UI thread that field already holds
                            // the state just set.
                            HyPreviewPropertyViewOption viewOption = GetProperPreviewPropertyViewMode(eCommand, model);
                            m_PreviewProperty.SetPropertyViewMode(viewOption);

                            if (bExistPreview == true)
                            {
                                // The model image is captured only when no stream is cached, so
                                // repeated selections reuse the earlier capture.
                                if (model.bitStream == null)
                                {
                                    model.CaptureMyLook();
                                }

                                //
                                //서포트는 부모가 널일때 비트스트림이 스택, 스테이지는 부모가 존재할때 비트스트림이 스테이지에 캡쳐 되므로 아래와 같은 조건을 준다.
                                //
                                if (model.Parent != null)
                                {
                                    // For a model with a parent, the capture above may still run,
                                    // but the stream handed to UpdatePreview is replaced by an
                                    // empty one.
                                    model.bitStream = new MemoryStream();
                                }
                                m_PreviewProperty.UpdatePreview(model);
                            }

                            // Called once per changed model, so with three models the tree is
                            // rebuilt three times and the last model, if still selected, is the
                            // one shown.
                            RefreshModelList(o3DView, model);
                        }


                        // First argument: exactly one model selected; second: several. For
                        // example, a count of 1 passes (true, false), 3 passes (false, true) and 0
                        // passes (false, false).
                        m_TransformProperty.UpdateState(o3DView.SelectedPrintModelCount == 1,
                        o3DView.SelectedPrintModelCount > 1);

                        // Mirrors the 3D view's new selection in the tree after the panels are
                        // filled.
                        m_ListProperty.SelectTreeItem(list);

                        // Re-evaluates the landing checkbox for the new selection.
                        m_TransformProperty.UpdateLandableChkbox();

                    }
                    break;

                case HyCommandType.CMD_MODEL_COLOR_CHANGED:
                    {
                        Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                        // The recolored model arrives as the first argument; a model with a parent
                        // gets only an empty stream, while a root model is recaptured with its new
                        // color.
                        Hy3DPrintModel model = arrArgs[0] as Hy3DPrintModel;

                        if (model.Parent != null)
                        {
                            model.bitStream = new MemoryStream();
                        }
                        else
                        {
                            // Clearing the stream first makes CaptureModel produce a new image
                            // instead of keeping the old colour; the tree is then refreshed to
                            // show the change.
                            model.bitStream = null;
                            control.CaptureModel(model);
                            m_PreviewProperty.UpdatePreview(model);
                    
                            m_ListProperty.RefreshList();
                        }
                    }
                    break;

                case HyCommandType.CMD_MODEL_MERGE:
                    {
                        Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                       
                        // Merging changes the geometry of the selected models, so each one's
                        // cached image is dropped, recaptured and pushed to the preview.
                        foreach(Hy3DPrintModel model in control.Get3DView().GetSelectedModels())
                        {
                            model.bitStream = null;
                            control.CaptureModel(model);
                            m_PreviewProperty.UpdatePreview(model);
                        }
                    }
                    break;

                case HyCommandType.CMD_MODEL_SEPARATE:
                    {
                        Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;

                        // Same recapture as merge, applied to the models selected after
                        // separation.
                        foreach (Hy3DPrintModel model in control.Get3DView().GetSelectedModels())
                        {
                            model.bitStream = null;
                            control.CaptureModel(model);
                            m_PreviewProperty.UpdatePreview(model);
                        }
                    }
                    break;

                case HyCommandType.CMD_MODEL_GROUP:
                    {
                        Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                        // Same recapture, applied to the selected models after grouping.
                        foreach (Hy3DPrintModel model in control.Get3DView().GetSelectedModels())
                        {
                            model.bitStream = null;
                            control.CaptureModel(model);
                            m_PreviewProperty.UpdatePreview(model);
                        }
                    }
                    break;

                case HyCommandType.CMD_MODEL_UNGROUP:
                    {
                        Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                        // Same recapture, applied to the selected models after ungrouping.
                        foreach (Hy3DPrintModel model in control.Get3DView().GetSelectedModels())
                        {
                            model.bitStream = null;
                            control.CaptureModel(model);
                            m_PreviewProperty.UpdatePreview(model);
                        }
                    }
                    break;


                case HyCommandType.CMD_MODEL_DESELECT:
                    {
                        //
                        //arrArgs[0]: Hy3DView
                        //arrArgs[1]: Model List which is changed in 3DView
                        //arrArgs[2]: Previous or Next Priority select
                        //
                        if (arrArgs.Length == 0)
                        {
                            break;

                        }

                        // Here the changed models are in arrArgs[1], not arrArgs[2] as in
                        // CMD_MODEL_SELECT; a null list skips only the unsubscribe step.
                        Hy3DView o3DView = (Hy3DView)arrArgs[0];
                        List<Hy3DPrintModel> list = (List<Hy3DPrintModel>)arrArgs[1];

                        if (list != null)
                        {
                            foreach (Hy3DPrintModel model in list)
                            {
                                // Removes one handler entry added by CMD_MODEL_SELECT for each
                                // deselected model, so these models no longer push value changes
                                // into the panels.
                                model.PropertyChangeEvent -= OnPropertyChangedEvent;
                            }
                        }

                        // The preview image is prepared for the next update only while the preview
                        // panel is active; the same call follows again unconditionally below.
                        if (m_PreviewProperty.ControlState)
                        {
                            //
                            // Preview Update 시 이전 모델의 Bitstream이 보여지는 현상을 방지하기 위해서 Preview Update 할 Image 준비
                            //
                            m_PreviewProperty.UpdateState(null);
                        }

                        // Transform mode follows the remaining selection count, with the same
                        // single and multiple rule as in CMD_MODEL_SELECT.
                        m_TransformProperty.UpdateState(o3DView.SelectedPrintModelCount == 1,
                        o3DView.SelectedPrintModelCount > 1);

                        //
                        // Preview Update 시 이전 모델의 Bitstream이 보여지는 현상을 방지하기 위해서 Preview Update 할 Image 준비
                        //
                        m_PreviewProperty.UpdateState(null);

                        // No preferred model is passed, so the last still-selected model in view
                        // order is shown, or the panels are reset when none remain.
                        RefreshModelList(o3DView, null);

                        // With nothing left selected, both panels drop every section and the
                        // layout goes to EMPTY.
                        if (o3DView.SelectedPrintModelCount < 1)
                        {
                            m_PreviewProperty.SetPropertyViewMode(HyPreviewPropertyViewOption.None);
                            m_TransformProperty.SetPropertyViewMode(HyTransformPropertyViewOption.None);

                            SetModelListState(HyModleState.MODEL_STATE_EMPTY);
                        }
                    }
                    break;

                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
                    {
                        //
                        //arrArgs[0]: Hy3DView
                        //arrArgs[1]: List<Hy3DPrintModel>
                        //
                        var o3DView = arrArgs[0] as Hy3DView;
                        // arrArgs[1] holds the deleted models; supports tied to them are refreshed
                        // before the tree is rebuilt.
                        var list = (List<Hy3DPrintModel>)arrArgs[1];

                        HySupportManager.GetInstance().RefreshDeletedSupport(list);

                        RefreshModelList(o3DView, null);

                        if (o3DView.SelectedPrintModelCount < 1)
                        {
                            m_PreviewProperty.SetPropertyViewMode(HyPreviewPropertyViewOption.None);
                            m_TransformProperty.SetPropertyViewMode(HyTransformPropertyViewOption.None);

                            SetModelListState(HyModleState.MODEL_STATE_EMPTY);
                        }
                        else
                        {
                            // With models still selected, each deleted pedestal removes the
                            // pedestal-selection flags from the preview panel.
                            foreach (Hy3DPrintModel model in list)
                            {
                                if (model is Hy3DPedestal)
                                {
                                    m_PreviewProperty.SetPropertyViewMode(GetProperPreviewPropertyViewMode(eCommand, model));

                                    // On FDM devices whose current material has a nonzero
                                    // ObjectSink, deleting a pedestal also posts an information
                                    // message at the left top with 3000 as its last argument.
                                    if (GalleDex.IsFDM() && (HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF).ObjectSink != 0)
                                    {
                                        string strMsg = HyLanguageManager.GetInstance().
                                            GetText(@"PEDESTAL_REMOVED_CAUSE_OF_SINK_OBJECT");
                                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, strMsg, DisplayLocation.LEFT_TOP, 3000);
                                    }

                                }
                            }
                        }

                    }
                    break;

                case HyCommandType.CMD_MODEL_VISIBLE_CHANGED:
                    {                      
                        // A null argument array is ignored; otherwise arrArgs[0] is passed on, and
                        // a value that is not a model list reaches SetModelVisibleState as null
                        // through the as-cast.
                        if (arrArgs == null)
                        {
                            break;
                        }
                        
                        m_ListProperty.SetModelVisibleState(arrArgs[0] as List<Hy3DPrintModel>);
                    }
                    break;

                case HyCommandType.CMD_MODELLIST_UPDATE_EXCLUSIVE:
                    {
                        // The list is rebuilt twice. The first pass picks the last selected model
                        // in view order; the second prefers the view's last print model when that
                        // one is selected.
                        var control = (Hy3DControl)HyModeManager.GetInstance().GetContext();
                        var o3DView = control.Get3DView();
                        RefreshModelList(o3DView, null);
                        RefreshModelList(control.Get3DView(), o3DView.GetLastPrintModel());
                    }
                    break;

                case HyCommandType.CMD_MODELLIST_UPDATE:
                    {
                        // Rebuilds only the tree; no panel values change.
                        m_ListProperty.RefreshList();
                    }
                    break;

                case HyCommandType.CMD_MODEL_SLICE_END:
                    {
                        // arrArgs[0] carries the slice result; arrArgs[1] the G-code parse result
                        // and arrArgs[2] the slice work target.
                        var visual = (Hy3DSliceVisual)arrArgs[0];
                        HyPreviewPropertyViewOption eMode = HyPreviewPropertyViewOption.None;

                        // In model draw mode the window returns to the PRINT layout with image and
                        // model sections, and the slice layout is not entered.
                        if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_MODEL)
                        {
                            eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation;
                            m_PreviewProperty.SetPropertyViewMode(eMode);
                            SetModelListState(HyModleState.MODEL_STATE_PRINT);
                            //
                            //선택된 모델이 있으면 Pedestal Property를 갱신한다.
                            //Update the Pedestal Property if a model is selected.
                            //
                            var control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                            // With a selection, the pedestal section is added, plus its extended
                            // part when a current stage exists. For example, one selected model
                            // with a stage gives ImagePreview | ModelInformation | Pedestal |
                            // PedestalExtended.
                            if (control.Get3DView().GetSelectedModels().Count > 0)
                            {                               
                                eMode |= HyPreviewPropertyViewOption.Pedestal;
                                if (HyStageManager.GetInstance().CurrentStage != null)
                                {
                                    eMode |= HyPreviewPropertyViewOption.PedestalExtended;
                                }
                                m_PreviewProperty.SetPropertyViewMode(eMode);
                            }
                        }
                        else
                        {
                            // Outside model draw mode the G-code section is shown, with the
                            // DLP-specific part on DLP devices.
                            eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.GCodeInformation;
                            if (GalleDex.IsDLP())
                            {
                                eMode |= HyPreviewPropertyViewOption.GCodeInformation_Dlp;
                            }
                            m_PreviewProperty.SetPropertyViewMode(eMode);

                            // A screenshot is taken only when exactly four arguments arrive with a
                            // work target, the target is not a G-code file and parsing succeeded.
                            if (arrArgs != null && arrArgs.Length == 4 && arrArgs[2] != null)
                            {
                                if (IsCalledFromGCodeFile(arrArgs[2] as string) == false) //Gcode 파일에서 출력하는 것이 아니면
                                {
                                    if ((HyGCodeParseResult)arrArgs[1] == HyGCodeParseResult.PARSE_SUCCESS)
                                    {
                                        var control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                                        m_PreviewProperty.UpdatePreview(control.CaptureScreenShot());
                                    }
                                }
                            }
                            // The slice layout is set after the preview mode, so the next
                            // CMD_MODEL_SELECT keeps SLICE for ordinary models.
                            SetModelListState(HyModleState.MODEL_STATE_SLICE);
                        }

                        // The CRC text joins the work target and the slice result's CrcGenerated
                        // value with a comma; both panels receive the same string.
                        var strSliceInfoText = string.Format("{0},{1}", arrArgs[2], visual.CrcGenerated);
                        m_PreviewProperty.UpdateSliceInfo(SliceInfoType.SLICE_INFO_CRC_CHECK, strSliceInfoText, null);
                        m_InfoProperty.UpdateSliceInfo(SliceInfoType.SLICE_INFO_CRC_CHECK, strSliceInfoText);

                        // Records that a slice result exists. CMD_VIEW_MODELING reads this flag,
                        // and CMD_GCODE_SETDIRTY clears it.
                        m_bSliceResultAvailable = true;
                    }
                    break;

                // Slicing view, transform and layer-start commands need no change in this window.
                case HyCommandType.CMD_VIEW_SLICING:
                    break;

                case HyCommandType.CMD_MODEL_TRANSFORM:
                    break;

                case HyCommandType.CMD_MODEL_LAYER_START_POSITION_SELECT:
                    break;

                case HyCommandType.CMD_VIEW_SHADED_EDGE:
                case HyCommandType.CMD_VIEW_SHADED_POINT:
                case HyCommandType.CMD_VIEW_MODELING:
                    {
                        // Switching view style or back to modelling uses the tree's selection
                        // count: none gives EMPTY, otherwise PRINT.
                        if (GetSelectedModels().Count < 1)
                        {
                            SetModelListState(HyModleState.MODEL_STATE_EMPTY);
                        }
                        else
                        {
                            SetModelListState(HyModleState.MODEL_STATE_PRINT);
                            // The transform panel, unfolded again here (a G-code file left it folded, and a
                            // folded panel takes no values), shows the selected model's values.
                            RefreshModelList((HyModeManager.GetInstance().GetContext() as Hy3DControl).Get3DView(), null);
                            //만약 슬라이스 결과가 나왔다면, 슬라이스 결과를 나타내는 것으로 처리해줌
                            if (m_bSliceResultAvailable)
                            {
                                // For CMD_VIEW_MODELING the flags are rebuilt from the selection;
                                // for the shaded-edge and shaded-point commands
                                // GetProperPreviewPropertyViewMode falls to its default and
                                // returns the current flags unchanged.
                                var eProperMode = GetProperPreviewPropertyViewMode(eCommand);
                                m_PreviewProperty.SetPropertyViewMode(eProperMode);

                                // The info panel comes back only when a slice result exists, on
                                // top of the PRINT layout.
                                m_InfoProperty.SetPropertyVisible(m_Content, true);

                                // With the raft selected the transform panel is hidden, and the
                                // raft image is shown only if the flags chosen above contain
                                // RaftSelected.
                                if (IsRaftSelected())
                                {
                                    m_TransformProperty.SetPropertyVisible(m_Content, false);
                                    if (eProperMode.HasFlag(HyPreviewPropertyViewOption.RaftSelected))
                                    {
                                        var raft = (HyModeManager.GetInstance().GetContext() as Hy3DControl).Get3DView().GetRaft();
                                        m_PreviewProperty.UpdatePreview(raft);
                                    }
                                }
                            }
                        }
                        // Leaving the slice result restores the tree's visibility buttons and the
                        // transform inputs, which CMD_SLICE_DONE had disabled and enabled
                        // respectively.
                        m_ListProperty.SetVisibleButtonEnabled(true);
                        m_TransformProperty.SetPropertyEnabled(true);
                    }
                    break;

                case HyCommandType.CMD_COMM_PRINTING_STARTED:
                    {
                        // Transform inputs stay locked while a print runs.
                        m_TransformProperty.SetPropertyEnabled(false);
                    }
                    break;

                case HyCommandType.CMD_COMM_PRINTING_COMPLETED:
                    {
                        // When the print came from a saved G-code file, the panels are left as
                        // they are.
                        if (HyModeManager.GetInstance().IsReadyToPrintBySavedGCode)
                        {
                            break;
                        }
                        
                        // back in the modelling view: the model panels as the view switch shows them (none with nothing selected)
                        SetModelListState(GetSelectedModels().Count < 1 ? HyModleState.MODEL_STATE_EMPTY : HyModleState.MODEL_STATE_PRINT);
                        // Unlocks the transform inputs that CMD_COMM_PRINTING_STARTED locked.
                        m_TransformProperty.SetPropertyEnabled(true);
                    }
                    break;

                case HyCommandType.CMD_COMM_PRINTING_STOPPED:
                    {
                        // Same saved-G-code skip as for a completed print.
                        if (HyModeManager.GetInstance().IsReadyToPrintBySavedGCode)
                        {
                            break;
                        }
                        
                        // back in the modelling view: the model panels as the view switch shows them (none with nothing selected)
                        SetModelListState(GetSelectedModels().Count < 1 ? HyModleState.MODEL_STATE_EMPTY : HyModleState.MODEL_STATE_PRINT);
                        // A stopped print unlocks the transform inputs just like a completed one.
                        m_TransformProperty.SetPropertyEnabled(true);
                    }
                    break;

                case HyCommandType.CMD_START_MODEL_ORIENTONSURFACE:
                    {
                        // Orienting on a surface locks the transform inputs; CMD_CANCEL and
                        // CMD_MODEL_MANIPULATOR_END unlock them again.
                        m_TransformProperty.SetPropertyEnabled(false);
                    }
                    break;

                //
                //frmSupport창의 SolidMode 활성화 됨
                //SolidMode of the frmSupport window is activated.
                //
                case HyCommandType.CMD_VIEW_LAYER_CONTROL:
                case HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE:
                    {
                        // arrArgs[0] tells whether picking is active; the cast throws if it is
                        // missing or not a bool.
                        bool bUsePicking = (bool)arrArgs[0];
                        // The flags are computed before any state change, from the preview panel's
                        // current flags, and are applied only at the end of the case.
                        var eProperMode = GetProperPreviewPropertyViewMode(eCommand, null, arrArgs);
                        

                        // While picking, transform inputs and tree picking are disabled. Only the
                        // manual support editor also switches to the SUPPORT layout that hides
                        // every panel.
                        if (bUsePicking)
                        {
                            m_TransformProperty.SetPropertyEnabled(false);
                            if (eCommand == HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE)
                            {
                                SetModelListState(HyModleState.MODEL_STATE_SUPPORT);
                            }
                            m_ListProperty.SetPickingEnabled(false);
                        }
                        else
                        {
                            // Leaving picking returns to PRINT; when the previous state was
                            // already PRINT, visibility comes only from the branches below.
                            SetModelListState(HyModleState.MODEL_STATE_PRINT);
                            // With the raft selected, the transform panel is hidden and the raft
                            // image, captured first if none is cached, goes to the preview.
                            if (IsRaftSelected())
                            {
                                m_TransformProperty.SetPropertyVisible(m_Content, false);

                                var raft = (HyModeManager.GetInstance().GetContext() as Hy3DControl).Get3DView().GetRaft();
                                if (raft != null)
                                {
                                    if (raft.bitStream == null)
                                    {
                                        raft.CaptureMyLook();
                                    }
                                    m_PreviewProperty.UpdatePreview(raft);
                                }
                            }
                            else if (IsPedestalSelected())
                            {
                                // The current stage is treated like the raft: no transform panel,
                                // and its image is captured if missing and then previewed.
                                m_TransformProperty.SetPropertyVisible(m_Content, false);

                                var pedestal = HyStageManager.GetInstance().CurrentStage;
                                if (pedestal != null)
                                {
                                    if (pedestal.bitStream == null)
                                    {
                                        pedestal.CaptureMyLook();
                                    }
                                    m_PreviewProperty.UpdatePreview(pedestal);
                                }
                            }
                            else
                            {
                                // An ordinary selection re-enables and shows the transform panel;
                                // with nothing selected, both preview and transform are hidden.
                                if (GetSelectedModels().Count > 0)
                                {
                                    m_TransformProperty.SetPropertyEnabled(true);
                                    m_TransformProperty.SetPropertyVisible(m_Content, true);
                                }
                                else
                                {
                                    m_PreviewProperty.SetPropertyVisible(m_Content, false);
                                    m_TransformProperty.SetPropertyVisible(m_Content, false);
                                }
                            }
                            // Tree picking is restored in every non-picking branch.
                            m_ListProperty.SetPickingEnabled(true);
                        }
                        // The flags computed at the start win over anything the branches above
                        // left in the preview panel.
                        m_PreviewProperty.SetPropertyViewMode(eProperMode);
                    }
                    break;

                case HyCommandType.CMD_GCODE_SETDIRTY:
                    {
                        //SlicesOnly인 상태에서는 저장된 GCode 파일이 없는 상태이기 때문에 무시한다.
                        //In the SlicesOnly state, it is ignored because there is no saved GCode file.
                        if (m_bSliceResultAvailable == true)
                        {
                            var eProperMode = m_PreviewProperty.GetPreviewPropertyViewMode();
                            // Removes both G-code sections from the preview flags, since the saved
                            // G-code no longer matches the models.
                            m_PreviewProperty.SetPropertyViewMode(GetProperPreviewPropertyViewMode(eCommand));
                            // Clearing the flag means a later CMD_VIEW_MODELING does not bring
                            // back the info panel until the next slice ends.
                            m_bSliceResultAvailable = false;
                            m_InfoProperty.SetPropertyVisible(m_Content, false);

                            // Both panels are marked dirty so their slice figures are treated as
                            // outdated.
                            m_InfoProperty.Dirty = true;
                            m_PreviewProperty.Dirty = true;
                        }
                    }
                    break;

                case HyCommandType.CMD_SUPPORT_ADDED:
                case HyCommandType.CMD_STAGE_ADDED:
                    {
                        // A new support or stage can change whether models can be landed, and adds
                        // tree entries.
                        m_TransformProperty.UpdateLandableChkbox();
                        m_ListProperty.RefreshList();
                    }
                    break;

                case HyCommandType.CMD_STAGE_ADD:
                    {
                        // arrArgs[0] is the model that received the stage; each pedestal among its
                        // children is subscribed for value changes, added to the tree and written
                        // into the pedestal section with its image.
                        var children = ((Hy3DPrintModel)arrArgs[0]).GetChildList();
                        foreach (var child in children)
                        {
                            if (child is Hy3DPedestal)
                            {
                                ((Hy3DPedestal)child).PropertyChangeEvent += this.OnPropertyChangedEvent;
                                m_ListProperty.RefreshList();
                                // Both position and size of the new pedestal are copied into the
                                // preview panel.
                                UpdateStage(child as Hy3DPedestal, HyModelUpdateFlag.UPDATE_FLAG_POSITION | HyModelUpdateFlag.UPDATE_FLAG_SCALE);
                                m_PreviewProperty.UpdatePreview(child as Hy3DPrintModel);
                            }
                        }
                    }
                    break;

                case HyCommandType.CMD_STAGE_SIZE_X_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_Y_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_Z_CHANGED:
                    {
                        // Any axis of a stage size change updates only the size fields of the
                        // pedestal section.
                        var pedestal = (Hy3DPedestal)arrArgs[0];
                        UpdateStage(pedestal, HyModelUpdateFlag.UPDATE_FLAG_SCALE);
                    }
                    break;

                case HyCommandType.CMD_CANCEL:
                    {
                        // A cancelled operation unlocks the transform inputs.
                        m_TransformProperty.SetPropertyEnabled(true);
                    }
                    break;

                case HyCommandType.CMD_RAFT_ADDED:
                    {
                        // Here the raft is arrArgs[1], not arrArgs[0]; it is subscribed so its
                        // shape changes reach UpdateRaftProperty.
                        var raft = (Hy3DRaft)arrArgs[1];
                        raft.PropertyChangeEvent += this.OnPropertyChangedEvent;
                        m_ListProperty.RefreshList();
                    }
                    break;

                case HyCommandType.CMD_RAFT_REMOVED:
                    {
                        m_ListProperty.RefreshList();
                    }
                    break;

                case HyCommandType.CMD_RAFT_POSITION_X_CHANGED:
                    {
                        // The whole vector in arrArgs[2] replaces the raft position, whichever
                        // axis changed, and the 3D control is repainted.
                        var raft = (Hy3DRaft)arrArgs[0];
                        var control = (Hy3DControl)raft.Context;
                        var position = (RHVector3)arrArgs[2];
                        raft.Position = position;
                        control.Invalidate(false);
                    }
                    break;

                case HyCommandType.CMD_RAFT_POSITION_Y_CHANGED:
                    {
                        var raft = (Hy3DRaft)arrArgs[0];
                        var control = (Hy3DControl)raft.Context;
                        var position = (RHVector3)arrArgs[2];
                        raft.Position = position;
                        control.Invalidate(false);
                    }
                    break;

                case HyCommandType.CMD_STAGE_POSITION_X_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_Y_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_Z_CHANGED:
                    {
                        var pedestal = (Hy3DPedestal)arrArgs[0];
                        var control = (Hy3DControl)pedestal.Context;
                        var position = (RHVector3)arrArgs[2];
                        // A stage position change sets the pedestal's position relative to the
                        // raft, repaints, and then copies the new position into the pedestal
                        // section.
                        pedestal.RaftLocalPosition = position;
                        control.Invalidate(false);
                        UpdateStage(pedestal, HyModelUpdateFlag.UPDATE_FLAG_POSITION);
                    }
                    break;

                case HyCommandType.CMD_RAFT_SIZE_X_CHANGED:
                    {
                        var raft = (Hy3DRaft)arrArgs[0];
                        var control = (Hy3DControl)raft.Context;
                        var position = (RHVector3)arrArgs[2];
                        // Only X of the vector is used, as the raft width.
                        raft.RaftWidth = position.X;
                        control.Invalidate(false);
                    }
                    break;

                case HyCommandType.CMD_RAFT_SIZE_Y_CHANGED:
                    {
                        var raft = (Hy3DRaft)arrArgs[0];
                        var control = (Hy3DControl)raft.Context;
                        var position = (RHVector3)arrArgs[2];
                        // Only Y is used, as the raft height.
                        raft.RaftHeight = position.Y;
                        control.Invalidate(false);
                    }
                    break;

                case HyCommandType.CMD_RAFT_SIZE_Z_CHANGED:
                    {
                        var raft = (Hy3DRaft)arrArgs[0];
                        var control = (Hy3DControl)raft.Context;
                        var position = (RHVector3)arrArgs[2];
                        // Only Z is used, as the raft thickness.
                        raft.RaftThickness = position.Z;
                        control.Invalidate(false);
                    }
                    break;

                // Rendering, image, form-setting and stage-type commands need no change in this
                // window.
                case HyCommandType.CMD_3D_RENDER_AFTER_ASYNC:
                case HyCommandType.CMD_IMAGE_CONVERT:
                case HyCommandType.CMD_IMAGE_LOAD:
                case HyCommandType.CMD_FORM_SETTING_LOAD:
                case HyCommandType.CMD_FORM_SETTING_ICONSIZE:
                case HyCommandType.CMD_FORM_SETTING_GRIDSHOW:
                case HyCommandType.CMD_FORM_SETTING_GRIDUNIT:
                case HyCommandType.CMD_FORM_QUICKGUIDE:
                case HyCommandType.CMD_FORM_APPINFO:
                case HyCommandType.CMD_FORM_REPORT_PROBLEM:
                case HyCommandType.CMD_STAGE_TYPE_CHANGED:
                    break;

                case HyCommandType.CMD_DEVICE_CHANGED:
                    {
                        // A device change recaptures every print model in the view, not only the
                        // selected ones, and rebuilds the tree.
                        Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                        foreach (Hy3DPrintModel model in control.Get3DView().GetPrintModels())
                        {
                            model.bitStream = null;
                            control.CaptureModel(model);
                            m_PreviewProperty.UpdatePreview(model);
                        }

                        m_ListProperty.RefreshList();
                    }
                    break;

                case HyCommandType.CMD_MATERIAL_CHANGED:
                    {
                        // A material change recaptures every print model and rebuilds the tree, as
                        // a device change does.
                        Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                        foreach (Hy3DPrintModel model in control.Get3DView().GetPrintModels())
                        {
                            model.bitStream = null;
                            control.CaptureModel(model);
                            m_PreviewProperty.UpdatePreview(model);
                        }

                        m_ListProperty.RefreshList();
                    }
                    break;

                // Automatic support commands and raft add, remove and type commands need no change
                // in this window.
                case HyCommandType.CMD_SUPPORT_AUTO_GENERATE_COMPLETE:
                case HyCommandType.CMD_SUPPORT_AUTO_MAKE_COMPLETE:
                    break;

			    case HyCommandType.CMD_RAFT_ADD:
                case HyCommandType.CMD_RAFT_REMOVE:
				case HyCommandType.CMD_RAFT_TYPE_CHANGED:
					break;

				case HyCommandType.CMD_SLICE_DONE:
                    {
                        // A finished slice shows the image, model and G-code sections, plus the
                        // DLP part on DLP devices.
                        Ralrabex.UIs.UIComponents.HyBaseProperty.HyPreviewPropertyViewOption eMode = Ralrabex.UIs.UIComponents.HyBaseProperty.HyPreviewPropertyViewOption.ImagePreview | Ralrabex.UIs.UIComponents.HyBaseProperty.HyPreviewPropertyViewOption.ModelInformation | Ralrabex.UIs.UIComponents.HyBaseProperty.HyPreviewPropertyViewOption.GCodeInformation;

                        if (GalleDex.IsDLP())
                        {
                            eMode |= Ralrabex.UIs.UIComponents.HyBaseProperty.HyPreviewPropertyViewOption.GCodeInformation_Dlp;
                        }

                        m_PreviewProperty.SetPropertyViewMode(eMode);
                        // The tree's visibility buttons stay disabled until CMD_VIEW_MODELING or
                        // one of the shaded view commands enables them again.
                        m_ListProperty.SetVisibleButtonEnabled(false);
                        m_TransformProperty.SetPropertyEnabled(true);
                    }
                    break;

                case HyCommandType.CMD_UPDATE_SLICE_INFO:
                    {
                        // Slice-info updates may arrive from different threads; the static lock,
                        // shared by every instance of this form, keeps each pair of panel writes
                        // together.
                        lock (m_ObjParellelLock)
                        {
                            m_PreviewProperty.UpdateSliceInfo((SliceInfoType)arrArgs[0], (string)arrArgs[1], sender);
                            m_InfoProperty.UpdateSliceInfo((SliceInfoType)arrArgs[0], (string)arrArgs[1]);
                        }
                    }
                    break;

                case HyCommandType.CMD_STAGE_EDITOR_UPDATE:
                case HyCommandType.CMD_STAGE_STATE_UPDATE:
                    {
                        // arrArgs[0] says whether the stage editor opens. A missing 3D control or
                        // view leaves everything unchanged.
                        bool bOpen = (bool)arrArgs[0];

                        var control = (Hy3DControl)HyModeManager.GetInstance().GetContext();
                        if (control == null)
                        {
                            break;
                        }

                        var o3DView = control.Get3DView();
                        if (o3DView == null)
                        {
                            break;
                        }

                        // Of the two commands, only CMD_STAGE_EDITOR_UPDATE writes IsEditMode;
                        // CMD_STAGE_STATE_UPDATE changes only the layout.
                        if (eCommand == HyCommandType.CMD_STAGE_EDITOR_UPDATE)
                        {
                            HyStageManager.GetInstance().IsEditMode = bOpen;
                        }

                        if (bOpen == true)
                        {
                            // Only the first selected model goes to the preview; the break ends
                            // the loop after it.
                            foreach (var model in o3DView.GetSelectedModels())
                            {
                                m_PreviewProperty.UpdateState(model);
                                break;
                            }

                            // Opening gives the stage layout; closing returns to PRINT, which
                            // re-shows the transform panel when coming from STAGE.
                            SetModelListState(HyModleState.MODEL_STATE_STAGE);
                        }
                        else
                        {
                            SetModelListState(HyModleState.MODEL_STATE_PRINT);
                        }
                    }
                    break;

                case HyCommandType.CMD_LAND_FORM_DISABLE:
                    {
                        // Re-evaluates the landing checkbox after landing becomes unavailable.
                        m_TransformProperty.UpdateLandableChkbox();
                    }
                    break;

                case HyCommandType.CMD_MODEL_MANIPULATOR_END:
                    {
                        // arrArgs[0] lists the manipulated models and arrArgs[1] the axis.
                        // Pedestals get their size copied into the pedestal section; other models
                        // get scale and size, but only when the sender is a print model.
                        foreach (var model in (List<Hy3DPrintModel>)arrArgs[0])
                        {
                            if (model is Hy3DPedestal)
                            {
                                UpdateStage(model as Hy3DPedestal, HyModelUpdateFlag.UPDATE_FLAG_SCALE);
                            }
                            else if (sender is Hy3DPrintModel)
                            {
                                //단일 처리로 이루어져야 하는 작업은 장판으로 연동하지 않고 모델자체로 처리합니다.(ex:이동, 회전)
                                //Tasks that need to be handled as a single task are not linked to the floor, but are handled by the model itself (ex: move, rotation).
                                ShowProperties(model, HyModelUpdateFlag.UPDATE_FLAG_SCALE | HyModelUpdateFlag.UPDATE_FLAG_SIZE);
                            }
                            // Transform inputs are unlocked once per model unless the 3D control
                            // itself sent the command.
                            if (!(sender is Hy3DControl))
                            {
                                m_TransformProperty.SetPropertyEnabled(true);
                            }
                        }
                        // An empty list with no axis still unlocks the transform inputs, since the
                        // loop above never ran.
                        if (((List<Hy3DPrintModel>)arrArgs[0]).Count == 0 && (AXIS)arrArgs[1] == AXIS.NONE)
                        {
                            m_TransformProperty.SetPropertyEnabled(true);
                        }
                    }
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// Builds the preview panel's option flags for a command. It starts from the panel's
        /// current flags, and commands without a case return those flags unchanged.
        /// </summary>
        private HyPreviewPropertyViewOption GetProperPreviewPropertyViewMode(HyCommandType cmdType = HyCommandType.CMD_NONE, Hy3DPrintModel model = null, object[] args = null)
        {
            var eMode = m_PreviewProperty.GetPreviewPropertyViewMode();

            switch (cmdType)
            {
                case HyCommandType.CMD_MODEL_SELECT:
                    // Pedestal, raft and support selections each get a fixed set of flags; the
                    // pedestal and raft sets add their selection flag.
                    if (model is Hy3DPedestal)
                    {
                        eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.PedestalSelected;
                    }
                    else if (model is Hy3DRaft)
                    {
                        eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.RaftSelected;
                    }
                    else if (model is Hy3DSupport)
                    {
                        eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation;
                    }
                    else if (HyStageManager.GetInstance().IsEditMode)
                    {
                        eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.Pedestal;
                    }
                    else
                    {
                        // Ordinary models inside the slice layout get the G-code sections instead
                        // of the pedestal section.
                        if(m_ModleState == HyModleState.MODEL_STATE_SLICE)
                        {
                            eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.GCodeInformation;
                            if (GalleDex.IsDLP())
                            {
                                eMode |= HyPreviewPropertyViewOption.GCodeInformation_Dlp;
                            }
                        }
                        else
                        {
                            eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.Pedestal;
                            bool bResult = false;
                            // The extended pedestal section is added when any child's name
                            // contains "Pedestal". For example, a model with a child named
                            // "Pedestal_1" yields ImagePreview | ModelInformation | Pedestal |
                            // PedestalExtended.
                            foreach (var child in model.GetChildList())
                            {
                                if (child.Name.Contains("Pedestal"))
                                {
                                    bResult = true;
                                }
                            }
                            if (bResult)
                            {
                                eMode |= HyPreviewPropertyViewOption.PedestalExtended;
                            }
                        }
                    }
                    break;

                case HyCommandType.CMD_GCODE_SETDIRTY:
                    {
                        // Each mask keeps only the listed options. The first removes
                        // GCodeInformation_Dlp and the second removes GCodeInformation, so both
                        // G-code sections go while the other listed sections stay.
                        if (eMode.HasFlag(HyPreviewPropertyViewOption.GCodeInformation_Dlp) ||
                            eMode.HasFlag(HyPreviewPropertyViewOption.GCodeInformation))
                        {
                            if (eMode.HasFlag(HyPreviewPropertyViewOption.GCodeInformation_Dlp))
                            {
                                eMode &= HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.Pedestal |
                                        HyPreviewPropertyViewOption.GCodeInformation | HyPreviewPropertyViewOption.PedestalExtended | HyPreviewPropertyViewOption.RaftSelected | HyPreviewPropertyViewOption.PedestalSelected;
                            }
                            if (eMode.HasFlag(HyPreviewPropertyViewOption.GCodeInformation))
                            {
                                eMode &= HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.Pedestal |
                                    HyPreviewPropertyViewOption.PedestalExtended | HyPreviewPropertyViewOption.GCodeInformation_Dlp | HyPreviewPropertyViewOption.RaftSelected | HyPreviewPropertyViewOption.PedestalSelected;
                            }
                        }
                    }
                    break;

                case HyCommandType.CMD_VIEW_MODELING:
                    {
                        // Modelling view rebuilds the flags from the current selection rather than
                        // from the panel's flags.
                        eMode = GetModeUsingModelSelectedState();
                    }
                    break;

                case HyCommandType.CMD_VIEW_LAYER_CONTROL:
                case HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE:
                    {
                        // When picking starts, each mask removes one selection-related option:
                        // PedestalExtended, Pedestal, PedestalSelected and RaftSelected in turn.
                        // For example, ImagePreview | ModelInformation | Pedestal |
                        // PedestalExtended ends as ImagePreview | ModelInformation.
                        if ((bool)args[0] == true)
                        {
                            if (eMode.HasFlag(HyPreviewPropertyViewOption.PedestalExtended))
                            {
                                eMode &= HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.Pedestal |
                                        HyPreviewPropertyViewOption.GCodeInformation | HyPreviewPropertyViewOption.GCodeInformation_Dlp | HyPreviewPropertyViewOption.RaftSelected | HyPreviewPropertyViewOption.PedestalSelected;
                            }
                            if(eMode.HasFlag(HyPreviewPropertyViewOption.Pedestal))
                            {
                                eMode &= HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.GCodeInformation
                                        | HyPreviewPropertyViewOption.PedestalExtended | HyPreviewPropertyViewOption.GCodeInformation_Dlp | HyPreviewPropertyViewOption.RaftSelected | HyPreviewPropertyViewOption.PedestalSelected;
                            }
                            if (eMode.HasFlag(HyPreviewPropertyViewOption.PedestalSelected))
                            {
                                eMode &= HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.Pedestal |
                                        HyPreviewPropertyViewOption.GCodeInformation | HyPreviewPropertyViewOption.PedestalExtended | HyPreviewPropertyViewOption.GCodeInformation_Dlp | HyPreviewPropertyViewOption.RaftSelected;
                            }
                            if (eMode.HasFlag(HyPreviewPropertyViewOption.RaftSelected))
                            {
                                eMode &= HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.Pedestal |
                                        HyPreviewPropertyViewOption.GCodeInformation | HyPreviewPropertyViewOption.PedestalExtended | HyPreviewPropertyViewOption.GCodeInformation_Dlp | HyPreviewPropertyViewOption.PedestalSelected;
                            }
                        }
                        else
                        {
                            // When picking ends, the flags are rebuilt from the selection, as in
                            // modelling view.
                            eMode = GetModeUsingModelSelectedState();
                        }
                    }
                    break;

                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
                    {
                        if (model is Hy3DPedestal)
                        {
                            // For a deleted pedestal, the first mask removes PedestalSelected and
                            // the second removes PedestalExtended; the remaining listed options
                            // survive.
                            eMode &= HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.Pedestal |
                                    HyPreviewPropertyViewOption.GCodeInformation | HyPreviewPropertyViewOption.PedestalExtended | HyPreviewPropertyViewOption.GCodeInformation_Dlp | HyPreviewPropertyViewOption.RaftSelected;
                            eMode &= HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.Pedestal |
                                     HyPreviewPropertyViewOption.GCodeInformation | HyPreviewPropertyViewOption.GCodeInformation_Dlp | HyPreviewPropertyViewOption.RaftSelected | HyPreviewPropertyViewOption.PedestalSelected;

                        }
                    }
                    break;

                // Deselection keeps the panel's current flags.
                case HyCommandType.CMD_MODEL_DESELECT:
                    break;

                default:
                    break;
            }

            return eMode;
        }

        /// <summary>
        /// 슬라이스 작업 대상이 GCode 파일인지 확인합니다.
        /// Checks whether the slice work target is a GCode file.
        /// </summary>
        /// <param name="strSliceWorkType">슬라이스 작업 대상(Slice work target)</param>
        /// <returns>GCode 파일이면 true(True if GCode file)</returns>
        private bool IsCalledFromGCodeFile(string strSliceWorkType)
        {
            // Only the none, preview and USB work targets count as not coming from a G-code file;
            // any other string returns true. A null argument throws from the Equals call.
            if (strSliceWorkType.Equals(HySliceManager.SLICE_WORK_TARGET_NONE) ||
                strSliceWorkType.Equals(HySliceManager.SLICE_WORK_TARGET_PREVIEW) ||
                strSliceWorkType.Equals(HySliceManager.SLICE_WORK_TARGET_USB))
                return false;
            return true;
        }

        private HyPreviewPropertyViewOption GetModeUsingModelSelectedState()
        {
            // Derives the flags from the tree's selection count, falling back to the pedestal
            // state when nothing is selected.
            var eMode = HyPreviewPropertyViewOption.None;
            int selectedModelCount = GetSelectedModels().Count;
            // One model gives the image, model and pedestal sections, plus the extended part when
            // a current stage exists.
            if (selectedModelCount == 1)
            {
                eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.Pedestal;
                if (HyStageManager.GetInstance().CurrentStage != null)
                {
                    eMode |= HyPreviewPropertyViewOption.PedestalExtended;
                }
                // With the raft also selected, the mask removes Pedestal and RaftSelected is
                // added. For example, with a stage this gives ImagePreview | ModelInformation |
                // PedestalExtended | RaftSelected.
                if (IsRaftSelected())
                {
                    eMode &= HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation | HyPreviewPropertyViewOption.GCodeInformation |
                             HyPreviewPropertyViewOption.PedestalExtended | HyPreviewPropertyViewOption.GCodeInformation_Dlp | HyPreviewPropertyViewOption.RaftSelected | HyPreviewPropertyViewOption.PedestalSelected;
                    eMode |= HyPreviewPropertyViewOption.RaftSelected;
                }
            }
            else if (selectedModelCount > 1)
            {
                // Several models show only the image and model sections.
                eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation;
            }
            else if (IsPedestalSelected())
            {
                // With no selected model but a selected current stage, the pedestal-selected
                // section is shown.
                eMode = HyPreviewPropertyViewOption.ImagePreview | HyPreviewPropertyViewOption.ModelInformation;
                eMode |= HyPreviewPropertyViewOption.PedestalSelected;
            }
            else
            {
                // Nothing selected at all hides every section.
                eMode = HyPreviewPropertyViewOption.None;
            }

            return eMode;
        }

        private bool IsPedestalSelected()
        {
            // True only when a current stage exists and it is selected.
            var pedestal = HyStageManager.GetInstance().CurrentStage;
            if (pedestal!=null && pedestal.Selected)
            {
                return true;
            }

            return false;
        }
        private bool IsRaftSelected()
        {
            // True only when the 3D control, its view and a raft all exist and the raft is
            // selected; any missing link gives false.
            var control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
            if (control == null)
            {
                return false;
            }

            var o3DView = control.Get3DView();
            if (o3DView == null)
            {
                return false;
            }

            var raft = o3DView.GetRaft();
            if (raft != null && raft.Selected)
            {
                return true;
            }
            return false;
        }

        //
        //모델(선택된 모델) 값에 변경이 생기면 처리
        //Handles changes to model (selected model) values
        //
        private void OnPropertyChangedEvent(object sender, string name, Type type, object value, bool changed)
        {
            // With more than one model selected in the tree, value changes are not shown, since
            // the transform panel edits a single model.
            if (m_ListProperty.GetSelectedModels().Count > 1)
            {
                return;
            }
            switch (name)
            {
                // Each value name maps to one update bit, so only that field of the transform
                // panel is rewritten.
                case "Position":
                    if (sender is Hy3DPrintModel)
                    {
                        ShowProperties(sender as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_POSITION);
                    }
                    break;

                case "Rotation":
                    // Rotation is shown only when the event reports an actual change.
                    if (changed)
                    {
                        if (sender is Hy3DPrintModel)
                        {
                            ShowProperties(sender as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_ROTATION);
                        }
                    }
                    break;

                case "Scale":
                    if (sender is Hy3DPrintModel)
                    {
                        ShowProperties(sender as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_SCALE);
                    }
                    break;

                case "Visible":
                    // Visibility changes only repaint the model's 3D control; the cast assumes the
                    // sender is a Hy3DModel with a Hy3DControl context.
                    var control = (sender as Hy3DModel).Context as Hy3DControl;
                    control.Invalidate(false);
                    break;

                // When a transform ends, the size and the position (a landed model's Z) are
                // refreshed first and then the scale value is adjusted for the same model.
                case "FinishTransform":
                    if (sender is Hy3DPrintModel)
                    {
                        ShowProperties(sender as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_SIZE | HyModelUpdateFlag.UPDATE_FLAG_POSITION);
                        m_TransformProperty.AdjustScaleValue(sender as Hy3DPrintModel);
                    }
                    break;

                // A pedestal shape change copies both position and size into the pedestal section.
                case "PedestalShapeChanged":
                    if (sender is Hy3DPedestal)
                    {
                        UpdateStage(sender as Hy3DPedestal, HyModelUpdateFlag.UPDATE_FLAG_POSITION | HyModelUpdateFlag.UPDATE_FLAG_SCALE);
                    }
                    break;

                // A raft shape change goes straight to the raft section of the preview panel.
                case "RaftShapeChanged":
                    if (sender is Hy3DRaft)
                    {
                        m_PreviewProperty.UpdateRaftProperty(sender as Hy3DRaft);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 언어 업데이트
        /// Language update
        /// </summary>
        /// <param name="eLanguage">언어타입(Language type)</param>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // The title is the translated text followed by a run of trailing spaces; each panel
            // then updates its own texts.
            Text = String.Format("{0}                                  ",
                HyLanguageManager.GetInstance().GetText("HyFrmModelListTitle"));

            m_ListProperty.UpdateLanguage(eLanguage);
            m_PreviewProperty.UpdateLanguage(eLanguage);
            m_InfoProperty.UpdateLanguage(eLanguage);
            m_TransformProperty.UpdateLanguage(eLanguage);
        }

        /// <summary>
        /// 상태 업데이트
        /// Status update
        /// </summary>
        public void RefreshStatus()
        {
            // Re-applies the current state. Every state except PRINT reapplies its panel
            // visibility, and all states reassign the manipulator's transform panel.
            SetModelListState(m_ModleState);
        }

        /// <summary>
        /// 새 DPI, 배율에 UI를 업데이트 합니다.
        /// Update UI to new DPI magnification.
        /// </summary>
        /// <param name="fScaleFactor">배율(Magnification)</param>
        /// <param name="CurrentDPI">현재 DPI(Current DPI)</param>
        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {

        }

        /// <summary>
        /// 에디터 등록
        /// Register Editor
        /// </summary>
        public void RegisterEditor()
        {
            // Registers this form under its fixed name so it can be found again by that key.
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        /// <summary>
        /// 에디터 등록 해제
        /// Unregister Editor
        /// </summary>
        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            // The null-conditional calls allow theme updates on a form built in design-time mode,
            // where the panels were never created.
            m_PreviewProperty?.UpdateTheme();
            m_TransformProperty?.UpdateTheme();
            m_InfoProperty?.UpdateTheme();
        }

        //
        //폼 로드 이벤트를 처리합니다.
        //Handles form load events.
        //
        private void OnFormLoaded(object sender, EventArgs e)
        {
            // On load the theme colour and font are applied, and the layout starts in EMPTY with
            // all content panels hidden.
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            HyStyle.SetFont(this, null);
            SetModelListState(HyModleState.MODEL_STATE_EMPTY);
        }

        //
        // 폼이 닫힐때 처리 
        // Handles when the form is closed
        //
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterEditor();
        }

        private void frmModelProperty_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is always cancelled, so the window object survives. The CMD_MODELLIST_OPEN
            // command is posted instead, with the sender passed on.
            e.Cancel = true;
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODELLIST_OPEN);
        }

        private void OnFormMouseUp(object sender, MouseEventArgs e)
        {
            // Mouse capture is released first; the mouse-up is forwarded only when the transform
            // panel is the active control.
            Capture = false;
            if (ActiveControl == null)
                return;
            if (ActiveControl.Equals(m_TransformProperty))
                m_TransformProperty.OnMouseUp(sender, e);
        }

        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
        }

        private void OnActivated(object sender, EventArgs e)
        {
            // Activation and focus loss post the same command, with true and false respectively,
            // so listeners can track whether this docked window is active.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_DOCK_ACTIVITE, true);
        }
        private void OnFocusLeave(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_DOCK_ACTIVITE, false);
        }

        private void OnResize(object sender, EventArgs e)
        {
            // Every resize scrolls the window back to the top.
            VerticalScroll.Value = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when present, then lets the base dock content
            // release itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the panels and wires the form events. With every panel docked Top, WinForms
        /// docks later-added controls first, so the tree, added after m_Content, sits above the
        /// content panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HyFrmModelList));
            m_Content = new Panel();
            m_PreviewProperty = new HyPreviewProperty();
            m_TransformProperty = new HyTransformProperty();
            m_InfoProperty = new HySliceInformationProperty();
            m_ListProperty = new HyListProperty();
            m_Content.SuspendLayout();
            SuspendLayout();
            //
            // m_Content
            //
            m_Content.AutoSize = true;
            m_Content.Controls.Add(m_PreviewProperty);
            m_Content.Controls.Add(m_TransformProperty);
            m_Content.Controls.Add(m_InfoProperty);
            m_Content.Dock = DockStyle.Top;
            m_Content.Location = new Point(3, 193);
            m_Content.Name = "m_Content";
            m_Content.Size = new Size(575, 52);
            m_Content.TabIndex = 87;
            //
            // m_PreviewProperty
            //
            m_PreviewProperty.BackColor = Color.FromArgb(40, 40, 41);
            m_PreviewProperty.BorderStyle = BorderStyle.FixedSingle;
            m_PreviewProperty.Dock = DockStyle.Top;
            m_PreviewProperty.FilamentCost1 = 0d;
            m_PreviewProperty.FilamentCost2 = 0d;
            m_PreviewProperty.Location = new Point(0, 26);
            m_PreviewProperty.Margin = new Padding(1, 2, 1, 2);
            m_PreviewProperty.Name = "m_PreviewProperty";
            m_PreviewProperty.PreviewPropertyResizeNeeded = false;
            m_PreviewProperty.PreviewPropertyResizeValue = 0;
            m_PreviewProperty.PrintTime = null;
            m_PreviewProperty.Size = new Size(575, 0);
            m_PreviewProperty.SliceInformationExpended = false;
            m_PreviewProperty.SupportExpended = false;
            m_PreviewProperty.TabIndex = 1;
            m_PreviewProperty.Title = "Model Image";
            //
            // m_TransformProperty
            //
            m_TransformProperty.BackColor = Color.FromArgb(40, 40, 41);
            m_TransformProperty.BorderStyle = BorderStyle.FixedSingle;
            m_TransformProperty.Dock = DockStyle.Top;
            m_TransformProperty.Font = new Font("굴림", 9f);
            m_TransformProperty.Location = new Point(0, 0);
            m_TransformProperty.Margin = new Padding(1, 2, 1, 2);
            m_TransformProperty.Name = "m_TransformProperty";
            m_TransformProperty.PreviewPropertyResizeNeeded = false;
            m_TransformProperty.PreviewPropertyResizeValue = 0;
            m_TransformProperty.Size = new Size(575, 26);
            m_TransformProperty.SliceInformationExpended = false;
            m_TransformProperty.SupportExpended = false;
            m_TransformProperty.TabIndex = 89;
            m_TransformProperty.Title = "Transformation";
            //
            // m_InfoProperty
            //
            m_InfoProperty.BackColor = Color.FromArgb(40, 40, 41);
            m_InfoProperty.BorderStyle = BorderStyle.FixedSingle;
            m_InfoProperty.Dock = DockStyle.Top;
            m_InfoProperty.Location = new Point(0, 0);
            m_InfoProperty.Margin = new Padding(3, 5, 3, 5);
            m_InfoProperty.Name = "m_InfoProperty";
            m_InfoProperty.PreviewPropertyResizeNeeded = false;
            m_InfoProperty.PreviewPropertyResizeValue = 0;
            m_InfoProperty.Size = new Size(575, 0);
            m_InfoProperty.SliceInformationExpended = false;
            m_InfoProperty.SupportExpended = false;
            m_InfoProperty.TabIndex = 88;
            m_InfoProperty.Title = "Slice information";
            //
            // m_ListProperty
            //
            m_ListProperty.BackColor = Color.FromArgb(40, 40, 41);
            m_ListProperty.BorderStyle = BorderStyle.FixedSingle;
            m_ListProperty.Dock = DockStyle.Top;
            m_ListProperty.Location = new Point(3, 3);
            m_ListProperty.Margin = new Padding(1, 2, 1, 2);
            m_ListProperty.Name = "m_ListProperty";
            m_ListProperty.PreviewPropertyResizeNeeded = false;
            m_ListProperty.PreviewPropertyResizeValue = 0;
            m_ListProperty.Size = new Size(575, 190);
            m_ListProperty.SliceInformationExpended = false;
            m_ListProperty.SupportExpended = false;
            m_ListProperty.TabIndex = 0;
            m_ListProperty.Title = "Model Explorer";
            //
            // HyFrmModelList
            //
            AutoScaleDimensions = new SizeF(11f, 21f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.FromArgb(40, 40, 41);
            ClientSize = new Size(581, 1220);
            Controls.Add(m_Content);
            Controls.Add(m_ListProperty);
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight;
            Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 5, 4, 5);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HyFrmModelList";
            Padding = new Padding(3);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Model explorer";
            Activated += new EventHandler(OnActivated);
            FormClosing += new FormClosingEventHandler(frmModelProperty_FormClosing);
            FormClosed += new FormClosedEventHandler(OnFormClosed);
            Load += new EventHandler(OnFormLoaded);
            Leave += new EventHandler(OnFocusLeave);
            MouseMove += new MouseEventHandler(OnFormMouseMove);
            MouseUp += new MouseEventHandler(OnFormMouseUp);
            Resize += new EventHandler(OnResize);
            m_Content.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
