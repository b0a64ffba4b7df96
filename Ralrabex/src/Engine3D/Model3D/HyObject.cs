/*
 * Declares a class with no members beyond an empty constructor.
 */
namespace Ralrabex.Engine3D.Model3D
{
    public class HyObject
    {
        public HyObject()
        {
        }
    }
}
