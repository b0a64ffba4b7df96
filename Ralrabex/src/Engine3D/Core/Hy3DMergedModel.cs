/*
 * Keeps a merged print model together with the supports and support control points attached to it
 * as child nodes. The child add and remove overrides pass each node through private bookkeeping
 * first. This keeps the support list, and the coloring of the mesh faces under each support's top
 * contact, in step with the scene tree. IsThereNearSupport searches that list for an existing
 * support that a new top face could join, using an angle limit, a collision ray against this model
 * and a height band. Drawing renders the children before the model's own mesh, and the boundary
 * covers only that mesh.
 */
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.Engine3D.Tool;
using Ralrabex.UICore;
using OpenTK;
using System;
using System.Collections.Generic;

namespace Ralrabex.Engine3D.Core
{
    public class Hy3DMergedModel : Hy3DPrintModel
    {
        private static readonly object m_SyncSupportObject = new object();

        /// <summary>
        /// Control points are tracked here as well as in the child list; AddControlPoint and
        /// RemoveControlPoint update both together.
        /// </summary>
        private List<Hy3DSupportControlPoint> m_ArrControlPoint;
        /// <summary>
        /// Registered supports, used as the search set of IsThereNearSupport; AddSupport,
        /// RemoveSupport and IsThereNearSupport lock on this list.
        /// </summary>
        private List<Hy3DSupport> m_ArrSupport = new List<Hy3DSupport>();
        public Hy3DMergedModel(object context, string name = "MergedModel")
            : base(context, name)
        {
            m_ArrControlPoint = new List<Hy3DSupportControlPoint>();
            Landable = false;
        }

        ~Hy3DMergedModel()
        {
        }

        /// <summary>
        /// Measures the angle at pointStart between the direction to pointEnd and the direction to
        /// pointTop, and accepts it when it is below 45 in the units HyMath.CalcAngle returns. When
        /// the new face lies close to the line from a support's middle point to its top, the angle
        /// is small and the support passes.
        /// </summary>
        private bool CheckLimitAngle(RHVector3 pointStart, RHVector3 pointEnd, RHVector3 pointTop, out float angle)
        {
            RHVector3 topdir = pointEnd.Sub(pointStart);
            topdir.NormalizeSafe();

            RHVector3 targetdir = pointTop.Sub(pointStart);
            targetdir.NormalizeSafe();

            angle = HyMath.CalcAngle(topdir, targetdir);
            if (angle < 45)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false only when no support is registered. Otherwise it returns true even when no
        /// candidate passes, leaving outNearSupport null, so callers must check the out value. A
        /// first pass filters candidates, and a second picks the one with the smallest angle.
        /// </summary>
        public bool IsThereNearSupport(HySupportFaceData oTopFace, out Hy3DSupport outNearSupport)
        {
            outNearSupport = null;
            // This count is read before the lock is taken.
            if (m_ArrSupport.Count == 0)
            {
                return false;
            }
            lock (m_ArrSupport)
            {
                Hy3DControl control = Context as Hy3DControl;

                Hy3DSupport targetSupport = null;
                List<Hy3DPrintModel> list = new List<Hy3DPrintModel>();
                list.Add(this);
                List<Hy3DSupport> tempList = new List<Hy3DSupport>();
                //floor에서 45도 안쪽만 체크
                foreach (Hy3DSupport support in m_ArrSupport)
                {
                    // Supports without a middle collision point, branch supports and supports
                    // already marked as colliding cannot take a new connection.
                    if (support.MiddleCollision == null || support.SupportType == HySupportType.SUPPORT_BRANCH || support.IsCollision)
                    {
                        continue;
                    }

                    float angle = 0;
                    if (!CheckLimitAngle(support.MiddleCollision.LocalPosition, oTopFace.LocalPosition, support.TopCollision.LocalPosition, out angle))
                    {
                        continue;
                    }

                    // This distance and the hit distances below are both rounded to whole units
                    // before comparing. A hit whose rounded distance reaches the rounded distance
                    // to the middle point does not block.
                    float dist = (float)Math.Round(oTopFace.LocalPosition.Distance(support.MiddleCollision.LocalPosition));
                    List<CollisionInfo> arrOutputInfo = new List<CollisionInfo>();
                    // Casts from the face toward the support's middle point, against this model
                    // only. Hits on a support, or at or beyond the middle point, are ignored; any
                    // other nearer hit means the model is in the way.
                    arrOutputInfo = control.CollisionTestInModelList(list, oTopFace.WorldPosition, true, support.MiddleCollision.WorldPosition);
                    bool bInterSect = false;
                    if (arrOutputInfo.Count > 0)
                    {
                        foreach (CollisionInfo info in arrOutputInfo)
                        {
                            if (info.Model is Hy3DSupport || (float)Math.Round(info.Distance) >= dist)
                            {
                                continue;
                            }

                            bInterSect = true;
                            break;
                        }
                        arrOutputInfo.Clear();

                        if (bInterSect)
                        {
                            continue;
                        }
                    }

                    //상단 충돌 지점 높이의 ±15% 범위를 벗어나면 무시
                    float fDownEnd = support.TopCollision.LocalPosition.Z * 0.85f;
                    float fTopEnd = support.TopCollision.LocalPosition.Z * 1.15f;
                    // Example: a top contact at Z 20 accepts faces with Z from 17 to 23.
                    if (fDownEnd > oTopFace.LocalPosition.Z || oTopFace.LocalPosition.Z > fTopEnd)
                    {
                        continue;
                    }

                    tempList.Add(support);
                }

                float minAngle = 360;
                // Second pass; the angle is computed again because the first pass did not keep it.
                foreach (Hy3DSupport support in tempList)
                {
                    float angle = 0;
                    if (!CheckLimitAngle(support.MiddleCollision.LocalPosition, oTopFace.LocalPosition, support.TopCollision.LocalPosition, out angle))
                    {
                        continue;
                    }

                    {
                        //바닥으로 부터 가장 가까운 놈을 구해서 연결 해야 한다.
                        float disance = oTopFace.BedPosition.Distance(support.MiddleCollision.BedPosition);
                        float fCompare = oTopFace.BedPosition.Z;
                        // The bed-space distance from the face to the middle point must not exceed
                        // the face's own bed-space Z.
                        if (disance > fCompare)
                        {
                            continue;
                        }
                        else
                        {
                            // A strictly smaller angle is required, so on a tie the earlier
                            // support in list order is kept.
                            if (angle >= minAngle)
                            {
                                continue;
                            }
                            minAngle = angle;
                        }
                    }

                    targetSupport = support;

                }

                outNearSupport = targetSupport;

                return true;
            }
        }

        public void RemoveAllControlPoint()
        {
            // RemoveChild here is the override, which changes only the support list, so
            // m_ArrControlPoint is not altered during the loop and is cleared afterwards.
            foreach (Hy3DSupportControlPoint point in m_ArrControlPoint)
            {
                RemoveChild(point);
            }
            m_ArrControlPoint.Clear();
        }

        public void AddControlPoint(Hy3DSupportControlPoint oControlPoint)
        {
            m_ArrControlPoint.Add(oControlPoint);
            // Goes through the AddChild override below.
            AddChild(oControlPoint);
        }

        public void RemoveControlPoint(Hy3DSupportControlPoint oControlPoint)
        {
            m_ArrControlPoint.Remove(oControlPoint);
            RemoveChild(oControlPoint);
        }

        /// <summary>
        /// AddSupport runs before the base insert, so the faces are colored and the support is
        /// listed before it joins the child list. Its collision with the model is rechecked only
        /// after insertion.
        /// </summary>
        public override void AddChildFront(Hy3DNode node)
        {
            AddSupport(node);
            base.AddChildFront(node);

            //추가될 때 이전에 그렸던 실패한 지지대를 다시 그려준다.
            if ((node as Hy3DSupport) is Hy3DSupport)
            {
                (node as Hy3DSupport).CheckCollisionSupportToModel();
            }
        }

        /// <summary>
        /// Same order as AddChildFront, but appending at the end.
        /// </summary>
        public override void AddChild(Hy3DNode node)
        {
            AddSupport(node);
            base.AddChild(node);

            //추가될 때 이전에 그렸던 실패한 지지대를 다시 그려준다.
            if ((node as Hy3DSupport) is Hy3DSupport)
            {
                (node as Hy3DSupport).CheckCollisionSupportToModel();
            }
        }

        /// <summary>
        /// Clears the support list without recoloring faces or resetting group ids, unlike removing
        /// supports one at a time.
        /// </summary>
        public override void RemoveAllChild()
        {
            ClearAllSupport();
            base.RemoveAllChild();
        }

        public override bool RemoveChild(string name)
        {
            // The support is resolved by name before the base removal, while it is still a child.
            RemoveSupport(name);
            return base.RemoveChild(name);
        }

        public override bool RemoveChild(Hy3DNode node)
        {
            RemoveSupport(node);
            return base.RemoveChild(node);
        }

        /// <summary>
        /// Paints every mesh face recorded in the neighbor dictionary of the support's top
        /// collision; a null dictionary paints nothing.
        /// </summary>
        public void SetFaceColor(Hy3DSupport support, Hy3DColor color)
        {
            if (support.TopCollision.DicNeighborFace != null)
            {
                foreach (HySupportFaceData data in support.TopCollision.DicNeighborFace.Values)
                {
                    Mesh.SetSpecificFaceColor((uint)data.FaceID, color);
                }
            }
        }

        /// <summary>
        /// Also stamps each of those faces with the group id: AddSupport passes the top collision's
        /// face id, and RemoveSupport passes -1.
        /// </summary>
        public void SetFaceColorAndGroupId(Hy3DSupport support, Hy3DColor color, int groupId)
        {
            if (support.TopCollision.DicNeighborFace != null)
            {
                foreach (HySupportFaceData data in support.TopCollision.DicNeighborFace.Values)
                {
                    Mesh.SetSpecificFaceColor((uint)data.FaceID, color);
                    data.FaceGroupID = groupId;
                }
            }
        }

        /// <summary>
        /// Reapplies the merged-model color to the faces under every registered support, without
        /// taking the list lock.
        /// </summary>
        public void UpdateFaceColorState()
        {
            Hy3DColor color = new Hy3DColor(HySupportManager.MERGED_MODEL_COLOR);
            foreach (Hy3DSupport support in m_ArrSupport)
            {
                SetFaceColor(support, color);
            }
        }

        private void AddSupport(Hy3DNode node)
        {
            if ((node as Hy3DSupport) is Hy3DSupport)
            {
                lock (m_ArrSupport)
                {
                    Hy3DSupport targetSupport = (node as Hy3DSupport);
                    // Faces under the new support take the merged-model color, with the top face
                    // id as their group.
                    SetFaceColorAndGroupId(targetSupport, new Hy3DColor(HySupportManager.MERGED_MODEL_COLOR), targetSupport.TopCollision.FaceID);
                    m_ArrSupport.Add(targetSupport);
                }
            }
        }

        private void RemoveSupport(string name)
        {
            Hy3DNode child = GetChild(name);
            RemoveSupport(child);
        }

        private void RemoveSupport(Hy3DNode node)
        {
            if ((node as Hy3DSupport) is Hy3DSupport)
            {
                lock (m_ArrSupport)
                {
                    Hy3DSupport targetSupport = (node as Hy3DSupport);
                    // A removed support returns its faces to the limit-angle color and group -1
                    // before leaving the list.
                    SetFaceColorAndGroupId(targetSupport, new Hy3DColor(HySupportManager.LIMIT_ANGLE_COLOR), -1);
                    m_ArrSupport.Remove(targetSupport);
                }
            }
        }

        private void ClearAllSupport()
        {
            m_ArrSupport.Clear();
        }

        public List<Hy3DSupport> GetSupportList()
        {
            // Returns a copy, so callers may iterate it while supports are added or removed.
            return new List<Hy3DSupport>(m_ArrSupport);
        }

        public void DeselectAllSupport()
        {
            foreach (Hy3DSupport support in m_ArrSupport)
            {
                support.Selected = false;
            }
        }

        /// <summary>
        /// Clears the box first and adds only this mesh's bounds, so child supports do not extend
        /// the boundary.
        /// </summary>
        public override void GetMyBoundary(RHBoundingBox b, Matrix4 parentMat, bool mergePosition = false)
        {
            b.Clear();
            b.Add(CalcBoundary(Mesh, parentMat, mergePosition));
        }

        public override void DrawNode(bool pickingMode = false)
        {
            if (!Visible) return;
            if (pickingMode && !Pickable) return;
            SaveModelViewMatrix();

            // Every child is cast to Hy3DModel, so a child of another type throws
            // InvalidCastException. Children are drawn before this model's own Paint call.
            List<Hy3DNode> children = GetChildList();
            for (int i = 0; i < children.Count; i++)
                ((Hy3DModel)children[i]).Draw(pickingMode);

            Paint(pickingMode);
        }
    }
}
