/*
 * Point-change handlers get only PointChangedEventArgs, with no sender argument, unlike the
 * validation handlers.
 */
namespace DemandCalculator.Core {
    public delegate void PointChangedEventHandler(PointChangedEventArgs e);
}
