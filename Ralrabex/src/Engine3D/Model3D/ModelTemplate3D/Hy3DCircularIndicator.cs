/*
 * Draws an orange ring on the bed around the combined footprint of all print models, with a sphere
 * handle on the ring at an angle in degrees, and turns drags of that handle into a new angle. The
 * constructor builds both children, hooks the handle's button-down and the control's mouse-move
 * and mouse-up events, and fits the ring once. A single flag tracks the drag: button-down on the
 * handle sets it, each move while it is set projects the pointer onto the floor and moves the
 * handle, and mouse-up clears it. Release unhooks the three handlers before the base release.
 */
using System;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using Ralrabex.UIs.UIComponents;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DCircularIndicatorAngleChangedEargs : EventArgs
    {
        /// <summary>The new angle in degrees (0 along +X, counter-clockwise seen from above).</summary>
        public float ChangedValue;

        public Hy3DCircularIndicatorAngleChangedEargs(float value)
        {
            ChangedValue = value;
        }
    }

    /// <summary>
    /// A circle on the bed around all print models with a handle at Angle, where each layer's
    /// wall begins. Dragging the handle (picking id LayerStartPointHandle) turns it round the
    /// circle; ValueChanged reports the new angle when the drag ends.
    /// </summary>
    public class Hy3DCircularIndicator : Hy3DModel
    {
        /// <summary>
        /// The line loop closes these 72 vertices into a ring, one vertex every 5 degrees.
        /// </summary>
        const int SEGMENTS = 72;
        /// <summary>
        /// This margin is added to the half-diagonal of the footprint, so the ring clears the
        /// footprint's corners by this distance.
        /// </summary>
        const float MARGIN = 10f;

        private readonly Hy3DControl mControl;
        private readonly Hy3DModel mCircle;
        private readonly Hy3DSphere mHandle;
        /// <summary>
        /// Center and radius are kept from the last non-empty footprint. With no print models,
        /// UpdateShape reuses them, which at first means the origin and 50.
        /// </summary>
        private RHVector3 mCenter = new RHVector3();
        private float mRadius = 50f;
        private float mAngle = 0;
        private bool mDragging = false;

        public event EventHandler<Hy3DCircularIndicatorAngleChangedEargs> ValueChanged;

        public Hy3DCircularIndicator(Hy3DControl control, string name, HyTransformProperty transformProperty)
            : base(control, name, 0)
        {
            mControl = control;

            mCircle = new Hy3DModel(control, name + "_circle", 0);
            mCircle.Mesh.DrawMode = BeginMode.LineLoop;
            mCircle.Mesh.ReceiveLight = false;
            mCircle.Mesh.LineWidth = 2f;
            mCircle.SetColor(1f, 0.6f, 0f, 1f);
            mCircle.Pickable = false;
            AddChild(mCircle);

            mHandle = new Hy3DSphere(control, name + "_handle", 2.5f, 12);
            mHandle.SetColor(1f, 0.4f, 0f, 1f);
            mHandle.SetPickingId((uint)OBJID.LayerStartPointHandle);
            mHandle.EventBtnDown += OnHandleDown;
            AddChild(mHandle);

            mControl.EventMouseMove += OnMouseMove;
            mControl.EventMouseUp += OnMouseUp;
            UpdateShape();
        }

        public float Angle
        {
            get { return mAngle; }
            set
            {
                mAngle = value;
                PlaceHandle();
            }
        }

        /// <summary>Fits the circle round the print models' footprint again.</summary>
        public void UpdateShape()
        {
            RHBoundingBox box = new RHBoundingBox();
            foreach (Hy3DPrintModel model in mControl.Get3DView().GetPrintModels(false))
                box.Add(model.BBox);
            if (!box.IsEmpty)
            {
                mCenter = new RHVector3(box.Center.X, box.Center.Y, 0);
                // Half the XY diagonal reaches every corner of the box. For example, a 60 x 80
                // footprint gives sqrt(3600 + 6400) / 2 + 10 = 60.
                mRadius = (float)Math.Sqrt(box.Size.X * box.Size.X + box.Size.Y * box.Size.Y) / 2 + MARGIN;
            }
            List<float> v = new List<float>();
            for (int i = 0; i < SEGMENTS; i++)
            {
                double a = 2 * Math.PI * i / SEGMENTS;
                // A Z of 0.05 lifts the ring slightly above the handle's plane at Z 0.
                v.AddRange(new float[] { mCenter.X + mRadius * (float)Math.Cos(a), mCenter.Y + mRadius * (float)Math.Sin(a), 0.05f });
            }
            mCircle.Mesh.SetVertices(v.ToArray());
            PlaceHandle();
        }

        private void PlaceHandle()
        {
            double a = mAngle * Math.PI / 180.0;
            mHandle.Position.Set(mCenter.X + mRadius * (float)Math.Cos(a), mCenter.Y + mRadius * (float)Math.Sin(a), 0);
        }

        private bool OnHandleDown(object sender, Hy3DEventArg e)
        {
            mDragging = true;
            return true;
        }

        private bool OnMouseMove(object sender, Hy3DEventArg e)
        {
            if (!mDragging)
                return false;
            RHVector3 p = mControl.GetHitPointOnFloor(e.point3d);
            // Atan2 returns -180 to 180 degrees, and negatives are shifted by 360 so that Angle
            // stays in [0, 360). A pointer straight below the centre, on -Y, gives -90, which is
            // stored as 270.
            double a = Math.Atan2(p.Y - mCenter.Y, p.X - mCenter.X) * 180.0 / Math.PI;
            Angle = (float)(a < 0 ? a + 360 : a);
            mControl.Invalidate();
            return true;
        }

        private bool OnMouseUp(object sender, Hy3DEventArg e)
        {
            // Mouse-ups that do not end a handle drag are ignored. This means ValueChanged fires
            // once per drag, after it ends, and never during the moves.
            if (!mDragging)
                return false;
            mDragging = false;
            if (ValueChanged != null)
                ValueChanged(this, new Hy3DCircularIndicatorAngleChangedEargs(mAngle));
            return true;
        }

        public override void Release()
        {
            // Without these removals, the control would keep calling into a released indicator.
            mControl.EventMouseMove -= OnMouseMove;
            mControl.EventMouseUp -= OnMouseUp;
            mHandle.EventBtnDown -= OnHandleDown;
            base.Release();
        }
    }
}
