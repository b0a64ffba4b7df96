/*
 * Records edits to 3D print models, supports, stages and rafts so they can be undone and redone
 * from the toolbar. Commands are reported through the public AddHistory, which filters them by
 * type, drops transforms that changed nothing and empties the redo stack when a new entry lands;
 * paste and file-open commands clear both stacks first. DoUndo and DoRedo move an entry between
 * the two stacks and replay it through OnUndo or OnRedo, which mostly re-issue commands via the
 * command manager with the recorded arguments reordered. While a replay runs, m_OnDoing stops
 * those re-issued commands from being recorded or from clearing history, and after each move the
 * toolbar is given the new stack counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using OpenTK;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;

namespace Ralrabex.UICore
{
    /// <summary>
    /// One shared instance is reached through GetInstance; the constructor is private, so code
    /// outside the class cannot create a second history.
    /// </summary>
    public class HyHistoryManager
    {
        /// <summary>
        /// Set on the first GetInstance call and never reassigned afterwards in this class.
        /// </summary>
        private static HyHistoryManager m_Instance = null;
        /// <summary>
        /// Entries in the order they were recorded or redone; the top entry is the one the next
        /// DoUndo reverts.
        /// </summary>
        private Stack<HyHistoryInfo> m_UndoStack;
        /// <summary>
        /// Entries reverted by DoUndo, newest on top; recording any new entry empties this stack.
        /// </summary>
        private Stack<HyHistoryInfo> m_RedoStack;
        /// <summary>
        /// True only while OnUndo or OnRedo runs. Commands those methods re-issue may come back
        /// into AddHistory, and this flag makes IsHistoryCommand and IsResetCommand return false
        /// for them, so a replay neither records itself nor wipes the stacks.
        /// </summary>
        private bool m_OnDoing;

        #region Instance

        /// <summary>
        /// Creates the instance lazily on the first call; every later call returns that same
        /// object.
        /// </summary>
        public static HyHistoryManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyHistoryManager();
            }
            return m_Instance;
        }

        #endregion

        /// <summary>
        /// Only the two stacks need setting up here; m_OnDoing starts out false by default.
        /// </summary>
        private HyHistoryManager()
        {
            m_UndoStack = new Stack<HyHistoryInfo>();
            m_RedoStack = new Stack<HyHistoryInfo>();
        }

        /// <summary>
        /// Decides which reported commands get an undo entry. Returns false for anything issued
        /// during a replay; otherwise true only for the transform, delete, hide,
        /// merge/separate/group/ungroup recovery, support, stage and raft commands listed below.
        /// </summary>
        public bool IsHistoryCommand(HyCommandType eCommand)
        {
            bool bRetVal = false;

            // Checked before the switch so a command issued by a replay is not pushed back onto
            // the undo stack during the very undo or redo that issued it.
            if (m_OnDoing)
            {
                return false;
            }

            // Any command type not listed falls through with bRetVal still false.
            switch (eCommand)
            {
                case HyCommandType.CMD_MODEL_TRANSFORM:
                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
                case HyCommandType.CMD_MODEL_HIDE_CHANGED:
                case HyCommandType.CMD_MODEL_MERGE_RECOVER:
                case HyCommandType.CMD_MODEL_SEPARATE_RECOVER:
                case HyCommandType.CMD_MODEL_GROUP_RECOVER:
                case HyCommandType.CMD_MODEL_UNGROUP_RECOVER:
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_COLLISION_CHANGED:
                case HyCommandType.CMD_SUPPORT_ADDED:
                case HyCommandType.CMD_STAGE_ADDED:
                case HyCommandType.CMD_STAGE_TYPE_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_X_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_Y_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_Z_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_X_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_Y_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_Z_CHANGED:
                case HyCommandType.CMD_RAFT_POSITION_X_CHANGED:
                case HyCommandType.CMD_RAFT_POSITION_Y_CHANGED:
                case HyCommandType.CMD_RAFT_SIZE_X_CHANGED:
                case HyCommandType.CMD_RAFT_SIZE_Y_CHANGED:
                case HyCommandType.CMD_RAFT_SIZE_Z_CHANGED:
                    bRetVal = true;
                    break;
            }

            return bRetVal;
        }

        /// <summary>
        /// Decides whether a command must discard all history. Paste and file-open completion
        /// qualify, but only outside a replay and only when at least one stack holds an entry.
        /// </summary>
        public bool IsResetCommand(HyCommandType eCommand)
        {
            bool bRetVal = false;

            if (m_OnDoing)
            {
                return false;
            }

            // Example: with 0 undo and 0 redo entries a paste returns false here; with 3 undo
            // entries and 0 redo it goes on to the type check and returns true.
            if (this.UndoCount <= 0 && this.RedoCount <= 0)
            {
                return bRetVal;
            }

            if (eCommand == HyCommandType.CMD_MODEL_PASTE || eCommand == HyCommandType.CMD_GL_FILE_OEPN_COMPLETED)
            {
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Current stack depths; DoUndo and DoRedo pass these to UpdateHistoryIcon after each move.
        /// </summary>
        internal int UndoCount
        {
            get { return m_UndoStack.Count; }
        }

        internal int RedoCount
        {
            get { return m_RedoStack.Count; }
        }

        #region Command processing

        /// <summary>
        /// Builds one HyTransformationInfo per model in arrArgs[0], which must be a
        /// List&lt;Hy3DPrintModel&gt;, pairing the model with new RHVector3 values built from its
        /// current position, rotation and scale. The list is returned as the only element of a new
        /// object array; an empty model list gives an array holding an empty list.
        /// </summary>
        private object[] MakeManipulatorArgument(object[] arrArgs)
        {
            List<HyTransformationInfo> arrUndoData = new List<HyTransformationInfo>();
            List<Hy3DPrintModel> arrModels = (List<Hy3DPrintModel>)arrArgs[0];

            foreach (Hy3DPrintModel oModel in arrModels)
            {
                HyTransformationInfo oIndvOld = new HyTransformationInfo();

                oIndvOld.TargetModel = oModel;
                oIndvOld.Position = new RHVector3(oModel.Position);
                oIndvOld.Rotation = new RHVector3(oModel.Rotation);
                oIndvOld.Scale = new RHVector3(oModel.Scale);

                arrUndoData.Add(oIndvOld);
            }

            return new object[] { arrUndoData };
        }
        /// <summary>
        /// Reports whether any model moved between two snapshots, comparing entries by index.
        /// arrEnd must have at least as many entries as arrStart, with the same model at each
        /// index, or the lookup throws or compares different models.
        /// </summary>
        private bool IsChangedManipulator(List<HyTransformationInfo> arrStart, List<HyTransformationInfo> arrEnd)
        {
            for (int i = 0; i < arrStart.Count; i++)
            {
                HyTransformationInfo oModelStart = arrStart[i];
                HyTransformationInfo oModelEnd = arrEnd[i];
                // The test is exact, so any nonzero distance counts. Example: start position
                // (0,0,0) and end (0,0,0.001) give 0.001, and the method returns true without
                // looking at rotation or scale; identical snapshots or an empty start list return
                // false.
                float fDiff = oModelStart.Position.Distance(oModelEnd.Position);
                if (0.0f != fDiff)
                    return true;

                fDiff = oModelStart.Rotation.Distance(oModelEnd.Rotation);
                if (0.0f != fDiff)
                    return true;

                fDiff = oModelStart.Scale.Distance(oModelEnd.Scale);
                if (0.0f != fDiff)
                    return true;

            }
            return false;
        }

        #endregion

        /// <summary>
        /// Empties both stacks and sets both toolbar counts to zero.
        /// </summary>
        private void ResetHistory()
        {
            m_UndoStack.Clear();
            m_RedoStack.Clear();

            HyToolBarManager.GetInstance().UpdateHistoryIcon(0, 0);
        }


        /// <summary>
        /// The steps run in a fixed order. A reset command clears history before the type filter
        /// runs, so a paste or file-open wipes the stacks even though it is not recorded itself.
        /// Unrecorded types, commands sent by this manager and transforms whose argument reports no
        /// change are then dropped. What remains is pushed with arrArgs as its Argument, and any
        /// redo entries are discarded.
        /// </summary>
        public void AddHistory(object sender, HyCommandType eCommand, params object[] arrArgs)
        {
            if (this.IsResetCommand(eCommand))
            {
                this.ResetHistory();
            }

            if (this.IsHistoryCommand(eCommand) == false)
            {
                return;
            }

            // Commands this manager issues while replaying carry it as the sender; this guard
            // works alongside m_OnDoing.
            if(sender is HyHistoryManager)
            {
                return;
            }
            
            HyHistoryInfo oAddInfo = new HyHistoryInfo();

            oAddInfo.CommandType = eCommand;

            // For a transform, arrArgs[0] must be a HyTransformArgument. A move that ends where it
            // started leaves both stacks untouched, including the redo stack.
            if(eCommand == HyCommandType.CMD_MODEL_TRANSFORM)
            {
                if((arrArgs[0] as HyTransformArgument).CheckChanged() == false)
                {
                    return;
                }
            }

            // The array is stored as given. OnUndo and OnRedo read its slots by position, so the
            // layout a command is reported with fixes what its replay expects.
            oAddInfo.Argument = arrArgs;

            AddHistory(oAddInfo);

            // A new edit makes the undone entries unreachable, so they are dropped. The toolbar is
            // refreshed here only when there were redo entries to drop.
            if (m_RedoStack.Count > 0)
            {
                m_RedoStack.Clear();
                HyToolBarManager.GetInstance().UpdateHistoryIcon(m_UndoStack.Count, 0);
            }
        }

        /// <summary>
        /// Synchronized on this instance, like DoUndo and DoRedo, so a push cannot interleave with
        /// an undo or redo running on another thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void AddHistory(HyHistoryInfo oData)
        {
            m_UndoStack.Push(oData);
        }


        /// <summary>
        /// Reverts the newest entry: it is popped, replayed backwards and moved to the redo stack.
        /// Nothing happens when the undo stack is empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void DoUndo()
        {
            if (m_UndoStack.Count == 0)
            {
                return;
            }

            HyHistoryInfo oHistoryData = m_UndoStack.Pop();

            OnUndo(oHistoryData.CommandType, oHistoryData);
                
            m_RedoStack.Push(oHistoryData);

            // An entry of type CMD_MODEL_MANIPULATOR_END moves together with the entry directly
            // below it, so the pair travels as one step, while only the END entry is passed to
            // OnUndo, which has no case for it. There must be an entry below it, because Pop on an
            // empty stack throws InvalidOperationException.
            if (oHistoryData.CommandType == HyCommandType.CMD_MODEL_MANIPULATOR_END)
            {
                m_RedoStack.Push(m_UndoStack.Pop());
            }

            // The counts are read after both pushes, so the toolbar also reflects a pair that
            // moved together.
            HyToolBarManager.GetInstance().UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);
        }

        /// <summary>
        /// Mirror of DoUndo: the newest undone entry is popped, replayed forwards and pushed back
        /// onto the undo stack.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void DoRedo()
        {
            if (m_RedoStack.Count == 0)
            {
                return;
            }

            HyHistoryInfo oHistoryData = m_RedoStack.Pop();

            OnRedo(oHistoryData.CommandType, oHistoryData);

            m_UndoStack.Push(oHistoryData);

            // Redo meets the pair in reverse order, so the partner check is on START here.
            // Example: undo stack [START, END], END on top; DoUndo leaves redo as [END, START],
            // START on top; DoRedo pops START, pushes it, then moves END above it, restoring
            // [START, END].
            if(oHistoryData.CommandType == HyCommandType.CMD_MODEL_MANIPULATOR_START)
            {
                m_UndoStack.Push(m_RedoStack.Pop());
            }
                        

            HyToolBarManager.GetInstance().UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);
        }

        /// <summary>
        /// Reverts one entry. Each case reads Argument by slot in the layout its command was
        /// recorded with, and most cases re-issue a command with this manager as the sender.
        /// m_OnDoing is raised for the whole switch, and a command type with no case does nothing.
        /// </summary>
        private void OnUndo(HyCommandType eCommand, HyHistoryInfo oHistoryInfo)
        {
            m_OnDoing = true;

            switch (eCommand)
            {

                // Argument[0] is the view and Argument[1] the deleted models. Supports and
                // pedestals are reattached to the Parent they still reference, and that parent's
                // FinishTransform runs afterwards; one whose Parent is null is skipped and stays
                // deleted. Any other model is added back to the view.
                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
                    {
                        Hy3DView oTargetView = oHistoryInfo.Argument[0] as Hy3DView;
                        List<Hy3DPrintModel> arrTargetDelete = oHistoryInfo.Argument[1] as List<Hy3DPrintModel>;
                        

                        foreach (Hy3DModel oTarget in arrTargetDelete)
                        {
                            if (oTarget is Hy3DSupport)
                            {
                                Hy3DSupport oRestoreSupport = oTarget as Hy3DSupport;
                                if (oTarget.Parent != null)
                                {
                                    oTarget.Parent.AddChild(oTarget);
                                    // A base support also brings back every support linked to it,
                                    // each on its own target model; any other support re-registers
                                    // with the support it is linked to, if it has one.
                                    if (oRestoreSupport.IsBaseSupport == true)
                                    {
                                        foreach (Hy3DSupport oLinkedSupport in oRestoreSupport.GetLinkedSupport())
                                        {
                                            oLinkedSupport.TargetModel.AddChild(oLinkedSupport);
                                        }
                                    }
                                    else
                                    {
                                        if (oRestoreSupport.TargetSupport != null)
                                        {
                                            oRestoreSupport.TargetSupport.AddLinkSupport(oRestoreSupport);
                                        }
                                    }
                                    (oTarget.Parent as Hy3DPrintModel).FinishTransform();
                                }

                            }
                            else if (oTarget is Hy3DPedestal)
                            {
                                if (oTarget.Parent != null)
                                {
                                    oTarget.Parent.AddChild(oTarget);
                                    (oTarget.Parent as Hy3DPrintModel).FinishTransform();
                                    // The stage manager gets the "add" event for the restored
                                    // pedestal, the counterpart of the "remove" that redo sends.
                                    HyStageManager.GetInstance().DeveryEvent(oTarget, "add");
                                }

                            }
                            else
                            {
                                oTargetView.AddModel(oTarget);
                            }
                        }
                        // The restored models are selected again, with the view's current
                        // selection passed along and false in the last slot, the same form every
                        // selection replay here uses.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), arrTargetDelete, false });
                    }
                    break;

                // These records have the form [target, value, value]. Undo passes the two values
                // swapped and redo passes them as recorded, so whatever the handler does with the
                // third slot, undo hands it the value recorded in the second. Example: a record
                // {support, 1.5, 2.0} is re-issued on undo as {support, 2.0, 1.5}.
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:
                case HyCommandType.CMD_SUPPORT_Z_DISTANCE_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_X_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_Y_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_Z_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_X_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_Y_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_Z_CHANGED:
                case HyCommandType.CMD_RAFT_POSITION_X_CHANGED:
                case HyCommandType.CMD_RAFT_POSITION_Y_CHANGED:
                case HyCommandType.CMD_RAFT_SIZE_X_CHANGED:
                case HyCommandType.CMD_RAFT_SIZE_Y_CHANGED:
                case HyCommandType.CMD_RAFT_SIZE_Z_CHANGED:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, eCommand, new object[] { oHistoryInfo.Argument[0], oHistoryInfo.Argument[2], oHistoryInfo.Argument[1] });
                    }
                    break;

                // Six-slot record: slots 1 and 2 trade places, as do slots 4 and 5, while slots 0
                // and 3 stay where they are.
                case HyCommandType.CMD_SUPPORT_EDGE_COLLISION_CHANGED:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, eCommand, new object[] { oHistoryInfo.Argument[0], oHistoryInfo.Argument[2], oHistoryInfo.Argument[1] , oHistoryInfo.Argument[3], oHistoryInfo.Argument[5] , oHistoryInfo.Argument[4]});
                    }
                    break;
                // Argument[2] is deselected in the view from Argument[0] first; the selection read
                // for the second call is taken after that deselect, and Argument[1] is then
                // selected on top of it.
                case HyCommandType.CMD_MODEL_SELECT:
                    {
                        Hy3DView oTargetView = (Hy3DView)oHistoryInfo.Argument[0];
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DESELECT, oTargetView, oHistoryInfo.Argument[2]);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), oHistoryInfo.Argument[1], false });
                    }
                    break;

                // Undoing a deselect selects the models listed in Argument[1] again.
                case HyCommandType.CMD_MODEL_DESELECT:
                    {
                        Hy3DView oTargetView = (Hy3DView)oHistoryInfo.Argument[0];
                        List<Hy3DPrintModel> arrModelId = (List<Hy3DPrintModel>)oHistoryInfo.Argument[1];
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), arrModelId, false });
                    }
                    break;

                // Removes the stage from the model in Argument[0]; the pedestal in Argument[1]
                // stays in the entry so that redo can add the same object back.
                case HyCommandType.CMD_STAGE_ADDED:
                    {
                        Hy3DPrintModel oPrintModel = (Hy3DPrintModel)oHistoryInfo.Argument[0];
                        Hy3DPedestal oStage = (Hy3DPedestal)oHistoryInfo.Argument[1];
                        HyStageManager.GetInstance().RemoveStage(oPrintModel);
                    }
                    break;

                // Same swap as the value commands above: slot 0 stays, and slots 1 and 2 trade
                // places.
                case HyCommandType.CMD_STAGE_TYPE_CHANGED:
                    {
                        object[] arrParams = oHistoryInfo.Argument;
                        HyCommandManager.GetInstance().NotifyCommand(this, eCommand, new object[] { arrParams[0], arrParams[2], arrParams[1] });
                    }
                    break;

                // Argument is [control, model, support]. The added support is made the current
                // selection, and a delete with no arguments is issued right after, relying on that
                // selection. If the delete reports back through AddHistory before this method
                // returns, m_OnDoing keeps it out of history.
                case HyCommandType.CMD_SUPPORT_ADDED:
                    {
                        Hy3DControl oDevice = (Hy3DControl)oHistoryInfo.Argument[0];
                        Hy3DPrintModel oPrintModel = (Hy3DPrintModel)oHistoryInfo.Argument[1];
                        Hy3DSupport oTargetSupport = (Hy3DSupport)oHistoryInfo.Argument[2];
                        
                        HySupportManager.GetInstance().SetSupportSelect(oTargetSupport);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE);
                    }
                    break;

                // The stored HyTransformArgument is modified in place: Reverse and Applay are set
                // true before it is re-issued, and redo sets Reverse back to false, so the flags
                // left on the entry are those of the latest replay. Argument[1] is passed through
                // unchanged.
                case HyCommandType.CMD_MODEL_TRANSFORM:
                    {
                        HyTransformArgument oPostiionArgs = (HyTransformArgument)oHistoryInfo.Argument[0];
                        bool bRecordUnDo = (bool)oHistoryInfo.Argument[1];

                        oPostiionArgs.Reverse = true;
                        oPostiionArgs.Applay = true;

                        HyCommandManager.GetInstance().NotifyCommand(this, eCommand, oPostiionArgs,bRecordUnDo);
                    }
                    break;

                // Argument[2] names the hide action that was recorded. Undo gives the listed
                // models the opposite visibility: the three hide actions make them visible again
                // and show-all hides them, while an unlisted action changes nothing. Whatever the
                // action, the 3D control from the mode manager is invalidated afterwards.
                case HyCommandType.CMD_MODEL_HIDE_CHANGED:
                    {
                        Hy3DView oTargetView = oHistoryInfo.Argument[0] as Hy3DView;
                        List<Hy3DPrintModel> arrTargetHide = oHistoryInfo.Argument[1] as List<Hy3DPrintModel>;
                        HyCommandType eHideType = (HyCommandType)oHistoryInfo.Argument[2];
                        switch (eHideType)
                        {
                            case HyCommandType.CMD_MODEL_HIDE_SELECTED:
                                foreach (Hy3DPrintModel oTarget in arrTargetHide)
                                {
                                    oTarget.Visible = true;
                                }
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), arrTargetHide, false });
                                break;
                            case HyCommandType.CMD_MODEL_HIDE_UNSELECTED:
                                foreach (Hy3DPrintModel oTarget in arrTargetHide)
                                {
                                    oTarget.Visible = true;
                                }
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), arrTargetHide, false });
                                break;
                            case HyCommandType.CMD_MODEL_HIDE_ALL:
                                foreach (Hy3DPrintModel oTarget in arrTargetHide)
                                {
                                    oTarget.Visible = true;
                                }
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), arrTargetHide, false });
                                break;
                            case HyCommandType.CMD_MODEL_SHOW_ALL:
                                foreach (Hy3DPrintModel oTarget in arrTargetHide)
                                {
                                    oTarget.Visible = false;
                                }
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), arrTargetHide, false });
                                break;
                        }

                        (HyModeManager.GetInstance().GetContext() as Hy3DControl).Invalidate(false);
                    }
                    break;

                // Undoing a merge selects the merged parent, reached through the Parent of the
                // first recorded child, and then issues a separate. The list must not be empty,
                // and its first child must still have a Hy3DPrintModel parent.
                case HyCommandType.CMD_MODEL_MERGE_RECOVER:
                    {
                        List<Hy3DPrintModel> arrMergedChildren = oHistoryInfo.Argument[0] as List<Hy3DPrintModel>;
                        (arrMergedChildren[0].Parent as Hy3DPrintModel).Selected = true;
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SEPARATE);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                    }
                    break;

                // Re-merges only if the model in Argument[0] is still in the merge parent state:
                // each child is selected and a merge issued. Otherwise nothing is replayed, but
                // DoUndo still moves the entry to the redo stack.
                case HyCommandType.CMD_MODEL_SEPARATE_RECOVER:
                    {
                        Hy3DPrintModel oParnetModel = oHistoryInfo.Argument[0] as Hy3DPrintModel;
                        if (oParnetModel.MergedModel == Hy3DPrintModel.MergeState.Parent)
                        {
                            List<Hy3DPrintModel> arrChildren = new List<Hy3DPrintModel>();
                            foreach (Hy3DPrintModel oChild in oParnetModel.GetAllChild())
                            {
                                oChild.Selected = true;
                                arrChildren.Add(oChild);
                            }
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MERGE);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                        }
                    }
                    break;

                // Same as the merge case above, with ungroup in place of separate.
                case HyCommandType.CMD_MODEL_GROUP_RECOVER:
                    {
                        List<Hy3DPrintModel> arrGroupChildren = oHistoryInfo.Argument[0] as List<Hy3DPrintModel>;
                        (arrGroupChildren[0].Parent as Hy3DPrintModel).Selected = true;
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_UNGROUP);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                    }
                    break;

                // Same as the separate case above, but it checks the grouped state and issues a
                // group command.
                case HyCommandType.CMD_MODEL_UNGROUP_RECOVER:
                    {
                        Hy3DPrintModel oParnetModel = oHistoryInfo.Argument[0] as Hy3DPrintModel;
                        if (oParnetModel.GroupedModel == Hy3DPrintModel.GroupedState.Parent)
                        {
                            List<Hy3DPrintModel> arrChildren = new List<Hy3DPrintModel>();
                            foreach (Hy3DPrintModel oChild in oParnetModel.GetAllChild())
                            {
                                oChild.Selected = true;
                                arrChildren.Add(oChild);
                            }
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_GROUP);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                        }
                    }
                    break;

            }

            // Cleared only after the switch, so every command issued synchronously inside the
            // cases is covered by the flag.
            m_OnDoing = false;
        }

        /// <summary>
        /// Reapplies one entry, reading Argument in the same slot layout as OnUndo but mostly
        /// passing the slots in recorded order; m_OnDoing is raised the same way. Reset, land and
        /// maximize requests are re-issued with no arguments.
        /// </summary>
        private void OnRedo(HyCommandType eCommand, HyHistoryInfo oHistoryInfo)
        {
            m_OnDoing = true;

            switch (eCommand)
            {
                // Mirrors the undo branch: each listed support or pedestal is detached from its
                // Parent, and any other model is removed from the view; those with a null Parent
                // are skipped. The closing DELETE_COMPLETE, if it comes back to AddHistory, is
                // blocked both by m_OnDoing and by the sender check.
                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
                    {
                        Hy3DView oTargetView = oHistoryInfo.Argument[0] as Hy3DView;
                        List<Hy3DPrintModel> arrTargetDelete = oHistoryInfo.Argument[1] as List<Hy3DPrintModel>;
                        

                        foreach (Hy3DModel oTarget in arrTargetDelete)
                        {
                            if (oTarget is Hy3DSupport)
                            {
                                Hy3DSupport oRestoreSupport = oTarget as Hy3DSupport;
                                if (oTarget.Parent != null)
                                {
                                    oTarget.Parent.RemoveChild(oTarget);
                                    // A base support also takes its linked supports off their
                                    // target models; any other support is unlinked from the
                                    // support it hangs from.
                                    if (oRestoreSupport.IsBaseSupport == true)
                                    {
                                        foreach (Hy3DSupport oLinkedSupport in oRestoreSupport.GetLinkedSupport())
                                        {
                                            oLinkedSupport.TargetModel.RemoveChild(oLinkedSupport);
                                        }
                                    }
                                    else
                                    {
                                        if (oRestoreSupport.TargetSupport != null)
                                        {
                                            oRestoreSupport.TargetSupport.RemoveLinkSupport(oRestoreSupport);
                                        }
                                    }
                                    (oTarget.Parent as Hy3DPrintModel).FinishTransform();
                                }
                            }
                            else if (oTarget is Hy3DPedestal)
                            {
                                if (oTarget.Parent != null)
                                {
                                    oTarget.Parent.RemoveChild(oTarget);
                                    (oTarget.Parent as Hy3DPrintModel).FinishTransform();
                                    // The "remove" event pairs with the "add" that undo sent when
                                    // it restored this pedestal.
                                    HyStageManager.GetInstance().DeveryEvent(oTarget, "remove");
                                }
                            }
                            else
                            {
                                oTargetView.RemovePrintModel(oTarget);
                            }
                        }
                        // As after the delete itself, the model list and panels drop what was removed.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE_COMPLETE, oTargetView, arrTargetDelete);
                    }
                    break;

                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:
                case HyCommandType.CMD_SUPPORT_Z_DISTANCE_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_X_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_Y_CHANGED:
                case HyCommandType.CMD_STAGE_POSITION_Z_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_X_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_Y_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_Z_CHANGED:
                case HyCommandType.CMD_RAFT_POSITION_X_CHANGED:
                case HyCommandType.CMD_RAFT_POSITION_Y_CHANGED:
                case HyCommandType.CMD_RAFT_SIZE_X_CHANGED:
                case HyCommandType.CMD_RAFT_SIZE_Y_CHANGED:
                case HyCommandType.CMD_RAFT_SIZE_Z_CHANGED:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, eCommand, new object[] { oHistoryInfo.Argument[0], oHistoryInfo.Argument[1], oHistoryInfo.Argument[2] });
                    }
                    break;

                case HyCommandType.CMD_SUPPORT_EDGE_COLLISION_CHANGED:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, eCommand, new object[] { oHistoryInfo.Argument[0], oHistoryInfo.Argument[1], oHistoryInfo.Argument[2], oHistoryInfo.Argument[3], oHistoryInfo.Argument[4], oHistoryInfo.Argument[5] });
                    }
                    break;

                // The recorded four-slot select is re-issued unchanged, including the selection
                // list captured when it was recorded.
                case HyCommandType.CMD_MODEL_SELECT:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oHistoryInfo.Argument[0], oHistoryInfo.Argument[1], oHistoryInfo.Argument[2], oHistoryInfo.Argument[3] });
                    }
                    break;

                // The deselect is re-issued with the view and the model list exactly as recorded.
                case HyCommandType.CMD_MODEL_DESELECT:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DESELECT, oHistoryInfo.Argument[0],
                                        oHistoryInfo.Argument[1]);
                    }
                    break;

                case HyCommandType.CMD_MODEL_RESET_REQ:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_RESET_REQ);
                    }
                    break;

                case HyCommandType.CMD_MODEL_LAND_REQ:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_LAND_REQ);
                    }
                    break;

                case HyCommandType.CMD_MODEL_MAXIMIZE_REQ:
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MAXIMIZE_REQ);
                    }
                    break;

                // Adds the pedestal object kept in Argument[1] back onto the model in Argument[0].
                case HyCommandType.CMD_STAGE_ADDED:
                    {
                        Hy3DPrintModel oPrintModel = (Hy3DPrintModel)oHistoryInfo.Argument[0];
                        Hy3DPedestal oStage = (Hy3DPedestal)oHistoryInfo.Argument[1];

                        HyStageManager.GetInstance().AddStage(oPrintModel, oStage);
                    }
                    break;

                case HyCommandType.CMD_STAGE_TYPE_CHANGED:
                    {
                        object[] arrParams = oHistoryInfo.Argument;
                        HyCommandManager.GetInstance().NotifyCommand(this, eCommand, new object[] { arrParams[0], arrParams[1], arrParams[2] });
                    }
                    break;

                // The model comes from the support's TargetModel rather than from Argument[1]. The
                // support is re-added through the command manager, and the model's supports are
                // deselected afterwards.
                case HyCommandType.CMD_SUPPORT_ADDED:
                    {
                        Hy3DPrintModel oPrintModel = ((Hy3DSupport)oHistoryInfo.Argument[2]).TargetModel;
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SUPPORT_ADDED, new object[] { oHistoryInfo.Argument[0], oPrintModel, oHistoryInfo.Argument[2] });
                        HySupportManager.GetInstance().DeselectSupport(oPrintModel);
                    }
                    break;

                // With Reverse false and Applay true, the same stored argument replays the
                // transform forwards.
                case HyCommandType.CMD_MODEL_TRANSFORM:
                    {
                        HyTransformArgument oPostiionArgs = (HyTransformArgument)oHistoryInfo.Argument[0];
                        bool bRecordUnDo = (bool)oHistoryInfo.Argument[1];
                        oPostiionArgs.Reverse = false;
                        oPostiionArgs.Applay = true;

                        HyCommandManager.GetInstance().NotifyCommand(this, eCommand, oPostiionArgs, bRecordUnDo);
                    }
                    break;

                // Applies the recorded visibility again: the hide actions hide the listed models
                // and show-all shows them, followed by the same reselect and invalidate as in
                // undo.
                case HyCommandType.CMD_MODEL_HIDE_CHANGED:
                    {
                        Hy3DView oTargetView = oHistoryInfo.Argument[0] as Hy3DView;
                        List<Hy3DPrintModel> arrTargetHide = oHistoryInfo.Argument[1] as List<Hy3DPrintModel>;
                        HyCommandType eHideType = (HyCommandType)oHistoryInfo.Argument[2];
                        switch (eHideType)
                        {
                            case HyCommandType.CMD_MODEL_HIDE_SELECTED:
                                foreach (Hy3DPrintModel oTarget in arrTargetHide)
                                {
                                    oTarget.Visible = false;
                                }
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), arrTargetHide, false });
                                break;
                            case HyCommandType.CMD_MODEL_HIDE_UNSELECTED:
                                foreach (Hy3DPrintModel oTarget in arrTargetHide)
                                {
                                    oTarget.Visible = false;
                                }
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), arrTargetHide, false });
                                break;
                            case HyCommandType.CMD_MODEL_HIDE_ALL:
                                foreach (Hy3DPrintModel oTarget in arrTargetHide)
                                {
                                    oTarget.Visible = false;
                                }
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), arrTargetHide, false });
                                break;
                            case HyCommandType.CMD_MODEL_SHOW_ALL:
                                foreach (Hy3DPrintModel oTarget in arrTargetHide)
                                {
                                    oTarget.Visible = true;
                                }
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { oTargetView, oTargetView.GetSelectedModels(), arrTargetHide, false });
                                break;
                        }

                        (HyModeManager.GetInstance().GetContext() as Hy3DControl).Invalidate(false);
                    }
                    break;

                // Redo of the recovery commands calls the Hy3DControl in Argument[1] directly
                // instead of going through the command manager, then requests a model list update.
                case HyCommandType.CMD_MODEL_MERGE_RECOVER:
                    {
                        List<Hy3DPrintModel> arrMergedChildren = oHistoryInfo.Argument[0] as List<Hy3DPrintModel>;
                        Hy3DControl oDevice = oHistoryInfo.Argument[1] as Hy3DControl;
                        oDevice.MergePrintModel(arrMergedChildren);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                    }
                    break;

                case HyCommandType.CMD_MODEL_SEPARATE_RECOVER:
                    {
                        Hy3DPrintModel oParnetModel = oHistoryInfo.Argument[0] as Hy3DPrintModel;
                        Hy3DControl oDevice = oHistoryInfo.Argument[1] as Hy3DControl;
                        oDevice.SeparatePrintModel(oParnetModel);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                    }
                    break;

                case HyCommandType.CMD_MODEL_GROUP_RECOVER:
                    {
                        List<Hy3DPrintModel> arrGroupChildren = oHistoryInfo.Argument[0] as List<Hy3DPrintModel>;
                        Hy3DControl oDevice = oHistoryInfo.Argument[1] as Hy3DControl;
                        oDevice.GroupPrintModel(arrGroupChildren);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                    }
                    break;

                case HyCommandType.CMD_MODEL_UNGROUP_RECOVER:
                    {
                        Hy3DPrintModel oParnetModel = oHistoryInfo.Argument[0] as Hy3DPrintModel;
                        Hy3DControl oDevice = oHistoryInfo.Argument[1] as Hy3DControl;
                        oDevice.UnGroupPrintModel(oParnetModel);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                    }
                    break;
            }

            // Cleared after the switch, as in OnUndo.
            m_OnDoing = false;
        }
    }
}
