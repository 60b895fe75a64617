/*
 * The Y counterpart of the X resize handle. It sits at the midpoint of its two dependency points
 * and sets both to one Y, after an optional ValidateResizeY adjustment.
 */
using System.Windows;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    public class GraphicsResizeYPoint : GraphicsPoint, IResizableY
    {
        protected override Shape CreateShape()
        {
            return Factory.CreateResizePointShape();
        }

        public override void Recalculate()
        {
            // Midpoint of Point(0) and Point(1): (0,4) and (10,4) give (5,4).
            Coordinates = new Point((Point(0).X + Point(1).X) / 2, (Point(0).Y + Point(1).Y) / 2);
        }

        public override IGraphics HitTest(Point point)
        {
            if (Shape != null && !Shape.IsHitTestVisible)
                return null;

            double tolerance = CursorTolerance + ToLogical(PointSize);

            if (point.X >= Coordinates.X - tolerance && point.X <= Coordinates.X + tolerance
                && point.Y >= Coordinates.Y - tolerance && point.Y <= Coordinates.Y + tolerance)
            {
                return this;
            }

            return null;
        }

        public double PointSize
        {
            get
            {
                return Shape.ActualWidth / 2.0;
            }
        }

        public void ResizeY(double y)
        {
            // Skips validation and redraw when the requested Y equals the first point's current Y.
            // Dependencies[0] and [1] must be GraphicsFixedPoint, or the casts yield null.
            if (y != (Dependencies[0] as GraphicsFixedPoint).Y)
            {
                OnValidateResizeY(ref y);

                (Dependencies[0] as GraphicsFixedPoint).Y = y;
                (Dependencies[1] as GraphicsFixedPoint).Y = y;

                UpdateVisual();
            }
        }

        public void ResizeYWithoutAdjustments(double y)
        {
            (Dependencies[0] as GraphicsFixedPoint).Y = y;
            (Dependencies[1] as GraphicsFixedPoint).Y = y;

            UpdateVisual();
        }

        public event ResizeYValidationEventHandler ValidateResizeY;

        void OnValidateResizeY(ref double y)
        {
            if (ValidateResizeY != null)
            {
                // Only Y is proposed and only NewValue.Y is read back; the old value is the first
                // dependency's position.
                var new_ = new Point(0, y);

                var coord = (Dependencies[0] as GraphicsFixedPoint).Coordinates;
                var e = new ResizeValidationEventArgs(new_, coord);

                ValidateResizeY(this, e);
                y = e.NewValue.Y;
            }
        }

        /// <summary>
        /// Sets X on both points with no validation, just like the X handle's unadjusted resize.
        /// </summary>
        public void ResizeXWithoutAdjustments(double x)
        {
            (Dependencies[0] as GraphicsFixedPoint).X = x;
            (Dependencies[1] as GraphicsFixedPoint).X = x;

            UpdateVisual();
        }
    }
}
