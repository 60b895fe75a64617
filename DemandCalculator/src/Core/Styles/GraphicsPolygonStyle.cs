/*
 * Line style for polygons that keeps the base stroke setters and adds its own thickness: 1, or 3
 * when selected. Only for graphics whose Data is a DmdShape does it also add a fill, chosen by
 * whether the shape is a contour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using System.Windows.Threading;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalculator.Core.Styles
{
    /// <summary>
    /// Description of GraphicsPolygonStyle.
    /// </summary>
    public class GraphicsPolygonStyle : GraphicsLineStyle
    {
        /// <summary>
        /// Shadows the base field. The base ApplyToWPFStyle still reads its own strokeWidth, so
        /// changing this property affects only the thickness setter added here.
        /// </summary>
        private double strokeWidth = 1;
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
        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            double newStrokeWidth = strokeWidth;
            var newColor = Color;

            if (graphic != null && graphic.Selected)
            {
                newStrokeWidth += 2;
            }

            Setter colorSetter0 = null;

            // Graphics with null Data, or Data of another type, get no fill setter from this
            // method.
            if (graphic != null && graphic.Data != null)
            {
                if (graphic.Data is DmdShape)
                {
                    var sh = graphic.Data as DmdShape;

                    // Contour shapes get the first colour at half opacity; other shapes get the
                    // second colour fully opaque.
                    if (sh.IsContour)
                    {
                        var scb = new SolidColorBrush(Color.FromArgb(255, 255, 215, 129));
                        scb.Opacity = 0.5;
                        colorSetter0 = new Setter(Shape.FillProperty, scb);
                    }
                    else
                    {
                        var scb = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
                        scb.Opacity = 1;
                        colorSetter0 = new Setter(Shape.FillProperty, scb);

                    }
                    existingStyle.Setters.Add(colorSetter0);
                }

            }
            var strokeWidthSetter = new Setter(Shape.StrokeThicknessProperty, newStrokeWidth);
            existingStyle.Setters.Add(strokeWidthSetter);
        }
        #endregion
    }
}
