/*
 * Base class for flat panels placed in screen space at a corner or the center. CreateView sizes
 * the plane and asks the virtual MakePlaneBitmap for a texture, keeping the current one if null is
 * returned, then positions the panel. Changing Location or LocationMargin only sets a dirty flag,
 * which Draw applies before drawing. A screen resize repositions the panel at once.
 */
using System.Drawing;
using System;
namespace Ralrabex.Engine3D.Model3D._3DUI
{
    class Hy3DViewPlane : Hy3DUI
    {
        /// <summary>
        /// FREE matches no branch in UpdatePosition, so a free panel keeps whatever Position it is
        /// given.
        /// </summary>
        UiLocation mLocation = UiLocation.FREE;
        bool mDirtyLocation = false;
        float mLocationMagin = 20;

        float m_width;
        float m_height;
        
        public Hy3DViewPlane(Object context, String name, int width, int height) : base(context, name)
        {
            m_width = width;
            m_height = height;

            Hy3DControl control = ((Hy3DControl)context);

            float scrW = control.ScreenWidth;
            float scrH = control.ScreenHeight;

            Mesh.ReceiveLight = false;
            // Red is only a default, and subclasses may replace it.
            SetColor(new Hy3DColor(1.0f, 0, 0, 1.0f));
            // In screen mode the origin is the screen center with y pointing up, which the
            // UpdatePosition formulas rely on.
            UseScreenMode = true;
            UseAbsScreenSize = false;
            EventResizeScreen += OnResizeScreen;
            Mesh.UseDepthTest = false;

            UseFixedSize = false;
            UseBillboard = false;
            
        }

        bool DirtyLocation
        {
            get
            {
                return mDirtyLocation;
            }
            set
            {
                mDirtyLocation = value;
            }
        }


        public float LocationMargin 
        {
            get 
            {
                return mLocationMagin;
            }
            set
            {
                mLocationMagin = value;
                DirtyLocation = true;
            }
        }

        public UiLocation Location
        {
            get
            {
                return mLocation;
            }
            set 
            {
                mLocation = value;
                DirtyLocation = true;
            }
        }

        public void CreateView()
        {
            UpdatePlane(m_width, m_height);
            Bitmap bitmap = MakePlaneBitmap((int)m_width, (int)m_height);
            if (bitmap != null)
            {
                SetTextureBitmap(bitmap);
            }
            UpdatePosition();
        }

        public virtual void UpdatePosition()
        {
            Hy3DControl control = ((Hy3DControl)Context);

            float scrW = control.ScreenWidth;
            float scrH = control.ScreenHeight;

            if (Location == UiLocation.LEFT_TOP)
            {
                // Each corner formula puts the panel's edge at the screen edge and then moves it
                // inward by the margin. With an 800x600 screen, a 200x300 panel and margin 20,
                // LEFT_TOP gives x = (-800+200)/2 + 20 = -280 and y = (600-300)/2 - 20 = 130.
                Position.Set((-scrW + Width) / 2 + LocationMargin, (scrH - Height) / 2 - LocationMargin, 0);
            }
            else if (Location == UiLocation.RIGHT_TOP)
            {
                Position.Set((scrW - Width) / 2 - LocationMargin, (scrH - Height) / 2 - LocationMargin, 0);
            }
            else if (Location == UiLocation.LEFT_BOTTOM)
            {
                Position.Set((-scrW + Width) / 2 + LocationMargin, (-scrH + Height) / 2 + LocationMargin, 0);
            }
            else if (Location == UiLocation.RIGHT_BOTTOM)
            {
                Position.Set((scrW - Width) / 2 - LocationMargin, (-scrH + Height) / 2 + LocationMargin, 0);
            }
            else if (Location == UiLocation.CENTER)
            {
                Position.Set(0, 0, 0);
            }

        }

        public virtual bool OnResizeScreen(Object sender, Hy3DEventArg e)
        {
            UpdatePosition();
            return false;
        }
        
        public override void Draw(bool pickingMode = false)
        {
            // Deferring to Draw means several property changes in a row cost only one reposition.
            if (DirtyLocation)
            {
                UpdatePosition();
                DirtyLocation = false;
            }

            base.Draw(pickingMode);
        }

        public virtual Bitmap MakePlaneBitmap(int width, int height)
        {
            // Returning null keeps the existing texture, so CreateView only resizes and
            // repositions the plane.
            return null;
        }
    }
}
