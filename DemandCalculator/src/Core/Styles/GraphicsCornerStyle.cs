/*
 * Line style drawn blue at thickness 0.6, which turns red and one unit thicker when its graphic is
 * selected.
 */
namespace DemandCalculator.Core.Styles
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Widok graficzny linii.
    /// </summary>
    public class GraphicsCornerStyle : GraphicsLineStyle
    {

        private Color color = Colors.Blue;

        public override Color Color
        {
            get { return color; }
            set
            {
                color = value;
                OnPropertyChanged("Color");
            }
        }

        private double strokeWidth = 0.6;

        public override double StrokeWidth
        {
            get { return strokeWidth; }
            set
            {
                strokeWidth = value;
                OnPropertyChanged("StrokeWidth");
            }
        }


        #region ApplyStyle
        /// <summary>
        /// Runs after the base line style, which has already added its dash array, stroke and
        /// thickness setters; the stroke and thickness setters here are added after those.
        /// </summary>
        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            double newStrokeWidth = strokeWidth;
            var newColor = Color;

            // Example: unselected gives blue at 0.6 and selected gives red at 1.6. A null graphic
            // counts as unselected.
            if (graphic != null && graphic.Selected)
            {
                newStrokeWidth += 1;
                newColor = Colors.Red;
            }

            var colorSetter = new Setter(Shape.StrokeProperty, 
                new SolidColorBrush(newColor));
            existingStyle.Setters.Add(colorSetter);

            var strokeWidthSetter = new Setter(Shape.StrokeThicknessProperty, newStrokeWidth);
            existingStyle.Setters.Add(strokeWidthSetter);
        }
        #endregion
    }
}
