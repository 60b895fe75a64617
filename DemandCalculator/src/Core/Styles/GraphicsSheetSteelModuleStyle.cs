/*
 * Builds the WPF style for steel module sheet graphics. ApplyToWPFStyle passes the graphic's
 * result class name and alternation count to SheetBrush. For the matching class, SheetBrush
 * returns a horizontal striped gradient whose stop offsets add up to exactly 1, and for any other
 * class it returns FillBrush. The brush opacity and the outline are then set from the selection
 * state and the surface-wide texture switch.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using Zalrator.BLL.DCalc.Enumeration;

namespace DemandCalculator.Core.Styles
{
    public class GraphicsSheetSteelModuleStyle : GraphicsLineStyle
    {
        Color color = Colors.Black;
        double strokeWidth = 0.6;
        Color fill = Color.FromArgb(255, 209, 74, 43);

        /// <summary>
        /// Optional brush that overrides Fill; while it is null, FillBrush returns a new solid
        /// brush of Fill on each read.
        /// </summary>
        Brush fillBrush;

        /// <summary>
        /// The property setters raise the change notification on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        public override Color Color
        {
            get => color;
            set
            {
                color = value;
                OnPropertyChanged("Color");
            }
        }
        public override double StrokeWidth
        {
            get => strokeWidth;
            set
            {
                strokeWidth = value;
                OnPropertyChanged("StrokeWidth");
            }
        }
        public Color Fill
        {
            get => fill;
            set
            {
                fill = value;
                OnPropertyChanged("Fill");
            }
        }
        public Brush FillBrush
        {
            get
            {
                if (fillBrush == null)
                {
                    return new SolidColorBrush(Fill);
                }
                else
                    return fillBrush;
            }
            set
            {
                fillBrush = value;
                OnPropertyChanged("FillBrush");
            }
        }

        private Brush SheetBrush(string className, int xAlternate, List<double> yRows, double xSize, double ySize)
        {
            // Compared by full type name string, so only ResultClassName values equal to
            // ReqUsage.C.ReqSheetM get stripes.
            if (className == Zalrator.BLL.DCalc.Model.ReqUsage.C.ReqSheetM)
            {
                LinearGradientBrush fillInternal = new LinearGradientBrush();

                // The gradient always runs left to right across the shape's bounds, so the stripes
                // are vertical whatever the roofing plane.
                fillInternal.StartPoint = new Point(0, 0.5);
                fillInternal.EndPoint = new Point(1, 0.5);
                fillInternal.MappingMode = BrushMappingMode.RelativeToBoundingBox;
                fillInternal.SpreadMethod = GradientSpreadMethod.Pad;
                double offset = 0;
                // Each of the xAlternate modules takes an equal share of the 0 to 1 range, and the
                // stop widths below are percentages of that share.
                double brushWidth = 1.0 / xAlternate;

                Color wallpColorDark = Color.FromArgb(255, 133, 47, 47);
                Color wallpColorLight = Color.FromArgb(255, 73, 27, 27);
                int wallpColorWidthBasic = 10;
                int wallpColorWidth = wallpColorWidthBasic;
                Color wallpColor = wallpColorDark;

                // Each module adds one odd step and one even step, and one extra step closes the
                // pattern, so for example 2 modules give 5 stops.
                int count = (xAlternate * 2) + 1;

                for (int i = 0; i < count; i++)
                {
                    // The first and last steps are 10 percent wide, each odd step is 80 percent
                    // and each inner even step is 20 percent. Per module that sums to 100 percent,
                    // so the running offset ends at exactly 1.
                    if (i == 0 || i == count - 1)
                    {
                        wallpColorWidth = wallpColorWidthBasic;
                    }
                    else
                    {
                        if (i % 2 > 0)
                        {
                            wallpColorWidth = 80;
                        }
                        else
                        {
                            wallpColorWidth = 20;
                        }
                    }

                    // Odd steps take wallpColorLight and even steps take wallpColorDark, so the
                    // first and last stops always use wallpColorDark.
                    if (i % 2 > 0)
                    {
                        wallpColor = wallpColorLight;
                    }
                    else
                    {
                        wallpColor = wallpColorDark;
                    }

                    // Each stop is placed at the cumulative offset. With xAlternate 2 (brushWidth
                    // 0.5) the stops land at 0.05, 0.45, 0.55, 0.95 and 1.0.
                    offset += wallpColorWidth / 100.0 * brushWidth;

                    GradientStop st = new GradientStop();
                    st.Color = wallpColor;
                    st.Offset = offset;
                    fillInternal.GradientStops.Add(st);
                }

                return fillInternal;
            }
            // Any other class gets the plain fill; when a brush has been assigned to FillBrush,
            // the opacity writes below change that stored brush.
            return FillBrush;
        }

        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            GraphicsSheetSteelModule gDiamondTile = graphic as GraphicsSheetSteelModule;
            // Any graphic that is not a GraphicsSheetSteelModule keeps only the setters the base
            // style added.
            if (gDiamondTile == null)
                return;

            double xSize = gDiamondTile.XSize;
            double ySize = gDiamondTile.YSize;

            double tmpStrokeWidth = strokeWidth;
            Color tmpColor = Color;
            Brush brush = SheetBrush(gDiamondTile.ResultClassName, gDiamondTile.XAlternates, gDiamondTile.YRows, xSize, ySize);
            // Opacity is decided in this order: 0.6 by default, 0.9 when selected, and 0 when
            // textures are hidden, which overrides selection.
            brush.Opacity = 0.6;

            if (graphic != null && graphic.Selected)
            {
                // With the default width of 0.6, a selected module is outlined at 1.1.
                tmpStrokeWidth += 0.5;
                tmpColor = Colors.Red;
                brush.Opacity = 0.9;
            }

            if (!Surface.MaterialStyleSettings.TextureVisible)
            {
                brush.Opacity = 0;
            }

            // The stroke brush uses tmpColor, so selection shows as a red outline even when the
            // fill is hidden.
            Setter strokeStyle = new Setter(Shape.StrokeProperty, new SolidColorBrush(tmpColor));
            existingStyle.Setters.Add(strokeStyle);
            Setter thickness = new Setter(Shape.StrokeThicknessProperty, tmpStrokeWidth);
            existingStyle.Setters.Add(thickness);
            Setter fill = new Setter(Shape.FillProperty, brush);
            existingStyle.Setters.Add(fill);
        }
    }
}
