using System;
using System.Windows.Forms;
using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore;
namespace Ralrabex.UIs.UIComponents
{
    public partial class HyRaftProperty : System.Windows.Forms.UserControl
    {
        public event EventHandler<PropertyValueChangedArgs> PropertyValueChanged;
        public HyRaftProperty()
        {
            this.InitializeComponent();
            RefreshLayout();
            VisibleChanged += HyRaftProperty_VisibleChanged;
        }
        private void HyRaftProperty_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == true)
            {
                System.Drawing.Font baseFont = new System.Drawing.Font(HyFontManager.GetInstance().GetFontFamily(), (float)Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_WINDOW_BODY_FONT_SIZE, System.Drawing.FontStyle.Regular);
                ApplyFontStyle(baseFont);
            }
        }
        public void RefreshLayout()
        {
            UpdateLanaguage();
            Refresh();
        }
        private HyRaftType m_Type = HyRaftType.Rectangle;
        private void Refresh()
        {
            this.SuspendLayout();
            if (m_Type == HyRaftType.Outline)
            {
                if (tblRaft_Property.Controls.Contains(tblRaft_Size) == true)
                {
                    tblRaft_Property.Controls.Remove(tblRaft_Size);
                }
                if (tblRaft_Property.Controls.Contains(tblRaft_Offset) == false)
                {
                    tblRaft_Property.Controls.Add(tblRaft_Offset, 1, 3);
                    tblRaft_Property.SetColumnSpan(tblRaft_Offset, 3);
                    tblRaft_Offset.Dock = DockStyle.Fill;
                }
                tblRaft_Offset.Visible = true;
                tblRaft_Size.Visible = false;
                lblRaft_OffSetUnit.Visible = true;
            }
            else
            {
                if (tblRaft_Property.Controls.Contains(tblRaft_Offset) == true)
                {
                    tblRaft_Property.Controls.Remove(tblRaft_Offset);
                }
                if (tblRaft_Property.Controls.Contains(tblRaft_Size) == false)
                {
                    tblRaft_Property.Controls.Add(tblRaft_Size, 1, 3);
                    tblRaft_Property.SetColumnSpan(tblRaft_Size, 3);
                    tblRaft_Size.Dock = DockStyle.Fill;
                }
                tblRaft_Size.Visible = true;
                tblRaft_Offset.Visible = false;
                lblRaft_OffSetUnit.Visible = false;
            }
            if (this.Controls.Contains(this.tblRaft_Property) == false)
            {
                this.Controls.Add(this.tblRaft_Property);
            }
            this.ResumeLayout();
        }
        public void UpdateLanaguage()
        {
            lblRaftProperty_Type.Text = HyLanguageManager.GetInstance().GetText("lblPedestalProperty_Type");
            lblRaftProperty_Thickness.Text = HyLanguageManager.GetInstance().GetText("lblPedestalProperty_Thickness");
            lblStagePropertySize.Text = HyLanguageManager.GetInstance().GetText("lblStagePropertySize");
            lblStagePropertyPosition.Text = HyLanguageManager.GetInstance().GetText("lblStagePropertyPosition");
            lblRaftProperty_Offset.Text = HyLanguageManager.GetInstance().GetText("lblPedestalProperty_Offset");
            int selectedIndex = cbRaftType.SelectedIndex;
            cbRaftType.SuspendLayout();
            cbRaftType.Items.Clear();
            foreach (HyRaftType item in Enum.GetValues(typeof(HyRaftType)))
            {
                string text = HyLanguageManager.GetInstance().GetText(item.ToString());
                cbRaftType.Items.Add(text);
            }
            cbRaftType.ResumeLayout();
            cbRaftType.SelectedIndex = selectedIndex;
        }
        private void NumericValueChanged(object sender, EventArgs e)
        {
            PropertyValueChangedArgs e2 = new PropertyValueChangedArgs(ChangedProperty.NumericValue, (sender as NumericUpDown).Value, sender);
            if (this.PropertyValueChanged != null)
            {
                this.PropertyValueChanged(this, e2);
            }
        }
        private void cbRaftType_SelectedIndexChanged(object sender, EventArgs e)
        {
            PropertyValueChangedArgs e2 = new PropertyValueChangedArgs(ChangedProperty.Type, (HyRaftType)(cbRaftType.SelectedIndex));
            if (this.PropertyValueChanged != null)
            {
                this.PropertyValueChanged(this, e2);
            }
            m_Type = (HyRaftType)(cbRaftType.SelectedIndex);
            Refresh();
        }
        public void ApplyFontStyle(System.Drawing.Font baseFont)
        {
            this.Font = baseFont;
            WinUtil.ChangeChildControlFont(tblRaft_Property, typeof(Label), baseFont);
            WinUtil.ChangeChildControlFont(tblRaft_Property, typeof(HyNumericUpDown), baseFont);
            WinUtil.ChangeChildControlFont(tblRaft_Size, typeof(Label), baseFont);
            WinUtil.ChangeChildControlFont(tblRaft_Size, typeof(HyNumericUpDown), baseFont);
            WinUtil.ChangeChildControlFont(tblRaft_Offset, typeof(Label), baseFont);
            WinUtil.ChangeChildControlFont(tblRaft_Offset, typeof(HyNumericUpDown), baseFont);
            WinUtil.ChangeChildControlFont(tblRaft_Position, typeof(Label), baseFont);
            WinUtil.ChangeChildControlFont(tblRaft_Position, typeof(HyNumericUpDown), baseFont);
            cbRaftType.Font = baseFont;
        }
    }
}
