using System.ComponentModel;
using System.Windows.Forms;
using Ralrabex.UIs.UIComponents;

namespace Ralrabex.UIs
{
    partial class HyFrmFavoritePrintOption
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_ChkboxAll = new System.Windows.Forms.CheckBox();
            this.m_BtnDefault = new System.Windows.Forms.Button();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.m_DetailViewer = new Ralrabex.UIs.UIComponents.HyDetailPrintOption();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.m_DetailViewer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(623, 999);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.m_ChkboxAll);
            this.panel2.Controls.Add(this.m_BtnDefault);
            this.panel2.Controls.Add(this.m_BtnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 910);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(623, 85);
            this.panel2.TabIndex = 9;
            // 
            // m_ChkboxAll
            // 
            this.m_ChkboxAll.AutoSize = true;
            this.m_ChkboxAll.Location = new System.Drawing.Point(21, 37);
            this.m_ChkboxAll.Name = "m_ChkboxAll";
            this.m_ChkboxAll.Size = new System.Drawing.Size(109, 22);
            this.m_ChkboxAll.TabIndex = 5;
            this.m_ChkboxAll.Text = "Check All";
            this.m_ChkboxAll.UseVisualStyleBackColor = true;
            // 
            // m_BtnDefault
            // 
            this.m_BtnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnDefault.Location = new System.Drawing.Point(423, 25);
            this.m_BtnDefault.Name = "m_BtnDefault";
            this.m_BtnDefault.Size = new System.Drawing.Size(91, 45);
            this.m_BtnDefault.TabIndex = 4;
            this.m_BtnDefault.Text = "Default";
            this.m_BtnDefault.UseVisualStyleBackColor = true;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnOK.Location = new System.Drawing.Point(520, 25);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(91, 45);
            this.m_BtnOK.TabIndex = 3;
            this.m_BtnOK.Text = "OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            // 
            // m_DetailViewer
            // 
            this.m_DetailViewer.BackColor = System.Drawing.Color.Transparent;
            this.m_DetailViewer.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_DetailViewer.Location = new System.Drawing.Point(0, 0);
            this.m_DetailViewer.Margin = new System.Windows.Forms.Padding(0);
            this.m_DetailViewer.Name = "m_DetailViewer";
            this.m_DetailViewer.On_HyDetailPrintOption_AttrChanged = null;
            this.m_DetailViewer.On_HyDetailPrintOption_ResetClicked = null;
            this.m_DetailViewer.On_HyDetailPrintOption_ValueChanged = null;
            this.m_DetailViewer.SelectedExtruderNr = "0";
            this.m_DetailViewer.Size = new System.Drawing.Size(623, 910);
            this.m_DetailViewer.TabIndex = 8;
            // 
            // HyFrmFavoritePrintOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(623, 999);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "HyFrmFavoritePrintOption";
            this.Text = "HyFrmFavoritePrintOption";
            this.VisibleChanged += new System.EventHandler(this.HyFrmFavoritePrintOption_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Panel panel1;
        private HyDetailPrintOption m_DetailViewer;
        private Panel panel2;
        private Button m_BtnDefault;
        private Button m_BtnOK;
        private CheckBox m_ChkboxAll;
    }
}
