/*
 * Maps enum members to the text of their StringValue attribute, and maps text back to a member,
 * using reflection over the enum's fields.
 */
using System;
using System.Reflection;

namespace Ralrabex.ThirdParty.Util
{
    public static class StringEnum
    {
        public static string GetStringValue(Enum value)
        {
            // Get the type
            Type type = value.GetType();

            // Get fieldinfo for this type
            FieldInfo fieldInfo = type.GetField(value.ToString());

            // Get the stringvalue attributes
            StringValue[] attribs = fieldInfo.GetCustomAttributes(
                typeof(StringValue), false) as StringValue[];

            // Return the first if there was a match.
            string retValue = null;
            // A member without a StringValue attribute yields null rather than an exception.
            if (attribs.Length != 0)
                retValue = attribs[0].Value;
            return retValue;
        }

        public static HyDeviceName GetEnumByStringValue(string value)
        {
            Type enumType = typeof(HyDeviceName);

            // Scans the HyDeviceName members in declaration order and returns the first one whose
            // attribute text equals the input exactly, with case counting.
            foreach (Enum val in Enum.GetValues(enumType))
            {

                StringValue[] attribs = (StringValue[])enumType.GetField(val.ToString()).GetCustomAttributes(typeof(StringValue), false);
                if (attribs[0].Value == value)
                    return (HyDeviceName)val;
            }
            // Reached only when no member's attribute text matches.
            throw new ArgumentException("The value '" + value + "' is not supported.");
        }
    }
}
