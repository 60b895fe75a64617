/*
 * Segment detail style filled blue, with stroke, thickness and fill opacity handled by
 * GraphicsSegmentDetailStyle.
 */
namespace DemandCalculator.Core.Styles
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Widok graficzny linii oddzielającej materiały.
    /// </summary>
    public class GraphicsSegmentDetailHoodStyle : GraphicsSegmentDetailStyle
    {

        public GraphicsSegmentDetailHoodStyle()
        {
            Fill = Colors.Blue;
        }

    }
}
