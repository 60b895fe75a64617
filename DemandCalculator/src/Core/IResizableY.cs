/*
 * For objects that take a new vertical value through ResizeY.
 */
namespace DemandCalculator.Core {
    using System.Windows;

    public interface IResizableY {
        void ResizeY(double y);
    }
}
