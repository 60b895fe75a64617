/*
 * A polyline graphics element drawn with the factory's dotted blue shape at z-order 40. It reports
 * a hit when any visual of its shape lies under the point, and on update it draws a bracket from
 * its first two dependency points, converted to physical coordinates.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using FENRANIA.Common;

namespace DemandCalculator.Core
{
    public class GraficsPolyline : GraphicsShape<Polyline>
    {
        protected override int DefaultZOrder()
        {
            return 40;
        }

        protected override Polyline CreateShape()
        {
            return Factory.CreatePolyLineShape();
        }

        public override IGraphics HitTest(Point point)
        {
            point = ToPhysical(point);
            var tp = Shape.TransformToVisual(RootWindow.RootVisual);
            var np = tp.Transform(point);

            var hitResultVisuals = new List<UIElement>();
            // A null filter means every visual under the point is collected, and Continue keeps
            // the search going past the first hit.
            VisualTreeHelper.HitTest(Shape, null,
              hit =>
              {
                  hitResultVisuals.Add((UIElement)hit.VisualHit);
                  return HitTestResultBehavior.Continue;
              },
              new PointHitTestParameters(point));
            // Returns this element if its shape was hit; otherwise the result is null.
            return hitResultVisuals.Count > 0 ? this : null;
        }

        public override void UpdateVisual()
        {
            if (Dependencies.Count == 0)
            {
                return;
            }

            // (P0.Y - P1.Y, P1.X - P0.X) is the edge direction turned by 90 degrees: from (0,0) to
            // (10,0) it gives (0,10), which is then passed through NormalizeAA.
            Point segment = new Point(Point(0).Y - Point(1).Y, Point(1).X - Point(0).X).NormalizeAA();

            Point innerP1 = Point(0).Plus(segment);
            Point innerP2 = Point(1).Plus(segment);

            // The order P0, shifted P0, shifted P1, P1 traces an open bracket; a Polyline does not
            // close back to the start.
            List<Point> points = new List<Point>
            {
                Point(0),
                innerP1,
                innerP2,
                Point(1)
            };

            Shape.Points = Extensions.ToPointCollection(Surface.CoordinateSystem.ToPhysical(points));
        }
    }
}
