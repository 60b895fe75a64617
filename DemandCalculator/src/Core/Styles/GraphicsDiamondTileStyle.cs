/*
 * Builds the WPF style for diamond-tile graphics. ApplyToWPFStyle first lets the base line style
 * add its setters, then appends setters for stroke colour, stroke thickness and fill. The fill
 * comes from FillBrush, which is either an assigned brush or a new solid brush of Fill. Its
 * opacity is then set from the selection state and the surface-wide texture switch, and a selected
 * graphic also gets a thicker red outline.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using Zalrator.BLL.DCalc.Enumeration;

namespace DemandCalculator.Core.Styles
{
    public class GraphicsDiamondTileStyle : GraphicsLineStyle
    {
        Color color = Colors.Black;
        double strokeWidth = 0.6;
        Color fill = Color.FromArgb(255, 121, 85, 72);

        /// <summary>
        /// Optional brush that overrides Fill; while it is null, FillBrush builds a solid brush
        /// from Fill.
        /// </summary>
        Brush fillBrush;

        /// <summary>
        /// Each of these setters raises the change notification on every assignment, with no check
        /// for an unchanged value.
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
                // With no assigned brush, every read returns a new SolidColorBrush, so a caller
                // can change its opacity without affecting later reads.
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
        /// Ignores all of its arguments and returns FillBrush; when a brush has been assigned to
        /// FillBrush, the opacity writes in ApplyToWPFStyle change that stored instance itself.
        /// </summary>
        private Brush SheetBrush(string className, int xAlternate, List<double> yRows, double xSize, double ySize)
        {
            return FillBrush;
        }

        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            GraphicsDiamondTile gDiamondTile = graphic as GraphicsDiamondTile;
            // Any graphic that is not a GraphicsDiamondTile keeps only the setters the base style
            // added.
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

            if(graphic != null && graphic.Selected)
            {
                // With the default width of 0.6, a selected tile gets a 1.1 outline.
                tmpStrokeWidth += 0.5;
                tmpColor = Colors.Red;
                brush.Opacity = 0.9;
            }

            if (!Surface.MaterialStyleSettings.TextureVisible)
            {
                brush.Opacity = 0;
            }

            // The outline uses tmpColor, so it stays drawn even when the fill opacity has been set
            // to 0.
            Setter strokeStyle = new Setter(Shape.StrokeProperty, new SolidColorBrush(tmpColor));
            existingStyle.Setters.Add(strokeStyle);
            Setter thickness = new Setter(Shape.StrokeThicknessProperty, tmpStrokeWidth);
            existingStyle.Setters.Add(thickness);
            Setter fill = new Setter(Shape.FillProperty, brush);
            existingStyle.Setters.Add(fill);
        }
    }
}
