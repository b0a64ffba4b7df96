/*
 * Animates a position from a start to a destination over Duration milliseconds of
 * Environment.TickCount, easing the progress through HyCurveSolver's default curve. MoveToPos
 * starts a motion and resets the clock. Run must then be called repeatedly; each call computes
 * elapsed progress, moves the position, raises MotionNotiEvent, and returns false once the
 * destination is reached. The nested MotionVector holds the start, destination and current points.
 */
using Ralrabex.Engine3D.Model3D;
using System;
namespace Ralrabex.Engine3D.MotionSystem
{
    public class HyMotionSystem
    {
        private long mSaveTime;
        private bool m_Run;
        private HyCurveSolver mCurveSolver = new HyCurveSolver();
        private MotionVector mPos = new MotionVector();
        public double mCurT;
        private bool m_NeedToEnd;

        public object Tag { get; set; }
        public HyMotionSystem()
        {
            m_Run = false;
            Duration = 700;
            TakeTime();
        }

        private void TakeTime()
        {
            // Masking with Int32.MaxValue clears the sign bit, keeping the tick value
            // non-negative.
            mSaveTime = System.Environment.TickCount & Int32.MaxValue;
        }

        public bool Run()
        {
            Int64 passedt = (System.Environment.TickCount & Int32.MaxValue) - mSaveTime;
            float f = 0;
            // A zero Duration finishes on the first call. Example: 350 ms into a 700 ms motion, f
            // is 0.5, and the curve's Y at 0.5 sets the blend.
            if (Duration == 0)
            {
                f = 1.0f;
            }
            else
            {
                f = (float)passedt / (float)Duration;
            }

            mCurT = f;


            if (f < 1.0f && !m_NeedToEnd)
            {
                float interPolater = mCurveSolver.getYValueOfCurve(f);
                mPos.interpolate(interPolater);
                m_Run = true;
            }
            else
            {
                // Past the end, or when MoveToPos forces an end, the position snaps to the
                // destination and both flags reset.
                mPos.interpolate(1.0f);
                mCurT = 1.0;
                m_Run = false;
                m_NeedToEnd = false;
            }

            // The event fires on every call, including the final one with bRun false.
            if (MotionNotiEvent != null)
            {
                this.MotionNotiEvent(this, mPos.get().X, mPos.get().Y, mPos.get().Z, m_Run);
            }

            return m_Run;
        }

        public void MoveToPos(float x, float y, float z)
        {
            // A running motion is first finished at its old destination, so the new motion starts
            // from there. IsRun stays false until the next Run call.
            if(m_Run == true)
            {
                m_NeedToEnd = true;
                Run();
            }
            mPos.moveTo(x, y, z);
            TakeTime();
        }

        public void SetPos(float x,float y, float z)
        {
            mPos.Set(x, y, z);
        }

        public RHVector3 GetPos()
        {
            return mPos.get();
        }

        public RHVector3 GetDestPos()
        {
            return mPos.GetDest();
        }

        public RHVector3 GetStartPos()
        {
            return mPos.GetStart();
        }

        public long Duration { get; set; }
        public bool IsRun { get { return m_Run; } }

        public double GetCurT()
        {
            return mCurT;
        }

        public delegate void HyMotionNoti(object sender, float dwX, float dwY, float dwZ, bool bRun);
        public event HyMotionNoti MotionNotiEvent;

        private class MotionVector
        {
            public RHVector3 mStartPos = new RHVector3();
            public RHVector3 mDestPos = new RHVector3();
            public RHVector3 mPos = new RHVector3();
            public MotionVector()
            {
            }
            public void moveTo(float x, float y, float z)
            {
                // The new start is the current position, not the previous start.
                mStartPos.Set(mPos.X, mPos.Y, mPos.Z);
                mDestPos.Set(x, y, z);
            }

            /// <summary>
            /// Start, destination and current position all take the same point, so interpolate
            /// leaves it unchanged.
            /// </summary>
            public void Set(float x, float y, float z)
            {
                mStartPos.Set(x, y, z);
                mDestPos.Set(x, y, z);
                mPos.Set(x, y, z);
            }

            /// <summary>
            /// Blends start and destination linearly: start (0,0,0), destination (8,0,0) and p =
            /// 0.25 give (2,0,0). Nothing changes once the position equals the destination.
            /// </summary>
            public void interpolate(float p)
            {
                if (!mPos.Equals(mDestPos))
                {
                    RHVector3 vec = mStartPos.Mul(1.0f - p).Add(mDestPos.Mul(p));
                    mPos.Set(vec.X, vec.Y, vec.Z);
                }
            }

            public RHVector3 get()
            {
                return mPos;
            }

            public void SetVector(RHVector3 vec)
            {
                mPos = vec;
            }

            public RHVector3 GetDest()
            {
                return mDestPos;
            }

            public RHVector3 GetStart()
            {
                return mStartPos;
            }
        }
    }
}
