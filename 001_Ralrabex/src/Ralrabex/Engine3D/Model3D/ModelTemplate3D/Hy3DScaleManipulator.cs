/*
 * Builds a scale gizmo from four cubes of size 8: red at +X, green at -Y and blue at +Z, each size
 * units from the origin, and white at the origin. Picking ids 30 to 33 identify them, and
 * SetHighlight passes true only to the cube matching the given axis.
 */
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D {
  /// <summary>
  /// 4개 큐브
  /// </summary>
  public class Hy3DScaleManipulator : Hy3DModel {
    private Hy3DCube mCube0;
    private Hy3DCube mCube1;
    private Hy3DCube mCube2;
    private Hy3DCube mCube3;
    private float mSize = 30f;

    public Hy3DScaleManipulator(object context, string name, float size)
      : base(context, name) {
      mSize = size;
      mCube0 = CreateScaleCube("cubeX", 30, Hy3DColor.Red, new RHVector3(size, 0, 0));
      mCube1 = CreateScaleCube("cubeY", 31, Hy3DColor.Green, new RHVector3(0, -size, 0));
      mCube2 = CreateScaleCube("cubeZ", 32, Hy3DColor.Blue, new RHVector3(0, 0, size));
      mCube3 = CreateScaleCube("cubeXYZ", 33, Hy3DColor.White, new RHVector3(0, 0, 0));
      //
      this.AddChild(mCube0);
      this.AddChild(mCube1);
      this.AddChild(mCube2);
      this.AddChild(mCube3);
    }

    /// <summary>
    /// 큐브 하나 생성후 리턴
    /// </summary>
    /// <param name="name"></param>
    /// <param name="axis"></param>
    /// <param name="color"></param>
    /// <param name="position"></param>
    /// <returns></returns>
    private Hy3DCube CreateScaleCube(string name, uint axis, Hy3DColor color, RHVector3 position) {
      // Colour goes on the cube's mesh and lighting is turned off; Hy3DCube has already turned off
      // depth testing.
      Hy3DCube cube = new Hy3DCube(this.Context, name, 8f);
      cube.Mesh.SetColor(color);
      cube.SetPickingId(axis);
      cube.Position.Set(position);
      cube.Mesh.ReceiveLight = false;
      return cube;
    }

    /// <param name="highlight"></param>
    public void SetHighlight(bool highlight, AXIS axis) {
      // AXIS.XYZ selects the white centre cube; highlight false clears all four.
      mCube0.SetHighlight(axis == AXIS.X && highlight);
      mCube1.SetHighlight(axis == AXIS.Y && highlight);
      mCube2.SetHighlight(axis == AXIS.Z && highlight);
      mCube3.SetHighlight(axis == AXIS.XYZ && highlight);
    }
  }
}
