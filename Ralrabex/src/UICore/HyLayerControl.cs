/*
 * Keeps per-layer control values for the 3D view. A singleton manager owns a linked list of group
 * records, one per layer index, and each group holds a slot array of control items indexed by
 * HyLayerControlType. SetData creates groups and items on demand and stores values, while
 * RemoveData and Clear drop them. Each of these steps reports through HyCommandManager
 * notifications, and SetData and RemoveData also raise the static LayerDataChangeEvent. Layer
 * indices convert to heights using the current FFF material's thickness settings, and changing a
 * group's index cascades to its items, each of which raises its own index-changed command. The
 * manager also reports whether any non-landable model in the current 3D control floats above zero
 * height.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;

using Ralrabex.ThirdParty.Util;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.UICore
{
    // Layer Control 관련 데이터 클래스

    public class HyLayerControlBase
    {
        // 레이어에 추가 데이터를 지정하고 싶을 때 지정하여 사용한다.
        protected object m_Tag = null;

        /// <summary>
        /// Index and height are written together only in SetLayerIndex, so Height is LayerToHeight
        /// of the current index as computed at the last call.
        /// </summary>
        protected int m_LayerIndex;
        protected float m_Height;

        /// <summary>
        /// Public field so the manager can pass it by ref to LayerDataChangeEvent handlers, which
        /// can write to it in place.
        /// </summary>
        public RectangleF Bound;

        public int LayerIndex { get { return m_LayerIndex; } }
        public float Height { get { return m_Height; } }

        public virtual void SetLayerIndex(int nIndex)
        {
            m_LayerIndex = nIndex;
            // Height is computed from the material current at this call, and a later material
            // change leaves it as is until the index is set again.
            m_Height = HyLayerControlManager.LayerToHeight(nIndex);
        }
    }

    public class HyLayerControlData : HyLayerControlBase 
    {
        /// <summary>
        /// Parent is set by the manager to the owning group when the item is created.
        /// </summary>
        public HyLayerControlType Type;
        public float Value ;
        public HyLayerControlBase Parent;
        public string ID;

        public override void SetLayerIndex(int nIndex)
        {
            // The old index is captured before the base call overwrites it, so the notification
            // can carry both the previous and the new index.
            int nOldLayerIndex = this.LayerIndex;

            base.SetLayerIndex(nIndex);

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_INDEX_CHANGED, this, nOldLayerIndex, this.LayerIndex);
        }
    }

    public class HyLayerControlGroupData : HyLayerControlBase
    {
        /// <summary>
        /// Slot array indexed by the integer value of HyLayerControlType, so each type appears at
        /// most once per layer; an empty slot is null.
        /// </summary>
        public HyLayerControlData[] ListData;

        public int Count
        {
            get
            {
                int nCount = 0;

                // Counts filled slots by indexing ListData with every HyLayerControlType value, so
                // ListData must be non-null and long enough for the largest value.
                foreach (HyLayerControlType eType in Enum.GetValues(typeof(HyLayerControlType)))
                {
                    if (ListData[(int)eType] != null)
                        nCount++;
                }

                return nCount;
            }
        }

        public void GenerateThickness(float fBaseThickness)
        {
            if (Count <= 0)
                return;

            // Converts the current height to a layer index by truncation: Height 0.5 with base 0.2
            // gives 2.5, cast to 2. That index is then applied to the group and its items, and
            // Height is recomputed from the material rather than from the base thickness.
            int nLayerIndex = (int)(Height / fBaseThickness);

            SetLayerIndex(nLayerIndex);
        }

        public HyLayerControlData GetFirstItem()
        {
            if (Count <= 0)
            {
                return null;
            }

            // Returns the item in the occupied slot with the lowest enum value, since
            // Enum.GetValues yields values sorted by their underlying numbers.
            foreach (HyLayerControlType eType in Enum.GetValues(typeof(HyLayerControlType)))
            {
                if (ListData[(int)eType] != null)
                    return ListData[(int)eType];
            }

            return null;
        }

        public override void SetLayerIndex(int nIndex)
        {
            base.SetLayerIndex(nIndex);

            // SetData sets a new group's index before it allocates ListData, so on that first call
            // only the group's own index and height change here.
            if (ListData == null)
                return;
            
            foreach (HyLayerControlType eType in Enum.GetValues(typeof(HyLayerControlType)))
            {
                if (ListData[(int)eType] != null)
                    ListData[(int)eType].SetLayerIndex(nIndex);
            }
        }
    }

    public class HyLayerControlManager : IEnumerable<HyLayerControlGroupData> 
    {
        private static HyLayerControlManager m_Instance = null;

        /// <summary>
        /// Groups are kept in insertion order, not sorted by layer, and are found by linear search
        /// on LayerIndex.
        /// </summary>
        LinkedList<HyLayerControlGroupData> m_DataList = null;
        
        /// <summary>
        /// Static event raised on every SetData call and when RemoveData finds a group; Clear does
        /// not raise it.
        /// </summary>
        public static event OnLayerDataChanged LayerDataChangeEvent = null;

        private HyLayerControlManager()
        {
            m_DataList = new LinkedList<HyLayerControlGroupData>();
            this.MaxLayer = 0;
        }

        public int MaxLayer { get; set; }

        public static HyLayerControlManager GetInstance()
        {
            if (m_Instance == null)
                m_Instance = new HyLayerControlManager();

            return m_Instance;
        }

        public void SetData(int nLayerIndex, HyLayerControlType eType, float fValue)
        {
            // Type values outside 0 through 4 are ignored without error.
            if ((int)eType < 0 || (int)eType > 4)
                return;

            // A missing group is created with a six-slot array and appended to the end of the
            // list.
            HyLayerControlGroupData oGroupData = GetLayerData(nLayerIndex);
            if (oGroupData == null)
            {
                oGroupData = new HyLayerControlGroupData();
                oGroupData.SetLayerIndex(nLayerIndex);
                oGroupData.ListData = new HyLayerControlData[6];
                m_DataList.AddLast(oGroupData);
            }

            HyLayerControlData oCtrlData = oGroupData.ListData[(int)eType];
            // The item and its CMD_LAYER_DATA_ADDED notification are created only for the first
            // value of this layer and type; later calls just overwrite Value.
            if (oCtrlData == null)
            {
                oCtrlData = new HyLayerControlData();
                oCtrlData.SetLayerIndex(nLayerIndex);
                oCtrlData.Type = eType;
                oGroupData.ListData[(int)eType] = oCtrlData;
                oCtrlData.Parent = oGroupData;
                
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_DATA_ADDED, oCtrlData);
            }

            oCtrlData.Value = fValue;

            // Handlers receive the group's Bound by reference plus the changed item, on every
            // call, including plain value updates.
            if (LayerDataChangeEvent != null)
                LayerDataChangeEvent(this, ref oGroupData.Bound, oCtrlData);
        }

        public void RemoveData(int nLayerIndex)
        {
            HyLayerControlGroupData oGroupData = GetLayerData(nLayerIndex);

            if (oGroupData != null)
            {
                // The notification is sent while the group is still in the list and carries only
                // its first item, not every item in the group.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_DATA_REMOVED, oGroupData.GetFirstItem());
                
                m_DataList.Remove(oGroupData);
            }

            // A null item tells handlers that the group was removed; an index with no group sends
            // nothing.
            if (LayerDataChangeEvent != null && oGroupData != null)
                LayerDataChangeEvent(this, ref oGroupData.Bound, null);
        }

        private bool IsExist(int nLayerIndex)
        {
            foreach (HyLayerControlGroupData oGroup in m_DataList)
            {
                if (oGroup.LayerIndex == nLayerIndex)
                    return true;
            }

            return false;
        }

        private HyLayerControlGroupData GetLayerData(int nLayerIndex)
        {
            foreach (HyLayerControlGroupData oGroup in m_DataList)
            {
                if (oGroup.LayerIndex == nLayerIndex)
                    return oGroup;
            }

            return null;
        }

        public void Clear()
        {
            // Sends one removal notification per group, each carrying that group's first item,
            // before the list is emptied.
            foreach (HyLayerControlGroupData oGroup in m_DataList)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_DATA_REMOVED, oGroup.GetFirstItem());
            }

            m_DataList.Clear();
        }

        public int Count { get { return m_DataList.Count; } }

        /// <summary>
        /// Only FDM mode yields a height. Layer 1 uses InitialLayerThickness, and each later layer
        /// adds LayerThickness: thickness 0.2, initial 0.3 and index 5 give 0.2 * 4 + 0.3 = 1.1. In
        /// any other mode the result is 0.
        /// </summary>
        public static float LayerToHeight(int nLayerIndex)
        {
            float fHeight = 0;

            if (GalleDex.IsFDM())
            {
                fHeight = ((HyMaterial_FFF)(HyOptionManager.GetInstance().Current.Material)).LayerThickness * (nLayerIndex - 1)
                            + ((HyMaterial_FFF)(HyOptionManager.GetInstance().Current.Material)).InitialLayerThickness;
            }

            return fHeight;
        }

        /// <summary>
        /// Divides by LayerThickness alone and truncates, ignoring InitialLayerThickness, so it is
        /// not the exact inverse of LayerToHeight; height 0.5 with thickness 0.2 gives 2.5, cast to
        /// 2.
        /// </summary>
        public static int HeightToLayer(float fHeight)
        {
            float fThickness   = 0;

            if (GalleDex.IsFDM())
            {
                fThickness = ((HyMaterial_FFF)(HyOptionManager.GetInstance().Current.Material)).LayerThickness;
            }

            return (int)(fHeight / fThickness);
        }

        /// <summary>
        /// Builds a new list of every filled slot, in group list order and then slot order within
        /// each group.
        /// </summary>
        public List<HyLayerControlData> GetAllLayerControl()
        {
            List<HyLayerControlData> oDataList = new List<HyLayerControlData>();

            foreach (HyLayerControlGroupData oGroup in m_DataList)
            {
                foreach (HyLayerControlData oItem in oGroup.ListData)
                {
                    if (oItem != null)
                        oDataList.Add(oItem);
                }
            }

            return oDataList;
        }

        /// <summary>
        /// Iterator method, so the group lookup runs only when enumeration starts; an unknown index
        /// yields an empty sequence.
        /// </summary>
        public IEnumerator<HyLayerControlData> GetLayerEnumerator(int nLayerIndex)
        {
            HyLayerControlGroupData oGroup = GetLayerData(nLayerIndex);
            if (oGroup != null)
            {
                foreach (HyLayerControlData oItem in oGroup.ListData)
                {
                    if (oItem != null) yield return oItem;
                }
            }
        }

        public IEnumerator<HyLayerControlGroupData> GetEnumerator()
        {
            // Adding or removing groups while this enumeration is in progress makes the LinkedList
            // enumerator throw.
            foreach (HyLayerControlGroupData oGroup in m_DataList)
            {
                yield return oGroup;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (HyLayerControlGroupData oGroup in m_DataList)
            {
                yield return oGroup;
            }
        }

        public void StartLayerControl(Hy3DControl oControl, bool update)
        {
            // Only broadcasts CMD_LAYER_CONTROL_PREPARE with the control and the update flag.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_CONTROL_PREPARE, oControl, update);
        }

        public void StopLayerControl(Hy3DControl oControl)
        {
            /* CMD_LAYER_CONTROL_UNPREPARE */
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_CONTROL_UNPREPARE, oControl);
        }

        /// <summary>
        /// Returns true when the current context is not a Hy3DControl. Otherwise it returns false
        /// if any model that is not Landable has its bottom above zero.
        /// </summary>
        public bool IsProperStateToExecuteLayerControl()
        {
            bool boolenRet = true; // 기본은 정상

            Hy3DControl oControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;

            if (oControl != null)
            {
                bool bIsFloating = false;

                foreach (Hy3DPrintModel oModel in oControl.Get3DView().GetPrintModels(true))
                {
                    if (!oModel.Landable)
                        bIsFloating |= ModelIsFloating(oModel);
                }

                return !bIsFloating;
            }

            return boolenRet;
        }

        private bool ModelIsFloating(Hy3DPrintModel model)
        {
            if (model == null)
                return false;

            // Treats Position.Z as the model's vertical centre, so the bottom is Z minus half the
            // height. Z 15 with height 20 gives 5, which counts as floating; Z 10 gives 0, which
            // does not.
            if (model.Position.Z - model.Height / 2 > 0)
                return true;
            else
                return false;
        }
    }

} // end of namespace
