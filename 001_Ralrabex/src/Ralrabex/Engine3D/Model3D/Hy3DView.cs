/*
 * Keeps the 3D scene's models in four separate lists: print models, slice models, UI models and
 * per-layer outline models. It offers selection, lookup, enumeration and drawing over them. Print
 * models come in through AddModel, which also subscribes to their property-change events, and
 * OnPropertyChangedEvent turns those events into Event3DViewChanged and
 * EventPrintModelPropertyChanged calls for listeners. Draw reads the global draw mode from
 * HyModeManager on every call to decide which lists to render, and picking searches the lists in a
 * fixed priority order.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ElreVan;

namespace Ralrabex.Engine3D.Model3D
{
    public class Hy3DView : IEnumerable<Hy3DModel>
    {
        /// <summary>
        /// Render control handed in at construction and exposed through Control; mode switches call
        /// UnPrepareClippingModelView on it.
        /// </summary>
        private HyFrmGL_Render mControl;

        public onObjectMoved eventObjectMoved;
        public onObjectSelected eventObjectSelected;

        public OnPrintModelPropertyChanged EventPrintModelPropertyChanged;
        public On3DViewChanged Event3DViewChanged;

        public bool autoupdateable;
        public int slowCounter;
        public uint timeCall;

        public bool objectsSelected = false;

        private List<Hy3DModel> m_ArrPrintModel; // 출력 모델
        private List<Hy3DModel> m_ArrSliceModel; // 슬라이스 모델
        private List<Hy3DModel> m_ArrUiModel; // UI 용으로 쓰이는 모델

        /// <summary>
        /// Indexed by layer number in SetLayerVisible, and drawn only in layer-control mode while
        /// ReadyOutlines is true; GetEnumerator and picking never visit this list.
        /// </summary>
        private List<Hy3DModel> m_ArrOutLines;

        public Hy3DView(HyFrmGL_Render control)
        {
            mControl = control;

            m_ArrPrintModel = new List<Hy3DModel>();
            m_ArrSliceModel = new List<Hy3DModel>();
            m_ArrUiModel = new List<Hy3DModel>();
            m_ArrOutLines = new List<Hy3DModel>();

            // The base model is built against the same render control as the view and is exposed
            // read-only through PrintModelBase.
            m_PrintModelBase = new Hy3DModel(control, "noname_mesh", 0u);
        }

        ~Hy3DView()
        { }

        public HyFrmGL_Render Control
        {
            get { return mControl; }
            private set { mControl = value; }
        }

        bool ReadyOutlines = false;
        private Hy3DModel m_PrintModelBase;
 
        public Hy3DModel PrintModelBase => m_PrintModelBase;


        /// <summary>
        /// Handles the same switch to model mode as SetDrawMode: it selects shaded mesh rendering
        /// and undoes the clipping view; sender and the previous mode are not read, and the result
        /// is always true.
        /// </summary>
        private bool OnModeChange(object sender, Hy3DDrawMode ePrevMode, Hy3DDrawMode eCurrentMode)
        {
            switch (eCurrentMode)
            {
                case Hy3DDrawMode.DRAW_MODE_MODEL:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    Control.UnPrepareClippingModelView();
                    break;
            }

            return true;
        }

        #region 기타 기능
        public void SetDrawMode(Hy3DDrawMode eDrawMode)
        {
            if (eDrawMode == Hy3DDrawMode.DRAW_MODE_MODEL)
            {
                Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                Control.UnPrepareClippingModelView();
            }
        }

        #endregion

        /// <summary>
        /// Three cases raise Event3DViewChanged: "MotionPosition" passes true and "MotionRotation"
        /// passes false, both whatever changed says, and any other name passes false only when
        /// changed is true. The property event is then forwarded without its name, regardless of
        /// which branch ran.
        /// </summary>
        private void OnPropertyChangedEvent(object sender, string name, System.Type type, object value, bool changed)
        {
            if (Event3DViewChanged != null)
            {
                if (name.Equals("MotionPosition"))
                {
                    Event3DViewChanged(true);
                }
                else if (name.Equals("MotionRotation"))
                {
                    Event3DViewChanged(false);
                }
                else if (changed)
                {
                    Event3DViewChanged(false);
                }
            }

            if (EventPrintModelPropertyChanged != null)
            {
                EventPrintModelPropertyChanged(sender, type, value, changed);
            }
        }

        /// <summary>
        /// 모델을 추가한다.
        /// </summary>
        /// <param name="oModel">추가하고자 하는 모델</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddModel(Hy3DModel oModel)
        {
            if (oModel == null)
                return;

            if (oModel is Hy3DPrintModel)
            {
                ((oModel as Hy3DPrintModel)).PropertyChangeEvent
                    += new OnPropertyChangedEvent(OnPropertyChangedEvent);
                m_ArrPrintModel.Add(((oModel as Hy3DPrintModel)) as Hy3DModel);
            }

            if (Event3DViewChanged != null)
                Event3DViewChanged(false);
        }

        /// <summary>
        /// 모델을 얻는다.
        /// </summary>
        /// <returns>모델</returns>
        public Hy3DPrintModel GetLastPrintModel()
        {
            // AddModel appends, so this is the most recently added print model, or null when the
            // list is empty.
            if (m_ArrPrintModel.Count > 0)
                return (m_ArrPrintModel[m_ArrPrintModel.Count - 1] as Hy3DPrintModel);
            else
                return null;
        }

        /// <summary>
        /// 모델 리스트를 위한 열거자 생성
        /// </summary>
        /// <returns>열거자</returns>
        public IEnumerable<Hy3DModel> GetPrintModelEnumerator()
        {
            // Iteration is lazy over the live list, so adding or removing print models while a
            // caller is still looping makes List<T> throw InvalidOperationException.
            foreach (Hy3DModel model in this.m_ArrPrintModel)
                yield return model;
        }

        /// <summary>
        /// 선택된 모델 리스트를 위한 열거자 생성
        /// </summary>
        /// <returns>열거자</returns>
        public IEnumerable<Hy3DModel> GetSelectedPrintModelEnumerator()
        {
            foreach (Hy3DModel model in this.m_ArrPrintModel)
            {
                if (model.Selected)
                    yield return model;
            }
        }

        /// <summary>
        /// 감춰지지 않은 출력 모델 리스트 열거자
        /// </summary>
        /// <returns>열거자</returns>
        public IEnumerable<Hy3DModel> GetPrintableModelEnumerator(bool includeRaft = false)
        {
            // Filters on Visible only; includeRaft does not change the result.
            foreach (var model in m_ArrPrintModel)
            {
                if (!model.Visible)
                    continue;

                yield return model;
            }
        }

        public int SelectedPrintModelCount
        {
            get
            {
                // Recounted on every read by scanning all print models, so the cost grows with the
                // list.
                int nCount = 0;
                foreach (var model in this.m_ArrPrintModel)
                    if (model.Selected)
                        nCount++;
                return nCount;
            }
        }

        public int SelectedPrintableModelCount
        {
            get
            {
                int nCount = 0;
                foreach (var model in this.m_ArrPrintModel)
                {
                    // A model counts only if it is both selected and has Printable set to true.
                    if (model.Selected && (model as Hy3DPrintModel).Printable == true)
                        nCount++;
                }
                return nCount;
            }
        }

        /// <summary>
        /// 모델을 출력 리스트에서 제거한다.
        /// </summary>
        /// <param name="oModel">제거할 model</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemovePrintModel(Hy3DModel oModel)
        {
            // Raises Event3DViewChanged(true) even when the model was not in the list.
            m_ArrPrintModel.Remove(oModel);

            if (Event3DViewChanged != null)
                Event3DViewChanged(true);
        }

        public void Remove(Hy3DModel model)
        {
            // Tries the lists in a fixed order and stops at the first successful removal; unlike
            // RemovePrintModel it raises no view-changed event.
            if (m_ArrPrintModel.Remove(model))
                return;

            if (m_ArrOutLines.Remove(model))
                return;

            if (m_ArrSliceModel.Remove(model))
                return;

            m_ArrUiModel.Remove(model);
        }

        /// <summary>
        /// 출력 모델의 개수
        /// </summary>
        public int Count
        {
            // Counts print models only, while GetEnumerator also yields slice and UI models, so
            // Count can be smaller than the number of items enumerated.
            get { return m_ArrPrintModel.Count; }
        }

        /// <summary>
        /// 현재 가지고 있는 메쉬를 대상으로 열거자를 생성한다.
        /// </summary>
        /// <returns>열거자</returns>
        public IEnumerator<Hy3DModel> GetEnumerator()
        {
            // Yields print, then slice, then UI models; outline models are never included.
            foreach (Hy3DModel model in m_ArrPrintModel)
                yield return model;

            foreach (Hy3DModel model in m_ArrSliceModel)
                yield return model;

            foreach (Hy3DModel model in m_ArrUiModel)
                yield return model;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            foreach (Hy3DModel model in m_ArrPrintModel)
                yield return model;

            foreach (Hy3DModel model in m_ArrSliceModel)
                yield return model;

            foreach (Hy3DModel model in m_ArrUiModel)
                yield return model;
        }
        /// <summary>
        /// 3D 객체를 가지고 온다.
        /// </summary>
        /// <param name="pickingId">피킹 아이디</param>
        /// <returns></returns>
        public Hy3DModel GetPicking3DModel(uint pickingId)
        {
            // Each top-level model's GetModel looks up the id among its own meshes. Print models
            // are searched first, then slice, then UI, so if two lists could resolve the same id
            // the earlier list wins; null means no match.
            foreach (Hy3DModel parent in m_ArrPrintModel)
            {
                Hy3DModel findModel = parent.GetModel(pickingId);

                if (findModel != null)
                    return findModel;
            }

            foreach (Hy3DModel parent in m_ArrSliceModel)
            {
                Hy3DModel findModel = parent.GetModel(pickingId);

                if (findModel != null)
                    return findModel;
            }

            foreach (Hy3DModel parent in m_ArrUiModel)
            {
                Hy3DModel findModel = parent.GetModel(pickingId);

                if (findModel != null)
                    return findModel;
            }

            return null;
        }

        /// <summary>
        /// 모델을 선택한다.
        /// </summary>
        /// <param name="model"></param>
        public void SetSelectModel(Hy3DModel model)
        {
            // Adds to the selection without clearing other models; AddSelectedModel below does
            // exactly the same.
            model.Selected = true;
        }

        /// <summary>
        /// 모두 선택
        /// </summary>
        public void SetSelectModelAll(bool bState)
        {
            // Touches print models only; slice and UI models keep their Selected state.
            foreach (var model in m_ArrPrintModel)
            {
                model.Selected = bState;
            }
        }

        public void AddSelectedModel(Hy3DModel model)
        {
            model.Selected = true;
        }

        public void ToggleSelection(Hy3DModel model)
        {
            model.Selected = !model.Selected;
        }

        /// <summary>
        /// 선택된 모델 가져오기
        /// </summary>
        /// <returns>선택된 모델</returns>
        public List<Hy3DPrintModel> GetSelectedModels()
        {
            List<Hy3DPrintModel> selectObjectList = new List<Hy3DPrintModel>();

            foreach (Hy3DModel model in m_ArrPrintModel)
            {
                if (model.Selected)
                    selectObjectList.Add((Hy3DPrintModel)model);
            }

            return selectObjectList;
        }

        /// <summary>
        /// 선택된 모델 가져오기.
        /// 3D 객체의 최상위 메쉬만 가져오는 것이 아니라, 하위 메쉬까지 가져온다.
        /// </summary>
        /// <returns></returns>
        public List<Hy3DPrintModel> GetSelectedChildModels()
        {
            List<Hy3DPrintModel> selectObjectList = new List<Hy3DPrintModel>();

            foreach (var printModel in m_ArrPrintModel)
            {
                // Each entry GetAllChild returns is checked; entries that are not Hy3DPrintModel
                // are skipped, and selected ones are collected in the order they appear.
                var childList = printModel.GetAllChild();
                for (int i = 0; i < childList.Count; i++)
                {
                    if (childList[i] is Hy3DPrintModel)
                    {
                        var model = (Hy3DPrintModel)childList[i];
                        if (model.Selected)
                            selectObjectList.Add(model);
                    }
                }
            }

            return selectObjectList;
        }

        /// <summary>
        /// 출력 모델만 가져온다.
        /// </summary>
        /// <param name="visibleOnly"></param>
        /// <returns></returns>
        public List<Hy3DPrintModel> GetPrintModels(bool visibleOnly = false)
        {
            List<Hy3DPrintModel> printModels = new List<Hy3DPrintModel>();

            foreach (var printModel in m_ArrPrintModel)
            {
                // && binds tighter than ||, so this reads as "include all when visibleOnly is
                // false, otherwise only visible ones". For example, a hidden model is kept with
                // visibleOnly false and dropped with true.
                if (visibleOnly && printModel.Visible || !visibleOnly)
                    printModels.Add((Hy3DPrintModel)printModel);
            }

            return printModels;
        }

        public bool IsSelected(Hy3DModel m)
        {
            // Reference comparison: a model not held in the print list reports false even if its
            // own Selected flag is true.
            foreach (Hy3DModel model in m_ArrPrintModel)
            {
                if (m == model)
                {
                    return model.Selected;
                }
            }

            return false;
        }

        #region 레이어

        /// <summary>
        /// 레이어를 설정한다.
        /// </summary>
        /// <param name="nPrevIndex">이전 인덱스</param>
        /// <param name="nNextIndex">다음 인덱스</param>
        public void SetLayerVisible(int nPrevIndex, int nNextIndex)
        {
            // Hiding runs before showing, so when both indexes are equal the layer ends up
            // visible.
            SetLayerVisible(nPrevIndex, false);
            SetLayerVisible(nNextIndex, true);
        }

        /// <summary>
        /// 레이어 인덱스로 지정된 모델을 화면에 표시 or 숨김
        /// </summary>
        /// <param name="nIdx">레이어 인덱스</param>
        /// <param name="bState">True : 화면에 표시, False : 숨김</param>
        public void SetLayerVisible(int nIdx, bool bState)
        {
            // A negative index or one past the end of the outline list is ignored silently. For
            // example, with 10 outlines, index 10 changes nothing.
            if (nIdx < 0)
                return;

            if (m_ArrOutLines.Count > nIdx)
            {
                m_ArrOutLines[nIdx].Visible = bState;
            }
        }
        #endregion

        /// <summary>
        /// 출력 모델 리스트를 그린다.
        /// </summary>
        /// <param name="pickingMode">피킹 모드</param>
        public void Draw(bool pickingMode)
        {
            // The mode is read from the shared HyModeManager on every frame, so a mode change
            // takes effect on the next Draw without this view being told.
            Hy3DDrawMode eDrawMode = HyModeManager.GetInstance().DrawMode;

            switch (eDrawMode)
            {
                case Hy3DDrawMode.DRAW_MODE_MODEL:
                case Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                case Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                case Hy3DDrawMode.DRAW_MODE_STAGE_EDIT:
                    foreach (Hy3DModel model in m_ArrPrintModel)
                    {
                        model.Draw(pickingMode);
                    }
                    break;
                case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                    // Layer-control mode skips hidden print models, while the model-editing modes
                    // above draw every print model regardless of Visible.
                    foreach (Hy3DModel model in this.GetPrintableModelEnumerator())
                    {
                        model.Draw(pickingMode);
                    }

                    // Outlines stay undrawn until ReadyOutlines is set, even if SetLayerVisible
                    // has already toggled their visibility.
                    if (ReadyOutlines)
                    {
                        foreach (Hy3DModel model in m_ArrOutLines)
                        {
                            model.Draw(pickingMode);
                        }
                    }

                    break;
            }

            // UI models are drawn last in every mode, including modes that match no case above and
            // so draw no print models. Slice models are never drawn here.
            foreach (Hy3DModel model in m_ArrUiModel)
            {
                model.Draw(pickingMode);
            }
        }
    }
}
