/*
 * Builds a box mesh from a fixed unit cube centred on the origin, eight corners and twelve
 * triangles, scaled per axis by a stored dimension. SetSize changes the dimension and rebuilds the
 * vertices, indices and normals only when a value differs. SetFaceColor and FindFace share one
 * mapping between side names and triangle pairs: triangles 0-1 are the +Z side (Top), 2-3 +X
 * (Right), 4-5 -Z (Bottom), 6-7 -X (Left), 8-9 +Y (Back) and 10-11 -Y (Front).
 */
using Ralrabex.Engine3D.Model3D;
using OpenTK;
using System.Collections.Generic;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D {
  public class Hy3DBox : Hy3DModel {
    private List<RHVector3> mVertexList = new List<RHVector3>();
    /// <summary>
    /// Starts at 1 on every axis, so a new box is a unit cube until SetSize is called.
    /// </summary>
    private RHVector3 mDimension = new RHVector3(1, 1, 1);

    public Hy3DBox(object context, string name)
      : base(context, name) {
      UpdateSize();
    }

    /// <summary>
    /// dimension의 x,y,z 값을 클론해서 읽기
    /// </summary>
    private RHVector3 Dimension {
      get {
        // A copy is returned, so a caller's changes do not reach mDimension; only SetSize writes
        // it.
        RHVector3 dimension = new RHVector3(mDimension);
        return dimension;
      }
    }

    /// <summary>
    /// 값을 vertex값을 바로 사용해서 계산 하는게 아니라 크기로 계산
    /// </summary>
    private void UpdateSize() {
      float[] vertices = new float[] { 
        -0.5f, 0.5f, 0.5f, 
        -0.5f, -0.5f, 0.5f, 
        0.5f, -0.5f, 0.5f, 
        0.5f, 0.5f, 0.5f,
        0.5f, 0.5f, -0.5f, 
        0.5f, -0.5f, -0.5f,
        -0.5f, -0.5f, -0.5f, 
        -0.5f, 0.5f, -0.5f
      };
      // Each row is one triangle, and the row number is the face id used by SetFaceColor and
      // FindFace, two rows per side.
      uint[] indices = new uint[] {
        0 , 1, 3,
        3 , 1, 2,
        3 , 2, 4,
        4 , 2, 5,
        4 , 5, 7,
        7 , 5, 6,
        7 , 6, 0,
        0 , 6, 1,
        7 , 0, 4,
        4 , 0, 3,
        5 , 2, 6,
        6 , 2, 1 
      };

      // Scales each corner by the dimension; for SetSize(10, 20, 4), corner 0 at (-0.5, 0.5, 0.5)
      // becomes (-5, 10, 2).
      for (int i = 0; i < vertices.Length / 3; i++) {
        int idx = i * 3;
        vertices[idx] = vertices[idx] * Dimension.X;
        vertices[idx + 1] = vertices[idx + 1] * Dimension.Y;
        vertices[idx + 2] = vertices[idx + 2] * Dimension.Z;
      }
      Mesh.SetVertices(vertices);
      Mesh.SetIndices(indices);
      Mesh.MakeNormal();
    }

    /// <summary>
    /// 캐시 박스용..
    /// </summary>
    /// <param name="width"></param>
    /// <param name="depth"></param>
    /// <param name="height"></param>
    public void SetSize(float width, float depth, float height) {
      // Width, depth and height map to X, Y and Z; equal values skip the rebuild.
      if (Dimension.X != width || Dimension.Y != depth || Dimension.Z != height) {
        mDimension.Set(width, depth, height);
        UpdateSize();
      }
    }

    /// <summary>
    /// 하이라이트 표시 하기 때문에 따로 색을 넘겨준다.
    /// </summary>
    /// <param name="face"></param>
    /// <param name="color"></param>
    public void SetFaceColor(BoxFace face, Hy3DColor color) {
      switch (face) {
        case BoxFace.Front:
          this.Mesh.SetSpecificFaceColor(10, color);
          this.Mesh.SetSpecificFaceColor(11, color);
          break;
        case BoxFace.Right:
          this.Mesh.SetSpecificFaceColor(2, color);
          this.Mesh.SetSpecificFaceColor(3, color);
          break;
        case BoxFace.Back:
          this.Mesh.SetSpecificFaceColor(8, color);
          this.Mesh.SetSpecificFaceColor(9, color);
          break;
        case BoxFace.Left:
          this.Mesh.SetSpecificFaceColor(6, color);
          this.Mesh.SetSpecificFaceColor(7, color);
          break;
        case BoxFace.Top:
          this.Mesh.SetSpecificFaceColor(0, color);
          this.Mesh.SetSpecificFaceColor(1, color);
          break;
        case BoxFace.Bottom:
          this.Mesh.SetSpecificFaceColor(4, color);
          this.Mesh.SetSpecificFaceColor(5, color);
          break;
      }
    }

    /// <summary>
    /// 면값으로 면을 구하여 변환해여 리턴
    /// </summary>
    /// <param name="faceId"></param>
    /// <returns></returns>
    public BoxFace FindFace(uint faceId) {
      // Ids outside 0 to 11 keep BoxFace.None.
      BoxFace face = BoxFace.None;
      switch (faceId) {
        case 0:
        case 1:
          face = BoxFace.Top;
          break;
        case 2:
        case 3:
          face = BoxFace.Right;
          break;
        case 4:
        case 5:
          face = BoxFace.Bottom;
          break;
        case 6:
        case 7:
          face = BoxFace.Left;
          break;
        case 8:
        case 9:
          face = BoxFace.Back;
          break;
        case 10:
        case 11:
          face = BoxFace.Front;
          break;
      }
      return face;
    }

  }
}
