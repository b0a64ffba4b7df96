/*
 * Holds one hit found along a ray: its origin, the model hit, the hit point, an index, and the
 * distance from the origin to the hit. Setting CrossPoint copies the point and recomputes Distance
 * from Org, so Org must be set first. CompareDistance orders hits from nearest to farthest.
 */
using System;

namespace Ralrabex.Engine3D.Model3D
{
    public class CollisionInfo
    {
        RHVector3 mOrg;
        Hy3DModel mModel;
        RHVector3 mCrossPoint;
        int mIndex;
        float mDistance;

        /// <summary>
        /// Stores the vectors as given and takes the distance as passed, whereas the property
        /// setters copy the vectors and compute the distance.
        /// </summary>
        public CollisionInfo(RHVector3 org = null, Hy3DModel model = null, RHVector3 crossPoint = null, int index = 0, float distance = 0)
        {
            if (org != null)
            {
                mOrg = org;
            }
            if (model != null)
            {
                mModel = model;
            }
            if (crossPoint != null)
            {
                mCrossPoint = crossPoint;
            }
            mIndex = index;
            mDistance = distance;
        }
        public CollisionInfo(CollisionInfo ci)
        {
            Set(ci);
        }
        /// <summary>
        /// Org is copied before CrossPoint because the CrossPoint setter measures from Org;
        /// Distance is then overwritten with ci's stored value.
        /// </summary>
        public void Set(CollisionInfo ci)
        {
            Org = ci.Org;
            Model = ci.Model;
            CrossPoint = ci.CrossPoint;
            Index = ci.Index;
            Distance = ci.Distance;
        }
        public RHVector3 Org
        {
            get { return mOrg; }
            // Copies the vector, so later changes to the caller's vector do not affect this
            // record.
            set { mOrg = new RHVector3(value); }
        }
        public Hy3DModel Model
        {
            get { return mModel; }
            set { mModel = value; }
        }
        public RHVector3 CrossPoint
        {
            get
            {
                return mCrossPoint;
            }
            set
            {
                mCrossPoint = new RHVector3(value);
                Distance = mCrossPoint.Sub(Org).Length;
            }
        }
        public int Index
        {
            get { return mIndex; }
            set { mIndex = value; }
        }
        public float Distance
        {
            get { return mDistance; }
            set { mDistance = value; }
        }
        /// <summary>
        /// A Distance of 0 is treated as not yet computed and is filled in on the instance. For
        /// example, Org (0,0,0) and CrossPoint (3,4,0) give 5, and the nearer hit sorts first with
        /// -1.
        /// </summary>
        public static int CompareDistance(CollisionInfo a, CollisionInfo b)
        {
            if (a.Distance == 0)
            {
                a.Distance = a.CrossPoint.Sub(a.Org).Length;
            }
            if (b.Distance == 0)
            {
                b.Distance = b.CrossPoint.Sub(b.Org).Length;
            }
            if (a.Distance < b.Distance)
            {
                return -1;
            }
            else if (a.Distance > b.Distance)
            {
                return 1;
            }
            return 0;
        }
    }
}
