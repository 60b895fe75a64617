/*
 * Draws a filled black polygon through the points this figure depends on, and moves it by shifting
 * those points. MoveToCore takes the offset from Point(0) to the target and applies it to each
 * GraphicsFixedPoint dependency. UpdateVisual then rebuilds the polygon from Points in physical
 * coordinates.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Wskaźnik pozycjonowania
    /// </summary>
    public class GraphicsCross : GraphicsShape<Polygon>, IMovable
    {
        protected override int DefaultZOrder()
        {
            // Z-order 300 puts the cross above sheets (200) and segment details (210).
            return 300;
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
        protected override Polygon CreateShape()
        {
            Polygon p = Factory.CreatePolygonShape();
            p.Fill = new SolidColorBrush(Colors.Black);
            p.Stroke = new SolidColorBrush(Colors.Black);
            p.StrokeThickness = 1;
            return p;
        }

        public override void MoveToCore(Point position)
        {
            Point delta = position.Minus(Coordinates);

            // Only GraphicsFixedPoint dependencies are shifted; dependencies of any other type
            // keep their place.
            foreach (IGraphics dep in Dependencies)
                if (dep is GraphicsFixedPoint)
                    (dep as GraphicsFixedPoint).MoveTo(((dep as IPoint).Coordinates).Plus(delta));

            UpdateVisual();
        }

        public override void UpdateVisual()
        {
            // With no dependencies it returns at once and leaves the shape's previous points
            // untouched.
            if (Dependencies.Count == 0) return;
            this.Coordinates = Point(0);

            List<Point> points = new List<Point>();

            // Figura przenosi się poprzez przemieszczenie punktów, od których zależy
            foreach (IPoint p in Points)
            {
                points.Add(p.Coordinates);
            }

            Shape.Points = Surface.CoordinateSystem.ToPhysical(points).ToPointCollection();
        }
    }
}
