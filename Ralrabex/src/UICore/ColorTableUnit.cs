/*
 * Distinguishes empty, relative and absolute units for a color table.
 */
namespace Ralrabex.UICore
{
    public enum ColorTableUnit
    {
        Empty,
        Relative,
        Absolute,
    }
}
