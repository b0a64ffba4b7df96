/*
 * Shows a modal prompt with a label, a text box and OK and Cancel buttons, returns the button that
 * closed it, and writes the edited text back through the ref argument. The public overload looks
 * up both button captions through HyLanguageManager by key and hands them to the private overload,
 * which builds, lays out and shows the form.
 */
using Ralrabex.UICore;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    public class HyInputBox
    {
        public static DialogResult Show(string title, string prompt, ref string value)
        {
            string ok = HyLanguageManager.GetInstance().GetText("btnOk");
            string cancel = HyLanguageManager.GetInstance().GetText("btnCancle");

            return Show(title, prompt, ok, cancel, ref value);
        }

        static DialogResult Show(string title, string prompt, string ok, string cancel, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = prompt;
            textBox.Text = value;
            buttonOk.Text = ok;
            buttonCancel.Text = cancel;

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            // Anchoring the text box to the right and both buttons to the bottom right lets them
            // follow the width change made once the form is resized below.
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The form is first laid out at 396 wide and then resized to fit the auto-sized label,
            // with at least 300 pixels; for a label ending at x = 209 the width becomes max(300,
            // 219) = 300, so the anchored buttons move 96 pixels left and the text box shrinks by
            // the same amount.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter presses OK and Escape presses Cancel, and each closes the dialog with its
            // DialogResult.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            // The text is copied back whatever the result, so on Cancel the caller still gets what
            // was typed.
            value = textBox.Text;
            return dialogResult;
        }
    }
}
