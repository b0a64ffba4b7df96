using System.Collections.Generic;

namespace Poly2Tri
{
    /// <summary>
    /// Interface for triangulateable shapes
    /// </summary>
    public interface Triangulatable
    {
        /// <summary>
        /// Prepare shape for triangulation.
        /// Calling this method might cause the shape to rotate
        /// or has other effect on the current points.
        /// </summary>
        /// <param name="tcx">Context of points</param>
        void Prepare(TriangulationContext tcx);

        /// <summary>
        /// List of points, which consist line segments.
        /// </summary>
        IList<TriangulationPoint> Points { get; }

        /// <summary>
        /// List of triangles
        /// </summary>
        IList<DelaunayTriangle> Triangles { get; }

        /// <summary>
        /// Add one triangle
        /// </summary>
        void AddTriangle(DelaunayTriangle t);
        /// <summary>
        /// Add triangle list
        /// </summary>
        void AddTriangles(IEnumerable<DelaunayTriangle> list);
        /// <summary>
        /// Clear all triangles from this shape
        /// </summary>
        void ClearTriangles();

        /// <summary>
        /// Get type of triangulation mode
        /// </summary>
        TriangulationMode TriangulationMode { get; }
    }

}
