using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.Engine3D.Tool;
using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>Bits of a print model's state (IsSetState), recomputed by UpdateModelState.</summary>
    public static class HyMeshState
    {
        /// <summary>The model lies wholly on the bed.</summary>
        public const int BED_ENABLE = 1;
        /// <summary>The model reaches outside the bed.</summary>
        public const int OUT_OF_BED = 2;
        /// <summary>The model is larger than the bed and must be scaled down to print.</summary>
        public const int OVERSIZE = 4;
        /// <summary>The model's footprint overlaps another model's.</summary>
        public const int COLLISION = 8;
    }

    public static class HyModelState
    {
        /// <summary>Too large for the bed, so a scale that keeps the aspect ratio is offered.</summary>
        public const int EMHASPECTRATIO = HyMeshState.OVERSIZE;
    }

    /// <summary>
    /// A model that can be printed: a mesh loaded from a file (or built), placed on the bed with
    /// position and an RS (rotation/scale) matrix, with its world bounding box (BBox), its state
    /// against the bed and the other models, and a captured preview image (CaptureMyLook).
    /// </summary>
    public class Hy3DPrintModel : Hy3DModel
    {
        public enum MergeState { None = 0, Parent, Child }
        public enum GroupedState { None = 0, Parent, Child }

        public static bool ClippingView = false;
        public static float ClippingPosition = 0;
        public static bool VisibleClippingUpperPart = true;
        public static RenderingMode MeshRenderingMode = RenderingMode.Shaded;
        public static bool UseSelectedBorder = true;
        public static bool UseSinkObject = true;
        public static float SinkObjectValue = 0.1f;
        public static bool VisibleBackFace = false;

        private RHBoundingBox mBBox;
        private int mState = 0;
        private Hy3DColor mDisplayColor = null;
        private RHVector3 mSavedPosition, mSavedRotation, mSavedScale;
        private Matrix4 mSavedRS;
        private Matrix4 mTransformMatrix = Matrix4.Identity;
        private Hy3DText mMeasureText;

        public RHVector3 OriginCenter = new RHVector3();
        public RHVector3 PreMergePosition = new RHVector3();
        public MergeState MergedModel = MergeState.None;
        public GroupedState GroupedModel = GroupedState.None;
        public string Filename = "";
        public int ExtrudeInfo = 0;
        public bool Landable = true;
        public bool Highest = false;
        public bool VisibleBoundary = true;
        public bool VisibleUIName = true;
        public bool VisibleMeasureText = false;
        public bool Printable = true;
        public float SinkObject = 0;
        public Hy3DModelShadow ShadowBox;

        public Hy3DPrintModel(object context, string name = "unknown_printModel", uint id = AUTOALLOC_IDMODEL)
            : base(context, name, id)
        {
            mBBox = new RHBoundingBox(this);
            UseRSMatrix = true;
            PropertyChangeEvent += OnPropertyChangeEvent;
            if (context is Hy3DControl)
                ShadowBox = new Hy3DModelShadow((Hy3DControl)context);
        }

        protected virtual void OnPropertyChangeEvent(object sender, string name, Type type, object value, bool changed)
        {
        }

        public RHBoundingBox BBox
        {
            get { return mBBox; }
        }

        public float Width { get { return mBBox.Size.X; } }
        public float Depth { get { return mBBox.Size.Y; } }
        public float Height { get { return mBBox.Size.Z; } }

        /// <summary>Model-to-world matrix as of the last UpdateMatrix.</summary>
        public Matrix4 TransformMatrix
        {
            get { return mTransformMatrix; }
        }

        public void UpdateMatrix()
        {
            mTransformMatrix = RetrieveAncestorMatrix();
        }

        /// <summary>
        /// Takes the mesh of a loaded file. The vertices are moved so that center (or, when center
        /// is zero, the mesh's own box centre) becomes the model's origin, and the model is placed
        /// at that centre. index &gt; 0 numbers a part of a separated model.
        /// </summary>
        public void SetModel(SimpleMesh mesh, string filename, RHVector3 center, int index)
        {
            float[] v = mesh.vertices.ToArray();
            RHBoundingBox box = mesh.mBoundary;
            if (box == null || box.IsEmpty)
            {
                box = new RHBoundingBox();
                for (int i = 0; i + 2 < v.Length; i += 3)
                    box.Add(v[i], v[i + 1], v[i + 2]);
            }
            RHVector3 c = (center == null || center.Length == 0) ? box.Center : center;
            for (int i = 0; i + 2 < v.Length; i += 3)
            {
                v[i] -= c.X; v[i + 1] -= c.Y; v[i + 2] -= c.Z;
            }
            Mesh.SetVertices(v);
            if (mesh.normals.Count == v.Length)
                Mesh.SetNormals(mesh.normals.ToArray());
            else
                Mesh.MakeNormal();

            Filename = filename ?? "";
            string name = Path.GetFileNameWithoutExtension(Filename.Replace('\\', '/'));
            Name = index > 0 ? name + "_" + index : name;
            OriginCenter = new RHVector3(c);
            Position = new RHVector3(c);
            RSMatrix = Matrix4.Identity;
            UpdateBoundary();
            UpdateModelColor();
        }

        /// <summary>
        /// Reads an .stl (binary or ASCII) from a stream, as the file manager hands it to the
        /// thumbnail handler, and takes it as this model's mesh. 1 when a mesh was read, -1 when
        /// the stream holds no triangles.
        /// </summary>
        public int Load(StreamReader reader)
        {
            MemoryStream data = new MemoryStream();
            reader.BaseStream.CopyTo(data);
            byte[] bytes = data.ToArray();
            SimpleMesh mesh = new SimpleMesh();
            mesh.mBoundary = new RHBoundingBox();
            bool ascii = bytes.Length < 84 || ModelLoader.IsSTLAscii(bytes.Take(Math.Min(bytes.Length, 100)).ToArray());
            if (!ascii && 84 + 50L * BitConverter.ToUInt32(bytes, 80) <= bytes.Length)
            {
                uint count = BitConverter.ToUInt32(bytes, 80);
                for (int t = 0; t < count; t++)
                    for (int k = 0; k < 3; k++)
                        for (int c = 0; c < 3; c++)
                            mesh.vertices.AddLast(BitConverter.ToSingle(bytes, 84 + t * 50 + 12 + k * 12 + c * 4));
            }
            else
            {
                foreach (string line in System.Text.Encoding.ASCII.GetString(bytes).Split('\n'))
                {
                    string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    float x, y, z;
                    if (w.Length == 4 && w[0] == "vertex"
                        && float.TryParse(w[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
                        && float.TryParse(w[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y)
                        && float.TryParse(w[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out z))
                    {
                        mesh.vertices.AddLast(x); mesh.vertices.AddLast(y); mesh.vertices.AddLast(z);
                    }
                }
            }
            if (mesh.vertices.Count < 9)
                return -1;
            SetModel(mesh, "", new RHVector3(), -1);
            return 1;
        }

        /// <summary>The mesh with this model's transform applied, as one flat mesh.</summary>
        public SimpleMesh AsSimpleMesh()
        {
            SimpleMesh mesh = new SimpleMesh();
            float[] v = new float[GetVerticesCount()];
            GetTransformedVertices(ref v, 0, new RHVector3(), Matrix4.Identity);
            mesh.vertices.AddRange(v);
            mesh.mBoundary = new RHBoundingBox();
            for (int i = 0; i + 2 < v.Length; i += 3)
                mesh.mBoundary.Add(v[i], v[i + 1], v[i + 2]);
            return mesh;
        }

        /// <summary>Number of floats (three a vertex) of this model and its print-model children.</summary>
        public int GetVerticesCount()
        {
            int count = Mesh.GetVertices() != null ? Mesh.GetVertices().Length : 0;
            foreach (Hy3DNode child in GetChildList())
                if (child is Hy3DPrintModel && ((Hy3DPrintModel)child).Visible)
                    count += ((Hy3DPrintModel)child).GetVerticesCount();
            return count;
        }

        /// <summary>
        /// Writes the world vertices (transformed by this model's transform, then parent, then
        /// moved by offset) of this model and its visible print-model children into vertices from
        /// index offsetIndex on, growing the array when it is too short; returns the number of floats written.
        /// </summary>
        public int GetTransformedVertices(ref float[] vertices, int offsetIndex, RHVector3 offset, Matrix4 parent)
        {
            Matrix4 mat = Matrix4.Mult(GetTransMatrix(), parent);
            int written = 0;
            float[] v = Mesh.GetVertices();
            if (v != null)
            {
                if (vertices.Length < offsetIndex + v.Length)
                    Array.Resize(ref vertices, offsetIndex + v.Length);
                for (int i = 0; i + 2 < v.Length; i += 3)
                {
                    Vector3 p = Vector3.TransformPosition(new Vector3(v[i], v[i + 1], v[i + 2]), mat);
                    vertices[offsetIndex + written++] = p.X + offset.X;
                    vertices[offsetIndex + written++] = p.Y + offset.Y;
                    vertices[offsetIndex + written++] = p.Z + offset.Z;
                }
            }
            foreach (Hy3DNode child in GetChildList())
                if (child is Hy3DPrintModel && ((Hy3DPrintModel)child).Visible)
                    written += ((Hy3DPrintModel)child).GetTransformedVertices(ref vertices, offsetIndex + written, offset, mat);
            return written;
        }

        /// <summary>Box of the mesh's vertices under parentMat (with this model's transform first).</summary>
        protected RHBoundingBox CalcBoundary(Hy3DMesh mesh, Matrix4 parentMat, bool mergePosition)
        {
            RHBoundingBox b = new RHBoundingBox(this);
            float[] v = mesh != null ? mesh.GetVertices() : null;
            if (v == null)
                return b;
            Matrix4 mat = Matrix4.Mult(GetTransMatrix(), parentMat);
            if (mergePosition)
                mat = Matrix4.Mult(mat, Matrix4.CreateTranslation(PreMergePosition.asVector3()));
            for (int i = 0; i + 2 < v.Length; i += 3)
            {
                Vector3 p = Vector3.TransformPosition(new Vector3(v[i], v[i + 1], v[i + 2]), mat);
                b.Add(p.X, p.Y, p.Z);
            }
            return b;
        }

        /// <summary>Fills b with the box of this model and its visible print-model children under parentMat.</summary>
        public virtual void GetMyBoundary(RHBoundingBox b, Matrix4 parentMat, bool mergePosition = false)
        {
            b.Clear();
            b.Add(CalcBoundary(Mesh, parentMat, mergePosition));
            Matrix4 mat = Matrix4.Mult(GetTransMatrix(), parentMat);
            foreach (Hy3DNode child in GetChildList())
            {
                Hy3DPrintModel pm = child as Hy3DPrintModel;
                if (pm == null || !pm.Visible)
                    continue;
                RHBoundingBox cb = new RHBoundingBox();
                pm.GetMyBoundary(cb, mat, mergePosition);
                b.Add(cb);
            }
        }

        /// <summary>
        /// Recomputes the world box; a landable top-level model is first set down so that its
        /// lowest point touches the bed (z 0).
        /// </summary>
        public void UpdateBoundary()
        {
            if (Landable && Parent == null)
            {
                Land();
                return;
            }
            Matrix4 parentMat = Parent is Hy3DModel ? ((Hy3DModel)Parent).RetrieveAncestorMatrix() : Matrix4.Identity;
            GetMyBoundary(mBBox, parentMat);
            UpdateMatrix();
            UpdateShadow();
        }

        public void UpdateBBox() { UpdateBoundary(); }
        public void UpdateBoundingBox() { UpdateBoundary(); }

        /// <summary>Fills BBox from the children (root is unused: the children are this model's own).</summary>
        public void MakeBoundaryModel(Hy3DModel root)
        {
            mBBox.Clear();
            foreach (Hy3DNode child in GetChildList())
            {
                Hy3DPrintModel pm = child as Hy3DPrintModel;
                if (pm == null)
                    continue;
                Matrix4 parentMat = pm.Parent is Hy3DModel && pm.Parent != this ? ((Hy3DModel)pm.Parent).RetrieveAncestorMatrix() : Matrix4.Identity;
                RHBoundingBox cb = new RHBoundingBox();
                pm.GetMyBoundary(cb, parentMat);
                mBBox.Add(cb);
            }
        }

        public void UpdateShadow()
        {
            if (ShadowBox == null || mBBox.IsEmpty)
                return;
            ShadowBox.Position.Set((float)(mBBox.xMin + mBBox.xMax) / 2f, (float)(mBBox.yMin + mBBox.yMax) / 2f, 0);
            ShadowBox.SetSize(Width, Depth, 0.2f);
        }

        /// <summary>Size of the mesh itself, before scale and rotation.</summary>
        public RHVector3 GetOrgSize()
        {
            RHBoundingBox b = CalcBoundary(Mesh, Matrix4.Identity, false);
            Matrix4 rs = RSMatrix;
            // undo this model's own transform: measure the raw vertices
            b.Clear();
            float[] v = Mesh.GetVertices();
            if (v != null)
                for (int i = 0; i + 2 < v.Length; i += 3)
                    b.Add(v[i], v[i + 1], v[i + 2]);
            return b.Size;
        }

        /// <summary>Moves the model so that the centre of its box is at (x, y).</summary>
        public void MoveCenter(float x, float y)
        {
            if (mBBox.IsEmpty)
                UpdateBoundary();
            RHVector3 c = mBBox.Center;
            Position.X += x - c.X;
            Position.Y += y - c.Y;
            UpdateBoundary();
        }

        public override RHVector3 GetCenter()
        {
            return mBBox.IsEmpty ? new RHVector3(Position) : mBBox.Center;
        }

        /// <summary>
        /// Ends a move/rotate/scale: the box, the matrix and the state follow the new place, and
        /// the listeners (the model list's panels) hear "FinishTransform".
        /// </summary>
        public void FinishTransform()
        {
            UpdateBoundary();
            if (Context is Hy3DControl)
                ((Hy3DControl)Context).SetDirtyBoundaryState();
            DeliverPropertyChangedEvent("FinishTransform", typeof(Hy3DPrintModel), this, false);
        }

        public void SaveMotion()
        {
            mSavedPosition = new RHVector3(Position);
            mSavedRotation = new RHVector3(Rotation);
            mSavedScale = new RHVector3(Scale);
            mSavedRS = RSMatrix;
        }

        public void RollbackMotion()
        {
            if (mSavedPosition == null)
                return;
            Position.Set(mSavedPosition);
            Rotation.Set(mSavedRotation);
            Scale.Set(mSavedScale);
            RSMatrix = mSavedRS;
            UpdateBoundary();
        }

        /// <summary>A copy with its own mesh, mirrored along axis (none for a plain copy).</summary>
        public Hy3DPrintModel CopyPrintModel(AXIS axis)
        {
            Hy3DPrintModel copy = new Hy3DPrintModel(Context, Name);
            float[] v = (float[])Mesh.GetVertices().Clone();
            int k = axis == AXIS.X ? 0 : axis == AXIS.Y ? 1 : axis == AXIS.Z ? 2 : -1;
            if (k >= 0)
            {
                for (int i = k; i < v.Length; i += 3)
                    v[i] = -v[i];
                // mirroring turns the faces inside out: swap two corners of each triangle
                for (int i = 0; i + 8 < v.Length; i += 9)
                    for (int j = 0; j < 3; j++)
                    {
                        float t = v[i + 3 + j]; v[i + 3 + j] = v[i + 6 + j]; v[i + 6 + j] = t;
                    }
            }
            copy.Mesh.SetVertices(v);
            copy.Mesh.MakeNormal();
            copy.Mesh.SetColor(Mesh.GetColor());
            copy.Filename = Filename;
            copy.ExtrudeInfo = ExtrudeInfo;
            copy.OriginCenter = new RHVector3(OriginCenter);
            copy.Position = new RHVector3(Position);
            copy.Rotation = new RHVector3(Rotation);
            copy.Scale = new RHVector3(Scale);
            copy.RSMatrix = RSMatrix;
            copy.UpdateBoundary();
            return copy;
        }

        /// <summary>A reference model that holds this model's mesh (transformed into world space when asked).</summary>
        public virtual Hy3DPrintModelRef RefModel(bool transformedVertex = false)
        {
            Hy3DPrintModelRef refModel = new Hy3DPrintModelRef(Context);
            if (transformedVertex)
            {
                float[] v = new float[GetVerticesCount()];
                GetTransformedVertices(ref v, 0, new RHVector3(), Matrix4.Identity);
                refModel.Mesh.SetVertices(v);
                refModel.Mesh.MakeNormal();
            }
            else
            {
                refModel.Mesh.SetVertices(Mesh.GetVertices());
                refModel.Position = new RHVector3(Position);
                refModel.RSMatrix = RSMatrix;
            }
            refModel.Name = Name;
            refModel.UpdateBoundary();
            return refModel;
        }

        public RHVector3 ConvertChildLocalToWorld(RHVector3 local)
        {
            return HyMath.TransformVector(RetrieveAncestorMatrix(), local);
        }

        public RHVector3 ConvertWorldToLocal(RHVector3 world)
        {
            return HyMath.TransformVector(Matrix4.Invert(RetrieveAncestorMatrix()), world);
        }

        public void AddPedestal(Hy3DPedestal pedestal)
        {
            AddChild(pedestal);
            UpdateBoundary();
        }

        public void RemovePedestal(Hy3DPedestal pedestal)
        {
            RemoveChild(pedestal);
            UpdateBoundary();
        }

        /// <summary>Sets the model down so that its lowest point touches the bed (z 0).</summary>
        public void Land()
        {
            Matrix4 parentMat = Parent is Hy3DModel ? ((Hy3DModel)Parent).RetrieveAncestorMatrix() : Matrix4.Identity;
            GetMyBoundary(mBBox, parentMat);
            if (!mBBox.IsEmpty && mBBox.zMin != 0)
            {
                Position.Z -= (float)mBBox.zMin;
                GetMyBoundary(mBBox, parentMat);
            }
            UpdateMatrix();
            UpdateShadow();
        }

        /// <summary>After a merge: the merged model is set down on the bed again.</summary>
        public void MergeLand()
        {
            Landable = true;
            UpdateBoundary();
        }

        public void HideIcon(object sender, EventArgs e)
        {
            VisibleMeasureText = false;
        }

        public bool IsSetState(int state)
        {
            return (mState & state) != 0;
        }

        public void ResetCurrentStlState()
        {
            mState = 0;
        }

        /// <summary>Sets the bed and collision bits against the device's bed and the other models.</summary>
        public void UpdateModelState(List<Hy3DPrintModel> models)
        {
            HyDeviceBase device = HyOptionManager.GetInstance().Current.Device;
            RHVector3 org = device.PlatformOrg;
            if (mBBox.IsEmpty)
                UpdateBoundary();
            if (Width > device.BedWidth || Depth > device.BedDepth || Height > device.BedHeight)
                mState |= HyMeshState.OVERSIZE;
            if (mBBox.xMin < org.X || mBBox.yMin < org.Y || mBBox.xMax > org.X + device.BedWidth
                || mBBox.yMax > org.Y + device.BedDepth || mBBox.zMax > org.Z + device.BedHeight)
                mState |= HyMeshState.OUT_OF_BED;
            else
                mState |= HyMeshState.BED_ENABLE;
            foreach (Hy3DPrintModel other in models)
            {
                if (other != this && other.Visible && Visible && other.BBox.IntersectsBox(mBBox))
                {
                    mState |= HyMeshState.COLLISION;
                    other.mState |= HyMeshState.COLLISION;
                }
            }
            UpdateModelColor();
        }

        /// <summary>Colours the model by its state: the display colour if set, red off the bed, the theme's colour otherwise.</summary>
        public void UpdateModelColor()
        {
            if (mDisplayColor != null)
                Mesh.SetColor(mDisplayColor);
            else if (IsSetState(HyMeshState.OUT_OF_BED))
                Mesh.SetColor(new Hy3DColor(0.9f, 0.2f, 0.2f, Mesh.GetColor().A));
            else
                Mesh.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MODEL_NORMAL));
        }

        public void SetDisplayColor(Hy3DColor color)
        {
            mDisplayColor = color;
            UpdateModelColor();
        }

        public void RestoreDisplayColor()
        {
            mDisplayColor = null;
            UpdateModelColor();
        }

        /// <summary>True when the model's screen area lies inside rt (window coordinates).</summary>
        public bool IsBoundaryInsideRectangle(RectangleF rt)
        {
            Rectangle area = GetDrawingArea();
            return area.Width > 0 && rt.Contains(area);
        }

        /// <summary>Screen area of this model and its children.</summary>
        public Rectangle GetMergedDrawArea()
        {
            return GetDrawingArea();
        }

        /// <summary>
        /// Draws the mesh with the view's shared settings: the shading mode, back faces, the
        /// outline of a selected model and, in the clipped view (layer control, print progress),
        /// the part below ClippingPosition as it is and, while the upper part is to be seen too,
        /// the part above it translucent.
        /// </summary>
        public override void Paint(bool pickingMode)
        {
            Mesh.RenderingMode = MeshRenderingMode;
            Mesh.VisibleBackFace = VisibleBackFace;
            Mesh.UseBorder = UseSelectedBorder && Selected && !pickingMode;

            bool clip = ClippingView && !pickingMode;
            Matrix4 m = clip ? RetrieveAncestorMatrix() : Matrix4.Identity;
            if (clip)
            {
                // keep world z <= ClippingPosition, written in this model's own space (the plane is
                // taken through the modelview current now, which already holds the model's transform)
                GL.ClipPlane(ClipPlaneName.ClipPlane0, new double[] { -m.M13, -m.M23, -m.M33, ClippingPosition - m.M43 });
                GL.Enable(EnableCap.ClipPlane0);
            }
            base.Paint(pickingMode);
            if (clip && VisibleClippingUpperPart)
            {
                // the part above: the plane turned over, the mesh's colour made translucent (its
                // inside, the back faces, left out: drawn opaque they would hide what lies behind)
                GL.ClipPlane(ClipPlaneName.ClipPlane0, new double[] { m.M13, m.M23, m.M33, m.M43 - ClippingPosition });
                Mesh.VisibleBackFace = false;
                Hy3DColor color = Mesh.GetColor();
                Mesh.SetColor(color.R, color.G, color.B, color.A * 0.3f);
                base.Paint(pickingMode);
                Mesh.SetColor(color);
            }
            if (clip)
                GL.Disable(EnableCap.ClipPlane0);
        }

        /// <summary>
        /// Draws the model and, while VisibleMeasureText is set (Edit > Display size), its size
        /// (width x depth x height in mm) over the top of its box.
        /// </summary>
        public override void Draw(bool pickingMode = false)
        {
            base.Draw(pickingMode);
            if (pickingMode || !VisibleMeasureText || mBBox.IsEmpty)
                return;
            if (mMeasureText == null)
            {
                mMeasureText = new Hy3DText(Context, Name + "_measure_text");
                mMeasureText.FontSize = 12;
                mMeasureText.UseDrawOnGLSurface = true;
            }
            mMeasureText.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00} x {1:0.00} x {2:0.00} mm", Width, Depth, Height);
            mMeasureText.Position.Set((float)(mBBox.xMin + mBBox.xMax) / 2f, (float)(mBBox.yMin + mBBox.yMax) / 2f, (float)mBBox.zMax);
            mMeasureText.Draw(false);
        }

        /// <summary>Draws the model for a capture, without selection marks.</summary>
        public void CaptureDrawing(bool pickingMode)
        {
            bool selected = Selected;
            Selected = false;
            Draw(pickingMode);
            Selected = selected;
        }

        /// <summary>Renders the model alone into bitStream (once) and returns that image.</summary>
        public Bitmap CaptureMyLook()
        {
            if (bitStream == null && Context is Hy3DControl)
            {
                ((Hy3DControl)Context).CaptureModel(this);
                RollbackMotion();
            }
            if (bitStream == null)
                return null;
            bitStream.Position = 0;
            return new Bitmap(bitStream);
        }
    }
}
