/*
 * A graphics element placed at one point, read as a whole or set one axis at a time through X and
 * Y.
 */
namespace DemandCalculator.Core {
    using System.Windows;

    public interface IPoint : IGraphics {
        Point Coordinates { get; }
        double X { get; set; }
        double Y { get; set; }
    }
}
