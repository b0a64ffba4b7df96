using System;

namespace ClipperLib
{
    /// <summary>
    /// Linked list of scanline Y values.
    /// </summary>
    internal class Scanbeam
    {
        internal Int64 Y;
        internal Scanbeam Next;
    }
}
