/*
 * Shows trace messages in a read-only, monospaced text box on a dockable panel. HyStringWriter
 * stamps each line with the time and level, keeps it in its own buffer, and hands it to the owning
 * form. The form's AppendLine and SetTextData move to the UI thread with BeginInvoke when called
 * from another thread. The form registers itself with the editor manager under a fixed name when
 * it is built and unregisters when it is closed; the command, language and refresh callbacks do
 * nothing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;
using Ralrabex.UICore;

namespace Ralrabex.UIs
{
    /// <summary>
    /// The output window ("HyFrmOutput"): the program's trace messages, one a line with their
    /// level. Its text can be read and replaced whole (the runtime data dump saves and restores
    /// it). Messages come through a HyStringWriter, which may be written from any thread.
    /// </summary>
    public class HyFrmOutput : DockContent, IHyFormEditor
    {
        /// <summary>
        /// The key under which HyFormEditorManager finds this window.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrmOutput";

        private readonly TextBox m_Text;

        /// <summary>Writer of the output window: each line goes to the window, on its thread.</summary>
        public class HyStringWriter : StringWriter
        {
            /// <summary>
            /// The form that receives each formatted line.
            /// </summary>
            private readonly HyFrmOutput m_Owner;

            public HyStringWriter(HyFrmOutput owner)
            {
                m_Owner = owner;
            }

            /// <summary>
            /// A new overload, not an override: only calls that pass a TraceLevel reach the window,
            /// while the inherited Write and WriteLine fill the buffer alone. TraceLevel.Warning
            /// with "Low memory" gives "[HH:mm:ss] Warning: Low memory", stamped with the local
            /// time.
            /// </summary>
            public void WriteLine(string strMessage, TraceLevel eLevel)
            {
                string line = string.Format("[{0:HH:mm:ss}] {1}: {2}", DateTime.Now, eLevel, strMessage);
                // The writer's own buffer also keeps every line, for as long as the writer lives.
                base.WriteLine(line);
                m_Owner.AppendLine(line);
            }
        }

        public HyFrmOutput()
        {
            Text = "Output";
            DockAreas = DockAreas.Float | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight;
            ClientSize = new Size(600, 200);
            m_Text = new TextBox();
            m_Text.Multiline = true;
            m_Text.ReadOnly = true;
            m_Text.ScrollBars = ScrollBars.Both;
            m_Text.WordWrap = false;
            m_Text.Dock = DockStyle.Fill;
            m_Text.Font = new Font(FontFamily.GenericMonospace, 9f);
            Controls.Add(m_Text);
            Writer = new HyStringWriter(this);
            RegisterEditor();
            FormClosed += (s, e) => UnRegisterEditor();
        }

        public HyStringWriter Writer { get; private set; }

        public string GetTextData()
        {
            return m_Text.Text;
        }

        public void SetTextData(string strText)
        {
            if (InvokeRequired)
            {
                // Queued to the UI thread, so the call returns before the text changes.
                BeginInvoke(new Action<string>(SetTextData), strText);
                return;
            }
            // Null clears the box.
            m_Text.Text = strText ?? "";
        }

        private void AppendLine(string line)
        {
            // Lines that arrive after the form is disposed are dropped instead of being invoked on
            // a disposed control.
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(AppendLine), line);
                return;
            }
            // AppendText adds to the end without rewriting the existing text.
            m_Text.AppendText(line + Environment.NewLine);
        }

        #region IHyFormEditor
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
        }

        public void RefreshStatus()
        {
        }

        public void RegisterEditor()
        {
            // The name must match the one used in UnRegisterEditor, which runs when the form is
            // closed.
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            // Only the form's background follows the theme.
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
        }

        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
        }
        #endregion
    }
}
