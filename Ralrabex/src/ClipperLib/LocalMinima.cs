/*
 * A node in a singly linked list of minima, holding its Y and its left and right bound edges.
 */
using System;


namespace ClipperLib
{
    internal class LocalMinima
    {
        internal Int64 Y;
        internal TEdge LeftBound;
        internal TEdge RightBound;
        internal LocalMinima Next;
    }
}
