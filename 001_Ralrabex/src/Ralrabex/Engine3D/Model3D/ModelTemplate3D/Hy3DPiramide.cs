/*
 * Builds a square pyramid mesh with its apex at (0, 0, 1) and a unit square base at z = 0 centred
 * on the origin: four side triangles sharing the apex and two base triangles, with normals
 * computed from them.
 */
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D {
  /// <summary>
  /// 화살표
  /// </summary>
  class Hy3DPiramide : Hy3DModel {
    public Hy3DPiramide(object context, string name) : base(context, name) {
      float[] vertices = new float[] {
        0f, 0f, 1f,
        -0.5f, -0.5f, 0f,
        0.5f, -0.5f, 0f,
        0.5f, 0.5f, 0f,
        -0.5f, 0.5f, 0f
      };
      uint[] indices = new uint[] {
        0, 1, 2,
        0, 2, 3,
        0, 3, 4,
        0, 4, 1,
        1, 4, 3,
        1, 3, 2
      };
      Mesh.SetVertices(vertices);
      Mesh.SetIndices(indices);
      Mesh.MakeNormal();
    }
  }
}
