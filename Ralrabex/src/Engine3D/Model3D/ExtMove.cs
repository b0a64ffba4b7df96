namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// One G-code move: the point reached, the extruder position E and the feed speed.
    /// </summary>
    public class ExtMove
    {
        public RHVector3 Point;
        public float E;
        public float Speed;

        public ExtMove(RHVector3 point, float e, float speed)
        {
            Point = point;
            E = e;
            Speed = speed;
        }
    }
}
