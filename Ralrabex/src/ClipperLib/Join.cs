/*
 * Pairs two output points with an offset point.
 */
namespace ClipperLib
{
    internal class Join
    {
        internal OutPt OutPt1;
        internal OutPt OutPt2;
        internal IntPoint OffPt;
    }
}
