/*
 * Builds a top-down stack from the preview image, a model summary label, the slice information,
 * the pedestal panel and the raft panel, and adds only the parts whose flags are set in the view
 * mode. Edits in the pedestal and raft panels become stage-manager or command-manager calls, or a
 * direct offset write, and are then raised again through PropertyValueChanged. The Update… fill
 * methods write model values back into those panels with m_bFillingValues set, so the change
 * events they cause are neither acted on nor raised again. The current model, set by UpdateState,
 * UpdatePreview or ResetProperty, is what the summary label shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// The preview panel of the model list window. Its view mode (flags) chooses which parts show:
    /// the preview image, the selected model's information, the slice (G-code) information, the
    /// pedestal and the raft properties.
    /// </summary>
    public class HyPreviewProperty : HyBaseProperty, IHyProperty
    {
        /// <summary>
        /// Auto-sizes to whichever parts SetPropertyViewMode has added, and grows and shrinks as
        /// they change.
        /// </summary>
        private readonly FlowLayoutPanel m_Content;
        private readonly PictureBox m_Preview;
        private readonly Label m_ModelInfo;
        private readonly HySliceInformationProperty m_SliceInfo;
        private readonly HyPedestalProperty m_PedestalProperty;
        private readonly HyRaftProperty m_RaftProperty;
        private HyPreviewPropertyViewOption m_eViewMode = HyPreviewPropertyViewOption.None;
        private Hy3DPrintModel m_CurrentModel;
        // true while the pedestal and raft fields are filled from the models (no change to hand on)
        private bool m_bFillingValues;

        public HyPreviewProperty()
        {
            m_Content = new FlowLayoutPanel();
            m_Content.FlowDirection = FlowDirection.TopDown;
            m_Content.WrapContents = false;
            m_Content.AutoSize = true;
            m_Content.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Starts TITLE_HEIGHT down so the title area above it stays uncovered.
            m_Content.Location = new Point(0, TITLE_HEIGHT);

            m_Preview = new PictureBox();
            m_Preview.SizeMode = PictureBoxSizeMode.Zoom;
            // The size is fixed; Zoom fits any image inside 260×160 and keeps its aspect ratio.
            m_Preview.Size = new Size(260, 160);
            m_ModelInfo = new Label();
            m_ModelInfo.AutoSize = true;
            m_SliceInfo = new HySliceInformationProperty();
            m_PedestalProperty = new HyPedestalProperty();
            m_RaftProperty = new HyRaftProperty();
            m_PedestalProperty.PropertyValueChanged += (s, e) =>
            {
                // the pedestal's check box adds or removes the selected model's pedestal; its list and
                // fields change the pedestal being edited (the selected one, or the selected model's)
                if (m_bFillingValues) return;
                // EditStage is read again for each edit. When it is null, a type change goes to
                // UpdateType instead of a command, and numeric edits are dropped.
                Hy3DPedestal pedestal = HyStageManager.GetInstance().EditStage;
                // The branches are tried in order: the check box, then a type change with no
                // pedestal, then a type change that differs from the current one. A type equal to
                // the pedestal's current StateType sends no command. Numeric values arrive as
                // boxed decimals, so they are unboxed to decimal before the conversion to float.
                if (e.ChangedType == ChangedProperty.CheckedChanged)
                    HyStageManager.GetInstance().ExecuteCheckAction((bool)e.Value);
                else if (e.ChangedType == ChangedProperty.Type && pedestal == null)
                    HyStageManager.GetInstance().UpdateType((HyStageType)e.Value);
                else if (e.ChangedType == ChangedProperty.Type && (HyStageType)e.Value != pedestal.StateType)
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_TYPE_CHANGED, pedestal, pedestal.StateType, e.Value);
                else if (e.ChangedType == ChangedProperty.NumericValue && pedestal != null)
                    PedestalValueChanged(pedestal, e.SubControl, (float)(decimal)e.Value);
                // Raised for every edit that is not part of a fill, including edits that no branch
                // acted on, with the sub-panel as sender.
                PropertyValueChanged?.Invoke(s, e);
            };
            m_RaftProperty.PropertyValueChanged += (s, e) =>
            {
                // the raft panel's list and fields change the view's raft
                if (m_bFillingValues) return;
                // The raft exists only when the current mode context is a Hy3DControl. Otherwise
                // the edit is only passed on through PropertyValueChanged.
                Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                Hy3DRaft raft = control != null ? control.GetRaft() : null;
                // Picking the raft's current type again sends no command; only a different type
                // does.
                if (raft != null && e.ChangedType == ChangedProperty.Type && (HyRaftType)e.Value != raft.RaftType)
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_RAFT_TYPE_CHANGED, e.Value);
                else if (raft != null && e.ChangedType == ChangedProperty.NumericValue)
                    RaftValueChanged(raft, e.SubControl, (float)(decimal)e.Value);
                PropertyValueChanged?.Invoke(s, e);
            };

            Controls.Add(m_Content);
            // Puts the content panel at the top of the z-order among this panel's own controls.
            m_Content.BringToFront();
            Title = "Model Image";
        }

        /// <summary>
        /// Subscribers see pedestal and raft edits after this panel has handled them, but never
        /// during a fill.
        /// </summary>
        public event EventHandler<PropertyValueChangedArgs> PropertyValueChanged;

        /// <summary>Whether the slice information lays its labels out again on the next slice.</summary>
        public bool Dirty { get { return m_SliceInfo.Dirty; } set { m_SliceInfo.Dirty = value; } }
        /// <summary>
        /// FilamentCost1, FilamentCost2 and PrintTime are only stored; this class reads none of
        /// them, and ResetProperty clears all three.
        /// </summary>
        public double FilamentCost1 { get; set; }
        public double FilamentCost2 { get; set; }
        public string PrintTime { get; set; }

        public void SetPropertyState(bool bState)
        {
            SetPropertyState(m_Content, bState);
        }

        void IHyProperty.OnExtendableClicked()
        {
            // Toggles the fold: the current ControlState is passed negated.
            SetPropertyState(m_Content, !ControlState);
        }

        public HyPreviewPropertyViewOption GetPreviewPropertyViewMode()
        {
            return m_eViewMode;
        }

        /// <summary>viewMode is a HyPreviewPropertyViewOption; None folds the panel.</summary>
        public void SetPropertyViewMode(object viewMode)
        {
            // The argument must unbox to HyPreviewPropertyViewOption. Null or a value of an
            // unrelated type throws here, before any layout change.
            m_eViewMode = (HyPreviewPropertyViewOption)viewMode;
            m_Content.SuspendLayout();
            // The parts are cleared and added again on each call, so their order is always image,
            // information, slice, pedestal, raft, whatever the previous mode was.
            m_Content.Controls.Clear();
            if (m_eViewMode.HasFlag(HyPreviewPropertyViewOption.ImagePreview)) m_Content.Controls.Add(m_Preview);
            if (m_eViewMode.HasFlag(HyPreviewPropertyViewOption.ModelInformation)) m_Content.Controls.Add(m_ModelInfo);
            // Both G-code flags show the same slice panel.
            if (m_eViewMode.HasFlag(HyPreviewPropertyViewOption.GCodeInformation) || m_eViewMode.HasFlag(HyPreviewPropertyViewOption.GCodeInformation_Dlp))
            {
                m_Content.Controls.Add(m_SliceInfo);
            }
            if (m_eViewMode.HasFlag(HyPreviewPropertyViewOption.Pedestal) || m_eViewMode.HasFlag(HyPreviewPropertyViewOption.PedestalSelected))
            {
                // the select mode first: setting IsExtended lays the panel out with it
                m_PedestalProperty.SetSelectMode(m_eViewMode.HasFlag(HyPreviewPropertyViewOption.PedestalSelected));
                m_PedestalProperty.IsExtended = m_eViewMode.HasFlag(HyPreviewPropertyViewOption.PedestalExtended);
                // the check box shows whether the selected model has a pedestal (what ticking or unticking acts on)
                m_PedestalProperty.chkStagePropertyInsertState.Checked = HyStageManager.GetInstance().EditStage != null;
                m_Content.Controls.Add(m_PedestalProperty);
            }
            if (m_eViewMode.HasFlag(HyPreviewPropertyViewOption.RaftSelected)) m_Content.Controls.Add(m_RaftProperty);
            m_Content.ResumeLayout(true);
            SetPropertyState(m_Content, m_eViewMode != HyPreviewPropertyViewOption.None);
        }

        /// <summary>The selected model (null for none) becomes the one whose information shows.</summary>
        public void UpdateState(Hy3DPrintModel model)
        {
            m_CurrentModel = model;
            // Marks the slice panel so it lays out its labels again on the next slice.
            Dirty = true;
            UpdateModelInformation();
        }

        /// <summary>Shows the model's captured image (its bitStream) and its information.</summary>
        public void UpdatePreview(Hy3DPrintModel model)
        {
            m_CurrentModel = model;
            // The stream is rewound because earlier reads may have left it at the end. When there
            // is no image data, the old picture stays while the model and its label change.
            if (model != null && model.bitStream != null && model.bitStream.Length > 0)
            {
                model.bitStream.Position = 0;
                using (Bitmap captured = new Bitmap(model.bitStream))
                {
                    // A Bitmap built from a stream needs that stream for its whole life, so a copy
                    // that does not depend on the stream is shown, and the stream-based bitmap is
                    // disposed.
                    UpdatePreview(new Bitmap(captured));
                }
            }
            UpdateModelInformation();
        }

        public void UpdatePreview(Image image)
        {
            Image old = m_Preview.Image;
            m_Preview.Image = image;
            // The panel owns every image it shows: the one it replaces is disposed unless the same
            // image is set again, so callers must not use it afterwards.
            if (old != null && old != image) old.Dispose();
        }

        private void UpdateModelInformation()
        {
            if (m_CurrentModel == null)
            {
                m_ModelInfo.Text = "-";
                return;
            }
            RHVector3 pos = m_CurrentModel.Position;
            // For example, a model named Cube at (1.5, -2, 10) shows as "Cube", and below it "X
            // 1.50  Y -2.00  Z 10.00".
            m_ModelInfo.Text = string.Format("{0}\nX {1:0.00}  Y {2:0.00}  Z {3:0.00}", m_CurrentModel.Name, pos.X, pos.Y, pos.Z);
        }

        public void RefreshProperty(Hy3DPrintModel oPrintModel)
        {
            m_SliceInfo.RefreshProperty(oPrintModel);
            // Runs after the slice refresh, so Dirty is true when this call returns, whatever
            // RefreshProperty left it at.
            UpdateState(oPrintModel);
        }

        public void ResetProperty()
        {
            // The cast picks the Image overload, because a bare null would be ambiguous between
            // the two overloads. It also disposes the shown image.
            UpdatePreview((Image)null);
            m_CurrentModel = null;
            PrintTime = null;
            FilamentCost1 = 0d;
            FilamentCost2 = 0d;
            UpdateModelInformation();
        }

        public void UpdateSliceInfo(SliceInfoType eInfoType, string value, object sender)
        {
            // The sender argument is not used.
            m_SliceInfo.UpdateSliceInfo(eInfoType, value);
        }

        public void UpdatePedestalPosition(Hy3DPedestal pedestal)
        {
            // A null pedestal leaves the fields as they are.
            if (pedestal == null) return;
            // Set before the writes because each write raises the panel's change event, which the
            // handler ignores while this flag is true.
            m_bFillingValues = true;
            m_PedestalProperty.udPedestal_Position_X.Value = (decimal)pedestal.Position.X;
            m_PedestalProperty.udPedestal_Position_Y.Value = (decimal)pedestal.Position.Y;
            m_PedestalProperty.udPedestal_Position_Z.Value = (decimal)pedestal.Position.Z;
            m_bFillingValues = false;
        }

        public void UpdatePedestalSize(Hy3DPedestal pedestal)
        {
            if (pedestal == null) return;
            m_bFillingValues = true;
            m_PedestalProperty.nudStageWidth.Value = (decimal)pedestal.RaftWidth;
            m_PedestalProperty.nudStageHeight.Value = (decimal)pedestal.RaftHeight;
            m_PedestalProperty.nudStageThickness.Value = (decimal)pedestal.RaftThickness;
            // The list index is the enum's numeric value, so the list items must be in HyStageType
            // order.
            m_PedestalProperty.cbStageType.SelectedIndex = (int)pedestal.StateType;
            m_bFillingValues = false;
        }

        public void UpdateRaftProperty(Hy3DRaft raft)
        {
            if (raft == null) return;
            m_bFillingValues = true;
            m_RaftProperty.nudRaftPosX.Value = (decimal)raft.Position.X;
            m_RaftProperty.nudRaftPosY.Value = (decimal)raft.Position.Y;
            m_RaftProperty.nudRaftSizeWidth.Value = (decimal)raft.RaftWidth;
            m_RaftProperty.nudRaftSizeHeight.Value = (decimal)raft.RaftHeight;
            m_RaftProperty.nudRaftSizeThickness.Value = (decimal)raft.RaftThickness;
            m_RaftProperty.nudRaftOutlineOffset.Value = (decimal)raft.RaftPolygonOffset;
            // As with the pedestal, the list items must be in HyRaftType order.
            m_RaftProperty.cbRaftType.SelectedIndex = (int)raft.RaftType;
            m_bFillingValues = false;
        }

        /// <summary>
        /// A pedestal field's value goes to the pedestal by the stage commands (the pedestal, the
        /// old and the new vector): width, height and thickness are the size's X, Y and Z, the
        /// position is the pedestal's place on its raft. The outline offset is set as it is.
        /// </summary>
        private void PedestalValueChanged(Hy3DPedestal pedestal, Control field, float fValue)
        {
            // The old vectors are built from the pedestal, and copies of them become the new
            // vectors, so only one coordinate differs. For example, a width of 20 sends
            // CMD_STAGE_SIZE_X_CHANGED with (w, h, t) and (20, h, t).
            RHVector3 size = new RHVector3(pedestal.RaftWidth, pedestal.RaftHeight, pedestal.RaftThickness);
            RHVector3 position = new RHVector3(pedestal.RaftLocalPosition);
            RHVector3 newSize = new RHVector3(size);
            RHVector3 newPosition = new RHVector3(position);
            HyCommandType eCommand;
            if (field == m_PedestalProperty.nudStageWidth) { newSize.X = fValue; eCommand = HyCommandType.CMD_STAGE_SIZE_X_CHANGED; }
            else if (field == m_PedestalProperty.nudStageHeight) { newSize.Y = fValue; eCommand = HyCommandType.CMD_STAGE_SIZE_Y_CHANGED; }
            else if (field == m_PedestalProperty.nudStageThickness) { newSize.Z = fValue; eCommand = HyCommandType.CMD_STAGE_SIZE_Z_CHANGED; }
            else if (field == m_PedestalProperty.udPedestal_Position_X) { newPosition.X = fValue; eCommand = HyCommandType.CMD_STAGE_POSITION_X_CHANGED; }
            else if (field == m_PedestalProperty.udPedestal_Position_Y) { newPosition.Y = fValue; eCommand = HyCommandType.CMD_STAGE_POSITION_Y_CHANGED; }
            else if (field == m_PedestalProperty.udPedestal_Position_Z) { newPosition.Z = fValue; eCommand = HyCommandType.CMD_STAGE_POSITION_Z_CHANGED; }
            else
            {
                // A field that matches none of the six above is treated as the outline offset and
                // written straight to the pedestal, with no command.
                pedestal.RaftPolygonOffset = fValue;
                return;
            }
            bool bSize = eCommand == HyCommandType.CMD_STAGE_SIZE_X_CHANGED || eCommand == HyCommandType.CMD_STAGE_SIZE_Y_CHANGED || eCommand == HyCommandType.CMD_STAGE_SIZE_Z_CHANGED;
            // The size pair goes out for size commands and the position pair for position
            // commands.
            HyCommandManager.GetInstance().NotifyCommand(this, eCommand, pedestal, bSize ? size : position, bSize ? newSize : newPosition);
        }

        /// <summary>
        /// A raft field's value goes to the raft by the raft commands (the raft, the old and the new
        /// vector): position X and Y, and width, height and thickness as the size's X, Y and Z. The
        /// outline offset is set as it is.
        /// </summary>
        private void RaftValueChanged(Hy3DRaft raft, Control field, float fValue)
        {
            RHVector3 size = new RHVector3(raft.RaftWidth, raft.RaftHeight, raft.RaftThickness);
            RHVector3 position = new RHVector3(raft.Position);
            RHVector3 newSize = new RHVector3(size);
            RHVector3 newPosition = new RHVector3(position);
            // Position has fields for X and Y only. For example, a PosY of 5 sends
            // CMD_RAFT_POSITION_Y_CHANGED with (x, y, z) and (x, 5, z). An unmatched field is
            // written as the outline offset without a command.
            if (field == m_RaftProperty.nudRaftPosX) { newPosition.X = fValue; HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_RAFT_POSITION_X_CHANGED, raft, position, newPosition); }
            else if (field == m_RaftProperty.nudRaftPosY) { newPosition.Y = fValue; HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_RAFT_POSITION_Y_CHANGED, raft, position, newPosition); }
            else if (field == m_RaftProperty.nudRaftSizeWidth) { newSize.X = fValue; HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_RAFT_SIZE_X_CHANGED, raft, size, newSize); }
            else if (field == m_RaftProperty.nudRaftSizeHeight) { newSize.Y = fValue; HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_RAFT_SIZE_Y_CHANGED, raft, size, newSize); }
            else if (field == m_RaftProperty.nudRaftSizeThickness) { newSize.Z = fValue; HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_RAFT_SIZE_Z_CHANGED, raft, size, newSize); }
            else raft.RaftPolygonOffset = fValue;
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            m_SliceInfo.UpdateLanguage(eLanguage);
            m_PedestalProperty.UpdateLanguage();
            m_RaftProperty.UpdateLanaguage();
        }

        public void UpdateTheme()
        {
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ForeColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
            m_SliceInfo.UpdateTheme();
        }
    }
}
