/*
 * Holds a shared static counter that the static constructor sets to zero.
 */
namespace Ralrabex.ThirdParty.Util
{
    public static class Iter
    {
        public static int iter;
        static Iter()
        {
            iter = 0;
        }
    }
}
