namespace DemandCalculator.Core.Styles
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Widok graficzny linii szczelin na krawędzi.
    /// </summary>
    public class GraphicsSegmentDetailVergeStyle : GraphicsSegmentDetailStyle
    {
        /// <summary>
        /// Only the fill differs from GraphicsSegmentDetailStyle. Stroke, opacity and selection
        /// handling are inherited.
        /// </summary>
        public GraphicsSegmentDetailVergeStyle()
        {
            Fill = System.Windows.Media.Colors.Yellow;
        }
    }
}
