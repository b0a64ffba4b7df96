/*
 * Reads extra data stored on enum members through the StringValue attribute, and uses it to look
 * up members, sort device names and group devices. Each getter finds the member's field by its
 * name with reflection and reads the first StringValue on it. A missing or unparsable number
 * becomes 0, and a missing or unparsable flag becomes false. The HyDeviceName lookups walk every
 * member and return the first one whose Value or NickName matches. GetAbleSaveGcodeFileDevice uses
 * the bed-size getter and GetBaseDeviceID to group the configured devices, and DeviceSortComapre
 * orders device names by their SortNum.
 */
using Ralrabex.UICore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// Attribute placed on enum members. The constructor argument becomes Value, and NickName,
    /// SortNum, BedSizeNum and Camera are set as named arguments. All of them are kept as text, so
    /// the StringEnum getters do any number or boolean parsing.
    /// </summary>
    public class StringValue : System.Attribute
    {
        private string _value;
        private string _nickName;
        private string _sortNum;
        private string _bedSizeNum;
        private string _camera;

        public StringValue(string value)
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }

        public string NickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }

        public string SortNum
        {
            get { return _sortNum; }
            set { _sortNum = value; }
        }

        public string BedSizeNum
        {
            get { return _bedSizeNum; }
            set { _bedSizeNum = value; }
        }

        public string Camera
        {
            get { return _camera; }
            set { _camera = value; }
        }
    }

    public static class StringEnum
    {
        public static string GetStringValue(Enum value)
        {
            // Returns the attribute's Value, or null when the member carries no StringValue. The
            // field is found by the value's name, so a value that names no single defined member
            // (for example two flags combined) gives a null field and throws on the next line.
            string output = null;
            Type type = value.GetType();

            FieldInfo fi = type.GetField(value.ToString());
            StringValue[] attrs = fi.GetCustomAttributes(typeof(StringValue), false) as StringValue[];
            if (attrs.Length > 0)
                output = attrs[0].Value;

            return output;
        }

        public static string GetNickName(Enum value)
        {
            // Same lookup as GetStringValue but returns NickName, which stays null when the
            // attribute was declared without it.
            string output = null;
            Type type = value.GetType();

            FieldInfo fi = type.GetField(value.ToString());
            StringValue[] attrs = fi.GetCustomAttributes(typeof(StringValue), false) as StringValue[];
            if (attrs.Length > 0)
                output = attrs[0].NickName;

            return output;
        }

        public static int GetSortNumber(Enum value)
        {
            int output = 0;
            Type type = value.GetType();

            FieldInfo fi = type.GetField(value.ToString());
            StringValue[] attrs = fi.GetCustomAttributes(typeof(StringValue), false) as StringValue[];
            if (attrs.Length > 0)
            {
                try 
                {
                    // int.Parse throws on a null or non-numeric SortNum and the empty catch turns
                    // that into 0, so "abc", an unset SortNum and a member with no attribute all
                    // give 0.
                    output = int.Parse(attrs[0].SortNum);
                }
                catch (Exception)
                {
                }
            }

            return output;
        }
        public static HyDeviceName GetEnumByStringValue(string value)
        {
            // Scans HyDeviceName in Enum.GetValues order (sorted by underlying value) and returns
            // the first member whose Value equals the text by ordinal comparison; with no match it
            // returns HY_DEVICE_UNKNOWN. Every member must carry StringValue, since [0] is read
            // without a length check.
            Type type = typeof(HyDeviceName);

            Array enumValues = Enum.GetValues(type);
            foreach (Enum val in enumValues)
            {
                string strValue = ((StringValue[])type.GetField(val.ToString()).GetCustomAttributes(typeof(StringValue), false))[0].Value;
                if (strValue == value)
                {
                    return (HyDeviceName)val;
                }
            }

            return HyDeviceName.HY_DEVICE_UNKNOWN;
        }

        public static HyDeviceName GetEnumByNickNameValue(string value)
        {
            // Same scan as GetEnumByStringValue but against NickName; members declared without a
            // NickName hold null there, so they match only a null argument.
            Type type = typeof(HyDeviceName);

            Array enumValues = Enum.GetValues(type);
            foreach (Enum val in enumValues)
            {
                string strValue = ((StringValue[])type.GetField(val.ToString()).GetCustomAttributes(typeof(StringValue), false))[0].NickName;
                if (strValue == value)
                {
                    return (HyDeviceName)val;
                }
            }

            return HyDeviceName.HY_DEVICE_UNKNOWN;
        }

        public static Enum GetEnumByStringValue<T>(string value)
        {
            // Generic form for any enum T; T must be an enum type or Enum.GetValues throws. With
            // no match it returns the value 0 of T boxed as Enum, whether or not a member is
            // defined as 0.
            Type type = typeof(T);

            Array enumValues = Enum.GetValues(type);
            foreach (Enum val in enumValues)
            {
                string strValue = ((StringValue[])type.GetField(val.ToString()).GetCustomAttributes(typeof(StringValue), false))[0].Value;
                if (strValue == value)
                {
                    return val;
                }
            }

            return (Enum)Enum.ToObject(type, 0);
        }

        public static int GetBedSizeNum(Enum value)
        {
            int output = 0;
            Type type = value.GetType();

            FieldInfo fi = type.GetField(value.ToString());
            StringValue[] attrs = fi.GetCustomAttributes(typeof(StringValue), false) as StringValue[];
            if (attrs.Length > 0)
            {
                try
                {
                    // Same parsing rule as GetSortNumber: an unset or non-numeric BedSizeNum gives
                    // 0.
                    output = int.Parse(attrs[0].BedSizeNum);
                }
                catch (Exception)
                {
                }
            }

            return output;
        }

        public static bool isSupportCamera(Enum value)
        {
            bool output = false;
            Type type = value.GetType();

            FieldInfo fi = type.GetField(value.ToString());
            StringValue[] attrs = fi.GetCustomAttributes(typeof(StringValue), false) as StringValue[];
            if (attrs.Length > 0)
            {
                try
                {
                    // Convert.ToBoolean accepts "True" or "false" in any case and gives false for
                    // null; other text throws FormatException, which the catch turns into false.
                    output = Convert.ToBoolean(attrs[0].Camera);
                }
                catch (Exception)
                {
                }
            }
            return output;
        }

        //내가 가진 device (v2.0 fake image Converter가 만들어졌다는 가정하에 (device setting bed의 Gcode 사이즈보다 큰 장비 장비만 가져오도록
        public static Dictionary<HyBaseDeviceID, List<HyDeviceName>> GetAbleSaveGcodeFileDevice(HyDeviceName device)
        {
            // The candidates are the keys of PrintSetting.DeviceList, and their string values are
            // not read. Each candidate whose bed size is at least the given device's is grouped
            // under the low byte of its enum value.
            HyBaseDeviceID baseDeviceID = GetBaseDeviceID(device);
            Dictionary<HyDeviceName, string> dicDevList = HyOptionManager.GetInstance().PrintSetting.DeviceList;

            Dictionary<HyBaseDeviceID, List<HyDeviceName>> dicOrderedDeviceAbleSaveGcode = new Dictionary<HyBaseDeviceID, List<HyDeviceName>>();
            // Example: given bed size 200, candidates at 150, 200 and 250 keep the last two. A
            // given device with no bed size (0) lets every candidate through.
            int nDeviceSize = GetBedSizeNum(device);

            //추출할 장비들 다가져와와서
            foreach (var subDevice in dicDevList.Keys.ToList())
            {
                if (GetBedSizeNum(subDevice) >= nDeviceSize)
                {
                    List<HyDeviceName> listTmpDevice = null;

                    HyBaseDeviceID eID = GetBaseDeviceID(subDevice);
                    
                    // The first device with a base ID starts a new list and later ones are
                    // appended, so each list keeps the order in which the keys were enumerated.
                    if (!dicOrderedDeviceAbleSaveGcode.ContainsKey( eID) )
                    {
                        listTmpDevice = new List<HyDeviceName>();
                        listTmpDevice.Add(subDevice);
                        dicOrderedDeviceAbleSaveGcode.Add(eID, listTmpDevice);
                    }
                    else
                    {
                        listTmpDevice = dicOrderedDeviceAbleSaveGcode[eID];
                        listTmpDevice.Add(subDevice);
                        dicOrderedDeviceAbleSaveGcode[eID] = listTmpDevice;
                    }
                }
            }

            return dicOrderedDeviceAbleSaveGcode;
        }


        public static HyBaseDeviceID GetBaseDeviceID( HyDeviceName eDevice )
        {
            // Keeps only the low 8 bits of the device value, so 0x0203 becomes 0x03; device names
            // sharing that low byte map to the same base ID.
            return (HyBaseDeviceID)( ((int)eDevice) & 0x000000ff );
        }
    }

    /// <summary>
    /// Comparer for sorting HyDeviceName lists, for example with List.Sort; the keys given to the
    /// constructor supply the tie-break order.
    /// </summary>
    public class DeviceSortComapre : System.Collections.Generic.IComparer<HyDeviceName>
    {
        /// <summary>
        /// A device missing from Keys gets IndexOf -1, so it sorts before every listed device with
        /// the same SortNum.
        /// </summary>
        private System.Collections.Generic.List<HyDeviceName> Keys { get; set; }

        public DeviceSortComapre(System.Collections.Generic.List<HyDeviceName> keys)
        {
            this.Keys = keys;
        }

        /// <summary>
        /// Ascending by SortNum. Members without a parsable SortNum compare as 0 and sort
        /// first; equal SortNums keep the order of the keys.
        /// </summary>
        public int Compare(HyDeviceName dev_1, HyDeviceName dev_2)
        {
            int nResult = StringEnum.GetSortNumber(dev_1).CompareTo(StringEnum.GetSortNumber(dev_2));
            return nResult != 0 ? nResult : Keys.IndexOf(dev_1).CompareTo(Keys.IndexOf(dev_2));
        }
    }
}
