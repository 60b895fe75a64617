/*
 * Base for point figures. It holds logical coordinates and exposes X and Y with change
 * notification. It hit-tests a square around the point and draws its shape centred on the physical
 * position.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    public abstract class GraphicsPoint : GraphicsCoordinatesShape<Shape>, IPoint
    {
        public override void OnCoordinatesChanged(ISurface surface)
        {
            base.OnCoordinatesChanged(surface);
            // X and Y are derived from Coordinates, so a coordinates change must announce both for
            // bound views.
            OnPropertyChanged("X");
            OnPropertyChanged("Y");
        }

        public virtual double X
        {
            get
            {
                return Coordinates.X;
            }
            set
            {
                // Point is a struct, so the whole Coordinates value is reassigned rather than
                // changed in place.
                Coordinates = Coordinates.SetX(value);
                OnPropertyChanged("X");
            }
        }

        public String ToolTipText()
        {            
            return String.Empty;
        }

        public virtual double Y
        {
            get
            {
                return Coordinates.Y;
            }
            set
            {
                Coordinates = Coordinates.SetY(value);
                OnPropertyChanged("Y");
            }
        }

        protected override int DefaultZOrder()
        {
            return (int)ZOrder.Points;
        }

        public override IGraphics HitTest(Point point)
        {
            if (Shape != null && !Shape.IsHitTestVisible)
                return null;

            // Half the drawn shape's width, turned into logical units, widens the cursor
            // tolerance. With a total of 5 at (100,100), the hit square spans 95 to 105 on each
            // axis.
            double tolerance = CursorTolerance + ToLogical(PointSize);
            if (point.X >= Coordinates.X - tolerance && point.X <= Coordinates.X + tolerance
                && point.Y >= Coordinates.Y - tolerance && point.Y <= Coordinates.Y + tolerance)
            {
                return this;
            }

            return null;
        }

        protected override Shape CreateShape()
        {
            // The colours follow Selected as it stands when the shape is created.
            if (Selected)
            {
                return Factory.CreatePointShape(Colors.Red, Colors.Black);
            }
            else
            {
                return Factory.CreatePointShape();
            }
        }

        private double PointSize
        {
            get
            {
                return Shape.ActualWidth / 2.0;
            }
        }

        public override void UpdateVisual()
        {
            Shape.CenterAt(ToPhysical(Coordinates));
        }
    }
}
