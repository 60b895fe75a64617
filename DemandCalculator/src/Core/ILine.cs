/*
 * A graphics element whose position is a read-only pair of points.
 */
namespace DemandCalculator.Core {
    public interface ILine : IGraphics {
        PointPair Coordinates { get; }
    }
}
