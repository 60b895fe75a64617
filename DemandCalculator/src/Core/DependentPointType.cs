/*
 * Names three kinds of dependent point: X, Y, and both.
 */
namespace DemandCalculator.Core
{
    public enum DependentPointType
    {
        DependentPointX,
        DependentPointY,
        DependentPointXY
    }
}
