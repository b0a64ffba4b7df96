/*
 * Holds the geometry of one support link: tip, end and foot-top points plus the tip's rotation
 * matrix. The constructor's foot argument is stored as EndPoint.
 */
using OpenTK;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    public class SupportLinkPoint
    {
        public RHVector3 TipPoint;
        public RHVector3 EndPoint;
        public RHVector3 FootTopPoint;
        public Matrix4 TipRot;

        public SupportLinkPoint(RHVector3 tip, Matrix4 tipMat, RHVector3 foot, RHVector3 footTop)
        {
            this.TipPoint = tip;
            this.EndPoint = foot;
            this.FootTopPoint = footTop;

            this.TipRot = tipMat;
        }
    }
}
