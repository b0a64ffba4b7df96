namespace Ralrabex.UIs.UIComponents
{
    partial class HyBasicPrintOption
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyBasicPrintOption));
            this.pnlMiddleLayer = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupboxSpeed = new Ralrabex.UIs.UIComponents.HyBasicOptionGroupBox();
            this.radioSpeed3 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.imgListUserSetting = new System.Windows.Forms.ImageList(this.components);
            this.radioSpeed1 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.imgListSpeedNormal = new System.Windows.Forms.ImageList(this.components);
            this.radioSpeed2 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.imgListSpeedFast = new System.Windows.Forms.ImageList(this.components);
            this.imgListGroupSpeed = new System.Windows.Forms.ImageList(this.components);
            this.groupboxQuality = new Ralrabex.UIs.UIComponents.HyBasicOptionGroupBox();
            this.radioQuality3 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.radioQuality2 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.imgListQualityLow = new System.Windows.Forms.ImageList(this.components);
            this.radioQuality1 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.imgListQualityHigh = new System.Windows.Forms.ImageList(this.components);
            this.imgListGroupQuality = new System.Windows.Forms.ImageList(this.components);
            this.groupboxInfill = new Ralrabex.UIs.UIComponents.HyBasicOptionGroupBox();
            this.radioInfill3 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.radioInfill1 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.imgListInfillMedium = new System.Windows.Forms.ImageList(this.components);
            this.radioInfill2 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.imgListInfillHigh = new System.Windows.Forms.ImageList(this.components);
            this.imgListGroupInfill = new System.Windows.Forms.ImageList(this.components);
            this.groupboxSeamType = new Ralrabex.UIs.UIComponents.HyBasicOptionGroupBox();
            this.radioSeamType3 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.radioSeamType2 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.imgListSeamTypeShortest = new System.Windows.Forms.ImageList(this.components);
            this.radioSeamType1 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.imgListSeamTypeNormal = new System.Windows.Forms.ImageList(this.components);
            this.imgListGroupSeamType = new System.Windows.Forms.ImageList(this.components);
            this.imgListSupportExpansion = new System.Windows.Forms.ImageList(this.components);
            this.imgListSupportReduction = new System.Windows.Forms.ImageList(this.components);
            this.imgListGroupSupport = new System.Windows.Forms.ImageList(this.components);
            this.imgListAdhesionBrimNarrowly = new System.Windows.Forms.ImageList(this.components);
            this.imgListAdhesionBrimWide = new System.Windows.Forms.ImageList(this.components);
            this.imgListGroupAdhesion = new System.Windows.Forms.ImageList(this.components);
            this.button5 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chbSupportOnOff = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupboxSupport = new Ralrabex.UIs.UIComponents.HyBasicOptionGroupBox();
            this.btnSupportExt2 = new System.Windows.Forms.Label();
            this.btnSupportExt1 = new System.Windows.Forms.Label();
            this.hyLabel3 = new Ralrabex.UIs.UIComponents.HyLabel();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.radioSupportOffset3 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.chbSupportInterface = new System.Windows.Forms.CheckBox();
            this.hyLabel2 = new Ralrabex.UIs.UIComponents.HyLabel();
            this.radioSupportOffset2 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.radioSupportOffset1 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.picboxSupportAngle = new System.Windows.Forms.PictureBox();
            this.cbboxSupportAngle = new Ralrabex.UIs.UIComponents.HyComboBox();
            this.groupboxAdhesion = new Ralrabex.UIs.UIComponents.HyBasicOptionGroupBox();
            this.btnBuildPlateExt2 = new System.Windows.Forms.Label();
            this.btnBuildPlateExt1 = new System.Windows.Forms.Label();
            this.radioAdhesionItem4 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.radioAdhesionItem3 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.hyLabel1 = new Ralrabex.UIs.UIComponents.HyLabel();
            this.cbboxAdhesion = new Ralrabex.UIs.UIComponents.HyComboBox();
            this.radioAdhesionItem2 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.radioAdhesionItem1 = new Ralrabex.UIs.UIComponents.HyBasicOptionToggleButton();
            this.imgListAdhesionRaftHigh = new System.Windows.Forms.ImageList(this.components);
            this.imgListAdhesionRaftLow = new System.Windows.Forms.ImageList(this.components);
            this.imgListSupportAngle = new System.Windows.Forms.ImageList(this.components);
            this.imgListSupportAngleDisable = new System.Windows.Forms.ImageList(this.components);
            this.pnlMiddleLayer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupboxSpeed.BodyPanel.SuspendLayout();
            this.groupboxSpeed.SuspendLayout();
            this.groupboxQuality.BodyPanel.SuspendLayout();
            this.groupboxQuality.SuspendLayout();
            this.groupboxInfill.BodyPanel.SuspendLayout();
            this.groupboxInfill.SuspendLayout();
            this.groupboxSeamType.BodyPanel.SuspendLayout();
            this.groupboxSeamType.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupboxSupport.BodyPanel.SuspendLayout();
            this.groupboxSupport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxSupportAngle)).BeginInit();
            this.groupboxAdhesion.BodyPanel.SuspendLayout();
            this.groupboxAdhesion.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMiddleLayer
            // 
            this.pnlMiddleLayer.Controls.Add(this.tableLayoutPanel1);
            this.pnlMiddleLayer.Location = new System.Drawing.Point(0, 1);
            this.pnlMiddleLayer.Margin = new System.Windows.Forms.Padding(1);
            this.pnlMiddleLayer.Name = "pnlMiddleLayer";
            this.pnlMiddleLayer.Padding = new System.Windows.Forms.Padding(5);
            this.pnlMiddleLayer.Size = new System.Drawing.Size(342, 591);
            this.pnlMiddleLayer.TabIndex = 5;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanel1.Controls.Add(this.groupboxSpeed, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupboxQuality, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupboxInfill, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupboxSeamType, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(332, 586);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupboxSpeed
            // 
            this.groupboxSpeed.BodyPanel.Controls.Add(this.radioSpeed3);
            this.groupboxSpeed.BodyPanel.Controls.Add(this.radioSpeed1);
            this.groupboxSpeed.BodyPanel.Controls.Add(this.radioSpeed2);
            this.groupboxSpeed.BodyPanel.Location = new System.Drawing.Point(0, 0);
            this.groupboxSpeed.BodyPanel.Margin = new System.Windows.Forms.Padding(1);
            this.groupboxSpeed.BodyPanel.Name = "BodyPanel";
            this.groupboxSpeed.BodyPanel.Size = new System.Drawing.Size(335, 180);
            this.groupboxSpeed.BodyPanel.TabIndex = 2;
            this.groupboxSpeed.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.groupboxSpeed.ImageList = this.imgListGroupSpeed;
            this.groupboxSpeed.Location = new System.Drawing.Point(3, 3);
            this.groupboxSpeed.Name = "groupboxSpeed";
            this.groupboxSpeed.Selected = false;
            this.groupboxSpeed.Size = new System.Drawing.Size(329, 140);
            this.groupboxSpeed.TabIndex = 0;
            this.groupboxSpeed.Title = "속도";
            // 
            // radioSpeed3
            // 
            this.radioSpeed3.ForeColor = System.Drawing.Color.Black;
            this.radioSpeed3.ImageIndex = 0;
            this.radioSpeed3.ImageList = this.imgListUserSetting;
            this.radioSpeed3.Label = "상세설정";
            this.radioSpeed3.Location = new System.Drawing.Point(200, 52);
            this.radioSpeed3.Margin = new System.Windows.Forms.Padding(0);
            this.radioSpeed3.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioSpeed3.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioSpeed3.Name = "radioSpeed3";
            this.radioSpeed3.Selected = false;
            this.radioSpeed3.Size = new System.Drawing.Size(65, 71);
            this.radioSpeed3.TabIndex = 8;
            // 
            // imgListUserSetting
            // 
            this.imgListUserSetting.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListUserSetting.ImageStream")));
            this.imgListUserSetting.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListUserSetting.Images.SetKeyName(0, "user_setting_n.png");
            this.imgListUserSetting.Images.SetKeyName(1, "user_setting_f.png");
            this.imgListUserSetting.Images.SetKeyName(2, "user_setting_p.png");
            // 
            // radioSpeed1
            // 
            this.radioSpeed1.ForeColor = System.Drawing.Color.Black;
            this.radioSpeed1.ImageIndex = 0;
            this.radioSpeed1.ImageList = this.imgListSpeedNormal;
            this.radioSpeed1.Label = "Fast";
            this.radioSpeed1.Location = new System.Drawing.Point(65, 52);
            this.radioSpeed1.Margin = new System.Windows.Forms.Padding(0);
            this.radioSpeed1.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioSpeed1.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioSpeed1.Name = "radioSpeed1";
            this.radioSpeed1.Selected = false;
            this.radioSpeed1.Size = new System.Drawing.Size(65, 71);
            this.radioSpeed1.TabIndex = 0;
            // 
            // imgListSpeedNormal
            // 
            this.imgListSpeedNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSpeedNormal.ImageStream")));
            this.imgListSpeedNormal.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSpeedNormal.Images.SetKeyName(0, "speed_normal_n.png");
            this.imgListSpeedNormal.Images.SetKeyName(1, "speed_normal_f.png");
            this.imgListSpeedNormal.Images.SetKeyName(2, "speed_normal_p.png");
            // 
            // radioSpeed2
            // 
            this.radioSpeed2.ForeColor = System.Drawing.Color.Black;
            this.radioSpeed2.ImageIndex = 0;
            this.radioSpeed2.ImageList = this.imgListSpeedFast;
            this.radioSpeed2.Label = "Normal";
            this.radioSpeed2.Location = new System.Drawing.Point(133, 52);
            this.radioSpeed2.Margin = new System.Windows.Forms.Padding(0);
            this.radioSpeed2.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioSpeed2.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioSpeed2.Name = "radioSpeed2";
            this.radioSpeed2.Selected = false;
            this.radioSpeed2.Size = new System.Drawing.Size(65, 71);
            this.radioSpeed2.TabIndex = 1;
            // 
            // imgListSpeedFast
            // 
            this.imgListSpeedFast.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSpeedFast.ImageStream")));
            this.imgListSpeedFast.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSpeedFast.Images.SetKeyName(0, "speed_fast_n.png");
            this.imgListSpeedFast.Images.SetKeyName(1, "speed_fast_f.png");
            this.imgListSpeedFast.Images.SetKeyName(2, "speed_fast_p.png");
            // 
            // imgListGroupSpeed
            // 
            this.imgListGroupSpeed.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListGroupSpeed.ImageStream")));
            this.imgListGroupSpeed.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListGroupSpeed.Images.SetKeyName(0, "icon_speed_n.png");
            this.imgListGroupSpeed.Images.SetKeyName(1, "icon_speed_f.png");
            this.imgListGroupSpeed.Images.SetKeyName(2, "icon_speed_p.png");
            // 
            // groupboxQuality
            // 
            this.groupboxQuality.BodyPanel.Controls.Add(this.radioQuality3);
            this.groupboxQuality.BodyPanel.Controls.Add(this.radioQuality2);
            this.groupboxQuality.BodyPanel.Controls.Add(this.radioQuality1);
            this.groupboxQuality.BodyPanel.Location = new System.Drawing.Point(0, 0);
            this.groupboxQuality.BodyPanel.Margin = new System.Windows.Forms.Padding(1);
            this.groupboxQuality.BodyPanel.Name = "BodyPanel";
            this.groupboxQuality.BodyPanel.Size = new System.Drawing.Size(335, 180);
            this.groupboxQuality.BodyPanel.TabIndex = 2;
            this.groupboxQuality.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.groupboxQuality.ImageList = this.imgListGroupQuality;
            this.groupboxQuality.Location = new System.Drawing.Point(3, 149);
            this.groupboxQuality.Name = "groupboxQuality";
            this.groupboxQuality.Selected = false;
            this.groupboxQuality.Size = new System.Drawing.Size(329, 140);
            this.groupboxQuality.TabIndex = 4;
            this.groupboxQuality.Title = "품질";
            // 
            // radioQuality3
            // 
            this.radioQuality3.ForeColor = System.Drawing.Color.Black;
            this.radioQuality3.ImageIndex = 0;
            this.radioQuality3.ImageList = this.imgListUserSetting;
            this.radioQuality3.Label = "더보기";
            this.radioQuality3.Location = new System.Drawing.Point(203, 51);
            this.radioQuality3.Margin = new System.Windows.Forms.Padding(0);
            this.radioQuality3.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioQuality3.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioQuality3.Name = "radioQuality3";
            this.radioQuality3.Selected = false;
            this.radioQuality3.Size = new System.Drawing.Size(65, 71);
            this.radioQuality3.TabIndex = 9;
            // 
            // radioQuality2
            // 
            this.radioQuality2.ForeColor = System.Drawing.Color.Black;
            this.radioQuality2.ImageIndex = 0;
            this.radioQuality2.ImageList = this.imgListQualityLow;
            this.radioQuality2.Label = "Low";
            this.radioQuality2.Location = new System.Drawing.Point(133, 51);
            this.radioQuality2.Margin = new System.Windows.Forms.Padding(0);
            this.radioQuality2.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioQuality2.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioQuality2.Name = "radioQuality2";
            this.radioQuality2.Selected = false;
            this.radioQuality2.Size = new System.Drawing.Size(65, 71);
            this.radioQuality2.TabIndex = 1;
            // 
            // imgListQualityLow
            // 
            this.imgListQualityLow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListQualityLow.ImageStream")));
            this.imgListQualityLow.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListQualityLow.Images.SetKeyName(0, "quality_low_n.png");
            this.imgListQualityLow.Images.SetKeyName(1, "quality_low_f.png");
            this.imgListQualityLow.Images.SetKeyName(2, "quality_low_p.png");
            // 
            // radioQuality1
            // 
            this.radioQuality1.ForeColor = System.Drawing.Color.Black;
            this.radioQuality1.ImageIndex = 0;
            this.radioQuality1.ImageList = this.imgListQualityHigh;
            this.radioQuality1.Label = "High";
            this.radioQuality1.Location = new System.Drawing.Point(65, 51);
            this.radioQuality1.Margin = new System.Windows.Forms.Padding(0);
            this.radioQuality1.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioQuality1.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioQuality1.Name = "radioQuality1";
            this.radioQuality1.Selected = false;
            this.radioQuality1.Size = new System.Drawing.Size(65, 71);
            this.radioQuality1.TabIndex = 0;
            // 
            // imgListQualityHigh
            // 
            this.imgListQualityHigh.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListQualityHigh.ImageStream")));
            this.imgListQualityHigh.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListQualityHigh.Images.SetKeyName(0, "quality_high_n.png");
            this.imgListQualityHigh.Images.SetKeyName(1, "quality_high_f.png");
            this.imgListQualityHigh.Images.SetKeyName(2, "quality_high_p.png");
            // 
            // imgListGroupQuality
            // 
            this.imgListGroupQuality.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListGroupQuality.ImageStream")));
            this.imgListGroupQuality.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListGroupQuality.Images.SetKeyName(0, "icon_quality_n.png");
            this.imgListGroupQuality.Images.SetKeyName(1, "icon_quality_f.png");
            this.imgListGroupQuality.Images.SetKeyName(2, "icon_quality_p.png");
            // 
            // groupboxInfill
            // 
            this.groupboxInfill.BodyPanel.Controls.Add(this.radioInfill3);
            this.groupboxInfill.BodyPanel.Controls.Add(this.radioInfill1);
            this.groupboxInfill.BodyPanel.Controls.Add(this.radioInfill2);
            this.groupboxInfill.BodyPanel.Location = new System.Drawing.Point(0, 0);
            this.groupboxInfill.BodyPanel.Margin = new System.Windows.Forms.Padding(2);
            this.groupboxInfill.BodyPanel.Name = "BodyPanel";
            this.groupboxInfill.BodyPanel.Size = new System.Drawing.Size(336, 180);
            this.groupboxInfill.BodyPanel.TabIndex = 2;
            this.groupboxInfill.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.groupboxInfill.ImageList = this.imgListGroupInfill;
            this.groupboxInfill.Location = new System.Drawing.Point(3, 295);
            this.groupboxInfill.Name = "groupboxInfill";
            this.groupboxInfill.Selected = false;
            this.groupboxInfill.Size = new System.Drawing.Size(329, 140);
            this.groupboxInfill.TabIndex = 5;
            this.groupboxInfill.Title = "채우기";
            // 
            // radioInfill3
            // 
            this.radioInfill3.ForeColor = System.Drawing.Color.Black;
            this.radioInfill3.ImageIndex = 0;
            this.radioInfill3.ImageList = this.imgListUserSetting;
            this.radioInfill3.Label = "더보기";
            this.radioInfill3.Location = new System.Drawing.Point(202, 53);
            this.radioInfill3.Margin = new System.Windows.Forms.Padding(0);
            this.radioInfill3.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioInfill3.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioInfill3.Name = "radioInfill3";
            this.radioInfill3.Selected = false;
            this.radioInfill3.Size = new System.Drawing.Size(65, 71);
            this.radioInfill3.TabIndex = 9;
            // 
            // radioInfill1
            // 
            this.radioInfill1.ForeColor = System.Drawing.Color.Black;
            this.radioInfill1.ImageIndex = 0;
            this.radioInfill1.ImageList = this.imgListInfillMedium;
            this.radioInfill1.Label = "Medium";
            this.radioInfill1.Location = new System.Drawing.Point(65, 53);
            this.radioInfill1.Margin = new System.Windows.Forms.Padding(1);
            this.radioInfill1.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioInfill1.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioInfill1.Name = "radioInfill1";
            this.radioInfill1.Selected = false;
            this.radioInfill1.Size = new System.Drawing.Size(65, 71);
            this.radioInfill1.TabIndex = 1;
            // 
            // imgListInfillMedium
            // 
            this.imgListInfillMedium.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListInfillMedium.ImageStream")));
            this.imgListInfillMedium.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListInfillMedium.Images.SetKeyName(0, "density_medium_n.png");
            this.imgListInfillMedium.Images.SetKeyName(1, "density_medium_f.png");
            this.imgListInfillMedium.Images.SetKeyName(2, "density_medium_p.png");
            // 
            // radioInfill2
            // 
            this.radioInfill2.ForeColor = System.Drawing.Color.Black;
            this.radioInfill2.ImageIndex = 0;
            this.radioInfill2.ImageList = this.imgListInfillHigh;
            this.radioInfill2.Label = "High";
            this.radioInfill2.Location = new System.Drawing.Point(132, 53);
            this.radioInfill2.Margin = new System.Windows.Forms.Padding(1);
            this.radioInfill2.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioInfill2.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioInfill2.Name = "radioInfill2";
            this.radioInfill2.Selected = false;
            this.radioInfill2.Size = new System.Drawing.Size(65, 71);
            this.radioInfill2.TabIndex = 0;
            // 
            // imgListInfillHigh
            // 
            this.imgListInfillHigh.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListInfillHigh.ImageStream")));
            this.imgListInfillHigh.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListInfillHigh.Images.SetKeyName(0, "density_high_n.png");
            this.imgListInfillHigh.Images.SetKeyName(1, "density_high_f.png");
            this.imgListInfillHigh.Images.SetKeyName(2, "density_high_p.png");
            // 
            // imgListGroupInfill
            // 
            this.imgListGroupInfill.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListGroupInfill.ImageStream")));
            this.imgListGroupInfill.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListGroupInfill.Images.SetKeyName(0, "icon_density_n.png");
            this.imgListGroupInfill.Images.SetKeyName(1, "icon_density_f.png");
            this.imgListGroupInfill.Images.SetKeyName(2, "icon_density_p.png");
            // 
            // groupboxSeamType
            // 
            this.groupboxSeamType.BodyPanel.Controls.Add(this.radioSeamType3);
            this.groupboxSeamType.BodyPanel.Controls.Add(this.radioSeamType2);
            this.groupboxSeamType.BodyPanel.Controls.Add(this.radioSeamType1);
            this.groupboxSeamType.BodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupboxSeamType.BodyPanel.Location = new System.Drawing.Point(0, 0);
            this.groupboxSeamType.BodyPanel.Margin = new System.Windows.Forms.Padding(1);
            this.groupboxSeamType.BodyPanel.Name = "BodyPanel";
            this.groupboxSeamType.BodyPanel.Size = new System.Drawing.Size(329, 142);
            this.groupboxSeamType.BodyPanel.TabIndex = 2;
            this.groupboxSeamType.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.groupboxSeamType.ImageList = this.imgListGroupSeamType;
            this.groupboxSeamType.Location = new System.Drawing.Point(3, 441);
            this.groupboxSeamType.Name = "groupboxSeamType";
            this.groupboxSeamType.Selected = false;
            this.groupboxSeamType.Size = new System.Drawing.Size(329, 142);
            this.groupboxSeamType.TabIndex = 3;
            this.groupboxSeamType.Title = "시작점";
            // 
            // radioSeamType3
            // 
            this.radioSeamType3.ForeColor = System.Drawing.Color.Black;
            this.radioSeamType3.ImageIndex = 0;
            this.radioSeamType3.ImageList = this.imgListUserSetting;
            this.radioSeamType3.Label = "더보기";
            this.radioSeamType3.Location = new System.Drawing.Point(203, 52);
            this.radioSeamType3.Margin = new System.Windows.Forms.Padding(0);
            this.radioSeamType3.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioSeamType3.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioSeamType3.Name = "radioSeamType3";
            this.radioSeamType3.Selected = false;
            this.radioSeamType3.Size = new System.Drawing.Size(65, 71);
            this.radioSeamType3.TabIndex = 10;
            // 
            // radioSeamType2
            // 
            this.radioSeamType2.ForeColor = System.Drawing.Color.Black;
            this.radioSeamType2.ImageIndex = 0;
            this.radioSeamType2.ImageList = this.imgListSeamTypeShortest;
            this.radioSeamType2.Label = "Shortest";
            this.radioSeamType2.Location = new System.Drawing.Point(131, 52);
            this.radioSeamType2.Margin = new System.Windows.Forms.Padding(0);
            this.radioSeamType2.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioSeamType2.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioSeamType2.Name = "radioSeamType2";
            this.radioSeamType2.Selected = false;
            this.radioSeamType2.Size = new System.Drawing.Size(65, 71);
            this.radioSeamType2.TabIndex = 1;
            // 
            // imgListSeamTypeShortest
            // 
            this.imgListSeamTypeShortest.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSeamTypeShortest.ImageStream")));
            this.imgListSeamTypeShortest.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSeamTypeShortest.Images.SetKeyName(0, "seam_shortest_n.png");
            this.imgListSeamTypeShortest.Images.SetKeyName(1, "seam_shortest_f.png");
            this.imgListSeamTypeShortest.Images.SetKeyName(2, "seam_shortest_p.png");
            // 
            // radioSeamType1
            // 
            this.radioSeamType1.ForeColor = System.Drawing.Color.Black;
            this.radioSeamType1.ImageIndex = 0;
            this.radioSeamType1.ImageList = this.imgListSeamTypeNormal;
            this.radioSeamType1.Label = "Normal";
            this.radioSeamType1.Location = new System.Drawing.Point(65, 52);
            this.radioSeamType1.Margin = new System.Windows.Forms.Padding(0);
            this.radioSeamType1.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioSeamType1.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioSeamType1.Name = "radioSeamType1";
            this.radioSeamType1.Selected = false;
            this.radioSeamType1.Size = new System.Drawing.Size(65, 71);
            this.radioSeamType1.TabIndex = 0;
            // 
            // imgListSeamTypeNormal
            // 
            this.imgListSeamTypeNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSeamTypeNormal.ImageStream")));
            this.imgListSeamTypeNormal.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSeamTypeNormal.Images.SetKeyName(0, "seam_high_n.png");
            this.imgListSeamTypeNormal.Images.SetKeyName(1, "seam_high_f.png");
            this.imgListSeamTypeNormal.Images.SetKeyName(2, "seam_high_p.png");
            // 
            // imgListGroupSeamType
            // 
            this.imgListGroupSeamType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListGroupSeamType.ImageStream")));
            this.imgListGroupSeamType.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListGroupSeamType.Images.SetKeyName(0, "icon_seam_n.png");
            this.imgListGroupSeamType.Images.SetKeyName(1, "icon_seam_f.png");
            this.imgListGroupSeamType.Images.SetKeyName(2, "icon_seam_p.png");
            // 
            // imgListSupportExpansion
            // 
            this.imgListSupportExpansion.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSupportExpansion.ImageStream")));
            this.imgListSupportExpansion.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSupportExpansion.Images.SetKeyName(0, "support_expansion_n.png");
            this.imgListSupportExpansion.Images.SetKeyName(1, "support_expansion_f.png");
            this.imgListSupportExpansion.Images.SetKeyName(2, "support_expansion_p.png");
            this.imgListSupportExpansion.Images.SetKeyName(3, "support_expansion_d.png");
            // 
            // imgListSupportReduction
            // 
            this.imgListSupportReduction.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSupportReduction.ImageStream")));
            this.imgListSupportReduction.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSupportReduction.Images.SetKeyName(0, "support_reduction_n.png");
            this.imgListSupportReduction.Images.SetKeyName(1, "support_reduction_f.png");
            this.imgListSupportReduction.Images.SetKeyName(2, "support_reduction_p.png");
            this.imgListSupportReduction.Images.SetKeyName(3, "support_reduction_d.png");
            // 
            // imgListGroupSupport
            // 
            this.imgListGroupSupport.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListGroupSupport.ImageStream")));
            this.imgListGroupSupport.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListGroupSupport.Images.SetKeyName(0, "icon_support_n.png");
            this.imgListGroupSupport.Images.SetKeyName(1, "icon_support_f.png");
            this.imgListGroupSupport.Images.SetKeyName(2, "icon_support_p.png");
            // 
            // imgListAdhesionBrimNarrowly
            // 
            this.imgListAdhesionBrimNarrowly.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListAdhesionBrimNarrowly.ImageStream")));
            this.imgListAdhesionBrimNarrowly.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListAdhesionBrimNarrowly.Images.SetKeyName(0, "brim_narroly_n.png");
            this.imgListAdhesionBrimNarrowly.Images.SetKeyName(1, "brim_narroly_f.png");
            this.imgListAdhesionBrimNarrowly.Images.SetKeyName(2, "brim_narroly_p.png");
            // 
            // imgListAdhesionBrimWide
            // 
            this.imgListAdhesionBrimWide.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListAdhesionBrimWide.ImageStream")));
            this.imgListAdhesionBrimWide.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListAdhesionBrimWide.Images.SetKeyName(0, "brim_wide_n.png");
            this.imgListAdhesionBrimWide.Images.SetKeyName(1, "brim_wide_f.png");
            this.imgListAdhesionBrimWide.Images.SetKeyName(2, "brim_wide_p.png");
            // 
            // imgListGroupAdhesion
            // 
            this.imgListGroupAdhesion.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListGroupAdhesion.ImageStream")));
            this.imgListGroupAdhesion.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListGroupAdhesion.Images.SetKeyName(0, "icon_auxiliary_n.png");
            this.imgListGroupAdhesion.Images.SetKeyName(1, "icon_auxiliary_f.png");
            this.imgListGroupAdhesion.Images.SetKeyName(2, "icon_auxiliary_p.png");
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(3, 143);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(326, 31);
            this.button5.TabIndex = 2;
            this.button5.Text = "More Settings";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chbSupportOnOff);
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Location = new System.Drawing.Point(343, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(341, 593);
            this.panel1.TabIndex = 6;
            // 
            // chbSupportOnOff
            // 
            this.chbSupportOnOff.AutoSize = true;
            this.chbSupportOnOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbSupportOnOff.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chbSupportOnOff.Location = new System.Drawing.Point(20, 235);
            this.chbSupportOnOff.Margin = new System.Windows.Forms.Padding(2);
            this.chbSupportOnOff.Name = "chbSupportOnOff";
            this.chbSupportOnOff.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chbSupportOnOff.Size = new System.Drawing.Size(64, 16);
            this.chbSupportOnOff.TabIndex = 20;
            this.chbSupportOnOff.Text = "On/Off";
            this.chbSupportOnOff.UseVisualStyleBackColor = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.groupboxSupport, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupboxAdhesion, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 6);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28.95204F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 71.04796F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(335, 587);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // groupboxSupport
            // 
            this.groupboxSupport.BodyPanel.Controls.Add(this.btnSupportExt2);
            this.groupboxSupport.BodyPanel.Controls.Add(this.btnSupportExt1);
            this.groupboxSupport.BodyPanel.Controls.Add(this.hyLabel3);
            this.groupboxSupport.BodyPanel.Controls.Add(this.checkBox2);
            this.groupboxSupport.BodyPanel.Controls.Add(this.radioSupportOffset3);
            this.groupboxSupport.BodyPanel.Controls.Add(this.chbSupportInterface);
            this.groupboxSupport.BodyPanel.Controls.Add(this.hyLabel2);
            this.groupboxSupport.BodyPanel.Controls.Add(this.radioSupportOffset2);
            this.groupboxSupport.BodyPanel.Controls.Add(this.radioSupportOffset1);
            this.groupboxSupport.BodyPanel.Controls.Add(this.picboxSupportAngle);
            this.groupboxSupport.BodyPanel.Controls.Add(this.cbboxSupportAngle);
            this.groupboxSupport.BodyPanel.Location = new System.Drawing.Point(0, 0);
            this.groupboxSupport.BodyPanel.Name = "BodyPanel";
            this.groupboxSupport.BodyPanel.Size = new System.Drawing.Size(332, 411);
            this.groupboxSupport.BodyPanel.TabIndex = 2;
            this.groupboxSupport.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.groupboxSupport.ImageList = this.imgListGroupSupport;
            this.groupboxSupport.Location = new System.Drawing.Point(3, 172);
            this.groupboxSupport.Name = "groupboxSupport";
            this.groupboxSupport.Selected = false;
            this.groupboxSupport.Size = new System.Drawing.Size(329, 411);
            this.groupboxSupport.TabIndex = 8;
            this.groupboxSupport.Title = "지지대";
            // 
            // btnSupportExt2
            // 
            this.btnSupportExt2.BackColor = System.Drawing.Color.White;
            this.btnSupportExt2.Image = global::Ralrabex.Properties.Resources.t2_normal;
            this.btnSupportExt2.Location = new System.Drawing.Point(285, 56);
            this.btnSupportExt2.Name = "btnSupportExt2";
            this.btnSupportExt2.Size = new System.Drawing.Size(30, 30);
            this.btnSupportExt2.TabIndex = 21;
            this.btnSupportExt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSupportExt1
            // 
            this.btnSupportExt1.BackColor = System.Drawing.Color.White;
            this.btnSupportExt1.Image = global::Ralrabex.Properties.Resources.t2_normal;
            this.btnSupportExt1.Location = new System.Drawing.Point(252, 56);
            this.btnSupportExt1.Name = "btnSupportExt1";
            this.btnSupportExt1.Size = new System.Drawing.Size(30, 30);
            this.btnSupportExt1.TabIndex = 20;
            this.btnSupportExt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hyLabel3
            // 
            this.hyLabel3.AutoSize = true;
            this.hyLabel3.BorderColor = System.Drawing.Color.Empty;
            this.hyLabel3.Location = new System.Drawing.Point(39, 94);
            this.hyLabel3.Name = "hyLabel3";
            this.hyLabel3.Size = new System.Drawing.Size(29, 12);
            this.hyLabel3.TabIndex = 19;
            this.hyLabel3.Text = "각도";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.checkBox2.Location = new System.Drawing.Point(228, 8);
            this.checkBox2.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox2.Size = new System.Drawing.Size(98, 16);
            this.checkBox2.TabIndex = 18;
            this.checkBox2.Text = "지지대 On/Off";
            this.checkBox2.UseVisualStyleBackColor = false;
            // 
            // radioSupportOffset3
            // 
            this.radioSupportOffset3.ForeColor = System.Drawing.Color.Black;
            this.radioSupportOffset3.ImageIndex = 0;
            this.radioSupportOffset3.ImageList = this.imgListUserSetting;
            this.radioSupportOffset3.Label = "더보기";
            this.radioSupportOffset3.Location = new System.Drawing.Point(211, 274);
            this.radioSupportOffset3.Margin = new System.Windows.Forms.Padding(0);
            this.radioSupportOffset3.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioSupportOffset3.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioSupportOffset3.Name = "radioSupportOffset3";
            this.radioSupportOffset3.Selected = false;
            this.radioSupportOffset3.Size = new System.Drawing.Size(65, 71);
            this.radioSupportOffset3.TabIndex = 17;
            // 
            // chbSupportInterface
            // 
            this.chbSupportInterface.AutoSize = true;
            this.chbSupportInterface.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbSupportInterface.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chbSupportInterface.Location = new System.Drawing.Point(39, 372);
            this.chbSupportInterface.Margin = new System.Windows.Forms.Padding(2);
            this.chbSupportInterface.Name = "chbSupportInterface";
            this.chbSupportInterface.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chbSupportInterface.Size = new System.Drawing.Size(81, 16);
            this.chbSupportInterface.TabIndex = 16;
            this.chbSupportInterface.Text = "인터페이스";
            this.chbSupportInterface.UseVisualStyleBackColor = false;
            // 
            // hyLabel2
            // 
            this.hyLabel2.AutoSize = true;
            this.hyLabel2.BorderColor = System.Drawing.Color.Empty;
            this.hyLabel2.Location = new System.Drawing.Point(39, 249);
            this.hyLabel2.Name = "hyLabel2";
            this.hyLabel2.Size = new System.Drawing.Size(125, 12);
            this.hyLabel2.TabIndex = 15;
            this.hyLabel2.Text = "Horizontal Expansion";
            // 
            // radioSupportOffset2
            // 
            this.radioSupportOffset2.ForeColor = System.Drawing.Color.Black;
            this.radioSupportOffset2.ImageIndex = 0;
            this.radioSupportOffset2.ImageList = this.imgListSupportExpansion;
            this.radioSupportOffset2.Label = "Expansion";
            this.radioSupportOffset2.Location = new System.Drawing.Point(141, 275);
            this.radioSupportOffset2.Margin = new System.Windows.Forms.Padding(0);
            this.radioSupportOffset2.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioSupportOffset2.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioSupportOffset2.Name = "radioSupportOffset2";
            this.radioSupportOffset2.Selected = false;
            this.radioSupportOffset2.Size = new System.Drawing.Size(65, 71);
            this.radioSupportOffset2.TabIndex = 13;
            // 
            // radioSupportOffset1
            // 
            this.radioSupportOffset1.ForeColor = System.Drawing.Color.Black;
            this.radioSupportOffset1.ImageIndex = 0;
            this.radioSupportOffset1.ImageList = this.imgListSupportReduction;
            this.radioSupportOffset1.Label = "Normal";
            this.radioSupportOffset1.Location = new System.Drawing.Point(74, 275);
            this.radioSupportOffset1.Margin = new System.Windows.Forms.Padding(0);
            this.radioSupportOffset1.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioSupportOffset1.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioSupportOffset1.Name = "radioSupportOffset1";
            this.radioSupportOffset1.Selected = false;
            this.radioSupportOffset1.Size = new System.Drawing.Size(65, 71);
            this.radioSupportOffset1.TabIndex = 12;
            // 
            // picboxSupportAngle
            // 
            this.picboxSupportAngle.Image = global::Ralrabex.Properties.Resources.support_angle_50;
            this.picboxSupportAngle.Location = new System.Drawing.Point(83, 120);
            this.picboxSupportAngle.Margin = new System.Windows.Forms.Padding(0);
            this.picboxSupportAngle.Name = "picboxSupportAngle";
            this.picboxSupportAngle.Size = new System.Drawing.Size(93, 93);
            this.picboxSupportAngle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picboxSupportAngle.TabIndex = 11;
            this.picboxSupportAngle.TabStop = false;
            // 
            // cbboxSupportAngle
            // 
            this.cbboxSupportAngle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.cbboxSupportAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbboxSupportAngle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbboxSupportAngle.FormattingEnabled = true;
            this.cbboxSupportAngle.ItemHeight = 12;
            this.cbboxSupportAngle.Location = new System.Drawing.Point(83, 91);
            this.cbboxSupportAngle.Margin = new System.Windows.Forms.Padding(0);
            this.cbboxSupportAngle.Name = "cbboxSupportAngle";
            this.cbboxSupportAngle.Size = new System.Drawing.Size(120, 20);
            this.cbboxSupportAngle.TabIndex = 10;
            // 
            // groupboxAdhesion
            // 
            this.groupboxAdhesion.BodyPanel.Controls.Add(this.btnBuildPlateExt2);
            this.groupboxAdhesion.BodyPanel.Controls.Add(this.btnBuildPlateExt1);
            this.groupboxAdhesion.BodyPanel.Controls.Add(this.radioAdhesionItem4);
            this.groupboxAdhesion.BodyPanel.Controls.Add(this.radioAdhesionItem3);
            this.groupboxAdhesion.BodyPanel.Controls.Add(this.hyLabel1);
            this.groupboxAdhesion.BodyPanel.Controls.Add(this.cbboxAdhesion);
            this.groupboxAdhesion.BodyPanel.Controls.Add(this.radioAdhesionItem2);
            this.groupboxAdhesion.BodyPanel.Controls.Add(this.radioAdhesionItem1);
            this.groupboxAdhesion.BodyPanel.Location = new System.Drawing.Point(-3, 0);
            this.groupboxAdhesion.BodyPanel.Margin = new System.Windows.Forms.Padding(2);
            this.groupboxAdhesion.BodyPanel.Name = "BodyPanel";
            this.groupboxAdhesion.BodyPanel.Size = new System.Drawing.Size(336, 164);
            this.groupboxAdhesion.BodyPanel.TabIndex = 2;
            this.groupboxAdhesion.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.groupboxAdhesion.ImageList = this.imgListGroupAdhesion;
            this.groupboxAdhesion.Location = new System.Drawing.Point(3, 3);
            this.groupboxAdhesion.Name = "groupboxAdhesion";
            this.groupboxAdhesion.Selected = false;
            this.groupboxAdhesion.Size = new System.Drawing.Size(329, 164);
            this.groupboxAdhesion.TabIndex = 6;
            this.groupboxAdhesion.Title = "바닥 보조물";
            // 
            // btnBuildPlateExt2
            // 
            this.btnBuildPlateExt2.BackColor = System.Drawing.Color.White;
            this.btnBuildPlateExt2.ForeColor = System.Drawing.Color.White;
            this.btnBuildPlateExt2.Image = global::Ralrabex.Properties.Resources.t2_select;
            this.btnBuildPlateExt2.Location = new System.Drawing.Point(289, 42);
            this.btnBuildPlateExt2.Name = "btnBuildPlateExt2";
            this.btnBuildPlateExt2.Size = new System.Drawing.Size(30, 30);
            this.btnBuildPlateExt2.TabIndex = 13;
            this.btnBuildPlateExt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnBuildPlateExt1
            // 
            this.btnBuildPlateExt1.BackColor = System.Drawing.Color.White;
            this.btnBuildPlateExt1.Image = global::Ralrabex.Properties.Resources.t2_normal;
            this.btnBuildPlateExt1.Location = new System.Drawing.Point(256, 42);
            this.btnBuildPlateExt1.Name = "btnBuildPlateExt1";
            this.btnBuildPlateExt1.Size = new System.Drawing.Size(30, 30);
            this.btnBuildPlateExt1.TabIndex = 12;
            this.btnBuildPlateExt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioAdhesionItem4
            // 
            this.radioAdhesionItem4.ForeColor = System.Drawing.Color.Black;
            this.radioAdhesionItem4.ImageIndex = 0;
            this.radioAdhesionItem4.ImageList = this.imgListUserSetting;
            this.radioAdhesionItem4.Label = "더보기";
            this.radioAdhesionItem4.Location = new System.Drawing.Point(144, 86);
            this.radioAdhesionItem4.Margin = new System.Windows.Forms.Padding(0);
            this.radioAdhesionItem4.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem4.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem4.Name = "radioAdhesionItem4";
            this.radioAdhesionItem4.Selected = false;
            this.radioAdhesionItem4.Size = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem4.TabIndex = 11;
            this.radioAdhesionItem4.Visible = false;
            // 
            // radioAdhesionItem3
            // 
            this.radioAdhesionItem3.ForeColor = System.Drawing.Color.Black;
            this.radioAdhesionItem3.ImageIndex = 0;
            this.radioAdhesionItem3.ImageList = this.imgListUserSetting;
            this.radioAdhesionItem3.Label = "더보기";
            this.radioAdhesionItem3.Location = new System.Drawing.Point(214, 86);
            this.radioAdhesionItem3.Margin = new System.Windows.Forms.Padding(0);
            this.radioAdhesionItem3.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem3.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem3.Name = "radioAdhesionItem3";
            this.radioAdhesionItem3.Selected = false;
            this.radioAdhesionItem3.Size = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem3.TabIndex = 10;
            // 
            // hyLabel1
            // 
            this.hyLabel1.AutoSize = true;
            this.hyLabel1.BorderColor = System.Drawing.Color.Empty;
            this.hyLabel1.Location = new System.Drawing.Point(42, 48);
            this.hyLabel1.Name = "hyLabel1";
            this.hyLabel1.Size = new System.Drawing.Size(29, 12);
            this.hyLabel1.TabIndex = 6;
            this.hyLabel1.Text = "종류";
            // 
            // cbboxAdhesion
            // 
            this.cbboxAdhesion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.cbboxAdhesion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbboxAdhesion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbboxAdhesion.FormattingEnabled = true;
            this.cbboxAdhesion.ItemHeight = 12;
            this.cbboxAdhesion.Location = new System.Drawing.Point(86, 45);
            this.cbboxAdhesion.Margin = new System.Windows.Forms.Padding(0);
            this.cbboxAdhesion.Name = "cbboxAdhesion";
            this.cbboxAdhesion.Size = new System.Drawing.Size(120, 20);
            this.cbboxAdhesion.TabIndex = 4;
            // 
            // radioAdhesionItem2
            // 
            this.radioAdhesionItem2.ForeColor = System.Drawing.Color.Black;
            this.radioAdhesionItem2.ImageIndex = 0;
            this.radioAdhesionItem2.ImageList = this.imgListAdhesionBrimNarrowly;
            this.radioAdhesionItem2.Label = "Narrowly";
            this.radioAdhesionItem2.Location = new System.Drawing.Point(144, 86);
            this.radioAdhesionItem2.Margin = new System.Windows.Forms.Padding(1);
            this.radioAdhesionItem2.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem2.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem2.Name = "radioAdhesionItem2";
            this.radioAdhesionItem2.Selected = false;
            this.radioAdhesionItem2.Size = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem2.TabIndex = 1;
            // 
            // radioAdhesionItem1
            // 
            this.radioAdhesionItem1.ForeColor = System.Drawing.Color.Black;
            this.radioAdhesionItem1.ImageIndex = 0;
            this.radioAdhesionItem1.ImageList = this.imgListAdhesionBrimWide;
            this.radioAdhesionItem1.Label = "Wide";
            this.radioAdhesionItem1.Location = new System.Drawing.Point(77, 86);
            this.radioAdhesionItem1.Margin = new System.Windows.Forms.Padding(1);
            this.radioAdhesionItem1.MaximumSize = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem1.MinimumSize = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem1.Name = "radioAdhesionItem1";
            this.radioAdhesionItem1.Selected = false;
            this.radioAdhesionItem1.Size = new System.Drawing.Size(65, 71);
            this.radioAdhesionItem1.TabIndex = 0;
            // 
            // imgListAdhesionRaftHigh
            // 
            this.imgListAdhesionRaftHigh.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListAdhesionRaftHigh.ImageStream")));
            this.imgListAdhesionRaftHigh.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListAdhesionRaftHigh.Images.SetKeyName(0, "raft_high_n.png");
            this.imgListAdhesionRaftHigh.Images.SetKeyName(1, "raft_high_f.png");
            this.imgListAdhesionRaftHigh.Images.SetKeyName(2, "raft_high_p.png");
            // 
            // imgListAdhesionRaftLow
            // 
            this.imgListAdhesionRaftLow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListAdhesionRaftLow.ImageStream")));
            this.imgListAdhesionRaftLow.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListAdhesionRaftLow.Images.SetKeyName(0, "raft_low_n.png");
            this.imgListAdhesionRaftLow.Images.SetKeyName(1, "raft_low_f.png");
            this.imgListAdhesionRaftLow.Images.SetKeyName(2, "raft_low_p.png");
            // 
            // imgListSupportAngle
            // 
            this.imgListSupportAngle.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSupportAngle.ImageStream")));
            this.imgListSupportAngle.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSupportAngle.Images.SetKeyName(0, "support_angle_0.png");
            this.imgListSupportAngle.Images.SetKeyName(1, "support_angle_10.png");
            this.imgListSupportAngle.Images.SetKeyName(2, "support_angle_20.png");
            this.imgListSupportAngle.Images.SetKeyName(3, "support_angle_30.png");
            this.imgListSupportAngle.Images.SetKeyName(4, "support_angle_40.png");
            this.imgListSupportAngle.Images.SetKeyName(5, "support_angle_50.png");
            this.imgListSupportAngle.Images.SetKeyName(6, "support_angle_60.png");
            this.imgListSupportAngle.Images.SetKeyName(7, "support_angle_70.png");
            // 
            // imgListSupportAngleDisable
            // 
            this.imgListSupportAngleDisable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSupportAngleDisable.ImageStream")));
            this.imgListSupportAngleDisable.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSupportAngleDisable.Images.SetKeyName(0, "support_angle_0_d.png");
            this.imgListSupportAngleDisable.Images.SetKeyName(1, "support_angle_10_d.png");
            this.imgListSupportAngleDisable.Images.SetKeyName(2, "support_angle_20_d.png");
            this.imgListSupportAngleDisable.Images.SetKeyName(3, "support_angle_30_d.png");
            this.imgListSupportAngleDisable.Images.SetKeyName(4, "support_angle_40_d.png");
            this.imgListSupportAngleDisable.Images.SetKeyName(5, "support_angle_50_d.png");
            this.imgListSupportAngleDisable.Images.SetKeyName(6, "support_angle_60_d.png");
            this.imgListSupportAngleDisable.Images.SetKeyName(7, "support_angle_70_d.png");
            // 
            // HyBasicPrintOption
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlMiddleLayer);
            this.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HyBasicPrintOption";
            this.Size = new System.Drawing.Size(684, 593);
            this.pnlMiddleLayer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupboxSpeed.BodyPanel.ResumeLayout(false);
            this.groupboxSpeed.ResumeLayout(false);
            this.groupboxQuality.BodyPanel.ResumeLayout(false);
            this.groupboxQuality.ResumeLayout(false);
            this.groupboxInfill.BodyPanel.ResumeLayout(false);
            this.groupboxInfill.ResumeLayout(false);
            this.groupboxSeamType.BodyPanel.ResumeLayout(false);
            this.groupboxSeamType.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupboxSupport.BodyPanel.ResumeLayout(false);
            this.groupboxSupport.BodyPanel.PerformLayout();
            this.groupboxSupport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picboxSupportAngle)).EndInit();
            this.groupboxAdhesion.BodyPanel.ResumeLayout(false);
            this.groupboxAdhesion.BodyPanel.PerformLayout();
            this.groupboxAdhesion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imgListGroupSpeed;
        private System.Windows.Forms.ImageList imgListGroupSeamType;
        private System.Windows.Forms.ImageList imgListQualityHigh;
        private System.Windows.Forms.ImageList imgListQualityLow;
        private System.Windows.Forms.ImageList imgListSeamTypeNormal;
        private System.Windows.Forms.ImageList imgListSeamTypeShortest;
        private HyBasicOptionGroupBox groupboxSeamType;
        private HyBasicOptionToggleButton radioSeamType2;
        private HyBasicOptionToggleButton radioSeamType1;
        private System.Windows.Forms.Panel pnlMiddleLayer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private HyBasicOptionGroupBox groupboxQuality;
        private HyBasicOptionGroupBox groupboxInfill;
        private System.Windows.Forms.ImageList imgListGroupInfill;
        private System.Windows.Forms.ImageList imgListInfillHigh;
        private System.Windows.Forms.ImageList imgListInfillMedium;
        private HyBasicOptionToggleButton radioInfill1;
        private HyBasicOptionToggleButton radioInfill2;
        private System.Windows.Forms.ImageList imgListGroupAdhesion;
        private System.Windows.Forms.ImageList imgListAdhesionBrimWide;
        private System.Windows.Forms.ImageList imgListAdhesionBrimNarrowly;
        private System.Windows.Forms.ImageList imgListAdhesionRaftHigh;
        private System.Windows.Forms.ImageList imgListAdhesionRaftLow;
        private HyBasicOptionGroupBox groupboxAdhesion;
        private HyBasicOptionToggleButton radioAdhesionItem1;
        private HyBasicOptionToggleButton radioAdhesionItem2;
        private System.Windows.Forms.ImageList imgListGroupSupport;
        private System.Windows.Forms.ImageList imgListSupportAngle;
        private HyComboBox cbboxAdhesion;
        private System.Windows.Forms.ImageList imgListSupportExpansion;
        private System.Windows.Forms.ImageList imgListSupportReduction;
        private System.Windows.Forms.ImageList imgListSupportAngleDisable;
        private System.Windows.Forms.ImageList imgListUserSetting;
        private HyBasicOptionGroupBox groupboxSupport;
        private HyLabel hyLabel1;
        private HyBasicOptionToggleButton radioQuality1;
        private HyBasicOptionToggleButton radioQuality2;
        private HyBasicOptionGroupBox groupboxSpeed;
        private HyBasicOptionToggleButton radioSpeed1;
        private HyBasicOptionToggleButton radioSpeed2;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.CheckBox chbSupportInterface;
        private HyLabel hyLabel2;
        private HyBasicOptionToggleButton radioSupportOffset2;
        private HyBasicOptionToggleButton radioSupportOffset1;
        private System.Windows.Forms.PictureBox picboxSupportAngle;
        private HyComboBox cbboxSupportAngle;
        private HyBasicOptionToggleButton radioInfill3;
        private System.Windows.Forms.CheckBox checkBox2;
        private HyBasicOptionToggleButton radioSupportOffset3;
        private HyBasicOptionToggleButton radioAdhesionItem3;
        private HyBasicOptionToggleButton radioQuality3;
        private HyBasicOptionToggleButton radioSpeed3;
        private HyBasicOptionToggleButton radioSeamType3;
        private HyLabel hyLabel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private HyBasicOptionToggleButton radioAdhesionItem4;
        private System.Windows.Forms.CheckBox chbSupportOnOff;
        private System.Windows.Forms.ImageList imgListGroupQuality;
        private System.Windows.Forms.ImageList imgListSpeedFast;
        private System.Windows.Forms.ImageList imgListSpeedNormal;
        private System.Windows.Forms.Label btnSupportExt2;
        private System.Windows.Forms.Label btnSupportExt1;
        private System.Windows.Forms.Label btnBuildPlateExt2;
        private System.Windows.Forms.Label btnBuildPlateExt1;
    }
}
