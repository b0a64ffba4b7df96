/*
 * Builds the hand-drawn toolbar as a tree of nodes and finds the node under the mouse. HyNode
 * stores a position relative to its parent, a size, its children, a dirty flag and the toolbar
 * manager it reports property changes to. HyNodeGroup places each visible child it is given after
 * the previous visible one, in a row that widens as children are added or in a column. It takes
 * its margins from theme values that all groups share. A group draws its background, then its
 * children in list order, then its outline. HyPicker searches children from last to first, so the
 * node drawn on top is the one that gets picked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralrabex.Engine3D.Model3D;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UICore
{
    /// <summary>
    /// A node of the hand-drawn 2D toolbar: a rectangle with children, drawn into the toolbar's
    /// bitmap and picked by mouse position. SetPosition places a node relative to its parent;
    /// Location is where it lies on the toolbar panel.
    /// </summary>
    public abstract class HyNode : HyObject
    {
        /// <summary>
        /// The toolbar manager given at construction. OnPrepertyChanged forwards to it only when it
        /// is not null, but the HyNodeGroup constructor reads its ToolStripSize, so a group needs
        /// one.
        /// </summary>
        protected HyToolBarManager m_Context;
        /// <summary>
        /// Insertion order matters: rendering walks this list forwards and HyPicker walks it
        /// backwards.
        /// </summary>
        protected List<HyNode> m_ArrChild = new List<HyNode>();

        /// <summary>
        /// Relative to the parent's Location; for a node without a parent it is the panel position
        /// itself.
        /// </summary>
        private Point m_Position;
        private Size m_Size;

        internal HyNode(HyToolBarManager oContext)
        {
            m_Context = oContext;
            Name = "";
            // Transparent by default, so a group's background fill shows nothing until a colour is
            // set.
            BGColor = Color.Transparent;
        }

        public string Name { get; set; }
        /// <summary>
        /// Visible and Pickable start false, so HyPicker ignores a bare node until both are set;
        /// HyNodeGroup turns Visible on itself.
        /// </summary>
        public bool Visible { get; set; }
        public bool Pickable { get; set; }
        public bool IsDirty { get; set; }
        public Color BGColor { get; set; }
        public HyTouchState TouchState { get; set; }
        /// <summary>
        /// Set only by AddChild and RemoveChild.
        /// </summary>
        public HyNode Parent { get; private set; }

        public List<HyNode> Child
        {
            get { return m_ArrChild; }
        }

        public Point Location
        {
            // Adds the offsets of every ancestor, walking up on each read: a group at (10,0) with
            // a child at (4,3) puts the child at (14,3). Moving a parent therefore moves its whole
            // subtree without touching the children.
            get { return Parent == null ? m_Position : new Point(Parent.Location.X + m_Position.X, Parent.Location.Y + m_Position.Y); }
            set { SetPosition(value.X, value.Y); }
        }

        public PointF LocationF
        {
            // Relies on the implicit Point to PointF conversion; SizeF below uses the Size to
            // SizeF conversion in the same way.
            get { return Location; }
        }

        public Size Size
        {
            get { return m_Size; }
            set { SetSize(value.Width, value.Height); }
        }

        public SizeF SizeF
        {
            get { return m_Size; }
        }

        /// <summary>The area that picks this node.</summary>
        internal virtual Rectangle VisibleRectangle
        {
            // In panel coordinates. HyNodeGroup.AddChild uses its width for layout, so an override
            // changes both picking and spacing.
            get { return new Rectangle(Location, Size); }
        }

        public void SetPosition(int x, int y)
        {
            m_Position = new Point(x, y);
            IsDirty = true;
            // The hook runs after the new value is stored, so an override that reads Location or
            // Size sees the new value.
            OnPositionChanged(x, y);
        }

        public void SetSize(int width, int height)
        {
            m_Size = new Size(width, height);
            IsDirty = true;
            OnSizeChanged(width, height);
        }

        public int GetWidth()
        {
            // The stored size, which can differ from VisibleRectangle when a subclass overrides
            // it.
            return m_Size.Width;
        }

        public int GetHeight()
        {
            return m_Size.Height;
        }

        public virtual void AddChild(HyNode oNode)
        {
            oNode.Parent = this;
            m_ArrChild.Add(oNode);
            IsDirty = true;
        }

        public virtual void RemoveChild(HyNode oNode)
        {
            // Parent is cleared and the node marked dirty only when the node really was a child;
            // removing a stranger does nothing.
            if (m_ArrChild.Remove(oNode))
            {
                oNode.Parent = null;
                IsDirty = true;
            }
        }

        /// <summary>The icon size of a button on a toolbar of the given size.</summary>
        protected Size GetSizeByTooStripSize(HyToolStripSize eSize)
        {
            // Any size other than SMALL or LARGE falls to the medium icon size.
            switch (eSize)
            {
                case HyToolStripSize.SMALL:
                    return HyMiretoConstant.Theme.TOOL_BAR_BUTTON_SIZE_SMALL;
                case HyToolStripSize.LARGE:
                    return HyMiretoConstant.Theme.TOOL_BAR_BUTTON_SIZE_LARGE;
                default:
                    return HyMiretoConstant.Theme.TOOL_BAR_BUTTON_SIZE_MEDIUM;
            }
        }

        public virtual void RenderNode(Bitmap oBitmap)
        {
            // The Graphics object is disposed after drawing, but the pixels stay in the bitmap.
            using (Graphics oGraphic = Graphics.FromImage(oBitmap))
            {
                RenderNode(oGraphic);
            }
        }

        public abstract void RenderNode(Graphics oGraphic);

        /// <summary>Returns true when the node handled the touch.</summary>
        public abstract bool HandleTouchEvent(HyTouchState eState, int x, int y);

        public virtual void OnSizeChanged(int width, int height)
        {
        }

        public virtual void OnPositionChanged(int x, int y)
        {
        }

        /// <summary>A property of the node changed: the toolbar is told, so that it redraws.</summary>
        public virtual void OnPrepertyChanged(object sender, string name, Type oType, object oValue, bool bChanged)
        {
            // A change reported as unchanged is still forwarded but does not mark the node dirty.
            if (bChanged)
            {
                IsDirty = true;
            }

            if (m_Context != null)
            {
                m_Context.OnPrepertyChanged(sender, name, oType, oValue, bChanged);
            }
        }
    }

    /// <summary>
    /// A group of toolbar buttons laid out side by side (or one under another), with the margins of
    /// the theme for the toolbar's size.
    /// </summary>
    public class HyNodeGroup : HyNode
    {
        /// <summary>
        /// Static, so every group shares one margin set; SetMargins replaces it for all groups at
        /// once.
        /// </summary>
        internal static int MARGINE_LEFT;
        internal static int MARGINE_RIGHT;
        internal static int MARGINE_TOP;
        internal static int MARGINE_BOTTOM;
        internal static int MARGINE_GAP_H;
        internal static int MARGINE_GAP_V;
        internal static int MARGINE_DROPDOWN;
        internal static int DROPDOWN_TEXT_WIDTH;

        static HyNodeGroup()
        {
            // Runs before the first group is built, so margins start as MEDIUM whatever size the
            // toolbar uses, until UpdateSize changes them.
            SetMargins(HyToolStripSize.MEDIUM);
        }

        internal HyNodeGroup(HyToolBarManager oContext, HyToolStripGroup eGroupType) : base(oContext)
        {
            GroupType = eGroupType;
            Visible = true;
            NodeOrientation = HyNodeOrientation.Horizontal;
            OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_NONE;
            // An empty group is only as wide as its left and right margins; AddChild widens it as
            // buttons arrive.
            SetSize(MARGINE_LEFT + MARGINE_RIGHT, GetToolBarHeight(oContext.ToolStripSize));
        }

        internal HyToolStripGroup GroupType { get; private set; }
        internal HyNodeOrientation NodeOrientation { get; set; }
        internal HyGroupOutLineMode OutLineMode { get; set; }

        public Color BackColor
        {
            get { return BGColor; }
            set { BGColor = value; }
        }

        private static void SetMargins(HyToolStripSize eSize)
        {
            // One theme margin set is chosen for the size and its fields are copied into the
            // shared statics, together with the dropdown text width.
            HyToolbarMarginSet oMargin;
            switch (eSize)
            {
                case HyToolStripSize.SMALL:
                    oMargin = HyMiretoConstant.Theme.TOOL_BAR_MARGIN_SMALL;
                    DROPDOWN_TEXT_WIDTH = HyMiretoConstant.Theme.TOOL_BAR_DROPDOWN_TEXT_WIDTH_SMALL;
                    break;
                case HyToolStripSize.LARGE:
                    oMargin = HyMiretoConstant.Theme.TOOL_BAR_MARGIN_LARGE;
                    DROPDOWN_TEXT_WIDTH = HyMiretoConstant.Theme.TOOL_BAR_DROPDOWN_TEXT_WIDTH_LARGE;
                    break;
                default:
                    oMargin = HyMiretoConstant.Theme.TOOL_BAR_MARGIN_MEDIUM;
                    DROPDOWN_TEXT_WIDTH = HyMiretoConstant.Theme.TOOL_BAR_DROPDOWN_TEXT_WIDTH_MEDIUM;
                    break;
            }
            MARGINE_LEFT = oMargin.MARGINE_LEFT;
            MARGINE_RIGHT = oMargin.MARGINE_RIGHT;
            MARGINE_TOP = oMargin.MARGINE_TOP;
            MARGINE_BOTTOM = oMargin.MARGINE_BOTTOM;
            MARGINE_GAP_H = oMargin.MARGINE_GAP_H;
            MARGINE_GAP_V = oMargin.MARGINE_GAP_V;
            MARGINE_DROPDOWN = oMargin.MARGINE_DROPDOWN;
        }

        private static int GetToolBarHeight(HyToolStripSize eSize)
        {
            switch (eSize)
            {
                case HyToolStripSize.SMALL:
                    return HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_SMALL;
                case HyToolStripSize.LARGE:
                    return HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_LARGE;
                default:
                    return HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_MEDIUM;
            }
        }

        /// <summary>Takes the margins and height of the new toolbar size; the caller re-adds the buttons.</summary>
        internal void UpdateSize(HyToolStripSize eSize)
        {
            // The margins must change first, because the new width is computed from them. Children
            // keep their old positions until they are added again.
            SetMargins(eSize);
            SetSize(MARGINE_LEFT + MARGINE_RIGHT, GetToolBarHeight(eSize));
        }

        /// <summary>A visible child goes after the last visible one, and a horizontal group grows to hold it.</summary>
        public override void AddChild(HyNode oNode)
        {
            // nIndex counts the visible children and nRight becomes the x offset inside the group
            // where the next child goes. The last visible child in the list sets it.
            int nIndex = 0;
            int nRight = MARGINE_LEFT;
            foreach (HyNode oChild in Child)
            {
                if (oChild.Visible)
                {
                    nIndex++;
                    // The child's offset inside the group, plus its width, plus the gap. With a
                    // left margin of 4, a gap of 2 and a child at offset 4 that is 32 wide, the
                    // next slot is at 38.
                    nRight = oChild.Location.X - Location.X + oChild.VisibleRectangle.Width + MARGINE_GAP_H;
                }
            }

            // An invisible node is still listed, but it gets no position and the group does not
            // resize for it.
            base.AddChild(oNode);
            if (!oNode.Visible)
                return;

            if (NodeOrientation == HyNodeOrientation.Vertical)
            {
                // In a column, each row advances by node height plus top margin plus dropdown
                // margin. With height 24, top 3, dropdown 5 and index 2, y = 3 + 2 × 32 = 67. The
                // group's size is not changed here.
                oNode.SetPosition(MARGINE_LEFT, MARGINE_TOP + nIndex * (oNode.GetHeight() + MARGINE_TOP + MARGINE_DROPDOWN));
            }
            else
            {
                oNode.SetPosition(nRight, MARGINE_TOP);
                // Continuing the example above, a child 32 wide placed at 38 with a right margin
                // of 4 makes the group 74 wide, and the height stays as it was.
                SetSize(nRight + oNode.VisibleRectangle.Width + MARGINE_RIGHT, GetHeight());
            }
        }

        public override void RenderNode(Graphics oGraphic)
        {
            // A hidden group draws neither itself nor any of its children.
            if (!Visible)
                return;

            using (Brush oBrush = new SolidBrush(BGColor))
            {
                // The background is filled before the children are drawn, so they paint over it.
                oGraphic.FillRectangle(oBrush, new Rectangle(Location, Size));
            }

            foreach (HyNode oChild in Child)
            {
                oChild.RenderNode(oGraphic);
            }

            switch (OutLineMode)
            {
                // The box is drawn after the children so it stays on top. Width and height minus 1
                // keep its right and bottom edges inside the group, because DrawRectangle covers
                // width + 1 pixels.
                case HyGroupOutLineMode.OUT_LINE_MODE_BOX:
                    using (Pen oPen = new Pen(HyMiretoConstant.Theme.TOOL_BAR_GROUP_SPEATOR_COLOR))
                    {
                        oGraphic.DrawRectangle(oPen, Location.X, Location.Y, GetWidth() - 1, GetHeight() - 1);
                    }
                    break;
                case HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE:
                    {
                        // The splitter is a line at the right edge, with a shadow line beside it.
                        HyToolbarSplitterSpec oSpec = HyMiretoConstant.Theme.TOOL_BAR_SPLITTER_SPEC;
                        // Either a fraction of the group height or a fixed length: a height of 40
                        // with a ratio of 0.6 gives 24.
                        int nLength = oSpec.SplitterLengthMode == HyToolbarSplitterLengthMode.SplitterMode_Ratio ? (int)(GetHeight() * oSpec.Ratio) : oSpec.SplitterLength;
                        // Two pixels in from the right edge, so the shadow line at x + 1 still
                        // falls inside the group.
                        int x = Location.X + GetWidth() - 2;
                        int y = Location.Y + oSpec.TopMargin;
                        using (Pen oLine = new Pen(oSpec.SplitterLineColor))
                        using (Pen oShadow = new Pen(oSpec.SplitterShadowLineColor))
                        {
                            oGraphic.DrawLine(oLine, x, y, x, y + nLength);
                            oGraphic.DrawLine(oShadow, x + 1, y, x + 1, y + nLength);
                        }
                    }
                    break;
            }
        }

        public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
        {
            // A group never takes a touch itself.
            return false;
        }
    }

    /// <summary>
    /// Finds the node under a point of the toolbar.
    /// </summary>
    public class HyPicker
    {
        /// <summary>The node itself, when it is visible, pickable and holds the point.</summary>
        public HyNode Pick(HyNode oRoot, int x, int y)
        {
            // The children are not searched, so only the root itself can be returned.
            return Pick(oRoot, x, y, false);
        }

        /// <summary>
        /// With bSearchChildren the deepest visible, pickable node that holds the point, the root
        /// last; null when none does.
        /// </summary>
        public HyNode Pick(HyNode oRoot, int x, int y, bool bSearchChildren)
        {
            // An invisible node hides its whole subtree from picking.
            if (oRoot == null || !oRoot.Visible)
                return null;

            if (bSearchChildren)
            {
                // Last child first, because it was drawn last and lies on top.
                for (int i = oRoot.Child.Count - 1; i >= 0; i--)
                {
                    HyNode oPicked = Pick(oRoot.Child[i], x, y, true);
                    if (oPicked != null)
                        return oPicked;
                }
            }

            // The node is tested only after none of its descendants matched, and a child is not
            // limited to its parent's rectangle.
            if (oRoot.Pickable && oRoot.VisibleRectangle.Contains(x, y))
                return oRoot;

            return null;
        }
    }
}
