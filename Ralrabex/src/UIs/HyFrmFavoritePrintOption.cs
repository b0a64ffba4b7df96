/*
 * A dialog that shows the print-option detail viewer in favorite-editing mode, with a "Check All"
 * box, a Default button and an OK button. Each bulk action or row change goes through the shared
 * setting manager singleton, refreshes the viewer, and then resyncs the "Check All" state. It then
 * forwards the change to one registered callback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore.JsonDefinition;
using Ralrabex.UIs.UIComponents;

namespace Ralrabex.UIs
{
    public partial class HyFrmFavoritePrintOption : Form
    {
        public Event_ControlItem_AttributeChanged On_HyDetailPrintOption_AttrChanged { get; set; }

        public HyFrmFavoritePrintOption()
        {
            InitializeComponent();

            this.Text = UICore.HyLanguageManager.GetInstance().GetText("lblFrmFavorite");

            m_DetailViewer.SetEditFavorite(true);
            m_DetailViewer.SetCollapseCategory(true);
            m_DetailViewer.InitListView();
            m_DetailViewer.ResetScrollPosition();
            m_DetailViewer.On_HyDetailPrintOption_AttrChanged += OnDetailRowItemAttrChanged;
            m_BtnDefault.Click += OnBtnDefault_Click;
            m_ChkboxAll.CheckedChanged += OnChkboxAll_CheckedChanged;
            m_ChkboxAll.Text = UICore.HyLanguageManager.GetInstance().GetText("lblCheckAll");
            UpdateFavoriteOption();
        }

        private void UpdateFavoriteOption()
        {
            // "Check All" ends up ticked only when every key in the favorite attribute map is a
            // favorite, so an empty map also gives true.
            bool bSelectAll = true;
            foreach (string sKey in HyJsonSettingManager.GetInstance().SettingAttribute.Favorite.Attribute.Keys)
            {
                if (!HyJsonSettingManager.GetInstance().HasFavoriteAttribute(sKey))
                    bSelectAll = false;
            }

            // The handler is detached while Checked is set from code, because a live handler would
            // re-run the select-all load and recurse into this method.
            m_ChkboxAll.CheckedChanged -= OnChkboxAll_CheckedChanged;
            m_ChkboxAll.Checked = bSelectAll;
            m_ChkboxAll.CheckedChanged += OnChkboxAll_CheckedChanged;
        }

        private void OnChkboxAll_CheckedChanged(object sender, EventArgs e)
        {
            HyJsonSettingManager.GetInstance().LoadAttributeSettingSelectAll(((CheckBox)sender).Checked);
            m_DetailViewer.UpdateListView(0);
            UpdateFavoriteOption();
            // The argument is null for bulk changes such as select-all and default, not a single
            // setting node.
            if (On_HyDetailPrintOption_AttrChanged != null)
                On_HyDetailPrintOption_AttrChanged(null);
        }

        public void RegisterEventOptionAttributeChanged(Event_ControlItem_AttributeChanged callback)
        {
            // This is a plain assignment, so it replaces any earlier subscriber rather than adding
            // one.
            On_HyDetailPrintOption_AttrChanged = callback;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (Keys.Escape == keyData)
            {
                Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OnDetailRowItemAttrChanged(HySettingNode oSettingNode)
        {
            UpdateFavoriteOption();

            if (On_HyDetailPrintOption_AttrChanged != null)
                On_HyDetailPrintOption_AttrChanged(oSettingNode);
        }

        private void OnBtnDefault_Click(object sender, EventArgs e)
        {
            HyJsonSettingManager.GetInstance().LoadDefaultAttributeSetting();
            // The list is rebuilt before the scroll reset so that the reset applies to the
            // refreshed rows.
            m_DetailViewer.UpdateListView(0);
            m_DetailViewer.ResetScrollPosition();
            UpdateFavoriteOption();

            if (On_HyDetailPrintOption_AttrChanged != null)
                On_HyDetailPrintOption_AttrChanged(null);
        }

        private void HyFrmFavoritePrintOption_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // The size is scaled from a 96 DPI base on each show. For example, at 144 DPI the
                // ratio is 1.5, giving 735 by 1065 pixels.
                float fAdjustableRatio = WinApi.GetWindowDPI(this) / 96.0f;
                this.Size = new Size((int)(490.0f * fAdjustableRatio), (int)(710.0f * fAdjustableRatio));
            }
        }
    }
}
