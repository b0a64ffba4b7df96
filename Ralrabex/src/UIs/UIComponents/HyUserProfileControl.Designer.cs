using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UIs.UIComponents
{
    partial class HyUserProfileControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyUserProfileControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlDevice = new System.Windows.Forms.Panel();
            this.btnDevice = new System.Windows.Forms.Button();
            this.m_Combo_Device = new HyComboBoxBG();
            this.pnlExtruder = new System.Windows.Forms.Panel();
            this.ExtruderLabel2 = new HyExtruderLabel();
            this.ExtruderLabel1 = new HyExtruderLabel();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.tblLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_ImportProfile = new System.Windows.Forms.Button();
            this.m_ExportProfile = new System.Windows.Forms.Button();
            this.m_LoadProfile = new System.Windows.Forms.Button();
            this.m_SaveProfile = new System.Windows.Forms.Button();
            this.m_AddProfile = new System.Windows.Forms.Button();
            this.m_RemoveProfile = new System.Windows.Forms.Button();
            this.m_ProfileList = new HyUserProfileList();
            this.pnlFilament = new System.Windows.Forms.Panel();
            this.FilamentLabel = new HyExtruderLabel();
            this.m_Combo_Filament = new HyComboBoxBG();
            this.lblFilament = new System.Windows.Forms.Label();
            this.imageListExt1 = new System.Windows.Forms.ImageList(this.components);
            this.imageListExt2 = new System.Windows.Forms.ImageList(this.components);
            this.pnlDevice.SuspendLayout();
            this.pnlExtruder.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.tblLayoutPanel.SuspendLayout();
            this.pnlFilament.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(40, 40);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlDevice
            // 
            this.pnlDevice.Controls.Add(this.btnDevice);
            this.pnlDevice.Controls.Add(this.m_Combo_Device);
            this.pnlDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDevice.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.pnlDevice.Location = new System.Drawing.Point(0, 0);
            this.pnlDevice.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDevice.Name = "pnlDevice";
            this.pnlDevice.Size = new System.Drawing.Size(187, 33);
            this.pnlDevice.TabIndex = 1;
            // 
            // btnDevice
            // 
            this.btnDevice.BackgroundImage = global::Ralrabex.Properties.Resources.useroption_product_dropdown_n;
            this.btnDevice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDevice.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btnDevice.FlatAppearance.BorderSize = 0;
            this.btnDevice.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btnDevice.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btnDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDevice.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnDevice.ForeColor = System.Drawing.Color.White;
            this.btnDevice.Location = new System.Drawing.Point(0, 0);
            this.btnDevice.Margin = new System.Windows.Forms.Padding(0);
            this.btnDevice.Name = "btnDevice";
            this.btnDevice.Size = new System.Drawing.Size(187, 33);
            this.btnDevice.TabIndex = 1;
            this.btnDevice.Text = "Style(3DP-210F)";
            this.btnDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDevice.UseVisualStyleBackColor = true;
            // 
            // m_Combo_Device
            // 
            this.m_Combo_Device.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_Combo_Device.BackColor = System.Drawing.Color.Transparent;
            this.m_Combo_Device.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_Combo_Device.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_Combo_Device.FormattingEnabled = true;
            this.m_Combo_Device.ItemHeight = 26;
            this.m_Combo_Device.Location = new System.Drawing.Point(0, 0);
            this.m_Combo_Device.Margin = new System.Windows.Forms.Padding(2);
            this.m_Combo_Device.Name = "m_Combo_Device";
            this.m_Combo_Device.Size = new System.Drawing.Size(188, 32);
            this.m_Combo_Device.TabIndex = 0;
            // 
            // pnlExtruder
            // 
            this.pnlExtruder.Controls.Add(this.ExtruderLabel2);
            this.pnlExtruder.Controls.Add(this.ExtruderLabel1);
            this.pnlExtruder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExtruder.Location = new System.Drawing.Point(0, 33);
            this.pnlExtruder.Margin = new System.Windows.Forms.Padding(0);
            this.pnlExtruder.Name = "pnlExtruder";
            this.pnlExtruder.Size = new System.Drawing.Size(187, 27);
            this.pnlExtruder.TabIndex = 8;
            // 
            // ExtruderLabel2
            // 
            this.ExtruderLabel2.AutoSize = true;
            this.ExtruderLabel2.BackColor = System.Drawing.Color.Transparent;
            this.ExtruderLabel2.BackgroundImage = global::Ralrabex.Properties.Resources.useroption_tabbtn2_d;
            this.ExtruderLabel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ExtruderLabel2.Label = "Extruder2";
            this.ExtruderLabel2.LabelColor = System.Drawing.Color.Empty;
            this.ExtruderLabel2.Location = new System.Drawing.Point(93, 0);
            this.ExtruderLabel2.Margin = new System.Windows.Forms.Padding(1);
            this.ExtruderLabel2.MaterialColor = System.Drawing.Color.Yellow;
            this.ExtruderLabel2.Name = "ExtruderLabel2";
            this.ExtruderLabel2.Size = new System.Drawing.Size(93, 27);
            this.ExtruderLabel2.TabIndex = 5;
            this.ExtruderLabel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ExtruderLabel1
            // 
            this.ExtruderLabel1.AutoSize = true;
            this.ExtruderLabel1.BackColor = System.Drawing.Color.Transparent;
            this.ExtruderLabel1.BackgroundImage = global::Ralrabex.Properties.Resources.useroption_tabbtn_f;
            this.ExtruderLabel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ExtruderLabel1.Label = "Extruder1";
            this.ExtruderLabel1.LabelColor = System.Drawing.Color.Empty;
            this.ExtruderLabel1.Location = new System.Drawing.Point(0, 0);
            this.ExtruderLabel1.Margin = new System.Windows.Forms.Padding(1);
            this.ExtruderLabel1.MaterialColor = System.Drawing.Color.Red;
            this.ExtruderLabel1.Name = "ExtruderLabel1";
            this.ExtruderLabel1.Size = new System.Drawing.Size(93, 27);
            this.ExtruderLabel1.TabIndex = 4;
            this.ExtruderLabel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.tblLayoutPanel);
            this.pnlBody.Controls.Add(this.pnlFilament);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 60);
            this.pnlBody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Padding = new System.Windows.Forms.Padding(7, 0, 7, 7);
            this.pnlBody.Size = new System.Drawing.Size(187, 500);
            this.pnlBody.TabIndex = 9;
            // 
            // tblLayoutPanel
            // 
            this.tblLayoutPanel.ColumnCount = 2;
            this.tblLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutPanel.Controls.Add(this.m_ImportProfile, 0, 3);
            this.tblLayoutPanel.Controls.Add(this.m_ExportProfile, 0, 3);
            this.tblLayoutPanel.Controls.Add(this.m_LoadProfile, 0, 1);
            this.tblLayoutPanel.Controls.Add(this.m_SaveProfile, 1, 1);
            this.tblLayoutPanel.Controls.Add(this.m_AddProfile, 0, 2);
            this.tblLayoutPanel.Controls.Add(this.m_RemoveProfile, 1, 2);
            this.tblLayoutPanel.Controls.Add(this.m_ProfileList, 0, 0);
            this.tblLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPanel.Location = new System.Drawing.Point(7, 40);
            this.tblLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutPanel.Name = "tblLayoutPanel";
            this.tblLayoutPanel.RowCount = 5;
            this.tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tblLayoutPanel.Size = new System.Drawing.Size(173, 453);
            this.tblLayoutPanel.TabIndex = 9;
            // 
            // m_ImportProfile
            // 
            this.m_ImportProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ImportProfile.Location = new System.Drawing.Point(2, 369);
            this.m_ImportProfile.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.m_ImportProfile.Name = "m_ImportProfile";
            this.m_ImportProfile.Size = new System.Drawing.Size(82, 27);
            this.m_ImportProfile.TabIndex = 10;
            this.m_ImportProfile.Text = "Import";
            this.m_ImportProfile.UseVisualStyleBackColor = true;
            // 
            // m_ExportProfile
            // 
            this.m_ExportProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ExportProfile.Location = new System.Drawing.Point(88, 369);
            this.m_ExportProfile.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.m_ExportProfile.Name = "m_ExportProfile";
            this.m_ExportProfile.Size = new System.Drawing.Size(83, 27);
            this.m_ExportProfile.TabIndex = 9;
            this.m_ExportProfile.Text = "Export";
            this.m_ExportProfile.UseVisualStyleBackColor = true;
            // 
            // m_LoadProfile
            // 
            this.m_LoadProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_LoadProfile.Location = new System.Drawing.Point(2, 303);
            this.m_LoadProfile.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.m_LoadProfile.Name = "m_LoadProfile";
            this.m_LoadProfile.Size = new System.Drawing.Size(82, 27);
            this.m_LoadProfile.TabIndex = 5;
            this.m_LoadProfile.Text = "Load";
            this.m_LoadProfile.UseVisualStyleBackColor = true;
            // 
            // m_SaveProfile
            // 
            this.m_SaveProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_SaveProfile.Location = new System.Drawing.Point(88, 303);
            this.m_SaveProfile.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.m_SaveProfile.Name = "m_SaveProfile";
            this.m_SaveProfile.Size = new System.Drawing.Size(83, 27);
            this.m_SaveProfile.TabIndex = 6;
            this.m_SaveProfile.Text = "Save";
            this.m_SaveProfile.UseVisualStyleBackColor = true;
            // 
            // m_AddProfile
            // 
            this.m_AddProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_AddProfile.Location = new System.Drawing.Point(2, 336);
            this.m_AddProfile.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.m_AddProfile.Name = "m_AddProfile";
            this.m_AddProfile.Size = new System.Drawing.Size(82, 27);
            this.m_AddProfile.TabIndex = 7;
            this.m_AddProfile.Text = "Add";
            this.m_AddProfile.UseVisualStyleBackColor = true;
            // 
            // m_RemoveProfile
            // 
            this.m_RemoveProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_RemoveProfile.Location = new System.Drawing.Point(88, 336);
            this.m_RemoveProfile.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.m_RemoveProfile.Name = "m_RemoveProfile";
            this.m_RemoveProfile.Size = new System.Drawing.Size(83, 27);
            this.m_RemoveProfile.TabIndex = 8;
            this.m_RemoveProfile.Text = "Remove";
            this.m_RemoveProfile.UseVisualStyleBackColor = true;
            // 
            // m_ProfileList
            // 
            this.tblLayoutPanel.SetColumnSpan(this.m_ProfileList, 2);
            this.m_ProfileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ProfileList.FullRowSelect = true;
            this.m_ProfileList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_ProfileList.HideSelection = false;
            this.m_ProfileList.Location = new System.Drawing.Point(0, 0);
            this.m_ProfileList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.m_ProfileList.MultiSelect = false;
            this.m_ProfileList.Name = "m_ProfileList";
            this.m_ProfileList.OwnerDraw = true;
            this.m_ProfileList.Size = new System.Drawing.Size(173, 295);
            this.m_ProfileList.SmallImageList = this.imageList1;
            this.m_ProfileList.TabIndex = 4;
            this.m_ProfileList.UseCompatibleStateImageBehavior = false;
            this.m_ProfileList.View = System.Windows.Forms.View.Details;
            // 
            // pnlFilament
            // 
            this.pnlFilament.Controls.Add(this.FilamentLabel);
            this.pnlFilament.Controls.Add(this.m_Combo_Filament);
            this.pnlFilament.Controls.Add(this.lblFilament);
            this.pnlFilament.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilament.Location = new System.Drawing.Point(7, 0);
            this.pnlFilament.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFilament.Name = "pnlFilament";
            this.pnlFilament.Size = new System.Drawing.Size(173, 40);
            this.pnlFilament.TabIndex = 8;
            // 
            // FilamentLabel
            // 
            this.FilamentLabel.AutoSize = true;
            this.FilamentLabel.BackColor = System.Drawing.Color.Transparent;
            this.FilamentLabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.FilamentLabel.Label = "ABS-A100";
            this.FilamentLabel.LabelColor = System.Drawing.Color.Empty;
            this.FilamentLabel.Location = new System.Drawing.Point(69, 9);
            this.FilamentLabel.Margin = new System.Windows.Forms.Padding(1);
            this.FilamentLabel.MaterialColor = System.Drawing.Color.Red;
            this.FilamentLabel.Name = "FilamentLabel";
            this.FilamentLabel.Size = new System.Drawing.Size(101, 23);
            this.FilamentLabel.TabIndex = 5;
            this.FilamentLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_Combo_Filament
            // 
            this.m_Combo_Filament.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_Combo_Filament.BackColor = System.Drawing.Color.Transparent;
            this.m_Combo_Filament.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_Combo_Filament.FormattingEnabled = true;
            this.m_Combo_Filament.Location = new System.Drawing.Point(69, 9);
            this.m_Combo_Filament.Margin = new System.Windows.Forms.Padding(2);
            this.m_Combo_Filament.Name = "m_Combo_Filament";
            this.m_Combo_Filament.Size = new System.Drawing.Size(102, 24);
            this.m_Combo_Filament.TabIndex = 4;
            // 
            // lblFilament
            // 
            this.lblFilament.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFilament.Location = new System.Drawing.Point(0, 0);
            this.lblFilament.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFilament.Name = "lblFilament";
            this.lblFilament.Size = new System.Drawing.Size(71, 40);
            this.lblFilament.TabIndex = 3;
            this.lblFilament.Text = "필라멘트";
            this.lblFilament.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageListExt1
            // 
            this.imageListExt1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListExt1.ImageStream")));
            this.imageListExt1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListExt1.Images.SetKeyName(0, "useroption_tabbtn_f.png");
            this.imageListExt1.Images.SetKeyName(1, "useroption_tabbtn_d.png");
            // 
            // imageListExt2
            // 
            this.imageListExt2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListExt2.ImageStream")));
            this.imageListExt2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListExt2.Images.SetKeyName(0, "useroption_tabbtn2_f.png");
            this.imageListExt2.Images.SetKeyName(1, "useroption_tabbtn2_d.png");
            // 
            // HyUserProfileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlExtruder);
            this.Controls.Add(this.pnlDevice);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HyUserProfileControl";
            this.Size = new System.Drawing.Size(187, 560);
            this.pnlDevice.ResumeLayout(false);
            this.pnlExtruder.ResumeLayout(false);
            this.pnlExtruder.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.tblLayoutPanel.ResumeLayout(false);
            this.pnlFilament.ResumeLayout(false);
            this.pnlFilament.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlDevice;
        private HyComboBoxBG m_Combo_Device;
        private System.Windows.Forms.Button btnDevice;
        private System.Windows.Forms.Panel pnlExtruder;
        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.TableLayoutPanel tblLayoutPanel;
        private System.Windows.Forms.Button m_LoadProfile;
        private System.Windows.Forms.Button m_SaveProfile;
        private System.Windows.Forms.Button m_AddProfile;
        private System.Windows.Forms.Button m_RemoveProfile;
        private HyUserProfileList m_ProfileList;
        private System.Windows.Forms.Panel pnlFilament;
        private System.Windows.Forms.Label lblFilament;
        private System.Windows.Forms.ImageList imageListExt1;
        private System.Windows.Forms.ImageList imageListExt2;
        private HyExtruderLabel ExtruderLabel2;
        private HyExtruderLabel ExtruderLabel1;
        private HyComboBoxBG m_Combo_Filament;
        private HyExtruderLabel FilamentLabel;
        private System.Windows.Forms.Button m_ImportProfile;
        private System.Windows.Forms.Button m_ExportProfile;
    }
}
