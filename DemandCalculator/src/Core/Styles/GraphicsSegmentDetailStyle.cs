/*
 * Style for segment detail outlines: a black stroke of thickness 0.5 with a translucent fill whose
 * colour subclasses set through Fill. Selection turns the stroke red, adds 0.5 to the thickness
 * and makes the fill more opaque. The fill is hidden entirely when the surface's material settings
 * turn textures off.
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
    public class GraphicsSegmentDetailStyle : GraphicsLineStyle
    {
        private Color color = Colors.Black;

        public override Color Color
        {
            get { return color; }
            set
            {
                color = value;
                OnPropertyChanged("Color");
            }
        }

        private double strokeWidth = 0.5;

        public override double StrokeWidth
        {
            get { return strokeWidth; }
            set
            {
                strokeWidth = value;
                OnPropertyChanged("StrokeWidth");
            }
        }

        private Color fill = Colors.Purple;

        public Color Fill
        {
            get { return fill; }
            set
            {
                fill = value;
                OnPropertyChanged("Fill");
            }
        }

        private Brush fillBrush;
        /// <summary>
        /// Returns a new SolidColorBrush of Fill on each read until a brush is assigned; after that
        /// it returns the same assigned instance.
        /// </summary>
        public Brush FillBrush
        {
            get
            {
                if (fillBrush == null)
                    return new SolidColorBrush(Fill);

                return fillBrush;
            }
            set
            {
                fillBrush = value;
                OnPropertyChanged("FillBrush");
            }
        }

        #region ApplyStyle

        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            double newStrokeWidth = strokeWidth;
            var newColor = Color;
            var newFillBrush = FillBrush;

            // Opacity is written onto the brush itself, so an assigned FillBrush keeps the last
            // value set here.
            newFillBrush.Opacity = 0.3;

            if (graphic != null && graphic.Selected)
            {
                newStrokeWidth += 0.5;
                newColor = Colors.Red;

                newFillBrush.Opacity = 0.8;
            }

            // Checked after selection so that hidden textures win: the opacity ends at 0 even for
            // a selected graphic. Surface must be set before this runs, because it is read without
            // a null check.
            if (!this.Surface.MaterialStyleSettings.TextureVisible)
            {
                newFillBrush.Opacity = 0;
            }

            var colorSetter = new Setter(Shape.StrokeProperty, new SolidColorBrush(newColor));
            existingStyle.Setters.Add(colorSetter);

            var strokeWidthSetter = new Setter(Shape.StrokeThicknessProperty, newStrokeWidth);
            existingStyle.Setters.Add(strokeWidthSetter);

            var fillSetter = new Setter(Shape.FillProperty, newFillBrush);
            existingStyle.Setters.Add(fillSetter);
        }
        #endregion
    }
}
