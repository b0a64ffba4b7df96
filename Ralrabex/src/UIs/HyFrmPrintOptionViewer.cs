/*
 * Shows the print settings behind the current slice as read-only "Label = value" lines in a
 * FastColoredTextBox, and lets the user save them as a .psf profile. When the form is shown, or
 * the host reports a finished slice, RefreshContent_Async starts one BackgroundWorker whose
 * DoWork_Parse picks a source: the live settings when no G-code path is set, the slice's JSON
 * option stream for a binary G-code file, or the slice's preparsed option text otherwise. The text
 * reaches the text box through ReportProgress. The completion handler disposes the worker and
 * starts a new run for any visual queued in m_RequestVisual in the meantime. Other slicing
 * commands cancel the running worker and clear the box, and a user close is vetoed and forwarded
 * as a command.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.ComponentModel;

using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using Velvovik.WinFormsUI.Profile;

using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;

using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore.JsonDefinition;

using FastColoredTextBoxNS;

namespace Ralrabex.UIs
{
    /// <summary>
    /// Editor window registered with HyFormEditorManager; its state is the single refresh worker
    /// plus at most one pending slice visual to refresh after it.
    /// </summary>
    public class HyFrmPrintOptionViewer : Form, IHyFormEditor
    {
        /// <summary>
        /// Serves both as the key for registering and unregistering with HyFormEditorManager and as
        /// the form's Name in InitializeComponent.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME                                            = "HyFrmPrintOptionViewer";

        /// <summary>
        /// Null while no refresh is running; while non-null, RefreshContent_Async starts nothing
        /// new, so this field also acts as the "busy" flag.
        /// </summary>
        private BackgroundWorker    m_WorkerAsync;
        /// <summary>
        /// Slice visual to refresh once the current worker finishes; set by UpdateStatus and
        /// CancelBackWorker, consumed and cleared in DoWork_RunWorkerCompleted.
        /// </summary>
        private Hy3DSliceVisual     m_RequestVisual;

        /// <summary>
        /// Key names filled by InitOptionFilter, one set for FDM devices and another for DLP
        /// devices.
        /// </summary>
        private List<string>        m_ArrOptionFilter                                       = new List<string>();

        private IContainer components;
        private Panel pnInfo;
        private HyImageButton btnSave;
        private FastColoredTextBox m_TextBox;

        /// <summary>
        /// Only wires handlers here; content is loaded on Shown, not at construction, so the slice
        /// model is read when the window first appears.
        /// </summary>
        public HyFrmPrintOptionViewer()
        {
            InitializeComponent();
            
            Shown                                                                              += OnShown;
            FormClosing                                                                        += OnFrmClosing;
            Load                                                                               += OnFrmLoad;
            m_TextBox.VisibleRangeChanged                                                      += OnTextBox_VisibleRangeChanged;
            btnSave.Click                                                                      += OnSave_Click;
        }

        #region protected

        /// <summary>
        /// Private method
        /// </summary>
        private void InitOptionFilter()
        {
            // Fills m_ArrOptionFilter with the FDM key set when GalleDex reports FDM for
            // HY_DEVICE_UNKNOWN, otherwise the DLP set when it reports DLP; if neither holds the
            // list is left unchanged, and neither branch clears it before adding.
            if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
            {
                m_ArrOptionFilter.Add("MaterialName");
                m_ArrOptionFilter.Add("FilamentFlow");
                m_ArrOptionFilter.Add("ExtTemp");
                m_ArrOptionFilter.Add("BedTemp");
                m_ArrOptionFilter.Add("ChamberTemp");
                m_ArrOptionFilter.Add("LayerThickness");
                m_ArrOptionFilter.Add("WallThickness");
                m_ArrOptionFilter.Add("InitialLayerThickness");
                m_ArrOptionFilter.Add("ObjectSink");
                m_ArrOptionFilter.Add("SpiralizeMode");
                m_ArrOptionFilter.Add("SupportLayerUse");
                m_ArrOptionFilter.Add("UseRaft");
                m_ArrOptionFilter.Add("PlatformAdhesion");
                m_ArrOptionFilter.Add("RaftMargin");
                m_ArrOptionFilter.Add("RaftLineSpacing");
                m_ArrOptionFilter.Add("RaftBaseSpeed");
                m_ArrOptionFilter.Add("RaftTemp");
                m_ArrOptionFilter.Add("AirGap");
                m_ArrOptionFilter.Add("UseSupport");
                m_ArrOptionFilter.Add("SupportRangeType");
                m_ArrOptionFilter.Add("SupportType");
                m_ArrOptionFilter.Add("SupportFillRate");
                m_ArrOptionFilter.Add("SupportXYDistance");
                m_ArrOptionFilter.Add("SupportZDistance");
                m_ArrOptionFilter.Add("SupportAngle");
                m_ArrOptionFilter.Add("InfillRate");
                m_ArrOptionFilter.Add("UpSkinCount");
                m_ArrOptionFilter.Add("DownSkinCount");
                m_ArrOptionFilter.Add("InfillOverlap");
                m_ArrOptionFilter.Add("RetractionEnable");
                m_ArrOptionFilter.Add("EnableCombing");
                m_ArrOptionFilter.Add("RetractionWallEnable");
                m_ArrOptionFilter.Add("RetractionAmount");
                m_ArrOptionFilter.Add("RetractionMinimumDistance");
                m_ArrOptionFilter.Add("MinimumExtrusionBeforeRetraction");
                m_ArrOptionFilter.Add("PrintSpeed");
                m_ArrOptionFilter.Add("MoveSpeed");
                m_ArrOptionFilter.Add("InsetXSpeed");
                m_ArrOptionFilter.Add("Inset0Speed");
                m_ArrOptionFilter.Add("InitialLayerSpeed");
                m_ArrOptionFilter.Add("InfillSpeed");
                m_ArrOptionFilter.Add("RetractionSpeed");
                m_ArrOptionFilter.Add("FillSmallHole");
                m_ArrOptionFilter.Add("CombineThinWall");
                m_ArrOptionFilter.Add("UnionAll");
                m_ArrOptionFilter.Add("Extensive");
                m_ArrOptionFilter.Add("KeepOpenPolygon");
                m_ArrOptionFilter.Add("EnableCooling");
                m_ArrOptionFilter.Add("CoolHeadLift");
                m_ArrOptionFilter.Add("FanFullHeight");
                m_ArrOptionFilter.Add("FanSpeedMin");
                m_ArrOptionFilter.Add("FanSpeedMax");
                m_ArrOptionFilter.Add("MinimumFanLayerTime");
            }
            else if (GalleDex.IsDLP(HyDeviceName.HY_DEVICE_UNKNOWN))
            {
                m_ArrOptionFilter.Add("MaterialName");
                m_ArrOptionFilter.Add("ImageFormat");
                m_ArrOptionFilter.Add("BedWidth");
                m_ArrOptionFilter.Add("BedHeight");
                m_ArrOptionFilter.Add("BedDepth");
                m_ArrOptionFilter.Add("Resolution");
                m_ArrOptionFilter.Add("UseOutLine");
                m_ArrOptionFilter.Add("OutLineThickness");
                m_ArrOptionFilter.Add("OutLineExposureTime");
                m_ArrOptionFilter.Add("PreOutLineExposure");
                m_ArrOptionFilter.Add("UseRaft");
                m_ArrOptionFilter.Add("RaftLayerThickness");
                m_ArrOptionFilter.Add("RaftType");
                m_ArrOptionFilter.Add("RaftBlinkTime");
                m_ArrOptionFilter.Add("RaftLayerTiltSpeed");
                m_ArrOptionFilter.Add("RaftLayerZLiftSpeed");
                m_ArrOptionFilter.Add("RaftLayerTiltStep");
                m_ArrOptionFilter.Add("RaftExposureTime");
                m_ArrOptionFilter.Add("RaftLayerDistance");
                m_ArrOptionFilter.Add("InitialLayerThickness");
                m_ArrOptionFilter.Add("BottomBlinkTime");
                m_ArrOptionFilter.Add("BottomLayerTiltSpeed");
                m_ArrOptionFilter.Add("BottomLayerZLiftSpeed");
                m_ArrOptionFilter.Add("BottomLayerLiftDistance");
                m_ArrOptionFilter.Add("BottomLayerTiltStep");
                m_ArrOptionFilter.Add("InitialExposureTime");
                m_ArrOptionFilter.Add("InitialLayerCount");
                m_ArrOptionFilter.Add("LayerThickness");
                m_ArrOptionFilter.Add("LayerExposureTimeSet");
                m_ArrOptionFilter.Add("LayerGroupUseSet");
                m_ArrOptionFilter.Add("LayerGroupCountSet");
                m_ArrOptionFilter.Add("BlinkTimeSet");
                m_ArrOptionFilter.Add("OtherLayerTiltStepSet");
                m_ArrOptionFilter.Add("ZLiftDistanceSet");
                m_ArrOptionFilter.Add("ZLiftSpeedSet");
            }
        }

        #endregion // protected

        #region event call backs

        /// <summary>
        /// Writes the options of the current slice to a user-chosen .psf file, either as the raw
        /// option stream or through the option manager.
        /// </summary>
        private void OnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog oDlgSave                                                             = new SaveFileDialog();

            oDlgSave.FileName                                                                   = "New profile name";
            oDlgSave.Filter                                                                     = "Profile Files|*.psf";
            oDlgSave.Title                                                                      = "Save profile file";
            // Starts the dialog in the user profile folder from the general options.
            oDlgSave.InitialDirectory                                                           = HyGeneralOptionManager.GetInstance().GeneralOption.UserProfilePath;

            // Cancel leaves everything untouched; no file is created.
            if (oDlgSave.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            object oContext                                                                     = HyModeManager.GetInstance().GetContext();
            // The mode manager's context must be a Hy3DControl here; any other context makes the
            // as cast yield null and the following call throw.
            Hy3DSliceVisual oVisual                                                             = (oContext as Hy3DControl).Get3DView().GetSliceModel();

            // With no option stream on the slice model nothing is written, whichever G-code path
            // is set.
            if (oVisual.PrintOptionStream != null)
            {
                // Same binary-file test as in RefreshContent_Async and DoWork_Parse, so the saved
                // bytes match the source the viewer showed for a binary G-code file.
                if (GalleDex.IsBinaryFile(System.IO.Path.GetFileName(HySliceManager.GetInstance().GCodePath)))
                {
                    MemoryStream sRequestedOptions                                                  = oVisual.PrintOptionStream;
                    // Rewinds first because ParsePrintOption reads this same stream to its end;
                    // without the seek Read would copy zero bytes.
                    sRequestedOptions.Seek(0, System.IO.SeekOrigin.Begin);

                    // FileMode.Create replaces any existing file of that name.
                    using (FileStream sOutFile = new FileStream(oDlgSave.FileName, FileMode.Create, FileAccess.Write))
                    {
                        byte[] arrBuff                                                              = new byte[sRequestedOptions.Length];
                        int iSize                                                                   = (int)sRequestedOptions.Length;

                        // A MemoryStream hands back the whole buffer in one Read, so the byte
                        // array is filled completely before it is written out.
                        sRequestedOptions.Read(arrBuff, 0, iSize);
                        sOutFile.Write(arrBuff, 0, arrBuff.Length);
                    }
                }
                else
                {
                    // For a non-binary G-code file the profile comes from the option manager's
                    // current options, not from the slice's stream.
                    HyOptionManager.GetInstance().Current.SaveToUserProfile(oDlgSave.FileName);
                }
            }
        }

        /// <summary>
        /// Called on loading this form
        /// </summary>
        private void OnFrmLoad(object sender, EventArgs e)
        {
     
        }

        /// <summary>
        /// Called on closing the form
        /// </summary>
        /// <param name="sender">The sender for this event</param>
        /// <param name="e">The event arguments</param>
        private void OnFrmClosing(object sender, FormClosingEventArgs e)
        {
            // Vetoing the close keeps this form instance alive; the close request is passed on as
            // CMD_PRINT_OPTION_VIEWER with false so the command handling decides what to do with
            // the window.
            e.Cancel                                                                            = true;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_OPTION_VIEWER, false);
        }

        /// <summary>
        /// Called on shown this form
        /// </summary>
        /// <param name="sender">The sender for this event</param>
        /// <param name="e">The event arguments</param>
        private void OnShown(object sender, EventArgs e)
        {
            // Registers each time the form is shown, so the editor manager can reach it through
            // UpdateStatus.
            RegisterEditor();
            m_TextBox.ReadOnly                                                                  = true;

            // If theme changed
            UpdateTheme(HyMiretoConstant.Property.ThemeType);
            
            object oContext                                                                     = HyModeManager.GetInstance().GetContext();
            // Loads the current slice model's options; if a refresh is already running, this call
            // starts nothing.
            RefreshContent_Async((oContext as Hy3DControl).Get3DView().GetSliceModel());
        }

        /// <summary>
        /// Cancels background work
        /// </summary>
        private void CancelBackWorker()
        {
            // Only a busy worker is cancelled; an idle or absent one needs nothing.
            if (m_WorkerAsync != null)
            {
                if (m_WorkerAsync.IsBusy)
                {
                    // CancelAsync only raises CancellationPending, which DoWork_Parse checks after
                    // it has finished parsing, so the run still completes and then reports
                    // RESULT_CANCEL.
                    m_WorkerAsync.CancelAsync();

                    object oContext                                                             = HyModeManager.GetInstance().GetContext();
                    // Queues the current slice model so the completion handler starts a fresh
                    // refresh right after the cancelled run ends.
                    m_RequestVisual                                                             = (oContext as Hy3DControl).Get3DView().GetSliceModel();
                }
            }
        }

        /// <summary>
        /// Prepare viewer
        /// </summary>
        private void PrepareViewer()
        {
            // Empties the view while slicing is in progress; a later CMD_MODEL_SLICE_END refills
            // it.
            m_TextBox.Clear();
        }

        /// <summary>
        /// Refreshes the content asynchronously
        /// </summary>
        /// <param name="oVisual">The slice visual</param>
        private void RefreshContent_Async(Hy3DSliceVisual oVisual)
        {
            // The save button is shown when there is no G-code path (live settings) or the path
            // names a binary file; for example an empty path makes it visible, and a non-binary
            // file name hides it.
            btnSave.Visible                                                                     = (GalleDex.IsBinaryFile(Path.GetFileName(HySliceManager.GetInstance().GCodePath)) || string.IsNullOrEmpty(HySliceManager.GetInstance().GCodePath));

            // At most one worker runs; when one exists this call is dropped, and a caller that
            // needs the refresh later must have set m_RequestVisual.
            if (m_WorkerAsync == null)
            {
                m_WorkerAsync                                                                   = new BackgroundWorker();
                // Progress reporting is required because the text is handed to the text box
                // through ReportProgress, and cancellation because CancelBackWorker calls
                // CancelAsync.
                m_WorkerAsync.WorkerReportsProgress                                             = true;
                m_WorkerAsync.WorkerSupportsCancellation                                        = true;
                m_WorkerAsync.DoWork                                                            += DoWork_Parse;
                m_WorkerAsync.RunWorkerCompleted                                                += DoWork_RunWorkerCompleted;
                m_WorkerAsync.ProgressChanged                                                   += DoWork_ProgressChanged;
                // The visual travels as element 0 of an object array, which DoWork_Parse unpacks
                // as arrParams[0].
                m_WorkerAsync.RunWorkerAsync(new object[] { oVisual });
            }
        }

        /// <summary>
        /// Called on Task completed by Work Thread
        /// </summary>
        /// <param name="sender">The sender for this event</param>
        /// <param name="e">The event arguments</param>
        private void DoWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork_Parse finishes, including after a cancel or an exception, and
            // frees the worker so the next RefreshContent_Async can create a new one.
            if (m_WorkerAsync != null)
            {
                if (e.Result != null)
                {
                    // On a cancelled run the text it just reported is cleared, because a newer
                    // request is pending.
                    if ((HyStatusManager.HyBackWorkResult)e.Result == HyStatusManager.HyBackWorkResult.RESULT_CANCEL)
                    {
                        m_TextBox.Clear();
                    }
                }

                m_WorkerAsync.Dispose();
                // Setting the field to null is what lets RefreshContent_Async start again.
                m_WorkerAsync                                                                   = null;

                // call manually for preventing not freed memory
                GC.Collect();
            }

            if (m_RequestVisual != null)
            {
                // Starts the queued refresh now that the worker field is null.
                RefreshContent_Async(m_RequestVisual);
            }

            // Safe to clear after the restart because the new worker already holds the visual as
            // its argument.
            m_RequestVisual                                                                     = null;
        }

        /// <summary>
        /// Called on Progress changed by Work Thread ( Called By Back Worker Thread )
        /// </summary>
        /// <param name="sender">The sender for this event</param>
        /// <param name="e">The event arguments</param>
        private void DoWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises this through the synchronization context captured by
            // RunWorkerAsync, which is why the text box is filled here and not inside
            // DoWork_Parse; only progress 0 is used.
            if (e.ProgressPercentage == 0)
            {                
                // TextBox 
                StringBuilder oString                                                           = e.UserState as StringBuilder;
                m_TextBox.Clear();

                // A null builder, meaning the slice had no option text, leaves the box empty after
                // the Clear above.
                if (oString != null)
                {
                    m_TextBox.AppendText(oString.ToString());
                }
            }
        }

        /// <summary>
        /// Called on Task by Work Thread
        /// </summary>
        /// <param name="sender">The sender for this event</param>
        /// <param name="args">The event arguments</param>
        private void DoWork_Parse(object sender, DoWorkEventArgs args)
        {
            // Builds the option text off the UI thread and reports it once, then sets a
            // HyBackWorkResult that DoWork_RunWorkerCompleted reads.
            try
            {
                BackgroundWorker oWorker                                                        = sender as BackgroundWorker;

                Object[] arrParams                                                              = args.Argument as Object[];
                Hy3DSliceVisual oVisual                                                         = (Hy3DSliceVisual)arrParams[0];

                StringBuilder oFromattedSB                                                      = null;

                // Default 
                if (string.IsNullOrEmpty(HySliceManager.GetInstance().GCodePath))
                {
                    ParsePrintOption(out oFromattedSB);
                }
                else if (oVisual.PrintOptionStream != null && GalleDex.IsBinaryFile(Path.GetFileName(HySliceManager.GetInstance().GCodePath)))
                {
                    ParsePrintOption(oVisual.PrintOptionStream, out oFromattedSB);
                }
                else                
                {
                    // Otherwise the slice info already carries formatted option text, used as is;
                    // when it is empty the builder stays null.
                    if (!string.IsNullOrEmpty(oVisual.ParsedSliceInfo.m_Options))
                    {
                        oFromattedSB                                                            = new StringBuilder();
                        oFromattedSB.Append(oVisual.ParsedSliceInfo.m_Options);
                    }                    
                }

                // Reported even when the builder is null, so the box is always cleared for a
                // successful run.
                oWorker.ReportProgress(0, oFromattedSB);

                // Checked only after the work is done, so a cancel never stops parsing midway; it
                // only marks the result so the completion handler discards the text.
                if (oWorker.CancellationPending)
                {
                    args.Result                                                                 = HyStatusManager.HyBackWorkResult.RESULT_CANCEL;
                }
                else
                {
                    args.Result                                                                 = HyStatusManager.HyBackWorkResult.RESULT_SUCCESS;
                }

            }
            catch (Exception e)
            {
                args.Result                                                                     = HyStatusManager.HyBackWorkResult.RESULT_FAIL;
                HyTrace.WriteLineError(e);
            }
        }

        /// <summary>
        /// Parses the print option stream (Called by Work Thread)
        /// </summary>
        /// <param name="oPrintOption">The print option stream</param>
        /// <param name="oFromattedSB">The result string</param>
        private void ParsePrintOption(MemoryStream oPrintOption, out StringBuilder oFromattedSB)
        {
            // The builder is always created, so even a null stream yields an empty, non-null
            // result.
            oFromattedSB                                                                        = new StringBuilder();

            if (oPrintOption == null)
            {
                return;
            }

            // Rewinds because the stream may have been read before, by an earlier parse or by
            // OnSave_Click.
            oPrintOption.Seek(0, SeekOrigin.Begin);

            byte[] encData_Byte                                                                 = new byte[oPrintOption.Length];
            int iSize                                                                           = (int)oPrintOption.Length;

            oPrintOption.Read(encData_Byte, 0, iSize);

            // The bytes are decoded as ASCII and loaded as an HyDefFdmPrint JSON definition; its
            // SettingCategory tree is then flattened into a map keyed by setting name.
            HyDefFdmPrint oAllSettings                                                          = HyJSonUtil.LoadJsonDefinitionFromBuff<HyDefFdmPrint>(System.Text.Encoding.ASCII.GetString(encData_Byte)) as HyDefFdmPrint;
            Dictionary<String, HyDefSettingOverrides> m_mapKeyToSetting                         = new Dictionary<String, HyDefSettingOverrides>();
            HyJsonSettingManager.GetInstance().CollectSetting(m_mapKeyToSetting, oAllSettings.SettingCategory, true);

            foreach (HyDefSettingOverrides oOverride in m_mapKeyToSetting.Values)
            {
                // A setting is listed when Visible is null or converts to true; for example a
                // setting labelled "Infill" with value 20 becomes the line "Infill = 20".
                if (oOverride.Visible == null || Convert.ToBoolean(oOverride.Visible))
                {
                    oFromattedSB.AppendLine(string.Format("{0} = {1}", oOverride.Label, oOverride.GetValue()));
                }
            }
        }

        /// <summary>
        /// Parses the current print settings (Called by Work Thread)
        /// </summary>
        /// <param name="oFromattedSB">The result string</param>
        private void ParsePrintOption(out StringBuilder oFromattedSB)
        {
            // Same listing as the stream overload, but over the setting manager's AllSetting tree
            // instead of JSON read from a stream.
            oFromattedSB                                                                        = new StringBuilder();

            HyDefFdmPrint oAllSettings                                                          = HyJsonSettingManager.GetInstance().AllSetting;
            Dictionary<String, HyDefSettingOverrides> m_mapKeyToSetting                         = new Dictionary<String, HyDefSettingOverrides>();
            HyJsonSettingManager.GetInstance().CollectSetting(m_mapKeyToSetting, oAllSettings.SettingCategory, true);

            foreach (HyDefSettingOverrides oOverride in m_mapKeyToSetting.Values)
            {
                if (oOverride.Visible == null || Convert.ToBoolean(oOverride.Visible))
                {
                    oFromattedSB.AppendLine(string.Format("{0} = {1}", oOverride.Label, oOverride.GetValue()));
                }
            }
        }

        /// <summary>
        /// Adds option item
        /// </summary>
        /// <param name="oFromattedSB">The result string</param>
        private void AddOptionItem(ref StringBuilder oFromattedSB)
        {

        }

        /// <summary>
        /// Restyles only the visible range on each scroll or edit, so the cost depends on the
        /// screen, not on the length of the text.
        /// </summary>
        private void OnTextBox_VisibleRangeChanged(object sender, EventArgs e)
        {
            m_TextBox.VisibleRange.ClearStyle(StyleIndex.All);
            // Multiline makes $ match each line end, so on every visible line the part from the
            // first "<" to the end of that line is drawn green.
            m_TextBox.VisibleRange.SetStyle(m_TextBox.SyntaxHighlighter.GreenStyle, "<.*$", RegexOptions.Multiline);
        }

        #endregion // event call backs

        #region IHyFormEditor members

        /// <summary>
        /// Update status
        /// </summary>
        /// <param name="sender">The sender for this event</param>
        /// <param name="eCommand">Command type</param>
        /// <param name="arrArgs">The argument array</param>
        public void UpdateStatus(object sender, HyCommandType eCommand, Object[] arrArgs)
        {
            // Any command outside this list is ignored.
            switch (eCommand)
            {
                case HyCommandType.CMD_SLICE_GCODE:
                case HyCommandType.CMD_VIEW_SLICING:
                case HyCommandType.CMD_MODEL_SLICE_END:
                case HyCommandType.CMD_SLICING_FOR_PRINT:
                case HyCommandType.CMD_PRINT_USING_LOADED_GCODE:
  
                    // A finished slice carries its visual in arrArgs[0]; it is both queued and
                    // requested, so it is shown now if idle or right after the running worker
                    // completes.
                    if (eCommand == HyCommandType.CMD_MODEL_SLICE_END)
                    {
                        Hy3DSliceVisual oVisual                                                     = (Hy3DSliceVisual)arrArgs[0];
                        m_RequestVisual                                                             = oVisual;
                        RefreshContent_Async(oVisual);
                    }
                    else
                    { 
                        // Slicing or G-code commands cancel any pending parse and empty the box
                        // until the slice-end command arrives.
                        CancelBackWorker();
                        PrepareViewer();
                    }

                    break;
            }
        }

        /// <summary>
        /// Called on UI language changed
        /// </summary>
        /// <param name="eLanguage"></param>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {

        }

        /// <summary>
        /// Update status
        /// </summary>
        public void RefreshStatus()
        {
  
        }

        /// <summary>
        /// Register Editor
        /// </summary>
        public void RegisterEditor()
        {
            // Uses the same name constant that UnRegisterEditor passes, so both calls address the
            // same entry.
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        /// <summary>
        /// Unregister Editor
        /// </summary>
        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        /// <summary>
        /// Update theme for this editor
        /// </summary>
        /// <param name="rTheme">The theme</param>
        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            // The color will be changed if theme changed.
            BackColor                                                                           = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;

            // Colors come from HyMiretoConstant.Theme whatever the rTheme argument is.
            pnInfo.BackColor                                                                    = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;

            m_TextBox.BackColor                                                                 = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            // Replaces the designer's Courier New with the font manager's family at 9 pt on every
            // theme update.
            m_TextBox.Font                                                                      = new Font(HyFontManager.GetInstance().GetFontFamily(), 9f, FontStyle.Regular);
            m_TextBox.ForeColor                                                                 = System.Drawing.Color.White;
        }

        /// <summary>
        /// Update layout
        /// </summary>
        /// <param name="fScaleFactor">Scale factor</param>
        /// <param name="CurrentDPI">Current DPI</param>
        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {

        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-standard cleanup; the BackgroundWorker is not in components, and
            // DoWork_RunWorkerCompleted disposes it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the 66-pixel info panel holding the top-right save button at the top, and lets the
        /// read-only text box fill the rest of the client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyFrmPrintOptionViewer));
            this.pnInfo = new System.Windows.Forms.Panel();
            this.btnSave = new Ralrabex.UIs.UIComponents.HyImageButton();
            this.m_TextBox = new FastColoredTextBoxNS.FastColoredTextBox();
            this.pnInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pnInfo
            // 
            this.pnInfo.Controls.Add(this.btnSave);
            this.pnInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnInfo.Location = new System.Drawing.Point(0, 0);
            this.pnInfo.Name = "pnInfo";
            this.pnInfo.Size = new System.Drawing.Size(773, 66);
            this.pnInfo.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSave.Image = null;
            this.btnSave.Location = new System.Drawing.Point(581, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Selected = false;
            this.btnSave.Size = new System.Drawing.Size(180, 38);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save To My Profile";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_TextBox
            // 
            this.m_TextBox.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
            this.m_TextBox.AutoScrollMinSize = new System.Drawing.Size(2, 22);
            this.m_TextBox.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.m_TextBox.BackBrush = null;
            this.m_TextBox.CharHeight = 22;
            this.m_TextBox.CharWidth = 12;
            this.m_TextBox.Cursor = System.Windows.Forms.Cursors.No;
            this.m_TextBox.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TextBox.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.m_TextBox.IsReplaceMode = false;
            this.m_TextBox.Location = new System.Drawing.Point(0, 66);
            this.m_TextBox.Name = "m_TextBox";
            this.m_TextBox.Paddings = new System.Windows.Forms.Padding(0);
            this.m_TextBox.ReadOnly = true;
            this.m_TextBox.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.m_TextBox.ServiceColors = ((FastColoredTextBoxNS.ServiceColors)(resources.GetObject("m_TextBox.ServiceColors")));
            this.m_TextBox.ShowLineNumbers = false;
            this.m_TextBox.Size = new System.Drawing.Size(773, 853);
            this.m_TextBox.TabIndex = 7;
            this.m_TextBox.Zoom = 100;
            // 
            // HyFrmPrintOptionViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(773, 919);
            this.Controls.Add(this.m_TextBox);
            this.Controls.Add(this.pnInfo);
            this.Name = HY_FORM_EDITOR_NAME;
            this.Text = "Print Option Viewer";
            this.pnInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_TextBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
