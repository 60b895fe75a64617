/*
 * Style for dashed lines: gray, thickness 1 and a fixed dash pattern, switching to red and
 * thickness 4 when the graphic is selected.
 */
namespace DemandCalculator.Core.Styles
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Widok graficzny
    /// </summary>
    public class GraphicsDashedLineStyle : GraphicsStyle
    {
        private Color color = Colors.Gray;
        /// <summary>
        /// DoubleCollection.Parse turns this into the values 3 and 1 on every apply; WPF measures
        /// dash and gap lengths in multiples of the stroke thickness.
        /// </summary>
        private string strokeDashArrayProperty = "3 1";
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

            var newStrokeWidth = strokeWidth;
            var newColor = Color;

            // A null graphic is treated as unselected. Selection adds 3, so the default width 1
            // becomes 4, while the dash pattern stays the same.
            if (graphic != null && graphic.Selected)
            {
                newStrokeWidth += 3;
                newColor = Colors.Red;
            }

            // A fresh collection is parsed on each call, so every applied style gets its own
            // instance.
            var dashedSetter = new Setter(Shape.StrokeDashArrayProperty, DoubleCollection.Parse(strokeDashArrayProperty));
            existingStyle.Setters.Add(dashedSetter);

            var colorSetter = new Setter(Shape.StrokeProperty, new SolidColorBrush(newColor));
            existingStyle.Setters.Add(colorSetter);

            var strokeWidthSetter = new Setter(Shape.StrokeThicknessProperty, newStrokeWidth);
            existingStyle.Setters.Add(strokeWidthSetter);
        }

        #endregion
    }
    #endregion
}
