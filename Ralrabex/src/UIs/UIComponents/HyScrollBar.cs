/*
 * Draws a horizontal scroll bar into an offscreen bitmap that OnPaint copies to the screen: a flat
 * bar, a thumb image and the value as a percentage. Value changes go through SetScrollValue, which
 * clamps the value, moves the call to the UI thread if needed, redraws and raises
 * EventScrollValueChanged. Mouse wheel, press, drag and release handlers update a small thumb
 * state machine and call SetScrollValue. The bitmap is created on Resize, and RefreshContent draws
 * nothing until UpdateTheme has loaded both thumb images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Ralrabex.UICore;
using Velvovik.WinFormsUI;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UIs.UIComponents
{
    public class HyScrollBar : UserControl
    {
        /// <summary>
        /// Invoked with this control, the previous value and the new value, and only when the value
        /// actually changed and notification was requested.
        /// </summary>
        public ScrollValueChanged EventScrollValueChanged;

        /// <summary>
        /// Inset applied on every side of the client area to form m_DrawRect.
        /// </summary>
        private static int    DRAW_MARGINE = 3;
        private int           FLAT_HEIGHT = 10;
        /// <summary>
        /// Left offset of the flat bar inside m_DrawRect; the bar's width shrinks by the same
        /// amount.
        /// </summary>
        private int           FLAT_H_MARGINE = HyTempGraphic.TEMP_AREA_WIDTH - 5;
        /// <summary>
        /// -1 means "recompute on the next DrawThumb"; OnResize resets it to -1.
        /// </summary>
        private int           THUMB_V_MARGINE = -1;
        private Color         m_BackColor = Color.Transparent;
        private Bitmap        m_Bitmap = null;
        private Image         m_ImgThumbNormal = null;
        private Image         m_ImgThumbFocus = null;
        private Font          m_Font;
        /// <summary>
        /// True only when both thumb images loaded; RefreshContent skips drawing otherwise.
        /// </summary>
        private bool          ReadyResource = false;
        private Brush         m_FlatBrush;
        private Rectangle     m_FlatRect;
        private Rectangle     m_ThumbRect;
        private Rectangle     m_DrawRect;

        /// <summary>
        /// Set by a press on the thumb while it is not hovered; a drag then applies only after a
        /// vertical move of at least 5 pixels.
        /// </summary>
        private bool          m_IsSelectedThumb = false;
        /// <summary>
        /// Press point, already shifted by WorldToLocal into m_DrawRect coordinates.
        /// </summary>
        private Point         m_PrevPick = new Point(0, 0);
        private int           m_Value;
        private int           m_MaxValue;

        /// <summary>
        /// NONE when idle, MOVE while the pointer hovers the thumb, DOWN when a press began on a
        /// hovered thumb.
        /// </summary>
        private HyTouchState  m_ThumbState = HyTouchState.NONE;

        private IContainer    components = null;

        public HyScrollBar()
        {
            InitializeComponent();
            UpdateTheme();
            InitializeControlStyle();
            InitializeMember();
        }

        private void InitializeMember()
        {
            m_MaxValue = 0;
            m_Value    = 0;
        }

        /// <summary>
        /// Setting it rebuilds the layout and redraws the bitmap, but it neither clamps the current
        /// Value nor calls Invalidate, so the change shows on the next paint.
        /// </summary>
        public int MaxValue
        {
            set
            {
                m_MaxValue = value;
                UpdateLayout();
                RefreshContent();
            }
            get
            {
                return m_MaxValue;
            }
        }

        public int Value
        {
            get
            {
                return m_Value;
            }
        }

        /// <summary>
        /// Only blits the prepared bitmap; nothing is drawn here directly.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics oGraphic = e.Graphics;
            {
                if(m_Bitmap != null)
                {
                    oGraphic.DrawImage(m_Bitmap, 0, 0);
                }
            }
        }

        /// <summary>
        /// Background erase is skipped; the bitmap, sized to the control, covers the client area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            ///Non Operation
        }

        private void DrawThumb(Graphics oGraphic)
        {
            // Returning early for MaxValue below 1 also prevents a division by zero in the
            // percentage and in GenerateValueToPoint.
            if(MaxValue < 1)
                return;

            Image oThumb = null;
            if(m_ThumbState == HyTouchState.NONE)
                oThumb = m_ImgThumbNormal;
            else
                oThumb = m_ImgThumbFocus;

            Point oPt = GenerateValueToPoint(m_Value);
            if (-1 == THUMB_V_MARGINE)
            {
                THUMB_V_MARGINE = (int)(m_FlatRect.Top + FLAT_HEIGHT / 2f - m_ImgThumbNormal.Height / 2f);
            }
            // The thumb is half the image's width and its full height; its size comes from the
            // normal image even when the focus image is drawn.
            m_ThumbRect = new Rectangle(oPt, new Size((int)(m_ImgThumbNormal.Width * 0.5f), m_ImgThumbNormal.Height));
            oGraphic.DrawImage(oThumb, m_ThumbRect);


            {
                // Example: Value 25 with MaxValue 200 gives "12.50".
                string strPercent = string.Format("{0:F2}", ((float)Value / (float)MaxValue) * 100.0f);
                using (Brush strBrush = new SolidBrush(HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR))
                {
                    Point strPos = new Point(m_ThumbRect.Left + 10, m_ThumbRect.Top - 1);
                    oGraphic.DrawString(strPercent, m_Font, strBrush, strPos.X, strPos.Y);
                }
            }
        }

        private void DrawFlat(Graphics oGraphic)
        {
            oGraphic.FillRectangle(m_FlatBrush, m_FlatRect);
        }

        private void RefreshContent()
        {
            if(m_Bitmap == null || ReadyResource == false)
                return;

            using(Graphics oGraphic = Graphics.FromImage(m_Bitmap))
            {
                oGraphic.Clear(m_BackColor);

                DrawFlat(oGraphic);
                DrawThumb(oGraphic);
            }
        }

        /// <summary>
        /// Loads the images only if the files exist, so a missing file leaves the previous image
        /// (or null) in place.
        /// </summary>
        public void UpdateTheme()
        {
            string strResourcePath = System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath, HyMiretoConstant.RESOURCE_ICON_ETC_DIR), "temperature");

            m_BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;

            string strImgPath = System.IO.Path.Combine(strResourcePath, "scrol_flatl_normal.png");
            if(System.IO.File.Exists(strImgPath))
                m_ImgThumbNormal = Image.FromFile(strImgPath);

            strImgPath = System.IO.Path.Combine(strResourcePath, "scrol_flatl_pressed.png");
            if(System.IO.File.Exists(strImgPath))
                m_ImgThumbFocus = Image.FromFile(strImgPath);

            m_FlatBrush = new SolidBrush(HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR);

            m_Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 7, FontStyle.Regular);

            ReadyResource = (m_ImgThumbNormal != null && m_ImgThumbFocus != null);
        }

        private void UpdateLayout()
        {
            // Example: a 594x116 client area gives m_DrawRect at (3,3) sized 588x110, and the flat
            // bar is vertically centred in it at Y 3 + (110 - 10) / 2 = 53.
            m_DrawRect = new Rectangle(new Point(ClientRectangle.Left + DRAW_MARGINE, ClientRectangle.Top + DRAW_MARGINE), new Size(ClientRectangle.Width - DRAW_MARGINE * 2, ClientRectangle.Height - DRAW_MARGINE * 2));
            m_FlatRect = new Rectangle(new Point(m_DrawRect.Left + FLAT_H_MARGINE, m_DrawRect.Top + (m_DrawRect.Height - FLAT_HEIGHT) / 2), new Size(m_DrawRect.Width - FLAT_H_MARGINE, FLAT_HEIGHT));
        }

        /// <summary>
        /// The X is the value's share of the flat width, raised to at least the flat's left edge;
        /// example: width 400, MaxValue 200, value 50 gives X 100.
        /// </summary>
        private Point GenerateValueToPoint(int nValue)
        {
            if(nValue < 0 || MaxValue < 0)
                return new Point(m_FlatRect.Left, m_FlatRect.Top);
            
            float fValue = ((float) m_FlatRect.Width / (float) MaxValue) * nValue;
            
            if(fValue < m_FlatRect.Left)
                fValue = m_FlatRect.Left;

            return new Point((int)fValue, m_FlatRect.Top);
        }

        private void InitializeControlStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            this.MouseWheel += new MouseEventHandler(this.OnMouseWheel);
            this.MouseDown  += new MouseEventHandler(this.OnMouseDown);
            this.MouseMove  += new MouseEventHandler(this.OnMouseMove);
            this.MouseUp    += new MouseEventHandler(this.OnMouseUp);
        }

        /// <summary>
        /// Clamps to [0, MaxValue], e.g. -3 becomes 0 and 250 with MaxValue 200 becomes 200, then
        /// runs _SetScrollStep, queued with BeginInvoke from other threads.
        /// </summary>
        public void SetScrollValue(int nValue, bool noti = true)
        {
            if(nValue < 0)
                nValue = 0;
            else if(nValue > m_MaxValue)
                nValue = m_MaxValue;

            if (InvokeRequired)
            {
                this.BeginInvoke(new Action<int, bool>(this._SetScrollStep), nValue, noti);
                return;
            }

            _SetScrollStep(nValue, noti);
        }

        private void _SetScrollStep(int nValue, bool noti)
        {
            // The old value is kept first so the event can report both values.
            int nPrevValue = m_Value;
            bool isChanged = false;
            if (m_Value != nValue) isChanged = true;
            m_Value = nValue;
            UpdateLayout();
            RefreshContent();
            Invalidate();
            if (noti && isChanged && EventScrollValueChanged != null) EventScrollValueChanged(this, nPrevValue, m_Value);
        }

        /// <summary>
        /// Maps a local X to a value by the ratio MaxValue / flat width; example: X 150, MaxValue
        /// 200, width 300 gives 100. The result is clamped later by SetScrollValue.
        /// </summary>
        private int CalcCurrentValue(Point pos)
        {
            return (int)((float)pos.X * (float)m_MaxValue / m_FlatRect.Width);
        }

        private Point WorldToLocal(Point oWorld)
        {
            return new Point(oWorld.X - m_DrawRect.Location.X, oWorld.Y - m_DrawRect.Location.Y);
        }

        private void OnResize(object sender, EventArgs e)
        {
            // Bitmap rejects zero or negative dimensions, so minimized or collapsed sizes are
            // ignored.
            if(Width <= 0 || Height <= 0)
                return;

            if(m_Bitmap != null)
            {
                m_Bitmap.Dispose();
                m_Bitmap = null;
            }
            m_Bitmap = new Bitmap(Width, Height);
            THUMB_V_MARGINE = -1;
            UpdateLayout();
            RefreshContent();
            Invalidate();
        }

        /// <summary>
        /// Each wheel notch moves one step; a Delta of zero or less steps down. SetScrollValue
        /// keeps the result in range.
        /// </summary>
        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            if(e.Delta > 0 )
                SetScrollValue(m_Value + 1);
            else
                SetScrollValue(m_Value - 1);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            m_PrevPick = WorldToLocal(e.Location);

            // A press on a hovered thumb starts direct dragging; a press on the thumb without
            // hover state only marks it selected.
            if(m_ThumbRect.Contains(m_PrevPick) && m_ThumbState == HyTouchState.MOVE)
            {
                m_ThumbState = HyTouchState.DOWN;
            }
            else if(m_ThumbRect.Contains(m_PrevPick))
            {
                m_IsSelectedThumb = true;
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point oMovePt = WorldToLocal(e.Location);

            if(m_ThumbState == HyTouchState.DOWN)
            {
                int nNextValue = CalcCurrentValue(oMovePt);
                SetScrollValue(nNextValue);
            }
            else if(m_IsSelectedThumb == true)
            {
                // Example: press at Y 20, move to Y 23 is ignored; move to Y 26 applies the drag.
                if(Math.Abs(m_PrevPick.Y - oMovePt.Y) < 5)
                    return;

                int nNextValue = CalcCurrentValue(oMovePt);
                SetScrollValue(nNextValue);
            }
            else
            {
                // Hover tracking only redraws, so the thumb can switch between the normal and
                // pressed images.
                if (m_ThumbRect.Contains(oMovePt))
                    m_ThumbState = HyTouchState.MOVE;
                else
                    m_ThumbState = HyTouchState.NONE;

                RefreshContent();
                Invalidate();
            }
        }

        /// <summary>
        /// Any release ends dragging and selection and redraws the thumb with the normal image.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            m_ThumbState = HyTouchState.NONE;
            m_IsSelectedThumb = false;

            RefreshContent();
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooks Resize here, which is the only place m_Bitmap gets created.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(10F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "HyScrollBar";
            this.Size = new Size(594, 116);
            this.Resize += new EventHandler(this.OnResize);
            this.ResumeLayout(false);
        }
    }
}
