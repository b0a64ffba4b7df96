/*
 * Builds and keeps up to date a flat slab mesh that sits under the merged print models. Each
 * public property setter only stores the new setting and calls UpdateShape, which marks the shape
 * dirty and invalidates the owning control; the next Paint sees the flag and runs MakeRaft.
 * MakeRaft merges the models and sizes the raft from the merged bounding box plus margins, or from
 * the bed size for Full. It then builds 2D outlines for the chosen raft type and extrudes them
 * downward by the raft thickness into a triangle mesh. OnFinishMakeRaft then places the raft and
 * raises a RaftShapeChanged property event.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using OpenTK.Graphics.OpenGL;
using OpenTK;

using Ralrabex.UICore;

using Ralrabex.Engine3D.Core;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.Engine3D.ModelTemplate3D
{
    public class Hy3DRaft : Hy3DPrintModel
    {
        //=============================================
        // member vars
        //=============================================
        protected const int DEFAULT_SIDES = 30; // 폴리건의 분할 개수
        /// <summary>
        /// Segment count for the Circle outline, passed to MakeEllipse.
        /// </summary>
        private int m_Sides;
        private Hy3DColor m_Color;
        private float m_RaftThickness; // 뗏목 두께
        private HyRaftType m_Type;
        /// <summary>
        /// Passed to the slice manager's MergeModel on every rebuild; MakeRaft clears it first so
        /// each merge starts with an empty list.
        /// </summary>
        private List<HyMergedInfo> m_ArrMergedInfo;
        /// <summary>
        /// Merged-model bounding box from the last MakeRaft; GetTargetPosition reads it, so it is
        /// null until MakeRaft has run once.
        /// </summary>
        protected RHBoundingBox mTargetBoundingbox;
        /// <summary>
        /// Recomputed by every MakeRaft, so writes through RaftWidth and RaftHeight last only
        /// because they shift the margins below.
        /// </summary>
        private SizeF m_Size; // 뗏목의 크기

        /// <summary>
        /// Amounts added to the merged bounding box width and depth in MakeRaft; RaftWidth and
        /// RaftHeight move them to reach a requested size.
        /// </summary>
        private float SIZE_MARGIN_X = 1.0f;
        private float SIZE_MARGIN_Y = 1.0f;
        /// <summary>
        /// Offset for the Outline raft, scaled by 1000 and truncated to an int before it is passed
        /// to MakePolygonFromModel; 1.0 gives 1000.
        /// </summary>
        private float SIZE_MARGIN = 1.0f;

        private RHVector3 m_LocalPosition = new RHVector3();

        //=============================================
        // properties
        //=============================================
        private bool mDirty = true; // Raft update flag 
        /// <summary>
        /// When true, the next Paint rebuilds the mesh; it starts true so the first paint always
        /// builds the raft.
        /// </summary>
        private bool ShapeDirty
        {
            set { this.mDirty = value; }
            get { return this.mDirty; }
        }

        //=============================================
        // constructor && destructor
        //=============================================
        public Hy3DRaft(Object context, string name, float fHeight, Hy3DColor oColor, HyRaftType eStageType, int nSides = DEFAULT_SIDES)
            : base(context, name)
        {
            m_Type = eStageType;
            m_RaftThickness = fHeight;
            m_Color = oColor;
            m_Sides = nSides;
            m_ArrMergedInfo = new List<HyMergedInfo>();

            m_Size = new SizeF(0.0f, 0.0f);
            ShapeDirty = true;
        }

        //=============================================
        // methods
        //=============================================
        public HyRaftType RaftType
        {
            get { return m_Type; }
            set
            {
                m_Type = value;
                UpdateShape();
            }
        }

        public int Sides
        {
            get { return m_Sides; }
            set
            {
                m_Sides = value;
                UpdateShape();
            }
        }

        public float RaftThickness
        {
            get { return m_RaftThickness; }
            set
            {
                m_RaftThickness = value;
                UpdateShape();

            }
        }

        public float RaftWidth
        {
            get { return m_Size.Width; }
            set
            {

                // The delta is added to the margin so the next rebuild gives exactly this width:
                // with bounding box width 50 and margin 1 the width is 51, and setting 60 gives d
                // = 9, margin 10, and 50 + 10 = 60 after MakeRaft.
                float d = value - m_Size.Width;

                SIZE_MARGIN_X = SIZE_MARGIN_X + d;
                m_Size.Width = value;

                UpdateShape();
            }
        }

        public float RaftHeight
        {
            get { return m_Size.Height; }
            set
            {
                float d = value - m_Size.Height;

                SIZE_MARGIN_Y = SIZE_MARGIN_Y + d;
                m_Size.Height = value;

                UpdateShape();
            }
        }



        public float RaftPolygonOffset
        {
            get { return SIZE_MARGIN; }
            set
            {
                SIZE_MARGIN = value;
                UpdateShape();
            }
        }

        public RHVector3 RaftLocalPosition
        {
            get { return m_LocalPosition; }
            set
            {
                m_LocalPosition = value;
                UpdateShape();
            }
        }

        /// <summary>
        /// update shape
        /// </summary>
        public void UpdateShape()
        {
            // Defers the rebuild to Paint, so several setter calls in a row lead to only one
            // MakeRaft.
            this.ShapeDirty = true;

            (Context as Hy3DControl).Invalidate();
        }

        /// <summary>
        /// merge the models
        /// </summary>
        public virtual Hy3DPrintModel GetMergedModel()
        {
           // Merges the current models through the slice manager singleton, using the owning
           // control as context and this raft's merge-info list.
           return HySliceManager.GetInstance().MergeModel(null, Context as Hy3DControl, null, false, m_ArrMergedInfo);
        }

        /// <summary>
        /// make meshes
        /// </summary>
        public void MakeRaft()
        {
            m_ArrMergedInfo.Clear();

            var mergedmodel = GetMergedModel();
            mTargetBoundingbox = mergedmodel.BBox;
            // Footprint of the raft before the type is applied: merged bounding box size plus the
            // per-axis margins.
            m_Size = new SizeF(mergedmodel.BBox.Size.X + SIZE_MARGIN_X, mergedmodel.BBox.Size.Y + SIZE_MARGIN_Y);


            List<float[]> _Polygons = new List<float[]>();
            List<Hy3DTessellation.PolyWithHole> _PolyWithHole = null;
            switch (m_Type)
            {
                case HyRaftType.Circle:
                    {
                            // The circle's size is the diagonal of the footprint, so it covers the
                            // rectangle's corners; a 30 by 40 footprint gives 50.
                            float w = (float)Math.Sqrt(m_Size.Width * m_Size.Width + m_Size.Height * m_Size.Height);

                            _Polygons.Add(Hy3DUtil.MakeEllipse(new PointF(m_LocalPosition.X, m_LocalPosition.Y), w, w,m_Sides));

                        break;
                    }
                case HyRaftType.Rectangle:
                    {
                        _Polygons.Add(Hy3DUtil.MakeRectangle(new PointF(m_LocalPosition.X, m_LocalPosition.Y), m_Size.Width, m_Size.Height));
                        break;
                    }
                case HyRaftType.Outline:
                    {
                        // Only this case traces the merged model's shape, so it yields polygons
                        // with holes directly and leaves _Polygons empty.
                        _PolyWithHole = Hy3DTessellation.ConvertPolyWithHoleList(Hy3DUtil.MakePolygonFromModel(new PointF(m_LocalPosition.X, m_LocalPosition.Y), mergedmodel,100,(int)(SIZE_MARGIN*1000.0f)));

                        break;
                    }
                case HyRaftType.Full:
                    {
                        // Full ignores the models and covers the bed, one unit smaller than the
                        // bed width and depth, and overwrites m_Size with that size.
                        float width = HyOptionManager.GetInstance().Current.Device.BedWidth - 1;
                        float depth = HyOptionManager.GetInstance().Current.Device.BedDepth - 1;
                        _Polygons.Add(Hy3DUtil.MakeRectangle(new PointF(m_LocalPosition.X, m_LocalPosition.Y), width, depth));
                        m_Size = new SizeF(width, depth);
                        break;
                    }

            }

            if (_Polygons.Count == 0 && _PolyWithHole.Count == 0)
                return;


            float[] arrVertices = null;

            // The simple shapes are wrapped as hole-free polygons so every type reaches the same
            // extrusion call.
            if (m_Type != HyRaftType.Outline)
            {
                _PolyWithHole = new List<Hy3DTessellation.PolyWithHole>();

                for (int i = 0; i < _Polygons.Count; i++)
                {
                    _PolyWithHole.Add(new Hy3DTessellation.PolyWithHole(_Polygons[i]));
                }
            }

            // Extrudes along negative Z by the thickness, so the slab hangs below the outline
            // plane.
            arrVertices = Hy3DUtil.ExtrudePolygonWithHole(_PolyWithHole, new RHVector3(0, 0, -m_RaftThickness), true);

            UpdateMesh(arrVertices, m_Color);

            var VectorList = Mesh.GetVerticesAsVectorList();


            OnFinishMakeRaft();
        }

        virtual protected void OnFinishMakeRaft()
        {
            // update position and boundbox
            this.UpdateBoundary();

            if (m_Type == HyRaftType.Full)
            {
                // A Full raft is placed by half of its own bounding box size instead of under the
                // models.
                this.Position.Set(new RHVector3(this.BBox.Size.X / 2.0f, this.BBox.Size.Y / 2.0f, 0));
            }
            else
            {
                // Other types are centred under the merged models in X and Y, with Z at twice
                // SinkObjectValue.
                this.Position.Set(GetTargetPosition());
            }
            this.Land();

            (Context as Hy3DControl).UpdateRaftSpacer();

            // give a event about raft shape changed
            this.DeliverPropertyChangedEvent("RaftShapeChanged", typeof(Hy3DRaft), this, true);
        }

        public RHVector3 GetTargetPosition()
        {
            // Midpoint of the min and max corners of the merged bounding box stored by MakeRaft.
            var center = this.mTargetBoundingbox.MinPoint.Add(this.mTargetBoundingbox.MaxPoint).Div(2);
            return new RHVector3(center.X, center.Y,
                Hy3DPrintModel.SinkObjectValue*2.0f);
        }

        /// <summary>
        /// set mesh and color for the raft
        /// </summary>
        /// <param name="arrVertices"></param>
        /// <param name="oColor"></param>
        protected void UpdateMesh(float[] arrVertices, Hy3DColor oColor)
        {
            Hy3DMesh mesh = this.Mesh;

            // The extruded vertex array is drawn as a plain triangle list; normals are derived
            // only after the vertices are set.
            mesh.DrawMode = BeginMode.Triangles;
            mesh.SetVertices(arrVertices);
            mesh.MakeNormal();
            mesh.SetColor(oColor);
        }


        /// <summary>
        /// paint
        /// </summary>
        /// <param name="pickingMode"></param>
        override public void Paint(bool pickingMode = false)
        {
            // The raft is rebuilt here rather than in the setters, so a mesh change always comes
            // just before a draw.
            if (ShapeDirty)
            {
                MakeRaft();
                ShapeDirty = false;
                // the raft took its new place after this frame's transform: draw once more
                (Context as Hy3DControl).Invalidate();
            }

            base.Paint(pickingMode);
        }

    }
}
