/*
 * Results of an orientation test: clockwise, counterclockwise or collinear, with CW as 0.
 */
namespace Poly2Tri
{
    public enum Orientation
    {
        CW,  CCW, Collinear
    }

}
