namespace Ralrabex.UIs
{
    partial class HyFrmWiFi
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyFrmWiFi));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabAutoPage = new System.Windows.Forms.TabPage();
            this.btnSearch = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.printerList = new System.Windows.Forms.DataGridView();
            this.PrintList_ColumnHeader_PrinterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrinterList_ColumnHeader_Address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrinterList_ColumnHeader_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hyIndicatorLabel = new Ralrabex.UIs.UIComponents.HyIndicatorLabel();
            this.tabManualPage = new System.Windows.Forms.TabPage();
            this.hyLabel4 = new Ralrabex.UIs.UIComponents.HyLabel();
            this.hyLabel3 = new Ralrabex.UIs.UIComponents.HyLabel();
            this.hyLabel2 = new Ralrabex.UIs.UIComponents.HyLabel();
            this.btnManualConnect = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.tbIpAddress4 = new Ralrabex.UIs.UIComponents.HyTextBox();
            this.tbIpAddress3 = new Ralrabex.UIs.UIComponents.HyTextBox();
            this.tbIpAddress2 = new Ralrabex.UIs.UIComponents.HyTextBox();
            this.tbIpAddress1 = new Ralrabex.UIs.UIComponents.HyTextBox();
            this.hyLabel1 = new Ralrabex.UIs.UIComponents.HyLabel();
            this.imgListGroupSpeed = new System.Windows.Forms.ImageList(this.components);
            this.tabControl.SuspendLayout();
            this.tabAutoPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printerList)).BeginInit();
            this.tabManualPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabAutoPage);
            this.tabControl.Controls.Add(this.tabManualPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.tabControl.ItemSize = new System.Drawing.Size(130, 35);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(547, 528);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabAutoPage
            // 
            this.tabAutoPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.tabAutoPage.Controls.Add(this.btnSearch);
            this.tabAutoPage.Controls.Add(this.printerList);
            this.tabAutoPage.Controls.Add(this.hyIndicatorLabel);
            this.tabAutoPage.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.tabAutoPage.Location = new System.Drawing.Point(4, 39);
            this.tabAutoPage.Name = "tabAutoPage";
            this.tabAutoPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabAutoPage.Size = new System.Drawing.Size(539, 485);
            this.tabAutoPage.TabIndex = 0;
            this.tabAutoPage.Text = "Auto Connect";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.Image = null;
            this.btnSearch.Location = new System.Drawing.Point(440, 15);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Selected = false;
            this.btnSearch.Size = new System.Drawing.Size(91, 31);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearch.ToggleButton = false;
            // 
            // printerList
            // 
            this.printerList.AllowUserToAddRows = false;
            this.printerList.AllowUserToDeleteRows = false;
            this.printerList.AllowUserToResizeColumns = false;
            this.printerList.AllowUserToResizeRows = false;
            this.printerList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(146)))), ((int)(((byte)(146)))));
            this.printerList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(182)))), ((int)(((byte)(182)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(182)))), ((int)(((byte)(182)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(182)))), ((int)(((byte)(182)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.printerList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.printerList.ColumnHeadersHeight = 32;
            this.printerList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.printerList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PrintList_ColumnHeader_PrinterName,
            this.PrinterList_ColumnHeader_Address,
            this.PrinterList_ColumnHeader_Status});
            this.printerList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.printerList.EnableHeadersVisualStyles = false;
            this.printerList.GridColor = System.Drawing.Color.Black;
            this.printerList.Location = new System.Drawing.Point(3, 61);
            this.printerList.Name = "printerList";
            this.printerList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.printerList.RowHeadersVisible = false;
            this.printerList.RowTemplate.Height = 23;
            this.printerList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.printerList.Size = new System.Drawing.Size(533, 421);
            this.printerList.TabIndex = 1;
            // 
            // PrintList_ColumnHeader_PrinterName
            // 
            this.PrintList_ColumnHeader_PrinterName.HeaderText = "Printer";
            this.PrintList_ColumnHeader_PrinterName.Name = "PrintList_ColumnHeader_PrinterName";
            this.PrintList_ColumnHeader_PrinterName.ReadOnly = true;
            this.PrintList_ColumnHeader_PrinterName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // PrinterList_ColumnHeader_Address
            // 
            this.PrinterList_ColumnHeader_Address.HeaderText = "IP";
            this.PrinterList_ColumnHeader_Address.Name = "PrinterList_ColumnHeader_Address";
            this.PrinterList_ColumnHeader_Address.ReadOnly = true;
            // 
            // PrinterList_ColumnHeader_Status
            // 
            this.PrinterList_ColumnHeader_Status.HeaderText = "Status";
            this.PrinterList_ColumnHeader_Status.Name = "PrinterList_ColumnHeader_Status";
            this.PrinterList_ColumnHeader_Status.ReadOnly = true;
            this.PrinterList_ColumnHeader_Status.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // hyIndicatorLabel
            // 
            this.hyIndicatorLabel.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.hyIndicatorLabel.LabelSizeRatio = 0.6F;
            this.hyIndicatorLabel.Location = new System.Drawing.Point(201, 9);
            this.hyIndicatorLabel.Name = "hyIndicatorLabel";
            this.hyIndicatorLabel.Size = new System.Drawing.Size(131, 42);
            this.hyIndicatorLabel.TabIndex = 0;
            this.hyIndicatorLabel.Text = "Searching";
            this.hyIndicatorLabel.Visible = false;
            // 
            // tabManualPage
            // 
            this.tabManualPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.tabManualPage.Controls.Add(this.hyLabel4);
            this.tabManualPage.Controls.Add(this.hyLabel3);
            this.tabManualPage.Controls.Add(this.hyLabel2);
            this.tabManualPage.Controls.Add(this.btnManualConnect);
            this.tabManualPage.Controls.Add(this.tbIpAddress4);
            this.tabManualPage.Controls.Add(this.tbIpAddress3);
            this.tabManualPage.Controls.Add(this.tbIpAddress2);
            this.tabManualPage.Controls.Add(this.tbIpAddress1);
            this.tabManualPage.Controls.Add(this.hyLabel1);
            this.tabManualPage.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.tabManualPage.Location = new System.Drawing.Point(4, 39);
            this.tabManualPage.Name = "tabManualPage";
            this.tabManualPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabManualPage.Size = new System.Drawing.Size(539, 485);
            this.tabManualPage.TabIndex = 1;
            this.tabManualPage.Text = "Manual Connect";
            // 
            // hyLabel4
            // 
            this.hyLabel4.AutoSize = true;
            this.hyLabel4.BorderColor = System.Drawing.Color.Empty;
            this.hyLabel4.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.hyLabel4.Location = new System.Drawing.Point(307, 29);
            this.hyLabel4.Name = "hyLabel4";
            this.hyLabel4.Size = new System.Drawing.Size(13, 20);
            this.hyLabel4.TabIndex = 5;
            this.hyLabel4.Text = ".";
            // 
            // hyLabel3
            // 
            this.hyLabel3.AutoSize = true;
            this.hyLabel3.BorderColor = System.Drawing.Color.Empty;
            this.hyLabel3.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.hyLabel3.Location = new System.Drawing.Point(221, 29);
            this.hyLabel3.Name = "hyLabel3";
            this.hyLabel3.Size = new System.Drawing.Size(13, 20);
            this.hyLabel3.TabIndex = 4;
            this.hyLabel3.Text = ".";
            // 
            // hyLabel2
            // 
            this.hyLabel2.AutoSize = true;
            this.hyLabel2.BorderColor = System.Drawing.Color.Empty;
            this.hyLabel2.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.hyLabel2.Location = new System.Drawing.Point(137, 29);
            this.hyLabel2.Name = "hyLabel2";
            this.hyLabel2.Size = new System.Drawing.Size(13, 20);
            this.hyLabel2.TabIndex = 3;
            this.hyLabel2.Text = ".";
            // 
            // btnManualConnect
            // 
            this.btnManualConnect.BackColor = System.Drawing.Color.Transparent;
            this.btnManualConnect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnManualConnect.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnManualConnect.Image = null;
            this.btnManualConnect.Location = new System.Drawing.Point(414, 22);
            this.btnManualConnect.Name = "btnManualConnect";
            this.btnManualConnect.Selected = false;
            this.btnManualConnect.Size = new System.Drawing.Size(97, 27);
            this.btnManualConnect.TabIndex = 2;
            this.btnManualConnect.Text = "Connect";
            this.btnManualConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnManualConnect.ToggleButton = false;
            this.btnManualConnect.Click += new System.EventHandler(this.btnManualConnect_Click);
            // 
            // tbIpAddress4
            // 
            this.tbIpAddress4.AssignInputType = Ralrabex.UIs.UIComponents.DataTypeEnum.Integer;
            this.tbIpAddress4.BackColor = System.Drawing.Color.White;
            this.tbIpAddress4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbIpAddress4.DecimalPlace = 0;
            this.tbIpAddress4.DefaultBackColor = System.Drawing.Color.White;
            this.tbIpAddress4.ForeColor = System.Drawing.Color.Black;
            this.tbIpAddress4.InvalidColor = System.Drawing.Color.Red;
            this.tbIpAddress4.Location = new System.Drawing.Point(323, 22);
            this.tbIpAddress4.Maximum = 255F;
            this.tbIpAddress4.Minimum = 0F;
            this.tbIpAddress4.Name = "tbIpAddress4";
            this.tbIpAddress4.Size = new System.Drawing.Size(66, 27);
            this.tbIpAddress4.Step = 1F;
            this.tbIpAddress4.TabIndex = 1;
            this.tbIpAddress4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbIpAddress4.ValidColor = System.Drawing.Color.Yellow;
            this.tbIpAddress4.ValidationComplete += new System.EventHandler<Ralrabex.UIs.UIComponents.ValidatingResultArgs>(this.tbIpAddress_ValidationComplete);
            this.tbIpAddress4.TextChanged += new System.EventHandler(this.tbIpAddress_TextChanged);
            // 
            // tbIpAddress3
            // 
            this.tbIpAddress3.AssignInputType = Ralrabex.UIs.UIComponents.DataTypeEnum.Integer;
            this.tbIpAddress3.BackColor = System.Drawing.Color.White;
            this.tbIpAddress3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbIpAddress3.DecimalPlace = 0;
            this.tbIpAddress3.DefaultBackColor = System.Drawing.Color.White;
            this.tbIpAddress3.DefaultValue = "0";
            this.tbIpAddress3.ForeColor = System.Drawing.Color.Black;
            this.tbIpAddress3.InvalidColor = System.Drawing.Color.Red;
            this.tbIpAddress3.Location = new System.Drawing.Point(238, 22);
            this.tbIpAddress3.Maximum = 255F;
            this.tbIpAddress3.Minimum = 0F;
            this.tbIpAddress3.Name = "tbIpAddress3";
            this.tbIpAddress3.Size = new System.Drawing.Size(66, 27);
            this.tbIpAddress3.Step = 1F;
            this.tbIpAddress3.TabIndex = 1;
            this.tbIpAddress3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbIpAddress3.ValidColor = System.Drawing.Color.Yellow;
            this.tbIpAddress3.ValidationComplete += new System.EventHandler<Ralrabex.UIs.UIComponents.ValidatingResultArgs>(this.tbIpAddress_ValidationComplete);
            this.tbIpAddress3.TextChanged += new System.EventHandler(this.tbIpAddress_TextChanged);
            // 
            // tbIpAddress2
            // 
            this.tbIpAddress2.AssignInputType = Ralrabex.UIs.UIComponents.DataTypeEnum.Integer;
            this.tbIpAddress2.BackColor = System.Drawing.Color.White;
            this.tbIpAddress2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbIpAddress2.DecimalPlace = 0;
            this.tbIpAddress2.DefaultBackColor = System.Drawing.Color.White;
            this.tbIpAddress2.DefaultValue = "168";
            this.tbIpAddress2.ForeColor = System.Drawing.Color.Black;
            this.tbIpAddress2.InvalidColor = System.Drawing.Color.Red;
            this.tbIpAddress2.Location = new System.Drawing.Point(153, 22);
            this.tbIpAddress2.Maximum = 255F;
            this.tbIpAddress2.Minimum = 0F;
            this.tbIpAddress2.Name = "tbIpAddress2";
            this.tbIpAddress2.Size = new System.Drawing.Size(66, 27);
            this.tbIpAddress2.Step = 1F;
            this.tbIpAddress2.TabIndex = 1;
            this.tbIpAddress2.Text = "168";
            this.tbIpAddress2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbIpAddress2.ValidColor = System.Drawing.Color.Yellow;
            this.tbIpAddress2.ValidationComplete += new System.EventHandler<Ralrabex.UIs.UIComponents.ValidatingResultArgs>(this.tbIpAddress_ValidationComplete);
            this.tbIpAddress2.TextChanged += new System.EventHandler(this.tbIpAddress_TextChanged);
            // 
            // tbIpAddress1
            // 
            this.tbIpAddress1.AssignInputType = Ralrabex.UIs.UIComponents.DataTypeEnum.Integer;
            this.tbIpAddress1.BackColor = System.Drawing.Color.White;
            this.tbIpAddress1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbIpAddress1.DecimalPlace = 0;
            this.tbIpAddress1.DefaultBackColor = System.Drawing.Color.White;
            this.tbIpAddress1.DefaultValue = "192";
            this.tbIpAddress1.ForeColor = System.Drawing.Color.Black;
            this.tbIpAddress1.InvalidColor = System.Drawing.Color.Red;
            this.tbIpAddress1.Location = new System.Drawing.Point(68, 22);
            this.tbIpAddress1.Maximum = 255F;
            this.tbIpAddress1.Minimum = 0F;
            this.tbIpAddress1.Name = "tbIpAddress1";
            this.tbIpAddress1.Size = new System.Drawing.Size(66, 27);
            this.tbIpAddress1.Step = 1F;
            this.tbIpAddress1.TabIndex = 1;
            this.tbIpAddress1.Text = "192";
            this.tbIpAddress1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbIpAddress1.ValidColor = System.Drawing.Color.Yellow;
            this.tbIpAddress1.ValidationComplete += new System.EventHandler<Ralrabex.UIs.UIComponents.ValidatingResultArgs>(this.tbIpAddress_ValidationComplete);
            this.tbIpAddress1.TextChanged += new System.EventHandler(this.tbIpAddress_TextChanged);
            // 
            // hyLabel1
            // 
            this.hyLabel1.AutoSize = true;
            this.hyLabel1.BorderColor = System.Drawing.Color.Empty;
            this.hyLabel1.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.hyLabel1.Location = new System.Drawing.Point(26, 27);
            this.hyLabel1.Name = "hyLabel1";
            this.hyLabel1.Size = new System.Drawing.Size(23, 20);
            this.hyLabel1.TabIndex = 0;
            this.hyLabel1.Text = "IP";
            // 
            // imgListGroupSpeed
            // 
            this.imgListGroupSpeed.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListGroupSpeed.ImageStream")));
            this.imgListGroupSpeed.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListGroupSpeed.Images.SetKeyName(0, "icon_speed_n.png");
            this.imgListGroupSpeed.Images.SetKeyName(1, "icon_speed_f.png");
            this.imgListGroupSpeed.Images.SetKeyName(2, "icon_speed_p.png");
            // 
            // HyFrmWiFi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 528);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmWiFi";
            this.ShowIcon = false;
            this.Text = "HyFrmWiFi";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HyFrmWiFi_FormClosing);
            this.Load += new System.EventHandler(this.HyFrmWiFi_Load);
            this.Shown += new System.EventHandler(this.HyFrmWiFi_Shown);
            this.VisibleChanged += new System.EventHandler(this.HyFrmWiFi_VisibleChanged);
            this.tabControl.ResumeLayout(false);
            this.tabAutoPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.printerList)).EndInit();
            this.tabManualPage.ResumeLayout(false);
            this.tabManualPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabAutoPage;
        private System.Windows.Forms.TabPage tabManualPage;
        private Ralrabex.UIs.UIComponents.HyIndicatorLabel hyIndicatorLabel;
        private System.Windows.Forms.DataGridView printerList;
        private Ralrabex.UIs.UIComponents.HyLabel hyLabel1;
        private Ralrabex.UIs.UIComponents.HyTextBox tbIpAddress4;
        private Ralrabex.UIs.UIComponents.HyTextBox tbIpAddress3;
        private Ralrabex.UIs.UIComponents.HyTextBox tbIpAddress2;
        private Ralrabex.UIs.UIComponents.HyTextBox tbIpAddress1;
        private Ralrabex.UIs.UIComponents.HyImageButton btnManualConnect;
        private Ralrabex.UIs.UIComponents.HyLabel hyLabel4;
        private Ralrabex.UIs.UIComponents.HyLabel hyLabel3;
        private Ralrabex.UIs.UIComponents.HyLabel hyLabel2;
        private Ralrabex.UIs.UIComponents.HyImageButton btnSearch;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrintList_ColumnHeader_PrinterName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrinterList_ColumnHeader_Address;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrinterList_ColumnHeader_Status;
        private System.Windows.Forms.ImageList imgListGroupSpeed;
    }
}
