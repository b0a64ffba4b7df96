/*
 * Holds a list of device names and remembers which one is selected by storing its position in that
 * list. The SelectedDevice setter converts a name into that position, and the getter converts the
 * position back into a name, falling back to a fixed device when the position is past the end of
 * the list.
 */
using Ralrabex.ThirdParty.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents {
    public class HyDevicePictureBox : PictureBox {
        #region members

        private List<HyDeviceName> m_DeviceFamilySet = new List<HyDeviceName>();

        #endregion

        #region constructors

        public HyDevicePictureBox() {
            IsSelected = false;
            SelectedDeviceIndex = 0;
            BaseDeviceID = HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS;
            Selected = false;
        }

        #endregion

        #region properties

        public Boolean Selected { get; set; }

        public HyBaseDeviceID BaseDeviceID { get; set; }
        public Int32 SelectedDeviceIndex { get; set; }
        public List<HyDeviceName> DeviceFamilySet {
            get { return m_DeviceFamilySet; }
        }
        public HyDeviceName SelectedDevice {
            get {
                // Any index at or beyond Count, including every index when the list is empty,
                // returns the fallback device instead of reading the list.
                if (SelectedDeviceIndex < DeviceFamilySet.Count) {
                    return DeviceFamilySet[SelectedDeviceIndex];
                }
                return HyDeviceName.HY_DEVICE_3DP_310F;
            }
            set {
                // The loop does not stop at the first match, so with duplicates the last one wins
                // (list [A, B, A], set A gives index 2); a name not in the list leaves the index
                // unchanged.
                for (int i = 0; i < DeviceFamilySet.Count; i++) {
                    HyDeviceName item = DeviceFamilySet[i];
                    if (value.Equals(item)) {
                        SelectedDeviceIndex = i;
                    }
                }
            }
        }
        public Boolean IsSelected { get; set; }

        #endregion

    }
}
