/*
 * Pairs a key name with a value of any type and answers whether that value is numeric or a string,
 * judged by its exact runtime type.
 */
using System;

namespace Ralrabex.UICore
{
    public class SearchKey
    {
        private string m_strKeyName = string.Empty;
        /// <summary>
        /// Null until set by the two-argument constructor or the Value setter; GetValueType,
        /// IsNumeric and IsStringValue call GetType on it and throw NullReferenceException while it
        /// is null.
        /// </summary>
        private object m_Value;

        public string KeyName
        {
            get { return this.m_strKeyName; }
            set { this.m_strKeyName = value; }
        }

        public object Value
        {
            get { return this.m_Value; }
            set { this.m_Value = value; }
        }

        public Type GetValueType()
        {
            return this.m_Value.GetType();
        }

        public SearchKey() { }
        public SearchKey(string strKeyName, object value)
        {
            this.m_strKeyName = strKeyName;
            this.m_Value = value;
        }

        /// <summary>
        /// 값의 타입이 숫자형이면 true
        /// </summary>
        /// <returns></returns>
        public bool IsNumeric()
        {
            // Only exact type matches count: int, uint, ushort, ulong, short, long, float and
            // double return true, while byte, sbyte, decimal and a numeric string such as "5"
            // return false.
            if (this.m_Value.GetType() == typeof(int))
                return true;
            else if (this.m_Value.GetType() == typeof(uint))
                return true;
            else if (this.m_Value.GetType() == typeof(ushort))
                return true;
            else if (this.m_Value.GetType() == typeof(uint))
                return true;
            else if (this.m_Value.GetType() == typeof(ulong))
                return true;
            else if (this.m_Value.GetType() == typeof(short))
                return true;
            else if (this.m_Value.GetType() == typeof(int))
                return true;
            else if (this.m_Value.GetType() == typeof(long))
                return true;
            else if (this.m_Value.GetType() == typeof(float))
                return true;
            else if (this.m_Value.GetType() == typeof(double))
                return true;
            else if (this.m_Value.GetType() == typeof(short))
                return true;
            else if (this.m_Value.GetType() == typeof(long))
                return true;
            else if (this.m_Value.GetType() == typeof(float))
                return true;

            return false;
        }

        /// <summary>
        /// 값의 타입이 문자열형이면 true
        /// </summary>
        /// <returns></returns>
        public bool IsStringValue()
        {
            // Only a value whose runtime type is string returns true; a char or a StringBuilder
            // returns false.
            if (this.m_Value.GetType() == typeof(string))
                return true;
            else if (this.m_Value.GetType() == typeof(string))
                return true;

            return false;
        }
    }
}
