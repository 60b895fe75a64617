/*
 * Builds an eight-point outline of an isosceles triangle with base A and height B. A notch with
 * walls E high rises into its base between two flat runs of length D.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeIsoscelesTriangleWithDormer1 : ShapeBuilder
    {
        public ShapeIsoscelesTriangleWithDormer1(string languageID) : base(languageID)
        {
            Code = "SR_SHAPEISOSCELESTRIANGLEWITHDORMER1";
            Description = string.Empty;

            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 5000);
            AddParameter("C", "C", 2000);
            AddParameter("D", "D", 3000);
            AddParameter("E", "E", 1000);
        }

        public override Polyline BuildShape()
        {
            Polyline result = base.BuildShape();

            double a = Parameters["A"].Value;
            double b = Parameters["B"].Value;
            double C = Parameters["C"].Value;
            double d = Parameters["D"].Value;
            double e = Parameters["E"].Value;

            // m is half the notch width. With A=10000 and D=3000, m=2000, so the notch runs from
            // x=3000 to 7000.
            double m = (a - d - d) / 2;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(d, 0));
            result.Points.Add(new System.Windows.Point(d, e));
            // d + m always equals a/2, so the notch peak sits under the apex. With B=5000 and
            // C=2000 it lands at (5000, 3000).
            result.Points.Add(new System.Windows.Point(d + m , b - C));
            result.Points.Add(new System.Windows.Point(d + m + m, e));
            result.Points.Add(new System.Windows.Point(d + m + m, 0));
            result.Points.Add(new System.Windows.Point(a, 0));
            result.Points.Add(new System.Windows.Point(a / 2, b));

            return result;
        }
    }
}
