/*
 * A composite control that sets a plain TextBox and a HyImageButton side by side, exposes their
 * texts, and forwards the button's click as ButtonClicked with this control as sender. Both
 * children are created and added in the constructor, then laid out at once and again on every
 * resize.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;


namespace Ralrabex.UIs.UIComponents
{
	public class HyTextWithImageButton : UserControl
	{
		#region Member variables
		private TextBox m_TextBox;
		private HyImageButton m_ImageButton;
		#endregion

		#region Event handlers
		public event EventHandler ButtonClicked;
		#endregion

		#region Member function
		/// <summary>
		/// Reads and writes the inner TextBox, not the UserControl's own Text.
		/// </summary>
		public string Text
		{
			get { return m_TextBox.Text; }
			set { m_TextBox.Text = value; }
		}
		public string ButtonText
		{
			get { return m_ImageButton.Text; }
			set { m_ImageButton.Text = value; }
		}
		public TextBox TextControl
		{
			get { return m_TextBox; }
			set { m_TextBox = value; }
		}
		public HyImageButton ImageButton
		{
			get { return m_ImageButton; }
			set { m_ImageButton = value; }
		}
		#endregion
		#region Constructor
		public HyTextWithImageButton()
		{

			m_TextBox = new TextBox();
			m_ImageButton = new HyImageButton();
			this.Controls.Add(m_TextBox);
			this.Controls.Add(m_ImageButton);
			// Uses the size at construction time and is re-run whenever the control is resized.
			CalculateControlSize();
			this.Resize += delegate { CalculateControlSize(); };

			m_ImageButton.Click +=new EventHandler(m_ImageButton_Click);




		}
		#endregion

		#region Event handler
		/// <summary>
		/// Re-raised with this control as sender, so subscribers get the composite rather than the
		/// inner button.
		/// </summary>
		void m_ImageButton_Click(object sender, EventArgs e)
		{
			
			if (ButtonClicked != null)
			{
				ButtonClicked(this, EventArgs.Empty);
			}
		}
		#endregion
		#region Member functions
		/// <summary>
		/// The text box takes the left two thirds and the button the rest; integer division can
		/// drop a pixel, e.g. width 100 gives a 66-wide box and a 33-wide button at x 66.
		/// </summary>
		public void CalculateControlSize()
		{
			m_TextBox.Location = new Point(0, 0);
			m_TextBox.Width = (2 * this.Width / 3);
			m_TextBox.Height = this.Height;

			m_ImageButton.Location = new Point(2 * this.Width / 3, 0);
			m_ImageButton.Width = (this.Width / 3);
			m_ImageButton.Height = this.Height;
		}
		#endregion

	}
}
