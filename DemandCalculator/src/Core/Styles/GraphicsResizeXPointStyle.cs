/*
 * Shape style for a resize handle: a yellow square of side Size (default 10), slightly enlarged
 * and given a 0.9-opacity fill when its graphic is selected.
 */
namespace DemandCalculator.Core.Styles
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Description of GraphicsResizeXPointStyle.
    /// </summary>
    public class GraphicsResizeXPointStyle : GraphicsShapeStyle
    {
        private double size = 10;
        private Color fill = Colors.Yellow;

        public override Color Fill
        {
            get { return fill; }
            set
            {
                fill = value;
                OnPropertyChanged("Fill");
            }
        }

        public double Size
        {
            get { return size; }
            set
            {
                size = value;
                OnPropertyChanged("Size");
            }
        }

        #region ApplyStyle
        protected override void ApplyToWPFStyle(System.Windows.Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            double newSize = Size;
            // When no FillBrush was assigned, the getter builds a new brush from Fill, so the
            // opacity change below affects only this call's brush; an assigned FillBrush is
            // modified in place.
            Brush fillBrush = FillBrush;

            // Example: selected gives width and height of 10.5; a null graphic stays at Size.
            if (graphic != null && graphic.Selected)
            {
                newSize += 0.5;
                fillBrush.Opacity = 0.9;
            }

            existingStyle.Setters.Add(new Setter(Image.WidthProperty, newSize));
            existingStyle.Setters.Add(new Setter(Image.HeightProperty, newSize));
            existingStyle.Setters.Add(new Setter(Shape.FillProperty, fillBrush));
        }
        #endregion
    }
}
