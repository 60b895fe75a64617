/*
 * Line style that adds a fill taken from FillBrush, black by default; subclasses change the colour
 * by overriding Fill.
 */
namespace DemandCalculator.Core.Styles
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Widok graficzny wielokąta.
    /// </summary>
    public class GraphicsShapeStyle : GraphicsLineStyle
    {
        Color fill = Colors.Black;
        public virtual Color Fill
        {
            get { return fill; }
            set
            {
                fill = value;
                OnPropertyChanged("Fill");
            }
        }

        Brush fillBrush;
        /// <summary>
        /// Until a brush is assigned, each read builds a new SolidColorBrush from the virtual Fill,
        /// so a subclass Fill override colours it.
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

            var newFillBrush = FillBrush;

            // Selection drops the fill opacity to 0.2; otherwise the brush keeps its current
            // opacity, which is 1 for a freshly built brush.
            if (graphic != null && graphic.Selected)
            {
                newFillBrush.Opacity = 0.2;
            }
            var fillSetter = new Setter(Shape.FillProperty, newFillBrush);
            existingStyle.Setters.Add(fillSetter);
        }
        #endregion
    }
}
