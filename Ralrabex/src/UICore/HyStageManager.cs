/*
 * Keeps one shared record of the current pedestal (stage) and the chosen stage type, and adds,
 * selects, deselects and removes pedestals under print models. Selection is shown by the
 * pedestal's Selected flag and by switching its color between the theme's normal and selected
 * stage colors. Changes are announced through PropertyChangedEvent with a short tag such as
 * "select", "add" or "remove". SetContext must be given the 3D control first; until then EditStage
 * sees only the current stage and ExecuteCheckAction does nothing.
 */
using System.Collections.Generic;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UICore
{
    public class HyStageManager
    {
        /// <summary>
        /// Raised with the affected item and a tag naming the change; on "select" the item is null
        /// when the selection was cleared.
        /// </summary>
        public event OnPropertyChanged PropertyChangedEvent;
        /// <summary>
        /// Created on the first GetInstance call and reused afterwards.
        /// </summary>
        private static HyStageManager m_Instance;
        /// <summary>
        /// Several methods write this field directly, which skips the CurrentStage setter's
        /// recoloring and its "select" event.
        /// </summary>
        private Hy3DPedestal m_CurrentStage;
        /// <summary>
        /// Set by SetContext and used to read the selected models from the 3D view.
        /// </summary>
        private Hy3DControl m_Ctrl;
        /// <summary>
        /// Stage type sent with CMD_STAGE_ADD for new stages and applied to the edited stage by
        /// UpdateType.
        /// </summary>
        private HyStageType m_CurrentType;

        /// <summary>
        /// Private, so GetInstance is the only way to get an instance.
        /// </summary>
        private HyStageManager()
        {

        }

        public static HyStageManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyStageManager();
            }
            return m_Instance;
        }
        public void SetContext(Hy3DControl oCtrl)
        {
            m_Ctrl = oCtrl;
        }


        public bool IsEditMode { get; set; }
        public Hy3DPedestal CurrentStage
        {
            get { return m_CurrentStage; }
            // Clearing a selected stage restores its normal color and Selected flag; assigning a
            // pedestal marks it selected and colors it.
            set 
            {
                if (m_CurrentStage != null && value == null)
                {
                    m_CurrentStage.Selected = false;
                    m_CurrentStage.SetColor(new Hy3DColor(HyMiretoConstant.Theme.STAGE_NORMAL_COLOR));
                }
                else if(value != null)
                {
                    value.Selected = true;
                    value.SetColor(new Hy3DColor(HyMiretoConstant.Theme.STAGE_SELECTED_COLOR));
                }

                m_CurrentStage = value;
                // The event fires on every assignment, even when the value is unchanged or null.
                if (PropertyChangedEvent != null)
                {
                    PropertyChangedEvent(value, "select");
                }
            }
        }


        public HyStageType CurrentType
        {
            get { return m_CurrentType; }
            set { m_CurrentType = value; }
        }

        /// <summary>
        /// The pedestal that the pedestal panel edits: the current stage, or else the pedestal of
        /// the first selected model (selecting a model clears the current stage).
        /// </summary>
        public Hy3DPedestal EditStage
        {
            // Only the first selected model is looked at, because the loop breaks after it: that
            // model's first pedestal child is returned, or null if it has none.
            get
            {
                if (m_CurrentStage != null || m_Ctrl == null)
                {
                    return m_CurrentStage;
                }
                foreach (Hy3DPrintModel oPrintModel in m_Ctrl.Get3DView().GetSelectedModels())
                {
                    foreach (Hy3DModel oChild in oPrintModel.GetChildList())
                    {
                        if (oChild is Hy3DPedestal)
                        {
                            return (Hy3DPedestal)oChild;
                        }
                    }
                    break;
                }
                return null;
            }
        }

        /// <summary>
        /// Builds a new 3.0-deep pedestal in the normal color, named from the target, and attaches
        /// it. It becomes current through the field, so it is neither flagged nor colored as
        /// selected, and only an "add" event is sent. The toolbar icons are then reset to model
        /// draw mode.
        /// </summary>
        public Hy3DPedestal AddStage(Hy3DControl oControl, Hy3DPrintModel oTarget, HyStageType eType)
        {
            float depth = 3.0f;
            Hy3DPedestal oPedestal = new Hy3DPedestal(
                    oTarget,
                    GenPedestalName(oTarget),
                    depth, new Hy3DColor(HyMiretoConstant.Theme.STAGE_NORMAL_COLOR), eType);

            // Marks the target landable as part of giving it a pedestal.
            oTarget.Landable = true;
            oTarget.AddPedestal(oPedestal);
            m_CurrentStage = oPedestal;

            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent(oPedestal, "add");
            }
            HyToolBarManager.GetInstance().UpdateIconByDrawMode(Hy3DDrawMode.DRAW_MODE_MODEL);

            return oPedestal;
        }

        /// <summary>
        /// Attaches an existing pedestal and recomputes the target's boundary. Selecting it through
        /// the property colors it and sends "select" before "add". The target's Context must be a
        /// Hy3DControl, since it is cast and used for the repaint.
        /// </summary>
        public void AddStage(Hy3DPrintModel oTarget,Hy3DPedestal pedestal)
        {
            var oControl = (Hy3DControl)oTarget.Context;
            oTarget.AddPedestal(pedestal);
            oTarget.UpdateBoundary();
            CurrentStage = pedestal;

            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent(pedestal, "add");
            }
            oControl.Invalidate(false);
        }


        /// <summary>
        /// Lets other classes raise PropertyChangedEvent with their own item and tag; it does
        /// nothing when there are no subscribers.
        /// </summary>
        public void DeveryEvent(object item, string strPropertyName)
        {
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent(item, strPropertyName);
            }
        }

        /// <summary>
        /// With no parent, resets the current stage's color and flag and clears it. With a parent,
        /// it clears the current stage reference and resets every Hy3DSupport child of that parent
        /// to the normal stage color.
        /// </summary>
        public void DeselectStage(Hy3DPrintModel oParent)
        {
            if (oParent == null)
            {
                if (m_CurrentStage != null)
                {
                    m_CurrentStage.SetColor( new Hy3DColor(HyMiretoConstant.Theme.STAGE_NORMAL_COLOR));
                    m_CurrentStage.Selected = false;
                    m_CurrentStage = null;
                }
                return;
            }

            // The current stage is forgotten here without being recolored.
            m_CurrentStage = null;
            Hy3DModel oChild;
            foreach (Hy3DModel oModel in oParent.GetChildList())
            {
                oChild = oModel as Hy3DSupport;
                
                if (oChild != null)
                {
                    oChild.SetColor(new Hy3DColor(HyMiretoConstant.Theme.STAGE_NORMAL_COLOR));
                    oChild.Selected = false;
                }
            }
        }

       

        /// <summary>
        /// Removes only the first pedestal child found, then recomputes the boundary, sends
        /// "remove", clears the current stage and repaints. It returns the removed pedestal, or
        /// null when the target is null or has no pedestal.
        /// </summary>
        public Hy3DModel RemoveStage(Hy3DPrintModel oTarget)
        {

            if (oTarget == null)
            {
                return null;
            }

            Hy3DModel oChild;
            foreach (Hy3DModel oModel in oTarget.GetChildList())
            {
                oChild = oModel as Hy3DPedestal;
                // A null Context becomes a null control, and the repaint is then skipped.
                var oControl = (Hy3DControl)oTarget.Context;
                if (oChild != null)
                {
                    oTarget.RemovePedestal((Hy3DPedestal)oChild);
                    oTarget.UpdateBoundary();

                    if (PropertyChangedEvent != null)
                    {
                        PropertyChangedEvent(oChild, "remove");
                    }
                    m_CurrentStage = null;
                    if (oControl != null)
                    {
                        oControl.Invalidate(false);
                    }
                    return oChild;
                }
            }
            return null;
        }

        /// <summary>
        /// For example, a model named "Part1" gives "Part1::Pedestal"; NeedUpdate matches deleted
        /// models against the current stage by this kind of name.
        /// </summary>
        public static string GenPedestalName(Hy3DModel oTargetModel)
        {
            return string.Format("{0}::Pedestal", oTargetModel.Name);
        }

        /// <summary>
        /// The type is stored for later adds even when there is no stage to apply it to.
        /// </summary>
        internal void UpdateType(HyStageType eType)
        {
            m_CurrentType = eType;
            Hy3DPedestal oStage = EditStage;
            if (oStage != null)
            {
                oStage.StateType = eType;
            }
        }


        /// <summary>
        /// The cast does not check its range, so an index outside HyStageType's defined values is
        /// stored unchanged.
        /// </summary>
        internal void UpdateType(int nIndex)
        {
            UpdateType((HyStageType)nIndex);
        }

        /// <summary>
        /// X maps to raft width, Y to raft height and Z to raft thickness. Nothing happens when no
        /// stage is selected and no selected model has one.
        /// </summary>
        internal void UpdateSize(RHVector3 oSize)
        {
            Hy3DPedestal oStage = EditStage;
            if (oStage != null)
            {
                oStage.RaftWidth = oSize.X;
                oStage.RaftHeight = oSize.Y;
                oStage.RaftThickness = oSize.Z;
            }
        }




        /// <summary>
        /// true adds a stage under the first selected model, or shows an error for 2000 ms if
        /// nothing is selected. false deletes the current stage (or else the selected model's) by
        /// making it current and selected and sending the generic model delete.
        /// </summary>
        internal void ExecuteCheckAction(bool bState)
        {
            if (m_Ctrl == null)
            {
                return;
            }
            // Only the first selected model is used.
            Hy3DPrintModel oModel = null;
            foreach (Hy3DPrintModel oPrintModel in m_Ctrl.Get3DView().GetSelectedModels())
            {
                oModel = oPrintModel;
                break;
            }
            if (bState == true)
            {
                if (oModel == null)
                {
                    string strMsg2 = HyLanguageManager.GetInstance().GetText("MSG_INFO_STAGE_ERROR1");
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, strMsg2 ,DisplayLocation.LEFT_TOP ,2000);
                    return;
                }

                oModel.CaptureMyLook();

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_ADD, oModel, m_CurrentType);
            }
            else if (EditStage != null)
            {
                // Writes the field, not the property, so only the Selected flag is set before the
                // delete: no color change and no "select" event.
                m_CurrentStage = EditStage;
                m_CurrentStage.Selected = true;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE);
            }
        }

        /// <summary>
        /// Returns true when no stage is current. Otherwise it returns true only in edit mode when
        /// a deleted model's Name equals the current stage's name. For example, deleting
        /// "Part1::Pedestal" while it is current in edit mode gives true.
        /// </summary>
        internal bool NeedUpdate(List<Hy3DModel> arrDeleted)
        {
            if (m_CurrentStage == null)
            {
                return true;
            }

            if (IsEditMode == true)
            {
                foreach (Hy3DModel oModel in arrDeleted)
                {
                    if (oModel.Name == m_CurrentStage.Name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Treats (x, y, z) as a child-local point of the pedestal's parent and converts it to
        /// world space and then into the parent's own local space. The pedestal's Parent must be a
        /// Hy3DPrintModel, or the cast throws.
        /// </summary>
        public static RHVector3 GetPedestalPosition(Hy3DPedestal pedestal,float x, float y, float z)
        {

            Hy3DPrintModel parentModel = (Hy3DPrintModel)pedestal.Parent;
            RHVector3 childPosition = new RHVector3(x,y,z);
            RHVector3 worldPosition = parentModel.ConvertChildLocalToWorld(childPosition);
            RHVector3 localPosition = parentModel.ConvertWorldToLocal( worldPosition);
            return localPosition;
        }
    }
}
