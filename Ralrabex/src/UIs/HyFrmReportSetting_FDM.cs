/*
 * Lets the user choose which sections the FDM report shows and enter a comment, writing each
 * change straight into the shared report option held by HyGeneralOptionManager. The constructor
 * builds the controls, sets captions from the language manager, copies the option into the
 * controls while keeping a snapshot, then applies theme colours. Every checkbox click and every
 * comment edit updates the option at once, so OK only sets DialogResult, while Cancel writes the
 * snapshot back first. The "detailed information" checkbox enables or disables all the per-section
 * checkboxes in the table panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;

namespace Ralrabex.UIs
{
    public partial class HyFrmReportSetting_FDM : Form
    {
        #region == Definition ==
        string m_strPathIni = HyGeneralOption.m_strIniPath;
        // report option values at load time, restored on cancel
        bool[] m_arrOrgSetting;
        /// <summary>
        /// Paired with m_arrOrgSetting; btnCancel_Click writes this text back to the option's
        /// Comment.
        /// </summary>
        string m_strOrgComment;
        #endregion

        #region -- HyFrmReportSetting --
        /// <summary>
        /// InitializeComponent has to run first because the later steps set control text, values
        /// and colours. LoadGuiParam runs after UpdateLanguage, so the loaded values are not
        /// touched by the caption update.
        /// </summary>
        public HyFrmReportSetting_FDM()
        {
            InitializeComponent();
            // set language
            this.UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
            // load gui param
            this.LoadGuiParam();
            // update theme
            this.UpdateTheme(HyMiretoConstant.Property.ThemeType);
        }
        #endregion

        #region == Language Methods ==
        /// <summary>
        /// update language
        /// </summary>
        /// <param name="eType"></param>
        private void UpdateLanguage(HyLanguageType eType)
        {
            // get language
            HyLanguageManager clsLang = HyLanguageManager.GetInstance();
            // title
            this.Text = clsLang.GetText("HyFrmReportSettingTitle");
            // Each caption replaces the designer's default English text, using the key passed here
            // as it stands.
            lblComment.Text = clsLang.GetText("lblComment");
            chkDetailedInformation.Text = clsLang.GetText("chkDetailedInformation");
            lblFilament.Text = clsLang.GetText("lblExpert_FilamentTitle");
            lblTemperature.Text = clsLang.GetText("lblTemperature");
            lblQuality.Text = clsLang.GetText("lblExpert_QualityTitle");
            lblBaseStructure.Text = clsLang.GetText("lblExpert_RaftTitle");
            lblSupport.Text = clsLang.GetText("lblExpert_SupportTitle");
            lblInfill.Text = clsLang.GetText("lblExpert_InfillTilte");
            lblRetraction.Text = clsLang.GetText("lblExpert_RetractTitle");
            lblSpeed.Text = clsLang.GetText("lblSpeed");
            lblFixModel.Text = clsLang.GetText("lblExpert_FixTitle");
            lblCool.Text = clsLang.GetText("lblExpert_CoolTitle");
            lblSoftware.Text = clsLang.GetText("lblSoftware");
            btnOk.Text = clsLang.GetText("btnOk");
            btnCancel.Text = clsLang.GetText("btnCancel");
        }
        #endregion

        #region == GUI Param Methods ==
        /// <summary>
        /// load gui param
        /// </summary>
        private void LoadGuiParam()
        {
            // The `as` cast yields null unless ReportOption is an HyReportOption_FDM, and the next
            // line then dereferences it. This form therefore requires the FDM variant of the
            // option.
            HyGeneralOption.HyReportOption_FDM option = HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption as HyGeneralOption.HyReportOption_FDM;
            // The index order matters: 0 is detailed information, 1 to 6 are filament to infill,
            // and 7 to 11 are retraction to software. btnCancel_Click reads the array back by the
            // same positions, for example index 7 restores DisplayRetractionSetting.
            m_arrOrgSetting = new bool[] { option.DisplayDetailedInformationSetting, option.DisplayFilamentSetting, option.DisplayTemperatureSetting,
                option.DisplayQualitySetting, option.DisplayBaseStructureSetting, option.DisplaySupportSetting, option.DisplayInfillSetting,
                option.DisplayRetractionSetting, option.DisplaySpeedSetting, option.DisplayFixModelSetting, option.DisplayCoolSetting, option.DisplaySoftwareOption };
            m_strOrgComment = option.Comment;
            // Setting Checked from code does not raise Click, so these assignments do not call
            // CheckBoxCheckedChanged or write anything back to the option.
            this.chkDetailedInformation.Checked = option.DisplayDetailedInformationSetting;
            this.chkFilament.Checked = option.DisplayFilamentSetting;
            this.chkTemperature.Checked = option.DisplayTemperatureSetting;
            this.chkQuality.Checked = option.DisplayQualitySetting;
            this.chkBaseStructure.Checked = option.DisplayBaseStructureSetting;
            this.chkSupport.Checked = option.DisplaySupportSetting;
            this.chkInfill.Checked = option.DisplayInfillSetting;
            this.chkRetraction.Checked = option.DisplayRetractionSetting;
            this.chkSpeed.Checked = option.DisplaySpeedSetting;
            this.chkFixModel.Checked = option.DisplayFixModelSetting;
            this.chkCool.Checked = option.DisplayCoolSetting;
            this.chkSoftware.Checked = option.DisplaySoftwareOption;
            // Assigning Text raises TextChanged, so tbComment_TextChanged writes the same comment
            // back into the option.
            this.tbComment.Text = option.Comment;
            // Only tablePanel's children are walked. The master checkbox sits on
            // pnlReportSettingBody, so it stays enabled, and the labels are left as they are.
            foreach (Control ctrl in this.tablePanel.Controls)
            {
                if (ctrl is CheckBox)
                {
                    ctrl.Enabled = this.chkDetailedInformation.Checked ? true : false;
                }
            }
        }
        #endregion

        #region == Event Methods ==
        private void chkFilament_CheckedChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// OK button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing is saved here because every edit has already gone into the option. Setting
            // DialogResult closes the form when it was shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Cancel button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Undoes the live edits by copying the load-time snapshot back, position by position,
            // into the same option object.
            HyGeneralOption.HyReportOption_FDM option = HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption as HyGeneralOption.HyReportOption_FDM;
            option.DisplayDetailedInformationSetting = m_arrOrgSetting[0];
            option.DisplayFilamentSetting = m_arrOrgSetting[1];
            option.DisplayTemperatureSetting = m_arrOrgSetting[2];
            option.DisplayQualitySetting = m_arrOrgSetting[3];
            option.DisplayBaseStructureSetting = m_arrOrgSetting[4];
            option.DisplaySupportSetting = m_arrOrgSetting[5];
            option.DisplayInfillSetting = m_arrOrgSetting[6];
            option.DisplayRetractionSetting = m_arrOrgSetting[7];
            option.DisplaySpeedSetting = m_arrOrgSetting[8];
            option.DisplayFixModelSetting = m_arrOrgSetting[9];
            option.DisplayCoolSetting = m_arrOrgSetting[10];
            option.DisplaySoftwareOption = m_arrOrgSetting[11];
            option.Comment = m_strOrgComment;
            // Only this button restores the snapshot. Closing the form any other way leaves the
            // edited values in the option.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// check box click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // The designer wires the Click event of all twelve checkboxes to this handler. By the
            // time Click fires, the CheckBox has already toggled itself, so chk.Checked holds the
            // new state.
            if (sender is CheckBox)
            {
                CheckBox chk = sender as CheckBox;
                HyGeneralOption.HyReportOption_FDM option = HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption as HyGeneralOption.HyReportOption_FDM;
                // The dispatch goes by the Name strings set in the designer. If a checkbox is
                // renamed without updating its case label, it matches no case and its click
                // changes nothing.
                switch (chk.Name)
                {
                    case "chkDetailedInformation":
                        option.DisplayDetailedInformationSetting = chk.Checked;
                        // The same enable rule as LoadGuiParam, applied again whenever the master
                        // box is clicked. Disabling a child does not clear its flag, so each
                        // section keeps its stored value while it is greyed out.
                        foreach (Control ctrl in this.tablePanel.Controls)
                        {
                            if (ctrl is CheckBox)
                            {
                                ctrl.Enabled = this.chkDetailedInformation.Checked ? true : false;
                            }
                        }
                        break;
                    case "chkFilament":
                        option.DisplayFilamentSetting = chk.Checked;
                        break;
                    case "chkTemperature":
                        option.DisplayTemperatureSetting = chk.Checked;
                        break;
                    case "chkQuality":
                        option.DisplayQualitySetting = chk.Checked;
                        break;
                    case "chkBaseStructure":
                        option.DisplayBaseStructureSetting = chk.Checked;
                        break;
                    case "chkSupport":
                        option.DisplaySupportSetting = chk.Checked;
                        break;
                    case "chkInfill":
                        option.DisplayInfillSetting = chk.Checked;
                        break;
                    case "chkRetraction":
                        option.DisplayRetractionSetting = chk.Checked;
                        break;
                    case "chkSpeed":
                        option.DisplaySpeedSetting = chk.Checked;
                        break;
                    case "chkFixModel":
                        option.DisplayFixModelSetting = chk.Checked;
                        break;
                    case "chkCool":
                        option.DisplayCoolSetting = chk.Checked;
                        break;
                    case "chkSoftware":
                        option.DisplaySoftwareOption = chk.Checked;
                        break;
                }
            }
        }
        /// <summary>
        /// comment text changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbComment_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke and stores the whole text, including an empty string. It
            // uses the base ReportOption without the FDM cast.
            HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption.Comment = this.tbComment.Text;
        }
        #endregion

        #region == Theme Methods ==
        /// <summary>
        /// update theme
        /// </summary>
        /// <param name="eType"></param>
        public void UpdateTheme(HyMiretoConstant.HyThemeType eType)
        {
            // The colours and button style come only from HyMiretoConstant.Theme.
            Color clrBack = HyMiretoConstant.Theme.REPORT_SETTING_BACK_COLOR;
            Color clrFore = HyMiretoConstant.Theme.REPORT_SETTING_FORE_COLOR;
            bool bButtonStyleRoundRectangle = HyMiretoConstant.Theme.REPORT_SETTING_BUTTON_STYLE_IS_ROUNDED_RECTANGLE;

            this.BackColor = clrBack;
            this.ForeColor = clrFore;

            this.pnlReportSettingBody.BackColor = clrBack;
            this.pnlReportSettingBody.ForeColor = clrFore;
            this.tbComment.BackColor = HyMiretoConstant.Theme.REPORT_SETTING_TEXTBOX_BACK_COLOR;
            this.tbComment.ForeColor = HyMiretoConstant.Theme.REPORT_SETTING_TEXTBOX_FORE_COLOR;
            this.pnlComment.BackColor = HyMiretoConstant.Theme.REPORT_SETTING_TEXTBOX_BACK_COLOR;
            // tbComment has no border and is docked inside pnlComment's padding, so this bordered
            // panel with the same back colour draws the visible frame around the text.
            this.pnlComment.BorderStyle = BorderStyle.FixedSingle;
            // Only the direct children of the body panel are visited: lblComment,
            // chkDetailedInformation and the two buttons get styled here. The nested panels match
            // neither test, so their contents are handled separately.
            foreach (Control ctrl in pnlReportSettingBody.Controls)
            {
                if (ctrl is Label || ctrl is CheckBox)
                {
                    ctrl.BackColor = clrBack;
                    ctrl.ForeColor = clrFore;
                }
                if (ctrl is HyImageButton)
                {
                    // The style fields are set first, then UpdateTheme and RefreshContent apply
                    // them and redraw the button.
                    if (bButtonStyleRoundRectangle)
                    {
                        (ctrl as HyImageButton).m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.RoundedRectangle;
                        (ctrl as HyImageButton).m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.SolidColor;
                    }
                    else
                    {
                        (ctrl as HyImageButton).m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.GradientColor;
                        (ctrl as HyImageButton).m_ButtonStyle.m_Style = Ralrabex.UIs.UIComponents.HyImageButton.HyImageButtonBorderStyle.Rectangle;
                    }
                    (ctrl as HyImageButton).UpdateTheme();
                    (ctrl as HyImageButton).RefreshContent();
                }
            }
            // Covers the section labels inside the table. The checkboxes there keep the colours
            // they inherit.
            foreach (Control ctrl in this.tablePanel.Controls)
            {
                if (ctrl is Label)
                {
                    ctrl.BackColor = clrBack;
                    ctrl.ForeColor = clrFore;
                }
            }
        }
        #endregion

        #region -- Dispose --
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is assigned null in the designer file and nothing shown sets it, so this
            // branch only runs if something assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
