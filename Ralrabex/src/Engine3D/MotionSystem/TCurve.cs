namespace Ralrabex.Engine3D.MotionSystem
{
    /// <summary>The motion curves HyCurveSolver knows: a straight line (y = x) and an ease-in/out bezier.</summary>
    public static class TCurve
    {
        public const int CLINEAR = 0;
        public const int CBEZIER = 1;
    }
}
