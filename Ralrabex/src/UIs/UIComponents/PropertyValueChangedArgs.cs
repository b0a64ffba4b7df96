/*
 * Event data describing a property change, built from positional arguments: the change kind first,
 * the new value second, and an optional sub-control third.
 */
using System;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents {
    public class PropertyValueChangedArgs : EventArgs {
        Object m_Value;
        ChangedProperty m_ChangedType;
        Control m_SubControl;

        public Control SubControl {
            get { return m_SubControl; }
        }
        public Object Value {
            get { return m_Value; }
        }

        public ChangedProperty ChangedType {
            get { return m_ChangedType; }
        }

        public PropertyValueChangedArgs(params Object[] args) {
            // With null or fewer than two arguments, every property keeps its default.
            if (args != null && args.Length > 1) {
                m_ChangedType = (ChangedProperty)args[0];
                m_Value = args[1];
                // The sub-control is read only when there are exactly three arguments; with four
                // or more, SubControl stays null.
                if (args.Length == 3) {
                    m_SubControl = (Control)args[2];
                }
            }
        }

    }
}
