using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    /// <summary>
    /// The printer's bed in the 3D view: the build volume as a box ("frame_box", picking id
    /// PlatformBox), the grid on the bed (1 cm or 1 inch), labels of the grid lines along the
    /// front and left edges, the marker of the camera's view centre, the sign post at the top of
    /// the screen and one flag per layer-control entry at its height.
    /// </summary>
    public class Hy3DBed : Hy3DModel
    {
        const string ID_FRAME_BOX = "frame_box";
        const string ID_GRID = "grid";
        const string ID_VIEW_CENTER = "view_center";
        const string ID_SIGN_POST = "sign_post";
        const string ID_LAYER_ICON = "layer_icon_";
        const float MM_PER_INCH = 25.4f;

        private readonly Hy3DBox mFrame;
        private readonly Hy3DModel mGrid;
        private readonly Hy3DModel mGridText;
        private readonly Hy3DModel mViewCenter;
        private readonly Hy3DSignPost mSignPost;
        private UNIT_TYPE mUnit = UNIT_TYPE.CENTIMETER;
        private int mIconCount = 0;

        public Hy3DBed(object context, string name = "bed")
            : base(context, name, 0)
        {
            mFrame = new Hy3DBox(context, ID_FRAME_BOX);
            mFrame.Mesh.UseBlending = true;
            mFrame.SetColor(0.6f, 0.6f, 0.65f, 0.15f);
            // seen from inside: the far walls and the floor are drawn (and picked), the near ones let the models through
            mFrame.Mesh.Flip = true;
            mFrame.SetPickingId((uint)OBJID.PlatformBox);
            mFrame.Pickable = false;

            mGrid = new Hy3DModel(context, ID_GRID, 0);
            mGrid.Mesh.DrawMode = BeginMode.Lines;
            mGrid.Mesh.ReceiveLight = false;
            mGrid.SetColor(0.45f, 0.45f, 0.45f, 1f);
            mGrid.Pickable = false;
            AddChild(mGrid);
            // The see-through box comes after the grid, so its floor does not hide the grid lines.
            AddChild(mFrame);

            mGridText = new Hy3DModel(context, "grid_text", 0);
            mGridText.Pickable = false;
            AddChild(mGridText);

            mViewCenter = new Hy3DModel(context, ID_VIEW_CENTER, 0);
            mViewCenter.Mesh.DrawMode = BeginMode.Lines;
            mViewCenter.Mesh.ReceiveLight = false;
            mViewCenter.SetColor(1f, 0.5f, 0f, 1f);
            mViewCenter.Pickable = false;
            mViewCenter.Visible = false;
            AddChild(mViewCenter);

            mSignPost = new Hy3DSignPost(context, ID_SIGN_POST);
            mSignPost.Visible = false;
            AddChild(mSignPost);

            UpdateBed();
        }

        private HyDeviceBase Device
        {
            get { return HyOptionManager.GetInstance().Current.Device; }
        }

        /// <summary>Builds the box, grid and labels for the current device's bed size.</summary>
        public void UpdateBed()
        {
            HyDeviceBase dev = Device;
            RHVector3 org = dev.PlatformOrg;
            float w = dev.BedWidth, d = dev.BedDepth, h = dev.BedHeight;

            mFrame.SetSize(w, d, h);
            mFrame.Position.Set(org.X + w / 2, org.Y + d / 2, org.Z + h / 2);

            float step = mUnit == UNIT_TYPE.INCH ? MM_PER_INCH : 10f;
            List<float> v = new List<float>();
            for (float x = 0; x <= w + 0.001f; x += step)
                v.AddRange(new float[] { org.X + x, org.Y, 0, org.X + x, org.Y + d, 0 });
            for (float y = 0; y <= d + 0.001f; y += step)
                v.AddRange(new float[] { org.X, org.Y + y, 0, org.X + w, org.Y + y, 0 });
            mGrid.Mesh.SetVertices(v.ToArray());

            mGridText.RemoveAllChild();
            string unit = mUnit == UNIT_TYPE.INCH ? "in" : "cm";
            for (int i = 0; i * step <= w + 0.001f; i += 5)
                AddGridLabel(i + unit, org.X + i * step, org.Y - 5);
            for (int i = 5; i * step <= d + 0.001f; i += 5)
                AddGridLabel(i + unit, org.X - 5, org.Y + i * step);
        }

        private void AddGridLabel(string text, float x, float y)
        {
            Hy3DText label = new Hy3DText(Context, "grid_label_" + text + "_" + x + "_" + y);
            label.FontSize = 12;
            label.UseDrawOnGLSurface = true;
            label.Text = text;
            label.Position.Set(x, y, 0);
            mGridText.AddChild(label);
        }

        public UNIT_TYPE GridUnitType
        {
            get { return mUnit; }
            set
            {
                mUnit = value;
                UpdateBed();
            }
        }

        public bool VisibleGridText
        {
            get { return mGridText.Visible; }
            set { mGridText.Visible = value; }
        }

        /// <summary>Lets the build volume box be picked (to orient a model on a bed face).</summary>
        public bool PickableBoundarybox
        {
            get { return mFrame.Pickable; }
            set { mFrame.Pickable = value; }
        }

        /// <summary>Shows a cross at the camera's view centre while the camera moves.</summary>
        public bool VisibleViewCenter
        {
            get { return mViewCenter.Visible; }
            set
            {
                mViewCenter.Visible = value;
                Hy3DControl control = Context as Hy3DControl;
                if (value && control != null && control.GetCamera() != null)
                {
                    RHVector3 c = control.GetCamera().ViewCenter;
                    float s = 5f;
                    mViewCenter.Mesh.SetVertices(new float[] {
                        c.X - s, c.Y, c.Z, c.X + s, c.Y, c.Z,
                        c.X, c.Y - s, c.Z, c.X, c.Y + s, c.Z,
                        c.X, c.Y, c.Z - s, c.X, c.Y, c.Z + s });
                }
            }
        }

        public void ShowSignPost(bool show, float width, float height)
        {
            mSignPost.Width = width;
            mSignPost.Height = height;
            mSignPost.Reposition(null, null);
            mSignPost.Visible = show;
        }

        public void SetSignPostText(string text)
        {
            mSignPost.SetText(text);
        }

        /// <summary>Puts a flag at the bed's front left corner at the layer's height; returns the flag's id.</summary>
        public string AddLayerControlIcon(float layerThickness, int layerIndex, HyLayerControlType type)
        {
            string id = ID_LAYER_ICON + (mIconCount++);
            Hy3DFlag flag = new Hy3DFlag(Context, id);
            flag.Tag = type;
            AddChild(flag);
            PlaceIcon(flag, layerIndex * layerThickness);
            return id;
        }

        private void PlaceIcon(Hy3DModel icon, float height)
        {
            RHVector3 org = Device.PlatformOrg;
            icon.Position.Set(org.X, org.Y, height);
        }

        public void RemoveLayerControlIcon(string id)
        {
            Hy3DNode icon = GetChild(id);
            if (icon != null)
                RemoveChild(icon);
        }

        public void UpdateLayerControlIcon(string id, float height)
        {
            Hy3DModel icon = GetChild(id) as Hy3DModel;
            if (icon != null)
                PlaceIcon(icon, height);
        }

        /// <summary>Rebuilds the flags from the layer-control entries that exist now.</summary>
        public void UpdateExistLayerControlIcon()
        {
            foreach (Hy3DNode child in new List<Hy3DNode>(GetChildList()))
                if (child is Hy3DFlag)
                    RemoveChild(child);
            foreach (HyLayerControlData data in HyLayerControlManager.GetInstance().GetAllLayerControl())
            {
                string id = ID_LAYER_ICON + (mIconCount++);
                Hy3DFlag flag = new Hy3DFlag(Context, id);
                flag.Tag = data.Type;
                AddChild(flag);
                PlaceIcon(flag, data.Height);
                data.ID = id;
            }
        }
    }
}
