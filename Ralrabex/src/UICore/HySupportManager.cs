/*
 * Keeps the shared state for support editing in a 3D print scene: the selected support, the top
 * and bottom pick data for the support being placed, the support view that builds supports, and
 * support settings that are read from and saved to the application settings. A host calls
 * SetContext and StartManualSupportEditor first. Picks then go through SetTopCollisionData and
 * SetBottomCollisionData, and that pair is passed to CreateSupport, which checks it and hands it
 * to the support view. Selection, deletion and listing walk the child nodes of print models.
 * Static helpers build debug lines and points and test face angles against the saved angle limit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.Engine3D.Tool;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using System.Windows.Forms;
using System.Drawing.Design;
using Velvovik.WinFormsUI.Profile;
using Velvovik.WinFormsUI.Docking;
using Ralrabex.Properties;
using ModelTemplate3D = Ralrabex.Engine3D.Model3D.ModelTemplate3D;

namespace Ralrabex.UICore
{
    /// <summary>
    /// Only one instance exists, created by GetInstance, because the constructor is private.
    /// </summary>
    public class HySupportManager
    {
        public static float SUPPORT_SHAPE_FACT = 10;

        static HySupportManager m_Instance = null;
        /// <summary>
        /// Written only by the SupportType setter, which reads it to decide whether to repaint
        /// normals; the SupportType getter returns the saved setting, not this field.
        /// </summary>
        ModelTemplate3D.HySupportType m_SupportType;

        /// <summary>
        /// Alpha 128 gives the merged model half transparency; the other colors use alpha 180 or
        /// 255.
        /// </summary>
        public static Color MERGED_MODEL_COLOR = Color.FromArgb(128, Color.Blue);
        public static Color LIMIT_ANGLE_COLOR = Color.FromArgb(180, Color.Orange);
        public static Color SUPPORT_EDGE_FOCUSED_COLOR = Color.FromArgb(255, Color.Green);
        public static Color SUPPORT_EDGE_SELECTED_COLOR = Color.FromArgb(255, Color.Orange);

        /// <summary>
        /// CheckCrossPointFromZ uses this twice: a hit counts only when its distance is larger than
        /// this, and with no hit the pick needs a model-space Z above it.
        /// </summary>
        public static float MIN_DISTANCE_FROM_BED = 1.0f;
		public static float MIN_DISTANCE_EACH_OTHER = 1.0f;
		/// <summary>
		/// The constructor sets this to true; nothing else in this class changes it.
		/// </summary>
		public bool IsCreateMode { get; set; }

        private HySupportManager() 
        {
            IsCreateMode = true;
        }
        /// <summary>
        /// Runs when the collector reclaims the instance; clears the support view so its content is
        /// released with the manager.
        /// </summary>
        ~HySupportManager()
        {
            if(mSupportView != null)
            {
                mSupportView.Clear();
                mSupportView = null;
            }
        }

        public Hy3DSupportView SupportView
        {
            get { return mSupportView; }
        }

        /// <summary>
        /// Null until StartManualSupportEditor first runs, and after that it is never replaced.
        /// Most members test it for null, but UpdateGuideSupport, ClearAutoSupport and
        /// CheckCrossPointFromZ use it directly, so the editor must be started before calling them.
        /// </summary>
        private Hy3DSupportView mSupportView = null;

        private ModelTemplate3D.Hy3DSupport m_SelectedSupport = null;

        /// <summary>
        /// Set only through SetContext. Its ModelView converts picks on a support between world and
        /// model space, and its 3D view supplies the print models for RemoveAllSupport,
        /// GetAllSupport, EditAutoSupport and CheckAutoSupportState.
        /// </summary>
        Hy3DControl m_Context;

        
        /// <summary>
        /// Reads nine floats starting at HitFace, so HitFace is an index into the flat x,y,z vertex
        /// array and the hit triangle is stored there as three vertices. For example, HitFace 9
        /// reads vertices[9] through vertices[17]. The triangle normal is compared with the model's
        /// base normal, and the angle between them is returned.
        /// </summary>
        public static float CalcAngleFromPickInfo(PickingInfo oPickInfo)
        {
            Single[] vertices = oPickInfo.Model.Mesh.GetVertices();

            RHVector3 v1 = new RHVector3(vertices[oPickInfo.HitFace], vertices[oPickInfo.HitFace + 1], vertices[oPickInfo.HitFace + 2]);
            RHVector3 v2 = new RHVector3(vertices[oPickInfo.HitFace + 3], vertices[oPickInfo.HitFace + 4], vertices[oPickInfo.HitFace + 5]);
            RHVector3 v3 = new RHVector3(vertices[oPickInfo.HitFace + 6], vertices[oPickInfo.HitFace + 7], vertices[oPickInfo.HitFace + 8]);

            RHVector3 nor = HyMath.CalcNormal(v1, v2, v3);
            return HyMath.CalcAngle(Hy3DUtil.GenerateBaseNormal(oPickInfo.Model as Hy3DPrintModel), nor);
        }

        public HySupportFaceData BottomCollisionData { get; private set; }
        /// <summary>
        /// A null pick, or a pick on anything that is neither a box nor a print model, clears both
        /// top and bottom data so a half-built pair never remains. Otherwise the bottom end becomes
        /// a dummy point on a picked support, the bed or a wall of a box, or a point on a print
        /// model.
        /// </summary>
        public void SetBottomCollisionData(PickingInfo oPickInfo)
        {
            bool bChange = false;
            if (oPickInfo == null)
            {
                bChange = true;
            }
            else
            {
                if (!(oPickInfo.Model is Hy3DBox) && !(oPickInfo.Model is Hy3DPrintModel))
                {
                    bChange = true;
                }
            }
            if (bChange)
            {
                TopCollisionData = null;
                BottomCollisionData = null;
                return;
            }

            // A support reaches this branch as a print model, as the cast below shows; its data
            // type is dummy and its face index is 0.
            if (oPickInfo.Model is Hy3DSupport)
            {
                //더미 지지대를 붙여 놓아야 연결된 지지대를 선택했을때 선택이 풀리지 않는다
                //연결관계를 구축할 때는 정점을 이용하지만.
                Hy3DSupport oSupport = (Hy3DSupport)oPickInfo.Model;
                // Moves the pick into model space, keeps its Z and snaps X and Y onto the
                // support's axis. With top (0,0,10), middle (2,0,5) and bottom (4,0,0), a pick at
                // Z 7 gets X (0+2)/2 = 1, a pick at Z 3 gets X 3, and a pick exactly at Z 5 gets
                // the middle X of 2.
                RHVector3 oPick = HyMath.TransformVector(OpenTK.Matrix4.Invert(m_Context.ModelView), oPickInfo.PickPoint);

                var vTop = oSupport.TopCollision.BedPosition;
                if (oSupport.MiddleCollision == null)
                {
                    // The middle collision is built on demand so that its BedPosition can be read
                    // on the next line.
                    oSupport.MakeMiddleCollision();
                }
                var vMid = oSupport.MiddleCollision.BedPosition;
                var vBot = oSupport.BottomCollision.BedPosition;

                if (oPick.Z > vMid.Z)
                {
                    oPick.X = (vTop.X + vMid.X) / 2f;
                    oPick.Y = (vTop.Y + vMid.Y) / 2f;
                }
                else if (oPick.Z < vMid.Z)
                {
                    oPick.X = (vMid.X + vBot.X) / 2f;
                    oPick.Y = (vMid.Y + vBot.Y) / 2f;
                }
                else
                {
                    oPick.X = vMid.X;
                    oPick.Y = vMid.Y;
                }

                // The snapped point goes back to world space because the face data stores world
                // picks.
                RHVector3 oPickInWorld = HyMath.TransformVector(m_Context.ModelView, oPick);

                BottomCollisionData = new HySupportFaceData((Hy3DPrintModel)oPickInfo.Model, 0,
                         HySupportFaceData.HySupportDataType.SUPPORT_DATA_DUMMY, oPickInWorld);

                return;
            }

            // The angle is computed only for print model hits; box hits keep 0.
            float fAngle = 0f;
            if (oPickInfo.Model is Hy3DPrintModel)
            {
                fAngle = CalcAngleFromPickInfo(oPickInfo);
            }

            if (oPickInfo.Model is Hy3DBox)
            {
                // Takes its target model from TopCollisionData, so SetTopCollisionData must have
                // stored a value first. The box bottom gives bed data, and any other box face
                // gives wall data, which CreateSupport refuses.
                if (oPickInfo.Boxface == BoxFace.Bottom)
                {
                    BottomCollisionData = new HySupportFaceData(TopCollisionData.TargetModel, oPickInfo.HitFace,
                                    HySupportFaceData.HySupportDataType.SUPPORT_DATA_BED, oPickInfo.PickPoint, fAngle);
                }
                else
                {
                    BottomCollisionData = new HySupportFaceData(TopCollisionData.TargetModel, oPickInfo.HitFace,
                                    HySupportFaceData.HySupportDataType.SUPPORT_DATA_WALL, oPickInfo.PickPoint, fAngle);
                }
            }
            else
            {
                BottomCollisionData = new HySupportFaceData((Hy3DPrintModel)oPickInfo.Model, oPickInfo.HitFace,
                                    HySupportFaceData.HySupportDataType.SUPPORT_DATA_POINT, oPickInfo.PickPoint, fAngle);
            }
        }


        public HySupportFaceData TopCollisionData { get; private set; }
        /// <summary>
        /// A null pick clears both ends because a bottom end has no meaning without a top. The face
        /// angle is computed before the type test, so the picked model's mesh must hold the hit
        /// triangle even for a support or a box.
        /// </summary>
        public void SetTopCollisionData(PickingInfo oPickInfo)
        {
            if (oPickInfo == null)
            {
                TopCollisionData = null;
                BottomCollisionData = null;
                return;
            }

            float fAngle = CalcAngleFromPickInfo(oPickInfo);

            // Same axis snapping as in SetBottomCollisionData, with the example given there: the
            // pick keeps its Z, X and Y move to the midpoint of the upper or lower segment, or to
            // the middle point when Z is equal.
            if (oPickInfo.Model is Hy3DSupport)
            {
                //더미 지지대를 붙여 놓아야 연결된 지지대를 선택했을때 선택이 풀리지 않는다
                //연결관계를 구축할 때는 정점을 이용하지만.
                Hy3DSupport oSupport = (Hy3DSupport)oPickInfo.Model;
                RHVector3 oPick = HyMath.TransformVector(OpenTK.Matrix4.Invert(m_Context.ModelView), oPickInfo.PickPoint);

                var vTop = oSupport.TopCollision.BedPosition;
                if (oSupport.MiddleCollision == null)
                {
                    oSupport.MakeMiddleCollision();
                }
                var vMid = oSupport.MiddleCollision.BedPosition;
                var vBot = oSupport.BottomCollision.BedPosition;

                if (oPick.Z > vMid.Z)
                {
                    oPick.X = (vTop.X + vMid.X) / 2f;
                    oPick.Y = (vTop.Y + vMid.Y) / 2f;
                }
                else if (oPick.Z < vMid.Z)
                {
                    oPick.X = (vMid.X + vBot.X) / 2f;
                    oPick.Y = (vMid.Y + vBot.Y) / 2f;
                }
                else
                {
                    oPick.X = vMid.X;
                    oPick.Y = vMid.Y;
                }

                RHVector3 oPickInWorld = HyMath.TransformVector(m_Context.ModelView, oPick);

                TopCollisionData = new HySupportFaceData((Hy3DPrintModel)oPickInfo.Model, 0,
                         HySupportFaceData.HySupportDataType.SUPPORT_DATA_DUMMY, oPickInWorld);


                return;
            }

            if (oPickInfo.Model is Hy3DBox)
            {
                // A box hit stores HitPoint rather than PickPoint, with face 0 and no angle.
                TopCollisionData = new HySupportFaceData((Hy3DPrintModel)oPickInfo.Model, 0, HySupportFaceData.HySupportDataType.SUPPORT_DATA_BED, oPickInfo.HitPoint);
            }
            else
            {
                TopCollisionData = new HySupportFaceData((Hy3DPrintModel)oPickInfo.Model, oPickInfo.HitFace, HySupportFaceData.HySupportDataType.SUPPORT_DATA_POINT, oPickInfo.PickPoint, fAngle);
            }

        }

        /// <summary>
        /// Clears the top and bottom data, which the null path of each setter does, then cancels
        /// the view's work in progress and repaints its control so that no preview stays on screen.
        /// </summary>
        public void ClearCollisionData()
        {
            SetTopCollisionData(null);
            SetBottomCollisionData(null);

            if (SupportView != null)
            {
                SupportView.Cancel();

                Hy3DControl oControl = mSupportView.Context as Hy3DControl;
                if (oControl != null)
                {
                    oControl.Invalidate();
                }
            }
        }


        /// <summary>
        /// Must be called before any member that reads m_Context.
        /// </summary>
        public void SetContext(Hy3DControl oControl)
        {
            m_Context = oControl;
        }

        /// <summary>
        /// Creates the instance on the first call; every later call returns that same object.
        /// </summary>
        public static HySupportManager GetInstance()
        { 
            if(m_Instance == null)
            {
                m_Instance = new HySupportManager();
            }

            return m_Instance;
        }

        public ModelTemplate3D.Hy3DSupport SelectedSupport
        {
            get { return m_SelectedSupport; }
            set { m_SelectedSupport = value; }
        }
        
        /// <summary>
        /// The reference is stored even when it is null or has no parent, but colors change only
        /// when there is a parent. All sibling supports are reset to the normal color and
        /// unselected first, so only one support under that parent is highlighted.
        /// </summary>
        public void SetSupportSelect(ModelTemplate3D.Hy3DSupport oSupport)
        {
            m_SelectedSupport = oSupport;
            if(oSupport != null && oSupport.Parent != null)
            {
                foreach(Hy3DModel oNode in oSupport.Parent.GetChildList())
                {
                    if(oNode is Ralrabex.Engine3D.Model3D.ModelTemplate3D.Hy3DSupport)
                    {
                        oNode.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_NORMAL_COLOR));
                        oNode.Selected = false;
                    }
                }
                oSupport.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_SELECTED_COLOR));
                oSupport.Selected = true;
            }            
        }

        /// <summary>
        /// With a null parent, only the remembered support is recolored, unselected and forgotten.
        /// With a parent, the remembered support is forgotten and every support child is recolored
        /// normal; their Selected flags are not changed here.
        /// </summary>
        public void DeselectSupport(Hy3DPrintModel oParent)
        {
            if(oParent == null && m_SelectedSupport != null)
            {
                m_SelectedSupport.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_NORMAL_COLOR));
                m_SelectedSupport.Selected = false;
                m_SelectedSupport = null;
                return;
            }

            if(oParent == null) return;
            m_SelectedSupport = null;
            foreach (Hy3DModel oNode in oParent.GetChildList())
            {
                if (oNode is Ralrabex.Engine3D.Model3D.ModelTemplate3D.Hy3DSupport)
                {
                    oNode.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_NORMAL_COLOR));
                }
            }
        }

        /// <summary>
        /// Removes the support from its parent by name, so the selected support must still have a
        /// parent.
        /// </summary>
        public void DeleteSelectedSupport()
        {
            if(m_SelectedSupport != null)
            {
                m_SelectedSupport.Parent.RemoveChild(m_SelectedSupport.Name);
                m_SelectedSupport = null;
            }
        }

        /// <summary>
        /// Walks the children from the end and removes only the last one that is a support. Fewer
        /// than two children does nothing, and index 0 is never examined. For example, with four
        /// children and supports at 1 and 2, index 3 is skipped and index 2 is removed.
        /// </summary>
        public void DeleteLastSupport(Hy3DPrintModel oParent)
        {
            List<global::Ralrabex.Engine3D.Hy3DNode> nodes = oParent.GetChildList();

            if(nodes == null || nodes.Count<2) return;

            for(Int32 index = (nodes.Count - 1); index>0;index--)
            {
                global::Ralrabex.Engine3D.Hy3DNode node = nodes[index];
                if (node is Hy3DSupport)
                {
                    oParent.RemoveChild(node);
                    return;
                }
            }
            
        }


        /// <summary>
        /// Returns null for a null target, otherwise the list of removed supports, which may be
        /// empty. The selection is always forgotten, even if the selected support belongs to
        /// another model.
        /// </summary>
        public List<Hy3DModel> RemoveAllSupport(Hy3DPrintModel oTarget)
        {
            if (oTarget == null) return null;

            List<Hy3DModel> oRemovedList = new List<Hy3DModel>();
            
            foreach (Hy3DModel oNode in oTarget.GetChildList())
            {
                if (oNode is Ralrabex.Engine3D.Model3D.ModelTemplate3D.Hy3DSupport)
                {
                    oTarget.RemoveChild(oNode.Name);
                    oRemovedList.Add(oNode);
                }
            }
            m_SelectedSupport = null;
            return oRemovedList;
        }

        /// <summary>
        /// Does nothing without a context or a 3D view; otherwise strips supports from every print
        /// model in the view.
        /// </summary>
        public void RemoveAllSupport()
        {
            Hy3DControl oControl = m_Context;
            if (oControl == null) return;
            Hy3DView o3DView = oControl.Get3DView();
            if (o3DView == null) return;

            foreach (Hy3DPrintModel oModel in o3DView.GetPrintModels())
            {
                RemoveAllSupport(oModel);
            }
        }


        /// <summary>
        /// Never returns null: without a context or a view the list is empty. Only direct children
        /// of each print model are collected.
        /// </summary>
        public List<Hy3DModel> GetAllSupport()
        {
            List<Hy3DModel> arrSupport = new List<Hy3DModel>();
            Hy3DControl oControl = m_Context;
            if (oControl == null) return arrSupport;
            Hy3DView o3DView = oControl.Get3DView();
            if (o3DView == null) return arrSupport;

            foreach (Hy3DPrintModel oModel in o3DView.GetPrintModels())
            {
                if (oModel != null)
                {
                    foreach (Hy3DModel oNode in oModel.GetChildList())
                    {
                        if (oNode is Ralrabex.Engine3D.Model3D.ModelTemplate3D.Hy3DSupport)
                        {
                            arrSupport.Add(oNode);
                        }
                    }
                }
            }
            return arrSupport;
        }

        /// <summary>
        /// The getter casts the saved integer setting. The setter clears both pick ends, because a
        /// pick made for one type does not carry over, and repaints normals in yellow unless the
        /// new type is SUPPORT_EVERYWHERE. It then saves the setting, so every assignment is
        /// written at once.
        /// </summary>
        public ModelTemplate3D.HySupportType SupportType
        {
            get
            {
                return (ModelTemplate3D.HySupportType)Ralrabex.Properties.Settings.Default.SupportType;
            }
            set
            {
                m_SupportType = value;

                TopCollisionData = null;
                BottomCollisionData = null;

                if(m_Context != null)
                {
                    if (m_SupportType != ModelTemplate3D.HySupportType.SUPPORT_EVERYWHERE)
                    {
                        m_Context.UpdateDisplayNormal(new Hy3DColor(Color.Yellow));
                        m_Context.Invalidate(false);
                    }
                }

                Ralrabex.Properties.Settings.Default.SupportType = (int)value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// This property and the shape and spacing properties below share one pattern: the getter
        /// returns the saved setting, and the setter writes it and saves the settings immediately,
        /// so each assignment persists.
        /// </summary>
        public static float SUPPORT_ANGLE_LIMIT
        {
            get
            {
                return Ralrabex.Properties.Settings.Default.Support_Angle_Limit;
            }
            set
            {
                Ralrabex.Properties.Settings.Default.Support_Angle_Limit = value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }
        public static float MINIMUM_FLAT_SPACING {
            get
            {
                return Ralrabex.Properties.Settings.Default.Support_Min_Flat;
            }
            set
            {
                Ralrabex.Properties.Settings.Default.Support_Min_Flat  = value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }
        public static float SUPPORT_TOP_TOP
        {
            get
            {
                return Ralrabex.Properties.Settings.Default.Support_Top_Top;
            }
            set
            {
                Ralrabex.Properties.Settings.Default.Support_Top_Top = value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }
        public static float SUPPORT_TOP_BOTTOM
        {
            get
            {
                return Ralrabex.Properties.Settings.Default.Support_Top_Bottom;
            }
            set
            {
                Ralrabex.Properties.Settings.Default.Support_Top_Bottom = value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }

        public static float SUPPORT_BOTTOM_TOP
        {
            get
            {
                return Ralrabex.Properties.Settings.Default.Support_Bottom_Top;
            }
            set
            {
                Ralrabex.Properties.Settings.Default.Support_Bottom_Top = value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }

        public static float SUPPORT_BOTTOM_BOTTOM
        {
            get
            {
                return Ralrabex.Properties.Settings.Default.Support_Bottom_Bottom;
            }
            set
            {
                Ralrabex.Properties.Settings.Default.Support_Bottom_Bottom = value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }
        public static float SUPPORT_EDGE_TOP {
            get
            {
                return Ralrabex.Properties.Settings.Default.Support_Edge_Top;
            }
            set
            {
                Ralrabex.Properties.Settings.Default.Support_Edge_Top = value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }
        public static float SUPPORT_EDGE_BOTTOM {
            get
            {
                return Ralrabex.Properties.Settings.Default.Support_Edge_Bottom;
            }
            set
            {
                Ralrabex.Properties.Settings.Default.Support_Edge_Bottom = value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }
        public static float SUPPORT_Z_DISTANCE {
            get
            {
                return Ralrabex.Properties.Settings.Default.Support_Z_Distance;
            }
            set
            {
                Ralrabex.Properties.Settings.Default.Support_Z_Distance = value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// Stored as an integer setting and cast back to the enum on read.
        /// </summary>
        public static HySupportRangeType SUPPORT_RANGE
        {
            get
            {
                return (HySupportRangeType)Ralrabex.Properties.Settings.Default.SUPPORT_RANGE;
            }
            set
            {
                Ralrabex.Properties.Settings.Default.SUPPORT_RANGE = (int)value;
                Ralrabex.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Forwards only when the support view exists; otherwise the call has no effect.
        /// </summary>
        public void SetSelecterRadius(float fRadius)
        {
            if (SupportView != null)
            {
                SupportView.SetSelecterRadius(fRadius);
            }
        }

        /// <summary>
        /// Forwards to the view, which applies the command type and value; nothing happens without
        /// a view.
        /// </summary>
        public void UpdateSupport(Hy3DControl oControl, Hy3DSupport oSupport, HyCommandType eType, float fValue)
        {
            if (SupportView != null)
            {
                SupportView.UpdateSupport(oControl, oSupport, eType, fValue);
            }
        }

        /// <summary>
        /// Sets one dimension of the ghost support to fNextValue. Elements other than the four
        /// listed are ignored. SupportView must exist.
        /// </summary>
        public void UpdateGuideSupport(HySupportShapeElement eType, float fCurValue, float fNextValue)
        {
            switch (eType)
            {
                case HySupportShapeElement.TOP_TOP:
                    SupportView.GhostSupport.TopTop = fNextValue;
                    break;
                case HySupportShapeElement.TOP_BOTTOM:
                    SupportView.GhostSupport.TopBottom = fNextValue;
                    break;
                case HySupportShapeElement.BOTTOM_TOP:
                    SupportView.GhostSupport.BottomTop = fNextValue;
                    break;
                case HySupportShapeElement.BOTTOM_BOTTOM:
                    SupportView.GhostSupport.BottomBottom = fNextValue;
                    break;
            }
        }

        /// <summary>
        /// Refuses a bottom on a box wall, and refuses a top on a support whose bottom is on the
        /// bed. Each refusal shows a message and returns null. In all other cases the view builds
        /// the support.
        /// </summary>
        public ModelTemplate3D.Hy3DSupport CreateSupport
            (
                Hy3DControl oControl,  
                Hy3DPrintModel oSelected,
                HySupportFaceData topCollision, 
                HySupportFaceData bottomCollision, 
                ModelTemplate3D.HySupportType eType
            )
        {
            if (SupportView == null) return null;

            //지지대 점자리가 아니면 생성하지 않는다.
            if (bottomCollision != null && bottomCollision.SupportDataType == HySupportFaceData.HySupportDataType.SUPPORT_DATA_WALL)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, new object[] { "There could not make.", DisplayLocation.LEFT_TOP, 1000 });
                return null;
            }

            //연결지지대 아래에 BED에 연결되는 지지대는 있을 수 없다.
            if (topCollision != null &&
                topCollision.TargetModel is Hy3DSupport &&
                bottomCollision != null && bottomCollision.SupportDataType == HySupportFaceData.HySupportDataType.SUPPORT_DATA_BED)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, new object[] { "There could not make.", DisplayLocation.LEFT_TOP, 1000 });
                return null;
            }

            Hy3DSupport oSupport = SupportView.CreateSupport(oControl, oSelected, topCollision, bottomCollision, eType);
            if (topCollision != null)
            {
                // The top data is linked to the result even when the view returns null.
                topCollision.SupportObject = oSupport;
            }
            if (oSupport != null)
            {
                //슬라이스 정보 갱신 - 슬라이싱은 그대로 유지하지만 Gcode 정보는 재작성 되어야 한다.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            }
            return oSupport;
        }

        


        /// <summary>
        /// Looks for a face below the pick on the merged model. The pick is moved into model space,
        /// lowered by 0.1 so its own surface is not hit, and turned back into world space as the
        /// test origin. The first hit whose distance exceeds MIN_DISTANCE_FROM_BED and whose
        /// model-space Z is below the pick is stored as face data with a fixed angle of 60. That
        /// data also becomes BottomCollisionData, and the method returns true.
        /// </summary>
        public bool CheckCrossPointFromZ(Hy3DPrintModel oTarget,RHVector3 oPickPointInWorld, out HySupportFaceData outSupportFaceData)
        {
            outSupportFaceData = null;

            Hy3DControl oControl = (Hy3DControl)oTarget.Context;

            OpenTK.Matrix4 curWorldToModel = OpenTK.Matrix4.Invert(oControl.ModelView);

            RHVector3 worldPickPoint = HyMath.TransformVector(curWorldToModel, oPickPointInWorld);

            RHVector3 worldPoint = HyMath.TransformVector(oControl.ModelView, new RHVector3(worldPickPoint.X, worldPickPoint.Y, worldPickPoint.Z - 0.1f));

            OpenTK.Matrix4 curModelTransformToModel = curWorldToModel;

            List<CollisionInfo> oCollisionList = new List<CollisionInfo>();
            List<Hy3DPrintModel> oModelList = new List<Hy3DPrintModel>();

            oModelList.Add((Hy3DPrintModel)SupportView.MergedModel);

            oCollisionList = oControl.CollisionTestInModelList1(oModelList, worldPoint, true, oPickPointInWorld);
            if (oCollisionList != null && oCollisionList.Count > 0)
            {
                foreach (CollisionInfo oCollisionInfo in oCollisionList)
                {
                    RHVector3 vCross = HyMath.TransformVector(curModelTransformToModel, oCollisionInfo.CrossPoint);
                    if (oCollisionInfo.Distance > MIN_DISTANCE_FROM_BED && !(vCross.Z >= worldPickPoint.Z))
                    { 
                        outSupportFaceData = new HySupportFaceData((Hy3DPrintModel)oCollisionInfo.Model, oCollisionInfo.Index, HySupportFaceData.HySupportDataType.SUPPORT_DATA_FACE, oCollisionInfo.CrossPoint, 60f);
                        break;
                    }
                }
                if (outSupportFaceData != null)
                {
                    BottomCollisionData = outSupportFaceData;
                    return true;
                }
            }
            else
            {
                RHVector3 vPickPoint = HyMath.TransformVector(OpenTK.Matrix4.Invert(oControl.ModelView), oPickPointInWorld);
                if (vPickPoint.Z > MIN_DISTANCE_FROM_BED)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The view is created and registered with the 3D view only once, so a different control
        /// passed on a later call is used only by Start. Start runs on every call.
        /// </summary>
        public void StartManualSupportEditor(Hy3DControl oCtrl)
        {
            if (mSupportView == null)
            {
                mSupportView = new Hy3DSupportView(oCtrl, "Support");
                mSupportView.Pickable = true;
                oCtrl.Get3DView().SetSupport(mSupportView);
            }
            mSupportView.Start();
        }

        /// <summary>
        /// Hides normals and resets their color before ending the view, so no normal highlight is
        /// left after editing.
        /// </summary>
        public void StopManualSupportEditor(Hy3DControl oCtrl)
        {
            oCtrl.VisibleNormal = false;
            oCtrl.UpdateDisplayNormal(new Hy3DColor(Color.Yellow));
            oCtrl.Invalidate(false);

            if(SupportView != null)
            {
                SupportView.End();
            }            
        }

        public void UpdateSupportGeneratioinData()
        {
            if (mSupportView != null)
            {
                mSupportView.PrepareSupportGenerate();
            }
        }


        /// <summary>
        /// Passes the current context and support view to the status manager, which does the work.
        /// </summary>
        internal void GenerateAutoSupport()
        {
            HyStatusManager.GetInstance().DoGenerateAutoSupport(m_Context, SupportView);
        }

        internal void MakeAutoSupport()
        {
            HyStatusManager.GetInstance().DoMakeAutoSupport(m_Context, SupportView);
        }

        

        /// <summary>
        /// Calls the view's edit once for each selected model; nothing happens without a view or a
        /// selection list.
        /// </summary>
        internal void EditAutoSupport()
        {
            List<Hy3DPrintModel> oSelectedModels = m_Context.Get3DView().GetSelectedModels();
            if (oSelectedModels != null && SupportView != null)
            {
                foreach (Hy3DPrintModel oModel in oSelectedModels)
                {
                    SupportView.EditAutoSupport();
                }
            }           
        }


        /// <summary>
        /// Requires the support view; the flag is passed through unchanged.
        /// </summary>
        internal void ClearAutoSupport(bool bWithControlPoint)
        {
            SupportView.ClearAutoSupport(bWithControlPoint);            
        }



        /// <summary>
        /// Converts both world points into the target's model space with the inverse of its
        /// ModelviewMat, then builds the line there; it returns null unless DEBUG is true.
        /// </summary>
        public static Hy3DPolygon MakeLineWorld(Hy3DPrintModel oTarget, RHVector3 oStartWorld, RHVector3 oEndWorld,Color oColor,bool useNoHide,bool DEBUG)
        {
            OpenTK.Matrix4 curWorldToModel = OpenTK.Matrix4.Invert(oTarget.ModelviewMat);

            RHVector3 oStart = HyMath.TransformVector(curWorldToModel, oStartWorld);
            RHVector3 oEnd = HyMath.TransformVector(curWorldToModel, oEndWorld);


            return MakeLine(oTarget, oStart, oEnd,oColor,useNoHide, DEBUG);
        }

        /// <summary>
        /// Draws only when DEBUG is true, otherwise it returns null. A two-vertex path is added as
        /// a child of the target, and its name ends with the end point's text, so lines that share
        /// an end point get the same name.
        /// </summary>
        public static Hy3DPolygon MakeLine(Hy3DPrintModel oTarget, RHVector3 oStart, RHVector3 oEnd,Color oColor,bool useNoHide, bool DEBUG)
        {
            if (DEBUG == false) return null;
            Hy3DPolygon oLine = new Hy3DPolygon(oTarget.Context, "TEST_NORMAL_" + oEnd.ToString(), uint.MaxValue);
            List<Single> arrVertices = new List<Single>();
            oLine.SetColor(new Hy3DColor(oColor));
            arrVertices.Add(oStart.X);
            arrVertices.Add(oStart.Y);
            arrVertices.Add(oStart.Z);
            arrVertices.Add(oEnd.X);
            arrVertices.Add(oEnd.Y);
            arrVertices.Add(oEnd.Z);
            oLine.Pickable = false;
            oLine.SetClosedPath(arrVertices);

            oLine.Mesh.LineWidth = 1.0f;
            oLine.UseRSMatrix = true;
            oLine.Mesh.UseDepthTest = true;
            oLine.Mesh.UseNoHiding = useNoHide;
            oTarget.AddChild(oLine);

            return oLine;
        }

        /// <summary>
        /// Adds one point per element when DEBUG is true, and always returns null.
        /// </summary>
        public static Hy3DPolygon MakePoints(Hy3DPrintModel oTarget, RHVector3[] arrLocalPoints,Color oColor, bool useNoHide, bool DEBUG)
        {
            if (DEBUG == false) return null;

            foreach (RHVector3 vLocal in arrLocalPoints)
            {
                MakePoint(oTarget,vLocal,oColor, useNoHide, DEBUG);
            }
            

            return null;
        }

        /// <summary>
        /// The vertex is placed at oCenter offset by the target's Position through SubInternal,
        /// then added as a child of the target; it returns null unless DEBUG is true.
        /// </summary>
        public static Hy3DPoint MakePoint(Hy3DPrintModel oTarget, RHVector3 oCenter,Color oColor, bool useNoHide, bool DEBUG)
        {
            if (DEBUG == false) return null;
            Hy3DPoint oPoint = new Hy3DPoint(oTarget.Context, "TEST_POINT_" + oCenter.ToString());
            oCenter.SubInternal(oTarget.Position);
            oPoint.Mesh.SetVertices(oCenter.ToArray());
            oPoint.Mesh.PointSize = 2;
            oPoint.Mesh.UseNoHiding = useNoHide;
            oPoint.SetColor(new Hy3DColor(oColor));

            oTarget.AddChild(oPoint);

            return oPoint;
        }

        /// <summary>
        /// outAngle is always set. The result is true only when the angle is strictly below
        /// SUPPORT_ANGLE_LIMIT; with a limit of 45, an angle of 30 gives true and 45 gives false.
        /// </summary>
        public static bool CheckLimitAngle(RHVector3 oV1,RHVector3 oV2,RHVector3 oV3, RHVector3 baseNormal, out float outAngle)
        {
            RHVector3 nor = HyMath.CalcNormal(oV1, oV2, oV3);
            outAngle = HyMath.CalcAngle(baseNormal, nor);
            if (outAngle < SUPPORT_ANGLE_LIMIT) return true;
            return false;            
        }

        /// <summary>
        /// False without a view; otherwise true as soon as any selected model reports an
        /// auto-support state. Requires m_Context.
        /// </summary>
        internal bool CheckAutoSupportState()
        {
            if (SupportView == null) return false;

            List<Hy3DPrintModel> oModels =  m_Context.Get3DView().GetSelectedModels();            
            foreach (Hy3DPrintModel oModel in oModels)
            {
                if (SupportView.CheckAutoSupportState(oModel)) return true;
            }
            return false;
        }

        /// <summary>
        /// Only supports in the list are handled. For a base support, every linked support is
        /// removed from its own target model. For any other support, it is unlinked from the
        /// support it attaches to, if there is one.
        /// </summary>
        public void RefreshDeletedSupport(List<Hy3DPrintModel> arrDeleted)
        {
            foreach (Hy3DPrintModel oModel in arrDeleted)
            {
                if (oModel is Hy3DSupport)
                {
                    Hy3DSupport oSupport = oModel as Hy3DSupport;
                    if (oSupport.IsBaseSupport)
                    {
                        foreach (Hy3DSupport oLinked in oSupport.GetLinkedSupport())
                        {
                            oLinked.TargetModel.RemoveChild(oLinked);
                        }
                    }
                    else
                    {
                        if (oSupport.TargetSupport != null)
                        {
                            oSupport.TargetSupport.RemoveLinkSupport(oSupport);
                        }
                    }
                }
            }
        }
    }
}
