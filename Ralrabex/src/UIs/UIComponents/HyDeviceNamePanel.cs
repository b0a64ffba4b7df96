using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UIs.UIComponents
{
    public delegate void HyDeviceClickedHandler(object sender);
    public delegate void HyDeviceFamilyChangedHandler(object sender, int index, HyDeviceName device);

    /// <summary>
    /// Name plate under a device picture of the device selection form. A family with several
    /// models lists them as sub items; UpdateMode(index) shows the chosen one. A click on the name
    /// raises Event_OnDeviceClicked, a click on a sub item Event_OnDeviceFamilyChanged.
    /// </summary>
    public class HyDeviceNamePanel : UserControl
    {
        private readonly Label m_Name;
        private readonly FlowLayoutPanel m_SubPanel;
        private readonly List<HyDeviceName> m_SubItems = new List<HyDeviceName>();
        private HyDeviceName m_Device = HyDeviceName.HY_DEVICE_UNKNOWN;
        private bool m_bSelected;
        private int m_nMode = -1;

        public event HyDeviceClickedHandler Event_OnDeviceClicked;
        public event HyDeviceFamilyChangedHandler Event_OnDeviceFamilyChanged;

        public HyDeviceNamePanel()
        {
            m_Name = new Label();
            m_Name.Dock = DockStyle.Top;
            m_Name.Height = 24;
            m_Name.TextAlign = ContentAlignment.MiddleCenter;
            m_Name.Cursor = Cursors.Hand;
            m_Name.Click += (s, e) => Event_OnDeviceClicked?.Invoke(this);
            m_SubPanel = new FlowLayoutPanel();
            m_SubPanel.Dock = DockStyle.Fill;
            // Docking runs from the last added control, so m_Name takes the top first and the fill
            // panel gets what is left.
            Controls.Add(m_SubPanel);
            Controls.Add(m_Name);
        }

        public HyDeviceName Device
        {
            get { return m_Device; }
            set { m_Device = value; m_Name.Text = GalleDex.GetDeviceName(value, true); }
        }

        public bool Selected
        {
            get { return m_bSelected; }
            set
            {
                m_bSelected = value;
                // A new Font is made from the panel's font each time.
                m_Name.Font = new Font(Font, value ? FontStyle.Bold : FontStyle.Regular);
                // Unselected falls back to the panel's ForeColor.
                m_Name.ForeColor = value ? Color.FromArgb(0x00, 0xad, 0xee) : ForeColor;
            }
        }

        public int SubItemCount { get { return m_SubItems.Count; } }

        public int SelectedSubItemIndex { get { return m_nMode; } }

        public void AddSubItem(HyDeviceName device)
        {
            // The index is taken before Add, so each radio's handler selects its own entry; radio
            // and list positions stay equal.
            int index = m_SubItems.Count;
            m_SubItems.Add(device);
            RadioButton radio = new RadioButton();
            radio.AutoSize = true;
            radio.Text = GalleDex.GetDeviceName(device, false);
            radio.Click += (s, e) => SelectSubItem(index, true);
            m_SubPanel.Controls.Add(radio);
        }

        public int FindSubItem(HyDeviceName device)
        {
            // Returns -1 when the device isn't in this family.
            return m_SubItems.IndexOf(device);
        }

        /// <summary>Shows the sub item at index as chosen (0 when the family has one model).</summary>
        public void UpdateMode(int index)
        {
            SelectSubItem(index, false);
        }

        private void SelectSubItem(int index, bool bNotify)
        {
            // An index out of range (such as -1) unchecks every radio and leaves Device as it was,
            // but is still stored.
            m_nMode = index;
            for (int i = 0; i < m_SubPanel.Controls.Count; i++)
            {
                ((RadioButton)m_SubPanel.Controls[i]).Checked = i == index;
            }
            if (index >= 0 && index < m_SubItems.Count)
            {
                Device = m_SubItems[index];
                // Only a user click raises the event; UpdateMode does not.
                if (bNotify)
                {
                    Event_OnDeviceFamilyChanged?.Invoke(this, index, m_SubItems[index]);
                }
            }
        }
    }
}
