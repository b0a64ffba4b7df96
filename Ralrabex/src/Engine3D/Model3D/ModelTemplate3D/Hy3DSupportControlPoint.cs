/*
 * A small pickable, lit sphere that marks one support face, links itself back to its support data
 * and paints blue when focused, white otherwise.
 */
using Ralrabex.Engine3D.Tool;
using System.Drawing;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DSupportControlPoint : Hy3DSphere
    {
        public HySupportFaceData SupportData { get; private set; }

        public bool Focused { get; set; }

        public Hy3DSupportControlPoint(object context, HySupportFaceData oSupportData)
            : base(context, "ControlPoint_" + (oSupportData == null ? "Ghost" : oSupportData.ToString()), 0.5f, 8)
        {
            SupportData = oSupportData;
            if (SupportData != null)
            {
                // A second control point built from the same data replaces this back-link.
                SupportData.ControlPoint = this;
            }

            Focused = false;
            Selected = false;

            Mesh.ReceiveLight = true;
            Pickable = true;
        }

        public override void Paint(bool pickingMode)
        {
            // The colour is set on every paint, before the base draw, so a change to Focused shows
            // on the next paint.
            if (Focused)
                Mesh.SetColor(Color.Blue);
            else
                Mesh.SetColor(Color.White);

            base.Paint(pickingMode);
        }
    }
}
