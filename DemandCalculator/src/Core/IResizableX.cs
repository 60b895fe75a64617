/*
 * For objects that take a new horizontal value through ResizeX.
 */
namespace DemandCalculator.Core
{
    using System.Windows;
    public interface IResizableX
    {
        void ResizeX(double x);
    }
}
