/*
 * Shows and edits the position, rotation, scale and bounding-box size of the models selected in
 * m_FrmModelList, and turns each edit into a command sent through HyCommandManager. Values come in
 * through UpdatePosition, UpdateRotation, UpdateScale and UpdateSize, which write the spinners via
 * UpdateNumbericComponent. Edits go out two ways. A typed or stepped value is handled by
 * OnNumValueChanged, once per selected model. A drag runs OnNumMouseDown, then OnMouseMove for
 * each move, then OnMouseUp, sending a start, a stream of deltas and an end.
 * SkipPropertyChangeEvent, m_NumComponentUpdate and the model list's IsUpdate and Capture flags
 * decide when value changes may produce commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Ralrabex.UICore;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Util;
using Ralrabex.ThirdParty.Json;

namespace Ralrabex.UIs.UIComponents
{
    public partial class HyTransformProperty : HyBaseProperty, IHyProperty
    {
        /// <summary>
        /// Records which spinner started the current drag. OnNumMouseDown sets it, OnMouseMove
        /// picks the manipulator command from it, and OnMouseUp clears it to CMD_NONE.
        /// </summary>
        private HyModelEditType m_EditType;
        /// <summary>
        /// Holds the last mouse point seen during a drag. The (-1, -1) set in OnNumMouseDown marks
        /// the first move after the press; that move only records the point and sends no delta.
        /// </summary>
        private Point m_PrevValue;
        /// <summary>
        /// Gates the start of a drag. OnNumValueChanged sets it when the left button is down,
        /// OnNumMouseDown does nothing while it is false, and OnMouseUp clears it.
        /// </summary>
        private bool m_NumComponentUpdate;
        /// <summary>
        /// Backing field for SkipPropertyChangeEvent.
        /// </summary>
        bool mSkipPropertyChangeEvent;
        /// <summary>
        /// Backing field for isSnapable. The constructor and the Snap checkbox click write it; this
        /// class only stores it.
        /// </summary>
        private bool m_bEnableSnap;
        private bool m_bEnableAutoPrimeTowerPosition = true; // 속성창 프라임타워 체크박스. 디폴트 true
        /// <summary>
        /// Marks the wheel event as handled so a spinner under the cursor does not step its value,
        /// and so does not fire ValueChanged and send a model command. The cast relies on WinForms
        /// passing HandledMouseEventArgs for wheel messages.
        /// </summary>
        private void DoNothing_MouseWheel(object sender, EventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// The field reads must come after InitializeComponent, because the checkboxes only exist,
        /// with their designer default of checked, once it has run. The prime tower field is
        /// written directly, not through isAutoPrimeTowerPosition, so construction sends no
        /// CMD_CHANGED_AUTO_POSITION_PRIME_TOWER command.
        /// </summary>
        public HyTransformProperty( )
        {
            InitializeComponent( );
            Title = "Transformation";
            isSnapable = chkTransformSnap.Checked;
            m_bEnableAutoPrimeTowerPosition = chkTransformPrimeTower.Checked;
            this.VisibleChanged += HyTransformProperty_VisibleChanged;
            // Every spinner gets the wheel suppressor, so the wheel cannot change a value in this
            // panel.
            udPosition_X.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udPosition_Y.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udPosition_Z.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udRotate_X.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udRotate_Y.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udRotate_Z.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udScale_X.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udScale_Y.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udScale_Z.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udScale_X.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udScale_Y.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udScale_Z.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udWidth.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udHeight.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
            udDepth.MouseWheel += new MouseEventHandler( DoNothing_MouseWheel );
        }

        /// <summary>
        /// Runs on both show and hide. It re-applies the stored view mode and the theme, so the
        /// content layout and the prime tower row visibility are refreshed each time.
        /// </summary>
        private void HyTransformProperty_VisibleChanged(object sender, EventArgs e)
        {
            SetPropertyViewMode(m_TransformPropertyViewMode);
            UpdateTheme();
        }

        /// <summary>
        /// While true, OnNumValueChanged returns at once. AdjustScaleValue sets it around its
        /// display writes, so those writes do not turn back into scale commands.
        /// </summary>
        private bool SkipPropertyChangeEvent
        {
            get { return mSkipPropertyChangeEvent; }
            set { mSkipPropertyChangeEvent = value; }
        }

        #region public method
        /// <summary>
        /// Plain flag with no side effects. Other code can read it to decide whether to snap.
        /// </summary>
        public bool isSnapable
        {
            get { return m_bEnableSnap; }
            set { m_bEnableSnap = value; }
        }

        /// <summary>
        /// Every set, even to the same value, broadcasts CMD_CHANGED_AUTO_POSITION_PRIME_TOWER with
        /// the new value.
        /// </summary>
        public bool isAutoPrimeTowerPosition
        {
            get { return m_bEnableAutoPrimeTowerPosition; }
            set
            {
                m_bEnableAutoPrimeTowerPosition = value;
                HyCommandManager.GetInstance ( ).NotifyCommand ( this, HyCommandType.CMD_CHANGED_AUTO_POSITION_PRIME_TOWER, m_bEnableAutoPrimeTowerPosition );
            }
        }

        /// <summary>
        /// Writes the size spinners from the bounding-box extents, then may move the model back
        /// onto the bed. The move only happens when the model has the BED_ENABLE state and its
        /// footprint is strictly smaller than the bed in both X and Y. Because the footprint fits,
        /// at most one side per axis can be outside the bed, so the near-side check comes first.
        /// </summary>
        public void UpdateSize(Hy3DPrintModel oPrintModel)
        {
            double width = oPrintModel.BBox.xMax - oPrintModel.BBox.xMin;
            double depth = oPrintModel.BBox.yMax - oPrintModel.BBox.yMin;
            double height = oPrintModel.BBox.zMax - oPrintModel.BBox.zMin;

            UpdateNumbericComponent(udWidth, width);
            UpdateNumbericComponent(udDepth, depth);
            UpdateNumbericComponent(udHeight, height);

            float fBuildWidth = HyOptionManager.GetInstance().Current.Device.BedWidth;
            float fBuildDepth = HyOptionManager.GetInstance().Current.Device.BedDepth;

            float nX = 0;
            float nY = 0;
            float width1 = (float)oPrintModel.BBox.xMax - (float)oPrintModel.BBox.xMin;
            float depth1 = (float)oPrintModel.BBox.yMax - (float)oPrintModel.BBox.yMin;

            if (oPrintModel.IsSetState(HyMeshState.BED_ENABLE)
            && width1 < fBuildWidth
            && depth1 < fBuildDepth
            && width1 < fBuildWidth
            && depth1 < fBuildDepth)
            {
                // Example with a bed width of 200: xMin -5 and xMax 45 give nX = 5, a shift right.
                // xMin 160 and xMax 210 give nX = 200 - 210 = -10, a shift left. A model already
                // inside gets nX = 0.
                if (oPrintModel.BBox.xMin < 0)
                {
                    nX = (float)oPrintModel.BBox.xMin * -1;
                }
                else if (oPrintModel.BBox.xMax > fBuildWidth)
                {
                    nX = fBuildWidth - (float)oPrintModel.BBox.xMax;
                }

                if (oPrintModel.BBox.yMin < 0)
                {
                    nY = (float)oPrintModel.BBox.yMin * -1;
                }
                else if (oPrintModel.BBox.yMax > fBuildDepth)
                {
                    nY = fBuildDepth - (float)oPrintModel.BBox.yMax;
                }

                // The move is applied only if some edge is outside. A model fully on the bed is
                // left untouched and its position spinners are not rewritten.
                if (oPrintModel.BBox.xMin < 0
                || oPrintModel.BBox.xMax > fBuildWidth
                || oPrintModel.BBox.yMin < 0
                || oPrintModel.BBox.yMax > fBuildDepth)
                {
                    // Position is changed in place. The spinners are refreshed next, and the box
                    // is recomputed last so later reads see the moved bounds. The size spinners
                    // written above stay valid, because a translation does not change the extents.
                    oPrintModel.Position.AddInternal(new RHVector3(nX, nY, 0));
                    UpdatePosition(oPrintModel);
                    oPrintModel.UpdateBBox();
                }
            }
        }

        /// <summary>
        /// Copies the model's Position components into the three position spinners.
        /// </summary>
        public void UpdatePosition(Hy3DPrintModel oPrintModel)
        {
            double true_position_x = oPrintModel.Position.X;
            double true_position_y = oPrintModel.Position.Y;
            double true_position_z = oPrintModel.Position.Z;

            UpdateNumbericComponent(udPosition_X, true_position_x);
            UpdateNumbericComponent(udPosition_Y, true_position_y);
            UpdateNumbericComponent(udPosition_Z, true_position_z);
        }

        /// <summary>
        /// Copies the model's Rotation components into the rotation spinners.
        /// </summary>
        public void UpdateRotation(Hy3DPrintModel oPrintModel)
        {
            UpdateNumbericComponent(udRotate_X, oPrintModel.Rotation.X);
            UpdateNumbericComponent(udRotate_Y, oPrintModel.Rotation.Y);
            UpdateNumbericComponent(udRotate_Z, oPrintModel.Rotation.Z);
        }

        /// <summary>
        /// Copies the model's Scale factors into the scale spinners, which show four decimals.
        /// </summary>
        public void UpdateScale(Hy3DPrintModel oPrintModel)
        {
            UpdateNumbericComponent(udScale_X, oPrintModel.Scale.X);
            UpdateNumbericComponent(udScale_Y, oPrintModel.Scale.Y);
            UpdateNumbericComponent(udScale_Z, oPrintModel.Scale.Z);
        }

        /// <summary>
        /// Only direct children of TransformTableLayoutPanel are visited: the labels, the twelve
        /// spinners and the four nested table panels. The checkboxes and image buttons sit inside
        /// the nested panels, so the type tests effectively reach the spinners. The two branches
        /// differ only in the Button case. udPosition_Z is skipped when the IsFDM check is true, so
        /// its enabled state is left to UpdateLandableChkbox.
        /// </summary>
        public void UpdateState(bool bState, bool multiModelSelected)
        {
            foreach (var item in TransformTableLayoutPanel.Controls)
            {
                if (Ralrabex.ThirdParty.Util.GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN) && ((Control)item).Name.Equals("udPosition_Z"))
                    continue;

                if (multiModelSelected == true)
                {
                    if (item is HyNumericUpDown)
                    {
                        ((HyNumericUpDown)item).Enabled = bState;
                    }
                    else if (item is CheckBox)
                    {
                        ((CheckBox)item).Enabled = bState;
                    }
                }
                else
                {
                    if (item is HyNumericUpDown)
                    {
                        ((HyNumericUpDown)item).Enabled = bState;
                    }
                    else if (item is CheckBox)
                    {
                        ((CheckBox)item).Enabled = bState;
                    }
                    else if (item is Button)
                    {
                        ((Button)item).Enabled = bState;
                    }
                }
            }
        }

        /// <summary>
        /// Writing 0 to each Value raises ValueChanged when the value differs. That runs
        /// OnNumValueChanged, which sends commands unless the model list is updating, has capture,
        /// or SkipPropertyChangeEvent is set. For the scale spinners, 0 hits the non-positive
        /// branch, which restores the model's scale instead.
        /// </summary>
        public void ResetProperty()
        {
            udPosition_X.Value = 0;
            udPosition_Y.Value = 0;
            udPosition_Z.Value = 0;
            udRotate_X.Value = 0;
            udRotate_Y.Value = 0;
            udRotate_Z.Value = 0;
            udScale_X.Value = 0;
            udScale_Y.Value = 0;
            udScale_Z.Value = 0;
            udWidth.Value = 0;
            udDepth.Value = 0;
            udHeight.Value = 0;
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread the work is queued with BeginInvoke and
        /// this call returns before the controls change.
        /// </summary>
        public void SetPropertyEnabled(bool bEnabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(_SetPropertyEnabled), bEnabled);
                return;
            }

            _SetPropertyEnabled(bEnabled);
        }

        /// <summary>
        /// Sets Enabled on every direct child, including labels and the nested panels; in WinForms
        /// a disabled panel also disables its children. As in UpdateState, udPosition_Z is skipped
        /// when the IsFDM check is true. The if/else is the same as assigning bEnabled.
        /// </summary>
        private void _SetPropertyEnabled(bool bEnabled)
        {
            foreach (var item in TransformTableLayoutPanel.Controls)
            {
                if (Ralrabex.ThirdParty.Util.GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN) && ((Control)item).Name.Equals("udPosition_Z"))
                    continue;

                if (bEnabled == true)
                {
                    ((Control)item).Enabled = true;
                }
                else
                {
                    ((Control)item).Enabled = false;
                }
            }
        }
        #endregion

        #region events for numeric updown event

        /// <summary>
        /// Starts a drag edit from a spinner. The switch keys on the designer Name of the spinner,
        /// so renaming a control silently stops its drag. An unknown name leaves the manipulator
        /// and axis at NONE and m_EditType unchanged. Width, depth and height map to the SCALE
        /// manipulator but keep their own CMD_SIZE edit types.
        /// </summary>
        private void OnNumMouseDown( object sender, MouseEventArgs e )
        {
            NumericUpDown NumObject = (NumericUpDown)sender;
            MANIPULATOR manipulatorType = MANIPULATOR.NONE;
            AXIS axis = AXIS.NONE;

            // A press alone does not start a drag. OnNumValueChanged must first have seen a value
            // change with the left button held.
            if ( !m_NumComponentUpdate )
                return;

            switch ( NumObject.Name )
            {
                case "udPosition_X":
                    m_EditType = HyModelEditType.CMD_POSITION_X;
                    manipulatorType = MANIPULATOR.POSITION;
                    axis = AXIS.X;
                    break;

                case "udPosition_Y":
                    m_EditType = HyModelEditType.CMD_POSITION_Y;
                    manipulatorType = MANIPULATOR.POSITION;
                    axis = AXIS.Y;
                    break;

                case "udPosition_Z":
                    m_EditType = HyModelEditType.CMD_POSITION_Z;
                    manipulatorType = MANIPULATOR.POSITION;
                    axis = AXIS.Z;
                    break;

                case "udRotate_X":
                    m_EditType = HyModelEditType.CMD_ROTATE_X;
                    manipulatorType = MANIPULATOR.ROTATION;
                    axis = AXIS.X;
                    break;

                case "udRotate_Y":
                    m_EditType = HyModelEditType.CMD_ROTATE_Y;
                    manipulatorType = MANIPULATOR.ROTATION;
                    axis = AXIS.Y;
                    break;

                case "udRotate_Z":
                    m_EditType = HyModelEditType.CMD_ROTATE_Z;
                    manipulatorType = MANIPULATOR.ROTATION;
                    axis = AXIS.Z;
                    break;

                case "udScale_X":
                    m_EditType = HyModelEditType.CMD_SCALE_X;
                    manipulatorType = MANIPULATOR.SCALE;
                    axis = AXIS.X;
                    break;

                case "udScale_Y":
                    m_EditType = HyModelEditType.CMD_SCALE_Y;
                    manipulatorType = MANIPULATOR.SCALE;
                    axis = AXIS.Y;
                    break;

                case "udScale_Z":
                    m_EditType = HyModelEditType.CMD_SCALE_Z;
                    manipulatorType = MANIPULATOR.SCALE;
                    axis = AXIS.Z;
                    break;

                case "udWidth":
                    m_EditType = HyModelEditType.CMD_SIZE_X;
                    manipulatorType = MANIPULATOR.SCALE;
                    axis = AXIS.X;
                    break;

                case "udDepth":
                    m_EditType = HyModelEditType.CMD_SIZE_Y;
                    manipulatorType = MANIPULATOR.SCALE;
                    axis = AXIS.Y;
                    break;

                case "udHeight":
                    m_EditType = HyModelEditType.CMD_SIZE_Z;
                    manipulatorType = MANIPULATOR.SCALE;
                    axis = AXIS.Z;
                    break;
            }

            // Giving capture to the model list also makes OnNumValueChanged ignore value changes
            // until capture is released, so the start of a drag and the typed-value path do not
            // both send commands.
            m_FrmModelList.Capture = true;
            m_PrevValue = new Point( -1, -1 );

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR_START, m_FrmModelList.GetSelectedModels(), m_PrevValue, manipulatorType, axis );
        }

        /// <summary>
        /// Ends the drag and disarms m_NumComponentUpdate, so the next press needs another
        /// left-button value change before it drags again. The end command carries AXIS.XYZ when
        /// uniform scale is checked and AXIS.NONE otherwise.
        /// </summary>
        public void OnMouseUp( object sender, MouseEventArgs e )
        {
            m_EditType = HyModelEditType.CMD_NONE;
            m_NumComponentUpdate = false;

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR_END, m_FrmModelList.GetSelectedModels() , chkTransformUniformScale.Checked ? AXIS.XYZ : AXIS.NONE );
        }

        /// <summary>
        /// Converts vertical mouse movement into a delta. It is positive when the cursor moves up.
        /// Example: previous Y 100 and current Y 94 give delta 6. With m_EditType at CMD_NONE, no
        /// case matches and nothing is sent.
        /// </summary>
        public void OnMouseMove( object sender, MouseEventArgs e )
        {
            if ( m_PrevValue.X == -1 )
            {
                m_PrevValue = new Point( e.X, e.Y );
                return;
            }

            float delta = m_PrevValue.Y - e.Y;
            m_PrevValue = new Point( e.X, e.Y );

            // A selection holding one null entry stops here, after m_PrevValue has already been
            // advanced.
            if ( m_FrmModelList.GetSelectedModels().Count == 1 && m_FrmModelList.GetSelectedModels()[0] == null )
                return;

            switch ( m_EditType )
            {
                case HyModelEditType.CMD_POSITION_X:
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels() , MANIPULATOR.POSITION, AXIS.X, delta );
                    break;

                case HyModelEditType.CMD_POSITION_Y:
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels() , MANIPULATOR.POSITION, AXIS.Y, delta );
                    break;

                case HyModelEditType.CMD_ROTATE_X:
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels() , MANIPULATOR.ROTATION, AXIS.X, delta );
                    break;

                case HyModelEditType.CMD_ROTATE_Y:
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels() , MANIPULATOR.ROTATION, AXIS.Y, delta );
                    break;

                case HyModelEditType.CMD_ROTATE_Z:
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels() , MANIPULATOR.ROTATION, AXIS.Z, delta );
                    break;

                // Scale and size drags share one command per axis and also pass the uniform scale
                // flag; the other drag kinds do not pass it.
                case HyModelEditType.CMD_SCALE_X:
                case HyModelEditType.CMD_SIZE_X:
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels() , MANIPULATOR.SCALE, AXIS.X, delta, chkTransformUniformScale.Checked );
                    break;

                case HyModelEditType.CMD_SCALE_Y:
                case HyModelEditType.CMD_SIZE_Y:
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels() , MANIPULATOR.SCALE, AXIS.Y, delta, chkTransformUniformScale.Checked );
                    break;

                case HyModelEditType.CMD_SCALE_Z:
                case HyModelEditType.CMD_SIZE_Z:
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels() , MANIPULATOR.SCALE, AXIS.Z, delta, chkTransformUniformScale.Checked );
                    break;

                case HyModelEditType.CMD_POSITION_Z:
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels() , MANIPULATOR.POSITION, AXIS.Z, delta );
                    break;
            }
        }

        /// <summary>
        /// Sends a command for each selected model when a spinner value changes. It does nothing
        /// while the model list is updating or holds capture, or while SkipPropertyChangeEvent is
        /// set, so display refreshes and active drags do not loop back into commands.
        /// </summary>
        private void OnNumValueChanged( object sender, EventArgs e )
        {
            if ( m_FrmModelList.IsUpdate )
                return;

            if ( ((Control)m_FrmModelList).Capture  )
                return;
            if ( SkipPropertyChangeEvent )
                return;
            bool bApprovePending = true;
            bool bResetScale = true;

            // A change made while the left button is held marks the command as not pending
            // approval and arms OnNumMouseDown for a drag.
            if ( ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left )
            {
                bApprovePending = false;
                m_NumComponentUpdate = true;
            }

            // Each selected model gets its own command built from its own current values, so in
            // multi-selection the typed value is applied to every model.
            foreach ( Hy3DPrintModel oModel in m_FrmModelList.GetSelectedModels() )
            {
                NumericUpDown NumObject = (NumericUpDown)sender;
                RHVector3 old_value = null;

                // Current extents in X, Y and Z order, used by the size cases to turn a typed size
                // into a scale.
                RHVector3 current_BBox = new RHVector3( oModel.Width, oModel.Depth, oModel.Height );
                RHVector3 new_value = null;
                bool uniform_scale = chkTransformUniformScale.Checked;
                string cmd_type = NumObject.Name;
                switch ( cmd_type )
                {
                    // Position and rotation cases copy the model's current vector twice and
                    // replace one component in the new copy, so the command carries both the
                    // previous and the requested vector.
                    case "udPosition_X":
                        {
                            old_value = new RHVector3( oModel.Position );
                            new_value = new RHVector3( oModel.Position );

                            new_value.X = (float)NumObject.Value;

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_POS_XYZ, oModel, old_value, new_value, bApprovePending );
                        }
                        break;

                    case "udPosition_Y":
                        {
                            old_value = new RHVector3( oModel.Position );
                            new_value = new RHVector3( oModel.Position );

                            new_value.Y = (float)NumObject.Value;

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_POS_XYZ, oModel, old_value, new_value, bApprovePending );
                        }
                        break;

                    case "udPosition_Z":
                        {
                            old_value = new RHVector3( oModel.Position );
                            new_value = new RHVector3( oModel.Position );
                            new_value.Z = (float)NumObject.Value;

                            // The Z position, height, Z scale, X rotation and Y rotation cases
                            // send CMD_INIT_SAVE_LAYER before their model command; the other cases
                            // do not.
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_INIT_SAVE_LAYER);

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_POS_XYZ, oModel, old_value, new_value, bApprovePending);
                        }
                        break;

                    case "udWidth":
                        {
                            // Hy3DUtil.CalcScale receives the axis, the typed size, the current
                            // extents, the current scale and the uniform flag, and returns the
                            // scale vector sent as the new value.
                            RHVector3 result = Hy3DUtil.CalcScale( AXIS.X, ( (float)NumObject.Value ), current_BBox, oModel.Scale, uniform_scale );

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oModel, new RHVector3( oModel.Scale ), result, bResetScale, uniform_scale );
                        }
                        break;

                    case "udDepth":
                        {
                            RHVector3 result = Hy3DUtil.CalcScale( AXIS.Y, ( (float)NumObject.Value ), current_BBox, oModel.Scale, uniform_scale );

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oModel, new RHVector3( oModel.Scale ), result, bResetScale, uniform_scale );
                        }
                        break;

                    case "udHeight":
                        {
                            RHVector3 result = Hy3DUtil.CalcScale( AXIS.Z, ( (float)NumObject.Value ), current_BBox, oModel.Scale, uniform_scale );

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_INIT_SAVE_LAYER);

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oModel, new RHVector3( oModel.Scale ), result, bResetScale, uniform_scale );
                        }
                        break;

                    // A value at or below zero is rejected. The spinner is set back to the model's
                    // current X scale and no command is sent. Because break only leaves the
                    // switch, the loop goes on, and with several models the spinner ends on the
                    // last model's value.
                    case "udScale_X":
                        {
                            float usv = (float)( (float)NumObject.Value );
                            old_value = new RHVector3( oModel.Scale );

                            if ( 0 >= usv )
                            {
                                UpdateNumbericComponent( NumObject, (double)old_value.X );
                                break;
                            }

                            RHVector3 result = new RHVector3( oModel.Scale );

                            // In uniform mode, AddInternal receives the difference between the
                            // typed value and the current X scale, instead of only X being
                            // replaced. Example: current X 1.0 and typed 1.2 pass 0.2.
                            if ( uniform_scale )
                                result.AddInternal(usv - oModel.Scale.X);
                            else
                                result.X = usv;

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oModel, new RHVector3( oModel.Scale ), result, bResetScale, uniform_scale );
                        }
                        break;

                    case "udScale_Y":
                        {
                            float usv = (float)( (float)NumObject.Value );
                            old_value = new RHVector3( oModel.Scale );

                            if ( 0 >= usv )
                            {
                                UpdateNumbericComponent( NumObject, (double)old_value.Y );
                                break;
                            }

                            RHVector3 result = new RHVector3( oModel.Scale );

                            if ( uniform_scale )
                                result.AddInternal(usv - oModel.Scale.Y);
                            else
                                result.Y = usv;

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oModel, new RHVector3( oModel.Scale ), result, bResetScale, uniform_scale );
                        }
                        break;

                    case "udScale_Z":
                        {
                            float usv = (float)( (float)NumObject.Value );
                            old_value = new RHVector3( oModel.Scale );

                            if ( 0 >= usv )
                            {
                                UpdateNumbericComponent( NumObject, (double)old_value.Z );
                                break;
                            }

                            RHVector3 result = new RHVector3( oModel.Scale );

                            if ( uniform_scale )
                                result.AddInternal(usv - oModel.Scale.Z);
                            else
                                result.Z = usv;

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_INIT_SAVE_LAYER);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oModel, new RHVector3( oModel.Scale ), result, bResetScale, uniform_scale );
                        }
                        break;

                    case "udRotate_X":
                        {
                            old_value = new RHVector3( oModel.Rotation );
                            new_value = new RHVector3( oModel.Rotation );

                            new_value.X = (float)NumObject.Value;

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_INIT_SAVE_LAYER);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_ROTATE_XYZ, oModel, old_value, new_value, bApprovePending );
                        }
                        break;

                    case "udRotate_Y":
                        {
                            old_value = new RHVector3( oModel.Rotation );
                            new_value = new RHVector3( oModel.Rotation );

                            new_value.Y = (float)NumObject.Value;

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_INIT_SAVE_LAYER);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_ROTATE_XYZ, oModel, old_value, new_value, bApprovePending );
                        }
                        break;

                    case "udRotate_Z":
                        {
                            old_value = new RHVector3( oModel.Rotation );
                            new_value = new RHVector3( oModel.Rotation );

                            new_value.Z = (float)NumObject.Value;

                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_ROTATE_XYZ, oModel, old_value, new_value, bApprovePending );
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Refreshes the scale spinners from a model while suppressing OnNumValueChanged, so the
        /// writes do not send new scale commands. The flag is cleared again at the end.
        /// </summary>
        public void AdjustScaleValue( Hy3DPrintModel pm )
        {
            SkipPropertyChangeEvent = true;
            this.UpdateNumbericComponent( this.udScale_X, pm.Scale.X );
            this.UpdateNumbericComponent( this.udScale_Y, pm.Scale.Y );
            this.UpdateNumbericComponent( this.udScale_Z, pm.Scale.Z );
            SkipPropertyChangeEvent = false;
        }
        #endregion

        #region events for buttons
        /// <summary>
        /// Sends only a reset request with no models attached; the receiver of CMD_MODEL_RESET_REQ
        /// decides what to reset.
        /// </summary>
        private void OnModelScaleReset(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_RESET_REQ);
        }

        /// <summary>
        /// Sends only a maximize request with no models attached; the receiver of the command
        /// decides how to act on it.
        /// </summary>
        private void OnModelScaleMaximize(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MAXIMIZE_REQ);
        }
        #endregion

        /// <summary>
        /// Most texts are looked up by the control's own Name, so renaming a control in the
        /// designer changes its lookup key. The title and the prime tower checkbox use fixed keys.
        /// </summary>
        public void UpdateLanguage( HyLanguageType eLanguage )
        {
            this.Title = HyLanguageManager.GetInstance().GetText("HyTransformPropertyTitle");

            lblTrasformPosition.Text = HyLanguageManager.GetInstance().GetText(lblTrasformPosition.Name);
            lblTransformRotation.Text = HyLanguageManager.GetInstance().GetText(lblTransformRotation.Name);
            lblTransformScale.Text = HyLanguageManager.GetInstance().GetText(lblTransformScale.Name);
            lblTransformSize.Text = HyLanguageManager.GetInstance().GetText(lblTransformSize.Name);
            chkTransformUniformScale.Text = HyLanguageManager.GetInstance().GetText(chkTransformUniformScale.Name);
            btnTransformReset.Text = HyLanguageManager.GetInstance().GetText(btnTransformReset.Name);
            btnTransformMaximize.Text = HyLanguageManager.GetInstance().GetText(btnTransformMaximize.Name);
            btnTransformLand.Text = HyLanguageManager.GetInstance().GetText(btnTransformLand.Name);
            chkTransformLandable.Text = HyLanguageManager.GetInstance().GetText(chkTransformLandable.Name);
            chkTransformSnap.Text = HyLanguageManager.GetInstance().GetText(chkTransformSnap.Name);
            chkTransformPrimeTower.Text = HyLanguageManager.GetInstance().GetText("prime_tower_auto_alignment");
        }

        /// <summary>
        /// Delegates to the base overload, applying the state to the m_Content panel.
        /// </summary>
        public void SetPropertyState(bool bState)
        {
            this.SetPropertyState(m_Content, bState);
        }

        /// <summary>
        /// Flips the current ControlState of the content panel.
        /// </summary>
        void IHyProperty.OnExtendableClicked( )
        {
            this.SetPropertyState( m_Content, !this.ControlState );
        }


        /// <summary>
        /// viewMode must be a boxed HyTransformPropertyViewOption; any other type fails the cast.
        /// Clearing m_Content first means the table comes back only when ShowCommon is set, so
        /// LandButton alone leaves the content empty. None stores the mode and collapses the panel
        /// without touching layout. Nothing here sets the Land button back to hidden.
        /// </summary>
        public void SetPropertyViewMode(object viewMode)
        {
            HyTransformPropertyViewOption eMode = (HyTransformPropertyViewOption)viewMode;

            m_Content.Controls.Clear();

            if (eMode == HyTransformPropertyViewOption.None)
            {
                m_TransformPropertyViewMode = eMode;
                SetPropertyState(false);
                return;
            }

            TransformTableLayoutPanel.SuspendLayout();

            // ShowCommon 을 포함한 비트에 따라, 보여질 View가 있는지 체크
            if (eMode.HasFlag(HyTransformPropertyViewOption.ShowCommon))
            {
                if( !this.ControlState)
                    SetPropertyState(true);
                if (!m_Content.Controls.Contains(TransformTableLayoutPanel))
                {
                    m_Content.Controls.Add(TransformTableLayoutPanel);
                }
                btnTransformLand.Visible = true;
            }
            if (eMode.HasFlag(HyTransformPropertyViewOption.LandButton))
            {
                btnTransformLand.Visible = true;
            }

            TransformTableLayoutPanel.ResumeLayout();

            // The mode is stored only after the layout work; HyTransformProperty_VisibleChanged
            // re-applies it on each show or hide.
            m_TransformPropertyViewMode = eMode;

            // Forces a resize pass so the panel refits after its content changed.
            OnResize(EventArgs.Empty);
        }

        /// <summary>
        /// Gives the three image buttons a rounded border, then rebuilds, refreshes and repaints
        /// each one so the new style shows at once.
        /// </summary>
        public void UpdateTheme()
        {
            btnTransformLand.m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.RoundedRectangle;
            btnTransformLand.UpdateTheme( );
            btnTransformLand.RefreshContent( );
            btnTransformLand.Invalidate();

            btnTransformReset.m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.RoundedRectangle;
            btnTransformReset.UpdateTheme( );
            btnTransformReset.RefreshContent( );
            btnTransformReset.Invalidate();

            btnTransformMaximize.m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.RoundedRectangle;
            btnTransformMaximize.UpdateTheme( );
            btnTransformMaximize.RefreshContent( );
            btnTransformMaximize.Invalidate();

            // The prime tower row shows only for the HY_DEVICE_3DP_A30C device with
            // prime_tower_enable set. Because of &&, the setting is read only for that device, and
            // the cast requires the stored value to be a boxed bool.
            tableLayoutPanel4.Visible = HyOptionManager.GetInstance( ).PrintSetting.SelectedDevice == HyDeviceName.HY_DEVICE_3DP_A30C
                                        && (bool)HyJsonSettingManager.GetInstance().FindSettingValue("prime_tower_enable", "0");
        }

        /// <summary>
        /// Sends a land request with no payload; the receiver of CMD_MODEL_LAND_REQ acts on the
        /// models.
        /// </summary>
        private void OnLandClick(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_LAND_REQ);
        }

        /// <summary>
        /// Reflects only the first selected model. A null or empty selection leaves the checkbox
        /// and Z spinner as they were. The Z position spinner is editable only when that model is
        /// not landable.
        /// </summary>
        public void UpdateLandableChkbox()
        {
            List<Hy3DPrintModel> models = m_FrmModelList.GetSelectedModels();
            if (models == null)
                return;
            if (models.Count == 0)
                return;
            Hy3DPrintModel m = models[0];
            this.chkTransformLandable.Checked = m.Landable;
            this.udPosition_Z.Enabled = !m.Landable;
        }

        /// <summary>
        /// Sends CMD_LAND_FORM_DISABLE on every click, whatever the new checked state is; the
        /// checkbox state itself is not written to any model here.
        /// </summary>
        private void chkTransformLandable_Click(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAND_FORM_DISABLE);
        }

        /// <summary>
        /// Subscribed in InitializeComponent, so removing this method also requires removing that
        /// subscription.
        /// </summary>
        private void TransformTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Click fires after the checkbox has toggled, so this reads the new state.
        /// </summary>
        private void chkTransformSnap_Click(object sender, EventArgs e)
        {
            isSnapable = chkTransformSnap.Checked;
        }

        /// <summary>
        /// Goes through the property rather than the field, so every click also broadcasts the new
        /// prime tower setting.
        /// </summary>
        private void chkTransformPrimeTower_Click(object sender, EventArgs e)
        {
            isAutoPrimeTowerPosition = chkTransformPrimeTower.Checked;
        }
    }

}
