/*
 * A toggle box in the 3D UI. A 25x25 plane gets a gray square texture, and a child check icon is
 * shown or hidden to match the inherited Enable flag, which Checked wraps. A click runs
 * OnCheckClick, which marks the state dirty with a count of 2. Draw decrements this count each
 * frame and raises AppliedCheckStateEvent, carrying the Enable value, on the second draw after the
 * click.
 */
using Velvovik;
using Velvovik.WinFormsUI.Profile;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace Ralrabex.Engine3D.Model3D._3DUI
{
    class Hy3DCheckbox : Hy3DUI
    {
        public event Hy3DEventHandler AppliedCheckStateEvent;
        float mBoxWidth = 20.0f;
        float mBoxHeight = 20.0f;
        bool mCheckOnly;

        /// <summary>
        /// This is a frame countdown. CHECK_DIRTY = 2 means the applied event fires during the
        /// second Draw after a click.
        /// </summary>
        int mDirtyCheckState = 0;
        const int CHECK_DIRTY = 2;

        Hy3DImage mCheckIcon;

        const String ID_CHECKTEXT = "checkText";

        public Hy3DCheckbox(Object context, String name = "checkbox") : base(context, name)
        {
            UseBillboard = false;
            UseFixedSize = false;
            UseOwnPlane = false;
            UseAsToggleBtn = true;
            // The plane is 5 units larger than the 20x20 box on each side, so Width and Height are
            // 25 when the texture below is drawn.
            UpdatePlane(mBoxWidth + 5, mBoxHeight + 5);
            Mesh.UseDepthTest = false;
            Mesh.UseNoHiding = true;
            Mesh.ReceiveLight = false;

            Bitmap bitmap = new Bitmap((int)Width, (int)Height, PixelFormat.Format32bppArgb);
            Graphics gr = Graphics.FromImage(bitmap);
            SolidBrush brush = new SolidBrush(Color.FromArgb(255, 120, 120, 120));

            Pen pen = new Pen(Brushes.Black);
            pen.Width = 2.0F;

            gr.DrawRectangle(pen, new Rectangle(4, 4, (int)Width - 7, (int)Height - 6));
            Rectangle r = new Rectangle(2, 2, (int)Width - 4, (int)Height - 4);
            gr.FillRectangle(brush, r);

            SetTextureBitmap(bitmap);


            EventEnable += new Hy3DEventHandler(OnCheckClick);

            // check icon
            Hy3DImage icon = new Hy3DImage(Context, "checkIcon");
            // The icon is kept in a field because UpdateCheck toggles its visibility directly.
            mCheckIcon = icon;

            icon.Mesh.UseNoHiding = false;
            icon.Mesh.UseDepthTest = false;
            icon.UseAsToggleBtn = true;
            icon.UseFixedSize = false;
            icon.Mesh.UseBlending = true;
            icon.Pickable = false;

            icon.LoadImage(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "icons", "etc", "check.png"));
            icon.Scale = new RHVector3(0.8, 0.8, 0.8);
            AddChild(icon);
        }

        public void SetText(String str)
        {
            // The label child is created on the first call and found by ID_CHECKTEXT afterwards,
            // so repeated calls only replace the text.
            Hy3DText text = ((Hy3DText)(GetChild(ID_CHECKTEXT)));
            if (text == null)
            {
                text = new Hy3DText(Context, ID_CHECKTEXT);
                text.MeshHorizontalAlign = ALIGN.LEFT;
                // The label is left-aligned just past the box's right edge, at half the width plus
                // 2.
                text.Position.Set(Width / 2 + 2.0F, 0.0F, 0.0F);
                text.Pickable = false;
                text.UseFixedSize = false;
                text.UseBillboard = false;
                text.Mesh.UseNoHiding = false;

                AddChild(text);
            }
            text.Text = str;
        }

        int DirtyCheckState
        {
            get
            {
                return mDirtyCheckState;
            }
            set
            {
                mDirtyCheckState = value;
            }
        }

        void UpdateCheck()
        {
            // The check icon is visible exactly when Enable is true.
            mCheckIcon.Visible = Enable;
        }

        public bool CheckOnly
        {
            get
            {
                return mCheckOnly;
            }
            set
            {
                mCheckOnly = value;
            }
        }

        public bool Checked
        {
            get
            {
                return Enable;
            }
            set
            {
                Enable = value;
                UpdateCheck();
            }
        }

        protected bool OnCheckClick(Object sender, Hy3DEventArg e)
        {
            // With CheckOnly, clicking an unchecked box forces it to checked and marks it dirty.
            // Otherwise the icon is synced to the current Enable value and the box is marked
            // dirty.
            if (CheckOnly && Enable == false)
            {
                Enable = true;
                DirtyCheckState = CHECK_DIRTY;
                return false;
            }

            UpdateCheck();
            DirtyCheckState = CHECK_DIRTY;

            return false;
        }

        public override void Draw(bool pickingMode = false)
        {
            base.Draw(pickingMode);

            // For example, after a click the first Draw lowers the count from 2 to 1 with no
            // event. The second Draw lowers it to 0 and fires the event.
            if (DirtyCheckState > 0)
            {
                DirtyCheckState -= 1;
                if (DirtyCheckState == 0)
                {
                    if (AppliedCheckStateEvent != null)
                    {
                        Hy3DEventArg eArg = new Hy3DEventArg(Hy3DEvent.CHANGE_CHECK, new System.Drawing.Point(), new RHVector3(), System.Windows.Forms.MouseButtons.None);
                        // Listeners read the new check state from eArg.arg.
                        eArg.arg = Enable;
                        AppliedCheckStateEvent.Invoke(this, eArg);
                    }
                }
            }
        }
    }
}
