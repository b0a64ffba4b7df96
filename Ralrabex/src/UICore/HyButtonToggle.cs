using System.Drawing.Imaging;
using System.Drawing;

#if !LINUX
using Velvovik.WinFormsUI.Profile;
#elif LINUX
using Velvovik.Profile;
#endif

namespace Ralrabex.UICore
{
    internal class HyButtonToggle : HyButtonEx
    {
        private bool m_Toggle = false;

        internal HyButtonToggle(HyToolBarManager oContext)
            : base(oContext)
        {
        }

        internal bool Toggle 
        {
            get { return m_Toggle; }
            set
            {
                bool changed = m_Toggle != value;
                this.m_Toggle = value; 
                this.OnPrepertyChanged(this, "Toggle", this.m_Toggle.GetType(), value, changed);
            }
        }

        internal Bitmap ImageToggle { get; set; }

        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics graphics = Graphics.FromImage(oBitmap))
            {
                this.RenderNode(graphics);
            }
        }

        public override void RenderNode(Graphics oGraphic)
        {
            if (Visible == false)
                return;

            bool isOn = false;

            if (this.Enable)
            {
                if (this.Toggle)
                    m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_TOGGLE_COLOR;
                else
                    m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;

                switch (this.TouchState)
                {
                    case HyTouchState.MOVE:
                        m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
                        break;
                    case HyTouchState.DOWN:
                        m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR;
                        break;
                    case HyTouchState.UP:
                    if ((this.ImageToggle != null) && (this.Toggle == true))
                        {
                            oGraphic.DrawImage(this.ImageToggle, new RectangleF(this.LocationF, new SizeF(this.ImageToggle.Width, this.ImageToggle.Height)));
                            isOn = true;
                        }
                        break;
                }
            }

            if (isOn)
            {
                foreach (HyNode child in this.Child)
                {
                    child.RenderNode(oGraphic);
                }
            }
            else
            {
                base.RenderNode(oGraphic);
            }
        }

        public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
        {
            if (eState == HyTouchState.UP)
            {
                this.Toggle = !this.Toggle;
            }
            return base.HandleTouchEvent(eState, x, y);
        }
    }
}
