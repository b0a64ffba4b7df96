/*
 * A temporary text message drawn on the 2D screen surface. ShowMessage sets the text and, for a
 * positive duration, starts a WinForms timer. On its tick, Disappear either animates the text past
 * a screen edge and removes it from its parent when the motion ends, or removes it at once for
 * other effects. The timer is disposed after its tick, before a restart and in the finalizer.
 */
using System;

namespace Ralrabex.Engine3D.Model3D._3DUI
{
    public class Hy3DFlyerText : Hy3DText
    {
        /// <summary>
        /// The timer lives only while a timed message is pending, and it is null otherwise.
        /// </summary>
        System.Windows.Forms.Timer mTimer;
        // after this time, this text is disappered
        int mDisappearTime = 3000;
        DisplayLocation mLoc;
        public Hy3DFlyerText(Object context, String name = "flyer_text") : base(context, name)
        {
            Use2DScreen = true;
            UseDrawOnGLSurface = true;
        }

        ~Hy3DFlyerText()
        {
            DisposeTimer();
        }

        AnimationEffect mDisappearEffect = AnimationEffect.MOVE_TOP;

        public System.Drawing.Rectangle ScreenRect
        {
            get
            {
                // A Context that is not a Hy3DControl makes this cast throw. A null Context yields
                // an empty rectangle.
                Hy3DControl context = (Hy3DControl)(Context);
                if (context != null)
                    return context.ScreenRect;
                return new System.Drawing.Rectangle();
            }
        }

        public DisplayLocation MyLocation
        {
            get
            {
                return mLoc;
            }
            set
            {
                mLoc = value;
            }
        }

        void DisposeTimer()
        {
            if (mTimer != null)
            {
                mTimer.Dispose();
                mTimer = null;
            }
        }

        void Destroy()
        {
            // The text is removed only when it has a parent, and the control is then invalidated
            // so the next paint omits it.
            Hy3DModel parent = (Hy3DModel)Parent;
            if (parent != null)
            {
                parent.RemoveChild(this);
                Hy3DControl context = (Hy3DControl)Context;
                context.Invalidate(false);
            }
        }

        bool EndAction(Object sender, Hy3DEventArg e)
        {
            Destroy();
            return false;
        }

        public void Disappear(AnimationEffect effect)
        {
            System.Drawing.Rectangle screen = this.ScreenRect;
            // The target lies one font size plus 50 px beyond the edge. For MOVE_TOP it is y =
            // screen.Top + FontSize + 50.
            int margin = 50;
            if (effect == AnimationEffect.MOVE_TOP)
            {
                MoveToPosition(Position.X, screen.Top + FontSize + margin, 0.0F, true);
            }
            else if (effect == AnimationEffect.MOVE_BOTTOM)
            {
                MoveToPosition(Position.X, screen.Bottom - FontSize - margin, 0.0F, true);
            }
            else if (effect == AnimationEffect.MOVE_LEFT)
            {
                // The left target is -FontSize - 50, fixed and independent of the screen
                // rectangle.
                MoveToPosition(-FontSize - margin, Position.Y, 0.0F, true);
            }
            else if (effect == AnimationEffect.MOVE_RIGHT)
            {
                MoveToPosition(screen.Right + FontSize + margin, Position.Y, 0.0F, true);
            }
            else
            {
                this.Destroy();
            }
            // Animated exits remove the text when motion ends; NO_MOVE was already destroyed above,
            // so no handler is attached.
            if (effect != AnimationEffect.NO_MOVE)
            {
                EventMotionEnd += EndAction;
            }

            // Invalidating starts the repaint that shows the motion or the removal.
            Hy3DControl context = (Hy3DControl)Context;
            context.Invalidate(false);
        }

        void StartMsgTimer()
        {
            // Any earlier timer is dropped first, so a new timed message restarts the countdown
            // instead of adding a second tick.
            DisposeTimer();
            mTimer = new System.Windows.Forms.Timer();
            mTimer.Interval = mDisappearTime;
            mTimer.Tick += DisposeMsg;
            mTimer.Start();

        }

        void DisposeMsg(Object sender, EventArgs e)
        {
            // The timer is disposed right after the first tick, so each timed message disappears
            // only once.
            Disappear(mDisappearEffect);
            DisposeTimer();
        }

        // displayed end, they are disappeared
        public void ShowMessage(String message, int displayedTime = 0, AnimationEffect effect = AnimationEffect.MOVE_TOP)
        {
            this.Text = message;

            // A duration of 0 (the default) or less leaves the message on screen and ignores the
            // effect.
            if (displayedTime > 0)
            {
                // if process is time-out, message is disappear.
                this.mDisappearTime = displayedTime;
                this.mDisappearEffect = effect;
                this.StartMsgTimer();
            }

        }

    }
}
