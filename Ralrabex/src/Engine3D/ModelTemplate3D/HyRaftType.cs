/*
 * Lists four raft shape options: full, outline, rectangle and circle.
 */
namespace Ralrabex.Engine3D.ModelTemplate3D
{
    public enum HyRaftType
    {
        Full = 0,
        Outline = 1,
        Rectangle = 2,
        Circle = 3,
    }
}
