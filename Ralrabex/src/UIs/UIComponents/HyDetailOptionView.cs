/*
 * Pairs a category list with a detail option list and a description panel, and wires them together
 * when the control loads. Picking a category hands it to the detail viewer, and picking an item
 * fills the description labels. Value edits and resets are written to the JSON setting manager for
 * the current extruder, then passed on through the public ValueChanged delegate. The list type
 * (scroll or page) is kept on the shared print setting and in the application settings string, and
 * UpdateViewMode repaints the toggle from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;

namespace Ralrabex.UIs.UIComponents
{
    public partial class HyDetailOptionView : UserControl, IHyUserControl
    {
        /// <summary>
        /// Holds the category most recently chosen in the category viewer.
        /// </summary>
        private HySettingCategory m_SettingCategory;

        /// <summary>
        /// Raised for both an edited value and a reset value, after the JSON setting manager has
        /// been updated.
        /// </summary>
        public Event_ControlItem_ValueChanged On_HyDetailPrintOption_ValueChanged;

        /// <summary>
        /// Raised last in On_UserProfile_ProfileChanged, after the refresh and the scroll reset.
        /// </summary>
        public Event_UserProfile_ProfileChanged On_HyDetailPrintOption_ProfileChanged;

        /// <summary>
        /// Raised after the list type has flipped and the toggle has been repainted.
        /// </summary>
        public Event_DetailViewer_ListTypeChanged On_DetailViewer_ListTypeChanged;

        public HyDetailOptionView()
        {
            InitializeComponent();
        }

        private void On_CategoryViewer_SelectionChanged(HySettingCategory oRootNode)
        {
            m_SettingCategory = oRootNode;
            // oRootNode must not be null, because its Category is read directly.
            m_DetailViewer.SelectCategory(oRootNode.Category);
        }

        private Font ChangeFontFamily(Control ctrl, FontFamily family)
        {
            // Only the family changes; the new font keeps the point size of ctrl's current font.
            return new Font(family, ctrl.Font.Size);
        }

        #region Event Handler
        private void On_Load(object sender, EventArgs e)
        {
            // The category list is refreshed and the detail viewer's flags are set before any
            // handler below is attached.
            m_CategoryViewer.RefreshItem();
            m_DetailViewer.SetEditFavorite(false);
            m_DetailViewer.SetCollapseCategory(true);
            m_CategoryViewer.OnSelectionChanged += On_CategoryViewer_SelectionChanged;
            m_DetailViewer.RegisterItemSelectionChangeEvent(On_DetailOptionViewer_SelectionChanged);
            m_DetailViewer.RegisterGroupSelectionChangeEvent(On_CategoryViewer_SelectionChange);
            m_DetailViewer.On_HyDetailPrintOption_ValueChanged += On_DetailValueChanged;
            m_DetailViewer.On_HyDetailPrintOption_ResetClicked += On_DetailResetClicked;
            m_DetailViewer.On_HyDetailPrintOption_AttrChanged += On_DetailAttrChanged;
            m_DetailViewer.Resize += On_DetailViewer_Resize;

            // UpdatePrintOption applies these same texts again.
            m_LblListAll.Text = HyLanguageManager.GetInstance().GetText("lblListTypeScroll");
            m_LblListPage.Text = HyLanguageManager.GetInstance().GetText("lblListTypePage");
            m_LblListAll.Click += On_BtnListType_Click;
            m_LblListPage.Click += On_BtnListType_Click;
            m_PicToggle.Click += On_BtnListType_Click;

            m_BtnFavorite.Click += On_BtnEditFavorite_Click;
            FontFamily font = HyFontManager.GetInstance().GetFontFamily();
            // Both fonts take the manager's family at this control's current size.
            Font = ChangeFontFamily(this, font);
            m_LblListAll.Font = ChangeFontFamily(this, font);

            var j = HyJsonSettingManager.GetInstance().SettingAttribute;
            HyPrintSetting setting = HyOptionManager.GetInstance().PrintSetting;
            // The stored string "view_all" maps to SCROLL and "select_view" maps to PAGE; any
            // other value leaves the print setting's current type as it is. The type is set before
            // InitListView is called.
            if(Properties.Settings.Default.SettingViewToggle == "view_all")
            {
                setting.DetailListType = HyPrintSetting.DetailOptionListType.SCROLL;
            }
            else if(Properties.Settings.Default.SettingViewToggle == "select_view")
            {
                setting.DetailListType = HyPrintSetting.DetailOptionListType.PAGE;
            }
            m_DetailViewer.InitListView();

            // Widens the title and warning labels to panel3's width, for example from 346 and 345
            // to 348 at the designer size.
            m_DescriptionTitle.Size = new Size(panel3.Size.Width, m_DescriptionTitle.Size.Height);
            m_DescriptWrong.Size = new Size(panel3.Size.Width, m_DescriptWrong.Size.Height);
            UpdateViewMode();
        }

        private void On_BtnListType_Click(object sender, EventArgs e)
        {
            HyPrintSetting setting = HyOptionManager.GetInstance().PrintSetting;
            HyJsonSettingManager settingMgr = HyJsonSettingManager.GetInstance();
            // Only SCROLL switches to PAGE; every other type switches to SCROLL. The settings
            // string is changed in step with the type, so the next Load restores the same mode.
            if(HyPrintSetting.DetailOptionListType.SCROLL == setting.DetailListType)
            {
                setting.DetailListType = HyPrintSetting.DetailOptionListType.PAGE;
                Properties.Settings.Default.SettingViewToggle = "select_view";
            }
            else
            {
                setting.DetailListType = HyPrintSetting.DetailOptionListType.SCROLL;
                Properties.Settings.Default.SettingViewToggle = "view_all";
            }
            UpdateViewMode();
            // The delegate is null when nothing has subscribed.
            if(On_DetailViewer_ListTypeChanged != null)
            {
                On_DetailViewer_ListTypeChanged();
            }
        }

        private void On_BtnEditFavorite_Click(object sender, EventArgs e)
        {
            // The dialog is modal. Attribute changes made in it go to On_DetailAttrChanged, which
            // saves them and refreshes the list.
            HyFrmFavoritePrintOption oFrmFavorite = new HyFrmFavoritePrintOption();
            oFrmFavorite.RegisterEventOptionAttributeChanged(On_DetailAttrChanged);
            oFrmFavorite.StartPosition = FormStartPosition.CenterParent;
            oFrmFavorite.ShowDialog();
        }

        /// <summary>
        /// 사용자 보기 설정에 따른 출력 설정 화면 구성 변경 처리
        /// </summary>
        private void UpdateViewMode()
        {
            HyPrintSetting setting = HyOptionManager.GetInstance().PrintSetting;
            // The active label turns blue and the other gray, and the toggle image points left for
            // SCROLL and right for PAGE. Any other type leaves the display unchanged.
            switch(setting.DetailListType)
            {
                case HyPrintSetting.DetailOptionListType.SCROLL:
                    m_LblListAll.ForeColor = ColorTranslator.FromHtml("#0000FF");
                    m_LblListPage.ForeColor = ColorTranslator.FromHtml("#808080");
                    m_PicToggle.Image = Properties.Resources.calnetra_toggle_left;
                    break;
                case HyPrintSetting.DetailOptionListType.PAGE:
                    m_LblListAll.ForeColor = ColorTranslator.FromHtml("#808080");
                    m_LblListPage.ForeColor = ColorTranslator.FromHtml("#0000FF");
                    m_PicToggle.Image = Properties.Resources.calnetra_toggle_right;
                    break;
            }
        }

        /// <summary>
        /// 분사 노즐 변경 처리
        /// </summary>
        /// <param name="extruder_nr"></param>
        private void On_SelectionExtruderChanged(string extruder_nr)
        {
            // The extruder number is set before the list update, so the values shown are those for
            // the new extruder.
            m_DetailViewer.SelectedExtruderNr = extruder_nr;
            m_DetailViewer.UpdateListView();
        }

        /// <summary>
        /// 상세옵션 뷰 크기 변경 처리
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_DetailViewer_Resize(object sender, EventArgs e)
        {
            // A resize only invalidates the list; it does not rebuild it.
            m_DetailViewer.InvalidateListView();
        }

        /// <summary>
        /// 프로필 변경 처리
        /// </summary>
        private void On_UserProfile_ProfileChanged()
        {
            // Redraws first, then zeroes the scroll position, then notifies subscribers.
            Refresh();
            // Scroll Reset
            ResetScrollOptionListView();

            if(On_HyDetailPrintOption_ProfileChanged != null)
            {
                On_HyDetailPrintOption_ProfileChanged();
            }
        }

        private void ResetScrollOptionListView()
        {
            // Resets the viewer and also writes 0 to the persisted scroll position, then saves the
            // settings at once.
            m_DetailViewer.ResetScrollPosition();

            // Scroll position save
            Properties.Settings.Default.Print_OptionView_Scroll_Position = 0;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// 설정값 변경 처리
        /// </summary>
        /// <param name="oSettingNode"></param>
        private void On_DetailValueChanged(HySettingNode oSettingNode)
        {

            // Writes the change keyed by the detail viewer's current extruder and the node's Id,
            // then notifies subscribers.
            HyJsonSettingManager.GetInstance().UpdateDeviceSetting(
                m_DetailViewer.SelectedExtruderNr, oSettingNode.Id);

            if(On_HyDetailPrintOption_ValueChanged != null)
            {
                On_HyDetailPrintOption_ValueChanged(oSettingNode);
            }
        }

        /// <summary>
        /// 설정값 초기화 처리
        /// </summary>
        /// <param name="oSettingNode"></param>
        private void On_DetailResetClicked(HySettingNode oSettingNode)
        {
            // Same as On_DetailValueChanged, but restores the default for that extruder and Id,
            // and reports it through the same ValueChanged delegate.
            HyJsonSettingManager.GetInstance().UpdateDefaultDeviceSetting(
                m_DetailViewer.SelectedExtruderNr, oSettingNode.Id);

            if(On_HyDetailPrintOption_ValueChanged != null)
            {
                On_HyDetailPrintOption_ValueChanged(oSettingNode);
            }
        }

        /// <summary>
        /// 설정 속성 변경 처리
        /// </summary>
        /// <param name="oSettingNode"></param>
        private void On_DetailAttrChanged(HySettingNode oSettingNode)
        {
            // The attributes are saved on every call. A null node also triggers SaveExist, and the
            // list is updated last in both cases.
            HyJsonSettingManager.GetInstance().SaveJsonAttribute();
            if(oSettingNode == null)
            {
                HyJsonSettingManager.GetInstance().SaveExist();
            }
            m_DetailViewer.UpdateListView();
        }

        /// <summary>
        /// 항목 선택 처리
        /// </summary>
        /// <param name="oItem"></param>
        /// <param name="oSettingNode"></param>
        private void On_DetailOptionViewer_SelectionChanged(HyDetailListViewItem oItem, HySettingNode oSettingNode)
        {
            // Only the node is used; the list item is ignored.
            UpdateDescription(oSettingNode);
        }

        private void On_CategoryViewer_SelectionChange(string oGroupName)
        {
            // Passes a group selection made in the detail list on to the category viewer, so both
            // views show the same group.
            m_CategoryViewer.On_GroupSelectionChange(oGroupName);
        }

        /// <summary>
        /// 설정 항목 설명 갱신
        /// </summary>
        /// <param name="oNode"></param>
        private void UpdateDescription(HySettingNode oNode)
        {
            // UI 스레드가 아닌경우
            if(m_Description.InvokeRequired)
            {
                // BeginInvoke is asynchronous, so this returns before the labels change.
                BeginInvoke(new Action<HySettingNode>(_UpdateDescription), oNode);
            }
            else
            {
                _UpdateDescription(oNode);
            }
        }

        private void _UpdateDescription(HySettingNode oNode)
        {
            // A null node or a node without a Setting clears all three labels.
            if(oNode != null && oNode.Setting != null)
            {
                string stitleText = "";
                string sDescText = "";
                string sDescWrong = "";
                // With an empty Id, all three strings stay empty, so the labels are cleared by the
                // comparisons below while the layout is left as it was.
                if(!string.IsNullOrEmpty(oNode.Id))
                {
                    bool bIsValidValue = true;
                    // Returns the valid-range text and reports through the out flag whether the
                    // current value is valid.
                    string sValid = oNode.Setting.GetValidValueDescription(out bIsValidValue);

                    // 설명 항목에 틀린 항목 추가
                    if(bIsValidValue == false)
                    {
                        sDescWrong += HyLanguageManager.GetInstance().GetText("string_entered_invalid_value");
                    }

                    // 이름
                    stitleText += oNode.Setting.Label;

                    // 잘못된 값 안내 표시 여부에 따른 배치
                    if(!string.IsNullOrEmpty(sDescWrong))
                    {
                        // The warning sits at y=30 with height 32, so the description moves down
                        // to y=62 and shrinks to height 73. Its bottom edge stays at 135, the same
                        // as 30+105 in the layout without the warning.
                        m_DescriptWrong.Visible = true;
                        m_Description.Location = new Point(0, 62);
                        m_Description.Size = new Size(panel3.Size.Width, 73);
                    }

                    else
                    {
                        m_DescriptWrong.Visible = false;
                        m_Description.Location = new Point(0, 30);
                        m_Description.Size = new Size(panel3.Size.Width, 105);
                    }

                    // 유효값 설명 추가
                    if(!string.IsNullOrEmpty(sValid))
                    {
                        // The range text is followed by a blank line, then the text looked up from
                        // the key "<Id>_desc"; for example, Id "speed" reads "speed_desc".
                        sDescText += sValid + "\n\n";
                    }

                    // 설명
                    sDescText += HyLanguageManager.GetInstance().GetText(string.Format("{0}_desc", oNode.Id));
                }

                // Each label's text is assigned only when it differs, so reselecting the same item
                // leaves the labels untouched.
                if(!m_Description.Text.Equals(sDescText))
                {
                    m_Description.Text = sDescText;
                }

                if(!m_DescriptionTitle.Text.Equals(stitleText))
                {
                    m_DescriptionTitle.Text = stitleText;
                }
                if(!m_DescriptWrong.Text.Equals(sDescWrong))
                {
                    m_DescriptWrong.Text = sDescWrong;
                }
            }

            // 아이템이 없을 경우 표시를 초기화
            else
            {
                m_DescriptionTitle.Text = "";
                m_Description.Text = "";
                m_DescriptWrong.Text = "";
            }
        }

        /// <summary>
        /// Resets the scroll position, then rebuilds the category list and the detail list.
        /// </summary>
        void IHyUserControl.RefreshLayout()
        {
            ResetScrollOptionListView();
            m_CategoryViewer.InitListView();
            m_DetailViewer.InitListView();
        }

        public void setDetailViewExtruderNr(string val)
        {
            // Unlike On_SelectionExtruderChanged, this does not update the list.
            m_DetailViewer.SelectedExtruderNr = val;
        }

        public string getDetailViewExtruderNr()
        {
            return m_DetailViewer.SelectedExtruderNr;
        }

        public void setCategory(String category_key, String item_key, String item_text)
        {
            // The item key reaches the detail viewer before the category is selected, and the list
            // is updated last with item_text.
            this.setSelectedItemKey(item_key);
            m_CategoryViewer.SelectItem(category_key);
            this.UpdatePrintOption(item_text);
        }

        public void setCategory(String category_key)
        {
            m_CategoryViewer.SelectItem(category_key);
        }

        public void setSelectedItemKey(string item_key = "")
        {
            m_DetailViewer.SetSeletedItemKey(item_key);
        }

        public void UpdatePrintOption(string item_text = "")
        {
            // Reads both label texts from the language manager again before updating the list.
            m_LblListAll.Text = HyLanguageManager.GetInstance().GetText("lblListTypeScroll");
            m_LblListPage.Text = HyLanguageManager.GetInstance().GetText("lblListTypePage");

            m_DetailViewer.UpdateListView(item_text);
        }

        public void RefreshCategoryView()
        {
            // Refreshes only the category names, not the category list itself.
            m_CategoryViewer.UpdateCategoryName();
        }

        public void RefreshDetailViewer()
        {
            m_DetailViewer.InvalidateListView();
        }
        #endregion
    }
}
