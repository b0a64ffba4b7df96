/*
 * Static helpers that build an HyFrmCommonMessageBox from a title, message, buttons, icon and
 * optional text alignment, show it modally and return its DialogResult. Overloads without a title
 * pass the fixed title "Ralrabex4", and those without an icon pass MessageBoxIcon.None. The _Sync
 * variants show the form on a new STA thread and block the caller until it closes, handing the
 * result back through a MessageBoxState. The input variant passes buff by reference into the form.
 */
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
namespace Ralrabex.UIs.UIComponents
{
    class HyCommomMessageBox
    {
        /// <summary>
        /// 自定义弹窗，参数为提示内容和提示框类型。
        /// </summary>
        public static DialogResult ShowNormalMessageBox(string strMessage, MessageBoxButtons buttonType, bool TopMost = true)
        {
            // Forwards to the five-argument overload with no icon and the fixed title.
            return ShowNormalMessageBox(MessageBoxIcon.None, "Ralrabex4", strMessage, buttonType, TopMost);
        }
        /// <summary>
        /// 自定义弹窗，参数为提示内容和提示框类型。
        /// </summary>
        public static DialogResult ShowNormalMessageBox(MessageBoxIcon iconType, string strMessage, MessageBoxButtons buttonType, bool TopMost = true)
        {
            // Keeps the caller's icon but still uses the fixed title.
            return ShowNormalMessageBox(iconType, "Ralrabex4", strMessage, buttonType, TopMost);
        }

        /// <summary>
        /// 自定义弹窗，参数为提示内容和提示框类型。
        /// </summary>
        public static DialogResult ShowNormalMessageBox(string strTitle, string strMessage, MessageBoxButtons buttonType, bool TopMost = true)
        {
            return new HyFrmCommonMessageBox(strTitle, strMessage, buttonType, MessageBoxIcon.None) { TopMost = TopMost }.ShowDialog();
        }
        public static DialogResult ShowNormalMessageBox_Sync(string strTitle, string strMessage, MessageBoxButtons buttonType, bool TopMost = true)
        {
            HyFrmCommonMessageBox form = new HyFrmCommonMessageBox(strTitle, strMessage, buttonType, MessageBoxIcon.None);
            form.TopMost = TopMost;
            MessageBoxState state = new MessageBoxState { dialog = form };
            // A fresh thread is created for each call, so every dialog gets its own message loop.
            Thread thread = new Thread(new ThreadStart(state.ThreadProcShowDialog));
            // WinForms dialogs expect a single-threaded apartment, and this must be set before
            // Start or it has no effect.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join blocks the calling thread until the dialog closes, so state.result is already
            // written when it is read; the caller's own message loop does not pump during this
            // wait.
            thread.Join();
            return state.result;
        }

        /// <summary>
        /// Moves the form into the worker thread and the result back out; each call creates its own
        /// instance, so concurrent calls share nothing.
        /// </summary>
        public class MessageBoxState
        {
            public DialogResult result;       //记录返回值  
            public HyFrmCommonMessageBox dialog;    //要显示的对话框  
            public void ThreadProcShowDialog()
            {
                // Runs on the worker thread; ShowDialog pumps messages there until the form
                // closes.
                result = dialog.ShowDialog();
            } //end ThreadProcShowDialog  
        }//end class MessageBoxState 


        /// <summary>
        /// 自定义弹窗，参数为提示内容和提示框类型。
        /// </summary>
        public static DialogResult ShowNormalMessageBox(MessageBoxIcon iconType, string strTitle, string strMessage, MessageBoxButtons buttonType, bool TopMost = true)
        {
            return new HyFrmCommonMessageBox(strTitle, strMessage, buttonType, iconType) { TopMost = TopMost }.ShowDialog();
        }

        /// <summary>
        /// Same flow as the icon-less _Sync overload, passing the caller's icon instead of None.
        /// </summary>
        public static DialogResult ShowNormalMessageBox_Sync(MessageBoxIcon iconType, string strTitle, string strMessage, MessageBoxButtons buttonType, bool TopMost = true)
        {
            HyFrmCommonMessageBox form = new HyFrmCommonMessageBox(strTitle, strMessage, buttonType, iconType);
            form.TopMost = TopMost;
            MessageBoxState state = new MessageBoxState { dialog = form };
            Thread thread = new Thread(new ThreadStart(state.ThreadProcShowDialog));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return state.result;
        }
       

        /// <summary>
        /// The only overload that passes a ContentAlignment for the message text to the form.
        /// </summary>
        public static DialogResult ShowNormalMessageBox(MessageBoxIcon iconType, string strTitle, string strMessage, ContentAlignment messageAlign, MessageBoxButtons buttonType, bool TopMost = true)
        {
            return new HyFrmCommonMessageBox(strTitle, strMessage, messageAlign, buttonType, iconType) { TopMost = TopMost }.ShowDialog();
        }
        public static DialogResult ShowInputMessageBox(string strTitle, string strMessage, ref string buff)
        {
            HyFrmCommonMessageBox hyFrmCommonMessageBox = new HyFrmCommonMessageBox(strTitle, strMessage, buff, MessageBoxIcon.None);
            // buff is handed on by reference, so when Show returns, the caller's variable holds
            // whatever the form assigned to it.
            return hyFrmCommonMessageBox.Show(ref buff);
        }
    }
}
