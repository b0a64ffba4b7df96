/*
 * An owner-drawn tree view of print models in which every row paints an expand icon, a visibility
 * toggle, an optional two-extruder chooser and the name, and stores the rectangles of these parts
 * in its HyTreeNode. Drawing and click handling share state through those rectangles: a click is
 * matched only against what the last draw recorded. A click toggles visibility, swaps a model's
 * extruder or changes the Selected flags, then redraws that row at once and raises one of the
 * delegate fields. Up and Down, forwarded through the public HandleKeyDownEvent, move a single
 * selection. Picking can be turned off through the mode manager or through SetPickingEnabled.
 */
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    public class HyTreeView : TreeView
    {
        public ModelListVisibleChanged OnListVisibleChanged;		//Visible状态发生变化时
        public ModelListSelectChanged OnListSelectChanged;      //Select状态发生变化时
        public ModelListLockChanged OnListLockChanged;          //Lock状态发生变化时
        public ModelListPrintableChanged OnListPrintableChanged;//Printalbe状态发生变化时

        /// <summary>
        /// Icons are drawn at 18x18 inside square 26-pixel cells; 26 also matches the ItemHeight
        /// set in the constructor, so each icon column is as wide as a row is tall.
        /// </summary>
        public readonly int ITEM_IMAGE_DRAW = 18;
        public readonly int ITEM_IMAGE_SIZE = 26;

        /// <summary>
        /// When false, a click in a row's visibility cell no longer toggles Visible, while the icon
        /// is still drawn.
        /// </summary>
        public bool VisibleButtonEnabled
        {
            get => m_bVisibleButtonEnabled;
            set => m_bVisibleButtonEnabled = value;
        }

        /// <summary>
        /// Point size of the row font; m_FontMode is rebuilt from it on every text draw.
        /// </summary>
        private int m_FontSize = 8;
        private Font m_FontMode;
        /// <summary>
        /// Set through SetPickingEnabled; while true, NodeMouseClick stops after taking focus,
        /// before any hit test.
        /// </summary>
        private bool m_bIgnorePicking;
        private bool m_bVisibleButtonEnabled = true;

        public HyTreeView() : base()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            InitializeComponent();
            UpdateStyles();
            // OwnerDrawAll makes the control draw nothing of a node itself, so HyTreeView_DrawNode
            // paints the whole row.
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            DrawNode += HyTreeView_DrawNode;
            NodeMouseClick += HyTreeView_NodeMouseClick;

            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;

            ItemHeight = 26;
        }

        /// <summary>
        /// Only Up and Down go to the private overload, which returns true for them; any other key
        /// gives false, so the caller can tell whether the key was consumed.
        /// </summary>
        public bool HandleKeyDownEvent(object sender, KeyEventArgs e)
        {
            bool bHandled = false;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    bHandled = HandleKeyDownEvent(e.KeyCode);
                    break;
                case Keys.Down:
                    bHandled = HandleKeyDownEvent(e.KeyCode);
                    break;
                default:
                    break;
            }
            return bHandled;
        }

        public void SetPickingEnabled(bool bEnable)
        {
            m_bIgnorePicking = !bEnable;
        }

        /// <summary>
        /// Up moves to the previous visible row and Down to the next; at either end the fallback is
        /// the node's Parent, which is null for a root, so every flag is cleared and nothing is
        /// selected. ClearAllSelected runs first, so key moves collapse a Ctrl multi-selection to
        /// one node. All nodes must be HyTreeNode for the casts to hold, and nothing happens while
        /// SelectedNode is null.
        /// </summary>
        private bool HandleKeyDownEvent(Keys key)
        {
            switch (key)
            {
                case Keys.Up:
                    {
                        if (SelectedNode != null)
                        {
                            HyTreeNode nodePrevious = (HyTreeNode)SelectedNode.PrevVisibleNode;
                            if (nodePrevious == null)
                            {
                                nodePrevious = (HyTreeNode)SelectedNode.Parent;
                            }
                            ClearAllSelected();

                            if (nodePrevious != null)
                            {
                                nodePrevious.Selected = true;
                                SelectedNode = nodePrevious;

                                if (OnListSelectChanged != null)
                                {
                                    OnListSelectChanged(Nodes);
                                }
                            }
                            Invalidate();
                        }
                    }
                    break;
                case Keys.Down:
                    {
                        if (SelectedNode != null)
                        {
                            HyTreeNode nodeNext = (HyTreeNode)SelectedNode.NextVisibleNode;
                            if (nodeNext == null)
                            {
                                nodeNext = (HyTreeNode)SelectedNode.Parent;
                            }
                            ClearAllSelected();

                            if (nodeNext != null)
                            {
                                nodeNext.Selected = true;
                                SelectedNode = nodeNext;

                                if (OnListSelectChanged != null)
                                {
                                    OnListSelectChanged(Nodes);
                                }
                            }
                            Invalidate();
                        }
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Clears Selected on every node of the tree, starting from each root.
        /// </summary>
        private void ClearAllSelected()
        {
            foreach (HyTreeNode node in Nodes)
            {
                SetNodeSelected(node, false, true);
            }
        }

        /// <summary>
        /// Walks depth-first: children with their own children recurse, leaves are set directly,
        /// and the node itself is set last. Every child must be a HyTreeNode.
        /// </summary>
        private void SetNodeSelected(HyTreeNode node, bool bSelected, bool bApplyAllChildNode)
        {
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode.Nodes.Count > 0)
                {
                    SetNodeSelected(childNode as HyTreeNode, bSelected, bApplyAllChildNode);
                }
                else
                {
                    (childNode as HyTreeNode).Selected = bSelected;
                }
            }
            node.Selected = bSelected;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Style bits are added to what the base returns; Windows Forms reads CreateParams
                // when it creates the handle, so a later change needs the handle recreated.
                CreateParams param = base.CreateParams;
                param.Style |= 0x8000;      //TVS_NOHSCROLL
                return param;
            }
        }

        /// <summary>
        /// Compares p with child Text by exact, case-sensitive equality and returns false for a
        /// node without children.
        /// </summary>
        private bool ExistChildNode(HyTreeNode oNode, string p)
        {
            int count = oNode.GetNodeCount(true);
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (oNode.Nodes[i].Text == p)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void HyTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // IsVisible is false for rows scrolled out or under a collapsed parent; such rows are
            // not drawn and their hit rectangles are not refreshed.
            if (!e.Node.IsVisible)
            {
                return;
            }
            // e.DrawDefault is never set. The row is drawn into e.Graphics: where the control is
            // double buffered (Mono), drawing through the handle is painted over by the buffer.
            // Its background comes first: Mono fills the node's bounds white before DrawNode.
            DrawTreeNodeBackGround(e.Graphics, e.Node as HyTreeNode);
            DrawTreeNodeImage(e.Graphics, e.Node as HyTreeNode);
            DrawTreeNodeText(e.Graphics, e.Node as HyTreeNode);
        }

        private void HyTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // a click gives the list the keyboard (Mono's Windows Forms does not focus the control clicked)
            Focus();

            // The hard-cast pattern here assumes every node is a HyTreeNode.
            HyTreeNode oNode = e.Node as HyTreeNode;

            if (HyModeManager.GetInstance().IgnorePicking())
            {
                return;
            }

            if (m_bIgnorePicking)
            {
                return;
            }

            #region Visible Status
            // The cursor is converted to client coordinates, the same space as the rectangles
            // stored while drawing, which use Bounds.Y. Checks run in order (visibility, extruder,
            // selection) and the first hit returns.
            Point pt = PointToClient(System.Windows.Forms.Cursor.Position);

            if (oNode.VisibleRectangle.Contains(pt) && VisibleButtonEnabled)
            {
                oNode.Visible = !oNode.Visible;
                // Redraws only this row through the window handle, then passes the node to the
                // subscriber.
                DrawSelectedNode(oNode, true, false);

                if (OnListVisibleChanged != null)
                {
                    OnListVisibleChanged(oNode);
                }
                return;
            }
            #endregion

            #region Extrduer Info.
            // UseExtruderInfo is only true when the last draw of this row showed the extruder
            // chooser.
            if (oNode.UseExtruderInfo)
            {
                if (oNode.ExtruderRectangle.Contains(pt))
                {
                    Hy3DPrintModel model = (Hy3DPrintModel)oNode.Tag;
                    // With two extruders numbered 0 and 1, 1 - value swaps them: 0 becomes 1 and 1
                    // becomes 0.
                    int newValue = 1 - model.ExtrudeInfo;
                    model.ExtrudeInfo = newValue;
                    DrawSelectedNode(oNode, true, false);

                    // The model is announced as color-changed, then its parent group if it has
                    // one, and G-code is marked dirty since the extruder assignment changed.
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_MODEL_COLOR_CHANGED, model);

                    if (model.Parent != null)
                    {
                        Hy3DPrintModel merged = model.Parent as Hy3DPrintModel;
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_MODEL_COLOR_CHANGED, merged);
                    }

                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GCODE_SETDIRTY);
                    return;
                }
            }
            #endregion

            #region Selected
            if (oNode.SelectionRectangle.Contains(pt))
            {
                // Ctrl must be the only modifier (Ctrl+Shift does not count). Without it,
                // everything is cleared first and the node is then toggled, so a plain click
                // always leaves just this node selected; a Ctrl-click flips only this node.
                ChangeSelectedNode(oNode, ModifierKeys == Keys.Control);
                DrawSelectedNode(oNode, true, false);

                if (OnListSelectChanged != null)
                {
                    // The subscriber gets the whole root collection and reads the Selected flags
                    // from it.
                    OnListSelectChanged(Nodes);
                }
                return;
            }
            #endregion
        }

        /// <summary>
        /// Checks root nodes only: the first whose LockRectangle holds the cursor has Locked
        /// toggled, is redrawn and is passed to OnListLockChanged.
        /// </summary>
        private void m_ExpandedPanel_MouseClick(object sender, MouseEventArgs e)
        {
            Point pt2 = PointToClient(Cursor.Position);
            foreach (HyTreeNode node in Nodes)
            {
                if (node.LockRectangle.Contains(pt2))
                {
                    node.Locked = !node.Locked;
                    DrawSelectedNode(node, true, false);

                    if (OnListLockChanged != null)
                    {
                        OnListLockChanged(node);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Repaints one row at once, outside the paint cycle, through a Graphics on the window
        /// handle that is disposed afterwards; the background is not refilled, only icons and text
        /// are drawn again.
        /// </summary>
        private void DrawSelectedNode(HyTreeNode oNode, bool bDrawTreeNode, bool bDrawExpanedPanel)
        {
            using (Graphics oGraphic = Graphics.FromHwnd(Handle))
            {
                if (bDrawTreeNode)
                {
                    DrawTreeNodeImage(oGraphic, oNode);
                    DrawTreeNodeText(oGraphic, oNode);
                }
            }
        }

        private void DrawTreeNodeBackGround(Graphics oGraphic, HyTreeNode oNode)
        {
            Brush oBrush = new SolidBrush(HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR);
            // Fills the full control width from x = 0 at the row's top for one ItemHeight, so
            // earlier content of that row is covered.
            oGraphic.FillRectangle(oBrush, 0, oNode.Bounds.Top, Width, ItemHeight);
        }

        /// <summary>
        /// Lays out fixed columns: x 0..26 holds the expand icon for roots with children, x 26..52
        /// the visibility cell of a root, x 52..78 that of a level-1 node; the text column follows
        /// in DrawTreeNodeText. Each row also refreshes its VisibleRectangle and extruder state
        /// here.
        /// </summary>
        private void DrawTreeNodeImage(Graphics oGraphic, HyTreeNode oNode)
        {
            Image imgVisible;
            int count = oNode.GetNodeCount(true);
            int nYMarge = 0, nXMarge = 0;

            if (oNode.Level == 0 && count > 0)
            {
                Image img = null;
                if (oNode.IsExpanded)
                {
                    img = global::Ralrabex.Properties.Resources.modellist_minus;
                }
                else
                {
                    img = global::Ralrabex.Properties.Resources.modellist_plus;
                }
                nXMarge = GetImageMargineX(img);
                nYMarge = GetImageMargineY(img) + oNode.Bounds.Y;
                oGraphic.DrawImage(img, nXMarge, nYMarge, ITEM_IMAGE_DRAW, ITEM_IMAGE_DRAW);
            }

            oGraphic.DrawRectangle(System.Drawing.Pens.Black, 0, oNode.Bounds.Y, ITEM_IMAGE_SIZE, ITEM_IMAGE_SIZE);

            // While the mouse is over it, the icon is swapped for the other of the two images, so
            // it previews the state a click would switch to.
            if (oNode.MouseOnVisible)
            {
                imgVisible = oNode.Visible ? global::Ralrabex.Properties.Resources.d_modellist_visible : global::Ralrabex.Properties.Resources.modellist_visible;
            }
            else
            {
                imgVisible = oNode.Visible ? global::Ralrabex.Properties.Resources.modellist_visible : global::Ralrabex.Properties.Resources.d_modellist_visible;
            }

            { nXMarge = GetImageMargineX(imgVisible) + ITEM_IMAGE_SIZE + (oNode.Level * ITEM_IMAGE_SIZE); nYMarge = GetImageMargineY(imgVisible) + oNode.Bounds.Y; }
            oGraphic.DrawImage(imgVisible, nXMarge, nYMarge, ITEM_IMAGE_DRAW, ITEM_IMAGE_DRAW);
            oGraphic.DrawRectangle(System.Drawing.Pens.Black, ITEM_IMAGE_SIZE, oNode.Bounds.Y, ITEM_IMAGE_SIZE, ITEM_IMAGE_SIZE);
            oNode.VisibleRectangle = new Rectangle(ITEM_IMAGE_SIZE, oNode.Bounds.Y, ITEM_IMAGE_SIZE, ITEM_IMAGE_SIZE);
            
            if (oNode.Level == 1)
            {
                oGraphic.DrawRectangle(System.Drawing.Pens.Black, ITEM_IMAGE_SIZE + (oNode.Level * ITEM_IMAGE_SIZE), oNode.Bounds.Y, ITEM_IMAGE_SIZE, ITEM_IMAGE_SIZE);
                // For level-1 rows the visibility hit area moves one cell right, replacing the one
                // stored just above, to match where the eye icon was drawn.
                oNode.VisibleRectangle = new Rectangle(ITEM_IMAGE_SIZE + (oNode.Level * ITEM_IMAGE_SIZE), oNode.Bounds.Y, ITEM_IMAGE_SIZE, ITEM_IMAGE_SIZE);
            }

            // The extruder chooser is only offered when the settings report more than one extruder
            // (the default "0" hides it), and then only with several root rows or for a merge
            // child.
            int nTotalExtruderCount = HyJsonSettingManager.GetInstance().FindSetting("machine_extruder_count", "0").GetValueAsInteger();
            oNode.UseExtruderInfo = false;
            Hy3DPrintModel oModel = oNode.Tag as Hy3DPrintModel;
            if (nTotalExtruderCount > 1)
            {
                if (Nodes.Count > 1 || oModel.MergedModel == Hy3DPrintModel.MergeState.Child)
                {
                    if (oModel != null)
                    {
                        oNode.UseExtruderInfo = true;
                        // A 48x18 area at the right edge, centred vertically: with ItemHeight 26
                        // it starts (26 - 18) / 2 = 4 px below the row top. It is cleared first
                        // because it is redrawn on top of earlier content.
                        Size szImageDraw = new Size(48, 18);
                        int marginX = ClientRectangle.Right - szImageDraw.Width;
                        int marginY = (ItemHeight - szImageDraw.Height) / 2 + oNode.Bounds.Y;
                        oNode.ExtruderRectangle = new Rectangle(marginX, marginY, szImageDraw.Width, szImageDraw.Height);

                        using (Brush bgBrush = new SolidBrush(HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR))
                        {
                            oGraphic.FillRectangle(bgBrush, oNode.ExtruderRectangle);
                        }

                        HyGraphicsExtention oGraphicsEx = new HyGraphicsExtention(oGraphic);

                        float fMarginY = marginY + (ITEM_IMAGE_DRAW / 2f);
                        Color extrudeColor = System.Drawing.ColorTranslator.FromHtml(HyOptionManager.GetInstance().PrintSetting.MaterialProfile.GetMaterialProfile("0").Color);
                        // Circle centres sit 9 px inside each end of the area, at x + 9 and Right
                        // - 9; outlines have radius 18 / 2.2, about 8.2, and only the circle of
                        // the model's current extruder is filled, with radius 6. Colors come from
                        // the HTML color strings of material profiles "0" and "1".
                        float extrude1_x = marginX + (ITEM_IMAGE_DRAW / 2f);

                        using (Pen extrudeOutlinePen = new Pen(extrudeColor))
                        {
                            oGraphicsEx.DrawCircle(extrudeOutlinePen, extrude1_x, fMarginY, (ITEM_IMAGE_DRAW / 2.2f));
                        }

                        if (oModel.ExtrudeInfo == 0)
                        {
                            using (Brush extrudeBrush = new SolidBrush(extrudeColor))
                            {
                                oGraphicsEx.FillCircle(extrudeBrush, extrude1_x, fMarginY, (ITEM_IMAGE_DRAW / 3f));
                            }
                        }

                        Color extrudeColor2 = System.Drawing.ColorTranslator.FromHtml(HyOptionManager.GetInstance().PrintSetting.MaterialProfile.GetMaterialProfile("1").Color);
                        float extrude2_x = ClientRectangle.Right - (ITEM_IMAGE_DRAW / 2f);

                        using (Pen extrudeOutlinePen = new Pen(extrudeColor2))
                        {
                            oGraphicsEx.DrawCircle(extrudeOutlinePen, extrude2_x, fMarginY, (ITEM_IMAGE_DRAW / 2.2f));
                        }

                        if (oModel.ExtrudeInfo == 1)
                        {
                            using (Brush extrudeBrush = new SolidBrush(extrudeColor2))
                            {
                                oGraphicsEx.FillCircle(extrudeBrush, extrude2_x, fMarginY, (ITEM_IMAGE_DRAW / 3f));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Text color goes by priority: cyan while the mouse is over it, else yellow when Selected,
        /// else white.
        /// </summary>
        private void DrawTreeNodeText(Graphics oGraphic, HyTreeNode oNode)
        {
            Color colorText;
            if (oNode.MouseOnSelected)
            {
                colorText = Color.Cyan;
            }
            else
            {
                colorText = oNode.Selected ? Color.Yellow : Color.White;
            }

            {
                m_FontMode = new Font(HyFontManager.GetInstance().GetFontFamily(), m_FontSize, FontStyle.Regular);

                // Vertical offset that centres the text in the row; e.g. text 13 px high gives (26
                // - 13) / 2 = 6.
                int _marginX = (ItemHeight - (int)oGraphic.MeasureString(oNode.Text, m_FontMode).Height) / 2;
                // The text column starts after two cells plus one cell per level: 52 for roots, 78
                // for level-1 rows.
                int nXTemp = ITEM_IMAGE_SIZE * 2 + (oNode.Level * ITEM_IMAGE_SIZE);

                string _text = oNode.Text;
                // When WinUtil reports that the name does not fit in Width minus the column start
                // and 10 px, it is replaced by WinUtil's trimmed form.
                if (!WinUtil.MeasureStringSizeAcceptable(oGraphic, oNode.Text, m_FontMode, (Width - (nXTemp + 10))))
                {
                    _text = WinUtil.GetProperTrimmedCharacter(oGraphic, oNode.Text, m_FontMode, (Width - (nXTemp + 10)));
                }

                oGraphic.DrawString(_text, m_FontMode, new SolidBrush(colorText), nXTemp + 5, oNode.Bounds.Y + _marginX);
                oGraphic.DrawRectangle(System.Drawing.Pens.Black, nXTemp, oNode.Bounds.Y, Width - nXTemp, ItemHeight);
                // The selection hit area runs from the text column to the right edge for the full
                // row height, so a click there selects, not only a click on the letters.
                oNode.SelectionRectangle = new Rectangle(nXTemp, oNode.Bounds.Y, Width - nXTemp, ItemHeight);
            }
        }

        /// <summary>
        /// Recursively clears Selected on every node below oNodes; each node must be a HyTreeNode.
        /// </summary>
        private void DeselectAllNodes(TreeNodeCollection oNodes)
        {
            foreach (HyTreeNode oNode in oNodes)
            {
                oNode.Selected = false;
                if (oNode.Nodes != null)
                {
                    DeselectAllNodes(oNode.Nodes);
                }
            }
        }

        private void ChangeSelectedNode(HyTreeNode oNode, bool bCtrlKeyPress)
        {
            if (!bCtrlKeyPress)
            {
                DeselectAllNodes(Nodes);
            }
            oNode.Selected = !oNode.Selected;
        }

        private int GetImageMargineY(Image imgObj)
        {
            // Centres an image by its own height in the row, plus 1; e.g. an 18 px image gives (26
            // - 18) / 2 + 1 = 5.
            return ((ItemHeight - imgObj.Height) / 2) + 1;
        }

        private int GetImageMargineX(Image imgObj)
        {
            // Same centring across a 26 px cell by the image's own width, plus 1.
            return ((ITEM_IMAGE_SIZE - imgObj.Width) / 2) + 1;
        }

        /// <summary>
        /// True when the point falls in the visibility, selection or lock rectangle of any root or
        /// of its direct children, as stored by the last draw.
        /// </summary>
        private bool IsMouseOnTreeNode(Point pt)
        {
            foreach (HyTreeNode oNode in Nodes)
            {
                Rectangle rt = oNode.VisibleRectangle;
                if (rt.Contains(pt))
                {
                    return true;
                }

                rt = oNode.SelectionRectangle;
                if (rt.Contains(pt))
                {
                    return true;
                }

                rt = oNode.LockRectangle;
                if (rt.Contains(pt))
                {
                    return true;
                }

                int nChildNodeCount = oNode.GetNodeCount(true);
                for (int i = 0; i < nChildNodeCount; i++)
                {
                    HyTreeNode childNode = oNode.Nodes[i] as HyTreeNode;

                    rt = childNode.VisibleRectangle;
                    if (rt.Contains(pt))
                    {
                        return true;
                    }

                    rt = childNode.SelectionRectangle;
                    if (rt.Contains(pt))
                    {
                        return true;
                    }

                    rt = childNode.LockRectangle;
                    if (rt.Contains(pt))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region Component Designer generated code

        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, before the base control
            // releases its handle.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #endregion

    }
}
