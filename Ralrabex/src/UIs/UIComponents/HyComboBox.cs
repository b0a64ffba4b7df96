using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Combo box of an option row. Its entries come from the option's "options" table (key to
    /// label): the labels are shown, the keys are what the option stores.
    /// </summary>
    public class HyComboBox : ComboBox
    {
        private readonly List<KeyValuePair<string, string>> m_KeyItems = new List<KeyValuePair<string, string>>();

        /// <summary>Fills the list from key/label pairs. Returns false when there is nothing to show.</summary>
        public bool ParseOptionData(Dictionary<string, object> options)
        {
            m_KeyItems.Clear();
            Items.Clear();
            if (options == null || options.Count == 0)
            {
                return false;
            }
            foreach (KeyValuePair<string, object> pair in options)
            {
                string label = pair.Value == null ? pair.Key : pair.Value.ToString();
                m_KeyItems.Add(new KeyValuePair<string, string>(pair.Key, label));
                Items.Add(label);
            }
            return true;
        }

        /// <summary>The key of the entry shown as the given label; the label itself if none matches.</summary>
        public string GetKeyItem(string label)
        {
            foreach (KeyValuePair<string, string> pair in m_KeyItems)
            {
                if (pair.Value == label)
                {
                    return pair.Key;
                }
            }
            return label;
        }

        /// <summary>Selects the entry stored under the given key, without raising a value change.</summary>
        public void UpdateKeyItem(string key)
        {
            int index = m_KeyItems.FindIndex(pair => pair.Key == key);
            if (index == SelectedIndex)
            {
                return;
            }
            m_bSilent = true;
            try { SelectedIndex = index; }
            finally { m_bSilent = false; }
        }

        private bool m_bSilent;

        /// <summary>
        /// As in Windows' combo box, a list drawn by the box itself (DrawMode.Normal) has rows of its font's height and a
        /// set height applies to owner-drawn lists only. Mono applies it to every list and writes nothing in a row lower
        /// than the font, so the designers' 12 left the rows blank.
        /// </summary>
        public new int ItemHeight
        {
            get { return base.ItemHeight; }
            set { if (DrawMode != DrawMode.Normal) base.ItemHeight = value; }
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            if (!m_bSilent) base.OnSelectedValueChanged(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!m_bSilent) base.OnSelectedIndexChanged(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>Combo box listing the extruders, each drawn beside a swatch of its material colour.</summary>
    public class HyExtruderComboBox : ComboBox
    {
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        /// <summary>Fills the list from name to colour ("#RRGGBB") pairs.</summary>
        public bool ParseOptionData(Dictionary<string, string> items)
        {
            Items.Clear();
            m_Colors.Clear();
            if (items == null || items.Count == 0)
            {
                return false;
            }
            foreach (KeyValuePair<string, string> pair in items)
            {
                Color color = Color.Gray;
                try
                {
                    if (!string.IsNullOrEmpty(pair.Value)) color = ColorTranslator.FromHtml(pair.Value);
                }
                catch (Exception)
                {
                }
                m_Colors[pair.Key] = color;
                Items.Add(pair.Key);
            }
            return true;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                string name = Items[e.Index].ToString();
                Color color;
                int box = Math.Max(4, e.Bounds.Height - 4);
                if (m_Colors.TryGetValue(name, out color))
                {
                    using (SolidBrush brush = new SolidBrush(color))
                    {
                        e.Graphics.FillRectangle(brush, e.Bounds.X + 2, e.Bounds.Y + 2, box, box);
                    }
                }
                Rectangle text = new Rectangle(e.Bounds.X + box + 6, e.Bounds.Y, Math.Max(0, e.Bounds.Width - box - 6), e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, name, e.Font ?? Font, text, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
