/*
 * Builds the WPF style for sheet insulation roll graphics. ApplyToWPFStyle lets the base line
 * style add its setters, then appends setters for stroke colour, stroke thickness and fill. The
 * fill is a fixed solid colour from SheetBrush, and its opacity is set from the selection state
 * and the surface-wide texture switch. A selected graphic also gets a thicker red outline.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using Zalrator.BLL.DCalc.Enumeration;

namespace DemandCalculator.Core.Styles
{
    public class GraphicsSheetInsulationRollStyle : GraphicsLineStyle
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

        /// <summary>
        /// Returns a new solid brush of one fixed ARGB colour on every call, whatever the
        /// arguments, so each style application gets its own brush whose opacity can be changed
        /// freely.
        /// </summary>
        private Brush SheetBrush(string className, int xAlternate, List<double> yRows, double xSize, double ySize)
        {
            return new SolidColorBrush() { Color = Color.FromArgb(255, 92, 102, 99) };
        }

        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            GraphicsSheetInsulationRoll gDiamondTile = graphic as GraphicsSheetInsulationRoll;
            // Any graphic that is not a GraphicsSheetInsulationRoll keeps only the setters the
            // base style added.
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
                // With the default width of 0.6, a selected roll is outlined at 1.1.
                tmpStrokeWidth += 0.5;
                tmpColor = Colors.Red;
                brush.Opacity = 0.9;
            }

            if (!Surface.MaterialStyleSettings.TextureVisible)
            {
                brush.Opacity = 0;
            }

            // The stroke stays visible when the fill is hidden, because only the fill brush's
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
