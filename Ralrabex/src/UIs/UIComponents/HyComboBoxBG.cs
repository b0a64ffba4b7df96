using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Combo box whose entries are drawn on its own BackColor, the highlighted one inverted. Its
    /// BackColor may be transparent: the entries are then drawn on the colour of the panel
    /// behind it (a combo box itself only takes opaque colours).
    /// </summary>
    public class HyComboBoxBG : ComboBox
    {
        private Color m_BackColor = Color.Empty;

        public override Color BackColor
        {
            get { return m_BackColor.IsEmpty ? base.BackColor : m_BackColor; }
            set
            {
                m_BackColor = value;
                if (value.A == 255)
                {
                    base.BackColor = value;
                }
                Invalidate();
            }
        }

        private Color ItemBackColor
        {
            get { return BackColor.A == 255 || Parent == null ? BackColor : Parent.BackColor; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (SolidBrush back = new SolidBrush(selected ? SystemColors.Highlight : ItemBackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds,
                    selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            base.OnDrawItem(e);
        }
    }
}
