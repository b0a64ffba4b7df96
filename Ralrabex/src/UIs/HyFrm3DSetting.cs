/*
 * Shows the environment settings dialog and writes each change straight into the shared option
 * singletons from each control's handler, so Ok and Cancel only close it. The constructor pushes
 * stored history and renderer options into the database manager and static renderer state. Load
 * registers the form with HyFormEditorManager, fills controls through RefreshForm, then attaches
 * the extruder handlers and builds the file-name list. UpdateLayout queues DPI scale factors under
 * a lock, and a listener thread started in Load drains one per 10 ms poll, resizing the Device
 * group on the UI thread. Becoming visible reapplies theme colours, button styles and icons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;

using Velvovik.WinFormsUI.Profile;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Util;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Communication;
using Ralrabex.ThirdParty.Platform;

namespace Ralrabex.UIs
{
    /// <summary>
    /// The IHyFormEditor members are explicit and have empty bodies. The real registration, theming
    /// and refresh go through the private methods of the same names, and through UpdateStatus for
    /// the refresh command.
    /// </summary>
    public class HyFrm3DSetting : Form, IHyFormEditor
    {
        /// <summary>
        /// This one string is both the key under which the form registers with HyFormEditorManager
        /// and the form's Name set in InitializeComponent.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrm3DSetting";

        public const float CAM_NEAR = 1f;
        public const float CAM_FAR = 1000000f;

        #region   private member Queues       
        /// <summary>
        /// Scale factors wait here between UpdateLayout, which can run on any thread, and
        /// HandleScaleEvent on the listener thread. Every Enqueue, Peek and Dequeue happens inside
        /// a lock on m_ObjScaleSync.
        /// </summary>
        private Queue<float> m_ScaleVentQueue = new Queue<float>();
        /// <summary>
        /// The lock object is static, so queue access from every instance of this form is
        /// serialised on the same lock.
        /// </summary>
        private static readonly object m_ObjScaleSync = new object();

        // Current UI ScaleFactor
        private float m_fCurrentScaleFactor = 1.0f;
        #endregion

        /// <summary>
        /// Set to true in Load just before the listener thread starts, and set to false in
        /// FormClosing. StartScalingListener re-reads it before each poll.
        /// </summary>
        private bool m_bListeningUiScaling;
        /// <summary>
        /// Raised only for the duration of _AdaptScaleFactor's call into
        /// ChangeVisibleStateInDeviceGroup. That is what lets the Device group be resized there and
        /// nowhere else.
        /// </summary>
        private bool m_bDPIChanged;
        /// <summary>
        /// 0 means the base height hasn't been captured yet. The first rescale stores the Device
        /// group's height at that moment, and every later rescale multiplies that stored value.
        /// </summary>
        private int m_nDeviceGroupBaseHeight;

        /// <summary>
        /// The device, material and date strings are captured once in the constructor. They are
        /// used only to build the cbFilename entries in Load, so later device or material changes
        /// don't alter those entries.
        /// </summary>
        private string m_strDevice = "";
        private string m_strMaterial = "";
        private string m_strDate = "";

        NumberFormatInfo NFormat = CultureInfo.InvariantCulture.NumberFormat;

        #region Designer Members
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;
        private ColorDialog colorDialog;
        private HyImageButton btnOk;
        /// <summary>
        /// The three colour panels show the stored colours. ColorPanel_Click tells them apart by
        /// their Name, not by the field.
        /// </summary>
        public Panel m_pnlColorOutside;
        private Panel pnlContent;
        private Label m_lblLanguage;
        private ComboBox m_Language;
        private Label m_lblPathProfile;
        private TextBox m_PathProfile;
        private HyImageButton m_SetPathProfile;
        private HyImageButton btnCancle;
        private Label lblEnv_ColorOutside;
        private ComboBox m_cmbIconSize;
        private Label m_lblIconSize;
        private Label label6;
        private PictureBox m_picClose;
        private CheckBox m_chkGridUse;
        private Label m_lblGridUse;
        private CheckBox m_chkUseBackface;
        private Label m_lblUseBackface;
        private Label lblBackfaceColor;
        public Panel m_pnlBackfaceColor;
        private CheckBox chkAutoUpdate;
        private Label lblAutoUpdate;
        private Label m_lbTheme;
        private ComboBox m_cmbTheme;
        private Label m_lblRetention;
        private TextBox tbLimitCount;
        private Label m_lblRemainCount;
        private ComboBox cbRetentionLimit;
        private Label lblPrinter_Model;
        private Label m_lblRetentionBehavior;
        private ComboBox cbLimitBehavior;
        private Label lblUnitOfLimitation;
        private HyImageButton btnDeleteHistory;
        private CheckBox chkUseHistory;
        private Label lblUseHistory;
        private Label lblDeleteHistory;
        private Label lblModelOutline;
        private CheckBox chkModelOutline;
        private HyGroupBox gbEnvironment_Device;
        private HyGroupBox gbEnvironment_Common;
        private HyGroupBox gbEnvironment_Color;
        private HyGroupBox gbEnvironment_History;
        private HyGroupBox gbEnvironment_Rendering;
        private HyGroupBox gbEnvironment_Update;
        private HyImageButton btnCheckUpdate;
        private CheckBox chkUseWiFi;
        private Label lblUseWifiConnection;
        private ComboBox cbExtruder1;
        private Label label4;
        private ComboBox cbExtruder2;
        private Label lbExtruder2;
        private Label lblEnv_ColorBottom;
        public Panel m_pnlColorBottom;
        private HyGroupBox gbEnvironment_OutputFile;
        private ComboBox cbFilename;
        private Label lblfilename;
        private HyImageButton btnMachineSelect;
        #endregion

        /// <summary>
        /// Order matters here. The device, material and date strings are built first, then the
        /// controls, then the image dictionary that UpdateImage needs, then the history and
        /// renderer state. The theme selection comes last, because it touches a control.
        /// </summary>
        public HyFrm3DSetting()
        {
            // get current device string
            m_strDevice = GalleDex.GetDeviceName(HyOptionManager.GetInstance().PrintSetting.SelectedDevice, true);

            // remove unused word in this device string
            string temp = null;
            // Keeps the device name up to the first '('. For example, "NAME (X)" becomes "NAME "
            // with the trailing space kept. A name without '(' is kept whole; an empty name leaves
            // null, since temp starts as null.
            for (int i = 0; i < m_strDevice.Length; i++)
            {
                if (m_strDevice[i] == '(')
                    break;
                else
                    temp += (m_strDevice[i]).ToString();
            }

            // For an empty device name the loop never runs and m_strDevice becomes null. The
            // string concatenation in Load treats null as "", so "Filename(" + null + ", M)" gives
            // "Filename(, M)".
            m_strDevice = temp;

            // get current material string
            string strLeft = HyOptionManager.GetInstance().PrintSetting.GetMaterialType("0");
            // Extruders are addressed by the strings "0" and "1". The extruder combos use the same
            // keys through their Tag.
            string strRight = HyOptionManager.GetInstance().PrintSetting.GetMaterialType("1");

            // The right extruder's material is added only when both extruders are enabled.
            if (HyOptionManager.GetInstance().PrintSetting.LeftExtruder == true
                && HyOptionManager.GetInstance().PrintSetting.RightExtruder == true)
            {
                // With both extruders on and materials "A" and "B", the text is "A, B". With only
                // one on, it is just the left material, even when that is the disabled side.
                m_strMaterial = strLeft + ", " + strRight;
            }
            else
            {
                m_strMaterial = strLeft;
            }

            // get current date
            m_strDate = DateTime.Now.ToShortDateString();
            // ToShortDateString follows the current culture, so only '/' separators become '-';
            // other separators stay.
            m_strDate = m_strDate.Replace("/", "-");

            // The designer runs the constructor in design mode; controls are created only at run
            // time.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                InitializeComponent();
            }

            // This must exist before UpdateTheme runs, because UpdateImage clears it.
            m_DicImage = new Dictionary<string, Image>();

            // One option object is read for all of the copies below. The later lines reach the
            // same object through the manager again.
            HyGeneralOption option = HyGeneralOptionManager.GetInstance().GeneralOption;
            HyDatabaseManager database = HyDatabaseManager.GetInstance();
            // Copies the stored history options into the database manager and sets the unit label.
            // An enum value outside these cases leaves the database value as it was.
            switch (option.HistoryOption.DataBaseLimitType)
            {
                case DatabaseLimitationType.TimeLimited:
                    database.DatabaseSaveLimitationType = DatabaseLimitationType.TimeLimited;
                    lblUnitOfLimitation.Text = "days";
                    break;
                case DatabaseLimitationType.FileSize:
                    database.DatabaseSaveLimitationType = DatabaseLimitationType.FileSize;
                    lblUnitOfLimitation.Text = "MB";
                    break;
                case DatabaseLimitationType.ItemCount:
                    database.DatabaseSaveLimitationType = DatabaseLimitationType.ItemCount;
                    lblUnitOfLimitation.Text = "ea";
                    break;
            }
            // Same rule as the switch above: a behaviour value not listed here leaves the database
            // manager's current setting unchanged.
            switch (option.HistoryOption.LimitReachedBehavior)
            {
                case LimitCountReachedBehavior.None:
                    database.RemainCountReachedBehavior = LimitCountReachedBehavior.None;
                    break;
                case LimitCountReachedBehavior.DeleteAll:
                    database.RemainCountReachedBehavior = LimitCountReachedBehavior.DeleteAll;
                    break;
                case LimitCountReachedBehavior.Overwrite:
                    database.RemainCountReachedBehavior = LimitCountReachedBehavior.Overwrite;
                    break;
            }
            // Copied as stored, with no range check. tbLimitCount_TextChanged can have stored any
            // int, including negatives, or the fallback 100.
            database.RemainItemCount = HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.RemainCount;
            // Constructing the form pushes the stored backface and outline options into static
            // renderer state.
            HyMiretoConstant.Theme.MODEL_BACKFACE_COLOR = option.ColorOption.Color_BackFace;
            // The renderer keeps its own Hy3DColor copy built from the stored
            // System.Drawing.Color. It is set here and not by the Color panel handlers.
            Hy3DMesh.BackFaceColor = new Hy3DColor(option.ColorOption.Color_BackFace);
            Hy3DPrintModel.VisibleBackFace = HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseBackface;
            Hy3DPrintModel.UseSelectedBorder = HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.DrawSelectedModelOutLine;
            // The combo index is the enum's integer value, so the item order must follow
            // HyThemeType.
            m_cmbTheme.SelectedIndex = (int)(HyMiretoConstant.Property.ThemeType);
        }
        #region IHyFormEditor Members

        /// <summary>
        /// Loads every control from the current options inside one try block. The first exception
        /// skips all the controls after it, is written to the trace and is shown in a message box
        /// owned by this form. Assigning Checked, Text or a selection raises that control's change
        /// handler only when the value really differs. In that case the handler writes the value
        /// back into the option.
        /// </summary>
        private void RefreshForm()
        {
            try
            {
                // The print setting gives the selected device, used for the button caption, the
                // printing method and the extruder lists.
                HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;

                string strDeviceName = GalleDex.SeparateDeviceName(GalleDex.GetDeviceName(printSetting.SelectedDevice, true));
                btnMachineSelect.Text = strDeviceName;

                HyGeneralOption option = HyGeneralOptionManager.GetInstance().GeneralOption;

                // chkUseHistory reacts only to Click, which an assignment to Checked doesn't
                // raise. That is why the state is applied by the explicit SetHistoryCheckedState
                // call below.
                chkUseHistory.Checked = option.HistoryOption.UseHistory;

                // The match works only because the combo items are spelled exactly as the enum
                // names. Setting the selection raises the SelectedIndexChanged handlers, which
                // parse the name back into the option.
                cbRetentionLimit.SelectedItem = option.HistoryOption.DataBaseLimitType.ToString();
                cbLimitBehavior.SelectedItem = option.HistoryOption.LimitReachedBehavior.ToString();
                // If the text already equals this value, no TextChanged is raised and nothing is
                // written.
                tbLimitCount.Text = option.HistoryOption.RemainCount.ToString();
                
                // This also writes UseHistory back into the option, not just the enabled state.
                SetHistoryCheckedState(option.HistoryOption.UseHistory);
                
                // selectedItem is reused only as a holder while the two items are created. The
                // actual selection is made in the loop below.
                LanguageComboBoxItem selectedItem = null;
                // The language list is rebuilt on each refresh, replacing the designer strings.
                // DisplayMember makes the combo show DisplayText.
                m_Language.Items.Clear();
                m_Language.DisplayMember = "DisplayText";

                // Both display texts are fixed English words, whatever the current UI language is.
                selectedItem = new LanguageComboBoxItem("English", HyLanguageType.HY_LANGUAGE_ENGLISH);
                m_Language.Items.Add(selectedItem);

                selectedItem = new LanguageComboBoxItem("Korean", HyLanguageType.HY_LANGUAGE_KOREAN);
                m_Language.Items.Add(selectedItem);

                // If no entry matches the current language, nothing is selected.
                foreach (LanguageComboBoxItem item in m_Language.Items)
                {
                    // Each item is compared with the manager's current language, not with the
                    // stored option string.
                    if (item.LanguageType == HyLanguageManager.GetInstance().CurrentLanguage)
                    {
                        m_Language.SelectedItem = item;
                    }
                }

                // The icon size list is rebuilt on every refresh. Index 0 maps to IconSize 1 and
                // index 1 to IconSize 2.
                m_cmbIconSize.Items.Clear();
                
                m_cmbIconSize.Items.Insert(0, "Medium");
                m_cmbIconSize.Items.Insert(1, "Large");
                // IconSize is 1-based (Medium = 1, Large = 2). A stored value outside 1–2 throws
                // here, and the catch below reports it.
                m_cmbIconSize.SelectedIndex = option.SoftwareOption.IconSize - 1;

                // chkModelOutline_CheckedChanged stores this back only if the checkbox actually
                // flips.
                chkModelOutline.Checked = option.SoftwareOption.DrawSelectedModelOutLine;

                chkAutoUpdate.Checked = option.SoftwareOption.UseAutoUpdate;
                m_chkGridUse.Checked = option.SoftwareOption.ShowGrid;
                m_chkUseBackface.Checked = option.SoftwareOption.UseBackface;
                chkUseWiFi.Checked = option.SoftwareOption.UseWiFiConnection;
                // The path box is read-only. Its text changes only here and in
                // m_SetPathProfile_Click.
                m_PathProfile.Text = option.UserProfilePath;

                // m_bDPIChanged is false on this path, so the call only sets the Wi-Fi row's
                // visibility and puts the Colour group 17 px under the Device group.
                ChangeVisibleStateInDeviceGroup(printSetting.SelectedDevice.GetPrintingMethod());

                // The panels take their colours from the stored options. Invalidate makes each one
                // repaint with the new BackColor.
                m_pnlBackfaceColor.BackColor = option.ColorOption.Color_BackFace;
                m_pnlColorOutside.BackColor = option.ColorOption.Color_Outside;
                m_pnlColorBottom.BackColor = option.ColorOption.Color_Bottom;

                m_pnlBackfaceColor.Invalidate();
                m_pnlColorOutside.Invalidate();
                m_pnlColorBottom.Invalidate();

                // UpdateLanguage also reapplies the font family, so a refresh resets fonts as well
                // as texts.
                UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);

                // Update Extruder profile
                var deviceName = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;
                // The lists must be refilled before selecting. Selection matches strings produced
                // by the same FormatExtruderItem. If no profile is stored, GetExtruderItem returns
                // "", which matches no item.
                UpdateExtrudeType(deviceName);
                cbExtruder1.SelectedItem = GetExtruderItem("0");
                cbExtruder2.SelectedItem = GetExtruderItem("1");
            }
            catch (Exception e)
            {
                // The error is logged first, then reported to the user. RefreshForm itself doesn't
                // rethrow.
                HyTrace.WriteLineError(e);
                WinUtil.ShowMessageBoxOwner(this, e.Message);
            }
        }

        /// <summary>
        /// Returns "" when no profile is stored for this extruder number.
        /// </summary>
        private string GetExtruderItem(string extruder_nr)
        {
            var item = "";
            // The profiles are keyed by extruder number as a string, the same "0" or "1" that the
            // combo Tags hold.
            var profiles = HyJsonSettingManager.GetInstance().GetExtruderProfile();
            if (profiles.ContainsKey(extruder_nr))
            {
                var profile = profiles[extruder_nr];
                // The stored profile name goes through the same formatter as the folder's file
                // names, so the result compares equal to a combo item.
                item = FormatExtruderItem(profile);
            }
            return item;
        }

        /// <summary>
        /// Turns a profile file name into a combo item by splitting on '-'. "NAME-0.4-EXTRUDER-FFF"
        /// gives "NAME-0.4". For a name containing "DUAL", like "NAME-0.4-DUAL_TYPE_1_A-FFF", the
        /// third part is split on '_' to give ["DUAL","TYPE","1","A"], and the result is
        /// "NAME-0.4-1". If there aren't exactly four '_' parts, the number falls back to "0". The
        /// name needs at least two '-' parts, or three when it contains "DUAL", or indexing throws.
        /// </summary>
        private string FormatExtruderItem(string extruderProfile)
        {
            // A '-' split of "NAME-0.4-EXTRUDER-FFF" gives four parts, of which only the first two
            // are used outside the DUAL case.
            var name = extruderProfile.Split('-');
            if (extruderProfile.Contains("DUAL"))
            {
                var extruderNr = "0";
                var sub = name[2].Split('_');
                // "DUAL_TYPE_1" gives three '_' parts, so the number stays "0" and the item
                // becomes "NAME-0.4-0".
                if (sub.Length == 4)
                {
                    extruderNr = sub[2];
                }
                return string.Format("{0}-{1}-{2}", name[0], name[1], extruderNr);
            }
            return string.Format("{0}-{1}", name[0], name[1]);
        }

        /// <summary>
        /// Posts to the UI thread when called from another thread. BeginInvoke returns at once, so
        /// visibility may change after the caller goes on.
        /// </summary>
        private void UpdateExtruderVisibilty(bool isDual)
        {
            // Called from UpdateExtrudeType. The check lets it also run safely from a non-UI
            // thread by posting to the form's thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(_UpdateExtruderVisibilty), new object[] { isDual });
                return;
            }
            _UpdateExtruderVisibilty(isDual);
        }

        /// <summary>
        /// Runs on the UI thread. The label and the combo for extruder 2 are always shown or hidden
        /// together.
        /// </summary>
        private void _UpdateExtruderVisibilty(bool isDual)
        {
            lbExtruder2.Visible = isDual;
            cbExtruder2.Visible = isDual;
        }

        /// <summary>
        /// Rebuilds both extruder lists from the file names in the install extruder folder.
        /// Clearing empties each selection, and On_Extruder_SelectedIndexChanged returns at once
        /// while SelectedItem is null. Files that format to the same text are added twice.
        /// </summary>
        private void UpdateExtrudeType(HyDeviceName eSelectedDevice)
        {
            // Read fresh on every call, so turning the high-temperature option on shows its
            // profiles from the next refresh.
            var useHightTemp = HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseHighTemperatureProfile;
            // Dual devices fill both combos with the DUAL profiles. Other devices fill only
            // cbExtruder1, and cbExtruder2 is hidden.
            bool isDual = GalleDex.IsDualExtrude(eSelectedDevice);
            // Items come in the order Directory.GetFiles returns them, which isn't guaranteed to
            // be sorted. A missing folder throws, which RefreshForm catches and reports.
            var files = Directory.GetFiles(HyGeneralOption.INSTALL_PATH_EXTRUDER);
            cbExtruder1.Items.Clear();
            cbExtruder2.Items.Clear();
            // The visibility is set before the lists are filled. On a non-UI thread it is posted
            // and may be applied later.
            UpdateExtruderVisibilty(isDual);
            foreach (var file in files)
            {
                // Only the base name is used, so "NAME-0.4-EXTRUDER-FFF.json" and any other
                // extension give the same item text.
                var name = Path.GetFileNameWithoutExtension(file);
                if (!isDual)
                {
                    if (!name.Contains("DUAL"))
                    {
                        cbExtruder1.Items.Add(FormatExtruderItem(name));
                    }
                }
                else if (name.Contains("DUAL"))
                {
                    // On dual devices, the "HIGH_FILAMENT-0.4-DUAL_TYPE" profiles are listed only
                    // when UseHighTemperatureProfile is on. Single-extruder devices list only
                    // non-DUAL files, and only in cbExtruder1.
                    if (useHightTemp || !name.Contains("HIGH_FILAMENT-0.4-DUAL_TYPE"))
                    {
                        cbExtruder1.Items.Add(FormatExtruderItem(name));
                        cbExtruder2.Items.Add(FormatExtruderItem(name));
                    }
                }
            }
        }

        /// <summary>
        /// Shared by cbExtruder1 and cbExtruder2. It is attached in Load after the first
        /// RefreshForm, so it sees user choices and every later refresh.
        /// </summary>
        private void On_Extruder_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cbo = (ComboBox)sender;
            // The Tag ("0" or "1" in the designer) picks the extruder. A missing Tag counts as
            // extruder "0".
            var extruderNr = cbo.Tag != null ? cbo.Tag.ToString() : "0";

            if (cbo.SelectedItem == null)
                return;

            // The item text is split on '-', so "NAME-0.4" gives two parts and "NAME-0.4-1" gives
            // three. A profile name whose first part has its own '-' gives more parts and writes
            // nothing.
            var item = cbo.SelectedItem.ToString();
            string[] arItems = item.Split('-');
            string profile_name = null;

            // Rebuilds the profile name from the combo item, inverting FormatExtruderItem. Two
            // parts give "X-Y-EXTRUDER-FFF" and three give "X-Y-DUAL_TYPE_Z_A-FFF". Any other
            // count leaves profile_name null and skips the write.
            if (arItems.Length == 2)
            {
                // Example: "NAME-0.4" becomes "NAME-0.4-EXTRUDER-FFF".
                profile_name = string.Format("{0}-{1}-EXTRUDER-FFF", arItems[0], arItems[1]);
            }
            else if (arItems.Length == 3)
            {
                // Example: "NAME-0.4-1" becomes "NAME-0.4-DUAL_TYPE_1_A-FFF". The "_A" part is
                // always written, whatever the original file had.
                profile_name = string.Format("{0}-{1}-DUAL_TYPE_{2}_A-FFF", arItems[0], arItems[1], arItems[2]);
            }

            if (!string.IsNullOrEmpty(profile_name))
            {
                // The profile is stored first. CMD_GCODE_SETDIRTY then marks the existing G-code
                // as out of date.
                HyJsonSettingManager.GetInstance().SetExtruderProfile(extruderNr, profile_name);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);

                // The material check is made against the options of the newly stored profile, for
                // this extruder only.
                var setting = HyJsonSettingManager.GetInstance().FindSetting("material_type", extruderNr);
                var materialType = HyJsonSettingManager.GetInstance().GetMaterialType(extruderNr);

                // If the new extruder profile doesn't offer the current material, the user value
                // is cleared. Then the device default material is loaded, defaults are reloaded
                // and the settings are saved, in that order.
                if (setting.Options.ContainsKey(materialType) == false)
                {
                    HyJsonSettingManager.GetInstance().UpdateSettingUserValue(extruderNr, "material_type", null);
                    var defaultMaterial = HyJsonSettingManager.GetInstance().GetDeviceDefaultMaterial(setting.Options);
                    HyOptionManager.GetInstance().LoadMaterial(extruderNr, defaultMaterial);
                    HyJsonSettingManager.GetInstance().LoadDefaultValue();
                    HyJsonSettingManager.GetInstance().SaveExist();
                }
            }

            // Runs for every non-null selection, including the ones RefreshForm makes once this
            // handler is attached. A refresh with "HIGH_TEMP-0.4" selected therefore shows the
            // warning again.
            ShowWarningPopup(item);
        }

        private void ShowWarningPopup(string profile_name)
        {
            // This is an exact string match on the combo item. Only the two-part form
            // "HIGH_TEMP-0.4" matches; a dual item carries a third "-n" part.
            if (profile_name.Equals("HIGH_TEMP-0.4"))
            {
                // The message text comes from the language manager, so it follows the current UI
                // language.
                string strMessage = HyLanguageManager.GetInstance().GetText("msg_warning_high_temperature");
                HyCommomMessageBox.ShowNormalMessageBox(MessageBoxIcon.Warning, strMessage, MessageBoxButtons.OK, true);
            }
        }

        /// <summary>
        /// Sets the Device group's height for the current scale and the visibility of the Wi-Fi
        /// row, then moves the Colour group so it stays under the Device group.
        /// </summary>
        private void ChangeVisibleStateInDeviceGroup(HyPrintingMethod method)
        {
            // The device group's height before its first rescale, which each rescale scales.
            if (m_bDPIChanged == true && m_nDeviceGroupBaseHeight == 0)
                m_nDeviceGroupBaseHeight = gbEnvironment_Device.Height;
            // FDM devices also decide the Wi-Fi row visibility. Other printing methods only resize
            // and leave the row as it was.
            switch (method)
            {
                case HyPrintingMethod.FDM:
                    // m_bDPIChanged is true only inside _AdaptScaleFactor, so a call from
                    // RefreshForm never resizes. The height held before the first rescale is
                    // scaled, so factors don't compound: 141 × 1.25 = 176, then 141 × 1.5 = 211.
                    if (m_bDPIChanged == true)
                    {
                        if (this.AutoScaleFactor.Width != 1.0f)
                            gbEnvironment_Device.Height = (int)(m_nDeviceGroupBaseHeight * m_fCurrentScaleFactor);
                    }
                    // Starts true, and is set to false only for the two devices listed below.
                    bool bVisible = true;
                    HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;
                    // The Wi-Fi row is hidden only for the 110F and 210F devices.
                    if (printSetting.SelectedDevice == HyDeviceName.HY_DEVICE_3DP_110F || printSetting.SelectedDevice == HyDeviceName.HY_DEVICE_3DP_210F)
                    {
                        bVisible = false;
                    }
                    else
                    {
                        bVisible = true;
                    }

                    lblUseWifiConnection.Visible = bVisible;
                    chkUseWiFi.Visible = bVisible;

                    break;

                // Non-FDM methods get the same height rule as FDM, but the Wi-Fi row is left in
                // whatever state it had.
                default:
                    if (m_bDPIChanged == true)
                    {
                        if (this.AutoScaleFactor.Width != 1.0f)
                            gbEnvironment_Device.Height = (int)(m_nDeviceGroupBaseHeight * m_fCurrentScaleFactor);
                    }
                    break;
            }

            // The Color group is kept 17 px below the Device group. With the designer values, 17 +
            // 141 = 158, and 158 + 17 = 175.
            gbEnvironment_Color.Location = new Point(gbEnvironment_Color.Location.X, gbEnvironment_Device.Bottom + 17);
        }

        /// <summary>
        /// Runs once, when the form is first shown. Registration comes before RefreshForm so the
        /// form is already known to HyFormEditorManager when the controls fill.
        /// </summary>
        private void frm3DSetting_Load(object sender, EventArgs e)
        {
            // The listener thread is created as a foreground thread, so it keeps running until
            // FormClosing clears the flag.
            if (HyValue.GetInstance().bEnableDPIAwareInterface == true)
            {
                m_bListeningUiScaling = true;
                Thread t = new Thread(new ThreadStart(StartScalingListener));

                // The thread has nothing else referencing it. Only m_bListeningUiScaling stops its
                // loop.
                t.Start();
            }

            // Registering here means CMD_REFRESH_ENVIORMENT_VALUES reaches this form only after
            // its first Load.
            RegisterEditor();
            // RefreshForm runs before the extruder handlers below are attached, so the initial
            // SelectedItem assignments in it don't write extruder profiles or mark the G-code
            // dirty. Later refreshes from CMD_REFRESH_ENVIORMENT_VALUES do run the handler and
            // write back the same profile.
            RefreshForm();

            //register extruder combobox events
            cbExtruder1.SelectedIndexChanged += new EventHandler(On_Extruder_SelectedIndexChanged);
            // Both combos share one handler, which tells them apart by their Tag.
            cbExtruder2.SelectedIndexChanged += new EventHandler(On_Extruder_SelectedIndexChanged);

            // The designer's placeholder entries are replaced. The list position is the stored
            // GcodeFileNameType value, so reordering these eight entries changes the meaning of
            // saved values. A stored value outside 0–7 makes SelectedIndex throw.
            cbFilename.Items.Clear();
            // With device "X " and material "M", the first entry is "Filename(X , M)", because the
            // constructor's trimming keeps the trailing space.
            cbFilename.Items.AddRange(new object[]{
            "Filename(" + m_strDevice + ", " + m_strMaterial + ")",
            "Filename(" + m_strDevice + ", " + m_strMaterial + "), " + m_strDate,
            m_strDate + ", Filename(" + m_strDevice + ", " + m_strMaterial + ")",
            "Filename",
            "Filename, " + m_strDate,
            m_strDate + ", Filename",
            m_strMaterial + ", Filename",
            m_strMaterial + ", " + m_strDate + ", Filename"
            });
            // Setting SelectedIndex raises cbFilename_SelectedIndexChanged, so every load also
            // saves the application Settings.
            cbFilename.SelectedIndex = HyOptionManager.GetInstance().PrintSetting.GcodeFileNameType;
        }

        /// <summary>
        /// The listener thread stops after its current poll. Unregistering stops further commands
        /// from reaching this form.
        /// </summary>
        private void frm3DSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_bListeningUiScaling = false;
            UnRegisterEditor();
        }

        /// <summary>
        /// Pairs the shown text with its language value. RefreshForm sets DisplayMember to
        /// "DisplayText", so only the text appears in the combo.
        /// </summary>
        private class LanguageComboBoxItem
        {
            private string m_strDisplayText = string.Empty;
            private HyLanguageType m_LanguageType = HyLanguageType.HY_LANGUAGE_ENGLISH;

            /// <summary>
            /// Keeps the defaults: empty text and English.
            /// </summary>
            public LanguageComboBoxItem()
            {
            }

            public LanguageComboBoxItem(string strDisplayText, HyLanguageType type)
            {
                this.m_strDisplayText = strDisplayText;
                this.m_LanguageType = type;
            }

            public string DisplayText
            {
                get { return m_strDisplayText; }
                set { m_strDisplayText = value; }
            }

            public HyLanguageType LanguageType
            {
                get { return m_LanguageType; }
                set { m_LanguageType = value; }
            }
        }

        /// <summary>
        /// Only the size is kept. Style falls back to Regular, so bold designer fonts lose bold.
        /// </summary>
        private Font ChangeFontFamily(Control ctrl, FontFamily family)
        {
            return new Font(family, ctrl.Font.Size);
        }

        /// <summary>
        /// Reapplies the font family from HyFontManager to the form and the controls listed here.
        /// Any other control that sets its own Font in the designer keeps that family.
        /// </summary>
        private void UpdateFont()
        {
            FontFamily family = HyFontManager.GetInstance().GetFontFamily();
            // The form's font is replaced first. Controls that don't set their own font follow it.
            this.Font = ChangeFontFamily(this, family);
            m_lblLanguage.Font = ChangeFontFamily(m_lblLanguage, family);
            m_lblIconSize.Font = ChangeFontFamily(m_lblIconSize, family);
            m_lblPathProfile.Font = ChangeFontFamily(m_lblPathProfile, family);
            lblEnv_ColorOutside.Font = ChangeFontFamily(lblEnv_ColorOutside, family);
            btnOk.Font = ChangeFontFamily(btnOk, family);
            btnCancle.Font = ChangeFontFamily(btnCancle, family);
            m_lblGridUse.Font = ChangeFontFamily(m_lblGridUse, family);
            m_lblUseBackface.Font = ChangeFontFamily(m_lblUseBackface, family);
            lblBackfaceColor.Font = ChangeFontFamily(lblBackfaceColor, family);
            lblAutoUpdate.Font = ChangeFontFamily(lblAutoUpdate, family);
            m_lblRetention.Font = ChangeFontFamily(m_lblRetention, family);
            m_lblRetentionBehavior.Font = ChangeFontFamily(m_lblRetentionBehavior, family);
            m_lblRemainCount.Font = ChangeFontFamily(m_lblRemainCount, family);
            lblPrinter_Model.Font = ChangeFontFamily(lblPrinter_Model, family);
            lblUseHistory.Font = ChangeFontFamily(lblUseHistory, family);
            lblDeleteHistory.Font = ChangeFontFamily(lblDeleteHistory, family);
            btnDeleteHistory.Font = ChangeFontFamily(btnDeleteHistory, family);
            lblModelOutline.Font = ChangeFontFamily(lblModelOutline, family);
            btnCheckUpdate.Font = ChangeFontFamily(btnCheckUpdate, family);
            lblUseWifiConnection.Font = ChangeFontFamily(lblUseWifiConnection, family);
        }

        /// <summary>
        /// 폼의 UI 문자열 갱신
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // Fonts are reset before the texts on every call, including calls from
            // HyFormEditorManager.
            UpdateFont();
            Text = HyLanguageManager.GetInstance().GetText("frm3DSetting");
            // The group box titles are trimmed, but the label and button texts are used exactly as
            // the language manager returns them.
            gbEnvironment_Common.Text = HyLanguageManager.GetInstance().GetText("lblEnv_CommonTitle").Trim();
            m_lblLanguage.Text = HyLanguageManager.GetInstance().GetText("lblEnv_CommLanguage");
            m_lblIconSize.Text = HyLanguageManager.GetInstance().GetText("lblEnv_CommIconSize");
            m_lblPathProfile.Text = HyLanguageManager.GetInstance().GetText("lblEnv_CommPathProfile");

            gbEnvironment_Color.Text = HyLanguageManager.GetInstance().GetText("lblEnv_ColorTitle").Trim();

            // The Ok and Cancel captions come from the language manager, so they follow the
            // language like the labels.
            btnOk.Text = HyLanguageManager.GetInstance().GetText("btnOk");
            btnCancle.Text = HyLanguageManager.GetInstance().GetText("btnCancle");

            m_lblGridUse.Text = HyLanguageManager.GetInstance().GetText("m_lblGridUse");
            m_lblUseBackface.Text = HyLanguageManager.GetInstance().GetText("m_lblUseBackface");
            lblBackfaceColor.Text = HyLanguageManager.GetInstance().GetText("lblBackfaceColor");
            gbEnvironment_Update.Text = HyLanguageManager.GetInstance().GetText("lblSettingUpdateTitle").Trim();
            lblAutoUpdate.Text = HyLanguageManager.GetInstance().GetText("lblAutoUpdate");

            gbEnvironment_Rendering.Text = HyLanguageManager.GetInstance().GetText("lblSettingRendering").Trim();

            gbEnvironment_Device.Text = HyLanguageManager.GetInstance().GetText("m_EnvDeviceTitle").Trim();
            gbEnvironment_History.Text = HyLanguageManager.GetInstance().GetText("m_EnvHistoryTitle").Trim();
            gbEnvironment_OutputFile.Text = HyLanguageManager.GetInstance().GetText("m_EnvOutputFile").Trim();

            m_lblRetention.Text = HyLanguageManager.GetInstance().GetText("m_lblRetention");
            m_lblRetentionBehavior.Text = HyLanguageManager.GetInstance().GetText("m_lblRetentionBehavior");
            m_lblRemainCount.Text = HyLanguageManager.GetInstance().GetText("m_lblRemainCount");
            lblPrinter_Model.Text = HyLanguageManager.GetInstance().GetText("lblPrinter_Model");
            lblUseHistory.Text = HyLanguageManager.GetInstance().GetText("lblUseHistory");
            lblDeleteHistory.Text = HyLanguageManager.GetInstance().GetText("lblDeleteHistory");
            btnDeleteHistory.Text = HyLanguageManager.GetInstance().GetText("btnDeleteHistory");

            lblModelOutline.Text = HyLanguageManager.GetInstance().GetText("lblModelOutline");
            // The button uses the shared "HELP_CHECK_UPDATE" text key.
            btnCheckUpdate.Text = HyLanguageManager.GetInstance().GetText("HELP_CHECK_UPDATE");
            lblUseWifiConnection.Text = HyLanguageManager.GetInstance().GetText("lblUseWifiConnection");
            lblfilename.Text = HyLanguageManager.GetInstance().GetText("lblfilename");
        }

        /// <summary>
        /// Edits go straight into the shared colour option, so they apply at once; Cancel doesn't
        /// undo them. The panel's Name picks the field, so renaming a panel silently stops it from
        /// saving.
        /// </summary>
        private void ColorPanel_Click(object sender, EventArgs e)
        {
            HyGeneralOption.HyColorOption colorOption = HyGeneralOptionManager.GetInstance().GeneralOption.ColorOption;

            Panel currentPanel = (Panel)sender;
            // The dialog opens at the panel's current colour. Cancel leaves both the panel and the
            // option unchanged.
            colorDialog.Color = currentPanel.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                currentPanel.BackColor = colorDialog.Color;
                currentPanel.Invalidate();

                // A panel Name not listed here stores nothing, though the panel still shows the
                // new colour.
                switch (currentPanel.Name)
                {
                    case "m_pnlColorFace":
                        colorOption.Color_Face = currentPanel.BackColor;
                        break;
                    case "m_pnlColorOutside":
                        colorOption.Color_Outside = currentPanel.BackColor;
                        break;
                    case "m_pnlColorBottom":
                        colorOption.Color_Bottom = currentPanel.BackColor;
                        break;
                    case "m_pnlLightAmbient":
                        colorOption.Light_Ambient = currentPanel.BackColor;
                        break;
                    case "m_pnlLightDiffuse":
                        colorOption.Light_Diffuse = currentPanel.BackColor;
                        break;
                    case "m_pnlLightSpecular":
                        colorOption.Light_Specular = currentPanel.BackColor;
                        break;
                    case "m_pnlMaterialAmbient":
                        colorOption.Material_Ambient = currentPanel.BackColor;
                        break;
                    case "m_pnlMaterialDiffuse":
                        colorOption.Material_Diffuse = currentPanel.BackColor;
                        break;
                    case "m_pnlMaterialSpecular":
                        colorOption.Material_Specular = currentPanel.BackColor;
                        break;
                    case "m_pnlBackfaceColor":
                        colorOption.Color_BackFace = currentPanel.BackColor;
                        break;
                }

                // The sender is passed as null. The command makes the 3D view redraw with the new
                // colours.
                HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_SETFORCEREFRESH);
            }
        }

        /// <summary>
        /// Sets the outside colour to ARGB 255,253,236,32 and the bottom colour to 255,255,0,0, the
        /// same colours the designer gives these two panels. It stores both and forces a redraw.
        /// </summary>
        private void btnSetDefaultColor_Click(object sender, EventArgs e)
        {
            HyGeneralOption.HyColorOption colorOption = HyGeneralOptionManager.GetInstance().GeneralOption.ColorOption;

            m_pnlColorOutside.BackColor = Color.FromArgb(255, 253, 236, 32);
            colorOption.Color_Outside = m_pnlColorOutside.BackColor;

            m_pnlColorBottom.BackColor = Color.FromArgb(255, 255, 0, 0);
            colorOption.Color_Bottom = m_pnlColorBottom.BackColor;

            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_SETFORCEREFRESH);
        }

        /// <summary>
        /// Hide rather than Close, so FormClosing doesn't run: the listener thread keeps polling
        /// and the form stays registered.
        /// </summary>
        private void m_picClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Swaps in the hover image while the pointer is over the close picture.
        /// </summary>
        private void CloseOnMouseEnter(object sender, EventArgs e)
        {
            m_picClose.Image = Ralrabex.Properties.Resources.s_close_window;
        }

        /// <summary>
        /// Restores the normal close image once the pointer leaves.
        /// </summary>
        private void CloseOnMouseLeave(object sender, EventArgs e)
        {
            m_picClose.Image = Ralrabex.Properties.Resources.close_window;
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user choice, not on the selection set in
        /// RefreshForm. The language is stored as the enum name, and AdditionalLanguage is set only
        /// for Korean.
        /// </summary>
        private void m_Language_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // RefreshForm fills this combo only with LanguageComboBoxItem objects, so the cast
            // holds for any item the user can pick.
            LanguageComboBoxItem item = (LanguageComboBoxItem)m_Language.SelectedItem;
            // if korea language is selected
            if (item.LanguageType == HyLanguageType.HY_LANGUAGE_KOREAN)
                HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.AdditionalLanguage = item.DisplayText;
            
            // The option keeps the enum name, such as "HY_LANGUAGE_ENGLISH", not the display text.
            HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.CurrentLanguage = item.LanguageType.ToString();

            // The G-code menu is refreshed before the editors so that it matches them when they
            // redraw.
            UpdateLanguageInGCodeVisualMenu();
            // every registered editor (this form among them, the main window and its tool strip) takes the language
            HyFormEditorManager.GetInstance().UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
            // The group titles are repainted last, after their texts have been replaced.
            InvalidateAllGroupBoxTitle();

        }
        /// <summary>
        /// Forces each group box to repaint so its titlebar shows the new text.
        /// </summary>
        private void InvalidateAllGroupBoxTitle()
        {
            List<Control> ctrls = new List<Control>();
            ctrls.Add(pnlContent);
            ctrls.Add(gbEnvironment_Common);
            ctrls.Add(gbEnvironment_Update);
            ctrls.Add(gbEnvironment_Rendering);
            ctrls.Add(gbEnvironment_History);
            ctrls.Add(gbEnvironment_Device);
            ctrls.Add(gbEnvironment_Color);
            ctrls.Add(gbEnvironment_OutputFile);

            // pnlContent is in the list but isn't a HyGroupBox, so the type test skips it.
            foreach (Control ctrl in ctrls)
            {
                if (ctrl is HyGroupBox)
                {
                    ((HyGroupBox)ctrl).Invalidate();
                }
            }
            

        }

        /// <summary>
        /// Lets the G-code visual's own menu pick up the new language. Outside slice mode there is
        /// nothing to refresh.
        /// </summary>
        private void UpdateLanguageInGCodeVisualMenu()
        {
            // The G-code menu exists only in slice mode; other modes need no update.
            if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE)
            {
                // The mode context is cast to Hy3DControl to reach the 3D view. A slice model of
                // another type gives null, and nothing is refreshed.
                GCodeVisual sliceModel = ((HyModeManager.GetInstance().GetContext() as Hy3DControl).Get3DView().GetSliceModel()) as GCodeVisual;
                if (sliceModel != null)
                {
                    sliceModel.RefreshLanguage();
                }
            }
        }

        /// <summary>
        /// This handler is also attached to the MouseClick of chkAutoUpdate and chkModelOutline. It
        /// always reads m_chkGridUse, so those clicks re-send the unchanged grid state. MouseClick
        /// isn't raised for keyboard toggles.
        /// </summary>
        private void m_chkGridUse_MouseClick(object sender, MouseEventArgs e)
        {
            // grid use
            HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.ShowGrid = m_chkGridUse.Checked;
            // The new grid state goes both into the option and into the command's argument.
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_FORM_SETTING_GRIDSHOW, HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.ShowGrid);
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user choice, so the selection set in
        /// RefreshForm doesn't resend the icon size.
        /// </summary>
        private void m_cmbIconSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The option gets the combo index plus 1, the inverse of RefreshForm.
            HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.IconSize = m_cmbIconSize.SelectedIndex + 1;
            // icon size
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_FORM_SETTING_ICONSIZE, HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.IconSize);
        }

        /// <summary>
        /// Opens a folder picker at the stored profile path. Cancel returns without changing
        /// anything.
        /// </summary>
        private void m_SetPathProfile_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlgFolder = new FolderBrowserDialog();
            dlgFolder.Description = "Set path of profile folder";
            dlgFolder.SelectedPath = HyGeneralOptionManager.GetInstance().GeneralOption.UserProfilePath;
            dlgFolder.ShowNewFolderButton = true;
            if (dlgFolder.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The chosen folder is stored as is, and the text box is then filled from the stored
            // value.
            HyGeneralOptionManager.GetInstance().GeneralOption.UserProfilePath = dlgFolder.SelectedPath;
            m_PathProfile.Text = HyGeneralOptionManager.GetInstance().GeneralOption.UserProfilePath;
        }

        /// <summary>
        /// Turning backface on or off also copies the panel colour into the option.
        /// </summary>
        private void m_chkUseBackface_CheckedChanged(object sender, EventArgs e)
        {
            HyGeneralOptionManager.GetInstance().GeneralOption.ColorOption.Color_BackFace = m_pnlBackfaceColor.BackColor;
            HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseBackface = m_chkUseBackface.Checked;
        }

        /// <summary>
        /// Raised on every change, including the ones RefreshForm makes when loading the option.
        /// </summary>
        private void chkAutoUpdate_CheckedChanged(object sender, EventArgs e)
        {
            HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseAutoUpdate = chkAutoUpdate.Checked;
        }

        /// <summary>
        /// Order matters: store the theme, renew the toolbar, retheme the other editors, then this
        /// form, then reapply fonts and texts.
        /// </summary>
        private void OnThemeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Save Setting Values
            HyMiretoConstant.Property.SetTheme(m_cmbTheme.SelectedIndex);

            // Update plugin windows which is parent window
            RalraBexMainWindow pluginWin = HyFormEditorManager.GetInstance().GetEditor("frmRalraBexMainWindow") as RalraBexMainWindow;

            // Update Toolstrip Buttons
            pluginWin.RenewToolStrip();

            // Only editors of winform level.(Plugin editors don't have using theme.)
            HyFormEditorManager.GetInstance().UpdateTheme(HyMiretoConstant.Property.ThemeType);

            UpdateTheme(HyMiretoConstant.Property.ThemeType);

            HyFormEditorManager.GetInstance().UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
        }

        private void cbLimitBehavior_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enum.Parse is case-insensitive but throws on text that isn't an enum name. The
            // designer items must stay equal to the LimitCountReachedBehavior names.
            string strBehavior = cbLimitBehavior.Items[cbLimitBehavior.SelectedIndex].ToString().Trim();
            HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.LimitReachedBehavior = (LimitCountReachedBehavior)Enum.Parse(typeof(LimitCountReachedBehavior), strBehavior, true);
        }

        private void cbRetentionLimit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same parsing as cbLimitBehavior: the item text must stay equal to a
            // DatabaseLimitationType name.
            string strDatabaseType = cbRetentionLimit.Items[cbRetentionLimit.SelectedIndex].ToString().Trim();
            HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.DataBaseLimitType = (DatabaseLimitationType)Enum.Parse(typeof(DatabaseLimitationType), strDatabaseType, true);

            // The untrimmed item text is used for the unit label. The designer items have no
            // spaces, so it matches the trimmed text parsed above.
            string strDatabaseSaveLimitationType = cbRetentionLimit.SelectedItem.ToString();

            // These units must stay the same as the ones set in the constructor's switch.
            switch (strDatabaseSaveLimitationType)
            {
                case "TimeLimited":
                    lblUnitOfLimitation.Text = "days";
                    break;
                case "FileSize":
                    lblUnitOfLimitation.Text = "MB";
                    break;
                case "ItemCount":
                    lblUnitOfLimitation.Text = "ea";
                    break;
            }
        }

        /// <summary>
        /// Each keystroke writes the option. Text that int.Parse rejects (empty, "12a", out of int
        /// range) stores 100. A sign and surrounding spaces are accepted, so "-5" stores -5.
        /// </summary>
        private void tbLimitCount_TextChanged(object sender, EventArgs e)
        {
            // 100 stays the value whenever parsing fails.
            int count = 100;
            try
            {
                count = int.Parse(tbLimitCount.Text.Trim());
            }
            catch (Exception)
            {
            }
            HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.RemainCount = count;
        }

        /// <summary>
        /// Only sends CMD_MACHINE_SELECT. The device button caption changes on the next
        /// RefreshForm.
        /// </summary>
        private void On_MachineSelect_Clicked(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MACHINE_SELECT);
        }

        private void HyFrm3DSetting_Activated(object sender, EventArgs e)
        {
            HyPrintStatus status = HyPrintControlManager.GetInstance().GetPrinterStatus();

            bool bMonitoringPrint = HyPrintControlManager.GetInstance().IsMonitoringPrint();
            // Device-group ComboBoxes and TextBoxes are locked while a monitored print is neither
            // IDLE nor PRINTED. btnMachineSelect isn't a ComboBox or TextBox, so it stays enabled.
            // The check runs only when the form is activated.
            if ((status != HyPrintStatus.IDLE && status != HyPrintStatus.PRINTED) && bMonitoringPrint)
            {
                foreach (Control ctrl in gbEnvironment_Device.Controls)
                {
                    if (ctrl is ComboBox || ctrl is TextBox)
                        ctrl.Enabled = false;
                }
            }
            else
            {
                foreach (Control ctrl in gbEnvironment_Device.Controls)
                {
                    if (ctrl is ComboBox || ctrl is TextBox)
                        ctrl.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Checked already holds the new value when Click fires, so the stored flag and the enabled
        /// state follow the user's toggle.
        /// </summary>
        private void chkUseHistory_Click(object sender, EventArgs e)
        {
            SetHistoryCheckedState(chkUseHistory.Checked);
        }

        /// <summary>
        /// Enables or disables the retention controls and stores the flag in the history option in
        /// the same step.
        /// </summary>
        private void SetHistoryCheckedState(bool bValue)
        {
            if (bValue == true)
            {
                cbRetentionLimit.Enabled = true;
                cbLimitBehavior.Enabled = true;
                tbLimitCount.Enabled = true;
                btnDeleteHistory.Enabled = true;
                HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.UseHistory = true;
            }
            else
            {
                cbRetentionLimit.Enabled = false;
                cbLimitBehavior.Enabled = false;
                tbLimitCount.Enabled = false;
                btnDeleteHistory.Enabled = false;

                HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.UseHistory = false;
            }
        }

        /// <summary>
        /// Everything is deleted only after OK in the warning box. The database is connected,
        /// cleared and disconnected in that order.
        /// </summary>
        private void btnDeleteHistory_Click(object sender, EventArgs e)
        {
            if (WinUtil.ShowMessageBoxOwnerReturnResult(this, HyLanguageManager.GetInstance().GetText("WarningDeleteHistoryMessage"),
                HyLanguageManager.GetInstance().GetText("WarningDeleteHistoryCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                HyDatabaseManager.GetInstance().ConnectDatabase();
                HyDatabaseManager.GetInstance().DeleteAllRecord();
                HyDatabaseManager.GetInstance().DisConnectDatabase();
            }
        }

        /// <summary>
        /// Raised on any change, including the one RefreshForm makes when loading the option.
        /// </summary>
        private void chkModelOutline_CheckedChanged(object sender, EventArgs e)
        {
            HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.DrawSelectedModelOutLine = chkModelOutline.Checked;
        }

        #endregion

        #region IHyFormEditor Members

        /// <summary>
        /// Only CMD_REFRESH_ENVIORMENT_VALUES reloads the form; CMD_DEVICE_CHANGED is accepted and
        /// ignored.
        /// </summary>
        void IHyFormEditor.UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            // Commands other than the two listed reach the switch and are ignored.
            switch (eCommand)
            {
                case HyCommandType.CMD_DEVICE_CHANGED:
                    break;
                case HyCommandType.CMD_REFRESH_ENVIORMENT_VALUES:
                    RefreshForm();
                    break;

            }
        }

        /// <summary>
        /// Nothing is refreshed on this call. The form reloads only on
        /// CMD_REFRESH_ENVIORMENT_VALUES.
        /// </summary>
        void IHyFormEditor.RefreshStatus()
        {

        }

        /// <summary>
        /// Calls through IHyFormEditor do nothing. The form registers itself only through the
        /// private RegisterEditor called in Load.
        /// </summary>
        void IHyFormEditor.RegisterEditor()
        {

        }

        /// <summary>
        /// Calls through the interface do nothing. The private UnRegisterEditor, called from
        /// FormClosing, removes the form.
        /// </summary>
        void IHyFormEditor.UnRegisterEditor()
        {

        }

        /// <summary>
        /// The manager's theme broadcast doesn't reach the private UpdateTheme. This form is themed
        /// on becoming visible and from OnThemeSelectedIndexChanged.
        /// </summary>
        void IHyFormEditor.UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {

        }

        /// <summary>
        /// Registers under HY_FORM_EDITOR_NAME. The manager's commands and language and theme
        /// updates then reach this form.
        /// </summary>
        private void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        /// <summary>
        /// Removes the entry by the same name used for registration.
        /// </summary>
        private void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        private void HandleScaleEvent()
        {
            // One queued factor is handled per poll. It is peeked, applied, then dequeued under
            // the same lock that UpdateLayout takes. AdaptScaleFactor may only post the work with
            // BeginInvoke, so the resize can run after the lock is released.
            lock (m_ObjScaleSync)
            {
                if (m_ScaleVentQueue.Count > 0)
                {
                    // The factor stays at the head of the queue while it is applied, so
                    // UpdateLayout can only add entries behind it.
                    float fScaleFactor = m_ScaleVentQueue.Peek();
                    AdaptScaleFactor(fScaleFactor);

                    m_ScaleVentQueue.Dequeue();
                }
            }
        }

        /// <summary>
        /// Called from the listener thread, so it normally posts _AdaptScaleFactor to the UI thread
        /// and returns at once.
        /// </summary>
        private void AdaptScaleFactor(float fScaleFactor)
        {
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new Action<float>(_AdaptScaleFactor), new object[] { fScaleFactor });
                return;
            }
            _AdaptScaleFactor(fScaleFactor);
        }
        /// <summary>
        /// Example: from 1.0 to 1.25, the base height 141 becomes 176, and the Colour group moves
        /// to 17 + 176 + 17 = 210.
        /// </summary>
        private void _AdaptScaleFactor(float fScaleFactor)
        {
            // A factor equal to the current one is ignored. The flag is raised only around this
            // one call, so only this path rescales the Device group.
            if (m_fCurrentScaleFactor != fScaleFactor)
            {
                m_bDPIChanged = true;
                m_fCurrentScaleFactor = fScaleFactor;

                // Basic Size
                ChangeVisibleStateInDeviceGroup(HyOptionManager.GetInstance().PrintSetting.SelectedDevice.GetPrintingMethod());
                
                m_bDPIChanged = false;
            }
        }
        /// <summary>
        /// Runs on the worker thread started in Load. It stops only when FormClosing clears
        /// m_bListeningUiScaling; hiding the form keeps it polling every 10 ms.
        /// </summary>
        private void StartScalingListener()
        {
            // Each pass handles at most one queued factor, then sleeps 10 ms, so a burst of n
            // factors takes about n × 10 ms to drain.
            while (m_bListeningUiScaling)
            {
                HandleScaleEvent();
                Thread.Sleep(10);
            }
        }

        #endregion

        #region IHyFormEditor Members
        /// <summary>
        /// Set to true by VerifyInputData when it accepts a changed value for any box other than
        /// the speed limit.
        /// </summary>
        private bool ValueChanged = false;

        /// <summary>
        /// Created in the constructor after the controls, filled by UpdateImage and read by
        /// UpdateGroupBoxImage.
        /// </summary>
        private Dictionary<string, Image> m_DicImage;

        /// <summary>
        /// Loads every .png in the theme's 16 px icon folder, keyed by file name without extension.
        /// Returns false, leaving the dictionary empty, when the folder is missing.
        /// </summary>
        private bool UpdateImage()
        {
            m_DicImage.Clear();
            // The theme folder is taken from the stored theme type, not from the parameter
            // UpdateTheme received.
            string strPath = Application.StartupPath + HyMiretoConstant.GetThemeFolder(HyMiretoConstant.Property.ThemeType, HyThemeSubFolder.HY_THEME_SUBFOLDER_ICON_16);
            if (!Directory.Exists(strPath))
            {
                return false;
            }
            string[] files = Directory.GetFiles(strPath);
            FileInfo fI = null;
            foreach (string fileName in files)
            {
                fI = new FileInfo(fileName);
                if (fI.Extension.ToLower().Equals(@".png"))
                {
                    m_DicImage.Add(fI.Name.Replace(fI.Extension, ""), Image.FromFile(fileName));
                }

            }
            return true;
        }

        // theme에 따라서 바뀌는 이미지들은 여기에서 설정한다.
        private void UpdateGroupBoxImage()
        {
            // Once any icon loads, all six keys must exist or the indexer throws
            // KeyNotFoundException. The Rendering and Update groups get no icon.
            if (m_DicImage != null && m_DicImage.Count > 0)
            {
                gbEnvironment_Common.TitlebarStyle.TitleIcon = m_DicImage["icon_common"];
                gbEnvironment_History.TitlebarStyle.TitleIcon = m_DicImage["icon_history"];
                gbEnvironment_Device.TitlebarStyle.TitleIcon = m_DicImage["icon_device"];
                gbEnvironment_Color.TitlebarStyle.TitleIcon = m_DicImage["icon_color"];
                gbEnvironment_OutputFile.TitlebarStyle.TitleIcon = m_DicImage["icon_file"];
                m_SetPathProfile.Image = (Bitmap)m_DicImage["icon_open"];
            }

        }

        /// <summary>
        /// Restyles the content panel, every group box titlebar, the labels and the image buttons
        /// from the theme constants in HyMiretoConstant.Theme, then reloads the icons.
        /// </summary>
        private void UpdateTheme( HyMiretoConstant.HyThemeType rTheme)
        {
            Color FontColor = HyMiretoConstant.Theme.ENVIRONMENT_SETTING_FONT_COLOR;
            Color BackColor = HyMiretoConstant.Theme.ENVIRONMENT_SETTING_BACK_COLOR;
            Color TitlebarColor = HyMiretoConstant.Theme.ENVIRONMENT_SETTING_GROUPBOX_TITLEBAR_BACK_COLOR;
            bool UseContBorder = HyMiretoConstant.Theme.ENVIRONMENT_SETTING_GROUPBOX_TITLEBAR_USE_CONTENT_BORDER;
            bool IsRoundedRect = HyMiretoConstant.Theme.ENVIRONMENT_BUTTON_STYLE_IS_ROUNDED_RECTANGLE;
            bool UseGradient = HyMiretoConstant.Theme.ENVIRONMENT_BUTTON_STYLE_USE_GRADIENT_BACKGROUND;

            // The content panel fills the form, so its colour becomes the visible background.
            pnlContent.BackColor = BackColor;
            
            // Same list as InvalidateAllGroupBoxTitle. pnlContent is included so that its own
            // labels and buttons are styled too.
            List<Control> ctrls = new List<Control>();
            ctrls.Add(pnlContent);
            ctrls.Add(gbEnvironment_Common);
            ctrls.Add(gbEnvironment_Update);
            ctrls.Add(gbEnvironment_Rendering);
            ctrls.Add(gbEnvironment_History);
            ctrls.Add(gbEnvironment_Device);
            ctrls.Add(gbEnvironment_Color);
            ctrls.Add(gbEnvironment_OutputFile);

            foreach (Control ctrl in ctrls)
            {
                // The titlebar text colour is the same for the normal and focused states.
                if (ctrl is HyGroupBox)
                {
                    (ctrl as HyGroupBox).TitlebarStyle.NormalTextColor = FontColor;
                    (ctrl as HyGroupBox).TitlebarStyle.FocusedTextColor = FontColor;

                    (ctrl as HyGroupBox).TitlebarStyle.BackgroundColor = TitlebarColor;

                    (ctrl as HyGroupBox).DrawContentsBorder = UseContBorder;
                    // With borders on, each group draws the bottom, left and right edges in its
                    // titlebar border colour. The designer sets that colour to 92,92,92 for every
                    // group.
                    if(UseContBorder)
                    {
                        (ctrl as HyGroupBox).ContentBorderStyle = HyGroupBox.HyBorderLocation.Border_Bottom | HyGroupBox.HyBorderLocation.Border_Left | HyGroupBox.HyBorderLocation.Border_Right;
                        (ctrl as HyGroupBox).ContentBorderColor = (ctrl as HyGroupBox).TitlebarStyle.BorderColor;
                    }
                }
                // Only direct children of each listed control are styled. The nested groups are
                // reached because they are in the list themselves.
                foreach (Control child in ctrl.Controls)
                {
                    // Labels take only the font colour. Their back colour is left as it is.
                    if (child is Label)
                    {
                        child.ForeColor = FontColor;
                    }
                    // Each image button gets a fill and a border style from the theme flags, then
                    // redraws itself.
                    if (child is HyImageButton)
                    {
                        if (UseGradient)
                        {
                            (child as HyImageButton).m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.GradientColor;
                        }
                        else
                        {
                            (child as HyImageButton).m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.SolidColor;
                        }
                        if (IsRoundedRect)
                        {
                            (child as HyImageButton).m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.RoundedRectangle;
                        }
                        else
                        {
                            (child as HyImageButton).m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.Rectangle;
                        }
                        (child as HyImageButton).UpdateTheme();
                        (child as HyImageButton).RefreshContent();
                    }
                }
            }

            // This runs after the loop so the Update and Rendering titlebars end up with the
            // background colour, not the titlebar colour.
            gbEnvironment_Update.TitlebarStyle.BackgroundColor = BackColor;
            gbEnvironment_Rendering.TitlebarStyle.BackgroundColor = BackColor;
            // The icons are set only when the theme's icon folder exists. Otherwise the group
            // boxes keep the icons they had.
            if (UpdateImage())
                UpdateGroupBoxImage();

        }

        #endregion

        /// <summary>
        /// Checks a numeric text box against the "min_max" range in its Tag and marks the result by
        /// colour. An accepted change either refreshes the speed legend or marks the G-code dirty.
        /// </summary>
        private void VerifyInputData(TextBox tb)
        {
            HyPrintSetting printSetting = HyOptionManager.GetInstance().PrintSetting;
            // dev is used only for the two device-based names below.
            HyDevice_FFF dev = HyOptionManager.GetInstance().Current.Device as HyDevice_FFF;

            // Returns early when the text's last '.' is its first character, as in ".5", leaving
            // the colour unchanged.
            if (tb.Text.LastIndexOf('.') == 0)
                return;

            string origin_Str = "";
            // A Name not listed here leaves origin_Str as "", so text that fails to parse is
            // cleared and turns White.
            switch (tb.Name)
            {
                case "Filament_txtDiameter":
                    origin_Str = dev.FilamentDiameter.ToString("F2");
                    break;
                case "Machine_txtNozzleSize":
                    origin_Str = dev.NozzleSize.ToString("F2");
                    break;
                case "tbMaxSpeedLimit":
                    origin_Str = printSetting.GCodeViewerSpeedTableLimit.ToString();
                    break;
            }

            // Yellow marks a changed, valid value. Red means empty or below the minimum, and White
            // means reverted or equal to the current value.
            tb.BackColor = Color.Yellow;

            // The text is trimmed in place before it is checked, so the box shows the trimmed text
            // afterwards.
            tb.Text = tb.Text.Trim();
            // Tag holds "min_max". With "50_200", "250" becomes "200" and stays Yellow, while "20"
            // turns Red and sends nothing.
            string[] strLimit = tb.Tag.ToString().Split('_');
            float min_f, max_f;
            HyConvert.TryParse(strLimit[0], out min_f);
            HyConvert.TryParse(strLimit[1], out max_f);

            tb.BackColor = Color.Yellow;

            float fValue;
            if (tb.Text == "")
            {
                tb.BackColor = Color.Red;
            }
            else if (!HyConvert.TryParse(tb.Text, out fValue))
            {
                // Text that won't parse is replaced by the current stored value, and the box turns
                // White.
                tb.Text = origin_Str;
                tb.BackColor = Color.White;
            }
            else
            {
                // Below the minimum the box turns Red, and the text stays as typed.
                if (fValue < min_f)
                {
                    tb.BackColor = Color.Red;
                }

                if (fValue > max_f)
                {
                    tb.Text = max_f.ToString();
                }

                // The comparison is on text, so an F2 origin such as "0.40" doesn't equal "0.4".
                if (origin_Str == fValue.ToString())
                {
                    tb.BackColor = Color.White;
                }
            }

            // Only Yellow, a changed and valid value, is passed on. Red and White send nothing.
            if (tb.BackColor == Color.Yellow)
            {
                if (tb.Name.Equals("tbMaxSpeedLimit"))
                {
                    RefreshSpeedTableLegend();
                }
                else
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                    ValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Becoming visible reapplies the whole theme and reloads the icon files each time.
        /// </summary>
        private void HyFrm3DSetting_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
                UpdateTheme(HyMiretoConstant.Property.ThemeType);
        }

        /// <summary>
        /// Updates the speed colour legend of the G-code view after the speed limit has changed.
        /// </summary>
        private void RefreshSpeedTableLegend()
        {
            // The legend is refreshed only when the G-code view shows speeds.
            if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN) == false)
                return;

            // The slice model is reached through the mode context's 3D view, as in
            // UpdateLanguageInGCodeVisualMenu.
            GCodeVisual model = ((HyModeManager.GetInstance().GetContext() as Hy3DControl).Get3DView().GetSliceModel()) as GCodeVisual;
            if (model.VisualMode == GCodeVisualMode.SPEED)
            {
                model.RefreshSpeedColorTable();
            }
        }

        /// <summary>
        /// Only sends the command. The update check itself happens elsewhere.
        /// </summary>
        private void btnCheckUpdate_Click(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_CHECK_PROGRAM_UPDATE);
        }

        private void chkUseWiFi_MouseClick(object sender, MouseEventArgs e)
        {
            bool bChecked = chkUseWiFi.Checked;
            // A command is sent only when the value really changes.
            if (bChecked != HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseWiFiConnection)
            {
                HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.UseWiFiConnection = bChecked;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_USE_STATE_CHANGED, bChecked);
            }
        }

        /// <summary>
        /// Both Ok and Cancel are wired here and only close the form. Every setting has already
        /// been written by its own handler.
        /// </summary>
        private void On_OK_Click(object sender, EventArgs e)
        {
            // btnOk and btnCancle also carry DialogResult OK and Cancel, so a modal caller
            // receives the matching result.
            Close();
        }

        /// <summary>
        /// With DPI-aware layout on, the layout manager is told about every move.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            // The base handler runs first, so the form's new position is already set when the
            // layout manager is told.
            base.OnMove(e);

            if (HyValue.GetInstance().bEnableDPIAwareInterface == true)
            {
                HyLayoutManager.GetInstance().HandleFormMoving(this);
            }
        }
        /// <summary>
        /// For WM_DPICHANGED, WParam carries X DPI in the low word and Y DPI in the high word. The
        /// whole value is passed on; at 144 DPI on both axes it is 0x00900090. base.WndProc always
        /// runs afterwards.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int Msg = m.Msg;
            switch (Msg)
            {
                // 0x02E0 is WM_DPICHANGED. Every other message falls straight through to
                // base.WndProc.
                case 0x02E0: // WM_DPICHANGED
                    if (HyValue.GetInstance().bEnableDPIAwareInterface == true)
                    {
                        HyLayoutManager.GetInstance().SetCurrentDPI(this, (int)m.WParam);
                    }
                    break;
            }
            base.WndProc(ref m);
        }


        /// <summary>
        /// Callable from any thread; it only queues the factor for the listener thread.
        /// </summary>
        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
            // register scaleFactor Queue
            lock (m_ObjScaleSync)
            {
                // Each call adds one entry. A factor equal to the current one is dropped later by
                // _AdaptScaleFactor.
                m_ScaleVentQueue.Enqueue(fScaleFactor);
            }
        }

        private void cbFilename_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is written to both the application Settings file and the current print setting.
            Ralrabex.Properties.Settings.Default.GCodeFileNameType = cbFilename.SelectedIndex;
            Ralrabex.Properties.Settings.Default.Save();
            HyOptionManager.GetInstance().PrintSetting.GcodeFileNameType = cbFilename.SelectedIndex;
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base Form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// At run time, the language, extruder and file name items set here are replaced by
        /// RefreshForm, UpdateExtrudeType and Load.
        /// </summary>
        private void InitializeComponent()
        {
            HyGroupBox.HyTitlebarStyle hyTitlebarStyle1 = new HyGroupBox.HyTitlebarStyle();
            HyGroupBox.HyTitlebarStyle hyTitlebarStyle2 = new HyGroupBox.HyTitlebarStyle();
            HyGroupBox.HyTitlebarStyle hyTitlebarStyle3 = new HyGroupBox.HyTitlebarStyle();
            HyGroupBox.HyTitlebarStyle hyTitlebarStyle4 = new HyGroupBox.HyTitlebarStyle();
            HyGroupBox.HyTitlebarStyle hyTitlebarStyle5 = new HyGroupBox.HyTitlebarStyle();
            HyGroupBox.HyTitlebarStyle hyTitlebarStyle6 = new HyGroupBox.HyTitlebarStyle();
            HyGroupBox.HyTitlebarStyle hyTitlebarStyle7 = new HyGroupBox.HyTitlebarStyle();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.gbEnvironment_Device = new HyGroupBox();
            this.btnMachineSelect = new HyImageButton();
            this.cbExtruder2 = new System.Windows.Forms.ComboBox();
            this.lbExtruder2 = new System.Windows.Forms.Label();
            this.cbExtruder1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblPrinter_Model = new System.Windows.Forms.Label();
            this.gbEnvironment_History = new HyGroupBox();
            this.btnDeleteHistory = new HyImageButton();
            this.cbLimitBehavior = new System.Windows.Forms.ComboBox();
            this.m_lblRetentionBehavior = new System.Windows.Forms.Label();
            this.cbRetentionLimit = new System.Windows.Forms.ComboBox();
            this.chkUseHistory = new System.Windows.Forms.CheckBox();
            this.m_lblRemainCount = new System.Windows.Forms.Label();
            this.lblUseHistory = new System.Windows.Forms.Label();
            this.tbLimitCount = new System.Windows.Forms.TextBox();
            this.m_lblRetention = new System.Windows.Forms.Label();
            this.lblUnitOfLimitation = new System.Windows.Forms.Label();
            this.lblDeleteHistory = new System.Windows.Forms.Label();
            this.gbEnvironment_Color = new HyGroupBox();
            this.lblEnv_ColorBottom = new System.Windows.Forms.Label();
            this.m_pnlColorBottom = new System.Windows.Forms.Panel();
            this.lblEnv_ColorOutside = new System.Windows.Forms.Label();
            this.m_pnlColorOutside = new System.Windows.Forms.Panel();
            this.gbEnvironment_Common = new HyGroupBox();
            this.chkUseWiFi = new System.Windows.Forms.CheckBox();
            this.lblUseWifiConnection = new System.Windows.Forms.Label();
            this.gbEnvironment_Rendering = new HyGroupBox();
            this.m_lblGridUse = new System.Windows.Forms.Label();
            this.m_pnlBackfaceColor = new System.Windows.Forms.Panel();
            this.m_chkGridUse = new System.Windows.Forms.CheckBox();
            this.m_chkUseBackface = new System.Windows.Forms.CheckBox();
            this.lblBackfaceColor = new System.Windows.Forms.Label();
            this.m_lblUseBackface = new System.Windows.Forms.Label();
            this.gbEnvironment_Update = new HyGroupBox();
            this.btnCheckUpdate = new HyImageButton();
            this.lblAutoUpdate = new System.Windows.Forms.Label();
            this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
            this.gbEnvironment_OutputFile = new HyGroupBox();
            this.lblfilename = new System.Windows.Forms.Label();
            this.cbFilename = new System.Windows.Forms.ComboBox();
            this.m_lblPathProfile = new System.Windows.Forms.Label();
            this.m_PathProfile = new System.Windows.Forms.TextBox();
            this.m_SetPathProfile = new HyImageButton();
            this.lblModelOutline = new System.Windows.Forms.Label();
            this.m_lblIconSize = new System.Windows.Forms.Label();
            this.chkModelOutline = new System.Windows.Forms.CheckBox();
            this.m_cmbIconSize = new System.Windows.Forms.ComboBox();
            this.m_Language = new System.Windows.Forms.ComboBox();
            this.m_lblLanguage = new System.Windows.Forms.Label();
            this.m_lbTheme = new System.Windows.Forms.Label();
            this.m_cmbTheme = new System.Windows.Forms.ComboBox();
            this.btnCancle = new HyImageButton();
            this.btnOk = new HyImageButton();
            this.label6 = new System.Windows.Forms.Label();
            this.m_picClose = new System.Windows.Forms.PictureBox();
            this.pnlContent.SuspendLayout();
            this.gbEnvironment_Device.SuspendLayout();
            this.gbEnvironment_History.SuspendLayout();
            this.gbEnvironment_Color.SuspendLayout();
            this.gbEnvironment_Common.SuspendLayout();
            this.gbEnvironment_Rendering.SuspendLayout();
            this.gbEnvironment_Update.SuspendLayout();
            this.gbEnvironment_OutputFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pnlContent.Controls.Add(this.gbEnvironment_Device);
            this.pnlContent.Controls.Add(this.gbEnvironment_History);
            this.pnlContent.Controls.Add(this.gbEnvironment_Color);
            this.pnlContent.Controls.Add(this.gbEnvironment_Common);
            this.pnlContent.Controls.Add(this.m_lbTheme);
            this.pnlContent.Controls.Add(this.m_cmbTheme);
            this.pnlContent.Controls.Add(this.btnCancle);
            this.pnlContent.Controls.Add(this.btnOk);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(593, 541);
            this.pnlContent.TabIndex = 189;
            // 
            // gbEnvironment_Device
            // 
            this.gbEnvironment_Device.ContentBorderColor = System.Drawing.Color.Empty;
            this.gbEnvironment_Device.ContentBorderStyle = HyGroupBox.HyBorderLocation.None;
            this.gbEnvironment_Device.Controls.Add(this.btnMachineSelect);
            this.gbEnvironment_Device.Controls.Add(this.cbExtruder2);
            this.gbEnvironment_Device.Controls.Add(this.lbExtruder2);
            this.gbEnvironment_Device.Controls.Add(this.cbExtruder1);
            this.gbEnvironment_Device.Controls.Add(this.label4);
            this.gbEnvironment_Device.Controls.Add(this.lblPrinter_Model);
            this.gbEnvironment_Device.ExpandStyle = HyGroupBox.HyGroupBoxExpandStyle.None;
            this.gbEnvironment_Device.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.gbEnvironment_Device.Location = new System.Drawing.Point(305, 17);
            this.gbEnvironment_Device.Name = "gbEnvironment_Device";
            this.gbEnvironment_Device.Size = new System.Drawing.Size(264, 141);
            this.gbEnvironment_Device.TabIndex = 212;
            hyTitlebarStyle1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            hyTitlebarStyle1.BackgroundGradientEnd = System.Drawing.Color.Empty;
            hyTitlebarStyle1.BackgroundGradientStart = System.Drawing.Color.Empty;
            hyTitlebarStyle1.BgFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle1.BorderSide = HyGroupBox.HyBorderLocation.Border_Bottom;
            hyTitlebarStyle1.FocusedTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle1.HeightOfTitlebar = 22;
            hyTitlebarStyle1.IsFocusable = false;
            hyTitlebarStyle1.NormalTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle1.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            hyTitlebarStyle1.TextMarginLeft = 2;
            hyTitlebarStyle1.TitleBarBgType = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle1.TitleBarBordertype = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle1.TitlebarPadding = new System.Windows.Forms.Padding(3);
            hyTitlebarStyle1.TitleBgFocusedImage = null;
            hyTitlebarStyle1.TitleBgImage = null;
            this.gbEnvironment_Device.TitlebarStyle = hyTitlebarStyle1;
            // 
            // btnMachineSelect
            // 
            this.btnMachineSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnMachineSelect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnMachineSelect.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.btnMachineSelect.Image = null;
            this.btnMachineSelect.Location = new System.Drawing.Point(138, 28);
            this.btnMachineSelect.Name = "btnMachineSelect";
            this.btnMachineSelect.Selected = false;
            this.btnMachineSelect.Size = new System.Drawing.Size(116, 32);
            this.btnMachineSelect.TabIndex = 216;
            this.btnMachineSelect.Text = null;
            this.btnMachineSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMachineSelect.ToggleButton = false;
            this.btnMachineSelect.Click += new System.EventHandler(this.On_MachineSelect_Clicked);
            // 
            // cbExtruder2
            // 
            this.cbExtruder2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExtruder2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.cbExtruder2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.cbExtruder2.FormattingEnabled = true;
            this.cbExtruder2.Location = new System.Drawing.Point(138, 93);
            this.cbExtruder2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbExtruder2.Name = "cbExtruder2";
            this.cbExtruder2.Size = new System.Drawing.Size(117, 21);
            this.cbExtruder2.TabIndex = 223;
            this.cbExtruder2.Tag = "1";
            this.cbExtruder2.Visible = false;
            // 
            // lbExtruder2
            // 
            this.lbExtruder2.AutoSize = true;
            this.lbExtruder2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbExtruder2.ForeColor = System.Drawing.Color.White;
            this.lbExtruder2.Location = new System.Drawing.Point(9, 93);
            this.lbExtruder2.Name = "lbExtruder2";
            this.lbExtruder2.Size = new System.Drawing.Size(55, 13);
            this.lbExtruder2.TabIndex = 222;
            this.lbExtruder2.Text = "Extruder 2";
            this.lbExtruder2.Visible = false;
            // 
            // cbExtruder1
            // 
            this.cbExtruder1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExtruder1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.cbExtruder1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.cbExtruder1.FormattingEnabled = true;
            this.cbExtruder1.Items.AddRange(new object[] {
            "File name",
            "Device",
            "Filament"});
            this.cbExtruder1.Location = new System.Drawing.Point(138, 69);
            this.cbExtruder1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbExtruder1.Name = "cbExtruder1";
            this.cbExtruder1.Size = new System.Drawing.Size(117, 21);
            this.cbExtruder1.TabIndex = 221;
            this.cbExtruder1.Tag = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(9, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 220;
            this.label4.Text = "Extruder";
            // 
            // lblPrinter_Model
            // 
            this.lblPrinter_Model.AutoSize = true;
            this.lblPrinter_Model.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblPrinter_Model.ForeColor = System.Drawing.Color.White;
            this.lblPrinter_Model.Location = new System.Drawing.Point(7, 37);
            this.lblPrinter_Model.Name = "lblPrinter_Model";
            this.lblPrinter_Model.Size = new System.Drawing.Size(36, 13);
            this.lblPrinter_Model.TabIndex = 214;
            this.lblPrinter_Model.Text = "Model";
            // 
            // gbEnvironment_History
            // 
            this.gbEnvironment_History.ContentBorderColor = System.Drawing.Color.Empty;
            this.gbEnvironment_History.ContentBorderStyle = HyGroupBox.HyBorderLocation.None;
            this.gbEnvironment_History.Controls.Add(this.btnDeleteHistory);
            this.gbEnvironment_History.Controls.Add(this.cbLimitBehavior);
            this.gbEnvironment_History.Controls.Add(this.m_lblRetentionBehavior);
            this.gbEnvironment_History.Controls.Add(this.cbRetentionLimit);
            this.gbEnvironment_History.Controls.Add(this.chkUseHistory);
            this.gbEnvironment_History.Controls.Add(this.m_lblRemainCount);
            this.gbEnvironment_History.Controls.Add(this.lblUseHistory);
            this.gbEnvironment_History.Controls.Add(this.tbLimitCount);
            this.gbEnvironment_History.Controls.Add(this.m_lblRetention);
            this.gbEnvironment_History.Controls.Add(this.lblUnitOfLimitation);
            this.gbEnvironment_History.Controls.Add(this.lblDeleteHistory);
            this.gbEnvironment_History.ExpandStyle = HyGroupBox.HyGroupBoxExpandStyle.None;
            this.gbEnvironment_History.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.gbEnvironment_History.Location = new System.Drawing.Point(305, 286);
            this.gbEnvironment_History.Name = "gbEnvironment_History";
            this.gbEnvironment_History.Size = new System.Drawing.Size(264, 181);
            this.gbEnvironment_History.TabIndex = 215;
            hyTitlebarStyle2.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            hyTitlebarStyle2.BackgroundGradientEnd = System.Drawing.Color.Empty;
            hyTitlebarStyle2.BackgroundGradientStart = System.Drawing.Color.Empty;
            hyTitlebarStyle2.BgFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle2.BorderSide = HyGroupBox.HyBorderLocation.Border_Bottom;
            hyTitlebarStyle2.FocusedTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle2.HeightOfTitlebar = 22;
            hyTitlebarStyle2.IsFocusable = false;
            hyTitlebarStyle2.NormalTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle2.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            hyTitlebarStyle2.TextMarginLeft = 2;
            hyTitlebarStyle2.TitleBarBgType = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle2.TitleBarBordertype = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle2.TitlebarPadding = new System.Windows.Forms.Padding(3);
            hyTitlebarStyle2.TitleBgFocusedImage = null;
            hyTitlebarStyle2.TitleBgImage = null;
            this.gbEnvironment_History.TitlebarStyle = hyTitlebarStyle2;
            // 
            // btnDeleteHistory
            // 
            this.btnDeleteHistory.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteHistory.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeleteHistory.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnDeleteHistory.Image = null;
            this.btnDeleteHistory.Location = new System.Drawing.Point(149, 142);
            this.btnDeleteHistory.Name = "btnDeleteHistory";
            this.btnDeleteHistory.Selected = false;
            this.btnDeleteHistory.Size = new System.Drawing.Size(110, 20);
            this.btnDeleteHistory.TabIndex = 215;
            this.btnDeleteHistory.Text = "Delete";
            this.btnDeleteHistory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeleteHistory.ToggleButton = false;
            this.btnDeleteHistory.Click += new System.EventHandler(this.btnDeleteHistory_Click);
            // 
            // cbLimitBehavior
            // 
            this.cbLimitBehavior.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLimitBehavior.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.cbLimitBehavior.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.cbLimitBehavior.FormattingEnabled = true;
            this.cbLimitBehavior.Items.AddRange(new object[] {
            "None",
            "DeleteAll",
            "Overwrite"});
            this.cbLimitBehavior.Location = new System.Drawing.Point(149, 89);
            this.cbLimitBehavior.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbLimitBehavior.Name = "cbLimitBehavior";
            this.cbLimitBehavior.Size = new System.Drawing.Size(110, 21);
            this.cbLimitBehavior.TabIndex = 210;
            this.cbLimitBehavior.SelectedIndexChanged += new System.EventHandler(this.cbLimitBehavior_SelectedIndexChanged);
            // 
            // m_lblRetentionBehavior
            // 
            this.m_lblRetentionBehavior.AutoSize = true;
            this.m_lblRetentionBehavior.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_lblRetentionBehavior.ForeColor = System.Drawing.Color.White;
            this.m_lblRetentionBehavior.Location = new System.Drawing.Point(13, 89);
            this.m_lblRetentionBehavior.Name = "m_lblRetentionBehavior";
            this.m_lblRetentionBehavior.Size = new System.Drawing.Size(114, 13);
            this.m_lblRetentionBehavior.TabIndex = 214;
            this.m_lblRetentionBehavior.Text = "Limit reached behavior";
            // 
            // cbRetentionLimit
            // 
            this.cbRetentionLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRetentionLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.cbRetentionLimit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.cbRetentionLimit.FormattingEnabled = true;
            this.cbRetentionLimit.Items.AddRange(new object[] {
            "TimeLimited",
            "FileSize",
            "ItemCount"});
            this.cbRetentionLimit.Location = new System.Drawing.Point(149, 64);
            this.cbRetentionLimit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbRetentionLimit.Name = "cbRetentionLimit";
            this.cbRetentionLimit.Size = new System.Drawing.Size(110, 21);
            this.cbRetentionLimit.TabIndex = 210;
            this.cbRetentionLimit.SelectedIndexChanged += new System.EventHandler(this.cbRetentionLimit_SelectedIndexChanged);
            // 
            // chkUseHistory
            // 
            this.chkUseHistory.AutoSize = true;
            this.chkUseHistory.ForeColor = System.Drawing.Color.White;
            this.chkUseHistory.Location = new System.Drawing.Point(246, 38);
            this.chkUseHistory.Name = "chkUseHistory";
            this.chkUseHistory.Size = new System.Drawing.Size(15, 14);
            this.chkUseHistory.TabIndex = 203;
            this.chkUseHistory.UseVisualStyleBackColor = true;
            this.chkUseHistory.Click += new System.EventHandler(this.chkUseHistory_Click);
            // 
            // m_lblRemainCount
            // 
            this.m_lblRemainCount.AutoSize = true;
            this.m_lblRemainCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_lblRemainCount.ForeColor = System.Drawing.Color.White;
            this.m_lblRemainCount.Location = new System.Drawing.Point(13, 119);
            this.m_lblRemainCount.Name = "m_lblRemainCount";
            this.m_lblRemainCount.Size = new System.Drawing.Size(73, 13);
            this.m_lblRemainCount.TabIndex = 213;
            this.m_lblRemainCount.Text = "Remain count";
            // 
            // lblUseHistory
            // 
            this.lblUseHistory.AutoSize = true;
            this.lblUseHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblUseHistory.ForeColor = System.Drawing.Color.White;
            this.lblUseHistory.Location = new System.Drawing.Point(13, 38);
            this.lblUseHistory.Name = "lblUseHistory";
            this.lblUseHistory.Size = new System.Drawing.Size(26, 13);
            this.lblUseHistory.TabIndex = 214;
            this.lblUseHistory.Text = "Use";
            // 
            // tbLimitCount
            // 
            this.tbLimitCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.tbLimitCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.tbLimitCount.Location = new System.Drawing.Point(149, 115);
            this.tbLimitCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbLimitCount.Name = "tbLimitCount";
            this.tbLimitCount.Size = new System.Drawing.Size(90, 20);
            this.tbLimitCount.TabIndex = 208;
            this.tbLimitCount.Tag = "0.15_1";
            this.tbLimitCount.TextChanged += new System.EventHandler(this.tbLimitCount_TextChanged);
            // 
            // m_lblRetention
            // 
            this.m_lblRetention.AutoSize = true;
            this.m_lblRetention.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_lblRetention.ForeColor = System.Drawing.Color.White;
            this.m_lblRetention.Location = new System.Drawing.Point(13, 64);
            this.m_lblRetention.Name = "m_lblRetention";
            this.m_lblRetention.Size = new System.Drawing.Size(73, 13);
            this.m_lblRetention.TabIndex = 214;
            this.m_lblRetention.Text = "Retention limit";
            // 
            // lblUnitOfLimitation
            // 
            this.lblUnitOfLimitation.AutoSize = true;
            this.lblUnitOfLimitation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblUnitOfLimitation.ForeColor = System.Drawing.Color.White;
            this.lblUnitOfLimitation.Location = new System.Drawing.Point(240, 120);
            this.lblUnitOfLimitation.Name = "lblUnitOfLimitation";
            this.lblUnitOfLimitation.Size = new System.Drawing.Size(19, 13);
            this.lblUnitOfLimitation.TabIndex = 212;
            this.lblUnitOfLimitation.Text = "ea";
            // 
            // lblDeleteHistory
            // 
            this.lblDeleteHistory.AutoSize = true;
            this.lblDeleteHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblDeleteHistory.ForeColor = System.Drawing.Color.White;
            this.lblDeleteHistory.Location = new System.Drawing.Point(13, 148);
            this.lblDeleteHistory.Name = "lblDeleteHistory";
            this.lblDeleteHistory.Size = new System.Drawing.Size(57, 13);
            this.lblDeleteHistory.TabIndex = 213;
            this.lblDeleteHistory.Text = "Delete List";
            // 
            // gbEnvironment_Color
            // 
            this.gbEnvironment_Color.ContentBorderColor = System.Drawing.Color.Empty;
            this.gbEnvironment_Color.ContentBorderStyle = HyGroupBox.HyBorderLocation.None;
            this.gbEnvironment_Color.Controls.Add(this.lblEnv_ColorBottom);
            this.gbEnvironment_Color.Controls.Add(this.m_pnlColorBottom);
            this.gbEnvironment_Color.Controls.Add(this.lblEnv_ColorOutside);
            this.gbEnvironment_Color.Controls.Add(this.m_pnlColorOutside);
            this.gbEnvironment_Color.ExpandStyle = HyGroupBox.HyGroupBoxExpandStyle.None;
            this.gbEnvironment_Color.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.gbEnvironment_Color.Location = new System.Drawing.Point(305, 175);
            this.gbEnvironment_Color.Name = "gbEnvironment_Color";
            this.gbEnvironment_Color.Size = new System.Drawing.Size(264, 88);
            this.gbEnvironment_Color.TabIndex = 213;
            hyTitlebarStyle3.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            hyTitlebarStyle3.BackgroundGradientEnd = System.Drawing.Color.Empty;
            hyTitlebarStyle3.BackgroundGradientStart = System.Drawing.Color.Empty;
            hyTitlebarStyle3.BgFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle3.BorderSide = HyGroupBox.HyBorderLocation.Border_Bottom;
            hyTitlebarStyle3.FocusedTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle3.HeightOfTitlebar = 22;
            hyTitlebarStyle3.IsFocusable = false;
            hyTitlebarStyle3.NormalTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle3.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            hyTitlebarStyle3.TextMarginLeft = 2;
            hyTitlebarStyle3.TitleBarBgType = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle3.TitleBarBordertype = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle3.TitlebarPadding = new System.Windows.Forms.Padding(3);
            hyTitlebarStyle3.TitleBgFocusedImage = null;
            hyTitlebarStyle3.TitleBgImage = null;
            this.gbEnvironment_Color.TitlebarStyle = hyTitlebarStyle3;
            // 
            // lblEnv_ColorBottom
            // 
            this.lblEnv_ColorBottom.AutoSize = true;
            this.lblEnv_ColorBottom.BackColor = System.Drawing.Color.Transparent;
            this.lblEnv_ColorBottom.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.lblEnv_ColorBottom.ForeColor = System.Drawing.Color.White;
            this.lblEnv_ColorBottom.Location = new System.Drawing.Point(9, 64);
            this.lblEnv_ColorBottom.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblEnv_ColorBottom.Name = "lblEnv_ColorBottom";
            this.lblEnv_ColorBottom.Size = new System.Drawing.Size(92, 13);
            this.lblEnv_ColorBottom.TabIndex = 4;
            this.lblEnv_ColorBottom.Text = "Color of bottom";
            // 
            // m_pnlColorBottom
            // 
            this.m_pnlColorBottom.BackColor = System.Drawing.Color.Red;
            this.m_pnlColorBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pnlColorBottom.Location = new System.Drawing.Point(185, 58);
            this.m_pnlColorBottom.Name = "m_pnlColorBottom";
            this.m_pnlColorBottom.Size = new System.Drawing.Size(70, 22);
            this.m_pnlColorBottom.TabIndex = 5;
            this.m_pnlColorBottom.Click += new System.EventHandler(this.ColorPanel_Click);
            // 
            // lblEnv_ColorOutside
            // 
            this.lblEnv_ColorOutside.AutoSize = true;
            this.lblEnv_ColorOutside.BackColor = System.Drawing.Color.Transparent;
            this.lblEnv_ColorOutside.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblEnv_ColorOutside.ForeColor = System.Drawing.Color.White;
            this.lblEnv_ColorOutside.Location = new System.Drawing.Point(9, 37);
            this.lblEnv_ColorOutside.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblEnv_ColorOutside.Name = "lblEnv_ColorOutside";
            this.lblEnv_ColorOutside.Size = new System.Drawing.Size(93, 13);
            this.lblEnv_ColorOutside.TabIndex = 1;
            this.lblEnv_ColorOutside.Text = "Color of outside";
            // 
            // m_pnlColorOutside
            // 
            this.m_pnlColorOutside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(236)))), ((int)(((byte)(32)))));
            this.m_pnlColorOutside.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pnlColorOutside.Location = new System.Drawing.Point(185, 31);
            this.m_pnlColorOutside.Name = "m_pnlColorOutside";
            this.m_pnlColorOutside.Size = new System.Drawing.Size(70, 22);
            this.m_pnlColorOutside.TabIndex = 3;
            this.m_pnlColorOutside.Click += new System.EventHandler(this.ColorPanel_Click);
            // 
            // gbEnvironment_Common
            // 
            this.gbEnvironment_Common.ContentBorderColor = System.Drawing.Color.Empty;
            this.gbEnvironment_Common.ContentBorderStyle = HyGroupBox.HyBorderLocation.None;
            this.gbEnvironment_Common.Controls.Add(this.chkUseWiFi);
            this.gbEnvironment_Common.Controls.Add(this.lblUseWifiConnection);
            this.gbEnvironment_Common.Controls.Add(this.gbEnvironment_Rendering);
            this.gbEnvironment_Common.Controls.Add(this.gbEnvironment_Update);
            this.gbEnvironment_Common.Controls.Add(this.gbEnvironment_OutputFile);
            this.gbEnvironment_Common.Controls.Add(this.lblModelOutline);
            this.gbEnvironment_Common.Controls.Add(this.m_lblIconSize);
            this.gbEnvironment_Common.Controls.Add(this.chkModelOutline);
            this.gbEnvironment_Common.Controls.Add(this.m_cmbIconSize);
            this.gbEnvironment_Common.Controls.Add(this.m_Language);
            this.gbEnvironment_Common.Controls.Add(this.m_lblLanguage);
            this.gbEnvironment_Common.ExpandStyle = HyGroupBox.HyGroupBoxExpandStyle.None;
            this.gbEnvironment_Common.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.gbEnvironment_Common.Location = new System.Drawing.Point(24, 17);
            this.gbEnvironment_Common.Name = "gbEnvironment_Common";
            this.gbEnvironment_Common.Size = new System.Drawing.Size(264, 472);
            this.gbEnvironment_Common.TabIndex = 211;
            hyTitlebarStyle4.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            hyTitlebarStyle4.BackgroundGradientEnd = System.Drawing.Color.Empty;
            hyTitlebarStyle4.BackgroundGradientStart = System.Drawing.Color.Empty;
            hyTitlebarStyle4.BgFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle4.BorderSide = HyGroupBox.HyBorderLocation.Border_Bottom;
            hyTitlebarStyle4.FocusedTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle4.HeightOfTitlebar = 22;
            hyTitlebarStyle4.IsFocusable = false;
            hyTitlebarStyle4.NormalTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle4.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            hyTitlebarStyle4.TextMarginLeft = 2;
            hyTitlebarStyle4.TitleBarBgType = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle4.TitleBarBordertype = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle4.TitlebarPadding = new System.Windows.Forms.Padding(3);
            hyTitlebarStyle4.TitleBgFocusedImage = null;
            hyTitlebarStyle4.TitleBgImage = null;
            this.gbEnvironment_Common.TitlebarStyle = hyTitlebarStyle4;
            // 
            // chkUseWiFi
            // 
            this.chkUseWiFi.AutoSize = true;
            this.chkUseWiFi.Checked = true;
            this.chkUseWiFi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseWiFi.ForeColor = System.Drawing.Color.White;
            this.chkUseWiFi.Location = new System.Drawing.Point(249, 111);
            this.chkUseWiFi.Name = "chkUseWiFi";
            this.chkUseWiFi.Size = new System.Drawing.Size(15, 14);
            this.chkUseWiFi.TabIndex = 219;
            this.chkUseWiFi.UseVisualStyleBackColor = true;
            this.chkUseWiFi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chkUseWiFi_MouseClick);
            // 
            // lblUseWifiConnection
            // 
            this.lblUseWifiConnection.AutoSize = true;
            this.lblUseWifiConnection.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblUseWifiConnection.ForeColor = System.Drawing.Color.White;
            this.lblUseWifiConnection.Location = new System.Drawing.Point(9, 112);
            this.lblUseWifiConnection.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblUseWifiConnection.Name = "lblUseWifiConnection";
            this.lblUseWifiConnection.Size = new System.Drawing.Size(117, 13);
            this.lblUseWifiConnection.TabIndex = 218;
            this.lblUseWifiConnection.Text = "Use WiFi Connection";
            this.lblUseWifiConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbEnvironment_Rendering
            // 
            this.gbEnvironment_Rendering.ContentBorderColor = System.Drawing.Color.Empty;
            this.gbEnvironment_Rendering.ContentBorderStyle = HyGroupBox.HyBorderLocation.None;
            this.gbEnvironment_Rendering.Controls.Add(this.m_lblGridUse);
            this.gbEnvironment_Rendering.Controls.Add(this.m_pnlBackfaceColor);
            this.gbEnvironment_Rendering.Controls.Add(this.m_chkGridUse);
            this.gbEnvironment_Rendering.Controls.Add(this.m_chkUseBackface);
            this.gbEnvironment_Rendering.Controls.Add(this.lblBackfaceColor);
            this.gbEnvironment_Rendering.Controls.Add(this.m_lblUseBackface);
            this.gbEnvironment_Rendering.ExpandStyle = HyGroupBox.HyGroupBoxExpandStyle.None;
            this.gbEnvironment_Rendering.Location = new System.Drawing.Point(4, 193);
            this.gbEnvironment_Rendering.Name = "gbEnvironment_Rendering";
            this.gbEnvironment_Rendering.Size = new System.Drawing.Size(256, 107);
            this.gbEnvironment_Rendering.TabIndex = 216;
            hyTitlebarStyle5.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            hyTitlebarStyle5.BackgroundGradientEnd = System.Drawing.Color.Empty;
            hyTitlebarStyle5.BackgroundGradientStart = System.Drawing.Color.Empty;
            hyTitlebarStyle5.BgFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle5.BorderSide = HyGroupBox.HyBorderLocation.Border_Bottom;
            hyTitlebarStyle5.FocusedTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle5.HeightOfTitlebar = 22;
            hyTitlebarStyle5.IsFocusable = false;
            hyTitlebarStyle5.NormalTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle5.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            hyTitlebarStyle5.TextMarginLeft = 2;
            hyTitlebarStyle5.TitleBarBgType = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle5.TitleBarBordertype = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle5.TitlebarPadding = new System.Windows.Forms.Padding(3);
            hyTitlebarStyle5.TitleBgFocusedImage = null;
            hyTitlebarStyle5.TitleBgImage = null;
            this.gbEnvironment_Rendering.TitlebarStyle = hyTitlebarStyle5;
            // 
            // m_lblGridUse
            // 
            this.m_lblGridUse.AutoSize = true;
            this.m_lblGridUse.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.m_lblGridUse.ForeColor = System.Drawing.Color.White;
            this.m_lblGridUse.Location = new System.Drawing.Point(8, 29);
            this.m_lblGridUse.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.m_lblGridUse.Name = "m_lblGridUse";
            this.m_lblGridUse.Size = new System.Drawing.Size(92, 13);
            this.m_lblGridUse.TabIndex = 202;
            this.m_lblGridUse.Text = "Grid display use";
            this.m_lblGridUse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlBackfaceColor
            // 
            this.m_pnlBackfaceColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(120)))));
            this.m_pnlBackfaceColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pnlBackfaceColor.Location = new System.Drawing.Point(185, 75);
            this.m_pnlBackfaceColor.Name = "m_pnlBackfaceColor";
            this.m_pnlBackfaceColor.Size = new System.Drawing.Size(70, 22);
            this.m_pnlBackfaceColor.TabIndex = 1;
            this.m_pnlBackfaceColor.Click += new System.EventHandler(this.ColorPanel_Click);
            // 
            // m_chkGridUse
            // 
            this.m_chkGridUse.AutoSize = true;
            this.m_chkGridUse.Checked = true;
            this.m_chkGridUse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkGridUse.ForeColor = System.Drawing.Color.White;
            this.m_chkGridUse.Location = new System.Drawing.Point(241, 28);
            this.m_chkGridUse.Name = "m_chkGridUse";
            this.m_chkGridUse.Size = new System.Drawing.Size(15, 14);
            this.m_chkGridUse.TabIndex = 203;
            this.m_chkGridUse.UseVisualStyleBackColor = true;
            this.m_chkGridUse.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_chkGridUse_MouseClick);
            // 
            // m_chkUseBackface
            // 
            this.m_chkUseBackface.AutoSize = true;
            this.m_chkUseBackface.Checked = true;
            this.m_chkUseBackface.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkUseBackface.ForeColor = System.Drawing.Color.White;
            this.m_chkUseBackface.Location = new System.Drawing.Point(241, 56);
            this.m_chkUseBackface.Name = "m_chkUseBackface";
            this.m_chkUseBackface.Size = new System.Drawing.Size(15, 14);
            this.m_chkUseBackface.TabIndex = 203;
            this.m_chkUseBackface.UseVisualStyleBackColor = true;
            this.m_chkUseBackface.CheckedChanged += new System.EventHandler(this.m_chkUseBackface_CheckedChanged);
            // 
            // lblBackfaceColor
            // 
            this.lblBackfaceColor.AutoSize = true;
            this.lblBackfaceColor.BackColor = System.Drawing.Color.Transparent;
            this.lblBackfaceColor.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblBackfaceColor.ForeColor = System.Drawing.Color.White;
            this.lblBackfaceColor.Location = new System.Drawing.Point(8, 81);
            this.lblBackfaceColor.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblBackfaceColor.Name = "lblBackfaceColor";
            this.lblBackfaceColor.Size = new System.Drawing.Size(82, 13);
            this.lblBackfaceColor.TabIndex = 2;
            this.lblBackfaceColor.Text = "Backface color";
            // 
            // m_lblUseBackface
            // 
            this.m_lblUseBackface.AutoSize = true;
            this.m_lblUseBackface.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.m_lblUseBackface.ForeColor = System.Drawing.Color.White;
            this.m_lblUseBackface.Location = new System.Drawing.Point(8, 56);
            this.m_lblUseBackface.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.m_lblUseBackface.Name = "m_lblUseBackface";
            this.m_lblUseBackface.Size = new System.Drawing.Size(75, 13);
            this.m_lblUseBackface.TabIndex = 202;
            this.m_lblUseBackface.Text = "Use backface";
            this.m_lblUseBackface.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbEnvironment_Update
            // 
            this.gbEnvironment_Update.ContentBorderColor = System.Drawing.Color.Empty;
            this.gbEnvironment_Update.ContentBorderStyle = HyGroupBox.HyBorderLocation.None;
            this.gbEnvironment_Update.Controls.Add(this.btnCheckUpdate);
            this.gbEnvironment_Update.Controls.Add(this.lblAutoUpdate);
            this.gbEnvironment_Update.Controls.Add(this.chkAutoUpdate);
            this.gbEnvironment_Update.ExpandStyle = HyGroupBox.HyGroupBoxExpandStyle.None;
            this.gbEnvironment_Update.Location = new System.Drawing.Point(4, 132);
            this.gbEnvironment_Update.Name = "gbEnvironment_Update";
            this.gbEnvironment_Update.Size = new System.Drawing.Size(256, 52);
            this.gbEnvironment_Update.TabIndex = 216;
            hyTitlebarStyle6.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            hyTitlebarStyle6.BackgroundGradientEnd = System.Drawing.Color.Empty;
            hyTitlebarStyle6.BackgroundGradientStart = System.Drawing.Color.Empty;
            hyTitlebarStyle6.BgFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle6.BorderSide = HyGroupBox.HyBorderLocation.Border_Bottom;
            hyTitlebarStyle6.FocusedTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle6.HeightOfTitlebar = 22;
            hyTitlebarStyle6.IsFocusable = false;
            hyTitlebarStyle6.NormalTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle6.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            hyTitlebarStyle6.TextMarginLeft = 2;
            hyTitlebarStyle6.TitleBarBgType = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle6.TitleBarBordertype = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle6.TitlebarPadding = new System.Windows.Forms.Padding(3);
            hyTitlebarStyle6.TitleBgFocusedImage = null;
            hyTitlebarStyle6.TitleBgImage = null;
            this.gbEnvironment_Update.TitlebarStyle = hyTitlebarStyle6;
            // 
            // btnCheckUpdate
            // 
            this.btnCheckUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnCheckUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCheckUpdate.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnCheckUpdate.Image = null;
            this.btnCheckUpdate.Location = new System.Drawing.Point(154, 27);
            this.btnCheckUpdate.Name = "btnCheckUpdate";
            this.btnCheckUpdate.Selected = false;
            this.btnCheckUpdate.Size = new System.Drawing.Size(99, 19);
            this.btnCheckUpdate.TabIndex = 204;
            this.btnCheckUpdate.Text = "Check update";
            this.btnCheckUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCheckUpdate.ToggleButton = false;
            this.btnCheckUpdate.Click += new System.EventHandler(this.btnCheckUpdate_Click);
            // 
            // lblAutoUpdate
            // 
            this.lblAutoUpdate.AutoSize = true;
            this.lblAutoUpdate.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblAutoUpdate.ForeColor = System.Drawing.Color.White;
            this.lblAutoUpdate.Location = new System.Drawing.Point(9, 30);
            this.lblAutoUpdate.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblAutoUpdate.Name = "lblAutoUpdate";
            this.lblAutoUpdate.Size = new System.Drawing.Size(107, 13);
            this.lblAutoUpdate.TabIndex = 202;
            this.lblAutoUpdate.Text = "Automatic updates";
            this.lblAutoUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkAutoUpdate
            // 
            this.chkAutoUpdate.AutoSize = true;
            this.chkAutoUpdate.Checked = true;
            this.chkAutoUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoUpdate.ForeColor = System.Drawing.Color.White;
            this.chkAutoUpdate.Location = new System.Drawing.Point(129, 30);
            this.chkAutoUpdate.Name = "chkAutoUpdate";
            this.chkAutoUpdate.Size = new System.Drawing.Size(15, 14);
            this.chkAutoUpdate.TabIndex = 203;
            this.chkAutoUpdate.UseVisualStyleBackColor = true;
            this.chkAutoUpdate.CheckedChanged += new System.EventHandler(this.chkAutoUpdate_CheckedChanged);
            this.chkAutoUpdate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_chkGridUse_MouseClick);
            // 
            // gbEnvironment_OutputFile
            // 
            this.gbEnvironment_OutputFile.ContentBorderColor = System.Drawing.Color.Empty;
            this.gbEnvironment_OutputFile.ContentBorderStyle = HyGroupBox.HyBorderLocation.None;
            this.gbEnvironment_OutputFile.Controls.Add(this.lblfilename);
            this.gbEnvironment_OutputFile.Controls.Add(this.cbFilename);
            this.gbEnvironment_OutputFile.Controls.Add(this.m_lblPathProfile);
            this.gbEnvironment_OutputFile.Controls.Add(this.m_PathProfile);
            this.gbEnvironment_OutputFile.Controls.Add(this.m_SetPathProfile);
            this.gbEnvironment_OutputFile.ExpandStyle = HyGroupBox.HyGroupBoxExpandStyle.None;
            this.gbEnvironment_OutputFile.Location = new System.Drawing.Point(5, 310);
            this.gbEnvironment_OutputFile.Name = "gbEnvironment_OutputFile";
            this.gbEnvironment_OutputFile.Size = new System.Drawing.Size(256, 159);
            this.gbEnvironment_OutputFile.TabIndex = 220;
            hyTitlebarStyle7.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            hyTitlebarStyle7.BackgroundGradientEnd = System.Drawing.Color.Empty;
            hyTitlebarStyle7.BackgroundGradientStart = System.Drawing.Color.Empty;
            hyTitlebarStyle7.BgFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            hyTitlebarStyle7.BorderSide = HyGroupBox.HyBorderLocation.Border_Bottom;
            hyTitlebarStyle7.FocusedTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle7.HeightOfTitlebar = 22;
            hyTitlebarStyle7.IsFocusable = false;
            hyTitlebarStyle7.NormalTextColor = System.Drawing.Color.Empty;
            hyTitlebarStyle7.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            hyTitlebarStyle7.TextMarginLeft = 2;
            hyTitlebarStyle7.TitleBarBgType = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle7.TitleBarBordertype = HyGroupBox.HyFillType.Fill_Solid;
            hyTitlebarStyle7.TitlebarPadding = new System.Windows.Forms.Padding(3);
            hyTitlebarStyle7.TitleBgFocusedImage = null;
            hyTitlebarStyle7.TitleBgImage = null;
            this.gbEnvironment_OutputFile.TitlebarStyle = hyTitlebarStyle7;
            // 
            // lblfilename
            // 
            this.lblfilename.AutoSize = true;
            this.lblfilename.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblfilename.ForeColor = System.Drawing.Color.White;
            this.lblfilename.Location = new System.Drawing.Point(5, 36);
            this.lblfilename.Name = "lblfilename";
            this.lblfilename.Size = new System.Drawing.Size(52, 13);
            this.lblfilename.TabIndex = 6;
            this.lblfilename.Text = "Filename";
            // 
            // cbFilename
            // 
            this.cbFilename.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilename.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.cbFilename.FormattingEnabled = true;
            this.cbFilename.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            ""});
            this.cbFilename.Location = new System.Drawing.Point(5, 52);
            this.cbFilename.Name = "cbFilename";
            this.cbFilename.Size = new System.Drawing.Size(247, 21);
            this.cbFilename.TabIndex = 5;
            this.cbFilename.SelectedIndexChanged += new System.EventHandler(this.cbFilename_SelectedIndexChanged);
            // 
            // m_lblPathProfile
            // 
            this.m_lblPathProfile.AutoSize = true;
            this.m_lblPathProfile.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.m_lblPathProfile.ForeColor = System.Drawing.Color.White;
            this.m_lblPathProfile.Location = new System.Drawing.Point(5, 87);
            this.m_lblPathProfile.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.m_lblPathProfile.Name = "m_lblPathProfile";
            this.m_lblPathProfile.Size = new System.Drawing.Size(110, 13);
            this.m_lblPathProfile.TabIndex = 199;
            this.m_lblPathProfile.Text = "Path of slice profile";
            this.m_lblPathProfile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_PathProfile
            // 
            this.m_PathProfile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_PathProfile.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.m_PathProfile.Location = new System.Drawing.Point(5, 104);
            this.m_PathProfile.Margin = new System.Windows.Forms.Padding(3, 4, 9, 4);
            this.m_PathProfile.Multiline = true;
            this.m_PathProfile.Name = "m_PathProfile";
            this.m_PathProfile.ReadOnly = true;
            this.m_PathProfile.Size = new System.Drawing.Size(247, 18);
            this.m_PathProfile.TabIndex = 200;
            this.m_PathProfile.Tag = "50_200";
            this.m_PathProfile.Text = "C:\\Users\\Administrator\\Documents\\Mireto\\Option\\";
            // 
            // m_SetPathProfile
            // 
            this.m_SetPathProfile.BackColor = System.Drawing.Color.Transparent;
            this.m_SetPathProfile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_SetPathProfile.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.m_SetPathProfile.Image = Ralrabex.Properties.Resources.environment_setting_open;
            this.m_SetPathProfile.Location = new System.Drawing.Point(212, 124);
            this.m_SetPathProfile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.m_SetPathProfile.Name = "m_SetPathProfile";
            this.m_SetPathProfile.Selected = false;
            this.m_SetPathProfile.Size = new System.Drawing.Size(40, 22);
            this.m_SetPathProfile.TabIndex = 201;
            this.m_SetPathProfile.Text = null;
            this.m_SetPathProfile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_SetPathProfile.ToggleButton = false;
            this.m_SetPathProfile.Click += new System.EventHandler(this.m_SetPathProfile_Click);
            // 
            // lblModelOutline
            // 
            this.lblModelOutline.AutoSize = true;
            this.lblModelOutline.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.lblModelOutline.ForeColor = System.Drawing.Color.White;
            this.lblModelOutline.Location = new System.Drawing.Point(8, 89);
            this.lblModelOutline.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblModelOutline.Name = "lblModelOutline";
            this.lblModelOutline.Size = new System.Drawing.Size(158, 13);
            this.lblModelOutline.TabIndex = 202;
            this.lblModelOutline.Text = "Draw selected model outline";
            this.lblModelOutline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblIconSize
            // 
            this.m_lblIconSize.AutoSize = true;
            this.m_lblIconSize.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.m_lblIconSize.ForeColor = System.Drawing.Color.White;
            this.m_lblIconSize.Location = new System.Drawing.Point(8, 63);
            this.m_lblIconSize.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.m_lblIconSize.Name = "m_lblIconSize";
            this.m_lblIconSize.Size = new System.Drawing.Size(52, 13);
            this.m_lblIconSize.TabIndex = 197;
            this.m_lblIconSize.Text = "Icon size";
            this.m_lblIconSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkModelOutline
            // 
            this.chkModelOutline.AutoSize = true;
            this.chkModelOutline.Checked = true;
            this.chkModelOutline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkModelOutline.ForeColor = System.Drawing.Color.White;
            this.chkModelOutline.Location = new System.Drawing.Point(249, 88);
            this.chkModelOutline.Name = "chkModelOutline";
            this.chkModelOutline.Size = new System.Drawing.Size(15, 14);
            this.chkModelOutline.TabIndex = 203;
            this.chkModelOutline.UseVisualStyleBackColor = true;
            this.chkModelOutline.CheckedChanged += new System.EventHandler(this.chkModelOutline_CheckedChanged);
            this.chkModelOutline.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_chkGridUse_MouseClick);
            // 
            // m_cmbIconSize
            // 
            this.m_cmbIconSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbIconSize.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.m_cmbIconSize.FormattingEnabled = true;
            this.m_cmbIconSize.Location = new System.Drawing.Point(153, 59);
            this.m_cmbIconSize.Margin = new System.Windows.Forms.Padding(3, 7, 60, 4);
            this.m_cmbIconSize.Name = "m_cmbIconSize";
            this.m_cmbIconSize.Size = new System.Drawing.Size(110, 21);
            this.m_cmbIconSize.TabIndex = 198;
            this.m_cmbIconSize.SelectionChangeCommitted += new System.EventHandler(this.m_cmbIconSize_SelectionChangeCommitted);
            // 
            // m_Language
            // 
            this.m_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_Language.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.m_Language.FormattingEnabled = true;
            this.m_Language.Items.AddRange(new object[] {
            "Korean",
            "English"});
            this.m_Language.Location = new System.Drawing.Point(153, 31);
            this.m_Language.Margin = new System.Windows.Forms.Padding(3, 4, 60, 4);
            this.m_Language.Name = "m_Language";
            this.m_Language.Size = new System.Drawing.Size(110, 21);
            this.m_Language.TabIndex = 198;
            this.m_Language.SelectionChangeCommitted += new System.EventHandler(this.m_Language_SelectionChangeCommitted);
            // 
            // m_lblLanguage
            // 
            this.m_lblLanguage.AutoSize = true;
            this.m_lblLanguage.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.m_lblLanguage.ForeColor = System.Drawing.Color.White;
            this.m_lblLanguage.Location = new System.Drawing.Point(8, 35);
            this.m_lblLanguage.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.m_lblLanguage.Name = "m_lblLanguage";
            this.m_lblLanguage.Size = new System.Drawing.Size(59, 13);
            this.m_lblLanguage.TabIndex = 197;
            this.m_lblLanguage.Text = "Language";
            this.m_lblLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lbTheme
            // 
            this.m_lbTheme.AutoSize = true;
            this.m_lbTheme.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.m_lbTheme.ForeColor = System.Drawing.Color.White;
            this.m_lbTheme.Location = new System.Drawing.Point(393, 554);
            this.m_lbTheme.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.m_lbTheme.Name = "m_lbTheme";
            this.m_lbTheme.Size = new System.Drawing.Size(42, 13);
            this.m_lbTheme.TabIndex = 206;
            this.m_lbTheme.Text = "Theme";
            this.m_lbTheme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lbTheme.Visible = false;
            // 
            // m_cmbTheme
            // 
            this.m_cmbTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbTheme.Enabled = false;
            this.m_cmbTheme.Font = new System.Drawing.Font("맑은 고딕", 8F);
            this.m_cmbTheme.FormattingEnabled = true;
            this.m_cmbTheme.Items.AddRange(new object[] {
            "Dark",
            "White",
            "DeepDark"});
            this.m_cmbTheme.Location = new System.Drawing.Point(452, 551);
            this.m_cmbTheme.Margin = new System.Windows.Forms.Padding(3, 7, 60, 4);
            this.m_cmbTheme.Name = "m_cmbTheme";
            this.m_cmbTheme.Size = new System.Drawing.Size(110, 21);
            this.m_cmbTheme.TabIndex = 207;
            this.m_cmbTheme.Visible = false;
            this.m_cmbTheme.SelectionChangeCommitted += new System.EventHandler(this.OnThemeSelectedIndexChanged);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancle.BackColor = System.Drawing.Color.Transparent;
            this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancle.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.btnCancle.Image = null;
            this.btnCancle.Location = new System.Drawing.Point(459, 495);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Selected = false;
            this.btnCancle.Size = new System.Drawing.Size(110, 20);
            this.btnCancle.TabIndex = 0;
            this.btnCancle.Text = "Cancel";
            this.btnCancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancle.ToggleButton = false;
            this.btnCancle.Click += new System.EventHandler(this.On_OK_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold);
            this.btnOk.Image = null;
            this.btnOk.Location = new System.Drawing.Point(343, 495);
            this.btnOk.Name = "btnOk";
            this.btnOk.Selected = false;
            this.btnOk.Size = new System.Drawing.Size(110, 20);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.ToggleButton = false;
            this.btnOk.Click += new System.EventHandler(this.On_OK_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("맑은 고딕", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Location = new System.Drawing.Point(14, 660);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(139, 19);
            this.label6.TabIndex = 195;
            this.label6.Text = "Enviroment setting";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Visible = false;
            // 
            // m_picClose
            // 
            this.m_picClose.Image = Ralrabex.Properties.Resources.close_window;
            this.m_picClose.Location = new System.Drawing.Point(279, 657);
            this.m_picClose.Name = "m_picClose";
            this.m_picClose.Size = new System.Drawing.Size(24, 24);
            this.m_picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_picClose.TabIndex = 196;
            this.m_picClose.TabStop = false;
            this.m_picClose.Visible = false;
            this.m_picClose.Click += new System.EventHandler(this.m_picClose_Click);
            this.m_picClose.MouseEnter += new System.EventHandler(this.CloseOnMouseEnter);
            this.m_picClose.MouseLeave += new System.EventHandler(this.CloseOnMouseLeave);
            // 
            // HyFrm3DSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.CancelButton = this.btnCancle;
            this.ClientSize = new System.Drawing.Size(593, 541);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.m_picClose);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = HY_FORM_EDITOR_NAME;
            this.ShowInTaskbar = false;
            this.Text = "Envirment setting";
            this.Activated += new System.EventHandler(this.HyFrm3DSetting_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm3DSetting_FormClosing);
            this.Load += new System.EventHandler(this.frm3DSetting_Load);
            this.VisibleChanged += new System.EventHandler(this.HyFrm3DSetting_VisibleChanged);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.gbEnvironment_Device.ResumeLayout(false);
            this.gbEnvironment_Device.PerformLayout();
            this.gbEnvironment_History.ResumeLayout(false);
            this.gbEnvironment_History.PerformLayout();
            this.gbEnvironment_Color.ResumeLayout(false);
            this.gbEnvironment_Color.PerformLayout();
            this.gbEnvironment_Common.ResumeLayout(false);
            this.gbEnvironment_Common.PerformLayout();
            this.gbEnvironment_Rendering.ResumeLayout(false);
            this.gbEnvironment_Rendering.PerformLayout();
            this.gbEnvironment_Update.ResumeLayout(false);
            this.gbEnvironment_Update.PerformLayout();
            this.gbEnvironment_OutputFile.ResumeLayout(false);
            this.gbEnvironment_OutputFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
