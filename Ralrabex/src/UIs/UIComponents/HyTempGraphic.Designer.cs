using System.Collections.Generic;
using System.Drawing;

namespace Ralrabex.UIs.UIComponents {
    partial class HyTempGraphic {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region HyTempGraphic의 User Code
        #region CONST
        public static Color COLOR_BED = Color.FromArgb(44, 44, 212);
        public static Color COLOR_BED_TARGET = Color.FromArgb(114, 71, 219);
        public static Color COLOR_EXTRUDE = Color.FromArgb(194, 41, 41);
        public static Color COLOR_EXTRUDE2 = Color.FromArgb(255, 128, 0);
        public static Color COLOR_EXTRUDE_TARGET = Color.FromArgb(171, 128, 44);
        public static Color COLOR_EXTRUDE2_TARGET = Color.FromArgb(255, 255, 128);
        public static Color COLOR_CHAMBER = Color.FromArgb(30, 250, 30);
        public static Color COLOR_Z_AXIS = Color.Yellow;
        public static int TEMP_AREA_WIDTH = 60;
        public static float TEMP_MIN = 0;
        public static float TEMP_MAX = 300;
        private static float TEMP_STEP = 50;
        private static float ZAXIS_STEP = 100;
        #endregion

        #region Var
        private int DRAWING_MARGINE = 3;
        private int BORDER_MARGINE = 10;
        private int GRAPH_MARGINE = 10;
        private int DRAWING_TEMPERATURE_EDGE_MARGINE = 18;
        private int DRAWING_TIME_EDGE_MARGINE = 3;
        private int TIME_AREA_HEIGHT = 40;
        private Color m_BackColor = Color.Transparent;
        private float m_FontSize = 9;
        #endregion

        #region VAR INIT
        public int TimeStep { get; set; }
        public int BaseTime { get; set; }
        public int MaxTime {
            get {
                return m_MaxTime;
            }
            set {
                m_MaxTime = value;
                CalcScroll();
            }
        }
        private int VisibleMaxTime { get; set; }

        private float Z_AXIS_MAX { get; set; }
        private float GridWidth { get; set; }
        private float GridHeight { get; set; }
        private float ZAxisHeight { get; set; }
        #endregion

        #region VAR GRAPH
        private int m_MaxTime = 0;
        private Bitmap m_Bitmap;
        private Font m_Font;
        private Font m_NumberFont;
        private Brush m_FontBrush;
        private Brush m_GraphBrush;
        private List<HyPointF> m_ArrPositionZ;
        private List<HyPointF> m_ArrPositionV;
        private List<HyPointF> m_ArrPositionH;

        //temporary monitoring
        private List<HyFrmPrintMonitor.HyPrintMonitorData> m_ArrMonitorData;

        private class HyPointF {
            public bool IsBasePoint { get; set; }
            public HyPointF(float x, float y) {
                Pos = new PointF(x, y);
            }
            public PointF Pos { get; private set; }
            public float X { get { return Pos.X; } }
            public float Y { get { return Pos.Y; } }
        }
        #endregion

        #region VAR CONTENT LAYOUT
        private Rectangle m_DrawArea;
        private Rectangle m_GraphArea;
        private Rectangle m_TempArea;
        private Rectangle m_TimeArea;
        private Rectangle m_BorderRect;
        #endregion

        public delegate void BaseTimeChange(object sender, int nBaseTime, int nTimeStep, int nVisibleMaxTime, int nMaxTime);
        public event BaseTimeChange EventBaseTimeChange;
        #endregion

        private System.Windows.Forms.Panel m_PanelComment;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label m_lbTemperature;
        private System.Windows.Forms.Panel CommentBedColor;
        private System.Windows.Forms.Panel CommentBedTargetColor;
        private System.Windows.Forms.Panel CommentExtrudeColor;
        private System.Windows.Forms.Panel CommentExtrudeTargetColor;
        private System.Windows.Forms.Label m_lbExtrude;
        private System.Windows.Forms.Label m_lbBedTarget;
        private System.Windows.Forms.Label m_lbBed;
        private HyScrollBar m_TimeScroll;
        private System.Windows.Forms.Panel m_panelDrawArea;
        private System.Windows.Forms.Label m_lbTimeLine;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label m_lbChamber;
        private System.Windows.Forms.Panel CommentChamberColor;
        private System.Windows.Forms.Label m_lbExtrideTarget;
        private System.Windows.Forms.Panel CommentExtrude2Color;
        private System.Windows.Forms.Label m_lbExtrude2;
        private System.Windows.Forms.Panel CommentExtrude2TargetColor;
        private System.Windows.Forms.Label m_lbExtride2Target;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent( ) {
            this.m_PanelComment = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lbChamber = new System.Windows.Forms.Label();
            this.CommentChamberColor = new System.Windows.Forms.Panel();
            this.m_lbExtrideTarget = new System.Windows.Forms.Label();
            this.m_lbExtrude = new System.Windows.Forms.Label();
            this.m_lbBedTarget = new System.Windows.Forms.Label();
            this.m_lbTemperature = new System.Windows.Forms.Label();
            this.CommentBedColor = new System.Windows.Forms.Panel();
            this.CommentBedTargetColor = new System.Windows.Forms.Panel();
            this.CommentExtrudeColor = new System.Windows.Forms.Panel();
            this.CommentExtrudeTargetColor = new System.Windows.Forms.Panel();
            this.m_lbBed = new System.Windows.Forms.Label();
            this.CommentExtrude2Color = new System.Windows.Forms.Panel();
            this.m_lbExtrude2 = new System.Windows.Forms.Label();
            this.m_panelDrawArea = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lbTimeLine = new System.Windows.Forms.Label();
            this.CommentExtrude2TargetColor = new System.Windows.Forms.Panel();
            this.m_lbExtride2Target = new System.Windows.Forms.Label();
            this.m_TimeScroll = new Ralrabex.UIs.UIComponents.HyScrollBar();
            this.m_PanelComment.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_panelDrawArea.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_PanelComment
            // 
            this.m_PanelComment.BackColor = System.Drawing.Color.Transparent;
            this.m_PanelComment.Controls.Add(this.tableLayoutPanel1);
            this.m_PanelComment.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_PanelComment.Location = new System.Drawing.Point(7, 7);
            this.m_PanelComment.Margin = new System.Windows.Forms.Padding(2);
            this.m_PanelComment.Name = "m_PanelComment";
            this.m_PanelComment.Padding = new System.Windows.Forms.Padding(3);
            this.m_PanelComment.Size = new System.Drawing.Size(956, 39);
            this.m_PanelComment.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 15;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_lbChamber, 10, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentChamberColor, 9, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbExtrideTarget, 8, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbExtrude, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbBedTarget, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbTemperature, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentBedColor, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentBedTargetColor, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentExtrudeColor, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentExtrudeTargetColor, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbBed, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentExtrude2Color, 11, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbExtrude2, 12, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentExtrude2TargetColor, 13, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbExtride2Target, 14, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(950, 33);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_lbChamber
            // 
            this.m_lbChamber.AutoSize = true;
            this.m_lbChamber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbChamber.Location = new System.Drawing.Point(674, 9);
            this.m_lbChamber.Margin = new System.Windows.Forms.Padding(2);
            this.m_lbChamber.Name = "m_lbChamber";
            this.m_lbChamber.Size = new System.Drawing.Size(46, 22);
            this.m_lbChamber.TabIndex = 10;
            this.m_lbChamber.Text = "Room";
            this.m_lbChamber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommentChamberColor
            // 
            this.CommentChamberColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentChamberColor.Location = new System.Drawing.Point(649, 12);
            this.CommentChamberColor.Margin = new System.Windows.Forms.Padding(5);
            this.CommentChamberColor.Name = "CommentChamberColor";
            this.CommentChamberColor.Size = new System.Drawing.Size(18, 16);
            this.CommentChamberColor.TabIndex = 9;
            // 
            // m_lbExtrideTarget
            // 
            this.m_lbExtrideTarget.AutoSize = true;
            this.m_lbExtrideTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbExtrideTarget.Location = new System.Drawing.Point(534, 9);
            this.m_lbExtrideTarget.Margin = new System.Windows.Forms.Padding(2);
            this.m_lbExtrideTarget.Name = "m_lbExtrideTarget";
            this.m_lbExtrideTarget.Size = new System.Drawing.Size(108, 22);
            this.m_lbExtrideTarget.TabIndex = 8;
            this.m_lbExtrideTarget.Text = "Extrude target";
            this.m_lbExtrideTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lbExtrude
            // 
            this.m_lbExtrude.AutoSize = true;
            this.m_lbExtrude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbExtrude.Location = new System.Drawing.Point(394, 9);
            this.m_lbExtrude.Margin = new System.Windows.Forms.Padding(2);
            this.m_lbExtrude.Name = "m_lbExtrude";
            this.m_lbExtrude.Size = new System.Drawing.Size(108, 22);
            this.m_lbExtrude.TabIndex = 7;
            this.m_lbExtrude.Text = "Extrude";
            this.m_lbExtrude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lbBedTarget
            // 
            this.m_lbBedTarget.AutoSize = true;
            this.m_lbBedTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbBedTarget.Location = new System.Drawing.Point(254, 9);
            this.m_lbBedTarget.Margin = new System.Windows.Forms.Padding(2);
            this.m_lbBedTarget.Name = "m_lbBedTarget";
            this.m_lbBedTarget.Size = new System.Drawing.Size(108, 22);
            this.m_lbBedTarget.TabIndex = 6;
            this.m_lbBedTarget.Text = "Bed target";
            this.m_lbBedTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lbTemperature
            // 
            this.m_lbTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbTemperature.Location = new System.Drawing.Point(2, 9);
            this.m_lbTemperature.Margin = new System.Windows.Forms.Padding(2);
            this.m_lbTemperature.Name = "m_lbTemperature";
            this.m_lbTemperature.Size = new System.Drawing.Size(80, 22);
            this.m_lbTemperature.TabIndex = 0;
            this.m_lbTemperature.Text = "Temp(℃)";
            this.m_lbTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommentBedColor
            // 
            this.CommentBedColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentBedColor.Location = new System.Drawing.Point(89, 12);
            this.CommentBedColor.Margin = new System.Windows.Forms.Padding(5);
            this.CommentBedColor.Name = "CommentBedColor";
            this.CommentBedColor.Size = new System.Drawing.Size(18, 16);
            this.CommentBedColor.TabIndex = 1;
            // 
            // CommentBedTargetColor
            // 
            this.CommentBedTargetColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentBedTargetColor.Location = new System.Drawing.Point(227, 12);
            this.CommentBedTargetColor.Margin = new System.Windows.Forms.Padding(5);
            this.CommentBedTargetColor.Name = "CommentBedTargetColor";
            this.CommentBedTargetColor.Size = new System.Drawing.Size(20, 16);
            this.CommentBedTargetColor.TabIndex = 2;
            // 
            // CommentExtrudeColor
            // 
            this.CommentExtrudeColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentExtrudeColor.Location = new System.Drawing.Point(369, 12);
            this.CommentExtrudeColor.Margin = new System.Windows.Forms.Padding(5);
            this.CommentExtrudeColor.Name = "CommentExtrudeColor";
            this.CommentExtrudeColor.Size = new System.Drawing.Size(18, 16);
            this.CommentExtrudeColor.TabIndex = 3;
            // 
            // CommentExtrudeTargetColor
            // 
            this.CommentExtrudeTargetColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentExtrudeTargetColor.Location = new System.Drawing.Point(509, 12);
            this.CommentExtrudeTargetColor.Margin = new System.Windows.Forms.Padding(5);
            this.CommentExtrudeTargetColor.Name = "CommentExtrudeTargetColor";
            this.CommentExtrudeTargetColor.Size = new System.Drawing.Size(18, 16);
            this.CommentExtrudeTargetColor.TabIndex = 4;
            // 
            // m_lbBed
            // 
            this.m_lbBed.AutoSize = true;
            this.m_lbBed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbBed.Location = new System.Drawing.Point(114, 9);
            this.m_lbBed.Margin = new System.Windows.Forms.Padding(2);
            this.m_lbBed.Name = "m_lbBed";
            this.m_lbBed.Size = new System.Drawing.Size(106, 22);
            this.m_lbBed.TabIndex = 5;
            this.m_lbBed.Text = "Bed";
            this.m_lbBed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommentExtrude2Color
            // 
            this.CommentExtrude2Color.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentExtrude2Color.Location = new System.Drawing.Point(727, 12);
            this.CommentExtrude2Color.Margin = new System.Windows.Forms.Padding(5);
            this.CommentExtrude2Color.Name = "CommentExtrude2Color";
            this.CommentExtrude2Color.Size = new System.Drawing.Size(18, 16);
            this.CommentExtrude2Color.TabIndex = 11;
            // 
            // m_lbExtrude2
            // 
            this.m_lbExtrude2.AutoSize = true;
            this.m_lbExtrude2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbExtrude2.Location = new System.Drawing.Point(752, 9);
            this.m_lbExtrude2.Margin = new System.Windows.Forms.Padding(2);
            this.m_lbExtrude2.Name = "m_lbExtrude2";
            this.m_lbExtrude2.Size = new System.Drawing.Size(66, 22);
            this.m_lbExtrude2.TabIndex = 12;
            this.m_lbExtrude2.Text = "Extrude2";
            this.m_lbExtrude2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_panelDrawArea
            // 
            this.m_panelDrawArea.BackColor = System.Drawing.Color.Transparent;
            this.m_panelDrawArea.Controls.Add(this.tableLayoutPanel2);
            this.m_panelDrawArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelDrawArea.Location = new System.Drawing.Point(7, 46);
            this.m_panelDrawArea.Margin = new System.Windows.Forms.Padding(2);
            this.m_panelDrawArea.Name = "m_panelDrawArea";
            this.m_panelDrawArea.Padding = new System.Windows.Forms.Padding(7);
            this.m_panelDrawArea.Size = new System.Drawing.Size(956, 252);
            this.m_panelDrawArea.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.tableLayoutPanel2.Controls.Add(this.m_TimeScroll, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_lbTimeLine, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(7, 225);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(942, 20);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // m_lbTimeLine
            // 
            this.m_lbTimeLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbTimeLine.Location = new System.Drawing.Point(818, 0);
            this.m_lbTimeLine.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_lbTimeLine.Name = "m_lbTimeLine";
            this.m_lbTimeLine.Size = new System.Drawing.Size(122, 20);
            this.m_lbTimeLine.TabIndex = 0;
            this.m_lbTimeLine.Text = "Time(hour:min)";
            this.m_lbTimeLine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CommentExtrude2TargetColor
            // 
            this.CommentExtrude2TargetColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentExtrude2TargetColor.Location = new System.Drawing.Point(825, 12);
            this.CommentExtrude2TargetColor.Margin = new System.Windows.Forms.Padding(5);
            this.CommentExtrude2TargetColor.Name = "CommentExtrude2TargetColor";
            this.CommentExtrude2TargetColor.Size = new System.Drawing.Size(18, 16);
            this.CommentExtrude2TargetColor.TabIndex = 13;
            // 
            // m_lbExtride2Target
            // 
            this.m_lbExtride2Target.AutoSize = true;
            this.m_lbExtride2Target.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbExtride2Target.Location = new System.Drawing.Point(850, 9);
            this.m_lbExtride2Target.Margin = new System.Windows.Forms.Padding(2);
            this.m_lbExtride2Target.Name = "m_lbExtride2Target";
            this.m_lbExtride2Target.Size = new System.Drawing.Size(98, 22);
            this.m_lbExtride2Target.TabIndex = 14;
            this.m_lbExtride2Target.Text = "Extrude2 target";
            this.m_lbExtride2Target.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_TimeScroll
            // 
            this.m_TimeScroll.BackColor = System.Drawing.Color.Transparent;
            this.m_TimeScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TimeScroll.Location = new System.Drawing.Point(5, 5);
            this.m_TimeScroll.Margin = new System.Windows.Forms.Padding(5);
            this.m_TimeScroll.MaxValue = 0;
            this.m_TimeScroll.Name = "m_TimeScroll";
            this.m_TimeScroll.Size = new System.Drawing.Size(806, 10);
            this.m_TimeScroll.TabIndex = 2;
            // 
            // HyTempGraphic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.Controls.Add(this.m_panelDrawArea);
            this.Controls.Add(this.m_PanelComment);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "HyTempGraphic";
            this.Padding = new System.Windows.Forms.Padding(7);
            this.Size = new System.Drawing.Size(970, 305);
            this.SizeChanged += new System.EventHandler(this.OnResize);
            this.m_PanelComment.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_panelDrawArea.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
