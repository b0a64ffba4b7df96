/*
 * Shows a slice summary as caption/value label pairs laid out in a table panel, each caption in
 * columns 0–1 and its value from column 2. Outside code calls UpdateLanguage to load the caption
 * texts and UpdateTheme to colour the value labels. The font is not set by a call from outside:
 * each time the control becomes visible, a body font is built from the font manager and passed to
 * ApplyFontStyle. InitializeComponent must run first, because every label field is null until it
 * does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Repetier, Host를 Ralrabex 로 통합 하면서  Repetier의 UI 요소 HySliceInfoControl 로 구현 UI 구현 변경
    /// </summary>
    public class HySliceInfoControl : UserControl
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The grid that holds every label; ApplyFontStyle walks its children rather than the
        /// control's own.
        /// </summary>
        private TableLayoutPanel SliceInformationPanel;
        /// <summary>
        /// The caption for the row-7 CRC entry; it spans three columns, so its value label
        /// m_CRCCheck starts at column 3 rather than column 2.
        /// </summary>
        private Label lbCRCCheck;
        private Label lblTemperature;
        private Label lblModelQuality;
        private Label m_lblExpectedCost;
        private Label lblModelSupport;
        private Label lblEstimatedTime;
        private Label lblRaftType;
        /// <summary>
        /// The value labels show placeholder text ("-", "m" or "--:--:--") until they are set;
        /// UpdateTheme recolours each one.
        /// </summary>
        public Label m_PrintTemp;
        public Label m_PrintTime;
        public Label m_PrintQuality;
        public Label m_PrintSupport;
        public Label m_PrintRaft;
        public Label m_FilamentCost;
        public Label m_CRCCheck;
        /// <summary>
        /// Sits in row 1, directly under m_PrintTemp, with no caption of its own.
        /// </summary>
        public Label m_PrintTemp2;

        /// <summary>
        /// constructor
        /// </summary>
        public HySliceInfoControl()
        {
            // Builds the labels before the handler below is attached, so a Visible change can
            // never reach ApplyFontStyle while the panel is still null.
            InitializeComponent();

            // Until the control is first shown, the labels keep the 9 pt font set in the designer.
            VisibleChanged += HySliceInfoControl_VisibleChanged;
        }

        private void HySliceInfoControl_VisibleChanged(object sender, EventArgs e)
        {
            // The font is rebuilt each time the control is shown, so font-manager changes made
            // while it was hidden take effect.
            if (Visible)
            {
                // The theme size is cast to float because the Font constructor takes a float
                // em-size.
                Font bodyFont = new Font(HyFontManager.GetInstance().GetFontFamily(), (float)HyMiretoConstant.Theme.TOOL_WINDOW_BODY_FONT_SIZE, FontStyle.Regular);
                ApplyFontStyle(bodyFont);
            }
        }

        /// <summary>
        /// Language 업데이트
        /// </summary>
        public void UpdateLanguage()
        {
            // Slice Information
            lblTemperature.Text = HyLanguageManager.GetInstance().GetText(lblTemperature.Name);
            // Each caption's control Name doubles as its language key, so renaming a label in the
            // designer changes which text it gets.
            lblModelQuality.Text = HyLanguageManager.GetInstance().GetText(lblModelQuality.Name);
            lblModelSupport.Text = HyLanguageManager.GetInstance().GetText(lblModelSupport.Name);
            lblRaftType.Text = HyLanguageManager.GetInstance().GetText(lblRaftType.Name);
            lblEstimatedTime.Text = HyLanguageManager.GetInstance().GetText(lblEstimatedTime.Name);
            m_lblExpectedCost.Text = HyLanguageManager.GetInstance().GetText(m_lblExpectedCost.Name);
            // Unlike the other captions, this one is looked up by a fixed key rather than by its
            // control Name.
            lbCRCCheck.Text = HyLanguageManager.GetInstance().GetText("SLICE_INFO_CRC_CHECK");
        }

        /// <summary>
        /// 폰트 스타일을 변경한다.
        /// <param name="baseFont">지정할 폰트 객체</param>
        /// </summary>
        public void ApplyFontStyle(Font baseFont)
        {
            // Only Label children of the panel take the font; the panel itself keeps its own.
            WinUtil.ChangeChildControlFont(SliceInformationPanel, typeof(Label), baseFont);
        }

        /// <summary>
        /// 테마 업데이트
        /// </summary>
        public void UpdateTheme()
        {
            // Only the value labels are recoloured; the caption labels keep the White set in the
            // designer.
            Color labelFontColor = HyMiretoConstant.Theme.TOOL_WINDOW_LABEL_HIGHLIGHT_FONT_COLOR;
            m_PrintTemp.ForeColor = labelFontColor;
            m_PrintTemp2.ForeColor = labelFontColor;
            m_PrintQuality.ForeColor = labelFontColor;
            m_PrintSupport.ForeColor = labelFontColor;
            m_FilamentCost.ForeColor = labelFontColor;
            m_PrintRaft.ForeColor = labelFontColor;
            m_PrintTime.ForeColor = labelFontColor;
            m_FilamentCost.ForeColor = labelFontColor;
            m_CRCCheck.ForeColor = labelFontColor;
        }

        protected override void Dispose(bool disposing)
        {
            // The base class still runs on both disposing and finalizer paths.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel has 8 rows: seven of 28 px and one of 20 px, 216 px in all. Its columns are
        /// 214 px fixed, leaving 164 px for the percent column at a width of 378; the captions'
        /// first two columns (108 px) hold "Estimated time :" in the body font set when shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.SliceInformationPanel = new TableLayoutPanel();
            this.lblTemperature = new Label();
            this.m_PrintTemp = new Label();
            this.m_CRCCheck = new Label();
            this.m_lblExpectedCost = new Label();
            this.m_FilamentCost = new Label();
            this.lbCRCCheck = new Label();
            this.m_PrintTime = new Label();
            this.lblEstimatedTime = new Label();
            this.lblRaftType = new Label();
            this.m_PrintRaft = new Label();
            this.lblModelSupport = new Label();
            this.m_PrintSupport = new Label();
            this.lblModelQuality = new Label();
            this.m_PrintQuality = new Label();
            this.m_PrintTemp2 = new Label();
            this.SliceInformationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SliceInformationPanel
            // 
            this.SliceInformationPanel.ColumnCount = 6;
            this.SliceInformationPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 64F));
            this.SliceInformationPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 44F));
            this.SliceInformationPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
            this.SliceInformationPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.SliceInformationPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.SliceInformationPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 11F));
            this.SliceInformationPanel.Controls.Add(this.lblTemperature, 0, 0);
            this.SliceInformationPanel.Controls.Add(this.m_PrintTemp, 2, 0);
            this.SliceInformationPanel.Controls.Add(this.m_CRCCheck, 3, 7);
            this.SliceInformationPanel.Controls.Add(this.m_lblExpectedCost, 0, 6);
            this.SliceInformationPanel.Controls.Add(this.m_FilamentCost, 2, 6);
            this.SliceInformationPanel.Controls.Add(this.lbCRCCheck, 0, 7);
            this.SliceInformationPanel.Controls.Add(this.m_PrintTime, 2, 5);
            this.SliceInformationPanel.Controls.Add(this.lblEstimatedTime, 0, 5);
            this.SliceInformationPanel.Controls.Add(this.lblRaftType, 0, 4);
            this.SliceInformationPanel.Controls.Add(this.m_PrintRaft, 2, 4);
            this.SliceInformationPanel.Controls.Add(this.lblModelSupport, 0, 3);
            this.SliceInformationPanel.Controls.Add(this.m_PrintSupport, 2, 3);
            this.SliceInformationPanel.Controls.Add(this.lblModelQuality, 0, 2);
            this.SliceInformationPanel.Controls.Add(this.m_PrintQuality, 2, 2);
            this.SliceInformationPanel.Controls.Add(this.m_PrintTemp2, 2, 1);
            this.SliceInformationPanel.Dock = DockStyle.Fill;
            this.SliceInformationPanel.Location = new Point(0, 0);
            this.SliceInformationPanel.Margin = new Padding(0);
            this.SliceInformationPanel.Name = "SliceInformationPanel";
            this.SliceInformationPanel.RowCount = 8;
            this.SliceInformationPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.SliceInformationPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.SliceInformationPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.SliceInformationPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.SliceInformationPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.SliceInformationPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.SliceInformationPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.SliceInformationPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.SliceInformationPanel.Size = new Size(378, 224);
            this.SliceInformationPanel.TabIndex = 3;
            // 
            // lblTemperature
            // 
            this.lblTemperature.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.lblTemperature, 2);
            this.lblTemperature.Dock = DockStyle.Fill;
            this.lblTemperature.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.lblTemperature.ForeColor = Color.White;
            this.lblTemperature.Location = new Point(1, 0);
            this.lblTemperature.Margin = new Padding(1, 0, 3, 0);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new Size(92, 28);
            this.lblTemperature.TabIndex = 94;
            this.lblTemperature.Tag = "";
            this.lblTemperature.Text = "Temperature :";
            this.lblTemperature.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_PrintTemp
            // 
            this.m_PrintTemp.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.m_PrintTemp, 3);
            this.m_PrintTemp.Dock = DockStyle.Fill;
            this.m_PrintTemp.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_PrintTemp.ForeColor = Color.Goldenrod;
            this.m_PrintTemp.Location = new Point(99, 3);
            this.m_PrintTemp.Margin = new Padding(3);
            this.m_PrintTemp.Name = "m_PrintTemp";
            this.m_PrintTemp.Size = new Size(265, 22);
            this.m_PrintTemp.TabIndex = 95;
            this.m_PrintTemp.Tag = "";
            this.m_PrintTemp.Text = "-";
            this.m_PrintTemp.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_CRCCheck
            // 
            this.m_CRCCheck.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_CRCCheck.AutoSize = true;
            this.m_CRCCheck.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_CRCCheck.ForeColor = Color.Goldenrod;
            this.m_CRCCheck.Location = new Point(144, 202);
            this.m_CRCCheck.Name = "m_CRCCheck";
            this.m_CRCCheck.Size = new Size(44, 15);
            this.m_CRCCheck.TabIndex = 101;
            this.m_CRCCheck.Tag = "";
            this.m_CRCCheck.Text = "-";
            this.m_CRCCheck.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblExpectedCost
            // 
            this.m_lblExpectedCost.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblExpectedCost.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.m_lblExpectedCost, 2);
            this.m_lblExpectedCost.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_lblExpectedCost.ForeColor = Color.White;
            this.m_lblExpectedCost.Location = new Point(1, 174);
            this.m_lblExpectedCost.Margin = new Padding(1, 0, 3, 0);
            this.m_lblExpectedCost.Name = "m_lblExpectedCost";
            this.m_lblExpectedCost.Size = new Size(92, 15);
            this.m_lblExpectedCost.TabIndex = 94;
            this.m_lblExpectedCost.Tag = "";
            this.m_lblExpectedCost.Text = "Material cost :";
            this.m_lblExpectedCost.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_FilamentCost
            // 
            this.m_FilamentCost.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_FilamentCost.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.m_FilamentCost, 3);
            this.m_FilamentCost.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_FilamentCost.ForeColor = Color.Goldenrod;
            this.m_FilamentCost.Location = new Point(99, 174);
            this.m_FilamentCost.Name = "m_FilamentCost";
            this.m_FilamentCost.Size = new Size(265, 15);
            this.m_FilamentCost.TabIndex = 99;
            this.m_FilamentCost.Tag = "";
            this.m_FilamentCost.Text = "m";
            this.m_FilamentCost.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbCRCCheck
            // 
            this.lbCRCCheck.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lbCRCCheck.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.lbCRCCheck, 3);
            this.lbCRCCheck.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.lbCRCCheck.ForeColor = Color.White;
            this.lbCRCCheck.Location = new Point(1, 202);
            this.lbCRCCheck.Margin = new Padding(1, 0, 3, 0);
            this.lbCRCCheck.Name = "lbCRCCheck";
            this.lbCRCCheck.Size = new Size(137, 15);
            this.lbCRCCheck.TabIndex = 94;
            this.lbCRCCheck.Tag = "";
            this.lbCRCCheck.Text = "CRC Check :";
            this.lbCRCCheck.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_PrintTime
            // 
            this.m_PrintTime.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_PrintTime.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.m_PrintTime, 3);
            this.m_PrintTime.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_PrintTime.ForeColor = Color.Goldenrod;
            this.m_PrintTime.Location = new Point(99, 146);
            this.m_PrintTime.Name = "m_PrintTime";
            this.m_PrintTime.Size = new Size(265, 15);
            this.m_PrintTime.TabIndex = 98;
            this.m_PrintTime.Tag = "";
            this.m_PrintTime.Text = "--:--:--";
            this.m_PrintTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblEstimatedTime
            // 
            this.lblEstimatedTime.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblEstimatedTime.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.lblEstimatedTime, 2);
            this.lblEstimatedTime.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.lblEstimatedTime.ForeColor = Color.White;
            this.lblEstimatedTime.Location = new Point(1, 140);
            this.lblEstimatedTime.Margin = new Padding(1, 0, 3, 0);
            this.lblEstimatedTime.Name = "lblEstimatedTime";
            this.lblEstimatedTime.Size = new Size(92, 28);
            this.lblEstimatedTime.TabIndex = 94;
            this.lblEstimatedTime.Tag = "";
            this.lblEstimatedTime.Text = "Estimated time :";
            this.lblEstimatedTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblRaftType
            // 
            this.lblRaftType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblRaftType.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.lblRaftType, 2);
            this.lblRaftType.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.lblRaftType.ForeColor = Color.White;
            this.lblRaftType.Location = new Point(1, 118);
            this.lblRaftType.Margin = new Padding(1, 0, 3, 0);
            this.lblRaftType.Name = "lblRaftType";
            this.lblRaftType.Size = new Size(92, 15);
            this.lblRaftType.TabIndex = 94;
            this.lblRaftType.Tag = "";
            this.lblRaftType.Text = "Base Structure :";
            this.lblRaftType.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_PrintRaft
            // 
            this.m_PrintRaft.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_PrintRaft.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.m_PrintRaft, 3);
            this.m_PrintRaft.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_PrintRaft.ForeColor = Color.Goldenrod;
            this.m_PrintRaft.Location = new Point(99, 118);
            this.m_PrintRaft.Name = "m_PrintRaft";
            this.m_PrintRaft.Size = new Size(265, 15);
            this.m_PrintRaft.TabIndex = 100;
            this.m_PrintRaft.Tag = "";
            this.m_PrintRaft.Text = "-";
            this.m_PrintRaft.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblModelSupport
            // 
            this.lblModelSupport.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblModelSupport.AutoSize = true;
            this.lblModelSupport.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.lblModelSupport.ForeColor = Color.White;
            this.lblModelSupport.Location = new Point(1, 90);
            this.lblModelSupport.Margin = new Padding(1, 0, 3, 0);
            this.lblModelSupport.Name = "lblModelSupport";
            this.lblModelSupport.Size = new Size(60, 15);
            this.lblModelSupport.TabIndex = 94;
            this.lblModelSupport.Tag = "";
            this.lblModelSupport.Text = "Support :";
            this.lblModelSupport.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_PrintSupport
            // 
            this.m_PrintSupport.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_PrintSupport.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.m_PrintSupport, 4);
            this.m_PrintSupport.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_PrintSupport.ForeColor = Color.Goldenrod;
            this.m_PrintSupport.Location = new Point(99, 90);
            this.m_PrintSupport.Name = "m_PrintSupport";
            this.m_PrintSupport.Size = new Size(276, 15);
            this.m_PrintSupport.TabIndex = 97;
            this.m_PrintSupport.Tag = "";
            this.m_PrintSupport.Text = "-";
            this.m_PrintSupport.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblModelQuality
            // 
            this.lblModelQuality.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblModelQuality.AutoSize = true;
            this.lblModelQuality.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.lblModelQuality.ForeColor = Color.White;
            this.lblModelQuality.Location = new Point(1, 62);
            this.lblModelQuality.Margin = new Padding(1, 0, 3, 0);
            this.lblModelQuality.Name = "lblModelQuality";
            this.lblModelQuality.Size = new Size(60, 15);
            this.lblModelQuality.TabIndex = 94;
            this.lblModelQuality.Tag = "";
            this.lblModelQuality.Text = "Quality :";
            this.lblModelQuality.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_PrintQuality
            // 
            this.m_PrintQuality.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_PrintQuality.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.m_PrintQuality, 4);
            this.m_PrintQuality.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.m_PrintQuality.ForeColor = Color.Goldenrod;
            this.m_PrintQuality.Location = new Point(99, 62);
            this.m_PrintQuality.Margin = new Padding(3);
            this.m_PrintQuality.Name = "m_PrintQuality";
            this.m_PrintQuality.Size = new Size(276, 15);
            this.m_PrintQuality.TabIndex = 96;
            this.m_PrintQuality.Tag = "";
            this.m_PrintQuality.Text = "-";
            this.m_PrintQuality.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_PrintTemp2
            // 
            this.m_PrintTemp2.AutoSize = true;
            this.SliceInformationPanel.SetColumnSpan(this.m_PrintTemp2, 4);
            this.m_PrintTemp2.Dock = DockStyle.Fill;
            this.m_PrintTemp2.Font = new Font("맑은 고딕", 9F);
            this.m_PrintTemp2.ForeColor = Color.Goldenrod;
            this.m_PrintTemp2.Location = new Point(99, 31);
            this.m_PrintTemp2.Margin = new Padding(3);
            this.m_PrintTemp2.Name = "m_PrintTemp2";
            this.m_PrintTemp2.Size = new Size(39, 22);
            this.m_PrintTemp2.TabIndex = 102;
            this.m_PrintTemp2.Text = "- ";
            this.m_PrintTemp2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // HySliceInfoControl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(40, 40, 41);
            this.Controls.Add(this.SliceInformationPanel);
            this.Name = "HySliceInfoControl";
            this.Size = new Size(378, 224);
            this.SliceInformationPanel.ResumeLayout(false);
            this.SliceInformationPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
