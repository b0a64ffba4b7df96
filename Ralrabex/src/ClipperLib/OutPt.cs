/*
 * A node in a doubly linked chain of output points.
 */
using System;

namespace ClipperLib
{
    internal class OutPt
    {
        internal Int32 Idx;
        internal IntPoint Pt;
        internal OutPt Next;
        internal OutPt Prev;
    }
}
