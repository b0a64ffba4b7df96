/*
 * Draws a horizontal value picker into an offscreen bitmap and lets the user change its integer
 * value, from 0 to MaxValue, with the mouse wheel or by dragging the thumb. A resize recreates the
 * bitmap and layout rectangles, and each later change redraws the bar, the marks and the thumb
 * into that bitmap, so OnPaint only copies it to the screen. DrawMarking has to run before
 * DrawThumb because it fills the list of mark positions that the thumb is placed on. Value changes
 * go through SetTrackValue, which clamps the value, moves to the UI thread when needed and raises
 * EventTrackValueChanged with the old and new values.
 */
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    public class HyTrackBar : UserControl
    {
        /// <summary>
        /// Offscreen surface that RefreshContent draws into and OnPaint copies; it is null until
        /// the first Resize event and is replaced on every resize.
        /// </summary>
        private Bitmap m_Bitmap;
        private Image m_ImgThumbNormal;
        private Image m_ImgThumbFocus;
        private Image m_ImgMarkingBig;
        private Image m_ImgMarkingNormal;

        /// <summary>
        /// True only when all four images loaded; RefreshContent draws nothing while it is false.
        /// </summary>
        private bool ReadyResource;

        /// <summary>
        /// Pixel insets: the draw area sits DRAW_MARGINE inside the client area, and the flat bar
        /// sits FLAT_H_MARGINE inside the draw area on the left and right.
        /// </summary>
        private int DRAW_MARGINE = 3;
        private int FLAT_HEIGHT = 3;
        private int FLAT_H_MARGINE = 3;
        /// <summary>
        /// -1 means not yet computed; DrawThumb fills it on its next call and OnResize resets it to
        /// -1.
        /// </summary>
        private int THUMB_V_MARGINE = -1;
        private int MARKING_V_MARGINE = 5;

        private Brush m_FlatBrush;
        private Rectangle m_FlatRect;
        private Rectangle m_ThumbRect;
        private Rectangle m_DrawRect;

        private bool m_IsSelectedThumb;
        private Color m_BackColor = Color.Transparent;
        /// <summary>
        /// One position per value from 0 to MaxValue, rebuilt by each DrawMarking call and indexed
        /// by value in GenerateValueToPoint.
        /// </summary>
        private List<PointF> m_MarkingSet;
        /// <summary>
        /// Press point relative to the draw area's origin, kept so OnMouseMove can measure vertical
        /// travel from it.
        /// </summary>
        private Point m_PrevPick = new Point(0, 0);
        public TrackValueChanged EventTrackValueChanged;

        private int m_Value;
        private int m_MaxValue;

        /// <summary>
        /// NONE when the pointer is off the thumb, MOVE while hovering over it, and DOWN once it is
        /// pressed while hovering, which starts a drag.
        /// </summary>
        private HyTouchState m_ThumbState;

        public HyTrackBar()
        {
            InitializeComponent();

            UpdateTheme();
            InitializeControlStyle();
            InitializeMember();
        }

        private void InitializeMember()
        {
            m_MarkingSet = new List<PointF>();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics oGraphics = e.Graphics;
            {
                // The bitmap is null until the first resize, so early paints draw nothing.
                if (m_Bitmap != null)
                {
                    oGraphics.DrawImage(m_Bitmap, 0, 0);
                }
            }
        }

        /// <summary>
        /// Left empty because the bitmap paints the whole background; with
        /// ControlStyles.AllPaintingInWmPaint this avoids a separate erase pass.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        private void DrawThumb(Graphics oGraphic)
        {
            if (MaxValue < 1)
            {
                return;
            }

            Image oSelected = null;

            // The pressed image is used for both the hover (MOVE) and drag (DOWN) states.
            if (m_ThumbState == HyTouchState.NONE)
            {
                oSelected = m_ImgThumbNormal;
            }
            else
            {
                oSelected = m_ImgThumbFocus;
            }

            PointF oPosition = GenerateValueToPoint(m_Value);

            if (THUMB_V_MARGINE == -1)
            {
                // Centers the thumb image vertically on the flat bar; the result is then added to
                // m_DrawRect.Top below.
                THUMB_V_MARGINE = (int)(m_FlatRect.Top + FLAT_HEIGHT / 2f - m_ImgThumbNormal.Height / 2f);
            }

            // The thumb is centered horizontally on the mark position for the current value,
            // shifted one pixel right; its size always comes from the normal image.
            m_ThumbRect = new Rectangle(
                new Point((int)(oPosition.X - m_ImgThumbNormal.Width / 2f) + 1, m_DrawRect.Top + THUMB_V_MARGINE),
                new Size(m_ImgThumbNormal.Width, m_ImgThumbNormal.Height));

            oGraphic.DrawImage(oSelected, m_ThumbRect);
        }

        private void DrawFlat(Graphics oGraphic)
        {
            oGraphic.FillRectangle(m_FlatBrush, m_FlatRect);
        }

        private void DrawMarking(Graphics oGraphic)
        {
            if (MaxValue < 1)
            {
                return;
            }

            // Splits the bar into MaxValue + 1 parts, so with a 500-pixel bar and MaxValue 4 each
            // step is 100 pixels and the middle index is 2.
            float fPartWidth = ((float)m_FlatRect.Width / (MaxValue + 1));
            int nMarkingCumulativeWidth = 0;

            int nIndexMid = MaxValue / 2;

            m_MarkingSet.Clear();

            for (int i = 0; i <= MaxValue; i++)
            {
                Image oMarking = null;
                // Large marks go at both ends and at the middle index (MaxValue / 2, rounded
                // down), so with MaxValue 4 they land on 0, 2 and 4.
                if (i == 0 || i == MaxValue || i == nIndexMid)
                {
                    oMarking = m_ImgMarkingBig;
                }
                else
                {
                    oMarking = m_ImgMarkingNormal;
                }

                // Each mark's x also moves right by the widths of all earlier marks, and every
                // mark is offset left by half the large mark's width whatever image it uses.
                float fX = m_FlatRect.Left + fPartWidth * i + nMarkingCumulativeWidth - m_ImgMarkingBig.Width / 2.0f;
                float fY = m_FlatRect.Bottom + MARKING_V_MARGINE;

                PointF oPosition = new PointF(fX, fY);
                m_MarkingSet.Add(oPosition);

                oGraphic.DrawImage(oMarking, oPosition);

                nMarkingCumulativeWidth += oMarking.Width;
            }

        }

        public int MaxValue
        {
            get { return m_MaxValue; }
            // Setting this does not clamp the current Value, but it rebuilds the layout and
            // redraws the bitmap.
            set
            {
                m_MaxValue = value;
                UpdateLayout();
                RefreshContent();
            }
        }

        public int Value
        {
            get { return m_Value; }
        }

        private void RefreshContent()
        {
            // Drawing also rebuilds m_MarkingSet, so while it is skipped the mark positions keep
            // their previous contents.
            if (m_Bitmap == null || !ReadyResource)
            {
                return;
            }

            // Clearing to the back color first removes the previous thumb before the bar, marks
            // and thumb are drawn again in order.
            using (Graphics oGraphic = Graphics.FromImage(m_Bitmap))
            {
                oGraphic.Clear(m_BackColor);
                DrawFlat(oGraphic);
                DrawMarking(oGraphic);
                DrawThumb(oGraphic);
            }
        }

        public void UpdateTheme()
        {
            // Images come from a "temperature" folder under the icon resource directory next to
            // the executable.
            string strResourceDir = Path.Combine(Path.Combine(
                Application.StartupPath, HyMiretoConstant.RESOURCE_ICON_ETC_DIR), "temperature");

            m_BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;

            string strResourceName = Path.Combine(strResourceDir, "scroll_normal.png");
            // A missing file leaves the field unchanged, null on the first call, which keeps
            // ReadyResource false.
            if (File.Exists(strResourceName))
            {
                m_ImgThumbNormal = Image.FromFile(strResourceName);
            }

            strResourceName = Path.Combine(strResourceDir, "scroll_pressed.png");
            if (File.Exists(strResourceName))
            {
                m_ImgThumbFocus = Image.FromFile(strResourceName);
            }

            strResourceName = Path.Combine(strResourceDir, "scroll_marking_big.png");
            if (File.Exists(strResourceName))
            {
                m_ImgMarkingBig = Image.FromFile(strResourceName);
            }

            strResourceName = Path.Combine(strResourceDir, "scroll_marking_normal.png");
            if (File.Exists(strResourceName))
            {
                m_ImgMarkingNormal = Image.FromFile(strResourceName);
            }

            m_FlatBrush = new SolidBrush(HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR);

            ReadyResource =
                m_ImgThumbNormal != null
                && m_ImgThumbFocus != null
                && m_ImgMarkingBig != null
                && m_ImgMarkingNormal != null;
        }

        private void UpdateLayout()
        {
            // For the designer size of 668 by 114, the draw area is (3, 3, 662, 108) and the flat
            // bar is (6, 55, 656, 3): it is vertically centered using integer division.
            m_DrawRect = new Rectangle(
                new Point(this.ClientRectangle.Left + DRAW_MARGINE, this.ClientRectangle.Top + DRAW_MARGINE),
                new Size(this.ClientRectangle.Width - DRAW_MARGINE * 2, this.ClientRectangle.Height - DRAW_MARGINE * 2)
                );

            m_FlatRect = new Rectangle(
                new Point(m_DrawRect.Left + FLAT_H_MARGINE, m_DrawRect.Top + (m_DrawRect.Height - FLAT_HEIGHT) / 2),
                new Size(m_DrawRect.Width - FLAT_H_MARGINE * 2, FLAT_HEIGHT));
        }

        private PointF GenerateValueToPoint(int nValue)
        {
            if (nValue < 0)
            {
                // Out-of-range values use the end marks, but the list must already hold MaxValue +
                // 1 entries from DrawMarking.
                return m_MarkingSet[0];
            }

            if (nValue > m_MaxValue)
            {
                return m_MarkingSet[m_MaxValue];
            }

            return m_MarkingSet[nValue];
        }

        private void InitializeControlStyle()
        {
            // UserPaint plus AllPaintingInWmPaint let OnPaint alone draw the control, and
            // ResizeRedraw repaints it on every size change.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            this.MouseWheel += OnMouseWheel;
            this.MouseDown += OnMouseDown;
            this.MouseMove += OnMouseMove;
            this.MouseUp += OnMouseUp;
        }

        private void OnResize(object sender, EventArgs e)
        {
            // A zero width or height cannot back a Bitmap, so a minimized or collapsed control
            // keeps its old bitmap.
            if (this.Width <= 0 || this.Height <= 0)
            {
                return;
            }

            if (m_Bitmap != null)
            {
                m_Bitmap.Dispose();
                m_Bitmap = null;
            }

            // The new bitmap matches the control size, and the thumb offset is reset so it is
            // recomputed against the new layout.
            m_Bitmap = new Bitmap(this.Width, this.Height);

            THUMB_V_MARGINE = -1;

            UpdateLayout();
            RefreshContent();

            this.Invalidate();
        }

        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            // Any delta that is not positive, zero included, steps the value down by one;
            // SetTrackValue clamps the result at both ends.
            if (e.Delta > 0)
            {
                SetTrackValue(m_Value + 1);
            }
            else
            {
                SetTrackValue(m_Value - 1);
            }
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            m_PrevPick = WorldToLocal(e.Location);

            // A press on the thumb while hovering starts a drag; any other press on the thumb only
            // marks it selected.
            if (m_ThumbRect.Contains(m_PrevPick) && m_ThumbState == HyTouchState.MOVE)
            {
                m_ThumbState = HyTouchState.DOWN;
            }
            else if (m_ThumbRect.Contains(m_PrevPick))
            {
                m_IsSelectedThumb = true;
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point oLocation = WorldToLocal(e.Location);

            if (m_ThumbState == HyTouchState.DOWN)
            {
                int nValue = CalcCurrentValue(oLocation);
                SetTrackValue(nValue);
            }
            else if (m_IsSelectedThumb)
            {
                // In the selected-but-not-dragging path, moves are ignored until the pointer has
                // traveled at least 5 pixels vertically from the press point.
                if (Math.Abs(m_PrevPick.Y - oLocation.Y) < 5)
                {
                    return;
                }

                int nValue = CalcCurrentValue(oLocation);
                SetTrackValue(nValue);
            }
            else
            {
                // With no button action in progress, moving only switches the thumb between the
                // hover and normal images, which needs a redraw.
                if (m_ThumbRect.Contains(oLocation))
                {
                    m_ThumbState = HyTouchState.MOVE;
                }
                else
                {
                    m_ThumbState = HyTouchState.NONE;
                }

                RefreshContent();
                this.Invalidate();
            }

        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            m_ThumbState = HyTouchState.NONE;
            m_IsSelectedThumb = false;
            RefreshContent();
            this.Invalidate();
        }

        public void SetTrackValue(int nValue, bool noti = true)
        {
            // Clamps to 0 through MaxValue before anything else, so CalcCurrentValue and the wheel
            // can pass values out of range.
            if (nValue < 0)
            {
                nValue = 0;
            }
            else if (nValue > m_MaxValue)
            {
                nValue = m_MaxValue;
            }

            if (this.InvokeRequired)
            {
                // Called from another thread, this queues the update and returns before Value has
                // changed.
                this.BeginInvoke(new Action<int, bool>(_SetLayerStep), nValue, noti);
            }
            else
            {
                _SetLayerStep(nValue, noti);
            }
        }

        private void _SetLayerStep(int nValue, bool noti)
        {
            int nPrevValue = m_Value;
            m_Value = nValue;

            UpdateLayout();
            RefreshContent();

            this.Invalidate();

            // The event fires even when the clamped value equals the previous one, for example
            // when the wheel scrolls up at MaxValue.
            if (noti && EventTrackValueChanged != null)
            {
                EventTrackValueChanged(this, nPrevValue, m_Value);
            }
        }

        private int CalcCurrentValue(Point pos)
        {
            // Maps an x measured from the draw area's left edge to a value, truncating: with
            // MaxValue 10 and a 656-pixel bar, x 328 gives 5.
            return (int)((float)pos.X * (float)m_MaxValue / m_FlatRect.Width);
        }

        private Point WorldToLocal(Point oWorld)
        {
            // Converts control coordinates to coordinates relative to the draw area's top-left
            // corner.
            return new Point(oWorld.X - m_DrawRect.Location.X, oWorld.Y - m_DrawRect.Location.Y);
        }
        #region Component Designer generated code

        /// <summary>
        /// Disposes only the designer component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HyTrackBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HyTrackBar";
            this.Size = new System.Drawing.Size(668, 114);
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
