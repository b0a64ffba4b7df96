using Google.Protobuf.Collections;

namespace Cura.Proto
{
    public sealed partial class SettingList
    {
        /// <summary>
        /// The settings of the list; assigning replaces them with a copy of the given ones.
        /// </summary>
        public RepeatedField<Setting> Settings
        {
            get { return SettingItems; }
            set
            {
                SettingItems.Clear();
                SettingItems.Add(value);
            }
        }
    }
}
