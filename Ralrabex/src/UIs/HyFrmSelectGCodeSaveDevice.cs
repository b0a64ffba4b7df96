using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.Properties;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;

namespace Ralrabex.UIs
{
    /// <summary>
    /// Asks which printer the G-code is saved for, when the current one shares its G-code with
    /// others: the devices of every family are listed (HySelectGCodeDeviceList); Yes takes the
    /// one selected.
    /// </summary>
    public class HyFrmSelectGCodeSaveDevice : Form
    {
        private readonly HySelectGCodeDeviceList m_DeviceList;
        private readonly Button m_BtnOk;
        private readonly Button m_BtnCancel;

        public HyFrmSelectGCodeSaveDevice(Dictionary<HyBaseDeviceID, List<HyDeviceName>> targetDevices)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 420);

            m_DeviceList = new HySelectGCodeDeviceList();
            m_DeviceList.Dock = DockStyle.Fill;
            m_DeviceList.View = View.Details;
            m_DeviceList.HeaderStyle = ColumnHeaderStyle.None;
            m_DeviceList.FullRowSelect = true;
            m_DeviceList.MultiSelect = false;
            m_DeviceList.HideSelection = false;
            // One column of 340 pixels fits the 360-pixel client width.
            m_DeviceList.Columns.Add(new ColumnHeader { Width = 340 });
            // The 1×80 image list only sets the row height; list view rows take the height of the
            // small images.
            ImageList rows = new ImageList();
            rows.ImageSize = new Size(1, 80);
            m_DeviceList.SmallImageList = rows;
            // A null dictionary leaves the list empty, and Yes then returns No.
            if (targetDevices != null)
            {
                foreach (KeyValuePair<HyBaseDeviceID, List<HyDeviceName>> family in targetDevices)
                {
                    foreach (HyDeviceName device in family.Value)
                    {
                        // The devices of all families are listed in dictionary order, each with
                        // two names (flag true and flag false).
                        m_DeviceList.Items.Add(new DeviceGCodeControlItem(device, Resources.device_icon,
                            GalleDex.GetDeviceName(device, true), GalleDex.GetDeviceName(device, false)));
                    }
                }
            }
            // A double-click accepts only when a row is selected.
            m_DeviceList.MouseDoubleClick += (s, e) => { if (SelectedDevice != null) { DialogResult = DialogResult.Yes; } };

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            // Cancel and Escape return No; the title bar close button returns Cancel.
            m_BtnCancel = new Button { Text = HyLanguageManager.GetInstance().GetText("btnCancel"), DialogResult = DialogResult.No };
            m_BtnOk = new Button { Text = HyLanguageManager.GetInstance().GetText("btnOk"), DialogResult = DialogResult.Yes };
            // With right-to-left flow the first button added sits rightmost, so OK lands left of
            // Cancel.
            buttons.Controls.Add(m_BtnCancel);
            buttons.Controls.Add(m_BtnOk);
            AcceptButton = m_BtnOk;
            CancelButton = m_BtnCancel;

            // Docking starts with the control added last, so the buttons take the bottom strip and
            // the list fills the space above them.
            Controls.Add(m_DeviceList);
            Controls.Add(buttons);
        }

        private DeviceGCodeControlItem SelectedDevice
        {
            get { return m_DeviceList.SelectedItems.Count > 0 ? m_DeviceList.SelectedItems[0] as DeviceGCodeControlItem : null; }
        }

        /// <summary>
        /// Shows the list with device selected; on Yes, device becomes the one picked. Yes with
        /// nothing selected counts as No.
        /// </summary>
        public DialogResult Show(ref HyDeviceName device)
        {
            foreach (DeviceGCodeControlItem item in m_DeviceList.Items)
            {
                // The item equal to device starts selected; MultiSelect is off, so at most one
                // stays selected.
                item.Selected = item.m_DeviceName == device;
            }
            DialogResult result = ShowDialog();
            if (result == DialogResult.Yes)
            {
                if (SelectedDevice == null)
                {
                    return DialogResult.No;
                }
                // device changes only on Yes with a selection.
                device = SelectedDevice.m_DeviceName;
            }
            return result;
        }
    }
}
