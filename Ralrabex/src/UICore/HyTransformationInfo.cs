/*
 * Holds a target model with its position, rotation and scale vectors, settable only within this
 * assembly.
 */
using System.Windows.Forms;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.UICore
{
    public class HyTransformationInfo
    {
        internal Hy3DModel TargetModel { get; set; }

        internal RHVector3 Position { get; set; }
        internal RHVector3 Rotation { get; set; }
        internal RHVector3 Scale { get; set; }
    }
}
