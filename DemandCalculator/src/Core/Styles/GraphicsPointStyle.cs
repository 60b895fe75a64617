/*
 * Shape style for points that sets width and height both to Size, default 10, which gives a square
 * element.
 */
namespace DemandCalculator.Core.Styles
{
    /// <summary>
    /// Widok graficzny punktu.
    /// </summary>
    public class GraphicsPointStyle : GraphicsShapeStyle
    {
        private double size = 10;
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

            // Selection enlarges the point by 20, so the default 10 becomes 30; a null graphic
            // stays at Size.
            if (graphic != null && graphic.Selected)
                newSize += 20;

            existingStyle.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Image.WidthProperty, newSize));
            existingStyle.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Image.HeightProperty, newSize));
        }
        #endregion
    }
}
