using System.Windows;
using System.Windows.Controls;

namespace FENRANIA.Common.Helpers
{
    /// <summary>
    /// Measures the size a text block needs for its text.
    /// </summary>
    public static class TextBlockHelper
    {
        public static Size MeasureTextBlock(TextBlock textBlock)
        {
            return MeasureTextBlock(textBlock, double.PositiveInfinity, double.PositiveInfinity);
        }

        /// <summary>
        /// Size needed within a box of the given width and height; the sign of the box extents
        /// is ignored.
        /// </summary>
        public static Size MeasureTextBlock(TextBlock textBlock, double width, double height)
        {
            textBlock.Measure(new Size(System.Math.Abs(width), System.Math.Abs(height)));
            return textBlock.DesiredSize;
        }
    }
}
