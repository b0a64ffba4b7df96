/*
 * Builds a rotation gizmo from three Hy3DCircle rings of one radius around X, Y and Z, each
 * holding a hidden child ring of six triangular arrows. SetHighlight takes the active axis: it
 * passes highlight and picking state to every ring, shows only the chosen ring (or all three for
 * AXIS.NONE) and shows only that ring's arrows. Rings are found again by their child names, so the
 * ID strings tie creation and lookup together.
 */
using Ralrabex.Engine3D.Model3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Collections.Generic;
using System.Linq;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D {
  /// <summary>
  /// 타원형 모형 3개 기존에 객체들에 추가시킨후 키는 식
  /// </summary>
  public class Hy3DRotationManipulator : Hy3DModel {
    private string ID_ROT_X = "ManipulatorRotationX";
    private string ID_ROT_Y = "ManipulatorRotationY";
    private string ID_ROT_Z = "ManipulatorRotationZ";
    private string ID_CIRCLE_ARROW = "circle_arrow";
    private float mRadius = 30f;
    /// <summary>
    /// Number of arrow triangles per ring, spaced 360 / 6 = 60 degrees apart.
    /// </summary>
    private int mArrowTotal = 6;

    public Hy3DRotationManipulator(object context, string name, float radius)
      : base(context, name) {

      mRadius = radius;
      float rad = mRadius;
      int resolution = 120;
      //
      Hy3DCircle circleX = new Hy3DCircle(context, ID_ROT_X, 27, AXIS.X, rad, Hy3DColor.Red, resolution);
      Hy3DCircle circleY = new Hy3DCircle(context, ID_ROT_Y, 28, AXIS.Y, rad, Hy3DColor.Green, resolution);
      Hy3DCircle circleZ = new Hy3DCircle(context, ID_ROT_Z, 29, AXIS.Z, rad, Hy3DColor.Blue, resolution);
      //
      this.AddChild(circleX);
      this.AddChild(circleY);
      this.AddChild(circleZ);

      //
      Hy3DModel arrowZ = CreateCircleArrow(new Hy3DColor(0, 0, 1, 1));
      arrowZ.Visible = false;
      circleZ.AddChild(arrowZ);

      Hy3DModel arrowX = CreateCircleArrow(new Hy3DColor(1, 0, 0, 1));
      arrowX.Rotation.Set(0, 90, 0);
      arrowX.Visible = false;
      circleX.AddChild(arrowX);

      Hy3DModel arrowY = CreateCircleArrow(new Hy3DColor(0, 1, 0, 1));
      arrowY.Rotation.Set(-90, 0, 0);
      arrowY.Visible = false;
      circleY.AddChild(arrowY);
    }

    private void AddToArrayList(List<float> list, RHVector3 v) {
      list.Add(v.X);
      list.Add(v.Y);
      list.Add(v.Z);
    }

    private void CreateArrow(List<float> vertices, float angle, RHVector3 position) {
      //삼각형 화살표 그리기
      float h = 15;
      float w = 12;
      float hh = h / 2f;
      float hw = w / 2f;
      Hy3DMesh mCircleMesh = GetMesh(AXIS.Z);
      RHVector3 p1 = new RHVector3(0f, hh, 0f);
      RHVector3 p2 = new RHVector3(-hw, -hh, 0f);
      RHVector3 p3 = new RHVector3(hw, -hh, 0f);
      p1.AddInternal(position);
      p2.AddInternal(position);
      p3.AddInternal(position);
      if (angle > 0) {
        Matrix4 m = Matrix4.CreateRotationZ(HyMath.ToRadian(angle));
        p1 = HyMath.TransformVector(m, p1);
        p2 = HyMath.TransformVector(m, p2);
        p3 = HyMath.TransformVector(m, p3);
      }
      AddToArrayList(vertices, p1);
      AddToArrayList(vertices, p2);
      AddToArrayList(vertices, p3);
    }

    private Hy3DModel CreateCircleArrow(Hy3DColor color) {
      Hy3DModel model = new Hy3DModel(Context, ID_CIRCLE_ARROW);
      List<float> arrows = new List<float>();
      float arr = (float)mArrowTotal;
      // With mArrowTotal 6 the angles are 0, 60, 120, 180, 240 and 300, and each call appends nine
      // floats, 54 in all; angle 0 skips the rotation.
      for (int i = 0; i < arr; i++) {
        CreateArrow(arrows, i * (360f / arr), new RHVector3(mRadius, 0f, 0f));
      }
      model.Mesh.SetVertices(arrows.ToArray());
      model.Mesh.ReceiveLight = false;
      model.Mesh.UseDepthTest = false;
      model.SetColor(color);
      model.Mesh.UseDrawingTwoSides = true;
      return model;
    }

    /// <summary>
    /// 타원 객체를 구한후 클릭한 타원 객체를 리턴
    /// </summary>
    /// <param name="axis"></param>
    /// <returns></returns>
    private Hy3DCircle GetCircle(AXIS axis) {
      string id = "";
      if (axis == AXIS.X) {
        id = ID_ROT_X;
      }
      if (axis == AXIS.Y) {
        id = ID_ROT_Y;
      }
      if (axis == AXIS.Z) {
        id = ID_ROT_Z;
      }

      Hy3DCircle circle = (Hy3DCircle)this.GetChild(id);
      if (circle != null) {
        return circle;
      }
      return null;
    }

    /// <summary>
    /// 원 객체의 메시를 구함
    /// </summary>
    /// <param name="axis"></param>
    /// <returns></returns>
    public Hy3DMesh GetMesh(AXIS axis) {
      return this.GetCircle(axis).Mesh;
    }

    /// <summary>
    /// 오른쪽 원과 채크된 축 변경시 색상 변경
    /// </summary>
    /// <param name="axis"></param>
    /// <param name="activeRotation"></param>
    /// <param name="pickTest"></param>
    public void SetHighlight(AXIS axis, bool activeRotation, bool pickTest) {
      Hy3DCircle circle = GetCircle(AXIS.X);
      if (circle != null) {
        // A ring is highlighted only when it is the active axis and a rotation is active; in
        // Hy3DCircle the picking flag overrides highlight.
        circle.SetState(axis == AXIS.X && activeRotation, pickTest);
        // AXIS.NONE shows all three rings but hides every arrow ring; any other axis shows only
        // its own ring and arrows.
        circle.Visible = axis == AXIS.X || axis == AXIS.NONE;
        ((Hy3DModel)circle.GetChild(ID_CIRCLE_ARROW)).Visible = axis == AXIS.X;
      }
      circle = GetCircle(AXIS.Y);
      if (circle != null) {
        circle.SetState(axis == AXIS.Y && activeRotation, pickTest);
        circle.Visible = axis == AXIS.Y || axis == AXIS.NONE;
        ((Hy3DModel)circle.GetChild(ID_CIRCLE_ARROW)).Visible = axis == AXIS.Y;
      }
      circle = GetCircle(AXIS.Z);
      if (circle != null) {
        circle.SetState(axis == AXIS.Z && activeRotation, pickTest);
        circle.Visible = axis == AXIS.Z || axis == AXIS.NONE;
        ((Hy3DModel)circle.GetChild(ID_CIRCLE_ARROW)).Visible = axis == AXIS.Z;
      }
    }
  }
}
