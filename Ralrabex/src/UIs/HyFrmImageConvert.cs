/*
 * Turns a picture into a binary STL relief model. The user loads an image and sets the output size
 * and heights; a conversion run then downsamples the image, turns it grey, can adjust edge pixels,
 * flattens lone dark pixels over repeated passes, can add a black frame, and writes TempImage.stl
 * under the document root. The Convert button starts a BackgroundWorker, whose DoWork handler
 * queues the sequential or Parallel.For conversion onto the UI thread and waits on
 * m_ConvertComplete; on completion the form disposes itself. Every stage stores its bitmap in the
 * PictureBox, where the next stage and the STL writer read it. Basic settings are saved to the
 * general option store, while edge and border settings live only in private fields.
 */
using Ralrabex.Properties;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using Ralrabex.UIs.UIComponents;

namespace Ralrabex.UIs
{
    /// <summary>
    /// Serves as both the settings dialog and the owner of the conversion pipeline, and registers
    /// with the editor manager under HY_FORM_EDITOR_NAME. After one conversion completes,
    /// On_RunWorkerCompleted disposes it, so converting another image needs a new instance.
    /// </summary>
    public class HyFrmImageConvert : Form, IHyFormEditor
    {
        #region Private Variable
        /// <summary>
        /// Key used by both RegisterEditor and UnRegisterEditor in HyFormEditorManager, so the two
        /// calls must keep using the same name.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "frmImageConverter";

        /// <summary>
        /// Edge adjustment direction. The radio handlers always set m_bAddOperation and
        /// m_bMinusOperation to opposite values, so exactly one edge pass runs. The default,
        /// subtract, matches radioButton2 being checked in the designer.
        /// </summary>
        private bool m_bMinusOperation = true;
        /// <summary>
        /// Set only by checkBox1_Click. While it is false, the whole edge step, including the
        /// filter call, is skipped.
        /// </summary>
        private bool m_bEdgeDetectionEnable = false;
        private bool m_bAddOperation = false;
        /// <summary>
        /// Grey levels added to or subtracted from edge pixels. Results are clamped to 0..255, so
        /// 250 + 20 gives 255.
        /// </summary>
        private int m_nEdgeValue = 20;
        /// <summary>
        /// Sets how many working pixels each output unit gets: divisor = max(1, (int)(1 /
        /// m_nResolution)). So 0.1 gives 10 and 0.3 gives 3, while 0, a negative value or anything
        /// above 1 gives 1.
        /// </summary>
        private double m_nResolution = 0.1d;
        /// <summary>
        /// Cut-off on the R channel of the edge-filtered image. Only pixels at or above it are
        /// adjusted; the default is 150 and the designer maximum is 255.
        /// </summary>
        private int m_nEndgeThreshold = 150;
        /// <summary>
        /// When true, AddBorder runs after spike removal, and its result replaces the PictureBox
        /// image that CreateSTLFile turns into the mesh.
        /// </summary>
        private bool m_bUseBorder = false;
        /// <summary>
        /// The radio handlers only choose grow or shink. With none, the conversion logs an error
        /// and adds no frame.
        /// </summary>
        private ImageBorderStyle m_ImageBorderStyle = ImageBorderStyle.grow;
        private EdgeDetectionAlgorithm m_algorithm = EdgeDetectionAlgorithm.Sobel_3x3;
        /// <summary>
        /// Border width in working pixels, not output units, because AddBorder runs on the
        /// downsampled bitmap.
        /// </summary>
        private int m_nBorderThickness = 5;
        /// <summary>
        /// Temporary STL target. OnFormLoad deletes any leftover copy, and each conversion rebuilds
        /// this same path before writing.
        /// </summary>
        private string m_OutputPath = HyGeneralOption.m_strDocumentMiretoRoot + "\\TempImage.stl";
        /// <summary>
        /// Handshake flag between ConvertImage, which spins until it turns true, and RunConvert or
        /// the early returns, which set it. ConvertImageButtonClicked clears it before each run.
        /// </summary>
        private bool m_ConvertComplete;
        /// <summary>
        /// Shared by every instance of the form. It is held only around the pixel write and counter
        /// increment in CheckForSpikeAt_Parallel; neighbour reads happen outside it.
        /// </summary>
        public static readonly object m_SyncBuildStl = new object();
        #endregion

        #region Enum
        /// <summary>
        /// How AddBorder frames the working image. grow adds a black margin outside the picture,
        /// shink paints the margin over the picture's own outer pixels, and none makes the
        /// conversion log an error instead.
        /// </summary>
        public enum ImageBorderStyle
        {
            none,
            shink,
            grow
        }

        /// <summary>
        /// Members must stay in the same order as the items of comboBox1, because
        /// comboBox1_SelectedIndexChanged turns the selected index into a member by position.
        /// </summary>
        public enum EdgeDetectionAlgorithm
        {
            Laplacian_3x3,
            Laplacian_5x5,
            Laplacian_of_Gaussian,
            Laplacian_3x3_of_Gaussian_3x3,
            Laplacian_3x3_of_Gaussian_5x5,
            Laplacian_5x5_of_Gaussian_3x3,
            Laplacian_5x5_of_Gaussian_5x5,
            Sobel_3x3,
            Prewitt_3x3,
            Kirsch
        }

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Applies the shared font family at 11 pt and hooks digit-only filtering and aspect-ratio
        /// syncing onto the inner text boxes. It also wires Validating on the threshold and height
        /// boxes so their values are saved. The size boxes stay disabled until an image is loaded,
        /// because their KeyUp handlers read the image size. Setting comboBox1.SelectedIndex fires
        /// its change handler, which sets m_algorithm; registration with the editor manager comes
        /// last.
        /// </summary>
        public HyFrmImageConvert()
        {
            InitializeComponent();

            m_chkAlpha.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            m_chkInvert.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            m_chkBWThreshold.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            lblOutputSizeX.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            lblOutputSizeY.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            lblTotalHeight.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            lblBaseHeight.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            m_ImgConvert_btnOpen.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            m_ImageConvert_btnConvert.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            m_TargetX.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            m_TargetX.TextBox.KeyUp += new KeyEventHandler(m_TargetX_KeyUp);
            m_TargetX.TextBox.KeyPress += new KeyPressEventHandler(m_TargetX_KeyPress);
            m_TargetY.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            m_TargetY.TextBox.KeyUp += new KeyEventHandler(m_TargetY_KeyUp);
            m_TargetY.TextBox.KeyPress += new KeyPressEventHandler(m_TargetY_KeyPress);
            m_TotalHeight.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);
            m_BaseHeight.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 11f, FontStyle.Regular);

            m_TargetX.TextBox.Enabled = false;
            m_TargetY.TextBox.Enabled = false;
            // The save is triggered by Validating, not TextChanged, so the option store updates
            // when focus leaves the box rather than on every keystroke.
            tbThreshold.TextBox.Validating += new CancelEventHandler(TextBox_TextChanged);
            tbThreshold.TextBox.KeyPress += new KeyPressEventHandler(tbThreshold_KeyPress);
            m_TotalHeight.TextBox.Validating += new CancelEventHandler(TextBox_TextChanged);
            m_TotalHeight.TextBox.KeyPress += new KeyPressEventHandler(m_TotalHeight_KeyPress);
            m_BaseHeight.TextBox.Validating += new CancelEventHandler(TextBox_TextChanged);
            m_BaseHeight.TextBox.KeyPress += new KeyPressEventHandler(m_BaseHeight_KeyPress);

            comboBox1.SelectedIndex = (int)EdgeDetectionAlgorithm.Sobel_3x3;

            this.RegisterEditor();
        }
        
        #endregion

        #region Private Methods
        /// <summary>
        /// Deletes any STL left by an earlier run, so an old file is not taken for new output. Then
        /// it applies the theme font size, loads the saved option values and applies the current
        /// language.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            if (File.Exists(m_OutputPath))
            {
                File.Delete(m_OutputPath);
            }

            float fontSize = HyMiretoConstant.Theme.TOOL_WINDOW_BODY_FONT_SIZE;
            Font tempFont = new Font(HyFontManager.GetInstance().GetFontFamily(), fontSize, FontStyle.Regular);
            // Controls lists only direct children. Controls inside the group boxes get the font
            // through WinForms ambient font inheritance, unless they set a font of their own.
            foreach (Control ctrl in Controls)
            {
                ctrl.Font = tempFont;
            }

            LoadVariables();
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
        }

        /// <summary>
        /// Copies the saved ImageConverterOption values into the threshold box, height boxes and
        /// checkboxes. The threshold box is enabled only while B/W threshold is checked, which is
        /// the same rule CheckBox_MouseClick applies when that box is toggled.
        /// </summary>
        private void LoadVariables()
        {
            var option = HyGeneralOptionManager.GetInstance().GeneralOption.ImageConverterOption;

            tbThreshold.TextValue = option.Threshold.ToString();
            m_TotalHeight.TextValue = option.TotalHeight.ToString();
            m_BaseHeight.TextValue = option.BaseHeight.ToString();
            m_chkAlpha.Checked = option.ComputeAlpha;
            m_chkInvert.Checked = option.InvertOutput;
            m_chkBWThreshold.Checked = option.UseThreshold;

            if (m_chkBWThreshold.Checked == true)
            {
                tbThreshold.Enabled = true;
            }
            else
            {
                tbThreshold.Enabled = false;
            }
        }

        /// <summary>
        /// Only hides the window. e.Cancel is left unset, so the close still goes ahead afterwards.
        /// </summary>
        private void HyFrmImageConvert_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Lets the user pick one image, shows it, and pre-fills the output size so the longer side
        /// is 100 and the shorter side keeps the aspect ratio. A 400×200 image gives X 100 and Y
        /// 50; a 300×600 image gives X 50 and Y 100. The size boxes are enabled only at this point,
        /// once an image exists for their KeyUp handlers to read.
        /// </summary>
        private void OnLoadImage(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.DefaultExt = "jpg";
                openFileDialog.Filter = "Image Files|*.bmp;*.jpg;*.png" +
                                        "|All files|*.*";

                openFileDialog.Multiselect = false;
                openFileDialog.Title = "Select image to convert";
                if (openFileDialog.ShowDialog() != DialogResult.OK) return;

                // Image.FromFile keeps the source file locked until that Image is disposed.
                m_TargetImage.Image = Image.FromFile(openFileDialog.FileName);

                double nTransfRatio = 100.0d;
                double nHeight = m_TargetImage.Image.Height;
                double nWidth = m_TargetImage.Image.Width;
                // A square image takes the else branch, which gives X and Y both 100.
                if (nWidth > nHeight)
                {
                    m_TargetX.TextValue = nTransfRatio.ToString();
                    m_TargetY.TextValue = ((nHeight / nWidth) * nTransfRatio).ToString();
                }
                else
                {
                    m_TargetX.TextValue = ((nWidth / nHeight) * nTransfRatio).ToString();
                    m_TargetY.TextValue = nTransfRatio.ToString();
                }

                m_TargetX.TextBox.Enabled = true;
                m_TargetY.TextBox.Enabled = true;
            }
        }

        /// <summary>
        /// Does the same sizing as OnLoadImage, but for a path passed in by other code instead of
        /// chosen in a dialog. For example, a 1000×250 image gives X 100 and Y 25.
        /// </summary>
        internal void LoadImage(string _FileName)
        {
            m_TargetImage.Image = Image.FromFile(_FileName);

            double nScale = 100.0d;
            double nHeight = m_TargetImage.Image.Height;
            double nWidth = m_TargetImage.Image.Width;
            if (nWidth > nHeight)
            {
                m_TargetX.TextValue = nScale.ToString();
                m_TargetY.TextValue = ((nHeight / nWidth) * 100).ToString();
            }
            else
            {
                m_TargetX.TextValue = ((nWidth / nHeight) * 100).ToString();
                m_TargetY.TextValue = nScale.ToString();
            }

            m_TargetX.TextBox.Enabled = true;
            m_TargetY.TextBox.Enabled = true;
        }

        /// <summary>
        /// Sequential conversion, run on the UI thread through ConvertImage and RunConvert. The
        /// order is: read settings from the controls, downsample, convert to grey, optionally
        /// adjust edges, flatten spikes repeatedly, optionally add a border, write the STL, then
        /// send CMD_IMAGE_LOAD. Each stage leaves its bitmap in the PictureBox for the next stage
        /// and for CreateSTLFile, so the steps cannot be reordered freely. Application.DoEvents
        /// inside the loops keeps messages flowing while the form is disabled.
        /// </summary>
        private void _ConvertImage2(object sender, DoWorkEventArgs e)
        {
            object func = WinUtil.StartTimeCheck("Conversion Start");

            BackgroundWorker worker = (BackgroundWorker)sender;
            // With no image loaded, the flag is set so ConvertImage's wait ends, and nothing is
            // written.
            if (m_TargetImage.Image == null) { m_ConvertComplete = true; return; }

            Enabled = false;
            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
            int i, j;

            int ImageWidth = m_TargetImage.Image.Size.Width;
            int ImageHeight = m_TargetImage.Image.Size.Height;

            double nScale;
            // Output size in model units, truncated to a whole number for the pixel maths, so
            // 66.67 becomes 66. If the box cannot be parsed, TryParse leaves 0.
            double.TryParse(m_TargetX.TextValue, out nScale);
            int conversionWidth = (int)nScale;

            double.TryParse(m_TargetY.TextValue, out nScale);
            int conversionHeight = (int)nScale;

            bool bBwThreshold = m_chkBWThreshold.Checked;
            bool bAlphaCalc = m_chkAlpha.Checked;
            bool bInvert = m_chkInvert.Checked;
            Color currentPixel;

            // Falls back to 79 when the threshold box does not hold an integer, for example "7.5".
            int nThreshold = 79;
            if (!int.TryParse(tbThreshold.TextValue, out nThreshold))
            {
                nThreshold = 79;
            }
            // Colour for pixels below the threshold: black normally, white when Invert is checked.
            Color colorBW = bInvert ? Color.White : Color.Black;
            Color colorBWInverted = bInvert ? Color.Black : Color.White;

            int loopcount = 0;
            int maxloop = 20;

            // A pixel with fewer than MinFriends neighbours of equal value counts as a spike.
            // maxloop caps the flattening passes at 20.
            int MinFriends = 4;
            int SpikeCount = 0;
            bool SpikeFound;

            // Working pixels per output unit. With resolution 0.1 the divisor is 10, so a 100×50
            // target asks for a 1000×500 working bitmap.
            int divisor = m_nResolution > 0 ? Math.Max(1, (int)(1 / m_nResolution)) : 1;

            // Working copy of the image. The PictureBox keeps the loaded image until the grey
            // result replaces it.
            Bitmap resultBitmap = new Bitmap(m_TargetImage.Image);

            // Only shrinks, never enlarges. With a 100×50 target and divisor 10, a 4000×2000 image
            // becomes 1000×500. A 1200×300 image has only its width reduced, giving 1000×300 and a
            // changed aspect ratio. An 800×400 image keeps its size.
            if ((conversionWidth * divisor) < ImageWidth &&
                (conversionHeight * divisor) < ImageHeight)
            {
                ImageWidth = conversionWidth * divisor;
                ImageHeight = conversionHeight * divisor;
                // GetThumbnailImage needs an abort callback. ThumbnailCallback always returns
                // false, so the scaling is never aborted.
                Image tempImg1 = resultBitmap.GetThumbnailImage(ImageWidth, ImageHeight, myCallback, IntPtr.Zero);
                resultBitmap = null;
                resultBitmap = new Bitmap(tempImg1);
            }
            else if ((conversionWidth * divisor) < ImageWidth)
            {
                ImageWidth = conversionWidth * divisor;
                Image tempImg2 = resultBitmap.GetThumbnailImage(ImageWidth, ImageHeight, myCallback, IntPtr.Zero);
                resultBitmap = null;
                resultBitmap = new Bitmap(tempImg2);
            }
            else if ((conversionHeight * divisor) < ImageHeight)
            {
                ImageHeight = conversionHeight * divisor;
                Image tempImg3 = resultBitmap.GetThumbnailImage(ImageWidth, ImageHeight, myCallback, IntPtr.Zero);
                resultBitmap = null;
                resultBitmap = new Bitmap(tempImg3);
            }

            HyBitmapData bitmapdata = new HyBitmapData(resultBitmap);

            object subfunc1 = WinUtil.StartTimeCheck("Convert gray time");

            // Make GrayScale
            for (i = 1; i <= ImageWidth; i++)
            {
                for (j = 1; j <= ImageHeight; j++)
                {
                    currentPixel = bitmapdata.GetPixel(i - 1, j - 1);
                    // Plain average of R, G and B; for example (200 + 100 + 0) / 3 gives 100.
                    uint gray = (uint)(currentPixel.R + currentPixel.G + currentPixel.B) / 3;

                    if (bAlphaCalc)
                    {
                        // Blends toward white by transparency. With grey 100 and alpha 128: 255 -
                        // (155 × 128 / 255) = 255 - 77 = 178. A fully transparent pixel becomes
                        // 255 whatever its colour.
                        gray = 255 - ((255 - gray) * currentPixel.A / 255);
                    }

                    if (bBwThreshold)
                    {
                        // Only pixels below the threshold are forced to colorBW. The rest keep
                        // their grey value, and Invert does not change them in this branch.
                        if (gray < nThreshold)
                            bitmapdata.SetPixel(i - 1, j - 1, colorBW);
                        else
                            bitmapdata.SetPixel(i - 1, j - 1, Color.FromArgb((int)gray,
                                                                             (int)gray,
                                                                             (int)gray));
                    }
                    else
                    {
                        // Without thresholding, Invert maps grey g to 255 - g, so 100 becomes 155.
                        if (bInvert)
                            bitmapdata.SetPixel(i - 1, j - 1, Color.FromArgb(255 - (int)gray,
                                                                             255 - (int)gray,
                                                                             255 - (int)gray));
                        else
                            bitmapdata.SetPixel(i - 1, j - 1, Color.FromArgb((int)gray,
                                                                             (int)gray,
                                                                             (int)gray));
                    }
                }

                // Pumps the message loop once per column, so the UI still responds while this loop
                // runs on the UI thread.
                Application.DoEvents();
            }

            // Writes the edits back to resultBitmap before it is shown and copied by the edge
            // step. From here on, the PictureBox holds the grey working image.
            bitmapdata.SaveBitmapData(resultBitmap);
            m_TargetImage.Image = resultBitmap;

            WinUtil.EndTimeCheck(subfunc1);
            
            // The grey image is copied and passed through HyImageProcess.Sobel3x3Filter. Pixels
            // whose filtered R reaches m_nEndgeThreshold are then made lighter or darker by
            // m_nEdgeValue in bitmapdata. CreateSTLFile makes darker pixels taller, so the
            // subtract pass raises edges in the model, with the default 20 by 20 × total height /
            // 255.
            if (m_bEdgeDetectionEnable)
            {
                Bitmap ComputeImage = new Bitmap(m_TargetImage.Image);

                {
                    ComputeImage = HyImageProcess.Sobel3x3Filter(ComputeImage, true);
                }

                if (m_bAddOperation == true)
                {

                    HyBitmapData computeData = new HyBitmapData(ComputeImage);
                    int pVal = 0;
                    i = j = 0;

                    // Indexes run from 0 over the whole working bitmap here, unlike the 1-based
                    // grey loop above.
                    for (i = 0; i < ImageWidth; i++)
                    {
                        for (j = 0; j < ImageHeight; j++)
                        {
                            if (computeData.GetPixel(i, j).R >= m_nEndgeThreshold)
                            {
                                // Add pass: 240 + 20 is clamped to 255.
                                pVal = bitmapdata.GetPixel(i, j).R + m_nEdgeValue;
                                if (pVal > 255) pVal = 255;
                                bitmapdata.SetPixel(i, j, Color.FromArgb(pVal, pVal, pVal));
                            }
                        }
                    }

                    bitmapdata.SaveBitmapData(resultBitmap);
                    i = j = 0;
                }
                
                if (m_bMinusOperation == true)
                {

                    HyBitmapData computeData = new HyBitmapData(ComputeImage);
                    int pVal = 0;
                    i = j = 0;

                    for (i = 0; i < ImageWidth; i++)
                    {
                        for (j = 0; j < ImageHeight; j++)
                        {
                            if (computeData.GetPixel(i, j).R >= m_nEndgeThreshold)
                            {
                                // Subtract pass: 10 - 20 is clamped to 0.
                                pVal = bitmapdata.GetPixel(i, j).R - m_nEdgeValue;
                                if (pVal > 255) pVal = 255;
                                if (pVal < 0) pVal = 0;
                                bitmapdata.SetPixel(i, j, Color.FromArgb(pVal, pVal, pVal));
                            }
                        }
                    }

                    bitmapdata.SaveBitmapData(resultBitmap);
                    i = j = 0;
                }
            }

            object subfunc3 = WinUtil.StartTimeCheck("Check Spike time");

            // Each pass scans the interior pixels 1..W-2 by 1..H-2, so every 3×3 window stays
            // inside the bitmap. After a pixel is flattened, seven of its neighbours (all but the
            // upper-left) are re-checked at once, so a flattened level can spread within the same
            // pass. Passes repeat while any pixel changed, at most maxloop (20) times.
            do
            {
                SpikeFound = false;

                for (i = 1; i <= ImageWidth - 2; i++)
                {
                    for (j = 1; j <= ImageHeight - 2; j++)
                    {
                        if (CheckForSpikeAt2(i, j, ref bitmapdata, MinFriends, ref SpikeCount, false))
                        {
                            SpikeFound = true;
                            // Neighbours are re-checked only when the pixel is at least two pixels
                            // from every edge, so each neighbour's own 3×3 window stays inside the
                            // bitmap. At i = W-3, the neighbour at i+1 reads up to column W-1.
                            if (i > 1 && i < ImageWidth - 2 && j > 1 && j < ImageHeight - 2)
                            {
                                CheckForSpikeAt2(i, j - 1, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                CheckForSpikeAt2(i + 1, j - 1, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                CheckForSpikeAt2(i - 1, j, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                CheckForSpikeAt2(i + 1, j, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                CheckForSpikeAt2(i - 1, j + 1, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                CheckForSpikeAt2(i, j + 1, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                CheckForSpikeAt2(i + 1, j + 1, ref bitmapdata, MinFriends, ref SpikeCount, false);
                            }
                        }
                    }

                    // Called for every column but with the pass number, so the progress bar moves
                    // once per pass, out of 20.
                    HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_GENERATE_IMAGE, loopcount, maxloop, "");
                    Application.DoEvents();
                }

                loopcount++;
                Application.DoEvents();
            } while (SpikeFound && loopcount < maxloop);

            // Saves and shows the final spike result; the border step and CreateSTLFile read it
            // from the PictureBox.
            bitmapdata.SaveBitmapData(resultBitmap);
            m_TargetImage.Image = resultBitmap;
            WinUtil.EndTimeCheck(subfunc3);

            // Any style other than none replaces the PictureBox image with a framed copy of
            // resultBitmap, and that copy becomes the bitmap the mesh is built from. resultBitmap
            // itself stays unframed.
            if (m_bUseBorder)
            {
                if (m_ImageBorderStyle != ImageBorderStyle.none)
                {
                    m_TargetImage.Image = AddBorder(resultBitmap, m_nBorderThickness, m_ImageBorderStyle);
                }
                else
                {
                    HyTrace.WriteLineError("Image border style not defined");
                }
            }

            // CreateSTLFile deletes any existing file at this path before writing the new one.
            m_OutputPath = HyGeneralOption.m_strDocumentMiretoRoot + "\\TempImage.stl";
            CreateSTLFile(m_OutputPath);

            WinUtil.EndTimeCheck(func);

            // Passes the finished STL path to the command manager. The form is re-enabled only
            // after this call returns.
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_IMAGE_LOAD, m_OutputPath);
            Enabled = true;

            m_ConvertComplete = true;
        }

        /// <summary>
        /// Parallel variant: the same steps as _ConvertImage2, except that spike removal splits the
        /// columns into Environment.ProcessorCount bands run by Parallel.For. The stages before and
        /// after that are duplicated line for line, so they have to be kept in step by hand.
        /// </summary>
        private void _ConvertImage_Parallel(object sender, DoWorkEventArgs e)
        {
            object func = WinUtil.StartTimeCheck("Conversion Start");
            int NUMCORES = Environment.ProcessorCount;

            BackgroundWorker worker = (BackgroundWorker)sender;
            if (m_TargetImage.Image == null) { m_ConvertComplete = true; return; }

            Enabled = false;
            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
            int i, j;

            int ImageWidth = m_TargetImage.Image.Size.Width;
            int ImageHeight = m_TargetImage.Image.Size.Height;

            double nScale;
            double.TryParse(m_TargetX.TextValue, out nScale);
            int conversionWidth = (int)nScale;

            double.TryParse(m_TargetY.TextValue, out nScale);
            int conversionHeight = (int)nScale;

            bool bBwThreshold = m_chkBWThreshold.Checked;
            bool bAlphaCalc = m_chkAlpha.Checked;
            bool bInvert = m_chkInvert.Checked;
            Color currentPixel;

            int nThreshold = 79;
            if (!int.TryParse(tbThreshold.TextValue, out nThreshold))
            {
                nThreshold = 79;
            }
            Color colorBW = bInvert ? Color.White : Color.Black;
            Color colorBWInverted = bInvert ? Color.Black : Color.White;

            int loopcount = 0;
            int maxloop = 20;

            int MinFriends = 4;
            int SpikeCount = 0;
            bool SpikeFound = false;

            int divisor = m_nResolution > 0 ? Math.Max(1, (int)(1 / m_nResolution)) : 1;

            Bitmap resultBitmap = new Bitmap(m_TargetImage.Image);

            if ((conversionWidth * divisor) < ImageWidth &&
                (conversionHeight * divisor) < ImageHeight)
            {
                ImageWidth = conversionWidth * divisor;
                ImageHeight = conversionHeight * divisor;
                Image tempImg1 = resultBitmap.GetThumbnailImage(ImageWidth, ImageHeight, myCallback, IntPtr.Zero);
                resultBitmap = null;
                resultBitmap = new Bitmap(tempImg1);
            }
            else if ((conversionWidth * divisor) < ImageWidth)
            {
                ImageWidth = conversionWidth * divisor;
                Image tempImg2 = resultBitmap.GetThumbnailImage(ImageWidth, ImageHeight, myCallback, IntPtr.Zero);
                resultBitmap = null;
                resultBitmap = new Bitmap(tempImg2);
            }
            else if ((conversionHeight * divisor) < ImageHeight)
            {
                ImageHeight = conversionHeight * divisor;
                Image tempImg3 = resultBitmap.GetThumbnailImage(ImageWidth, ImageHeight, myCallback, IntPtr.Zero);
                resultBitmap = null;
                resultBitmap = new Bitmap(tempImg3);
            }

            HyBitmapData bitmapdata = new HyBitmapData(resultBitmap);

            object subfunc1 = WinUtil.StartTimeCheck("Convert gray time");

            // Make GrayScale
            for (i = 1; i <= ImageWidth; i++)
            {
                for (j = 1; j <= ImageHeight; j++)
                {
                    currentPixel = bitmapdata.GetPixel(i - 1, j - 1);
                    uint gray = (uint)(currentPixel.R + currentPixel.G + currentPixel.B) / 3;
                    
                    if (bAlphaCalc)
                    {
                        gray = 255 - ((255 - gray) * currentPixel.A / 255);
                    }

                    if (bBwThreshold)
                    {
                        if (gray < nThreshold)
                            bitmapdata.SetPixel(i - 1, j - 1, colorBW);
                        else
                            bitmapdata.SetPixel(i - 1, j - 1, Color.FromArgb((int)gray,
                                                                             (int)gray,
                                                                             (int)gray));
                    }
                    else
                    {
                        if (bInvert)
                            bitmapdata.SetPixel(i - 1, j - 1, Color.FromArgb(255 - (int)gray,
                                                                             255 - (int)gray,
                                                                             255 - (int)gray));
                        else
                            bitmapdata.SetPixel(i - 1, j - 1, Color.FromArgb((int)gray,
                                                                             (int)gray,
                                                                             (int)gray));
                    }
                }

                Application.DoEvents();
            }

            bitmapdata.SaveBitmapData(resultBitmap);
            m_TargetImage.Image = resultBitmap;
            
            WinUtil.EndTimeCheck(subfunc1);

            if (m_bEdgeDetectionEnable)
            {
                Bitmap ComputeImage = new Bitmap(m_TargetImage.Image);

                {
                    ComputeImage = HyImageProcess.Sobel3x3Filter(ComputeImage, true);
                }

                if (m_bAddOperation == true)
                {

                    HyBitmapData computeData = new HyBitmapData(ComputeImage);
                    int pVal = 0;
                    i = j = 0;

                    for (i = 0; i < ImageWidth; i++)
                    {
                        for (j = 0; j < ImageHeight; j++)
                        {
                            if (computeData.GetPixel(i, j).R >= m_nEndgeThreshold)
                            {
                                pVal = bitmapdata.GetPixel(i, j).R + m_nEdgeValue;
                                if (pVal > 255) pVal = 255;
                                bitmapdata.SetPixel(i, j, Color.FromArgb(pVal, pVal, pVal));
                            }
                        }
                    }

                    bitmapdata.SaveBitmapData(resultBitmap);
                    i = j = 0;
                }

                if (m_bMinusOperation == true)
                {

                    HyBitmapData computeData = new HyBitmapData(ComputeImage);
                    int pVal = 0;
                    i = j = 0;

                    for (i = 0; i < ImageWidth; i++)
                    {
                        for (j = 0; j < ImageHeight; j++)
                        {
                            if (computeData.GetPixel(i, j).R >= m_nEndgeThreshold)
                            {
                                pVal = bitmapdata.GetPixel(i, j).R - m_nEdgeValue;
                                if (pVal > 255) pVal = 255;
                                if (pVal < 0) pVal = 0;
                                bitmapdata.SetPixel(i, j, Color.FromArgb(pVal, pVal, pVal));
                            }
                        }
                    }

                    bitmapdata.SaveBitmapData(resultBitmap);
                    i = j = 0;
                }
            }

            object subfunc3 = WinUtil.StartTimeCheck("Check Spike time");

            // Runs up to maxloop passes. Each pass waits for all bands to finish, then the loop
            // stops early once no band flattened anything.
            for (int iTest = loopcount; iTest < maxloop; iTest++)
            {
                SpikeFound = false;

                // Parallel.For returns only after every worker has finished, so SpikeFound is read
                // after all writes to it.
                Parallel.For(0, NUMCORES,
                    (workerId) =>
                    {
                        // Each band runs from W·k/N + 1 up to W·(k+1)/N - 1, exclusive. With W =
                        // 100 and 4 workers, worker 0 scans x = 1..23 and worker 1 starts at 26.
                        int start_x = ImageWidth * workerId / NUMCORES + 1;

                        for (int x = start_x; x < ImageWidth * (workerId + 1) / NUMCORES + 1 - 2; x++)
                        {
                            for (int y = 1; y <= ImageHeight - 2; y++)
                            {
                                if (CheckForSpikeAt_Parallel(x, y, ref bitmapdata, MinFriends, ref SpikeCount, false))
                                {
                                    // Any band may set this flag, and within a pass it is only
                                    // ever set to true, so the unsynchronised writes all store the
                                    // same value.
                                    SpikeFound = true;
                                    // Same edge guard as in the sequential loop, so each
                                    // re-checked neighbour's 3×3 window stays inside the bitmap.
                                    if (x > 1 && x < ImageWidth - 2 && y > 1 && y < ImageHeight - 2)
                                    {
                                        CheckForSpikeAt_Parallel(x, y - 1, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                        CheckForSpikeAt_Parallel(x + 1, y - 1, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                        CheckForSpikeAt_Parallel(x - 1, y, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                        CheckForSpikeAt_Parallel(x + 1, y, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                        CheckForSpikeAt_Parallel(x - 1, y + 1, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                        CheckForSpikeAt_Parallel(x, y + 1, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                        CheckForSpikeAt_Parallel(x + 1, y + 1, ref bitmapdata, MinFriends, ref SpikeCount, false);
                                    }
                                }
                            }
                        }
                    });

                HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_GENERATE_IMAGE, iTest, maxloop, "");
                Application.DoEvents();

                // A pass that changed nothing ends the loop before maxloop is reached.
                if (!SpikeFound) break;
            }

            {
                bitmapdata.SaveBitmapData(resultBitmap);
                m_TargetImage.Image = resultBitmap;
            }

            WinUtil.EndTimeCheck(subfunc3);

            if (m_bUseBorder)
            {
                if (m_ImageBorderStyle != ImageBorderStyle.none)
                {
                    m_TargetImage.Image = AddBorder(resultBitmap, m_nBorderThickness, m_ImageBorderStyle);
                }
                else
                {
                    HyTrace.WriteLineError("Image border style not defined");
                }
            }

            m_OutputPath = HyGeneralOption.m_strDocumentMiretoRoot + "\\TempImage.stl";
            CreateSTLFile(m_OutputPath);

            WinUtil.EndTimeCheck(func);

            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_IMAGE_LOAD, m_OutputPath);
            Enabled = true;

            m_ConvertComplete = true;
        }

        /// <summary>
        /// grow returns a new bitmap 2·t wider and taller, filled black, with the image drawn at
        /// (t, t); for example, 100×80 with t = 5 becomes 110×90. shink returns a same-size copy
        /// with a black frame of width t painted over its outer pixels, leaving the inner 90×70
        /// untouched. The input image itself is neither changed nor disposed.
        /// </summary>
        private Image AddBorder(Image image, int nBorderThickness, ImageBorderStyle borderstyle = ImageBorderStyle.grow)
        {
            Graphics g;
            if (borderstyle == ImageBorderStyle.grow)
            {
                //Create the bitmap with border
                Bitmap returnBitmap = new Bitmap(
                    image.Width + (nBorderThickness * 2),
                    image.Height + (nBorderThickness * 2));

                //Get the background
                g = Graphics.FromImage(returnBitmap);

                //Set background to black
                g.FillRectangle(Brushes.Black, g.VisibleClipBounds);

                //Add the image on top
                g.DrawImage(image, new Point(nBorderThickness, nBorderThickness));

                //Free up the resources
                g.Dispose();

                return returnBitmap;
            }
            else
            {
                //Create the bitmap with border
                Bitmap returnBitmap = new Bitmap(
                    image.Width,
                    image.Height);

                //Get the background
                g = Graphics.FromImage(returnBitmap);

                g.DrawImage(image, new Point(0, 0));

                Rectangle r = new Rectangle(nBorderThickness, 
                    nBorderThickness, 
                    image.Width - (nBorderThickness * 2),
                    image.Height - (nBorderThickness * 2));

                // The clip bounds minus the inner rectangle leave only the frame, so FillRegion
                // blackens just the t-pixel margin.
                Region region = new Region(g.VisibleClipBounds);
                region.Exclude(r);

                g.FillRegion(Brushes.Black, region);

                //Free up the resources
                g.Dispose();

                return returnBitmap;
            }
        }

        /// <summary>
        /// Copies the image to a Bitmap, then clones cropArea from that copy, keeping the same
        /// pixel format.
        /// </summary>
        private System.Drawing.Image cropImage(System.Drawing.Image img, Rectangle cropArea)
        {
            Bitmap bmpImage = new Bitmap(img);
            return bmpImage.Clone(cropArea,bmpImage.PixelFormat);
        }

        /// <summary>
        /// Twin of CheckForSpikeAt2 for the banded passes. Only the pixel write and the shared
        /// counter increment are inside the m_SyncBuildStl lock.
        /// </summary>
        private bool CheckForSpikeAt_Parallel(int _X, int _Y,
                                                ref HyBitmapData _Target,
                                                int _MinFriend,
                                                ref int _SpikeFound,
                                                bool _AntiMode)
        {
            ushort tallestFriend = 255;
            ushort targetHeight;
            ushort friendCount = 0;
            bool bNotTop = true;
            targetHeight = _Target.GetPixel(_X, _Y).R;

            if (_AntiMode)
                tallestFriend = 0;

            bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X - 1, _Y - 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X, _Y - 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X + 1, _Y - 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X - 1, _Y).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X + 1, _Y).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X - 1, _Y + 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X, _Y + 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X + 1, _Y + 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (!bNotTop) return false;

            if (friendCount < _MinFriend)
            {
                lock (m_SyncBuildStl)
                {
                    _Target.SetPixel(_X, _Y, Color.FromArgb(tallestFriend, tallestFriend, tallestFriend));
                    _SpikeFound++;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests whether pixel (_X, _Y) is no darker-neighboured, i.e. none of its 8 neighbours is
        /// darker, and it has fewer than _MinFriend neighbours of equal value. If so, it is
        /// overwritten with the nearest brighter neighbour value, _SpikeFound is incremented and
        /// true is returned. Because darker means taller in CreateSTLFile, such a pixel is a lone
        /// peak. Example: R 10 with neighbours 12, 15, 10, 30, 40, 50, 60, 70 has one equal
        /// neighbour, so it becomes 12. _X and _Y must lie within 1..W-2 and 1..H-2.
        /// </summary>
        private bool CheckForSpikeAt2(int _X, int _Y,
                                                ref HyBitmapData _Target,
                                                int _MinFriend,
                                                ref int _SpikeFound,
                                                bool _AntiMode)
        {
            ushort tallestFriend = 255;
            ushort targetHeight;
            ushort friendCount = 0;
            bool bNotTop = true;
            targetHeight = _Target.GetPixel(_X, _Y).R;

            if (_AntiMode) tallestFriend = 0;

            bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X - 1, _Y - 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X, _Y - 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X + 1, _Y - 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X - 1, _Y).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X + 1, _Y).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X - 1, _Y + 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X, _Y + 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X + 1, _Y + 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            // The checks stop at the first neighbour FriendLogic rejects; that pixel is left
            // unchanged.
            if (!bNotTop) return false;

            // At this point at most 3 neighbours are equal, so at least 5 are strictly brighter
            // (or darker, in anti mode), and tallestFriend has moved to the closest of them.
            if (friendCount < _MinFriend)
            {
                _Target.SetPixel(_X, _Y, Color.FromArgb(tallestFriend, tallestFriend, tallestFriend));
                _SpikeFound++;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Alternative grey conversion through a GDI+ ColorMatrix. It draws the input bitmap into a
        /// new one using the grey matrix (weights 0.299/0.587/0.114), the alpha matrix or the
        /// inverting matrix, plus an optional SetThreshold. The later SetColorMatrix call replaces
        /// the one set before it, so with bInvert only the inversion applies.
        /// </summary>
        private Bitmap MakeGrayscale(Bitmap original, bool bAlphaCalc, bool bBwThreshold, bool bInvert, int nThreshold)
        {
            //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image
            Graphics g = Graphics.FromImage(newBitmap);

            //create the grayscale ColorMatrix
            ColorMatrix colorMatrix = new ColorMatrix(
                new float[][]
                   {
                        new float[] {0.299f, 0.299f, 0.299f, 0, 0},
                        new float[] {0.587f, 0.587f, 0.587f, 0, 0},
                        new float[] {0.114f, 0.114f, 0.114f, 0, 0},
                        new float[] {      0,       0,       0, 1, 0},
                        new float[] {      0,       0,       0, 0, 1}
                   });

            ColorMatrix alphaColorMatrix = new ColorMatrix(
                new float[][]
                   {
                        new float[] {0.299f, 0.299f, 0.299f, 0.299f, 0},
                        new float[] {0.587f, 0.587f, 0.587f, 0.587f, 0},
                        new float[] {0.114f, 0.114f, 0.114f, 114, 0},
                        new float[] {      0,       0,       0, 1, 0},
                        new float[] {      0,       0,       0, 0, 1}
                   });

            ColorMatrix invertColorMatrix = new ColorMatrix(
                new float[][]
                {
                        new float[] {-1, 0, 0, 0, 0},
                        new float[] {0, -1, 0, 0, 0},
                        new float[] {0, 0, -1, 0, 0},
                        new float[] {0, 0, 0, 1, 0},
                        new float[] {1, 1, 1, 0, 1}
                });

            //create some image attributes
            ImageAttributes attributes = new ImageAttributes();

            //set the color matrix attribute
            if (bAlphaCalc)
                attributes.SetColorMatrix(alphaColorMatrix);
            else
                attributes.SetColorMatrix(colorMatrix);

            if (bInvert)
            {
                attributes.SetColorMatrix(invertColorMatrix);
            }

            if (bBwThreshold)
            {
                attributes.SetThreshold(0.309803f, ColorAdjustType.Default);
            }

            //draw the original image on the new image
            //using the grayscale color matrix
            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
               0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

            //dispose the Graphics object
            g.Dispose();

            newBitmap.Save(@"e:\test.bmp");
            return newBitmap;
        }

        /// <summary>
        /// DoWork handler, run on a thread-pool thread where InvokeRequired is true. It queues the
        /// chosen conversion onto the UI thread with BeginInvoke, then spins on m_ConvertComplete
        /// with DoEvents until RunConvert or an early return sets it. RunWorkerCompleted therefore
        /// fires only after the conversion has finished. Settings.Default.UseMultiCPU chooses
        /// between _ConvertImage_Parallel and _ConvertImage2.
        /// </summary>
        private void ConvertImage(object sender, DoWorkEventArgs e)
        {
            bool bUseMultiCPU = Settings.Default.UseMultiCPU;

            if (InvokeRequired)
            {
                if (bUseMultiCPU)
                {
                    BeginInvoke(new Action<object, DoWorkEventArgs>((s, a) => RunConvert(_ConvertImage_Parallel, s, a)), sender, e);
                }
                else
                {
                    BeginInvoke(new Action<object, DoWorkEventArgs>((s, a) => RunConvert(_ConvertImage2, s, a)), sender, e);
                }
            }
            else
            {
                if (bUseMultiCPU)
                {
                    RunConvert(_ConvertImage_Parallel, sender, e);
                }
                else
                {
                    RunConvert(_ConvertImage2, sender, e);
                }
            }

            while (m_ConvertComplete == false) Application.DoEvents();
        }

        /// <summary>
        /// Sets the completion flag in a finally block, so ConvertImage's wait also ends when the
        /// conversion throws; the exception still propagates to the caller.
        /// </summary>
        private void RunConvert(Action<object, DoWorkEventArgs> convert, object sender, DoWorkEventArgs e)
        {
            try
            {
                convert(sender, e);
            }
            finally
            {
                m_ConvertComplete = true;
            }
        }

        /// <summary>
        /// Clears the flag before starting, because a leftover true would end ConvertImage's wait
        /// at once. The form is then hidden while the conversion runs.
        /// </summary>
        private void ConvertImageButtonClicked(object sender, EventArgs e)
        {
            m_ConvertComplete = false;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(ConvertImage);
            worker.RunWorkerCompleted += On_RunWorkerCompleted;
            worker.RunWorkerAsync();

            Hide();
        }

        /// <summary>
        /// Runs after DoWork returns. It disposes the last working image and then the form itself,
        /// so this dialog cannot be shown again after a conversion.
        /// </summary>
        private void On_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_TargetImage.Image != null)
            {
                m_TargetImage.Image.Dispose();
            }
            m_TargetImage.Image = null;

            Dispose();
            Close();
        }

        /// <summary>
        /// Same test as CheckForSpikeAt2, but it reads and writes a Bitmap directly with GetPixel
        /// and SetPixel instead of going through HyBitmapData.
        /// </summary>
        private bool CheckForSpikeAt(int _X, int _Y,
                                        ref Bitmap _Target,
                                        int _MinFriend,
                                        ref int _SpikeFound,
                                        bool _AntiMode)
        {
            ushort tallestFriend = 255;
            ushort targetHeight;
            ushort friendCount = 0;
            bool bNotTop = true;
            targetHeight = _Target.GetPixel(_X, _Y).R;

            if (_AntiMode) tallestFriend = 0;

            bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X - 1, _Y - 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X, _Y - 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X + 1, _Y - 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X - 1, _Y).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X + 1, _Y).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X - 1, _Y + 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X, _Y + 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (bNotTop) bNotTop = FriendLogic(targetHeight, _Target.GetPixel(_X + 1, _Y + 1).R, ref tallestFriend, ref friendCount, _AntiMode);
            if (!bNotTop) return false;

            if (friendCount < _MinFriend)
            {
                _Target.SetPixel(_X, _Y, Color.FromArgb(tallestFriend, tallestFriend, tallestFriend));
                _SpikeFound++;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares one neighbour with the target. It returns false when the neighbour rules the
        /// target out (darker in normal mode, brighter in anti mode), which makes the caller stop.
        /// Otherwise it narrows _TallFriend to the closest strictly brighter neighbour (or darker,
        /// in anti mode) and counts equal neighbours. Normal-mode example: target 10 with
        /// _TallFriend 255; neighbour 40 sets it to 40, a later 12 sets it to 12, and a 10 adds one
        /// to _FriendCount.
        /// </summary>
        private bool FriendLogic(ushort _Target, ushort _Friend,
                                    ref ushort _TallFriend, ref ushort _FriendCount,
                                    bool _AntiMode)
        {
            if (_AntiMode)
            {
                if (_Target < _Friend) return false;
                if ((_Friend > _TallFriend) && (_Friend < _Target)) _TallFriend = _Friend;
                else if (_Friend == _Target) _FriendCount++;
                return true;
            }
            else
            {
                if (_Target > _Friend) return false;
                if ((_Friend < _TallFriend) && (_Friend > _Target)) _TallFriend = _Friend;
                else if (_Friend == _Target) _FriendCount++;
                return true;
            }
        }

        /// <summary>
        /// Abort callback required by GetThumbnailImage. Returning false lets the scaling run to
        /// the end.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Writes the PictureBox image as a binary STL height field: an 80-byte header, a 4-byte
        /// triangle count patched in at the end, then one 50-byte record per triangle. Each pixel
        /// becomes a corner height of base + (255 - R) × total / 255, so black is tallest. Runs of
        /// equal height are merged into square tiles of two triangles each. A base is added either
        /// as two triangles or as tiles at z = 0. X and Y are scaled so the model spans the typed
        /// output size.
        /// </summary>
        private void CreateSTLFile(string strFile)
        {
            bool vbInvert = false;
            string STLComment = "";
            // 80 spaces form the STL header. UTF-8 writes each space as one byte, so the count
            // that follows lands at offset 80, where WriteTriangleCount expects it.
            STLComment = STLComment.PadLeft(80);
            int vWidth, vHeight;
            Triangle C_Triangle;
            UInt32 NumTriangles = 0;

            // Check to see if the file already exists.
            if (File.Exists(strFile)) File.Delete(strFile);

            // Create the sculpty file.
            FileStream outFile = new FileStream(strFile, FileMode.Create, FileAccess.Write, FileShare.None);

            WriteByteArray(STLComment, ref outFile);
            // Placeholder count of 0, overwritten by WriteTriangleCount once all triangles are
            // known.
            WriteByteArray(NumTriangles, ref outFile);


            //How tall is the spot?

            Bitmap bitmap = (Bitmap)m_TargetImage.Image;

            // The cast needs the PictureBox image to be a Bitmap; after a conversion run it is,
            // because every stage stores a Bitmap there.
            int vImageWidth = bitmap.Size.Width;
            int vImageHeight = bitmap.Size.Height;

            double vBaseHeight;
            // A base height that cannot be parsed falls back to 1.3.
            if (!double.TryParse(m_BaseHeight.TextValue, out vBaseHeight))
            {
                m_BaseHeight.Text = "1.3";
                vBaseHeight = 1.3;
            }
            double vSizeWidth;
            // Turns the typed width into units per pixel: 100 over a 1000-pixel-wide image gives
            // 0.1, so grid column n sits at x = 0.1·n. If the box cannot be parsed, the width
            // falls back to 100 units.
            if (!double.TryParse(m_TargetX.TextValue, out vSizeWidth))
            {
                m_TargetX.TextValue = "100";
                vSizeWidth = 100d / Convert.ToDouble(vImageWidth);
            }
            else
            {
                vSizeWidth = vSizeWidth / Convert.ToDouble(vImageWidth);
            }
            double vSizeHeight;
            if (!double.TryParse(m_TargetY.TextValue, out vSizeHeight))
            {
                m_TargetY.TextValue = "100";
                vSizeHeight = 100d / Convert.ToDouble(vImageHeight);
            }
            else
            {
                vSizeHeight = vSizeHeight / Convert.ToDouble(vImageHeight);
            }


            // Height per grey step: 1.7 / 255 with the designer default. Input that cannot be
            // parsed falls back to 2.2 / 255.
            double vTotalHeight;
            if (!double.TryParse(m_TotalHeight.TextValue, out vTotalHeight))
            {
                m_TotalHeight.TextValue = "2.2";
                vTotalHeight = 2.2d / 255;
            }
            else
            {
                vTotalHeight = vTotalHeight / 255;
            }

            // The grid is one cell larger than the image on every side. Index 0 and the last index
            // stay 0, which gives the mesh a zero-height rim. Pixel (x, y) goes to [x + 1, H - y],
            // which flips the rows: for H = 100, the top row y = 0 goes to index 100 and the
            // bottom row to index 1.
            float[,] FaceArray = new float[bitmap.Size.Width + 2, bitmap.Size.Height + 2];
            bool[,] Marker = new bool[bitmap.Size.Width + 2, bitmap.Size.Height + 2];
            // Marker2 starts as a 2×2 placeholder. It is enlarged only when the tiled base is
            // chosen, which is the only case in which the base loop reads it.
            bool[,] Marker2 = new bool[2, 2];
            // Tracks the lowest height, truncated to a whole number; it decides the base style
            // below.
            uint MinPos = 255;
            bool bc_Base = true;

            //Get Heights
            for (vWidth = 0; vWidth <= vImageWidth - 1; vWidth++)
            {
                for (vHeight = 0; vHeight <= vImageHeight - 1; vHeight++)
                {
                    // With vbInvert false, the second formula applies: with base 0.5 and total
                    // 1.7, R 0 gives 2.2 and R 255 gives 0.5.
                    if (vbInvert)

                        FaceArray[vWidth + 1, vImageHeight - vHeight] = (float)(vBaseHeight + Convert.ToDouble(bitmap.GetPixel(vWidth, vHeight).R) * vTotalHeight);
                    else
                        FaceArray[vWidth + 1, vImageHeight - vHeight] = (float)(vBaseHeight + (255 - Convert.ToDouble(bitmap.GetPixel(vWidth, vHeight).R)) * vTotalHeight);
                    if (FaceArray[vWidth + 1, vImageHeight - vHeight] < MinPos)
                    {
                        // The cast truncates toward zero, so 1.3 stores 1 and 0.5 stores 0.
                        MinPos = (uint)(FaceArray[vWidth + 1, vImageHeight - vHeight]);
                    }
                }
            }

            // A lowest height of 1 or more (for example base 1.3) gets a flat bottom of two z = 0
            // triangles covering the whole grid, (W+1) by (H+1) pixels, scaled. A lower minimum,
            // such as the default base 0.5, which truncates to 0, leaves bc_Base true and builds
            // the tiled base instead.
            if (MinPos > 0)
            {
                bc_Base = false;
                // The vertices go (W,0), (0,0), (0,H), which is clockwise seen from above. Under
                // STL's rule that vertices run counter-clockwise seen from outside, this face
                // points down.
                NumTriangles += 1;
                C_Triangle.intX1 = (float)((vImageWidth + 1) * vSizeWidth);
                C_Triangle.intY1 = 0;
                C_Triangle.intZ1 = 0;
                C_Triangle.intX2 = 0;
                C_Triangle.intY2 = 0;
                C_Triangle.intZ2 = 0;
                C_Triangle.intX3 = 0;
                C_Triangle.intY3 = (float)((vImageHeight + 1) * vSizeHeight);
                C_Triangle.intZ3 = 0;
                WriteTriangle(C_Triangle, ref outFile);
                NumTriangles += 1;
                C_Triangle.intX1 = (float)((vImageWidth + 1) * vSizeWidth);
                C_Triangle.intY1 = 0;
                C_Triangle.intZ1 = 0;
                C_Triangle.intX2 = 0;
                C_Triangle.intY2 = (float)((vImageHeight + 1) * vSizeHeight);
                C_Triangle.intZ2 = 0;
                C_Triangle.intX3 = (float)((vImageWidth + 1) * vSizeWidth);
                C_Triangle.intY3 = (float)((vImageHeight + 1) * vSizeHeight);
                C_Triangle.intZ3 = 0;
                WriteTriangle(C_Triangle, ref outFile);
            }
            else
            {
                Marker2 = new bool[bitmap.Size.Width + 2, bitmap.Size.Height + 2];
            }

            // Create all surfaces.
            for (vWidth = 0; vWidth <= vImageWidth; vWidth++)
            {
                for (vHeight = 0; vHeight <= vImageHeight; vHeight++)
                {
                    // Skips cells already covered by an earlier tile. A cell is named by its
                    // corner [x, y] and spans to [x + 1, y + 1].
                    if (!Marker[vWidth, vHeight])
                    {
                        // Only cells with at least one corner above zero get a surface; cells
                        // whose corners all lie on the zero rim are left open.
                        if ((((FaceArray[vWidth, vHeight] > 0 | FaceArray[vWidth + 1, vHeight] > 0) | FaceArray[vWidth, vHeight + 1] > 0) | FaceArray[vWidth + 1, vHeight + 1] > 0))
                        {
                            // Increase the size of the tile by checking for tiles of the same height.
                            UInt16 tileOffset = 0;
                            bool bn = false;
                            // Tile growth: step bi checks column x + bi and row y + bi (for bj =
                            // 0..bi) against the corner height at [x, y], and stops at the first
                            // mismatch. After the increment below, the tile spans k cells, where k
                            // is the last passing bi and at least 1. Equal heights over a 4×4
                            // block of corners pass bi = 1..3, giving a 3×3-cell tile drawn with 2
                            // triangles instead of 18.
                            UInt16 tileOffX = (ushort)(vImageWidth - vWidth);
                            UInt16 tileOffY = (ushort)(vImageHeight - vHeight);
                            UInt16 tileOff = tileOffX > tileOffY ? tileOffX : tileOffY;
                            for (UInt16 bi = 1; bi <= tileOff; bi++)
                            {
                                for (UInt16 bj = 0; bj <= bi; bj++)
                                {
                                    if (Marker[vWidth, vHeight]) { bn = true; break; }
                                    if (FaceArray[vWidth, vHeight] != FaceArray[vWidth + bi, vHeight + bj]) { bn = true; break; }
                                    if (FaceArray[vWidth, vHeight] != FaceArray[vWidth + bj, vHeight + bi]) { bn = true; break; }
                                }
                                if (bn) break;
                                tileOffset = (ushort)(bi - 1);
                            }
                            if (tileOffset < 0) tileOffset = 0;

                            // Mark the other tiles.
                            for (UInt16 bi = 0; bi <= tileOffset; bi++)
                            {
                                for (UInt16 bj = 0; bj <= tileOffset; bj++)
                                {
                                    Marker[vWidth + bi, vHeight + bj] = true;
                                }
                            }
                            // From here on, tileOffset is the tile's side k in cells, not the last
                            // marked index.
                            tileOffset++;

                            NumTriangles += 1;

                            // Top tile as two triangles: (x,y), (x+k,y+k), (x,y+k) and (x,y),
                            // (x+k,y), (x+k,y+k). Both run counter-clockwise seen from above, so
                            // they face up. z comes from the corner heights; these are equal
                            // across a merged tile, but a single cell may have four different
                            // corners and so form a sloped quad.
                            C_Triangle.intX1 = (float)((vWidth) * vSizeWidth);
                            C_Triangle.intY1 = (float)((vHeight) * vSizeHeight);
                            C_Triangle.intZ1 = FaceArray[vWidth, vHeight];

                            C_Triangle.intX2 = (float)((vWidth + tileOffset) * vSizeWidth);
                            C_Triangle.intY2 = (float)((vHeight + tileOffset) * vSizeHeight);
                            C_Triangle.intZ2 = FaceArray[vWidth + tileOffset, vHeight + tileOffset];

                            C_Triangle.intX3 = (float)((vWidth) * vSizeWidth);
                            C_Triangle.intY3 = (float)((vHeight + tileOffset) * vSizeHeight);
                            C_Triangle.intZ3 = FaceArray[vWidth, vHeight + tileOffset];

                            WriteTriangle(C_Triangle, ref outFile);

                            NumTriangles += 1;

                            C_Triangle.intX1 = (float)((vWidth) * vSizeWidth);
                            C_Triangle.intY1 = (float)((vHeight) * vSizeHeight);
                            C_Triangle.intZ1 = FaceArray[vWidth, vHeight];

                            C_Triangle.intX2 = (float)((vWidth + tileOffset) * vSizeWidth);
                            C_Triangle.intY2 = (float)((vHeight) * vSizeHeight);
                            C_Triangle.intZ2 = FaceArray[vWidth + tileOffset, vHeight];

                            C_Triangle.intX3 = (float)((vWidth + tileOffset) * vSizeWidth);
                            C_Triangle.intY3 = (float)((vHeight + tileOffset) * vSizeHeight);
                            C_Triangle.intZ3 = FaceArray[vWidth + tileOffset, vHeight + tileOffset];

                            WriteTriangle(C_Triangle, ref outFile);

                        }
                    }
                }
            }

            // Base
            if (bc_Base)
            {
                // Tiled base at z = 0, built like the top tiles, except that tiles keep growing
                // while corner heights are non-zero rather than equal. Large areas therefore share
                // a few base tiles. The vertex order mirrors the top tiles, so these faces point
                // down.
                for (vWidth = 0; vWidth <= bitmap.Size.Width; vWidth++)
                {
                    for (vHeight = 0; vHeight <= bitmap.Size.Height; vHeight++)
                    {
                        if (!Marker2[vWidth, vHeight])
                        {
                            if ((((FaceArray[vWidth, vHeight] > 0 | FaceArray[vWidth + 1, vHeight] > 0) | FaceArray[vWidth, vHeight + 1] > 0) | FaceArray[vWidth + 1, vHeight + 1] > 0))
                            {
                                // Increase the size of the tile by checking for tiles of the same height.
                                UInt16 tileOffset = 0;
                                bool bn = false;
                                UInt16 tileOffX = (ushort)(vImageWidth - vWidth);
                                UInt16 tileOffY = (ushort)(vImageHeight - vHeight);
                                UInt16 tileOff = tileOffX > tileOffY ? tileOffX : tileOffY;
                                for (UInt16 bi = 1; bi <= tileOff; bi++)
                                {
                                    for (UInt16 bj = 0; bj <= bi; bj++)
                                    {
                                        if (Marker2[vWidth, vHeight]) { bn = true; break; }
                                        // Growth stops at any zero-height corner, so base tiles
                                        // never extend over the zero rim.
                                        if (FaceArray[vWidth + bi, vHeight + bj] == 0) { bn = true; break; }
                                        if (FaceArray[vWidth + bj, vHeight + bi] == 0) { bn = true; break; }
                                    }
                                    if (bn) break;
                                    tileOffset = (ushort)(bi - 1);
                                }
                                if (tileOffset < 0) tileOffset = 0;

                                // Mark the other tiles.
                                for (UInt16 bi = 0; bi <= tileOffset; bi++)
                                {
                                    for (UInt16 bj = 0; bj <= tileOffset; bj++)
                                    {
                                        Marker2[vWidth + bi, vHeight + bj] = true;
                                    }
                                }
                                tileOffset++;

                                NumTriangles += 1;

                                C_Triangle.intX1 = (float)((vWidth) * vSizeWidth);
                                C_Triangle.intY1 = (float)((vHeight) * vSizeHeight);
                                C_Triangle.intZ1 = 0;

                                C_Triangle.intX2 = (float)((vWidth) * vSizeWidth);
                                C_Triangle.intY2 = (float)((vHeight + tileOffset) * vSizeHeight);
                                C_Triangle.intZ2 = 0;

                                C_Triangle.intX3 = (float)((vWidth + tileOffset) * vSizeWidth);
                                C_Triangle.intY3 = (float)((vHeight + tileOffset) * vSizeHeight);
                                C_Triangle.intZ3 = 0;

                                WriteTriangle(C_Triangle, ref outFile);

                                NumTriangles += 1;

                                C_Triangle.intX1 = (float)((vWidth) * vSizeWidth);
                                C_Triangle.intY1 = (float)((vHeight) * vSizeHeight);
                                C_Triangle.intZ1 = 0;

                                C_Triangle.intX2 = (float)((vWidth + tileOffset) * vSizeWidth);
                                C_Triangle.intY2 = (float)((vHeight + tileOffset) * vSizeHeight);
                                C_Triangle.intZ2 = 0;

                                C_Triangle.intX3 = (float)((vWidth + tileOffset) * vSizeWidth);
                                C_Triangle.intY3 = (float)((vHeight) * vSizeHeight);
                                C_Triangle.intZ3 = 0;

                                WriteTriangle(C_Triangle, ref outFile);

                            }
                        }
                    }
                }
            }

            // Seeks back to offset 80 and replaces the placeholder with the final count; each tile
            // adds 2 triangles, and the flat base adds 2.
            WriteTriangleCount(NumTriangles, ref outFile);

            // Close file.
            outFile.Close();
        }

        /// <summary>
        /// Writes the UTF-8 bytes of objVar one at a time; in this form only the header string goes
        /// through here.
        /// </summary>
        private void WriteByteArray(string objVar, ref FileStream objFile)
        {

            byte[] tB = new UTF8Encoding().GetBytes(objVar);

            foreach (byte byteHolder in tB)
            {
                objFile.WriteByte(byteHolder);
            }
        }

        /// <summary>
        /// BitConverter gives bytes in the machine's byte order, which is little-endian on x86 and
        /// x64 Windows, as binary STL requires. This overload writes the 2-byte attribute count.
        /// </summary>
        private void WriteByteArray(ushort objVar, ref FileStream objFile)
        {

            byte[] tB = BitConverter.GetBytes(objVar);

            foreach (byte byteHolder in tB)
            {
                objFile.WriteByte(byteHolder);
            }
        }

        /// <summary>
        /// Writes 4 bytes; the placeholder triangle count goes through this overload.
        /// </summary>
        private void WriteByteArray(uint objVar, ref FileStream objFile)
        {

            byte[] tB = BitConverter.GetBytes(objVar);

            foreach (byte byteHolder in tB)
            {
                objFile.WriteByte(byteHolder);
            }
        }

        /// <summary>
        /// Writes a 4-byte IEEE single, used for every normal component and vertex coordinate.
        /// </summary>
        private void WriteByteArray(float objVar, ref FileStream objFile)
        {

            byte[] tB = BitConverter.GetBytes(objVar);

            foreach (byte byteHolder in tB)
            {
                objFile.WriteByte(byteHolder);
            }
        }

        /// <summary>
        /// Writes one 50-byte STL record: a normal of (0, 0, 0), the three vertices each in X, Y, Z
        /// order regardless of how Triangle declares its fields, and a zero attribute count. With
        /// zero normals, the vertex order alone carries which way each face points.
        /// </summary>
        private void WriteTriangle(Triangle objTriangle, ref FileStream objFile)
        {

            // Normals.
            WriteByteArray((float)0, ref objFile);
            WriteByteArray((float)0, ref objFile);
            WriteByteArray((float)0, ref objFile);

            // Points.
            WriteByteArray(objTriangle.intX1, ref objFile);
            WriteByteArray(objTriangle.intY1, ref objFile);
            WriteByteArray(objTriangle.intZ1, ref objFile);

            WriteByteArray(objTriangle.intX2, ref objFile);
            WriteByteArray(objTriangle.intY2, ref objFile);
            WriteByteArray(objTriangle.intZ2, ref objFile);

            WriteByteArray(objTriangle.intX3, ref objFile);
            WriteByteArray(objTriangle.intY3, ref objFile);
            WriteByteArray(objTriangle.intZ3, ref objFile);

            // Attribute byte count.
            WriteByteArray((ushort)0, ref objFile);
        }

        /// <summary>
        /// Overwrites the 4 bytes at offset 80 and leaves the stream just after them. It must run
        /// after the last WriteTriangle, because any later write would land on top of the first
        /// record.
        /// </summary>
        private void WriteTriangleCount(UInt32 intTriangleCount, ref FileStream objFile)
        {

            byte[] nB = BitConverter.GetBytes(intTriangleCount);

            objFile.Seek(80, SeekOrigin.Begin);

            foreach (byte byteHolder in nB)
            {
                objFile.WriteByte(byteHolder);
            }
        }

        /// <summary>
        /// Three vertices of one facet, filled in for each tile and passed by value to
        /// WriteTriangle.
        /// </summary>
        private struct Triangle
        {
            public float intX1;
            public float intX2;
            public float intX3;
            public float intY1;
            public float intY2;
            public float intY3;
            public float intZ1;
            public float intZ2;
            public float intZ3;
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Returns true, meaning the key is swallowed, for anything other than a digit, '.' or
        /// backspace (char 8). So '-' and ',' are blocked, while repeated dots still get through
        /// and then fail to parse later.
        /// </summary>
        private bool CheckCharacter(char chKey)
        {
            if (!char.IsDigit(chKey) && chKey != '.' && chKey != 8)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Setting Handled to true stops the TextBox from inserting the character; the other
        /// KeyPress handlers below work the same way.
        /// </summary>
        private void m_TargetX_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CheckCharacter(e.KeyChar);
        }
        private void m_TargetY_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CheckCharacter(e.KeyChar);
        }
        private void tbThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CheckCharacter(e.KeyChar);
        }
        private void m_TotalHeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CheckCharacter(e.KeyChar);
        }
        private void m_BaseHeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CheckCharacter(e.KeyChar);
        }

        /// <summary>
        /// Keeps the aspect ratio while X is typed: for a 400×200 image, X 50 sets Y to 25. It
        /// reads the PictureBox image, which exists once an image load has enabled the box.
        /// </summary>
        private void m_TargetX_KeyUp(object sender, KeyEventArgs e)
        {
            if (m_TargetX.TextValue == "" ||
                m_TargetY.TextValue == "") return;

            double transfX;

            if (double.TryParse(m_TargetX.TextValue, out transfX))
            {
                double nHeight = m_TargetImage.Image.Height;
                double nWidth = m_TargetImage.Image.Width;

                m_TargetY.TextValue = ((nHeight / nWidth) * transfX).ToString();
            }
        }

        /// <summary>
        /// Mirror of m_TargetX_KeyUp: Y 25 on a 400×200 image sets X to 50. The two handlers write
        /// each other's box, but only keyboard KeyUp triggers them, so setting TextValue in code
        /// does not start a loop.
        /// </summary>
        private void m_TargetY_KeyUp(object sender, KeyEventArgs e)
        {
            if (m_TargetX.TextValue == "" ||
                m_TargetY.TextValue == "") return;

            double transfY;

            if (double.TryParse(m_TargetY.TextValue, out transfY))
            {
                double nHeight = m_TargetImage.Image.Height;
                double nWidth = m_TargetImage.Image.Width;

                m_TargetX.TextValue = ((nWidth / nHeight) * transfY).ToString();
            }
        }
        #endregion

        #region Interface IHyFormEditor
        /// <summary>
        /// The form does not react to command notifications.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
        }

        /// <summary>
        /// When called from another thread, the update is queued onto the UI thread and this call
        /// returns before the captions change.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new Action<HyLanguageType>(_UpdateLanguage), eLanguage);
                return;
            }

            _UpdateLanguage(eLanguage);
        }

        /// <summary>
        /// Reloads each listed caption from HyLanguageManager by key; a control not listed here
        /// keeps its designer text.
        /// </summary>
        public void _UpdateLanguage(HyLanguageType eLanguage)
        {
            Text = HyLanguageManager.GetInstance().GetText("HyFrmImageConverterTitle");
            m_chkAlpha.Text = HyLanguageManager.GetInstance().GetText("m_chkAlpha");
            m_chkInvert.Text = HyLanguageManager.GetInstance().GetText("m_chkInvert");
            m_chkBWThreshold.Text = HyLanguageManager.GetInstance().GetText("m_chkBWThreshold");
            lblOutputSizeX.Text = HyLanguageManager.GetInstance().GetText("lblOutputSizeX");
            lblOutputSizeY.Text = HyLanguageManager.GetInstance().GetText("lblOutputSizeY");
            lblTotalHeight.Text = HyLanguageManager.GetInstance().GetText("lblTotalHeight");
            lblBaseHeight.Text = HyLanguageManager.GetInstance().GetText("lblBaseHeight");
            m_ImgConvert_btnOpen.Text = HyLanguageManager.GetInstance().GetText("m_ImgConvert_btnOpen");
            m_ImageConvert_btnConvert.Text = HyLanguageManager.GetInstance().GetText("m_ImageConvert_btnConvert");
            lblThreshold.Text = HyLanguageManager.GetInstance().GetText("lblThreshold");

            groupBox1.Text = HyLanguageManager.GetInstance().GetText("lblConvertAdvancedOption");
            groupBox2.Text = HyLanguageManager.GetInstance().GetText("lblConvertEdge");
            checkBox1.Text = HyLanguageManager.GetInstance().GetText("lblConvertEdgeEmphasize");
            radioButton1.Text = HyLanguageManager.GetInstance().GetText("lblConvertEdgeRaiseHeight");
            radioButton2.Text = HyLanguageManager.GetInstance().GetText("lblConvertEdgeDecreaseHeight");
            label1.Text = HyLanguageManager.GetInstance().GetText("lblConvertEdgeCompensationValue");
            label5.Text = HyLanguageManager.GetInstance().GetText("lblConvertEdgeThreshold");
            label4.Text = HyLanguageManager.GetInstance().GetText("lblConvertEdgeDetection");

            groupBox3.Text = HyLanguageManager.GetInstance().GetText("lblConvertBorder");
            checkBox2.Text = HyLanguageManager.GetInstance().GetText("lblConvertBorderAdd");
            radioButton3.Text = HyLanguageManager.GetInstance().GetText("lblConvertBorderDilate");
            radioButton4.Text = HyLanguageManager.GetInstance().GetText("lblConvertBorderErode");
            label3.Text = HyLanguageManager.GetInstance().GetText("lblConvertBorderThickness");

            Invalidate();
        }

        public void RefreshStatus()
        {
        }

        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
        }

        /// <summary>
        /// Must be balanced by UnRegisterEditor under the same key.
        /// </summary>
        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        /// <summary>
        /// Applies theme colours to the form and to its direct Label and CheckBox children. It sets
        /// fill and corner style on each HyImageButton and redraws it, and turns borders on or off
        /// for the bordered text boxes and the picture box. Controls inside the group boxes are not
        /// visited.
        /// </summary>
        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            this.BackColor = HyMiretoConstant.Theme.IMAGE_CONVERTER_BACK_COLOR;
            this.ForeColor = HyMiretoConstant.Theme.IMAGE_CONVERTER_FORE_COLOR;

            bool bUseRoundedButtonStyle = HyMiretoConstant.Theme.ENVIRONMENT_BUTTON_STYLE_IS_ROUNDED_RECTANGLE;
            bool bUseGradientButtonColor = HyMiretoConstant.Theme.ENVIRONMENT_BUTTON_STYLE_USE_GRADIENT_BACKGROUND;

            bool bUseBorder = HyMiretoConstant.Theme.IMAGE_CONVERTER_USE_PICTUREBOX_BORDER;

            foreach (Control editorControl in Controls)
            {
                if (editorControl is Label || editorControl is CheckBox)
                {
                    editorControl.ForeColor = this.ForeColor;
                    editorControl.BackColor = this.BackColor;
                }

                if (editorControl is HyImageButton)
                {
                    if (bUseGradientButtonColor)
                    {
                        (editorControl as HyImageButton).m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.GradientColor;
                    }
                    else
                    {
                        (editorControl as HyImageButton).m_ButtonStyle.m_BgFillStyle = HyImageButton.HyImageButtonBgFillStyle.SolidColor;
                    }

                    if (bUseRoundedButtonStyle)
                    {
                        (editorControl as HyImageButton).m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.RoundedRectangle;
                    }
                    else
                    {
                        (editorControl as HyImageButton).m_ButtonStyle.m_Style = HyImageButton.HyImageButtonBorderStyle.Rectangle;
                    }
                    (editorControl as HyImageButton).UpdateTheme();
                    (editorControl as HyImageButton).RefreshContent();
                }

                if (editorControl is HyBorderedTextBox)
                {
                    if (bUseBorder)
                    {
                        (editorControl as HyBorderedTextBox).BorderStyle = BorderStyle.FixedSingle;
                    }
                    else
                    {
                        (editorControl as HyBorderedTextBox).BorderStyle = BorderStyle.None;
                    }
                }
            }

            if (bUseBorder)
            {
                this.m_TargetImage.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                this.m_TargetImage.BorderStyle = BorderStyle.None;
            }
        }

        private void HyFrmImageConvert_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the clicked checkbox into ImageConverterOption, picking the field by the control's
        /// Name, so the case labels must match the Names set in the designer. The B/W case also
        /// enables or disables the threshold box.
        /// </summary>
        private void CheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            var option = HyGeneralOptionManager.GetInstance().GeneralOption.ImageConverterOption;

            CheckBox chk = sender as CheckBox;

            bool bCheck = chk.Checked;

            string check = string.Empty;

            string strName = chk.Name;
            switch(strName)
            {
                case "m_chkAlpha":
                    {
                        option.ComputeAlpha = bCheck;
                    }
                    break;
                case "m_chkInvert":
                    {
                        option.InvertOutput = bCheck;
                    }
                    break;
                case "m_chkBWThreshold":
                    {
                        option.UseThreshold = bCheck;

                        if (m_chkBWThreshold.Checked == true)
                        {
                            tbThreshold.Enabled = true;
                        }
                        else
                        {
                            tbThreshold.Enabled = false;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs on Validating of the inner TextBox. The switch expects tb.Parent to be the
        /// HyBorderedTextBox and matches on its Name. Text that cannot be parsed is saved as 0; for
        /// example, "1.2.3" saves a total height of 0.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            var option = HyGeneralOptionManager.GetInstance().GeneralOption.ImageConverterOption;

            TextBox tb = sender as TextBox;
            string strText = tb.Text;

            string strName = tb.Parent.Name;
            switch (strName)
            {
                case "tbThreshold":
                    {
                        int nThreshold = 0;
                        int.TryParse(strText, out nThreshold);
                        option.Threshold = nThreshold;
                    }
                    break;
                case "m_TotalHeight":
                    {
                        float fTotalHeight = 0.0f;
                        float.TryParse(strText, out fTotalHeight);
                        option.TotalHeight = fTotalHeight;
                    }
                    break;
                case "m_BaseHeight":
                    {
                        float fBaseHeight = 0.0f;
                        float.TryParse(strText, out fBaseHeight);
                        option.BaseHeight = fBaseHeight;
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns the edge step on or off and enables or disables its controls to match.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            m_bEdgeDetectionEnable = checkBox1.Checked;
            if (checkBox1.Checked == true)
            {
                radioButton1.Enabled = true;
                radioButton2.Enabled = true;
                numericUpDown1.Enabled = true;
                comboBox1.Enabled = true;
                numericUpDown4.Enabled = true;
            }
            else
            {
                radioButton1.Enabled = false;
                radioButton2.Enabled = false;
                numericUpDown1.Enabled = false;
                comboBox1.Enabled = false;
                numericUpDown4.Enabled = false;
            }
        }

        /// <summary>
        /// Both edge radio handlers work out the pair from radioButton1 alone, so whichever one is
        /// clicked the flags stay opposite: add when radioButton1 is checked, subtract otherwise.
        /// </summary>
        private void radioButton1_Click(object sender, EventArgs e)
        {
            if(radioButton1.Checked == true)
            {
                m_bAddOperation = true;
                m_bMinusOperation = false;
            }
            else
            {
                m_bAddOperation = false;
                m_bMinusOperation = true;
            }
        }

        private void radioButton2_Click(object sender, EventArgs e)
        {
            if (radioButton1.Checked == true)
            {
                m_bAddOperation = true;
                m_bMinusOperation = false;
            }
            else
            {
                m_bAddOperation = false;
                m_bMinusOperation = true;
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            m_nEdgeValue = (int)numericUpDown1.Value;
        }

        /// <summary>
        /// The new resolution is used for the divisor at the next conversion; a value of 0 gives
        /// divisor 1.
        /// </summary>
        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            m_nResolution = (double)numericUpDown2.Value;
        }

        /// <summary>
        /// Enables or disables the border controls along with the flag; the style already chosen in
        /// the radios is kept.
        /// </summary>
        private void checkBox2_Click(object sender, EventArgs e)
        {
            if (checkBox2.Checked == true)
            {
                m_bUseBorder = true;
                radioButton3.Enabled = true;
                radioButton4.Enabled = true;
                numericUpDown3.Enabled = true;
            }
            else
            {
                m_bUseBorder = false;
                radioButton3.Enabled = false;
                radioButton4.Enabled = false;
                numericUpDown3.Enabled = false;
            }
        }

        /// <summary>
        /// Like the edge radios, both border handlers read only radioButton3: grow when it is
        /// checked, shink otherwise.
        /// </summary>
        private void radioButton3_Click(object sender, EventArgs e)
        {
            if(radioButton3.Checked == true)
            {
                m_ImageBorderStyle = ImageBorderStyle.grow;
            }
            else
            {
                m_ImageBorderStyle = ImageBorderStyle.shink;
            }
        }

        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
            m_nBorderThickness = (int)numericUpDown3.Value;
        }

        private void radioButton4_Click(object sender, EventArgs e)
        {
            if (radioButton3.Checked == true)
            {
                m_ImageBorderStyle = ImageBorderStyle.grow;
            }
            else
            {
                m_ImageBorderStyle = ImageBorderStyle.shink;
            }
        }

        /// <summary>
        /// Converts the index to an enum member by way of its name. An index outside the enum, such
        /// as -1 with no selection, makes GetName return null, and Enum.Parse then throws.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_algorithm =(EdgeDetectionAlgorithm)Enum.Parse(typeof(EdgeDetectionAlgorithm), 
                Enum.GetName(typeof(EdgeDetectionAlgorithm), comboBox1.SelectedIndex));
        }

        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            m_nEndgeThreshold = (int)numericUpDown4.Value;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes components only when it exists, then lets the Form base release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: builds the controls and nests the edge and border options inside
        /// groupBox1. It sets defaults that match the private fields (edge value 20, edge threshold
        /// 150, border 5, subtract and grow checked) and wires the click, value, load and closing
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            m_TargetImage = new System.Windows.Forms.PictureBox();
            m_chkInvert = new System.Windows.Forms.CheckBox();
            m_chkAlpha = new System.Windows.Forms.CheckBox();
            m_chkBWThreshold = new System.Windows.Forms.CheckBox();
            lblOutputSizeX = new System.Windows.Forms.Label();
            lblOutputSizeY = new System.Windows.Forms.Label();
            m_Status = new System.Windows.Forms.ProgressBar();
            lblTotalHeight = new System.Windows.Forms.Label();
            lblBaseHeight = new System.Windows.Forms.Label();
            lblThreshold = new System.Windows.Forms.Label();
            checkBox1 = new System.Windows.Forms.CheckBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            panel1 = new System.Windows.Forms.Panel();
            numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            radioButton3 = new System.Windows.Forms.RadioButton();
            checkBox2 = new System.Windows.Forms.CheckBox();
            radioButton4 = new System.Windows.Forms.RadioButton();
            groupBox2 = new System.Windows.Forms.GroupBox();
            panel3 = new System.Windows.Forms.Panel();
            numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            label5 = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            label1 = new System.Windows.Forms.Label();
            comboBox1 = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            radioButton1 = new System.Windows.Forms.RadioButton();
            radioButton2 = new System.Windows.Forms.RadioButton();
            numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            label2 = new System.Windows.Forms.Label();
            m_TargetX = new Ralrabex.UIs.UIComponents.HyBorderedTextBox();
            tbThreshold = new Ralrabex.UIs.UIComponents.HyBorderedTextBox();
            m_TargetY = new Ralrabex.UIs.UIComponents.HyBorderedTextBox();
            m_TotalHeight = new Ralrabex.UIs.UIComponents.HyBorderedTextBox();
            m_BaseHeight = new Ralrabex.UIs.UIComponents.HyBorderedTextBox();
            m_ImageConvert_btnConvert = new Ralrabex.UIs.UIComponents.HyImageButton();
            m_ImgConvert_btnOpen = new Ralrabex.UIs.UIComponents.HyImageButton();
            ((System.ComponentModel.ISupportInitialize)m_TargetImage).BeginInit();
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown3).BeginInit();
            groupBox2.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown4).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown2).BeginInit();
            SuspendLayout();
            // 
            // m_TargetImage
            // 
            m_TargetImage.Dock = System.Windows.Forms.DockStyle.Left;
            m_TargetImage.Location = new System.Drawing.Point(0, 0);
            m_TargetImage.Name = "m_TargetImage";
            m_TargetImage.Size = new System.Drawing.Size(370, 365);
            m_TargetImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            m_TargetImage.TabIndex = 0;
            m_TargetImage.TabStop = false;
            // 
            // m_chkInvert
            // 
            m_chkInvert.AutoSize = true;
            m_chkInvert.ForeColor = System.Drawing.Color.White;
            m_chkInvert.Location = new System.Drawing.Point(386, 75);
            m_chkInvert.Name = "m_chkInvert";
            m_chkInvert.Size = new System.Drawing.Size(92, 16);
            m_chkInvert.TabIndex = 28;
            m_chkInvert.Text = "Invert output";
            m_chkInvert.UseVisualStyleBackColor = true;
            m_chkInvert.MouseClick += new System.Windows.Forms.MouseEventHandler(CheckBox_MouseClick);
            // 
            // m_chkAlpha
            // 
            m_chkAlpha.AutoSize = true;
            m_chkAlpha.Checked = true;
            m_chkAlpha.CheckState = System.Windows.Forms.CheckState.Checked;
            m_chkAlpha.ForeColor = System.Drawing.Color.White;
            m_chkAlpha.Location = new System.Drawing.Point(386, 53);
            m_chkAlpha.Name = "m_chkAlpha";
            m_chkAlpha.Size = new System.Drawing.Size(110, 16);
            m_chkAlpha.TabIndex = 27;
            m_chkAlpha.Text = "Compute alpha";
            m_chkAlpha.UseVisualStyleBackColor = true;
            m_chkAlpha.MouseClick += new System.Windows.Forms.MouseEventHandler(CheckBox_MouseClick);
            // 
            // m_chkBWThreshold
            // 
            m_chkBWThreshold.AutoSize = true;
            m_chkBWThreshold.ForeColor = System.Drawing.Color.White;
            m_chkBWThreshold.Location = new System.Drawing.Point(386, 97);
            m_chkBWThreshold.Name = "m_chkBWThreshold";
            m_chkBWThreshold.Size = new System.Drawing.Size(109, 16);
            m_chkBWThreshold.TabIndex = 26;
            m_chkBWThreshold.Text = "B/W Threshold";
            m_chkBWThreshold.UseVisualStyleBackColor = true;
            m_chkBWThreshold.MouseClick += new System.Windows.Forms.MouseEventHandler(CheckBox_MouseClick);
            // 
            // lblOutputSizeX
            // 
            lblOutputSizeX.AutoSize = true;
            lblOutputSizeX.ForeColor = System.Drawing.Color.White;
            lblOutputSizeX.Location = new System.Drawing.Point(386, 120);
            lblOutputSizeX.Name = "lblOutputSizeX";
            lblOutputSizeX.Size = new System.Drawing.Size(90, 12);
            lblOutputSizeX.TabIndex = 31;
            lblOutputSizeX.Text = "Output Size X :";
            // 
            // lblOutputSizeY
            // 
            lblOutputSizeY.AutoSize = true;
            lblOutputSizeY.ForeColor = System.Drawing.Color.White;
            lblOutputSizeY.Location = new System.Drawing.Point(386, 143);
            lblOutputSizeY.Name = "lblOutputSizeY";
            lblOutputSizeY.Size = new System.Drawing.Size(90, 12);
            lblOutputSizeY.TabIndex = 31;
            lblOutputSizeY.Text = "Output Size Y :";
            // 
            // m_Status
            // 
            m_Status.ForeColor = System.Drawing.Color.FromArgb(39, 169, 225);
            m_Status.Location = new System.Drawing.Point(386, 353);
            m_Status.Maximum = 1000;
            m_Status.Name = "m_Status";
            m_Status.Size = new System.Drawing.Size(409, 7);
            m_Status.Step = 5;
            m_Status.TabIndex = 32;
            m_Status.Visible = false;
            // 
            // lblTotalHeight
            // 
            lblTotalHeight.AutoSize = true;
            lblTotalHeight.ForeColor = System.Drawing.Color.White;
            lblTotalHeight.Location = new System.Drawing.Point(386, 192);
            lblTotalHeight.Name = "lblTotalHeight";
            lblTotalHeight.Size = new System.Drawing.Size(79, 12);
            lblTotalHeight.TabIndex = 31;
            lblTotalHeight.Text = "Total height :";
            // 
            // lblBaseHeight
            // 
            lblBaseHeight.AutoSize = true;
            lblBaseHeight.ForeColor = System.Drawing.Color.White;
            lblBaseHeight.Location = new System.Drawing.Point(386, 219);
            lblBaseHeight.Name = "lblBaseHeight";
            lblBaseHeight.Size = new System.Drawing.Size(80, 12);
            lblBaseHeight.TabIndex = 31;
            lblBaseHeight.Text = "Base height :";
            // 
            // lblThreshold
            // 
            lblThreshold.AutoSize = true;
            lblThreshold.ForeColor = System.Drawing.Color.White;
            lblThreshold.Location = new System.Drawing.Point(386, 167);
            lblThreshold.Name = "lblThreshold";
            lblThreshold.Size = new System.Drawing.Size(70, 12);
            lblThreshold.TabIndex = 31;
            lblThreshold.Text = "Threshold :";
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new System.Drawing.Point(20, 16);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(88, 16);
            checkBox1.TabIndex = 34;
            checkBox1.Text = "경계선 강조";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.Click += new System.EventHandler(checkBox1_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(numericUpDown2);
            groupBox1.Controls.Add(label2);
            groupBox1.ForeColor = System.Drawing.Color.White;
            groupBox1.Location = new System.Drawing.Point(553, 5);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(241, 342);
            groupBox1.TabIndex = 35;
            groupBox1.TabStop = false;
            groupBox1.Text = "Advanced Option (Experimental)";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(panel1);
            groupBox3.Controls.Add(radioButton3);
            groupBox3.Controls.Add(checkBox2);
            groupBox3.Controls.Add(radioButton4);
            groupBox3.ForeColor = System.Drawing.Color.White;
            groupBox3.Location = new System.Drawing.Point(5, 234);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(226, 100);
            groupBox3.TabIndex = 44;
            groupBox3.TabStop = false;
            groupBox3.Text = "테두리";
            // 
            // panel1
            // 
            panel1.Controls.Add(numericUpDown3);
            panel1.Controls.Add(label3);
            panel1.Location = new System.Drawing.Point(24, 73);
            panel1.Margin = new System.Windows.Forms.Padding(2);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(196, 25);
            panel1.TabIndex = 44;
            // 
            // numericUpDown3
            // 
            numericUpDown3.Dock = System.Windows.Forms.DockStyle.Left;
            numericUpDown3.Enabled = false;
            numericUpDown3.Location = new System.Drawing.Point(69, 0);
            numericUpDown3.Name = "numericUpDown3";
            numericUpDown3.Size = new System.Drawing.Size(64, 21);
            numericUpDown3.TabIndex = 48;
            numericUpDown3.Value = new decimal(new int[] { 5, 0, 0, 0 });
            numericUpDown3.ValueChanged += new System.EventHandler(numericUpDown3_ValueChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Left;
            label3.Location = new System.Drawing.Point(0, 0);
            label3.Name = "label3";
            label3.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            label3.Size = new System.Drawing.Size(69, 14);
            label3.TabIndex = 46;
            label3.Text = "테두리 두께";
            // 
            // radioButton3
            // 
            radioButton3.AutoSize = true;
            radioButton3.Checked = true;
            radioButton3.Enabled = false;
            radioButton3.Location = new System.Drawing.Point(24, 33);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new System.Drawing.Size(47, 16);
            radioButton3.TabIndex = 41;
            radioButton3.TabStop = true;
            radioButton3.Text = "확장";
            radioButton3.UseVisualStyleBackColor = true;
            radioButton3.Click += new System.EventHandler(radioButton3_Click);
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Location = new System.Drawing.Point(24, 15);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new System.Drawing.Size(88, 16);
            checkBox2.TabIndex = 40;
            checkBox2.Text = "테두리 추가";
            checkBox2.UseVisualStyleBackColor = true;
            checkBox2.Click += new System.EventHandler(checkBox2_Click);
            // 
            // radioButton4
            // 
            radioButton4.AutoSize = true;
            radioButton4.Enabled = false;
            radioButton4.Location = new System.Drawing.Point(24, 53);
            radioButton4.Name = "radioButton4";
            radioButton4.Size = new System.Drawing.Size(47, 16);
            radioButton4.TabIndex = 41;
            radioButton4.Text = "침식";
            radioButton4.UseVisualStyleBackColor = true;
            radioButton4.Click += new System.EventHandler(radioButton4_Click);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(panel3);
            groupBox2.Controls.Add(panel2);
            groupBox2.Controls.Add(comboBox1);
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(radioButton1);
            groupBox2.Controls.Add(checkBox1);
            groupBox2.Controls.Add(radioButton2);
            groupBox2.ForeColor = System.Drawing.Color.White;
            groupBox2.Location = new System.Drawing.Point(5, 55);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(226, 173);
            groupBox2.TabIndex = 36;
            groupBox2.TabStop = false;
            groupBox2.Text = "경계선";
            // 
            // panel3
            // 
            panel3.Controls.Add(numericUpDown4);
            panel3.Controls.Add(label5);
            panel3.Location = new System.Drawing.Point(20, 101);
            panel3.Margin = new System.Windows.Forms.Padding(2);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(201, 21);
            panel3.TabIndex = 44;
            // 
            // numericUpDown4
            // 
            numericUpDown4.Dock = System.Windows.Forms.DockStyle.Left;
            numericUpDown4.Enabled = false;
            numericUpDown4.Location = new System.Drawing.Point(41, 0);
            numericUpDown4.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericUpDown4.Name = "numericUpDown4";
            numericUpDown4.Size = new System.Drawing.Size(49, 21);
            numericUpDown4.TabIndex = 44;
            numericUpDown4.Value = new decimal(new int[] { 150, 0, 0, 0 });
            numericUpDown4.ValueChanged += new System.EventHandler(numericUpDown4_ValueChanged);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Left;
            label5.Location = new System.Drawing.Point(0, 0);
            label5.Name = "label5";
            label5.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            label5.Size = new System.Drawing.Size(41, 14);
            label5.TabIndex = 43;
            label5.Text = "임계값";
            // 
            // panel2
            // 
            panel2.Controls.Add(numericUpDown1);
            panel2.Controls.Add(label1);
            panel2.Location = new System.Drawing.Point(20, 76);
            panel2.Margin = new System.Windows.Forms.Padding(2);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(201, 22);
            panel2.TabIndex = 43;
            // 
            // numericUpDown1
            // 
            numericUpDown1.Dock = System.Windows.Forms.DockStyle.Left;
            numericUpDown1.Enabled = false;
            numericUpDown1.Location = new System.Drawing.Point(41, 0);
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new System.Drawing.Size(41, 21);
            numericUpDown1.TabIndex = 41;
            numericUpDown1.Value = new decimal(new int[] { 20, 0, 0, 0 });
            numericUpDown1.ValueChanged += new System.EventHandler(numericUpDown1_ValueChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Left;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            label1.Size = new System.Drawing.Size(41, 14);
            label1.TabIndex = 39;
            label1.Text = "적용값";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox1.Enabled = false;
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] { "Laplacian 3x3", "Laplacian 5x5", "Laplacian Of Gaussian", "Laplacian 3x3 Of Gaussian3x3", "Laplacian 3x3 Of Gaussian5x5", "Laplacian 5x5 Of Gaussian3x3", "Laplacian 5x5 Of Gaussian5x5", "Sobel 3x3", "Prewitt 3x3", "Kirsch" });
            comboBox1.Location = new System.Drawing.Point(19, 145);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(143, 20);
            comboBox1.TabIndex = 41;
            comboBox1.SelectedIndexChanged += new System.EventHandler(comboBox1_SelectedIndexChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(17, 129);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(57, 12);
            label4.TabIndex = 40;
            label4.Text = "경계 검출";
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Enabled = false;
            radioButton1.Location = new System.Drawing.Point(20, 36);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(87, 16);
            radioButton1.TabIndex = 39;
            radioButton1.Text = "경계 올리기";
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.Click += new System.EventHandler(radioButton1_Click);
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Checked = true;
            radioButton2.Enabled = false;
            radioButton2.Location = new System.Drawing.Point(20, 57);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(87, 16);
            radioButton2.TabIndex = 39;
            radioButton2.TabStop = true;
            radioButton2.Text = "경계 낮추기";
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.Click += new System.EventHandler(radioButton2_Click);
            // 
            // numericUpDown2
            // 
            numericUpDown2.DecimalPlaces = 1;
            numericUpDown2.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            numericUpDown2.Location = new System.Drawing.Point(73, 21);
            numericUpDown2.Name = "numericUpDown2";
            numericUpDown2.Size = new System.Drawing.Size(64, 21);
            numericUpDown2.TabIndex = 38;
            numericUpDown2.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            numericUpDown2.ValueChanged += new System.EventHandler(numericUpDown2_ValueChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 26);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(64, 12);
            label2.TabIndex = 37;
            label2.Text = "Resolution";
            // 
            // m_TargetX
            // 
            m_TargetX.BorderColor = System.Drawing.Color.FromArgb(128, 129, 132);
            m_TargetX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            m_TargetX.FocusedAlaways = false;
            m_TargetX.FocusedBorderColor = System.Drawing.Color.FromArgb(128, 129, 132);
            m_TargetX.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_TargetX.Location = new System.Drawing.Point(478, 118);
            m_TargetX.Name = "m_TargetX";
            m_TargetX.Padding = new System.Windows.Forms.Padding(2);
            m_TargetX.Size = new System.Drawing.Size(64, 20);
            m_TargetX.TabIndex = 33;
            m_TargetX.TextValue = "";
            // 
            // tbThreshold
            // 
            tbThreshold.BorderColor = System.Drawing.Color.FromArgb(128, 129, 132);
            tbThreshold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbThreshold.FocusedAlaways = false;
            tbThreshold.FocusedBorderColor = System.Drawing.Color.FromArgb(128, 129, 132);
            tbThreshold.Location = new System.Drawing.Point(478, 164);
            tbThreshold.Name = "tbThreshold";
            tbThreshold.Padding = new System.Windows.Forms.Padding(2);
            tbThreshold.Size = new System.Drawing.Size(64, 20);
            tbThreshold.TabIndex = 33;
            tbThreshold.TextValue = "79";
            // 
            // m_TargetY
            // 
            m_TargetY.BorderColor = System.Drawing.Color.FromArgb(128, 129, 132);
            m_TargetY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            m_TargetY.FocusedAlaways = false;
            m_TargetY.FocusedBorderColor = System.Drawing.Color.FromArgb(128, 129, 132);
            m_TargetY.Location = new System.Drawing.Point(478, 140);
            m_TargetY.Name = "m_TargetY";
            m_TargetY.Padding = new System.Windows.Forms.Padding(2);
            m_TargetY.Size = new System.Drawing.Size(64, 20);
            m_TargetY.TabIndex = 33;
            m_TargetY.TextValue = "";
            // 
            // m_TotalHeight
            // 
            m_TotalHeight.BorderColor = System.Drawing.Color.FromArgb(128, 129, 132);
            m_TotalHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            m_TotalHeight.FocusedAlaways = false;
            m_TotalHeight.FocusedBorderColor = System.Drawing.Color.FromArgb(128, 129, 132);
            m_TotalHeight.Location = new System.Drawing.Point(478, 189);
            m_TotalHeight.Name = "m_TotalHeight";
            m_TotalHeight.Padding = new System.Windows.Forms.Padding(2);
            m_TotalHeight.Size = new System.Drawing.Size(64, 20);
            m_TotalHeight.TabIndex = 33;
            m_TotalHeight.TextValue = "1.7";
            // 
            // m_BaseHeight
            // 
            m_BaseHeight.BorderColor = System.Drawing.Color.FromArgb(128, 129, 132);
            m_BaseHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            m_BaseHeight.FocusedAlaways = false;
            m_BaseHeight.FocusedBorderColor = System.Drawing.Color.FromArgb(128, 129, 132);
            m_BaseHeight.Location = new System.Drawing.Point(478, 215);
            m_BaseHeight.Name = "m_BaseHeight";
            m_BaseHeight.Padding = new System.Windows.Forms.Padding(2);
            m_BaseHeight.Size = new System.Drawing.Size(64, 20);
            m_BaseHeight.TabIndex = 33;
            m_BaseHeight.TextValue = "0.5";
            // 
            // m_ImageConvert_btnConvert
            // 
            m_ImageConvert_btnConvert.BackColor = System.Drawing.Color.Transparent;
            m_ImageConvert_btnConvert.DialogResult = System.Windows.Forms.DialogResult.None;
            m_ImageConvert_btnConvert.Image = null;
            m_ImageConvert_btnConvert.Location = new System.Drawing.Point(385, 258);
            m_ImageConvert_btnConvert.Name = "m_ImageConvert_btnConvert";
            m_ImageConvert_btnConvert.Selected = false;
            m_ImageConvert_btnConvert.Size = new System.Drawing.Size(156, 20);
            m_ImageConvert_btnConvert.TabIndex = 1;
            m_ImageConvert_btnConvert.Text = null;
            m_ImageConvert_btnConvert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            m_ImageConvert_btnConvert.ToggleButton = false;
            m_ImageConvert_btnConvert.Click += new System.EventHandler(ConvertImageButtonClicked);
            // 
            // m_ImgConvert_btnOpen
            // 
            m_ImgConvert_btnOpen.BackColor = System.Drawing.Color.Transparent;
            m_ImgConvert_btnOpen.DialogResult = System.Windows.Forms.DialogResult.None;
            m_ImgConvert_btnOpen.Image = null;
            m_ImgConvert_btnOpen.Location = new System.Drawing.Point(385, 12);
            m_ImgConvert_btnOpen.Name = "m_ImgConvert_btnOpen";
            m_ImgConvert_btnOpen.Selected = false;
            m_ImgConvert_btnOpen.Size = new System.Drawing.Size(157, 20);
            m_ImgConvert_btnOpen.TabIndex = 1;
            m_ImgConvert_btnOpen.Text = null;
            m_ImgConvert_btnOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            m_ImgConvert_btnOpen.ToggleButton = false;
            m_ImgConvert_btnOpen.Click += new System.EventHandler(OnLoadImage);
            // 
            // HyFrmImageConvert
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(64, 64, 65);
            ClientSize = new System.Drawing.Size(800, 365);
            Controls.Add(groupBox1);
            Controls.Add(m_TargetX);
            Controls.Add(tbThreshold);
            Controls.Add(m_TargetY);
            Controls.Add(m_TotalHeight);
            Controls.Add(m_BaseHeight);
            Controls.Add(m_Status);
            Controls.Add(lblBaseHeight);
            Controls.Add(lblThreshold);
            Controls.Add(lblTotalHeight);
            Controls.Add(lblOutputSizeY);
            Controls.Add(lblOutputSizeX);
            Controls.Add(m_chkInvert);
            Controls.Add(m_chkAlpha);
            Controls.Add(m_chkBWThreshold);
            Controls.Add(m_ImageConvert_btnConvert);
            Controls.Add(m_ImgConvert_btnOpen);
            Controls.Add(m_TargetImage);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "HyFrmImageConvert";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Image 3D Converter";
            TopMost = true;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(HyFrmImageConvert_FormClosing);
            Load += new System.EventHandler(OnFormLoad);
            VisibleChanged += new System.EventHandler(HyFrmImageConvert_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)m_TargetImage).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown3).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown4).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
        #endregion

        #region Private Variable
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the loaded picture and, during conversion, each stage's working bitmap;
        /// CreateSTLFile reads whatever it holds last.
        /// </summary>
        private System.Windows.Forms.PictureBox m_TargetImage;
        internal System.Windows.Forms.CheckBox m_chkInvert;
        internal System.Windows.Forms.CheckBox m_chkAlpha;
        internal System.Windows.Forms.CheckBox m_chkBWThreshold;
        internal System.Windows.Forms.Label lblOutputSizeX;
        internal System.Windows.Forms.Label lblOutputSizeY;
        private System.Windows.Forms.ProgressBar m_Status;
        internal System.Windows.Forms.Label lblTotalHeight;
        internal System.Windows.Forms.Label lblBaseHeight;
        private HyBorderedTextBox m_BaseHeight;
        private HyBorderedTextBox m_TotalHeight;
        private HyBorderedTextBox m_TargetY;
        /// <summary>
        /// Output width in model units; multiplied by the divisor, it also gives the working width
        /// in pixels.
        /// </summary>
        private HyBorderedTextBox m_TargetX;
        internal System.Windows.Forms.Label lblThreshold;
        private HyBorderedTextBox tbThreshold;
        private HyImageButton m_ImgConvert_btnOpen;
        private HyImageButton m_ImageConvert_btnConvert;
        private CheckBox checkBox1;
        private GroupBox groupBox1;
        /// <summary>
        /// Resolution control; its handler sets m_nResolution.
        /// </summary>
        private NumericUpDown numericUpDown2;
        private Label label2;
        private GroupBox groupBox2;
        private Label label1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private NumericUpDown numericUpDown1;
        private Label label4;
        private Panel panel1;
        private RadioButton radioButton4;
        private RadioButton radioButton3;
        private Panel panel2;
        private CheckBox checkBox2;
        private GroupBox groupBox3;
        private Panel panel3;
        private Label label3;
        private Label label5;
        private NumericUpDown numericUpDown3;
        private NumericUpDown numericUpDown4;
        /// <summary>
        /// Edge algorithm list, in EdgeDetectionAlgorithm order.
        /// </summary>
        private ComboBox comboBox1;
        #endregion
    }
}
