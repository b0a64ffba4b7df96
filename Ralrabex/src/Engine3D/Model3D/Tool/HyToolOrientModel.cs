/*
 * Runs the orient-on-surface interaction: a first left click picks a source face on a model, and a
 * click on a different model picks a target face. The first model, or its merged parent, is then
 * rotated so the source face normal turns onto the target normal. StartOrientation saves the draw
 * mode and manipulator state, makes the bed's boundary box pickable and posts a message.
 * StopOrientation restores these and detaches the mouse handlers that the constructor attached;
 * StartOrientation does not reattach them. mHitInfo1 carries the first pick between clicks.
 */
using Ralrabex;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;
using OpenTK;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.Engine3D.Model3D.Tool
{
    public class HyToolOrientModel
    {
        private Hy3DControl mContext;
        private String mMessageId;
        /// <summary>
        /// First picked face, kept until a second click lands on a different model.
        /// </summary>
        private PickingInfo mHitInfo1;
        /// <summary>
        /// Second picked face, whose normal is the rotation target.
        /// </summary>
        private PickingInfo mHitInfo2;
        /// <summary>
        /// Draw mode in effect before StartOrientation, restored by StopOrientation.
        /// </summary>
        private Hy3DDrawMode mSaveMode;
        private Hy3DColor mBaseColor;
        private Hy3DColor mSelectColor;
        /// <summary>
        /// Manipulator state saved by StartOrientation and restored by StopOrientation.
        /// </summary>
        private bool mSaveManipualtorEnable;

        public HyToolOrientModel(Hy3DControl context)
        {
            mBaseColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_ORIENTONSURFACE_BASECOLOR);
            mSelectColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_ORIENTONSURFACE_SELECTCOLOR);
            mContext = context;
            // Mouse handlers are attached here, not in StartOrientation, so they run from
            // construction until StopOrientation.
            context.EventMouseDown += OnMouseDown;
            context.EventMouseMove += OnMouseMove;
        }

        ~HyToolOrientModel()
        {
        }

        public void StartOrientation()
        {
            HyModeManager.GetInstance().OnModeChange += OnModeChange;
            Hy3DControl context = mContext;
            context.BedModel.PickableBoundarybox = true;
            mSaveMode = HyModeManager.GetInstance().DrawMode;
            HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE;
            HyLanguageManager l = HyLanguageManager.GetInstance();
            string message = l.GetText("MSG_OrientOnSurface") + ":\n" + l.GetText("MSG_OrientOnSurfaceStep1");
            // The returned id is needed later to change and delete this message.
            mMessageId = context.MessageBoard.ShowMessage(message, DisplayLocation.LEFT_TOP, 0, true);
            mSaveManipualtorEnable = context.Manipulator.Enable;
            // Saved first so StopOrientation can put the manipulator back as it was.
            context.Manipulator.Enable = false;
        }

        public void StopOrientation()
        {
            HyModeManager.GetInstance().OnModeChange -= OnModeChange;
            Hy3DControl context = mContext;
            HyModeManager.GetInstance().DrawMode = mSaveMode;
            context.BedModel.PickableBoundarybox = false;
            context.MessageBoard.DeleteMessage(mMessageId);
            mMessageId = "";
            mContext.EventMouseDown -= OnMouseDown;
            mContext.EventMouseMove -= OnMouseMove;
            context.Manipulator.Enable = mSaveManipualtorEnable;
        }

        private bool OnModeChange(object sender, Hy3DDrawMode ePrevMode, Hy3DDrawMode eCurrentMode)
        {
            return false;
        }

        /// <summary>
        /// Computes the face normal from its three vertices in model space and transforms it by the
        /// model's RSMatrix, so the normals of two different models can be compared.
        /// </summary>
        private RHVector3 CalcBedCoordinateNormal(Hy3DModel model, uint face)
        {
            RHVector3 p1, p2, p3;
            model.Mesh.GetFaceVertices(face, out p1, out p2, out p3);
            RHVector3 normal = HyMath.CalcNormal(p1, p2, p3);
            normal = HyMath.TransformVector(model.RSMatrix, normal);
            return normal;
        }

        /// <summary>
        /// Only left clicks act. A merged parent is tested through its children, and the first
        /// child hit wins; otherwise e.arg itself is tested. The handler returns false in every
        /// case.
        /// </summary>
        public bool OnMouseDown(object sender, Hy3DEventArg e)
        {
            if (e.button == MouseButtons.Left) //left mouse button
            {
                Hy3DControl mControl = mContext;
                PickingInfo hitInfo = null;
                Hy3DPrintModel pm = e.arg as Hy3DPrintModel;
                Hy3DModel[] models;
                if (pm != null && pm.MergedModel == Hy3DPrintModel.MergeState.Parent)
                {
                    models = new Hy3DModel[pm.Childs.Count];
                    int i = 0;
                    foreach (var q in pm.Childs)
                        models[i++] = (Hy3DModel)q;
                }
                else
                {
                    models = new Hy3DModel[1];
                    models[0] = (Hy3DModel)e.arg;
                }
                foreach (var m in models)
                {
                    hitInfo = mControl.FastPickingModelCollision(e, m, false);
                    if (hitInfo != null)
                        break;
                }
                if (hitInfo != null)
                {
                    // With no source yet, or a click again on the source model, the source face is
                    // (re)selected.
                    if (mHitInfo1 == null || (hitInfo.Model != null && mHitInfo1 != null && hitInfo.Model == mHitInfo1.Model))
                    {
                        for (int i = 0; i < models.Length; i++)
                        { 
                            var md = models[i] as Hy3DPrintModel;
                            if (md != null && hitInfo.Model == md)
                            {
                                // The previous source face goes back to the base color before the
                                // new one is highlighted.
                                if (mHitInfo1 != null)
                                    ((Hy3DPrintModel)mHitInfo1.Model).Mesh.SetSpecificFaceColor((uint)mHitInfo1.HitFace, mBaseColor);
                                mHitInfo1 = hitInfo;
                                var hitmodel = (Hy3DPrintModel)hitInfo.Model;
                                RHVector3 p1 = new RHVector3(0, 0, 1);
                                RHVector3 p2 = new RHVector3(0, 0, 0);
                                // n is the normalized difference of two points transformed by
                                // tempMat, which combines the inverse of the model's modelview
                                // matrix with the control's ModelView. It is passed to
                                // FindNeighborFace with the hit face.
                                Matrix4 tempMat = Matrix4.Mult(Matrix4.Invert(md.ModelviewMat), mControl.ModelView);
                                p1 = HyMath.TransformVector(tempMat, p1);
                                p2 = HyMath.TransformVector(tempMat, p2);
                                RHVector3 n = p2.Sub(p1);
                                n.NormalizeSafe();
                                List<uint> faceVector = hitmodel.Mesh.FindNeighborFace((uint)mHitInfo1.HitFace, 20.0f, -1f, n);
                                for (int j = 0; j < faceVector.Count; j++)
                                {
                                    hitmodel.Mesh.SetSpecificFaceColor(faceVector[j], Hy3DColor.Green);
                                }
                                hitmodel.Mesh.SetSpecificFaceColor((uint)mHitInfo1.HitFace, mSelectColor);
                                HyLanguageManager l = HyLanguageManager.GetInstance();
                                string message = l.GetText("MSG_OrientOnSurface") + ":\n(" + mHitInfo1.Model.Name + ") " + l.GetText("MSG_OrientOnSurfaceStep2");
                                mControl.MessageBoard.ChangeMessage(mMessageId, message);
                                mControl.NormalStick.IncludeBedBoundary = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A click on a model other than the source picks the target face and
                        // applies the rotation.
                        if (mHitInfo1 != null)
                        {
                            mHitInfo2 = hitInfo;
                            if (mHitInfo1.Model != null && mHitInfo2 != null && mHitInfo2.Model != null &&
                                mHitInfo1.Model != mHitInfo2.Model)
                            {
                                Hy3DPrintModel model1 = (Hy3DPrintModel)mHitInfo1.Model;
                                Hy3DPrintModel parent = (Hy3DPrintModel)model1.Parent;
                                Hy3DPrintModel model;
                                // When the source model belongs to a merged parent, the parent is
                                // turned so the whole group rotates together.
                                if (parent != null && parent.MergedModel == Hy3DPrintModel.MergeState.Parent)
                                    model = parent;
                                else
                                    model = model1;
                                HyTransformArgument args = new HyTransformArgument();
                                // args records the transform before the change and is updated
                                // again after RSMatrix is set, so CMD_MODEL_TRANSFORM carries both
                                // states.
                                args.Applay = false;
                                args.UpdateTransform(model);
                                RHVector3 normal1 = CalcBedCoordinateNormal(mHitInfo1.Model, (uint)mHitInfo1.HitFace);
                                RHVector3 normal2 = CalcBedCoordinateNormal(mHitInfo2.Model, (uint)mHitInfo2.HitFace);
                                // The rotation carries the source face normal onto the target
                                // normal and is combined after the turned model's existing RSMatrix.
                                Matrix4 rotMat = HyMath.GetRotationMatrix(normal1, normal2);
                                Matrix4 rsMat = Hy3DUtil.CloneMatrix(model.RSMatrix);
                                RHVector3 oldPos = new RHVector3(mHitInfo1.Model.Position);
                                Matrix4 newMat = Matrix4.Mult(rsMat, rotMat);
                                model.RSMatrix = newMat;
                                args.UpdateTransform(model, false);
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, args, true);
                                HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_3D_RENDER_AFTER_ASYNC, mContext, HyAsyncRenderEventFlag.RenderFlag_Raft);
                                
                                // Ends the tool once the rotation has been sent.
                                mControl.StopOrientingModel();
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Asks the control to redraw the normal display in yellow for this mouse event and
        /// repaint; it runs for as long as the handler stays attached.
        /// </summary>
        public bool OnMouseMove(object sender, Hy3DEventArg e)
        {
            if (mContext != null)
            {
                mContext.UpdateDisplayNormal(new Hy3DColor(Color.Yellow), e);
                mContext.Invalidate(false);
            }
            return false;
        }
    }
}
