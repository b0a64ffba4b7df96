using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// The list of setting categories of the print settings (the visible categories of the loaded
    /// settings, by label). Picking one raises OnSelectionChanged with that category.
    /// </summary>
    public class HyCategoryViewer : UserControl
    {
        public Event_SelectionChanged OnSelectionChanged;

        private readonly ListBox m_List;
        private readonly List<HySettingCategory> m_Categories = new List<HySettingCategory>();
        private bool m_bFilling;

        public HyCategoryViewer()
        {
            m_List = new ListBox();
            m_List.Dock = DockStyle.Fill;
            m_List.BorderStyle = BorderStyle.None;
            m_List.IntegralHeight = false;
            m_List.DrawMode = DrawMode.OwnerDrawFixed;
            m_List.ItemHeight = 28;
            m_List.DrawItem += On_DrawItem;
            m_List.SelectedIndexChanged += On_SelectedIndexChanged;
            Controls.Add(m_List);
        }

        public IList<HySettingCategory> Categories { get { return m_Categories; } }

        public HySettingCategory SelectedCategory
        {
            get { return m_List.SelectedIndex >= 0 ? m_Categories[m_List.SelectedIndex] : null; }
        }

        /// <summary>Fills the list from the given categories, keeping the visible ones in order.</summary>
        public void SetCategories(IDictionary<string, HyDefSettingCategory> categories)
        {
            string selectedId = SelectedCategory != null ? SelectedCategory.Id : null;
            m_bFilling = true;
            try
            {
                m_List.BeginUpdate();
                m_Categories.Clear();
                m_List.Items.Clear();
                if (categories != null)
                {
                    foreach (KeyValuePair<string, HyDefSettingCategory> pair in categories)
                    {
                        if (pair.Value == null || !pair.Value.Visible) continue;
                        m_Categories.Add(new HySettingCategory(pair.Key, pair.Value));
                        m_List.Items.Add(pair.Value.Label ?? pair.Key);
                    }
                }
                m_List.EndUpdate();
                int index = m_Categories.FindIndex(c => c.Id == selectedId);
                m_List.SelectedIndex = index >= 0 ? index : (m_Categories.Count > 0 ? 0 : -1);
            }
            finally
            {
                m_bFilling = false;
            }
        }

        /// <summary>Rebuilds the list from the settings now loaded.</summary>
        public void InitListView()
        {
            var all = HyJsonSettingManager.GetInstance().AllSetting;
            SetCategories(all != null ? all.SettingCategory : null);
        }

        public void RefreshItem()
        {
            InitListView();
        }

        /// <summary>Takes the labels again (after a language change) without changing the selection.</summary>
        public void UpdateCategoryName()
        {
            for (int i = 0; i < m_Categories.Count; i++)
            {
                m_List.Items[i] = m_Categories[i].Category.Label ?? m_Categories[i].Id;
            }
            m_List.Invalidate();
        }

        /// <summary>Selects the category with this key (raising OnSelectionChanged); false if there is none.</summary>
        public bool SelectItem(string categoryKey)
        {
            int index = m_Categories.FindIndex(c => c.Id == categoryKey);
            if (index < 0)
            {
                return false;
            }
            if (m_List.SelectedIndex == index)
            {
                RaiseSelectionChanged();
            }
            else
            {
                m_List.SelectedIndex = index;
            }
            return true;
        }

        /// <summary>A group chosen in the detail list: selects it here without raising the event again.</summary>
        public void On_GroupSelectionChange(string strGroupName)
        {
            int index = m_Categories.FindIndex(c => c.Id == strGroupName || c.Category.Label == strGroupName);
            if (index < 0) return;
            m_bFilling = true;
            try { m_List.SelectedIndex = index; }
            finally { m_bFilling = false; }
        }

        private void On_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bFilling)
            {
                RaiseSelectionChanged();
            }
        }

        private void RaiseSelectionChanged()
        {
            HySettingCategory category = SelectedCategory;
            if (category != null && OnSelectionChanged != null)
            {
                OnSelectionChanged(category);
            }
        }

        private void On_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (SolidBrush back = new SolidBrush(selected ? SystemColors.Highlight : m_List.BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, Convert.ToString(m_List.Items[e.Index]), Font, Rectangle.Inflate(e.Bounds, -6, 0),
                selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
