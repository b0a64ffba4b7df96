/*
 * Places on-screen text messages as children of this model inside the OpenGL control's visible
 * rectangle. ShowMessage creates a flyer text keyed by a fixed prefix plus the message text. It
 * starts the text at a given position, or by default near the left-top corner, then moves it to
 * the anchor that GetLocation computes for its DisplayLocation. ChangeMessage and DeleteMessage
 * find the message again by that key. PrintText keeps one separate text child under a fixed id for
 * placement at given coordinates, and Resize re-runs the anchor calculation for each flyer child.
 * ShowMessage, ChangeMessage, DeleteMessage and PrintText end by invalidating the control so it
 * redraws.
 */
using System.Drawing;
using Ralrabex.Engine3D.Model3D._3DUI;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// 화면에 메시지를 출력하기 위한 class.
    /// </summary>
    public class Hy3DMessage : Hy3DModel
    {
        /// <summary>
        /// Prefix joined with the message text to form a message child's id, so the same text
        /// cannot be shown twice at once.
        /// </summary>
        const string ID_MSGTEXT = "msgtext";
        static uint mCnt;
        /// <summary>
        /// Fixed id of the single text child that every PrintText call reuses.
        /// </summary>
        const string ID_PRINTTEXT = "print_text";
        //----------------------
        // 상수 정의
        //----------------------
        /// <summary>
        /// 메시지 출력위치의 마진.
        /// </summary>
        const int mMargin = 30;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="context"></param>
        /// <param name="name"></param>
        public Hy3DMessage(object context, string name)
            : base(context, name, 0)
        {
        }

        /// <summary>
        /// 메시지 출력위치에 따른 위치 정보 반환.
        /// </summary>
        /// <param name="loc">위치정보.</param>
        /// <returns></returns>
        private RHVector3 GetLocation(DisplayLocation loc)
        {
            Rectangle rtScreen;// 해당 opengl window의 가시영역.

            // Anchors are computed from the control's current visible rectangle, so a call made
            // after a resize gets positions for the new size.
            rtScreen = ((Hy3DControl)Context).ScreenRect;
            RHVector3 position = new RHVector3(0f, 0f, 0f);
            int nMargin = mMargin;

            // Each edge anchor sits mMargin pixels inside its edge horizontally; with Left 0 and
            // Right 800, LEFT gives x 30, RIGHT gives x 770 and the center cases give x 400. A
            // value matched by no case returns the origin (0, 0, 0).
            switch (loc)
            {
                case DisplayLocation.LEFT_TOP:
                    position.Set(rtScreen.Left + nMargin, rtScreen.Top - nMargin, 0);
                    break;
                case DisplayLocation.RIGHT_TOP:
                    position.Set(rtScreen.Right - nMargin, rtScreen.Top - nMargin, 0);
                    break;
                case DisplayLocation.CENTER_TOP:
                    position.Set((rtScreen.Left + rtScreen.Right) / 2, rtScreen.Top - nMargin, 0);
                    break;

                case DisplayLocation.LEFT:
                    position.Set(rtScreen.Left + nMargin, (rtScreen.Bottom + rtScreen.Top) / 2, 0);
                    break;
                case DisplayLocation.RIGHT:
                    position.Set(rtScreen.Right - nMargin, (rtScreen.Bottom + rtScreen.Top) / 2, 0);
                    break;
                case DisplayLocation.CENTER:
                    position.Set((rtScreen.Left + rtScreen.Right) / 2, (rtScreen.Bottom + rtScreen.Top) / 2, 0);
                    break;

                case DisplayLocation.LEFT_BOTTOM:
                    position.Set(rtScreen.Left + nMargin, rtScreen.Bottom + nMargin, 0);
                    break;
                case DisplayLocation.RIGHT_BOTTOM:
                    position.Set(rtScreen.Right - nMargin, rtScreen.Bottom + nMargin, 0);
                    break;
                case DisplayLocation.CENTER_BOTTOM:
                    position.Set((rtScreen.Left + rtScreen.Right) / 2, rtScreen.Bottom + nMargin, 0);
                    break;
            }

            return position;
        }

        /// <summary>
        /// 메시지 출력.
        /// </summary>
        /// <param name="msg">출력할 메시지.</param>
        /// <param name="loc">위치.</param>
        /// <param name="displayedTime">Default 로 주어진 시간 동안만 출력.</param>
        /// <param name="useAnimation">출력시 애니메이션 사용 여부.</param>
        /// <param name="startLocation">시작위치. default 이면 left_top.</param>
        /// <returns>Message 의 ID 를 반환함.</returns>
        public string ShowMessage(string msg, DisplayLocation loc, int displayedTime = 0, bool useAnimation = true, RHVector3 startLocation = null)
        {
            string strMessage = ID_MSGTEXT + msg;

            // A child with the same id means this text is already shown; the empty string tells
            // the caller that nothing new was created.
            if (GetChild(strMessage) != null)
            {
                return "";
            }

            mCnt++;
            Hy3DFlyerText txt = new Hy3DFlyerText(Context, strMessage);
            txt.FontSize = 20;
            // Default start is the left-top anchor's y plus 100, with x forced to 30 whatever the
            // rectangle's left edge is.
            if (startLocation == null)
            {
                startLocation = GetLocation(DisplayLocation.LEFT_TOP);
                startLocation.X = 30;
                startLocation.Y += 100;
            }
            // The start position is copied into the text's own Position, so the caller's vector is
            // not the one that gets moved.
            txt.Position.Set(startLocation);
            AddChild(txt);
            txt.ShowMessage(msg, displayedTime, AnimationEffect.MOVE_TOP);
            // MyLocation must be set before UpdateLocation, which reads it to pick the target
            // anchor; with useAnimation the text travels there from the start position.
            txt.MyLocation = loc;
            UpdateLocation(txt, useAnimation);
            ((Hy3DControl)Context).Invalidate(false);

            return strMessage;
        }

        /// <summary>
        /// 메시지 변경.
        /// </summary>
        /// <param name="id">변경대상 id.</param>
        /// <param name="msg">대체 메시지.</param>
        public void ChangeMessage(string id, string msg)
        {
            Hy3DFlyerText txt = (Hy3DFlyerText)GetChild(id);
            if (IsMyChild(txt))
            {
                txt.Text = msg;
                ((Hy3DControl)Context).Invalidate(false);
            }
        }

        /// <summary>
        /// 메세지 삭제.
        /// </summary>
        /// <param name="id">삭제대상 id.</param>
        public void DeleteMessage(string id)
        {
            Hy3DFlyerText txt = (Hy3DFlyerText)GetChild(id);
            if (IsMyChild(txt))
            {
                // The message leaves through the flyer's disappear animation rather than being
                // removed from the children here.
                txt.Disappear(AnimationEffect.MOVE_TOP);
                ((Hy3DControl)Context).Invalidate(false);
            }
        }

        /// <summary>
        /// 메시지 모두 지움.
        /// </summary>
        public void ClearAllMessage()
        {
            RemoveAllChild();
        }

        /// <summary>
        /// Message 의 위치를 갱신.
        /// </summary>
        /// <param name="txt">위치를 갱신할 텍스트</param>
        private void UpdateLocation(Hy3DFlyerText txt, bool useAnimation = false)
        {
            RHVector3 loc = GetLocation(txt.MyLocation);

            // For the center anchors, the anchor marks the middle of the text, so half the width
            // is taken off x; a width of 200 at center x 400 starts the text at 300.
            if ((txt.MyLocation == DisplayLocation.CENTER) ||
                (txt.MyLocation == DisplayLocation.CENTER_BOTTOM) ||
                (txt.MyLocation == DisplayLocation.CENTER_TOP))
            {
                loc.X -= txt.Width / 2f;
            }

            txt.MoveToPosition(loc.X, loc.Y, loc.Z, useAnimation);
        }

        /// <summary>
        /// 화면 위치를 지정해서 텍스트 출력.
        /// </summary>
        /// <param name="text">출력 텍스트.</param>
        /// <param name="x">x 값.</param>
        /// <param name="y">y 값.</param>
        /// <param name="fontSize">폰트 크기.</param>
        public void PrintText(string text, int x = 0, int y = 0, int fontSize = 20)
        {
            string id = ID_PRINTTEXT;

            Hy3DText txt = (Hy3DText)GetChild(id);
            // Created and set up for 2D drawing on the GL surface only on the first call; later
            // calls just move it and replace its text.
            if (txt == null)
            {
                txt = new Hy3DText(Context, id);
                txt.UseDrawOnGLSurface = true;
                txt.Use2DScreen = true;
                AddChild(txt);
            }
            txt.Position.Set(x, y, 0);
            txt.Text = text;
            // The font size is assigned only when it differs from the current one.
            if (fontSize != txt.FontSize)
            {
                txt.FontSize = fontSize;
            }

            ((Hy3DControl)Context).Invalidate(false);
        }

        /// <summary>
        /// 화면에 출력한 Text 를 삭제.
        /// </summary>
        public void RemovePrintText()
        {
            RemoveChild(GetChild(ID_PRINTTEXT));
        }

        /// <summary>
        /// 창이 리사이즈 되었을 때의 처리.
        /// </summary>
        public void Resize()
        {
            Hy3DControl context = (Hy3DControl)Context;

            if (context != null)
            {
                // Only Hy3DFlyerText children are repositioned, and without animation, since
                // UpdateLocation's useAnimation defaults to false.
                for (int i = 0; i < ChildCount; i++)
                {
                    if (GetChildByIndex(i) is Hy3DFlyerText)
                    {
                        UpdateLocation((Hy3DFlyerText)GetChildByIndex(i));
                    }
                }
            }
        }
    }
}
