using System.Windows;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

/// <summary>
/// Point arithmetic of the optimizers and the editor. It is in the global namespace so that every
/// caller sees it, whichever DemandCalculator namespace it imports.
/// </summary>
public static class PointExtensions
{
    public static Point Plus(this Point point, Point vector) { return MetadataOperation.PointMove(point, vector); }

    public static Point Minus(this Point point, Point other) { return MetadataOperation.PointsVector(point, other); }

    public static Point Scale(this Point point, double scale) { return DipHelper.ToScale(point, scale); }

    /// <summary>
    /// The same direction with length 1.
    /// </summary>
    public static Point NormalizeAA(this Point point) { return Scale(point, 1 / MathAlgorithms.Dist(point, new Point())); }
}
