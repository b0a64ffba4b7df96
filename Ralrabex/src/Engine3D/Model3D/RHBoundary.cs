/*
 * Holds an axis-aligned box as six face coordinates: LEFT/RIGHT on X, FRONT/BACK on Y and
 * BOTTOM/TOP on Z, the pairing that Size and Hy3DUtil.IsInside rely on.
 */
using OpenTK;

namespace Ralrabex.Engine3D.Model3D {
    public class RHBoundary {
        private float mLeft = 0;
        private float mRight = 0;
        private float mFront = 0;
        private float mBack = 0;
        private float mTop = 0;
        private float mBottom = 0;

        /// <summary>
        /// Arguments run left, right, front, back, then top before bottom.
        /// </summary>
        public RHBoundary(float left, float right, float front, float back, float top, float bottom) {
            mLeft = left;
            mRight = right;
            mFront = front;
            mBack = back;
            mTop = top;
            mBottom = bottom;
        }

        public float LEFT { set { mLeft = value; } get { return mLeft; } }
        public float RIGHT { set { mRight = value; } get { return mRight; } }
        public float FRONT { set { mFront = value; } get { return mFront; } }
        public float BACK { set { mBack = value; } get { return mBack; } }
        public float TOP { set { mTop = value; } get { return mTop; } }
        public float BOTTOM { set { mBottom = value; } get { return mBottom; } }
        public RHVector3 Size {
            get {
                // Size is computed on each read and no ordering is enforced, so a box with RIGHT
                // below LEFT gives a negative X size.
                return new RHVector3(RIGHT - LEFT, BACK - FRONT, TOP - BOTTOM);
            }
        }
    }
}
