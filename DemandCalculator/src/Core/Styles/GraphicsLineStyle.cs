/*
 * Base line style: black, thickness 1, with a dash pattern chosen per graphic. When the graphic is
 * selected it uses a red stroke, a thickness raised by 3 and a longer dash. Subclasses add their
 * own setters after these.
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
    public class GraphicsLineStyle : GraphicsStyle
    {
        private Color color = Colors.Black;
        /// <summary>
        /// Replaced with a new collection on each ApplyToWPFStyle call, so it holds the pattern of
        /// the last graphic styled.
        /// </summary>
        private DoubleCollection strokeDashArrayProperty = new DoubleCollection();
        private double strokeWidth = 1;

        public virtual Color Color 
        {
            get { return color;}
            set 
            {
                color = value;
                OnPropertyChanged("Color");
            }
        }

        public virtual double StrokeWidth
        {
            get { return strokeWidth;}
            set 
            {
                strokeWidth = value;
                OnPropertyChanged("StrokeWidth");
            }
        }


        #region ApplyStyle
        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            // The thickness starts from this class's own field, not the virtual StrokeWidth, so a
            // subclass override does not change the value set here.
            double newStrokeWidth = strokeWidth;
            Color newColor = Color;

            if (graphic != null && graphic.Selected)
            {
                // Example: selected gives dash 2, gap 1, red and thickness 1 + 3 = 4; unselected
                // gives the pattern {1} and thickness 1.
                strokeDashArrayProperty = new DoubleCollection {2, 1};
                newColor = Colors.Red;
                newStrokeWidth += 3;
            }
            else
            {
                strokeDashArrayProperty = new DoubleCollection { 1 };
            }

            var dashedSetter = new Setter(Shape.StrokeDashArrayProperty, strokeDashArrayProperty);
            existingStyle.Setters.Add(dashedSetter);

            // Uses the virtual Color, so a subclass colour such as the corner's blue is used
            // here when unselected.
            var colorSetter = new Setter(Shape.StrokeProperty, new SolidColorBrush(newColor));
            existingStyle.Setters.Add(colorSetter);

            var strokeWidthSetter = new Setter(Shape.StrokeThicknessProperty, newStrokeWidth);
            existingStyle.Setters.Add(strokeWidthSetter);
        }
        #endregion
    }
}
