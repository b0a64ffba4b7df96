using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// The program's message box: a title, an optional system icon, the message (or, for the
    /// input form, a prompt and a text box) and the buttons of a MessageBoxButtons choice.
    /// </summary>
    public class HyFrmCommonMessageBox : Form
    {
        private readonly Label m_Message;
        private readonly TextBox m_Input;
        private readonly FlowLayoutPanel m_Buttons;

        /// <summary>
        /// A null input marks the forms without a text box.
        /// </summary>
        public HyFrmCommonMessageBox(string strTitle, string strMessage, MessageBoxButtons buttonType, MessageBoxIcon iconType)
            : this(strTitle, strMessage, ContentAlignment.MiddleLeft, buttonType, iconType, null)
        {
        }

        public HyFrmCommonMessageBox(string strTitle, string strMessage, ContentAlignment messageAlign, MessageBoxButtons buttonType, MessageBoxIcon iconType)
            : this(strTitle, strMessage, messageAlign, buttonType, iconType, null)
        {
        }

        /// <summary>Input form: the text box starts with buff; OK and Cancel.</summary>
        public HyFrmCommonMessageBox(string strTitle, string strMessage, string buff, MessageBoxIcon iconType)
            : this(strTitle, strMessage, ContentAlignment.MiddleLeft, MessageBoxButtons.OKCancel, iconType, buff ?? "")
        {
        }

        private HyFrmCommonMessageBox(string strTitle, string strMessage, ContentAlignment messageAlign, MessageBoxButtons buttonType, MessageBoxIcon iconType, string input)
        {
            Text = strTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // The input form is 20 pixels taller to fit the text box.
            ClientSize = new Size(380, input == null ? 150 : 170);

            m_Buttons = new FlowLayoutPanel();
            m_Buttons.FlowDirection = FlowDirection.RightToLeft;
            m_Buttons.Dock = DockStyle.Bottom;
            m_Buttons.Height = 40;
            m_Buttons.Padding = new Padding(6);

            Icon systemIcon = ToSystemIcon(iconType);
            int left = 12;
            if (systemIcon != null)
            {
                PictureBox picture = new PictureBox();
                picture.Image = systemIcon.ToBitmap();
                picture.SizeMode = PictureBoxSizeMode.AutoSize;
                picture.Location = new Point(12, 20);
                Controls.Add(picture);
                // The message and text box start right of the icon instead of at 12.
                left = 56;
            }

            m_Message = new Label();
            m_Message.Text = strMessage;
            m_Message.TextAlign = messageAlign;
            m_Message.Location = new Point(left, 12);
            // The message fills the width less the margins: with an icon, 380 - 56 - 12 = 312.
            m_Message.Size = new Size(ClientSize.Width - left - 12, input == null ? 90 : 50);
            Controls.Add(m_Message);

            if (input != null)
            {
                m_Input = new TextBox();
                m_Input.Text = input;
                m_Input.Location = new Point(left, 70);
                m_Input.Width = ClientSize.Width - left - 12;
                Controls.Add(m_Input);
            }

            Controls.Add(m_Buttons);
            switch (buttonType)
            {
                case MessageBoxButtons.OKCancel: AddButtons(DialogResult.OK, DialogResult.Cancel); break;
                case MessageBoxButtons.YesNo: AddButtons(DialogResult.Yes, DialogResult.No); break;
                case MessageBoxButtons.YesNoCancel: AddButtons(DialogResult.Yes, DialogResult.No, DialogResult.Cancel); break;
                case MessageBoxButtons.RetryCancel: AddButtons(DialogResult.Retry, DialogResult.Cancel); break;
                case MessageBoxButtons.AbortRetryIgnore: AddButtons(DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore); break;
                // Any other choice gets a single OK button.
                default: AddButtons(DialogResult.OK); break;
            }
        }

        /// <summary>The text of the input form, or "" for the other forms.</summary>
        public string InputText
        {
            get { return m_Input == null ? "" : m_Input.Text; }
        }

        private void AddButtons(params DialogResult[] results)
        {
            // The flow runs right to left, so the last button is added first.
            for (int i = results.Length - 1; i >= 0; i--)
            {
                Button button = new Button();
                // The button text is the enum name, such as "OK" or "Retry".
                button.Text = results[i].ToString();
                button.DialogResult = results[i];
                m_Buttons.Controls.Add(button);
                // The first result in the list is the Enter key's button.
                if (i == 0) AcceptButton = button;
                // Esc triggers a Cancel or No button. When both are present, the one earlier in
                // results ends up set, since the loop runs backwards.
                if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No) CancelButton = button;
            }
        }

        private static Icon ToSystemIcon(MessageBoxIcon iconType)
        {
            switch (iconType)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                // None and other values show no picture, and the message starts at 12.
                default: return null;
            }
        }

        /// <summary>Shows the input form; on OK, buff receives the text typed.</summary>
        public DialogResult Show(ref string buff)
        {
            DialogResult result = ShowDialog();
            if (result == DialogResult.OK)
            {
                // On Cancel or Esc, buff keeps its value.
                buff = InputText;
            }
            return result;
        }
    }
}
