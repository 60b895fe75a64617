/*
 * Turns a GraphicsSheetSteelTile graphic into WPF style setters for stroke colour, stroke
 * thickness and fill. ApplyToWPFStyle first lets the base style add its setters, then reads the
 * tile's size and row positions from its ReqUsage data and asks SheetBrush for a fill. For one
 * result class name that fill is a vertical gradient with a band of stops at each row; for any
 * other name it is FillBrush. Selection and the surface's texture setting then adjust the
 * thickness, colour and fill opacity before the setters are added.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Zalrator.BLL.DCalc.Enumeration;

namespace DemandCalculator.Core.Styles
{
    public class GraphicsSheetSteelTileStyle : GraphicsLineStyle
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
        /// Default fill colour, used only while FillBrush has not been assigned.
        /// </summary>
        private Color fill = Color.FromArgb(255, 209, 74, 43);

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
                // Without an assigned brush, each read returns a new SolidColorBrush, so a later
                // Opacity change touches only that copy. An assigned brush is returned as the same
                // instance every time.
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

        private Brush SheetBrush(string className, int xAlternate, System.Collections.Generic.List<double> yRows, double xSize, double ySize, double yStart)
        {

            // Matched by exact string comparison with the result class name; any other name, or
            // null, gets FillBrush.
            if (className == @"Zalrator.BLL.DCalc.Enumeration.RqItemSheetT")
            {

                LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
                // The gradient runs top to bottom within the shape's own bounding box, so offsets
                // are fractions of its height.
                linearGradientBrush.StartPoint = new System.Windows.Point(0.5, 0);
                linearGradientBrush.EndPoint = new System.Windows.Point(0.5, 1);
                linearGradientBrush.MappingMode = BrushMappingMode.RelativeToBoundingBox;
                linearGradientBrush.SpreadMethod = GradientSpreadMethod.Pad;

                Color C1 = Color.FromArgb(255, 241, 38, 38); //rib
                Color C2 = Color.FromArgb(255, 152, 20, 20); //min
                Color C3 = Color.FromArgb(255, 220, 29, 29); //avg

                int count = yRows.Count;
                // For a row at y the base offset is o = (ySize − y + yStart) / ySize, and three
                // stops go at 0.975·o, o and 1.025·o. With ySize=1000, yStart=0 and rows 200 and
                // 600, the stops fall at 0.78, 0.8 and 0.82, then 0.39, 0.4 and 0.41, after a
                // first stop at 0.975. With no rows, only that first stop is added.
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = C1, Offset = (ySize + yStart) / ySize - ((ySize + yStart) / ySize) * 0.025 });

                for (int i = 0; i < count; i++)
                {
                    linearGradientBrush.GradientStops.Add(new GradientStop() { Color = C1, Offset = (ySize - yRows[i] + yStart) / ySize - ((ySize - yRows[i] + yStart) / ySize) * 0.025 });
                    linearGradientBrush.GradientStops.Add(new GradientStop() { Color = C2, Offset = (ySize - yRows[i] + yStart) / ySize });
                    linearGradientBrush.GradientStops.Add(new GradientStop() { Color = C3, Offset = (ySize - yRows[i] + yStart) / ySize + ((ySize - yRows[i] + yStart) / ySize * 0.025) });
                }

                return linearGradientBrush;

            }

            return FillBrush;
        }
        #endregion

        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);
            var gt = graphic as GraphicsSheetSteelTile;

            if (gt == null)
                return;

            double xsize = gt.XSize;
            double ysize = gt.YSize;

            // The graphic's Data must be a ReqUsage here; its PositionY and YAlternateRows feed
            // the gradient offsets.
            double yPosition = (gt.Data as Zalrator.BLL.DCalc.Model.ReqUsage).PositionY;
            System.Collections.Generic.List<double> yAlternateRows = (gt.Data as Zalrator.BLL.DCalc.Model.ReqUsage).YAlternateRows;

            double sw = strokeWidth;
            var color = Color;

            var brush = SheetBrush(gt.ResultClassName, gt.XAlternates, yAlternateRows, xsize, ysize, yPosition);
            // Opacity is set on whatever brush SheetBrush returned, so when FillBrush was
            // assigned, that shared brush itself is changed.
            brush.Opacity = 0.6;

            // A selected graphic gets a stroke 0.5 thicker, a red stroke colour and a more opaque
            // fill.
            if (graphic != null && graphic.Selected)
            {
                sw = (sw + 0.5);
                color = Colors.Red;
                brush.Opacity = 0.9;
            }

            // Runs after the selection branch, so hidden textures win and the fill becomes fully
            // transparent even when the graphic is selected. Surface must be set before this style
            // is applied.
            if (!Surface.MaterialStyleSettings.TextureVisible)
            {
                brush.Opacity = 0;
            }

            // These setters are appended after those of the base style, and each call builds a new
            // stroke brush.
            var stroke = new Setter(Shape.StrokeProperty, new SolidColorBrush(color));
            existingStyle.Setters.Add(stroke);
            var strokeThickness = new Setter(Shape.StrokeThicknessProperty, sw);
            existingStyle.Setters.Add(strokeThickness);
            var fillStyle = new Setter(Shape.FillProperty, brush);
            existingStyle.Setters.Add(fillStyle);
        }

    }
}
