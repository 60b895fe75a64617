/*
 * Turns a GraphicsSheetTile graphic into WPF setters for stroke colour, stroke thickness and fill,
 * in the same steps as the steel tile style. The fill comes from SheetBrush, which returns a fixed
 * horizontal gradient for one result class name and FillBrush for any other. Selection thickens
 * the stroke, turns it red and raises the fill opacity, and a hidden texture setting makes the
 * fill transparent.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Zalrator.BLL.DCalc.Enumeration;

namespace DemandCalculator.Core.Styles
{
    public class GraphicsTileStyle : GraphicsLineStyle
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

        /// <summary>
        /// Yellow default, used only while no FillBrush has been assigned.
        /// </summary>
        private Color fill = Colors.Yellow;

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

        public Brush FillBrush
        {
            get
            {
                // With no assigned brush, each read gives a new SolidColorBrush. An assigned brush
                // is shared, and ApplyToWPFStyle later changes its Opacity.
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

        #region Sheet Brush

        private Brush SheetBrush(string className, int xAlternate, System.Collections.Generic.List<double> yRows, double xSize, double ySize)
        {
            // Only this exact class name gets the gradient; null or any other name falls back to
            // FillBrush.
            if (className == @"Zalrator.BLL.DCalc.Enumeration.RqItemTile")
            {
                LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
                // The gradient runs left to right across the shape's bounding box.
                linearGradientBrush.StartPoint = new System.Windows.Point(0, 0.5);
                linearGradientBrush.EndPoint = new System.Windows.Point(1, 0.5);
                linearGradientBrush.MappingMode = BrushMappingMode.RelativeToBoundingBox;
                linearGradientBrush.SpreadMethod = GradientSpreadMethod.Pad;

                Color C1 = Color.FromArgb(255, 93, 44, 44); //min
                Color C2 = Color.FromArgb(255, 136, 63, 63); //idx
                Color C3 = Color.FromArgb(255, 55, 26, 26); //avg
                Color C4 = Color.FromArgb(255, 50, 27, 27); //max

                // Stops sit at fixed fractions of the width. Because the brush pads, the colour
                // left of 0.378 is C1; it then blends through C2 at 0.562 and C3 at 0.789 to C4 at
                // the right edge.
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = C1, Offset = 0.378 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = C2, Offset = 0.562 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = C3, Offset = 0.789 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = C4, Offset = 1 });

                return linearGradientBrush;
            }

            return FillBrush;
        }
        #endregion


        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);
            // A graphic of any other type leaves only the base setters in the style.
            var gt = graphic as GraphicsSheetTile;

            if (gt == null)
                return;

            double xsize = gt.XSize;
            double ysize = gt.YSize;

            double sw = strokeWidth;
            var color = Color;

            var brush = SheetBrush(gt.ResultClassName, gt.XAlternates, gt.YRows, xsize, ysize);
            // Opacity starts at 0.6, rises to 0.9 for a selected graphic and drops to 0 when
            // textures are hidden; the later check wins.
            brush.Opacity = 0.6;

            if (graphic != null && graphic.Selected)
            {
                sw = (sw + 0.5);
                color = Colors.Red;
                brush.Opacity = 0.9;
            }

            // Surface must be assigned before this style is applied.
            if (!Surface.MaterialStyleSettings.TextureVisible)
            {
                brush.Opacity = 0;
            }

            // The stroke brush uses the colour after any switch to red, and the thickness uses the
            // field plus any selection increase.
            var stroke = new Setter(Shape.StrokeProperty, new SolidColorBrush(color));
            existingStyle.Setters.Add(stroke);
            var strokeThickness = new Setter(Shape.StrokeThicknessProperty, sw);
            existingStyle.Setters.Add(strokeThickness);
            var fillStyle = new Setter(Shape.FillProperty, brush);
            existingStyle.Setters.Add(fillStyle);
        }
    }
}
