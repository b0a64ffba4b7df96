/*
 * IntersectNode records two edges and the point where they cross, and MyIntersectNodeSort orders
 * such nodes by descending Y.
 */
using System;
using System.Collections.Generic;

namespace ClipperLib
{
    public class IntersectNode
    {
        internal TEdge Edge1;
        internal TEdge Edge2;
        internal IntPoint Pt;
    }

    public class MyIntersectNodeSort : IComparer<IntersectNode>
    {
        public int Compare(IntersectNode node1, IntersectNode node2)
        {
            // For example, node1.Y=5 and node2.Y=9 give 4, which returns 1, so the node with the
            // larger Y sorts first.
            Int64 i = node2.Pt.Y - node1.Pt.Y;
            if (i > 0) return 1;
            else if (i < 0) return -1;
            else return 0;
        }
    }
}
