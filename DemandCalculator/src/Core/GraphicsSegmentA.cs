/*
 * A segment figure drawn as a quadrilateral extending sideways from the line between Point(0) and
 * Point(1), at Z-order 40, below sheets and details. Hit testing walks the visual tree under the
 * physical point.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Symbolizuje ogólnie segment "A"
    /// </summary>
    public class GraphicsSegmentA : GraphicsShape<Polygon>
    {
        protected override int DefaultZOrder()
        {
            return 40;
        }

        protected override Polygon CreateShape()
        {
            return Factory.CreateSegmentAShape();
        }

        public override IGraphics HitTest(Point point)
        {

            point = ToPhysical(point);
            Shape.TransformToVisual(FENRANIA.Common.RootWindow.RootVisual).Transform(point);

            // wyniki trafień rzutowane na <see cref="UIElement"/>
            List<UIElement> hitTestResults = new List<UIElement>() { };
            // Continue makes the walk collect every visual under the point rather than stopping at
            // the first.
            VisualTreeHelper.HitTest(Shape, null, hit =>
            {
                hitTestResults.Add((UIElement)hit.VisualHit);
                return HitTestResultBehavior.Continue;
            }, new PointHitTestParameters(point));

            // Returns this segment when any visual of its shape was hit, otherwise null.
            return hitTestResults.Any() ? this : null;
        }

        public override void UpdateVisual()
        {
            if (Dependencies.Count == 0) return;

            // Swapping and negating the edge direction gives a perpendicular: Point(0) (0,0) and
            // Point(1) (10,0) give (0,10). NormalizeAA and Scale(200) then turn it into the
            // offset.
            var normrot90 = new Point(Point(0).Y - Point(1).Y, Point(1).X - Point(0).X).NormalizeAA();
            normrot90 = normrot90.Scale(200);
            var pkt3 = Point(0).Plus(normrot90);
            var pkt4 = Point(1).Plus(normrot90);

            // The order P0, P0+offset, P1+offset, P1 walks the outline without crossing itself.
            List<Point> points = new List<Point>();
            points.Add(Point(0));
            points.Add(pkt3);
            points.Add(pkt4);
            points.Add(Point(1));  
            
            Shape.Points = Surface.CoordinateSystem.ToPhysical(points).ToPointCollection();
        }
    }
}
