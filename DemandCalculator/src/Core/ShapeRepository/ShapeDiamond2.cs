/*
 * Builds the mirror image of ShapeDiamond1: the same rhombus with diagonals A and B, but leaning
 * left, with its top edge shifted right by h.
 */
using System.Windows;
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeDiamond2 : ShapeBuilder
    {
        public ShapeDiamond2(string languageID)
            : base(languageID)
        {
            Code = "SR_SHAPEDIAMOND2";
            Description = string.Empty;
            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 8000);
        }

        public override Polyline BuildShape()
        {

            Polyline polygon = base.BuildShape();
            double A = Parameters["A"].Value;
            double B = Parameters["B"].Value;

            double l1 = 0.5 * Math.SquareRoot(Math.Sqr(A) + Math.Sqr(B));
            double x1 = 0.5 * A * B / l1;
            // Keeps the square root below from getting a negative argument by returning no points.
            if (l1 < x1)
            {
                return polygon;
            }

            double h = Math.SquareRoot(Math.Sqr(l1) - Math.Sqr(x1));

            // With A=10000 and B=8000, computed as in ShapeDiamond1, the corners are (1405.6,0),
            // (7808.7,0), (6403.1,6246.9) and (0,6246.9).
            polygon.Points.Add(new System.Windows.Point(h, 0));
            polygon.Points.Add(new System.Windows.Point(l1 + h, 0));
            polygon.Points.Add(new System.Windows.Point(l1, x1));
            polygon.Points.Add(new System.Windows.Point(0, x1));

            return polygon;
        }
    }
}
