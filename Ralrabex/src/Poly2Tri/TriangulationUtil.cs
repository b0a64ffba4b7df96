
namespace Poly2Tri
{
    /// <summary>
    /// Head algorithm used for triangulating the polygon with holes
    /// </summary>
    public enum TriangulationAlgorithm
    {
        /// <summary>
        /// Sweep line algorithm. Work for polygons which are sweeped by horizontal line, i.e.
        /// they have no holes on the side
        /// See http://en.wikipedia.org/wiki/Sweep_line_algorithm
        /// </summary>
        DTSweep
    }

    /// <summary>
    /// Whether triangulation is free, constrained, or a polygon.
    /// </summary>
    public enum TriangulationMode
    {
        Unconstrained, Constrained, Polygon
    }
}
