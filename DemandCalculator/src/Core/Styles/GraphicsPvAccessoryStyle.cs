/*
 * Segment detail style filled cadet blue; stroke, thickness and fill opacity rules come from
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
    public class GraphicsPvAccessoryStyle : GraphicsSegmentDetailStyle
    {

        public GraphicsPvAccessoryStyle()
        {
            Fill = Colors.CadetBlue;
        }

    }
}
