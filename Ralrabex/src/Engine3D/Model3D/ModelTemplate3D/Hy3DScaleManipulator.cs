/*
 * Scale gizmo built from four 8-unit cubes: red X at (size, 0, 0), green Y at (0, -size, 0), blue
 * Z at (0, 0, size) and a white uniform-scale cube at the origin. Each carries its own picking id
 * (30 to 33) so a pick reveals the axis. SetHighlight lights only the cube that matches the given
 * axis.
 */
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    /// <summary>
    /// Sacle Manipulator class
    /// </summary>
    public class Hy3DScaleManipulator : Hy3DModel
    {
        private Hy3DCube mCube0;
        private Hy3DCube mCube1;
        private Hy3DCube mCube2;
        private Hy3DCube mCube3;

        private float mSize = 30f;
        /// <summary>
        ///  constructor
        /// </summary>
        public Hy3DScaleManipulator(object context, string name, float size)
            : base(context, name)
        {
            mSize = size;
            mCube0 = CreateScaleCube("cubeX", 30, Hy3DColor.Red, new RHVector3(size, 0, 0));
            // The Y handle sits on the negative Y side of the origin.
            mCube1 = CreateScaleCube("cubeY", 31, Hy3DColor.Green, new RHVector3(0, -size, 0));
            mCube2 = CreateScaleCube("cubeZ", 32, Hy3DColor.Blue, new RHVector3(0, 0, size));
            mCube3 = CreateScaleCube("cubeXYZ", 33, Hy3DColor.White, new RHVector3(0, 0, 0));
            AddChild(mCube0);
            AddChild(mCube1);
            AddChild(mCube2);
            AddChild(mCube3);
        }

        private Hy3DCube CreateScaleCube(string name, uint axis, Hy3DColor color, RHVector3 position)
        {
            Hy3DCube cube = new Hy3DCube(Context, name, 8f);
            cube.Mesh.ReceiveLight = false;
            cube.Mesh.SetColor(color);
            // The uint passed as axis becomes the cube's picking id, which is how a pick tells the
            // handles apart.
            cube.SetPickingId(axis);
            cube.Position.Set(position);
            return cube;
        }


        public void SetHighlight(bool highlight, AXIS axis)
        {
            // Every cube is set on each call, so highlighting one axis clears the others; XYZ
            // lights only the centre cube.
            mCube0.SetHighlight(AXIS.X == axis && highlight);
            mCube1.SetHighlight(AXIS.Y == axis && highlight);
            mCube2.SetHighlight(AXIS.Z == axis && highlight);
            mCube3.SetHighlight(AXIS.XYZ == axis && highlight);
        }
    }
}
