using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Background grid over the visible area. The spacing is the smallest power of ten that keeps
    /// the lines at least 10 pixels apart, so it follows the zoom.
    /// </summary>
    public class CartesianGrid : GraphicsShape<Path>
    {
        protected override int DefaultZOrder()
        {
            return (int)ZOrder.Grid;
        }

        protected override Path CreateShape()
        {
            return new Path
            {
                Stroke = new SolidColorBrush(Color.FromRgb(225, 225, 225)),
                StrokeThickness = 0.5,
                IsHitTestVisible = false
            };
        }

        /// <summary>
        /// The grid is never hit.
        /// </summary>
        public override IGraphics HitTest(Point point)
        {
            return null;
        }

        public override void UpdateVisual()
        {
            CoordinateSystem cs = Surface.CoordinateSystem;
            double step = System.Math.Pow(10, System.Math.Ceiling(System.Math.Log10(cs.ToLogical(10))));
            var geometry = new GeometryGroup();

            for (double x = System.Math.Ceiling(cs.MinimalVisibleX / step) * step; x <= cs.MaximalVisibleX; x += step)
                geometry.Children.Add(new LineGeometry(ToPhysical(new Point(x, cs.MinimalVisibleY)), ToPhysical(new Point(x, cs.MaximalVisibleY))));

            for (double y = System.Math.Ceiling(cs.MinimalVisibleY / step) * step; y <= cs.MaximalVisibleY; y += step)
                geometry.Children.Add(new LineGeometry(ToPhysical(new Point(cs.MinimalVisibleX, y)), ToPhysical(new Point(cs.MaximalVisibleX, y))));

            Shape.Data = geometry;
        }
    }
}
