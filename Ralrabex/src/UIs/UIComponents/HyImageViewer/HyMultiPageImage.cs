/*
 * Wraps a possibly multi-page bitmap, keeping the source image and a separate display copy of its
 * selected frame. The Image setter, SetPage and GetBitmap each dispose the old copy and build a
 * new one from the source, so turns made by Rotate on the previous copy are not carried over,
 * while the rotation field keeps its last value. Both bitmaps are owned here: assigning a new
 * Image disposes the previous source, and Dispose releases both.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Ralrabex.UIs.UIComponents.HyImageViewer
{
    public class HyMultiPageImage
    {
        public HyMultiPageImage(Bitmap image)
        {
            Image = image;
            currentPage = 0;
        }

        public int Rotation
        {
            get
            {
                return this.rotation;
            }
        }

        public Bitmap Image
        {
            get
            {
                return image;
            }
            set
            {
                if (this.image != null)
                {
                    this.image.Dispose();
                    this.image = null;
                }
                this.image = value;
                currentPage = 0;
                if (this.bmp != null)
                {
                    this.bmp.Dispose();
                    this.bmp = null;
                }
                // Any Page bitmap a caller still holds from before this assignment has just been
                // disposed and must not be used.
                this.bmp = new Bitmap(this.image);
            }
        }

        public Bitmap Page
        {
            get
            {
                // Rebuilds the display copy lazily when none exists, as after Dispose cleared it.
                if (this.bmp == null)
                {
                    this.bmp = new Bitmap(this.image);
                }
                return this.bmp;
            }
        }

        public void Rotate(int rotation)
        {
            // Angles other than 0, 90, 180 and 270 are ignored and leave both the field and the
            // bitmap untouched. Turns apply to the current copy, so two calls of Rotate(90) leave
            // it turned 180 degrees while Rotation reads 90; Rotate(0) only records the value.
            if ((rotation == 90) || (rotation == 180) || (rotation == 270) || (rotation == 0))
            {
                this.rotation = rotation;
                if (rotation == 90)
                {
                    this.bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
                else if (rotation == 180)
                {
                    this.bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
                else if (rotation == 270)
                {
                    this.bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
            }
        }

        public void SetPage(int pageNumber)
        {
            if (this.image != null)
            {
                // Ignores requests for the page already shown or outside 0 to frameCount-1; with a
                // three-page image, SetPage(3) does nothing because 3 > 3 is false.
                if (currentPage != pageNumber && this.image.GetFrameCount(FrameDimension.Page) > pageNumber && pageNumber >= 0)
                {
                    currentPage = pageNumber;
                    this.image.SelectActiveFrame(FrameDimension.Page, pageNumber);

                    if (this.bmp != null)
                    {
                        this.bmp.Dispose();
                        this.bmp = null;
                    }

                    // The frame has to be selected before this copy, since the new Bitmap is taken
                    // from the source's active frame.
                    this.bmp = new Bitmap(this.image);
                }
            }
        }

        /// <summary>
        /// Performs the same page switch as SetPage, but also returns the display copy; on an
        /// ignored request it returns the current copy unchanged. The returned bitmap stays owned
        /// here and is disposed on the next page change.
        /// </summary>
        public Bitmap GetBitmap(int pageNumber)
        {
            if (this.image == null) return null;

            if (currentPage != pageNumber && this.image.GetFrameCount(FrameDimension.Page) > pageNumber && pageNumber >= 0)
            {
                currentPage = pageNumber;
                this.image.SelectActiveFrame(FrameDimension.Page, pageNumber);

                if (this.bmp != null)
                {
                    this.bmp.Dispose();
                    this.bmp = null;
                }

                this.bmp = new Bitmap(this.image);
            }
            return bmp;
        }

        public void Dispose()
        {
            if (this.Image != null)
            {
                this.image.Dispose();
                this.image = null;
            }

            if (this.bmp != null)
            {
                this.bmp.Dispose();
                this.bmp = null;
            }
        }

        #region BUND VARIABLE

        int rotation;             // 회전각
        int currentPage;          // 현재 페이지 위치
        Bitmap image;            // 이미지 원본
        Bitmap bmp;              // 화면 출력용 
        #endregion
    }
}
