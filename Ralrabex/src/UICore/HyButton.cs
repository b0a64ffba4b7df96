/*
 * Draws a toolbar button node whose look follows its touch state and enabled flag, and reports a
 * touch release to subscribers. HandleTouchEvent stores the touch state, and the next RenderNode
 * pass reads it to choose an image or a fallback fill, then draws children on top. Setting
 * ImageNormal or Enable goes through OnPrepertyChanged with a flag saying whether the value really
 * changed, so subclasses can react. ChangeEnabledStateWithNoEventFire skips that path.
 */
using System;
using System.Drawing;
using Velvovik.WinFormsUI.Profile;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Ralrabex.UICore 
{
    public class HyButton : HyNode
    {
        /// <summary>
        /// Backing field for Enable. ChangeEnabledStateWithNoEventFire writes it directly so that
        /// no property-changed notification is raised.
        /// </summary>
        private bool m_Enable;
        private System.Drawing.Bitmap m_ImageNormal;

        public event HyButtonEventHandler ButtonEventHandler;
        public delegate void HyButtonEventHandler(HyButton sender, HyTouchState eState, int xPos, int yPos);

        internal HyButton(HyToolBarManager oContext) : base(oContext) 
        {
            this.Visible = true;
            this.ImageNormal = null; 
            this.ImageClick = null;
            this.ImageFocus = null;
            
            this.Pickable = true;
            // m_Enable starts false, so this raises OnPrepertyChanged with changed true. A
            // subclass override runs here, before its own constructor body, while its fields are
            // still unset.
            this.Enable = true;
            this.ButtonAction = HyButtonAction.NONE;
        }

        #region Properties
        internal Bitmap ImageNormal 
        { 
            get { return this.m_ImageNormal; }
            set 
            {
                // Bitmap has no == overload, so this compares references. Assigning the same
                // instance reports changed false, while a different instance with identical pixels
                // reports true.
                bool changed = !(this.m_ImageNormal == value);
                this.m_ImageNormal = value;
                OnPrepertyChanged(this, "ImageNormal", typeof(System.Drawing.Bitmap), value, changed);
            }
        }
        /// <summary>
        /// When this is left null and the button is disabled, RenderNode fills it with a grayscale
        /// copy of ImageNormal.
        /// </summary>
        internal Bitmap ImageDisable { get; set; }
        internal Bitmap ImageClick { get; set; }
        internal Bitmap ImageFocus { get; set; }

        internal HyButtonAction ButtonAction
        {
            get;
            set;
        }

        internal bool Enable
        {
            get { return m_Enable; }
            set 
            {
                bool changed = !(this.m_Enable == value);
                this.m_Enable = value;
                OnPrepertyChanged(this, "Enable", typeof(System.Boolean), value, changed);
            }
        }
        #endregion

        #region Rendering
        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics g = Graphics.FromImage(oBitmap))
            {
                this.RenderNode(g);
            }
        }

        /// <summary>
        /// Paints the background over Location and Size first, then an image chosen by state. Each
        /// image is drawn at its own pixel size from LocationF rather than scaled to the node, so a
        /// larger image extends past the background.
        /// </summary>
        public override void RenderNode(Graphics oGraphic)
        {
            if(!this.Visible) return;

            using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(this.BGColor))
            {
                oGraphic.FillRectangle(brush, new System.Drawing.Rectangle(this.Location, this.Size));  
            }

            if (Enable)
            {
                // UP draws ImageNormal or only the background. When their image is missing, MOVE
                // falls back to a DarkGray fill and DOWN to a LightBlue fill. Any other state
                // draws only the background.
                switch (this.TouchState)
                {
                    case HyTouchState.UP:
                        if (ImageNormal != null)
                        {
                            oGraphic.DrawImage(ImageNormal, new System.Drawing.RectangleF(this.LocationF, new SizeF(ImageNormal.Width, ImageNormal.Height)));
                        }
                        break;
                    case HyTouchState.MOVE:
                        if (ImageFocus != null)
                        {
                            oGraphic.DrawImage(ImageFocus, new System.Drawing.RectangleF(this.LocationF, new SizeF(ImageFocus.Width, ImageFocus.Height)));
                        }
                        else
                        {
                            using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.DarkGray))
                            {
                                oGraphic.FillRectangle(brush, new System.Drawing.Rectangle(this.Location, this.Size));
                            }
                        }
                        break;
                    case HyTouchState.DOWN:
                        if (ImageClick != null)
                        {
                            oGraphic.DrawImage(ImageClick, new System.Drawing.RectangleF(this.LocationF, new SizeF(ImageClick.Width, ImageClick.Height)));
                        }
                        else
                        {
                            using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.LightBlue))
                            {
                                oGraphic.FillRectangle(brush, new System.Drawing.Rectangle(this.Location, this.Size));
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // The gray copy is made once and kept in ImageDisable for later disabled renders.
                // With no ImageNormal, a disabled button shows only its background.
                if (ImageDisable == null && ImageNormal != null)
                {
                    ImageDisable = HyButton.MakeGrayscale3(ImageNormal);
                }

                if (ImageDisable != null)
                {
                    oGraphic.DrawImage(ImageDisable, new System.Drawing.RectangleF(this.LocationF, new SizeF(ImageDisable.Width, ImageDisable.Height)));
                }
 
            }

            // Children are drawn after the button image so they appear on top. They are drawn even
            // while the button is disabled.
            foreach (HyNode childNode in this.Child)
            {
                childNode.RenderNode(oGraphic);
            }
        }
        #endregion

        #region Api
        /// <summary>
        /// Sets the flag without calling OnPrepertyChanged, so overrides that react to an Enable
        /// change are not run by this call.
        /// </summary>
        public void ChangeEnabledStateWithNoEventFire(bool bEnabled) 
        {
            m_Enable = bEnabled;
        }

        /// <summary>
        /// Returns a new bitmap of the same size in which red, green and blue are each replaced by
        /// one weighted sum of the three, with alpha kept. For example, a pure red pixel (255, 0,
        /// 0) becomes about 76 in every channel, since 0.3 × 255 ≈ 76. The original bitmap is left
        /// unchanged.
        /// </summary>
        public static Bitmap MakeGrayscale3(Bitmap original)
        {
            //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image
            Graphics g = Graphics.FromImage(newBitmap);

            //create the grayscale ColorMatrix
            ColorMatrix colorMatrix = new ColorMatrix(new float[][]
               {
                   new float[] {.3f, .3f, .3f, 0, 0},
                   new float[] {.59f, .59f, .59f, 0, 0},
                   new float[] {.11f, .11f, .11f, 0, 0},
                   new float[] {0, 0, 0, 1, 0},
                   new float[] {0, 0, 0, 0, 1}
               });

            //create some image attributes
            ImageAttributes attributes = new ImageAttributes();

            //set the color matrix attribute
            attributes.SetColorMatrix(colorMatrix);

            //draw the original image on the new image
            //using the grayscale color matrix
            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
               0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

            g.Dispose();

            return newBitmap;
        }

        /// <summary>
        /// Records the state for the next render even when the button is disabled. The handler
        /// fires only on UP while Enable is true. Returns true for every state.
        /// </summary>
        public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
        {
            TouchState = eState;

            if (Enable && ButtonEventHandler != null)
            {
                if (HyTouchState.UP == eState)
                {
                    ButtonEventHandler(this, eState, x, y);
                }
            }

            return true;
        }
        #endregion
    }
}
