/*
 * Builds the WPF style for trapezoidal steel sheet graphics. ApplyToWPFStyle reads the roofing
 * plane and the assembly pattern from the graphic's ReqUsage data and passes both to SheetBrush.
 * For ReqSheetP results, SheetBrush draws repeated stripe bands along the chosen direction, using
 * a second colour pair for the partial-cover patterns. Any other result gets FillBrush. The fill
 * opacity and the outline are then set from the selection state and the surface-wide texture
 * switch.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalculator.Core.Styles
{
    public class GraphicsSheetSteelTrapezStyle : GraphicsLineStyle
    {
        Color color = Colors.Black;
        double strokeWidth = 0.6;
        Color fill = Colors.Gray;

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

        /// <summary>
        /// Only className, xAlternate, vertical and doubleSideMounting shape the result; yRows and
        /// the sizes are not read.
        /// </summary>
        private Brush SheetBrush(string className, int xAlternate, List<double> yRows, double xSize, double ySize, bool vertical, bool doubleSideMounting)
        {
            if (className == ReqUsage.C.ReqSheetP)
            {
                LinearGradientBrush fillInternal = new LinearGradientBrush();
                // For a vertical plane the gradient runs left to right across the shape's bounds,
                // giving vertical stripes; otherwise it runs top to bottom.
                if (vertical)
                {
                    fillInternal.StartPoint = new Point(0, 0.5);
                    fillInternal.EndPoint = new Point(1, 0.5);
                }
                else
                {
                    fillInternal.StartPoint = new Point(0.5, 0);
                    fillInternal.EndPoint = new Point(0.5, 1);
                }
                fillInternal.MappingMode = BrushMappingMode.RelativeToBoundingBox;
                fillInternal.SpreadMethod = GradientSpreadMethod.Pad;
                // Each of the xAlternate bands takes an equal share of the 0 to 1 range; for
                // example, 5 bands are 0.2 wide each. With an xAlternate of 0 or less the loop
                // adds no stops.
                double brushWidth = 1.0 / xAlternate;

                Color colorDark = Color.FromArgb(255, 92, 86, 86);
                Color colorLight = Color.FromArgb(255, 133, 116, 116);
                // The four partial patterns checked in ApplyToWPFStyle switch to this second pair
                // of ARGB colours; every other pattern keeps the first pair.
                if (doubleSideMounting)
                {
                    colorDark = Color.FromArgb(255, 92, 86, 125);
                    colorLight = Color.FromArgb(255, 92, 120, 125);
                }
                        
                // Each band adds six stops at fixed fractions of its width. With xAlternate 2, the
                // first band gets stops at 0.0835, 0.152, 0.1705, 0.3695, 0.4 and 0.4765, and the
                // second band repeats them shifted by 0.5.
                for (int i = 0; i < xAlternate; i++)
                {
                    GradientStop st1 = new GradientStop();
                    st1.Color = colorLight;
                    st1.Offset = brushWidth * i + brushWidth * 0.167;
                    fillInternal.GradientStops.Add(st1);

                    GradientStop st2 = new GradientStop();
                    st2.Color = colorDark;
                    st2.Offset = brushWidth * i + brushWidth * 0.304;
                    fillInternal.GradientStops.Add(st2);

                    GradientStop st3 = new GradientStop();
                    st3.Color = colorLight;
                    st3.Offset = brushWidth * i + brushWidth * 0.739;
                    fillInternal.GradientStops.Add(st3);

                    GradientStop st4 = new GradientStop();
                    st4.Color = colorDark;
                    st4.Offset = brushWidth * i + brushWidth * 0.800;
                    fillInternal.GradientStops.Add(st4);

                    // WPF orders gradient stops by Offset rather than by insertion order, so this
                    // stop at 0.341 sits between the stops at 0.304 and 0.739.
                    GradientStop st5 = new GradientStop();
                    st5.Color = colorLight;
                    st5.Offset = brushWidth * i + brushWidth * 0.341;
                    fillInternal.GradientStops.Add(st5);

                    GradientStop st6 = new GradientStop();
                    st6.Color = colorLight;
                    st6.Offset = brushWidth * i + brushWidth * 0.953;
                    fillInternal.GradientStops.Add(st6);
                }
                return fillInternal;
            }
            // Other results get the plain fill; when a brush has been assigned to FillBrush, the
            // opacity writes below change that stored brush.
            return FillBrush;
        }

        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            GraphicsSheetSteelTrapez gDiamondTile = graphic as GraphicsSheetSteelTrapez;
            // Any graphic that is not a GraphicsSheetSteelTrapez keeps only the setters the base
            // style added.
            if (gDiamondTile == null)
                return;
            // These lines need Data to be a ReqUsage with an OutlineLayer; otherwise the cast
            // yields null and the member access throws.
            bool vertical = (gDiamondTile.Data as ReqUsage).OutlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlane.Vertical;
            var assemblyPattern = (gDiamondTile.Data as ReqUsage).OutlineLayer.AssemblyPattern;
            // Only the OnlyMiddle, OnlyLeftAndRight, OnlyLeft and OnlyRight patterns count as
            // double-side mounting; any other pattern gives false.
            bool doubleSideMounting = assemblyPattern == TrapezoidCoverPattern.OnlyMiddle ||
                assemblyPattern == TrapezoidCoverPattern.OnlyLeftAndRight ||
                assemblyPattern == TrapezoidCoverPattern.OnlyLeft ||
                assemblyPattern == TrapezoidCoverPattern.OnlyRight;
            double xSize = gDiamondTile.XSize;
            double ySize = gDiamondTile.YSize;

            double tmpStrokeWidth = strokeWidth;
            Color tmpColor = Color;
            Brush brush = SheetBrush(gDiamondTile.ResultClassName, gDiamondTile.XAlternates, gDiamondTile.YRows, xSize, ySize, vertical, doubleSideMounting);
            // Opacity is decided in this order: 0.6 by default, 0.9 when selected, and 0 when
            // textures are hidden, which overrides selection.
            brush.Opacity = 0.6;

            if (graphic != null && graphic.Selected)
            {
                // With the default width of 0.6, a selected sheet is outlined at 1.1.
                tmpStrokeWidth += 0.5;
                tmpColor = Colors.Red;
                brush.Opacity = 0.9;
            }

            if (!Surface.MaterialStyleSettings.TextureVisible)
            {
                brush.Opacity = 0;
            }

            // The outline stays visible when the fill is hidden, because only the fill brush's
            // opacity is set to 0.
            Setter strokeStyle = new Setter(Shape.StrokeProperty, new SolidColorBrush(tmpColor));
            existingStyle.Setters.Add(strokeStyle);
            Setter thickness = new Setter(Shape.StrokeThicknessProperty, tmpStrokeWidth);
            existingStyle.Setters.Add(thickness);
            Setter fill = new Setter(Shape.FillProperty, brush);
            existingStyle.Setters.Add(fill);
        }
    }
}
