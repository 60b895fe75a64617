/*
 * Segment detail style filled green; stroke, thickness and opacity follow
 * GraphicsSegmentDetailStyle.
 */
namespace DemandCalculator.Core.Styles
{
    using System.Windows.Media;

    /// <summary>
    /// Description of GraphicsSegmentDetailRidgeStyle.
    /// </summary>
    public class GraphicsSegmentDetailRidgeStyle : GraphicsSegmentDetailStyle
    {
        public GraphicsSegmentDetailRidgeStyle()
        {
            Fill = Colors.Green;
        }
    }
}
