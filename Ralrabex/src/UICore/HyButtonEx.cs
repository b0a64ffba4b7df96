/*
 * Extends the toolbar button with a text label child placed below or beside the icon and sized
 * from the toolbar's size setting. The constructor creates the label, applies the size-dependent
 * font, visibility and margin in UpdateSize, then lays the label out in UpdateTextTransformation.
 * Changes to size, position or orientation re-run that layout. The label color follows Enable
 * through OnPrepertyChanged and the touch state through RenderNode.
 */
using Ralrabex;
using Velvovik.WinFormsUI.Profile;
using System;
using System.Drawing;

namespace Ralrabex.UICore
{
    class HyButtonEx : HyButton
    {
        /// <summary>
        /// Null until partway through the constructor, which is why UpdateTextTransformation and
        /// OnPrepertyChanged check it before use.
        /// </summary>
        protected HyText m_TextNode;
        /// <summary>
        /// Pixel gap between the icon area and the label. UpdateSize sets it to 2 for LARGE and to
        /// 0 for the other sizes.
        /// </summary>
        private int m_TextMargine;
        private HyTextOrientation m_TextOritentation;

        internal HyButtonEx(HyToolBarManager oContext) : base(oContext) 
        {
            // m_TextNode does not exist yet, so the layout call in the setter returns at once. The
            // real layout runs at the end of the constructor.
            this.TextOritentation = HyTextOrientation.Vertical;

            // Initailize the text node
            m_TextNode = new HyText(m_Context);
            m_TextNode.Text = "Title";

            m_TextNode.BGColor = Color.Transparent;
            m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
            this.AddChild(m_TextNode);

            // Must come before the layout call, which reads FontSize and m_TextMargine.
            this.UpdateSize(oContext.ToolStripSize);

            this.UpdateTextTransformation();
        }

        /// <summary>
        /// An unrecognised size leaves margin, font and visibility unchanged but still resizes the
        /// node.
        /// </summary>
        internal void UpdateSize(HyToolStripSize eSize)
        {
            switch (eSize)
            {
                case HyToolStripSize.SMALL:
                    {
                        this.m_TextMargine = 0;
                        m_TextNode.FontSize = HyMiretoConstant.Theme.TOOL_BAR_FONT_SIZE_SMALL;
                        m_TextNode.Visible = !HyMiretoConstant.Theme.TOOL_BAR_BUTTON_SMALL_TEXT_HIDE;
                    }
                    break;
                case HyToolStripSize.MEDIUM:
                    {
                        this.m_TextMargine = 0;
                        m_TextNode.FontSize = HyMiretoConstant.Theme.TOOL_BAR_FONT_SIZE_MEDIUM;
                        m_TextNode.Visible = !HyMiretoConstant.Theme.TOOL_BAR_BUTTON_MEDIUM_TEXT_HIDE;
                    }
                    break;
                case HyToolStripSize.LARGE:
                    {
                        this.m_TextMargine = 2;
                        m_TextNode.FontSize = HyMiretoConstant.Theme.TOOL_BAR_FONT_SIZE_LARGE;
                        m_TextNode.Visible = !HyMiretoConstant.Theme.TOOL_BAR_BUTTON_LARGE_TEXT_HIDE;
                    }
                    break;
                default:
                    break;
            }

            Size size = GetSizeByTooStripSize(eSize);
            SetSize(size.Width, size.Height);
        }

        #region Properties
        internal HyTextOrientation TextOritentation 
        {
            get { return this.m_TextOritentation; }
            set 
            {
                this.m_TextOritentation = value; 
                this.UpdateTextTransformation();
            }
        }

        internal string Text 
        {
            get { return m_TextNode.Text; }
            set { m_TextNode.Text = value; } 
        }

        /// <summary>
        /// Extends the node's own size by the label and the margin along the orientation. For
        /// example, a 32×32 node with a vertical label 40 pixels tall and margin 2 gives a 32×74
        /// rectangle at Location.
        /// </summary>
        internal override Rectangle VisibleRectangle
        {
            get 
            {
                if (TextOritentation == HyTextOrientation.Horizontal)
                {
                    return new Rectangle(Location, new Size(GetWidth() + m_TextNode.GetWidth() + m_TextMargine, GetHeight()));
                }
                else 
                {
                    return new Rectangle(Location, new Size(GetWidth(), GetHeight() + m_TextNode.GetHeight() + m_TextMargine));
                }
            }
        }
        #endregion

        #region Layout and Rendering
        private void UpdateTextTransformation()
        {
            if (m_TextNode == null) return;

            // In the horizontal layout the label sits right of the icon at x equal to the icon
            // width. It is as tall as the button, and its width comes from the theme for each
            // size.
            if (this.TextOritentation == HyTextOrientation.Horizontal)
            {
                m_TextNode.HAligment = System.Drawing.StringAlignment.Near;
                m_TextNode.VAligment = System.Drawing.StringAlignment.Center;
                int width = GetDropDownTextWidth(m_Context.ToolStripSize);
                m_TextNode.SetSize(width , this.GetHeight());
                m_TextNode.SetPosition(GetSizeByTooStripSize(m_Context.ToolStripSize).Width, 0);
            }
            else 
            {
                // In the vertical layout the numeric value of ToolStripSize serves as both the
                // label width and the icon height. The label is FontSize × 4 tall and starts below
                // the icon plus the margin, so a value of 32 with margin 2 places it at y = 34.
                // HAligment is left unchanged.
                m_TextNode.VAligment = System.Drawing.StringAlignment.Near;
                m_TextNode.SetSize((int)m_Context.ToolStripSize, m_TextNode.FontSize * 4);
                m_TextNode.SetPosition(0, (int)m_Context.ToolStripSize + m_TextMargine);
            }
        }

        /// <summary>
        /// Any size other than the three known ones returns 0, which gives a zero-width label.
        /// </summary>
        private int GetDropDownTextWidth(HyToolStripSize eToolStripSize) 
        {
            switch (eToolStripSize)
            {
                case HyToolStripSize.SMALL:
                    {
                        return HyMiretoConstant.Theme.TOOL_BAR_DROPDOWN_TEXT_WIDTH_SMALL;
                    }
                case HyToolStripSize.MEDIUM:
                    {
                        return HyMiretoConstant.Theme.TOOL_BAR_DROPDOWN_TEXT_WIDTH_MEDIUM;
                    }
                case HyToolStripSize.LARGE:
                    {
                        return HyMiretoConstant.Theme.TOOL_BAR_DROPDOWN_TEXT_WIDTH_LARGE;
                    }
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The label's height and offsets are derived from the button, so the layout is rebuilt.
        /// </summary>
        public override void OnSizeChanged(int width, int height)
        {
            this.UpdateTextTransformation();
        }

        public override void OnPositionChanged(int x, int y)
        {
            this.UpdateTextTransformation();
        }

        /// <summary>
        /// Base handling runs first. The color then changes only on a real change of Enable, so
        /// assigning the same value keeps a touch-state color. The first notification, raised from
        /// the base constructor, finds m_TextNode null and is skipped.
        /// </summary>
        public override void OnPrepertyChanged(object sender, string name, Type oType, object oValue, bool bChanged)
        {
            base.OnPrepertyChanged(sender, name, oType, oValue, bChanged);
            if (bChanged && m_TextNode != null && name.Equals("Enable"))
            {
                if ((bool)oValue == false)
                {
                    m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_DISABLED_COLOR;
                }
                else
                {
                    m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
                }
            }
        }

        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics g = Graphics.FromImage(oBitmap))
            {
                this.RenderNode(g);
            }
        }

        /// <summary>
        /// The label color is set before base.RenderNode draws the children, so this pass already
        /// shows the color for the current state. HOLD keeps the last color, UP and unknown states
        /// use the normal color, and a disabled button always uses the disabled color.
        /// </summary>
        public override void RenderNode(Graphics oGraphic)
        {
            if (!this.Visible) return;

            //Set font color
            if (Enable)
            {
                switch (this.TouchState)
                {
                    case HyTouchState.DOWN:
                        m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR;
                        break;
                    case HyTouchState.MOVE:
                        m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
                        break;
                    case HyTouchState.HOLD:
                        break;
                    case HyTouchState.UP:
                    default:
                        m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
                        break;
                }
            }
            else 
            {
                m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_DISABLED_COLOR;
            }

            //Render base
            base.RenderNode(oGraphic);
        }
        #endregion



    }
}
