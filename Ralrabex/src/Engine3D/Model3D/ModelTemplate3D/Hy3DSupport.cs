/*
 * Builds and maintains the triangle mesh of one printing support: a tip at the top contact, a body
 * shaft, and a foot or small cap at the bottom contact. The two ends are taken from
 * HySupportFaceData objects. UpdateShape reads the support type and calls one of the Make*
 * builders. Each builder finds the end points, runs BuildSupport or BuildShortSupport to produce
 * vertex data, records a middle collision point and loads the vertices into the mesh. Supports can
 * rest on other supports: they read that support's cached body points, and a parent rebuilds its
 * linked children after an end moves. Mouse events drive an edge state that picks which end an
 * edit replaces, and a one-shot collision test against TargetModel sets the drawing color.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Core;
using Ralrabex.Engine3D.Tool;
using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.UICore;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DSupport : Hy3DPrintModel
    {
        /// <summary>
        /// Side count for every ring, cone and cylinder the builders generate; CylinderSides
        /// returns this constant.
        /// </summary>
        const int DEFAULT_SIDES = 15;
        const int COLLISION_SAMPLING_COUNT = 4;

        public bool IsBaseSupport { get; set; }
        /// <summary>
        /// Radii of the tip at its top and bottom ends and of the foot at its top and bottom ends.
        /// m_MiddleRadius is stored by UpdateMiddleCollision together with the middle collision
        /// point.
        /// </summary>
        float m_TopTopRadius, m_TopBottomRadius, m_BottomTopRadius, m_BottomBottomRadius, m_MiddleRadius;
        /// <summary>
        /// m_TopHeight and m_BottomHeight are the lengths of the tip and foot segments. m_Height is
        /// the distance between the top and bottom contact positions, and UpdateShape refreshes it
        /// before each build.
        /// </summary>
        float m_TopHeight, m_BottomHeight, m_Height;
        /// <summary>
        /// Share of Height kept for the body when MakeEverySupport has to shrink the tip and foot,
        /// because together they are at least as long as the whole support.
        /// </summary>
        float m_BodyRatio = 0.8f;
        int m_Sides;
        float m_ZDistance;
        /// <summary>
        /// Key points of the last built shape, in local coordinates, written at the end of
        /// BuildSupport or BuildShortSupport. Other supports pass BodyTopPoint and BodyBottomPoint
        /// to FindPointOnLine to put their ends on this body's axis, so this support must be built
        /// before any support that depends on it. The points stay null until the first complete
        /// build.
        /// </summary>
        RHVector3 mTopTipPoint = null;
        RHVector3 mTopTipBottomPoint = null;
        RHVector3 mBodyTopPoint = null;
        RHVector3 mBodyBottomPoint = null;
        RHVector3 mFootTopPoint = null;
        RHVector3 mFootBottomPoint = null;
        HySupportType m_SupportType;
        /// <summary>
        /// Contact data for the two ends, plus a dummy middle entry at the body midpoint that link
        /// supports snap their bottom end to.
        /// </summary>
        HySupportFaceData m_BottomCollision;
        HySupportFaceData m_TopCollision;
        HySupportFaceData m_MiddleCollision;
        /// <summary>
        /// While true, the next link or branch build moves the bottom end onto the target support
        /// and then clears the flag. UpdateLinkSupportPosition clears it before rebuilding
        /// children, so a child keeps its current bottom position.
        /// </summary>
        bool m_DirtyBottomLocalPos = true;
        /// <summary>
        /// Segments to test for collision. MakeSupport and MakeEverySupport refill it with one
        /// top-to-bottom segment on every build.
        /// </summary>
        List<HyCollisionSampleData> m_ArrCollisionSampleData;


        Hy3DColor m_Color = new Hy3DColor(System.Drawing.Color.White);
        Hy3DColor m_CollisionColor = new Hy3DColor(System.Drawing.Color.Red);

        List<Hy3DCylinder> m_ArrBodies = new List<Hy3DCylinder>();
        List<Hy3DSupport> m_ArrLinkedSupport = new List<Hy3DSupport>();
        /// <summary>
        /// When true, CreateConnectSurface adds line-strip children that outline the start, end and
        /// interpolated rings of each joint.
        /// </summary>
        bool mUseDisplayDebug = false;
        public bool IsCollision { get; set; }
        /// <summary>
        /// False after a build that refreshed the sample data. CheckCollisionSupportToModel runs
        /// only while it is false and sets it back to true, so each build is tested at most once.
        /// The constructor starts it as true.
        /// </summary>
        bool IsCheckColliosionComplete { get; set; }
        /// <summary>
        /// Hover or press state of the tip and foot handles, set by UpdateSupportEdgeState. It
        /// decides which end UpdateEdgeCollision replaces and whether UpdateSupportColor recolors
        /// faces.
        /// </summary>
        HySupportEdgeState m_SupportEdgeState = HySupportEdgeState.SUPPORT_EDGE_NONE;
        /// <summary>
        /// Set to true by UpdateSupportColor when the top handle is selected; within this class
        /// only the DirtyTopPoint setter clears it.
        /// </summary>
        bool mDirtyTopPoint = false;
        public bool DirtyTopPoint
        {
            get { return mDirtyTopPoint; }
            set { mDirtyTopPoint = value; }
        }
        /// <summary>
        /// Model used for face recoloring, the middle collision and the collision test;
        /// TargetSupport is the support this one is linked under, assigned by AddLinkSupport on the
        /// child.
        /// </summary>
        public Hy3DPrintModel TargetModel { get; set; }
        public Hy3DSupport TargetSupport { get; set; }

        public RHVector3 TopTipPoint
        {
            get { return mTopTipPoint; }
            set { mTopTipPoint = value; }
        }
        public RHVector3 TopTipBottomPoint
        {
            get { return mTopTipBottomPoint; }
            set { mTopTipBottomPoint = value; }
        }
        public RHVector3 BodyTopPoint
        {
            get { return mBodyTopPoint; }
            set { mBodyTopPoint = value; }
        }
        public RHVector3 BodyBottomPoint
        {
            get { return mBodyBottomPoint; }
            set { mBodyBottomPoint = value; }
        }
        public RHVector3 FootTopPoint
        {
            get { return mFootTopPoint; }
            set { mFootTopPoint = value; }
        }
        public RHVector3 FootBottomPoint
        {
            get { return mFootBottomPoint; }
            set { mFootBottomPoint = value; }
        }

        /// <summary>
        /// Stores the radii, heights and tip offset and uses white unless oColor is given. With a
        /// top collision it also stores the bottom collision and type and builds the mesh right
        /// away.
        /// </summary>
        public Hy3DSupport(object context, 
            Hy3DPrintModel oSelected, 
            string name, 
            Hy3DColor oColor,
            HySupportFaceData oTopCollision, 
            HySupportFaceData oBottomCollision,
            float fTopTop, 
            float fTopBottom,
            float fBottomTop,
            float fBottomBottom,
            float fTopHeight,
            float fBottomHeight,
            float fZDistance,
            HySupportType eSupportType
            )
            : base(context, name, 0)
        {
            IsBaseSupport = false;
            IsCollision = false;
            IsCheckColliosionComplete = true;
            Landable = false;
            m_UpdateVertices = null;

            TargetModel = oSelected;
            this.m_TopTopRadius = fTopTop;
            this.m_TopBottomRadius = fTopBottom;
            this.m_BottomTopRadius = fBottomTop;
            this.m_BottomBottomRadius = fBottomBottom;
            this.m_TopHeight = fTopHeight;
            this.m_BottomHeight = fBottomHeight;
            this.m_ZDistance = fZDistance;
            m_ArrCollisionSampleData = new List<HyCollisionSampleData>();
            m_Color = oColor;
            LockTop = true;
            m_Sides = DEFAULT_SIDES;
            // Without a top collision the bottom collision and support type are never stored and
            // no mesh is built; the caller has to call MakeSupportByMeshStatic, whose shape does
            // not depend on contact data.
            if (oTopCollision == null) return;

            m_TopCollision = oTopCollision;
            m_BottomCollision = oBottomCollision;
            m_MiddleCollision = null;
            m_SupportType = eSupportType;
            UpdateShape();
        }


        /// <summary>
        /// Registers a child support and points the child's TargetSupport back at this one. The
        /// list accepts duplicates, so a support added twice must be removed twice before
        /// IsBaseSupport returns to false.
        /// </summary>
        public void AddLinkSupport(Hy3DSupport oSupport)
        {
            m_ArrLinkedSupport.Add(oSupport);
            oSupport.TargetSupport = this;

            // The list always has at least one entry after the Add above, so every call marks this
            // support as a base support.
            if(m_ArrLinkedSupport.Count > 0)
            {
                IsBaseSupport = true;

            }
        }
        /// <summary>
        /// List.Remove drops only the first matching entry; IsBaseSupport turns false only when no
        /// links remain.
        /// </summary>
        public void RemoveLinkSupport(Hy3DSupport oSupport)
        {
            m_ArrLinkedSupport.Remove(oSupport);
            if(m_ArrLinkedSupport.Count == 0)
            {
                IsBaseSupport = false;
            }
        }

        /// <summary>
        /// Returns a new list, so callers can add or remove links while they iterate the result.
        /// </summary>
        public List<Hy3DSupport> GetLinkedSupport()
        {
            List<Hy3DSupport> arrSupport = new List<Hy3DSupport>();
            foreach (Hy3DSupport oSupport in m_ArrLinkedSupport)
                arrSupport.Add(oSupport);

            return arrSupport;
        }

        /// <summary>
        /// Empties the list but leaves IsBaseSupport and each child's TargetSupport as they were.
        /// </summary>
        public void ClearLinkedSupport()
        {
            m_ArrLinkedSupport.Clear();
        }

        public bool LockTop { get; set; }
        public RHVector3 OriginalPosition { get; set; }

        /// <summary>
        /// This setter and the other radius, height and ZDistance setters below only store the
        /// value; unlike SupportType they do not rebuild the mesh, so UpdateShape has to be called
        /// after changing them.
        /// </summary>
        public float BottomBottom
        {
            get { return m_BottomBottomRadius; }
            set
            {
                if(m_BottomBottomRadius != value)
                {
                    m_BottomBottomRadius = value;
                }
            }

        }
        public float BottomTop
        {
            get { return m_BottomTopRadius; }
            set  {
                if(m_BottomTopRadius != value)
                {
                    m_BottomTopRadius = value;
                }
                 
             }
        }

        public float TopTop
        {
            get { return m_TopTopRadius; }
            set {
                if(m_TopTopRadius != value)
                {
                    m_TopTopRadius = value;
                }
            }
        }

        public float TopBottom
        {
            get { return m_TopBottomRadius; }
            set {
                if(m_TopBottomRadius != value)
                {
                    m_TopBottomRadius = value;
                }
            }
        }
        public float Height { get { return m_Height; } set { m_Height = value; } }

        public float TopHeight
        {
            get { return m_TopHeight; }
            set {
                if(m_TopHeight != value)
                {
                    m_TopHeight = value;
                }
            }
        }
        public float BottomHeight
        {
            get { return m_BottomHeight; }
            set {
                if(m_BottomHeight != value)
                {
                    m_BottomHeight = value;
                }
            }
        }

        public float ZDistance
        {
            get { return m_ZDistance; }
            set { 
                if(m_ZDistance != value)
                {
                    m_ZDistance = value;
                }
            }
        }

        public HySupportFaceData BottomCollision { get { return m_BottomCollision;  } }
        public HySupportFaceData TopCollision { get { return m_TopCollision;  } }
        public HySupportFaceData MiddleCollision { get { return m_MiddleCollision; } }

        bool mUseCtrlPoint = true;
        public bool UseCtrlPoint
        {
            get { return mUseCtrlPoint; }
            set { mUseCtrlPoint = value; }
        }

        /// <summary>
        /// A rebuild runs only when the type actually changes; assigning the same type does nothing
        /// else.
        /// </summary>
        public HySupportType SupportType
        {
            get
            {
                return m_SupportType;
            }
            set
            {
                bool dirty = m_SupportType != value;
                m_SupportType = value;
                if(dirty)
                    UpdateShape();
            }
        }
        /// <summary>
        /// Both end setters pass the position to the contact data's SetBedPosition and do not
        /// rebuild the mesh.
        /// </summary>
        public void SetBottomPosition(RHVector3 oPos)
        {
            BottomCollision.SetBedPosition(oPos);
        }

        public void SetTopPosition(RHVector3 oPos)
        {
            TopCollision.SetBedPosition(oPos);
        }

        /// <summary>
        /// Sets the same X or Y on both ends. TopPosition and BottomPosition return the contact's
        /// own vector object, so each one is copied before editing. Any other axis leaves both ends
        /// unchanged, and the mesh is not rebuilt here.
        /// </summary>
        public void UpdatePosition(AXIS eAxis, float fValue)
        {
            if(AXIS.X == eAxis)
            {
                RHVector3 oPos = new RHVector3(TopPosition);
                oPos.X = fValue;
                SetTopPosition(oPos);

                oPos = new RHVector3(BottomPosition);
                oPos.X = fValue;
                SetBottomPosition(oPos);
            }
            else if(AXIS.Y == eAxis)
            {
                RHVector3 oPos = new RHVector3(TopPosition);
                oPos.Y = fValue;
                SetTopPosition(oPos);

                oPos = new RHVector3(BottomPosition);
                oPos.Y = fValue;
                SetBottomPosition(oPos);
            }
        }

        public void SetBottomCollision(HySupportFaceData oData)
        {
            m_BottomCollision = oData;
        }

        /// <summary>
        /// Rebuilds only when it replaces an existing top contact with one at a different local
        /// position, or clears it. A first assignment, where the old value is null, stores the data
        /// without rebuilding. Clearing makes UpdateShape fall back to MakeSupportByMeshStatic.
        /// </summary>
        public void SetTopCollision(HySupportFaceData oData)
        {
            bool bUpdate = false;
            if (m_TopCollision != null && oData != null && m_TopCollision.LocalPosition.Equals(oData.LocalPosition) == false)
            {
                bUpdate = true;
            }
            else if(m_TopCollision != null && oData == null)
            {
                bUpdate = true;
            }

            m_TopCollision = oData;
            if(bUpdate)
                UpdateShape();
        }

        /// <summary>
        /// Wraps a pick result as point-type contact data on the picked model and face, then
        /// applies it through the rebuild rules above.
        /// </summary>
        public void SetTopCollision(Ralrabex.Engine3D.Model3D.PickingInfo oPickInfo)
        {
            HySupportFaceData oData = new HySupportFaceData((Hy3DPrintModel)oPickInfo.Model,
                oPickInfo.HitFace,
                HySupportFaceData.HySupportDataType.SUPPORT_DATA_POINT,
                oPickInfo.PickPoint,
                60.0f, true);
            SetTopCollision(oData);
        }
        /// <summary>
        /// A zero vector when the support has no parent or no top contact; otherwise the contact's
        /// own LocalPosition object, which is a reference and not a copy.
        /// </summary>
        public RHVector3 TopPosition
        {
            get {
                if (Parent == null || TopCollision == null)
                    return new RHVector3(0, 0, 0);

                return TopCollision.LocalPosition;
            }
        }
        /// <summary>
        /// Same rules as TopPosition, applied to the bottom contact.
        /// </summary>
        public RHVector3 BottomPosition
        {
            get {
                if (Parent == null || BottomCollision == null)
                    return new RHVector3(0, 0, 0);

                return BottomCollision.LocalPosition; 
            }
        }

        /// <summary>
        /// Rebuilds both contacts from their world positions and swaps them, so the old top becomes
        /// the bottom. It leaves the mesh untouched.
        /// </summary>
        private void CheckTopDownOrder()
        {
            HySupportFaceData oTemp = new HySupportFaceData(TopCollision.TargetModel, 
                TopCollision.FaceID, 
                TopCollision.SupportDataType, 
                TopCollision.WorldPosition, 
                TopCollision.Angle, true);
            HySupportFaceData oTemp2 = new HySupportFaceData(BottomCollision.TargetModel,
                BottomCollision.FaceID,
                BottomCollision.SupportDataType,
                BottomCollision.WorldPosition, 
                BottomCollision.Angle, true);
            m_TopCollision = oTemp2;
            m_BottomCollision = oTemp;
        }

        /// <summary>
        /// Picks the builder for the current state. Without a top contact it makes the standalone
        /// shape. Without a bottom contact it returns and keeps the old mesh. Otherwise it stores
        /// Height first, because MakeSupport and MakeEverySupport read it, then dispatches on the
        /// type and refreshes the color.
        /// </summary>
        public void UpdateShape()
        {
            if (TopCollision == null)
            {
                MakeSupportByMeshStatic();
                return;
            }

            if (BottomCollision == null)
            {
                return;
            }

            // Example: a top at (0,0,10) and a bottom at (0,0,2) give a Height of 8.
            Height = TopCollision.LocalPosition.Distance(BottomCollision.LocalPosition);

            switch(m_SupportType)
            {
                case HySupportType.SUPPORT_BRANCH:
                    MakeBranchSupport();
                    break;
                case HySupportType.SUPPORT_LINK:
                    MakeLinkSupport();
                    break;
                case HySupportType.SUPPORT_EVERYWHERE:
                    MakeEverySupport();
                    break;
                default:
                    MakeSupport();
                    break;
            }

            UpdateSupportColor();
        }

        /// <summary>
        /// Only the top-selected state acts. It recolors this support's faces on TargetModel with
        /// group id -1 and marks the top point dirty, so TargetModel must be a Hy3DMergedModel
        /// whenever the top handle is selected.
        /// </summary>
        private void UpdateSupportColor()
        {
            if (m_SupportEdgeState == HySupportEdgeState.SUPPORT_EDGE_TOP_SELECTED)
            {
                ((Ralrabex.Engine3D.Core.Hy3DMergedModel)TargetModel).SetFaceColorAndGroupId(this, new Hy3DColor(UICore.HySupportManager.LIMIT_ANGLE_COLOR), -1);
                mDirtyTopPoint = true;
            }
                
        }

        /// <summary>
        /// True when either end is selected; IsEdgeFocused below does the same for hover.
        /// </summary>
        public bool IsEdgeSelected
        {
            get
            {
                return m_SupportEdgeState == HySupportEdgeState.SUPPORT_EDGE_TOP_SELECTED 
                    || m_SupportEdgeState == HySupportEdgeState.SUPPORT_EDGE_BOTTOM_SELECTED;
            }
        }

        public bool IsEdgeFocused
        {
            get
            {
                return m_SupportEdgeState == HySupportEdgeState.SUPPORT_EDGE_TOP_FOCUSED
                    || m_SupportEdgeState == HySupportEdgeState.SUPPORT_EDGE_BOTTOM_FOCUSED;
            }
        }

        /// <summary>
        /// Replaces the contact at the selected end and rebuilds this support and all linked
        /// supports below it. It returns false, and changes no contact, when neither end is
        /// selected.
        /// </summary>
        public bool UpdateEdgeCollision(HySupportFaceData oNewCollisionData, HySupportType supportType)
        {
            bool bSuccess = false;
            // The type is assigned first. If it changes, the setter rebuilds with the old
            // contacts, and this happens even when the method later returns false.
            SupportType = supportType;

            if (m_SupportEdgeState == HySupportEdgeState.SUPPORT_EDGE_BOTTOM_SELECTED)
            {
                m_BottomCollision = oNewCollisionData;

                bSuccess = true;
            }
            else if (m_SupportEdgeState == HySupportEdgeState.SUPPORT_EDGE_TOP_SELECTED)
            {
                // New top data without neighbor faces inherits the dictionary of the contact it
                // replaces.
                if(oNewCollisionData.DicNeighborFace == null)
                {
                    oNewCollisionData.DicNeighborFace = m_TopCollision.DicNeighborFace;
                }
                m_TopCollision = oNewCollisionData;
                bSuccess = true; 
            }

            if(bSuccess)
            {
                // Face picking is turned on only for the duration of the rebuild.
                this.Mesh.UseFacePicking = true;
                UpdateShape();
                this.Mesh.UseFacePicking = false;
                // Children rebuild after this support because they read its freshly cached body
                // points.
                UpdateLinkSupportPosition();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Depth first: each child is rebuilt without re-snapping its bottom end, then its own
        /// children are rebuilt.
        /// </summary>
        protected void UpdateLinkSupportPosition()
        {
            foreach(Hy3DSupport oSupport in m_ArrLinkedSupport)
            {
                oSupport.m_DirtyBottomLocalPos = false;
                oSupport.UpdateShape();
                oSupport.UpdateLinkSupportPosition();
            }
        }

        /// <summary>
        /// Focused or idle states give NONE; only a selected end is reported.
        /// </summary>
        public SupportCtrlType GetSelectedCtrl()
        {
            if (m_SupportEdgeState == HySupportEdgeState.SUPPORT_EDGE_BOTTOM_SELECTED)
            {
                return SupportCtrlType.BOTTOM;
            }
            else if (m_SupportEdgeState == HySupportEdgeState.SUPPORT_EDGE_TOP_SELECTED)
            {
                return SupportCtrlType.TOP;
            }
            else
            {
                return SupportCtrlType.NONE;
            }
        }

        /// <summary>
        /// Any type other than TOP or BOTTOM gives null.
        /// </summary>
        public HySupportFaceData GetFaceData(SupportCtrlType type)
        {
            if(type == SupportCtrlType.TOP)
            {
                return TopCollision;
            }
            else if(type == SupportCtrlType.BOTTOM)
            {
                return BottomCollision;
            }

            return null;
        }

        public void SetSelectedEdgeState(HySupportEdgeState eState)
        {
            m_SupportEdgeState = eState;
        }

        /// <summary>
        /// Example: moving over the top handle gives TOP_FOCUSED, pressing it gives TOP_SELECTED,
        /// moving while it is still selected keeps TOP_SELECTED, and releasing anywhere gives NONE.
        /// Other events on a handle, and any type that is neither TOP nor BOTTOM, also give NONE.
        /// </summary>
        public void UpdateSupportEdgeState(SupportCtrlType type, Hy3DEvent eEventType)
        {
            HySupportEdgeState eNewState = HySupportEdgeState.SUPPORT_EDGE_NONE;
            if (Hy3DEvent.MOUSE_UP == eEventType)
            {
                eNewState = HySupportEdgeState.SUPPORT_EDGE_NONE;
            }
            else if (type == SupportCtrlType.TOP)
            {
                if (eEventType == Hy3DEvent.MOUSE_MOVE)
                {
                    if (m_SupportEdgeState != HySupportEdgeState.SUPPORT_EDGE_TOP_SELECTED)
                    {
                        eNewState = HySupportEdgeState.SUPPORT_EDGE_TOP_FOCUSED;
                    }
                    else
                    {
                        eNewState = m_SupportEdgeState;
                    }
                }
                else if (eEventType == Hy3DEvent.MOUSE_DOWN)
                {
                    eNewState = HySupportEdgeState.SUPPORT_EDGE_TOP_SELECTED;
                }
            }
            else if (type == SupportCtrlType.BOTTOM)
            {
                if (eEventType == Hy3DEvent.MOUSE_MOVE)
                {
                    if (m_SupportEdgeState != HySupportEdgeState.SUPPORT_EDGE_BOTTOM_SELECTED)
                    {
                        eNewState = HySupportEdgeState.SUPPORT_EDGE_BOTTOM_FOCUSED;
                    }
                    else
                    {
                        eNewState = m_SupportEdgeState;
                    }
                }
                else if (eEventType == Hy3DEvent.MOUSE_DOWN)
                {
                    eNewState = HySupportEdgeState.SUPPORT_EDGE_BOTTOM_SELECTED;
                }
            }
            else
            {
                eNewState = HySupportEdgeState.SUPPORT_EDGE_NONE;
            }

            // The color is refreshed only when the state actually changes.
            bool bDirty = (eNewState != m_SupportEdgeState);
            SetSelectedEdgeState(eNewState);

            if(bDirty)
                UpdateSupportColor();

        }

        /// <summary>
        /// Finds where a line from nextPoint touches the circle of radius r around p2, in the plane
        /// through p0, p1 and p2. l is the distance from p2 to nextPoint, ml is the tangent length
        /// sqrt(l²−r²), and a is the angle passed to HyMath.RotatePointOnAxis. Example: r = 3 and l
        /// = 5 give ml = 4 and a ≈ 0.644 rad. If r &gt; l, Acos and Sqrt return NaN.
        /// </summary>
        private RHVector3 CalcLinkPoint(RHVector3 p0, RHVector3 p1, RHVector3 p2, RHVector3 nextPoint, float r)
        {
            RHVector3 normal = HyMath.CalcNormal(p0, p1, p2);

            float l = nextPoint.Sub(p2).Length;
            float a = MathHelper.PiOver2 - (float)Math.Acos((double)(r / l));
            float ml = (float)Math.Sqrt(l * l - r * r);

            RHVector3 v = HyMath.RotatePointOnAxis(a, p2, nextPoint, normal);
            RHVector3 result = nextPoint.Add(v.Sub(nextPoint).Normalized().Mul(ml));

            return result;
        }

        /// <summary>
        /// Takes the point HyMath.RotatePointOnAxis returns for p0, p1, the plane normal and a
        /// quarter turn of −π/2, and moves it to radius r from p1 along that direction. This gives
        /// a point on the circle of radius r around p1, in the plane through p0, p1 and p3.
        /// </summary>
        private RHVector3 CalcClosestPointOnCircleToNextPoint(RHVector3 p0, RHVector3 p1, RHVector3 p3, float r)
        {
            RHVector3 normal = HyMath.CalcNormal(p0, p1, p3);
            RHVector3 p = HyMath.RotatePointOnAxis(-1.5707964f, p0, p1, normal);
            RHVector3 result = p1.Add(p.Sub(p1).Normalized().Mul(r));

            return result;
        }


        float[] m_UpdateVertices = null;

        /// <summary>
        /// Splits the gap between two rings into nDiv interpolated rings and lofts a surface
        /// through all of them. With nDiv 0 the list handed to the loft comes straight from
        /// DivInterpolatedPolygon for the two rings. The loop below only draws debug lines.
        /// </summary>
        private float[] CreateConnectSurface(string name, float[] poly1, float[] poly2, int nDiv = 0)
        {
            List<float[]> arrPolygons = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.DivInterpolatedPolygon(new List<float[]>() { poly1, poly2 }, nDiv);

            if (mUseDisplayDebug)
            {
                CreateLine(name + "polyStart", Hy3DColor.Green, poly1);
                CreateLine(name + "polyEnd", Hy3DColor.Blue, poly2);
            }

            for(int i = 0; i < arrPolygons.Count-1; i++)
            {
                float[] poly = arrPolygons[i];

                if (mUseDisplayDebug && i != 0)
                {
                    CreateLine(name + "intpCircle" + i.ToString(), Hy3DColor.Red, poly);
                }
            }

            float[] arrVertices = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.LoftPolygonSurface(arrPolygons);
            return arrVertices;
        }

        /// <summary>
        /// Walks from bottomPoint along the unit direction to topPoint until it reaches height z.
        /// The step f is capped at the length of the segment. For bottom (0,0,0) and top (0,0,10),
        /// z = 4 gives (0,0,4), and z = 15 is capped at f = 10. If dir.Z is 0 the division has no
        /// finite result.
        /// </summary>
        private RHVector3 FindPointOnLine(RHVector3 topPoint, RHVector3 bottomPoint, float z)
        {
            RHVector3 dir = topPoint.Sub(bottomPoint).Normalized();
            float f = (z - bottomPoint.Z) / dir.Z;
            f = Math.Min(topPoint.Sub(bottomPoint).Length, f);
            RHVector3 ret = bottomPoint.Add(dir.Mul(f));

            return ret;
        }

        /// <summary>
        /// Reuses a point child that has the same name, so calling again only updates its size,
        /// color and position. Depth testing is off, so it stays visible through the mesh.
        /// </summary>
        private void CreatePoint(string name, RHVector3 position, float size, Hy3DColor color)
        {
            Hy3DPoint point = (Hy3DPoint)GetChild(name);
            if (point == null)
            {
                point = new Hy3DPoint(Context, name);
                float[] arrVertices = new float[3];
                point.Mesh.SetVertices(arrVertices);
                point.Mesh.UseDepthTest = false;
                AddChild(point);
            }

            point.Mesh.PointSize = size;
            point.SetColor(color);
            point.Position.Set(position);
        }

        /// <summary>
        /// Adds the handle child if it is missing, then sets its look and position through
        /// UpdateCtrlPoint.
        /// </summary>
        private void CreateCtrlPoint(SupportCtrlType type, string name, RHVector3 position, float size, Hy3DColor color)
        {
            Hy3DSupportCtrlPoint point = (Hy3DSupportCtrlPoint)GetChild(name);

            if (point == null)
            {
                point = new Hy3DSupportCtrlPoint(Context, name, type);
                AddChild(point);
            }

            UpdateCtrlPoint(type, name, position, size, color);
        }

        /// <summary>
        /// Does nothing when the named child is missing, so handles appear only after
        /// CreateCtrlPoint, which runs on selection.
        /// </summary>
        private void UpdateCtrlPoint(SupportCtrlType type, string name, RHVector3 position, float size, Hy3DColor color)
        {
            Hy3DSupportCtrlPoint point = (Hy3DSupportCtrlPoint)GetChild(name);
            if(point != null)
            {
                point.Mesh.PointSize = size;
                point.SetColor(color);
                point.Position.Set(position);
            }
        }

        /// <summary>
        /// Reuses a line-strip child that has the same name; it is unlit and gets a fresh color and
        /// fresh vertices on every call.
        /// </summary>
        private void CreateLine(string name, Hy3DColor color, float[] vertices)
        {
            Hy3DModel line = (Hy3DModel)GetChild(name);

            if (line == null)
            {
                line = new Hy3DModel(Context, name, 0);
                line.Mesh.DrawMode = OpenTK.Graphics.OpenGL.BeginMode.LineStrip;
                line.Mesh.ReceiveLight = false;
                AddChild(line);
            }

            line.SetColor(color);
            line.Mesh.SetVertices(vertices);
        }

        /// <summary>
        /// Flattens the points into x, y, z triples for the float-array overload.
        /// </summary>
        private void CreateLine(string name, Hy3DColor color, params RHVector3[] list)
        {
            List<float> arrVertices = new List<float>();
            for (int i = 0; i < list.Length; i++)
            {
                arrVertices.AddRange(list[i].ToArray());
            }

            CreateLine(name, color, arrVertices.ToArray());
        }

        int CylinderSides { get { return DEFAULT_SIDES; } }

        /// <summary>
        /// Handles are found by the child names "tipPoint" and "endPoint", the same names the
        /// builders keep when they clear the other children.
        /// </summary>
        private Hy3DSupportCtrlPoint TipCtrlPoint {
            get { return (Hy3DSupportCtrlPoint)GetChild("tipPoint"); }
        }
        private Hy3DSupportCtrlPoint FootCtrlPoint
        {
            get { return (Hy3DSupportCtrlPoint)GetChild("endPoint"); }
        }

        /// <summary>
        /// Picking is passed on to both handles, so a support that cannot be picked cannot be
        /// grabbed by its handles either.
        /// </summary>
        public override bool Pickable
        {
            get
            {
                return base.Pickable;
            }
            set
            {
                base.Pickable = value;

                if (this.TipCtrlPoint != null)
                {
                    TipCtrlPoint.Pickable = value;
                }

                if (FootCtrlPoint != null)
                {
                    FootCtrlPoint.Pickable = value;
                }
            }
        }

        /// <summary>
        /// Does the same steps BuildSupport uses to find the body top, without the ZDistance
        /// offset. The tip bottom is the point tipHeight down the tip's local −Z axis, and the
        /// result is the tangent point from endPoint on the tip's bottom circle.
        /// </summary>
        private RHVector3 CalcBodyTopPoint(RHVector3 tipPoint, OpenTK.Matrix4 tipRot, float tipHeight, float tipBottomRadius, RHVector3 endPoint)
        {
            RHVector3 hPoint = new RHVector3(0, 0, -tipHeight);
            RHVector3 tipBottomPoint = HyMath.TransformVector(OpenTK.Matrix4.Mult(tipRot, OpenTK.Matrix4.CreateTranslation(tipPoint.asVector3())), hPoint);
            RHVector3 circleEndPoint = CalcClosestPointOnCircleToNextPoint(tipPoint, tipBottomPoint, endPoint, tipBottomRadius);
            return CalcLinkPoint(tipPoint, tipBottomPoint, circleEndPoint, endPoint, tipBottomRadius);
        }

        /// <summary>
        /// Builds the support mesh as one triangle list: a tip cylinder without a bottom cap, an
        /// optional lofted joint, a body shaft, and either a foot with a solid cap or a small cap.
        /// It writes the computed body top into bodyTopPoint and caches every key point. If the
        /// geometry gives NaN it returns early with only the tip.
        /// </summary>
        private List<float> BuildSupport(RHVector3 tipPoint, OpenTK.Matrix4 tipRot, float tipHeight, float tipTopRadius, float tipBottomRadius, RHVector3 endPoint, SupportTipType bottomTipType, float footHeight, float footTopRadius, float footBottomRadius, RHVector3 bodyTopPoint)
        {
            List<float> ret = new List<float>();
            int nSides = CylinderSides;
            // Angle threshold, compared with the angles from HyMath.CalcSignedAngle; below it no
            // joint surface is lofted.
            float tryCount = 10f;

            // The handles are taken out before all children are cleared and then added back, so
            // only debug lines and points are discarded.
            Hy3DNode tipCtrlPoint = GetChild("tipPoint");
            Hy3DNode footCtrlPoint = GetChild("endPoint");

            RemoveAllChild();

            if (tipCtrlPoint != null)
                AddChild(tipCtrlPoint);
            if (footCtrlPoint != null)
                AddChild(footCtrlPoint);

            OpenTK.Matrix4 tipBottomMatrix = OpenTK.Matrix4.Mult(tipRot, OpenTK.Matrix4.CreateTranslation(tipPoint.asVector3()));
            // A non-zero ZDistance moves the tip down its own axis and shortens it by the same
            // amount. Example: ZDistance 0.5 and tipHeight 2 give a tip 1.5 long that starts 0.5
            // below the contact.
            if(ZDistance != 0)
            {
                tipHeight -= ZDistance;

                RHVector3 zeroRHPointVec = new RHVector3(0, 0, -ZDistance);
                tipPoint = HyMath.TransformVector(tipBottomMatrix, zeroRHPointVec);
                tipBottomMatrix = OpenTK.Matrix4.Mult(tipRot, OpenTK.Matrix4.CreateTranslation(tipPoint.asVector3()));
            }
            Hy3DGeometry tempCollinder = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCylinderGeometry(tipTopRadius, tipBottomRadius, tipHeight,
                nSides, true, true, true);
            tempCollinder.Transform(tipBottomMatrix);

            // The bottom cap's outline ring, in reversed order, is where the body or joint starts.
            // The cap itself is removed so the tip is open where the body joins it.
            float[] tipBottom = tempCollinder.GetMesh("BottomCap");
            float[] tipBottomReverse = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.ReversePolygon(
                Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.ExtractCircleFromCircleMesh(tipBottom));
            RHVector3 tipBottomPoint = new RHVector3(tipBottom[0], tipBottom[1], tipBottom[2]);

            tempCollinder.Remove("BottomCap");

            float[] tempCollinderArray = tempCollinder.GetMergedMesh();
            ret.AddRange(tempCollinderArray.ToList<float>());

            RHVector3 circleEndPoint = CalcClosestPointOnCircleToNextPoint(tipPoint, tipBottomPoint, endPoint, tipBottomRadius);
            // Set copies into the caller's vector, which is how the caller receives the body top
            // point.
            bodyTopPoint.Set(CalcLinkPoint(tipPoint, tipBottomPoint, circleEndPoint, endPoint, tipBottomRadius));
        
            // NaN appears when endPoint lies within tipBottomRadius of circleEndPoint. The
            // tip-only mesh is returned and the cached key points keep their earlier values.
            if(float.IsNaN(bodyTopPoint.X))
            {
                return ret;
            }

            RHVector3 footTopPoint = endPoint.Add(new RHVector3(0, 0, footHeight));

            RHVector3 dir = bodyTopPoint.Sub(endPoint).Normalized();
            RHVector3 circleStartPoint = CalcClosestPointOnCircleToNextPoint(endPoint, footTopPoint, circleEndPoint, footTopRadius);
            RHVector3 bodyBottomPoint;
            // A FOOT tilts the body bottom away from the foot top by diffAngle, which is given in
            // degrees and turned into radians for the rotation. Other types put the body bottom
            // straight above endPoint.
            if(bottomTipType == SupportTipType.FOOT)
            {
                float diffAngle = Math.Abs(HyMath.CalcAngle(circleEndPoint, circleStartPoint, footTopPoint) 
                    - (180 - HyMath.CalcAngle(bodyTopPoint, circleEndPoint, circleStartPoint)));
                bodyBottomPoint = HyMath.RotatePointOnAxis(HyMath.ToRadian(diffAngle)
                    , footTopPoint, circleStartPoint, HyMath.CalcNormal(endPoint, footTopPoint, circleStartPoint));
            }
            else
            {
                bodyBottomPoint = endPoint.Add(new RHVector3(0, 0, footHeight));
            }

            if (float.IsNaN(bodyBottomPoint.X))
            {
                return ret;
            }

            OpenTK.Matrix4 bodyTopMatrix = OpenTK.Matrix4.Mult(HyMath.GetRotationMatrixOfVector(dir), OpenTK.Matrix4.CreateTranslation(bodyTopPoint.asVector3()));
            float[] toPolygon = tipBottomReverse;

            
            float deltaAngle = HyMath.CalcSignedAngle(tipPoint.Sub(tipBottomPoint), bodyTopPoint.Sub(endPoint), HyMath.CalcNormal(tipPoint, tipBottomPoint, circleEndPoint));
            // When the body leans far enough from the tip axis, a ring is placed at bodyTopPoint
            // facing the body direction and lofted from the tip. Example: an angle of 100 gives
            // (int)100 / 45 = 2 extra rings; anything under 45 gives none.
            if (deltaAngle > tryCount)
            {
                toPolygon = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.TransformVectorArray(Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCircle(tipBottomRadius, nSides), bodyTopMatrix);
                int nDiv = (int)deltaAngle / 45;
                float[] connectSurface = CreateConnectSurface("tipJoint", tipBottomReverse, toPolygon, nDiv); 
                ret.AddRange(connectSurface);
            }

            float diffCircleAngle = -1;
            float[] footTopMesh = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCircle(footTopRadius, nSides, footTopPoint);
            float[] bodyBottomPolygon;

            // For a FOOT the body's bottom ring is either the flat foot top ring or a ring tilted
            // to normalVec at bodyBottomPoint.
            if (bottomTipType == SupportTipType.FOOT)
            {
                RHVector3 normalVec = HyMath.RotatePointOnAxis(MathHelper.PiOver2, bodyBottomPoint, circleStartPoint, HyMath.CalcNormal(endPoint, footTopPoint, circleStartPoint)).Sub(circleStartPoint).Normalized();

                diffCircleAngle = Math.Abs(HyMath.CalcSignedAngle(bodyTopPoint.Sub(bodyBottomPoint), footTopPoint.Sub(endPoint), HyMath.CalcNormal(endPoint, footTopPoint, circleStartPoint)));
                
                // A small angle lets the body end directly on the foot top ring; −1 marks that no
                // foot joint is lofted.
                if (diffCircleAngle < tryCount)
                {
                    diffCircleAngle = -1;
                    bodyBottomPolygon = footTopMesh;
                }
                else
                {
                    bodyBottomPolygon = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCircle(footTopRadius, nSides);
                    OpenTK.Matrix4 footTopMatrix = OpenTK.Matrix4.Mult(HyMath.GetRotationMatrixOfVector(normalVec), OpenTK.Matrix4.CreateTranslation(bodyBottomPoint.asVector3()));
                    bodyBottomPolygon = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.TransformVectorArray(bodyBottomPolygon, footTopMatrix);
                }
            }
            else
            {
                // For other types the foot top moves footHeight from endPoint along the body
                // direction, and the bottom ring there uses the tip bottom radius.
                footTopPoint = endPoint.Add(bodyTopPoint.Sub(bodyBottomPoint).Normalized().Mul(footHeight));
                bodyBottomPolygon = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCircle(tipBottomRadius, nSides);
                OpenTK.Matrix4 footTopMatrix = OpenTK.Matrix4.Mult(HyMath.GetRotationMatrixOfVector(dir), OpenTK.Matrix4.CreateTranslation(footTopPoint.asVector3()));

                bodyBottomPolygon = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.TransformVectorArray(bodyBottomPolygon, footTopMatrix);
            }

            float[] shaft = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCylinderShaftMesh(toPolygon, bodyBottomPolygon);
            ret.AddRange(shaft.ToList<float>());

            int test2 = 45;
            // For a FOOT: an optional lofted joint, the foot shaft between its top and bottom
            // rings, and a solid cap under endPoint built from the reversed ring.
            if (bottomTipType == SupportTipType.FOOT)
            {
                if (diffCircleAngle != -1)
                {
                    int nDiv = (int)diffCircleAngle / test2;
                    float[] connectSurface = CreateConnectSurface("footJoint", bodyBottomPolygon, footTopMesh, nDiv);
                    ret.AddRange(connectSurface);
                }

                float[] footBottomMesh = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCircle(footBottomRadius, nSides, endPoint);
                float[] footShaft = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCylinderShaftMesh(footTopMesh, footBottomMesh);
                ret.AddRange(footShaft.ToList<float>());

                float[] footCapMesh = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeSolidCircleMesh(
                    Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.ReversePolygon(footBottomMesh));
                ret.AddRange(footCapMesh.ToList<float>());
            }
            else
            {
                // Other types end in a short cylinder piece with top radius 0.1, pointed against
                // the body direction and placed at the foot top.
                Hy3DGeometry bottom = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCylinderGeometry(0.1f, tipBottomRadius, tipBottomRadius,
                nSides, false, true, false);
                OpenTK.Matrix4 rot;
                rot = HyMath.GetRotationMatrixOfVector(dir.Inverted());
                rot = OpenTK.Matrix4.Mult(rot, OpenTK.Matrix4.CreateTranslation(footTopPoint.asVector3()));
                bottom.Transform(rot);
                float[] bottomArray = bottom.GetMergedMesh();
                ret.AddRange(bottomArray);
            }

            // Cached key points. Other supports and ApplyTransformTo read them, and they are
            // updated only on a complete build.
            TopTipPoint = tipPoint;
            TopTipBottomPoint = tipBottomPoint;
            BodyTopPoint = bodyTopPoint;
            BodyBottomPoint = bodyBottomPoint;
            FootTopPoint = footTopPoint;
            FootBottomPoint = endPoint;
            // Handles move only if they already exist; they are created on selection.
            if (UseCtrlPoint)
            {
                UpdateCtrlPoint(SupportCtrlType.TOP, "tipPoint", tipPoint, 10, Hy3DColor.Green);
                UpdateCtrlPoint(SupportCtrlType.BOTTOM, "endPoint", endPoint, 10, Hy3DColor.Green);
            }

            return ret;
        }
        /// <summary>
        /// Simpler mesh: a cone from the tip down to a ring tipHeight straight below it, then a
        /// shaft to the foot top ring, the foot shaft and a solid bottom cap. tipRot affects only
        /// the ZDistance offset, and bodyTopPoint is never written.
        /// </summary>
        private List<float> BuildShortSupport(RHVector3 tipPoint, OpenTK.Matrix4 tipRot, float tipHeight, float tipTopRadius, float tipBottomRadius, RHVector3 endPoint, SupportTipType bottomTipType, float footHeight, float footTopRadius, float footBottomRadius, RHVector3 bodyTopPoint)
        {
            List<float> ret = new List<float>();
            int nSides = CylinderSides;

            Hy3DNode tipCtrlPoint = GetChild("tipPoint");
            Hy3DNode footCtrlPoint = GetChild("endPoint");

            RemoveAllChild();

            if (tipCtrlPoint != null)
                AddChild(tipCtrlPoint);
            if (footCtrlPoint != null)
                AddChild(footCtrlPoint);

            OpenTK.Matrix4 tipBottomMatrix = OpenTK.Matrix4.Mult(tipRot, OpenTK.Matrix4.CreateTranslation(tipPoint.asVector3()));
            if (ZDistance != 0)
            {
                tipHeight -= ZDistance;

                RHVector3 zeroRHPointVec = new RHVector3(0, 0, -ZDistance);
                tipPoint = HyMath.TransformVector(tipBottomMatrix, zeroRHPointVec);
            }

            // The tip bottom sits straight below the tip in Z whatever the tip rotation is.
            RHVector3 tipBottomPoint = new RHVector3(tipPoint.X, tipPoint.Y, tipPoint.Z - tipHeight);
            float[] tipBottomMesh = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCircle(tipBottomRadius, nSides, tipBottomPoint);

            RHVector3 footTopPoint = endPoint.Add(new RHVector3(0, 0, footHeight));
            float[] footTopMesh = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCircle(footTopRadius, nSides, footTopPoint);
            float[] footBottomMesh = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCircle(footBottomRadius, nSides, endPoint);

            float[] coneMesh = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCone(tipPoint, tipBottomMesh);
            ret.AddRange(coneMesh);

            float[] shaft = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCylinderShaftMesh(tipBottomMesh, footTopMesh);
            ret.AddRange(shaft);

            float[] footShaft = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeCylinderShaftMesh(footTopMesh, footBottomMesh);
            ret.AddRange(footShaft);

            float[] footCapMesh = Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.MakeSolidCircleMesh(
                Ralrabex.Engine3D.ModelTemplate3D.Hy3DModelBuilder.ReversePolygon(footBottomMesh));
            ret.AddRange(footCapMesh.ToList<float>());

            TopTipPoint = tipPoint;
            TopTipBottomPoint = tipBottomPoint;
            // There is no separate body segment, so the body top is the tip bottom and the body
            // bottom is the foot top.
            BodyTopPoint = tipBottomPoint;
            BodyBottomPoint = footTopPoint;
            FootTopPoint = footTopPoint;
            FootBottomPoint = endPoint;
            if (UseCtrlPoint)
            {
                UpdateCtrlPoint(SupportCtrlType.TOP, "tipPoint", tipPoint, 10, Hy3DColor.Green);
                UpdateCtrlPoint(SupportCtrlType.BOTTOM, "endPoint", endPoint, 10, Hy3DColor.Green);
            }

            return ret;
        }

        /// <summary>
        /// Finds the tip, tip rotation, foot and foot-top end for a normal support. Normally the
        /// tip follows the top contact's normal and the end is m_BottomHeight above the foot. An
        /// end resting on another support is moved onto that support's body axis at the same Z. A
        /// tip on a support is aimed along foot-to-tip, and an end is measured m_BottomHeight along
        /// that line.
        /// </summary>
        SupportLinkPoint GetLinkPoint()
        {
            RHVector3 tip = TopCollision.LocalPosition;
            RHVector3 foot = BottomCollision.LocalPosition;
            OpenTK.Matrix4 rot = TopCollision.GetNormalRotateMatrix(false);
            RHVector3 end = foot.Add(new RHVector3(0, 0, m_BottomHeight));

            if (TopCollision.TargetModel is Hy3DSupport)
            {
                Hy3DSupport oSupport = (Hy3DSupport)TopCollision.TargetModel;
                tip = FindPointOnLine(oSupport.BodyTopPoint, oSupport.BodyBottomPoint, tip.Z);
                rot = HyMath.GetRotationMatrixOfVector(tip.Sub(foot));
            }

            if (BottomCollision.TargetModel is Hy3DSupport)
            {
                Hy3DSupport oSupport = (Hy3DSupport)BottomCollision.TargetModel;
                foot = FindPointOnLine(oSupport.BodyTopPoint, oSupport.BodyBottomPoint, foot.Z);
                end = foot.Add(tip.Sub(foot).Normalized().Mul(m_BottomHeight));
            }

            return new SupportLinkPoint(tip, rot, foot, end);
        }

        /// <summary>
        /// Records a dummy contact at the body midpoint, with its normal along the body. Example:
        /// (0,0,10) and (0,0,2) give a middle of (0,0,6) and a normal of (0,0,1). Nothing happens
        /// without a target model or a bottom point.
        /// </summary>
        private void UpdateMiddleCollision(RHVector3 bodyTopPos, RHVector3 bodyBottomPos, float radius)
        {
            if (TargetModel == null) return;
            if (bodyBottomPos == null) return;
            
            RHVector3 normal = bodyTopPos.Sub(bodyBottomPos);
            normal.NormalizeSafe();
            RHVector3 middlePos = bodyTopPos.Add(bodyBottomPos).Div(2f);
            m_MiddleCollision = new HySupportFaceData(TargetModel, 0, HySupportFaceData.HySupportDataType.SUPPORT_DATA_DUMMY, middlePos, 0, false);
            m_MiddleCollision.Normal = normal;
            m_MiddleRadius = radius;
        }
        
        /// <summary>
        /// Uses the cached body points and the BottomTop radius, so it needs a completed build
        /// first.
        /// </summary>
        public void MakeMiddleCollision()
        {
            UpdateMiddleCollision(this.BodyTopPoint, this.BodyBottomPoint, this.BottomTop);
        }

        /// <summary>
        /// Builds a support running between two points, with its tip aimed along the line from end
        /// to tip. Any end resting on another support is moved onto that support's body axis.
        /// </summary>
        private void MakeLinkSupport()
        {
            Hy3DSupport targetSupport = m_BottomCollision.TargetModel as Hy3DSupport;

            if (m_DirtyBottomLocalPos && targetSupport != null)
            {

                // Set copies the target's middle point into the existing bottom vector in place,
                // so the target support must already have a middle collision.
                m_BottomCollision.LocalPosition.Set(targetSupport.MiddleCollision.LocalPosition);
                m_DirtyBottomLocalPos = false;
            }

            float tipHeight = m_TopHeight;
            float tipTopRadius = TopTop;
            float tipBottomRadius = TopBottom;

            float footHeight = BottomHeight;
            float footTopRadius = BottomTop;
            float footBottomRadius = BottomBottom;

            RHVector3 tipPoint = new RHVector3(m_TopCollision.LocalPosition);
            RHVector3 endPoint = m_BottomCollision.LocalPosition;
            if (m_TopCollision.TargetModel is Hy3DSupport)
            {
                Hy3DSupport topTargetSupport = (Hy3DSupport)m_TopCollision.TargetModel;
                tipPoint = FindPointOnLine(topTargetSupport.BodyTopPoint, topTargetSupport.BodyBottomPoint, tipPoint.Z);
            }
            if(m_BottomCollision.TargetModel is Hy3DSupport)
            {
                Hy3DSupport bottomTargetSupport = (Hy3DSupport)m_BottomCollision.TargetModel;
                endPoint = FindPointOnLine(bottomTargetSupport.BodyTopPoint, bottomTargetSupport.BodyBottomPoint, endPoint.Z);
            }

            OpenTK.Matrix4 tipRot = HyMath.GetRotationMatrixOfVector(tipPoint.Sub(endPoint).Normalized());

            // Receives the body top point from BuildSupport and is then used as one end of the
            // middle collision span.
            RHVector3 bodyBottom = new RHVector3();

            List<float> ret = BuildSupport(tipPoint, tipRot, tipHeight,
                tipTopRadius, tipBottomRadius, endPoint, SupportTipType.TIP
                , footHeight, footTopRadius, footBottomRadius, bodyBottom);

            // The middle contact spans the body top to the foot top and uses footTopRadius as its
            // radius.
            UpdateMiddleCollision(bodyBottom, this.FootTopPoint, footTopRadius);

            UpdateMesh(Mesh, ret.ToArray(), m_Color);
        }

        /// <summary>
        /// Only works when the bottom rests on another support; otherwise it returns and the old
        /// mesh stays. The tip follows the top contact's normal and the bottom end uses the
        /// non-FOOT shape.
        /// </summary>
        private void MakeBranchSupport()
        {
            if (!(m_BottomCollision.TargetModel is Hy3DSupport)) return;

            Hy3DSupport targetSupport = m_BottomCollision.TargetModel as Hy3DSupport;

            if(m_DirtyBottomLocalPos && targetSupport != null)
            {
                // Assigns a new vector on the support's body axis, taken at the bottom contact's
                // current Z.
                m_BottomCollision.LocalPosition = FindPointOnLine(targetSupport.BodyTopPoint, targetSupport.BodyBottomPoint, m_BottomCollision.LocalPosition.Z);
                m_DirtyBottomLocalPos = false;
            }

            float tipHeight = m_TopHeight;
            float tipTopRadius = TopTop;
            float tipBottomRadius = TopBottom;

            float footHeight = BottomHeight;
            float footTopRadius = BottomTop;
            float footBottomRadius = BottomBottom;

            RHVector3 tipPoint = new RHVector3(m_TopCollision.LocalPosition);
            OpenTK.Matrix4 tipRot = m_TopCollision.GetNormalRotateMatrix(false);

            RHVector3 endPoint = BottomCollision.LocalPosition;
            if (targetSupport != null)
                endPoint = FindPointOnLine(targetSupport.BodyTopPoint, targetSupport.BodyBottomPoint, endPoint.Z);

            RHVector3 bodyBottom = new RHVector3();
            List<float> ret = BuildSupport(tipPoint, tipRot, tipHeight,
                tipTopRadius, tipBottomRadius, endPoint, SupportTipType.FLEXIBLE_TIP,
                footHeight, footTopRadius, footBottomRadius, bodyBottom);

            UpdateMiddleCollision(bodyBottom, this.FootTopPoint, footTopRadius);

            UpdateMesh(Mesh, ret.ToArray(), m_Color);
        }

        /// <summary>
        /// Keeps the tip and foot shorter than the support. Example: Height 10 with heights 6 and 5
        /// sums to 11 ≥ 10, so each becomes (10 − 10·0.8)·0.5 = 1. It then refreshes collision data
        /// and builds with a plain tip.
        /// </summary>
        private void MakeEverySupport()
        {
            if (BottomHeight + TopHeight >= Height)
            {
                m_BottomHeight = m_TopHeight = (Height - Height * m_BodyRatio) * 0.5f;
            }
            // A fresh top-to-bottom sample segment is queued, and the next
            // CheckCollisionSupportToModel call tests it.
            IsCheckColliosionComplete = false;

            m_ArrCollisionSampleData.Clear();
            UpdateCollisionSampleData(TopCollision.LocalPosition, m_BottomCollision.LocalPosition);

            SupportLinkPoint point = GetLinkPoint();
            float tipHeight = TopHeight;
            float tipTopRadius = TopTop;
            float tipBottomRadius = TopBottom;
            float footHeight = BottomHeight;
            float footTopRadius = BottomTop;
            float footBottomRadius = BottomBottom;

            RHVector3 endPoint = point.EndPoint;

            RHVector3 bodyBottom = new RHVector3(0, 0, 0);
            List<float> ret = BuildSupport(point.TipPoint, point.TipRot, tipHeight,
                tipTopRadius, tipBottomRadius, endPoint, SupportTipType.TIP
                , footHeight, footTopRadius, footBottomRadius, bodyBottom);

            UpdateMiddleCollision(bodyBottom, this.FootTopPoint, footTopRadius);

            UpdateMesh(Mesh, ret.ToArray(), m_Color);
        }

        /// <summary>
        /// Standard support with a foot. A Height of 5 or less uses the short cone shape. Example:
        /// Height 4 takes BuildShortSupport and Height 5.1 takes BuildSupport.
        /// </summary>
        private void MakeSupport()
        {
            bool shortSupport = false;

            if (Height <= 5)
            {
                shortSupport = true;
            }
            IsCheckColliosionComplete = false;
            m_ArrCollisionSampleData.Clear();
            UpdateCollisionSampleData(m_TopCollision.LocalPosition, m_BottomCollision.LocalPosition);

            SupportLinkPoint point = GetLinkPoint();
            float tipHeight = TopHeight;
            float tipTopRadius = TopTop;
            float tipBottomRadius = TopBottom;

            float footTopRadius = BottomTop;
            float footBottomRadius = BottomBottom;
            RHVector3 bodyBottom = new RHVector3(0, 0, 0);
            RHVector3 endPoint = point.EndPoint;
            List<float> ret;

            
            if (shortSupport)
            {
                float footHeight = BottomHeight;
                ret = BuildShortSupport(point.TipPoint, point.TipRot, tipHeight,
                    tipTopRadius, tipBottomRadius, endPoint, SupportTipType.FOOT
                    , footHeight, footTopRadius, footBottomRadius, bodyBottom);
            }
            else
            {
                float footHeight = BottomHeight;
                ret = BuildSupport(point.TipPoint, point.TipRot, tipHeight,
                    tipTopRadius, tipBottomRadius, endPoint, SupportTipType.FOOT
                    , footHeight, footTopRadius, footBottomRadius, bodyBottom);
            }
            UpdateMiddleCollision(bodyBottom, this.FootTopPoint, footTopRadius);

            UpdateMesh(Mesh, ret.ToArray(), m_Color);
        }

        /// <summary>
        /// Builds a support in its own frame: the tip is at the origin pointing up and the foot is
        /// Height below. The edge heights come from HySupportManager. A Height of 5 or less uses
        /// the short shape and caps the foot at 0.4·Height and the tip at 0.3·Height; a Height of 4
        /// gives limits of 1.6 and 1.2. It reads the stored Height, which UpdateShape does not
        /// refresh on this path.
        /// </summary>
        public void MakeSupportByMeshStatic()
        {
            TopHeight = UICore.HySupportManager.SUPPORT_EDGE_TOP;
            BottomHeight = UICore.HySupportManager.SUPPORT_EDGE_BOTTOM;

            bool shortSupport = false;
            if (Height <= 5)
            {
                shortSupport = true;

                BottomHeight = Math.Min(BottomHeight, Height * 0.4f);
                TopHeight = Math.Min(TopHeight, Height * 0.3f);
            }

            RHVector3 tipPoint = new RHVector3();
            OpenTK.Matrix4 tipRot = OpenTK.Matrix4.Identity;
            float tipHeight = TopHeight;
            float tipTopRadius = TopTop;
            float tipBottomRadius = TopBottom;

            RHVector3 endPoint = new RHVector3(0, 0, -Height);
            float footTopRadius = BottomTop;
            float footBottomRadius = BottomBottom;

            RHVector3 footBottomPoint = new RHVector3(tipPoint.X, tipPoint.Y, tipPoint.Z - tipHeight);
            float bodyHeight = BottomHeight;

            List<float> ret;
            if (shortSupport)
            {
                ret = BuildShortSupport(tipPoint, tipRot, tipHeight,
                     tipTopRadius, tipBottomRadius, endPoint, SupportTipType.FOOT
                     , bodyHeight, footTopRadius, footBottomRadius, footBottomPoint);
            }
            else
            {
                ret = BuildSupport(tipPoint, tipRot, tipHeight,
                    tipTopRadius, tipBottomRadius, endPoint, SupportTipType.FOOT
                    , bodyHeight, footTopRadius, footBottomRadius, footBottomPoint);
            }

            UpdateMesh(Mesh, ret.ToArray(), m_Color);
        }

        /// <summary>
        /// Triangles are drawn; normals are recomputed after the new vertices are loaded and before
        /// the color is set.
        /// </summary>
        private void UpdateMesh(Hy3DMesh oMesh, float[] arrVertices, Hy3DColor oColor)
        {
            oMesh.DrawMode = OpenTK.Graphics.OpenGL.BeginMode.Triangles;
            oMesh.SetVertices(arrVertices);
            oMesh.MakeNormal();
            oMesh.SetColor(oColor);
        }


        /// <summary>
        /// Red after a detected collision, the support color otherwise, chosen on every draw.
        /// </summary>
        public override void Draw(bool pickingMode = false)
        {
            if (IsCollision)
            {
                SetColor(m_CollisionColor);
            }
            else
            {
                SetColor(m_Color);
            }

            base.Draw(pickingMode);
        }

        /// <summary>
        /// Each sample is one segment from oStart to oEnd, owned by this support.
        /// </summary>
        private void UpdateCollisionSampleData(RHVector3 oStart, RHVector3 oEnd)
        {
            HyCollisionSampleData oData = new HyCollisionSampleData(this, oStart, oEnd);
            m_ArrCollisionSampleData.Add(oData);
        }

        /// <summary>
        /// Runs only once per build; it needs the Context to be a Hy3DControl.
        /// </summary>
        public void CheckCollisionSupportToModel()
        {
            if (IsCheckColliosionComplete) return;

            Hy3DControl oControl = Context as Hy3DControl;

            _CheckCollisionSupportToModel(oControl, this);
        }

        /// <summary>
        /// Tests each sample segment against TargetModel alone and ignores hits on supports. A hit
        /// counts when its rounded distance is less than the segment length. Example: for length
        /// 12.3 a hit at 9.6 rounds to 10 and counts, while a hit at 12.6 rounds to 13 and does
        /// not. The test stops at the first collision.
        /// </summary>
        private void _CheckCollisionSupportToModel(Hy3DControl oControl, Hy3DSupport oSupport)
        {
            List<Hy3DPrintModel> arrModels = new List<Hy3DPrintModel>();
            arrModels.Add(TargetModel);
            
            List<Hy3DPrintModel> m_arrCollisionRefModel = null;
            

            IsCollision = false;
            foreach (HyCollisionSampleData oData in m_ArrCollisionSampleData)
            {
                List<CollisionInfo> arrResults = new List<CollisionInfo>();
                
                float distance = oData.Distance;
                
                if(m_arrCollisionRefModel == null)
                    m_arrCollisionRefModel = oControl.InitCollisionTest(arrModels, oData.WorldPoint1, oData.WorldPoint2, 60, 30);

                arrResults = oControl.GetCollisionTestResult(m_arrCollisionRefModel, oData.WorldPoint1, oData.WorldPoint2, true);

                foreach(CollisionInfo oInfo in arrResults)
                {
                    if(!(oInfo.Model is Hy3DSupport))
                    {
                        if ((float)Math.Round(oInfo.Distance) < distance)
                        {
                            IsCollision = true;
                            break;    
                        }
                    }   
                }

                if (IsCollision) break;
            }

            IsCheckColliosionComplete = true;
        }

        /// <summary>
        /// The reference copy carries the same collision color choice as Draw.
        /// </summary>
        public override Hy3DPrintModelRef RefModel(bool transformedVertex = false)
        {
            Hy3DPrintModelRef refModel = base.RefModel(transformedVertex);

            if (IsCollision)
            {
                refModel.SetColor(m_CollisionColor);
            }
            else
            {
                refModel.SetColor(m_Color);
            }
            return refModel;
        }

        public void RemoveCtrlPoint()
        {
            RemoveChild("tipPoint");
            RemoveChild("endPoint");
        }
        /// <summary>
        /// Removes every child, including both handles, not only the debug lines.
        /// </summary>
        public void RemoveDebugModel()
        {
            RemoveAllChild();
        }

        /// <summary>
        /// Once the support becomes selected, the tip and foot handles are created at the cached
        /// points if handles are enabled. Once it is deselected, every child, handles included, is
        /// removed. Either way the control is redrawn.
        /// </summary>
        protected override void OnPropertyChangeEvent(object sender, string name, Type type, object value, bool changed)
        {
            base.OnPropertyChangeEvent(sender, name, type, value, changed);

            if (name.Equals("Selected"))
            {
                bool selected = (bool)value;
                if (changed)
                {
                    Hy3DControl oControl = (Hy3DControl)Context;
                    if (oControl != null)
                    {
                        if (selected)
                        {
                            if (UseCtrlPoint)
                            {
                                CreateCtrlPoint(SupportCtrlType.TOP, "tipPoint", TopTipPoint, 10, Hy3DColor.Green);
                                CreateCtrlPoint(SupportCtrlType.BOTTOM, "endPoint", FootBottomPoint, 10, Hy3DColor.Green);
                            }

                            mUseDisplayDebug = false;
                        }
                        else
                        {
                            mUseDisplayDebug = false;
                            RemoveDebugModel();
                        }
                        oControl.Invalidate(false);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the cached tip, foot and body points and the contact positions through the same
        /// matrix as the model. Both top and bottom contacts must be set, because they are
        /// transformed without a null check.
        /// </summary>
        protected override void ApplyTransformTo(OpenTK.Matrix4 mat)
        {
            base.ApplyTransformTo(mat);

            if (TopTipPoint != null)
                TopTipPoint = HyMath.TransformVector(mat, TopTipPoint);
            if (FootBottomPoint != null)
                FootBottomPoint = HyMath.TransformVector(mat, FootBottomPoint);

            TopCollision.LocalPosition = HyMath.TransformVector(mat, TopCollision.LocalPosition);
            BottomCollision.LocalPosition = HyMath.TransformVector(mat, BottomCollision.LocalPosition);
            if(MiddleCollision != null)
            {
                MiddleCollision.LocalPosition = HyMath.TransformVector(mat, MiddleCollision.LocalPosition);

            }

            if (BodyTopPoint != null)
            {
                BodyTopPoint = HyMath.TransformVector(mat, BodyTopPoint);
            }
            if (BodyBottomPoint != null)
            {
                BodyBottomPoint = HyMath.TransformVector(mat, BodyBottomPoint);
            }
        }
    }
}
