/*
 * A box of unit dimension that skips depth testing and lighting and gets its visible size from a
 * uniform scale of mSize.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;
#region using Mireto
using Ralrabex.Engine3D.Model3D;
#endregion

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D {
  /// <summary>
  /// 하이라이트모델과 하이라이트 표현방식을 다르게하기위해 클라스로 설정
  /// </summary>
  public class Hy3DCube : Hy3DBox {
    private float mSize = 5;

    public Hy3DCube(object context, string name, float size)
      : base(context, name) {
      mSize = size;
      this.Mesh.UseDepthTest = false;
      this.Mesh.ReceiveLight = false;
    }

    /// <param name="highlight"></param>
    public void SetHighlight(bool highlight) {
      // Either flag sets a uniform scale of mSize, which with the unit box mesh gives edges mSize
      // long.
      float size = mSize;
      if (highlight) {
        this.Scale.Set(size, size, size);
      } else {
        this.Scale.Set(size, size, size);
      }
    }
  }
}
