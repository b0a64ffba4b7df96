/*
 * Read-only event data carrying a result flag and a value; the parameterless constructor leaves
 * Result false and Value null.
 */
using System;

namespace Ralrabex.UIs.UIComponents
{
	public class ValidatingResultArgs : EventArgs
	{
		#region member variables
		private bool m_bResult;
		private object m_value;
		#endregion

		#region member Property
		public bool Result
		{
			get { return m_bResult; }
		}
		public object Value
		{
			get { return m_value; }
		}
		#endregion

		#region  Constructor
		public ValidatingResultArgs()
		{
			
		}
		public ValidatingResultArgs(bool bResult, object value)
		{
			m_bResult = bResult;
			m_value = value;
		}
		#endregion
	}
}
