/*
 * Animates a 3D position from a start point to a destination over Duration milliseconds, easing
 * progress through a HyCurveSolver built with its default curve. MoveToPos sets a new destination
 * and restarts the clock; the caller then calls Run repeatedly until it returns false. Each Run
 * call updates the position and raises MotionNotiEvent with it. SetPos jumps straight to a point
 * without animating.
 */
using System;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.Engine3D.MotionSystem
{
    public class HyMotionSystem
    {
        private long mSaveTime = 0;
        private bool m_Run = false;
        public double mCurT = 0;
        private bool m_NeedToEnd = false;
        private HyCurveSolver mCurveSolver = new HyCurveSolver();
        private MotionVector mPos = new MotionVector();

        public HyMotionSystem()
        {
            m_Run = false;
            Duration = 700;
            TakeTime();
        }

        private void TakeTime()
        {
            // Masking with int.MaxValue clears the sign bit, so the stored tick count is never
            // negative.
            mSaveTime = Environment.TickCount & int.MaxValue;
        }

        public bool Run()
        {
            // Elapsed milliseconds since the last MoveToPos or construction.
            long nEstm = (Environment.TickCount & int.MaxValue) - mSaveTime;
            float nSpended;
            // A zero Duration means the motion completes on the first Run call.
            if (Duration == 0)
            {
                nSpended = 1;
            }
            else
            {
                // Linear progress, e.g. 350 ms elapsed of 700 gives 0.5.
                nSpended = (float)nEstm / (float)Duration;
            }
            mCurT = nSpended;
            if (nSpended < 1.0f && !m_NeedToEnd)
            {
                // The curve maps linear progress to an eased ratio, which then blends start and
                // destination.
                float curVal = mCurveSolver.getYValueOfCurve(nSpended);
                mPos.interpolate(curVal);
                m_Run = true;
            }
            else
            {
                // On completion or a forced end, the position snaps exactly to the destination,
                // both flags clear and Run returns false.
                mPos.interpolate(1.0f);
                mCurT = 1f;
                m_Run = false;
                m_NeedToEnd = false;
            }
            if (MotionNotiEvent != null)
            {
                MotionNotiEvent(this, mPos.get().X, mPos.get().Y, mPos.get().Z, m_Run);
            }

            return m_Run;
        }

        public object Tag { get; set; }

        public void MoveToPos(float x, float y, float z)
        {
            // A running motion is finished first, so the new start is the old destination and not
            // a point partway along.
            if (m_Run)
            {
                m_NeedToEnd = true;
                Run();
            }
            mPos.moveTo(x, y, z);
            TakeTime();
        }

        public void SetPos(float x, float y, float z)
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

        public delegate void HyMotionNoti(object sender, float dwX, float dwY, float dwZ, bool bRun);
        public event HyMotionNoti MotionNotiEvent;

        public bool IsRun
        {
            get { return m_Run; }
        }

        public double GetCurT()
        {
            return mCurT;
        }

        private class MotionVector
        {
            public RHVector3 mStartPos = new RHVector3();
            public RHVector3 mDestPos = new RHVector3();
            public RHVector3 mPos = new RHVector3();

            public MotionVector() { }

            public void moveTo(float x, float y, float z)
            {
                // The new motion starts from the current position, not from the previous start.
                mStartPos.Set(mPos.X, mPos.Y, mPos.Z);
                mDestPos.Set(x, y, z);
            }

            public void Set(float x, float y, float z)
            {
                mStartPos.Set(x, y, z);
                mDestPos.Set(x, y, z);
                mPos.Set(x, y, z);
            }

            public void interpolate(float p)
            {
                // When the position already equals the destination, no blend is computed.
                if (!mPos.Equals(mDestPos))
                {
                    // Linear blend: with start 0, destination 10 and p = 0.25, the position
                    // becomes 2.5.
                    RHVector3 sPos = mStartPos.Mul(1.0f - p).Add(mDestPos.Mul(p));
                    mPos.Set(sPos.X, sPos.Y, sPos.Z);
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
        };
    };
}
