/*
 * Moves each selected model so that its bounding box lines up with a reference box. The reference
 * is either one chosen model's box or the bed's volume, built from the current device's platform
 * origin and bed size. For each axis, Pick turns the requested alignment into the box's new
 * minimum, and the model's position is shifted by the gap between that and its old minimum. An
 * axis with no alignment requested keeps its place.
 */
using System.Collections.Generic;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;

namespace Ralrabex.Engine3D.Tool
{
    /// <summary>
    /// Lines the selected models up, on the bed (left/centre/right in X, bottom/middle/top in Y
    /// as seen from above, and in Z) against the build volume, or against one chosen model.
    /// </summary>
    public static class HyModelAlignTool
    {
        /// <summary>
        /// Returns the minimum coordinate the box should take: low wins over mid, mid wins over
        /// high, and none of them keeps current. Centre example: min 0, max 200 and size 50 give
        /// 100 - 25 = 75.
        /// </summary>
        private static float Pick(double min, double max, bool low, bool mid, bool high, double current, double size)
        {
            if (low) return (float)min;
            if (mid) return (float)((min + max) / 2 - size / 2);
            if (high) return (float)(max - size);
            return (float)current;
        }

        public static void AlignModels(HyModelAlignType alignType, HyModelPlaneAlign planeAlign, HyModelZAlign zAlign, Hy3DPrintModel selected)
        {
            Hy3DControl control = HyModeManager.GetInstance().GetContext() as Hy3DControl;
            if (control == null)
                return;

            RHBoundingBox reference = new RHBoundingBox();
            // AlignByModel without a selected model falls back to the bed's volume.
            if (alignType == HyModelAlignType.AlignByModel && selected != null)
            {
                reference.Add(selected.BBox);
            }
            else
            {
                HyDeviceBase device = HyOptionManager.GetInstance().Current.Device;
                RHVector3 org = device.PlatformOrg;
                reference.Add(org);
                reference.Add(org.Add(new RHVector3(device.BedWidth, device.BedDepth, device.BedHeight)));
            }

            foreach (Hy3DPrintModel model in control.Get3DView().GetSelectedModels())
            {
                // The reference model itself stays where it is.
                if (alignType == HyModelAlignType.AlignByModel && model == selected)
                    continue;
                RHBoundingBox b = model.BBox;
                RHVector3 size = b.Size;
                float x = Pick(reference.xMin, reference.xMax, (planeAlign & HyModelPlaneAlign.Left) != 0,
                    (planeAlign & HyModelPlaneAlign.Center) != 0, (planeAlign & HyModelPlaneAlign.Right) != 0, b.xMin, size.X);
                float y = Pick(reference.yMin, reference.yMax, (planeAlign & HyModelPlaneAlign.Bottom) != 0,
                    (planeAlign & HyModelPlaneAlign.Middle) != 0, (planeAlign & HyModelPlaneAlign.Top) != 0, b.yMin, size.Y);
                float z = Pick(reference.zMin, reference.zMax, zAlign == HyModelZAlign.Bottom,
                    zAlign == HyModelZAlign.Middle, zAlign == HyModelZAlign.Top, b.zMin, size.Z);
                // Shifting by the target minus the old minimum leaves the size alone; for example,
                // xMin 30 and a target of 75 add 45 to X.
                model.Position.X += x - (float)b.xMin;
                model.Position.Y += y - (float)b.yMin;
                model.Position.Z += z - (float)b.zMin;
                model.FinishTransform();
            }
        }
    }
}
