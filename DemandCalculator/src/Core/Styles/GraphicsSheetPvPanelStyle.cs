/*
 * Builds the WPF style for PV panel graphics. ApplyToWPFStyle lets the base line style add its
 * setters, then appends setters for stroke colour, stroke thickness and fill. SheetBrush supplies
 * a plain black fill. Its opacity is then set from the selection state and the surface-wide
 * texture switch, and a selected graphic also gets a thicker red outline.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using Zalrator.BLL.DCalc.Enumeration;

namespace DemandCalculator.Core.Styles
{
    public class GraphicsSheetPvPanelStyle : GraphicsLineStyle
    {
        Color color = Colors.Black;
        double strokeWidth = 0.6;
        Color fill = Colors.Black;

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
            // This local fillBrush shadows the field of the same name, so building the black brush
            // here leaves the FillBrush property untouched; every call returns a new brush,
            // whatever the arguments.
            SolidColorBrush fillBrush = new SolidColorBrush();
            fillBrush.Color = Colors.Black;
            return fillBrush;
        }

        protected override void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            base.ApplyToWPFStyle(existingStyle, graphic);

            GraphicsPvPanel gDiamondTile = graphic as GraphicsPvPanel;
            // Any graphic that is not a GraphicsPvPanel keeps only the setters the base style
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

            if (graphic != null && graphic.Selected)
            {
                // With the default width of 0.6, a selected panel is outlined at 1.1.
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
