using System;
using System.Diagnostics;
using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// Orbit camera around ViewCenter, with Z up. phi is the angle around Z (0 looks from +X),
    /// theta the elevation above the XY plane, both in radians; angle is half the vertical field
    /// of view. Rotate, Pan and Zoom work relative to the state saved by PreparePanZoomRot, so a
    /// drag can pass its total offset on every move. MotionInit/MotionExecute animate from the
    /// saved state to the one set in between; UpdateCamera advances the animation on each paint.
    /// </summary>
    public class Hy3DCam
    {
        const double MAX_THETA = Math.PI / 2 - 0.0001;

        private readonly Hy3DControl mControl;

        public double angle = 15.0 * Math.PI / 180.0;
        public double distance = 300;
        public float defaultDistance = 300;
        public double minDistance = 0.03;
        public double phi = -Math.PI / 2;
        public double theta = 0;
        public RHVector3 ViewCenter = new RHVector3();

        // state saved by PreparePanZoomRot
        private double mStartPhi, mStartTheta, mStartDistance;
        private RHVector3 mStartCenter = new RHVector3();

        // animation between the state saved by MotionInit and the target set by MotionExecute
        private double mFromPhi, mFromTheta, mFromDistance, mToPhi, mToTheta, mToDistance;
        private RHVector3 mFromCenter = new RHVector3(), mToCenter = new RHVector3();
        private readonly Stopwatch mMotionClock = new Stopwatch();
        private int mMotionTime;

        public Hy3DCam(Hy3DControl control)
        {
            mControl = control;
        }

        public RHVector3 CameraPosition
        {
            get
            {
                double ct = Math.Cos(theta);
                return ViewCenter.Add(new RHVector3(ct * Math.Cos(phi), ct * Math.Sin(phi), Math.Sin(theta)).Mul((float)distance));
            }
        }

        public RHVector3 ViewDirection()
        {
            return ViewCenter.Sub(CameraPosition).NormalizeSafe();
        }

        public void PreparePanZoomRot()
        {
            mStartPhi = phi;
            mStartTheta = theta;
            mStartDistance = distance;
            mStartCenter.Set(ViewCenter);
        }

        public void Rotate(double dPhi, double dTheta)
        {
            phi = mStartPhi + dPhi * Math.PI;
            theta = Math.Max(-MAX_THETA, Math.Min(MAX_THETA, mStartTheta + dTheta * Math.PI / 2));
        }

        /// <summary>
        /// Moves the view centre by dx view widths and dy view heights, measured at dist from the
        /// camera (the view centre when dist is not positive).
        /// </summary>
        public void Pan(double dx, double dy, double dist)
        {
            if (dist <= 0)
                dist = mStartDistance;
            double height = 2 * Math.Tan(angle) * dist;
            double width = height * Aspect();
            RHVector3 dir = ViewDirection();
            RHVector3 right = dir.CrossProduct(new RHVector3(0, 0, 1)).NormalizeSafe();
            RHVector3 up = right.CrossProduct(dir).NormalizeSafe();
            ViewCenter = mStartCenter.Add(right.Mul((float)(dx * width))).Sub(up.Mul((float)(dy * height)));
        }

        public void Zoom(double factor)
        {
            distance = Math.Max(minDistance, mStartDistance * factor);
        }

        private double Aspect()
        {
            if (mControl == null || mControl.gl == null || mControl.gl.Height == 0)
                return 1;
            return (double)mControl.gl.Width / mControl.gl.Height;
        }

        private void Orient(double p, double t)
        {
            phi = p;
            theta = t;
            FitPrinter();
        }

        public void OrientIsometric() { Orient(-Math.PI * 2 / 3, Math.PI / 6); }
        public void OrientFront() { Orient(-Math.PI / 2, 0); }
        public void OrientBack() { Orient(Math.PI / 2, 0); }
        public void OrientLeft() { Orient(Math.PI, 0); }
        public void OrientRight() { Orient(0, 0); }
        public void OrientTop() { Orient(-Math.PI / 2, MAX_THETA); }
        public void OrientBottom() { Orient(-Math.PI / 2, -MAX_THETA); }

        /// <summary>Isometric direction, keeping the current centre and distance.</summary>
        public void OrientIsometricWithoutFitPrinter()
        {
            phi = -Math.PI * 2 / 3;
            theta = Math.PI / 6;
        }

        /// <summary>Centres on the printer's bed and steps back to the default distance.</summary>
        public void FitPrinter()
        {
            HyDeviceBase device = HyOptionManager.GetInstance().Current.Device;
            RHVector3 org = mControl != null ? mControl.PlatformOrg : new RHVector3();
            ViewCenter = new RHVector3(org.X + device.BedWidth / 2f, org.Y + device.BedDepth / 2f, device.BedHeight / 4f);
            distance = defaultDistance;
        }

        /// <summary>Frames the box: its bounding sphere fills the smaller of the two view angles.</summary>
        public void FitBoundingBox(RHBoundingBox box)
        {
            if (box == null || box.IsEmpty)
                return;
            ViewCenter = box.Center;
            double radius = Math.Max(box.Size.Length / 2, minDistance);
            double halfAngle = Math.Min(angle, Math.Atan(Math.Tan(angle) * Aspect()));
            distance = Math.Max(minDistance, radius / Math.Sin(halfAngle));
        }

        /// <summary>Frames all print models (only visible ones when visibleOnly), or the bed when there are none.</summary>
        public void FitObjects(bool visibleOnly)
        {
            RHBoundingBox box = new RHBoundingBox();
            if (mControl != null && mControl.Get3DView() != null)
            {
                foreach (Hy3DPrintModel model in mControl.Get3DView().GetPrintModels(visibleOnly))
                    box.Add(model.BBox);
            }
            if (box.IsEmpty)
                FitPrinter();
            else
                FitBoundingBox(box);
        }

        public void MotionInit()
        {
            mFromPhi = phi;
            mFromTheta = theta;
            mFromDistance = distance;
            mFromCenter = new RHVector3(ViewCenter);
        }

        public void MotionExecute(int milliseconds)
        {
            mToPhi = phi;
            mToTheta = theta;
            mToDistance = distance;
            mToCenter = new RHVector3(ViewCenter);
            // turn the short way round
            while (mToPhi - mFromPhi > Math.PI) mToPhi -= 2 * Math.PI;
            while (mToPhi - mFromPhi < -Math.PI) mToPhi += 2 * Math.PI;
            mMotionTime = milliseconds;
            mMotionClock.Restart();
            UpdateCamera();
        }

        public void UpdateCamera()
        {
            if (!mMotionClock.IsRunning)
                return;
            double t = mMotionTime <= 0 ? 1 : Math.Min(1, mMotionClock.ElapsedMilliseconds / (double)mMotionTime);
            double s = t * t * (3 - 2 * t);
            phi = mFromPhi + (mToPhi - mFromPhi) * s;
            theta = mFromTheta + (mToTheta - mFromTheta) * s;
            distance = mFromDistance + (mToDistance - mFromDistance) * s;
            ViewCenter = mFromCenter.Add(mToCenter.Sub(mFromCenter).Mul((float)s));
            if (t >= 1)
                mMotionClock.Stop();
            else if (mControl != null)
                mControl.Invalidate();
        }
    }
}
