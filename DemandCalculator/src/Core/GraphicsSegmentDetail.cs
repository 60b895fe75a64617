/*
 * A polygon figure outlining a segment detail from its points. It draws at Z-order 210, just above
 * sheets, with MaterialOrder 2 where sheets report 1.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    public class GraphicsSegmentDetail : GraphicsShape<Polygon>, IGraphicsMaterial
    {
        protected override int DefaultZOrder()
        {
            return 210;
        }
    
        public int MaterialOrder { get { return 2; } }

        protected override Polygon CreateShape()
        {
            return Factory.CreatePolygonShape();
        }

        public override IGraphics HitTest(Point point)
        {            
            point = ToPhysical(point);
            Shape.TransformToVisual(FENRANIA.Common.RootWindow.RootVisual).Transform(point);
            
            // A point outside the shape gives null, so the detail reports no hit.
            if (VisualTreeHelper.HitTest(Shape, point) == null)
            {
                return null;
            }
            
            return this;            
        }

        public override void UpdateVisual()
        {
            // No dependencies means there is no outline to build.
            if (Dependencies.Count == 0) return;

            List<Point> points = new List<Point>();
            foreach (IPoint p in this.Points)
            {
                points.Add(p.Coordinates);
            }
            // Repeating Point(0) at the end closes the outline back to its start.
            points.Add(Point(0));

            Shape.Points = Surface.CoordinateSystem.ToPhysical(points).ToPointCollection();
        }
    }
}
