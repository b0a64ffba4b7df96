using System;
using System.Drawing;
using System.Drawing.Text;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// A text label: the text is drawn with GDI+ into a bitmap that becomes the texture of a UI
    /// plane of the same pixel size. Changing the text or its style redraws the bitmap. LimitSize,
    /// when positive, is the widest the text may be in pixels; longer lines wrap.
    /// </summary>
    public class Hy3DText : Hy3DUI
    {
        private string mText = "";
        private int mFontSize = 10;
        private bool mBold = false;
        private int mLimitSize = 0;
        private Hy3DColor mFontColor = new Hy3DColor(1f, 1f, 1f, 1f);
        private Hy3DColor mBgColor = null;
        protected StringAlignment mAlignment = StringAlignment.Near;
        protected int mPadding = 0;

        public Hy3DText(object context, string name = "text")
            : base(context, name)
        {
            Pickable = false;
        }

        public string Text
        {
            get { return mText; }
            set
            {
                if (mText == value)
                    return;
                mText = value ?? "";
                MakeBitmap();
            }
        }

        public int FontSize
        {
            get { return mFontSize; }
            set { mFontSize = value; MakeBitmap(); }
        }

        public bool Bold
        {
            get { return mBold; }
            set { mBold = value; MakeBitmap(); }
        }

        public int LimitSize
        {
            get { return mLimitSize; }
            set { mLimitSize = value; MakeBitmap(); }
        }

        public Hy3DColor FontColor
        {
            get { return mFontColor; }
            set { mFontColor = value; MakeBitmap(); }
        }

        /// <summary>Fill behind the text; null leaves it transparent.</summary>
        public Hy3DColor BgColor
        {
            get { return mBgColor; }
            set { mBgColor = value; MakeBitmap(); }
        }

        /// <summary>Draws the text into a new bitmap and sizes the plane to it.</summary>
        public virtual void MakeBitmap()
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(1, mFontSize), mBold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = mAlignment;
                SizeF size;
                using (Bitmap probe = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(probe))
                {
                    size = mLimitSize > 0
                        ? g.MeasureString(mText, font, mLimitSize, format)
                        : g.MeasureString(mText, font, new PointF(0, 0), format);
                }
                int w = Math.Max(1, (int)Math.Ceiling(size.Width) + 2 * mPadding);
                int h = Math.Max(1, (int)Math.Ceiling(size.Height) + 2 * mPadding);
                if (mText.Length == 0)
                    w = h = 1;

                Bitmap bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(bmp))
                using (Brush brush = new SolidBrush(mFontColor.AsColor()))
                {
                    g.Clear(mBgColor != null ? mBgColor.AsColor() : Color.Transparent);
                    g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                    g.DrawString(mText, font, brush, new RectangleF(mPadding, mPadding, w - 2 * mPadding, h - 2 * mPadding), format);
                }
                SetTextureBitmap(bmp);
                UpdatePlane(w, h);
            }
        }
    }
}
