/*
 * Bundles one input or screen event for Hy3DModel.DeliverEvent. It carries the action, the 2D and
 * 3D points, the mouse button and two object slots. OnHighlight overwrites arg with a bool.
 */
namespace Ralrabex.Engine3D.Model3D {
    public class Hy3DEventArg {
        public Hy3DEvent action;
        public System.Drawing.Point point;
        public RHVector3 point3d = new RHVector3();
        public System.Windows.Forms.MouseButtons button;
        public object arg = new object();
        public object arg1 = new object();
        public Hy3DEventArg(Hy3DEvent _action, System.Drawing.Point _point, RHVector3 _point3d, System.Windows.Forms.MouseButtons _button) {
            this.action = _action;
            this.point = _point;
            this.point3d = _point3d;
            this.button = _button;
        }
    }
}
