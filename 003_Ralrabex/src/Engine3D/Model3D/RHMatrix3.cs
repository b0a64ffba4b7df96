using OpenTK;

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

        /// <summary>The upper-left 3x3 of an OpenTK (row-vector) matrix, transposed to column-vector rows.</summary>
        public RHMatrix3(Matrix4 m)
        {
            xx = m.M11; xy = m.M21; xz = m.M31;
            yx = m.M12; yy = m.M22; yz = m.M32;
            zx = m.M13; zy = m.M23; zz = m.M33;
        }
    }
}
