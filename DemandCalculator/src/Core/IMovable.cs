/*
 * For objects moved by MoveTo, which also report their current position as a WPF point.
 */
namespace DemandCalculator.Core {
    using System.Windows;

    public interface IMovable {
        void MoveTo(Point position);
        Point Coordinates { get; }
    }
}
