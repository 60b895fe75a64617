/*
 * Builds a rhombus whose diagonals are the parameters A and B; it leans to the right, with its
 * first side along the X axis.
 */
using System.Windows;
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeDiamond1 : ShapeBuilder
    {
        public ShapeDiamond1(string languageID)
            : base(languageID)
        {
            Code = "SR_SHAPEDIAMOND1";
            Description = string.Empty;
            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 8000);
        }

        public override Polyline BuildShape()
        {
            Polyline polygon = base.BuildShape();
            double A = Parameters["A"].Value;
            double B = Parameters["B"].Value;
            // l1 is half the diagonal hypotenuse, which is the rhombus side, and x1 is its height.
            // If Sqr squares and SquareRoot takes the root, A=10000 and B=8000 give l1≈6403.1,
            // x1≈6246.9 and h≈1405.6. The corners are then (0,0), (6403.1,0), (7808.7,6246.9) and
            // (1405.6,6246.9), and the diagonals measure 10000 and 8000.
            double l1 = 0.5 * Math.SquareRoot(Math.Sqr(A) + Math.Sqr(B));
            double x1 = 0.5 * A * B / l1;
            // Returns the empty polyline rather than taking the root of a negative number.
            if (l1 < x1)
            {
                return polygon;
            }

            double h = Math.SquareRoot(Math.Sqr(l1) - Math.Sqr(x1));

            polygon.Points.Add(new System.Windows.Point(0, 0));
            polygon.Points.Add(new System.Windows.Point(l1, 0));
            polygon.Points.Add(new System.Windows.Point(l1 + h, x1));
            polygon.Points.Add(new System.Windows.Point(h, x1));
            return polygon;
        }


    }
}
