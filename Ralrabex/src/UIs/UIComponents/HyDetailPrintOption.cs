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
    /// The rows of the detail print settings: a header row a category, then one row a setting
    /// (children indented under their parent). Each row shows the label, the value and its unit,
    /// and a reset mark when the value differs from the default. A click on the value opens the
    /// row's editor (HyDetailListViewItem.UpdateOrShowControl), on the reset mark resets it, on a
    /// header folds the category.
    /// </summary>
    public class HyDetailListView : ListView
    {
        /// <summary>
        /// Pixel sizes of a row and of the areas laid out in it.
        /// </summary>
        public const int ITEM_HEIGHT = 26;
        public const int ITEM_CONTROL_HEIGHT = 24;
        public const int ITEM_CONTROL_TEXTBOX_WIDTH = 90;
        public const int ITEM_CONTROL_COMBOBOX_WIDTH = 130;
        public const int ITEM_CONTROL_COMBOBOX_ITEM_HEIGHT = 18;
        public const int ITEM_RESET_WIDTH = 20;
        public const int ITEM_DEPTH_INDENT = 12;

        public HyDetailListView()
        {
            DoubleBuffered = true;
            OwnerDraw = true;
            View = View.Details;
            HeaderStyle = ColumnHeaderStyle.None;
            FullRowSelect = true;
            MultiSelect = false;
            HideSelection = false;
            ShowGroups = false;
            Columns.Add(new ColumnHeader());
            // A 1-pixel-wide image ITEM_HEIGHT tall sets the row height of the details view, which
            // has no row height of its own.
            ImageList rows = new ImageList();
            rows.ImageSize = new Size(1, ITEM_HEIGHT);
            SmallImageList = rows;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Columns.Count > 0)
            {
                // The single column spans the client width, at least 50, so OnDrawSubItem is
                // called across the whole row.
                Columns[0].Width = Math.Max(50, ClientSize.Width);
            }
        }

        /// <summary>Places the value, reset and header areas of the row in the given bounds.</summary>
        public static void LayoutItem(HyDetailListViewItem item, Rectangle bounds)
        {
            // List and extruder choices get the wider 130-pixel value area; the others get 90.
            int controlWidth = item.ControlType == DetailControlType.CONTROL_TYPE_COMBOBOX
                || item.ControlType == DetailControlType.CONTROL_TYPE_EXTRUDER
                || item.ControlType == DetailControlType.CONTROL_TYPE_OPTIONAL_EXTRUDER ? ITEM_CONTROL_COMBOBOX_WIDTH : ITEM_CONTROL_TEXTBOX_WIDTH;
            // The row is laid out from the right. With a width of 400, reset is 380..400, a text
            // value 290..380 and a list value 250..380.
            int resetX = bounds.Right - ITEM_RESET_WIDTH;
            item.UpdateResetRect(resetX, bounds.Y, ITEM_RESET_WIDTH, bounds.Height);
            item.UpdateControlRect(resetX - controlWidth, bounds.Y, controlWidth, bounds.Height);
            // The header area covers the whole row.
            item.UpdateHeaderRect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }

        /// <summary>
        /// All drawing happens in OnDrawSubItem; this draws nothing and asks for no default
        /// drawing.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            HyDetailListViewItem item = e.Item as HyDetailListViewItem;
            Graphics g = e.Graphics;
            // Bounds start at x 0 and span the client width, the same rectangle On_ListMouseClick
            // lays out with, so clicks hit what was drawn.
            Rectangle bounds = new Rectangle(0, e.Bounds.Y, ClientSize.Width, e.Bounds.Height);
            if (item == null)
            {
                return;
            }
            if (item.ItemType == ListViewItemType.LISTVIEW_ITEM_TYPE_HEADER)
            {
                // Refreshed on each paint for the IsHeaderRect hit test.
                item.UpdateHeaderRect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                using (SolidBrush back = new SolidBrush(Color.FromArgb(0xe6, 0xe7, 0xe8)))
                {
                    g.FillRectangle(back, bounds);
                }
                TextRenderer.DrawText(g, item.Text, new Font(Font, FontStyle.Bold), Rectangle.Inflate(bounds, -6, 0), Color.Black,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                return;
            }
            // Runs before drawing, so ControlRect below is current for the label width and the
            // value text.
            LayoutItem(item, bounds);
            bool selected = item.Selected || e.Item.Selected;
            using (SolidBrush back = new SolidBrush(selected ? Color.FromArgb(0xd6, 0xea, 0xf8) : BackColor))
            {
                g.FillRectangle(back, bounds);
            }
            // The label starts 6 pixels in plus 12 a depth level (depth 2 starts at x 30) and
            // stops at the value area. Its width is clamped at 0 for deep rows.
            Rectangle labelArea = new Rectangle(bounds.X + 6 + item.Depth * ITEM_DEPTH_INDENT, bounds.Y,
                Math.Max(0, item.ControlRect.X - bounds.X - 6 - item.Depth * ITEM_DEPTH_INDENT), bounds.Height);
            TextRenderer.DrawText(g, item.Text, Font, labelArea, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(g, ValueText(item), Font, item.ControlRect, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            // The reset mark shows only while the value differs from the default for the row's
            // extruder.
            if (item.Setting.IsChanged(item.Setting.Extruder))
            {
                // Inset 4 pixels sideways and 6 vertically, then a 300-degree arc from 30 degrees,
                // leaving a gap. A 26-pixel row gives a 12 by 14 mark.
                Rectangle reset = Rectangle.Inflate(new Rectangle(bounds.Right - ITEM_RESET_WIDTH, bounds.Y, ITEM_RESET_WIDTH, bounds.Height), -4, -6);
                using (Pen pen = new Pen(Color.FromArgb(0x00, 0xad, 0xee), 2))
                {
                    g.DrawArc(pen, reset, 30, 300);
                }
            }
        }

        /// <summary>What the value column shows: a check mark for on/off and favourites, the option's label for lists, else the value and its unit.</summary>
        private static string ValueText(HyDetailListViewItem item)
        {
            HyDefSettingOverrides setting = item.Setting.Setting;
            object value = setting.GetValue();
            if (item.ControlType == DetailControlType.CONTROL_TYPE_CHECKBOX)
            {
                bool on;
                if (item.IsEditFavorite)
                {
                    // In favourite-edit mode the check shows the favourite attribute, not the
                    // value; a missing attribute counts as off.
                    on = Convert.ToBoolean(HyJsonSettingManager.GetInstance().FindFavoriteAttributeSetting(item.Setting.Id) ?? false);
                }
                else
                {
                    // A value that isn't "true" or "false" shows as off.
                    bool.TryParse(Convert.ToString(value), out on);
                }
                return on ? "\u2611" : "\u2610";
            }
            object label;
            // Options are keyed by the value's string form; a match shows its label instead of the
            // raw value.
            if (setting.Options != null && value != null && setting.Options.TryGetValue(value.ToString(), out label))
            {
                return Convert.ToString(label);
            }
            return string.IsNullOrEmpty(setting.Unit) ? item.CURRENT_TEXT : item.CURRENT_TEXT + " " + setting.Unit;
        }
    }

    /// <summary>
    /// The detail print settings of the selected extruder in a HyDetailListView. In page mode
    /// only the selected category shows; in scroll mode all of them, the selected one scrolled
    /// to. In favourite-edit mode every row is a check box that sets the favourite attribute.
    /// </summary>
    public class HyDetailPrintOption : UserControl
    {
        private readonly HyDetailListView m_ListView;
        private HyDefSettingCategory m_SelectedCategory;
        private string m_strSelectedItemKey = "";
        private bool m_bEditFavorite;
        private bool m_bCollapseCategory;
        private Event_SelectionItemChanged m_ItemSelectionChanged;
        private Event_SelectionGroupChanged m_GroupSelectionChanged;
        private string m_strLastGroup;

        public Event_ControlItem_ValueChanged On_HyDetailPrintOption_ValueChanged;
        public Event_ControlItem_ResetClicked On_HyDetailPrintOption_ResetClicked;
        public Event_ControlItem_AttributeChanged On_HyDetailPrintOption_AttrChanged;

        public HyDetailPrintOption()
        {
            // Extruder "0" until one is chosen.
            SelectedExtruderNr = "0";
            m_ListView = new HyDetailListView();
            m_ListView.Dock = DockStyle.Fill;
            m_ListView.MouseClick += On_ListMouseClick;
            m_ListView.SelectedIndexChanged += On_ListSelectedIndexChanged;
            Controls.Add(m_ListView);
        }

        public HyDetailListView ListView { get { return m_ListView; } }

        public string SelectedExtruderNr { get; set; }

        public void SetEditFavorite(bool bEditFavorite)
        {
            m_bEditFavorite = bEditFavorite;
        }

        public void SetCollapseCategory(bool bCollapse)
        {
            m_bCollapseCategory = bCollapse;
        }

        public void RegisterItemSelectionChangeEvent(Event_SelectionItemChanged callback)
        {
            m_ItemSelectionChanged += callback;
        }

        public void RegisterGroupSelectionChangeEvent(Event_SelectionGroupChanged callback)
        {
            m_GroupSelectionChanged += callback;
        }

        public void SetSeletedItemKey(string key)
        {
            // Null is stored as "" so AddSettings can test the key's Length.
            m_strSelectedItemKey = key ?? "";
        }

        public void SelectCategory(HyDefSettingCategory category)
        {
            m_SelectedCategory = category;
            UpdateListView();
        }

        public void InitListView()
        {
            var all = HyJsonSettingManager.GetInstance().AllSetting;
            // Only when no category is selected yet; the first visible one as enumerated is taken.
            if (m_SelectedCategory == null && all != null && all.SettingCategory != null)
            {
                foreach (HyDefSettingCategory category in all.SettingCategory.Values)
                {
                    if (category != null && category.Visible)
                    {
                        m_SelectedCategory = category;
                        break;
                    }
                }
            }
            UpdateListView();
        }

        /// <summary>Rebuilds the rows and scrolls to the row at nTopIndex.</summary>
        public void UpdateListView(int nTopIndex)
        {
            UpdateListView();
            // An index outside the rebuilt rows is ignored.
            if (nTopIndex >= 0 && nTopIndex < m_ListView.Items.Count)
            {
                m_ListView.EnsureVisible(nTopIndex);
            }
        }

        /// <summary>
        /// Rebuilds the rows from the loaded settings, then selects the row of the key given by
        /// SetSeletedItemKey, or else the row labelled itemText.
        /// </summary>
        public void UpdateListView(string itemText = "")
        {
            var all = HyJsonSettingManager.GetInstance().AllSetting;
            HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;
            // Without a print setting the list runs in scroll mode.
            bool bPage = printSetting != null && printSetting.DetailListType == HyPrintSetting.DetailOptionListType.PAGE;

            m_ListView.BeginUpdate();
            // The editor controls of rows still editing are cleared before the rows are removed.
            foreach (ListViewItem old in m_ListView.Items)
            {
                HyDetailListViewItem detail = old as HyDetailListViewItem;
                if (detail != null && detail.IS_EDITING_CONTROL && detail.ControlCollection != null)
                {
                    detail.ControlCollection.Clear();
                }
            }
            m_ListView.Items.Clear();
            HyDetailListViewItem target = null;
            HyDetailListViewItem firstOfSelected = null;
            if (all != null && all.SettingCategory != null)
            {
                foreach (KeyValuePair<string, HyDefSettingCategory> pair in all.SettingCategory)
                {
                    HyDefSettingCategory category = pair.Value;
                    if (category == null || !category.Visible) continue;
                    // Page mode shows only the selected category; with none selected, every
                    // visible one shows.
                    if (bPage && m_SelectedCategory != null && category != m_SelectedCategory) continue;

                    ListViewGroup group = new ListViewGroup(pair.Key, category.Label ?? pair.Key);
                    group.Name = category.Label ?? pair.Key;
                    HyDetailListViewItem header = new HyDetailListViewItem(group);
                    header.On_DetailRowItem_AttrChanged = On_ItemAttrChanged;
                    m_ListView.Items.Add(header);
                    // The header of the selected category is the fallback row to select.
                    if (category == m_SelectedCategory) firstOfSelected = header;
                    // A collapsed category keeps only its header, so none of its settings can be
                    // the target.
                    if (m_bCollapseCategory && category.Collapse) continue;
                    AddSettings(category.Children, group, 0, itemText, ref target);
                }
            }
            m_ListView.EndUpdate();

            if (target == null) target = firstOfSelected;
            if (target != null)
            {
                target.Selected = true;
                m_ListView.EnsureVisible(target.Index);
            }
            // The key is used for one rebuild only; later rebuilds fall back to itemText.
            m_strSelectedItemKey = "";
        }

        private void AddSettings(Dictionary<string, HyDefSettingOverrides> settings, ListViewGroup group, int depth, string itemText, ref HyDetailListViewItem target)
        {
            if (settings == null) return;
            HyJsonSettingManager manager = HyJsonSettingManager.GetInstance();
            foreach (KeyValuePair<string, HyDefSettingOverrides> pair in settings)
            {
                // The extruder's own setting wins; the category's definition is the fallback.
                HyDefSettingOverrides setting = manager.FindSetting(pair.Key, SelectedExtruderNr) ?? pair.Value;
                // Favourite-edit mode shows hidden settings too, so they can be marked. The
                // continue also skips the children of a skipped setting.
                if (setting == null || (!m_bEditFavorite && !IsVisible(setting))) continue;
                HySettingNode node = new HySettingNode(pair.Key, SelectedExtruderNr, setting);
                HyDetailListViewItem item = new HyDetailListViewItem(node, group, m_bEditFavorite);
                item.Depth = depth;
                item.RegisterEventCallback(On_ItemValueChanged, On_ItemResetClicked);
                item.On_DetailRowItem_AttrChanged = On_ItemAttrChanged;
                m_ListView.Items.Add(item);
                // A given key takes precedence over itemText; the first matching row in row order
                // wins.
                if (target == null && ((m_strSelectedItemKey.Length > 0 && pair.Key == m_strSelectedItemKey)
                    || (m_strSelectedItemKey.Length == 0 && !string.IsNullOrEmpty(itemText) && item.Text == itemText)))
                {
                    target = item;
                }
                // Children come from the category definition and are added right after their
                // parent, one level deeper.
                AddSettings(pair.Value.Children, group, depth + 1, itemText, ref target);
            }
        }

        /// <summary>A setting shows unless its "visible" is false (a Python expression is evaluated).</summary>
        private static bool IsVisible(HyDefSettingOverrides setting)
        {
            object visible = setting.Visible;
            // Checked in order: missing means shown, then a bool, then the strings "true" or
            // "false", then the expression. A failing expression shows the setting.
            if (visible == null) return true;
            if (visible is bool) return (bool)visible;
            bool parsed;
            if (bool.TryParse(visible.ToString(), out parsed)) return parsed;
            try
            {
                return Convert.ToBoolean(HyJsonSettingManager.GetInstance().CompilePythonExpression(visible.ToString()));
            }
            catch (Exception)
            {
                return true;
            }
        }

        public void InvalidateListView()
        {
            if (m_ListView.Columns.Count > 0)
            {
                m_ListView.Columns[0].Width = Math.Max(50, m_ListView.ClientSize.Width);
            }
            m_ListView.Invalidate();
        }

        public void ResetScrollPosition()
        {
            if (m_ListView.Items.Count > 0)
            {
                m_ListView.EnsureVisible(0);
            }
        }

        private void On_ListMouseClick(object sender, MouseEventArgs e)
        {
            // Clicks on empty space or on rows of other types are ignored.
            HyDetailListViewItem item = m_ListView.GetItemAt(e.X, e.Y) as HyDetailListViewItem;
            if (item == null) return;
            if (item.ItemType == ListViewItemType.LISTVIEW_ITEM_TYPE_HEADER)
            {
                // Headers fold only when collapsing is turned on.
                if (m_bCollapseCategory && item.IsHeaderRect(e.Location))
                {
                    item.HeaderCollapse();
                }
                return;
            }
            // Laid out again with the bounds OnDrawSubItem uses, so the hit tests below match even
            // a row not yet painted.
            HyDetailListView.LayoutItem(item, new Rectangle(0, item.Bounds.Y, m_ListView.ClientSize.Width, item.Bounds.Height));
            // In favourite-edit mode there is no reset, and a click anywhere on the row opens the
            // editor.
            if (item.IsResetRect(e.Location) && !m_bEditFavorite)
            {
                item.DoResetAction();
            }
            else if (item.IsControlRect(e.Location) || m_bEditFavorite)
            {
                item.UpdateOrShowControl(m_ListView.Controls);
                m_ListView.Invalidate(item.Bounds);
            }
        }

        private void On_ListSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ListView.SelectedItems.Count == 0) return;
            HyDetailListViewItem item = m_ListView.SelectedItems[0] as HyDetailListViewItem;
            if (item == null) return;
            // Clears the flag on every other row so only one row carries it.
            foreach (ListViewItem other in m_ListView.Items)
            {
                HyDetailListViewItem detail = other as HyDetailListViewItem;
                if (detail != null && detail != item) detail.Selected = false;
            }
            item.Selected = true;
            // Headers raise no item selection but can still change the group.
            if (item.ItemType == ListViewItemType.LISTVIEW_ITEM_TYPE_CONTENT)
            {
                m_ItemSelectionChanged?.Invoke(item, item.Setting);
            }
            string groupName = item.Group != null ? item.Group.Name : null;
            // The group event fires only when the group differs from the last one raised.
            if (groupName != null && groupName != m_strLastGroup)
            {
                m_strLastGroup = groupName;
                m_GroupSelectionChanged?.Invoke(groupName);
            }
        }

        private void On_ItemValueChanged(HySettingNode oSettingNode)
        {
            On_HyDetailPrintOption_ValueChanged?.Invoke(oSettingNode);
            m_ListView.Invalidate();
        }

        private void On_ItemResetClicked(HySettingNode oSettingNode)
        {
            On_HyDetailPrintOption_ResetClicked?.Invoke(oSettingNode);
            m_ListView.Invalidate();
        }

        private void On_ItemAttrChanged(HySettingNode oSettingNode)
        {
            On_HyDetailPrintOption_AttrChanged?.Invoke(oSettingNode);
            m_ListView.Invalidate();
        }
    }
}
