/*
 * A named style that notifies changes and is tied to a surface. It supplies a WPF Style for a
 * given graphics element and has OnApplied for that element's FrameworkElement.
 */
namespace DemandCalculator.Core.Styles
{
    using System.ComponentModel;
    using System.Windows;


    public interface IGraphicsStyle : INotifyPropertyChanged
    {
        string Name { get; set; }
        ISurface Surface { get; set; }
        Style GetWPFStyle(IGraphics graphics);
        void OnApplied(IGraphics graphics, FrameworkElement element);
    }
}
