/*
 * Builds an equilateral triangle from a single side length A, with the base on the X axis starting
 * at the origin.
 */
using System.Windows;
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeEquilateralTriangle1 : ShapeBuilder
    {
        public ShapeEquilateralTriangle1(string languageID)
            : base(languageID)
        {
            Code = "SR_SHAPEEQUILATERALTRIANGLE1";
            Description = string.Empty;
            AddParameter("A", "A", 10000);
        }

        public override Polyline BuildShape()
        {
            Polyline polygon = base.BuildShape();
            double A = Parameters["A"].Value;
            polygon.Points.Add(new System.Windows.Point(0, 0));
            polygon.Points.Add(new System.Windows.Point(A, 0));
            // The apex sits over the base midpoint at height sqrt(A² − (A/2)²); for A=10000 it is
            // at (5000, about 8660.3). Only the three vertices are added.
            double B = A / 2;
            double C = Math.SquareRoot(Math.Sqr(A) - Math.Sqr(B));
            
            polygon.Points.Add(new System.Windows.Point(B, C));
            return polygon;
        }
    }
}
