/*
 * Shows a report in an RdlViewer and lets the user zoom, search, print and export it.
 * SetReportParameter is the entry point. It reads the selected device's printing method from the
 * option manager. MakeDataDictionary turns a connection string and the matching option object's
 * readable properties into name/value pairs, and MakeReportParameter joins them into an
 * '&'-separated string. SetReportParameter then appends DatabaseIndex, and LoadReport points the
 * viewer at the configured report file and rebuilds it. The toolbar handlers act on whatever
 * report the viewer holds, and printing reads SourceFile, so it expects a report to be loaded
 * first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Reflection;

using fyiReporting.RdlViewer;

using Ralrabex.ThirdParty.Util;

using static Ralrabex.Properties.Resources;
using Ralrabex.UICore;
using fyiReporting.RDL;
namespace Ralrabex.UIs
{
    public partial class HyFrmReport : Form
    {
        #region Members

        private RdlViewerFinds m_FindOption = null;
        /// <summary>
        /// Last zoom mode applied to the viewer; it starts as ActualSize, matching the viewer's
        /// initial ZoomMode, and decides which fit-mode entry is selected first.
        /// </summary>
        ZoomEnum m_PreviewFitMode = ZoomEnum.ActualSize;

        float m_fZoomRate = 1f;

        #endregion
        #region Constructors

        public HyFrmReport()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it fills cbFitMode, which does not exist
            // before then.
            PrepareUIElements();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Lists every ZoomEnum name in declaration order and selects the one equal to
        /// m_PreviewFitMode, falling back to index 0 if none matches. Setting SelectedIndex raises
        /// cbFitMode_SelectedIndexChanged, but the parsed mode equals m_PreviewFitMode, so the
        /// viewer is left unchanged.
        /// </summary>
        private void PrepareUIElements()
        {
            cbFitMode.Items.Clear();
            string[] zooms = System.Enum.GetNames(typeof(ZoomEnum));
            int nzoomCnt = zooms.Length;
            string text = string.Empty;

            int nSelectIndex = 0;
            for (int ii = 0; ii < nzoomCnt; ii++)
            {
                text = zooms[ii];
                cbFitMode.Items.Add(text);
                if (text.Equals(m_PreviewFitMode.ToString()))
                {
                    nSelectIndex = ii;
                }
            }
            cbFitMode.SelectedIndex = nSelectIndex;

            reportViewer.UseTrueMargins = true;


        }

        #region Event Methods

        private void HyFrmReport_Load(object sender, EventArgs e)
        {

        }

        #endregion
        #region Report Method

        private void LoadReport(HyPrintingMethod method, string strReportParameters)
        {
            // The report file is always the one in HyGeneralOption.m_strReportFilePath; new
            // Uri(string) throws UriFormatException for a relative path.
            reportViewer.SourceFile = new Uri(HyGeneralOption.m_strReportFilePath);
            reportViewer.Parameters = strReportParameters;
            // Rebuild re-renders the report so the new parameters take effect.
            reportViewer.Rebuild();
        }

        /// <summary>
        /// Example: an option object with Show=true and Copies=2, and record 3, gives
        /// "ConnectionString=Data
        /// Source=...;Version=3;&amp;Show=True&amp;Copies=2&amp;DatabaseIndex=3".
        /// </summary>
        public void SetReportParameter(int nRecordIndex, HyGeneralOption.HyReportOptionBase reportSetting)
        {
            HyPrintingMethod method = Ralrabex.UICore.HyOptionManager.GetInstance().PrintSetting.SelectedDevice.GetPrintingMethod();
            string strReportParameters = MakeReportParameter(reportSetting, method);

            // The leading '&' is correct because MakeReportParameter always returns at least the
            // ConnectionString pair.
            strReportParameters += string.Format("&DatabaseIndex={0}", nRecordIndex.ToString());

            LoadReport(method, strReportParameters);
        }

        /// <summary>
        /// Joins the pairs as key=value with '&amp;' between them. nCount only suppresses the
        /// separator before the first pair, and pairs follow the dictionary's enumeration order.
        /// </summary>
        private string MakeReportParameter(HyGeneralOption.HyReportOptionBase reportSetting, HyPrintingMethod type)
        {
            string retval = string.Empty;
            Dictionary<string, string> dic = new Dictionary<string, string>();

            MakeDataDictionary(ref dic, reportSetting, type);

            string strValue = string.Empty;
            int nCount = 0;
            foreach (string strKey in dic.Keys)
            {
                dic.TryGetValue(strKey, out strValue);

                if (nCount == 0)
                {
                    retval += string.Format("{0}={1}", strKey, strValue);
                }
                else
                {
                    retval += string.Format("&{0}={1}", strKey, strValue);
                }

                nCount++;
            }

            return retval;
        }

        /// <summary>
        /// ConnectionString is added first, then each readable public property of the option object
        /// under its own name. A method other than FDM or DLP adds nothing more.
        /// </summary>
        private void MakeDataDictionary(ref Dictionary<string, string> dic, HyGeneralOption.HyReportOptionBase reportSetting, HyPrintingMethod type)
        {
            string strConnectionString = string.Format("Data Source={0};Version=3;", HyGeneralOption.m_DefaultDatabaseFilePath);
            // Dictionary.Add throws ArgumentException on a duplicate key, so an option property
            // named ConnectionString would make the whole call fail.
            dic.Add("ConnectionString", strConnectionString);

            switch (type)
            {
                case HyPrintingMethod.FDM:
                    // The 'as' cast yields null when reportSetting is not an FDM option, and the
                    // following GetType call then throws NullReferenceException.
                    HyGeneralOption.HyReportOption_FDM reportLayout = reportSetting as HyGeneralOption.HyReportOption_FDM;
                    foreach (PropertyInfo info in reportLayout.GetType().GetProperties())
                    {
                        if (info.CanRead)
                        {
                            if (info.PropertyType == typeof(bool))
                            {
                                // Booleans become "True" or "False".
                                dic.Add(info.Name, Convert.ToBoolean(info.GetValue(reportLayout, null)).ToString());
                            }
                            else
                            {
                                // A null non-boolean property value throws NullReferenceException
                                // on ToString.
                                dic.Add(info.Name, info.GetValue(reportLayout, null).ToString());
                            }
                        }
                    }
                    break;
                case HyPrintingMethod.DLP:
                    // Same rules as the FDM branch, applied to the DLP option type.
                    HyGeneralOption.HyReportOption_DLP reportLayoutDLP = reportSetting as HyGeneralOption.HyReportOption_DLP;
                    foreach (PropertyInfo info in reportLayoutDLP.GetType().GetProperties())
                    {
                        if (info.CanRead)
                        {
                            if (info.PropertyType == typeof(bool))
                            {
                                dic.Add(info.Name, Convert.ToBoolean(info.GetValue(reportLayoutDLP, null)).ToString());
                            }
                            else
                            {
                                dic.Add(info.Name, info.GetValue(reportLayoutDLP, null).ToString());
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion
        #region Event Methods

        private void cbFitMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the list is empty or cleared.
            if (cbFitMode.SelectedIndex == -1)
            {
                return;
            }
            string strValue = cbFitMode.SelectedItem as string;

            if (string.IsNullOrEmpty(strValue.Trim()))
            {
                return;
            }
            ZoomEnum fitMode = ZoomEnum.ActualSize;
            if (ZoomEnum.TryParse(strValue, out fitMode))
            {
                // Reselecting the mode already in use skips the viewer refresh.
                if (m_PreviewFitMode != fitMode)
                {
                    m_PreviewFitMode = fitMode;
                    reportViewer.ZoomMode = fitMode;
                    reportViewer.Refresh();
                }
            }
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            ExportDocument(OutputPresentationType.Excel);
        }

        /// <summary>
        /// Offers a save dialog preselecting the filter for the requested type; FilterIndex is
        /// 1-based, so PDF maps to 3. Any other type keeps the dialog's default filter.
        /// </summary>
        private void ExportDocument(OutputPresentationType fileType)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel Files | *.xlsx" +
                         "|Micrsoft Word Files|*.doc" +
                         "|Pdf files|*.Pdf" +
                         "|TIF files|*.tif";

            switch (fileType)
            {
                case OutputPresentationType.Excel:
                    sfd.FilterIndex = 1;
                    break;
                case OutputPresentationType.Word:
                    sfd.FilterIndex = 2;
                    break;
                case OutputPresentationType.PDF:
                    sfd.FilterIndex = 3;
                    break;
                case OutputPresentationType.TIF:
                    sfd.FilterIndex = 4;
                    break;
                default:
                    break;
            }

            // Cancelling the dialog does nothing. On success the viewer's SaveAs writes the file
            // and "Save done." is shown. On failure the error is logged, a message is shown, and
            // the method returns.
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    reportViewer.SaveAs(sfd.FileName, fileType);
                }
                catch (Exception ex)
                {
                    HyTrace.WriteLineError(ex.Message);
                    MessageBox.Show("Failed to export report.");
                    return;
                }
                MessageBox.Show("Save done.");
            }
        }

        private void btnExportPdf_Click(object sender, EventArgs e)
        {
            ExportDocument(OutputPresentationType.PDF);
        }

        private void btnExportWord_Click(object sender, EventArgs e)
        {
            ExportDocument(OutputPresentationType.Word);
        }



        private void btnPageSetup_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// New search text disables Next, because FindNext should only follow a Find on the current
        /// text; Find is enabled only while the text is non-blank.
        /// </summary>
        private void tbSearchText_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbSearchText.Text.Trim()))
            {
                btnFind.Enabled = true;
                btnNext.Enabled = false;
            }
            else
            {
                btnFind.Enabled = false;
                btnNext.Enabled = false;
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            string strSearchText = tbSearchText.Text.Trim();
            if (string.IsNullOrEmpty(strSearchText))
            {
                return;
            }

            // Find returns null when there is no match, so Next is enabled only after a hit.
            if (reportViewer.Find(strSearchText) != null)
            {
                btnNext.Enabled = true;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            reportViewer.FindNext();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            reportViewer.Refresh();
        }

        private void btnLoadStop_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds a PrintDocument whose page range runs from 1 to the viewer's PageCount and whose
        /// margins are zero. It then lets the user pick pages or the current selection and prints
        /// through the viewer.
        /// </summary>
        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            PrintDocument pdocToPrint = new PrintDocument();

            pdocToPrint.DocumentName = reportViewer.SourceFile.LocalPath;
            pdocToPrint.PrinterSettings.FromPage = 1;
            pdocToPrint.PrinterSettings.ToPage = reportViewer.PageCount;
            pdocToPrint.PrinterSettings.MaximumPage = reportViewer.PageCount;
            pdocToPrint.PrinterSettings.MinimumPage = 1;


            // Width greater than height selects landscape; a square page prints portrait.
            if (reportViewer.PageWidth > reportViewer.PageHeight)
            {
                pdocToPrint.DefaultPageSettings.Landscape = true;

            }
            else
            {

                pdocToPrint.DefaultPageSettings.Landscape = false;
            }
            pdocToPrint.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            pdocToPrint.OriginAtMargins = false;




            // and open the print dialog...


            PrintDialog pdialog = new PrintDialog();
            pdialog.Document = pdocToPrint;
            pdialog.AllowSelection = true;
            pdialog.AllowSomePages = true;

            // ...and print the report if user choses to do so.
            if (pdialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    if (pdocToPrint.PrinterSettings.PrintRange == PrintRange.Selection)
                    {
                        //Otherwise, when chosing the current page.. You always get page 1 printed...
                        pdocToPrint.PrinterSettings.FromPage = reportViewer.PageCurrent;
                    }

                    // The left margin is removed and the report rebuilt so that printing uses that
                    // layout. Afterwards the margin is restored and the report rebuilt again to
                    // bring the on-screen view back.
                    reportViewer.SuspendLayout();
                    reportViewer.RemoveLeftMargin(0);
                    reportViewer.Rebuild();

                    reportViewer.Print(pdocToPrint);

                    reportViewer.RecoverLeftMargin();
                    reportViewer.ResumeLayout();
                    reportViewer.Rebuild();
                }
                catch (Exception ex)
                {
                    // Print errors are logged and shown with the exception message.
                    string errMsg = ex.Message.ToString();
                    HyTrace.WriteLineError(errMsg);
                    MessageBox.Show(errMsg);
                }
            }
        }


        /// <summary>
        /// The main part of the split button exports PDF, the same as its Export Pdf menu item.
        /// </summary>
        private void btnExport_ButtonClick(object sender, EventArgs e)
        {
            ExportDocument(OutputPresentationType.PDF);
        }
        #endregion
        #endregion
    }
}
