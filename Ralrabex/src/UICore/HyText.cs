/*
 * Paints one string inside a toolbar node, and returns false for every touch event passed to it.
 * The setters for text, font name, size and alignment each report through OnPrepertyChanged. The
 * two alignment setters also update one shared StringFormat, which is the only alignment source
 * RenderNode reads. Rendering fills the background, then draws the text in a box that depends on
 * the grandparent group's orientation, then renders the children.
 */
using System;
using System.Drawing;

namespace Ralrabex.UICore
{
    class HyText : HyNode
    {
        private Color m_FontColor;
        private string m_TextFont;
        private int m_FontSize;
        private StringAlignment m_HAligment;
        private StringAlignment m_VAligment;
        /// <summary>
        /// Created once in the constructor and reused on every draw; it holds the current
        /// horizontal and vertical alignment.
        /// </summary>
        private StringFormat m_StringFormat;
        private string m_Text;

        /// <summary>
        /// Defaults are visible, empty text, the theme font and medium toolbar size and colour, a
        /// transparent background, and centring in both directions.
        /// </summary>
        internal HyText(HyToolBarManager oContext) : base(oContext)
        {
            Visible = true;
            m_Text = "";
            m_TextFont = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.FONT_NAME;
            m_FontSize = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_SIZE_MEDIUM;
            m_FontColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
            BGColor = Color.Transparent;

            m_HAligment = StringAlignment.Center;
            m_VAligment = StringAlignment.Center;

            // Seeding the format here means text drawn before any alignment setter runs is still
            // centred.
            m_StringFormat = new StringFormat();
            m_StringFormat.Alignment = m_HAligment;
            m_StringFormat.LineAlignment = m_VAligment;
        }

        internal string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                // The flag is computed before assignment. The notification fires on every set,
                // even when the value is equal, and the flag lets listeners ignore no-op writes.
                bool bChanged = (m_Text != value);
                m_Text = value;
                OnPrepertyChanged(this, "Text", typeof(string), value, bChanged);
            }
        }

        public String Font
        {
            get
            {
                return m_TextFont;
            }
            set
            {
                bool bChanged = (m_TextFont != value);
                m_TextFont = value;
                OnPrepertyChanged(this, "Font", typeof(string), value, bChanged);
            }
        }

        public int FontSize
        {
            get
            {
                return m_FontSize;
            }
            set
            {
                bool bChanged = (m_FontSize != value);
                m_FontSize = value;
                OnPrepertyChanged(this, "FontSize", typeof(Int32), value, bChanged);
            }
        }
        
        public Color FontColor
        {
            get
            {
                return m_FontColor;
            }
            set
            {
                // This setter sends no property-change notification. The new colour is picked up
                // by the next RenderNode call.
                m_FontColor = value;       
            }
        } 
        
        public StringAlignment VAligment
        {
            get
            {
                return m_VAligment;
            }
            set
            {
                bool bChanged = (m_VAligment != value);
                m_VAligment = value;
                // Alignment takes effect only through this StringFormat, because RenderNode never
                // reads m_VAligment directly.
                m_StringFormat.LineAlignment = m_VAligment;
                OnPrepertyChanged(this, "VAligment", typeof(StringAlignment), value, bChanged);
            }

        }
        public StringAlignment HAligment
        {
            get
            {
                return m_HAligment;
            }

            set
            {
                bool bChanged = (m_HAligment != value);
                m_HAligment = value;
                m_StringFormat.Alignment = m_HAligment;
                OnPrepertyChanged(this, "HAligment", typeof(StringAlignment), value, bChanged);
            }
        }

        /// <summary>
        /// Wraps the bitmap in a Graphics that is disposed once the Graphics overload has drawn
        /// into it.
        /// </summary>
        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics g = Graphics.FromImage(oBitmap))
            {
                RenderNode(g);
            }
        }

        public override void RenderNode(Graphics oGraphic)
        {
            // The return comes before the child loop, so a hidden node also hides its children.
            if (!Visible)
            {
                return;
            }

            // The fill uses the unadjusted Location and Size, even where the text box is shifted
            // or enlarged. The default Transparent colour leaves pixels unchanged under the
            // default compositing mode.
            using (Brush backBrush = new SolidBrush(BGColor))
            {
                oGraphic.FillRectangle(backBrush, new Rectangle(Location, Size));
            }

            // The family comes from the HyFontManager instance, and the size is m_FontSize in the
            // theme's unit.
            using (Font textFont = new Font(HyFontManager.GetInstance().GetFontFamily(), m_FontSize, FontStyle.Regular, Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.FONT_SIZE_UNIT))
            {
                Brush forBrush = new SolidBrush(FontColor);

                // The grandparent must be a HyNodeGroup, or this cast throws InvalidCastException.
                HyNodeGroup oGroup = (HyNodeGroup)Parent.Parent;

                oGraphic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                // When the group is not Vertical, the text box is shifted by the theme
                // offsets and grown in both dimensions. When it is Vertical, only the width grows.
                // For example, a width of 40 with an expand width of 10 gives 50.
                if (oGroup.NodeOrientation != HyNodeOrientation.Vertical)
                {
                    // With a location of (10,5) and offsets of (2,1), the box starts at (12,6).
                    PointF oLocation = new PointF(LocationF.X + Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_TEXT_OFFSET_X, LocationF.Y + Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_TEXT_OFFSET_Y);
                    SizeF oSize = new SizeF(SizeF.Width + Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_TEXT_EXPAND_SIZE_WIDTH, SizeF.Height + Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_TEXT_EXPAND_SIZE_HEIGHT);
                    oGraphic.DrawString(Text, textFont, forBrush, new RectangleF(oLocation, oSize), m_StringFormat);
                }
                else
                {
                    // In a vertical group the box keeps the node's own position and height.
                    SizeF oSize = new SizeF(SizeF.Width + Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_TEXT_EXPAND_SIZE_WIDTH, SizeF.Height);
                    oGraphic.DrawString(Text, textFont, forBrush, new RectangleF(LocationF, oSize), m_StringFormat);
                }

                forBrush.Dispose();
            }

            // Children are drawn after the text, so they paint over it.
            foreach (HyNode oNode in Child)
            {
                oNode.RenderNode(oGraphic);
            }

        }

         public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
         {
             return false;
         }

    }
}
