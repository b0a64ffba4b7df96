/*
 * Holds two local-space end points of a segment owned by a support. World coordinates are not
 * stored: each read of WorldPoint1 or WorldPoint2 transforms the local point by the target model's
 * ModelviewMat at that moment. Distance uses those world points.
 */
using System;

using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;


namespace Ralrabex.Engine3D.Tool
{
    public class HyCollisionSampleData
    {
        private Hy3DSupport m_Owner;
        private RHVector3 m_PointL1;
        private RHVector3 m_PointL2;
        private RHVector3 m_PointW1;
        private RHVector3 m_PointW2;


        public HyCollisionSampleData(Hy3DSupport oSupport, RHVector3 oStart, RHVector3 oEnd)
        {
            m_Owner = oSupport;
            m_PointL1 = oStart;
            m_PointL2 = oEnd;

        }

        public RHVector3 Point1 { get { return m_PointL1; } }
        public RHVector3 Point2 { get { return m_PointL2; } }

        /// <summary>
        /// Recomputed on each read, so it follows later moves of the target model.
        /// </summary>
        public RHVector3 WorldPoint1
        {
            get { return HyMath.TransformVector(m_Owner.TargetModel.ModelviewMat, m_PointL1); }
        }

        public RHVector3 WorldPoint2
        {
            get { return HyMath.TransformVector(m_Owner.TargetModel.ModelviewMat, m_PointL2); }
        }

        public float Distance
        {
            get
            {
                // Rounded to a whole number with Math.Round's default midpoint rule, so 2.6 gives
                // 3 and 2.5 gives 2.
                return (float)Math.Round(WorldPoint1.Distance(WorldPoint2));
            }
        }
    }
}
