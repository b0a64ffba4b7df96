/*
 * A print model constructed with a fixed third base argument of 0, whose Release does nothing.
 */
namespace Ralrabex.Engine3D.Model3D
{
    public class Hy3DPrintModelRef : Hy3DPrintModel
    {
        public Hy3DPrintModelRef(object context, string name = "referenced_printModel")
            : base(context, name, 0)
        {
        }

        public override void Release()
        {
        }
    }

}
