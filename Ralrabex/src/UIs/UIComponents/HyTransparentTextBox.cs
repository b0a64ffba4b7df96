/*
 * A focusable, scrollable panel that works as a simple text entry: it keeps its own string, edits
 * it from raw key codes in OnKeyDown and paints it itself in OnPaint. Every edit goes through the
 * Text setter, which invalidates, so each keystroke is followed by a repaint. Painting measures
 * the wrapped height of the text and sets AutoScrollMinSize from it, and the Scroll handler
 * repaints at the new AutoScrollPosition. Return or Tab raises TextConfirmed with the current
 * string, and Escape clears it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
	public class HyTransparentTextBox : Panel
	{
		public event System.EventHandler<HyTransparentTextBoxTextConfirmedEArgs> TextConfirmed;

		/// <summary>
		/// Overrides Control.Text with a private field, so the base control's text storage is not
		/// used; any assignment, even of the same value, invalidates and repaints.
		/// </summary>
		public override string Text
		{
			get
			{
				return m_strText;
			}
			set
			{
				m_strText = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Only read in OnPaint; setting it does not invalidate, so a new alignment shows at the
		/// next repaint.
		/// </summary>
		public ContentAlignment TextAlign
		{
			get
			{
				return m_TextAlign;
			}
			set
			{
				m_TextAlign = value;
			}
		}

		private string m_strText = string.Empty;
		private ContentAlignment m_TextAlign = ContentAlignment.MiddleLeft;

		/// <summary>
		/// Selectable plus TabStop let the panel take focus, which it needs in order to receive key
		/// events; AutoScroll with the Scroll handler lets text taller than the panel be scrolled.
		/// </summary>
		public HyTransparentTextBox()
		{
			SetStyle(ControlStyles.Selectable, true);
			TabStop = true;

			DoubleBuffered = true;

			AutoScroll = true;
			VScroll = true;
			Scroll += HyTransparentTextBox_Scroll;
		}

		/// <summary>
		/// Painting is offset by AutoScrollPosition, so after a scroll the whole client area is
		/// redrawn at the new offset.
		/// </summary>
		void HyTransparentTextBox_Scroll(object sender, ScrollEventArgs e)
		{
			Invalidate();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Base handling runs first, so KeyDown subscribers see the key before Text changes.
			base.OnKeyDown(e);


			KeyType kType = VerifyKeyTypes(e.KeyCode);
			// Shift is read here but only consulted for letter keys.
			bool bShiftKeyDown = e.Shift;

			switch (kType)
			{
				case KeyType.ConfirmKey:
					// Raised only when there is a subscriber; the arguments carry this control and
					// Text as it is at that moment, and Text itself is left unchanged.
					if (TextConfirmed != null)
					{
						HyTransparentTextBoxTextConfirmedEArgs evnt = new HyTransparentTextBoxTextConfirmedEArgs(this, Text);

						TextConfirmed(this, evnt);
					}
					break;

				case KeyType.Escape:
					Text = string.Empty;
					break;

				// Delete and Backspace both remove the last character; on empty Text nothing
				// happens.
				case KeyType.DeleteKey:
					{
						if (Text.Length > 0)
						{
							Text = Text.Substring(0, Text.Length - 1);
						}
					}
					break;

				// Keypad codes all lie above the digit row (NumPad0 is greater than D9), so the
				// comparison picks which base to subtract: NumPad7 gives 7 and D3 gives 3, and
				// that int is concatenated as text. Shift is not checked, so Shift+3 still appends
				// 3.
				case KeyType.Numeric:
					// A digit key appends its digit (the key's name is "D1" or "NumPad1").
					Text = Text + (e.KeyCode >= Keys.NumPad0 ? e.KeyCode - Keys.NumPad0 : e.KeyCode - Keys.D0);
					break;

				// KeysConverter turns a letter key's value into its upper-case name, such as "A",
				// which is lowered to "a" without Shift; only Shift, not Caps Lock, decides the
				// case.
				case KeyType.Character:
					{
						KeysConverter conv = new KeysConverter();
						if (bShiftKeyDown)
						{
							Text = Text + conv.ConvertToString(e.KeyValue);
						}
						else
						{
							Text = Text + conv.ConvertToString(e.KeyValue).ToLower();
						}
					}
					break;

				// Of the remaining keys only Space adds text; punctuation and every other key are
				// dropped.
				case KeyType.Others:
					{
						if (e.KeyCode == Keys.Space)
						{
							Text = Text + " ";
						}
					}
					break;

				case KeyType.ArrowKey:
					break;

				default:
					break;
			}//switch
		}

		/// <summary>
		/// Tests run in order and the first match wins; the ranges rely on contiguous Keys values,
		/// so Left..Down covers the four arrow keys and A..Z the letters.
		/// </summary>
		private KeyType VerifyKeyTypes(Keys key)
		{
			if (key == Keys.Return || key == Keys.Tab)
			{
				return KeyType.ConfirmKey;
			}

			if (key == Keys.Escape)
			{
				return KeyType.Escape;
			}

			// Top-row digits and keypad digits both count as numeric.
			if (key >= Keys.D0 && key <= Keys.D9)
			{
				return KeyType.Numeric;
			}

			if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
			{
				return KeyType.Numeric;
			}

			if (key >= Keys.A && key <= Keys.Z)
			{
				return KeyType.Character;
			}

			if (key >= Keys.Left && key <= Keys.Down)
			{
				return KeyType.ArrowKey;
			}

			if (key == Keys.Delete || key == Keys.Back)
			{
				return KeyType.DeleteKey;
			}

			return KeyType.Others;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Graphics g = e.Graphics;
			// The whole client area is cleared, then drawing is shifted by AutoScrollPosition,
			// whose components are zero or negative, so scrolled text moves up.
			g.Clear(BackColor);
			g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);

			StringFormat sfText = new StringFormat();
			sfText.Alignment = StringAlignment.Near;
			sfText.LineAlignment = StringAlignment.Center;

			// The client area less Padding; its width is also the wrap width used when measuring.
			System.Drawing.RectangleF rt = new System.Drawing.RectangleF
			(
				ClientRectangle.X + Padding.Left,
				ClientRectangle.Y + Padding.Top,
				ClientRectangle.Width - Padding.Left - Padding.Right,
				ClientRectangle.Height - Padding.Top - Padding.Bottom
			);

			// With empty Text nothing is drawn and AutoScrollMinSize keeps its previous value.
			if (!string.IsNullOrEmpty(Text))
			{
				// Alignment sets the horizontal and LineAlignment the vertical placement; the
				// defaults set above are those of MiddleLeft.
				switch (TextAlign)
				{
					case ContentAlignment.BottomCenter:
						{
							sfText.Alignment = StringAlignment.Center;
							sfText.LineAlignment = StringAlignment.Far;
						}
						break;

					case ContentAlignment.BottomLeft:
						{
							sfText.Alignment = StringAlignment.Near;
							sfText.LineAlignment = StringAlignment.Far;
						}
						break;

					case ContentAlignment.BottomRight:
						{
							sfText.Alignment = StringAlignment.Far;
							sfText.LineAlignment = StringAlignment.Far;
						}
						break;

					case ContentAlignment.MiddleCenter:
						{
							sfText.Alignment = StringAlignment.Center;
							sfText.LineAlignment = StringAlignment.Center;
						}
						break;

					case ContentAlignment.MiddleLeft:
						{
							sfText.Alignment = StringAlignment.Near;
							sfText.LineAlignment = StringAlignment.Center;
						}
						break;

					case ContentAlignment.MiddleRight:
						{
							sfText.Alignment = StringAlignment.Far;
							sfText.LineAlignment = StringAlignment.Center;
						}
						break;

					case ContentAlignment.TopCenter:
						{
							sfText.Alignment = StringAlignment.Center;
							sfText.LineAlignment = StringAlignment.Near;
						}
						break;

					case ContentAlignment.TopLeft:
						{
							sfText.Alignment = StringAlignment.Near;
							sfText.LineAlignment = StringAlignment.Near;
						}
						break;

					case ContentAlignment.TopRight:
						{
							sfText.Alignment = StringAlignment.Far;
							sfText.LineAlignment = StringAlignment.Near;
						}
						break;
				}

				// If the wrapped text is taller than the rectangle, the rectangle is stretched
				// downward so nothing is clipped, and AutoScrollMinSize of that height turns on
				// scrolling; e.g. text measuring 120 px in a 60 px area is drawn in a 120 px
				// rectangle and the panel scrolls.
				int nRenderingHeight = MeasureTextRenderingHeight(Text, (int)rt.Width);
				if (rt.Height < nRenderingHeight)
				{
					rt.Height = nRenderingHeight;
				}

				g.DrawString(Text, this.Font, new SolidBrush(this.ForeColor), rt, sfText);
				AutoScrollMinSize = new System.Drawing.Size(0, nRenderingHeight);
			}
		}

		/// <summary>
		/// Uses a temporary Graphics on the window handle, so the handle must exist; MeasureString
		/// wraps at nWidth and the float height is truncated to int.
		/// </summary>
		int MeasureTextRenderingHeight(string strText, int nWidth)
		{
			SizeF sizeStrIndex = new SizeF();
			using (Graphics g = Graphics.FromHwnd(Handle))
			{
				sizeStrIndex = g.MeasureString(strText, Font, nWidth);
			}//using (Graphics g = Graphics.FromHwnd(Handle))
			return (int)sizeStrIndex.Height;
		}

		protected override void OnResize(System.EventArgs eventargs)
		{
			base.OnResize(eventargs);
		}
	}

	/// <summary>
	/// Event data for TextConfirmed, holding the sending control and the confirmed string; the
	/// parameterless constructor leaves Sender null and Text empty.
	/// </summary>
	public class HyTransparentTextBoxTextConfirmedEArgs : System.EventArgs
	{
		private object m_Sender;
		public object Sender
		{
			get
			{
				return m_Sender;
			}
		}

		public string Text
		{
			get
			{
				return m_strText;
			}
		}

		private string m_strText = string.Empty;

		public HyTransparentTextBoxTextConfirmedEArgs()
			: base()
		{
		}

		public HyTransparentTextBoxTextConfirmedEArgs(object sender, string strText)
			: base()
		{
			m_Sender = sender;
			m_strText = strText;
		}
	}
}
