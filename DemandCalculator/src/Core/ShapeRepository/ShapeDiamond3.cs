/*
 * Builds a parallelogram from three parameters. A is the length of the two horizontal sides, B is
 * how far the edge at y=0 is shifted right of the edge at y=C, and C is the vertical distance
 * between them.
 */
using System.Windows;
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeDiamond3 : ShapeBuilder
    {
        public ShapeDiamond3(string languageID)
            : base(languageID)
        {
            Code = "SR_SHAPEDIAMOND3";
            Description = string.Empty;
            AddParameter("A", "A", 5000);
            AddParameter("B", "B", 2000);
            AddParameter("C", "C", 5000);
        }

        public override Polyline BuildShape()
        {
            Polyline polygon = base.BuildShape();
            double A = Parameters["A"].Value;
            double B = Parameters["B"].Value;
            double C = Parameters["C"].Value;

            // With the defaults A=5000, B=2000 and C=5000, the corners are (2000,0), (7000,0),
            // (5000,5000) and (0,5000). No check stops zero or negative values.
            polygon.Points.Add(new System.Windows.Point(B, 0));
            polygon.Points.Add(new System.Windows.Point(B + A, 0));
            polygon.Points.Add(new System.Windows.Point(A, C));
            polygon.Points.Add(new System.Windows.Point(0, C));
            return polygon;
        }
    }
}
