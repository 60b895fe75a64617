/*
 * Segment detail style filled cyan, with stroke, thickness and fill opacity handled by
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
    public class GraphicsSegmentDetailGutterCStyle : GraphicsSegmentDetailStyle
    {

        public GraphicsSegmentDetailGutterCStyle()
        {
            Fill = Colors.Cyan;
        }

    }
}
