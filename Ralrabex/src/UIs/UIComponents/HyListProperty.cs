/*
 * Shows the print models of a 3D view as a tree in a docked panel, and passes the user's edits in
 * that tree on to the rest of the program. RefreshList(Hy3DView) stores the view in the tree
 * view's Tag and matches nodes to models by name: it updates the nodes it finds, adds missing
 * ones, removes stale ones and then handles the raft node on its own. The parameterless
 * RefreshList and ModelListSelectChanged read that Tag, so the overload that takes a view must run
 * first. Visibility and selection edits go out through HyCommandManager and OnListIndexChanged,
 * and changes made elsewhere come back in through SetModelVisibleState and SelectTreeItem, which
 * find nodes by model Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Ralrabex.UICore;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.Engine3D;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Model Explorer Property Editer Class.
    /// </summary>
    public class HyListProperty : HyBaseProperty, IHyProperty
    {
        /// <summary>
        /// Model Explorer Delegate indexes.
        /// </summary>
        public EventListIndexChanged OnListIndexChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public HyListProperty()
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This default title is replaced with localized text when UpdateLanguage runs.
            Title = "Model Explorer";
            // The visibility and selection handlers forward changes to the model and the command
            // manager; the lock and printable handlers subscribed below have empty bodies.
            m_ModelListView.OnListVisibleChanged += new ModelListVisibleChanged(ModelListVisibleChanged);
            m_ModelListView.OnListSelectChanged += new ModelListSelectChanged(ModelListSelectChanged);
            m_ModelListView.OnListLockChanged += new ModelListLockChanged(ModelListLockChanged);
            m_ModelListView.OnListPrintableChanged += new ModelListPrintableChanged(ModelListPrintableChanged);

            // key event
            m_ModelListView.KeyDown += m_ModelListView_KeyDown;
        }

        /// <summary>
        /// Model list KeyDown event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ModelListView_KeyDown(object sender, KeyEventArgs e)
        {
            // The tree view gets the key first; the global shortcut manager is asked only when the
            // tree view did not handle it.
            bool bHandled = false;
            // model explorer's key event
            bHandled = m_ModelListView.HandleKeyDownEvent(sender, e);
            // shortcut key event
            if (!bHandled)
            {
                // For example, a key combination the tree view ignores but that is registered as a
                // shortcut is run here as a KeyDown shortcut.
                bHandled = HyShortcutManager.GetInstance().ExecuteKeyCode(e.Modifiers, e.KeyCode, HyShortcutManager.KeyEventType.KeyDown);
            }
            // Reports the key as handled if either the tree view or a shortcut used it, so the key
            // is not processed further.
            e.Handled = bHandled;
        }

        /// <summary>
        /// Set Enabled Visibility Button.
        /// </summary>
        /// <param name="bEnabled">Enabled Visibility Button?</param>
        public void SetVisibleButtonEnabled(bool bEnabled)
        {
            // Forwards straight to the tree view; this panel keeps no copy of the flag.
            m_ModelListView.VisibleButtonEnabled = bEnabled;
        }

        /// <summary>
        /// Set Model's Picking is Enabled.
        /// </summary>
        /// <param name="bEnabled">Enabled Picking?</param>
        public void SetPickingEnabled(bool bEnabled)
        {
            // Forwards to the tree view, which owns the picking behaviour.
            m_ModelListView.SetPickingEnabled(bEnabled);
        }

        /// <summary>
        /// Add Model's name in List View.
        /// </summary>
        /// <param name="o3DView">3D View</param>
        public void RefreshList(Hy3DView o3DView)
        {
            // A null view returns before Tag is touched, so a view stored earlier stays in use by
            // the parameterless RefreshList and by selection handling.
            if (o3DView == null)
            {
                return;
            }
            // This Tag is the shared state that the parameterless RefreshList and
            // ModelListSelectChanged read back as a Hy3DView.
            m_ModelListView.Tag = o3DView;
            // The image list is assigned again on each refresh, before any node is created.
            m_ModelListView.ImageList = m_ImageList;
            // First pass: each print model is matched to a top-level node whose Text equals the
            // model's name. If two nodes share a name, only the first is updated because of the
            // break below.
            foreach (var oModel in o3DView.GetPrintModelEnumerator())
            {
                bool bExist = false;
                foreach (HyTreeNode oNode in m_ModelListView.Nodes)
                {
                    if (oNode.Text == oModel.Name)
                    {
                        // Only support, pedestal and print model children get nodes; other child
                        // types are skipped here.
                        foreach (var oChild in oModel.GetChildList())
                        {
                            if ((oChild is Hy3DSupport) || (oChild is Hy3DPedestal) || (oChild is Hy3DPrintModel))
                            {
                                // A child node is created only if no direct child of the node
                                // already has that name and the name is not blacklisted.
                                if (!ExistChildNode(oNode, oChild.Name))
                                {
                                    if (!IsBlackListNode(oChild.Name))
                                    {
                                        HyTreeNode oChildNode = new HyTreeNode(oChild.Name, 1, 1);
                                        oChildNode.Tag = oChild;
                                        // The three types tested above are cast to Hy3DModel to
                                        // read Visible, Selected and Locked.
                                        oChildNode.Visible = (oChild as Hy3DModel).Visible;
                                        oChildNode.Selected = (oChild as Hy3DModel).Selected;
                                        oChildNode.Locked = (oChild as Hy3DModel).Locked;
                                        oNode.Nodes.Add(oChildNode);
                                    }
                                }
                                else
                                {
                                    // ExistChildNode has just found this name, so FindChildNode
                                    // returns a node here. Only Visible and Selected are refreshed
                                    // for existing children; Locked is not.
                                    var foundNode = FindChildNode(oNode, oChild.Name);
                                    foundNode.Visible = (oChild as Hy3DModel).Visible;
                                    foundNode.Selected = (oChild as Hy3DModel).Selected;
                                }
                            }
                        }
                        // Runs after the additions and removes child nodes whose names are not
                        // among the model's current children.
                        DeleteChildNode(oNode, oModel);

                        // The parent node's flags are copied from the model on every refresh,
                        // whether or not its children changed.
                        oNode.Visible = oModel.Visible;
                        oNode.Selected = oModel.Selected;
                        oNode.Locked = oModel.Locked;

                        bExist = true;
                        // Invalidates once per matched model so the owner-drawn tree repaints with
                        // the new flags.
                        m_ModelListView.Invalidate();

                        break;
                    }
                }
                // A model with no matching node gets a new top-level node, unless its name
                // contains the raft spacer id.
                if (!bExist)
                {
                    if (!IsBlackListNode(oModel.Name))
                    {
                        HyTreeNode oHyTreeNode = new HyTreeNode(oModel.Name, 1, 1);
                        oHyTreeNode.Tag = oModel;
                        oHyTreeNode.Visible = oModel.Visible;
                        oHyTreeNode.Selected = oModel.Selected;
                        oHyTreeNode.Locked = oModel.Locked;
                        m_ModelListView.Nodes.Add(oHyTreeNode);
                    }
                }
            }
            // Second pass: collects top-level nodes whose Text matches no print model name.
            // Removal is deferred to the loop below so that removing during the indexed loop does
            // not shift indices and skip nodes.
            List<TreeNode> listNode = new List<TreeNode>();
            for (int i = 0; i < m_ModelListView.Nodes.Count; i++)
            {
                bool bRemove = true;
                // The enumerator is walked again for each node, so this pass costs nodes times
                // models comparisons.
                foreach (var oModel in o3DView.GetPrintModelEnumerator())
                {
                    if (m_ModelListView.Nodes[i].Text == oModel.Name)
                    {
                        bRemove = false;
                        break;
                    }
                }
                if (bRemove)
                {
                    listNode.Add(m_ModelListView.Nodes[i]);
                }
            }
            // Removes the collected nodes. A raft node whose name is not a print model name is
            // removed here, and HandleRaftNode, which runs next, adds it back with fresh state.
            for (int i = 0; i < listNode.Count; i++)
            {
                m_ModelListView.Nodes.Remove(listNode[i]);
            }

            /// Raft
            HandleRaftNode(o3DView);
        }

        /// <summary>
        /// Refresh model list on model explorer.
        /// </summary>
        public void RefreshList()
        {
            // check tag
            var view = m_ModelListView.Tag as Hy3DView;
            // Relies on a view stored earlier by RefreshList(Hy3DView); with no stored view
            // nothing happens.
            if (view == null)
            {
                return;
            }

            // refresh all print model nodes
            foreach (var oModel in view.GetPrintModelEnumerator())
            {
                bool bExist = false;
                foreach (HyTreeNode oNode in m_ModelListView.Nodes)
                {
                    if (oNode.Text == oModel.Name)
                    {
                        foreach (var oChild in oModel.GetChildList())
                        {
                            // Unlike the overload that takes a view, only print model children are
                            // added here, and existing child nodes are not refreshed. Stale
                            // children are still removed by DeleteChildNode.
                            if ((oChild is Hy3DPrintModel) && !ExistChildNode(oNode, oChild.Name) && !IsBlackListNode(oChild.Name))
                            {
                                HyTreeNode oChildNode = new HyTreeNode(oChild.Name, 1, 1);
                                oChildNode.Tag = oChild;
                                oChildNode.Visible = (oChild as Hy3DModel).Visible;
                                oChildNode.Selected = (oChild as Hy3DModel).Selected;
                                oChildNode.Locked = (oChild as Hy3DModel).Locked;
                                oNode.Nodes.Add(oChildNode);
                            }
                        }
                        DeleteChildNode(oNode, oModel);

                        oNode.Visible = oModel.Visible;
                        oNode.Selected = oModel.Selected;
                        oNode.Locked = oModel.Locked;

                        bExist = true;
                        m_ModelListView.Invalidate();

                        break;
                    }
                }
                if (!bExist)
                {
                    if (!IsBlackListNode(oModel.Name))
                    {
                        HyTreeNode oHyTreeNode = new HyTreeNode(oModel.Name, 1, 1);
                        oHyTreeNode.Tag = oModel;
                        oHyTreeNode.Visible = oModel.Visible;
                        oHyTreeNode.Selected = oModel.Selected;
                        oHyTreeNode.Locked = oModel.Locked;
                        m_ModelListView.Nodes.Add(oHyTreeNode);
                    }
                }
            }
            // Same deferred removal of top-level nodes with no matching print model as in the
            // other overload.
            List<TreeNode> listNode = new List<TreeNode>();
            for (int i = 0; i < m_ModelListView.Nodes.Count; i++)
            {
                bool bRemove = true;
                foreach (var oModel in view.GetPrintModelEnumerator())
                {
                    if (m_ModelListView.Nodes[i].Text == oModel.Name)
                    {
                        bRemove = false;
                        break;
                    }
                }
                if (bRemove)
                {
                    listNode.Add(m_ModelListView.Nodes[i]);
                }
            }
            for (int i = 0; i < listNode.Count; i++)
            {
                m_ModelListView.Nodes.Remove(listNode[i]);
            }

            /// Raft
            HandleRaftNode(view);
        }

        /// <summary>
        /// Check Node for blacklist(not visible node)
        /// </summary>
        /// <param name="strModelName">node text</param>
        /// <returns>is black list node?</returns>
        bool IsBlackListNode(string strModelName)
        {
            // Substring match, so any model or child name that contains the raft spacer id is kept
            // out of the tree at both levels.
            if (strModelName.Contains(Hy3DControl.ID_RAFT_SPACER))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Addiongal handler for raft node
        /// </summary>
        /// <param name="o3DView">3D View</param>
        void HandleRaftNode(Hy3DView o3DView)
        {
            // With a raft the raft node is added or updated; without one, any top-level node
            // tagged with a Hy3DRaft is removed.
            var raft = o3DView.GetRaft();
            if (raft != null)
            {
                // ContainsKey and Find match the node's Name key, not its Text, unlike the Text
                // comparisons used for models.
                if (!m_ModelListView.Nodes.ContainsKey(raft.Name))
                {
                    HyTreeNode oHyTreeNode = new HyTreeNode(raft.Name, 1, 1);
                    oHyTreeNode.Tag = raft;
                    oHyTreeNode.Visible = raft.Visible;
                    oHyTreeNode.Selected = raft.Selected;
                    oHyTreeNode.Locked = raft.Locked;
                    m_ModelListView.Nodes.Add(oHyTreeNode);
                }
                else
                {
                    // Find returns an array; ConvertAll turns entries that are not HyTreeNode into
                    // null, so the check below guards the first entry, which is the only one
                    // updated.
                    var oHyTreeNodes = Array.ConvertAll(m_ModelListView.Nodes.Find(raft.Name, false), oFound => oFound as HyTreeNode);
                    if (oHyTreeNodes != null && oHyTreeNodes.Length > 0 && oHyTreeNodes[0] != null)
                    {
                        oHyTreeNodes[0].Visible = raft.Visible;
                        oHyTreeNodes[0].Selected = raft.Selected;
                        oHyTreeNodes[0].Locked = raft.Locked;
                    }
                }
            }
            else
            {
                // The loop keeps the last node tagged as a raft, so at most one node is removed
                // per call.
                HyTreeNode oRemovedNode = null;

                // find remove target and remove it
                foreach (HyTreeNode oNode in m_ModelListView.Nodes)
                {
                    if (oNode.Tag is Hy3DRaft)
                    {
                        oRemovedNode = oNode;
                    }
                }

                if (oRemovedNode != null)
                {
                    m_ModelListView.Nodes.Remove(oRemovedNode);
                }
            }
        }

        /// <summary>
        /// Get List View's selected print models.
        /// </summary>
        public List<Hy3DPrintModel> GetSelectedModels()
        {
            // Reads only top-level nodes, so selected child nodes are not returned, unlike
            // GetSelectedNodes; each top-level Tag is treated as a Hy3DPrintModel.
            List<Hy3DPrintModel> listModels = new List<Hy3DPrintModel>();
            foreach (TreeNode oNode in m_ModelListView.Nodes)
            {
                Hy3DPrintModel oModel = (oNode as HyTreeNode).Tag as Hy3DPrintModel;
                if (oModel.Selected)
                {
                    listModels.Add(oModel);
                }
            }
            return listModels;
        }

        /// <summary>
        /// Model List - Visible Changed Event.
        /// </summary>
        /// <param name="oNode">Node.</param>
        private void ModelListVisibleChanged(HyTreeNode oNode)
        {
            ((Hy3DPrintModel)oNode.Tag).Visible = oNode.Visible;
            // After the model's visibility changes, the G-code is marked dirty and the 3D view is
            // forced to redraw, in that order.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_SETFORCEREFRESH);
        }

        /// <summary>
        /// Get Selected Nodes.
        /// </summary>
        /// <param name="arrSelectedNode">List of selected print models.</param>
        /// <param name="arrNode">List of node collection.</param>
        private void GetSelectedNodes(ref List<Hy3DPrintModel> arrSelectedNode, TreeNodeCollection arrNode)
        {
            // Depth-first walk: a node is added before its children, and the walk goes into every
            // child collection.
            foreach (HyTreeNode oNode in arrNode)
            {
                if (oNode.Selected)
                {
                    // The cast requires every selected node, at any depth, to carry a
                    // Hy3DPrintModel in its Tag.
                    arrSelectedNode.Add((Hy3DPrintModel)oNode.Tag);
                }
                if (oNode.Nodes != null)
                {
                    GetSelectedNodes(ref arrSelectedNode, oNode.Nodes);
                }
            }
        }

        /// <summary>
        /// Model List - Select Changed Event.
        /// </summary>
        /// <param name="arrNode">List of nodes.</param>
        private void ModelListSelectChanged(TreeNodeCollection arrNode)
        {
            // Built from the collection passed in by the tree view event rather than from the
            // model state.
            List<Hy3DPrintModel> arrSelectedNode = new List<Hy3DPrintModel>();
            GetSelectedNodes(ref arrSelectedNode, arrNode);

            // The view stored by RefreshList(Hy3DView).
            Hy3DView o3DView = m_ModelListView.Tag as Hy3DView;

            // only when selected print models exist
            if (arrSelectedNode.Count > 0)
            {
                // Sent only when at least one node is selected. The payload holds the view, the
                // models the view currently reports as selected, the tree's selected models and
                // false, in that order.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, new object[] { o3DView, o3DView.GetSelectedModels(), arrSelectedNode, false });

                if (OnListIndexChanged != null)
                {
                    // Passes the last model in depth-first order. For example, with A, A's child
                    // A1 and B selected, the list is [A, A1, B] and B is passed.
                    OnListIndexChanged(arrSelectedNode[arrSelectedNode.Count - 1]);
                }
            }
        }

        /// <summary>
        /// Model List - Lock Changed Event.
        /// </summary>
        /// <param name="oNode">Node.</param>
        private void ModelListLockChanged(HyTreeNode oNode)
        {
        }

        /// <summary>
        /// Model List - Printable Changed Event.
        /// </summary>
        /// <param name="oNode">Node.</param>
        private void ModelListPrintableChanged(HyTreeNode oNode)
        {
        }

        /// <summary>
        /// Check EXIST Node.
        /// </summary>
        /// <param name="oNode">Parent Node.</param>
        /// <param name="oNodeName">Child Node Name.</param>
        private bool ExistChildNode(HyTreeNode oNode, string oNodeName)
        {
            int nNode = oNode.GetNodeCount(true);
            if (nNode > 0)
            {
                // Compares the direct children's Text with the name and returns true at the first
                // match; false when nothing matches, including when there are no children.
                for (int i = 0; i < nNode; i++)
                {
                    if (oNode.Nodes[i].Text == oNodeName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Find Child Node.
        /// </summary>
        /// <param name="oParentNode">Parent node.</param>
        /// <param name="oChildName">Child node name.</param>
        /// <returns>Child node tree's node.</returns>
        private HyTreeNode FindChildNode(HyTreeNode oParentNode, string oChildName)
        {
            int nNode = oParentNode.GetNodeCount(true);
            if (nNode > 0)
            {
                // Same scan as ExistChildNode but returns the first matching child, or null if
                // none matches.
                for (int i = 0; i < nNode; i++)
                {
                    if (oParentNode.Nodes[i].Text == oChildName)
                    {
                        return oParentNode.Nodes[i] as HyTreeNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Delete child nodes that are no longer children of the model.
        /// </summary>
        /// <param name="oNode">Node.</param>
        /// <param name="oModel">Model.</param>
        private void DeleteChildNode(HyTreeNode oNode, Hy3DModel oModel)
        {
            // Names are compared against every child of the model, whatever its type, so a node
            // stays as long as any child has its name.
            List<Hy3DNode> arrModelChild = oModel.GetChildList();
            int nNodeCount = oNode.GetNodeCount(true);
            List<TreeNode> arrRemoveNode = new List<TreeNode>();
            for (int i = 0; i < nNodeCount; i++)
            {
                string strNodeName = oNode.Nodes[i].Text;
                // The name is copied into a local before the lambda so each check uses the current
                // node's text.
                if (!arrModelChild.Exists(x => x.Name == strNodeName))
                {
                    arrRemoveNode.Add(oNode.Nodes[i]);
                }
            }
            // Removal happens after the scan so the indexed loop above sees a collection that does
            // not change.
            foreach (TreeNode oSubNode in arrRemoveNode)
            {
                oNode.Nodes.Remove(oSubNode);
            }
        }

        /// <summary>
        /// Update language
        /// </summary>
        /// <param name="eLanguage">language enumeration</param>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // Takes the localized title from the language manager by key; the language argument is
            // not read here.
            Title = HyLanguageManager.GetInstance().GetText("HyListPropertyTitle");
        }

        /// <summary>
        /// find HyTreeNode
        /// </summary>
        private HyTreeNode[] FindNode(string strChildName, bool bSearchAllChild, HyTreeNode oParentNode = null)
        {
            // Name-key lookup, either across the whole tree or under a parent, with a depth that
            // follows bSearchAllChild. Entries that are not HyTreeNode become null in the result.
            HyTreeNode[] findedNodes;
            if (oParentNode == null)
            {
                findedNodes = Array.ConvertAll(m_ModelListView.Nodes.Find(strChildName, bSearchAllChild), oFound => oFound as HyTreeNode);
            }
            else
            {
                findedNodes = Array.ConvertAll(oParentNode.Nodes.Find(strChildName, bSearchAllChild), oFound => oFound as HyTreeNode);
            }

            return findedNodes;
        }

        /// <summary>
        /// find HyTreeNode recursive function
        /// </summary>
        /// <param name="nModelId">find id</param>
        /// <param name="bSearchAllChild">serach all child node? or top node only</param>
        /// <param name="foundNodes">found node list reference</param>
        /// <param name="oParentNode">pareng node</param>
        /// <returns>found node list</returns>
        private List<HyTreeNode> FindNode(uint nModelId, bool bSearchAllChild, ref List<HyTreeNode> foundNodes, HyTreeNode oParentNode = null)
        {
            // With bSearchAllChild, every node is compared by Id, and nodes that have children
            // are also searched recursively.
            if (bSearchAllChild)
            {
                // Id lookup. With bSearchAllChild, every node at every depth is compared by Id and
                // nodes that have children are searched recursively; each node's Tag must be a
                // Hy3DModel.
                if (oParentNode == null)
                {
                    foreach (TreeNode oNode in m_ModelListView.Nodes)
                    {
                        if (oNode.GetNodeCount(false) > 0)
                        {
                            if (((oNode as HyTreeNode).Tag as Hy3DModel).Id == nModelId)
                            {
                                foundNodes.Add(oNode as HyTreeNode);
                            }
                            FindNode(nModelId, bSearchAllChild, ref foundNodes, oNode as HyTreeNode);
                        }
                        else
                        {
                            if (((oNode as HyTreeNode).Tag as Hy3DModel).Id == nModelId)
                            {
                                foundNodes.Add(oNode as HyTreeNode);
                            }
                        }
                    }
                }
                else
                {
                    foreach (TreeNode oNode in oParentNode.Nodes)
                    {
                        if (oNode.GetNodeCount(false) > 0)
                        {
                            if (((oNode as HyTreeNode).Tag as Hy3DModel).Id == nModelId)
                            {
                                foundNodes.Add(oNode as HyTreeNode);
                            }
                            FindNode(nModelId, bSearchAllChild, ref foundNodes, oNode as HyTreeNode);
                        }
                        else
                        {
                            if (((oNode as HyTreeNode).Tag as Hy3DModel).Id == nModelId)
                            {
                                foundNodes.Add(oNode as HyTreeNode);
                            }
                        }
                    }
                }
            }
            else
            {
                // Without bSearchAllChild, a call with no parent compares only top-level nodes. A
                // call with a parent compares leaf children and goes into, but does not compare,
                // children that have their own children.
                if (oParentNode == null)
                {
                    foreach (TreeNode oNode in m_ModelListView.Nodes)
                    {
                        if (((oNode as HyTreeNode).Tag as Hy3DModel).Id == nModelId)
                        {
                            foundNodes.Add(oNode as HyTreeNode);
                        }
                    }
                }
                else
                {
                    // For example, under parent P with leaf C and a node D that has child E, this
                    // branch compares C and E but not D.
                    foreach (TreeNode oNode in oParentNode.Nodes)
                    {
                        if (oNode.GetNodeCount(false) > 0)
                        {
                            FindNode(nModelId, bSearchAllChild, ref foundNodes, oNode as HyTreeNode);
                        }
                        else
                        {
                            if (((oNode as HyTreeNode).Tag as Hy3DModel).Id == nModelId)
                            {
                                foundNodes.Add(oNode as HyTreeNode);
                            }
                        }
                    }
                }
            }
            // Results are added to the list passed by reference, and that same list is returned.
            return foundNodes;
        }

        /// <summary>
        /// find HyTreeNode by Hy3DModel
        /// </summary>
        /// <param name="oModel">find model</param>
        /// <param name="bSearchAllChild">search all child node? (default : true)</param>
        /// <param name="oParentNode">parent node (if you want to find child node)</param>
        /// <returns></returns>
        private List<HyTreeNode> FindNode(Hy3DPrintModel oModel, bool bSearchAllChild, HyTreeNode oParentNode = null)
        {
            // Creates the list for the recursive Id search; the model is matched by its Id, not by
            // its name.
            List<HyTreeNode> foundNodes = new List<HyTreeNode>();
            FindNode(oModel.Id, bSearchAllChild, ref foundNodes, oParentNode);
            
            return foundNodes;
        }

        /// <summary>
        /// set model's visible state
        /// </summary>
        /// <param name="visibleChangedModels">target models</param>
        public void SetModelVisibleState(List<Hy3DPrintModel> visibleChangedModels)
        {
            // Each node at any depth whose Tag has the model's Id gets the model's current Visible
            // flag.
            foreach (Hy3DPrintModel oModel in visibleChangedModels)
            {
                var findedNodes = FindNode(oModel, true);
                foreach (HyTreeNode oTreeNode in findedNodes)
                {
                    oTreeNode.Visible = oModel.Visible;
                }
            }

            // A single repaint after all models are applied.
            m_ModelListView.Invalidate();
        }

        /// <summary>
        /// Copies each model's Selected flag to every node with its Id, and calls EnsureVisible on
        /// selected nodes so the tree expands and scrolls to show them.
        /// </summary>
        public void SelectTreeItem(List<Hy3DPrintModel> oSelectChnagedModelList)
        {
            foreach (Hy3DPrintModel oModel in oSelectChnagedModelList)
            {
                var findedNodes = FindNode(oModel, true);
                foreach (HyTreeNode oTreeNode in findedNodes)
                {
                    oTreeNode.Selected = oModel.Selected;
                    if (oModel.Selected == true)
                    {
                        oTreeNode.EnsureVisible();
                    }
                }
                // Repaints after each model rather than once at the end.
                m_ModelListView.Invalidate();
            }
        }

        /// <summary>
        /// Applies the state to the content panel through the inherited overload.
        /// </summary>
        public void SetPropertyState(bool bState)
        {
            SetPropertyState(m_Content, bState);
        }

        /// <summary>
        /// Toggles the panel from its current ControlState when the header's expand control is
        /// clicked.
        /// </summary>
        void IHyProperty.OnExtendableClicked()
        {
            SetPropertyState(m_Content, !ControlState);
        }

        /// <summary>
        /// The view mode is ignored by this panel.
        /// </summary>
        public void SetPropertyViewMode(object viewMode)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds the image list, before the base control
            // is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyListProperty));
            this.m_Content = new System.Windows.Forms.Panel();
            this.m_ModelListView = new HyTreeView();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_Content.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_Content
            // 
            this.m_Content.BackColor = System.Drawing.Color.Transparent;
            this.m_Content.Controls.Add(this.m_ModelListView);
            this.m_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Content.Location = new System.Drawing.Point(0, 17);
            this.m_Content.Margin = new System.Windows.Forms.Padding(2);
            this.m_Content.Name = "m_Content";
            this.m_Content.Size = new System.Drawing.Size(403, 410);
            this.m_Content.TabIndex = 67;
            // 
            // m_ModelListView
            // 
            this.m_ModelListView.BackColor = System.Drawing.Color.FromArgb(40, 40, 41);
            this.m_ModelListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ModelListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ModelListView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.m_ModelListView.ItemHeight = 26;
            this.m_ModelListView.Location = new System.Drawing.Point(0, 0);
            this.m_ModelListView.Name = "m_ModelListView";
            this.m_ModelListView.Size = new System.Drawing.Size(403, 410);
            this.m_ModelListView.TabIndex = 0;
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "modellist_arrow.png");
            this.m_ImageList.Images.SetKeyName(1, "modellist_visible.png");
            this.m_ImageList.Images.SetKeyName(2, "modellist_lock.png");
            this.m_ImageList.Images.SetKeyName(3, "modellist_printable.png");
            this.m_ImageList.Images.SetKeyName(4, "d_modellist_visible.png");
            this.m_ImageList.Images.SetKeyName(5, "d_modellist_lock.png");
            this.m_ImageList.Images.SetKeyName(6, "d_modellist_printable.png");
            // 
            // HyListProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_Content);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "HyListProperty";
            this.Controls.SetChildIndex(this.m_Content, 0);
            this.m_Content.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Designer container that owns m_ImageList and releases it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fill-docked panel that holds the tree and is the target of SetPropertyState.
        /// </summary>
        private System.Windows.Forms.Panel m_Content;
        /// <summary>
        /// The owner-drawn tree; its Tag holds the current Hy3DView.
        /// </summary>
        private HyTreeView m_ModelListView;
        /// <summary>
        /// Icons for the node state buttons, loaded from resources and assigned to the tree on each
        /// RefreshList(Hy3DView).
        /// </summary>
        private System.Windows.Forms.ImageList m_ImageList;
    }
}
