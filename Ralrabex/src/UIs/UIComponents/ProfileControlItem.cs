/*
 * Builds list rows from saved profile files and paints them in a custom list view. Each
 * ProfileControlItem reads its file once, in the constructor, and takes the machine, material and
 * colour from the loaded definition. When loading gives null, those stay null and the row shows
 * blanks after the name. HyUserProfileList paints headers and cells itself when owner drawing is
 * on. A selected row is filled in the system highlight colours across every cell.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore.JsonDefinition;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// One row of the user profile list: a saved profile file (.psf, the JSON of the print
    /// settings). Its columns are the file name, the machine it was saved for and its material.
    /// </summary>
    public class ProfileControlItem : ListViewItem
    {
        public HyDefFdmPrint m_Setting;

        public string FilePath { get; set; }
        public string Group { get; private set; }
        public string Machine { get; private set; }
        public string MaterialName { get; private set; }
        public string Color { get; private set; }

        public ProfileControlItem(string filePath, string group)
        {
            FilePath = filePath;
            Group = group;
            Name = Path.GetFileName(filePath);
            Text = Name;
            // Read synchronously for each row. A null result skips all the fields below.
            m_Setting = HyJSonUtil.LoadJsonDefinition<HyDefFdmPrint>(filePath);
            if (m_Setting != null)
            {
                Machine = m_Setting.Id ?? "";
                HyDefSettingOverrides material;
                // The material_type override comes first. When it is missing, null or gives an
                // empty string, the metadata's PreferredMaterial is used.
                if (m_Setting.Overrides != null && m_Setting.Overrides.TryGetValue("material_type", out material) && material != null)
                {
                    MaterialName = material.GetValueAsString();
                }
                if (string.IsNullOrEmpty(MaterialName) && m_Setting.Metadata != null)
                {
                    MaterialName = m_Setting.Metadata.PreferredMaterial;
                }
                Color = m_Setting.Metadata != null ? m_Setting.Metadata.Color : null;
            }
            // The second column shows the group when one is given and the machine id otherwise;
            // nulls become empty strings.
            SubItems.Add(string.IsNullOrEmpty(group) ? (Machine ?? "") : group);
            SubItems.Add(MaterialName ?? "");
        }
    }

    /// <summary>
    /// Owner-drawn details list of the user profiles: the header in the theme's list colours,
    /// the selected row highlighted, the first column the profile name.
    /// </summary>
    public class HyUserProfileList : ListView
    {
        public HyUserProfileList()
        {
            DoubleBuffered = true;
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, e.Header.Text, Font, e.Bounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            // The base call comes after the custom drawing, so DrawColumnHeader handlers still run
            // and draw on top.
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Outside Details view the default drawing is requested; in Details view the cells are
            // painted in OnDrawSubItem.
            if (View != View.Details)
            {
                e.DrawDefault = true;
            }
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            bool selected = e.Item.Selected;
            using (SolidBrush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            TextFormatFlags align = TextFormatFlags.Left;
            // The cell text takes its alignment from its column header and is left-aligned when
            // there is none.
            if (e.Header != null && e.Header.TextAlign == HorizontalAlignment.Center) align = TextFormatFlags.HorizontalCenter;
            else if (e.Header != null && e.Header.TextAlign == HorizontalAlignment.Right) align = TextFormatFlags.Right;
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, e.Bounds, selected ? SystemColors.HighlightText : ForeColor,
                align | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnDrawSubItem(e);
        }
    }
}
