/*
 * Hosts the docked 3D document view. When the form loads it builds the GL control, the G-code
 * editor and the G-code visual, and from then on it works as one large command handler. Commands
 * arrive through UpdateStatus and are moved onto the UI thread. _UpdateStatus then hands each one
 * to the control or to a manager singleton, or sends follow-up commands back through the command
 * manager. Files opened from the menu or by drag and drop go either to PerformGCodeLoad or to
 * CMD_GL_FILE_OPEN. Manipulator drags need CMD_MODEL_MANIPULATOR_START before END, since both
 * share m_TransformationArgument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel.Design;

// 사용자 헤더파일
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;

using Velvovik.WinFormsUI.Profile;
using Velvovik.WinFormsUI.Docking;
using OpenTK.Graphics.OpenGL;

using System.IO;
using System.Runtime.InteropServices;

using Ralrabex.UICore;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.Engine3D.ModelTemplate3D;

using Ralrabex.Engine3D.Tool;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.ThirdParty.Communication;
using System.Threading;

namespace Ralrabex.UIs
{
    public partial class HyFrmModelView : DockContent, IHyFormEditor
    {
        /// <summary>
        /// Key under which the form registers itself with the form editor manager in RegisterEditor
        /// and removes itself in UnRegisterEditor.
        /// </summary>
        const string HY_FORM_EDITOR_NAME = "frmModelView";

        /// <summary>
        /// GL control. It is created in On_FormLoad, not in the constructor, so it is null until
        /// the form loads. Cases guarded by a null check (CMD_GCODE_SETDIRTY, layer control, the
        /// start-layer update after the switch) tolerate commands that arrive earlier; the other
        /// cases use it directly.
        /// </summary>
        private Hy3DControl m_Ctrl3D;

        /// <summary>
        /// Editor holding the G-code content. Its content-changed and recalc events drive
        /// JobPreview and UpdateLayerValue, and it is passed to each async slicing and G-code load
        /// call.
        /// </summary>
        private GCodeEditor m_Editor3D;        
        // Adds and draws the GCode to an OpenGL context
        private Hy3DSliceVisual m_SliceVisual;
        /// <summary>
        /// Holds the models picked by CMD_SHORT_COPY as references, not copies. CMD_SHORT_PASTE
        /// makes fresh copies from them each time, so pasting twice yields two sets of copies.
        /// </summary>
        private List<Hy3DPrintModel> m_Clipboard = new List<Hy3DPrintModel>();

        // ModelView Command Apply
        private HyTransformArgument m_TransformationArgument;

        //ModelList Form 참조
        private HyFrmModelList m_FrmModelList;

        /// <summary>
        /// Highest Z reported while printing from saved G-code; -1 means none seen since the last
        /// CMD_COMM_PRINTING_STARTED. CMD_COMM_MONITORING advances the shown layer only when a
        /// report exceeds this value, so repeated or lower Z readings leave the view unchanged.
        /// </summary>
        float m_fZPosition = -1;

        /// <summary>
        /// True while the layer slider drives the G-code view. The first
        /// CMD_LAYER_CONTROL_VLAUE_CHANGED seen while it is false restores the saved top layer.
        /// CMD_LAYER_CONTROL_PREPARE sets it, and CMD_LAYER_CONTROL_UNPREPARE or CMD_PREPARE_EXIT
        /// clear it.
        /// </summary>
        bool m_isGcodeView = false;

        #region Public methods

        /// <summary>
        /// Builds the designer layout and registers the form with the editor manager at once. The
        /// GL control and the visual come later, in On_FormLoad.
        /// </summary>
        public HyFrmModelView()
        {
            InitializeComponent();
            RegisterEditor();            
        }

        public void setFormModelList(HyFrmModelList o)
        {
            m_FrmModelList = o;
        }

        /// <summary>
        /// Builds the GL control, editor and G-code visual in dependency order. The support manager
        /// gets the control as its context first, and the control is docked to fill the form and
        /// set isometric. Only then is the visual created against the control, wired to the editor
        /// events and added to the 3D view.
        /// </summary>
        private void On_FormLoad(object sender, EventArgs e)
        {
            /// GL Control을 생성
            m_Ctrl3D = new Hy3DControl();
            m_Editor3D = new GCodeEditor();

            HySupportManager.GetInstance().SetContext(m_Ctrl3D);

            this.SuspendLayout(); // Indicates the form layout is about to change
            this.Controls.Add(m_Ctrl3D); // Adds the hyGl control to the form
            m_Ctrl3D.Dock = DockStyle.Fill; 
            m_Ctrl3D.ViewIsometric();

            // The visual is replaced on CMD_DEVICE_CHANGED. That handler subscribes
            // OnGCodeLayerUpdated_FDM on the new instance, because the subscription belongs to the
            // old object.
            m_SliceVisual = new GCodeVisual(m_Ctrl3D, "gcode visual");
            ((GCodeVisual)m_SliceVisual).GCodeLayerUpdatedEvent += OnGCodeLayerUpdated_FDM;
            // Showing the visual on content change and copying the layer range on recalculation
            // keeps the visual in step with what the editor holds.
            m_Editor3D.contentChangedEvent += this.JobPreview;
            m_Editor3D.recalcGCodeEvent += this.UpdateLayerValue;
            m_Ctrl3D.Get3DView().AddModel(m_SliceVisual);

            // Applies saved settings at start: the manipulator toggle, grid text visibility and
            // grid unit. _UpdateStatus handles all three commands by writing to the control's
            // manipulator and bed model, which exist by now.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANIPULATOR_STATE_UPDATE, Ralrabex.Properties.Settings.Default.ManipulatorToggle);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_SETTING_GRIDSHOW, HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.ShowGrid);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_SETTING_GRIDUNIT, HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.GridUnit);

            this.ResumeLayout(); // Resumes normal layout logic
        }

        /// <summary>
        /// Called by the G-code visual for each layer as it is built. Work is done only while the
        /// visual's background worker is set. Each layer gets its segment visibility for the
        /// current draw mode, and progress is reported as layer index out of the editor's MaxLayer,
        /// e.g. layer 50 of 200. Slice and overlay modes report drawing-path progress; every other
        /// mode reports path checking.
        /// </summary>
        private void OnGCodeLayerUpdated_FDM(object sendr, int nLayerIndex, Hy3DSliceLayer oLayer)
        {
            GCodeVisual sliceVisual = (GCodeVisual)sendr;
            if (sliceVisual.BackWorker != null)
            {
                oLayer.SetSegementVisual(HyModeManager.GetInstance().DrawMode, false);

                if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE || HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY)
                {
                    HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_MODEL_SLICING_DRAW_PATH, nLayerIndex, m_Editor3D.MaxLayer, "");
                }
                else
                {
                    HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_MODEL_SLICING_CHECKING_PATH, nLayerIndex, m_Editor3D.MaxLayer, "");
                }
                
                // Repaints after each layer so that layers appear while they are being built.
                m_Ctrl3D.Invalidate();
            }
        }

        /// <summary>
        /// Removes the registration made in the constructor, so each opened form is registered
        /// exactly once.
        /// </summary>
        private void On_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterEditor();
        }

        /// <summary>
        /// Makes the G-code visual visible whenever the editor's content changes.
        /// </summary>
        private void JobPreview()
        {
            m_SliceVisual.Visible = true;
        }

        /// <summary>
        /// Copies the editor's shown layer range into the visual and marks the visual's layers
        /// dirty.
        /// </summary>
        private void UpdateLayerValue()
        {
            m_SliceVisual.ShowMinLayer = m_Editor3D.ShowMinLayer;
            m_SliceVisual.ShowMaxLayer = m_Editor3D.ShowMaxLayer;
            m_SliceVisual.DirtyLayer = true;
        }

        /// <summary>
        /// Builds the set of models a command acts on. Every selected model is appended in view
        /// order. If a pick model is given but is not part of the selection, the output is replaced
        /// by that model alone. Example: with A and B selected, pick C gives [C], pick A gives [A,
        /// B], and no pick gives [A, B]. The output is appended to, so callers pass an empty list.
        /// </summary>
        private void PerformStatusControl(ref List<Hy3DPrintModel> OutputModels, Hy3DPrintModel PickModel)
        {
            List<Hy3DPrintModel> OrgModels = m_Ctrl3D.Get3DView().GetPrintModels(false); //Model OriginalList        
            bool IncludePickModel = false;

            for(int i = 0; i < OrgModels.Count; i++)
            {
                if( OrgModels[i].Selected)
                {
                    if (OrgModels[i] == PickModel)
                    {
                        IncludePickModel = true;
                    }

                    OutputModels.Add(OrgModels[i]);
                }
            }
            if( PickModel != null && IncludePickModel == false) 
            {
                OutputModels.Clear();
                OutputModels.Add(PickModel);
            }
        }

        /// <summary>
        /// Deselects the given models and their supports. If a selection remains, the manipulator
        /// moves to it; if none is left, the manipulator is disabled. Any selected support and the
        /// raft are deselected as well, and colors are refreshed last so they show the final
        /// selection state.
        /// </summary>
        private void PerformDeselectModel(Hy3DView oView, List<Hy3DPrintModel> arrModels)
        {
            Hy3DManipulator manipulator = m_Ctrl3D.Manipulator;

            foreach (Hy3DPrintModel model in arrModels)
            {
                model.Selected = false;
                HySupportManager.GetInstance().DeselectSupport(model);
            }

            if (oView.GetSelectedModels().Count > 0)
            {
                m_Ctrl3D.UpdateManipulator();
                manipulator.UpdateManipulatorPosition();
            }
            else
            {
                manipulator.Enable = false;
            }

            if (HySupportManager.GetInstance().SelectedSupport != null)
            {
                HySupportManager.GetInstance().DeselectSupport(null);
            }

            if (oView.GetRaft() != null)
            {
                oView.GetRaft().Selected = false;
            }

            m_Ctrl3D.UpdateModelColor();
        }

        /// <summary>
        /// Switches the view to slicing output from a G-code file. The slice model is marked dirty,
        /// the manager gets the new path and old G-code data is cleared. Only then does the async
        /// load start, so the loader begins from an empty state.
        /// </summary>
        private void PerformGCodeLoad(string strFilePath)
        {
            m_Ctrl3D.Get3DView().GetSliceModel().SetDirtyGCode(true);

            HySliceManager.GetInstance().GCodePath = strFilePath;
            HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY; // To prevnet reset gcode view
            HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE; // To prevnet reset gcode view;
            HySliceManager.GetInstance().ClearAllGCodeData();

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            HyStatusManager.GetInstance().DoLoadGCodeAsync(m_Ctrl3D, m_Editor3D, m_SliceVisual, strFilePath); //GCode Editor update is in it
        }


        /// <summary>
        /// Maps a printer Z height to a G-code layer index for FDM printing. Raft layers come
        /// first, each 0.5 thick, then one initial layer of the sliced initial thickness, then
        /// regular layers. The result is 0 when there is no visual, at Z 0, and on non-FDM devices.
        /// </summary>
        private int CalculateLayerIndexUsingZHeight(float fZHeight)
        {
            if (this.m_SliceVisual == null)
                return 0;

            if (fZHeight == 0)
                return 0;

            int nLayerIndex = 0;

            HyParsedSliceInfo sliceInfo = m_SliceVisual.ParsedSliceInfo;
            float fCalZPosition = 0;
            float fRaftLayerHeight = 0.5f;            

            float fFDM_InitLayerThickness = 0;
            float fFDM_LayerThickness = 0;
            int fFDM_InitLayerCount = 1; // Layer Index Base is 0
            int fMaxLayer = sliceInfo.MaxLayer;
            int fFDM_RaftLayer = sliceInfo.RaftLayer;
            int fRaftUseLayer = 0;

            // Only FDM has layer math here; every other device type falls through and returns
            // index 0.
            if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
            {
                fFDM_InitLayerThickness = sliceInfo.InitialLayerThickness;
                fFDM_LayerThickness = sliceInfo.LayerThickness;

                if (sliceInfo.RaftUse == true)
                {
                    // Abs makes the raft count positive whatever its sign. Example: RaftLayer -3
                    // gives 3 raft layers covering Z below 1.5. Z 1.2 then gives 1.2 / 0.5 = 2.4,
                    // truncated to layer 2.
                    fRaftUseLayer = System.Math.Abs(sliceInfo.RaftLayer);
                    if (fZHeight < fRaftUseLayer * fRaftLayerHeight)
                    {
                        nLayerIndex = (int)(fZHeight / fRaftLayerHeight);
                        return nLayerIndex;
                    }
                    else
                    {
                        fCalZPosition += fRaftUseLayer * fRaftLayerHeight;
                    }                    
                }

                // Inside the initial layer, the index counts from the top of the raft. Example
                // with 3 raft layers and an initial thickness of 0.3: Z 1.6 lies below 1.5 + 0.3 =
                // 1.8. It gives (1.6 - 1.5) / 0.3 = 0.33, truncated to 0, plus 3, which is layer
                // 3.
                if (fZHeight < fCalZPosition + fFDM_InitLayerThickness * fFDM_InitLayerCount)
                {
                    nLayerIndex = (int)((fZHeight - fCalZPosition) / fFDM_InitLayerThickness) + fRaftUseLayer;
                    return nLayerIndex;
                }
                fCalZPosition += fFDM_InitLayerThickness * fFDM_InitLayerCount;

                // Above the initial layer come the regular layers. Continuing the example with a
                // layer thickness of 0.2: Z 2.5 gives (2.5 - 1.8) / 0.2 = 3.5, truncated to 3.
                // Adding 1 initial layer and 3 raft layers gives layer 7. The int cast truncates,
                // so a Z partway through a layer maps to that layer.
                nLayerIndex = (int)((fZHeight - fCalZPosition) / fFDM_LayerThickness) + fFDM_InitLayerCount + fRaftUseLayer;
            }
            
            return nLayerIndex;
        }

        /// <summary>
        /// Returns true only for the four listed base device IDs; every other ID falls to false.
        /// CMD_DEVICE_CHANGED uses the result to set the Wi-Fi connection option.
        /// </summary>
        private bool isSupportWiFi()
        {
            bool isSupport = false;

            switch (HyOptionManager.GetInstance().Current.Device.BaseDeviceID)
            {
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
                    isSupport = true;
                    break;
                default:
                    isSupport = false;
                    break;
            }
            return isSupport;
        }
        #endregion

        #region interface implements 
        /// <summary>
        /// Entry point for commands from the command manager. A call from another thread is queued
        /// to the UI thread with BeginInvoke and returns without waiting, so the caller cannot rely
        /// on the command having run. Calls on the UI thread run inline.
        /// </summary>
        public void UpdateStatus(Object sender, HyCommandType eCommand, Object[] arrArgs)
        {
            if( this.InvokeRequired )
            {
                this.BeginInvoke(new Action<Object, HyCommandType, Object[]>(_UpdateStatus), sender, eCommand, arrArgs);
            }
            else
            {
                _UpdateStatus(sender, eCommand, arrArgs);
            }
        }

        /// <summary>
        /// Dispatches one command on the UI thread. Arguments are positional for each command and
        /// are cast without checks, so a sender must match the layout each case reads. After the
        /// switch, the control adjusts its start-layer UI for the command, except where a case
        /// returns instead of breaking.
        /// </summary>
        private void _UpdateStatus(Object sender, HyCommandType eCommand, Object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_GL_SETFORCEREFRESH:
                    // Models are recolored before the repaint, so color changes made elsewhere
                    // show up.
                    m_Ctrl3D.UpdateModelColor();
                    m_Ctrl3D.Invalidate();  /// Performs an immediate paint operation
                    break;                

                // Menu model open. A multi-select dialog lists every supported file type. In slice
                // mode the user must first confirm leaving the current G-code. The files are then
                // scanned in order. On a device without Hangul support, a file name with non-ASCII
                // characters asks for confirmation, and declining cancels the whole open.
                case HyCommandType.CMD_MODEL_LOAD:
                    // This ofd is declared directly in the switch section, so its scope is the
                    // whole switch block. CMD_GCODE_LOAD assigns to this same variable instead of
                    // declaring its own.
                    OpenFileDialog ofd = new OpenFileDialog();

                    ofd.Filter = GalleDex.GetAllFileFilter(HyDeviceName.HY_DEVICE_UNKNOWN);
                    
                    ofd.Multiselect = true;               

                    if( ofd.ShowDialog() == DialogResult.OK)
                    {
                        // 미리보기 화면에서 export모델을 누르면, Dialog 화면이 보여질때 체크한다. 
                        if( HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE)
                        {
                            if( DialogResult.Yes != WinUtil.ShowMessageBoxParentReturnResult(HyLanguageManager.GetInstance().GetText("MSG_CHK_GCODE"), 
                                                                                             "GCode load Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                return;
                            }
                        }
                        bool isImageFile = false;
                        string imageFilePath = "";

                        foreach( string path in ofd.FileNames)
                        {
                            FileInfo fileInfo = new FileInfo(path);
                            bool isSupportHangul = GalleDex.IsSupportHangul(HyOptionManager.GetInstance().Current.Device.DeviceType);
                            if( !isSupportHangul && WinUtil.DetermineNonAsciiCharacter(fileInfo.Name))
                            {
                                if(WinUtil.ShowMessageBoxParentReturnResult(string.Format(HyLanguageManager.GetInstance().GetText("MSG_FILENAME_WARNING"), fileInfo.Name),
                                               "Filename warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                                {
                                    return;
                                }
                            }

                            // The first G-code file found wins: it is loaded alone and the other
                            // selected files are ignored. Files listed before it have only passed
                            // the name check.
                            if (GalleDex.IsGCodeFile(path, HyDeviceName.HY_DEVICE_UNKNOWN))
                            {
                                PerformGCodeLoad(path);
                                return;
                            }
                            else if (GalleDex.IsImageFile(path))
                            {
                                // Only the first image file is taken, and scanning stops there, so
                                // later files, G-code ones included, are never examined.
                                isImageFile = true;
                                imageFilePath = path;
                                break;
                            }
                        }

                        // An image opens the conversion window instead of loading models. All
                        // chosen files are sent on as CMD_GL_FILE_OPEN only when no G-code or
                        // image file was found.
                        if (isImageFile)
                        {
                            HyFrmImageConvert frm3DImageConvert = new HyFrmImageConvert();
                            frm3DImageConvert.LoadImage(imageFilePath);
                            frm3DImageConvert.Show(this);
                            return;
                        }
                        else
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OPEN, ofd.FileNames);
                        }
                    }
                    break;

                // The argument array itself is the path list. Each G-code path starts a G-code
                // load and the saved top layer is reset. Then every path, G-code ones included, is
                // passed to the async model loader.
                case HyCommandType.CMD_GL_FILE_OPEN:
                    foreach (string u in (string[])arrArgs)
                    {
                        if (GalleDex.IsGCodeFile(u, HyDeviceName.HY_DEVICE_UNKNOWN))
                        {
                            PerformGCodeLoad(u);
                        }
                    }
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_INIT_SAVE_LAYER);
                    HyStatusManager.GetInstance().DoLoadModelAsync(m_Ctrl3D, (string[])arrArgs);
                    break;

                case HyCommandType.CMD_IMAGE_CONVERT:
                    new HyFrmImageConvert().Show(this);
                    break;

                case HyCommandType.CMD_IMAGE_LOAD:
                    // The first argument is taken as a single path and loaded through the same
                    // async model loader that a file open uses.
                    HyStatusManager.GetInstance().DoLoadModelAsync(m_Ctrl3D, new String[] { arrArgs[0].ToString() });
                    break;

                // Save dialog for STL output. AddExtension with the default extension appends .stl
                // when the user omits it, and the save itself runs asynchronously on the control's
                // models.
                case HyCommandType.CMD_MODEL_SAVE:
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.AddExtension = true;
                    sfd.DefaultExt = "stl";
                    sfd.Filter = "STL-Files|*.stl;|All files|*.*";
                    sfd.Title = "Save model file";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        HyStatusManager.GetInstance().DoSaveModelAsync(m_Ctrl3D, sfd.FileName);
                    }
                    break;
                case HyCommandType.CMD_MODEL_COPY:
                    // Shows the copy dialog modally, which blocks this handler until the dialog
                    // closes.
                    HyFrmModelCopy frmModelCopy = new HyFrmModelCopy();
                    frmModelCopy.ShowDialog();
                    break;
                case HyCommandType.CMD_MODEL_COPY_REQ:
                    {
                        // Arguments: [0] is the copy count as text, and [1] to [3] are the X, Y
                        // and Z flags. A count that fails to parse becomes 0 through TryParse, so
                        // nothing is copied. The first true flag wins in X, Y, Z order; with no
                        // flag set, copies use AXIS.NONE.
                        int nCount = -1;
                        bool rbX = (bool)arrArgs[1];
                        bool rbY = (bool)arrArgs[2];
                        bool rbZ = (bool)arrArgs[3];
                        int.TryParse(arrArgs[0].ToString(), out nCount);
                        AXIS axis = AXIS.NONE;
                        if (rbX == true)
                            axis = AXIS.X;
                        else if (rbY == true)
                            axis = AXIS.Y;
                        else if (rbZ == true)
                        {
                            axis = AXIS.Z;
                        }

                        List<Hy3DPrintModel> temporaryList = new List<Hy3DPrintModel>();

                        // Each selected model is copied count times. Example: a count of 3 with
                        // two selected models gives six copies. They are handed to
                        // CMD_MODEL_PASTE, which adds, names and selects them.
                        foreach (Hy3DPrintModel currPrintModel in m_Ctrl3D.Get3DView().GetSelectedModels())
                        {
                            for (int i = 0; i < nCount; i++)
                            {
                                Hy3DPrintModel newTmpModel = currPrintModel.CopyPrintModel(axis);
                                temporaryList.Add(newTmpModel);
                            }
                        }
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_PASTE, temporaryList);
                    }
                    break;
                case HyCommandType.CMD_MODELLIST_LOADED:
                    {
                        // Argument [3] is the loaded model, and a null model is ignored. After it
                        // is added, the model is captured and centered, G-code is marked stale,
                        // the manipulator is refreshed and the add animation plays.
                        Hy3DPrintModel pModel = (Hy3DPrintModel)arrArgs[3];

                        if (pModel != null)
                        {
                            // A name already taken gets the next free "(n)", as pasted copies do.
                            pModel.Name = m_Ctrl3D.Get3DView().GetFreeModelName(pModel.Name);
                            m_Ctrl3D.Get3DView().AddModel(pModel);
                            m_Ctrl3D.CaptureModel(pModel, null, new System.Drawing.Rectangle(), false);
                            m_Ctrl3D.MoveModelCenter(pModel);

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                            m_Ctrl3D.UpdateManipulator();
                            m_Ctrl3D.DoModelAddMotion(pModel);
                        }
                        break;
                    }
                case HyCommandType.CMD_SLICE_FAIL:
                    {
                        // Arguments: [0] says whether to return to the modeling view, and [1] is
                        // the error type. Only the missing-first-layer error gets its own text;
                        // every other type shows the general failure. In both cases the G-code is
                        // then marked stale.
                        HySliceManager.HySliceErrorType errType = (HySliceManager.HySliceErrorType)arrArgs[1];
                        string logMessage = "";
                        if(errType == HySliceManager.HySliceErrorType.SLICE_ERROR_NO_FIRST_LAYER)
                        {
                            logMessage = "Failed slicing model.\n Cannot make the first layer";

                        }else
                        {
                            logMessage = "Failed slicing model.";
                        }
                        WinUtil.ShowMessageBoxParent(logMessage, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error, false, true);
                        if( (bool)arrArgs[0] == true)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_MODELING);
                        }
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                    }
                    break;
                case HyCommandType.CMD_SLICE_FAIL_MESSAGE:
                    {
                        // A null message in [1] means the model lies outside the platform: the
                        // localized text is shown and CMD_SLICE_FAIL_OUT_OF_PLATFORM is announced.
                        // Any other message is shown as given. [0] again selects a return to the
                        // modeling view.
                        if(arrArgs[1] == null)
                        {
                            WinUtil.ShowMessageBoxParent(HyLanguageManager.GetInstance().GetText("msg_slicing_fail_out_of_platform"), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error, false, true);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_FAIL_OUT_OF_PLATFORM);
                        }
                        else
                        {
                            WinUtil.ShowMessageBoxParent((string)arrArgs[1], "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error, false, true);
                        }
                        if ((bool)arrArgs[0] == true)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_MODELING);
                        }
                    }
                    break;
                case HyCommandType.CMD_GL_FILE_OEPN_COMPLETED:
                    {
                        // After files load, an empty view only switches to the modeling view.
                        // Otherwise the camera goes isometric, the last loaded model is captured
                        // and made the sole selection, and G-code is marked stale with the
                        // original sender passed through.
                        if (m_Ctrl3D.Get3DView().Count > 0)
                        {
                            m_Ctrl3D.GetCamera().OrientIsometric();
                            m_Ctrl3D.CaptureModel(m_Ctrl3D.Get3DView().GetLastPrintModel(), null, new System.Drawing.Rectangle(), false);
                            // Passing the last model with multiSelection false replaces the whole
                            // selection with that one model.
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, m_Ctrl3D.Get3DView(), m_Ctrl3D.Get3DView().GetSelectedModels(), new List<Hy3DPrintModel> { m_Ctrl3D.Get3DView().GetLastPrintModel() }, false);
                            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
                        }
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_MODELING);
                        break;
                    }

                case HyCommandType.CMD_MODEL_SELECT:
                    {
                        // Arguments: [0] is the view, [1] the current selection, [2] the models to
                        // select, and [3] the multi-selection flag. The display-size menu check
                        // mirrors the first model's measure text. Without multi-selection
                        // everything is deselected first; support and stage selections are cleared
                        // in every case.
                        Hy3DManipulator manipulator = m_Ctrl3D.Manipulator;
                        Hy3DView pView = (Hy3DView)arrArgs[0];
                        List<Hy3DPrintModel> pSelectedList = ((List<Hy3DPrintModel>)arrArgs[2]);
                        bool multiSelection = (bool)arrArgs[3];

                        HyToolBarManager toolBarMgr = HyToolBarManager.GetInstance();
                        ToolStripMenuItem displaySizeMenu = toolBarMgr.FindTextMenuItem(HyTextMenuEdit.EDIT_DISPLAY_SIZE.ToString()) as ToolStripMenuItem;
                        if(displaySizeMenu != null && pSelectedList.Count > 0)
                        {
                            if (pSelectedList[0].VisibleMeasureText)
                                displaySizeMenu.Checked = true;
                            else
                                displaySizeMenu.Checked = false;
                        }

                        if (multiSelection == false)
                        {
                            pView.SetSelectModelAll(false);
                            
                        }
                        HySupportManager.GetInstance().DeselectSupport(null);
                        HyStageManager.GetInstance().DeselectStage(null);
                                                
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANIPULATOR_STATE_UPDATE, Ralrabex.Properties.Settings.Default.ManipulatorToggle);

                        // A pedestal stops the loop. A support is selected through the support
                        // manager and also stops it. The break leaves only this foreach, so models
                        // after either one are not selected.
                        foreach (Hy3DPrintModel model in pSelectedList)
                        {
                            if (model is Hy3DPedestal)
                            {
                                break;
                            }
                            if(model is Hy3DSupport)
                            {
                                HySupportManager.GetInstance().SetSupportSelect(model as Hy3DSupport);
                                break;
                            }
                            
                            // With multi-selection each model is toggled; without it each is set
                            // as selected. The window title is updated for every model, so the
                            // last one processed names the title.
                            if (multiSelection == true)
                            {
                                pView.ToggleSelection(model);

                            }
                            else
                            {
                                pView.SetSelectModel(model);
                            }

                            HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_UPDATE_MAIN_TITLE, printSetting.SelectedDevice, model.Filename);

                        }
                        
                        m_Ctrl3D.UpdateModelColor();
                        // The manipulator follows the new selection (a pick in the view or a row of the list).
                        manipulator.SetModels(pView.GetSelectedModels());
                        m_Ctrl3D.Invalidate();

                        break;
                    }

                case HyCommandType.CMD_MODEL_DESELECT:
                    // Arguments: [0] is the view and [1] the models to deselect.
                    PerformDeselectModel((Hy3DView)arrArgs[0], (List<Hy3DPrintModel>)arrArgs[1] );
                    break;

                // Model View
                case HyCommandType.CMD_GL_VIEW_BOTTOM:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_BOTTOM);
                    break;
                case HyCommandType.CMD_GL_VIEW_CENTER:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_CENTER);
                    break;
                case HyCommandType.CMD_GL_VIEW_FRONT:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_FRONT);
                    break;
                case HyCommandType.CMD_GL_VIEW_LEFT:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_LEFT);
                    break;
                case HyCommandType.CMD_GL_VIEW_REAR:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_REAR);
                    break;
                case HyCommandType.CMD_GL_VIEW_RIGHT:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_RIGHT);
                    break;
                case HyCommandType.CMD_GL_VIEW_TOP:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_TOP);
                    break;
                case HyCommandType.CMD_GL_VIEW_FIT:
                    m_Ctrl3D.FitObjects();
                    break;
                // The menu has already checked the chosen projection; the view is drawn again with it.
                case HyCommandType.CMD_VIEW_PERSPECTIVE:
                case HyCommandType.CMD_VIEW_ORTHO:
                    m_Ctrl3D.ChangeProjection();
                    break;
                case HyCommandType.CMD_VIEW_SLICING:
                    {
                        // Preview slicing starts only outside slice mode, so repeating the command
                        // while slices are shown does not slice again.
                        if( HyModeManager.GetInstance().DrawMode != Hy3DDrawMode.DRAW_MODE_SLICE)
                        {
                            HyStatusManager.GetInstance().DoSlicingAsync(m_Ctrl3D, m_Editor3D, m_SliceVisual, HySliceManager.SLICE_WORK_TARGET_PREVIEW,
                                                                         HyOptionManager.GetInstance().PrintSetting.SelectedDevice);                          
                        }
                    }
                    break;
                case HyCommandType.CMD_MODEL_SLICE_END:
                    {
                        // Argument [1] is the parse result and [3] the error text. No G-code
                        // becomes CMD_SLICE_FAIL with a return to modeling. Out-of-platform
                        // becomes CMD_SLICE_FAIL_MESSAGE with the text. The control repaints in
                        // every case.
                        HyGCodeParseResult parseResult = (HyGCodeParseResult)arrArgs[1];
                        if (parseResult == HyGCodeParseResult.NO_GCODE)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_FAIL, true, HySliceManager.HySliceErrorType.SLICE_ERROR_NO_GCODE);
                        }
                        else if(parseResult == HyGCodeParseResult.OUTOFPLATFORM)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_FAIL_MESSAGE, true, (string)arrArgs[3]);
                        }
                        // An opened G-code file enters the slice view without the start of the
                        // visual that a slice's end gives (its legend).
                        else if (m_SliceVisual.SourceIsFile && HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE)
                        {
                            m_SliceVisual.StartVisual();
                        }
                        m_Ctrl3D.Invalidate();

                    }
                    break;
                case HyCommandType.CMD_MODEL_SLICE_UPDATE:
                    {
                        // Argument [1] is the new top layer. Editor and visual both take it, but
                        // only in slice or overlay mode.
                        if(m_Editor3D != null)
                        {
                            if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE || HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY)
                            {
                                m_Editor3D.ShowMaxLayer = (int)arrArgs[1]; //* Layer count change even it is different case
                                m_SliceVisual.ShowMaxLayer = (int)arrArgs[1];
                            }
                        }
                        m_Ctrl3D.Invalidate();
                    }
                    break;
                case HyCommandType.CMD_SLICE_GCODE:
                    {
                        // A 143 by 132 thumbnail is captured from the control after any earlier
                        // capture is cleared. The clone into 24-bit RGB is made inside the using
                        // block, because the temporary bitmap is disposed when the block ends. The
                        // clone belongs to the visual. Argument [0] names the slice target and
                        // goes to the async slicer as text.
                        Rectangle screenRect = new Rectangle();
                        screenRect.Width = 143;
                        screenRect.Height = 132;
                        m_Ctrl3D.ClearScreenShot();
                        using (Bitmap tempImage = new Bitmap(m_Ctrl3D.CaptureScreenShot(screenRect, true)))
                        {
                            m_SliceVisual.ThumbImage = tempImage.Clone(new Rectangle(0, 0, screenRect.Width, screenRect.Height), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        }

					    // Slicing열기
                        HyStatusManager.GetInstance().DoSlicingAsync(m_Ctrl3D, m_Editor3D, m_SliceVisual, arrArgs[0].ToString(), HyOptionManager.GetInstance().PrintSetting.SelectedDevice);
                        m_Ctrl3D.Invalidate();
                    }
                    break;
                case HyCommandType.CMD_SLICING_FOR_PRINT:
                    {
                        // For G-code opened from a file, the slice model's dirty flag is cleared
                        // before slicing for USB starts. The thumbnail is captured the same way as
                        // in CMD_SLICE_GCODE.
                        if (HyModeManager.GetInstance().GCodeSource == HyGCodeSourceType.GCODE_SOURCE_FILE)
                        {
                            m_Ctrl3D.Get3DView().GetSliceModel().SetDirtyGCode(false);
                        }
                        Rectangle screenRect = new Rectangle();
                        screenRect.Width = 143;
                        screenRect.Height = 132;
                        m_Ctrl3D.ClearScreenShot();
                        using (Bitmap tempImage = new Bitmap(m_Ctrl3D.CaptureScreenShot(screenRect, true)))
                        {
                            m_SliceVisual.ThumbImage = tempImage.Clone(new Rectangle(0, 0, screenRect.Width, screenRect.Height), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        }

                        HyStatusManager.GetInstance().DoSlicingAsync(m_Ctrl3D, m_Editor3D, m_SliceVisual, HySliceManager.SLICE_WORK_TARGET_USB,
                                                                     HyOptionManager.GetInstance().PrintSetting.SelectedDevice);
                    }
                    break;

                case HyCommandType.CMD_PRINT_USING_LOADED_GCODE:
                    {
                        // Without arguments the device defaults to HY_DEVICE_3DP_310F; otherwise
                        // [0] names it. Its base ID picks the path. Single and style bases read
                        // the G-code file, load it into the editor, switch it to USB printing and
                        // send it as text. Single-plus and dual-pro bases encode binary on a new
                        // thread. Any other base does nothing.
                        HyDeviceName device = HyDeviceName.HY_DEVICE_3DP_310F;
                            
                        if(arrArgs != null)
                        {
                            device = (HyDeviceName)arrArgs[0];
                        }
                        HyBaseDeviceID baseDeviceID = StringEnum.GetBaseDeviceID(device);

                        if (baseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE || baseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE)
                        {
                            uint dwSegmentValue = 0;
                            m_Editor3D._setContent(m_SliceVisual as GCodeVisual, File.ReadAllText(HySliceManager.GetInstance().GCodePath),
                                            out dwSegmentValue, false);
                            m_Editor3D.ChangeGCodePrintingTypeTo(GCodeEditor.HyGCodePrintType.GCodeForUsbPrinting);
                        

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START_FDM_STRING, m_Editor3D.getContentArray(0));
                        }
                        else if (baseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS || baseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO)
                        {
                            // The binary encoding runs off the UI thread.
                            // DoPrintingPrepareForAsciiGCodeToBinary sends its result through the
                            // command manager from that thread.
                            Thread t = new Thread(DoPrintingPrepareForAsciiGCodeToBinary);
                            t.Start();
                        }
                    }
                    break; 
                case HyCommandType.CMD_COMM_PRINTING_STARTED:
                    // Resetting to -1 lets the first monitoring report of the new print advance
                    // the layer view for any Z of 0 or above.
                    if(m_fZPosition != -1)
                    {
                        m_fZPosition = -1;
                    }
                    break;

                case HyCommandType.CMD_COMM_MONITORING:
                    {
                        // While printing from saved G-code, the layer view tracks the printer's Z;
                        // otherwise the model view is clipped from the same metadata. Paused and
                        // filament-lost reports return at once, which skips the repaint and the
                        // start-layer update.
                        Ralrabex.ThirdParty.Communication.HyPrintMetaData printMetaData = (HyPrintMetaData)arrArgs[0];
                        if (HyModeManager.GetInstance().IsReadyToPrintBySavedGCode == true)
                        {
                            if (printMetaData.PrintStatus == HyPrintStatus.PAUSED ||
                                printMetaData.PrintStatus == HyPrintStatus.FILAMENT_LOSTING)
                            {
                                return;
                            }

                            else
                            {
                                float currZvalue = printMetaData.ZAxisValue;
                                // Only a rising Z changes the view. Example: with 1.2 stored, a
                                // report of 1.2 does nothing. A report of 1.4 is stored and
                                // converted to a layer index, which becomes the top layer in
                                // editor and visual and moves the print clip.
                                if (m_fZPosition < currZvalue)
                                {
                                    m_fZPosition = currZvalue;
                                    int currLayerValue = CalculateLayerIndexUsingZHeight(currZvalue);

                                    m_Editor3D.ShowMaxLayer = currLayerValue; //* Layer count change even it is different case
                                    m_SliceVisual.ShowMaxLayer = currLayerValue;
                                    m_SliceVisual.UpdatePrintClipPosition(currLayerValue);
                                }
                            }
                        }
                        else
                        {
                            m_Ctrl3D.UpdateClippingModelView(printMetaData);
                        }
                        m_Ctrl3D.Invalidate();
                    }
                    break;

                case HyCommandType.CMD_COMM_PRINTING_STOPPED:
                    if (!HyModeManager.GetInstance().IsReadyToPrintBySavedGCode)
                    {
                        // A stop outside saved-G-code printing marks the slice model as no longer
                        // sourced from a file.
                        m_Ctrl3D.Get3DView().GetSliceModel().SourceIsFile = false;
                    }
                    break;                

                case HyCommandType.CMD_INIT_SAVE_LAYER:
                    {
                        ((GCodeVisual)m_SliceVisual).SaveTopLayer = 0;
                        // Clears the saved top layer and shows every layer up to the visual's
                        // MaxLayer. The next layer-control session therefore starts from the full
                        // range and has nothing to restore.
                        int maxLayer = ((GCodeVisual)m_SliceVisual).MaxLayer;
                        m_Editor3D.ShowMaxLayer = maxLayer;
                        m_SliceVisual.ShowMaxLayer = maxLayer;
                        m_SliceVisual.UpdatePrintClipPosition(maxLayer);
                    }
                    break;

                case HyCommandType.CMD_LAYER_CONTROL_VLAUE_CHANGED:
                    if (m_Ctrl3D != null)
                    {
                        // Arguments: [0] is the layer index and [2] the Z as a float, rounded to
                        // three decimals. In slice or overlay mode, or in layer control over a
                        // G-code file, the G-code view follows the layer. In layer control mode
                        // the model clip also follows the Z.
                        int currLayer = (int)arrArgs[0];
                        float currZ = (float)System.Math.Round((float)arrArgs[2], 3);

                        if (m_Editor3D != null)
                        {
                            // Over an opened G-code file layer control runs over the file's layers too.
                            if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE || HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY
                                || (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL && HyModeManager.GetInstance().GCodeSource == HyGCodeSourceType.GCODE_SOURCE_FILE))
                            {
                                // On the first change after entering the G-code view, a nonzero
                                // saved layer replaces the requested one. Example: with 42 saved
                                // and a first slider value of 100, layer 42 is shown; the next
                                // change to 100 shows and saves 100. CMD_LAYER_CONTROL_PREPARE
                                // sets the flag itself, so after it this restore does not happen.
                                if (m_isGcodeView == false)
                                {
                                    if (((GCodeVisual)m_SliceVisual).SaveTopLayer != 0)
                                    {
                                        currLayer = ((GCodeVisual)m_SliceVisual).SaveTopLayer;
                                    }
                                    m_isGcodeView = true;
                                }
                                m_Editor3D.ShowMaxLayer = currLayer; //* Layer count change even it is different case
                                m_SliceVisual.ShowMaxLayer = currLayer;
                                m_SliceVisual.UpdatePrintClipPosition(currLayer);
                                // The shown layer is saved so that a later return to the G-code
                                // view can restore it.
                                if (m_isGcodeView == true)
                                {
                                    ((GCodeVisual)m_SliceVisual).SaveTopLayer = currLayer;
                                }
                            }
                        }

                        if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL)
                        {
                            m_Ctrl3D.UpdatePrintClipPosition(currZ);
                        }
                        m_Ctrl3D.Invalidate();
                    }
                    break;

                // Model Control-----------------------------------
                case HyCommandType.CMD_MODEL_POS_XYZ:
                    {
                        // Arguments: [0] is the model, [1] the old position and [2] the new one.
                        // The model is moved by the difference; e.g. from (10,0,0) to (15,0,0) it
                        // moves by (5,0,0). Its transform is recorded around the move and sent as
                        // CMD_MODEL_TRANSFORM with false.
                        Hy3DManipulator manipulator = m_Ctrl3D.Manipulator;
                        Hy3DPrintModel pModel = (Hy3DPrintModel)arrArgs[0];
                        RHVector3 vOrgPosition = (RHVector3)arrArgs[1];
                        RHVector3 vCurrPostion = (RHVector3)arrArgs[2];

                        HyTransformArgument pApply = new HyTransformArgument();
                        // As in every transform case here, UpdateTransform is called with true
                        // before the manipulator change and with false after it. The argument is
                        // then sent on as CMD_MODEL_TRANSFORM.
                        pApply.UpdateTransform(pModel, true);
                        
                        manipulator.SetModel(pModel);
                        manipulator.MovePosition(vCurrPostion.Sub(vOrgPosition));

                        pApply.UpdateTransform(pModel, false);

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, pApply, false);
                    }
                    break;

                case HyCommandType.CMD_MODEL_ROTATE_XYZ:
                    {
                        Hy3DManipulator manipulator = m_Ctrl3D.Manipulator;
                        // Arguments: [0] is the model, [1] the old angles, [2] the new angles and
                        // [3] a flag. Only axes with a nonzero offset are rotated, in X, Y, Z
                        // order. Example: going from (0,0,0) to (0,90,0) adds 90 around Y alone.
                        // The transform is sent with true.
                        Hy3DPrintModel pModel = (Hy3DPrintModel)arrArgs[0];
                        RHVector3 vCurrAngle = (RHVector3)arrArgs[2];
                        bool isPost = (bool)arrArgs[3];
                        RHVector3 vOrgAngle = (RHVector3)arrArgs[1];
                        RHVector3 vOffsetAngle = vCurrAngle.Sub(vOrgAngle);

                        HyTransformArgument pApply = new HyTransformArgument();
                        pApply.UpdateTransform(pModel, true);
                        manipulator.SetModel(pModel);

                        if (0 != vOffsetAngle.X)
                            manipulator.AddRotationToModel(AXIS.X, vOffsetAngle.X);
                        if (0 != vOffsetAngle.Y)
                            manipulator.AddRotationToModel(AXIS.Y, vOffsetAngle.Y);
                        if (0 != vOffsetAngle.Z)
                            manipulator.AddRotationToModel(AXIS.Z, vOffsetAngle.Z);

                        pApply.UpdateTransform(pModel, false);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, pApply, true);

                    }
                    break;

                // Scale XYZ
                case HyCommandType.CMD_MODEL_SCALE_XYZ:
                    {
                        Hy3DManipulator manipulator = m_Ctrl3D.Manipulator;
                        // Arguments: [0] is the model, [1] the old scale, [2] the new scale, [3] a
                        // flag and an optional [4]. A zero on any axis of the new scale leaves the
                        // case with no change and no transform sent. The offset is new minus old;
                        // e.g. (1,1,1) to (1.5,1.5,1.5) adds (0.5,0.5,0.5) on all axes.
                        Hy3DPrintModel pModel = (Hy3DPrintModel)arrArgs[0];
                        RHVector3 vCrtScale = (RHVector3)arrArgs[2];
                        bool isPost = (bool)arrArgs[3];
                        
                        bool isSpecialHandler = false;
                        if (arrArgs.Length == 5)
                            isSpecialHandler = (bool)arrArgs[4]; // Special Handler

                        if (0f == vCrtScale.X || 0f == vCrtScale.Y || 0f == vCrtScale.Z)
                            break;

                        RHVector3 vOrgScale = (RHVector3)arrArgs[1];
                        RHVector3 vOffScale = vCrtScale.Sub(vOrgScale);

                        HyTransformArgument pApply = new HyTransformArgument();
                        pApply.UpdateTransform(pModel, true);
                        manipulator.SetModel(pModel);
                        manipulator.AddScaleToModel(AXIS.XYZ, vOffScale, false);
                        pApply.UpdateTransform(pModel, false);

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, pApply, true);
                    }
                    break;

                case HyCommandType.CMD_MODEL_DELETE_ALL:
                    // Marks every model selected and reuses CMD_MODEL_DELETE. That path checks for
                    // a selected support, then a selected stage, before it looks at the model
                    // selection.
                    foreach (Hy3DPrintModel model in m_Ctrl3D.Get3DView().GetPrintModels(false))
                    {
                        model.Selected = true;
                    }
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE);
                    break;
                case HyCommandType.CMD_MODEL_DELETE:
                    {
                        // Only one kind of item is removed per call: a selected support, else a
                        // selected stage with its parent model, else the selected models. The
                        // removed items are announced with CMD_MODEL_DELETE_COMPLETE.
                        List<Hy3DPrintModel> removeList = new List<Hy3DPrintModel>();

                        // Case of support modeling
                        if(HySupportManager.GetInstance().SelectedSupport != null)
                        {
                            removeList.Add(HySupportManager.GetInstance().SelectedSupport);
                            HySupportManager.GetInstance().DeleteSelectedSupport();
                        }
                        // Case of stage selection
                        else if(HyStageManager.GetInstance().CurrentStage != null && HyStageManager.GetInstance().CurrentStage.Selected)
                        {
                            removeList.Add(HyStageManager.GetInstance().CurrentStage);
                            HyStageManager.GetInstance().RemoveStage(HyStageManager.GetInstance().CurrentStage.Parent as Hy3DPrintModel);
                        }
                        // Case of selection deleting
                        else
                        {
                            // In support edit mode this break leaves the whole switch, so nothing
                            // is announced or reset. Only the start-layer update after the switch
                            // runs.
                            if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT)
                            {
                                // Exclude the selection delete event when modeling support 
                                break;
                            }

                            removeList.AddRange(m_Ctrl3D.Get3DView().GetSelectedModels());
                            foreach (Hy3DModel model in removeList)
                            {
                                m_Ctrl3D.Get3DView().RemovePrintModel(model);
                            }
                            List<Hy3DPrintModel> remainModels = m_Ctrl3D.Get3DView().GetPrintModels(false);

                            // The raft goes when the last model does; while any model is left, it
                            // stays.
                            if (m_Ctrl3D.GetRaft() != null && remainModels.Count == 0)
                            {
                                m_Ctrl3D.RemoveRaft();
                            }
                        }

                        m_Ctrl3D.SetAsyncRenderEvent(HyAsyncRenderEventFlag.RenderFlag_Raft);

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE_COMPLETE, m_Ctrl3D.Get3DView(), removeList);
                        
                        // The title is set to the last remaining model's file name, or to an empty
                        // text when no model remains. The saved top layer is then reset.
                        List<Hy3DPrintModel> allModels = m_Ctrl3D.Get3DView().GetPrintModels(false);
                        string modelLogString = "";
                        foreach(Hy3DPrintModel model in allModels)
                        {
                            modelLogString = model.Filename;
                        }
                        HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_UPDATE_MAIN_TITLE, printSetting.SelectedDevice, modelLogString);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_INIT_SAVE_LAYER);
                    }
                    break;

                case HyCommandType.CMD_MODEL_MANIPULATOR:               //Manipulator 조작(Size, Scale, Rotation, Position)
                    {
                        // Arguments: [0] is the model list, [1] the mode, [2] the axis and [3] the
                        // change amount; [4] is the fixed-ratio flag, read for scale and size
                        // only. The raw change is damped by mode: halved for position, divided by
                        // 3 for rotation, and by 20 for scale and size. Example for one model: a
                        // change of 10 on X moves its X by 5.
                        Hy3DManipulator pManipulator = m_Ctrl3D.Manipulator;
                        List<Hy3DPrintModel> pffModelList = (List<Hy3DPrintModel>)arrArgs[0];
                        MANIPULATOR mode = (MANIPULATOR)arrArgs[1];
                        AXIS axis = (AXIS)arrArgs[2];
                        float fChange = (float)arrArgs[3];
                        bool fixRatio = false;
                        if (mode == MANIPULATOR.SCALE || mode == MANIPULATOR.SIZE)
                            fixRatio = (bool)arrArgs[4];

                        pManipulator.SetModels(pffModelList);

                        foreach (Hy3DPrintModel pModel in pffModelList)
                        {
                            switch (mode)
                            {
                                case MANIPULATOR.POSITION:
                                    RHVector3 vAdjPosition = new RHVector3(pManipulator.Position);
                                    fChange = fChange / 2;

                                    if (axis == AXIS.X)
                                        vAdjPosition.X = pModel.Position.X + fChange;
                                    else if (axis == AXIS.Y)
                                        vAdjPosition.Y = pModel.Position.Y + fChange;
                                    else if (axis == AXIS.Z)
                                        vAdjPosition.Z = pModel.Position.Z + fChange;

                                    pManipulator.SetPositionToModel(vAdjPosition);

                                    break;

                                case MANIPULATOR.ROTATION:
                                    fChange = fChange / 3;
                                    pManipulator.AddRotationToModel(axis, fChange);
                                    break;

                                case MANIPULATOR.SCALE:
                                case MANIPULATOR.SIZE:
                                    fChange = fChange / 20;
                                    // Pedestals are left unscaled here.
                                    if (pModel is Hy3DPedestal)
                                    {
                                        Hy3DPedestal modelStage = pModel as Hy3DPedestal;
                                        if (AXIS.X == axis || AXIS.Y == axis || AXIS.Z != axis)
                                        {
                                             //Skip
                                        }
                                    }
                                    else
                                    {
                                        // Scaling is computed from the first model in the list,
                                        // whose current size is its original size times its scale.
                                        // The change along the chosen axis is scale times damped
                                        // change times original size. Example: scale X 1.0,
                                        // original X 50 and a change of 2 damped to 0.1 give 5.
                                        // That value goes to ScaledFixedRatio with the current
                                        // size and the ratio flag; CalcMatchScale then gives the
                                        // scale passed to AddScaleToModel.
                                        Hy3DPrintModel compModel = pffModelList[0]; // To get format zone represented by original model(Model of D0)
                                        RHVector3 vOrgSize = compModel.GetOrgSize().Mul(compModel.Scale);
                                        RHVector3 vRatioScale = new RHVector3(1, 1, 1);

                                        if (axis == AXIS.X)
                                        {
                                            float fCurrChange = compModel.Scale.X * fChange;
                                            RHVector3 vCurrPathSize = Hy3DUtil.ScaledFixedRatio(AXIS.X,
                                                (fCurrChange * compModel.GetOrgSize().X), vOrgSize, fixRatio);
                                            vRatioScale = Hy3DUtil.CalcMatchScale(compModel.Scale, vOrgSize, vCurrPathSize);
                                        }
                                        else if (axis == AXIS.Y)
                                        {
                                            float fCurrChange = compModel.Scale.Y * fChange;
                                            RHVector3 vCurrPathSize = Hy3DUtil.ScaledFixedRatio(AXIS.Y,
                                            (fCurrChange * compModel.GetOrgSize().Y), vOrgSize, fixRatio);
                                            vRatioScale = Hy3DUtil.CalcMatchScale(compModel.Scale, vOrgSize, vCurrPathSize);
                                        }
                                        else if (axis == AXIS.Z)
                                        {
                                            float fCurrChange = compModel.Scale.Z * fChange;
                                            RHVector3 vCurrPathSize = Hy3DUtil.ScaledFixedRatio(AXIS.Z,
                                            fCurrChange * compModel.GetOrgSize().Z, vOrgSize, fixRatio);
                                            vRatioScale = Hy3DUtil.CalcMatchScale(compModel.Scale, vOrgSize, vCurrPathSize);
                                        }

                                        pManipulator.AddScaleToModel(axis, vRatioScale, false);                                        
                                    }
                                    break;
                            }
                        }
                        m_Ctrl3D.Invalidate();
                    }
                    break;

                // ModelList Control-----------------------------------                
                case HyCommandType.CMD_MANIPULATOR_STATE_UPDATE:
                    {
                        Hy3DManipulator manipulator = m_Ctrl3D.Manipulator;
                        // Argument [0] turns the manipulator on or off.
                        bool isDisplay = (bool)arrArgs[0];
                        manipulator.Enable = isDisplay;
                    }
                    break;

                case HyCommandType.CMD_MODEL_DISPLAYSIZE_STATE_UPDATE:
                    {
                        List<Hy3DPrintModel> pffModelList = new List<Hy3DPrintModel>();                        
                        // Argument [1] is the picked model. Each target's measure text is flipped
                        // and its boundary refreshed. The form is invalidated here rather than the
                        // GL control.
                        Hy3DPrintModel pPrintModel = (Hy3DPrintModel)arrArgs[1];
                        PerformStatusControl(ref pffModelList, pPrintModel);

                        for (int i = 0; i < pffModelList.Count; i++)
                        {
                            pffModelList[i].VisibleMeasureText = !pffModelList[i].VisibleMeasureText;
                            pffModelList[i].UpdateBoundary();
                        }
                        Invalidate();
                    }
                    break;

                case HyCommandType.CMD_MODEL_SEPARATE:
                    {                        
                        List<Hy3DPrintModel> srcModels = m_Ctrl3D.Get3DView().GetSelectedModels();

                        Hy3DPrintModel selectedPrintModel = null;

                        // The model comes from [0] only when nothing is selected and arguments
                        // exist; otherwise the first selected model is used.
                        if (arrArgs != null && srcModels.Count == 0)
                        {
                            selectedPrintModel = (Hy3DPrintModel)arrArgs[0]; // In case of modellist context menu
                        }
                        else
                        {
                            selectedPrintModel = srcModels[0];
                        }
                        // Sent before SeparatePrintModel runs, with the model and this control.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SEPARATE_RECOVER, selectedPrintModel, m_Ctrl3D);

                        if (m_Ctrl3D.SeparatePrintModel(selectedPrintModel))
                        {
                            // Supports are dropped from every separated part.
                            foreach(Hy3DModel separatedModel in selectedPrintModel.Childs)
                            {
                                // A copy is walked, so removing a support leaves the enumerated list unchanged.
                                foreach (Hy3DModel model in new List<Hy3DNode>(separatedModel.Childs))
                                {
                                    if( model is Hy3DSupport)
                                    {
                                        separatedModel.RemoveChild(model);
                                    }
                                }
                            }
                            
                            // The list then refreshes, and the remaining selection is cleared
                            // through CMD_MODEL_DESELECT.
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DESELECT, m_Ctrl3D.Get3DView(), m_Ctrl3D.Get3DView().GetSelectedModels());
                            this.Invalidate();
                        }
                        // The saved top layer is reset whether or not the separation succeeded.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_INIT_SAVE_LAYER);
                        break;
                    }

                case HyCommandType.CMD_MODEL_MERGE:
                    {
                        // Merge Handler
                        List<Hy3DPrintModel> allModels = m_Ctrl3D.Get3DView().GetPrintModels(false);

                        // Selected models are gathered in view order. The recover notification is
                        // sent before the merge, and the saved top layer is reset either way.
                        List<Hy3DPrintModel> srcModels = new List<Hy3DPrintModel>();

                        for (int i = 0; i < allModels.Count; i++)
                        {
                            if (allModels[i].Selected)
                            {
                                srcModels.Add(allModels[i]);
                            }
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MERGE_RECOVER, srcModels, m_Ctrl3D);
                        if (m_Ctrl3D.MergePrintModel(srcModels))
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                            this.Invalidate();
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_INIT_SAVE_LAYER);
                        break;
                    }

                case HyCommandType.CMD_MODEL_GROUP:
                    {
                        // Group Handler
                        List<Hy3DPrintModel> allModels = m_Ctrl3D.Get3DView().GetPrintModels(false);

                        // Gathered the same way as for a merge, but the saved top layer is not
                        // reset afterwards.
                        List<Hy3DPrintModel> srcModels = new List<Hy3DPrintModel>();

                        for (int i = 0; i < allModels.Count; i++)
                        {
                            if (allModels[i].Selected)
                            {
                                srcModels.Add(allModels[i]);
                            }
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_GROUP_RECOVER, srcModels, m_Ctrl3D);
                        if (m_Ctrl3D.GroupPrintModel(srcModels))
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                            this.Invalidate();
                        }

                        break;
                    }

                case HyCommandType.CMD_MODEL_UNGROUP:
                    {
                        // UnGroup Handler
                        List<Hy3DPrintModel> srcModels = m_Ctrl3D.Get3DView().GetSelectedModels();

                        Hy3DPrintModel selectedPrintModel = null;

                        // The model is picked as in CMD_MODEL_SEPARATE. After ungrouping, supports
                        // are dropped from each child and the selection is cleared.
                        if (arrArgs != null && srcModels.Count == 0)
                        {
                            selectedPrintModel = (Hy3DPrintModel)arrArgs[0]; // In case of modellist context menu
                        }
                        else
                        {
                            selectedPrintModel = srcModels[0];
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_UNGROUP_RECOVER, selectedPrintModel, m_Ctrl3D);

                        if (m_Ctrl3D.UnGroupPrintModel(selectedPrintModel))
                        {
                            foreach (Hy3DModel separatedModel in selectedPrintModel.Childs)
                            {
                                // A copy is walked, so removing a support leaves the enumerated list unchanged.
                                foreach (Hy3DModel model in new List<Hy3DNode>(separatedModel.Childs))
                                {
                                    if (model is Hy3DSupport)
                                    {
                                        separatedModel.RemoveChild(model);
                                    }
                                }
                            }

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DESELECT, m_Ctrl3D.Get3DView(), m_Ctrl3D.Get3DView().GetSelectedModels());
                            this.Invalidate();
                        }

                        break;
                    }

                case HyCommandType.CMD_MODEL_HIDE_SELECTED:
                    {
                        // Optional [0] is a picked model, and PerformStatusControl decides the
                        // targets. They are hidden and announced as CMD_MODEL_HIDE_CHANGED
                        // together with the command type.
                        Hy3DPrintModel pPrintModel = null;
                        List<Hy3DPrintModel> pffModelList = new List<Hy3DPrintModel>();

                        if (arrArgs != null)
                        {
                            pPrintModel = (Hy3DPrintModel)arrArgs[0];
                        }
                        PerformStatusControl(ref pffModelList, pPrintModel);

                        for (int i = 0; i < pffModelList.Count; i++)
                        {
                            pffModelList[i].Visible = false;
                        }
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_HIDE_CHANGED, m_Ctrl3D.Get3DView(), pffModelList, eCommand);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);

                        this.Invalidate();
                        break;
                    }

                case HyCommandType.CMD_MODEL_HIDE_UNSELECTED:
                    {
                        Hy3DPrintModel pPrintModel = null;
                        List<Hy3DPrintModel> allModels = m_Ctrl3D.Get3DView().GetPrintModels(false);
                        List<Hy3DPrintModel> pffModelList = new List<Hy3DPrintModel>();
                        bool includePrintModel = false;
                        int includeLocalIndex = -1;

                        if (arrArgs != null)
                        {
                            pPrintModel = (Hy3DPrintModel)arrArgs[0];
                        }

                        // Collects the unselected models other than the pick. If the pick is
                        // itself unselected, the result becomes every model except the pick,
                        // selected ones included. Example: A selected, B and C not. Pick B gives
                        // [A, C], pick A gives [B, C], and no pick gives [B, C].
                        for (int i = 0; i < allModels.Count; i++)
                        {
                            if (!allModels[i].Selected)
                            {
                                if (allModels[i] == pPrintModel)
                                {
                                    includePrintModel = true;
                                    includeLocalIndex = i;
                                }
                                else
                                {
                                    pffModelList.Add(allModels[i]);
                                }
                            }
                        }

                        if (pPrintModel != null & includePrintModel == true)
                        {
                            pffModelList.Clear();
                            for (int i = 0; i < allModels.Count; i++)
                            {
                                if (i != includeLocalIndex)
                                {
                                    pffModelList.Add(allModels[i]);
                                }
                            }
                        }

                        for (int i = 0; i < pffModelList.Count; i++)
                        {
                            pffModelList[i].Visible = false;
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_HIDE_CHANGED, m_Ctrl3D.Get3DView(), pffModelList, eCommand);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);

                        break;
                    }

                case HyCommandType.CMD_MODEL_HIDE_ALL:
                    {                        
                        List<Hy3DPrintModel> allModels = m_Ctrl3D.Get3DView().GetPrintModels(false);
                        List<Hy3DPrintModel> pffModelList = new List<Hy3DPrintModel>();

                        // Every model is hidden and listed, including ones that were already
                        // hidden.
                        for (int i = 0; i < allModels.Count; i++)
                        {
                            pffModelList.Add(allModels[i]);
                            allModels[i].Visible = false;
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_HIDE_CHANGED, m_Ctrl3D.Get3DView(), pffModelList, eCommand);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                        
                        break;
                    }

                case HyCommandType.CMD_MODEL_SHOW_SELECTED:
                    {
                        List<Hy3DPrintModel> allModels = m_Ctrl3D.Get3DView().GetPrintModels(false);
                        List<Hy3DPrintModel> pffModelList = new List<Hy3DPrintModel>();

                        // Only selected models are made visible and listed.
                        for (int i = 0; i < allModels.Count; i++)
                        {
                            if (allModels[i].Selected)
                            {
                                allModels[i].Visible = true;
                                pffModelList.Add(allModels[i]);
                            }
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_HIDE_CHANGED, m_Ctrl3D.Get3DView(), pffModelList, eCommand);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                        break;
                    }

                case HyCommandType.CMD_MODEL_SHOW_UNSELECTED:
                    {
                        List<Hy3DPrintModel> allModels = m_Ctrl3D.Get3DView().GetPrintModels(false);
                        List<Hy3DPrintModel> pffModelList = new List<Hy3DPrintModel>();

                        for (int i = 0; i < allModels.Count; i++)
                        {
                            // Only unselected models are made visible and listed, whether or not
                            // they were hidden.
                            if (!allModels[i].Selected)
                            {
                                allModels[i].Visible = true;
                                pffModelList.Add(allModels[i]);
                            }
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_HIDE_CHANGED, m_Ctrl3D.Get3DView(), pffModelList, eCommand);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);

                        break;
                    }

                case HyCommandType.CMD_MODEL_SHOW_ALL:
                    {
                        List<Hy3DPrintModel> allModels = m_Ctrl3D.Get3DView().GetPrintModels(false);
                        List<Hy3DPrintModel> pffModelList = new List<Hy3DPrintModel>();

                        // Only the hidden models are shown and recorded, so undo hides just those again.
                        for (int i = 0; i < allModels.Count; i++)
                        {
                            if (!allModels[i].Visible)
                            {
                                allModels[i].Visible = true;
                                pffModelList.Add(allModels[i]);
                            }
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_HIDE_CHANGED, m_Ctrl3D.Get3DView(), pffModelList, eCommand);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                        break;
                    }

                case HyCommandType.CMD_MODEL_PASTE:
                    {
                        List<Hy3DPrintModel> pffModelList = ((List<Hy3DPrintModel>)arrArgs[0]); //After processing, it must be cleared
                        List<Hy3DPrintModel> copiedModel = new List<Hy3DPrintModel>();
                        bool isPasteEnable = false;

                        if (pffModelList.Count > 0)
                        {                          
                            foreach (Hy3DPrintModel testModel in pffModelList)
                            {
                                // Models in the list are added to the view as they are; the
                                // callers shown here hand over copies. The list is emptied
                                // afterwards, so the sender's list object ends empty.
                                // A copy's name takes the next free "(n)", as separate and merge name theirs
                                // (the model list knows models by name).
                                testModel.Name = m_Ctrl3D.Get3DView().GetFreeModelName(testModel.Name);
                                m_Ctrl3D.Get3DView().AddModel(testModel);                               
                                copiedModel.Add(testModel);
                                testModel.UpdateModelColor();
                                if(testModel.IsSetState(HyModelState.EMHASPECTRATIO) == true)
                                {
                                    m_Ctrl3D.MaximizeModel(testModel);
                                    m_Ctrl3D.UpdateManipulator();
                                }
                                isPasteEnable = true;
                            }
                        }

                        if (isPasteEnable)
                        {
                            pffModelList.Clear();

                            // Auto positioning runs only when the view holds more than one model,
                            // so a single paste keeps its position.
                            if (m_Ctrl3D.Get3DView().Count > 1)
                            {
                                m_Ctrl3D.Autoposition(true);
                            }
                            m_Ctrl3D.SetDirtyBoundaryState();
                            m_Ctrl3D.UpdateManipulator();

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                            // The pasted copies become the sole selection.
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, m_Ctrl3D.Get3DView(), m_Ctrl3D.Get3DView().GetSelectedModels(), copiedModel, false);
                            pffModelList.Clear();
                            m_Ctrl3D.SetAsyncRenderEvent(HyAsyncRenderEventFlag.RenderFlag_Raft);
                            
                        }
                        break;
                    }

                // Short Key Event-----------------------------------
                case HyCommandType.CMD_SHORT_SELECT_ALL:
                    // Select-all is sent as CMD_MODEL_SELECT with every model and multiSelection
                    // false.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, m_Ctrl3D.Get3DView(), m_Ctrl3D.Get3DView().GetSelectedModels(), m_Ctrl3D.Get3DView().GetPrintModels(false), false);
                    break;
                case HyCommandType.CMD_SHORT_COPY:
                    // Copy replaces the clipboard contents with the current selection.
                    m_Clipboard.Clear();
                    foreach (Hy3DPrintModel pffModel in m_Ctrl3D.Get3DView().GetSelectedModels())
                    {
                        m_Clipboard.Add(pffModel);
                    }
                    break;
                case HyCommandType.CMD_SHORT_PRINT:
                    // Models are counted through the mode manager's context control. With none, a
                    // note is shown for 3000; otherwise the slicing view is requested.
                    if ((HyModeManager.GetInstance().GetContext() as Hy3DControl).Get3DView().GetPrintModels(false).Count < 1)
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, "Please load the 3D model first.", DisplayLocation.LEFT_TOP, 3000);
                    }
                    else
                    {
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_SLICING);
                    }
                    break;
                case HyCommandType.CMD_SHORT_PASTE:
                    if (m_Clipboard.Count > 0)
                    {
                        List<Hy3DPrintModel> temporaryList = new List<Hy3DPrintModel>();
                        foreach (Hy3DPrintModel model in m_Clipboard)
                        {
                            Hy3DPrintModel newtmpModel = model.CopyPrintModel(AXIS.NONE);
                            temporaryList.Add(newtmpModel);
                        }
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_PASTE, temporaryList);
                    }
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_LEFT:
                    // Each camera shortcut prepares the camera, starts a motion, applies one step
                    // and runs the motion with 500. Rotation steps are 0.5 in one direction, and
                    // the zoom factors are 1.1 out and 0.9 in. Only the zoom cases invalidate the
                    // control here.
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    m_Ctrl3D.GetCamera().Rotate(-0.5, 0);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_RIGHT:
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    m_Ctrl3D.GetCamera().Rotate(0.5, 0);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_UP:
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    m_Ctrl3D.GetCamera().Rotate(0, 0.5);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_DOWN:
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    m_Ctrl3D.GetCamera().Rotate(0, -0.5);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_ZOOM_OUT:
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    m_Ctrl3D.GetCamera().Zoom(1.1);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    m_Ctrl3D.Invalidate();
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_ZOOM_IN:
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    m_Ctrl3D.GetCamera().Zoom(0.9);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    m_Ctrl3D.Invalidate();
                    break;

                case HyCommandType.CMD_GL_VIEW_SHIFT:
                    // Argument [0] is passed unchanged to the key-driven view shift.
                    m_Ctrl3D.ShiftModelViewByKey((bool)arrArgs[0]);
                    break;

                case HyCommandType.CMD_MODEL_RESET_REQ:
                    {
                        Hy3DManipulator manipulator = m_Ctrl3D.Manipulator;
                        // Resets the scale of each selected model. Each model is recorded before
                        // and after into one transform argument, which is sent once with true.
                        HyTransformArgument transInfo = new HyTransformArgument();
                        transInfo.Applay = false;
                        foreach (Hy3DPrintModel model in m_Ctrl3D.Get3DView().GetSelectedPrintModelEnumerator())
                        {
                            transInfo.UpdateTransform(model, true);
                            manipulator.SetModel(model);
                            manipulator.ResetScale();

                            transInfo.UpdateTransform(model, false);
                        }
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, transInfo, true);
                    }
                    break;
                case HyCommandType.CMD_MODEL_LAND_REQ:
                    {
                        Hy3DPrintModel pModel = null;
                        List<Hy3DPrintModel> pffModelList = new List<Hy3DPrintModel>();

                        if (arrArgs != null)
                        {
                            pModel = (Hy3DPrintModel)arrArgs[0];
                        }
                        PerformStatusControl(ref pffModelList, pModel);

                        for (int i = 0; i < pffModelList.Count; i++)
                        {
                            // The landable flag is flipped only for the boundary and box update
                            // and is then flipped back. It ends unchanged, while both were
                            // recomputed with the opposite value.
                            pffModelList[i].Landable = !pffModelList[i].Landable;

                            pffModelList[i].UpdateBoundary();
                            pffModelList[i].UpdateBBox();
                            pffModelList[i].Landable = !pffModelList[i].Landable;
                        }
                        this.Invalidate();
                        break;
                    }

                case HyCommandType.CMD_LAND_FORM_DISABLE:
                    {
                        Hy3DPrintModel pModel = null;
                        List<Hy3DPrintModel> pffModelList = new List<Hy3DPrintModel>();

                        if (arrArgs != null)
                        {
                            pModel = (Hy3DPrintModel)arrArgs[0];
                        }
                        PerformStatusControl(ref pffModelList, pModel);
                        for (int i = 0; i < pffModelList.Count; i++)
                        {
                            // Here the flip is kept, so landability toggles on each target.
                            pffModelList[i].Landable = !pffModelList[i].Landable;

                            pffModelList[i].UpdateBoundary();
                            pffModelList[i].UpdateBBox();
                        }
                        this.Invalidate();
                        break;
                    }

                case HyCommandType.CMD_MODEL_MAXIMIZE_REQ:
                    {
                        // Maximizes each selected model and records all of them in one transform
                        // argument.
                        HyTransformArgument transInfo = new HyTransformArgument();
                        transInfo.Applay = false;
                        foreach (Hy3DPrintModel model in m_Ctrl3D.Get3DView().GetSelectedPrintModelEnumerator())
                        {
                            transInfo.UpdateTransform(model, true);
                            m_Ctrl3D.MaximizeModel(model);
                            transInfo.UpdateTransform(model, false);
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, transInfo, true);
                        break;
                    }
                case HyCommandType.CMD_MODEL_AUTOPOSITION_REQ:
                    {
                        // Every model is recorded, selected or not, before and after the single
                        // auto positioning call.
                        HyTransformArgument transInfo = new HyTransformArgument();
                        transInfo.Applay = false;
                        foreach (Hy3DPrintModel model in m_Ctrl3D.Get3DView().GetPrintModelEnumerator())
                        {
                            transInfo.UpdateTransform(model, true);
                        }
                        m_Ctrl3D.Autoposition(true);
                        
                        foreach (Hy3DPrintModel model in m_Ctrl3D.Get3DView().GetPrintModelEnumerator())
                        {
                            transInfo.UpdateTransform(model, false);
                        }

                        foreach (Hy3DPrintModel pModel in(m_Ctrl3D.Get3DView().GetSelectedModels()))
                        {
                            // Assigns each selected model's position to itself, which runs its
                            // setter again after the move.
                            pModel.Position = pModel.Position;
                        }

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, transInfo, false);
                        break;
                    }

                case HyCommandType.CMD_GCODE_LOAD:
                    {
                        // In slice mode, opening G-code first asks for confirmation. A single-file
                        // dialog with G-code filters follows, and the chosen file is loaded only
                        // if it passes the G-code check.
                        if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE)
                        {
                            // 미리보기 화면에서 export모델을 누르면, Dialog 화면이 보여질때 체크한다. 
                            if (DialogResult.Yes != WinUtil.ShowMessageBoxParentReturnResult(HyLanguageManager.GetInstance().GetText("MSG_CHK_GCODE"),
                                                                                             "GCode load Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                return;
                            }
                        }

                        // Assigns the ofd declared under CMD_MODEL_LOAD, which shares this switch
                        // block's scope.
                        ofd = new OpenFileDialog();
                        ofd.DefaultExt = GalleDex.GetGCodeDefaultExt(false, HyDeviceName.HY_DEVICE_UNKNOWN);
                        ofd.Filter = GalleDex.GetGCodeFileFilter(HyDeviceName.HY_DEVICE_UNKNOWN);
                        ofd.Title = "Open gcode file";
                        ofd.Multiselect = false;

                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            if (GalleDex.IsGCodeFile(ofd.FileName, HyDeviceName.HY_DEVICE_UNKNOWN))
                            {
                                PerformGCodeLoad(ofd.FileName);
                            }
                        }
                    }
                    break;                

                // Each camera mode command sets its mode when [0] is true and resets it to none
                // when [0] is false.
                case HyCommandType.CMD_CAMERA_MOVE:
                    // Use the mouse to pan (both MMB and LMB)
                    if ((bool)arrArgs[0])
                        m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.Shift, true);
                    else
                        m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.None, true);
                    break;

                case HyCommandType.CMD_CAMERA_ROTATE:
                    if ((bool)arrArgs[0])
                        m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.Rotate, true);
                    else
                        m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.None, true);
                    break;

                case HyCommandType.CMD_CAMERA_ZOOM:
                    if ((bool)arrArgs[0])
                        m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.Zoom, true);
                    else
                        m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.None, true);
                    break;

                // SupportModeling----------------------------
                case HyCommandType.CMD_SUPPORT_RATIO_CHANGED:
                    // Argument [1] is the new selector radius.
                    HySupportManager.GetInstance().SetSelecterRadius((float)arrArgs[1]);
                    break;

                case HyCommandType.CMD_SUPPORT_ADDED:
                    {
                        // Arguments: [1] is the parent model and [2] the support. The support
                        // becomes a child of the model and G-code is marked stale.
                        Hy3DPrintModel pParentModel = (Hy3DPrintModel)arrArgs[1];
                        Hy3DSupport pSupport = (Hy3DSupport)arrArgs[2];

                        pParentModel.AddChild(pSupport);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                        m_Ctrl3D.Invalidate();
                        break;
                    }

                // Stage Modeling
                case HyCommandType.CMD_STAGE_ADD:
                    {
                        // Arguments: [0] is the model and [1] the stage type. CMD_STAGE_ADDED is
                        // announced only when the stage manager returned a new pedestal.
                        Hy3DPedestal newPedestal = HyStageManager.GetInstance().AddStage(m_Ctrl3D, (Hy3DPrintModel)arrArgs[0],
                                                                                            (HyStageType)arrArgs[1]);

                        if( newPedestal != null)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                            m_Ctrl3D.Invalidate();
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_ADDED, arrArgs[0], newPedestal);
                        }
                        
                    }
                    break;

                case HyCommandType.CMD_STAGE_TYPE_CHANGED:
                    {
                        // Argument [2] is the new type for the current stage.
                        HyStageType type = (HyStageType)arrArgs[2];
                        HyStageManager.GetInstance().UpdateType(type);

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                        m_Ctrl3D.Invalidate();
                    }
                    break;
                
                case HyCommandType.CMD_STAGE_SIZE_X_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_Y_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_Z_CHANGED:
                    {
                        // Arguments: [0] is the pedestal and [2] the new size. The pedestal's
                        // parent model then finishes its transform.
                        Hy3DPedestal pedestal = (Hy3DPedestal)arrArgs[0];
                        RHVector3 newSize = (RHVector3)arrArgs[2];
                        HyStageManager.GetInstance().UpdateSize(newSize);

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                      
                        (pedestal.Parent as Hy3DPrintModel).FinishTransform();

                        m_Ctrl3D.Invalidate();
                    }
                    break;

                // Modeling Support Changed
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:
                case HyCommandType.CMD_SUPPORT_Z_DISTANCE_CHANGED:
                    // Arguments: [0] is the support and [2] the new value. The command type tells
                    // the support manager which property changed.
                    HySupportManager.GetInstance().UpdateSupport(m_Ctrl3D, (Hy3DSupport)arrArgs[0], eCommand, (float)arrArgs[2]);
                    break;
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:
                    // Bottom position changes pass the difference of [1] and [2]; e.g. 12.0 and
                    // 10.0 give 2.0.
                    HySupportManager.GetInstance().UpdateSupport(m_Ctrl3D, (Hy3DSupport)arrArgs[0], eCommand, (float)arrArgs[1] - (float)arrArgs[2]);
                    break;

                // Slice결과 수정.
                case HyCommandType.CMD_GCODE_SETDIRTY:
                    if (m_Ctrl3D != null)
                    {
                        // Marks G-code stale: dual-extruder usage is cleared and the slice model
                        // is flagged dirty. Outside print mode, ClearDirty is set as well.
                        HyJsonSettingManager.GetInstance().CleanUsedDualExtruder();
                        m_Ctrl3D.Get3DView().GetSliceModel().SetDirtyGCode(true);
                        if (HyModeManager.GetInstance().DrawMode != Hy3DDrawMode.DRAW_MODE_PRINT)
                        {   
                            m_Ctrl3D.Get3DView().GetSliceModel().ClearDirty = true;
                        }
                    }
                    break;

                // Orient On Surface
                case HyCommandType.CMD_START_MODEL_ORIENTONSURFACE:
                    // Orient-on-surface starts with no model and no point given.
                    m_Ctrl3D.StartOrientingModel(null, null);
                    break;

                // other
                case HyCommandType.CMD_CANCEL:
                    m_Ctrl3D.CancelOperation();
                    break;


                // Model Manipulator//
                case HyCommandType.CMD_MODEL_MANIPULATOR_START:
                    {
                        // Arguments: [0] is the model list, [1] the screen point, [2] the mode and
                        // [3] the axis. The point is turned into 3D coordinates for the
                        // manipulator, and each model's state is recorded into
                        // m_TransformationArgument for CMD_MODEL_MANIPULATOR_END.
                        Point pt = (Point)arrArgs[1];
                        MANIPULATOR mode = (MANIPULATOR)arrArgs[2];
                        AXIS axis = (AXIS)arrArgs[3];

                        RHVector3 v = Hy3DUtil.Get3DCoordinate(pt);

                        Hy3DEventArg controlVariable = new Hy3DEventArg(Hy3DEvent.NONE, pt, v, MouseButtons.None);

                        List<Hy3DPrintModel> transList = (List<Hy3DPrintModel>)arrArgs[0];

                        m_Ctrl3D.Manipulator.SelectControl(controlVariable, mode, axis, transList);

                        m_TransformationArgument = new HyTransformArgument();
                        m_TransformationArgument.Applay = false;
                        foreach (Hy3DPrintModel model in transList)
                        {
                            m_TransformationArgument.UpdateTransform(model, true);
                        }
                    }
                    break;
                case HyCommandType.CMD_MODEL_MANIPULATOR_END:
                    {
                        if (m_Ctrl3D.Manipulator != null) // Just in case that another operation including CMD_MODEL_MANIPULATOR_END was still requested
                        {
                            m_Ctrl3D.Manipulator.ReleaseControl();
                            // Without a preceding start the argument is null, and only the release
                            // and the repaint happen. Otherwise [0] lists the models whose
                            // after-state is recorded, and the transform is sent with the
                            // manipulator's dirty flag. The field is then cleared, so a second end
                            // sends nothing.
                            if (m_TransformationArgument != null)
                            {
                                foreach (Hy3DPrintModel model in(List<Hy3DPrintModel>)arrArgs[0])
                                {
                                    m_TransformationArgument.UpdateTransform(model, false);
                                }

                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, m_TransformationArgument, m_Ctrl3D.Manipulator.RSTransDirty);
                                m_TransformationArgument = null;
                                m_Ctrl3D.SetAsyncRenderEvent(HyAsyncRenderEventFlag.RenderFlag_Raft);
                            }
                        }
                        m_Ctrl3D.Invalidate();
                        break;
                    }
                case HyCommandType.CMD_GL_SET_STATUSTEXT:
                    {
                        // Arguments: [0] is the percentage and [1] the message. Below 100 the bed
                        // sign post shows text such as "Slicing Model - 45%"; at 100 or above the
                        // sign post is hidden.
                        int nPercentage = (int)arrArgs[0];
                        string msg = arrArgs[1].ToString();

                        if (nPercentage < 100)
                        {
                            m_Ctrl3D.BedModel.ShowSignPost(true, 260, 38);
                            m_Ctrl3D.BedModel.SetSignPostText(msg + " - " + nPercentage.ToString() + "%");
                            // At 99 percent of slicing, continuous repainting starts on the
                            // context control; at 1 percent of path drawing it stops.
                            if (msg == "Slicing Model" && nPercentage == 99)
                            {
                                Hy3DControl _Ctrl3D = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                                _Ctrl3D.Get3DView().ContinuousState = true;
                                _Ctrl3D.RePaintTimer();
                            }

                            if (msg == "Drawing Path" && nPercentage == 1)
                            {
                                Hy3DControl _Ctrl3D = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                                _Ctrl3D.Get3DView().ContinuousState = false;
                                _Ctrl3D.StopPaintTimer();
                            }
                        }
                        else
                        {
                            m_Ctrl3D.BedModel.ShowSignPost(false, 260, 38);
                        }

                        m_Ctrl3D.Invalidate();
                    }
                    break;

                case HyCommandType.CMD_MESSAGE_INFORMATION:
                    {
                        HyLanguageManager langMgr = HyLanguageManager.GetInstance();

                        // Arguments: [0] is the text, [1] the location and [2] the duration. The
                        // text is also written as a warning trace.
                        string displayedMessage = (string)arrArgs[0];
                        DisplayLocation loc = (DisplayLocation)arrArgs[1];
                        int displayedTime = (int)arrArgs[2];
                        ShowMessage(displayedMessage, loc, displayedTime);

                        // If you want to add a log, you have to direct write as defined command, because log often shouldn't be removed
                        HyTrace.WriteLineWarning(displayedMessage);
                    }
                    break;

                case HyCommandType.CMD_MODEL_TRANSFORM:
                    {
                        // Arguments: [0] is the transform argument and [1] the flag passed to
                        // PerformTransform.
                        HyTransformArgument transInfo = (HyTransformArgument)arrArgs[0];
                        bool changeType = (bool)arrArgs[1];
                        transInfo.PerformTransform(changeType);
                    }
                    break;

                case HyCommandType.CMD_FORM_SETTING_GRIDSHOW:
                    {
                        // Argument [0] sets whether grid text is shown.
                        bool showText = (bool)arrArgs[0];
                        m_Ctrl3D.BedModel.VisibleGridText = showText;
                        m_Ctrl3D.Invalidate();
                    }
                    break;

                case HyCommandType.CMD_FORM_SETTING_GRIDUNIT:
                    {
                        int unit = (int)arrArgs[0];
                        // 0 selects centimeters and 1 selects inches; any other value leaves the
                        // unit as it was.
                        switch (unit)
                        {
                            case 0:
                                m_Ctrl3D.BedModel.GridUnitType = UNIT_TYPE.CENTIMETER;
                                break;
                            case 1:
                                m_Ctrl3D.BedModel.GridUnitType = UNIT_TYPE.INCH;
                                break;
                        }
                        m_Ctrl3D.Invalidate();
                    }
                    break;
                
                case HyCommandType.CMD_LAYER_DATA_ADDED:
                    {
                        // Layer control icons exist only for FDM. Other devices return, which
                        // skips the start-layer update.
                        if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN) == false)
                            return;

                        HyLayerControlData newData = (HyLayerControlData)arrArgs[0];

                        // A negative layer index adds nothing. The icon is placed using the FFF
                        // material's layer thickness. Its ID is written back into the data so that
                        // CMD_LAYER_DATA_REMOVED can remove that icon later.
                        if (newData.LayerIndex >= 0)
                        {
                            string iconID = m_Ctrl3D.BedModel.AddLayerControlIcon(
                                (HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF).LayerThickness, newData.LayerIndex, newData.Type);
                            
                            newData.ID = iconID;
                            m_Ctrl3D.Invalidate();
                        }
                    }
                    break;

                case HyCommandType.CMD_LAYER_DATA_REMOVED:
                    {
                        if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN) == false)
                            return;

                        HyLayerControlData oldData = (HyLayerControlData)arrArgs[0];
                        if (oldData != null)
                        {
                            if (oldData.LayerIndex >= 0)
                            {
                                // Removal hides the layer and drops its icon by the stored ID.
                                m_Ctrl3D.Get3DView().SetLayerVisible(oldData.LayerIndex, false);
                                m_Ctrl3D.BedModel.RemoveLayerControlIcon(oldData.ID);
                            }
                        }
                        m_Ctrl3D.Invalidate();
                    }
                    break;

                case HyCommandType.CMD_LAYER_CONTROL_UNPREPARE:
                case HyCommandType.CMD_PREPARE_EXIT:
                    // Leaving layer control clears the G-code view flag and pauses the simulator.
                    // For G-code from a file, the layer control data is cleared too.
                    m_isGcodeView = false;
                    HyGCodeViewerInfo.GetInstance().PauseSimulator();
                    if (HyModeManager.GetInstance().GCodeSource == HyGCodeSourceType.GCODE_SOURCE_FILE)
                    {
                        HyLayerControlManager.GetInstance().Clear();
                    }
                    break;

                case HyCommandType.CMD_LAYER_CONTROL_PREPARE:
                    // Entering layer control sets the flag and refreshes the icons already
                    // present.
                    m_isGcodeView = true;
                    m_Ctrl3D.BedModel.UpdateExistLayerControlIcon();
                    break;

                case HyCommandType.CMD_LAYER_INDEX_CHANGED:
                    {
                        if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN) == false)
                            return;

                        // Arguments: [0] is the layer data, [1] the old index and [2] the new
                        // index. The icon moves to the data's height, and layer visibility moves
                        // from the old index to the new one.
                        HyLayerControlData curLayerData = (HyLayerControlData)arrArgs[0];
                        int oldLayerIndex = (int)arrArgs[1];
                        int newLayerIndex = (int)arrArgs[2];


                        m_Ctrl3D.BedModel.UpdateLayerControlIcon(curLayerData.ID, curLayerData.Height);

                        m_Ctrl3D.Get3DView().SetLayerVisible(oldLayerIndex, newLayerIndex);

                        m_Ctrl3D.Invalidate();
                    }
                    break;

                case HyCommandType.CMD_POPUP_PRINTOPTIONS_CHANGED:
                    {
                        // In slice mode the view returns to modeling and the outdated G-code
                        // message is shown for 2000.
                        if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE)
                        { 
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_MODELING);

                            string msg = HyLanguageManager.GetInstance().GetText("MSG_INFO_OUTDATED_GCODE");

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, 
                                                                            msg, DisplayLocation.LEFT_TOP, 2000);
                        }
                     }
                    break;
                case HyCommandType.CMD_DEVICE_CHANGED:
                    {
                        // First the bed and the model names update, a note is shown and the list
                        // refreshes. An optional [1] of false stops there; otherwise the G-code
                        // visual is rebuilt for the device named by [0].
                        m_Ctrl3D.BedModel.UpdateBed();
                        m_Ctrl3D.UpdateModelName();
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, 
                            "Current print device type changed.", DisplayLocation.LEFT, 2000);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);

                        bool isNeedRepairGCode = true;

                        if(arrArgs != null && arrArgs.Length == 2)
                        {
                            isNeedRepairGCode = (bool)arrArgs[1];
                        }

                        if(!isNeedRepairGCode)
                        {
                            // Ignore the change gcode drawer when changing the print devie
                            return;
                        }

                        // Draw new slice data that be device type
                        HyDeviceName newDevice = (HyDeviceName)arrArgs[0];

                        // The old visual is removed from the view, ended and cleared before a
                        // fresh one is created. The layer event must be subscribed on the new
                        // instance. The editor events stay wired, because the editor itself is
                        // kept.
                        m_Ctrl3D.Get3DView().Remove(m_SliceVisual);

                        m_SliceVisual.EndVisual();
                        m_SliceVisual.Clear();
                        m_SliceVisual = new GCodeVisual(m_Ctrl3D, "gcode visual");
                        ((GCodeVisual)m_SliceVisual).GCodeLayerUpdatedEvent += OnGCodeLayerUpdated_FDM;
                        m_Ctrl3D.Get3DView().AddModel(m_SliceVisual);

                        // Extruder assignments are reset to 0: on each child of a model that has
                        // children, or on the model itself when it has none.
                        foreach( Hy3DPrintModel printModel in m_Ctrl3D.Get3DView().GetPrintModels(false))
                        {
                            if(printModel.ChildCount > 0)
                            {
                                foreach (Hy3DPrintModel childModel in printModel.GetAllChild())
                                {
                                    childModel.ExtrudeInfo = 0;
                                }
                            }
                            else
                            {
                                printModel.ExtrudeInfo = 0;
                            }
                        }
                        
                        // The print monitor refreshes if one is registered, and Wi-Fi use follows
                        // the new device's base ID.
                        HyFrmPrintMonitor pFrmMonitor = (HyFrmPrintMonitor)HyFormEditorManager.GetInstance().GetEditor("HyFrmPrintMonitor");
                        if (pFrmMonitor != null)
                        {
                            pFrmMonitor.RefreshStatus();
                        }

                        bool isSupportWifi = isSupportWiFi();

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_USE_STATE_CHANGED, isSupportWifi);
                        HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseWiFiConnection = isSupportWifi;
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REFRESH_ENVIORMENT_VALUES);
                    }
                    break;

                case HyCommandType.CMD_RAFT_ADD:
                    {
                        // Arguments: [0] is the raft type and [1] its height.
                        HyRaftType raftType = (HyRaftType)arrArgs[0];
                        float raftHeight = (float)arrArgs[1];
                        m_Ctrl3D.AddRaft(raftType, raftHeight);
                        m_Ctrl3D.Invalidate();
                    }
                    break;

                case HyCommandType.CMD_RAFT_REMOVE:
                    {
                        m_Ctrl3D.RemoveRaft();
                        m_Ctrl3D.Invalidate();
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_RAFT_REMOVED);
                    }
                    break;

                case HyCommandType.CMD_RAFT_TYPE_CHANGED:
                    {
                        HyRaftType type = (HyRaftType)arrArgs[0];

                        m_Ctrl3D.UpdateRaft(type);                        
                    }
                    break;

                case HyCommandType.CMD_MODEL_ALIGN:
                    {
                        // Arguments: [0] is the align type, [1] the plane alignment, [2] the Z
                        // alignment and an optional [3] model. The manipulator and model
                        // boundaries are updated after aligning.
                        HyModelAlignType alignType = (HyModelAlignType)arrArgs[0];
                        HyModelPlaneAlign planeAlign = (HyModelPlaneAlign)arrArgs[1];
                        HyModelZAlign zAlign = (HyModelZAlign)arrArgs[2];

                        Hy3DPrintModel pSelectedModel = null;
                        if (arrArgs.Length > 3 && arrArgs[3] != null)
                        {
                            pSelectedModel = (Hy3DPrintModel)arrArgs[3];
                        }

                        HyModelAlignTool.AlignModels(alignType, planeAlign, zAlign, pSelectedModel);
                    
                        m_Ctrl3D.UpdateManipulator();
                        m_Ctrl3D.UpdateModelBoundaryState();
                        m_Ctrl3D.Invalidate();
                    }
                    break;
                case HyCommandType.CMD_MODEL_ALIGN_START:
                    // Only the draw mode changes here, followed by a repaint.
                    HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_ALIGN_MODEL;
                    m_Ctrl3D.Invalidate();
                    break;

                // 슬라이스이미지 생성이 끝난 후 프로그래스바 종료 
                case HyCommandType.CMD_UPDATE_DLP_SLICE_IMAGE:
                    {
                        // The sign post is hidden only once the status manager is idle.
                        if (HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE)
                        {
                            m_Ctrl3D.BedModel.ShowSignPost(false, 260, 38);
                            m_Ctrl3D.Invalidate();
                        }
                    }
                    break;

                case HyCommandType.CMD_UPDATE_ALL_MODEL_BOUNDARY:
                    m_Ctrl3D.UpdateAllModelBoundary();
                    break;

                case HyCommandType.CMD_MODEL_LAYER_START_POSITION_SELECT:
                    {
                        // Without arguments, the start-position select mode is switched on.
                        bool isChecked = true;
                        if (arrArgs != null)
                        {
                            isChecked = (bool)arrArgs[0];
                        }
                        m_Ctrl3D.SetLayerStartPositionSelectMode(isChecked, true);
                    }
                    break;

                case HyCommandType.CMD_UPDATE_SEAM_TYPE_CONTROL:
                    {
                        bool isLayerStartEnableType = (bool)arrArgs[0];
                        m_Ctrl3D.SetLayerStartPositionSelectMode(isLayerStartEnableType, true);
                    }
                    break;

                case HyCommandType.CMD_MODEL_COLOR_CHANGED:
                    m_Ctrl3D.Invalidate();
                    break;
                case HyCommandType.CMD_GCODE_VIEWER:
                    {
                        // Argument [0] shows or hides the viewer. Showing reuses the registered
                        // viewer or creates one on the editor. Hiding does nothing when no viewer
                        // exists. The visual's checkbox follows in both cases.
                        HyFrmGCodeViewer frmViewer = HyFormEditorManager.GetInstance().GetEditor("HyFrmGCodeViewer") as HyFrmGCodeViewer;

                        bool isChecked = (bool)arrArgs[0];
                        if ((bool)arrArgs[0])
                        {
                            if (frmViewer != null)
                            {
                                frmViewer.Show();
                            }
                            else
                            {
                                frmViewer = new HyFrmGCodeViewer(m_Editor3D);
                                frmViewer.Show();
                            }
                            UpdateGcodeViewerCheckBox(true);
                        }
                        else
                        {
                            if (frmViewer != null)
                            {
                                frmViewer.Hide();
                                UpdateGcodeViewerCheckBox(false);
                            }
                        }
                    }
                    break;
                case HyCommandType.CMD_QUBICREATOR_STARTED:
                    m_Ctrl3D.ReadyForUpdate = true;
                    break;
                // Event for changing printed layer
                case HyCommandType.CMD_UPDATE_3D_MODEL_VIEW:
                {
                        if (m_Ctrl3D != null)
                        {
                            m_Ctrl3D.Invalidate();
                        }
                    }
                    break;
                case HyCommandType.CMD_SET_LAYER_SEGMENT_INFO:
                    {
                        int nLayer = (int)arrArgs[0];
                        // Argument [0] is a layer index and is used only when it is below the
                        // layer count. If [1] is true, the track bar also moves to the layer's
                        // segment total.
                        int totalSegment = m_SliceVisual.Layers.Count;
                        if(nLayer < totalSegment)
                        {
		                    Hy3DGcodeLayer glayer = (Hy3DGcodeLayer)(m_SliceVisual.Layers[nLayer]);
                            if ((bool)arrArgs[1])
                            {
                                HyGCodeViewerInfo.GetInstance().SetTrackBarValue(glayer.GetTotalSegmentCount());
                            }
                            HyGCodeViewerInfo.GetInstance().SetTotalSegmentCount(glayer.GetTotalSegmentCount());
                        }
                    }
                    break;
                case HyCommandType.CMD_CHANGED_AUTO_POSITION_PRIME_TOWER:
                    if (m_Ctrl3D != null)
                    {
                        // Argument [0] sets automatic prime tower placement.
                        m_Ctrl3D.SetIsAutoPrimeTowerPosition((bool)arrArgs[0]);
                    }
                    break;
            }

            if( m_Ctrl3D != null)
            {
                // Runs after every case that breaks; cases that return skip it.
                m_Ctrl3D.AdaptiveShowsStartLayerUI(eCommand, arrArgs);
            }
        }
        private void DoPrintingPrepareForAsciiGCodeToBinary()
        {
            MemoryStream gcodeData = null; //메모리스트림으로 만들어서 보낸다. 그리고 ui쪽에서 파일 만든다.

            // Runs on the worker thread started for binary-capable bases. The slice model comes
            // from the mode manager's context control. The encoder fills a memory stream, which is
            // sent with its length and the model's CRC in CMD_COMM_PRINTING_START_FDM_BINARY.
            GCodeVisual sliceModel = (GCodeVisual)((Hy3DControl)HyModeManager.GetInstance().GetContext()).Get3DView().GetSliceModel();          
            HyGenerateUtil.EncodeFDMData(null, HyOptionManager.GetInstance(), sliceModel, m_Editor3D, out gcodeData);

            uint uiBinaryLength = (uint)gcodeData.Length;            
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START_FDM_BINARY,
                gcodeData, sliceModel.CrcGenerated, uiBinaryLength);
        }



        /// <summary>
        /// Moves messages to the UI thread the same way UpdateStatus does, without waiting.
        /// </summary>
        private void ShowMessage(string msg, DisplayLocation loc, int displayedTime)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string, DisplayLocation, int>(_ShowMessage), msg, loc, displayedTime);
            }
            else
            {
                _ShowMessage(msg, loc, displayedTime);
            }
        }

        private void _ShowMessage(string msg, DisplayLocation loc, int displayedTime)
        {
            // A zero or negative duration becomes 700.
            if (displayedTime <= 0)
                displayedTime = 700;
            m_Ctrl3D.MessageBoard.ShowMessage(msg, loc, displayedTime, true, null);
        }

        /// <summary>
        /// Interface members for which this form has no work.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
        }

        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
        }

        public void RefreshStatus()
        {
        }

        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        /// <summary>
        /// A theme change only repaints the control.
        /// </summary>
        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            m_Ctrl3D.Invalidate();
        }
        #endregion

        #region DragDrop
        private void On_DragOver(object sender, DragEventArgs e)
        {
            // Accepts every drag, so the drop handler makes the decision.
            e.Effect = DragDropEffects.All;
        }

        private void On_DragDrop(object sender, DragEventArgs e)
        {
            // A drop in slice mode asks for confirmation and then switches to the modeling view,
            // which the menu open does not do.
            if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE)
            {
                // 미리보기 화면에서 export모델을 누르면, Dialog 화면이 보여질때 체크한다. 
                if (DialogResult.Yes != WinUtil.ShowMessageBoxParentReturnResult(HyLanguageManager.GetInstance().GetText("MSG_CHK_GCODE"),
                                                                                 "GCode load Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return;
                }
                else
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_MODELING);
                }
            }

            string[] drops = (string[])e.Data.GetData(DataFormats.FileDrop);

            // Drops that are not files carry no file list and are ignored.
            if (drops == null)
                return;

            foreach (string path in drops)
            {
                FileInfo fileInfo = new FileInfo(path);
                bool isSupportHangul = GalleDex.IsSupportHangul(HyOptionManager.GetInstance().Current.Device.DeviceType);
                if (!isSupportHangul && WinUtil.DetermineNonAsciiCharacter(fileInfo.Name))
                {
                    if (WinUtil.ShowMessageBoxParentReturnResult(string.Format(HyLanguageManager.GetInstance().GetText("MSG_FILENAME_WARNING"), fileInfo.Name),
                                   "Filename warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                }

                // The first G-code or image file found ends the drop: G-code is loaded alone, and
                // an image opens the converter. If neither is found, all dropped paths are opened
                // as models.
                if (GalleDex.IsGCodeFile(path, HyDeviceName.HY_DEVICE_UNKNOWN))
                {
                    PerformGCodeLoad(path);
                    return;
                }
                else if (GalleDex.IsImageFile(path))
                {
                    HyFrmImageConvert frm3DImageConvert = new HyFrmImageConvert();
                    frm3DImageConvert.LoadImage(path);
                    frm3DImageConvert.Show(this);
                    return;
                }
            }

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OPEN, drops);
            return;
        }
        #endregion

        private void UpdateGcodeViewerCheckBox(bool isChecked)
        {
            // The checkbox belongs to the G-code visual; with no visual, nothing changes.
            if(m_SliceVisual != null)
            {
                ((GCodeVisual)m_SliceVisual).UpdateGCodeViewerCheckBox(isChecked);
            }
        }
    }
}
