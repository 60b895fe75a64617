/*
 * A movable polygon whose outline runs through all its dependency points, converted to physical
 * coordinates. Moving needs the document view model's permission and a ValidateMove pass. It then
 * shifts each GraphicsFreePoint dependency by the offset from Point(0) to the validated position.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    public class GraphicsPolygon : GraphicsShape<Polygon>, IMovable
    {
        protected override int DefaultZOrder()
        {
            return (int)ZOrder.Polygons;
        }    

        protected override Polygon CreateShape()
        {
            return Factory.CreatePolygonShape();
        }

        public override void UpdateVisual()
        {
            // Every dependency is used as a vertex, in list order.
            Shape.Points = Surface.CoordinateSystem.ToPhysical(this.Dependencies.ToPoints()).ToPointCollection();
        }

        public event MoveValidationEventHandler ValidateMove;

        void OnValidateMove(ref Point position)
        {
            if (ValidateMove != null)
            {
                var e = new MoveValidationEventArgs(position, this.Coordinates);
                ValidateMove(this, e);

                // Handlers may overwrite NewValue; the adjusted value replaces the requested
                // position.
                position = e.NewValue;
            }
        }
        
        public override void MoveToCore(Point position)
        {
            // When AllowMove refuses, nothing moves and the validation event is not raised.
            if(Surface.DemandDocumentViewModel.AllowMove(this))
            {
                OnValidateMove(ref position);

                int i = 0;

                Point delta = position.Minus(Coordinates);
                foreach (IGraphics dep in Dependencies)
                {
                    i++;

                    // Unlike sheets, polygons shift GraphicsFreePoint dependencies, not
                    // GraphicsFixedPoint ones.
                    if (dep is GraphicsFreePoint)
                        (dep as GraphicsFreePoint).MoveTo(((dep as IPoint).Coordinates).Plus(delta));
                }

                UpdateVisual();
            }
        }
        public Point Coordinates
        { 
            get
            {
                return Point(0);
            }
            set
            {
                // Koordynaty są ignorowane - bazujemy na punkcie będącym środkiem figury.
            }
        }
    }
}
