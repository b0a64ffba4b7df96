using System.Collections.Generic;
using OpenTK;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex
{
    /// <summary>
    /// One move, rotation or scale of one or more models, as the undo history keeps it: each
    /// model's position, rotation, scale and RS matrix before the change and after it.
    /// PerformTransform with Applay set puts the models back into the state before (Reverse) or
    /// after the change; without Applay the change has already been made and only the models'
    /// matrices and boxes are brought up to date.
    /// </summary>
    public class HyTransformArgument
    {
        private class ModelState
        {
            public RHVector3 Position;
            public RHVector3 Rotation;
            public RHVector3 Scale;
            public Matrix4 RSMatrix;

            public static ModelState Of(Hy3DPrintModel model)
            {
                return new ModelState
                {
                    Position = new RHVector3(model.Position),
                    Rotation = new RHVector3(model.Rotation),
                    Scale = new RHVector3(model.Scale),
                    RSMatrix = model.RSMatrix
                };
            }

            public bool SameAs(ModelState other)
            {
                return other != null && Position.Equals(other.Position) && Rotation.Equals(other.Rotation)
                    && Scale.Equals(other.Scale) && RSMatrix.Equals(other.RSMatrix);
            }

            public void ApplyTo(Hy3DPrintModel model)
            {
                model.Position = Position;
                model.Rotation = Rotation;
                model.Scale = Scale;
                model.RSMatrix = RSMatrix;
            }
        }

        private readonly List<Hy3DPrintModel> m_Models = new List<Hy3DPrintModel>();
        private readonly Dictionary<Hy3DPrintModel, ModelState> m_Before = new Dictionary<Hy3DPrintModel, ModelState>();
        private readonly Dictionary<Hy3DPrintModel, ModelState> m_After = new Dictionary<Hy3DPrintModel, ModelState>();

        /// <summary>True when PerformTransform is to set the recorded state (undo and redo).</summary>
        public bool Applay { get; set; }

        /// <summary>True to go back to the state before the change (undo).</summary>
        public bool Reverse { get; set; }

        public int Count { get { return m_Models.Count; } }

        /// <summary>Records the model's state before (bBefore) or after the change.</summary>
        public void UpdateTransform(Hy3DPrintModel model, bool bBefore = true)
        {
            if (model == null) return;
            if (!m_Models.Contains(model)) m_Models.Add(model);
            (bBefore ? m_Before : m_After)[model] = ModelState.Of(model);
        }

        /// <summary>False when every model ends where it started (nothing worth an undo step).</summary>
        public bool CheckChanged()
        {
            foreach (Hy3DPrintModel model in m_Models)
            {
                ModelState before, after;
                m_Before.TryGetValue(model, out before);
                m_After.TryGetValue(model, out after);
                if (before == null || after == null || !before.SameAs(after)) return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the recorded state when Applay is set, then updates each model's matrix and
        /// finishes its transform (its bounding box follows, and the model list's panels hear
        /// "FinishTransform"); the 3D view is drawn again. bRSChanged (rotation or scale changed)
        /// asks for nothing more: a move's box is already updated where the move is applied.
        /// </summary>
        public void PerformTransform(bool bRSChanged)
        {
            foreach (Hy3DPrintModel model in m_Models)
            {
                if (Applay)
                {
                    ModelState state;
                    if ((Reverse ? m_Before : m_After).TryGetValue(model, out state))
                    {
                        state.ApplyTo(model);
                    }
                }
                model.UpdateMatrix();
                model.FinishTransform();
            }
            // the view (states, manipulator) follows the models where they now are, once for all of them
            Ralrabex.Engine3D.Hy3DControl control = m_Models.Count > 0 ? m_Models[0].Context as Ralrabex.Engine3D.Hy3DControl : null;
            if (control != null)
            {
                control.SetDirtyBoundaryState();
                control.UpdateManipulator();
                control.Invalidate(true);
            }
        }
    }
}
