using System;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.Engine3D
{
    /// <summary>
    /// A camera mode and whether it was picked by the user (the camera buttons: kept) or taken on
    /// for one drag (mouse buttons and keys: rolled back when the drag ends).
    /// </summary>
    public class CamMode
    {
        public _CamMode value;
        public bool fixedMode;

        public CamMode(_CamMode value, bool fixedMode)
        {
            this.value = value;
            this.fixedMode = fixedMode;
        }
    }

    /// <summary>
    /// The current camera mode of the 3D view; raises CameraModeChanged whenever it is set.
    /// </summary>
    public class Hy3DCameraMode
    {
        private CamMode mCurrent = new CamMode(_CamMode.None, true);
        private CamMode mLastFixed = new CamMode(_CamMode.None, true);

        public event EventHandler CameraModeChanged;

        public CamMode CurrentMode
        {
            get { return mCurrent; }
            set
            {
                mCurrent = value;
                if (value.fixedMode)
                    mLastFixed = value;
                if (CameraModeChanged != null)
                    CameraModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Ends a drag's mode: goes back to the last mode the user picked.</summary>
        public void RollBackToPreviousMode()
        {
            if (!mCurrent.fixedMode)
                CurrentMode = mLastFixed;
        }
    }
}
