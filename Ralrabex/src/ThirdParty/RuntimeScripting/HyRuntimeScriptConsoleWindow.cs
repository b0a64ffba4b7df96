/*
 * A borderless, semi-transparent console form. Text confirmed in the bottom input box is echoed
 * into the upper console box, parsed into commands, given ids and run on the shared script engine.
 * The engine's echo event then appends one "[id] name" line per command. The constructor sets the
 * engine reference first, then builds the controls, then hooks up the events. Ctrl key
 * combinations go to the shortcut manager, and a close by the user only hides the form, so the
 * same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Ralrabex.UICore;
using Ralrabex.ThirdParty.Util;

using Ralrabex.UIs.UIComponents;

namespace Ralrabex.ThirdParty.RuntimeScripting
{
    /// <summary>
    /// Console Window Class
    /// </summary>
    public class HyRuntimeScriptConsoleWindow : Form
    {
        public event EventHandler<HyRuntimeScriptConsoleCommandEArgs> ExecuteCommand;

        private Stack<string> m_InputString = null;
        private HyTransparentTextBox m_ConsoleTextBox = null;
        private HyTransparentTextBox m_InputTextBox = null;
        private HyRuntimeScriptEngine m_RuntimeEngine = null;

        public HyRuntimeScriptConsoleWindow()
        {
            // The order matters: RegisterEvents subscribes to m_RuntimeEngine, which InitVariables
            // sets, and its handlers use the text boxes that InitWindowsStyle creates.
            InitVariables();
            InitWindowsStyle();
            RegisterEvents();
        }

        private void InitVariables()
        {
            m_InputString = new Stack<string>();
            m_RuntimeEngine = HyRuntimeScriptEngine.GetInstance();
        }

        private void InitWindowsStyle()
        {
            InitUserInterface();
        }

        private void InitUserInterface()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowIcon = false;
            // With BackColor and TransparencyKey both black, bare form background is drawn
            // see-through, and the whole form is shown at 60% opacity.
            this.Opacity = 0.6;
            this.TransparencyKey = System.Drawing.Color.Black;
            this.BackColor = System.Drawing.Color.Black;
            this.StartPosition = FormStartPosition.CenterScreen;
            // The input box holds the focus: the window sees the keys first, for its KeyDown.
            this.KeyPreview = true;

            m_InputTextBox = new HyTransparentTextBox();
            m_InputTextBox.Margin = new Padding(0);
            m_InputTextBox.Padding = new Padding(2);
            m_InputTextBox.Dock = DockStyle.Bottom;
            m_InputTextBox.BorderStyle = BorderStyle.FixedSingle;
            // An alpha of 80 out of 255 gives the boxes a partly transparent dark fill.
            m_InputTextBox.BackColor = System.Drawing.Color.FromArgb(80, 10, 10, 10);
            m_InputTextBox.ForeColor = System.Drawing.Color.Yellow;
            m_InputTextBox.Font = this.Font;
            m_InputTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            m_InputTextBox.TextConfirmed += new EventHandler<HyTransparentTextBoxTextConfirmedEArgs>(m_InputTextBox_TextConfirmed);
            this.Controls.Add(m_InputTextBox);

            m_ConsoleTextBox = new HyTransparentTextBox();
            m_ConsoleTextBox.Margin = new Padding(0);
            m_ConsoleTextBox.Padding = new Padding(10);
            m_ConsoleTextBox.BackColor = System.Drawing.Color.FromArgb(80, 10, 10, 10);
            m_ConsoleTextBox.ForeColor = System.Drawing.Color.Yellow;
            m_ConsoleTextBox.Dock = DockStyle.Top;
            // Fills the rest of the form above the input box, less a 2-pixel gap; Resize
            // recomputes this height.
            m_ConsoleTextBox.Height = this.Height - m_InputTextBox.Height - 2;
            m_ConsoleTextBox.BorderStyle = BorderStyle.None;
            m_ConsoleTextBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.Controls.Add(m_ConsoleTextBox);
        }

        /// <summary>
        /// Clears the input, then appends the confirmed text, hands its commands to the engine
        /// (which echoes each) and scrolls to the end.
        /// </summary>
        private void m_InputTextBox_TextConfirmed(object sender, HyTransparentTextBoxTextConfirmedEArgs e)
        {
            (sender as HyTransparentTextBox).Text = string.Empty;
            string strText = e.Text;
            // The raw input is echoed before parsing, so it shows even when it yields no commands.
            m_ConsoleTextBox.Text += strText + Environment.NewLine;
            foreach (HyRuntimeScriptCommand command in new HyRuntimeScriptParser().ParseText(strText))
            {
                // Ids are assigned before execution so that the echo line can show them.
                m_RuntimeEngine.AssignUniqueCommandId(command);
                m_RuntimeEngine.ExecuteCommand(command);
            }
            // Scrolls to the bottom so the newest output stays visible.
            m_ConsoleTextBox.VerticalScroll.Value = m_ConsoleTextBox.VerticalScroll.Maximum;
        }

        private void RegisterEvents()
        {
            this.Resize += new EventHandler(HyRuntimeScriptConsoleWindow_Resize);
            this.KeyDown += new KeyEventHandler(HyRuntimeScriptConsoleWindow_KeyDown);
            this.FormClosing += new FormClosingEventHandler(HyRuntimeScriptConsoleWindow_FormClosing);
            this.Load += new EventHandler(HyRuntimeScriptConsoleWindow_Load);
            // Each executed command adds a line such as "[3] name", where name is the string value
            // of its command type.
            m_RuntimeEngine.ExecuteEchoCommand += (sender, e) => m_ConsoleTextBox.Text += string.Format("[{0}] {1}", e.Command.Id, StringEnum.GetStringValue(e.Command.CommandType)) + Environment.NewLine;
        }

        void HyRuntimeScriptConsoleWindow_Load(object sender, EventArgs e)
        {
            m_InputTextBox.Focus();
        }

        void HyRuntimeScriptConsoleWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user is cancelled and the window is hidden, so it is never closed by
            // the user.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        void HyRuntimeScriptConsoleWindow_KeyDown(object sender, KeyEventArgs e)
        {
            bool isHandleEvent = false;
            // Only Ctrl shortcuts (Ctrl+` hides the console): the typed keys are the input box's.
            if (isHandleEvent == false && e.Modifiers == Keys.Control)
            {
                // The result of ExecuteKeyCode decides whether the key counts as handled; plain
                // keys stay unhandled and reach the input box.
                isHandleEvent = HyShortcutManager.GetInstance().ExecuteKeyCode(e.Modifiers, e.KeyCode, HyShortcutManager.KeyEventType.KeyDown);
            }
            e.Handled = isHandleEvent;
        }

        void HyRuntimeScriptConsoleWindow_Resize(object sender, EventArgs e)
        {
            // Layout is suspended so that both heights change before docking lays the controls out
            // again.
            this.SuspendLayout();
            // The input box takes 10% of the form height and the console takes the rest less 2
            // pixels: a form 400 pixels high gives 40 and 358.
            m_InputTextBox.Height = (int)(this.Size.Height * 0.1);
            m_ConsoleTextBox.Height = this.Height - m_InputTextBox.Height - 2;
            this.ResumeLayout();
        }
    }
}
