using System.Drawing;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// One slice image of an image-based job: its size and format, its index among the slices,
    /// where its data and outline stand in the file (-1: no outline), and the data itself, raw and
    /// as bitmaps.
    /// </summary>
    public class HyImageInformation
    {
        public int Width;
        public int Height;
        public HyImageFormat Format;
        public int Index;
        public int Location = -1;
        public int OutlineLocation = -1;
        public int Size;
        public int OutlineSize;

        public byte[] DataBuff;
        public byte[] OutlineBuff;
        public Bitmap BitmapBuff;
        public Bitmap OutlineBitmapBuff;
    }
}
