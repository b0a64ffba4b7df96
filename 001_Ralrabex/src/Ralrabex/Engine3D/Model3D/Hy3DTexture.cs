/*
 * Wraps a System.Drawing bitmap as an OpenGL 2D texture and defers all GL work to the render
 * thread. SetBitmap, SetImage and UpdatePixels only record a dirty level. Realize then locks the
 * bitmap, deletes and regenerates the texture on Create, uploads the pixels and unlocks.
 * SetMagMinFilter only stores the filters, and Bind applies them once the texture is bound. The
 * blending flag picks whether the texture environment modulates or replaces the fragment color.
 */
using System;
using OpenTK.Graphics.OpenGL;
using System.Drawing.Imaging;
using System.Drawing;
using PixelFormat = OpenTK.Graphics.OpenGL.PixelFormat;

namespace Ralrabex.Engine3D.Model3D
{
    public class Hy3DTexture : Hy3DObj
    {
        /// <summary>
        /// Owned by this texture: SetBitmap disposes it when a new bitmap replaces it.
        /// </summary>
        private Bitmap mBitmap;

        /// <summary>
        /// Zero means no GL texture exists; IsReady, Release and DrawImageOnTexture all test for
        /// it.
        /// </summary>
        private uint mTexId;
        private bool mUseBlending;
        /// <summary>
        /// Create makes the next Realize generate a new texture, Update only re-uploads pixels into
        /// the existing one, and None makes Realize do nothing.
        /// </summary>
        private DIRTY_LEVEL mDirty;
        /// <summary>
        /// When true, the stored filters are pushed to GL on the next Bind, which then clears the
        /// flag.
        /// </summary>
        private bool mDirtyOption;
        private SCALE_FILTER mMagFilter;
        /// <summary>
        /// Records that SetMagMinFilter was called at least once, so Realize knows to reapply the
        /// filters after recreating the texture.
        /// </summary>
        private bool mFilterSet;
        private SCALE_FILTER mMinFilter;

        public Hy3DTexture(String name = "texture")
            : base(name, "unknown_obj")
        {
        }
        /// <summary>
        /// Needs the GL context current; resetting the id to zero makes a second call do nothing.
        /// </summary>
        public void Release()
        {
            if (mTexId != 0)
            {
                GL.DeleteTextures(1, ref mTexId);
                mTexId = 0;
            }
        }

        public bool UseBlending
        {
            set { mUseBlending = value; }
            get { return mUseBlending; }
        }
        DIRTY_LEVEL Dirty
        {
            get { return mDirty; }
            set { mDirty = value; }
        }
        bool DirtyOption
        {
            get { return mDirtyOption; }
            set { mDirtyOption = value; }
        }

        public void SetBitmap(Bitmap bmp)
        {
            // A null bitmap is ignored, which keeps both the current bitmap and its dirty state.
            if (bmp == null)
            {
                return;
            }
            if (mBitmap != null)
            {
                mBitmap.Dispose();
            }
            mBitmap = bmp;
            // Create rather than Update, because the new bitmap may have a different size and
            // needs a fresh TexImage2D.
            Dirty = DIRTY_LEVEL.Create;
        }

        public Bitmap Bitmap
        {
            get { return mBitmap; }
        }


        public int BitmapWidth
        {
            get
            {
                return mBitmap != null ? mBitmap.Width : 0;
            }
        }

        public int BitmapHeight
        {
            get
            {
                return mBitmap != null ? mBitmap.Height : 0;
            }
        }
        public void UpdatePixels(IntPtr pixels)
        {
            // mBitmap shares same memory...
            Dirty = DIRTY_LEVEL.Update;
        }

        public void SetImage(Image image)
        {
            // The new Bitmap is a separate object owned by this texture, so the caller keeps
            // ownership of the image it passed.
            SetBitmap(new Bitmap(image));
        }

        void _SetTexEnv(bool useBlending)
        {
            // Modulate multiplies the texel by the incoming fragment color, so vertex color and
            // alpha take effect; Replace shows the texel alone.
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, useBlending ? (int)TextureEnvMode.Modulate : (int)TextureEnvMode.Replace);
        }

        /// <summary>
        /// Acts on whatever is bound to Texture2D, which is why Bind binds before calling it; any
        /// value other than LINEAR maps to Nearest.
        /// </summary>
        public void _SetMagMinFilter(SCALE_FILTER mag, SCALE_FILTER min)
        {
            int magf = (int)TextureMagFilter.Nearest;
            int minf = (int)TextureMinFilter.Nearest;
            if (mag == SCALE_FILTER.SCALE_FILTER_LINEAR)
            {
                magf = (int)TextureMagFilter.Linear;
            }
            if (min == SCALE_FILTER.SCALE_FILTER_LINEAR)
            {
                minf = (int)TextureMinFilter.Linear;
            }
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, magf);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, minf);
        }
        public void SetMagMinFilter(SCALE_FILTER mag, SCALE_FILTER min)
        {
            mMagFilter = mag;
            mMinFilter = min;
            mFilterSet = true;
            DirtyOption = true;
        }
        /// <summary>
        /// Locks the whole bitmap read-only in its own pixel format; the caller must call
        /// UnlockBits, as Realize does after uploading.
        /// </summary>
        public static BitmapData _GetBitmapData(Bitmap bmp)
        {
            BitmapData bmpData = new BitmapData();
            bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                ImageLockMode.ReadOnly, bmp.PixelFormat, bmpData);
            return bmpData;
        }
        /// <summary>
        /// Returns 0 if GL generates no id. Otherwise the texture is left bound with repeat
        /// wrapping, linear filters and RGBA internal storage.
        /// </summary>
        uint CreateTexture(int width, int height, System.Drawing.Imaging.PixelFormat colorFormat, IntPtr pData)
        {
            uint texId;
            GL.GenTextures(1, out texId);
            if (texId == 0)
            {
                return 0;
            }
            GL.BindTexture(TextureTarget.Texture2D, texId);

            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.Repeat);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.Repeat);

            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);

            // GDI+ stores pixels blue-first, so for example Format24bppRgb is uploaded as Bgr.
            PixelFormat texColorFormat = _GetGlPixelFormat(colorFormat);

            // Only mip level 0 is defined, which matches min filters that are limited to Linear or
            // Nearest.
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba,
                width, height, 0, texColorFormat, PixelType.UnsignedByte, pData);

            // Modulate is chosen only when blending is on and the source has an alpha-capable
            // four-channel layout.
            _SetTexEnv(mUseBlending && (texColorFormat == PixelFormat.Rgba || texColorFormat == PixelFormat.Bgra));

            return texId;
        }
        /// <summary>
        /// Overwrites mTexId without deleting any earlier texture, so Realize releases first;
        /// without a bitmap it returns false.
        /// </summary>
        public bool MakeTexture(BitmapData bmpBits)
        {
            if (mBitmap != null)
            {
                Bitmap bmp = mBitmap;
                mTexId = CreateTexture(bmp.Width, bmp.Height, bmp.PixelFormat, bmpBits.Scan0);
                return mTexId != 0;
            }
            return false;
        }

        // Call Render thread only
        public void Realize()
        {
            if (Dirty != DIRTY_LEVEL.None)
            {
                Bitmap bmp = mBitmap;
                // The lock is held across both the create and update steps and released only after
                // the upload.
                BitmapData bmpData = _GetBitmapData(bmp);
                if (Dirty == DIRTY_LEVEL.Create)
                {
                    if (mTexId > 0)
                    {
                        Release();
                    }
                    MakeTexture(bmpData);
                    // A new texture starts with the default filters, so the chosen ones are
                    // applied again on the next Bind.
                    if (mFilterSet)
                        DirtyOption = true;
                }
                // Also runs after a Create, so both paths end with the same full-image sub-upload
                // from the locked data.
                UpdateTexture(bmpData);
                Dirty = DIRTY_LEVEL.None;
                bmp.UnlockBits(bmpData);
            }
        }

        void ApplyOption()
        {
            _SetMagMinFilter(mMagFilter, mMinFilter);
        }
        /// <summary>
        /// Unlisted formats fall back to Rgb.
        /// </summary>
        static PixelFormat _GetGlPixelFormat(System.Drawing.Imaging.PixelFormat colorFormat)
        {
            PixelFormat texColorFormat = PixelFormat.Rgb;
            if (colorFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb)
            {
                texColorFormat = PixelFormat.Bgr;
            }
            else if (colorFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb
                || colorFormat == System.Drawing.Imaging.PixelFormat.Format32bppRgb)
            {
                texColorFormat = PixelFormat.Bgra;
            }
            return texColorFormat;
        }
        public bool IsReady()
        {
            return mTexId != 0;
        }
        static void _BindTexture(uint texId)
        {
            GL.Enable(EnableCap.Texture2D);

            GL.BindTexture(TextureTarget.Texture2D, texId);
        }
        public void Bind()
        {
            // If mTexId is still 0, this binds the default texture.
            _BindTexture(mTexId);

            if (DirtyOption)
            {
                ApplyOption();
                DirtyOption = false;
            }
        }
        /// <summary>
        /// Leaves nothing bound and fixed-function texturing switched off.
        /// </summary>
        public static void _UnBindTexture()
        {
            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, 0);
            _DisableTexture();
        }
        public static void _DisableTexture()
        {
            GL.Disable(EnableCap.Texture2D);
        }
        public void Disable()
        {
            _DisableTexture();
        }
        /// <summary>
        /// Leaves texturing disabled afterwards, so Realize does not leave Texture2D enabled; Bind
        /// turns it back on.
        /// </summary>
        static void DrawImageOnTexture(uint texId, int x, int y, int w, int h, PixelFormat pixelFormat, IntPtr pixels)
        {
            if (texId == 0)
            {
                return;
            }
            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, texId);
            GL.TexSubImage2D(TextureTarget.Texture2D, 0, x, y, w, h, pixelFormat, PixelType.UnsignedByte, pixels);
            _DisableTexture();
        }
        void UpdateTexture(BitmapData bmpBits)
        {
            if (Bitmap != null)
            {
                // Uses the locked data's format, which LockBits set to the bitmap's own format.
                DrawImageOnTexture(mTexId, 0, 0, mBitmap.Width, mBitmap.Height, _GetGlPixelFormat(bmpBits.PixelFormat), bmpBits.Scan0);
            }
        }
    }
}
