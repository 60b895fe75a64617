/*
 * Segment detail style filled red, with stroke, thickness and fill opacity handled by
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
    public class GraphicsSegmentDetailGutterStyle : GraphicsSegmentDetailStyle
    {

        public GraphicsSegmentDetailGutterStyle()
        {
            Fill = Colors.Red;
        }

    }
}
