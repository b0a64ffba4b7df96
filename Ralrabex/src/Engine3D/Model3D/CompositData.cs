namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// One corner of a G-code path strip: the point V and the feed speed there, which picks the
    /// corner's colour in the speed view.
    /// </summary>
    public class CompositData
    {
        public RHVector3 V;
        public float Speed;

        public CompositData(RHVector3 v, float speed)
        {
            V = v;
            Speed = speed;
        }
    }
}
