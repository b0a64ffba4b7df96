namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// A 3x3 rotation/scale matrix in row order (xx, xy, xz / yx, yy, yz / zx, zy, zz), as the
    /// slicer's -m argument takes it.
    /// </summary>
    public class RHMatrix3
    {
        public double xx = 1, xy, xz;
        public double yx, yy = 1, yz;
        public double zx, zy, zz = 1;

        public RHMatrix3() { }
    }
}
