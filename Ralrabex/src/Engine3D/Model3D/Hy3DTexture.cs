/*
 * Wraps a System.Drawing bitmap as an OpenGL 2D texture and puts off all GL work until Realize is
 * called. SetBitmap, SetImage and UpdatePixels only record the bitmap and a dirty level. Realize
 * then locks the bitmap's pixels, builds a new texture object when needed, uploads the pixels and
 * clears the level. Filter choices are stored and applied by Bind, because GL texture parameters
 * act on whichever texture is bound. Realize and Bind need a current GL context.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using OpenTK.Graphics.OpenGL;
using PixelFormat = OpenTK.Graphics.OpenGL.PixelFormat;

namespace Ralrabex.Engine3D.Model3D
{
    public class Hy3DTexture : Hy3DObj
    {

        public Hy3DTexture(String name = "texture")
            : base(name, "unknown_obj")
        {
        }


        public void Release()
        {
            // Id 0 means no texture. Zeroing it after deletion lets Release be called again
            // harmlessly.
            if (mTexId != 0)
            {
                GL.DeleteTextures(1, ref mTexId);
                mTexId = 0;
            }
        }

        public bool UseBlending
        {
            get { return mUseBlending; }
            set { mUseBlending = value; }
        }

        private DIRTY_LEVEL Dirty
        {
            get { return mDirty; }
            set { mDirty = value; }
        }
        private bool DirtyOption
        {
            get { return mDirtyOption; }
            set { mDirtyOption = value; }
        }

        /// <summary>
        /// A null bitmap is ignored and the old one is kept. Otherwise the texture takes ownership:
        /// a later SetBitmap disposes this bitmap. Setting the level to Create makes the next
        /// Realize rebuild the texture.
        /// </summary>
        public void SetBitmap(System.Drawing.Bitmap bmp)
        {
            if (bmp == null)
                return;

            if (mBitmap != null)
                mBitmap.Dispose();

            mBitmap = bmp;

            Dirty = DIRTY_LEVEL.Create;
        }

        public System.Drawing.Bitmap Bitmap
        {
            get { return mBitmap; }
        }

        public int BitmapWidth
        {
            get 
            {
                if (mBitmap != null)
                    return mBitmap.Width;
                return 0;
            }
        }

        public int BitmapHeight
        {
            get
            {
                if (mBitmap != null)
                    return mBitmap.Height;
                return 0;
            }
        }

        /// <summary>
        /// Update makes the next Realize upload the current bitmap into the existing texture
        /// without recreating it.
        /// </summary>
        public void UpdatePixels(IntPtr pixels)
        {
            Dirty = DIRTY_LEVEL.Update;
        }

        /// <summary>
        /// デバイスからテクスチャを作成が必要
        /// </summary>
        /// <param name="image"></param>
        public void SetImage(System.Drawing.Image image)
        {
            // Copies the image into a new Bitmap so that the texture owns its own bitmap.
            SetBitmap(new System.Drawing.Bitmap(image));
        }

        /// <summary>
        /// Modulate multiplies the texture colour by the fragment colour, so alpha can take part in
        /// blending. Replace uses the texture colour as it is.
        /// </summary>
        private void _SetTexEnv(bool useBlending)
        {
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, useBlending ? (int)OpenTK.Graphics.OpenGL.TextureEnvMode.Modulate : (int)OpenTK.Graphics.OpenGL.TextureEnvMode.Replace);
        }

        /// <summary>
        /// Acts on the currently bound texture. Any value other than Linear becomes Nearest.
        /// </summary>
        public void _SetMagMinFilter(SCALE_FILTER mag, SCALE_FILTER min)
        {
            Int32 magOption = (Int32)TextureMagFilter.Nearest;
            Int32 minOption = (Int32)TextureMinFilter.Nearest;

            if (mag == SCALE_FILTER.Linear)
                magOption = (Int32)TextureMagFilter.Linear;

            if (min == SCALE_FILTER.Linear)
                minOption = (Int32)TextureMinFilter.Linear;

            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (Int32)magOption);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (Int32)minOption);
        }

        /// <summary>
        /// Only records the filters. GL state changes in Bind, so this can be called before the
        /// texture exists.
        /// </summary>
        public void SetMagMinFilter(SCALE_FILTER mag, SCALE_FILTER min)
        {
            mMagFilter = mag;
            mMinFilter = min;
            mFilterSet = true;
            DirtyOption = true;
        }

        /// <summary>
        /// Locks the whole image read-only in its own pixel format. The caller must pass the result
        /// to UnlockBits.
        /// </summary>
        public static System.Drawing.Imaging.BitmapData _GetBitmapData(System.Drawing.Bitmap bmp)
        {
            BitmapData bmpBits = new BitmapData();
            bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, bmp.PixelFormat, bmpBits);
            return bmpBits;
        }
        /// <summary>
        /// Returns 0 if GenTextures gives no name. The internal format is always Rgba. The texture
        /// is left bound afterwards.
        /// </summary>
        private uint CreateTexture(int width, int height, System.Drawing.Imaging.PixelFormat colorFormat, IntPtr pData)
        {
            uint result = 0;
            GL.GenTextures(1, out result);
            if (result == 0)
                return 0;
            GL.BindTexture(TextureTarget.Texture2D, result);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (Int32)TextureWrapMode.Repeat);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (Int32)TextureWrapMode.Repeat);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (Int32)TextureMagFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (Int32)TextureMinFilter.Linear);
            // The source format decides the upload layout and whether blending mode is used.
            PixelFormat format = _GetGlPixelFormat(colorFormat);
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, width, height, 0, format, PixelType.UnsignedByte, pData);

            // useBlendingを使わないと透明部分が期待通りの動きをしない
            _SetTexEnv(UseBlending && (format == PixelFormat.Rgba || format == PixelFormat.Bgra));

            return result;
        }

        /// <summary>
        /// Sizes the texture to mBitmap and passes a zero pointer, so storage is allocated empty
        /// and filled later by UpdateTexture. Returns false if there is no bitmap or creation
        /// failed.
        /// </summary>
        public bool MakeTexture(BitmapData bmpBits)
        {
            if (mBitmap != null)
            {
                Bitmap bmp = mBitmap;
                mTexId = CreateTexture(bmp.Width, bmp.Height, bmp.PixelFormat, (IntPtr)0);
                return (mTexId != 0);
            }
            return false;
        }

        /// <summary>
        /// Example: after SetBitmap the level is Create. Realize locks the bitmap, deletes the old
        /// id, creates a texture, flags the filters, uploads, sets None and unlocks. After
        /// UpdatePixels only the upload runs.
        /// </summary>
        public void Realize()
        {
            if (Dirty != DIRTY_LEVEL.None)
            {
                Bitmap bmp = mBitmap;

                BitmapData bmpBits = _GetBitmapData(bmp);

                if (Dirty == DIRTY_LEVEL.Create)
                {
                    if (mTexId > 0)
                        Release();
                    MakeTexture(bmpBits);
                    // A new texture starts with the default filters, so the chosen ones must be
                    // applied again on the next Bind.
                    if (mFilterSet)
                        DirtyOption = true;
                }

                // Runs for both levels; after Create it fills the empty storage.
                UpdateTexture(bmpBits);

                Dirty = DIRTY_LEVEL.None;

                // Scan0 is valid only while locked, so unlocking waits until after the upload.
                bmp.UnlockBits(bmpBits);
            }
        }

        private void ApplyOption()
        {
            _SetMagMinFilter(mMagFilter, mMinFilter);
        }


        /// <summary>
        /// GDI+ stores bytes blue first. Format24bppRgb maps to Bgr, and both 32bpp formats map to
        /// Bgra. Any other format falls back to Rgb.
        /// </summary>
        private static PixelFormat _GetGlPixelFormat(System.Drawing.Imaging.PixelFormat colorFormat)
        {
            PixelFormat result = PixelFormat.Rgb;
            if (colorFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb)
            {
                result = PixelFormat.Bgr;
            }
            else if (colorFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb
                || colorFormat == System.Drawing.Imaging.PixelFormat.Format32bppRgb)
            {
                result = PixelFormat.Bgra;
            }

            return result;
        }

        /// <summary>
        /// Becomes true after a Realize that created a texture successfully.
        /// </summary>
        public bool IsReady()
        {
            return mTexId > 0;
        }

        private static void _BindTexture(uint texId)
        {
            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, texId);
        }
        /// <summary>
        /// Filters are applied after binding because TexParameter targets the bound texture.
        /// </summary>
        public void Bind()
        {
            _BindTexture(mTexId);
            if (DirtyOption)
            {
                ApplyOption();
                DirtyOption = false;
            }
        }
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
        /// An id of 0 is skipped. Texturing is disabled afterwards, so Bind is needed again before
        /// drawing.
        /// </summary>
        private static void DrawImageOnTexture(uint texId, int x, int y, int w, int h, PixelFormat pixelFormat, IntPtr pixels)
        {
            if (texId == 0)
                return;

            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, texId);
            GL.TexSubImage2D(TextureTarget.Texture2D, 0, x, y, w, h, pixelFormat, PixelType.UnsignedByte, pixels);
            _DisableTexture();
        }

        /// <summary>
        /// Uploads the whole bitmap at the origin, using the locked data's pixel format.
        /// </summary>
        private void UpdateTexture(BitmapData bmpBits)
        {
            if (Bitmap != null)
            {
                DrawImageOnTexture(mTexId, 0, 0, mBitmap.Width, mBitmap.Height, _GetGlPixelFormat(bmpBits.PixelFormat), bmpBits.Scan0);
            }
        }


        private Bitmap mBitmap;
        /// <summary>
        /// GL texture name; 0 means none.
        /// </summary>
        private uint mTexId;
        private bool mUseBlending;
        /// <summary>
        /// None, Update or Create; Realize reads it and resets it to None.
        /// </summary>
        private DIRTY_LEVEL mDirty;
        /// <summary>
        /// True while the stored filters still have to be applied on the next Bind.
        /// </summary>
        private bool mDirtyOption;
        /// <summary>
        /// Set once filters have been chosen, so that Realize re-flags them for each new texture.
        /// </summary>
        private bool mFilterSet;

        private SCALE_FILTER mMagFilter;
        private SCALE_FILTER mMinFilter;

    }
}
