/*
 * Builds a right trapezoid with a vertical right side of height C, the long side A along y=0 and
 * the short side B flush right at height C.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeTrapezium6 : ShapeBuilder
    {
        public ShapeTrapezium6(string languageID) : base(languageID)
        {
            Code = "SR_SHAPETRAPEZIUM6";
            Description = string.Empty;

            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 8000);
            AddParameter("C", "C", 5000);
        }

        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            double widthLong = Parameters["A"].Value;
            double widthShort  = Parameters["B"].Value;
            double height = Parameters["C"].Value;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(widthLong, 0));
            result.Points.Add(new System.Windows.Point(widthLong, height));
            // The top-left corner sits at A minus B. With A=10000, B=8000 and C=5000 it is
            // (2000,5000), so the left side spans between this point and the origin.
            result.Points.Add(new System.Windows.Point(widthLong - widthShort, height));

            return result;

        }
    }
}
