namespace Ralrabex.UIs.UIComponents
{
    partial class HyDetailOptionView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private HyCategoryViewer m_CategoryViewer;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlFavorite;
        private System.Windows.Forms.Button m_BtnFavorite;
        private System.Windows.Forms.Panel pnlListSwitch;
        private HyDetailPrintOption m_DetailViewer;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label m_Description;
        private System.Windows.Forms.Panel pnlListAll;
        private System.Windows.Forms.Label m_LblListAll;
        private System.Windows.Forms.PictureBox m_PicToggle;
        private System.Windows.Forms.Panel pnlListPage;
        private System.Windows.Forms.Label m_LblListPage;
        private System.Windows.Forms.Label m_DescriptionTitle;
        private System.Windows.Forms.Label m_DescriptWrong;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyDetailOptionView));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_Description = new System.Windows.Forms.Label();
            this.pnlFavorite = new System.Windows.Forms.Panel();
            this.pnlListPage = new System.Windows.Forms.Panel();
            this.m_LblListPage = new System.Windows.Forms.Label();
            this.m_PicToggle = new System.Windows.Forms.PictureBox();
            this.pnlListAll = new System.Windows.Forms.Panel();
            this.m_LblListAll = new System.Windows.Forms.Label();
            this.pnlListSwitch = new System.Windows.Forms.Panel();
            this.m_BtnFavorite = new System.Windows.Forms.Button();
            this.m_DescriptionTitle = new System.Windows.Forms.Label();
            this.m_DescriptWrong = new System.Windows.Forms.Label();
            this.m_DetailViewer = new HyDetailPrintOption();
            this.m_CategoryViewer = new HyCategoryViewer();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlFavorite.SuspendLayout();
            this.pnlListPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PicToggle)).BeginInit();
            this.pnlListAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.m_CategoryViewer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 10);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panel1.Size = new System.Drawing.Size(570, 670);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.m_DetailViewer);
            this.panel2.Controls.Add(this.pnlFavorite);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(212, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panel2.Size = new System.Drawing.Size(358, 670);
            this.panel2.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.m_DescriptWrong);
            this.panel3.Controls.Add(this.m_DescriptionTitle);
            this.panel3.Controls.Add(this.m_Description);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(10, 533);
            this.panel3.Margin = new System.Windows.Forms.Padding(2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(348, 137);
            this.panel3.TabIndex = 10;
            // 
            // m_Description
            // 
            this.m_Description.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Description.BackColor = System.Drawing.Color.Transparent;
            this.m_Description.Font = new System.Drawing.Font("굴림", 8F);
            this.m_Description.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_Description.Location = new System.Drawing.Point(0, 30);
            this.m_Description.Margin = new System.Windows.Forms.Padding(0);
            this.m_Description.Name = "m_Description";
            this.m_Description.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.m_Description.Size = new System.Drawing.Size(345, 105);
            this.m_Description.TabIndex = 6;
            // 
            // pnlFavorite
            // 
            this.pnlFavorite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFavorite.Controls.Add(this.pnlListPage);
            this.pnlFavorite.Controls.Add(this.m_PicToggle);
            this.pnlFavorite.Controls.Add(this.pnlListAll);
            this.pnlFavorite.Controls.Add(this.pnlListSwitch);
            this.pnlFavorite.Controls.Add(this.m_BtnFavorite);
            this.pnlFavorite.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFavorite.Location = new System.Drawing.Point(10, 0);
            this.pnlFavorite.Margin = new System.Windows.Forms.Padding(2);
            this.pnlFavorite.Name = "pnlFavorite";
            this.pnlFavorite.Padding = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.pnlFavorite.Size = new System.Drawing.Size(348, 37);
            this.pnlFavorite.TabIndex = 6;
            // 
            // pnlListPage
            // 
            this.pnlListPage.AutoSize = true;
            this.pnlListPage.Controls.Add(this.m_LblListPage);
            this.pnlListPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlListPage.Location = new System.Drawing.Point(101, 0);
            this.pnlListPage.Margin = new System.Windows.Forms.Padding(2);
            this.pnlListPage.Name = "pnlListPage";
            this.pnlListPage.Size = new System.Drawing.Size(47, 30);
            this.pnlListPage.TabIndex = 16;
            // 
            // m_LblListPage
            // 
            this.m_LblListPage.AutoEllipsis = true;
            this.m_LblListPage.AutoSize = true;
            this.m_LblListPage.Location = new System.Drawing.Point(4, 8);
            this.m_LblListPage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_LblListPage.Name = "m_LblListPage";
            this.m_LblListPage.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.m_LblListPage.Size = new System.Drawing.Size(41, 12);
            this.m_LblListPage.TabIndex = 16;
            this.m_LblListPage.Text = "PAGE";
            // 
            // m_PicToggle
            // 
            this.m_PicToggle.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_PicToggle.Image = ((System.Drawing.Image)(resources.GetObject("m_PicToggle.Image")));
            this.m_PicToggle.Location = new System.Drawing.Point(58, 0);
            this.m_PicToggle.Margin = new System.Windows.Forms.Padding(2);
            this.m_PicToggle.Name = "m_PicToggle";
            this.m_PicToggle.Size = new System.Drawing.Size(43, 30);
            this.m_PicToggle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.m_PicToggle.TabIndex = 14;
            this.m_PicToggle.TabStop = false;
            // 
            // pnlListAll
            // 
            this.pnlListAll.AutoSize = true;
            this.pnlListAll.Controls.Add(this.m_LblListAll);
            this.pnlListAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlListAll.Location = new System.Drawing.Point(0, 0);
            this.pnlListAll.Margin = new System.Windows.Forms.Padding(2);
            this.pnlListAll.Name = "pnlListAll";
            this.pnlListAll.Size = new System.Drawing.Size(58, 30);
            this.pnlListAll.TabIndex = 13;
            // 
            // m_LblListAll
            // 
            this.m_LblListAll.AutoSize = true;
            this.m_LblListAll.Location = new System.Drawing.Point(0, 8);
            this.m_LblListAll.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_LblListAll.Name = "m_LblListAll";
            this.m_LblListAll.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.m_LblListAll.Size = new System.Drawing.Size(56, 12);
            this.m_LblListAll.TabIndex = 10;
            this.m_LblListAll.Text = "SCROLL";
            // 
            // pnlListSwitch
            // 
            this.pnlListSwitch.AutoSize = true;
            this.pnlListSwitch.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlListSwitch.Location = new System.Drawing.Point(0, 0);
            this.pnlListSwitch.Margin = new System.Windows.Forms.Padding(2);
            this.pnlListSwitch.Name = "pnlListSwitch";
            this.pnlListSwitch.Size = new System.Drawing.Size(0, 30);
            this.pnlListSwitch.TabIndex = 11;
            // 
            // m_BtnFavorite
            // 
            this.m_BtnFavorite.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnFavorite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_BtnFavorite.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_BtnFavorite.FlatAppearance.BorderSize = 0;
            this.m_BtnFavorite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnFavorite.Image = global::Ralrabex.Properties.Resources.calnetra_setting;
            this.m_BtnFavorite.Location = new System.Drawing.Point(308, 0);
            this.m_BtnFavorite.Margin = new System.Windows.Forms.Padding(2);
            this.m_BtnFavorite.Name = "m_BtnFavorite";
            this.m_BtnFavorite.Size = new System.Drawing.Size(40, 30);
            this.m_BtnFavorite.TabIndex = 8;
            this.m_BtnFavorite.UseVisualStyleBackColor = false;
            // 
            // m_DescriptionTitle
            // 
            this.m_DescriptionTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DescriptionTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_DescriptionTitle.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold);
            this.m_DescriptionTitle.Location = new System.Drawing.Point(0, 0);
            this.m_DescriptionTitle.Margin = new System.Windows.Forms.Padding(0);
            this.m_DescriptionTitle.Name = "m_DescriptionTitle";
            this.m_DescriptionTitle.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.m_DescriptionTitle.Size = new System.Drawing.Size(346, 27);
            this.m_DescriptionTitle.TabIndex = 7;
            this.m_DescriptionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_DescriptWrong
            // 
            this.m_DescriptWrong.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DescriptWrong.BackColor = System.Drawing.Color.Transparent;
            this.m_DescriptWrong.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold);
            this.m_DescriptWrong.ForeColor = System.Drawing.Color.Red;
            this.m_DescriptWrong.Location = new System.Drawing.Point(0, 30);
            this.m_DescriptWrong.Margin = new System.Windows.Forms.Padding(0);
            this.m_DescriptWrong.Name = "m_DescriptWrong";
            this.m_DescriptWrong.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.m_DescriptWrong.Size = new System.Drawing.Size(345, 32);
            this.m_DescriptWrong.TabIndex = 8;
            this.m_DescriptWrong.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_DetailViewer
            // 
            this.m_DetailViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DetailViewer.BackColor = System.Drawing.Color.Transparent;
            this.m_DetailViewer.Location = new System.Drawing.Point(10, 37);
            this.m_DetailViewer.Margin = new System.Windows.Forms.Padding(0);
            this.m_DetailViewer.Name = "m_DetailViewer";
            this.m_DetailViewer.On_HyDetailPrintOption_AttrChanged = null;
            this.m_DetailViewer.On_HyDetailPrintOption_ResetClicked = null;
            this.m_DetailViewer.On_HyDetailPrintOption_ValueChanged = null;
            this.m_DetailViewer.SelectedExtruderNr = "0";
            this.m_DetailViewer.Size = new System.Drawing.Size(348, 494);
            this.m_DetailViewer.TabIndex = 8;
            // 
            // m_CategoryViewer
            // 
            this.m_CategoryViewer.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_CategoryViewer.Location = new System.Drawing.Point(10, 0);
            this.m_CategoryViewer.Margin = new System.Windows.Forms.Padding(1);
            this.m_CategoryViewer.Name = "m_CategoryViewer";
            this.m_CategoryViewer.OnSelectionChanged = null;
            this.m_CategoryViewer.Size = new System.Drawing.Size(202, 670);
            this.m_CategoryViewer.TabIndex = 1;
            // 
            // HyDetailOptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "HyDetailOptionView";
            this.Padding = new System.Windows.Forms.Padding(0, 10, 10, 10);
            this.Size = new System.Drawing.Size(580, 690);
            this.Load += new System.EventHandler(this.On_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlFavorite.ResumeLayout(false);
            this.pnlFavorite.PerformLayout();
            this.pnlListPage.ResumeLayout(false);
            this.pnlListPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PicToggle)).EndInit();
            this.pnlListAll.ResumeLayout(false);
            this.pnlListAll.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
