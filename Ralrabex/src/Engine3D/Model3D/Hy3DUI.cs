using System;
using OpenTK.Graphics.OpenGL;
using System.Drawing;
using System.Drawing.Imaging;
#if !SMARTPHONE
using System.Drawing.Drawing2D;
using OpenTK;
#endif
using PixelFormat = OpenTK.Graphics.OpenGL.PixelFormat;

namespace Ralrabex.Engine3D.Model3D
{
    public class Hy3DUI : Hy3DModel
    {
        public Hy3DUI(object context, String name = "3DUI")
            : base(context, name, 0)
        {

            UseFixedSize = true;
            UseBillboard = true;
            Mesh.UseNoHiding = true;
            Mesh.UseTexture = true;

            // マウスオンでハイライト
            EventHighlight += new Hy3DEventHandler(MouseOver);

            // Btnとして反応
            EventClick += new Hy3DEventHandler(BtnClick);
            EventBtnDown += new Hy3DEventHandler(BtnDown);
        }

        public bool Enable
        {
            get { return mEnable; }
            set { mEnable = value; }
        }

        protected virtual void UpdateState()
        {
        }
        public UIState State
        {
            get { return mState; }
            set
            {
                mState = value;
                UpdateState();
            }
        }
        protected bool UseOwnPlane
        {
            get { return mUseOwnPlane; }
            set
            {
                mUseOwnPlane = value;
            }
        }

        public bool UseAsToggleBtn
        {
            get { return mUseAsToggleBtn; }
            set { mUseAsToggleBtn = value; }
        }
        public float Width
        {
            get { return mWidth; }
        }
        public float Height
        {
            get { return mHeight; }
        }

        private bool DirtyMeshAligh
        {
            get { return mDirtyMeshAligh; }
            set { mDirtyMeshAligh = value; }
        }
        public virtual ALIGN MeshVerticalAlign
        {
            get { return mMeshVerticalAlign; }
            set
            {
                mMeshVerticalAlign = value;
                DirtyMeshAligh = true;
            }
        }
        public virtual ALIGN MeshHorizontalAlign
        {
            get { return mMeshHorizontalAlign; }
            set
            {
                mMeshHorizontalAlign = value;
                DirtyMeshAligh = true;
            }
        }



        public bool UseDrawOnGLSurface
        {
            get { return mDrawOnGLSurface; }
            set { mDrawOnGLSurface = value; }
        }

        /**
         * 
         *  Use2DScreen = false (default)
         *  Positionの奥行き成分を使って描く。
         * 
         * Use2DScreen = true
         *  GLViewportで指定した左上が原点で、
         *  ピクセル単位で描く。
         **/
        public bool Use2DScreen
        {
            get { return mUse2DScreen; }
            set { mUse2DScreen = value; }
        }
        public void UpdatePlane(float width, float height)
        {
            mWidth = width;
            mHeight = height;

            /*
             *  |-- w/2--|
             *  03 ____ 23
             *  | |   | |
             *  |-|---| |
             *  | |---| |
             *  |_|___|_|
             *  01       12
             * 
             **/

            float w_2 = width / 2;
            float h_2 = height / 2;

            float[] uv = new float[]
            {
                0f, 0f,
                0f, 1f,
                1f, 0f,
                1f, 0f,
                0f, 1f,
                1f, 1f,
            };


            float left;
            float right;

            float top;
            float bottom;

            if (MeshVerticalAlign == ALIGN.TOP)
            {
                top = 0;
                bottom = -height;
            }
            else if (MeshVerticalAlign == ALIGN.BOTTOM)
            {
                top = height;
                bottom = 0;
            }
            else
            {
                top = h_2;
                bottom = -h_2;
            }

            if (MeshHorizontalAlign == ALIGN.LEFT)
            {
                left = 0;
                right = width;
            }
            else if (MeshHorizontalAlign == ALIGN.RIGHT)
            {
                left = -width;
                right = 0;
            }
            else
            {
                left = -w_2;
                right = w_2;
            }

            float[] verts = new float[]
            {
                left, top, 0,
                left, bottom, 0,
                right, top, 0,
                right, top, 0,
                left, bottom, 0,
                right, bottom, 0
            };

            Mesh.SetTexCoords(uv);
            Mesh.SetVertices(verts);
            Mesh.MakeNormal();
        }

        public override void Paint(bool pickingMode)
        {
            if (DirtyMeshAligh)
            {
                if (UseOwnPlane)
                    UpdatePlane(Width, Height);
                DirtyMeshAligh = false;
            }

            Bitmap bmp = Texture.Bitmap;

            if (UseDrawOnGLSurface && bmp != null)
            {
                GL.DepthRange(0, 0);

                GL.Enable(EnableCap.DepthTest);
                GL.Enable(EnableCap.Blend);
                GL.Enable(EnableCap.AlphaTest);

                GL.AlphaFunc(AlphaFunction.Greater, 0.1f);

                Bitmap DpsBmp = bmp;
                System.Drawing.Imaging.BitmapData bmdDps =
                    Hy3DTexture._GetBitmapData(DpsBmp);

                GL.PixelZoom(1, -1);

                if (Use2DScreen)
                {
                    GL.WindowPos2(Position.X, Position.Y);
                }
                else
                {
                    GL.RasterPos3(Position.X, Position.Y, Position.Z);
                }
                GL.PixelStore(PixelStoreParameter.PackLsbFirst, 1);
                GL.DrawPixels(DpsBmp.Width, DpsBmp.Height, PixelFormat.Bgra, PixelType.UnsignedByte, bmdDps.Scan0);
                GL.PixelStore(PixelStoreParameter.PackAlignment, 0);

                DpsBmp.UnlockBits(bmdDps);

                GL.Disable(EnableCap.Blend);

                GL.DepthRange(0, 1);

                return;
            }

            base.Paint(pickingMode);
        }

        public override void Draw(bool pickingMode = false)
        {
            if (UseDrawOnGLSurface)
            {
                // UIは Transformがプロジェクション行列
                DrawNode(pickingMode);
            }
            else
            {
                base.Draw(pickingMode);
            }
        }

        private bool MouseOver(Object sender, Hy3DEventArg e)
        {
            if ((bool)e.arg)
            {
                mPrevState = State;
                State = UIState.MOUSEOVER;
            }
            else
            {
                State = Enable ? UIState.NORMAL : UIState.NORMAL_DISABLE;
            }

            return false;
        }


        private bool BtnDown(Object sender, Hy3DEventArg e)
        {
            if (State != UIState.HIGHLIGHT)
            {
                mPrevState = State;
                State = UIState.HIGHLIGHT;

            }

            return false;
        }

        private bool BtnClick(Object sender, Hy3DEventArg e)
        {
            if (UseAsToggleBtn)
            {
                Enable = !Enable;
                e.arg = Enable;

                if (EventEnable != null)
                    EventEnable(this, e);
            }

            return false;
        }


        public event Hy3DEventHandler EventEnable;


        private ALIGN mMeshVerticalAlign = ALIGN.CENTER;
        private ALIGN mMeshHorizontalAlign = ALIGN.CENTER;
        private bool mDirtyMeshAligh = true;
        private bool mUseOwnPlane = true;

        private UIState mState = UIState.NORMAL;
        private UIState mPrevState = UIState.NORMAL;


        private bool mDrawOnGLSurface;
        protected float mWidth;
        protected float mHeight;
        private bool mUse2DScreen;
        private bool mEnable;
        private bool mUseAsToggleBtn;
    }
}
