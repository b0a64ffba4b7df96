/*
 * Shows a 2D label panel in normalised screen coordinates: a text child over a background quad
 * whose right edge slants. The Width and Height setters only mark the size dirty, and Draw
 * rebuilds the background before the next draw. Reposition scales the model by 2 / screen size so
 * one pixel becomes one unit and the screen spans -1 to 1. It then pins the panel to the top-left.
 */
using Velvovik.WinFormsUI.Profile;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    /// <summary>
    ///  2d사인물 표시하는 Class
    ///  * Sign Panel은 2D형태이다.
    ///    이에 대한 처리는 3차원 좌표계 모델 파일을 읽어 이를 키우거나 확대 등 조절을 통해 표시해 주엇으나,
    ///    3차원 형태에 X,Y축 조절의 정확도에 따른 Sign Panel의 영역을 표시해주는 단계에 지연현상, 
    ///    Sign Panel의 Text에 대한 영역주변에 노이즈현상, 
    ///    자동 Min Max에 대한 時 조정등 이에 따른 불편함이 뒤따름으로 최종 2D로 변경.
    /// </summary>
    public class Hy3DSignPost : Hy3DModel
    {
        private string ID_SIGN_TEXT = "sign_text";
        private string ID_BG_PANEL = "bg_post_panel";
        private float mWidth = 250;
        private float mHeight = 40;

        /// <summary>
        /// Set when Width or Height changes and cleared in Draw after UpdateSize rebuilds the
        /// background.
        /// </summary>
        private bool mSizeDirty;

        /// <summary>
        ///  constructor
        /// </summary>
        public Hy3DSignPost(object context, string name = "")
            : base(context, name, 0xFFFFFFFF)
        {
            Make();
            // Called once with null arguments for the initial placement; the signature also fits
            // an event handler returning false.
            Reposition(null, null);
        }

        public float Width
        {
            get { return mWidth; }
            set
            {
                mWidth = value;
                mSizeDirty = true;
            }
        }

        public float Height
        {
            get { return mHeight; }
            set
            {
                mHeight = value;
                mSizeDirty = true;
            }
        }

        private void Make()
        {
            Hy3DColor color = new Hy3DColor(0.7f, 0.7f, 0.7f, 1f);

            mSizeDirty = true;

            Hy3DText text = new Hy3DText(Context, ID_SIGN_TEXT);
            text.BgColor = color;
            text.FontSize = 12;
            text.Bold = true;
            text.UseDrawOnGLSurface = true;
            text.FontColor = new Hy3DColor(0, 0, 0, 1);
            text.MeshVerticalAlign = ALIGN.CENTER;

            text.Text = "";
            text.Texture.SetMagMinFilter(SCALE_FILTER.Linear, SCALE_FILTER.Linear);

            // 5-pixel left margin; y is half the text height, so the text centres on the panel's
            // middle line.
            text.Position.Set(5, text.Height / 2, 0);
            text.Mesh.UseNoHiding = true;

            AddChild(text);

            Hy3DModel bg_model = new Hy3DModel(Context, ID_BG_PANEL);
            bg_model.SetColor(color);
            bg_model.Mesh.UseNoHiding = true;
            bg_model.Mesh.UseDrawingTwoSides = true;
            bg_model.Mesh.ReceiveLight = false;
            bg_model.Mesh.UseDepthTest = false;
            AddChild(bg_model);
        }
        private void UpdateSize()
        {
            float halfH = Height / 2.0f;
            // The left edge spans the full height. The bottom-right corner is pulled in by half
            // the height, giving a slanted right edge; for 250 × 40 the bottom right is at x 230
            // and the top right at x 250.
            float[] vertices =
            {
                0,halfH,0,
                0,-halfH,0,
                Width-Height * 0.5f,-halfH,0,
                Width,halfH,0,
            };

            // Two triangles, 0-1-3 and 3-1-2, fill the quad.
            uint[] indice =
            {
                0,1,3,3,1,2
            };

            Hy3DModel bg_model = (Hy3DModel)GetChild(ID_BG_PANEL);
            bg_model.Mesh.DrawMode = BeginMode.Triangles;
            bg_model.Mesh.SetVertices(vertices);
            bg_model.Mesh.SetIndices(indice);
            bg_model.Mesh.MakeNormal();

        }
        /// <summary>
        /// set text
        /// </summary>
        /// <param name="txt">txt String</param>
        public void SetText(string txt)
        {
            Hy3DText text = (Hy3DText)GetChild(ID_SIGN_TEXT);
            if (null != text)
            {
                // Text width limit of Width minus 20; at the default 250 that is 230.
                text.LimitSize = (int)Width - 20;
                text.Text = txt;

                // A zero height means no bitmap exists yet, so MakeBitmap is forced here for the
                // position below to use the real text height.
                if (text.Height == 0)
                {
                    text.MakeBitmap();
                }
                text.Position.Set(5, text.Height / 2, 0);
                ((Hy3DControl)Context).Invalidate(false);
            }
        }

        public bool Reposition(object sender, Hy3DEventArg e)
        {
            Hy3DControl cx = (Hy3DControl)mContext;

            // Converts pixels to normalised units: on a 1000-pixel-wide screen one pixel becomes
            // 0.002, so the full width spans 2.
            RHVector3 scale = new RHVector3(2f / cx.ScreenWidth, 2f / cx.ScreenHeight, 1f);

            Scale.Set(scale);

            // In pixels, x is the left screen edge and y puts the panel's centre half its height
            // (plus one pixel) below the top. For a 600-pixel screen and height 40 that is 281,
            // which becomes about 0.937 after scaling.
            Position.Set(-cx.ScreenWidth / 2, (cx.ScreenHeight - mHeight) / 2 + 1, 0);

            Position.MulInternal(scale);
            return false;
        }

        public override void Draw(bool pickingMode = false)
        {
            // The background is rebuilt lazily, at most once per draw, however many size changes
            // happened before.
            if (mSizeDirty)
            {
                UpdateSize();
                mSizeDirty = false;
            }
            base.Draw(pickingMode);
        }
    }
}
