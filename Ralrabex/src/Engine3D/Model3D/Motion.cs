using OpenTK;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// Manages motion for a given 3D model.
    /// </summary>
    public class Motion
    {
        /// <summary>
        /// Position matrix.
        /// </summary>
        public Matrix4 rsMat = Matrix4.Identity;
        /// <summary>
        /// Scale matrix.
        /// </summary>
        public Matrix4 scaMat = Matrix4.Identity;
        /// <summary>
        /// Rotaion matrix.
        /// </summary>
        public Matrix4 rotMat = Matrix4.Identity;

        /// <summary>
        /// position, rotation and scale are the values the matrices above are built from; scale
        /// starts at 1 so a new model keeps its size.
        /// </summary>
        public RHVector3 position = new RHVector3();
        public RHVector3 rotation = new RHVector3();
        public RHVector3 scale = new RHVector3(1, 1, 1);
        public RHVector3 centerOffset = new RHVector3();

        public Motion()
        {

        }
    }
}
