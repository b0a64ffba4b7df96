/*
 * Builds a fixed-size bitmap holding a source image scaled to fit and centred on a filled
 * background, so the unused strip forms letterbox bars.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace ElreVan
{
    static class GalleDex
    {
        #region Image
        public static Bitmap GetScaledBitmapWithLetterBox(Image srcImage, int nWidth, int nHeight, Color BackColor)
        {
            int nSrcWidth = srcImage.Width;
            int nSrcHeight = srcImage.Height;
            Bitmap bmPhoto = new Bitmap(nWidth, nHeight);
            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;
            grPhoto.SmoothingMode = SmoothingMode.HighQuality;
            grPhoto.PixelOffsetMode = PixelOffsetMode.HighQuality;
            grPhoto.CompositingQuality = CompositingQuality.HighQuality;
            double dblWidthScale = ((double)nWidth) / ((double)nSrcWidth);
            double dblHeightScale = ((double)nHeight) / ((double)nSrcHeight);
            // Takes the smaller ratio so the whole image fits. A 400x200 source into 100x100 gives
            // ratios 0.25 and 0.5, so 0.25 is used and the image is drawn at 100x50 at (0, 25).
            double dblSrcScale = ((dblWidthScale < dblHeightScale) ? dblWidthScale : dblHeightScale);
            int nDestHeight = Convert.ToInt32(nSrcHeight * dblSrcScale);
            int nDestWidth = Convert.ToInt32(nSrcWidth * dblSrcScale);
            int nDestX = Convert.ToInt32(((double)(nWidth - (nSrcWidth * dblSrcScale))) / 2);
            int nDestY = Convert.ToInt32(((double)(nHeight - (nSrcHeight * dblSrcScale))) / 2);
            // Clearing first paints the bars; the image is then drawn over the centre.
            grPhoto.Clear(BackColor);
            grPhoto.DrawImage(srcImage, nDestX, nDestY, nDestWidth, nDestHeight);

            return (Bitmap)bmPhoto;
        }
        #endregion
    }
}
