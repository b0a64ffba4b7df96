/*
 * Draws a scrolling chart of temperature against elapsed time into an off-screen bitmap, which
 * OnPaint then copies onto the control. OnResize recreates the bitmap and the layout rectangles.
 * RefreshContent then repaints the border, temperature axis, time axis, grid and sample curves in
 * that order, because each step fills in the tick lists and grid sizes that the next one reads.
 * RefreshGraph and AddGraphData append samples under a lock on the shared sample list. BaseTime is
 * the first elapsed value shown: it moves forward one TimeStep when a new sample passes the
 * visible window, or jumps when the time scroll bar moves. CalcScroll sizes that scroll bar from
 * MaxTime and the visible span.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UIs.UIComponents {
    public partial class HyTempGraphic : UserControl {
        /// <summary>
        /// The order matters. InitializeComponent creates the child controls that InitializeMember
        /// hooks and UpdateTheme styles. RefreshContent draws nothing until UpdateTheme has created
        /// the fonts and brushes. No bitmap exists until the first SizeChanged reaches OnResize.
        /// </summary>
        public HyTempGraphic() {
            InitializeComponent();
            InitializeMember();
            InitializeControlStyle();

            UpdateTheme();
        }

        #region INIT
        private void InitializeMember() {
            Z_AXIS_MAX = 210;
            BaseTime = 0;
            // With BaseTime 0 and TimeStep 60, each grid column covers one minute of elapsed
            // seconds until RefreshGraph replaces TimeStep with the caller's sample rate.
            TimeStep = 60;
            m_ArrPositionZ = new List<HyPointF>();
            m_ArrPositionV = new List<HyPointF>();
            m_ArrPositionH = new List<HyPointF>();
            m_ArrMonitorData = new List<HyFrmPrintMonitor.HyPrintMonitorData>();

            // Scroll bar moves drive BaseTime through OnScrollValueChanged.
            m_TimeScroll.EventScrollValueChanged += new ScrollValueChanged(OnScrollValueChanged);
        }

        #endregion

        #region DRAWING
        /// <summary>
        /// All drawing has already happened in RefreshContent, so painting only copies the cached
        /// bitmap. Before the first resize the bitmap is null and nothing appears.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            Graphics oGraphcs = e.Graphics; {
                if (m_Bitmap != null) {
                    oGraphcs.DrawImage(m_Bitmap, 0, 0);
                }
            }
        }
        /// <summary>
        /// Left empty so the background is not erased first; the bitmap drawn in OnPaint covers the
        /// whole control.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) {

        }

        private void RefreshContent_TempGraphic() {
            // Exceptions from any drawing step are logged and swallowed, and the bitmap keeps
            // whatever was drawn before the failure.
            try {
                using (Graphics oGraphcs = Graphics.FromImage(m_Bitmap)) {
                    // DrawTemperature sets GridHeight and the row ticks, and DrawTimeLine derives
                    // GridWidth from GridHeight. DrawGrid and DrawGraph both read the tick lists
                    // these two fill, so the calls must stay in this order.
                    DrawTemperature(oGraphcs);
                    DrawTimeLine(oGraphcs);
                    DrawGrid(oGraphcs);
                    DrawGraph(oGraphcs);
                }
            } catch (Exception e) {
                HyTrace.WriteLineError(e);
            }

        }

        private void RefreshContent() {
            if (m_Bitmap == null) {
                return;
            }
            //폰트가 준비되어 있지 않으면 스킵
            if (m_Font == null || m_FontBrush == null || m_GraphBrush == null) {
                return;
            }
            using (Graphics oGraphcs = Graphics.FromImage(m_Bitmap)) {
                // m_BackColor is transparent until UpdateTheme loads the theme colour.
                oGraphcs.Clear(m_BackColor);
                DrawBorderLine(oGraphcs);
            }

            RefreshContent_TempGraphic();
        }



        private void DrawBorderLine(Graphics oGraphic) {
            using (Pen oPen = new Pen(m_FontBrush, Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TEMPERATURE_GRAPH_CONTROL_BORDER_THICKNESS)) {
                oGraphic.DrawRectangle(oPen, m_BorderRect);
            }
        }

        /// <summary>
        /// Labels the temperature axis and records one row tick per label in m_ArrPositionV. It
        /// also sets GridHeight, which TemperatureToPoint and DrawTimeLine depend on.
        /// </summary>
        private void DrawTemperature(Graphics oGraphic) {
            m_ArrPositionV.Clear();

            // 300 / 50 gives 6 steps, so 7 labels from 0 to 300. With a 192-pixel graph height,
            // GridHeight is 32.
            float fVCount = TEMP_MAX / TEMP_STEP;
            GridHeight = m_GraphArea.Height / fVCount;

            StringFormat oFormat = new StringFormat();
            oFormat.Alignment = StringAlignment.Far;
            oFormat.LineAlignment = StringAlignment.Near;


            float nBaseY = 0;
            for (int x = 0; x <= (int)fVCount; x++) {
                string temp = (TEMP_MIN + x * TEMP_STEP).ToString();
                float pX = m_TempArea.Right;
                // nBaseY is taken from the first label so that the tick for 0 lands exactly on the
                // graph's bottom edge. Every other tick is shifted by the same amount. With the
                // layout from UpdateLayout, the graph bottom is 10 above TempArea.Bottom and label
                // 0 sits 18 above it, so the shift is 8 pixels.
                float pY = m_TempArea.Bottom - GridHeight * x - DRAWING_TEMPERATURE_EDGE_MARGINE;
                if (x == 0) {
                    nBaseY = m_GraphArea.Bottom - pY;
                }
                HyPointF basePoint = new HyPointF(pX, pY + nBaseY);
                // Even rows (0, 100, 200, 300) are marked so DrawGrid draws them with a thick
                // line.
                if (x % 2 == 0) {
                    basePoint.IsBasePoint = true;
                }
                m_ArrPositionV.Add(basePoint);

                // Labels use the unshifted pY, right-aligned to the axis strip's right edge and
                // hanging below pY.
                oGraphic.DrawString(temp, m_NumberFont, m_FontBrush, pX, pY, oFormat);
            }
        }

        private void DrawLayerHeight(Graphics oGraphic) {
            m_ArrPositionZ.Clear();

            float fVCountZAxis = Z_AXIS_MAX / ZAXIS_STEP;
            ZAxisHeight = (m_TempArea.Height - DRAWING_MARGINE) / fVCountZAxis;

            StringFormat oFormat = new StringFormat();
            oFormat.Alignment = StringAlignment.Far;
            oFormat.LineAlignment = StringAlignment.Near;



            float nBaseY = 0;
            for (int x = 0; x <= (int)fVCountZAxis; x++) {
                string temp = (0 + x * ZAXIS_STEP).ToString();
                float pX = m_TempArea.Right - 30;
                float pY = m_TempArea.Bottom - ZAxisHeight * x - DRAWING_TEMPERATURE_EDGE_MARGINE;
                if(x == 0) {
                    nBaseY = m_GraphArea.Bottom - pY;
                }
                HyPointF basePoint = new HyPointF(pX, pY + nBaseY);

                m_ArrPositionZ.Add(basePoint);

                using (Brush XX = new SolidBrush(COLOR_Z_AXIS)) {
                    oGraphic.DrawString(temp, m_Font, XX, pX, pY, oFormat);
                }
            }
        }


        /// <summary>
        /// Labels the time axis, records one column tick per label in m_ArrPositionH, and then
        /// updates VisibleMaxTime for the current BaseTime.
        /// </summary>
        private void DrawTimeLine(Graphics oGraphic) {
            m_ArrPositionH.Clear();

            //높이=온도 1step 당 높이
            //너비=높이*1.64
            GridWidth = GridHeight * 1.64f;   //k value
            float fHCount = m_GraphArea.Width / GridWidth;

            float nBaseX = 0;
            int nPreElapsed = 0;
            for (int x = 0; x <= (int)fHCount; x++) {
                int nElapsed = BaseTime + x * TimeStep;
                // As with the rows, nBaseX shifts all stored ticks so that tick 0 sits on
                // GraphArea.Left, here 13 pixels right of the label position.
                float pX = m_TimeArea.Location.X + GridWidth * x - DRAWING_TIME_EDGE_MARGINE;
                float pY = m_TimeArea.Top + DRAWING_MARGINE;
                if (x == 0) {
                    nBaseX = m_GraphArea.Left - pX;
                }
                HyPointF basePoint = new HyPointF(pX + nBaseX, pY);
                m_ArrPositionH.Add(basePoint);

                // Elapsed is split as seconds. For example, 3900 gives 65 minutes, 1 hour, 5 left
                // over, which is shown as "1:05". 300 gives only "05".
                int nSec = nElapsed % 60;
                int nMin = nElapsed / 60;
                int nHour = nMin / 60;
                int nHourMin = (nMin % 60);
                string strTime = "";
                if (nHour > 0) {
                    strTime = string.Format("{0}:{1:D2}", nHour, nHourMin);
                }
                else {
                    strTime = string.Format("{0:D2}", nHourMin);
                }
                
                // This reads as (nMin > 0 and the minute changed since the last tick) or on a
                // whole minute. With TimeStep 20, elapsed 0, 20, 40, 60, 80 labels only 0 ("00")
                // and 60 ("01"), so a minute is never printed twice.
                if (nMin > 0 && nPreElapsed != nMin || nSec == 0) {
                    oGraphic.DrawString(strTime, m_NumberFont, m_FontBrush, pX, pY);
                }

                // Ticks on a whole hour get a thick vertical grid line.
                if (nHourMin == 0 && nHour > 0) {
                    basePoint.IsBasePoint = true;
                }
                nPreElapsed = nMin;
            }
            CalcVisibleTime();

        }



        /// <summary>
        /// For example, 16.69 columns × TimeStep 60 with BaseTime 0 gives VisibleMaxTime 1001.
        /// Samples past this are not drawn, and RefreshGraph uses it to decide when to shift.
        /// </summary>
        private void CalcVisibleTime() {
            //그려줄라인의 갯수
            float fHCount = m_GraphArea.Width / GridWidth;
            //maxTime=lineCount * TimeStep
            VisibleMaxTime = (int)(BaseTime + (fHCount * TimeStep));
        }
        /// <summary>
        /// A MaxTime of -1 leaves the scroll bar untouched.
        /// </summary>
        private void CalcScroll() {
            if (MaxTime != -1) {
                CalcVisibleTime();
                //max값에서 현재보고 있는 라인을 제외하고 스크롤해서 갈수 있는 라인갯수
                int nScrollInterval = MaxTime - (VisibleMaxTime - BaseTime);
                if (MaxTime < VisibleMaxTime) {
                    //MaxTime이 VisibleMaxTime 보다 조금 작아서 스크롤이 안될 수 있다.
                    //MaxTime을 늘린다.
                    m_MaxTime = (int)(MaxTime * 1.5f);
                    nScrollInterval = MaxTime - (VisibleMaxTime - BaseTime);
                }
                //스크롤해서 갈 수 있는 갯수는 스크롤 값
                int nScrollLineCount = (int)((float)nScrollInterval / TimeStep) + 1;

                m_TimeScroll.MaxValue = nScrollLineCount;
                // Keeps the thumb on the column that matches the current BaseTime.
                if (BaseTime != 0) {
                    m_TimeScroll.SetScrollValue(BaseTime / TimeStep, false);
                }
                m_TimeScroll.Invalidate();
            }
        }

        /// <summary>
        /// The frame is drawn at width 2, and each recorded tick becomes a full-length line: 2
        /// pixels on marked ticks, 0.5 otherwise.
        /// </summary>
        private void DrawGrid(Graphics oGraphic) {
            float nLineWidth;
            using (Pen oPen = new Pen(m_GraphBrush, 2)) {
                oGraphic.DrawRectangle(oPen, m_GraphArea);
            }
            nLineWidth = 0.5f;
            for (int x = 0; x < m_ArrPositionV.Count; x++) {
                HyPointF oCurrent = m_ArrPositionV[x];
                if (oCurrent.IsBasePoint) {
                    nLineWidth = 2;
                }
                else {
                    nLineWidth = 0.5f;
                }
                PointF pStartPos = new PointF(m_GraphArea.Left, oCurrent.Y);
                PointF pEndPos = new PointF(m_GraphArea.Right, oCurrent.Y);
                using (Pen oPen = new Pen(m_GraphBrush, nLineWidth)) {
                    oGraphic.DrawLine(oPen, pStartPos, pEndPos);
                }
            }
            for (int x = 0; x < m_ArrPositionH.Count; x++) {
                HyPointF oCurrent = m_ArrPositionH[x];
                if (oCurrent.IsBasePoint) {
                    nLineWidth = 2;
                }
                else {
                    nLineWidth = 0.5f;
                }
                PointF pStartPos = new PointF(oCurrent.X, m_GraphArea.Bottom);
                PointF pEndPos = new PointF(oCurrent.X, m_GraphArea.Top);
                using (Pen oPen = new Pen(m_GraphBrush, nLineWidth)) {
                    oGraphic.DrawLine(oPen, pStartPos, pEndPos);
                }
            }
        }
        private void DrawGraph(Graphics oGraphic) {
            // Holds the same lock as the methods that add or clear samples, so the list cannot
            // change while it is being read.
            lock (m_ArrMonitorData) {
                List<PointF> arPosExtrudeSetTemp = new List<PointF>();
                List<PointF> arPosExtrudeSetTemp2 = new List<PointF>();
                List<PointF> arPosExtrudeTemp = new List<PointF>();
                List<PointF> arPosExtrudeTemp2 = new List<PointF>();
                List<PointF> arPosBedSetTemp = new List<PointF>();
                List<PointF> arPosBedTemp = new List<PointF>();
                List<PointF> arPosChamberTemp = new List<PointF>();
                oGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                foreach (HyFrmPrintMonitor.HyPrintMonitorData oData in m_ArrMonitorData) {
                    // The skip-then-break walk expects samples in ascending Elapsed order, which
                    // holds while they are appended as they arrive.
                    if(oData.Elapsed < BaseTime) {
                        continue;
                    }
                    if (oData.Elapsed > VisibleMaxTime) {
                        break;
                    }
                    arPosExtrudeSetTemp.Add(TemperatureToPoint(oData.Elapsed, oData.ExtrudeSetTemp));
                    arPosBedSetTemp.Add(TemperatureToPoint(oData.Elapsed, oData.BedSetTemp));
                    arPosExtrudeTemp.Add(TemperatureToPoint(oData.Elapsed, oData.ExtrudeTemp));
                    // The second extruder's series are collected only on the dual-extruder device
                    // ID; they are drawn under the same check below.
                    if (HyOptionManager.GetInstance().Current.Device.BaseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO) {
                        arPosExtrudeTemp2.Add(TemperatureToPoint(oData.Elapsed, oData.ExtrudeTemp2));
                        arPosExtrudeSetTemp2.Add(TemperatureToPoint(oData.Elapsed, oData.ExtrudeSetTemp2));
                    }
                    arPosBedTemp.Add(TemperatureToPoint(oData.Elapsed, oData.BedTemp));
                    arPosChamberTemp.Add(TemperatureToPoint(oData.Elapsed, oData.ChamberTemp));
                }
                // A tension of 0 makes DrawCurve join the points with straight segments.
                float fCurve = 0.0f;
                // Each series needs at least two points before a curve is drawn. Target series use
                // the thicker 2.7 pen and measured ones 1.8, and later series are drawn on top of
                // earlier ones.
                if (arPosExtrudeSetTemp.Count > 1) {
                    using (var xoPen = new Pen((new SolidBrush(COLOR_EXTRUDE_TARGET)), 2.7f)) {
                        PointF[] arPointF = arPosExtrudeSetTemp.ToArray();
                        oGraphic.DrawCurve(xoPen, arPointF, fCurve);
                    }
                }

                if (arPosBedSetTemp.Count > 1) {
                    using (var xoPen = new Pen((new SolidBrush(COLOR_BED_TARGET)), 2.7f)) {
                        PointF[] arPointF = arPosBedSetTemp.ToArray();
                        oGraphic.DrawCurve(xoPen, arPointF, fCurve);
                    }
                }

                if (arPosExtrudeTemp.Count > 1) {
                    using (var xoPen = new Pen((new SolidBrush(COLOR_EXTRUDE)), 1.8f)) {
                        PointF[] arPointF = arPosExtrudeTemp.ToArray();
                        oGraphic.DrawCurve(xoPen, arPointF, fCurve);
                    }
                }

                if (arPosBedTemp.Count > 1) {
                    using (var xoPen = new Pen((new SolidBrush(COLOR_BED)), 1.8f)) {
                        PointF[] arPointF = arPosBedTemp.ToArray();
                        oGraphic.DrawCurve(xoPen, arPointF, fCurve);
                    }
                }
                if (arPosChamberTemp.Count > 1) {
                    using (var xoPen = new Pen((new SolidBrush(COLOR_CHAMBER)), 1.8f)) {
                        PointF[] arPointF = arPosChamberTemp.ToArray();
                        oGraphic.DrawCurve(xoPen, arPointF, fCurve);
                    }
                }

                if (HyOptionManager.GetInstance().Current.Device.BaseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO) {
                    if (arPosExtrudeSetTemp2.Count > 1) {
                        using (var xoPen = new Pen((new SolidBrush(COLOR_EXTRUDE2_TARGET)), 2.7f)) {
                            PointF[] arPointF = arPosExtrudeSetTemp2.ToArray();
                            oGraphic.DrawCurve(xoPen, arPointF, fCurve);
                        }
                    }

                    if (arPosExtrudeTemp2.Count > 1) {
                        using (var xoPen = new Pen((new SolidBrush(COLOR_EXTRUDE2)), 1.8f)) {
                            PointF[] arPointF = arPosExtrudeTemp2.ToArray();
                            oGraphic.DrawCurve(xoPen, arPointF, fCurve);
                        }
                    }
                }
            }
        }
        private RectangleF TemperatureToRect(double nTime, float fTemp) {
            float nSize = 3f;
            return new RectangleF(TemperatureToPoint(nTime, fTemp), new SizeF(nSize, nSize));
        }
        /// <summary>
        /// Maps a sample onto the shifted ticks; both lists must already be filled by DrawTimeLine
        /// and DrawTemperature. For example, with GridHeight 32, 200 degrees lies 32 / 50 × 200 =
        /// 128 pixels above the zero row. With GridWidth 52.48 and TimeStep 60, BaseTime + 90 lies
        /// 78.72 pixels right of the first column.
        /// </summary>
        private PointF TemperatureToPoint(double nTime, float fTemp) {
            HyPointF oBaseH = m_ArrPositionH[0];
            HyPointF oBaseV = m_ArrPositionV[0];
            float nX = oBaseH.X + GridWidth / TimeStep * (float)(nTime - BaseTime);
            float nY = oBaseV.Y - GridHeight /TEMP_STEP * fTemp;

            return new PointF(nX, nY);
        }
        private RectangleF ZAxisToRect(double nTime, float fHeight) {
            float nSize = 3f;
            return new RectangleF(ZAxisToPoint(nTime, fHeight), new SizeF(nSize, nSize));
        }
        private PointF ZAxisToPoint(double nTime, float fHeight) {
            HyPointF oBaseH = m_ArrPositionH[0];
            HyPointF oBaseZ = m_ArrPositionZ[0];
            float nX = oBaseH.X + GridWidth / TimeStep * (float)(nTime - BaseTime);
            float nY = oBaseZ.Y - ZAxisHeight / ZAXIS_STEP * fHeight;

            return new PointF(nX, nY);
        }
        #endregion

        #region INIT
        /// <summary>
        /// UserPaint with AllPaintingInWmPaint routes all painting through OnPaint. ResizeRedraw
        /// repaints the control whenever its size changes.
        /// </summary>
        private void InitializeControlStyle() {
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint, true);
        }
        /// <summary>
        /// Creates new fonts and brushes from the current theme each time it is called. The legend
        /// swatches reuse the curve colour constants, so each label matches its line in DrawGraph.
        /// </summary>
        public void UpdateTheme() {
            m_BackColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            m_Font = new Font(HyFontManager.GetInstance().GetFontFamily(), m_FontSize, FontStyle.Bold);
            m_NumberFont = new Font(HyFontManager.GetInstance().GetFontFamily(), 7f, FontStyle.Regular);
            m_FontBrush = new SolidBrush(HyMiretoConstant.Theme.TEMPERATURE_GRAPH_GRID_TEXT_FORE_COLOR);
            m_GraphBrush = new SolidBrush(HyMiretoConstant.Theme.TEMPERATURE_GRAPH_GRID_LINE_COLOR);

            // Comment panel
            Font oCommentFont = new Font(HyFontManager.GetInstance().GetFontFamily(), m_FontSize, FontStyle.Bold);
            m_lbTemperature.Font = oCommentFont;
            m_lbTemperature.ForeColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TEMPERATURE_GRAPH_GRID_TEXT_FORE_COLOR;
            
            m_lbBed.Font = oCommentFont;
            m_lbBed.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_LEGEND_FORE_COLOR;
            CommentBedColor.BackColor = COLOR_BED;

            m_lbBedTarget.Font = oCommentFont;
            m_lbBedTarget.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_LEGEND_FORE_COLOR;
            CommentBedTargetColor.BackColor = COLOR_BED_TARGET;

            m_lbExtrude.Font = oCommentFont;
            m_lbExtrude.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_LEGEND_FORE_COLOR;
            CommentExtrudeColor.BackColor = COLOR_EXTRUDE;

            m_lbExtrude2.Font = oCommentFont;
            m_lbExtrude2.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_LEGEND_FORE_COLOR;
            CommentExtrude2Color.BackColor = COLOR_EXTRUDE2;

            m_lbExtrideTarget.Font = oCommentFont;
            m_lbExtrideTarget.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_LEGEND_FORE_COLOR;
            CommentExtrudeTargetColor.BackColor = COLOR_EXTRUDE_TARGET;

            m_lbExtride2Target.Font = oCommentFont;
            m_lbExtride2Target.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_LEGEND_FORE_COLOR;
            CommentExtrude2TargetColor.BackColor = COLOR_EXTRUDE2_TARGET;

            // Drawing panel
            m_lbTimeLine.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), m_FontSize, FontStyle.Bold);
            m_lbTimeLine.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_GRID_TEXT_FORE_COLOR;


            m_lbChamber.Font = oCommentFont;
            m_lbChamber.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_LEGEND_FORE_COLOR;
            CommentChamberColor.BackColor = COLOR_CHAMBER;

            // The second-extruder legend entries are shown or hidden to match the device check
            // that DrawGraph applies.
            Refresh_UI_Context();
        }

        public void Refresh_UI_Context() {
            if (HyOptionManager.GetInstance().Current.Device.BaseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO) {
                m_lbExtrude2.Show();
                CommentExtrude2Color.Show();
                m_lbExtride2Target.Show();
                CommentExtrude2TargetColor.Show();
            }
            else {
                m_lbExtrude2.Hide();
                CommentExtrude2Color.Hide();
                m_lbExtride2Target.Hide();
                CommentExtrude2TargetColor.Hide();
            }
        }

        /// <summary>
        /// Empties the samples, returns the window and scroll bar to the start, and redraws an
        /// empty grid.
        /// </summary>
        public void ClearData() {
            lock (m_ArrMonitorData) {
                m_ArrMonitorData.Clear();
            }
            BaseTime = 0;
            m_TimeScroll.SetScrollValue(0, false);
            RefreshGraph(0, TimeStep);
        }
        /// <summary>
        /// TimeStep becomes the sample rate. A sample past the visible window advances BaseTime by
        /// exactly one TimeStep, so a sample more than one column past the window is still
        /// off-chart after this call.
        /// </summary>
        public void RefreshGraph(int nBaseTime, int nSampleRate, HyFrmPrintMonitor.HyPrintMonitorData oNewData = null) {
            TimeStep = nSampleRate;
            if (oNewData != null) {
                lock (m_ArrMonitorData) {
                    m_ArrMonitorData.Add(oNewData);
                }
                if (oNewData.Elapsed > VisibleMaxTime) {
                    BaseTime += TimeStep;
                    if (EventBaseTimeChange != null) {
                        // VisibleMaxTime here still describes the window before this shift; it is
                        // recalculated only during the redraw below.
                        EventBaseTimeChange(this, BaseTime, TimeStep, VisibleMaxTime, MaxTime);
                    }
                    m_TimeScroll.SetScrollValue(m_TimeScroll.Value + 1, false);
                }
            }
            // RefreshContent runs first so that CalcScroll works with the VisibleMaxTime of the
            // new window.
            RefreshContent();
            CalcScroll();
        }
        /// <summary>
        /// Only appends under the lock. The sample appears at the next redraw.
        /// </summary>
        public void AddGraphData(HyFrmPrintMonitor.HyPrintMonitorData oNewData) {
            lock (m_ArrMonitorData) {
                m_ArrMonitorData.Add(oNewData);
            }
        }

        /// <summary>
        /// Example with the designer sizes: the draw area at (7,46), 956×252, gives a temperature
        /// strip of (7,46) 60×212. The time strip is (67,258) 896×40, and the graph is inset 10 on
        /// each side to (77,56) 876×192.
        /// </summary>
        private void UpdateLayout() {
            m_BorderRect = new Rectangle(new Point(BORDER_MARGINE, BORDER_MARGINE), new Size(Width - BORDER_MARGINE * 2, Height - BORDER_MARGINE * 2));

            //표시될 원본의 크기
            m_DrawArea = new Rectangle(m_panelDrawArea.Location, m_panelDrawArea.Size);

            //temperature area
            //온도 표시 영역
            m_TempArea = new Rectangle(m_DrawArea.Location, new Size(TEMP_AREA_WIDTH, m_DrawArea.Height - TIME_AREA_HEIGHT));

            //Time area
            //시간 표시 영역
            //오른쪽 온도 표시 영역이 60 cut 되어 있기 때문에 margine처리가 될 수 있다. 따라서 width계산을 남은 영역으로 해준다.
            m_TimeArea = new Rectangle(new Point(m_TempArea.Right, m_TempArea.Bottom), new Size(m_DrawArea.Width - TEMP_AREA_WIDTH, TIME_AREA_HEIGHT));

            //Graph area
            //그래프 그리는 영역의 margine
            m_GraphArea = new Rectangle(new Point(m_TempArea.Right + GRAPH_MARGINE, m_TempArea.Top + GRAPH_MARGINE), new Size(m_TimeArea.Width - GRAPH_MARGINE * 2, m_TempArea.Height - GRAPH_MARGINE * 2));
        }
        #endregion

        #region EVENT
        /// <summary>
        /// BaseTime jumps to the selected column. For example, value 5 with TimeStep 60 starts the
        /// window at 300. The event passes the previous VisibleMaxTime, since it is recalculated
        /// only inside RefreshContent.
        /// </summary>
        private void OnScrollValueChanged(object sender, int nPrevValue, int nCurrentValue) {
            //CurrentValue가 MaxValue보다 크거나 0보자 작을수 없다.호출부에서 걸러셔 요청됨
            BaseTime = nCurrentValue * TimeStep;
            if (EventBaseTimeChange != null) {
                EventBaseTimeChange(this, BaseTime, TimeStep, VisibleMaxTime, MaxTime);
            }
            RefreshContent();
            Invalidate();
        }

        private void OnResize(object sender, EventArgs e) {
            // A zero-sized Bitmap cannot be created, so a minimised or collapsed control keeps its
            // previous bitmap.
            if (Width <= 0 || Height <= 0) {
                return;
            }
            if (m_Bitmap != null) {
                // The old bitmap is disposed because a new one sized to the whole control replaces
                // it.
                m_Bitmap.Dispose();
                m_Bitmap = null;
            }
            m_Bitmap = new Bitmap(Width, Height);
            // The layout must be rebuilt before RefreshContent, which draws from these rectangles.
            UpdateLayout();
            RefreshContent();
            Invalidate();
        }
        #endregion

    }
}
