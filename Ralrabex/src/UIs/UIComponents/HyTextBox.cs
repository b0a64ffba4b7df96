/*
 * A WinForms text box that edits one typed value, integer, float or string, held in a
 * ValidateData. Up and Down step numbers, and float input is cut to a set number of fraction
 * digits while typing. Input is committed on Enter, Tab, Escape, loss of focus or an external
 * call. Key presses go from OnKeyDown into HandleKeyInput, which sorts the key with VerifyKeyTypes
 * and parses Text with ParseText to keep m_ValidateData.Value in step with the visible text. A
 * commit resets the colors, hides the caret, strips non-numeric characters for numeric types and
 * raises ValidationComplete with the parsed value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
namespace Ralrabex.UIs.UIComponents
{
	public class HyTextBox : TextBox
	{
		#region Member variables

		/// <summary>
		/// Background set when the comma key is pressed; it stays until the next commit resets the
		/// background.
		/// </summary>
		private Color m_InvalidColor = Color.Red;
		private Color m_ValidColor = Color.Yellow;
		/// <summary>
		/// Resting background, applied in the constructor and restored on every commit.
		/// </summary>
		private Color m_DefaultBackColor = Color.FromArgb(88,89,91);
		private Color m_TempForeColor = Color.Empty;
		/// <summary>
		/// Number of fraction digits kept for Single input; 0 turns truncation off everywhere it is
		/// checked.
		/// </summary>
		private int m_nDeciamlPlace;
		/// <summary>
		/// Used twice: as the Up/Down increment, and, truncated to int, as the grid that ParseText
		/// snaps integer input to.
		/// </summary>
		private float m_fStep;
		private DataTypeEnum m_InputType;
		private bool m_bForeColorChnaged;
		/// <summary>
		/// Holds the current and previous parsed value plus both ranges; assigned only in the
		/// constructor.
		/// </summary>
		private ValidateData m_ValidateData;
		#endregion

		#region Win32 API
		/// <summary>
		/// Win32 caret calls on this control's window handle: the caret is hidden on commit and
		/// shown again on the next typing key.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern bool HideCaret(IntPtr hWnd);
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern bool ShowCaret(IntPtr hWnd);
		#endregion
        
		#region Event handler

		/// <summary>
		/// Raised on every commit with Result set to true and the value parsed from the cleaned
		/// text; arrow and editing keys do not raise it.
		/// </summary>
		public event EventHandler<ValidatingResultArgs> ValidationComplete;


		#endregion


		#region Member functions
		/// <summary>
		/// Falls back to the live ForeColor while nothing is stored (Color.Empty), so restoring it
		/// on commit then leaves the color unchanged.
		/// </summary>
		private Color TempForeColor
		{
			get
			{
				if (m_TempForeColor == Color.Empty)
					return this.ForeColor;
				else
					return m_TempForeColor;
			}
			set
			{
				m_TempForeColor = value;
			}
		}
		#endregion
        
		#region Custom properties
		/// <summary>
		/// Selects how text is parsed and which range Minimum and Maximum address; set it before
		/// those two, since they read it to pick the range.
		/// </summary>
		[Category("CustomProperty")]
		public DataTypeEnum AssignInputType
		{
			get { return m_InputType; }
			set
			{
				m_InputType = value;
			}
		}
        
		[Category("CustomProperty")]
		public Color DefaultBackColor
		{
			get { return m_DefaultBackColor; }
			set
			{
				m_DefaultBackColor = value;
			}
		}
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				
					// Once the background is Transparent, every later assignment, including the
					// commit reset, is ignored.
					if (this.BackColor == Color.Transparent)
						return;
	
				base.BackColor = value;
			}
		}

		[Category("CustomProperty")]
		public int DecimalPlace
		{
			get { return m_nDeciamlPlace; }
			set { m_nDeciamlPlace = value; }
		}

		/// <summary>
		/// Single reads and writes the float range; every other type uses the integer range, where
		/// the setter truncates, e.g. 2.7 becomes 2. For String that range bounds the text length
		/// in ValidateData.IsValid.
		/// </summary>
		[Category("CustomProperty")]
		public float Minimum
		{
			get
			{
				switch (m_InputType)
				{
					
					case DataTypeEnum.Integer:
						return m_ValidateData.InputRangeInteger.Minimum;
					case DataTypeEnum.Single:
						return m_ValidateData.InputRangeFloat.Minimum;
					case DataTypeEnum.String:
						return m_ValidateData.InputRangeInteger.Minimum;
					case DataTypeEnum.Unknown:
						return m_ValidateData.InputRangeInteger.Minimum;
					default:
						return m_ValidateData.InputRangeInteger.Minimum;
				}
			}
			set
			{
				switch (m_InputType)
				{
					case DataTypeEnum.Integer:
						m_ValidateData.InputRangeInteger.Minimum =(int) value;
						break;
					case DataTypeEnum.Single:
						m_ValidateData.InputRangeFloat.Minimum = (float)value;
						break;
					case DataTypeEnum.String:
						m_ValidateData.InputRangeInteger.Minimum = (int)value;
						break;
					case DataTypeEnum.Unknown:
						m_ValidateData.InputRangeInteger.Minimum = (int)value;
						break;
					default:
						m_ValidateData.InputRangeInteger.Minimum = (int)value;
						break;
				}
			}
		}
		[Category("CustomProperty")]
		public string DefaultValue
		{
			// Lazily seeds Value and OldValue with a zero or empty string that matches the input
			// type, then formats Value.
			get
			{
				if (m_ValidateData.Value == null)
				{
					switch (AssignInputType)
					{
						case DataTypeEnum.Integer:
							m_ValidateData.Value = (int)0;
							m_ValidateData.OldValue = (int)0;
							break;
						case DataTypeEnum.Single:
							m_ValidateData.Value = (float)0;
							m_ValidateData.OldValue = (float)0;
							break;
						case DataTypeEnum.String:
							m_ValidateData.Value = "";
							m_ValidateData.OldValue = "";
							break;
						case DataTypeEnum.Unknown:
							m_ValidateData.Value = "";
							m_ValidateData.OldValue = "";
							break;
						default:
							break;
					}
					
				}

				return m_ValidateData.Value.ToString();
			}
			// Stores the parsed value as both current and previous value, then shows the raw
			// string; a failed parse stores 0, so "abc" on an Integer box keeps "abc" in Text but
			// 0 in Value.
			set
			{
				DataTypeEnum eType = m_InputType;

				switch (eType)
				{
					case DataTypeEnum.Integer:
						int Intg = 0;
						
						int.TryParse(value , out Intg);
						m_ValidateData.Value = (int)Intg;
						m_ValidateData.OldValue =(int) Intg;
					break;

					case DataTypeEnum.Single:
					float Intf = 0;
					
					float.TryParse(value, out Intf);
					m_ValidateData.Value =(float) Intf;
					m_ValidateData.OldValue = (float)Intf;
					break;

					case DataTypeEnum.String:
					m_ValidateData.Value = value;
					m_ValidateData.OldValue = value;
					break;

					case DataTypeEnum.Unknown:
					m_ValidateData.Value = value;
					m_ValidateData.OldValue = value;
					break;

				}
				this.Text = value;
			}
		}

		/// <summary>
		/// Routed exactly like Minimum; the ranges default to 0 through 100.
		/// </summary>
		[Category("CustomProperty")]
		public float Maximum
		{
			get {
				switch (m_InputType)
				{

					case DataTypeEnum.Integer:
						return m_ValidateData.InputRangeInteger.Maximum;
					case DataTypeEnum.Single:
						return m_ValidateData.InputRangeFloat.Maximum;
					case DataTypeEnum.String:
						return m_ValidateData.InputRangeInteger.Maximum;
					case DataTypeEnum.Unknown:
						return m_ValidateData.InputRangeInteger.Maximum;
					default:
						return m_ValidateData.InputRangeInteger.Maximum;
				}
			}
			
			set 
			{
				switch (m_InputType)
				{
					case DataTypeEnum.Integer:
						m_ValidateData.InputRangeInteger.Maximum = (int)value;
						break;
					case DataTypeEnum.Single:
						m_ValidateData.InputRangeFloat.Maximum =(float) value;
						break;
					case DataTypeEnum.String:
						m_ValidateData.InputRangeInteger.Maximum = (int)value;
						break;
					case DataTypeEnum.Unknown:
						m_ValidateData.InputRangeInteger.Maximum = (int)value;
						break;
					default:
						m_ValidateData.InputRangeInteger.Maximum = (int)value;
						break;
				}
			
			}
		}

		[Category("CustomProperty")]
		public Color InvalidColor
		{
			get { return m_InvalidColor; }
			set { m_InvalidColor = value; }
		}

		[Category("CustomProperty")]
		public Color ValidColor
		{
			get { return m_ValidColor; }
			set { m_ValidColor = value; }
		}

		[Category("CustomProperty")]
		public float Step
		{
			get { return m_fStep; }
			set { m_fStep = value; }
		}

		/// <summary>
		/// Shown in the designer with a false default; the behavior is the base TextBox's.
		/// </summary>
		[DefaultValue(false)]
		[Browsable(true)]
		public override bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			    
			}
		}
        
		#endregion

		#region Constructor

		public HyTextBox()
		{
			// This style must be set before any Transparent BackColor is assigned, because
			// WinForms rejects transparent backgrounds on controls without it.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_ValidateData = new ValidateData();
			this.BackColor = m_DefaultBackColor;
			this.ForeColor = Color.White;
			this.BorderStyle = BorderStyle.FixedSingle;
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Lets a container commit pending input as if Enter were pressed.
		/// </summary>
		public void OnScrollChangedOnListView()
		{
			
			HandleKeyInput(Keys.Enter);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			// Leaving the box commits like Enter, so changing focus also finishes an edit.
			HandleKeyInput(Keys.Enter);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// HandleKeyInput runs before base.OnKeyDown so KeyDown subscribers see the Handled
			// flag; only Up and Down set it.
			e.Handled = HandleKeyInput(e.KeyCode);
			base.OnKeyDown(e);

			


		}

		#endregion
		#region Member functions

		/// <summary>
		/// Branches on the key class: commit keys finish editing and raise ValidationComplete,
		/// Up/Down step the value, Others only recolor on a comma, and typing keys show the caret
		/// and trim fraction digits. Arrow, delete and typing keys end by reparsing Text into
		/// Value. Returns true only for Up and Down.
		/// </summary>
		private bool HandleKeyInput(Keys keyCode)
		{
			bool bHandled = false;
			// The first key press seeds Value and OldValue from the text already shown, so that
			// text becomes the baseline.
			if(m_ValidateData.Value == null)
			DefaultValue = this.Text;
			KeyType keyType = VerifyKeyTypes(keyCode);

			// Enter, Tab and Escape take the same path; Escape does not bring back an earlier
			// value here.
			if (keyType == KeyType.ConfirmKey ||keyType == KeyType.Escape)
			{
				BackColor = m_DefaultBackColor;

				if (m_bForeColorChnaged == true)
				{
					this.ForeColor = TempForeColor;
					m_bForeColorChnaged = false;
				}

				HideCaret(this.Handle);
				// Strip stray characters before parsing, so "12a" commits as 12 rather than the 0
				// a failed parse would give.
				CheckValidationNumber();
				object value = ParseText(m_InputType, this.Text);
				ValidatingResultArgs result = new ValidatingResultArgs(true, value);

				if (ValidationComplete != null)
				{
					ValidationComplete(this, result);
				}
				
				return bHandled;
			}

			if (keyType == KeyType.ArrowKey)
			{
				// Start from the parsed text so manual edits count; integer text is also snapped
				// to Step here, e.g. "17" with Step 5 parses as 15 and Up then shows 20.
				m_ValidateData.Value = ParseText(m_InputType, this.Text);
				switch(keyCode)
				{ 
					case Keys.Up:
						if (m_InputType == DataTypeEnum.Integer)
						{
							// Step is truncated to int, so a Step of 0.5 on an integer box adds 0.
							// The value is the visible text, parsed just above.
							int Intout = (int)m_ValidateData.Value + (int)m_fStep;
							this.Text = Intout.ToString();
						}
						else if (m_InputType == DataTypeEnum.Single)
						{
							float Intout = (float)m_ValidateData.Value + (float)m_fStep;
							// Round to three places so float representation noise from the
							// addition does not show in the text.
							Intout = (float) Math.Round(Intout,3);
							this.Text = Intout.ToString();
						}
						bHandled = true;
					break;
					case Keys.Down:
						if (m_InputType == DataTypeEnum.Integer)
						{
							int Intout = (int)m_ValidateData.Value - (int)m_fStep;
							this.Text = Intout.ToString();
						}
						else if (m_InputType == DataTypeEnum.Single)
						{
							float Intout = (float)m_ValidateData.Value - (float)m_fStep;

							Intout = (float)Math.Round(Intout, 3);
							this.Text = Intout.ToString();
						}
						bHandled = true;
					break;
				 }
			}
			else if (keyType == KeyType.Others)
			{
				// A comma is not accepted as a decimal separator: it flags the box with
				// InvalidColor and returns before reparsing.
				if (keyCode == Keys.Oemcomma)
				{
					BackColor = m_InvalidColor;
				}
				return bHandled;
			}
			else if (keyType != KeyType.DeleteKey)
			{
				ShowCaret(this.Handle);
				if (DecimalPlace != 0)
				{
					// KeyDown fires before the key's character reaches Text, so this trims earlier
					// input; OnKeyUp trims again once the digit has arrived.
					TrimDecimalPlaceKeepCaret();
				}
			}

		

			m_ValidateData.Value = ParseText(m_InputType, this.Text);
			return bHandled;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			// The new digit is now in Text, so an extra fraction digit is cut, e.g. with
			// DecimalPlace 2, typing 5 after "1.23" leaves "1.23".
			if (DecimalPlace != 0 && VerifyKeyTypes(e.KeyCode) == KeyType.Numeric)
				TrimDecimalPlaceKeepCaret();
		}

		/// <summary>
		/// Assigning Text moves the caret to the start, so the saved position is restored, clamped
		/// to the shorter text.
		/// </summary>
		private void TrimDecimalPlaceKeepCaret()
		{
			string strTrimmed = TrimOutOfDeciamlPlaceString(this.Text, DecimalPlace);
			if (strTrimmed == this.Text)
				return;
			int nCaret = this.SelectionStart;
			this.Text = strTrimmed;
			this.SelectionStart = Math.Min(nCaret, strTrimmed.Length);
		}

		/// <summary>
		/// Keeps only digits, '.', '+' and '-' for numeric types, e.g. "1,5 mm" becomes "15".
		/// </summary>
		public void CheckValidationNumber()
		{
			if (m_InputType == DataTypeEnum.Integer ||  m_InputType == DataTypeEnum.Single)
				this.Text = System.Text.RegularExpressions.Regex.Replace(this.Text, @"[^\d.+-]", "");
		
		}

		/// <summary>
		/// Truncates, never rounds, the fraction of Single text to nDecimalPlace digits: "3.14159"
		/// with 2 gives "3.14". Text without exactly one dot, and every other input type, comes
		/// back unchanged.
		/// </summary>
		private string TrimOutOfDeciamlPlaceString(string strText, int nDecimalPlace)
		{
			string[] strDecimalPlace = null;
			string strReturn = strText;
			switch (AssignInputType)
			{
				case DataTypeEnum.Single:
					
					strDecimalPlace = strText.Split('.');

					if (strDecimalPlace != null && strDecimalPlace.Length == 2 && nDecimalPlace != 0)
					{
						//소숫점자리가 넘어가면 숫자 자르기
						if (strDecimalPlace[1].Length > nDecimalPlace)
						{
							strDecimalPlace[1] = strDecimalPlace[1].Substring(0, nDecimalPlace);
						}

						strReturn = strDecimalPlace[0] + "." + strDecimalPlace[1];
					}
					break;
				case DataTypeEnum.Integer:
					break;
				case DataTypeEnum.String:
					break;
				case DataTypeEnum.Unknown:
					break; 
			}

			return strReturn;
		}

		/// <summary>
		/// Keys.Left through Keys.Down are the four arrow keys; Enter and Tab both count as
		/// confirm. Period, comma, minus and other punctuation fall to Others.
		/// </summary>
		private KeyType VerifyKeyTypes(Keys key)
		{
			if (key == Keys.Return || key == Keys.Tab)
				return KeyType.ConfirmKey;
			if (key == Keys.Escape)
				return KeyType.Escape;
			if ((key >= Keys.D0 && key <= Keys.D9))
				return KeyType.Numeric;
			if ((key >= Keys.NumPad0 && key <= Keys.NumPad9))
				return KeyType.Numeric;
			if ((key >= Keys.A && key <= Keys.Z))
				return KeyType.Character;
			if ((key >= Keys.Left && key <= Keys.Down))
				return KeyType.ArrowKey;
			if (key == Keys.Delete || key == Keys.Back)
				return KeyType.DeleteKey;


			return KeyType.Others;
		}

		/// <summary>
		/// Failed parses give 0. Integer results are truncated toward zero to a multiple of
		/// (int)Step, e.g. "17" gives 15 and "-17" gives -15 with Step 5, while a Step whose
		/// integer part is 0 leaves them as typed. Strings come back trimmed.
		/// </summary>
		private object ParseText(DataTypeEnum enumType,string strValueText)
		{
			switch (enumType)
			{
				case DataTypeEnum.Integer:
					int _int = 0;
					int.TryParse(strValueText, out _int);
					
					if ((int)Step != 0) _int = (_int / (int)Step * (int)Step);

					return _int;
				case DataTypeEnum.Single:
					float _float = 0.0f;

					float.TryParse(strValueText, out _float);
					return _float;
				case DataTypeEnum.String:
					return strValueText.Trim();
				case DataTypeEnum.Unknown:
				default:
					return strValueText.Trim();
			}
		}
		#endregion

		#region Initialize components

		/// <summary>
		/// Caps the height at 32 pixels; the 0 width in MaximumSize means no width limit.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// HyTextBox
			this.MaximumSize = new System.Drawing.Size(0, 32);
			this.Size = new System.Drawing.Size(0, 32);
			this.ResumeLayout(false);

		}

		#endregion

	}
}
