/*
 * Dockable tool window that edits supports by driving the HySupportManager singleton. Four radio
 * buttons pick the support type: each Tag is parsed into HySupportType, stored in the manager, and
 * the window is resized by giving group boxes fixed heights or zero height. In Auto type a small
 * state machine runs Generate, then Make, then Edit, and completion arrives later through
 * UpdateStatus as command notifications, which are acted on only in the support-edit draw mode.
 * The slider, the flat-spacing box and the range combo write straight to saved settings or to
 * static manager fields. Closing and Escape never dispose the form; they post
 * CMD_MANUAL_SUPPORT_EDITOR_UPDATE with false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Velvovik.WinFormsUI.Docking;
using Ralrabex.UICore;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Tool;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.ThirdParty.Platform;
using Velvovik.WinFormsUI.Profile;
using static Ralrabex.UICore.HySupportManager;

namespace Ralrabex.UIs
{
    public partial class HyFrmSupportEditor : DockContent, IHyFormEditor
    {
        /// <summary>
        /// Pixel heights given to the four stacked sections by UpdateEditorModeUI and
        /// UpdateEditorMode; a section is hidden by setting its height to 0 instead of changing
        /// Visible.
        /// </summary>
        private static int DEFAULT_CREATE_MODE_HEIGHT = 150;
        private static int DEFAULT_SUPPORT_VISUAL_HEIGHT = 300;
        private static int DEFAULT_SEARCH_REGION_HEIGHT = 90;
        private static int DEFAULT_AUTO_SUPPORT_CONTROL_HEIGHT = 225;

        /// <summary>
        /// Slider limits applied in the constructor; as ints they give a trackbar range of 1..30
        /// with 10 as the starting value.
        /// </summary>
        private static float TRACK_RATIOI_MAX = 30.0f;
        private static float TRACK_RATIO_MIN = 1.0f;
        private static float TRACK_RATIO_DEFAULT = 10.0f;

        private static float CYLINDER_MIN_RADIUS = 0.2f;

        /// <summary>
        /// Key under which this window registers with HyFormEditorManager in OnShown and
        /// unregisters in UnRegisterEditor; both calls must use the same key.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrmSupportEditor";

        private int EDITOR_DEFAULT_HEIGHT = 550;
        private int EDITOR_TABLE_AUTO_HEIGHT = 140;
        private int EDITOR_TABLE_SEMI_AUTO_HEIGHT = 70;

        /// <summary>
        /// Last ratio sent with CMD_SUPPORT_RATIO_CHANGED. It starts at 0, so the first
        /// notification, sent from OnShown, reports an old value of 0.
        /// </summary>
        private float m_CurrentRatio;
        private bool m_IsShow;
        /// <summary>
        /// Selects the action of the Make button: false runs MakeAutoSupport, true clears the
        /// generated supports and returns them to editing. Generate and Clear reset it to false.
        /// </summary>
        private bool AutoSupportEditable;
        /// <summary>
        /// Raised only while an UpdateProperty overload runs and lowered when it returns.
        /// </summary>
        private bool m_Lock;
        private bool m_NumComponentUpdate;
        private bool m_EditorSourceIsUI;

        /// <summary>
        /// Margins applied by SetMargins once the form is shown, replacing the designer's 7 px
        /// padding and its 16/13/13 px spacer panels.
        /// </summary>
        private const int MARGIN_FORM = 10;
        private const int GROUPBOX_TYPE_MARGIN_TOP = 10;
        private const int GROUPBOX_SUPPORTVISUAL_MARGIN_TOP = 10;
        private const int GROUPBOX_SETTING_MARGIN_TOP = 10;

        /// <summary>
        /// Auto-support workflow states. The field below starts at the first member, IDLE, because
        /// an enum field defaults to 0.
        /// </summary>
        private enum HyAutoSupportState { AUTO_SUPPORT_STATE_IDLE, AUTO_SUPPORT_STATE_GENERATING, AUTO_SUPPORT_STATE_READY_TO_MAKE, AUTO_SUPPORT_STATE_MAKING, AUTO_SUPPORT_STATE_EDIT }
        private HyAutoSupportState m_CurrentState;

        /// <summary>
        /// The arrow path is built before InitializeComponent, but it is only used once picArrow
        /// exists; if the file is missing the arrow box stays empty.
        /// </summary>
        public HyFrmSupportEditor()
        {
            String path = System.IO.Path.Combine(Application.StartupPath, HyMiretoConstant.RESOURCE_ICON_ETC_DIR);
            path = System.IO.Path.Combine(path, "arrow.png");

            InitializeComponent();

            // Every new window starts in create mode, the same state the designer shows with
            // btnCreateMode selected.
            HySupportManager.GetInstance().IsCreateMode = true;

            this.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            this.trSphereRadius.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;

            if (System.IO.File.Exists(path))
            {
                picArrow.Image = Image.FromFile(path);
            }

            this.trSphereRadius.Minimum = (int)TRACK_RATIO_MIN;
            this.trSphereRadius.Maximum = (int)TRACK_RATIOI_MAX;
            this.trSphereRadius.Value = (int)TRACK_RATIO_DEFAULT;
            // The saved slider value replaces the default set on the line above. It must lie
            // within 1..30, because TrackBar.Value throws ArgumentOutOfRangeException outside
            // Minimum..Maximum. ValueChanged is not attached yet, so this value reaches the
            // manager only when OnShown calls OnSphereRadiusChanged.
            this.trSphereRadius.Value = Properties.Settings.Default.Support_Sphere_Size;

            // The handlers are attached before the switch below on purpose: checking a radio there
            // raises OnRadioCheckChanged, which syncs the manager and the layout.
            this.rbSupportEditorSettingGhostGuide.CheckedChanged += new EventHandler(OnRadioCheckChanged);
            this.rbSupportEditorSettingSemiAuto.CheckedChanged += new EventHandler(OnRadioCheckChanged);
            this.rbSupportEditorSettingEveryware.CheckedChanged += new EventHandler(OnRadioCheckChanged);
            this.rbSupportEditorSettingAuto.CheckedChanged += new EventHandler(OnRadioCheckChanged);

            this.trSphereRadius.ValueChanged += new EventHandler(OnSphereRadiusChanged);

            this.numFlatSpaing.ValueChanged += new EventHandler(OnMinFlatSpaing_ValueChanged);
            this.cmbSupportRange.SelectedIndexChanged += new EventHandler(OnSupportRangeChanged);
            btnAutoGenerate.Click += new EventHandler(OnAutoGenerateClick);
            btnAutoMake.Click += new EventHandler(OnAutoMake_Click);
            btnClear.Click += new EventHandler(OnClear_Click);

            // The designer has Semi Auto checked already. When the stored type is
            // SUPPORT_SEMI_AUTO, setting Checked again changes nothing and raises no event, so the
            // layout is first sized when IsShow, VisibleChanged or a mode button calls
            // UpdateEditorModeUI.
            switch (HySupportManager.GetInstance().SupportType)
            {
                case HySupportType.SUPPORT_GUIDE: this.rbSupportEditorSettingGhostGuide.Checked = true; break;
                case HySupportType.SUPPORT_SEMI_AUTO: this.rbSupportEditorSettingSemiAuto.Checked = true; break;
                case HySupportType.SUPPORT_EVERYWHERE: this.rbSupportEditorSettingEveryware.Checked = true; break;
                case HySupportType.SUPPORT_AUTO: this.rbSupportEditorSettingAuto.Checked = true; break;
            }

            this.Activated += new EventHandler(OnActivated);
            this.Leave += new EventHandler(OnFocusLeave);
        }

        /// <summary>
        /// Called from OnShown. Section spacing comes entirely from the heights of the three docked
        /// spacer panels, and UpdateEditorModeUI adds those heights to the window height.
        /// </summary>
        private void SetMargins()
        {
            // Set the margin on our main form:
            this.Padding = new Padding(MARGIN_FORM, MARGIN_FORM, MARGIN_FORM, MARGIN_FORM);

            // Set the height of these panels to change the margin betwee 
            // each GroupBox. The height determines the spacing here.
            MarginPanel.Height = GROUPBOX_TYPE_MARGIN_TOP;
            MarginPanel2.Height = GROUPBOX_SUPPORTVISUAL_MARGIN_TOP;
            MarginPanel3.Height = GROUPBOX_SETTING_MARGIN_TOP;
        }

        /// <summary>
        /// Setting true re-lays out the window for the manager's current support type. Setting
        /// false only records the flag.
        /// </summary>
        public bool IsShow
        {
            get { return this.m_IsShow; }
            set 
            { 
                this.m_IsShow = value;

                if (this.m_IsShow)
                {
                    this.UpdateEditorModeUI(HySupportManager.GetInstance().SupportType);
                }
            }
        }

        /// <summary>
        /// The value goes through the "00.00" format and back through decimal parsing, so it is
        /// rounded to two decimals; for example 1.456f gives "01.46" and then 1.46m. If parsing
        /// fails, the control and Tag stay as they were, but settings are still saved. Setting
        /// Value raises ValueChanged again, and OnMinFlatSpaing_ValueChanged calls back in with the
        /// same value. NumericUpDown raises no event when the value is unchanged, so the loop stops
        /// after one round.
        /// </summary>
        private void UpdateNumbericComponent( NumericUpDown oComponent, float fValue )
        {

            decimal decVal;
            if (decimal.TryParse(fValue.ToString("00.00"), out decVal))
            {
                oComponent.Value = decVal;
                oComponent.Tag = decVal;
            }

            // Only the flat-spacing control feeds the saved Support_Min_Flat and the static
            // HySupportManager.MINIMUM_FLAT_SPACING; any other control passed in is only displayed
            // and followed by a settings save.
            if (oComponent.Name.Equals("numFlatSpaing"))
            {
                Properties.Settings.Default.Support_Min_Flat = fValue;
                HySupportManager.MINIMUM_FLAT_SPACING = fValue;
            }

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The slider position divided by 10 gives the ratio, so position 10 gives 1.0 and position
        /// 25 gives 2.5. OnShown calls this with null arguments to push the saved value; the method
        /// does not use sender or e.
        /// </summary>
        private void OnSphereRadiusChanged(object sender, EventArgs e)
        {
            float newRatio = this.trSphereRadius.Value / 10.0f;

            // Listeners receive the previous and the new ratio, in that order, and m_CurrentRatio
            // is updated only after the notification is sent.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SUPPORT_RATIO_CHANGED, m_CurrentRatio, newRatio);
            m_CurrentRatio = newRatio;

            Properties.Settings.Default.Support_Sphere_Size = this.trSphereRadius.Value;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Command callback for this editor. Every command is ignored unless the draw mode is
        /// DRAW_MODE_SUPPORT_EDIT, so completion messages that arrive in any other mode leave
        /// m_CurrentState unchanged.
        /// </summary>
        public void UpdateStatus(Object sender, HyCommandType eCommand, Object[] arrArgs)
        {
            if(HyModeManager.GetInstance().DrawMode != Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT)
                return;

            switch (eCommand)
            {
                case HyCommandType.CMD_SUPPORT_AUTO_GENERATE_COMPLETE:
                    // Generation finished: READY_TO_MAKE releases the guard that blocks Generate,
                    // Make and Clear while the state is GENERATING.
                    UpdateAutoSupportState(HyAutoSupportState.AUTO_SUPPORT_STATE_READY_TO_MAKE);
                    break;
                case HyCommandType.CMD_SUPPORT_AUTO_MAKE_COMPLETE:
                    // Making finished: EDIT changes the Make button text to the edit caption, and
                    // AutoSupportEditable is already true, so the next press re-edits.
                    UpdateAutoSupportState(HyAutoSupportState.AUTO_SUPPORT_STATE_EDIT);
                    break;
                case HyCommandType.CMD_MODEL_SELECT:
                    // Argument layout for this command: index 2 holds the selected models. Only
                    // the first Hy3DSupport found becomes the manager's selected support and fills
                    // the preview; other supports and non-support models are skipped. An empty
                    // list leaves the selection unchanged.
                    Hy3DView oView = (Hy3DView)arrArgs[0];
                    System.Collections.Generic.List<Hy3DPrintModel> lstSelectedModels = (System.Collections.Generic.List<Hy3DPrintModel>)arrArgs[2];
                    bool bIsChanged = (bool)arrArgs[3];
                    foreach(Hy3DPrintModel oPrintModel in lstSelectedModels)
                    {
                        if (oPrintModel is Hy3DSupport)
                        {
                            Hy3DSupport oCurSupport = oPrintModel as Hy3DSupport;

                            HySupportManager.GetInstance().SelectedSupport = oCurSupport;

                            UpdateProperty(oCurSupport);

                            break;
                        }
                    }
                    break;
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_EDGE_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:
                case HyCommandType.CMD_SUPPORT_Z_DISTANCE_CHANGED:
                    // Index 2 carries the new value as a boxed float; a value of any other type
                    // makes this cast throw InvalidCastException.
                    UpdateProperty(eCommand, (float)arrArgs[2]);
                    break;
                case HyCommandType.CMD_SUPPORT_EDGE_COLLISION_CHANGED:
                    // Argument layout: 0 the support, 2 the face data, 3 the edge state, 5 the
                    // support type. The support's Context must be a Hy3DControl, because the view
                    // is repainted through it.
                    Hy3DSupport curSelectedSupport = (Hy3DSupport)arrArgs[0];
                    HySupportFaceData oSupportFace = (HySupportFaceData)arrArgs[2];
                    HySupportEdgeState oState = (HySupportEdgeState)arrArgs[3];
                    Hy3DControl oGLControl = (Hy3DControl)curSelectedSupport.Context;
                    HySupportType oCurSupportType = (HySupportType)arrArgs[5];

                    // The order matters: the selected edge state is set before the collision is
                    // recalculated against that face, and only afterwards is the edge state reset
                    // to NONE.
                    curSelectedSupport.SetSelectedEdgeState(oState);
                    curSelectedSupport.UpdateEdgeCollision(oSupportFace, oCurSupportType);
                    curSelectedSupport.UpdateSupportEdgeState(SupportCtrlType.NONE, Hy3DEvent.NONE);

                    oGLControl.VisibleNormal = false;
                    // Normals are hidden and the 3D control is marked for repaint; passing false
                    // leaves its child controls out of the repaint.
                    oGLControl.Invalidate(false);                    
                    break;
                case HyCommandType.CMD_SUPPORT_ADDED:
                    break;
                case HyCommandType.CMD_CANCEL:
                    HySupportManager.GetInstance().ClearCollisionData();
                    break;
            }
        }

        internal void UpdateProperty ( HyCommandType eCommand, float fValue)
        {
            // m_Lock is raised for the duration of the switch and lowered on the way out.
            m_Lock = true;
            switch (eCommand)
            {
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:
                    break;
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:
                    break;
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:
                    break;
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:
                    break;
            }
            m_Lock = false;
        }


        /// <summary>
        /// Registers the editor, sends the slider's ratio, and only then applies the margins.
        /// SetMargins changes the spacer panel heights, so any layout computed earlier used the
        /// designer's spacer heights.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            this.RegisterEditor();

            OnSphereRadiusChanged(null, null);            

            // added the function we can set the margin between the each of 
            // the groupBoxes and adjust the margins.
            SetMargins();
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds each listed control's font with the family from HyFontManager while keeping
        /// that control's size. Controls not listed here keep the family they had.
        /// </summary>
        private void UpdatFont()
        {
            System.Drawing.FontFamily oFont = HyFontManager.GetInstance().GetFontFamily();

            this.Font = new Font(oFont, this.Font.Size);

            btnCreateMode.Font = new Font(oFont, btnCreateMode.Font.Size);
            btnEditMode.Font = new Font(oFont, btnEditMode.Font.Size);

            rbSupportEditorSettingAuto.Font = new Font(oFont, rbSupportEditorSettingAuto.Font.Size);
            lbSupportEditor_Range.Font = new Font(oFont, lbSupportEditor_Range.Font.Size);

            gbCreateMode.Font = new Font(oFont, gbCreateMode.Font.Size);
            gbAutoSupportControl.Font = new Font(oFont, gbAutoSupportControl.Font.Size);

            rbSupportEditorSettingGhostGuide.Font = new Font(oFont, rbSupportEditorSettingGhostGuide.Font.Size);
            rbSupportEditorSettingSemiAuto.Font = new Font(oFont, rbSupportEditorSettingSemiAuto.Font.Size);
            rbSupportEditorSettingEveryware.Font = new Font(oFont, rbSupportEditorSettingEveryware.Font.Size);
            lblSupportEditorSphereRadius.Font = new Font(oFont, lblSupportEditorSphereRadius.Font.Size);

            gbRegion.Font = new Font(oFont, gbRegion.Font.Size);
            lbStep1.Font = new Font(oFont, lbStep1.Font.Size);
            lbStep2.Font = new Font(oFont, lbStep2.Font.Size);
            btnAutoGenerate.Font = new Font(oFont, btnAutoGenerate.Font.Size);
            btnAutoMake.Font = new Font(oFont, btnAutoMake.Font.Size);
            btnClear.Font = new Font(oFont, btnClear.Font.Size);
        }

        /// <summary>
        /// Text is looked up by key. For some controls the key is the control's own Name, so
        /// renaming such a control also changes its lookup key.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            UpdatFont();

            this.Text = HyLanguageManager.GetInstance().GetText("HyFrmSupportEditor_Title");
            this.TabText = this.Text;

            btnCreateMode.Text = HyLanguageManager.GetInstance().GetText("btnCreateMode");
            btnEditMode.Text = HyLanguageManager.GetInstance().GetText("btnEditMode");

            rbSupportEditorSettingAuto.Text = HyLanguageManager.GetInstance().GetText("rbSupportEditorSettingAuto");
            lbSupportEditor_Range.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SupportRange");

            gbCreateMode.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_TYPE");
            gbAutoSupportControl.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_SETTING");

            rbSupportEditorSettingGhostGuide.Text = HyLanguageManager.GetInstance().GetText(rbSupportEditorSettingGhostGuide.Name);
            rbSupportEditorSettingSemiAuto.Text = HyLanguageManager.GetInstance().GetText(rbSupportEditorSettingSemiAuto.Name);
            rbSupportEditorSettingEveryware.Text = HyLanguageManager.GetInstance().GetText(rbSupportEditorSettingEveryware.Name);
            lblSupportEditorSphereRadius.Text = HyLanguageManager.GetInstance().GetText(lblSupportEditorSphereRadius.Name);

            gbRegion.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_SPHERE");

            lbStep1.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_STEP1");
            lbStep2.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_STEP2");
            btnAutoGenerate.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_GENERATE");
            btnAutoMake.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_MAKE");
            btnClear.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_CLEAR");

            if(m_SupportVisual != null)
            {
                m_SupportVisual.UpdateLanguage(eLanguage);
            }

            // when language is changed, arguments for combo box  will be updated.
            int iIndex = this.cmbSupportRange.SelectedIndex;
            this.cmbSupportRange.Items.Clear();
            this.cmbSupportRange.Items.Insert(0, HyLanguageManager.GetInstance().GetText("Support_cmbType_Touchplate"));
            this.cmbSupportRange.Items.Insert(1, HyLanguageManager.GetInstance().GetText("Support_cmbType_Everywhere"));
            this.cmbSupportRange.SelectedIndex = iIndex;
        }

        public void RefreshStatus()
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

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme) { }

        public void UpdateLayout(float fScaleFactor, int CurrentDPI) { }

        /// <summary>
        /// CheckedChanged fires for both the radio that loses the check and the one that gains it,
        /// so unchecked senders return early and each switch is handled once. Tags "0" to "3" are
        /// cast straight to HySupportType, so the tags must match that enum's numeric values. Every
        /// type except Everywhere reloads the saved minimum flat spacing into the numeric box.
        /// </summary>
        private void OnRadioCheckChanged(object sender, EventArgs e)
        {
            RadioButton oCurrentRadio = sender as RadioButton;
            if (oCurrentRadio.Checked == false)
                return;

            int iSupportType = int.Parse((string)oCurrentRadio.Tag);
            HySupportManager.GetInstance().SupportType = (HySupportType)iSupportType;

            switch (HySupportManager.GetInstance().SupportType)
            {
                case HySupportType.SUPPORT_GUIDE:
                case HySupportType.SUPPORT_SEMI_AUTO:
                case HySupportType.SUPPORT_AUTO:
                    this.UpdateNumbericComponent(numFlatSpaing, Properties.Settings.Default.Support_Min_Flat);
                    break;
                default:
                    break;
            }

            UpdateEditorModeUI(HySupportManager.GetInstance().SupportType);
        }

        /// <summary>
        /// The window DPI is divided by 96 to give the scale; at 144 DPI that is 1.5, so the auto
        /// panel becomes (int)(225 × 1.5) = 337. Only the auto panel is scaled. The window height
        /// is the sum of the section heights and the spacer heights; for Semi Auto after SetMargins
        /// that is 150 + 300 + 90 + 0 + 10 + 10 + 10 = 370.
        /// </summary>
        private void UpdateEditorModeUI(HySupportType eSupportType)
        {
            float wdpi = WinApi.GetWindowDPI(null);
            float scale = wdpi / 96.0f;

            switch (eSupportType)
            {
                case HySupportType.SUPPORT_SEMI_AUTO:
                    {
                        gbCreateMode.Height = DEFAULT_CREATE_MODE_HEIGHT;
                        m_SupportVisual.Height = DEFAULT_SUPPORT_VISUAL_HEIGHT;
                        gbRegion.Height = DEFAULT_SEARCH_REGION_HEIGHT;
                        gbAutoSupportControl.Height = 0;

                        this.Size = new Size(this.Width, gbCreateMode.Height + m_SupportVisual.Height + gbRegion.Height + gbAutoSupportControl.Height+
                                            MarginPanel.Height + MarginPanel2.Height + MarginPanel3.Height);
                        break;
                    }
                case HySupportType.SUPPORT_AUTO:
                    {
                        gbCreateMode.Height = DEFAULT_CREATE_MODE_HEIGHT;
                        m_SupportVisual.Height = DEFAULT_SUPPORT_VISUAL_HEIGHT;
                        gbRegion.Height = 0;
                        gbAutoSupportControl.Height = (int)(DEFAULT_AUTO_SUPPORT_CONTROL_HEIGHT * scale);

                        this.Size = new Size(this.Width, gbCreateMode.Height + m_SupportVisual.Height + gbRegion.Height + gbAutoSupportControl.Height +
                                            MarginPanel.Height + MarginPanel2.Height + MarginPanel3.Height);

                        // The manager decides whether generated supports are already waiting; if
                        // so the workflow resumes at READY_TO_MAKE, otherwise it starts at IDLE.
                        if (HySupportManager.GetInstance().CheckAutoSupportState())
                        {
                            UpdateAutoSupportState(HyAutoSupportState.AUTO_SUPPORT_STATE_READY_TO_MAKE);
                        }
                        else
                        {
                            UpdateAutoSupportState(HyAutoSupportState.AUTO_SUPPORT_STATE_IDLE);
                        }

                        // Setting the combo from the static SUPPORT_RANGE raises
                        // OnSupportRangeChanged, which writes the same value back.
                        this.cmbSupportRange.SelectedIndex = (int)HySupportManager.SUPPORT_RANGE;
                        break;
                    }
                case HySupportType.SUPPORT_GUIDE:
                case HySupportType.SUPPORT_EVERYWHERE:
                default:
                    {
                        gbCreateMode.Height = DEFAULT_CREATE_MODE_HEIGHT;
                        m_SupportVisual.Height = DEFAULT_SUPPORT_VISUAL_HEIGHT;
                        gbRegion.Height = 0;

                        gbAutoSupportControl.Height = 0;

                        this.Size = new Size(this.Width, gbCreateMode.Height + m_SupportVisual.Height + gbRegion.Height + gbAutoSupportControl.Height +
                                             MarginPanel.Height + MarginPanel2.Height + MarginPanel3.Height);
                        break;
                    }
            }

        }

        /// <summary>
        /// Completion commands can arrive on a worker thread, so the update is queued with
        /// BeginInvoke. In that case m_CurrentState changes only later, when the UI thread runs the
        /// queued call.
        /// </summary>
        private void UpdateAutoSupportState(HyAutoSupportState eState)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<HyAutoSupportState>(_UpdateAutoSupportState), eState);
            }
            else
            {
                _UpdateAutoSupportState(eState);
            }
        }

        /// <summary>
        /// Only EDIT gives the Make button a different caption. m_CurrentState is stored after the
        /// text is set, and the click guards test that stored value.
        /// </summary>
        private void _UpdateAutoSupportState(HyAutoSupportState eState)
        {
            switch (eState)
            {
                case HyAutoSupportState.AUTO_SUPPORT_STATE_IDLE:
                    this.btnAutoMake.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_MAKE");
                    break;
                case HyAutoSupportState.AUTO_SUPPORT_STATE_GENERATING:
                case HyAutoSupportState.AUTO_SUPPORT_STATE_MAKING:
                    this.btnAutoMake.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_MAKE");
                    break;
                case HyAutoSupportState.AUTO_SUPPORT_STATE_READY_TO_MAKE:
                    this.btnAutoMake.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_MAKE");
                    break;
                case HyAutoSupportState.AUTO_SUPPORT_STATE_EDIT:
                    this.btnAutoMake.Text = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_EDIT");
                    break;
            }

            m_CurrentState = eState;
        }

        /// <summary>
        /// Each time the window becomes visible it reapplies the theme font, reloads all text and
        /// returns to create mode, whatever mode it was in when it was hidden.
        /// </summary>
        private void HyFrmSupportEditor_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {                
                Font baseFont = new Font(HyFontManager.GetInstance().GetFontFamily(), HyMiretoConstant.Theme.TOOL_WINDOW_BODY_FONT_SIZE, System.Drawing.FontStyle.Regular);
                this.ApplyFontStyle(baseFont);

                this.UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
                this.UpdateEditorMode(true);
            }
        }

        /// <summary>
        /// Closing is always cancelled, so the form instance lives on. The close request is passed
        /// on as CMD_MANUAL_SUPPORT_EDITOR_UPDATE with false.
        /// </summary>
        private void HyFrmSupportEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, false);
        }

        /// <summary>
        /// Escape sends the same notification as closing, and the key still goes on to base
        /// processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, false);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Ignored while a generate or make step is running. The state becomes GENERATING before
        /// the manager is called, so a second click during generation is blocked. Resetting
        /// AutoSupportEditable makes the next Make press run MakeAutoSupport.
        /// </summary>
        private void OnAutoGenerateClick(object sender, EventArgs e)
        {
            if (m_CurrentState == HyAutoSupportState.AUTO_SUPPORT_STATE_MAKING || m_CurrentState == HyAutoSupportState.AUTO_SUPPORT_STATE_GENERATING)
                return;

            UpdateAutoSupportState(HyAutoSupportState.AUTO_SUPPORT_STATE_GENERATING);
            HySupportManager.GetInstance().GenerateAutoSupport();
            AutoSupportEditable = false;
        }

        private void OnAutoMake_Click(object sender, EventArgs e)
        {
            if (m_CurrentState == HyAutoSupportState.AUTO_SUPPORT_STATE_MAKING || m_CurrentState == HyAutoSupportState.AUTO_SUPPORT_STATE_GENERATING)
                return;

            // Make toggles on AutoSupportEditable: the first press makes the supports, and the
            // press after that clears them with false and returns to editing the generated ones in
            // READY_TO_MAKE.
            if (!AutoSupportEditable)
            {
                UpdateAutoSupportState(HyAutoSupportState.AUTO_SUPPORT_STATE_MAKING);
                HySupportManager.GetInstance().MakeAutoSupport();
                AutoSupportEditable = true;
            }
            else
            {
                UpdateAutoSupportState(HyAutoSupportState.AUTO_SUPPORT_STATE_READY_TO_MAKE);
                // ClearAutoSupport is called before EditAutoSupport, here with false and in
                // OnClear_Click with true.
                HySupportManager.GetInstance().ClearAutoSupport(false);
                HySupportManager.GetInstance().EditAutoSupport();
                AutoSupportEditable = false;
            }
        }

        /// <summary>
        /// Blocked during generation or making; otherwise it calls ClearAutoSupport with true,
        /// re-enters editing and leaves the workflow at READY_TO_MAKE with Make set to run again.
        /// </summary>
        private void OnClear_Click(object sender, EventArgs e)
        {
            if (m_CurrentState == HyAutoSupportState.AUTO_SUPPORT_STATE_MAKING || m_CurrentState == HyAutoSupportState.AUTO_SUPPORT_STATE_GENERATING)
                return;

            UpdateAutoSupportState(HyAutoSupportState.AUTO_SUPPORT_STATE_READY_TO_MAKE);
            HySupportManager.GetInstance().ClearAutoSupport(true);
            HySupportManager.GetInstance().EditAutoSupport();
            AutoSupportEditable = false;
        }

        private void OnMinFlatSpaing_ValueChanged(object sender, EventArgs e)
        {
            var numeric = (NumericUpDown)sender;
            var fValue = (float)numeric.Value;
            // Values below 0.1 are neither stored nor saved, so the settings keep the last
            // accepted value.
            if (fValue >= 0.1f)
            {
                this.UpdateNumbericComponent(numeric, fValue);
            }
        }

        /// <summary>
        /// The combo position is cast to HySupportRangeType, and only an index that names a defined
        /// member is stored in the static SUPPORT_RANGE; any other index leaves SUPPORT_RANGE as it
        /// was.
        /// </summary>
        private void OnSupportRangeChanged(object sender, EventArgs e)
        {
            HySupportRangeType i5Res = (HySupportRangeType)this.cmbSupportRange.SelectedIndex;
            if (Enum.IsDefined(typeof(HySupportRangeType), i5Res))
                HySupportManager.SUPPORT_RANGE = i5Res;
        }

        private void OnCreateModeClick(object sender, EventArgs e)
        {
            this.UpdateEditorMode(true);
        }

        private void OnEditModeClick(object sender, EventArgs e)
        {
            this.UpdateEditorMode(false);

        }

        /// <summary>
        /// Writes the manager's create or edit flag and keeps exactly one of the two mode buttons
        /// selected. Create mode restores the layout for the current type and clears the preview.
        /// Edit mode hides everything except the 300 px preview, which shows the manager's selected
        /// support. Collision data is cleared on both paths.
        /// </summary>
        private void UpdateEditorMode(bool isCreateMode)
        {
            HySupportManager.GetInstance().IsCreateMode = isCreateMode;

            btnCreateMode.Selected = isCreateMode;
            btnEditMode.Selected = !isCreateMode;

            String strCreateModeTitle = "";
            if (isCreateMode == true)
            {
                strCreateModeTitle = HyLanguageManager.GetInstance().GetText("SUPPORT_EDITOR_TYPE");
                UpdateEditorModeUI(HySupportManager.GetInstance().SupportType);
            }
            else
            {            
                gbCreateMode.Height = 0;
                m_SupportVisual.Height = DEFAULT_SUPPORT_VISUAL_HEIGHT;
                gbRegion.Height = 0;                
                gbAutoSupportControl.Height = 0;

                this.Size = new Size(this.Width, ( gbCreateMode.Height + m_SupportVisual.Height + gbRegion.Height + gbAutoSupportControl.Height) 
                                    + MarginPanel.Height + MarginPanel2.Height + MarginPanel3.Height);
            }

            this.gbCreateMode.Text = strCreateModeTitle;

            if (isCreateMode == true)
            {
                UpdateEditorModeUI(HySupportManager.GetInstance().SupportType);
                m_SupportVisual.UpdateShape(null);
            }
            else
            {
                m_SupportVisual.UpdateShape(HySupportManager.GetInstance().SelectedSupport);
            }
            HySupportManager.GetInstance().ClearCollisionData();
        }
       
        /// <summary>
        /// AutoScroll is on, so each resize scrolls the content back to the top.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            this.VerticalScroll.Value = 0;
        }

        /// <summary>
        /// A null support changes nothing apart from raising and lowering m_Lock; otherwise the
        /// preview is redrawn for the given support.
        /// </summary>
        private void UpdateProperty(Hy3DSupport oCurSupport)
        {
            m_Lock = true;
            if (oCurSupport != null)
            {
                this.m_SupportVisual.UpdateShape(oCurSupport);

                if (oCurSupport.LockTop)
                {
                    var bcp = oCurSupport.BottomCollision.LocalPosition;
                }
                else
                {
                    var bcp = oCurSupport.BottomCollision.LocalPosition;
                }
            }
            m_Lock = false;
        }

        /// <summary>
        /// Applies the base font by control type, container by container, and then resets the mode
        /// buttons to the create-mode selection. VisibleChanged calls UpdateEditorMode(true) right
        /// after this, which sets the same selection.
        /// </summary>
        private void ApplyFontStyle(System.Drawing.Font baseFont)
        {
            this.Font = baseFont;

            WinUtil.ChangeChildControlFont(this, typeof(GroupBox), baseFont);
            WinUtil.ChangeChildControlFont(this.tableLayoutPanel1, typeof(UIComponents.HyImageButton), baseFont);
            WinUtil.ChangeChildControlFont(this.gbCreateMode, typeof(CheckBox), baseFont);
            WinUtil.ChangeChildControlFont(this.gbRegion, typeof(Label), baseFont);
            WinUtil.ChangeChildControlFont(this.tableTypeAuto2, typeof(Label), baseFont);
            WinUtil.ChangeChildControlFont(this.tableTypeAuto2, typeof(UIComponents.HyNumericUpDown), baseFont);
            WinUtil.ChangeChildControlFont(this.tableTypeAuto2, typeof(ComboBox), baseFont);
            WinUtil.ChangeChildControlFont(this.tableTypeAuto, typeof(Label), baseFont);
            WinUtil.ChangeChildControlFont(this.tableTypeAuto, typeof(UIComponents.HyImageButton), baseFont);

            btnCreateMode.Selected = true;
            btnEditMode.Selected = false;
        }

        /// <summary>
        /// Activation and leaving focus post the same command, with true and with false, so
        /// listeners can track whether this dock window is active.
        /// </summary>
        private void OnActivated(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_DOCK_ACTIVITE, true);            
        }

        private void OnFocusLeave(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_DOCK_ACTIVITE, false);
        }

    }
}
