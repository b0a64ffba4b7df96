/*
 * Handles mouse events for orienting a model: mouse move asks the render context to update its
 * displayed normal in yellow and repaint, and a helper turns one face of a model into a normal
 * transformed by the model's RSMatrix.
 */
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;

namespace Ralrabex.Engine3D.Model3D.Tool {
    public class HyToolOrientModel {
        private ElreVan.HyFrmGL_Render mContext;
        private string mMessageId;
        private PickingInfo mHitInfo1;
        private PickingInfo mHitInfo2;
        private Hy3DDrawMode mSaveMode;
        private Hy3DColor mBaseColor;
        private Hy3DColor mSelectColor;
        private bool mSaveManipualtorEnable;

        public HyToolOrientModel(ElreVan.HyFrmGL_Render context) {
        }

        ~HyToolOrientModel() {
        }

        public void StartOrientation() {
        }

        public void StopOrientation() {
        }

        private bool OnModeChange(object sender, Hy3DDrawMode ePrevMode, Hy3DDrawMode eCurrentMode) {
            return false;
        }

        private RHVector3 CalcBedCoordinateNormal(Hy3DModel model, uint face) {
            RHVector3 v0;
            RHVector3 v1;
            RHVector3 v2;
            model.Mesh.GetFaceVertices(face, out v0, out v1, out v2);
            // The normal comes from the face's three mesh vertices and then goes through the
            // model's RSMatrix, so it follows the model's current transform.
            RHVector3 normal = HyMath.CalcNormal(v0, v1, v2);
            normal = HyMath.TransformVector(model.RSMatrix, normal);
            return normal;
        }

        public bool OnMouseDown(object sender, Hy3DEventArg e) {
            return false;
        }

        public bool OnMouseMove(object sender, Hy3DEventArg e) {
            // Without a context the call does nothing; it returns false either way.
            if (mContext != null) {
                mContext.UpdateDisplayNormal(new Hy3DColor(System.Drawing.Color.Yellow), e);
                mContext.Invalidate();
            }
            return false;
        }
    }
}
