/*
 * Draws a circle of a given radius, in the plane perpendicular to one axis, as a line strip that
 * skips depth testing, lighting and material. SetState picks one of three looks: picking (thick
 * solid line), highlight (thin stippled line) or normal draw, each with its own line width and
 * range fraction. The fraction, times the vertex count, sets the mesh's LimitIndex, so each state
 * can give a different value.
 */
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Linq;
#region using Mireto
using Ralrabex.Engine3D.Model3D;
#endregion

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D {
  /// <summary>
  /// 스케일 갭을 클릭해도 작동하게 하는것
  /// </summary>
  class Hy3DCircle : Hy3DModel {
    /// <summary>
    /// 피킹과 드로는 선 두께를 다르게
    /// </summary>
    private bool mHightlight = false;
    private bool mUseStipple = false;
    private enum MYSTATE { DRAW = 0, HIGHTLIGHT = 1, PICKING = 2 };
    private float mLineThickness = 2;
    private float mHighlightLineThickness = 1;
    /// <summary>
    /// Picking uses the widest line, 7 against 2 for draw and 1 for highlight, and has no property
    /// to change it.
    /// </summary>
    private float mPickingLineThickness = 7;
    private float mPickingLineRange = 0.25f;
    private float mHighlightLineRange = 1f;
    private float mLineRange = 0.25f;
    /// <summary>
    /// nVertex must be at least 2, since the angle divides by nVertex - 1.
    /// </summary>
    public Hy3DCircle(object context, string name, uint pickingId, AXIS axis, float radius, Hy3DColor color, int nVertex = 120)
      : base(context, name) {
      RHVector3[] arrVertex = new RHVector3[nVertex];
      List<float> list = new List<float>();
      for (int i = 0; i < nVertex; i++) {
        // Integer arithmetic puts vertex 0 at 0 degrees and the last vertex at 360, so the strip
        // ends where it began; with 120 vertices, vertex 60 lands at 181 degrees.
        float angle = 360 * (i) / (nVertex - 1);
        // The phase shifts move the start point: for X the first vertex is (0, 0, radius), for Y
        // (radius, 0, 0), for Z (0, -radius, 0).
        if (axis == AXIS.X) {
          arrVertex[i] = new RHVector3(0d, (System.Math.Cos(HyMath.ToRadian(angle + 90)) * radius), (System.Math.Sin(HyMath.ToRadian(angle + 90)) * radius));
        } else if (axis == AXIS.Y) {
          arrVertex[i] = new RHVector3((System.Math.Cos(HyMath.ToRadian(angle)) * radius), 0d, (System.Math.Sin(HyMath.ToRadian(angle)) * radius));
        } else if (axis == AXIS.Z) {
          arrVertex[i] = new RHVector3(System.Math.Cos(HyMath.ToRadian(angle - 90)) * radius, System.Math.Sin(HyMath.ToRadian(angle - 90)) * radius, 0d);
        }
        list.Add((float)arrVertex[i].X);
        list.Add((float)arrVertex[i].Y);
        list.Add((float)arrVertex[i].Z);
      }

      this.SetPickingId(pickingId);
      this.Mesh.SetVertices(list.ToArray());
      this.Mesh.SetColor(color);
      this.Mesh.DrawMode = BeginMode.LineStrip;
      this.Mesh.UseDepthTest = false;
      this.Mesh.ReceiveLight = false;
      this.Mesh.UseMaterial = false;
    }

    #region Rotation Property Functions
    public float LineThickness {
      get { return mLineThickness; }
      set { mLineThickness = value; }
    }
    public float HighlightLineThickness {
      get { return mHighlightLineThickness; }
      set { mHighlightLineThickness = value; }
    }
    public float PickingLineRange {
      get { return mPickingLineRange; }
      set { mPickingLineRange = value; }
    }
    public float LineRange {
      get { return mLineRange; }
      set { mLineRange = value; }
    }
    public float HighlightLineRange {
      get { return mHighlightLineRange; }
      set { mHighlightLineRange = value; }
    }
    #endregion


    /// <summary>
    /// 호 정점 상태 설정 
    /// </summary>
    /// <param name="highlight"></param>
    /// <param name="pickingMode"></param>
    public void SetState(bool highlight, bool pickingMode) {
      // Picking mode wins over highlight when both flags are set.
      MYSTATE state = MYSTATE.DRAW;
      if (pickingMode) {
        state = MYSTATE.PICKING;
      } else if (highlight) {
        state = MYSTATE.HIGHTLIGHT;
      }
      mHightlight = highlight;
      float mRange = 0;
      if (state == MYSTATE.PICKING) {
        mRange = this.PickingLineRange;
        this.Mesh.LineWidth = mPickingLineThickness;
        this.Mesh.UseStipple = false;
      } else if (state == MYSTATE.HIGHTLIGHT) {
        mRange = HighlightLineRange;
        this.Mesh.LineWidth = HighlightLineThickness;
        this.Mesh.UseStipple = true;
        this.Mesh.StipplePattern = 0xF0F0; //Stipple 에 참조하는 변수
      } else {
        mRange = LineRange;
        this.Mesh.LineWidth = LineThickness;
        this.Mesh.UseStipple = false;
      }

      // Limit to lines that are only visible from current camera
      this.Mesh.LimitIndex = (uint)(this.Mesh.GetVertices().Length * mRange / 3f) + 1;//Calculation of how much percentage of the circle is planar priented to the current camera
    }
  }
}
