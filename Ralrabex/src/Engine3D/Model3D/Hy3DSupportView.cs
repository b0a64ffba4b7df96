/*
 * Collects the print models into one world-space triangle mesh (MergedModel) and moves their
 * supports under it, so supports can be made and edited against that single mesh. Start builds the
 * merged model, records which print model each support came from and subscribes the click handler.
 * Supports come either from a click (OnMouseDown, then MakeSupportDown through the manager) or
 * from the automatic path: PrepareSupportGenerate marks overhanging faces, and
 * GenerateAutoSupport_Async puts supports on grid points over them through MakeSupportDown and
 * CreateSupport. End unsubscribes and hands each support back to an owner found by OwnerOf, then
 * Clear drops all shared state. Most methods do nothing while the merged model is null, so Start
 * must run before them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OpenTK;
using Ralrabex.Engine3D.Core;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// The support editor's scene. Start gathers the visible print models into one merged model
    /// in world space (MergedModel) and takes their supports along; supports are made on it by
    /// hand (CreateSupport) or automatically under the faces that overhang more than the support
    /// angle (MakeAutoSupport_Async marks them, GenerateAutoSupport_Async builds the supports).
    /// End hands every support to the print model it stands under, in that model's own space.
    /// </summary>
    public class Hy3DSupportView : Hy3DModel
    {
        private readonly Hy3DControl mControl;
        /// <summary>
        /// Null before Start and after End or Clear; every entry point below checks it.
        /// </summary>
        private Hy3DMergedModel mMerged;
        /// <summary>
        /// Made on first access to GhostSupport and dropped by Clear.
        /// </summary>
        private Hy3DSupport mGhost;
        /// <summary>
        /// Support to the print model it came from in Start or was created for; OwnerOf tries this
        /// first.
        /// </summary>
        private readonly Dictionary<Hy3DSupport, Hy3DPrintModel> mOwners = new Dictionary<Hy3DSupport, Hy3DPrintModel>();
        /// <summary>
        /// Supports made by GenerateAutoSupport_Async; ClearAutoSupport removes exactly these, and
        /// EditAutoSupport forgets them.
        /// </summary>
        private readonly List<Hy3DSupport> mAutoSupports = new List<Hy3DSupport>();
        /// <summary>
        /// Triangle numbers in the merged mesh; triangle n uses floats 9n to 9n+8 of the vertex
        /// array.
        /// </summary>
        private readonly List<uint> mOverhangFaces = new List<uint>();
        private float mSelecterRadius = 1f;
        /// <summary>
        /// Gives the names Support_0, Support_1 and so on; Clear does not reset it, so numbering
        /// continues across sessions.
        /// </summary>
        private int mSupportCount = 0;

        public Hy3DSupportView(Hy3DControl control, string name)
            : base(control, name, 0)
        {
            mControl = control;
        }

        public Hy3DMergedModel MergedModel
        {
            get { return mMerged; }
        }

        /// <summary>The preview of the support being made, with the current shape values.</summary>
        public Hy3DSupport GhostSupport
        {
            get
            {
                // Built with no top or bottom face data, and against whatever mMerged is at that
                // moment, which is null if read before Start.
                if (mGhost == null)
                {
                    mGhost = NewSupport(null, null, HySupportManager.GetInstance().SupportType, "GhostSupport",
                        new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_GHOST_COLOR));
                    mGhost.Visible = false;
                    mGhost.Pickable = false;
                    AddChild(mGhost);
                }
                return mGhost;
            }
        }

        private Hy3DSupport NewSupport(HySupportFaceData top, HySupportFaceData bottom, HySupportType type, string name, Hy3DColor color)
        {
            // Every support gets the manager's shape constants and mMerged as its target model.
            return new Hy3DSupport(mControl, mMerged, name, color, top, bottom,
                HySupportManager.SUPPORT_TOP_TOP, HySupportManager.SUPPORT_TOP_BOTTOM,
                HySupportManager.SUPPORT_BOTTOM_TOP, HySupportManager.SUPPORT_BOTTOM_BOTTOM,
                HySupportManager.SUPPORT_EDGE_TOP, HySupportManager.SUPPORT_EDGE_BOTTOM,
                HySupportManager.SUPPORT_Z_DISTANCE, type);
        }

        /// <summary>The print models' own meshes (without supports) in world space, appended to v.</summary>
        private static void AddWorldVertices(Hy3DPrintModel model, List<float> v)
        {
            float[] mesh = model.Mesh.GetVertices();
            Matrix4 mat = model.RetrieveAncestorMatrix();
            if (mesh != null)
            {
                // Steps one xyz triple at a time; a trailing incomplete triple is skipped (a
                // length of 10 visits 0, 3 and 6).
                for (int i = 0; i + 2 < mesh.Length; i += 3)
                {
                    Vector3 p = Vector3.TransformPosition(new Vector3(mesh[i], mesh[i + 1], mesh[i + 2]), mat);
                    v.Add(p.X); v.Add(p.Y); v.Add(p.Z);
                }
            }
            // Recurses into visible print-model children but not supports, so nested parts enter
            // the merged mesh and supports do not.
            foreach (Hy3DNode child in model.GetChildList())
                if (child is Hy3DPrintModel && !(child is Hy3DSupport) && ((Hy3DPrintModel)child).Visible)
                    AddWorldVertices((Hy3DPrintModel)child, v);
        }

        public void Start()
        {
            // Clearing first lets Start run again and rebuild the scene from scratch.
            Clear();
            mMerged = new Hy3DMergedModel(mControl, "MergedModel");
            List<float> vertices = new List<float>();
            foreach (Hy3DPrintModel model in mControl.Get3DView().GetPrintModels(true))
            {
                AddWorldVertices(model, vertices);
                // Iterates over a copy because RemoveChild below changes the child list during the
                // loop.
                foreach (Hy3DNode child in new List<Hy3DNode>(model.GetChildList()))
                {
                    Hy3DSupport support = child as Hy3DSupport;
                    if (support == null)
                        continue;
                    // into world space, under the merged model
                    support.TransformToTargetChild(mMerged, model.RetrieveAncestorMatrix());
                    // The support is moved only after it has been transformed with its model's
                    // matrix.
                    model.RemoveChild(support);
                    support.TargetModel = mMerged;
                    mMerged.AddChild(support);
                    // Lets End return the support to the same model.
                    mOwners[support] = model;
                }
            }
            // A flat triangle list, so face numbers used later are simply vertex offset divided by
            // 9.
            mMerged.Mesh.SetVertices(vertices.ToArray());
            // Normals are derived from the vertices just set, so this call must come after
            // SetVertices.
            mMerged.Mesh.MakeNormal();
            mMerged.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MODEL_NORMAL));
            mMerged.Pickable = true;
            mMerged.UpdateBoundary();
            AddChild(mMerged);
            // Removing before adding keeps one subscription when Start runs twice; otherwise one
            // click would create two supports.
            mControl.EventMouseDown -= OnMouseDown;
            mControl.EventMouseDown += OnMouseDown;
            mControl.Invalidate();
        }

        /// <summary>In create mode a left click on the model puts a support under the point clicked (the press is used up).</summary>
        private bool OnMouseDown(object sender, Hy3DEventArg e)
        {
            HySupportManager manager = HySupportManager.GetInstance();
            // Returning false leaves the press to other handlers; only a left click on the merged
            // model in create mode is handled.
            if (e.button != System.Windows.Forms.MouseButtons.Left || mMerged == null || !manager.IsCreateMode || e.arg != mMerged)
                return false;
            PickingInfo pick = mControl.FastPickingModelCollision(e, mMerged);
            if (pick == null || pick.Model != mMerged || pick.HitFace < 0)
                return false;
            // the pick is in eye space, the merged model's vertices on the bed's coordinates
            RHVector3 top = HyMath.TransformVector(Matrix4.Invert(mControl.ModelView), pick.PickPoint);
            // The hit face becomes the top face, which MakeSupportDown skips when searching below;
            // true sends creation through the manager.
            MakeSupportDown(top, pick.HitFace, mMerged.Mesh.GetVertices(), manager.SupportType, true);
            return true;
        }

        /// <summary>The print model a support stands under: its recorded owner, else the one whose box holds its top.</summary>
        private Hy3DPrintModel OwnerOf(Hy3DSupport support, List<Hy3DPrintModel> models)
        {
            Hy3DPrintModel owner;
            // A recorded owner counts only while it is still among the current print models.
            if (mOwners.TryGetValue(support, out owner) && models.Contains(owner))
                return owner;
            // Without a top collision no box test can match, and the first model is used.
            RHVector3 top = support.TopCollision != null ? support.TopCollision.WorldPosition : null;
            foreach (Hy3DPrintModel model in models)
            {
                RHBoundingBox b = model.BBox;
                // Only X and Y are tested; where boxes overlap, the first model in the list wins.
                if (top != null && top.X >= b.xMin && top.X <= b.xMax && top.Y >= b.yMin && top.Y <= b.yMax)
                    return model;
            }
            // Null only when there are no print models; End then leaves the support under the
            // merged model, which Clear drops.
            return models.Count > 0 ? models[0] : null;
        }

        public void End()
        {
            // Unsubscribing first keeps a click from adding a support while the scene is being
            // taken apart.
            mControl.EventMouseDown -= OnMouseDown;
            Cancel();
            if (mMerged != null)
            {
                List<Hy3DPrintModel> models = mControl.Get3DView().GetPrintModels(true);
                foreach (Hy3DSupport support in mMerged.GetSupportList())
                {
                    Hy3DPrintModel owner = OwnerOf(support, models);
                    if (owner == null)
                        continue;
                    mMerged.RemoveChild(support);
                    // Counterpart of Start: there the model's matrix was passed, here the
                    // identity, with the owner as target.
                    support.TransformToTargetChild(owner, Matrix4.Identity);
                    support.TargetModel = owner;
                    owner.AddChild(support);
                }
                // Boxes are refreshed since the models' support children changed.
                foreach (Hy3DPrintModel model in models)
                    model.UpdateBoundary();
            }
            Clear();
            mControl.Invalidate();
        }

        public override void Clear()
        {
            // Also removes the merged model and ghost from the scene; mSupportCount and
            // mSelecterRadius survive.
            RemoveAllChild();
            mMerged = null;
            mGhost = null;
            mOwners.Clear();
            mAutoSupports.Clear();
            mOverhangFaces.Clear();
        }

        /// <summary>Drops the support being made: the preview goes away.</summary>
        public void Cancel()
        {
            if (mGhost != null)
                mGhost.Visible = false;
        }

        /// <summary>Radius (mm) around a picked point within which auto supports are edited.</summary>
        public void SetSelecterRadius(float radius)
        {
            mSelecterRadius = radius;
        }

        /// <summary>Applies one value of the support panel to the support.</summary>
        public void UpdateSupport(Hy3DControl control, Hy3DSupport support, HyCommandType type, float value)
        {
            if (support == null)
                return;
            // Unknown command types return here, skipping UpdateShape and the redraw.
            switch (type)
            {
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED: support.UpdatePosition(AXIS.X, value); break;
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED: support.UpdatePosition(AXIS.Y, value); break;
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:
                    {
                        // A new vector from the current bottom with only X replaced, so Y and Z
                        // keep their values.
                        RHVector3 p = new RHVector3(support.BottomPosition); p.X = value; support.SetBottomPosition(p);
                    }
                    break;
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:
                    {
                        // Same as above with only Y replaced.
                        RHVector3 p = new RHVector3(support.BottomPosition); p.Y = value; support.SetBottomPosition(p);
                    }
                    break;
                case HyCommandType.CMD_SUPPORT_EDGE_TOP_CHANGED: support.TopHeight = value; break;
                case HyCommandType.CMD_SUPPORT_EDGE_BOTTOM_CHANGED: support.BottomHeight = value; break;
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_TOP_CHANGED: support.TopTop = value; break;
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_BOTTOM_CHANGED: support.TopBottom = value; break;
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_TOP_CHANGED: support.BottomTop = value; break;
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_BOTTOM_CHANGED: support.BottomBottom = value; break;
                default: return;
            }
            // Reached for every handled value, so the shape is rebuilt after each change.
            support.UpdateShape();
            if (control != null)
                control.Invalidate();
        }

        public Hy3DSupport CreateSupport(Hy3DControl control, Hy3DPrintModel selected, HySupportFaceData top, HySupportFaceData bottom, HySupportType type)
        {
            // Nothing can be made before Start or without both face data.
            if (mMerged == null || top == null || bottom == null)
                return null;
            Hy3DSupport support = NewSupport(top, bottom, type, "Support_" + (mSupportCount++),
                new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_NORMAL_COLOR));
            mMerged.AddChild(support);
            support.UpdateShape();
            // An owner is recorded only for a real print model; with null, the merged model or a
            // support, OwnerOf falls back to the box test.
            if (selected != null && !(selected is Hy3DMergedModel) && !(selected is Hy3DSupport))
                mOwners[support] = selected;
            if (control != null)
                control.Invalidate();
            return support;
        }

        /// <summary>
        /// Marks the faces that need support: those whose normal points down more steeply than
        /// the support angle allows (angle measured from straight down), above the bed.
        /// </summary>
        public void PrepareSupportGenerate()
        {
            mOverhangFaces.Clear();
            if (mMerged == null)
                return;
            float[] v = mMerged.Mesh.GetVertices();
            // The marking test is -n.Z >= cos(limit angle). With 45 degrees the limit is about
            // 0.707: a face pointing straight down (-n.Z = 1) is marked, one tilted 60 degrees
            // from down (0.5) is not.
            double limit = Math.Cos(HySupportManager.SUPPORT_ANGLE_LIMIT * Math.PI / 180.0);
            // Resets every face colour so faces marked by an earlier call lose their mark.
            mMerged.Mesh.ClearAllFaceColor(mMerged.GetColor());
            for (int i = 0; i + 8 < v.Length; i += 9)
            {
                RHVector3 a = new RHVector3(v[i], v[i + 1], v[i + 2]);
                RHVector3 b = new RHVector3(v[i + 3], v[i + 4], v[i + 5]);
                RHVector3 c = new RHVector3(v[i + 6], v[i + 7], v[i + 8]);
                // The normal's direction follows the vertex winding through (b - a) x (c - a).
                RHVector3 n = b.Sub(a).CrossProduct(c.Sub(a)).NormalizeSafe();
                // Faces with any vertex within MIN_DISTANCE_FROM_BED of the bed are not marked.
                float lowest = Math.Min(a.Z, Math.Min(b.Z, c.Z));
                if (-n.Z >= limit && lowest > HySupportManager.MIN_DISTANCE_FROM_BED)
                {
                    // For example the floats at i = 27 belong to face 3.
                    uint face = (uint)(i / 9);
                    mOverhangFaces.Add(face);
                    mMerged.Mesh.SetSpecificFaceColor(face, new Hy3DColor(HySupportManager.LIMIT_ANGLE_COLOR));
                }
            }
        }

        public void MakeAutoSupport_Async(BackgroundWorker worker)
        {
            // Marking runs synchronously, so progress jumps straight to 100.
            PrepareSupportGenerate();
            if (worker != null)
                worker.ReportProgress(100);
        }

        /// <summary>
        /// Puts supports under the marked faces, one at each point of a grid of MINIMUM_FLAT_SPACING
        /// that falls on a face, reaching down to the model below or to the bed. Progress is
        /// reported between progressFrom and progressTo percent.
        /// </summary>
        public void GenerateAutoSupport_Async(BackgroundWorker worker, int progressFrom, int progressTo)
        {
            if (mMerged == null)
                return;
            // Marks faces only if none are marked; on a mesh with no overhangs nothing is
            // generated.
            if (mOverhangFaces.Count == 0)
                PrepareSupportGenerate();
            float[] v = mMerged.Mesh.GetVertices();
            // A floor of 0.5 keeps the grid from becoming denser than that and rules out dividing
            // by zero.
            float spacing = Math.Max(0.5f, HySupportManager.MINIMUM_FLAT_SPACING);
            // Grid points already used across all faces, so a point on an edge shared by two faces
            // gets one support.
            HashSet<long> used = new HashSet<long>();
            HySupportType type = HySupportManager.GetInstance().SupportType;

            for (int k = 0; k < mOverhangFaces.Count; k++)
            {
                // Checked once per face; supports made before cancelling stay.
                if (worker != null && worker.CancellationPending)
                    return;
                int i = (int)mOverhangFaces[k] * 9;
                RHVector3 a = new RHVector3(v[i], v[i + 1], v[i + 2]);
                RHVector3 b = new RHVector3(v[i + 3], v[i + 4], v[i + 5]);
                RHVector3 c = new RHVector3(v[i + 6], v[i + 7], v[i + 8]);
                // Grid indices inside the triangle's XY box: with spacing 2 and X from 3.1 to 8.9,
                // gx runs 2 to 4, giving x = 4, 6 and 8.
                int gx0 = (int)Math.Ceiling(Math.Min(a.X, Math.Min(b.X, c.X)) / spacing);
                int gx1 = (int)Math.Floor(Math.Max(a.X, Math.Max(b.X, c.X)) / spacing);
                int gy0 = (int)Math.Ceiling(Math.Min(a.Y, Math.Min(b.Y, c.Y)) / spacing);
                int gy1 = (int)Math.Floor(Math.Max(a.Y, Math.Max(b.Y, c.Y)) / spacing);
                for (int gx = gx0; gx <= gx1; gx++)
                    for (int gy = gy0; gy <= gy1; gy++)
                    {
                        // gx fills the high 32 bits and gy's bit pattern the low 32, so each (gx,
                        // gy) pair gets its own key; gx = 2, gy = -1 gives 0x2FFFFFFFF.
                        long key = ((long)gx << 32) ^ (uint)gy;
                        float z;
                        if (used.Contains(key) || !VerticalHit(a, b, c, gx * spacing, gy * spacing, out z))
                            continue;
                        used.Add(key);
                        RHVector3 topPoint = new RHVector3(gx * spacing, gy * spacing, z);
                        // The marked face is passed as the top face, so the downward search skips
                        // it.
                        Hy3DSupport support = MakeSupportDown(topPoint, (int)mOverhangFaces[k], v, type, false);
                        if (support != null)
                            mAutoSupports.Add(support);
                    }
                if (worker != null)
                    worker.ReportProgress(progressFrom + (progressTo - progressFrom) * (k + 1) / mOverhangFaces.Count);
            }
        }

        /// <summary>Where the vertical line through (x, y) crosses the triangle, if it does.</summary>
        private static bool VerticalHit(RHVector3 a, RHVector3 b, RHVector3 c, float x, float y, out float z)
        {
            z = 0;
            // Twice the triangle's signed area in XY; near zero for faces seen edge-on from above,
            // which are never hit.
            double d = (b.Y - c.Y) * (a.X - c.X) + (c.X - b.X) * (a.Y - c.Y);
            if (Math.Abs(d) < 1e-12)
                return false;
            // l1, l2 and l3 are barycentric weights of (x, y); a negative one means the point is
            // outside, while a point on an edge (weight zero) counts as a hit.
            double l1 = ((b.Y - c.Y) * (x - c.X) + (c.X - b.X) * (y - c.Y)) / d;
            double l2 = ((c.Y - a.Y) * (x - c.X) + (a.X - c.X) * (y - c.Y)) / d;
            double l3 = 1 - l1 - l2;
            if (l1 < 0 || l2 < 0 || l3 < 0)
                return false;
            // Example: a = (0,0,5), b = (2,0,5), c = (0,2,9) at (0,1) gives d = 4, l1 = 0.5, l2 =
            // 0, l3 = 0.5, so z = 7.
            z = (float)(l1 * a.Z + l2 * b.Z + l3 * c.Z);
            return true;
        }

        /// <summary>A support from topPoint straight down to the highest face below it, or to the bed (by hand: through the manager's checks).</summary>
        private Hy3DSupport MakeSupportDown(RHVector3 topPoint, int topFace, float[] v, HySupportType type, bool byHand)
        {
            float bestZ = float.MinValue;
            int bestFace = -1;
            // Visits every face, so each support costs time linear in the face count.
            for (int i = 0; i + 8 < v.Length; i += 9)
            {
                if (i / 9 == topFace)
                    continue;
                float z;
                RHVector3 a = new RHVector3(v[i], v[i + 1], v[i + 2]);
                RHVector3 b = new RHVector3(v[i + 3], v[i + 4], v[i + 5]);
                RHVector3 c = new RHVector3(v[i + 6], v[i + 7], v[i + 8]);
                // A face counts only if it lies more than MIN_DISTANCE_EACH_OTHER below the top;
                // the highest such face wins.
                if (VerticalHit(a, b, c, topPoint.X, topPoint.Y, out z) && z < topPoint.Z - HySupportManager.MIN_DISTANCE_EACH_OTHER && z > bestZ)
                {
                    bestZ = z;
                    bestFace = i / 9;
                }
            }
            HySupportFaceData top = new HySupportFaceData(mMerged, topFace, HySupportFaceData.HySupportDataType.SUPPORT_DATA_POINT,
                topPoint, HySupportManager.SUPPORT_ANGLE_LIMIT);
            // With no face below, the bottom is a bed point at z 0 with face 0.
            HySupportFaceData bottom = bestFace >= 0
                ? new HySupportFaceData(mMerged, bestFace, HySupportFaceData.HySupportDataType.SUPPORT_DATA_FACE,
                    new RHVector3(topPoint.X, topPoint.Y, bestZ), HySupportManager.SUPPORT_ANGLE_LIMIT)
                : new HySupportFaceData(mMerged, 0, HySupportFaceData.HySupportDataType.SUPPORT_DATA_BED,
                    new RHVector3(topPoint.X, topPoint.Y, 0), HySupportManager.SUPPORT_ANGLE_LIMIT);
            // Only the non-manual path always lands under mMerged with the manual colour; neither
            // path records an owner, since selected is null.
            return byHand ? HySupportManager.GetInstance().CreateSupport(mControl, null, top, bottom, type) : CreateSupport(mControl, null, top, bottom, type);
        }

        /// <summary>The automatic supports become ordinary ones, edited like supports made by hand.</summary>
        public void EditAutoSupport()
        {
            // The supports stay under the merged model, but ClearAutoSupport and
            // CheckAutoSupportState no longer see them.
            mAutoSupports.Clear();
        }

        /// <summary>Removes the automatic supports (and the control points when asked).</summary>
        public void ClearAutoSupport(bool withControlPoint)
        {
            if (mMerged == null)
                return;
            // Removes each one from the scene and from the owner map; supports made by hand are
            // untouched.
            foreach (Hy3DSupport support in mAutoSupports)
            {
                mMerged.RemoveChild(support);
                mOwners.Remove(support);
            }
            mAutoSupports.Clear();
            if (withControlPoint)
                mMerged.RemoveAllControlPoint();
            mControl.Invalidate();
        }

        /// <summary>True when automatic supports stand under the model.</summary>
        public bool CheckAutoSupportState(Hy3DPrintModel model)
        {
            // Ownership is judged the same way as in End.
            List<Hy3DPrintModel> models = mControl.Get3DView().GetPrintModels(true);
            foreach (Hy3DSupport support in mAutoSupports)
                if (OwnerOf(support, models) == model)
                    return true;
            return false;
        }
    }
}
