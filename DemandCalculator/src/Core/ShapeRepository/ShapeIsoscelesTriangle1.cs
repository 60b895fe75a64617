/*
 * Builds an isosceles triangle from base length A and height B, with the apex above the middle of
 * the base.
 */
using System.Windows;
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeIsoscelesTriangle1 : ShapeBuilder
    {
        public ShapeIsoscelesTriangle1(string languageID)
            : base(languageID)
        {
            Code = "SR_SHAPEISOSCELESTRIANGLE1";
            Description = string.Empty;
            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 10000);
        }

        public override Polyline BuildShape()
        {
            Polyline polygon = base.BuildShape();
            double A = Parameters["A"].Value;
            double B = Parameters["B"].Value;
            polygon.Points.Add(new System.Windows.Point(0, 0));
            polygon.Points.Add(new System.Windows.Point(A, 0));
            // With the defaults A=10000 and B=10000, the points are (0,0), (10000,0) and
            // (5000,10000); B is a height, not a side length.
            double half = A / 2;
            polygon.Points.Add(new System.Windows.Point(half, B));
            return polygon;
        }
    }
}
