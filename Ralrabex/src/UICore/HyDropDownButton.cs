/*
 * A toolbar button that paints a filled triangle in its bottom-right corner and owns the drop-down
 * panel listing view modes. The constructor sets DropDownContentType before UpdateSize, because
 * UpdateSize builds the panel from it. Size changes, position changes and every draw recompute the
 * triangle.
 */
using System.Drawing;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UICore
{
    class HyDropDownButton : HyButtonEx
    {
        HyDropDownContent m_DropDownContent;
        internal static int ARROW_SIZE = 10;
        internal static int MARGINE_ARROW = 0;
        Point[] m_ArowPos;

        /// <summary>
        /// When false, the panel disables the item whose action matches this button's current
        /// action each time it renders.
        /// </summary>
        public bool EnableAlreadyChoosenItem { get { return m_bEnableAlreadyChoosenItem; } set { m_bEnableAlreadyChoosenItem = value; } }
        internal bool m_bEnableAlreadyChoosenItem = true;

        internal HyDropDownButton(HyToolBarManager oContext, HyDropDownContentType eContentType)
            : base(oContext)
        {
            DropDownContentType = eContentType;

            UpdateSize(oContext.ToolStripSize);
            UpdateArrowPosition();
        }

        void UpdateArrowPosition()
        {
            // With ARROW_SIZE 10, a button at (100,20) sized 40x30 gets (130,50), (140,40) and
            // (140,50): a right triangle whose square corner sits on the button's bottom-right
            // corner.
            Point P1 = new Point(Location.X + Size.Width - ARROW_SIZE, Location.Y + Size.Height);
            Point P2 = new Point(Location.X + Size.Width, Location.Y + Size.Height - ARROW_SIZE);
            Point P3 = new Point(Location.X + Size.Width, Location.Y + Size.Height);
            m_ArowPos = new Point[3] { P1, P2, P3 };
        }

        internal void UpdateSize(HyToolStripSize eSize)
        {
            // Replaces any earlier panel with a new one, built from the context's tool strip size
            // and starting at VIEW_MODE_CENTER.
            Size = new Size(GetWidth() + MARGINE_ARROW, GetHeight());

            m_DropDownContent = new HyDropDownContent(m_Context, this, m_Context.ToolStripSize, DropDownContentType, HyButtonAction.VIEW_MODE_CENTER);
        }

        internal HyDropDownContentType DropDownContentType
        {
            get;
            set;
        }

        public HyDropDownContent GetDropDownContent()
        {
            return m_DropDownContent;
        }

        public override void OnSizeChanged(int width, int height)
        {
            base.OnSizeChanged(width, height);
            UpdateArrowPosition();
        }

        public override void OnPositionChanged(int x, int y)
        {
            base.OnPositionChanged(x, y);
            UpdateArrowPosition();
        }

        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics oGraph = Graphics.FromImage(oBitmap))
            {
                RenderNode(oGraph);
            }
        }

        public override void RenderNode(Graphics oGraphic)
        {
            if (!Visible)
                return;

            base.RenderNode(oGraphic);

            // Recomputed on each draw so the arrow follows the current Location and Size.
            UpdateArrowPosition();

            // The arrow uses the selected colour in every touch state except NONE, which gets the
            // normal colour.
            Color cBackColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR;
            if (TouchState == HyTouchState.NONE)
                cBackColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
            using (SolidBrush oBrush = new SolidBrush(cBackColor))
                oGraphic.FillPolygon(oBrush, m_ArowPos);
        }
    }
}
