/*
 * Lets the user choose which detail sections the DLP report shows and type a report comment, by
 * editing the shared report option object in place. The constructor builds the controls, sets
 * translated texts, copies the current option values into the controls and into a snapshot, then
 * applies theme colors. Each checkbox click and each comment edit writes straight to the report
 * option held by HyGeneralOptionManager. So OK only has to close the dialog, while Cancel writes
 * the snapshot back before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;
using Ralrabex.UIs.UIComponents;

namespace Ralrabex.UIs
{
    public partial class HyFrmReportSetting_DLP : Form
    {
        // report option values at load time, restored on cancel
        bool[] m_arrOrgSetting;
        /// <summary>
        /// Comment text at load time; btnCancel_Click copies it back into the report option.
        /// </summary>
        string m_strOrgComment;

        public HyFrmReportSetting_DLP()
        {
            // Must run first, because every later call sets properties on controls created here.
            InitializeComponent();
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
            // Fills m_arrOrgSetting and m_strOrgComment, which btnCancel_Click reads later.
            LoadGuiParam();
            UpdateTheme(HyMiretoConstant.Property.ThemeType);
        }

        private void UpdateLanguage(HyLanguageType eType)
        {
            HyLanguageManager curManager = HyLanguageManager.GetInstance();

            this.Text = curManager.GetText("HyFrmReportSettingTitle");
            
            lblComment.Text = curManager.GetText("lblComment");
            chkDetailedInformation.Text = curManager.GetText("chkDetailedInformation");
            lblDevice.Text = curManager.GetText("m_EnvDeviceTitle");
            lblMaterial.Text = curManager.GetText("lblEnv_Material");
            lblPrintOption.Text = curManager.GetText("EDIT_PRINT_OPTION_VIEW");
            lblSpeed.Text = curManager.GetText("lblSpeed");
            lblTemperature.Text = curManager.GetText("lblTemperature");
            lblSoftware.Text = curManager.GetText("lblSoftware");
            btnOk.Text = curManager.GetText("btnOk");
            btnCancel.Text = curManager.GetText("btnCancel");
        }

        private void LoadGuiParam()
        {
            // The as cast yields null when ReportOption holds another type, and the member access
            // on the next line then throws NullReferenceException.
            HyGeneralOption.HyReportOption_DLP gp = (HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption as HyGeneralOption.HyReportOption_DLP);
            // The snapshot order is 0 detailed, 1 device, 2 material, 3 print, 4 speed, 5
            // temperature, 6 software. btnCancel_Click restores by these same indexes, so both
            // lists must change together.
            m_arrOrgSetting = new bool[] { gp.DisplayDetailedInformationSetting, gp.DisplayDeviceOption, gp.DisplayMaterialOption,
                gp.DisplayPrintOption, gp.DisplaySpeedOption, gp.DisplayTemperatureOption, gp.DisplaySoftwareOption };
            m_strOrgComment = gp.Comment;

            // Setting Checked in code does not raise Click, so these assignments never reach
            // CheckBoxCheckedChanged.
            this.chkDetailedInformation.Checked = gp.DisplayDetailedInformationSetting;
            this.chkDevice.Checked              = gp.DisplayDeviceOption;
            this.chkMaterial.Checked            = gp.DisplayMaterialOption;
            this.chkPrintOption.Checked         = gp.DisplayPrintOption;
            this.chkSpeed.Checked               = gp.DisplaySpeedOption;
            this.chkTemperature.Checked         = gp.DisplayTemperatureOption;
            this.chkSoftware.Checked            = gp.DisplaySoftwareOption;

            // This does raise TextChanged, and tbComment_TextChanged then writes the same comment
            // back to the option.
            this.tbComment.Text                 = gp.Comment;

            // Only the checkboxes in the table follow the master switch; their labels stay
            // enabled, and a disabled box keeps its checked value.
            foreach (Control c in this.tablePanel.Controls)
            {
                if (c is CheckBox)
                    c.Enabled = gp.DisplayDetailedInformationSetting;
            }
        }

        private void chkFilament_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The option values were already updated on each click or keystroke, so OK only sets
            // the result; a form shown with ShowDialog closes on this.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel puts back the values the shared options held when the form was loaded.
            HyGeneralOption.HyReportOption_DLP gp = (HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption as HyGeneralOption.HyReportOption_DLP);
            // This handler is the only place that restores the snapshot; the indexes match the
            // array built in LoadGuiParam.
            gp.DisplayDetailedInformationSetting = m_arrOrgSetting[0];
            gp.DisplayDeviceOption               = m_arrOrgSetting[1];
            gp.DisplayMaterialOption             = m_arrOrgSetting[2];
            gp.DisplayPrintOption                = m_arrOrgSetting[3];
            gp.DisplaySpeedOption                = m_arrOrgSetting[4];
            gp.DisplayTemperatureOption          = m_arrOrgSetting[5];
            gp.DisplaySoftwareOption             = m_arrOrgSetting[6];
            gp.Comment                           = m_strOrgComment;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Wired to Click, not CheckedChanged, so it runs on user clicks and not on the assignments
        /// in LoadGuiParam; by the time Click fires, Checked already holds the new state.
        /// </summary>
        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                CheckBox chkControl = sender as CheckBox;
                HyGeneralOption.HyReportOption_DLP gp = (HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption as HyGeneralOption.HyReportOption_DLP);

                // Matching is by the Name string set in the designer. A control renamed there
                // matches no case, and its click then saves nothing.
                switch (chkControl.Name)
                {
                    case "chkDetailedInformation" :
                        gp.DisplayDetailedInformationSetting = chkControl.Checked;
                        // Turning the master switch off disables the six detail boxes but leaves
                        // their stored option values unchanged.
                        foreach (Control c in this.tablePanel.Controls)
                        {
                            if (c is CheckBox)
                                c.Enabled = gp.DisplayDetailedInformationSetting;
                        }
                        break;

                    case "chkDevice":
                        gp.DisplayDeviceOption = chkControl.Checked;
                        break;

                    case "chkMaterial":
                        gp.DisplayMaterialOption = chkControl.Checked;
                        break;

                    case "chkPrintOption":
                        gp.DisplayPrintOption = chkControl.Checked;
                        break;

                    case "chkSpeed":
                        gp.DisplaySpeedOption = chkControl.Checked;
                        break;

                    case "chkTemperature":
                        gp.DisplayTemperatureOption = chkControl.Checked;
                        break;

                    case "chkSoftware":
                        gp.DisplaySoftwareOption = chkControl.Checked;
                        break;
                }
            }
        }

        private void tbComment_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so the shared option tracks the text in the box; an empty
            // box stores an empty string.
            HyGeneralOptionManager.GetInstance().GeneralOption.ReportOption.Comment = this.tbComment.Text;
        }

        /// <summary>
        /// Takes all colors and the button shape from HyMiretoConstant.Theme constants.
        /// </summary>
        public void UpdateTheme( HyMiretoConstant.HyThemeType eType )
        {
            Color backColor = HyMiretoConstant.Theme.REPORT_SETTING_BACK_COLOR;
            Color foreColor = HyMiretoConstant.Theme.REPORT_SETTING_FORE_COLOR;
            bool buttonStyleIsRoundedRectangle = HyMiretoConstant.Theme.REPORT_SETTING_BUTTON_STYLE_IS_ROUNDED_RECTANGLE;

            this.BackColor = backColor;
            this.ForeColor = foreColor;

            this.pnlReportSettingBody.BackColor = backColor;
            this.pnlReportSettingBody.ForeColor = foreColor;

            this.tbComment.BackColor = HyMiretoConstant.Theme.REPORT_SETTING_TEXTBOX_BACK_COLOR;
            this.tbComment.ForeColor = HyMiretoConstant.Theme.REPORT_SETTING_TEXTBOX_FORE_COLOR;
            this.pnlComment.BackColor = HyMiretoConstant.Theme.REPORT_SETTING_TEXTBOX_BACK_COLOR;
            // The panel around the borderless, docked text box draws the frame and shares its back
            // color, so its 10-pixel padding looks like part of the box.
            this.pnlComment.BorderStyle = BorderStyle.FixedSingle;

            // Controls is not recursive. This reaches only direct children of the body
            // (chkDetailedInformation, lblComment and both buttons), not controls nested in
            // pnlComment or tablePanel.
            foreach (Control c in this.pnlReportSettingBody.Controls)
            {
                if (c is CheckBox || c is Label)
                {
                    c.BackColor = backColor;
                    c.ForeColor = foreColor;
                }

                if (c is HyImageButton)
                {
                    // Rounded buttons get a solid fill and square ones a gradient; the two calls
                    // after this branch follow the style change.
                    if (buttonStyleIsRoundedRectangle)
                    {
                        (c as HyImageButton).m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.RoundedRectangle;
                        (c as HyImageButton).m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.SolidColor;
                    }
                    else
                    {
                        (c as HyImageButton).m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.GradientColor;
                        (c as HyImageButton).m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.Rectangle;
                    }
                    (c as HyImageButton).UpdateTheme();
                    (c as HyImageButton).RefreshContent();
                }
            }

            // The labels in the table are colored here, because the loop above does not reach
            // them; the table's checkboxes are not set here.
            foreach (Control c in this.tablePanel.Controls)
            {
                if (c is Label)
                {
                    c.BackColor = backColor;
                    c.ForeColor = foreColor;
                }
            }
        }
    }
}
