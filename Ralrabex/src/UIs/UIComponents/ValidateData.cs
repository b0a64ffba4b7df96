/*
 * Stores a value with its last accepted predecessor and two ranges, float and int, and checks the
 * value against the range that matches its runtime type. IsValid accepts an in-range value by
 * copying it into OldValue, clamps numbers that overshoot to the nearest bound, and otherwise
 * falls back to OldValue. SetRange and GetDataType map CLR types onto DataTypeEnum to choose the
 * range.
 */
using System;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
	public class ValidateData
	{
		#region Member variables
        

		private fInputRange m_InputRangeFloat;
		private nInputRange m_InputRangeInteger;
		#endregion
		#region Member Property
		public object OldValue { get; set; }
		public object Value { get; set; }
		public fInputRange InputRangeFloat
		{
			get { return m_InputRangeFloat; }
			set { m_InputRangeFloat = value; }
		}
		public nInputRange InputRangeInteger
		{
			get { return m_InputRangeInteger; }
			set { m_InputRangeInteger = value; }
		}
		#endregion

		#region Constructor
		public ValidateData()
		{
			m_InputRangeFloat = new fInputRange();
			m_InputRangeInteger = new nInputRange();
		}

		/// <summary>
		/// Only the integer range is built here; the float range stays null.
		/// </summary>
		public ValidateData(int nMin, int nMax)
		{
			SetRange(nMin, nMax);
		}
		/// <summary>
		/// Only the float range is built here; the integer range stays null.
		/// </summary>
		public ValidateData(float fMin, float fMax)
		{
			SetRange(fMin, fMax);
		}

		#endregion
		#region Member functions
		/// <summary>
		/// Each failed precondition only shows a message box; execution continues into the type
		/// switch.
		/// </summary>
		internal bool IsValid()
		{
            
			if (Value == null){
				MessageBox.Show("ValidateData::IsValid = > Value is empty");
				}
			if (m_InputRangeFloat == null && m_InputRangeInteger == null)
			{
				MessageBox.Show("ValidateData::IsValid = > Range not configured");
			}
			if (OldValue != null && OldValue.GetType() != Value.GetType())
			{
				MessageBox.Show("ValidateData::IsValid => Invalid type");
			}


            // The branch follows Value's runtime type, not any input type set on a control.
            DataTypeEnum dateType = GetDataType(Value.GetType());
            

			switch (dateType)
			{
				case DataTypeEnum.Integer:
					// In range: accept and remember. Out of range: clamp and return false, e.g.
					// range 0 to 100 with Value 150 leaves Value 100 and OldValue 150.
					if (m_InputRangeInteger.Maximum >= (int)Value && m_InputRangeInteger.Minimum <= (int)Value)
					{
						OldValue = Value;
						return true;
					}
					else
					{
						//값의 범위 이상이면 Max, 이하이면 min
						if ((int)Value > m_InputRangeInteger.Maximum)
						{
							OldValue = Value;
							Value = m_InputRangeInteger.Maximum;
						}
						else if ((int)Value < m_InputRangeInteger.Minimum)
						{
							OldValue = Value;
							Value = m_InputRangeInteger.Minimum;
						}
						else
						{
							Value = OldValue != null ? OldValue : null ;
						}
						return false;
					}
				case DataTypeEnum.Single:
					if (m_InputRangeFloat.Maximum >= (float)Value && m_InputRangeFloat.Minimum <= (float)Value)
					{
						OldValue = Value;
						return true;
					}
					else
					{
						if ((float)Value > m_InputRangeFloat.Maximum)
						{
							OldValue = Value;
							Value = m_InputRangeFloat.Maximum;
						}
						else if ((float)Value < m_InputRangeFloat.Minimum)
						{
							OldValue = Value;
							Value = m_InputRangeFloat.Minimum;
						}
						else
						{
							// A NaN fails both comparisons above and reaches this fallback.
							if (OldValue != null)
								Value = (float)Math.Round((float)OldValue, 3); // 부동소수점에 의한 다른값 출력이 되기 때문에 Rounding
							else
								Value = null;
						}
						return false;
					}
				case DataTypeEnum.String:
					// Strings are bounded by length through the integer range, so the default
					// range accepts 0 to 100 characters.
					int nStringLen = ((string)Value).Length;
					if (m_InputRangeInteger.Maximum >= nStringLen && m_InputRangeInteger.Minimum <= nStringLen)
					{
						OldValue = Value;
						return true;
					}
					else 
					{

						Value = OldValue != null ? OldValue : null;
						return false;
					}
				case DataTypeEnum.Unknown:
				default:
					// Types outside the three known groups are rejected and reverted to OldValue.
					Value = OldValue != null ? OldValue : null;
					return false;
				
					
			}
		}

		/// <summary>
		/// Both bounds must share a runtime type, and only float and int bounds are stored:
		/// SetRange(0, 10) sets the integer range, while SetRange(0, 10f) or string bounds throw. A
		/// fresh range object replaces the matching one and leaves the other untouched.
		/// </summary>
		internal void SetRange(object min , object max)
		{
			Type valueType = min.GetType();

			if (valueType != max.GetType()) throw new Exception("ValidateData::SetRange => Type unmatched exception");

			DataTypeEnum enumType = GetDataType(valueType);
			
			switch(enumType)
			{
				
				case DataTypeEnum.Single:
					m_InputRangeFloat = new fInputRange();
					m_InputRangeFloat.Minimum = (float)min;
					m_InputRangeFloat.Maximum = (float)max;
				break;

				case DataTypeEnum.Integer:
					m_InputRangeInteger = new nInputRange();
					m_InputRangeInteger.Minimum = (int)min;
					m_InputRangeInteger.Maximum = (int)max;
				break;

                
				default:
				case DataTypeEnum.Unknown:
					throw new Exception("ValidateData::SetRange => not proper parameter exception");
			}
		}

		/// <summary>
		/// float and double map to Single; int, Int16, UInt16 and UInt32 map to Integer; string
		/// maps to String; anything else, such as long or decimal, maps to Unknown.
		/// </summary>
		internal DataTypeEnum GetDataType(Type valueType)
		{
			DataTypeEnum enumType = DataTypeEnum.Unknown;

			if (valueType == typeof(float) || valueType == typeof(float) || valueType == typeof(Double))
			{
				enumType = DataTypeEnum.Single;
			}
			else if (valueType == typeof(int) || valueType == typeof(Int16) || valueType == typeof(Int32) ||
				valueType == typeof(Int16) || valueType == typeof(UInt16) || valueType == typeof(UInt32) || valueType == typeof(UInt16))
			{
				enumType = DataTypeEnum.Integer;
			}
			else if (valueType == typeof(string) || valueType == typeof(string))
			{
				enumType = DataTypeEnum.String;
			}
			else
			{
				enumType = DataTypeEnum.Unknown;
			}
            
			return enumType;


		}
		#endregion

	}


}
