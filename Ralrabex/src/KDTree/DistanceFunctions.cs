/*
 * Pluggable metric: point-to-point distance and point-to-box distance from min/max corners.
 */
namespace KDTree {
    public interface DistanceFunctions {
        double Distance(double[] p1, double[] p2);
        double DistanceToRectangle(double[] point, double[] min, double[] max);
    }
}
