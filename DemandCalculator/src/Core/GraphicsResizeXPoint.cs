/*
 * A resize handle kept at the midpoint of its two dependency points. Resizing sets both points to
 * the same X, after an optional ValidateResizeX adjustment that ResizeXWithoutAdjustments skips.
 */
using System;
using System.Windows;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    public class GraphicsResizeXPoint : GraphicsPoint, IResizableX
    {
        protected override Shape CreateShape()
        {
            return Factory.CreateResizePointShape();
        }

        public override void Recalculate()
        {
            // Midpoint of Point(0) and Point(1): (0,0) and (0,10) give (0,5).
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

        /// <summary>
        /// Dependencies[0] and [1] must be GraphicsFixedPoint; any other type yields null from the
        /// cast, and the assignment throws.
        /// </summary>
        public void ResizeX(double x)
        {
            // Both points receive the validated value, which a handler may have changed.
            OnValidateResizeX(ref x);

            (Dependencies[0] as GraphicsFixedPoint).X = x;
            (Dependencies[1] as GraphicsFixedPoint).X = x;

            UpdateVisual();
        }

        public void ResizeXWithoutAdjustments(double x)
        {
            (Dependencies[0] as GraphicsFixedPoint).X = x;
            (Dependencies[1] as GraphicsFixedPoint).X = x;

            UpdateVisual();
        }

        public event ResizeXValidationEventHandler ValidateResizeX;

        void OnValidateResizeX(ref double x)
        {
            if (ValidateResizeX != null)
            {
                // Only X matters here: the proposed point carries Y 0, and only NewValue.X is read
                // back.
                var new_ = new Point(x, 0);

                // Handlers get the first dependency's full position as the old value.
                var coord = (Dependencies[0] as GraphicsFixedPoint).Coordinates;
                var e = new ResizeValidationEventArgs(new_, coord);

                ValidateResizeX(this, e);
                x = e.NewValue.X;
            }
        }
    }

    /// <summary>
    /// Proposed and current points for a resize; handlers overwrite NewValue to adjust it.
    /// </summary>
    public class ResizeValidationEventArgs : EventArgs
    {
        public Point NewValue { get; set; }

        public Point OldValue { get; set; }

        public ResizeValidationEventArgs(Point newValue, Point oldValue)
        {
            this.NewValue = newValue;
            this.OldValue = oldValue;
        }
    }
}
