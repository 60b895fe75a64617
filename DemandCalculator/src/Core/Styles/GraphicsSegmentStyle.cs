/*
 * Line style derived directly from GraphicsStyle: black, thickness 1 and a short repeating dash
 * when unselected. When selected it uses a longer dash, a blue stroke and a thickness raised by 3.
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
    public class GraphicsSegmentStyle : GraphicsStyle
    {
        private Color color = Colors.Black;
        /// <summary>
        /// Replaced on each apply call, so it holds the pattern of the last graphic styled.
        /// </summary>
        private DoubleCollection strokeDashArrayProperty = new DoubleCollection();
        private double strokeWidth = 1;

        public virtual Color Color
        {
            get { return color; }
            set
            {
                color = value;
                OnPropertyChanged("Color");
            }
        }

        public virtual double StrokeWidth
        {
            get { return strokeWidth; }
            set
            {
                strokeWidth = value;
                OnPropertyChanged("StrokeWidth");
            }
        }

        #region Methods

        #region ApplyStyle

        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            // Reads the private field, so a subclass override of StrokeWidth does not reach this
            // setter.
            double newStrokeWidth = strokeWidth;
            Color newColor = Color;

            // Example: selected gives dash {2, 1}, blue and thickness 1 + 3 = 4; unselected gives
            // {1} and the field's thickness. A null graphic is unselected.
            if (graphic != null && graphic.Selected)
            {
                strokeDashArrayProperty = new DoubleCollection { 2, 1 };
                newColor = Colors.Blue;
                newStrokeWidth += 3;
            }
            else
            {
                strokeDashArrayProperty = new DoubleCollection { 1 };
            }

            var dashedSetter = new Setter(Shape.StrokeDashArrayProperty, strokeDashArrayProperty);
            existingStyle.Setters.Add(dashedSetter);

            // The unselected stroke colour comes from the virtual Color, so a subclass override supplies it.
            var colorSetter = new Setter(Shape.StrokeProperty, new SolidColorBrush(newColor));
            existingStyle.Setters.Add(colorSetter);

            var strokeWidthSetter = new Setter(Shape.StrokeThicknessProperty, newStrokeWidth);
            existingStyle.Setters.Add(strokeWidthSetter);
        }
    }
    #endregion

    #endregion
}
