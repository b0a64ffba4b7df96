/*
 * Shows the G-code text of a GCodeEditor in a read-only FastColoredTextBox, building the text on a
 * BackgroundWorker and handing it to the UI thread through a progress report. On Shown the form
 * registers itself with HyFormEditorManager and starts the first load. After that, UpdateStatus
 * calls from the command system reload the text after slicing, cancel and clear it when slicing
 * starts, or jump to a line. While a load runs, a timer blinks the status label. When the load
 * completes, the worker is disposed and one queued follow-up load may start. The layer box
 * searches for "LAYER:n" lines, and only the visible text range is re-highlighted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using FastColoredTextBoxNS;
using System.Text.RegularExpressions;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UIs
{
    public partial class HyFrmGCodeViewer : Form, IHyFormEditor
    {
        /// <summary>
        /// Key used both to register and to unregister this form with HyFormEditorManager, so the
        /// two calls must keep using the same value.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrmGCodeViewer";
        /// <summary>
        /// Non-null from the moment a load starts until its completion handler runs;
        /// RefreshContent_Async starts no new worker while this is set.
        /// </summary>
        private BackgroundWorker m_WorkerAsync = null;
        /// <summary>
        /// Editor queued for a follow-up load; the completion handler reloads with it once and then
        /// clears it.
        /// </summary>
        private GCodeEditor m_RequestEditor = null;
        /// <summary>
        /// Tick counter whose parity decides whether the status label is shown; reset to 0 at each
        /// load.
        /// </summary>
        private int m_TimerCount = 0;
        /// <summary>
        /// Layer number last searched for, so that re-validating the same number does not search
        /// again.
        /// </summary>
        private int m_CurrentLayerIndex = 0;
        private GCodeEditor m_CurrentEditor = null;

        public HyFrmGCodeViewer(GCodeEditor oEditor)
        {
            InitializeComponent();
            richGCode.VisibleRangeChanged += new EventHandler(fctb_VisibleRangeChanged);
            btnRefresh.Click += new EventHandler(this.OnRefreshClick);
            m_CurrentEditor = oEditor;
            Shown += new EventHandler(this.OnShown);
        }

        /// <summary>
        /// Runs after the constructor has stored the editor, so the first load uses the editor
        /// passed in.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            this.RegisterEditor();
            this.richGCode.ReadOnly = true;
            this.UpdateTheme(HyMiretoConstant.Property.ThemeType);

            RefreshContent_Async(m_CurrentEditor);
        }

        /// <summary>
        /// If a worker is already running, this only resets the status UI and m_CurrentEditor, and
        /// the running load continues with its own editor. The editor is passed to the worker as an
        /// object array because DoWork_Parse reads it back from index 0.
        /// </summary>
        private void RefreshContent_Async(GCodeEditor oEditor)
        {
            lbStatus.Visible = true;
            m_TimerCount = 0;
            m_Timer.Enabled = true;
            tbLayer.Text = "0";
            m_CurrentEditor = oEditor;
            RefreshInfo(oEditor);
            if ( null == m_WorkerAsync)
            {
                m_WorkerAsync = new BackgroundWorker();
                m_WorkerAsync.WorkerReportsProgress = true;
                m_WorkerAsync.WorkerSupportsCancellation = true;
                m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_Parse);
                m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
                m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);
                m_WorkerAsync.RunWorkerAsync(new object[] { oEditor });
            }
        }

        /// <summary>
        /// Marshals onto the UI thread with BeginInvoke when called from another thread, so
        /// _RefreshInfo always runs where it can touch controls.
        /// </summary>
        private void RefreshInfo(GCodeEditor oEditor)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<GCodeEditor>(_RefreshInfo), oEditor);
                return;
            }
            _RefreshInfo(oEditor);
        }

        private void _RefreshInfo(GCodeEditor oEditor)
        {
        }

        /// <summary>
        /// Raised after DoWork_Parse returns. DoWork_Parse catches every exception, so e.Result
        /// always holds a HyBackWorkResult and reading it does not throw. On cancel the text
        /// already appended by ProgressChanged is cleared again.
        /// </summary>
        void DoWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (null != m_WorkerAsync)
            {
                if (null != e.Result && ((HyStatusManager.HyBackWorkResult)e.Result == HyStatusManager.HyBackWorkResult.RESULT_CANCEL))
                {
                    richGCode.Clear();
                }
                // Disposing and nulling the worker lets the next RefreshContent_Async call create
                // a new one.
                m_WorkerAsync.Dispose();
                m_WorkerAsync = null;
                GC.Collect();
            }

            if( null != m_RequestEditor)
            {
                // Runs before the field is cleared, so at most one follow-up load starts per
                // completion.
                RefreshContent_Async(m_RequestEditor);
            }
            m_RequestEditor = null;

            m_Timer.Enabled = false;
            lbStatus.Visible = false;
        }

        

        /// <summary>
        /// Only a progress value of 0 is handled, and that is the one value DoWork_Parse reports,
        /// carrying the complete StringBuilder. The text box is cleared first so that earlier text
        /// is replaced rather than extended.
        /// </summary>
        void DoWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (0 == e.ProgressPercentage)
            {
                StringBuilder sbContent = e.UserState as StringBuilder;
                richGCode.Clear();
                richGCode.AppendText(sbContent.ToString());
            }
        }

        /// <summary>
        /// Runs on the worker thread and must not touch controls. The finished text goes to the UI
        /// thread only through ReportProgress.
        /// </summary>
        void DoWork_Parse(object sender, DoWorkEventArgs args)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                GCodeEditor oEditor = (GCodeEditor)(args.Argument as object[])[0];

                object objCheck = WinUtil.StartTimeCheck("HyFrmGCodeViewer::Parse GCode in BackWorker.");

                StringBuilder sb = new StringBuilder();
                // Each fragment becomes one line. For example, fragments "G1 X1" and "G1 X2" give
                // "G1 X1\r\nG1 X2\r\n".
                foreach (string arrFragment in oEditor.getContentTextArray(0))
                {
                    sb.AppendLine(arrFragment);
                }

                worker.ReportProgress(0, sb);

                WinUtil.EndTimeCheck(objCheck);

                // Cancellation is checked only after the text has been reported. A cancelled load
                // therefore still shows the text briefly, until the completion handler clears it
                // on RESULT_CANCEL.
                if (worker.CancellationPending)
                {
                    args.Result = HyStatusManager.HyBackWorkResult.RESULT_CANCEL;
                    return;
                }
                else
                {

                    args.Result = HyStatusManager.HyBackWorkResult.RESULT_SUCCESS;
                }
            }
            catch (Exception e)
            {
                args.Result = HyStatusManager.HyBackWorkResult.RESULT_FAIL;
                HyTrace.WriteLineError(e);
            }
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, so the load stops only at DoWork_Parse's
        /// check and still passes through the completion handler.
        /// </summary>
        private void CancelBackWorker()
        {
            if ((null != m_WorkerAsync) && (m_WorkerAsync.IsBusy))
            {
                m_WorkerAsync.CancelAsync();
            }
        }

        private void PrepareGCodeViewer()
        {
            this.richGCode.Clear();
        }

        private void OnFrmLoad(object sender, EventArgs e)
        {
            OnRefreshClick(null, null);
        }

        private void OnFrmShown(object sender, EventArgs e)
        {

        }

        private void OnFrmClosed(object sender, FormClosedEventArgs e)
        {
          
        }

        /// <summary>
        /// The close is always cancelled, so this form instance is kept. The request is instead
        /// reported as CMD_GCODE_VIEWER with false.
        /// </summary>
        private void OnFrmClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_VIEWER, false);
        }

        #region IHyFormEditor implement
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_MODEL_SLICE_END:
                    {
                        // For slice-end events, arrArgs must hold a Hy3DSliceVisual at index 0 and
                        // a GCodeEditor at index 4. Otherwise these casts throw.
                        Hy3DSliceVisual visual = (Hy3DSliceVisual)arrArgs[0];

                        GCodeEditor oEditor = (GCodeEditor)arrArgs[4];
                        // The editor is also queued here. If a load is already running, the
                        // completion handler picks it up.
                        m_RequestEditor = oEditor;
                        btnRefresh.Enabled = true;
                        RefreshContent_Async(oEditor);
                    }
                    break;
                case HyCommandType.CMD_GCODE_LOAD:
                    break;
                case HyCommandType.CMD_VIEW_SLICING:
                case HyCommandType.CMD_PRINT_USING_LOADED_GCODE:
                case HyCommandType.CMD_SLICING_FOR_PRINT:
                    // A new slicing run makes the current text stale, so any running load is
                    // cancelled and the box is emptied.
                    CancelBackWorker();
                    PrepareGCodeViewer();
                    break;
                case HyCommandType.CMD_SET_LAYER_GCODE_VIEWER_GOTO_LINE:
                    // arrArgs[0] must be a boxed int giving a 1-based line number.
                    moveLineForGCodeViewer((int)arrArgs[0]);
                    break;
                case HyCommandType.CMD_CANCEL:
                    break;
                default:
                    break;
            }// end switch (eCommand)
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
        }

        public void RefreshStatus()
        {
        }

        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
        }

        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        #endregion
        /// <summary>
        /// Colors come from HyMiretoConstant.Theme whatever rTheme is, and the reload button is
        /// hidden each time.
        /// </summary>
        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            this.BackColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;
            this.pnInfo.BackColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;
            this.richGCode.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            this.richGCode.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 9, FontStyle.Regular);
            this.richGCode.ForeColor = Color.White;
            this.lbStatus.BackColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;
            this.label1.BackColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;

            this.btnRefresh.Visible = false;
        }

        // binding events handler
        private void fctb_VisibleRangeChanged(object sender, EventArgs e)
        {
            // Clearing every style first keeps highlights from earlier scroll positions from
            // piling up. Restyling only the visible range keeps the cost tied to what is on
            // screen.
            this.richGCode.VisibleRange.ClearStyle(StyleIndex.All);
            // Each pattern runs from its letter to the end of the line. In "G1 X10 Y20 E0.5",
            // "X.*$" covers "X10 Y20 E0.5", "Y.*$" covers "Y20 E0.5" and "E.*$" covers "E0.5", so
            // one character can receive several styles.
            this.richGCode.VisibleRange.SetStyle(this.richGCode.SyntaxHighlighter.LightGreenStyle, ";.*$", RegexOptions.Multiline);
            this.richGCode.VisibleRange.SetStyle(this.richGCode.SyntaxHighlighter.YellowStyle, "M.*$", RegexOptions.Multiline);
            this.richGCode.VisibleRange.SetStyle(this.richGCode.SyntaxHighlighter.LightBlueStyle, "E.*$", RegexOptions.Multiline);
            this.richGCode.VisibleRange.SetStyle(this.richGCode.SyntaxHighlighter.LightGrayStyle, "X.*$", RegexOptions.Multiline);
            this.richGCode.VisibleRange.SetStyle(this.richGCode.SyntaxHighlighter.LightGrayStyle, "Y.*$", RegexOptions.Multiline);
            this.richGCode.VisibleRange.SetStyle(this.richGCode.SyntaxHighlighter.WhiteBoldStyle, "Z.*$", RegexOptions.Multiline);
            this.richGCode.VisibleRange.SetStyle(this.richGCode.SyntaxHighlighter.LightPinkStyle, "F.*$", RegexOptions.Multiline);
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            // Does nothing while no editor is queued. That is the case on form load, because
            // m_RequestEditor starts null.
            if (m_RequestEditor != null)
            {
                RefreshContent_Async(m_RequestEditor);
                btnRefresh.Enabled = false;
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            m_TimerCount++;
            
            // With the 500 ms interval, tick 1 hides the label and tick 2 shows it, so it blinks
            // with a one-second period.
            if (0 == (m_TimerCount)%2)
            {
                lbStatus.Visible = true;
            }
            else
            {
                lbStatus.Visible = false;
            }
        }

        private void OnValidationComplete(object sender, ValidatingResultArgs e)
        {
            HyTextBox oEditor = (HyTextBox)sender;
            
          
                int iCurrentLayerIndex = 0;
                // Text that is not an integer leaves the out value at 0, so such input searches
                // for layer 0.
                int.TryParse(oEditor.Text, out iCurrentLayerIndex);
                if (m_CurrentLayerIndex != iCurrentLayerIndex)
                {
                if (null != richGCode && null != m_CurrentEditor)
                {
                    String strLayer = "";
                        // For example, an entry of 12 searches for "LAYER:12".
                        strLayer = String.Format("LAYER:{0}", iCurrentLayerIndex);
                    FindText(strLayer);
                }
                // Updated even when no search ran, so the same number is not retried until it
                // changes.
                m_CurrentLayerIndex = iCurrentLayerIndex;
            }
        }

        private void FindText(String pattern)
        {
            // After Normalize, pFindStart equals range.Start, which cannot be past range.End. The
            // first branch below is therefore the one taken, and the search runs from the
            // selection's end to the end of the last line.
            Place pFindStart = new Place();
            bool isFirstSearch = true;

            try
            {
                var m_SearchOptions = RegexOptions.IgnoreCase;
                // Escaping makes the layer text match literally rather than as a regular
                // expression.
                pattern = Regex.Escape(pattern);

                richGCode.Selection.Start = new Place(0, 0);
                var range = richGCode.Selection.Clone();
                range.Normalize();

                if (isFirstSearch)
                {
                    pFindStart = range.Start;
                    isFirstSearch = false;
                }

                range.Start = range.End;
                if (range.Start >= pFindStart)
                {
                    range.End = new Place(richGCode.GetLineLength(richGCode.LinesCount - 1), richGCode.LinesCount - 1);
                }
                else
                {
                    range.End = pFindStart;
                }

                foreach (var r in range.GetRangesByLines(pattern, m_SearchOptions))
                {
                    if (!r.Text.StartsWith(";"))
                    {
                        // The first matching line is selected whole and scrolled into view, and
                        // the search stops there.
                        richGCode.Selection = new Range(richGCode, r.ToLine);

                        richGCode.DoSelectionVisible();
                        richGCode.Invalidate();
                        return;
                    }
                }

            }
            catch (Exception e4)
            {
                HyTrace.WriteLineError(e4);
            }
        }

        public void moveLineForGCodeViewer(int line)
        {
            try
            {
                if (richGCode.LinesCount < (line - 1))
                {
                    return;
                }
                richGCode.Selection = new Range(richGCode, 0, line - 1, 0, line - 1);
                richGCode.DoSelectionVisible();
            }
            catch (Exception e3)
            {
                HyTrace.WriteLineError("moveLineForGCodeViewer Exception : %s", e3.Message);
            }
   
        }


        
    }
}
